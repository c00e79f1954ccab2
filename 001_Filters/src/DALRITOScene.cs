using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The objects placed in a level builder level, with their positions.
/// </summary>
public class DALRITOScene
{
    public DALRITOScene()
    {
        WorldObjects = new List<LevelBuilder.DALRITOObject>();
    }

    [XmlElement("DALRITOObject")]
    public List<LevelBuilder.DALRITOObject> WorldObjects { get; set; }
}
