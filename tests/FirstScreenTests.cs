/*
 * Drives the first scene's splash buttons and the shared dialogs through the UI host. Start loads
 * a scene built by a callback, then registers an empty builder scene so that BUILD has somewhere
 * to go. The dialog tests add a GUIDialogShower and a receiver object that the dialogs answer, and
 * they read its properties after clicking.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class FirstScreenTests
{
	/// <summary>Gets what a dialog answers.</summary>
	public class DialogReceiver : MonoBehaviour
	{
		/// <summary>
		/// Box keeps its default until a message box answers; the test then compares its result and
		/// seqnum.
		/// </summary>
		public MBResult Box { get; private set; }
		public FileDialogResult File { get; private set; }

		void MessageBoxResultEvent(MBResult result) { Box = result; }
		void OpenPanelDidEnd(FileDialogResult result) { File = result; }
	}

	/// <summary>Loads a first scene made by build, with an empty builder scene at index 1.</summary>
	static void Start(Action build)
	{
		Ui.Start("First", build);
		// This scene is registered after the first scene starts, and the BUILD test expects the
		// loaded scene to switch to it.
		Host.RegisterScene("DALRITOLevelBuilder", () => { });
	}

	static void StartSplash()
	{
		Start(() =>
		{
			var splash = new GameObject("Splash").AddComponent<SplashScreen>();
			splash.RectPlayButton = new Rect(585, 290, 70, 14);
			splash.WarningRect = new Rect(400, 320, 400, 25);
		});
	}

	static DialogReceiver StartWithDialogShower()
	{
		DialogReceiver caller = null;
		Start(() =>
		{
			new GameObject("GUIDialogShower") { tag = "GUIDialogShower" }.AddComponent<GUIDialogShower>();
			caller = new GameObject("Caller").AddComponent<DialogReceiver>();
		});
		return caller;
	}

	[Fact]
	public void BuildLoadsTheLevelBuilderScene()
	{
		StartSplash();
		Ui.Click("BUILD");
		Assert.Equal("DALRITOLevelBuilder", Host.LoadedScene);
	}

	[Fact]
	public void PlayWithoutAProgramShowsTheMessageAndStays()
	{
		BinderData.PlatformType = TPlatformType.NONE;
		StartSplash();
		Ui.Click("PLAY");
		Assert.Equal("First", Host.LoadedScene);
		Assert.True(Ui.Shows("Please download a program before entering PLAY mode!"));
	}

	[Fact]
	public void MessageBoxAnswersTheButtonClickedToTheCaller()
	{
		var caller = StartWithDialogShower();
		// Show returns a sequence number that comes back in the answer, so a caller can match each
		// answer to its request.
		int seqnum = MessageBox.Show("Overwrite?", "The file exists.", "Yes", "No", "Cancel", caller.gameObject);
		Host.Frame();
		Ui.Click("No");
		Assert.Equal(MessageBoxResult.CANCEL, caller.Box.result);
		Assert.Equal(seqnum, caller.Box.seqnum);
		Assert.False(Ui.Shows("Overwrite?"));
	}

	[Fact]
	public void OpenPanelReturnsTheFileClicked()
	{
		// A fresh folder is made for each run and removed with its contents in finally; notes.txt
		// lies outside the .xml filter and must not be listed.
		string folder = Path.Combine(Path.GetTempPath(), "openpanel-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(folder, "levels"));
		File.WriteAllText(Path.Combine(folder, "levels", "first.xml"), "<level />");
		File.WriteAllText(Path.Combine(folder, "notes.txt"), "not listed");
		try
		{
			var caller = StartWithDialogShower();
			OpenPanel.Show(".xml", "Open file", "Open a level", caller.gameObject, folder);
			Host.Frame();
			Assert.False(Ui.Shows("notes.txt"));
			// The panel opens on the given folder, so the level file is reached by first entering
			// levels.
			Ui.Click("levels");
			Ui.Click("first.xml");
			Ui.Click("Open");
			Assert.False(caller.File.canceled);
			Assert.Equal(Path.Combine(folder, "levels", "first.xml"), caller.File.filename);
		}
		finally
		{
			Directory.Delete(folder, true);
		}
	}
}
