using System;

/// <summary>
/// The signed-in user's session. current starts as a NullSession (nobody signed in); LoginGUI
/// replaces it.
/// </summary>
public abstract class Session
{
	public static Session current = new NullSession();

	/// <summary>Raised with each achievement the session's service reports as earned.</summary>
	public event Action<Achievement> AchievementEarned;

	/// <summary>True once someone is signed in (a guest counts).</summary>
	public abstract bool IsOnline();

	/// <summary>Signs in and answers through callback; sessions that take no sign-in refuse.</summary>
	public virtual void Login(string username, string password, Action<LoginResult> callback)
	{
		callback(LoginResult.ERROR_NO_ACCESS);
	}

	/// <summary>Name, description and icon of an achievement; null when the session has no catalogue.</summary>
	public virtual Achievement GetAchievementInfo(string slug)
	{
		return null;
	}

	/// <summary>Reports achievements reached; sessions without an achievement service keep none.</summary>
	public virtual void SendAchievements(AchievementRef[] achievements)
	{
	}
}
