/*
 * Turns a robot copy into a passive puppet. It removes every sensor and motor beneath it at once,
 * then adds a TransformPuppet to follow received poses.
 */
using UnityEngine;

public class RobotPuppet : GameObjectPuppet {
    void Awake() {
        foreach (var sensor in UnityExtensions.FindComponentsInDescendents<RobotSensor>(this))
            DestroyImmediate(sensor);
        
        foreach (var motor in UnityExtensions.FindComponentsInDescendents<RobotMotor>(this))
            DestroyImmediate(motor);
        
        gameObject.AddComponent<TransformPuppet>();
    }
}
