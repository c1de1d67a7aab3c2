/*
 * Runs a two-axis optimize scan of the IR beam-steering actuators around a requested position,
 * writing each measured point into the Results dictionary and the height-map image, and also runs
 * a background thread that plots live high-speed deflection data. RunOptimize runs the scan on the
 * caller's thread when no callback is given; otherwise it queues itself on the thread pool and
 * reports the outcome through the callback. CreateAxisInfo turns a centre and span in actuator
 * units into a scan start and step size that fit the actuator's travel. The Move methods place a
 * single actuator at its wavenumber table offset plus a micrometre offset. The local capture
 * thread and the optimize callbacks both write m_rxData and use the same boxcar, so RunOptimize
 * stops the local capture before it reconfigures the boxcar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.ComponentModel;

using Dic = System.Collections.Generic.Dictionary<object, double[]>;

using AnalysisStudio.Actuators;
using Lorvovia.AFMAutomation.Nanoscope;
using Lorvovia.Stage;
using Lorvovia.Config;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.Plot2D.WPF;
using Lorvovia.Data;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// Interaction logic for UtilityIROptimizeWPF.xaml
    /// </summary>
    public partial class UtilityIROptimizeWPF : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Runs optimize asynchronously.
        /// </summary>
        /// <param name="xLoc">Location to optimize around on x axis.</param>
        /// <param name="yLoc">Location to optimize around on y axis</param>
        /// <param name="wn">Wavenumber to fire IR laser at when optimizing.</param>
        /// <param name="callback">Delegate to invoke on completion.</param>
        private void RunOptimize(double xLoc, double yLoc, double wn, WaitHandle cxEvent = null, OptimizeCompleteHandler callback = null )
        {
            //If callback == null, throw any error up the stack. Otherwise, we are running Optimize
            //asynchronously and so must handle any error.
            if(null == callback)
            {
                // Any exception on this synchronous path is rethrown to the caller. On the
                // asynchronous path that caller is the thread-pool work item below, which catches
                // it and hands it to the callback.
                try
                {
                    Program.WriteDebugToLog($"IR optimize: beginning RunOptimize", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3186);
                    Program.WriteDebugToLog("IR optimize: StopLocalHSCapture", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3189);
                    // The local capture thread (see StartLocalHSCapture) configures the same
                    // boxcar with automatic re-arm and writes m_rxData, so it is stopped before
                    // this scan reconfigures the boxcar.
                    StopLocalHSCapture();

                    Program.WriteDebugToLog("IR optimize: NanoIR.HaltACQThread", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3193);
                    // StartLocalHSCapture notes that the NanoIR acquisition thread disrupts
                    // high-speed data if left running, so it is halted here as well.
                    m_rtDirector.NanoIR.HaltACQThread();
                    Program.WriteDebugToLog("IR optimize: Highspeed capture and ACQThread halted", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3196);

                    Program.WriteDebugToLog("IR optimize: getting low speed and high speed channels", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3199);
                    // The array is sized to the number of non-optimize channels, so the loop below
                    // fills every slot exactly once.
                    DataChannel[] lsChannels = new DataChannel[ChannelCollection.Count(x => !x.IsOptimizeChannel)];
                    HSDataChannel[] hsChannels = null;
                    {
                        // cN is the next free slot in lsChannels. It advances separately from cC
                        // because optimize channels are skipped.
                        int cN = 0;
                        for (int cC = 0; cC < ChannelCollection.Count; ++cC)
                        {
                            // Only the first optimize channel creates hsChannels, and all optimize
                            // channels share one deflection capture channel. Later optimize
                            // channels match neither branch and add nothing. With no optimize
                            // channel, hsChannels stays null and the boxcar below gets zero
                            // coaverages.
                            if (ChannelCollection[cC].IsOptimizeChannel && hsChannels == null)
                            {
                                hsChannels = new HSDataChannel[] { new HSDataChannel( HSCaptureChannel.Deflection ) };
                                Program.WriteDebugToLog($"IR optimize: hs channel {hsChannels[0].ToString()}", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3216);
                            }
                            else if (!ChannelCollection[cC].IsOptimizeChannel)
                            {
                                lsChannels[cN] = ChannelCollection[cC].Channel;
                                Program.WriteDebugToLog($"IR optimize: ls channel {lsChannels[cN].ToString()}", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3222);
                                cN++;
                            }
                        }
                    }


                    // The selected steering set is read once, so both axes and every conversion
                    // below use the same set.
                    SteeringSet steering = SelectedSteeringSet;
                    IActuator xAct = steering.X, yAct = steering.Y;
                    double xOffset = optimizeControl.GetActuatorTableOffset(xAct, wn);
                    double yOffset = optimizeControl.GetActuatorTableOffset(yAct, wn);
                    // Converts the requested location to native actuator units and adds the
                    // wavenumber's table offset, as MoveXActuator does. Example: xLoc 10,
                    // UnitsPerX 2, offset 100 gives 105.
                    double xActuatorLocation = (xOffset + (xLoc / steering.UnitsPerX ));
                    double yActuatorLocation = (yOffset + (yLoc / steering.UnitsPerY ));
                    // The scan span is the zoom width at the current slider position converted to
                    // actuator units. CreateAxisInfo may shift the centre so that the span fits
                    // the actuator's travel.
                    OptimizeAxisInfo xActuatorAxis = CreateAxisInfo(xAct, xActuatorLocation, (m_availableZoom[SliderValue] / steering.UnitsPerX ));
                    OptimizeAxisInfo yActuatorAxis = CreateAxisInfo(yAct, yActuatorLocation, (m_availableZoom[SliderValue] / steering.UnitsPerY ));
                    // Recomputes the location from the axis centre that will actually be scanned,
                    // so the height map and camera follow any shift. Example: if the centre moved
                    // from 105 to 103, xLoc becomes (103 − 100) × 2 = 6.
                    xLoc = ((xActuatorAxis.CenterPos - xOffset) * steering.UnitsPerX);
                    yLoc = ((yActuatorAxis.CenterPos - yOffset) * steering.UnitsPerY);
                    // The height map's position is its corner, which is the centre minus half the
                    // zoom width on each axis.
                    m_heightMap.PositionXUm = System.Convert.ToSingle( xLoc - m_availableZoom[SliderValue] / 2);
                    m_heightMap.PositionYUm = System.Convert.ToSingle( yLoc - m_availableZoom[SliderValue] / 2);
                    // Dispatcher.Invoke runs the lambda on the UI thread. Any exception it raises
                    // is stored here and rethrown on this thread once Invoke returns.
                    Exception dispatchException = null;
                    this.Dispatcher.Invoke(() => 
                        { 
                        try
                        {
                            Program.WriteDebugToLog($"IR optimize: Map2D.Canvas.ShouldLeaveCamera", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3257);
                            Map2D.Canvas.ShouldLeaveCamera = true;
                            Program.WriteDebugToLog($"IR optimize: Map2D.Canvas.Pan", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3259);
                            // Pans the view to the recentred location with a square window whose
                            // width and height both equal the zoom width. This code reads
                            // ZoomSlider.Value on the UI thread.
                            Map2D.Pan(xLoc, yLoc, m_availableZoom[(int)ZoomSlider.Value], m_availableZoom[(int)ZoomSlider.Value], true);
                        }
                        catch(Exception ex)
                        {
                            dispatchException = ex;
                        }
                    } ); // move the UI 2D camera to be centered at the requested scan location
                    if(null != dispatchException)
                    {
                        throw dispatchException;
                    }

                    Program.WriteDebugToLog($"IR optimize: get beam steering params", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3273);
                    // The steering object is fetched for the wavenumber, and the wavenumber is
                    // also assigned to it directly.
                    BeamSteeringControl beamSteering = GetBeamSteeringObject( wn );
                    beamSteering.Wavenumber = wn;

                    Program.WriteDebugToLog($"IR optimize: get boxcar/trigger parameters", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3277);
                    // Coaverages is zero when there is no high-speed channel. The trigger is
                    // HiRes1 when the configured laser pulse source is Trig2, otherwise software.
                    // Re-arm is manual here, unlike the automatic re-arm used by the local capture
                    // thread.
                    BoxcarControl boxcar = new BoxcarControl
                    {
                        Coaverages = hsChannels == null ? 0 : StandardCoverages,
                        SampleRateHz = ConfigFile< ConfigFileIR6455 >.Config.SampleRateValue(),
                        CaptureDelayUs = ConfigFile< ConfigFileIR6455 >.Config.Delay,
                        Trigger = (ConfigFileIR6455.LaserPulse.Trig2 == ConfigFile< ConfigFileIR6455 >.Config.LaserPulseSource) ? CoAvgTrigger.HiRes1 : CoAvgTrigger.Software,
                        ReArm = CoAvgReArm.Manual,
                        SettleTime = TimeSpan.FromMilliseconds( DataValue.Convert( SettleTime, Prefix.milli, Prefix.micro ) ),
                    };

                    // start
                    Program.WriteDebugToLog($"IR optimize: start IR laser", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3290);
                    // Each step takes the cancel event and is followed by a zero-timeout check. On
                    // cancellation the method returns without throwing, so on the asynchronous
                    // path the callback receives a null exception.
                    irLaserControl.Start(beamSteering, null, cxEvent);
                    if ( cxEvent.WaitOne( 0 ) ) return;
                    Program.WriteDebugToLog($"IR optimize: configure boxcare", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3296);
                    // The boxcar is configured but not armed here (armNow: false); it is then
                    // passed to optimizeControl.Optimize below.
                    irLaserControl.Boxcar.Configure( boxcar, armNow: false, cxEvent: cxEvent );
                    if ( cxEvent.WaitOne(0) ) return;

                    Program.WriteDebugToLog($"IR optimize: Laser steering started and boxcar averager configured", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3303);
                    // The low-speed timeout is three times the settle time, with a floor of 0.3 s.
                    // Example: a 50 ms settle time gives 0.15 s, which is raised to 0.3 s; a 200
                    // ms settle time gives 0.6 s.
                    TimeSpan lstimeout = TimeSpan.FromSeconds(Math.Max(0.3, 3 * boxcar.SettleTime.TotalSeconds));
                    // TimeConstant is taken as seconds.
                    TimeSpan tasettleTime = TimeSpan.FromSeconds(TimeConstant);

                    Program.WriteDebugToLog($"IR optimize: call optimizeControl.Optimize", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3313);
                    // The scan runs inside this call, and the completion log follows its return.
                    // The first lambda handles high-speed waveforms and the second handles
                    // low-speed scalar values, each tagged with a point number, actuator position
                    // and channel.
                    optimizeControl.Optimize(
                        xActuatorAxis,
                        yActuatorAxis,
                        this.SelectedPattern.Pattern,
                        lstimeout,
                        boxcar.SettleTime,
                        tasettleTime,
                        irLaserControl.Boxcar,
                        hsChannels,
                        lsChannels,
                        (pointNum, pos, channel, rxData) =>
                        {
                            try
                            {
                                Program.WriteDebugToLog($"IR optimize: optimizeControl.Optimize rxHSDataCallback", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3328);
                                // Waveforms for channels outside hsChannels are ignored.
                                if (!hsChannels.Contains(channel))
                                {
                                    Program.WriteDebugToLog($"IR optimize: optimizeControl.Optimize rxHSDataCallback no hs channels, exit early", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3331);
                                    return;
                                }

                                // Maps an actuator position back to a grid index by rounding.
                                // Example: start 100, step 0.5, pos 101.02 gives 2.04, which
                                // rounds to 2.
                                int xIndex = (int)Math.Round((pos.X - xActuatorAxis.StartPos) / xActuatorAxis.StepSize);
                                int yIndex = (int)Math.Round((pos.Y - yActuatorAxis.StartPos) / yActuatorAxis.StepSize);

                                // index into data array at the location pointed to by (x, y)
                                int dataIndex = xIndex + yIndex * PointsPerLine;
                                // Results is stored row by row. Example: PointsPerLine 10, x 2, y
                                // 3 gives dataIndex 32. Every distinct optimize-channel definition
                                // key is computed from the same waveform, and the keys are copied
                                // to an array before the loop.
                                foreach (object key in this.Results.Keys.Where(obj => obj is OptimizeChannelDefinition).Cast<OptimizeChannelDefinition>().Distinct().ToArray())
                                {
                                    Program.WriteDebugToLog($"IR optimize: optimizeControl.Optimize rxHSDataCallback calculate", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3344);
                                    // Each definition derives its own value from the shared
                                    // waveform through Calculate, using that definition's channel.
                                    Results[key][dataIndex] = Calculate(rxData, (key as OptimizeChannelDefinition).Channel);

                                    // On the first point the whole array is filled with that
                                    // value, so the map starts level rather than showing whatever
                                    // the array held before. m_watch is restarted at the same
                                    // moment.
                                    if (pointNum == 0)
                                    {
                                        double xd = Results[key][dataIndex];
                                        for (int xE = 0; xE < Results[key].Length; ++xE)
                                            Results[key][xE] = xd;
                                        Program.WriteDebugToLog($"IR optimize: optimizeControl.Optimize rxHSDataCallback restart stopwatch", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3355);
                                        m_watch.Restart();
                                    }

                                    Program.WriteDebugToLog($"IR optimize: optimizeControl.Optimize rxHSDataCallback cache data", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3360);
                                    // The latest waveform is cached and m_1DGraphEvent is
                                    // signalled for whatever waits on it to plot.
                                    m_rxData = rxData;

                                    Program.WriteDebugToLog($"IR optimize: optimizeControl.Optimize rxHSDataCallback m_1DGraphEvent.Set", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3362);
                                    m_1DGraphEvent.Set();

                                    // Only the selected channel, matched against either its
                                    // Channel or its OptChannel, updates the progress event and
                                    // the image.
                                    if (key.Equals(SelectedChannel.Channel) || key.Equals(SelectedChannel.OptChannel))
                                    {
                                        Program.WriteDebugToLog($"IR optimize: optimizeControl.Optimize rxHSDataCallback write selected channel data to height map", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3368);

                                        Program.WriteDebugToLog($"IR optimize: optimizeControl.Optimize rxHSDataCallback m_progressbarevent.set", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3370);
                                        m_ProgressBarEvent.Set();

                                        Program.WriteDebugToLog($"IR optimize: optimizeControl.Optimize rxHSDataCallback add data to height map", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3373);
                                        // Flips rows so that scan row 0 lands in the last
                                        // height-map row. Example: PointsPerLine 10, dataIndex 32
                                        // gives x 2 and row 3, so y is 6 and the map index is 62.
                                        int x = dataIndex % PointsPerLine;
                                        int y = PointsPerLine - (dataIndex / PointsPerLine) - 1;
                                        m_heightMap.Data[ PointsPerLine * y + x ] = System.Convert.ToSingle(Results[key][dataIndex]);

                                        if (pointNum == 0)
                                        {
                                            // On the first point the whole image is filled with
                                            // the first value, for the same reason as the Results
                                            // fill above.
                                            for (int i = 0; i < m_heightMap.Data.Length; i++)
                                            {
                                                m_heightMap.Data[i] = System.Convert.ToSingle(Results[key][dataIndex]);
                                            }
                                        }

                                        // m_pointNum records the latest point number, set before
                                        // the image update is requested.
                                        m_pointNum = pointNum;

                                        Program.WriteDebugToLog($"IR optimize: optimizeControl.Optimize rxHSDataCallback notify image update", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3406);
                                        NotifyUpdateImage();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Rethrown with context, keeping the original exception as the
                                // inner exception.
                                throw new Exception("Error receiving optimize ringdown data.", ex);
                            }

                        },
                        (pointNum, pos, channel, rxValue) =>
                        {
                            try
                            {
                                Program.WriteDebugToLog($"IR optimize: optimizeControl.Optimize rxLSDataCallback", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3434);
                                // Uses the same position-to-index mapping as the high-speed
                                // callback.
                                int xIndex = (int)Math.Round((pos.X - xActuatorAxis.StartPos) / xActuatorAxis.StepSize);
                                int yIndex = (int)Math.Round((pos.Y - yActuatorAxis.StartPos) / yActuatorAxis.StepSize);

                                int dataIndex = xIndex + yIndex * PointsPerLine;

                                Program.WriteDebugToLog($"IR optimize: optimizeControl.Optimize rxLSDataCallback add rxValue to results dictionary", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3440);
                                // Results is keyed directly by the low-speed channel. It must
                                // already hold a grid-sized array for every such channel; a
                                // missing key throws KeyNotFoundException.
                                Results[channel][dataIndex] = rxValue;

                                // On the first point the whole array is filled with the first
                                // value, and m_watch is restarted, as in the high-speed callback.
                                if (pointNum == 0)
                                {
                                    for (int x = 0; x < Results[channel].Length; ++x)
                                    {
                                        Results[channel][x] = rxValue;
                                    }
                                    Program.WriteDebugToLog($"IR optimize: optimizeControl.Optimize rxLSDataCallback restart stop watch", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3452);
                                    m_watch.Restart();

                                }
                                // Low-speed data is matched only against SelectedChannel.Channel,
                                // and only when a channel is selected.
                                if (SelectedChannel != null && channel.Equals(SelectedChannel.Channel))
                                {
                                    // Uses the same row flip as the high-speed branch: scan row r
                                    // goes to map row PointsPerLine − r − 1.
                                    int x = dataIndex % PointsPerLine;
                                    int y = PointsPerLine - (dataIndex / PointsPerLine) - 1;
                                    m_heightMap.Data[PointsPerLine * y + x] = System.Convert.ToSingle(rxValue);

                                    if (pointNum == 0)
                                    {
                                        for (int i = 0; i < m_heightMap.Data.Length; i++)
                                        {
                                            m_heightMap.Data[i] = System.Convert.ToSingle(rxValue);
                                        }
                                    }

                                    m_pointNum = pointNum;

                                    Program.WriteDebugToLog($"IR optimize: optimizeControl.Optimize rxLSDataCallback m_progressBarEvent.Set", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3491);
                                    m_ProgressBarEvent.Set();

                                    Program.WriteDebugToLog($"IR optimize: optimizeControl.Optimize rxLSDataCallback notify image update", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3493);
                                    NotifyUpdateImage();
                                }
                            }
                            catch (Exception err)
                            {
                                throw new Exception("Error receiving optimize data.", err);
                            }
                        }, 
                        cxEvent );
                        Program.WriteDebugToLog($"IR optimize: optimizeControl.Optimize finished", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3506);

                }
                catch (Exception ex)
                {
                    // Rethrows to the caller of the synchronous path.
                    throw ex;
                }
            }
            else //run Optimize asynchronously
            {
                // If QueueUserWorkItem reports false, an exception is thrown on the calling
                // thread, and the callback is never invoked.
                if (!ThreadPool.QueueUserWorkItem(new WaitCallback(_ =>
                {
                    Exception ex = null;
                    try
                    {
                        Program.WriteDebugToLog($"IR optimize: begin RunOptimize on another thread", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3521);
                        // Calling again without a callback runs the synchronous branch on this
                        // pool thread.
                        RunOptimize(xLoc, yLoc, wn, cxEvent);
                    }
                    catch (Exception err)
                    {
                        // The exception is captured rather than left to escape, because an
                        // unhandled exception on a thread-pool thread ends the process. ex stays
                        // null on success or cancellation.
                        ex = err;
                    }
                    finally
                    {
                        try
                        {
                            Program.WriteDebugToLog($"IR optimize: RunOptimize, invoke asynchronous callback", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3533);
                            // The callback is invoked in finally, so it runs once whether the scan
                            // succeeded, was cancelled or failed. Its own exceptions are shown to
                            // the user instead of escaping the pool thread.
                            callback(ex);
                            Program.WriteDebugToLog($"IR optimize: finished RunOptimize asynchronously", "RunOptimize", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3537);
                        }

                        catch(Exception callbackException)
                        {
                            Program.ShowErrorMessage(callbackException);
                        }

                        
                    }
                })))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
        }

        /// <summary>
        /// Builds a scan axis of PointsPerLine points centred on cenNative and spanning
        /// rangeNative. The window is shifted, not shrunk, to fit the actuator's travel. Example:
        /// with travel 0–10 and span 4, centre 5 gives 3–7, and centre 1 gives −1, which is shifted
        /// to 0–4.
        /// </summary>
        private OptimizeAxisInfo CreateAxisInfo(IActuator iact, double cenNative, double rangeNative)
        {
            // The span can come in negative, for example when the units-per factor is negative, so
            // only its magnitude is used.
            rangeNative = Math.Abs(rangeNative);

            double lowLim = cenNative - 0.5 * rangeNative, highLim = cenNative + 0.5 * rangeNative;
            double iactLowLim = Math.Min(lowLim, highLim), iactHighLim = Math.Max(lowLim, highLim);

            // The actuator's RangeMin and RangeMax are sorted, so a reversed range still gives a
            // valid lower and upper limit.
            double iactMinLimit = Math.Min(iact.RangeMin.Value, iact.RangeMax.Value);
            double iactMaxLimit = Math.Max(iact.RangeMin.Value, iact.RangeMax.Value);

            // Shifting the window keeps its full width. The second check below can then push it
            // back down from the upper limit.
            if (iactLowLim < iactMinLimit)
            {
                lowLim = iactMinLimit;
                highLim = lowLim + rangeNative;
            }

            if (iactHighLim > iactMaxLimit)
            {
                highLim = iactMaxLimit;
                lowLim = highLim - rangeNative;
            }

            // The window can still fall outside the limits after both shifts only when the span is
            // wider than the travel. Example: span 12 on travel 0–10 is shifted to 0–12, then to
            // −2–10, and then throws.
            if (lowLim < iactMinLimit || lowLim > iactMaxLimit || highLim < iactMinLimit || highLim > iactMaxLimit)
            {
                throw new Exception($"Unable to compute usable range for actuator '{iact.Name}'.");
            }

            // The step divides the span by PointsPerLine − 1, so the first and last points land on
            // both ends. Example: span 4 with 5 points gives step 1 and positions 3, 4, 5, 6, 7.
            // With fewer than two points the step is 0.
            double stepSize = (PointsPerLine < 2) ? 0 : (rangeNative) / (PointsPerLine - 1);
            return new OptimizeAxisInfo(iact, lowLim, stepSize, PointsPerLine);
        }

        /// <summary>
        /// Moves X and then Y; each move does nothing if there is no steering set or no actuator
        /// for that axis.
        /// </summary>
        private void MoveSteeringActuators(double wavenumber, double xOffsetUm, double yOffsetUm)
        {
            MoveXActuator(wavenumber, xOffsetUm);
            MoveYActuator(wavenumber, yOffsetUm);
        }

        private void MoveXActuator(double wavenumber, double offsetUm)
        {
            SteeringSet ss = SelectedSteeringSet;
            if (ss == null)
                return;

            IActuator iact = ss.X;
            if (iact == null)
                return;

            // Uses the same conversion as RunOptimize. Example: 10 µm with UnitsPerX 2 gives 5
            // native units, plus the table offset for the wavenumber.
            double xOffsetNative = offsetUm / ss.UnitsPerX;
            double xTableOffset = optimizeControl.GetActuatorTableOffset(iact, wavenumber);
            iact.MoveTo(xTableOffset + xOffsetNative);
        }

        private void MoveYActuator(double wavenumber, double offsetUm)
        {
            SteeringSet ss = SelectedSteeringSet;
            if (ss == null)
                return;

            IActuator iact = ss.Y;
            if (iact == null)
                return;

            // Same as the X axis, using UnitsPerY and the Y actuator's table offset.
            double yOffsetNative = offsetUm / ss.UnitsPerY;
            double yTableOffset = optimizeControl.GetActuatorTableOffset(iact, wavenumber);
            iact.MoveTo(yTableOffset + yOffsetNative);
        }

        /// <summary>
        /// A non-null localHSCaptureThread blocks a second start, and a missing laser interface
        /// stops the start before anything is halted.
        /// </summary>
        private void StartLocalHSCapture()
        {
            Program.WriteDebugToLog($"StartLocalHSCapture: commencing", "StartLocalHSCapture", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3638);
            if (localHSCaptureThread != null)
            {
                Program.WriteDebugToLog($"StartLocalHSCapture: localHSCaptureThread already running", "StartLocalHSCapture", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3642);
                throw new Exception("HS capture thread is already running.");
            }

            if (irLaserControl == null)
            {
                Program.WriteDebugToLog($"StartLocalHSCapture: laser is unavailable", "StartLocalHSCapture", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3648);
                throw new Exception("Laser control interface unavailable.");
            }

            // note: halt the nano ir acquisition thread, which if left
            //  running will disrupt plotted highspeed data.
            Program.WriteDebugToLog($"StartLocalHSCapture: HaltACQThread", "StartLocalHSCapture", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3653);
            m_rtDirector.NanoIR.HaltACQThread();

            Program.WriteDebugToLog($"StartLocalHSCapture: HaltACQThread", "StartLocalHSCapture", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3656);
            // The kill event is reset before the new thread starts, so a Set left over from an
            // earlier stop does not end the new loop immediately.
            localHSCaptureKillEvent.Reset();
            localHSCaptureThread = new Thread(
                new ParameterizedThreadStart(
                    _ =>
                    {
                        try
                        {
                            Program.WriteDebugToLog($"StartLocalHSCapture - localHSCaptureThread: starting", "StartLocalHSCapture", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3664);

                            Program.WriteDebugToLog($"StartLocalHSCapture - localHSCaptureThread: configure boxcar", "StartLocalHSCapture", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3666);
                            // The boxcar is armed immediately with automatic re-arm, and the kill
                            // event is passed so that a stop can cancel configuration.
                            irLaserControl.Boxcar.Configure(new BoxcarControl
                            {
                                Coaverages = StandardCoverages, // 128
                                SampleRateHz = ConfigFile< ConfigFileIR6455 >.Config.SampleRateValue(),
                                CaptureDelayUs = ConfigFile< ConfigFileIR6455 >.Config.Delay,
                                Trigger = (ConfigFileIR6455.LaserPulse.Trig2 == ConfigFile< ConfigFileIR6455 >.Config.LaserPulseSource) ? CoAvgTrigger.HiRes1 : CoAvgTrigger.Software,
                                ReArm = CoAvgReArm.Automatic
                            }, true, localHSCaptureKillEvent);

                            Program.WriteDebugToLog($"StartLocalHSCapture - localHSCaptureThread: entering loop", "StartLocalHSCapture", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3682);
                            // Polls every 50 ms; WaitOne returns true once the kill event is set,
                            // which ends the loop and the thread.
                            while (!localHSCaptureKillEvent.WaitOne(TimeSpan.FromMilliseconds(50)))
                            {
                                if (irLaserControl.Boxcar.DataReady(HSCaptureChannel.Deflection) > 0)
                                {
                                    Program.WriteDebugToLog($"StartLocalHSCapture - localHSCaptureThread: main loop getting data", "StartLocalHSCapture", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3687);
                                    m_rxData = irLaserControl.Boxcar.GetData(HSCaptureChannel.Deflection);

                                    // A new plot is queued only after the previous one has
                                    // completed, so the UI queue cannot grow. The plot reads
                                    // m_rxData when it runs, so it shows the newest waveform at
                                    // that time.
                                    if (m_1Ddispatcher == null || m_1Ddispatcher.Status == DispatcherOperationStatus.Completed)
                                        m_1Ddispatcher = Dispatcher.BeginInvoke(new Action(() =>
                                        {
                                            // inside window dispatcher context
                                            if ((ScanStopBtnLabel == "Stop") || KeepLaserOn)
                                            {
                                                Program.WriteDebugToLog($"StartLocalHSCapture - localHSCaptureThread: main loop plotting data", "StartLocalHSCapture", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3699);
                                                PlotHSData(m_rxData);
                                            }
                                        }));
                                }
                            }

                            Program.WriteDebugToLog($"StartLocalHSCapture - localHSCaptureThread: thread exiting", "StartLocalHSCapture", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3708);
                        }
                        catch (Exception ex)
                        {
                            // Any failure is shown to the user and the thread ends, and the boxcar
                            // is no longer read.
                            Program.ShowErrorMessage(ex, "Acquisition Error");
                        }
                    }
                )
            );

            Program.WriteDebugToLog($"StartLocalHSCapture: start localHSCaptureThread", "StartLocalHSCapture", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3716);
            localHSCaptureThread.Start();
            // Waits in 50 ms steps until the thread reports alive, so the method returns only
            // after capture has begun.
            while (!localHSCaptureThread.IsAlive)
            {
                Thread.Sleep(50);
            }
            Program.WriteDebugToLog($"StartLocalHSCapture: localHSCaptureThread started. Exiting StartLocalHSCapture", "StartLocalHSCapture", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\UtilityIROptimizeWPF.xaml.cs", 3723);
        }
    }
}
