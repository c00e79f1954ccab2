using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A timed challenge in a play scene: checkpoints, the end zone, obstacles and badges.</summary>
[Collection("Engine")]
public class ChallengeTests
{
	/// <summary>
	/// Loads a play scene with the challenge scripts on "BrainCube", the run time on screen and the
	/// sample level (tests/data): start tile at the origin, checkpoint tiles 0.4 and 0.8 m ahead, the
	/// goal tile at 1.2 m, a wall beside the path; a robot program runs, so the timer runs.
	/// </summary>
	static ChallengeManager Play()
	{
		BinderData.EmulatorState = TEmulatorState.Running;
		RobotInfo.current = RobotInfo.List[0];
		ImportManager.LoadLevel(TestData.CopyTo("checkpoint-run.rvl", PackageManager.DALRITOLevelsPath));
		ChallengeManager challenge = null;
		Ui.Start("DALRITO-Template", () =>
		{
			var brain = new GameObject("BrainCube");
			challenge = brain.AddComponent<ChallengeManager>();
			challenge.successWindowStyle = new GUIStyle { fixedWidth = 400, fixedHeight = 200 };
			challenge.failWindowStyle = new GUIStyle { fixedWidth = 400, fixedHeight = 200 };
			challenge.checkpointWindow = new Texture2D(200, 100);
			challenge.notFinishedWindow = new Texture2D(200, 100);
			brain.AddComponent<BadgeNotifier>().progressWindowStyle = new GUIStyle { fixedWidth = 400, fixedHeight = 400 };
			brain.AddComponent<InputController>();
			new GameObject("GUI").AddComponent<SmallMainGUI>();
			var import = new GameObject("ImportManager");
			import.SetActive(false);
			import.AddComponent<ImportManager>().DALRITO = new GameObject("DALRITO");
			import.SetActive(true);
		});
		return challenge;
	}

	/// <summary>Puts the robot on the level object of that name and runs frames there.</summary>
	static void MoveRobot(ChallengeManager challenge, string name, int frames = 5)
	{
		challenge.currentRobot.transform.position = GameObject.Find(name).transform.position;
		Host.Frame(frames);
	}

	[Fact]
	public void ARobotEnteringACheckpointMarksItPassed()
	{
		var challenge = Play();
		var checkpoint = GameObject.Find("Checkpoint Tile:1").GetComponent<Checkpoint>();
		checkpoint.achievement = "DALRITO-Test-1-gate-1";
		Host.Frame(5);
		Assert.False(checkpoint.passed);

		MoveRobot(challenge, "Checkpoint Tile:1");

		Assert.True(checkpoint.passed);
		Assert.Contains(Host.Controls, c => c.Kind == "Texture");
	}

	[Fact]
	public void TheEndZoneAfterAllCheckpointsCompletesTheChallengeWithItsTime()
	{
		var challenge = Play();

		MoveRobot(challenge, "Checkpoint Tile:1");
		MoveRobot(challenge, "Goal Tile:1");
		Assert.Equal(TEmulatorState.Running, BinderData.EmulatorState);
		MoveRobot(challenge, "Checkpoint Tile:2");
		MoveRobot(challenge, "Start Tile:1");
		MoveRobot(challenge, "Goal Tile:1");

		Assert.Equal(TEmulatorState.Stopped, BinderData.EmulatorState);
		float time = challenge.getTimer();
		// The end zone is reached in the first frame of the last move, 21 frames of 0.02 s in.
		Assert.InRange(time, 0.4f, 0.44f);
		Host.Frame(10);
		Assert.Equal(time, challenge.getTimer());
		Assert.True(Ui.Shows("Time: " + time.ToString("0.00") + " s"));
		// The success window's continue and exit buttons.
		Assert.Equal(2, Host.Controls.Count(c => c.Kind == "Button" && c.Text == string.Empty));
	}

	[Fact]
	public void HittingAnObstacleFailsTheChallengeAndTheEndZoneNoLongerCompletesIt()
	{
		var challenge = Play();
		Assert.False(Ui.Shows("You hit an Obstacle!"));

		MoveRobot(challenge, "Wall:1");
		Assert.True(Ui.Shows("You hit an Obstacle!"));
		Assert.Equal(TEmulatorState.Stopped, BinderData.EmulatorState);

		string failed = Host.DescribeScreen();
		MoveRobot(challenge, "Checkpoint Tile:1");
		MoveRobot(challenge, "Checkpoint Tile:2");
		MoveRobot(challenge, "Goal Tile:1");
		Assert.Equal(failed, Host.DescribeScreen());
	}

	[Fact]
	public void AnEarnedAchievementReachesTheSessionAndTheBadgeNotifierShowsIt()
	{
		const string slug = "DALRITO-Test-2-goal-1";
		Session.current = new GuestSession();
		CS2N.showBadges = true;
		try
		{
			var challenge = Play();
			GameObject.Find("Goal Tile:1").GetComponent<EndZone>().achievement = slug;

			MoveRobot(challenge, "Checkpoint Tile:1");
			MoveRobot(challenge, "Checkpoint Tile:2");
			MoveRobot(challenge, "Goal Tile:1");

			var earned = Session.current.GetAchievementInfo(slug);
			Assert.True(earned.passed);
			Assert.True(Ui.Shows(earned.name));
		}
		finally
		{
			CS2N.showBadges = false;
			Session.current = new NullSession();
		}
	}
}
