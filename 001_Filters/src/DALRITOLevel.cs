using System.IO;
using System.Linq;
using System.Xml.Serialization;

/// <summary>
/// A level made in the level builder. Saved as XML in .rvl files; FilePath is where it was loaded
/// from or is saved to, and is not part of the file.
/// </summary>
public class DALRITOLevel : LevelInfo
{
    static readonly XmlSerializer serializer = new XmlSerializer(typeof(DALRITOLevel));

    public DALRITOLevel()
    {
        scene = new DALRITOScene();
    }

    /// <summary>
    /// Copies the placed objects, so later edits of either level leave the other unchanged. Start
    /// points, schematic and achievements are shared, as they are only ever replaced whole.
    /// </summary>
    public DALRITOLevel(DALRITOLevel other)
    {
        name = other.name;
        FilePath = other.FilePath;
        startpoints = (StartingPoint[])other.startpoints.Clone();
        schematic = other.schematic;
        achievements = other.achievements;
        var copy = new DALRITOScene();
        copy.WorldObjects.AddRange(((DALRITOScene)other.scene).WorldObjects.Select(o => new LevelBuilder.DALRITOObject(o)));
        scene = copy;
    }

    [XmlIgnore]
    public string FilePath;

    /// <summary>
    /// A missing or unreadable file throws.
    /// </summary>
    public static DALRITOLevel Load(string path)
    {
        using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
        {
            DALRITOLevel level = Load(stream);
            level.FilePath = path;
            return level;
        }
    }

    public static DALRITOLevel Load(byte[] data)
    {
        using (var stream = new MemoryStream(data))
        {
            return Load(stream);
        }
    }

    static DALRITOLevel Load(Stream stream)
    {
        return (DALRITOLevel)serializer.Deserialize(stream);
    }

    /// <summary>
    /// Writes the level to its FilePath, replacing any file there.
    /// </summary>
    public static void Save(DALRITOLevel level)
    {
        using (var stream = new FileStream(level.FilePath, FileMode.Create))
        {
            serializer.Serialize(stream, level);
        }
    }
}
