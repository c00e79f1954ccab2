using UnityEngine;

/// <summary>
/// Keeps a screen label (GUIText, placed in viewport coordinates) over its target as seen by
/// cameraToUse.
/// </summary>
public class ObjectLabel : MonoBehaviour
{
	public Camera cameraToUse;
	public Transform target;

	void LateUpdate()
	{
		if (target == null || cameraToUse == null) {
			return;
		}
		transform.position = cameraToUse.WorldToViewportPoint(target.position);
	}
}
