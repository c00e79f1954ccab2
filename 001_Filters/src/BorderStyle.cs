/// <summary>
/// Two border settings: NONE, the zero default, and BORDER.
/// </summary>
public enum BorderStyle
{
	NONE = 0,
	BORDER = 1
}
