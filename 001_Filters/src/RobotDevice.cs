using UnityEngine;

/// <summary>
/// Base type representing any device on the robot with which we'd like to interface.
/// </summary>
public class RobotDevice : MonoBehaviour {
    /// <summary>
    /// Enabled state is switched by the EnableRobot and DisableRobot messages that RobotControl
    /// broadcasts.
    /// </summary>
    protected virtual void EnableRobot() {
        enabled = true;
    }

    protected virtual void DisableRobot() {
        enabled = false;
    }
}
