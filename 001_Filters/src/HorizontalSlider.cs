using UnityEngine;

public class HorizontalSlider : GUI_Element
{
	public float value;
	private float min;
	private float max;
	private GUIStyle thumb;

	public HorizontalSlider(float min, float max)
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
		value = GUI.HorizontalSlider(rect, value, min, max, style ?? GUI.skin.horizontalSlider, thumb ?? GUI.skin.horizontalSliderThumb);
	}
}
