/*
 * Applies pending display changes for the IR optimize window from one update handler that checks
 * several signal handles without blocking and acts on each that is set: plotting line data,
 * clearing the chart, re-running the size handler, pushing the interpolated 2D map, estimating
 * remaining scan time and restoring the controls when a scan completes. DoUpdateImage recalculates
 * the height map's interpolation and then sets m_2DMapEvent, so the map reaches Map2D only on a
 * later pass of DoUpdate1DGraph. The focus label is refreshed at the end of every pass. Laser
 * tuning moves the steering actuators before it tunes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Lorvovia.Controls;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.Stage;
using Lorvovia.Logger;
using AnalysisStudio.Controls;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Exceptions;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// Interaction logic for UtilityIROptimizeWPF.xaml
    /// </summary>
    public partial class UtilityIROptimizeWPF : System.Windows.Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Each block below is independent; several can fire in one call, and they run in the order
        /// written, so a clear requested together with new line data wipes that data right after it
        /// is plotted.
        /// </summary>
        private void DoUpdate1DGraph(object sender, EventArgs e)
        {
            Program.WriteDebugToLog("IR optimize: begin DoUpdate1DGraph");
            // WaitOne(0) tests the handle and returns at once, so this handler never waits for the
            // scan thread.
            if (m_1DGraphEvent.WaitOne(0))
            {
                // Line data is drawn only while a scan is running (the button reads "Stop") or
                // while the laser is kept on.
                if (ScanStopBtnLabel == "Stop" || KeepLaserOn)
                {
                    Program.WriteDebugToLog("IR optimize: DoUpdateImage plot hs data");
                    PlotHSData(m_rxData);
                }
            }

            if (m_clearGraphEvent.WaitOne(0))
            {
                Program.WriteDebugToLog("IR optimize: DoUpdateImage clear chart data");
                Chart.ClearAllData();
            }

            if (m_focusCaptureVisibleEvent.WaitOne(0))
            {
                Program.WriteDebugToLog("IR optimize: DoUpdateImage FocusCaptureVisibleEvent call UtilityIROptimizeWPF_SizeChanged");
                // The size handler is called directly with null sender and arguments to redo the
                // layout now that focus capture changed.
                this.UtilityIROptimizeWPF_SizeChanged(null, null);
            }

            if (m_2DMapEvent.WaitOne(0))
            {
                Program.WriteDebugToLog("IR optimize: DoUpdateImage m_2DMapEvent is set");
                PlotObjectHeightMap2DInterpolated heightMap = m_heightMap as PlotObjectHeightMap2DInterpolated;
                // A separate copy is made so the threshold adjustment below leaves the
                // interpolated data itself unchanged.
                var heightMapData = new float[Enumerable.Count(heightMap.InterpolatedData)];
                Program.WriteDebugToLog("IR optimize: DoUpdateImage Block copy data from heightmap to color array");
                Array.Copy(heightMap.InterpolatedData, heightMapData, Enumerable.Count(heightMap.InterpolatedData));
                
                // Max throws on an empty sequence. If every value is below ThresholdValue, the
                // copy's first element is raised to it, so the copy's range always reaches the
                // threshold.
                if (heightMap.InterpolatedData.Max() < ThresholdValue)
                {
                    heightMapData[0] = (float)ThresholdValue; 
                }
                
                Program.WriteDebugToLog("IR optimize: DoUpdateImage Map2D.SetData");
                // Map2D receives both the unaltered interpolated values and the adjusted copy.
                Map2D.SetData(heightMap.InterpolatedData, heightMapData, heightMap.Size.X, heightMap.Size.Y, heightMap.InterpolatedRows, heightMap.InterpolatedColumns, SelectedSteeringSet.Units.String, SelectedChannel.DataUnits, heightMap.Center.x, heightMap.Center.y);
                
            }

            if (m_ProgressBarEvent.WaitOne(0))
            {
                Program.WriteDebugToLog("IR optimize: DoUpdateImage m_progressBarEvent is set");
                Program.WriteDebugToLog("IR optimize: DoUpdateImage stop the watch");
                m_watch.Stop();
                m_timeDiff += m_watch.ElapsedMilliseconds;
                // Remaining seconds are the points left (PointsPerLine squared minus m_pointNum +
                // 1 done) times the average milliseconds per point, over 1000; with PointsPerLine
                // 10, m_pointNum 19 and m_timeDiff 4000 this is 80 × 200 / 1000 = 16 seconds left.
                this.ProgressBarLabel = "" + Math.Round((PointsPerLine * PointsPerLine - m_pointNum - 1) * (m_timeDiff / (m_pointNum + 1)) / 1000, 0) + " seconds left";
                this.ProgressBarValue = m_pointNum;
                // Restarting the watch makes the next interval count only the time since this
                // update.
                m_watch.Restart();
            }

            if (m_completeEvent.WaitOne(0))
            {
                Program.WriteDebugToLog("IR optimize: DoUpdateImage m_completeEvent is set");
                try
                {
                    Program.WriteDebugToLog("IR optimize: DoUpdateImage set button label");
                    // The label goes back to "Auto Scan" when more than one position is selected,
                    // else "Focus Capture" when that panel is shown, else "Scan".
                    if (this.OptimizedIRPosList.SelectedItems.Count > 1)
                    {
                        ScanStopBtnLabel = "Auto Scan";
                    }
                    else if (Visibility.Collapsed != this.FocusCaptureVisibility)
                    {
                        ScanStopBtnLabel = "Focus Capture";
                    }
                    else
                    {
                        ScanStopBtnLabel = "Scan";
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                Program.WriteDebugToLog("IR optimize: DoUpdateImage update UI");
                ScanBackgroundColor = m_greenBackgroundColor;
                ProgressBarLabel = "Completed";
                ProgressBarValue = 0;
                Program.WriteDebugToLog("IR optimize: DoUpdateImage enable controls");
                EnableControls = true;
                Program.WriteDebugToLog("IR optimize: DoUpdateImage stop the watch");
                m_watch.Stop();
            }

            Program.WriteDebugToLog("IR optimize: DoUpdateImage call Actuators_FocusPositionUpdated handler");
            // This runs on every pass, whether or not any handle was set.
            Actuators_FocusPositionUpdated(this, new FocusPositionEventArgs(m_rtDirector.Actuators.IROAPFocusGetDisplayValue()));
        }

        private void NotifyUpdateImage()
        {
            this.updateWorker.NotifyUpdate();
        }

        private void DoUpdateImage()
        {
            Program.WriteDebugToLog("IR optimize: DoUpdateImage");
            // m_heightMap must be a PlotObjectHeightMap2DInterpolated; otherwise the cast yields
            // null and the next use throws.
            PlotObjectHeightMap2DInterpolated heightMap = m_heightMap as PlotObjectHeightMap2DInterpolated;
            if (this.Interpolation)
            {
                heightMap.InterpolationMode = PlotObjectHeightMap2DInterpolated.InterpolationType.Cosine;
            }
            else
            {
                heightMap.InterpolationMode = PlotObjectHeightMap2DInterpolated.InterpolationType.None;    // Don't interpolate
            }

            heightMap.CalculateInterpolatedData();
            Program.WriteDebugToLog("IR optimize: DoUpdateImage data interpolated");
            Program.WriteDebugToLog("IR optimize: 2D map event set()");
            // Signalling here hands the new data to DoUpdate1DGraph, which pushes it to Map2D on
            // its next pass.
            m_2DMapEvent.Set();
        }

        private void DoLaserTuneProc()
        {
            try
            {
                // Tuning is skipped entirely when there is no laser control or the laser is not
                // emitting.
                if (irLaserControl != null && irLaserControl.IsEmitting)
                {
                    Program.WriteDebugToLog("IR optimize: DoLaserTuneProc move actuators");
                    MoveSteeringActuators(this.SelectedWaveNumber, this.SelectedXCoordinateLabel, this.SelectedYCoordinateLabel);
                    Program.WriteDebugToLog("IR optimize: DoLaserTuneProc tune lasers");
                    // The actuators are positioned first, then the laser is tuned for the same
                    // wavenumber, with m_cancelEvent passed to the tuning call.
                    irLaserControl.TuneTo(GetBeamSteeringObject(this.SelectedWaveNumber), m_cancelEvent, null);
                    Program.WriteDebugToLog("IR optimize: DoLaserTuneProc finished");
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with this message and the original as inner exception.
                throw new Exception("Error tuning laser.", ex);
            }
        }

        private void Actuators_FocusPositionUpdated(object sender, FocusPositionEventArgs e)
        {
            try
            {
                Program.WriteDebugToLog("IR optimize: Actuators_FocusPositionUpdated");
                double position = e.Position;
                // On a Mirage system the event's position is ignored and the Z stage axis is read
                // instead, converted from FocusCapturePositionPrefix to micro; with no Z axis the
                // label shows 0.
                if (m_rtDirector.NanoIR.IsMirage)
                {
                    StageAxis axis = m_rtDirector.AFM.Stage.AxisZ;

                    if (axis != null)
                    {
                        position = DataValue.Convert(axis.GetPosition(), this.FocusCapturePositionPrefix, Prefix.micro);
                    }
                    else
                    {
                        position = 0;
                    }
                }

                Program.WriteDebugToLog("IR optimize: Actuators_FocusPositionUpdated update IRFocusLabel");
                // The format rounds to a whole number, so 12.6 is shown as "13 pt".
                IRFocusLabel = string.Format("{0:0}", position) + " pt";
                Program.WriteDebugToLog("IR optimize: Actuators_FocusPositionUpdated finished");
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a failed label update does not propagate out of
                // DoUpdate1DGraph.
                Logger.Instance.LogError(ex);
            }
        }
    }
}
