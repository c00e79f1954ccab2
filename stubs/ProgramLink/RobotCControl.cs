// Stand-in for the external robot-program runtime's control interface and its enums. No robot
// program runs here: the state is BinderData.EmulatorState, which tests or the Player may set.

public static class RobotCControl
{
	public static TEmulatorState state {
		get { return BinderData.EmulatorState; }
	}

	public static void StopProgram()
	{
		BinderData.EmulatorState = TEmulatorState.Stopped;
	}

	public static void PauseProgram()
	{
		BinderData.EmulatorState = TEmulatorState.Stopped;
	}
}

public enum TPlatformType
{
	NONE,
	Core,
	Aurigav2,
	Mercury,
	Metabot,
	NXT,
	nxt,
	Arduino,
	VEX,
	Android,
	pcSim,
	vexIQ
}

public enum TEmulatorState
{
	Stopped,
	Running,
	Error
}

public enum TBinderMotorMode
{
	movePower,
	movePosition,
	speed,
	followMotor
}

public enum TMotorBrakeModes
{
	coast,
	float_,
	hold
}

public enum TBinderVariableKey
{
	EV3_LED
}
