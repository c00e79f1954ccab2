/*
 * Lets a placed library object be dragged with the mouse and rotated without being left
 * overlapping other objects or boundaries. Every collider is made a trigger, and contacts with
 * objects on the object or boundary layers are kept in a list that IsColliding reads. A drag
 * starts in OnMouseDown, follows the mouse each Update through GetDropSpot, and ends in MouseUp,
 * which commits a change to ViewPortFunction or falls back to CancelDrag. grabPosition and
 * grabRotation hold the pose a cancel or revert returns to.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class DALRITOLibraryObjectEditor : MonoBehaviour
{
	private const float GRID_SIZE_X = .1f;
	private const float GRID_SIZE_Z = .1f;
	
	public bool SnapToGrid;
	
	bool blnDragging = false;

	Vector3 grabOffset;
	Vector3 grabPosition;
	Quaternion grabRotation;
	Bounds _meshBounds;
	/// <summary>
	/// Stays true until the first frame without a drag, so cancelling that first drag destroys the
	/// object instead of restoring it.
	/// </summary>
	bool blnInitialPlace = true;

	internal Bounds meshBounds { get { return transform.TransformBounds(_meshBounds); } }
	public bool IsDragging { get { return blnDragging; } }

	void Awake()
	{
		var foundColliders = this.FindComponentsInDescendents<Collider>();
		foreach (Collider collider in foundColliders)
		{
			collider.isTrigger = true;
		}

		if (!foundColliders.Any())
		{
			LoadModel.FitBoxCollider(gameObject).isTrigger = true;
		}

		Rigidbody rb = GetComponent<Rigidbody>();
		if (rb)
		{
			rb.isKinematic = true;
		}

		_meshBounds = gameObject.CalculateLocalBounds();

		grabPosition = new Vector3(
			float.NegativeInfinity,
			float.NegativeInfinity,
			float.NegativeInfinity
		);
		grabRotation = Quaternion.identity;
	}

	internal void DrawHighlight(Material highlightMaterial, Material highlightMaterialInvalid)
	{
		// The material shows whether the object could be dropped where it now stands; SetPass and
		// DrawMeshNow draw immediately, so this belongs in a rendering callback.
		if (GetDropSpot(transform.position).valid)
		{
			highlightMaterial.SetPass(0);
		}
		else
		{
			highlightMaterialInvalid.SetPass(0);
		}

		var foundMeshFilters = this.FindComponentsInDescendents<MeshFilter>();
		foreach (var meshFilter in foundMeshFilters)
		{
			Graphics.DrawMeshNow(meshFilter.sharedMesh, meshFilter.transform.localToWorldMatrix);
		}
	}

	void CancelDrag()
	{
		transform.position = grabPosition;
		transform.rotation = grabRotation;

		if (blnInitialPlace)
		{
			Destroy(gameObject);
		}

		((scrollCamera)FindObjectOfType(typeof(scrollCamera))).enabled = true;
		blnDragging = false;
	}

	void Update()
	{

		if (blnDragging)
		{
			if (Input.GetKey(KeyCode.Escape))
			{
				CancelDrag();
			}
			else
			{
				//move the object to match the mouse's position
				transform.position = GetDropSpot(Camera.main.ScreenToWorldPoint(Input.mousePosition) + grabOffset).location;

				//check to see if they're finished dragging
				if (Input.GetMouseButtonUp(0))
				{
					MouseUp();
				}
			}
		}
		else
		{
			blnInitialPlace = false;
		}
	}

	internal void OnMouseDown()
	{
		// The grab pose is not overwritten while a rotation revert is pending, so the revert still
		// returns to the pose before the rotation.
		if (!blnDragging && !IsInvoking("RevertRotation"))
		{
			grabPosition = transform.position;
			grabRotation = transform.rotation;
			grabOffset = transform.position - GetDropSpot(Camera.main.ScreenToWorldPoint(Input.mousePosition)).location;
		}
		blnDragging = true;

		((scrollCamera)FindObjectOfType(typeof(scrollCamera))).enabled = false;
	}
	
	void OnMouseOver()
	{
		if(Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
		{	
			
			RVWLBGlobalVars._SelectedViewPortItem = this.gameObject;
		}
	}
	
	void MouseUp()
	{
		Debug.Log("MouseUp");
		Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition) + grabOffset;
		if (SnapToGrid)
		{
			// Only x and z are rounded, each after shifting by half the bounds size and shifting
			// back afterwards; the height is then set by GetDropSpot.
			point -= meshBounds.size / 2;

			point.x = Math2.Round(point.x, GRID_SIZE_X);
			point.z = Math2.Round(point.z, GRID_SIZE_Z);

			point += meshBounds.size / 2;
		}

		DropSpot spot = GetDropSpot(point);
		Debug.Log("OnMouseUp: " + spot.valid);

		if (spot.valid)
		{
			transform.position = spot.location;

			float distance = Vector3.Distance(spot.location, grabPosition);
			Debug.Log("Distance: " + distance);
			// A drop less than 0.00005 units from the grab position commits nothing, so a plain
			// click makes no change.
			if (distance > 0.00005f)
			{
				((ViewPortFunction)FindObjectOfType(typeof(ViewPortFunction))).CommitChanges("Move " + name);
				blnInitialPlace = false;
			}
		}
		else
		{
			CancelDrag();
		}

		((scrollCamera)FindObjectOfType(typeof(scrollCamera))).enabled = true;
		blnDragging = false;
	}

	public class DropSpot
	{
		public bool valid;
		public Vector3 location;
	}

	DropSpot GetDropSpot(Vector3 point)
	{
		Camera camera = Camera.main;
		Ray ray = camera.ViewportPointToRay(camera.WorldToViewportPoint(point));
		DropSpot spot = new DropSpot();
		spot.valid = false;
		
		// If nothing is hit, or the object is colliding, the spot stays invalid, and its location
		// is where the ray meets the horizontal plane at the object's current height.
		Plane planeSpot = new Plane(Vector3.up, transform.position);	//plane at height of current dragged object
		float enter;
		planeSpot.Raycast(ray, out enter);
		spot.location = ray.GetPoint(enter);
		
		if (!IsColliding)
		{
			foreach (Transform transform in this.FindComponentsInDescendents<Transform>())
			{
				// Putting the object's own hierarchy on layer 2 stops the raycast from hitting the
				// object itself; afterwards every part is set to the object layer, whatever layer
				// it had before.
				transform.gameObject.layer = 2;	//ignore raycast
			}
			
			RaycastHit hitInfo;
			if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity, (1 << RVWLBGlobalVars._DALRITOObjectLayerIndex) | (1 << RVWLBGlobalVars._RVWOTerrainLayerIndex)))
			{
				Debug.DrawLine(ray.origin, hitInfo.point, Color.red);
				spot.valid = true;
				// Places the bounds center extents.y above the hit point, resting the bottom of
				// the bounds on the surface; e.g. a hit at y 0 with extents.y 0.5 puts the center
				// at y 0.5.
				spot.location = ray.origin + ray.direction * hitInfo.distance - meshBounds.center + transform.position + meshBounds.extents.y * Vector3.up;
			}

			foreach (Transform transform in this.FindComponentsInDescendents<Transform>())
			{
				transform.gameObject.layer = RVWLBGlobalVars._DALRITOObjectLayerIndex;
			}

		}
	
		
		
		return spot;
	}

	public void RotateSelected(Vector3 axis, float Degree)
	{
		StartCoroutine(RotateSelectedCoRoutine(axis, Degree));
	}

	IEnumerator RotateSelectedCoRoutine(Vector3 axis, float Degree)
	{
		if (!IsInvoking("RevertRotation"))
		{
			grabPosition = transform.position;
			grabRotation = transform.rotation;
		}

		Bounds myInfo = meshBounds;
		Quaternion RotAngle = Quaternion.AngleAxis(Degree, axis);

		// The pivot offset is rotated about the bounds center, then raised by the growth in
		// vertical half size, which keeps the bottom of the bounds at its old height; e.g. half
		// height 0.5 growing to 2 lifts the object by 1.5.
		Vector3 centeroffset = transform.position - myInfo.center;
		centeroffset = RotAngle * centeroffset;
		float minypoint = centeroffset.y;
		float newheight = VectorHelper.Abs(RotAngle * myInfo.extents).y;
		float originalheight = myInfo.extents.y;
		centeroffset.y = minypoint + (newheight - originalheight);

		var NewPos = centeroffset + myInfo.center;

		var NewRot = Quaternion.AngleAxis(Degree, axis) * transform.rotation;
		transform.position = NewPos;
		transform.rotation = NewRot;

		// Waiting one physics step lets trigger events update the collision list before
		// IsColliding is read.
		yield return new WaitForFixedUpdate();

		if (IsColliding)
		{
			// A rotation into an overlap is undone one second later by RevertRotation, unless a
			// drag is under way by then or the overlap has cleared.
			CancelInvoke("RevertRotation");
			Invoke("RevertRotation", 1);
		}
		else
		{
			((ViewPortFunction)FindObjectOfType(typeof(ViewPortFunction))).CommitChanges("Rotate " + name);
		}
	}

	void RevertRotation()
	{
		if (!blnDragging && IsColliding)
		{
			CancelDrag();
		}
	}
	

	public List<Collider> collisions = new List<Collider>();
	/// <summary>
	/// Destroyed colliders test false, so they are ignored even while still listed.
	/// </summary>
	public bool IsColliding { get { return collisions.Any(c => c); } }
	bool IsActualCollision(Collider collisionInfo)
	{
		return collisionInfo.gameObject.layer == RVWLBGlobalVars._DALRITOObjectLayerIndex || collisionInfo.gameObject.layer == RVWLBGlobalVars._RVWOBoundaryLayerIndex;
	}

	void OnCollisionEnter(Collision collisionInfo)
	{
		OnTriggerEnter(collisionInfo.collider);
	}

	void OnCollisionExit(Collision collisionInfo)
	{
		OnTriggerExit(collisionInfo.collider);
	}

	void OnTriggerEnter(Collider collisionInfo)
	{
		if (IsActualCollision(collisionInfo))
		{
			//Get rid of the folks who have died on us already
			collisions.RemoveAll(c => !c);
			collisions.Add(collisionInfo);
		}
	}

	void OnTriggerExit(Collider collisionInfo)
	{
		if (IsActualCollision(collisionInfo))
		{
			//Get rid of the folks who have died on us already
			collisions.RemoveAll(c => !c);
			collisions.Remove(collisionInfo);
		}
	}
}
