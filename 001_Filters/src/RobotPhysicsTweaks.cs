/*
 * Replaces the Rigidbody's centre of mass with an editable local point, taken from the object's
 * bounds on Reset and applied in Awake. When selected, it draws the point as a small yellow cube.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class RobotPhysicsTweaks : MonoBehaviour {
    public Vector3 centerOfMass;

    private void Reset() {
        Bounds b = gameObject.CalculateBounds();
        Vector3 center = transform.InverseTransformPoint(b.center); // Returns global center in local coordinates
        centerOfMass = center;
    }

    void Awake() {
        Debug.Log("RobotPhysicsTweaks active on " + gameObject.name);
        rigidbody.centerOfMass = centerOfMass;
    }

    void OnDrawGizmosSelected() {
        if(enabled) {
            Gizmos.color = Color.yellow;
            Gizmos.DrawCube(transform.position + transform.TransformDirection(Application.isPlaying ? rigidbody.centerOfMass : centerOfMass), Vector3.one * .02f);
        }
    }
}
