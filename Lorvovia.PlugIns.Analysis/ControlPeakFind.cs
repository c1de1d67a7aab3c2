/*
 * Holds the peak-find settings behind typed properties that read and write the designer's
 * controls, and shows a computed average and standard deviation as formatted label text. The limit
 * and fit width sit in their text boxes in the current x-unit prefix and pass through
 * DataValue.Convert on each get and set. XUnits, XMetric and XPrefix push the x unit into both
 * text boxes. Each user edit in a text box, combo box or check box ends in FireUpdateParameters.
 * The enum properties cast combo-box indices directly, so the item order in the designer must
 * match the enum order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Lorvovia.Metric;

namespace Lorvovia.PlugIns.Analysis
{
	/// <summary>
	/// Controls access to peak find parameters.
	/// </summary>
	public partial class ControlPeakFind : ControlParameters
	{
		public ControlPeakFind()
		{
			this.InitializeComponent();
			m_average.SignificantDigits = 4;
			m_stdDev.SignificantDigits = 4;
			// Field initializers run before this body, so m_xUnits already exists here and both
			// result values take the length unit.
			m_average.Units = m_stdDev.Units = m_xUnits;
			m_tbLimit.ValueUpdated += new ValueUpdatedHandler(m_tbRangeLimit_ValueUpdated);
			m_tbFitWidth.ValueUpdated += new ValueUpdatedHandler(m_tbFitWidth_ValueUpdated);
		}
		/// <summary>
		/// Only stored and returned through EditedPercent; callers set and clear it.
		/// </summary>
		private bool m_editedPercent;
		private bool m_mapMode;
		private DataValue m_average = new DataValue("0", -999999999D, 999999999D);
		private DataValue m_stdDev = new DataValue("0", -999999999D, 999999999D);
		private DataUnit m_xUnits = new DataUnit(Metric.Metric.Length);

		#region Properties
		public override bool DataChainMode
		{
			get
			{
				return base.DataChainMode;
			}
			set
			{
				base.DataChainMode = value;
				// Outside chain mode the Misc and Peak groups show and scrolling is on; in chain
				// mode all three are off.
				m_gbMisc.Visible = !value;
				m_gbPeak.Visible = !value;
				this.AutoScroll = !value;
				if (!value)
				{
					m_gbPeak.Location = new Point(m_gbMisc.Left, m_gbPeak.Top);
					// Leaving chain mode always turns shared settings back on, which raises
					// CheckedChanged and so a parameter update.
					m_cbSameSettingsForAllInputs.Checked = true;
				}
				else
				{
					m_gbPeak.Location = new Point(m_gbMisc.Right + 5, m_gbPeak.Top);
				}
			}
		}
		public PlugInPeakFind.RangeMode RangeMode
		{
			get
			{
				// If no item has been selected, SelectedIndex is -1, and that value passes through
				// the cast unchanged.
				return (PlugInPeakFind.RangeMode)m_cbRangeMode.SelectedIndex;
			}
			set
			{
				m_cbRangeMode.SelectedIndex = (int)value;
				// Called here as well because setting SelectedIndex to its current value raises no
				// change event.
				UpdateLimitAccess();
			}
		}
		/// <summary>
		/// Holds the users input for limit
		/// </summary>		
		public double Limit
		{
			get
			{
				// The text box value is in the current x-unit prefix, while callers of Limit
				// always get and give unprefixed values.
				return DataValue.Convert(m_tbLimit.Value,
					m_xUnits.Prefix, Prefix.None);
			}
			set
			{
				m_tbLimit.Value = DataValue.Convert(value, Prefix.None,
					(Prefix)m_xUnits.Prefix);
			}
		}
		/// <summary>
		/// Holds the peak fit width
		/// </summary>		
		public double FitWidth
		{
			get
			{
				return DataValue.Convert(m_tbFitWidth.Value,
					m_xUnits.Prefix, Prefix.None);
			}
			set
			{
				m_tbFitWidth.Value = DataValue.Convert(value, Prefix.None,
					(Prefix)m_xUnits.Prefix);
			}
		}
		public PlugInPeakFind.PeakSelect PeakSelect
		{
			get
			{
				return (PlugInPeakFind.PeakSelect)m_cbPeakSelect.SelectedIndex;
			}
			set
			{
				m_cbPeakSelect.SelectedIndex = (int)value;
			}
		}
		public bool SameSettingsForAllInputs
		{
			get
			{
				return m_cbSameSettingsForAllInputs.Checked;
			}
			set
			{
				m_cbSameSettingsForAllInputs.Checked = value;
			}
		}
		public DataUnit XUnits
		{
			set
			{
				m_xUnits = new DataUnit(value);
				m_tbLimit.Units = m_xUnits;
				// The text is rebuilt from the numeric value and the new unit's string form so the
				// box shows the unit at once.
				m_tbLimit.Text = m_tbLimit.Value + " " + value.ToString();
				m_tbFitWidth.Units = m_xUnits;
				m_tbFitWidth.Text = m_tbFitWidth.Value + " " + value.ToString();
				m_average.Units = m_xUnits;
				m_stdDev.Units = m_xUnits;
			}
		}
		public Metric.Metric XMetric
		{
			get
			{
				return m_xUnits.Metric;
			}
			set
			{
				m_xUnits.Metric = value;
				m_tbLimit.Metric = value;
				m_tbLimit.UpdateValue();
				m_tbFitWidth.Metric = value;
				m_tbFitWidth.UpdateValue();
			}
		}
		public Prefix XPrefix
		{
			get
			{
				return m_xUnits.Prefix;
			}
			set
			{
				m_xUnits.Prefix = value;
				m_tbLimit.Prefix = value;
				m_tbLimit.UpdateValue();
				m_tbFitWidth.Prefix = value;
				m_tbFitWidth.UpdateValue();
			}
		}
		public double Average
		{
			set
			{
				m_average.Value = value;
				// The label shows the DataValue's formatted string, in the x units and to four
				// significant digits.
				m_lblAverage.Text = m_average.PrettyString;
			}
			get
			{
				return m_average.Value;
			}
		}
		public double StandardDeviation
		{
			set
			{
				m_stdDev.Value = value;
				m_lblStandardDeviation.Text = m_stdDev.PrettyString;
			}
			get
			{
				return m_stdDev.Value;
			}
		}
		/// <summary>
		/// (true) when the user had since edited boundaries, (false) otherwise
		/// keeps track of whether boundaries were changed since last update
		/// </summary>
		public bool EditedPercent
		{
			get
			{
				return m_editedPercent;
			}
			set
			{
				m_editedPercent = value;
			}
		}
		/// <summary>
		/// Switched between signal processing mode (MapMode = false) and 
		/// map display mode (MapMode = true)
		/// </summary>
		public bool MapMode
		{
			get
			{
				return m_mapMode;
			}
			set
			{
				m_mapMode = value;
				if (m_mapMode)
				{
					m_gbMisc.Enabled = false;
					// Index 4 is the extra "Show all peaks" item, which only signal processing
					// mode offers; the count checks keep it from being removed when absent or
					// added twice.
					if (m_cbPeakSelect.Items.Count > 4)
						m_cbPeakSelect.Items.Remove(m_cbPeakSelect.Items[4]);
				}
				else
				{
					m_gbMisc.Enabled = true;
					if (m_cbPeakSelect.Items.Count <= 4)
						m_cbPeakSelect.Items.Add("Show all peaks");
				}
			}
		}
		#endregion

		public void UpdateLimitAccess()
		{
			// the limit is not used when the full range is searched
			if (m_cbRangeMode.SelectedIndex == (int)PlugInPeakFind.RangeMode.FullRange)
			{
				m_tbLimit.Enabled = false;
				return;
			}
			m_tbLimit.Enabled = true;
		}

		#region Event Handlers
		void m_tbRangeLimit_ValueUpdated()
		{
			FireUpdateParameters();
		}
		void m_tbFitWidth_ValueUpdated()
		{
			FireUpdateParameters();
		}
		private void m_cbRangeMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			// When raised off the UI thread, the handler re-runs itself through Invoke on the
			// combo box's thread and returns, so the limit box is only touched on that thread.
			if (m_cbRangeMode.InvokeRequired)
			{
				EventHandler eh = new EventHandler(m_cbRangeMode_SelectedIndexChanged);
				m_cbRangeMode.Invoke(eh, new object[] { sender, e });
				return;
			}
			UpdateLimitAccess();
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
		#endregion
	}
}
