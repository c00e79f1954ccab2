/*
 * Drives a rotational robot joint through the HingeJoint motor. RunJoint turns torque and speed
 * commands into a motor target and holds the last rotation when the joint is slow. Position reads
 * the hinge angle and writes a rotation about Axis, measured from the rotation captured at Init.
 * Puppet mode makes the body kinematic and sets the transform directly.
 */
using UnityEngine;

[RequireComponent(typeof(HingeJoint))]
[RequireComponent(typeof(Rigidbody))]
public class PhysicsJoint : RobotJoint
{
    public bool freeSpin = true;
    public float stickingSpeed = 15f;
    /// <summary>
    /// Below stickingSpeed the motor targets zero velocity with this force, which makes the joint
    /// hold its place.
    /// </summary>
    public float stickingTorque = 0.03f;
    float smoothedVelocity;
    bool isMoving = false;
    Quaternion lastRot = Quaternion.identity;
    Quaternion neutralRotation = Quaternion.identity;
    
    protected override void Init()
    {
        base.Init();
        neutralRotation = transform.localRotation;
        lastRot = transform.localRotation;
        rigidbody.isKinematic = !freeSpin;
    }

    void OnEnable()
    {
        // Takes the held rotation from the current pose, so enabling the joint doesn't snap it
        // back to an older one.
        lastRot = neutralRotation * VectorHelper.AlignedComponent(Quaternion.Inverse(neutralRotation) * transform.localRotation, Axis);
        hingeJoint.useMotor = true;
    }

    void OnDisable()
    {
        // Zero commands put the motor into the sticking hold before it is switched off for
        // free-spinning joints.
        RunJoint(0, 0);
        if (freeSpin)
        {
            hingeJoint.useMotor = false;
        }
        if (!rigidbody.isKinematic)
        {
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
        }
    }

    public override float Position
    {
        get
        {
            return hingeJoint.angle;
        }
        set
        {
            setPosition(neutralRotation * Quaternion.AngleAxis(value, Axis));
        }
    }
    
    protected void setPosition(Quaternion q)
    {
        lastRot = q;
        // Free-spinning joints outside puppet mode are moved through rigidbody.rotation in world
        // space; otherwise the local transform is set.
        if (freeSpin && !enablePuppet)
            rigidbody.rotation = transform.parent.rotation * q;
        else
            transform.localRotation = q;
    }

    public override float Velocity
    {
        get { return smoothedVelocity; }
    }

    public override Vector3 Axis
    {
        get { return hingeJoint.axis; }
    }

    public override bool IsMoving
    {
        get { return isMoving; }
    }

    public override float MinPosition
    {
        // Without hinge limits the range is taken as -180 to 180.
        get { return hingeJoint.useLimits ? hingeJoint.limits.min : -180; }
    }

    public override float MaxPosition
    {
        get { return hingeJoint.useLimits ? hingeJoint.limits.max : 180; }
    }

    public override RobotJoint.Type JointType
    {
        get { return RobotJoint.Type.Rotational; }
    }

    protected override void MoveToward(float target)
    {
        // Each call covers fixedDeltaTime*5 of the angular gap, which is 10% at 0.02 s.
        Position = Mathf.LerpAngle(Position, target, Time.fixedDeltaTime * 5);
    }

    protected override void RunJoint(float torque, float speed)
    {
        rigidbody.isKinematic = enablePuppet;
        if (rigidbody.isKinematic)
        {
            smoothedVelocity = 0;
            return;
        }
        // Gives equal weight to the previous smoothed value and the hinge's current velocity.
        smoothedVelocity = smoothedVelocity * 0.5f + hingeJoint.velocity * 0.5f;
        var ispeed = Mathf.Sign(torque) * speed;
        // Free-spinning joints judge motion by measured velocity, others by the commanded speed.
        isMoving = Mathf.Abs(freeSpin ? smoothedVelocity : ispeed) > stickingSpeed;
        // Torque -0.5 at speed 10 gives -10, which is below 15, so the motor gets zero velocity
        // and force 0.03.
        if (Mathf.Abs(ispeed) < stickingSpeed)
        {
            ispeed = 0;
            torque = stickingTorque;
        }
        var m = hingeJoint.motor;
        m.targetVelocity = ispeed;
        m.force = Mathf.Abs(torque);
        hingeJoint.motor = m;
        if (IsMoving)
        {
            // While the joint moves, the current pose is tracked so the hold below starts from it.
            lastRot = neutralRotation * VectorHelper.AlignedComponent(Quaternion.Inverse(neutralRotation) * transform.localRotation, Axis);
        }
        else
        {
            // When the joint is still, it is pinned to the stored rotation and given the connected
            // body's spin so it moves along with it.
            setPosition(lastRot);
            rigidbody.angularVelocity = hingeJoint.connectedBody.angularVelocity;
        }
    }
}
