/*
 * Lets the user mark two x ranges on a 1D input curve, fits a least-squares line to the samples in
 * each range, and reports the x where the two lines cross (the onset) together with both slopes.
 * ShowDialog builds the preview, seeds the ranges at 5–15% and 85–95% of the input's x span, and
 * hooks the control and preview events. It then runs Do, LoadOutput and LoadSubOutput, and unhooks
 * everything once the dialog closes. Do leaves its result in m_curOutput and the overlay plots in
 * SubOutput. The Add button appends m_curOutput to Output, and LoadOutput fills the result table
 * and the mean and deviation of the onset values. Cursor moves and input selection go through
 * Update, which copies the preview ranges into the control and recomputes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using NationalInstruments.Analysis.Math;


namespace Lorvovia.PlugIns.Analysis
{
  public class PlugInOnset : PlugInView1D
  {
    private FormPlugInView1D m_plugInForm;
    private ControlOnset m_paramControl = new ControlOnset();
    /// <summary>
    /// Overlay plots rebuilt by each Do: a two-point onset marker line (only when the onset is
    /// inside the data) followed by the two fitted lines.
    /// </summary>
    private PlugInDataCollection SubOutput = new PlugInDataCollection();

    /// <summary>
    /// Null means Do works on Input[0].
    /// </summary>
    private PlugInData1D m_selectedInput;
    private PlugInData1D m_selectedOutput;
    private PlugInData1D m_curOutput;
    /// <summary>
    /// Onset x from the last Do, used as SingleReferenceX by LoadSubOutput.
    /// </summary>
    private double m_onset;

    //================================================================================

    public override string Name
    {
      get
      {
        return "Onset";
      }
    }

    public override string Description
    {
      get
      {
        return "View the intersecting point of 2 slopes within specified range";
      }
    }

    public override Version Version
    {
      get
      {
        Version v;
        v.major = 1;
        v.minor = 0;
        v.build = 0;
        return v;
      }
    }

    public override PlugInControl View
    {
      get
      {
        return m_paramControl;
      }
    }
    
    //================================================================================

    public override DialogResult ShowDialog(IWin32Window owner)
    {
      m_plugInForm = new FormPlugInView1D(this, m_paramControl);
      m_plugInForm.Preview.Input = Input;
      m_plugInForm.Preview.LoadInputPlots();
      m_plugInForm.Preview.OutputListOnly = true;
      
      m_plugInForm.Preview.IOBoxWidth = 375;
      m_plugInForm.Preview.SetInputColumnWidth(1, 90);
      m_plugInForm.Preview.SetOutputColumnWidth(1, 90);
      m_plugInForm.Preview.SetInputColumnWidth(2, 50);
      m_plugInForm.Preview.SetOutputColumnWidth(2, 50);

      m_plugInForm.Preview.SingleReferenceVisible = true;

      m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
      m_paramControl.AddOutput += new ControlOnset.AddOutputHandler(m_controls_AddOutput);
      m_paramControl.RemoveOutput += new ControlOnset.RemoveOutputHandler(m_controls_RemoveOutput);
      m_plugInForm.Preview.CursorMoved += new PreviewPlugInData1D.CursorMovedHandler(Preview_CursorMoved);
      m_plugInForm.Preview.SelectInput += new PreviewPlugInData1D.SelectInputHander(Preview_SelectInput);
      m_plugInForm.Preview.SelectOutput += new PreviewPlugInData1D.SelectOutputHandler(Preview_SelectOutput);
      if (Input.Count > 0 && Input[0] is PlugInData1D)
      {
        PlugInData1D input = (PlugInData1D)Input[0];
        double start = input.Start;
        // Despite its name, this is the x end of the data. For example, Start 0, Length 1000 and
        // Resolution 100 give an end of 10, so range 1 is 0.5–1.5 and range 2 is 8.5–9.5.
        double range = input.Start + (input.Length / input.Resolution);
        double min = start + (range - start) * 0.05;
        double max = start + (range - start) * 0.15;
        PreviewPlugInData1DSelectRange range1 = new PreviewPlugInData1DSelectRange(min, max);
        m_plugInForm.Preview.AddSelectRange(range1, Color.Blue, false);

        min = start + (range - start) * 0.85;
        max = start + (range - start) * 0.95;
        PreviewPlugInData1DSelectRange range2 = new PreviewPlugInData1DSelectRange(min, max);
        m_plugInForm.Preview.AddSelectRange(range2, Color.Red, false);

        // Copies the seeded ranges into the control so its fields match the preview before any
        // event fires.
        m_paramControl.Range1Min = range1.Min;
        m_paramControl.Range1Max = range1.Max;
        m_paramControl.Range2Min = range2.Min;
        m_paramControl.Range2Max = range2.Max;
      }

      m_plugInForm.Preview.AddOutputColumn("Slope 1");
      m_plugInForm.Preview.AddOutputColumn("Slope 2");
      m_plugInForm.Preview.AddOutputColumn("Onset");

      // Order matters: Do fills SubOutput and m_onset, which LoadSubOutput then reads.
      Do();
      LoadOutput();
      LoadSubOutput();
      DialogResult ok = m_plugInForm.ShowDialog(owner);
      // A freshly built delegate equals the one added earlier (same target and method), so each -=
      // removes the earlier subscription.
      m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
      m_paramControl.AddOutput -= new ControlOnset.AddOutputHandler(m_controls_AddOutput);
      m_paramControl.RemoveOutput -= new ControlOnset.RemoveOutputHandler(m_controls_RemoveOutput);
      m_plugInForm.Preview.CursorMoved -= new PreviewPlugInData1D.CursorMovedHandler(Preview_CursorMoved);
      m_plugInForm.Preview.SelectInput -= new PreviewPlugInData1D.SelectInputHander(Preview_SelectInput);
      m_plugInForm.Preview.SelectOutput -= new PreviewPlugInData1D.SelectOutputHandler(Preview_SelectOutput);

      return ok;
    }

    public override void Show(IWin32Window owner)
    {
    }

    //================================================================================

    public override void Do()
    {
      // Clears the previous overlays first, so stale plots do not survive a failed or out-of-range
      // fit.
      this.m_plugInForm.Preview.ClearSubOutputList();
      this.SubOutput.Clear();
      // Selection ranges 0 and 1 are the blue and red ranges added in ShowDialog. If either is
      // missing, nothing is recomputed and m_curOutput keeps its previous value.
      PreviewPlugInData1DSelectRange range1 = m_plugInForm.Preview.SelectRange(0);
      PreviewPlugInData1DSelectRange range2 = m_plugInForm.Preview.SelectRange(1);
      if (range1 != null && range2 != null)
      {
        Lorvovia.Metric.DataValue slope1 = new Lorvovia.Metric.DataValue("0", -999999999.0, 999999999.0);
        Lorvovia.Metric.DataValue slope2 = new Lorvovia.Metric.DataValue("0", -999999999.0, 999999999.0);
        Lorvovia.Metric.DataValue onSet = new Lorvovia.Metric.DataValue("0", -999999999.0, 999999999.0);
        slope1.SignificantDigits = 4;
        slope2.SignificantDigits = 4;
        onSet.SignificantDigits = 4;

        // Each fitted line is sampled at 2048 points across the whole input x span, not just its
        // range.
        double[] fitData1 = new double[2048];
        double[] fitData2 = new double[2048];

        PlugInData1D input = m_selectedInput == null ? (PlugInData1D)Input[0] : m_selectedInput;
        double length = (input.Length / input.Resolution);
        double range_end = input.Start + length;
        // Both ranges must lie within [Start, end]. Otherwise there is no result and Add is
        // disabled.
        if (range1.Min >= input.Start && range2.Min >= input.Start && range1.Max <= range_end && range2.Max <= range_end)
        {
          double bFit1 = 0;
          double bFit2 = 0;
          slope1.Value = this.LinearFit(fitData1, input, range1.Min, range1.Max, ref bFit1);
          slope2.Value = this.LinearFit(fitData2, input, range2.Min, range2.Max, ref bFit2);
          // Setting m1·x + b1 = m2·x + b2 gives x = (b2 − b1)/(m1 − m2). For example, m1 = 2, b1 =
          // 0, m2 = 0.5 and b2 = 3 give x = 3/1.5 = 2 and y = 4. Equal slopes give an infinite or
          // NaN x, which fails the range check below.
          onSet.Value = (bFit2 - bFit1) / (slope1.Value - slope2.Value);
          m_onset = onSet.Value;
          if (m_onset >= input.Start && m_onset <= range_end)
          {
            PlugInData1D data = new PlugInData1D(4, onSet.Value, double.PositiveInfinity);
            data[0] = onSet.Value;
            data[1] = (slope1.Value * onSet.Value) + bFit1;
            data[2] = slope1.Value;
            data[3] = slope2.Value;
            data.Name = input.Name;
            data.DataType = input.DataType;
            data.DataTypeLabel = input.DataTypeLabel;
            data.XLabel = input.XLabel;
            data.XUnits = input.XUnits;
            data.YUnits = input.YUnits;
            data.SrcReference = input.Reference;
            m_curOutput = data;
            m_paramControl.AddEnabled = true;

            // Resolution 1/(onset − Start) places the two points at Start and at the onset. For
            // example, Start 0 and onset 2 give resolution 0.5, so the points sit at x = 0 and x =
            // 2. Both hold the onset y, giving a horizontal marker line.
            PlugInData1D data2 = new PlugInData1D(2, input.Start, 1 / (onSet.Value - input.Start));
            data2.Name = "Onset (" + input.Name + ")";
            data2.DataType = input.DataType;
            data2.DataTypeLabel = input.DataTypeLabel;
            data2.XLabel = input.XLabel;
            data2.XUnits = input.XUnits;
            data2.YUnits = input.YUnits;
            data2[0] = (slope1.Value * onSet.Value) + bFit1;
            data2[1] = data2[0];
            data2.SrcReference = input.Reference;
            this.SubOutput.Add(data2);

            this.m_plugInForm.Preview.SingleReferenceVisible = true;
          }
          else
          {
            this.m_plugInForm.Preview.SingleReferenceVisible = false;
            m_curOutput = null;
            m_paramControl.AddEnabled = false;
          }

          // Resolution (N − 1)/length makes the 2048 samples run exactly from Start to the end.
          // This matches the x grid used in LinearFit, so length 10 gives a step of 10/2047.
          PlugInData1D data3 = new PlugInData1D(fitData1.Length, input.Start, (fitData1.Length - 1) / length);
          data3.Name = "Slope 1 (" + input.Name + ")";
          data3.DataType = input.DataType;
          data3.DataTypeLabel = input.DataTypeLabel;
          data3.XLabel = input.XLabel;
          data3.XUnits = input.XUnits;
          data3.YUnits = input.YUnits;

          PlugInData1D data4 = new PlugInData1D(fitData2.Length, input.Start, (fitData2.Length - 1)/ length);
          data4.Name = "Slope 2 (" + input.Name + ")";
          data4.DataType = input.DataType;
          data4.DataTypeLabel = input.DataTypeLabel;
          data4.XLabel = input.XLabel;
          data4.XUnits = input.XUnits;
          data4.YUnits = input.YUnits;

          for (int count = 0; count < fitData1.Length; count++)
          {
            data3[count] = fitData1[count];
            data4[count] = fitData2[count];
          }

          this.SubOutput.Add(data3);
          this.SubOutput.Add(data4);
          data3.SrcReference = input.Reference;
          data4.SrcReference = input.Reference;
        }
        else
        {
          m_curOutput = null;
          m_paramControl.AddEnabled = false;
        }
      }
    }

    /// <summary>
    /// Same fit with the intercept discarded.
    /// </summary>
    public double LinearFit(double[] fitData, PlugInData1D data, double xStart, double xEnd)
    {
      double intercept = 0;
      return this.LinearFit(fitData, data, xStart, xEnd, ref intercept);
    }

    /// <summary>
    /// Fits a least-squares line to the samples from xStart over |xEnd − xStart| worth of x,
    /// evaluates that line across the full data span into fitData, returns the slope and passes the
    /// intercept back through intercept. On any exception it returns 0 and leaves intercept
    /// unchanged.
    /// </summary>
    public double LinearFit(double[] fitData, PlugInData1D data, double xStart, double xEnd, ref double intercept)
    {
      try
      {
        // Both counts are truncated toward zero. For example, range 0.5–1.5 at Resolution 100
        // takes 100 samples starting at index 50.
        int fitLength = (int)(Math.Abs(xEnd - xStart) * data.Resolution);
        int startIndex = (int)((xStart - data.Start) * data.Resolution);
        double[] x = new double[fitLength];
        double[] y = new double[fitLength];
        double step = 1 / data.Resolution;
        double xStep = xStart;
        for (int count = 0; count < fitLength; count++)
        {
          x[count] = xStep;
          y[count] = data[count + startIndex];
          xStep += step;
        }
        double slope;
        double inter;
        double rsquared;
        CurveFit.LinearFit(x, y, NationalInstruments.Analysis.Math.FitMethod.LeastSquare, out slope, out inter, out rsquared);
        intercept = inter;

        int fitData_length = fitData.Length;
        double range = data.Length / data.Resolution;
        for (int count = 0; count < fitData_length; count++)
        {
            // Evenly spaced x values from Start to Start + range, with both ends included.
            double xStep2 = data.Start + range * ((double)count / (fitData_length - 1));
            fitData[count] = (slope * xStep2) + inter;
        }
        return slope;
      }
      catch
      {
        return 0d;
      }
    }

    /// <summary>
    /// Binds Output to the preview list and writes each entry's slope 1, slope 2 and onset, at 4
    /// significant digits, into output columns 3, 4 and 5. It also updates the control's average
    /// and standard deviation of the onset values.
    /// </summary>
    public void LoadOutput()
    {
      this.m_plugInForm.Preview.Output = Output;
      this.m_plugInForm.Preview.LoadOutputList();
      if (Output.Count > 0)
      {
        double[] values = new double[Output.Count];
        // When selection range 0 is missing, values stays all zeros, and the statistics below are
        // computed from those zeros.
        if (m_plugInForm.Preview.SelectRange(0) != null)
        {
          
          Lorvovia.Metric.DataValue slope1 = new Lorvovia.Metric.DataValue("0", -999999999.0, 999999999.0);
          Lorvovia.Metric.DataValue slope2 = new Lorvovia.Metric.DataValue("0", -999999999.0, 999999999.0);
          Lorvovia.Metric.DataValue onSet = new Lorvovia.Metric.DataValue("0", -999999999.0, 999999999.0);
          slope1.SignificantDigits = 4;
          slope2.SignificantDigits = 4;
          onSet.SignificantDigits = 4;
          int count = 0;
          // Each Output entry is cast to PlugInData1D and read with the four-value layout built in
          // Do.
          foreach (PlugInData1D data in Output)
          {
            onSet.Value = data[0];
            slope1.Value = data[2];
            slope2.Value = data[3];
            values[count++] = onSet.Value;
            m_plugInForm.Preview.SetOutputValue(3, data, slope1.String);
            m_plugInForm.Preview.SetOutputValue(4, data, slope2.String);
            m_plugInForm.Preview.SetOutputValue(5, data, onSet.String);
          }
        }
        m_paramControl.Average = this.Mean(values);
        m_paramControl.StandardDeviation = this.StandDeviation(values);
      }
      else
      {
        m_paramControl.Average = 0d;
        m_paramControl.StandardDeviation = 0d;
      }
    }

    /// <summary>
    /// Pushes the overlays to the preview and points the single-reference marker at SubOutput[0]
    /// and m_onset. When Do found no onset, SubOutput[0] is the Slope 1 fit, but the marker was
    /// already hidden in that case.
    /// </summary>
    public void LoadSubOutput()
    {
      this.m_plugInForm.Preview.SubOutput = SubOutput;
      this.m_plugInForm.Preview.LoadSubOutputPlots();
      if (SubOutput.Count > 0)
      {
        this.m_plugInForm.Preview.SingleReference = (PlugInData1D)SubOutput[0];
        this.m_plugInForm.Preview.SingleReferenceX = m_onset;
      }
    }

    /// <summary>
    /// Copies the current preview ranges into the control, then recomputes and refreshes. It runs
    /// after cursor moves and input selection.
    /// </summary>
    private void Update()
    {
      PreviewPlugInData1DSelectRange range1 = this.m_plugInForm.Preview.SelectRange(0);
      PreviewPlugInData1DSelectRange range2 = this.m_plugInForm.Preview.SelectRange(1);
      if (range1 != null)
      {
        this.m_paramControl.Range1Min = range1.Min;
        this.m_paramControl.Range1Max = range1.Max;
      }
      if (range2 != null)
      {
        this.m_paramControl.Range2Min = range2.Min;
        this.m_paramControl.Range2Max = range2.Max;
      }
      this.Do();
      this.LoadOutput();
      this.LoadSubOutput();
    }

    /// <summary>
    /// Sample standard deviation, dividing by n − 1. For {1, 3}, the mean is 2 and the sum of
    /// squares is 2, so the result is √2 ≈ 1.414. Fewer than two values give 0.
    /// </summary>
    private double StandDeviation(double[] values)
    {
      if (values.Length > 1)
      {
        double mean = this.Mean(values);
        double sum = 0;
        for (int count = 0; count < values.Length; count++)
        {
          double val = values[count] - mean;
          sum += val * val;
        }
        return Math.Sqrt(sum / (values.Length - 1));
      }
      return 0;
    }

    /// <summary>
    /// An empty array gives 0/0 = NaN. LoadOutput only calls this with at least one value.
    /// </summary>
    private double Mean(double[] values)
    {
      double ret = 0;
      for (int count = 0; count < values.Length; count++)
      {
        ret += values[count];
      }
      return ret / values.Length;
    }

    //================================================================================

    private void paramControl_UpdateParameters(ControlParameters sender)
    {
      PreviewPlugInData1DSelectRange range1 = m_plugInForm.Preview.SelectRange(0);
      PreviewPlugInData1DSelectRange range2 = m_plugInForm.Preview.SelectRange(1);
      if (range1 != null)
      {
        range1.Min = m_paramControl.Range1Min;
        range1.Max = m_paramControl.Range1Max;
        m_plugInForm.Preview.UpdateSelectRange(range1);
      }
      if (range2 != null)
      {
        range2.Min = m_paramControl.Range2Min;
        range2.Max = m_paramControl.Range2Max;
        m_plugInForm.Preview.UpdateSelectRange(range2);
      }
    }

    /// <summary>
    /// Recomputes before adding, so the stored result matches the current ranges. Each click
    /// appends a new entry, even when the values repeat.
    /// </summary>
    private void m_controls_AddOutput()
    {
      Do();
      if (m_curOutput != null) Output.Add(m_curOutput);
      LoadSubOutput();
      LoadOutput();
    }

    /// <summary>
    /// Only acts on a selected output. It clears the selection and disables Remove, so a second
    /// click does nothing.
    /// </summary>
    private void m_controls_RemoveOutput()
    {
      if (m_selectedOutput != null)
      {
        Output.Remove(m_selectedOutput);
        m_selectedOutput = null;
        m_paramControl.RemoveEnabled = false;
        LoadOutput();
      }
    }

    private void Preview_CursorMoved()
    {
      Update();
    }

    /// <summary>
    /// Switching input clears the output selection, so Remove is disabled until an output is picked
    /// again.
    /// </summary>
    private void Preview_SelectInput(PlugInData1D data)
    {
      m_selectedInput = data;
      m_selectedOutput = null;
      Update();
      if (m_curOutput != null)
      {
        m_paramControl.AddEnabled = true;
      }
      m_paramControl.RemoveEnabled = false;
    }

    /// <summary>
    /// Remove stays enabled only while an output row is selected.
    /// </summary>
    private void Preview_SelectOutput(PlugInData1D data)
    {
      m_selectedOutput = data;
      m_paramControl.RemoveEnabled = data != null;
    }
  }
}
