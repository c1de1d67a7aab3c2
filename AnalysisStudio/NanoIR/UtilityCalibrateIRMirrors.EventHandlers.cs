/*
 * Runs the event side of a mirror-steering calibration form: on load it subscribes to the NanoIR
 * and actuator managers and sets up the map, and on close it unsubscribes and saves state. During
 * a raster scan each co-averaged reading is turned into a peak-to-peak amplitude, written into a
 * height-map cell and recoloured, after which the mirrors step to the next grid point and the
 * co-averager is re-armed, so the scan advances one point per callback. When the grid is full it
 * stops the laser and, for a single scan, finds and pans to the optimum and re-enables controls.
 * The handler and the UI share cxEvent (cancel), scanCompleteEvent, m_curPt, m_curX, m_curY,
 * singleScan and m_heightMap. The properties wrap form controls and use Invoke so worker threads
 * can read and write them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using AnalysisStudio.Actuators;
using Lorvovia.Exceptions;
using Lorvovia.Utilities;
using Lorvovia.Ir6455Usb;
using AnalysisStudio.Controls;
using AnalysisStudio.NanoIR;
using static Lorvovia.IRLaserCtrl.ConfigFileMirrorCalibration;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityCalibrateIRMirrors : Form
    {
        /// <summary>
        /// Stops a scan from any source: the cancel button, a laser error, or anything else that
        /// calls it. It sets both events, resets scan state and controls, and stops the IR laser.
        /// </summary>
        private void Abort()
        {
            // cxEvent is passed to IRWaitForAllMotors in the data handler, so setting it cuts a
            // pending motor wait short.
            cxEvent.Set();
            // Once scanCompleteEvent is set, the non-blocking WaitOne(0) test in
            // m_rtManager_RxCoAverageData returns true, so readings still arriving are ignored and
            // no longer overwrite map cells.
            scanCompleteEvent.Set(); // to wake up things waiting on it

            // Re-enable Buttons
            m_btnCancel.Enabled = false;
            // Restores the default, so the next scan that finishes runs the optimum and
            // enable-controls steps again.
            singleScan = true;
            m_map.InputEnabled = true;
            m_lblXOffset.Visible = false;
            m_lblYOffset.Visible = false;
            ((System.Windows.Forms.ProgressBar)m_progressBar).Value = 0;
            m_progressBar.Message = "cancelling...";
            // The laser is stopped here as well as at normal scan completion, because a cancelled
            // scan never reaches that completion branch.
            m_rtManagerNanoIR.IRStopLaser();
            // prevent another 30ms of readings from this function that thrash the cells in the map to bring it down to 
            // an interesting color.

            EnableACQControls();
            // Repaints the map with whatever cells were filled before the abort.
            UpdateColors();
        }

        #region Forms Events
        /// <summary>
        /// Subscribes to manager events, puts both lasers in the off state, then runs the strategy,
        /// zoom and selection handlers once so labels, ranges, table entries and the map match the
        /// controls.
        /// </summary>
        private void UtilityCalibrateIRMirrors_Load(object sender, EventArgs e)
        {
            // Must be cleared before rbtnStrategy_CheckedChanged below, which returns early while
            // m_bLoading is true.
            m_bLoading = false;

            m_rtManagerNanoIR.AlignmentLaserStarted += m_rtManager_AlignmentLaserStarted;
            m_rtManagerNanoIR.AlignmentLaserStopped += m_rtManager_AlignmentLaserStopped;
            m_rtManagerNanoIR.IRLaserErrorDetected += m_rtManager_IRLaserErrorDetected;
            // Both lasers are switched off before the form starts listening for scan data.
            m_rtManagerNanoIR.TurnOffAlignmentLaser(null, null);
            m_rtManagerNanoIR.IRStopLaser();
            m_rtManagerNanoIR.RxCoAverageData += m_rtManager_RxCoAverageData;
             m_rtManagerActuators.FocusPositionChanged += this.NanoIR_FocusPositionUpdated;
            // Reads the current focus position and feeds it through the same handler, so the
            // display has a value before the first FocusPositionChanged event arrives.
            double measure = m_rtManagerActuators.IROAPFocusGetDisplayValue();
            this.NanoIR_FocusPositionUpdated(this, new FocusPositionEventArgs(measure));

            // Called with null arguments purely to derive curStrategy from the radio buttons and
            // refresh the labels, limits, units and table list.
            rbtnStrategy_CheckedChanged(null, null);
            m_scanTarget.ShowBox = false;
            m_scanTarget.ShowXHair = true;
            // The crosshair target is added once here; later map rebuilds clear only height maps,
            // not this scene object.
            m_map.SceneObjects.Add(m_scanTarget);

            m_tbZoom_Scroll(sender, e);

            // Builds the first height map centred on the table values for the selected calibration
            // point.
            m_lbCalibrationPoints_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Saves settings and detaches every handler attached in Load, so the long-lived managers
        /// stop calling into a closed form. The focus laser is then switched off and the map is
        /// cleared.
        /// </summary>
        private void UtilityCalibrateIRMirrors_FormClosing(object sender, FormClosingEventArgs e)
        {
            RegistrySaveState();
          
            m_rtManagerNanoIR.RxCoAverageData -= m_rtManager_RxCoAverageData;
            m_rtManagerNanoIR.AlignmentLaserStarted -= m_rtManager_AlignmentLaserStarted;
            m_rtManagerNanoIR.AlignmentLaserStopped -= m_rtManager_AlignmentLaserStopped;
            m_rtManagerNanoIR.IRLaserErrorDetected -= m_rtManager_IRLaserErrorDetected;
            // Only the actuator manager is null-checked here; the NanoIR manager is dereferenced
            // above without a check.
            if (m_rtManagerActuators != null)
            {
                m_rtManagerActuators.FocusPositionChanged -= this.NanoIR_FocusPositionUpdated;
            }
            m_rtManagerNanoIR.IRFocusLaser = false;

                                
            m_map.ClearHeightMaps();
        }

        /// <summary>
        /// Starts a calibration for the current strategy. METER always passes true, while TIP,
        /// M20M30 and MREF pass IsRingdownAcq.
        /// </summary>
        private void m_btnCalibrate_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears any cancel signal left by an earlier Abort, so the new run does not start
                // out cancelled.
                cxEvent.Reset();
                DisableACQControls();

                switch (CurStrategy)
                {
                    case Strategy.TIP:
                        Calibrate(IsRingdownAcq);
                        break;

                    case Strategy.METER:
                        Calibrate(true);
                        break;

                    case Strategy.M20M30:
                        Calibrate(IsRingdownAcq);
                        break;
                    case Strategy.MREF:
                        Calibrate(IsRingdownAcq);
                        break;

                }
            }
            catch (Exception ex)
            {
                // On failure the cancel event is set so background waits end, and the controls are
                // turned back on. Errors from that recovery are swallowed so the original error is
                // the one reported.
                Program.ShowErrorMessage(ex);
                
                try
                {
                    cxEvent.Set();
                    EnableACQControls();
                }
                catch { }
            }
        }

        private void m_btnUpdate_Click(object sender, EventArgs e)
        {
            UpdateSelectedTableValue();
        }

        /// <summary>
        /// Gets or sets the selected calibration entry on the UI thread. The getter returns only
        /// the first selected item, or null when nothing is selected.
        /// </summary>
        MirrorCalibrationEntry CurTableEntry
        {
            get 
            {
                MirrorCalibrationEntry entry = null;
                
                // The lambda writes into the captured local, so the value assigned on the UI
                // thread during Invoke is visible after Invoke returns.
                Action getter = () =>
                {
                    foreach (MirrorCalibrationEntry item in m_lbCalibrationPoints.SelectedItems)
                    {
                        entry = item;
                        break;
                    }
                };

                if(m_lbCalibrationPoints.InvokeRequired)
                    m_lbCalibrationPoints.Invoke(getter);
                else
                    getter();

                return entry;
            }
            set
            {
                try
                {
                    var entry = value;
                    Action setter = () => {
                        // Setting m_updating makes m_lbCalibrationPoints_SelectedIndexChanged
                        // return early, so the programmatic selection does not overwrite
                        // OptimalX/Y from the table or rebuild the map.
                        m_updating = true;
                        try
                        {
                            m_lbCalibrationPoints.ClearSelected();
                            m_lbCalibrationPoints.SelectedItem = entry;
                        }
                        finally
                        {
                            m_updating = false;
                        }
                        // OptimalX/Y are taken from the entry itself rather than from the table
                        // lookup the selection handler would do. A null value throws here and is
                        // wrapped below.
                        OptimalX = entry.X;
                        OptimalY = entry.Y;
                    };

                    if (m_lbCalibrationPoints.InvokeRequired)
                        m_lbCalibrationPoints.Invoke(setter);
                    else
                        setter();
                }
                catch (Exception ex)
                {
                    throw new Exception("Mirror calibration entry not found in list", ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selection by wavenumber. Any exception raised inside the UI-thread
        /// delegate is captured in getterex and rethrown on the calling thread, so callers on
        /// worker threads see it.
        /// </summary>
        double CurWavenumber
        {
            get
            {
                Exception getterex = null;

                double wavenumber = 0;
                Action getter = () =>
                {
                    try
                    {
                        // Throws when nothing is selected, because CurTableEntry is null; the
                        // error is reported as "Wavenumber not found."
                        wavenumber = CurTableEntry.Wavenumber;
                    }
                    catch (Exception ex)
                    {
                        getterex = new Exception("Wavenumber not found.", ex);
                    }
                };

                if (InvokeRequired)
                    Invoke(getter);
                else
                    getter();

                if (getterex != null)
                    throw getterex;
                else
                    return wavenumber;

            }

            set
            {
                Exception getterex = null;

                var wavenumber = value;
                Action getter = () =>
                {
                    try
                    {
                        // Looks up entries for a one-element wavenumber array and selects the
                        // first match. A null or empty result becomes a "Wavenumber not found"
                        // error rather than a silent no-op.
                        var entries = GetTableEntries(new double[] { wavenumber });
                        if (entries != null && entries.Count > 0)
                        {
                            CurTableEntry = entries[0];
                        }
                        else
                        {
                            getterex = new Exception("Wavenumber not found");
                        }
                    }
                    catch (Exception ex)
                    {
                        getterex = new Exception("Could not select wavenumber.", ex);
                    }
                };

                if (InvokeRequired)
                    Invoke(getter);
                else
                    getter();

                if (getterex != null)
                {
                    throw getterex;
                }
            }

        }
        #endregion

        /// <summary>
        /// Maps the active table to the calibration-file column for the X mirror. For example,
        /// M13M14TIP gives the M13 tip column, and TableYColumn gives M14 for the same table. Any
        /// other table throws.
        /// </summary>
        private Lorvovia.IRLaserCtrl.ConfigFileMirrorCalibration.TableColumn TableXColumn
        {
            get
            {
                switch (CurTable)
                {
                    case TableID.M13M14TIP:
                        return Lorvovia.IRLaserCtrl.ConfigFileMirrorCalibration.TableColumn.M13TipACDCMotorSetting;
  
                    case TableID.M13M14METER:
                        return Lorvovia.IRLaserCtrl.ConfigFileMirrorCalibration.TableColumn.M13MeterMotorSetting;
                    
                    case TableID.M20M30:
                        return Lorvovia.IRLaserCtrl.ConfigFileMirrorCalibration.TableColumn.M20ACDCMotorSetting;

                    case TableID.MREF:
                        return Lorvovia.IRLaserCtrl.ConfigFileMirrorCalibration.TableColumn.MREFxMotorSetting;
                   
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        private Lorvovia.IRLaserCtrl.ConfigFileMirrorCalibration.TableColumn TableYColumn
        {
            get
            {
                switch (CurTable)
                {
                    case TableID.M13M14TIP:
                        return Lorvovia.IRLaserCtrl.ConfigFileMirrorCalibration.TableColumn.M14TipACDCMotorSetting;

                    case TableID.M13M14METER:
                        return Lorvovia.IRLaserCtrl.ConfigFileMirrorCalibration.TableColumn.M14MeterMotorSetting;

                    case TableID.M20M30:
                        return Lorvovia.IRLaserCtrl.ConfigFileMirrorCalibration.TableColumn.M30ACDCMotorSetting;

                    case TableID.MREF:
                        return Lorvovia.IRLaserCtrl.ConfigFileMirrorCalibration.TableColumn.MREFyMotorSetting;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        bool HasM13M14
        {
            get { return m_rtManagerActuators.IRHasM13 && m_rtManagerActuators.IRHasM14; }
        }

        bool HasM20M30
        {
            get { return m_rtManagerActuators.IRHasM20 && m_rtManagerActuators.IRHasM30; }
        }

        /// <summary>
        /// True only in SNOM acquisition mode, when not in ringdown acquisition, and when both MREF
        /// X and Y actuators are present. Autoscan refuses to run when this is true.
        /// </summary>
        bool HasMREFXY
        {
            get
            {
                if (m_rtDirector.AcquisitionMode != DirectorOfRealtimeManagement.AcqMode.SNOM)
                    return false;
                if (IsRingdownAcq)
                    return false;
                return m_rtManagerActuators.IRHasMREFX && m_rtManagerActuators.IRHasMREFY;
            }
        }

        bool CalibrateBothTipAndMeter
        {
            get { return this.chkTipAndMeter.Checked; }
        }

        /// <summary>
        /// Number of grid points per side; the scan fills Resolution squared cells. The cast
        /// truncates a fractional value.
        /// </summary>
        private int Resolution
        {
            get { return (int)m_dtbResolution.Value; }
        }

        /// <summary>
        /// Reads and writes the merit-channel combo box. When called off the UI thread the property
        /// re-enters itself through Invoke, so the body below always runs on the UI thread.
        /// </summary>
        private DataChannel MeritChannel
        {
            get
            {
                if (cbChannels.InvokeRequired)
                {
                    return (DataChannel)cbChannels.Invoke(new Func<DataChannel>(() => { return this.MeritChannel; }));
                }
                // If nothing is selected, or the item is not a DataChannel, DisabledChannel is
                // returned instead of null.
                return cbChannels.SelectedItem as DataChannel ?? Lorvovia.Data.DataChannel.DisabledChannel;
            }
            set
            {
                if (cbChannels.InvokeRequired)
                {
                    cbChannels.Invoke(new Action<DataChannel>((c) => { this.MeritChannel = c; }), value);
                    return;
                }

                try
                {
                    cbChannels.SelectedItem = value;
                    // Assigning a value that is not in the list leaves SelectedItem null, so the
                    // first channel is selected instead.
                    if (cbChannels.SelectedItem == null)
                        cbChannels.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex);
                    try
                    {
                        cbChannels.SelectedIndex = 0;
                    }
                    catch
                    {
                        //do nothing
                    }
                }
            }
        }

        double DeltaDampingFactor
        {
            get { return tbDampingFactor.Value; }
            set { tbDampingFactor.Value = value; }
        }

        int MinimumScans
        {
            // Rounds up, so a slider value of 2.3 gives 3 scans.
            get { return (int)Math.Ceiling(tbMinScans.Value); }
            set { tbMinScans.Value = value; }
        }

        int MaximumScans
        {
            get { return (int)Math.Ceiling(tbMaxScans.Value); }
            set { tbMaxScans.Value = value; }
        }

        /// <summary>
        /// Picks the max-delta limit for the active steering set. Only M13M14 and M20M30 are
        /// handled; any other set throws.
        /// </summary>
        private double CurSteeringSetMaxDelta
        {
            get
            {
                switch (CurSteeringSet)
                {
                    case SteeringSet.M13M14: return M13M14MaxDelta;
                    case SteeringSet.M20M30: return M20M30MaxDelta;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        private double CurSteeringSetMaxSigma
        {
            get
            {
                switch (CurSteeringSet)
                {
                    case SteeringSet.M13M14: return M13M14MaxSigma;
                    case SteeringSet.M20M30: return M20M30MaxSigma;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        double M20M30MaxDelta
        {
            get { return tbM20M30MaxDelta.Value; }
            set { tbM20M30MaxDelta.Value = value; }
        }

        double M20M30MaxSigma
        {
            get { return tbM20M30MaxSigma.Value; }
            set { tbM20M30MaxSigma.Value = value; }
        }

        double M13M14MaxDelta
        {
            get { return tbM13M14MaxDelta.Value; }
            set { tbM13M14MaxDelta.Value = value; }
        }

        double M13M14MaxSigma
        {
            get { return tbM13M14MaxSigma.Value; }
            set { tbM13M14MaxSigma.Value = value; }
        }

        double TargetRingdownAmplitude
        {
            get { return this.tbTargetAmp.Value; }
            set { this.tbTargetAmp.Value = value; }
        }

        double MaxRingdownAmplitude
        {
            get { return this.tbMaxAmp.Value; }
            set { this.tbMaxAmp.Value = value; }
        }

        double MinimumLaserPower
        {
            get { return this.tbMinLaserPower.ValueHecto; }
            set { this.tbMinLaserPower.ValueHecto = value; }
        }

        double MaximumLaserPower
        {
            get { return this.tbMaxLaserPower.ValueHecto; }
            set { this.tbMaxLaserPower.ValueHecto = value; }
        }

        double DiameterOptimumRatio
        {
            get { return this.tbDiamOptimumRatio.ValueHecto; }
            set { this.tbDiamOptimumRatio.ValueHecto = value; }
        }

        double RingdownAmplitudeThreshold
        {
            get { return this.tbAmpThreshold.ValueHecto; }
            set { this.tbAmpThreshold.ValueHecto = value; }
        }

        /// <summary>
        /// Beam-diameter convention from the combo box. The getter falls back to InvESquared when
        /// nothing usable is selected or reading fails.
        /// </summary>
        SpotDiameter SpotConvention
        {
            get
            {
                try
                {
                    SpotDiameterDefinition item = this.cbBeamDiameterConvention.SelectedItem as SpotDiameterDefinition;
                    if (item != null)
                        return item.Convention;
                }
                catch
                {
                    // I don't think anyone cares if this fails
                }
                return SpotDiameter.InvESquared;
            }
            set
            {
                try
                {
                    // If the definition for the requested convention is not among the items, the
                    // first item is selected rather than leaving the selection unchanged.
                    if (this.cbBeamDiameterConvention.Items.Contains(SpotDiameterList.Get(value)))
                    {
                        this.cbBeamDiameterConvention.SelectedItem = SpotDiameterList.Get(value);
                    }
                    else
                    {
                        this.cbBeamDiameterConvention.SelectedIndex = 0;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Could not set beam-diameter convention value.", ex);
                }
            }
        }

        /// <summary>
        /// True only when the acquisition mode is not SNOM and the IR6455 configuration takes its
        /// laser pulse source from External.
        /// </summary>
        bool IsRingdownAcq
        {
            get
            {
                if (IsLaserCW) return false;
                if (!ConfigFile<ConfigFileIR6455>.Config.LaserPulseSource.Equals(ConfigFileIR6455.LaserPulse.External)) return false;
                else return true;
            }
        }

        bool IsLaserCW
        {
            get
            {
                return m_rtDirector.AcquisitionMode == DirectorOfRealtimeManagement.AcqMode.SNOM;
            }
        }

        /// <summary>
        /// Returns false during ringdown acquisition and ignores writes there. Turning the IR laser
        /// on also unchecks the alignment laser, so the two boxes are never both set by this
        /// setter.
        /// </summary>
        bool KeepIRLaserOn
        {
            get
            {
                return IsRingdownAcq ? false : chkIRLaserOn.Checked;

            }
            set
            {
                if (IsRingdownAcq) return;

                if (value)
                    chkAlignLaserOn.Checked = false;

                chkIRLaserOn.Checked = value;
            }
        }

        bool UseAlignLaser
        {
            get
            {
                // True only when the alignment box is checked and the IR-laser box is not, so the
                // IR laser takes precedence.
                return IsRingdownAcq ? false : !chkIRLaserOn.Checked && chkAlignLaserOn.Checked;
            }
            set
            {
                if (IsRingdownAcq) return;
                if (value) 
                    chkIRLaserOn.Checked = false;

                chkAlignLaserOn.Checked = value;
            }
        }

        #region Event Handling
        /// <summary>
        /// Handles one co-averaged reading per scan point. Only the channel that matches the mode
        /// is used: IRC1 when Meter is not selected, DetsigChannel0 when it is.
        /// </summary>
        private void m_rtManager_RxCoAverageData(CoAverageChannel channel, int curPt, double[] data, double wavenumber)
        {
            if (((channel == CoAverageChannel.IRC1) && !m_rbtnMeter.Checked) 
                || ((channel == CoAverageChannel.DetsigChannel0) && m_rbtnMeter.Checked))
            {

                // The zero timeout makes this a non-blocking test, so once the scan is complete or
                // aborted, late readings fall through and are ignored.
                if (scanCompleteEvent.WaitOne(0) == false)
                {
                    //the user may have canceled the operation during the previous scan and move to be complete
                    //in that case, we end up asserting WaitForNewCoAverage twice-- deny second assertion.

                    //calculate an amplitude from the returned co-average data.
                    m_results[m_curPt] = CalculatePeakToPeakAmplitude(data);

                    // Flags readings above the configured maximum ringdown amplitude; the scan
                    // itself carries on.
                    if (m_results[m_curPt] > MaxRingdownAmplitude)
                     {
                         PeakOutOfRange.Set();
                     }

                    
                    //set the amplitude into the height map data.
                    var xndx = m_curPt % Resolution;
                    // Rows are stored bottom-up: the first scanned row (m_curPt 0..Resolution-1)
                    // has yndx = Resolution-1.
                    var yndx = Resolution - (m_curPt / Resolution) - 1;

                    // With Resolution 4 and m_curPt 5: xndx = 1, yndx = 4 - 1 - 1 = 2, so the
                    // value goes to cell 4*2+1 = 9.
                    m_heightMap.Data[(Resolution * yndx) + xndx] = (float)m_results[m_curPt];

                    //increment the iteration of points we have scanned.
                    ++m_curPt;

                    // The progress bar is updated only for single scans; other runs skip it here.
                    if (singleScan) UpdateProgressBar();

                    //invoke update the color on map.

                    BeginInvoke( (Action<PlotObjectHeightMap>)UpdateColors, m_heightMap);

                    //once we're done scanning, this value will grow to be exactly resolution squared.

                    if (m_curPt < Resolution * Resolution)
                    {
                        //if we are at the end of the row, advance the "current scan line" and put the X back to the start of the row.

                        if (0 == m_curPt % Resolution)
                        {
                            // At the start of a new row, Y steps by ResolutionInUnits but never
                            // past m_yEnd, and X returns to m_xStart. Both mirrors are moved,
                            // because X is far from its last position.
                            m_curY = Math.Min(m_curY + ResolutionInUnits, m_yEnd);
                            m_curX = m_xStart;
                            MoveMirror(SteeringAxis.X, m_curX);
                            MoveMirror(SteeringAxis.Y, m_curY);
                        }
                        else //if we aren't at the edge of the row, increment along X.
                        {
                            // Within a row only X moves, clamped at m_xEnd so rounding cannot
                            // carry the mirror past the scan window.
                            m_curX = Math.Min(m_curX + ResolutionInUnits, m_xEnd);
                            MoveMirror(SteeringAxis.X, m_curX);
                        }

                        //we've set the new mirror, now wait in this thread until the mirror is ready.

                        if (m_rtManagerNanoIR.IR6455Config.WaitForMotors)
                        {
                            // Waits up to 8 seconds for the motors to settle. Passing cxEvent lets
                            // Abort end the wait early.
                            m_rtManagerActuators.IRWaitForAllMotors(TimeSpan.FromSeconds(8.0), cxEvent);
                        }

                        // Re-arming is skipped after a cancel, so no further readings are
                        // requested and the scan stops at this point.
                        if (!CancelWasPressed)
                        {
                            {
                                // Re-arms the next acquisition: the HR co-average trigger while
                                // collecting background with that trigger enabled, otherwise the
                                // IR6455 co-averager. The reading it produces re-enters this
                                // handler for the next point.
                                if ((m_rtManagerNanoIR.IRCollectingBackground) && (m_rtManagerNanoIR.HRCoAvgTrigEnabled))
                                {
                                    m_rtManagerNanoIR.HRCoAvgTrigStart();
                                }
                                else
                                {
                                    m_rtManagerNanoIR.IR6455.ArmCoAverager();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Set before anything else, so any reading that arrives during the
                        // shutdown below is ignored by the WaitOne(0) test.
                        scanCompleteEvent.Set();
                        //finish AFM laser pulsing first..
                        m_rtDirector.NanoIR.IRStopLaser();
                        // Background collection ends with the scan, so later acquisitions do not
                        // take the HR trigger path above.
                        m_rtDirector.NanoIR.IRCollectingBackground = false;


                        // The optimum search, pan and control re-enable run only when singleScan
                        // is true; when it is false, this completion step leaves them out.
                        if (singleScan)
                        {
                            CalculateOptimalXYLocations();
                            PanToOptimalXYLocations();
                            EnableACQControls();
                        }
             
                        // Interpolated maps must recompute their interpolated grid from the raw
                        // cells before recolouring.
                        if (m_heightMap is PlotObjectHeightMap2DInterpolated)
                            ((PlotObjectHeightMap2DInterpolated)m_heightMap).CalculateInterpolatedData();

                        UpdateColors();
                        // Restores the default, so a scan that was run with singleScan false does
                        // not carry that flag into the next one.
                        this.singleScan = true;


                    }
                }
            }

        }

        /// <summary>
        /// Keeps the alignment checkbox in step with the hardware. A call from another thread is
        /// re-posted to the UI thread with Invoke and returns, so the body runs once, on the UI
        /// thread.
        /// </summary>
        private void m_rtManager_AlignmentLaserStarted()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(m_rtManager_AlignmentLaserStarted));
                return;
            }
            chkAlignLaserOn.Checked = true;
            
        }

        private void m_rtManager_AlignmentLaserStopped()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(m_rtManager_AlignmentLaserStopped));
                return;
            }
            chkAlignLaserOn.Checked = false;

        }

        /// <summary>
        /// A laser error aborts the scan the same way the Cancel button does.
        /// </summary>
        private void m_rtManager_IRLaserErrorDetected(object sender, IRLaserErrorEventArgs e)
        {
            this.Abort();
        }

        private void m_map_PannedTo(float x, float y)
        {
            //These should be x and y, not PixelCenterX/Y
            m_scanTarget.MoveTarget(x, y, 0);
            // Panning or targeting the map both moves the crosshair and sets the chosen point as
            // the new optimum.
            OptimalX = x;
            OptimalY = y;
            
        }

        /// <summary>
        /// Applies the new interpolation mode only to interpolated maps, then recomputes and
        /// recolours; other map types ignore the change.
        /// </summary>
        private void m_cbInterpolation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_heightMap is PlotObjectHeightMap2DInterpolated)
            {
                PlotObjectHeightMap2DInterpolated.InterpolationModeDefinition item = this.m_cbInterpolation.SelectedItem as PlotObjectHeightMap2DInterpolated.InterpolationModeDefinition;
                if (item != null)
                {
                    ((PlotObjectHeightMap2DInterpolated)m_heightMap).InterpolationMode = item.Type;
                    ((PlotObjectHeightMap2DInterpolated)m_heightMap).CalculateInterpolatedData();
                    UpdateColors(m_heightMap);
                }
            }

        }
        /// <summary>
        /// Copies the chosen power preset into the power slider. The slider's own update handler
        /// then rebuilds the map.
        /// </summary>
        private void m_cbLaserPowerDiscrete_SelectedIndexChanged(object sender, EventArgs e)
        {
            ManagerRealTimeActuators.DiscretePower item = m_cbLaserPowerDiscrete.SelectedItem as ManagerRealTimeActuators.DiscretePower;
            if (item != null)
            {
                m_tbLaserPower.ValueHecto = item.Value;
                
            }

        }

        /// <summary>
        /// Recentres on the table's X/Y values for the selected wavenumber and rebuilds the map. It
        /// returns early while the CurTableEntry setter is changing the selection, so those values
        /// are not overwritten.
        /// </summary>
        private void m_lbCalibrationPoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_updating) return;
            OptimalX = m_mirrorCal.Value(TableXColumn, Wavenumber);
            OptimalY = m_mirrorCal.Value(TableYColumn, Wavenumber);

            m_map.ClearHeightMaps();
            CreateMap();

            UpdateZoom();
        }

        /// <summary>
        /// Any power change discards the current height maps and builds a fresh one.
        /// </summary>
        private void m_tbLaserPower_ValueUpdated()
        {
            m_map.ClearHeightMaps();
            CreateMap();
            UpdateZoom();
        }

        private void m_tbPolarization_ValueUpdated()
        {
            m_tbLaserPower_ValueUpdated();
            // The polarization focus offset applies only when the rotary polarizer is enabled;
            // otherwise it is forced to 0. The calibration file is then re-read from the laser
            // controller and the entry list reloaded, since the table values may now differ.
            m_rtManagerNanoIR.IRLaser.LaserCtrl.FocusOffsetPolarization = m_rtManagerActuators.IRRotaryPolarizerEnabled ? m_tbPolarization.Value : 0;
            m_mirrorCal = m_rtManagerNanoIR.IRLaser.LaserCtrl.CalFile;
            LoadCalibrationEntries();
        }

        private void m_cbPolarizationDiscrete_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while the form is loading, so restored settings do not push a polarization
            // value.
            if (m_bLoading) return;

            ManagerRealTimeActuators.DiscretePolarization item = m_cbPolarizationDiscrete.SelectedItem as ManagerRealTimeActuators.DiscretePolarization;
            if (item != null)
            {
                m_tbPolarization.Value = item.Value;
            }
        }

        private void m_cbMapPalette_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Loads the palette by the combo box's display text, then repaints.
            this.LoadPalette(this.m_cbMapPalette.Text);
            UpdateColors();
        }

        private void m_tbZoom_Scroll(object sender, EventArgs e)
        {
            UpdateRangeLabel();
            UpdateZoom();
        }

        private void m_btnSelectOptimizationPoint_Click(object sender, EventArgs e)
        {
            m_map.CursorType = PlotCursorType.Target;
        }

        private void m_btnPan_Click(object sender, EventArgs e)
        {
            m_map.CursorType = PlotCursorType.Pan;
        }

        /// <summary>
        /// Resetting the pan reruns the selection handler, which recentres on the table values and
        /// rebuilds the map.
        /// </summary>
        private void m_btnResetPan_Click(object sender, EventArgs e)
        {
            m_lbCalibrationPoints_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Switches calibration strategy. Settings of the outgoing strategy are stored before
        /// curStrategy changes and those of the new one are restored after; if no radio button is
        /// checked, the strategy stays as it was.
        /// </summary>
        private void rbtnStrategy_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bLoading) return;
            StoreSettings(curStrategy);

            if (m_rbtnTip.Checked)
            {
                curStrategy = Strategy.TIP;
            }
            else if (this.m_rbtnMeter.Checked)
            {
                curStrategy = Strategy.METER;
            }
            else if (this.rbtnM20M30.Checked)
            {
                curStrategy = Strategy.M20M30;
            }
            else if (this.rbtnMREF.Checked)
            {
                curStrategy = Strategy.MREF;
            }

            RestoreSettings(CurStrategy);

            // The merit channel is shown only for non-ringdown, non-Meter strategies. The Meter
            // strategy reads DetsigChannel0 in the data handler instead.
            cbChannels.Visible = (!IsRingdownAcq && !CurStrategy.Equals(Strategy.METER));

            // The label names the mirror pair for the active table; both M13M14 tables share one
            // label.
            switch (CurTable)
            {
                case TableID.M20M30:
                    lblTableSource.Text = "M20/M30";
                    break;
                case TableID.M13M14TIP:
                case TableID.M13M14METER:
                    lblTableSource.Text = "M13/M14";
                    break;
                case TableID.MREF:
                    lblTableSource.Text = "MREFX/MREFY";
                    break;
            }

      
            UpdateRangeLabel();
            UpdateRangeLimits();
            UpdateMapUnits();
            LoadCalibrationEntries();

        }

        /// <summary>
        /// After the build dialog closes, the table file is reloaded from the program's path, and
        /// both m_mirrorCal and the list are refreshed to match it. Any failure is reported as a
        /// mirror calibration error.
        /// </summary>
        private void m_btnBuildDefaultTable_Click(object sender, EventArgs e)
        {
            try
            {
                new ActionFormBuildDefaultTableByOffset(m_rtDirector).ShowDialog(this);
                m_rtManagerNanoIR.IRLaser.LaserCtrl.LoadMirrorCalibration(Program.FilePath(@"MirrorCalibration.tbl"));
                m_mirrorCal = m_rtManagerNanoIR.IRLaser.LaserCtrl.CalFile;
                LoadCalibrationEntries();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Mirror Calibration Error");
            }
        }

        /// <summary>
        /// Runs an automatic table build. It refuses outright on systems with MREF mirrors and
        /// stops if TestBackupAndContinue returns false.
        /// </summary>
        private void m_btnAutoScan_Click(object sender, EventArgs e)
        {
            try
            {
                if (HasMREFXY)
                {
                    throw new NotSupportedException("Autoscan is not available on systems that have interferometer reference mirrors.");
                }

                StoreSettings(CurStrategy);

                if (TestBackupAndContinue() == false)
                {
                    return;
                }
                else
                {
                    // With M20/M30 present and both tip and meter requested, the NIR2 build runs;
                    // PromptRequired chooses between the full and beamsplitter-only variants.
                    if (HasM20M30 && CalibrateBothTipAndMeter)                    
                    {
                        if (PromptRequired)
                            PerformAutoTableBuild_NIR2();
                        else
                            PerformAutoTableBuild_NIR2_beamsplitterOnly();
                    }
                    else
                    { 
                        var list = new List<Strategy>();   
                        // Strategy list example: CurStrategy METER with the box unchecked gives
                        // [METER]; with it checked, [TIP, METER]. M20M30 or MREF with the box
                        // unchecked gives an empty list.
                        if ((CurStrategy == Strategy.TIP) || ((CalibrateBothTipAndMeter)))
                            list.Add(Strategy.TIP);
                        if (Strategy.METER == CurStrategy || CalibrateBothTipAndMeter)
                            list.Add(Strategy.METER);

                        PerformAutoTableBuildByTarget(list);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_dtbResolution_ValueUpdated()
        {
            CreateMap();
        }

        private void m_btnCleanConsole_Click(object sender, EventArgs e)
        {
            m_tbAutoScanConsole.Clear();
            // With the console empty, Clean and Save are disabled.
            this.m_btnCleanConsole.Enabled = false;
            this.m_btnSaveConsole.Enabled = false;
        }

        private void m_btnSaveConsole_Click(object sender, EventArgs e)
        {
            try
            { 
                var dlg = new SaveFileDialog();
                dlg.Filter = "Text Files (*.txt)|*.txt";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    var writer = new StreamWriter(dlg.FileName);
                    writer.Write(m_tbAutoScanConsole.Text);
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Unable to write to text file.");
            }
        }
        #endregion
        
        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            Abort();
        }


        #region Polarization
        /// <summary>
        /// Degrees use a -90..90 range. Microsteps use the converted equivalents of 0 and 360
        /// degrees, so the two unit modes do not cover the same angular span.
        /// </summary>
        private void m_rbPolarizerUnitsDeg_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbPolarizerUnitsDeg.Checked)
            {
                m_tbPolarization.Units.Metric = Lorvovia.Metric.Metric.Angle;

                m_tbPolarization.RangeMin = -90;
                m_tbPolarization.RangeMax = 90;
            }
            else
            {
                m_tbPolarization.Units.Metric = Lorvovia.Metric.Metric.Microsteps;
                m_tbPolarization.RangeMin = m_rtManagerActuators.ConvertRP_DegToMicrosteps(0);
                m_tbPolarization.RangeMax = m_rtManagerActuators.ConvertRP_DegToMicrosteps(360);
            }
        }
        #endregion
        #region Save CSV
        private void m_btnExportCSV_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            // The default file name is the form title with its extension removed.
            dlg.FileName = Program.FileName(this.Text).Replace("."+Program.Ext(this.Text), "");
            dlg.Filter = "Comma Separated Values (*.csv)|*.csv|Tab Separated Values (*.txt)|*.txt";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                using (StreamWriter sw = new StreamWriter(dlg.FileName))
                {
                    string ext = Program.Ext(dlg.FileName).ToLower();
                    // FilterIndex is 1-based: 1 writes comma-separated values and 2 writes
                    // tab-separated values.
                    if(1==dlg.FilterIndex)
                        this.m_heightMap.ExportToCSV(sw, ',');
                    else if(2==dlg.FilterIndex)
                        this.m_heightMap.ExportToCSV(sw, '\t');
                }
            }
        }
        #endregion
        #region Beam Profile
        private void m_btnBeamProfile_Click(object sender, EventArgs e)
        {
            var form = new AnalysisStudio.Controls.BeamProfileForm();
            // Hands the current 2D map data to the beam-profile dialog, which is shown modally.
            form.SetData(GetPlugInData(GetData2D()));
            form.ShowDialog();
        }

        #endregion
        #region AdjustFocus

        /// <summary>
        /// The focus drive runs while the button is held. Releasing the mouse ends the button's
        /// capture, which raises MouseCaptureChanged, and that handler stops the motor.
        /// </summary>
        private void btnUp_MouseDown(object sender, MouseEventArgs e)
        {
            m_rtManagerActuators.IROAPFocusMoveForward();
        }

        private void btnUp_MouseCaptureChanged(object sender, EventArgs e)
        {
            m_rtManagerActuators.IROAPFocusStop();
        }

        private void btnDn_MouseDown(object sender, MouseEventArgs e)
        {
            m_rtManagerActuators.IROAPFocusMoveBackward();
        }

        private void btnDn_MouseCaptureChanged(object sender, EventArgs e)
        {
            m_rtManagerActuators.IROAPFocusStop();
        }
        #endregion
    }
}
