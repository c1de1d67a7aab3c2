/*
 * Runs a focus-capture sweep and saves and restores this window's settings. DoFocusCapture steps
 * the focus through evenly spaced positions, moving the Z stage on Mirage systems and the OAP
 * focus otherwise. At each position it runs an optimize map and appends beam statistics to
 * parallel lists. It then hands that step's map image and plot refresh to the UI thread, and a
 * completion handler restores laser state once the sweep ends or fails. The rest keeps window
 * geometry in the current-user registry, converts the UI state to and from an OptimizeConfig, and
 * writes IR offset points to XML.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Media.Imaging;

using AnalysisStudio.Controls;
using Lorvovia.Controls;
using Lorvovia.Plot2D;
using Lorvovia.Metric;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Stage;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// Interaction logic for UtilityIROptimizeWPF.xaml
    /// </summary>
    public partial class UtilityIROptimizeWPF : Window, INotifyPropertyChanged
    {
        #region FocusCapture Methods



        /// <summary>
        /// Handle the do focus capture.
        /// </summary>
        private void DoFocusCapture()
        {
            // Start and end are entered in the display prefix and converted to base units.
            // focusCaptureXStart and focusCaptureXIncrement are fields because the worker loop and
            // UpdateFocusCapturePlots both rebuild each step's x position from them.
            focusCaptureXStart = DataValue.Convert(FocusCaptureStart, FocusCapturePositionPrefix, Prefix.Base);
            double focusCaptureXEnd = DataValue.Convert(FocusCaptureEnd, FocusCapturePositionPrefix, Prefix.Base);
            // With one point the divisor (FocusCaptureNum - 1) below would be zero. As an example,
            // start 0, end 10 and 5 points give an increment of 2.5, so the positions are 0, 2.5,
            // 5, 7.5 and 10.
            if (FocusCaptureNum == 1)
                throw new ArgumentOutOfRangeException("FocusCaptureNum", "At least two focus positions are required.");
            focusCaptureXIncrement = (focusCaptureXEnd - focusCaptureXStart) / (FocusCaptureNum - 1);
            // A zero increment happens when start equals end, which would repeat one position at
            // every step.
            if (focusCaptureXIncrement == 0)
                throw new ArgumentOutOfRangeException("focusIncrement", "This value may not be zero.");
            //// disable button and memory while running
            ScanStopBtnLabel = "Stop";
            //// cleanup from potentialy previous incomplete run
            ClearCachedData();
            CreateMap();
            //// setup storage
            m_focusCaptureXCentroid = new List<double>();
            m_focusCaptureYCentroid = new List<double>();
            m_focusCaptureMaximum = new List<double>();
            m_focusCaptureESquareWidth = new List<double>();
            m_focusCaptureOmegaX = new List<double>();
            m_focusCaptureOmegaY = new List<double>();
            ////setup graph

            double minX = Math.Min(focusCaptureXStart, focusCaptureXStart + focusCaptureXIncrement * (FocusCaptureNum - 1));
            // The increment is negative when end is below start, so Min and Max order the axis
            // range. For example, start 10, end 0 and 3 points give increment -5, a last position
            // of 0 and a range of 0 to 10.
            double maxX = Math.Max(focusCaptureXStart, focusCaptureXStart + focusCaptureXIncrement * (FocusCaptureNum - 1));
            // Every enum value except Disabled gets its y units and x range set here.
            // GetFocusCapturePlotSpec throws for any value it has no spec for.
            foreach (FocusCaptureChannel channel in Enum.GetValues(typeof(FocusCaptureChannel)))
            {
                if (FocusCaptureChannel.Disabled.Equals(channel))
                    continue;
                var spec = GetFocusCapturePlotSpec(channel);
                var units = GetFocusCaptureYUnits(channel);
                spec.yAxisUnits = units;
                spec.yAxisLabel = units;
                spec.xRange = NationalInstruments.Controls.Range.Create<double>(minX,maxX);
                spec.xAxisUnits = spec.xAxisLabel = (new DataUnit(FocusCapturePositionMetric, FocusCapturePositionPrefix)).ToString();
            }
            FocusCaptureChart.InitializeGraph(fcPlotSpecs);

            //// setup complete handler that will execute after the task is complete or some error occurs. The value passed to this action will be the exception (if an error occured), the value will be null upon successfull completion
            OptimizeCompleteHandler onComplete = delegate(Exception error)
            {
                // Each cleanup step has its own try so that one failure does not skip the later
                // steps. A single collected error is rethrown as it is, and several are wrapped in
                // an AggregateException. The outer catch shows the result to the user instead of
                // letting it escape, because this handler runs in the worker's finally block or on
                // the caller's thread.
                var errors = new List<Exception>();
                try
                {
                    if (error != null)
                    {
                        errors.Add(error);
                    }
                    try
                    {
                        if (null != irLaserControl)
                        {
                            // With KeepLaserOn the laser keeps running, and live capture restarts
                            // only if the chart is visible. Otherwise the laser is stopped.
                            if (KeepLaserOn == true)
                            {
                                if (true == IsChartVisible)
                                    StartLocalHSCapture();
                            }
                            else
                            {
                                irLaserControl.Stop(null, null); //// stop laser when switching wavenumbers 
                            }
                        }
                    }
                    catch (System.Exception eErr)
                    {
                        errors.Add( eErr );
                    }
                    try
                    {
                        m_timeDiff = 0;
                    }
                    catch (Exception ex)
                    {
                        errors.Add(new Exception("Unable to calculate optimal x/y location.", ex));
                    }
                    // Signalling m_completeEvent lets anything waiting on it know the sweep has
                    // finished.
                    try
                    {
                        //// enable button and memory now that we are done
                        m_completeEvent.Set();
                    }
                    catch (Exception err)
                    {
                        errors.Add(new Exception("Failed to change button state", err));
                    }
                    // A single error is rethrown unwrapped so the message box shows it directly.
                    if (errors.Count == 1) throw errors[0];
                    if (errors.Count > 0) throw new AggregateException(errors);
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Error");
                }
            };
            try
            {
                //// get list of wavenumbers
                IRLaserOffset[] wavenumberList = OptimizedIRPosList.SelectedItems.Cast<IRLaserOffset>().ToArray();
                //// run the xy optimization on those points
                if (false == ThreadPool.QueueUserWorkItem(delegate
                {
                    // err stays null on success or cancel. The finally block passes it to
                    // onComplete, so the handler runs once per worker run whatever the outcome.
                    Exception err = null;
                    try
                    {
                        //// loop through the focus capture range
                        for (var i = 0; i < FocusCaptureNum; i++)
                        {
                            //// select the focus position
                            double newFocusPosition = focusCaptureXStart + i * focusCaptureXIncrement;
                            // Mirage systems move the stage Z axis to the absolute position; other
                            // systems move the OAP focus for the selected wavenumber. Both waits
                            // allow up to 20 seconds and pass m_cancelEvent so they can be
                            // interrupted.
                            if (m_rtDirector.NanoIR.IsMirage)
                            {
                                StageAxis az = m_rtDirector.AFM.Stage.AxisZ;
                                if (az != null)
                                {
                                    az.MoveAbsolute(newFocusPosition);
                                    az.WaitStopped(TimeSpan.FromSeconds(20), m_cancelEvent);
                                }
                            }
                            else
                            {
                                //// move the oaps to the new position, wait for it to get these and the z postion onsistencty passed to the laser control
                                m_rtDirector.Actuators.IROAPFocusMoveToDisplayPosition(newFocusPosition, true, SelectedWaveNumber);
                                //// wait for focus to update
                                m_rtDirector.Actuators.IRWaitForOAPFocus(TimeSpan.FromSeconds(20), m_cancelEvent);
                            }

                            //// do the optimize at this focus position
                            CreateMap();
                            //// guarenteed threadsafe wrt other calls to RunOptimize assuming maxprocesses=1
                            RunOptimize(SelectedXCoordinateLabel, SelectedYCoordinateLabel, SelectedWaveNumber, m_cancelEvent, null);


                            //// calculate just the data needed for the focus capture
                            double xc, yc;
                            // The statistics are computed from m_heightMap, which holds the map
                            // that RunOptimize just produced.
                            BeamProfileForm.FindCentroid(m_heightMap.Data, m_heightMap.Rows, m_heightMap.Columns, -1, out xc, out yc);


                            m_focusCaptureXCentroid.Add(xc);
                            m_focusCaptureYCentroid.Add(yc);
                            // The maximum is converted from base units into the map's own prefix,
                            // so the Peak plot uses the map's scale.
                            m_focusCaptureMaximum.Add(DataValue.Convert(m_heightMap.Data.Max(), Prefix.Base, m_heightMap.UnitPrefix));

                            m_focusCaptureESquareWidth.Add(BeamProfileForm.OneOverESquaredWidth(m_heightMap.Data, m_heightMap.Rows, m_heightMap.Columns));

                            double omega_x;
                            double omega_y;
                            double omega_sqrt;
                            BeamProfileForm.ISO1146Stats(m_heightMap.Data, m_heightMap.Rows, m_heightMap.Columns, out omega_x, out omega_y, out omega_sqrt);

                            m_focusCaptureOmegaX.Add(omega_x);
                            m_focusCaptureOmegaY.Add(omega_y);

                            //// if the user clicked stop, then abort
                            if (m_cancelEvent.WaitOne(0))
                            {
                                // WaitOne(0) only polls without blocking. Setting the event again
                                // keeps it signalled afterwards for any other code that checks it.
                                // The statistics for this step were already appended, so the lists
                                // hold one more entry than FocusCaptureCollection after a cancel.
                                m_cancelEvent.Set();
                                break;
                            }
                            Exception exObj = null;
                            // Invoke blocks the worker until the UI work is done. Exceptions are
                            // caught inside and stored in exObj so they can be rethrown on the
                            // worker and reach onComplete.
                            this.Dispatcher.Invoke(() =>
                            {
                                try
                                {
                                    m_timeDiff = 0;
                                    // The map canvas is encoded to PNG in memory and then decoded
                                    // back into a BitmapImage.
                                    var canvasVisual = Map2D.Canvas.ExportImage();
                                    BitmapImage bi = new BitmapImage();
                                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                                    encoder.Frames.Add(BitmapFrame.Create(canvasVisual));
                                    using (var ms = new MemoryStream())
                                    {
                                        encoder.Save(ms);
                                        // Save leaves the stream positioned at its end, so it is
                                        // rewound before the image reads it.
                                        ms.Seek(0, SeekOrigin.Begin);

                                        bi.BeginInit();
                                        // OnLoad makes the image read the whole stream during
                                        // EndInit, so disposing the MemoryStream afterwards does
                                        // not lose the pixels.
                                        bi.CacheOption = BitmapCacheOption.OnLoad;
                                        bi.StreamSource = ms;
                                        bi.EndInit();
                                    }

                                    // FocusPoint is rounded to two decimals and becomes the key
                                    // used for the duplicate check below.
                                    var fc = new FocusCaptureListView()
                                    {
                                        FocusPoint = Math.Round(focusCaptureXStart + i * focusCaptureXIncrement, 2),
                                        FocusUnits = new DataUnit(FocusCapturePositionMetric, FocusCapturePositionPrefix),
                                        Map = m_heightMap as PlotObjectHeightMap2DInterpolated,
                                        Image = bi
                                    };
                                    // An entry with the same rounded focus point, for example from
                                    // an earlier sweep over the same range, is removed. The new
                                    // entry is then appended at the end, so the collection's order
                                    // can change.
                                    if (FocusCaptureCollection.Any(x => x.FocusPoint == fc.FocusPoint))
                                    {
                                        var index = FocusCaptureCollection.IndexOf(FocusCaptureCollection.First(x => x.FocusPoint == fc.FocusPoint));
                                        FocusCaptureCollection.RemoveAt(index);
                                    }
                                    FocusCaptureCollection.Add(fc);
                                    UpdateFocusCapturePlots();

                                }
                                catch (Exception ex)
                                {
                                    exObj = ex;
                                }
                            });
                            if (exObj != null) throw exObj;
                            // With auto-fit on, the optimal XY location is recalculated after
                            // every focus step rather than once at the end.
                            if (FocusCaptureAutoFit == true)
                            {
                                CalculateOptimalXYLocations();
                            }
                        }
                    } //// end try
                    catch (Exception ex)
                    {
                        err = ex;
                    }
                    finally
                    {
                        onComplete(err);
                    }
                }))
                {
                    // QueueUserWorkItem returning false means the worker never started. Throwing
                    // sends control to the catch below, which still runs onComplete.
                    throw new Exception("Insufficient system resources");
                }
            }
            catch (Exception ex)
            {
                //// if queueing the thread throws an error, revert any state changes and call the completion event to cleanup
                try
                {
                    // onComplete also handles the case where queueing failed, so the laser and
                    // completion event are handled the same way as after a worker run.
                    onComplete(ex);
                }
                catch (Exception ex2)
                {
                    // This is reached only if onComplete itself throws; both errors are then
                    // raised together to the caller.
                    throw new AggregateException(ex, ex2);
                }
            } //// end catch
        } //// end DoFocusCapture

        /// <summary>
        /// A channel counts as enabled when any of the four selector slots currently holds it.
        /// </summary>
        private bool IsFocusCaptureChannelEnabled(FocusCaptureChannel channel)
        {
            if (channel == FocusCaptureChannel.Disabled) return false;
            return GetFocusCaptureChannels().Contains(channel);
        }

        /// <summary>
        /// Returns the list filled for the channel during the sweep, and null for Disabled or any
        /// value not listed.
        /// </summary>
        private System.Collections.Generic.IEnumerable<double> GetFocusCaptureData(FocusCaptureChannel channel)
        {
            switch (channel)
            {
                case FocusCaptureChannel.OmegaX: return m_focusCaptureOmegaX;
                case FocusCaptureChannel.OmegaY: return m_focusCaptureOmegaY;
                case FocusCaptureChannel.OneOverE: return m_focusCaptureESquareWidth;
                case FocusCaptureChannel.Peak: return m_focusCaptureMaximum;
                case FocusCaptureChannel.Disabled:
                default:
                    return null;
            }
        }
        private string GetFocusCaptureYUnits(FocusCaptureChannel channel)
        {
            switch (channel)
            {
                case FocusCaptureChannel.OmegaX:
                case FocusCaptureChannel.OmegaY:
                case FocusCaptureChannel.OneOverE:
                    return "µm";
                case FocusCaptureChannel.Peak:
                    // Peak is in the signal's own units and falls back to mV when no channel is
                    // selected.
                    return SelectedChannel != null ? SelectedChannel.Units : "mV";
                case FocusCaptureChannel.Disabled:
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Maps each plottable channel to its fixed plot spec field. Disabled or any other value
        /// throws.
        /// </summary>
        private ControlTAGraphWPF.PlotSpecifier GetFocusCapturePlotSpec(FocusCaptureChannel channel)
        {
            switch (channel)
            {
                case FocusCaptureChannel.Peak: return fcPeak;
                case FocusCaptureChannel.OneOverE: return fcWidth;
                case FocusCaptureChannel.OmegaX: return fcXWidth;
                case FocusCaptureChannel.OmegaY: return fcYWidth;
                default:
                    throw new ArgumentOutOfRangeException("channel");
            }
        }
        /// <summary>
        /// Redraws every plot. Channels selected in a slot get the data gathered so far, and
        /// unselected channels have their plot cleared.
        /// </summary>
        private void UpdateFocusCapturePlots()
        {
            foreach (FocusCaptureChannel f in Enum.GetValues(typeof(FocusCaptureChannel)))
            {
                if (FocusCaptureChannel.Disabled.Equals(f))
                    continue;
                var plot = GetFocusCapturePlotSpec(f);
                if (IsFocusCaptureChannelEnabled(f))
                {
                    // Each value's x coordinate comes from its list index. For example, start 0,
                    // increment 2.5 and values [a, b] give the points (0, a) and (2.5, b).
                    var data = GetFocusCaptureData(f).Select((y, i) => new System.Windows.Point(focusCaptureXStart + i * focusCaptureXIncrement, y));
                    FocusCaptureChart.UpdateData( plot.key, data);
                }
                else
                {
                    FocusCaptureChart.ClearData( plot.key );
                }
            }
        }

        /// <summary>
        /// Reads the four slot selections, skips null and Disabled, and removes duplicates, so the
        /// result holds at most four channels.
        /// </summary>
        private IEnumerable<FocusCaptureChannel> GetFocusCaptureChannels()
        {
            var set = new List<FocusCaptureChannel>();
            foreach (var channel in new FCChannelListView[] { SelectedFocusCaptureChannel1, SelectedFocusCaptureChannel2, SelectedFocusCaptureChannel3, SelectedFocusCaptureChannel4 })
            {
                if (channel != null && channel.Channel != FocusCaptureChannel.Disabled)
                    set.Add(channel.Channel);
            }
            return set.Distinct();
        }


        /// <summary>
        /// Duplicates are removed first, and the slots are then filled in order. Slots beyond the
        /// supplied channels get FocusCaptureChannelCollection[0]. For example, (Peak, Peak,
        /// OmegaX) fills slot 1 with Peak, slot 2 with OmegaX, and slots 3 and 4 with the first
        /// entry.
        /// </summary>
        private void SetFocusCaptureChannels(params FocusCaptureChannel[] chans)
        {
            var channels = chans.Distinct().ToArray();
            int i = 0;
            //// doing this to one line for each case is just too complex. Doing a switch then just setting all four manually is also too complex. Just do it with some order modification
            SelectedFocusCaptureChannel1 = channels.Length > i ? FocusCaptureChannelCollection.FirstOrDefault(obj => obj.Channel.Equals(channels[i])) : FocusCaptureChannelCollection[0]; i++;
            // FirstOrDefault runs at once, before i++, so the lambda sees the intended index. It
            // returns null when no entry has the requested channel.
            SelectedFocusCaptureChannel2 = channels.Length > i ? FocusCaptureChannelCollection.FirstOrDefault(obj => obj.Channel.Equals(channels[i])) : FocusCaptureChannelCollection[0]; i++;
            SelectedFocusCaptureChannel3 = channels.Length > i ? FocusCaptureChannelCollection.FirstOrDefault(obj => obj.Channel.Equals(channels[i])) : FocusCaptureChannelCollection[0]; i++;
            SelectedFocusCaptureChannel4 = channels.Length > i ? FocusCaptureChannelCollection.FirstOrDefault(obj => obj.Channel.Equals(channels[i])) : FocusCaptureChannelCollection[0]; i++;
        }
        #endregion FocusCapture

        #region registry
        //// compares double wavenumbers rounded to one decimal place for simple floating point errors
        private bool AreWavenumbersEqual(double ww1, double ww2)
        {
            // Both values are rounded to one decimal and must differ by less than 1. For example,
            // 1500.0 and 1500.9 match, but 1500.04 and 1500.96 round to 1500.0 and 1501.0 and do
            // not.
            return (Math.Abs(Math.Round(ww1, 1) - (Math.Round(ww2, 1))) < 1);
        }
        //// saving path to the registry
        private void RegistrySaveState()
        {
            try
            {
                // CreateSubKey opens the key if it exists and creates it otherwise. The using
                // block closes it afterwards.
                using (var regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\IROptimizeWPF"))
                {
                    Program.RegSet(regkey, "Width", ActualWidth);
                    Program.RegSet(regkey, "Height", ActualHeight);
                    Program.RegSet(regkey, "LocationX", Left);
                    Program.RegSet(regkey, "LocationY", Top);
                    // Width, height and position are the unmaximized values reported by the
                    // window, saved next to the maximized flag.
                    Program.RegSet(regkey, "IsMaximized", WindowState == WindowState.Maximized ? true : false);
                    Program.RegSet(regkey, "IsAdvancedOpen", AdvancedExpander.IsExpanded);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error saving window location to registry.");
            }
        }

        private void RegistryRestoreLocationSize()
        {
            try
            {
                using (var regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\IROptimizeWPF"))
                {
                    // The defaults apply when a value has not been saved yet.
                    double width = Program.RegGetDouble(regkey, "Width", 928);
                    double height = Program.RegGetDouble(regkey, "Height", 700);
                    double xPos = Program.RegGetDouble(regkey, "LocationX", 0);
                    double yPos = Program.RegGetDouble(regkey, "LocationY", 0);
                    bool ismax = Program.RegGetBool(regkey, "IsMaximized", false);
                    bool isadvancedopen = Program.RegGetBool(regkey, "IsAdvancedOpen", false);

                    AdvancedExpander.IsExpanded = isadvancedopen;

                    if (ismax == true)
                    {
                        this.WindowState = System.Windows.WindowState.Maximized;
                    }
                    else
                    {
                        //// keep the window unmaximized so we can set the canvas size
                        var screenWidth = SystemParameters.PrimaryScreenWidth;
                        var screenHeight = SystemParameters.PrimaryScreenHeight;
                        this.Width = width;
                        this.Height = height;
                        if (width + xPos > screenWidth) Left = screenWidth - width;
                        else if (xPos < 0) Left = 0;
                        else Left = xPos;

                        if (height + yPos + 50 > screenHeight) Top = screenHeight - height - 50;//// add 50 because the taskbar is not part of the primaryscreenheight
                        else if (yPos < 0) Top = 0;
                        else Top = yPos;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error restoring window information from registry.");
            }
        }

        /// <summary>
        /// Restore the state from the registry
        /// </summary>
        private void RegistryRestoreState()
        {
        }
        #endregion registry

        #region configuration

        /// <summary>
        /// Gets the configuration for what is selected
        /// </summary>
        private OptimizeConfig GetCurrentConfig()
        {
            // The zoom is looked up from the slider index. Names are stored for the steering set,
            // palette and pattern, with an empty string when nothing is selected.
            var conf = new OptimizeConfig();
            conf.Zoom = m_availableZoom[SliderValue];
            conf.SteeringSet = SelectedSteeringSet == null ? string.Empty : SelectedSteeringSet.Name;
            conf.PointsPerLine = PointsPerLine;
            conf.Interpolation = Interpolation;
            conf.KeepLaserOn = KeepLaserOn;
            conf.Palette = SelectedPalette == null ? string.Empty : SelectedPalette.Name;
            conf.Pattern = SelectedPattern == null ? string.Empty : SelectedPattern.Name;
            conf.SelectedChannel = SelectedChannel == null ? string.Empty : SelectedChannel.DataSignal;
            // Only real channel selections are saved: null slots and the "Disabled" entry are
            // skipped, so the array can be shorter than four.
            conf.channels = (new ChannelListView[]
            {
                Channel1Selection, Channel2Selection, Channel3Selection, Channel4Selection
            }).Where(obj => obj != null && !string.Equals(obj.DataSignal, "Disabled")).Select(obj => obj.DataSignal).ToArray();
            conf.thresholdValues = thresholdValues.Select(kvp => new OptimizeConfig.ChannelValuePair { Channel = kvp.Key, Value = kvp.Value }).ToArray();
            conf.SettleTime = SettleTime;
            conf.TimeConstant = TimeConstant;

            // The focus-capture settings are stored as the raw textbox text, and the auto-fit flag
            // as lowercase "true" or "false".
            conf.focusCaptureConfig = new FocusCaptureConfig
            {
                strCount = FocusCaptureNumber.Text,
                strFocusStart = FocusCaptureStartTexbox.Text,
                strFocusEnd = FocusCaptureEndTexbox.Text,
                strUseAutoCenter = FocusCaptureAutoFit.ToString().ToLower(),
            };

            return conf;
        }

        /// <summary>
        /// Sets the current state of this program to match the config
        /// </summary>
        /// <param name="config"></param>
        private void RestoreFromConfig(OptimizeConfig config)
        {
            try
            {
                SelectedSteeringSet = SteeringSetCollection.FirstOrDefault(x => x.Name == config.SteeringSet);
                LoadLaserStages();
                LoadFocusOffsets();
                // IndexOf returns -1 for a zoom that is not available, and that maps to slider
                // position 0.
                int index = Array.IndexOf(m_availableZoom, config.Zoom);
                SliderValue = index > 0 ? index : 0;
                // The wavenumber comes from m_wavenumber, not from the saved configuration.
                SelectedWaveNumber = m_wavenumber;
                PointsPerLine = config.PointsPerLine;
                KeepLaserOn = config.KeepLaserOn;
                Interpolation = config.Interpolation;
                string paletteName = config.Palette;
                SelectedPalette = PaletteCollection.FirstOrDefault(x => x.Name == paletteName);
                string patternName = config.Pattern;
                SelectedPattern = PatternCollection.FirstOrDefault(x => x.Name == patternName);
                // Slot n takes the nth saved channel and otherwise looks for "Disabled". Matching
                // ignores case, and a slot is set to null when no available channel matches.
                Channel1Selection = AvailableChannels.FirstOrDefault(obj => string.Equals(obj.DataSignal, config.channels != null && config.channels.Count() > 0 ? config.channels[0] : "Disabled", StringComparison.InvariantCultureIgnoreCase));
                Channel2Selection = AvailableChannels.FirstOrDefault(obj => string.Equals(obj.DataSignal, config.channels != null && config.channels.Count() > 1 ? config.channels[1] : "Disabled", StringComparison.InvariantCultureIgnoreCase));
                Channel3Selection = AvailableChannels.FirstOrDefault(obj => string.Equals(obj.DataSignal, config.channels != null && config.channels.Count() > 2 ? config.channels[2] : "Disabled", StringComparison.InvariantCultureIgnoreCase));
                Channel4Selection = AvailableChannels.FirstOrDefault(obj => string.Equals(obj.DataSignal, config.channels != null && config.channels.Count() > 3 ? config.channels[3] : "Disabled", StringComparison.InvariantCultureIgnoreCase));
                // Saved thresholds replace the whole dictionary only when present. A repeated
                // channel key would make ToDictionary throw, which is then wrapped below.
                if (config.thresholdValues != null)
                    thresholdValues = config.thresholdValues.ToDictionary(t => t.Channel, t => t.Value);
                if (!string.IsNullOrWhiteSpace(config.SelectedChannel))
                {
                    SelectedChannel = ChannelCollection.FirstOrDefault(x => string.Equals(x.DataSignal, config.SelectedChannel, StringComparison.InvariantCultureIgnoreCase));
                }
                SettleTime = config.SettleTime;
                TimeConstant = config.TimeConstant;

                // A configuration without focus-capture settings uses the values of a new
                // FocusCaptureConfig.
                var fc = config.focusCaptureConfig ?? new FocusCaptureConfig();
                FocusCaptureNum = fc.Count;
                FocusCaptureStart = fc.Start;
                FocusCaptureEnd = fc.End;
                FocusCaptureAutoFit = fc.UseAutoCenter;
            }
            catch (Exception ex)
            {
                // Any failure is wrapped so the caller gets one restore error, with the original
                // as the inner exception.
                throw new Exception("Error restoring configuration.", ex);
            }
         
        }

        #endregion configuration
        /// <summary>
        /// Serialize the IR optimize points to an XML file
        /// </summary>
        /// <param name="item">Observable collection of the IR offset points to serialize</param>
        /// <param name="FilePath">The file path of where to save the XML file</param>
        private void SerializeObjectToXML(ObservableCollection<IRLaserOffset> item, string FilePath)
        {
            try
            {
                // Only the wavenumber and the X and Y positions in µm are copied into the
                // serializable type.
                ObservableCollection<IROptimizeSerialization> serializationObj = new ObservableCollection<IROptimizeSerialization>();

                System.Xml.Serialization.XmlSerializer xs;
                foreach (IRLaserOffset o in item)
                {
                    serializationObj.Add(new IROptimizeSerialization { Wavenumber = o.Wavenumber, X = o.XinUm, Y = o.YinUm });
                }
                xs = new System.Xml.Serialization.XmlSerializer(typeof(ObservableCollection<IROptimizeSerialization>));

                // StreamWriter overwrites an existing file at the path. Errors are shown to the
                // user and not passed to the caller.
                using (StreamWriter sw = new StreamWriter(FilePath))
                {
                    xs.Serialize(sw, serializationObj);
                }
            }
            catch (System.Exception er)
            {
                Program.ShowErrorMessage(er, "Error in saving list to XML");
            }
        }
    } //// end class
} //// end NameSpace
