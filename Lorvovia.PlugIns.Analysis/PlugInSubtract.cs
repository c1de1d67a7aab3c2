/*
 * Computes a scaled difference of the first two one-dimensional inputs over their shared x range.
 * The direction is set by the control's ABChecked flag: either A·ScaleA − B·ScaleB or the reverse.
 * ShowDialog does nothing unless at least two inputs are present. Otherwise it labels the control
 * with the two input names and previews the result. It recomputes on OK. Every parameter change
 * from the scaled-operation control re-runs Do, because scales and direction change the values,
 * not just the name.
 */
using System;
using Lorvovia.Data;
using System.Xml.Serialization;
using System.Windows.Forms;
using Lorvovia.Metric;

namespace Lorvovia.PlugIns.Analysis
{
    public class PlugInSubtract : PlugInModify1D
    {
        /// <summary>
        /// Assigned in ShowDialog before the handler is attached, since the handler redraws through
        /// it.
        /// </summary>
        private FormPlugInModify1D m_plugInForm = null;

        #region PlugIn Interface
        public override string Name { get { return "Subtract"; } }

        public override string Description { get { return "Subtract 1 dimensional data sets from each other"; } }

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
                return m_paramControl;
            }
        }

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // With fewer than two inputs no form is shown and Ignore is returned; Do indexes
            // data[1] and would have no second set.
            if (Input.Count > 1)
            {
                // Tells the control which operator and which input names to show for A and B.
                m_paramControl.Operation = "-";
                m_paramControl.AOpDescription = this.Input[0].Name;
                m_paramControl.BOpDescription = this.Input[1].Name;

                m_plugInForm = new FormPlugInModify1D(this, m_paramControl);
                m_plugInForm.Preview.Input = this.Input;
                m_plugInForm.Preview.LoadInputPlots();
                Do();
                m_plugInForm.Preview.Output = this.Output;
                m_plugInForm.Preview.LoadOutputPlots();

                // Attached only for the modal lifetime and detached below. A new delegate instance
                // removes it because delegates match by target and method.
                m_paramControl.UpdateParameters += new Lorvovia.PlugIns.ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

                DialogResult result = m_plugInForm.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    // Taken from the control so the final Do names the output as confirmed.
                    m_outputName = m_paramControl.OutputName;
                    Do();
                    foreach (PlugInData1D output in this.Output)
                    {
                        output.Color = m_plugInForm.Preview.OutputColor;
                    }
                }

                m_paramControl.UpdateParameters -= new Lorvovia.PlugIns.ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

                return result;
            }
            return DialogResult.Ignore;
        }

        public override void Show(IWin32Window owner)
        {
        }

        public override bool Overwrite
        {
            // Always false; the setter has no effect.
            get { return false; }
            set {  }
        }

        public override bool CanUndo { get { return false; } }

        public override bool CanRedo { get { return false; } }

        public override void Do()
        {
            // Output is replaced, not appended to, on each call.
            this.Output.Clear();

            double maxResolution = 0;
            PlugInDataCollection data = new PlugInDataCollection();

            foreach (PlugInData1D d in this.Input)
            {
                maxResolution = Math.Max(maxResolution, Math.Abs(d.Resolution));
            }

            foreach (PlugInData1D d in this.Input)
            {
                // The copies at the largest resolution magnitude are what the subtraction reads;
                // the original inputs are only used for metadata.
                PlugInData1D pd = (PlugInData1D)d.Duplicate();
                pd.ConvertResolution(maxResolution);
                data.Add(pd);
            }

            double start = double.NegativeInfinity;
            double end = double.PositiveInfinity;

            foreach (PlugInData1D d in data)
            {
                start = Math.Max(start, d.Start);
                end = Math.Min(end, d.Start + (d.Length / d.Resolution));
            }

            // Overlap length in samples, where each set ends at Start + Length / Resolution. A
            // non-positive length means no shared range and no output.
            int length = (int)((end - start) * maxResolution);
            if (length > 0)
            {
                PlugInData1D res = new PlugInData1D(length);
                res.Start = start;
                res.Resolution = maxResolution;
                res.DataType = this.Input[0].DataType;
                res.DataTypeLabel = this.Input[0].DataTypeLabel;
                res.XLabel = ((PlugInData1D)this.Input[0]).XLabel;
                res.XUnits = ((PlugInData1D)this.Input[0]).XUnits;
                res.YUnits = ((PlugInData1D)this.Input[0]).YUnits;
                res.Name = m_outputName;
                res.GroupLabel = this.Input[0].GroupLabel;

                // Only the first two sets take part; any further inputs are ignored here.
                PlugInData1D d1 = (PlugInData1D)data[0];
                PlugInData1D d2 = (PlugInData1D)data[1];

                double Ascale = m_paramControl.ScaleA;
                double Bscale = m_paramControl.ScaleB;
                // Example at resolution 10: A starts at 0 and B at 3, so the common start is 3,
                // IdxA = 30 and IdxB = 0.
                int IdxA = (int)((start - d1.Start) * d1.Resolution);
                int IdxB = (int)((start - d2.Start) * d2.Resolution);

                // Example with ScaleA 1 and ScaleB 2, A sample 4 and B sample 1: checked gives 4*1
                // - 1*2 = 2, unchecked gives 1*2 - 4*1 = -2.
                if (m_paramControl.ABChecked)
                {
                    for (int i = 0; i < length; ++i)
                        res[i] = d1[IdxA++] * Ascale - d2[IdxB++] * Bscale;
                }
                else
                {
                    for (int i = 0; i < length; ++i)
                        res[i] = d2[IdxB++] * Bscale - d1[IdxA++] * Ascale;
                }

                // This plugin MUST have at least 2 data sets
                this.Output.Add(res);
                // The source link follows the minuend: the first input when A−B, the second when
                // B−A.
                res.SrcReference = m_paramControl.ABChecked ? this.Input[0].Reference : this.Input[1].Reference;
            }
        }

        public override void Undo()
        {
        }

        private string m_outputName = "subtract output";

        /// <summary>
        /// Recomputes before renaming, so scale or direction edits show in the preview. The output
        /// list is cleared before replotting.
        /// </summary>
        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            if (sender is ControlABScaledOp)
            {
                ControlABScaledOp a = (ControlABScaledOp)sender;
                m_outputName = a.OutputName;
                this.Do();
                foreach (PlugInData1D d in Output)
                {
                    d.Name = m_outputName;
                }
                m_plugInForm.Preview.ClearOutputList();
                m_plugInForm.LoadOutputPlots(); 
            }
        }

        private ControlABScaledOp m_paramControl = new ControlABScaledOp();
        #endregion
    }
}
