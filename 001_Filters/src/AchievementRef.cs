using System.Xml.Serialization;

/// <summary>
/// Names an achievement by its slug; DeRef looks the full achievement up through the session.
/// </summary>
public class AchievementRef
{
    public AchievementRef() { } // For Serialization

    public AchievementRef(string slug)
    {
        this.slug = slug;
    }

    [XmlAttribute]
    public string slug;
}
