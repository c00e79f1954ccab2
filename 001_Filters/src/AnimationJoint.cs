/*
 * Turns an Animation clip into a robot joint. RunJoint integrates a velocity into Position, maps
 * it onto the clip's normalized time and samples the pose there, while MoveToward eases Position
 * directly. The clip is never played, only sampled. ConstrainRotation, on a hinged rigidbody,
 * rewrites its local rotation every physics step relative to the rotation captured in Awake.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class AnimationJoint : RobotJoint
{
    public Vector3 axis;
    public RobotJoint.Type jointType;
    public bool invert;
    public bool loop;
    public float position;
    private float velocity;
    public float positionScale = 1f;

    public override float Position
    {
        get { return position; }
        set { position = value; }
    }
    public override float Velocity { get { return velocity; } }
    public override Vector3 Axis { get { return axis; } }
    public override float MinPosition { get { return 0; } }
    public override float MaxPosition { get { return positionScale; } }
    public override bool IsMoving { get { return Mathf.Abs(velocity) > 1e-5; } }
    public override RobotJoint.Type JointType { get { return jointType; } }

    protected override void MoveToward(float target)
    {
        // Each call covers fixedDeltaTime*5 of the remaining gap, so with a 0.02 s step Position 0
        // heading for 1 becomes 0.1.
        Position = Mathf.Lerp(Position, target, Time.fixedDeltaTime * 5);
    }

    protected override void Init()
    {
        RunJoint(0, 0);
    }

    protected override void RunJoint(float torque, float speed)
    {
        // Only the sign of torque is used and speed gives the magnitude, so Init's call with speed
        // 0 leaves velocity at zero.
        velocity = Mathf.Sign(torque) * speed;
        Position += Time.fixedDeltaTime * velocity;
        if (!loop)
            Position = Mathf.Clamp(Position, 0, positionScale);

        float normalized = Position / positionScale;
        if (loop)
        {
            // Looping keeps only the fractional part, so Position 2.5 with positionScale 1 samples
            // at 0.5.
            normalized -= Mathf.Floor(normalized);
            normalized = Mathf.Clamp01(normalized);
        }

        AnimationState state = animation[animation.clip.name];
        state.wrapMode = loop ? WrapMode.Loop : WrapMode.ClampForever;
        state.enabled = true;
        state.weight = 1;
        // Speed 0 keeps the clip from advancing on its own, and Sample applies the pose at
        // normalizedTime right away.
        state.speed = 0;
        state.normalizedTime = invert ? 1 - normalized : normalized;
        animation.Sample();
    }
}

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(HingeJoint))]
public class ConstrainRotation : MonoBehaviour
{
    private Quaternion neutralRotation;
    private Quaternion inverseNeutral;
    private void Awake()
    {
        neutralRotation = transform.localRotation;
        inverseNeutral = Quaternion.Inverse(neutralRotation);
    }
    private void FixedUpdate()
    {
        Quaternion newRot = neutralRotation * VectorHelper.AlignedComponent(inverseNeutral * transform.localRotation, hingeJoint.axis);
        transform.localRotation = newRot;
    }
}
