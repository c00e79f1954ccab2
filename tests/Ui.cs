using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What the scene tests do on screen: start a scene, click a control or a menu item, look for a text.</summary>
static class Ui
{
	/// <summary>Starts afresh with build as the only scene, loaded, and runs a frame.</summary>
	public static void Start(string scene, Action build)
	{
		Host.Reset();
		Host.ClearScenes();
		Host.RegisterScene(scene, build);
		Host.LoadLevel(0);
		Host.Frame();
	}

	public static void Click(string text)
	{
		Assert.True(Host.Click(text), "no control " + text);
		Host.Frame(4);
	}

	/// <summary>Clicks that GUI point with the button (0 left, 1 right).</summary>
	public static void ClickAt(float x, float y, int button = 0)
	{
		Host.ClickAt(x, y, button);
		Host.Frame(4);
	}

	public static void Menu(string strip, string item)
	{
		Click(strip);
		Click(item);
	}

	public static bool Shows(string text)
	{
		return Host.Controls.Any(c => c.Text == text);
	}
}
