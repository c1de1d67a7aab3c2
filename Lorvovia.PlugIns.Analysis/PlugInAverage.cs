/*
 * Averages several one-dimensional data sets into one output over the x range they all share.
 * ShowDialog builds a preview form around the output-name control and runs Do once for the
 * preview. While the dialog is open, the parameter handler renames the preview output. On OK, Do
 * runs again with the final name and the preview color is applied. Do resamples copies of every
 * input to the finest resolution among them, trims them to their overlap, sums them point by point
 * and divides each point by how many sets contributed to it.
 */
using System;
using System.Windows.Forms;
using Lorvovia.PlugIns;

namespace Lorvovia.PlugIns.Analysis
{
    /// <summary>
    /// Average a set of 1 dimensional data sets
    /// </summary>
    public class PlugInAverage : PlugInModify1D
    {
        /// <summary>
        /// Created anew on each ShowDialog call, before the parameter handler is subscribed; the
        /// handler reads it.
        /// </summary>
        private FormPlugInModify1D m_plugInForm;

        public override string Name { get { return "Average"; } }
        public override string Description { get { return "Average 1 dimensional data sets together"; } }
        public override Version Version { get { return new Version(1, 0, 0); } }
        public override PlugInControl View { get { return m_paramControl; } }

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // control is owned by the plug-in
            m_plugInForm = new FormPlugInModify1D(this, m_paramControl);
            m_plugInForm.Preview.Input = this.Input;
            m_plugInForm.Preview.LoadInputPlots();

            // Seeds both the control and the field, so the first preview output is named before
            // the user edits anything.
            m_outputName = m_paramControl.OutputName = DefaultOutputName();

            Do();

            m_plugInForm.Preview.Output = this.Output;
            m_plugInForm.Preview.LoadOutputPlots();

            // Subscribed only while the modal dialog is open; the removal after it returns uses a
            // new delegate for the same instance and method, which .NET treats as equal.
            m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

            DialogResult dr = m_plugInForm.ShowDialog(owner);

            if (dr == DialogResult.OK)
            {
                m_outputName = m_paramControl.OutputName;

                Do();

                // Do builds new output objects, so the color can only be set after the final run.
                foreach (PlugInData o in Output)
                    (o as PlugInData1D).Color = m_plugInForm.Preview.OutputColor;
            }

            m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

            return dr;
        }
        public override void Show(IWin32Window owner)
        {
        }

        public override bool Overwrite { get { return false; } set { } }
        public override bool CanUndo { get { return false; } }
        public override bool CanRedo { get { return false; } }
        public override void Do()
        {
            // clear output
            Output.Clear();

            // use the highest resolution channel
            double res = 0;
            // Resolution is samples per x unit (a set ends at Start + Length / Resolution), so the
            // largest absolute value is the finest grid, and every copy is converted to it.
            foreach (PlugInData1D data in Input)
                res = Math.Max(res, Math.Abs(data.Resolution));

            // convert to the desired resolution
            PlugInDataCollection dataset1d = new PlugInDataCollection();
            foreach (PlugInData1D data in Input)
            {
                // The conversion is applied to duplicates rather than to the input objects.
                PlugInData1D d = (PlugInData1D)data.Duplicate();
                d.ConvertResolution(res);
                dataset1d.Add(d);
            }

            // select larges starting datum and smallest ending datum
            double start = double.NegativeInfinity, end = double.PositiveInfinity;
            foreach (PlugInData1D data in dataset1d)
            {
                start = Math.Max(start, data.Start);
                // Example: Start 2, Length 50 and Resolution 10 end at 2 + 50 / 10 = 7; the
                // overlap runs from the latest start to the earliest end.
                end = Math.Min(end, data.Start + data.Length / data.Resolution);
            }
            // Example: an overlap from 2 to 7 at resolution 10 gives 50 points; no overlap gives
            // zero or less, and Output stays empty.
            int length = (int)((end - start) * res);
            if (length > 0)
            {
                int[] count = new int[length];
                Array.Clear(count, 0, length);

                // add together
                PlugInData1D outData = new PlugInData1D(length);
                outData.Start = start;
                outData.Resolution = res;
                // Type, labels, units and group come only from the first input.
                outData.DataType = Input[0].DataType;
                outData.DataTypeLabel = Input[0].DataTypeLabel;
                outData.XLabel = ((PlugInData1D)Input[0]).XLabel;
                outData.XUnits = ((PlugInData1D)Input[0]).XUnits;
                outData.YUnits = ((PlugInData1D)Input[0]).YUnits;
                outData.Name = m_outputName;
                outData.GroupLabel = Input[0].GroupLabel;
                for (int i = 0; i < length; ++i)
                    outData[i] = 0;

                foreach (PlugInData1D data in dataset1d)
                {
                    // i starts at this set's sample at the overlap start, so a set starting at 1
                    // with resolution 10 and an overlap start of 2 begins at i = 10; j stops at
                    // the end of the output or of this set.
                    for (int i = (int)((start - data.Start) * data.Resolution), j = 0; j < outData.Length && i < data.Length; ++j, ++i)
                    {
                        outData[j] += data[i];
                        ++count[j];
                    }
                }

                // divide by number of pixels
                for (int i = 0; i < outData.Length; ++i)
                {
                    // A point that received no values makes Do throw instead of dividing by zero.
                    if (count[i] == 0)
                        throw new Exception("Error enumerating data points/divide by zero.");

                    outData[i] /= count[i];
                }

                Output.Add(outData);
                outData.SrcReference = Input[0].Reference;
            }
        }

        public override void Undo()
        {
        }

        private string DefaultOutputName()
        {
            if (Input.Count > 0)
                return "Avg. " + Input[Input.Count - 1].Name;

            return "Avg. Output";
        }

        #region Private members
        private ControlOutputName m_paramControl = new ControlOutputName();
        private string m_outputName = "average output";
        #endregion

        #region Parameter handler
        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            if (sender is ControlOutputName)
            {
                ControlOutputName control = (ControlOutputName)sender;

                // Only the name changes here, so outputs are renamed in place without rerunning
                // Do.
                m_outputName = control.OutputName;
                foreach (PlugInData o in Output)
                    (o as PlugInData1D).Name = m_outputName;

                m_plugInForm.LoadOutputPlots();
            }
        }
        #endregion
    }
}
