/*
 * Base for sensors. Awake resolves the sensor's name through the robot configuration and the
 * current platform's sensor ports to a binder channel index. It passes that index to Init, and any
 * failed step logs a warning and disables the component. FixedUpdate calls RunSensor only while
 * the subclass's Handler is non-null.
 */
using UnityEngine;
using System.Linq;

public abstract class RobotSensor : RobotDevice {
    protected abstract BinderData.Sensor Handler { get; }

    protected void Awake() {
        // Look up binder channel
        var config = RobotInfo.current.sensors.Lookup(name);
        if(config == null) {
            Debug.LogWarning("Could not find configuration for sensor " + name);
            enabled = false;
        } else {
            // A null connection list is treated like a missing connection.
            var connection = config.connections == null ? null : config.connections.Where(c => c.platform == PlatformInfo.current.id).FirstOrDefault();
            if(connection == null) {
                Debug.LogWarning("No active connection under current platform for sensor " + name);
                enabled = false;
            } else {
                var binderChannelIndex =
                    PlatformInfo.current.ports.Where(p => p.type == RobotInfo.Device.Type.sensor).Lookup(connection.port).binderChannel;
                if(binderChannelIndex < 0) {
                    Debug.LogWarning("No associated Binder channel for sensor " + name);
                    enabled = false;
                } else {
                    Init(binderChannelIndex);
                }
            }
        }
    }

    protected void FixedUpdate() {
        if(Handler == null) {
            return;
        }
        
        RunSensor();
    }
    
    protected virtual void Init(int channelIndex) {}

    protected abstract void RunSensor();
}
