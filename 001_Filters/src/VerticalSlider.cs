using UnityEngine;

/// <summary>
/// The minimum is at the top.
/// </summary>
public class VerticalSlider : GUI_Element
{
	public float value;
	private float min;
	private float max;
	private GUIStyle thumb;

	public VerticalSlider(float min, float max)
	{
		SetRange(min, max);
	}

	public void SetRange(float min, float max)
	{
		this.min = min;
		this.max = max;
	}

	public void SetGUIStyle(GUIStyle sliderStyle, GUIStyle thumbStyle)
	{
		style = sliderStyle;
		thumb = thumbStyle;
	}

	public override void RemoveGUIStyle()
	{
		SetGUIStyle(null, null);
	}

	public override void Draw()
	{
		value = GUI.VerticalSlider(rect, value, min, max, style ?? GUI.skin.verticalSlider, thumb ?? GUI.skin.verticalSliderThumb);
	}
}
