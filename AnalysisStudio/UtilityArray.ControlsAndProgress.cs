/*
 * Connects the array-acquisition form to the realtime director and keeps its controls, step output
 * and progress display in step with the hardware. LoadRTManager stores the director, registers the
 * form and subscribes handlers on the parameter boxes, the array controller, thermal calibration,
 * AFM scan events, IR laser errors and the map, then starts a timer that tracks the tip.
 * UnloadRTManager detaches many of those handlers and runs once, from FormClosing or Disposed. The
 * other helpers set parameter visibility by acquisition mode, fill and scale the step channel,
 * save and restore its idle value, and size and advance the progress bar. They also recompute grid
 * and line spacing from the size and count boxes.
 */
using Lorvovia;
using Lorvovia.Metric;
using Lorvovia.Plot;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AnalysisStudio
{
    public partial class UtilityArray : Form
    {
        #region - Enums - Props

        /// <summary>
        /// Start and end of the step sweep, read from and written to the text boxes, so the boxes
        /// are the only storage.
        /// </summary>
        private double StepStart { get { return m_tbStepStart.Value; } set { m_tbStepStart.Value = value; } }
        private double StepEnd { get { return m_tbStepEnd.Value; } set { m_tbStepEnd.Value = value; } }
        /// <summary>
        /// Interpolates linearly from start to end over the repeats. For example, start 1, end 5,
        /// RepeatCount 5 and m_curStep 2 give 1 + 2 * 4 / 4 = 3. With fewer than two repeats there
        /// is no span, so the start value is used and no division by zero can occur.
        /// </summary>
        private double StepValue
        {
            get
            {
                if (RepeatCount >= 2)
                    return StepStart + m_curStep * (StepEnd - StepStart) / (RepeatCount - 1);
                else
                    return StepStart;
            }
        }

        #endregion

        /// <summary>
        /// Clicks on the map move the scan only while the cursor is in Navigate mode; z is not
        /// used. Errors are shown to the user and are not allowed to leave the event handler.
        /// </summary>
        private void m_map_LocationClicked(float x, float y, float z)
        {
            try
            {
                PlotCursorType type = m_map.CursorType;
                switch (type)
                {
                    case PlotCursorType.Navigate:
                        rtDirector.AFM.ScanMove(x, y);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception my)
            {
                Program.ShowErrorMessage(my, "Error", null, "m_map_LocationClicked");
            }
        }

        /// <summary>
        /// Removes the ruler at the index given by the map, then disables the cancel button once no
        /// rulers remain.
        /// </summary>
        private void m_map_RemovedRuler(int index)
        {
            m_map.RemoveRuler(index);
            if (m_map.GetRulerCount() == 0)
            {
                rulerCancelToolStripButton.Enabled = false;
            }
        }

        /// <summary>
        /// Enables the cancel button before the map creates the ruler, so it is usable as soon as a
        /// ruler exists.
        /// </summary>
        private void m_map_CreatedRuler()
        {
            rulerCancelToolStripButton.Enabled = true;
            m_map.CreateRuler();
        }

        // Timer for periodically updating tip location marker
        private void tipLocTimer_Tick(object sender, EventArgs e)
        {
            // Don't update location during scanning or raster
            if (rtDirector.AFM.IsInitialized() && !rtDirector.AFM.IsScanning)
            {
                m_afmTipMarker.Visible = true;
                // Reads TipLocation once and narrows both coordinates to float for the map marker.
                var position = TipLocation;
                m_map.MoveMarker(m_afmTipMarker, (float)position.x, (float)position.y);
            }
            else
            {
                m_afmTipMarker.Visible = false;
            }
        }

        /// <summary>
        /// Must be called before the form relies on the director, since every handler below uses
        /// rtDirector. Closing or disposing the form later calls UnloadRTManager through
        /// FormClosedOrDisposed.
        /// </summary>
        public void LoadRTManager(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;

            this.rtDirector.RegisterSystemComponent(this);

            this.FormClosing += new FormClosingEventHandler(FormClosedOrDisposed);
            this.Disposed += new EventHandler(this.FormClosedOrDisposed);

            // Fills the combo box before its SelectedIndexChanged handler is attached, so setting
            // index 0 during filling does not raise that handler here.
            InitRepeatControls();
            m_cbStepChannel.SelectedIndexChanged += new System.EventHandler(this.m_cbStepChannel_SelectedIndexChanged);

            m_tbRepeatCount.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbRepeatCount_ValueUpdated);

            // Size/spacing parameters
            m_tbWidth.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbWidth_ValueUpdated);
            m_tbHeight.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbHeight_ValueUpdated);

            m_tbRows.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbRows_ValueUpdated);
            m_tbColumns.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbColumns_ValueUpdated);

            m_tbHorzSpacing.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbHorzSpacing_ValueUpdated);
            m_tbVertSpacing.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbVertSpacing_ValueUpdated);

            m_tbLinePts.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbLinePts_ValueUpdated);
            m_tbLineSpacing.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbLineSpacing_ValueUpdated);

            m_tbMapZRange.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbMapZRange_ValueUpdated);
            m_tbMapContrast.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.MapContrast_ValueUpdated);
            m_tbMapOffset.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.MapOffset_ValueUpdated);

            // Controller events are wired only when arrayController implements IArrayController;
            // otherwise none of the six handlers are attached.
            var ac = arrayController as IArrayController;
            if (ac != null)
            {
                ac.ArrayComplete += this.arrayController_ArrayComplete;
                ac.ArrayNextScanRequest += this.arrayController_ArrayNextScanRequest;
                ac.ScanComplete += this.arrayController_ScanComplete;
                ac.AbortRequest += this.arrayController_AbortRequest;
                ac.EnableControls += this.arrayController_EnableControls;
                ac.DisableControls += this.arrayController_DisableControls;
            }

            // ThermalCal can be null and is skipped then. Once subscribed, the form is brought in
            // line with the current calibration by loading it or clearing it, because the events
            // only report later changes.
            if ((rtDirector.ThermalCal != null))
            {
                rtDirector.ThermalCal.CalibrationCleared += ThermalCal_CalibrationCleared;
                rtDirector.ThermalCal.CalibrationAccepted += ThermalCal_CalibrationAccepted;
                if (rtDirector.ThermalCal.IsCalibrationLoaded)
                    LoadCalibration();
                else
                    ClearCalibration();
            }

            rtDirector.AFM.ScanUpdateEvent += new AFM.ScanUpdateHandler(AFM_ScanUpdateEvent);
            rtDirector.AFM.ScanStartEvent += new AFM.ScanStartHandler(AFM_ScanStartEvent);
            rtDirector.AFM.ScanStopEvent += new AFM.ScanStopHandler(AFM_ScanStopEvent);

            rtDirector.NanoIR.IRLaserErrorDetected += NanoIR_IRLaserErrorDetected;

            // Rectangle selected on plot
            m_map.AreaSelected += new AreaSelectedHandler(m_map_AreaSelected);

            // Subscribe to line/point events
            m_map.LineSelected += new LineSelectedHandler(m_map_LineSelected);
            m_map.AddedTarget += new AddedTargetHandler(m_map_AddedTarget);

            // Subscribe to AFM location clicked
            m_map.LocationClicked += new LocationClickedHandler(this.m_map_LocationClicked);

            m_map.CreatedRuler += new CreateRulerHandler(this.m_map_CreatedRuler);
            m_map.RemovedRuler += new RemoveRulerHandler(this.m_map_RemovedRuler);

            // Set the index of the current point
            m_lvPoints.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.m_lvPoints_ItemSelectionChanged);

            // Updates the tip marker every 62 ms, about 16 times a second.
            tipLocTimer.Interval = 62;
            tipLocTimer.Tick += new EventHandler(tipLocTimer_Tick);
            tipLocTimer.Start();
        }

        /// <summary>
        /// Removing handlers built with new delegates works because delegate equality compares
        /// target and method. The director is unregistered first.
        /// </summary>
        public void UnloadRTManager()
        {
            rtDirector.UnregisterSystemComponent(this);

            m_tbWidth.ValueUpdated -= new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbWidth_ValueUpdated);
            m_tbHeight.ValueUpdated -= new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbHeight_ValueUpdated);

            m_tbRows.ValueUpdated -= new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbRows_ValueUpdated);
            m_tbColumns.ValueUpdated -= new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbColumns_ValueUpdated);

            m_tbHorzSpacing.ValueUpdated -= new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbHorzSpacing_ValueUpdated);
            m_tbVertSpacing.ValueUpdated -= new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbVertSpacing_ValueUpdated);

            m_tbMapZRange.ValueUpdated -= new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbMapZRange_ValueUpdated);

            m_tbMapContrast.ValueUpdated -= new Lorvovia.Metric.ValueUpdatedHandler(this.MapContrast_ValueUpdated);
            m_tbMapOffset.ValueUpdated -= new Lorvovia.Metric.ValueUpdatedHandler(this.MapOffset_ValueUpdated);

            var ac = arrayController as IArrayController;
            if (ac != null)
            {
                ac.ArrayComplete -= this.arrayController_ArrayComplete;
                ac.ArrayNextScanRequest -= this.arrayController_ArrayNextScanRequest;
                ac.ScanComplete -= this.arrayController_ScanComplete;
                ac.AbortRequest -= this.arrayController_AbortRequest;
                ac.EnableControls -= this.arrayController_EnableControls;
                ac.DisableControls -= this.arrayController_DisableControls;
            }

            if ((rtDirector.ThermalCal != null))
            {
                rtDirector.ThermalCal.CalibrationCleared -= ThermalCal_CalibrationCleared;
                rtDirector.ThermalCal.CalibrationAccepted -= ThermalCal_CalibrationAccepted;
            }

            rtDirector.AFM.ScanUpdateEvent -= new AFM.ScanUpdateHandler(AFM_ScanUpdateEvent);
            rtDirector.AFM.ScanStartEvent -= new AFM.ScanStartHandler(AFM_ScanStartEvent);
            rtDirector.AFM.ScanStopEvent -= new AFM.ScanStopHandler(AFM_ScanStopEvent);

            rtDirector.NanoIR.IRLaserErrorDetected -= NanoIR_IRLaserErrorDetected;

            // Rectangle selected on plot
            m_map.AreaSelected -= new AreaSelectedHandler(m_map_AreaSelected);

            // The timer is stopped before its Tick handler is detached, so no tick runs against a
            // half-unloaded form.
            tipLocTimer.Stop();
            tipLocTimer.Tick -= new EventHandler(tipLocTimer_Tick);
        }

        /// <summary>
        /// Shared by FormClosing and Disposed. It detaches itself from both events after unloading,
        /// so whichever event comes second does not call UnloadRTManager again.
        /// </summary>
        private void FormClosedOrDisposed(object sender, EventArgs e)
        {
            UnloadRTManager();
            FormClosing -= new FormClosingEventHandler(FormClosedOrDisposed);
            this.Disposed -= new EventHandler(FormClosedOrDisposed);
        }

        #region - Publish Specified Elements

        // Cursor buttons
        public void SetLocalCursorButtonsVisible(bool bVisible)
        {
            // Shows or hides the navigation and ruler buttons together with their separator. The
            // add-point, add-line and add-grid buttons are not affected.
            this.pointerToolStripButton.Visible = bVisible;
            this.rulerToolStripButton.Visible = bVisible;
            this.rulerCancelToolStripButton.Visible = bVisible;
            this.panToolStripButton.Visible = bVisible;
            this.zoomInToolStripButton.Visible = bVisible;
            this.resetZoomPanToolStripButton.Visible = bVisible;
            this.toolStripSeparator1.Visible = bVisible;
        }

        // Set Image Cursor
        public void SetCursor(PlotCursorType cursorType)
        {
            m_map.CursorType = cursorType;
        }

        // Reset Image Zoom-Pan
        public void ResetZoomPan()
        {
            m_map.ResetZoomPan();
        }

        public void ClearRulers()
        {
            m_map.ClearRulers();
        }

        public void HideScanBox()
        {
            m_map.HideScanBox();
        }

        // Receives all images since either AFM topo or STM topo -or- both can now be
        // processed -and- displayed at the same time (as well as a standard optical bitmap).
        public void ReplaceImages(IEnumerable<PlotObjectHeightMap> maps)
        {
            // An empty sequence is ignored. The type of the first map decides the view: an optical
            // bitmap selects the optical view and only that first map is used, while any other
            // type selects the AFM view and passes all maps on.
            try
            {
                if (!maps.Any())
                    return;

                var map = maps.First();

                if (map is Lorvovia.Plot2D.PlotObjectHeightMapBmp)
                {
                    // Select the optical bitmap button and then call ReplaceImage to replace the bitmap
                    m_rbOptical.Checked = true;
                    ReplaceImage(map as Lorvovia.Plot2D.PlotObjectHeightMapBmp);
                }
                else
                {
                    // Select the AFM view button and then call ReplaceImages to replace all maps
                    m_rbAFMView.Checked = true;
                    ReplaceImageMaps(maps);
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure with context and rethrows it, so callers must handle the
                // exception.
                throw new Exception("Error receiving images in Array-tool.", ex);
            }
        }

        #endregion

        #region - Control Visibility & Status

        /// <summary>
        /// Recomputes which controls are shown from the acquisition mode, the controller's
        /// interfaces and the IR hardware. It sets each control on every call, so it can be run
        /// again after any of these change.
        /// </summary>
        private void UpdateControlVisibility()
        {
            var acqMode = rtDirector.AcquisitionMode;
            // A controller that implements IArrayController2 counts as master and unlocks the
            // image-every-N and drift-correct options.
            var isMaster = arrayController is IArrayController2;
            var isMIRage = rtDirector.NanoIR.IsMirage;

            var isTA = (DirectorOfRealtimeManagement.AcqMode.NanoTA == acqMode);
            var isIR = (DirectorOfRealtimeManagement.AcqMode.NanoIR == acqMode);
            var isLaserBased = rtDirector.HardwareConfig.HasIRLaser;

            // Hyperspectral needs all four conditions: a hyperspectral-capable controller that is
            // enabled, grid mode, and a hyperspectral section in the NanoIR config.
            this.parameterHyperspectral.Visible =
                arrayController is IArrayControllerHyper &&
                (arrayController as IArrayControllerHyper).Enabled &&
                m_mode == ArrayType.GRID &&
                Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.HyperspectraConfig != null;
            this.parameterWithdrawOnComplete.Visible = !isMIRage;
            this.parameterStopIRWhenComplete.Visible = isIR || isMIRage;
            this.parameterAutoFocusOptimize.Visible = isMIRage;

            // Make adjustments for "Hyperspectral"
            if (this.IsHyperspectral)
            {
                btnSkip.Visible = false;
                btnPause.Visible = false;
                this.m_gbRepeat.Visible = false;
                this.parameterUseForceReset.Visible = false;
                this.parameterImageEveryN.Visible = false;
                this.parameterAutoDriftCorrect.Visible = false;
                this.parameterCreateTTM.Visible = false;
                this.parameterHyperspectral.Visible = true;
            }
            else
            {
                btnSkip.Visible = true;
                btnPause.Visible = true;
                m_gbRepeat.Visible = !isMIRage;
                this.parameterUseForceReset.Visible = !isMIRage;
                this.parameterImageEveryN.Visible = isMaster && !isMIRage;
                this.parameterAutoDriftCorrect.Visible = isMaster && !isMIRage;
                this.parameterCreateTTM.Visible = isTA;
            }
        }

        /// <summary>
        /// Makes the tool buttons act like a radio group. Only the button whose reference equals
        /// selected stays checked, so passing null or any other object unchecks them all.
        /// </summary>
        private void SelectToolButton(object selected)
        {
            ProcessButtonState(pointerToolStripButton, selected);
            ProcessButtonState(rulerToolStripButton, selected);
            ProcessButtonState(panToolStripButton, selected);
            ProcessButtonState(zoomInToolStripButton, selected);
            ProcessButtonState(addPointToolStripButton, selected);
            ProcessButtonState(addLineToolStripButton, selected);
            ProcessButtonState(addGridToolStripButton, selected);
        }

        private void ProcessButtonState(ToolStripButton button, object selected)
        {
            button.Checked = (button == selected);
        }

        #endregion

        #region - Repeat Parameters

        /// <summary>
        /// Rebuilds the step channel list. BeginUpdate and EndUpdate are paired through finally, so
        /// the combo redraws even if loading the channels throws.
        /// </summary>
        private void InitRepeatControls()
        {
            try
            {
                m_cbStepChannel.BeginUpdate();

                m_cbStepChannel.Items.Clear();
                // Index 0 is always a "Disabled" entry with an unbounded range, so the list has a
                // valid selection before any real channels are added.
                m_cbStepChannel.Items.Add(new ChannelDefinition("Disabled", "Disabled", string.Empty, Double.NegativeInfinity, Double.PositiveInfinity));
                m_cbStepChannel.SelectedIndex = 0;

                // IR and SNOM control panels take their step channels from the NanoIR manager;
                // every other controller uses the Sweep manager.
                ManagerRealTime mgr = (arrayController is AnalysisStudio.NanoIR.ControlPanelIR || arrayController is AnalysisStudio.SNOM.ControlPanelSNOM) ? (ManagerRealTime)rtDirector.NanoIR : rtDirector.Sweep;
                var stepChannels = new List<ChannelDefinition>(DataChannels.GetAllStepChannels(mgr, rtDirector));
                // The IR wavenumber channel is offered as a step channel only in SNOM acquisition
                // mode and is removed from the list otherwise.
                if (DirectorOfRealtimeManagement.AcqMode.SNOM != rtDirector.AcquisitionMode)
                {
                    var wavenumberChannelDefinition = stepChannels.Find(v => v.DataSignal == "irwavenumber");
                    if (wavenumberChannelDefinition != null)
                        stepChannels.Remove(wavenumberChannelDefinition);
                }
                m_cbStepChannel.Items.AddRange(stepChannels.ToArray());
            }
            finally
            {
                m_cbStepChannel.EndUpdate();
            }
        }

        private void DoRepeatControlEnables()
        {
            // The label reads "times" when repeat is enabled. Iteration order is only selectable
            // when repeating.
            label14.Text = RepeatEnabled ? "times" : "time";
            m_rbIterateByPoint.Enabled = RepeatEnabled;
            m_rbIterateByArray.Enabled = RepeatEnabled;

            m_tbStepStart.Enabled = StepOutputEnabled;
            // The end value is only editable when both step output and repeat are on, because a
            // single acquisition uses only the start value.
            m_tbStepEnd.Enabled = StepOutputEnabled && RepeatEnabled;
        }

        #endregion

        #region - Progress Bar

        private void InitProgressBar()
        {
            try
            {
                // The bar counts acquisitions: repeats multiplied by the number of targets in the
                // current mode. For example, 3 repeats on a 4 × 5 grid give a maximum of 60. Any
                // other mode leaves the maximum equal to RepeatCount.
                int max = RepeatCount;
                switch (m_mode)
                {
                    case ArrayType.GRID: max *= (int)(m_tbColumns.Value * m_tbRows.Value); break;
                    case ArrayType.LINE: max *= m_p3dTargetList.TargetPoints.Count; break;
                    case ArrayType.POINT: max *= m_lvPoints.Items.Count; break;
                }

                m_arrayProgressBar.Minimum = 0;
                m_arrayProgressBar.Maximum = max;
                m_arrayProgressBar.Visible = true;
                m_arrayProgressBar.Enabled = true;

                // The acquisition counter restarts with the bar so that the two stay equal.
                CurrentAcqNum = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Error initializing progress bar control.", ex);
            }
        }

        /// <summary>
        /// Disabling the bar makes StepProgressBar and SetProgressBarValue ignore later calls until
        /// InitProgressBar enables it again. The bar stays visible.
        /// </summary>
        private void ClearProgressBar()
        {
            try
            {
                m_arrayProgressBar.Value = 0;
                m_arrayProgressBar.Enabled = false;

                CurrentAcqNum = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Error resetting progress bar control.", ex);
            }
        }

        private void StepProgressBar()
        {
            try
            {
                // May be called from a non-UI thread. The call is re-posted to the UI thread
                // without waiting and the current call returns.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((Action)StepProgressBar);
                    return;
                }
                if (m_arrayProgressBar.Enabled)
                {
                    var curVal = m_arrayProgressBar.Value;
                    // Goes through SetProgressBarValue so that the counter update and the enabled
                    // check stay in one place.
                    SetProgressBarValue(curVal + 1);
                }
            }
            catch (Exception exc)
            {
                Program.ShowErrorMessage(exc, "Progress Bar Error");
            }
        }

        private void SetProgressBarValue(int curVal)
        {
            try
            {
                // Same cross-thread handling as StepProgressBar, passing the value along with the
                // posted call.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((Action<int>)SetProgressBarValue, curVal);
                    return;
                }
                if (m_arrayProgressBar.Enabled)
                {
                    // Setting Value outside Minimum..Maximum makes the ProgressBar throw; that
                    // exception is caught below and shown. CurrentAcqNum then copies the value the
                    // bar accepted.
                    m_arrayProgressBar.Value = curVal;
                    CurrentAcqNum = m_arrayProgressBar.Value;
                }
            }
            catch (Exception exc)
            {
                Program.ShowErrorMessage(exc, "Progress Bar Error");
            }
        }

        #endregion

        #region - Step Output Channel

        private void UpdateStepUnits()
        {
            try
            {
                // With no step channel the range falls back to volts, 0 to 10.
                var channelDef = StepOutputChannel;
                string units = ((channelDef == null) ? "V" : channelDef.Units);
                double min = ((channelDef == null) ? 0 : channelDef.Min);
                double max = ((channelDef == null) ? 10 : channelDef.Max);

                // Special case for thermal channels
                if (IsStepChannelThermal)
                {
                    // Thermal channels allow four times the channel maximum in high-power mode.
                    // With a calibration loaded, the boxes switch to temperature units, the fit
                    // gives the minimum, and the scaled voltage maximum is passed to the fit to
                    // get the top of the range. For example, a channel maximum of 10 with
                    // HighPower4X passes 40 to GetFitMaximum.
                    max *= HighPower4X ? 4 : 1;
                    if ((rtDirector.ThermalCal != null) && rtDirector.ThermalCal.IsCalibrationLoaded)
                    {
                        units = DataUnit.GetMetricString(Metric.TEMPERATURE);
                        min = rtDirector.ThermalCal.GetFitMinimum();
                        max = rtDirector.ThermalCal.GetFitMaximum(max);
                    }
                }

                // Splits the units string into a metric and a prefix, and both text boxes get the
                // same values.
                var metric = DataUnit.GetMetric(units);
                var prefix = DataUnit.GetPrefix(units);

                // Update Start and End textboxes 
                m_tbStepStart.DataValue.Metric = metric;
                m_tbStepStart.RangeMin = min;
                m_tbStepStart.RangeMax = max;
                m_tbStepStart.UpdateValue();
                m_tbStepStart.DataValue.Prefix = prefix;
                m_tbStepStart.Text = m_tbStepStart.DataValue.String;

                m_tbStepEnd.DataValue.Metric = metric;
                m_tbStepEnd.RangeMin = min;
                m_tbStepEnd.RangeMax = max;
                m_tbStepEnd.UpdateValue();
                m_tbStepEnd.DataValue.Prefix = prefix;
                m_tbStepEnd.Text = m_tbStepEnd.DataValue.String;
            }
            catch (Exception ex)
            {
                throw new Exception("Error loading units of step channel.", ex);
            }
        }

        private void UpdateStepOutput()
        {
            // The computed step value is pushed on every call. A heating voltage read is added
            // only when the step output is on and the channel is thermal.
            SetStepChannelOutput(StepValue);

            if (StepOutputEnabled && IsStepChannelThermal)
            {
                ReadHeatingVoltage();
            }
        }

        #endregion

        #region - Map Size/Spacing Lost-Focus Handlers

        private void UpdateSpacingParams()
        {
            // The flag stays set while the spacing boxes are written, and finally clears it even
            // if a write throws.
            m_bSuppressUpdate = true;
            try
            {
                // One column has no gaps, so spacing is set to 0 instead of dividing by zero.
                // Otherwise width is split into columns − 1 gaps: a width of 10 with 6 columns
                // gives a spacing of 2. Rows and line points follow the same rule.
                if (m_tbColumns.Value == 1)
                {
                    m_tbHorzSpacing.Value = 0;
                }
                else
                {
                    m_tbHorzSpacing.Value = m_tbWidth.Value / (m_tbColumns.Value - 1);
                }

                if (m_tbRows.Value == 1)
                {
                    m_tbVertSpacing.Value = 0;
                }
                else
                {
                    m_tbVertSpacing.Value = m_tbHeight.Value / (m_tbRows.Value - 1);
                }

                if (m_tbLinePts.Value == 1)
                {
                    m_tbLineSpacing.Value = 0;
                }
                else
                {
                    // Line spacing is computed in micro units from the line length, unlike the
                    // grid spacings, which use Value.
                    m_tbLineSpacing.ValueMicro = m_tbLineLength.ValueMicro / (m_tbLinePts.Value - 1);
                }
            }
            finally
            {
                m_bSuppressUpdate = false;
            }

            // Keeps the bottom and left edges of the grid area fixed and moves the top and the
            // right edge so that the area matches the height and width boxes.
            m_topLeft.y = m_bottomRight.y - (float)m_tbHeight.ValueMicro;
            m_bottomRight.x = m_topLeft.x + (float)m_tbWidth.ValueMicro;

            var diffX = (m_pt2.x - m_pt1.x);             // X distance from point 1 to point 2
            var diffY = (m_pt2.y - m_pt1.y);             // Y distance from point 1 to point 2
            var diffXAbs = Math.Abs(diffX);              // and positive magnitudes
            var diffYAbs = Math.Abs(diffY);              // of the differences

            var lineDist = Math.Sqrt(diffX * diffX + diffY * diffY); // Line is hypotenuse of a 2D triangle
            // The angle between the line and the x axis, from 0 to π/2. Signs are applied back
            // below from diffX and diffY. A zero-length line gets angle 0 and is extended along
            // +x.
            var angle = lineDist == 0 ? 0 : ((diffXAbs > diffYAbs) ? Math.Acos(diffXAbs / lineDist) : Math.Asin(diffYAbs / lineDist)); // In radians
            var desiredLineLength = m_tbLineLength.ValueMicro;

            // Modify m_pt2 to have the precise length as specified by m_tbLineLength.
            m_pt2.x = Convert.ToSingle(m_pt1.x + (((diffX < 0)) ? -1.0d : 1.0d) * desiredLineLength * Math.Cos(angle));
            m_pt2.y = Convert.ToSingle(m_pt1.y + (((diffY < 0)) ? -1.0d : 1.0d) * desiredLineLength * Math.Sin(angle));
        }

        #endregion

        /// <summary>
        /// Records the channel's current setting as the idle value before stepping, so that
        /// ClearStepOutput can restore it. Thermal channels update the thermal controller instead.
        /// Signals not listed, or a missing control panel, leave the previous idle value unchanged.
        /// </summary>
        private void InitStepOutput()
        {
            if (StepOutputEnabled)
            {
                var channelDef = StepOutputChannel; // NOTE: Can return NULL
                if (null != channelDef)
                {
                    if (IsStepChannelThermal)
                        UpdateThermalController();
                    else
                    // Retrieve idle values via switch/case
                    {
                        switch (channelDef.DataSignal)
                        {
                            case "engageforce":
                                {
                                    StepOutputIdleValue = rtDirector.AFM.EngageSettings.DeltaSetpoint;
                                    break;
                                }

                            case "acengageforce":
                                {
                                    StepOutputIdleValue = rtDirector.AFM.EngageSettings.ACSetpoint;
                                    break;
                                }

                            case "irpolarization":
                                {
                                    StepOutputIdleValue = rtDirector.NanoIR.RotaryPolarization;
                                    break;
                                }

                            case "irpower":
                                {
                                    StepOutputIdleValue = rtDirector.NanoIR.Power;
                                    break;
                                }

                            case "irwavenumber":
                                {
                                    StepOutputIdleValue = rtDirector.NanoIR.Wavenumber;
                                    break;
                                }

                            case "HiResTriggerFreq":
                                {
                                    StepOutputIdleValue = rtDirector.NanoIR.PulseRate;
                                    break;
                                }

                            case "cafmbias":
                                {
                                    var controlPanel = Program.TheMainForm.GetDirectOutControls();
                                    if (null != controlPanel)
                                        StepOutputIdleValue = controlPanel.GetCAFMBias();
                                    break;
                                }

                            // The aux DAC idle value is sampled from the NanoTA hardware, and only
                            // when NanoTA exists.
                            case "auxdac":
                                if (rtDirector.NanoTA != null)
                                    StepOutputIdleValue = rtDirector.NanoTA.HardwareInterface.SampleDataSignal(channelDef.DataSignal);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts the step channel back after a run. Most signals are restored to the idle value
        /// captured by InitStepOutput. The drive amplitude and frequency signals re-apply the AFM
        /// mode instead, and VHeat clears the heating voltage.
        /// </summary>
        private void ClearStepOutput()
        {
            try
            {
                if (StepOutputEnabled)
                {
                    var channelDef = StepOutputChannel; // NOTE: Can return NULL
                    if (null != channelDef)
                    {
                        switch (channelDef.DataSignal)
                        {
                            case "TappingDriveAmp":
                            case "TappingDriveFreq":
                            case "AuxDriveAmp":
                            case "AuxDriveFreq":
                                rtDirector.AFM.DoUpdateAFMMode();
                                break;

                            case "VHeat":
                                rtDirector?.NanoTA.ClearHeatingVoltage();
                                break;

                            case "engageforce":
                                {
                                    rtDirector.AFM.EngageSettings.DeltaSetpoint = StepOutputIdleValue;
                                    break;
                                }

                            case "acengageforce":
                                {
                                    rtDirector.AFM.EngageSettings.ACSetpoint = StepOutputIdleValue;
                                    break;
                                }

                            case "irpolarization":
                                {
                                    var controlPanel = Program.TheMainForm.GetNanoIRControls();
                                    if (null != controlPanel)
                                        controlPanel.PushPolarization(StepOutputIdleValue);
                                    break;
                                }

                            case "irpower":
                                {
                                    var controlPanel = Program.TheMainForm.GetNanoIRControls();
                                    if (null != controlPanel)
                                        controlPanel.PushIRPower(StepOutputIdleValue);
                                    break;
                                }

                            case "irwavenumber":
                                {
                                    rtDirector.NanoIR.IRSetWavelength(StepOutputIdleValue);
                                    break;
                                }

                            // Restores only the pulse rate and passes the present pulse width and
                            // duty cycle back unchanged.
                            case "HiResTriggerFreq":
                                {
                                    if (null == rtDirector)
                                        break;
                                    var controlPanel = Program.TheMainForm.GetNanoIRControls();
                                    if (null != controlPanel)
                                        controlPanel.PushPulseParams(StepOutputIdleValue, rtDirector.NanoIR.PulseWidth, rtDirector.NanoIR.DutyCycle);
                                    break;
                                }

                            case "cafmbias":
                                {
                                    var controlPanel = Program.TheMainForm.GetDirectOutControls();
                                    if (null != controlPanel)
                                        controlPanel.PushCAFMBias(StepOutputIdleValue);
                                    break;
                                }

                            case "auxdac":
                                if (rtDirector.NanoTA != null)
                                    rtDirector.NanoTA.HardwareInterface.SetDataSignal(channelDef.DataSignal, (float)StepOutputIdleValue);
                                break;
                        }
                    }
                }
            }
            catch (Exception mx)
            {
                // Any failure in restoring is wrapped with context and rethrown to the caller.
                throw new Exception("A failure occurred while attempting to clear the step output channel.", mx);
            }
        }
    }
}
