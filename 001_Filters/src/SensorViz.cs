using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Draws sensor rays as debug lines (which have no width); each inner sequence is one polyline.
/// </summary>
public class SensorViz
{
	public void DrawLines(IEnumerable<IEnumerable<Vector3>> lines, Color color, float width)
	{
		foreach (var line in lines) {
			var points = line.ToArray();
			for (int i = 1; i < points.Length; i++) {
				Debug.DrawLine(points[i - 1], points[i], color);
			}
		}
	}
}
