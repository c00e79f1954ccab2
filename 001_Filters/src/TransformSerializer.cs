/*
 * Reports this object's pose as position plus Euler angles and keeps the last reported pose so
 * that HasData flags only changes.
 */
using UnityEngine;

public class TransformSerializer : MonoBehaviour, ComponentSerializer {
    private Vector3 puppetPosition;
    private Quaternion puppetRotation;
    
    public bool HasData() {
        // Counts as a change when the object has moved over 0.001 units or turned over 0.01
        // degrees since the last GetData, which updates the snapshot.
        return Vector3.Distance(puppetPosition, transform.position) > 0.001
            || Quaternion.Angle(puppetRotation, transform.rotation) > 0.01;
    }
    
    public string GetDataName() {
        return name + ":Transform";
    }
    
    public object GetData() {
        puppetPosition = transform.position;
        puppetRotation = transform.rotation;
        
        var euler = puppetRotation.eulerAngles;
        
        return new float [] { puppetPosition.x, puppetPosition.y, puppetPosition.z, euler.x, euler.y, euler.z };
    }
}
