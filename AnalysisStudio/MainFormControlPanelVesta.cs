/*
 * Hosts three child panels (an AFM probe panel, a nanoTA ramp panel and a nanoTA meter panel) in a
 * fixed tool window that has no close button, and wires them to one shared realtime director. The
 * constructor hands the director to each panel. The caller then runs LoadRTEvents to subscribe the
 * form and the panels to director and NanoTA-manager events, and UnloadRTEvents to push pending
 * meter and controller settings before detaching the same handlers. Registry save and restore run
 * on the AFM and ramp panels first, then store or reapply the form's own position. The form also
 * forces NanoTA acquisition mode at startup and runs AFM engage behind a modal dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AnalysisStudio.AFM.Engage;
using AnalysisStudio.NanoTA;
using Lorvovia;
using Microsoft.Win32;

namespace AnalysisStudio
{
  public class MainFormControlPanelVesta : Form, IRealtimeComponent, IRegistryPersistence, IVestaControls, INanoTAControls
  {
    /// <summary>
    /// Shared realtime director; set by LoadRTDirector and read by the event wiring, the engage
    /// logic and EngagedOrEngaging.
    /// </summary>
    private DirectorOfRealtimeManagement m_rtDirector;
    /// <summary>
    /// NanoTA manager taken from the director; the ramp events are subscribed on it, not on the
    /// director.
    /// </summary>
    private ManagerRealTimeNanoTA m_rtManagerNanoTA;

    /// <summary>
    /// Position applied in the Load handler; stays (0,0) unless RegistryRestoreState finds a saved
    /// position that passes its bounds check.
    /// </summary>
    private Point defaultLocation = new Point(0, 0);

    /// <summary>
    /// Window-class style bit that disables the close button; CreateParams ORs it into the class
    /// style.
    /// </summary>
    const int CP_NOCLOSE_BUTTON = 0x200;

    private System.ComponentModel.IContainer components;
    private ControlPanelNanoTARamp m_controlPanelRamp;
    private ControlPanelNanoTAMeter m_controlPanelNanoTAMeter;
    private AFM.ControlPanelAFM m_panelAFMProbe;

    #region Constructor Code

    /// <summary>
    /// InitializeComponent must run first because LoadRTDirector calls into the child panels it
    /// creates; events are not hooked here, so the caller must also call LoadRTEvents.
    /// </summary>
    public MainFormControlPanelVesta( DirectorOfRealtimeManagement rtDirector )
    {
      InitializeComponent();
      LoadRTDirector(rtDirector);

      this.Load += new EventHandler(MainFormControlPanel_Load);
    }

    /// <summary>
    /// Reads rtDirector.NanoTA, so a null director throws here before any panel receives it.
    /// </summary>
    public void LoadRTDirector( DirectorOfRealtimeManagement rtDirector )
    {
      m_rtDirector = rtDirector;
      m_rtManagerNanoTA = rtDirector.NanoTA;
      
      m_panelAFMProbe.LoadRTDirector(m_rtDirector);
      m_controlPanelRamp.LoadRTDirector(m_rtDirector);
      m_controlPanelNanoTAMeter.LoadRTDirector(m_rtDirector);
    }


    /// <summary>
    /// Pairs with UnloadRTEvents; each call adds another subscription, so calling it twice runs
    /// every handler twice.
    /// </summary>
    public void LoadRTEvents()
    {
      m_rtDirector.FinalizeInit += new FinalizeInitHandler(m_rtDirector_FinalizeInit);
      m_rtDirector.AcquisitionModeChanged += new Action<DirectorOfRealtimeManagement.AcqMode>(m_rtDirector_AcquisitionModeChanged);

      m_panelAFMProbe.LoadRTEvents();
      m_controlPanelRamp.LoadRTEvents();
      m_controlPanelNanoTAMeter.LoadRTEvents();

      m_rtManagerNanoTA.RampUpComplete += new RampUpCompleteHandler(m_rtManager_RampUpComplete);
      m_rtManagerNanoTA.RampDownBegin += new RampDownBeginHandler(m_rtManager_RampDownBegin);
      m_rtManagerNanoTA.RampDownComplete += new RampDownCompleteHandler(m_rtManager_RampDownComplete);
      m_rtManagerNanoTA.RampTriggered += new RampTriggeredHandler(m_rtManager_RampTriggered);
    }

    /// <summary>
    /// Meter output and controller settings are pushed before the handlers are detached. Removing a
    /// newly built delegate works because delegates compare equal by target and method.
    /// </summary>
    public void UnloadRTEvents()
    {
      Meter.UpdateOutput();
      RampControls.NanoTAControls.UpdateControllerSettings();

      m_rtDirector.FinalizeInit -= new FinalizeInitHandler(m_rtDirector_FinalizeInit);
      m_rtDirector.AcquisitionModeChanged -= new Action<DirectorOfRealtimeManagement.AcqMode>(m_rtDirector_AcquisitionModeChanged);

      m_panelAFMProbe.UnloadRTEvents();
      m_controlPanelRamp.UnloadRTEvents();
      m_controlPanelNanoTAMeter.UnloadRTEvents();

      m_rtManagerNanoTA.RampUpComplete -= new RampUpCompleteHandler(m_rtManager_RampUpComplete);
      m_rtManagerNanoTA.RampDownBegin -= new RampDownBeginHandler(m_rtManager_RampDownBegin);
      m_rtManagerNanoTA.RampDownComplete -= new RampDownCompleteHandler(m_rtManager_RampDownComplete);
      m_rtManagerNanoTA.RampTriggered -= new RampTriggeredHandler(m_rtManager_RampTriggered);
    }


    /// <summary>
    /// Bounds are written only when the form is not minimized, so a minimized window's placeholder
    /// position never replaces the last real one.
    /// </summary>
    public void RegistrySaveState()
    {
      // save state of sub-components
      m_panelAFMProbe.RegistrySaveState();
      m_controlPanelRamp.RegistrySaveState();

      // save the state of the form itself
      using (RegistryKey controlKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\" + "ControlPanelNanoTA"))
      {
        if (this.WindowState != FormWindowState.Minimized)
        {
          Program.RegSet(controlKey, "X", this.Location.X);
          Program.RegSet(controlKey, "Y", this.Location.Y);
          Program.RegSet(controlKey, "Width", this.Width);
          Program.RegSet(controlKey, "Height", this.Height);
        }
      }
    }

    /// <summary>
    /// Children restore first, mirroring the order in RegistrySaveState; the subkey is created if
    /// absent, so the first run reads the defaults.
    /// </summary>
    public void RegistryRestoreState()
    {
      m_panelAFMProbe.RegistryRestoreState();
      m_controlPanelRamp.RegistryRestoreState();


      using (RegistryKey controlKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\" + "ControlPanelNanoTA"))
      {
        try
        {
          int x = Program.RegGetInt(controlKey, "X", 0);
          int y = Program.RegGetInt(controlKey, "Y", 0);
          int width = Program.RegGetInt(controlKey, "Width", 800);
          int height = Program.RegGetInt(controlKey, "Height", 200);

          // Negative coordinates are clamped, e.g. a saved X of -8 becomes 0. The position is
          // applied only if it also lies below the virtual screen's width and height; a saved X of
          // 3000 on a 1920-wide desktop keeps (0,0).
          x = Math.Max(0, x);
          y = Math.Max(0, y);
          if (x < SystemInformation.VirtualScreen.Width)
          {
            if (y < SystemInformation.VirtualScreen.Height)
            {
              defaultLocation = new Point(x, y);
              Location = defaultLocation;
            }
          }
        }
        catch
        {
          // all error ignored
        }
      }
    }

    /// <summary>
    /// Explicit interface members return the same panel instances as the public properties below.
    /// </summary>
    AFM.ControlPanelAFM IVestaControls.AFMControls
    {
      get { return m_panelAFMProbe; }
    }

    NanoTA.ControlPanelNanoTARamp INanoTAControls.TAControls
    {
      get { return m_controlPanelRamp; }
    }

    NanoTA.ControlPanelNanoTAMeter INanoTAControls.TAMeter
    {
      get { return m_controlPanelNanoTAMeter; }
    }


    #endregion

    #region Form Handlers and layout
    /// <summary>
    /// Only the AFM panel follows the client width; the ramp and meter panels keep their designer
    /// positions.
    /// </summary>
    private void AdjustLayout()
    {
      m_panelAFMProbe.Width = this.ClientRectangle.Width;

      // Force everything to invalidate and redraw itself
      this.Invalidate(true);
    }

    /// <summary>
    /// Declared with new, so it runs only when called through this type; calling Hide through a
    /// Form reference leaves the ramp panel's NanoTAControls window visible.
    /// </summary>
    public new void Hide()
    {
      base.Hide();

      // hide temperature window too
      m_controlPanelRamp.NanoTAControls.Hide();
    }

    public ControlPanelNanoTARamp RampControls
    {
      get
      {
        return m_controlPanelRamp;
      }
    }

    public ControlPanelNanoTAMeter Meter
    {
      get
      {
        return m_controlPanelNanoTAMeter;
      }
    }

    public AFM.ControlPanelAFM AFMControls
    {
      get
      {
        return m_panelAFMProbe;
      }
    }

    /// <summary>
    /// Applies the restored position once the form loads, then sizes the AFM panel to the client
    /// area.
    /// </summary>
    private void MainFormControlPanel_Load(object sender, EventArgs e)
    {
      Location = defaultLocation;
      AdjustLayout();
    }

    /// <summary>
    /// Keeps the AFM panel's width matched to the client area on every resize.
    /// </summary>
    protected override void OnSizeChanged( EventArgs e )
    {
      base.OnSizeChanged(e);
      AdjustLayout();
    }


    #endregion

    #region Realtime Events

    // Callbacks: 
    private void m_rtDirector_FinalizeInit()
    {
      // We're here in order to make sure that when we start, we are
      // in NanoTA mode.
      m_rtDirector.SetAcqMode(DirectorOfRealtimeManagement.AcqMode.NanoTA);

      return;
    }


    /// <summary>
    /// Only a switch into NanoTA mode refreshes the ramp channels and controller settings; other
    /// modes do nothing.
    /// </summary>
    void m_rtDirector_AcquisitionModeChanged( DirectorOfRealtimeManagement.AcqMode mode )
    {
      if (DirectorOfRealtimeManagement.AcqMode.NanoTA == mode)
      {
        m_controlPanelRamp.NanoTAControls.RTChannelUpdate();
        m_controlPanelRamp.NanoTAControls.UpdateControllerSettings();
      }
      return;
    }

    void m_rtManager_RampUpComplete()
    {
    }

    void m_rtManager_RampDownBegin()
    {
    }

    void m_rtManager_RampDownComplete( bool precool )
    {
    }

    void m_rtManager_RampTriggered()
    {
    }

    #endregion

    #region Controls which hide "X"
    /// <summary>
    /// The style is added each time the window parameters are built, so the close button stays
    /// disabled if the handle is recreated.
    /// </summary>
    protected override CreateParams CreateParams
    {
      get
      {
        CreateParams rtn = base.CreateParams;
        rtn.ClassStyle = rtn.ClassStyle | CP_NOCLOSE_BUTTON;
        return rtn;
      }
    }
    #endregion

    #region Engage and scan

    /// <summary>
    /// True from the start of an engage until it is complete and after; reads both flags on the
    /// director's AFM manager.
    /// </summary>
    public bool EngagedOrEngaging
    {
      get
      {
        return m_rtDirector.AFM.IsEngaging || m_rtDirector.AFM.IsEngaged;
      }
    }

    /// <summary>
    /// Off the UI thread it re-enters itself synchronously through Invoke, so the dialog is always
    /// created and owned on the UI thread. ScanAfter makes a scan follow a successful engage.
    /// </summary>
    public void EngageAndScan()
    {
      if (InvokeRequired)
      {
        this.Invoke(new Action(EngageAndScan));
        return;
      }

      m_rtDirector.AFM.EngageSettings.NanoTA.ScanAfter = true;
      System.Threading.ManualResetEvent stopEngaging = new System.Threading.ManualResetEvent(false);

      EngageForm form = new EngageForm(stopEngaging);
      // The same reset event goes to both the dialog and Engage. The completion callback closes
      // the dialog through Invoke and reports any engage error afterward.
      m_rtDirector.AFM.Engage(stopEngaging, err =>
      {
        try
        {
          Invoke(new Action(() => form.Close()));
        }
        catch (Exception e1)
        {
          Program.ShowErrorMessage(e1, "Engage Dialog Error");
        }

        if (err != null)
        {
          Program.ShowErrorMessage(err, "Engage Error");
        }
      });


      // Blocks until the completion callback closes the dialog.
      form.ShowDialog(this);
    }


    #endregion

    #region Dispose Code

    /// <summary>
    /// Disposes designer components; the child panels are disposed through the Controls collection
    /// by the base class.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.m_controlPanelNanoTAMeter = new AnalysisStudio.NanoTA.ControlPanelNanoTAMeter();
      this.m_controlPanelRamp = new AnalysisStudio.NanoTA.ControlPanelNanoTARamp();
      this.m_panelAFMProbe = new AnalysisStudio.AFM.ControlPanelAFM();
      this.SuspendLayout();
      // 
      // m_controlPanelNanoTAMeter
      // 
      this.m_controlPanelNanoTAMeter.AutoScroll = true;
      this.m_controlPanelNanoTAMeter.BackColor = System.Drawing.SystemColors.Control;
      this.m_controlPanelNanoTAMeter.Location = new System.Drawing.Point(951, 139);
      this.m_controlPanelNanoTAMeter.Name = "m_controlPanelNanoTAMeter";
      this.m_controlPanelNanoTAMeter.Size = new System.Drawing.Size(248, 205);
      this.m_controlPanelNanoTAMeter.TabIndex = 1;
      this.m_controlPanelNanoTAMeter.Title = "Meter";
      this.m_controlPanelNanoTAMeter.TitleColor = System.Drawing.Color.LightSteelBlue;
      this.m_controlPanelNanoTAMeter.TitleTextColor = System.Drawing.Color.White;
      // 
      // m_controlPanelRamp
      // 
      this.m_controlPanelRamp.AutoScroll = true;
      this.m_controlPanelRamp.BackColor = System.Drawing.SystemColors.Control;
      this.m_controlPanelRamp.Location = new System.Drawing.Point(1, 139);
      this.m_controlPanelRamp.Name = "m_controlPanelRamp";
      this.m_controlPanelRamp.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
      this.m_controlPanelRamp.Size = new System.Drawing.Size(947, 205);
      this.m_controlPanelRamp.TabIndex = 0;
      this.m_controlPanelRamp.Title = "nanoTA";
      this.m_controlPanelRamp.TitleColor = System.Drawing.Color.Gold;
      this.m_controlPanelRamp.TitleTextColor = System.Drawing.Color.White;
      // 
      // m_panelAFMProbe
      // 
      this.m_panelAFMProbe.Location = new System.Drawing.Point(1, 1);
      this.m_panelAFMProbe.Name = "m_panelAFMProbe";
      this.m_panelAFMProbe.Size = new System.Drawing.Size(1188, 132);
      this.m_panelAFMProbe.TabIndex = 2;
      this.m_panelAFMProbe.Title = "AFM Probe";
      this.m_panelAFMProbe.TitleColor = System.Drawing.Color.FromArgb(0, 132, 194);
      this.m_panelAFMProbe.TitleTextColor = System.Drawing.Color.White;
      // 
      // MainFormControlPanelVesta
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(1201, 347);
      this.ControlBox = false;
      this.Controls.Add(this.m_panelAFMProbe);
      this.Controls.Add(this.m_controlPanelNanoTAMeter);
      this.Controls.Add(this.m_controlPanelRamp);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "MainFormControlPanelVesta";
      this.ShowInTaskbar = false;
      this.Text = "Control Panel";
      this.ResumeLayout(false);

    }

    #endregion
  }
}
