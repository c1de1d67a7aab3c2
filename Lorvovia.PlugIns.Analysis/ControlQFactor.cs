/*
 * A units-aware parameter panel for a Q factor analysis: two DataTextBox fields set a search
 * window center and width, and four labels show peak and Q factor averages and standard deviations
 * that the caller assigns through properties. Edits in either box call FireUpdateParameters on the
 * ControlParameters base, and the export button raises SaveCal. The x unit held in m_xUnits scales
 * Width and Center and labels the peak values.
 */
using System;
using System.Windows.Forms;
using Lorvovia.Metric;

namespace Lorvovia.PlugIns.Analysis
{
	public partial class ControlQFactor : ControlParameters
	{
        /// <summary>
        /// Backing values for the four result labels; each setter below stores its value and then
        /// rewrites the label text.
        /// </summary>
        private DataValue m_average = new DataValue("0", -999999999D, 999999999D);
        private DataValue m_stdDev = new DataValue("0", -999999999D, 999999999D);
        private DataValue m_average_q = new DataValue("0", -999999999D, 999999999D);
        private DataValue m_stdDev_q = new DataValue("0", -999999999D, 999999999D);
        private bool m_editedPercent;
        private bool m_mapMode;
        /// <summary>
        /// Its Prefix is the display scale that Width and Center convert from and to.
        /// </summary>
        private DataUnit m_xUnits = new DataUnit(Metric.Metric.Length);

        public delegate void SaveHandler(ControlParameters sender);
        public event SaveHandler SaveCal;

		public ControlQFactor()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
            m_average.SignificantDigits = 4;
            m_stdDev.SignificantDigits = 4;
            // The Q values get no units or significant digits here, so they keep whatever the
            // DataValue constructor set.
            m_average.Units = m_stdDev.Units = m_xUnits;
            m_tbWidth.ValueUpdated += new ValueUpdatedHandler(m_tbwinWidth_ValueUpdated);
            m_tbCenter.ValueUpdated += new ValueUpdatedHandler(m_tbwinCenter_ValueUpdated);
        }

		public double Width
		{
            // Converts the box value from the display prefix to Prefix.One, so callers read
            // unscaled numbers; the setter runs the reverse conversion before filling the box.
            get { return DataValue.Convert(m_tbWidth.Value, m_xUnits.Prefix, Prefix.One); }
            set { m_tbWidth.Value = DataValue.Convert(value, Prefix.One, m_xUnits.Prefix); }
		}

		public double Center
		{
			get { return DataValue.Convert(m_tbCenter.Value, m_xUnits.Prefix, Prefix.One); }
            set { m_tbCenter.Value = DataValue.Convert(value, Prefix.One, m_xUnits.Prefix); }
		}

        public DataUnit XUnits
        {
            set
            {
                // Replaces the unit and pushes it to both boxes and the two peak values; the Q
                // values are left alone.
                m_xUnits = new DataUnit(value);
                m_tbWidth.Units = m_xUnits;
                m_tbCenter.Units = m_xUnits;
                m_average.Units = m_xUnits;
                m_stdDev.Units = m_xUnits;
            }
        }

        public Metric.Metric XMetric
        {
            get { return m_xUnits.Metric; }
            set
            {
                // Each box gets UpdateValue after its metric changes so it redisplays under the
                // new metric; m_average and m_stdDev are not updated here.
                m_xUnits.Metric = value;
                m_tbWidth.Metric = value;
                m_tbWidth.UpdateValue();
                m_tbCenter.Metric = value;
                m_tbCenter.UpdateValue();
            }
        }

        public Prefix XPrefix
        {
            get { return m_xUnits.Prefix; }
            set
            {
                m_xUnits.Prefix = value;
                m_tbWidth.Prefix = value;
                m_tbWidth.UpdateValue();
                m_tbCenter.Prefix = value;
                m_tbCenter.UpdateValue();
            }
        }

        public double Average
        {
            get { return m_average.Value; }
            set
            {
                m_average.Value = value;
                // Peak values use ScientificString while the Q values below use PrettyString.
                m_lblAverage.Text = m_average.ScientificString;
            }
        }

        public double StandardDeviation
        {
            get { return m_stdDev.Value; }
            set
            {
                m_stdDev.Value = value;
                m_lblStandardDeviation.Text = m_stdDev.ScientificString;
            }
        }

        public double Average_Q
        {
            get { return m_average_q.Value; }
            set
            {
                m_average_q.Value = value;
                m_lblAve_Q.Text = m_average_q.PrettyString;
            }
        }

        public double StandardDeviation_Q
        {
            get { return m_stdDev_q.Value; }
            set
            {
                m_stdDev_q.Value = value;
                m_lblSD_Q.Text = m_stdDev_q.PrettyString;
            }
        }

        public bool EditedPercent { get { return m_editedPercent; } set { m_editedPercent = value; } }

        private void m_tbwinWidth_ValueUpdated()
        {
            FireUpdateParameters();
        }

        private void m_tbwinCenter_ValueUpdated()
        {
            FireUpdateParameters();
        }

        private void m_cbPeakSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            FireUpdateParameters();
        }

        private void m_cbSameSettingsForAllInputs_CheckedChanged(object sender, EventArgs e)
        {
            FireUpdateParameters();
        }

        private void m_btnSave_Pressed(object sender, EventArgs e)
        {
            // The event fires only when something is subscribed, with this panel as sender;
            // writing the file is left to the subscriber.
            if (SaveCal != null) SaveCal(this);
        }
	}
}
