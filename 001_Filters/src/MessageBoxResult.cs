/// <summary>
/// The three possible answers from a message box: OK, CANCEL or OTHER.
/// </summary>
public enum MessageBoxResult
{
	OK,
	CANCEL,
	OTHER
}
