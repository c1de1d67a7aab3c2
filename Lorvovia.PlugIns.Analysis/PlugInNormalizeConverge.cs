/*
 * Scales each input 1D series by one factor so that its value at a reference x equals a reference
 * y, making all series pass through one chosen point. The point comes from the preview's
 * single-reference cursor and is cached in m_xStart and m_yStart, which are the only values Do
 * reads. ShowDialog shows the cursor and computes a first preview. While the form is open, it
 * reruns the scaling whenever a cursor move, input selection or parameter change shifts the point,
 * and on OK it copies the final name, overwrite flag and point before one last run.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;

namespace Lorvovia.PlugIns.Analysis
{
    [GuidAttribute("E38A2F2E-6FFD-402b-A251-B537A1A500C6")]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class PlugInNormalizeConverge : PlugInModify1D
    {
        /// <summary>
        /// Reference x and target y for the scaling, copied from the preview cursor.
        /// </summary>
        private double m_xStart;
        private double m_yStart;

        private bool m_overwrite = true;
        private string m_outputName = "converge output";
        private FormPlugInModify1D m_plugInForm;
        /// <summary>
        /// Output-name control only; this plug-in has no scaling parameters in it.
        /// </summary>
        private ControlOutputName m_paramControl = new ControlOutputName();

        public override string Name
        {
            get { return "Converging Normalize"; }
        }

        public override string Description
        {
            get { return "Normalize 1 dimensional data set to a converge point"; }
        }

        public override Lorvovia.PlugIns.Version Version
        {
            get
            {
                Lorvovia.PlugIns.Version version;
                version.major = 1;
                version.minor = 0;
                version.build = 0;
                return version;
            }
        }

        public override Lorvovia.PlugIns.PlugInControl View
        {
            get { return m_paramControl; }
        }

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // The make-copy option is shown and unchecked each time the dialog opens.
            m_paramControl.ControlMakeCopy.Visible = true;
            m_paramControl.ControlMakeCopy.Checked = false;

            m_plugInForm = new FormPlugInModify1D(this, m_paramControl);
            m_plugInForm.Preview.Input = Input;
            m_plugInForm.Preview.LoadInputPlots();
            m_plugInForm.Preview.SingleReferenceVisible = true;

            m_outputName = m_paramControl.OutputName = DefaultOutputName(0);
            // The initial cursor position is cached before the first Do so the first preview uses
            // it.
            m_xStart = m_plugInForm.Preview.SingleReferenceX;
            m_yStart = m_plugInForm.Preview.SingleReferenceY;

            Do();
            m_plugInForm.Preview.Output = Output;
            m_plugInForm.Preview.LoadOutputPlots();

            m_paramControl.UpdateParameters += new Lorvovia.PlugIns.ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            // All three handlers are detached after the dialog closes, so later changes to the
            // control or preview do not recompute.
            m_plugInForm.Preview.CursorMoved += new PreviewPlugInData1D.CursorMovedHandler(Preview_CursorMoved);
            m_plugInForm.Preview.SelectInput += new PreviewPlugInData1D.SelectInputHander(Preview_SelectInput);

            DialogResult result = m_plugInForm.ShowDialog(owner);
            if (result == DialogResult.OK)
            {
                m_outputName = m_paramControl.OutputName;
                m_overwrite = m_paramControl.Overwrite;
                m_xStart = m_plugInForm.Preview.SingleReferenceX;
                m_yStart = m_plugInForm.Preview.SingleReferenceY;

                Do();
                if (!Overwrite)
                {
                    foreach (PlugInData data in Output)
                    {
                        ((PlugInData1D)data).Color = m_plugInForm.Preview.OutputColor;
                    }
                }
            }

            m_paramControl.UpdateParameters -= new Lorvovia.PlugIns.ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            m_plugInForm.Preview.CursorMoved -= new PreviewPlugInData1D.CursorMovedHandler(Preview_CursorMoved);
            m_plugInForm.Preview.SelectInput -= new PreviewPlugInData1D.SelectInputHander(Preview_SelectInput);

            return result;
        }

        public override void Show(IWin32Window owner)
        {
        }

        public override bool Overwrite
        {
            get { return m_overwrite; }
            set { m_overwrite = value; }
        }

        [ComVisible(false)]
        public override bool CanUndo
        {
            get { return false; }
        }

        [ComVisible(false)]
        public override bool CanRedo
        {
            get { return false; }
        }

        public override void Do()
        {
            Output.Clear();
            foreach (PlugInData1D data in Input)
            {
                // Start and resolution are passed to the constructor, so the output keeps the
                // input's x axis.
                PlugInData1D newData = new PlugInData1D(data.Length, data.Start, data.Resolution);
                newData.DataType = data.DataType;
                newData.DataTypeLabel = data.DataTypeLabel;
                newData.GroupLabel = data.GroupLabel;
                newData.XLabel = data.XLabel;
                newData.XUnits = data.XUnits;
                newData.YUnits = data.YUnits;
                // The input's value at x = m_xStart, read through the double indexer, sets the
                // factor; with 4 there and a target of 2, the scale is 0.5 and every point is
                // halved.
                double scale = m_yStart / data[m_xStart];
                int length = data.Length;
                for (int i = 0; i < length; ++i)
                {
                    newData[i] = data[i] * scale;
                }
                Output.Add(newData);
                newData.SrcReference = data.Reference;

                // Overwriting takes the input's name and reference so the scaled data replaces the
                // input.
                if (Overwrite)
                {
                    newData.Name = data.Name;
                    newData.Reference = data.Reference;
                }
            }
            UpdateOutputNames();
        }

        [ComVisible(false)]
        public override void Undo()
        {
        }

        private string DefaultOutputName(int index)
        {
            if (Input.Count > 0)
            {
                return Input[index].Name + " (normalize converge)";
            }
            else
            {
                return m_outputName;
            }
        }

        private void UpdateOutputNames()
        {
            if (!m_overwrite)
            {
                foreach (PlugInData1D data in Output)
                {
                    data.Name = m_outputName;
                }
            }
            else
            {
                // Do adds one output per input, so output k is named after input k; a failed
                // lookup is ignored.
                int index = 0;
                foreach (PlugInData1D data in Output)
                {
                    try
                    {
                        data.Name = Input[index++].Name;
                    }
                    catch { }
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

        private void paramControl_UpdateParameters(Lorvovia.PlugIns.ControlParameters sender)
        {
            // The name and overwrite flag are always refreshed, but the scaling is recomputed only
            // when the cursor point has moved, compared exactly.
            if (sender is Lorvovia.PlugIns.ControlOutputName)
            {
                Lorvovia.PlugIns.ControlOutputName control = (Lorvovia.PlugIns.ControlOutputName)sender;
                m_outputName = control.OutputName;
                m_overwrite  = control.Overwrite;
                double new_x = m_plugInForm.Preview.SingleReferenceX;
                double new_y = m_plugInForm.Preview.SingleReferenceY;
                if (new_x != m_xStart || new_y != m_yStart)
                {
                    m_xStart = new_x;
                    m_yStart = new_y;
                    Do();
                }
                UpdateOutputNames();
                m_plugInForm.Preview.ClearOutputList();
                m_plugInForm.LoadOutputPlots();
            }
        }

        /// <summary>
        /// Recomputes and reloads the preview only if the cursor point differs from the cached one.
        /// </summary>
        private void Preview_CursorMoved()
        {
            double new_x = m_plugInForm.Preview.SingleReferenceX;
            double new_y = m_plugInForm.Preview.SingleReferenceY;
            if (new_x != m_xStart || new_y != m_yStart)
            {
                m_xStart = new_x;
                m_yStart = new_y;
                Do();
                UpdateOutputNames();
                m_plugInForm.Preview.ClearOutputList();
                m_plugInForm.LoadOutputPlots();
            }
        }

        /// <summary>
        /// Selecting another input reuses the cursor check, so it recomputes only when the
        /// reference point has also changed.
        /// </summary>
        private void Preview_SelectInput(PlugInData1D data)
        {
            Preview_CursorMoved();
        }
    }
}
