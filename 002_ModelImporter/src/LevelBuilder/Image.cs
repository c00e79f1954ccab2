/*
 * Keeps a picture as base64 PNG text, so it serializes as the text of one XML element. The
 * constructor encodes the picture and GetImage decodes it.
 */
namespace LevelBuilder
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// A picture written to XML as base64 PNG text.
    /// </summary>
    [XmlType("PNGData")]
    public class Image : IImage
    {
        [XmlText]
        public string data;

        public Image() { } // For Serialization

        public Image(System.Drawing.Image image)
        {
            using (var ms = new MemoryStream())
            {
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                data = Convert.ToBase64String(ms.ToArray());
            }
        }

        public System.Drawing.Image GetImage()
        {
            // Throws FormatException when data is not valid base64.
            return System.Drawing.Image.FromStream(new MemoryStream(Convert.FromBase64String(data)));
        }
    }
}
