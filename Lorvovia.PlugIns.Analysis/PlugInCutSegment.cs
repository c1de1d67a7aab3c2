/*
 * Six analysis plug-ins over one-dimensional data sets, each reading its Input list and rebuilding
 * its Output list in Do. The three view plug-ins (cut segment, RMS amplitude, average value)
 * produce one result per input inside a try block and empty Output if any step throws. The three
 * modify plug-ins (integral, low-pass filter, derivative) share a dialog flow: ShowDialog builds a
 * preview form, runs Do once for the preview, subscribes to the parameter control's
 * UpdateParameters event, shows the form modally, on OK copies the output name and overwrite flag
 * back and runs Do again, then unsubscribes. In their Do, the Overwrite flag decides whether each
 * output takes over its input's name and Reference or carries the shared output name. The
 * derivative runs its inputs through an internal smoothing plug-in first and differentiates that
 * plug-in's Output.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Lorvovia.PlugIns;

namespace Lorvovia.PlugIns.Analysis
{
  #region PlugIn Cross Section

  /// <summary>
  /// Cuts a window, given by a center and a width in x units, out of each input and emits it as a
  /// new data set with the same sample spacing.
  /// </summary>
  [XmlRoot(Namespace = "www.anasysinstruments.com", ElementName = "PlugInCutSegment", IsNullable = false)]
  public class PlugInCutSegment : PlugInView1D
  {
    #region Constructors
    #endregion

    #region Properties
    /// <summary>
    /// The parameter control doubles as the storage for Location and Width, so values set through
    /// XML or code and values typed in the control are the same values.
    /// </summary>
    private ControlGaussianPeakFind m_paramControl = new ControlGaussianPeakFind();
    public override string Name { get { return "Cut segment"; } }
    public override string Description { get { return "Cut a segment of the input and use it as the output"; } }
    /// <summary>
    /// A new Version object is built on every get, so callers never share or alter one instance.
    /// </summary>
    public override Lorvovia.PlugIns.Version Version
    {
      get
      {
        Lorvovia.PlugIns.Version ver = new Lorvovia.PlugIns.Version();
        ver.major = (int)1;
        ver.minor = (int)0;
        ver.build = (int)0;
        return ver;
      }
    }

    public override PlugInControl View {get { return m_paramControl; }}

    /// <summary>
    /// Center of the cut window in the input's x units; serialized as an XML element and read and
    /// written straight through the control.
    /// </summary>
    [XmlElement]
    public double Location
    {
      get { return m_paramControl.SearchLocation; }
      set { m_paramControl.SearchLocation = value;}
    }

    /// <summary>
    /// Full width of the cut window; Do takes half of it on each side of Location.
    /// </summary>
    [XmlElement]
    public double Width
    {
      get { return m_paramControl.SearchWidth; }
      set { m_paramControl.SearchWidth = value; }
    }
    #endregion
    
    #region Public Methods
    /// <summary>
    /// No dialog is shown here; callers always get Abort back.
    /// </summary>
    public override DialogResult ShowDialog(IWin32Window owner)
    {
      return DialogResult.Abort;      
    }

    public override void Show(IWin32Window owner)
    {
    }

    /// <summary>
    /// Each input becomes one output; the window is worked out separately per input because Start
    /// and Resolution can differ between data sets.
    /// </summary>
    public override void Do()
    {
      Output.Clear();
      try
      {
        foreach (PlugInData1D Data in Input)
        {
          double width = m_paramControl.SearchWidth;
          double center = m_paramControl.SearchLocation;
         
          // Example: center 10 and width 4 give from 8 and to 12.
          double from = center - width*0.5;
          double to = center + width*0.5;

          // Converts x to sample indices. With Start 5 and Resolution 0.5, from 8 gives start 6
          // and to 12 gives stop 14. The int cast truncates toward zero, so a small negative
          // result such as -0.6 becomes 0.
          int start = (int)((from - Data.Start)/Data.Resolution);
          int stop = (int)((to - Data.Start)/Data.Resolution);

          // Clamps the window to the valid sample range; stop can be at most the last index.
          start = Math.Max(start, 0);
          stop = Math.Min(stop, Data.Length-1);

          // The copy always takes at least one sample; in the example it copies 8 samples, indices
          // 6 to 13, and the sample at stop is not included.
          int length = Math.Max(1, stop-start);
          
          // The new data set starts at the x position of the first copied sample: 5 + 6 * 0.5 = 8
          // in the example.
          PlugInData1D OutputData = new PlugInData1D(stop-start, Data.Start + start*Data.Resolution, Data.Resolution);
          OutputData.DataType = Data.DataType;
          OutputData.DataTypeLabel = Data.DataTypeLabel;
          OutputData.XLabel = Data.XLabel;
          OutputData.XUnits = Data.XUnits;
          OutputData.YUnits = Data.YUnits;
          for (int i = 0; i<length; i++)
          {
            OutputData[i] = Data[start+i];
          }
          Output.Add(OutputData);
          // SrcReference ties the cut back to the data set it came from.
          OutputData.SrcReference = Data.Reference;
        }
      }
      catch
      {
        // One failing input throws away every result, so Output is either full or empty.
        Output.Clear();
      }
    }
    
    public void LoadOutput()
    {
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Sample standard deviation with an n - 1 divisor. Null or fewer than two values give 0.
    /// Example: {1, 3} has mean 2, squared deviations sum to 2, divided by 1, giving about 1.414.
    /// </summary>
    private double StandDeviation(double[] values)
    {
      if (values != null && values.Length > 1)
      {
        double mean = Mean(values);
        double sum = 0;
        for (int i = 0; i<values.Length; i++)
        {
          double val = values[i]-mean;
          sum += val*val;
        }
        return Math.Sqrt(sum / (values.Length-1));
      }
      return 0;
    }

    /// <summary>
    /// Arithmetic mean; null gives 0, while an empty array divides 0 by 0 and gives NaN.
    /// </summary>
    private double Mean(double[] values)
    {
      if (values != null)
      {
        double sum = 0;
        for (int i = 0; i<values.Length; i++)
        {
          sum += values[i];
        }
        return sum/(values.Length);
      }
      return 0;
    }
    
    
    private void paramControl_UpdateParameters(ControlParameters sender)
    {
    }

    private void Preview_CursorMoved()
    {

    }

    private void Preview_SelectInput(PlugInData1D data)
    {
    }

    /// <summary>
    /// Linear search of Input using ==; returns -1 when the data set is not in the list.
    /// </summary>
    private int InputIndex(PlugInData1D data)
    {
      for (int i = 0; i<Input.Count; i++)
        if (Input[i] == data)
          return i;

      return -1;
    }
    #endregion
  }

  #endregion


  #region PlugIn Filter

  /// <summary>
  /// Reduces each input signal to a single value, the root of the mean of its squared samples.
  /// </summary>
  [XmlRoot(Namespace = "www.anasysinstruments.com", ElementName = "PlugInRMSAmplitude", IsNullable = false)]
  public class PlugInRMSAmplitude : PlugInView1D
  {
    #region Constructors
    #endregion

    #region Properties
    /// <summary>
    /// The dummy control gives the plug-in a View without any parameters.
    /// </summary>
    private ControlDummy m_paramControl = new ControlDummy();
    public override string Name { get { return "RMS amplitude value"; } }
    public override string Description { get { return "Calculates the RMS amplitude of the input signal"; } }
    public override Lorvovia.PlugIns.Version Version
    {
      get
      {
        Lorvovia.PlugIns.Version ver = new Lorvovia.PlugIns.Version();
        ver.major = (int)1;
        ver.minor = (int)0;
        ver.build = (int)0;
        return ver;
      }
    }
    public override PlugInControl View { get { return m_paramControl; } }
    #endregion

    #region Public Methods
    public override DialogResult ShowDialog(IWin32Window owner)
    {
      return DialogResult.Abort;
    }

    public override void Show(IWin32Window owner)
    {
    }

    /// <summary>
    /// Example: samples {3, 4} give (9 + 16) / 2 = 12.5 and a result of about 3.536.
    /// </summary>
    public override void Do()
    {
      Output.Clear();
      try
      {
        foreach (PlugInData1D Data in Input)
        {
          double value = 0;
          for (int i = 0; i<Data.Length; i++)
          {
            value+= Data[i]*Data[i];
          }
          // An empty input does not throw here: 0 / 0 is NaN for doubles, so the result value is
          // NaN.
          value = Math.Sqrt(value / Data.Length);
          // Each result carries the input's Name and DataType and a SrcReference back to it, so
          // results can be matched to their sources.
          PlugInDataValue OutputData = new PlugInDataValue();
          OutputData.Value = value;
          OutputData.Name = Data.Name;
          OutputData.DataType = Data.DataType;
          OutputData.SrcReference = Data.Reference;
          Output.Add(OutputData);

        }
      }
      catch
      {
        // Any exception leaves no partial results.
        Output.Clear();
      }
    }
    
    public void LoadOutput()
    {
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Same sample standard deviation as in the cut-segment plug-in: n - 1 divisor, 0 for null or
    /// fewer than two values.
    /// </summary>
    private double StandDeviation(double[] values)
    {
      if (values != null && values.Length > 1)
      {
        double mean = Mean(values);
        double sum = 0;
        for (int i = 0; i<values.Length; i++)
        {
          double val = values[i]-mean;
          sum += val*val;
        }
        return Math.Sqrt(sum / (values.Length-1));
      }
      return 0;
    }

    /// <summary>
    /// Null gives 0; an empty array gives NaN.
    /// </summary>
    private double Mean(double[] values)
    {
      if (values != null)
      {
        double sum = 0;
        for (int i = 0; i<values.Length; i++)
        {
          sum += values[i];
        }
        return sum/(values.Length);
      }
      return 0;
    }


    private void paramControl_UpdateParameters(ControlParameters sender)
    {
    }

    private void Preview_CursorMoved()
    {
    }

    private void Preview_SelectInput(PlugInData1D data)
    {
    }

    /// <summary>
    /// Returns the position of data in Input, or -1 when it is absent.
    /// </summary>
    private int InputIndex(PlugInData1D data)
    {
      for (int i = 0; i<Input.Count; i++)
        if (Input[i] == data)
          return i;

      return -1;
    }

    #endregion
  }

  #endregion


  #region PlugIn average value

  /// <summary>
  /// Reduces each input signal to a single value, the arithmetic mean of its samples.
  /// </summary>
  [XmlRoot(Namespace = "www.anasysinstruments.com", ElementName = "PlugInAverageValue", IsNullable = false)]
  public class PlugInAverageValue : PlugInView1D
  {
    #region Constructors
    #endregion

    #region Properties
    private ControlDummy m_paramControl = new ControlDummy();
    public override string Name { get { return "Average value"; } }
    public override string Description { get { return "Calculates the average value of the input signal"; } }
    public override Lorvovia.PlugIns.Version Version
    {
      get
      {
        Lorvovia.PlugIns.Version ver = new Lorvovia.PlugIns.Version();
        ver.major = (int)1;
        ver.minor = (int)0;
        ver.build = (int)0;
        return ver;
      }
    }
    public override PlugInControl View { get { return m_paramControl; } }
    #endregion

    #region Public Methods
    public override DialogResult ShowDialog(IWin32Window owner)
    {
      return DialogResult.Abort;
    }

    public override void Show(IWin32Window owner)
    {
    }

    public override void Do()
    {
      Output.Clear();
      try
      {
        foreach (PlugInData1D Data in Input)
        {
          double value = 0;
          for (int i = 0; i<Data.Length; i++)
          {
            value+= Data[i];
          }
          // Example: samples {2, 4, 9} sum to 15, and 15 / 3 = 5. An empty input gives 0 / 0,
          // which is NaN.
          value /= Data.Length;
          // One value per input, named and typed after it and linked to it through SrcReference.
          PlugInDataValue OutputData = new PlugInDataValue();
          OutputData.Value = value;
          OutputData.Name = Data.Name;
          OutputData.DataType = Data.DataType;
          OutputData.SrcReference = Data.Reference;
          Output.Add(OutputData);

        }
      }
      catch
      {
        // Any exception leaves Output empty.
        Output.Clear();
      }
    }
    
    public void LoadOutput()
    {
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Sample standard deviation, 0 for null or fewer than two values.
    /// </summary>
    private double StandDeviation(double[] values)
    {
      if (values != null && values.Length > 1)
      {
        double mean = Mean(values);
        double sum = 0;
        for (int i = 0; i<values.Length; i++)
        {
          double val = values[i]-mean;
          sum += val*val;
        }
        return Math.Sqrt(sum / (values.Length-1));
      }
      return 0;
    }

    /// <summary>
    /// Null gives 0; an empty array gives NaN.
    /// </summary>
    private double Mean(double[] values)
    {
      if (values != null)
      {
        double sum = 0;
        for (int i = 0; i<values.Length; i++)
        {
          sum += values[i];
        }
        return sum/(values.Length);
      }
      return 0;
    }


    private void paramControl_UpdateParameters(ControlParameters sender)
    {
    }

    private void Preview_CursorMoved()
    {
    }

    private void Preview_SelectInput(PlugInData1D data)
    {
    }

    /// <summary>
    /// Position of data in Input by ==, or -1 when it is absent.
    /// </summary>
    private int InputIndex(PlugInData1D data)
    {
      for (int i = 0; i<Input.Count; i++)
        if (Input[i] == data)
          return i;

      return -1;
    }
    #endregion
  }

  #endregion


  #region PlugIn Integral

  /// <summary>
  /// Replaces each input data set by its integral, as a new data set or in place of the input
  /// depending on Overwrite.
  /// </summary>
  public class PlugInIntegral : PlugInModify1D
  {
    #region Properties

    /// <summary>
    /// True means outputs take over the input's Name and Reference; false means they are new data
    /// sets named m_outputName.
    /// </summary>
    private bool                      m_overwrite       = true;
    private string                    m_outputName      = "Integral output";
    private ControlOutputName         m_paramControl    = new ControlOutputName();
    /// <summary>
    /// Created anew in every ShowDialog call and null before the first one, which is why
    /// UpdatePlugInLabels checks it.
    /// </summary>
    private FormPlugInModify1D        m_plugInForm;

    public override string Name { get { return "Integral"; } }
    public override string Description { get { return "Modify a 1 dimensional data set to it\'s integral"; } }
    public override Lorvovia.PlugIns.Version Version { get { Lorvovia.PlugIns.Version ver = new Lorvovia.PlugIns.Version(); ver.major = (int)1; ver.minor = (int)0; ver.build = (int)0;  return ver;}}
    public override PlugInControl View { get { return m_paramControl;}}
    #endregion

    public PlugInIntegral()
    {
    }

    #region Public Methods
    public override DialogResult ShowDialog(IWin32Window owner)
    {
      // The make-copy checkbox is shown and reset to unchecked on every opening.
      m_paramControl.ControlMakeCopy.Visible = true;
      m_paramControl.ControlMakeCopy.Checked = false;

      m_plugInForm = new FormPlugInModify1D(this, m_paramControl);

      m_plugInForm.Preview.Input = Input;
      m_plugInForm.Preview.LoadInputPlots();

      // Sets both the field and the control to a default name built from the first input, so the
      // preview and the final run use the same name.
      m_outputName = m_paramControl.OutputName = DefaultOutputName(0);

      // Computes a first result so the preview has output plots before the user changes anything.
      Do();
      m_plugInForm.Preview.Output = Output;
      m_plugInForm.Preview.LoadOutputPlots();

      // Live parameter changes reach the handler only while the dialog is open; the matching
      // removal after the dialog stops handlers from piling up across repeated calls.
      m_paramControl.UpdateParameters +=new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

      DialogResult result = m_plugInForm.ShowDialog(owner);

      // On OK the control's final name and overwrite setting are applied and Do runs again, so
      // Output reflects what the user confirmed.
      if (result == DialogResult.OK)
      {
        m_outputName = m_paramControl.OutputName;
        m_overwrite = m_paramControl.Overwrite;
        Do();

        // New data sets take the color chosen in the preview; overwritten ones keep their own.
        if (!Overwrite)
        {
          foreach (PlugInData1D data in Output)
          {
            data.Color = m_plugInForm.Preview.OutputColor;
          }
        }
      }

      m_paramControl.UpdateParameters -=new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

      return result;
    }

    public override void Show(IWin32Window owner)
    {
    }

    public override bool Overwrite { get { return m_overwrite; } set {m_overwrite = value;}}
    public override bool CanUndo { get { return false; }}
    public override bool CanRedo { get { return false; }}
    #endregion

    #region Public overridden methods

    public override void Do()
    {
      Output.Clear();

      foreach (PlugInData1D input in Input)
      {
        // The output has the same length, start and spacing as the input, sample for sample.
        PlugInData1D output = new PlugInData1D(input.Length, input.Start, input.Resolution);
        output.Start = input.Start;
        output.Resolution = input.Resolution;

        // The " integral" suffix is applied to DataType and then copied into the label.
        output.DataType = input.DataType + " integral";
        output.DataTypeLabel = output.DataType;
        output.GroupLabel = input.GroupLabel;

        output.XLabel = input.XLabel;
        output.XUnits = input.XUnits;
        output.YUnits = input.YUnits;

        output.Name = m_outputName;

        // The National Instruments Integrate call gets the reciprocal of Resolution and the first
        // and last samples as its remaining arguments. An empty input makes input.Data[0] throw,
        // and this Do has no catch, so the exception reaches the caller.
        double[] _output = NationalInstruments.Analysis.Dsp.SignalProcessing.Integrate(input.Data, 1/input.Resolution, input.Data[0], input[input.Data.Length-1]);

        // BlockCopy counts bytes, so the element count is multiplied by the size of a double: 100
        // samples copy 800 bytes.
        Buffer.BlockCopy(_output, 0, output.Data, 0, _output.Length*sizeof(Double));

        Output.Add(output);
        output.SrcReference = input.Reference;

        // In overwrite mode the output takes the input's Name and Reference.
        if (Overwrite)
        {
          output.Name = input.Name;
          output.Reference = input.Reference;
        }
      }
      UpdateOutputNames();
    }

    public override void Undo()
    {
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Builds the default name from the input at index; with no inputs the current output name is
    /// kept.
    /// </summary>
    private string DefaultOutputName(int index)
    {
      if (Input.Count > 0)
        return Input[index].Name + " (integral)";
      else
        return m_outputName;
    }
    
    /// <summary>
    /// Without overwrite every output gets the shared name. With overwrite the nth output gets the
    /// nth input's name, and the empty catch skips outputs that have no matching input. The preview
    /// is refreshed either way.
    /// </summary>
    private void UpdateOutputNames()
    {
      if (!m_overwrite)
      {
        foreach (PlugInData graph in Output)
        {
          (graph as PlugInData1D).Name = m_outputName;
        }
      }
      else
      {
        int n = 0;
        foreach (PlugInData1D data in Output)
        {
          try{
            data.Name = Input[n++].Name;
          }
          catch
          {
          }
        }
      }

      UpdatePlugInLabels();
    }

    /// <summary>
    /// Hands the current Output to the preview; nothing happens before a form exists.
    /// </summary>
    private void UpdatePlugInLabels()
    {
      if (m_plugInForm != null)
      {
        m_plugInForm.Preview.Output = Output;
      }
    }
    #endregion

    #region Event Handling
    /// <summary>
    /// Only a ControlDerivative sender is acted on; outputs are renamed and the preview plots
    /// reloaded without running Do again.
    /// </summary>
    private void paramControl_UpdateParameters(ControlParameters sender)
    {
      if (sender is ControlDerivative)
      {
        ControlDerivative derivativeParamControl = (ControlDerivative)sender;

        m_outputName = derivativeParamControl.OutputName;
        m_overwrite = derivativeParamControl.Overwrite;

        UpdateOutputNames();
        m_plugInForm.Preview.ClearOutputList();
        m_plugInForm.LoadOutputPlots();
      }
    }
    #endregion
  }
  #endregion


  #region PlugIn Low pass filter IIR

  /// <summary>
  /// Runs each input through a second-order (biquad) low-pass IIR filter built from CutoffFrequency
  /// and Slope.
  /// </summary>
  public class PlugInIIRLowPass : PlugInModify1D
  {
    #region Properties

    /// <summary>
    /// m_coef holds the six raw coefficients b0, b1, b2, a0, a1, a2; m_coefRatio uses its first
    /// five slots for b0, b1, b2, a1, a2 each divided by a0.
    /// </summary>
    double[]                          m_coef            = new double[6];
    double[]                          m_coefRatio       = new double[6];
    private bool                      m_overwrite       = true;
    private string                    m_outputName      = "low pass output";
    private ControlIIRLowPass         m_paramControl    = new ControlIIRLowPass();
    private FormPlugInModify1D        m_plugInForm;

    public override string Name { get { return "Low pass filter"; } }
    public override string Description { get { return "Apply a low pass filter to a 1 dimensional data set"; } }
    public override Lorvovia.PlugIns.Version Version { get { Lorvovia.PlugIns.Version ver = new Lorvovia.PlugIns.Version(); ver.major = (int)1; ver.minor = (int)0; ver.build = (int)0;  return ver;}}
    public override PlugInControl View { get { return m_paramControl;}}
    /// <summary>
    /// Cutoff frequency and slope live in the control, so the dialog and code share one value.
    /// </summary>
    public double CutoffFrequency { get {return m_paramControl.CutoffFreq; } set { m_paramControl.CutoffFreq = value;}}
    public double Slope { get {return m_paramControl.Slope; } set { m_paramControl.Slope = value;}}
    #endregion

    public PlugInIIRLowPass()
    {
    }

    #region Public Methods
    /// <summary>
    /// Same dialog flow as the integral, except that an exception thrown while the form is shown is
    /// reported in an error box.
    /// </summary>
    public override DialogResult ShowDialog(IWin32Window owner)
    {
      m_plugInForm = new FormPlugInModify1D(this, m_paramControl);

      m_plugInForm.Preview.Input = Input;
      m_plugInForm.Preview.LoadInputPlots();

      m_outputName = m_paramControl.OutputName = DefaultOutputName(0);

      Do();
      m_plugInForm.Preview.Output = Output;
      m_plugInForm.Preview.LoadOutputPlots();

      m_paramControl.UpdateParameters +=new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

      // Starts as Cancel so that a failed dialog skips the final Do and the color step.
      DialogResult result = DialogResult.Cancel;

      try
      {
         result = m_plugInForm.ShowDialog(owner);
      }
      catch (Exception ex)
      {
        Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(Lorvovia.Utilities.Exceptions.GetExceptionMessages(ex), "PlugIn Error");
      }

      if (result == DialogResult.OK)
      {
        m_outputName = m_paramControl.OutputName;
        m_overwrite = m_paramControl.Overwrite;
        Do();

        if (!Overwrite)
        {
          foreach (PlugInData1D data in Output)
          {
            data.Color = m_plugInForm.Preview.OutputColor;
          }
        }
      }


      m_paramControl.UpdateParameters -=new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

      return result;
    }

    public override void Show(IWin32Window owner)
    {
    }

    public override bool Overwrite { get { return m_overwrite; } set {m_overwrite = value;}}
    public override bool CanUndo { get { return false; }}
    public override bool CanRedo { get { return false; }}
    #endregion

    #region Public overridden methods

    /// <summary>
    /// Coefficients are recalculated per input from its own SampleRate, so inputs with different
    /// rates each get the same cutoff frequency.
    /// </summary>
    public override void Do()
    {
      Output.Clear();

      foreach (PlugInData1D input in Input)
      {
        CalculateCoefficients(input.SampleRate);

        PlugInData1D output = new PlugInData1D(input.Length, input.Start, input.Resolution);
        output.Start = input.Start;
        output.Resolution = input.Resolution;

        output.DataType = input.DataType;
        output.DataTypeLabel = input.DataTypeLabel;
        output.GroupLabel = input.GroupLabel;

        output.XLabel = input.XLabel;
        output.XUnits = input.XUnits;
        output.YUnits = input.YUnits;

        output.Name = m_outputName;

        // An empty input skips filtering but still adds an empty output.
        if (input.Length > 0)
        {
          // Seeding all history with the first sample starts the filter at steady state: the
          // coefficients give unity gain at DC, so a constant signal comes out unchanged, with no
          // start-up step from zero.
          double[] in1 = {input[0], input[0], input[0]};
          double[] out1 = {input[0], input[0], input[0]};

          for (int i = 0; i<input.Length; i++)
          {
            // Shifts the input history so that in1[1] and in1[2] hold the two previous samples.
            in1[2] = in1[1];
            in1[1] = in1[0];
            in1[0] = input[i];

            // out1[0] is shifted out before it is recomputed, so out1[1] and out1[2] are the two
            // previous outputs in the difference equation.
            out1[2] = out1[1];
            out1[1] = out1[0];
            out1[0] = (m_coefRatio[0] * in1[0]) + (m_coefRatio[1] * in1[1]) + (m_coefRatio[2] * in1[2]) -  (m_coefRatio[3] * out1[1]) -  (m_coefRatio[4] * out1[2]);

            output[i] = out1[0];
          }
        }
        Output.Add(output);
        output.SrcReference = input.Reference;

        if (Overwrite)
        {
          output.Name = input.Name;
          output.Reference = input.Reference;
        }
      }
      UpdateOutputNames();
    }

    public override void Undo()
    {
    }
    #endregion

    #region Private Methods
    private string DefaultOutputName(int index)
    {
      if (Input.Count > 0)
        return Input[index].Name + " (low pass filter)";
      else
        return m_outputName;
    }
    
    private void UpdateOutputNames()
    {
      if (!m_overwrite)
      {
        foreach (PlugInData graph in Output)
        {
          (graph as PlugInData1D).Name = m_outputName;
        }
      }
      else
      {
        int n = 0;
        foreach (PlugInData1D data in Output)
        {
          try{
            data.Name = Input[n++].Name;
          }
          catch
          {
          }
        }
      }

      UpdatePlugInLabels();
    }

    private void UpdatePlugInLabels()
    {
      if (m_plugInForm != null)
      {
        m_plugInForm.Preview.Output = Output;
      }
    }

    /// <summary>
    /// Builds the biquad coefficients. The sample rate is floored at 1e-7 so the division for w0
    /// never divides by zero.
    /// </summary>
    private void CalculateCoefficients(double sampleRate)
    {
      sampleRate = Math.Max(sampleRate, 1e-7);
      double gain = 0.001;
      // With a gain of 0.001 dB, A is about 1.0000576, so A + 1 / A is almost exactly 2 and alpha
      // is close to sin(w0) / 2 times the square root of 2 / Slope.
      double A = Math.Sqrt(Math.Pow(10, gain/20));
      // Example: cutoff 100 at rate 1000 gives w0 = 0.2π, about 0.628, with cos 0.809 and sin
      // 0.588; with Slope 1 alpha is about 0.416.
      double w0 = 2 * Math.PI * (CutoffFrequency / sampleRate);
      double alpha = (Math.Sin(w0) / 2) * Math.Sqrt((A + (1 / A)) * (1/Slope - 1) + 2);

      // In the example the coefficients are b0 0.0955, b1 0.191, b2 0.0955, a0 1.416, a1 -1.618
      // and a2 0.584.
      m_coef[0] = (1 - Math.Cos(w0)) / 2;
      m_coef[1] =  1 - Math.Cos(w0);
      m_coef[2] = (1 - Math.Cos(w0)) / 2;
      m_coef[3] = 1 + alpha;
      m_coef[4] = -2 * Math.Cos(w0);
      m_coef[5] = 1 - alpha;

      // Dividing by a0 gives about 0.0675, 0.135, 0.0675, -1.143 and 0.413. The b ratios sum to
      // about 0.270, and 1 - 1.143 + 0.413 is also about 0.270, which gives the unity DC gain.
      m_coefRatio[0] = m_coef[0] / m_coef[3];
      m_coefRatio[1] = m_coef[1] / m_coef[3];
      m_coefRatio[2] = m_coef[2] / m_coef[3];
      m_coefRatio[3] = m_coef[4] / m_coef[3];
      m_coefRatio[4] = m_coef[5] / m_coef[3];
    }
    #endregion

    #region Event Handling
    /// <summary>
    /// Every parameter change reruns the filter. Slope is first floored at 1e-7 so that 1 / Slope
    /// in CalculateCoefficients stays finite.
    /// </summary>
    private void paramControl_UpdateParameters(ControlParameters sender)
    {
      if (sender is ControlIIRLowPass)
      {
        ControlIIRLowPass lowPassParamControl = (ControlIIRLowPass)sender;

        m_outputName = lowPassParamControl.OutputName;
        m_overwrite = lowPassParamControl.Overwrite;
        Slope = Math.Max(Slope, 1e-7);
        Do();
        UpdateOutputNames();
        m_plugInForm.Preview.ClearOutputList();
        m_plugInForm.LoadOutputPlots();
      }
    }
    #endregion
  }
  #endregion


  #region PlugIn Derivative

  /// <summary>
  /// Smooths each input with an internal smoothing plug-in and replaces the result by its
  /// derivative.
  /// </summary>
  public class PlugInDerivative : PlugInModify1D
  {
    #region Properties

    private bool                      m_overwrite       = true;
    private string                    m_outputName      = "Derivative output";
    private ControlDerivative         m_paramControl    = new ControlDerivative();
    /// <summary>
    /// Internal smoother owned by this plug-in; Do refills its Input on every run.
    /// </summary>
    private PlugInSmooth              m_plugInSmooth    = new PlugInSmooth();
    private FormPlugInModify1D        m_plugInForm;
    /// <summary>
    /// Stored as a double but truncated to int when handed to the smoother.
    /// </summary>
    private double                    m_smoothingIntensity;

    public override string Name { get { return "Derivative"; } }
    public override string Description { get { return "Modify a 1 dimensional data set to it\'s derivative"; } }
    public override Lorvovia.PlugIns.Version Version { get { Lorvovia.PlugIns.Version ver = new Lorvovia.PlugIns.Version(); ver.major = (int)1; ver.minor = (int)0; ver.build = (int)0;  return ver;}}
    public override PlugInControl View { get { return m_paramControl;}}
    /// <summary>
    /// Averages lives in the control; ShowDialog copies it into the smoothing intensity before each
    /// run.
    /// </summary>
    public int Averages { get { return m_paramControl.Averages; } set { m_paramControl.Averages = value;}}
    public double SmoothingIntensity {get {return m_smoothingIntensity;}set{m_smoothingIntensity = value;}}

    #endregion

    #region Public Methods
    /// <summary>
    /// Same dialog flow as the integral, with the smoothing intensity taken from the control's
    /// Averages before the preview run and again on OK.
    /// </summary>
    public override DialogResult ShowDialog(IWin32Window owner)
    {
      m_plugInForm = new FormPlugInModify1D(this, m_paramControl);

      m_plugInForm.Preview.Input = Input;
      m_plugInForm.Preview.LoadInputPlots();

      m_outputName = m_paramControl.OutputName = DefaultOutputName(0);

      m_smoothingIntensity = m_paramControl.Averages;

      Do();
      m_plugInForm.Preview.Output = Output;
      m_plugInForm.Preview.LoadOutputPlots();

      m_paramControl.UpdateParameters +=new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

      // show plugin form
      DialogResult result = m_plugInForm.ShowDialog(owner);

      if (result == DialogResult.OK)
      {
        m_outputName = m_paramControl.OutputName;
        m_overwrite = m_paramControl.Overwrite;
        m_smoothingIntensity = m_paramControl.Averages;
        Do();

        if (!Overwrite)
        {
          foreach (PlugInData1D data in Output)
          {
            data.Color = m_plugInForm.Preview.OutputColor;
          }
        }
      }
      m_paramControl.UpdateParameters -=new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

      return result;
    }

    public override void Show(IWin32Window owner)
    {
    }

    public override bool Overwrite { get { return m_overwrite; } set {m_overwrite = value;}}
    public override bool CanUndo { get { return false; }}
    public override bool CanRedo { get { return false; }}
    #endregion

    #region Public overridden methods

    /// <summary>
    /// Clearing the smoother's Input first keeps data sets from earlier runs out of the result.
    /// </summary>
    public override void Do()
    {
      Output.Clear();
      m_plugInSmooth.Input.Clear();

      foreach (PlugInData1D data in Input)
        m_plugInSmooth.Input.Add(data);

      m_plugInSmooth.Intensity = (int)m_smoothingIntensity;

      m_plugInSmooth.Do();

      // Outputs are built from the smoother's Output, so length, axis, DatasetIndex and Reference
      // come from the smoothed data.
      foreach (PlugInData1D input in m_plugInSmooth.Output)
      {

        PlugInData1D output = new PlugInData1D(input.Length, input.Start, input.Resolution);
        output.Start = input.Start;
        output.Resolution = input.Resolution;

        output.DataType = input.DataType + " derivative";
        output.DataTypeLabel = input.DataTypeLabel;
        output.GroupLabel = input.GroupLabel;

        output.XLabel = input.XLabel;
        output.XUnits = input.XUnits;
        output.YUnits = input.YUnits;

        output.Name = m_outputName;
        output.DatasetIndex = input.DatasetIndex;
        // The absolute value keeps the argument built from Resolution positive even when
        // Resolution is negative. An empty data set makes input.Data[0] throw.
        double[] _output = NationalInstruments.Analysis.Dsp.SignalProcessing.Differentiate(input.Data, Math.Abs(1/input.Resolution), input.Data[0], input[input.Data.Length-1]);

        // The byte count is the element count times the size of a double.
        Buffer.BlockCopy(_output, 0, output.Data, 0, _output.Length*sizeof(Double));

        Output.Add(output);
        output.SrcReference = input.Reference;

        if (Overwrite)
        {
          output.Name = input.Name;
          output.Reference = input.Reference;
        }
      }
      UpdateOutputNames();
    }

    public override void Undo()
    {
    }
    #endregion

    #region Private Methods
    private string DefaultOutputName(int index)
    {
      if (Input.Count > 0)
        return Input[index].Name + " (derivative)";
      else
        return m_outputName;
    }
    
    /// <summary>
    /// Without overwrite every output gets the shared name; with overwrite the outputs are named
    /// after Input by position, and outputs that have no matching input are skipped.
    /// </summary>
    private void UpdateOutputNames()
    {
      if (!m_overwrite)
      {
        foreach (PlugInData graph in Output)
        {
          (graph as PlugInData1D).Name = m_outputName;
        }
      }
      else
      {
        int n = 0;
        foreach (PlugInData1D data in Output)
        {
          try{
            data.Name = Input[n++].Name;
          }
          catch
          {
          }
        }
      }

      UpdatePlugInLabels();
    }

    private void UpdatePlugInLabels()
    {
      if (m_plugInForm != null)
      {
        m_plugInForm.Preview.Output = Output;
      }
    }
    #endregion

    #region Event Handling
    /// <summary>
    /// The derivative is recomputed only when Averages differs from the smoother's current
    /// Intensity; otherwise outputs are only renamed and the preview plots reloaded.
    /// </summary>
    private void paramControl_UpdateParameters(ControlParameters sender)
    {
      if (sender is ControlDerivative)
      {
        ControlDerivative derivativeParamControl = (ControlDerivative)sender;

        m_outputName = derivativeParamControl.OutputName;
        m_overwrite = derivativeParamControl.Overwrite;

        int value = m_paramControl.Averages;

        if (value != m_plugInSmooth.Intensity)
        {
          m_smoothingIntensity = value;
          Do();
        }
        UpdateOutputNames();
        m_plugInForm.Preview.ClearOutputList();
        m_plugInForm.LoadOutputPlots();
      }
    }
    #endregion
  }
  #endregion
}
