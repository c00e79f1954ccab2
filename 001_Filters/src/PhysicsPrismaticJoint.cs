/*
 * Drives a prismatic joint through the x-axis velocity drive of its ConfigurableJoint, measuring
 * position as the offset from the pose captured at Init along the normalized joint axis. RunJoint
 * receives the combined torque and speed each physics step. Commands slower than stickingSpeed
 * become a hold with stickingForce. When the smoothed velocity falls below that threshold, the
 * joint is pinned back to lastPos. OnEnable selects the Velocity drive mode, and OnDisable stops
 * the joint and, with freeSpin, drops the drive mode to None.
 */
using UnityEngine;

/// <summary>
/// Drive a joint using Unity's internal physics
/// </summary>
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(ConfigurableJoint))]
public class PhysicsPrismaticJoint : RobotJoint {
    private Vector3 neutralPosition = Vector3.zero;
    private Quaternion neutralRotation = Quaternion.identity;
    private float lastPos = 0;
    private float smoothedVelocity = 0;

    public float minPos;
    public float maxPos;
    public bool freeSpin = true;
    public float stickingSpeed = 0.01f;
    public float stickingForce = 3;

    /// <summary>
    /// The pose at Init becomes the zero reference for Position; calling OnEnable afterwards sets
    /// lastPos and the drive mode relative to that reference.
    /// </summary>
    protected override void Init() {
        base.Init();
        neutralPosition = transform.localPosition;
        neutralRotation = transform.localRotation;
        OnEnable();
    }

    private void OnEnable() {
        lastPos = Vector3.Dot(transform.localPosition - neutralPosition, Axis);
        JointDrive xDrive = GetComponent<ConfigurableJoint>().xDrive;
        xDrive.mode = JointDriveMode.Velocity;
        GetComponent<ConfigurableJoint>().xDrive = xDrive;
    }

    private void OnDisable()    {
        // The stop goes through the normal RunJoint path before the drive is released.
        RunJoint(0, 0); // stop
        if (freeSpin) {
            JointDrive xDrive = GetComponent<ConfigurableJoint>().xDrive;
            xDrive.mode = JointDriveMode.None;
            GetComponent<ConfigurableJoint>().xDrive = xDrive;
        }
        if (! rigidbody.isKinematic) {
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
        }
    }

    public override float Position {
        get { return Vector3.Dot(transform.localPosition - neutralPosition, Axis); }
        set {
            // Out-of-range targets are clamped, e.g. value 0.7 with minPos 0 and maxPos 0.5
            // becomes 0.5.
            value = Mathf.Clamp(value, minPos, maxPos);
            if (freeSpin && ! enablePuppet) {
                // In free spin the body is moved through rigidbody.position, which is in world
                // space, so the local target is transformed through the parent when there is one.
                rigidbody.position = transform.parent != null ? transform.parent.TransformPoint(neutralPosition + value * Axis) : neutralPosition + value * Axis;
            } else {
                transform.localPosition = neutralPosition + value * Axis;
            }
            lastPos = value;
        }
    }

    public override float Velocity {
        get { return smoothedVelocity; }
    }

    public override Vector3 Axis {
        get { return GetComponent<ConfigurableJoint>().axis.normalized; }
    }

    public override float MinPosition {
        get { return minPos; }
    }

    public override float MaxPosition {
        get { return maxPos; }
    }

    public override bool IsMoving {
        get { return Mathf.Abs(smoothedVelocity) > stickingSpeed; }
    }

    public override Type JointType {
        get { return Type.Prismatic; }
    }

    protected override void MoveToward(float target) {
        // With a 0.02 s fixed step the factor is 0.1, so each step covers a tenth of the remaining
        // distance.
        Position = Mathf.Lerp(Position, target, Time.fixedDeltaTime * 5);
    }

    protected override void RunJoint(float force, float speed) {
        transform.localRotation = neutralRotation; // prevent rotation in free spin
        rigidbody.isKinematic = enablePuppet;
        if (rigidbody.isKinematic) {
            smoothedVelocity = 0;
        } else {
            // Near-zero speeds become a zero target velocity held with stickingForce, so the joint
            // resists drifting instead of going slack.
            if (Mathf.Abs(speed) < stickingSpeed) {
                speed = 0;
                force = stickingForce;
            }
            JointDrive xDrive = GetComponent<ConfigurableJoint>().xDrive;
            // The direction comes only from the sign of force.
            float signedVel = Mathf.Sign(force) * speed;
            GetComponent<ConfigurableJoint>().targetVelocity = new Vector3(signedVel, 0, 0);
            xDrive.maximumForce = Mathf.Abs(force);
            GetComponent<ConfigurableJoint>().xDrive = xDrive;

            // The velocity is an even blend of the old value and the new sample, e.g. 0.2 and 0.4
            // give 0.3. Without freeSpin the commanded velocity is sampled; with it, the body's
            // measured velocity along the axis is used.
            smoothedVelocity = smoothedVelocity * 0.5f + ((freeSpin == false ? signedVel : Vector3.Dot(transform.InverseTransformDirection(rigidbody.velocity), Axis)) * 0.5f);
            if (IsMoving) {
                lastPos = Position;
                // Assigning Position clamps, so a joint driven past its limits is pulled back onto
                // them.
                if (lastPos < minPos || lastPos > maxPos) {
                    Position = lastPos;
                }
            } else {
                // A stopped joint is held at the last moving position and takes the connected
                // body's angular velocity.
                Position = lastPos;
                rigidbody.angularVelocity = GetComponent<ConfigurableJoint>().connectedBody.angularVelocity;
            }
        }
    }
}
