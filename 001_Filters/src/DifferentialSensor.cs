using UnityEngine;

/// <summary>
/// Turns an absolute reading into whole-count deltas and a filtered rate for the controller.
/// </summary>
public abstract class DifferentialSensor : RobotSensor
{
    private float new_enc;
    private float accum;
    private Filter filter = new Filters.TimedFIR(0.05);
    public bool enableWheelPolarityFix;
    public float scale = 1;
    private readonly bool isAngular;

    protected abstract float hardwareScale { get; }
    protected abstract float GetAbsoluteMeasurement();
    protected DifferentialSensor(bool isAngular)
    {
        this.isAngular = isAngular;

    }
    protected override void Init(int channelIndex)
    {
        base.Init(channelIndex);
        ((BinderData.DifferentialSensor)Handler).Position.Value = 0;

    }

   

    protected void OnEnable()
    {
        // Resets the baseline so time spent disabled does not show up as one large jump.
        new_enc = GetAbsoluteMeasurement();
        accum = 0f;
    }
    protected override void RunSensor()
    {

        if (enableWheelPolarityFix && PlatformInfo.current.id == TPlatformType.Core)
            scale = -1; // If they are reading in opposite direction, we multiply by negative for Core (only) The default means the Core robot is going in opposite direction of the design spec. "-1" means makes them spin in the same direction so that forward and backward drive together.
        float old_enc = new_enc;
        new_enc = GetAbsoluteMeasurement();
        // Angles use DeltaAngle so a wrap from 359 to 1 counts as +2, not -358.
        float delta = isAngular ? Mathf.DeltaAngle(old_enc, new_enc) : (new_enc - old_enc);
        accum += delta;

        var change = Mathf.RoundToInt(accum * scale * hardwareScale);
        if (Mathf.Abs(change) >= 1)
        {
            ((BinderData.DifferentialSensor)Handler).Position.ReportDelta(change);
            // Keeps the fraction not yet reported, so small steps add up over frames instead of
            // being lost.
            accum -= (float)(change / (scale * hardwareScale));
        }

        // Zero is pushed too when no count is reported, so the rate falls back toward zero.
        filter.push(change);
        ((BinderData.DifferentialSensor)Handler).Rate.Value = Mathf.RoundToInt((float)filter.get());

    }
}
