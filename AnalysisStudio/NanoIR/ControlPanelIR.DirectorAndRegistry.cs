/*
 * Binds the nanoIR control panel to the realtime director, connects it to hardware, scan and
 * configuration events and later disconnects it, and saves and restores its user settings in the
 * per-user registry. LoadRTDirector must run first. It stores the director that LoadRTEvents,
 * UnloadRTEvents and RegistryRestoreState use, and it builds the spectra optimizer whose
 * parameters the registry methods read and write. It also sets up the deflection, FFT and
 * laser-power plots. LoadRTEvents and UnloadRTEvents are mirror lists, so a handler added in one
 * must be removed in the other. Registry values sit under a key built from the hardware system and
 * laser name, so each laser keeps its own set, and a few options are saved to the nanoIR config
 * file instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Microsoft.Win32;
using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Ir6455Usb;
using Lorvovia.Plot;
using System.Linq.Expressions;
using Lorvovia.Metric;
using AnalysisStudio.NanoIR;
using System.Xml.Serialization;
using System.IO;

namespace AnalysisStudio.NanoIR
{
	public partial class ControlPanelIR : ControlPanel, IRealtimeComponent, IRegistryPersistence, IArrayController2, IArrayControllerBase, IArrayControllerHyper
	{
        #region Private Properties
        
        private int ImagingCoaveragesLog2 { get; set; }
        
        /// <summary>
        /// True only when more than one spectrum is requested and the checkbox is ticked, so a
        /// single-spectrum acquisition never coaverages whatever the checkbox shows.
        /// </summary>
        private bool UseSpectraCoaveraging
        {
            get { return spectraCount > 1 && chkUseSpectraCoaveraging.Checked; }
        }

        /// <summary>
        /// Has no backing field; reading or writing goes straight to the duty-cycle radio button,
        /// so setting it changes the visible UI state.
        /// </summary>
        private bool DutyCyclePrimacy
        {
            get { return m_rbDutyCycle.Checked; }
            set { m_rbDutyCycle.Checked = value; }
        }

        /// <summary>
        /// The getter builds a new PulseParams snapshot on every read from the four pulse controls,
        /// taking pulse rate in kilo units and pulse width in nano units. The setter stores nothing
        /// itself and only forwards the value to UpdatePulseParameters.
        /// </summary>
        private ManagerRealTimeNanoIR.PulseParams IRPulseParameters
        {
            get
            {
                return new ManagerRealTimeNanoIR.PulseParams()
                {
                    DutyCycle_Percent = m_tbDutyCycle.Value,
                    DutyCyclePrimacy = m_rbDutyCycle.Checked,
                    PulseRate_kHz = m_tbPulseRate.ValueKilo,
                    PulseWidth_ns = m_tbPulseWidth.ValueNano
                };
            }
            set
            {
                UpdatePulseParameters(value);
            }
        }
        
        /// <summary>
        /// Uses the same six-decimal rounding that RegistrySaveState applies to the start and end
        /// wavenumbers.
        /// </summary>
        private double Wavenumber { get { return Math.Round(m_tbWavenumber.ValueCenti, 6); } }
        private double LaserPower { get { return m_tbLaserPower.ValueHecto; } }
        private double LaserPolarization { get { return m_tbPolarization.Value; } }
        /// <summary>
        /// Queries the director on every read, so it fails if read before LoadRTDirector has set
        /// rtDirector.
        /// </summary>
        private bool LaserIsReady { get { return rtDirector.NanoIR.IsLaserReady; } }

        /// <summary>
        /// Static, so this flag is shared by every ControlPanelIR instance rather than kept per
        /// panel.
        /// </summary>
        private static bool InCallback { get; set; }

        /// <summary>
        /// Getter: any failure falls back to Normal, such as no selection or a selected item that
        /// is not a BackgroundType (the as-cast gives null and reading Option throws). Setter:
        /// scans the items and selects the ones whose Option equals the value, skipping items of
        /// other types. If none match, the selection is left as it was; if several match, the last
        /// one wins.
        /// </summary>
        private Lorvovia.Config.ConfigFileNanoIR.BackgroundOption BkgOption
        {
            get
            {
                try
                {
                    return (cbBackgroundOption.SelectedItem as Lorvovia.Config.ConfigFileNanoIR.BackgroundType).Option;
                }
                catch { return Lorvovia.Config.ConfigFileNanoIR.BackgroundOption.Normal; }
            }
            set
            {
                foreach (object o in cbBackgroundOption.Items)
                {
                    if (o is Lorvovia.Config.ConfigFileNanoIR.BackgroundType)
                    {
                        if ((o as Lorvovia.Config.ConfigFileNanoIR.BackgroundType).Option.Equals(value))
                        {
                            cbBackgroundOption.SelectedItem = o;
                        }
                    }
                }
            }
        }

        private double LockinTimeConstantSec { get; set; }
        private bool UseImageTimeConstant { get; set; }
        private int LockinHarmonic { get; set; }

        #endregion
        
        #region Realtime Component

        /// <summary>
        /// Each setup step rethrows its exception wrapped in a numbered message that names the
        /// failed step. The outer catch shows that message as a warning instead of letting it
        /// propagate, so the steps after a failure are skipped but the panel still loads.
        /// </summary>
        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
		{
            try
            {
                // Stored before any step that can fail, so event wiring and registry restore can
                // still reach the director if a later step throws.
                this.rtDirector = rtDirector;
                try
                {
                    controlPanelSettings.LoadRTDirector(this.rtDirector);
                }
                catch (Exception ex)
                {
                    throw new Exception("Encountered Error #601", ex);
                }

                try
                {
                    enhancedSpectraOptimize = new EnhancedSpectraOptimize(this.rtDirector.NanoIR);
                }
                catch (Exception ex)
                {
                    throw new Exception("Encountered Error #602", ex);
                }
                
                try
                {
                    var sampleRate_kHz = this.rtDirector.NanoIR.IR6455Config.SampleRateValue() / 1000.0;
                }
                catch (Exception ex)
                {
                    throw new Exception("Encountered Error #603", ex);
                }
                
                try
                {
                    var sampleRate = (Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.Background ?? new Lorvovia.Config.ConfigFileNanoIR.BackgroundSettings()).sampleRate;
                    var sampleRateKHz = sampleRate.ConvertValue(Prefix.kilo);
                }
                catch (Exception ex)
                {
                    throw new Exception("Encountered Error #604", ex);
                }

                // Paired with ResumeLayout in the finally below, so layout resumes even when a
                // plot setup step throws. The pairing only holds once SuspendLayout itself has
                // succeeded, because it sits outside that try.
                try
                {
                    SuspendLayout();
                }
                catch (Exception ex)
                {
                    throw new Exception("Encountered Error #605", ex);
                }

                try
                {
                    try
                    {
                        // Both graph toolbars offer CSV export only; image export is hidden.
                        m_graphDeflection.ButtonExportToCSV.Visible = true;
                        m_graphDeflection.ButtonExportToImage.Visible = false;
                        m_graphFFT.ButtonExportToCSV.Visible = true;
                        m_graphFFT.ButtonExportToImage.Visible = false;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Encountered Error #606", ex);
                    }

                    try
                    {
                        // Keeps up to 32768 points, and ClearData empties any history left from an
                        // earlier load before the plot is attached.
                        m_deflectionPlot.HistoryCapacity = 32768;
                        m_deflectionPlot.ClearData();
                        m_deflectionPlot.LineColor = Color.DodgerBlue;
                        m_deflectionPlot.Visible = false;
                        m_deflectionPlot.YAxis = m_graphDeflection.YAxes[0];
                        m_deflectionPlot.DefaultIncrement = 1.0;
                        m_graphDeflection.Plots.Add(m_deflectionPlot);
                        // Cursors[0] is bound to this plot, which is the cursor just added only if
                        // the graph had no cursors before; the FFT graph below relies on the same
                        // assumption.
                        m_graphDeflection.Cursors.Add(xyCursor2);
                        m_graphDeflection.Cursors[0].Plot = m_deflectionPlot;
                        m_graphDeflection.XAxes[0].Caption = "Time (ms)";
                        m_graphDeflection.YAxes[0].Caption = "Deflection";
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Encountered Error #607", ex);
                    }

                    try
                    {
                        m_fftPlot.HistoryCapacity = 32768;
                        m_fftPlot.ClearData();
                        m_fftPlot.LineColor = Color.Red;
                        m_fftPlot.Visible = false;
                        m_fftPlot.YAxis = m_graphFFT.YAxes[0];
                        m_fftPlot.DefaultIncrement = 1.0;
                        m_graphFFT.Plots.Add(m_fftPlot);
                        m_graphFFT.Cursors.Add(xyCursor1);
                        m_graphFFT.Cursors[0].Plot = m_fftPlot;
                        m_graphFFT.XAxes[0].Caption = "Frequency (kHz)";
                        m_graphFFT.YAxes[0].Caption = "IR Amplitude";
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Encountered Error #608", ex);
                    }

                    try
                    {
                        // The laser-power trace shares the deflection graph and its first Y axis,
                        // so it is drawn on the same scale under the "Deflection" caption.
                        m_laserPowerPlot.HistoryCapacity = 32768;
                        m_laserPowerPlot.ClearData();
                        m_laserPowerPlot.LineColor = Color.Orange;
                        m_laserPowerPlot.Visible = false;
                        m_laserPowerPlot.YAxis = m_graphDeflection.YAxes[0];
                        m_laserPowerPlot.DefaultIncrement = 1.0;
                        m_graphDeflection.Plots.Add(m_laserPowerPlot);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Encountered Error #609", ex);
                    }

                    try
                    {
                        m_defMeter.Reset();
                        m_fftMeter.Reset();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Encountered Error #610", ex);
                    }
                    
                    try
                    {
                        m_btnAlignLaser.Visible = false;
                        m_btnAlignLaserComplete.Visible = false;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Encountered Error #612", ex);
                    }
                    
                    try
                    {
                        // The spectrum-mode selector is shown only when the laser implements
                        // ILaserSweepable2; a laser of any other type, or no laser, gives null
                        // from the as-cast and hides it.
                        var ilsS = this.rtDirector.NanoIR.IRLaser as ILaserSweepable2;
                        cbIRSpectrumMode.Visible = ilsS != null;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Encountered Error #613", ex);
                    }
                }
                finally
                {
                    ResumeLayout();
                }
            }
            catch (Exception ex)
            {
                // Errors from every numbered step end up here and are shown as a warning, not
                // rethrown to the caller.
                Program.ShowErrorMessage(ex, "Warning");
            }
		}

        /// <summary>
        /// Needs rtDirector from LoadRTDirector. Every subscription here has a matching removal in
        /// UnloadRTEvents, and a handler added to one list must be added to the other, or the panel
        /// keeps receiving events after unloading.
        /// </summary>
        public void LoadRTEvents()
        {
            controlPanelSettings.LoadRTEvents();
            Program.TheMainForm.Initialized += MainForm_Initialized;

            rtDirector.AFM.ScanUpdateEvent += AFM_ScanUpdateEvent;
            rtDirector.AFM.ScanPreStartEvent += AFM_ScanPreStart;
            rtDirector.AFM.ScanStartEvent += AFM_ScanStartEvent;
            rtDirector.AFM.ScanStopEvent += AFM_ScanStopEvent;
            rtDirector.AFM.Engaged += AFM_Engaged;
            rtDirector.AFM.Withdrawn += AFM_Withdrawn;
            rtDirector.AFM.AFMModeUpdated += AFM_AFMModeUpdated;

            rtDirector.NanoIR.EnableControls += NanoIR_EnableControls;
            rtDirector.NanoIR.DisableControls += NanoIR_DisableControls;
            rtDirector.NanoIR.UpdateHardware += NanoIR_UpdateHardware;
            rtDirector.NanoIR.InitializeHardware += NanoIR_InitializeHardware;
            rtDirector.NanoIR.DeinitializeHardware += NanoIR_DeinitializeHardware;
            rtDirector.NanoIR.IRBackgroundChanged += NanoIR_IRBackgroundChanged;
            
            rtDirector.NanoIR.RxCoAverageData += NanoIR_RxCoAverageData;
            rtDirector.NanoIR.IRACQBegin += NanoIR_IRACQBegin;
            rtDirector.NanoIR.ScanComplete += NanoIR_IRACQComplete;
            rtDirector.NanoIR.IRLaserStarted += NanoIR_IRLaserStarted;
            rtDirector.NanoIR.IRLaserStopped += NanoIR_IRLaserStopped;
            rtDirector.NanoIR.IRLaserWavelengthChanged += NanoIR_IRLaserWavelengthChanged;
            rtDirector.NanoIR.IRLaserBandwidthChanged += NanoIR_IRLaserBandwidthChanged;
            rtDirector.NanoIR.IRLaserPulseRateChanged += NanoIR_IRLaserPulseRateChanged;
            rtDirector.NanoIR.IRPulseParametersInvalidated += NanoIR_IRPulseParametersInvalidated;
            rtDirector.NanoIR.IRLaserErrorDetected += NanoIR_IRLaserErrorDetected;
            rtDirector.NanoIR.AlignmentLaserStarted += NanoIR_AlignmentLaserStarted;
            rtDirector.NanoIR.AlignmentLaserStopped += NanoIR_AlignmentLaserStopped;
            rtDirector.Actuators.FocusPositionChanged += Actuators_FocusPositionUpdated;

            ConfigFileIR6455.MeshAttenuatorDescriptorChanged += ConfigFileIR6455_MeshAttenuatorDescriptorChanged;
            // The IR filter change is routed to the same handler as the mesh attenuator change, so
            // both kinds of change are handled in one place.
            ConfigFileNanoIR.NanoIRFilterConfig.IRFilterChanged += ConfigFileIR6455_MeshAttenuatorDescriptorChanged;
            ConfigFileNanoIR.ConfigChanged += ConfigFileNanoIR_ConfigChanged;
            Settings.AcqChannelsChanged += Settings_AcqChannelsChanged;
            Settings.MirageSettingsChanged += Settings_MirageSettingsChanged;

            // A Windows Forms timer, so its ticks run on the UI thread, about three times a second
            // at 333 ms.
            statusTimer = new Timer();
            statusTimer.Interval = 333;
            statusTimer.Tick += statusTimer_Tick;
            statusTimer.Start();

            rtDirector.NanoIR.IRLaserStartupStatusChanged += NanoIR_LaserReady;
            // Syncs the current readiness right after subscribing, so the panel is correct even if
            // the laser became ready before this handler was attached.
            SetLaserStatus(rtDirector.NanoIR.IsLaserReady);
            // Pushes the values currently in the pulse controls through UpdatePulseParameters, the
            // same path the IRPulseParameters setter uses.
            UpdatePulseParameters(IRPulseParameters);
            rtDirector.NanoIR.Trig2LaserPulseEnabledChanged += NanoIR_Trig2LaserPulseEnabledChanged;

            // Runs after all handlers are attached, so the spectrum controls start from the
            // current hardware state.
            UpdateSpectrumAcqAvailability();
        }

        /// <summary>
        /// Must follow LoadRTEvents and run once per load, because statusTimer is stopped, disposed
        /// and set to null here, and a second call would dereference null.
        /// </summary>
        public void UnloadRTEvents()
        {
            controlPanelSettings.UnloadRTEvents();
            Program.TheMainForm.Initialized -= MainForm_Initialized;

            rtDirector.AFM.ScanUpdateEvent -= AFM_ScanUpdateEvent;
            rtDirector.AFM.ScanPreStartEvent -= AFM_ScanPreStart;
            rtDirector.AFM.ScanStartEvent -= AFM_ScanStartEvent;
            rtDirector.AFM.ScanStopEvent -= AFM_ScanStopEvent;
            rtDirector.AFM.Engaged -= AFM_Engaged;
            rtDirector.AFM.Withdrawn -= AFM_Withdrawn;
            rtDirector.AFM.AFMModeUpdated -= AFM_AFMModeUpdated;

            rtDirector.NanoIR.EnableControls -= NanoIR_EnableControls;
            rtDirector.NanoIR.DisableControls -= NanoIR_DisableControls;
            rtDirector.NanoIR.UpdateHardware -= NanoIR_UpdateHardware;
            rtDirector.NanoIR.InitializeHardware -= NanoIR_InitializeHardware;
            rtDirector.NanoIR.DeinitializeHardware -= NanoIR_DeinitializeHardware;
            rtDirector.NanoIR.IRBackgroundChanged -= NanoIR_IRBackgroundChanged;
            
            rtDirector.NanoIR.RxCoAverageData -= NanoIR_RxCoAverageData;
            rtDirector.NanoIR.IRACQBegin -= NanoIR_IRACQBegin;
            rtDirector.NanoIR.ScanComplete -= NanoIR_IRACQComplete;
            rtDirector.NanoIR.IRLaserStarted -= NanoIR_IRLaserStarted;
            rtDirector.NanoIR.IRLaserStopped -= NanoIR_IRLaserStopped;
            rtDirector.NanoIR.IRLaserWavelengthChanged -= NanoIR_IRLaserWavelengthChanged;
            rtDirector.NanoIR.IRLaserBandwidthChanged -= NanoIR_IRLaserBandwidthChanged;
            rtDirector.NanoIR.IRLaserPulseRateChanged -= NanoIR_IRLaserPulseRateChanged;
            rtDirector.NanoIR.IRPulseParametersInvalidated -= NanoIR_IRPulseParametersInvalidated;
            rtDirector.NanoIR.IRLaserErrorDetected -= NanoIR_IRLaserErrorDetected;
            rtDirector.NanoIR.AlignmentLaserStarted -= NanoIR_AlignmentLaserStarted;
            rtDirector.NanoIR.AlignmentLaserStopped -= NanoIR_AlignmentLaserStopped;
            rtDirector.Actuators.FocusPositionChanged -= Actuators_FocusPositionUpdated;

            ConfigFileIR6455.MeshAttenuatorDescriptorChanged -= ConfigFileIR6455_MeshAttenuatorDescriptorChanged;
            ConfigFileNanoIR.NanoIRFilterConfig.IRFilterChanged -= ConfigFileIR6455_MeshAttenuatorDescriptorChanged;
            ConfigFileNanoIR.ConfigChanged -= ConfigFileNanoIR_ConfigChanged;
            Settings.AcqChannelsChanged -= Settings_AcqChannelsChanged;
            Settings.MirageSettingsChanged -= Settings_MirageSettingsChanged;

            // Stopped and detached before disposal so no tick reaches the handler while the timer
            // is being released.
            statusTimer.Stop();
            statusTimer.Tick -= statusTimer_Tick;
            statusTimer.Dispose();
            statusTimer = null;

            rtDirector.NanoIR.IRLaserStartupStatusChanged -= NanoIR_LaserReady;
            rtDirector.NanoIR.Trig2LaserPulseEnabledChanged -= NanoIR_Trig2LaserPulseEnabledChanged;
        }

        #endregion

        #region Keep Parameters

        /// <summary>
        /// The path is RegKeyString\IRControls\&lt;system&gt;\&lt;laser name&gt;, and "default"
        /// replaces a null laser name. For example, system S with no laser name gives
        /// RegKeyString\IRControls\S\default, so switching lasers switches to a separate set of
        /// saved values.
        /// </summary>
        private string LocalRegistryKey { get { return string.Format(@"{0}\{1}\{2}\{3}", Program.RegKeyString, "IRControls", Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileHardware>.Config.System.ToString(), Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileHardware>.Config.LaserName ?? "default"); } }

        /// <summary>
        /// Writes under HKEY_CURRENT_USER, and CreateSubKey creates the key if it is missing. The
        /// XML block has its own try, so a serialization error is reported and the remaining values
        /// are still written. After the key closes, two options go to the nanoIR config file, which
        /// is then saved, and Settings saves its own state. Any other failure is wrapped and shown
        /// rather than thrown.
        /// </summary>
        public void RegistrySaveState()
        {
            try
            {
                using (var key = Registry.CurrentUser.CreateSubKey(LocalRegistryKey))
                {
                    // The mode is stored as its integer value, and RegistryRestoreState casts it
                    // back.
                    Program.RegSet(key, "AcqMode", (int)AcquisitionMode);
                    Program.RegSet(key, "SpectraSize", m_tbSpectraSize.Value);
                    Program.RegSet(key, "SpectraRes", m_tbSpectraPointRes.Value);
                    Program.RegSet(key, "PointResPrimacy", m_rbSpectraPointRes.Checked);
                    // Rounded to six decimals before storing, matching the Wavenumber property.
                    Program.RegSet(key, "StartWavenumber", Math.Round(m_tbStartWavenumber.ValueCenti, 6));
                    Program.RegSet(key, "EndWavenumber", Math.Round(m_tbEndWavenumber.ValueCenti, 6));
                    Program.RegSet(key, "SpectraOversample", m_cbSpectraOversample.SelectedIndex);
                    Program.RegSet(key, "DigitalGain", DigitalGain);
                    // Optimizer parameters are stored as one XML string and parsed back with
                    // FromXml on restore.
                    Program.RegSet(key, "EnhancedParameters", enhancedSpectraOptimize.Parameters.ToXml());
                    Program.RegSet(key, "SpectraCoaveraging", chkUseSpectraCoaveraging.Checked);

                    // ActiveConfig is set to null, so only the multi-spectra config, the enable
                    // flag and the point-resolution choice are persisted. On restore only
                    // MultiConfig and EnableMulti are read back from this object.
                    var obj = new IRSettingsPersistenceObject();
                    obj.ActiveConfig = null;
                    obj.MultiConfig = multiSpectraConfig;
                    obj.EnableMulti = m_chkEnableMulti.Checked;
                    obj.PointResPrimacy = m_rbSpectraPointRes.Checked;

                    try
                    {
                        var xmlSer = new XmlSerializer(obj.GetType());
                        var sw = new StringWriter(new StringBuilder());
                        xmlSer.Serialize(sw, obj);
                        Program.RegSet(key, "xml", sw);
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Error");
                    }
                    
                    // Pulse values are saved in the controls' raw Value units, while wavenumbers
                    // use ValueCenti and the frequency search values use ValueKilo. Restore reads
                    // each value back through the same accessor, so save and restore must keep
                    // matching accessors per value.
                    Program.RegSet(key, "PulseRate", m_tbPulseRate.Value);
                    Program.RegSet(key, "PulseWidth", m_tbPulseWidth.Value);
                    Program.RegSet(key, "DutyCycle", m_tbDutyCycle.Value);
                    Program.RegSet(key, "DutyCyclePrimacy", m_rbDutyCycle.Checked);
                    Program.RegSet(key, "Polarization", m_tbPolarization.Value);
                    Program.RegSet(key, "DiscreteAtten", m_cbLaserPowerDiscrete.SelectedIndex);
                    Program.RegSet(key, "DiscretePolarization", m_cbPolarizationDiscrete.SelectedIndex);
                    Program.RegSet(key, "Wavenumber", m_tbWavenumber.ValueCenti);
                    Program.RegSet(key, "Attenuation", m_tbLaserPower.Value);
                    Program.RegSet(key, "Oversample", m_cbOversample.SelectedIndex);
                    Program.RegSet(key, "IRImagingEnabled", IRImagingEnabled);
                    Program.RegSet(key, "FreqSearchLocation", m_tbFreqSearchLoc.ValueKilo);
                    Program.RegSet(key, "FreqSearchWidth", m_tbFreqSearchWidth.ValueKilo);
                    Program.RegSet(key, "BandPassEnabled", m_chkBandPassEn.Checked);
                    Program.RegSet(key, "PowerMaxEnabled", m_chkPowerMaxEnabled.Checked);
                    Program.RegSet(key, "PowerMaxRefWavenum", m_tbPowerMaxRefWavenum.ValueCenti);
                    Program.RegSet(key, "PowerMaxAttenuation", m_tbPowerMaxAttenuation.Value);
                    Program.RegSet(key, "PowerMaxThreshold", m_tbHysteresisThreshold.Value);
                    // Stored as selected indexes; restore loads them into lastProbePowerIndex and
                    // lastDetectorGainIndex rather than into the combo boxes.
                    Program.RegSet(key, "ProbePower", cbProbePowerDiscrete.SelectedIndex);
                    Program.RegSet(key, "DetectorGain", cbDetectorGain.SelectedIndex);
                    Program.RegSet(key, "LastFocusPosition", lastFocusPosition);
                }
                // These two options live in the nanoIR config file, not the registry, and are
                // written to disk by Serialize. A failure there is reported on its own without
                // stopping the Settings save.
                Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.KeepRawData = m_chkKeepRawData.Checked;
                Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.SpectraOptions.UseMinOffset = chkUseMinOffset.Checked;
                try
                {
                    Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Serialize();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Configuration Save Error");
                }

                Settings.RegistrySaveState();
            }
            catch (Exception ex1)
            {
                Program.ShowErrorMessage(new Exception("Error saving nanoIR parameters.", ex1), "Parameter Error");
            }
        }

        /// <summary>
        /// CreateSubKey gives an empty key the first time a laser is used, so every read then
        /// returns its default. isLoading is set to true during the bulk assignment and then put
        /// back to its previous value rather than false, so a restore running inside another load
        /// keeps the loading state. Derived layout and wavenumber updates run only after all values
        /// and Settings are restored.
        /// </summary>
        public void RegistryRestoreState()
        {
            try
            {
                using (var key = Registry.CurrentUser.CreateSubKey(LocalRegistryKey))
                {
                    var prevInLoading = isLoading;
                    isLoading = true;
                    // With no stored value, the panel starts in Image mode.
                    AcquisitionMode = (IRAcqMode)Program.RegGetInt(key, "AcqMode", (int)IRAcqMode.Image);
                    m_tbSpectraSize.Value = Program.RegGetDouble(key, "SpectraSize", 100);
                    m_tbSpectraPointRes.Value = Program.RegGetDouble(key, "SpectraRes", 10);
                    // Both radio buttons of the pair are set explicitly, so exactly one of them is
                    // checked whatever the stored value.
                    var pointResPrimacy = Program.RegGetBool(key, "PointResPrimacy", false);
                    m_rbSpectraPointRes.Checked = pointResPrimacy;
                    m_rbResPt.Checked = !m_rbSpectraPointRes.Checked;
                    m_tbStartWavenumber.ValueCenti = Program.RegGetDouble(key, "StartWavenumber", 1000.0);
                    m_tbEndWavenumber.ValueCenti = Program.RegGetDouble(key, "EndWavenumber", 2800.0);
                    Program.RegGetCB(m_cbSpectraOversample, key, "SpectraOversample", 0);
                    DigitalGain = Program.RegGetInt(key, "DigitalGain", 1);
                    // The default is the current checkbox state, so a missing value leaves it
                    // unchanged; the pulse values below work the same way.
                    var coaveraging = Program.RegGetBool(key, "SpectraCoaveraging", chkUseSpectraCoaveraging.Checked);
                    chkUseSpectraCoaveraging.Checked = coaveraging;

                    // With no stored XML, the current parameters are written to XML and read
                    // straight back, leaving them unchanged.
                    enhancedSpectraOptimize.Parameters.FromXml(Program.RegGet(key, "EnhancedParameters", enhancedSpectraOptimize.Parameters.ToXml()));

                    m_tbPulseRate.Value = Program.RegGetDouble(key, "PulseRate", m_tbPulseRate.Value);
                    m_tbPulseWidth.Value = Program.RegGetDouble(key, "PulseWidth", m_tbPulseWidth.Value);
                    m_tbDutyCycle.Value = Program.RegGetDouble(key, "DutyCycle", m_tbDutyCycle.Value);
                    m_rbDutyCycle.Checked = Program.RegGetBool(key, "DutyCyclePrimacy", m_rbDutyCycle.Checked);
                    // Keeps the pulse-width radio as the opposite of the duty-cycle radio, so
                    // exactly one of them is checked.
                    m_rbPulseWidth.Checked = !m_rbDutyCycle.Checked;

                    m_tbPolarization.Value = Program.RegGetDouble(key, "Polarization", m_tbPolarization.Value);
                    Program.RegGetCB(m_cbLaserPowerDiscrete, key, "DiscreteAtten", 0);
                    Program.RegGetCB(m_cbPolarizationDiscrete, key, "DiscretePolarization", 0);
                    m_tbWavenumber.ValueCenti = Program.RegGetDouble(key, "Wavenumber", 1450.0);
                    m_tbLaserPower.Value = Program.RegGetDouble(key, "Attenuation", 50.0);
                    Program.RegGetCB(m_cbOversample, key, "Oversample", 3);
                    IRImagingEnabled = Program.RegGetBool(key, "IRImagingEnabled", false);
                    m_tbFreqSearchLoc.ValueKilo = Program.RegGetDouble(key, "FreqSearchLocation", 100);
                    m_tbFreqSearchWidth.ValueKilo = Program.RegGetDouble(key, "FreqSearchWidth", 50);
                    m_chkBandPassEn.Checked = Program.RegGetBool(key, "BandPassEnabled", false);
                    m_chkPowerMaxEnabled.Checked = Program.RegGetBool(key, "PowerMaxEnabled", false);
                    m_tbPowerMaxRefWavenum.ValueCenti = Program.RegGetDouble(key, "PowerMaxRefWavenum", 1350.0);
                    m_tbPowerMaxAttenuation.Value = Program.RegGetDouble(key, "PowerMaxAttenuation", 100.0);
                    m_tbHysteresisThreshold.Value = Program.RegGetDouble(key, "PowerMaxThreshold", m_tbHysteresisThreshold.Value);
                    // Only kept in fields here; these indexes are not applied to the probe-power
                    // or detector-gain combo boxes in this method.
                    lastProbePowerIndex = Program.RegGetInt(key, "ProbePower", 0);
                    lastDetectorGainIndex = Program.RegGetInt(key, "DetectorGain", 0);
                    lastFocusPosition = Program.RegGetDouble(key, "LastFocusPosition", 0.0);

                    IRSettingsPersistenceObject obj = null;
                    try
                    {
                        var xmlSer = new XmlSerializer(typeof(IRSettingsPersistenceObject));
                        // An empty or whitespace value skips deserialization and leaves obj null,
                        // so the multi-spectra config and its checkbox keep their current values.
                        var sr = Program.RegGet(key, "xml", string.Empty);
                        if (!string.IsNullOrWhiteSpace(sr))
                        {
                            using (var sw = new StringReader(sr))
                            {
                                // A malformed XML value throws into the catch below, which shows
                                // the error and leaves obj null, so the other restored values
                                // still stand.
                                obj = (IRSettingsPersistenceObject)xmlSer.Deserialize(sw);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Error");
                    }

                    if (obj != null)
                    {
                        multiSpectraConfig = obj.MultiConfig;
                        m_chkEnableMulti.Checked = obj.EnableMulti;
                    }

                    // Restored only on the normal path; an exception thrown earlier in this block
                    // goes to the outer catch without resetting isLoading.
                    isLoading = prevInLoading;
                }

                // Config-file options are applied after the registry key is closed; they do not
                // depend on the per-laser key.
                m_chkKeepRawData.Checked = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.KeepRawData;
                chkUseMinOffset.Checked = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.SpectraOptions.UseMinOffset;
                // Goes through the BkgOption setter, which selects the combo item whose option
                // matches.
                BkgOption = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.backgroundOption;

                // Restores the shared Settings before the derived updates below, so those updates
                // see its values.
                Settings.RegistryRestoreState();

                // override any erroneous settings
                m_tbSpectraSize.ReadOnly = !m_rbResPt.Checked;
                // Makes exactly one of spectra size and point resolution editable, following the
                // m_rbResPt choice; the band-pass force control is enabled only while band-pass is
                // on.
                m_tbSpectraPointRes.ReadOnly = m_rbResPt.Checked;
                m_tbBandPassFilterForce.Enabled = m_chkBandPassEn.Checked;
                // Recomputes the derived spectra resolution, then the layouts, then the
                // wavenumber, once all restored values are in place.
                UpdateSpectraResolutionParameters();
                UpdateSpectraLayout();
                UpdateLayoutParameters();
                UpdateWavenumber(false, rtDirector.HardwareConfig.HasAFMIR);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(new Exception("Failed to load all nanoIR parameters", ex), "Parameter Error");
            }
        }

        #endregion
    }
}
