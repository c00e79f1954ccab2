using UnityEngine;
using Xunit;

/// <summary>The measurement toolkit in the play scene as the Player builds it.</summary>
[Collection("Engine")]
public class MeasurementTests
{
	[Fact]
	public void AWaypointOnTheTableIsLabelledWithItsDistanceAndTurnAndARightClickRemovesIt()
	{
		RobotInfo.current = RobotInfo.List[0];
		ImportManager.LoadLevel(TestData.CopyTo("checkpoint-run.rvl", PackageManager.DALRITOLevelsPath));
		Ui.Start("DALRITO-Template", Scenes.BuildPlayScene);
		Ui.Click("MEASURE");
		Ui.Click("WAYPOINTS");

		// The pixel nearest a point on the table top (y 0.01) half a metre ahead of the robot, and the
		// point that pixel's ray really hits.
		Transform robot = ((ChallengeManager)Object.FindObjectOfType(typeof(ChallengeManager))).currentRobot.transform;
		Assert.Equal(0f, robot.eulerAngles.y, 3);
		Vector3 pixel = Camera.main.WorldToScreenPoint(robot.position + 0.5f * Vector3.forward);
		pixel = new Vector3(Mathf.Round(pixel.x), Mathf.Round(pixel.y), 0f);
		Ray ray = Camera.main.ScreenPointToRay(pixel);
		Vector3 leg = ray.origin + ray.direction * ((0.01f - ray.origin.y) / ray.direction.y) - robot.position;
		Ui.ClickAt(pixel.x, Screen.height - pixel.y);

		// Centimetres and hundredths of a degree, a turn to the right signed +.
		float distance = Mathf.Round(leg.magnitude * 100) / 100;
		float turn = Mathf.Round(Mathf.Atan2(leg.x, leg.z) * Mathf.Rad2Deg * 100) / 100;
		string label = distance + " m \n" + (turn < 0 ? "" : "+") + turn;
		Assert.Contains(Host.Controls, c => c.Kind == "GUIText" && c.Text == label);

		Ui.ClickAt(pixel.x, Screen.height - pixel.y, 1);
		Assert.DoesNotContain(Host.Controls, c => c.Kind == "GUIText" && c.Text == label);
	}
}
