using System.Xml.Serialization;

namespace Legacy
{
    /// <summary>
    /// An XML form of a 3D vector as X, Y and Z attributes, as legacy level files store positions
    /// and scales. It converts implicitly to the Unity Vector3.
    /// </summary>
    [System.Serializable]
    public class UDVector
    {
        public UDVector() { X = 0f; Y = 0f; Z = 0f; }

        [XmlAttribute("X")]
        public float X { get; set; }

        [XmlAttribute("Y")]
        public float Y { get; set; }

        [XmlAttribute("Z")]
        public float Z { get; set; }

        public static implicit operator UnityEngine.Vector3(UDVector v) { return new UnityEngine.Vector3(v.X, v.Y, v.Z); }
    }
}
