/*
 * Keeps x, y and z in one three-slot array and sends every write, by property or index, through
 * the indexer, which raises PropertyChanged named after that coordinate so bound views refresh.
 * Arithmetic, cross, Minimize and Maximize build new vectors; normalize changes this one and so
 * raises three events. Equality compares exact coordinates.
 */
using System;
using System.ComponentModel;

/// <summary>
/// 3D vector that reports changes to x, y and z; equal coordinates make equal vectors.
/// </summary>
public class Vector3 : INotifyPropertyChanged
{
    private static readonly string[] names = { "x", "y", "z" };
    private readonly double[] v = new double[3];

    public event PropertyChangedEventHandler PropertyChanged;

    public Vector3() { }

    public Vector3(double x, double y, double z)
    {
        v[0] = x; v[1] = y; v[2] = z;
    }

    public Vector3(Vector3 other) : this(other.x, other.y, other.z) { }

    public double x { get { return v[0]; } set { this[0] = value; } }
    public double y { get { return v[1]; } set { this[1] = value; } }
    public double z { get { return v[2]; } set { this[2] = value; } }

    public double this[int i]
    {
        get { return v[i]; }
        set
        {
            v[i] = value;
            // Raised on every write, even when the value is unchanged, and skipped when no one
            // listens.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(names[i]));
            }
        }
    }

    public static Vector3 zeros() { return new Vector3(); }

    public static Vector3 Minimize(Vector3 a, Vector3 b)
    {
        return new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z));
    }

    public static Vector3 Maximize(Vector3 a, Vector3 b)
    {
        return new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z));
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
    public static Vector3 operator *(Vector3 a, double s) { return new Vector3(a.x * s, a.y * s, a.z * s); }
    public static Vector3 operator /(Vector3 a, double s) { return new Vector3(a.x / s, a.y / s, a.z / s); }

    public double dot(Vector3 b) { return x * b.x + y * b.y + z * b.z; }

    public Vector3 cross(Vector3 b)
    {
        return new Vector3(y * b.z - z * b.y, z * b.x - x * b.z, x * b.y - y * b.x);
    }

    /// <summary>
    /// Tests the squared length against 1e-10, so (1e-6, 0, 0), squared 1e-12, counts as zero,
    /// while (1e-4, 0, 0), squared 1e-8, does not.
    /// </summary>
    public bool fuzzyZero() { return ModelImporter.Scalar.fuzzyZero(dot(this)); }

    /// <summary>Scales this vector in place to length 1.</summary>
    public void normalize()
    {
        // A zero vector gives length 0 and NaN coordinates, so callers test fuzzyZero first, as
        // the triangle normal in LOD_QSDecimator does.
        double l = Math.Sqrt(dot(this));
        x /= l; y /= l; z /= l;
    }

    public override bool Equals(object obj)
    {
        var b = obj as Vector3;
        return b != null && x == b.x && y == b.y && z == b.z;
    }

    public override int GetHashCode()
    {
        // The prime factors keep swapped coordinates such as (1, 2, 3) and (2, 1, 3) from hashing
        // alike, as a plain xor of the three would.
        return x.GetHashCode() ^ (y.GetHashCode() * 397) ^ (z.GetHashCode() * 7919);
    }
}
