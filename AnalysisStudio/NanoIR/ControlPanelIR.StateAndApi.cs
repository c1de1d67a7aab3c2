/*
 * Holds the state and public API of the nanoIR control panel. The Configuration property converts
 * between the spectrum editor controls and a SpectraConfiguration in both directions. Fast mode
 * produces a sweep configuration. Multi-region mode uses the stored multiSpectraConfig, and
 * otherwise a single segment is derived from start, size and point resolution. The other members
 * map the gain trackbar to a 1–20 digital gain, route pulse, polarization and power values either
 * to hardware or to the editor controls, and select or cancel the acquisition mode. Most members
 * dereference rtDirector without a null check, so it has to be assigned before they run;
 * IRImagingEnabled is the exception.
 */
using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.Data;
using AnalysisStudio.AFM;
using AnalysisStudio.Actuators;
using AnalysisStudio.Controls;
using AnalysisStudio.Document;
using AnalysisStudio.Document.Calibration;
using NationalInstruments.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AnalysisStudio.NanoIR
{
  /// <summary>
  /// Class that displays Nano IR2 related dockable window
  /// </summary>
  public partial class ControlPanelIR : ControlPanel, IRealtimeComponent, IRegistryPersistence, IArrayController2
  {
    #region Panel Configuration

    /// <summary>
    /// Returns the single settings instance created with the panel, so callers share and can modify
    /// the same object.
    /// </summary>
    public ControlPanelIRSettings Settings { get { return controlPanelSettings; } }
    private ControlPanelIRSettings controlPanelSettings = new ControlPanelIRSettings();

    private bool isLoading = true;
    private DirectorOfRealtimeManagement rtDirector;
    private SpectraConfiguration multiSpectraConfig;
    private EnhancedSpectraOptimize enhancedSpectraOptimize;
    /// <summary>
    /// Cancellation signal set by CancelACQ. As a ManualResetEvent it stays signalled until
    /// something calls Reset, so every waiter sees the cancel.
    /// </summary>
    ManualResetEvent cxEvent = new ManualResetEvent(false);
    /// <summary>
    /// Copied into every configuration built by the Configuration getter; starts at one spectrum.
    /// </summary>
    private int spectraCount = 1;
    /// <summary>
    /// Backing field for DigitalGain. It keeps the value exactly as assigned, while the trackbar
    /// only shows the rounded and clamped position.
    /// </summary>
    private double _dgain;
    private System.Windows.Forms.Timer statusTimer;
    private UtilityArray arrayForm;
    private bool suspendPulseUpdates;
    private bool pllOn;
    private double lastFocusPosition;
    private bool internalLaserControlsEnabled;
    bool suppressWavenumberUpdate;
    Thread focusMonitorThread;
    Thread pllMonitorThread;
    bool usrp_ignore;
    private int lastProbePowerIndex;
    private int lastDetectorGainIndex;
    private ManualResetEvent killthreads = new ManualResetEvent(false);
    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="ControlPanelIR"/> class.
    /// </summary>
    public ControlPanelIR()
    {
      // Double buffering together with AllPaintingInWmPaint and UserPaint makes the control paint
      // through an off-screen buffer, which reduces flicker on resize redraws.
      SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
      SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
      SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
      SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
      SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
      InitializeComponent();

      // The combo must hold the mode items before the AcquisitionMode setter is used, because that
      // setter rejects any mode whose item is not in this list.
      cbIRSpectrumMode.Items.AddRange(IRAcqModeList.Items.ToArray());
      RequiredSpectraAFMMode = AFM.AFMMode.Contact;

      BuildBackgroundOptionList();

      // The spectrum-count toolbar box is wired here in code, not in the designer, to its
      // key-filter and text-change handlers.
      m_tbSpectrumCount.KeyPress += new KeyPressEventHandler(m_tbSpectrumCount_KeyPress);
      m_tbSpectrumCount.TextChanged += new EventHandler(m_tbSpectrumCount_TextChanged);

      return;
    }

    /// <summary>
    /// Final preparation tasks required before executing an acquisition.
    /// </summary>
    public event PreAcquireHandler PreAcquire;

    /// <summary>
    /// Gets the current section of the IR spectrum configuration.
    /// </summary>
    /// <value>The spectrum configuraton.</value>
    public SpectraConfiguration Configuration
    {
      get
      {
        // Called off the UI thread, the getter marshals itself onto the UI thread with Invoke. The
        // nested call then sees InvokeRequired false and reads the controls directly.
        if (this.InvokeRequired)
        {
          return (SpectraConfiguration)this.Invoke(new Func<SpectraConfiguration>(() => { return this.Configuration; }));
        }

        SpectraConfiguration result;

        // Only Fast mode produces the sweep subclass, which carries the laser sweep rate and time
        // constant; stepped and any other mode get a plain configuration.
        if (IRAcqMode.Fast == this.AcquisitionMode)
        {
          result = new SpectraSweepConfig
            {
              sweepRate = LaserSweepRate,
              timeConstant = SweepTimeConstant,
            };
        }
        else
        {
          result = new SpectraConfiguration();
        }

        result.spectraCount = this.spectraCount;

        result.useSpectraCoaveraging = this.UseSpectraCoaveraging;

        // Resolution parameters are refreshed before the point resolution and oversample values
        // are read, so the copied values match what the controls currently imply.
        UpdateSpectraResolutionParameters();
        result.PointResolution = m_tbSpectraPointRes.ValueCenti;
        result.Oversample = m_cbSpectraOversample.SelectedIndex;

        #region Check For new parameters

        // Polarization is written only when the rotary polarizer is enabled; otherwise the
        // property is left as the new configuration object initialised it.
        if (rtDirector.Actuators.IRRotaryPolarizerEnabled)
        {
          result.Polarization = m_tbPolarization.Value;
        }

        // Pulse rate and duty cycle are copied together when the hardware supports either one.
        if (rtDirector.NanoIR.IRSupportsPulseRate || rtDirector.NanoIR.IRSupportsDutyCycle)
        {
          result.PulseRate = m_tbPulseRate.ValueKilo;
          result.DutyCycle = m_tbDutyCycle.Value;
        }
        if (rtDirector.NanoIR.IRSupportsPulseWidth)
        {
          result.PulseWidth = m_tbPulseWidth.ValueNano;
        }
        result.DutyCyclePrimacy = DutyCyclePrimacy;

        #endregion

        // Single-segment path, used when multi-region is unchecked or no multi-region definition
        // has been stored.
        if (!m_chkEnableMulti.Checked || multiSpectraConfig == null)
        {

          result.PreferSizePrimacy = m_rbResPt.Checked;

          // The end box sets only the direction of the sweep; the actual end comes from size and
          // resolution. Example: start 1000, end box 1500, size 101, resolution 2 gives increment
          // +1 and end 1000 + 100·2 = 1200. With start 1800, end box 1200, size 51 and resolution
          // 4 the end is 1800 − 50·4 = 1600. Rounding to six decimals trims floating-point
          // residue, and the cast truncates a fractional size.
          double start = Math.Round(m_tbStartWavenumber.ValueCenti, 6);
          double increment = m_tbEndWavenumber.ValueCenti >= m_tbStartWavenumber.ValueCenti ? +1.0 : -1.0;
          double end = Math.Round(start + increment * ((int)m_tbSpectraSize.Value - 1) * m_tbSpectraPointRes.ValueCenti, 6);

          result.SingleSegment(start, end, m_tbLaserPower.ValueHecto);
        }
        else
        {
          // New Segment objects are built from each stored segment, so the result does not share
          // the list object held in multiSpectraConfig.
          result.Segments = multiSpectraConfig.Segments.Select(seg => new SpectraConfiguration.Segment(seg)).ToList();
          // An empty stored definition falls back to the same single segment the non-multi path
          // derives from the controls.
          if (result.Segments.Count < 1)
          {
            double start = Math.Round(m_tbStartWavenumber.ValueCenti, 6);
            double increment = m_tbEndWavenumber.ValueCenti >= m_tbStartWavenumber.ValueCenti ? +1.0 : -1.0;
            double end = Math.Round(start + increment * ((int)m_tbSpectraSize.Value - 1) * m_tbSpectraPointRes.ValueCenti, 6);

            result.SingleSegment(start, end, m_tbLaserPower.ValueHecto);
          }
        }

        return result;
      }
      set
      {
        // Layout is suspended while many controls change and is resumed in the finally block even
        // when the assignment fails.
        m_layoutSpectra.SuspendLayout();

        try
        {

          var spec = value;

          // The info labels are cleared first, so a rejected configuration leaves them blank.
          m_labelMultiInfo1.Text = "";
          m_labelMultiInfo2.Text = "";
          m_labelMultiInfo3.Text = "";

          // A null configuration or one with no segments is rejected. The outer catch reports it
          // and turns multi-region mode off.
          if ((spec == null) || (spec.Segments == null) || (spec.Segments.Count < 1))
          {
            throw new Exception("Encountered invalid multi-region definition data.");
          }

          if ((spec != null) && (spec.Segments != null) && (spec.Segments.Count > 0))
          {
            // Label summary: one segment fills the first label, two fill two labels, and three
            // fill all three. With more than three, the third label shows a count instead, e.g.
            // five segments gives " ... 3 others ...".
            m_labelMultiInfo1.Text = spec.Segments[0].ToString();
            if (spec.Segments.Count > 1)
            {
              m_labelMultiInfo2.Text = spec.Segments[1].ToString();
              if (spec.Segments.Count == 3)
              {
                m_labelMultiInfo3.Text = spec.Segments[2].ToString();
              }
              else if (spec.Segments.Count > 3)
              {
                m_labelMultiInfo3.Text = string.Format(" ... {0} others ...", spec.Segments.Count - 2);
              }
            }
          }

          #region Check For Required Parameters

          // Each parameter group is wrapped separately so the reported inner exception names the
          // failing group. Values applied before a failure are kept in the controls.
          try
          {
            m_tbSpectraSize.Value = spec.Size;
            m_tbSpectraPointRes.ValueCenti = spec.PointResolution;
            m_tbStartWavenumber.ValueCenti = spec.Start;
            m_tbEndWavenumber.ValueCenti = spec.End;
            m_cbSpectraOversample.SelectedIndex = spec.Oversample;
          }
          catch (Exception ex)
          {
            throw new Exception("Spectrum definition error.", ex);
          }

          #endregion

          #region Check for new parameters

          try
          {
            // The optional parameters from here on are applied only when present. A configuration
            // without them leaves the current control values unchanged.
            if (spec.Polarization.HasValue)
            {
              m_tbPolarization.Value = spec.Polarization.Value;
            }
          }
          catch (Exception ex)
          {
            throw new Exception("Polarization parameter error.", ex);
          }

          try
          {
            if (spec.DutyCycle.HasValue)
            {
              m_tbDutyCycle.Value = spec.DutyCycle.Value;
            }
          }
          catch (Exception ex)
          {
            throw new Exception("Duty-cycle parameter error.", ex);
          }

          try
          {
            if (spec.PulseRate.HasValue)
            {
              m_tbPulseRate.ValueKilo = spec.PulseRate.Value;
            }
          }
          catch (Exception ex)
          {
            throw new Exception("Pulse-rate parameter error.", ex);
          }

          try
          {
            if (spec.PulseWidth.HasValue)
            {
              m_tbPulseWidth.ValueNano = spec.PulseWidth.Value;
            }
          }
          catch (Exception ex)
          {
            throw new Exception("Pulse-width parameter error.", ex);
          }

          try
          {
            if (spec.DutyCyclePrimacy.HasValue)
            {
              DutyCyclePrimacy = spec.DutyCyclePrimacy.Value;
            }
          }
          catch (Exception ex)
          {
            throw new Exception("Duty cycle primacy error.", ex);
          }

          try
          {
            if (spec.PreferSizePrimacy.HasValue)
            {
              // Both radio buttons are set explicitly, so exactly one of size primacy or
              // point-resolution primacy ends up checked.
              m_rbResPt.Checked = spec.PreferSizePrimacy.Value;
              m_rbSpectraPointRes.Checked = !spec.PreferSizePrimacy.Value;
            }
          }
          catch (Exception ex)
          {
            throw new Exception("Point-resolution parameter error.", ex);
          }

          #endregion

          // Resolution parameters are recomputed once all values are loaded, so derived fields
          // reflect the complete new definition.
          UpdateSpectraResolutionParameters();

          // The multi-region definition is stored only when multi-region mode is already checked.
          // It stores the result of spec.Duplicate(), not the caller's object.
          if (m_chkEnableMulti.Checked)
          {
            try
            {
              multiSpectraConfig = spec.Duplicate();
            }
            catch (Exception ex)
            {
              throw new Exception("An error occurred while copying the spectra configuration.", ex);
            }

            if (multiSpectraConfig.Segments.Count < 1)
            {
              throw new Exception("Encountered mal-formed multi-region definition data.");
            }
          }
        }
        catch (Exception ex)
        {
          // Every failure in the setter ends here. It shows one error, drops the stored
          // multi-region definition and unchecks multi-region mode. Exceptions raised by that
          // uncheck are swallowed, so the setter itself never throws.
          Program.ShowErrorMessage(new Exception("Multi-region parameter error.", ex), "Parameter Error");

          try
          {
            multiSpectraConfig = null;
            this.m_chkEnableMulti.Checked = false;
          }
          catch
          {
          }
        }
        finally
        {
          m_layoutSpectra.ResumeLayout();
        }
      }
    }


    #region Fixture Modulation Info
    public List<FrequencySearchWindow> FrequencySearchWindows
    {
      get
      {
        // In enhanced mode the optimizer's window list is returned as is, not copied. Otherwise a
        // new one-element list is built from the location and width boxes.
        if (m_chkEnhancedMode.Checked) { return enhancedSpectraOptimize.FrequencyWindows; }

        return new List<FrequencySearchWindow>() { new FrequencySearchWindow(m_tbFreqSearchLoc.Value, m_tbFreqSearchWidth.Value), };
      }
    }

    #endregion

    #region IR Imaging Mode

    /// <summary>Gets or sets a value indicating whether to IR imaging is enbaled.</summary>
    /// <value><c>true</c> if ir imaging enabled; otherwise, <c>false</c>.</value>
    public bool IRImagingEnabled
    {
      get
      {
        // Reports false while no realtime director is attached.
        return rtDirector != null && rtDirector.NanoIR.IsIRImagingEnabled;
      }
      set
      {
        if (null != rtDirector)
        {
          rtDirector.NanoIR.IsIRImagingEnabled = value;
        }
        // The checkbox is updated even with no director attached, so the UI can show a state the
        // hardware has not received.
        this.m_chkIRImagingEnabled.Checked = value;
      }
    }

    #endregion

    #region Digital Gain Control
    /// <summary>
    /// Gets or sets the digital gain.
    /// </summary>
    /// <value>The digital gain.</value>
    public double DigitalGain
    {
      get
      {
        return this._dgain;
      }
      set
      {
        this._dgain = value;
        // The trackbar receives the inverse mapping, clamped to its range. The stored gain may
        // therefore lie outside what the trackbar can show.
        this.m_trkGain.Value = DGainToTrkGain(value);
      }
    }

    /// <summary>
    /// Maps the trk gain value.
    /// </summary>
    /// <param name="trkGainValue">The TRK gain value.</param>
    /// <returns>Scaled dgain</returns>
    private double TrkGainToDGain(int trkGainValue)
    {
      int low = this.m_trkGain.Minimum;
      int high = this.m_trkGain.Maximum;
      // Maps the trackbar range linearly onto whole gains 1 to 20, with flooring. Example: range
      // 0–100 and position 50 gives floor(1 + 950/100) = 10; position 100 gives 20 and position 0
      // gives 1. Max guards positions below the minimum.
      return Math.Max(1.0, Math.Floor(1.0 + ((trkGainValue - low) * 19.0) / (high - low)));
    }

    /// <summary>
    /// Maps the digital gain
    /// </summary>
    /// <param name="dgain">The dgain value.</param>
    /// <returns>Scaled track bar value</returns>
    private int DGainToTrkGain(double dgain)
    {
      int low = this.m_trkGain.Minimum;
      int high = this.m_trkGain.Maximum;
      // Inverse of TrkGainToDGain, using ceiling so the round trip returns the same gain. Example:
      // range 0–100 and gain 10 gives ceil(9·100/19 = 47.37) = 48, and 48 maps back to
      // floor(10.12) = 10.
      int val = Convert.ToInt32(Math.Ceiling(low + ((dgain - 1.0) * (high - low)) / 19.0));

      // Clamps to the trackbar range, e.g. gain 25 gives ceil(126.3) = 127, which is clamped to
      // 100.
      return Math.Max(low, Math.Min(high, val));
    }
    #endregion

    #region IRealtimeControl Members

    IRAcqMode AcquisitionMode
    {
      get
      {
        return acquisitionMode;
      }
      set
      {
        // A value unknown to IRAcqModeList is rejected. So is one whose item is absent from the
        // mode combo. In both cases the field keeps its previous mode.
        var item = IRAcqModeList.Get(value);
        if (item == null)
        {
          throw new ArgumentException("IR acqusition mode was not recognized.", value.ToString());
        }
        if (cbIRSpectrumMode.Items.Contains(item))
        {
          this.cbIRSpectrumMode.SelectedItem = item;
          this.acquisitionMode = value;
        }
        else
        {
          throw new ArgumentException("IR Acqusition mode is not currently allowed.", item.ToString());
        }
      }
    }
    IRAcqMode acquisitionMode;

    AFMMode RequiredSpectraAFMMode { get; set; }

    /// <summary>
    /// Cancels the latest acquisition (if necessary).
    /// </summary>
    public void CancelACQ()
    {
      // The cancel event is signalled before the hardware request, so code waiting on it can stop
      // even if the hardware call fails.
      cxEvent.Set();

      switch (AcquisitionMode)
      {
        case IRAcqMode.Stepped:
        // Stepped mode and every unrecognised mode send an abort notification; only Fast mode
        // stops the sweep instead.
        default:
          rtDirector.NanoIR.AbortRequestNotify();
          break;
        case IRAcqMode.Fast:
          rtDirector.NanoIR.StopIRSweep();
          break;
      }
    }

    #endregion

    #region Rotary Polarizer

    /// <summary>
    /// Notifies the object the polarizer was (dis)enabled.
    /// </summary>
    public void NotifyRotaryPolarizerEnableChanged()
    {
      m_layoutGeneral.SuspendLayout();

      try
      {
        ManagerRealTimeActuators acts = rtDirector.Actuators;

        // At most one polarization editor is visible: continuous for a non-discretized polarizer,
        // the combo for a discretized one, and neither when the polarizer is disabled.
        m_paramPolarization.Visible = acts.IRRotaryPolarizerEnabled && !acts.IRRotaryPolarizerDiscretized;
        m_paramPolarizationDiscrete.Visible = acts.IRRotaryPolarizerEnabled && acts.IRRotaryPolarizerDiscretized;

        //enable for power maximizer
        bool enablePowerMax = Lorvovia.Config.ConfigFile<ConfigFileNanoIR>.Config.Enable.PowerMaximizer && (!acts.IRRotaryPolarizerEnabled || !acts.IsWireGridPolarizerEnabled);
        // Visibility requires the config flag plus either no rotary polarizer or no wire-grid
        // polarizer. Enabled state requires the flag plus an IR background. If either condition
        // fails, the maximizer is unchecked.
        bool enablePowerMaxUI = Lorvovia.Config.ConfigFile<ConfigFileNanoIR>.Config.Enable.PowerMaximizer && rtDirector.NanoIR.IRBackground != null;
        m_gbPowerMaximizer.Enabled = enablePowerMaxUI;
        m_gbPowerMaximizer.Visible = enablePowerMax;
        if (!enablePowerMax || !enablePowerMaxUI) { m_chkPowerMaxEnabled.Checked = false; }
      }
      finally
      {
        // Runs in finally, so layout resumes and parameters are re-laid out even when reading the
        // actuator state throws.
        m_layoutGeneral.ResumeLayout(true);
        UpdateLayoutParameters();
      }
    }

    #endregion

    #region Feedback Tracking

    /// <summary>
    /// Gets the pulse parameters.
    /// </summary>
    /// <value>The pulse parameters.</value>
    public ManagerRealTimeNanoIR.PulseParams GetPulseParams()
    {
      // Returns a clone, so callers can change the returned parameters without touching the
      // panel's own object. The cast yields null if Clone returns another type.
      return IRPulseParameters.Clone() as ManagerRealTimeNanoIR.PulseParams;
    }

    /// <summary>
    /// Pushes new pulse parameters to the control panel.
    /// If the laser's state is Ready, we call the serial driver to update those parameters,
    /// but if the laser state is not Ready, the parameters will get updated at the next Start().
    /// </summary>
    public void PushPulseParams(double kHz, double width_ns, double dutyCycle)
    {
      // The as-cast on Clone shows that PulseParams is a reference type, so these assignments
      // change the panel's own parameter object directly. That is why the new values persist for
      // the next start even when the laser is not ready.
      ManagerRealTimeNanoIR.PulseParams newParams = this.IRPulseParameters;
      newParams.PulseRate_kHz = kHz;
      newParams.PulseWidth_ns = width_ns;
      newParams.DutyCycle_Percent = dutyCycle;

      if (this.LaserIsReady)
      {
        // Whatever SetPulseParameters returns, not the requested values, is what gets passed to
        // UpdatePulseParameters.
        this.UpdatePulseParameters(rtDirector.NanoIR.SetPulseParameters(newParams));
      }
    }

    public void PushPulseParams(ManagerRealTimeNanoIR.PulseParams pulseParams)
    {
      // Unlike the other overload, this one stores nothing when the laser is not ready; the
      // parameters are simply dropped.
      if (this.LaserIsReady)
      {
        this.UpdatePulseParameters(rtDirector.NanoIR.SetPulseParameters(pulseParams));
      }
    }

    /// <summary>
    /// Pushes new polarization value to control panel based on whether or not this instrument can actuate the polarization.
    /// </summary>
    public void PushPolarization(double polarization)
    {
      if (rtDirector.Actuators.IRRotaryPolarizerDiscretized)
      {
        // The value is snapped to the nearest discrete position first, then the combo item with
        // exactly that value is selected. If no item matches, the selection stays as it was.
        polarization = rtDirector.Actuators.GetRotaryPolarizerNearestDiscreteValue(polarization);
        foreach (ManagerRealTimeActuators.DiscretePolarization item in m_cbPolarizationDiscrete.Items)
        {
          if (item.Value == polarization)
          {
            m_cbPolarizationDiscrete.SelectedItem = item;
            break;
          }
        }
      }
      else
      {
        m_tbPolarization.Value = polarization;
      }
    }
    /// <summary>
    /// Pushes a new laser power to the control panel based on whether this instrument can actuate the laser power.
    /// </summary>
    public void PushIRPower(double value)
    {
      // Accepts a fraction from 0 to 1 inclusive; anything else throws before any control changes.
      if (value < 0 || value > 1)
      {
        throw new ArgumentOutOfRangeException("IR Power expected to be between 0 and 1.");
      }

      if (rtDirector.Actuators.IRMeshAttenuatorEnabled)
      {
        if (rtDirector.Actuators.IRMeshAttenuatorEnabled)
        {
          // Selects the discrete power nearest the request, e.g. items 0.1, 0.5 and 1.0 with a
          // request of 0.4 select 0.5. OrderBy is stable, so a tie picks the earlier item, and an
          // empty list clears the selection.
          m_cbLaserPowerDiscrete.SelectedItem = m_cbLaserPowerDiscrete.Items.Cast<ManagerRealTimeActuators.DiscretePower>().OrderBy(p => Math.Abs(value - p.Value)).FirstOrDefault();
        }
      }
      else
      {
        m_tbLaserPower.ValueHecto = value;
      }
    }

    /// <summary>
    /// Sets the lockin to user requested idle time constant.
    /// </summary>
    public void SetLockinIdleTimeConstant()
    {
      // Applies only on Mirage setups, and only when the idle time-constant setting exists and is
      // enabled.
      if (!this.Settings.IsMirage)
      {
        return;
      }
      if (Lorvovia.Config.ConfigFile<ConfigFileMirage>.Config.Settings == null || Lorvovia.Config.ConfigFile<ConfigFileMirage>.Config.Settings.idleTimeConst == null || !Lorvovia.Config.ConfigFile<ConfigFileMirage>.Config.Settings.idleTimeConst.IsEnabled)
      {
        return;
      }
      double tc = Lorvovia.Config.ConfigFile<ConfigFileMirage>.Config.Settings.idleTimeConst.DataValue.Value;
      // Acquisition and meter channels are merged, and Distinct (default equality) drops
      // duplicates so each lock-in channel is updated once.
      IEnumerable<DataChannel> allLockinChannels = this.Settings.AcqChannels.Concat(this.Settings.MirageMeterChannels).Distinct();
      rtDirector.Hardware.UpdateLockinTimeConstant(allLockinChannels, tc);
    }

    #endregion

    #region UI Display

    private double LaserSweepRate
    {
      get
      {
        // The IR background's fast-sweep speed overrides the configured default sweep rate when it
        // has a value.
        IRBackground bkg = rtDirector.NanoIR.IRBackground;
        if (bkg != null && bkg.fastIRSweepSpeed.HasValue)
        {
          return (double)bkg.fastIRSweepSpeed.Value;
        }
        return Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.FastSpectra.LaserSweepRate;
      }
    }

    private double SweepTimeConstant
    {
      get
      {
        IRBackground bkg = rtDirector.NanoIR.IRBackground;
        // Falls back to 0 when there is no background or it has no time constant.
        if (bkg != null && bkg.fastIRTimeConstantSec.HasValue)
        {
          return (double)bkg.fastIRTimeConstantSec.Value;
        }
        return 0.0;
      }
    }

    private double SweepCaptureDelay
    {
      get
      {
        IRBackground bkg = rtDirector.NanoIR.IRBackground;
        // Falls back to 0 when there is no background or it has no sample delay.
        if (bkg != null && bkg.fastIRSampleDelaySec.HasValue)
        {
          return (double)bkg.fastIRSampleDelaySec.Value;
        }
        return 0.0;
      }
    }

    private int SpectraCoaveragesLog2
    {
      get;
      set;
    }
    #endregion

    /// <summary>
    /// These plot objects are created with the panel, separately from the plots declared with the
    /// other controls.
    /// </summary>
    NationalInstruments.UI.WaveformPlot m_deflectionPlot = new NationalInstruments.UI.WaveformPlot();

    NationalInstruments.UI.WaveformPlot m_fftPlot = new NationalInstruments.UI.WaveformPlot();

    NationalInstruments.UI.WaveformPlot m_laserPowerPlot = new NationalInstruments.UI.WaveformPlot();

    object mirageChannelSyncObject = new object();
    object mirageDefChannel;
    object mirageFFTChannel;

    #region Controls

    private System.ComponentModel.IContainer components;
    private Lorvovia.Controls.ControlTAGraph m_graphDeflection;
    private NationalInstruments.UI.WaveformPlot waveformPlot1;
    private NationalInstruments.UI.XAxis m_xAxisDeflection;
    private NationalInstruments.UI.YAxis yAxis1;
    private Lorvovia.Controls.IRPowerMeter m_defMeter;
    private Lorvovia.Controls.IRPowerMeter m_fftMeter;
    private System.Windows.Forms.Button m_btnReset;
    private Lorvovia.Controls.ControlTAGraph m_graphFFT;
    private NationalInstruments.UI.WaveformPlot waveformPlot2;
    private NationalInstruments.UI.XAxis xAxis1;
    private NationalInstruments.UI.YAxis yAxis4;
    private NationalInstruments.UI.XYCursor xyCursor1;
    private NationalInstruments.UI.XYCursor xyCursor2;
    private Lorvovia.Controls.ControlTAGroupBox m_gbMeter;
    private System.Windows.Forms.ToolStripButton m_btnStartLaser;
    private System.Windows.Forms.ToolStripButton m_btnStopLaser;
    private AnalysisStudio.Controls.ClickToolStrip toolStrip2;
    private System.Windows.Forms.ToolStripButton m_btnAcquire;
    private System.Windows.Forms.ToolStripButton m_btnCancel;
    private System.Windows.Forms.Label label12;
    private Lorvovia.Controls.ControlTAMeterBar m_ledLaser;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton m_btnArray;
    private System.Windows.Forms.ToolStripButton m_btnAlignLaser;
    private System.Windows.Forms.ToolStripButton m_btnAlignLaserComplete;
    private System.Windows.Forms.ToolStripButton m_btnOptimizeIRToolStripButton;
    private System.Windows.Forms.ToolStripTextBox m_tbSpectrumCount;
    private System.Windows.Forms.ToolStripLabel m_lblSpectrumCount;
    /// <summary>
    /// Its Minimum and Maximum define the range that TrkGainToDGain and DGainToTrkGain map onto
    /// gains 1 to 20.
    /// </summary>
    private System.Windows.Forms.TrackBar m_trkGain;
    private System.Windows.Forms.Label m_lblAmp;
    private System.Windows.Forms.Label m_lblPeak;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
    private Lorvovia.Controls.ControlTAGroupBox m_gbGeneral;
    private System.Windows.Forms.TableLayoutPanel m_layoutGeneral;
    private System.Windows.Forms.FlowLayoutPanel flowPanelGeneralIRParams;
    private System.Windows.Forms.TableLayoutPanel m_paramWavenumber;
    private System.Windows.Forms.Label label1;
    private Lorvovia.Metric.DataTextBox m_tbWavenumber;
    private System.Windows.Forms.TableLayoutPanel m_paramOversample;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.ComboBox m_cbOversample;
    private System.Windows.Forms.TableLayoutPanel m_paramPulseRate;
    private System.Windows.Forms.Label m_lblPulseRate;
    private Lorvovia.Metric.DataTextBox m_tbPulseRate;
    private System.Windows.Forms.TableLayoutPanel m_paramLaserPower;
    private System.Windows.Forms.Label label2;
    private Lorvovia.Metric.DataTextBox m_tbLaserPower;
    private System.Windows.Forms.TableLayoutPanel m_paramDutyCycle;
    private System.Windows.Forms.Label m_lblDutyCycle;
    private Lorvovia.Metric.DataTextBox m_tbDutyCycle;
    private System.Windows.Forms.TableLayoutPanel m_paramPolarization;
    private Lorvovia.Metric.DataTextBox m_tbPolarization;
    private System.Windows.Forms.Label m_lblPolarization;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
    private System.Windows.Forms.TableLayoutPanel m_paramFreqSearchLoc;
    private System.Windows.Forms.Label label17;
    private Lorvovia.Metric.DataTextBox m_tbFreqSearchLoc;
    private System.Windows.Forms.TableLayoutPanel m_paramFreqSearchWidth;
    private System.Windows.Forms.Label label14;
    private Lorvovia.Metric.DataTextBox m_tbFreqSearchWidth;
    private System.Windows.Forms.TableLayoutPanel m_paramBandPassEn;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.CheckBox m_chkBandPassEn;
    private System.Windows.Forms.TableLayoutPanel m_paramBandPassFilterForce;
    private Lorvovia.Metric.DataTextBox m_tbBandPassFilterForce;
    private System.Windows.Forms.Label label23;
    private System.Windows.Forms.TableLayoutPanel m_paramIRImagingEnabled;
    private System.Windows.Forms.CheckBox m_chkIRImagingEnabled;
    private System.Windows.Forms.Label label15;
    private Lorvovia.Controls.ControlTAGroupBox m_gbSpectra;
    private System.Windows.Forms.FlowLayoutPanel m_layoutSpectra;
    private System.Windows.Forms.TableLayoutPanel m_paramSpectraSize;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.RadioButton m_rbResPt;
    private Lorvovia.Metric.DataTextBox m_tbSpectraSize;
    private System.Windows.Forms.TableLayoutPanel m_paramSpectraPointRes;
    private Lorvovia.Metric.DataTextBox m_tbSpectraPointRes;
    private System.Windows.Forms.RadioButton m_rbSpectraPointRes;
    private System.Windows.Forms.Label m_labelSpectraPointRes;
    private System.Windows.Forms.TableLayoutPanel m_paramStartWavenumber;
    private System.Windows.Forms.Label label7;
    private Lorvovia.Metric.DataTextBox m_tbStartWavenumber;
    private System.Windows.Forms.TableLayoutPanel m_paramEndWavenumber;
    private System.Windows.Forms.Label label13;
    /// <summary>
    /// The Configuration getter reads this box only to choose the sweep direction relative to the
    /// start wavenumber.
    /// </summary>
    private Lorvovia.Metric.DataTextBox m_tbEndWavenumber;
    private System.Windows.Forms.TableLayoutPanel m_paramSpectraOversample;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.ComboBox m_cbSpectraOversample;
    private System.Windows.Forms.TableLayoutPanel m_paramMultiInfo1;
    private System.Windows.Forms.Label m_labelMultiInfo1;
    private System.Windows.Forms.TableLayoutPanel m_paramMultiInfo2;
    private System.Windows.Forms.Label m_labelMultiInfo2;
    private Lorvovia.Controls.ControlTAGroupBox m_gbPowerMaximizer;
    private System.Windows.Forms.TableLayoutPanel m_layoutPowerMaximizer;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private Lorvovia.Metric.DataTextBox m_tbPowerMaxAttenuation;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    private System.Windows.Forms.Label label10;
    private Lorvovia.Metric.DataTextBox m_tbPowerMaxRefWavenum;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.CheckBox m_chkPowerMaxEnabled;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.TableLayoutPanel m_paramKeepRawData;
    private System.Windows.Forms.CheckBox m_chkKeepRawData;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TableLayoutPanel m_paramEnableMulti;
    private System.Windows.Forms.CheckBox m_chkEnableMulti;
    private System.Windows.Forms.Label label35;
    private System.Windows.Forms.TableLayoutPanel m_paramLaserPowerDiscrete;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.ComboBox m_cbLaserPowerDiscrete;
    private System.Windows.Forms.TableLayoutPanel m_paramPulseWidth;
    private System.Windows.Forms.Label label5;
    private Lorvovia.Metric.DataTextBox m_tbPulseWidth;
    private System.Windows.Forms.TableLayoutPanel m_paramLaserStatus;
    private System.Windows.Forms.Label m_labelLaserStatus;
    private System.Windows.Forms.TableLayoutPanel m_parameterPowerMaxHysteresis;
    private Lorvovia.Metric.DataTextBox m_tbHysteresisThreshold;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.TableLayoutPanel paramTimeDelay;
    private System.Windows.Forms.Label label22;
    private Lorvovia.Metric.DataTextBox m_tbTimeDelay;
    private System.Windows.Forms.TableLayoutPanel paramTimeWindow;
    private System.Windows.Forms.Label label24;
    private Lorvovia.Metric.DataTextBox m_tbTimeWindow;
    private System.Windows.Forms.TableLayoutPanel paramTimeWindowEnable;
    private System.Windows.Forms.CheckBox m_chkTimeWindowEnabled;
    private System.Windows.Forms.Label label25;
    private System.Windows.Forms.Button btnIRFocusUp;
    private System.Windows.Forms.Button btnIRFocusDn;
    private System.Windows.Forms.TableLayoutPanel paramEnhancedEn;
    private System.Windows.Forms.CheckBox m_chkEnhancedMode;
    private System.Windows.Forms.Label label26;
    private System.Windows.Forms.Button btnEnhancedConfig;
    private System.Windows.Forms.Button btnMultiConfig;
    private System.Windows.Forms.TableLayoutPanel m_paramMultiInfo3;
    private System.Windows.Forms.Label m_labelMultiInfo3;
    private System.Windows.Forms.Button btnTimeWindowConfig;
    private System.Windows.Forms.TableLayoutPanel m_paramPolarizationDiscrete;
    private System.Windows.Forms.Label label29;
    private System.Windows.Forms.ComboBox m_cbPolarizationDiscrete;
    private System.Windows.Forms.RadioButton m_rbPulseWidth;
    private System.Windows.Forms.RadioButton m_rbDutyCycle;
    private System.Windows.Forms.ToolStripButton btnPulseTune;
    private System.Windows.Forms.ToolStripButton btnIRSettings;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.Label lblIRFocusPos;
    private System.Windows.Forms.Label label27;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.Label label31;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    /// <summary>
    /// Filled in the constructor from IRAcqModeList. Its items decide which modes the
    /// AcquisitionMode setter accepts.
    /// </summary>
    private System.Windows.Forms.ToolStripComboBox cbIRSpectrumMode;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
    private System.Windows.Forms.TableLayoutPanel paramIRFocus;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
    private System.Windows.Forms.TableLayoutPanel paramBackgroundOption;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.ComboBox cbBackgroundOption;
    private System.Windows.Forms.ToolStripButton m_btnOptimizeIRToolStripButton2;
    private System.Windows.Forms.TableLayoutPanel paramTimeConstant;
    private System.Windows.Forms.Label label28;
    private System.Windows.Forms.Label label21;
    private Lorvovia.Metric.DataTextBox tbTimeConstant;
    private System.Windows.Forms.CheckBox chkUseImagingTimeConstant;
    private System.Windows.Forms.Label label30;
    private Lorvovia.Metric.DataTextBox tbHarmonic;
    private System.Windows.Forms.TableLayoutPanel paramUseSpectraCoaveraging;
    private System.Windows.Forms.CheckBox chkUseSpectraCoaveraging;
    private System.Windows.Forms.Label label32;
    private System.Windows.Forms.TableLayoutPanel paramUseMinOffset;
    private System.Windows.Forms.CheckBox chkUseMinOffset;
    private System.Windows.Forms.Label label33;
    private System.Windows.Forms.TableLayoutPanel paramProbePower;
    private System.Windows.Forms.Label label34;
    private System.Windows.Forms.ComboBox cbProbePowerDiscrete;
    private System.Windows.Forms.TableLayoutPanel paramMirageDetector;
    private System.Windows.Forms.Label label36;
    private System.Windows.Forms.ComboBox cbDetectorGain;
    private System.Windows.Forms.ToolStripButton btnAlignLaserToProbe;
    private System.Windows.Forms.TableLayoutPanel paramPLLStatus;
    private System.Windows.Forms.PictureBox pictureBox1;

    #endregion
  }
}
