namespace Serialization
{
    /// <summary>
    /// Colour with channels from 0 to 1, written to XML as its A, R, G and B values.
    /// </summary>
    public class Color
    {
        public float A, R, G, B;

        public Color() { }

        public Color(float a, float r, float g, float b)
        {
            A = a; R = r; G = g; B = b;
        }

        public Color(Color other) : this(other.A, other.R, other.G, other.B) { }

        public static implicit operator System.Drawing.Color(Color c)
        {
            return System.Drawing.Color.FromArgb((int)(c.A * 255), (int)(c.R * 255), (int)(c.G * 255), (int)(c.B * 255));
        }
    }
}
