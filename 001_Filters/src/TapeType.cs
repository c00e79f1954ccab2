/// <summary>
/// Two tape kinds, USER and GOAL, where USER is the zero default.
/// </summary>
public enum TapeType
{
	USER,
	GOAL
}
