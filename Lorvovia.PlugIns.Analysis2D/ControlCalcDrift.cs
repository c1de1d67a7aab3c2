using System;
using System.Windows.Forms;

using Lorvovia.Metric;

namespace Lorvovia.PlugIns.Analysis2D
{
    /// <summary>
    /// Shows the shift found by a cross-correlation of two maps and the drift it means (velocity and bearing,
    /// from the time between the two maps); the pixel offsets can be edited, and the drift vector pushed
    /// to the drift correction.
    /// </summary>
    public class ControlCalcDrift : ControlParameters
    {
        public delegate void PushVectorHandler(double magnitude, double bearing);
        public event PushVectorHandler PushVectorEvent;

        private Label m_lblOffset = new Label();
        private NumericUpDown m_nudOffsetX = new NumericUpDown();
        private NumericUpDown m_nudOffsetY = new NumericUpDown();
        private Label m_lblDrift = new Label();
        private Button m_btnPush = new Button();

        /// <summary>
        /// The value is a rate per minute, because of DenomMetric.
        /// </summary>
        private DataValue m_velocity = new DataValue("0 nm/min", double.NegativeInfinity, double.PositiveInfinity) { DenomMetric = Lorvovia.Metric.Metric.minutes };
        private DataValue m_bearing = new DataValue("0 deg", double.NegativeInfinity, double.PositiveInfinity);

        public ControlCalcDrift()
        {
            BackColor = System.Drawing.Color.White;
            m_lblOffset.Text = "Offset X, Y (px)";
            m_lblOffset.SetBounds(3, 0, 200, 13);
            int x = 3;
            foreach (NumericUpDown nud in new[] { m_nudOffsetX, m_nudOffsetY })
            {
                // Assigning OffsetX or OffsetY outside ±100000 makes NumericUpDown throw
                // ArgumentOutOfRangeException.
                nud.Minimum = -100000;
                nud.Maximum = 100000;
                nud.SetBounds(x, 16, 80, 20);
                // Each change of an offset, including one made by SetCorrelateData, fires an
                // update of the parameters.
                nud.ValueChanged += (s, e) => FireUpdateParameters();
                x += 86;
            }
            m_lblDrift.SetBounds(180, 18, 420, 13);
            m_btnPush.Text = "Push drift vector";
            m_btnPush.SetBounds(610, 14, 110, 23);
            // The push sends the speed in micrometres per second and the bearing in degrees.
            m_btnPush.Click += (s, e) => PushVectorEvent?.Invoke(VelocityUmPerSec, m_bearing.Value);
            Controls.AddRange(new Control[] { m_lblOffset, m_nudOffsetX, m_nudOffsetY, m_lblDrift, m_btnPush });
            Size = new System.Drawing.Size(730, 45);
        }

        public double OffsetX
        {
            get { return (double)m_nudOffsetX.Value; }
            set { m_nudOffsetX.Value = (decimal)value; }
        }

        public double OffsetY
        {
            get { return (double)m_nudOffsetY.Value; }
            set { m_nudOffsetY.Value = (decimal)value; }
        }

        /// <summary>
        /// The drift speed (the value in metres per minute).
        /// </summary>
        public DataValue Velocity { get { return m_velocity; } }

        /// <summary>
        /// The drift direction in degrees, counter-clockwise from +X.
        /// </summary>
        public DataValue Bearing { get { return m_bearing; } }

        /// <summary>
        /// A value of 1e-9 per minute gives 1e-3 in micro and then 1.667e-5 per second.
        /// </summary>
        private double VelocityUmPerSec { get { return DataValue.Convert(m_velocity.Value, Prefix.micro) / 60.0; } }

        /// <summary>
        /// Takes the offsets of a cross-correlation that has run, and the drift between its two maps.
        /// </summary>
        public void SetCorrelateData(PlugInCrossCorrelate plugIn)
        {
            // With no plug-in, the offsets reset to zero and the label clears, but Velocity and
            // Bearing keep their last values.
            if (plugIn == null)
            {
                OffsetX = OffsetY = 0;
                m_lblDrift.Text = "";
                return;
            }
            OffsetX = plugIn.OffsetXPx;
            OffsetY = plugIn.OffsetYPx;

            // The plug-in must have at least two inputs, and both must be PlugInData2D; a cast
            // fails otherwise.
            PlugInData2D a = (PlugInData2D)plugIn.Input[0], b = (PlugInData2D)plugIn.Input[1];
            Prefix xy = DataUnit.GetPrefix(a.MetricX);
            double dx = DataValue.Convert(plugIn.OffsetX, Prefix.NONE, xy);
            double dy = DataValue.Convert(plugIn.OffsetY, Prefix.NONE, xy);
            // Time runs from map A to map B. If both share a timestamp, the velocity divides by
            // zero and comes out infinite, or NaN when there is no shift. If B precedes A, the
            // velocity is negative.
            double minutes = (b.TimeStamp - a.TimeStamp).TotalMinutes;

            m_velocity.Value = Math.Sqrt(dx * dx + dy * dy) / minutes;
            // Atan2 gives -180 to 180 degrees; dx = 1 with dy = 1 gives 45.
            m_bearing.Value = Math.Atan2(dy, dx) * 180.0 / Math.PI;
            // Argument {4}, the X metric of map A, labels both offsets.
            m_lblDrift.Text = string.Format("dx {0:0.###} {4}, dy {1:0.###} {4}, drift {2:0.###} nm/min at {3:0.#} deg",
                plugIn.OffsetX, plugIn.OffsetY, DataValue.Convert(m_velocity.Value, Prefix.nano), m_bearing.Value, a.MetricX);
        }
    }

    /// <summary>
    /// Parameters of the image ratio: the offset of image B (from a cross-correlation or by hand), inversion and scale.
    /// </summary>
    public class ControlRatio : ControlCalcDrift
    {
        private CheckBox m_cbInvert = new CheckBox();
        private Label m_lblScale = new Label();
        private NumericUpDown m_nudScale = new NumericUpDown();

        public ControlRatio()
        {
            m_cbInvert.Text = "Invert (B / A)";
            // The controls sit in a second row below the 45-pixel row of the base class, which is
            // why Height grows to 70.
            m_cbInvert.SetBounds(3, 44, 120, 20);
            m_lblScale.Text = "Scale";
            m_lblScale.SetBounds(130, 47, 40, 13);
            m_nudScale.DecimalPlaces = 3;
            m_nudScale.Minimum = -1000000;
            m_nudScale.Maximum = 1000000;
            // A scale of 1 leaves the ratio unscaled.
            m_nudScale.Value = 1;
            m_nudScale.SetBounds(175, 44, 90, 20);
            m_cbInvert.CheckedChanged += (s, e) => FireUpdateParameters();
            m_nudScale.ValueChanged += (s, e) => FireUpdateParameters();
            Controls.AddRange(new Control[] { m_cbInvert, m_lblScale, m_nudScale });
            Height = 70;
        }

        public bool Invert
        {
            get { return m_cbInvert.Checked; }
            set { m_cbInvert.Checked = value; }
        }

        public double Scale
        {
            get { return (double)m_nudScale.Value; }
            set { m_nudScale.Value = (decimal)value; }
        }
    }

    /// <summary>
    /// The view of the image amplitude, phase and subtraction: they take no parameters of their own.
    /// </summary>
    public class ControlPhase : ControlParameters
    {
        public delegate void PushVectorHandler(double magnitude, double bearing);
        public event PushVectorHandler PushVectorEvent;

        public ControlPhase()
        {
            BackColor = System.Drawing.Color.White;
            Size = new System.Drawing.Size(730, 10);
        }
    }
}
