/*
 * Handles the buttons of an IR beam optimization dialog. Calibrate prepares the dialog and
 * instruments on the UI thread: it sets the mirrors, focus, laser tuning and co-averager. It then
 * hands off to a thread-pool worker, which waits for the mirrors and the laser start, then either
 * arms the co-averager or acquires point by point. The worker and the UI share m_cancelEvent,
 * CancelWasPressed and m_curPt. Other handlers edit the list of IRLaserOffset points (at most one
 * added per wavenumber), run auto-optimization over that list, write the mirror calibration table,
 * or close the dialog.
 */
using Lorvovia;
using Lorvovia.AXD;
using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Stage;
using AnalysisStudio;
using AnalysisStudio.Controls;
using Aerotech.Common;
using Aerotech.Ensemble;
using Lorvovia.Exceptions;
using Lorvovia.Logger;
using NationalInstruments.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lorvovia.Utilities;

namespace AnalysisStudio.NanoIR
{
	public partial class UtilityIROptimize : Form, IRegistryPersistence
	{
		private void m_btnCalibrate_Click(object sender, EventArgs e)
		{
			// Re-enters on the UI thread when raised from another thread, because the whole setup
			// below reads and changes controls.
			if (this.InvokeRequired) { this.Invoke(new Action<object, EventArgs>(m_btnCalibrate_Click), new object[] { sender, e }); return; }

			// Resets the point counters so the raster starts from its first point; the worker's
			// loop runs until m_curPt reaches Resolution squared.
			m_index = 0;
			m_curPt = 0;
			m_rowCount = 0.0;
			m_map.InputEnabled = false;
			CancelWasPressed = false;
			DisableACQControls();
			scanComplete.Reset();
			ClearCachedData();

			try
			{
				// An empty channel list aborts before any hardware is touched, and the outer catch
				// then re-enables the controls and map input.
				if (0 >= m_cbOptimizeChannels.Items.Count)
					throw new Exception("No data channels are specified.");

				m_rtDirector.NanoIR.WaitForABA_IdleAndTimeSlot();

				m_rtmActuators.IRSetRotaryPolarizer(m_tbPolarization.Value,m_tbLaserPower.ValueHecto,Wavenumber);

				// if M13-M14, look up nominal value, otherwise assume zero
				switch (CurSteeringSet)
				{
					case ConfigFileIR6455.SteeringSet.M13M14:
						m_xZero = m_rtmNanoIR.IRLaser.LaserCtrl.CalFile.Value(
							ConfigFileMirrorCalibration.TableColumn.t3VnomM13,
							Wavenumber);
						m_yZero = m_rtmNanoIR.IRLaser.LaserCtrl.CalFile.Value(
							ConfigFileMirrorCalibration.TableColumn.t3VnomM14,
							Wavenumber);
						break;
					case ConfigFileIR6455.SteeringSet.M20M30:
						m_xZero = m_rtmNanoIR.IRLaser.LaserCtrl.CalFile.Value(
							ConfigFileMirrorCalibration.TableColumn.t3VnomM20,
							Wavenumber);
						m_yZero = m_rtmNanoIR.IRLaser.LaserCtrl.CalFile.Value(
							ConfigFileMirrorCalibration.TableColumn.t3VnomM30,
							Wavenumber);
						break;
					case ConfigFileIR6455.SteeringSet.OAPXY:
						m_xZero = m_rtmActuators.IRGetOAPXNominalVolts();
						m_yZero = m_rtmActuators.IRGetOAPYNominalVolts();
						break;
					default: 
						m_xZero = 0.0;
						m_yZero = 0.0;
						break;
				}

				// set focus and deflect
				var sv = m_rtmNanoIR.IRLaser.LaserCtrl.Focus;
				m_rtmNanoIR.IRLaser.LaserCtrl.Focus = (m_rbtnDeflection.Checked)
					? IRLaserCtrl.FocusLocation.Deflect
					: IRLaserCtrl.FocusLocation.OAPZ;

				// M40 is set to match whichever focus location the radio button just selected.
				m_rtmActuators.IRSetM40(m_rtmNanoIR.IRLaser.LaserCtrl.Focus);

				// With the laser kept on, the co-averager is disarmed and flushed so this scan
				// starts from an empty co-averager; otherwise the laser is stopped and restarted
				// further down.
				if (KeepIRLaserOn)
				{
					m_rtmNanoIR.IR6455.DisarmCoAverager();
					m_rtmNanoIR.IR6455.FlushCoAverager();
				}
				else
					m_rtmNanoIR.IRStopLaser(true);

				// get optimal x and y location
				if (Lorvovia.Config.ConfigFileIR6455.SteeringSet.OAPXY == CurSteeringSet)
				{
					// For OAP XY steering, the raster centre is pulled inward so that centre plus
					// or minus half the range stays inside the OAP limits. For example, OptimalX
					// 10, range 40 and OAPXMin 0 give 10 - 20 = -10, so rX becomes 20. If the
					// range is wider than max minus min, the max check runs last and wins.
					double rX = OptimalX;
					double rY = OptimalY;
					double rangeXum = RangeXUm;
					double rangeYum = RangeYUm;

					if ((rX - (rangeXum / 2.0)) < OAPXMin)
						rX = OAPXMin + (rangeXum / 2.0);
					if ((rX + (rangeXum / 2.0)) > OAPXMax)
						rX = OAPXMax - (rangeXum / 2.0);
					if ((rY - (rangeYum / 2.0)) < OAPYMin)
						rY = OAPYMin + (rangeYum / 2.0);
					if ((rY + (rangeYum / 2.0)) > OAPYMax)
						rY = OAPYMax - (rangeYum / 2.0);

					m_xOptimal = rX;
					m_yOptimal = rY;
				}

				// The raster begins at m_xStart and m_yStart as they stand after the map and zoom
				// are rebuilt.
				CreateMap();
				UpdateZoom();

				m_curX = m_xStart;
				m_curY = m_yStart;

				if (!m_quiet)
				{
					m_map.InputEnabled = false;
					CancelWasPressed = false;
					DisableACQControls();
					UpdateProgressBar();
				}

				if (UseAlignLaser)
				{
					m_rtDirector.NanoIR.TurnOnAlignmentLaser();
				}
				else
				{
					m_rtDirector.NanoIR.IRSetLaserPower(m_tbLaserPower.ValueHecto, Wavenumber);
				}

				// Mirrors outside the active steering set are parked at 0. The default case drives
				// every mirror to its wavenumber-dependent value, first waiting up to 1 s for any
				// earlier motion, and moves the OAP axes only when they exist.
				switch (CurSteeringSet)
				{
					case ConfigFileIR6455.SteeringSet.M13M14:
						MoveM20(0.0);           // (this SteeringSet doesn't use M20
						MoveM30(0.0);           // or M30, see UtilityRings20062020)
						MoveOAPX(0.0);          // Raster later w/ optimal X,Y
						MoveOAPY(0.0);
						break;
					case ConfigFileIR6455.SteeringSet.M20M30:
						MoveM13(0.0);           // (this SteeringSet doesn't use M13
						MoveM14(0.0);           // or M14, see UtilityRings20062020)
						MoveOAPX(0.0);		    // Raster later w/ optimal X,Y
						MoveOAPY(0.0);
						break;
					case ConfigFileIR6455.SteeringSet.OAPXY:
						MoveM13(0.0);           // Not used in this SteeringSet
						MoveM14(0.0);           // Not used in this SteeringSet
						MoveM20(0.0);           // Not used in this SteeringSet
						MoveM30(0.0);           // Not used in this SteeringSet
						break;
					default:
						// move to 'scan' position
						m_rtmActuators.IRWaitForM13(TimeSpan.FromSeconds(1.0));
						m_rtmActuators.IRSetM13(m_rtmNanoIR.IRLaser.LaserCtrl.GetM13Value(Wavenumber));
						m_rtmActuators.IRWaitForM14(TimeSpan.FromSeconds(1.0));
						m_rtmActuators.IRSetM14(m_rtmNanoIR.IRLaser.LaserCtrl.GetM14Value(Wavenumber));
						m_rtmActuators.IRWaitForM20(TimeSpan.FromSeconds(1.0));
						m_rtmActuators.IRSetM20(m_rtmNanoIR.IRLaser.LaserCtrl.GetM20Value(Wavenumber));
						m_rtmActuators.IRWaitForM30(TimeSpan.FromSeconds(1.0));
						m_rtmActuators.IRSetM30(m_rtmNanoIR.IRLaser.LaserCtrl.GetM30Value(Wavenumber));

						if (m_rtmActuators.IRHasOAPX)
						{
							m_rtmActuators.IRWaitForOAPX(TimeSpan.FromSeconds(1.0));
							m_rtmActuators.IRSetOAPX(m_rtmActuators.IRGetOAPXNominalVolts() + m_rtmNanoIR.IRLaser.LaserCtrl.GetOAPXFocusOffset(Wavenumber));
						}

						if (m_rtmActuators.IRHasOAPY)
						{
							m_rtmActuators.IRWaitForOAPY(TimeSpan.FromSeconds(1.0));
							m_rtmActuators.IRSetOAPY(m_rtmActuators.IRGetOAPYNominalVolts() + m_rtmNanoIR.IRLaser.LaserCtrl.GetOAPYFocusOffset(Wavenumber));
						}
						break;
				}

				// move to current x,y position
				MoveMirror(SteeringAxis.X, m_curX);
				MoveMirror(SteeringAxis.Y, m_curY);

				m_rtmActuators.StartSetupTimer();

				// tuneComplete is set at once for the alignment laser; otherwise the SetWavelength
				// callback sets it. The focus moves are issued while tuning runs, and the wait
				// uses the controller's DefaultTimeout, passing false to VerifyLaser on timeout.
				ManualResetEvent tuneComplete = new ManualResetEvent(false);
				if (UseAlignLaser)
				{
					tuneComplete.Set();
				}
				else
				{
					m_rtmNanoIR.IRLaser.SetParameter(Lorvovia.IRLaserCtrl.Parameter.DGMode, m_rtmNanoIR.IR6455Config.DGMode);
					m_rtmNanoIR.IRLaser.SetWavelength(Wavenumber, (wn, ex) =>
					{
						tuneComplete.Set();
						ManagerRealTimeNanoIR.VerifyLaser(ex, "SetWavelength", m_rtmNanoIR.IRLaser.LaserCtrl);
					});
				}

				m_rtmActuators.IRFocusAdjustPosition(m_rtmActuators.GetFocusValue(Wavenumber));
				m_rtmActuators.IROAPFocusAdjustPosition(m_rtmActuators.GetFocusValue(Wavenumber));

				ManagerRealTimeNanoIR.VerifyLaser(tuneComplete.WaitOne(m_rtmNanoIR.IRLaser.LaserCtrl.DefaultTimeout),"SetWavelength - timeout",m_rtmNanoIR.IRLaser.LaserCtrl);

				// wait for everything to be in positon
				m_rtmActuators.IRWaitForAllMotors(TimeSpan.FromSeconds(20.0));

				// allow system to settle
				Thread.Sleep((int)m_rtmNanoIR.IR6455Config.SettleTime);

				// The co-averager is used only for OptimizeChannelDefinition channels; any other
				// channel is sampled point by point in the worker.
				bool useCoaverager = SelectedChannel is OptimizeChannelDefinition;

				if (useCoaverager)
				{
					// The Power radio button selects background collection. The co-averager
					// trigger is enabled only when background collection is on and Trig2 laser
					// pulses are enabled.
					m_rtmNanoIR.IRCollectingBackground = m_rbtnPower.Checked;
					m_rtmNanoIR.HRCoAvgTrigEnabled = m_rtmNanoIR.IRCollectingBackground && m_rtmNanoIR.IR6455Config.Trig2LaserPulseEnabled;
					m_rtmNanoIR.IRCoAverageStartACQThread();
					// With a Trig2 pulse source the trigger is Trig2 while collecting background
					// and Trig2Invert otherwise; any other source uses External.
					var trig = (m_rtDirector.NanoIR.IR6455Config.LaserPulseSource == ConfigFileIR6455.LaserPulse.Trig2)
						? (m_rtDirector.NanoIR.IRCollectingBackground
							? CoAvgTrigger.Trig2
							: CoAvgTrigger.Trig2Invert)
						: CoAvgTrigger.External;
					var ov = m_cbOversample.SelectedIndex;
					m_rtmNanoIR.IRConfigureHSCoAvg(ConfigFileIR6455.Config.HSSampleRate, ov, CoAvgReArm.Manual, trig, ConfigFileIR6455.Config.Delay);
				}

				m_rtmNanoIR.IRFocusLaser = true;

				m_rtmNanoIR.IR6455.setMode(Lorvovia.Ir6455Usb.Mode.ContnousSampling);

				// start laser
				ManualResetEvent laserStartComplete = new ManualResetEvent(false);
				if (!UseAlignLaser)
				{
					m_rtmNanoIR.IRStartLaser(m_cancelEvent, delegate (Exception ex)
					{
						try
						{
							if (null != ex)
							{
								m_cancelEvent.Set();
								throw ex;
							}
						}
						catch (Exception eee)
						{
							Program.ShowErrorMessage(eee, "Laser Start Error");
						}
						finally
						{
							laserStartComplete.Set();
						}
					});
				}
				else
				{
					laserStartComplete.Set();
				}

				// A false return from QueueUserWorkItem becomes an exception, which the outer
				// catch handles by restoring the controls.
				if (!ThreadPool.QueueUserWorkItem(delegate (object _)
				{
					try
					{
						WaitMirrorStopped(SteeringAxis.X, TimeSpan.FromSeconds(20.0), m_cancelEvent);
						WaitMirrorStopped(SteeringAxis.Y, TimeSpan.FromSeconds(20.0), m_cancelEvent);
						// For MOVETIP steering the force is reset after the mirrors stop, and the
						// worker waits for either the reset callback or cancellation.
						if (!CancelWasPressed && Lorvovia.Config.ConfigFileIR6455.SteeringSet.MOVETIP == CurSteeringSet)
						{
							ManualResetEvent complete = new ManualResetEvent(false);
							ResetForce(m_cancelEvent, delegate (bool bOk) {
								complete.Set();
							});
							WaitHandle.WaitAny(new WaitHandle[2] { complete, m_cancelEvent });
						}
						if (!UseAlignLaser)
						{
							// startTime is a deadline three minutes ahead. The first loop polls
							// until the laser reports on, a cancel occurs or a stop is requested.
							// The second loop waits for the start callback. Passing the deadline
							// sets cancel and throws TimeoutException into the worker's catch.
							DateTime startTime = DateTime.Now + TimeSpan.FromMinutes(3.0);
							while (DateTime.Now < startTime &&
								!m_rtmNanoIR.IRLaserOn &&
								!m_cancelEvent.WaitOne(0) &&
								!m_rtmNanoIR.LaserStopRequested.WaitOne(TimeSpan.FromMilliseconds(M20M30_MaxZoomUm)));
							while (DateTime.Now < startTime &&
								!laserStartComplete.WaitOne(0) &&
								!m_cancelEvent.WaitOne(TimeSpan.FromMilliseconds(M20M30_MaxZoomUm)));
							if (DateTime.Now > startTime)
							{
								m_cancelEvent.Set();
								throw new System.TimeoutException();
							}
							// cancel was pressed? laser isn't on? Then get out of here.
							if (CancelWasPressed || !m_rtmNanoIR.IRLaserOn)
								return;
							// Only a CW laser with a lock-in and the auto-zero setting gets its
							// lock-in phase zeroed before acquisition.
							if (IsLaserCW && (null != m_rtDirector.SNOM.Lockin) && ConfigFileSNOM.Config.AutoZeroLockinPhase)
							{
								m_rtDirector.SNOM.ZeroLockinPhase();
							}
						}
						if (CancelWasPressed)
							return;

						// The co-averager path waits without timeout for the emit change, then for
						// the settle time. A cancel during that settle time returns without
						// arming.
						if (useCoaverager && m_rtmNanoIR.IRLaserEmitChangeComplete.WaitOne())
						{
							if (m_cancelEvent.WaitOne(TimeSpan.FromMilliseconds(ConfigFileIR6455.Config.SettleTime)))
								return;
							m_rtmNanoIR.IR6455.ArmCoAverager();
						}
						else
						{
							// Point-by-point acquisition runs Resolution squared iterations: for
							// example, Resolution 20 gives 400 points, unless cancel stops the
							// loop earlier.
							var points = (Resolution * Resolution);
							while (!CancelWasPressed && (m_curPt < points))
							{
								AcquireDataChannelIterate();
							}
						}
					}
					// catch exceptions: reset button ticking back on, etc. This insures the state is OK, and they can try again.
					catch (Exception eee)
					{
						// Worker failures reset the progress bar, set CancelWasPressed and
						// re-enable both scan buttons on the UI thread. An error inside that
						// invoke is kept in iiex and reported after the main error.
						Exception iiex = null;

						this.Invoke(new System.Action(() =>
						{
							try
							{
								m_progressBar.Value = m_progressBar.Minimum;
								m_progressBar.Message = String.Empty;
								CancelWasPressed = true;
								m_btnCalibrate.Enabled = true;
								m_btnAutoScan.Enabled = true;
							}
							catch (Exception iee)
							{
								iiex = iee;
							}
						}));
						Program.ShowErrorMessage(eee, "Error");
						if (null != iiex)
							Program.ShowErrorMessage(iiex, "Inner Error");
					}// </catch>
				})) throw new Exception("Insufficient system resources.");
			}
			catch (Exception eee)
			{
				// Setup failures raised on the UI thread restore the acquisition controls and map
				// input that were disabled at the start.
				EnableACQControls();
				m_map.InputEnabled = true;
				Program.ShowErrorMessage(eee, "Error");
			}
		}

		/// <summary>
		/// Runs auto-optimization synchronously on the UI thread, one point after another, and
		/// stops after the current point once cancel is pressed.
		/// </summary>
		private void m_btnAutoScan_Click(object sender, EventArgs e)
		{
			CancelWasPressed = false;
			DisableACQControls();
			m_map.InputEnabled = false;

			// The selection is saved here because ClearSelected below wipes it, and it is restored
			// once the loop ends.
			var selectedIndicies = new List<int>();
			foreach (int i in m_lbOptimizationPoints.SelectedIndices)
			{
				selectedIndicies.Add(i);
			}

			List<IRLaserOffset> offsets = new List<IRLaserOffset>();
			if (m_lbOptimizationPoints.Items.Count == 0)
				m_btnAdd_Click(null, null);
			if (m_lbOptimizationPoints.SelectedIndices.Count > 0)
			{
				foreach (int index in m_lbOptimizationPoints.SelectedIndices)
					offsets.Add((IRLaserOffset)m_lbOptimizationPoints.Items[index]);
			}
			else
			{
				foreach (IRLaserOffset obj in m_lbOptimizationPoints.Items)
					offsets.Add(obj);
			}

			m_lbOptimizationPoints.ClearSelected();

			m_progressBar.Value = m_progressBar.Minimum;
			m_progressBar.Message = "Auto-optimizing " + offsets[0].Wavenumber + "cm⁻¹...";
			var completed = new List<IRLaserOffset>();
			foreach (var offset in offsets)
			{
				// Progress is the fraction of points completed so far: with 4 points and 2
				// completed, the bar sits halfway between Minimum and Maximum.
				m_progressBar.Value = m_progressBar.Minimum +
					(int)((m_progressBar.Maximum - m_progressBar.Minimum) * (completed.Count / (double)offsets.Count));
				m_progressBar.Message = "Auto-optimizing " + offset.Wavenumber + " cm⁻¹...";
				// Points whose optimization returns false stay out of completed, and the list of
				// completed points is passed along with each call.
				if (this.AutoOptimizeOnePoint(offset, null, completed)) completed.Add(offset);
				if (CancelWasPressed) break;
			}

			m_lbOptimizationPoints.ClearSelected();
			foreach (var i in selectedIndicies)
			{
				m_lbOptimizationPoints.SetSelected(i, true);
			}

			EnableACQControls();
			m_map.InputEnabled = true;

			if (!CancelWasPressed)
			{
				// Removing the completed points leaves only the failed ones, whose wavenumbers are
				// listed in the error message. A cancelled run reports nothing.
				foreach (var offset in completed) offsets.Remove(offset);
				if (0 == offsets.Count)
				{
					Lorvovia.Utilities.MessageBox.Forms.ShowMessage("Optimization of point(s) complete.", "Complete", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				}
				else
				{
					string s = "Optimization of the following points failed:";
					foreach (var offset in offsets)
						s += $"\n{offset.Wavenumber}";
					s += ".";
					Program.ShowErrorMessage(s, "Optimization Failed");
				}
			}
		}

		private void m_btnOK_Click(object sender, EventArgs e)
		{
			// Except for MOVETIP steering, a position changed since the last add (m_dirty) prompts
			// an offer to add it, and the focus offsets are saved whatever the answer.
			if (ConfigFileIR6455.SteeringSet.MOVETIP != CurSteeringSet)
			{
				if (m_dirty && (Lorvovia.Utilities.MessageBox.Forms.ShowMessage("Would you like to " + m_btnAdd.Text.ToLower() + " the current optimization location for " + m_tbWavenumber.Text + "?", "Position has been adjusted", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes))
					m_btnAdd_Click(sender, e);
				SaveFocusOffsets();
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void m_btnCancel_Click(object sender, EventArgs e)
		{
			// While no scan is running (Calibrate enabled) this closes the dialog with Cancel;
			// during a scan it only cancels the scan and leaves the dialog open.
			if (m_btnCalibrate.Enabled)
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
			else Cancel();
		}

		private void m_btnWriteToCalFile_Click(object sender, EventArgs e)
		{
			// Scales the optimum by the units per µm and adds the baseline read at calibration.
			// For example, OptimalX 5, UmPerUnitX 2.5 and m_xZero 1 give 3. M13M14 with OAPZ focus
			// writes the raw OptimalX and OptimalY into the offset columns instead. Other steering
			// sets update no column, but the table is still saved.
			double umPerAngstromX = (OptimalX / UmPerUnitX) + m_xZero;
			double umPerAngstromY = (OptimalY / UmPerUnitY) + m_yZero;
			switch (CurSteeringSet)
			{
			case ConfigFileIR6455.SteeringSet.M13M14:
				if (m_rbtnDeflection.Checked)
				{
					m_rtmNanoIR.IRLaser.LaserCtrl.CalFile.UpdateValue(ConfigFileMirrorCalibration.TableColumn.t3VnomM13, Wavenumber, umPerAngstromX);
					m_rtmNanoIR.IRLaser.LaserCtrl.CalFile.UpdateValue(ConfigFileMirrorCalibration.TableColumn.t3VnomM14, Wavenumber, umPerAngstromY);
				}
				else
				{
					m_rtmNanoIR.IRLaser.LaserCtrl.CalFile.UpdateValue(ConfigFileMirrorCalibration.TableColumn.t3VOffSetM13, Wavenumber, OptimalX);
					m_rtmNanoIR.IRLaser.LaserCtrl.CalFile.UpdateValue(ConfigFileMirrorCalibration.TableColumn.t3VOffSetM14, Wavenumber, OptimalY);
				}
				break;
			case ConfigFileIR6455.SteeringSet.M20M30:
				m_rtmNanoIR.IRLaser.LaserCtrl.CalFile.UpdateValue(ConfigFileMirrorCalibration.TableColumn.t3VnomM20, Wavenumber, umPerAngstromX);
				m_rtmNanoIR.IRLaser.LaserCtrl.CalFile.UpdateValue(ConfigFileMirrorCalibration.TableColumn.t3VnomM30, Wavenumber, umPerAngstromY);
				break;
			}
			m_rtmNanoIR.IRLaser.LaserCtrl.CalFile.Serialize(Program.FilePath("MirrorCalibration.tbl"));
		}

		private void m_btnAdd_Click(object sender, EventArgs e)
		{
			try
			{
				double wavenumber = Wavenumber;
				foreach (IRLaserOffset lo in m_lbOptimizationPoints.Items)
					if (lo.Wavenumber == wavenumber) { m_lbOptimizationPoints.Items.Remove(lo); break; }

				double umX = UmPerUnitX;
				double umY = UmPerUnitY;
				// Stores the optimum in units (divided by UmPerUnitX and UmPerUnitY) together with
				// both scale factors and the beam shape factor.
				IRLaserOffset lso = new IRLaserOffset
					(Wavenumber,
					OptimalX / umX,
					OptimalY / umY,
					umX,
					umY, BeamShapeIntegralFactor);
				this.AddFocusOffset(lso);

				// Local focus offsets are saved only when the rotary polarizer is enabled.
				if (m_rtmActuators.IRRotaryPolarizerEnabled)
				{
					SaveLocalFocusOffsets();
				}
				UpdatePositionListButtons();
				m_dirty = false;
			}
			catch (Exception eee) { Program.ShowErrorMessage(eee, "Optimize Error"); }
		}

		private void m_btnRemove_Click(object sender, EventArgs e)
		{
			try
			{
				m_lbOptimizationPoints.BeginUpdate();
				try
				{
					// The selection is copied with ToArray because removing items changes
					// SelectedItems while it is enumerated. Removing the entry for the current
					// wavenumber clears m_dirty.
					foreach (IRLaserOffset lo in m_lbOptimizationPoints.SelectedItems.Cast<IRLaserOffset>().ToArray())
					{
						m_lbOptimizationPoints.Items.Remove(lo);
						if (lo.Wavenumber.Equals(Wavenumber)) m_dirty = false;
					}
				}
				finally
				{
					// EndUpdate sits in finally so the list box resumes drawing even if a removal
					// throws.
					m_lbOptimizationPoints.EndUpdate();
				}
				UpdatePositionListButtons();
			}
			catch (Exception eee) { Program.ShowErrorMessage(eee, "Optimize Error"); }
		}

		private void m_btnRemoveAll_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.InvokeRequired) { this.Invoke(new Action<object, EventArgs>(m_btnRemoveAll_Click), new object[] { sender, e }); return; }

				// Empties the point list and clears m_dirty; Clear All below also empties
				// m_polarizerFocusOffsets but leaves m_dirty as it is.
				m_lbOptimizationPoints.Items.Clear();
				UpdatePositionListButtons();
				m_dirty = false;
			}
			catch (Exception eee) { Program.ShowErrorMessage(eee, "Optimize Error"); }
		}

		private void m_btnClearAll_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.InvokeRequired) { this.Invoke(new Action<object, EventArgs>(m_btnClearAll_Click), new object[] { sender, e }); return; }

				m_lbOptimizationPoints.Items.Clear();
				m_polarizerFocusOffsets.Clear();
				UpdatePositionListButtons();
			}
			catch (Exception eee) { Program.ShowErrorMessage(eee, "Optimize Error"); }
		}

		private void m_btnPan_Click(object sender, EventArgs e)
		{
			try
			{
				m_map.CursorType = PlotCursorType.Magnifying;
			}
			catch (Exception eee) { Program.ShowErrorMessage(eee, "Optimize Error"); }
		}

		private void m_btnResetPan_Click(object sender, EventArgs e)
		{
			try
			{
				// Zeroing the optimum and re-running the zoom handler with null arguments
				// recentres the view.
				OptimalX = OptimalY = 0.0;
				m_tbZoom_Scroll(null, null);
			}
			catch (Exception eee) { Program.ShowErrorMessage(eee, "Optimize Error"); }
		}

		private void m_btnBeamProfile_Click(object sender, EventArgs e)
		{
			try
			{
				// The beam profile dialog receives the selected channel's 2D data wrapped as
				// plug-in data.
				BeamProfileForm bpf = new BeamProfileForm();
				bpf.SetData(GetPlugInData(GetData2D(SelectedChannel)));
				bpf.ShowDialog();
			}
			catch (Exception eee) { Program.ShowErrorMessage(eee, "Optimize Error"); }
		}

		private void m_btnUseSpectrum_Click(object sender, EventArgs e)
		{
			try
			{
				// Returns silently unless the active document is a DocIR with at least one
				// rendered spectrum.
				if ((null == Program.TheMainForm.ActiveDocument) || (!(Program.TheMainForm.ActiveDocument is DocIR)))
					return;

				AXDCollection<IRRenderedSpectra> spectra = ((DocumentFileAXDIR)(Program.TheMainForm.ActiveDocument as DocIR).ToAXD()).RenderedSpectra;

				if (0 == spectra.Count)
					return;

				// The comparator subtracts x from y, so the newest spectrum sorts first and
				// spectra[0] is the latest.
				spectra.Sort(delegate(IRRenderedSpectra x, IRRenderedSpectra y)
				{
					return (int)(y.TimeStamp - x.TimeStamp).TotalMilliseconds;
				});

				var phasePowerSpectraWaveform = spectra[0].DataChannels.Find(z => (z.DataChannel == "ringfreqamplitude"));

				// Peak finding runs on the "ringfreqamplitude" channel with 3 averages, and only
				// value outputs are kept as peaks.
				var mpa = new Lorvovia.PlugIns.Analysis.PlugInMultiPeakFind();

				var dataIn = new PlugInData1D(
					phasePowerSpectraWaveform.Samples,
					(phasePowerSpectraWaveform.Start),
					phasePowerSpectraWaveform.Resolution);
				mpa.Input.Add(dataIn);

				(mpa.View as ControlMultiPeakFind).Averages = 3;

				mpa.Do();

				mpa.Output.RemoveAll(z => ((z is PlugInDataValue) == false));

				var dataOut = mpa.Output.ConvertAll(a => (PlugInDataValue)a);
				foreach (var z in dataOut)
				{
					// Each peak value is truncated to an int, put in the wavenumber box and added
					// through the Add handler, so every peak becomes a list entry.
					m_tbWavenumber.ValueCenti = (int)z.Value;
					m_btnAdd_Click(null, null);
				}
			}
			catch (Exception eee) { Program.ShowErrorMessage(eee, "Optimize Error"); }
		}
	}
}
