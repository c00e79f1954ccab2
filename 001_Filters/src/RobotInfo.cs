using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// A robot the player can drive: its model, its motors and sensors with the port each one is
/// plugged into on each platform, and the keys that drive it. current is the robot chosen in the
/// launch menu.
/// </summary>
public class RobotInfo
{
    /// <summary>
    /// A motor or sensor, named as the robot part that carries its component.
    /// </summary>
    public class Device : NamedEntity
    {
        public enum Type { motor, sensor }

        /// <summary>
        /// The port of the platform's ports that the device is plugged into on that platform.
        /// </summary>
        public class Connection
        {
            public TPlatformType platform;
            public string port;
        }

        public string name { get; set; }

        public Connection[] connections;
    }

    public class Motor : Device { }

    public class Sensor : Device { }

    /// <summary>
    /// Motors driven by the strongest of the given input axes while no program runs.
    /// </summary>
    public class DriverControl
    {
        public Axis[] axes;
        public Motor[] motors;
    }

    public class LevelSettings
    {
        public DriverControl[] driverControls;
    }

    public static readonly RobotInfo[] List = { DefaultRobot() };
    public static RobotInfo current = List[0];

    public string name;
    public IModel model;
    public IImage preview;
    public Motor[] motors;
    public Sensor[] sensors;
    public LevelSettings levelsettings;

    /// <summary>
    /// A two-wheeled robot with wheel encoders, a gyro, a sonar, a touch sensor, a light sensor
    /// and an IR seeker; WASD or the arrow keys drive it. Every device uses the same port on every
    /// platform.
    /// </summary>
    static RobotInfo DefaultRobot()
    {
        var left = new Motor { name = "left wheel", connections = OnEveryPlatform("motor1") };
        var right = new Motor { name = "right wheel", connections = OnEveryPlatform("motor2") };
        return new RobotInfo
        {
            name = "Default Robot",
            model = new DefaultModel("Default Robot"),
            preview = new ResourceImage("Robots/Default Robot"),
            motors = new[] { left, right },
            sensors = new[]
            {
                new Sensor { name = "left wheel", connections = OnEveryPlatform("sensor1") },
                new Sensor { name = "right wheel", connections = OnEveryPlatform("sensor2") },
                new Sensor { name = "gyro", connections = OnEveryPlatform("sensor3") },
                new Sensor { name = "sonar", connections = OnEveryPlatform("sensor4") },
                new Sensor { name = "touch", connections = OnEveryPlatform("sensor5") },
                new Sensor { name = "light", connections = OnEveryPlatform("sensor6") },
                new Sensor { name = "ir seeker", connections = OnEveryPlatform("sensor7") },
            },
            levelsettings = new LevelSettings
            {
                driverControls = new[]
                {
                    new DriverControl { axes = new[] { new Axis("MixLeft") }, motors = new[] { left } },
                    new DriverControl { axes = new[] { new Axis("MixRight") }, motors = new[] { right } },
                },
            },
        };
    }

    static Device.Connection[] OnEveryPlatform(string port)
    {
        return Enum.GetValues(typeof(TPlatformType)).Cast<TPlatformType>()
            .Select(p => new Device.Connection { platform = p, port = port }).ToArray();
    }

    /// <summary>
    /// The default robot's body, built in code. It is kept below an inactive object that survives
    /// scene loads, so like a prefab nothing on it runs and its copies start active.
    /// </summary>
    class DefaultModel : IModel
    {
        static GameObject holder;
        readonly string name;
        GameObject robot;

        public DefaultModel(string name)
        {
            this.name = name;
        }

        public override GameObject Load()
        {
            if (robot == null)
                robot = Build();
            return robot;
        }

        GameObject Build()
        {
            if (holder == null)
            {
                holder = new GameObject("Robot Models");
                holder.SetActive(false);
                UnityEngine.Object.DontDestroyOnLoad(holder);
            }

            var body = new GameObject(name);
            body.transform.parent = holder.transform;
            body.AddComponent<Rigidbody>().mass = 1f;
            var box = body.AddComponent<BoxCollider>();
            box.center = new Vector3(0, 0.05f, 0);
            box.size = new Vector3(0.16f, 0.06f, 0.2f);
            body.AddComponent<RobotControl>();
            body.AddComponent<RobotPhysicsTweaks>().centerOfMass = new Vector3(0, 0.04f, 0);
            Part(body, "caster", new Vector3(0, 0.01f, -0.08f)).AddComponent<SphereCollider>().radius = 0.01f;

            Wheel(body, "left wheel", -0.115f);
            Wheel(body, "right wheel", 0.115f);

            Part(body, "gyro", new Vector3(0, 0.05f, 0)).AddComponent<GyroSensor>();

            // Ranges and beams as the sensors' Reset sets them.
            var sonar = Part(body, "sonar", new Vector3(0, 0.06f, 0.11f)).AddComponent<RobotSonarDistanceMeasurement>();
            sonar.maxDistance = 2.6f;
            sonar.beamWidth = 40f;
            sonar.numRays = 50;
            var touch = Part(body, "touch", new Vector3(0, 0.03f, 0.105f)).AddComponent<RobotTouchSensor>();
            touch.maxDistance = 0.015f;
            touch.beamWidth = 90f;
            touch.numRays = 10;

            // Looks straight down at the floor in front of the wheels.
            var light = Part(body, "light", new Vector3(0, 0.02f, 0.09f));
            light.transform.localRotation = Quaternion.Euler(90, 0, 0);
            light.AddComponent<Camera>();
            var lightSensor = light.AddComponent<RobotLightSensor>();
            lightSensor.sensorElements = new[] { light.AddComponent<RobotLightSensorElement>() };

            Part(body, "ir seeker", new Vector3(0, 0.09f, 0)).AddComponent<IRSeeker>();
            return body;
        }

        /// <summary>
        /// A wheel turning about the robot's x axis, driven by its motor and measured by its
        /// encoder.
        /// </summary>
        static void Wheel(GameObject body, string name, float x)
        {
            var wheel = Part(body, name, new Vector3(x, 0.03f, 0.04f));
            wheel.AddComponent<SphereCollider>().radius = 0.03f;
            wheel.AddComponent<Rigidbody>().mass = 0.05f;
            var hinge = wheel.AddComponent<HingeJoint>();
            hinge.axis = Vector3.right;
            hinge.connectedBody = body.rigidbody;
            var joint = wheel.AddComponent<PhysicsJoint>();
            var motor = wheel.AddComponent<RobotMotor>();
            motor.motor = RobotMotor.MotorType.NXTMotor;
            motor.drivenJoints = new RobotJoint[] { joint };
            wheel.AddComponent<RobotEncoder>().measuredJoint = motor;
        }

        static GameObject Part(GameObject body, string name, Vector3 position)
        {
            var part = new GameObject(name);
            part.transform.parent = body.transform;
            part.transform.localPosition = position;
            return part;
        }
    }
}
