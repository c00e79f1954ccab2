// Stand-in for the external robot-program runtime's data link (the "binder"): it only holds the
// values the simulated sensors write and the simulated motors read, per channel. No robot program
// runs here; tests or the Player set PlatformType, EmulatorState and motor commands directly.
using System.Collections.Generic;

public static class BinderData
{
	/// <summary>Platform the loaded robot program targets; NONE until one is set.</summary>
	public static TPlatformType PlatformType = TPlatformType.NONE;
	public static TEmulatorState EmulatorState = TEmulatorState.Stopped;

	private static readonly Dictionary<string, Channel> channels = new Dictionary<string, Channel>();
	private static readonly Dictionary<int, MotorState> motors = new Dictionary<int, MotorState>();

	private static Channel Get(string key)
	{
		Channel c;
		if (!channels.TryGetValue(key, out c)) {
			c = new Channel();
			channels[key] = c;
		}
		return c;
	}

	/// <summary>One integer value shared with the robot program.</summary>
	public class Channel
	{
		public int Value { get; set; }

		public void ReportDelta(int delta)
		{
			Value += delta;
		}
	}

	/// <summary>A program variable: slot i of variable number num under key.</summary>
	public class Variable
	{
		private readonly string prefix;

		public Variable(TBinderVariableKey key, int num)
		{
			prefix = "var:" + key + ":" + num + ":";
		}

		public Channel this[int i] {
			get { return Get(prefix + i); }
		}
	}

	public abstract class Sensor
	{
		public readonly int ChannelIndex;

		protected Sensor(int channelIndex)
		{
			ChannelIndex = channelIndex;
		}

		protected Channel Slot(string name)
		{
			return Get("sensor:" + ChannelIndex + ":" + name);
		}
	}

	public abstract class DifferentialSensor : Sensor
	{
		protected DifferentialSensor(int channelIndex) : base(channelIndex) { }

		public Channel Position { get { return Slot("Position"); } }
		public Channel Rate { get { return Slot("Rate"); } }
		/// <summary>The rate, as the motor loops read it.</summary>
		public Channel Velocity { get { return Rate; } }
	}

	public class Gyro : DifferentialSensor
	{
		public Gyro(int channelIndex) : base(channelIndex) { }
	}

	public class Encoder : DifferentialSensor
	{
		public Encoder(int channelIndex) : base(channelIndex) { }
	}

	public class IRSeeker : Sensor
	{
		public IRSeeker(int channelIndex) : base(channelIndex) { }

		public Channel Direction { get { return Slot("Direction"); } }
		public Channel Strength1 { get { return Slot("Strength1"); } }
		public Channel Strength2 { get { return Slot("Strength2"); } }
		public Channel Strength3 { get { return Slot("Strength3"); } }
		public Channel Strength4 { get { return Slot("Strength4"); } }
		public Channel Strength5 { get { return Slot("Strength5"); } }
	}

	public class LED : Sensor
	{
		public LED(int channelIndex) : base(channelIndex) { }

		public Channel Red { get { return Slot("Red"); } }
		public Channel Green { get { return Slot("Green"); } }
		public Channel Blue { get { return Slot("Blue"); } }
	}

	public class ColorSensor : Sensor
	{
		public ColorSensor(int channelIndex) : base(channelIndex) { }

		public Channel ActiveValue { get { return Slot("Active"); } }
		public Channel AmbientValue { get { return Slot("Ambient"); } }
		public Channel RedValue { get { return Slot("Red"); } }
		public Channel GreenValue { get { return Slot("Green"); } }
		public Channel BlueValue { get { return Slot("Blue"); } }
	}

	public class DistanceSensor : Sensor
	{
		/// <summary>Number of echoes reported.</summary>
		public const int MaxIndex = 8;

		public DistanceSensor(int channelIndex) : base(channelIndex) { }

		public Channel DistanceValue(int index) { return Slot("Distance" + index); }
		public Channel BrightnessValue(int index) { return Slot("Brightness" + index); }
	}

	public class TouchSensor : Sensor
	{
		public TouchSensor(int channelIndex) : base(channelIndex) { }

		public Channel TouchValue { get { return Slot("Touch"); } }
		public Channel BumpedValue { get { return Slot("Bumped"); } }
	}

	private class MotorState
	{
		public int Command, SetPoint;
		public int EncoderChannel = -1;
		public TBinderMotorMode Mode = TBinderMotorMode.movePower;
		public TMotorBrakeModes Brake = TMotorBrakeModes.float_;
	}

	/// <summary>A motor channel: the program's command (power -127..127), mode, set point and brake.</summary>
	public class Motor
	{
		public readonly int ChannelIndex;
		private readonly MotorState state;

		public Motor(int channelIndex)
		{
			ChannelIndex = channelIndex;
			if (!motors.TryGetValue(channelIndex, out state)) {
				state = new MotorState();
				motors[channelIndex] = state;
			}
		}

		public int Command { get { return state.Command; } set { state.Command = value; } }
		public int SetPoint { get { return state.SetPoint; } set { state.SetPoint = value; } }
		public TBinderMotorMode Mode { get { return state.Mode; } set { state.Mode = value; } }
		public TMotorBrakeModes Brake { get { return state.Brake; } set { state.Brake = value; } }
		/// <summary>Sensor channel of the encoder paired with this motor; -1 for none.</summary>
		public int EncoderChannel { get { return state.EncoderChannel; } set { state.EncoderChannel = value; } }

		public Encoder Encoder {
			get { return state.EncoderChannel < 0 ? null : new Encoder(state.EncoderChannel); }
		}
	}
}

public enum BinderError
{
	NoMore
}

public class BinderException : System.Exception
{
	public readonly BinderError code;

	public BinderException(BinderError code) : base("Binder error: " + code)
	{
		this.code = code;
	}
}
