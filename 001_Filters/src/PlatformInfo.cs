using System;
using System.Linq;

/// <summary>
/// A controller platform the robot program can run on, with its ports. current is the platform of
/// the program the robot-program runtime holds.
/// </summary>
public class PlatformInfo
{
    /// <summary>
    /// A motor or sensor port and the binder channel that serves it.
    /// </summary>
    public class Port : NamedEntity
    {
        public string name { get; set; }
        public RobotInfo.Device.Type type;
        public int binderChannel;
        public string desc;
    }

    /// <summary>
    /// One entry per platform type, each with four motor ports (motor1 to motor4 on channels 0 to
    /// 3) and eight sensor ports (sensor1 to sensor8 on channels 0 to 7).
    /// </summary>
    static readonly PlatformInfo[] platforms = Enum.GetValues(typeof(TPlatformType)).Cast<TPlatformType>()
        .Select(id => new PlatformInfo
        {
            id = id,
            ports = Enumerable.Range(0, 4).Select(i => new Port { name = "motor" + (i + 1), type = RobotInfo.Device.Type.motor, binderChannel = i, desc = "Motor port " + (i + 1) })
                .Concat(Enumerable.Range(0, 8).Select(i => new Port { name = "sensor" + (i + 1), type = RobotInfo.Device.Type.sensor, binderChannel = i, desc = "Sensor port " + (i + 1) }))
                .ToArray(),
        }).ToArray();

    public static PlatformInfo current
    {
        get { return platforms.First(p => p.id == BinderData.PlatformType); }
    }

    public TPlatformType id;
    public Port[] ports;
}
