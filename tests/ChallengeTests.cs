using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A timed challenge in a play scene: checkpoints, the end zone, obstacles and badges.</summary>
[Collection("Engine")]
public class ChallengeTests
{
	/// <summary>
	/// Loads a play scene with the challenge scripts on "BrainCube", the run time on screen, a start
	/// point at the origin and the level objects made by build; a robot program runs, so the timer runs.
	/// </summary>
	static ChallengeManager Play(System.Action build)
	{
		Host.Reset();
		Host.ClearScenes();
		BinderData.EmulatorState = TEmulatorState.Running;
		RobotInfo.current = RobotInfo.List[0];
		LevelInfo.currentStartingPoint = new LevelInfo.StartingPoint { name = "Start" };
		ChallengeManager challenge = null;
		Host.RegisterScene("DALRITO-Template", () =>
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
			new GameObject("Start");
			build();
		});
		Host.LoadLevel(0);
		Host.Frame();
		return challenge;
	}

	/// <summary>A fixed box at z metres ahead of the start; a trigger when asked.</summary>
	static T Place<T>(string name, float z, bool trigger) where T : Component
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(0, 0, z);
		var box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(0.5f, 0.5f, 0.5f);
		box.isTrigger = trigger;
		return go.AddComponent<T>();
	}

	/// <summary>Puts the robot at z and runs frames there.</summary>
	static void MoveRobot(ChallengeManager challenge, float z, int frames = 5)
	{
		challenge.currentRobot.transform.position = new Vector3(0, 0, z);
		Host.Frame(frames);
	}

	static bool Shows(string text) { return Host.Controls.Any(c => c.Text == text); }

	[Fact]
	public void ARobotEnteringACheckpointsTriggerMarksItPassed()
	{
		Checkpoint checkpoint = null;
		var challenge = Play(() =>
		{
			checkpoint = Place<Checkpoint>("Checkpoint", 1, true);
			checkpoint.achievement = "DALRITO-Test-1-gate-1";
		});
		Host.Frame(5);
		Assert.False(checkpoint.passed);

		MoveRobot(challenge, 1);

		Assert.True(checkpoint.passed);
		Assert.Contains(Host.Controls, c => c.Kind == "Texture");
	}

	[Fact]
	public void TheEndZoneAfterAllCheckpointsCompletesTheChallengeWithItsTime()
	{
		var challenge = Play(() =>
		{
			Place<Checkpoint>("Checkpoint 1", 1, true);
			Place<Checkpoint>("Checkpoint 2", 2, true);
			Place<EndZone>("Goal", 3, true);
		});

		MoveRobot(challenge, 1);
		MoveRobot(challenge, 3);
		Assert.Equal(TEmulatorState.Running, BinderData.EmulatorState);
		MoveRobot(challenge, 2);
		MoveRobot(challenge, 0);
		MoveRobot(challenge, 3);

		Assert.Equal(TEmulatorState.Stopped, BinderData.EmulatorState);
		float time = challenge.getTimer();
		// The end zone is reached in the first frame of the last move, 21 frames of 0.02 s in.
		Assert.InRange(time, 0.4f, 0.44f);
		Host.Frame(10);
		Assert.Equal(time, challenge.getTimer());
		Assert.True(Shows("Time: " + time.ToString("0.00") + " s"));
		// The success window's continue and exit buttons.
		Assert.Equal(2, Host.Controls.Count(c => c.Kind == "Button" && c.Text == string.Empty));
	}

	[Fact]
	public void HittingAnObstacleFailsTheChallengeAndTheEndZoneNoLongerCompletesIt()
	{
		var challenge = Play(() =>
		{
			Place<Obstacle>("Wall", 1, false);
			Place<EndZone>("Goal", 2, true);
		});
		Assert.False(Shows("You hit an Obstacle!"));

		MoveRobot(challenge, 1);
		Assert.True(Shows("You hit an Obstacle!"));
		Assert.Equal(TEmulatorState.Stopped, BinderData.EmulatorState);

		string failed = Host.DescribeScreen();
		MoveRobot(challenge, 2);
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
			var challenge = Play(() => Place<EndZone>("Goal", 1, true).achievement = slug);

			MoveRobot(challenge, 1);

			var earned = Session.current.GetAchievementInfo(slug);
			Assert.True(earned.passed);
			Assert.True(Shows(earned.name));
		}
		finally
		{
			CS2N.showBadges = false;
			Session.current = new NullSession();
		}
	}
}
