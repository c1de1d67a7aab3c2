/*
 * Sets up and runs IR beam-steering optimization scans for the optimize form, and keeps
 * per-wavenumber focus offsets in sync with the laser controller. Setup methods fill the form's
 * drop-down lists, laser stage bounds and palettes, and create a live acquisition object for each
 * selectable data channel. A scan builds X and Y axes centred on the current optimum, has the
 * optimize provider step them in a spiral, and writes each reported value into Results and, for
 * the selected channel, into the height map. Focus offsets travel from the controller into the
 * list box (LoadFocusOffsets) and back (SaveFocusOffsets). When the rotary polarizer is enabled
 * they are kept in m_polarizerFocusOffsets, one list per polarizer key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;

using Lorvovia.Data;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.Config;

using AnalysisStudio.Controls;
using AnalysisStudio.Actuators;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityIROptimize : System.Windows.Forms.Form, IRegistryPersistence
    {
        #region Methods

        /// <summary>
        /// Always clears the combo box, but refills it only when the actuator manager returns
        /// values and the polarizer is discretized. It then selects the entry equal to the nearest
        /// discrete value for the current polarization slider; if no entry is equal, nothing is
        /// selected.
        /// </summary>
        void BuildDiscretePolarizationList()
        {
            m_cbPolarizationDiscrete.Items.Clear();
            List<double> discreteValues = m_rtmActuators.GetRotaryPolarizerDiscreteValues();
            if (discreteValues != null && m_rtmActuators.IRRotaryPolarizerDiscretized)
            {
                foreach (double discreetVal in discreteValues)
                {
                    m_cbPolarizationDiscrete.Items.Add(new ManagerRealTimeActuators.DiscretePolarization(discreetVal));
                }
                double nearest = m_rtmActuators.GetRotaryPolarizerNearestDiscreteValue(m_tbPolarization.Value);
                foreach (ManagerRealTimeActuators.DiscretePolarization item in m_cbPolarizationDiscrete.Items)
                {
                    if (item.Value == nearest)
                    {
                        m_cbPolarizationDiscrete.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Hides the reference-arm attenuator parameter when there is no SNOM, or the SNOM
        /// interface reports no attenuator. The null-conditional chain with "?? false" treats a
        /// missing SNOM or hardware interface as "no attenuator".
        /// </summary>
        void BuildRefArmAttenuatorList()
        {
            try
            {
                if (!m_rtDirector.HardwareConfig.HasSNOM || !(m_rtDirector.SNOM?.HardwareInterface?.HasRefArmAttenuator ?? false))
                {
                    paramRefArmAtten.Visible = false; return;
                }

                cbRefArmAtten.Items.Clear();
                cbRefArmAtten.Items.AddRange(m_rtDirector.SNOM.HardwareInterface.RefArmAttens.ToArray());
                // The blocked attenuation is the default selection each time the list is rebuilt.
                cbRefArmAtten.SelectedItem = m_rtDirector.SNOM.HardwareInterface.RefArmBlockedAtten;
            }
            catch (Exception ex)
            {
                // Each cleanup step has its own try, so a failure in one does not skip the other
                // or the error message.
                try { cbRefArmAtten.Items.Clear(); } catch { }
                try { paramRefArmAtten.Visible = false; } catch { }
                Program.ShowErrorMessage(ex, "Ref. Arm Actuator Error");
            }
        }

        /// <summary>
        /// Refills both lists from their static item collections, so calling this again leaves no
        /// duplicates.
        /// </summary>
        void InitializeDroplists()
        {
            m_cbOptimizeChannels.Items.Clear();
            m_cbOptimizeChannels.Items.AddRange(OptimizeChannelList.Items.ToArray());
            m_cbInterpolation.Items.Clear();
            m_cbInterpolation.Items.AddRange(PlotObjectHeightMap2DInterpolated.InterpolationModeList.Items.ToArray());
        }

        /// <summary>
        /// Builds the segment control's stage bounds from the active laser stages, converting each
        /// stage's Min and Max with ConvertWavenumberToActual.
        /// </summary>
        void LoadLaserStages()
        {
            List<SegmentControl.StageBounds> stages = null;
            try
            {
                LaserStage[] ctrlStages = m_rtmNanoIR.IRLaser.LaserCtrl.ActiveLaserStages;
                stages = new List<SegmentControl.StageBounds>();
                foreach (LaserStage s in ctrlStages)
                {
                    stages.Add(new SegmentControl.StageBounds(s.ConvertWavenumberToActual(s.Min), s.ConvertWavenumberToActual(s.Max)));
                }
            }
            catch
            {
                // Any failure, for example a missing laser controller, discards the partial list.
                // The control then receives null instead of a partial set of stages.
                stages = null;
            }
            m_LaserSegments.Stages = stages;
        }

        /// <summary>
        /// Lists image files in the palette folder by name without extension. If the folder does
        /// not exist, the list is left empty.
        /// </summary>
        void LoadPaletteOptions()
        {
            string path = AnalysisStudio.Program.PaletteFolder;
            m_cbMapPalette.Items.Clear();
            if (System.IO.Directory.Exists(path))
            {
                foreach (string f in System.IO.Directory.GetFiles(path))
                {
                    // The extension check is done on a lower-cased copy, so ".PNG" matches as
                    // well. The displayed name still comes from the original path.
                    string file = f.ToLower();
                    if (file.EndsWith(".png") || file.EndsWith(".jpg") || file.EndsWith(".bmp") || file.EndsWith(".gif") || file.EndsWith(".tif"))
                    {
                        string pal = Program.FileName(f);
                        // Every accepted extension is four characters. For example, "Rainbow.png"
                        // gives "Rainbow". A name of four characters or fewer is skipped rather
                        // than cut to nothing.
                        if (pal.Length > 4)
                        {
                            pal = pal.Substring(0, pal.Length - 4); // remove file extension
                            m_cbMapPalette.Items.Add(pal);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the optimize-channel list from the acquisition channel selector. It then
        /// recreates the channel objects and restores the previous selection when it is still
        /// offered. suppressUpdate is held true during the rebuild and restored to the caller's
        /// value at the end.
        /// </summary>
        void UpdateChannelOptions()
        {
            bool change = suppressUpdate;

            // Layout of the three containers is suspended so that clearing and refilling the combo
            // box and toggling visibility trigger a single layout pass in the finally block.
            this.tableLayoutPanel8.SuspendLayout();
            this.m_gbMapView.SuspendLayout();

            this.tableLayoutPanel10.SuspendLayout();
            try
            {
                suppressUpdate = true;
                object selectedChan = m_cbOptimizeChannels.SelectedItem;
                m_cbOptimizeChannels.Items.Clear();

                // Distinct drops channels listed twice. When the hardware has no ZI stream, ZI
                // channels are removed because they could not produce data.
                DataChannel[] chans = chanSelect.AcqChannels.Distinct().ToArray();
                if (m_rtDirector.Hardware.StreamZI == null)
                {
                    chans = chans.Where(c => !c.IsZI).ToArray();
                }

                // In CW mode only the acquisition channels are offered and the selector is always
                // shown.
                if (IsLaserCW)
                {
                    if (chans.Any()) m_cbOptimizeChannels.Items.AddRange(chans);
                    m_cbOptimizeChannels.Visible = true;
                    labelChannel.Visible = true;
                }
                else
                {
                    // Otherwise the FFT magnitude entry is always first. The acquisition channels
                    // follow only when Trig2LaserPulseEnabled is set in the IR6455 configuration.
                    m_cbOptimizeChannels.Items.Add(OptimizeChannelList.Get(OptimizeChannel.FFT_Magnitude));

                    if (chans.Length > 0 && m_rtDirector.NanoIR.IR6455Config.Trig2LaserPulseEnabled)
                        m_cbOptimizeChannels.Items.AddRange(chans);

                    // With only the FFT magnitude entry there is nothing to choose, so the
                    // selector and its label are hidden.
                    m_cbOptimizeChannels.Visible = !(m_cbOptimizeChannels.Items.Count <= 1);
                    labelChannel.Visible = !(m_cbOptimizeChannels.Items.Count <= 1);
                }

                // So we can get data
                UpdateChannelObjects();

                // Select new but matching option
                if ((selectedChan != null) && m_cbOptimizeChannels.Items.Contains(selectedChan))
                {
                    // Reselecting the previous item happens while suppressUpdate is still true.
                    m_cbOptimizeChannels.SelectedItem = selectedChan;
                }
                else if (m_cbOptimizeChannels.Items.Count > 0)
                {
                    // For a changed selection, the caller's suppressUpdate value is restored
                    // before SelectedIndex is set, so code that checks the flag during the
                    // selection change sees the caller's value.
                    suppressUpdate = change;
                    m_cbOptimizeChannels.SelectedIndex = 0;
                }
                else
                {
                    suppressUpdate = change;
                    // An empty list gets index -1, which leaves nothing selected.
                    m_cbOptimizeChannels.SelectedIndex = -1;
                }
            }
            finally
            {
                // Restored again here so that an exception thrown during the rebuild cannot leave
                // updates suppressed.
                suppressUpdate = change;
                this.tableLayoutPanel8.ResumeLayout(false);
                this.tableLayoutPanel8.PerformLayout();
                this.m_gbMapView.ResumeLayout(false);
                this.m_gbMapView.PerformLayout();
                this.tableLayoutPanel10.ResumeLayout(false);
                this.tableLayoutPanel10.PerformLayout();
            }
        }

        /// <summary>
        /// Disposes every existing channel object, then creates one for each DataChannel in the
        /// combo box. Other items, such as the FFT magnitude entry, get no object.
        /// </summary>
        void UpdateChannelObjects()
        {
            DisposeChannelObjects();
            foreach (object obj in m_cbOptimizeChannels.Items)
            {
                DataChannel ch = obj as DataChannel;
                // ContainsKey stops a channel listed more than once from creating a second object.
                if (ch != null && !ChannelObjects.ContainsKey(ch))
                {
                    object acqCh = ch.CreateChannel();

                    ZIChannel ziCh = acqCh as ZIChannel;
                    if (ziCh != null)
                    {
                        // ZI and compound channels are subscribed as soon as they are created. The
                        // map keeps the created object, which DisposeChannelObjects later
                        // disposes.
                        ziCh.Subscribe();
                    }

                    CompoundChannel compCh = acqCh as CompoundChannel;
                    if (compCh != null)
                    {
                        compCh.Subscribe();
                    }

                    ChannelObjects[ch] = acqCh;
                }
            }
        }

        /// <summary>
        /// Disposes each channel object that implements IDisposable and then empties the map.
        /// </summary>
        void DisposeChannelObjects()
        {
            try
            {
                foreach (object ch in ChannelObjects.Values)
                {
                    if (ch is IDisposable)
                    {
                        (ch as IDisposable).Dispose();
                    }
                }
            }
            finally
            {
                // Clearing in finally means that a Dispose that throws still leaves an empty map,
                // with no stale entries, before the exception propagates.
                ChannelObjects.Clear();
            }
        }

        /// <summary>
        /// Recolours the height map from its current data.
        /// </summary>
        void DoUpdateImage()
        {
            UpdateColors(m_heightMap);
        }

        void NotifyUpdateImage()
        {
            // Redraws are requested through updateWorker. Before the worker exists, requests are
            // ignored rather than failing.
            if (updateWorker == null) return;
            updateWorker.NotifyUpdate();
        }

        /// <summary>
        /// Loads the offset list stored under the key for the current polarization and hecto laser
        /// power. It records both values so that a later save writes the list back under the same
        /// key.
        /// </summary>
        void LoadLocalFocusOffsets()
        {
            double pol = m_tbPolarization.Value;
            double att = m_tbLaserPower.ValueHecto;

            string Key = m_rtmNanoIR.IRLaser.LaserCtrl.MakePolarizerKey(pol, att);

            List<IRLaserOffset> list = null;
            try
            {
                // The indexer throws for an unknown key; the catch turns that, and any other
                // failure, into an empty list for a new polarizer setting.
                list = m_polarizerFocusOffsets[Key];
            }
            catch
            {
                list = new List<IRLaserOffset>();
            }

            m_lbOptimizationPoints.Items.Clear();
            foreach (IRLaserOffset os in list)
                m_lbOptimizationPoints.Items.Add(os);

            // m_lastPolarization and m_lastAttenuation record which key the list box now holds.
            // SaveLocalFocusOffsets depends on them even if the sliders have moved since.
            m_lastPolarization = pol;
            m_lastAttenuation = att;
        }

        void SaveLocalFocusOffsets()
        {
            // With the MOVETIP steering set nothing is written back to the per-polarizer
            // dictionary.
            if (ConfigFileIR6455.SteeringSet.MOVETIP == CurSteeringSet)
                return;

            // Uses the values recorded at load time, not the current slider values, so edits go
            // back to the key they were loaded from.
            string Key = m_rtmNanoIR.IRLaser.LaserCtrl.MakePolarizerKey(m_lastPolarization, m_lastAttenuation);

            List<IRLaserOffset> list = new List<IRLaserOffset>();
            foreach (IRLaserOffset os in m_lbOptimizationPoints.Items)
                list.Add(os);
            // Stores a new list holding the same offset objects, so later changes to the list box
            // do not alter the stored entry.
            m_polarizerFocusOffsets[Key] = list;
        }

        /// <summary>
        /// Maps the configured steering set to the controller's mirror set. For any other set value
        /// the choice depends on the fitted hardware: OAP X and Y first, then M20 and M30,
        /// otherwise M13 and M14.
        /// </summary>
        static private IRLaserCtrl.MirrorSet Convert(ConfigFileIR6455.SteeringSet set, ManagerRealTimeActuators rtm)
        {
            switch (set)
            {
                case ConfigFileIR6455.SteeringSet.M13M14:
                    return IRLaserCtrl.MirrorSet.M13M14;

                case ConfigFileIR6455.SteeringSet.M20M30:
                    return IRLaserCtrl.MirrorSet.M20M30;

                case ConfigFileIR6455.SteeringSet.OAPXY:
                    return IRLaserCtrl.MirrorSet.OAPXY;

                default:
                    if (rtm.IRHasOAPX && rtm.IRHasOAPY)
                        return IRLaserCtrl.MirrorSet.OAPXY;
                    else if (rtm.IRHasM20 && rtm.IRHasM30)
                        return IRLaserCtrl.MirrorSet.M20M30;
                    else
                        return IRLaserCtrl.MirrorSet.M13M14;
            }
        }

        /// <summary>
        /// Copies focus offsets from the laser controller into the form. m_bLoading is held true
        /// meanwhile and then restored to its earlier value, which allows nested calls.
        /// </summary>
        void LoadFocusOffsets()
        {
            bool change = m_bLoading;
            m_bLoading = true;
            // With the rotary polarizer enabled, offsets are kept per polarizer key. Each list is
            // copied into the local dictionary, and empty lists are dropped.
            if (m_rtmActuators.IRRotaryPolarizerEnabled)
            {
                Dictionary<string, List<IRLaserOffset>> dict = m_rtmNanoIR.IRLaser.LaserCtrl.PolarizerFocusOffsets;
                m_polarizerFocusOffsets.Clear();
                foreach (KeyValuePair<string, List<IRLaserOffset>> kp in dict)
                {
                    List<IRLaserOffset> newList = new List<IRLaserOffset>();
                    foreach (IRLaserOffset os in kp.Value)
                        newList.Add(os);
                    if (newList.Count > 0)
                    {
                        m_polarizerFocusOffsets[kp.Key] = newList;
                    }
                }
                // Fills the list box with the entry matching the current polarization and power.
                LoadLocalFocusOffsets();
            }
            else
            {
                // Without the rotary polarizer, the controller is told that offsets are keyed
                // neither to polarization nor to attenuation. The list box then shows its single
                // flat list.
                m_rtmNanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToPolarization = false;
                m_rtmNanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToAttenuation = false;

                m_lbOptimizationPoints.Items.Clear();
                foreach (IRLaserOffset os in m_rtmNanoIR.IRLaser.LaserCtrl.FocusOffsets)
                    m_lbOptimizationPoints.Items.Add(os);
            }

            UpdatePositionListButtons();
            m_bLoading = change;
        }

        /// <summary>
        /// Pushes the form's offsets back into the laser controller and saves them to the registry.
        /// The mirror set is written first so that the stored offsets are tagged with the current
        /// steering set.
        /// </summary>
        void SaveFocusOffsets()
        {
            m_rtmNanoIR.IRLaser.LaserCtrl.OffsetMirrorSet = Convert(CurSteeringSet, m_rtmActuators);

            if (m_rtmActuators.IRRotaryPolarizerEnabled)
            {
                // The list box's pending edits must be folded into m_polarizerFocusOffsets before
                // that dictionary replaces the controller's. Otherwise the list currently shown
                // would be saved in its old state.
                SaveLocalFocusOffsets();
                m_rtmNanoIR.IRLaser.LaserCtrl.PolarizerFocusOffsets.Clear();
                foreach (KeyValuePair<string, List<IRLaserOffset>> kp in m_polarizerFocusOffsets)
                {
                    List<IRLaserOffset> newList = new List<IRLaserOffset>();
                    foreach (IRLaserOffset os in kp.Value)
                        newList.Add(os);
                    // As on load, keys whose list is empty are left out of the controller's
                    // dictionary.
                    if (newList.Count > 0)
                    {
                        m_rtmNanoIR.IRLaser.LaserCtrl.PolarizerFocusOffsets[kp.Key] = newList;
                    }
                }
            }
            else
            {
                // In flat mode the controller's list is replaced by the list box items, kept in
                // their displayed order.
                m_rtmNanoIR.IRLaser.LaserCtrl.FocusOffsets.Clear();
                foreach (IRLaserOffset os in m_lbOptimizationPoints.Items)
                    m_rtmNanoIR.IRLaser.LaserCtrl.FocusOffsets.Add(os);
            }

            // The registry location comes from the hardware configuration's
            // FocusOffsetRegKeyString.
            string key = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileHardware>.Config.FocusOffsetRegKeyString;
            m_rtmNanoIR.IRLaser.LaserCtrl.RegistrySaveFocusOffsets(key);
        }

        /// <summary>
        /// Inserts the offset before the first entry with a greater wavenumber, keeping the list
        /// ascending. For example, adding 1100 to [1000, 1200] inserts it at index 1. An equal
        /// wavenumber goes after the existing entries, and a value larger than all of them is
        /// appended.
        /// </summary>
        void AddFocusOffset(IRLaserOffset newOffset)
        {
            int i = 0;
            foreach (IRLaserOffset currOffset in m_lbOptimizationPoints.Items)
            {
                if (currOffset.Wavenumber > newOffset.Wavenumber)
                {
                    m_lbOptimizationPoints.Items.Insert(i, newOffset);
                    return;
                }
                i++;
            }
            m_lbOptimizationPoints.Items.Add(newOffset);
        }
        #endregion


        /// <summary>
        /// Runs one blocking scan: moves the beam path, starts the laser, and then runs a spiral
        /// optimize around the current optimum plus the given offsets. Failures are wrapped in
        /// "Optimize Error." for the caller. A cancel while the laser is starting returns without
        /// scanning.
        /// </summary>
        void Calibrate(double wavenumber, double offsetX, double offsetY)
        {
            var optimizeProvider = ManagerRealTimeNanoIR.TestObject as IOptimizeProvider;
            if (optimizeProvider == null) throw new Exception("Hardware does not support optimize.");
            try
            {
                // The axis is centred on zero plus offset, with Resolution points spanning the
                // range. For example, zero 0, offset 5, range 10 and Resolution 11 give start 0
                // and step 1, so positions run from 0 to 10.
                OptimizeAxisInfo xAxis = new OptimizeAxisInfo(XActuator, (m_xZero + offsetX) - RangeXUm / 2, RangeXUm / (Resolution - 1), Resolution);
                OptimizeAxisInfo yAxis = new OptimizeAxisInfo(YActuator, (m_yZero + offsetY) - RangeYUm / 2, RangeYUm / (Resolution - 1), Resolution);


                // Any beam-path error is reported to the user through its callback and does not
                // abort the scan.
                m_rtDirector.NanoIR.IRMoveBeamPath2(Wavenumber, m_tbLaserPower.ValueHecto,
                                                    m_tbPolarization.Value, false, false,
                                                    new IActuator[] { xAxis.Actuator, yAxis.Actuator },
                                                    m_rtDirector.NanoIR.LaserStopRequested,
                                                    ex =>
                                                    {
                                                        try
                                                        {
                                                            if (ex != null) throw ex;
                                                        }
                                                        catch (Exception error)
                                                        {
                                                            Program.ShowErrorMessage(new Exception("Beam path actuator error.", error), "Error");
                                                        }
                                                    });

                bool laserOk = false;
                // The laser callback sets laserOk before signalling the event, so the flag is
                // already written when the wait below returns.
                ManualResetEvent laserStarted = new ManualResetEvent(false);
                m_rtDirector.NanoIR.IRStartLaser(m_cancelEvent, 
                                                 ex =>
                                                 {
                                                     laserOk = ex == null;
                                                     laserStarted.Set();
                                                     if (ex != null) Program.ShowErrorMessage(ex, "Laser Error");
                                                 });
                // WaitAny returns 0 when m_cancelEvent fires first, and the method then returns
                // quietly without raising an error.
                if (WaitHandle.WaitAny(new WaitHandle[] { m_cancelEvent, laserStarted }) == 0) return;
                if (!laserOk) throw new Exception("Unable to start IR laser.");

                // High-speed capture is requested only when the selected channel is an
                // OptimizeChannelDefinition. The deflection radio button chooses deflection;
                // otherwise laser power is captured.
                bool hsSelected = SelectedChannel is OptimizeChannelDefinition;
                HSDataChannel[] hsChannels = null;
                if (hsSelected)
                {
                    if (m_rbtnDeflection.Checked)
                        hsChannels = new HSDataChannel[] { new HSDataChannel(HSCaptureChannel.Deflection) };
                    else
                        hsChannels = new HSDataChannel[] { new HSDataChannel(HSCaptureChannel.LaserPower) };
                }

                optimizeProvider.Optimize(xAxis, yAxis,
                                          Pattern.Spiral,
                                          TimeSpan.Zero,
                                          TimeSpan.FromSeconds(0.1),
                                          TimeSpan.FromSeconds(0.05),
                                          null,
                                          hsChannels,
                                          ChannelObjects.Keys,
                                          (pointNum, pos, channel, rxData) =>
                                          {
                                              try
                                              {
                                                  // Captures from channels other than the requested
                                                  // high-speed channel are ignored.
                                                  if (!hsChannels.Contains(channel)) return;

                                                  // Turns the stage position back into grid indices.
                                                  // Rounding absorbs small position errors. For
                                                  // example, Resolution 11, start 0, step 1 and
                                                  // position (3, 2) give iX 3, iY 2 and idx 25.
                                                  int iX = (int)Math.Round((pos.X - xAxis.StartPos) / xAxis.StepSize);
                                                  int iY = (int)Math.Round((pos.Y - yAxis.StartPos) / yAxis.StepSize);
                                                  int idx = iX + iY * Resolution;

                                                  foreach (OptimizeChannelDefinition opChan in Results.Keys.Where(obj => obj is OptimizeChannelDefinition).Cast<OptimizeChannelDefinition>().Distinct().ToArray())
                                                  {
                                                      // One capture feeds every OptimizeChannelDefinition
                                                      // result, each computed from the same data by
                                                      // Calculate.
                                                      Results[opChan][idx] = Calculate(rxData, opChan.Channel);
                                                      // On the first point the value is copied into every
                                                      // cell, so cells the spiral has not reached yet hold
                                                      // a measured value instead of leftover contents.
                                                      if (pointNum == 0)
                                                      {
                                                          for (int i = 0; i < Results[opChan].Length; i++)
                                                          {
                                                              Results[opChan][i] = Results[opChan][idx];
                                                          }
                                                      }

                                                      if (opChan.Equals(SelectedChannel))
                                                      {
                                                          // Rows are flipped for the image. For idx 25 with
                                                          // Resolution 11, iMapX is 3 and iMapY is 11 - 2 - 1
                                                          // = 8, which is data index 91.
                                                          int iMapX = idx % Resolution;
                                                          int iMapY = Resolution - (idx / Resolution) - 1;
                                                          m_heightMap.Data[Resolution * iMapY + iMapX] = System.Convert.ToSingle(Results[opChan][idx]);
                                                          NotifyUpdateImage();
                                                      }
                                                      
                                                  }
                                                  // Progress is reported once per callback, after all
                                                  // channels are updated.
                                                  UpdateProgressBar(pointNum);
                                              }
                                              catch (Exception ex)
                                              {
                                                  // Errors are wrapped so the message identifies the
                                                  // ringdown path.
                                                  throw new Exception("Error receiving optimize ringdown data.", ex);
                                              }
                                          },
                                          (pointNum, pos, channel, rxValue) =>
                                          {
                                              try
                                              {
                                                  // Scalar samples use the same grid mapping as the
                                                  // ringdown path but go directly into the channel's
                                                  // own Results array.
                                                  int iX = (int)Math.Round((pos.X - xAxis.StartPos) / xAxis.StepSize);
                                                  int iY = (int)Math.Round((pos.Y - yAxis.StartPos) / yAxis.StepSize);
                                                  int idx = iX + iY * Resolution;

                                                  Results[channel][idx] = rxValue;
                                                  // The first sample fills the whole array, as in the
                                                  // ringdown path.
                                                  if (pointNum == 0)
                                                  {
                                                      for (int i = 0; i < Results[channel].Length; i++)
                                                      {
                                                          Results[channel][i] = rxValue;
                                                      }
                                                  }

                                                  if (channel.Equals(SelectedChannel))
                                                  {
                                                      int iMapX = idx % Resolution;
                                                      int iMapY = Resolution - (idx / Resolution) - 1;
                                                      // Only the selected channel is drawn; other channels
                                                      // are stored in Results only.
                                                      m_heightMap.Data[Resolution * iMapY + iMapX] = System.Convert.ToSingle(rxValue);
                                                      NotifyUpdateImage();
                                                  }
                                                  UpdateProgressBar(pointNum);
                                              }
                                              catch (Exception ex)
                                              {
                                                  // Errors are wrapped so the message identifies the
                                                  // scalar data path.
                                                  throw new Exception("Error receiving optimize data.", ex);
                                              }
                                          },
                                          m_cancelEvent, null);
            }
            catch (Exception ex)
            {
                throw new Exception("Optimize Error.", ex);
            }
        }


        /// <summary>
        /// Starts the full calibration on a thread pool thread. Map input and the acquisition
        /// controls stay disabled until onComplete runs, whether the scan succeeds, fails or is
        /// cancelled.
        /// </summary>
        void Calibrate()
        {
            ClearCachedData();
            CreateMap();
            m_map.InputEnabled = false;
            DisableACQControls();
            // Resetting the cancel event before queueing stops an earlier cancel from ending this
            // run at once.
            m_cancelEvent.Reset();
            Action onComplete = () =>
            {
                try
                {
                    m_map.InputEnabled = true;
                    EnableACQControls();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "'Complete' Error");
                }
            };

            bool queued = ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    Calibrate(Wavenumber, OptimalX, OptimalY);
                    // WaitOne(0) tests the event without blocking, so optimal locations are only
                    // computed when the scan was not cancelled.
                    if (!m_cancelEvent.WaitOne(0)) CalculateOptimalXYLocations();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Error");
                }
                finally
                {
                    onComplete();
                }
            });

            // If the work item could not be queued, the controls are re-enabled before the
            // exception is thrown.
            if (!queued)
            {
                onComplete();
                throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Runs only the optimize scan, without moving the beam path or starting the laser.
        /// Optimize is given a completion callback, so the rest of the work happens there and not
        /// after the call returns.
        /// </summary>
        void CalibrateA()
        {
            IOptimizeProvider optimizeProvider = ManagerRealTimeNanoIR.TestObject as IOptimizeProvider;
            if (optimizeProvider == null) throw new Exception("Hardware does not support optimize.");
            // CancelWasPressed is cleared for the new run.
            m_map.InputEnabled = false; CancelWasPressed = false;
            DisableACQControls();
            ClearCachedData();
            CreateMap();

            // Define completion actions.
            Action onComplete = () =>
            {
                try
                {
                    m_map.InputEnabled = true;
                    EnableACQControls();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "'Complete' Error");
                }
            };

            try
            {
                // Same high-speed channel choice as in the blocking scan.
                bool hsSelected = SelectedChannel is OptimizeChannelDefinition;
                HSDataChannel[] hsChannels = null;
                if (hsSelected)
                {
                    if (m_rbtnDeflection.Checked)
                        hsChannels = new HSDataChannel[] { new HSDataChannel(HSCaptureChannel.Deflection) };
                    else
                        hsChannels = new HSDataChannel[] { new HSDataChannel(HSCaptureChannel.LaserPower) };
                }

                // Axes are centred on OptimalX and OptimalY directly, using the same start, step
                // and count formula as above.
                OptimizeAxisInfo xActuatorAxis = new OptimizeAxisInfo(XActuator, (m_xZero + OptimalX) - RangeXUm / 2, RangeXUm / (Resolution - 1), Resolution);
                OptimizeAxisInfo yActuatorAxis = new OptimizeAxisInfo(YActuator, (m_yZero + OptimalY) - RangeYUm / 2, RangeYUm / (Resolution - 1), Resolution);

                optimizeProvider.Optimize(xActuatorAxis, yActuatorAxis, 
                                          Pattern.Spiral, 
                                          TimeSpan.Zero, 
                                          TimeSpan.FromSeconds(0.1),
                                          TimeSpan.FromSeconds(0.05),
                                          null,
                                          hsChannels,
                                          ChannelObjects.Keys,
                                          (pointNum, pos, channel, rxData) =>
                                          {
                                              try
                                              {
                                                  if (!hsChannels.Contains(channel)) return;

                                                  // Same position-to-index mapping as the blocking
                                                  // scan.
                                                  int iX = (int)Math.Round((pos.X - xActuatorAxis.StartPos) / xActuatorAxis.StepSize);
                                                  int iY = (int)Math.Round((pos.Y - yActuatorAxis.StartPos) / yActuatorAxis.StepSize);
                                                  int idx = iX + iY * Resolution;

                                                  foreach (OptimizeChannelDefinition opChan in Results.Keys.Where(obj => obj is OptimizeChannelDefinition).Cast<OptimizeChannelDefinition>().Distinct().ToArray())
                                                  {
                                                      Results[opChan][idx] = Calculate(rxData, opChan.Channel);
                                                      // The first point fills the whole array, so cells
                                                      // not yet reached hold a measured value.
                                                      if (pointNum == 0)
                                                      {
                                                          for (int i = 0; i < Results[opChan].Length; i++)
                                                          {
                                                              Results[opChan][i] = Results[opChan][idx];
                                                          }
                                                      }
                                                      if (opChan.Equals(SelectedChannel))
                                                      {
                                                          // Row flip for display, as in the blocking scan.
                                                          int iMapX = idx % Resolution;
                                                          int iMapY = Resolution - (idx / Resolution) - 1;
                                                          m_heightMap.Data[Resolution * iMapY + iMapX] = System.Convert.ToSingle(Results[opChan][idx]);
                                                          NotifyUpdateImage();
                                                      }
                                                  }
                                                  UpdateProgressBar(pointNum);
                                              }
                                              catch (Exception ex)
                                              {
                                                  throw new Exception("Error receiving optimize ringdown data.", ex);
                                              }
                                          },
                                          (pointNum, pos, channel, rxValue) =>
                                          {
                                              try
                                              {
                                                  // Scalar path: same mapping, stored per channel.
                                                  int iX = (int)Math.Round((pos.X - xActuatorAxis.StartPos) / xActuatorAxis.StepSize);
                                                  int iY = (int)Math.Round((pos.Y - yActuatorAxis.StartPos) / yActuatorAxis.StepSize);
                                                  int idx = iX + iY * Resolution;

                                                  Results[channel][idx] = rxValue;
                                                  if (pointNum == 0)
                                                  {
                                                      for (int i = 0; i < Results[channel].Length; i++)
                                                      {
                                                          Results[channel][i] = rxValue;
                                                      }
                                                  }
                                                  if (channel.Equals(SelectedChannel))
                                                  {
                                                      int iMapX = idx % Resolution;
                                                      int iMapY = Resolution - (idx / Resolution) - 1;
                                                      m_heightMap.Data[Resolution * iMapY + iMapX] = System.Convert.ToSingle(rxValue);
                                                      NotifyUpdateImage();
                                                  }

                                                  UpdateProgressBar(pointNum);
                                              }
                                              catch (Exception ex)
                                              {
                                                  throw new Exception("Error receiving optimize data.", ex);
                                              }
                                          }, 
                                          m_cancelEvent, 
                                          ex =>
                                          {
                                              try
                                              {
                                                  // Rethrowing a reported error sends it to the shared
                                                  // catch, so one message box covers both reported
                                                  // errors and errors raised here.
                                                  if (ex != null) throw ex;
                                                  // Optimal locations are computed only for a scan
                                                  // that finished without cancellation.
                                                  if (!m_cancelEvent.WaitOne(0)) CalculateOptimalXYLocations();
                                              }
                                              catch (Exception error)
                                              {
                                                  Program.ShowErrorMessage(error, "Error");
                                              }
                                              finally
                                              {
                                                  // The controls are always re-enabled when the scan
                                                  // finishes.
                                                  onComplete();
                                              }
                                              
                                          });
            }
            catch (Exception ex)
            {
                // A synchronous failure before or while starting the scan gets no completion
                // callback, so onComplete is called here instead.
                Program.ShowErrorMessage(ex, "Error");
                onComplete();
            }
        }

        /// <summary>
        /// Reads one value from the live object created for the channel. It returns 0.0 for a null
        /// channel, for a channel without an object, or after reporting a sampling error.
        /// </summary>
        double SampleDataChannel(DataChannel acqCh)
        {
            try
            {
                if (acqCh != null && ChannelObjects.ContainsKey(acqCh))
                    return m_rtDirector.AFM.SampleChannel(ChannelObjects[acqCh]);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Data Channel Error");
            }
            return 0.0;
        }
    }
}
