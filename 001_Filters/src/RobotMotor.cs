/*
 * Simulates a motor that drives the RobotJoint components listed in drivenJoints. Awake finds the
 * motor's binder channel through the robot and platform configuration. It then sets the torque,
 * speed and deadband for the motor type and scales them by the gear train. While the emulator
 * runs, each FixedUpdate turns the channel's command and mode into a power: direct power, a
 * position PID, a velocity PI, or following another motor. RunMotor turns that power into a target
 * speed and a torque shared among the joints. numCommands counts the drive calls in a step; when
 * there are none, FixedUpdate applies the channel's brake mode instead.
 */
#pragma warning disable 0618    // Ignore deprecated warnings for now because it's a lot of work to fix.
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class RobotMotor : PositionedDevice {

    /// <summary>
    /// Used only in calculateWithGears, where it divides the .0127 factor applied when the gear
    /// list has an odd length.
    /// </summary>
    private const float DIAMETRAL_PITCH = 24f; //All dentate side gears the style that is commonly found on LEGO robots are 24 pitch

    public enum MotorType {
        VexTwoWireMotor269,
        VexTwoWireMotor393,
        VexTwoWireMotor393HighSpeed,
        HitecServo475HB,
        TetrixMotor,
        NXTMotor,
        MatrixMotor,
        MatrixServo,
        VexIQMotor,
        VexTwoWireMotor393TurboSpeed
    }
    /// <summary>
    /// calculateWithGears multiplies and divides by these integer values.
    /// </summary>
    public enum Gear {
        Tiny = 12,
        Small = 36,
        Medium = 60,
        Large = 84
    }
    public MotorType motor;
    /// <summary>
    /// Read in pairs: the first gear of each pair multiplies the ratio and the second divides it.
    /// </summary>
    public List<Gear> gears = new List<Gear>();
    public RobotJoint[] drivenJoints;

    /// <summary>
    /// The hold brake and movePosition use these as PID gains. Speed and followMotor use kD as the
    /// proportional gain and kP as the integral gain. slewRateLimit is the largest change in
    /// command per second, and targetError is the position error at which movePosition finishes.
    /// </summary>
    public float kP = .01f, kI = .03f, kD = .002f, accumBound = 30f, slewRateLimit = 2f, targetError = 5f;
    public float accumError = float.NaN;
    /// <summary>
    /// NaN means nothing has driven the motor this step; followMotor reads a master's NaN command
    /// as zero feedforward.
    /// </summary>
    public float command = float.NaN, P = float.NaN, I = float.NaN, D = float.NaN;

    /// <summary>
    /// Set once in Awake from the motor type, then scaled by the gears.
    /// </summary>
    private float maxTorque, maxSpeed, brakingTorque, deadband;
    internal BinderData.Motor binderChannel;
    private RobotMotor master;
    /// <summary>
    /// prevError feeds the derivative term; prevCommand is the starting point for slew limiting in
    /// the next step.
    /// </summary>
    private float prevError, prevCommand;
    public bool isBraking;
    private float brakeTime;
    /// <summary>
    /// Counts RunMotor(speed, torque) calls since the end of the last FixedUpdate; zero means
    /// nothing drove the motor, so it brakes.
    /// </summary>
    private int numCommands;
    private float holdPosition;

    protected void Reset() {
        drivenJoints = GetComponents<RobotJoint>();
    }

    /// <summary>
    /// Each failed lookup logs a warning, leaves binderChannel null and disables the component, so
    /// RunMotor(float) then returns early.
    /// </summary>
    protected void Awake() {
        // Look up binder channel
        var config = RobotInfo.current.motors.Lookup(name);
        if(config == null) {
            Debug.LogWarning("Could not find configuration for motor " + name);
            binderChannel = null;
            enabled = false;
        } else {
            var connection = config.connections.Where(c => c.platform == PlatformInfo.current.id).FirstOrDefault();
            if(connection == null) {
                Debug.LogWarning("No active connection under current platform for motor " + name);
                binderChannel = null;
                enabled = false;
            } else {
                var binderChannelIndex =
                    PlatformInfo.current.ports.Where(p => p.type == RobotInfo.Device.Type.motor).Lookup(connection.port).binderChannel;
                if(binderChannelIndex < 0) {
                    Debug.LogWarning("No associated Binder channel for motor " + name);
                    binderChannel = null;
                    enabled = false;
                } else {
                    binderChannel = new BinderData.Motor(binderChannelIndex);
                    binderChannel.EncoderChannel = -1;
                }
            }
        }

        // brakingTorque equals maxTorque for every type. deadband is the fraction of full power
        // below which a movePower command is ignored.
        switch(motor) {
            case MotorType.VexTwoWireMotor269:
                maxTorque = .9717f;
                maxSpeed = 600f;
                brakingTorque = maxTorque;
                deadband = .15f;
                break;
            case MotorType.VexTwoWireMotor393:
                maxTorque = 1.668f;
                maxSpeed = 600f;
                brakingTorque = maxTorque;
                deadband = .15f;
                break;
            case MotorType.VexTwoWireMotor393HighSpeed:
                maxTorque = 1.039f;
                maxSpeed = 960f;
                brakingTorque = maxTorque;
                deadband = .15f;
                break;
            case MotorType.VexTwoWireMotor393TurboSpeed:
                maxTorque = .70f;
                maxSpeed = 1440f;
                brakingTorque = maxTorque;
                deadband = .15f;
                break;
            case MotorType.HitecServo475HB:
                maxTorque = .4802f;
                maxSpeed = 300f;
                brakingTorque = maxTorque;
                deadband = .15f;
                break;
            case MotorType.TetrixMotor:
                maxTorque = 2.118f;
                maxSpeed = 912f;
                brakingTorque = maxTorque;
                deadband = .05f;
                break;
            case MotorType.NXTMotor:
                maxTorque = .5028f;
                maxSpeed = 960f;
                brakingTorque = maxTorque;
                deadband = .15f;
                break;
            case MotorType.MatrixMotor:
                maxTorque = .5639f;
                maxSpeed = 696f;
                brakingTorque = maxTorque;
                deadband = .05f;
                break;
            case MotorType.MatrixServo:
                maxTorque = .6374f;
                maxSpeed = 428f;
                brakingTorque = maxTorque;
                deadband = .05f;
                break;
            case MotorType.VexIQMotor:
                maxTorque = .414f;
                maxSpeed = 720f;
                brakingTorque = maxTorque;
                deadband = .1f;
                break;
        }
        // Speed is multiplied by the gear ratio and torque by its reciprocal. For example, [Tiny,
        // Large] gives 12/84 ≈ .143, so maxSpeed 600 becomes about 86 and maxTorque is multiplied
        // by 7.
        maxTorque *= calculateWithGears(gears, false);
        maxSpeed  *= calculateWithGears(gears, true );
        brakingTorque *= calculateWithGears(gears, false);
    }

    /// <summary>
    /// Resets the integral, records the current encoder position as the hold target (0 without an
    /// encoder) and leaves the channel at zero power in movePower mode before subclasses run Init.
    /// </summary>
    protected void Start() {
        accumError = 0;
        numCommands = 0;
        holdPosition = binderChannel.Encoder == null ? 0 : binderChannel.Encoder.Position.Value;
        binderChannel.Command = 0;
        binderChannel.Mode = TBinderMotorMode.movePower;
        Init();
    }

    protected void OnDisable() {
        command = float.NaN;
    }

    protected virtual void Init() {}

    public override float Position {
        get {
            // Reads only the first joint, converted back through the gear ratio; the setter writes
            // the same converted value to every joint.
            return drivenJoints.Any() ? drivenJoints.First().Position / calculateWithGears(gears, true) : 0;
        }
        set { foreach(var j in drivenJoints) j.Position = value * calculateWithGears(gears, true); }
    }

    public float Velocity {
        get {
            // LINQ Average throws on an empty sequence; FixedUpdate returns before any use when
            // drivenJoints is empty.
            return drivenJoints.Average(j => j.Velocity) / calculateWithGears(gears, true);
        }
    }

    /// <summary>
    /// Order matters: ApplyBinderCommand may call RunMotor, which raises numCommands. Only a step
    /// with no drive call falls through to braking.
    /// </summary>
    protected void FixedUpdate() {
        if(drivenJoints.Length == 0) {
            return;
        }
         
        if(RobotCControl.state == TEmulatorState.Running) {
            ApplyBinderCommand();
        }
        
        BinderData.Encoder encoder = null;
        var brakeMode = TMotorBrakeModes.float_;
        if(binderChannel != null) {
            brakeMode = binderChannel.Brake;
            encoder = binderChannel.Encoder;
        }
        // Hold needs an encoder reading, so without one the motor floats.
        if(brakeMode == TMotorBrakeModes.hold && encoder == null) {
            brakeMode = TMotorBrakeModes.float_;
        }

        var wasBraking = isBraking;
        isBraking = numCommands == 0;
        if(isBraking) {
            switch(brakeMode) {
                case TMotorBrakeModes.coast:
                    accumError = 0;
                    prevCommand = 0;
                    break;
                case TMotorBrakeModes.float_:
                    // Float brakes with a torque in proportion to speed. At 300 with maxSpeed 600,
                    // it applies half of brakingTorque toward zero speed.
                    RunMotor(0, brakingTorque * Mathf.Clamp01(Mathf.Abs(drivenJoints.Average(j => j.Velocity)) / maxSpeed));
                    accumError = 0;
                    prevCommand = 0;
                    break;
                case TMotorBrakeModes.hold:
                    if(!wasBraking) {
                        brakeTime = Time.fixedTime;
                    }
                    // For the first 0.2 s of braking, full braking torque stops the motor and
                    // holdPosition keeps following the encoder. After that, the PID holds the last
                    // captured position.
                    if(Time.fixedTime < brakeTime + .2f) {
                        RunMotor(0, brakingTorque);
                        holdPosition = encoder.Position.Value;
                        accumError = 0;
                        prevCommand = 0;
                    } else {
                        var error = holdPosition - encoder.Position.Value;
                        accumError += error * Time.fixedDeltaTime;
                        var dError = (error - prevError) / Time.fixedDeltaTime;
                        prevError = error;
                        if(Mathf.Abs(accumError) > accumBound) {
                            accumError = Mathf.Sign(accumError) * accumBound;
                        }
                        P = kP * error;
                        I = kI * accumError;
                        D = kD * dError;
                        // The hold only drives once the integral term is over .01. With kI .03,
                        // that needs |accumError| above about .33; a smaller error leaves the
                        // motor idle.
                        if(Mathf.Abs(I) > .01f) {
                            command = P + I + D;
                            command = Mathf.Clamp(command, -1, 1);
                            // With the default 2 per second and a 0.02 s step, the command changes
                            // by at most .04 each step.
                            command = Mathf.MoveTowards(prevCommand, command, slewRateLimit * Time.fixedDeltaTime);
                        } else {
                            command = 0;
                        }
                        prevCommand = command;
                        RunMotor(command);
                    }
                    break;
            }
            // Cleared even though RunMotor stored a value, so followers see no feedforward while
            // this motor brakes.
            command = float.NaN;
        }
        numCommands = 0;
    }

    protected void ApplyBinderCommand() {
        if(binderChannel == null) {
            return;
        }
        command = binderChannel.Command;
        // Channel commands run from -127 to 127; dividing gives a power in -1..1, so 64 becomes
        // about .504.
        command = Mathf.Clamp(command / 127f, -1f, 1f);
        BinderData.Encoder encoder = binderChannel.Encoder;
        // Modes that do not compute a term leave it as NaN.
        P = float.NaN;
        I = float.NaN;
        D = float.NaN;
        switch(binderChannel.Mode) {
            case TBinderMotorMode.movePosition:
                float setPoint = binderChannel.SetPoint;
                float position = encoder == null ? Position : encoder.Position.Value;
                // The position of this motor type is negated before the error is taken.
                if(motor == MotorType.VexTwoWireMotor269) {
                    position *= -1f;
                }

                float error = setPoint - position;

                accumError += error * Time.fixedDeltaTime;
                float dError = (error - prevError) / Time.fixedDeltaTime;
                prevError = error;
                if(Mathf.Abs(accumError) > accumBound) {
                    accumError = Mathf.Sign(accumError) * accumBound;
                }
                P = kP * error;
                I = kI * accumError;
                D = kD * dError;
                command = P + I + D;
                // The magnitude of the channel command caps the power: a command of 64 limits the
                // output to ±.504.
                command = Mathf.Clamp(command, -Mathf.Abs(binderChannel.Command) / 127f, Mathf.Abs(binderChannel.Command) / 127f);
                if(command * prevCommand < 0) { // If we are in a different mode before, just set the previous command to whatever is the power sign of the command and the power of the previous command
                    prevCommand = Mathf.Sign(command) * Mathf.Abs(prevCommand);
                }
                command = Mathf.MoveTowards(prevCommand, command, slewRateLimit * Time.fixedDeltaTime);
                // On reaching the target, the channel switches to movePower with zero command.
                // This step's command still runs, and the next step falls under the deadband and
                // brakes.
                if(Mathf.Abs(error) < targetError) {
                    prevCommand = 0; 
                    binderChannel.Command = 0;
                    binderChannel.Mode = TBinderMotorMode.movePower;
                } 
                break;
            case TBinderMotorMode.speed:
                var desiredVelocity = binderChannel.SetPoint;
                var secondEncoder = encoder == null ? Velocity : encoder.Velocity.Value;

                var velocityError = desiredVelocity - secondEncoder;
                accumError += velocityError * Time.fixedDeltaTime;
                if((Mathf.Abs(kP*accumError)) > 1)  { // Apply controller-specific bounds on accumError
                    accumError = Mathf.Sign(accumError) / kP; // This is equivalent to saying accumError = 1/kP unless accumError is negative
                }
                // The gains are crossed here: kD acts on the velocity error and kP on its
                // integral.
                P = kD * velocityError;
                I = kP * accumError;
                command = P + I;
                command = Mathf.Clamp(command, -Mathf.Abs(binderChannel.Command) / 127f, Mathf.Abs(binderChannel.Command) / 127f);
                if(command * prevCommand < 0) { // If we are in a different mode before, just set the previous command to whatever is the power sign of the command and the power of the previous command
                    prevCommand = Mathf.Sign(command) * Mathf.Abs(prevCommand);
                }
                command = Mathf.MoveTowards(prevCommand, command, slewRateLimit * Time.fixedDeltaTime);
                // Setting the set point to 0 leaves the speed mode without clearing Command, so
                // from the next step that raw command drives the motor as direct power.
                if(binderChannel.SetPoint == 0) {
                    prevCommand = 0;
                    binderChannel.Mode = TBinderMotorMode.movePower;
                } 
                break;
            case TBinderMotorMode.followMotor:
                // SetPoint holds the master's channel index. The cached master is searched for
                // again under the root only when it is missing or its channel no longer matches.
                if(master == null || master.binderChannel.ChannelIndex != binderChannel.SetPoint) {
                    master = transform.root.FindComponentsInDescendents<RobotMotor>(m => m.binderChannel != null && m.binderChannel.ChannelIndex == binderChannel.SetPoint).FirstOrDefault();
                    if(master == null) {
                        Debug.LogWarning("Could not find master motor on channel " + binderChannel.SetPoint);
                        binderChannel.Command = 0;
                        binderChannel.Mode = TBinderMotorMode.movePower;
                        command = 0;
                        // Breaking here still reaches RunMotor(0), so this step counts as driven
                        // and no brake mode runs.
                        break;
                    }
                }
                var masterEncoder = master.binderChannel.Encoder;
                if(encoder != null && masterEncoder != null) {
                    // Command is a percentage of the master: a master velocity of 200 with Command
                    // 50 gives a target of 100.
                    var desiredPower = masterEncoder.Velocity.Value * binderChannel.Command / 100f;
                    var myPower = encoder.Velocity.Value;
                    var followError = desiredPower - myPower;
                    accumError += followError * Time.fixedDeltaTime;
                    P = kD * followError;
                    I = kP * accumError;
                } else {
                    P = 0;
                    I = 0;
                    accumError = 0;
                }
                // Feedforward is the master's last power scaled by the same percentage. The result
                // is not clamped here; RunMotor limits it to -1..1.
                var ff =
                    !float.IsNaN(master.command) ?
                    master.command * binderChannel.Command / 100f :
                    0;
                command = ff + P + I;
                break;
            default:
            case TBinderMotorMode.movePower:
                // Returning skips RunMotor, so numCommands stays 0 and braking applies. With
                // deadband .15, a command of 19 gives .1496 and brakes, while 20 gives .157 and
                // drives.
                if(Mathf.Abs(command) < deadband) {
                    command = 0;
                    return;
                }
                accumError = 0;
                break;
        }
        RunMotor(command);
        prevCommand = command;
    }

    /// <summary>
    /// Disabled or inactive motors neither move nor count a command.
    /// </summary>
    public void RunMotor(float command) {
        if(!enabled || !gameObject.activeInHierarchy) {
            return;
        }
        command = Mathf.Clamp(command, -1f, 1f);
        this.command = command;
        // Speed is the joint velocity along the command's direction.
        var speed = Mathf.Sign(command) * drivenJoints.Average(j => j.Velocity);
        // Torque falls off in a straight line with speed: at half of maxSpeed it is halved, and it
        // never drops below 1% of full torque while the motor moves forward. For example,
        // maxTorque 1.668, command .5 and velocity 300 of 600 give .417.
        var torque = command * maxTorque * Mathf.Clamp(1f - speed / maxSpeed, .01f, 1);
        speed = maxSpeed * Mathf.Abs(command);
        RunMotor(speed, torque);
    }

    protected void RunMotor(float speed, float torque) {
        if(drivenJoints.Length == 0) {
            return;
        }
        numCommands++;
        // The torque is split evenly: two joints each get half.
        torque /= drivenJoints.Length;
        foreach(var drivenJoint in drivenJoints) {
            drivenJoint.DriveJoint(torque, speed);
        }
    }

    /// <summary>
    /// Multiplies by gears in odd positions and divides by those in even positions; an empty list
    /// gives 1. [Small, Medium] gives 36/60 = .6 for speed and 1/.6 ≈ 1.667 for torque. A single
    /// Tiny gives 12 × .0127/24 = .00635, times Deg2Rad for speed, and about 157.5 for torque.
    /// </summary>
    private float calculateWithGears(List<Gear> gears, bool needSpeed) {
        var result = 1f;
        bool numeratorNext = true;
        foreach(Gear numerator in gears) {
            if(numeratorNext) {
                result *= (int)numerator;
                numeratorNext = false;
            } else {
                result /= (int)numerator;
                numeratorNext = true;
            }
        }
        if(gears.Count % 2 == 1) { //This means that there are an odd number of gears.
            result *= (.0127f / DIAMETRAL_PITCH);
            if(needSpeed) {
                result *= Mathf.Deg2Rad;
            }
        }
        if(!needSpeed) {
            result = 1/result;
        }
        return result;
    }
}
