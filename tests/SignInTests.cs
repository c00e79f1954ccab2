/*
 * Drives the sign-in window the way a user would, by clicking screen positions and typing, and
 * checks which kind of Session is current afterwards. ShowLogin must come first in each test. It
 * resets the login preferences and the session, and it deletes the stored local users. Then it
 * opens the window on the chosen tab.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class SignInTests
{
	// LoginGUI's window is at (100, 150); its buttons are textures without text, so they are clicked by position.
	static void ClickIn(float x, float y, float w, float h)
	{
		// The rectangle's centre is offset by the window origin; ClickIn(402, 193, 180, 40) clicks
		// at (592, 363).
		Ui.ClickAt(100 + x + w / 2, 150 + y + h / 2);
	}

	static void TypeInto(float x, float y, string text)
	{
		// A 225 by 20 text field is clicked to focus it, and the text goes in afterwards.
		ClickIn(x, y, 225, 20);
		Host.TypeText(text);
		Host.Frame();
	}

	static LoginGUI ShowLogin(int tab)
	{
		PlayerPrefs.SetInt("EnableLogin", 1);
		PlayerPrefs.SetInt("RememberCreds", 0);
		PlayerPrefs.SetInt("ActiveLoginTab", tab);
		Session.current = new NullSession();
		// Removes accounts made by earlier tests, so only accounts the current test makes can sign
		// in.
		File.Delete(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DALRITO Level Builder"), "LocalUsers.xml"));
		LoginGUI gui = null;
		// The scene's build action sets gui, and Ui.Start runs it while it loads the scene.
		Ui.Start("Login", () => gui = new GameObject("Login").AddComponent<LoginGUI>());
		return gui;
	}

	static void SignInLocal(string user, string password)
	{
		TypeInto(344, 98, user);
		TypeInto(344, 127, password);
		ClickIn(402, 193, 180, 40);
	}

	[Fact]
	public void NewLocalUserSignsInAndCanSignInAgain()
	{
		LoginGUI gui = ShowLogin(2);
		// Switches to the new-user form. Its fields go top to bottom as first name, last name, a
		// B2 value, username and password, the same values NewUser is given in the other tests.
		ClickIn(20, 235, 180, 40);
		TypeInto(344, 98, "Ada");
		TypeInto(344, 127, "Lovelace");
		TypeInto(344, 156, "B2");
		TypeInto(344, 185, "ada");
		TypeInto(344, 214, "engine");
		ClickIn(337, 235, 240, 40);
		Assert.IsType<LocalSession>(Session.current);
		Assert.True(Session.current.IsOnline());
		// No Window control remains, which shows that the sign-in window has closed.
		Assert.DoesNotContain(Host.Controls, c => c.Kind == "Window");

		// Ending the session and signing in again through the form shows that the new account was
		// stored.
		gui.doLogin();
		Host.Frame();
		Assert.IsType<NullSession>(Session.current);
		SignInLocal("ada", "engine");
		Assert.IsType<LocalSession>(Session.current);
		Assert.True(Session.current.IsOnline());
	}

	[Fact]
	public void EnterSignsInALocalUser()
	{
		ShowLogin(2);
		Assert.Equal(LoginResult.SUCCESS, new LocalSession().NewUser("ada", "engine", "B2", "Ada", "Lovelace"));
		TypeInto(344, 98, "ada");
		TypeInto(344, 127, "engine");
		Host.PressKey(KeyCode.Return);
		Host.Frame(2);
		Assert.IsType<LocalSession>(Session.current);
		Assert.True(Session.current.IsOnline());
	}

	[Fact]
	public void WrongPasswordIsRefusedWithAMessage()
	{
		ShowLogin(2);
		Assert.Equal(LoginResult.SUCCESS, new LocalSession().NewUser("ada", "engine", "B2", "Ada", "Lovelace"));
		SignInLocal("ada", "wrong");
		Assert.IsType<NullSession>(Session.current);
		Assert.True(Ui.Shows("Your username or password are incorrect"));
	}

	[Fact]
	public void GuestButtonMakesAGuestSession()
	{
		ShowLogin(1);
		// This test and the online one differ only by this click before the same button, so this
		// click decides whether a guest session or no session results.
		ClickIn(169, 6, 155, 40);
		ClickIn(402, 235, 180, 40);
		Assert.IsType<GuestSession>(Session.current);
		Assert.DoesNotContain(Host.Controls, c => c.Kind == "Window");
	}

	[Fact]
	public void OnlineTabReportsTheServiceUnavailable()
	{
		ShowLogin(1);
		Assert.True(Ui.Shows("Connecting to CS2N...\nMake sure you are connected to the Internet or use a local account"));
		ClickIn(402, 235, 180, 40);
		Assert.IsType<NullSession>(Session.current);
	}
}
