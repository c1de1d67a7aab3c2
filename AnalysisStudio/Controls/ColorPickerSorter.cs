/*
 * Fills a WPF Toolkit ColorPicker's list of colors with ten base hues, each in five brightness
 * shades, and names each item as hue plus shade, such as "Red 80%". Each generated color is also
 * added by name to the toolkit's internal KnownColors table through reflection. The direction
 * argument only chooses whether the list runs shade by shade or hue by hue. ChangeColorBrightness
 * makes the shades, either blending each channel toward 255 or scaling it toward 0.
 */
using System;
using System.Reflection;
using Xceed.Wpf.Toolkit;
using System.Collections.Generic;
using System.Windows.Media;

namespace AnalysisStudio.Controls
{
    public static class ColorPickerSorter
    {
        public enum Direction { Vertical, Horizontal }
        /// <summary>
        /// Matched by index with colors, so both arrays must keep the same order and length.
        /// </summary>
        static string[] colorNames = new[] {
            "Red",
            "Orange",
            "Yellow",
            "Lime",
            "Cyan",
            "Blue",
            "Hot Pink",
            "Purple",
            "Brown",
            "Gray" };
        static Color[] colors = new[] {
            Colors.Red,
            Colors.Orange,
            Colors.Yellow,
            Colors.Lime,
            Colors.Cyan,
            Colors.Blue,
            Colors.HotPink,
            Colors.Purple,
            Colors.SaddleBrown,
            Colors.Gray};
        /// <summary>
        /// Matched by index with shadeCorrections; a positive factor lightens toward white and a
        /// negative one darkens toward black.
        /// </summary>
        static string[] shadeNames = new[] { "80%", "60%", "40%", "30%", "15%" };
        static float[] shadeCorrections = new[] { 0.6f, 0.2f, -0.2f, -0.4f, -0.7f };
        
        public static void Sort(this ColorPicker picker, Direction direction = Direction.Vertical)
        {
            // Clears the existing list first, so calling Sort again replaces the colors rather
            // than adding to them.
            picker.AvailableColors.Clear();
            switch (direction)
            {

                //sorts colors by hue with shades in vertical columns
                case Direction.Vertical:
                    // Vertical: the outer loop runs over shades, so all ten hues at 80% come
                    // first, then all ten at 60%, and so on.
                    for (int i = 0; i < shadeNames.Length; i++)
                    {
                        for (int j = 0; j < colorNames.Length; j++)
                        {
                            var name = colorNames[j] + " " + shadeNames[i];
                            var colorItem = new ColorItem(colors[j].ChangeColorBrightness(shadeCorrections[i]), name);
                            Register(colorItem);
                            picker.AvailableColors.Add(colorItem);
                        }

                    }
                    break;

                //hues in horizontal rows
                case Direction.Horizontal:
                default:
                    // Horizontal, and any other value: the outer loop runs over hues, so the five
                    // shades of each hue sit next to each other.
                    for (int i = 0; i < colorNames.Length; i++)
                    {
                        for (int j = 0; j < shadeNames.Length; j++)
                        {
                            var name = colorNames[i] + " " + shadeNames[j];
                            var colorItem = new ColorItem(colors[i].ChangeColorBrightness(shadeCorrections[j]), name);
                            Register(colorItem);
                            picker.AvailableColors.Add(colorItem);
                        }
                    }
                    break;
            }

        }

        /// <summary>
        /// Example: Red (255, 0, 0) with 0.6 keeps red at 255 and lifts the others to 153, giving
        /// (255, 153, 153); with -0.7 each channel is scaled by 0.3, giving (76, 0, 0).
        /// </summary>
        public static Color ChangeColorBrightness(this Color color, float correctionFactor)
        {
            float red = (float)color.R;
            float green = (float)color.G;
            float blue = (float)color.B;

            if (correctionFactor < 0)
            {
                correctionFactor = 1 + correctionFactor;
                red *= correctionFactor;
                green *= correctionFactor;
                blue *= correctionFactor;
            }
            else
            {
                red = (255 - red) * correctionFactor + red;
                green = (255 - green) * correctionFactor + green;
                blue = (255 - blue) * correctionFactor + blue;
            }

            // Alpha is kept as it is. The factor must lie between -1 and 1; outside that range a
            // channel falls outside 0 to 255 and Convert.ToByte throws OverflowException.
            return Color.FromArgb(color.A, Convert.ToByte((int)red), Convert.ToByte((int)green), Convert.ToByte((int)blue));
        }

        /// <summary>
        /// Used to register new Colors in the ColorPicker.KnownColors Dictionary
        /// </summary>
        /// <remarks>
        /// As KnownColors is internal, we use some reflection to register our new colours.
        /// Returns False if no colour is added to the KnownColors Dictionary, for any reasons.
        /// </remarks>
        private static bool Register(this ColorItem colorItem)
        {
            if (!colorItem.Color.HasValue) return false;

            var type = typeof(ColorPicker).Assembly.GetType("Xceed.Wpf.Toolkit.Core.Utilities.ColorUtilities");
            if (type == null) return false;

            var field = type.GetField("KnownColors");
            if (field == null) return false;

            var knownColors = field.GetValue(null) as Dictionary<string, Color>;
            if (knownColors == null) return false;

            // Names that are already registered are skipped, so repeated Sort calls never fail on
            // a duplicate key.
            if (knownColors.ContainsKey(colorItem.Name)) return false;

            knownColors.Add(colorItem.Name, colorItem.Color.Value);
            return true;
        }
    }
}
