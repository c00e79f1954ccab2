namespace Serialization
{
    /// <summary>
    /// A 3D vector as stored in level and library files (x, y and z elements). Converts implicitly
    /// to and from the engine's Vector3.
    /// </summary>
    [System.Serializable]
    public class Vector3
    {
        public float x, y, z;

        public Vector3() { }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// For ColorVector in Math2.cs, which builds its (hue, saturation, value) from doubles.
        /// </summary>
        public Vector3(double x, double y, double z) : this((float)x, (float)y, (float)z) { }

        public Vector3(Vector3 other) : this(other.x, other.y, other.z) { }

        /// <summary>
        /// 0 is x, 1 is y and anything else is z.
        /// </summary>
        public float this[int i]
        {
            get { return i == 0 ? x : i == 1 ? y : z; }
        }

        public static implicit operator UnityEngine.Vector3(Vector3 v) { return new UnityEngine.Vector3(v.x, v.y, v.z); }
        public static implicit operator Vector3(UnityEngine.Vector3 v) { return new Vector3(v.x, v.y, v.z); }
    }

    /// <summary>
    /// A 2D vector as stored in level files, such as texture coordinates and schematic positions.
    /// </summary>
    [System.Serializable]
    public class Vector2
    {
        public float x, y;

        public Vector2() { }

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public Vector2(Vector2 other) : this(other.x, other.y) { }

        public static explicit operator UnityEngine.Vector2(Vector2 v) { return new UnityEngine.Vector2(v.x, v.y); }
        public static explicit operator Vector2(UnityEngine.Vector2 v) { return new Vector2(v.x, v.y); }
    }
}
