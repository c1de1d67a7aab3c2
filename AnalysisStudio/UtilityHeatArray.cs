using Lorvovia;
using Lorvovia.Controls;
using Lorvovia.Ir6455Usb;
using AnalysisStudio.AFM;
using AnalysisStudio.NanoTA;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using ScannerState = AnalysisStudio.AFM.ScannerState;
using TraceSource = System.Diagnostics.TraceSource;

namespace AnalysisStudio
{
    public partial class UtilityHeatArray : System.Windows.Forms.Form
    {
        /// <summary>
        /// A class for passing data from Analysis Studio, specifically from the
        /// main form, into a base class for this form.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector;

        /// <summary>
        /// Input data from the main form.
        /// </summary>
        private Lorvovia.Ir6455Usb.Ir6455Usb IR6455;
        private ManagerCalibration CalManager;

        /// <summary>
        /// Store data between uses of this form.
        /// This will be stored into the registry when the form closes.
        /// </summary>
        private UtilityHeatArrayStorage localStorage;

        /// <summary>
        /// Thread used during acquisition.
        /// </summary>
        private Thread m_acqThread;
        /// <summary>
        /// Cancel the run if the user requested it.
        /// </summary>
        private bool m_bCanceled;
        /// <summary>
        /// Abort the graphical update of this form, because we are closing
        /// (or have already closed).
        /// </summary>
        private bool m_bAbort;

        /// <summary>
        /// The number of the current point. Together PtsX and PtsY, this
        /// can be used to find CurX and Cur;
        /// </summary>
        private int m_curPt;
        /// <summary>
        /// The starting position, in microns.
        /// </summary>
        private double m_startXUm, m_startYUm;

        /// <summary>
        /// The number of the current point in X.
        /// </summary>
        private int CurX { get { return m_curPt % PtsX; } }
        /// <summary>
        /// The number of the current point in Y.
        /// </summary>
        private int CurY { get { return m_curPt / PtsX; } }

        private System.ComponentModel.IContainer components;
        private Lorvovia.Metric.DataTextBox m_dtbNumPtsY;
        private Lorvovia.Metric.DataTextBox m_dtbNumPtsX;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Lorvovia.Metric.DataTextBox m_dtbSpacingX;
        private System.Windows.Forms.RadioButton m_rbtnSpacing;
        private Lorvovia.Metric.DataTextBox m_dtbSpacingY;
        private Label label5;
        private Label label6;
        private Lorvovia.Metric.DataTextBox m_dtbSizeY;
        private Lorvovia.Metric.DataTextBox m_dtbSizeX;
        private System.Windows.Forms.RadioButton m_rbtnSize;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private Lorvovia.Metric.DataTextBox m_dtbMaxHeat;
        private Lorvovia.Metric.DataTextBox m_dtbMinRangeHeat;
        private System.Windows.Forms.RadioButton m_rbtnHeatRange;
        private Lorvovia.Metric.DataTextBox m_dtbHeatSpacing;
        private Lorvovia.Metric.DataTextBox m_dtbMinSpacingHeat;
        private System.Windows.Forms.RadioButton m_rbtnHeatSpacing;
        private Label label9;
        private Label label10;
        private Lorvovia.Metric.DataTextBox m_dtbMaxTime;
        private Lorvovia.Metric.DataTextBox m_dtbMinTimeRange;
        private System.Windows.Forms.RadioButton m_rbtnTimeRange;
        private Label label13;
        private Label label14;
        private Lorvovia.Metric.DataTextBox m_dtbTimeSpacing;
        private Lorvovia.Metric.DataTextBox m_dtbMinTimeSpacing;
        private System.Windows.Forms.RadioButton m_rbtnTimeSpacing;
        private System.Windows.Forms.CheckBox m_cbWithdraw;
        private Lorvovia.Metric.DataTextBox m_dtbHoldTime;
        private Label label15;
        private Button m_btnReset;
        private TextProgressBar m_progressBar;
        private Button m_btnStep;
        private Button m_btnRun;
        private Button m_btnCancel;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private ControlTAGroupBox controlTAGroupBox1;
        private ControlTAGroupBox controlTAGroupBox2;
        private ControlTAGroupBox controlTAGroupBox3;
        private ControlTAGroupBox controlTAGroupBox4;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label16;
        private TableLayoutPanel tableLayoutPanel4;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel8;
        private Label label17;
        private Label label18;
        private TableLayoutPanel tableLayoutPanel9;
        private Label label19;
        private Label label20;
        private TableLayoutPanel tableLayoutPanel10;
        private TableLayoutPanel tableLayoutPanel11;
        private TableLayoutPanel tableLayoutPanel12;
        private TableLayoutPanel tableLayoutPanel13;
        private ControlTAGroupBox controlTAGroupBox5;
        private TableLayoutPanel tableLayoutPanel14;
        private Label label11;
        private Lorvovia.Metric.DataTextBox m_tbTTLPulseWidth;
        private RadioButton m_rbTTLPulseHigh;
        private Lorvovia.Metric.DataTextBox m_tbHeatDelay;
        private Label label7;
        private Label label8;
        private CheckBox m_chkTTLTrig1Enabled;
        private RadioButton m_rbTTLPulseLow;

        public UtilityHeatArray(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;
            IR6455 = this.rtDirector.NanoIR.IR6455;
            CalManager = this.rtDirector.ThermalCal;
            InitializeComponent();
            // LoadCalibration must follow InitializeComponent because it changes controls. It runs
            // before RegistryRestoreState so the restored values land in boxes that already have
            // the temperature metric and fit limits, and so the Storage setter picks the CAL_
            // fields.
            LoadCalibration();
            RegistryRestoreState();
            // Restoring settings toggles radio buttons before the values are written, and their
            // handlers recompute from stale values. This call recomputes the derived boxes from
            // the restored ones and resets the progress bar.
            NumPts_ValueUpdated();
            DoEnables();
            // Every point is placed relative to the tip position at the moment the form opens.
            UpdateInitialXY();
            Reset();
        }

        /// <summary>
        /// The number of points in the X direction.
        /// </summary>
        private int PtsX
        {
            // The box value is truncated to an int.
            get { return (int)m_dtbNumPtsX.Value; }
        }
        /// <summary>
        /// The number of heat-pulse indents in the Y direction, each indent
        /// will have a series of points in X, one for each heat-pulse.
        /// </summary>
        private int PtsY
        {
            get { return (int)m_dtbNumPtsY.Value; }
        }
        /// <summary>
        /// The spacing in X between indents.
        /// </summary>
        private double SpacingXUm
        {
            get
            {
                if (m_rbtnSpacing.Checked)
                    return m_dtbSpacingX.ValueMicro;
                else
                {
                    // Size mode spreads the size over PtsX − 1 gaps. For example, 20 µm with 5
                    // points gives 5 µm. With one point, the spacing is 0 instead of dividing by
                    // zero.
                    if (PtsX != 1)
                        return m_dtbSizeX.ValueMicro / (PtsX - 1);
                    else
                        return 0;
                }
            }
        }
        /// <summary>
        /// The spacing in Y between indents.
        /// </summary>
        private double SpacingYUm
        {
            get
            {
                if (m_rbtnSpacing.Checked)
                    return m_dtbSpacingY.ValueMicro;
                else
                {
                    // This follows the same rule as X. 20 µm with 5 rows gives 5 µm, and one row
                    // gives 0.
                    if (PtsY != 1)
                        return m_dtbSizeY.ValueMicro / (PtsY - 1);
                    else
                        return 0;
                }
            }
        }
        /// <summary>
        /// The X size of the indented area.
        /// </summary>
        private double SizeXUm
        {
            get
            {
                if (m_rbtnSize.Checked)
                    return m_dtbSizeX.ValueMicro;
                else
                    return m_dtbSpacingX.ValueMicro * (PtsX - 1);
            }
        }
        /// <summary>
        /// The Y size of the indented area.
        /// </summary>
        private double SizeYUm
        {
            get
            {
                if (m_rbtnSize.Checked)
                    return m_dtbSizeY.ValueMicro;
                else
                    return m_dtbSpacingY.ValueMicro * (PtsY - 1);
            }
        }
        /// <summary>
        /// The minimum heat value.
        /// </summary>
        private double MinHeat
        {
            get
            {
                if (m_rbtnHeatRange.Checked)
                    return m_dtbMinRangeHeat.Value;
                else
                    return m_dtbMinSpacingHeat.Value;
            }
        }
        /// <summary>
        /// The difference in heat between points in a single heat set.
        /// </summary>
        private double HeatPerPt
        {
            get
            {
                if (m_rbtnHeatRange.Checked)
                {
                    // This spreads the heat range over the points of one row. Min 1, max 3 and
                    // PtsX 5 give 0.5 per point, and one point gives 0.
                    if (PtsX != 1)
                        return (m_dtbMaxHeat.Value - MinHeat) / (PtsX - 1);
                    else
                        return 0;
                }
                else
                    return m_dtbHeatSpacing.Value;
            }
        }
        /// <summary>
        /// The maximum heat value.
        /// </summary>
        private double MaxHeat
        {
            get
            {
                if (m_rbtnHeatRange.Checked)
                    return m_dtbMaxHeat.Value;
                else
                    return MinHeat + HeatPerPt * (PtsX - 1);
            }
        }
        /// <summary>
        /// The shortest pulse time in microseconds.
        /// </summary>
        private double MinPulseTimeUs
        {
            get
            {
                if (m_rbtnTimeRange.Checked)
                    return m_dtbMinTimeRange.ValueMicro;
                else
                    return m_dtbMinTimeSpacing.ValueMicro;
            }
        }
        /// <summary>
        /// The difference in pulse time, in microseconds, between pulses in a
        /// single series.
        /// </summary>
        private double PulseTimePerPtUs
        {
            get
            {
                if (m_rbtnTimeRange.Checked)
                {
                    // This spreads the time range over the rows. 100 µs to 500 µs with PtsY 5
                    // gives 100 µs per row, and one row gives 0.
                    if (PtsY != 1)
                        return (m_dtbMaxTime.ValueMicro - MinPulseTimeUs) / (PtsY - 1);
                    else
                        return 0;
                }
                else
                    return m_dtbTimeSpacing.ValueMicro;
            }
        }
        /// <summary>
        /// The longest pulse time in microseconds.
        /// </summary>
        private double MaxPulseTimeUs
        {
            get
            {
                if (m_rbtnTimeRange.Checked)
                    return m_dtbMaxTime.ValueMicro;
                else
                    return MinPulseTimeUs + PulseTimePerPtUs * (PtsY - 1);
            }
        }
        /// <summary>
        /// Whether a TTL output pulse is generated for each indent during the
        /// heat pulse.
        /// </summary>
        private bool TTLHeatTrigger
        {
            get { return m_chkTTLTrig1Enabled.Checked; }
        }
        /// <summary>
        /// Whether the TTL pulse rising edge starts at the beginning of the
        /// pulse. If set to false, the falling edge of the pulse will start
        /// at the beginning of the heat pulse.
        /// </summary>
        private bool TTLPulseHigh
        {
            get { return m_rbTTLPulseHigh.Checked; }
        }
        /// <summary>
        /// The width of the TTL pulse, in milliseconds. Returns 0 if TTL
        /// Heat Triggering is disabled.
        /// </summary>
        private double TTLPulseWidthMsec
        {
            get
            {
                // The width is 0 when TTL triggering is off, and that 0 is what timedHeatTTLSetup
                // receives.
                if (TTLHeatTrigger)
                    return m_tbTTLPulseWidth.ValueMilli;
                else
                    return 0;
            }
        }
        /// <summary>
        /// The amount of time, in microseconds, that the TTL heat trigger
        /// should be held low before the heat pulse is begun. Can be positive
        /// (delay) or negative (pre-trigger). Returns 0 if TTL Heat
        /// Triggering is disabled.
        /// </summary>
        private double HeatDelayUs
        {
            get {
                // The delay is 0 when TTL triggering is off, regardless of what the box holds.
                if (TTLHeatTrigger)
                    return m_tbHeatDelay.ValueMicro;
                else
                    return 0;
            }
        }
        /// <summary>
        /// Whether to withdraw the tip between indents.
        /// </summary>
        private bool Withdraw
        {
            get { return m_cbWithdraw.Checked; }
        }
        /// <summary>
        /// Amount of time, in microseconds, between when the heat pulse ends
        /// and the tip starts retracting.
        /// </summary>
        private double HoldTimeUs
        {
            get
            {
                // The hold time is 0 when not withdrawing. The retract flag passed with it is then
                // false.
                if (Withdraw)
                    return m_dtbHoldTime.ValueMicro;
                else
                    return 0;
            }
        }
        /// <summary>
        /// The heat in volts for the current point.
        /// </summary>
        private double CurHeatVolts
        {
            get
            {
                // Heat steps along X only. With MinHeat 1, HeatPerPt 0.5 and CurX 3, the set-point
                // is 2.5 before any calibration.
                double heat_V = MinHeat + CurX * HeatPerPt;
                if (CalManager != null && CalManager.IsCalibrationLoaded == true)
                {
                    // With a calibration loaded, LoadCalibration has switched the heat boxes to
                    // temperature. The temperature is therefore passed through the inverse fit
                    // before it goes to the heater. Without a calibration, the boxes already hold
                    // volts.
                    heat_V = CalManager.GetInverseFitValue(heat_V);
                }
                return heat_V;
            }
        }

        /// <summary>
        /// Storage object is used to store the settings into the registry so
        /// that they are persistent between runs.
        /// </summary>
        UtilityHeatArrayStorage Storage
        {
            get
            {
                if (localStorage == null)
                    localStorage = new UtilityHeatArrayStorage();
                // Copy the values from the form to the storage object
                localStorage.PointPrimacy = m_rbtnSpacing.Checked ?
                    UtilityHeatArrayStorage.PrimacyType.SPACING :
                    UtilityHeatArrayStorage.PrimacyType.RANGE;
                // Calibrated and uncalibrated heat values are kept in separate fields because they
                // are in different units, temperature versus volts. Switching calibration on or
                // off therefore never loads one as the other.
                localStorage.HeatPrimacy = m_rbtnHeatSpacing.Checked ?
                    UtilityHeatArrayStorage.PrimacyType.SPACING :
                    UtilityHeatArrayStorage.PrimacyType.RANGE;
                localStorage.TimePrimacy = m_rbtnTimeSpacing.Checked ?
                    UtilityHeatArrayStorage.PrimacyType.SPACING :
                    UtilityHeatArrayStorage.PrimacyType.RANGE;
                localStorage.PtsX = (int)m_dtbNumPtsX.Value;
                localStorage.PtsY = (int)m_dtbNumPtsY.Value;
                localStorage.SpacingX = m_dtbSpacingX.Value;
                localStorage.SpacingY = m_dtbSpacingY.Value;
                localStorage.SizeX = m_dtbSizeX.Value;
                localStorage.SizeY = m_dtbSizeY.Value;
                if (CalManager != null && CalManager.IsCalibrationLoaded)
                {
                    localStorage.CAL_MinSpacingHeat = m_dtbMinSpacingHeat.Value;
                    localStorage.CAL_HeatSpacing = m_dtbHeatSpacing.Value;
                    localStorage.CAL_MinHeatRange = m_dtbMinRangeHeat.Value;
                    localStorage.CAL_MaxHeat = m_dtbMaxHeat.Value;
                }
                else
                {
                    localStorage.MinSpacingHeat = m_dtbMinSpacingHeat.Value;
                    localStorage.HeatSpacing = m_dtbHeatSpacing.Value;
                    localStorage.MinHeatRange = m_dtbMinRangeHeat.Value;
                    localStorage.MaxHeat = m_dtbMaxHeat.Value;
                }
                localStorage.MinTimeSpacing = m_dtbMinTimeSpacing.Value;
                localStorage.TimeSpacing = m_dtbTimeSpacing.Value;
                localStorage.MinTimeRange = m_dtbMinTimeRange.Value;
                localStorage.MaxTime = m_dtbMaxTime.Value;
                localStorage.TTLTrig1Enabled = m_chkTTLTrig1Enabled.Checked;
                localStorage.TTLPulseHigh = m_rbTTLPulseHigh.Checked;
                localStorage.TTLPulseWidth = m_tbTTLPulseWidth.Value;
                localStorage.HeatDelay = m_tbHeatDelay.Value;
                localStorage.Withdraw = m_cbWithdraw.Checked;
                localStorage.HoldTime = m_dtbHoldTime.Value;
                return localStorage;
            }
            set
            {
                localStorage = value;
                // Copy the values from the storage to the form.
                m_rbtnSpacing.Checked = (value.PointPrimacy == UtilityHeatArrayStorage.PrimacyType.SPACING);
                m_rbtnHeatSpacing.Checked = (value.HeatPrimacy == UtilityHeatArrayStorage.PrimacyType.SPACING);
                m_rbtnTimeSpacing.Checked = (value.TimePrimacy == UtilityHeatArrayStorage.PrimacyType.SPACING);
                // Both buttons of each pair are set explicitly. Setting one button to false does
                // not check its partner, so each pair always ends with one side checked.
                m_rbtnSize.Checked = (UtilityHeatArrayStorage.PrimacyType.RANGE == value.PointPrimacy);
                m_rbtnHeatRange.Checked = (UtilityHeatArrayStorage.PrimacyType.RANGE == value.HeatPrimacy);
                m_rbtnTimeRange.Checked = (UtilityHeatArrayStorage.PrimacyType.RANGE == value.TimePrimacy);
                m_dtbNumPtsX.Value = value.PtsX;
                m_dtbNumPtsY.Value = value.PtsY;
                m_dtbSpacingX.Value = value.SpacingX;
                m_dtbSpacingY.Value = value.SpacingY;
                m_dtbSizeX.Value = value.SizeX;
                m_dtbSizeY.Value = value.SizeY;
                if (CalManager != null && CalManager.IsCalibrationLoaded)
                {
                    m_dtbMinSpacingHeat.Value = value.CAL_MinSpacingHeat;
                    m_dtbHeatSpacing.Value = value.CAL_HeatSpacing;
                    m_dtbMinRangeHeat.Value = value.CAL_MinHeatRange;
                    m_dtbMaxHeat.Value = value.CAL_MaxHeat;
                }
                else
                {
                    m_dtbMinSpacingHeat.Value = value.MinSpacingHeat;
                    m_dtbHeatSpacing.Value = value.HeatSpacing;
                    m_dtbMinRangeHeat.Value = value.MinHeatRange;
                    m_dtbMaxHeat.Value = value.MaxHeat;
                }
                m_dtbMinTimeSpacing.Value = value.MinTimeSpacing;
                m_dtbTimeSpacing.Value = value.TimeSpacing;
                m_dtbMinTimeRange.Value = value.MinTimeRange;
                m_dtbMaxTime.Value = value.MaxTime;
                m_chkTTLTrig1Enabled.Checked = value.TTLTrig1Enabled;
                m_rbTTLPulseHigh.Checked = value.TTLPulseHigh;
                // Setting High to false does not check Low, so Low is set to the complement.
                m_rbTTLPulseLow.Checked = !m_rbTTLPulseHigh.Checked;
                m_tbTTLPulseWidth.Value = value.TTLPulseWidth;
                m_tbHeatDelay.Value = value.HeatDelay;
                m_cbWithdraw.Checked = value.Withdraw;
                m_dtbHoldTime.Value = value.HoldTime;
            }
        }


        /// <summary>
        /// XmlSerializer needs the public fields and parameterless constructor. Fields missing from
        /// the stored XML keep the initializers below.
        /// </summary>
        public class UtilityHeatArrayStorage
        {
            public enum PrimacyType { SPACING, RANGE };
            public PrimacyType PointPrimacy;
            public PrimacyType HeatPrimacy;
            public PrimacyType TimePrimacy;
            public int PtsX, PtsY;
            public double SpacingX, SpacingY;
            public double SizeX, SizeY;
            public double MinSpacingHeat, HeatSpacing;
            public double MinHeatRange, MaxHeat;

            /// <summary>
            /// These fields are used in place of the four heat fields above whenever a calibration
            /// is loaded.
            /// </summary>
            public double CAL_MinSpacingHeat;
            public double CAL_HeatSpacing;
            public double CAL_MinHeatRange;
            public double CAL_MaxHeat;

            public double MinTimeSpacing, TimeSpacing;
            public double MinTimeRange, MaxTime;
            public bool TTLTrig1Enabled;
            public bool TTLPulseHigh = true;
            public double TTLPulseWidth = 0.001d;
            public double HeatDelay;
            public bool Withdraw;
            public double HoldTime;
            public UtilityHeatArrayStorage() { }
        }


        /// <summary>
        /// Move the tip to the new point.
        /// </summary>
        private void MoveTip(double x, double y)
        {
            rtDirector.AFM.ScanMove(x, y);
        }
        /// <summary>
        /// Wait for the movement to finish
        /// </summary>
        private void WaitUntilStop()
        {
            // The state is first read after 100 ms and then every 100 ms. The method returns as
            // soon as the state is not SCANNER_MOVE, and it has no timeout while the state stays
            // SCANNER_MOVE.
            Thread.Sleep(100);
            ScannerState eState = rtDirector.AFM.ScanGetState();
            while (eState == ScannerState.SCANNER_MOVE)
            {
                Thread.Sleep(100);
                eState = rtDirector.AFM.ScanGetState();
            }
        }
        /// <summary>
        /// Run one heat pulse.
        /// </summary>
        /// <param name="pulseTime_us"></param>
        /// <param name="holdTime_us">The amount of time to wait at the end before
        /// retracting.</param>
        /// <param name="retractPost">Whether the tip should start retracting at
        /// the end of the holdtime.</param>
        /// <param name="heat_V"></param>
        private void RunTimedHeatPulse(double pulseTime_us, double holdTime_us,
            bool retractPost, double heat_V, double delayTime_us)
        {
            // Times are rounded to whole microseconds. Math.Round rounds halves to even, so 12.5
            // becomes 12 and 13.5 becomes 14.
            IR6455.timedHeatStart(
                (int)Math.Round(pulseTime_us), // microseconds
                (int)Math.Round(holdTime_us), // microseconds
                retractPost, heat_V,
                (int)Math.Round(delayTime_us));
            // This polls every 50 ms until the controller reports TH_STATE_BELOW_THRESHP or the
            // user cancels. There is no timeout, so a controller that never reaches that state
            // keeps the thread here until cancel.
            while (!m_bCanceled &&
                IR6455.timedHeatStatus() !=
                Lorvovia.Ir6455Usb.TimedHeatState.TH_STATE_BELOW_THRESHP)
                Thread.Sleep(TimeSpan.FromMilliseconds(50));
            if (m_bCanceled)
                IR6455.timedHeatCancel();
        }
        /// <summary>
        /// Reset the form.
        /// </summary>
        private void Reset()
        {
            m_curPt = 0;
            // Reset must run whenever PtsX or PtsY changes, or the bar maximum and "of" count go
            // stale. NumPts_ValueUpdated does this.
            m_progressBar.Maximum = PtsX * PtsY;
            UpdateProgressBar();
        }
        /// <summary>
        /// Update the progress bar.
        /// This method can be called from the acquisition thread.
        /// </summary>
        private void UpdateProgressBar()
        {
            if (InvokeRequired)
            {
                lock (this)
                {
                    if (m_bAbort == true)
                        return;
                    // BeginInvoke does not wait for the UI thread, so the worker keeps running
                    // while the progress bar updates later.
                    BeginInvoke(new Action(UpdateProgressBar));
                }
            }
            else
            {
                m_progressBar.Value = m_curPt;
                if (m_curPt == 0)
                    m_progressBar.Message = "";
                else
                    m_progressBar.Message = "Point " + m_curPt + " of " + PtsX * PtsY;
            }
        }
        /// <summary>
        /// Record the initial starting position.
        /// </summary>
        private void UpdateInitialXY()
        {
            m_startXUm = rtDirector.AFM.MeterScanXLoc;
            m_startYUm = rtDirector.AFM.MeterScanYLoc;
        }
        /// <summary>
        /// Serialize the current settings into an XML string.
        /// </summary>
        /// <returns></returns>
        private string XMLSerialize()
        {
            try
            {
                UtilityHeatArrayStorage data = Storage;
                StringWriter textWriter =
                    new StringWriter(new StringBuilder());
                XmlSerializer xml = new XmlSerializer(data.GetType());
                xml.Serialize(textWriter, data);
                return textWriter.ToString();
            }
            catch (Exception ex)
            {
                // The error is wrapped, and RegistrySaveState reports it to the user.
                throw new Exception("Error writing heat-array settings.", ex);
            }
        }
        /// <summary>
        /// Deserialize the current settings from an XML string into memory and
        /// label as the most recent copy.
        /// </summary>
        /// <param name="xml">Data to deserialize.</param>
        private void XMLDeserialize(string xml)
        {
            try
            {
                XmlSerializer xmlSer = new XmlSerializer(typeof(UtilityHeatArrayStorage));
                StringReader textReader = new StringReader(xml);
                UtilityHeatArrayStorage result =
                    xmlSer.Deserialize(textReader) as UtilityHeatArrayStorage;
                // Input that does not deserialize to this type leaves the form unchanged.
                if (result != null)
                    Storage = result;
            }
            catch (Exception ex)
            {
                throw new Exception("Error reading heat-array settings.", ex);
            }
        }
        /// <summary>
        /// Save the settings for this form into the registry.
        /// </summary>
        private void RegistrySaveState()
        {
            try
            {
                using (Microsoft.Win32.RegistryKey keyAsApp =
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(
                    Program.RegKeyString + "\\UtilityHeatArray")
                )
                {
                    string xml = XMLSerialize();
                    if (!string.IsNullOrWhiteSpace(xml))
                        Program.RegSet(keyAsApp, "xml", xml);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error Writing Settings");
            }
        }
        /// <summary>
        /// Restore the settings for this form from the registry.
        /// </summary>
        private void RegistryRestoreState()
        {
            try
            {
                using (Microsoft.Win32.RegistryKey keyAsApp =
                            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(
                                Program.RegKeyString + "\\UtilityHeatArray"))
                {
                    string xml = Program.RegGet(keyAsApp, "xml", string.Empty);
                    // With no stored value, the designer defaults stay as they are.
                    if (!string.IsNullOrWhiteSpace(xml))
                        XMLDeserialize(xml);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error Reading Settings");
            }
        }
        /// <summary>
        /// Enable or disable controls according to the selected options.
        /// </summary>
        private void DoEnables()
        {
            // Only the boxes of the selected mode in each pair can be edited. The other side is
            // derived.
            tableLayoutPanel11.Enabled = m_rbtnSpacing.Checked;
            tableLayoutPanel12.Enabled = m_rbtnSize.Checked;
            tableLayoutPanel8.Enabled = m_rbtnHeatSpacing.Checked;
            tableLayoutPanel9.Enabled = m_rbtnHeatRange.Checked;
            tableLayoutPanel5.Enabled = m_rbtnTimeSpacing.Checked;
            tableLayoutPanel6.Enabled = m_rbtnTimeRange.Checked;
            m_tbHeatDelay.Enabled = m_chkTTLTrig1Enabled.Checked;
            m_tbTTLPulseWidth.Enabled = m_chkTTLTrig1Enabled.Checked;
            m_rbTTLPulseHigh.Enabled = m_chkTTLTrig1Enabled.Checked;
            m_rbTTLPulseLow.Enabled = m_chkTTLTrig1Enabled.Checked;
            label7.Enabled = m_chkTTLTrig1Enabled.Checked;
            label11.Enabled = m_chkTTLTrig1Enabled.Checked;
            m_dtbHoldTime.Enabled = m_cbWithdraw.Checked;
            label15.Enabled = m_cbWithdraw.Checked;
        }
        /// <summary>
        /// Disables all controls which cannot be changed in the middle of a scan.
        /// </summary>
        private void AcqDisableControls()
        {
            controlTAGroupBox1.Enabled = false;
            controlTAGroupBox2.Enabled = false;
            controlTAGroupBox3.Enabled = false;
            controlTAGroupBox4.Enabled = false;
            controlTAGroupBox5.Enabled = false;
            // Layout is suspended so the button visibility changes in this panel are applied in
            // one pass.
            tableLayoutPanel2.SuspendLayout();
            m_btnRun.Visible = false;
            m_btnStep.Enabled = false;
            m_btnReset.Enabled = false;
            m_btnCancel.Visible = true;
            m_btnCancel.Enabled = true;
            tableLayoutPanel2.ResumeLayout();
        }
        /// <summary>
        /// Enables all controls which would be disabled during a scan.
        /// This method can be called from the acquisition thread.
        /// </summary>
        private void AcqEnableControls()
        {
            if (InvokeRequired)
            {
                lock (this)
                {
                    if (m_bAbort == true)
                        return; // We are closing.
                    BeginInvoke(new Action(AcqEnableControls));
                }
            }
            else
            {
                controlTAGroupBox1.Enabled = true;
                controlTAGroupBox2.Enabled = true;
                controlTAGroupBox3.Enabled = true;
                controlTAGroupBox4.Enabled = true;
                controlTAGroupBox5.Enabled = true;
                tableLayoutPanel2.SuspendLayout();
                m_btnRun.Visible = true;
                m_btnRun.Enabled = true;
                m_btnStep.Enabled = true;
                m_btnReset.Enabled = true;
                m_btnCancel.Visible = false;
                tableLayoutPanel2.ResumeLayout();
                // Some controls can still be disabled
                DoEnables();
            }
        }
        /// <summary>
        /// Function called by acquisition thread start to finish, unless
        /// cancelled by the user.
        /// </summary>
        private void RunThreadProc()
        {
            m_bCanceled = false;
            // TTL is configured once for the whole run. Its width is 0 when TTL triggering is off.
            IR6455.timedHeatTTLSetup(TTLPulseWidthMsec, TTLPulseHigh);
            while (m_curPt < PtsX * PtsY && !m_bCanceled)
            {
                // Move to new point.
                MoveTip(m_startXUm + SpacingXUm * CurX,
                        m_startYUm + SpacingYUm * CurY);
                // Wait for that to get done.
                WaitUntilStop();
                // Set heat and apply heat pulse.
                RunTimedHeatPulse(
                    MinPulseTimeUs + CurY * PulseTimePerPtUs,
                    HoldTimeUs,
                    Withdraw,
                    CurHeatVolts,
                    HeatDelayUs);
                // Onto next point.
                m_curPt++;
                // When the form is closing, the thread returns without posting progress or
                // re-enabling controls. The m_bAbort check inside those methods would drop the
                // post anyway.
                if (m_bAbort)
                    return;
                UpdateProgressBar();
            }
            // On cancel the point index is kept, so a later Run resumes where it stopped. The
            // point whose pulse was cancelled was already counted by the increment above. After a
            // full run, Reset starts the next run at point 0.
            if (!m_bCanceled)
                Reset();
            AcqEnableControls();
        }
        /// <summary>
        /// Function called by acquisition thread for a single point.
        /// </summary>
        private void StepThreadProc()
        {
            m_bCanceled = false;
            // Move to new point.
            MoveTip(m_startXUm + SpacingXUm * CurX,
                    m_startYUm + SpacingYUm * CurY);
            // TTL is configured after the move is started and before the pulse, so it is in place
            // for this point's pulse.
            IR6455.timedHeatTTLSetup(TTLPulseWidthMsec, TTLPulseHigh);

            // Wait for that to get done.
            WaitUntilStop();
            // Apply heat pulse.
            RunTimedHeatPulse(
                MinPulseTimeUs + CurY * PulseTimePerPtUs,
                HoldTimeUs,
                Withdraw,
                CurHeatVolts,
                HeatDelayUs);
            // Onto next point.
            m_curPt++;
            if (m_bAbort)
                return;
            UpdateProgressBar();
            // After the last single step, the index wraps to point 0. Stepping again restarts the
            // array at the start position.
            if (m_curPt == PtsX * PtsY)
                Reset();
            AcqEnableControls();
        }
        /// <summary>
        /// Configure form if a calibration is loaded.
        /// </summary>
        private void LoadCalibration()
        {
            if (CalManager != null && CalManager.IsCalibrationLoaded)
            {
                // NanoTA is checked for null first, so HighPower4X is read only when NanoTA
                // exists.
                double maxTemp = rtDirector.NanoTA != null &&
                    rtDirector.NanoTA.HighPower4X ? 40 : 10;
                // The current value is read before the metric changes and is then passed through
                // GetFitValue, so the box shows the converted value in the new unit.
                double t = m_dtbMinSpacingHeat.Value;
                m_dtbMinSpacingHeat.DataValue.Metric = Lorvovia.Metric.Metric.TEMPERATURE;
                m_dtbMinSpacingHeat.RangeMin = CalManager.GetFitMinimum();
                m_dtbMinSpacingHeat.RangeMax = CalManager.GetFitMaximum(maxTemp);
                m_dtbMinSpacingHeat.Value = CalManager.GetFitValue(t);
                t = m_dtbHeatSpacing.Value;
                m_dtbHeatSpacing.DataValue.Metric = Lorvovia.Metric.Metric.TEMPERATURE;
                m_dtbHeatSpacing.DataValue.Prefix = Lorvovia.Metric.Prefix.MILLI;
                m_dtbHeatSpacing.Value = CalManager.GetFitValue(t);
                t = m_dtbMinRangeHeat.Value;
                m_dtbMinRangeHeat.DataValue.Metric = Lorvovia.Metric.Metric.TEMPERATURE;
                m_dtbMinRangeHeat.RangeMin = CalManager.GetFitMinimum();
                m_dtbMinRangeHeat.RangeMax = CalManager.GetFitMaximum(maxTemp);
                m_dtbMinRangeHeat.Value = CalManager.GetFitValue(t);
                t = m_dtbMaxHeat.Value;
                m_dtbMaxHeat.DataValue.Metric = Lorvovia.Metric.Metric.TEMPERATURE;
                m_dtbMaxHeat.RangeMin = CalManager.GetFitMinimum();
                m_dtbMaxHeat.RangeMax = CalManager.GetFitMaximum(maxTemp);
                m_dtbMaxHeat.Value = CalManager.GetFitValue(t);
            }
        }
        /// <summary>
        /// Un-configure form when not configured.
        /// </summary>
        private void ClearCalibration()
        {
            if (CalManager != null && CalManager.IsCalibrationLoaded)
            {
            }
        }
        /// <summary>
        /// Cancel this form.
        /// </summary>
        private void UtilityHeatArray_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            lock (this)
            {
                // The flag is set under the same lock that UpdateProgressBar and AcqEnableControls
                // take before posting with BeginInvoke. Once this block exits, the worker can post
                // no new UI callback, so the Join below cannot be left with work queued against a
                // closing form. BeginInvoke never blocks the worker, so joining on the UI thread
                // does not deadlock.
                m_bAbort = true;
            }
            // This makes RunTimedHeatPulse stop polling and call timedHeatCancel, so a pulse in
            // progress ends and the Join can return. The Join still waits for any scanner move in
            // WaitUntilStop to finish.
            m_bCanceled = true;
            if (m_acqThread != null)
                m_acqThread.Join();
            // Settings are saved only after the acquisition thread has stopped, while the controls
            // still hold the values the user last saw.
            RegistrySaveState();
        }
        /// <summary>
        /// When Size values are updated, record the last value and update the other values and limits.
        /// </summary>
        private void Size_ValueUpdated()
        {
            if (!m_rbtnSize.Checked)
                return;
            // Set the multipliers.
            m_dtbSpacingX.ValueMicro = SpacingXUm;
            m_dtbSpacingY.ValueMicro = SpacingYUm;
        }

        /// <summary>
        /// When Spacing values are updated, record the last value and update the other values and limits.
        /// </summary>
        private void Spacing_ValueUpdated()
        {
            if (!m_rbtnSpacing.Checked)
                return;
            // Size is recomputed from spacing so the greyed-out boxes stay consistent if the user
            // switches modes.
            m_dtbSizeX.ValueMicro = SpacingXUm * (PtsX - 1);
            m_dtbSizeY.ValueMicro = SpacingYUm * (PtsY - 1);
        }

        /// <summary>
        /// When the number of points is updated, record the last value and update the other values and limits.
        /// </summary>
        private void NumPts_ValueUpdated()
        {
            // Just call each xxx_ValueUpdate to be sure the last one with a primacy gets used.
            Size_ValueUpdated();
            Spacing_ValueUpdated();
            HeatSpacing_ValueUpdated();
            HeatRange_ValueUpdated();
            TimeRange_ValueUpdated();
            TimeSpacing_ValueUpdated();
            Reset();
        }
        /// <summary>
        /// When Heat Range values are updated, record the last value and update the other values and limits.
        /// </summary>
        private void HeatRange_ValueUpdated()
        {
            if (!m_rbtnHeatRange.Checked)
                return;
            // The spacing-mode boxes are refilled so switching to spacing mode starts from the
            // current range.
            m_dtbMinSpacingHeat.Value = MinHeat;
            m_dtbHeatSpacing.Value = HeatPerPt;
        }
        /// <summary>
        /// When Heat Spacing values are updated, record the last value and update the other values and limits.
        /// </summary>
        private void HeatSpacing_ValueUpdated()
        {
            if (!m_rbtnHeatSpacing.Checked)
                return;
            // The range-mode boxes are refilled so switching to range mode starts from the current
            // spacing.
            m_dtbMinRangeHeat.Value = MinHeat;
            m_dtbMaxHeat.Value = MaxHeat;
        }
        /// <summary>
        /// When Time Range values are updated, record the last value and update the other values and limits.
        /// </summary>
        private void TimeRange_ValueUpdated()
        {
            if (!m_rbtnTimeRange.Checked)
                return;
            m_dtbMinTimeSpacing.ValueMicro = MinPulseTimeUs;
            m_dtbTimeSpacing.ValueMicro = PulseTimePerPtUs;
        }
        /// <summary>
        /// When Time Spacing values are updated, record the last value and update the other values and limits.
        /// </summary>
        private void TimeSpacing_ValueUpdated()
        {
            if (!m_rbtnTimeSpacing.Checked)
                return;
            m_dtbMinTimeRange.ValueMicro = MinPulseTimeUs;
            m_dtbMaxTime.ValueMicro = MaxPulseTimeUs;
        }
        private void m_rbtnSpacing_CheckedChanged(object sender, EventArgs e)
        {
            DoEnables();
            Spacing_ValueUpdated();
        }

        private void m_rbtnSize_CheckedChanged(object sender, EventArgs e)
        {
            DoEnables();
            Size_ValueUpdated();
        }

        private void m_rbtnHeatSpacing_CheckedChanged(object sender, EventArgs e)
        {
            DoEnables();
            HeatSpacing_ValueUpdated();
        }

        private void m_rbtnHeatRange_CheckedChanged(object sender, EventArgs e)
        {
            DoEnables();
            HeatRange_ValueUpdated();
        }

        private void m_rbtnTimeSpacing_CheckedChanged(object sender, EventArgs e)
        {
            DoEnables();
            TimeSpacing_ValueUpdated();
        }

        private void m_rbtnTimeRange_CheckedChanged(object sender, EventArgs e)
        {
            DoEnables();
            TimeRange_ValueUpdated();
        }

        private void m_cbWithdraw_CheckedChanged(object sender, EventArgs e)
        {
            DoEnables();
        }

        private void m_btnStep_Click(object sender, EventArgs e)
        {
            AcqDisableControls();
            // The Step layout shows Run disabled and hides Cancel, so a single step cannot be
            // cancelled from the form. It runs to completion unless the form closes.
            tableLayoutPanel2.SuspendLayout();
            m_btnRun.Enabled = false;
            m_btnRun.Visible = true;
            m_btnCancel.Visible = false;
            tableLayoutPanel2.ResumeLayout();
            // A new thread is created on each click. FormClosing joins whichever thread
            // m_acqThread holds last.
            m_acqThread = new Thread(StepThreadProc);
            m_acqThread.IsBackground = true;
            m_acqThread.Priority = ThreadPriority.Highest;
            m_acqThread.Name = "UtilityHeatArray";
            m_acqThread.Start();  // Start it now.
        }

        private void m_btnReset_Click(object sender, EventArgs e)
        {
            Reset();
        }

        private void m_btnRun_Click(object sender, EventArgs e)
        {
            AcqDisableControls();
            m_acqThread = new Thread(RunThreadProc);
            m_acqThread.IsBackground = true;
            m_acqThread.Priority = ThreadPriority.Highest;
            m_acqThread.Name = "UtilityHeatArray";
            m_acqThread.Start();  // Start it now.
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            m_btnCancel.Enabled = false;
            // The worker sees this flag only when it polls. A scanner move in progress still
            // finishes, and the heat pulse being applied is cancelled inside RunTimedHeatPulse.
            m_bCanceled = true;
        }

        private void m_chkTrig1Enabled_CheckedChanged(object sender, EventArgs e)
        {
            DoEnables();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
