/// <summary>
/// Pairs a GUIObject with seqnum, which starts at -1, and an empty path.
/// </summary>
public class Parameter
{
    public GUIObject obj;
    public int seqnum = -1;
    public string path = "";

    public Parameter()
    {
    }
}
