/*
 * Reports the Position of measuredJoint as the raw reading for DifferentialSensor, scaled per
 * platform. At Start, when the measured device is a RobotMotor, the motor's binder channel is
 * pointed at this encoder's channel, except for external encoders on VEX.
 */
using UnityEngine;


/// <summary>
/// A multi-rotation sensor that returns the position of a PositionedDevice.
/// </summary>
public class RobotEncoder : DifferentialSensor {
    public PositionedDevice measuredJoint;
    public bool isExternalEncoder = false;

    private BinderData.Encoder handler;

    public RobotEncoder() : base (true) { }

    protected override BinderData.Sensor Handler {
        get { return handler; }
    }

    protected override float hardwareScale {
        get {
			// NXT and any platform not listed give 1.0; Arduino gives 8/3 ≈ 2.667.
			switch (PlatformInfo.current.id) {
				case TPlatformType.NXT:
				default: return 1.0f;
				case TPlatformType.Arduino: return 8.0f / 3.0f;
			}
		}
    }

    void Reset() {
        measuredJoint = GetComponent<PositionedDevice>();
    }

    protected override void Init(int channelIndex) {
        handler = new BinderData.Encoder(channelIndex);
        base.Init(channelIndex);
    }

    void Start() {
        // Associate the encoder with the motor on the same joint
        if (measuredJoint is RobotMotor)
        {
            // External encoders on VEX keep the motor unlinked.
            if (!(isExternalEncoder && BinderData.PlatformType == TPlatformType.VEX)) {
                BinderData.Motor m = ((RobotMotor)measuredJoint).binderChannel;
                m.EncoderChannel = handler.ChannelIndex;
                Debug.Log("Associating motor " + measuredJoint.name + " on channel " + m.ChannelIndex + " with encoder on channel " + handler.ChannelIndex);
            }
        }
    }

    protected override float GetAbsoluteMeasurement() {
        return measuredJoint.Position;
    }
}
