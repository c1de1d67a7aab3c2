/*
 * Button, menu and list handlers for the IR optimize window. The scan button doubles as a stop
 * control. A single selected position runs through RunOptimize with a completion callback. Several
 * selected positions run in a loop on a thread-pool worker. Both paths end in the same callback,
 * which sets the laser state, works out the optimal XY when the height map range is large enough,
 * sets m_completeEvent and reports every collected error at once. The focus-step handlers set
 * m_stepIsNegativeWay before starting StepFocus on a background thread. The other handlers toggle
 * popups and panels, save or load points as XML, and move the tip to the laser focus.
 */
using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D.WPF;
using Lorvovia.Stage;
using AnalysisStudio.Controls;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AnalysisStudio.NanoIR
{
	public partial class UtilityIROptimizeWPF : Window
	{
		#region Image capture
		/// <summary>
		/// The button label also holds the window's mode: "Stop" means a run is active, so the
		/// click only signals m_cancelEvent; any other label starts a new run after validating the
		/// channel and the hardware.
		/// </summary>
		private void ScanStopButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (ScanStopBtnLabel == "Stop")
				{
					m_cancelEvent.Set();
					Program.WriteDebugToLog("IR Optimize: has been cancelled");
					return;
				}

				Program.WriteDebugToLog("IR Optimize: commencing");

				if (SelectedChannel == null)
				{
					Program.ShowErrorMessage("Please select a channel", "Missing channel");
					return;
				}

				if (this.optimizeControl == null)
				{
					// This is thrown before the UI is locked, so the outer catch only has to show
					// the message.
					throw new Exception("Hardware does not support optimize.");
				}

				// The cancel event is reset before anything starts, so a cancel left over from an
				// earlier run cannot end this one at once.
				m_cancelEvent.Reset();
				EnableControls = false;
				ScanStopBtnLabel = "Stop";
				ScanBackgroundColor = m_redBackgroundColor;
				ProgressBarLabel = "Calculating time...";
				Program.WriteDebugToLog("IR optimize: finished initial UI updates");

				// While the focus capture panel is shown, the click captures a focus image instead
				// and returns before the map is created and before onComplete is built.
				if (Visibility.Collapsed != FocusCaptureVisibility)
				{
					Program.WriteDebugToLog("IR Optimize: DoFocusCapture");
					DoFocusCapture();
					Program.WriteDebugToLog("IR Optimize: Focus captured, return early");
					return;
				}

				ClearCachedData();
				CreateMap();
				Program.WriteDebugToLog("IR optimize: data cache cleared and map created");

				// Each stage of the completion work has its own try, so a failure in one stage
				// does not skip the later ones, above all setting m_completeEvent; the errors are
				// gathered and raised together.
				OptimizeCompleteHandler onComplete = (Exception error) =>
				{
					List<Exception> exceptionCollection = new List<Exception>();

					try
					{
						Program.WriteDebugToLog("IR Optimize: On Complete Callback");
						if (error != null)
						{
							exceptionCollection.Add(error);
						}

						try
						{
							// With KeepLaserOn the laser stays on and local HS capture restarts
							// only if the chart is visible; otherwise the laser is stopped.
							if (irLaserControl != null)
							{
								if (KeepLaserOn)
								{
									if (IsChartVisible)
									{
										Program.WriteDebugToLog("IR Optimize: On Complete Callback Start Local HS Capture");
										this.StartLocalHSCapture();
									}
								}
								else
								{
									Program.WriteDebugToLog("IR Optimize: On Complete Callback Stop IR Laser");
									irLaserControl.Stop(null, null);
								}
							}
						}
						catch (Exception e1)
						{
							exceptionCollection.Add(e1);
						}

						try
						{
							Program.WriteDebugToLog("IR Optimize: On Complete Callback reset time counter");
							m_timeDiff = 0;
							//if optimize is cancelled we do not want to do this.
							if (!m_cancelEvent.WaitOne(0))
							{
								//the checks on exceptionCollection.Count/==0 are so we don't try and calculate optimal positions if an exception has been thrown.
								if (exceptionCollection.Count == 0 && SelectedChannel != null && m_heightMap.Data.Max() - m_heightMap.Data.Min() > ThresholdValue)
								{
									// Reached only with no errors and enough height range; for
									// example, data from 0.2 to 1.5 gives a range of 1.3, which
									// passes a threshold of 1.0, while a range of 0.5 would skip
									// the calculation and leave m_hasOptimized unchanged.
									Program.WriteDebugToLog("IR Optimize: On Complete Callback find optimal position");
									CalculateOptimalXYLocations();
									// m_hasOptimized becomes true only when an entry for the
									// selected wavenumber now exists, matched with
									// AreWavenumbersEqual rather than ==.
									IRLaserOffset irOff = OptimizedIRPosCollection.FirstOrDefault(item => AreWavenumbersEqual(item.Wavenumber, SelectedWaveNumber));
									if (irOff != null)
									{
										Program.WriteDebugToLog("IR Optimize: On Complete Callback optimal position found");
										m_hasOptimized = true;
									}
								}
							}
						}
						catch (Exception e2)
						{
							exceptionCollection.Add(new Exception("Unable to calculate optimal x/y location.", e2));
						}

						try
						{
							m_completeEvent.Set();
						}
						catch (Exception e1)
						{
							exceptionCollection.Add(new Exception("Failed to change button state", e1));
						}

						// Collected errors are raised as one AggregateException and caught just
						// below, so the user sees a single message.
						if (exceptionCollection.Count > 0)
						{
							throw new AggregateException(exceptionCollection);
						}
						// Only reached when the count is zero.
						Program.WriteDebugToLog($"IR Optimize: is finished with {exceptionCollection.Count()} errors");
					}
					catch (Exception exObj)
					{
						// The callback shows errors itself instead of throwing them to whichever
						// thread called it.
						Program.ShowErrorMessage(exObj, "Error");
					}
				};
				try
				{
					if (OptimizedIRPosList.SelectedItems.Count > 1)
					{
						// The selection is copied to an array on the UI thread before the worker
						// starts, because the worker clears the live selection for each position.
						IRLaserOffset[] selectedIROposls = OptimizedIRPosList.SelectedItems.Cast<IRLaserOffset>().ToArray();
						WaitCallback threadEntry = (_) =>
						{
							Program.WriteDebugToLog("IR Optimize: is moving to a separate thread to optimize multiple positions");
							Exception threadException = null;
							try
							{
								foreach (IRLaserOffset position in selectedIROposls)
								{
									{
										//Update the UI on the main thread
										Program.WriteDebugToLog($"IR optimize: begin optimize for position ({position.X}, {position.Y})");
										Exception exObj = null;
										// Dispatcher.Invoke waits for the UI update; an exception
										// there is caught, carried out in exObj and rethrown on
										// the worker so the loop's catch and onComplete see it.
										Dispatcher.Invoke(new Action(() =>
										{
											//UI call need to happen on thread that the element is bound to
											try
											{
												SelectedWaveNumber = position.Wavenumber; //update txtbox
												OptimizedIRPosList.UnselectAll(); //In case we modify the list while iterating over it
												ScanStopBtnLabel = "Stop";
											}
											catch (Exception e) { exObj = e; }
										}));
										if (exObj != null) { throw exObj; }
									}
									// A new map is created for each position before its run.
									CreateMap();
									// This call passes no completion callback; the loop reads
									// m_heightMap from this run straight after.
									RunOptimize(position.XinUm, position.YinUm, position.Wavenumber, m_cancelEvent);
									Program.WriteDebugToLog($"IR optimize: optimize run for position ({position.X}, {position.Y})");

									// The event is set again after the poll, so the signaled state
									// still holds when onComplete checks it with WaitOne(0).
									if (m_cancelEvent.WaitOne(0))
									{
										m_cancelEvent.Set();
										break;
									}
									if (SelectedChannel != null && m_heightMap.Data.Max() - m_heightMap.Data.Min() > ThresholdValue)
									{
										CalculateOptimalXYLocations();
										IRLaserOffset item = OptimizedIRPosCollection.FirstOrDefault(_Item => AreWavenumbersEqual(_Item.Wavenumber, SelectedWaveNumber));
										if (item != null)
										{
											// The old entry for this wavenumber is replaced by one
											// at the end of the collection; for example, a label X
											// of 30 with UnitsPerX of 1.5 gives an offset X of 20.
											OptimizedIRPosCollection.Remove(item);
											OptimizedIRPosCollection.Add(new IRLaserOffset(SelectedWaveNumber,
											SelectedXCoordinateLabel / SelectedSteeringSet.UnitsPerX,
											SelectedYCoordinateLabel / SelectedSteeringSet.UnitsPerY,
											SelectedSteeringSet.UnitsPerX,
											SelectedSteeringSet.UnitsPerY));
										}
										Exception error = null;
										// The time counter and the list view belong to the UI
										// thread, so they are updated through the dispatcher and
										// any error is carried back out.
										this.Dispatcher.Invoke(new Action(() =>
										{
											//UI call need to happen on thread that the element is bound to
											try
											{
												m_timeDiff = 0;
											//Refresh the list view to redraw new coordinates
											OptimizedIRPosList.Items.Refresh();
											}
											catch (Exception e) { error = e; }
										}));
										if (error != null) { throw error; }
									}
									Program.WriteDebugToLog($"IR optimize: optimize finished for position ({position.X}, {position.Y})");
								}
							}
							catch (Exception exObj)
							{
								// Any exception ends the loop for all remaining positions.
								threadException = exObj;
							}
							finally
							{
								// finally makes sure onComplete runs once per worker, with null
								// when every position finished.
								onComplete(threadException);
							}
						};
						// If the work item cannot be queued, the throw reaches the catch below,
						// which still calls onComplete to restore the UI.
						if (!ThreadPool.QueueUserWorkItem(threadEntry))
						{
							throw new Exception("Insufficient system resources");
						}
					}
					else //single position
					{
						Program.WriteDebugToLog("IR optimize: calling Run Optimize");
						// In the single-position path RunOptimize is given onComplete and calls it
						// when the run ends.
						RunOptimize(SelectedXCoordinateLabel, SelectedYCoordinateLabel,
							SelectedWaveNumber, m_cancelEvent, onComplete);
					}
				}
				catch (Exception exObj)
				{
					Program.WriteDebugToLog("IR optimize: Run Optimize has thrown an exception");
					//RunOptimize has never been called so we must make sure to reset the UI.
					//Once called to calling onComplete is a must
					try
					{
						onComplete(exObj);
					}
					catch (Exception exObj2)										
					{											
						// If onComplete itself fails, both errors are wrapped together and shown
						// by the outer catch.
						throw new AggregateException(exObj, exObj2);					
					}
				}
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Optimize Window");
			}
		}



		/// <summary>
		/// On a Mirage system the Z stage moves to the entered value, converted from micro to base
		/// units (12.5 becomes 1.25e-5); otherwise the OAP focus actuator moves for the selected
		/// wavenumber.
		/// </summary>
		private void MoveFocusButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				FocusGotoPopup.IsOpen = false;
				if (m_rtDirector.NanoIR.IsMirage)
				{
					StageAxis stageAxis = m_rtDirector.AFM.Stage.AxisZ;
					// With no Z axis, the null-conditional call skips the move.
					stageAxis?.MoveAbsolute(DataValue.Convert(IRFocusTextBox, Prefix.Micro, Prefix.None));
				}
				else
				{
					m_rtDirector.Actuators.IROAPFocusMoveToDisplayPosition(IRFocusTextBox, true, SelectedWaveNumber);
				}
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Optimize Window");
			}
		}


		/// <summary>
		/// The direction field is set before the thread starts, and StepFocus is then run on a
		/// background thread so the UI thread is not held during the step.
		/// </summary>
		private void FocusOffsetUpButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				m_stepIsNegativeWay = false;
				(new Thread(StepFocus) { IsBackground = true }).Start();
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Optimize Window");
			}
		}

		private void FocusOffsetDownButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				m_stepIsNegativeWay = true;
				(new Thread(StepFocus) { IsBackground = true }).Start();
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Optimize Window");
			}
		}

		private void GoToFocusButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				FocusGotoPopup.IsOpen = true;
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Optimize Window");
			}
		}

		private void ChannelSelectButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				ChannelSelectPopup.IsOpen = true;
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Optimize Window");
			}
		}

		/// <summary>
		/// Points are written only when the dialog returns true; cancel or close leaves nothing
		/// saved.
		/// </summary>
		private void SavePointsMenuItem_Click(object sender, RoutedEventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.FileName = "IR Optimize Points";
			sfd.DefaultExt = ".xml";
			sfd.Filter = "XML files (.xml)|*.xml";
			bool? result = sfd.ShowDialog();
			if (result == true)
			{
				//save dialog result OK
				//The OK button was clicked
				SerializeObjectToXML(OptimizedIRPosCollection, sfd.FileName);
			}
		}

		/// <summary>
		/// The warning is shown only when points exist; Cancel ends the handler before the file
		/// dialog opens.
		/// </summary>
		private void LoadPointsMenuItem_Click(object sender, RoutedEventArgs e)
		{
			if (OptimizedIRPosCollection.Count > 0)
			{
				MessageBoxResult mbr = Lorvovia.Utilities.MessageBox.WPF.ShowMessage(this, "This will remove all optimize points.\nContinue?", "Load Optimize points",
					MessageBoxButton.OKCancel, MessageBoxImage.Question);
				if (MessageBoxResult.Cancel == mbr)
					return;
			}

			OpenFileDialog ofd = new OpenFileDialog();
			ofd.DefaultExt = ".xml";
			ofd.Filter = "XML files (.xml)|*.xml";
			bool? result = ofd.ShowDialog();
			if (result == true)
			{
				//The OK button was clicked
				XMLToSerializeObject(ofd.FileName);
			}
		}

		/// <summary>
		/// The tip is moved to the laser focus in steps: withdraw, translate, clear markers,
		/// engage, auto-setpoint, save offsets and close. cxEvent is polled between the hardware
		/// steps, so a cancel stops the sequence before the next one.
		/// </summary>
		private void MoveTipToFocusMenuItem_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (m_rtDirector == null || m_rtDirector.AFM == null || !m_rtDirector.AFM.HasHeadStage)
				{
					throw new Exception("System must have an AFM tip-stage to use this feature.");
				}

				// Coordinates of (0,0) are taken to mean the tip is already at the focus.
				if (SelectedXCoordinateLabel == 0 && SelectedYCoordinateLabel == 0)
				{
					Lorvovia.Utilities.MessageBox.WPF.ShowMessage(this, "Probe tip is already at the focus location.", "Move Tip to Laser Focus",
						MessageBoxButton.OK, MessageBoxImage.Asterisk);
					return;
				}

				if (OptimizedIRPosCollection.Count > 0)
				{
					MessageBoxResult mbr = Lorvovia.Utilities.MessageBox.WPF.ShowMessage(this, "This will remove all optimize points and reposition the probe tip.\nContinue?", "Move Tip to Laser Focus",
						MessageBoxButton.OKCancel, MessageBoxImage.Question);
					if (MessageBoxResult.Cancel == mbr)
						return;
				}

				ManualResetEvent cxEvent = new ManualResetEvent(false);
				CancelMessageBox cx = new CancelMessageBox("Please wait...", "Repositioning Probe Tip", cxEvent, null) { StartPosition = System.Windows.Forms.FormStartPosition.CenterParent };

				cx.ShowDialog(new Action(() =>
				{
					try
					{
						m_rtDirector.AFM.Withdraw();

						if (cxEvent.WaitOne(0))
							return;

						TranslateTipAndSample(cxEvent);

						if (cxEvent.WaitOne(0))
							return;

						//remove all exiting optimized markers, since we move to a new position.
						this.Dispatcher.BeginInvoke(new Action(() =>
						{
							LaserStage.RemoveAllMarker(true);
							OptimizedIRPosCollection.Clear();

							m_hasOptimized = false;
							// The selected coordinates are reset to the map's current location
							// before panning to it.
							SelectedXCoordinateLabel = Map2D.XLocation;
							SelectedYCoordinateLabel = Map2D.YLocation;
							Map2D.Pan(SelectedXCoordinateLabel, SelectedYCoordinateLabel, SelectedZoom, SelectedZoom, true);
						}));

						m_rtDirector.AFM.Engage(cxEvent);

						if (cxEvent.WaitOne(0))
							return;

						m_rtDirector.AFM.AutoSetpoint();
						this.Dispatcher.BeginInvoke(new Action(() =>
						{

							try
							{


							if (cxEvent.WaitOne(0))
								return;

							//if OAP programmed to the stage set just change the steering.
							if (ConfigFileIR6455.SteeringSet.MOVETIP != this.SelectedSteeringSet.Value && ConfigFileIR6455.SteeringSet.OAPXY2 != this.SelectedSteeringSet.Value)
							{
								SaveFocusOffsets();
							}
							
							// Setting DialogResult to true reports success to whoever opened this
							// window as a dialog.
							this.DialogResult = true;
							this.Close();
							}
							catch (Exception exObj)
							{
								Program.ShowErrorMessage(exObj, "Internal Error");
							}
						}));
					}
					catch (Exception exObj)
					{
						Program.ShowErrorMessage(exObj, "Error");
					}
				}));

			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Optimize Error");
			}
		}

		private void GoToMenuItem_Click(object sender, RoutedEventArgs e)
		{
			// The same zoom, picked from m_availableZoom by the slider index, is used for both
			// axes.
			Map2D.Pan(SelectedOptimizedIRPos.XinUm, SelectedOptimizedIRPos.YinUm, m_availableZoom[SliderValue], m_availableZoom[SliderValue]);
		}

		/// <summary>
		/// Data for the profile comes from the optimize channel when the selected channel is marked
		/// as one, and from the plain channel otherwise.
		/// </summary>
		private void BeamProfileMenuItem_Click(object sender, RoutedEventArgs e)
		{
			try
			{

				//load forms
				AnalysisStudio.Controls.BeamProfileForm bpw = new AnalysisStudio.Controls.BeamProfileForm();

				//if optimized data us optimized channel
				if (SelectedChannel.IsOptimizeChannel)
				{
					bpw.SetData(GetPlugInData(GetData2D(SelectedChannel.OptChannel)));
				}
				else
				{
					bpw.SetData(GetPlugInData(GetData2D(SelectedChannel.Channel)));
				}

				bpw.ShowDialog();
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Optimzie Error");
			}
		}

		private void FocusCaptureMenuItem_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (FocusCaptureVisibility == Visibility.Visible)
				{
					FocusCaptureVisibility = Visibility.Collapsed;
				}
				else
				{
					FocusCaptureVisibility = Visibility.Visible;
				}

			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Optimzie Error");
			}
		}

		private void RemoveImgBtn_Click(object sender, RoutedEventArgs e)
		{
			System.Collections.IList itemlist = FocusCaptureList.SelectedItems;
			// Removing an item from the bound collection also drops it from SelectedItems, so
			// going backwards keeps the remaining indices valid.
			for (int i = itemlist.Count - 1; i >= 0; i--)
			{
				FocusCaptureCollection.Remove(itemlist[i] as FocusCaptureListView);
			}
		}

		private void ClearAllImgBtn_Click(object sender, RoutedEventArgs e)
		{
			FocusCaptureCollection.Clear();
		}

		private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				Image img = sender as Image;
				// A left click opens the image's own context menu.
				img.ContextMenu.IsOpen = true;
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Optimize Window");
			}
		}
		#endregion

		/// <summary>
		/// Unlike the button handlers above, these mouse handlers do nothing while EnableControls
		/// is false.
		/// </summary>
		private void buttonIRFocusUp_Click(object sender, MouseButtonEventArgs e)
		{
			try
			{
				if (!EnableControls)
				{
					return;
				}

				m_stepIsNegativeWay = false;
				(new Thread(StepFocus) { IsBackground = true }).Start();
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Error");
			}
		}

		private void buttonIRFocusDown_Click(object sender, MouseButtonEventArgs e)
		{
			try
			{
				if (!EnableControls)
				{
					return;
				}

				m_stepIsNegativeWay = true;
				(new Thread(StepFocus) { IsBackground = true }).Start();
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Error");
			}
		}

		private void buttonClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{

			try
			{
				// Closing only hides the focus capture panel; captured images stay in the
				// collection.
				FocusCaptureVisibility = Visibility.Collapsed;
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Error");
			}
		}

		/// <summary>
		/// Keeps the wavenumber, the stage marker and the scan mode in step with the list
		/// selection.
		/// </summary>
		private void OptimizedIRPosList_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			try
			{
				if (sender is ListView)
				{
					if (SelectedOptimizedIRPos != null)
					{
						SelectedWaveNumber = SelectedOptimizedIRPos.Wavenumber;
#pragma warning disable CS0618
						// The marker index is the item's position in OptimizedIRPosCollection, so
						// markers are taken to follow the collection order.
						LaserStage.ChangeSelectedMarker(OptimizedIRPosCollection.IndexOf(SelectedOptimizedIRPos));
#pragma warning restore
					}

					//Disable scan when multiple items are selected
					if (OptimizedIRPosList.SelectedItems.Count > 1)
					{
						// With several items selected, the "Auto Scan" label sends the next click
						// down the worker path and disables the context menu.
						ScanStopBtnLabel = "Auto Scan";
						ContextMenuEnabled = false;
					}
					else if (OptimizedIRPosList.SelectedItems.Count == 1)
					{
						ScanStopBtnLabel = "Scan";
						ContextMenuEnabled = true;
					}
					else //Selection cleared
					{
						ScanStopBtnLabel = "Scan";
						ContextMenuEnabled = false;
					}
				}
			}
			catch (Exception exObj)
			{
				Program.ShowErrorMessage(exObj, "Optimize Window");
			}
		}
	}
}
