/// <summary>
/// Login outcome codes: SUCCESS is zero and each other value names a kind of error.
/// </summary>
public enum LoginResult
{
	SUCCESS = 0,
	ERROR_SEARCH = 1,
	ERROR_UNKNOWN = 2,
	ERROR_NO_ACCESS = 3
}
