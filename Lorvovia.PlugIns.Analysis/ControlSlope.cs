/*
 * Parameter panel for a slope analysis. The user picks an x range in two unit-aware boxes and sets
 * two checkboxes, and the panel shows a computed average and standard deviation. Changes to the
 * range or to the fit checkbox call the base class's FireUpdateParameters. The inverse checkbox
 * raises SlopeInverseCal instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlSlope : ControlParameters {
        public ControlSlope(Metric.DataUnit xUnits, Metric.DataUnit yUnits) {
            InitializeComponent();
            m_tbRangeMin.Units = xUnits;
            m_tbRangeMax.Units = xUnits;

            // The handlers are subscribed after Units is assigned, so the unit setup itself never
            // reaches FireUpdateParameters through them.
            m_tbRangeMin.ValueUpdated += m_tbRangeMin_ValueUpdated;
            m_tbRangeMax.ValueUpdated += m_tbRangeMax_ValueUpdated;
        }

        private void ControlSlope_Load(object sender, EventArgs e) {
            this.Focus();
        }

        // the select range in the data's x numbers; the boxes hold it in SI
        public double RangeMin {
            // The setter converts from no prefix to the box's prefix, and the getter converts back
            // using that same prefix, so callers always work without a prefix.
            set { m_tbRangeMin.Value = Metric.DataValue.Convert(value, Metric.Prefix.None, m_tbRangeMin.Units.Prefix); }
            get { return Metric.DataValue.Convert(m_tbRangeMin.Value, m_tbRangeMin.Units.Prefix); }
        }
        public double RangeMax {
            set { m_tbRangeMax.Value = Metric.DataValue.Convert(value, Metric.Prefix.None, m_tbRangeMax.Units.Prefix); }
            get { return Metric.DataValue.Convert(m_tbRangeMax.Value, m_tbRangeMax.Units.Prefix); }
        }
        public double Average {
            // The exact value is kept in the field, while the box shows only G6. For example,
            // 0.123456789 is shown as 0.123457, so read the property, not the text.
            set { m_average = value; m_tbAverage.Text = value.ToString("G6"); }
            get { return m_average; }
        }
        private double m_average;
        public double StandardDeviation {
            set { m_standarddeviation = value; m_tbStandardDeviation.Text = value.ToString("G6"); }
            get { return m_standarddeviation; }
        }
        private double m_standarddeviation;
        public bool FitPointsToLine {
            set { m_cbFitPointsToLine.Checked = value; }
            get { return m_cbFitPointsToLine.Checked; }
        }
        public bool SlopeInverse {
            set { m_cbSlopeInverse.Checked = value; }
            get { return m_cbSlopeInverse.Checked; }
        }

        public delegate void SlopeInverseHandler(ControlParameters sender);

        /// <summary>
        /// Occurs when the user switches between the slope and its inverse.
        /// </summary>
        public event SlopeInverseHandler SlopeInverseCal;

        private void m_tbRangeMin_ValueUpdated() { FireUpdateParameters(); }
        private void m_tbRangeMax_ValueUpdated() { FireUpdateParameters(); }
        private void m_cbFitPointsToLine_CheckedChanged(object sender, EventArgs e) { FireUpdateParameters(); }
        /// <summary>
        /// The null-conditional call lets the checkbox toggle safely when nothing is subscribed.
        /// </summary>
        private void m_cbSlopeInverse_CheckedChanged(object sender, EventArgs e) { SlopeInverseCal?.Invoke(this); }
    }
}
