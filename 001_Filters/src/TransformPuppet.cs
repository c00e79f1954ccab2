/*
 * Eases this object toward the last pose given to PutData, read as position and then Euler angles,
 * the layout TransformSerializer.GetData produces.
 */
using UnityEngine;

public class TransformPuppet : MonoBehaviour, ComponentPuppet {
    private Vector3 correctPlayerPos;
    private Quaternion correctPlayerRot;
    
    public virtual string GetDataName() {
        return name + ":Transform";
    }
    
    void Awake() {
        // Stays disabled until the first PutData, so FixedUpdate never pulls the object toward the
        // default pose.
        enabled = false;
    }
    
    public virtual void PutData(object data) {
        var box = (float [])data;

        correctPlayerPos = new Vector3(box[0],box[1],box[2]);
        correctPlayerRot = Quaternion.Euler(box[3],box[4],box[5]);
        
        enabled = true;
    }
    
    void FixedUpdate() {
        // Each step closes fixedDeltaTime times 5 of the remaining gap. At 0.02 s that is 10%, so
        // a 1 m gap becomes 0.9 m.
        transform.position = Vector3.Lerp(transform.position, correctPlayerPos, Time.fixedDeltaTime * 5);

        transform.rotation = Quaternion.Slerp(transform.rotation, correctPlayerRot, Time.fixedDeltaTime * 5);
    }
}
