/// <summary>
/// Nobody is signed in.
/// </summary>
public class NullSession : Session
{
	public override bool IsOnline()
	{
		return false;
	}
}
