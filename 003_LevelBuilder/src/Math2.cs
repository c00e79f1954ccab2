/*
 * Provides small numeric helpers, plus conversion between a Serialization.Color and a Vector3 that
 * holds hue in degrees, saturation and value in that order. Converting to a colour always sets
 * alpha to 1, and converting from one ignores alpha.
 */
using System;
using System.Linq;
using Serialization;

public static class Math2
{
	public const double DEG2RAD = 0.01745329251994329576923690768489;	// rad = angle * DEG2RAD

	public static double Interp(double t, double a, double b)
	{
		return (1 - t)*a + t*b;
	}

	/// <summary>
	/// The sign of t picks the target. A positive t moves from v toward b, and a negative t moves
	/// from v toward a. With t = -0.5, v = 0 and a = 10, the result is 5.
	/// </summary>
	public static double DblInterp(double t, double v, double a, double b)
	{
		if(t > 0)
			return Interp(t, v, b);
		else
			return Interp(-t, v, a);
	}

	public static double Clamp01(double t)
	{
		if (t < 0) return 0;
		if (t > 1) return 1;
		return t;
	}

	public static double Clamp(double t, double a, double b)
	{
		if (t < a) return a;
		if (t > b) return b;
		return t;
	}

	/// <summary>
	/// value rounded to the nearest multiple of step; for example 0.905 with step 0.1 gives 0.9.
	/// </summary>
	public static float Round(float value, float step)
	{
		return (float)(Math.Round(value / step) * step);
	}

	public static float Square(float x)
	{
		return x * x;
	}

}

public static class ColorVector
{
	public static Vector3 ARGBtoHSV(Serialization.Color argb)
	{
		double hue = 0.0;
		double value;
		float red = argb.R, green = argb.G, blue = argb.B;
		float min = System.Math.Min(red, System.Math.Min(blue, green));
		float max = System.Math.Max(red, System.Math.Max(blue, green));
		float delta = max - min;

		// A grey colour, where delta is 0, gets a hue of 180. For (1, 0.5, 0) the hue is 60 * 0.5
		// / 1 = 30.
		if (red == max)
		{
			if (green >= blue)
			{
				if (delta == 0)
					hue = 180.0;
				else
					hue = 60 * (green - blue) / delta;
			}
			else
			{
				// Red is the maximum and green is below blue, so 360 is added to keep the hue
				// positive. For (1, 0, 0.5), -30 becomes 330.
				if (green < blue)
					hue = 60 * (green - blue) / (delta) + 360;
			}
		}
		else
			if (green == max)
				hue = 60 * (blue - red) / delta + 120;
			else
				if (blue == max)
					hue = 60 * (red - green) / delta + 240;

		// The saturation is 1 - min/max; black would divide by zero, so it gets 0.
		if (max == 0)
			value = 0.0;
		else
			value = 1.0 - (min / max);

		return new Vector3(hue, value, max);
	}

	public static Serialization.Color HSBtoARGB(Vector3 ahsb)
	{
		double h = ahsb[0];
		double s = ahsb[1];
		double v = ahsb[2];

		// Zero saturation is grey: every channel equals the value.
		if (0 == s)
			return new Serialization.Color(1f, (float)v, (float)v, (float)v);

		// hh picks one of six 60-degree sectors and ff is the position within it. For h = 90, s =
		// 1 and v = 1: i = 1, ff = 0.5, p = 0 and q = 0.5, giving the colour (0.5, 1, 0).
		double hh = h / 60.0;
		int i = (int)Math.Floor(hh);
		double ff = hh - i;
		double p = v * (1.0 - s);
		double q = v * (1.0 - (s * ff));
		double t = v * (1.0 - (s * (1.0 - ff)));
		double r, g, b;

		switch (i)
		{
			case 0:
				r = v;
				g = t;
				b = p;
				break;
			case 1:
				r = q;
				g = v;
				b = p;
				break;
			case 2:
				r = p;
				g = v;
				b = t;
				break;
			case 3:
				r = p;
				g = q;
				b = v;
				break;
			case 4:
				r = t;
				g = p;
				b = v;
				break;
			case 5:
				r = v;
				g = p;
				b = q;
				break;
			// Hue 360, or any sector index outside 0 to 5, falls back to sector 0's formula.
			default:
				r = v;
				g = t;
				b = p;
				break;
		}

		return new Serialization.Color(1f, (float)r, (float)g, (float)b);
	}
}
