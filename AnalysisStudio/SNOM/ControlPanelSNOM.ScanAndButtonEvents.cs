/*
 * Handles events from the realtime director and the AFM (initialization, mode change, scan start,
 * stop, suspend, update, engage and withdraw) and from this SNOM control panel's own buttons,
 * radio buttons and text boxes. Director and AFM events switch controls on and off, connect the
 * lock-in, and reapply the time constant and the reference-arm attenuation. The button handlers
 * start, cancel or capture acquisitions and open the laser, optimize, multi-region and array
 * dialogs. A shared cancellation event, cxEvent, is reset before each acquisition or laser start;
 * while a suspended scan line settles it is waited on, and if it is set the line is not resumed.
 * Most UI handlers return early while isLoading is set and report failures through
 * Program.ShowErrorMessage instead of rethrowing.
 */
using System;
using System.Data;
using System.Runtime.Remoting.Contexts;
using System.Windows.Forms;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Interop;
using System.Net.Configuration;
using System.Xml.Serialization;
using Lorvovia.Metric;
using Lorvovia.Plot;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using Lorvovia.Config;
using NationalInstruments.Analysis.Conversion;
using System.Linq;
using Lorvovia.Exceptions;
using Lorvovia.Logger;
using System.Runtime.CompilerServices;

namespace AnalysisStudio.SNOM
{
    public partial class ControlPanelSNOM : AnalysisStudio.ControlPanel, IRealtimeComponent, IRegistryPersistence, IArrayController2, IArrayControllerBase, ISNOMInterferogramConsumer, ISNOMConsumer, IPointSpectraConsumer, ISNOMBroadbandConsumer
    {
        #region Events/Delegates
        private void ControlPanelSNOM_EnabledChanged(object sender, EventArgs e)
        {
            // Disabling the panel hides the settings panel, but enabling it again does not show
            // it.
            if (!Enabled)
            {
                controlPanelSettings.Hide();
            }
        }

		private void arrayForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Unsubscribing and clearing the reference makes the next buttonSpectraArray click
			// build a new form. The button is enabled again here because buttonSpectraArray_Click
			// disables it while the form is open.
			if (arrayForm != null)
			{
				arrayForm.FormClosing -= arrayForm_FormClosing;
				arrayForm = null;
				buttonSpectraArray.Enabled = true;
			}
		}

        void alignForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (alignForm != null)
                {
                    alignForm.FormClosing -= alignForm_FormClosing;
                }
            }
            finally
            {
                // Clearing the reference in finally drops the form even if unsubscribing throws.
                alignForm = null;
            }
        }

		void rtDirector_DisableControls(object sender, DisableControlsEventArgs e)
		{
			// Forwards whether the operation can be cancelled and which object requested it to
			// SetControlsEnabled.
			SetControlsEnabled(false, e.IsCancellableOperation, e.Sender);
		}

		void rtDirector_EnableControls ()
		{
			// During an array or map sweep, controls stay disabled and the layout is left as it is
			// between sweep steps.
			if (rtDirector.Sweep.ArrayMode || rtDirector.Sweep.MapMode)
			{
				return;
			}

			SetControlsEnabled(true, false, null);
			UpdateModeLayout();
		}

		void rtDirector_FinalizeInit()
		{
            try
            {

                // On hardware without SNOM, nothing below runs.
                if (!ConfigFile<ConfigFileHardware>.Config.HasSNOM)
                    return;

                // Assigning each property to itself runs its setter again with the current value,
                // so whatever the setter applies is applied again after initialization.
                Harmonic = Harmonic;
                TimeConstant = TimeConstant;

                // The lock-in is connected here only if SNOM mode is already active; otherwise
                // rtDirector_AcquisitionModeChanged connects it when the mode switches to SNOM.
                if (rtDirector != null && rtDirector.AcquisitionMode == AnalysisStudio.DirectorOfRealtimeManagement.AcqMode.SNOM)
                {
                    rtDirector.SNOM.LockinConnect();
                }
            }
            catch (Exception ex)
            {
                // Wraps the failure with context and rethrows it to whoever raised FinalizeInit,
                // unlike the other handlers, which show a message.
                throw new Exception("sSNOM control panel experienced an error during 'FinalizeInit' event.", ex);
            }
		}

		void rtDirector_AcquisitionModeChanged(DirectorOfRealtimeManagement.AcqMode obj)
		{
			try
			{
				// On entering SNOM mode, the lock-in is connected first, then the mode-dependent
				// events are loaded, the attenuation is set and the mode manager is updated. Any
				// other mode only unloads the events.
				if (DirectorOfRealtimeManagement.AcqMode.SNOM.Equals(obj))
				{
					rtDirector.SNOM.LockinConnect();

					// load mode-dependent events
					LoadACQRTEvents();

					SetRefArmAtten();

					rtDirector.SNOM.UpdateSNOMModeManager();
				}
				else
				{
					// unload mode-dependent events
					UnloadACQRTEvents();
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "s-SNOM Mode Error");
			}
		}

        void SNOM_InitializeHardware()
        {
            if (rtDirector.AFM.Hardware.HasScanStage)
            {
                // The controller ranges are in nanometres. They are converted to micrometres for
                // the reference-sample position bounds, so a 0 to 100000 nm range becomes 0 to 100
                // µm.
                AFM.Range ctrlRangeX = rtDirector.AFM.Controller.ScanRangeX;
                AFM.Range ctrlRangeY = rtDirector.AFM.Controller.ScanRangeY;

                tbRefSamplePosX.RangeMin = DataValue.Convert((double)ctrlRangeX.Min, Prefix.nano, Prefix.micro);
                tbRefSamplePosX.RangeMax = DataValue.Convert((double)ctrlRangeX.Max, Prefix.nano, Prefix.micro);
                tbRefSamplePosY.RangeMin = DataValue.Convert((double)ctrlRangeY.Min, Prefix.nano, Prefix.micro);
                tbRefSamplePosY.RangeMax = DataValue.Convert((double)ctrlRangeY.Max, Prefix.nano, Prefix.micro);
            }

            SetLaserStatus(rtDirector.NanoIR.IsLaserReady);
            controlPanelSettings.RegistryRestoreState();

            // The stored phase offset for the current harmonic is written back only when a lock-in
            // exists and harmonic editing is enabled in the SNOM config.
            if (rtDirector.SNOM.Lockin != null && Lorvovia.Config.ConfigFile<ConfigFileSNOM>.Config.HarmonicEditEnabled)
            {
                SetLockinPhaseOffset(Harmonic, GetLockinPhaseOffset(Harmonic));
            }

            UpdateRefMirrorPosition();
        }

        void AFM_ScanStopEvent()
        {

			try
			{
				// Re-runs itself synchronously on the UI thread and returns; the invoked call
				// takes the path below with InvokeRequired false.
				if (this.InvokeRequired)
				{
					Invoke(new System.Action(AFM_ScanStopEvent));
					return;
				}

				System.Action uiAction = new System.Action(() =>
					{
						toolStripButtonSweep.Enabled = true;
						toolStripButtonContinuous.Enabled = true;
						// After a scan, the optimize buttons are enabled only if the laser reports
						// ready.
						buttonOptimize.Enabled = IsLaserReady;
						buttonOptimize2.Enabled = IsLaserReady;
					});
				if (clickToolStrip1.InvokeRequired)
				{
					clickToolStrip1.Invoke(uiAction);
				}
				else
				{
					uiAction();
				}

				// Attenuation and time constant are restored only while the director is in SNOM
				// mode.
				if (rtDirector.AcquisitionMode.Equals(DirectorOfRealtimeManagement.AcqMode.SNOM))
				{
					SetRefArmAtten();
					UpdateTC();
				}
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "s-SNOM AFM Error");
			}
        }

        void AFM_ScanStartEvent()
        {
			if (InvokeRequired)
			{
				Invoke(new System.Action(AFM_ScanStartEvent));
				return;
			}

			try
			{
				// Resetting here clears any earlier cancel, so AFM_ScanSuspended does not skip
				// resuming lines of this scan.
				cxEvent.Reset();

				toolStripButtonSweep.Enabled = false;


				toolStripButtonContinuous.Enabled = false;
				buttonOptimize.Enabled = false;
				buttonOptimize2.Enabled = false;

				UpdateTC();
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "s-SNOM AFM Error");
			}
        }

        void AFM_ScanUpdateEvent(double scanRate, int resolutionX, int resolutionY, double xMin, double xMax, double yMin, double yMax, double scanAngle)
        {
            // Only update time constant while scanning
            // and auto TC calc is checked.
            if (AutoTC && rtDirector.AFM.IsScanning)
            {
                // Only the scan rate and X resolution feed the time-constant calculation; the
                // other scan parameters are ignored here.
                UpdateTC(scanRate, resolutionX);
            }
        }

        void AFM_Engaged()
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the update without making the AFM thread wait for the UI.
                BeginInvoke(new System.Action(AFM_Engaged));
                return;
            }
            btnAlignLaserToProbe.Enabled = true;
        }

        void AFM_Withdrawn()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new System.Action(AFM_Withdrawn));
                return;
            }
            btnAlignLaserToProbe.Enabled = false;
        }

        void AFM_ScanSuspended(AFM.LineSegment obj)
        {

			try
			{
				#region thermal drift

				// With thermal compensation enabled, the primary reference-mirror position is
				// applied again at every suspended line. ReferencePrimary is treated as nanometres
				// and converted to the actuator's range prefix when that actuator exists;
				// otherwise it is passed in nanometres.
				if (ConfigFile<ConfigFileSNOM>.Config.thermalComp != null
					&& ConfigFile<ConfigFileSNOM>.Config.thermalComp.enabled)
				{

					double refMirror = this.ReferencePrimary;

					AnalysisStudio.Actuators.IActuator actRefMirror = this.rtDirector.Actuators.ReferenceMirrorMotorManager;

					if (actRefMirror != null)
					{
						refMirror = DataValue.Convert(refMirror, Prefix.nano, actRefMirror.RangeMin.Prefix);
					}

					this.rtDirector.SNOM.SetRefMirror(refMirror, true);
				}
				#endregion thermal drift

				// In RefBlock interleave mode with an attenuator, primary lines use the user's
				// attenuation and interleave lines use the blocked setting. Any other segment
				// leaves setting null, so nothing is set and the scan is not resumed from here.
				if (AFM.InterleaveMode.RefBlock == rtDirector.AFM.InterleaveMode && rtDirector.SNOM.HardwareInterface.HasRefArmAttenuator)
				{
					object setting = null;

					switch (obj)
					{
						case AFM.LineSegment.Primary:
							setting = RefArmAtten;
							break;
						case AFM.LineSegment.Interleave:
							setting = rtDirector.SNOM.HardwareInterface.RefArmBlockedAtten;
							break;
					}

					if (null != setting)
					{

						// The attenuator is set asynchronously with a 10 second limit, and the
						// callback decides whether the suspended scan continues.
						rtDirector.SNOM.HardwareInterface.SetRefArmAtten(setting, TimeSpan.FromSeconds(10.0), (ex =>
							{
							try
							{
								// If setting the attenuation fails, the error is shown and
								// ScanStop is posted to the UI thread, which ends a continuous
								// scan rather than leaving it suspended.
								if (ex != null)
								{
									Program.ShowErrorMessage(ex, "Ref-Arm Error");

									BeginInvoke((System.Action)(() =>
										{
											// call ScanStop explicitly to cancel ContinuousScan()
											rtDirector.AFM.ScanStop();
										}));
								}
								else if (rtDirector.AFM.Controller.IsScanSuspended)
								{
									// Waits up to SettleTime for the attenuator to settle. If
									// cxEvent is set during the wait, the scan stays suspended;
									// otherwise the line is resumed.
									if (cxEvent.WaitOne(ConfigFile<ConfigFileSNOM>.Config.SettleTime))
									{
										return;
									}

									rtDirector.AFM.Controller.ScanResumeIfSuspended();
								}
							}
							catch (Exception exObj)
							{
								Program.ShowErrorMessage(exObj, "Ref-Arm Logic Error");
							}
							}));
					}
				}
			}
			catch (Exception exObj)
			{
				// Any failure in this handler also posts ScanStop, so a suspended scan is not left
				// waiting.
				Program.ShowErrorMessage(exObj, "Error 08");
				BeginInvoke((System.Action)(() =>
					{
						// call ScanStop explicitly to cancel ContinuousScan()
						rtDirector.AFM.ScanStop();
					}));
            }
        }

        void AFM_ReferencePointChanged(PlotVertex point)
        {
            // The reference point is assigned only when a coordinate differs, so the setter does
            // not run for an unchanged point.
            if (ReferencePoint.x != point.x || ReferencePoint.y != point.y)
                ReferencePoint = point;
        }

		void rbSpectra_CheckedChanged(object sender,EventArgs e)
		{
			// Only the radio button that becomes checked acts; the one being unchecked fires too
			// but does nothing.
			if (isLoading)
			{
				return;
			}

			if (rbSpectra.Checked)
			{
				PrepareForBroadbandSpectraAcquisition();
			}
		}

		void rbImaging_CheckedChanged(object sender,EventArgs e)
		{
			if (isLoading)
			{
				return;
			}

			if (rbImaging.Checked)
			{
				PrepareForImaging();
			}
		}
		#endregion

        private void cbSNOMMode_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void chkAutoTC_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading || DesignMode)
			{
				return;
			}

            try
            {
                UpdateTC();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error 10");
            }
        }
        private void chkImagingEnabled_CheckedChanged(object sender, EventArgs e) {}

        private void rbResPt_CheckedChanged(object sender, EventArgs e)
        {
			// rbResPt and rbSpectraPointRes are kept opposite. Each handler sets the other to its
			// inverse, and the echo stops because the second assignment matches the current value.
			// This mirroring runs even while loading, before the isLoading check.
			rbSpectraPointRes.Checked = !rbResPt.Checked;
			
            if (isLoading || DesignMode)
			{
				return;
			}

			try
			{
				UpdateSpectraResolutionParameters();
			}
			catch(Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Parameter Error");
			}
        }

		private void rbSpectraPointRes_CheckedChanged(object sender, EventArgs e)
		{
			rbResPt.Checked = !rbSpectraPointRes.Checked;
		}

		private void tbSpectraSize_ValueUpdated()
		{
			if (isLoading || DesignMode)
			{
				return;
			}

			try
			{
				// Spectra size, point resolution and start and end wavenumber edits all recompute
				// the resolution parameters the same way, each reporting failures as a parameter
				// error.
				UpdateSpectraResolutionParameters();
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Parameter Error");
			}
		}

		private void tbSpectraPointRes_ValueUpdated()
		{
			if (isLoading || DesignMode)
			{
				return;
			}

			try
			{
				UpdateSpectraResolutionParameters();
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Parameter Error");
			}
		}

		private void tbStartWavenumber_ValueUpdated()
		{
			if (isLoading || DesignMode)
			{
				return;
			}

			try
			{
				UpdateSpectraResolutionParameters();
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Parameter Error");
			}
		}

		private void tbEndWavenumber_ValueUpdated()
		{
			if (isLoading || DesignMode)
			{
				return;
			}

			try
			{
				UpdateSpectraResolutionParameters();
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Parameter Error");
			}
		}

		private void rbReflectionAbsorption_CheckedChanged(object sender, EventArgs e)
		{
            if (isLoading || DesignMode)
			{
				return;
			}

			// A checked Absorption button selects Absorption; any other state selects Reflection.
			OPDOption = (rbAbsorption.Checked
							? ConfigFileSNOM.GeneralSettings.ImagingMode.Absorption
							: ConfigFileSNOM.GeneralSettings.ImagingMode.Reflection);
		}

		private void m_btnConfigureMulti_Click(object sender, EventArgs e)
		{
			try
			{
				NanoIR.MultiRegionSpectrum m = new NanoIR.MultiRegionSpectrum(Configuration, this.rtDirector);
				// The interop helper makes this WinForms panel the owner of the WPF dialog.
				// ShowDialog returns a nullable bool, and only true applies the regions.
				WindowInteropHelper mod_main = new WindowInteropHelper(m);
				mod_main.Owner = Handle;

				if (m.ShowDialog() == true)
				{
					// Works on a copy whose segments are replaced by the dialog's regions.
					// Wavenumbers are converted from micro to nano and power from milli to nano,
					// so a power of 1 becomes 1e6.
					NanoIR.SpectraConfiguration sc = this.Configuration.Duplicate();
					sc.Segments.Clear();

					foreach (NanoIR.SpectrumRegionControl r in m.SpectrumList)
					{
						sc.Segments.Add(new NanoIR.SpectraConfiguration.Segment
							(DataValue.Convert(r.StartWavenumber, Prefix.micro, Prefix.nano),
							DataValue.Convert(r.EndWavenumber, Prefix.micro, Prefix.nano),
							DataValue.Convert(r.Power, Prefix.milli, Prefix.nano)
							));
					}

					Configuration = sc.Duplicate();
				}
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Parameter Error");
			}
		}

		private void m_chkEnableMulti_CheckedChanged (object sender, EventArgs e)
		{
			if (isLoading || DesignMode)
			{
				return;
			}

			try
			{
				// On unchecking, the cache takes the value returned by Configuration, which holds
				// a full parameter set, with its segments replaced by copies of the cached
				// segments. An empty segment list drops the cache.
				if (!m_chkEnableMulti.Checked)
				{
					try
					{
						// cache multi-region spectra parameters
						if (null != multiSpectraConfig)
						{
							NanoIR.SpectraConfiguration configCopy = multiSpectraConfig.Duplicate();

							multiSpectraConfig = Configuration;	// relies on a full set of parameters
							multiSpectraConfig.Segments = configCopy.Segments
								.Select(seg => new NanoIR.SpectraConfiguration.Segment(seg))
								.ToList();

							// invalidate cache if empty configuration
							if (multiSpectraConfig.Segments.Count < 1)
							{
								multiSpectraConfig = null;
							}
						}
					}
					catch (Exception exObj)
					{
						throw new Exception("An error occurred caching single-region spectrum parameters.", exObj);
					}
				}
				else
				{
					try
					{
						// cache multi-region spectra parameters
						if (multiSpectraConfig == null)
						{
							// On checking, the cache is built from the current configuration if
							// there is none, takes the current point resolution, and is applied.
							// Point-resolution mode is then forced on.
							multiSpectraConfig = Configuration.Duplicate();
						}

						multiSpectraConfig.PointResolution = Configuration.PointResolution;
						
						// restore/omit single-region spectra parameters
						Configuration = multiSpectraConfig;
					}
					catch (Exception exObj)
					{
						throw new Exception("An error occurred caching multi-region spectrum parameters.", exObj);
					}

					rbSpectraPointRes.Checked = true;
				}

				UpdateSpectraLayout();
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Parameter Error");
				try
				{
					// On failure, the cache is cleared and the box unchecked. Unchecking re-enters
					// this handler, which takes the unchecked branch with a null cache.
					multiSpectraConfig = null;
					m_chkEnableMulti.Checked = false;
				}
				catch (Exception exMO)
				{
					Program.ShowErrorMessage(exMO, "Internal Error");
				}
			}
		}

		private void buttonAcquireSpectra_Click(object sender, EventArgs e)
		{
			try
			{
				// PreAcquire subscribers run after the reset and can set cxEvent to stop the
				// acquisition. WaitOne(0) only tests the event and does not block.
				cxEvent.Reset();

				if (null != PreAcquire)
				{
					PreAcquire();
				}

				if (cxEvent.WaitOne(0))
				{
					return;
				}

				StartSpectraAcq(m_spectraCount);
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Error 12");
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				CancelAcq();
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Error 14");
			}
		}

		private void buttonSpectraArray_Click (object sender, EventArgs e)
		{
			try
			{
				if (arrayForm == null)
				{
					// The array form is built once and reused until it closes. TTM creation is
					// switched off and hidden for SNOM.
					arrayForm = new AnalysisStudio.UtilityArray(this);
					arrayForm.Text = "Point-Spectra Array";
					System.ComponentModel.ComponentResourceManager resources =
						new System.ComponentModel.ComponentResourceManager(typeof(AnalysisStudio.SNOM.ControlPanelSNOM));
					arrayForm.scanToolStripButton.Image = ((System.Drawing.Image)
						(resources.GetObject("buttonSpectraArray.Image")));
					arrayForm.LoadRTManager(rtDirector);
					arrayForm.FormClosing += new FormClosingEventHandler(arrayForm_FormClosing);

					// no TTM creation in SNOM mode
					arrayForm.m_chkCreateTTM.Checked = false;
					arrayForm.parameterCreateTTM.Visible = false;
				}

				// The button stays disabled until arrayForm_FormClosing enables it again.
				arrayForm.Show(this);
				buttonSpectraArray.Enabled = false;
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Error 15");
			}
		}

        private void buttonSweep_Click(object sender, EventArgs e)
        {
            try
            {
                cxEvent.Reset();
                StartAcqSingle();
            }
            catch (Exception exObj)
            {
                Program.ShowErrorMessage(exObj, "Acquisition Error");
            }
        }

        private void buttonContinuous_Click(object sender, EventArgs e)
        {
            try
            {
                cxEvent.Reset();
                // A continuous run clears earlier data first; a single sweep does not.
                ClearData();
                StartAcqContinuous();
            }
            catch (Exception exObj)
            {
                Program.ShowErrorMessage(exObj, "Acquisition Error");
            }
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            try
            {
                CancelAcq();
            }
            catch (Exception exObj)
            {
                Program.ShowErrorMessage(exObj, "Acquisition Error");
            }
        }

        private void buttonCapture_Click(object sender, EventArgs e)
        {
            try
            {
                CaptureData();
            }
            catch (Exception exObj)
            {
                Program.ShowErrorMessage(exObj, "Capture Error");
            }
        }

        private void buttonStartLaser_Click(object sender, EventArgs e)
        {
            try
            {
                // The wavenumber is rounded to 6 decimals and cxEvent is handed to StartIR. The
                // button is enabled again here only if StartIR throws synchronously.
                buttonStartLaser.Enabled = false;
                cxEvent.Reset();
                StartIR(Math.Round(tbWavenumber.ValueCenti, 6), cxEvent, (exObj) =>
                    {
                        if (null != exObj)
                        {
                            Program.ShowErrorMessage(exObj, "Error");
                        }
                    });
            }
            catch (Exception exObj)
            {
                Program.ShowErrorMessage(exObj, "Start Laser Error");
                buttonStartLaser.Enabled = true;
            }
        }

        private void buttonStopLaser_Click(object sender, EventArgs e)
        {
            try
            {
                buttonStopLaser.Enabled = false;
                // The completion callback shows any stop error, then enables the button
                // synchronously on the UI thread. A failure there is captured and rethrown so the
                // inner catch shows it.
                StopIR((exObj) =>
                    {
                        try
                        {
                            if (null != exObj)
                            {
                                Program.ShowErrorMessage(exObj, "Error");
                                exObj = null;
                            }

                            Invoke(new System.Action(() =>
                                {
                                    try
                                    {
                                        buttonStopLaser.Enabled = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        exObj = ex;
                                    }
                                }));

                            if (null != exObj)
                            {
                                throw exObj;
                            }
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "Error");
                        }
                    });
            }
            catch (Exception exObj)
            {
                Program.ShowErrorMessage(exObj, "Stop Laser Error");
                buttonStopLaser.Enabled = true;
            }
        }

        private void btnAlignLaserToProbe_Click(object sender, EventArgs e)
        {
            try
            {
                // Both OAP alignment actuators must exist before the AFM tip wizard is opened.
                if (null == rtDirector.Actuators.OAPX2 || null == rtDirector.Actuators.OAPY2)
                {
                    throw new Exception("System does not define required alignment actuators.");
                }

                AFM.ControlPanelAFM cp = Program.TheMainForm.GetAFMControls();

                if (cp == null)
                {
                    throw new Exception("Unable to obtain probe control object.");
                }

                cp.ShowLoadTipWizard(true);

            }
            catch (Exception exObj)
            {
                Program.ShowErrorMessage(exObj, "Error");
            }
        }


		private void buttonOptimize_Click(object sender, EventArgs e)
		{
			try
			{
				// The acquisition thread is halted before optimizing. A missing optimize config
				// gets SNOM defaults, and missing channels are filled from a fresh default config.
				rtDirector.NanoIR.HaltACQThread();

				// handle the optimize configuration
				NanoIR.OptimizeConfig optimizeConfig = ConfigFile<ConfigFileSNOM>.Config.OptimizeConfig;
				if (optimizeConfig == null)
				{
					optimizeConfig = new NanoIR.OptimizeConfig();
					optimizeConfig.SetSNOMDefaults();
				}
				if (optimizeConfig.channels == null)
				{
					NanoIR.OptimizeConfig defaultConfig = new NanoIR.OptimizeConfig();
					defaultConfig.SetSNOMDefaults();
					optimizeConfig.channels = defaultConfig.channels;
				}

				NanoIR.UtilityIROptimizeWPF optimize = new NanoIR.UtilityIROptimizeWPF(rtDirector, Math.Round(tbWavenumber.ValueCenti, 6), tbLaserPower.Value, tbPolarization.Value, optimizeConfig);
				WindowInteropHelper mod_main = new WindowInteropHelper(optimize);
				mod_main.Owner = Handle;

				// Only an accepted dialog saves the config to the SNOM config file and pushes the
				// chosen power. In every case the wavenumber is then reloaded from the director,
				// and the attenuation and time constant are applied again.
				if (optimize.ShowDialog() == true)
				{
					optimizeConfig = optimize.Config;
					if (optimizeConfig != null)
					{
						ConfigFile<ConfigFileSNOM>.Config.OptimizeConfig = optimizeConfig;
						ConfigFile<ConfigFileSNOM>.Serialize();
					}
					PushIRPower(optimize.PowerValue);
				}

				tbWavenumber.ValueCenti = rtDirector.NanoIR.Wavenumber;
				UpdateWavenumber();
				SetRefArmAtten();
				TimeConstant = TimeConstant;
                Program.TheMainForm.SetIROptimizeOffsetString(rtDirector.Actuators.IRFocusOffsetString);
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Optimize Error");
			}
		}

        private void buttonOptimize2_Click(object sender, EventArgs e)
		{
			try
			{
				// This dialog is disposed by the using block. Unlike buttonOptimize_Click, it
				// saves no config and does not reapply the time constant.
				using (NanoIR.UtilityIROptimize optimize = new NanoIR.UtilityIROptimize(rtDirector, Math.Round(tbWavenumber.ValueCenti, 6), rtDirector.NanoIR.CoaveragesLog2, tbLaserPower.Value, tbPolarization.Value))
				{
					optimize.ShowDialog();
					tbWavenumber.ValueCenti = rtDirector.NanoIR.Wavenumber;
					UpdateWavenumber();
					SetRefArmAtten();
                    Program.TheMainForm.SetIROptimizeOffsetString(rtDirector.Actuators.IRFocusOffsetString);
				}
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj,"Optimize Error");
			}
		}
    }
}
