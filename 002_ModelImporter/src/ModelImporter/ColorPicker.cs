/*
 * Edits a colour with hue (0 to 360), saturation and brightness (0 to 1) sliders under a sample
 * strip. Setting Color moves the sliders without raising anything; a user's slider move converts
 * back to ARGB, repaints the sample and raises ColorChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ModelImporter
{
	/// <summary>
	/// Hue, saturation and brightness sliders under a sample; only the user's changes raise ColorChanged.
	/// </summary>
	public class ColorPicker : StackPanel
	{
		private readonly Slider[] sliders = { new Slider { Maximum = 360 }, new Slider { Maximum = 1 }, new Slider { Maximum = 1 } };
		private readonly Border sample = new Border { Height = 20, Margin = new Thickness (2) };
		private global::Serialization.Color color;
		private bool updating;

		public event Action<object, global::Serialization.Color> ColorChanged;

		public ColorPicker ()
		{
			Children.Add (sample);
			foreach (var s in sliders) {
				s.ValueChanged += slider_ValueChanged;
				Children.Add (s);
			}
		}

		public global::Serialization.Color Color
		{
			get { return color; }
			set
			{
				// Without this flag, each slider assignment would fire slider_ValueChanged,
				// rebuilding the colour from half-updated sliders and raising ColorChanged.
				updating = true;
				var hsv = ColorVector.ARGBtoHSV (value);
				for (int i = 0; i < 3; i++) {
					sliders[i].Value = hsv[i];
				}
				updating = false;
				Show (value);
			}
		}

		private void slider_ValueChanged (object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (updating) return;
			Show (ColorVector.HSBtoARGB (new Vector3 (sliders[0].Value, sliders[1].Value, sliders[2].Value)));
			if (ColorChanged != null) ColorChanged (this, color);
		}

		private void Show (global::Serialization.Color c)
		{
			color = c;
			// Channels are 0..1 floats scaled to bytes: 1.0 gives 255, and 0.5 gives 127 after
			// truncation.
			sample.Background = new SolidColorBrush (System.Windows.Media.Color.FromArgb ((byte) (c.A * 255), (byte) (c.R * 255), (byte) (c.G * 255), (byte) (c.B * 255)));
		}
	}
}
