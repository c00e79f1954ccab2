using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class RobotTests : IDisposable
{
	/// <summary>No program and no platform after each test, as at the game's start.</summary>
	public void Dispose()
	{
		BinderData.PlatformType = TPlatformType.NONE;
		BinderData.EmulatorState = TEmulatorState.Stopped;
		RobotInfo.current = RobotInfo.List[0];
	}

	/// <summary>A copy of RobotInfo's default robot at the origin, awake and started, for a program on the NXT.</summary>
	static GameObject SpawnRobot()
	{
		Host.Reset();
		Host.ClearScenes();
		BinderData.PlatformType = TPlatformType.NXT;
		BinderData.EmulatorState = TEmulatorState.Running;
		var robot = ChallengeStart.SpawnRobot(Vector3.zero, Quaternion.identity);
		Host.Frame();
		return robot;
	}

	static GameObject Box(Vector3 position, Vector3 size)
	{
		var box = new GameObject("Box");
		box.transform.position = position;
		box.AddComponent<BoxCollider>().size = size;
		return box;
	}

	[Fact]
	public void MotorPowerTurnsTheWheelAndTheEncoderCountsItsDegrees()
	{
		var robot = SpawnRobot();
		var hinge = robot.FindComponentsInDescendents<HingeJoint>(h => h.name == "left wheel").First();
		new BinderData.Motor(0).Command = 127;
		Host.Frame(10);
		// Full power is the NXT motor's 960 degrees a second; the encoder reads before each physics step.
		Assert.Equal(960f, hinge.velocity, 3);
		Assert.True(hinge.angle > 90f, "angle " + hinge.angle);
		Assert.Equal(Mathf.RoundToInt(hinge.angle - hinge.velocity * Time.fixedDeltaTime), new BinderData.Encoder(0).Position.Value);
		Assert.Equal(0, new BinderData.Encoder(1).Position.Value);
	}

	[Fact]
	public void TouchSensorReadsPressedWhileABoxTouchesItAndCountsTheBump()
	{
		SpawnRobot();
		var touch = new BinderData.TouchSensor(4);
		Assert.Equal(0, touch.TouchValue.Value);
		// The sensor sits at z 0.105 and feels 0.015 ahead.
		var box = Box(new Vector3(0f, 0.03f, 0.16f), new Vector3(0.2f, 0.1f, 0.1f));
		Host.Frame(2);
		Assert.Equal(1, touch.TouchValue.Value);
		UnityEngine.Object.Destroy(box);
		Host.Frame(3);
		Assert.Equal(0, touch.TouchValue.Value);
		Assert.Equal(1, touch.BumpedValue.Value);
	}

	[Fact]
	public void SonarReadsTheDistanceToABoxInCentimetres()
	{
		SpawnRobot();
		// The sonar is at z 0.11; the box's near face at z 1.11.
		Box(new Vector3(0f, 0.06f, 1.21f), new Vector3(0.5f, 0.5f, 0.2f));
		Host.Frame(2);
		var sonar = new BinderData.DistanceSensor(3);
		Assert.Equal(100, sonar.DistanceValue(0).Value);
		Assert.Equal(260, sonar.DistanceValue(1).Value);
	}

	[Fact]
	public void GyroReadsTheChangeOfHeadingInTenthsOfADegree()
	{
		var robot = SpawnRobot();
		var gyro = new BinderData.Gyro(2);
		Assert.Equal(0, gyro.Position.Value);
		robot.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Host.Frame(2);
		Assert.Equal(900, gyro.Position.Value);
		robot.transform.rotation = Quaternion.Euler(0f, 45f, 0f);
		Host.Frame(2);
		Assert.Equal(450, gyro.Position.Value);
	}

	[Fact]
	public void LightSensorReadsTheGreyPictureOfTheCameraThatRendersNothing()
	{
		SpawnRobot();
		Host.Frame(2);
		var light = new BinderData.ColorSensor(5);
		// A new 16 x 16 texture is grey (0.5) and nothing is drawn into it: 0.5 of the NXT's 100.
		Assert.Equal(50, light.ActiveValue.Value);
		Assert.Equal(50, light.AmbientValue.Value);
		Assert.Equal(new[] { 50, 50, 50 }, new[] { light.RedValue.Value, light.GreenValue.Value, light.BlueValue.Value });
	}

	[Fact]
	public void LedShowsTheColourTheProgramSet()
	{
		Host.Reset();
		BinderData.PlatformType = TPlatformType.NXT;
		var port = new RobotInfo.Device.Connection { platform = TPlatformType.NXT, port = "sensor8" };
		RobotInfo.current = new RobotInfo { sensors = new[] { new RobotInfo.Sensor { name = "led", connections = new[] { port } } } };
		var go = new GameObject("led");
		var led = go.AddComponent<RGB_LED>();
		led.ledRenderer = go.AddComponent<MeshRenderer>();
		var channel = new BinderData.LED(7);
		channel.Red.Value = 255;
		channel.Green.Value = 0;
		channel.Blue.Value = 0;
		Host.Frame();
		// Half-way to the grey lens: the colour LEDCurrentColor names "red".
		Assert.Equal("RGBA(0.875, 0.375, 0.375, 1.000)", led.ledRenderer.material.color.ToString());
	}
}
