/*
 * Gyro channel built on the angular DifferentialSensor. It measures yaw as the transform's Y Euler
 * angle and applies a per-platform scale.
 */
using UnityEngine;

public class GyroSensor: DifferentialSensor
{
    private BinderData.Gyro handler;

    public GyroSensor() : base(isAngular: true)
    {
    }

    protected override BinderData.Sensor Handler { get { return handler; } }
    protected override float hardwareScale
    {
        get
        {
            switch (PlatformInfo.current.id)
            {
                case TPlatformType.Core:
                case TPlatformType.Aurigav2:
                case TPlatformType.Mercury:
                    return 10;
                case TPlatformType.Metabot:
                    // Metabot counts in the opposite sense at unit scale, and every other platform
                    // multiplies by 10.
                    return -1;
                default:
                    return 10;
            }
        }
    }

    protected override void Init(int channelIndex)
    {

        // The handler must exist before base.Init, which reads Handler to zero the reported
        // Position.
        handler = new BinderData.Gyro(channelIndex);
        base.Init(channelIndex);

    }

    protected override float GetAbsoluteMeasurement()
    {
        return transform.eulerAngles.y;
    }


}
