/*
 * Calibrates a two-wheel mesh attenuator by keeping two list boxes: single-wheel positions
 * (lbSingleFilters) and wheel-position combinations (lbPositionsTable). Each entry carries a
 * transmitted power fraction and an uncalibrated flag. The default tables mark only the clear
 * position, or the pair of clear positions, as calibrated with power 1.0. The combination table is
 * rebuilt from the single-wheel table by multiplying calibrated powers one wheel at a time in
 * AddWheel. StartACQ prepares the laser and co-averaging, while PowerMeter_RxCoAverageData hands
 * one HSTransmission packet at a time to a waiter through rxPacketData and rxPacketComplete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lorvovia.Config;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Ir6455Usb;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using AnalysisStudio.Actuators;

namespace AnalysisStudio.NanoIR
{
	public partial class UtilityCalibrateMeshAttenuator : Form
	{
		//==========================================================================
		#region Properties 

		private MeshCalibrationEntry NoFilterTableEntry
		{
			get
			{
				try
				{
					// Among entries whose power is exactly 1.0, picks the one closest to the clear
					// positions of both wheels by straight-line distance over the first two wheel
					// positions. For example, with clear positions (0, 0), a candidate at (30, 40)
					// has distance 50 and wins over one at (0, 60) with distance 60.
					var entries = new System.Collections.Generic.List<MeshCalibrationEntry>(this.TableEntries);
					var clearPos1 = GetNoFilterPosition(Wheel.Wheel1);
					var clearPos2 = GetNoFilterPosition(Wheel.Wheel2);
					var matches = entries.FindAll((MeshCalibrationEntry entry) =>
					{
						return (1.0 == entry.Power);
					});
					matches.Sort((a, b) =>
					{
						var da = a.WheelPositions[0] - clearPos1;
						var db = a.WheelPositions[1] - clearPos2;
						var dabsa = Math.Sqrt((da * da) + (db * db));
						var dcdd = b.WheelPositions[0] - clearPos1;
						var dceb = b.WheelPositions[1] - clearPos2;
						var ddbsb = Math.Sqrt((dcdd * dcdd) + (dceb * dceb));
						return (dabsa.CompareTo(ddbsb));
					});
					// With no match, indexing the empty list throws; the catch below wraps that
					// and any other failure in the same "no clear position" message.
					return (matches[0]);
				}
				catch (Exception ex)
				{
					throw new Exception("No 'Clear' (100%) position was found.", ex);
				}
			}
		}

		/// <summary>Updates power calibration for specified table entry.</summary>
		/// <param name="entry">Table entry to be updated.</param>
		/// <param name="power">Transitivity value to be associated with specified table entry.</param>
		private void UpdateTableEntry(MeshCalibrationEntry entry, double power)
		{
			// Matches by MeshCalibrationEntryComparer rather than by reference, so the argument
			// can be a separate copy of a listed entry. Only the first match is changed. Assigning
			// the listed object back to its own index makes the ListBox redraw that row with the
			// new power.
			var d = new Action(() =>
			{
				var cmp = new MeshCalibrationEntryComparer();
				foreach (MeshCalibrationEntry currEntry in lbPositionsTable.Items)
				{
					if (cmp.Equals(entry, currEntry))
					{
						currEntry.Power = power;
						currEntry.IsUncalibrated = false;
						var idx = lbPositionsTable.Items.IndexOf(currEntry);
						lbPositionsTable.Items[idx] = currEntry;
						break;
					}
				}
			});
			// Invoke runs the delegate synchronously on the UI thread, so the table has been
			// changed by the time this method returns on any thread.
			if (this.InvokeRequired)
			{
				this.Invoke(d);
			}
			else
			{
				d.Invoke();
			}
		}

		private void UpdateTableEntry(MeshCalibrationEntry entry)
		{
			var d = new Action(() =>
			{
				var cmp = new MeshCalibrationEntryComparer();
				foreach (MeshCalibrationEntry currEntry in lbPositionsTable.Items)
				{
					if (cmp.Equals(entry, currEntry))
					{
						// Copies label, power and calibration flag from the given entry onto the
						// listed entry that compares equal.
						currEntry.Label = entry.Label;
						currEntry.Power = entry.Power;
						currEntry.IsUncalibrated = entry.IsUncalibrated;
						var idx = lbPositionsTable.Items.IndexOf(currEntry);
						lbPositionsTable.Items[idx] = currEntry;
						break;
					}
				}
			});
			if (this.InvokeRequired)
			{
				this.Invoke(d);
			}
			else
			{
				d.Invoke();
			}
		}

		private SingleMeshFilterEntry[] SingleFilterEntries
		{
			get
			{
				// The array is new, but its elements are the listed objects themselves, so
				// changing an element's fields changes the item shown in the list box.
				var ret = new SingleMeshFilterEntry[lbSingleFilters.Items.Count];
				lbSingleFilters.Items.CopyTo(ret, 0);
				return (ret);
			}
		}

		/// <summary>Retrieves the single-filter entries for the specified filter-wheel.</summary>
		/// <param name="wheel">Filter-wheel to retrieve entries for.</param>
		/// <returns>Array of filter entries for the specified filter-wheel.</returns>
		private SingleMeshFilterEntry[] GetSingleFilterEntries(Wheel wheel)
		{
			var entries = new System.Collections.Generic.List<SingleMeshFilterEntry>(this.SingleFilterEntries);
			// Keeps the list-box order of the entries that belong to the given wheel.
			return (entries.FindAll((SingleMeshFilterEntry filter) =>
			{
				return (wheel == filter.Wheel);
			}).ToArray());
		}

		private SingleMeshFilterEntry[] SelectedSingleFilterEntries
		{
			get
			{
				// Reading SelectedItems is marshalled to the UI thread and the result comes back
				// as the Invoke return value.
				var d = new Func<SingleMeshFilterEntry[]>(() =>
				{
					SingleMeshFilterEntry[] sel = new SingleMeshFilterEntry[lbSingleFilters.SelectedItems.Count];
					lbSingleFilters.SelectedItems.CopyTo(sel, 0);
					return (sel);
				});
				if (this.InvokeRequired)
				{
					return ((SingleMeshFilterEntry[])this.Invoke(d));
				}
				else
				{
					return (d.Invoke());
				}
			}
		}

		private SingleMeshFilterEntry[] NoFilterSingleFilterEntries
		{
			get
			{
				try
				{
					var retentries = new System.Collections.Generic.List<SingleMeshFilterEntry>();
					var entries = new System.Collections.Generic.List<SingleMeshFilterEntry>(this.SingleFilterEntries);
					var query = new System.Collections.Generic.List<Wheel>();
					// Collects each distinct wheel in order of first appearance in the
					// single-filter list.
					foreach (var e in entries)
					{
						if (!query.Contains(e.Wheel))
						{
							query.Add(e.Wheel);
						}
					}
					foreach (var w in query)
					{
						// If any wheel lacks a clear entry, the call below throws and the whole
						// property fails rather than returning a partial list.
						retentries.Add(GetNoFilterSingleFilterEntry(w));
					}
					return (retentries.ToArray());
				}
				catch (Exception ex)
				{
					throw new Exception("Could not complete list of clear wheel positions.", ex);
				}
			}
		}

		private SingleMeshFilterEntry GetNoFilterSingleFilterEntry(Wheel wheel)
		{
			try
			{
				var entries = new System.Collections.Generic.List<SingleMeshFilterEntry>(this.SingleFilterEntries);
				var matches = entries.FindAll((SingleMeshFilterEntry entry) =>
				{
					// A single-wheel entry counts as clear only if its power is exactly 1.0 and it
					// belongs to the requested wheel.
					return ((1.0 == entry.Power) && (wheel == entry.Wheel));
				});
				var clearPos = GetNoFilterPosition(wheel);
				// Orders the candidates by distance from the wheel's clear position, so matches[0]
				// is the nearest. For example, with a clear position of 0, a candidate at -5 wins
				// over one at 15.
				matches.Sort((a, b) =>
				{
					var da = Math.Abs(a.Position - clearPos);
					var db = Math.Abs(b.Position - clearPos);
					return (da.CompareTo(db));
				});
				return (matches[0]);
			}
			catch (Exception ex)
			{
				// The message adds one to the wheel's numeric enum value.
				throw new Exception("No 'Clear' (100 %) position was found for wheel " + string.Format("{0:0}", 1 + (int)wheel) + ".", ex);
			}
		}

		/// <summary>Updates power calibration for specified table entry.</summary>
		/// <param name="entry">Table entry to be updated.</param>
		/// <param name="power">Transitivity value to be associated with specified table entry.</param>
		private void UpdateTableEntry(SingleMeshFilterEntry entry, double power)
		{
			var d = new Action(() =>
			{
				var cmp = new SingleMeshFilterEntryComparer();
				// The same lookup and redraw pattern as the combination overloads, here over the
				// single-filter list.
				foreach (SingleMeshFilterEntry currEntry in lbSingleFilters.Items)
				{
					if (cmp.Equals(entry, currEntry))
					{
						currEntry.Power = power;
						currEntry.IsUncalibrated = false;
						var idx = lbSingleFilters.Items.IndexOf(currEntry);
						lbSingleFilters.Items[idx] = currEntry;
						break;
					}
				}
			});
			if (this.InvokeRequired)
			{
				this.Invoke(d);
			}
			else
			{
				d.Invoke();
			}
		}

		private void UpdateTableEntry(SingleMeshFilterEntry entry)
		{
			var d = new Action(() =>
			{
				var cmp = new SingleMeshFilterEntryComparer();
				foreach (SingleMeshFilterEntry currEntry in lbSingleFilters.Items)
				{
					if (cmp.Equals(entry, currEntry))
					{
						// Only power and calibration flag are copied; the label of a single-filter
						// entry is left as it is.
						currEntry.Power = entry.Power;
						currEntry.IsUncalibrated = entry.IsUncalibrated;
						var idx = lbSingleFilters.Items.IndexOf(currEntry);
						lbSingleFilters.Items[idx] = currEntry;
						break;
					}
				}
			});
			if (this.InvokeRequired)
			{
				this.Invoke(d);
			}
			else
			{
				d.Invoke();
			}
		}

		#endregion Properties 

		//==========================================================================
		#region Methods 

		/// <summary>Add wheel-filter combinations to existing combination filter list.</summary>
		/// <param name="list">Current combination list.</param>
		/// <param name="wheel">Filter-wheel description with list of positions.</param>
		/// <param name="includeUncalibrated">True to include uncalibrated filter positions; otherwise, false.</param>
		/// <returns>Combination list with new filter wheel positions added for all current entries.</returns>
		private System.Collections.Generic.List<MeshCalibrationEntry> AddWheel(System.Collections.Generic.List<MeshCalibrationEntry> list, SingleMeshFilterEntry[] wheel, bool includeUncalibrated = false)
		{
			// With an empty input list, each position of the first wheel becomes an entry with
			// one-element position and index arrays. Uncalibrated positions are dropped unless
			// includeUncalibrated is true.
			var newlist = new System.Collections.Generic.List<MeshCalibrationEntry>();
			if (0 == list.Count)
			{
				foreach (var e in wheel)
				{
					MeshCalibrationEntry entry = new MeshCalibrationEntry();
					entry.IsUncalibrated = e.IsUncalibrated;
					entry.Power = e.Power;
					entry.WheelPositions = new double[] { e.Position };
					entry.WheelIndices = new int[] { e.Index };
					if ((!entry.IsUncalibrated) || includeUncalibrated)
					{
						newlist.Add(entry);
					}
				}
			}
			else
			{
				// For later wheels, this forms every pairing of an existing combination with a
				// position of the new wheel. The position and index arrays are extended, the
				// powers are multiplied, and the result is uncalibrated if either part is.
				foreach (var existentry in list)
				{
					foreach (var e in wheel)
					{
						if ((!e.IsUncalibrated) || includeUncalibrated)
						{
							var positions = new System.Collections.Generic.List<double>(existentry.WheelPositions);
							positions.Add(e.Position);
							var indices = new System.Collections.Generic.List<int>(existentry.WheelIndices);
							indices.Add(e.Index);
							MeshCalibrationEntry entry = new MeshCalibrationEntry();
							entry.IsUncalibrated = (existentry.IsUncalibrated || e.IsUncalibrated);
							entry.Power = (existentry.Power * e.Power);
							entry.WheelPositions = positions.ToArray();
							entry.WheelIndices = indices.ToArray();
							var accept = true;
							if (!entry.IsUncalibrated)
							{
								foreach (var m in newlist)
								{
									// A calibrated combination is rejected when any already
									// accepted entry has a power within DifferenceThreshold times
									// its own power, so the first of two near-equal combinations
									// wins. For example, with a threshold of 0.05, 0.5 × 0.4 = 0.2
									// is kept and a later 0.8 × 0.25 = 0.2 is dropped. A power of
									// 0 gives a bound of 0, so zero-power entries are never
									// rejected. The first-wheel branch above does no such check.
									if (Math.Abs(m.Power - entry.Power) < (this.DifferenceThreshold * entry.Power))
									{
										accept = false;
										break;
									}
								}
							}
							if (accept)
							{
								newlist.Add(entry);
							}
						}
					}
				}
			}
			return (newlist);
		}

		private void CalculateCombinationFilterTable()
		{
			lbPositionsTable.BeginUpdate();
			try
			{
				System.Collections.Generic.List<MeshCalibrationEntry> list = new System.Collections.Generic.List<MeshCalibrationEntry>();
				var eFilters = new System.Collections.Generic.List<SingleMeshFilterEntry>(this.SingleFilterEntries);
				var query = new System.Collections.Generic.List<Wheel>();
				foreach (var e in eFilters)
				{
					if (!query.Contains(e.Wheel))
					{
						query.Add(e.Wheel);
					}
				}
				// Wheels are folded in the order they first appear in the single-filter list.
				// includeUncalibrated stays false, so only combinations built from calibrated
				// positions survive. With no single-filter entries, the table is simply cleared.
				foreach (var w in query)
				{
					list = AddWheel(list, GetSingleFilterEntries(w));
				}
				// Orders the combinations by power, highest first.
				list.Sort((a, b) =>
				{
					return (b.Power.CompareTo(a.Power));
				});
				lbPositionsTable.ClearSelected();
				lbPositionsTable.Items.Clear();
				lbPositionsTable.Items.AddRange(list.ToArray());
			}
			catch (Exception ex)
			{
				throw new Exception("Error calculating filter combinations.", ex);
			}
			finally
			{
				// EndUpdate sits in finally so the list box resumes drawing even when building the
				// table throws.
				lbPositionsTable.EndUpdate();
			}
		}

		private void BuildDefaultSingleFilterTable()
		{
			lbSingleFilters.BeginUpdate();
			try
			{
				System.Collections.Generic.List<SingleMeshFilterEntry> list = new System.Collections.Generic.List<SingleMeshFilterEntry>();
				foreach (var w in new Wheel[] { Wheel.Wheel1, Wheel.Wheel2 })
				{
					// Exact equality against the clear position decides the one entry per wheel
					// that starts calibrated at power 1.0. All other valid positions start
					// uncalibrated at 0.
					var wpos = this.GetNoFilterPosition(w);
					var positions = this.GetValidPositions(w);
					foreach (var p in positions)
					{
						SingleMeshFilterEntry entry = new SingleMeshFilterEntry();
						entry.Wheel = w;
						entry.Position = p;
						entry.Index = this.GetWheelIndex(w, p);
						if (p == wpos)
						{
							entry.IsUncalibrated = false;
							entry.Power = 1.0;
						}
						else
						{
							entry.IsUncalibrated = true;
							entry.Power = 0.0;
						}
						list.Add(entry);
					}
				}
				// The sort key groups by wheel (weight 1000), then by index (weight 100), then
				// puts higher power first by subtracting it. For example, wheel value 1, index 3
				// and power 1.0 give 1299, while the same slot at power 0 gives 1300. This holds
				// while powers stay below 100 and indices below 10.
				Func<SingleMeshFilterEntry, double> cmp = (x) => ((int)x.Wheel * 1000 + x.Index * 100 - x.Power);
				list.Sort((a, b) =>
				{
					return (cmp(a).CompareTo(cmp(b)));
				});
				lbSingleFilters.ClearSelected();
				lbSingleFilters.Items.Clear();
				lbSingleFilters.Items.AddRange(list.ToArray());
			}
			catch (Exception ex)
			{
				throw new Exception("Error building default single-wheel filter table.", ex);
			}
			finally
			{
				lbSingleFilters.EndUpdate();
			}
		}

		private void BuildDefaultCombinationFilterTable()
		{
			lbPositionsTable.BeginUpdate();
			try
			{
				System.Collections.Generic.List<MeshCalibrationEntry> list = new System.Collections.Generic.List<MeshCalibrationEntry>();
				var w1pos = this.GetNoFilterPosition(Wheel.Wheel1);
				var w2pos = this.GetNoFilterPosition(Wheel.Wheel2);
				var w1positions = this.GetValidPositions(Wheel.Wheel1);
				var w2positions = this.GetValidPositions(Wheel.Wheel2);
				// Builds the full cross product of both wheels' valid positions. Only the pair
				// where both wheels sit at their clear positions is calibrated.
				foreach (var w1p in w1positions)
				{
					var w1index = this.GetWheelIndex(Wheel.Wheel1, w1p);
					foreach (var w2p in w2positions)
					{
						var w2index = this.GetWheelIndex(Wheel.Wheel2, w2p);
						MeshCalibrationEntry entry = new MeshCalibrationEntry();
						entry.WheelPositions = new double[] { w1p, w2p };
						entry.WheelIndices = new int[] { w1index, w2index };
						if ((w1p == w1pos) && (w2p == w2pos))
						{
							entry.IsUncalibrated = false;
							entry.Power = 1.0;
						}
						else
						{
							entry.IsUncalibrated = true;
							entry.Power = 0.0;
						}
						list.Add(entry);
					}
				}
				// Sorting by power descending puts the single calibrated 1.0 pair first. List.Sort
				// is not stable, so the order among the zero-power entries is not kept.
				list.Sort((a, b) =>
				{
					return (b.Power.CompareTo(a.Power));
				});
				lbPositionsTable.ClearSelected();
				lbPositionsTable.Items.Clear();
				lbPositionsTable.Items.AddRange(list.ToArray());
			}
			catch (Exception ex)
			{
				throw new Exception("Error building default filter combination table.", ex);
			}
			finally
			{
				lbPositionsTable.EndUpdate();
			}
		}

		private int Repetition
		{
			get
			{
				return ((int)this.tbRepetition.Value);
			}
		}

		private int CoaveragesLog2
		{
			get
			{
				// The selected index is passed unchanged as the co-average count exponent to
				// IRConfigureHSCoAvg. It is -1 when nothing is selected.
				var d = new Func<int>(() =>
				{
					return (cbCoaveragesLog2.SelectedIndex);
				});
				if (this.InvokeRequired)
				{
					return ((int)this.Invoke(d));
				}
				else
				{
					return (d.Invoke());
				}
			}
		}

		private double Wavenumber
		{
			get
			{
				// Rounded to six decimal places before it is used for the mirror-position lookups
				// and for tuning.
				return (Math.Round(this.tbWavenumber.ValueCenti, 6));
			}
		}

		private bool UseSmoothing
		{
			get
			{
				return (this.chkUseSmoothing.Checked);
			}
		}

		private int SmoothingIntensity
		{
			get
			{
				return ((int)this.tbSmoothingIntensity.Value);
			}
		}

		/// <summary>Move wheels to the specified filter-wheel position.</summary>
		/// <param name="entry">Filter-wheel and position to which to move.</param>
		private void MoveWheelTo(SingleMeshFilterEntry entry)
		{
			try
			{
				var ir6455 = rtDirector.Hardware.IR6455;
				if ((null == ir6455) || (!ir6455.IsConnected()))
				{
					throw new Exception("Controller is not connected.");
				}
				if (null == entry)
				{
					throw new Exception("No attenuator wheel/position specified.");
				}
				// The wheel enum's numeric value indexes the configured motor array to find the
				// axis to drive.
				var motor_id = ConfigFile<ConfigFileIR6455>.Config.MeshAttenuator.Motors[(int)entry.Wheel].AxisId;
				ir6455.motorMoveAbsolute(motor_id, entry.Position);
			}
			catch (Exception ex)
			{
				throw new Exception("Couldn't move to specified filter-wheel position.", ex);
			}
		}

		/// <summary>Move both wheels to their specified positions.</summary>
		/// <param name="entry">Entry with both wheel and attenuation position.</param>
		private void MoveWheelsTo(MeshCalibrationEntry entry)
		{
			try
			{
				var ir6455 = rtDirector.Hardware.IR6455;
				if ((null == ir6455) || (!ir6455.IsConnected()))
				{
					throw new Exception("Controller is not connected.");
				}
				if (null == entry)
				{
					throw new Exception("No positions to move attenuator wheels were specified.");
				}
				var motors = ConfigFile<ConfigFileIR6455>.Config.MeshAttenuator.Motors;
				var positions = entry.WheelPositions;
				var n = (null == motors ? 0 : motors.Length);
				var p = (null == positions ? 0 : positions.Length);
				// Motor i is driven to position i only for the shorter of the two arrays. Extra
				// motors or positions are ignored, and a null array means no motor moves.
				for (var i = 0; (i < Math.Min(n, p)); ++i)
				{
					ir6455.motorMoveAbsolute(motors[i].AxisId, positions[i]);
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Couldn't move to specified attenuator positions.", ex);
			}
		}

		private bool BlockBeamPath
		{
			set
			{
				var rtmActuators = rtDirector.Actuators;
				var rtmNanoIR = rtDirector.NanoIR;
				// Blocking prefers the M20/M30 pair, then M13 and otherwise throws. For M13, a
				// tilt-mirror configuration uses its beam-block position and an IR6455TiltMirror
				// configuration uses its green laser position.
				if (value)
				{
					if (rtmActuators.IRHasM20 && rtmActuators.IRHasM30)
					{
						var m20_cfg = rtmActuators.M20.Configuration as ITiltMirrorConfig;
						var m30_cfg = rtmActuators.M30.Configuration as ITiltMirrorConfig;
						if ((null == m20_cfg) || (null == m30_cfg))
						{
							throw new Exception("M20/30 not configured ast Tilt Mirror types.");
						}
						rtmActuators.IRSetM20(m20_cfg.BeamBlockPosition);
						rtmActuators.IRSetM30(m30_cfg.BeamBlockPosition);
					}
					else if (rtmActuators.IRHasM13)
					{
						if (rtmActuators.M13.Configuration is ITiltMirrorConfig)
						{
							rtmActuators.IRSetM13((rtmActuators.M13.Configuration as ITiltMirrorConfig).BeamBlockPosition);
						}
						else if (rtmActuators.M13.Configuration is IR6455TiltMirror)
						{
							rtmActuators.IRSetM13((rtmActuators.M13.Configuration as IR6455TiltMirror).GreenLaserPosition);
						}
						else
						{
							throw new Exception("M13 is not configured as a Tilt Mirror type.");
						}
					}
					else
					{
						throw new Exception("No beam-blocking actuator is configured.");
					}
				}
				else
				{
					// Unblocking puts the mirrors back at positions looked up for the current
					// wavenumber.
					if (rtmActuators.IRHasM20 && rtmActuators.IRHasM30)
					{
						rtmActuators.IRSetM20(rtmNanoIR.IRLaser.LaserCtrl.GetM20Value(this.Wavenumber));
						rtmActuators.IRSetM30(rtmNanoIR.IRLaser.LaserCtrl.GetM30Value(this.Wavenumber));
					}
					else
					{
						rtmActuators.IRSetM13(rtmNanoIR.IRLaser.LaserCtrl.GetM13Value(this.Wavenumber));
					}
				}
			}
		}

		void PowerMeter_RxCoAverageData(CoAverageChannel channel, int curPt, double[] data, double wavenumber)
		{
			if (channel != CoAverageChannel.HSTransmission)
			{
				return;
			}
			// WaitOne(0) tests the signal without blocking. While an earlier packet is still
			// flagged complete, new packets are ignored, so the waiter has to reset
			// rxPacketComplete before it wants the next one.
			if (this.rxPacketComplete.WaitOne(0))
			{
				return;
			}
			// The raw data is stored and signalled before any smoothing, and even when it is
			// empty, so the waiter is always released. Smoothing below only changes what is
			// plotted.
			this.rxPacketData = data;
			this.rxPacketComplete.Set();
			if ((null == data) || (0 == data.Length))
			{
				waveformPower.ClearData();
				return;
			}
			if (this.UseSmoothing)
			{
				var ps = new PlugInSmooth();
				ps.Input.Clear();
				ps.Input.Add(new PlugInData1D(data));
				ps.Intensity = this.SmoothingIntensity;
				ps.Do();
				if (ps.Output.Count > 0)
				{
					data = ((PlugInData1D)ps.Output[0]).Data;
				}
			}
			waveformPower.PlotY(data);
		}

		void rtm_AlignmentLaserStarted()
		{
			// Calls from other threads are re-posted to the UI thread and return immediately; the
			// buttons are then changed on the UI thread.
			if (this.InvokeRequired)
			{
				this.Invoke(new Action(this.rtm_AlignmentLaserStarted));
				return;
			}
			// Layout is suspended so the On and Off buttons swap places in a single layout pass.
			this.tableLayoutPanel2.SuspendLayout();
			this.buttonGreenOn.Visible = false;
			this.buttonGreenOff.Visible = true;
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
		}

		void rtm_AlignmentLaserStopped()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new Action(this.rtm_AlignmentLaserStopped));
				return;
			}
			this.tableLayoutPanel2.SuspendLayout();
			this.buttonGreenOn.Visible = true;
			this.buttonGreenOff.Visible = false;
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
		}

		void NanoIR_IRLaserErrorDetected(object sender, IRLaserErrorEventArgs e)
		{
			// Setting cxEvent ends the tuning wait in StartACQ and stops it from starting the
			// laser.
			cxEvent.Set();
		}

		private void StartACQ()
		{
			var rtmNanoIR = rtDirector.NanoIR;
			var rtmActuators = rtDirector.Actuators;
			if ((null == rtmNanoIR) || (!rtmNanoIR.IsInitialized()) || (null == rtmActuators) || (!rtmActuators.IsInitialized()))
			{
				throw new Exception("Hardware not initialized.");
			}
			var wavenumber = this.Wavenumber;
			// The steps run in order: stop the laser, set collection and focus flags, start the
			// co-average thread, configure co-averaging, then position the mirrors.
			rtmNanoIR.IRStopLaser(true);
			rtmNanoIR.IRCollectingBackground = true;
			rtmNanoIR.HRCoAvgTrigEnabled = ConfigFile<ConfigFileIR6455>.Config.Trig2LaserPulseEnabled;
			rtmNanoIR.IRFocusLaser = true;
			rtmNanoIR.IRLaser.LaserCtrl.Focus = IRLaserCtrl.FocusLocation.Direct;
			rtmNanoIR.IRCoAverageStartACQThread();
			var trigger = (rtmNanoIR.HRCoAvgTrigEnabled ? CoAvgTrigger.HiRes1 : CoAvgTrigger.Software);
			// When no Background settings exist, a default BackgroundSettings instance supplies
			// the sample rate, size and delay. The rate string is mapped to an HSSampleRate
			// through its index.
			var sampleRate = (HSSampleRate)ConfigFileIR6455.SampleRateIndex(((null == ConfigFile<ConfigFileNanoIR>.Config.Background) ? new ConfigFileNanoIR.BackgroundSettings() : ConfigFile<ConfigFileNanoIR>.Config.Background).sampleRate.String);
			var sampleSize = ((null == ConfigFile<ConfigFileNanoIR>.Config.Background) ? new ConfigFileNanoIR.BackgroundSettings() : ConfigFile<ConfigFileNanoIR>.Config.Background).sampleSize;
			// The delay is converted to the micro prefix before it is passed to the co-average
			// configuration.
			var delay = ((null == ConfigFile<ConfigFileNanoIR>.Config.Background) ? new ConfigFileNanoIR.BackgroundSettings() : ConfigFile<ConfigFileNanoIR>.Config.Background).delay.ConvertValue(Prefix.Micro);
			rtmNanoIR.IRConfigureHSCoAvg(sampleRate, this.CoaveragesLog2, CoAvgReArm.Manual, trigger, delay);
			rtmActuators.IRSetM13(rtmNanoIR.IRLaser.LaserCtrl.GetM13Value(wavenumber));
			rtmActuators.IRSetM14(rtmNanoIR.IRLaser.LaserCtrl.GetM14Value(wavenumber));
			rtmActuators.IRSetM20(rtmNanoIR.IRLaser.LaserCtrl.GetM20Value(wavenumber));
			rtmActuators.IRSetM30(rtmNanoIR.IRLaser.LaserCtrl.GetM30Value(wavenumber));
			rtmActuators.IRSetM40(rtmNanoIR.IRLaser.LaserCtrl.Focus);
			if (rtmActuators.IRHasOAPX)
			{
				rtmActuators.IRSetOAPXToNominalPosition();
			}
			if (rtmActuators.IRHasOAPY)
			{
				rtmActuators.IRSetOAPYToNominalPosition();
			}
			// Blocking comes after the mirrors are set for the wavenumber, so the block positions
			// override those just set for M13, M20 or M30.
			this.BlockBeamPath = true;
			EventWaitHandle tuneComplete = new ManualResetEvent(false);
			rtmNanoIR.IRLaser.SetParameter<DGMode>(Parameter.DGMode, rtmNanoIR.IR6455Config.DGMode);
			rtmNanoIR.IRLaser.SetWavelength(wavenumber, (wn, ex) =>
			{
				// tuneComplete is set before VerifyLaser runs, so the wait below ends even if
				// verification throws.
				tuneComplete.Set();
				ManagerRealTimeNanoIR.VerifyLaser(ex, "SetWavelength", rtmNanoIR.IRLaser.LaserCtrl);
			});
			rtmNanoIR.SetPulseParameters(rtmNanoIR.GetPulseParameters());
			// Blocks the calling thread with no timeout until tuning finishes or a laser error
			// sets cxEvent.
			WaitHandle.WaitAny(new WaitHandle[] { tuneComplete, cxEvent });
			// The laser is switched to scan mode and started only if no error was signalled during
			// tuning.
			if (!cxEvent.WaitOne(0))
			{
				rtmNanoIR.IR6455.setMode(Mode.Scan);
				rtmNanoIR.IRStartLaser(cxEvent);
			}
		}

		private void CompleteACQ()
		{
			var rtmNanoIR = rtDirector.NanoIR;
			// Only the NanoIR manager is checked here, because stopping the stepped acquisition
			// does not use the actuators.
			if ((null == rtmNanoIR) || (!rtmNanoIR.IsInitialized()))
			{
				throw new Exception("Hardware not initialized.");
			}
			rtmNanoIR.StopIRSteppedAcq();
		}

		#endregion Methods 
		//==========================================================================
	}
}
