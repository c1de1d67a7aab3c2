/*
 * Gathers live AFM data and manages sample load/unload positions for the real-time AFM manager.
 * ScanThread polls every 200 ms while a scan runs, first draining the per-channel line queues of
 * the main controller and the ZI scanner, then forwarding each line to the display and to the
 * compound channels. It uses the last-line index per channel to decide when every channel has
 * finished a frame. MeterThread refreshes meter readings, drift, state and position roughly every
 * 62 ms, but only while StartMeter has enabled it. The load/unload functions capture actuator
 * positions, store them in the registry, and drive the actuators back to them, either
 * synchronously or on a pool thread.
 */
using System;
using System.Windows;
using System.Drawing;
using System.Xml.Serialization;
using System.Threading;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Diagnostics;

using Lorvovia;
using Lorvovia.Utilities;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Stage;
using Lorvovia.Metric;
using Lorvovia.Exceptions;

using AnalysisStudio.Controls;
using Microsoft.Win32;
using System.Windows.Media;
using System.Windows.Interop;
using Lorvovia.Zurich;
using NationalInstruments.DAQmx;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Xceed.Wpf.Toolkit;


namespace AnalysisStudio.AFM
{
	public partial class ManagerRealTimeAFM : ManagerRealTime
	{
        /// <summary>
        /// Maps a free-text style name to a line type by case-insensitive substring match; a null
        /// argument throws at ToLower.
        /// </summary>
        private Lorvovia.Data.LineType GetLineType(string type)
        {
            string text = type.ToLower();

            // "dash" is tested before "dot", so a name containing both, such as "dashdot", yields
            // DASH; anything matching neither falls back to LINE.
            if (text.Contains("dash"))
                return Lorvovia.Data.LineType.DASH;

            if (text.Contains("dot"))
                return Lorvovia.Data.LineType.DOT;

            return Lorvovia.Data.LineType.LINE;
        }

        #region Last-Line Detection Functions

        /// <summary>
        /// Forgets every channel's last line index, so frame-end detection starts over from
        /// INVALID_LINE for all channels.
        /// </summary>
        private void ResetEOFSensor()
        {
            lock (m_lineLock)
            {
                lastLine.Clear();
            }
        }
        /// <summary>
        /// Records the most recent line index seen for a channel under m_lineLock; ScanThread reads
        /// this value back to detect the end of a frame.
        /// </summary>
        private void SetLastLineIndex(DataChannel channel, int line)
        {
            lock (m_lineLock)
            {
                try
                {
                    lastLine[channel] = line;
                }
                catch
                {
                    // Ignore any exceptions.
                }
            }
        }
        /// <summary>
        /// Returns INVALID_LINE when the channel has no recorded line yet, for example just after
        /// ResetEOFSensor.
        /// </summary>
        private int GetLastLineIndex(DataChannel channel)
        {
            lock (m_lineLock)
            {
                try
                {
                    if (lastLine.ContainsKey(channel))
                        return lastLine[channel];
                }
                catch
                {
                    // Ignore any exceptions.
                }

                return INVALID_LINE;
            }
        }



		#endregion

		#region Scan Thread

        /// <summary>
        /// Gets a list of all unique channels from the UI controls.
        /// </summary>
        /// <returns>List of channels to read LineData() values for.</returns>
        private List<DataChannel> GetInputChannels()
        {
            List<DataChannel> channels = new List<DataChannel>();

            foreach (var input in Inputs)
            {
                // Disabled inputs and compound inputs are skipped; compound channels are instead
                // computed from their components in ScanThread.
                if (input.IsDisabled)
                    continue;

                if (input.DataChannel.IsCompound)
                    continue;

                // Duplicates are detected by an exact, case-sensitive DataSignal comparison, so
                // two inputs that share a signal contribute only the first one's DataChannel.
                if (channels.Find(c => c.DataSignal == input.DataSignal) == null)
                    channels.Add(input.DataChannel);
            }

            // NOTE: Add scan support channels (ex: x, y, z)...
            foreach (var c in Descrambler.RootComponents)
            {
                // Scan support signals are added only if not already present, compared here
                // without regard to case, so an input "Height" suppresses a root component
                // "height".
                if (channels.Find(c2 => string.Equals(c2.DataSignal, c.DataSignal, StringComparison.InvariantCultureIgnoreCase)) == null)
                {
                    var root = ConfigFile<ConfigFileDataChannels>.Config.Channels.Find(ch => string.Equals(ch.DataSignal, c.DataSignal, StringComparison.InvariantCultureIgnoreCase));
                    // A matching channel definition from the channel configuration is preferred;
                    // otherwise a bare DataChannel is built from the signal name alone.
                    channels.Add(root == null ? new DataChannel(c.DataSignal) : root);
                }
            }

            return channels;
        }

        /// <summary>
        /// Sets the lock-in time constant for every imaging lock-in channel from the slower of the
        /// trace and retrace pixel durations, and wraps any failure in a single exception.
        /// </summary>
        private void UpdateLockinTimeConstants()
        {
            try
            {
                double timeConstantScalar = 2;
                if (rtDirector.NanoIR.IsMirage && (ConfigFile<ConfigFileMirage>.Config.Settings != null))
                {
                    timeConstantScalar = ConfigFile<ConfigFileMirage>.Config.Settings.ImagingTimeConstantScalar;
                }

                // Example: with the default scalar 2, a trace pixel of 1 ms and a retrace pixel of
                // 0.5 ms give 2 × 1 ms = 2 ms.
                double timeConstant = timeConstantScalar * Math.Max(this.Controller.TracePixelDurationSec, this.Controller.RetracePixelDurationSec);
                List<DataChannel> channels = this.GetInputChannels();
                // Compound inputs are reduced to their root channels and de-duplicated; the
                // Lorvovia lock-in 1 channel is left out.
                this.rtDirector.Hardware.UpdateLockinTimeConstant(
                    DataChannel.RootChannels(channels).Distinct().Where(ch => ch.IsLockinChannel && !ch.IsLorvoviaLockin1Channel),
                    timeConstant);
            }
            catch (Exception ex)
            {
                throw new Exception("Error setting imaging channel lockin time constants.", ex);
            }
        }

		/// <summary>
		/// Mark thread for the scan process.  Gathers scan lines and sends them to any onscreen images.
		/// </summary>
		private void ScanThread()
		{
            // Remembers the previous scanner state, so ScanSuspendedNotify fires once on entering
            // the suspended state and not again on each 200 ms poll.
            ScannerState prevState = ScannerState.SCANNER_STOPPED;
            // Holds one entry for each channel that has reached the end of the current frame; it
            // persists across polls until every channel has an entry.
            Dictionary<DataChannel, bool> nextFrameSet = new Dictionary<DataChannel, bool>();

            while (true)
            {
                try
                {
                    // When not scanning, or when nothing is subscribed to ScanRxLine, the loop
                    // does nothing but sleep.
                    if (this.IsScanning && this.ScanRxLine != null)
                    {
                        ScannerState state = this.ScanState;
                        if (ScannerState.SCANNER_SUSPENDED == state && prevState != state)
                        {
                            int line, point;
                            this.Controller.GetCurLineInfo(out line, out point);

                            LineSegment segment = (this.IsInterleaved && point >= 2 * line) ? LineSegment.Interleave : LineSegment.Primary;
                            this.ScanSuspendedNotify(segment);
                        }
                        prevState = state;

                        bool paint = false;

                        List<DataChannel> channels = this.GetInputChannels();
                        // Channels are split by source, since ZI channels are read from the ZI
                        // scanner by signal name while the others are read from the controller.
                        List<DataChannel> nanoChannels = channels.Where(ch => !ch.IsZI).Distinct().ToList();
                        List<DataChannel> ziChannels = channels.Where(ch => ch.IsZI).Distinct().ToList();

                        Dictionary<DataChannel, List<ScanLine>> datasetLines = new Dictionary<DataChannel, List<ScanLine>>();
                        // Read failures are stored per channel rather than thrown, so one bad
                        // channel does not stop the others from being drained.
                        var faults = new Dictionary<DataChannel, Exception>();

                        foreach (var channel in nanoChannels)
                        {
                            try
                            {
                                // The list is created before reading, so a channel that faults
                                // still appears in datasetLines and its stored fault is raised in
                                // the processing loop.
                                datasetLines[channel] = new List<ScanLine>();

                                // Only the count present at this moment is pulled; lines that
                                // arrive during the pull wait for the next poll. Empty or null
                                // lines are dropped.
                                int count = this.Controller.FIFOCount(channel);
                                while (count-- > 0)
                                {
                                    ScanLine line = this.Controller.FIFOPull(channel);
                                    if (line == null || line.data == null || line.data.Length == 0)
                                        continue;

                                    // Scale the CAFM for long trigger (empirically determined).
                                    if (string.Equals("cafm", channel.DataSignal, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // Every sample of a cafm line is multiplied by the AFM
                                        // CAFM scalar before it is cached, so both the display and
                                        // the compound channels see scaled values.
                                        float scalar = Convert.ToSingle(rtDirector.AFM.CAFMSampleScalar);
                                        for (int i = 0; i < line.data.Length; i++)
                                        {
                                            line.data[i] = line.data[i] * scalar;
                                        }
                                    }

                                    datasetLines[channel].Add(line);
                                }
                            }
                            catch (Exception ex)
                            {
                                faults[channel] = ex;
                            }
                        }

                        foreach (var channel in ziChannels)
                        {
                            try
                            {
                                datasetLines[channel] = new List<ScanLine>();

                                int count = this.ZIScanner.FIFOCount(channel.DataSignal);
                                while (count-- > 0)
                                {
                                    ScanLine line = this.ZIScanner.FIFOPull(channel.DataSignal);
                                    if (line == null || line.data == null || line.data.Length == 0)
                                        continue;

                                    datasetLines[channel].Add(line);
                                }
                            }
                            catch (Exception ex)
                            {
                                faults[channel] = ex;
                            }
                        }

                        // Collect all lines from all channels.
                        foreach (var channel in datasetLines.Keys)
                        {
                            try
                            {
                                // Re-raising the stored read fault sends this channel to the catch
                                // below, where its analysis channel is disabled and an error is
                                // shown.
                                if (faults.ContainsKey(channel))
                                    throw faults[channel];

                                // Update UI.
                                foreach (var scanLine in datasetLines[channel])
                                {
                                    this.ScanRxLineNotify(channel.DataSignal, scanLine);
                                    paint = true;

                                    // Update frame status.
                                    if (scanLine.index == 0)
                                    {
                                        // A line at index 0 ends the frame only when the previous
                                        // line index for this channel was 2×Y−3, or when the image
                                        // has a single line. Example: with Y = 4 the previous
                                        // index must be 5.
                                        if (((2 * m_scanResolution.Y)-3 == this.GetLastLineIndex(channel)) || (1 == m_scanResolution.Y))
                                        {
                                            nextFrameSet[channel] = true;
                                        }

                                    }
                                    else if (m_scanResolution.Y-1 == scanLine.index)
                                    {
                                        if ((scanLine.index-1 == this.GetLastLineIndex(channel)) || 1 == m_scanResolution.Y)
                                        {
                                            nextFrameSet[channel] = true; 
                                        }
                                    }

                                    // Updated after the checks, so the comparisons above always
                                    // see the index of the line before this one.
                                    this.SetLastLineIndex(channel, scanLine.index);
                                }

                                // Calculate compounds and get any output.
                                foreach (var compoundChannel in this.Descrambler.CompoundChannels)
                                {
                                    foreach (var scanLine in datasetLines[channel])
                                    {
                                        // Every compound channel is offered each line of each
                                        // channel; a line is returned and displayed only once
                                        // AddData has produced one.
                                        ScanLine line = compoundChannel.AddData(channel, scanLine);
                                        if (line != null)
                                        {
                                            this.ScanRxLineNotify(compoundChannel.DataChannel.DataSignal, line);
                                            paint = true;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Use Invoke instead of BeginInvoke to make sure the analysis channel is disabled before we do any
                                // other processing on the ScanThread (this is required for the dialog to be created early enough that
                                // AreAnalysisChannelsEnabled returns false).
                                Action<string> disableChannel = new Action<string>(dataSignal =>
                                {
                                    // Also cancel any active analysis on this channel.
                                    MainForm.CancelFilter(dataSignal); 
                                    MainForm.ControlPanelScan.DisableAnalysisChannel(dataSignal);
                                });

                                // Runs the disabling on the UI thread; when already on it, the
                                // action is called directly, because Invoke from the UI thread
                                // would not be needed.
                                if (Program.TheMainForm.InvokeRequired)
                                    Program.TheMainForm.Invoke(disableChannel, new object[] { channel.DataSignal });
                                else
                                    disableChannel.Invoke(channel.DataSignal);

                                // Catch any exceptions from this point forward as a BeginInvoke delegate asynchronously to
                                // avoid thread deadlock issues.
                                Program.TheMainForm.BeginInvoke(new Action<Exception>(aix =>
                                    {
                                        Program.ShowErrorMessage(new Exception("Scan thread failed to cache data.", aix), "Processing Error");
                                    }), new object[] { ex });
                            }
                        }

                        // Repaints once per poll, and only if at least one raw or compound line
                        // was delivered.
                        if (paint)
                        {
                            this.DoScanPaint();
                        }

                        // The frame is complete only when every channel in this poll's list,
                        // including scan support channels, has an entry in nextFrameSet. With an
                        // empty list it stays true.
                        bool endOfFrame = true;
                        foreach (DataChannel ch in channels)
                        {
                            if (!nextFrameSet.ContainsKey(ch))
                            {
                                endOfFrame = false;
                                break;
                            }
                        }

                        // Handle specific end of image scan conditions.
                        if (endOfFrame)
                        {
                            try
                            {
                                this.ScanFrameCompleteNotify();
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("Error processing end of AFM image condition.", ex);
                            }
                            finally
                            {
                                // Cleared in finally, so a failing frame-complete handler does not
                                // leave stale entries that would end the next frame early.
                                nextFrameSet.Clear();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Stop scan in case the problem was caused by HW communication.
                    try
                    {
                        // Errors from stopping are swallowed so the original error is still
                        // reported; the loop then keeps polling.
                        this.ScanStop();
                    }
                    catch { }

                    // Add more context and report the error.
                    Program.ShowErrorMessage(new Exception("AFM scanner encountered a serious error.", ex), "Error");
                }

                // Sets the 200 ms polling period; the loop has no exit condition of its own.
                Thread.Sleep(200);
            }
		}

		#endregion

		#region Sampling Functions

        private double SampleChannel(DataChannel channel)
        {
            try
            {
                // The controller's raw sample is converted by the channel's scale and offset, then
                // adjusted for the signal-specific cases below.
                double value = channel.ScaleAndOffset(this.Controller.SampleChannel(channel.DataSignal), Prefix.BASE);

                if (channel.HighPower4X && rtDirector.NanoTA.HighPower4X)
                {
                    // Applies only when both the channel and the NanoTA high power mode are set.
                    // Vpwr is multiplied twice, so a scaled 0.5 becomes 8.0.
                    value *= 4;
                    if ("Vpwr" == channel.DataSignal)
                        value *= 4;
                }

                // The string comparisons for height and holdz are case-sensitive, unlike the cafm
                // check below.
                if ("height" == channel.DataSignal)
                    value *= -1;

                if ("holdz" == channel.DataSignal)
                    value *= -1;

                if (string.Equals("cafm", channel.DataSignal, StringComparison.InvariantCultureIgnoreCase))
                {
                    value *= this.CAFMSampleScalar;
                }

                return value;
            }
            catch (Exception ex)
            {
                throw new Exception("'DataChannel.SampleChannel' error.", ex);
            }
        }
        private double SampleChannel(ZIChannel channel)
        {
            try
            {
                if (this.ZI == null)
                    throw new HardwareException("Zurich Instruments device is unavailable.");

                double value = channel.Sample();
                // The ZI sample is converted from base units to the channel's prefix, then scaled
                // and offset. Example: converted value 3, scale 2, offset 1 gives 7.
                return channel.DataChannel.Scale * DataValue.Convert(value, Prefix.BASE, channel.DataChannel.Prefix) + channel.DataChannel.Offset;
            }
            catch (Exception ex)
            {
                throw new Exception("'ZIChannel.SampleChannel' error.", ex);
            }
        }
        private double SampleChannel(CompoundChannel channel)
        {
            try
            {
                // Each component channel is sampled and the results are passed in component order
                // to Calculate. The result is converted to the compound channel's prefix and then
                // scaled and offset.
                double value = channel.Calculate(channel.ComponentChannels.ConvertAll<double>((object component) => { return this.SampleChannel(component); }));
                return channel.DataChannel.Scale * DataValue.Convert(value, Prefix.BASE, channel.DataChannel.Prefix) + channel.DataChannel.Offset;
            }
            catch (Exception ex)
            {
                throw new Exception("'CompoundChannel.SampleChannel' error.", ex);
            }
        }
        private double SampleChannel(AnalogInput channel)
        {
            try
            {
                AnalogInput analogInput = channel;
                if (analogInput == null)
                    throw new Exception("Analog input was specified, but none found.");

                // Converts the input's reading from base units to its configured prefix.
                return DataValue.Convert(analogInput.Read(), Prefix.BASE, analogInput.Prefix);
            }
            catch (Exception ex)
            {
                throw new Exception("'AnalogInput.SampleChannel' error.", ex);
            }
        }	
		#endregion

		#region Meter Thread

        private void StartMeter()
        {
            // Sets the TA ramp resolution before the meter loop is allowed to sample.
            TA6711.SetRampResolution(10);
            m_runMeter = true; 
        }
        private void StopMeter()
        {
            // Only clears the flag; MeterThread notices it on its next pass and then idles with 62
            // ms sleeps.
            m_runMeter = false;
        }

		private void MeterThread()
		{
			try
			{
                // Times each pass so the sleep can pad the pass out to a 62 ms period.
                System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();

				while (!m_closeMeter)
				{
					if (m_runMeter)
					{
                        sw.Restart();

					    // Do not attempt to read Z data from SoftwareOnly AFM heads, as they do not exist.
					    if (ConfigFile<ConfigFileHardware>.Config.Controller == ControllerConfig.IR6455)
					    {
						    for (int i = 0; i < m_meterData.Length; i++)
						    {
							    // A null slot is either unused or was disabled after an earlier
							    // sampling error.
							    object channel = m_meterChannels[i];
							    if (null == channel)
								    continue;

							    try
							    {
								    m_meterData[i].Value = SampleChannel(channel);
							    }
							    catch (Exception ex)
							    {
								    // An interrupt or abort anywhere in the wrapped exception
								    // chain shuts the meter down quietly and ends the thread.
								    if (Exceptions.ContainsExceptionType<ThreadInterruptedException>(ex) ||
									    Exceptions.ContainsExceptionType<ThreadAbortException>(ex))
								    {
									    m_closeMeter = true;
									    m_runMeter = false;
									    return;
								    }

								    Program.ShowErrorMessage(ex, "Data Channel Error");
								    // Any other failure is reported once and the channel is
								    // removed from the meter, so it is not retried or reported
								    // again on each pass.
								    m_meterChannels[i] = null;
								    m_meterColors[i] = System.Drawing.Color.Black;
							    }
						    }

						    // After the meter channels, the drift offset, scanner state, scan
						    // position and focus display value are refreshed on every pass.
						    this.Controller.GetDriftPosition(ref m_driftPosition.X, ref m_driftPosition.Y);
						    m_scanState = this.Controller.State;
						    m_scanPosition = this.Controller.Position;
						    this.FocusPosition = rtDirector.Actuators.IROAPFocusGetDisplayValue();
                            sw.Stop();

                            // 62 ms per pass is about 16 passes per second, so a longer pass is
                            // logged as running too slowly.
                            if (sw.ElapsedMilliseconds > 62)
                                Program.WriteToErrorLog("AFM meter thread code running fewer than 16 Hz");

                            // Sleeps only for the time left; for example, a 20 ms pass sleeps 42
                            // ms, and a 70 ms pass sleeps 0.
                            System.Threading.Thread.Sleep(Math.Max(0, 62 - (int)sw.ElapsedMilliseconds));
					    }
					    else if (this.Controller is HardwareInterfaceAFMNanoscope)
					    {
						    // For this controller only the X and Y offsets are copied into the
						    // scan position; no meter channels are sampled.
						    HardwareInterfaceAFMNanoscope hw = (HardwareInterfaceAFMNanoscope)this.Controller;
						    m_scanPosition.X = hw.XOffset;
						    m_scanPosition.Y = hw.YOffset;
                            sw.Stop();

                            if (sw.ElapsedMilliseconds > 62)
                                Program.WriteToErrorLog("AFM meter thread code running fewer than 16 Hz");

                            System.Threading.Thread.Sleep(Math.Max(0, 62 - (int)sw.ElapsedMilliseconds));
					    }
                        else
                        {
                            sw.Stop();
                            // Any other controller gets no readings, and the loop checks the flags
                            // again only every 5 s.
                            System.Threading.Thread.Sleep(5000);
                        }
					}
					else
                    {
                        sw.Stop();
                        // While the meter is stopped, the loop still wakes every 62 ms so that
                        // StartMeter and m_closeMeter take effect quickly.
                        Thread.Sleep(62);
                    }
				}
			}
			catch (Exception ex)
			{
				// Any error that escapes the loop ends the thread; both flags are cleared so the
				// meter reads as stopped and closed.
				m_closeMeter = true;
				m_runMeter = false;

				if (Exceptions.ContainsExceptionType<ThreadInterruptedException>(ex) || Exceptions.ContainsExceptionType<ThreadAbortException>(ex))
					return;

				Program.ShowErrorMessage(ex, "AFM Error");
			}
		}

		#endregion

        #region Load/Unload Position Cache Functions

        private void WriteLoadUnloadPosCache(LoadUnloadPositionCache cache)
        {
            try
            {
                //The following lambda function is used to write or delete
                //positions in the AS registry. A value of NULL will cause
                //the position to be deleted.
                Action<RegistryKey, string, double?> WritePos = (key, name, value) =>
                {
                    // A null value removes the registry entry; the false argument keeps
                    // DeleteValue from throwing when the entry is already absent.
                    if (!value.HasValue)
                    {
                        key.DeleteValue(name, false);
                        return;
                    }

                    Program.RegSet(key, name, value.Value);
                };

                // CreateSubKey opens the SampleLoad key, creating it if missing, and the using
                // block closes it afterwards.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\SampleLoad"))
                {
                    // A null cache deletes all five entries. Otherwise each null field deletes its
                    // entry and each set field writes it.
                    WritePos(key, "OpticalFocus", cache == null ? default(double?) : cache.OpticalFocus);
                    WritePos(key, "OAPFocus", cache == null ? default(double?) : cache.OAPFocus);
                    WritePos(key, "SampleX", cache == null ? default(double?) : cache.SampleX);
                    WritePos(key, "SampleY", cache == null ? default(double?) : cache.SampleY);
                    WritePos(key, "SampleZ", cache == null ? default(double?) : cache.SampleZ);
                }
            }
            catch(Exception ex)
            {
                throw new Exception("Error storing sample load/unload position cache.", ex);
            }
        }

        private LoadUnloadPositionCache ReadLoadUnloadPosCache()
        {
            try
            {
                LoadUnloadPositionCache cache = new LoadUnloadPositionCache();

                //The following lambda function is used to read positions
                //in the AS registry. If the stored value is corrupt or doesnt
                //exist it will return NULL.
                Func<RegistryKey, string, double?> ReadPos = (key, name) =>
                {
                    // A missing entry, or one that is not stored as a string, reads as null.
                    string text = key.GetValue(name) as string;
                    if (string.IsNullOrWhiteSpace(text))
                        return null;

                    // double.Parse uses the current culture and throws on malformed text; the
                    // outer catch wraps that error.
                    return double.Parse(text);
                };

                // The key is created if it does not exist, so a first read returns a cache with
                // every field null rather than failing.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\SampleLoad"))
                {
                    cache.OpticalFocus = ReadPos(key, "OpticalFocus");
                    cache.OAPFocus = ReadPos(key, "OAPFocus");
                    cache.SampleX = ReadPos(key, "SampleX");
                    cache.SampleY = ReadPos(key, "SampleY");
                    cache.SampleZ = ReadPos(key, "SampleZ");
                }

                return cache;
            }
            catch (Exception ex)
            {
                throw new Exception("Error reading sample load/unload position cache.", ex);
            }
        }

        private void ClearLoadUnloadPosCache()
        {
            try
            {
                // Writes a freshly built cache, so every field it leaves null is deleted from the
                // registry.
                this.WriteLoadUnloadPosCache(new LoadUnloadPositionCache());
            }
            catch (Exception ex)
            {
                throw new Exception("Error clearing sample load/unload position cache.", ex);
            }
        }

        private LoadUnloadPositionCache GetLoadUnloadActuatorPositions()
        {
            try
            {
                LoadUnloadPositionCache cache = new LoadUnloadPositionCache();

                // With no Unload section in the engage configuration, only the sample Z position
                // is captured, and only if that axis exists and is enabled.
                ConfigFileEngage.UnloadConfig unloadConfig = ConfigFile<ConfigFileEngage>.Config.Unload;
                if (unloadConfig == null)
                {
                    if (this.Stage != null && this.Stage.AxisZ != null && !this.Stage.AxisZ.IsDisabled)
                        cache.SampleZ = this.Stage.GetPositionZ();

                    return cache;
                }

                //OPTICAL FOCUS
                if (unloadConfig.OpticalFocus != null && unloadConfig.OpticalFocus.IsIncluded && this.OpticalFocus != null && !this.OpticalFocus.IsDisabled)
                {
                    // Each actuator is captured only if the configuration includes it and the
                    // hardware is present and enabled; all others stay null and are skipped on
                    // restore.
                    cache.OpticalFocus = this.OpticalFocus.GetPosition();
                }

                //OAP FOCUS
                if (unloadConfig.OAPFocus != null && unloadConfig.OAPFocus.IsIncluded &&
                    this.rtDirector != null && this.rtDirector.NanoIR != null &&
                    this.rtDirector.Actuators.IRHasOAPFocus && this.rtDirector.Actuators.IROAPFocusEnabled)
                {
                    cache.OAPFocus = this.rtDirector.Actuators.IROAPFocusGetPosition();
                }

                //SAMPLE STAGE
                if (this.Stage != null)
                {
                    // Each stage axis is checked on its own, so a disabled X axis does not stop Y
                    // or Z from being captured.
                    if (unloadConfig.SampleX != null && unloadConfig.SampleX.IsIncluded && this.Stage.AxisX != null && !this.Stage.AxisX.IsDisabled)
                    {
                        cache.SampleX = this.Stage.GetPositionX();
                    }

                    if (unloadConfig.SampleY != null && unloadConfig.SampleY.IsIncluded && this.Stage.AxisY != null && !this.Stage.AxisY.IsDisabled)
                    {
                        cache.SampleY = this.Stage.GetPositionY();
                    }

                    if (unloadConfig.SampleZ != null && unloadConfig.SampleZ.IsIncluded && this.Stage.AxisZ != null && !this.Stage.AxisZ.IsDisabled)
                    {
                        cache.SampleZ = this.Stage.GetPositionZ();
                    }
                }

                return cache;
            }
            catch(Exception ex)
            {
                throw new Exception("Error generating new sample load/unload position cache.", ex);
            }
        }

        private void MoveLoadUnloadActuatorsToPosition(LoadUnloadPositionCache cache, WaitHandle cxEvent, Action<Exception> callback = null)
        {
            // With no callback the move runs and waits on the caller's thread. With a callback the
            // same work is queued to the thread pool and its outcome is reported to the callback.
            if (callback == null)
            {
                //Make sure optical focus doesnt move when focus is changed.
                //This will change depending on where the sample is during Z positioning.
                bool oldOpticalFocusSynchState = this.SynchronizeOpticalFocusToSample;

                try
                {
                    // This return is inside the try, so the finally still restores the
                    // synchronization flag.
                    if (cache == null || cache.IsEmpty)
                        return;

                    //Disable optical focus synchronization until after we set the sample Z
                    this.SynchronizeOpticalFocusToSample = false;

                    // All requested moves are started first, so they run at the same time, and the
                    // loops below then wait for each in turn.
                    bool movingOpticalFocus = false;
                    bool movingOAPFocus = false;
                    bool movingSampleX = false;
                    bool movingSampleY = false;
                    bool movingSampleZ = false;

                    //Optical Focus
                    if (cache.OpticalFocus.HasValue && this.OpticalFocus != null && !this.OpticalFocus.IsDisabled)
                    {
                        double speed = this.OpticalFocus.SpeedMax;

                        this.OpticalFocus.SetVelocity(speed);
                        this.OpticalFocus.MoveAbsolute(cache.OpticalFocus.Value);
                        movingOpticalFocus = true;
                    }

                    //OAP Focus
                    if (cache.OAPFocus.HasValue &&
                        this.rtDirector != null && this.rtDirector.NanoIR != null && 
                        this.rtDirector.Actuators.IRHasOAPFocus && this.rtDirector.Actuators.IROAPFocusEnabled)
                    {
                        this.rtDirector.Actuators.IROAPFocusMoveToPosition(cache.OAPFocus.Value);
                        movingOAPFocus = true;
                    }

                    if(this.Stage != null)
                    {
                        //Z - Sample
                        //This needs to happen before X and Y.
                        if (cache.SampleZ.HasValue && this.Stage.AxisZ != null && !this.Stage.AxisZ.IsDisabled)
                        {
                            // Each axis moves at the maximum speed from the stage configuration.
                            double speed = this.StageConfig.Z.SpeedMax;

                            this.Stage.SetVelocityZ(speed);
                            this.Stage.SetPositionZ(cache.SampleZ.Value);
                            movingSampleZ = true;

                            //This is a safety check to make sure Z has a distinct direction and has been initiated, avoiding collison with the sample.
                            if (cache.SampleZ.Value > this.Stage.GetPositionZ())
                            {
                                // When Z must go up, X and Y are held back for up to 1 s while Z
                                // is moving, checking for cancellation every 50 ms.
                                DateTime limit = DateTime.Now + TimeSpan.FromSeconds(1.00);
                                while (this.Stage.IsMovingZ() && DateTime.Now < limit && !cxEvent.WaitOne(50))
                                {
                                }
                            }
                        }

                        //X - Sample
                        if (cache.SampleX.HasValue && this.Stage.AxisX != null && !this.Stage.AxisX.IsDisabled)
                        {
                            double speed = this.StageConfig.X.SpeedMax;

                            this.Stage.SetVelocityX(speed);
                            this.Stage.SetPositionX(cache.SampleX.Value);
                            movingSampleX = true;
                        }

                        //Y - Sample
                        if (cache.SampleY.HasValue && this.Stage.AxisY != null && !this.Stage.AxisY.IsDisabled)
                        {
                            double speed = this.StageConfig.Y.SpeedMax;

                            this.Stage.SetVelocityY(speed);
                            this.Stage.SetPositionY(cache.SampleY.Value);
                            movingSampleY = true;
                        }
                    }

                    // Each wait polls every 50 ms until the actuator stops or cxEvent is
                    // signalled; a signalled event ends the wait early.
                    if(movingOpticalFocus)
                    {
                        while (this.OpticalFocus.IsMoving() && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50.00)))
                        {
                        }

                        // The zero-timeout check tells a cancelled wait from a finished move; only
                        // a cancelled one stops the actuator.
                        if(cxEvent.WaitOne(0))
                        {
                            this.OpticalFocus.Stop();
                        }
                    }

                    if(movingOAPFocus)
                    {
                        // Waits with no time limit, so only completion or cxEvent ends it, and
                        // cxEvent is then checked to decide whether to stop.
                        this.rtDirector.Actuators.IRWaitForOAPFocus(TimeSpan.MaxValue, cxEvent);
                        if (cxEvent.WaitOne(0))
                        {
                            this.rtDirector.Actuators.IROAPFocusStop();
                        }
                    }

                    if(movingSampleX)
                    {
                        while (this.Stage.IsMovingX() && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50.00)))
                        {
                        }

                        if (cxEvent.WaitOne(0))
                        {
                            this.Stage.StopX();
                        }
                    }

                    if(movingSampleY)
                    {
                        while (this.Stage.IsMovingY() && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50.00)))
                        {
                        }

                        if (cxEvent.WaitOne(0))
                        {
                            this.Stage.StopY();
                        }
                    }

                    if(movingSampleZ)
                    {
                        while (this.Stage.IsMovingZ() && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50.00)))
                        {
                        }

                        if (cxEvent.WaitOne(0))
                        {
                            this.Stage.StopZ();
                        }
                    }
                }
                catch(Exception ex)
                {
                    throw new Exception("Error restoring positions from sample load/unload position cache.", ex);
                }
                finally
                {
                    // Restores the optical focus synchronization in every case: success, early
                    // return, cancellation or error.
                    this.SynchronizeOpticalFocusToSample = oldOpticalFocusSynchState;
                }
            }
            else
            {
                // QueueUserWorkItem returns false when the work item cannot be queued, which is
                // reported below as a lack of resources.
                if (!System.Threading.ThreadPool.QueueUserWorkItem((_) =>
                {
                    Exception ex = null;

                    try
                    { 
                        // Runs the synchronous branch on the pool thread by calling this method
                        // again with a null callback.
                        this.MoveLoadUnloadActuatorsToPosition(cache, cxEvent, null);
                    }
                    catch(Exception aix)
                    {
                        ex = aix;
                    }
                    finally
                    {
                        try
                        {
                            // The callback receives null on success or the wrapped exception;
                            // errors it throws are shown rather than lost on the pool thread.
                            callback.Invoke(ex);
                        }
                        catch (Exception aix)
                        {
                            Program.ShowErrorMessage(aix, "RestoreLoadUnload Notify Error");
                        }
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
        }

        #endregion
    }
}
