/*
 * Edits the AFM scan geometry, Z-feedback gains and setpoint, AC drive, interleave,
 * fast-force-curve and KPFM settings, and pushes them to the AFM held by the realtime director.
 * Text-box and combo handlers validate or clamp each edit, then call UpdateScanParameters,
 * UpdateFeedbackParameters or UpdateModeParameters; these compare against the last applied state
 * and stop, reset and restart a running scan when needed. AFM events (engage, withdraw, scan start
 * and stop, feedback on and off, setpoint changes) come back in, are usually reposted to the UI
 * thread with BeginInvoke, and update buttons and boxes. Guard flags stop those updates from being
 * sent straight back to the hardware. The expected order is LoadRTDirector, then LoadRTEvents; the
 * Load event then clears m_bLoading and FinalizeInit clears m_isInitializing. Values persist
 * through the registry Scan subkey and the calibration config. Gains and setpoints are cached per
 * mode so that switching modes can bring them back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Ir6455Usb;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Stage;
using Lorvovia.Utilities;
using static Lorvovia.Utilities.MessageBox;
using AnalysisStudio.Force;
using AnalysisStudio.Sweep;
using AnalysisStudio;

namespace AnalysisStudio.AFM
{
    public partial class ControlPanelScan : ControlPanel, IRealtimeComponent, IRegistryPersistence
    {
        #region Scan-rate dependencies

        /// <summary>
        /// Snapshot of the scan geometry that UpdateScanParameters sends to the AFM and keeps in
        /// m_state: size, resolution, offset, angle and lift height. Value equality over all eight
        /// fields lets the panel tell whether anything changed since the last apply. Setters are
        /// private, so only the constructors and Copy change a snapshot once built.
        /// </summary>
        private class ImagingParms : ICloneable, IEquatable<ImagingParms>
        {
            #region Public Members

            public double width { get; private set; }
            public double height { get; private set; }
            public int xRes { get; private set; }
            public int yRes { get; private set; }
            public double xOffset { get; private set; }
            public double yOffset { get; private set; }
            /// <summary>
            /// Each side gets half the absolute width, so a negative width still gives xMin &lt;=
            /// xMax; for example, xOffset 5 and width -10 give xMin 0 and xMax 10. The y pair below
            /// works the same way with height.
            /// </summary>
            public double xMin { get { return xOffset - Math.Abs(width * 0.5); } }
            public double xMax { get { return xOffset + Math.Abs(width * 0.5); } }
            public double yMin { get { return yOffset - Math.Abs(height * 0.5); } }
            public double yMax { get { return yOffset + Math.Abs(height * 0.5); } }
            public double scanAngle { get; private set; }
            public double liftHeight { get; private set; }

            /// <summary>
            /// Leaves every geometry field at zero and sets lift height to 1e-7. The default
            /// m_state therefore differs from any panel reading with a non-zero size, so the first
            /// UpdateScanParameters call counts as a change.
            /// </summary>
            public ImagingParms()
            {
                liftHeight = 0.000000100;
            }

            /// <summary>
            /// Copy constructor. this() first sets the default lift height, which Copy then
            /// overwrites with obj's value; a null obj throws inside Copy.
            /// </summary>
            public ImagingParms(ImagingParms obj) : this()
            {
                this.Copy(obj);
            }

            /// <summary>
            /// Stores the arguments exactly as given, with no range checks; the lift height
            /// argument replaces the default set by this().
            /// </summary>
            public ImagingParms(double width, double height, int xRes, int yRes, double xOffset, double yOffset, double scanAngle, double liftHeight) : this()
            {
                this.width = width;
                this.height = height;
                this.xRes = xRes;
                this.yRes = yRes;
                this.xOffset = xOffset;
                this.yOffset = yOffset;
                this.scanAngle = scanAngle;
                this.liftHeight = liftHeight;
            }

            /// <summary>
            /// Builds a separate instance through the copy constructor; every field is a value
            /// type, so the clone shares nothing with the original.
            /// </summary>
            public object Clone()
            {
                return new ImagingParms(this);
            }

            /// <summary>
            /// Overwrites every field from obj and is used by the copy constructor; obj must be
            /// non-null.
            /// </summary>
            public void Copy(ImagingParms obj)
            {
                this.width = obj.width;
                this.height = obj.height;
                this.xRes = obj.xRes;
                this.yRes = obj.yRes;
                this.xOffset = obj.xOffset;
                this.yOffset = obj.yOffset;
                this.scanAngle = obj.scanAngle;
                this.liftHeight = obj.liftHeight;
            }

            #endregion Public Members

            /// <summary>
            /// Compares all eight fields exactly with double.Equals, so geometries differing by any
            /// rounding amount count as different and trigger a scan update. Null is never equal
            /// and the same reference always is; double.Equals also treats NaN as equal to NaN.
            /// </summary>
            public bool Equals(ImagingParms obj)
            {
                if (null == obj)
                {
                    return false;
                }
                else if (object.ReferenceEquals(this, obj))
                {
                    return true;
                }
                else
                {
                    return (
                        this.width.Equals(obj.width) &&
                        this.height.Equals(obj.height) &&
                        this.xRes.Equals(obj.xRes) &&
                        this.yRes.Equals(obj.yRes) &&
                        this.xOffset.Equals(obj.xOffset) &&
                        this.yOffset.Equals(obj.yOffset) &&
                        this.scanAngle.Equals(obj.scanAngle) &&
                        this.liftHeight.Equals(obj.liftHeight)
                        );
                }
            }

            /// <summary>
            /// Serves as a hash function for a particular type. 
            /// </summary>
            public override int GetHashCode()
            {
                // The unchecked block lets the large starting constant be cast to int at compile
                // time and lets the multiplications wrap instead of throwing in a checked build.
                unchecked // Overflow is fine, just wrap
                {
                    int hash = (int)2166136261;
                    // walk each property, multiplying by a prime number and XORing the
                    // following hash value.  Note, only use immutable properties
                    // that are used by Equals in generating a hashcode.
                    hash = (hash * ((int)16777619)) ^ this.width.GetHashCode();
                    hash = (hash * ((int)16777619)) ^ this.height.GetHashCode();
                    hash = (hash * ((int)16777619)) ^ this.xRes.GetHashCode();
                    hash = (hash * ((int)16777619)) ^ this.yRes.GetHashCode();
                    hash = (hash * ((int)16777619)) ^ this.xOffset.GetHashCode();
                    hash = (hash * ((int)16777619)) ^ this.yOffset.GetHashCode();
                    hash = (hash * ((int)16777619)) ^ this.scanAngle.GetHashCode();
                    hash = (hash * ((int)16777619)) ^ this.liftHeight.GetHashCode();
                    // Every field that Equals compares feeds the hash in a fixed order, so equal
                    // snapshots always hash equally.
                    return hash;
                }
            }

            /// <summary>
            /// Determines whether the specified System.Object is equal to the current System.Object.
            /// </summary>
            public override bool Equals(object obj)
            {
                // Sends object comparisons to the typed overload; any argument that is not an
                // ImagingParms becomes null through 'as' and compares unequal.
                return this.Equals(obj as ImagingParms);
            }
        }

        #endregion Scan-rate dependencies

        #region Private data fields

        /// <summary>
        /// Axis-aligned bounding box of the scan rectangle after it is rotated about its centre by
        /// the scan angle. The size, offset and angle handlers compare these extents with the
        /// offset boxes' RangeMin and RangeMax to find out whether an edit would push any corner of
        /// the scan out of reach.
        /// </summary>
        private class ImagingBounds
        {
            /// <summary>
            /// Rotates the four corners (±a, ±b) through -scanAngle degrees, shifts them by the
            /// offset and keeps the extreme x and y values. Example: a 10 by 10 box at offset (0,0)
            /// and 45 degrees rotates corner (5,5) to x = 5·cos(-45°) - 5·sin(-45°) ≈ 7.07. MinX
            /// and MaxX therefore become about ±7.07, wider than the unrotated ±5.
            /// </summary>
            public ImagingBounds(double xOffset, double yOffset, double width, double height, double scanAngle)
            {
                Func<double, double, double> xTransform, yTransform;
                double a = width * 0.5, b = height * 0.5;
                {
                    // The angle is negated before going into the standard counter-clockwise
                    // rotation formulas below, so a positive scanAngle turns the corners
                    // clockwise.
                    double radAngle = -scanAngle * Math.PI / 180;
                    xTransform = (double x, double y) => { return x * Math.Cos(radAngle) - y * Math.Sin(radAngle); };
                    yTransform = (double x, double y) => { return x * Math.Sin(radAngle) + y * Math.Cos(radAngle); };
                }
                // The corners are listed in order around the rectangle; the order has no effect
                // because only the minimum and maximum of each list are kept.
                List<double> xVals = new List<double>(), yVals = new List<double>();
                xVals.Add(xTransform(-a, b) + xOffset);
                yVals.Add(yTransform(-a, b) + yOffset);
                xVals.Add(xTransform(a, b) + xOffset);
                yVals.Add(yTransform(a, b) + yOffset);
                xVals.Add(xTransform(a, -b) + xOffset);
                yVals.Add(yTransform(a, -b) + yOffset);
                xVals.Add(xTransform(-a, -b) + xOffset);
                yVals.Add(yTransform(-a, -b) + yOffset);
                // At angle 0 the rotation does nothing and these reduce to offset ± half size,
                // e.g. MinX = xOffset - width/2.
                MinX = xVals.Min();
                MaxX = xVals.Max();
                MinY = yVals.Min();
                MaxY = yVals.Max();
            }

            /// <summary>
            /// These are set only by the constructor; a new ImagingBounds is built for each check
            /// instead of being updated.
            /// </summary>
            public double MinX { get; private set; }
            public double MaxX { get; private set; }
            public double MinY { get; private set; }
            public double MaxY { get; private set; }
        }

        /// <summary>
        /// True when the geometry changed since a scan last restarted. It starts true so that the
        /// first scan from the toolbar resets and frames up. UpdateScanParameters sets it on any
        /// change and clears it after restarting a running scan; the Scan button clears it after
        /// its own frame-up.
        /// </summary>
        private bool m_scanRangeDirty = true;

        /// <summary>
        /// True until the control's Load event. While it is set, most value handlers return at once
        /// and the Mode setter only stores the mode and its cached gains, so values set before the
        /// control loads do not reach the hardware.
        /// </summary>
        private bool m_bLoading = true;
        /// <summary>
        /// Interleave reference settings window. It receives the director and events along with
        /// this panel, is hidden whenever this panel is hidden, and is saved and restored together
        /// with it.
        /// </summary>
        private InterleaveSettings controlPanelSettings = new InterleaveSettings();

        /// <summary>
        /// Set by LoadRTDirector. Most methods use it without a null check and so require
        /// LoadRTDirector to have run first; only the drive and phase property setters test for
        /// null.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector = null;
        /// <summary>
        /// Geometry last pushed to the AFM by UpdateScanParameters. The panel compares it with the
        /// current boxes to detect a change, and the offset and angle handlers read it to see
        /// whether a value really moved or to restore the last applied angle.
        /// </summary>
        private ImagingParms m_state = new ImagingParms();

        /// <summary>
        /// True from LoadRTDirector until the director's FinalizeInit event; UpdateModeParameters
        /// does nothing while it is set.
        /// </summary>
        private bool m_isInitializing = false;
        /// <summary>
        /// Shared re-entrancy guard. It is set while the setpoint box is refreshed from the
        /// hardware, so m_tbSetpoint_ValueUpdated ignores that echo. It is also set while an offset
        /// handler nudges its own box, so the nested call returns without acting.
        /// </summary>
        private bool m_supressUpdate = false;
        /// <summary>
        /// Set while an out-of-range scan angle is being reverted, so a nested out-of-range pass
        /// does not show the error a second time.
        /// </summary>
        private bool m_adjustingScanAngle = false;
        /// <summary>
        /// Makes UpdateFeedbackParameters a no-op while AFM_Engaged and AFM_Withdrawn change the
        /// radio buttons and the setpoint box, so only one consistent push happens afterwards.
        /// </summary>
        private bool m_dontUpdateFeedbackParms = false;

        /// <summary>
        /// Phase offsets of the two drive channels, which have no text boxes here; the PhaseOffset
        /// properties push them to the controller. m_phaseOffset is stored in the calibration
        /// config with the other drive settings, while m_phaseOffset2 is kept in the registry.
        /// </summary>
        private double m_phaseOffset = 0.0;
        private double m_phaseOffset2 = 0.0;

        /// <summary>
        /// Mode shown by this panel. The Mode getter returns it, and
        /// m_cbAFMMode_SelectedIndexChanged writes it from the combo, using Contact when nothing is
        /// selected.
        /// </summary>
        private AFMMode afmMode;

        /// <summary>
        /// Last acquisition mode passed to UpdateAcquireMode; IsACDriveNecessary reads it to decide
        /// whether the drive group is shown.
        /// </summary>
        private DirectorOfRealtimeManagement.AcqMode cachedAcqMode;

        /// <summary>Cached variables preserving gain settings per AFMMode</summary>
        private double m_cachedACIGain = 10, m_cachedACPGain = 10, m_cachedContactIGain = 10, m_cachedContactPGain = 10, m_cachedFFCIGain = 10, m_cachedFFCPGain = 10;

        /// <summary>
        /// Setpoint of each mode, recorded when the panel switches away from that mode while
        /// engaged. If a mode has an entry, switching back to it restores that value instead of
        /// running AutoSetpoint. AFM_Withdrawn clears the dictionary; CacheSetpoint and
        /// RestoreCachedSetpoint lock on the dictionary itself.
        /// </summary>
        private Dictionary<AFMMode, double> hotSwapSetpoints = new Dictionary<AFMMode, double>();

        /// <summary>
        /// False while code, not the user, sets the mode combo. The combo handler writes
        /// RootAFMMode and clears IsAFMModeCoerced only when this is true.
        /// </summary>
        private bool userUpdateMode = true;
        /// <summary>
        /// These three flags arm the confirmation prompts for large setpoint, gain and drive
        /// amplitude changes made while engaged in tapping. Answering Yes clears the matching flag
        /// until ResetVerifyUpdateFlags re-arms all three on the next engage. Code paths that set
        /// these values themselves clear the flags only for the duration of that change.
        /// </summary>
        private bool verifySetpointUpdates = true;
        private bool verifyGainUpdates = true;
        private bool verifyDriveAmplitudeUpdates = true;
        /// <summary>
        /// Set while a refused or failed change is written back into its text box, so the
        /// ValueUpdated that follows returns without checking or pushing again.
        /// </summary>
        private bool verifyUpdateLock = false;

        #endregion Private data fields

        #region Public Interface

        /// <summary>
        /// Builds the designer controls, then wires ValueUpdated for the rate, lift, size,
        /// resolution, setpoint, gain, offset, angle and primary drive amplitude boxes. These
        /// handlers do nothing until Load clears m_bLoading.
        /// </summary>
        public ControlPanelScan()
        {
            this.InitializeComponent();

            this.VisibleChanged += new EventHandler(this.ControlPanelScan_VisibleChanged);
            this.EnabledChanged += new EventHandler(this.ControlPanelScan_EnabledChanged);

            m_tbScanRate.ValueUpdated += new ValueUpdatedHandler(this.m_tbScanRate_ValueUpdated);
            m_tbAltScanRate.ValueUpdated += new ValueUpdatedHandler(this.m_tbAltScanRate_ValueUpdate);
            m_tbLiftHeight.ValueUpdated += new ValueUpdatedHandler(this.m_tbLiftHeight_ValueUpdated);
            m_tbWidth.ValueUpdated += new ValueUpdatedHandler(this.m_tbWidth_ValueUpdated);
            m_tbHeight.ValueUpdated += new ValueUpdatedHandler(this.m_tbHeight_ValueUpdated);
            m_tbResolutionX.ValueUpdated += new ValueUpdatedHandler(this.m_tbResolutionX_ValueUpdated);
            m_tbResolutionY.ValueUpdated += new ValueUpdatedHandler(this.m_tbResolutionY_ValueUpdated);
            m_tbSetpoint.ValueUpdated += new ValueUpdatedHandler(this.m_tbSetpoint_ValueUpdated);
            m_tbIGain.ValueUpdated += new ValueUpdatedHandler(this.m_tbIGain_ValueUpdated);
            m_tbPGain.ValueUpdated += new ValueUpdatedHandler(this.m_tbPGain_ValueUpdated);
            m_tbPositionOffsetX.ValueUpdated += new ValueUpdatedHandler(this.m_tbPositionOffsetX_ValueUpdated);
            m_tbPositionOffsetY.ValueUpdated += new ValueUpdatedHandler(this.m_tbPositionOffsetY_ValueUpdated);
            m_tbScanAngle.ValueUpdated += new ValueUpdatedHandler(this.m_tbScanAngle_ValueUpdated);
            m_tbACDriveAmplitude.ValueUpdated += new ValueUpdatedHandler(this.m_tbACDriveAmplitude_ValueUpdated);
        }

        /// <summary>
        /// Dual-frequency modes get advanced drive options only when the hardware config is in
        /// admin mode; every other mode always allows them.
        /// </summary>
        private bool AreAdvancedACParamsPermitted { get { return (!CoordinatorAFMMode.DualFrequencyModes.Contains(Mode)) || (ConfigFile<ConfigFileHardware>.Config.AdminMode == true); } }

        /// <summary>
        /// Gets or sets the Lorvovia.Control.AFMMode that all AFM controller instances should mimic the behavior of.
        /// </summary>
        public AFMMode Mode
        {
            get { return this.afmMode; }
            // Switching modes while engaged follows a fixed order. Z feedback is turned off, the
            // combo moves to the validated mode, AutoSetpoint runs if this mode had no cached
            // setpoint, and feedback is re-enabled if it was on, waiting up to 5 s for it to
            // settle. Before Load the setter only records the mode and its cached gains. Calls
            // from other threads run synchronously on the UI thread.
            set
            {
                if (this.DesignMode)
                {
                    return;         // Don't do anything while in the IDE designer.
                }

                if (m_bLoading)
                {
                    afmMode = value;
                    RestoreCachedGainSettings(afmMode);
                    return;
                }

                if (this.InvokeRequired)
                {
                    // Invoke blocks the caller until the UI thread has applied the mode, so the
                    // switch is complete when the setter returns.
                    this.Invoke(new Action(() => { this.Mode = value; }));
                    return;
                }

                // ValidateMode may substitute another mode; everything below uses the substituted
                // value.
                value = rtDirector.AFM.ValidateMode(value);
                bool isEngaged = rtDirector.AFM.IsEngaged;
                bool feedbackEnabled = this.FeedbackEnabled;
                // Evaluated before the combo moves. A mode that already has a cached setpoint gets
                // that value back from the combo handler instead of an automatic search.
                bool allowAutoSetpoint = !hotSwapSetpoints.ContainsKey(value);

                /* Before changing mode, we want to disable z-feedback if it's currently enabled,
                * and then restore the setpoint value to the new mode, find a setpoint if it's a new mode,
                * and finally re-enable feedback.
                */
                if (isEngaged)
                {
                    rtDirector.AFM.DoDisableZFeedback();
                }

                bool oldFlag = this.userUpdateMode;
                try
                {
                    // With userUpdateMode false, the combo's change handling leaves RootAFMMode
                    // and IsAFMModeCoerced alone; the finally block restores the flag even if
                    // setting the selection throws.
                    this.userUpdateMode = false;
                    if (!m_cbAFMMode.Items.Contains(AFMModeList.Get(value)))
                    {
                        // A mode absent from the current list falls back to the first entry
                        // instead of leaving the previous selection in place.
                        m_cbAFMMode.SelectedIndex = 0;
                    }
                    else
                    {
                        m_cbAFMMode.SelectedItem = AFMModeList.Get(value);
                    }
                }
                finally
                {
                    this.userUpdateMode = oldFlag;
                }

                if (isEngaged)
                {
                    if (allowAutoSetpoint)
                    {
                        rtDirector.AFM.AutoSetpoint();
                    }

                    if (feedbackEnabled)
                    {
                        rtDirector.AFM.DoEnableZFeedback();
                        rtDirector.AFM.WaitFeedbackStable(TimeSpan.FromSeconds(5));
                    }
                }
            }
        }

        /// <summary>
        /// %
        /// </summary>
        public double DriveAmplitude
        {
            get { return this.m_tbACDriveAmplitude.ValueHecto; }
            // Writes the Hecto view of the amplitude box and pushes the same value to the
            // controller only when a director with an AFM is loaded, so the setter also works
            // before LoadRTDirector.
            set {
                this.m_tbACDriveAmplitude.ValueHecto = value;
                if (this.rtDirector != null && this.rtDirector.AFM != null)
                {
                    this.rtDirector.AFM.Controller.DriveAmplitude = value;
                }
            }
        }

        /// <summary>
        /// Getter and setter go through the primary frequency box; the setter calls UpdateValue
        /// after assigning Value.
        /// </summary>
        public double DriveFrequency
        {
            get { return this.m_tbACDriveFrequency.Value; }
            set { this.m_tbACDriveFrequency.Value = value; this.m_tbACDriveFrequency.UpdateValue(); }
        }

        public double PhaseOffset
        {
            // Returns the stored field, not a value read back from the controller.
            get { return this.m_phaseOffset; }
            // Stores the value first, then pushes it to the controller when a director with an AFM
            // exists.
            set {
                this.m_phaseOffset = value;
                if (this.rtDirector != null && this.rtDirector.AFM != null)
                {
                    this.rtDirector.AFM.Controller.ACPhaseOffset = value;
                }
            }
        }

        /// <summary>
        /// Same pattern as PhaseOffset for the second drive channel.
        /// </summary>
        public double PhaseOffset2
        {
            get { return this.m_phaseOffset2; }
            set {
                this.m_phaseOffset2 = value;
                if (this.rtDirector != null && this.rtDirector.AFM != null)
                {
                    this.rtDirector.AFM.Controller.ACPhaseOffset2 = value;
                }
            }
        }

        /// <summary>
        /// Write-only. A value is formatted in Hz to five significant digits for the info label;
        /// null shows "&lt;unknown&gt;". UpdateACGUISettings passes null when the tune config has
        /// no positive detection frequency.
        /// </summary>
        public double? DetectionModeFrequency
        {
            set
            {
                if( value.HasValue )
                {
                    DataValue dv = new DataValue(value.Value + " Hz") { SignificantDigits = 5 };
                    m_lblDetectionFrequencyInfo.Text = "Detection Mode: " + dv.PrettyString;
                }
                else
                {
                    m_lblDetectionFrequencyInfo.Text = "Detection Mode: <unknown>";
                }
            }
        }

        /// <summary>
        /// Determines if the Drive portion of the ControlPanelScan GUI should be enabled.
        /// </summary>
        public bool IsACDriveNecessary
        {
            // True in the NuDMA acquisition mode or when the current mode is cantilever-tunable.
            // AdjustControlLayout uses it for the drive group's visibility, the feedback column
            // sizing and the Tune button.
            get
            {
                return DirectorOfRealtimeManagement.AcqMode.NuDMA == this.cachedAcqMode ||
                    CoordinatorAFMMode.CantileverTunableModes.Contains(this.Mode);
            }
        }

        /// <summary>
        /// Records the acquisition mode, then rebuilds the mode list, drive controls and controller
        /// settings from it.
        /// </summary>
        public void UpdateAcquireMode(DirectorOfRealtimeManagement.AcqMode mode)
        {
            this.cachedAcqMode = mode;
            this.UpdateModeCapabilities();
        }

        /// <summary>
        /// Rebuilds the mode list from what the AFM currently allows, then re-applies the current
        /// mode through the Mode setter, which reselects it or falls back to the first entry. An
        /// Aux drive selection is changed to Single when the hardware has no aux ability. After
        /// that the mode GUI and controller settings are refreshed.
        /// </summary>
        public void UpdateModeCapabilities()
        {
            AFMMode mode = this.Mode;
            this.ConstructAFMModeList();
            this.Mode = mode;
            if (!this.rtDirector.AFM.HasAuxAbility && m_rbACAux.Checked)
            {
                m_rbACSingle.Checked = true;
            }
            this.UpdateAFMModeGUISettings();
            this.UpdateModeParameters();
        }

        /// <summary>
        /// Fills the drive amplitude and frequency boxes, phase offset and detection label from the
        /// calibration entry of the mode stored in the hardware config, not necessarily the current
        /// mode, and creates an empty entry if none exists. m_phaseOffset is assigned directly, so
        /// the controller is not updated here.
        /// </summary>
        public void LoadACDriveParams()
        {
            AFMMode mode = ConfigFile<ConfigFileHardware>.Config.AFMMode;
            if (!ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator.ContainsKey(mode)) { ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator[mode] = new Lorvovia.Config.CantileverTuneConfig(); }
            Lorvovia.Config.CantileverTuneConfig val = ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator[mode];
            m_tbACDriveAmplitude.Value = val.DriveModeSettings.Strength_Percent;
            m_tbACDriveFrequency.Value = val.DriveModeSettings.Frequency_Hz;
            m_phaseOffset = val.DriveModeSettings.PhaseOffset_Deg;
            this.DetectionModeFrequency = val.DetectionModeSettings.Frequency_Hz;
        }
        /// <summary>
        /// Copies the boxes' amplitude and frequency and the phase offset into the current mode's
        /// calibration entry, creating the entry if needed. It only changes the in-memory config;
        /// nothing here calls Serialize.
        /// </summary>
        public void SaveACDriveParams()
        {
            if (!ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator.ContainsKey(Mode)) { ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator[Mode] = new Lorvovia.Config.CantileverTuneConfig(); }
            Lorvovia.Config.CantileverTuneConfig val = ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator[afmMode];
            val.DriveModeSettings.Strength_Percent = m_tbACDriveAmplitude.Value;
            val.DriveModeSettings.Frequency_Hz = m_tbACDriveFrequency.Value;
            val.DriveModeSettings.PhaseOffset_Deg = m_phaseOffset;
        }

        /// <summary>
        /// False only for the one SystemConfig value tested below. LoadRTDirector then hides the
        /// panel, and the event and registry methods return at once.
        /// </summary>
        private bool IsValidControl
        {
            get
            {
                SystemConfig system = ConfigFile<ConfigFileHardware>.Config.System;
                
                if (system == SystemConfig.Mirage)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Desired Z-feedback state. The feedback radio handler and the AFM enable and disable
        /// events set it; UpdateFeedbackParameters and the Mode setter read it.
        /// </summary>
        private bool FeedbackEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Maps between the interleave combo and the InterleaveMode enum through the definition
        /// list.
        /// </summary>
        private InterleaveMode InterleaveMode
        {
            // Returns the selected definition's mode. With no selection, this read selects the
            // first item and reports None. Any exception, such as one from an empty list, is
            // swallowed and also yields None.
            get
            {
                try
                {
                    InterleaveModeDefinition def = m_cbInterleaveMode.SelectedItem as InterleaveModeDefinition;
                    if (null != def)
                    {
                        return def.Mode;
                    }

                    m_cbInterleaveMode.SelectedIndex = 0;
                }
                catch
                {
                }

                return InterleaveMode.None;
            }
            // A mode that is not in the filtered list selects the first item instead.
            set
            {
                if (!m_cbInterleaveMode.Items.Contains(InterleaveModeList.Get(value)))
                {
                    m_cbInterleaveMode.SelectedIndex = 0;
                }
                else
                {
                    m_cbInterleaveMode.SelectedItem = InterleaveModeList.Get(value);
                }
            }
        }

        /// <summary>
        /// Whether the advanced drive controls are shown. The link toggles it and the registry
        /// restores it. UpdateACGUISettings forces it false when the mode does not permit it, and
        /// it then stays false until the link is clicked again.
        /// </summary>
        private bool ShowAdvancedACParams
        {
            get;
            set;
        }

        private bool IsAsymScan
        {
            get { return chkAsymScan.Checked; }
            set { chkAsymScan.Checked = value; }
        }

        private double ScanRate
        {
            get { return this.m_tbScanRate.Value; }
        }

        /// <summary>
        /// Equals the trace rate unless asymmetric scanning is on, in which case the alternate rate
        /// box is used; ScanSetRate always receives both rates.
        /// </summary>
        private double RetraceScanRate
        {
            get { return IsAsymScan ? this.m_tbAltScanRate.Value : this.m_tbScanRate.Value; }
        }

        /// <summary>
        /// Repopulates the mode combo from the modes the AFM reports as valid now. Clearing the
        /// items drops the selection, so it has to be applied again, as UpdateModeCapabilities
        /// does.
        /// </summary>
        private void ConstructAFMModeList()
        {
            m_cbAFMMode.Items.Clear();
            foreach (AFMMode mode in this.rtDirector.AFM.GetCurrentlyValidAFMModes())
            {
                m_cbAFMMode.Items.Add(AFMModeList.Get(mode));
            }
        }

        /// <summary>
        /// Lists every interleave mode the hardware can run. ChannelDAC needs a configured PZ1 data
        /// signal, RefBlock needs a reference-arm attenuator with at least one motor entry plus
        /// SNOM hardware, and KPFM needs KPFM ability. Adding KPFM also shows or hides the KPFM
        /// gain boxes according to the config's enableGainEdit.
        /// </summary>
        private void ConstructInterleaveModeList()
        {
            m_cbInterleaveMode.Items.Clear();
            foreach (InterleaveModeDefinition def in InterleaveModeList.Items)
            {
                if (InterleaveMode.ChannelDAC == def.Mode)
                {
                    if (!string.IsNullOrWhiteSpace(this.rtDirector.Actuators.GetPZ1DataSignal()))
                    {
                        m_cbInterleaveMode.Items.Add(def);
                    }
                }
                else
                    if (InterleaveMode.RefBlock == def.Mode)
                {
                    if (ConfigFile<ConfigFileSNOM>.Config.RefArmAttenuator != null && (ConfigFile<ConfigFileSNOM>.Config.RefArmAttenuator.Motors != null))
                    {
                        if((ConfigFile<ConfigFileSNOM>.Config.RefArmAttenuator.Motors.Select(obj => obj.enabled).Count() > 0) && ConfigFile<ConfigFileHardware>.Config.HasSNOM)
                            m_cbInterleaveMode.Items.Add(def);
                    }
                }
                else if (InterleaveMode.KPFM.Equals(def.Mode))
                {
                    if (!this.rtDirector.AFM.HasKPFMAbility)
                    { continue; }

                    m_cbInterleaveMode.Items.Add(def);

                    if (null != ConfigFile<ConfigFileIR6455>.Config.KPFMSettings)
                    {
                        this.m_lblIGainKPFM.Visible = ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.enableGainEdit;
                        this.m_lblPGainKPFM.Visible = ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.enableGainEdit;
                        this.tbKPFMIGain.Visible = ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.enableGainEdit;
                        this.tbKPFMPGain.Visible = ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.enableGainEdit;
                    }
                }
                else
                {
                    m_cbInterleaveMode.Items.Add(def);
                }
            }
        }

        /// <summary>
        /// Shows the lockin-2 frequency combo and its separator only when the AFM supports lockin
        /// 2. In that case it adds every definition and selects the AFM's current frequency mode.
        /// </summary>
        private void ConstructLockin2FrequencyModeList()
        {
            this.m_cbLockin2FreqMode.Visible = this.m_toolStripSeparator6.Visible = this.rtDirector.AFM.IsLockin2Supported;

            if (this.rtDirector.AFM.IsLockin2Supported)
            {
                foreach (Lockin2FreqModeDefinition def in Lockin2FreqModeList.Items)
                {
                    m_cbLockin2FreqMode.Items.Add(def);
                }
                UpdateLockin2Settings();
            }
        }

        /// <summary>
        /// Reads the current geometry from the boxes. Size and offsets are taken through
        /// ValueMicro, resolutions are rounded to whole pixels, and the angle is negated, so
        /// ImagingParms.scanAngle has the opposite sign of the angle box. Example: a resolution of
        /// 255.6 becomes 256, and an angle box of 30 stores -30.
        /// </summary>
        private ImagingParms GetImagingParms()
        {
            return new ImagingParms(
                m_tbWidth.ValueMicro,
                m_tbHeight.ValueMicro,
                Convert.ToInt32(Math.Round(m_tbResolutionX.Value)),
                Convert.ToInt32(Math.Round(m_tbResolutionY.Value)),
                m_tbPositionOffsetX.ValueMicro,
                m_tbPositionOffsetY.ValueMicro,
                -m_tbScanAngle.Value,
                m_tbLiftHeight.Value
                );
        }

        /// <summary>
        /// Builds the rotated bounding box from the plain Value of the offset, size and angle
        /// boxes. The angle is not negated here because ImagingBounds applies its own sign flip;
        /// the result is compared with the offset boxes' RangeMin and RangeMax.
        /// </summary>
        private ImagingBounds GetImagingBounds()
        {
            return (new ImagingBounds(m_tbPositionOffsetX.Value, m_tbPositionOffsetY.Value, m_tbWidth.Value, m_tbHeight.Value, m_tbScanAngle.Value));
        }

        /// <summary>
        /// Applies the boxes' geometry to the AFM, and does nothing while a scan runs with
        /// unchanged geometry. Otherwise the scan is stopped, optionally reset, and given the new
        /// rates, resolution, extents, angle and lift height; a scan that was running is then
        /// restarted with a frame-up. When idle and not engaged, the stage moves to the new offset,
        /// except on one system configuration. m_state takes the new geometry only after all of
        /// this succeeds.
        /// </summary>
        private void UpdateScanParameters(bool reset)
        {
            ImagingParms imgParms = this.GetImagingParms();
            bool parmsChanged = (false == imgParms.Equals(m_state));
            m_scanRangeDirty |= parmsChanged;

            // The non-short-circuit | evaluates both sides; the block runs whenever the AFM is
            // idle or the geometry changed.
            if (rtDirector.AFM.IsScanning == false | parmsChanged == true)
            {
                bool isScanning = rtDirector.AFM.IsScanning;
                bool scanStopEvents = rtDirector.AFM.SuspendScanStopEvents;
                try
                {
                    // SuspendScanStopEvents is raised only around stopping a scan that is running;
                    // the finally block restores its previous value even if ScanStop throws.
                    if (isScanning)
                    {
                        rtDirector.AFM.SuspendScanStopEvents = true;
                    }
                    rtDirector.AFM.ScanStop();
                }
                finally
                {
                    rtDirector.AFM.SuspendScanStopEvents = scanStopEvents;
                }

                // Geometry edits and AFM_UpdateHardware pass true, AFM_InitializeHardware and
                // AFM_Engaged pass false, and the Scan button passes m_scanRangeDirty.
                if (reset)
                {
                    rtDirector.AFM.ScanReset();
                }

                // The AFM receives the unrotated extents around the offset together with the
                // angle, not the rotated bounding box.
                rtDirector.AFM.ScanUpdate(this.ScanRate, this.RetraceScanRate, imgParms.xRes, imgParms.yRes, imgParms.xMin, imgParms.xMax, imgParms.yMin, imgParms.yMax, imgParms.scanAngle);
                rtDirector.AFM.LiftHeight = imgParms.liftHeight;

                // A scan that was running restarts from a frame-up with the new geometry, so the
                // range no longer counts as dirty.
                if (isScanning)
                {
                    rtDirector.AFM.ScanFrameUp();
                    rtDirector.AFM.ScanStart();
                    m_scanRangeDirty = false;
                }
                else if (this.rtDirector.AFM.IsEngaged == false)
                {
                    // Since we are not engaged, move about the scanbox in new scan settings!
                    if (this.rtDirector.HardwareConfig.System != SystemConfig.Mirage)
                    {
                        rtDirector.AFM.ScanMove(imgParms.xOffset, imgParms.yOffset);
                    }
                }

                // Reached only when the block ran. An exception thrown above leaves m_state on the
                // old geometry, so the next call sees the change again.
                m_state = imgParms;
            }
        }

        /// <summary>
        /// Pushes the feedback input channel, setpoint, gains and enable state to the AFM. Nothing
        /// is sent while m_dontUpdateFeedbackParms is set or when there is no Z piezo.
        /// </summary>
        private void UpdateFeedbackParameters()
        {
            if (m_dontUpdateFeedbackParms)
            {
                return;
            }
            if (rtDirector.AFM.Hardware.HasZPiezo == false)
            {
                return;
            }

            Lorvovia.Data.DataChannel channel = rtDirector.AFM.FeedbackInputChannel;
            rtDirector.AFM.Controller.FeedbackInput = channel.DataSignal;
            // The setpoint box holds channel-scaled units. InverseScaleAndOffset converts them
            // back to the raw value the controller uses, the reverse of the ScaleAndOffset used by
            // AFM_Engaged and the setpoint-updated handler.
            rtDirector.AFM.Setpoint = channel.InverseScaleAndOffset(m_tbSetpoint.Value, Prefix.None);
            rtDirector.AFM.FeedbackSetpointUpdatedNotify();
            rtDirector.AFM.IGain = m_tbIGain.Value;
            rtDirector.AFM.PGain = m_tbPGain.Value;

            // The enable state is sent on every call, not only when it changed.
            if (FeedbackEnabled)
            {
                rtDirector.AFM.Controller.EnableFeedback();
            }
            else
            {
                rtDirector.AFM.Controller.DisableFeedback();
            }
        }

        /// <summary>
        /// Sends every KPFM box value to a controller implementing IKPFMProvider, with the KPFM
        /// setpoint fixed at 0; other controllers are left alone. Skipped before Load and in the
        /// designer; a failure is rethrown with a KPFM context message.
        /// </summary>
        private void UpdateKPFMParameters()
        {
            if (this.m_bLoading || this.DesignMode)
            {
                return;
            }

            try
            {
                IKPFMProvider kpfm = this.rtDirector.AFM.Controller as IKPFMProvider;
                if (null != kpfm)
                {
                    // Drive strength goes out through the Hecto view, as the main drive amplitude
                    // does.
                    kpfm.Frequency = this.tbKPFMFrequency.Value;
                    kpfm.DriveStrength = this.tbKPFMDriveAmplitude.ValueHecto;
                    kpfm.Setpoint = 0;
                    kpfm.IGain = this.tbKPFMIGain.Value;
                    kpfm.PGain = this.tbKPFMPGain.Value;
                    kpfm.SampleBias = this.tbKPFMSampleBias.Value;
                    kpfm.PhaseOffset = this.tbKPFMPhaseOffset.Value;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error setting KPFM parameters.", ex);
            }
        }

        /// <summary>
        /// Applies the current mode to the controller. It decides which AC drives run and at what
        /// frequency and amplitude, enables fast force curves only in FFC mode, then lays out the
        /// panel again. Skipped before Load, before FinalizeInit and in the designer; any failure
        /// is rethrown wrapped.
        /// </summary>
        private void UpdateModeParameters()
        {
            if (this.m_bLoading || m_isInitializing || this.DesignMode)
            {
                return;
            }

            try
            {
                AFMMode mode = this.Mode;
                // KPFM interleave requires plain Tapping; any other mode, TapAFMIR included, drops
                // interleave to None. The warning is posted with BeginInvoke so it appears after
                // the current handler finishes.
                if (AFMMode.Tapping != mode && this.InterleaveMode.Equals(InterleaveMode.KPFM))
                {
                    this.InterleaveMode = InterleaveMode.None;
                    this.BeginInvoke(new Action(() =>
                    {
                        Program.ShowErrorMessage("KPFM Interleave may only be used with Tapping mode.", "Warning");
                    }));
                }

                // Dual decides the main drive mode. The Aux button only decides whether the second
                // frequency and amplitude go to the aux output.
                HardwareInterfaceAFM.AC_Drive_Mode acMode = (m_rbACDual.Checked ? HardwareInterfaceAFM.AC_Drive_Mode.Dual : HardwareInterfaceAFM.AC_Drive_Mode.Single);
                bool isAuxSignal = m_rbACAux.Checked;
                // The AFM receives the mode before any drive setting below is written.
                rtDirector.AFM.AFMMode = mode;

                // Reloads the drive boxes from the calibration config (see LoadACDriveParams), so
                // the values pushed below are the stored ones.
                LoadACDriveParams();
                switch (mode)
                {
                // Tapping-like modes turn fast force curves off and run the main drive with the
                // primary frequency and amplitude. The second box pair feeds drive 2 in Dual or
                // the aux drive when Aux is chosen; the aux drive is on only in the Aux case.
                case AFMMode.Tapping:
                case AFMMode.ForceMod:
                case AFMMode.SurfaceSenseAFMIR:
                case AFMMode.LCR:
                    if (this.rtDirector.AFM.Controller as IFastForceCurveProvider != null)
                    {
                        (this.rtDirector.AFM.Controller as IFastForceCurveProvider).Enabled = false;
                    }
                    rtDirector.AFM.Controller.ACDriveMode = acMode;
                    rtDirector.AFM.Controller.DriveFrequency = m_tbACDriveFrequency.Value;
                    rtDirector.AFM.Controller.DriveAmplitude = m_tbACDriveAmplitude.ValueHecto;

                    // Use frequency 2.
                    if (HardwareInterfaceAFM.AC_Drive_Mode.Dual == acMode)
                    {
                        rtDirector.AFM.Controller.DriveFrequency2 = m_tbACDriveFrequency2.Value;
                        rtDirector.AFM.Controller.DriveAmplitude2 = m_tbACDriveAmplitude2.ValueHecto;
                    }
                    else if (isAuxSignal)
                    {
                        rtDirector.AFM.Controller.AuxDriveFrequency = m_tbACDriveFrequency2.Value;
                        rtDirector.AFM.Controller.AuxDriveAmplitude = m_tbACDriveAmplitude2.ValueHecto;
                    }
                    rtDirector.AFM.Controller.AuxDriveACEnabled = isAuxSignal;
                    // The main drive is enabled last, after its mode, frequency and amplitude have
                    // been written.
                    rtDirector.AFM.Controller.DriveACEnabled = true;

                    if (this.InterleaveMode.Equals(InterleaveMode.KPFM))
                    {
                        UpdateKPFMParameters();
                    }
                    break;
                // AuxMod turns the main drive off and routes the primary frequency and amplitude
                // boxes to the aux output instead.
                case AFMMode.AuxMod:
                    if (this.rtDirector.AFM.Controller as IFastForceCurveProvider != null)
                    {
                        (this.rtDirector.AFM.Controller as IFastForceCurveProvider).Enabled = false;
                    }
                    rtDirector.AFM.Controller.ACDriveMode = HardwareInterfaceAFM.AC_Drive_Mode.Single;
                    rtDirector.AFM.Controller.DriveACEnabled = false;
                    rtDirector.AFM.Controller.AuxDriveFrequency = m_tbACDriveFrequency.Value;
                    rtDirector.AFM.Controller.AuxDriveAmplitude = m_tbACDriveAmplitude.ValueHecto;
                    rtDirector.AFM.Controller.AuxDriveACEnabled = true;
                    break;
                // FFC turns the AC drives off only if fast force curves are not yet on. A
                // controller without IFastForceCurveProvider makes this mode an error.
                case AFMMode.FFC:
                    if (this.rtDirector.AFM.Controller as IFastForceCurveProvider != null)
                    {
                        IFastForceCurveProvider fastForceCurveCtrl = this.rtDirector.AFM.Controller as IFastForceCurveProvider;
                        if (false == fastForceCurveCtrl.Enabled)
                        {
                            rtDirector.AFM.Controller.ACDriveMode = HardwareInterfaceAFM.AC_Drive_Mode.Disabled;
                            rtDirector.AFM.Controller.AuxDriveACEnabled = false;
                            rtDirector.AFM.Controller.DriveACEnabled = false;
                        }
                        // Fast force curves run only while engaged. Selecting FFC while withdrawn
                        // leaves them off until a later mode update happens while engaged.
                        fastForceCurveCtrl.Enabled = rtDirector.AFM.IsEngaged;
                    }
                    else
                    {
                        throw new Exception("System does not support Fast-force-curves.");
                    }
                    break;
                // Like Tapping, but always with a single drive and the aux drive off.
                case AFMMode.TapAFMIR:
                    if (this.rtDirector.AFM.Controller as IFastForceCurveProvider != null)
                    {
                        (this.rtDirector.AFM.Controller as IFastForceCurveProvider).Enabled = false;
                    }
                    rtDirector.AFM.Controller.ACDriveMode = HardwareInterfaceAFM.AC_Drive_Mode.Single;
                    rtDirector.AFM.Controller.DriveFrequency = m_tbACDriveFrequency.Value;
                    rtDirector.AFM.Controller.DriveAmplitude = m_tbACDriveAmplitude.ValueHecto;
                    rtDirector.AFM.Controller.AuxDriveACEnabled = false;
                    rtDirector.AFM.Controller.DriveACEnabled = true;

                    if (this.InterleaveMode.Equals(InterleaveMode.KPFM))
                    {
                        UpdateKPFMParameters();
                    }
                    break;
                // Any other mode turns off every AC drive and fast force curves.
                default:
                    if (this.rtDirector.AFM.Controller as IFastForceCurveProvider != null)
                    {
                        (this.rtDirector.AFM.Controller as IFastForceCurveProvider).Enabled = false;
                    }
                    rtDirector.AFM.Controller.ACDriveMode = HardwareInterfaceAFM.AC_Drive_Mode.Disabled;
                    rtDirector.AFM.Controller.AuxDriveACEnabled = false;
                    rtDirector.AFM.Controller.DriveACEnabled = false;
                    break;
                }
                this.AdjustControlLayout();
            }
            catch (Exception ex)
            {
                throw new Exception("Error updating AFM mode parameters.", ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread, reposting itself with BeginInvoke from other threads and
        /// reporting errors there. It refreshes the drive controls and shows the FFC group only in
        /// FFC mode. The direct-output panel is shown in CAFM, or when conductive hardware is
        /// configured to be always visible.
        /// </summary>
        private void UpdateAFMModeGUISettings()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                try
                {
                    this.UpdateAFMModeGUISettings();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(new Exception("Error scheduling 'UpdateAFMModeGUISettings'.", ex));
                }
                }));
                return;
            }

            this.UpdateACGUISettings();
            this.gbFFC.Visible = AFMMode.FFC.Equals(this.Mode);

            ControlPanelDirectOutput cpDirectOut = Program.TheMainForm.GetDirectOutControls();
            if (null != cpDirectOut)
            {
                cpDirectOut.Visible = AFMMode.CAFM.Equals(this.Mode) || (this.rtDirector.AFM.HasConductiveAbility == true && ConfigFile<ConfigFileIR6455>.Config.CAFMAlwaysVisible == true);
            }

            // Calling the checkbox handler directly applies the saved drift-panel state without a
            // click.
            this.m_chkShowDriftPanel_CheckedChanged(null, null);
        }

        /// <summary>
        /// Sets, for the current mode, the drive group title, the advanced link's text and
        /// visibility, the lockin-2 note and the detection-frequency label. It then shows or
        /// enables the advanced and second-frequency controls and lays out the panel again. Calls
        /// from other threads are reposted to the UI thread.
        /// </summary>
        private void UpdateACGUISettings()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                try
                {
                    this.UpdateACGUISettings();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(new Exception("Error scheduling 'UpdateACGUISettings'.", ex));
                }
                }));
                return;
            }

            // ANDing with the permission means that entering a mode which forbids advanced options
            // turns them off. They stay off after leaving that mode until the link is clicked.
            this.ShowAdvancedACParams = this.ShowAdvancedACParams && this.AreAdvancedACParamsPermitted;

            this.m_lnkShowAdvancedOptions.Text = this.ShowAdvancedACParams ? "...less" : "more...";
            this.m_lnkShowAdvancedOptions.Visible = this.m_gbDrive.Visible && this.AreAdvancedACParamsPermitted;

            // The detection label is hidden by default and shown only by the two AFM-IR cases
            // below.
            this.m_lblDetectionFrequencyInfo.Visible = false;
            // The lockin-2 note appears only with advanced options shown and a reference
            // multiplier other than 1; a multiplier of 2, for example, shows "Lockin 2 ref: N =
            // 2".
            labelLockin2Info.Visible = ( ShowAdvancedACParams && (ConfigFile<ConfigFileIR6455>.Config.LockinRefMultiplier2 != 1) );
            labelLockin2Info.Text = string.Format( "Lockin 2 ref: N = {0}", ConfigFile<ConfigFileIR6455>.Config.LockinRefMultiplier2 );

            switch (this.Mode)
            {
                case AFMMode.Tapping:
                    m_gbDrive.Text = "Tapping Drive";
                    break;
                case AFMMode.TapAFMIR:
                    m_gbDrive.Text = "Tapping AFM-IR";
                    this.labelLockin2Info.Visible = false;
                    // The detection label shows the tuned frequency only when an entry for the
                    // mode exists, has detection settings and has a frequency above 0; otherwise
                    // it shows unknown.
                    this.DetectionModeFrequency = ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator.ContainsKey(AFMMode.TapAFMIR) && ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator[AFMMode.TapAFMIR].DetectionModeSettings != null && ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator[AFMMode.TapAFMIR].DetectionModeSettings.Frequency_Hz > 0 ?
                        ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator[AFMMode.TapAFMIR].DetectionModeSettings.Frequency_Hz : (double?)null;
                    this.m_lblDetectionFrequencyInfo.Visible = true;
                    break;
                case AFMMode.ForceMod:
                    m_gbDrive.Text = "ForceMod Drive";
                    break;
                case AFMMode.SurfaceSenseAFMIR:
                    m_gbDrive.Text = "SurfSense Drive";
                    this.labelLockin2Info.Visible = false;
                    this.DetectionModeFrequency = ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator.ContainsKey(AFMMode.SurfaceSenseAFMIR) && ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator[AFMMode.SurfaceSenseAFMIR].DetectionModeSettings != null && ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator[AFMMode.SurfaceSenseAFMIR].DetectionModeSettings.Frequency_Hz > 0 ?
                        ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator[AFMMode.SurfaceSenseAFMIR].DetectionModeSettings.Frequency_Hz : (double?)null;
                    this.m_lblDetectionFrequencyInfo.Visible = true;
                    break;
                case AFMMode.LCR:
                    m_gbDrive.Text = "LCR Drive";
                    break;
                case AFMMode.AuxMod:
                    m_gbDrive.Text = "Aux. Drive";
                    // AuxMod never shows advanced options or their link.
                    this.ShowAdvancedACParams = false;
                    this.m_lnkShowAdvancedOptions.Visible = false;
                    break;
                }

            UpdateAdvancedACParamsGUISettings(this.ShowAdvancedACParams);
            // The second frequency and amplitude are usable only in Dual or Aux drive; in Single
            // they stay visible but disabled.
            UpdateAdvancedACParamsFreq2GUISettings(this.m_rbACDual.Checked || this.m_rbACAux.Checked);
            this.AdjustControlLayout();
        }

        /// <summary>
        /// Visibility of the Single and Dual buttons and the second-frequency controls follows the
        /// flag; the Aux button also needs aux hardware.
        /// </summary>
        private void UpdateAdvancedACParamsGUISettings(bool showAdvancedACParams)
        {
            this.m_rbACDual.Visible =
            this.m_rbACSingle.Visible =
            this.labelACFrequency2.Visible = this.labelACAmplitude2.Visible =
            this.m_tbACDriveFrequency2.Visible = this.m_tbACDriveAmplitude2.Visible =  showAdvancedACParams;
            this.m_rbACAux.Visible = this.rtDirector.AFM.HasAuxAbility & showAdvancedACParams;
        }

        private void UpdateAdvancedACParamsFreq2GUISettings(bool enableFreq2Controls)
        {
            this.labelACFrequency2.Enabled =
            this.labelACAmplitude2.Enabled = this.m_tbACDriveFrequency2.Enabled = this.m_tbACDriveAmplitude2.Enabled = enableFreq2Controls;
        }

        /// <summary>
        /// When lockin 2 is supported, selects the combo entry that matches the AFM's current
        /// lockin-2 frequency mode, unless it is already selected. First throws if no entry
        /// matches.
        /// </summary>
        private void UpdateLockin2Settings()
        {
            if (this.rtDirector.AFM.IsLockin2Supported)
            {
                Lorvovia.Ir6455Usb.FrequencyMode mode = this.rtDirector.AFM.Lockin2FrequencyMode;
                Lockin2FreqModeDefinition selectedItem = this.m_cbLockin2FreqMode.SelectedItem as Lockin2FreqModeDefinition;
                if (null == selectedItem || selectedItem.FrequencyMode != mode)
                {
                    this.m_cbLockin2FreqMode.SelectedItem =
                        this.m_cbLockin2FreqMode.Items
                            .Cast<Lockin2FreqModeDefinition>()
                            .Where(x => x.FrequencyMode == mode)
                            .First();
                }
            }
        }

        /// <summary>
        /// Recomputes the panel's minimum width from the toolbar and from the feedback and drive
        /// groups. It also toggles the drive group and Tune button and switches the feedback column
        /// between auto-size and percent. Layout is suspended and always resumed in finally; calls
        /// from other threads are reposted to the UI thread.
        /// </summary>
        private void AdjustControlLayout()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(this.AdjustControlLayout));
                return;
            }

            this.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            try // to always resume layout...
            {
                // Update DATP min-size to contain drive-freq-2 box.
                this.m_gbDrive.MinimumSize = new Size(
                    (ShowAdvancedACParams ? this.m_tbACDriveFrequency2.Right : this.m_tbACDriveFrequency.Right) + this.m_gbDrive.Padding.Left + this.m_gbDrive.Padding.Right + 10,
                    this.m_gbDrive.MinimumSize.Height
                    );

                // Update DATP Visibility.
                this.m_gbDrive.Visible = this.IsACDriveNecessary;
                this.m_gbDrive.Width = 0;

                try
                {
                    // With the drive group present the feedback column auto-sizes; otherwise it
                    // takes 100 percent of the remaining width. A failure here is shown but does
                    // not stop the rest of the layout.
                    int gbfbColumn = this.tableLayoutPanel1.GetColumn(this.m_gbFeedback);
                    tableLayoutPanel1.ColumnStyles[gbfbColumn].SizeType = IsACDriveNecessary ? SizeType.AutoSize : SizeType.Percent;
                    tableLayoutPanel1.ColumnStyles[gbfbColumn].Width = 100f;
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Panel Layout Format Error");
                }

                // Figure out the needed horizontal size of the controller.
                int toolstripMinSize = 
                    m_toolStrip.Margin.Left + m_toolStrip.Margin.Right + m_toolStrip.Padding.Left + m_toolStrip.Padding.Right + 12;
                // Example: with no margins or padding and three visible items 50 px wide, the
                // toolbar needs 12 + 150 = 162 px; hidden items add nothing.
                for (int toolstripIndex = 0; toolstripIndex < m_toolStrip.Items.Count; toolstripIndex++)
                {
                    var tsitem = m_toolStrip.Items[toolstripIndex];
                    if (tsitem.Visible)
                    {
                        toolstripMinSize += tsitem.Width + tsitem.Margin.Left + tsitem.Margin.Right + tsitem.Padding.Left + tsitem.Padding.Right;
                    }
                }

                int feedbackMinSize =
                    this.tableLayoutPanel1.Margin.Left + this.tableLayoutPanel1.Margin.Right + this.tableLayoutPanel1.Padding.Left + this.tableLayoutPanel1.Padding.Right +
                    this.m_gbFeedback.Left + this.m_gbFeedback.MinimumSize.Width + this.m_gbFeedback.Margin.Right +
                    (this.IsACDriveNecessary ? this.m_gbDrive.Margin.Left + this.m_gbDrive.MinimumSize.Width + this.m_gbDrive.Margin.Right : 0);

                // The panel may not shrink below the wider of the toolbar and the group row; the
                // minimum height is left unchanged.
                this.MinimumSize =
                    new Size(Math.Max(toolstripMinSize, feedbackMinSize), this.MinimumSize.Height);

                // Sync the tune button's visibility to whether the DATP widget is visible.
                this.m_toolStripButtonTune.Visible = this.IsACDriveNecessary;
                // The free-air amplitude button is always hidden, whatever the mode.
                this.m_tsbUpdateFreeAirAmplitude.Visible = false;
            }
            finally
            {
                this.tableLayoutPanel1.ResumeLayout(false);
                this.tableLayoutPanel1.PerformLayout();
                this.ResumeLayout(false);
                this.PerformLayout();
            }
        }

        /// <summary>
        /// Updates the private gain cache for the given AFMMode
        /// </summary>
        /// <param name="mode"></param>
        private void CacheGainSettings(AFMMode mode)
        {
            // Saves the gain boxes into one of three buckets: Tapping and TapAFMIR share the AC
            // pair, FFC has its own pair, and every other mode, listed or not, shares the contact
            // pair.
            switch (mode)
            {
                case AFMMode.Tapping:
                case AFMMode.TapAFMIR:
                    m_cachedACIGain = m_tbIGain.Value;
                    m_cachedACPGain = m_tbPGain.Value;
                    break;
                case AFMMode.FFC:
                    m_cachedFFCIGain = m_tbIGain.Value;
                    m_cachedFFCPGain = m_tbPGain.Value;
                    break;
                case AFMMode.SurfaceSenseAFMIR:
                case AFMMode.ForceMod:
                case AFMMode.LCR:
                case AFMMode.CAFM:
                case AFMMode.AuxMod:
                case AFMMode.Contact:
                default:
                    m_cachedContactIGain = m_tbIGain.Value;
                    m_cachedContactPGain = m_tbPGain.Value;
                    break;
            }
        }

        /// <summary>
        /// Restores the cached gain settings for the given AFM Mode.
        /// </summary>
        /// <param name="mode"></param>
        private void RestoreCachedGainSettings(AFMMode mode)
        {
            // Loads the mode's bucket into the gain boxes with gain prompts turned off, and sets
            // the setpoint floor to 0 for the AC modes or -10 otherwise. The previous verification
            // flag is restored in finally.
            bool hold = this.verifyGainUpdates;
            this.verifyGainUpdates = false;
            try
            {
                switch (mode)
                {
                    case AFMMode.Tapping:
                    case AFMMode.TapAFMIR:
                        m_tbIGain.Value = m_cachedACIGain;
                        m_tbPGain.Value = m_cachedACPGain;
                        // The AC modes cannot take a negative setpoint; FFC and the contact bucket
                        // allow values down to -10.
                        m_tbSetpoint.RangeMin = 0;
                        break;
                    case AFMMode.FFC:
                        m_tbIGain.Value = m_cachedFFCIGain;
                        m_tbPGain.Value = m_cachedFFCPGain;
                        m_tbSetpoint.RangeMin = -10;
                        break;
                    case AFMMode.SurfaceSenseAFMIR:
                    case AFMMode.ForceMod:
                    case AFMMode.LCR:
                    case AFMMode.CAFM:
                    case AFMMode.AuxMod:
                    case AFMMode.Contact:
                    default:
                        m_tbIGain.Value = m_cachedContactIGain;
                        m_tbPGain.Value = m_cachedContactPGain;
                        m_tbSetpoint.RangeMin = -10;
                        break;
                }
            }
            finally
            {
                this.verifyGainUpdates = hold;
            }
        }

        /// <summary>
        /// Records the setpoint box for the mode, overwriting any earlier value.
        /// </summary>
        private void CacheSetpoint(AFMMode mode)
        {
            lock (this.hotSwapSetpoints)
            {
                this.hotSwapSetpoints[mode] = this.m_tbSetpoint.Value;
            }
        }

        /// <summary>
        /// Puts a cached setpoint back into the box with the reduction prompt off. If nothing is
        /// cached, the box is left alone, and finally still restores the flag.
        /// </summary>
        private void RestoreCachedSetpoint(AFMMode mode)
        {
            bool hold = this.verifySetpointUpdates;
            this.verifySetpointUpdates = false;
            try
            {
                double setpoint;
                lock (this.hotSwapSetpoints)
                {
                    if (!this.hotSwapSetpoints.ContainsKey(mode))
                    {
                        return;
                    }
                    setpoint = this.hotSwapSetpoints[mode];
                }
                this.m_tbSetpoint.Value = setpoint;
            }
            finally
            {
                this.verifySetpointUpdates = hold;
            }
        }

        /// <summary>
        /// Re-arms all three confirmation prompts; AFM_Engaged calls it after each engage.
        /// </summary>
        private void ResetVerifyUpdateFlags()
        {
            this.verifySetpointUpdates = true;
            this.verifyGainUpdates = true;
            this.verifyDriveAmplitudeUpdates = true;
        }

        /// <summary>
        /// Prompts when engaged in tapping and the new setpoint is under a tenth of the old one in
        /// magnitude. Example: going from 1.0 to 0.05 gives a ratio of 0.05 and asks about a 95 %
        /// reduction. Yes stops further setpoint prompts until they are re-armed; No, Cancel or any
        /// other result throws, so the caller restores the old value. An old value of 0 gives an
        /// infinite or NaN ratio, so no prompt appears.
        /// </summary>
        private void VerifySetpointChange(double oldValue, double newValue)
        {
            if (this.verifySetpointUpdates &&
                this.rtDirector.AFM.IsEngaged &&
                this.rtDirector.AFM.IsTappingMode &&
                0.1 > Math.Abs(newValue / oldValue))
            {
                string msg = string.Format("Are you sure you want to reduce the setpoint by {0:0.#} %?\n\n", (Math.Abs((oldValue - newValue) / oldValue) * 100));
                msg += "Doing so while engaged could damage the probe tip.";
                switch (Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, msg, "Confirm Setpoint", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button3))
                {
                case DialogResult.Retry:
                    break;
                case DialogResult.OK:
                case DialogResult.Ignore:
                case DialogResult.Yes:
                    // Don't check again since the user has already been warned, and dialog checking doesn't wait for the movement to empty out.
                    this.verifySetpointUpdates = false;
                    break;
                case DialogResult.None:
                case DialogResult.No:
                default:
                    throw new Exception("Setpoint change too large.");
                }
            }
        }

        /// <summary>
        /// Prompts when engaged in tapping and the gain's magnitude grows more than tenfold.
        /// Example: going from 2 to 25 exceeds 20 and asks about a 1150 % increase, while 2 to 20
        /// passes silently. Yes stops further prompts for both gains until they are re-armed; No
        /// throws so the caller reverts.
        /// </summary>
        private void VerifyIGainChange(double oldValue, double newValue)
        {
            if (this.verifyGainUpdates && this.rtDirector.AFM.IsEngaged && this.rtDirector.AFM.IsTappingMode)
            {
                double oldAbsValue = Math.Abs(oldValue);
                double newAbsValue = Math.Abs(newValue);
                if (newAbsValue > oldAbsValue && newAbsValue > (10 * oldAbsValue))
                {
                    string msg = string.Format("Are you sure you want to increase the IGain by {0:0} %?\n\n", Math.Round(Math.Abs((oldValue - newValue) / oldValue) * 100));
                    msg += "Doing so while engaged could damage the probe tip.";
                    switch (Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, msg, "Confirm Gain", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
                    {
                    case DialogResult.Retry:
                        break;
                    case DialogResult.OK:
                    case DialogResult.Ignore:
                    case DialogResult.Yes:
                        // Don't check again since the user has already been warned, and dialog checking doesn't wait for the movement to empty out.
                        this.verifyGainUpdates = false;
                        break;
                    case DialogResult.None:
                    case DialogResult.No:
                    default:
                        throw new Exception("IGain change too large.");
                    }
                }
            }
        }

        /// <summary>
        /// Same rule as VerifyIGainChange for the proportional gain. Both share verifyGainUpdates,
        /// so approving one gain change also silences the next prompt for the other.
        /// </summary>
        private void VerifyPGainChange(double oldValue, double newValue)
        {
            if (this.verifyGainUpdates && this.rtDirector.AFM.IsEngaged && this.rtDirector.AFM.IsTappingMode)
            {
                double oldAbsValue = Math.Abs(oldValue);
                double newAbsValue = Math.Abs(newValue);
                if (newAbsValue > oldAbsValue && newAbsValue > (10 * oldAbsValue))
                {
                    string msg = string.Format("Are you sure you want to increase the PGain by {0:0} %?\n\n", Math.Round(Math.Abs((oldValue - newValue) / oldValue) * 100));
                    msg += "Doing so while engaged could damage the probe tip.";
                    switch (Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, msg, "Confirm Gain", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
                    {
                    case DialogResult.Retry:
                        break;
                    case DialogResult.OK:
                    case DialogResult.Ignore:
                    case DialogResult.Yes:
                        // Don't check again since the user has already been warned, and dialog checking doesn't wait for the movement to empty out.
                        this.verifyGainUpdates = false;
                        break;
                    case DialogResult.None:
                    case DialogResult.No:
                    default:
                        throw new Exception("PGain change too large.");
                    }
                }
            }
        }

        /// <summary>
        /// Prompts when engaged in tapping and the new amplitude is more than five times the old
        /// one; signs are kept in this comparison. Example: going from 0.1 to 0.6 asks about a 500
        /// % increase, while 0.1 to 0.5 passes. Yes silences further amplitude prompts until they
        /// are re-armed; No throws so the caller reverts.
        /// </summary>
        private void VerifyACDriveAmplitudeChange(double oldValue, double newValue)
        {
            if (this.verifyDriveAmplitudeUpdates &&
                this.rtDirector.AFM.IsEngaged &&
                this.rtDirector.AFM.IsTappingMode &&
                newValue > (5 * oldValue))
            {
                string msg = string.Format("Are you sure you want to increase the drive strength by {0:0} %?\n\n", Math.Round(Math.Abs((oldValue - newValue) / oldValue) * 100));
                msg += "Doing so while engaged could damage the probe tip.";
                switch (Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, msg, "Confirm Drive Strength", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
                {
                case DialogResult.Retry:
                    break;
                case DialogResult.OK:
                case DialogResult.Ignore:
                case DialogResult.Yes:
                    // Don't check again since the user has already been warned, and dialog checking doesn't wait for the movement to empty out.
                    this.verifyDriveAmplitudeUpdates = false;
                    break;
                case DialogResult.None:
                case DialogResult.No:
                default:
                    throw new Exception("Tapping amplitude change too large.");
                }
            }
        }

        /// <summary>
        /// Shows the retrace rate box only for asymmetric scans and relabels the first rate as the
        /// trace rate in that case.
        /// </summary>
        private void UpdateScanRateControls()
        {
            this.labelAltScanRate.Visible = this.m_tbAltScanRate.Visible = this.IsAsymScan;
            this.labelScanRate.Text = this.IsAsymScan ? "Trace Rate" : "Scan Rate";
        }

        /// <param name="margin">Dimensions to check inside of (positive shrinks the scanbox, negative expands)</param>
        private bool IsWithinScanbox(ScanPosition pos, double margin = 0)
        {
            // Converts the rotated bounding box from Micro to base units with DataValue.Convert,
            // then tests pos inclusively. RectangleF.Inflate adds pad to every side, so a positive
            // margin enlarges the box; for example, a 0..10 box with margin 7 accepts x from -7 to
            // 17.
            ImagingBounds imgBounds = this.GetImagingBounds();
            RectangleF boundRect = new RectangleF(
                new PointF(Convert.ToSingle(DataValue.Convert(imgBounds.MinX, Prefix.Micro, Prefix.None)), Convert.ToSingle(DataValue.Convert(imgBounds.MinY, Prefix.Micro, Prefix.None))),
                new SizeF(
                    Convert.ToSingle(Math.Abs(DataValue.Convert(imgBounds.MaxX - imgBounds.MinX, Prefix.Micro, Prefix.None))),
                    Convert.ToSingle(Math.Abs(DataValue.Convert(imgBounds.MaxY - imgBounds.MinY, Prefix.Micro, Prefix.None)))
                    )
                );
            float pad = Convert.ToSingle(margin);
            boundRect.Inflate(new SizeF(pad, pad));
            return (boundRect.Left <= pos.X && boundRect.Right >= pos.X && Math.Min(boundRect.Top, boundRect.Bottom) <= pos.Y && Math.Max(boundRect.Top, boundRect.Bottom) >= pos.Y);
        }

        /// <summary>
        /// Copies every FFC box, the relative-feedback checkbox and the selected waveform shape to
        /// a controller implementing IFastForceCurveProvider; without one, nothing is sent. Errors
        /// are shown, not thrown.
        /// </summary>
        private void PushFFCSettingsToRTM()
        {
            try
            {
                if (null != this.rtDirector.AFM.Controller as IFastForceCurveProvider)
                {
                    (this.rtDirector.AFM.Controller as IFastForceCurveProvider).Frequency = this.tbFFCFrequency.Value;
                    (this.rtDirector.AFM.Controller as IFastForceCurveProvider).HopHeight = this.tbFFCHopHeight.Value;
                    (this.rtDirector.AFM.Controller as IFastForceCurveProvider).Delay = this.tbFFCDelay.Value;
                    (this.rtDirector.AFM.Controller as IFastForceCurveProvider).IntegrationTime = this.tbFFCIntegTime.Value;
                    (this.rtDirector.AFM.Controller as IFastForceCurveProvider).FeedbackRelative = this.chkFFCFBRelative.Checked;
                    WaveformShapeDefinition shape = this.cbFFCShape.SelectedItem as WaveformShapeDefinition;
                    if (null != shape)
                    {
                        (this.rtDirector.AFM.Controller as IFastForceCurveProvider).Waveform = shape.Shape;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "FFC Error");
            }
        }

        #endregion Private helper methods

        #region IRealtimeComponent Members

        /// <summary>
        /// First setup step. On the excluded system configuration it only hides the panel.
        /// Otherwise it stores the director, marks initialization as running until FinalizeInit,
        /// takes the starting mode from the hardware config, and builds the mode, interleave,
        /// lockin-2 and waveform lists.
        /// </summary>
        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            if (false == this.IsValidControl)
            {
                this.Visible = false;
                return;
            }

            this.m_isInitializing = true;
            this.rtDirector = rtDirector;
            this.controlPanelSettings.LoadRTDirector(rtDirector);

            this.afmMode = rtDirector.HardwareConfig.AFMMode;
            this.ConstructAFMModeList();

            this.ConstructInterleaveModeList();

            this.ConstructLockin2FrequencyModeList();

            this.cbFFCShape.Items.Clear();
            this.cbFFCShape.Items.AddRange(WaveformShapeList.Items.ToArray());

            this.UpdateScanRateControls();

            return;
        }

        /// <summary>
        /// Subscribes to the settings window's reference values and to every AFM and director event
        /// this panel handles; UnloadRTEvents removes the same set.
        /// </summary>
        public void LoadRTEvents()
        {
            if (false == this.IsValidControl)
            {
                return;
            }

            this.controlPanelSettings.LoadRTEvents();
            this.controlPanelSettings.ReferencePrimary.ValueUpdated += new ValueUpdatedHandler(this.ReferencePrimary_ValueUpdated);
            this.controlPanelSettings.ReferenceInterleave.ValueUpdated += new ValueUpdatedHandler(this.ReferenceInterleave_ValueUpdated);

            rtDirector.AFM.InitializeHardware += new InitializeHardwareHandler(this.AFM_InitializeHardware);
            rtDirector.AFM.UpdateHardware += new UpdateHardwareHandler(this.AFM_UpdateHardware);

            rtDirector.AFM.EnableControls += new EnableControlsHandler(this.AFM_EnableControls);
            rtDirector.AFM.DisableControls += new DisableControlsHandler(this.AFM_DisableControls);
            rtDirector.AFM.ScanPreStartEvent += new ScanPreStartHandler(this.AFM_ScanPreStartEvent);
            rtDirector.AFM.ScanStartEvent += new ScanStartHandler(this.AFM_ScanStartEvent);
            rtDirector.AFM.ScanStopEvent += new ScanStopHandler(this.AFM_ScanStopEvent);
            rtDirector.AFM.RequestScanStart += new RequestScanStartHandler(this.AFM_RequestScanStart);
            rtDirector.AFM.EngageBegin += new EngageBeginHandler(this.AFM_EngageBegin);
            rtDirector.AFM.Engaged += new EngagedHandler(this.AFM_Engaged);
            rtDirector.AFM.Withdrawn += new WithdrawnHandler(this.AFM_Withdrawn);
            rtDirector.AFM.EnableZFeedbackControls += new EnableZFeedbackControlsHandler(this.AFM_EnableZFeedbackControls);
            rtDirector.AFM.DisableZFeedbackControls += new DisableZFeedbackControlsHandler(this.AFM_DisableZFeedbackControls);
            rtDirector.AFM.EnableZFeedback += new EnableZFeedbackHandler(this.AFM_EnableZFeedback);
            rtDirector.AFM.DisableZFeedback += new DisableZFeedbackHandler(this.AFM_DisableZFeedback);
            rtDirector.AFM.UpdateZFeedback += new UpdateZFeedbackHandler(this.AFM_UpdateZFeedback);
            rtDirector.AFM.FeedbackSetpointUpdated += new SetpointUpdatedHandler(this.AFM_DeflectionFeedbackSetpointUpdated);
            rtDirector.AFM.ScanboxChanged += new ScanboxChangedHandler(this.AFM_ScanboxChanged);
            rtDirector.AFM.UpdateAFMMode += new UpdateACSettingsHandler(this.AFM_UpdateAFMMode);
            rtDirector.AFM.AFMModeUpdated += new AFMModeUpdatedHandler(this.AFM_AFMModeUpdated);
            rtDirector.FinalizeInit += new FinalizeInitHandler(this.rtDirector_FinalizeInit);
        }

        /// <summary>
        /// Detaches the handlers added by LoadRTEvents. A new delegate built from the same method
        /// and instance compares equal to the original, so -= removes the original subscription.
        /// </summary>
        public void UnloadRTEvents()
        {
            if (false == this.IsValidControl)
            {
                return;
            }

            this.controlPanelSettings.UnloadRTEvents();
            this.controlPanelSettings.ReferencePrimary.ValueUpdated -= new ValueUpdatedHandler(this.ReferencePrimary_ValueUpdated);
            this.controlPanelSettings.ReferenceInterleave.ValueUpdated -= new ValueUpdatedHandler(this.ReferenceInterleave_ValueUpdated);

            rtDirector.AFM.InitializeHardware -= new InitializeHardwareHandler(this.AFM_InitializeHardware);
            rtDirector.AFM.UpdateHardware -= new UpdateHardwareHandler(this.AFM_UpdateHardware);

            rtDirector.AFM.EnableControls -= new EnableControlsHandler(this.AFM_EnableControls);
            rtDirector.AFM.DisableControls -= new DisableControlsHandler(this.AFM_DisableControls);
            rtDirector.AFM.ScanPreStartEvent -= new ScanPreStartHandler(this.AFM_ScanPreStartEvent);
            rtDirector.AFM.ScanStartEvent -= new ScanStartHandler(this.AFM_ScanStartEvent);
            rtDirector.AFM.ScanStopEvent -= new ScanStopHandler(this.AFM_ScanStopEvent);
            rtDirector.AFM.RequestScanStart -= new RequestScanStartHandler(this.AFM_RequestScanStart);
            rtDirector.AFM.EngageBegin -= new EngageBeginHandler(this.AFM_EngageBegin);
            rtDirector.AFM.Engaged -= new EngagedHandler(this.AFM_Engaged);
            rtDirector.AFM.Withdrawn -= new WithdrawnHandler(this.AFM_Withdrawn);
            rtDirector.AFM.EnableZFeedbackControls -= new EnableZFeedbackControlsHandler(this.AFM_EnableZFeedbackControls);
            rtDirector.AFM.DisableZFeedbackControls -= new DisableZFeedbackControlsHandler(this.AFM_DisableZFeedbackControls);
            rtDirector.AFM.EnableZFeedback -= new EnableZFeedbackHandler(this.AFM_EnableZFeedback);
            rtDirector.AFM.DisableZFeedback -= new DisableZFeedbackHandler(this.AFM_DisableZFeedback);
            rtDirector.AFM.UpdateZFeedback -= new UpdateZFeedbackHandler(this.AFM_UpdateZFeedback);
            rtDirector.AFM.FeedbackSetpointUpdated -= new SetpointUpdatedHandler(this.AFM_DeflectionFeedbackSetpointUpdated);
            rtDirector.AFM.ScanboxChanged -= new ScanboxChangedHandler(this.AFM_ScanboxChanged);
            rtDirector.AFM.UpdateAFMMode -= new UpdateACSettingsHandler(this.AFM_UpdateAFMMode);
            rtDirector.AFM.AFMModeUpdated -= new AFMModeUpdatedHandler(this.AFM_AFMModeUpdated);
            rtDirector.FinalizeInit -= new FinalizeInitHandler(this.rtDirector_FinalizeInit);
        }

        /// <summary>
        /// Writes scan, gain, drive-mode, interleave, FFC and drift-panel values under the Scan
        /// subkey of the application's registry key. The current mode goes into the hardware
        /// config, drive parameters into the calibration config, and KPFM values into the IR6455
        /// config, which is serialized here with its own error message. Any other failure is shown,
        /// not thrown.
        /// </summary>
        public void RegistrySaveState()
        {
            if (!this.IsValidControl) { return; }
            try
            {
                // CreateSubKey opens the key or creates it when absent; the using block closes it
                // before the settings window saves its own state.
                using (RegistryKey app = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Scan"))
                {
                    Program.RegSet(app, "ScanRate", m_tbScanRate.Value);
                    Program.RegSet(app, "AltScanRate", m_tbAltScanRate.Value);
                    Program.RegSet(app, "UseAltRetrace", this.IsAsymScan);
                    Program.RegSet(app, "Width", m_tbWidth.Value);
                    Program.RegSet(app, "Height", m_tbHeight.Value);
                    Program.RegSet(app, "ResolutionX", m_tbResolutionX.Value);
                    Program.RegSet(app, "ResolutionY", m_tbResolutionY.Value);
                    Program.RegSet(app, "LiftHeight", m_tbLiftHeight.Value);

                    // Cache existing gain values for the current AFMMode, so they can be serialized along with the other cached gains.
                    this.CacheGainSettings(this.Mode);

                    // The raw boxes are stored as well; RegistryRestoreState uses them as
                    // fallbacks for any bucket missing from the registry.
                    Program.RegSet(app, "IGain", m_tbIGain.Value);
                    Program.RegSet(app, "PGain", m_tbPGain.Value);
                    Program.RegSet(app, "ACIGain", m_cachedACIGain);
                    Program.RegSet(app, "ACPGain", m_cachedACPGain);
                    Program.RegSet(app, "ContactIGain", m_cachedContactIGain);
                    Program.RegSet(app, "ContactPGain", m_cachedContactPGain);
                    Program.RegSet(app, "FFCIGain", m_cachedFFCIGain);
                    Program.RegSet(app, "FFCPGain", m_cachedFFCPGain);

                    Program.RegSet(app, "OffsetX", m_tbPositionOffsetX.Value);
                    Program.RegSet(app, "OffsetY", m_tbPositionOffsetY.Value);
                    Program.RegSet(app, "ScanAngle", m_tbScanAngle.Value);
                    
                    // Drive amplitude, frequency and phase offset are not written to the registry;
                    // they go into the current mode's calibration entry.
                    this.SaveACDriveParams();
                    Program.RegSet(app, "ACPhaseOffset2", this.m_phaseOffset2);
                    Program.RegSet(app, "ACDriveAmplitude2", m_tbACDriveAmplitude2.Value);
                    Program.RegSet(app, "ACDriveFrequency2", m_tbACDriveFrequency2.Value);
                    Program.RegSet(app, "ACDriveSingle", m_rbACSingle.Checked);
                    Program.RegSet(app, "ACDriveDual", m_rbACDual.Checked);
                    Program.RegSet(app, "ACAuxDrive", m_rbACAux.Checked);
                    Program.RegSet(app, "ACShowAdvanced", this.ShowAdvancedACParams);

                    // LoadACDriveParams reads its entry by this hardware-config mode, so storing
                    // the mode here makes the next restore load the entry saved just above.
                    ConfigFile<ConfigFileHardware>.Config.AFMMode = this.Mode;
                    Program.RegSet(app, "InterleaveMode", this.InterleaveMode.ToString());
                    Program.RegSet(app, "ShowDriftPanel", this.m_chkShowDriftPanel.Checked);

                    Program.RegSet(app, "FFC_Frequency", this.tbFFCFrequency.Value);
                    Program.RegSet(app, "FFC_HopHeight", this.tbFFCHopHeight.Value);
                    Program.RegSet(app, "FFC_Shape", this.cbFFCShape.Text);
                    Program.RegSet(app, "FFC_FBRelative", this.chkFFCFBRelative.Checked);
                    Program.RegSet(app, "FFC_Delay", this.tbFFCDelay.Value);
                    Program.RegSet(app, "FFC_IntegTime", this.tbFFCIntegTime.Value);
                    
                    if ( rtDirector.AFM.HasKPFMAbility && ConfigFile<ConfigFileIR6455>.Config.KPFMSettings != null )
                    {
                        ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.FreqStr = this.tbKPFMFrequency.Text;
                        ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.DriveAmpStr = this.tbKPFMDriveAmplitude.Text;
                        ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.UseTapFreq = this.chkKPFMUseTapFreq.Checked;
                        ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.iGain = this.tbKPFMIGain.Value;
                        ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.pGain = this.tbKPFMPGain.Value;
                        ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.SampleBiasStr = this.tbKPFMSampleBias.Text;
                        ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.PhaseOffsetStr = this.tbKPFMPhaseOffset.Text;
                        try
                        {
                            // Only the IR6455 config is serialized here; a failure is reported
                            // separately and the registry writes continue.
                            ConfigFile<ConfigFileIR6455>.Serialize();
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "Error storing KPFM settings.");
                        }
                    }
                }
                // The settings window persists its own values after the Scan subkey has been
                // closed.
                this.controlPanelSettings.RegistrySaveState();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error Saving State");
            }
        }

        /// <summary>
        /// Reads every value back, with defaults of rate 1, size 10, 600 by 200 pixels, gains 2 and
        /// 10, and zero offsets and angle. It then applies them through the boxes, the combos and
        /// the FFC controller. Failures are shown, not thrown.
        /// </summary>
        public void RegistryRestoreState()
        {
            if (!this.IsValidControl) { return; }
            try
            {
                using (RegistryKey app = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Scan"))
                {
                    m_tbScanRate.Value = Program.RegGetDouble(app, "ScanRate", 1.0);
                    m_tbAltScanRate.Value = Program.RegGetDouble(app, "AltScanRate", 1.0);
                    IsAsymScan = Program.RegGetBool(app, "UseAltRetrace", IsAsymScan);
                    m_tbWidth.Value = Program.RegGetDouble(app, "Width", 10.0);
                    m_tbHeight.Value = Program.RegGetDouble(app, "Height", 10.0);
                    m_tbResolutionX.Value = Program.RegGetDouble(app, "ResolutionX", 600.0);
                    m_tbResolutionY.Value = Program.RegGetDouble(app, "ResolutionY", 200.0);
                    // A missing entry keeps the box's current value, as do several reads below.
                    m_tbLiftHeight.Value = Program.RegGetDouble(app, "LiftHeight", m_tbLiftHeight.Value);

                    m_tbIGain.Value = Program.RegGetDouble(app, "IGain", 2.0);
                    m_tbPGain.Value = Program.RegGetDouble(app, "PGain", 10.0);

                    // A bucket missing from the registry falls back to the IGain or PGain value
                    // just read; on a first run, for example, all three buckets get gains 2 and
                    // 10.
                    this.m_cachedACIGain = Program.RegGetDouble(app, "ACIGain", m_tbIGain.Value);
                    this.m_cachedACPGain = Program.RegGetDouble(app, "ACPGain", m_tbPGain.Value);
                    this.m_cachedContactIGain = Program.RegGetDouble(app, "ContactIGain", m_tbIGain.Value);
                    this.m_cachedContactPGain = Program.RegGetDouble(app, "ContactPGain", m_tbPGain.Value);
                    this.m_cachedFFCIGain = Program.RegGetDouble(app, "FFCIGain", m_tbIGain.Value);
                    this.m_cachedFFCPGain = Program.RegGetDouble(app, "FFCPGain", m_tbPGain.Value);
                    // trigger the recaching routine.
                    this.RestoreCachedGainSettings(this.rtDirector.AFM.Controller.AFMMode);

                    m_tbPositionOffsetX.Value = Program.RegGetDouble(app, "OffsetX", 0.0);
                    m_tbPositionOffsetY.Value = Program.RegGetDouble(app, "OffsetY", 0.0);
                    m_tbScanAngle.Value = Program.RegGetDouble(app, "ScanAngle", 0.0);

                    // Drive amplitude, frequency and phase offset come from the calibration
                    // config, not from the registry.
                    this.LoadACDriveParams();
                    this.m_phaseOffset2 = Program.RegGetDouble(app, "ACPhaseOffset2", 0.0);
                    m_tbACDriveAmplitude2.Value = Program.RegGetDouble(app, "ACDriveAmplitude2", m_tbACDriveAmplitude2.Value);
                    m_tbACDriveFrequency2.Value = Program.RegGetDouble(app, "ACDriveFrequency2", m_tbACDriveFrequency2.Value);
                    this.m_rbACSingle.Checked = Program.RegGetBool(app, "ACDriveSingle", m_rbACSingle.Checked);
                    this.m_rbACDual.Checked = Program.RegGetBool(app, "ACDriveDual", m_rbACDual.Checked);
                    this.m_rbACAux.Checked = Program.RegGetBool(app, "ACAuxDrive", m_rbACAux.Checked);
                    this.ShowAdvancedACParams = Program.RegGetBool(app, "ACShowAdvanced", false);

                    try
                    {
                        // Looks up afmMode, which LoadRTDirector took from the hardware config,
                        // rather than a registry value; with no match the first list entry is
                        // used.
                        AFMModeDefinition def = AFMModeList.Items.Find(v => { return afmMode == v.Mode; });
                        if (def != null)
                        {
                            this.m_cbAFMMode.SelectedItem = def;
                        }
                        else
                        {
                            m_cbAFMMode.SelectedIndex = 0;
                        }
                    }
                    catch
                    {
                        m_cbAFMMode.SelectedIndex = 0;
                    }
                    // Re-sync the afm controller's root mode
                    this.rtDirector.AFM.RootAFMMode = this.Mode;
                    // Cleared together with setting RootAFMMode, as the combo handler does for
                    // user selections.
                    this.rtDirector.AFM.IsAFMModeCoerced = false;
                    try
                    {
                        string modeStr = Program.RegGet(app, "InterleaveMode", "");
                        // The registry holds the interleave mode's enum name; an unknown or
                        // missing name selects the first entry.
                        InterleaveModeDefinition def = InterleaveModeList.Items.Find(v => { return modeStr == v.Mode.ToString(); });
                        if (def != null)
                        {
                            this.InterleaveMode = def.Mode;
                        }
                        else
                        {
                            m_cbInterleaveMode.SelectedIndex = 0;
                        }
                    }
                    catch
                    {
                        m_cbInterleaveMode.SelectedIndex = 0;
                    }
                    // Called directly so the lift, KPFM and resolution limits are applied even
                    // when the selected index did not change.
                    this.m_cbInterleaveMode_SelectedIndexChanged(null, null);

                    // The drift panel's visibility follows the checkbox through
                    // m_chkShowDriftPanel_CheckedChanged.
                    this.m_chkShowDriftPanel.Checked = Program.RegGetBool(app, "ShowDriftPanel", false);

                    this.tbFFCFrequency.Value = Program.RegGetDouble(app, "FFC_Frequency", this.tbFFCFrequency.Value);
                    this.tbFFCHopHeight.Value = Program.RegGetDouble(app, "FFC_HopHeight", this.tbFFCHopHeight.Value);
                    this.chkFFCFBRelative.Checked = Program.RegGetBool(app, "FFC_FBRelative", this.chkFFCFBRelative.Checked);
                    this.tbFFCDelay.Value = Program.RegGetDouble(app, "FFC_Delay", this.tbFFCDelay.Value);
                    this.tbFFCIntegTime.Value = Program.RegGetDouble(app, "FFC_IntegTime", this.tbFFCIntegTime.Value);

                    if (rtDirector.AFM.HasKPFMAbility && ConfigFile<ConfigFileIR6455>.Config.KPFMSettings != null)
                    {
                        this.tbKPFMFrequency.Text = ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.FreqStr;
                        this.tbKPFMDriveAmplitude.ValueHecto = ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.DriveStrength;
                        this.chkKPFMUseTapFreq.Checked = ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.UseTapFreq;
                        this.tbKPFMIGain.Value = ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.iGain;
                        this.tbKPFMPGain.Value = ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.pGain;
                        this.tbKPFMSampleBias.Text = ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.SampleBiasStr;
                        this.tbKPFMPhaseOffset.Text = ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.PhaseOffsetStr;
                    }

                    try
                    {
                        string valStr = Program.RegGet(app, "FFC_Shape", string.Empty);
                        // The FFC shape was saved as combo text and is matched against each
                        // shape's enum name; no match selects the first shape.
                        WaveformShapeDefinition val = WaveformShapeList.Items.Find(v => { return valStr == v.Shape.ToString(); });
                        if (val != null)
                        {
                            this.cbFFCShape.SelectedItem = val;
                        }
                        else
                        {
                            this.cbFFCShape.SelectedIndex = 0;
                        }
                    }
                    catch
                    {
                        this.cbFFCShape.SelectedIndex = 0;
                    }

                    // Sends all the restored FFC values to the controller in one pass.
                    this.PushFFCSettingsToRTM();
                }
                this.controlPanelSettings.RegistryRestoreState();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error Restoring State");
            }
        }

        #endregion IRealtimeComponent Members

        #region Public Event Handling

        /// <summary>
        /// Raised with the settings window's primary reference value whenever that value changes
        /// there.
        /// </summary>
        public event Action<double> ReferencePrimaryChanged;
        /// <summary>
        /// Raised with the settings window's interleave reference value whenever that value changes
        /// there.
        /// </summary>
        public event Action<double> ReferenceInterleaveChanged;

        /// <summary>
        /// Copies the delegate to a local, so an unsubscribe between the null check and the call
        /// cannot make it null. A handler exception is rethrown wrapped with the event's name.
        /// </summary>
        private void ReferencePrimaryChangedNotify(double value)
        {
            try
            {
                var handler = this.ReferencePrimaryChanged;
                if (null != handler)
                {
                    handler(value);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("The Scan.ReferencePrimaryChanged event encountered an error.", ex);
            }
        }

        /// <summary>
        /// Same pattern as ReferencePrimaryChangedNotify, for the interleave reference.
        /// </summary>
        private void ReferenceInterleaveChangedNotify(double value)
        {
            try
            {
                var handler = this.ReferenceInterleaveChanged;
                if (null != handler)
                {
                    handler(value);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("The Scan.ReferenceInterleaveChanged event encountered an error.", ex);
            }
        }

        #endregion Public Event Handling

        #region Private Event Handling

        #region Direct GUI event handling

        /// <summary>
        /// Ends the loading phase, so from here on value handlers reach the hardware. The mode list
        /// is rebuilt, and the drive frequency and amplitude handlers run once to push the boxes to
        /// the controller and into the calibration config. rtDirector must already be set.
        /// </summary>
        private void ControlPanelScan_Load(object sender, EventArgs e)
        {
            // Cleared first, because the two handler calls below return at once while it is still
            // set.
            this.m_bLoading = false;
            this.ConstructAFMModeList();

            this.m_tbACDriveFrequency_ValueUpdated();
            this.m_tbACDriveAmplitude_ValueUpdated();
            
            this.AdjustControlLayout();
        }

        private void ControlPanelScan_VisibleChanged(object sender, EventArgs e)
        {
            if (this.rtDirector == null)        // Manual/forced Designer invocation.
            {
                return;
            }

            if ( !this.Visible )
            {
                // Showing the panel again does not reopen the settings window.
                this.controlPanelSettings.Hide();
            }
        }

        /// <summary>
        /// Mirrors the panel's enabled state into the settings window.
        /// </summary>
        private void ControlPanelScan_EnabledChanged(object sender, EventArgs e)
        {
            this.controlPanelSettings.Enabled = this.Enabled;
        }

        /// <summary>
        /// Ends the initialization phase, so UpdateModeParameters starts applying modes.
        /// </summary>
        private void rtDirector_FinalizeInit()
        {
            try
            {
                m_isInitializing = false;
            }
            catch (Exception ex)
            {
                throw new Exception("Scan control panel experienced an error during 'FinalizeInit' event.", ex);
            }
        }

        /// <summary>
        /// Controller-requested mode refresh; errors are shown here rather than thrown back into
        /// the AFM.
        /// </summary>
        private void AFM_UpdateAFMMode()
        {
            try
            {
                this.UpdateModeParameters();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Keeps the lockin-2 combo in step with a mode change made elsewhere.
        /// </summary>
        private void AFM_AFMModeUpdated(AFMMode mode)
        {
            this.UpdateLockin2Settings();
        }

        /// <summary>
        /// Runs only when the hardware has a scan stage. It limits the size and offset boxes to the
        /// controller's scan range, applies geometry, feedback and mode, marks the range dirty and
        /// moves the stage to the offset. The 500 ms sleep blocks the calling thread after the
        /// move.
        /// </summary>
        private void AFM_InitializeHardware()
        {
            if (rtDirector.AFM.Hardware.HasScanStage == true)
            {
                // The size boxes' maximum is each axis's span; the offset boxes get that axis's
                // minimum and maximum.
                Range rangeX = rtDirector.AFM.Controller.ScanRangeX;
                Range rangeY = rtDirector.AFM.Controller.ScanRangeY;

                // Range is in um
                m_tbWidth.RangeMax = DataValue.Convert(rangeX.Span, Prefix.None, Prefix.Micro);
                m_tbHeight.RangeMax = DataValue.Convert(rangeY.Span, Prefix.None, Prefix.Micro);
                m_tbPositionOffsetX.RangeMin = DataValue.Convert(rangeX.Min, Prefix.None, Prefix.Micro);
                m_tbPositionOffsetX.RangeMax = DataValue.Convert(rangeX.Max, Prefix.None, Prefix.Micro);
                m_tbPositionOffsetY.RangeMin = DataValue.Convert(rangeY.Min, Prefix.None, Prefix.Micro);
                m_tbPositionOffsetY.RangeMax = DataValue.Convert(rangeY.Max, Prefix.None, Prefix.Micro);

                UpdateScanParameters(false);
                UpdateFeedbackParameters();

                UpdateModeParameters();

                // Set after the update, so the first toolbar scan still resets and frames up even
                // though the geometry was just applied.
                m_scanRangeDirty = true;
                if (ConfigFile<ConfigFileHardware>.Config.System != SystemConfig.Mirage)
                {
                    this.rtDirector.AFM.ScanMove(m_tbPositionOffsetX.ValueMicro, m_tbPositionOffsetY.ValueMicro, 100.0);
                    System.Threading.Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        /// Re-applies everything with a scan reset, refreshes the mode GUI, sends the interleave
        /// mode, and moves the stage to the offset with the same 500 ms pause.
        /// </summary>
        private void AFM_UpdateHardware()
        {
            this.UpdateScanParameters(true);
            this.UpdateFeedbackParameters();

            this.UpdateModeParameters();
            this.UpdateAFMModeGUISettings();
            this.rtDirector.AFM.InterleaveMode = this.InterleaveMode;

            if (ConfigFile<ConfigFileHardware>.Config.System != SystemConfig.Mirage)
            {
                this.rtDirector.AFM.ScanMove(m_tbPositionOffsetX.ValueMicro, m_tbPositionOffsetY.ValueMicro, 100.0);
                System.Threading.Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Enables the configuration, feedback and drive groups and the toolbar together.
        /// </summary>
        private void AFM_EnableControls()
        {
            m_gbConfig.Enabled = true;
            m_gbFeedback.Enabled = true;
            m_gbDrive.Enabled = true;
            m_toolStrip.Enabled = true;
        }

        /// <summary>
        /// Disables the same four areas that AFM_EnableControls enables.
        /// </summary>
        private void AFM_DisableControls(Object sender, DisableControlsEventArgs e)
        {
            m_gbConfig.Enabled = false;
            m_gbFeedback.Enabled = false;
            m_gbDrive.Enabled = false;
            m_toolStrip.Enabled = false;
        }

        /// <summary>
        /// Re-applies mode parameters just before a scan starts.
        /// </summary>
        private void AFM_ScanPreStartEvent()
        {
            UpdateModeParameters();
        }

        /// <summary>
        /// Re-applies the mode, then switches the toolbar to its running state. The Scan buttons
        /// and the mode combo turn off, and the stop and frame or step buttons turn on. The button
        /// change is posted to the UI thread when needed; nothing happens before the AFM is
        /// initialized.
        /// </summary>
        private void AFM_ScanStartEvent()
        {
            try
            {
                // Events that arrive before initialization leave the panel untouched.
                if (!rtDirector.AFM.IsInitialized())
                {
                    return;
                }

                UpdateModeParameters();

                Action uiUpdate = () =>
                {
                    // Update buttons
                    m_toolStripButtonScan.Enabled = false;
                    m_toolStripButtonScanAtLocation.Enabled = false;
                    m_toolStripButtonStop.Enabled = true;
                    m_toolStripButtonFrameUp.Enabled = true;
                    m_toolStripButtonScanUp.Enabled = true;
                    m_toolStripButtonScanDown.Enabled = true;
                    m_toolStripButtonFrameDown.Enabled = true;
                    m_cbAFMMode.Enabled = false;
                };

                if (this.InvokeRequired)
                {
                    BeginInvoke(uiUpdate);
                }
                else
                {
                    uiUpdate();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Scan control panel error processing AFM.ScanStart event.", ex);
            }
        }

        /// <summary>
        /// Restores the idle toolbar on the UI thread and reposts itself from other threads. The
        /// Scan buttons follow engagement, the stop and step buttons turn off, and the mode combo
        /// turns back on.
        /// </summary>
        private void AFM_ScanStopEvent()
        {
            try
            {
                if (!rtDirector.AFM.IsInitialized())
                {
                    return;
                }

                if (this.InvokeRequired)
                {
                    BeginInvoke(new Action(this.AFM_ScanStopEvent));
                    return;
                }

                // Scanning can only be restarted from the toolbar while engaged.
                bool isEngaged = rtDirector.AFM.IsEngaged;
                // Update buttons
                m_toolStripButtonScan.Enabled = isEngaged;
                m_toolStripButtonScanAtLocation.Enabled = isEngaged;
                m_toolStripButtonStop.Enabled = false;
                m_toolStripButtonFrameUp.Enabled = false;
                m_toolStripButtonScanUp.Enabled = false;
                m_toolStripButtonScanDown.Enabled = false;
                m_toolStripButtonFrameDown.Enabled = false;
                m_cbAFMMode.Enabled = true;
             }
            catch (Exception ex)
            {
                throw new Exception("Scan control panel error processing AFM.ScanStop event.", ex);
            }
        }

        /// <summary>
        /// Starts a scan as if Scan were clicked. A reset request forces the start even when the
        /// Scan button is disabled and marks the range dirty, so the scan resets and frames up.
        /// </summary>
        private void AFM_RequestScanStart(bool reset)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<bool>(this.AFM_RequestScanStart), reset);
                return;
            }
            // The non-short-circuit | evaluates both operands; either one allows the start.
            if (m_toolStripButtonScan.Enabled | reset)
            {
                m_scanRangeDirty |= reset;
                m_toolStripButtonScan_Click(null, null);
            }
        }

        private void AFM_EngageBegin()
        {
            // Ready the stage move, we will make it when the Engaged event fires
            rtDirector.AFM.ScanMove(m_tbPositionOffsetX.ValueMicro, m_tbPositionOffsetY.ValueMicro);
            // Feedback parameters are pushed as engaging begins.
            UpdateFeedbackParameters();
        }

        /// <summary>
        /// Runs on the UI thread when the AFM engages. It enables the feedback radios, loads the
        /// hardware setpoint into the box without a prompt, checks feedback on and enables the Scan
        /// buttons. It then pushes feedback, mode and geometry once and re-arms all prompts.
        /// </summary>
        private void AFM_Engaged()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Action(this.AFM_Engaged));
                return;
            }

            // While this is set, pushes triggered by the radio and setpoint changes below do
            // nothing until everything is consistent.
            m_dontUpdateFeedbackParms = true;
            m_rbFeedbackDisabled.Enabled = true;
            m_rbFeedbackEnabled.Enabled = true;

            Lorvovia.Data.DataChannel setpointChannel = rtDirector.AFM.FeedbackInputChannel;
            bool hold = this.verifySetpointUpdates;
            this.verifySetpointUpdates = false;
            try
            {
                // ScaleAndOffset converts the controller's raw setpoint into the channel units the
                // box shows.
                m_tbSetpoint.Value = setpointChannel.ScaleAndOffset(rtDirector.AFM.Setpoint);
            }
            finally
            {
                this.verifySetpointUpdates = hold;
            }
            // Checking the radio here lets its handler record FeedbackEnabled; the push is
            // deferred by the flag above.
            m_rbFeedbackEnabled.Checked = true;
            m_toolStripButtonScan.Enabled = true;
            m_toolStripButtonScanAtLocation.Enabled = true;
            m_dontUpdateFeedbackParms = false;
            UpdateFeedbackParameters();
            // AutoSetpoint is only available while engaged; AFM_Withdrawn turns it off again.
            m_toolStripButtonAutoSetpoint.Enabled = true;

            // The mode is applied before the geometry, and the geometry is applied without a scan
            // reset.
            UpdateModeParameters();
            UpdateScanParameters(false);

            // ensures that user changes will be checked before acting upon.
            this.ResetVerifyUpdateFlags();
        }

        /// <summary>
        /// Runs on the UI thread when the AFM withdraws. The feedback radio is turned off and
        /// disabled, the Scan buttons are disabled, and the stage moves to the offset. Tune is
        /// enabled, AutoSetpoint disabled, and the mode is re-applied.
        /// </summary>
        private void AFM_Withdrawn()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Action(this.AFM_Withdrawn));
                return;
            }

            // Prevents the radio change below from pushing feedback settings.
            m_dontUpdateFeedbackParms = true;
            m_rbFeedbackDisabled.Enabled = false;
            m_rbFeedbackEnabled.Enabled = false;
            m_rbFeedbackDisabled.Checked = true;
            m_toolStripButtonScan.Enabled = false;
            m_toolStripButtonScanAtLocation.Enabled = false;
            m_dontUpdateFeedbackParms = false;
            // Dropping the cached setpoints makes every mode run AutoSetpoint on its first switch
            // after the next engage.
            this.hotSwapSetpoints.Clear();

            // Moves the stage back to the box's offset after withdrawing.
            rtDirector.AFM.ScanMove(m_tbPositionOffsetX.ValueMicro, m_tbPositionOffsetY.ValueMicro);

            this.m_toolStripButtonTune.Enabled = true;

            m_toolStripButtonAutoSetpoint.Enabled = false;
            UpdateModeParameters();
        }

        private void AFM_EnableZFeedbackControls()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(this.AFM_EnableZFeedbackControls));
                return;
            }
            m_rbFeedbackEnabled.Enabled = true;
            m_rbFeedbackDisabled.Enabled = true;
        }

        private void AFM_DisableZFeedbackControls()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(this.AFM_DisableZFeedbackControls));
                return;
            }
            m_rbFeedbackDisabled.Enabled = false;
            m_rbFeedbackEnabled.Enabled = false;
        }

        /// <summary>
        /// Records feedback as on. From another thread it pushes the feedback parameters at once
        /// and posts the radio change. On the UI thread it only checks the radio;
        /// m_rbFeedbackEnabled_CheckedChanged copies the state and pushes it when the check
        /// changes.
        /// </summary>
        private void AFM_EnableZFeedback()
        {
            FeedbackEnabled = true;
            if (this.InvokeRequired)
            {
                // The push happens on the calling thread, before the radio update reaches the UI.
                this.UpdateFeedbackParameters();
                this.BeginInvoke(new Action(() => { m_rbFeedbackEnabled.Checked = true; }));
                return;
            }

            m_rbFeedbackEnabled.Checked = true;
        }

        /// <summary>
        /// Mirror of AFM_EnableZFeedback for turning feedback off.
        /// </summary>
        private void AFM_DisableZFeedback()
        {
            FeedbackEnabled = false;
            if (this.InvokeRequired)
            {
                this.UpdateFeedbackParameters();
                this.BeginInvoke(new Action(() => { m_rbFeedbackDisabled.Checked = true; }));
                return;
            }

            m_rbFeedbackDisabled.Checked = true;
        }

        /// <summary>
        /// Re-pushes feedback parameters when the AFM asks for it.
        /// </summary>
        private void AFM_UpdateZFeedback()
        {
            UpdateFeedbackParameters();
        }

        /// <summary>
        /// Shows a setpoint changed by the AFM, in channel units, on the UI thread. m_supressUpdate
        /// makes the box's ValueUpdated ignore it, so the value is neither prompted nor sent back.
        /// The previous flag value is restored afterwards.
        /// </summary>
        private void AFM_DeflectionFeedbackSetpointUpdated(double setpoint)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Action<double>(this.AFM_DeflectionFeedbackSetpointUpdated), setpoint);
                return;
            }

            bool oldFlag = m_supressUpdate;
            try
            {
                m_supressUpdate = true;
                Lorvovia.Data.DataChannel channel = rtDirector.AFM.FeedbackInputChannel;
                this.m_tbSetpoint.Value = channel.ScaleAndOffset(setpoint, Prefix.None);
            }
            finally
            {
                m_supressUpdate = oldFlag;
            }
        }

        /// <summary>
        /// Turns a box drawn on a plot into size and offset: the size is the absolute difference of
        /// the corners and the offset is their midpoint. Example: corners (0,0) and (10,4) give
        /// width 10, height 4 and offset (5,2). Size is set before offset.
        /// </summary>
        private void AFM_ScanboxChanged(PlotVertex start, PlotVertex end)
        {
            // The centre is computed in float, as PlotVertex stores it, before being assigned to
            // the offset boxes.
            PlotVertex center = new PlotVertex((end.x + start.x) * 0.5f, (end.y + start.y) * 0.5f, 0);
            m_tbWidth.ValueMicro = Math.Abs((double)start.x - end.x);
            m_tbHeight.ValueMicro = Math.Abs((double)start.y - end.y);
            m_tbPositionOffsetX.ValueMicro = center.x;
            m_tbPositionOffsetY.ValueMicro = center.y;
        }

        /// <summary>
        /// The advanced link is shown only together with the drive group, and only where the mode
        /// permits advanced options.
        /// </summary>
        private void m_gbDrive_VisibleChanged(object sender, EventArgs e)
        {
            this.m_lnkShowAdvancedOptions.Visible = this.m_gbDrive.Visible && this.AreAdvancedACParamsPermitted;
        }

        /// <summary>
        /// If feedback is off, asks whether to enable it first; Cancel aborts the scan. When
        /// rtDirector.NanoIR.IsMirage is set and the stage lies outside the current box widened by
        /// 7, the box is recentred on the stage position. Geometry is then applied, a dirty range
        /// also frames up, and the scan starts; errors are shown.
        /// </summary>
        private void m_toolStripButtonScan_Click(object sender, EventArgs e)
        {
            if (!FeedbackEnabled)
            {
                switch (Lorvovia.Utilities.MessageBox.Forms.ShowMessage("Would you like to turn Z-Feedback on before scanning?", "Z-Feedback is Off", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    case DialogResult.Yes:
                        rtDirector.AFM.DoEnableZFeedback();
                        rtDirector.AFM.DoEnableZFeedbackControls();
                        rtDirector.AFM.DoUpdateZFeedback();
                        break;
                    case DialogResult.No:
                        break;
                    case DialogResult.Cancel:
                        // Return control to the GUI side due to halting the state machine.
                        return;
                }
            }

            try
            {
                // Marking the range dirty makes the recentred box reset the scan and frame up
                // below.
                if (this.rtDirector.NanoIR.IsMirage)
                {
                    ScanPosition scanPos;
                    // Check if AFM is currently within the Mirage scan range (-11.533 to 11.533 +/- 7 um for MAX).
                    if (!this.IsWithinScanbox(scanPos = this.rtDirector.AFM.Controller.Position, 7.0))
                    {
                        // If not, center the scan box on the current position.
                        this.m_scanRangeDirty = true;
                        this.m_tbPositionOffsetX.ValueMicro = scanPos.X;
                        this.m_tbPositionOffsetX.UpdateValue();
                        this.m_tbPositionOffsetY.ValueMicro = scanPos.Y;
                        this.m_tbPositionOffsetY.UpdateValue();
                    }
                }

                // A dirty range resets the scan inside UpdateScanParameters and also triggers the
                // frame-up below.
                UpdateScanParameters(this.m_scanRangeDirty);
                if (this.m_scanRangeDirty)
                {
                    // If not returning from the actuators, initiate frame up for a smoother move.
                    m_toolStripButtonFrameUp_Click(sender, e);
                    this.m_scanRangeDirty = false;
                }
                rtDirector.AFM.ScanStart();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Scan Error");
            }
        }

        private void m_toolStripButtonStop_Click(object sender, EventArgs e)
        {
            try
            {
                rtDirector.AFM.ScanStop();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Scan Error");
            }
        }

        /// <summary>
        /// Centres the box on the meter's current X and Y location, marks the range dirty, and
        /// starts through the Scan button path, so the feedback prompt still applies.
        /// </summary>
        private void m_toolStripButtonScanAtLocation_Click(object sender, EventArgs e)
        {
            try
            {
                // Dirty is set before the offsets change, so the scan resets even if the offsets
                // are already at this location.
                m_scanRangeDirty = true;
                this.m_tbPositionOffsetX.ValueMicro = this.rtDirector.AFM.MeterScanXLoc;
                this.m_tbPositionOffsetX.UpdateValue();
                this.m_tbPositionOffsetY.ValueMicro = this.rtDirector.AFM.MeterScanYLoc;
                this.m_tbPositionOffsetY.UpdateValue();
                m_toolStripButtonScan_Click(sender,e);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Scan Error");
            }
        }

        /// <summary>
        /// The frame and step buttons pass straight to the AFM; errors are shown, not thrown.
        /// </summary>
        private void m_toolStripButtonFrameUp_Click(object sender, EventArgs e)
        {
            try
            {
                rtDirector.AFM.ScanFrameUp();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Scan Error");
            }
        }

        private void m_toolStripButtonScanUp_Click(object sender, EventArgs e)
        {
            try
            {
                rtDirector.AFM.ScanUp();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Scan Error");
            }
        }

        private void m_toolStripButtonScanDown_Click(object sender, EventArgs e)
        {
            try
            {
                rtDirector.AFM.ScanDown();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Scan Error");
            }
        }

        private void m_toolStripButtonFrameDown_Click(object sender, EventArgs e)
        {
            try
            {
                rtDirector.AFM.ScanFrameDown();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Scan Error");
            }
        }

        /// <summary>
        /// Opens the cantilever tune window from the main form; errors are shown.
        /// </summary>
        private void m_toolStripButtonTune_Click(object sender, EventArgs e)
        {
            try
            {
                Program.TheMainForm.OpenCantileverTune();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Scan Error");
            }
        }

        /// <summary>
        /// Turns off the setpoint reduction prompt while AutoSetpoint runs, so setpoint changes
        /// made meanwhile are not questioned; finally restores the previous flag.
        /// </summary>
        private void m_toolStripButtonAutoSetpoint_Click(object sender, EventArgs e)
        {
            bool oldVerifyUpdate = this.verifySetpointUpdates;
            this.verifySetpointUpdates = false;
            try
            {
                rtDirector.AFM.AutoSetpoint();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Scan Error");
            }
            finally
            {
                this.verifySetpointUpdates = oldVerifyUpdate;
            }
        }

        private void m_tsbUpdateFreeAirAmplitude_Click(object sender, EventArgs e)
        {
            try
            {
                throw new NotSupportedException();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// A visible window is shown again; a hidden one is shown with this panel as its owner.
        /// </summary>
        private void toolStripButtonSetup_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.controlPanelSettings.Visible)
                {
                    this.controlPanelSettings.Show();
                }
                else
                {
                    this.controlPanelSettings.Show(this);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Interleave Settings Error");
            }
        }

        /// <summary>
        /// Toggles advanced drive options and refreshes the drive controls.
        /// </summary>
        private void m_lnkShowAdvancedOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ShowAdvancedACParams = !this.ShowAdvancedACParams;
            this.UpdateACGUISettings();
        }
        
        /// <summary>
        /// Applies a mode chosen in the combo, with setpoint prompts off throughout. When the mode
        /// differs from the controller's, sameMode is true: the old mode's gains are cached, plus
        /// its setpoint if engaged, and Z feedback is turned off first. Afterwards the new mode's
        /// gains and any cached setpoint are restored, AutoSetpoint runs if engaged with nothing
        /// cached, and feedback parameters are pushed.
        /// </summary>
        private void m_cbAFMMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool oldVerifyValue = this.verifySetpointUpdates;
            this.verifySetpointUpdates = false;
            try
            {
                AFMModeDefinition selectedModeOption = this.m_cbAFMMode.SelectedItem as AFMModeDefinition;
                AFMMode oldMode = this.rtDirector.AFM.Controller.AFMMode;
                // A null selection, such as after the list was cleared, is treated as Contact.
                this.afmMode = (selectedModeOption == null) ? AFMMode.Contact : selectedModeOption.Mode;
                // Before Load only the selected mode's cached gains are loaded.
                if (m_bLoading)
                {
                    RestoreCachedGainSettings(afmMode);
                    return;
                }
                // Selections made by code through the Mode setter leave the AFM's root mode
                // unchanged.
                if (this.userUpdateMode)
                {
                    this.rtDirector.AFM.RootAFMMode = this.afmMode;
                    this.rtDirector.AFM.IsAFMModeCoerced = false;
                }
                bool isEngaged = this.rtDirector.AFM.IsEngaged;
                // Example: switching from Tapping to Contact while engaged caches the AC gains and
                // the Tapping setpoint and loads the contact gains. AutoSetpoint runs the first
                // time Contact is entered after engaging.
                bool sameMode = (this.afmMode != oldMode);
                if (sameMode)
                {
                    this.CacheGainSettings(oldMode);
                    // Setpoints are cached only while engaged, so hot-swap restores apply within a
                    // single engagement.
                    if (isEngaged)
                    {
                        this.CacheSetpoint(oldMode);
                    }
                }
                if (isEngaged && sameMode)
                {
                    // Feedback is turned off before the controller changes mode, so the loop never
                    // runs with one mode's gains under another mode.
                    this.rtDirector.AFM.DoDisableZFeedback();
                }

                // The GUI and controller mode change first, so the restored gains and setpoint
                // below belong to the new mode when the final push sends them.
                UpdateAFMModeGUISettings();
                UpdateModeParameters();
                /* Retrieve the Setpoint and Gain settings for the Selected Mode */
                if (sameMode)
                {
                    this.RestoreCachedGainSettings(this.afmMode);
                    this.RestoreCachedSetpoint(this.afmMode);
                    bool noAutoSetpoint = this.hotSwapSetpoints.ContainsKey(this.afmMode);
                    if (isEngaged && !noAutoSetpoint)
                    {
                        // Runs only if the new mode had no setpoint cached during this engagement.
                        this.rtDirector.AFM.AutoSetpoint();
                    }
                }
                // Runs for every selection, including one that leaves the mode unchanged.
                this.UpdateFeedbackParameters();
            }
            finally
            {
                this.verifySetpointUpdates = oldVerifyValue;
            }
        }

        /// <summary>
        /// Applies the selected interleave mode. It sends it to the AFM and refreshes Z feedback
        /// for non-lift modes. Lift height is shown only for Lift and KPFM, where asymmetric
        /// scanning is also hidden and unchecked; the KPFM group is shown only for KPFM. X
        /// resolution is capped, then the mode GUI and parameters are refreshed; errors are shown.
        /// </summary>
        private void m_cbInterleaveMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Any mode with a non-zero enum value counts as interleaved.
                bool hasIpol = (0 != (int)this.InterleaveMode);
                bool isLift = InterleaveMode.Lift.Equals(this.InterleaveMode) || InterleaveMode.KPFM.Equals(this.InterleaveMode);
                bool isIPolPowerOptionAvailable = false;
                bool isKPFM = InterleaveMode.KPFM.Equals(this.InterleaveMode);

                if (null != rtDirector && null != rtDirector.AFM && null != rtDirector.AFM.Controller)
                {
                    // Sent only when the director, AFM and controller all exist, so this can run
                    // before setup.
                    rtDirector.AFM.InterleaveMode = this.InterleaveMode;
                    if (false == isLift)
                    {
                        // Lift-based modes skip the Z-feedback refresh here.
                        rtDirector.AFM.DoUpdateZFeedback();
                    }
                }

                if (false == isIPolPowerOptionAvailable)
                {
                    this.controlPanelSettings.Hide();
                }

                // Unchecking asymmetric scanning also makes RetraceScanRate follow the trace rate.
                this.m_tbLiftHeight.Visible = this.labelLiftHeight.Visible = isLift;
                if (isLift)
                {
                    // Force Raster off when using Lift Mode
                    this.chkAsymScan.Visible = false;
                    this.chkAsymScan.Checked = false;
                    this.label1.Visible = false;
                }
                else
                {
                    this.chkAsymScan.Visible = true;
                    this.label1.Visible = true;
                }

                this.gbKPFM.Visible = isKPFM;
                this.toolStripButtonSetup.Visible = isIPolPowerOptionAvailable;
                // Interleaving caps X resolution at 512 pixels, otherwise 1024; for example, 600
                // pixels fits only without interleave.
                this.m_tbResolutionX.RangeMax = hasIpol ? 512 : 1024;

                this.UpdateAFMModeGUISettings();
                this.UpdateModeParameters();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Interleave Settings Error");
            }
        }

        /// <summary>
        /// Relabels the rate controls even while loading. Afterwards the rates are read on the UI
        /// thread and sent from a thread-pool thread so the call does not block the UI; errors are
        /// marshalled back for display.
        /// </summary>
        private void chkAsymScan_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateScanRateControls();
                if (this.m_bLoading || this.DesignMode)
                {
                    return;
                }
                // Captured before queuing, so the worker never reads the text boxes from another
                // thread.
                double scanRate = this.ScanRate, retraceRate = this.RetraceScanRate;
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        rtDirector.AFM.ScanSetRate( scanRate, retraceRate );
                    }
                    catch (Exception ex)
                    {
                        // The error dialog is posted back to the UI thread.
                        this.BeginInvoke(new Action(() => { Program.ShowErrorMessage(ex, "Scan Rate Error"); }));
                    }
                });
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Scan Rate Error");
            }
        }

        /// <summary>
        /// FeedbackEnabled follows the radio even before Load; only the hardware push waits for
        /// loading to end.
        /// </summary>
        private void m_rbFeedbackEnabled_CheckedChanged(object sender, EventArgs e)
        {
            FeedbackEnabled = m_rbFeedbackEnabled.Checked;
            if (m_bLoading || this.DesignMode)
            {
                return;
            }
            UpdateFeedbackParameters();
        }

        /// <summary>
        /// Shows or hides the drift correction panel when the main form has one.
        /// </summary>
        private void m_chkShowDriftPanel_CheckedChanged(object sender, EventArgs e)
        {
            ControlPanelDriftCorrection driftCors = Program.TheMainForm.GetAFMDriftControls();
            if (null != driftCors)
            {
                driftCors.Visible = this.m_chkShowDriftPanel.Checked;
            }
        }
        
        #endregion Direct GUI event handling

        #region AC DATP event handling

        /// <summary>
        /// In Dual, the two amplitudes are kept to a sum of at most 100 by lowering the second; for
        /// example, 70 and 50 make the second 30, and a first amplitude above 100 sets it to 0. The
        /// drive controls and controller settings are then refreshed.
        /// </summary>
        private void m_rbACSingleDualAux_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_bLoading || this.DesignMode)
            {
                return;
            }

            if (this.m_rbACDual.Checked)
            {
                double newVal = this.m_tbACDriveAmplitude.Value;
                double oldVal = this.m_tbACDriveAmplitude2.Value;
                // The cap applies to the box values, not to the Hecto values sent to the
                // controller.
                if ((newVal + oldVal) > 100)
                {
                    this.m_tbACDriveAmplitude2.Value = Math.Max(0, 100 - newVal);
                }
            }

            this.UpdateACGUISettings();
            this.UpdateModeParameters();
        }

        /// <summary>
        /// Sends both the trace and retrace rates, so a running scan picks up the new rate.
        /// </summary>
        private void m_tbScanRate_ValueUpdated()
        {
            if (this.m_bLoading || this.DesignMode)
            {
                return;
            }

            this.rtDirector.AFM.ScanSetRate(this.ScanRate, this.RetraceScanRate);
        }

        private void m_tbAltScanRate_ValueUpdate()
        {
            if (this.m_bLoading || this.DesignMode || !this.IsAsymScan)   // Ignore changes to retrace speed when not in alternative retrace mode.
            {
                return;
            }

            this.rtDirector.AFM.ScanSetRate(this.ScanRate, this.RetraceScanRate);
        }

        /// <summary>
        /// Lift height goes straight to the AFM without restarting the scan.
        /// </summary>
        private void m_tbLiftHeight_ValueUpdated()
        {
            if (this.m_bLoading || this.DesignMode)
            {
                return;
            }
            this.rtDirector.AFM.LiftHeight = m_tbLiftHeight.Value;
        }

        /// <summary>
        /// If the rotated box sticks out of the offset ranges by more than 1e-9, the width is cut
        /// to the largest value that keeps every corner inside. The geometry is then applied with a
        /// scan reset.
        /// </summary>
        private void m_tbWidth_ValueUpdated()
        {
            if (this.m_bLoading || this.DesignMode)
            {
                return;
            }

            // Built from the new width, so the check sees the box as edited.
            ImagingBounds bounds = this.GetImagingBounds();
            double epsMargin = 1e-9;

            // The tolerance avoids clamping on rounding noise when the box only touches a range
            // edge.
            if (m_tbPositionOffsetX.RangeMin - bounds.MinX > epsMargin ||
                      bounds.MaxX - m_tbPositionOffsetX.RangeMax > epsMargin ||
                      m_tbPositionOffsetY.RangeMin - bounds.MinY > epsMargin ||
                      bounds.MaxY - m_tbPositionOffsetY.RangeMax > epsMargin)
            {
                double rngMinX = m_tbPositionOffsetX.RangeMin, rngMaxX = m_tbPositionOffsetX.RangeMax;
                double rngMinY = m_tbPositionOffsetY.RangeMin, rngMaxY = m_tbPositionOffsetY.RangeMax;
                /* degree to radian conversion, and a change to +CCW rotation */
                double radAngle = -m_tbScanAngle.Value * (Math.PI / 180.0);
                double xOffset = m_tbPositionOffsetX.Value, yOffset = m_tbPositionOffsetY.Value;

                double sineTerm = Math.Sin(radAngle), cosTerm = Math.Cos(radAngle);
                double widthVal = Math.Abs(m_tbWidth.Value), heightVal = Math.Abs(m_tbHeight.Value);

                // Each line solves for w where a corner's x = offset ± (w/2)·cos ∓ (h/2)·sin
                // reaches a range edge; the smallest absolute result wins. Example: at angle 0
                // with X range -50..50, offset 40 and width 30, one candidate is |(40 - 50)·2| =
                // 20, so the width becomes 20 and spans 30..50.
                if (0.0 != cosTerm)
                {
                    widthVal = Math.Min(widthVal, Math.Abs((xOffset - rngMinX - 0.5 * heightVal * sineTerm) * 2.0 / cosTerm));
                    widthVal = Math.Min(widthVal, Math.Abs((rngMinX - xOffset + 0.5 * heightVal * sineTerm) * 2.0 / cosTerm));
                    widthVal = Math.Min(widthVal, Math.Abs((xOffset - rngMinX + 0.5 * heightVal * sineTerm) * 2.0 / cosTerm));
                    widthVal = Math.Min(widthVal, Math.Abs((rngMinX - xOffset - 0.5 * heightVal * sineTerm) * 2.0 / cosTerm));

                    widthVal = Math.Min(widthVal, Math.Abs((xOffset - rngMaxX - 0.5 * heightVal * sineTerm) * 2.0 / cosTerm));
                    widthVal = Math.Min(widthVal, Math.Abs((rngMaxX - xOffset + 0.5 * heightVal * sineTerm) * 2.0 / cosTerm));
                    widthVal = Math.Min(widthVal, Math.Abs((xOffset - rngMaxX + 0.5 * heightVal * sineTerm) * 2.0 / cosTerm));
                    widthVal = Math.Min(widthVal, Math.Abs((rngMaxX - xOffset - 0.5 * heightVal * sineTerm) * 2.0 / cosTerm));
                }
                // Same idea for each corner's y = offset ± (w/2)·sin ± (h/2)·cos against the Y
                // range. It is skipped at zero sine, where width has no effect on Y, just as the
                // block above is skipped at zero cosine.
                if (0.0 != sineTerm)
                {
                    widthVal = Math.Min(widthVal, Math.Abs((yOffset - rngMinY + 0.5 * heightVal * cosTerm) * 2.0 / sineTerm));
                    widthVal = Math.Min(widthVal, Math.Abs((yOffset - rngMinY - 0.5 * heightVal * cosTerm) * 2.0 / sineTerm));
                    widthVal = Math.Min(widthVal, Math.Abs((rngMinY - yOffset - 0.5 * heightVal * cosTerm) * 2.0 / sineTerm));
                    widthVal = Math.Min(widthVal, Math.Abs((rngMinY - yOffset + 0.5 * heightVal * cosTerm) * 2.0 / sineTerm));

                    widthVal = Math.Min(widthVal, Math.Abs((yOffset - rngMaxY + 0.5 * heightVal * cosTerm) * 2.0 / sineTerm));
                    widthVal = Math.Min(widthVal, Math.Abs((yOffset - rngMaxY - 0.5 * heightVal * cosTerm) * 2.0 / sineTerm));
                    widthVal = Math.Min(widthVal, Math.Abs((rngMaxY - yOffset - 0.5 * heightVal * cosTerm) * 2.0 / sineTerm));
                    widthVal = Math.Min(widthVal, Math.Abs((rngMaxY - yOffset + 0.5 * heightVal * cosTerm) * 2.0 / sineTerm));
                }

                // The clamped value is always a non-negative magnitude, even if the box held a
                // negative width.
                this.m_tbWidth.Value = widthVal;
            }

            this.UpdateScanParameters(true);
        }

        /// <summary>
        /// Same clamp as the width handler, with sine and cosine swapping roles. At angle 0 only
        /// the Y range limits height: with Y range -50..50, offset 45 and height 20, the candidate
        /// |(50 - 45)·2| = 10 wins.
        /// </summary>
        private void m_tbHeight_ValueUpdated()
        {
            if (this.m_bLoading || this.DesignMode)
            {
                return;
            }

            ImagingBounds bounds = this.GetImagingBounds();
            double epsMargin = 1e-9;

            if (m_tbPositionOffsetX.RangeMin - bounds.MinX > epsMargin ||
                      bounds.MaxX - m_tbPositionOffsetX.RangeMax > epsMargin ||
                      m_tbPositionOffsetY.RangeMin - bounds.MinY > epsMargin ||
                      bounds.MaxY - m_tbPositionOffsetY.RangeMax > epsMargin)
            {
                double rngMinX = m_tbPositionOffsetX.RangeMin, rngMaxX = m_tbPositionOffsetX.RangeMax;
                double rngMinY = m_tbPositionOffsetY.RangeMin, rngMaxY = m_tbPositionOffsetY.RangeMax;
                /* degree to radian conversion, and a change to +CCW rotation */
                double radAngle = -m_tbScanAngle.Value * (Math.PI / 180.0);
                double xOffset = m_tbPositionOffsetX.Value, yOffset = m_tbPositionOffsetY.Value;

                double sineTerm = Math.Sin(radAngle), cosTerm = Math.Cos(radAngle);
                double widthVal = Math.Abs(m_tbWidth.Value), heightVal = Math.Abs(m_tbHeight.Value);

                if (0.0 != sineTerm)
                {
                    heightVal = Math.Min(heightVal, Math.Abs((xOffset - rngMinX - 0.5 * widthVal * cosTerm) * 2.0 / sineTerm));
                    heightVal = Math.Min(heightVal, Math.Abs((rngMinX - xOffset + 0.5 * widthVal * cosTerm) * 2.0 / sineTerm));
                    heightVal = Math.Min(heightVal, Math.Abs((xOffset - rngMinX + 0.5 * widthVal * cosTerm) * 2.0 / sineTerm));
                    heightVal = Math.Min(heightVal, Math.Abs((rngMinX - xOffset - 0.5 * widthVal * cosTerm) * 2.0 / sineTerm));

                    heightVal = Math.Min(heightVal, Math.Abs((xOffset - rngMaxX - 0.5 * widthVal * cosTerm) * 2.0 / sineTerm));
                    heightVal = Math.Min(heightVal, Math.Abs((rngMaxX - xOffset + 0.5 * widthVal * cosTerm) * 2.0 / sineTerm));
                    heightVal = Math.Min(heightVal, Math.Abs((xOffset - rngMaxX + 0.5 * widthVal * cosTerm) * 2.0 / sineTerm));
                    heightVal = Math.Min(heightVal, Math.Abs((rngMaxX - xOffset - 0.5 * widthVal * cosTerm) * 2.0 / sineTerm));
                }
                if (0.0 != cosTerm)
                {
                    heightVal = Math.Min(heightVal, Math.Abs((rngMinY - yOffset + 0.5 * widthVal * sineTerm) * 2.0 / cosTerm));
                    heightVal = Math.Min(heightVal, Math.Abs((rngMinY - yOffset - 0.5 * widthVal * sineTerm) * 2.0 / cosTerm));
                    heightVal = Math.Min(heightVal, Math.Abs((yOffset - rngMinY - 0.5 * widthVal * sineTerm) * 2.0 / cosTerm));
                    heightVal = Math.Min(heightVal, Math.Abs((yOffset - rngMinY + 0.5 * widthVal * sineTerm) * 2.0 / cosTerm));

                    heightVal = Math.Min(heightVal, Math.Abs((rngMaxY - yOffset + 0.5 * widthVal * sineTerm) * 2.0 / cosTerm));
                    heightVal = Math.Min(heightVal, Math.Abs((rngMaxY - yOffset - 0.5 * widthVal * sineTerm) * 2.0 / cosTerm));
                    heightVal = Math.Min(heightVal, Math.Abs((yOffset - rngMaxY - 0.5 * widthVal * sineTerm) * 2.0 / cosTerm));
                    heightVal = Math.Min(heightVal, Math.Abs((yOffset - rngMaxY + 0.5 * widthVal * sineTerm) * 2.0 / cosTerm));
                }

                this.m_tbHeight.Value = heightVal;
            }

            this.UpdateScanParameters(true);
        }

        /// <summary>
        /// Resolution changes restart the scan with a reset.
        /// </summary>
        private void m_tbResolutionX_ValueUpdated()
        {
            if (this.m_bLoading || this.DesignMode)
            {
                return;
            }

            this.UpdateScanParameters(true);
        }

        /// <summary>
        /// Same as the X resolution handler for Y.
        /// </summary>
        private void m_tbResolutionY_ValueUpdated()
        {
            if (this.m_bLoading || this.DesignMode)
            {
                return;
            }

            this.UpdateScanParameters(true);
        }

        /// <summary>
        /// Compares the box with the AFM's current setpoint converted to channel units. An approved
        /// or unchecked change is pushed, while a refused one is written back under
        /// verifyUpdateLock so the nested update does nothing. Ignored while the box is being
        /// refreshed from the hardware.
        /// </summary>
        private void m_tbSetpoint_ValueUpdated()
        {
            if (this.m_bLoading || this.DesignMode)
            {
                return;
            }

            if (this.m_supressUpdate || this.verifyUpdateLock)
            {
                return;
            }

            // Read before the push, so it is the value to restore if the change is refused.
            double cachedSetpoint = this.rtDirector.AFM.FeedbackInputChannel.ScaleAndOffset(this.rtDirector.AFM.Setpoint);
            try
            {
                this.VerifySetpointChange(cachedSetpoint, this.m_tbSetpoint.Value);
                this.UpdateFeedbackParameters();
            }
            catch
            {
                // Any exception lands here, whether from a refused prompt or a failed push, and
                // restores the hardware's value.
                try
                {
                    this.verifyUpdateLock = true;
                    this.m_tbSetpoint.Value = cachedSetpoint;
                }
                finally
                {
                    this.verifyUpdateLock = false;
                }
            }
        }

        /// <summary>
        /// Same verify-then-push pattern for the integral gain; on refusal or failure the box
        /// reverts to the AFM's current IGain.
        /// </summary>
        private void m_tbIGain_ValueUpdated()
        {
            if (this.m_bLoading || this.DesignMode)
            {
                return;
            }

            if (this.verifyUpdateLock)
            {
                return;
            }

            // The AFM's gain, not the box's previous text, is the baseline for the tenfold check.
            double cachedIGain = this.rtDirector.AFM.IGain;
            try
            {
                this.VerifyIGainChange(cachedIGain, this.m_tbIGain.Value);
                this.UpdateFeedbackParameters();
            }
            catch
            {
                try
                {
                    this.verifyUpdateLock = true;
                    this.m_tbIGain.Value = cachedIGain;
                }
                finally
                {
                    this.verifyUpdateLock = false;
                }
            }
        }

        /// <summary>
        /// Same pattern for the proportional gain, reverting to the AFM's current PGain.
        /// </summary>
        private void m_tbPGain_ValueUpdated()
        {
            if (this.m_bLoading || this.DesignMode)
            {
                return;
            }

            if (this.verifyUpdateLock)
            {
                return;
            }

            double cachedPGain = this.rtDirector.AFM.PGain;
            try
            {
                this.VerifyPGainChange(cachedPGain, this.m_tbPGain.Value);
                this.UpdateFeedbackParameters();
            }
            catch
            {
                try
                {
                    this.verifyUpdateLock = true;
                    this.m_tbPGain.Value = cachedPGain;
                }
                finally
                {
                    this.verifyUpdateLock = false;
                }
            }
        }

        /// <summary>
        /// When the X offset really changed, shifts it just enough to bring the rotated box inside
        /// the X range, then applies with a reset. Example: range -50..50, width 20, angle 0 and
        /// offset 45 give MaxX 55, so the offset drops by 5 to 40. The flag makes the nested update
        /// from that shift return at once; finally clears it.
        /// </summary>
        private void m_tbPositionOffsetX_ValueUpdated()
        {
            if (this.m_bLoading || this.DesignMode)
            {
                return;
            }

            try
            {
                // m_state holds the last applied offset, so re-entering with the same value does
                // nothing.
                if (m_state.xOffset != this.m_tbPositionOffsetX.ValueMicro && !this.m_supressUpdate)
                {

                    this.m_supressUpdate = true;
                    ImagingBounds bounds = this.GetImagingBounds();
                    if (bounds.MinX < m_tbPositionOffsetX.RangeMin)
                    {
                        // MinX below the range gives a negative difference, so subtracting it
                        // moves the offset up by the overshoot.
                        m_tbPositionOffsetX.Value -= (bounds.MinX - m_tbPositionOffsetX.RangeMin);
                    }
                    else if (bounds.MaxX > m_tbPositionOffsetX.RangeMax)
                    {
                        m_tbPositionOffsetX.Value -= (bounds.MaxX - m_tbPositionOffsetX.RangeMax);
                    }

                    this.UpdateScanParameters(true);
                }
            }
            finally
            {
                this.m_supressUpdate = false;
            }
        }

        /// <summary>
        /// Y version of the offset handler, with the same shift rule against the Y range.
        /// </summary>
        private void m_tbPositionOffsetY_ValueUpdated()
        {
            if (this.m_bLoading || this.DesignMode)
            {
                return;
            }

            try
            {
                if (m_state.yOffset != m_tbPositionOffsetY.ValueMicro && !this.m_supressUpdate)
                {

                    this.m_supressUpdate = true;
                    ImagingBounds bounds = this.GetImagingBounds();
                    if (bounds.MinY < m_tbPositionOffsetY.RangeMin)
                    {
                        m_tbPositionOffsetY.Value -= (bounds.MinY - m_tbPositionOffsetY.RangeMin);
                    }
                    else if (bounds.MaxY > m_tbPositionOffsetY.RangeMax)
                    {
                        m_tbPositionOffsetY.Value -= (bounds.MaxY - m_tbPositionOffsetY.RangeMax);
                    }

                    this.UpdateScanParameters(true);
                }
            }
            finally
            {
                this.m_supressUpdate = false;
            }
        }

        /// <summary>
        /// Applies an angle only if the rotated box stays in range. Otherwise focus leaves the box,
        /// an error is shown, and the box returns to the last applied angle; nothing is applied in
        /// that case.
        /// </summary>
        private void m_tbScanAngle_ValueUpdated()
        {
            if (this.m_bLoading || this.DesignMode)
            {
                return;
            }

            ImagingBounds bounds = this.GetImagingBounds();
            double epsMargin = 1e-9;

            if (m_tbPositionOffsetX.RangeMin - bounds.MinX > epsMargin ||
                      bounds.MaxX - m_tbPositionOffsetX.RangeMax > epsMargin ||
                      m_tbPositionOffsetY.RangeMin - bounds.MinY > epsMargin ||
                      bounds.MaxY - m_tbPositionOffsetY.RangeMax > epsMargin)
            {
                // Reverting can re-enter this handler; the flag keeps a nested out-of-range pass
                // from showing a second message.
                if (false == m_adjustingScanAngle)
                {
                    m_adjustingScanAngle = true;
                    this.m_tbScanAngle.Parent.Focus();
                    Program.ShowErrorMessage("The requested scan angle puts the scan area out of range.\nMove the sample towards center of scan range before rotating.", "Invalid scan angle");
                    // m_state stores the angle negated, so negating it again gives the box's own
                    // sign.
                    this.m_tbScanAngle.Value = -m_state.scanAngle;
                }
                m_adjustingScanAngle = false;
                return;
            }

            this.UpdateScanParameters(true);
        }

        /// <summary>
        /// Sends the frequency to the aux drive in AuxMod and to the main drive otherwise,
        /// announces it, and stores it in the current mode's calibration entry. The config is
        /// written to disk on every change.
        /// </summary>
        private void m_tbACDriveFrequency_ValueUpdated()
        {
            if (this.m_bLoading || this.DesignMode)
            {
                return;
            }

            if (AFMMode.AuxMod == this.Mode)
            {
                this.rtDirector.AFM.Controller.AuxDriveFrequency = this.m_tbACDriveFrequency.Value;
            }
            else
            {
                this.rtDirector.AFM.Controller.DriveFrequency = this.m_tbACDriveFrequency.Value;
                // When KPFM follows the tap frequency, it tracks each main drive frequency change.
                if (this.chkKPFMUseTapFreq.Checked)
                    this.tbKPFMFrequency.Value = this.m_tbACDriveFrequency.Value;
            }
            this.rtDirector.AFM.ACDriveFrequencyChangedNotify(this.m_tbACDriveFrequency.Value);
            if (!ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator.ContainsKey(this.Mode)) { ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator[this.Mode] = new Lorvovia.Config.CantileverTuneConfig(); }
            ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator[this.Mode].DriveModeSettings.Frequency_Hz = this.m_tbACDriveFrequency.Value;
            ConfigFile<ConfigFileCalibration>.Serialize();
        }

        /// <summary>
        /// In AuxMod the amplitude is sent without a check. Otherwise it is checked against the
        /// controller's current amplitude, capped with the second drive to a sum of 100 in Dual,
        /// and sent. A refusal or failure puts the controller's amplitude back into the box. Either
        /// way, the box's final value is announced and saved to the calibration config.
        /// </summary>
        private void m_tbACDriveAmplitude_ValueUpdated()
        {
            if (this.m_bLoading || this.DesignMode)
            {
                return;
            }

            if (this.verifyUpdateLock)
            {
                return;
            }

            if (AFMMode.AuxMod == this.Mode)
            {
                this.rtDirector.AFM.Controller.AuxDriveAmplitude = this.m_tbACDriveAmplitude.ValueHecto;
            }
            else
            {
                try
                {
                    // The baseline is the controller's current amplitude in the Hecto view,
                    // matching the value being checked.
                    VerifyACDriveAmplitudeChange(this.rtDirector.AFM.Controller.DriveAmplitude, this.m_tbACDriveAmplitude.ValueHecto);
                    if (this.m_rbACDual.Checked)
                    {
                        double newVal = this.m_tbACDriveAmplitude.Value;
                        double oldVal = this.m_tbACDriveAmplitude2.Value;
                        if ((newVal + oldVal) > 100)
                        {
                            this.m_tbACDriveAmplitude2.Value = Math.Max(0, 100 - newVal);
                        }
                    }
                    this.rtDirector.AFM.Controller.DriveAmplitude = this.m_tbACDriveAmplitude.ValueHecto;

                }
                catch
                {
                    try
                    {
                        this.verifyUpdateLock = true;
                        // Restores the box from the controller, so the announcement and config
                        // save below record the unchanged amplitude.
                        this.m_tbACDriveAmplitude.ValueHecto = this.rtDirector.AFM.Controller.DriveAmplitude;
                    }
                    finally
                    {
                        this.verifyUpdateLock = false;
                    }
                }
            }

            // Runs for every mode, including AuxMod and after a revert.
            this.rtDirector.AFM.ACDriveAmplitudeChangedNotify( this.m_tbACDriveAmplitude.ValueHecto );
            if (!ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator.ContainsKey(this.Mode)) { ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator[this.Mode] = new Lorvovia.Config.CantileverTuneConfig(); }
            ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator[this.Mode].DriveModeSettings.Strength_Percent = this.m_tbACDriveAmplitude.Value;
            ConfigFile<ConfigFileCalibration>.Serialize();
        }

        /// <summary>
        /// The second frequency goes to the aux drive with Aux selected or to drive 2 in Dual; in
        /// Single it only stays in the box.
        /// </summary>
        private void m_tbACDriveFrequency2_ValueUpdated()
        {
            if (this.m_bLoading || this.DesignMode)
            {
                return;
            }

            if (this.m_rbACAux.Checked)
            {
                this.rtDirector.AFM.Controller.AuxDriveFrequency = this.m_tbACDriveFrequency2.Value;
            }
            else if (this.m_rbACDual.Checked)
            {
                this.rtDirector.AFM.Controller.DriveFrequency2 = this.m_tbACDriveFrequency2.Value;
            }
        }

        /// <summary>
        /// In Dual the first amplitude is lowered so that both sum to at most 100; for example, a
        /// second amplitude of 80 with a first of 40 lowers the first to 20. Drive 2 then gets the
        /// value; with Aux selected it goes to the aux drive instead.
        /// </summary>
        private void m_tbACDriveAmplitude2_ValueUpdated()
        {
            if (this.m_bLoading || this.DesignMode)
            {
                return;
            }

            if (this.m_rbACAux.Checked)
            {
                this.rtDirector.AFM.Controller.AuxDriveAmplitude = this.m_tbACDriveAmplitude2.ValueHecto;
            }
            else if (this.m_rbACDual.Checked)
            {
                if (this.m_rbACDual.Checked)
                {
                    double oldVal = this.m_tbACDriveAmplitude.Value;
                    double newVal = this.m_tbACDriveAmplitude2.Value;
                    if ((oldVal + newVal) > 100)
                    {
                        this.m_tbACDriveAmplitude.Value = Math.Max(0, 100 - newVal);
                    }
                }
                this.rtDirector.AFM.Controller.DriveAmplitude2 = this.m_tbACDriveAmplitude2.ValueHecto;
            }
        }

        #endregion AC DATP event handling

        #region Interleave Panel Responses

        /// <summary>
        /// Forwards the settings window's primary reference to this panel's subscribers.
        /// </summary>
        private void ReferencePrimary_ValueUpdated()
        {
            this.ReferencePrimaryChangedNotify(this.controlPanelSettings.PrimaryValue);
        }

        /// <summary>
        /// Forwards the settings window's interleave reference to this panel's subscribers.
        /// </summary>
        private void ReferenceInterleave_ValueUpdated()
        {
            this.ReferenceInterleaveChangedNotify(this.controlPanelSettings.InterleaveValue);
        }

        #endregion Interleave Panel Responses

        /// <summary>
        /// Sends the chosen lockin-2 frequency mode to the AFM; a null selection or unsupported
        /// lockin 2 throws out of the handler.
        /// </summary>
        private void m_cbLockin2FreqMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_bLoading)
            {
                return;
            }

            Lockin2FreqModeDefinition def = this.m_cbLockin2FreqMode.SelectedItem as Lockin2FreqModeDefinition;
            if (null != def &&
                this.rtDirector.AFM.IsLockin2Supported)
            {
                // This setting changes the AFM's Lockin2FrequencyMode, which UpdateLockin2Settings
                // later reads back.
                this.rtDirector.AFM.Lockin2FrequencyMode = def.FrequencyMode;
            }
            else
            {
                throw new Exception("Invalid frequency mode combobox item");
            }
        }

        /// <summary>
        /// Each FFC handler pushes one setting to a fast-force-curve controller, does nothing
        /// without one, and shows errors instead of throwing.
        /// </summary>
        private void tbFFCFrequency_ValueUpdated()
        {
            try
            {
                if (null != this.rtDirector.AFM.Controller as IFastForceCurveProvider)
                {
                    (this.rtDirector.AFM.Controller as IFastForceCurveProvider).Frequency = this.tbFFCFrequency.Value;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "FFC Error");
            }
        }

        private void tbFFCHopHeight_ValueUpdated()
        {
            try
            {
                if (null != this.rtDirector.AFM.Controller as IFastForceCurveProvider)
                {
                    (this.rtDirector.AFM.Controller as IFastForceCurveProvider).HopHeight = this.tbFFCHopHeight.Value;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "FFC Error");
            }
        }

        private void tbFFCDelay_ValueUpdated()
        {
            try
            {
                if (null != this.rtDirector.AFM.Controller as IFastForceCurveProvider)
                {
                    (this.rtDirector.AFM.Controller as IFastForceCurveProvider).Delay = this.tbFFCDelay.Value;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "FFC Error");
            }
        }

        private void tbFFCIntegTime_ValueUpdated()
        {
            try
            {
                if (null != this.rtDirector.AFM.Controller as IFastForceCurveProvider)
                {
                    (this.rtDirector.AFM.Controller as IFastForceCurveProvider).IntegrationTime = this.tbFFCIntegTime.Value;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "FFC Error");
            }
        }

        private void cbFFCShape_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (null != this.rtDirector.AFM.Controller as IFastForceCurveProvider)
                {
                    WaveformShapeDefinition shape = this.cbFFCShape.SelectedItem as WaveformShapeDefinition;
                    if (null != shape)
                    {
                        (this.rtDirector.AFM.Controller as IFastForceCurveProvider).Waveform = shape.Shape;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "FFC Error");
            }
        }

        private void chkFFCFBRelative_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (null != this.rtDirector.AFM.Controller as IFastForceCurveProvider)
                {
                    (this.rtDirector.AFM.Controller as IFastForceCurveProvider).FeedbackRelative = this.chkFFCFBRelative.Checked;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "FFC Error");
            }
        }

        /// <summary>
        /// Each KPFM handler acts only after Load, with KPFM interleave selected, and on a
        /// controller implementing IKPFMProvider; errors are shown.
        /// </summary>
        private void tbKPFMFrequency_ValueUpdated()
        {
            if (this.DesignMode || this.m_bLoading || !InterleaveMode.KPFM.Equals(this.InterleaveMode))
            { return; }
            try
            {
                IKPFMProvider kpfm = this.rtDirector.AFM.Controller as IKPFMProvider;
                if (null != kpfm)
                {
                    kpfm.Frequency = this.tbKPFMFrequency.Value;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void tbKPFMDriveAmplitude_ValueUpdated()
        {
            if (this.DesignMode || this.m_bLoading || !InterleaveMode.KPFM.Equals(this.InterleaveMode))
            { return; }
            try
            {
                IKPFMProvider kpfm = this.rtDirector.AFM.Controller as IKPFMProvider;
                if (null != kpfm)
                {
                    kpfm.DriveStrength = this.tbKPFMDriveAmplitude.ValueHecto;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }
        private void tbKPFMSampleBias_ValueUpdated()
        {
            if (this.DesignMode || this.m_bLoading || !InterleaveMode.KPFM.Equals(this.InterleaveMode))
            { return; }
            try
            {
                IKPFMProvider kpfm = this.rtDirector.AFM.Controller as IKPFMProvider;
                if (null != kpfm)
                {
                    kpfm.SampleBias = this.tbKPFMSampleBias.Value;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }
        private void tbKPFMIGain_ValueUpdated()
        {
            if (this.DesignMode || this.m_bLoading || !InterleaveMode.KPFM.Equals(this.InterleaveMode))
            { return; }
            try
            {
                IKPFMProvider kpfm = this.rtDirector.AFM.Controller as IKPFMProvider;
                if (null != kpfm)
                {
                    kpfm.IGain = this.tbKPFMIGain.Value;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }
        private void tbKPFMPGain_ValueUpdated()
        {
            if (this.DesignMode || this.m_bLoading || !InterleaveMode.KPFM.Equals(this.InterleaveMode))
            { return; }
            try
            {
                IKPFMProvider kpfm = this.rtDirector.AFM.Controller as IKPFMProvider;
                if (null != kpfm)
                {
                    kpfm.PGain = this.tbKPFMPGain.Value;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// With the tap-frequency option on, the KPFM frequency box becomes read-only and copies
        /// the drive frequency; m_tbACDriveFrequency_ValueUpdated keeps it in step afterwards.
        /// </summary>
        private void chkKPFMUseTapFreq_CheckedChanged(object sender, EventArgs e)
        {
            if (this.DesignMode || this.m_bLoading || !InterleaveMode.KPFM.Equals(this.InterleaveMode))
            { return; }
            try
            {
                bool useAcDriveFreq = this.chkKPFMUseTapFreq.Checked;

                // Turning the option off makes the box editable again but keeps the copied
                // frequency.
                this.tbKPFMFrequency.ReadOnly = useAcDriveFreq;
                if (useAcDriveFreq)
                {
                    this.tbKPFMFrequency.Value = this.m_tbACDriveFrequency.Value;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }
        private void tbKPFMPhaseOffset_ValueUpdated()
        {
            try
            {
                if (this.DesignMode || this.m_bLoading || !InterleaveMode.KPFM.Equals(this.InterleaveMode))
                { return; }
                IKPFMProvider kpfm = this.rtDirector.AFM.Controller as IKPFMProvider;
                if (null != kpfm)
                {
                    kpfm.PhaseOffset = this.tbKPFMPhaseOffset.Value;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        #endregion Private Event Handling

        /// <summary>
        /// Disposes the designer component container when disposing, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer controls

        /// <summary>
        /// Container for designer-created components; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private AnalysisStudio.Controls.ClickToolStrip m_toolStrip;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonScan;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonStop;
        private Lorvovia.Metric.DataTextBox m_tbHeight;
        private Lorvovia.Metric.DataTextBox m_tbScanRate;
        private Lorvovia.Metric.DataTextBox m_tbPositionOffsetX;
        private Lorvovia.Metric.DataTextBox m_tbPositionOffsetY;
        private Lorvovia.Metric.DataTextBox m_tbWidth;
        private Lorvovia.Metric.DataTextBox m_tbResolutionX;
        private Lorvovia.Metric.DataTextBox m_tbResolutionY;
        private Lorvovia.Controls.ControlTAGroupBox m_gbFeedback;
        private Lorvovia.Metric.DataTextBox m_tbPGain;
        private System.Windows.Forms.Label m_lblPGainFeedback;
        private System.Windows.Forms.Label m_lblIGainFeedback;
        private Lorvovia.Metric.DataTextBox m_tbIGain;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonFrameUp;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonFrameDown;
        private System.Windows.Forms.Label m_lblSetpoint;
        private Lorvovia.Metric.DataTextBox m_tbSetpoint;
        private System.Windows.Forms.RadioButton m_rbFeedbackDisabled;
        private System.Windows.Forms.RadioButton m_rbFeedbackEnabled;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonScanAtLocation;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonScanUp;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonScanDown;
        private Lorvovia.Metric.DataTextBox m_tbScanAngle;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripComboBox m_cbAFMMode;
        private Lorvovia.Controls.ControlTAGroupBox m_gbDrive;
        private System.Windows.Forms.Label labelACAmplitude;
        private System.Windows.Forms.Label labelACFrequency;
        private Lorvovia.Metric.DataTextBox m_tbACDriveAmplitude;
        private Lorvovia.Metric.DataTextBox m_tbACDriveFrequency;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonTune;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonAutoSetpoint;
        private System.Windows.Forms.RadioButton m_rbACDual;
        private System.Windows.Forms.RadioButton m_rbACSingle;
        private System.Windows.Forms.Label labelACAmplitude2;
        private System.Windows.Forms.Label labelACFrequency2;
        private Lorvovia.Metric.DataTextBox m_tbACDriveAmplitude2;
        private Lorvovia.Metric.DataTextBox m_tbACDriveFrequency2;
        private System.Windows.Forms.ToolStripButton m_tsbUpdateFreeAirAmplitude;
        private System.Windows.Forms.LinkLabel m_lnkShowAdvancedOptions;
        private System.Windows.Forms.RadioButton m_rbACAux;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton m_chkShowDriftPanel;
        private System.Windows.Forms.Label labelLockin2Info;
        private Lorvovia.Metric.DataTextBox m_tbLiftHeight;
        private System.Windows.Forms.Label labelLiftHeight;
        private System.Windows.Forms.ToolStripComboBox m_cbInterleaveMode;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolStripButton toolStripButtonSetup;
        private Lorvovia.Controls.ControlTAGroupBox m_gbConfig;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label labelScanRate;
        private System.Windows.Forms.Label m_lblOffsetY;
        private System.Windows.Forms.Label m_lblOffsetX;
        private System.Windows.Forms.Label m_lblResY;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label m_lblResX;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label23;
        private Lorvovia.Metric.DataTextBox m_tbAltScanRate;
        private System.Windows.Forms.Label labelAltScanRate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.CheckBox chkAsymScan;
        private System.Windows.Forms.Label label1;
        private Lorvovia.Controls.ControlTAGroupBox gbFFC;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private Lorvovia.Metric.DataTextBox tbFFCFrequency;
        private Lorvovia.Metric.DataTextBox tbFFCHopHeight;
        private System.Windows.Forms.Label m_lblFreqFFC;
        private System.Windows.Forms.Label m_lblHeightFFC;
        private System.Windows.Forms.ComboBox cbFFCShape;
        private System.Windows.Forms.CheckBox chkFFCFBRelative;
        private System.Windows.Forms.Label m_lblDelayFFC;
        private Lorvovia.Metric.DataTextBox tbFFCDelay;
        private System.Windows.Forms.Label m_lblIntegFFC;
        private Lorvovia.Metric.DataTextBox tbFFCIntegTime;
        private Lorvovia.Controls.ControlTAGroupBox gbKPFM;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private Lorvovia.Metric.DataTextBox tbKPFMFrequency;
        private Lorvovia.Metric.DataTextBox tbKPFMDriveAmplitude;
        private System.Windows.Forms.Label m_lblFreqKPFM;
        private Lorvovia.Metric.DataTextBox tbKPFMPGain;
        private System.Windows.Forms.Label m_lblStrength;
        private Lorvovia.Metric.DataTextBox tbKPFMSampleBias;
        private Lorvovia.Metric.DataTextBox tbKPFMIGain;
        private System.Windows.Forms.Label m_lblSampleBias;
        private System.Windows.Forms.Label m_lblIGainKPFM;
        private System.Windows.Forms.Label m_lblPGainKPFM;
        private System.Windows.Forms.Label m_lblTapFreq;
        private System.Windows.Forms.CheckBox chkKPFMUseTapFreq;
        private System.Windows.Forms.Label m_lblDetectionFrequencyInfo;
        private System.Windows.Forms.Label m_lblThetaOffset;
        private Lorvovia.Metric.DataTextBox tbKPFMPhaseOffset;
        private System.Windows.Forms.ToolStripSeparator m_toolStripSeparator6;
        private System.Windows.Forms.ToolStripComboBox m_cbLockin2FreqMode;

        #endregion Designer controls
    }
}
