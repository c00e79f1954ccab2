/*
 * Shows the channel's red, green and blue values as the colour of one renderer material, blended
 * halfway toward light grey.
 */
using UnityEngine;

public class RGB_LED : RobotSensor
{
	public Renderer ledRenderer;
	public int materialIndex = 0;

    private BinderData.LED handler;

    protected override BinderData.Sensor Handler {
        get { return handler; }
    }
	
	protected override void Init(int channelIndex) {
        // The handler is created before base.Init, so Handler already returns it when the base
        // runs.
        handler = new BinderData.LED(channelIndex);
        base.Init(channelIndex);
	}
    
    void Reset() {
        ledRenderer = renderer;
    }

	protected override void RunSensor()
	{
        try {
            // Pure red (255, 0, 0) is shown as about (0.875, 0.375, 0.375) after the blend.
            ledRenderer.materials[materialIndex].color = Color.Lerp(new Color32((byte)handler.Red.Value, (byte)handler.Green.Value, (byte)handler.Blue.Value, 255), new Color(0.75f, 0.75f, 0.75f), 0.5f);
        } catch (BinderException e) {
            // NoMore leaves the previous colour in place, and any other binder error propagates.
            if (e.code != BinderError.NoMore) {
                throw;
            }
        }
	}

}
