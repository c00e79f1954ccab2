using UnityEngine;
using System;

/// <summary>
/// Distances and angles for the measuring tapes.
/// </summary>
public static class Measurements
{
	public static float Distance3D(Vector3 a, Vector3 b)
	{
		return Vector3.Distance(a, b);
	}

	/// <summary>Signed turn in degrees from heading to direction about up; negative is to the left.</summary>
	public static float AngleWithDirection(Vector3 heading, Vector3 direction, Vector3 up)
	{
		return VectorHelper.Angle(heading, direction, up);
	}

	/// <summary>True when target lies within halfAngle degrees of heading, seen from origin.</summary>
	public static bool IsInFieldOfVision(Vector3 origin, Vector3 target, Vector3 heading, float halfAngle)
	{
		var a = heading.normalized;
		var b = (target - origin).normalized;
		var cos = Mathf.Clamp(Vector3.Dot(a, b), -1f, 1f);
		return Math.Acos(cos) * 180.0 / Math.PI <= halfAngle;
	}
}
