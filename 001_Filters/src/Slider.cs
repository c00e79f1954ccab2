using UnityEngine;

/// <summary>
/// What the horizontal and the vertical slider share: the value, its range and the styles.
/// </summary>
public class Slider : GUI_Element
{
	public float value;
	protected float min;
	protected float max;
	protected GUIStyle thumb;

	public Slider(float min, float max)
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
}
