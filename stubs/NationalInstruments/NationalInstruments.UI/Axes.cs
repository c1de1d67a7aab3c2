// Stand-in for the axes of NI Measurement Studio graphs (NationalInstruments.UI.Axis, XAxis, YAxis,
// IntensityXAxis, IntensityYAxis, AxisDivisions): range, scaling mode, caption and divisions that the graph draws.
using System;
using System.Drawing;

namespace NationalInstruments.UI
{
    public class AxisDivisions
    {
        private readonly Axis axis;
        private double interval;
        private bool gridVisible;
        private FormatString labelFormat = new FormatString();

        internal AxisDivisions(Axis axis) { this.axis = axis; }

        /// <summary> Distance between divisions when AutoSpacing of the axis is off. </summary>
        public double Interval { get { return interval; } set { interval = value; axis.OnChanged(); } }

        public bool GridVisible { get { return gridVisible; } set { gridVisible = value; axis.OnChanged(); } }

        public FormatString LabelFormat { get { return labelFormat; } set { labelFormat = value ?? new FormatString(); axis.OnChanged(); } }
    }

    public abstract class Axis : GraphElement
    {
        private Range range = new Range(0, 10);
        private AxisMode mode = AxisMode.AutoScaleLoose;
        private string caption = string.Empty;
        private bool visible = true;
        private bool inverted;

        protected Axis()
        {
            MajorDivisions = new AxisDivisions(this);
            MinorDivisions = new AxisDivisions(this);
            CaptionVisible = true;
            AutoSpacing = true;
            BaseLineVisible = false;
            EndLabelsAlwaysVisible = true;
        }

        public Range Range
        {
            get { return range; }
            set
            {
                if (null == value) { throw new ArgumentNullException("value"); }
                SetRange(value);
            }
        }

        public AxisMode Mode { get { return mode; } set { mode = value; OnChanged(); } }

        public string Caption { get { return caption; } set { caption = value ?? string.Empty; OnChanged(); } }

        /// <summary> The caption, under the name the BroadbandFTIR document reads it by. </summary>
        public string Label { get { return Caption; } set { Caption = value; } }

        public Font CaptionFont { get; set; }

        public Color CaptionForeColor { get; set; }

        public bool CaptionVisible { get; set; }

        public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }

        public bool Inverted { get { return inverted; } set { inverted = value; OnChanged(); } }

        public bool AutoSpacing { get; set; }

        public bool BaseLineVisible { get; set; }

        public bool EndLabelsAlwaysVisible { get; set; }

        public AxisDivisions MajorDivisions { get; private set; }

        public AxisDivisions MinorDivisions { get; private set; }

        /// <summary> Sets the range without leaving the scaling mode (autoscaling and zoom use it). </summary>
        internal void SetRange(Range value)
        {
            if (value.Equals(range)) { return; }
            range = value;
            Owner?.AxisRangeChanged(this);
            OnChanged();
        }

        /// <summary> Where value lies along the axis, 0 at the start of the plot area and 1 at its end. </summary>
        internal double Fraction(double value)
        {
            double span = range.Maximum - range.Minimum;
            double f = span == 0 ? 0.5 : (value - range.Minimum) / span;
            return inverted ? 1 - f : f;
        }

        internal double ValueAt(double fraction)
        {
            if (inverted) { fraction = 1 - fraction; }
            return range.Minimum + fraction * (range.Maximum - range.Minimum);
        }
    }

    public class XAxis : Axis { }

    public class YAxis : Axis { }

    public class IntensityXAxis : Axis
    {
        public new IntensityAxisMode Mode { get { return (IntensityAxisMode)(int)base.Mode; } set { base.Mode = (AxisMode)(int)value; } }
    }

    public class IntensityYAxis : Axis
    {
        public new IntensityAxisMode Mode { get { return (IntensityAxisMode)(int)base.Mode; } set { base.Mode = (AxisMode)(int)value; } }
    }
}
