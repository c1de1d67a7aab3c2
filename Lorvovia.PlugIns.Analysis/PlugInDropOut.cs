/*
 * Fills short runs of missing (NaN) samples in each 1D input by linear interpolation. NaNs at both
 * ends are trimmed, and runs longer than a configured limit are left untouched. ShowDialog shows a
 * preview form, pushes the current limit into the parameter control and runs Do once. While the
 * dialog is open, Do reruns whenever the limit changes. Do rebuilds Output from Input through the
 * static Interpolate, copies axis labels and units across, and sets names and references according
 * to the overwrite flag.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.PlugIns;
using System.Xaml;
using Lorvovia.PlugIns.Analysis;

namespace Lorvovia.PlugIns.Analysis
{
    public class PlugInDropOut : PlugInModify1D
    {

        private bool m_overwrite = true;
        private string m_outputName = "drop out output";

        private FormPlugInModify1D m_plugInForm;
        private ControlDropOut m_paramControl = new ControlDropOut();

        /// <summary>
        /// This is the longest NaN run that Interpolate will fill. The default is 10.
        /// </summary>
        private int m_numOfPoints = 10;

        #region IPlugIn Members

        public override string Name
        {
            get { return "Drop Out"; }
        }

        public override string Description
        {
            get { return "Fills up droped out values"; }
        }

        public override Version Version
        {
            get
            {
                Version ver;
                ver.major = 1;
                ver.minor = 0;
                ver.build = 0;
                return ver;
            }
        }
        #endregion

        #region IPlugInModify Members

        public override PlugInControl View
        {
            get { return m_paramControl; }
        }

        /// <summary>
        /// The setter keeps the control and the field in step, so the next dialog starts from this
        /// value.
        /// </summary>
        public int NumOfPoints
        {
            get { return m_numOfPoints; }
            set
            {
                m_paramControl.NumOfPoints = value;
                m_numOfPoints = value;
            }
        }

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            m_plugInForm = new FormPlugInModify1D(this, m_paramControl);
            m_plugInForm.Preview.Input = Input;
            m_plugInForm.Preview.LoadInputPlots();
            m_outputName = m_paramControl.OutputName = DefaultOutputName(0);
            // The limit is pushed to the control before the handler is attached, so the control
            // starts from the plug-in's current value.
            m_paramControl.NumOfPoints = m_numOfPoints;
            Do();
            m_plugInForm.Preview.Output = Output;
            m_plugInForm.Preview.LoadOutputPlots();
            m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            DialogResult result = m_plugInForm.ShowDialog(owner);
            if (result == DialogResult.OK)
            {
                m_outputName = m_paramControl.OutputName;
                m_overwrite = m_paramControl.Overwrite;
                // The final settings are read back and Do is rerun, so Output matches what the
                // user confirmed.
                m_numOfPoints = m_paramControl.NumOfPoints;
                Do();

                if (!Overwrite)
                {
                    foreach (PlugInData1D data in Output)
                    {
                        data.Color = m_plugInForm.Preview.OutputColor;
                    }
                }
            }
            // Detaching stops the reused control from rerunning Do for this instance after the
            // dialog closes.
            m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

            return result;
        }


        public override void Show(IWin32Window owner)
        {
            // Do nothing
        }

        public override bool Overwrite
        {
            get { return m_overwrite; }
            set { m_overwrite = value; }
        }

        public override bool CanUndo
        {
            get { return false; }
        }

        public override bool CanRedo
        {
            get { return false; }
        }
        public override void Do()
        {
            Output.Clear();
            foreach (PlugInData1D inData in Input)
            {
                PlugInData1D result = new PlugInData1D(inData.Length, inData.Start, inData.Resolution);
                // Interpolate returns its own duplicate with a fresh reference. Labels and units
                // are then copied over from the input.
                result = Interpolate(inData, NumOfPoints);
                result.DataType = inData.DataType;
                result.DataTypeLabel = inData.DataTypeLabel;
                result.GroupLabel = inData.GroupLabel;
                result.XLabel = inData.XLabel;
                result.XUnits = inData.XUnits;
                result.YUnits = inData.YUnits;
                Output.Add(result);
                result.SrcReference = inData.Reference;
                // With overwrite, the result takes back the input's name and reference, which
                // marks it as a replacement. Otherwise it keeps the fresh reference from
                // Interpolate.
                if (Overwrite)
                {
                    result.Name = inData.Name;
                    result.Reference = inData.Reference;
                }

            }
            UpdateOutputNames();
        }

        public override void Undo()
        {
        }

        #endregion

        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            if (sender is ControlDropOut)
            {
                ControlDropOut control = (ControlDropOut)sender;

                m_outputName = control.OutputName;
                m_overwrite = control.Overwrite;

                // Only a new limit triggers a recompute. A changed name or overwrite flag just
                // relabels the existing outputs, and the Do on OK applies the reference choice.
                if (m_numOfPoints != control.NumOfPoints)
                {
                    m_numOfPoints = control.NumOfPoints;
                    Do();
                }
                UpdateOutputNames();
                m_plugInForm.Preview.ClearOutputList();
                m_plugInForm.LoadOutputPlots();
            }

        }


        /// <summary>
        /// Without overwrite, every output gets the one user name. With overwrite, each output
        /// takes the name of the input at the same position, and any lookup that throws is ignored.
        /// </summary>
        private void UpdateOutputNames()
        {
            if (!m_overwrite)
            {
                foreach (PlugInData d in Output)
                {
                    (d as PlugInData1D).Name = m_outputName;
                }
            }
            else
            {
                int x = 0;
                foreach (PlugInData1D d in Output)
                {
                    try
                    {
                        d.Name = Input[x++].Name;
                    }
                    catch
                    {
                        // skip the names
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
        /// The input at index supplies the base name. When there is no input, the current name is
        /// kept.
        /// </summary>
        private string DefaultOutputName(int index)
        {
            if (Input.Count > 0)
            {
                return Input[index].Name + " (drop-out)";
            }
            else
            {
                return m_outputName;
            }
        }

        /// <summary>
        /// Works on a duplicate with a new reference, so changes below touch the copy and not
        /// inData.
        /// </summary>
        public static PlugInData1D Interpolate(PlugInData1D inData, int numOfPoints)
        {
            PlugInData1D data = inData.Duplicate() as PlugInData1D;
            data.Reference = Guid.NewGuid().ToString();
            // Leading NaNs are dropped rather than filled. Start moves to the x of the first real
            // sample so the remaining samples keep their x positions; for example, three leading
            // NaNs shift Start to XData[3].
            if (double.IsNaN(data.Data[0]))
            {
                int f = 0;
                for (int i = 0; i < data.Length; ++i)
                {
                    if (!double.IsNaN(inData.Data[i]))
                    {
                        break;
                    }
                    ++f;
                }
                data.Data = data.Data.Skip(f).ToArray();
                // When nothing is left after trimming, the result is a full-length copy of the
                // input with every value set to 0.
                if (data.Length == 0)
                {
                    data = inData.Duplicate() as PlugInData1D;
                    data.Reference = Guid.NewGuid().ToString();
                    for (int i = 0; i < data.Length; ++i)
                    {
                        data.Data[i] = 0.0;
                    }
                    return data;
                }
                data.Start = inData.XData[f];
            }
            // Trailing NaNs are cut off too, so the result can be shorter than the input. Start is
            // unchanged because the first sample stays in place.
            if (double.IsNaN(data.Data[data.Length - 1]))
            {
                int f = 0;
                for (int i = data.Length - 1; i >= 0; --i)
                {
                    if (!double.IsNaN(data.Data[i]))
                    {
                        break;
                    }
                    ++f;
                }
                data.Data = data.Data.Take(data.Length - f).ToArray();
            }

            // After trimming, the first and last samples are real values, so every interior NaN
            // run has a neighbour at i - 1 and at i + nansCount.
            for (int i = 0; i < data.Length; ++i)
            {
                if (double.IsNaN(data.Data[i]))
                {
                    int nansCount = 0;
                    for (int j = i; j < data.Length; ++j)
                    {
                        if (!double.IsNaN(data.Data[j]))
                        {
                            break;
                        }
                        ++nansCount;
                    }
                    // Runs longer than numOfPoints stay NaN. The jump plus the loop's ++i lands
                    // just past the real sample that closes the run. With numOfPoints 10, a gap of
                    // 11 is kept and a gap of 10 is filled.
                    if (nansCount > numOfPoints)
                    {
                        i = i + nansCount;
                        continue;
                    }
                    // Each filled sample adds one equal step to the sample before it. Between 2
                    // and 8 with two NaNs, the step is 6 / 3 = 2, giving 4 and 6.
                    double val = data.Data[i + nansCount] - data.Data[i - 1];
                    for (int j = 0; j < nansCount; ++j)
                    {
                        data.Data[i + j] = val / (nansCount + 1) + data.Data[i + j - 1];
                    }
                }
            }
            return data;
        }
    }
}
