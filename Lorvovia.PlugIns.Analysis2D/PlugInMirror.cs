/*
 * Mirrors 2D maps left-right, top-bottom or both. ShowDialog opens the parameter form and computes
 * a preview with Do. It recomputes whenever the control reports new parameters and runs Do once
 * more when the dialog closes with OK. Do rebuilds Output from scratch, producing one mirrored
 * copy per 2D input, named either after its input or with the chosen output name.
 */
using System;
using System.Windows.Forms;
using Lorvovia.PlugIns.Analysis;
using System.Linq;

namespace Lorvovia.PlugIns.Analysis2D
{
    public class PlugInMirror : PlugInModify2D
    {
        public enum MirrorAction { Horizontal, Vertical, Both }

        private ControlMirror m_paramControl = new ControlMirror();
        private FormPlugInModify2D m_plugInForm;

        /// <summary>
        /// Recomputes the outputs with the new parameters, then has the form show them again.
        /// </summary>
        private void m_paramControl_UpdateParameters(ControlParameters sender)
        {
            Do();
            m_plugInForm.AddHeightMaps();
        }

        public override string Name
        {
            get
            {
                return "Mirror";
            }
        }

        public override string Description
        {
            get
            {
                return "Mirror a 2D image.";
            }
        }

        public override Version Version
        {
            get
            {
                return new Version { major = 1, minor = 0, build = 0 };
            }
        }

        public override PlugInControl View
        {
            get
            {
                return m_paramControl;
            }
        }

        public override bool Overwrite
        {
            get
            {
                return m_paramControl.Overwrite;
            }
            set 
            {
                m_paramControl.Overwrite = value;
            }
        }

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            m_plugInForm = new FormPlugInModify2D(this);
            // Set default names
            m_paramControl.OutputName = DefaultOutputName(0);

            // Produces the first preview before the form is shown.
            Do();

            // The handler is subscribed only while the dialog is open. The finally block removes
            // it even when ShowDialog throws, and a new delegate for the same method and target
            // matches the one that was added.
            m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);
            try
            {
                DialogResult result = m_plugInForm.ShowDialog(owner);
                if (DialogResult.OK == result)
                {
                    // This final run uses the parameters the control held when the form closed.
                    Do();
                }
                return result;
            }
            finally
            {
                m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);
            }
        }

        public override void Show(IWin32Window owner)
        {
        }

        public override Boolean CanUndo
        {
            get
            {
                return (false);
            }
        }

        public override Boolean CanRedo
        {
            get
            {
                return (false);
            }
        }

        public override void Undo()
        {
        }

        public override void Do()
        {
            // Cleared first so that repeated calls, such as a preview followed by OK, replace
            // earlier results instead of adding to them.
            Output.Clear();
            // Inputs that are not PlugInData2D are skipped.
            foreach (PlugInData2D input in Input.Where(item => item is PlugInData2D).Cast<PlugInData2D>())
            {
                PlugInData2D output = Mirror(input, m_paramControl.MirrorAction);
                // Set the reference source
                output.SrcReference = input.Reference;

                // Set name accordingly
                if (Overwrite)
                {
                    output.Name = input.Name;
                    output.Reference = input.Reference;
                }
                else
                {
                    output.Name = m_paramControl.OutputName;
                }
                Output.Add(output);
            }
        }

        public static PlugInData2D Mirror(PlugInData2D input, MirrorAction action)
        {
            // The clone owns its own sample arrays, so the loops below can read from input and
            // write to output without overwriting values they still need to read.
            PlugInData2D output = input.Clone() as PlugInData2D;
            output.SrcReference = input.Reference;
            switch (action)
            {
                case MirrorAction.Horizontal:
                    for (int r = 0; r < input.Rows; r++)
                    {
                        for (int c = 0; c < input.Columns; c++)
                        {
                            // Column c moves to Columns - 1 - c, so with 5 columns, column 0 swaps
                            // with column 4 and column 2 stays in place.
                            output.Data[output.Columns - c - 1][r] = input.Data[c][r];
                        }
                    }
                    break;
                case MirrorAction.Vertical:
                    for (int r = 0; r < input.Rows; r++)
                    {
                        for (int c = 0; c < input.Columns; c++)
                        {
                            // Reverses the rows within each column in the same way.
                            output.Data[c][output.Rows - r - 1] = input.Data[c][r];
                        }
                    }
                    break;
                case MirrorAction.Both:
                    for (int r = 0; r < input.Rows; r++)
                    {
                        for (int c = 0; c < input.Columns; c++)
                        {
                            // Reversing both indices turns the map by 180 degrees.
                            output.Data[output.Columns - c - 1][output.Rows - r - 1] = input.Data[c][r];
                        }
                    }
                    break;
                default:
                    // Reached only for values outside the three named members, such as a cast
                    // integer.
                    throw new ArgumentOutOfRangeException("mirrorAction", action, "Unrecognized value for mirror PlugIn.");
            }
            return output;
        }
    }
}
