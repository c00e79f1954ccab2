/// <summary>
/// Plain data holder pairing a name with two independent boolean flags, both defaulting to false.
/// </summary>
public class PanelItem
{
    public bool isFolder = false;
    public bool isDevice = false;
    public string name = string.Empty;
}
