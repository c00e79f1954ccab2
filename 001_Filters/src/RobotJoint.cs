using System;
using UnityEngine;

/// <summary>
/// A single joint on a robot, regardless of type.  Defines the primitive unit of a set of redirectable physical equations of motion beginning with a Positioned Device.
/// </summary>
public abstract class RobotJoint : PositionedDevice, ComponentPuppet, ComponentSerializer
{
    [Serializable]
    public class JointData : NamedEntity
    {
        public float position;
		public string name { get; set; }
    };

    public enum Type { Prismatic, Rotational }

    private float torque = 0;
    private float targetSpeed = 0;

    private JointInspector inspector;

    public float puppetCommand = 0;
    public bool enablePuppet = false;

    protected abstract void RunJoint(float torque, float targetSpeed);

    public abstract float Velocity { get; }
    public abstract Vector3 Axis { get; }

    public abstract float MinPosition { get; }
    public abstract float MaxPosition { get; }

	public abstract bool IsMoving { get; }

    public abstract Type JointType { get; }

    protected abstract void MoveToward(float target);

	/// <summary>
	/// Starts at float.Epsilon rather than zero so the division in FixedUpdate stays finite when no
	/// drive command arrived.
	/// </summary>
	private float speedDenom = float.Epsilon;
    
    protected RobotJoint() { }

    protected virtual void Init() { }

	protected void Awake()
	{
        if (Application.isEditor)
        {
            inspector = gameObject.GetComponent<JointInspector>();
            if (!inspector)
            {
                inspector = gameObject.AddComponent<JointInspector>();
            }
        }
		Init();
	}

	/// <summary>
	/// Combines the torque and targetSpeed values, which will be applied at the next
	/// physics evaluation.  The combined target speed is the torque-weighted average
	/// of the target speeds.
	/// </summary>
	/// <param name="torque">Torque.</param>
	/// <param name="targetSpeed">Target speed, unitless.</param>
	public void DriveJoint(float torque, float targetSpeed) {
		// A drive command cancels puppet mode and wakes the joint.
		enabled = true;
		enablePuppet = false;
		targetSpeed = Mathf.Abs(targetSpeed);
		this.torque += torque;
		// Accumulates torque-weighted speeds: drives (2, 10) and (1, 4) give (20 + 4) / 3 = 8
		// after the division.
		this.targetSpeed += torque * targetSpeed;
		speedDenom += Mathf.Abs(torque);
	}

	protected void FixedUpdate()
	{
		if (enablePuppet)
		{
			MoveToward(puppetCommand);
		}
		
		// Commands collected since the last physics step are averaged here, then cleared below so
		// each step only uses fresh input.
		targetSpeed /= speedDenom;
		targetSpeed = Mathf.Abs(targetSpeed);

		if (inspector)
		{
			inspector.targetSpeed = targetSpeed;
			inspector.torque = torque;
			inspector.position = Position;
			inspector.velocity = Velocity;
			inspector.isMoving = IsMoving;
		}

		RunJoint(torque, targetSpeed);
		torque = 0;
		targetSpeed = 0;
		speedDenom = float.Epsilon;
	}

    // Methods for implementing ComponentPuppet

	public bool HasData()
	{
		// Reports while moving or until the puppet target has caught up within 0.01.
		return IsMoving || Mathf.Abs(puppetCommand - Position) > 1e-2;
	}

    public object GetData()
    {
        // Echoing the current position back into puppetCommand keeps a later puppet step from
        // moving the joint.
        puppetCommand = Position;
        return puppetCommand;
    }

    // Methods for implementing ComponentSerializer

    public string GetDataName()
    {
        return name + ":RobotJoint";
    }

    public void PutData(object data)
    {
        // Data must be a boxed float; any other type throws here.
        puppetCommand = (float)data;
        enablePuppet = true;
        enabled = true;
    }
}

public class JointInspector : MonoBehaviour
{
    public JointInspector()
    {
        // Values are shown in the inspector but cannot be edited.
        hideFlags = HideFlags.NotEditable;
    }

    public float torque;
    public float targetSpeed;
    public float position;
    public float velocity;
    public bool isMoving;
}
