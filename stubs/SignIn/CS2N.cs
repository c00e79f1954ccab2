// Stand-in for the CS2N online sign-in service client. The service is not reachable here: it is
// never available, shows no badges, and every sign-in is answered with an error (nobody is
// signed in).
using System;

public class CS2N : Session
{
	public static bool showBadges = false;

	public static bool IsAvailable()
	{
		return false;
	}

	public override bool IsOnline()
	{
		return false;
	}

	public override void Login(string username, string password, Action<LoginResult> callback)
	{
		callback(LoginResult.ERROR_NO_ACCESS);
	}
}
