/*
 * Drives the viewport camera: a left drag pans, a right drag orbits about a point on the ground
 * plane, and the scroll wheel and an on-screen slider both set ZoomSliderValue. Each frame
 * ZoomSliderValue is turned into the orthographic size, and it also serves as the orbit distance.
 * When no orbit is running, the position is held within the combined bounds of objects tagged
 * Terrain, shrunk by the visible area. Gestures and scrolling start only when the cursor is in the
 * camera rect and not over the library, and nothing moves while a dialog is open.
 */
using UnityEngine;
using System.Linq;

[RequireComponent(typeof(Camera))]
public class scrollCamera : MonoBehaviour 
{
	public GUIStyle SliderBoxStyle;
	public GUIStyle SliderStyle;
	public GUIStyle ThumbStyle;
	public GUIStyle SliderWindowStyle;
	
	public Rect RectZoomSlider = new Rect( 0,0,123.9f, 33.4f );
	
	public float orthographicSizeMin = 0.25f;
	public float orthographicSizeMax = 2f;
	
	/// <summary>
	/// A wheel axis step of 0.1 changes ZoomSliderValue by 0.5, for example from 2 to 1.5.
	/// </summary>
	public float OrthographicScrollfactor = 5f;
	/// <summary>
	/// Degrees of turn per pixel of mouse travel: a 100-pixel drag turns 20 degrees.
	/// </summary>
	public float rotateFactor = .2f;
	
	public Rect  Windowrect = new Rect( 666,534,150,50 );
	
	public bool Draggable;
	
	/// <summary>
	/// Holds the world point grabbed when a pan starts, or the camera position when an orbit
	/// starts.
	/// </summary>
	Vector3 grabOffset;
	/// <summary>
	/// Holds the screen position that the orbit angles are measured from.
	/// </summary>
	Vector2 grabOffset2;
	bool blnRotating;
	bool blnPanning;
	
	public float ZoomSliderValue;
	
	public Library _LibraryUI;
	
	void Awake()
	{
		ZoomSliderValue = orthographicSizeMax;
	}
	
	void OnEnable()
	{
		blnPanning = false;
		if( blnRotating )
		{
			// Inverts the orbit formulas in Update so the current mouse position maps to the
			// current rotation, letting a resumed orbit continue without a jump.
			grabOffset2.y = transform.rotation.eulerAngles.x - 90f;
			grabOffset2.y /= rotateFactor;
			grabOffset2.y += Input.mousePosition.y;
			
			grabOffset2.x = - transform.rotation.eulerAngles.y;
			grabOffset2.x /= rotateFactor;
			grabOffset2.x += Input.mousePosition.x;
		}
	}
	
	void Update () 
	{
		
		if (!RVWLBGlobalVars._blnDialogMessageBoxActive)
		{
		
			if( camera.pixelRect.Contains( Input.mousePosition ) && !_LibraryUI.IsMouseOverLibrary )
			{
				// Panning and orbiting exclude each other: neither can start while the other runs.
				if( !blnRotating && Input.GetMouseButtonDown(0) )
				{
					grabOffset = camera.ScreenToWorldPoint( Input.mousePosition );
					blnPanning = true;
				}

				if( !blnPanning && Input.GetMouseButtonDown(1) )
				{
					grabOffset = transform.position;
					grabOffset2 = Input.mousePosition;
					blnRotating = true;
				}
		
				ZoomSliderValue = Mathf.Clamp( ZoomSliderValue- ( Input.GetAxis("Mouse ScrollWheel") * OrthographicScrollfactor), orthographicSizeMin, orthographicSizeMax);
			}
			
			if( blnPanning )
			{
				if( Input.GetMouseButton(0) )
				{
					// Moving by this difference keeps the grabbed world point under the cursor.
					transform.position += grabOffset - camera.ScreenToWorldPoint(Input.mousePosition);
				}
				else
				{
					blnPanning = false;
				}
			}

			if( blnRotating )
			{
				if( Input.GetMouseButtonUp(1) )
				{
					// On release the camera returns to where the orbit began and looks straight
					// down.
					transform.position = grabOffset;
					transform.rotation = Quaternion.Euler( 90f, 0f, 0f );
				}

				if( Input.GetMouseButton(1) )
				{
				    // Pitch falls from 90 to 0 as the mouse rises up to 450 pixels above the
				    // start: 100 pixels up gives 70 degrees, and moving below the start stays at
				    // 90.
				    float x = -Mathf.Clamp((Input.mousePosition.y-grabOffset2.y)*rotateFactor, 0, 90)+90;
				    float y = (Input.mousePosition.x-grabOffset2.x)*rotateFactor;
					Quaternion rot = Quaternion.Euler( x, y, 0 );
					Vector3 center = grabOffset;
					// The orbit centre is the start position dropped onto y = 0, with the camera
					// ZoomSliderValue units back along the view direction.
					center.y = 0;
					transform.position = rot * (-Vector3.forward) * ZoomSliderValue + center;
					transform.rotation = rot;
				}
				else
				{
					blnRotating = false;
				}
			}
			else
			{
				Bounds box = GameObject.FindGameObjectsWithTag("Terrain").Select( t => t.CalculateBounds() ).Encapsulate();
				// The world-space span from the view's bottom-left to its top-right; Expand with
				// its negative shrinks each side by half of it, and the Max keeps a small terrain
				// from giving negative extents.
				Vector3 halfViewport = camera.camera.ViewportToWorldPoint(new Vector3(1, 1, 0)) - camera.camera.ViewportToWorldPoint(new Vector3(0, 0, 0));
				box.Expand( -halfViewport );
				box.extents = Vector3.Max( box.extents, Vector3.zero );
				
				Ray r = camera.camera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
				// Only the part of the position across the view ray is taken from the bounded
				// value, and the part along the ray is kept.
				transform.position = Vector3.Exclude(r.direction, transform.position.Clamp(box.min, box.max)) + Vector3.Project(transform.position, r.direction);
			}
		
		}

		// calculate zoom
		camera.orthographicSize = ZoomSliderValue * Mathf.Tan( Mathf.Deg2Rad * camera.fieldOfView / 2);
	}
	
	void OnGUI()
	{
		GUI.depth = 0;
		Windowrect = GUI.Window(912, Windowrect, WindowLoop, string.Empty, SliderWindowStyle);
	}
	
	void WindowLoop( int id )
	{
		GUI.Box( RectZoomSlider, string.Empty, SliderBoxStyle);
		
		// The left end is the maximum, so dragging right zooms in.
		ZoomSliderValue = GUILayout.HorizontalSlider(ZoomSliderValue, orthographicSizeMax, orthographicSizeMin, SliderStyle, ThumbStyle);
	}
	
	public bool MouseOver()
	{
		// Windowrect is in GUI coordinates, so the cursor is converted with
		// GUIUtility2.ScreenToGUIPoint before the test.
		Vector2 mousePos = GUIUtility2.ScreenToGUIPoint(Input.mousePosition);
		return Windowrect.Contains( mousePos );
	}
}
