using UnityEngine;

/// <summary>
/// The in-game main GUI: shows the challenge's run time and the measurement tool's button, and
/// while the tool is on, its window. BadgeNotifier switches it off while the mastery movie plays.
/// </summary>
public class SmallMainGUI : MonoBehaviour
{
	public Rect timeRect = new Rect(10, 25, 160, 20);
	public Rect toolkitButtonRect = new Rect(175, 0, 80, 20);
	private ChallengeManager cm;
	private Toolkit toolkit;

	void Start()
	{
		cm = FindObjectOfType(typeof(ChallengeManager)) as ChallengeManager;
		toolkit = FindObjectOfType(typeof(Toolkit)) as Toolkit;
	}

	void OnGUI()
	{
		if (cm != null)
			GUI.Label(timeRect, "Time: " + cm.getTimer().ToString("0.00") + " s");
		if (toolkit == null)
			return;
		if (GUI.Button(toolkitButtonRect, "MEASURE"))
			toolkit.TurnONOFF(!toolkit.IsON());
		if (toolkit.IsON())
			GUI.Window(913, toolkit.ToolKitWindowRect, ToolkitWindow, "MEASUREMENT");
	}

	void ToolkitWindow(int id)
	{
		if (GUI.Button(new Rect(10, 25, 100, 20), "WAYPOINTS"))
			toolkit.SetMultipleWPMode();
		if (GUI.Button(new Rect(10, 50, 100, 20), "NONE"))
			toolkit.SetWPModeNone();
		if (GUI.Button(new Rect(10, 75, 100, 20), "CLEAR"))
			toolkit.ClearWayPoints();
	}
}
