/*
 * Carries one colour change together with the seqnum of its panel.
 */
using UnityEngine;

public class ColorPanelResult
{
	public int seqnum;
	public Color color;
}
