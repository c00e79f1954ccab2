/*
 * Holds a mesh and writes it to XML by hand. The mesh has vertices, optional normals, colours and
 * texture coordinates, triangle index faces, a texture and a base colour. Each array is packed
 * into a binary buffer and written as one Base64 text element. ReadXml decodes every element it
 * recognises in any order and skips the rest. The copy constructor rebuilds each array and element
 * but shares the texture and colour references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.IO;

namespace LevelBuilder
{
    [Serializable()]
    public class Model : IXmlSerializable
    {
        /// <summary>
        /// Faces and vertices start empty, while the optional arrays and texture start null so that
        /// WriteXml omits them. Deserialization runs this constructor first, so an element missing
        /// from the XML keeps the value set here.
        /// </summary>
        public Model()
        {
            faces = new int[0][];
            verts = new Vector3[0];
            vert_norms = null;
            vert_colors = null;
            vert_tex = null;
            texture = null;
            color = new Serialization.Color(1.0f, 0.5f, 0.5f, 0.5f);
        }

        public Model(Model other)
        {
            // The source's faces and vertices must be non-null, since they are converted without a
            // check. Only the optional per-vertex arrays are null-checked.
            faces = Array.ConvertAll(other.faces, (f) => (int[])f.Clone());
            verts = Array.ConvertAll(other.verts, (v) => new Vector3(v));
            vert_norms = other.vert_norms == null ? null : Array.ConvertAll(other.vert_norms, (v) => new Vector3(v));
            vert_colors = other.vert_colors == null ? null : Array.ConvertAll(other.vert_colors, (v) => new Serialization.Color(v));
            vert_tex = other.vert_tex == null ? null : Array.ConvertAll(other.vert_tex, (v) => new Vector2(v));
            texture = other.texture;
            color = other.color;
        }

        /// <summary>
        /// ReadXml regroups the written index stream in threes, so faces are expected to hold
        /// exactly three indices each to round-trip unchanged.
        /// </summary>
        public int[][] faces;
        public Vector3[] verts;
        public Vector3[] vert_norms;
        public Serialization.Color[] vert_colors;
        public Vector2[] vert_tex;
        public Image texture;
        public Serialization.Color color;

        #region Serialize

        private const string VertsLabel = "Vertices";
        private const string NormsLabel = "VertexNormals";
        private const string ColorsLabel = "VertexColors";
        private const string FacesLabel = "Faces";
        private const string VertTexLabel = "TextureCoordinates";
        private const string TextureLabel = "TextureData";
        private const string ColorLabel = "Color";

        /// <summary>
        /// The fixed root names make the colour and texture appear as Color and TextureData child
        /// elements, which ReadXml matches by name.
        /// </summary>
        private static XmlSerializer colorSer = new XmlSerializer(typeof(Serialization.Color), new XmlRootAttribute (ColorLabel));
        private static XmlSerializer textureSer = new XmlSerializer(typeof(IImage), new XmlRootAttribute(TextureLabel));

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// The empty-element flag is read before ReadStartElement, because an empty Model element
        /// has no end tag to consume later.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader xmlReader)
        {
            xmlReader.MoveToContent();
            bool isEmptyElement = xmlReader.IsEmptyElement;

            xmlReader.ReadStartElement();
            if (!isEmptyElement)
            {
                xmlReader.MoveToContent();

                // Each case consumes its whole element, so MoveToContent then skips whitespace and
                // lands on the next sibling or on the Model end tag, which ends the loop.
                while (xmlReader.NodeType == XmlNodeType.Element)
                {
                    switch (xmlReader.Name)
                    {
                        case VertsLabel:
                            // The decoded bytes are read as three 4-byte floats per vertex, so 24
                            // bytes give two vertices. PeekChar returns -1 only at the end of the
                            // stream. A trailing partial vertex makes ReadSingle throw
                            // EndOfStreamException.
                            using (var vertsStr = new MemoryStream(Convert.FromBase64String(xmlReader.ReadElementString(VertsLabel))))
                            using (var reader = new BinaryReader(vertsStr, Encoding.ASCII))
                            {
                                var internalVerts = new List<Vector3>();
                                while (reader.PeekChar() != -1)
                                {
                                    internalVerts.Add(new Vector3(reader.ReadSingle(),
                                                                  reader.ReadSingle(),
                                                                  reader.ReadSingle()));
                                }
                                verts = internalVerts.ToArray();
                            }
                            break;

                        case NormsLabel:
                            // Normals use the same 12-bytes-per-entry layout as vertices.
                            using (var vertNormStr = new MemoryStream(Convert.FromBase64String(xmlReader.ReadElementString(NormsLabel))))
                            using (var reader = new BinaryReader(vertNormStr, Encoding.ASCII))
                            {
                                var internalVertNorms = new List<Vector3>();
                                while (reader.PeekChar() != -1)
                                {
                                    internalVertNorms.Add(new Vector3(reader.ReadSingle(),
                                                                      reader.ReadSingle(),
                                                                      reader.ReadSingle()));
                                }
                                vert_norms = internalVertNorms.ToArray();
                            }
                            break;

                        case ColorsLabel:
                            using (var vertColorStr = new MemoryStream(Convert.FromBase64String(xmlReader.ReadElementString(ColorsLabel))))
                            using (var reader = new BinaryReader(vertColorStr, Encoding.ASCII))
                            {
                                var internalVertColors = new List<Serialization.Color>();
                                while (reader.PeekChar() != -1)
                                {
                                    // Each colour takes four bytes, in the order WriteXml writes
                                    // them, and each byte is divided by 255. A stored 255 becomes
                                    // 1.0 and 127 becomes about 0.498.
                                    internalVertColors.Add(new Serialization.Color(reader.ReadByte() / 255.0f,
                                                                                   reader.ReadByte() / 255.0f,
                                                                                   reader.ReadByte() / 255.0f,
                                                                                   reader.ReadByte() / 255.0f));
                                }
                                vert_colors = internalVertColors.ToArray();
                            }
                            break;

                        case VertTexLabel:
                            // Each texture coordinate takes two 4-byte floats, 8 bytes per entry.
                            using (var vertTexStr = new MemoryStream(Convert.FromBase64String(xmlReader.ReadElementString(VertTexLabel))))
                            using (var reader = new BinaryReader(vertTexStr, Encoding.ASCII))
                            {
                                var internalVertTex = new List<Vector2>();
                                while (reader.PeekChar() != -1)
                                {
                                    internalVertTex.Add(new Vector2(reader.ReadSingle(),
                                                                      reader.ReadSingle()));
                                }
                                vert_tex = internalVertTex.ToArray();
                            }
                            break;

                        case FacesLabel:
                            // Each face takes three 4-byte ints, so 36 bytes give three triangles.
                            using (var facesStr = new MemoryStream(Convert.FromBase64String(xmlReader.ReadElementString(FacesLabel))))
                            using (var reader = new BinaryReader(facesStr, Encoding.ASCII))
                            {
                                var internalFaces = new List<int[]>();
                                while (reader.PeekChar() != -1)
                                {
                                    internalFaces.Add(new int[] { reader.ReadInt32(),
                                                                  reader.ReadInt32(),
                                                                  reader.ReadInt32() });
                                }
                                faces = internalFaces.ToArray();
                            }
                            break;

                        case TextureLabel:
                            // If the deserialized object is not an Image, the cast yields null and
                            // the model ends up with no texture.
                            texture = textureSer.Deserialize(xmlReader) as Image;
                            break;

                        case ColorLabel:
                            // Deserialize consumes the whole Color element, leaving the reader on
                            // the following node as the loop expects.
                            color = colorSer.Deserialize(xmlReader) as Serialization.Color;
                            break;

                        default:
                            // Skipping unknown children lets reading continue past elements this
                            // class does not recognise.
                            xmlReader.Skip();
                            break;
                    }
                    xmlReader.MoveToContent();
                }
                // Consumes the Model end tag so that the enclosing serializer resumes after this
                // element.
                xmlReader.ReadEndElement();
            }
        }

        /// <summary>
        /// The enclosing serializer has already opened the Model element, so only children are
        /// written here. Each null array is left out, and reading then keeps the constructor's
        /// value.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter xmlWriter)
        {
            if (verts != null)
            {
                using (var vertsStr = new MemoryStream())
                {
                    using (var writer = new BinaryWriter(vertsStr))
                    {
                        foreach (var v in verts)
                        {
                            // Components are narrowed to 4-byte floats, so each vertex takes 12
                            // bytes and matches ReadSingle on load.
                            writer.Write((float)v.x);
                            writer.Write((float)v.y);
                            writer.Write((float)v.z);
                        }
                    }
                    xmlWriter.WriteElementString(VertsLabel, Convert.ToBase64String(vertsStr.ToArray()));
                }
            }

            if (vert_norms != null)
            {
                using (var vertNormStr = new MemoryStream())
                {
                    using (var writer = new BinaryWriter(vertNormStr))
                    {
                        foreach (var v in vert_norms)
                        {
                            writer.Write((float)v.x);
                            writer.Write((float)v.y);
                            writer.Write((float)v.z);
                        }
                    }
                    xmlWriter.WriteElementString(NormsLabel, Convert.ToBase64String(vertNormStr.ToArray()));
                }
            }

            if (vert_colors != null)
            {
                using (var vertColorStr = new MemoryStream())
                {
                    using (var writer = new BinaryWriter(vertColorStr))
                    {
                        foreach (var v in vert_colors)
                        {
                            // The bytes go out in A, R, G, B order, and ReadXml passes them to the
                            // Color constructor in that same order. The cast truncates, so 0.5
                            // becomes 127.5, then 127, and reads back as about 0.498.
                            writer.Write((byte)(v.A* 255.0f));
                            writer.Write((byte)(v.R* 255.0f));
                            writer.Write((byte)(v.G* 255.0f));
                            writer.Write((byte)(v.B* 255.0f));
                        }
                    }
                    xmlWriter.WriteElementString(ColorsLabel, Convert.ToBase64String(vertColorStr.ToArray()));
                }
            }

            if (vert_tex != null)
            {
                using (var vertTexStr = new MemoryStream())
                {
                    using (var writer = new BinaryWriter(vertTexStr))
                    {
                        foreach (var v in vert_tex)
                        {
                            writer.Write((float)v.x);
                            writer.Write((float)v.y);
                        }
                    }
                    xmlWriter.WriteElementString(VertTexLabel, Convert.ToBase64String(vertTexStr.ToArray()));
                }
            }

            if (faces != null)
            {
                using (var facesStr = new MemoryStream())
                {
                    using (var writer = new BinaryWriter(facesStr))
                    {
                        // All faces are flattened into one stream of 4-byte ints in order, with no
                        // per-face length stored.
                        foreach (var f in faces)
                        {
                            foreach (var v in f)
                            {
                                writer.Write(v);
                            }
                        }
                    }

                    xmlWriter.WriteElementString(FacesLabel, Convert.ToBase64String(facesStr.ToArray()));
                }
            }

            // The texture and colour are written last through their root-named serializers.
            // ReadXml accepts them in any position.
            if (texture != null)
                textureSer.Serialize(xmlWriter, texture);
            if (color != null)
                colorSer.Serialize(xmlWriter, color);

        }

        #endregion
    }
}
