// Stand-in for the intensity plot of NI Measurement Studio (NationalInstruments.UI.IntensityPlot, ColorScale,
// ColorMapEntry): a 2D array drawn as colours interpolated along a colour map.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace NationalInstruments.UI
{
    public class ColorMapEntry : GraphElement
    {
        public ColorMapEntry(double value, Color color) { Value = value; Color = color; }

        public double Value { get; set; }

        public Color Color { get; set; }
    }

    public class ColorMapEntryCollection : GraphElementCollection<ColorMapEntry> { }

    public class ColorScale : GraphElement
    {
        private Range range = new Range(0, 100);

        public ColorScale()
        {
            ColorMap = new ColorMapEntryCollection();
            LowColor = Color.Black;
            HighColor = Color.White;
            Mode = ColorScaleMode.AutoScaleLoose;
        }

        public ColorMapEntryCollection ColorMap { get; private set; }

        public Color LowColor { get; set; }

        public Color HighColor { get; set; }

        public ColorScaleMode Mode { get; set; }

        public Range Range { get { return range; } set { range = value ?? throw new ArgumentNullException("value"); OnChanged(); } }

        public NumericFormatMode EditRangeNumericFormatMode { get; set; }

        internal void SetRange(Range value) { range = value; }

        /// <summary> The colour of a value: LowColor at the range minimum, HighColor at its maximum, the colour map's
        /// entries between, interpolated linearly. </summary>
        internal Color ColorOf(double value)
        {
            if (double.IsNaN(value)) { return Color.Transparent; }
            var stops = new List<KeyValuePair<double, Color>> { new KeyValuePair<double, Color>(range.Minimum, LowColor) };
            stops.AddRange(ColorMap.OrderBy(e => e.Value).Select(e => new KeyValuePair<double, Color>(e.Value, e.Color)));
            stops.Add(new KeyValuePair<double, Color>(range.Maximum, HighColor));
            if (value <= stops[0].Key) { return stops[0].Value; }
            for (int i = 1; i < stops.Count; i++)
            {
                if (value <= stops[i].Key)
                {
                    double span = stops[i].Key - stops[i - 1].Key;
                    double f = span <= 0 ? 1 : (value - stops[i - 1].Key) / span;
                    var a = stops[i - 1].Value; var b = stops[i].Value;
                    return Color.FromArgb((int)(a.A + f * (b.A - a.A)), (int)(a.R + f * (b.R - a.R)), (int)(a.G + f * (b.G - a.G)), (int)(a.B + f * (b.B - a.B)));
                }
            }
            return stops[stops.Count - 1].Value;
        }
    }

    public class IntensityPlot : Plot
    {
        private double[,] data = new double[0, 0];

        public IntensityXAxis XAxis { get; set; }

        public IntensityYAxis YAxis { get; set; }

        public ColorScale ColorScale { get; set; }

        internal double DefaultXStart { get; set; }

        internal double DefaultXIncrement { get; set; } = 1;

        internal double DefaultYStart { get; set; }

        internal double DefaultYIncrement { get; set; } = 1;

        /// <summary> Plots zData[i, j] at x = xStart + i * xIncrement, y = yStart + j * yIncrement. </summary>
        public void Plot(double[,] zData, double xStart, double xIncrement, double yStart, double yIncrement)
        {
            DefaultXStart = xStart; DefaultXIncrement = xIncrement; DefaultYStart = yStart; DefaultYIncrement = yIncrement;
            data = (double[,])(zData ?? throw new ArgumentNullException("zData")).Clone();
            OnChanged();
        }

        public override void ClearData() { data = new double[0, 0]; OnChanged(); }

        internal double[,] Data { get { return data; } }
    }
}
