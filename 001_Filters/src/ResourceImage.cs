using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// A picture shipped in the game's resources, named by its resource path.
/// </summary>
public class ResourceImage : IImage
{
    public ResourceImage() { } // For Serialization

    public ResourceImage(string src)
    {
        this.src = src;
    }

    [XmlAttribute]
    public string src;

    /// <summary>
    /// Null when the resource is missing.
    /// </summary>
    public override Texture2D GetImage()
    {
        return Resources.Load(src, typeof(Texture2D)) as Texture2D;
    }
}
