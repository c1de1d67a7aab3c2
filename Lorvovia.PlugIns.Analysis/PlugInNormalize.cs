/*
 * Rescales each 1D input series linearly so that its smallest non-NaN value maps to zero and its
 * largest maps to a user-chosen value, adding one output series per input. ShowDialog builds the
 * preview form, computes a first result with default settings, and listens to parameter changes
 * for live recomputation while the dialog is open. On OK it reapplies the final settings and then
 * unsubscribes. Do holds the whole computation, and UpdateOutputNames afterwards names outputs
 * either with the shared output name or, when overwriting, with the input names. The normal value,
 * output name and overwrite flag are fields shared by the dialog, the handler and Do.
 */
using System;
using System.Windows.Forms;
using Lorvovia.PlugIns;

namespace Lorvovia.PlugIns.Analysis
{
    /// <summary>
    /// "Strech" a data set by the most anomalous deviation
    /// </summary>
    public class PlugInNormalize : PlugInModify1D
    {
        /// <summary>
        /// Null until ShowDialog runs; UpdatePlugInLabels checks for that before touching the
        /// preview.
        /// </summary>
        private FormPlugInModify1D m_plugInForm;
        /// <summary>
        /// Target span: after Do, each series runs from 0 up to this value.
        /// </summary>
        private double m_normal = 1.0;

        public override string Name { get { return "Normalize"; } }
        public override string Description { get { return "Normalize a 1 dimensional data set"; } }
        public override Version Version { get { return new Version(1, 0, 0); } }
        public override PlugInControl View { get { return m_paramControl; } }

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // control is owned by the plug-in
            m_plugInForm = new FormPlugInModify1D(this, m_paramControl);
            m_plugInForm.Preview.Input = this.Input;
            m_plugInForm.Preview.LoadInputPlots();

            // With inputs present, the name comes from the first input plus a suffix; with none,
            // the current m_outputName is kept.
            m_outputName = m_paramControl.OutputName = DefaultOutputName(0);
            m_normal = m_paramControl.Normal;

            // This first pass still uses the current m_overwrite value, because the overwrite
            // setting is only read from the control later.
            Do();

            m_plugInForm.Preview.Output = this.Output;
            m_plugInForm.Preview.LoadOutputPlots();

            // Subscribed only for the modal session; removing it afterwards works because
            // delegates wrapping the same method on the same object compare equal.
            m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

            DialogResult dr = m_plugInForm.ShowDialog(owner);

            if (dr == DialogResult.OK)
            {
                m_outputName = m_paramControl.OutputName;
                m_overwrite = m_paramControl.Overwrite;
                m_normal = m_paramControl.Normal;

                // Recomputes with the accepted settings, so Output matches the final control state
                // whatever the preview last showed.
                Do();

                // Only new series take the preview colour; overwritten ones keep their own.
                if (Overwrite == false)
                {
                    foreach (PlugInData o in Output)
                        (o as PlugInData1D).Color = m_plugInForm.Preview.OutputColor;
                }
            }

            m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

            return dr;
        }
        public override void Show(IWin32Window owner)
        {
        }

        public override bool Overwrite { get { return m_overwrite; } set { m_overwrite = value; } }
        public override bool CanUndo { get { return false; } }
        public override bool CanRedo { get { return false; } }
        public override void Do()
        {
            // clear output
            Output.Clear();

            // enumerate metric data
            foreach (PlugInData1D data in Input)
            {
                // normalize by most anomalous data point
                PlugInData1D dataOut = new PlugInData1D(data.Length, data.Start, data.Resolution);
                dataOut.DataType = data.DataType;
                dataOut.DataTypeLabel = data.DataTypeLabel;
                dataOut.GroupLabel = data.GroupLabel;
                dataOut.XLabel = data.XLabel;
                dataOut.XUnits = data.XUnits;
                dataOut.YUnits = data.YUnits;
                dataOut.Name = m_outputName;

                // NaN samples are skipped, so if a series is empty or all NaN, xMin stays
                // +infinity and xMax stays -infinity.
                double xMin = double.PositiveInfinity, xMax = double.NegativeInfinity;
                for (int i = 0; i < data.Length; ++i)
                {
                    if (double.IsNaN(data[i])) continue;
                    xMax = Math.Max(data[i], xMax);
                    xMin = Math.Min(data[i], xMin);
                }

                // Example: values 2, 5, 10 with m_normal 1 give gain 1/8 and outputs 0, 0.375, 1.
                // A flat series gets gain 0, so each non-NaN output is 0; NaN samples stay NaN.
                double gain = (xMax > xMin) ? m_normal / (xMax - xMin) : 0;
                double offset = xMin;
                for (int i = 0; i < data.Length; ++i)
                {
                    dataOut[i] = (data[i] - offset) * gain;
                }

                // gather output plug-in data
                Output.Add(dataOut);
                // Keeps a link back to the source series even when a new name and reference are
                // used.
                dataOut.SrcReference = data.Reference; // remember the source data reference

                // Copying the name and reference lets the host treat this output as a replacement
                // for the source.
                if (Overwrite == true)
                {
                    // if we are going to overwrite the underlying dataset we need to set the property
                    dataOut.Name = data.Name;
                    dataOut.Reference = data.Reference;
                }
            }

            UpdateOutputNames();
        }
        public override void Undo()
        {
        }

        /// <summary>
        /// Do calls this only with index 0, and the index must be valid when inputs exist.
        /// </summary>
        private string DefaultOutputName(int index)
        {
            if (Input.Count > 0)
                return Input[index].Name + " (normalize)";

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
                // Outputs pair with inputs by position, because Do adds exactly one output per
                // input, in order.
                foreach (PlugInData1D o in Output)
                {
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

            UpdatePlugInLabels();
        }

        private void UpdatePlugInLabels()
        {
            if (m_plugInForm != null)
                m_plugInForm.Preview.Output = Output;
        }

        #endregion

        #region Private members
        private bool m_overwrite = true;
        private string m_outputName = "normalize output";
        private ControlNormalize m_paramControl = new ControlNormalize();
        #endregion

        #region Parameter handler

        /// <summary>
        /// Only a change in Normal triggers recomputation; changes to the name or overwrite setting
        /// update the names of the existing output.
        /// </summary>
        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            if (sender is ControlNormalize)
            {
                ControlNormalize control = (ControlNormalize)sender;

                m_outputName = control.OutputName;
                m_overwrite = control.Overwrite;

                double normal = control.Normal;
                // Exact comparison: any difference, however small, reruns Do.
                if (normal != m_normal)
                {
                    m_normal = normal;
                    Do();
                }

                UpdateOutputNames();

                // Clears and reloads the preview plots so they show the renamed or recomputed
                // output.
                m_plugInForm.Preview.ClearOutputList();
                m_plugInForm.LoadOutputPlots();
            }
        }
        #endregion
    }
}
