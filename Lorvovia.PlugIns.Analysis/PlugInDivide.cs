/*
 * Divides the first input data set by the second, or the second by the first, over the x range
 * that all inputs share. ShowDialog returns Ignore without showing anything unless there are at
 * least two inputs. Otherwise it labels the A/B control with the two set names and runs Do for a
 * preview. The parameter handler keeps the direction checkbox and the output name in sync while
 * the dialog is open. On OK it reads the final direction and name, reruns Do and colors the
 * result. Do resamples duplicates of all inputs to the finest resolution and trims them to their
 * common overlap, but only the first two sets enter the division.
 */
using System;
using System.Windows.Forms;
using Lorvovia.PlugIns;

namespace Lorvovia.PlugIns.Analysis
{
    /// <summary>
    /// Divide one 1 dimensional data set into another
    /// </summary>
    public class PlugInDivide : PlugInModify1D
    {
        private FormPlugInModify1D m_plugInForm;

        public override string Name { get { return "Divide"; } }
        public override string Description { get { return "Divide 1 dimensional data set into another"; } }
        public override Version Version { get { return new Version(1, 0, 0); } }
        public override PlugInControl View { get { return m_paramControl; } }

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // Sets beyond the first two are never divided, but they still affect the resolution
            // and overlap that Do chooses.
            if (Input.Count > 1) // only process the first two data sets
            {
                m_paramControl.Operation = "/";
                m_paramControl.AOpDescription = ((PlugInData1D)Input[0]).Name;
                m_paramControl.BOpDescription = ((PlugInData1D)Input[1]).Name;

                // control is owned by the plug-in
                m_plugInForm = new FormPlugInModify1D(this, m_paramControl);

                m_plugInForm.Preview.Input = this.Input;
                m_plugInForm.Preview.LoadInputPlots();

                Do();

                m_plugInForm.Preview.Output = this.Output;
                m_plugInForm.Preview.LoadOutputPlots();

                m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

                // Modal; while it is open, the handler reruns Do only when the direction checkbox
                // changes.
                DialogResult dr = m_plugInForm.ShowDialog(owner);

                if (dr == DialogResult.OK)
                {
                    // Read before Do, because Do picks the division order from this field.
                    m_aOpb = m_paramControl.ABChecked;
                    m_outputName = m_paramControl.OutputName;

                    Do();

                    foreach (PlugInData o in Output)
                        (o as PlugInData1D).Color = m_plugInForm.Preview.OutputColor;
                }

                m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

                return dr;
            }

            return DialogResult.Ignore;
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
            // The largest absolute resolution is the finest grid, and every duplicate is converted
            // to it.
            foreach (PlugInData1D data in Input)
                res = Math.Max(res, Math.Abs(data.Resolution));

            // convert to the desired resolution
            PlugInDataCollection dataset1d = new PlugInDataCollection();
            foreach (PlugInData1D data in Input)
            {
                PlugInData1D d = (PlugInData1D)data.Duplicate();
                d.ConvertResolution(res);
                dataset1d.Add(d);
            }

            // select larges starting datum and smallest ending datum
            double start = double.NegativeInfinity, end = double.PositiveInfinity;
            foreach (PlugInData1D data in dataset1d)
            {
                start = Math.Max(start, data.Start);
                end = Math.Min(end, data.Start + data.Length / data.Resolution);
            }
            // Example: an overlap from 2 to 7 at resolution 10 gives 50 output points; with no
            // overlap, length is zero or negative and Output stays empty.
            int length = (int)((end - start) * res);
            if (length > 0)
            {

                // divide
                PlugInData1D outData = new PlugInData1D(length);
                outData.Start = start;
                outData.Resolution = res;
                outData.DataType = Input[0].DataType;
                outData.DataTypeLabel = Input[0].DataTypeLabel;
                outData.XLabel = ((PlugInData1D)Input[0]).XLabel;
                outData.XUnits = ((PlugInData1D)Input[0]).XUnits;
                outData.YUnits = ((PlugInData1D)Input[0]).YUnits;
                outData.Name = m_outputName;
                outData.GroupLabel = Input[0].GroupLabel;

                PlugInData1D dataA = (PlugInData1D)dataset1d[0];
                PlugInData1D dataB = (PlugInData1D)dataset1d[1];

                // These offsets align each set's samples with the overlap start; A starting at 1
                // with resolution 10 and a start of 2 gives ia = 10, so output index 0 reads
                // A[10].
                int ia = (int)((start - dataA.Start) * dataA.Resolution);
                int ib = (int)((start - dataB.Start) * dataB.Resolution);
                // True gives A / B and false gives B / A; a zero divisor follows double arithmetic
                // and yields infinity or NaN rather than an exception.
                if (m_aOpb)
                {
                    for (int i = 0; i < length; ++i)
                        outData[i] = dataA[ia++] / dataB[ib++];
                }
                else
                {
                    for (int i = 0; i < length; ++i)
                        outData[i] = dataB[ib++] / dataA[ia++];
                }

                Output.Add(outData);
                // The source reference follows whichever set is the numerator.
                outData.SrcReference = (m_aOpb == true) ? Input[0].Reference : Input[1].Reference;
            }
        }

        public override void Undo()
        {
        }

        #region Private members
        private string m_outputName = "divide output";
        /// <summary>
        /// Defaults to A / B and keeps the last choice across dialog sessions.
        /// </summary>
        private bool m_aOpb = true;
        private ControlABOp m_paramControl = new ControlABOp();
        #endregion

        #region Parameter handler

        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            if (sender is ControlABOp)
            {
                ControlABOp control = (ControlABOp)sender;
                m_outputName = control.OutputName;

                bool b = control.ABChecked;
                // Only a change of direction needs a new division; a name change alone is handled
                // by the renaming below.
                if (b != m_aOpb)
                {
                    m_aOpb = b;
                    Do();
                }

                foreach (PlugInData o in Output)
                    (o as PlugInData1D).Name = m_outputName;

                // Cleared before reloading, because Do may have replaced the output objects.
                m_plugInForm.Preview.ClearOutputList();
                m_plugInForm.LoadOutputPlots();
            }
        }
        #endregion
    }
}
