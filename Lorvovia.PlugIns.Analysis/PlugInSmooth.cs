using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading.Tasks;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;

namespace Lorvovia.PlugIns.Analysis
{
    /// <summary>
    /// A simple low pass moving average with a passband spanning (-intensity to intensity)
    /// </summary>
    public class PlugInSmooth : PlugInModify1D
    {
        private FormPlugInModify1D m_plugInForm;
        private int m_intensity = 1;

        public override string Name { get { return "Smooth"; } }
        public override string Description { get { return "Smooth 1 dimensional data sets"; } }
        public override Version Version { get { return new Version(1, 0, 0); } }
        public override PlugInControl View { get { return m_paramControl; } }
        /// <summary>
        /// Number of smoothing passes. Zero or a negative value runs no pass, so each output is a
        /// plain copy of its input.
        /// </summary>
        public int Intensity { get { return m_intensity; } set { m_intensity = value; } }

        /// <summary>
        /// Shows the modal form. The plug-in computes once so the preview has an output plot, then
        /// recomputes with the accepted values on OK.
        /// </summary>
        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // control is owned by the plug-in
            m_plugInForm = new FormPlugInModify1D(this, m_paramControl);
            m_plugInForm.Preview.Input = this.Input;
            m_plugInForm.Preview.LoadInputPlots();

            m_outputName = m_paramControl.OutputName = DefaultOutputName(0);
            m_intensity = m_paramControl.Intensity;

            // First result from the control's default intensity, so the output plot exists before
            // the form opens.
            Do();

            m_plugInForm.Preview.Output = this.Output;
            m_plugInForm.Preview.LoadOutputPlots();

            // Live parameter changes recompute while the form is open. The handler is removed
            // below so that repeated dialogs do not stack handlers.
            m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

            DialogResult dr = m_plugInForm.ShowDialog(owner);

            if (dr == DialogResult.OK)
            {
                m_outputName = m_paramControl.OutputName;
                m_overwrite = m_paramControl.Overwrite;
                m_intensity = m_paramControl.Intensity;

                // Recompute from the values read at OK, so the result matches the control and not
                // the last preview.
                Do();

                if (Overwrite == false)
                {
                    foreach (PlugInData o in Output)
                        (o as PlugInData1D).Color = m_plugInForm.Preview.OutputColor;
                }
            }

            // A new delegate for the same method on the same instance compares equal, so this
            // removes the handler added above.
            m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

            return dr;
        }

        public override void Show(IWin32Window owner)
        {
        }

        public override bool Overwrite { get { return m_overwrite; } set { m_overwrite = value; } }

        public override bool CanUndo { get { return false; } }
        public override bool CanRedo { get { return false; } }

        /// <summary>
        /// Builds one smoothed output per input, in input order, with the same length, start and
        /// resolution as that input.
        /// </summary>
        public override void Do()
        {
            // clear output
            Output.Clear();

            int dataIndex = 0; // when dataset is not overwitten the output index lags from input index

            // enumerate plug-in data
            foreach (PlugInData1D data in Input)
            {
                PlugInData1D dataOut = new PlugInData1D(data.Length, data.Start, data.Resolution);
                dataOut.DataType = data.DataType;
                dataOut.DataTypeLabel = data.DataTypeLabel;
                dataOut.GroupLabel = data.GroupLabel;
                dataOut.XLabel = data.XLabel;
                dataOut.XUnits = data.XUnits;
                dataOut.YUnits = data.YUnits;
                dataOut.DatasetIndex = dataIndex;
                
                // smooth output data
                int window = 1; // window expressed as +/- datum elements
                int n = data.Length;
                data.Data.CopyTo(dataOut.Data, 0); // special case for the first iteration; all further intensities will over-write the output data

                // copy data already in the "output" if we are doing multiple passes
                double[] dataIntermediate = (1 == m_intensity) ? data.Data : new double[data.Length];

                // With one pass the input array is read directly. With several passes each one
                // reads a snapshot of the previous pass, because Parallel.For writes dataOut[i]
                // while neighbours are still being read.
                for (int iter = 0; iter < m_intensity; ++iter)
                {
                    if (1 != m_intensity) // copy back into the "intermediate" for subsequent iteration passes
                        dataOut.Data.CopyTo(dataIntermediate, 0);

                    Parallel.For(0, n, delegate(int i)
                    {
                        double datapointsum = 0.0;
                        // Out-of-range indices are clamped, so edge values count twice: for [3, 6,
                        // 9], i = 0 sums 3 + 3 + 6 and gives 4.
                        for (int datapoint = i - window; datapoint <= (i + window); ++datapoint)
                        {
                            // handle boundaries
                            int _datapoint = Math.Max(Math.Min(datapoint, n - 1), 0);
                            if (double.IsNaN(dataIntermediate[_datapoint])) // NaN condition -- may occur because of fitting calculations which can are NaN for boundary cases
                            {
                                // A NaN sample is replaced by its left neighbour, or else its
                                // right neighbour, if that neighbour is a number.
                                if (0 <= (_datapoint - 1) && (_datapoint - 1) < n && !double.IsNaN(dataIntermediate[_datapoint - 1]))
                                {
                                    datapointsum += dataIntermediate[_datapoint - 1];
                                }
                                else if (0 <= (_datapoint + 1) && (_datapoint + 1) < n && !double.IsNaN(dataIntermediate[_datapoint + 1]))
                                {
                                    datapointsum += dataIntermediate[_datapoint + 1];
                                }
                                else
                                {
                                    // Once the sum is NaN, later additions keep it NaN, so
                                    // dataOut[i] becomes NaN.
                                    datapointsum = double.NaN;
                                }
                            }
                            else // normal case
                            {
                                datapointsum += dataIntermediate[_datapoint];
                            }
                        }
                        // The divisor is always 2 * window + 1 (3), including when substitutes
                        // were used.
                        dataOut[i] = datapointsum / (2 * window + 1);
                    });
                }

                // gather output plug-in data
                Output.Add(dataOut);
                dataOut.SrcReference = data.Reference; // remember the source data reference

                if (Overwrite == true)
                {
                    // if we are going to overwrite the underlying dataset we need to set the property
                    dataOut.Name = data.Name;
                    dataOut.Reference = data.Reference;
                }

                ++dataIndex;
            }

            UpdateOutputNames();
        }

        public override void Undo()
        {
        }

        /// <summary>
        /// Uses the first input's name. With no input the current output name is kept.
        /// </summary>
        private string DefaultOutputName(int index)
        {
            if (Input.Count > 0)
                return Input[index].Name + " (smooth)";

            return m_outputName;
        }

        #region Helper methods

        private void UpdateOutputNames()
        {
            if (m_overwrite == false)
            {
                foreach (PlugInData o in Output)
                    (o as PlugInData1D).Name = m_outputName;
            }
            else
            {
                int i = 0;
                foreach (PlugInData1D o in Output)
                {
                    // Relies on Output holding one item per Input in the same order, as Do builds
                    // it. Any failure while renaming is swallowed.
                    try
                    {
                        // if (m_overwrite == true) then the input and output references will be the same,
                        // the name however will need resetting if it is to remain unique
                        o.Name = Input[i++].Name;
                    }
                    catch
                    {
                        // NOTE: we avoid generating an exception and handle it here when the Name property 
                        // is unchanged to avoid freezing from an exception handler set in the host application
                    }
                }
            }
        }

        private void UpdatePlugInLabels()
        {
            if (m_plugInForm != null)
                m_plugInForm.Preview.Output = Output;
        }

        #endregion

        #region Private members
        private bool m_overwrite = true;
        private string m_outputName = "smooth output";
        private ControlIntensity m_paramControl = new ControlIntensity();
        #endregion

        #region Parameter handler

        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            if (sender is ControlIntensity)
            {
                ControlIntensity control = (ControlIntensity)sender;

                m_outputName = control.OutputName;
                m_overwrite = control.Overwrite;

                int intensity = control.Intensity;
                // Only an intensity change recomputes. Name and overwrite changes just rename the
                // existing output.
                if (intensity != m_intensity)
                {
                    m_intensity = intensity;
                    Do();
                }

                UpdateOutputNames();

                m_plugInForm.Preview.ClearOutputList();
                m_plugInForm.LoadOutputPlots();
            }
        }

        #endregion
    }
}
