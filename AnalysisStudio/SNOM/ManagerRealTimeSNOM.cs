#region using

using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using AnalysisStudio.Actuators;
using AnalysisStudio.AFM;
using AnalysisStudio.Controls;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.PlugIns;

#endregion

namespace AnalysisStudio.SNOM
{
    /// <summary>
    /// Real-time manager for the s-SNOM module; it implements the ManagerRealTime connection and
    /// control contract and reaches every device (laser, actuators, AFM scanner, sweep engine,
    /// hardware) through the director passed to the constructor.
    /// </summary>
    public class ManagerRealTimeSNOM : ManagerRealTime, IRegistryPersistence
    {
        #region constructors
        /// <summary>
        /// Stores the director only; no hardware is touched here, so LoadHardwareConfig must set
        /// HardwareInterface and Initialize or Connect must follow before any acquisition.
        /// </summary>
        public ManagerRealTimeSNOM(DirectorOfRealtimeManagement rtDirector)
            : base()
        {
            m_rtDirector = rtDirector;
        }
        #endregion

        private DirectorOfRealtimeManagement m_rtDirector;

        #region initialization
        /// <summary>
        /// Connects the controller and turns a failed connection into an exception;
        /// ControllerConnect has already shown its own error dialog by then, so the caller sees
        /// both the message box and this exception.
        /// </summary>
        public override void Initialize()
        {
            if (!ControllerConnect())
                throw new System.Exception("Error establishing connection to s-SNOM RTM.");
        }

        /// <summary>
        /// The mode manager is built before the base finalization runs, so the Is...Supported and
        /// Is...Ready properties, which read false while it is null, have a manager to query once
        /// initialization completes.
        /// </summary>
        public override void DoFinalizeInit()
        {
            InitSNOMModeManager();

            base.DoFinalizeInit();
        }

        #endregion

        #region properties
        /// <summary>
        /// Last mode configuration passed to LoadModeSettings; its SettleTime is added to every
        /// settle wait before an acquisition, and a null value counts as zero settle time.
        /// </summary>
        private ConfigFileSNOM.Configuration loadedConfig { get; set; }

        /// <summary>
        /// True only when a thermal compensation section exists in the SNOM config and is enabled;
        /// the compensation helpers and the managed sweep path test this before reading temperature
        /// or shifting positions.
        /// </summary>
        private bool ThermalCompEnabled
        {
            get
            {
                return ConfigFileSNOM.Config.thermalComp != null &&
                       ConfigFileSNOM.Config.thermalComp.enabled;
            }
        }

        /// <summary>
        /// Null when the director or its NanoIR object is missing, so callers such as
        /// PrepareSNOMForRoleThread and CurrentBandwidth can test for a laser without a null
        /// reference exception.
        /// </summary>
        private Lorvovia.IRLaserCtrl.ILaser IRLaser
        {
            get
            {
                return m_rtDirector != null && m_rtDirector.NanoIR != null ? m_rtDirector.NanoIR.IRLaser : null;
            }
        }
        #endregion

        #region ManagerRealTime stuff
        /// <summary>
        /// Only the IR6455 controller is supported: any other configured controller throws
        /// NotSupportedException, which is wrapped together with any construction error in "Error
        /// initializing SNOM module.". When a connected interface already exists, DoUpdateHardware
        /// is run so the rest of the system picks up the change.
        /// </summary>
        public override void LoadHardwareConfig() // <- configure the hardware module to use one specific controller
        {
            try
            {
                if (ConfigFileHardware.Config.Controller == ControllerConfig.IR6455)
                    HardwareInterface = new HardwareInterfaceSNOM6455(m_rtDirector.Hardware.IR6455);
                else
                    throw new NotSupportedException();

                if (IsInitialized())
                    DoUpdateHardware();     // <- must be called when user changes hardware configuration
            }
            catch (System.Exception err)
            {
                throw new System.Exception("Error initializing SNOM module.", err);
            }
        }

        
        /// <summary>
        /// Any failure is shown to the user and swallowed, so callers of Connect cannot tell
        /// success from failure except by checking ControllerConnected afterwards.
        /// </summary>
        public override void Connect()
        {
            try
            {
                if (!ControllerConnect())
                    throw new System.Exception("Could not connect to controller.");
            }
            catch (System.Exception err)
            {
                Program.ShowErrorMessage(err, "Controller Error");
            }
        }

        /// <summary>
        /// Controls are disabled in the finally block, so even a disconnect that reports an error
        /// leaves the UI in its disconnected state.
        /// </summary>
        public override void Disconnect()
        {
            try
            {
                if (!ControllerDisconnect())
                    throw new System.Exception("Controller is not responding.");
            }
            catch (System.Exception err)
            {
                Program.ShowErrorMessage(err, "Controller Error");
            }
            finally
            {
                DoDisableControls(true);
            }
        }

        /// <summary>
        /// Identical test to ControllerConnected: initialized here means an interface object exists
        /// and reports itself connected.
        /// </summary>
        public override bool IsInitialized()
        {
            return HardwareInterface != null && HardwareInterface.IsConnected;
        }

        public override bool ControllerConnected()
        {
            return HardwareInterface != null && HardwareInterface.IsConnected;
        }

        /// <summary>
        /// Returns false instead of throwing; a missing HardwareInterface raises a null reference
        /// exception inside the try, which is shown as an s-SNOM init error like any other connect
        /// failure.
        /// </summary>
        public override bool ControllerConnect()
        {
            try
            {
                HardwareInterface.Connect();

                return true;
            }
            catch (System.Exception err)
            {
                Program.ShowErrorMessage(err, "s-SNOM Init Error");
            }

            return false;
        }

        /// <summary>
        /// Drops the lock-in first and then disconnects the hardware, each in its own try so one
        /// failure does not stop the other step; errors are shown as dialogs and the method returns
        /// true whatever happened.
        /// </summary>
        public override bool ControllerDisconnect()
        {
            try
            {
                LockinDisconnect();
            }
            catch (System.Exception err)
            {
                Program.ShowErrorMessage(err, "s-SNOM Lockin Deinit Error");
            }

            try
            {
                HardwareInterface.Disconnect();
            }
            catch (System.Exception err)
            {
                Program.ShowErrorMessage(err, "s-SNOM Hardware Deinit Error");
            }

            return true;
        }

        public override void RegistrySaveState()
        {
            using (RegistryKey subkey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\SNOM"))
            {
            }
        }

        public override void RegistryRestoreState()
        {
            using (RegistryKey subkey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\SNOM"))
            {
            }
        }

        #endregion

        #region data i/o
        /// <summary>
        /// Every registered consumer; the notify helpers below filter it by interface at each call,
        /// so one object may receive interferogram, point-spectrum and broadband notifications at
        /// once.
        /// </summary>
        private List<ISNOMConsumer> m_dataTargets = new List<ISNOMConsumer>();

        /// <summary>
        /// Duplicates are ignored by reference or Equals check, so registering twice still gives a
        /// single notification per event.
        /// </summary>
        public void RegisterDataTarget(ISNOMConsumer obj)
        {
            if (!m_dataTargets.Contains(obj))
                m_dataTargets.Add(obj);
        }

        public void UnregisterDataTarget(ISNOMConsumer obj)
        {
            if (m_dataTargets.Contains(obj))
                m_dataTargets.Remove(obj);
        }

        private void ClearAllDataTargets()
        {
            m_dataTargets.Clear();
        }

        /// <summary>
        /// Shared cancel flag for all the Start/Stop pairs. It starts signaled, meaning
        /// "cancelled", until a Start method resets it; setting it from any Stop method or any
        /// error handler cancels whichever acquisition is currently polling it.
        /// </summary>
        ManualResetEvent m_cxEvent = new ManualResetEvent(true);

        #region interferogram data i/o
        /// <summary>
        /// Builds a fresh array on every notification, so a consumer registered or removed while
        /// the loop runs does not change the current pass over the targets.
        /// </summary>
        private ISNOMInterferogramConsumer[] GetInterferogramTargets()
        {
            return m_dataTargets.Where(obj => obj is ISNOMInterferogramConsumer).Cast<ISNOMInterferogramConsumer>().Distinct().ToArray();
        }

        private void InterferogramDataTargetsBeginNotify(InterferogramParameters interfParms, bool biDirectional, int iterations)
        {
            foreach (ISNOMInterferogramConsumer obj in GetInterferogramTargets())
                obj.DataBegin(interfParms, biDirectional, iterations);
        }

        private void InterferogramDataTargetsReceiveNotify(UInt32 lineNumber, DataChannel acqChannel, double[] data)
        {
            foreach (ISNOMInterferogramConsumer obj in GetInterferogramTargets())
                obj.ReceiveData(lineNumber, acqChannel, data);
        }

        /// <summary>
        /// Wraps the receive notification so each packet first advances the progress reporter by
        /// its sample count; for example, a 512-sample packet adds 512 to the progress before the
        /// consumers see the data.
        /// </summary>
        private Action<UInt32, DataChannel, double[]> GenerateInterferogramDataTargetsReceiveNotifyAndProgressDelegate(TaskProgressUpdater progressReporter)
        {
            return (lineNumber, acqChannel, data) =>
            {
                progressReporter.UpdateProgress(data.Length);
                InterferogramDataTargetsReceiveNotify(lineNumber, acqChannel, data);
            };
        }

        private void InterferogramDataTargetsCompleteNotify()
        {
            foreach (ISNOMInterferogramConsumer obj in GetInterferogramTargets())
                obj.DataComplete();
        }
        #endregion

        #region spectrum data i/o
        /// <summary>
        /// Same snapshot filtering as the interferogram targets, but for point-spectrum consumers.
        /// </summary>
        private IPointSpectraConsumer[] GetPointSpectraTargets()
        {
            return m_dataTargets.Where(obj => obj is IPointSpectraConsumer).Cast<IPointSpectraConsumer>().Distinct().ToArray();
        }

        private void PointSpectraDataTargetsBeginNotify(double wnStart, double wnIncr, int nPoints, InterferogramParameters interfParms, bool biDirectional, TipLocation queryPoint, TipLocation referencePoint, SpectrumRepresentation spectrumStyle)
        {
            foreach (IPointSpectraConsumer obj in GetPointSpectraTargets())
                obj.DataBegin(wnStart, wnIncr, nPoints, interfParms, biDirectional, queryPoint, referencePoint, spectrumStyle);
        }

        private void PointSpectraDataTargetsReceiveNotify(UInt32 sweepNumber, TipLocation loc, DataChannel acqChannel, double[] data, double wavenumber)
        {
            foreach (IPointSpectraConsumer obj in GetPointSpectraTargets())
                obj.ReceiveData(sweepNumber, loc, acqChannel, data, wavenumber);
        }

        private void PointSpectraDataTargetsCompleteNotify()
        {
            foreach (IPointSpectraConsumer obj in GetPointSpectraTargets())
                obj.DataComplete();
        }

        /// <summary>
        /// Same snapshot filtering for broadband consumers; used for the per-wavenumber Begin,
        /// Receive and Complete cycle in BroadbandSpectrumThread.
        /// </summary>
        private ISNOMBroadbandConsumer[] GetBroadbandTargets()
        {
            return m_dataTargets.Where(obj => obj is ISNOMBroadbandConsumer).Cast<ISNOMBroadbandConsumer>().Distinct().ToArray();
        }

        private void BroadbandDataTargetsBeginNotify(InterferogramParameters interfParms, double minWavenumber, double maxWavenumber, TipLocation queryPoint, TipLocation referencePoint, bool showRawSpectra, SpectrumRepresentation spectrumStyle)
        {
            foreach (ISNOMBroadbandConsumer obj in GetBroadbandTargets())
                obj.DataBegin(interfParms, minWavenumber, maxWavenumber, queryPoint, referencePoint, showRawSpectra, spectrumStyle);
        }

        private void BroadbandDataTargetsReceiveNotify(UInt32 lineNumber, TipLocation loc, DataChannel acqChannel, double[] data)
        {
            foreach (ISNOMBroadbandConsumer obj in GetBroadbandTargets())
                obj.ReceiveData(lineNumber, loc, acqChannel, data);
        }

        private void BroadbandDataTargetsCompleteNotify()
        {
            foreach (ISNOMBroadbandConsumer obj in GetBroadbandTargets())
                obj.DataComplete();
        }
        #endregion
        #endregion

        #region thermal compensation helpers
        /// <summary>
        /// Temperature-derived offset captured by SetTemperatureCalibration; it stays 0 until
        /// ResetThermalComp runs, in which case AdjustForTemperature adds the whole temperature
        /// times scalar instead of a change.
        /// </summary>
        private double m_thermalCompOffset = 0;
        /// <summary>
        /// Each check throws with its own message and the outer catch wraps them all in "Error
        /// reading system temperature.", so callers see one outer message with the specific reason
        /// as the inner exception.
        /// </summary>
        private double ReadTemperature()
        {
            try
            {
                if (ConfigFileSNOM.Config.thermalComp == null)
                    throw new System.Exception("No temperature sensor configured for s-SNOM.");
                if (!ConfigFileSNOM.Config.thermalComp.enabled)
                    throw new System.Exception("s-SNOM system temperature sensor is not enabled.");
                var tname = ConfigFileSNOM.Config.thermalComp.analogChannelName;
                if (string.IsNullOrWhiteSpace(tname))
                    throw new System.Exception("Invalid name specified for s-SNOM temperature sensor.");
                AnalogInput temperatureSensor = null;
                try
                {
                    // The sensor is the first enabled analog input whose name equals the
                    // configured name, ignoring case; First throws when none matches, and the
                    // catch below turns that or a null result into the "no sensor matched" error
                    // that quotes the name.
                    temperatureSensor = AnalogInput.GetInput(AnalogInput.GetAllInputs().Where(obj => obj.IsEnabled && string.Equals(obj.Name, tname, StringComparison.InvariantCultureIgnoreCase)).First());
                    if (temperatureSensor == null)
                        throw new System.Exception();
                }
                catch
                {
                    throw new System.Exception(string.Format("No system temperature sensor was found that matched the s-SNOM sensor name, '{0}'.", tname));
                }

                return temperatureSensor.Read();
            }
            catch (System.Exception err)
            {
                throw new System.Exception("Error reading system temperature.", err);
            }
        }

        /// <summary>
        /// Makes the current temperature the zero point; for example, with scalar 0.5 and 25
        /// degrees read, the stored offset becomes 12.5.
        /// </summary>
        private void SetTemperatureCalibration(double temperature)
        {
            if (ThermalCompEnabled)
                m_thermalCompOffset = temperature * ConfigFileSNOM.Config.thermalComp.scalar;
        }

        /// <summary>
        /// Adds scalar times the temperature change since calibration; continuing the example, a
        /// reading of 27 degrees gives 0.5 × 27 − 12.5 = 1.0, so a position of 40 becomes 41. With
        /// compensation disabled the value passes through unchanged.
        /// </summary>
        private double AdjustForTemperature(double value, double temperature)
        {
            if (ThermalCompEnabled)
                value += (temperature * ConfigFileSNOM.Config.thermalComp.scalar - m_thermalCompOffset);

            return value;
        }
        #endregion

        #region laser stuff
        /// <summary>
        /// Decides whether an interferogram acquired in point-spectrum mode is good enough; nothing
        /// is checked unless re-acquisition is enabled, and the first failing test decides the
        /// result. The low-power test applies only to reference interferograms.
        /// </summary>
        private ControlPanelSNOMSettings.HopReturn HopCheck(ControlPanelSNOMSettings.HopParams hopParams, double[] yData, InterferogramParameters interfParms, bool isReference)
        {    
            if (hopParams.ReacqEnabled)
            {
                // Low power means the peak-to-peak of the data is below the threshold; for
                // example, data spanning 0.02 with threshold 0.05 returns LowPower.
                if (hopParams.PowerCheckEnabled && isReference && (yData.Max() - yData.Min() < hopParams.PowerCheckThreshold))
                    return ControlPanelSNOMSettings.HopReturn.LowPower;
                else if (hopParams.RMSEnabled)
                {
                    PlugInSineFitting.Coeffs coeffs = PlugInSineFitting.Fit(interfParms.SweepStart, interfParms.SweepIncrement, yData);
                    // RMS failure when the sine-fit residual exceeds the threshold percentage of
                    // the fitted amplitude; for example, amplitude 2.0 and RMSThreshold 10 allow
                    // residuals up to 0.2.
                    if (coeffs.RmsFit > ((coeffs.Amplitude * hopParams.RMSThreshold) / 100))
                        return ControlPanelSNOMSettings.HopReturn.RMSFail;
                }
                if (hopParams.DerivativeEnabled)
                {
                    // Computes derivatives with 40 averages, overwriting in place; no output at
                    // all is treated as a derivative failure.
                    PlugInDerivative der = new PlugInDerivative();
                    der.Averages = 40;
                    der.Input.Add(new PlugInData1D(yData));
                    der.Overwrite = true;
                    der.Do();
                    if (der.Output.Count == 0)
                        return ControlPanelSNOMSettings.HopReturn.DerivativeFail;
                    foreach (PlugInData1D deriv in der.Output)
                    {
                        PlugInSineFitting.Coeffs coeffs3 = PlugInSineFitting.Fit(interfParms.SweepStart, interfParms.SweepIncrement, deriv.Data);
                        // Compares each derivative's half peak-to-peak with its fitted sine
                        // amplitude; with DerivativeThreshold 20 the limit is 1.2, so a derivative
                        // spanning 3.0 whose fit amplitude is 1.0 gives 1.5 and fails.
                        if ((deriv.Data.Max() - deriv.Data.Min()) / (2 * coeffs3.Amplitude) > hopParams.DerivativeThreshold / 100 + 1)
                            return ControlPanelSNOMSettings.HopReturn.DerivativeFail;
                    }
                }
            }
            return ControlPanelSNOMSettings.HopReturn.Ok;
        }
        #endregion

        #region config stuff
        public ConfigFileSNOM Config
        {
            get
            {
                return ConfigFileSNOM.Config;
            }
        }
        #endregion

        #region hardware/lockin stuff
        /// <summary>
        /// Set only by LoadHardwareConfig; connection state, triggered acquisition and data pulls
        /// in the polled sweep path all go through it.
        /// </summary>
        public IHardwareInterfaceSNOM HardwareInterface { get; private set; }
        /// <summary>
        /// Set by LockinConnect and cleared by LockinDisconnect; when null, settle waits omit the
        /// time constant and any acquisition with lock-in channels in the polled path throws.
        /// </summary>
        public ILockinInterface Lockin { get; private set; }
        #endregion

        #region validation
        /// <summary>
        /// Valid when the hardware config reports SNOM and the laser is broadband or supports OPO
        /// emission; it reads IRLaser without a null test, so a laser must be present.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return m_rtDirector.HardwareConfig.HasSNOM &&
                       (IRLaser.LaserCtrl.IsBroadband || IRLaser.LaserCtrl.SupportedEmitModes.Contains(EmitMode.OPO));
            }
        }

        /// <summary>
        /// All Is...Supported and Is...Ready properties simply forward to the mode manager and read
        /// false until InitSNOMModeManager has created it.
        /// </summary>
        public bool IsImagingSupported
        {
            get
            {
                return m_snomModeManager != null && (m_snomModeManager.IsNarrowbandImagingSupported || m_snomModeManager.IsBroadbandImagingSupported);
            }
        }

        public bool IsBroadbandSpectraSupported
        {
            get
            {
                return m_snomModeManager != null && m_snomModeManager.IsBroadbandSpectraSupported;
            }
        }

        public bool IsPointSpectraSupported
        {
            get
            {
                return m_snomModeManager != null && m_snomModeManager.IsPointSpectraSupported;
            }
        }

        public bool IsImagingReady
        {
            get
            {
                return m_snomModeManager != null && m_snomModeManager.IsImagingReady;
            }
        }

        public bool IsNarrowbandImagingReady
        {
            get
            {
                return m_snomModeManager != null && m_snomModeManager.IsNarrowbandImagingReady;
            }
        }

        public bool IsBroadbandImagingReady
        {
            get
            {
                return m_snomModeManager != null && m_snomModeManager.IsBroadbandImagingReady;
            }
        }

        public bool IsSpectraReady
        {
            get
            {
                return m_snomModeManager != null && m_snomModeManager.IsSpectraReady;
            }
        }

        public bool IsPointSpectraReady
        {
            get
            {
                return m_snomModeManager != null && m_snomModeManager.IsPointSpectraReady;
            }
        }

        public bool IsBroadbandSpectraReady
        {
            get
            {
                return m_snomModeManager != null && m_snomModeManager.IsBroadbandSpectraReady;
            }
        }
        #endregion

        #region modal control
        /// <summary>
        /// Returns immediately when no mode manager exists; otherwise the role switch runs on a new
        /// named thread so the UI thread keeps pumping while the dialog is shown.
        /// </summary>
        public void PrepareForSpectroscopyAsync(ActionFormMessage msgDlg = null)
        {
            if (m_snomModeManager == null)
                return;

            var task = new Func<bool>(m_snomModeManager.SetToSpectroscope);
            var thread = new Thread(() => PrepareSNOMForRoleThread(task, msgDlg)) { Name = "PrepareSpectroscope" };

            thread.Start();
        }

        public void PrepareForImagingAsync(ActionFormMessage msgDlg = null)
        {
            if (m_snomModeManager == null)
                return;

            var task = new Func<bool>(m_snomModeManager.SetToImaging);
            var thread = new Thread(() => PrepareSNOMForRoleThread(task, msgDlg)) { Name = "PrepareImaging" };

            thread.Start();
        }

        /// <summary>
        /// Background worker for the role switch: it shows the optional dialog, disables controls,
        /// runs the role delegate, reports any failure on the main form's thread, re-enables
        /// controls and closes the dialog. It exits before any of that when there is no director or
        /// laser.
        /// </summary>
        private void PrepareSNOMForRoleThread(Func<bool> setRoleDelegate, ActionFormMessage msgDlg = null)
        {
            if (m_rtDirector == null || IRLaser == null)
                return;

            // ShowDialog is posted with BeginInvoke so it runs on the dialog's UI thread without
            // blocking this worker; a dialog already visible is left alone.
            if (msgDlg != null && !msgDlg.Visible)
            {
                msgDlg.BeginInvoke(new Action(() =>
                {
                    msgDlg.ShowDialog();
                }));
            }

            m_rtDirector.DoDisableControls(this, false);

            Exception exception = null;

            try
            {
                // A false return from the role delegate is treated like an exception, so both
                // cases end in the same "Laser Update Failed" message.
                if (!setRoleDelegate.Invoke())
                    exception = new System.Exception("Failed to set system to proper mode.");
            }
            catch (Exception exception2)
            {
                exception = exception2;
            }

            // The error is shown through Invoke on the main form so the message box is created on
            // the UI thread, and this worker waits for that call before re-enabling controls.
            Program.TheMainForm.Invoke(new Action(delegate
            {
                if (exception != null)
                {
                    Program.ShowErrorMessage(exception, "Laser Update Failed");
                }
            }));

            m_rtDirector.DoEnableControls();

            if (msgDlg != null)
            {
                // Closing also goes through Invoke on the dialog's thread, which ends the modal
                // ShowDialog started above.
                msgDlg.Invoke(new Action(() =>
                {
                    msgDlg.Close();
                }));
            }
        }

        /// <summary>
        /// Reads the director's reference-mirror manager and laser controller without null checks,
        /// so both must exist when DoFinalizeInit runs.
        /// </summary>
        private void InitSNOMModeManager()
        {
            var refMirrorManager = m_rtDirector.Actuators.ReferenceMirrorMotorManager;
            var laserCtrl = m_rtDirector.NanoIR.IRLaser.LaserCtrl;

            m_snomModeManager = new SNOMModeManager(refMirrorManager, laserCtrl);
        }

        /// <summary>
        /// Requires InitSNOMModeManager to have run; the manager field is used without a null
        /// check.
        /// </summary>
        public void UpdateSNOMModeManager()
        {
            m_snomModeManager.Update();
        }
        #endregion

        #region settings/calibration
        /// <summary>
        /// A null config throws ArgumentException before anything is changed; otherwise it becomes
        /// the source of SettleTime for settle waits and is pushed to the lock-in when one is
        /// attached.
        /// </summary>
        public void LoadModeSettings(ConfigFileSNOM.Configuration config)
        {
            if (config == null)
                throw new System.ArgumentException();

            loadedConfig = config;

            if (Lockin != null)
                Lockin.LoadConfiguration(config);
        }

        /// <summary>
        /// Attaches the director's lock-in and loads the first entry of the config's mode array
        /// into it; without a hardware lock-in the field is cleared. Errors from loading are
        /// wrapped in "Error loading lockin configuration.".
        /// </summary>
        public void LockinConnect()
        {
            if (m_rtDirector.Hardware.Lockin != null)
            {
                // An existing LockinInterfaceZurich instance is kept; any other or missing lock-in
                // is replaced with the director's hardware lock-in.
                if (Lockin == null || !(Lockin is LockinInterfaceZurich))
                    Lockin = m_rtDirector.Hardware.Lockin;

                try
                {
                    if (this.Config.ModeArray != null && this.Config.ModeArray.Length > 0)
                    {
                        var modeSettings = this.Config.ModeArray[0];
                        LoadModeSettings(modeSettings);
                    }
                }
                catch (System.Exception err)
                {
                    throw new Exception("Error loading lockin configuration.", err);
                }
            }
            else
            {
                Lockin = null;
            }
        }

        /// <summary>
        /// Only drops the reference; no disconnect call is made on the lock-in object itself.
        /// </summary>
        public void LockinDisconnect()
        {
            Lockin = null;
        }
        #endregion

        #region laser tuning
        /// <summary>
        /// Sweeps the reference mirror once, fits a sine to the chosen channel and reports the peak
        /// (reflection) and zero-crossing (absorption) positions in micro units. With a callback
        /// the work runs on the thread pool and the callback always gets both positions and any
        /// error, with 0 positions when cancelled or without data; without a callback it runs
        /// inline and exceptions propagate. Nothing happens if imaging is not ready or interfParms
        /// is null.
        /// </summary>
        public void TuneInterferometer(InterferogramParameters interfParms, DataChannel acqChannel, ChannelDefinition sweepChannel, bool biDirectional, WaitHandle cxEvent, Action<double, double, Exception> callback = null)
        {
            if (!m_rtDirector.SNOM.IsImagingReady || interfParms == null)
                return;

            double reflectionPos = 0, absorptionPos = 0;

            Action lambda = () =>
            {
                AnalysisStudio.Actuators.IActuator iact = null;
                if (m_rtDirector.Actuators.ReferenceMirrorMotorManager != null)
                    iact = m_rtDirector.Actuators.ReferenceMirrorMotorManager;
                // The reference mirror manager must exist and be enabled; otherwise the lambda
                // throws, which reaches the callback as its error or the caller directly.
                if (iact == null || !iact.IsEnabled)
                    throw new Exception("No reference mirror actuator found.");

                // reset thermal compensation due to long delay overhead
                ResetThermalComp();

                double[] data = null;

                double sweepStart = interfParms.SweepStart;
                double sweepEnd = interfParms.SweepEnd;
                int pointCount = interfParms.AcquisitionPointCount;
                // On a coarse interferometer the passed sweep is replaced by one centred on the
                // broadband ZPD position; for example, ZPD 50 and SweepWidth 20 give a sweep from
                // 40 to 60 at the configured velocity and point spacing. Default positioning
                // settings are used when the broadband section has none.
                if (m_rtDirector.Actuators.ReferenceMirrorMotorManager.IsInterferometerCoarse && Config != null)
                {
                    var imPos = new Lorvovia.Config.ConfigFileSNOM.ImagingPositioningSettings();
                    imPos.InitDefaults();
                    if (Config.SettingsBroadband != null && Config.SettingsBroadband.ImagingPositioning != null)
                        imPos = Config.SettingsBroadband.ImagingPositioning;

                    // calc new sweep params
                    var sweepW = imPos.SweepWidth / 2.0;
                    var sweepP = Config.SettingsBroadband.ActuatorZPDPos;
                    sweepStart = sweepP - sweepW;
                    sweepEnd = sweepP + sweepW;

                    double interVelocity = imPos.SweepVelocity;
                    double interResulution = imPos.Resolution;

                    // override for coarse interferometer
                    interfParms = new InterferogramParameters(
                        sweepChannel,
                        sweepStart,
                        sweepEnd,
                        interfParms.SweepUnits,
                        interVelocity,   // interferometer velocity
                        interfParms.DataRate,
                        interfParms.AcquisitionChannels,
                        interfParms.PositionSyncEnabled,
                        interResulution,    // distance between points
                        false);

                    pointCount = interfParms.AcquisitionPointCount;
                }
                // A cancel during acquisition leaves both positions at 0, and the callback
                // receives them with no error.
                data = AcquireInterferogramChannelData(interfParms, acqChannel, sweepChannel, cxEvent, biDirectional);
                if (cxEvent.WaitOne(0))
                    return;

                if (data != null)
                {
                    // Item2 of the tuple is the reflection (peak) and Item1 the absorption
                    // (inflection) position, matching the order FindInflectionAndPeak returns.
                    Tuple<double, double> inflAndPeak = FindInflectionAndPeak(data, sweepStart, sweepEnd, pointCount, biDirectional);
                    reflectionPos = inflAndPeak.Item2;
                    absorptionPos = inflAndPeak.Item1;

                    // Converts from the actuator's own prefix to micro; for example, a peak at
                    // 0.012 with a milli prefix becomes 12.
                    Prefix refMirrorPrefix = iact.RangeMin.Prefix;
                    reflectionPos = DataValue.Convert(reflectionPos, refMirrorPrefix, Prefix.Micro);
                    absorptionPos = DataValue.Convert(absorptionPos, refMirrorPrefix, Prefix.Micro);
                }
            };

            // The positions are only delivered through the callback; the inline path exists for
            // callers that need the acquisition and its exceptions synchronously.
            if (callback == null)
                lambda();
            else
            {
                if (!ThreadPool.QueueUserWorkItem(_ =>
                    {
                        Exception errObj = null;

                        try
                        {
                            lambda();
                        }
                        catch (Exception err)
                        {
                            errObj = err;
                        }
                        finally
                        {
                            callback(reflectionPos, absorptionPos, errObj);
                        }
                    }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
        }

        /// <summary>
        /// Returns the sweep position of the largest sample, or 0 when parameters are null, the run
        /// is cancelled, or no data came back.
        /// </summary>
        public double SearchForZPDPosition(InterferogramParameters interfParms, DataChannel acqChannel, ChannelDefinition sweepChannel, WaitHandle cxEvent, bool biDirectional)
        {
            double sweepPos = 0;

            if (interfParms == null)
                return sweepPos;

            if (cxEvent.WaitOne(0))
                return sweepPos;

            double[] data = AcquireInterferogramChannelData(interfParms, acqChannel, sweepChannel, cxEvent, biDirectional);
            if (cxEvent.WaitOne(0))
                return sweepPos;
            if (data != null)
            {
                double maxY = double.NegativeInfinity;
                int maxXIndex = 0;

                for (int i = 0; i < data.Length; i++)
                {
                    if (data[i] > maxY)
                    {
                        maxY = data[i];
                        maxXIndex = i;
                    }
                }

                // Maps the sample index linearly onto the sweep; for example, start 0, end 100 and
                // 101 points give a step of 1, so a maximum at index 37 yields 37. Max with 1
                // keeps a single-point sweep from dividing by zero.
                sweepPos = ((interfParms.SweepEnd - interfParms.SweepStart) / (Math.Max(interfParms.AcquisitionPointCount - 1, 1))) * maxXIndex + interfParms.SweepStart;
            }

            return sweepPos;
        }

        /// <summary>
        /// Fits a sine to the interferogram and returns (absorption, reflection): the positions
        /// where the fitted phase reaches a multiple of 2π and π/2 past it, taken in the cycle that
        /// holds the sweep midpoint. Any failure, including a peak outside the sweep, becomes
        /// "Unable to analyze interferogram.".
        /// </summary>
        private Tuple<double, double> FindInflectionAndPeak(double[] interferogram, double sweepStart, double sweepEnd, int numPoints, bool biDirectional)
        {
            double reflection = 0.0, absorption = 0.0;

            try
            {
                // A bidirectional run delivers forward then return samples in one array, so only
                // the first numPoints samples, the forward sweep, are fitted.
                if (biDirectional)
                {
                    // throw away the return sweep
                    interferogram = interferogram.Take(Math.Min(interferogram.Length, numPoints)).ToArray();
                }

                PlugInSineFitting.Coeffs coeffs = PlugInSineFitting.Fit(sweepStart, (sweepEnd - sweepStart) / (numPoints - 1), interferogram);

                // Counts whole cycles up to the sweep midpoint; for example, start 0, end 10,
                // frequency 1 and phase 0 give 5 / 2π ≈ 0.80, floored to 0.
                var cycles = Math.Floor(((Math.Min(sweepStart, sweepEnd) + (Math.Abs(sweepStart - sweepEnd) / 2.0)) * coeffs.Frequency + coeffs.Phase) / (2 * Math.PI));

                // Continuing the example, reflection = (π/2 − 0 + 0) / 1 ≈ 1.571 and absorption =
                // 0, both inside the 0 to 10 sweep.
                reflection = ((Math.PI / 2) - coeffs.Phase + (2 * Math.PI * cycles)) / coeffs.Frequency;
                absorption = ((-1 * coeffs.Phase + (2 * Math.PI * cycles))) / coeffs.Frequency;

                // NaN from a zero frequency or a peak outside the sweep range is rejected with all
                // fit values in the message; the absorption position is checked for NaN but not
                // for range.
                if (double.IsNaN(reflection) || double.IsNaN(absorption) ||
                    reflection < Math.Min(sweepStart, sweepEnd) || reflection > Math.Max(sweepStart, sweepEnd))
                    throw new Exception(string.Format("Non-credible result. Peak at {0}; (min = {1}, max = {2})\ninflection={3}, Phase={4}, Freq={5}", reflection, Math.Min(sweepStart, sweepEnd), Math.Max(sweepStart, sweepEnd), absorption, coeffs.Phase, coeffs.Frequency));
            }
            catch (System.Exception err)
            {
                throw new System.Exception("Unable to analyze interferogram.", err);
            }

            return new Tuple<double, double>(absorption, reflection);
        }

        /// <summary>
        /// Zeroes phase on every active demodulator, retrying up to three times until each sampled
        /// phase is within 10 degrees. If all three rounds miss, each offset becomes the mean of
        /// the offsets recorded across the rounds, and if even that leaves any demodulator out of
        /// tolerance the original offsets are restored.
        /// </summary>
        public void ZeroLockinPhase()
        {
            if (Lockin == null)
                throw new System.Exception("No lockin is available.");
            else
            {
                var demods = Lockin.GetActiveDemods();
                var originalPhaseOffsets = new double[demods.Count()];
                var phaseOffsetSums = new double[demods.Count()];  //Keeps a total sum of phase offsets from various iterations
                

                for (int i = 0; i < demods.Count(); i++)
                {
                    originalPhaseOffsets[i] = Lockin.GetPhaseOffset(demods[i]);
                }

                //Begin iteration
                Lockin.ZeroPhase();

                // Fixed limits: at most three ZeroPhase rounds, and phases within ±10 degrees
                // count as in tolerance.
                const int maxIterations = 3;
                const double phaseTolerance = 10; // units is degrees

                bool outOfTolerance = true;

                // Calc total sum of offsets
                for (int iteration = 0; iteration < maxIterations; iteration++)
                {
                    //If all phases are in tolerance, then break
                    bool continueIteration = false;

                    for (int i = 0; i < demods.Count(); i++)
                    {
                        if (Math.Abs(Lockin.SamplePhase(demods[i])) > phaseTolerance)
                        {
                            continueIteration = true;
                            break;
                        }
                    }

                    // A pass where every demodulator is within tolerance ends the search with the
                    // offsets ZeroPhase set, and nothing below is applied.
                    if (!continueIteration)
                    {
                        outOfTolerance = false;
                        break;
                    }

                    // Records the offsets ZeroPhase produced before asking for a new zero; for
                    // example, offsets of 40, 44 and 42 degrees across three rounds sum to 126.
                    for (int i = 0; i < demods.Count(); i++)
                    {
                        phaseOffsetSums[i] += Lockin.GetPhaseOffset(demods[i]);
                    }                    
                    Lockin.ZeroPhase();
                }

                //Set Average offset as the new offset
                if (outOfTolerance)
                {
                    // Divides by maxIterations, which matches the number of sums since this branch
                    // is reached only after all three rounds; the example gives 126 / 3 = 42
                    // degrees.
                    for (int i = 0; i < demods.Count(); i++)
                    {
                        Lockin.SetPhaseOffset(demods[i], phaseOffsetSums[i] / maxIterations);
                    }

                    bool allWithinTolerance = true;
                    for (int i = 0; i < demods.Count(); i++)
                    {
                        if (Math.Abs(Lockin.SamplePhase(demods[i])) > phaseTolerance)
                        {
                            allWithinTolerance = false;
                            break;
                        }
                    }

                    // If the averaged offsets still leave any demodulator outside ±10 degrees,
                    // every demodulator goes back to the offsets read before the first ZeroPhase.
                    if (!allWithinTolerance)
                    {
                        for (int i = 0; i < demods.Count(); i++)
                        {
                            Lockin.SetPhaseOffset(demods[i], originalPhaseOffsets[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tunes to the wavenumber with the current power and polarization and blocks until the
        /// laser reports back or the cancel event fires. An error reported by the tune callback is
        /// rethrown with the rounded wavenumber; a cancel returns without waiting for the tune to
        /// finish.
        /// </summary>
        private void TuneLaser(double wavenumber, WaitHandle cxEvent)
        {
            var tuneEvent = new ManualResetEvent(false);

            Exception err = null;

            if (cxEvent.WaitOne(0))
                return;
            m_rtDirector.NanoIR.IRSetWavelength(wavenumber, m_rtDirector.NanoIR.Power, m_rtDirector.NanoIR.RotaryPolarization, (ig, ex) =>
              {
                  err = ex;
                  tuneEvent.Set();
              });
            

            WaitHandle.WaitAny(new[]
            {
                cxEvent,
                tuneEvent
            });

            if (err != null)
                throw new Exception(string.Format("Error tuning laser to {0} cm-1.", Math.Round(wavenumber)), err);
        }

        /// <summary>
        /// Raised by the BroadbandReference setter only when the new value differs under the
        /// reference type's equality.
        /// </summary>
        public event Action<BroadbandReferenceInterferogram> BroadbandReferenceChanged;
        private void BroadbandReferenceChangedNotify(BroadbandReferenceInterferogram obj)
        {
            var lambda = BroadbandReferenceChanged;
            if (lambda != null)
                lambda(obj);
        }

        /// <summary>
        /// Stores the value every time but notifies only on change; because equality compares the
        /// data dictionary by reference, a new dictionary with identical contents still counts as a
        /// change.
        /// </summary>
        public BroadbandReferenceInterferogram BroadbandReference
        {
            get { return m_broadbandReference; }
            set
            {
                var changed = !object.Equals(value, m_broadbandReference);
                m_broadbandReference = value;
                if (changed)
                    BroadbandReferenceChangedNotify(m_broadbandReference);
            }
        }
        private BroadbandReferenceInterferogram m_broadbandReference;

        /// <summary>
        /// Falls back to Narrowband when no laser or controller is present, so IsNarrowband reads
        /// true and IsBroadband false without hardware.
        /// </summary>
        public Lorvovia.IRLaserCtrl.Bandwidth CurrentBandwidth
        {
            get
            {
                return IRLaser != null && IRLaser.LaserCtrl != null ? IRLaser.LaserCtrl.GetBandwidth() : Lorvovia.IRLaserCtrl.Bandwidth.Narrowband;
            }
        }

        private bool IsBroadbandSupported
        {
            get
            {
                return this.IsBandwidthSupported(Lorvovia.IRLaserCtrl.Bandwidth.Broadband);
            }
        }

        private bool IsNarrowbandSupported
        {
            get
            {
                return this.IsBandwidthSupported(Lorvovia.IRLaserCtrl.Bandwidth.Narrowband);
            }
        }

        /// <summary>
        /// Requires the full director → NanoIR → laser → controller chain, a tunable controller and
        /// broadband support; any missing link gives false.
        /// </summary>
        public bool IsTunableBroadband
        {
            get
            {
                return m_rtDirector != null &&
                       m_rtDirector.NanoIR != null &&
                       m_rtDirector.NanoIR.IRLaser != null &&
                       m_rtDirector.NanoIR.IRLaser.LaserCtrl != null &&
                       m_rtDirector.NanoIR.IRLaser.LaserCtrl.IsTunable &&
                       IsBroadbandSupported;
            }
        }

        public bool IsBroadband
        {
            get
            {
                return CurrentBandwidth == Bandwidth.Broadband;
            }
        }

        public bool IsNarrowband
        {
            get
            {
                return CurrentBandwidth == Bandwidth.Narrowband;
            }
        }

        /// <summary>
        /// An empty list without a laser, so IsBandwidthSupported returns false for every
        /// bandwidth.
        /// </summary>
        private IEnumerable<Bandwidth> SupportedBandwidths
        {
            get
            {
                return IRLaser != null && IRLaser.LaserCtrl != null ? IRLaser.LaserCtrl.SupportedBandwidths : new List<Bandwidth>();
            }
        }

        public bool IsBandwidthSupported(Bandwidth bandwidth)
        {
            return SupportedBandwidths.Contains(bandwidth);
        }
        #endregion

        #region mirror control
        /// <summary>
        /// Resolves each enabled, distinct actuator assignment from the config against the
        /// director's actuator list. An assignment that cannot be resolved is reported in its own
        /// dialog and left out, so the list may be shorter than the config; other failures are
        /// wrapped and thrown.
        /// </summary>
        public List<AnalysisStudio.Actuators.IActuator> RefArmActuators
        {
            get
            {
                try
                {
                    List<AnalysisStudio.Actuators.IActuator> iactList = new List<AnalysisStudio.Actuators.IActuator>();

                    if (Config.RefArmActuators != null)
                    {
                        var workerActuators = Config.RefArmActuators.Where(a => a.Enabled).Distinct().ToArray();
                        var allActuators = m_rtDirector.Actuators.GetActuators();

                        foreach (Lorvovia.Config.ActuatorAssignment workerActuator in workerActuators)
                        {
                            try
                            {
                                iactList.Add(m_rtDirector.GetAssignedActuator(workerActuator, allActuators));
                            }
                            catch (Exception err)
                            {
                                Program.ShowErrorMessage(new Exception(string.Format("Reference arm actuator <{0}> is unavailable.", workerActuator.Name), err), "Actuator Error");
                            }
                        }
                    }

                    return iactList;
                }
                catch (Exception err)
                {
                    throw new Exception("Error building ref-arm actuator list.", err);
                }
            }
        }
        #endregion

        #region output control
        /// <summary>
        /// Moves the reference mirror through its manager; when useThermalComp is set and the
        /// actuator is thermally sensitive the target is shifted by the temperature change, which
        /// requires the sensor to be configured and enabled because ReadTemperature throws
        /// otherwise. Every error comes out as "Reference Mirror Actuator Error".
        /// </summary>
        public void SetRefMirror(double value, bool useThermalComp = false)
        {
            try
            {
                var acts = m_rtDirector.Actuators.ReferenceMirrorMotorManager;
                var iact = acts as AnalysisStudio.Actuators.IActuator;
                if (iact != null && iact.IsEnabled)
                {
                    if (useThermalComp && acts.IsActuatorThermallySensitive)
                        value = AdjustForTemperature(value, ReadTemperature());

                    iact.MoveTo(value);
                }
                else
                    throw new System.Exception("No actuator available to move reference mirror.");
            }
            catch (System.Exception err)
            {
                throw new System.Exception("Reference Mirror Actuator Error", err);
            }
        }

        /// <summary>
        /// Makes the current temperature the compensation zero point; TuneInterferometer calls it
        /// before sweeping so later adjustments are measured from that moment.
        /// </summary>
        public void ResetThermalComp()
        {
            if (ThermalCompEnabled)
                SetTemperatureCalibration(ReadTemperature());
        }
        #endregion

        #region channel defintions
        /// <summary>
        /// Builds the sweep channel from the manager's actuator name, range and units; the data
        /// signal is "disabled" unless the actuator configuration is an IR6455 analog output, whose
        /// DataSignal is used.
        /// </summary>
        public ChannelDefinition GetRefMirrorSweepChannelDef()
        {
            AnalysisStudio.Actuators.IActuator refMirror = m_rtDirector.Actuators.ReferenceMirrorMotorManager.Actuator;
            if (refMirror == null)
                throw new System.Exception("No reference mirror actuator is defined.");

            string ds = "disabled";
            var iAct = refMirror.Configuration as AnalysisStudio.Actuators.IR6455AnalogOutput.Configuration;
            if (iAct != null)
                ds = iAct.DataSignal;

            return new ChannelDefinition(refMirror.Name, ds, refMirror.RangeMin.Units.ToString(), refMirror.RangeMin.Value, refMirror.RangeMax.Value);
        }
        #endregion

        #region interferogram acq
        /// <summary>
        /// Does nothing when the director has no actuators or reference mirror manager; otherwise
        /// dispatches on IsActuatorSweepManaged to the sweep-subsystem or polled implementation.
        /// </summary>
        public void InterferogramStart(InterferogramParameters interfParms, bool biDirectional, int iterations, Action<Exception> onComplete)
        {
            if (m_rtDirector.Actuators != null && m_rtDirector.Actuators.ReferenceMirrorMotorManager != null)
            {
                if (m_rtDirector.Actuators.ReferenceMirrorMotorManager.IsActuatorSweepManaged)
                    SweepManagedInterferogramStart(interfParms, biDirectional, iterations, onComplete);
                else
                    SweepUnmanagedInterferogramStart(interfParms, biDirectional, iterations, onComplete);
            }
        }

        /// <summary>
        /// Sets the shared cancel event, which also stops a point or broadband spectrum that
        /// happens to be running.
        /// </summary>
        public void InterferogramStop()
        {
            m_cxEvent.Set();
        }

        /// <summary>
        /// Overload without a completion callback: the polled path runs inline and returns when
        /// done, while the managed path hands the sweep to the sweep subsystem with a null
        /// completion callback.
        /// </summary>
        public void AcquireInterferogram(InterferogramParameters interfParms, WaitHandle cxEvent, Action<UInt32, DataChannel, double[]> rxDataPacketCallback, bool biDirectional, int iterations)
        {
            if (m_rtDirector.Actuators != null && m_rtDirector.Actuators.ReferenceMirrorMotorManager != null)
            {
                if (m_rtDirector.Actuators.ReferenceMirrorMotorManager.IsActuatorSweepManaged)
                    AcquireSweepManagedInterferogram(interfParms, rxDataPacketCallback, cxEvent, null, biDirectional, iterations);
                else
                    AcquireSweepUnmanagedInterferogram(interfParms, cxEvent, rxDataPacketCallback, biDirectional, iterations);
            }
        }

        public void AcquireInterferogram(InterferogramParameters interfParms, WaitHandle cxEvent, Action<UInt32, DataChannel, double[]> rxDataPacketCallback, Action<Exception> acqCompleteCallback, bool biDirectional, int iterations)
        {
            if (m_rtDirector.Actuators != null && m_rtDirector.Actuators.ReferenceMirrorMotorManager != null)
            {
                if (m_rtDirector.Actuators.ReferenceMirrorMotorManager.IsActuatorSweepManaged)
                    AcquireSweepManagedInterferogram(interfParms, rxDataPacketCallback, cxEvent, acqCompleteCallback, biDirectional, iterations);
                else
                    AcquireSweepUnmanagedInterferogram(interfParms, cxEvent, rxDataPacketCallback, acqCompleteCallback, biDirectional, iterations);
            }
        }

        /// <summary>
        /// Returns only the samples of acqChannel, or null when there is no reference mirror
        /// manager, the run is cancelled up front, or the parameters are missing.
        /// </summary>
        public double[] AcquireInterferogramChannelData(InterferogramParameters interfParms, DataChannel acqChannel, ChannelDefinition sweepChannel, WaitHandle cxEvent, bool biDirectional = false)
        {
            double[] data = null;
            if (m_rtDirector.Actuators != null && m_rtDirector.Actuators.ReferenceMirrorMotorManager != null)
            {
                if (m_rtDirector.Actuators.ReferenceMirrorMotorManager.IsActuatorSweepManaged)
                    data = AcquireSweepManagedInterferogramChannelData(interfParms, acqChannel, sweepChannel, cxEvent, biDirectional);
                else
                    data = AcquireSweepUnmanagedInterferogramChannelData(interfParms, acqChannel, sweepChannel, cxEvent, biDirectional);
            }

            return data;
        }

        /// <summary>
        /// Resets the cancel flag, announces the run, and starts a managed sweep whose completion
        /// lambda finishes the notifications. A failure while starting sets the cancel flag,
        /// completes the interferogram targets and throws "Interferogram acquisition error.".
        /// </summary>
        private void SweepManagedInterferogramStart(InterferogramParameters interfParms, bool biDirectional, int iterations, Action<Exception> onComplete)
        {
            m_cxEvent.Reset();

            try { InterferogramDataTargetsBeginNotify(interfParms, biDirectional, iterations); }
            catch (Exception err) { throw new Exception("Error notifying data targets.", err); }

            try
            {
                // Completion handler: an error turns ArrayMode off, then targets and scan
                // listeners are told the run ended. Without onComplete the controls are re-enabled
                // and the error is rethrown so the catch shows it; with onComplete the error is
                // passed on.
                AcquireSweepManagedInterferogram(interfParms, InterferogramDataTargetsReceiveNotify, m_cxEvent, err =>
                {
                    if (err != null)
                        ArrayMode = false;

                    try
                    {
                        InterferogramDataTargetsCompleteNotify();
                        ScanCompleteNotify();

                        if (onComplete == null)
                        {
                            DoEnableControls();

                            if (err != null)
                                throw err;
                        }
                        else
                        {
                            // The captured onComplete is cleared after use, so if this lambda runs
                            // again it takes the enable-controls path instead of calling
                            // onComplete a second time; an exception thrown by onComplete itself
                            // is handed back to onComplete by the catch.
                            onComplete(err);
                            onComplete = null;
                        }
                    }
                    catch (Exception err2)
                    {
                        if (onComplete == null)
                            Program.ShowErrorMessage(err2, "Error");
                        else
                            onComplete(err2);
                    }
                }, biDirectional, iterations);
            }
            catch (Exception err)
            {
                m_cxEvent.Set();
                try { InterferogramDataTargetsCompleteNotify(); }
                catch { }

                throw new Exception("Interferogram acquisition error.", err);
            }
        }

        private void AcquireSweepManagedInterferogram(InterferogramParameters interfParms, Action<UInt32, DataChannel, double[]> rxDataPacketCallback, WaitHandle cxEvent, Action<Exception> acqCompleteCallback, bool biDirectional = false, int iterations = 1)
        {
            AcquireSweepManagedInterferogram(interfParms.SweepStart, interfParms.SweepEnd, interfParms.SweepTime, interfParms.AcquisitionChannels, interfParms.AcquisitionPointCount, rxDataPacketCallback, cxEvent, acqCompleteCallback, biDirectional, iterations);
        }

        /// <summary>
        /// Converts the sweep from distance to actuator volts, checks the limits, parks the mirror
        /// at the unconverted start, waits for it and the signal to settle, and hands the sweep to
        /// the director's sweep subsystem. A cancel before the sweep counts as a normal completion:
        /// the callback gets null.
        /// </summary>
        private void AcquireSweepManagedInterferogram(double sweepStart, double sweepEnd, TimeSpan sweepTime, IEnumerable<DataChannel> acqChannels, int acqPoints, Action<UInt32, DataChannel, double[]> rxDataPacketCallback, WaitHandle cxEvent, Action<Exception> acqCompleteCallback, bool biDirectional = false, int iterations = 1)
        {
            if (cxEvent.WaitOne(0))
            {
                if (acqCompleteCallback != null)
                    acqCompleteCallback(null);
                return;
            }

            AnalysisStudio.Actuators.ReferenceMirrorMotorManager refMirrorMgr = m_rtDirector.Actuators.ReferenceMirrorMotorManager;
            ChannelDefinition refMirrorChannel = GetRefMirrorSweepChannelDef();

            // Keeps the start in distance units without thermal correction, because MoveTo on the
            // manager takes distances while the sweep itself is given in volts.
            var returnToPosition = sweepStart;

            // convert from distance to volts
            var refMirrorAct = refMirrorMgr.Actuator as IR6455AnalogOutput;
            if (refMirrorAct == null)
                throw new Exception("Reference mirror actuator not found.");
            // Scale of the unit prefix on the mirror channel; positions are divided by it before
            // ToVolts, so they reach the actuator's conversion in the base unit.
            double prefixScale = DataUnit.GetPrefixScale(DataUnit.GetPrefix(refMirrorChannel.Units));

            // convert channel and volts for validation
            refMirrorChannel = new ChannelDefinition(refMirrorChannel.Name, refMirrorChannel.DataSignal, "V", refMirrorAct.RangeMin, refMirrorAct.RangeMax);

            // adjust for thermal expansion/vibration
            if (ThermalCompEnabled && refMirrorMgr.IsActuatorThermallySensitive)
            {
                double temperature = ReadTemperature();
                sweepStart = AdjustForTemperature(sweepStart, temperature);
                sweepEnd = AdjustForTemperature(sweepEnd, temperature);
            }

            // Temperature correction is applied before conversion, so both endpoints shift by the
            // same distance before being turned into volts.
            sweepStart = refMirrorAct.ToVolts(sweepStart / prefixScale);
            sweepEnd = refMirrorAct.ToVolts(sweepEnd / prefixScale);

            double chMin = Math.Min(refMirrorChannel.Max, refMirrorChannel.Min);
            double chMax = Math.Max(refMirrorChannel.Max, refMirrorChannel.Min);
            // Endpoints are truncated to millivolts before the range test, so tiny overshoots
            // pass; for example, with a 10 V maximum an end of 10.0004 V truncates to 10.000 and
            // is accepted, while 10.0012 V becomes 10.001 and is rejected.
            if (Math.Truncate(sweepStart * 1000) / 1000 < chMin || Math.Truncate(sweepStart * 1000) / 1000 > chMax ||
                Math.Truncate(sweepEnd * 1000) / 1000 < chMin || Math.Truncate(sweepEnd * 1000) / 1000 > chMax)
                throw new ArgumentOutOfRangeException("Reference mirror sweep limits are outside of allowed range.");

            ((AnalysisStudio.Actuators.IActuator)refMirrorMgr).MoveTo(returnToPosition);
            ((AnalysisStudio.Actuators.IActuator)refMirrorMgr).WaitStopped(TimeSpan.FromSeconds(4d), cxEvent);
            // Settle time is the loaded mode's SettleTime plus one lock-in time constant; for
            // example, 200 ms plus a 0.1 s constant waits 300 ms. WaitOne returns true only if
            // cancel fires during that wait.
            if (cxEvent.WaitOne((this.loadedConfig == null ? new TimeSpan(0) : this.loadedConfig.SettleTime) + (this.Lockin == null ? new TimeSpan(0) : TimeSpan.FromSeconds(this.Lockin.TimeConstant))))
            {
                if (acqCompleteCallback != null)
                    acqCompleteCallback(null);
                return;
            }

            m_rtDirector.Sweep.SweepAcquire(refMirrorChannel, sweepStart, sweepEnd, sweepTime, acqChannels.ToList(), acqPoints, true, cxEvent, acqCompleteCallback, rxDataPacketCallback, biDirectional, iterations);
        }

        /// <summary>
        /// Validates the sweep against sweepChannel in its own units, announces a single
        /// interferogram, collects samples for acqChannel while forwarding every packet to the
        /// targets, and always sends Complete. A Complete failure is thrown only when acquisition
        /// itself succeeded.
        /// </summary>
        private double[] AcquireSweepManagedInterferogramChannelData(InterferogramParameters interfParms, DataChannel acqChannel, ChannelDefinition sweepChannel, WaitHandle cxEvent, bool biDirectional = false)
        {
            if (cxEvent.WaitOne(0))
                return null;

            if (interfParms == null || acqChannel == null || sweepChannel == null)
                return null;

            double chMin = Math.Min(sweepChannel.Max, sweepChannel.Min);
            double chMax = Math.Max(sweepChannel.Max, sweepChannel.Min);
            if (interfParms.SweepStart < chMin || interfParms.SweepStart > chMax ||
                interfParms.SweepEnd < chMin || interfParms.SweepEnd > chMax)
                throw new ArgumentOutOfRangeException("Reference mirror sweep limits are outside of allowed range.");

            InterferogramDataTargetsBeginNotify(interfParms, biDirectional, 1);

            Exception errObj = null;
            try
            {
                List<double> data = new List<double>();

                AcquireSweepManagedInterferogram(interfParms, (index, ch, rxData) =>
                {
                    // Packets arrive per channel, so only packets whose channel equals acqChannel
                    // are appended; the rest are just forwarded.
                    if (acqChannel.Equals(ch))
                        data.AddRange(rxData);

                    InterferogramDataTargetsReceiveNotify(index, ch, rxData);
                }, cxEvent, null, biDirectional, 1);

                return data.ToArray();
            }
            catch (System.Exception err)
            {
                errObj = err;
                // An acquisition error also sets the shared m_cxEvent, which ends any other run
                // waiting on that event.
                m_cxEvent.Set();

                throw err;
            }
            finally
            {
                try { InterferogramDataTargetsCompleteNotify(); }
                catch (System.Exception err2)
                {
                    if (errObj == null)
                        throw err2;
                }
            }
        }

        /// <summary>
        /// Same completion handling as the managed start, but acquisition goes through the polled
        /// implementation, which queues itself on the thread pool because a completion callback is
        /// passed.
        /// </summary>
        private void SweepUnmanagedInterferogramStart(InterferogramParameters interfParms, bool biDirectional, int iterations, Action<System.Exception> onComplete)
        {
            m_cxEvent.Reset();

            try { InterferogramDataTargetsBeginNotify(interfParms, false, 1); }
            catch (Exception err) { throw new Exception("Error notifying data targets.", err); }
            try
            {
                AcquireSweepUnmanagedInterferogram(interfParms, m_cxEvent, InterferogramDataTargetsReceiveNotify,
                    err =>
                    {
                        if (err != null)
                            ArrayMode = false;

                        try
                        {
                            InterferogramDataTargetsCompleteNotify();
                            ScanCompleteNotify();

                            if (onComplete == null)
                            {
                                DoEnableControls();

                                if (err != null)
                                    throw err;
                            }
                            else
                            {
                                onComplete(err);
                                onComplete = null;
                            }
                        }
                        catch (System.Exception err2)
                        {
                            if (onComplete == null)
                                Program.ShowErrorMessage(err2, "Error");
                            else
                                onComplete(err2);
                        }
                    }, biDirectional, iterations);
            }
            catch (Exception err)
            {
                m_cxEvent.Set();
                try { InterferogramDataTargetsCompleteNotify(); }
                catch { }

                throw new Exception("Interferogram acquisition error.", err);
            }
        }

        /// <summary>
        /// Runs the polled acquisition inline when no completion callback is given; otherwise it
        /// queues it on the thread pool and always calls the callback with the error or null,
        /// showing any exception the callback throws. A refused queue request throws "Insufficient
        /// system resources.".
        /// </summary>
        private void AcquireSweepUnmanagedInterferogram(InterferogramParameters interfParms, WaitHandle cxEvent, Action<UInt32, DataChannel, double[]> rxDataPacketCallback, Action<Exception> acqCompleteCallback, bool biDirectional, int iterations)
        {
            var lambda = new Action(() => AcquireSweepUnmanagedInterferogram(interfParms, cxEvent, rxDataPacketCallback, biDirectional, iterations));
            if (acqCompleteCallback == null)
                lambda();
            else
            {
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception errObj = null;

                    try
                    {
                        lambda();
                    }
                    catch (Exception err)
                    {
                        errObj = err;
                    }
                    finally
                    {
                        try
                        {
                            acqCompleteCallback(errObj);
                        }
                        catch (Exception err2)
                        {
                            Program.ShowErrorMessage(err2, "Internal Error");
                        }
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
        }

        /// <summary>
        /// Polled interferogram acquisition: it resets the mirror to the sweep start, then for each
        /// sweep sets velocity, distance sync and triggered capture on the hardware and lock-in,
        /// moves the mirror, and pulls data until both devices report completion or cancel fires.
        /// Cleanup after each sweep and the final move to the ZPD position run even on errors, and
        /// their own errors surface only when nothing failed before.
        /// </summary>
        private void AcquireSweepUnmanagedInterferogram(InterferogramParameters interfParms, WaitHandle cxEvent, Action<UInt32, DataChannel, double[]> rxDataPacketCallback, bool biDirectional, int iterations)
        {
            if (cxEvent.WaitOne(0))
                return;

            Exception errObj = null;

            // create all required channels
            DataChannel[] nativeChans = DataChannel.LorvoviaSourceChannels(interfParms.AcquisitionChannels).ToArray();
            // Requested channels are split three ways: native hardware channels, lock-in channels
            // and compound channels, each compound channel built from the packets of the other
            // two.
            DataChannel[] zurichChans = DataChannel.ZISourceChannels(interfParms.AcquisitionChannels).ToArray();
            CompoundChannel[] compChans = DataChannel.CompoundChannels(interfParms.AcquisitionChannels).Select(ch => ch.CreateChannel()).Cast<CompoundChannel>().ToArray();
            // Any lock-in channel makes the lock-in mandatory; the check right below throws before
            // the mirror moves when it is missing.
            bool useZurich = zurichChans.Count() > 0;

            // validate
            if (useZurich && Lockin == null)
                throw new Exception("Zurich lockin device is not available.");

            // get required devices
            AnalysisStudio.Actuators.IActuator iact = null;
            try
            {
                if (m_rtDirector.Actuators.ReferenceMirrorMotorManager != null)
                    iact = m_rtDirector.Actuators.ReferenceMirrorMotorManager.Actuator;

                if (iact == null)
                    throw new Exception();
            }
            catch (System.Exception err)
            {
                throw new Exception("Broadband reference mirror actuator not available.", err);
            }

            // validating data rate
            if (nativeChans.Length > 0 && interfParms.DataRate > 20000.0)
                throw new ArgumentOutOfRangeException("Specified data rate is too high.");

            // reset actuator to zero
            Action actuatorReset = () =>
            {
                if (cxEvent.WaitOne(0))
                    return;

                // Waits up to 20 s for any motion to stop, moves to the sweep start at maximum
                // velocity, and waits again; a cancel ends each wait early.
                iact.WaitStopped(TimeSpan.FromSeconds(20.0), cxEvent);

                if (iact is IContinuousVelocity)
                    (iact as IContinuousVelocity).Velocity = (iact as IContinuousVelocity).VelocityMax.Value;
                iact.MoveTo(interfParms.SweepStart);

                iact.WaitStopped(TimeSpan.FromSeconds(20.0), cxEvent);

                cxEvent.WaitOne(0);
            };

            // acquire a single interferogram
            uint interferogramCount = 0;
            // One sweep in either direction; bReverse sweeps from end back to start. Every call
            // advances interferogramCount in finally, so each sweep, including a failed or
            // cancelled one, consumes one packet index.
            Action<bool> acqInterferogram = (bReverse) =>
            {
                try
                {
                    if (cxEvent.WaitOne(0))
                        return;

                    // set sweep velocity
                    if (iact is IContinuousVelocity)
                        (iact as IContinuousVelocity).Velocity = interfParms.SweepVelocity;

                    // enable distance sync
                    if (iact is IDistanceSync)
                        (iact as IDistanceSync).SetDistanceSync(interfParms.PositionSyncEnabled, interfParms.PositionSyncDistance);

                    // setup afm
                    m_rtDirector.Sweep.ConfigTTLSync();

                    // setup nativeDAQ interfaces
                    double dataRate = interfParms.DataRate;
                    int pointCount = interfParms.AcquisitionPointCount;
                    // Halves rate and point count together until the rate is at most 20000,
                    // keeping the sweep duration; for example, 50000 and 1000 points become 25000
                    // and 500, then 12500 and 250, and the user is told.
                    if (dataRate > 20000.0)
                    {
                        while (dataRate > 20000.0)
                        {
                            dataRate /= 2.0;
                            pointCount /= 2;
                        }
                        Program.ShowInfoMessage(string.Format("Calculated Data Rate: {0} and Acquired Points: {1} exceeded capacity.\n Trimmed Down to Data Rate : {2} and Acquired Points {3}", interfParms.DataRate, interfParms.AcquisitionPointCount, dataRate, pointCount), "Interferogram Acquisition Data Was Changed");
                    }
                    // The native capture is set up untriggered with the reduced values, while the
                    // lock-in below still uses the original rate and point count.
                    HardwareInterface.SetupTriggeredAcq(dataRate, pointCount, nativeChans, AcqTrigger.None);

                    // setup ZI interfaces
                    if (useZurich)
                        if (interfParms.PositionSyncEnabled)
                            Lockin.SetupTriggeredAcq(interfParms.AcquisitionPointCount, zurichChans, AnalysisStudio.AFM.TriggerIn.TTL1, AnalysisStudio.AFM.TTLEdge.Rising);
                        else
                            Lockin.SetupTriggeredAcq(interfParms.DataRate, interfParms.AcquisitionPointCount, zurichChans);

                    // begin interferogram acquisition
                    iact.MoveTo(bReverse ? interfParms.SweepStart : interfParms.SweepEnd);
                    if (useZurich)
                    {
                        // Lock-in capture without position sync on an IR6455 controller also gets
                        // the controller's sync TTL configured with zero values after the mirror
                        // starts moving.
                        if (!interfParms.PositionSyncEnabled && Lorvovia.Config.ControllerConfig.IR6455 == m_rtDirector.HardwareConfig.Controller)
                            m_rtDirector.Hardware.IR6455.syncTTLConfigure((Lorvovia.Ir6455Usb.SyncTrigger)0, false, 0, 0, false);
                    }

                    // wait for acquisition to move to next channel
                    bool complete = false;
                    do
                    {
                        // Completion is read before the pulls, so the pass that sees both devices
                        // done still drains the data that arrived before completion; the loop ends
                        // on that pass or on cancel.
                        complete = HardwareInterface.IsAcqComplete && (useZurich ? Lockin.IsAcqComplete : true);

                        // pull aux data
                        foreach (DataChannel ch in nativeChans)
                        {
                            double[] data = HardwareInterface.PullData(ch);

                            // Samples from a channel whose data signal is "cafm", compared
                            // ignoring case, are multiplied in place by the AFM's CAFM sample
                            // scalar before anyone sees them.
                            if (data != null && string.Equals("cafm", ch.DataSignal, StringComparison.InvariantCultureIgnoreCase))
                            {
                                for (int i = 0; i < data.Length; i++)
                                    data[i] *= m_rtDirector.AFM.CAFMSampleScalar;
                            }

                            if (data != null && rxDataPacketCallback != null)
                                rxDataPacketCallback(interferogramCount, ch, data);

                            foreach (var cc in compChans)
                            {
                                // Each native packet, even a null one, is offered to every
                                // compound channel, which returns derived data only when it has
                                // something to emit.
                                var ccdata = cc.AddData(interferogramCount, ch, data);
                                if (ccdata != null && rxDataPacketCallback != null)
                                    rxDataPacketCallback(interferogramCount, cc.DataChannel, ccdata);
                            }
                        }

                        foreach (var ch in zurichChans)
                        {
                            var data = Lockin.PullData(ch);
                            if (data != null && rxDataPacketCallback != null)
                                rxDataPacketCallback(interferogramCount, ch, data);

                            foreach (var cc in compChans)
                            {
                                var ccdata = cc.AddData(interferogramCount, ch, data);
                                if (ccdata != null && rxDataPacketCallback != null)
                                    rxDataPacketCallback(interferogramCount, cc.DataChannel, ccdata);
                            }
                        }
                    }
                    while (!cxEvent.WaitOne(0) && !complete);

                    // If cancel ended the loop while the mirror was still moving, it is stopped
                    // and given up to 5 s to halt before cleanup.
                    if (iact.IsMoving)
                    {
                        iact.Stop();
                        iact.WaitStopped(TimeSpan.FromSeconds(5d));
                    }
                }
                catch (System.Exception err)
                {
                    errObj = err;
                    throw err;
                }
                finally
                {
                    interferogramCount++;

                    // disable distance sync
                    try
                    {
                        if (iact is IDistanceSync)
                            (iact as IDistanceSync).SetDistanceSync(false, 0d);
                    }
                    catch (System.Exception err)
                    {
                        if (errObj == null)
                            Program.ShowErrorMessage(err, "Error");
                    }

                    // disable afm sync
                    try { HardwareInterface.ClearTriggeredAcq(); }
                    catch (System.Exception err)
                    {
                        if (errObj == null)
                            Program.ShowErrorMessage(err, "Error");
                    }

                    // disable ZI sync
                    try
                    {
                        if (useZurich)
                            Lockin.ClearTriggeredAcq();
                    }
                    catch (System.Exception err)
                    {
                        if (errObj == null)
                            Program.ShowErrorMessage(err, "Error");
                    }
                }
            };

            // acquire interferogram(s)
            try
            {
                // The first sweep always starts from a fresh reset to the sweep start, whatever
                // the mirror's previous position.
                actuatorReset();

                // A negative count sweeps until cancelled; a unidirectional run resets after every
                // sweep and a bidirectional one returns by sweeping in reverse.
                if (iterations < 0)
                {
                    while (!cxEvent.WaitOne(0))
                    {
                        acqInterferogram(false);
                        if (biDirectional)
                            acqInterferogram(true);
                        else
                            actuatorReset();
                    }
                }
                else
                {
                    // A fixed count resets only between unidirectional sweeps; for example, 3
                    // iterations give reset, sweep, reset, sweep, reset, sweep, and 2
                    // bidirectional iterations give reset, forward, reverse, forward, reverse.
                    for (int sweeps = 0; sweeps < iterations; sweeps++)
                    {
                        acqInterferogram(false);
                        if (biDirectional)
                            acqInterferogram(true);
                        else if (sweeps + 1 < iterations)
                            actuatorReset();
                    }
                }
            }
            catch (System.Exception err)
            {
                errObj = err;
                throw new Exception("Error acquiring broadband interferogram.", err);
            }
            finally
            {
                // move actuator back to ZPD/Return posision
                try
                {
                    // The mirror is returned at maximum velocity to the broadband ZPD position
                    // after up to 5 s of waiting for it to stop, even after cancel or error.
                    if (iact != null)
                    {
                        if (iact is IContinuousVelocity)
                            (iact as IContinuousVelocity).Velocity = (iact as IContinuousVelocity).VelocityMax.Value;

                        iact.WaitStopped(TimeSpan.FromSeconds(5d));
                        iact.MoveTo(Config.SettingsBroadband.ActuatorZPDPos);
                    }
                }
                catch (System.Exception err)
                {
                    if (errObj == null)
                        throw err;
                }
            }
        }

        /// <summary>
        /// Polled counterpart of the managed channel-data helper: same range check,
        /// single-interferogram announcement, filtered collection, forwarding and guaranteed
        /// Complete notification.
        /// </summary>
        private double[] AcquireSweepUnmanagedInterferogramChannelData(InterferogramParameters interfParms, DataChannel acqChannel, ChannelDefinition sweepChannel, WaitHandle cxEvent, bool biDirectional = false)
        {
            if (cxEvent.WaitOne(0))
                return null;

            double chMin = Math.Min(sweepChannel.Max, sweepChannel.Min);
            double chMax = Math.Max(sweepChannel.Max, sweepChannel.Min);
            if (interfParms.SweepStart < chMin || interfParms.SweepStart > chMax ||
                interfParms.SweepEnd < chMin || interfParms.SweepEnd > chMax)
                throw new ArgumentOutOfRangeException("Reference mirror sweep limits are outside of allowed range.");

            InterferogramDataTargetsBeginNotify(interfParms, biDirectional, 1);

            Exception errObj = null;
            try
            {
                List<double> data = new List<double>();

                Action<UInt32, DataChannel, double[]> callback = (index, ch, rxData) =>
                {
                    if (acqChannel.Equals(ch))
                        data.AddRange(rxData);

                    InterferogramDataTargetsReceiveNotify(index, ch, rxData);
                };

                AcquireSweepUnmanagedInterferogram(interfParms, cxEvent, callback, biDirectional, 1);

                return data.ToArray();
            }
            catch (System.Exception err)
            {
                errObj = err;
                m_cxEvent.Set();

                throw err;
            }
            finally
            {
                try { InterferogramDataTargetsCompleteNotify(); }
                catch (System.Exception err2)
                {
                    if (errObj == null)
                        throw err2;
                }
            }
        }
        #endregion

        #region point spectrum acq
        /// <summary>
        /// Validates the repeat count, resets the cancel flag, announces the interferogram and
        /// point-spectrum targets, and starts AcquirePointSpectrum on the thread pool. Its
        /// completion lambda closes the notifications and either starts the next repeat or reports
        /// to onComplete.
        /// </summary>
        public void PointSpectrumStart(NanoIR.SpectraConfiguration spConf, InterferogramParameters interfParms, bool biDirectional, ControlPanelSNOMSettings.HopParams hopParams, TipLocation queryPoint, TipLocation referencePoint, SpectrumRepresentation spectraStyle, int repeatCount, TaskProgressUpdater progressReporter, Action<Exception> onComplete)
        {
            if (repeatCount < 1)
                throw new ArgumentOutOfRangeException("Cannot acquire less than 1 Point Spectrum");

            // Array mode allows only one spectrum per start; repeats are rejected before any state
            // changes.
            if (ArrayMode && 1 != repeatCount)
                throw new System.Exception("This RTM does not yet support acquiring more than one spectrum in array mode.");

            m_cxEvent.Reset();
            try
            {
                // Interferogram targets are announced with an iteration count of -1 rather than a
                // fixed number; if announcing point-spectrum targets then fails, the interferogram
                // targets are completed first.
                InterferogramDataTargetsBeginNotify(interfParms, biDirectional, -1);

                try { PointSpectraDataTargetsBeginNotify(spConf.Start, spConf.Increment, spConf.Size, interfParms, biDirectional, queryPoint, referencePoint, spectraStyle); }
                catch (Exception err)
                {
                    try { InterferogramDataTargetsCompleteNotify(); }
                    catch { }

                    throw new Exception("Error notifying data targets.", err);
                }

                try
                {
                    // With a progress reporter, each raw interferogram packet also advances
                    // progress by its sample count.
                    Action<UInt32, DataChannel, double[]> interferogramAcqCallback = InterferogramDataTargetsReceiveNotify;
                    if (progressReporter != null)
                        interferogramAcqCallback = GenerateInterferogramDataTargetsReceiveNotifyAndProgressDelegate(progressReporter);

                    AcquirePointSpectrum(spConf, interfParms, biDirectional, hopParams, queryPoint, referencePoint, m_cxEvent, PointSpectraDataTargetsReceiveNotify, interferogramAcqCallback, err =>
                    {
                        if (err != null)
                            ArrayMode = false;

                        try
                        {
                            InterferogramDataTargetsCompleteNotify();
                            PointSpectraDataTargetsCompleteNotify();
                            ScanCompleteNotify();

                            // Repeats recurse from the completion callback with the count
                            // decremented; for example, repeatCount 3 runs three spectra and calls
                            // onComplete only after the last. An error or cancel stops the chain
                            // and reports at once.
                            if (err == null && repeatCount > 1 && !m_cxEvent.WaitOne(0))
                                PointSpectrumStart(spConf, interfParms, biDirectional, hopParams, queryPoint, referencePoint, spectraStyle, --repeatCount, progressReporter, onComplete);
                            else
                            {
                                if (onComplete == null)
                                {
                                    DoEnableControls();

                                    if (err != null)
                                        throw err;
                                }
                                else
                                {
                                    onComplete(err);
                                    onComplete = null;
                                }
                            }
                        }
                        catch (System.Exception err2)
                        {
                            if (onComplete == null)
                                Program.ShowErrorMessage(err2, "Error");
                            else
                                onComplete(err2);
                        }
                    });
                }
                catch (Exception err)
                {
                    // A synchronous failure while starting cancels through the shared event and
                    // completes both target groups, ignoring their errors, before the outer catch
                    // wraps it as "Point spectrum error.".
                    m_cxEvent.Set();
                    try { InterferogramDataTargetsCompleteNotify(); }
                    catch { }
                    try { PointSpectraDataTargetsCompleteNotify(); }
                    catch { }

                    throw err;
                }
            }
            catch (Exception err)
            {
                throw new Exception("Point spectrum error.", err);
            }
        }

        public void PointSpectrumStop()
        {
            m_cxEvent.Set();
        }

        /// <summary>
        /// For each wavenumber it tunes the laser, acquires a reference interferogram and then a
        /// sample interferogram, retrying according to the hop checks, and sends both per channel
        /// with the wavenumber. Invalid wavenumbers get null data for both locations. Laser power
        /// is restored at the end of each wavenumber and on cancel, and the tip is returned to the
        /// query point in finally.
        /// </summary>
        public void AcquirePointSpectrum(double wavenumberStart, double wavenumberIncr, int numPoints, InterferogramParameters interfParms, bool biDirectional, ControlPanelSNOMSettings.HopParams hopParams, TipLocation queryPoint, TipLocation referencePoint, WaitHandle cxEvent, Action<UInt32, TipLocation, DataChannel, double[], double> rxDataPacketCallback, Action<UInt32, DataChannel, double[]> rxInterferogramPacketCallback)
        {
            UInt32 interferogramsCount = 0;

            // pre-build lambdas
            Action<TipLocation> ScanMoveAndWait = loc =>
            {
                if (cxEvent.WaitOne(0))
                    return;

                m_rtDirector.AFM.ScanMove(loc.X, loc.Y);

                // Polls every 10 ms until the scanner leaves the moving state or cancel fires.
                do { }
                while (!cxEvent.WaitOne(TimeSpan.FromMilliseconds(10d)) && ScannerState.SCANNER_MOVE == m_rtDirector.AFM.ScanGetState());
            };

            Func<List<double[]>> AcqInterferogram = () =>
            {
                if (cxEvent.WaitOne(0))
                    return null;

                // acquire data
                var acqData = new Dictionary<DataChannel, List<double>>();

                Action<UInt32, DataChannel, double[]> callback = (index, ch, rxData) =>
                {
                    // Raw packet indices are offset by interferograms already taken, so
                    // consecutive interferograms keep distinct, increasing indices.
                    UInt32 packetIndex = index + interferogramsCount;

                    // keep a copy of all data
                    if (acqData.ContainsKey(ch))
                        acqData[ch].AddRange(rxData);
                    else
                        acqData[ch] = rxData.ToList();

                    rxInterferogramPacketCallback(packetIndex, ch, rxData);
                };

                AcquireInterferogram(interfParms, cxEvent, callback, biDirectional, 1);

                if (cxEvent.WaitOne(0))
                    return null;

                // A bidirectional interferogram uses two indices, one per sweep direction,
                // matching what the polled path assigns.
                interferogramsCount += (UInt32)(biDirectional ? 2 : 1);

                // pass back data
                var data = new List<double[]>();
                // Output follows the order of AcquisitionChannels; a requested channel with no
                // packets is an error rather than an empty array.
                foreach (DataChannel ch in interfParms.AcquisitionChannels)
                {
                    if (acqData.ContainsKey(ch))
                        data.Add(acqData[ch].ToArray());
                    else
                        throw new Exception(string.Format("Channel, '{0}' was not found in interferogram output data.", ch));
                }

                return data;
            };

            Action<List<double[]>, TipLocation, double> InterferogramPacketCallback = (data, loc, wn) =>
            {
                if (cxEvent.WaitOne(0))
                    return;

                // Each channel's array is sent with the current interferogram count as its sweep
                // number, so the sample and reference of one wavenumber carry the same number.
                if (data.Count() != interfParms.AcquisitionChannels.Count())
                    throw new Exception("Interferogram data received does not match requested channels.");

                for (int ch = 0; ch < data.Count(); ch++)
                {
                    if (cxEvent.WaitOne(0))
                        return;

                    rxDataPacketCallback(interferogramsCount, loc, interfParms.AcquisitionChannels[ch], data[ch], wn);
                }
            };

            Exception errObj = null;
            try
            {
                // Power is captured once so every retry's power increase can be undone after each
                // wavenumber and on cancel.
                double currentLaserPower = m_rtDirector.NanoIR.GetLaserPower();

                // One null array per channel, used to report an invalid wavenumber without
                // acquiring anything.
                var chLength = interfParms.AcquisitionChannels.Select(ch => (double[])null).ToList();

                // step through all wavenumbers
                for (int point = 0; point < numPoints; point++)
                {
                    var wavenumber = wavenumberStart + point * wavenumberIncr;

                    // For an unsupported wavenumber the reference location is reported before the
                    // query location, the reverse of the order used for measured data.
                    if (!m_rtDirector.NanoIR.IRLaser.LaserCtrl.IsValidWavenumber(wavenumber))
                    {
                        // send back NAN data
                        InterferogramPacketCallback(chLength, referencePoint, wavenumber);
                        InterferogramPacketCallback(chLength, queryPoint, wavenumber);
                        continue;
                    }

                    TuneLaser(wavenumber, cxEvent);

                    // get signal(s)
                    List<double[]> spectraDataSm = null;
                    List<double[]> spectraDataRm = null;

                    // LP_Hops counts reference retries and adjPwr_Hops sample retries; the loop
                    // ends when either reaches NumOfTries or the sample passes. For example, with
                    // NumOfTries 3 a reference failing twice is retried twice, and the third
                    // failure goes on to acquire the sample anyway.
                    int LP_Hops = 0;
                    int adjPwr_Hops = 0;
                    do
                    {
                        // acquire ref/background
                        ScanMoveAndWait(referencePoint);
                        // Waits the mode settle time plus one lock-in time constant at the
                        // reference point; a cancel here restores the original power and waits up
                        // to 5 s for motors before leaving.
                        if (cxEvent.WaitOne((this.loadedConfig == null ? new TimeSpan(0) : this.loadedConfig.SettleTime) + (this.Lockin == null ? new TimeSpan(0) : TimeSpan.FromSeconds(this.Lockin.TimeConstant))))
                        {
                            m_rtDirector.NanoIR.IRSetLaserPower(currentLaserPower, m_rtDirector.NanoIR.Wavenumber);
                            m_rtDirector.Actuators.IRWaitForAllMotors(TimeSpan.FromSeconds(5d));
                            return;
                        }
                        spectraDataRm = AcqInterferogram();
                        if (cxEvent.WaitOne(0))
                        {
                            m_rtDirector.NanoIR.IRSetLaserPower(currentLaserPower, m_rtDirector.NanoIR.Wavenumber);
                            m_rtDirector.Actuators.IRWaitForAllMotors(TimeSpan.FromSeconds(5d));
                            return;
                        }
                        // Only the first channel's data is checked, and as a reference, so the
                        // low-power test applies here.
                        ControlPanelSNOMSettings.HopReturn hopResult = HopCheck(hopParams, spectraDataRm[0], interfParms, true);
                        if (hopResult != ControlPanelSNOMSettings.HopReturn.Ok)
                        {
                            // Low power with retries left doubles the laser power before the next
                            // attempt; other failures just retry at the same power.
                            if (hopResult == ControlPanelSNOMSettings.HopReturn.LowPower && LP_Hops + 1 < hopParams.NumOfTries)
                            {
                                double curPwr = m_rtDirector.NanoIR.GetLaserPower();
                                double newPwr = curPwr * 2;
                                m_rtDirector.NanoIR.IRSetLaserPower(newPwr, m_rtDirector.NanoIR.Wavenumber);

                                // With a mesh attenuator the doubled power is replaced by an entry
                                // from its discrete power list: the search starts from the first
                                // entry and takes a later one above the doubled power whose margin
                                // over the old power, plus 0.1, is positive and smaller than the
                                // running best difference.
                                if(m_rtDirector.Actuators.IRHasMeshAttenuator)
                                {
                                    var pwrList = m_rtDirector.Actuators.GetMeshAttenuatorDiscretePowers();
                                    double bestPwr = pwrList[0];
                                    double bestPwrDif = bestPwr - newPwr;
                                    for(int i = 1; i < pwrList.Count; i++)
                                    {
                                        double difCur = pwrList[i] - curPwr + 0.1;
                                        if(difCur < bestPwrDif && difCur > 0.0 && pwrList[i] > newPwr)
                                        {
                                            bestPwrDif = difCur;
                                            bestPwr = pwrList[i];
                                        }
                                    }
                                    newPwr = bestPwr;
                                    m_rtDirector.NanoIR.IRSetLaserPower(bestPwr, m_rtDirector.NanoIR.Wavenumber);
                                }
                                m_rtDirector.Actuators.IRWaitForAllMotors(TimeSpan.FromSeconds(5d));

                                // If the power reading after the motors settle still equals the
                                // old power, both counters are forced to NumOfTries, so the loop
                                // acquires the sample once and then ends.
                                if (curPwr == m_rtDirector.NanoIR.GetLaserPower())
                                {
                                    LP_Hops = hopParams.NumOfTries;
                                    adjPwr_Hops = hopParams.NumOfTries;
                                }
                            }
                            // Every failed reference check counts toward LP_Hops, whatever the
                            // reason; while retries remain, continue jumps to the loop condition
                            // and the reference is acquired again.
                            LP_Hops++;

                            if (LP_Hops < hopParams.NumOfTries) continue;
                        }

                        // acquire sample
                        ScanMoveAndWait(queryPoint);
                        // Same settle wait at the query point as at the reference, with the same
                        // power restore on cancel.
                        if (cxEvent.WaitOne((this.loadedConfig == null ? new TimeSpan(0) : this.loadedConfig.SettleTime) + (this.Lockin == null ? new TimeSpan(0) : TimeSpan.FromSeconds(this.Lockin.TimeConstant))))
                        {
                            m_rtDirector.NanoIR.IRSetLaserPower(currentLaserPower, m_rtDirector.NanoIR.Wavenumber);
                            m_rtDirector.Actuators.IRWaitForAllMotors(TimeSpan.FromSeconds(5d));
                            return;
                        }
                        spectraDataSm = AcqInterferogram();
                        if (cxEvent.WaitOne(0))
                        {
                            m_rtDirector.NanoIR.IRSetLaserPower(currentLaserPower, m_rtDirector.NanoIR.Wavenumber);
                            m_rtDirector.Actuators.IRWaitForAllMotors(TimeSpan.FromSeconds(5d));
                            return;
                        }
                        // The sample is checked without the low-power test; a pass ends the
                        // retries, and a failure repeats both reference and sample until
                        // adjPwr_Hops reaches NumOfTries.
                        hopResult = HopCheck(hopParams, spectraDataSm[0], interfParms, false);
                        if (hopResult == ControlPanelSNOMSettings.HopReturn.Ok)
                            break;
                        adjPwr_Hops++;
                        if (adjPwr_Hops >= hopParams.NumOfTries)
                            break;

                    } while (LP_Hops < hopParams.NumOfTries && adjPwr_Hops < hopParams.NumOfTries);

                    // Power goes back to the value captured at the start after every wavenumber,
                    // so a doubling at one wavenumber does not carry into the next.
                    m_rtDirector.NanoIR.IRSetLaserPower(currentLaserPower, m_rtDirector.NanoIR.Wavenumber);
                    m_rtDirector.Actuators.IRWaitForAllMotors(TimeSpan.FromSeconds(5d));

                    // pass back data
                    InterferogramPacketCallback(spectraDataSm, queryPoint, wavenumber);
                    InterferogramPacketCallback(spectraDataRm, referencePoint, wavenumber);
                }
            }
            catch (System.Exception err)
            {
                errObj = err;
                throw err;
            }
            finally
            {
                try
                {
                    // The tip returns to the query point even after errors or cancel; a move error
                    // is thrown only when nothing failed earlier.
                    m_rtDirector.AFM.ScanMove(queryPoint.X, queryPoint.Y);
                }
                catch (System.Exception err)
                {
                    if (errObj == null)
                        throw err;
                }
            }
        }

        /// <summary>
        /// Walks the configuration's contiguous segments: null segments produce null data points
        /// and measured segments set the segment's power and run the per-wavenumber acquisition.
        /// With a completion callback the walk runs on the thread pool and the callback always
        /// receives the error or null.
        /// </summary>
        public void AcquirePointSpectrum(NanoIR.SpectraConfiguration specConf, InterferogramParameters interfParms, bool biDirectional, ControlPanelSNOMSettings.HopParams hopParams, TipLocation queryPoint, TipLocation referencePoint, WaitHandle cxEvent, Action<UInt32, TipLocation, DataChannel, double[], double> rxDataPacketCallback, Action<UInt32, DataChannel, double[]> rxRawDataPacketCallback, Action<Exception> acqCompleteCallback)
        {
            var lambda = new Action(() =>
             {
                 foreach (var seg in specConf.GetContiguousSegments())
                 {
                     if (cxEvent.WaitOne(0))
                         return;

                     // Null data is sent with sweep number 0 for the reference and then the query
                     // location, per channel, for every wavenumber the segment contains, stepping
                     // by the configuration's increment.
                     if (seg is NanoIR.SpectraConfiguration.NullSegment)
                     {
                         // pass back NAN data
                         if (rxDataPacketCallback != null)
                         {
                             var wnIncr = specConf.Increment;
                             var wavenumber = seg.Start;
                             while (seg.Contains(wavenumber))
                             {
                                 if (cxEvent.WaitOne(0))
                                     return;
                                 
                                 foreach (DataChannel ch in interfParms.AcquisitionChannels)
                                 {
                                     rxDataPacketCallback(0, referencePoint, ch, null, wavenumber);
                                     rxDataPacketCallback(0, queryPoint, ch, null, wavenumber);
                                 }

                                 wavenumber += wnIncr;
                             }
                         }
                         continue;
                     }

                     // Each segment sets its own power before acquisition; AcquirePointSpectrum
                     // then restores the power it read at its own start after every wavenumber.
                     m_rtDirector.NanoIR.Power = seg.Power;

                     AcquirePointSpectrum(seg.Start, specConf.Increment, specConf.SegmentSize(seg), interfParms, biDirectional, hopParams, queryPoint, referencePoint, cxEvent, rxDataPacketCallback, rxRawDataPacketCallback);
                 }
             });

            if (acqCompleteCallback == null)
                lambda();
            else
            {
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception errObj = null;

                    try
                    {
                        lambda();
                    }
                    catch (Exception err)
                    {
                        errObj = err;
                    }
                    finally
                    {
                        try
                        {
                            acqCompleteCallback(errObj);
                        }
                        catch (Exception err2)
                        {
                            Program.ShowErrorMessage(err2, "Internal Error");
                        }
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
        }
        #endregion

        #region broadband spectrum acq
        /// <summary>
        /// Queues the whole broadband run on the thread pool. BroadbandSpectrumThread reports its
        /// own result to onComplete, so this wrapper calls onComplete only for exceptions that
        /// escape that thread, such as rejected repeat counts.
        /// </summary>
        public void BroadbandSpectrumStart(NanoIR.SpectraConfigurationBroadband specConfig, InterferogramParameters interfParms, int coAverages, TipLocation queryPoint, TipLocation referencePoint, bool showRawSpectra, SpectrumRepresentation spectrumStyle, int repeatCount, TaskProgressUpdater progressReporter, Action<Exception> onComplete)
        {
            if (!ThreadPool.QueueUserWorkItem(_ =>
            {
                Exception errObj = null;
                try
                {
                    BroadbandSpectrumThread(specConfig, interfParms, coAverages, queryPoint, referencePoint, showRawSpectra, spectrumStyle, repeatCount, progressReporter, onComplete);
                }
                catch (Exception err)
                {
                    errObj = err;
                }
                finally
                {
                    try
                    {
                        if (onComplete != null && errObj != null)
                            onComplete(errObj);
                    }
                    catch (Exception err)
                    {
                        Program.ShowErrorMessage(err, "Internal Error");
                    }
                }
            }))
            {
                throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Runs every segment's wavenumbers for each repeat: tune, announce the targets, acquire
        /// co-averaged spectra at the query and reference points, and complete the notifications.
        /// Errors are collected, laser power is restored in all cases, and the result goes to
        /// onComplete or an error dialog.
        /// </summary>
        private void BroadbandSpectrumThread(NanoIR.SpectraConfigurationBroadband specConfig, InterferogramParameters interfParms, int coAverages, TipLocation queryPoint, TipLocation referencePoint, bool showRawSpectra, SpectrumRepresentation spectrumStyle, int repeatCount, TaskProgressUpdater progressReporter, Action<Exception> onComplete)
        {
            if (repeatCount < 1)
                throw new ArgumentOutOfRangeException("Cannot acquire less than 1 Broadband Spectrum");

            if (ArrayMode && 1 != repeatCount)
                throw new System.Exception("This RTM does not yet support acquiring more than one spectrum in array mode");

            // Counts segments with more than one wavenumber; any such stepped segment combined
            // with more than one repeat is rejected.
            int totalSegments = specConfig.Segments.Sum(segment => segment.Wavenumbers.Count() > 1 ? 1 : 0);
            if (totalSegments > 0 && repeatCount > 1)
                throw new System.Exception("This RTM does not yet support acquiring more than one spectrum in stepped spectra");

            m_cxEvent.Reset();
            var exceptions = new List<Exception>();
            // Original power is read before any segment changes it and restored in finally.
            double currentLaserPower = m_rtDirector.NanoIR.GetLaserPower();

            Exception outputException;
            try
            {

                Action<UInt32, DataChannel, double[]> interferogramAcqCallback = InterferogramDataTargetsReceiveNotify;
                if (progressReporter != null)
                    interferogramAcqCallback = GenerateInterferogramDataTargetsReceiveNotifyAndProgressDelegate(progressReporter);

                if (progressReporter != null)
                    progressReporter.StartTask("");
                for (int repeat = 0; repeat < repeatCount; repeat++)
                {
                    foreach (var segment in specConfig.Segments)
                    {
                        // A segment is stepped only when it has several wavenumbers and a step
                        // width; otherwise every wavenumber plots the whole segment range.
                        var stepped = segment.Wavenumbers.Count() > 1 && segment.StepWidth != null;

                        double plotStart = segment.Start;
                        double plotEnd = segment.End;

                        // for each wavenumber;
                        foreach (var wavenum in segment.Wavenumbers)
                        {
                            if (m_cxEvent.WaitOne(0))
                                break;

                            m_rtDirector.NanoIR.Power = segment.Power;
                            TuneLaser(wavenum, m_cxEvent);
                            
                            if (stepped)
                            {
                                // Stepped plots cover half a step width either side, clipped to
                                // the segment; for example, wavenumber 1500, step 50 and segment
                                // 1400 to 1600 give 1475 to 1525, and 1410 gives 1400 to 1435.
                                plotStart = Math.Max(wavenum - (double)segment.StepWidth * .5, segment.Start);
                                plotEnd = Math.Min(wavenum + (double)segment.StepWidth * .5, segment.End);
                            }
                            // Each wavenumber is a complete Begin, acquire, Complete cycle for
                            // both interferogram and broadband targets, so every wavenumber
                            // appears to consumers as its own spectrum.
                            InterferogramDataTargetsBeginNotify(interfParms, false, -1);
                            BroadbandDataTargetsBeginNotify(interfParms, plotStart, plotEnd, queryPoint, referencePoint, showRawSpectra, spectrumStyle);
                            AcquireBroadbandSpectrum(interfParms, coAverages, queryPoint, referencePoint, m_cxEvent, BroadbandDataTargetsReceiveNotify, interferogramAcqCallback);
                            InterferogramDataTargetsCompleteNotify();
                            BroadbandDataTargetsCompleteNotify();
                            ScanCompleteNotify();

                        }
                        // After a segment's wavenumbers the run waits one settle time plus one
                        // lock-in time constant, and a cancel during that wait ends the current
                        // repeat's segment loop.
                        if (m_cxEvent.WaitOne((this.loadedConfig == null ? new TimeSpan(0) : this.loadedConfig.SettleTime) + (this.Lockin == null ? new TimeSpan(0) : TimeSpan.FromSeconds(this.Lockin.TimeConstant))))
                            break;
                    }

                    if (m_cxEvent.WaitOne(0))
                        break;
                }
                if (progressReporter != null)
                    progressReporter.EndTask();
            }
            catch (System.Exception err)
            {
                // On error, array mode is turned off, the shared event is set so pending waits
                // end, both target groups are completed while ignoring their errors, and the
                // progress task is closed before the error is kept.
                ArrayMode = false;
                m_cxEvent.Set();
                try { InterferogramDataTargetsCompleteNotify(); }
                catch { }
                try { BroadbandDataTargetsCompleteNotify(); }
                catch { }
                if (progressReporter != null)
                    progressReporter.EndTask();
                exceptions.Add(err);
            }
            finally
            {
                // The power restore failure is added to the list rather than thrown, so the
                // acquisition error and the restore error can both be reported.
                try
                {
                    //Restore to original settings 
                    m_rtDirector.NanoIR.IRSetLaserPower(currentLaserPower, m_rtDirector.NanoIR.Wavenumber);
                    m_rtDirector.Actuators.IRWaitForAllMotors(TimeSpan.FromSeconds(5d));
                }
                catch(System.Exception err)
                {
                    exceptions.Add(new Exception(string.Format("Failed to reset Laser Power to original value {0}", currentLaserPower), err));
                }
            }

            outputException = null;
            if (exceptions.Any())
            {
                // One error is passed as is; two become an AggregateException holding both.
                outputException = exceptions.Count == 1 ? exceptions.First() : new AggregateException(exceptions);
            }

            if (onComplete != null)
            {
                onComplete(outputException);
            }
            else if (outputException != null)
            {
                Program.ShowErrorMessage(outputException, "Internal Error");
            }
        }

        public void BroadbandSpectrumStop()
        {
            m_cxEvent.Set();
        }

        /// <summary>
        /// Acquires one co-averaged interferogram set at the query point and, when referencePoint
        /// is not null, another at the reference point, each after moving the tip and waiting to
        /// settle. Errors are wrapped as "Error acquiring broadband spectrum." and the tip returns
        /// to the query point in finally.
        /// </summary>
        public void AcquireBroadbandSpectrum(InterferogramParameters interfParms, int coAverages, TipLocation queryPoint, TipLocation referencePoint, WaitHandle cxEvent, Action<UInt32, TipLocation, DataChannel, double[]> rxDataPacketCallback, Action<UInt32, DataChannel, double[]> rxRawDataPacketCallback)
        {
            UInt32 interferogramsCount = 0;

            // pre-build lambdas
            Action<TipLocation> ScanMoveAndWait = loc =>
            {
                if (cxEvent.WaitOne(0))
                    return;

                m_rtDirector.AFM.ScanMove(loc.X, loc.Y);

                do { }
                while (!cxEvent.WaitOne(TimeSpan.FromMilliseconds(10d)) && ScannerState.SCANNER_MOVE == m_rtDirector.AFM.ScanGetState());
            };

            // Runs coAverages unidirectional sweeps, keeps per-sweep copies of each channel, and
            // returns one array per requested channel in AcquisitionChannels order; with averaging
            // that array holds the running average.
            Func<List<double[]>> AcqInterferogram = () =>
            {
                if (cxEvent.WaitOne(0))
                    return null;

                // acquire data
                var acqData = new Dictionary<DataChannel, List<double>>();
                var averagingData = new Dictionary<DataChannel, Dictionary<UInt32, List<double>>>();

                Action<UInt32, DataChannel, double[]> callback = (index, ch, rxData) =>
                {
                    // With co-averaging, sweep 0 fills acqData and is forwarded as is; each later
                    // sweep's packet triggers a re-average of the positions it newly covers across
                    // all stored sweeps, including sweep 0.
                    if (coAverages > 1)
                    {
                        // this coadds dat from averaging actuation and doesn't care about the previous interferogram existing
                        if (rxData.Any())
                        {
                            int acqDataStart = 0;

                            // keep a copy of all data
                            if(!averagingData.ContainsKey(ch))
                                averagingData[ch] = new Dictionary<UInt32, List<double>>();

                            // acqDataStart is how many samples this sweep had before the packet,
                            // so only positions from there on are re-averaged.
                            if (averagingData[ch].ContainsKey(index))
                            {
                                acqDataStart = averagingData[ch][index].Count();
                                averagingData[ch][index].AddRange(rxData);
                            }
                            else
                                averagingData[ch][index] = rxData.ToList();

                            // record first interferogram result
                            if (index == 0)
                            {
                                // Sweep 0 packets must arrive first for each channel, since later
                                // sweeps read acqData for that channel.
                                if (acqData.ContainsKey(ch))
                                    acqData[ch].AddRange(rxData);
                                else
                                    acqData[ch] = rxData.ToList();

                                rxRawDataPacketCallback(interferogramsCount, ch, rxData);
                            }
                            else
                            {
                                var currentAveragingData = averagingData[ch];
                                // The average can only extend as far as the shortest stored sweep;
                                // for example, sweep 0 with 100 samples and sweep 1 with its first
                                // 40 give a limit of 40.
                                var acqDataShortest = currentAveragingData.Values.Concat(new[] { acqData[ch] }).Min(item => item.Count());
                                var acqDataAdded = Math.Min(acqDataStart + rxData.Count(), acqDataShortest);
                                if (acqDataAdded > acqDataStart)
                                {
                                    // Continuing the example, positions 0 to 39 become the mean of
                                    // sweeps 0 and 1, and those 40 averaged values are forwarded
                                    // with index 1 plus the running count.
                                    for (int i = acqDataStart; i < acqDataAdded; i++)
                                        // regenerate intensity from added attains.
                                        acqData[ch][i] = (double)currentAveragingData.Values.Select(list => list[i]).Average();

                                    rxRawDataPacketCallback(index + interferogramsCount, ch, acqData[ch].Take(acqDataAdded).Skip(acqDataStart).ToArray());
                                }                               
                            }
                        }
                    }
                    else
                    {
                        // this ignores any interferogram existing and jus adds the most recent one if there one currently
                        UInt32 packetIndex = index + interferogramsCount;

                        // keep a copy of all data
                        if (acqData.ContainsKey(ch))
                            acqData[ch].AddRange(rxData);
                        else
                            acqData[ch] = rxData.ToList();

                        rxRawDataPacketCallback(packetIndex, ch, rxData);
                    }
                };
                
                // Co-averaging is done by asking for coAverages iterations of a unidirectional
                // interferogram, so sweep indices 0 to coAverages − 1 reach the callback.
                AcquireInterferogram(interfParms, cxEvent, callback, false, coAverages);
                if (cxEvent.WaitOne(0))
                    return null;

                // At least one index is consumed even when coAverages is 0 or 1.
                interferogramsCount += (UInt32)Math.Max(1, coAverages);

                // pass back data
                var data = new List<double[]>();
                foreach (DataChannel ch in interfParms.AcquisitionChannels)
                {
                    if (acqData.ContainsKey(ch))
                        data.Add(acqData[ch].ToArray());
                    else
                        throw new Exception(string.Format("Channel, '{0}' was not found in interferogram output data.", ch));
                }

                return data;
            };

            Action<List<double[]>, TipLocation> InterferogramPacketCallback = (data, loc) =>
            {
                if (cxEvent.WaitOne(0))
                    return;

                if (data.Count() != interfParms.AcquisitionChannels.Count())
                    throw new Exception("Interferogram data received does not match requested channels.");

                for (int ch = 0; ch < data.Count(); ch++)
                {
                    if (cxEvent.WaitOne(0))
                        return;

                    rxDataPacketCallback(interferogramsCount, loc, interfParms.AcquisitionChannels[ch], data[ch]);
                }
            };

            Exception errObj = null;
            try
            {
                // acquire queryPoint spectra
                ScanMoveAndWait(queryPoint);
                // Settling is the mode settle time plus one lock-in time constant, and a cancel
                // during it returns without acquiring; the finally still moves the tip back.
                if (cxEvent.WaitOne((this.loadedConfig == null ? new TimeSpan(0) : this.loadedConfig.SettleTime) + (this.Lockin == null ? new TimeSpan(0) : TimeSpan.FromSeconds(this.Lockin.TimeConstant))))
                    return;
                var spectraData = AcqInterferogram();

                InterferogramPacketCallback(spectraData, queryPoint);

                // acquire reference charge
                if (referencePoint != null)
                {
                    ScanMoveAndWait(referencePoint);
                    if (cxEvent.WaitOne((this.loadedConfig == null ? new TimeSpan(0) : this.loadedConfig.SettleTime) + (this.Lockin == null ? new TimeSpan(0) : TimeSpan.FromSeconds(this.Lockin.TimeConstant))))
                        return;
                    spectraData = AcqInterferogram();

                    InterferogramPacketCallback(spectraData, referencePoint);
                }
            }
            catch (System.Exception err)
            {
                errObj = err;
                throw new Exception("Error acquiring broadband spectrum.", err);
            }
            finally
            {
                // ensure return to QueryPoint
                try { m_rtDirector.AFM.ScanMove(queryPoint.X, queryPoint.Y); }
                catch (System.Exception err)
                {
                    if (errObj == null)
                        throw err;
                }
            }
        }
        #endregion

        #region broadband reference
        /// <summary>
        /// The property is set only when the user confirms a valid choice, so a cancelled dialog
        /// leaves the current reference and raises no change event.
        /// </summary>
        public void SelectBroadbandReference()
        {
            BroadbandReferenceInterferogram dataReference;
            if (SelectBroadbandReferenceData(out dataReference))
                BroadbandReference = dataReference;
        }
        
        /// <summary>
        /// Lists open documents and, for broadband-consumer documents, their SNOM spectra with raw
        /// data as "Test" and "Reference" entries. After confirmation the chosen entry's first
        /// array per channel and its location form the reference. Returns false when cancelled or
        /// when the selected item is a document or spectrum node rather than a data entry.
        /// </summary>
        public bool SelectBroadbandReferenceData(out BroadbandReferenceInterferogram bri)
        {
            var selector = new Controls.WPFTreeView.TreeViewSelector();
            selector.Title = "Select Reference";
            selector.Label = "Available Reference Signals";

            List<DocAXD> openFiles = Program.TheMainForm.GetOpenFileList();         // Get list of Open frames
            foreach (DocAXD open in openFiles)                                      // Step through list of Open frames.
            {
                Controls.WPFTreeView.MenuItem parentMenu = new Controls.WPFTreeView.MenuItem()
                {
                    Title = open.TabText
                };

                // Every open document gets a node, but only documents that implement the broadband
                // consumer interface are cast to DocIR and get children.
                if (open is ISNOMBroadbandConsumer)                                 // if anyGraph has a Plot lineShape;
                {
                    List<SNOMSpectra> sp = ((DocIR)open).GetAllPlugInData(SignalTreeNodeType.SNOMSpectra);  // Get a list of the Plots on this Graph frame
                    for (int j = 0; j < sp.Count; j++)  // Add all the LineShapes to the Overlay menu 
                    {
                        Controls.WPFTreeView.MenuItem lineShapeMenu = new Controls.WPFTreeView.MenuItem()
                        {
                            Title = sp[j].Label
                        };

                        // An entry is offered only when raw data exists and the matching
                        // dictionary is not empty.
                        if (sp[j].HasRawData)
                        {
                            if (sp[j].TestData.Count > 0)
                            {
                                Controls.WPFTreeView.MenuItem sampleDataMenu = new Controls.WPFTreeView.MenuItem()
                                {
                                    Title = "Test",
                                    Data = sp[j]
                                };
                                lineShapeMenu.Items.Add(sampleDataMenu);

                                selector.AddToComboBoxList("Test");
                            }
                            if (sp[j].ReferenceData.Count > 0)
                            {
                                Controls.WPFTreeView.MenuItem referenceDataMenu = new Controls.WPFTreeView.MenuItem()
                                {
                                    Title = "Reference",
                                    Data = sp[j]
                                };
                                lineShapeMenu.Items.Add(referenceDataMenu);

                                selector.AddToComboBoxList("Reference");
                            }
                        }

                        parentMenu.Items.Add(lineShapeMenu);                                    // Append LineShape menu item to parent Graph menu item
                    }
                }
                selector.AddToTreeView(parentMenu);
            }

            if(selector.ShowDialog() == true)
            {
                var menu = selector.SelectedItem as Controls.WPFTreeView.MenuItem;
                if (menu == null) { bri = null; return false; }

                var sample = menu.Data as SNOMSpectra;
                if (sample == null) { bri = null; return false; }

                // The title of the selected entry decides which dictionary is used; both kinds
                // carry the same SNOMSpectra in Data.
                if (menu.Title == "Reference")
                {
                    var tempDict = new Dictionary<DataChannel, double[]>();
                    // Only the first array stored for each channel is kept.
                    foreach (var pair in sample.ReferenceData)
                        tempDict.Add(pair.Key, pair.Value[0]);

                    bri = new BroadbandReferenceInterferogram(sample.InterferogramParams, sample.ReferenceLocation, tempDict);
                    return true;
                }
                else if (menu.Title == "Test")
                {
                    var tempDict = new Dictionary<DataChannel, double[]>();
                    foreach (var pair in sample.TestData)
                        tempDict.Add(pair.Key, pair.Value[0]);

                    bri = new BroadbandReferenceInterferogram(sample.InterferogramParams, sample.TestLocation, tempDict);
                    return true;
                }
            }

            bri = null;
            return false;
        }
        #endregion

        #region mode manager
        /// <summary>
        /// Created in InitSNOMModeManager; null before that, which the capability and readiness
        /// properties and the Prepare... methods test for.
        /// </summary>
        private SNOMModeManager m_snomModeManager;
        #endregion

        /// <summary>
        /// A reference interferogram: the parameters it was acquired with, the tip location, and
        /// one array per channel. Copies are deep, but equality and hashing compare the data
        /// dictionary by reference.
        /// </summary>
        public class BroadbandReferenceInterferogram : ICloneable, IEquatable<BroadbandReferenceInterferogram>
        {
            #region constructors
            public BroadbandReferenceInterferogram()
            {
            }

            /// <summary>
            /// Stores the given objects without copying; use the copy constructor or Clone for an
            /// independent instance.
            /// </summary>
            public BroadbandReferenceInterferogram(InterferogramParameters interfParms, TipLocation location, Dictionary<DataChannel, double[]> data)
                : this()
            {
                InterfParms = interfParms;
                Location = location;
                Data = data;
            }
            #endregion

            #region copy constructors
            public BroadbandReferenceInterferogram(BroadbandReferenceInterferogram obj)
            {
                Copy(obj);
            }

            /// <summary>
            /// Clones parameters and location and copies each channel array; null members stay
            /// null.
            /// </summary>
            public void Copy(BroadbandReferenceInterferogram obj)
            {
                InterfParms = obj.InterfParms == null ? null : obj.InterfParms.Clone() as InterferogramParameters;
                Location = obj.Location == null ? null : obj.Location.Clone() as TipLocation;
                Data = obj.Data == null ? null : DeepCopy(obj.Data);
            }

            private static Dictionary<DataChannel, double[]> DeepCopy(Dictionary<DataChannel, double[]> obj)
            {
                return CloneDictionaryCloningValues<DataChannel, double[]>(obj);
            }

            /// <summary>
            /// Keeps the original key comparer and clones every value, which for double arrays
            /// copies the elements.
            /// </summary>
            private static Dictionary<TKey, TValue> CloneDictionaryCloningValues<TKey, TValue>(Dictionary<TKey, TValue> original) where TValue : ICloneable
            {
                Dictionary<TKey, TValue> ret = new Dictionary<TKey, TValue>(original.Count,
                                                                        original.Comparer);
                foreach (KeyValuePair<TKey, TValue> entry in original)
                {
                    ret.Add(entry.Key, (TValue)entry.Value.Clone());
                }
                return ret;
            }
            #endregion

            #region cloning
            /// <summary>
            /// Returns a deep copy via the copy constructor.
            /// </summary>
            public object Clone()
            {
                return new BroadbandReferenceInterferogram(this);
            }
            #endregion

            #region equality comparison
            /// <summary>
            /// Null is unequal and the same instance is equal; otherwise parameters and location
            /// are compared with their own Equals and the dictionaries by reference. InterfParms,
            /// Location and Data must be non-null on this instance.
            /// </summary>
            public bool Equals(BroadbandReferenceInterferogram obj)
            {
                if (obj == null)
                    return false;

                if (Object.ReferenceEquals(this, obj))
                    return true;

                return this.InterfParms.Equals(obj.InterfParms) && this.Location.Equals(obj.Location) && this.Data.Equals(obj.Data);
            }

            /// <summary>
            /// Combines the three member hashes by repeated multiply and XOR inside unchecked
            /// arithmetic, so overflow wraps; like Equals, it needs all three members non-null.
            /// </summary>
            public override int GetHashCode()
            {
                unchecked // Overflow is fine, just wrap
                {
                    int hash = (int)2166136261;
                    hash = (hash * 16777619) ^ this.InterfParms.GetHashCode();
                    hash = (hash * 16777619) ^ this.Location.GetHashCode();
                    hash = (hash * 16777619) ^ this.Data.GetHashCode();

                    return hash;
                }
            }

            /// <summary>
            /// Any non-matching type becomes null and so compares unequal.
            /// </summary>
            public override bool Equals(object obj)
            {
                return Equals(obj as BroadbandReferenceInterferogram);
            }
            #endregion

            #region properties
            public InterferogramParameters InterfParms { get; private set; }
            public TipLocation Location { get; private set; }
            public Dictionary<DataChannel, double[]> Data { get; private set; }
            #endregion

        }

        /// <summary>
        /// Two parameter sets are valid together only when both exist and are equal under
        /// InterferogramParameters.Equals.
        /// </summary>
        public static bool Validate(InterferogramParameters obj1, InterferogramParameters obj2)
        {
            if (obj1 == null || obj2 == null)
                return false;

            return obj1.Equals(obj2);
        }
    }
}
