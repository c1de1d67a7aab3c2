/*
 * Manages a background high-speed capture, plots its samples, and finds where to centre the 2D
 * scan map by taking the centroid of a resampled scan channel. It also fills the window's
 * selection lists (power, polarization, probe power, detector gain, ref-arm attenuator, laser
 * stages, patterns) from the hardware actuators held by m_rtDirector. A selected beam offset is
 * turned into crosshair and stage moves through an angle transform picked by the steering set.
 * Closing the window checks OptimizedIRPosCollection and the current selection for unsaved points.
 * Most methods share Results, PointsPerLine, m_heightMap, SelectedSteeringSet and
 * OptimizedIRPosCollection as common state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using System.Threading;
using Lorvovia.Config;
using Lorvovia.Utilities;
using Lorvovia.Plot;
using Lorvovia.Metric;
using Lorvovia.Plot2D.WPF;
using System.Windows.Markup;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Media.Media3D;
using Lorvovia.Controls;
using Lorvovia.IRLaserCtrl;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// Interaction logic for UtilityIROptimizeWPF.xaml
    /// </summary>
    public partial class UtilityIROptimizeWPF : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Stops the capture thread in two stages: it signals the kill event, then waits up to one
        /// second. Only if the wait times out does it abort the thread and pause for half a second.
        /// Every path that reaches the end also sets m_clearGraphEvent.
        /// </summary>
        private void StopLocalHSCapture()
        {
            try
            {
                Program.WriteDebugToLog("StopLocalHSCapture: commencing");
                Program.WriteDebugToLog("StopLocalHSCapture: localHSCaptureKillEvent.Set()");
                // The kill event is set before any join so the thread can see the stop request
                // while it is being waited on. It is set even when no thread exists.
                this.localHSCaptureKillEvent.Set();
                if (((this.localHSCaptureThread != null) && (this.localHSCaptureThread.IsAlive)))
                {
                    Program.WriteDebugToLog("StopLocalHSCapture: localHSCaptureThread is alive. Waiting for it to finish");
                    Program.WriteDebugToLog("StopLocalHSCapture: wait 1 second for thread to finish");
                    // Join returns false only when the thread is still running after one second,
                    // and only that case leads to Abort.
                    if ((!this.localHSCaptureThread.Join(TimeSpan.FromSeconds(1))))
                    {
                        Program.WriteDebugToLog("StopLocalHSCapture: aborting localHSCaptureThread");
                        this.localHSCaptureThread.Abort();
                        Program.WriteDebugToLog("StopLocalHSCapture: sleep half a second"); Thread.Sleep(TimeSpan.FromSeconds(0.5));
                    }
                    Program.WriteDebugToLog("StopLocalHSCapture: localHSCaptureThread done");
                }
                // The field is cleared whether the thread ended on its own, was aborted, or was
                // never started or already finished.
                this.localHSCaptureThread = null;
                Program.WriteDebugToLog("StopLocalHSCapture: ClearGraphEvent.Set()");
                this.m_clearGraphEvent.Set();
                Program.WriteDebugToLog("StopLocalHSCapture: finished");
            }
            catch (Exception e)
            {
                // Failures are reported and swallowed, so the caller carries on. If the failure
                // happened before the clear-graph event was set, that event stays unsignalled.
                Program.ShowErrorMessage(e, "Thread Halt Error");
            }
        }

        /// <summary>
        /// Turns a plain sample array into chart points whose x values come from the optimize
        /// control's start and step.
        /// </summary>
        private void PlotHSData(Double[] rxData)
        {
            String sLabel = "";
            Double dXStart = 0.0;
            Double dXInc = 0.0;
            Program.WriteDebugToLog("PlotHSData: optimizeControl.GetHSDataXInfo");
            optimizeControl.GetHSDataXInfo(out sLabel, out dXStart, out dXInc);
            // Each sample's x value is start + index × step. For example, start 1000 and step 0.5
            // put index 4 at x = 1002. Select is lazy, so the points are only built when
            // UpdateData enumerates them.
            IEnumerable<Point> xyValues = rxData.Select((y, i) => new Point((dXStart + (i * dXInc)), y));
            Program.WriteDebugToLog("PlotHSData: chart.UpdateData");
            Chart.UpdateData(this.ringPlotSpec.key, xyValues);
        }

        /// <summary>
        /// Resamples the chosen channel to a 50×50 grid and takes its centroid in index units. It
        /// then maps that centroid into height-map coordinates and pans the map there on the UI
        /// thread.
        /// </summary>
        private void CalculateOptimalXYLocations()
        {
            double[][] data = null;
            // Optimize channels read their data from OptChannel; every other channel reads from
            // Channel.
            if (!SelectedChannel.IsOptimizeChannel)
            {
                data = this.Resample(this.GetData2D(SelectedChannel.Channel), 50, 50);
            }
            else
            {
                data = this.Resample(this.GetData2D(SelectedChannel.OptChannel), 50, 50);
            }

            // Find Center of Mass
            AnalysisStudio.Controls.BeamProfileForm.PointD maxPoint = AnalysisStudio.Controls.BeamProfileForm.FindCentroid(data);

            // Index 0 maps to MinX and the last index (Length − 1) maps to MaxX. For example, MinX
            // 0, MaxX 20 and a centroid X of 24.5 on 50 columns give 0 + 24.5 × 20 / 49 = 10. The
            // outer array dimension is x and the inner one is y, matching the data[x][y] layout
            // built by GetData2D.
            double optimalX = (double)(m_heightMap.MinX + maxPoint.X * (this.m_heightMap.MaxX - this.m_heightMap.MinX) / (data.Length - 1));
            double optimalY = (double)(m_heightMap.MinY + maxPoint.Y * (this.m_heightMap.MaxY - this.m_heightMap.MinY) / (data[0].Length - 1));

            // Any exception from the pan is caught inside the UI delegate, stored here, and thrown
            // again after Invoke returns, on the calling thread.
            Exception exObj = null;
            this.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    //center scan area to optimal point 
                    Map2D.Pan(optimalX, optimalY, m_availableZoom[SliderValue], m_availableZoom[SliderValue], false);
                }
                catch (Exception ex2)
                {
                    exObj = ex2;
                }
            }));
            if (exObj != null) throw exObj;
        }

        /// <summary>
        /// Runs the resolution plug-in on data with the height map's ranges and bilinear
        /// interpolation, and returns the first output's array. The plug-in's View must be a
        /// ControlResolution and Output[0] a PlugInData2D, or the casts throw.
        /// </summary>
        private double[][] Resample(double[][] data, int xRes, int yRes)
        {
            Lorvovia.PlugIns.PlugIn plugin = new Lorvovia.PlugIns.Analysis2D.PlugInResolution();
            plugin.Input = this.GetPlugInData(data);
            Lorvovia.PlugIns.Analysis2D.ControlResolution control = (Lorvovia.PlugIns.Analysis2D.ControlResolution)plugin.View;
            control.X = xRes;
            control.Y = yRes;
            control.Mode = Lorvovia.PlugIns.Analysis2D.ControlResolution.InterpolationMode.Bilinear;
            plugin.Do();
            return ((Lorvovia.PlugIns.Analysis2D.PlugInData2D)plugin.Output[0]).Data;
        }

        /// <summary>
        /// Rebuilds a square PointsPerLine × PointsPerLine grid from the channel's flat result
        /// list, indexed as data[x][y].
        /// </summary>
        private double[][] GetData2D(object channel)
        {
            double[][] data = new double[PointsPerLine][];
            for (int i = 0; i < PointsPerLine; i++)
                data[i] = new double[PointsPerLine];

            for (int y = 0; y < PointsPerLine; y++)
            {
                for (int x = 0; x < PointsPerLine; x++)
                {
                    // The flat results are stored line by line, so element (x, y) sits at x + y ×
                    // PointsPerLine. With 256 points per line, (3, 2) reads index 515.
                    // Results[channel] must hold at least PointsPerLine² values.
                    data[x][y] = Results[channel][x + (y * PointsPerLine)];
                }
            }

            return data;
        }

        /// <summary>
        /// Wraps one 2D array as plug-in input. Both axes are labelled in micrometres with the
        /// height map's ranges, and the value unit is built from the height map's prefix and
        /// metric.
        /// </summary>
        private Lorvovia.PlugIns.PlugInDataCollection GetPlugInData(double[][] data)
        {
            Lorvovia.PlugIns.PlugInDataCollection pluginData = new Lorvovia.PlugIns.PlugInDataCollection();
            pluginData.Add(new Lorvovia.PlugIns.Analysis2D.PlugInData2D(data, 
                "μm", m_heightMap.MinX, m_heightMap.MaxX,
                "μm", m_heightMap.MinY, m_heightMap.MaxY,
                DataUnit.GetPrefixString(m_heightMap.UnitPrefix) + DataUnit.GetMetricString(m_heightMap.Units)));
            return pluginData;
        }

        /// <summary>
        /// Rebuilds the power choices from the mesh attenuator. The list stays empty when the
        /// attenuator returns no levels or is not enabled.
        /// </summary>
        private void BuildDiscretePowerList()
        {
            this.DiscretePowerCollection.Clear();

            // get a list of discrete power levels from the attenuator
            List<double> levels = m_rtDirector.Actuators.GetMeshAttenuatorDiscretePowers();

            // if there are indeed discrete power levels...
            if (((levels != null) && (m_rtDirector.Actuators.IRMeshAttenuatorEnabled)))
            {
                // ...add them to our graphical list
                foreach (double value in levels)
                    this.DiscretePowerCollection.Add(new AnalysisStudio.Actuators.ManagerRealTimeActuators.DiscretePower(value));

                // find the power level nearest our current actual power and select it
                double nearest = m_rtDirector.Actuators.GetMeshAttenuatorNearestPower(this.PowerValue);
                // Selection uses exact double equality, so an item is selected only when the
                // nearest power returned is one of the listed values unchanged. Otherwise
                // SelectedDiscretePower keeps its previous value.
                foreach (AnalysisStudio.Actuators.ManagerRealTimeActuators.DiscretePower pair in this.DiscretePowerCollection)
                {
                    if (pair.Value == nearest)
                    {
                        this.SelectedDiscretePower = pair;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the power list for the rotary polarizer. It fills only when discrete positions
        /// exist and the polarizer is discretized, then selects the angle nearest the current
        /// PolarizationValue.
        /// </summary>
        private void BuildDiscretePolarizationList()
        {
            this.DiscretePolarizationCollection.Clear();

            // get a list of discrete polarization angles from the polarizer
            List<double> positions = m_rtDirector.Actuators.GetRotaryPolarizerDiscreteValues();

            // if the polarizer does have discrete polarization angles...
            if (((positions != null) && (m_rtDirector.Actuators.IRRotaryPolarizerDiscretized)))
            {
                // ...add them to our graphical list
                foreach (double value in positions)
                    this.DiscretePolarizationCollection.Add(new AnalysisStudio.Actuators.ManagerRealTimeActuators.DiscretePolarization(value));

                // find the polarization angle nearest our current actual angle and select it
                double nearest = m_rtDirector.Actuators.GetRotaryPolarizerNearestDiscreteValue(this.PolarizationValue);
                // As with power, only an exact match on the nearest angle changes
                // SelectedDiscretePolarization.
                foreach (AnalysisStudio.Actuators.ManagerRealTimeActuators.DiscretePolarization pair in this.DiscretePolarizationCollection)
                {
                    if (pair.Value == nearest)
                    {
                        this.SelectedDiscretePolarization = pair;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// With no probe attenuator the existing collection is left untouched. Any attenuator that
        /// is not a CompoundAttenuator2 throws instead.
        /// </summary>
        private void BuildDiscreteProbePowerList()
        {
            if (m_rtDirector.Actuators.ProbeAttenuator == null) return;

            // Populate the probe power list with the attenuator's filter positions
            CompoundAttenuator2 probeAtten = m_rtDirector.Actuators.ProbeAttenuator as CompoundAttenuator2;
            if (probeAtten != null)
            {
                // The positions are copied into a new collection that replaces the old one, so
                // later changes to probeAtten.Positions do not show up in the list.
                ObservableCollection<CompoundAttenuator2.FilterPosition> valuePairs = new ObservableCollection<CompoundAttenuator2.FilterPosition>();
                foreach (CompoundAttenuator2.FilterPosition position in probeAtten.Positions)
                    valuePairs.Add(position);

                this.DiscreteProbePowerCollection = valuePairs;
            }

            else
                throw new Exception("Probe laser attenuation controller only supports the 'CompoundAttenuator2' type at this time.");
        }

        /// <summary>
        /// Only the first detector in IRDetector is used. It must be an IRDetectorControl, or the
        /// method throws.
        /// </summary>
        private void BuildDiscreteDetectorGainList()
        {
            // If there is no valid detector object, abort
            if (((m_rtDirector.NanoIR.IRDetector == null) || (m_rtDirector.NanoIR.IRDetector.Length < 1))) return;

            // Populate the detector gain list with the valid detector gain values
            IRDetectorControl detector = m_rtDirector.NanoIR.IRDetector[0] as IRDetectorControl;
            if (detector != null)
            {
                ObservableCollection<Lorvovia.Config.ConfigFileMirage.MirageDetectorConfig.GainDescriptor> valuePairs = new ObservableCollection<Lorvovia.Config.ConfigFileMirage.MirageDetectorConfig.GainDescriptor>();
                foreach (Lorvovia.Config.ConfigFileMirage.MirageDetectorConfig.GainDescriptor descriptor in detector.ValidGains)
                    valuePairs.Add(descriptor);
                // As with probe power, a fresh collection holding the detector's ValidGains
                // replaces the previous one.
                this.DiscreteDetectorGainCollection = valuePairs;
            }
            else
                throw new Exception("Detector gain controller object is of an unsupported type.");
        }

        /// <summary>
        /// Shows the reference-arm attenuator choices only in SNOM mode with SNOM hardware, a SNOM
        /// hardware interface and a reference-arm attenuator present. If any of these is missing,
        /// the combo box and label are collapsed.
        /// </summary>
        private void BuildRefArmAttenuatorList()
        {
            try
            {
                // The null checks come before the members they guard, and || stops at the first
                // true condition, so a missing SNOM object never gets dereferenced.
                if ((m_rtDirector.AcquisitionMode != DirectorOfRealtimeManagement.AcqMode.SNOM)
                    || (!m_rtDirector.HardwareConfig.HasSNOM)
                    || (m_rtDirector.SNOM == null)
                    || (m_rtDirector.SNOM.HardwareInterface == null)
                    || (!m_rtDirector.SNOM.HardwareInterface.HasRefArmAttenuator))
                {
                    RefArmComboBox.Visibility = Visibility.Collapsed;
                    RefArmLabel.Visibility = Visibility.Collapsed;
                    return;
                }
                RefArmComboBox.Items.Clear();
                object[] myAtt = m_rtDirector.SNOM.HardwareInterface.RefArmAttens.ToArray();
                for (int i = 0; i < myAtt.Count(); i++)
                    RefArmComboBox.Items.Add(myAtt[i]);
                // The combo box starts on the attenuator setting the hardware reports as its
                // blocked position.
                RefArmComboBox.SelectedItem = m_rtDirector.SNOM.HardwareInterface.RefArmBlockedAtten;
            }
            catch (Exception e)
            {
                // Clearing and hiding each get their own try, so a failure in one still lets the
                // other run and the error is still shown.
                try
                {
                    RefArmComboBox.Items.Clear();
                }
                catch (Exception)
                {
                }
                try
                {
                    RefArmComboBox.Visibility = Visibility.Collapsed;
                    RefArmLabel.Visibility = Visibility.Collapsed;
                }
                catch (Exception)
                {
                }
                Program.ShowErrorMessage(e, "Ref. Arm Actuator Error");
            }
        }

        /// <summary>
        /// Builds a tick entry for each active laser stage and tracks the smallest Min and largest
        /// Max across all stages.
        /// </summary>
        private void LoadLaserStages()
        {
            // Starting at the opposite extremes lets the first stage set both bounds. With no
            // stages, LeftLabel ends at double.MinValue and RightLabel at double.MaxValue.
            double MIN = double.MaxValue;
            double MAX = double.MinValue;
            try
            {
                LaserStage[] stages = m_rtDirector.NanoIR.IRLaser.LaserCtrl.ActiveLaserStages;

                foreach (LaserStage stage in stages)
                {
                    // Names count down in array order: with three stages, the first is "Stage 3"
                    // and the last "Stage 1".
                    m_laserList.Add(new LaserStageTicks()
                    {
                        Min = stage.Min,
                        Max = stage.Max,
                        Name = "Stage " + (stages.Count() - Array.IndexOf(stages, stage))
                    });
                    if (MIN > stage.Min) MIN = stage.Min;
                    if (MAX < stage.Max) MAX = stage.Max;
                }
            }
            catch
            {
                // On failure the tick list is emptied, but MIN and MAX keep any bounds found
                // before the exception.
                m_laserList.Clear();
            }

            // The largest value goes to the left label and the smallest to the right, so the scale
            // runs from high to low.
            LaserStage.LeftLabel = MAX;
            LaserStage.RightLabel = MIN;
            LaserStage.SetTicks(m_laserList);
        }

        /// <summary>
        /// Adds one entry for each value of the Pattern enum, in the order Enum.GetValues returns
        /// them, then selects the first. Indexing [0] throws if the collection is empty.
        /// </summary>
        private void LoadPatterns()
        {
            foreach (Pattern pattern in Enum.GetValues(typeof(Pattern)))
            {
                PatternCollection.Add(new PatternListView() { Pattern = pattern });
            }
            SelectedPattern = PatternCollection[0];
        }

        /// <summary>
        /// MOVETIP and OAPXY2 disable all three editing buttons. Other steering sets enable Add and
        /// Remove, enable Clear All only when there are stored points, and label the add button
        /// "Update" if a stored point already has the current wavenumber.
        /// </summary>
        private void UpdateInterface()
        {
            Lorvovia.Config.ConfigFileIR6455.SteeringSet set = SelectedSteeringSet.Value;
            if ((set == Lorvovia.Config.ConfigFileIR6455.SteeringSet.MOVETIP) || (set == Lorvovia.Config.ConfigFileIR6455.SteeringSet.OAPXY2))
            {
                this.AddUpdateBtn.IsEnabled = false;
                this.RemoveBtn.IsEnabled = false;
                this.ClearAllBtn.IsEnabled = false;
            }
            else
            {
                this.AddUpdateBtn.IsEnabled = true;
                this.RemoveBtn.IsEnabled = true;
                this.ClearAllBtn.IsEnabled = OptimizedIRPosCollection.Count > 0;

                string buttonText = "Add";
                double wavenumber = SelectedWaveNumber;
                // ToList takes a snapshot, and the loop stops at the first wavenumber match.
                foreach (IRLaserOffset value in OptimizedIRPosCollection.ToList())
                {
                    if (AreWavenumbersEqual(value.Wavenumber, wavenumber))
                    { buttonText = "Update"; break; }
                }
                AddUpdateBtn.Content = buttonText;
            }
        }

        /// <summary>
        /// Picks the axis correction angles for the current steering set and passes them on. M13M14
        /// uses zero angles, while M20M30 and OAPXY read their two axes' configurations. MOVETIP
        /// and OAPXY2 throw, as does any other value.
        /// </summary>
        private void TranslateTipAndSample(System.Threading.WaitHandle cxEvent)
        {
            double dxDeg, dyDeg;
            switch (SelectedSteeringSet.Value)
            {
                case Lorvovia.Config.ConfigFileIR6455.SteeringSet.M13M14:
                    dxDeg = 0;
                    dyDeg = 0;
                    break;
                case Lorvovia.Config.ConfigFileIR6455.SteeringSet.M20M30:
                    // The as-cast result is dereferenced directly, so the axis configuration must
                    // implement IAdjustmentAxisConfig or this throws NullReferenceException.
                    dxDeg = (m_rtDirector.Actuators.M20.Configuration as AnalysisStudio.Actuators.IAdjustmentAxisConfig).AxisCorrectionDeg;
                    dyDeg = (m_rtDirector.Actuators.M30.Configuration as AnalysisStudio.Actuators.IAdjustmentAxisConfig).AxisCorrectionDeg;
                    break;
                case Lorvovia.Config.ConfigFileIR6455.SteeringSet.MOVETIP: throw new Exception("That doesn't make sense.");
                case Lorvovia.Config.ConfigFileIR6455.SteeringSet.OAPXY2: throw new Exception("That doesn't make sense.");
                case Lorvovia.Config.ConfigFileIR6455.SteeringSet.OAPXY:
                    dxDeg = (m_rtDirector.Actuators.OAPX.Configuration as AnalysisStudio.Actuators.IAdjustmentAxisConfig).AxisCorrectionDeg;
                    dyDeg = (m_rtDirector.Actuators.OAPY.Configuration as AnalysisStudio.Actuators.IAdjustmentAxisConfig).AxisCorrectionDeg;
                    break;
                default: throw new ArgumentException("CurSteeringSet");
            }
            TranslateTipAndSample(dxDeg, dyDeg, cxEvent);
        }

        /// <summary>
        /// Turns the selected offset into a real displacement, shifts and saves the video crosshair
        /// offset, then moves the sample stage and head stage by equal and opposite amounts unless
        /// cxEvent is already signalled.
        /// </summary>
        private void TranslateTipAndSample(double dxDeg, double dyDeg, System.Threading.WaitHandle cxEvent)
        {
            Coord t = Transform(new Coord(SelectedXCoordinateLabel, SelectedYCoordinateLabel), dxDeg, dyDeg);
            double dx = t.x;
            double dy = t.y;

            // The crosshair offset is updated and serialized even when the later stage move is
            // skipped because of cancellation.
            Lorvovia.Config.ConfigFileVideo.Config.CrosshairOffsetX_um += dx;
            Lorvovia.Config.ConfigFileVideo.Config.CrosshairOffsetY_um += dy;

            Program.TheMainForm.VideoCtrl.UpdateZoomedInPan();
            Lorvovia.Config.ConfigFileVideo.Serialize();

            // don't bother moving the tip-sample if the wait for the earlier operations to complete was canceled
            if (!cxEvent.WaitOne(0))
            {
                m_rtDirector.AFM.Stage.MoveRelative(-dx, -dy);
                m_rtDirector.AFM.HeadStage.MoveRelative(+dx, +dy);

                // Each loop polls one axis every 50 ms until it stops or cxEvent is signalled. All
                // moves were started first, so the loops together wait about as long as the
                // slowest axis. After cancellation every remaining loop exits at once.
                while (m_rtDirector.AFM.Stage.IsMovingX() && !cxEvent.WaitOne(50)) { }
                while (m_rtDirector.AFM.Stage.IsMovingY() && !cxEvent.WaitOne(50)) { }
                while (m_rtDirector.AFM.HeadStage.IsMovingX() && !cxEvent.WaitOne(50)) { }
                while (m_rtDirector.AFM.HeadStage.IsMovingY() && !cxEvent.WaitOne(50)) { }

                // After a cancellation both stages are told to stop, which ends any axis still
                // moving.
                if (cxEvent.WaitOne(0))
                {
                    m_rtDirector.AFM.Stage.Stop();
                    m_rtDirector.AFM.HeadStage.Stop();
                }
            }
        }

        /// <summary>
        /// Converts a coordinate given along two axes at angles xDeg and yDeg into an output frame.
        /// It has one path for axes that are parallel or opposed and a general path for skewed
        /// axes.
        /// </summary>
        private static Coord Transform(Coord input, double xDeg, double yDeg)
        {
            Coord output;
            // The test uses exact double arithmetic, so only differences that are exact multiples
            // of 180 take this branch; a difference of 179.9 takes the general branch.
            if (0 == Math.Abs(xDeg - yDeg) % 180)
            {
                output = new Coord(input);
                // A difference that is an odd multiple of 180 means the y axis points the other
                // way, so y is negated before rotating. For example, xDeg 90 and yDeg 270 differ
                // by 180, so y is flipped.
                if (0 != Math.Abs(xDeg - yDeg) % 360)
                    output.y = -output.y;

                output.RotateDeg(xDeg);

                return output;
            }
            else
            {
                double x = input.x;
                double y = input.y;
                double a = xDeg * Math.PI / 180;
                double b = yDeg * Math.PI / 180;
                // For skewed axes, y is split along the x direction using cos c and across it
                // using sin c, then the result is rotated by −a. For example, xDeg 0, yDeg 30 and
                // input (1, 1) give c = 60°, x1 = 1.5, y1 ≈ 0.866, and the output stays (1.5,
                // 0.866) because a = 0.
                double c = Math.PI / 2 - a - b;
                double cc = Math.Cos(c);
                double ss = Math.Sin(c);
                double cA = Math.Cos(-a);
                double sA = Math.Sin(-a);
                double x1 = x + y * cc;
                double y1 = y * ss;
                double xprime = x1 * cA - y1 * sA;
                double yprime = x1 * sA + y1 * cA;
                return new Coord(xprime, yprime);
            }
        }

        /// <summary>
        /// Checks the result of an attempted closing of the window
        /// isOkBtn - if window is being closed through OK Button, if win is being closed through correlation or cancel
        /// </summary>
        /// <returns>true if the window is allowed to close</returns>
        private bool CheckClosing(bool isOkBtn)
        {
            // Runs up to three prompts in order, and Cancel at any of them returns false right
            // away. The stored-points prompt appears only when closing by some route other than
            // OK. Yes saves, and No moves on to the next check.
            if (OptimizedIRPosCollection.Count != 0 && !isOkBtn)
            {
                MessageBoxResult messageBoxResult = Lorvovia.Utilities.MessageBox.WPF.ShowMessage(this, "You have added a point(s) but have not saved it. Do you want to save the optimized point(s)?", "Are you sure?", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
                if (MessageBoxResult.Cancel == messageBoxResult)
                { return false; }
                else if (messageBoxResult == MessageBoxResult.Yes)
                { SaveFocusOffsets(); }
            }
            if (m_hasOptimized)
            {
                MessageBoxResult messageBoxResult = Lorvovia.Utilities.MessageBox.WPF.ShowMessage(this, "You have scanned a point but have not added it. Do you want to save the optimized point?", "Are you sure?", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
                if (MessageBoxResult.Cancel == messageBoxResult) { return false; }
                else if (messageBoxResult == MessageBoxResult.Yes)
                {
                    // The stored offset is the coordinate label divided by the steering set's
                    // units per axis. For example, label 12 with UnitsPerX 4 stores 3.
                    OptimizedIRPosCollection.Add(new IRLaserOffset(this.SelectedWaveNumber, this.SelectedXCoordinateLabel / this.SelectedSteeringSet.UnitsPerX, this.SelectedYCoordinateLabel / this.SelectedSteeringSet.UnitsPerY, this.SelectedSteeringSet.UnitsPerX, this.SelectedSteeringSet.UnitsPerY, 1.0));
                    SaveFocusOffsets();
                }
            }
            // Only the first stored point whose wavenumber matches the current one is compared
            // with the current labels.
            var v = this.OptimizedIRPosCollection.FirstOrDefault(item => { return AreWavenumbersEqual(item.Wavenumber, this.SelectedWaveNumber); });
            if (v == null) { }
            else if (v.XinUm != this.SelectedXCoordinateLabel || v.YinUm != this.SelectedYCoordinateLabel)
            {
                MessageBoxResult messageBoxResult = Lorvovia.Utilities.MessageBox.WPF.ShowMessage(this, "You have modified a point but have not updated it. Do you want to save the modified point?", "Are you sure?", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
                if (MessageBoxResult.Cancel == messageBoxResult) { return false; }
                else if (messageBoxResult == MessageBoxResult.Yes)
                {
                    // The point is replaced rather than edited in place, so the updated entry
                    // moves to the end of the collection.
                    OptimizedIRPosCollection.Remove(v);
                    OptimizedIRPosCollection.Add(new IRLaserOffset(this.SelectedWaveNumber, this.SelectedXCoordinateLabel / this.SelectedSteeringSet.UnitsPerX, this.SelectedYCoordinateLabel / this.SelectedSteeringSet.UnitsPerY, this.SelectedSteeringSet.UnitsPerX, this.SelectedSteeringSet.UnitsPerY, 1.0));
                    SaveFocusOffsets();
                }
            }
            return true;
        }
    }
}
