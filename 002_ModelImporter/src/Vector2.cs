/// <summary>
/// Texture coordinate of a model vertex.
/// </summary>
public class Vector2
{
    public double x, y;

    public Vector2(double x, double y)
    {
        this.x = x; this.y = y;
    }

    public Vector2(Vector2 other) : this(other.x, other.y) { }

    public double this[int i] { get { return i == 0 ? x : y; } }
}
