/// <summary>
/// Three alliance colours, with None as the zero default before Red and Blue.
/// </summary>
public enum AllianceColor
{
	None = 0,
	Red = 1,
	Blue = 2
}
