/*
 * Drives the force-curve control panel's reaction to the realtime managers: it enables and
 * disables controls around sweeps, starts and aborts single or continuous sweeps, and plots
 * incoming force-distance data. Sweep lines arrive through ReceiveData, which routes even line
 * numbers to the trace plots and odd ones to the retrace plots, appends chunks of the same line
 * and, when a new line begins, runs auto center and auto range for the line just finished. The
 * lastLine dictionary is shared state, cleared by DataBegin and DataComplete. AcquireStart raises
 * PreSweep first, then aligns the setpoint and Z limit before SweepStart builds the
 * ForceCurveParameters. The IArrayController members forward to m_rtManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using NationalInstruments.UI;

using Lorvovia.Logger;
using Lorvovia.Exceptions;

using Lorvovia.Ir6455Usb;
using Lorvovia;
using Lorvovia.Metric;
using Lorvovia.Controls;
using Lorvovia.Stage;
using AnalysisStudio.AFM;
using Range = NationalInstruments.UI.Range;

namespace AnalysisStudio.Force
{
	public partial class ControlPanelForceCurves : ControlPanel, IRealtimeComponent, IRegistryPersistence, IForceDistanceConsumer, IArrayController, IArrayControllerBase
	{
		/// <summary>
		/// Shows or hides the advanced channel parameters and each channel's display-scale row,
		/// keyed by whether that channel is enabled.
		/// </summary>
		private void UpdateSignalsGUI()
		{
			// Layout is suspended so the many visibility changes cause one relayout, and the
			// finally block resumes it even if a visibility update throws.
			tableLayoutPanel8.SuspendLayout();
			try
			{
			    linkLabelAdvanced.Text = (ShowAdvanced) ? "...less" : "more...";
				m_paramChannel1.Visible = ShowAdvanced;
				m_paramChannel2.Visible = ShowAdvanced;
				m_paramChannel3.Visible = ShowAdvanced;
				label7.Visible = label4.Visible = m_tbDisplayCenter0.Visible = m_tbDisplayRange0.Visible = m_chkAutoCenter0.Visible = m_chkAutoRange0.Visible = ChannelEnabled(0);
				label14.Visible = label15.Visible = m_tbDisplayCenter1.Visible = m_tbDisplayRange1.Visible = m_chkAutoCenter1.Visible = m_chkAutoRange1.Visible = ChannelEnabled(1);
				label17.Visible = label18.Visible = m_tbDisplayCenter2.Visible = m_tbDisplayRange2.Visible = m_chkAutoCenter2.Visible = m_chkAutoRange2.Visible = ChannelEnabled(2);
				label20.Visible = label21.Visible = m_tbDisplayCenter3.Visible = m_tbDisplayRange3.Visible = m_chkAutoCenter3.Visible = m_chkAutoRange3.Visible = ChannelEnabled(3);
			}
			finally
			{
				tableLayoutPanel8.ResumeLayout(false);
				tableLayoutPanel8.PerformLayout();
			}
		}
		/// <summary>
		/// Until rtDirector is assigned the panel is not wired to the realtime system, so
		/// visibility changes are ignored; hiding the panel closes the array form and hides the
		/// settings panel.
		/// </summary>
		private void ControlPanelForceCurves_VisibleChanged(object sender, EventArgs e)
		{
			if (null == rtDirector)
				return;
			if (!Visible)
			{
				if (m_arrayForm != null) m_arrayForm.Close();
				m_controlPanelSettings.Hide();
			}
		}
		private void ControlPanelForceCurves_EnabledChanged(object sender, EventArgs e)
		{
			if (!Enabled)
			{
				m_controlPanelSettings.Hide();
			}
		}
		/// <summary>
		/// Attaches the realtime acquisition events only while the director is in ForceCurves mode
		/// and detaches them for any other mode; failures are shown to the user rather than
		/// propagated.
		/// </summary>
		private void rtDirector_AcquisitionModeChanged(DirectorOfRealtimeManagement.AcqMode obj)
		{
			try
			{				
				if (DirectorOfRealtimeManagement.AcqMode.ForceCurves.Equals(obj))
				{
					LoadACQRTEvents();
				}
				else
				{
					UnloadACQRTEvents();
				}
			}
			catch (Exception exception)
			{
				Program.ShowErrorMessage(exception, "Force Curve Mode Error");
			}
		}
		#region Events from Force RT Manager
		/// <summary>
		/// Re-enables the sweep controls after an acquisition, but does nothing while an array or
		/// map run is in progress, since those runs keep the controls locked between points.
		/// </summary>
		private void Force_EnableControls()
		{
			if (m_rtManager.ArrayMode || m_rtManager.MapMode)
				return;
			m_gbGeneral.Enabled = true;
			m_gbLimit.Enabled = true;
			m_gbForce.Enabled = true;
			m_gbScope.Enabled = true;
			m_btnAcquire.Enabled = true;
			m_toolStripButtonStart.Enabled = true;
			m_toolStripButtonStop.Enabled = false;
			m_toolStripButtonCapture.Enabled = true;
			m_btnStartLaser.Enabled = true;
			m_btnStopLaser.Enabled = true;
			// Z feedback is re-enabled only when the AFM is engaged and the user asked for it to
			// be restored on stop; the feedback state is refreshed in every case.
			if (m_rtManagerAFM.IsEngaged)
			{
				if (m_chkRestoreFeedbackOnStop.Checked)
				{
					m_rtManagerAFM.DoEnableZFeedback();
				}
				m_rtManagerAFM.DoEnableZFeedbackControls();
			}
			m_rtManagerAFM.DoUpdateZFeedback();
		}
		/// <summary>
		/// While sweeping continuously the parameter groups stay editable; otherwise they and the
		/// capture and acquire buttons are locked for the operation.
		/// </summary>
		private void Force_DisableControls(object sender, DisableControlsEventArgs e)
		{
			if (!IsSweepingContinuously)
			{
				m_gbGeneral.Enabled = false;
				m_gbLimit.Enabled = false;
				m_gbForce.Enabled = false;
				m_gbScope.Enabled = false;
				m_toolStripButtonCapture.Enabled = false;
				m_btnStartLaser.Enabled = true;
				m_btnStopLaser.Enabled = true;
				m_btnAcquire.Enabled = false;
			}
			m_toolStripButtonStart.Enabled = false;
			// Stop is offered only when a controller is connected, no map run is active and the
			// event reports the operation as cancellable.
			m_toolStripButtonStop.Enabled = m_rtManager.ControllerConnected() && !m_rtManager.MapMode && e.IsCancellableOperation;
		}
		private void Force_UpdateHardware() 
		{
			// The array button is offered only when the hardware has a scan stage or a motor
			// stage.
			bool bUsesBBF = m_rtManager.Hardware.HasScanStage || m_rtManager.Hardware.HasMotorStage;
			m_btnArray.Visible = bUsesBBF;
		}
		private void Force_InitializeHardware() { }
		/// <summary>
		/// A running continuous sweep is aborted when hardware is deinitialized, and the flag is
		/// cleared so later start and abort paths treat the panel as idle.
		/// </summary>
		private void Force_DeinitializeHardware()
		{
			if (IsSweepingContinuously)
			{
				m_rtManager.Abort();
				IsSweepingContinuously = false;
			}
		}
		/// <summary>
		/// A start request ends any running continuous sweep before a single acquisition begins.
		/// </summary>
		private void Force_ScanStartRequest()
		{
			if (IsSweepingContinuously)
			{
				m_rtManager.Abort();
				IsSweepingContinuously = false;
			}
			AcquireStart();
		}
		private void Force_AbortRequest()
		{
			AcquireAbort();
		}
        private void Force_ScanComplete()
        {
            // reflect state of feedback as determined by the state machine
            m_rtManagerAFM.DoUpdateAFMMode();
        }
        private void Force_ArrayNextScanRequest()
        {
			//make sure feedback is on
			if (m_rtManagerAFM.IsEngaged)
			{
				m_rtManagerAFM.DoEnableZFeedback();
				m_rtManagerAFM.DoEnableZFeedbackControls();
				m_rtManagerAFM.DoUpdateZFeedback();
			}
		}
		#endregion
		#region Events from AFM RT Manager (Listening)
		/// <summary>
		/// Called from the AFM manager possibly off the UI thread, so it re-invokes itself on the
		/// UI thread before touching controls; starting an AFM scan blocks force-curve acquisition.
		/// </summary>
		private void AFM_ScanStartEvent()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new Action(AFM_ScanStartEvent));
				return;
			}
			m_toolStripButtonStart.Enabled = false;
			m_btnAcquire.Enabled = false;
		}
		/// <summary>
		/// Mirrors AFM_ScanStartEvent and unlocks the start and acquire controls once the AFM scan
		/// stops.
		/// </summary>
		private void AFM_ScanStopEvent()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new Action(AFM_ScanStopEvent));
				return;
			}
			m_toolStripButtonStart.Enabled = true;
			m_btnAcquire.Enabled = true;
		}
		/// <summary>
		/// Engaging or moving the Z stage invalidates the current Z limit, so the next AcquireStart
		/// recomputes it from the piezo height.
		/// </summary>
		private void AFM_Engaged()
		{
			HasAcquiredSinceEngaged = false;
		}
		private void AFM_ZStageMoved(double obj)
		{
			HasAcquiredSinceEngaged = false;
		}
        /// <summary>
        /// bPropagate guards against reentrance: while the setpoint box and cursor are updated,
        /// further setpoint notifications raised by that update are ignored, and the finally block
        /// restores the guard. The raw setpoint is mapped through the feedback channel scale and
        /// offset, e.g. setpoint 0.5 with scale 2 and offset 1 gives 2.
        /// </summary>
        private void AFM_DeflectionFeedbackSetpointUpdated(double setpoint)
        {
            if (bPropagate)
            {
                bPropagate = false;
                try
                {
                    var ch = m_rtManagerAFM.FeedbackInputChannel;
                    m_tbSetpoint.Value = setpoint * ch.Scale + ch.Offset;
                    if (m_setpointCursor.Visible)
                        m_setpointCursor.YPosition = setpoint * ch.Scale + ch.Offset;
                }
                finally { bPropagate = true; }
            }
        }
        /// <summary>
        /// A mode change can alter the feedback channel, so the displayed setpoint is recomputed
        /// from the manager's current setpoint before the mode GUI is refreshed.
        /// </summary>
        private void AFM_AFMModeUpdated(AFMMode mode)
        {
            AFM_DeflectionFeedbackSetpointUpdated(m_rtManagerAFM.Setpoint);
            UpdateAFMModeGUI();
        }
		#endregion
		#region Events from Interferometer RT Manager (Listening)
		/// <summary>
		/// Starting a new data set forgets the last line seen per signal, so the first chunk of
		/// each signal is treated as a new line.
		/// </summary>
		void IForceDistanceConsumer.DataBegin(ForceCurveParameters forceParams)
		{
			lastLine.Clear();
		}
		/// <summary>
		/// Marshals to the UI thread, then finds every display slot whose selected channel has the
		/// same data signal as the incoming channel; one signal can feed several slots.
		/// </summary>
		void IForceDistanceConsumer.ReceiveData(uint lineNumber, Lorvovia.Data.DataChannel acqChannel, double[] data, double lineZStart, double lineZEnd)
		{
			if (InvokeRequired)
			{
				Invoke(new Action<uint, Lorvovia.Data.DataChannel, double[], double, double>(((IForceDistanceConsumer)this).ReceiveData), lineNumber, acqChannel, data, lineZStart, lineZEnd);
				return;
			}
			Lorvovia.Data.DataChannel[] thisChannels = m_controlPanelSettings.GetSelectedAcqChannels();
			List<int> vsChannels = new List<int>();
			for (int i = 0; i < thisChannels.Length; ++i)
				if (thisChannels[i].DataSignal == acqChannel.DataSignal)
					vsChannels.Add(i);

			// Same line number as the last chunk for this signal means a continuation, so data is
			// appended rather than replotted.
			if (lastLine.ContainsKey(acqChannel.DataSignal) && lastLine[acqChannel.DataSignal] == lineNumber)
			{
				foreach (int ch in vsChannels)
				{
					// Even line numbers are drawn on the trace plot and odd ones on the retrace
					// plot; otherTrace is the opposite plot, used to widen the X axis.
					WaveformPlot trace = (lineNumber % 2 == 0) ? m_tracePlot[ch] : m_retracePlot[ch];
					WaveformPlot otherTrace = (1 == lineNumber % 2) ? m_tracePlot[ch] : m_retracePlot[ch];
					int oldDataLength = trace.GetYData().Length;
					int newDataLength = oldDataLength + data.Length;
					// The increment is recomputed over the full appended length, e.g. 50 old
					// points plus 50 new from Z 100 to 199 give 99 / 99 = 1.0 per point.
					double newIncrement = (lineZEnd - lineZStart) / (newDataLength - 1);

					trace.DefaultIncrement = newIncrement;
					trace.HistoryCapacity = Math.Max(trace.HistoryCapacity, newDataLength);
					double start = Math.Round(lineZStart);
					double end = Math.Round(lineZEnd);
					Range xRange;
					// Z bounds are rounded, and a zero-width span is widened by 1 on each side so
					// the axis range never collapses, e.g. 100.2 to 100.4 gives 99 to 101.
					if (start == end)
						xRange = new Range(start - 1.0, start + 1.0);
					else
						xRange = (start < end) ? new Range(start, end) : new Range(end, start);
					// Once the opposite plot holds at least two points, the X range is widened to
					// cover both plots' rounded end points so trace and retrace share one axis.
					if (lineNumber > 0 && otherTrace.GetYData().Length > 1)
					{
						double otherStart, y;
						double otherEnd;
						otherTrace.GetDataPoint(0, out otherStart, out y);
						otherStart = Math.Round(otherStart);
						otherTrace.GetDataPoint(otherTrace.GetYData().Length - 1, out otherEnd, out y);
						otherEnd = Math.Round(otherEnd);
						double min = Math.Min(otherStart, Math.Min(otherEnd, Math.Min(start, end)));
						double max = Math.Max(otherStart, Math.Max(otherEnd, Math.Max(start, end)));
						if (min == max)
							xRange = new Range(min - 1.0, min + 1.0);
						else
							xRange = new Range(min, max);
					}
					trace.XAxis.Range = xRange;
					trace.PlotYAppend(data);									
				}
				return;
			}

			//first point
			if (1 == lineNumber % 2)
				NotifyZLimitUpdate(DataValue.Convert(lineZStart, Prefix.nano, DataUnit.GetPrefix(SweepChannel.Units)));
			uint lastLineNumber = 0;
			bool completedNotify = false;
			// A previous line for this signal exists, so that line is now complete and its auto
			// scaling runs before the new line is drawn.
			if (lastLine.ContainsKey(acqChannel.DataSignal))
			{
				lastLineNumber = lastLine[acqChannel.DataSignal];
				completedNotify = true;
			}

			lastLine[acqChannel.DataSignal] = lineNumber;
			foreach (int ch in vsChannels)
			{
				if (completedNotify)
					LineCompletedNotify(ch, lastLineNumber);

				WaveformPlot trace = (lineNumber % 2 == 0) ? m_tracePlot[ch] : m_retracePlot[ch];
				WaveformPlot otherTrace = (1 == lineNumber % 2) ? m_tracePlot[ch] : m_retracePlot[ch];
				trace.ClearData();
				trace.DefaultStart = lineZStart;
				// With a single point the increment stays 0 and the history capacity is left
				// unchanged.
				trace.DefaultIncrement = 0.0;
				if (data.Length > 1)
				{
					trace.DefaultIncrement = (lineZEnd - lineZStart) / (data.Length - 1);
					trace.HistoryCapacity = Math.Max(trace.HistoryCapacity, data.Length);
				}
				double start = Math.Round(lineZStart);
				double end = Math.Round(lineZEnd);
				Range xRange;
				if (start == end)
					xRange = new Range(start - 1.0, start + 1.0);
				else
					xRange = (start < end) ? new Range(start, end) : new Range(end, start);
				if (lineNumber > 0 && otherTrace.GetYData().Length > 1)
				{
					double otherStart, y;
					double otherEnd;
					otherTrace.GetDataPoint(0, out otherStart, out y);
					otherStart = Math.Round(otherStart);
					otherTrace.GetDataPoint(otherTrace.GetYData().Length - 1, out otherEnd, out y);
					otherEnd = Math.Round(otherEnd);
					double min = Math.Min(otherStart, Math.Min(otherEnd, Math.Min(start, end)));
					double max = Math.Max(otherStart, Math.Max(otherEnd, Math.Max(start, end)));
					if (min == max)
						xRange = new Range(min - 1.0, min + 1.0);
					else
						xRange = new Range(min, max);
				}
				trace.Visible = true;
				// The X axis is fixed so the computed Z range is kept instead of being autoscaled
				// to the data.
				trace.XAxis.Mode = AxisMode.Fixed;				
				trace.XAxis.Range = xRange;
				trace.XAxis.Visible = true;
				trace.PlotY(data);
			}
		}
		void IForceDistanceConsumer.DataComplete()
		{
			lastLine.Clear();
		}
		#endregion
		#region Events from Array from Host
		/// <summary>
		/// The IArrayController members only forward to the force realtime manager, so the array
		/// host drives that manager through this panel.
		/// </summary>
		void IArrayController.DoEnableControls()
		{
			m_rtManager.DoEnableControls();
		}
		bool IArrayController.ArrayMode
		{
			get
			{
				return m_rtManager.ArrayMode;
			}
			set
			{
				m_rtManager.ArrayMode = value;
			}
		}
		bool IArrayController.MapMode
		{
			get
			{
				return m_rtManager.MapMode;
			}
			set
			{
				m_rtManager.MapMode = value;
			}
		}
		int IArrayController.CurrentMapVertex
		{
			get
			{
				return m_rtManager.CurrentMapVertex;
			}
			set
			{
				m_rtManager.CurrentMapVertex = value;
			}
		}
		void IArrayController.ArrayCompleteNotify()
		{
			m_rtManager.ArrayCompleteNotify();
		}
		void IArrayController.ScanStartRequestNotify()
		{
			m_rtManager.ScanStartRequestNotify();
		}
		void IArrayController.AbortRequestNotify()
		{
			m_rtManager.AbortRequestNotify();
		}
		void IArrayController.UpdateMapParametersNotify(MapParameters mapParams)
		{
			m_rtManager.UpdateMapParametersNotify(mapParams);
		}
		/// <summary>
		/// Event subscriptions are passed straight to m_rtManager, so handlers attach to the
		/// manager and are raised by it.
		/// </summary>
		event ArrayCompleteHandler IArrayController.ArrayComplete
		{
			add { m_rtManager.ArrayComplete += value; }
			remove { m_rtManager.ArrayComplete -= value; }
		}
		event ArrayNextScanRequestHandler IArrayController.ArrayNextScanRequest
		{
			add { m_rtManager.ArrayNextScanRequest += value; }
			remove { m_rtManager.ArrayNextScanRequest -= value; }
		}
		event ScanCompleteHandler IArrayController.ScanComplete
		{
			add { m_rtManager.ScanComplete += value; }
			remove { m_rtManager.ScanComplete -= value; }
		}
		event AbortRequestHandler IArrayController.AbortRequest
		{
			add { m_rtManager.AbortRequest += value; }
			remove { m_rtManager.AbortRequest -= value; }
		}
		event EnableControlsHandler IArrayController.EnableControls
		{
			add { m_rtManager.EnableControls += value; }
			remove { m_rtManager.EnableControls -= value; }
		}
		event DisableControlsHandler IArrayController.DisableControls
		{
			add { m_rtManager.DisableControls += value; }
			remove { m_rtManager.DisableControls -= value; }
		}
		#endregion
		/// <summary>
		/// Applies auto center and then auto range for one display slot when its line has finished,
		/// each only if its checkbox is set.
		/// </summary>
		private void LineCompletedNotify(int ch, uint lineNumber)
		{					
			if (m_chkAutoCenter[ch].Checked)
				AutoVerticalCenter(ch);
			if (m_chkAutoRange[ch].Checked)
				AutoVerticalRange(ch);
		}
		/// <summary>
		/// The setpoint cursor is shown only when the feedback input signal is the first selected
		/// channel, since the cursor is attached to trace plot 0.
		/// </summary>
		private void UpdateFeedbackChannelVisibility()
		{
			try
			{
                Lorvovia.Data.DataChannel[] channels = m_controlPanelSettings.GetSelectedAcqChannels();
                if (m_rtManagerAFM.FeedbackInputChannel.DataSignal == channels[0].DataSignal)
				{
                    m_setpointCursor.VerticalCrosshairMode = CursorCrosshairMode.Hide;
                    m_setpointCursor.HorizontalCrosshairMode = CursorCrosshairMode.Always;
                    m_setpointCursor.SnapMode = CursorSnapMode.SnapToData;
                    m_setpointCursor.PointStyle = NationalInstruments.UI.PointStyle.None;
                    m_setpointCursor.YPosition = m_tbSetpoint.Value;
                    // A very large negative X places the horizontal-only cursor at the plot's left
                    // edge, with SnapToData set and no point marker.
                    m_setpointCursor.XPosition = -1e200;
                    m_setpointCursor.LabelDisplay = XYCursorLabelDisplay.ValuesOnly;
					m_setpointCursor.AfterMove += m_setpointCursor_AfterMove;
                    m_setpointCursor.Color = System.Drawing.Color.YellowGreen;
					if (m_graph != null && m_graph.Cursors != null && (!m_graph.Cursors.Contains(m_setpointCursor)))
                        m_graph.Cursors.Add(m_setpointCursor);
					m_setpointCursor.Plot = m_tracePlot[0];
					m_setpointCursor.YPosition = m_tbSetpoint.Value;
					m_setpointCursor.Visible = true;
					m_labelSetpoint.Visible = true;
				}
				else
				{
					// Any other channel in slot 0 removes the cursor from the graph and hides the
					// setpoint label.
					if (m_graph != null && m_graph.Cursors != null && m_graph.Cursors.Contains(m_setpointCursor))
						m_graph.Cursors.Remove(m_setpointCursor);
					m_labelSetpoint.Visible = false;
				}
			}
			catch (Exception exp)
			{
				var testexp = new Exception("Logic error in force curve interface.", exp);
				Program.ShowErrorMessage(testexp, "Force Curve Error");
				if (m_graph != null && m_graph.Cursors != null)
					m_graph.Cursors.Remove(m_setpointCursor);
				m_labelSetpoint.Visible = false;
				Console.WriteLine("problem!");
			}
		}
		/// <summary>
		/// Clears every trace and retrace plot, skipping null arrays and null entries.
		/// </summary>
		private void ClearAllData()
		{
			if (m_tracePlot != null)
			{
				foreach (WaveformPlot wp in m_tracePlot)
				{
					if (wp != null)
						wp.ClearData();
				}
			}
			if (m_retracePlot != null)
			{
				foreach (WaveformPlot wp in m_retracePlot)
				{
					if (wp != null)
						wp.ClearData();
				}
			}
		}
		#region Private Helper Functions
		/// <summary>
		/// Z feedback is disabled and plots cleared before the hardware is configured; a continuous
		/// sweep also clears the acquisition document.
		/// </summary>
		private void SweepStart(bool bContinuous)
		{
			// disable feedback
			m_rtManagerAFM.DoDisableZFeedback();
			m_rtManagerAFM.DoDisableZFeedbackControls();
			m_rtManagerAFM.DoUpdateZFeedback();
			// clear existing plot data
			ClearAllData();
			if (bContinuous)
				Program.TheMainForm.ClearAcquisitionDoc();
			// initialize hardware to proper settings
			try
			{
				m_rtManager.SetMaxDeflection(m_controlPanelSettings.MaxDeflection, m_controlPanelSettings.MaxFreeAirDeflection);
				ForceCurveParameters forceParams = new ForceCurveParameters();
				// ZStart lies one range above the Z limit, e.g. limit 1000 and range -500 give
				// ZStart 1500 and ZRange 500.
				forceParams.ZStart = m_tbZLimit.Value + Math.Abs(m_tbZRange.Value);
				forceParams.ZRange = Math.Abs(m_tbZRange.Value);
				forceParams.FreqHz = m_tbRate.Value;
				forceParams.AcqChannels = m_controlPanelSettings.AcqChannels;
				forceParams.Resolution = (int)m_tbResolution.Value;
				// -1 iterations requests a continuous sweep and 1 a single sweep.
				forceParams.NumIterations = bContinuous ? -1 : 1;
				forceParams.TimeStamp = DateTime.Now;
				// trigger
				forceParams.TriggerChannel = TriggerChannel;
				forceParams.TriggerMode = TriggerMode;
				forceParams.TriggerPolarity = TriggerPolarity;
				forceParams.TriggerValue = TriggerValue;
				// The continuous flag is set before Start so that abort and disable handlers
				// raised during the sweep see the right mode.
				IsSweepingContinuously = bContinuous;
				m_rtManager.Start(forceParams);
			}
			catch (Exception exp)
			{
                // On failure the stop handler runs, the error is shown and controls are re-enabled
                // through the manager so the panel is not left locked.
                m_toolStripButtonStop_Click(null, null);
				Program.ShowErrorMessage(new Exception("Unable to perform sweep, please check configuration.", exp), "Error sweeping");
				m_rtManager.DoEnableControls();
			}
		}
		#endregion
		/// <summary>
		/// Meant to be called from a PreSweep handler; AcquireStart checks the flag right after
		/// raising the event.
		/// </summary>
		public void PreSweepCancel()
		{
			m_preSweepCancel = true;
		}
		private void AcquireStart()
		{
			PreSweepNotify();
			// The cancel flag is consumed here so a single cancellation affects only this start.
			if (m_preSweepCancel)
			{
				m_preSweepCancel = false;
				return;
			}
			if (IsSweepingContinuously)
			{
				m_rtManager.Abort();
				IsSweepingContinuously = false;
			}
			try
			{
                var deflectionSignalChannel = m_rtManagerAFM.FeedbackInputChannel;
                m_tbSetpoint.Value = m_rtManagerAFM.Setpoint * deflectionSignalChannel.Scale + deflectionSignalChannel.Offset;
                m_setpointCursor.YPosition = m_tbSetpoint.Value;
                if (m_rtManagerAFM.IsEngaged)
                {
					//set the z-range and z-start to reasonable numbers once engaged
					if ((!HasAcquiredSinceEngaged) || (m_rtManagerAFM.Controller.FeedbackIsEnabled && (ForceLimitMode.RELATIVE != LimitMode)))
					{
						double height = PiezoVoltageToHeight(m_rtManagerAFM.Controller.Height);
						double maxVertical = PiezoVoltageToHeight(-10.0);
                        // The limit is capped so the whole range fits below the piezo maximum,
                        // e.g. maximum 5000, range 1000, height 4500 give min(4000, 4500) = 4000.
                        m_tbZLimit.Value = Math.Min(maxVertical - m_tbZRange.Value, height);
						HasAcquiredSinceEngaged = true;
					}
                    var channels = m_controlPanelSettings.GetSelectedAcqChannels();
                    for (int i = 0; i < channels.Length; ++i)
                    {
                        // Slots showing the feedback signal without auto center are centered on
                        // the scaled setpoint so the approach curve sits around it.
                        if ((!m_chkAutoCenter[i].Checked) && deflectionSignalChannel.DataSignal == channels[i].DataSignal)
                        {
                            m_controlPanelSettings.SetChannelCenter(i, m_rtManagerAFM.Setpoint * deflectionSignalChannel.Scale + deflectionSignalChannel.Offset);
                            m_tbDisplayCenter[i].Value = m_rtManagerAFM.Setpoint * deflectionSignalChannel.Scale + deflectionSignalChannel.Offset;
                            UpdateVerticalScale(i);
                        }
                    }
				}
				SweepStart(false);
			}
			catch (Exception exp)
			{
                m_toolStripButtonStop_Click(null, null);
				Program.ShowErrorMessage(exp, "Unable to sweep");
			}
		}
		/// <summary>
		/// A continuous sweep is stopped and a single sweep aborted; the continuous flag is cleared
		/// in all cases, even if the call throws.
		/// </summary>
		private void AcquireAbort()
		{
			try
			{
				if (IsSweepingContinuously)
					m_rtManager.Stop();
				else
					m_rtManager.Abort();
			}
			catch (Exception exp)
			{
				Program.ShowErrorMessage(exp, "Force Curve Error");
			}
			finally
			{
				IsSweepingContinuously = false;
			}
		}
		private void PreSweepNotify()
		{
			if (PreSweep != null)
				PreSweep();
		}
		/// <summary>
		/// Each access builds a new four-element array of the per-slot controls, indexed 0 to 3 to
		/// match the selected acquisition channels.
		/// </summary>
		private ComboBox[] m_cbChannel { get { return new ComboBox[] { m_cbChannel0, m_cbChannel1, m_cbChannel2, m_cbChannel3 }; } }
		private CheckBox[] m_chkAutoRange { get { return new CheckBox[] { m_chkAutoRange0, m_chkAutoRange1, m_chkAutoRange2, m_chkAutoRange3 }; } }
		private CheckBox[] m_chkAutoCenter { get { return new CheckBox[] { m_chkAutoCenter0, m_chkAutoCenter1, m_chkAutoCenter2, m_chkAutoCenter3 }; } }
		private DataTextBox[] m_tbDisplayRange { get { return new DataTextBox[] { m_tbDisplayRange0, m_tbDisplayRange1, m_tbDisplayRange2, m_tbDisplayRange3 }; } }
		private DataTextBox[] m_tbDisplayCenter { get { return new DataTextBox[] { m_tbDisplayCenter0, m_tbDisplayCenter1, m_tbDisplayCenter2, m_tbDisplayCenter3 }; } }
		#region User controls range and center methods
		/// <summary>
		/// For each enabled slot, auto center runs if checked, then either auto range or the manual
		/// scale is applied.
		/// </summary>
		private void UpdateVerticalScales()
		{
			Lorvovia.Data.DataChannel[] channels = m_controlPanelSettings.GetSelectedAcqChannels();
			for (int i = 0; i < channels.Length; ++i)
			{
				if (channels[i].Enabled)
				{
					if (m_chkAutoCenter[i].Checked)
						AutoVerticalCenter(i);
					if (m_chkAutoRange[i].Checked)
						AutoVerticalRange(i);
					else
						UpdateVerticalScale(i);
				}
			}
		}
		private void UpdateVerticalScale()
		{
			Lorvovia.Data.DataChannel[] channels = m_controlPanelSettings.GetSelectedAcqChannels();
			for (int i = 0; i < channels.Length; ++i)
			{
				if (channels[i].Enabled)
				{
					UpdateVerticalScale(i);
				}
			}
		}
		/// <summary>
		/// Sets both plots' Y range from the stored center and range, converted from the channel
		/// prefix to nano; a zero range is raised to 1e-9 so the axis keeps some width. For example
		/// center 5 and range 2 give 4 to 6.
		/// </summary>
		private void UpdateVerticalScale(int ch)
		{
			try
			{
				Lorvovia.Data.DataChannel[] channels = m_controlPanelSettings.GetSelectedAcqChannels();
				if (channels[ch].Enabled)
				{
					Prefix dCh = channels[ch].Prefix;
					double center = DataValue.Convert(m_controlPanelSettings.GetChannelCenter(ch), dCh, Prefix.nano);
					double range = Math.Abs(DataValue.Convert(m_controlPanelSettings.GetChannelRange(ch), dCh, Prefix.nano));
					range = Math.Max(range, 1e-9);
					m_tracePlot[ch].YAxis.Range = m_retracePlot[ch].YAxis.Range = new Range(center - range / 2.0, center + range / 2.0);
				}
			}
			catch (Exception exp)
			{
				Program.ShowErrorMessage(new Exception("'Update Vertical Scale' failed.", exp), "Force Curve Error");
			}
		}
		/// <summary>
		/// Same as UpdateVerticalScales without the manual fallback, so slots with auto range off
		/// keep their current Y range.
		/// </summary>
		private void AutoVerticalScale()
		{
			Lorvovia.Data.DataChannel[] channels = m_controlPanelSettings.GetSelectedAcqChannels();
			for (int i = 0; i < channels.Length; ++i)
			{
				if (channels[i].Enabled)
				{
					if (m_chkAutoCenter[i].Checked)
						AutoVerticalCenter(i);
					if (m_chkAutoRange[i].Checked)
						AutoVerticalRange(i);
				}
			}
		}
		/// <summary>
		/// Centers both plots on the midpoint of all trace and retrace samples while keeping the
		/// stored range width.
		/// </summary>
		private void AutoVerticalCenter(int ch)
		{
			try
			{
				Prefix dCh = m_controlPanelSettings.GetSelectedAcqChannels()[ch].Prefix;
				double range = DataValue.Convert(m_controlPanelSettings.GetChannelRange(ch), dCh, Prefix.nano);
				double minVal = Double.PositiveInfinity;
				double maxVal = Double.NegativeInfinity;

				foreach (double y in m_tracePlot[ch].GetYData())
				{
					if (y < minVal) minVal = y;
					if (y > maxVal) maxVal = y;
				}
				foreach (double y in m_retracePlot[ch].GetYData())
				{
					if (y < minVal) minVal = y;
					if (y > maxVal) maxVal = y;
				}

				// With no samples the bounds stay infinite and nothing changes.
				if (!double.IsInfinity(minVal) && !double.IsInfinity(maxVal))
				{
					// Plot values are treated as nano-prefixed here; the center is converted back
					// to the channel prefix for the settings and display box, e.g. samples from 10
					// to 30 give center 20 and, with range 8, axis 16 to 24.
					double center = (maxVal + minVal) / 2.0;  
					double display = DataValue.Convert(center, Prefix.nano, dCh);

					double min = center - (0.5 * range);
					double max = center + (0.5 * range);
					// A zero stored range would give an empty axis, so a width of 1 on each side
					// is used instead.
					if (min == max)
					{
						min = center - 1;
						max = center + 1;
					}
					m_tracePlot[ch].YAxis.Range = m_retracePlot[ch].YAxis.Range = new Range(min, max);
					m_controlPanelSettings.SetChannelCenter(ch, display);
					m_tbDisplayCenter[ch].Value = display;
				}

			}
			catch (Exception exp) { Program.ShowErrorMessage(exp, "Auto Center Error"); }
		}
		#endregion
	}
}
