/*
 * Edits the scan geometry and rates for the realtime AFM and drives scanning through the director
 * passed to LoadRTDirector. LoadRTEvents then subscribes to hardware, enable/disable, scan
 * start/stop and scanbox events. Edits to a field run its ValueUpdated handler, which keeps the
 * rotated scan box inside the offset range. The handler then calls UpdateScanParameters, which
 * compares a fresh ImagingParms snapshot with m_state, stops the scan, optionally resets it,
 * pushes the new geometry and restarts the scan if it was running. Toolbar buttons call the AFM
 * scan commands, and the AFM scan start/stop events toggle those buttons on the UI thread. The
 * registration and persistence entry points do nothing unless the hardware configuration is
 * Mirage, and registry values live under the Scan2 subkey.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using Microsoft.Win32;

using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Metric;
using Lorvovia.Stage;
using Lorvovia.Controls;

namespace AnalysisStudio.AFM
{
    public partial class ControlPanelScanSimple : ControlPanel, IRealtimeComponent, IRegistryPersistence
    {
        /// <summary>
        /// Set only by LoadRTDirector and stays null when IsValidControl is false, so every handler
        /// that dereferences it relies on LoadRTDirector having run first.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector;
        /// <summary>
        /// Set true by LoadRTDirector and cleared by the director's FinalizeInit event.
        /// </summary>
        private bool m_isInitializing = false;

        /// <summary>
        /// Starts true, so the first Scan click resets the scan and frames up. UpdateScanParameters
        /// sets it whenever the geometry differs from m_state, and it is cleared only after a
        /// frame-up has run against the new range.
        /// </summary>
        private bool m_scanRangeDirty = true;

        /// <summary>
        /// Shared by both offset handlers: while set, a re-entrant ValueUpdated caused by the
        /// handler's own correction of the offset is skipped.
        /// </summary>
        private bool m_supressUpdate = false;
        /// <summary>
        /// Set while the angle handler reverts an out-of-range angle, so a re-entrant call caused
        /// by that revert does not show the error message a second time.
        /// </summary>
        private bool m_adjustingScanAngle = false;

        /// <summary>
        /// True until the Load event. Every field handler and the split-rate checkbox handler
        /// return early while it is set, so values assigned before Load don't reach the AFM.
        /// </summary>
        private bool m_bLoading = true;

        /// <summary>
        /// True only when the hardware configuration's System is SystemConfig.Mirage; any other
        /// configuration hides the panel and skips event wiring and registry persistence.
        /// </summary>
        private bool IsValidControl
        {
            get
            {
                SystemConfig sysConfig = ConfigFile<ConfigFileHardware>.Config.System;
                if (sysConfig == SystemConfig.Mirage)
                {
                    return true;
                }

                return false;
            }
        }

        //  Asymmetric/Advanced scan view
        private bool IsAsymScan
        {
            get { return chkAsymScan.Checked; }
            set { chkAsymScan.Checked = value; }
        }
        private double ScanRate
        {
            get { return m_tbScanRate.Value; }
        }
        /// <summary>
        /// With the split-rate checkbox cleared, the retrace rate falls back to the trace rate, so
        /// both directions scan at one speed; the retrace box value is then ignored.
        /// </summary>
        private double RetraceScanRate
        {
            get
            {
                if (!IsAsymScan)
                {
                    return m_tbScanRate.Value;
                }
                else
                {
                    return m_tbAltScanRate.Value;
                }
            }
        }
        /// <summary>
        /// Value snapshot of the scan geometry used for change detection. Properties have private
        /// setters and change only through the constructors or Copy, so a stored snapshot changes
        /// only if Copy is called on it.
        /// </summary>
        private class ImagingParms : ICloneable, IEquatable<ImagingParms>
        {
            public double width { get; private set; }
            public double height { get; private set; }
            public int xRes { get; private set; }
            public int yRes { get; private set; }
            public double xOffset { get; private set; }
            public double yOffset { get; private set; }
            public double scanAngle { get; private set; }

            /// <summary>
            /// Bounds are centred on the offset and use the absolute half size, so a negative width
            /// gives the same range: width 10 and xOffset 2 give xMin -3 and xMax 7. Rotation is
            /// not applied here; ImagingBounds handles that.
            /// </summary>
            public double xMin { get { return xOffset - Math.Abs(width * 0.5); } }
            public double xMax { get { return xOffset + Math.Abs(width * 0.5); } }
            public double yMin { get { return yOffset - Math.Abs(height * 0.5); } }
            public double yMax { get { return yOffset + Math.Abs(height * 0.5); } }

            public ImagingParms() { }
            public ImagingParms(ImagingParms obj) : this() { Copy(obj); }
            public ImagingParms(double width, double height, int xRes, int yRes, double xOffset, double yOffset, double scanAngle) : this()
            {
                this.width = width;
                this.height = height;
                this.xRes = xRes;
                this.yRes = yRes;
                this.xOffset = xOffset;
                this.yOffset = yOffset;
                this.scanAngle = scanAngle;
            }

            public object Clone() { return new ImagingParms(this); }

            public void Copy(ImagingParms obj)
            {
                this.width = obj.width;
                this.height = obj.height;
                this.xRes = obj.xRes;
                this.yRes = obj.yRes;
                this.xOffset = obj.xOffset;
                this.yOffset = obj.yOffset;
                this.scanAngle = obj.scanAngle;
            }

            /// <summary>
            /// Compares every field with exact double equality, so any tiny numeric difference
            /// counts as a change and makes UpdateScanParameters push the geometry again.
            /// </summary>
            public bool Equals(ImagingParms obj)
            {
                if (obj == null)
                {
                    return false;
                }
                else if (object.ReferenceEquals(this, obj))
                {
                    return true;
                }
                else if (this.width.Equals(obj.width) && this.height.Equals(obj.height))
                {
                    if (this.xRes.Equals(obj.xRes) && this.yRes.Equals(obj.yRes))
                    {
                        if (this.xOffset.Equals(obj.xOffset) && this.yOffset.Equals(obj.yOffset))
                        {
                            return this.scanAngle.Equals(obj.scanAngle);
                        }
                    }
                }

                return false;
            }

            public override int GetHashCode()
            {
                // FNV-1 style mix using the FNV offset basis and prime: multiply then XOR each
                // field's hash. Wraparound in unchecked arithmetic is intended; it hashes the same
                // fields Equals compares.
                unchecked // Overflow is fine, just wrap
                {
                    int hash = (int)2166136261;
                    hash = (hash * 16777619) ^ this.width.GetHashCode();
                    hash = (hash * 16777619) ^ this.height.GetHashCode();
                    hash = (hash * 16777619) ^ this.xRes.GetHashCode();
                    hash = (hash * 16777619) ^ this.yRes.GetHashCode();
                    hash = (hash * 16777619) ^ this.xOffset.GetHashCode();
                    hash = (hash * 16777619) ^ this.yOffset.GetHashCode();
                    hash = (hash * 16777619) ^ this.scanAngle.GetHashCode();

                    return hash;
                }
            }

            public override bool Equals(object obj) { return this.Equals(obj as ImagingParms); }
        }
        /// <summary>
        /// Axis-aligned bounding box of the scan rectangle after rotation about its centre. The
        /// four corners are rotated and then offset, and their extremes are taken.
        /// </summary>
        private class ImagingBounds
        {
            public ImagingBounds(double xOffset, double yOffset, double width, double height, double scanAngle)
            {
                double halfWidth = width * 0.5;
                double halfHeight = height * 0.5;

                // The angle is negated before rotating. Example: width 10, height 4, angle 90
                // gives cos 0 and sin -1, so corner (-5,2) maps to (2,5). The box becomes MinX -2,
                // MaxX 2, MinY -5, MaxY 5, with the extents swapped.
                double radAngle = -scanAngle * Math.PI / 180.0;
                Func<double, double, double> rotX = (x, y) => { return x * Math.Cos(radAngle) - y * Math.Sin(radAngle); };
                Func<double, double, double> rotY = (x, y) => { return x * Math.Sin(radAngle) + y * Math.Cos(radAngle); };

                var boundsX = new System.Collections.Generic.List<double>();
                var boundsY = new System.Collections.Generic.List<double>();
                //  topLeft
                boundsX.Add(rotX(-halfWidth, halfHeight) + xOffset);
                boundsY.Add(rotY(-halfWidth, halfHeight) + yOffset);
                //  topRight
                boundsX.Add(rotX(halfWidth, halfHeight) + xOffset);
                boundsY.Add(rotY(halfWidth, halfHeight) + yOffset);
                //  bottomRight
                boundsX.Add(rotX(halfWidth, -halfHeight) + xOffset);
                boundsY.Add(rotY(halfWidth, -halfHeight) + yOffset);
                //  bottomLeft
                boundsX.Add(rotX(-halfWidth, -halfHeight) + xOffset);
                boundsY.Add(rotY(-halfWidth, -halfHeight) + yOffset);

                // Taking min and max over all four corners makes the result independent of corner
                // order and of the rotation's sign.
                MinX = boundsX.Min();
                MaxX = boundsX.Max();
                MinY = boundsY.Min();
                MaxY = boundsY.Max();
            }

            public double MinX { get; private set; }
            public double MaxX { get; private set; }
            public double MinY { get; private set; }
            public double MaxY { get; private set; }
        }

        /// <summary>
        /// Geometry last pushed to the AFM by UpdateScanParameters. It is compared against fresh
        /// snapshots and read by the offset and angle handlers to detect or undo changes.
        /// </summary>
        private ImagingParms m_state = new ImagingParms();

        private ImagingParms GetImagingParms()
        {
            // Size and offset come from ValueMicro, and resolution is rounded to the nearest
            // integer (127.6 becomes 128). The angle is stored negated, so code restoring the
            // textbox from m_state must negate it back.
            return new ImagingParms
                (
                    width:      m_tbWidth.ValueMicro,
                    height:     m_tbHeight.ValueMicro,
                    xRes:       Convert.ToInt32(Math.Round(m_tbResolutionX.Value)),
                    yRes:       Convert.ToInt32(Math.Round(m_tbResolutionY.Value)),
                    xOffset:    m_tbPositionOffsetX.ValueMicro,
                    yOffset:    m_tbPositionOffsetY.ValueMicro,
                    scanAngle:  -m_tbScanAngle.Value
                );
        }
        private ImagingBounds GetImagingBounds()
        {
            // Uses Value rather than ValueMicro for every field, and passes the angle un-negated;
            // ImagingBounds applies its own negation.
            return new ImagingBounds
                (
                    xOffset:    m_tbPositionOffsetX.Value, // Don't scale, bounds.x/y should be in m
                    yOffset:    m_tbPositionOffsetY.Value, // Don't scale, bounds.x/y should be in m
                    width:      m_tbWidth.Value, // Don't scale, bounds.width should be in m
                    height:     m_tbHeight.Value, // Don't scale, bounds.height should be in m
                    scanAngle:  m_tbScanAngle.Value
                );
        }
        /// <summary>
        /// Pushes the current field values to the AFM. reset additionally calls ScanReset before
        /// ScanUpdate. Callers are the field handlers, the hardware events and the Scan button,
        /// with reset driven by m_scanRangeDirty.
        /// </summary>
        private void UpdateScanParameters(bool reset)
        {
            if (DesignMode)
            {
                return;
            }

            var ip = GetImagingParms();
            // Only geometry is compared; scan rates are not part of ImagingParms and are pushed
            // separately through ScanSetRate.
            bool ipChanged = !ip.Equals(m_state);
            m_scanRangeDirty |= ipChanged;

            // A running scan is left alone when nothing in the geometry changed. When not
            // scanning, the update always goes through, even with identical values.
            if (rtDirector.AFM.IsScanning && !ipChanged)
            {
                return;
            }

            bool wasScanning = rtDirector.AFM.IsScanning;
            // The previous suppression state is captured so nested or outside suppression is
            // preserved; the finally block restores it even if ScanStop throws.
            bool origGlobalScanStopState = rtDirector.AFM.SuspendScanStopEvents;
            try
            {
                if (wasScanning)
                {
                    // Suppression is only turned on for a running scan, so this internal
                    // stop-and-restart does not raise the stop event that would flip the toolbar
                    // buttons to their stopped state.
                    rtDirector.AFM.SuspendScanStopEvents = true;
                }
                rtDirector.AFM.ScanStop();
            }
            finally
            {
                rtDirector.AFM.SuspendScanStopEvents = origGlobalScanStopState;
            }

            // The reset is applied after the stop and before the new geometry, so ScanUpdate acts
            // on a freshly reset scan.
            if (reset)
            {
                rtDirector.AFM.ScanReset();
            }

            // The AFM receives absolute min and max edges computed from centre and size, not
            // centre and size themselves; rates are included even though they are not part of the
            // change check.
            rtDirector.AFM.ScanUpdate
            (
                ScanRate,
                RetraceScanRate,
                ip.xRes,
                ip.yRes,
                ip.xMin,
                ip.xMax,
                ip.yMin,
                ip.yMax,
                ip.scanAngle
            );

            // Only a scan that was running is restarted, always from a frame-up, and a restarted
            // scan already uses the new range, so the dirty flag is cleared. When idle, the flag
            // stays set for the next Scan click.
            if (wasScanning)
            {
                rtDirector.AFM.ScanFrameUp();
                rtDirector.AFM.ScanStart();
                m_scanRangeDirty = false;
            }

            // Stored only after ScanUpdate returns. If the push throws, m_state keeps the old
            // geometry and the next call still sees a change.
            m_state = ip;
        }
        /// <summary>
        /// Called on every checkbox change, including during loading, so the label and retrace
        /// field stay in step with the checkbox even when nothing is sent to the AFM.
        /// </summary>
        private void UpdateScanRateControls()
        {
            labelAltScanRate.Visible = m_tbAltScanRate.Visible = IsAsymScan;
            labelScanRate.Text = IsAsymScan ? "Trace Rate" : "Scan Rate";
        }
        /// <summary>
        /// Tests a stage position against the unrotated-axis bounding box of the scan area, grown
        /// by margin on each side.
        /// </summary>
        private bool IsWithinScanbox(ScanPosition pos, double margin = 0)
        {
            // Bounds come from GetImagingBounds and are converted with DataValue.Convert from
            // Micro to Base prefix before the position is compared against them.
            ImagingBounds scanbox = GetImagingBounds();
            System.Drawing.RectangleF scanRect = new System.Drawing.RectangleF(
                new System.Drawing.PointF
                (
                    Convert.ToSingle(DataValue.Convert(scanbox.MinX, Prefix.Micro, Prefix.Base)),
                    Convert.ToSingle(DataValue.Convert(scanbox.MinY, Prefix.Micro, Prefix.Base))
                ),
                new System.Drawing.SizeF
                (
                    Convert.ToSingle(Math.Abs(DataValue.Convert(scanbox.MaxX - scanbox.MinX, Prefix.Micro, Prefix.Base))),
                    Convert.ToSingle(Math.Abs(DataValue.Convert(scanbox.MaxY - scanbox.MinY, Prefix.Micro, Prefix.Base)))
                )
            );

            float clickRadius = Convert.ToSingle(margin);
            // Inflate grows every side by the margin, so a box from 0 to 10 with margin 7 accepts
            // X from -7 to 17.
            scanRect.Inflate(new System.Drawing.SizeF(clickRadius, clickRadius));
            // Y is tested against the smaller and larger of Top and Bottom, so the check holds
            // whichever way the rectangle's vertical extent is oriented.
            return
                scanRect.Left <= pos.X && scanRect.Right >= pos.X &&
                Math.Min(scanRect.Top, scanRect.Bottom) <= pos.Y && Math.Max(scanRect.Top, scanRect.Bottom) >= pos.Y;
        }

        #region Realtime Component Interface Implemetentation

        /// <summary>
        /// Must run before LoadRTEvents and before any handler, since they all use rtDirector. On
        /// non-Mirage systems the panel is hidden and rtDirector stays unset.
        /// </summary>
        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            if (!IsValidControl)
            {
                Visible = false;
                return;
            }

            m_isInitializing = true;

            this.rtDirector = rtDirector;

            UpdateScanRateControls();
        }

        /// <summary>
        /// Each subscription here has a matching removal in UnloadRTEvents; a handler added to one
        /// list must be added to the other.
        /// </summary>
        public void LoadRTEvents()
        {
            if (!IsValidControl)
            {
                return;
            }

            rtDirector.AFM.InitializeHardware += AFM_InitializeHardware;
            rtDirector.AFM.UpdateHardware += AFM_UpdateHardware;

            rtDirector.AFM.EnableControls += AFM_EnableControls;
            rtDirector.AFM.DisableControls += AFM_DisableControls;

            rtDirector.AFM.ScanPreStartEvent += AFM_ScanPreStartEvent;
            rtDirector.AFM.ScanStartEvent += AFM_ScanStartEvent;
            rtDirector.AFM.ScanStopEvent += AFM_ScanStopEvent;
            rtDirector.AFM.RequestScanStart += AFM_RequestScanStart;
            rtDirector.AFM.ScanboxChanged += AFM_ScanboxChanged;

            rtDirector.NanoIR.IRLaserStopped += NanoIR_IRLaserStopped;

            rtDirector.FinalizeInit += rtDirector_FinalizeInit;
        }

        /// <summary>
        /// Mirrors LoadRTEvents exactly, removing the same handlers from the same events.
        /// </summary>
        public void UnloadRTEvents()
        {
            if (!IsValidControl)
            {
                return;
            }

            rtDirector.AFM.InitializeHardware -= AFM_InitializeHardware;
            rtDirector.AFM.UpdateHardware -= AFM_UpdateHardware;

            rtDirector.AFM.EnableControls -= AFM_EnableControls;
            rtDirector.AFM.DisableControls -= AFM_DisableControls;

            rtDirector.AFM.ScanPreStartEvent -= AFM_ScanPreStartEvent;
            rtDirector.AFM.ScanStartEvent -= AFM_ScanStartEvent;
            rtDirector.AFM.ScanStopEvent -= AFM_ScanStopEvent;
            rtDirector.AFM.RequestScanStart -= AFM_RequestScanStart;
            rtDirector.AFM.ScanboxChanged -= AFM_ScanboxChanged;

            rtDirector.NanoIR.IRLaserStopped -= NanoIR_IRLaserStopped;

            rtDirector.FinalizeInit -= rtDirector_FinalizeInit;
        }

        #endregion

        #region Registry Persistence Interface Implementation
        /// <summary>
        /// Saves Value, not ValueMicro, for every field, the same property RegistryRestoreState
        /// assigns, so a save and restore round-trip keeps the stored numbers consistent.
        /// </summary>
        public void RegistrySaveState()
        {
            try
            {
                if (!IsValidControl)
                {
                    return;
                }

                // CreateSubKey opens the key if it exists or creates it, so saving works on first
                // run.
                using (RegistryKey rKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Scan2"))
                {
                    Program.RegSet(rKey, "ScanRate", m_tbScanRate.Value);
                    Program.RegSet(rKey, "AltScanRate", m_tbAltScanRate.Value);
                    Program.RegSet(rKey, "UseAltRetrace", IsAsymScan);
                    Program.RegSet(rKey, "Width", m_tbWidth.Value);
                    Program.RegSet(rKey, "Height", m_tbHeight.Value);
                    Program.RegSet(rKey, "ResolutionX", m_tbResolutionX.Value);
                    Program.RegSet(rKey, "ResolutionY", m_tbResolutionY.Value);
                    Program.RegSet(rKey, "OffsetX", m_tbPositionOffsetX.Value);
                    Program.RegSet(rKey, "OffsetY", m_tbPositionOffsetY.Value);
                    Program.RegSet(rKey, "ScanAngle", m_tbScanAngle.Value);
                }
            }
            catch (Exception ex)
            {
                //  This is non-critical functionality, but the error should be reported
                Program.ShowErrorMessage(ex, "Error Saving State");
            }
        }

        /// <summary>
        /// Restores each field from the Scan2 key, using the listed defaults when a value is
        /// absent. Failures are reported but not rethrown.
        /// </summary>
        public void RegistryRestoreState()
        {
            try
            {
                if (!IsValidControl)
                {
                    return;
                }

                using (RegistryKey rKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Scan2"))
                {
                    // Defaults used when the key has no entry: rates 1, width and height 10,
                    // resolution 600 by 200, offsets and angle 0.
                    m_tbScanRate.Value = Program.RegGetDouble(rKey, "ScanRate", 1);
                    m_tbAltScanRate.Value = Program.RegGetDouble(rKey, "AltScanRate", 1);
                    // The current checkbox state is the default, so a missing entry leaves it
                    // unchanged. Changing Checked raises CheckedChanged, which refreshes the rate
                    // labels.
                    IsAsymScan = Program.RegGetBool(rKey, "UseAltRetrace", IsAsymScan);
                    m_tbWidth.Value = Program.RegGetDouble(rKey, "Width", 10);
                    m_tbHeight.Value = Program.RegGetDouble(rKey, "Height", 10);
                    m_tbResolutionX.Value = Program.RegGetDouble(rKey, "ResolutionX", 600);
                    m_tbResolutionY.Value = Program.RegGetDouble(rKey, "ResolutionY", 200);
                    m_tbPositionOffsetX.Value = Program.RegGetDouble(rKey, "OffsetX", 0);
                    m_tbPositionOffsetY.Value = Program.RegGetDouble(rKey, "OffsetY", 0);
                    m_tbScanAngle.Value = Program.RegGetDouble(rKey, "ScanAngle", 0);
                }
            }
            catch (Exception ex)
            {
                //  This is non-critical functionality, but the error should be reported
                Program.ShowErrorMessage(ex, "Error Restoring State");
            }
        }
        #endregion


        /// <summary>
        /// Designer code only wires the Click, CheckedChanged and Load handlers; the DataTextBox
        /// ValueUpdated handlers are attached here after InitializeComponent has created the boxes.
        /// </summary>
        public ControlPanelScanSimple()
        {
            InitializeComponent();
            this.VisibleChanged += ControlPanelScanSimple_VisibleChanged;
            this.EnabledChanged += ControlPanelScanSimple_EnabledChanged;

            m_tbScanRate.ValueUpdated += m_tbScanRate_ValueUpdated;
            m_tbAltScanRate.ValueUpdated += m_tbAltScanRate_ValueUpdate;
            m_tbWidth.ValueUpdated += m_tbWidth_ValueUpdated;
            m_tbHeight.ValueUpdated += m_tbHeight_ValueUpdated;
            m_tbResolutionX.ValueUpdated += m_tbResolutionX_ValueUpdated;
            m_tbResolutionY.ValueUpdated += m_tbResolutionY_ValueUpdated;
            m_tbPositionOffsetX.ValueUpdated += m_tbPositionOffsetX_ValueUpdated;
            m_tbPositionOffsetY.ValueUpdated += m_tbPositionOffsetY_ValueUpdated;
            m_tbScanAngle.ValueUpdated += m_tbScanAngle_ValueUpdated;
        }

        private void ControlPanelScanSimple_Load(object sender, EventArgs e)
        {
            // From here on, field edits and checkbox changes are forwarded to the AFM.
            m_bLoading = false;
        }

        #region Form Control Event Handlers
        private void ControlPanelScanSimple_VisibleChanged(object sender, EventArgs e)
        {
        }
        private void ControlPanelScanSimple_EnabledChanged(object sender, EventArgs e)
        {
        }
        #endregion Form Control Event Handlers

        #region rtDirector Event Handlers
        /// <summary>
        /// Ends the initialization window opened in LoadRTDirector; any failure is wrapped with the
        /// panel's context.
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
        /// Fits the editable ranges to the controller's scan range when a scan stage is present:
        /// width and height are capped by the range span, and the offsets by the range's min and
        /// max. Each value is converted with DataValue.Convert from Base to Micro prefix.
        /// </summary>
        private void AFM_InitializeHardware()
        {
            if (rtDirector.AFM.Hardware.HasScanStage)
            {
                Range scanRangeX = rtDirector.AFM.Controller.ScanRangeX;
                Range scanRangeY = rtDirector.AFM.Controller.ScanRangeY;

                var halfWidthRange = DataValue.Convert(scanRangeX.Span, Prefix.Base, Prefix.Micro);
                var halfHeightRange = DataValue.Convert(scanRangeY.Span, Prefix.Base, Prefix.Micro);
                m_tbWidth.RangeMax = halfWidthRange;
                m_tbHeight.RangeMax = halfHeightRange;

                var minXRange = DataValue.Convert(scanRangeX.Min, Prefix.Base, Prefix.Micro);
                var maxXRange = DataValue.Convert(scanRangeX.Max, Prefix.Base, Prefix.Micro);
                var minYRange = DataValue.Convert(scanRangeY.Min, Prefix.Base, Prefix.Micro);
                var maxYRange = DataValue.Convert(scanRangeY.Max, Prefix.Base, Prefix.Micro);
                m_tbPositionOffsetX.RangeMin = minXRange;
                m_tbPositionOffsetX.RangeMax = maxXRange;
                m_tbPositionOffsetY.RangeMin = minYRange;
                m_tbPositionOffsetY.RangeMax = maxYRange;

                // Geometry is pushed without a reset; the dirty flag is then forced on so the next
                // Scan click still resets and frames up against the new limits.
                UpdateScanParameters(false);
                m_scanRangeDirty = true;

                //  Move probe to center of new scan range
                if (SystemConfig.Mirage != ConfigFile<ConfigFileHardware>.Config.System)
                {
                    // Moves the probe to the current offset centre, then blocks the calling thread
                    // for 500 ms before the handler returns.
                    rtDirector.AFM.ScanMove(m_tbPositionOffsetX.ValueMicro, m_tbPositionOffsetY.ValueMicro, 100);
                    System.Threading.Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        /// Unlike hardware initialization, this pushes the geometry with a reset and does not
        /// change the field ranges.
        /// </summary>
        private void AFM_UpdateHardware()
        {
            UpdateScanParameters(true);

            //  Move probe to center of new scan range
            if (SystemConfig.Mirage != ConfigFile<ConfigFileHardware>.Config.System)
            {
                rtDirector.AFM.ScanMove(m_tbPositionOffsetX.ValueMicro, m_tbPositionOffsetY.ValueMicro, 100);
                System.Threading.Thread.Sleep(500);
            }
        }

        /// <summary>
        /// The configuration group and toolbar are enabled and disabled together; both start
        /// disabled in the designer until this event fires.
        /// </summary>
        private void AFM_EnableControls()
        {
            m_gbConfig.Enabled = m_toolStrip.Enabled = true;
        }

        private void AFM_DisableControls(object sender, DisableControlsEventArgs e)
        {
            m_gbConfig.Enabled = m_toolStrip.Enabled = false;
        }

        private void AFM_ScanPreStartEvent()
        {
        }

        /// <summary>
        /// Sets the toolbar to its scanning state: Scan and Scan At Location are disabled, while
        /// Stop and the four direction and frame buttons are enabled.
        /// </summary>
        private void AFM_ScanStartEvent()
        {
            try
            {
                // Events that arrive before the AFM reports itself initialized are ignored.
                if (!rtDirector.AFM.IsInitialized())
                {
                    return;
                }
                Action del_AFM_ScanStartEvent = new Action(() =>
                    {
                        m_toolStripButtonScan.Enabled = m_toolStripButtonScanAtLocation.Enabled = false;
                        m_toolStripButtonStop.Enabled = m_toolStripButtonFrameUp.Enabled = m_toolStripButtonScanUp.Enabled = m_toolStripButtonScanDown.Enabled = m_toolStripButtonFrameDown.Enabled = true;
                    }
                );

                // BeginInvoke posts the change to the UI thread without waiting, so the AFM thread
                // raising the event is not blocked by the UI.
                if (InvokeRequired)
                {
                    BeginInvoke(del_AFM_ScanStartEvent);
                }
                else
                {
                    del_AFM_ScanStartEvent.Invoke();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Scan control panel error processing AFM.ScanStart event.", ex);
            }
        }

        /// <summary>
        /// Exact inverse of the start handler, returning the toolbar to its idle state.
        /// </summary>
        private void AFM_ScanStopEvent()
        {
            try
            {
                if (!rtDirector.AFM.IsInitialized())
                {
                    return;
                }

                // Re-posts this same handler onto the UI thread and returns; the posted call
                // passes InvokeRequired and applies the button changes.
                if (InvokeRequired)
                {
                    BeginInvoke(new Action(AFM_ScanStopEvent));
                    return;
                }

                m_toolStripButtonScan.Enabled = m_toolStripButtonScanAtLocation.Enabled = true;
                m_toolStripButtonStop.Enabled = m_toolStripButtonFrameUp.Enabled = m_toolStripButtonScanUp.Enabled = m_toolStripButtonScanDown.Enabled = m_toolStripButtonFrameDown.Enabled = false;
            }
            catch (Exception ex)
            {
                throw new Exception("Scan control panel error processing AFM.ScanStop event.", ex);
            }
        }

        /// <summary>
        /// Lets other code ask this panel to start a scan. The request is marshalled to the UI
        /// thread and then routed through the Scan button's click handler.
        /// </summary>
        private void AFM_RequestScanStart(bool reset)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(AFM_RequestScanStart), reset);
                return;
            }

            // Starts only when the Scan button is enabled, meaning no scan is running, unless
            // reset forces it. The non-short-circuit | is equivalent here, since both operands are
            // plain bools.
            if (m_toolStripButtonScan.Enabled | reset)
            {
                // A forced reset marks the range dirty, so the Scan click resets the scan and
                // frames up before starting.
                m_scanRangeDirty |= reset;
                m_toolStripButtonScan_Click(null, null);
            }
        }

        /// <summary>
        /// Applies a box drawn elsewhere, given by two opposite corners, to the size and offset
        /// fields through ValueMicro.
        /// </summary>
        private void AFM_ScanboxChanged(Lorvovia.Plot.PlotVertex start, Lorvovia.Plot.PlotVertex end)
        {
            try
            {
                // Centre is the midpoint of the corners; for start (2,8) and end (6,4) it is
                // (4,6), and width and height are both 4.
                var center = new Lorvovia.Plot.PlotVertex((end.x + start.x) * 0.5f, (end.y + start.y) * 0.5f, 0);

                m_tbWidth.ValueMicro = Math.Abs((double)start.x - (double)end.x);
                m_tbHeight.ValueMicro = Math.Abs((double)start.y - (double)end.y);
                m_tbPositionOffsetX.ValueMicro = center.x;
                m_tbPositionOffsetY.ValueMicro = center.y;
            }
            catch (Exception ex)
            {
                throw new Exception("Scan control panel error processing the AFM.ScanboxChanged event.", ex);
            }
        }

        /// <summary>
        /// Stops a running scan when the IR laser stops. The null and initialization checks let
        /// this run safely during startup or shutdown; errors are shown rather than thrown.
        /// </summary>
        private void NanoIR_IRLaserStopped()
        {
            try
            {
                if (rtDirector != null && rtDirector.IsInitialized() && rtDirector.AFM != null)
                {
                    if (rtDirector.AFM.IsScanning)
                    {
                        rtDirector.AFM.ScanStop();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Scan Stop Error");
            }
        }
        #endregion

        #region Scanning Buttons
        /// <summary>
        /// Starts a scan. On Mirage it first recentres on the probe if the probe lies outside the
        /// scan box, then pushes the geometry, resetting and framing up when the range is dirty.
        /// </summary>
        private void m_toolStripButtonScan_Click(object sender, EventArgs e)
        {
            try
            {
                var mirage = rtDirector.NanoIR.IsMirage;
                if (mirage)
                {
                    var pos = rtDirector.AFM.Controller.Position;
                    // The 7 is passed as the margin, so the probe counts as inside when it lies
                    // within that distance beyond any edge of the box.
                    if (!IsWithinScanbox(pos, 7))
                    {
                        m_scanRangeDirty = true;
                        m_tbPositionOffsetX.ValueMicro = pos.X;
                        m_tbPositionOffsetX.UpdateValue();
                        m_tbPositionOffsetY.ValueMicro = pos.Y;
                        m_tbPositionOffsetY.UpdateValue();
                    }
                }

                // A reset is requested only when the range changed since the last frame-up. If a
                // scan is already running with changed geometry, UpdateScanParameters itself
                // restarts it.
                UpdateScanParameters(m_scanRangeDirty);
                // FrameUp runs after ScanUpdate, so it uses the range just pushed; clearing the
                // flag afterwards keeps later clicks from resetting an unchanged range.
                if (m_scanRangeDirty)
                {
                    m_toolStripButtonFrameUp_Click(sender, e);
                    m_scanRangeDirty = false;
                }

                // Called even when UpdateScanParameters already restarted a running scan.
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
        /// Centres the scan range on the probe's current scan location, forces the range dirty and
        /// then starts through the normal Scan path, so a reset and frame-up always happen.
        /// </summary>
        private void m_toolStripButtonScanAtLocation_Click(object sender, EventArgs e)
        {
            try
            {
                m_scanRangeDirty = true;
                m_tbPositionOffsetX.ValueMicro = rtDirector.AFM.MeterScanXLoc;
                m_tbPositionOffsetX.UpdateValue();
                m_tbPositionOffsetY.ValueMicro = rtDirector.AFM.MeterScanYLoc;
                m_tbPositionOffsetY.UpdateValue();
                m_toolStripButtonScan_Click(sender, e);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Scan Error");
            }
        }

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
        #endregion

        #region Scan Configuration Field Event Handlers
        /// <summary>
        /// Toggles between one shared rate and separate trace and retrace rates, then sends the
        /// resulting pair to the AFM.
        /// </summary>
        private void chkAsymScan_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs before the loading check, so the label and retrace visibility follow the
                // checkbox even during loading.
                UpdateScanRateControls();

                if (m_bLoading || DesignMode)
                    return;

                // The rate change is sent on a thread-pool thread so the UI stays responsive.
                // Errors inside the work item are reported from that thread and do not reach the
                // outer catch.
                if (!System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback((s) =>
                {
                    try { rtDirector.AFM.ScanSetRate(ScanRate, RetraceScanRate); }
                    catch (Exception ex2) { Program.ShowErrorMessage(ex2, "Scan Rate Error"); }
                })))
                {
                    // QueueUserWorkItem returns false when the work item could not be queued; the
                    // exception turns that into a reported error.
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Scan Rate Error");
            }
        }

        /// <summary>
        /// Sends both rates on every trace-rate edit; in single-rate mode RetraceScanRate returns
        /// this same value.
        /// </summary>
        private void m_tbScanRate_ValueUpdated()
        {
            if (m_bLoading || DesignMode)
                return;

            try
            {
                rtDirector.AFM.ScanSetRate(ScanRate, RetraceScanRate);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        private void m_tbAltScanRate_ValueUpdate()
        {
            if (m_bLoading || DesignMode)
                return;

            try
            {
                // In single-rate mode the retrace field is not used, so editing it does not change
                // what the AFM receives.
                if (IsAsymScan)
                {
                    rtDirector.AFM.ScanSetRate(ScanRate, RetraceScanRate);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        private void m_tbWidth_ValueUpdated()
        {
            if (m_bLoading || DesignMode)
                return;

            try
            {
                //  Check new scanbox, usually rotated via scan angle being modified
                //  If the bounds are outside the box...
                var bounds = GetImagingBounds();
                // Edges may overshoot the offset range by up to 1 nm before the width is shrunk,
                // which keeps rounding noise from triggering a clamp.
                const double thresholdInMeters = 1e-9; //  1 nanometer
                // Any one of the four bounding-box edges lying outside the offset range triggers
                // the width clamp.
                if (((m_tbPositionOffsetX.RangeMin - bounds.MinX) > thresholdInMeters) ||
                    ((bounds.MaxX - m_tbPositionOffsetX.RangeMax) > thresholdInMeters) ||
                    ((m_tbPositionOffsetY.RangeMin - bounds.MinY) > thresholdInMeters) ||
                    ((bounds.MaxY - m_tbPositionOffsetY.RangeMax) > thresholdInMeters))
                {
                    //  Compute limits for width
                    double limitMinX = m_tbPositionOffsetX.RangeMin;
                    double limitMaxX = m_tbPositionOffsetX.RangeMax;
                    double limitMinY = m_tbPositionOffsetY.RangeMin;
                    double limitMaxY = m_tbPositionOffsetY.RangeMax;

                    // Each candidate solves, for one corner and one limit, the width at which the
                    // rotated corner lands exactly on that limit; the smallest candidate wins. The
                    // absolute values make sign combinations safe to try together.
                    double radAngle = -m_tbScanAngle.Value * Math.PI / 180.0;
                    double cntrX = m_tbPositionOffsetX.Value;
                    double cntrY = m_tbPositionOffsetY.Value;
                    double sinAngle = Math.Sin(radAngle);
                    double cosAngle = Math.Cos(radAngle);
                    double width = Math.Abs(m_tbWidth.Value);
                    double height = Math.Abs(m_tbHeight.Value);

                    // At angle 0 only this block runs, since sin(0) is exactly 0. Example: X range
                    // -50 to 50, centre 30, width 50 gives candidates 160 and 40, so the width
                    // becomes 40.
                    if (0 != cosAngle)
                    {
                        width = Math.Min(width, Math.Abs(2.0 * (cntrX - limitMinX - (0.5 * height * sinAngle)) / cosAngle));
                        width = Math.Min(width, Math.Abs(2.0 * (limitMinX - cntrX + (0.5 * height * sinAngle)) / cosAngle));
                        width = Math.Min(width, Math.Abs(2.0 * (cntrX - limitMinX + (0.5 * height * sinAngle)) / cosAngle));
                        width = Math.Min(width, Math.Abs(2.0 * (limitMinX - cntrX - (0.5 * height * sinAngle)) / cosAngle));
                        width = Math.Min(width, Math.Abs(2.0 * (cntrX - limitMaxX - (0.5 * height * sinAngle)) / cosAngle));
                        width = Math.Min(width, Math.Abs(2.0 * (limitMaxX - cntrX + (0.5 * height * sinAngle)) / cosAngle));
                        width = Math.Min(width, Math.Abs(2.0 * (cntrX - limitMaxX + (0.5 * height * sinAngle)) / cosAngle));
                        width = Math.Min(width, Math.Abs(2.0 * (limitMaxX - cntrX - (0.5 * height * sinAngle)) / cosAngle));
                    }
                    // The zero checks only avoid dividing by exactly zero; a near-zero divisor, as
                    // cos at 90 degrees, yields a huge candidate that Math.Min ignores.
                    if (0 != sinAngle)
                    {
                        width = Math.Min(width, Math.Abs(2.0 * (cntrY - limitMinY + (0.5 * height * cosAngle)) / sinAngle));
                        width = Math.Min(width, Math.Abs(2.0 * (limitMinY - cntrY - (0.5 * height * cosAngle)) / sinAngle));
                        width = Math.Min(width, Math.Abs(2.0 * (cntrY - limitMinY - (0.5 * height * cosAngle)) / sinAngle));
                        width = Math.Min(width, Math.Abs(2.0 * (limitMinY - cntrY + (0.5 * height * cosAngle)) / sinAngle));
                        width = Math.Min(width, Math.Abs(2.0 * (cntrY - limitMaxY + (0.5 * height * cosAngle)) / sinAngle));
                        width = Math.Min(width, Math.Abs(2.0 * (limitMaxY - cntrY - (0.5 * height * cosAngle)) / sinAngle));
                        width = Math.Min(width, Math.Abs(2.0 * (cntrY - limitMaxY - (0.5 * height * cosAngle)) / sinAngle));
                        width = Math.Min(width, Math.Abs(2.0 * (limitMaxY - cntrY + (0.5 * height * cosAngle)) / sinAngle));
                    }

                    // Only the width is clamped; height, offset and angle keep their values.
                    m_tbWidth.Value = width;
                }

                // Runs whether or not a clamp happened, with a reset since the scan size changed.
                UpdateScanParameters(true);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        /// <summary>
        /// Same clamp as the width handler with the roles swapped: the height candidates divide by
        /// sin for the X limits and by cos for the Y limits, matching how height projects onto each
        /// axis.
        /// </summary>
        private void m_tbHeight_ValueUpdated()
        {
            if (m_bLoading || DesignMode)
                return;

            try
            {
                //  Check new scanbox, usually rotated via scan angle being modified
                //  If the bounds are outside the box...
                var bounds = GetImagingBounds();
                const double thresholdInMeters = 1e-9; //  1 nanometer
                if (((m_tbPositionOffsetX.RangeMin - bounds.MinX) > thresholdInMeters) ||
                    ((bounds.MaxX - m_tbPositionOffsetX.RangeMax) > thresholdInMeters) ||
                    ((m_tbPositionOffsetY.RangeMin - bounds.MinY) > thresholdInMeters) ||
                    ((bounds.MaxY - m_tbPositionOffsetY.RangeMax) > thresholdInMeters))
                {
                    //  Compute limits for height
                    double limitMinX = m_tbPositionOffsetX.RangeMin;
                    double limitMaxX = m_tbPositionOffsetX.RangeMax;
                    double limitMinY = m_tbPositionOffsetY.RangeMin;
                    double limitMaxY = m_tbPositionOffsetY.RangeMax;

                    double radAngle = -m_tbScanAngle.Value * Math.PI / 180.0;
                    double cntrX = m_tbPositionOffsetX.Value;
                    double cntrY = m_tbPositionOffsetY.Value;
                    double sinAngle = Math.Sin(radAngle);
                    double cosAngle = Math.Cos(radAngle);
                    double width = Math.Abs(m_tbWidth.Value);
                    double height = Math.Abs(m_tbHeight.Value);

                    // At angle 0 this block is skipped, and the Y-limit block alone caps the
                    // height at twice the distance from the centre to the nearer Y limit.
                    if (0 != sinAngle)
                    {
                        height = Math.Min(height, Math.Abs(2.0 * (cntrX - limitMinX - (0.5 * width * cosAngle)) / sinAngle));
                        height = Math.Min(height, Math.Abs(2.0 * (limitMinX - cntrX + (0.5 * width * cosAngle)) / sinAngle));
                        height = Math.Min(height, Math.Abs(2.0 * (cntrX - limitMinX + (0.5 * width * cosAngle)) / sinAngle));
                        height = Math.Min(height, Math.Abs(2.0 * (limitMinX - cntrX - (0.5 * width * cosAngle)) / sinAngle));
                        height = Math.Min(height, Math.Abs(2.0 * (cntrX - limitMaxX - (0.5 * width * cosAngle)) / sinAngle));
                        height = Math.Min(height, Math.Abs(2.0 * (limitMaxX - cntrX + (0.5 * width * cosAngle)) / sinAngle));
                        height = Math.Min(height, Math.Abs(2.0 * (cntrX - limitMaxX + (0.5 * width * cosAngle)) / sinAngle));
                        height = Math.Min(height, Math.Abs(2.0 * (limitMaxX - cntrX - (0.5 * width * cosAngle)) / sinAngle));
                    }
                    if (0 != cosAngle)
                    {
                        height = Math.Min(height, Math.Abs(2.0 * (limitMinY - cntrY + (0.5 * width * sinAngle)) / cosAngle));
                        height = Math.Min(height, Math.Abs(2.0 * (limitMinY - cntrY - (0.5 * width * sinAngle)) / cosAngle));
                        height = Math.Min(height, Math.Abs(2.0 * (cntrY - limitMinY - (0.5 * width * sinAngle)) / cosAngle));
                        height = Math.Min(height, Math.Abs(2.0 * (cntrY - limitMinY + (0.5 * width * sinAngle)) / cosAngle));
                        height = Math.Min(height, Math.Abs(2.0 * (limitMaxY - cntrY + (0.5 * width * sinAngle)) / cosAngle));
                        height = Math.Min(height, Math.Abs(2.0 * (limitMaxY - cntrY - (0.5 * width * sinAngle)) / cosAngle));
                        height = Math.Min(height, Math.Abs(2.0 * (cntrY - limitMaxY - (0.5 * width * sinAngle)) / cosAngle));
                        height = Math.Min(height, Math.Abs(2.0 * (cntrY - limitMaxY + (0.5 * width * sinAngle)) / cosAngle));
                    }

                    m_tbHeight.Value = height;
                }

                UpdateScanParameters(true);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        /// <summary>
        /// Resolution changes need no range check; they push the geometry with a reset.
        /// </summary>
        private void m_tbResolutionX_ValueUpdated()
        {
            if (m_bLoading || DesignMode)
                return;

            try
            {
                UpdateScanParameters(true);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }

        }
        private void m_tbResolutionY_ValueUpdated()
        {
            if (m_bLoading || DesignMode)
                return;

            try
            {
                UpdateScanParameters(true);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        /// <summary>
        /// When the box would leave the X range, shifts the X offset back so the box touches the
        /// limit, then pushes the geometry.
        /// </summary>
        private void m_tbPositionOffsetX_ValueUpdated()
        {
            if (m_bLoading || DesignMode)
                return;

            try
            {
                // Skips values equal to the last pushed offset and re-entrant calls during this
                // handler's own correction. The comparison uses ValueMicro because m_state was
                // built from ValueMicro.
                if ((m_state.xOffset != m_tbPositionOffsetX.ValueMicro) && !m_supressUpdate)
                {
                    m_supressUpdate = true;
                    //  If the bounds are outside the range, shift the offset back inside
                    var bounds = GetImagingBounds();
                    // Only one side is corrected per call because of the else-if; if the box is
                    // wider than the range, only the minimum side is fixed.
                    if(bounds.MinX < m_tbPositionOffsetX.RangeMin)
                    {
                        // Subtracting the overshoot moves the edge onto the limit. Example: range
                        // -50 to 50, width 20, angle 0, offset 45 gives MaxX 55, so the offset
                        // becomes 40.
                        m_tbPositionOffsetX.Value -= (bounds.MinX - m_tbPositionOffsetX.RangeMin);
                    }
                    else if(bounds.MaxX > m_tbPositionOffsetX.RangeMax)
                    {
                        m_tbPositionOffsetX.Value -= (bounds.MaxX - m_tbPositionOffsetX.RangeMax);
                    }

                    UpdateScanParameters(true);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
            finally
            {
                // Cleared in finally so an exception during the correction cannot leave later
                // offset edits ignored.
                m_supressUpdate = false;
            }
         }
        /// <summary>
        /// Y counterpart of the X offset handler, with the same guard, single-side correction and
        /// push.
        /// </summary>
        private void m_tbPositionOffsetY_ValueUpdated()
        {
            if (m_bLoading || DesignMode)
                return;

            try
            {
                if ((m_state.yOffset != m_tbPositionOffsetY.ValueMicro) && !m_supressUpdate)
                {
                    m_supressUpdate = true;
                    //  If the bounds are outside the range, shift the offset back inside
                    var bounds = GetImagingBounds();
                    if (bounds.MinY < m_tbPositionOffsetY.RangeMin)
                    {
                        m_tbPositionOffsetY.Value -= (bounds.MinY - m_tbPositionOffsetY.RangeMin);
                    }
                    else if (bounds.MaxY > m_tbPositionOffsetY.RangeMax)
                    {
                        m_tbPositionOffsetY.Value -= (bounds.MaxY - m_tbPositionOffsetY.RangeMax);
                    }

                    UpdateScanParameters(true);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
            finally
            {
                m_supressUpdate = false;
            }
        }
        /// <summary>
        /// Rejects an angle whose rotated box leaves the offset range by more than 1 nm, restoring
        /// the previous angle. Otherwise it pushes the new geometry with a reset.
        /// </summary>
        private void m_tbScanAngle_ValueUpdated()
        {
            if (m_bLoading || DesignMode)
                return;

            try
            {
                //  Check new scanbox, usually rotated via scan angle being modified
                //  If the bounds are outside the new box...
                var bounds = GetImagingBounds();
                const double thresholdInMeters = 1e-9; //  1 nanometer
                if (((m_tbPositionOffsetX.RangeMin - bounds.MinX) > thresholdInMeters) ||
                    ((bounds.MaxX - m_tbPositionOffsetX.RangeMax) > thresholdInMeters) ||
                    ((m_tbPositionOffsetY.RangeMin - bounds.MinY) > thresholdInMeters) ||
                    ((bounds.MaxY - m_tbPositionOffsetY.RangeMax) > thresholdInMeters))
                {
                    // The first out-of-range call shows the message and reverts. A re-entrant call
                    // caused by that revert finds the flag set and skips the message.
                    if (!m_adjustingScanAngle)
                    {
                        m_adjustingScanAngle = true;
                        // Focus moves to the parent before the message box is shown.
                        m_tbScanAngle.Parent.Focus();
                        Program.ShowErrorMessage("The requested scan angle puts the scan area out of range.\nMove the sample towards center of scan range before rotating.", "Invalid scan angle");
                        // m_state stores the negated angle, so negating it again restores the
                        // textbox value: a stored -30 puts 30 back.
                        m_tbScanAngle.Value = -m_state.scanAngle;
                    }
                    // Cleared after the revert so the next out-of-range entry by the user shows
                    // the message again.
                    m_adjustingScanAngle = false;
                }
                else
                {
                    // Only an accepted angle reaches the AFM, and it is pushed with a reset.
                    UpdateScanParameters(true);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }

        }
        #endregion Scan Configuration Field Event Handlers
    }
}
