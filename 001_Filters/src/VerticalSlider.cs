using UnityEngine;

/// <summary>
/// The minimum is at the top.
/// </summary>
public class VerticalSlider : Slider
{
	public VerticalSlider(float min, float max) : base(min, max)
	{
	}

	public override void Draw()
	{
		value = GUI.VerticalSlider(rect, value, min, max, style ?? GUI.skin.verticalSlider, thumb ?? GUI.skin.verticalSliderThumb);
	}
}
