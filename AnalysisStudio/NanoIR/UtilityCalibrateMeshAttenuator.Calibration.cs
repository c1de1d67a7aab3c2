/*
 * Calibrates the mesh attenuator filter wheels by measuring laser power at known positions and
 * storing each position's transmission as a fraction of the clear (100 %) position. For each entry
 * it first takes Repetition readings with the beam blocked to get a noise baseline. It then
 * alternates readings at the clear position and at the entry, storing (test − noise) / (reference
 * − noise) after each pair. Each run executes on a thread-pool thread: cxEvent cancels it,
 * completeEvent is set when it ends, and every control update is marshalled to the UI thread.
 * AcquireOne returns one co-averaged sample array, which CalculatePower reduces to a single number
 * according to the selected radio button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Metric;

namespace AnalysisStudio.NanoIR {
	public partial class UtilityCalibrateMeshAttenuator : Form {
		/// <summary>
		/// Returns null when cancellation comes before a packet, or when the laser-emit wait fails.
		/// Any exception is wrapped with an acquisition message.
		/// </summary>
		private double[] AcquireOne() {
			double[] data = null;

			ManagerRealTimeNanoIR rtm = rtDirector.NanoIR;

			// Resetting before subscribing keeps a signal left over from the previous acquisition
			// from satisfying this one's wait.
			rxPacketComplete.Reset();
			rtm.RxCoAverageData += PowerMeter_RxCoAverageData;
			try {
				// Gives the motors up to 20 s to settle; cxEvent is passed so that a cancel can
				// end the wait early.
				rtDirector.Actuators.IRWaitForAllMotors(TimeSpan.FromSeconds(20.0), cxEvent);

				if (!cxEvent.WaitOne(0)) {
					// Polls every 50 ms for up to 2 s for the laser to report on, but carries on
					// either way. The following IRLaserEmitChangeComplete wait has no timeout.
					DateTime deadline = DateTime.Now + TimeSpan.FromSeconds(2.0);
					while (DateTime.Now < deadline && !rtm.IRLaserOn && !cxEvent.WaitOne(0)) {
						Thread.Sleep(TimeSpan.FromMilliseconds(50.0));
					}
					if (!cxEvent.WaitOne(0) && rtm.IRLaserEmitChangeComplete.WaitOne()) {
						// The HR co-average trigger is used only when background collection and
						// that trigger are both enabled; otherwise the co-averager is armed
						// directly.
						if (rtm.IRCollectingBackground && rtm.HRCoAvgTrigEnabled) {
							rtm.HRCoAvgTrigStart();
						} else {
							rtm.IR6455.ArmCoAverager();
						}

						// Blocks until either the cancel or a packet arrives. Data is taken only
						// if the packet event is set, so a cancel on its own leaves data null.
						WaitHandle.WaitAny(new WaitHandle[] { cxEvent, rxPacketComplete });
						if (rxPacketComplete.WaitOne(0)) {
							data = rxPacketData;
						}
					}
				}
			} catch (Exception iex) {
				throw new Exception("Error during laser power acquisition.", iex);
			} finally {
				// Unsubscribing in finally keeps the handler from staying attached after an error
				// or a cancel.
				rtm.RxCoAverageData -= PowerMeter_RxCoAverageData;
			}

			return data;
		}

		/// <summary>
		/// Calibrates single-wheel filter positions. Only one wheel moves for each entry, and the
		/// reference is taken with every wheel at the clear position.
		/// </summary>
		private void CalibrateSingleFilters() {
			cxEvent.Reset();
			completeEvent.Reset();

			ACQControlsEnabled = false;

			// QueueUserWorkItem returning false means the worker never ran, so the controls stay
			// disabled and the caller receives an exception.
			if (!ThreadPool.QueueUserWorkItem(delegate {
				// Captured at the start so the finally block can restore the user's list selection
				// once the run has cleared and changed it.
				SingleMeshFilterEntry[] cachedTableSelection = SelectedSingleFilterEntries;

				try {
					Exception iex = null;

					MeshCalibrationEntry clear_pos = NoFilterTableEntry;

					if (clear_pos == null) {
						throw new Exception("No 'Clear' (100 %) position was found.");
					}

					// When nothing is selected, every single-filter entry is calibrated.
					List<SingleMeshFilterEntry> selected = new List<SingleMeshFilterEntry>(SelectedSingleFilterEntries);

					if (selected == null || selected.Count < 1) {
						selected = new List<SingleMeshFilterEntry>(SingleFilterEntries);
					}

					SingleMeshFilterEntryComparer comparer = new SingleMeshFilterEntryComparer();
					// For each wheel covered by the clear entry, an entry is built for that wheel
					// at its clear position. A matching selected entry is 100 % by definition, so
					// it is set to 1.0 without being measured.
					for (Wheel wheel = Wheel.Wheel1; wheel < (Wheel)clear_pos.WheelPositions.Length; wheel++) {
						SingleMeshFilterEntry swp = new SingleMeshFilterEntry();
						swp.Wheel = wheel;
						swp.Position = clear_pos.WheelPositions[(int)wheel];
						if (selected.Contains(swp, comparer)) {
							// Removing the result of Find takes out the list's own instance,
							// because swp is a new object that is equal only under the comparer.
							selected.Remove(selected.Find(entry => { return comparer.Equals(entry, swp); }));
							UpdateTableEntry(swp, 1.0);
						}
					}

					if (selected == null || selected.Count < 1) {
						throw new Exception("No selected filter positions to calibrate.");
					}

					int num_to_calibrate = selected.Count;
					// Each repetition makes three acquisitions: noise, reference and test. For
					// example, 2 filters with Repetition 5 give 30 iterations.
					int total_iterations = num_to_calibrate * 3 * Repetition;
					int accrued_iterations = 0;

					StartACQ();

					while (selected.Count > 0 && !cxEvent.WaitOne(0)) {
						SingleMeshFilterEntry work = selected[0];

						// Highlights the current entry and refreshes the combination table without
						// blocking. EndInvoke below waits for this before the next entry starts.
						IAsyncResult ignore_pop = BeginInvoke(new System.Action(() => {
							try {
								lbSingleFilters.ClearSelected();
								lbSingleFilters.SelectedItem = work;

								CalculateCombinationFilterTable();
							} catch (Exception bgex) {
								Program.ShowErrorMessage(bgex);
							}
						}));

						var dn = new List<double>();
						var dt = new List<double>();

						var sab = new List<double>();

						// Noise samples are taken with the beam blocked; the block must be lifted
						// before the reference and test readings.
						BlockBeamPath = true;

						for (int i = 0; i < Repetition; ++i) {
							if (!cxEvent.WaitOne(0)) {
								double completeness = ((double)accrued_iterations) / ((double)total_iterations);
								UpdateProgressBar(completeness, string.Format("{0:0} % Complete (Acquiring baseline noise: {1} of {2})", 100.0 * completeness, 1 + i, Repetition));

								sab.Add(CalculatePower(AcquireOne()));

								++accrued_iterations;
							}
						}

						BlockBeamPath = false;

						// When cancellation left sab empty, Mean returns 0.0 for the noise.
						double noise = Mean(sab.ToArray());

						// Each pass adds one reference and one test reading and then recomputes
						// both running means, so the table entry holds the value from the last
						// pass that completed.
						for (int i = 0; i < Repetition; ++i) {
							if (!cxEvent.WaitOne(0)) {
								MoveWheelsTo(clear_pos);
								dn.Add(CalculatePower(AcquireOne()));

								++accrued_iterations;

								double completeness = ((double)accrued_iterations) / ((double)total_iterations);
								UpdateProgressBar(completeness, string.Format("{0:0} % Complete (Wheel: {1}, pos:[ {2:0} ], iteration {3})", 100.0 * completeness, 1 + (int)work.Wheel, 1 + work.Index, 1 + i));
							}

							if (!cxEvent.WaitOne(0)) {
								MoveWheelTo(work);
								dt.Add(CalculatePower(AcquireOne()));

								++accrued_iterations;

								double completeness = ((double)accrued_iterations) / ((double)total_iterations);
								UpdateProgressBar(completeness, string.Format("{0:0} % Complete (Wheel: {1}, pos:[ {2:0} ], iteration {3})", 100.0 * completeness, 1 + (int)work.Wheel, 1 + work.Index, 1 + i));
							}

							if (!cxEvent.WaitOne(0)) {
								double tmean = Mean(dt.ToArray());
								double nmean = Mean(dn.ToArray());
								try {
									// These checks guarantee reference > noise and test ≥ noise,
									// so the ratio is non-negative and its denominator cannot be
									// zero. For example, noise 0.1, reference 2.1 and test 0.6
									// give 0.5 / 2.0 = 0.25.
									if (noise > tmean) {
										throw new Exception("noise > test");
									}

									if (noise > nmean) {
										throw new Exception("noise > reference");
									}

									if (nmean == noise) {
										throw new Exception("noise == reference");
									}

									double ttotal = (tmean - noise) / (nmean - noise);
									UpdateTableEntry(work, ttotal);
								} catch (Exception bn) {
									Program.ShowErrorMessage(new Exception("Baseline noise is too large compared to measured power levels.", bn), "Error", this);

									// Setting i to Repetition leaves this entry's loop after the
									// error is shown. Progress is advanced by the skipped count,
									// and the loop continues with the next entry.
									accrued_iterations += (Repetition - (1 + i));
									i = Repetition;
								}
							}
						}

						EndInvoke(ignore_pop);

						// The entry is removed whether it was calibrated, failed, or cancelled, so
						// the while loop always moves forward.
						selected.Remove(work);
					}

					// Runs synchronously on the UI thread. The combination table is recomputed
					// even after a cancel, but the summary appears only when the run finished. A
					// UI exception is stored in iex and rethrown on the worker so that the outer
					// catch reports it.
					Invoke(new System.Action(() => {
						try {
							CalculateCombinationFilterTable();

							if (!cxEvent.WaitOne(0)) {
								Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
									this,
									string.Format("Calibrated {0} filter{1}.", num_to_calibrate, 1 == num_to_calibrate ? "" : "s"),
									"Calibration Complete",
									MessageBoxButtons.OK,
									MessageBoxIcon.Asterisk
								);
							}
						} catch (Exception ibex) {
							iex = ibex;
						}
					}));

					if (iex != null) {
						throw iex;
					}
				} catch (Exception ex) {
					Program.ShowErrorMessage(ex, "Error");
				} finally {
					// Always runs: it clears progress, re-enables the controls, signals
					// completeEvent, restores the cached selection, and then calls CompleteACQ.
					UpdateProgressBar(0.0, "");
					ACQControlsEnabled = true;
					completeEvent.Set();

					Invoke(new System.Action(() => {
						lbSingleFilters.BeginUpdate();
						try {
							lbSingleFilters.ClearSelected();

							if (cachedTableSelection != null && 0 < cachedTableSelection.Length) {
								foreach (SingleMeshFilterEntry entry in cachedTableSelection) {
									lbSingleFilters.SelectedItem = entry;
								}
							}
						} catch (Exception iex) {
							Program.ShowErrorMessage(iex, "UI Error");
						} finally {
							lbSingleFilters.EndUpdate();
						}
					}));

					CompleteACQ();
				}
			})) {
				throw new Exception("Insufficient system resources.");
			}
		}

		/// <summary>
		/// Calibrates whole wheel-position combinations. All wheels move to each entry, and within
		/// each pass the test reading is taken before the reference.
		/// </summary>
		private void CalibrateFilterCombinations() {
			cxEvent.Reset();
			completeEvent.Reset();

			ACQControlsEnabled = false;

			if (!ThreadPool.QueueUserWorkItem(delegate {
				MeshCalibrationEntry[] cachedTableSelection = SelectedTableEntries;

				try {
					Exception iex = null;

					MeshCalibrationEntry clear_pos = NoFilterTableEntry;

					if (clear_pos == null) {
						throw new Exception("No 'Clear' (100 %) position was found.");
					}

					List<MeshCalibrationEntry> selected = new List<MeshCalibrationEntry>(SelectedTableEntries);

					if (selected == null || selected.Count < 1) {
						selected = new List<MeshCalibrationEntry>(TableEntries);
					}

					if (selected != null) {
						MeshCalibrationEntryComparer comparer = new MeshCalibrationEntryComparer();
						// Selecting the clear entry itself just sets it to 1.0; it is not measured
						// against itself.
						if (selected.Contains(clear_pos, comparer)) {
							selected.Remove(selected.Find(entry => { return comparer.Equals(entry, clear_pos); }));
							UpdateTableEntry(clear_pos, 1.0);
						}
					}

					if (selected == null || selected.Count < 1) {
						throw new Exception("No selected attenuator positions to calibrate.");
					}

					int num_to_calibrate = selected.Count;
					int total_iterations = num_to_calibrate * 3 * Repetition;
					int accrued_iterations = 0;

					StartACQ();

					while (selected.Count > 0 && !cxEvent.WaitOne(0)) {
						MeshCalibrationEntry work = selected[0];
						var dn = new List<double>();
						var dt = new List<double>();

						IAsyncResult ignore_pop = BeginInvoke(new System.Action(() => {
							try {
								lbPositionsTable.ClearSelected();
								lbPositionsTable.SelectedItem = work;
							} catch (Exception uiex) {
								// A UI error during highlighting is stored here and rethrown after
								// this entry's measurements, which ends the whole run.
								iex = uiex;
							}
						}));

						BlockBeamPath = true;
						var sab = new List<double>();

						for (int i = 0; i < Repetition; ++i) {
							if (!cxEvent.WaitOne(0)) {
								double completeness = ((double)accrued_iterations) / ((double)total_iterations);
								UpdateProgressBar(completeness, string.Format("{0:0} % Complete (Acquiring baseline noise: {1} of {2})", 100.0 * completeness, 1 + i, Repetition));
								sab.Add(CalculatePower(AcquireOne()));
								++accrued_iterations;
							}
						}

						BlockBeamPath = false;

						double noise = Mean(sab.ToArray());

						for (int i = 0; i < Repetition; ++i) {
							if (!cxEvent.WaitOne(0)) {
								MoveWheelsTo(work);
								dt.Add(CalculatePower(AcquireOne()));

								++accrued_iterations;

								double completeness = ((double)accrued_iterations) / ((double)total_iterations);
								// Format index 1 is the iteration, and indices 2 and 3 are the
								// first two wheel positions, so each entry must hold at least two
								// wheel positions.
								UpdateProgressBar(completeness, string.Format("{0:0} % Complete (pos:[{2:0}][{3:0}], iteration {1})", 100.0 * completeness, 1 + i, work.WheelPositions[0], work.WheelPositions[1]));
							}

							if (!cxEvent.WaitOne(0)) {
								MoveWheelsTo(clear_pos);
								dn.Add(CalculatePower(AcquireOne()));

								++accrued_iterations;

								double completeness = ((double)accrued_iterations) / ((double)total_iterations);
								UpdateProgressBar(completeness, string.Format("{0:0} % Complete (pos:[{2:0}][{3:0}], iteration {1})", 100.0 * completeness, 1 + i, work.WheelPositions[0], work.WheelPositions[1]));
							}

							if (!cxEvent.WaitOne(0)) {
								double tmean = Mean(dt.ToArray());
								double nmean = Mean(dn.ToArray());
								try {
									if (noise > tmean) {
										throw new Exception("noise > test");
									}

									if (noise > nmean) {
										throw new Exception("noise > reference");
									}

									if (nmean == noise) {
										throw new Exception("noise == reference");
									}

									double ttotal = (tmean - noise) / (nmean - noise);
									UpdateTableEntry(work, ttotal);
								} catch (Exception bn) {
									Program.ShowErrorMessage(new Exception("Baseline noise is too large compared to measured power levels.", bn), "Error", this);

									accrued_iterations += (Repetition - (1 + i));
									i = Repetition;
								}
							}
						}

						EndInvoke(ignore_pop);

						if (iex != null) {
							throw iex;
						}

						selected.Remove(work);
					}

					// Only a run that was not cancelled re-sorts the table by Power, highest first
					// (for example 0.1, 1.0, 0.5 become 1.0, 0.5, 0.1), and shows the summary.
					if (!cxEvent.WaitOne(0)) {
						Invoke(new System.Action(() => {
							try {
								List<MeshCalibrationEntry> asc = new List<MeshCalibrationEntry>(TableEntries);
								asc.Sort((me1, me2) => { return me2.Power.CompareTo(me1.Power); });
								lbPositionsTable.Items.Clear();
								lbPositionsTable.Items.AddRange(asc.ToArray());

								Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
									this,
									string.Format("Calibrated {0} point{1}.", num_to_calibrate, 1 == num_to_calibrate ? "" : "s"),
									"Calibration Complete",
									MessageBoxButtons.OK,
									MessageBoxIcon.Asterisk
								);
							} catch (Exception uiex) {
								iex = uiex;
							}
						}));
					}

					if (iex != null) {
						throw iex;
					}
				} catch (Exception ex) {
					Program.ShowErrorMessage(ex, "Calibration Error");
				} finally {
					UpdateProgressBar(0.0, "");
					ACQControlsEnabled = true;
					completeEvent.Set();

					Invoke(new System.Action(() => {
						lbPositionsTable.BeginUpdate();
						try {
							lbPositionsTable.ClearSelected();

							if (cachedTableSelection != null && 0 < cachedTableSelection.Length) {
								foreach (MeshCalibrationEntry entry in cachedTableSelection) {
									lbPositionsTable.SelectedItem = entry;
								}
							}
						} catch (Exception iex) {
							Program.ShowErrorMessage(iex, "Error");
						} finally {
							lbPositionsTable.EndUpdate();
						}
					}));
					CompleteACQ();
				}
			})) {
				throw new Exception("Insufficient system resources.");
			}
		}

		/// <summary>
		/// Peak-to-peak takes precedence, then peak, then RMS. For null data, such as a cancelled
		/// acquisition, the result is 0.0 for peak-to-peak or peak and NaN for RMS.
		/// </summary>
		private double CalculatePower(double[] data) {
			if (rbPowerInputPeakToPeak.Checked) {
				return CalculatePeakToPeakAmplitude(data);
			}

			if (rbPowerInputPeak.Checked) {
				return CalculatePeak(data);
			}

			if (rbPowerInputRMS.Checked) {
				return CalculateRMS(data);
			}

			throw new Exception("No power calculation algorithm was selected.");
		}

		/// <summary>
		/// Returns 0.0 for null or empty input, so an empty noise list counts as zero noise.
		/// </summary>
		private static double Mean(double[] values) {
			if (values != null && 0 < values.Length) {
				double sum = 0.0;
				for (int i = 0; i < values.Length; ++i) {
					sum += values[i];
				}
				return sum / values.Length;
			}

			return 0.0;
		}

		/// <summary>
		/// For example, [-1, 3] gives 4.
		/// </summary>
		private static double CalculatePeakToPeakAmplitude(double[] data) {
			if (data == null || data.Length == 0) {
				return 0.0;
			}

			return Math.Abs(data.Max() - data.Min());
		}

		private static double CalculatePeak(double[] data) {
			if (data == null || data.Length == 0) {
				return 0.0;
			}

			return data.Max();
		}

		/// <summary>
		/// NaN on empty input carries through Mean into the stored ratio. For example, [3, 4] gives
		/// sqrt((9 + 16) / 2) ≈ 3.54.
		/// </summary>
		private static double CalculateRMS(double[] data) {
			if (data == null || data.Length == 0) {
				return double.NaN;
			}

			return Math.Sqrt(data.Average(x => x * x));
		}

		/// <summary>
		/// Write-only; it marshals to the UI thread when called from the worker.
		/// </summary>
		private bool ACQControlsEnabled {
			set {
				Action onUpdate = delegate {
					panelPowerInput.Enabled = value;
					groupWheels.Enabled = value;
					groupAdvanced.Enabled = value;
					groupTable.Enabled = value;
					buttonCalibrate.Enabled = value;
					buttonBuildTable.Enabled = value;
					buttonSaveAndClose.Enabled = value;
				};

				if (this.InvokeRequired) {
					this.Invoke(onUpdate);
				} else {
					onUpdate();
				}
			}
		}

		private void UpdateProgressBar(double completeness, string message) {
			Action<double, string> onInvokation = (_completeness, _message) => {
				// Rounds to the nearest step and clamps to the bar's range. For example, with a
				// range of 0–100 and completeness 0.426, 42.6 + 0.5 truncates to 43.
				int value = progressBar.Minimum + (int)((1.0 * _completeness * (progressBar.Maximum - progressBar.Minimum)) + 0.5);
				value = Math.Min(value, progressBar.Maximum);
				value = Math.Max(value, progressBar.Minimum);

				progressBar.Value = value;
				progressBar.Message = _message;
			};

			if (this.InvokeRequired) {
				this.Invoke(onInvokation, completeness, message);
			} else {
				onInvokation(completeness, message);
			}
		}

		private void UpdateSmoothingOptions() {
			labelSmoothingIntensity.Visible = tbSmoothingIntensity.Visible = chkUseSmoothing.Checked;
		}

		/// <summary>
		/// The laser range, event subscriptions and alignment buttons are set up only when the
		/// manager exists and is initialized. The registry, IR6455 config, motor and calibration
		/// loads run regardless.
		/// </summary>
		private void UtilityCalibrateMeshAttenuator_Load(object sender, EventArgs e) {
			try {
				ManagerRealTimeNanoIR rtm = rtDirector.NanoIR;

				if (rtm != null && rtm.IsInitialized()) {
					tbWavenumber.RangeMin = DataValue.Convert(rtm.IRLaser.LaserCtrl.MinWavenumber, Prefix.none, Prefix.centi);
					tbWavenumber.RangeMax = DataValue.Convert(rtm.IRLaser.LaserCtrl.MaxWavenumber, Prefix.none, Prefix.centi);
					tbWavenumber.ValueCenti = rtm.Wavenumber;

					// These handlers are detached in FormClosing.
					rtm.AlignmentLaserStarted += rtm_AlignmentLaserStarted;
					rtm.AlignmentLaserStopped += rtm_AlignmentLaserStopped;
					rtm.IRLaserErrorDetected += NanoIR_IRLaserErrorDetected;

					buttonGreenOn.Visible = !rtm.AlignLaserOn;
					buttonGreenOff.Visible = rtm.AlignLaserOn;
				}

				RegistryRestoreState();

				ConfigFile<ConfigFileIR6455>.Reload();

				LoadMotorConfig();

				LoadMeshCalibration();
			} catch (Exception ex) {
				Program.ShowErrorMessage(ex);
			}
		}

		/// <summary>
		/// Each step has its own try, so a registry failure does not prevent the laser reset. The
		/// calibration is saved only while cxEvent is unset, so a cancel signal left set skips the
		/// save.
		/// </summary>
		private void UtilityCalibrateMeshAttenuator_FormClosing(object sender, FormClosingEventArgs e) {
			try {
				RegistrySaveState();
			} catch (Exception ex) {
				Program.ShowErrorMessage(ex, "Error Saving to Registry");
			}

			try {
				ManagerRealTimeNanoIR rtm = rtDirector.NanoIR;
				if (rtm != null) {
					rtm.IRFocusLaser = false;
					rtm.IRCollectingBackground = false;
					rtm.IRLaser.LaserCtrl.Focus = Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation.Sample;

					rtm.AlignmentLaserStarted -= rtm_AlignmentLaserStarted;
					rtm.AlignmentLaserStopped -= rtm_AlignmentLaserStopped;
					rtm.IRLaserErrorDetected -= NanoIR_IRLaserErrorDetected;
				}
			} catch (Exception ex) {
				Program.ShowErrorMessage(ex);
			}

			if (!cxEvent.WaitOne(0)) {
				try {
					SaveMeshCalibration();
				} catch (Exception ex) {
					Program.ShowErrorMessage(ex, "Error Saving Calibration");
				}
			}
		}

		/// <summary>
		/// Only queues the run; errors after queueing are reported by the worker itself.
		/// </summary>
		private void buttonCalibrate_Click(object sender, EventArgs e) {
			try {
				if (IsCombinationFilterMode) {
					CalibrateFilterCombinations();
				} else {
					CalibrateSingleFilters();
				}
			} catch (Exception ex) {
				Program.ShowErrorMessage(ex);
			}
		}

		/// <summary>
		/// The single-filter table is always rebuilt. In single-filter mode, combinations are then
		/// derived from it; otherwise the default combination table is built.
		/// </summary>
		private void buttonBuildTable_Click(object sender, EventArgs e) {
			try {
				BuildDefaultSingleFilterTable();

				if (IsSingleFilterMode) {
					CalculateCombinationFilterTable();
				} else {
					BuildDefaultCombinationFilterTable();
				}
			} catch (Exception ex) {
				Program.ShowErrorMessage(ex);
			}
		}

		private void buttonDeleteSelected_Click(object sender, EventArgs e) {
			lbPositionsTable.BeginUpdate();
			try {
				// The selection is captured before ClearSelected, which would otherwise empty it.
				// An early return after Cancel still reaches EndUpdate through finally.
				var selected = SelectedTableEntries;
				if (selected.Length > 0) {
					string message = string.Format(
						"Are you sure you want to delete the {0} selected point{1}?",
						selected.Length,
						1 == selected.Length ? "" : "s"
					);

					if (DialogResult.OK != Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, message, "Confirm Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)) {
						return;
					}

					lbPositionsTable.ClearSelected();

					foreach (MeshCalibrationEntry entry in selected) {
						lbPositionsTable.Items.Remove(entry);
					}
				}
			} catch (Exception ex) {
				Program.ShowErrorMessage(ex);
			} finally {
				lbPositionsTable.EndUpdate();
			}
		}

		private void buttonMoveToSelected_Click(object sender, EventArgs e) {
			try {
				if (IsCombinationFilterMode) {
					MeshCalibrationEntry entry = lbPositionsTable.SelectedItem as MeshCalibrationEntry;
					if (entry == null) {
						throw new Exception("No position selected.");
					}

					MoveWheelsTo(entry);
				} else {
					SingleMeshFilterEntry swp = lbSingleFilters.SelectedItem as SingleMeshFilterEntry;
					if (swp == null) {
						throw new Exception("No position selected.");
					}

					MoveWheelTo(swp);
				}
			} catch (Exception ex) {
				Program.ShowErrorMessage(ex);
			}
		}

		/// <summary>
		/// Delete works on any selection, but moving needs exactly one entry. This applies only in
		/// combination mode.
		/// </summary>
		private void lbPositionsTable_SelectedValueChanged(object sender, EventArgs e) {
			if (IsCombinationFilterMode) {
				buttonDeleteSelected.Enabled = 0 < lbPositionsTable.SelectedItems.Count;

				buttonMoveToSelected.Enabled = 1 == lbPositionsTable.SelectedItems.Count;
			}
		}
	}
}
