/*
 * Draws a horizontal slider whose value follows the user's drag each GUI pass.
 */
using UnityEngine;

public class HorizontalSlider : Slider
{
	public HorizontalSlider(float min, float max) : base(min, max)
	{
	}

	public override void Draw()
	{
		value = GUI.HorizontalSlider(rect, value, min, max, style ?? GUI.skin.horizontalSlider, thumb ?? GUI.skin.horizontalSliderThumb);
	}
}
