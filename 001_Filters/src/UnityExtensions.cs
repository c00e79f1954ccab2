using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Hierarchy searches and bounds helpers. "Descendents" include the object itself and inactive
/// children.
/// </summary>
public static class UnityExtensions
{
	private static IEnumerable<Transform> SelfAndDescendents(Transform t)
	{
		yield return t;
		foreach (Transform child in t) {
			foreach (var d in SelfAndDescendents(child)) {
				yield return d;
			}
		}
	}

	/// <summary>Every component of type T (a class or an interface) on the object and below it.</summary>
	public static IEnumerable<T> FindComponentsInDescendents<T>(this Component c)
	{
		return SelfAndDescendents(c.transform).SelectMany(t => t.GetComponents<Component>().OfType<T>());
	}

	public static IEnumerable<T> FindComponentsInDescendents<T>(this Component c, Func<T, bool> predicate)
	{
		return c.FindComponentsInDescendents<T>().Where(predicate);
	}

	public static IEnumerable<T> FindComponentsInDescendents<T>(this GameObject go)
	{
		return go.transform.FindComponentsInDescendents<T>();
	}

	public static IEnumerable<T> FindComponentsInDescendents<T>(this GameObject go, Func<T, bool> predicate)
	{
		return go.transform.FindComponentsInDescendents<T>(predicate);
	}

	/// <summary>The first component of type T on the object or below it; null when none.</summary>
	public static T FindComponentInDescendents<T>(this Component c)
	{
		return c.FindComponentsInDescendents<T>().FirstOrDefault();
	}

	public static T FindComponentInDescendents<T>(this GameObject go)
	{
		return go.transform.FindComponentInDescendents<T>();
	}

	/// <summary>The object and every object below it with the given name.</summary>
	public static IEnumerable<Transform> FindAllInChildren(this Transform t, string name)
	{
		return SelfAndDescendents(t).Where(d => d.name == name);
	}

	/// <summary>
	/// World bounds of the object and its children: their renderers, or their colliders when there
	/// are no renderers, or an empty box at the object's position when there are neither.
	/// </summary>
	public static Bounds CalculateBounds(this GameObject go)
	{
		var parts = go.FindComponentsInDescendents<Renderer>().Select(r => r.bounds).ToList();
		if (parts.Count == 0) {
			parts = go.FindComponentsInDescendents<Collider>().Select(c => c.bounds).ToList();
		}
		return parts.Count == 0 ? new Bounds(go.transform.position, Vector3.zero) : parts.Encapsulate();
	}

	/// <summary>CalculateBounds in the object's own space; TransformBounds takes it back to world space.</summary>
	public static Bounds CalculateLocalBounds(this GameObject go)
	{
		return Encapsulate(Corners(go.CalculateBounds()).Select(p => go.transform.InverseTransformPoint(p)));
	}

	/// <summary>The world-space box around local-space bounds b of transform t.</summary>
	public static Bounds TransformBounds(this Transform t, Bounds b)
	{
		return Encapsulate(Corners(b).Select(p => t.TransformPoint(p)));
	}

	/// <summary>The smallest box holding all the given boxes; an empty box when there are none.</summary>
	public static Bounds Encapsulate(this IEnumerable<Bounds> all)
	{
		return Encapsulate(all.SelectMany(b => new[] { b.min, b.max }));
	}

	private static Bounds Encapsulate(IEnumerable<Vector3> points)
	{
		bool any = false;
		var box = new Bounds();
		foreach (var p in points) {
			if (any) {
				box.Encapsulate(p);
			} else {
				box = new Bounds(p, Vector3.zero);
				any = true;
			}
		}
		return box;
	}

	private static IEnumerable<Vector3> Corners(Bounds b)
	{
		Vector3 min = b.min, max = b.max;
		for (int i = 0; i < 8; i++) {
			yield return new Vector3((i & 1) == 0 ? min.x : max.x, (i & 2) == 0 ? min.y : max.y, (i & 4) == 0 ? min.z : max.z);
		}
	}

	/// <summary>Each component of v clamped between the matching components of min and max.</summary>
	public static Vector3 Clamp(this Vector3 v, Vector3 min, Vector3 max)
	{
		return new Vector3(Mathf.Clamp(v.x, min.x, max.x), Mathf.Clamp(v.y, min.y, max.y), Mathf.Clamp(v.z, min.z, max.z));
	}

	/// <summary>Index of the largest value (the first one on a tie).</summary>
	public static int MaxIndex(this float[] values)
	{
		int best = 0;
		for (int i = 1; i < values.Length; i++) {
			if (values[i] > values[best]) {
				best = i;
			}
		}
		return best;
	}
}
