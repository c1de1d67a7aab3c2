/*
 * Shifts every curve of a one-dimensional input set by a constant so that all of them pass through
 * one reference point picked with a cursor in the preview. The result is either a new set or a
 * replacement for the inputs. ShowDialog builds the preview form, computes a first result and
 * wires control and cursor events. Each handler re-reads the cursor's X and Y, reruns Do only when
 * they changed, renames the outputs and reloads the preview plots. Do and the handlers share the
 * stored reference point, output name and overwrite flag, so Do must run after these fields are
 * refreshed.
 */
using System;
using System.Windows.Forms;

using Lorvovia.PlugIns;

namespace Lorvovia.PlugIns.Analysis
{
    public class PlugInOffsetConverge : PlugInModify1D
    {
        /// <summary>
        /// When true, outputs take their inputs' names and references; when false, every output
        /// gets the single m_outputName.
        /// </summary>
        private bool m_overwrite = true;
        private string m_outputName = "converge output";
        /// <summary>
        /// Reference point: m_xStart is where each input is sampled, and m_yStart is the value that
        /// sample is moved to.
        /// </summary>
        private double m_xStart, m_yStart;

        private ControlOffsetConverge m_paramControl = new ControlOffsetConverge();
        private FormPlugInModify1D m_plugInForm;

        #region Properties

        public override String Name
        {
            get
            {
                return "Converging Offset";
            }
        }

        public override String Description
        {
            get
            {
                return "Offset 1 dimensional data set to a converge point";
            }

        }

        public override Lorvovia.PlugIns.Version Version
        {
            get
            {
                Lorvovia.PlugIns.Version version = new Lorvovia.PlugIns.Version();
                version.major = 1;
                version.minor = 0;
                version.build = 0;
                return version;
            }

        }

        public override PlugInControl View
        {
            get
            {
                return m_paramControl;
            }
        }

        #endregion Properties


        #region Interface

        //--- Show ---//

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // INIT //

            m_plugInForm = new FormPlugInModify1D(this, m_paramControl);

            // PLUGIN CONTROLS //

            //--- Preview ---//

            ((FormPlugInModify1D)m_plugInForm).Preview.Input = Input;
            ((FormPlugInModify1D)m_plugInForm).Preview.LoadInputPlots();

            ((FormPlugInModify1D)m_plugInForm).Preview.SingleReferenceVisible = true;

            // SET NAMES //

            m_outputName = m_paramControl.OutputName = DefaultOutputName(0);

            // The first reference is wherever the preview cursor starts, so a preview result
            // exists before the user moves it.
            m_xStart = ((FormPlugInModify1D)m_plugInForm).Preview.SingleReferenceX;
            m_yStart = ((FormPlugInModify1D)m_plugInForm).Preview.SingleReferenceY;



            Do();

            ((FormPlugInModify1D)m_plugInForm).Preview.Output = Output;
            ((FormPlugInModify1D)m_plugInForm).Preview.LoadOutputPlots();

            // CONTROLS EVENTS //

            m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            ((FormPlugInModify1D)m_plugInForm).Preview.CursorMoved += new PreviewPlugInData1D.CursorMovedHandler(Preview_CursorMoved);
            ((FormPlugInModify1D)m_plugInForm).Preview.SelectInput += new PreviewPlugInData1D.SelectInputHander(Preview_SelectInput);

            // SHOW //

            DialogResult result = m_plugInForm.ShowDialog(owner); // show dialog form

            // Parameters are read back and the result recomputed only on OK; on cancel, Output
            // keeps the last preview computation.
            if (result == DialogResult.OK)
            {
                // GET PARAMETERS //

                m_outputName = m_paramControl.OutputName;
                m_overwrite = m_paramControl.Overwrite;

                // The cursor is read again so that Do uses the point shown when the dialog closed.
                m_xStart = ((FormPlugInModify1D)m_plugInForm).Preview.SingleReferenceX;
                m_yStart = ((FormPlugInModify1D)m_plugInForm).Preview.SingleReferenceY;


                // Do //

                Do();
                // A new set, not overwriting its inputs, is drawn in the single output color
                // chosen in the preview.
                if (!Overwrite)
                {
                    foreach (PlugInData1D data in Output)
                        data.Color = m_plugInForm.Preview.OutputColor;
                }
            }

            // REMOVE EVENTS //

            m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            ((FormPlugInModify1D)m_plugInForm).Preview.CursorMoved -= new PreviewPlugInData1D.CursorMovedHandler(Preview_CursorMoved);
            ((FormPlugInModify1D)m_plugInForm).Preview.SelectInput -= new PreviewPlugInData1D.SelectInputHander(Preview_SelectInput);

            // The handlers are detached because m_paramControl lives as long as the plug-in, and a
            // later ShowDialog would otherwise subscribe them a second time.
            return result;
        }

        public override void Show(IWin32Window owner)
        {
        }

        //--- Do ---//

        public override bool Overwrite
        {
            get
            {
                return m_overwrite;
            }

            set
            {
                m_overwrite = value;
            }
        }

        /// <summary>
        /// Do keeps no previous state, so undo and redo are reported as unavailable and Undo does
        /// nothing.
        /// </summary>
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

        /// <summary>
        /// Output is cleared first, so repeated calls replace the previous result instead of adding
        /// to it. The offset is m_yStart minus the input's value at m_xStart. With m_yStart 5 and a
        /// value of 3 at m_xStart, the offset is 2, and samples 1, 3, 4 become 3, 5, 6.
        /// </summary>
        public override void Do()
        {
            Output.Clear();

            foreach (PlugInData1D data in Input)
            {
                PlugInData1D _output = new PlugInData1D(data.Length, data.Start, data.Resolution);
                _output.DataType = data.DataType;
                _output.DataTypeLabel = data.DataTypeLabel;
                _output.GroupLabel = data.GroupLabel;
                _output.XLabel = data.XLabel;
                _output.XUnits = data.XUnits;
                _output.YUnits = data.YUnits;

                double offset = m_yStart - data[m_xStart];

                int cnt = data.Length;
                for (int i = 0; i < cnt; ++i)
                    _output[i] = data[i] + offset;

                Output.Add(_output);

                // SrcReference links each output to its input in both modes; only in overwrite
                // mode does the output also take over the input's name and reference.
                _output.SrcReference = data.Reference;
                if (Overwrite)
                {
                    _output.Name = data.Name;
                    _output.Reference = data.Reference;
                }
            }

            UpdateOutputNames();
        }

        public override void Undo()
        {
        }

        #endregion Interface

        /// <summary>
        /// When inputs exist, the name is built from the input at index, which must be in range;
        /// with no inputs, the current m_outputName is kept.
        /// </summary>
        private string DefaultOutputName(int index)
        {
            string name;

            if (Input.Count > 0)
                name = Input[index].Name + " (offset converge)";
            else
                name = m_outputName;

            return name;
        }

        /// <summary>
        /// In overwrite mode, names are copied by position, so output i takes input i's name; an
        /// output with no matching input keeps its name because the failed lookup is swallowed.
        /// </summary>
        private void UpdateOutputNames()
        {
            if (!m_overwrite)
            {
                foreach (PlugInData1D data in Output)
                    data.Name = m_outputName;
            }
            else
            {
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

            // The form is null until ShowDialog runs, so a Do outside the dialog leaves the
            // preview untouched.
            if (m_plugInForm != null)
                ((FormPlugInModify1D)m_plugInForm).Preview.Output = Output;
        }

        /// <summary>
        /// Name and overwrite changes apply on every call, but the curves are recomputed only if
        /// the cursor moved since the last run; the output list is always cleared and reloaded so
        /// that new names appear.
        /// </summary>
        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            if (sender is ControlOffsetConverge)
            {
                ControlOffsetConverge param = (ControlOffsetConverge)sender;

                m_outputName = param.OutputName;
                m_overwrite = param.Overwrite;

                double xStart = ((FormPlugInModify1D)m_plugInForm).Preview.SingleReferenceX;
                double yStart = ((FormPlugInModify1D)m_plugInForm).Preview.SingleReferenceY;

                if ((xStart != m_xStart) || (yStart != m_yStart))
                {
                    m_xStart = xStart;
                    m_yStart = yStart;

                    Do();


                }

                UpdateOutputNames();

                ((FormPlugInModify1D)m_plugInForm).Preview.ClearOutputList();
                ((FormPlugInModify1D)m_plugInForm).LoadOutputPlots();
            }

        }

        private void Preview_CursorMoved()
        {
            double xStart = ((FormPlugInModify1D)m_plugInForm).Preview.SingleReferenceX;
            double yStart = ((FormPlugInModify1D)m_plugInForm).Preview.SingleReferenceY;

            // Comparing with the stored point avoids recomputing and redrawing when the event
            // fires without a change.
            if ((xStart != m_xStart) || (yStart != m_yStart))
            {
                m_xStart = xStart;
                m_yStart = yStart;

                Do();


                UpdateOutputNames();

                ((FormPlugInModify1D)m_plugInForm).Preview.ClearOutputList();
                ((FormPlugInModify1D)m_plugInForm).LoadOutputPlots();
            }
        }

        /// <summary>
        /// Choosing an input is handled like a cursor move: the curves are recomputed only if the
        /// reference point differs.
        /// </summary>
        void Preview_SelectInput(PlugInData1D data)
        {
            Preview_CursorMoved();
        }
    }
}
