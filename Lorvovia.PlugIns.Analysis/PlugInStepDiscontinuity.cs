/*
 * Scales a one-dimensional data set so that, at each step marked by a preview cursor, the level
 * after the cursor is brought to the level before it. ShowDialog builds the preview form, seeds
 * the output name and computes a first result. It then hooks parameter and cursor events so each
 * change reruns Do and reloads the output plots until the modal dialog closes. Do reads cursor
 * positions from the form, so it can run only once ShowDialog has created that form.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Lorvovia.PlugIns.Analysis
{
    public class PlugInStepDiscontinuity : PlugInModify1D
    {
        #region Properties

        public override string Name
        {
            get { return "Step Discontinuity"; }
        }

        public override string Description
        {
            get { return "Step discontinuity for 1 dimensional data set"; }
        }

        public override Version Version
        {
            get
            {
                Version version;
                version.major = 1;
                version.minor = 0;
                version.build = 0;
                return version;
            }
        }

        public override PlugInControl View
        {
            get { return m_paramControl; }
        }

        #endregion

        #region Override methods

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // The form must exist before Do runs, because Do asks its preview for the cursor
            // locations.
            m_plugInForm = new FormPlugInModify1D(this, m_paramControl);
            m_plugInForm.Preview.Input = Input;
            m_plugInForm.Preview.LoadInputPlots();
            // Seeds both the field and the control with a name derived from the first input,
            // falling back to the field's current value when there are no inputs.
            m_outputName = m_paramControl.OutputName = DefaultOutputName(0);
            Do();
            m_plugInForm.Preview.LoadOutputPlots();
            
			// Handlers are attached only after the first Do, so setup does not trigger extra
			// recomputes; they are detached again once the modal dialog returns.
			this.m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            m_plugInForm.Preview.MultipleCursorMoved += new PreviewPlugInData1D.MultipleCursorMovedHandler(Preview_MultipleCursorMoved);

            DialogResult result = m_plugInForm.ShowDialog(owner);

            // Outputs take the preview colour only when they are new data sets, not when they
            // replace the inputs.
            if (result == DialogResult.OK && !Overwrite)
            {
                foreach (PlugInData1D output in this.Output)
                    output.Color = m_plugInForm.Preview.OutputColor;
            }

			m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            m_plugInForm.Preview.MultipleCursorMoved -= new PreviewPlugInData1D.MultipleCursorMovedHandler(Preview_MultipleCursorMoved);


            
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
            // Do rebuilds Output from scratch on every call, so repeated calls from the event
            // handlers never stack results.
            Output.Clear();

            foreach (PlugInData1D input in this.Input)
            {
                if (input == null)
                {
                    throw new System.ArgumentException(string.Format("Plug-in, '{0}' encountered an unsupported data type.", this.Name));
                }

                PlugInData1D output = input.Duplicate() as PlugInData1D;

                // Keeps a link back to the source; when overwriting, the duplicate also keeps the
                // input's own Reference and name.
                output.SrcReference = input.Reference;
                if (!Overwrite)
                {
                    output.Reference = System.Guid.NewGuid().ToString();
                    output.Name = m_outputName;
                }

                List<double> positions = m_plugInForm.Preview.GetCursorLocations();
                // Cursors are applied in list order. The averages read the unmodified input, but
                // scaling writes to output, so later regions pick up the product of every earlier
                // cursor's factor.
                foreach (double x in positions)
                {

                    // left run
                    double right = 0;
                    int rightCount = 0;

                    // right run
                    double left = 0;
                    int leftCount = 0;

                    double left_of_left_bound;

                    // Averages input samples stepping back from x - 1. For example, with
                    // Resolution 1, NumOfPoints 3 and x = 10, cur takes 9, 8 and 7, since it must
                    // stay above 6; negative positions are skipped.
                    for (double cur = x - 1; cur > x - m_paramControl.NumOfPoints / output.Resolution - 1; cur -= 1/output.Resolution)
                    {
                        if (cur >= 0)
                        {
                            right += input[cur];
                            rightCount++;
                        }
                    }
                    // When no sample before the cursor lies at or above zero, for instance x below
                    // 1, this cursor is ignored.
                    if (rightCount == 0)
                        continue;
                    right = right / rightCount;

                    // Averages samples from x forward, excluding the last X value. With the
                    // numbers above, the limit is 12, so cur takes 10 and 11.
                    for (double cur = x; cur < x + (m_paramControl.NumOfPoints / output.Resolution - 1); cur += 1 /output.Resolution)
                    {
                        if (cur < output.XData[output.Length-1])
                        {
                            left += input[cur];
                            leftCount++;
                        }
                    }
                    left = left / leftCount;

                    // The factor is the mean before the cursor over the mean from it onward; means
                    // of 4 and 2 give 2, doubling every sample from x to the end.
                    left_of_left_bound = right / left;

                    for (double cur = x; cur <= output.XData[output.Length - 1]; cur += (1 / output.Resolution))
                    {
                        output[cur] = left_of_left_bound * output[cur];
                    }
                }

                Output.Add(output);
            }

            UpdateOutputNames();
        }

        public override void Undo()
        {
            throw new System.NotSupportedException();
        }

        #endregion
        /// <summary>
        /// Indexes Input directly, so the caller must pass an index that is valid whenever Input is
        /// non-empty.
        /// </summary>
        String DefaultOutputName(int index)
        {
            if (Input.Count > 0)
                return Input[index].Name + " (Step Discontiunity)";

            return this.m_outputName;
        }

        #region Private methods
        private void UpdateOutputNames()
        {
            if (!m_overwrite)
            {
                foreach (PlugInData1D output in this.Output)
                    output.Name = m_outputName;
            }
            else
            {
                // Overwrite mode gives each output the name of the input at the same position; a
                // failed assignment is swallowed, leaving that output's name unchanged.
                int i = 0;
                foreach (PlugInData1D output in this.Output)
                {
                    try
                    {
                        output.Name = Input[i++].Name;
                    }
                    catch
                    {

                    }
                }
            }

            UpdatePlugInLabels();
        }

        private void UpdatePlugInLabels()
        {
            // Guards against Do being reached before any form exists.
            if (m_plugInForm != null)
                m_plugInForm.Preview.Output = this.Output;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Pulls the name and overwrite choice from the control, then performs any add or remove
        /// request once and clears its flag so the next update does not repeat it.
        /// </summary>
        private void paramControl_UpdateParameters(ControlParameters sender)
        {
            if (sender is ControlStepDiscontinuity)
            {
                ControlStepDiscontinuity cp = (ControlStepDiscontinuity)sender;
                m_outputName = cp.OutputName;
                m_overwrite = cp.Overwrite;

                if (m_paramControl.RemoveCursor)
                {
                    m_plugInForm.Preview.RemoveMultiCursor();
                    m_paramControl.RemoveCursor = false;
                }


                if (m_paramControl.AddCursor)
                {
                    m_plugInForm.Preview.AddMultiCursor();
                    if (!m_plugInForm.Preview.MultipleCursorVisible) m_plugInForm.Preview.MultipleCursorVisible = true;
                    m_paramControl.AddCursor = false;
                }

                // Recomputes and replaces the plotted outputs so the preview reflects the new
                // parameters or cursors.
                Do();
                m_plugInForm.Preview.ClearOutputList();
                m_plugInForm.LoadOutputPlots();
            }
        }

        /// <summary>
        /// Dragging a cursor changes the positions Do reads, so the result is recomputed and
        /// replotted on every move.
        /// </summary>
        private void Preview_MultipleCursorMoved()
        {
            Do();
            m_plugInForm.Preview.ClearOutputList();

            m_plugInForm.LoadOutputPlots();
        }

        #endregion

        #region Member Data

        private FormPlugInModify1D m_plugInForm;
        /// <summary>
        /// Starts in overwrite mode until the parameter control reports otherwise.
        /// </summary>
        private bool m_overwrite = true;
        private string m_outputName = "Discontinuity output";
        private ControlStepDiscontinuity m_paramControl = new ControlStepDiscontinuity();

        #endregion
    }
}
