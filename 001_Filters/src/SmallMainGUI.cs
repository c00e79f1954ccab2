using UnityEngine;

/// <summary>
/// The in-game main GUI: shows the challenge's run time. BadgeNotifier switches it off while the
/// mastery movie plays.
/// </summary>
public class SmallMainGUI : MonoBehaviour
{
	public Rect timeRect = new Rect(10, 25, 160, 20);
	private ChallengeManager cm;

	void Start()
	{
		cm = FindObjectOfType(typeof(ChallengeManager)) as ChallengeManager;
	}

	void OnGUI()
	{
		if (cm != null)
			GUI.Label(timeRect, "Time: " + cm.getTimer().ToString("0.00") + " s");
	}
}
