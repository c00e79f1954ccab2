using UnityEngine;

public static class GUIUtility2
{
	/// <summary>
	/// Screen coordinates (y up from the bottom) to GUI coordinates (y down from the top).
	/// </summary>
	public static Vector2 ScreenToGUIPoint(Vector2 screenPoint)
	{
		return new Vector2(screenPoint.x, Screen.height - screenPoint.y);
	}
}
