/*
 * Wraps three numeric input boxes and six result readouts behind properties. An edit to any input
 * box calls FireUpdateParameters, so the owner can re-read Averages, ExclusionWidth and FitWidth.
 * Results flow the other way: the owner sets them and they are shown as text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlSnapIn : ControlParameters {
        public ControlSnapIn() {
            InitializeComponent();

            // These handlers are hooked after InitializeComponent because the boxes only exist
            // once it has run.
            m_tbAverages.ValueUpdated += m_tbAverages_ValueUpdated;
            m_tbExclusionWidth.ValueUpdated += m_tbExclusionWidth_ValueUpdated;
            m_tbFitWidth.ValueUpdated += m_tbFitWidth_ValueUpdated;
        }

        private void ControlSnapIn_Load(object sender, EventArgs e) {
            this.Focus();
        }

        public int Averages {
            set { m_tbAverages.Value = value; }
            // The box holds a double, and Math.Round rounds halves to even, so 2.5 gives 2 and 3.5
            // gives 4.
            get { return (int)Math.Round(m_tbAverages.Value); }
        }
        public double ExclusionWidth {
            set { m_tbExclusionWidth.Value = value; }
            get { return m_tbExclusionWidth.Value; }
        }
        public double FitWidth {
            set { m_tbFitWidth.Value = value; }
            get { return m_tbFitWidth.Value; }
        }
        public double Average {
            // The field keeps full precision for the getter while the box shows six significant
            // digits, so 0.123456789 displays as 0.123457. The other five result properties work
            // the same way.
            set { m_average = value; m_tbAverage.Text = value.ToString("G6"); }
            get { return m_average; }
        }
        private double m_average;
        public double StandardDeviation {
            set { m_standarddeviation = value; m_tbStandardDeviation.Text = value.ToString("G6"); }
            get { return m_standarddeviation; }
        }
        private double m_standarddeviation;
        public double SlopeLeftAverage {
            set { m_slopeleftaverage = value; m_tbSlopeLeftAverage.Text = value.ToString("G6"); }
            get { return m_slopeleftaverage; }
        }
        private double m_slopeleftaverage;
        public double SlopeLeftStdDev {
            set { m_slopeleftstddev = value; m_tbSlopeLeftStdDev.Text = value.ToString("G6"); }
            get { return m_slopeleftstddev; }
        }
        private double m_slopeleftstddev;
        public double SlopeRightAverage {
            set { m_sloperightaverage = value; m_tbSlopeRightAverage.Text = value.ToString("G6"); }
            get { return m_sloperightaverage; }
        }
        private double m_sloperightaverage;
        public double SlopeRightStdDev {
            set { m_sloperightstddev = value; m_tbSlopeRightStdDev.Text = value.ToString("G6"); }
            get { return m_sloperightstddev; }
        }
        private double m_sloperightstddev;

        public Metric.DataUnit XUnits {
            // Both width boxes take the same x units. The getter reads only the exclusion box, so
            // the two boxes match only when set through this property.
            set { m_tbExclusionWidth.Units = value; m_tbFitWidth.Units = value; }
            get { return m_tbExclusionWidth.Units; }
        }

        /// <summary>
        /// This property is not tied to any control in this class; it only stores what the caller
        /// sets.
        /// </summary>
        public Metric.DataUnit YUnits { set; get; }

        private void m_tbAverages_ValueUpdated() { FireUpdateParameters(); }
        private void m_tbExclusionWidth_ValueUpdated() { FireUpdateParameters(); }
        private void m_tbFitWidth_ValueUpdated() { FireUpdateParameters(); }
    }
}
