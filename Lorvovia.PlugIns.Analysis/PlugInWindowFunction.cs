/*
 * Multiplies each one-dimensional input by a taper window set by WindowStart, WindowWidth and
 * Epsilon. All window settings live in the ControlWindowFunction instance; this class's properties
 * only forward to it. Any parameter event from that control re-runs Do and renames the outputs.
 * When a form is open, the handler also refreshes the preview. Do also pushes each input's x units
 * and computed window back to the control for display. With Overwrite set, each output takes its
 * input's name and Reference instead of the shared OutputName.
 */
using System;
using Lorvovia.Data;

using System.Windows.Forms;
using System.Xml.Serialization;
using Lorvovia.Metric;
using Lorvovia.PlugIns;

namespace Lorvovia.PlugIns.Analysis
{
    /// <summary>
    /// Sets the XML root element name and namespace used when this plug-in is serialized.
    /// </summary>
    [XmlRoot(Namespace = "www.anasysinstruments.com", ElementName = "PlugInTimeWindow", IsNullable = false)]
    public class PlugInWindowFunction : PlugInModify1D
    {
        private FormPlugInModify1D m_plugInForm = null;
        private ControlWindowFunction m_paramControl = new ControlWindowFunction();

        #region PlugIn Interface

        /// <summary>
        /// Subscribed once for the object's lifetime, not per dialog. Events may therefore arrive
        /// before any form exists, which is why the handlers check m_plugInForm for null.
        /// </summary>
        public PlugInWindowFunction()
        {
            m_paramControl.UpdateParameters += new Lorvovia.PlugIns.ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
        }

        public override string Name { get { return "Window Function"; } }

        public override string Description { get { return "Apply a Planck-taper window to waveform data"; } }

        public override Version Version
        {
            get
            {
                Version v = new Version();

                v.major = 1;
                v.minor = 0;
                v.build = 0;

                return v;
            }
        }

        public override Lorvovia.PlugIns.PlugInControl View
        {
            get
            {
                // Return parameter control module
                return m_paramControl;
            }
        }

        /// <summary>
        /// These properties read and write the control's values, so setting them in code and
        /// editing them in the control change the same state.
        /// </summary>
        public double WindowStart
        {
            get { return m_paramControl.WindowStart; }
            set { m_paramControl.WindowStart = value; }
        }

        public double WindowWidth
        {
            get { return m_paramControl.WindowWidth; }
            set { m_paramControl.WindowWidth = value; }
        }

        public double Epsilon
        {
            get { return m_paramControl.Epsilon; }
            set { m_paramControl.Epsilon = value; }
        }

        /// <summary>
        /// Unlike the arithmetic plug-ins, Overwrite is real state held by the control.
        /// </summary>
        public override bool Overwrite
        {
            get { return m_paramControl.Overwrite; }
            set { m_paramControl.Overwrite = value; }
        }

        public string OutputName
        {
            get { return m_paramControl.OutputName; }
            set { m_paramControl.OutputName = value; }
        }

        private void UpdateOutputNames()
        {
            if (!Overwrite)
            {
                foreach (PlugInData1D output in Output)
                {
                    output.Name = OutputName;
                }
            }
            else
            {
                // Outputs are matched to inputs by position. The empty catch skips any output
                // whose index has no matching input.
                int Idx = 0;
                foreach (PlugInData1D output in Output)
                {
                    try
                    {
                        output.Name = Input[Idx++].Name;
                    }
                    catch
                    {
                    }
                }
            }
            UpdatePlugInLabels();
        }

        /// <summary>
        /// Only reassigns the preview's output list when a form has been created.
        /// </summary>
        private void UpdatePlugInLabels()
        {
            if (m_plugInForm != null)
            {
                m_plugInForm.Preview.Output = this.Output;
            }
        }

        /// <summary>
        /// Recomputes, renames, and clears the preview list before reloading, so old plots are
        /// dropped.
        /// </summary>
        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            if (sender is ControlWindowFunction)
            {
                Do();
                UpdateOutputNames();
                if (m_plugInForm != null)
                {
                    m_plugInForm.Preview.ClearOutputList();
                    m_plugInForm.LoadOutputPlots(); 
                }
            }
        }

        // Display form with plugin graphic representation.
        // User interacts with plugin via the graphic represention and the parameters on the form
        public override DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner)
        {
            m_plugInForm = new FormPlugInModify1D(this, m_paramControl);
            m_plugInForm.Preview.Input = this.Input;
            m_plugInForm.Preview.LoadInputPlots();

            // Create Output Filename
            OutputName = DefaultOutputName(0);

            // Do the calculation
            Do();

            // Load the output into the output graph for viewing.
            m_plugInForm.Preview.Output = this.Output;
            m_plugInForm.Preview.LoadOutputPlots();

            // Display the dialog
            DialogResult result = m_plugInForm.ShowDialog(owner);
            if (result == DialogResult.OK)
            {
                Do();
                // Colour is applied only to new outputs. Overwritten outputs keep whatever colour
                // they already carry.
                if (!Overwrite)
                {
                    foreach (PlugInData1D output in this.Output)
                    {
                        output.Color = m_plugInForm.Preview.OutputColor;
                    }
                }
            }
            return result;
        }

        // Not implemented
        public override void Show(System.Windows.Forms.IWin32Window owner)
        {
        }

        public override bool CanUndo
        {
            get
            {
                return false;
            }
        }

        public override bool CanRedo
        {
            get
            {
                return false;
            }
        }

        public override void Undo()
        {
        }

        // Current implementation treats all input in parallel and the same.
        public override void Do()
        {
            // Clear the output from any previous call
            this.Output.Clear();

            foreach (PlugInData1D input in this.Input)
            {
                // One output is built per input, with the same length, start and resolution.
                // Inputs are processed independently.
                PlugInData1D output = new PlugInData1D(input.Length, input.Start, input.Resolution);

                output.Start = input.Start;
                output.Resolution = input.Resolution;
                output.SampleRate = input.SampleRate;
                output.DataType = input.DataType;
                output.DataTypeLabel = input.DataTypeLabel;
                output.GroupLabel = input.GroupLabel;
                output.XLabel = input.XLabel;
                output.XUnits = input.XUnits;
                output.YUnits = input.YUnits;
                output.Name = OutputName;

                // The control is told the x units of each input in turn, so it ends with those of
                // the last input.
                m_paramControl.Units = input.XUnits.ToString();

                // Apply the window tranform to the data
                int theLength = input.Length;
                double[] thetransform = new double[theLength];

                double startData = input.Start;
                double endData = input.Start + (double)(theLength - 1) / input.Resolution;
                double stepData = 1.0 / input.Resolution;

                // Positions are converted from Prefix.Base to the input's x-unit prefix.
                // WindowStart, WindowWidth and Epsilon are compared against them in that prefixed
                // unit.
                startData = DataValue.Convert(startData, Prefix.Base, input.XUnits.Prefix);
                endData = DataValue.Convert(endData, Prefix.Base, input.XUnits.Prefix);
                stepData = DataValue.Convert(stepData, Prefix.Base, input.XUnits.Prefix);

                double start0 = WindowStart;
                double end0 = start0 + WindowWidth;
                double epsilon0 = Epsilon;

                for (int i = 0; i < theLength; i++)
                {
                    double position = startData + i * stepData;

                    // Samples outside the window widened by Epsilon get 0, and samples inside
                    // [start, end] get 1. With Epsilon 0 no sample reaches the taper formulas, so
                    // there is no division by zero and the window is a plain rectangle.
                    if (position < start0 - epsilon0 || position > end0 + epsilon0)
                    {
                        thetransform[i] = 0;
                    }
                    else if (position >= start0 && position <= end0)
                    {
                        thetransform[i] = 1;
                    }
                    else if (position < start0)
                    {
                        // Rising cosine taper: at start − ε, cos(−π) gives 0; at start, cos(0)
                        // gives 1. Example with ε = 2 one unit before start: cos(−π/2) = 0, so the
                        // weight is 0.5.
                        thetransform[i] = 0.5 * (1 + Math.Cos(-Math.PI + ((position - start0 + epsilon0) * Math.PI / epsilon0)));
                    }
                    else if (position > end0)
                    {
                        // Falling taper: at end, cos(−π) gives 1; at end + ε, cos(0) gives 0.
                        // Example with ε = 2 one unit past end: cos(−π/2) = 0, so the weight is
                        // 0.5.
                        thetransform[i] = 0.5 * (1 - Math.Cos((position - end0 - epsilon0) * Math.PI / epsilon0));
                    }

                    // Each output sample is the input sample times its window weight.
                    output[i] = (input[i] * thetransform[i]);
                }

                // The control receives the window weights once per input.
                m_paramControl.PlotWindowTransform(thetransform);

                this.Output.Add(output);
                output.SrcReference = input.Reference;

                // Overwrite makes the output stand in for its input by taking the input's name and
                // Reference.
                if (Overwrite)
                {
                    output.Name = input.Name;
                    output.Reference = input.Reference;
                }
            }

            // Applies the naming rule to all outputs at once and hands them to the preview if a
            // form exists.
            UpdateOutputNames();
        }
        #endregion
    }
}
