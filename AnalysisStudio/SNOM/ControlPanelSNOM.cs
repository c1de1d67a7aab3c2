/*
 * Connects an s-SNOM control panel to the real-time director. It plots incoming interferogram
 * sweeps as trace and retrace waveforms, and pushes lock-in, reference-mirror, polarization and
 * laser-power settings to hardware. Interferogram data flows in three steps: DataBegin stores
 * lastAcqParameters and resets the axes and plots, ReceiveData appends each chunk to the plot for
 * its channel, and DataComplete moves the reference mirror back to the position for the current
 * imaging mode. Several fields are shared across calls: lastInterfIndex tracks sweep changes,
 * tcLock suppresses re-entrant lock-in writes while readbacks are shown, and isLoading blocks
 * hardware moves until the Load handler clears it. The spectra configuration properties translate
 * between the wavenumber text boxes and SpectraConfiguration segments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.Plot;
using AnalysisStudio.Actuators;
using AnalysisStudio.Sweep;
using AnalysisStudio.NanoIR;
using Lorvovia.Exceptions;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace AnalysisStudio.SNOM
{
  public partial class ControlPanelSNOM : ControlPanel, IRealtimeComponent, IRegistryPersistence,
    IArrayController2,
    ISNOMInterferogramConsumer,
    ISNOMConsumer,
    IPointSpectraConsumer,
    ISNOMBroadbandConsumer
  {
    #region DATA

    public int Averages { get; private set; }  // Note : GUI only supports 1: Synchronous -1: Continous

    #endregion Data

    #region RT Events

    /// <summary>
    /// Detaches this panel from the SNOM data source. It does nothing when the hardware has no SNOM
    /// or when events were never loaded.
    /// </summary>
    void UnloadACQRTEvents()
    {
		if (!ConfigFile<ConfigFileHardware>.Config.HasSNOM)
			return;

		if (!rtEventsLoaded)
			return;

		// The flag is cleared before unregistering, so a repeated call returns early at the check
		// above.
		rtEventsLoaded = false;

		rtDirector.SNOM.UnregisterDataTarget(this);
	}

    #endregion RT Events

    #region Data Acquisition

    #region ISNOMInterferogramConsumer

    /// <summary>
    /// Prepares the graph for a new interferogram acquisition. It re-dispatches itself to the UI
    /// thread when needed, then computes the sweep parameters, ages old data, and rebuilds the OPD
    /// axis and every trace and retrace plot.
    /// </summary>
    void ISNOMInterferogramConsumer.DataBegin(InterferogramParameters interfParms, bool biDirectional, int iterations)
    {
      if (InvokeRequired)
      {
        // The body then runs once, on the UI thread. The off-thread call returns right after
        // queuing it.
        Program.AssureInvoke(this, (Action)(() => ((ISNOMInterferogramConsumer)this).DataBegin(interfParms, biDirectional, iterations)));
        return;
      }

      try
      {
        try
        {
          // Stored for ReceiveData, which reads IsBiDirectional, and for AcqChannels. A failure
          // here is wrapped and then reaches the outer catch, which cancels the acquisition.
          lastAcqParameters = GetSweepParameters(interfParms, biDirectional, iterations);
        }
        catch (Exception ex)
        {
          throw new Exception("Error reading interferogram sweep parameters.", ex);
        }

        // Redraws are batched between BeginUpdate and the EndUpdate in finally, so the graph is
        // re-enabled even when a step throws.
        graphInterferogram.BeginUpdate();
		try
		{
		  try
		  {
			// Resetting to 0 means a first chunk with index 0 is not treated as a new sweep. The
			// plots are already cleared below.
			lastInterfIndex = 0;

			AgeData();

			ConfigureGraph(interfParms.AcquisitionChannels);

			// The sweep start value supplies the prefix and units shared by the axis caption, the
			// axis range and every plot's start and increment.
			DataValue sweepStart = controlPanelSettings.GetSweepStart(ReferenceMirrorMotorScale);
			Prefix sweepPrefix = sweepStart.Prefix;
			PreviousXAxisDataUnit = sweepStart.Units;

			XAxis xAxis = graphInterferogram.XAxes[0];
			if (xAxis != null)
			{
			  xAxis.Mode = AxisMode.Fixed;
			  xAxis.Caption = string.Format("OPD ({0})", sweepStart.Units.ToString());
			  xAxis.Range = new Range(
				DataValue.Convert(interfParms.SweepStart, sweepPrefix),
				DataValue.Convert(interfParms.SweepEnd, sweepPrefix));
			}

			foreach (WaveformPlot plot in TracePlots)
			{
			  plot.ClearData();
			  plot.DefaultStart = DataValue.Convert(interfParms.SweepStart, sweepPrefix);
			  // Trace plots run from SweepStart toward SweepEnd. For example, start 0, end 100 and
			  // 101 points give an increment of 1 per sample.
			  plot.DefaultIncrement = DataValue.Convert((interfParms.SweepEnd - interfParms.SweepStart) / (interfParms.AcquisitionPointCount - 1), sweepPrefix);
			  plot.Visible = true;
			}
			foreach (WaveformPlot plot in RetracePlots)
			{
			  plot.ClearData();
			  plot.DefaultStart = DataValue.Convert(interfParms.SweepEnd, sweepPrefix);
			  // Retrace plots are the mirror image: they start at SweepEnd with a negative
			  // increment. For example, end 100 and start 0 with 101 points give an increment of
			  // -1.
			  plot.DefaultIncrement = DataValue.Convert((interfParms.SweepStart - interfParms.SweepEnd) / (interfParms.AcquisitionPointCount - 1), sweepPrefix);
			  // Retrace plots are shown only for bidirectional sweeps.
			  plot.Visible = biDirectional;
			}

			graphInterferogram.ResetZoomPan();
		  }
		  catch (Exception ex)
		  {
			throw new Exception("Error resetting plots.", ex);
		  }
		}
		finally
		{ graphInterferogram.EndUpdate(); }
      }
      catch (Exception ex)
      {
		// On any failure the acquisition is cancelled. If cancelling also throws, both exceptions
		// are combined in an AggregateException before being wrapped and rethrown.
		try { CancelAcq(); }
		catch (Exception ex_) { ex = new AggregateException(ex, ex_); }
		throw new Exception("SNOM Control Panel : 'Data Begin' error.", ex);
      }
    }

    /// <summary>
    /// Appends one chunk of samples for one channel. The index is the sweep counter: in
    /// bidirectional mode even sweeps go to the trace plot and odd sweeps to the retrace plot.
    /// </summary>
    void ISNOMInterferogramConsumer.ReceiveData(uint index, DataChannel ch, double[] rxData)
    {
      Program.AssureInvoke(this, (Action)(() =>
   {
     graphInterferogram.BeginUpdate();
	 try
	 {
	   // Chunks for channels that have no stored plot are ignored.
	   if (TracePlotStorage.ContainsKey(ch))
	   {
		 // The sweep change is detected from the raw index, before it may be forced to 0 below.
		 bool newSweep = index != lastInterfIndex;
		 lastInterfIndex = index;

		 // In unidirectional mode every sweep maps to the trace plot, but newSweep still follows
		 // the raw counter.
		 if (!lastAcqParameters.IsBiDirectional)
		   index = 0;  // all data is trace data in this case

		 // Only when a new trace sweep starts is AgeData called. For example, with indices 0, 1,
		 // 2, arrival of 2 ages data before the trace plot is cleared.
		 if (newSweep && index % 2 == 0) // all done before this will be retrace, so mark as aged
		   AgeData();

		 WaveformPlot plot = (index % 2 == 0) ? TracePlotStorage[ch] : RetracePlotStorage[ch];
		 if (newSweep) // Previous data was 'aged', so remove it before adding new sweep
		   plot.ClearData();
		 // Capacity grows to fit the held points plus the new chunk, so earlier points of the
		 // sweep stay in the plot. For example, 200 held plus 50 new gives 250. Math.Max keeps the
		 // capacity at least 1 for an empty chunk.
		 plot.HistoryCapacity = Math.Max(1, plot.HistoryCount + rxData.Length);

		 plot.PlotYAppend(rxData);
	   }
	 }
	 catch (Exception ex)
	 {
	   try { CancelAcq(); }
	   catch (Exception ex_) { ex = new AggregateException(ex, ex_); }
	   throw new Exception("Error receiving interferogram data.", ex);
	 }
	 finally
	 { graphInterferogram.EndUpdate(); }
   }));
    }

    /// <summary>
    /// Returns the reference mirror to its imaging position after a sweep. This is skipped in array
    /// mode, so the mirror is not moved between array points.
    /// </summary>
    void ISNOMInterferogramConsumer.DataComplete()
    {
      try
      {
        if (rtDirector.SNOM.ArrayMode)
          return;

        UpdateRefMirrorPosition();
      }
      catch (Exception ex)
      {
        throw new Exception("Error completing interferogram acquisition.", ex);
      }
    }

    #endregion ISNOMInterferogramConsumer

    #region IPointSpectraConsumer

    /// <summary>
    /// Runs synchronously on the UI thread through Invoke. Its only effect at the start of a
    /// point-spectrum run is ClearData.
    /// </summary>
    void IPointSpectraConsumer.DataBegin(double wavenumberStart, double wavenumberIncr, int nPoints,
      InterferogramParameters interferogramParms, bool biDirectional,
      TipLocation queryPoint, TipLocation referencePoint,
      SpectrumRepresentation spectrumStyle)
    {
      try
      {
        if (InvokeRequired)
        {
          Invoke((Action<double, double, int, InterferogramParameters, bool, TipLocation, TipLocation, SpectrumRepresentation>)((IPointSpectraConsumer)this).DataBegin,
            wavenumberStart, wavenumberIncr, nPoints, interferogramParms, biDirectional, queryPoint, referencePoint, spectrumStyle);
          return;
        }

        ClearData();
      }
      catch (Exception ex)
      {
        throw new Exception("Error initiating point-spectrum acquisition.", ex);
      }
    }

    void IPointSpectraConsumer.ReceiveData(uint sweepNumber, TipLocation loc, DataChannel acqChannel, double[] data, double wavenumber)
    {
    }

    void IPointSpectraConsumer.DataComplete()
    {
    }

    #endregion IPointSpectraConsumer

    #region ISNOMBroadbandConsumer

    void ISNOMBroadbandConsumer.DataBegin(InterferogramParameters interfParms,
      double minWavenumber, double maxWavenumber, TipLocation queryPoint, TipLocation referencePoint,
      bool showRawSpectra, SpectrumRepresentation spectrumStyle)
    {
      // Not currently supported
    }

    void ISNOMBroadbandConsumer.ReceiveData(uint lineNumber, TipLocation loc, DataChannel acqChannel, double[] data)
    {
    }

    void ISNOMBroadbandConsumer.DataComplete()
    {
    }

    #endregion ISNOMBroadbandConsumer

    #endregion Data Acquisition

    #region public Functions

    public int Harmonic
    {
      // The slider value is rounded to the nearest integer harmonic.
      get { return (int)Math.Round(tbHarmonic.Value); }
      set
      {
        try
        {
          // While tcLock is set, assignments are ignored. This stops the readback written into
          // tbHarmonic below from looping back into the lock-in.
          if (tcLock) return;
          if (!ConfigFileSNOM.Config.HarmonicEditEnabled) return;

          if (rtDirector.SNOM.Lockin != null)
          {
            // The lock-in is written on a pool thread so the UI is not blocked while waiting for
            // confirmation. If the work item cannot be queued, an exception is thrown.
            if (!ThreadPool.QueueUserWorkItem((_) =>
              {
                try
                {
                  rtDirector.SNOM.Lockin.Harmonic = value;
                  // If the control panel is still loading, return now 
                  if (isLoading) return;
                  // Polls the lock-in readback every 50 ms for up to one second. rtHarmonic keeps
                  // the last value read, whether or not it matches, and that value is what gets
                  // displayed.
                  DateTime stopAtTime = DateTime.Now + TimeSpan.FromSeconds(1);
                  int rtHarmonic;
                  while (!value.Equals(rtHarmonic = rtDirector.SNOM.Lockin.Harmonic) && DateTime.Now < stopAtTime)
                    Thread.Sleep(TimeSpan.FromMilliseconds(50));

                  // Invoke blocks the worker until the UI shows the readback. The write happens
                  // under tcLock so the slider change is not sent back out.
                  Invoke((Action<int>)((int harmonic) =>
                  {
                    try
                    {
                      tcLock = true;
                      tbHarmonic.Value = harmonic;
                    }
                    catch (Exception ex)
                    { Program.ShowErrorMessage(new Exception("Lockin harmonic 'UI' error.", ex), "Error");
                    }
                    finally
                    { tcLock = false; }
                  }), rtHarmonic);
                }
                catch (Exception ex)
                { Program.ShowErrorMessage(new Exception("Can't set harmonic.", ex), "Error"); }
              }))
            { throw new Exception("Insufficient system resources."); }
          }
          else
		  {
			// With no lock-in, only the slider is updated, again under tcLock.
			tcLock = true;
			try { tbHarmonic.Value = value; }
			finally { tcLock = false; }
		  }
		}
        catch (Exception ex)
        { throw new Exception("Can't set harmonic.", ex); }
      }
    }

    public double TimeConstant
    {
      get { return tbTimeConstant.Value; }
      // Follows the same pattern as Harmonic, with two differences: there is no edit-enabled gate,
      // and the readback is a single read after a fixed 50 ms wait.
      set
      {
        try
        {
		  if (tcLock) return;

		  if (rtDirector.SNOM.Lockin != null)
		  {
			if (!ThreadPool.QueueUserWorkItem((_) =>
			  {
				try
				{
				  rtDirector.SNOM.Lockin.TimeConstant = value;
				  // If the control panel is still loading, return now
				  if (isLoading) return;
				  Thread.Sleep(50);

				  // The readback argument is evaluated on the worker thread before Invoke marshals
				  // the display update.
				  Invoke((Action<double>)((double tc) =>
				  {
				try
				{
				  tcLock = true;
				  tbTimeConstant.Value = tc;
				}
				catch (Exception ex)
				{ Program.ShowErrorMessage(new Exception("Time constant 'UI' error.", ex), "Error");
				}
				finally
				{ tcLock = false; }
			  }), rtDirector.SNOM.Lockin.TimeConstant);
			}
			catch (Exception ex)
			{ Program.ShowErrorMessage(new Exception("Can't set time constant.", ex), "Error"); }
		  }))
		{ throw new Exception("Insufficient system resources."); }
		  }
		  else  // Time constant is not connected to an acutal Lockin
		  {
			tcLock = true;
			try { tbTimeConstant.Value = value; }
			finally { tcLock = false; }
		  }
		}
        catch (Exception ex)
        { throw new Exception("Can't set time constant.", ex); }
      }
    }

    public bool AutoTC
    {
      get { return chkAutoTC.Checked; }
      set { chkAutoTC.Checked = value; }
    }

    public bool ImagingEnabled
    {
      get { return chkImagingEnabled.Checked; }
      set { chkImagingEnabled.Checked = value; }
    }

    public Object RefArmAtten
    {
      // Both accessors marshal to the UI thread when called from another thread, so the combo box
      // is touched only on its owner thread.
      get { return InvokeRequired ?
          Invoke(new Func<object>(() => cbRefArmAtten.SelectedItem)) :
          cbRefArmAtten.SelectedItem; }
      set
      {
        if (InvokeRequired)
          Invoke(new Action<object>((obj) => cbRefArmAtten.SelectedItem = obj), value);
        else
          cbRefArmAtten.SelectedItem = value;
      }
    }

    public PlotVertex ReferencePoint
    {
      get { return _referencePoint; }
      // Stores the point, shows its coordinates in micro units, and notifies the AFM manager when
      // one exists.
      set
      {
        _referencePoint = value;
        tbRefSamplePosX.ValueMicro = value.x;
        tbRefSamplePosY.ValueMicro = value.y;
        if (rtDirector.AFM != null)
          rtDirector.AFM.RaiseReferencePointEvent(ReferencePoint);
      }
    }

    public ConfigFileSNOM.GeneralSettings.ImagingMode OPDOption
    {
      get
      {
		// Any state other than Absorption checked reads as Reflection.
		if (rbAbsorption.Checked) return ConfigFileSNOM.GeneralSettings.ImagingMode.Absorption;
		else return ConfigFileSNOM.GeneralSettings.ImagingMode.Reflection;
      }
      set
      {
        // Both radio buttons are set explicitly, then the layout and mirror position are refreshed
        // for the chosen mode.
        rbAbsorption.Checked = value == ConfigFileSNOM.GeneralSettings.ImagingMode.Absorption;
        rbReflection.Checked = value == ConfigFileSNOM.GeneralSettings.ImagingMode.Reflection;
        UpdateImagingModeLayout();
        UpdateRefMirrorPosition();
      }
    }

    public double ReferencePrimary
    {
      get
      {
        // The cursor position is in base units (Prefix.None). It returns 0 when no cursor exists.
        return cursorPrimary != null ? cursorPrimary.XPosition : 0;
      }
      set
      {
        // Re-enters the setter on the UI thread and returns.
        if (InvokeRequired)
        {
          Invoke((Action<double>)((val) => { this.ReferencePrimary = val; }), value);
          return;
        }
        else
        {
          try
          {
            var actuator = rtDirector.Actuators.ReferenceMirrorMotorManager;
            var convertedValue = value;
            if (actuator != null)
            {
              // The text box shows the value in the actuator's prefix. For example, with a micro
              // prefix, 5e-6 becomes 5.
              convertedValue = DataValue.Convert(value, Prefix.None, actuator.RangeMin.Prefix);
            }

            if (actuator != null && cursorPrimary != null)
            {
              // Changes apply only when the cursor or text box differs from the new value. This
              // avoids redundant thermal-compensation resets and mirror moves, and nothing happens
              // without an actuator or cursor.
              if (value != cursorPrimary.XPosition || convertedValue != tbReferencePos.Value)
              {
                cursorPrimary.XPosition = value;
                tbReferencePos.Value = convertedValue;
                // During loading the display is updated, but the hardware is not touched.
                if (isLoading) return;
                // The primary position drives the mirror only in Absorption mode, so the mirror
                // moves only then. Thermal compensation is reset before the move.
                if (OPDOption == ConfigFileSNOM.GeneralSettings.ImagingMode.Absorption)
                {
                  rtDirector.SNOM.ResetThermalComp();
                  UpdateRefMirrorPosition();
                }
              }
            }
          }
          catch (Exception ex)
          {
            Program.ShowErrorMessage(ex, "s-SNOM Error");
          }
        }
      }
    }

    public double ReferenceInterleave
    {
      get
      {
        return cursorInterleave != null ? cursorInterleave.XPosition : 0;
      }
      set
      {
        if (InvokeRequired)
        {
          Invoke((Action<double>)((val) => { this.ReferenceInterleave = val; }), value);
          return;
        }
        else
        {
          try
          {
            var actuator = rtDirector.Actuators.ReferenceMirrorMotorManager;
            var convertedValue = value;
            if (actuator != null)
            {
              convertedValue = DataValue.Convert(value, Prefix.None, actuator.RangeMin.Prefix);
            }

            if (actuator != null && cursorInterleave != null)
            {
              // Mirrors ReferencePrimary, except that the interleave position drives the mirror
              // only in Reflection mode.
              if (value != cursorInterleave.XPosition || convertedValue != tbReferenceInterleavePos.Value)
              {
                cursorInterleave.XPosition = value;
                tbReferenceInterleavePos.Value = convertedValue;
                if (isLoading) return;
                if (ConfigFileSNOM.GeneralSettings.ImagingMode.Reflection == OPDOption)
                {
                  rtDirector.SNOM.ResetThermalComp();
                  UpdateRefMirrorPosition();
                }
              }
            }
          }
          catch (Exception ex)
          {
            Program.ShowErrorMessage(ex, "s-SNOM Error");
          }
        }
      }
    }
    public DataChannel[] AcqChannels
    {
      get
      {
        // This is null until the first DataBegin has stored sweep parameters.
        return lastAcqParameters != null ? lastAcqParameters.AcqChannels.ToArray() : null;
      }
    }

    public SpectraConfiguration Configuration
    {
      get
      {
        SpectraConfiguration config = new SpectraConfiguration();
        // The resolution fields are refreshed before their values are read.
        UpdateSpectraResolutionParameters();

        config.PointResolution = tbSpectraPointRes.ValueCenti;
        config.Oversample = 0;  // Oversample is no longer used

        if (rtDirector.Actuators.IRRotaryPolarizerEnabled)
          config.Polarization = tbPolarization.Value;

        if (!m_chkEnableMulti.Checked || multiSpectraConfig == null)
        {  // Single-region 
          // The value is rounded to 6 decimals. Adding 0 turns a negative zero into positive zero.
          double norm_start = 0 + Math.Round(tbStartWavenumber.ValueCenti, 6);
          if (rtDirector.SNOM.IsBroadbandSpectraReady)
          {   // High res broadband
            // In broadband mode the end comes straight from the end text box.
            double norm_end = 0 + Math.Round(tbEndWavenumber.ValueCenti, 6);
            config.SingleSegment(norm_start, norm_end, tbLaserPower.ValueHecto);
            // PreferSizePrimacy is left as null          
          }
          else
          {
            // Discrete spectra
            double dir = (tbEndWavenumber.ValueCenti >= tbStartWavenumber.ValueCenti) ? +1 : -1;
            // For discrete spectra the end is derived from start, size and step. For example,
            // start 1000, size 101 and step 2 give 1200, or 800 when the end box is below the
            // start.
            double norm_end = 0 + Math.Round(norm_start + dir * ((int)tbSpectraSize.Value - 1) * tbSpectraPointRes.ValueCenti, 6);
            config.SingleSegment(norm_start, norm_end, tbLaserPower.ValueHecto);
            config.PreferSizePrimacy = rbResPt.Checked;
          }
        }
        else
        {           // Multi-region 
          // In multi-region mode the stored segments are copied into a fresh list.
          config.Segments = new List<SpectraConfiguration.Segment>();

          foreach (var seg in multiSpectraConfig.Segments)
            config.Segments.Add(new SpectraConfiguration.Segment(seg.Start, seg.End, seg.Power));

          // An empty segment list falls back to one segment built the same way as the discrete
          // case.
          if (config.Segments.Count < 1)
          {  // Something unexpected happened...just do a single segment with settings
            double norm_start = 0 + Math.Round(tbStartWavenumber.ValueCenti, 6);
            double dir = (tbEndWavenumber.ValueCenti >= tbStartWavenumber.ValueCenti) ? +1 : -1;
            double norm_end = 0 + Math.Round(norm_start + dir * ((int)tbSpectraSize.Value - 1) * tbSpectraPointRes.ValueCenti, 6);
            config.SingleSegment(norm_start, norm_end, tbLaserPower.ValueHecto);
          }
        }
        return config;
      }
      set
      {
        // Layout is suspended while the fields change. The finally block resumes it, even after
        // the early return in catch.
        layoutSpectra.SuspendLayout();
        try
        {
          var spectraConfig = value;
          m_labelMultiInfo1.Text = "";
          m_labelMultiInfo2.Text = "";
          m_labelMultiInfo3.Text = "";

          // A null or empty definition throws. The catch below then reports the error and turns
          // multi-region mode off.
          if (spectraConfig == null || spectraConfig.Segments == null || spectraConfig.Segments.Count < 1)
          { throw new Exception("Encountered invalid multi-region definition data."); }

          if (spectraConfig != null && spectraConfig.Segments != null && spectraConfig.Segments.Count > 0)
          {
            // Summary labels show up to three segments. For example, five segments show the first
            // two, then " ... 3 others ...".
            m_labelMultiInfo1.Text = spectraConfig.Segments[0].ToString();
            if (spectraConfig.Segments.Count > 1)
            {
              m_labelMultiInfo2.Text = spectraConfig.Segments[1].ToString();
              if (spectraConfig.Segments.Count == 3)
                m_labelMultiInfo3.Text = spectraConfig.Segments[2].ToString();
              else if (spectraConfig.Segments.Count > 3)
                m_labelMultiInfo3.Text = string.Format(" ... {0} others ...", spectraConfig.Segments.Count - 2);
            }
          }


          try
          {
            tbSpectraSize.Value = spectraConfig.Size;
            tbSpectraPointRes.ValueCenti = spectraConfig.PointResolution;
            tbStartWavenumber.ValueCenti = spectraConfig.Start;
            tbEndWavenumber.ValueCenti = spectraConfig.End;
            tbLaserPower.ValueHecto = spectraConfig.StartPower;
          }
          catch (Exception ex)
          { throw new Exception("Spectrum definition error.", ex); }

          try
          {
            if (spectraConfig.Polarization != null)
              tbPolarization.Value = (double)spectraConfig.Polarization;
          }
          catch (Exception ex)
          { throw new Exception("Polarization parameter error.", ex); }

          try
          {
            if (spectraConfig.PreferSizePrimacy != null)
            {
              rbResPt.Checked = (bool)spectraConfig.PreferSizePrimacy;
              rbSpectraPointRes.Checked = !((bool)spectraConfig.PreferSizePrimacy);
            }
          }
          catch (Exception ex)
          { throw new Exception("Point-resolution parameter error.", ex); }

          UpdateSpectraResolutionParameters();

          // A duplicate of the configuration is kept only when multi-region mode is enabled.
          if (m_chkEnableMulti.Checked)
          {
            try
            {
              multiSpectraConfig = spectraConfig.Duplicate();
            }
            catch (Exception ex)
            {
              throw new Exception("An error occurred while copying the spectra configuration.", ex);
            }

            if (multiSpectraConfig.Segments.Count < 1)
            {
              throw new Exception("Encountered mal-formed multi-region definition data.");
            }
          }
        }
        catch (Exception ex)
        {
          // Errors are shown to the user rather than rethrown. Multi-region state is reset, and
          // any failure while resetting it is ignored.
          Program.ShowErrorMessage(new Exception("Multi-region parameter error.", ex), "Parameter Error");
          try
          {
            multiSpectraConfig = null;
            m_chkEnableMulti.Checked = false;
          }
          catch { }

          return;
        }
        finally
        { layoutSpectra.ResumeLayout(); }
      }
    }

    public SpectraConfigurationBroadband BroadbandConfiguration
    {
      get
      {
        // Step width and overlap are converted to base units and rounded to 6 decimals. They are
        // then combined with the current Configuration, which re-reads the UI fields.
        var width = Math.Round(controlPanelSettings.SpectralStepWidth.ConvertValue(Prefix.None), 6);
        var overlap = Math.Round(controlPanelSettings.SpectralStepOverlap.ConvertValue(Prefix.None), 6);
        return new SpectraConfigurationBroadband(Configuration, width, overlap);
      }
    }

    /// <summary>
    /// Moves the reference mirror to the position matching the checked imaging mode: primary for
    /// Absorption, interleave for Reflection. Nothing happens when imaging is not ready or neither
    /// mode is checked.
    /// </summary>
    public void UpdateRefMirrorPosition()
    {
      if (!rtDirector.SNOM.IsImagingReady)
        return;

      if (rbAbsorption.Checked)
      {
        SetRefMirrorPosition(ReferencePrimary);
      }
      else if (rbReflection.Checked)
      {
        SetRefMirrorPosition(ReferenceInterleave);
      }
    }

    public void SetRefMirrorPosition(double value)
    {
      // If the control panel is still loading, return now (prevents accidental slamming into stops)
      if (isLoading || DesignMode)
        return;

      // Positions are kept in base units but sent in the actuator's prefix. Without an actuator
      // the value passes through unchanged.
      var actuator = rtDirector.Actuators.ReferenceMirrorMotorManager;
      if (actuator != null)
      {
        value = DataValue.Convert(value, Prefix.None, actuator.RangeMin.Prefix);
      }

      rtDirector.SNOM.SetRefMirror(value);
    }

    /// <summary>
    /// For a discretized polarizer the value is snapped to the nearest allowed value, and the list
    /// item with exactly that value is selected. If no item matches, the selection stays as it was.
    /// </summary>
    public void PushPolarization(double polarization)
    {
      if (rtDirector.Actuators.IRRotaryPolarizerDiscretized)
      {
        polarization = rtDirector.Actuators.GetRotaryPolarizerNearestDiscreteValue(polarization);
        foreach (ManagerRealTimeActuators.DiscretePolarization polar in cbPolarizationDiscrete.Items)
        {
          if (polar.Value == polarization)
          {
            cbPolarizationDiscrete.SelectedItem = polar;
            break;
          }
        }
      }
      else
      {
        tbPolarization.Value = polarization;
      }
    }

    public void PushIRPower(double value)
    {
      // Accepts 0 through 1 inclusive.
      if (value < 0 || value > 1)
        throw new ArgumentOutOfRangeException("IR Power expected to be between 0 and 1.");

      if (rtDirector.Actuators.IRMeshAttenuatorEnabled)
      {
        if (rtDirector.Actuators.IRMeshAttenuatorEnabled)
        {
          // Selects the discrete power closest to the request. For example, with items 0.1, 0.5
          // and 1.0, a request of 0.4 selects 0.5. An empty list selects null.
          cbLaserPowerDiscrete.SelectedItem =
            cbLaserPowerDiscrete.Items.Cast<ManagerRealTimeActuators.DiscretePower>().
            OrderBy(p => Math.Abs(value - p.Value)).
            FirstOrDefault();
        }
      }
      else
      {
        // Without a mesh attenuator, the fraction goes to the continuous power box in hecto units.
        tbLaserPower.ValueHecto = value;
      }
    }

    /// <summary>
    /// Stops every acquisition type: interferogram, point spectrum and broadband. It is also called
    /// from the error paths of DataBegin and ReceiveData.
    /// </summary>
    public void CancelAcq()
    {
      cxEvent.Set();  // This event ensures that processing will not run after the delegate is complete.
      rtDirector.SNOM.InterferogramStop();
      rtDirector.SNOM.PointSpectrumStop();
      rtDirector.SNOM.AbortRequestNotify();
      rtDirector.SNOM.BroadbandSpectrumStop();
    }

    public void CaptureSettings(ref AXDSNOMSettings obj)
    {
      // The settings form fills its fields first, and the values below then overwrite the
      // panel-owned ones. "*" is recorded where the hardware lacks that control.
      controlPanelSettings.CaptureSettings(ref obj);
      obj.Wavenumber = rtDirector.SNOM.IsBroadband && !rtDirector.SNOM.IsTunableBroadband ? "Broadband" : tbWavenumber.Text;
      obj.Harmonic = tbHarmonic.Text;
      obj.TimeConstant = tbTimeConstant.Text;
      obj.SourcePower = rtDirector.Actuators.IRHasAttenuationControl ? tbLaserPower.Text : "*";
      obj.RefArmPower = rtDirector.SNOM.HardwareInterface.HasRefArmAttenuator ? cbRefArmAtten.Text : "*";
    }

    #endregion public Functions

    #region events

    public event System.Action PreAcquire;
    public event System.Action<double> FocusPositionUpdated;
    public event System.Action<double> TimeConstantUpdated;
    public event System.Action<Object> RefArmAttenUpdated;

    #endregion events

    #region Private Functions

    /// <summary>
    /// Uses the first interferogram channel. It returns DisabledChannel when there are no settings
    /// or no channels.
    /// </summary>
    private Lorvovia.Data.DataChannel ReferenceChannel
    {
      get
      {
        if (controlPanelSettings != null)
        {
          var states = controlPanelSettings.InterferogramChannels;
          if (states.Count > 0)
            return states[0];
        }

        return DataChannel.DisabledChannel;
      }
    }

    private List<DataChannel> InterferogramChannels
    {
      get
      {
        if (controlPanelSettings != null)
          return controlPanelSettings.InterferogramChannels;

        // Without a settings form, a new empty list is returned.
        return new List<DataChannel>();
      }
    }

    private bool IsBiDirectional
    {
      get
      {
        return controlPanelSettings.SweepBothWays;
      }
    }

    private TipLocation CurTipLocation
    {
      get
      {
		// Built from the AFM's current scan meter location.
		return new TipLocation(rtDirector.AFM.MeterScanXLoc, rtDirector.AFM.MeterScanYLoc);
      }
    }

    private TipLocation RefTipLocation
    {
      get { return new TipLocation(tbRefSamplePosX.ValueMicro, tbRefSamplePosY.ValueMicro); }
    }

    private bool IsLaserReady
    {
      // False when the director or its NanoIR manager is missing.
      get { return rtDirector != null && rtDirector.NanoIR != null && rtDirector.NanoIR.IsLaserReady; }
    }

    private bool IsAutoZeroSelected
    {
      get
      {
		return false;
      }
    }

    private bool AcqRefInterferogram
    {
      get
      {
        // The reference interferogram is acquired when broadband spectra are not ready, or when
        // automatic reference acquisition is on.
        return !rtDirector.SNOM.IsBroadbandSpectraReady || controlPanelSettings.AutoRefAcquireEnabled;
      }
    }

    private ControlPanelSNOMSettings.HopParams HopParameters
    {
      get { return controlPanelSettings.GetHopParams; }
    }

    private bool ShowRawSpectra
    {
      get { return controlPanelSettings != null ? controlPanelSettings.ShowRawSpectra : false; }
      set { if (controlPanelSettings != null) controlPanelSettings.ShowRawSpectra = value; }
    }

    private SpectrumRepresentation SpectrumStyle
    {
      get { return controlPanelSettings.SpectrumStyle; }
    }

    private ReferenceMirrorMotorScale ReferenceMirrorMotorScale
    {
      get
      {
        // Each link in the chain is checked; if any is missing, the result is Inactive.
        if (rtDirector != null && rtDirector.Actuators != null && rtDirector.Actuators.ReferenceMirrorMotorManager != null)
        {
          return rtDirector.Actuators.ReferenceMirrorMotorManager.CurrentMode;
        }

        return ReferenceMirrorMotorScale.Inactive;
      }
    }

    #endregion Private Functions

    #region UI Event Handlers

    private void buttonSettings_Click(object sender, EventArgs e)
    {
      try
      {
        // An already visible form is simply re-shown. Otherwise it is shown with this panel as
        // owner.
        if (controlPanelSettings.Visible == true)
        {
          controlPanelSettings.Show();
        }
        else
        {
          controlPanelSettings.Show(this);
        }
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex, "s-SNOM Settings Error");
      }
    }

    /// <summary>
    /// Clears isLoading first, so the handlers replayed below run as if loading is done. Each is
    /// called with null arguments to sync dependent controls and hardware with the loaded values.
    /// </summary>
    private void ControlPanelSNOM_Load(object sender, EventArgs e)
    {
      try
      {
		buttonOptimize2.Visible = false;
        isLoading = false;
        UpdateSpectraResolutionParameters();
        m_chkEnableMulti_CheckedChanged(null, null);
        cbSNOMMode_SelectedIndexChanged(null, null);
        chkAutoTC_CheckedChanged(null, null);
        tbSpectrumCount_TextChanged(null, null);
        tbTimeConstant_ValueUpdated();
        tbReferencePos_ValueUpdated();
        tbReferenceInterleavePos_ValueUpdated();
        SignalComboBox_SelectedIndexChanged(null, null);
        SignalRange_ValueUpdated();
        SetRefArmAtten();
        UpdateTC();

        // Laser-to-probe alignment needs both OAPX2 and OAPY2 actuators.
        bool hasAlignLaserToTip = (rtDirector.Actuators.OAPX2 != null &&
            rtDirector.Actuators.OAPY2 != null);

        btnAlignLaserToProbe.Visible = hasAlignLaserToTip;

        UpdateModeLayout();
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex, "Parameter Load Error");
      }
    }

    private void ControlPanelSNOM_VisibleChanged(object sender, EventArgs e)
    {
      if (rtDirector == null)
        return;

      // On hide, the array and align forms are closed and the settings form is hidden.
      if (!Visible)
      {
        // These controls are metastatic and won't get closed when the control panel is closed
        if (arrayForm != null)
          arrayForm.Close();

        if (alignForm != null)
          alignForm.Close();

        if (controlPanelSettings != null)
          controlPanelSettings.Hide();
      }
    }

    #endregion UI Event Handlers
  }
}
