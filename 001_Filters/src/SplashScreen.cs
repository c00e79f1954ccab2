/*
 * Draws the title screen. BUILD always loads scene index 1. PLAY loads scene index 2 only when
 * BinderData.PlatformType is not NONE; otherwise a warning is shown until PLAY is pressed again.
 * Hovering either button shows its help text, matched through tooltip strings equal to the button
 * labels.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour 
{
	public Rect RectCreateButton = new Rect(585f, 360f, 69.7f, 13.91f);
	public Rect RectPlayButton = new Rect(585f, 290f, 0f, 0f);
	public Rect RectVersionLabel;

	public GUIStyle BtnStyle;
	public GUIStyle VersionStyle;

	public Rect RectToolTipCreate;
	public Rect RectToolTipPlay;
	private string TextToolTipCreate;
	private string TextToolTipPlay;
	public Rect WarningRect;
	
	public GUIStyle ToolTipCreateStyle;
	public GUIStyle ToolTipPlayStyle;
	public GUIStyle WarningStyle;

	bool showWarningMessage = false;

	// Use this for initialization
	void Start () 
	{
		TextToolTipCreate = "- Use BUILD mode to configure your own levels on a 12' x 12' table.\n- Choose from a variety of assets to create your custom challenges,\n   such as balls, cubes, walls, line tracking tiles, and more.\n- Save your levels and write code to solve them in PLAY mode, \n   or even share them with others!";
		TextToolTipPlay = "- Use PLAY mode to solve levels that were generated in BUILD mode.\n- Choose from multiple robots with different properties and configurations.\n- Download programs to control the movements of the robots.\n- WASD keyboard keys can be used to navigate the robots while a\n   program is not running.";
	}

	void OnGUI()
	{
		if(GUI.Button(RectCreateButton, new GUIContent("BUILD", "BUILD"), BtnStyle))
		{
			Application.LoadLevel(1);
		}

		if(GUI.Button(RectPlayButton, new GUIContent("PLAY", "PLAY"), BtnStyle))
		{
			// Cleared on each press so the warning reflects only the latest attempt.
			showWarningMessage = false;

			// do not load Play scene unless user has selected a program
			if(BinderData.PlatformType != TPlatformType.NONE)
			{
				Application.LoadLevel(2);
			}
			else
			{
				showWarningMessage = true;
			}
		}

		// GUI.tooltip is set by the buttons above during this pass, so these strings must match
		// the tooltips given in their GUIContent.
		if(GUI.tooltip == "BUILD")
		{
			GUI.Label(RectToolTipCreate, TextToolTipCreate, ToolTipCreateStyle);
		}

		if(GUI.tooltip == "PLAY")
		{
			GUI.Label(RectToolTipPlay, TextToolTipPlay, ToolTipPlayStyle);
		}

		GUI.Label(RectVersionLabel, ProductInfo.current.version, VersionStyle);

		if(showWarningMessage)
		{
			GUI.Label(WarningRect, "Please download a program before entering PLAY mode!", WarningStyle);
		}
	}
}
