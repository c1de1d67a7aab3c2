/*
 * Keeps per-tree-node acquisition settings (AFM, force curve, NuDMA, SNOM) and Y-axis info in
 * lists keyed by node ID, and turns finished sweeps or plug-in data into scan groups in the data
 * tree and plots on the graph. It also receives streamed lines from sweep, force-distance and
 * NuDMA producers. In that path DataBegin creates a new scan and disables the tree and tabs,
 * ReceiveData appends each block to the plot found through channelNodes by line parity and signal,
 * and DataComplete autosaves. CaptureSweepData and PushPlugInData lock the UI with a wait cursor
 * while they plot, then call Sweep_EnableControls to unlock it. Shared state includes
 * m_currentScanNode, channelNodes, Dirty and m_graph.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Numerics;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Threading;
using Lorvovia.AFMAutomation.Nanoscope;
using Lorvovia.AXD;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.Ir6455Usb;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using AnalysisStudio.Controls;
using AnalysisStudio.Force;
using AnalysisStudio.NanoTA;
using AnalysisStudio.NuDMA;
using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Lorvovia.Utilities;
using WeifenLuo.WinFormsUI.Docking;
using PointF = System.Windows.Point;
using Point = System.Drawing.Point;
using Color = System.Drawing.Color;
using Button = System.Windows.Forms.Button;
using Lorvovia.Exceptions;
using Lorvovia.Stage;
using Line = System.Windows.Shapes.Line;
using System.Linq.Expressions;

namespace AnalysisStudio.Sweep {
	public partial class DocSweep : DocAXD, ISweepConsumer, IForceDistanceConsumer, INuDMASweepConsumer
	{
		#region AFM Settings

		/// <summary>  
		/// Add AFM Settings   
		/// </summary>  
		/// <param name="id">Document ID</param>  
		/// <returns>AXDNanoTAAFMSettings</returns>  
		public AXDNanoTAAFMSettings AddAFMSettings(string id)
		{
			// A new entry is created only when none exists for this id. An existing entry is
			// returned unchanged, so a second call does not refresh the snapshot, and Dirty is set
			// only when something is added.
			if (!HasAFMSettings(id))
			{
				Dirty = true;

				AXDNanoTAAFMSettings settings = new AXDNanoTAAFMSettings();
				settings.ID = id;

                // These values are a snapshot of the live AFM, controller and NanoTA state at the
                // moment of the call.
                settings.EngageSetpoint = rtDirector.AFM.EngageSettings.DeltaSetpoint;
                settings.Setpoint = rtDirector.AFM.Setpoint;

				settings.SettleTime = rtDirector.AFM.EngageSettings.SettleTime;
				settings.ZFeedbackOn = rtDirector.AFM.EngageSettings.NanoTA.ScanWithZFeedback;
				settings.WithdrawHeight = rtDirector.AFM.EngageSettings.Withdraw.Height;

				settings.ACDriveOn = rtDirector.AFM.Controller.DriveACEnabled;
				settings.ACDriveFreqency = rtDirector.AFM.Controller.DriveFrequency;
				settings.ACDriveAmplitude = rtDirector.AFM.Controller.DriveAmplitude;

				settings.AuxDriveOn = rtDirector.AFM.Controller.AuxDriveACEnabled;
				settings.AuxDriveFrequency = rtDirector.AFM.Controller.AuxDriveFrequency;
				settings.AuxDriveAmplitude = rtDirector.AFM.Controller.AuxDriveAmplitude;

				settings.VHeat = rtDirector.NanoTA.HardwareInterface.HeatingVoltage;
                // In high-power 4X mode the stored heating voltage is multiplied by four, for
                // example 1.5 V is stored as 6.0 V. The calibration lookup below then uses the
                // scaled value.
                if (rtDirector.NanoTA.HighPower4X) {
                    settings.VHeat *= 4.0;
                }

                // calHeat is set only when a thermal calibration is loaded. The fit value is shown
                // with at most two decimals plus " C", so 123.456 becomes "123.46 C".
                if (rtDirector.ThermalCal.IsCalibrationLoaded)
                {
                    settings.calHeat = String.Format("{0:0.##} C", rtDirector.ThermalCal.GetFitValue(settings.VHeat));
                }

				// The absolute probe position is stored rounded to three decimals, so 12.34567
				// becomes 12.346.
				AFM.Location absLoc = rtDirector.AFM.GetAbsoluteProbeLocation();
                settings.Location.X = Math.Round(absLoc.X, 3);
                settings.Location.Y = Math.Round(absLoc.Y, 3);

                AFMSettings.Add(settings);
			}

			// The result is fetched through the lookup, so the caller gets the stored entry
			// whether it was just added or already existed.
			return GetAFMSettings(id);
		}

		#endregion

		#region ForceCurve Settings

		/// <summary>
		/// Linear search that returns the first entry with a matching ID, or null when there is
		/// none.
		/// </summary>
		public AXDForceCurveSettings GetForceCurveSettings(string id)
		{
			foreach (AXDForceCurveSettings settings in ForceCurveSettings)
			{
				if (settings.ID == id)
				{
					return settings;
				}
			}

			return null;
		}

		public bool HasForceCurveSettings(string id)
		{
			return (GetForceCurveSettings(id) != null);
		}

		public void AddForceCurveSettings(string id)
		{
			// Nothing is added if an entry already exists or if the director has no force manager.
			// The main form fills the new settings through CaptureSettings by ref.
			ManagerRealTimeForce rtForce = rtDirector.Force;

			if (!HasForceCurveSettings(id) && rtForce != null)
			{
				AXDForceCurveSettings settings = new AXDForceCurveSettings();
				settings.ID = id;
				Program.TheMainForm.CaptureSettings(ref settings);
				ForceCurveSettings.Add(settings);
			}
		}

		#endregion

		#region NuDMA Settings

		public AXDNuDMASettings GetNuDMASettings(string id)
		{
			foreach (AXDNuDMASettings settings in NuDMASettings)
			{
				if (settings.ID == id)
				{
					return settings;
				}
			}

			return null;
		}

		public bool HasNuDMASettings(string id)
		{
			return (GetNuDMASettings(id) != null);
		}

		public void AddNuDMASettings(string id)
		{
			// Same pattern as force curves: the entry is skipped when it already exists or no
			// NuDMA manager is present, and otherwise the main form's CaptureSettings fills it.
			ManagerRealTimeNuDMA rtNuDMA = rtDirector.NuDMA;

			if (!HasNuDMASettings(id) && rtNuDMA != null)
			{
				AXDNuDMASettings settings = new AXDNuDMASettings();
				settings.ID = id;
				Program.TheMainForm.CaptureSettings(ref settings);
				NuDMASettings.Add(settings);
			}
		}

		#endregion

		#region SNOM Settings

		public AXDSNOMSettings GetSNOMSettings(string id)
		{
			// The first entry whose ID equals id under string.Equals is returned, or null when
			// nothing matches.
			AXDSNOMSettings[] matches = SNOMSettings.Where(s => string.Equals(s.ID, id)).ToArray();
			if (matches.Length == 0)
			{
				return null;
			}

			return matches[0];
		}

		public bool HasSNOMSettings(string id)
		{
			return (GetSNOMSettings(id) != null);
		}

		public void AddSNOMSettings(string id, DataChannel channel)
		{
			// Skipped when there is no director, no SNOM manager, or an entry for this id already
			// exists. The channel argument is dereferenced below, so it must not be null.
			if (rtDirector != null && rtDirector.SNOM != null && !HasSNOMSettings(id))
			{
				AXDSNOMSettings settings = new AXDSNOMSettings() { ID = id };
				Program.TheMainForm.CaptureSettings(ref settings);
				// Harmonic and time constant are read from the lock-in only for channels flagged
				// IsZI. Other channels keep whatever CaptureSettings set.
				if (channel.IsZI)
				{
					try
					{
						double timeConstant = rtDirector.SNOM.Lockin.GetTimeConstant(channel);
						int harmonic = rtDirector.SNOM.Lockin.GetHarmonic(channel);
						settings.Harmonic = harmonic.ToString();
						// The time constant in seconds goes through DataValue with an " s" unit to
						// get its formatted PrettyString.
						settings.TimeConstant = new DataValue(timeConstant.ToString() + " s").PrettyString;
					}
					catch
					{
						// Any exception while reading the lock-in is swallowed, and both fields
						// are set to "n/a" instead.
						settings.Harmonic = "n/a";
						settings.TimeConstant = "n/a";
					}
				}
				SNOMSettings.Add(settings);
			}
		}

		#endregion

		#region Y-Axis Info

		/// <summary>
		/// Returns the Yaxis info for a given ID (GUID of tree node), or null if there is none.
		/// </summary>
		/// <param name="id">Guid of treeNode being queried</param>
		/// <returns>Yaxis info for given id, or null.</returns>        		
		public AXDDataAxisInfo GetYAxisInfo(string id)
		{
			try
			{
				// List.Find returns null when no entry matches. Any exception is also swallowed,
				// giving null.
				return YAxisInfo.Find(info => info.ID == id);
			}
			catch { }
			return null;
		}

		/// <summary>
		/// Returns a bool for the existence of specific Yaxis info for a given ID (GUID of tree node).
		/// </summary>
		/// <param name="id">Guid of treeNode being queried</param>
		/// <returns>Bool indicating existence of Yaxis info for given id.</returns>        		
		public bool HasYAxisInfo(string id)
		{
			return (GetYAxisInfo(id) != null);
		}

		/// <summary>
		/// Adds a Yaxis info based upon an ID. 
		/// </summary>
		/// <param name="id">GUID indicating the specific nodes on the tree</param>
		/// <param name="channel">DataChannel being added.</param>
		public AXDDataAxisInfo AddYAxisInfo(string id, DataChannel channel)
		{
			// An existing entry for this id is kept as is and not overwritten with the new
			// channel's values.
			if (!HasYAxisInfo(id))
			{
				AXDDataAxisInfo info = new AXDDataAxisInfo();
				info.ID = id;
				info.DataSignal = channel.DataSignal;
				info.Units = channel.Units;
				info.Color = channel.Color;
				info.Label = channel.Label;
				// The caption joins label and units, so label "Height" with units "nm" gives
				// "Height (nm)".
				info.Caption = String.Format("{0} ({1})", channel.Label, channel.Units);
				YAxisInfo.Add(info);
			}

			return GetYAxisInfo(id);
		}
		/// <summary>
		/// Overload for plug-in data. It takes the signal, units, color and label from the
		/// PlugInData1D and, unlike the public overload, returns nothing.
		/// </summary>
		private void AddYAxisInfo(string id, PlugInData1D pid)
		{
			if (!HasYAxisInfo(id))
			{
				AXDDataAxisInfo info = new AXDDataAxisInfo();
				info.ID = id;
				info.DataSignal = pid.DataType;
				info.Units = pid.YUnits.ToString();
				info.Color = pid.Color;
				info.Label = pid.DataTypeLabel;
				info.Caption = string.Format("{0} ({1})", info.Label, info.Units);
				YAxisInfo.Add(info);
			}
		}

		#endregion

		/// <summary>
		/// Builds one PlugInData1D for each visible plot that maps back to a tree node, using the
		/// node text as the name and the node name as the reference.
		/// </summary>
		public PlugInDataCollection GetAllVisibleCurves()
		{
			PlugInDataCollection collection = new PlugInDataCollection();

			foreach (WaveformPlot plot in m_graph.Plots)
			{
				if (plot.Visible)
				{
					TreeNode node = NodeByPlot(plot);
					if (node != null)
					{
						double start = plot.DefaultStart;
						double increment = plot.DefaultIncrement;
						double[] x = plot.GetXData();
						// With at least two X points, start and mean spacing come from the actual
						// X data. For example, 5 points from 0 to 2.0 give start 0 and increment
						// (2.0 - 0) / 4 = 0.5. Otherwise the plot defaults are used.
						if (x != null && x.Length > 1)
						{
							start = x[0];
							increment = (x[x.Length - 1] - x[0]) / (x.Length - 1);
						}

						PlugInData1D pid = new PlugInData1D(plot.GetYData());
						pid.Name = node.Text;
						pid.DataType = (string)plot.Tag;
						pid.Reference = node.Name;
						// Resolution is the reciprocal of the increment, so an increment of 0.5
						// gives 2 samples per unit.
						pid.Resolution = 1.0 / increment;
						pid.Start = start;
						pid.DrawColor = plot.LineColor;
						// X units are spatial when the document is calibrated and unitless
						// otherwise.
						pid.XUnits = Calibrated ? new DataUnit(Metric.Space) : new DataUnit(Metric.None);

						AXDSweep sweep = GetSweep(node.Name);
						// SampleRate is filled only when a sweep record exists under the node's
						// name.
						if (sweep != null)
						{
							pid.SampleRate = sweep.DataRate;
						}

						collection.Add(pid);
					}
				}
			}

			return collection;
		}

		public void CaptureSweepData(SweepParameters sweepParams, IEnumerable<SweepData> trace, IEnumerable<SweepData> retrace = null)
		{
			// One trace entry is required per acquisition channel. A bidirectional sweep also
			// needs a retrace with the same count. Either mismatch throws ArgumentException.
			if (!Equals(sweepParams.AcqChannels.Count, trace.Count()))
			{
				throw new ArgumentException();
			}
			if (sweepParams.IsBiDirectional &&
				(retrace == null || !Equals(trace.Count(), retrace.Count())))
			{
				throw new ArgumentException();
			}

			// A lone axis with no caption is removed before new scan nodes are added. The same
			// check is applied to the X axes below.
			if (m_graph.YAxes.Count == 1 && string.IsNullOrEmpty(m_graph.YAxes[0].Caption))
			{
				m_graph.YAxes.Clear();
			}

			if (m_graph.XAxes.Count == 1 && string.IsNullOrEmpty(m_graph.XAxes[0].Caption))
			{
				m_graph.XAxes.Clear();
			}

			TreeNode groupNode = new TreeNode(CreateNewScanGroupLabel(), Constants.IMGLIST_MEMORY_SCAN, Constants.IMGLIST_MEMORY_SCAN) { Name = Guid.NewGuid().ToString(), Checked = true };
			m_dataTree.Nodes.Add(groupNode);

			Dictionary<TreeNode, SweepData> nodeData = new Dictionary<TreeNode, SweepData>();
			foreach (DataChannel channel in sweepParams.AcqChannels)
			{
				TreeNode node = NewScanNode(sweepParams, channel);
				// First throws InvalidOperationException if no trace entry matches this channel.
				SweepData data = trace.First(s => Equals(s.yChannel, channel));
				// The node is always created, but a trace of one point or fewer is not attached to
				// the group, so it is never plotted.
				if (data.yData.Length > 1)
				{
					nodeData[node] = data;
					groupNode.Nodes.Add(node);
				}

				if (sweepParams.IsBiDirectional)
				{
					Color baseColor = ((WaveformPlot)node.Tag).LineColor;
					// The retrace color is the RGB inverse of the trace color, so (0,0,255)
					// becomes (255,255,0). If all three components exceed 205, as with black
					// inverting to white, the color is clamped to (205,205,205).
					Color invertColor = Color.FromArgb(baseColor.A, (255 - baseColor.R), (255 - baseColor.G), (255 - baseColor.B));
					if (invertColor.R > 205 && invertColor.G > 205 && invertColor.B > 205)
					{
						invertColor = Color.FromArgb(baseColor.A, 205, 205, 205);
					}

					// The retrace node is built from a clone of the parameters with Start and End
					// swapped.
					SweepParameters params2 = sweepParams.Clone() as SweepParameters;
					params2.Start = sweepParams.End;
					params2.End = sweepParams.Start;

					TreeNode node2 = NewScanNode(params2, channel);
					((node2.Tag as WaveformPlot)).LineColor = invertColor;
					// Direction labels follow DefaultStart. If the retrace starts higher, the
					// trace is "Up" and the retrace "Dn"; otherwise the labels are reversed.
					if ((node2.Tag as WaveformPlot).DefaultStart > (node.Tag as WaveformPlot).DefaultStart)
					{
						node.Text += " Up";
						node2.Text += " Dn";
					}
					else
					{
						node.Text += " Dn";
						node2.Text += " Up";
					}

					data = retrace.First(s => Equals(s.yChannel, channel));
					if (data.yData.Length > 1)
					{
						nodeData[node2] = data;
						groupNode.Nodes.Add(node2);
					}
				}

				m_ctrlChannelVisibility.AddChannel(channel.Label, channel.DataSignal, channel.LineColor);
			}
			groupNode.Expand();

			Dirty = true;
			m_dataTree.SelectedNode = groupNode;
			m_currentScanNode = groupNode;
			m_tabControl.SelectedIndex = 0;
			m_graph.ResetZoomPan();
			Cursor = Cursors.WaitCursor;
			m_tabControl.Enabled = false;
			m_dataTree.Enabled = false;

			if (m_currentScanNode == null)
			{
				throw new Exception("something went wrong");
			}

			// A child is plotted only if it is a waveform node with data from nodeData. Settings
			// are added for each child according to the director's acquisition mode, and modes
			// other than these three add none.
			foreach (TreeNode node in m_currentScanNode.Nodes)
			{
				WaveformPlot plot = (SignalTreeNodeType.WAVEFORM == GetNodeType(node)) ? node.Tag as WaveformPlot : null;
				SweepData data = nodeData.ContainsKey(node) ? nodeData[node] : null;
				if (plot != null && data != null)
				{
					plot.ClearData();
					plot.DefaultStart = data.xStart;
					plot.DefaultIncrement = data.xIncrement;
					plot.PlotY(data.yData);
				}

				switch (rtDirector.AcquisitionMode)
				{
					case DirectorOfRealtimeManagement.AcqMode.ForceCurves:
						AddForceCurveSettings(node.Name);
						break;
					case DirectorOfRealtimeManagement.AcqMode.NuDMA:
						AddNuDMASettings(node.Name);
						break;
					case DirectorOfRealtimeManagement.AcqMode.SNOM:
						AddSNOMSettings(node.Name, data.yChannel);
						break;
				}
			}

			// Re-enables the tree, tabs and cursor disabled above, then autosaves.
			Sweep_EnableControls();

			AutoSaveDocument();
		}

		/// <summary>
		/// Entries whose Reference is an SNOMSpectra get one new top-level node per distinct
		/// spectra. When any such node exists, entries without a spectra are dropped and the plain
		/// group node is never added. When none exists, all entries go under one new group.
		/// </summary>
		public void PushPlugInData(PlugInDataCollection collection)
		{
			if (m_graph.YAxes.Count == 1 && string.IsNullOrEmpty(m_graph.YAxes[0].Caption))
			{
				m_graph.YAxes.Clear();
			}

			if (m_graph.XAxes.Count == 1 && string.IsNullOrEmpty(m_graph.XAxes[0].Caption))
			{
				m_graph.XAxes.Clear();
			}

            TreeNode groupNode = new TreeNode(CreateNewScanGroupLabel(), Constants.IMGLIST_MEMORY_SCAN, Constants.IMGLIST_MEMORY_SCAN);
            groupNode.Name = Guid.NewGuid().ToString();
            groupNode.Checked = true;

            Dictionary<SNOMSpectra, TreeNode> spectraGroups = new Dictionary<SNOMSpectra, TreeNode>();

			foreach (PlugInData pid in collection)
			{
                SNOMSpectra spectra = pid.Reference as SNOMSpectra;
                if (spectra == null)
                {
                    continue;
                }

                // Skipping repeats gives each distinct spectra exactly one node.
                if (spectraGroups.Keys.Contains(spectra))
                {
                    continue;
                }

                TreeNode node = new TreeNode(spectra.Label, Constants.IMGLIST_MEMORY_SCAN, Constants.IMGLIST_MEMORY_SCAN);
                node.Name = Guid.NewGuid().ToString();
	            node.Checked = true;

                spectraGroups.Add(spectra, node);
                m_dataTree.Nodes.Add(node);
            }

            if (spectraGroups.Count == 0) {
                m_dataTree.Nodes.Add(groupNode);
            }

            Dictionary<TreeNode, PlugInData1D> nodeData = new Dictionary<TreeNode, PlugInData1D>();

            // The foreach casts each entry to PlugInData1D, and null entries are skipped.
            foreach (PlugInData1D pid in collection)
			{
			    if (pid == null) {
			        continue;
			    }

                SNOMSpectra spectra = pid.Reference as SNOMSpectra;
                if (spectra != null)
                {
                    // groupNode is reassigned here, so the selection below ends up on the last
                    // spectra node processed rather than the plain group.
                    groupNode = spectraGroups[spectra];
                }
                else if (spectraGroups.Count > 0)
                {
                    continue;
                }


                // An entry with one point or fewer gets no node, but its channel is still
                // registered for visibility.
                if (pid.YData != null && pid.YData.Length > 1)
				{
					TreeNode node = NewScanNode(pid);
					nodeData[node] = pid;
					groupNode.Nodes.Add(node);
				}

				m_ctrlChannelVisibility.AddChannel(pid.DataTypeLabel, pid.DataType, pid.DrawColor);
			}

		    m_dataTree.ExpandAll();

            Dirty = true;
            // groupNode is either the plain group or the last spectra node assigned in the loop
            // above.
            m_dataTree.SelectedNode = groupNode;
            m_currentScanNode = groupNode;
            m_tabControl.SelectedIndex = 0;

            m_graph.ResetZoomPan();
            Cursor = Cursors.WaitCursor;
            m_tabControl.Enabled = false;
            m_dataTree.Enabled = false;

            // Each spectra group is plotted in turn, leaving m_currentScanNode on the last one.
            // The increment is the reciprocal of Resolution, so a resolution of 4 gives 0.25.
            if (spectraGroups.Count > 0) {
                foreach (TreeNode subGroup in spectraGroups.Values) {
                    m_currentScanNode = subGroup;
                    if (m_currentScanNode == null) {
                        throw new Exception("Object Null Error: Document Sweep Tree Node");
                    }
                    foreach (TreeNode node in m_currentScanNode.Nodes) {
                        WaveformPlot plot = (SignalTreeNodeType.WAVEFORM == GetNodeType(node)) ? node.Tag as WaveformPlot : null;
                        PlugInData1D data = nodeData.ContainsKey(node) ? nodeData[node] : null;
                        if (plot != null && data != null) {
                            plot.ClearData();
                            plot.DefaultStart = data.Start;
                            plot.DefaultIncrement = 1.0 / data.Resolution;
                            plot.PlotY(data.YData);
                        }
                    }
                }
            } else {
                if (m_currentScanNode == null) {
                    throw new Exception("Object Null Error: Document Sweep Tree Node");
                }
                foreach (TreeNode node in m_currentScanNode.Nodes) {
                    WaveformPlot plot = (SignalTreeNodeType.WAVEFORM == GetNodeType(node)) ? node.Tag as WaveformPlot : null;
                    PlugInData1D data = nodeData.ContainsKey(node) ? nodeData[node] : null;
                    if (plot != null && data != null) {
                        plot.ClearData();
                        plot.DefaultStart = data.Start;
                        plot.DefaultIncrement = 1.0 / data.Resolution;
                        plot.PlotY(data.YData);
                    }
                }
            }

			Sweep_EnableControls();

			AutoSaveDocument();
		}

		void ISweepConsumer.DataBegin(SweepParameters sweepParameters)
        {
			// Invoke runs the call synchronously on the UI thread and returns before any UI state
			// is touched from the calling thread.
			if (InvokeRequired)
            {
				Invoke(new Action<SweepParameters>(((ISweepConsumer)this).DataBegin), new object[] { sweepParameters });
				return;
			}

			Dirty = true;
			
			// Both parity maps are cleared before CreateNewScan, so incoming lines route only to
			// nodes of the new scan.
			channelNodes[0].Clear();
			channelNodes[1].Clear();
			CreateNewScan(sweepParameters);
			m_tabControl.SelectedIndex = 0;

			m_graph.ResetZoomPan();
			Cursor = Cursors.WaitCursor;
			m_tabControl.Enabled = false;
			m_dataTree.Enabled = false;
		}

        void ISweepConsumer.ReceiveData(uint lineNumber, DataChannel acqChannel, double[] data)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<uint, DataChannel, double[]>(((ISweepConsumer)this).ReceiveData), lineNumber, acqChannel, data);
                return;
            }

            if (m_currentScanNode != null)
            {
                TreeNode node;
                // Even line numbers use channelNodes[0] and odd ones channelNodes[1]. If the odd
                // map has no entry for the signal, the even map is used, so one-direction scans
                // plot every line on a single node.
                if (channelNodes[lineNumber % 2].ContainsKey(acqChannel.DataSignal))
                {
                    node = channelNodes[lineNumber % 2][acqChannel.DataSignal];
                }
                else {
                    node = channelNodes[0][acqChannel.DataSignal];
                }

                if (node != null && SignalTreeNodeType.WAVEFORM == GetNodeType(node))
                {
                    ((WaveformPlot)node.Tag).PlotYAppend(data);
                    // Only the first X axis is autoscaled after each append.
                    AutoScaleAxis(m_graph.XAxes[0]);
                }
            }
        }

		void ISweepConsumer.DataComplete()
        {
			// Only autosaves. The UI disabled in DataBegin is re-enabled elsewhere, through
			// Sweep_EnableControls.
			AutoSaveDocument();
		}

		void IForceDistanceConsumer.DataBegin(ForceCurveParameters forceParameters)
		{
			if (InvokeRequired)
			{
				Invoke(new Action<ForceCurveParameters>(((IForceDistanceConsumer)this).DataBegin), new object[] { forceParameters });
				return;
			}

			// Unlike the sweep and NuDMA DataBegin, channelNodes is not cleared here before the
			// new scan is created.
			Dirty = true;

			CreateNewScan(forceParameters);
			m_tabControl.SelectedIndex = 0;

			m_graph.ResetZoomPan();
			Cursor = Cursors.WaitCursor;
			m_tabControl.Enabled = false;
			m_dataTree.Enabled = false;
		}

		void IForceDistanceConsumer.ReceiveData(uint lineNumber, DataChannel acqChannel, double[] data, double lineZStart, double lineZEnd)
		{
			if (InvokeRequired)
			{
				Invoke(new Action<uint, DataChannel, double[], double, double>(((IForceDistanceConsumer)this).ReceiveData), new object[] { lineNumber, acqChannel, data, lineZStart, lineZEnd });
				return;
			}

			if (m_currentScanNode != null)
			{
                TreeNode node;
                if (channelNodes[lineNumber % 2].ContainsKey(acqChannel.DataSignal))
                {
                    node = channelNodes[lineNumber % 2][acqChannel.DataSignal];
                }
                else {
                    node = channelNodes[0][acqChannel.DataSignal];
                }

                if (node != null && SignalTreeNodeType.WAVEFORM == GetNodeType(node))
                {
                    WaveformPlot plot = (WaveformPlot)node.Tag;
                    int length = plot.GetYData().Length;
                    // On the first block, X starts at lineZStart and the Z span is spread over its
                    // points. For example, Z from 0 to 100 over 11 points gives an increment of
                    // 10. A single point leaves the increment at 0.
                    if (length == 0)
                    {
                        plot.ClearData();
                        plot.DefaultStart = lineZStart;
                        plot.DefaultIncrement = 0.0;
                        plot.HistoryCapacity = Math.Max(plot.HistoryCapacity, data.Length);
                        if (data.Length > 1)
                        {
                            plot.DefaultIncrement = (lineZEnd - lineZStart) / (data.Length - 1);
                        }
                        plot.PlotY(data);
                    }
                    else
                    {
                        // Later blocks recompute the increment over all points so the plot still
                        // spans the Z range. For example, 11 existing plus 10 new points give 100
                        // / 20 = 5. HistoryCapacity grows so the appended points fit.
                        plot.DefaultIncrement = (lineZEnd - lineZStart) / (length + data.Length - 1);
                        plot.HistoryCapacity = Math.Max(plot.HistoryCapacity, length + data.Length);
                        plot.PlotYAppend(data);
                    }
                    AutoScaleAxis(m_graph.XAxes[0]);
                }
            }
		}

		/// <summary>
		/// Forwards to the sweep DataComplete, which autosaves.
		/// </summary>
		void IForceDistanceConsumer.DataComplete()
		{
			((ISweepConsumer)this).DataComplete();
		}

		void INuDMASweepConsumer.DataBegin(NuDMAParameters nuDMAParameters)
		{
			if (InvokeRequired)
			{
				Invoke(new Action<NuDMAParameters>(((INuDMASweepConsumer)this).DataBegin), new object[] { nuDMAParameters });
				return;
			}

			Dirty = true;
			
			channelNodes[0].Clear();
			channelNodes[1].Clear();
			CreateNewScan(nuDMAParameters);
			m_tabControl.SelectedIndex = 0;

			m_graph.ResetZoomPan();
			Cursor = Cursors.WaitCursor;
			m_tabControl.Enabled = false;
			m_dataTree.Enabled = false;
		}

		/// <summary>
		/// Forwards to the sweep ReceiveData, so NuDMA lines use the same parity routing.
		/// </summary>
		void INuDMASweepConsumer.ReceiveData(uint lineNumber, DataChannel acqChannel, double[] data)
		{
			((ISweepConsumer)this).ReceiveData(lineNumber, acqChannel, data);
		}

		void INuDMASweepConsumer.DataComplete()
		{
			((ISweepConsumer)this).DataComplete();
		}

		private void Sweep_EnableControls()
        {
			// Marshals to the UI thread, then clears the AcquisitionMode flag, re-enables the tree
			// and tabs, restores the arrow cursor and refreshes tree visibility.
			if (InvokeRequired)
            {
				Invoke(new Action(Sweep_EnableControls));
				return;
			}

			AcquisitionMode = false;
			m_dataTree.Enabled = true;
			m_tabControl.Enabled = true;
			Cursor = Cursors.Arrow;
			UpdateTreeVisibility();
		}

		private void m_dataTree_NodesSelected(SignalNodeCollection nodes)
		{
			UnPaintAllNodes();
			PaintSelectedNodes();
			// The map selection is cleared only when at least one tree node is selected.
			// Properties are reloaded in either case.
			if (nodes.Count > 0)
			{
				m_map.Deselect();
			}
			LoadSelectedTreeNodeProperties();
		}

		private void m_dataTree_NodesDeleted(SignalNodeCollection nodes)
        {
			// Each deleted node is removed, then painting, visibility and the property view are
			// refreshed once for the whole batch.
			foreach (TreeNode node in nodes)
			{
                RemoveNode(node);
            }
			UnPaintAllNodes();
			PaintSelectedNodes();

			UpdateTreeVisibility();
			LoadSelectedTreeNodeProperties();
		}

		private void m_collapseSelectedFoldersToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				foreach (TreeNode node in m_dataTree.SelectedNodes)
				{
					// Only root folders are collapsed, and any error is shown to the user rather
					// than thrown.
					if (node.Parent == null)
					{
						node.Collapse();
					}
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex);
			}
		}

		private void m_expandSelectedFoldersToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				foreach (TreeNode node in m_dataTree.SelectedNodes)
				{
					// Only root folders are expanded, and any error is shown to the user rather
					// than thrown.
					if (node.Parent == null)
					{
						node.Expand();
					}
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex);
			}
		}

		private void m_dataTree_AfterCheck(object sender, TreeViewEventArgs e)
		{
			try
			{
				// Redraws are batched, and EndUpdate runs in finally even when an update fails.
				m_graph.BeginUpdate();
				try
				{
					Dirty = true;

					object zoomPan = null;
					// The zoom state is saved only when the graph is zoomed. It is restored after
					// autoscaling, so the user's zoom survives a check change.
					if (m_graph.IsZoomed())
					{
						zoomPan = m_graph.FetchZoomPanState();
					}

					List<Axis> changedAxes = new List<Axis>();

					if (e.Node != null)
					{
						// A node counts as visible only if it is checked and it is either a root
						// or its parent is checked.
						UpdateNodeVisibility(e.Node, e.Node.Checked && (e.Node.Parent == null || e.Node.Parent.Checked), changedAxes);
					}
					// Each affected axis is autoscaled once, even if several plots changed it.
					foreach (Axis axis in changedAxes.Distinct())
					{
						AutoScaleAxis(axis);
					}

					if (zoomPan != null)
					{
						m_graph.RestoreZoomPanState(zoomPan);
					}
				}
				finally
				{
					m_graph.EndUpdate();
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Document Error");
			}
		}
	}
}
