/*
 * Shows the smoothed frames per second, to two decimals, in the configured rectangle.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
    public Rect rect;
    public GUIStyle textStyle;

    void OnGUI() {
        GUI.Label(rect, string.Format("{0:F2}", 1/Time.smoothDeltaTime), textStyle);
    }
}
