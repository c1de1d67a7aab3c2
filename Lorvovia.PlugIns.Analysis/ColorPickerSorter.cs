/*
 * Builds a fixed palette for an Xceed WPF ColorPicker: ten base colors, each at five brightness
 * shades, giving 50 named items that replace the picker's available colors. Sort produces each
 * shade with ChangeColorBrightness. It then registers the item's name and color in the toolkit's
 * KnownColors dictionary through reflection, and adds the item to the picker.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Media;
using Xceed.Wpf.Toolkit;

namespace Lorvovia.PlugIns.Analysis {
	public static class ColorPickerSorter {
		/// <summary>
		/// colorNames and colors are parallel arrays, and so are shadeNames and shadeCorrections;
		/// index c or s must pick the same entry in both arrays of a pair.
		/// </summary>
		private static string[] colorNames = new string[] { "Red", "Orange", "Yellow", "Lime", "Cyan", "Blue", "Hot Pink", "Purple", "Brown", "Gray" };
		private static Color[] colors = new Color[] { Colors.Red, Colors.Orange, Colors.Yellow, Colors.Lime, Colors.Cyan, Colors.Blue, Colors.HotPink, Colors.Purple, Colors.SaddleBrown, Colors.Gray };
		private static string[] shadeNames = new string[] { "80%", "60%", "40%", "30%", "15%" };
		private static float[] shadeCorrections = new float[] { 0.6f, 0.2f, -0.2f, -0.4f, -0.7f };

		public enum Direction { Vertical = 0, Horizontal = 1 }

		/// <summary>
		/// Vertical adds items shade by shade, so all ten colors at 80% come first; Horizontal adds
		/// them color by color, so all five shades of Red come first.
		/// </summary>
		public static void Sort(this ColorPicker picker, Direction direction = Direction.Vertical) {
			picker.AvailableColors.Clear();

			if (direction == Direction.Vertical) {
				for (int s = 0; s < shadeNames.Length; s++) {
					for (int c = 0; c < colorNames.Length; c++) {
						string name = colorNames[c] + " " + shadeNames[s];
						ColorItem item = new ColorItem(colors[c].ChangeColorBrightness(shadeCorrections[s]), name);
						Register(item);
						picker.AvailableColors.Add(item);
					}
				}
			}
			else {
				for (int c = 0; c < colorNames.Length; c++) {
					for (int s = 0; s < shadeNames.Length; s++) {
						string name = colorNames[c] + " " + shadeNames[s];
						ColorItem item = new ColorItem(colors[c].ChangeColorBrightness(shadeCorrections[s]), name);
						Register(item);
						picker.AvailableColors.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// A positive factor moves each channel toward 255 by that fraction: Red (255,0,0) at 0.6
		/// gives (255,153,153). A negative factor scales each channel by 1 + factor: Red at -0.4
		/// gives (153,0,0). Alpha is kept.
		/// </summary>
		public static Color ChangeColorBrightness(this Color color, float correctionFactor) {
			float red = (float)color.R;
			float green = (float)color.G;
			float blue = (float)color.B;

			if (correctionFactor < 0) {
				correctionFactor = 1 + correctionFactor;
				red *= correctionFactor;
				green *= correctionFactor;
				blue *= correctionFactor;
			}
			else {
				red = (255 - red) * correctionFactor + red;
				green = (255 - green) * correctionFactor + green;
				blue = (255 - blue) * correctionFactor + blue;
			}

			return Color.FromArgb(color.A, Convert.ToByte((int)red), Convert.ToByte((int)green), Convert.ToByte((int)blue));
		}

		/// <summary>
		/// A work-around for the color picker: registers the item's color under its name
		/// in the toolkit's list of known colors.
		/// </summary>
		public static bool Register(this ColorItem colorItem) {
			// Returns false without changing anything if the item has no color, the toolkit type
			// or field is not found, or the name is already present. Repeated Sort calls therefore
			// leave the first registration in place.
			if (!colorItem.Color.HasValue) return false;

			Type utils = typeof(ColorPicker).Assembly.GetType("Xceed.Wpf.Toolkit.Core.Utilities.ColorUtilities");
			if (utils == null) return false;

			FieldInfo info = utils.GetField("KnownColors");
			if (info == null) return false;

			Dictionary<string, Color> dict = info.GetValue(null) as Dictionary<string, Color>;
			if (dict == null) return false;

			if (dict.ContainsKey(colorItem.Name)) return false;

			dict.Add(colorItem.Name, colorItem.Color.Value);
			return true;
		}
	}
}
