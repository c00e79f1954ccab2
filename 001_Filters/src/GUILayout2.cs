using System;
using System.Collections.Generic;
using UnityEngine;

public static class GUILayout2
{
	public static bool Button(GUIContent content, GUIStyle style)
	{
		return GUILayout.Button(content, style);
	}

	/// <summary>
	/// Lays the items out xCount to a row as toggles, the selected one on. Returns true when a
	/// different item was picked, which is then in selected.
	/// </summary>
	public static bool ListSelectionGrid<T>(ref T selected, IEnumerable<T> items, int xCount, GUIStyle style, Func<T, GUIContent> content)
	{
		bool changed = false;
		int n = 0;
		foreach (T item in items)
		{
			if (n % xCount == 0) GUILayout.BeginHorizontal();
			bool isSelected = EqualityComparer<T>.Default.Equals(item, selected);
			if (GUILayout.Toggle(isSelected, content(item), style) && !isSelected)
			{
				selected = item;
				changed = true;
			}
			n++;
			if (n % xCount == 0) GUILayout.EndHorizontal();
		}
		if (n % xCount != 0) GUILayout.EndHorizontal();
		return changed;
	}
}
