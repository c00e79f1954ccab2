/*
 * Converts the 0–1 averages written by RobotLightSensor into integer readings on its binder
 * channel. Each platform has its own scale and an optional inversion.
 */
using UnityEngine;


public class RobotLightSensorElement : RobotSensor
{
	private float scale;
	private float colorScale;
	private bool invertResponse;

	internal float activeLightValue, ambientLightValue;
	internal float redValue, greenValue, blueValue;

    private BinderData.ColorSensor handler;

    protected override BinderData.Sensor Handler {
        get { return handler; }
    }

	protected override void Init(int channelIndex) {      
        handler = new BinderData.ColorSensor(channelIndex);
        base.Init(channelIndex);
		// NXT and unlisted platforms use 100 for both scales. Android and VEX use 4096 with
		// inversion. Arduino uses 400 for intensity and 150 for colour.
		switch (PlatformInfo.current.id)
		{
			case TPlatformType.NXT:
			default:
				scale = 100f;
				colorScale = 100f;
				invertResponse = false;
				break;
			case TPlatformType.Android:
			case TPlatformType.VEX:
				scale = 4096f;
				colorScale = 4096f;
				invertResponse = true;
				break;
			case TPlatformType.Arduino:
				scale = 400;
				colorScale = 150;
				invertResponse = false;
				break;
		}
	}

	/// <summary>
	/// On VEX, 0.25 inverts to 0.75 and scales to 3072. On Arduino, a colour value of 0.5 gives 75.
	/// </summary>
	private int calculateValue(float value, bool color)
	{
		if (invertResponse)
		{
			value = 1f - value;
		}
		value *= color ? colorScale : scale;
		return Mathf.RoundToInt(value);
	}

	protected override void RunSensor()
	{
	// The grayscale readings use scale, and the three colour channels use colorScale.
	handler.ActiveValue.Value = calculateValue(activeLightValue, false);
	handler.AmbientValue.Value = calculateValue(ambientLightValue, false);
	handler.RedValue.Value = calculateValue(redValue, true);
	handler.GreenValue.Value = calculateValue(greenValue, true);
	handler.BlueValue.Value = calculateValue(blueValue, true);
	}
}
