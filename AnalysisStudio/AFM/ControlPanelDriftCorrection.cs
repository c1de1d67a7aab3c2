/*
 * Provides a WinForms control panel that sets and shows AFM drift correction, in which a velocity
 * and a bearing entered by the user are turned into X/Y speeds and sent to the AFM through the
 * realtime director. LoadRTDirector must run before LoadRTEvents, which subscribes to AFM events
 * and starts a background thread that polls the accumulated X/Y drift position into two labels.
 * Vectors reported back by the AFM are written into the text boxes with suppressUpdate set, so the
 * change handlers do not send them back. Whether correction is on is re-evaluated from visibility,
 * engagement and the checkbox whenever any of them changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Lorvovia.Config;
using Lorvovia.Metric;

namespace AnalysisStudio.AFM
{
  public class ControlPanelDriftCorrection : ControlPanel, IRealtimeComponent, IRegistryPersistence
  {
    /// <summary>
    /// Holds the X drift position shown in m_lblXCorrection, clamped to ±1.5e6, and formatted with
    /// three significant digits set in the constructor.
    /// </summary>
    DataValue m_xDriftPos = new DataValue("0.0 um", -1.5e6, 1.5e6); // DataValue of m_lblXCorrection
    DataValue m_yDriftPos = new DataValue("0.0 um", -1.5e6, 1.5e6); // DataValue of m_lblYCorrection
    DirectorOfRealtimeManagement m_rtDirector;
    /// <summary>
    /// Signalled by KillThreads to end MonitorThread's waits; LoadRTEvents resets it so the thread
    /// can be started again after an unload.
    /// </summary>
    ManualResetEvent killThreadEvent = new ManualResetEvent(false);
    Thread m_monitorThread; // monitors Drift
    /// <summary>
    /// Stays true until the Load event fires, so the value-changed handlers ignore the initial
    /// values assigned while the designer builds the controls.
    /// </summary>
    bool m_bLoading = true;
    /// <summary>
    /// Set while code writes AFM-reported values into the text boxes, so the ValueUpdated and
    /// CheckedChanged handlers return without writing back to the AFM.
    /// </summary>
    bool suppressUpdate = false;

    #region UserControl Methods

    public ControlPanelDriftCorrection()
    {
      InitializeComponent();

      m_btnMeasureDrift.Visible = false; //not used at this time, hide

      m_xDriftPos.SignificantDigits = 3;
      m_yDriftPos.SignificantDigits = 3;
      m_xDriftPos.ShowAllSigDigits = true;
      m_yDriftPos.ShowAllSigDigits = true;

    }

    private void ControlPanelDriftCorrection_Load(object sender, EventArgs e)
    {
      m_bLoading = false;
    }

    /// <summary>
    /// Returns early when m_rtDirector is null, which is the case when LoadRTDirector found the
    /// control invalid and hid it.
    /// </summary>
    private void ControlPanelDriftCorrection_VisibleChanged(object sender, EventArgs e)
    {
      if (DesignMode || m_bLoading || suppressUpdate)
        return;

      if (m_rtDirector == null)
        return;

      if (Visible)
      {
        // Refreshes the labels first, then re-applies the enable rule, because correction was
        // switched off when the panel was hidden.
        UpdateCurrentDrift();
        m_chkEnableCorrection_CheckedChanged(null, null);
      }
      else
      {
        // disable the drift correction, checking for visible/invisble in the UpdateHardware()
        // was not enough.  This is what will allow the Drift Measurement Utility to take over
        m_rtDirector.AFM.EnableDriftCorrection = false;
      }
    }

    #endregion

    #region Public Accessors

    /// <summary>
    /// Reads the velocity text box in micro units and returns um/s; with a minute denominator, 6
    /// um/min becomes 6 / 60 = 0.1 um/s, and any other denominator is returned unchanged.
    /// </summary>
    public double Velocity_UmPerSec
    {
      get
      {
        double val = m_tbVelocity.ValueMicro;
        if (m_tbVelocity.DenomUnits.Metric == Metric.Second)
        {
          // no conversion needed
        }
        else if (m_tbVelocity.DenomUnits.Metric == Metric.Minute)
        {
          // need to convert min to s
          val = val / 60;
        }
        return val;
      }
    }

    /// <summary>
    /// Wraps the result into [-180, 180]; for example, a box value of 90 gives 270, which wraps to
    /// -90.
    /// </summary>
    public double Bearing_Deg
    {
      // convert the AFM bearing to a standard bearing...one that assumes +X is 0 deg, +Y is 90 deg, -x is 180 deg, and -Y is -90 (or 270) deg
      // the +Y bearing is 0 deg for the AFM drift correction
      // the 0 bearing is 180 deg for the AFM drift correction
      // so we just add 180 degs to the user setting
      get
      {
        double rslt = 180.0 + m_tbBearing.Value;
        while (rslt > 180.0) rslt -= 360.0;   // Just in-case bearing rolls over
        while (rslt < -180.0) rslt += 360.0;
        return rslt;
      }
    }

    public double Bearing_Rad
    {
      get
      {
        double deg = Bearing_Deg;
        double rad = deg * Math.PI / 180.0;
        return rad;
      }
    }

    /// <summary>
    /// Splits the velocity along the standard bearing: 0.1 um/s at -90 degrees gives X ≈ 0 and Y =
    /// -0.1.
    /// </summary>
    public double UmXPerSec
    {
      get
      {
        double rslt = Velocity_UmPerSec * Math.Cos(Bearing_Rad);
        return (rslt);
      }
    }

    public double UmYPerSec
    {
      get
      {
        double rslt = Velocity_UmPerSec * Math.Sin(Bearing_Rad);
        return (rslt);
      }
    }

    /// <summary>
    /// Single call sets the velocity and bearing.  Units are um/sec and degrees (0 deg = +X where +Y is 90 deg, -X is +/-180, and -Y is -90 deg, the standard)
    /// </summary>
    public void SetDriftVector(double velocity_umPerSec, double bearing_deg)
    {
      // Switches correction off before the boxes change, and the call at the end turns it back on
      // only if the panel is visible, the AFM is engaged and the checkbox is checked.
      m_rtDirector.AFM.EnableDriftCorrection = false;

      // update the velocity, must apply minute->second conversion as necesssary
      double vel = velocity_umPerSec;
      if (m_tbVelocity.DenomUnits.Metric == Metric.Second)
      {
        // no conversion needed
      }
      else if (m_tbVelocity.DenomUnits.Metric == Metric.Minute)
      {
        // need to convert min to s
        vel = vel * 60;
      }
      m_tbVelocity.ValueMicro = vel;

      // set the bearing, converting the standard bearing to the AFM bearing (add 180 degs)
      double bearing = bearing_deg + 180.0;
      while (bearing > 180.0) bearing -= 360.0;   // Just in-case bearing rolls over
      while (bearing < -180.0) bearing += 360.0;
      // Inverse of Bearing_Deg: a standard bearing of 30 is stored as 210, wrapped to -150, and
      // Bearing_Deg then returns 180 - 150 = 30.
      m_tbBearing.Value = bearing;

      // turn on drift correction
      m_chkEnableCorrection_CheckedChanged(null, null);
    }

    /// <summary>
    /// Leaves m_rtDirector null and hides the panel when the control is not valid, which is why
    /// later handlers and LoadRTEvents check IsValidControl or null first.
    /// </summary>
    public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
    {
      // save the director and update control properties using it
      if (!IsValidControl)
      {
        this.Visible = false;
        return;
      }

      m_rtDirector = rtDirector;

      // disable drift correction
      m_rtDirector.AFM.EnableDriftCorrection = false;
    }

    public void LoadRTEvents()
    {
      // listen for pertinent events
      if (!IsValidControl)
      {
        return;
      }

      // Requires LoadRTDirector to have set m_rtDirector; UnloadRTEvents removes the same
      // handlers, since removing a new delegate over the same method and target detaches the
      // existing one.
      m_rtDirector.AFM.EnableControls += new EnableControlsHandler(AFM_EnableControls);
      m_rtDirector.AFM.DisableControls += new DisableControlsHandler(AFM_DisableControls);
      m_rtDirector.AFM.UpdateHardware += new UpdateHardwareHandler(AFM_UpdateHardware);
      m_rtDirector.AFM.Engaged += new EngagedHandler(AFM_Engaged);
      m_rtDirector.AFM.Withdrawn += new WithdrawnHandler(AFM_Withdrawn);
      m_rtDirector.AFM.DriftCorrectionVectorChanged += AFM_DriftCorrectionVectorChanged;

      // start the thread that provides "live view" of Drift
      killThreadEvent.Reset();
      m_monitorThread = new Thread(new ThreadStart(MonitorThread));
      m_monitorThread.IsBackground = true;
      m_monitorThread.Name = "Drift monitor";
      m_monitorThread.Start();
    }

    public void UnloadRTEvents()
    {
      if (!IsValidControl)
      {
        return;
      }

      m_rtDirector.AFM.EnableControls -= new EnableControlsHandler(AFM_EnableControls);
      m_rtDirector.AFM.DisableControls -= new DisableControlsHandler(AFM_DisableControls);
      m_rtDirector.AFM.UpdateHardware -= new UpdateHardwareHandler(AFM_UpdateHardware);
      m_rtDirector.AFM.Engaged -= new EngagedHandler(AFM_Engaged);
      m_rtDirector.AFM.Withdrawn -= new WithdrawnHandler(AFM_Withdrawn);
      m_rtDirector.AFM.DriftCorrectionVectorChanged -= AFM_DriftCorrectionVectorChanged;

      // Stops the monitor thread after the handlers are detached, so no AFM event can refresh the
      // labels while it is shutting down.
      KillThreads();
    }

    public void RegistrySaveState()
    {
      if (!IsValidControl)
      {
        return;
      }

      string keyDriftCorrection = Program.RegKeyString + "\\" + "DriftCorrection";
      using (Microsoft.Win32.RegistryKey rgDriftCorrectionState = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyDriftCorrection))
      {
      }
    }

    public void RegistryRestoreState()
    {
      if (!IsValidControl)
      {
        return;
      }

      string keyDriftCorrection = Program.RegKeyString + "\\" + "DriftCorrection";
      using (Microsoft.Win32.RegistryKey rgDriftCorrectionState = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyDriftCorrection))
      {
      }
    }

    #endregion

    #region AFM Event Handlers

    /// <summary>
    /// Sends the current vector, re-applies the enable rule and refreshes the drift labels, each
    /// step going through the usual guards against loading and suppression.
    /// </summary>
    void AFM_UpdateHardware()
    {
      m_tbVelocity_ValueUpdated();
      m_chkEnableCorrection_CheckedChanged(null, null);
      UpdateCurrentDrift();
    }

    void AFM_DisableControls(object sender, DisableControlsEventArgs e)
    {
      // disable controls and update state
      m_gbDriftVector.Enabled = false; // do not disable m_btnResetDrift as it is on a different StatusStrip strip
    }

    void AFM_EnableControls()
    {
      // enable controls and update state
      m_gbDriftVector.Enabled = true;
    }

    /// <summary>
    /// After withdrawal, correction is turned off and the accumulated drift offset is zeroed, so
    /// the next engage starts from a zero position.
    /// </summary>
    void AFM_Withdrawn()
    {
      m_rtDirector.AFM.EnableDriftCorrection = false;
      m_rtDirector.AFM.SetDriftPosition(0.0, 0.0);
      UpdateCurrentDrift();
    }

    /// <summary>
    /// Runs on engage and applies the same rule as the checkbox handler without the IsEngaged test,
    /// since the AFM has just engaged.
    /// </summary>
    void AFM_Engaged()
    {
      // if visible and checked, we enable drift correction
      m_rtDirector.AFM.EnableDriftCorrection = (Visible && m_chkEnableCorrection.Checked);
    }

    #endregion

    #region AFM Events

    /// <summary>
    /// Converts an AFM-reported X/Y speed into the panel's velocity and bearing; for vx = 0 and vy
    /// = 0.1 the magnitude is 0.1 and Atan2 gives 90, which becomes 270 and wraps to -90, and
    /// Bearing_Deg later maps that back to 90.
    /// </summary>
    private void AFM_DriftCorrectionVectorChanged(double vx_umPerSec, double vy_umPerSec)
    {
      try
      {
        // convert speeds to velocity
        double vel = Math.Sqrt(vx_umPerSec * vx_umPerSec + vy_umPerSec * vy_umPerSec);

        if (m_tbVelocity.DenomUnits.Metric == Metric.Second)
        {
          // no conversion needed
        }
        else if (m_tbVelocity.DenomUnits.Metric == Metric.Minute)
        {
          // need to convert min to s
          vel = vel * 60;
        }
        else
        {
          // Unlike the getters, this path rejects denominators other than second or minute, and
          // the error is shown through the outer catch.
          throw new ArgumentOutOfRangeException("Velocity denominator units");
        }

        // convert speeds to "standard" bearing
        double bearing = (180 / Math.PI) * Math.Atan2(vy_umPerSec, vx_umPerSec);

        // the +Y bearing is 0 deg for the AFM drift correction
        // the 0 bearing is 180 deg for the AFM drift correction
        // so we just add 180 degs to the user setting
        bearing += 180;
        while (bearing > 180) bearing -= 360;   // Just in-case bearing rolls over
        while (bearing < -180) bearing += 360;

        if (InvokeRequired)
        {
          // Marshals the writes onto the UI thread when the event comes from another thread;
          // errors raised there occur after this method returns, so the lambda has its own catch.
          BeginInvoke(new Action<double, double>((v, b) =>
          {
            suppressUpdate = true;
            try
            {
              m_tbVelocity.ValueMicro = v;
              m_tbBearing.Value = b;
            }
            catch (Exception ex1)
            {
              Program.ShowErrorMessage(ex1, "Drift Error", null);
            }
            finally
            {
              suppressUpdate = false;
            }
          }), new object[] { vel, bearing });
        }
        else
        {
          suppressUpdate = true;
          try
          {
            m_tbVelocity.ValueMicro = vel;
            m_tbBearing.Value = bearing;
          }
          finally
          {
            suppressUpdate = false;
          }

        }
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex, "Drift Vector Error", null);
      }
    }
    #endregion

    #region Form Event Handlers

    private void m_btnResetDrift_Click(object sender, EventArgs e)
    {
      try
      {
        m_rtDirector.AFM.SetDriftPosition(0.0, 0.0);
        UpdateCurrentDrift();
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex, "Error", null);
      }
    }

    private void m_btnMeasureDrift_Click(object sender, EventArgs e)
    {
      try
      {
        throw new NotImplementedException();
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex, "Error", null);
      }

    }

    private void m_chkEnableCorrection_CheckedChanged(object sender, EventArgs e)
    {
      if (DesignMode || m_bLoading || suppressUpdate)
      {
        return;
      }

      // Correction is on only when all three conditions hold; being hidden, withdrawn or unchecked
      // each turns it off.
      try
      {
        m_rtDirector.AFM.EnableDriftCorrection = (Visible && m_rtDirector.AFM.IsEngaged && m_chkEnableCorrection.Checked);
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex, "Error", null);
      }
    }

    /// <summary>
    /// Shares its guard and body with m_tbBearing_ValueUpdated: either edit recomputes both X and Y
    /// from the current velocity and bearing and sends them to the AFM together.
    /// </summary>
    private void m_tbVelocity_ValueUpdated()
    {
      if (DesignMode || m_bLoading || suppressUpdate)
      {
        return;
      }

      try
      {
        m_rtDirector.AFM.SetDriftCorrectionVector(UmXPerSec, UmYPerSec);
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex, "Error", null);
      }
    }

    private void m_tbBearing_ValueUpdated()
    {
      if (DesignMode || m_bLoading || suppressUpdate)
      {
        return;
      }

      try
      {
        m_rtDirector.AFM.SetDriftCorrectionVector(UmXPerSec, UmYPerSec);
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex, "Error", null);
      }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Reads the hardware configuration on each access; a Mirage system makes every public entry
    /// point a no-op.
    /// </summary>
    bool IsValidControl
    {
      get
      {
        SystemConfig valSystem = ConfigFile<ConfigFileHardware>.Config.System;

        // Mirage does not support this
        if (valSystem == SystemConfig.Mirage)
          return false;

        return true;
      }
    }

    /// <summary>
    /// Calls itself through Invoke when reached from the monitor thread, so the label text is
    /// always set on the UI thread, and the monitor thread waits until it is set.
    /// </summary>
    void UpdateLabel(Label label, string text)
    {
      if (label.InvokeRequired)
      {
        label.Invoke(new Action<Label, string>(UpdateLabel), label, text);
        return;
      }
      label.Text = text;
    }

    void UpdateCurrentDrift()
    {
      try
      {
        // The AFM X location is scaled by 1e-6 before being stored, then formatted by the
        // DataValue for the label.
        m_xDriftPos.Value = m_rtDirector.AFM.MeterDriftXLoc * 1e-6;
        UpdateLabel(m_lblXCorrection, m_xDriftPos.String);

        m_yDriftPos.Value = m_rtDirector.AFM.MeterDriftYLoc * 1e-6;
        UpdateLabel(m_lblYCorrection, m_yDriftPos.String);
      }
      catch
      {
        // any error is OK on this call
      }
    }

    #endregion

    #region Thread Routines

    /// <summary>
    /// Polls every 250 ms while visible, initialized and engaged, and otherwise every 1000 ms; a
    /// WaitOne that returns true means KillThreads set the event, which ends the loop.
    /// </summary>
    void MonitorThread()
    {
      // this thread updates the "current" XY drift every 1/4 secs while engaged, otherwise checks every second

      try
      {
        while (true)
        {
          if (Visible && m_rtDirector.AFM.IsInitialized() && m_rtDirector.AFM.IsEngaged)
          {
            UpdateCurrentDrift();

            // wait for the kill event OR 1/4 secs (signaling a timeout)
            if (killThreadEvent.WaitOne(250))
              return;
            continue;
          }

          // wait for the kill event OR 1 sec (signaling a timeout)
          if (killThreadEvent.WaitOne(1000))
            break; // break out of loop
        }
      }
      catch (Exception ex)
      {
        // An interrupt from KillThreads ends the thread quietly; any other error is reported to
        // the user as serious.
        if (ex is ThreadInterruptedException)
          return; // thread killed

        Program.ShowErrorMessage(new Exception("AFM drift-control threading error. Please restart Analysis Studio.",
          ex), "Serious Error", null);
      }
    }

    /// <summary>
    /// Sets the event first so the thread can leave on its own, then joins with a timeout and
    /// interrupts only if it has not finished, with a second join to let the interrupt take effect.
    /// </summary>
    public override void KillThreads()
    {
      // kill threads
      base.KillThreads();

      // this event allows the thread to terminate cleanly
      killThreadEvent.Set();

      // interrupt any wait calls in monitor threads
      if (m_monitorThread != null)
      {
        if (!m_monitorThread.Join(TimeOutThreadJoin)) m_monitorThread.Interrupt(); // Mono raises an interrupt that finds the thread leaving at its exit, unhandled
        m_monitorThread.Join(TimeOutThreadJoin);
      }
    }

    #endregion

    #region Designer generated code
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // The components container may still be null when no designer components were added.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
      Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
      Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
      Lorvovia.Metric.DataValue dataValue2 = new Lorvovia.Metric.DataValue();
      Lorvovia.Metric.DataUnit dataUnit3 = new Lorvovia.Metric.DataUnit();
      Lorvovia.Metric.DataUnit dataUnit4 = new Lorvovia.Metric.DataUnit();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelDriftCorrection));
      tableLayoutPanel1 = new TableLayoutPanel();
      m_gbDriftVector = new Lorvovia.Controls.ControlTAGroupBox();
      tableLayoutPanel3 = new TableLayoutPanel();
      m_tbVelocity = new Lorvovia.Metric.DataTextBox();
      label1 = new Label();
      label2 = new Label();
      label3 = new Label();
      m_tbBearing = new Lorvovia.Metric.DataTextBox();
      m_chkEnableCorrection = new CheckBox();
      clickToolStrip1 = new AnalysisStudio.Controls.ClickToolStrip();
      m_btnMeasureDrift = new ToolStripButton();
      m_btnResetDrift = new ToolStripButton();
      m_gbCorrection = new Lorvovia.Controls.ControlTAGroupBox();
      tableLayoutPanel2 = new TableLayoutPanel();
      m_lblYCorrection = new Label();
      label4 = new Label();
      label5 = new Label();
      m_lblXCorrection = new Label();
      tableLayoutPanel1.SuspendLayout();
      m_gbDriftVector.SuspendLayout();
      tableLayoutPanel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(m_tbVelocity)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(m_tbBearing)).BeginInit();
      clickToolStrip1.SuspendLayout();
      m_gbCorrection.SuspendLayout();
      tableLayoutPanel2.SuspendLayout();
      SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      tableLayoutPanel1.ColumnCount = 2;
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel1.Controls.Add(m_gbDriftVector, 0, 1);
      tableLayoutPanel1.Controls.Add(clickToolStrip1, 0, 0);
      tableLayoutPanel1.Controls.Add(m_gbCorrection, 1, 1);
      tableLayoutPanel1.Dock = DockStyle.Fill;
      tableLayoutPanel1.Location = new Point(2, 14);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      tableLayoutPanel1.RowCount = 2;
      tableLayoutPanel1.RowStyles.Add(new RowStyle());
      tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tableLayoutPanel1.Size = new Size(280, 112);
      tableLayoutPanel1.TabIndex = 1;
      // 
      // m_gbDriftVector
      // 
      m_gbDriftVector.AutoSize = true;
      m_gbDriftVector.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      m_gbDriftVector.BackColor = SystemColors.Control;
      m_gbDriftVector.CanCollapse = false;
      m_gbDriftVector.CanResize = false;
      m_gbDriftVector.CollapseWidth = 15;
      m_gbDriftVector.Controls.Add(tableLayoutPanel3);
      m_gbDriftVector.Dock = DockStyle.Left;
      m_gbDriftVector.Expanded = true;
      m_gbDriftVector.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.FilledRect;
      m_gbDriftVector.FillColor = Color.LightGray;
      m_gbDriftVector.Location = new Point(3, 28);
      m_gbDriftVector.MinimumExpandWidth = 20;
      m_gbDriftVector.Name = "m_gbDriftVector";
      m_gbDriftVector.Padding = new Padding(6, 3, 6, 9);
      m_gbDriftVector.Size = new Size(144, 81);
      m_gbDriftVector.TabIndex = 0;
      m_gbDriftVector.TabStop = false;
      m_gbDriftVector.Text = "Drift Vector";
      // 
      // tableLayoutPanel3
      // 
      tableLayoutPanel3.AutoSize = true;
      tableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      tableLayoutPanel3.BackColor = Color.LightGray;
      tableLayoutPanel3.ColumnCount = 3;
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 52F));
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel3.Controls.Add(m_tbVelocity, 1, 0);
      tableLayoutPanel3.Controls.Add(label1, 0, 0);
      tableLayoutPanel3.Controls.Add(label2, 0, 1);
      tableLayoutPanel3.Controls.Add(label3, 0, 2);
      tableLayoutPanel3.Controls.Add(m_tbBearing, 1, 1);
      tableLayoutPanel3.Controls.Add(m_chkEnableCorrection, 2, 2);
      tableLayoutPanel3.Location = new Point(6, 16);
      tableLayoutPanel3.Margin = new Padding(3, 3, 0, 3);
      tableLayoutPanel3.Name = "tableLayoutPanel3";
      tableLayoutPanel3.Padding = new Padding(0, 0, 0, 3);
      tableLayoutPanel3.RowCount = 3;
      tableLayoutPanel3.RowStyles.Add(new RowStyle());
      tableLayoutPanel3.RowStyles.Add(new RowStyle());
      tableLayoutPanel3.RowStyles.Add(new RowStyle());
      tableLayoutPanel3.Size = new Size(132, 66);
      tableLayoutPanel3.TabIndex = 0;
      // 
      // m_tbVelocity
      // 
      tableLayoutPanel3.SetColumnSpan(m_tbVelocity, 2);
      dataUnit1.Metric = Lorvovia.Metric.Metric.Minute;
      dataUnit1.Prefix = Lorvovia.Metric.Prefix.Unity;
      dataValue2.DenomUnits = dataUnit1;
      dataValue2.RangeMax = 10D;
      dataValue2.RangeMin = 0D;
      dataValue2.ShowAllSigDigits = false;
      dataValue2.SignificantDigits = 4;
      dataUnit2.Metric = Lorvovia.Metric.Metric.Meter;
      dataUnit2.Prefix = Lorvovia.Metric.Prefix.Micro;
      dataValue2.Units = dataUnit2;
      dataValue2.Value = 0D;
      m_tbVelocity.DataValue = dataValue2;
      m_tbVelocity.Dock = DockStyle.Top;
      m_tbVelocity.IncrementPercent = 1D;
      m_tbVelocity.Location = new Point(52, 0);
      m_tbVelocity.Margin = new Padding(0, 0, 0, 3);
      m_tbVelocity.Name = "m_tbVelocity";
      m_tbVelocity.PrefixRange = null;
      m_tbVelocity.Size = new Size(80, 20);
      m_tbVelocity.TabIndex = 1;
      m_tbVelocity.ValueUpdated += m_tbVelocity_ValueUpdated;
      // 
      // label1
      // 
      label1.AutoSize = true;
      label1.Location = new Point(0, 3);
      label1.Margin = new Padding(0, 3, 3, 3);
      label1.Name = "label1";
      label1.Size = new Size(44, 13);
      label1.TabIndex = 0;
      label1.Text = "Velocity";
      // 
      // label2
      // 
      label2.AutoSize = true;
      label2.Location = new Point(0, 26);
      label2.Margin = new Padding(0, 3, 3, 3);
      label2.Name = "label2";
      label2.Size = new Size(43, 13);
      label2.TabIndex = 2;
      label2.Text = "Bearing";
      // 
      // label3
      // 
      label3.AutoSize = true;
      tableLayoutPanel3.SetColumnSpan(label3, 2);
      label3.Location = new Point(0, 49);
      label3.Margin = new Padding(0, 3, 3, 0);
      label3.Name = "label3";
      label3.Size = new Size(40, 13);
      label3.TabIndex = 3;
      label3.Text = "Enable";
      // 
      // m_tbBearing
      // 
      tableLayoutPanel3.SetColumnSpan(m_tbBearing, 2);
      dataUnit3.Metric = Lorvovia.Metric.Metric.Degree;
      dataUnit3.Prefix = Lorvovia.Metric.Prefix.Unity;
      dataValue1.DenomUnits = dataUnit3;
      dataValue1.RangeMax = 360D;
      dataValue1.RangeMin = -360D;
      dataValue1.ShowAllSigDigits = false;
      dataValue1.SignificantDigits = 3;
      dataUnit4.Metric = Lorvovia.Metric.Metric.Radian;
      dataUnit4.Prefix = Lorvovia.Metric.Prefix.Unity;
      dataValue1.Units = dataUnit4;
      dataValue1.Value = 0D;
      m_tbBearing.DataValue = dataValue1;
      m_tbBearing.Dock = DockStyle.Top;
      m_tbBearing.IncrementPercent = 1D;
      m_tbBearing.Location = new Point(52, 23);
      m_tbBearing.Margin = new Padding(0, 0, 0, 3);
      m_tbBearing.Name = "m_tbBearing";
      m_tbBearing.PrefixRange = null;
      m_tbBearing.Size = new Size(80, 20);
      m_tbBearing.TabIndex = 4;
      m_tbBearing.ValueUpdated += m_tbBearing_ValueUpdated;
      // 
      // m_chkEnableCorrection
      // 
      m_chkEnableCorrection.AutoSize = true;
      m_chkEnableCorrection.Dock = DockStyle.Right;
      m_chkEnableCorrection.Location = new Point(117, 49);
      m_chkEnableCorrection.Margin = new Padding(0, 3, 0, 0);
      m_chkEnableCorrection.Name = "m_chkEnableCorrection";
      m_chkEnableCorrection.Size = new Size(15, 14);
      m_chkEnableCorrection.TabIndex = 5;
      m_chkEnableCorrection.UseVisualStyleBackColor = true;
      m_chkEnableCorrection.CheckedChanged += m_chkEnableCorrection_CheckedChanged;
      // 
      // clickToolStrip1
      // 
      tableLayoutPanel1.SetColumnSpan(clickToolStrip1, 2);
      clickToolStrip1.Items.AddRange(new ToolStripItem[] { m_btnMeasureDrift, m_btnResetDrift });
      clickToolStrip1.Location = new Point(0, 0);
      clickToolStrip1.Name = "clickToolStrip1";
      clickToolStrip1.Size = new Size(280, 25);
      clickToolStrip1.TabIndex = 0;
      clickToolStrip1.Text = "clickToolStrip1";
      // 
      // m_btnMeasureDrift
      // 
      m_btnMeasureDrift.Image = (Image)resources.GetObject("m_btnMeasureDrift.Image");
      m_btnMeasureDrift.ImageTransparentColor = Color.Magenta;
      m_btnMeasureDrift.Name = "m_btnMeasureDrift";
      m_btnMeasureDrift.Size = new Size(98, 22);
      m_btnMeasureDrift.Text = "Measure Drift";
      m_btnMeasureDrift.Click += m_btnMeasureDrift_Click;
      // 
      // m_btnResetDrift
      // 
      m_btnResetDrift.Image = (Image)resources.GetObject("m_btnResetDrift.Image");
      m_btnResetDrift.ImageTransparentColor = Color.Magenta;
      m_btnResetDrift.Name = "m_btnResetDrift";
      m_btnResetDrift.Size = new Size(114, 22);
      m_btnResetDrift.Text = "Reset Correction";
      m_btnResetDrift.Click += m_btnResetDrift_Click;
      // 
      // m_gbCorrection
      // 
      m_gbCorrection.AutoSize = true;
      m_gbCorrection.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      m_gbCorrection.BackColor = SystemColors.Control;
      m_gbCorrection.CanCollapse = false;
      m_gbCorrection.CanResize = false;
      m_gbCorrection.CollapseWidth = 15;
      m_gbCorrection.Controls.Add(tableLayoutPanel2);
      m_gbCorrection.Dock = DockStyle.Fill;
      m_gbCorrection.Expanded = true;
      m_gbCorrection.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.FilledRect;
      m_gbCorrection.FillColor = Color.LightGray;
      m_gbCorrection.Location = new Point(153, 28);
      m_gbCorrection.MinimumExpandWidth = 20;
      m_gbCorrection.Name = "m_gbCorrection";
      m_gbCorrection.Padding = new Padding(6, 3, 6, 9);
      m_gbCorrection.Size = new Size(124, 81);
      m_gbCorrection.TabIndex = 1;
      m_gbCorrection.TabStop = false;
      m_gbCorrection.Text = "Correction";
      // 
      // tableLayoutPanel2
      // 
      tableLayoutPanel2.AutoSize = true;
      tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      tableLayoutPanel2.BackColor = Color.LightGray;
      tableLayoutPanel2.ColumnCount = 2;
      tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25F));
      tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      tableLayoutPanel2.Controls.Add(m_lblYCorrection, 1, 1);
      tableLayoutPanel2.Controls.Add(label4, 0, 0);
      tableLayoutPanel2.Controls.Add(label5, 0, 1);
      tableLayoutPanel2.Controls.Add(m_lblXCorrection, 1, 0);
      tableLayoutPanel2.Location = new Point(6, 16);
      tableLayoutPanel2.Margin = new Padding(3, 3, 0, 3);
      tableLayoutPanel2.Name = "tableLayoutPanel2";
      tableLayoutPanel2.Padding = new Padding(0, 0, 0, 3);
      tableLayoutPanel2.RowCount = 2;
      tableLayoutPanel2.RowStyles.Add(new RowStyle());
      tableLayoutPanel2.RowStyles.Add(new RowStyle());
      tableLayoutPanel2.Size = new Size(111, 45);
      tableLayoutPanel2.TabIndex = 1;
      // 
      // m_lblYCorrection
      // 
      m_lblYCorrection.AutoSize = true;
      m_lblYCorrection.BackColor = Color.LightGray;
      m_lblYCorrection.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      m_lblYCorrection.Location = new Point(28, 26);
      m_lblYCorrection.Margin = new Padding(3);
      m_lblYCorrection.MinimumSize = new Size(80, 0);
      m_lblYCorrection.Name = "m_lblYCorrection";
      m_lblYCorrection.Size = new Size(80, 13);
      m_lblYCorrection.TabIndex = 50;
      m_lblYCorrection.Text = "0.000 nm";
      m_lblYCorrection.TextAlign = ContentAlignment.TopRight;
      // 
      // label4
      // 
      label4.AutoSize = true;
      label4.Location = new Point(0, 3);
      label4.Margin = new Padding(0, 3, 3, 3);
      label4.Name = "label4";
      label4.Size = new Size(14, 13);
      label4.TabIndex = 0;
      label4.Text = "X";
      // 
      // label5
      // 
      label5.AutoSize = true;
      label5.Location = new Point(0, 26);
      label5.Margin = new Padding(0, 3, 3, 3);
      label5.Name = "label5";
      label5.Size = new Size(14, 13);
      label5.TabIndex = 2;
      label5.Text = "Y";
      // 
      // m_lblXCorrection
      // 
      m_lblXCorrection.AutoSize = true;
      m_lblXCorrection.BackColor = Color.LightGray;
      m_lblXCorrection.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      m_lblXCorrection.Location = new Point(28, 3);
      m_lblXCorrection.Margin = new Padding(3);
      m_lblXCorrection.MinimumSize = new Size(80, 0);
      m_lblXCorrection.Name = "m_lblXCorrection";
      m_lblXCorrection.Padding = new Padding(0, 0, 0, 4);
      m_lblXCorrection.Size = new Size(80, 17);
      m_lblXCorrection.TabIndex = 49;
      m_lblXCorrection.Text = "0.000 nm";
      m_lblXCorrection.TextAlign = ContentAlignment.TopRight;
      // 
      // ControlPanelDriftCorrection
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(tableLayoutPanel1);
      MinimumSize = new Size(282, 126);
      Name = "ControlPanelDriftCorrection";
      Size = new Size(282, 126);
      Title = "AFM Drift Correction";
      TitleColor = Color.YellowGreen;
      Load += ControlPanelDriftCorrection_Load;
      VisibleChanged += ControlPanelDriftCorrection_VisibleChanged;
      tableLayoutPanel1.ResumeLayout(false);
      tableLayoutPanel1.PerformLayout();
      m_gbDriftVector.ResumeLayout(false);
      m_gbDriftVector.PerformLayout();
      tableLayoutPanel3.ResumeLayout(false);
      tableLayoutPanel3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(m_tbVelocity)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(m_tbBearing)).EndInit();
      clickToolStrip1.ResumeLayout(false);
      clickToolStrip1.PerformLayout();
      m_gbCorrection.ResumeLayout(false);
      m_gbCorrection.PerformLayout();
      tableLayoutPanel2.ResumeLayout(false);
      tableLayoutPanel2.PerformLayout();
      ResumeLayout(false);

      #endregion

    }

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private TableLayoutPanel tableLayoutPanel1;
    private Lorvovia.Controls.ControlTAGroupBox m_gbDriftVector;
    private TableLayoutPanel tableLayoutPanel3;
    /// <summary>
    /// Velocity text box, set in InitializeComponent to micro-meter units over a minute denominator
    /// with a range of 0 to 10; the getters above accept either a second or a minute denominator.
    /// </summary>
    private Lorvovia.Metric.DataTextBox m_tbVelocity;
    private Label label1;
    private Label label2;
    private AnalysisStudio.Controls.ClickToolStrip clickToolStrip1;
    private Lorvovia.Controls.ControlTAGroupBox m_gbCorrection;
    private Label label3;
    /// <summary>
    /// Bearing text box in the AFM convention, range -360 to 360, read by Bearing_Deg and written
    /// by SetDriftVector and AFM_DriftCorrectionVectorChanged.
    /// </summary>
    private Lorvovia.Metric.DataTextBox m_tbBearing;
    private CheckBox m_chkEnableCorrection;
    private TableLayoutPanel tableLayoutPanel2;
    private ToolStripButton m_btnMeasureDrift;
    private ToolStripButton m_btnResetDrift;
    private Label m_lblYCorrection;
    private Label label4;
    private Label label5;
    private Label m_lblXCorrection;

    #endregion
  }
}
