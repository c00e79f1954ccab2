using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// A picture kept in level and library files or in the game's resources.
/// </summary>
[XmlInclude(typeof(LevelBuilder.Image))]
[XmlInclude(typeof(ResourceImage))]
public abstract class IImage
{
    public abstract Texture2D GetImage();
}
