using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

/// <summary>Recorder writes a run to a file; Playback feeds it back into a puppet.</summary>
[Collection("Engine")]
public class RecordingTests
{
	// Each pose is held for this many frames, so the easing puppet gets there before the next one.
	const int Hold = 60;

	static readonly Vector3[] Positions = { new Vector3(1f, 0f, 0f), new Vector3(1f, 0f, 2f), new Vector3(-0.5f, 0f, 1f) };
	static readonly Vector3[] Angles = { new Vector3(0f, 90f, 0f), new Vector3(0f, 180f, 0f), new Vector3(0f, 45f, 0f) };

	/// <summary>A puppet named like the recorded object, attached as ChallengeManager.SpawnRemotePlayer does, and a Playback of file.</summary>
	static Playback StartPlayback(string file)
	{
		Host.Reset();
		var puppet = new GameObject("Robot");
		var playback = new GameObject("Playback").AddComponent<Playback>();
		playback.filename = file;
		playback.puppets = new GameObjectPuppet[] { puppet.AddComponent<RobotPuppet>() };
		playback.playback = true;
		Host.Frame();
		return playback;
	}

	/// <summary>Writes the recording to a new temporary file, as Recorder does, and gives its path.</summary>
	static string Save(Recorder.Recording recording)
	{
		string file = Path.GetTempFileName();
		using (var f = File.Create(file))
			new BinaryFormatter().Serialize(f, recording);
		return file;
	}

	[Fact]
	public void RecordedRunPlaysBackThroughTheSamePoses()
	{
		string file = Path.GetTempFileName();
		Host.Reset();
		var robot = new GameObject("Robot");
		var recorder = new GameObject("Recorder").AddComponent<Recorder>();
		recorder.filename = file;
		recorder.sources = new GameObjectSerializer[] { robot.AddComponent<RobotSerializer>() };
		recorder.record = true;
		Host.Frame();
		for (int i = 0; i < Positions.Length; i++)
		{
			robot.transform.position = Positions[i];
			robot.transform.rotation = Quaternion.Euler(Angles[i]);
			Host.Frame(Hold);
		}
		recorder.record = false;
		Host.Frame();
		Assert.True(new FileInfo(file).Length > 0);

		Transform puppet = StartPlayback(file).puppets[0].transform;
		for (int i = 0; i < Positions.Length; i++)
		{
			Host.Frame(Hold);
			Assert.True(Vector3.Distance(Positions[i], puppet.position) < 0.01f, "pose " + i + " at " + puppet.position);
			Assert.True(Quaternion.Angle(Quaternion.Euler(Angles[i]), puppet.rotation) < 1f, "pose " + i + " turned " + puppet.rotation.eulerAngles);
		}
		File.Delete(file);
	}

	/// <summary>Plays file back for a few frames and gives what was logged and the puppet's position.</summary>
	static string PlayAndLog(string file, out Vector3 puppet)
	{
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try
		{
			Transform played = StartPlayback(file).puppets[0].transform;
			Host.Frame(5);
			puppet = played.position;
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	[Fact]
	public void AFileWithAnotherTypeOrNoFileIsLoggedOnce()
	{
		var pose = new Hashtable { { "Robot:Transform", new ArrayList { 1f, 2f, 3f, 0f, 0f, 0f } } };
		var recording = new Recorder.Recording();
		recording.entries.Add(new Hashtable { { "Robot:GameObject", pose } });
		string file = Save(recording);

		Vector3 puppet;
		// Logged once: playback ends rather than trying the file again every frame.
		string[] parts = PlayAndLog(file, out puppet).Split(new[] { "Unexpected type in recording: System.Collections.ArrayList" }, StringSplitOptions.None);
		Assert.Equal(2, parts.Length);
		Assert.Equal(Vector3.zero, puppet);
		File.Delete(file);

		parts = PlayAndLog(file, out puppet).Split(new[] { "FileNotFoundException" }, StringSplitOptions.None);
		Assert.Equal(2, parts.Length);
	}

	[Fact]
	public void StoppedPlaybackPlaysAgain()
	{
		var recording = new Recorder.Recording();
		for (int i = 0; i < 3 * Hold; i++)
			recording.entries.Add(new Hashtable());
		for (int i = 0; i < 2; i++)
			recording.entries[i * Hold].Add("Robot:GameObject", new Hashtable { { "Robot:Transform", new[] { Positions[i].x, Positions[i].y, Positions[i].z, 0f, 0f, 0f } } });
		string file = Save(recording);

		var playback = StartPlayback(file);
		Transform puppet = playback.puppets[0].transform;
		Host.Frame(2 * Hold);
		playback.playback = false;
		Host.Frame();
		playback.playback = true;
		Host.Frame(Hold - 1);
		Assert.True(Vector3.Distance(Positions[0], puppet.position) < 0.01f, "back at the start: " + puppet.position);
		File.Delete(file);
	}
}
