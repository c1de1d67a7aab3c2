using System.Linq;
using System.Windows.Forms;
using System.Timers;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Win32;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Controls;
using Lorvovia;
using Lorvovia.Data;
using Lorvovia.Ir6455Usb;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Config;
using Lorvovia.Exceptions;
using AnalysisStudio.Actuators;
using System.Collections.Generic;
using System;
using AnalysisStudio.Document.Calibration;

using NationalInstruments;
using Lorvovia.PlugIns;

namespace AnalysisStudio.NanoIR
{ 
	public partial class UtilityCollectIRBackground : Form, IRegistryPersistence
    {
        /// <summary>
        /// Fills the lock-in channel combo with every configured channel whose IsLockinChannel flag
        /// is set; the items are the channel objects themselves, so the selection yields a channel
        /// rather than a name.
        /// </summary>
        private void BuildLockinChannelList()
        {
            // Clearing first makes repeated calls replace the entries instead of appending
            // duplicates.
            cbLockinChannel.Items.Clear();

            var lockinChannels = from ch in ConfigFile<ConfigFileDataChannels>.Config.Channels
                                   where ch.IsLockinChannel == true
                                   select ch;

            // ToArray runs the query here, so the list reflects the channel configuration at the
            // moment of the call.
            cbLockinChannel.Items.AddRange(lockinChannels.ToArray());
        }

		/// <summary>
		/// Lists the probe attenuator's filter positions for SetProbePower to choose from; with no
		/// attenuator the combo is left untouched.
		/// </summary>
		private void BuildProbeLaserPowerList()
		{ 
			if( rtDirector.Actuators.ProbeAttenuator == null ) return;
			
            cbProbePowerDiscrete.Items.Clear();

            var attenA2 = rtDirector.Actuators.ProbeAttenuator as CompoundAttenuator2;
			if( attenA2 != null) 
			{ 
				cbProbePowerDiscrete.Items.AddRange( attenA2.Positions );
			}
			else 
			{
				// Any attenuator type other than CompoundAttenuator2 throws, and by then the combo
				// has already been cleared, so it stays empty.
				throw new Exception("Probe laser attenuation controller only supports the 'CompoundAttenuator2' type at this time.");
			}
		}

		/// <summary>
		/// Lists the valid gains of the first IR detector only; a null or empty detector array
		/// leaves the combo untouched.
		/// </summary>
		private void BuildDetectorGainList()
		{ 
			if( rtDirector.NanoIR.IRDetector == null || rtDirector.NanoIR.IRDetector.Length < 1 ) return;

			cbDetectorGain.Items.Clear();


			var detCtrl = rtDirector.NanoIR.IRDetector[0] as IRDetectorControl;

			if( detCtrl != null )
			{ 
				// SetDetectorGain casts these items to
				// ConfigFileMirage.MirageDetectorConfig.GainDescriptor, so ValidGains must hold
				// objects of that type or that cast throws.
				cbDetectorGain.Items.AddRange( detCtrl.ValidGains );
			}
			else  
			{ 
				throw new Exception("Detector gain controller object is of an unsupported type.");
			}

		}

		/// <summary>
		/// Change the state of the SNOM power meter.  This function assumes that SNOM has been initialized.
		/// </summary>
		private void ConfigurePowerMeterState()
		{ 
			// The focus is set to Hole only when the tip table is used and the system is in admin
			// mode or is a Mirage; every other case uses Mirror. Any failure is rethrown as one
			// exception with the original kept as the inner exception.
			try 
			{
                // Use tip table?
                if (m_chkUseTipTable.Checked)
                {
                    // If in admin-mode, TRUST user to simply use the power as-is.
                    if (ConfigFile<ConfigFileHardware>.Config.AdminMode || rtDirector.NanoIR.IsMirage)
                    {
                        rtDirector.NanoIR.IRLaser.LaserCtrl.Focus = Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation.Hole;
                    }
                    // Otherwise a special correction factor is applied to the tip table such that
                    // any reference scans using the tip table can be used at all later into the measurement.
                    // This is only done to either 1. the user's advantage or 2. to avoid user confusion.
                    else
                    {
                        rtDirector.NanoIR.IRLaser.LaserCtrl.Focus = Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation.Mirror;
                    }
                }
                else
                {
                    rtDirector.NanoIR.IRLaser.LaserCtrl.Focus = Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation.Mirror;
                }
				// The alignment laser is switched off after the focus is set, whichever branch
				// ran.
				rtDirector.NanoIR.TurnOffAlignmentLaser(null, null);
			} 
			catch( Exception ex ) 
			{ 
				throw new Exception("Failed to configure power meter state.", ex);
			}
		}

        /// <summary>
        /// This function is executed in response to ending the background collection.
        /// It can be useful for restoring a oertain system power meter/alignment state,
        /// which is useful to ensure that there are no problems with beemsplitter calibration
        /// or smoothing where a low/high end characteristic is present in the background spectrum.
        /// </summary>
		private void DeconfigurePowerMeterState()
		{
			try
			{ 
				// Always returns to Hole, whatever ConfigurePowerMeterState chose, since the
				// earlier focus location is not cached anywhere.
				rtDirector.NanoIR.IRLaser.LaserCtrl.Focus = Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation.Hole;
				rtDirector.NanoIR.TurnOffAlignmentLaser(null, null);
			}
			catch( Exception ex ) 
			{ 
				throw new Exception("Failure to restore power-meter state.", ex);
			}
		}

		/// <summary>
		/// Caches the OAP focus position, then offsets it by the configured defocus distance. For
		/// example, a cached position of 100.0 and a distance of 25.0 moves the focus to 125.0, and
		/// RestoreOAPFocus later moves it back to 100.0.
		/// </summary>
		private void DefocusOAP()
		{
            if( rtDirector.Actuators.IROAPFocusEnabled )
            {
                // The position is cached only when the focus actuator is enabled; otherwise
                // cachedOAPPos keeps whatever it held before.
                this.cachedOAPPos = rtDirector.Actuators.IROAPFocusGetPosition();
            }
            
            // A zero distance is skipped, because it would only move the focus to where it already
            // is.
            if( rtDirector.HardwareConfig.HasSNOM
				&& rtDirector.SNOM.Config.Background.DefocusOAP
				&& 0.0 != rtDirector.SNOM.Config.Background.DefocusDistance )
			{ 
				rtDirector.Actuators.IROAPFocusMoveToPosition(this.cachedOAPPos + rtDirector.SNOM.Config.Background.DefocusDistance);
			}
		}

		private void RestoreOAPFocus()
		{ 
            // Restoring depends only on IROAPFocusEnabled, not on whether a defocus move took
            // place, so it also issues a move to the cached position when no offset was applied.
            if( rtDirector.Actuators.IROAPFocusEnabled )
            {
                rtDirector.Actuators.IROAPFocusMoveToPosition(this.cachedOAPPos);
            }
		}

		/// <summary>
		/// For Mirage to improve SNR we dramatically increase the detector gain and
		/// drop Probe power and IR Power.
		/// </summary>
		private void ConfigureMirageParameters()
		{
			// Fallback values used only when the configuration's matching Has* flag is false. The
			// powers are fractions from 0 to 1, matching the range checks in SetIRPower and
			// SetProbePower, and the gain is in dB.
			const double DEFAULT_IR_POW = 1.0;
			const double DEFAULT_PROBE_POW = 0.5;
			const double DEFAULT_DET_GAIN = 30.0;

            // A missing Background section is replaced by a freshly built BackgroundSettings, so
            // the reads below never dereference null.
            ConfigFileNanoIR.BackgroundSettings cfgBackground = ConfigFile<ConfigFileNanoIR>.Config.Background ?? new ConfigFileNanoIR.BackgroundSettings();
            // IR power is overridden only on Mirage systems and its previous value is not cached.
            // Probe power and detector gain below change on any system that has the hardware, and
            // are cached for RestoreCachedMirageParameters.
            if (rtDirector.NanoIR.IsMirage)
            {
                SetIRPower(cfgBackground.HasIRPower ? cfgBackground.IRPower : DEFAULT_IR_POW);
            }

			if( rtDirector.Actuators.ProbeAttenuator != null)
			{ 
            // Cached before SetProbePower runs, so the restore step gets the value from before the
            // override.
            this.cachedProbePower = rtDirector.Actuators.ProbeAttenuator.Power;
                // SetProbePower only selects the closest listed filter position in the combo; it
                // does not write the attenuator here.
                SetProbePower(cfgBackground.HasProbePower ? cfgBackground.ProbePower : DEFAULT_PROBE_POW);
			}

			if (rtDirector.NanoIR.IRDetector != null && rtDirector.NanoIR.IRDetector.Length > 0)
			{
                // Only the first detector's gain is cached, matching the single detector that
                // SetDetectorGain and the restore step touch.
                this.cachedDetectorGain = rtDirector.NanoIR.IRDetector.First().Gain_dB;
                SetDetectorGain(cfgBackground.HasDetectorGain ? cfgBackground.DetectorGain_dB : DEFAULT_DET_GAIN);
			}
		}

		private void RestoreCachedMirageParameters()
		{
            // Each parameter is restored in its own try block, so a failure on probe power does
            // not skip detector gain. With no errors the method returns normally, one error is
            // rethrown as it is, and two are wrapped in an AggregateException.
            List<Exception> exs = new List<Exception>();

            try
            {
                if (this.cachedProbePower.HasValue && rtDirector.Actuators.ProbeAttenuator != null)
                {
                        // Writes the attenuator's Power directly, unlike SetProbePower, which only
                        // changes the combo selection.
                        rtDirector.Actuators.ProbeAttenuator.Power = cachedProbePower ?? rtDirector.Actuators.ProbeAttenuator.Power;
                    }
                }
            catch (Exception ex)
            {
                exs.Add(new Exception("Error restoring cached Probe Power parameter.", ex));
            }

            try
			{ 
                if (this.cachedDetectorGain.HasValue && rtDirector.NanoIR.IRDetector != null
                    && rtDirector.NanoIR.IRDetector.Length > 0)
				{
                        var irdet = rtDirector.NanoIR.IRDetector.First();
                        // Writes Gain_dB on the first detector directly, bypassing the gain combo.
                        irdet.Gain_dB = cachedDetectorGain ?? irdet.Gain_dB;
					}
				}
			catch (Exception ex)
			{
				exs.Add(new Exception("Error restoring cached Detector Gain parameter.", ex));
				}

            int exsCount = exs.Count();

            if (exsCount == 1)
            {
                throw exs.First();
            }
            else if( exsCount > 1 )
                {
                throw new AggregateException(exs);
			}
		}

		/// <summary>
		/// Rejects values outside 0 to 1 inclusive. With the mesh attenuator it picks the discrete
		/// power closest to the request. For example, 0.3 with items 0.25 and 0.5 gives distances
		/// 0.05 and 0.2, so 0.25 is selected. Otherwise the value goes to the continuous control
		/// through ValueHecto.
		/// </summary>
		private void SetIRPower(double pwr)
		{ 
			if( pwr < 0.0 || pwr > 1.0 )
			{ 
                throw new ArgumentOutOfRangeException("IR Power expected to be between 0 and 1.");
			}

            if (rtDirector.Actuators.IRMeshAttenuatorEnabled)
            {
                // OrderBy is stable, so on equal distances the item listed first wins; an empty
                // list gives null from FirstOrDefault and clears the selection.
                m_cbLaserPowerDiscrete.SelectedItem = m_cbLaserPowerDiscrete.Items.OfType<ManagerRealTimeActuators.DiscretePower>()
                    .OrderBy(p => Math.Abs(pwr - p.Value)).FirstOrDefault();
            }
            else
            {
                m_tbLaserPower.ValueHecto = pwr;
			}
		}

		/// <summary>
		/// The range check runs before the attenuator check, so an out-of-range value throws even
		/// on a system with no probe attenuator.
		/// </summary>
		private void SetProbePower( double pwr )
		{ 
			if( pwr < 0.0 || pwr > 1.0 )
			{ 
				throw new ArgumentOutOfRangeException("Probe Power expected to be between 0 and 1.");
			}

            if (rtDirector.Actuators.ProbeAttenuator == null) { return; }
                // Nearest match on each FilterPosition's power field; the items come from
                // BuildProbeLaserPowerList, and any other item type makes Cast throw.
                cbProbePowerDiscrete.SelectedItem = cbProbePowerDiscrete.Items.Cast<CompoundAttenuator2.FilterPosition>()
                    .OrderBy(p => Math.Abs(pwr - p.power)).FirstOrDefault();
            }
		
		/// <summary>
		/// Picks the listed gain closest in dB. For example, a request for 30 with items 25 and 40
		/// gives distances 5 and 10, so 25 is selected; on ties the item listed first wins.
		/// </summary>
		private void SetDetectorGain( double gain_dB )
		{
            if (rtDirector.NanoIR.IRDetector == null || rtDirector.NanoIR.IRDetector.Length < 1) { return; }
				cbDetectorGain.SelectedItem = cbDetectorGain.Items.Cast<ConfigFileMirage.MirageDetectorConfig.GainDescriptor>()
                    .OrderBy(item => Math.Abs(gain_dB - item.Gain_dB)).FirstOrDefault();
            }

        /// <summary>
        /// Sends LockinTimeConstantSec to the hardware for the selected lock-in channel; with no
        /// channel selected nothing is sent.
        /// </summary>
        private void UpdateLockinTimeConstant()
        {
            Lorvovia.Data.DataChannel channel = LockinChannel;

            if (channel == null) return;

            rtDirector.Hardware.UpdateLockinTimeConstant(channel, LockinTimeConstantSec);
        }

        /// <summary>
        /// Callback function that is executed whenever a HS Data packet is received from COM.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="hsData"></param>
        private void RxHSData(uint index, double wavenumber, double[] hsData)
        {
            // Stores each high-speed packet, together with the laser power read when it arrives,
            // in the next slot of rawHSData and then signals an update. Every error, including an
            // overflow, is rewrapped as an 'RxHSData' error.
            try
            {
                // When the buffer is already full, every stored object and the incoming one are
                // written to the error log, and an overflow is then thrown. For example, with a
                // capacity of 4, a fifth packet reports "Packet 5 received, expected 4."
                if (rawHSDataCount >= rawHSData.Length)
                {
                    try
                    {
                        string hsDataObjDump = "Dumping raw HSData:\n";
                        foreach (var hsdo in rawHSData)
                        {
                            if (hsdo == null) hsDataObjDump += "<null>\n";
                            else hsDataObjDump += hsdo.ToString() + "\n";
                        }

                        // This object is built only for the log dump and is never stored.
                        var hsdo_ofb = new HSDataObject()
                        {
                            index = index,
                            wavenumber = wavenumber,
                            power = rtDirector.NanoIR.GetLaserPower(),
                            data = hsData,
                        };

                        hsDataObjDump += hsdo_ofb.ToString() + "\n";

                        Program.WriteToErrorLog(hsDataObjDump);
                    }
                    catch { }

                    throw new Exception(String.Format("Data overflow. Packet {0} received, expected {1}.",
                        rawHSDataCount + 1, rawHSData.Length));
                }

                // Post-increment writes the slot at the old count and then advances it, so
                // rawHSDataCount always equals the number of stored packets.
                this.rawHSData[rawHSDataCount++] = new HSDataObject()
                {
                    index = index,
                    wavenumber = wavenumber,
                    power = rtDirector.NanoIR.GetLaserPower(),
                    data = hsData,
                };
                NotifyUpdateHSData();
            }
            catch (Exception ex)
            {
                throw new Exception("'RxHSData' error.", ex);
            }
        }

        /// <summary>  
        /// Callback function that is executed whenever a CoAverage packet is recieved from COM.
        /// </summary>
        /// <param name="Scan"></param>
        /// <param name="curPt"></param> 
        private void RxCoAverageData(CoAverageChannel channel, int curPt, double[] data, double wavenumber)
        {
            // Only the power-meter channel is handled; packets from other co-average channels are
            // ignored.
            if (channel != CoAverageChannel.PowerMeter) return;

            // The point index from the callback must equal the form's m_curPt; a callback that is
            // out of step throws before anything is stored.
            if (curPt != m_curPt) throw new Exception("Bookeeping error.");

            // Compute point value:
            double d; 
            // Missing or empty data gives a NaN point, which is still appended below so the list
            // length stays in step with curPt.
            if (data == null || data.Length == 0)
            {
                // Should have sent an indication real value at index [0] component.
                d = double.NaN;
            }
            else
            {
                // The smoothed output replaces data, so both the reduction and the waveform
                // plotted later use smoothed values; if the plug-in produces no output, the raw
                // data is kept.
                if (UseSmoothing)
                {
                    PlugInSmooth smooth = new PlugInSmooth();
                    smooth.Input.Clear();
                    smooth.Input.Add(new PlugInData1D(data));
                    smooth.Intensity = SmoothingIntensity;
                    smooth.Do();
                    if (smooth.Output.Count() > 0)
                    {
                        data = ((PlugInData1D)smooth.Output[0]).Data;
                    }
                }

                // The reduction follows the checked radio button: peak-to-peak, peak or RMS. If
                // none is checked, val stays 0.
                double val = 0.0; 
                
                if (m_rbPowerInputPeakToPeak.Checked)
                {
                    val = CalculatePeakToPeakAmplitude(data);
                }
                else if (m_rbPowerInputPeak.Checked)
                {
                    val = CalculatePeak(data);
                }
                else if (m_rbPowerInputRMS.Checked)
                {
                    val = CalculateRMS(data);
                }

                // The meter display shows the raw reduction times m_scale, while the stored value
                // is converted by RawToUnits and then scaled by the beam-splitter calibration at
                // this wavenumber when one exists.
                m_irPowerMeter.Value = val * m_scale;
                d = rtDirector.NanoIR.IR6455Config.PowerMeter.RawToUnits(val);
                if (HasBSCal)
                {
                    var df = GetBSCal();
                    if (df != null)
                    {
                        d *= df.Scale(wavenumber);
                    }
                }
            }

            // Add plot and data points
            this.BeginInvoke(new Action<double[], double>((hsData, bkValue) =>
            {
                // Runs later on the UI thread through BeginInvoke, taking data and d as arguments.
                // A null waveform clears the waveform plot, and in both cases the point value is
                // appended to the running power plot.
                if (hsData == null)
                {
                    // Remove data from existing plot (added prematurely).
                    this.m_graphPower.Plots[0].ClearData();
                }
                else
                {
                    this.m_graphPower.Plots[0].PlotY(hsData);
                }
                this.m_powerPlot.PlotYAppend(bkValue);
            }), data, d);

            // After appending, the list length must equal curPt, so points are numbered from 1.
            // For example, the first point arrives with curPt 1 and leaves a count of 1; anything
            // else throws "counting error".
            m_backgrounds[m_curBackground].Add(d);

            if (curPt != m_backgrounds[m_curBackground].Count()) throw new Exception("counting error");

            // The laser power is recorded at index curPt only when the array exists and the index
            // fits; points beyond its length are not recorded.
            if (m_attenPower != null && curPt < m_attenPower.Length)
            {
                m_attenPower[curPt] = rtDirector.NanoIR.GetLaserPower();
            }
        }

        /// <summary>  
        /// Callback function that is executed whenever a Lockin packet is recieved from COM.
        /// </summary>
        /// <param name="Scan"></param>
        /// <param name="curPt"></param>
        /// <param name="cavgData"></param>
        private void RxLockinData(DataChannel channel, int curPt, double data, double wavenumber, double irPower)
        {
            // Follows the same bookkeeping check as the co-average path, but drops points once
            // m_curBackground is past the last background. It stores the lock-in value without
            // RawToUnits conversion, skips the count check, and records the IR power passed in by
            // the caller instead of querying the laser.
            if (curPt != m_curPt) throw new Exception("Bookeeping error.");

            if (m_curBackground >= m_backgrounds.Count()) return;

            double d = data;
            if (HasBSCal)
            {
                // Correct background value for beam-splitter transmission spectrum.
                var df = GetBSCal();
                if (df != null)
                {
                    d *= df.Scale(wavenumber);
                }
            }

            m_backgrounds[m_curBackground].Add(d);

            if (m_attenPower != null && curPt < m_attenPower.Length)
            {
                m_attenPower[curPt] = irPower;
            }

            // Plotting is left to NotifyUpdateLockinPlot instead of being drawn here.
            NotifyUpdateLockinPlot();
        }

        /// <summary>
        /// Finds the lowest ratio of measured to expected power over the test wavenumbers and warns
        /// when it falls below MinimumHealthyLaserPower. For example, a start power of 2.0 units
        /// and a reference scale of 0.5 give an expected 4.0; a measured 3.0 gives 0.75, shown as
        /// "75 %". Exceptions are shown in a dialog rather than rethrown.
        /// </summary>
        private void TestLaserHealth(double[] avgBackground)
            {
            try
            {
                var drange = Configuration;

                var wavenumbers = rtDirector.NanoIR.IR6455Config.LaserTestWavenumbers;
                var minHealth = rtDirector.NanoIR.IR6455Config.MinimumHealthyLaserPower;

                // Without a reference background or a list of test wavenumbers, the check is
                // skipped silently.
                if (m_refBackground == null || wavenumbers == null)
                    return;

                // Keeps only the test wavenumbers that the reference background covers and that
                // the current configuration includes; if none remain, the method returns without
                // any check.
                List<double> wn_whitelist = new List<double>();
                foreach (var wn in wavenumbers)
                {
                    if (m_refBackground.Contains(wn) && drange.IsWavenumberIncluded(wn))
                    {
                        wn_whitelist.Add(wn);
                    }
                }

                if (wn_whitelist.Count < 1)
                    return;

                wavenumbers = wn_whitelist.ToArray();

                var laserPow = rtDirector.NanoIR.IR6455Config.PowerMeter.RawToUnits(drange.StartPower);

                 var avgDiff = Double.PositiveInfinity;
                 var negFireWn = -1.0;

                 // List.Contains on doubles uses exact equality, so an index counts only when
                 // GetWavenumberByIndex returns exactly one of the listed test wavenumbers.
                 for (int i = 0; i < avgBackground.Length; ++i)
                 {
                     var wn = drange.GetWavenumberByIndex(i);
                     if (wn_whitelist.Contains(wn))
                     {
                         var bgValue = m_refBackground.Scale(wn);
                         // laserNorm is the expected power, the start power divided by the
                         // reference scale at this wavenumber; avgNorm is the measured value as a
                         // fraction of it.
                         var laserNorm = ((1 / bgValue) * laserPow);
                         var avgNorm = avgBackground[i] / laserNorm;

                         if (avgNorm < avgDiff)
                         {
                             avgDiff = avgNorm;
                             negFireWn = wn;
                         }
                     }
                 }

                // If no index matched, avgDiff stays at positive infinity and no warning is shown.
                if (avgDiff < minHealth)
                {
                    var msg = String.Format("Laser power at {0} cm\u207B\u00B9 is {1} % of expected value.",
                        (int)negFireWn, (int)(avgDiff * 100)) + "\nThis may indicate a problem with your laser.";

                    Program.ShowErrorMessage(msg + "\n\nPlease contact Garvodor for support.", "Low Laser Power");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Reference Background Error");
            }
        }

		/// <summary>
		/// Stores a duplicate of config as m_cachedConfiguration and copies its fields into the
		/// controls. Any exception anywhere in the method is handled by calling
		/// RegistryRestoreState instead of being propagated.
		/// </summary>
		private void UpdateConfiguration(SpectraConfiguration config, bool bUpdateSegmentPower = true)
        {
            try
            {
                // When segment powers are to be kept, each new segment takes the power of the old
                // segment at the same index. Segments beyond the old count read SegmentPower{i}
                // from the registry, defaulting to 1.0. For example, with 2 old and 3 new
                // segments, segments 0 and 1 keep their old powers and segment 2 reads
                // SegmentPower2.
                if (!bUpdateSegmentPower)
                {
                    var oldConfig = m_cachedConfiguration.Duplicate();
                    m_cachedConfiguration = config.Duplicate();

                    // Copy the configuration, but be sure to use the same segment
                    // power parameters.
                    for (int i = 0; i < m_cachedConfiguration.Segments.Count; ++i)
                    {
                        if (oldConfig.Segments.Count > i)
                        {
                            m_cachedConfiguration.Segments[i].Power = oldConfig.Segments[i].Power;
                        }
                        else // Restore from registry
                        {
                            try { 
                                var reg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Program.RegKeyString + @"\IR\CollectBackground");
                                if (reg != null)
                                {
                                    m_cachedConfiguration.Segments[i].Power = Program.RegGetDouble(reg, String.Format("SegmentPower{0}", i), 1.0);
                                    reg.Close();
                                }
                            }
                            catch { }
                        }
                    }
                }
                else
                {
                    m_cachedConfiguration = config.Duplicate();
                }

                m_tbSpectraSize.Value = m_cachedConfiguration.Size;
                m_tbSpectraPointRes.ValueCenti = m_cachedConfiguration.PointResolution;
                m_tbStartWavenumber.ValueCenti = m_cachedConfiguration.Start;
                m_tbEndWavenumber.ValueCenti = m_cachedConfiguration.End;
                this.CoaveragesLog2 = m_cachedConfiguration.Oversample;

                // The incoming config's runtime type, not the duplicate's, decides between the
                // fast and normal acquisition buttons.
                if (config is SpectraSweepConfig)
                    this.rbAcqFast.Checked = true;
                else
                    this.rbAcqNormal.Checked = true;

                if (m_cachedConfiguration.Polarization.HasValue)
                {
                    m_tbPolarization.Value = (double)m_cachedConfiguration.Polarization.Value;
                }

                // Configure pulse parameters.
				var bLoading = this.suspendPulseParamUpdate;
				// The earlier flag value is saved and restored in finally, so a call made while
				// updates are already suspended keeps them suspended.
				this.suspendPulseParamUpdate = true;
                try {
                    if (m_cachedConfiguration.DutyCycle.HasValue)
                    {
                        m_tbDutyCycle.Value = m_cachedConfiguration.DutyCycle.Value;
                    }
                    if (m_cachedConfiguration.PulseRate.HasValue)
                    {
                        m_tbPulseRate.ValueKilo = m_cachedConfiguration.PulseRate.Value;
                    }
                    if (m_cachedConfiguration.PulseWidth.HasValue)
                    {
                        m_tbPulseWidth.ValueNano = m_cachedConfiguration.PulseWidth.Value;
                    }
                    if (m_cachedConfiguration.DutyCyclePrimacy.HasValue)
                    {
                        this.DutyCyclePrimacy = m_cachedConfiguration.DutyCyclePrimacy.Value;
                    }
				}
				finally
				{
					this.suspendPulseParamUpdate = bLoading;
					// Runs once after all pulse fields are written and the flag is restored, even
					// when one of the writes threw.
					this.UpdatePulseParameters(IRPulseParameters);
                }

                // Configure spectra range settings.
                if (m_cachedConfiguration.PreferSizePrimacy.HasValue)
                {
                    // The two radio buttons are set to opposite values so that exactly one of them
                    // is checked.
                    this.m_rbResPt.Checked = m_cachedConfiguration.PreferSizePrimacy.Value;
                    this.m_rbSpectraPointRes.Checked = !m_cachedConfiguration.PreferSizePrimacy.Value;
                }

                // Set config summary labels.
                this.m_labelMultiInfo1.Text = "";
                this.m_labelMultiInfo2.Text = "";
                this.m_labelMultiInfo3.Text = "";

                // Segments[0] is read without a check, so an empty segment list throws and ends in
                // the catch. The third label shows the third segment when there are exactly three;
                // with more it shows a count, for example five segments give "... 3 others ...".
                m_labelMultiInfo1.Text = m_cachedConfiguration.Segments[0].ToString();
                if (m_cachedConfiguration.Segments.Count > 1)
                {
                    m_labelMultiInfo2.Text = m_cachedConfiguration.Segments[1].ToString();
                    if (m_cachedConfiguration.Segments.Count == 3)
                        m_labelMultiInfo3.Text = m_cachedConfiguration.Segments[2].ToString();
                    else if (m_cachedConfiguration.Segments.Count > 3)
                        m_labelMultiInfo3.Text = String.Format(" ... {0} others ...", m_cachedConfiguration.Segments.Count-2);
                }
            }
            catch (Exception)
            {
                RegistryRestoreState();
            }
        }

        /// <summary>
        /// Recomputes either the resolution or the point count from the other value and the
        /// wavenumber range; usrp_ignore blocks re-entry while the controls are being written. With
        /// size primacy, a range from 1000 to 2000 and 101 points gives 1000/100 = 10. With
        /// resolution primacy, a resolution of 10 gives 1 + floor(100) = 101.
        /// </summary>
        private void UpdateSpectraResolutionParameters()
        {
            if (usrp_ignore || this.DesignMode) return;

            try
            {
                usrp_ignore = true;
                if (this.m_rbResPt.Checked)
                {
                    double size = Math.Floor(m_tbSpectraSize.Value);
                    double wn_range = Math.Round(Math.Abs(Math.Round(m_tbStartWavenumber.Value, 6) - Math.Round(m_tbEndWavenumber.Value, 6)), 6);
                    m_tbSpectraPointRes.Value = Math.Round(wn_range / (size - 1), 6);
                }
                else
                {
                    double wn_range = Math.Round(Math.Abs(Math.Round(m_tbStartWavenumber.Value, 6) - Math.Round(m_tbEndWavenumber.Value, 6)), 6);
                    double wn_res = Math.Abs(m_tbSpectraPointRes.Value);
                    // Rounding to 6 decimals before Floor stops a quotient such as 99.9999999 from
                    // dropping to 99.
                    m_tbSpectraSize.Value = 1 + Math.Floor(Math.Round(wn_range / wn_res, 6));
            }
            }
            catch (Exception ex)
            {
                throw new Exception("Error updating spectra resolution parameters.", ex);
            }
            finally
                {
                // Cleared in finally, so an exception does not leave later updates blocked.
                usrp_ignore = false;
            }
        }

		/// <summary>
		/// Update pulse parameter display ... ALWAYS call
		/// this method from the UI thread.
		/// </summary>
		/// <param name="pulseParams"></param>
		private void UpdatePulseParameters(ManagerRealTimeNanoIR.PulseParams pulseParams)
		{
			// isLoading makes nested calls, for example from change handlers fired by the writes
			// below, return at once.
			if( this.isLoading ) return;

			this.isLoading = true;

			try
			{ 
				this.m_rbDutyCycle.Checked = pulseParams.DutyCyclePrimacy;
				// Duty cycle is limited to 0–100 percent; pulse width has no upper bound.
				m_tbDutyCycle.RangeMin = 0.0;
				m_tbDutyCycle.RangeMax = 100.0;

				m_tbPulseWidth.RangeMin = 0.0;
				m_tbPulseWidth.RangeMax = Double.PositiveInfinity;

				// The read-only state follows the DutyCyclePrimacy property, read after the radio
				// button is set from pulseParams: the field not chosen as primary is the one
				// locked.
				if( this.DutyCyclePrimacy )
				{ 
					m_tbPulseWidth.ReadOnly = true;
					m_tbDutyCycle.ReadOnly = false;
				}
				else
				{ 
					m_tbPulseWidth.ReadOnly = false;
					m_tbDutyCycle.ReadOnly = true;
				}

				// Values are written through unit-scaled setters: kHz through ValueKilo and ns
				// through ValueNano.
				m_tbPulseRate.ValueKilo = pulseParams.PulseRate_kHz;
				m_tbPulseWidth.ValueNano = pulseParams.PulseWidth_ns;
				m_tbDutyCycle.Value = pulseParams.DutyCycle_Percent;
			}
			finally
			{ 
				this.isLoading = false;
			}
		}
		
		private void UpdatePulseParameters()
		{ 
			this.UpdatePulseParameters(this.IRPulseParameters);
		}

		/// <summary>
		/// Marshals itself onto the UI thread synchronously, sends IRPulseParameters to the laser
		/// and then shows the values returned by SetPulseParameters rather than the requested ones.
		/// </summary>
		private void UpdateLaserParams()
		{ 
			if( this.InvokeRequired )
			{ 
				this.Invoke(new Action(UpdateLaserParams));
				return;
			}

			try
			{ 
				var params_applied = rtDirector.NanoIR.SetPulseParameters(this.IRPulseParameters, null);
				UpdatePulseParameters(params_applied);
			}
			catch( Exception ex )
			{ 
				throw new Exception("Error updating laser parameters.", ex);
			}
		}

        private void UpdateSmoothingOptions()
        {
            try
            {
                // The intensity label and text box are shown exactly when smoothing is checked.
                this.labelSmoothingIntensity.Visible = this.tbSmoothingIntensity.Visible = this.chkUseSmoothing.Checked;
            }
            catch (Exception ex)
            { 
                throw new Exception("Smoothing parameter error.", ex);
            }
        }

		/// <summary>
		/// Draws 1/Scale(wavenumber) from the reference background, mapped through UnitOffset +
		/// UnitScale * y. It returns early when there is no reference or when neither admin mode
		/// nor the display setting allows viewing it.
		/// </summary>
		private void DrawReferencePlot()
		{
            var adminMode = ConfigFile<ConfigFileHardware>.Config.AdminMode;
            var ir_bkgndCfg = ConfigFile<ConfigFileNanoIR>.Config.Display ?? new ConfigFileNanoIR.DisplaySettings();
            var viewRefEnabled = ir_bkgndCfg.ViewReferenceBackgroundEnable;

            if (m_refBackground == null || !(adminMode || viewRefEnabled)) return;

			SpectraConfiguration config = this.Configuration;

            // Visibility is set only after the early return, so when the method returns early the
            // plot keeps its earlier visibility.
            m_referencePlot.Visible = m_chkShowReference.Checked && (adminMode || viewRefEnabled);

			m_referencePlot.DefaultStart = config.Start; 
			m_referencePlot.DefaultIncrement = config.Increment; 
			m_referencePlot.HistoryCapacity = config.Size*2;

            var dataArray = new Double[config.Size*2];

			// Draw reference
			int i = 0;
			Func<double,double> ScaleY = null;

            // N.B. We flip this because we no longer handle straight pmt "interferogram" signals (e.g. AFM-IR),
            //      and thus the reference background workflow pertains only to photo-thermal/pmt purely optical background...
            //      This code here simply draws the reference curve.
            ScaleY = (double y) =>
            {
                return m_refBackground.UnitOffset + m_refBackground.UnitScale * y;
            };

            double dif = config.Start;
            // Runs until Size points are written and the wavenumber has passed End, in the
            // direction given by the increment's sign. For example, start 1000, increment 10, size
            // 3 and end 1020 write points at 1000, 1010 and 1020, then stop at 1030.
            while (i < config.Size || (m_referencePlot.DefaultIncrement > 0 ? dif <= config.End : dif >= config.End))
            {
                dataArray[i++] = ScaleY(1/m_refBackground.Scale(dif));
                dif += m_referencePlot.DefaultIncrement;
            }

			// Only the first i entries are plotted, so unused buffer slots are never drawn.
			m_referencePlot.PlotY(dataArray, 0, i, m_referencePlot.DefaultStart, m_referencePlot.DefaultIncrement);
		}

        /// <summary>
        /// Called off the UI thread, it runs itself synchronously through Invoke and rethrows on
        /// the calling thread any exception caught on the UI thread.
        /// </summary>
        private void UpdateStatusBar()
        {
            // Update status bar
            if (this.InvokeRequired)
            {
                Exception ex = null;

                this.Invoke(new Action(() =>
                {
                    try
                    {
                        UpdateStatusBar();
                    }
                    catch (Exception e)
                    {
                        ex = e;
                    }
                }
                ));

                if (ex != null)
                    throw ex;

                return;
            }

            try
            {
                // Progress is completed backgrounds times points per background plus the current
                // point, clamped to the bar's range. For example, 2 done, 100 points each and
                // point 30 give 230.
                var val = Math.Max(m_pbComplete.Minimum, Math.Min(m_pbComplete.Maximum, NumBackgroundsAcquired * m_nPtsPerBackground + m_curPt));
                m_pbComplete.Value = val;
            }
            catch (Exception ex)
            {
                // Any failure while setting the bar is reported as an out-of-range background
                // iteration.
                throw new ArgumentOutOfRangeException("The current background iteration was out of range.", ex);
            }
        }

        /// <summary>
        /// Shows the co-average count 2^n for the current point resolution; for example n = 3
        /// displays "8x". Any exception from the calculation shows "Invalid" in red instead of
        /// propagating.
        /// </summary>
        private void UpdateCoaveragesInfo()
        {
            // Update co-averages information.
                try
                {
                    lblCoAvg.ForeColor = SystemColors.ControlText;
                lblCoAvg.Text = String.Format("{0}x", 1 << rtDirector.NanoIR.CalculateSweepIRCoavgLog2(m_tbSpectraPointRes.ValueCenti));
                }
                catch (Exception)
                {
                    lblCoAvg.ForeColor = Color.Red;
                    lblCoAvg.Text = "Invalid";
                }
            }

        /// <summary>
        /// The first call caches row 0's original height and size type. In lock-in mode the row is
        /// collapsed to 0 percent; otherwise the cached values are restored.
        /// </summary>
        private void UpdatePowerPlotLayout()
        {
            if (!cachedPowerPlotHeight.HasValue)
            {
                cachedPowerPlotHeight = this.tableLayoutPanel11.RowStyles[0].Height;
            }

            if (!cachedPowerPlotSizeType.HasValue)
            {
                cachedPowerPlotSizeType = this.tableLayoutPanel11.RowStyles[0].SizeType;
            }

            if (UseLockin == true)
            {
                this.tableLayoutPanel11.RowStyles[0].SizeType = SizeType.Percent;
                this.tableLayoutPanel11.RowStyles[0].Height = 0;
            }
            else
            {
                this.tableLayoutPanel11.RowStyles[0].SizeType = cachedPowerPlotSizeType ?? SizeType.Percent;
                this.tableLayoutPanel11.RowStyles[0].Height = cachedPowerPlotHeight ?? 45;
            }
        }

        /// <summary>
        /// What?
        /// 
        /// So ...
        /// We immediate know the following rules:
        /// 
        /// 1. Normally the draw process plots only the data from the current background (e.g. m_curPt or 'most recent')
        /// 
        /// 2. Lockins, as shown above, display ONLY the currently acquired lockin data. This DID NOT consider the other backgrounds.
        ///     Thusly, any changes we make to allow the lockin to update should not affect NORMAL operations (lockinOnly == False)
        /// 
        /// 3. We know from 1. that at least normally at least one previous background (assuming numRepeats > 1) has already been plotted. This should be cleared out, regardless.
        /// 
        /// 4. We have backing (per background background and per data point) data stored within the individual objects we also may use.
        ///     Everytime the background list changes. Be careful to take advantage of the background list only when need be.
        /// 
        /// So what do we do?
        /// 
        /// Math.Min( temporally oldest background, temporalLY oldest data point from all background lists (with averages)) to our current index.
        /// 
        /// </summary>
        private void UpdateLockinPlot()
        {
            // Runs on the UI thread. On the first background it plots that background's points
            // directly. From the second one on, it plots the average at each index over every
            // background long enough to have that index. For example, [1,2,3] and [3,4] give
            // [2,3,3]. Errors are shown in a message box rather than thrown.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(UpdateLockinPlot));
                return;
            }

            try
            {
                int curBackground = m_curBackground;
                int curPt = m_curPt;

                double[] data = null; // To be 'drawn' later.

                if (m_curBackground > 0)  // Only do this if we're on at least the SECOND background (or beyond).
                {
                    List<double> listOfBkgnd = new List<double>();

                    // The loop runs to the length of the longest background list, so indices that
                    // only some backgrounds have reached are averaged over those backgrounds
                    // alone.
                    int minj = m_backgrounds.Max(item => item.Count());

                    for (int j = 0; j < minj; ++j)
                    {
                        var sum = 0.0;
                        var count = 0;
                        foreach (var bkgnd in m_backgrounds)
                        {
                            if (j < bkgnd.Count())
                            {
                                sum += bkgnd[j];
                                count++;
                            }
                        }

                        listOfBkgnd.Add(count > 0 ? (sum / count) : Double.NaN);
                    }

                    if (listOfBkgnd.Count() > 0)
                    {
                        data = listOfBkgnd.ToArray();
                    }
                }
                else
                {
                    data = m_backgrounds[curBackground].ToArray();
                }

                // BeginUpdate and EndUpdate group the redraw, and EndUpdate runs in finally so the
                // graph is never left suspended.
                this.m_graph.BeginUpdate();
                try
                {
                    if (data == null)
                    {
                        this.m_powerPlot.ClearData();
                    }
                    else
                    {
                        this.m_powerPlot.PlotY(data);
                    }
                }
                finally
                {
                    this.m_graph.EndUpdate();
                }

                // Progress is refreshed after each plot update; this call is already on the UI
                // thread, so it updates the bar directly.
                UpdateStatusBar();
            }
            catch ( Exception ex )
            {
                Program.ShowErrorMessage(ex, "Unusual Error");
            }
        }
	}
}
