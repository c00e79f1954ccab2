using UnityEngine;

/// <summary>
/// Orbit camera: dragging with the left mouse button turns it around Target (x is the turn about
/// the vertical, y the pitch, in degrees); the scroll wheel zooms between distanceMin and
/// distanceMax.
/// </summary>
public class MouseOrbitImproved : MonoBehaviour
{
	public Transform Target;
	public float distance = 5f;
	public float distanceMin = .5f;
	public float distanceMax = 15f;
	public float xSpeed = 120f;
	public float ySpeed = 120f;
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	public float x;
	public float y;

	public void LateUpdate()
	{
		if (Target == null) {
			return;
		}
		if (Input.GetMouseButton(0)) {
			x += Input.GetAxis("Mouse X") * xSpeed * Time.deltaTime;
			y -= Input.GetAxis("Mouse Y") * ySpeed * Time.deltaTime;
		}
		y = Mathf.Clamp(y, yMinLimit, yMaxLimit);
		distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel") * 5f, distanceMin, distanceMax);

		Quaternion rotation = Quaternion.Euler(y, x, 0);
		transform.rotation = rotation;
		transform.position = rotation * new Vector3(0, 0, -distance) + Target.position;
	}
}
