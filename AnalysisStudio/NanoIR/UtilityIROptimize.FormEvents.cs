/*
 * Drives the IR focus-optimization window: it picks a usable mirror steering set, runs a
 * snake-pattern raster scan of the beam position, and shows the signal as a height map. Load
 * checks the hardware and chooses a steering set, precomputes the expected optimum, subscribes to
 * the NanoIR events and builds the map. Each co-averaged sample then arrives through
 * m_rtmNanoIR_RxCoAverageData. That handler stores the value, moves the mirrors to the next point
 * and arms the next acquisition, until Resolution × Resolution points are done. FormClosing undoes
 * the subscriptions. m_bLoading blocks the control handlers until Load has finished.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.Ir6455Usb;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.Utilities;

using AnalysisStudio.Actuators;
using AnalysisStudio.Controls;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityIROptimize : Form, IRegistryPersistence
    {
        #region Member variables

        /// <summary>
        /// Actuator that drives the Y axis for the current steering set. MOVETIP throws
        /// NotImplementedException instead of returning the tip stage, and any unlisted set gives
        /// null, so callers must not use this for tip steering.
        /// </summary>
        private IActuator YActuator 
        {
            get
            {
                switch (CurSteeringSet)
                {
                    case ConfigFileIR6455.SteeringSet.M13M14:
                        return m_rtmActuators.M14;
                    case ConfigFileIR6455.SteeringSet.M20M30:
                        return m_rtmActuators.M30;
                    case ConfigFileIR6455.SteeringSet.MOVETIP:
                        throw new NotImplementedException();
                    case ConfigFileIR6455.SteeringSet.OAPXY:
                        return m_rtmActuators.OAPY;
                    default:
                        return null;
                }
            }
        }

        #endregion Member variables

        #region Event handlers

        /// <summary>
        /// Decides which steering sets the hardware supports and repairs CurSteeringSet if it names
        /// one that isn't usable. It then configures the laser focus-offset keys, precomputes the
        /// optimum, wires events and builds the map. Any exception in the outer block, including
        /// having no usable steering set, is shown as fatal and closes the window.
        /// </summary>
        private void UtilityIROptimize_Load(object sender, EventArgs e)
        {
            try
            {
                bool m13m14Steering = m_rtmActuators.IRHasM13 && m_rtmActuators.IRHasM14;
                bool m20m30Steering = m_rtmActuators.IRHasM20 && m_rtmActuators.IRHasM30;
                bool tipSteering = m_rtDirector.AFM.HasHeadStage;
                bool OAPXYSteering = m_rtmActuators.IRHasOAPX && m_rtmActuators.IRHasOAPY;
                bool admin = ConfigFileHardware.Config.AdminMode;

                // The steering-set selector panel is shown only when tip steering exists and admin
                // mode is on; otherwise the choice is fixed by the fallback below.
                steeringSetSelectorPanel.Visible = tipSteering && admin;

                // M13/M14 is offered only when M20/M30 is absent, so a system with both mirror
                // pairs always steers with M20/M30.
                m_rbUseM13M14.Visible = m13m14Steering && ! m20m30Steering;
                m_rbUseM20M30.Visible = m20m30Steering;
                rbUseTipSteering.Visible = tipSteering;
                rbUseOAPXY.Visible = OAPXYSteering;

                // Keeps the stored set if its hardware is present; otherwise it jumps to the
                // shared fallback. The fallback tries OAPXY, then M20M30, then M13M14, then
                // MOVETIP (admin only). Example: a stored M13M14 on a system with both M13/M14 and
                // M20/M30 fails the first test and ends up as OAPXY if OAP mirrors exist, or else
                // M20M30.
                switch (CurSteeringSet)
                {
                    case ConfigFileIR6455.SteeringSet.M13M14:
                        if (m13m14Steering && !m20m30Steering)
                            break;
                        goto LBL_SELECT_DEFAULT;                        
                    case ConfigFileIR6455.SteeringSet.M20M30:
                        if (m20m30Steering)
                            break;
                        goto LBL_SELECT_DEFAULT;
                    case ConfigFileIR6455.SteeringSet.MOVETIP:
                        if (tipSteering && admin)
                            break;
                        goto LBL_SELECT_DEFAULT;
                    case ConfigFileIR6455.SteeringSet.OAPXY:
                        if (OAPXYSteering)
                            break;
                        goto LBL_SELECT_DEFAULT;
                    default:                       
                        LBL_SELECT_DEFAULT:
                            if(OAPXYSteering)
                                CurSteeringSet = ConfigFileIR6455.SteeringSet.OAPXY;
                            else if(m20m30Steering)
                                CurSteeringSet = ConfigFileIR6455.SteeringSet.M20M30;
                            else if(m13m14Steering)
                                CurSteeringSet = ConfigFileIR6455.SteeringSet.M13M14;
                            else if(tipSteering && admin)
                                CurSteeringSet = ConfigFileIR6455.SteeringSet.MOVETIP;
                            else
                                throw new Exception("There is no available steering set to optimize.\n\nCheck your configuration.");
                        break;
                }

                // Exactly one radio button ends up checked because CurSteeringSet now holds a
                // single valid value.
                m_rbUseM13M14.Checked = CurSteeringSet == ConfigFileIR6455.SteeringSet.M13M14;
                m_rbUseM20M30.Checked = ConfigFileIR6455.SteeringSet.M20M30 == CurSteeringSet;
                rbUseTipSteering.Checked = ConfigFileIR6455.SteeringSet.MOVETIP == CurSteeringSet;
                rbUseOAPXY.Checked = ConfigFileIR6455.SteeringSet.OAPXY == CurSteeringSet;

                m_btnUseSpectrum.Enabled = IsUseSpectrumPossible;

                // Focus offsets are looked up per polarization whenever the rotary polarizer is
                // enabled, and also per attenuation when a wire-grid polarizer is present too.
                // Without the rotary polarizer, polarization 0 is used.
                m_rtmNanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToPolarization = m_rtmActuators.IRRotaryPolarizerEnabled;
                m_rtmNanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToAttenuation = m_rtmActuators.IRRotaryPolarizerEnabled && m_rtmActuators.IsWireGridPolarizerEnabled;
                m_rtmNanoIR.IRLaser.LaserCtrl.FocusOffsetAttenuation = m_tbLaserPower.ValueHecto;
                m_rtmNanoIR.IRLaser.LaserCtrl.FocusOffsetPolarization = m_rtmActuators.IRRotaryPolarizerEnabled ? m_tbPolarization.Value : 0;

                // Precalculate optimal xy positions based on current steering set
                switch (CurSteeringSet)
                {
                    case ConfigFileIR6455.SteeringSet.M13M14:
                        // Expected optimum in micrometres: the stored focus offset for this
                        // wavenumber, times the micrometres-per-unit scale of each axis.
                        OptimalX = m_rtmNanoIR.IRLaser.LaserCtrl.GetM13FocusOffset(Wavenumber) * UmPerUnitX;
                        OptimalY = m_rtmNanoIR.IRLaser.LaserCtrl.GetM14FocusOffset(Wavenumber) * UmPerUnitY;
                        break;
                    case ConfigFileIR6455.SteeringSet.M20M30:
                        OptimalX = m_rtmNanoIR.IRLaser.LaserCtrl.GetM20FocusOffset(Wavenumber) * UmPerUnitX;
                        OptimalY = m_rtmNanoIR.IRLaser.LaserCtrl.GetM30FocusOffset(Wavenumber) * UmPerUnitY;
                        break;
                    case ConfigFileIR6455.SteeringSet.MOVETIP:
                        // For tip steering the expected optimum is simply where the head stage is
                        // now, and no unit scaling is applied.
                        OptimalX = m_rtDirector.AFM.HeadStage.GetPositionX();
                        OptimalY = m_rtDirector.AFM.HeadStage.GetPositionY();
                        break;
                    case ConfigFileIR6455.SteeringSet.OAPXY:
                        OptimalX = m_rtmNanoIR.IRLaser.LaserCtrl.GetOAPXFocusOffset(Wavenumber) * UmPerUnitX;
                        OptimalY = m_rtmNanoIR.IRLaser.LaserCtrl.GetOAPYFocusOffset(Wavenumber) * UmPerUnitY;
                        break;
                }

                BeamShapeIntegralFactor = m_rtmNanoIR.IRLaser.LaserCtrl.GetBeamShapeFactor(Wavenumber);

                // Setup our callback functions
                m_rtmNanoIR.RxCoAverageData += m_rtmNanoIR_RxCoAverageData;
                m_rtmNanoIR.IRLaserErrorDetected += m_rtmNanoIR_IRLaserErrorDetected;

                // Initialize the focus position to the stored value
                m_rtmActuators.FocusPositionChanged += new EventHandler<FocusPositionEventArgs>(NanoIR_FocusPositionUpdated);
                // Calls the focus handler directly with the current display value, so the focus
                // control is correct before any FocusPositionChanged event arrives.
                double value = m_rtmActuators.IROAPFocusGetDisplayValue();
                NanoIR_FocusPositionUpdated(this, new FocusPositionEventArgs(value));

                // Setup for laser
                LoadLaserStages();

                // Focus offsets belong to the mirror steering sets only, so they are not loaded
                // for tip steering.
                if (ConfigFileIR6455.SteeringSet.MOVETIP != CurSteeringSet)
                    LoadFocusOffsets();

                // Make sure that other lasers are off
                m_rtmNanoIR.TurnOffAlignmentLaser(null, null);

                m_scanTarget.ShowBox = false;
                m_scanTarget.ShowXHair = true;
                m_map.SceneObjects.Add(m_scanTarget);

                UpdateZoomLimits();
                UpdateRangeLabel();
                // Called with null arguments to apply the current zoom slider value, after the
                // zoom limits have been updated for the current resolution.
                m_tbZoom_Scroll(null, null);

                CreateMap();

                // Failures while drawing the first map are shown but do not close the window,
                // unlike failures in the rest of Load.
                try
                {
                    UpdateZoom();
                    UpdateHeightMaps();
                    UpdateColors();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Optimize Error");
                }

                // From here on, the control handlers that test m_bLoading react to changes again.
                m_bLoading = false;
                m_dirty = false;

                BuildDiscretePowerList();
                BuildDiscretePolarizationList();
                BuildRefArmAttenuatorList();

                // The update worker runs DoUpdateImage; NotifyUpdateImage calls elsewhere depend
                // on it existing.
                updateWorker = new AnalysisStudio.Controls.AsyncUpdateWorker(DoUpdateImage);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Fatal Optimize Error");
                Close();
            }
        }

        /// <summary>
        /// Saves the window state and tears down what Load set up: the worker, event subscriptions,
        /// channel objects and height maps. It also turns the IR focus laser off.
        /// </summary>
        private void UtilityIROptimize_FormClosing(object sender, FormClosingEventArgs e)
        {
            RegistrySaveState();
            if (updateWorker != null)
                updateWorker.Dispose();

            // Clean up our callback functions
            m_rtmNanoIR.RxCoAverageData -= m_rtmNanoIR_RxCoAverageData;
            m_rtmNanoIR.IRLaserErrorDetected -= m_rtmNanoIR_IRLaserErrorDetected;
            if (m_rtmNanoIR != null)
            {
                // A new delegate instance still removes the handler, because .NET delegates
                // compare equal when their target and method match.
                m_rtmActuators.FocusPositionChanged -= new EventHandler<FocusPositionEventArgs>(NanoIR_FocusPositionUpdated);
            }

            m_map.PannedTo -= m_map_PannedTo;

            DisposeChannelObjects();

            m_rtmNanoIR.IRFocusLaser = false;
            m_map.ClearHeightMaps();
        }

        /// <summary>
        /// Asynchronous
        /// </summary>
        private void m_rtmNanoIR_RxCoAverageData(CoAverageChannel channel, int curPt, double[] data, double wavenumber)
        {
            try
            {
                // Making sure that we're only updating with the proper data channel - deflection voltage or power
                if (((channel == CoAverageChannel.Channel0 && m_rbtnDeflection.Checked) || (channel == CoAverageChannel.ReferenceDifferential && m_rbtnPower.Checked)) && !m_btnCalibrate.Enabled)
                {
                    // Even rows run left to right and store at m_index. Odd rows run right to
                    // left: m_index points one row ahead and the sample goes to m_index -
                    // Resolution. Example with Resolution 4: after row 0, m_index is 4 and jumps
                    // by 2*4-1 to 11, so row 1 fills slots 7, 6, 5 and 4.
                    if ((m_rowCount % 2) == 0)
                    {
                        foreach (object chan in Results.Keys)
                        {
                            if (chan is DataChannel)
                            {
                                Results[chan][m_index] = SampleDataChannel(chan as DataChannel);
                            }
                            else if (chan is OptimizeChannelDefinition)
                            {
                                Results[chan][m_index] = Calculate(data, (chan as OptimizeChannelDefinition).Channel);
                            }
                        }

                        int x = m_index % Resolution;
                        // Results is stored row by row in scan order, but the height map's rows
                        // are flipped. Scan row 0 lands in map row Resolution-1. Example with
                        // Resolution 4: index 7 gives x=3, y=2, map cell 11.
                        int y = Resolution - m_index / Resolution - 1;
                        m_heightMap.Data[(Resolution * y) + x] = System.Convert.ToSingle(Results[SelectedChannel][m_index]);
                    }
                    else //m_rowCount % 2 is 1
                    {
                        foreach (object chan in Results.Keys)
                        {
                            if (chan is DataChannel)
                            {
                                Results[chan][m_index - Resolution] = SampleDataChannel(chan as DataChannel);
                            }
                            else if (chan is OptimizeChannelDefinition)
                            {
                                Results[chan][m_index - Resolution] = Calculate(data, (chan as OptimizeChannelDefinition).Channel);
                            }
                        }

                        int x = (m_index - Resolution) % Resolution;
                        int y = Resolution - (m_index - Resolution) / Resolution - 1;
                        m_heightMap.Data[(Resolution * y) + x] = System.Convert.ToSingle(Results[SelectedChannel][m_index - Resolution]);

                        // Subtracting 2 here and adding 1 below moves the index one cell left
                        // along the odd row.
                        m_index -= 2;
                    }

                    //Added for spectrum mapping to get the first row appear to not be 0s
                    if (m_curPt == 0)
                    {
                        // On the very first sample the whole map is filled with that value, so the
                        // unscanned area shows it rather than zeros.
                        for (int i = 0; i < m_heightMap.Data.Length; i++)
                            m_heightMap.Data[i] = System.Convert.ToSingle(Results[SelectedChannel][m_curPt]);
                    }

                    if(!m_quiet)
                        UpdateProgressBar();

                    m_index++;
                    m_curPt++;

                    // An error raised by the background image worker is taken and cleared before
                    // being rethrown, so the catch below reports it once and the scan stops.
                    if (asyncEx != null)
                    {
                        Exception throwEx = asyncEx;
                        asyncEx = null;
                        throw throwEx;
                    }

                    NotifyUpdateImage();

                    // More points remain: move to the next one, wait for motion and settling, then
                    // re-arm the co-averager. The next sample, and so the next call of this
                    // handler, comes only after that re-arm.
                    if (m_curPt < Resolution * Resolution)
                    {
                        // The row just finished. Y steps down by the Y resolution, never past
                        // m_yEnd, and X jumps to the start edge for an even row or the end edge
                        // for an odd row.
                        if ((m_curPt % Resolution) == 0)
                        {
                            m_rowCount++;
                            m_curY = Math.Min(m_curY + m_tbYResolution.ValueMicro, m_yEnd);
                            if ((m_rowCount % 2) == 0)
                            {
                                m_curX = m_xStart;
                                // After an even row, m_index is one past the row end and the extra
                                // step lands on the first slot of the next row.
                                m_index++; //Skip 1 cell down since done with row
                            }
                            else
                            {
                                m_index += Resolution * 2 - 1; //Skip down 1 cell and skip to end of next row
                                m_curX = m_xEnd;
                            }

                            MoveMirror(SteeringAxis.X, m_curX);
                            MoveMirror(SteeringAxis.Y, m_curY);

                            // Don't wait for the stage to stop if we're canceling the measurement
                            if (!CancelWasPressed && ConfigFileIR6455.SteeringSet.MOVETIP == CurSteeringSet)
                            {
                                WaitMirrorStopped(SteeringAxis.X, TimeSpan.FromSeconds(20), m_cancelEvent);
                                WaitMirrorStopped(SteeringAxis.Y, TimeSpan.FromSeconds(20), m_cancelEvent);

                                ManualResetEvent complete = new ManualResetEvent(false);
                                ResetForce(m_cancelEvent, delegate(bool bOk) { complete.Set(); });
                                WaitHandle.WaitAny(new WaitHandle[] { complete, m_cancelEvent });
                            }
                        }
                        else
                        {
                            if ((m_rowCount % 2) == 0)
                            {
                                m_curX = Math.Min(m_curX + m_tbXResolution.ValueMicro, m_xEnd);
                            }
                            else
                            {
                                // On odd rows X steps backwards, never below m_xStart, matching
                                // the reversed storage order above.
                                m_curX = Math.Max(m_curX - m_tbXResolution.ValueMicro, m_xStart);
                            }
                            MoveMirror(SteeringAxis.X, m_curX);
                        }

                        if (m_rtmNanoIR.IR6455Config.WaitForMotors)
                        {
                            WaitMirrorStopped(SteeringAxis.X, TimeSpan.FromSeconds(20), m_cancelEvent);
                            WaitMirrorStopped(SteeringAxis.Y, TimeSpan.FromSeconds(20), m_cancelEvent);
                        }
                        Thread.Sleep(TimeSpan.FromMilliseconds(ConfigFileIR6455.Config.SettleTime));

                        m_rtmNanoIR.IR6455.ArmCoAverager();
                    }
                    else //We're done since m_curPt == Resolution * Resolution
                    {
                        // Scan complete: the laser and background collection stop, the optimum is
                        // computed from Results, and scanComplete is signalled for any code
                        // waiting on the scan. In quiet mode the map and buttons are left
                        // disabled, and quiet mode is cleared for the next scan.
                        if (!KeepIRLaserOn)
                            m_rtmNanoIR.IRStopLaser(false);

                        m_rtmNanoIR.IRCollectingBackground = false;
                        CalculateOptimalXYLocations();

                        if (!m_quiet)
                        {
                            m_map.InputEnabled = true;
                            EnableACQControls();
                        }

                        if (asyncEx != null)
                        {
                            throw asyncEx;
                        }

                        NotifyUpdateImage();

                        if (!m_quiet)
                        {
                            m_btnOK.Enabled = true;
                            m_btnCancel.Enabled = true;
                        }

                        scanComplete.Set();

                        m_quiet = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Puts the progress bar and scan buttons into the cancelled state on the UI
                // thread, because this handler can run on another thread. A failure while doing so
                // is kept and shown as a second message after the main error.
                Exception iiex = null;
                try
                {
                    Action a = delegate()
                    {
                        try
                        {
                            m_progressBar.Value = 0;
                            m_progressBar.Message = string.Empty;

                            CancelWasPressed = true;
                            m_btnCalibrate.Enabled = false;
                            m_btnAutoScan.Enabled = false;
                        }
                        catch (Exception iex)
                        {
                            iiex = iex;
                        }
                    };

                    //Cross thread exception handling
                    if (this.InvokeRequired)
                        this.Invoke(a);
                    else
                        a();
                }
                catch (Exception iex)
                {
                    iiex = iex;

                }
                Program.ShowErrorMessage(ex, "Error");
                if (iiex != null)
                    Program.ShowErrorMessage(iiex, "Inner Error");
            }
        }

        /// <summary>
        /// A laser fault aborts the running scan through the normal cancel path.
        /// </summary>
        private void m_rtmNanoIR_IRLaserErrorDetected(object sender, IRLaserErrorEventArgs e)
        {
            Cancel();
        }

        /// <summary>
        /// Only an interpolating height map has a mode to change, and the image is redrawn only
        /// when the chosen mode differs from the current one.
        /// </summary>
        private void m_cbInterpolation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_heightMap is PlotObjectHeightMap2DInterpolated)
                {
                    PlotObjectHeightMap2DInterpolated.InterpolationModeDefinition item = m_cbInterpolation.SelectedItem as PlotObjectHeightMap2DInterpolated.InterpolationModeDefinition;
                    if (item != null && ((PlotObjectHeightMap2DInterpolated)m_heightMap).InterpolationMode != item.Type)
                    {
                        ((PlotObjectHeightMap2DInterpolated)m_heightMap).InterpolationMode = item.Type;
                        NotifyUpdateImage();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// Copies the chosen preset power into the power control; ignored while the form is still
        /// loading.
        /// </summary>
        private void m_cbLaserPowerDiscrete_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bLoading)
            {
                return;
            }

            ManagerRealTimeActuators.DiscretePower dis_power = m_cbLaserPowerDiscrete.SelectedItem as ManagerRealTimeActuators.DiscretePower;
            if (dis_power != null)
            {
                m_tbLaserPower.ValueHecto = dis_power.Value;
            }
        }

        /// <summary>
        /// Copies the chosen preset polarization into the polarization control; ignored while
        /// loading.
        /// </summary>
        private void m_cbPolarizationDiscrete_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bLoading)
            {
                return;
            }

            ManagerRealTimeActuators.DiscretePolarization dis_pol = m_cbPolarizationDiscrete.SelectedItem as ManagerRealTimeActuators.DiscretePolarization;
            if (dis_pol != null)
            {
                m_tbPolarization.Value = dis_pol.Value;
            }
        }

        /// <summary>
        /// Sends the chosen attenuation to the reference-arm attenuator with a 10 s timeout, only
        /// if that hardware exists. A synchronous throw and an error passed back through the
        /// callback both produce the same message.
        /// </summary>
        private void cbRefArmAtten_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bLoading || this.DesignMode)
                return;

            try
            {
                if(m_rtDirector.SNOM.HardwareInterface.HasRefArmAttenuator)
                    m_rtDirector.SNOM.HardwareInterface.SetRefArmAtten(cbRefArmAtten.SelectedItem, TimeSpan.FromSeconds(10), delegate(Exception ex)
                    {
                        if (ex != null)
                            Program.ShowErrorMessage(ex, "Ref-Arm Error");
                    });
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Ref-Arm Error");
            }
        }

        /// <summary>
        /// The palette must be loaded before UpdateColors so the map is recoloured with the new
        /// palette.
        /// </summary>
        private void m_cbMapPalette_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadPalette(m_cbMapPalette.Text);
            UpdateColors();
        }

        /// <summary>
        /// Picking a stored optimization point sets the wavenumber (in centi units) and beam shape
        /// factor from it. With nothing selected, only the list buttons are refreshed.
        /// </summary>
        private void m_lbOptimizationPoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                IRLaserOffset irOffset = m_lbOptimizationPoints.SelectedItem as IRLaserOffset;
                if (irOffset != null)
                {
                    m_tbWavenumber.ValueCenti = irOffset.Wavenumber;
                    BeamShapeIntegralFactor = irOffset.BeamShapeFactor;
                }

                UpdatePositionListButtons();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Error");
            }
        }

        /// <summary>
        /// Sets the colour-bar units from whichever kind of channel is selected. The map is rebuilt
        /// only after loading; suppressUpdate skips this handler entirely.
        /// </summary>
        private void m_cbOptimizeChannels_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (suppressUpdate)
                {
                    return;
                }

                object optimization = SelectedChannel;    

                if (optimization is DataChannel)
                {
                    m_colorBar.Axis.SetUnits((optimization as DataChannel).Metric, (optimization as DataChannel).Prefix);
                }
                else if (optimization is OptimizeChannelDefinition)
                {
                    m_colorBar.Axis.SetUnits((optimization as OptimizeChannelDefinition).Metric, (optimization as OptimizeChannelDefinition).Prefix);
                }

                if (!m_bLoading)
                {
                    UpdateHeightMaps();
                    UpdateColors();
                }
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Error");
            }
        }

        /// <summary>
        /// Recomputes the zero positions for the new wavenumber and rebuilds the map around them.
        /// The M13/M14 values are taken at the beam-splitter focus location. OAP nominal voltages
        /// don't depend on wavenumber, and for tip steering the previous zeros are kept.
        /// </summary>
        private void m_tbWavenumber_ValueUpdated()
        {
            if (m_bLoading)
            {
                return;
            }

            double wavenumber = Wavenumber;
            switch (CurSteeringSet)
            {
                case ConfigFileIR6455.SteeringSet.M13M14:
                    m_xZero = m_rtmNanoIR.IRLaser.LaserCtrl.GetM13Value(wavenumber, false, IRLaserCtrl.FocusLocation.BeamSplitter);
                    m_yZero = m_rtmNanoIR.IRLaser.LaserCtrl.GetM14Value(wavenumber, false, IRLaserCtrl.FocusLocation.BeamSplitter);
                    break;
                case ConfigFileIR6455.SteeringSet.M20M30:
                    m_xZero = m_rtmNanoIR.IRLaser.LaserCtrl.GetM20Value(wavenumber, false);
                    m_yZero = m_rtmNanoIR.IRLaser.LaserCtrl.GetM30Value(wavenumber, false);
                    break;
                case ConfigFileIR6455.SteeringSet.OAPXY:
                    m_xZero = m_rtmActuators.IRGetOAPXNominalVolts();
                    m_yZero = m_rtmActuators.IRGetOAPYNominalVolts();
                    break;
            }
           
            UpdatePositionListButtons();
            CreateMap();
            UpdateZoom();
        }

        private void m_tbLaserPower_ValueUpdated()
        {
            if (m_bLoading)
            {
                return;
            }

            // With the rotary polarizer, focus offsets are keyed to power and polarization, so the
            // current offsets are saved and then reloaded for the new setting.
            if (m_rtmActuators.IRRotaryPolarizerEnabled)
            {
                SaveLocalFocusOffsets();
                LoadLocalFocusOffsets();
            }

            UpdatePositionListButtons();
            CreateMap();
            UpdateZoom();
        }

        private void m_tbPolarization_ValueUpdated()
        {
            // Polarization is part of the same focus-offset key as power, so it takes the same
            // path.
            m_tbLaserPower_ValueUpdated();
                        
        }

        /// <summary>
        /// Resolution changes the zoom limits and range text, so these are refreshed before the map
        /// is rebuilt, in the same order as in Load.
        /// </summary>
        private void m_tbResolution_ValueUpdated()
        {
            if (!m_bLoading)
            {
                m_tbZoom_Scroll(null, null);
                UpdateZoomLimits();
                UpdateRangeLabel();
                CreateMap();
            }            
        }

        #endregion Event handlers

    }
}
