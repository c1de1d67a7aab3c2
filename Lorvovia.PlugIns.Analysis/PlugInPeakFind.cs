/*
 * Manages the per-input settings and display for a peak search on 1D data. It keeps a limit x, a
 * range mode and a fit width for each input in parallel arrays indexed like Input, with
 * m_selection pointing at the input currently shown in the control. ShowDialog seeds those arrays,
 * adds a draggable limit cursor, runs Do and LoadOutput, and unhooks its events when the dialog
 * closes. Parameter edits and cursor drags write back into the selected slot, or into every slot
 * when SameSettingsForAllInputs is set, and then recompute. m_loading makes the handlers ignore
 * changes while ShowDialog seeds the settings.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Lorvovia.PlugIns.Analysis
{
  public partial class PlugInPeakFind : PlugInView1D
  {
    private FormPlugInView1D m_plugInForm;
    private ControlPeakFind m_paramControl = new ControlPeakFind();
    private SelectCursor m_limitCursor = new SelectCursor();
    /// <summary>
    /// Parallel per-input arrays, one slot per Input entry, in Input order.
    /// </summary>
    private double[] m_limits;
    private RangeMode[] m_rangeModes;
    private double[] m_fitWidths;
    /// <summary>
    /// Index into the per-input arrays of the input shown in the control.
    /// </summary>
    private int m_selection;
    
    private bool m_loading;

    /// <summary>
    /// Returned as the same array instances by PeakLocations and PeakAmplitudes, so callers see and
    /// can change their contents.
    /// </summary>
    private double[] m_peakLocations;
    private double[] m_peakAmplitudes;

    /// <summary>
    /// With FullRange the limit cursor is hidden. The other two modes show it at the selected
    /// input's limit.
    /// </summary>
    public enum RangeMode
    {
      BelowLimit,
      AboveLimit,
      FullRange
    }

    /// <summary>
    /// Chooses which peak SelectPeakIndex picks. AllPeaks also keeps the peak marker hidden in
    /// Preview_SelectInput.
    /// </summary>
    public enum PeakSelect
    {
      LargestY,
      SmallestY,
      LargestX,
      SmallestX,
      AllPeaks
    }

    /// <summary>
    /// Creates a form up front so members that use m_plugInForm have one before ShowDialog, which
    /// replaces it with a fresh form.
    /// </summary>
    public PlugInPeakFind()
    {
      m_plugInForm = new FormPlugInView1D(this, m_paramControl);
    }

    public override string Name
    {
      get
      {
        return "Peak Find";
      }
    }

    public override string Description
    {
      get
      {
        return "Find the peak of a specified range within a data set";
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

    public override bool MapMode
    {
      get
      {
        return m_paramControl.MapMode;
      }
      set
      {
        m_paramControl.MapMode = value;
      }
    }

    public override DialogResult ShowDialog(IWin32Window owner)
    {
      m_plugInForm = new FormPlugInView1D(this, m_paramControl);
      m_plugInForm.Preview.Input = Input;
      m_plugInForm.Preview.LoadInputPlots();
      m_plugInForm.Preview.SingleReferenceVisible = true;
      if (Input.Count > 0) m_plugInForm.Preview.SingleReference = (PlugInData1D)Input[0];
      m_plugInForm.Preview.SetInputColumnWidth(1, 90);
      m_plugInForm.Preview.SetOutputColumnWidth(1, 90);
      m_plugInForm.Preview.SetInputColumnWidth(2, 50);
      m_plugInForm.Preview.SetOutputColumnWidth(2, 50);

      m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
      m_plugInForm.Preview.CursorMoved += new PreviewPlugInData1D.CursorMovedHandler(Preview_CursorMoved);
      m_plugInForm.Preview.SelectInput += new PreviewPlugInData1D.SelectInputHander(Preview_SelectInput);

      if (Input.Count > 0)
      {
        m_loading = true;
        m_limits = new double[Input.Count];
        m_fitWidths = new double[Input.Count];
        m_rangeModes = new RangeMode[Input.Count];
        m_paramControl.XUnits = ((PlugInData1D)Input[0]).XUnits;
        for (int i = 0; i < Input.Count; i++)
        {
          PlugInData1D d = (PlugInData1D)Input[i];
          // The default limit is the middle of the x span, and the fit width is 4% of that limit
          // value. For example, Start 0, Length 1000 and Resolution 100 give a limit of 5 and a
          // width of 0.2.
          m_limits[i] = d.Start + (d.Length / (d.Resolution * 2));
          m_fitWidths[i] = m_limits[i] * 0.04;
          m_rangeModes[i] = RangeMode.FullRange;
        }
        // m_loading is still true here, so cursor or parameter events raised while placing the
        // cursor are ignored. Selecting Input[0] afterwards loads its settings into the control.
        m_limitCursor.X = m_limits[0];
        m_plugInForm.Preview.AddSelectCursor(m_limitCursor, Color.CadetBlue, true);
        m_loading = false;
        Preview_SelectInput((PlugInData1D)Input[0]);
      }

      // The header takes the first input's trimmed x units. For example, units "s" give "Peak
      // (s)", and blank units give "Peak".
      String unitLabel = Input.Count > 0 ? (Input.First() as PlugInData1D).XUnits.String.Trim() : String.Empty;
      if (String.IsNullOrWhiteSpace(unitLabel))
      {
        unitLabel = String.Empty;
      }
      else
      {
        unitLabel = String.Format(" ({0})", unitLabel);
      }
      m_plugInForm.Preview.AddOutputColumn(String.Format("Peak{0}", unitLabel));
      m_plugInForm.Preview.SetOutputColumnWidth(3, 70);

      Do();
      LoadOutput();
      DialogResult ok = m_plugInForm.ShowDialog(owner);
      m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
      m_plugInForm.Preview.CursorMoved -= new PreviewPlugInData1D.CursorMovedHandler(Preview_CursorMoved);
      m_plugInForm.Preview.SelectInput -= new PreviewPlugInData1D.SelectInputHander(Preview_SelectInput);
      return ok;
    }

    public override void Show(IWin32Window owner)
    {
    }

    public ControlPeakFind Controls
    {
      get
      {
        return m_paramControl;
      }
    }

    public double[] PeakLocations
    {
      get
      {
        return m_peakLocations;
      }
    }

    public double[] PeakAmplitudes
    {
      get
      {
        return m_peakAmplitudes;
      }
    }

    /// <summary>
    /// Re-enters itself through Invoke when called off the UI thread. It then rebuilds all three
    /// arrays so every input takes the control's current values, discarding any per-input
    /// differences.
    /// </summary>
    public void SyncAllInputParamsToControls()
    {
      if (m_paramControl.InvokeRequired)
      {
        m_paramControl.Invoke(new Action(SyncAllInputParamsToControls));
      }
      else
      {
        m_limits = new double[Input.Count];
        m_fitWidths = new double[Input.Count];
        m_rangeModes = new RangeMode[Input.Count];
        for (int i = 0; i < Input.Count; i++)
        {
          m_rangeModes[i] = m_paramControl.RangeMode;
          m_limits[i] = m_paramControl.Limit;
          m_fitWidths[i] = m_paramControl.FitWidth;
        }
        m_paramControl.UpdateLimitAccess();
      }
    }

    /// <summary>
    /// Each Output item is treated as a PlugInDataValue and paired with the non-null 1D input at
    /// the same position to pick display units. The output list therefore must not be longer than
    /// that input list.
    /// </summary>
    public void LoadOutput()
    {
      m_plugInForm.Preview.Output = Output;
      m_plugInForm.Preview.LoadOutputList();
      if (Output.Count > 0)
      {
        // Starting at the infinities lets the first value set both min and max.
        m_min = double.PositiveInfinity;
        m_max = double.NegativeInfinity;
        double[] values = new double[Output.Count];
        var inputData = Input.FindAll(x => x != null && x is PlugInData1D).ConvertAll(x => (PlugInData1D)x);
        Lorvovia.Metric.DataValue d = new Lorvovia.Metric.DataValue("0", double.NegativeInfinity, double.PositiveInfinity);
        d.SignificantDigits = 6;
        int index = 0;
        foreach (PlugInDataValue value in Output)
        {
          d.Value = value.Value;
          values[index] = d.Value;
          d.Units = inputData[index].XUnits.Clone() as Lorvovia.Metric.DataUnit;
          // The value is divided by the unit's Scale before being formatted to 6 significant
          // digits. For example, 0.0025 with a Scale of 0.001 shows as 2.5.
          m_plugInForm.Preview.SetOutputValue(3, value, Lorvovia.Metric.MetricExtensions.ToScientific(d.Value / d.Units.Scale, d.SignificantDigits));
          m_min = Math.Min(d.Value, m_min);
          m_max = Math.Max(d.Value, m_max);
          index++;
        }
        m_average = m_paramControl.Average = Mean(values);
        m_stdDeviation = m_paramControl.StandardDeviation = StandDeviation(values);
      }
      else
      {
        m_average = m_paramControl.Average = 0d;
        m_stdDeviation = m_paramControl.StandardDeviation = 0d;
        m_min = 0d;
        m_max = 0d;
        m_plugInForm.Preview.SingleReferenceVisible = false;
      }
    }

    /// <summary>
    /// Matches by reference and returns −1 when the data is not in Input.
    /// </summary>
    private int InputIndex(PlugInData1D data)
    {
      for (int i = 0; i < Input.Count; i++)
      {
        if (Input[i] == data) return i;
      }
      return -1;
    }

    /// <summary>
    /// LargestY and SmallestY scan with strict comparisons, so ties keep the first index: for {3,
    /// 7, 7, 2}, LargestY gives 1 and SmallestY gives 3. LargestX returns the last index and
    /// SmallestX returns 0. AllPeaks, and an empty array, give 0.
    /// </summary>
    private int SelectPeakIndex(double[] amplitudes)
    {
      int index = 0;
      if (m_paramControl.PeakSelect == PeakSelect.LargestY)
      {
        double max = double.NegativeInfinity;
        for (int i = 0; i < amplitudes.Length; i++)
        {
          if (amplitudes[i] > max)
          {
            max = amplitudes[i];
            index = i;
          }
        }
      }
      else if (m_paramControl.PeakSelect == PeakSelect.SmallestY)
      {
        double min = double.PositiveInfinity;
        for (int i = 0; i < amplitudes.Length; i++)
        {
          if (amplitudes[i] < min)
          {
            min = amplitudes[i];
            index = i;
          }
        }
      }
      else if (m_paramControl.PeakSelect == PeakSelect.LargestX)
      {
        if (amplitudes.Length > 1) return amplitudes.Length - 1;
      }
      else if (m_paramControl.PeakSelect == PeakSelect.SmallestX)
      {
        return 0;
      }
      return index;
    }

    /// <summary>
    /// Sample standard deviation, dividing by n − 1. A null array or fewer than two values gives 0.
    /// </summary>
    private double StandDeviation(double[] values)
    {
      if (values != null && values.Length > 1)
      {
        double mean = Mean(values);
        double sum = 0;
        for (int i = 0; i < values.Length; i++)
        {
          double d = values[i] - mean;
          sum += d * d;
        }
        return Math.Sqrt(sum / (values.Length - 1));
      }
      return 0d;
    }

    /// <summary>
    /// A null array gives 0, but an empty one gives 0/0 = NaN.
    /// </summary>
    private double Mean(double[] values)
    {
      if (values != null)
      {
        double sum = 0d;
        for (int i = 0; i < values.Length; i++)
        {
          sum += values[i];
        }
        return sum / values.Length;
      }
      return 0d;
    }

    /// <summary>
    /// Returns the first output produced from this input, found by comparing SrcReference with the
    /// input's Reference, or null if there is none.
    /// </summary>
    private PlugInData FirstOutput(PlugInData1D input)
    {
      foreach (PlugInData data in Output)
      {
        if (data.SrcReference == input.Reference) return data;
      }
      return null;
    }

    /// <summary>
    /// Allocates only the arrays that are still null, so existing arrays keep their size even if
    /// Input.Count has changed. It then spreads the control's values to every input when settings
    /// are shared.
    /// </summary>
    private void LoadConfigurationFromControls()
    {
      if (Input.Count > 0)
      {
        if (m_limits == null) m_limits = new double[Input.Count];
        if (m_fitWidths == null) m_fitWidths = new double[Input.Count];
        if (m_rangeModes == null) m_rangeModes = new RangeMode[Input.Count];
        if (m_paramControl.SameSettingsForAllInputs) SyncAllInputParamsToControls();
      }
    }

    /// <summary>
    /// Follows the control's RangeMode rather than the stored array, and needs m_limits to be
    /// allocated.
    /// </summary>
    private void UpdateLimitCursorVisibility()
    {
      if (m_paramControl.RangeMode == RangeMode.FullRange)
      {
        m_plugInForm.Preview.HideSelectCursor(m_limitCursor);
      }
      else
      {
        m_limitCursor.X = m_limits[m_selection];
        m_plugInForm.Preview.UpdateSelectCursor(m_limitCursor, true);
        m_plugInForm.Preview.ShowSelectCursor(m_limitCursor);
      }
    }

    private void paramControl_UpdateParameters(ControlParameters sender)
    {
      if (!m_loading)
      {
        if (m_paramControl.SameSettingsForAllInputs)
        {
          SyncAllInputParamsToControls();
        }
        else
        {
          m_rangeModes[m_selection] = m_paramControl.RangeMode;
          m_limits[m_selection] = m_paramControl.Limit;
          m_fitWidths[m_selection] = m_paramControl.FitWidth;
        }
        // Hides the peak marker. Only Preview_SelectInput turns it back on.
        m_plugInForm.Preview.SingleReferenceVisible = false;

        UpdateLimitCursorVisibility();
        Do();
        LoadOutput();
      }
    }

    private void Preview_CursorMoved()
    {
      if (!m_loading)
      {
        // Writes the dragged x into both the control and the selected input's slot.
        m_paramControl.Limit = m_limits[m_selection] = m_limitCursor.X;
        Do();
        LoadOutput();
      }
    }

    private void Preview_SelectInput(PlugInData1D data)
    {
      m_selection = InputIndex(data);
      // An input not found in Input falls back to slot 0.
      if (m_selection < 0) m_selection = 0;
      m_paramControl.XUnits = data.XUnits;
      m_paramControl.Limit = m_limits[m_selection];
      m_paramControl.RangeMode = m_rangeModes[m_selection];
      m_paramControl.FitWidth = m_fitWidths[m_selection];
      m_limitCursor.X = m_limits[m_selection];

      m_plugInForm.Preview.UpdateSelectCursor(m_limitCursor, data);

      UpdateLimitCursorVisibility();

      m_plugInForm.Preview.SingleReference = data;
      PlugInData d = FirstOutput(data);
      // The marker is shown at the existing output's peak value only when that output is a single
      // PlugInDataValue and the mode is not AllPeaks.
      if (d != null && d is PlugInDataValue && m_paramControl.PeakSelect != PeakSelect.AllPeaks)
      {
        m_plugInForm.Preview.SingleReferenceVisible = true;
        m_plugInForm.Preview.SingleReferenceX = ((PlugInDataValue)d).Value;
      }
      else
      {
        m_plugInForm.Preview.SingleReferenceVisible = false;
      }
    }
  }
}
