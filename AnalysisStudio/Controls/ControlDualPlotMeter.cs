/*
 * Hosts two National Instruments waveform graphs, one for a time-domain trace and one for a
 * frequency trace, each paired with a vertical bar meter, plus a gain track bar and a Reset
 * button. The constructor builds the child controls and sets default sampling values, and
 * LocalLoad then attaches the plots using those values, so callers must set HSSampleRateHz and
 * HSSampleSize between the two. PlotMeterData routes each array to one graph and sets that pane's
 * meter to the array's peak-to-peak amplitude. LayoutMode moves the two graphs within a two-by-two
 * table, either stacked or side by side.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using Lorvovia.Controls;

namespace AnalysisStudio.Controls
{
    /// <summary>
    /// Implements a control for viewing dual data channels on opposing x-axes in a two-pane layout
    /// </summary>
    public class ControlDualPlotMeter : UserControl
    {
        #region Enums

        /// <summary>
        /// Available channels selected for viewing on the meter
        /// </summary>
        public enum MeterChannel
        {
            /// <summary>
            /// Primary channel
            /// </summary>
            Channel1 = 0,

            /// <summary>
            /// Secondary channel with opposite horizontal axis
            /// </summary>
            Channel2
        }

        /// <summary>
        /// Determines layout of graphs within the control
        /// </summary>
        public enum ViewMode
        {
            /// <summary>
            /// Stack graph vertically (above/below)
            /// </summary>
            STACK_VERT = 0,

            /// <summary>
            /// Stack graph horizontally (left/right)
            /// </summary>
            STACK_HORZ = 1
        }

        #endregion

        #region Fields

        /// <summary>
        /// National Instruments plot 1
        /// </summary>
        private WaveformPlot m_ringPlot = new WaveformPlot();

        /// <summary>
        /// National Instruments plot 2
        /// </summary>
        private WaveformPlot m_fftPlot = new WaveformPlot();

        /// <summary>
        /// Current mode for laying out updates to the meter
        /// </summary>
        private ViewMode m_viewMode = ViewMode.STACK_HORZ;

        #endregion

        #region UIFastScanAxis Events

        /// <summary>
        /// Handler for changes of the visualization gain
        /// </summary>
        /// <param name="gain">Current gain value</param>
        public delegate void GainChangedHandler(double gain);
        /// <summary>
        /// Raised when the gain track bar is scrolled
        /// </summary>
        public event GainChangedHandler GainChanged;

        #endregion

        #region Constructor
        /// <summary>
        /// ControlDualPlotMeter
        /// </summary>
        public ControlDualPlotMeter()
        {
            // Runs first because every child control field is null until InitializeComponent
            // creates it.
            InitializeComponent();

            // Defaults are 12.5 MHz and 8192 samples; callers may overwrite them, but only values
            // present when LocalLoad runs reach the plots.
            HSSampleRateHz = 12.5e6;
            HSSampleSize = 8192;
            
            // Shows the CSV export button on both graphs.
            m_graphRing.ButtonExportToCSV.Visible = true;
            m_graphFFT.ButtonExportToCSV.Visible = true;

        }
        #endregion Constructor

        #region LocalLoad
        /// <summary>
        /// Loads the Analyze Fast Scan Axis UI
        /// </summary>
        public void LocalLoad()
        {
            // The result is in kHz (12.5e6 becomes 12500), so its reciprocal is milliseconds per
            // sample and matches the "Time (ms)" caption.
            double sampleRateHz = HSSampleRateHz / 1000.0;      // convert to kHz for UI

            m_ringPlot.HistoryCapacity = 32768;
            m_ringPlot.ClearData();
            m_ringPlot.LineColor = Color.DodgerBlue;
            m_ringPlot.Visible = true;
            m_ringPlot.YAxis = m_graphRing.YAxes[0];
            // At 12500 kHz each sample is 1/12500 = 0.00008 ms apart on the time axis.
            m_ringPlot.DefaultIncrement = 1 / sampleRateHz;
            m_graphRing.Plots.Add(m_ringPlot);

            m_graphRing.XAxes[0].Caption = "Time (ms)";
            m_graphRing.YAxes[0].Caption = "Deflection";

            m_fftPlot.HistoryCapacity = 32768;
            m_fftPlot.ClearData();
            m_fftPlot.LineColor = Color.Red;
            m_fftPlot.Visible = true;
            m_fftPlot.YAxis = m_graphFFT.YAxes[0];
            // Bin spacing is rate over sample count: 12500 / 8192 ≈ 1.526 kHz per point, matching
            // the "Frequency (kHz)" caption.
            m_fftPlot.DefaultIncrement = sampleRateHz / HSSampleSize;
            m_graphFFT.Plots.Add(m_fftPlot);

            m_graphFFT.XAxes[0].Caption = "Frequency (kHz)";
            m_graphFFT.YAxes[0].Caption = "Magnitude";

            // The designer stacks the graphs vertically; this reapplies the stored mode,
            // STACK_HORZ by default, so they end up side by side unless LayoutMode was set
            // earlier.
            LayoutMode = m_viewMode;
        }
        #endregion LocalLoad

        #region Gain

        /// <summary>
        /// Visualization gain value
        /// </summary>
        public double Gain
        {
            get
            {
                return _gain;
            }
            set 
            {
                // With the designer settings the range is 1 to 5, so the stored gain is always one
                // of those integers.
                int minimum = m_trkGain.Minimum;
                int maximum = m_trkGain.Maximum;
                double actual = m_trkGain.Value;

                // addition is for understanding how the tic-marks on the trackbar get calculated
                double calculate = Math.Ceiling(minimum + (value - 1) * (maximum - minimum) / 19);
                // Maps the input onto the track bar's range, then clamps it. Examples: 1 gives 1;
                // 10 gives ceil(1 + 9·4/19) = ceil(2.89) = 3; 20 gives exactly 5; 0 gives
                // ceil(0.79) = 1; 100 is clamped to 5.
                calculate = Math.Min(calculate, maximum);
                calculate = Math.Max(calculate, minimum);

                // Stores the mapped track bar position, not the value passed in, so setting 10
                // makes Gain return 3.
                _gain = calculate;

                // Setting Value programmatically does not raise the track bar's Scroll event, so
                // GainChanged is not raised by this setter.
                m_trkGain.Value = Convert.ToInt32(calculate);

            }
        }
        /// <summary>
        /// Starts at 1.0, matching the designer's initial track bar Value of 1.
        /// </summary>
        double _gain = 1.0;
        #endregion Gain

        #region HSSampleRateHz

        /// <summary>
        /// Sets/gets sample rate used for calculation of the FFT
        /// </summary>
        public double HSSampleRateHz { get; set; }
        #endregion HSSampleRateHz

        #region HSSampleSize

        /// <summary>
        /// Sets/Gets the sample array size for the FastScanAxis.  The Fourier uses this to calculate the plot's
        ///  X increment. This must be set before calling LocalLoad(). 
        /// </summary>
        public int HSSampleSize { get; set; }
        #endregion HSSampleSize

        /// <summary>
        /// Plots data on the specified meter channel
        /// </summary>
        /// <param name="channel">Target channel</param>
        /// <param name="data">Target data</param>
        public void PlotMeterData(MeterChannel channel, double[] data)
        {
            // Channel1 feeds the time graph and its blue meter; Channel2 feeds the frequency graph
            // and its red meter. Any other value is ignored.
            switch (channel)
            {
                case MeterChannel.Channel1:
                    m_ringPlot.PlotY(data);
                    // The meters are configured for 0 to 2, so amplitudes are shown on that scale.
                    m_ringMeter.Value = CalculatePeakToPeakAmplitude(data);
                    break;

                case MeterChannel.Channel2:
                    m_fftPlot.PlotY(data);
                    m_fftMeter.Value = CalculatePeakToPeakAmplitude(data);
                    break;
            }
        }

        /// <summary>
        /// Handles changes in the gain value from the track bar control
        /// </summary>
        /// <param name="sender">Target control</param>
        /// <param name="e">Event parameters</param>
        private void m_trkGain_Scroll(object sender, EventArgs e)
        {
            // Takes the integer track bar position directly (1 to 5), bypassing the mapping in the
            // Gain setter.
            _gain = m_trkGain.Value;
            if (GainChanged != null)
                GainChanged(Gain);
        }

        /// <summary>
        /// Reset both IR power meters
        /// </summary>
        /// <param name="sender">Target of event</param>
        /// <param name="e">Event parameters</param>
        private void m_btnReset_Click(object sender, EventArgs e)
        {
            // Resets both meters together; neither graph is touched.
            m_ringMeter.Reset();
            m_fftMeter.Reset();
        }

        /// <summary>
        /// Refresh meter control to force redraw
        /// </summary>
        /// <param name="sender">Target of event</param>
        /// <param name="e">Event parameters</param>
        private void m_gbMeter_Resize(object sender, EventArgs e)
        {
            // Asks both meters to repaint after the group box that contains them changes size.
            m_ringMeter.Invalidate();
            m_fftMeter.Invalidate();
        }

        #region Helper Methods

        /// <summary>
        /// Gets peak-to-peak amplitude of data provided to the control
        /// </summary>
        /// <param name="data">Target data</param>
        /// <returns>Difference between maximum and minimum value</returns>
        private double CalculatePeakToPeakAmplitude(double[] data)
        {
            // Null or empty input yields 0 instead of the infinite span left by the starting min
            // and max.
            if (data == null || data.Length == 0)
                return (0.0);

            // Starting at the infinities lets the first element set both bounds. Example: [-0.4,
            // 0.3, 0.1] gives min -0.4, max 0.3, result 0.7. A NaN element makes the result NaN,
            // because Math.Min and Math.Max return NaN for it.
            double min = double.PositiveInfinity, max = double.NegativeInfinity;
            for (int i = 0; i < data.Length; i++)
            {
                min = Math.Min(min, data[i]);
                max = Math.Max(max, data[i]);
            }
            double amplitude = Math.Abs(max - min);

            return amplitude;
        }

        /// <summary>
        /// Calculates RMS amplitude of provided data
        /// </summary>
        /// <param name="data">Target data</param>
        /// <returns>RMS amplitude</returns>
        private double CalculateRMSAmplitude(double[] data)
        {
            // Null or empty input yields 0, which also avoids dividing by a length of zero.
            if (data == null || data.Length == 0)
                return (0.0);

            double sumSqr = 0.0;
            for (int i = 0; i < data.Length; i++)
                sumSqr += data[i] * data[i];
            // The mean of the squares: for [3, -4], (9 + 16) / 2 = 12.5, and its square root is
            // about 3.536.
            sumSqr /= data.Length;

            return Math.Sqrt(sumSqr);
        }
        #endregion Helper Methods

        #region Designer Code

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Fills the whole control and holds tableLayoutPanel6, which positions every other child.
        /// </summary>
        private Lorvovia.Controls.ControlTAGroupBox m_gbMeter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel m_graphLayoutPanel;
        private Lorvovia.Controls.ControlTAGraph m_graphRing;
        private Lorvovia.Controls.ControlTAGraph m_graphFFT;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// This indicator and m_ledLaser, together with their labels, are created hidden.
        /// </summary>
        private Lorvovia.Controls.ControlTAMeterBar m_ledSNR;
        private System.Windows.Forms.Button m_btnReset;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Vertical gain slider with range 1 to 5; its Scroll event drives GainChanged.
        /// </summary>
        private System.Windows.Forms.TrackBar m_trkGain;
        private Lorvovia.Controls.ControlTAMeterBar m_ledLaser;
        /// <summary>
        /// The two bar meters span five rows, run from 0 to 2 and start at -10, below that range;
        /// PlotMeterData sets their values.
        /// </summary>
        private Lorvovia.Controls.IRPowerMeter m_fftMeter;
        private Lorvovia.Controls.IRPowerMeter m_ringMeter;
        private System.Windows.Forms.Label m_lblPeak;
        private System.Windows.Forms.Label m_lblAmp;

        /// <summary>
        /// Handle control's disposal event
        /// </summary>
        /// <param name="disposing">Flag for processing managed resources</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here; base.Dispose disposes the child
            // controls held in Controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Create child controls and their layout
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbMeter = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.m_graphLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_graphRing = new Lorvovia.Controls.ControlTAGraph();
            this.m_graphFFT = new Lorvovia.Controls.ControlTAGraph();
            this.label12 = new System.Windows.Forms.Label();
            this.m_ledSNR = new Lorvovia.Controls.ControlTAMeterBar();
            this.m_btnReset = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.m_trkGain = new System.Windows.Forms.TrackBar();
            this.m_ledLaser = new Lorvovia.Controls.ControlTAMeterBar();
            this.m_fftMeter = new Lorvovia.Controls.IRPowerMeter();
            this.m_ringMeter = new Lorvovia.Controls.IRPowerMeter();
            this.m_lblPeak = new System.Windows.Forms.Label();
            this.m_lblAmp = new System.Windows.Forms.Label();
            this.m_gbMeter.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.m_graphLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_trkGain)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gbMeter
            // 
            this.m_gbMeter.CanCollapse = false;
            this.m_gbMeter.CanResize = false;
            this.m_gbMeter.CollapseWidth = 15;
            this.m_gbMeter.Controls.Add(this.tableLayoutPanel6);
            this.m_gbMeter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbMeter.Expanded = true;
            this.m_gbMeter.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.OnClick;
            this.m_gbMeter.FillColor = System.Drawing.Color.LightGray;
            this.m_gbMeter.Location = new System.Drawing.Point(0, 0);
            this.m_gbMeter.MinimumExpandWidth = 20;
            this.m_gbMeter.Name = "m_gbMeter";
            this.m_gbMeter.Size = new System.Drawing.Size(794, 244);
            this.m_gbMeter.TabIndex = 4;
            this.m_gbMeter.TabStop = false;
            this.m_gbMeter.Text = "Meter";
            this.m_gbMeter.Resize += new System.EventHandler(this.m_gbMeter_Resize);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel6.ColumnCount = 6;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Controls.Add(this.m_graphLayoutPanel, 4, 0);
            this.tableLayoutPanel6.Controls.Add(this.label12, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.m_ledSNR, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.m_btnReset, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.label6, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.m_trkGain, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.m_ledLaser, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.m_fftMeter, 3, 0);
            this.tableLayoutPanel6.Controls.Add(this.m_ringMeter, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.m_lblPeak, 2, 5);
            this.tableLayoutPanel6.Controls.Add(this.m_lblAmp, 3, 5);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 7; // an empty last row: Mono sizes no row by a control spanning into the last one (Reset, rows 4-5)
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.Size = new System.Drawing.Size(788, 225);
            this.tableLayoutPanel6.TabIndex = 14;
            // 
            // m_graphLayoutPanel
            // 
            this.m_graphLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel6.SetColumnSpan(this.m_graphLayoutPanel, 2);
            this.m_graphLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_graphLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_graphLayoutPanel.Controls.Add(this.m_graphRing, 0, 0);
            this.m_graphLayoutPanel.Controls.Add(this.m_graphFFT, 0, 1);
            this.m_graphLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_graphLayoutPanel.Location = new System.Drawing.Point(119, 0);
            this.m_graphLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_graphLayoutPanel.Name = "m_graphLayoutPanel";
            this.m_graphLayoutPanel.RowCount = 2;
            this.tableLayoutPanel6.SetRowSpan(this.m_graphLayoutPanel, 6);
            this.m_graphLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_graphLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_graphLayoutPanel.Size = new System.Drawing.Size(669, 225);
            this.m_graphLayoutPanel.TabIndex = 14;
            // 
            // m_graphRing
            // 
            this.m_graphRing.AutoScale = true;
            this.m_graphRing.BackColor = System.Drawing.Color.White;
            this.m_graphLayoutPanel.SetColumnSpan(this.m_graphRing, 2);
            this.m_graphRing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_graphRing.InteractionModeDefault = NationalInstruments.UI.GraphDefaultInteractionMode.PointSelection;
            this.m_graphRing.Location = new System.Drawing.Point(0, 0);
            this.m_graphRing.Margin = new System.Windows.Forms.Padding(0, 0, 6, 6);
            this.m_graphRing.Name = "m_graphRing";
            this.m_graphRing.Size = new System.Drawing.Size(663, 106);
            this.m_graphRing.TabIndex = 10;
            // 
            // m_graphFFT
            // 
            this.m_graphFFT.AutoScale = true;
            this.m_graphFFT.BackColor = System.Drawing.Color.White;
            this.m_graphLayoutPanel.SetColumnSpan(this.m_graphFFT, 2);
            this.m_graphFFT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_graphFFT.InteractionModeDefault = NationalInstruments.UI.GraphDefaultInteractionMode.PointSelection;
            this.m_graphFFT.Location = new System.Drawing.Point(0, 112);
            this.m_graphFFT.Margin = new System.Windows.Forms.Padding(0, 0, 6, 6);
            this.m_graphFFT.Name = "m_graphFFT";
            this.m_graphFFT.Size = new System.Drawing.Size(663, 107);
            this.m_graphFFT.TabIndex = 0;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.LightGray;
            this.label12.Dock = System.Windows.Forms.DockStyle.Right;
            this.label12.Location = new System.Drawing.Point(5, 3);
            this.label12.Margin = new System.Windows.Forms.Padding(3);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(33, 14);
            this.label12.TabIndex = 0;
            this.label12.Text = "Laser";
            this.label12.Visible = false;
            // 
            // m_ledSNR
            // 
            this.m_ledSNR.BackColor = System.Drawing.Color.LightGray;
            this.m_ledSNR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ledSNR.DisplayMode = Lorvovia.Controls.ControlTAMeterBar.DisplayModeType.DisplayNumber;
            this.m_ledSNR.Location = new System.Drawing.Point(44, 23);
            this.m_ledSNR.Max = 10D;
            this.m_ledSNR.Min = 0D;
            this.m_ledSNR.Name = "m_ledSNR";
            this.m_ledSNR.Size = new System.Drawing.Size(14, 14);
            this.m_ledSNR.TabIndex = 11;
            this.m_ledSNR.Value = 10D;
            this.m_ledSNR.Visible = false;
            // 
            // m_btnReset
            // 
            this.tableLayoutPanel6.SetColumnSpan(this.m_btnReset, 2);
            this.m_btnReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_btnReset.Location = new System.Drawing.Point(3, 206);
            this.m_btnReset.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_btnReset.Name = "m_btnReset";
            this.tableLayoutPanel6.SetRowSpan(this.m_btnReset, 2);
            this.m_btnReset.Size = new System.Drawing.Size(56, 19);
            this.m_btnReset.TabIndex = 9;
            this.m_btnReset.Text = "Reset";
            this.m_btnReset.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_btnReset.UseVisualStyleBackColor = true;
            this.m_btnReset.Click += new System.EventHandler(this.m_btnReset_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.LightGray;
            this.label6.Dock = System.Windows.Forms.DockStyle.Right;
            this.label6.Location = new System.Drawing.Point(3, 23);
            this.label6.Margin = new System.Windows.Forms.Padding(3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 14);
            this.label6.TabIndex = 12;
            this.label6.Text = "S/NR";
            this.label6.Visible = false;
            // 
            // m_trkGain
            // 
            this.m_trkGain.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel6.SetColumnSpan(this.m_trkGain, 2);
            this.m_trkGain.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_trkGain.LargeChange = 1;
            this.m_trkGain.Location = new System.Drawing.Point(14, 43);
            this.m_trkGain.Maximum = 5;
            this.m_trkGain.Minimum = 1;
            this.m_trkGain.Name = "m_trkGain";
            this.m_trkGain.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tableLayoutPanel6.SetRowSpan(this.m_trkGain, 2);
            this.m_trkGain.Size = new System.Drawing.Size(45, 157);
            this.m_trkGain.TabIndex = 8;
            this.m_trkGain.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.m_trkGain.Value = 1;
            this.m_trkGain.Scroll += new System.EventHandler(this.m_trkGain_Scroll);
            // 
            // m_ledLaser
            // 
            this.m_ledLaser.BackColor = System.Drawing.Color.LightGray;
            this.m_ledLaser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ledLaser.DisplayMode = Lorvovia.Controls.ControlTAMeterBar.DisplayModeType.DisplayStatus;
            this.m_ledLaser.Location = new System.Drawing.Point(44, 3);
            this.m_ledLaser.Max = 10D;
            this.m_ledLaser.Min = 0D;
            this.m_ledLaser.Name = "m_ledLaser";
            this.m_ledLaser.Size = new System.Drawing.Size(14, 14);
            this.m_ledLaser.TabIndex = 1;
            this.m_ledLaser.Value = 2D;
            this.m_ledLaser.Visible = false;
            // 
            // m_fftMeter
            // 
            this.m_fftMeter.BarColor = System.Drawing.Color.Firebrick;
            this.m_fftMeter.BarColorHot = System.Drawing.Color.HotPink;
            this.m_fftMeter.BorderColor = System.Drawing.Color.Black;
            this.m_fftMeter.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_fftMeter.Enabled = false;
            this.m_fftMeter.Location = new System.Drawing.Point(92, 0);
            this.m_fftMeter.Margin = new System.Windows.Forms.Padding(4, 0, 8, 0);
            this.m_fftMeter.Maximum = 2D;
            this.m_fftMeter.Minimum = 0D;
            this.m_fftMeter.Name = "m_fftMeter";
            this.m_fftMeter.PeakColor = System.Drawing.Color.DarkRed;
            this.tableLayoutPanel6.SetRowSpan(this.m_fftMeter, 5);
            this.m_fftMeter.Size = new System.Drawing.Size(19, 213);
            this.m_fftMeter.TabIndex = 6;
            this.m_fftMeter.Text = "irPowerMeter2";
            this.m_fftMeter.Value = -10D;
            // 
            // m_ringMeter
            // 
            this.m_ringMeter.BarColor = System.Drawing.Color.DodgerBlue;
            this.m_ringMeter.BarColorHot = System.Drawing.Color.Turquoise;
            this.m_ringMeter.BorderColor = System.Drawing.Color.Black;
            this.m_ringMeter.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_ringMeter.Enabled = false;
            this.m_ringMeter.Location = new System.Drawing.Point(66, 0);
            this.m_ringMeter.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.m_ringMeter.Maximum = 2D;
            this.m_ringMeter.Minimum = 0D;
            this.m_ringMeter.Name = "m_ringMeter";
            this.m_ringMeter.PeakColor = System.Drawing.Color.DarkBlue;
            this.tableLayoutPanel6.SetRowSpan(this.m_ringMeter, 5);
            this.m_ringMeter.Size = new System.Drawing.Size(18, 213);
            this.m_ringMeter.TabIndex = 4;
            this.m_ringMeter.Text = "irPowerMeter1";
            this.m_ringMeter.Value = -10D;
            // 
            // m_lblPeak
            // 
            this.m_lblPeak.AutoSize = true;
            this.m_lblPeak.BackColor = System.Drawing.Color.LightGray;
            this.m_lblPeak.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPeak.Location = new System.Drawing.Point(62, 213);
            this.m_lblPeak.Margin = new System.Windows.Forms.Padding(0);
            this.m_lblPeak.Name = "m_lblPeak";
            this.m_lblPeak.Size = new System.Drawing.Size(26, 12);
            this.m_lblPeak.TabIndex = 3;
            this.m_lblPeak.Text = "Peak";
            // 
            // m_lblAmp
            // 
            this.m_lblAmp.AutoSize = true;
            this.m_lblAmp.BackColor = System.Drawing.Color.LightGray;
            this.m_lblAmp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAmp.Location = new System.Drawing.Point(88, 213);
            this.m_lblAmp.Margin = new System.Windows.Forms.Padding(0);
            this.m_lblAmp.Name = "m_lblAmp";
            this.m_lblAmp.Size = new System.Drawing.Size(28, 12);
            this.m_lblAmp.TabIndex = 5;
            this.m_lblAmp.Text = "Amp.";
            // 
            // ControlDualPlotMeter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbMeter);
            this.Name = "ControlDualPlotMeter";
            this.Size = new System.Drawing.Size(794, 244);
            this.m_gbMeter.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.m_graphLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_trkGain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Designer Code

        #region Layout Properties

        /// <summary>
        /// Gets/sets how the two graphs are arranged: stacked vertically or side by side
        /// </summary>
        public ViewMode LayoutMode
        {
            // Returns the stored mode, which LocalLoad applies after the designer's initial
            // stacked placement.
            get
            {
                return m_viewMode;
            }
            set
            {
                // Any value other than STACK_VERT takes the side-by-side branch. The layout is
                // rebuilt on every assignment, even when the mode is unchanged.
                m_viewMode = value;
                if (m_viewMode == ViewMode.STACK_VERT)
                {
                    // Suspending layout lets the removals, additions and span changes below be
                    // laid out once, at ResumeLayout.
                    m_graphLayoutPanel.SuspendLayout();

                    // Remove controls from layout
                    m_graphLayoutPanel.Controls.Remove(m_graphRing);
                    // Removing the graphs first and re-adding them with explicit cells gives each
                    // graph its new cell position.
                    m_graphLayoutPanel.Controls.Remove(m_graphFFT);

                    // Add controls into correct spot
                    m_graphLayoutPanel.Controls.Add(m_graphRing, 0, 0);
                    // Stacked: the graphs occupy rows 0 and 1 of column 0.
                    m_graphLayoutPanel.Controls.Add(m_graphFFT, 0, 1);

                    // Update spans
                    m_graphLayoutPanel.SetColumnSpan(m_graphRing, 2);
                    // Each stacked graph spans both 50% columns and one 50% row.
                    m_graphLayoutPanel.SetRowSpan(m_graphRing, 1);

                    m_graphLayoutPanel.SetColumnSpan(m_graphFFT, 2);
                    m_graphLayoutPanel.SetRowSpan(m_graphFFT, 1);

                    m_graphLayoutPanel.ResumeLayout();
                }
                else
                {
                    // Suspending layout lets the side-by-side rearrangement below be laid out
                    // once, at ResumeLayout.
                    m_graphLayoutPanel.SuspendLayout();

                    // Remove controls from layout
                    m_graphLayoutPanel.Controls.Remove(m_graphRing);
                    m_graphLayoutPanel.Controls.Remove(m_graphFFT);

                    // Add controls into correct spot
                    m_graphLayoutPanel.Controls.Add(m_graphRing, 0, 0);
                    // Side by side: the graphs occupy columns 0 and 1 of row 0.
                    m_graphLayoutPanel.Controls.Add(m_graphFFT, 1, 0);

                    // Update spans
                    m_graphLayoutPanel.SetColumnSpan(m_graphRing, 1);
                    // Each side-by-side graph takes one column and spans both rows.
                    m_graphLayoutPanel.SetRowSpan(m_graphRing, 2);

                    m_graphLayoutPanel.SetColumnSpan(m_graphFFT, 1);
                    m_graphLayoutPanel.SetRowSpan(m_graphFFT, 2);

                    m_graphLayoutPanel.ResumeLayout();
                }
            }
        }

        #endregion Layout Properties
    }
}
