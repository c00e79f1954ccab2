using System.Xml.Serialization;

/// <summary>
/// What the game knows about a level: its name, start points, scene, schematic picture and
/// achievements. current is the level being built or played.
/// </summary>
public class LevelInfo
{
    /// <summary>
    /// A place where the robot can start, named after the scene object that marks it.
    /// </summary>
    public class StartingPoint
    {
        [XmlAttribute]
        public string name;

        [XmlAttribute]
        public string desc;

        [XmlAttribute]
        public AllianceColor color;
    }

    /// <summary>
    /// A top-down picture of the level with its features marked in image pixels.
    /// </summary>
    public class Schematic
    {
        public class Feature
        {
            /// <summary>
            /// Named as the object tags, so a tag's name parses to its feature type.
            /// </summary>
            public enum Type { StartPoint, Checkpoint, Goal, Obstacle, Grabbable }

            [XmlAttribute]
            public Type type;

            [XmlAttribute]
            public string name;

            public Serialization.Vector2 location;
        }

        public IImage image;

        [XmlArrayItem("feature")]
        public Feature[] features;
    }

    public static LevelInfo current;
    public static StartingPoint currentStartingPoint;

    public LevelInfo()
    {
        startpoints = new StartingPoint[0];
        achievements = new AchievementRef[0];
    }

    [XmlAttribute]
    public string name;

    public StartingPoint[] startpoints;

    /// <summary>
    /// The objects of the level; a DALRITOScene for levels made in the level builder.
    /// </summary>
    [XmlElement(typeof(DALRITOScene))]
    public object scene;

    public Schematic schematic;

    [XmlArrayItem("achievement")]
    public AchievementRef[] achievements;
}
