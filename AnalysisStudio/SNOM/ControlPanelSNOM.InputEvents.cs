/*
 * Event handlers for the s-SNOM control panel. They turn control edits and button presses into
 * calls on rtDirector's SNOM, NanoIR, AFM and Actuators managers, and they mirror NanoIR laser and
 * hardware notifications back into the panel's buttons, indicators and group visibility. Failures
 * are caught in each handler and reported through Program.ShowErrorMessage with a short title.
 * Wavenumber, power and polarization edits all call UpdateWavenumber, and
 * NanoIR_IRLaserWavelengthChanged unhooks tbWavenumber's handler while it writes the laser's value
 * back. Laser start, stop and bandwidth notifications marshal themselves onto the UI thread with
 * Invoke. Chart cursor moves are debounced by 100 ms timers before they set the reference
 * positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;



using Lorvovia;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.Config;
using Lorvovia.IRLaserCtrl;
using System.Collections.Concurrent;

using AnalysisStudio;
using AnalysisStudio.Actuators;
using AnalysisStudio.NanoIR;

namespace AnalysisStudio.SNOM
{
	public partial class ControlPanelSNOM : ControlPanel, IRealtimeComponent, IRegistryPersistence, IArrayController2, ISNOMInterferogramConsumer, ISNOMConsumer, IPointSpectraConsumer, ISNOMBroadbandConsumer
	{
		#region Event Handlers

		private void buttonAlignInterferometer_Click(object sender, EventArgs e)
		{
			try
			{
				// The alignment window is created only on the first click. Later clicks restore it
				// if it is minimized and show it again, so a second copy is never opened while
				// alignForm is set.
				if (alignForm == null)
				{
					alignForm = new UtilityAlignInterferometer(rtDirector, this);
					alignForm.FormClosing += new FormClosingEventHandler(alignForm_FormClosing);
					alignForm.Show(this);
				}
				else
				{
					if (FormWindowState.Minimized == alignForm.WindowState)
						alignForm.WindowState = FormWindowState.Normal;
					alignForm.Show();
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error 18");
			}
		}

		private void buttonTuneInterferometer_Click(object sender, EventArgs e)
		{
			Form msgDlg = null;
			try
			{
				// If imaging is not ready, the click does nothing and shows no message.
				if (!rtDirector.SNOM.IsImagingReady)
				{
					return;
				}

				// msgDlg is captured by the completion callback below, which closes it when tuning
				// ends.
				msgDlg = DisplayActionMessage("Tuning...");
				rtDirector.DoDisableControls(this, true);
				toolStripButtonAbort.Enabled = true;
				buttonCancel.Enabled = true;

				// cxEvent is cleared before the laser is started. It is passed to IRStartLaser and
				// set again on completion or failure.
				cxEvent.Reset();

				UpdateTC();

				ClearData();
				bool biDirectional = controlPanelSettings.SweepBothWays;

				try
				{
					// The callback runs when the laser operation ends. Closing the dialog and the
					// cxEvent/OnAcqComplete cleanup are in separate swallowed try blocks, so one
					// failing does not skip the other or the error report. A null exception or
					// OperationCanceledException ends quietly; any other exception is shown.
					rtDirector.NanoIR.IRStartLaser(cxEvent, (ex) =>
					{
						try
						{
							msgDlg.Close();
						}
						catch { }
						try
						{
							cxEvent.Set();
							OnAcqComplete(null);
						}
						catch { }
						if (ex is OperationCanceledException || null == ex)
						{ }
						else
							Program.ShowErrorMessage(ex, "Error 22");
					});
				}
				catch (Exception ex)
				{
					// If IRStartLaser throws before the callback is reached, the same cleanup runs
					// here, so the dialog is closed and cxEvent is not left reset.
					try
					{
						msgDlg.Close();
					}
					catch { }

					try
					{
						cxEvent.Set();
						OnAcqComplete(null);
					}
					catch { }
					Program.ShowErrorMessage(ex, "Error 22");
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error");
			}
		}

		private void buttonCopyRefLoc_Click(object sender, EventArgs e)
		{
			try
			{
				// Set reference position to current scan position
				tbRefSamplePosX.ValueMicro = rtDirector.AFM.MeterScanXLoc;
				// Both axes are copied in micro units. ReferencePoint is then built from the text
				// boxes rather than from the AFM values, so the point always matches what is
				// displayed, with z fixed at 0.
				tbRefSamplePosY.ValueMicro = rtDirector.AFM.MeterScanYLoc;
				ReferencePoint = new Lorvovia.Plot.PlotVertex((float)tbRefSamplePosX.ValueMicro, (float)tbRefSamplePosY.ValueMicro, 0);
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error 23");
			}
		}

		private void btnZeroLockinPhase_Click(object sender, EventArgs e)
		{
			try
			{
				rtDirector.SNOM.ZeroLockinPhase();

				// After zeroing, the new offset is pulled back into the UI only when per-harmonic
				// editing is enabled and a lock-in exists.
				if (Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileSNOM>.Config.HarmonicEditEnabled)
				{
					if (rtDirector.SNOM.Lockin != null)
					{
						foreach (int id in rtDirector.SNOM.Lockin.GetActiveDemods())
						{
							// Only the first active demodulator whose harmonic equals the panel's
							// Harmonic is used; the break below stops the search after it.
							if (Object.Equals(Harmonic, rtDirector.SNOM.Lockin.GetHarmonic(id)))
							{
								double phaseShift = rtDirector.SNOM.Lockin.GetPhaseOffset(id);
								try
								{
									// poLock is raised while tbPhaseOffset is written and the
									// per-harmonic setting is stored. The finally block clears it
									// even if either step throws.
									poLock = true;
									tbPhaseOffset.Value = phaseShift;
									Settings.SetPhaseOffsetByHarmonic(Harmonic, phaseShift);
								}
								catch (Exception ex)
								{
									Program.ShowErrorMessage(new Exception("Lockin phase offset 'UI' error.", ex), "Error");
								}
								finally { poLock = false; }
								break;
							}
						}
					}
				}
			}
			catch (Exception e1)
			{
				Program.ShowErrorMessage(e1, "Error");
			}
		}

		private void chkAutoZeroLockinPhase_CheckedChanged(object sender, EventArgs e)
		{
			if (isLoading) return;
			try
			{
				ConfigFile<ConfigFileSNOM>.Config.AutoZeroLockinPhase = false;
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error");
			}
		}

		private void tbWavenumber_ValueUpdated()
		{
			if (isLoading || DesignMode)
				return;
			try
			{
				using (new CallbackLock())
				{
					if (!InCallback)
						UpdateWavenumber();
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Set Wavenumber Error");
			}
		}

		/// <summary>
		/// Power edits take the same route as wavenumber edits: UpdateWavenumber is called inside a
		/// CallbackLock, and the call is skipped while InCallback is true.
		/// </summary>
		private void tbLaserPower_ValueUpdated()
		{
			if (isLoading || DesignMode)
				return;
			try
			{
				using (new CallbackLock())
				{
					if (!InCallback)
						UpdateWavenumber();
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Laser Power Error");
			}
		}

		private void cbLaserPowerDiscrete_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (isLoading || DesignMode)
				return;
			try
			{
				// The as-cast yields null when nothing is selected or the item is not a
				// DiscretePower. In that case tbLaserPower is left unchanged; otherwise the item's
				// value is written in hecto units.
				var item = cbLaserPowerDiscrete.SelectedItem as ManagerRealTimeActuators.DiscretePower;
				if (item != null)
					tbLaserPower.ValueHecto = item.Value;
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Discrete Power Error");
			}
		}

		private void tbPolarization_ValueUpdated()
		{
			if (isLoading || DesignMode)
				return;
			try
			{
				using (new CallbackLock())
				{
					if (!InCallback)
						UpdateWavenumber();
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Polarization Error");
			}
		}

		private void cbPolarizationDiscrete_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (isLoading || DesignMode)
				return;
			try
			{
				var item = cbPolarizationDiscrete.SelectedItem as ManagerRealTimeActuators.DiscretePolarization;
				// Like the power list, a selected discrete polarization is copied into
				// tbPolarization; an empty selection changes nothing.
				if (item != null)
					tbPolarization.Value = item.Value;
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Discrete Polarization Error");
			}
		}

		private void cbRefArmAtten_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (isLoading || DesignMode)
				return;
			try
			{
				SetRefArmAtten();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error 24");
			}
		}


		void NanoIR_IRLaserWavelengthChanged(double invCm)
		{
			// A call that arrives while the flag is still set is ignored, which breaks the loop
			// between the laser and the text box.
			if (suppressWavenumberUpdate)
				return;

			// avoid recursion: prevent tbWavenumber.ValueUpdated from calling UpdateWavenumber.
			suppressWavenumberUpdate = true;
			try
			{
				// Besides the flag, the ValueUpdated handler is detached so that setting
				// ValueCenti cannot call UpdateWavenumber. The inner finally re-attaches it even
				// if the assignment throws, and the outer finally then clears the flag.
				tbWavenumber.ValueUpdated -= tbWavenumber_ValueUpdated;
				try
				{
					tbWavenumber.ValueCenti = invCm;
				}
				finally
				{
					tbWavenumber.ValueUpdated += tbWavenumber_ValueUpdated;
				}
			}
			finally
			{
				suppressWavenumberUpdate = false;
			}
		}

		void NanoIR_IRLaserBandwidthChanged(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				// Invoke blocks the calling thread until the same method finishes on the UI
				// thread, so the UI thread always does the work below.
				Invoke((Action)(() => NanoIR_IRLaserBandwidthChanged(sender, e)));
				return;
			}
			SetLaserStatus(rtDirector.NanoIR.IsLaserReady);
			UpdateModeLayout();

			if (rtDirector.Actuators.ReferenceMirrorMotorManager != null)
			{
				// A narrowband laser puts the reference mirror motor in Fine mode, otherwise in
				// Coarse mode. The step is skipped when no reference mirror motor manager exists.
				ReferenceMirrorMotorScale refMirrorMode = rtDirector.SNOM.IsNarrowband ? ReferenceMirrorMotorScale.Fine : ReferenceMirrorMotorScale.Coarse;
				rtDirector.Actuators.ReferenceMirrorMotorManager.SetMode(refMirrorMode, cxEvent);
			}
		}

		void NanoIR_IRLaserStopped()
		{
			if (InvokeRequired)
			{
				Invoke((Action)(NanoIR_IRLaserStopped));
				return;
			}
			// Layout is suspended while the Start and Stop buttons are swapped. PerformLayout then
			// forces the toolstrip to lay out again once with the new visibility.
			clickToolStrip1.SuspendLayout();
			try
			{
				// Start is only enabled again when the laser is ready and its startup has
				// completed.
				buttonStartLaser.Enabled = IsLaserReady && rtDirector.NanoIR.IsIRLaserStartupComplete;
				buttonStartLaser.Visible = true;
				buttonStopLaser.Visible = false;
			}
			finally
			{
				clickToolStrip1.ResumeLayout();
				clickToolStrip1.PerformLayout();
			}
			StopSignalMeter();
			EnableLaserIndicator(false);
		}

		void NanoIR_IRLaserStarted()
		{
			if (InvokeRequired)
			{
				Invoke((Action)(NanoIR_IRLaserStarted));
				return;
			}
			clickToolStrip1.SuspendLayout();
			try
			{
				buttonStartLaser.Visible = false;
				buttonStopLaser.Visible = true;
			}
			finally
			{
				clickToolStrip1.ResumeLayout();
				clickToolStrip1.PerformLayout();
			}
			EnableLaserIndicator(true);

			// The signal meter is started only while the panel is visible; stopping the laser
			// always stops it.
			if (Visible)
				StartSignalMeter();
		}

		void NanoIR_LaserReady(object sender, IRLaserStartupEventArgs e)
		{
			// Statuses other than Ready, WarmingUp and Failed are ignored.
			if (e.Status == IRLaserStartupEventArgs.StartupStatus.Ready)
			{
				SetLaserStatus(true);
			}
			else if (e.Status == IRLaserStartupEventArgs.StartupStatus.WarmingUp)
				SetLaserWarning("IR Laser Warming Up");
			else if (e.Status == IRLaserStartupEventArgs.StartupStatus.Failed)
				SetLaserError("IR Laser Error");
			else
			{ }
		}

		void NanoIR_IRLaserErrorDetected(object sender, EventArgs e)
		{
			// Any laser error detected by NanoIR cancels the running acquisition.
			CancelAcq();
		}

		void NanoIR_UpdateHardware()
		{
			UpdateWavenumber();
		}

		void NanoIR_InitializeHardware()
		{
			// During hardware initialization the alignment laser is turned off and the IR laser is
			// stopped before the panel is configured.
			rtDirector.NanoIR.TurnOffAlignmentLaser(null, null);
			rtDirector.NanoIR.IRStopLaser(false);

			flowLayoutPanel1.SuspendLayout();
			try
			{
				// The power row is shown if the laser supports an IR power parameter or a
				// wire-grid polarizer is enabled.
				bool hasLaserPower = rtDirector.NanoIR.IRLaser.SupportsParameter(Parameter.PowerIR) || rtDirector.Actuators.IsWireGridPolarizerEnabled;
				bool hasDiscretePower = rtDirector.Actuators.IRMeshAttenuatorEnabled;
				bool hasRefArmAttenuator = rtDirector.SNOM.HardwareInterface.HasRefArmAttenuator;

				paramLaserPower.Visible = hasLaserPower;
				paramLaserPowerDiscrete.Visible = hasDiscretePower;
				paramRefArmAtten.Visible = hasRefArmAttenuator;

				gbPower.Visible = hasLaserPower | hasDiscretePower | hasRefArmAttenuator;
				// The group height is 18 plus 22 per visible row. With all three rows it is 18 +
				// 66 = 84; with one row it is 40. With no rows the group is hidden by the line
				// above.
				gbPower.MaximumSize = new Size(gbPower.MaximumSize.Width, 18 + 22 * (Convert.ToInt32(hasLaserPower) + Convert.ToInt32(hasDiscretePower) + Convert.ToInt32(hasRefArmAttenuator)));

				// The lists are rebuilt after visibility is set. UpdateWavenumber runs last, after
				// layout resumes, so the hardware receives the current values.
				BuildDiscretePowerList();
				NotifyRotaryPolarizerEnableChanged();
				BuildDiscretePolarizationList();
				BuildRefArmAttenuatorList();

				UpdateRefMirrorActuatorParams();
			}
			finally
			{
				flowLayoutPanel1.ResumeLayout(true);
			}
			UpdateWavenumber();
		}

		void NanoIR_DeinitializeHardware()
		{
		}

		void SNOM_BroadbandReferenceChanged(ManagerRealTimeSNOM.BroadbandReferenceInterferogram obj)
		{
			try
			{
				UpdateReferenceControls();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Broadband Reference Error");
			}
		}

		#endregion

		private void tbSpectrumCount_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digits, '.', and backspace (0x8) are accepted from the keyboard; every other
			// key is swallowed. A '.' makes the int parse below fail.
			if (!Char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != 0x8) //Add backspace
				e.Handled = true;
		}

		private void tbSpectrumCount_TextChanged(object sender, EventArgs e)
		{
			int count = 0;
			// Text that does not parse, such as "", "2.5" or pasted letters, falls back to 1. The
			// label then reads "spectrum".
			try { count = Int32.Parse(tbSpectrumCount.Text); }
			catch { count = 1; }
			lblSpectrumCount.Text = count <= 1 ? "spectrum" : "spectra";
			// The width is 7 px per character, clamped to 10–100. For example, "12" gives 14, an
			// empty box gives 10, and 15 or more characters give 100.
			int width = Math.Min(100, Math.Max(10, tbSpectrumCount.Text.Length * 7));
			tbSpectrumCount.Size = new Size(width, tbSpectrumCount.Height);
			tbSpectrumCount.ScrollToCaret();
			// A typed "0" shows "spectrum" but is stored as 1, so the stored count is never below
			// 1.
			m_spectraCount = Math.Max(1, count);
		}

		private void ConfigFileIR6455_MeshAttenuatorDescriptorChanged()
		{
			BuildDiscretePowerList();
		}

		private void tbSpectraAverages_ValueUpdated()
		{
			try
			{
				// The value is rounded to the nearest integer and clamped to at least 1. For
				// example, 2.6 becomes 3 and 0.4 becomes 1. Math.Round rounds halves to even, so
				// 2.5 becomes 2.
				Averages = Convert.ToInt32(Math.Max(1, Math.Round(tbSpectraAverages.Value)));
				tbSpectraAverages.Value = Averages; // Show how number was interpreted; Value is double
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error");
			}
		}

		private void statusTimer_Tick(object sender, EventArgs e)
		{
			// While the laser is on, each tick flips the LED, making it blink. When the laser is
			// off it stays dark.
			ledLaser.Enabled = rtDirector.NanoIR.IRLaserOn ? !ledLaser.Enabled : false;
		}

		private void ConfigFileDataChannels_DataChannelsChanged()
		{
			try
			{
				// The lock-in is reconnected only in SNOM acquisition mode. The lock-in group is
				// shown whenever a lock-in object exists, whatever the mode.
				if (DirectorOfRealtimeManagement.AcqMode.SNOM == rtDirector.AcquisitionMode)
					rtDirector.SNOM.LockinConnect();
				gbLockin.Visible = (null != rtDirector.SNOM.Lockin);
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "s-SNOM Data Channels Error");
			}
		}

		private void cursorPrimary_AfterMove(object sender, NationalInstruments.UI.AfterMoveXYCursorEventArgs e)
		{
			// Each move restarts a 100 ms timer, so the reference is updated only after the cursor
			// has rested. The timer is skipped entirely if it was never created.
			if (timerPrimaryCursor != null)
			{
				timerPrimaryCursor.Stop();
				timerPrimaryCursor.Interval = 100;
				timerPrimaryCursor.Start();
			}
		}

		private void cursorInterleave_AfterMove(object sender, NationalInstruments.UI.AfterMoveXYCursorEventArgs e)
		{
			if (timerInterleaveCursor != null)
			{
				timerInterleaveCursor.Stop();
				timerInterleaveCursor.Interval = 100;
				timerInterleaveCursor.Start();
			}
		}

		private void timerPrimaryCursor_Tick(object sender, EventArgs e)
		{
			// The timer is stopped first so the tick acts once per pause, using the cursor's final
			// position.
			timerPrimaryCursor.Stop();
			ReferencePrimary = cursorPrimary.XPosition;
		}

		private void timerInterleaveCursor_Tick(object sender, EventArgs e)
		{
			timerInterleaveCursor.Stop();
			ReferenceInterleave = cursorInterleave.XPosition;
		}

		private void tbHarmonic_ValueUpdated()
		{
			if (isLoading || DesignMode)
				return;
			try
			{
				// The harmonic is rounded to an integer. When per-harmonic editing is enabled, the
				// phase offset box is reloaded with the offset stored for the new harmonic.
				Harmonic = (int)Math.Round(tbHarmonic.Value);

				if (ConfigFile<ConfigFileSNOM>.Config.HarmonicEditEnabled)
				{
					tbPhaseOffset.Value = GetLockinPhaseOffset(Harmonic);
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Lockin Error");
			}
		}

		private void tbTimeConstant_ValueUpdated()
		{
			if (isLoading || DesignMode)
				return;
			try
			{
				TimeConstant = tbTimeConstant.Value;
				// Listeners, if any, receive the same value that was stored in TimeConstant.
				TimeConstantUpdated?.Invoke(tbTimeConstant.Value);
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Lockin Error");
			}
		}

		private void tbPhaseOffset_ValueUpdated()
		{
			if (isLoading || DesignMode)
				return;
			try
			{
				if (ConfigFile<ConfigFileSNOM>.Config.HarmonicEditEnabled)
				{
					// Offsets are saved per harmonic only when harmonic editing is enabled;
					// otherwise the edit is not stored here.
					SetLockinPhaseOffset(Harmonic, tbPhaseOffset.Value);
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Phase Offset Error");
			}
		}

		private void tbReferencePos_ValueUpdated()
		{
			if (isLoading || DesignMode)
				return;
			if (!rtDirector.SNOM.IsImagingReady)
				return;
			try
			{
				double primaryCursor = tbReferencePos.Value;
				IActuator refMirror = rtDirector.Actuators.ReferenceMirrorMotorManager;
				if (refMirror != null)
				{
					// The typed position is taken to be in the unit prefix of the mirror's
					// RangeMin and is converted to base units. Without a mirror manager the value
					// is used as typed.
					primaryCursor = DataValue.Convert(primaryCursor, refMirror.RangeMin.Prefix, Prefix.None);
				}
				ReferencePrimary = primaryCursor;
				// The sample reference point is refreshed from the X/Y boxes whenever the primary
				// reference position changes.
				ReferencePoint = new Lorvovia.Plot.PlotVertex((float)tbRefSamplePosX.ValueMicro, (float)tbRefSamplePosY.ValueMicro, 0);
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "s-SNOM Error");
			}
		}

		private void tbReferenceInterleavePos_ValueUpdated()
		{
			if (isLoading || DesignMode)
				return;
			if (!rtDirector.SNOM.IsImagingReady)
				return;
			try
			{
				double interleaveCursor = tbReferenceInterleavePos.Value;
				IActuator refMirror = rtDirector.Actuators.ReferenceMirrorMotorManager;
				if (refMirror != null)
				{
					interleaveCursor = DataValue.Convert(interleaveCursor, refMirror.RangeMin.Prefix, Prefix.None);
				}
				ReferenceInterleave = interleaveCursor;
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "s-SNOM Error");
			}
		}

		private void buttonMeterReset_Click(object sender, EventArgs e)
		{
			try
			{
				signalMeter.Reset();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Meter Error");
			}
		}

		private void buttonIRFocusUp_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				// The focus moves while the button is held down; losing mouse capture, as on
				// release, stops it below.
				rtDirector.Actuators.IROAPFocusMoveForward();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "IR Focus Error");
			}
		}

		private void buttonIRFocusUp_MouseCaptureChanged(object sender, EventArgs e)
		{
			try
			{
				rtDirector.Actuators.IROAPFocusStop();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "IR Focus Error");
			}
		}

		private void buttonIRFocusDn_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				rtDirector.Actuators.IROAPFocusMoveBackward();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "IR Focus Error");
			}
		}

		private void buttonIRFocusDn_MouseCaptureChanged(object sender, EventArgs e)
		{
			try
			{
				rtDirector.Actuators.IROAPFocusStop();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "IR Focus Error");
			}
		}

		private void buttonLoadReference_Click(object sender, EventArgs e)
		{
			try
			{
				rtDirector.SNOM.SelectBroadbandReference();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error");
			}
		}

		private void buttonClearReference_Click(object sender, EventArgs e)
		{
			try
			{
				rtDirector.SNOM.BroadbandReference = null;
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error");
			}
		}

		private void buttonShowReference_Click(object sender, EventArgs e)
		{
			try
			{
				throw new NotSupportedException();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error");
			}
		}

		private void SignalRange_ValueUpdated()
		{
			signalMeter.Minimum = 0;
			// The meter scale is reset to run from zero up to the configured signal range.
			signalMeter.Maximum = this.controlPanelSettings.SignalRange.Value;
		}

		private void SignalComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The previous channel is disposed before the new one is created. A disabled channel
			// leaves signalChannel null.
			IDisposable disp = signalChannel as IDisposable;
			signalChannel = null;
			if (null != disp)
			{
				disp.Dispose();
			}
			DataChannel chan = controlPanelSettings.SignalChannel;
			if (!chan.IsDisabled)
			{
				signalChannel = chan.CreateChannel();

				// ZI and compound channels need Subscribe after creation.
				ZIChannel zi = signalChannel as ZIChannel;
				if (null != zi)
				{
					zi.Subscribe();
				}
				CompoundChannel cc = signalChannel as CompoundChannel;
				if (null != cc)
				{
					cc.Subscribe();
				}
			}
		}

		private void controlPanelSettings_InterferogramChannelsChanged(IEnumerable<DataChannel> ch)
		{
			try
			{
				// Changes to the interferogram channels and to automatic reference acquisition
				// both refresh the reference controls.
				UpdateReferenceControls();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Reference Settings Error");
			}
		}

		private void controlPanelSettings_AutoRefAcquireEnabledChanged(bool obj)
		{
			try
			{
				UpdateReferenceControls();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Reference Settings Error");
			}
		}

		private void controlPanelSettings_DataRateChanged()
		{
			try
			{
				// A new data rate triggers UpdateTC, as tuning also does before it starts.
				UpdateTC();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Data Rate Error");
			}
		}
	}
}
