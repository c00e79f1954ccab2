/*
 * Converts levels saved in an older XML layout into the current level model, and defines the XML
 * shapes of both. LegacyConverter.Load reads the old file into Legacy.DALRITOLevel. For each old
 * object it maps the numeric pack, type, category and ID to names through the lookup table, copies
 * the matching library object, and overwrites its name and transform. It also gathers start points
 * from objects whose copied tags mark them. In the LevelBuilder types, Model writes its mesh
 * arrays as base64 binary blocks through hand-written XML code, and Image keeps a PNG as base64
 * text and decodes it only when first asked.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using static LevelInfo;
using UnityEngine;
using LB = LevelBuilder;

using Serialization;

 /// <summary>
 /// Holds the shared name table and the single conversion entry point; no state is kept between
 /// Load calls apart from the static serializer.
 /// </summary>
 public class LegacyConverter
{
    /// <summary>
    /// Built once and reused by every Load call; it reads the old root element into
    /// Legacy.DALRITOLevel.
    /// </summary>
    public static XmlSerializer serializer = new XmlSerializer(typeof(Legacy.DALRITOLevel));

    /// <summary>
    /// Maps old numeric indices to library names, indexed [pack][folder][category][entry].
    /// [pack][0][0][0] is the pack name, and type folders start at [pack][1], so TypeIndex t reads
    /// [pack][t+1]. In a folder, [0][0] is the type name and categories start at [1]. In a
    /// category, [0] is the category name and object names start at [1], so IDs count from 1.
    /// Example: PackIndex 0, TypeIndex 0, CategoryIndex 1, ID 1 gives Curriculum, 3DModels,
    /// CYLINDERS, cup.
    /// </summary>
    public static string[][][][] lookup = new string[][][][] {
            new string[][][] { // Pack level, only has one pack
                new string[][] { // XML format level
                    new string[] {"Curriculum"} // Only has one top level folder in XML
                },
                new string[][] { // LevelBuilder format level "3DModels" Type Folder
                    new string[] {"3DModels"},
                    new string[] {"CUBES", "blueBlock", "shortBox", "blueBarricade", "blueCrate", "greenBlock", "containerBox", "grayBarricade", "blueBook", "redBlock", "redCrate", "tallBox", "yellowBlock", "yellowBook"},
                    new string[] {"CYLINDERS", "cup", "blueCan", "yellowTube", "blueCylinder", "redCylinder", "blueTube", "redTube", "redCan", "greenCan", "greenTube", "yellowCan"},
                    new string[] {"SPHERES", "basketball", "soccerBall", "blueBall", "blueBowlingBall", "whiteBowlingBall", "redBowlingBall", "redBall", "billiardBall01", "billiardBall02", "billiardBall03", "billiardBall04", "billiardBall05", "billiardBall06", "billiardBall07", "billiardBall08", "billiardBall09", "billiardBall10", "billiardBall11", "billiardBall12", "billiardBall13", "billiardBall14", "billiardBall15"},
                    new string[] {"WALLS", "CornerWall", "SixInchWall", "OneFootWall", "TwoFootWall"}
                },
                new string[][] { // LevelBuilder format level "Tiles" Type Folder
                    new string[] {"Tiles"},
                    new string[] {"START/STOP", "StartTile", "StopTile"},
                    new string[] {"LINE TRACKING", "CurveTile","BlueCenterTile","DottedTile","DoubleBendTile","ForkTile","HairPinTile","PlainTile","RedCenterTile","SingleSplitTile","SplitTile","StraightTile","TurnTile"}
                }
            },
            // Can add more levels here in the future
        };

    /// <summary>
    /// Reads an old level file and returns a new level built from it, with FilePath set to the
    /// given path. FileMode.Open throws if the file is missing. An index outside the lookup table
    /// throws IndexOutOfRangeException. Nothing is caught here, so these failures reach the caller.
    /// </summary>
    public static DALRITOLevel Load(string path)
    {
        using (var stream = new System.IO.FileStream(path, System.IO.FileMode.Open))
        {
            // With XmlResolver null, the reader resolves no external DTDs or entities while
            // parsing the old file.
            var legacyLevel = (Legacy.DALRITOLevel)serializer.Deserialize(System.Xml.XmlReader.Create(stream, new System.Xml.XmlReaderSettings { XmlResolver = null }));
            DALRITOLevel level = new DALRITOLevel();
            level.name = legacyLevel.LevelSettings.DALRITOLevelName;
            DALRITOScene scene = new DALRITOScene();
            level.scene = scene;
            // Filled during the loop and turned into an array once all objects are processed.
            List<StartingPoint> startpoint = new List<StartingPoint>();

            // Each old object becomes one new scene object, added in file order.
            foreach (Legacy.WorldObject obj in legacyLevel.WorldObjects)
            {
                // Resolves names level by level (pack, type, category, object), each through the
                // lookup table with the +1 offsets. The library entry found goes to the copy
                // constructor, so the level gets its own colliders, tag list, physics and model
                // instead of sharing the library's.
                LB.DALRITOObject newObject = new LB.DALRITOObject(LevelBuilder.Library.Instance.DALRITOPacks.Lookup(lookup[obj.PackIndex][0][0][0])
                                                         .DALRITOObjectTypes.Lookup(lookup[obj.PackIndex][obj.TypeIndex + 1][0][0])
                                                         .DALRITOObjectCategories.Lookup(lookup[obj.PackIndex][obj.TypeIndex + 1][obj.CategoryIndex + 1][0])
                                                         .DALRITOObjects.Lookup(lookup[obj.PackIndex][obj.TypeIndex + 1][obj.CategoryIndex + 1][obj.ID]));
                // Name and transform from the file replace the copied values; tags, physics, model
                // and colliders stay as copied from the library.
                newObject.name = obj.Name;
                // The old vector is converted through UnityEngine.Vector3 into the serializable
                // vector type.
                newObject.position = (Serialization.Vector3)(UnityEngine.Vector3)obj.GlobalPostion;
                // Height is set to 0 whatever y the file stored, so every converted object starts
                // on the same plane.
                newObject.position.y = 0;
                // The stored quaternion is turned into Euler angles via Unity's eulerAngles,
                // because the new object keeps rotation as three angles.
                newObject.rotation = (Serialization.Vector3)((UnityEngine.Quaternion)obj.GlobalRotation).eulerAngles;
                // Old scales are stored 100 times larger: a GlobalScale of (100, 250, 50) becomes
                // (1, 2.5, 0.5).
                newObject.scale = (Serialization.Vector3)((UnityEngine.Vector3)obj.GlobalScale / 100f);

                // Tags come from the library copy, not from the file, so an object becomes a start
                // point only if its library entry carries the StartPoint tag. Its name fills both
                // name and desc.
                if(newObject.Tags.Contains(LB.Tags.StartPoint))
                {
                    startpoint.Add(new StartingPoint{name = newObject.name, desc = newObject.name});
                }

                scene.WorldObjects.Add(newObject);
            }

            // A level with no start-tagged objects gets an empty array rather than null.
            level.startpoints = startpoint.ToArray();
            level.FilePath = path;

            return level;
        }
    }
}

namespace Legacy
{
    using Quaternion = UnityEngine.Quaternion;
    using Vector2 = UnityEngine.Vector2;

    /// <summary>
    /// Two-float vector stored as X and Y XML attributes, with implicit conversions to and from
    /// Unity's Vector2.
    /// </summary>
    [System.Serializable]
    public class UDVector2 
    {
        public UDVector2(float x, float y)
        {
            X = x;
            Y = y;
        }
        /// <summary>
        /// XmlSerializer needs this parameterless constructor; attributes missing from the element
        /// stay 0.
        /// </summary>
        public UDVector2() { X = 0f; Y = 0f; }

        [XmlAttribute("X")]
        public float X { get; set; }

        [XmlAttribute("Y")]
        public float Y { get; set; }

        public static implicit operator Vector2(UDVector2 v) { return new Vector2(v.X, v.Y); }
        public static implicit operator UDVector2(Vector2 v) { return new UDVector2(v.x, v.y); }
    }

    /// <summary>
    /// Quaternion stored as X, Y, Z and W attributes; LegacyConverter casts it to Unity's
    /// Quaternion to read Euler angles.
    /// </summary>
    [System.Serializable]
    public class UDQuaternion 
    {
        public UDQuaternion(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }
        /// <summary>
        /// All four parts start at zero, so an element with no attributes yields (0, 0, 0, 0),
        /// which is not the identity rotation.
        /// </summary>
        public UDQuaternion() { X = 0f; Y = 0f; Z = 0f; W = 0f; }

        [XmlAttribute("X")]
        public float X { get; set; }

        [XmlAttribute("Y")]
        public float Y { get; set; }

        [XmlAttribute("Z")]
        public float Z { get; set; }

        [XmlAttribute("W")]
        public float W { get; set; }

        public static implicit operator Quaternion(UDQuaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
        public static implicit operator UDQuaternion(Quaternion q) { return new UDQuaternion(q.x, q.y, q.z, q.w); }
    }

    /// <summary>
    /// One placed object in the old format. PackIndex, TypeIndex and CategoryIndex pick the pack,
    /// type folder and category in LegacyConverter.lookup, and ID picks the name within the
    /// category, with 1 as the first object.
    /// </summary>
    [System.Serializable]
    public class WorldObject
    {
        public WorldObject() { }

        [XmlAttribute("ID")]
        public int ID { get; set; }

        [XmlAttribute("PackIndex")]
        public int PackIndex { get; set; }

        [XmlAttribute("TypeIndex")]
        public int TypeIndex { get; set; }

        [XmlAttribute("CategoryIndex")]
        public int CategoryIndex { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Thumbnail")]
        public string Thumbnail { get; set; }

        [XmlAttribute("Width")]
        public float Width { get; set; }

        [XmlAttribute("Height")]
        public float Height { get; set; }

        [XmlAttribute("Texture")]
        public string Texture { get; set; }

        [XmlAttribute("Material")]
        public string Material { get; set; }

        /// <summary>
        /// Position, scale and rotation are child elements, not attributes. LegacyConverter zeroes
        /// the position's height and divides the scale by 100.
        /// </summary>
        [XmlElement]
        public UDVector GlobalPostion { get; set; }

        [XmlElement]
        public UDVector GlobalScale { get; set; }

        [XmlElement]
        public UDQuaternion GlobalRotation { get; set; }

        [XmlAttribute("ObjType")]
        public string ObjType { get; set; }
    }

    /// <summary>
    /// Level-wide settings read from the LevelSettings element; LegacyConverter copies the level
    /// name into the new level.
    /// </summary>
    [System.Serializable]
    public class DALRITOLevelSettings
    {
        /// <summary>
        /// This constructor leaves DALRITOTheme null, unlike the parameterless one.
        /// </summary>
        public DALRITOLevelSettings(string dalritoLevelName)
        {
           DALRITOLevelName = dalritoLevelName;
        }
        /// <summary>
        /// XmlSerializer uses this constructor. The empty name and default theme apply only when
        /// the file lacks those attributes.
        /// </summary>
        public DALRITOLevelSettings()
        {
            DALRITOLevelName = string.Empty;
            DALRITOTheme = "Curriculum Table-Default";
        }


        [XmlAttribute("DALRITOLevelName")]
        public string DALRITOLevelName { get; set; }

        [XmlAttribute("DALRITOTheme")]
        public string DALRITOTheme { get; set; }
    }

    /// <summary>
    /// Root of the old file format: a settings element plus a flat list of world objects, with
    /// helpers to load, save and add objects.
    /// </summary>
    [XmlRoot("DALRITOLevel")]
    [System.Serializable]
    public class DALRITOLevel
    {
        /// <summary>
        /// Only WorldObjects is created here; LevelSettings stays null until set or read from XML.
        /// LegacyConverter.Load needs that element present, since it reads the level name through
        /// it.
        /// </summary>
        public DALRITOLevel()
        {
            WorldObjects = new List<WorldObject>();
        }

        [XmlElement]
        public DALRITOLevelSettings LevelSettings { get; set; }

        [XmlElement]
        public List<WorldObject> WorldObjects { get; set; }

        /// <summary>
        /// Unlike LegacyConverter.Load, this passes no exception on. A missing file, an unreadable
        /// stream or bad XML all end with a new empty level, and on failure the stack trace is
        /// logged. A caller can't tell a failed read from an empty level by the result alone.
        /// </summary>
        public static DALRITOLevel Load(string path)
        {
            try
            {
                System.IO.FileInfo file = new System.IO.FileInfo(path);

                if (file.Exists)
                {
                    XmlSerializer ser = new XmlSerializer(typeof(DALRITOLevel));
                    using (var stream = new System.IO.FileStream(path, System.IO.FileMode.Open))
                    {
                        return ser.Deserialize(System.Xml.XmlReader.Create(stream, new System.Xml.XmlReaderSettings { XmlResolver = null })) as DALRITOLevel;
                    }
                }
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.Log(e.StackTrace);
            }

            return new DALRITOLevel();
        }

        /// <summary>
        /// FileMode.Create replaces any existing file at the path. Unlike Load, write errors are
        /// not caught here.
        /// </summary>
        public void Save(string path)
        {
            XmlSerializer ser = new XmlSerializer(typeof(DALRITOLevel));
            using (var stream = new System.IO.FileStream(path, System.IO.FileMode.Create))
            {
                ser.Serialize(stream, this);
            }
        }

        /// <summary>
        /// Returns one more than the largest ID, found by a full scan: IDs 3, 7 and 2 give 8, and
        /// an empty list gives 1. The running maximum starts at 0, so zero or negative IDs give 1.
        /// </summary>
        public int CreatNextObjectID()
        {
            int id = 0;
            foreach (WorldObject w in WorldObjects)
            {
                if (w.ID > id)
                    id = w.ID;
            }

            return id + 1;
        }

        /// <summary>
        /// Appends an object with a fresh ID from CreatNextObjectID and returns that ID. Its index
        /// attributes stay 0, and its position, scale and rotation elements stay null.
        /// </summary>
        public int AddNewObject(string Name, string ThumbnailFileName, float Width, float Height, string ToolTip)
        {
            WorldObject w = new WorldObject();
            w.ID = CreatNextObjectID();
            w.Thumbnail = ThumbnailFileName;
            w.Name = Name;
            w.Height = Height;
            w.Width = Width;

            WorldObjects.Add(w);
            return w.ID;
        }

        /// <summary>
        /// Appends the object as given; its ID is neither assigned nor checked against the others.
        /// </summary>
        public void AddNewObject(WorldObject newWorldObject)
        {
            WorldObjects.Add(newWorldObject);
        }

        /// <summary>
        /// Removes every world object but keeps the settings.
        /// </summary>
        public void ClearAll()
        {
            WorldObjects.Clear();
        }
    }
}

namespace LevelBuilder
{
    using Color = Serialization.Color;
    using Vector2 = Serialization.Vector2;
    using Vector3 = Serialization.Vector3;

    /// <summary>
    /// Picture stored in XML as base64 PNG text under the PNGData type name. The decoded texture is
    /// cached in memory and never serialized.
    /// </summary>
    [System.Serializable]
    [XmlType("PNGData")]
    public class Image : IImage
    {
        /// <summary>
        /// Marked obsolete as an error so only the serializer, which reaches it through reflection,
        /// can use it. The serializer then fills data from the element text.
        /// </summary>
        [System.Obsolete("This constructor should only be used by XML serialization", true)]
        public Image() {} // For Serialization 
        
        /// <summary>
        /// Encodes the texture to PNG at once so data is ready to serialize, and keeps the given
        /// texture as the cached image.
        /// </summary>
        public Image(Texture2D other)
        {
            image = other;
            data = System.Convert.ToBase64String(other.EncodeToPNG());
        }

        [XmlText]
        public string data;

        [System.NonSerialized]
        Texture2D image;

        /// <summary>
        /// Decodes on the first call and caches the result. A 1x1 texture is created, and LoadImage
        /// replaces its size and pixels with the PNG's. Later calls return the same texture
        /// instance, so edits to it are seen by every caller.
        /// </summary>
        public override Texture2D GetImage()
        {
            if (image == null)
            {
                image = new Texture2D(1,1, TextureFormat.ARGB32, false);
                image.LoadImage(System.Convert.FromBase64String(data));
            }

            return image;
        }
    }

    /// <summary>
    /// Mesh data with hand-written XML. Each array goes out as one element of packed little-endian
    /// binary in base64. Reading accepts the elements in any order and skips unknown ones.
    /// </summary>
    [System.Serializable]
    public class Model : System.Xml.Serialization.IXmlSerializable
    {
        /// <summary>
        /// An empty mesh with normals, colors, texture coordinates and texture absent. WriteXml
        /// therefore emits only empty Vertices and Faces blocks and the color.
        /// </summary>
        public Model()
        {          
            faces = new int[0][];
            verts = new Vector3[0];
            vert_norms = null;
            vert_colors = null;
            vert_tex = null;
            texture = null;
            color = new Color(1, 0.5f, 0.5f, 0.5f);
        }

        /// <summary>
        /// Copies each mesh array element by element, so editing the copy leaves the source
        /// unchanged; texture and color are shared by reference. other.faces and other.verts must
        /// not be null, since ConvertAll throws on a null array. The optional arrays stay null when
        /// the source's are.
        /// </summary>
        public Model(Model other)
        {
            faces = System.Array.ConvertAll<int[], int[]>(other.faces, f => (int[])f.Clone());
            verts = System.Array.ConvertAll<Vector3, Vector3>(other.verts, v => new Vector3(v));
            if (other.vert_norms == null)
                vert_norms = null;
            else vert_norms = System.Array.ConvertAll<Vector3, Vector3>(other.vert_norms, v => new Vector3(v));
            if (other.vert_colors == null)
                vert_colors = null;
            else vert_colors = System.Array.ConvertAll<Color, Color>(other.vert_colors, v => new Color(v));
            if (other.vert_tex == null)
                vert_tex = null;
            else vert_tex = System.Array.ConvertAll<Vector2, Vector2>(other.vert_tex, v => new Vector2(v));

            texture = other.texture;
            color = other.color;
        }

        /// <summary>
        /// Each face holds indices into verts; ReadXml always builds three-index faces.
        /// </summary>
        public int[][] faces;

        public Vector3[] verts;

        /// <summary>
        /// Per-vertex arrays; null means the block is absent and WriteXml skips it.
        /// </summary>
        public Vector3[] vert_norms;
        
        public Color[] vert_colors;

        public Vector2[] vert_tex;

        public Image texture;

        public Color color;

        /// <summary>
        /// Element names for the child blocks; ReadXml's switch and WriteXml share them, so a name
        /// change affects both reading and writing.
        /// </summary>
        const string VertsLabel = "Vertices";
        const string NormsLabel = "VertexNormals";
        const string ColorsLabel = "VertexColors";
        const string FacesLabel = "Faces";
        const string VertTexLabel = "TextureCoordinates";
        const string TextureLabel = "TextureData";
        const string ColorLabel = "Color";

        /// <summary>
        /// Static serializers for the nested color and texture elements, rooted at the Color and
        /// TextureData names so they match the labels ReadXml switches on.
        /// </summary>
        static XmlSerializer colorSer = new XmlSerializer(typeof(Color), new XmlRootAttribute(ColorLabel));
        static XmlSerializer textureSer = new XmlSerializer(typeof(IImage), new XmlRootAttribute(TextureLabel));

        /// <summary>
        /// IXmlSerializable allows null here when no schema is provided.
        /// </summary>
        System.Xml.Schema.XmlSchema System.Xml.Serialization.IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the children of the Model element in whatever order they appear and leaves the
        /// reader after its end tag. A block that is absent leaves its field as the constructor set
        /// it.
        /// </summary>
        void System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader xmlReader)
        {
            xmlReader.MoveToContent();
            // Taken before ReadStartElement, because an empty element such as <Model/> has no end
            // tag, and calling ReadEndElement for it would throw.
            bool isEmpty = xmlReader.IsEmptyElement;
            xmlReader.ReadStartElement();

            // And this is where we're doing any deserialization

            if (!isEmpty)
            { // Only run if the element isn't empty

                xmlReader.MoveToContent();
                // Loops while the current node is a child element. The MoveToContent at the end of
                // each pass skips whitespace and comments, so this test sees the next element or
                // the end tag.
                while (xmlReader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    switch (xmlReader.Name)
                    {
                        case VertsLabel:
                            // Each binary block is base64-decoded into a byte stream and read with
                            // BinaryReader until no bytes remain. A vertex takes 12 bytes (x, y, z
                            // floats), so two vertices are 24 bytes, or 32 base64 characters. A
                            // length that isn't a multiple of 12 makes ReadSingle throw
                            // EndOfStreamException.
                            using (var mem = new System.IO.MemoryStream(System.Convert.FromBase64String(xmlReader.ReadElementString(VertsLabel)))) // Outer brace roots deserializer
                                using (var reader = new System.IO.BinaryReader(mem, System.Text.Encoding.ASCII)) // Inner brace is binary reader, connects to internal memory stream
                                {
                                    var lst = new List<Vector3>();
                                    while (reader.PeekChar() != -1)
                                    { // Keep reading items until we've reached the end of the element.
                                        lst.Add(new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle()));
                                    }
                                    verts = lst.ToArray();
                                }
                            break;

                        // Normals use the same 12-byte layout as vertices; their count is not
                        // compared with the vertex count.
                        case NormsLabel:
                            using (var mem = new System.IO.MemoryStream(System.Convert.FromBase64String(xmlReader.ReadElementString(NormsLabel))))
                                using (var reader = new System.IO.BinaryReader(mem, System.Text.Encoding.ASCII))
                                {
                                    var lst = new List<Vector3>();
                                    while (reader.PeekChar() != -1)
                                    {
                                        lst.Add(new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle()));
                                    }
                                    vert_norms = lst.ToArray();
                                }
                            break;

                        case ColorsLabel:
                            using (var mem = new System.IO.MemoryStream(System.Convert.FromBase64String(xmlReader.ReadElementString(ColorsLabel))))
                                using (var reader = new System.IO.BinaryReader(mem, System.Text.Encoding.ASCII))
                                {
                                    var lst = new List<Color>();
                                    while (reader.PeekChar() != -1)
                                    {
                                        // Four bytes per color, each divided by 255 to give a
                                        // value from 0 to 1 and passed to the Color constructor in
                                        // stored order; WriteXml stores A, R, G, B in that order.
                                        // A byte of 127 reads back as about 0.498.
                                        lst.Add(new Color(reader.ReadByte() / 255.0f, reader.ReadByte() / 255.0f, reader.ReadByte() / 255.0f, reader.ReadByte() / 255.0f));
                                    }
                                    vert_colors = lst.ToArray();
                                }
                            break;

                        case VertTexLabel:
                            using (var mem = new System.IO.MemoryStream(System.Convert.FromBase64String(xmlReader.ReadElementString(VertTexLabel))))
                                using (var reader = new System.IO.BinaryReader(mem, System.Text.Encoding.ASCII))
                                {
                                    var lst = new List<Vector2>();
                                    while (reader.PeekChar() != -1)
                                    {
                                        // Eight bytes per entry: two floats for x and y.
                                        lst.Add(new Vector2(reader.ReadSingle(), reader.ReadSingle()));
                                    }
                                    vert_tex = lst.ToArray();
                                }
                            break;

                        case FacesLabel:
                            using (var mem = new System.IO.MemoryStream(System.Convert.FromBase64String(xmlReader.ReadElementString(FacesLabel))))
                                using (var reader = new System.IO.BinaryReader(mem, System.Text.Encoding.ASCII))
                                {
                                    var lst = new List<int[]>();
                                    while (reader.PeekChar() != -1)
                                    {
                                        // Twelve bytes per face: three 32-bit indices, so every
                                        // face read here is a triangle.
                                        lst.Add(new int[] { reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32() });
                                    }
                                    faces = lst.ToArray();
                                }
                            break;

                        case TextureLabel:
                            // The nested serializer consumes the whole TextureData element itself,
                            // so no extra read is needed before the next pass.
                            texture = textureSer.Deserialize(xmlReader) as Image;
                            break;
                        
                        case ColorLabel:
                            // As with the texture, colorSer consumes the entire Color element,
                            // including its end tag.
                            color = colorSer.Deserialize(xmlReader) as Color;
                            break;
                        
                        default:
                            // Skip consumes the unknown element with all its children, so the loop
                            // continues at the next sibling.
                            xmlReader.Skip();
                            break;
                    }

                    xmlReader.MoveToContent();
                }

                // Consumes the Model end tag, leaving the reader where the parent serializer
                // expects it.
                xmlReader.ReadEndElement();
            }
        }

        /// <summary>
        /// Writes each non-null block as one base64 element, in the order vertices, normals,
        /// colors, texture coordinates, faces, texture, color. The surrounding Model element is
        /// written by the calling serializer.
        /// </summary>
        void System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter xmlWriter)
        {
            // Base64 format, 3 floats each in verts, vert_norms (of equal length as verts), 
            if (verts != null)
            {
                using (var mem = new System.IO.MemoryStream())
                {
                    // The BinaryWriter is disposed before mem.ToArray so all bytes reach the
                    // stream; MemoryStream.ToArray still works after the stream is closed.
                    using (var writer = new System.IO.BinaryWriter(mem))
                    {
                        foreach (var vert in verts)
                        {
                            writer.Write(vert.x);
                            writer.Write(vert.y);
                            writer.Write(vert.z);
                        }
                    }
                    xmlWriter.WriteElementString(VertsLabel, System.Convert.ToBase64String(mem.ToArray()));
                }
            }

            if (vert_norms != null)
            {
                using (var mem = new System.IO.MemoryStream())
                {
                    using (var writer = new System.IO.BinaryWriter(mem))
                    {
                        foreach (var norm in vert_norms)
                        {
                            writer.Write(norm.x);
                            writer.Write(norm.y);
                            writer.Write(norm.z);
                        }
                    }
                    xmlWriter.WriteElementString(NormsLabel, System.Convert.ToBase64String(mem.ToArray()));
                }
            }

            if (vert_colors != null)
            {
                using (var mem = new System.IO.MemoryStream())
                {
                    using (var writer = new System.IO.BinaryWriter(mem))
                    {
                        foreach (var color in vert_colors)
                        {
                            // Each channel is scaled to a byte by truncation, so 0.5 becomes 127
                            // and 1.0 becomes 255.
                            writer.Write((byte)(color.A * 255.0f));
                            writer.Write((byte)(color.R * 255.0f));
                            writer.Write((byte)(color.G * 255.0f));
                            writer.Write((byte)(color.B * 255.0f));
                        }
                    }
                    xmlWriter.WriteElementString(ColorsLabel, System.Convert.ToBase64String(mem.ToArray()));
                }
            }

            if (vert_tex != null)
            {
                using (var mem = new System.IO.MemoryStream())
                {
                    using (var writer = new System.IO.BinaryWriter(mem))
                    {
                        foreach (var tex in vert_tex)
                        {
                            writer.Write(tex.x);
                            writer.Write(tex.y);
                        }
                    }
                    xmlWriter.WriteElementString(VertTexLabel, System.Convert.ToBase64String(mem.ToArray()));
                }
            }

            if (faces != null)
            {
                using (var mem = new System.IO.MemoryStream())
                {
                    using (var writer = new System.IO.BinaryWriter(mem))
                    {
                        foreach (var face in faces)
                        {
                            // All indices are written in a row with no per-face count, so ReadXml
                            // regroups them three at a time. Faces of other lengths come back
                            // grouped differently.
                            foreach (var vert in face)
                            {
                                writer.Write(vert);
                            }
                        }
                    }
                    xmlWriter.WriteElementString(FacesLabel, System.Convert.ToBase64String(mem.ToArray()));
                }
            }

            if (texture != null)
            {
                // Written under a TextureData root through textureSer, matching the case that
                // reads it back.
                textureSer.Serialize(xmlWriter, texture);
            }

            if (color != null)
            {
                colorSer.Serialize(xmlWriter, color);
            }
        }
    }

    /// <summary>
    /// A collision volume of one shape with its own position, rotation and scale.
    /// </summary>
    [System.Serializable]
    public class Collider
    {
        /// <summary>
        /// Starts as a box at the origin with no rotation and unit scale.
        /// </summary>
        public Collider()
        {
            shape = ColliderShape.Box;
            Reset();
        }

        /// <summary>
        /// Copies the three vectors, so the new collider can be edited without affecting the
        /// source.
        /// </summary>
        public Collider(Collider other)
        {
            shape = other.shape;
            position = new Vector3(other.position);
            rotation = new Vector3(other.rotation);
            scale = new Vector3(other.scale);
        }

        /// <summary>
        /// The shape is written as an XML attribute, while the three vectors are child elements.
        /// </summary>
        ColliderShape _shape;
        [XmlAttribute]
        public ColliderShape shape
        {
            get
            {
                return _shape;
            }
            set
            {
                _shape = value;
            }
        }

        Vector3 _position;
        public Vector3 position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
            }
        }

        Vector3 _rotation;
        public Vector3 rotation
        {
            get
            {
                return _rotation;
            }
            set
            {
                _rotation = value;
            }
        }

        Vector3 _scale;
        public Vector3 scale
        {
            get
            {
                return _scale;
            }
            set
            {
                _scale = value;
            }
        }

        /// <summary>
        /// Resets only the transform; the shape is left as it is.
        /// </summary>
        public void Reset()
        {
            position = new Vector3();
            rotation = new Vector3();
            scale = new Vector3(1, 1, 1);
        }

        /// <summary>
        /// Every collider shows the same label whatever its shape.
        /// </summary>
        public override string ToString()
        {
            return "Collider";
        }
    }

    /// <summary>
    /// A placeable object: name, physics, transform, tags, thumbnail, mesh and colliders, all
    /// serialized as XML, with Load turning it into a Unity GameObject.
    /// </summary>
    [System.Serializable]
    public class DALRITOObject : IModel, NamedEntity
    {
        /// <summary>
        /// Mass defaults to 1 and Moveable to true; both are written as attributes.
        /// </summary>
        public class PhysicsProperties
        {
            public PhysicsProperties() { }

            public PhysicsProperties(PhysicsProperties other)
            {
                Mass = other.Mass;
                Moveable = other.Moveable;
            }

            float _mass = 1.0f;
            [XmlAttribute]
            public float Mass
            {
                get
                {
                    return _mass;
                }

                set
                {
                    _mass = value;
                }
            }

            bool _moveable = true;
            [XmlAttribute]
            public bool Moveable
            {
                get
                {
                    return _moveable;
                }

                set
                {
                    _moveable = value;
                }
            }
        }

        /// <summary>
        /// Starts with no colliders or tags, default physics, an empty Model, zero position and
        /// rotation, and unit scale.
        /// </summary>
        public DALRITOObject()
        {
            Colliders = new List<Collider>();
            Tags = new List<Tags>();
            Physics = new PhysicsProperties();
        }

        /// <summary>
        /// Deep copy used by LegacyConverter for each placed object. Colliders, the tag list,
        /// physics, model and the three vectors become new instances, while Thumbnail is shared.
        /// other.Physics and other.Model must not be null, because their copy constructors read
        /// through them.
        /// </summary>
        public DALRITOObject(DALRITOObject other)
        {
            Colliders = new List<Collider>();
            foreach (var c in other.Colliders)
            {
                Colliders.Add(new Collider(c));
            }
            Tags = new List<Tags>(other.Tags);
            Physics = new PhysicsProperties(other.Physics);
            Model = new Model(other.Model);

            name = other.name;
            Thumbnail = other.Thumbnail;
            position = new Vector3(other.position);
            rotation = new Vector3(other.rotation);
            scale = new Vector3(other.scale);
        }

        string _name = "My Model";
        [XmlAttribute]
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        [XmlElement]
        public PhysicsProperties Physics { get; set; }

        [XmlElement]
        public Vector3 position = new Vector3(0, 0, 0);

        [XmlElement]
        public Vector3 rotation = new Vector3(0, 0, 0);

        [XmlElement]
        public Vector3 scale = new Vector3(1, 1, 1);

        /// <summary>
        /// Written as a wrapper element holding one Tag element per entry; LegacyConverter checks
        /// this list for the start-point tag.
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Tag")]
        public List<Tags> Tags { get; set; }

        [XmlElement]
        public IImage Thumbnail { get; set; }

        /// <summary>
        /// Starts as an empty Model, so an object read from XML without a Model element still has
        /// one.
        /// </summary>
        Model _model = new Model();
        [XmlElement]
        public Model Model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
            }
        }

        /// <summary>
        /// Written as repeated Collider elements directly under the object, with no wrapper
        /// element.
        /// </summary>
        [XmlElement("Collider")]
        public List<Collider> Colliders { get; set; }

        /// <summary>
        /// Building the Unity object is handed to LoadModel.CreateObject, with this object as
        /// input.
        /// </summary>
        public override UnityEngine.GameObject Load()
        {
            return LoadModel.CreateObject(this);
        }

        /// <summary>
        /// The object's name serves as its display text.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
}
