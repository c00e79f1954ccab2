/// <summary>
/// Playing as a guest: counts as signed in, so the login window stays closed, but has no account.
/// </summary>
public class GuestSession : Session
{
	public override bool IsOnline()
	{
		return true;
	}
}
