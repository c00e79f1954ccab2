/*
 * Draws the loaded level's panel inside rect. A combo box chooses LevelInfo.currentStartingPoint
 * from the level's startpoints. When the schematic has an image, a thumbnail is shown beside a
 * scrolling list of captions for its start point, checkpoint and goal features. Hovering a caption
 * draws featureHighlight over the thumbnail at that feature's location. Nothing is drawn inside
 * the area when no level is loaded.
 */
using UnityEngine;
using System.Linq;
using System;

public class LevelPreview : MonoBehaviour
{
	public Color startPointColor = Color.red;
	public Color checkpointColor = Color.blue;
	public Color goalColor = Color.green;
	public Color obstacleColor = Color.black;
	public Color grabbableColor = Color.magenta;
	public Color defaultFeatureColor = Color.black;
	public Rect rect;
	public GUISkin skin;
	public GUIStyle backgroundStyle;
	public GUIStyle thumbnailStyle;
	public Texture2D featureHighlight;
	public GUIStyle featureCaptionStyle;
	public GUIStyle SPLabelTextStyle;
	public GUIStyle dropDownButtonStyle;
	public GUIStyle dropDownBoxStyle;
	public GUIStyle dropDownListStyle;

	Vector2 featuresScroll = Vector2.zero;

	void OnGUI()
	{
		GUI.skin = skin;

		GUILayout.BeginArea(rect, backgroundStyle);
			if (LevelInfo.current != null)
			{
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label("Choose a starting location:", SPLabelTextStyle);
				// The index is -1 when the current start point is not in the array, for example
				// when it is null.
				int spChoice = GUI2.ComboBox(
					GUILayoutUtility.GetRect(dropDownButtonStyle.fixedWidth, dropDownButtonStyle.fixedHeight),
					Array.IndexOf(LevelInfo.current.startpoints, LevelInfo.currentStartingPoint),
					LevelInfo.currentStartingPoint != null ? LevelInfo.currentStartingPoint.desc : string.Empty,
					Array.ConvertAll(LevelInfo.current.startpoints, sp => new GUIContent(sp.desc)),
					dropDownButtonStyle,
					dropDownBoxStyle,
					dropDownListStyle);
				if (LevelInfo.current.startpoints.Length > 0)
				{
					// A -1 snaps to the first start point, so one is chosen whenever any exist.
					// With none, currentStartingPoint is left as it was.
					if (spChoice < 0)
						spChoice = 0;
					LevelInfo.currentStartingPoint = LevelInfo.current.startpoints[spChoice];
				}
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.Space(5);
				if (LevelInfo.current.schematic != null && LevelInfo.current.schematic.image != null)
				{
					GUILayout.BeginHorizontal();
					GUILayout.Label(LevelInfo.current.schematic.image.GetImage(), thumbnailStyle);
					Rect r = GUILayoutUtility.GetLastRect();
					if (LevelInfo.current.schematic.features != null)
					{
						featuresScroll = GUILayout.BeginScrollView(featuresScroll);
						GUILayout.FlexibleSpace();
						Vector2? pos = null;
						foreach (var feature in LevelInfo.current.schematic.features)
						{
							Color c;
							string kind;
							switch (feature.type)
							{
								case LevelInfo.Schematic.Feature.Type.StartPoint:
									c = startPointColor;
									kind = "Start Point: ";
									break;
								case LevelInfo.Schematic.Feature.Type.Checkpoint:
									c = checkpointColor;
									kind = "Checkpoint: ";
									break;
								case LevelInfo.Schematic.Feature.Type.Goal:
									c = goalColor;
									kind = "Goal: ";
									break;
								// Obstacles, grabbables and any other type skip the rest of the
								// loop body, so they get no caption and cannot be highlighted.
								case LevelInfo.Schematic.Feature.Type.Obstacle:
									continue;
								case LevelInfo.Schematic.Feature.Type.Grabbable:
									continue;
								default:
									continue;
							}
							var style = new GUIStyle(featureCaptionStyle);
							style.normal.textColor = c;
							GUILayout.Label(kind + feature.name, style);
							// Hover is only read while no control is pressed or dragged
							// (hotControl 0). When captions overlap the mouse, the last one drawn
							// wins.
							if (GUIUtility.hotControl == 0)
							{
								if (GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition))
									pos = (Vector2)feature.location;
							}
						}

						GUILayout.FlexibleSpace();
						GUILayout.EndScrollView();
						if (pos.HasValue)
						{
							// The feature location is scaled by thumbnail height over image
							// height, then offset by the thumbnail's top-left. For example, an
							// image 512 high shown 256 high maps (100, 200) to (50, 100) plus
							// (r.x, r.y). The same factor is used for x and y, and the highlight
							// is then centred on p.
							Vector2 p = new Vector2(r.x, r.y) + pos.Value * r.height / LevelInfo.current.schematic.image.GetImage().height;
							GUI.Label(new Rect(p.x - featureHighlight.width / 2, p.y - featureHighlight.height / 2, featureHighlight.width, featureHighlight.height), featureHighlight, GUIStyle.none);
						}
					}
					GUILayout.EndHorizontal();
				}
			}
		GUILayout.EndArea();
	}
}
