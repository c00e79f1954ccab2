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

	readonly System.Collections.Generic.HashSet<string> earned = new System.Collections.Generic.HashSet<string>();

	/// <summary>The achievement named by slug, passed once this session has earned it.</summary>
	public virtual Achievement GetAchievementInfo(string slug)
	{
		return new Achievement(slug, slug, string.Empty, earned.Contains(slug), new ResourceImage(slug));
	}

	/// <summary>Keeps the achievements reached and reports each new one through AchievementEarned.</summary>
	public virtual void SendAchievements(AchievementRef[] achievements)
	{
		foreach (var a in achievements)
			if (earned.Add(a.slug) && AchievementEarned != null)
				AchievementEarned(GetAchievementInfo(a.slug));
	}
}
