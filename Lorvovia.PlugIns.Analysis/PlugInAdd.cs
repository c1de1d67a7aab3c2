/*
 * Sums two or more one-dimensional data sets over the x range they all share. Do resamples every
 * input to the finest resolution it finds and intersects their spans. It then adds the aligned
 * samples into one output named by m_outputName. ShowDialog runs Do once for the preview and
 * listens to the name control while the modal form is open. On OK it runs Do again and applies the
 * preview colour. The name handler only renames existing outputs and redraws them; it does not
 * recompute.
 */
using System;
using Lorvovia.Data;
using System.Windows.Forms;
using Lorvovia.Metric;

namespace Lorvovia.PlugIns.Analysis
{
    public class PlugInAdd : PlugInModify1D
    {
        /// <summary>
        /// ShowDialog creates a new form on each call. The name handler redraws through this field,
        /// so it must be set before that handler is subscribed.
        /// </summary>
        private FormPlugInModify1D m_addForm = null;

        #region PlugIn Interface

        public override string Name { get { return "Add"; } }

        public override string Description { get { return "Add 1 dimensional data sets together"; } }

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
            m_addForm = new FormPlugInModify1D(this, m_paramControl);
            m_addForm.Preview.Input = this.Input;
            m_addForm.Preview.LoadInputPlots();

            // The default joins the input names with " + ". It is written to the control so the
            // user edits from it, and to the field so the preview output carries it.
            m_outputName = m_paramControl.OutputName = DefaultOutputName();

            this.Do();
            m_addForm.Preview.Output = this.Output;
            m_addForm.Preview.LoadOutputPlots();

            // The handler is attached only for the modal session and is removed below. Removing it
            // through a fresh delegate works because delegates compare equal by target and method.
            m_paramControl.UpdateParameters += new Lorvovia.PlugIns.ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

            DialogResult result = m_addForm.ShowDialog(owner);
            if (result == DialogResult.OK)
            {
                // The committed name is read from the control before the final Do, so the result
                // is created with it.
                m_outputName = m_paramControl.OutputName;
                
                this.Do();
                foreach (PlugInData1D output in this.Output)
                {
                    output.Color = m_addForm.Preview.OutputColor;
                }
            }

            m_paramControl.UpdateParameters -= new Lorvovia.PlugIns.ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

            return result;
        }

        public override void Show(IWin32Window owner)
        {
        }

        /// <summary>
        /// The getter always returns false and the setter ignores the value, so this plug-in never
        /// reports overwriting its inputs.
        /// </summary>
        public override bool Overwrite
        {
            get { return false; }
            set {  }
        }

        public override bool CanUndo { get { return false; } }

        public override bool CanRedo { get { return false; } }

        public override void Do()
        {
            // Output is rebuilt on every call, so running Do for the preview and again on OK
            // leaves one result, not two.
            this.Output.Clear();

            double maxResolution = 0;
            PlugInDataCollection data = new PlugInDataCollection();

            foreach (PlugInData1D d in this.Input)
            {
                // Math.Abs makes the largest magnitude win. The result is built at that finest
                // sampling.
                maxResolution = Math.Max(maxResolution, Math.Abs(d.Resolution));
            }

            foreach (PlugInData1D d in this.Input)
            {
                // Resampling is applied to the Duplicate result, not to the input itself, and
                // later steps read only these converted sets.
                PlugInData1D pd = (PlugInData1D)d.Duplicate();
                pd.ConvertResolution(maxResolution);
                data.Add(pd);
            }

            double start = double.NegativeInfinity;
            double end = double.PositiveInfinity;

            // Resolution acts as samples per x unit, so a set ends at Start + Length / Resolution.
            // The common span runs from the latest start to the earliest end.
            foreach (PlugInData1D d in data)
            {
                start = Math.Max(start, d.Start);
                end = Math.Min(end, d.Start + (d.Length / d.Resolution));
            }

            // Example at resolution 10 for both: A starts at 0 with 100 samples and ends at 10; B
            // starts at 2 with 50 samples and ends at 7. That gives start 2, end 7 and length
            // (7-2)*10 = 50. Disjoint sets give a length of zero or less and produce no output.
            int length = (int)((end - start) * maxResolution);
            if (length > 0)
            {
                PlugInData1D res = new PlugInData1D(length);
                res.Start = start;
                res.Resolution = maxResolution;
                // All metadata comes from the first input.
                res.DataType = this.Input[0].DataType;
                res.DataTypeLabel = this.Input[0].DataTypeLabel;
                res.XLabel = ((PlugInData1D)this.Input[0]).XLabel;
                res.XUnits = ((PlugInData1D)this.Input[0]).XUnits;
                res.YUnits = ((PlugInData1D)this.Input[0]).YUnits;
                res.Name = m_outputName;
                res.GroupLabel = this.Input[0].GroupLabel;

                for (int i = 0; i < length; ++i)
                {
                    // Zero is the identity of the running sum.
                    res[i] = 0;
                }

                foreach (PlugInData1D d in data)
                {
                    // This is where the common start falls inside this set: in the example A
                    // begins at index (2-0)*10 = 20 and B at 0. The Idx bound stops early at the
                    // end of a set.
                    int Idx = (int)((start - d.Start) * d.Resolution);
                    for (int j = 0; j < res.Length && Idx < d.Length; j++, Idx++)
                    {
                        res[j] += d[Idx];
                    }
                }

                this.Output.Add(res);
                // The result's SrcReference points at the first input.
                res.SrcReference = this.Input[0].Reference;
            }
        }

        public override void Undo()
        {
        }

        private string m_outputName = "add output";

        /// <summary>
        /// Builds names such as "A + B + C". With no inputs it returns an empty string.
        /// </summary>
        private string DefaultOutputName()
        {
            string name = "";
            foreach (PlugInData1D d in Input)
            {
                if (name.Length > 0)
                {
                    name += " + " + d.Name;
                }
                else
                {
                    name = d.Name;
                }
            }
            return name;
        }

        /// <summary>
        /// Only name edits from ControlOutputName are handled. Outputs are renamed in place and
        /// replotted; their values are not recomputed.
        /// </summary>
        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            if (sender is ControlOutputName)
            {
                ControlOutputName a = (ControlOutputName)sender;
                m_outputName = a.OutputName;  
                foreach (PlugInData1D d in Output)
                {
                    d.Name = m_outputName;
                }
                m_addForm.LoadOutputPlots(); 
            }
        }

        private ControlOutputName m_paramControl = new ControlOutputName();
        #endregion
    }
}
