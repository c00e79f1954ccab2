/// <summary>
/// A Dialog subtype that adds nothing and keeps the base's empty Draw.
/// </summary>
public class FilePanel : Dialog
{
}
