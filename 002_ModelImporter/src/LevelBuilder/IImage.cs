namespace LevelBuilder
{
    using System.Xml.Serialization;

    /// <summary>
    /// A picture kept in the library, such as an object's thumbnail.
    /// </summary>
    [XmlInclude(typeof(Image))]
    public abstract class IImage
    {
    }
}
