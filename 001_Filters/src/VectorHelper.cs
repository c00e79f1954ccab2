using UnityEngine;
using System;

public static class VectorHelper
{
	/// <summary>
	/// The part of rotation q that turns about axis (the twist of a swing-twist split); identity
	/// when q has no turn about that axis.
	/// </summary>
	public static Quaternion AlignedComponent(Quaternion q, Vector3 axis)
	{
		var n = axis.normalized;
		var p = Vector3.Dot(new Vector3(q.x, q.y, q.z), n) * n;
		var length = (float)Math.Sqrt(p.x * p.x + p.y * p.y + p.z * p.z + q.w * q.w);
		if (length < 1e-6f) {
			return Quaternion.identity;
		}
		return new Quaternion(p.x / length, p.y / length, p.z / length, q.w / length);
	}

	/// <summary>Each component made non-negative.</summary>
	public static Vector3 Abs(Vector3 v)
	{
		return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z));
	}

	/// <summary>
	/// Signed angle in degrees (-180..180) from one direction to another, turning about up; both
	/// are first flattened onto the plane across up. Positive is clockwise seen from above.
	/// </summary>
	public static float Angle(Vector3 from, Vector3 to, Vector3 up)
	{
		var n = up.normalized;
		var a = Vector3.Exclude(n, from);
		var b = Vector3.Exclude(n, to);
		return (float)(Math.Atan2(Vector3.Dot(n, Vector3.Cross(a, b)), Vector3.Dot(a, b)) * 180.0 / Math.PI);
	}
}
