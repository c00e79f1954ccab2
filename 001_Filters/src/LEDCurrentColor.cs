/*
 * Reports the touch LED's current colour as a name for the binder. After ChallengeManager loads a
 * robot, each Update reads the first RGB_LED's material colour and looks up its Color.ToString()
 * text in a fixed table. It stores the matching name, which SendColor returns.
 */
using UnityEngine;
using System.Collections.Generic;

public class LEDCurrentColor : MonoBehaviour
{
	
	ChallengeManager mc = null;
	RGB_LED touchLED = null;
	private Transform robot;
	private string incomingColor;
	private string sendColor;
	/// <summary>
	/// Keys must equal Color.ToString() exactly, three decimals included; any other colour reports
	/// the not-found message.
	/// </summary>
	Dictionary<string, string> colorValue = new Dictionary<string, string>();
	
	void Awake() 
	{
		//Color names converted from Unity's rgba values to a user interpretable name
		colorValue.Add("RGBA(0.875, 0.375, 0.626, 1.000)", "redViolet");
		colorValue.Add("RGBA(0.875, 0.375, 0.375, 1.000)", "red");
		colorValue.Add("RGBA(0.875, 0.587, 0.375, 1.000)", "darkOrange");
		colorValue.Add("RGBA(0.875, 0.712, 0.375, 1.000)", "orange");
		colorValue.Add("RGBA(0.875, 0.800, 0.375, 1.000)", "darkYellow");
		colorValue.Add("RGBA(0.875, 0.875, 0.375, 1.000)", "yellow");
		colorValue.Add("RGBA(0.626, 0.875, 0.375, 1.000)", "limeGreen");
		colorValue.Add("RGBA(0.375, 0.875, 0.375, 1.000)", "green");
		colorValue.Add("RGBA(0.375, 0.875, 0.750, 1.000)", "blueGreen");
		colorValue.Add("RGBA(0.375, 0.650, 0.875, 1.000)", "blue");
		colorValue.Add("RGBA(0.375, 0.375, 0.875, 1.000)", "darkBlue");
		colorValue.Add("RGBA(0.875, 0.375, 0.875, 1.000)", "violet");
		colorValue.Add("RGBA(0.375, 0.375, 0.375, 1.000)", "none");

		mc = (ChallengeManager)FindObjectOfType(typeof(ChallengeManager));
        if (mc != null) 
		{
			mc.RobotLoaded += OnRobotLoad;
        }
    }

	private void OnRobotLoad(Transform robot) {
        this.robot = robot;
        touchLED = robot.GetComponentInChildren<RGB_LED>();
    }
	
	void Update() {
		
		// touchLED is set only by the RobotLoaded event, so nothing happens until a robot loads
		// after Awake.
		if (touchLED == null)
		{
			return;
		}
		//grab RGB_LED color and compare current incomingColor with Dictionary
		incomingColor = touchLED.ledRenderer.material.color.ToString();
		
		if (colorValue.ContainsKey(incomingColor) == true)
		{
			sendColor = colorValue[incomingColor];
		}
		else
		{
			sendColor = "Color not found in Dictionary";
		}
		
	}
	
	//functions for binder to call: Get value from LED
	public string SendColor() {
		// Returns null until Update has read an LED, and after that the latest name or the
		// not-found text.
		return sendColor;
	}
	
}
