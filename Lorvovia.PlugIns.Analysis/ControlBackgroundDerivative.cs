/*
 * Provides a WinForms parameter panel for a background-derivative step with two thresholds, an
 * output name and a "make a copy" option. Each threshold pairs a track bar with a DataTextBox, and
 * the handlers keep the two in step. Set1stControlLimits and Set2ndControlLimits set the text box
 * range from the data and turn syncing on. Until one of them runs, moving either control changes
 * nothing else. After syncing is on, edits to the name, the check box or a threshold call
 * FireUpdateParameters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Lorvovia.Metric;

namespace Lorvovia.PlugIns.Analysis {
	public class ControlBackgroundDerivative : ControlParameters {
		/// <summary>
		/// False until a Set*ControlLimits call. The ValueUpdated handlers also clear it while they
		/// move a track bar, so a nested ValueUpdated call returns at once.
		/// </summary>
		private bool allowThresholdUpdates;

		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private Label label1;
		private TrackBar track1stThreshold;
		private Label lblName;
		private TextBox tbName;
		private CheckBox cbMakeCopy;
		private DataTextBox tb1stThreshold;
		private Label label2;
		private TrackBar track2ndThreshold;
		private DataTextBox tb2ndThreshold;

		#region Properties ---------------------------------------------------------------------------------

		public string OutputName {
			get { return tbName.Text; }
			set { tbName.Text = value; }
		}

		/// <summary>
		/// Checking "Make a copy" means the result is not overwritten; the name box is enabled only
		/// in that case.
		/// </summary>
		public bool Overwrite { get { return !cbMakeCopy.Checked; } }
		public DataValue FirstThreshold { get { return tb1stThreshold.DataValue.Clone(); } }
		public DataValue SecondThreshold { get { return tb2ndThreshold.DataValue.Clone(); } }


		#endregion



        public ControlBackgroundDerivative() {
            InitializeComponent();
        }

		/// <summary>
		/// Range runs from the data minimum, raised to 0 if negative, to the data maximum. Both
		/// ends are converted from no prefix to the prefix read from units. The value and the track
		/// bar are then reset to the bottom of the range.
		/// </summary>
		public void Set1stControlLimits(double[] data, string units) {
			string m_units = units;
			double minV = double.PositiveInfinity, maxV = double.NegativeInfinity;
			for (int i = 0; i < data.Length; i++) {
				if (data[i] < minV) minV = data[i];
				if (data[i] > maxV) maxV = data[i];
			}
			minV = minV < 0 ? 0 : minV;

			tb1stThreshold.Units.Metric = DataUnit.GetMetric(m_units);
			tb1stThreshold.Units.Prefix = DataUnit.GetPrefix(m_units);
			tb1stThreshold.RangeMin = DataValue.Convert(minV, Prefix.None, DataUnit.GetPrefix(m_units));
			tb1stThreshold.RangeMax = DataValue.Convert(maxV, Prefix.None, DataUnit.GetPrefix(m_units));
			tb1stThreshold.Value = tb1stThreshold.RangeMin;
			track1stThreshold.Value = track1stThreshold.Minimum;
			allowThresholdUpdates = true;
		}

		public void Set2ndControlLimits(double[] data, string units) {
			string m_units = units;
			double minV = double.PositiveInfinity, maxV = double.NegativeInfinity;
			for (int i = 0; i < data.Length; i++) {
				if (data[i] < minV) minV = data[i];
				if (data[i] > maxV) maxV = data[i];
			}
			minV = minV < 0 ? 0 : minV;

			tb2ndThreshold.Units.Metric = DataUnit.GetMetric(m_units);
			tb2ndThreshold.Units.Prefix = DataUnit.GetPrefix(m_units);
			tb2ndThreshold.RangeMin = DataValue.Convert(minV, Prefix.None, DataUnit.GetPrefix(m_units));
			tb2ndThreshold.RangeMax = DataValue.Convert(maxV, Prefix.None, DataUnit.GetPrefix(m_units));
			tb2ndThreshold.Value = tb2ndThreshold.RangeMin;
			track2ndThreshold.Value = track2ndThreshold.Minimum;
			allowThresholdUpdates = true;
		}

		private void track1stThreshold_Scroll(object sender, EventArgs e) {
			if (!allowThresholdUpdates) return;
			double rangeMin = tb1stThreshold.RangeMin;
			double rangeMax = tb1stThreshold.RangeMax;

			// Maps the tick linearly onto the text box range. With ticks 1..32 and range 0..100,
			// tick 17 gives 16/31 ≈ 0.516, so the value is 51.6.
			double scroll = Math.Min(1, Math.Max(0, ((double)track1stThreshold.Value - (double)track1stThreshold.Minimum) / ((double)track1stThreshold.Maximum - (double)track1stThreshold.Minimum)));
			double m_actual = rangeMin + scroll * (rangeMax - rangeMin);
			tb1stThreshold.Value = m_actual;
		}

		private void track2ndThreshold_Scroll(object sender, EventArgs e) {
			if (!allowThresholdUpdates) return;
			double rangeMin = tb2ndThreshold.RangeMin;
			double rangeMax = tb2ndThreshold.RangeMax;

			double scroll = Math.Min(1, Math.Max(0, ((double)track2ndThreshold.Value - (double)track2ndThreshold.Minimum) / ((double)track2ndThreshold.Maximum - (double)track2ndThreshold.Minimum)));
			double m_actual = rangeMin + scroll * (rangeMax - rangeMin);
			tb2ndThreshold.Value = m_actual;
		}

		/// <summary>
		/// Inverse of the scroll mapping, rounded to a whole tick and clamped. Value 25 in range
		/// 0..100 gives 0.25, and 1 + 0.25 × 31 = 8.75, which rounds to tick 9.
		/// </summary>
		private void tb1stThreshold_ValueUpdated() {
			if (!allowThresholdUpdates) return;
			allowThresholdUpdates = false;
			try {
				double val = tb1stThreshold.Value, min = tb1stThreshold.RangeMin, max = tb1stThreshold.RangeMax, valPercent;
				valPercent = Math.Min(1, Math.Max(0, (val - min) / (max - min)));
				double factorOfTicks = Math.Round(track1stThreshold.Minimum + valPercent * (track1stThreshold.Maximum - track1stThreshold.Minimum));
				int tickOfTrackBar = (int)Math.Min(track1stThreshold.Maximum, Math.Max(track1stThreshold.Minimum, factorOfTicks));
				track1stThreshold.Value = tickOfTrackBar;
			}
			finally {
				allowThresholdUpdates = true;
			}
			// Runs after the finally block has restored the flag, so the update is raised only
			// when the track bar has been moved without a nested re-entry.
			FireUpdateParameters();
		}

		private void tb2ndThreshold_ValueUpdated() {
			if (!allowThresholdUpdates) return;
			allowThresholdUpdates = false;
			try {
				double val = tb2ndThreshold.Value, min = tb2ndThreshold.RangeMin, max = tb2ndThreshold.RangeMax, valPercent;
				valPercent = Math.Min(1, Math.Max(0, (val - min) / (max - min)));
				double factorOfTicks = Math.Round(track2ndThreshold.Minimum + valPercent * (track2ndThreshold.Maximum - track2ndThreshold.Minimum));
				int tickOfTrackBar = (int)Math.Min(track2ndThreshold.Maximum, Math.Max(track2ndThreshold.Minimum, factorOfTicks));
				track2ndThreshold.Value = tickOfTrackBar;
			}
			finally {
				allowThresholdUpdates = true;
			}
			FireUpdateParameters();
		}

		private void tbName_TextChanged(object sender, EventArgs e) {
			FireUpdateParameters();
		}

		private void cbMakeCopy_CheckedChanged(object sender, EventArgs e) {
			if (cbMakeCopy.Checked) tbName.Enabled = true;
			else tbName.Enabled = false;
			FireUpdateParameters();
		}

		private void ControlBackgroundThreshold_Load(object sender, EventArgs e) {
			this.Focus();
		}

		/// <summary>
		/// In data chain mode, the output name and copy option are hidden, leaving only the
		/// thresholds.
		/// </summary>
		public override bool DataChainMode {
			get {
				return base.DataChainMode;
			}
			set {
				base.DataChainMode = value;
				lblName.Visible = !value;
				tbName.Visible = !value;
				cbMakeCopy.Visible = !value;
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// The designer defaults set ticks 1..32 and a value of 10 in range 1..512 for both
		/// thresholds. The Set*ControlLimits calls replace that range and value.
		/// </summary>
		private void InitializeComponent() {
			DataValue dataValue2nd = new DataValue();
			DataUnit denomUnit2nd = new DataUnit();
			DataUnit unit2nd = new DataUnit();
			DataValue dataValue1st = new DataValue();
			DataUnit denomUnit1st = new DataUnit();
			DataUnit unit1st = new DataUnit();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.tb2ndThreshold = new DataTextBox();
			this.track2ndThreshold = new TrackBar();
			this.label1 = new Label();
			this.track1stThreshold = new TrackBar();
			this.lblName = new Label();
			this.tbName = new TextBox();
			this.cbMakeCopy = new CheckBox();
			this.tb1stThreshold = new DataTextBox();
			this.label2 = new Label();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tb2ndThreshold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.track2ndThreshold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.track1stThreshold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb1stThreshold)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.tb2ndThreshold, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.track2ndThreshold, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.track1stThreshold, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblName, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.tbName, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.cbMakeCopy, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.tb1stThreshold, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
			this.tableLayoutPanel1.Location = new Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.Size = new Size(622, 69);
			this.tableLayoutPanel1.TabIndex = 15;
			// 
			// tb2ndThreshold
			// 
			denomUnit2nd.Metric = Lorvovia.Metric.Metric.None;
			denomUnit2nd.Prefix = Prefix.None;
			dataValue2nd.DenomUnits = denomUnit2nd;
			dataValue2nd.RangeMax = 512D;
			dataValue2nd.RangeMin = 1D;
			dataValue2nd.ShowAllSigDigits = false;
			dataValue2nd.SignificantDigits = 3;
			unit2nd.Metric = Lorvovia.Metric.Metric.None;
			unit2nd.Prefix = Prefix.None;
			dataValue2nd.Units = unit2nd;
			dataValue2nd.Value = 10D;
			this.tb2ndThreshold.DataValue = dataValue2nd;
			this.tb2ndThreshold.Dock = DockStyle.Top;
			this.tb2ndThreshold.IncrementBehavior = DataTextBox.IncrementType.PercentValue;
			this.tb2ndThreshold.IncrementMin = 0D;
			this.tb2ndThreshold.IncrementPercent = 1D;
			this.tb2ndThreshold.Location = new Point(153, 46);
			this.tb2ndThreshold.Name = "tb2ndThreshold";
			this.tb2ndThreshold.PrefixRange = null;
			this.tb2ndThreshold.Size = new Size(144, 20);
			this.tb2ndThreshold.TabIndex = 19;
			this.tb2ndThreshold.ValueUpdated += new ValueUpdatedHandler(this.tb2ndThreshold_ValueUpdated);
			// 
			// track2ndThreshold
			// 
			this.track2ndThreshold.Dock = DockStyle.Top;
			this.track2ndThreshold.LargeChange = 6;
			this.track2ndThreshold.Location = new Point(153, 16);
			this.track2ndThreshold.Maximum = 32;
			this.track2ndThreshold.Minimum = 1;
			this.track2ndThreshold.Name = "track2ndThreshold";
			this.track2ndThreshold.Size = new Size(144, 24);
			this.track2ndThreshold.TabIndex = 18;
			this.track2ndThreshold.TickFrequency = 4;
			this.track2ndThreshold.Value = 1;
			this.track2ndThreshold.Scroll += new EventHandler(this.track2ndThreshold_Scroll);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(126, 13);
			this.label1.TabIndex = 10;
			this.label1.Text = "Threshold (1st derivative)";
			// 
			// track1stThreshold
			// 
			this.track1stThreshold.Dock = DockStyle.Top;
			this.track1stThreshold.LargeChange = 6;
			this.track1stThreshold.Location = new Point(3, 16);
			this.track1stThreshold.Maximum = 32;
			this.track1stThreshold.Minimum = 1;
			this.track1stThreshold.Name = "track1stThreshold";
			this.track1stThreshold.Size = new Size(144, 24);
			this.track1stThreshold.TabIndex = 16;
			this.track1stThreshold.TickFrequency = 4;
			this.track1stThreshold.Value = 1;
			this.track1stThreshold.Scroll += new EventHandler(this.track1stThreshold_Scroll);
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new Point(323, 0);
			this.lblName.Name = "lblName";
			this.lblName.Size = new Size(68, 13);
			this.lblName.TabIndex = 12;
			this.lblName.Text = "Output name";
			// 
			// tbName
			// 
			this.tbName.Enabled = false;
			this.tbName.Location = new Point(323, 16);
			this.tbName.Name = "tbName";
			this.tbName.Size = new Size(200, 20);
			this.tbName.TabIndex = 9;
			this.tbName.TextChanged += new EventHandler(this.tbName_TextChanged);
			// 
			// cbMakeCopy
			// 
			this.cbMakeCopy.AutoSize = true;
			this.cbMakeCopy.Location = new Point(529, 18);
			this.cbMakeCopy.Margin = new Padding(3, 5, 3, 3);
			this.cbMakeCopy.Name = "cbMakeCopy";
			this.cbMakeCopy.Size = new Size(88, 17);
			this.cbMakeCopy.TabIndex = 13;
			this.cbMakeCopy.Text = "Make a copy";
			this.cbMakeCopy.UseVisualStyleBackColor = true;
			this.cbMakeCopy.CheckedChanged += new EventHandler(this.cbMakeCopy_CheckedChanged);
			// 
			// tb1stThreshold
			// 
			denomUnit1st.Metric = Lorvovia.Metric.Metric.None;
			denomUnit1st.Prefix = Prefix.None;
			dataValue1st.DenomUnits = denomUnit1st;
			dataValue1st.RangeMax = 512D;
			dataValue1st.RangeMin = 1D;
			dataValue1st.ShowAllSigDigits = false;
			dataValue1st.SignificantDigits = 3;
			unit1st.Metric = Lorvovia.Metric.Metric.None;
			unit1st.Prefix = Prefix.None;
			dataValue1st.Units = unit1st;
			dataValue1st.Value = 10D;
			this.tb1stThreshold.DataValue = dataValue1st;
			this.tb1stThreshold.Dock = DockStyle.Top;
			this.tb1stThreshold.IncrementBehavior = DataTextBox.IncrementType.PercentValue;
			this.tb1stThreshold.IncrementMin = 0D;
			this.tb1stThreshold.IncrementPercent = 1D;
			this.tb1stThreshold.Location = new Point(3, 46);
			this.tb1stThreshold.Name = "tb1stThreshold";
			this.tb1stThreshold.PrefixRange = null;
			this.tb1stThreshold.Size = new Size(144, 20);
			this.tb1stThreshold.TabIndex = 11;
			this.tb1stThreshold.ValueUpdated += new ValueUpdatedHandler(this.tb1stThreshold_ValueUpdated);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(153, 0);
			this.label2.Name = "label2";
			this.label2.Size = new Size(130, 13);
			this.label2.TabIndex = 17;
			this.label2.Text = "Threshold (2nd derivative)";
			// 
			// ControlBackgroundDerivative
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ControlBackgroundDerivative";
			this.Size = new Size(625, 72);
			this.Load += new EventHandler(this.ControlBackgroundThreshold_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tb2ndThreshold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.track2ndThreshold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.track1stThreshold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb1stThreshold)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
    }
}
