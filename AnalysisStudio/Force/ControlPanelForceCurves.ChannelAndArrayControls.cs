using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

using Lorvovia.Metric;
using Lorvovia.Plot;

using Lorvovia.Exceptions;


namespace AnalysisStudio.Force
{
    
    /// <summary>
    /// This is the Force panel used to control one of more force curve acquisitions.
    /// </summary>
    public partial class ControlPanelForceCurves : ControlPanel, IRealtimeComponent, IRegistryPersistence, IForceDistanceConsumer, IArrayController
    {
        #region Event handlers
        #region Channel 1
        /// <summary>
        /// Handles the CheckedChanged event of the m_chkAutoRange1 control.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">Event data.</param>
        private void m_chkAutoRange1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The manual range box is editable only while auto range is off, and the settings
                // panel mirrors that state.
                m_tbDisplayRange1.Enabled = !m_chkAutoRange1.Checked;
                m_controlPanelSettings.EnableRangeControls(1, m_tbDisplayRange1.Enabled); 
                // The channel number is used as the index. Scaling is recomputed only when channel
                // 1 is selected for acquisition; otherwise only the control state changes.
                if (m_controlPanelSettings.GetSelectedAcqChannels()[1].Enabled)
                {
                    if (m_chkAutoRange1.Checked)
                    {
                        AutoVerticalRange(1);
                    }
                    else
                    {
                        UpdateVerticalScale(1);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, because this runs inside a UI
                // event handler.
                Program.ShowErrorMessage(new Exception("'Auto Range' failed.", ex), "Force Curve Error", null);
            }
        }
        #endregion

        #region Channel 2
        /// <summary>
        /// Handles the CheckedChanged event of the m_chkAutoCenter2 control.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">Event data.</param>
        private void m_chkAutoCenter2_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_tbDisplayCenter2.Enabled = !m_chkAutoCenter2.Checked;
                m_controlPanelSettings.EnableCenterControls(2, m_tbDisplayCenter2.Enabled); 
                if (m_controlPanelSettings.GetSelectedAcqChannels()[2].Enabled)
                {
                    if (m_chkAutoCenter2.Checked)
                    {
                        // Centre first, then re-apply the range or manual scale. This happens even
                        // when auto centre was just turned off, so the display is always rescaled.
                        AutoVerticalCenter(2);
                    }
                    if (m_chkAutoRange2.Checked)
                    {
                        AutoVerticalRange(2);
                    }
                    else
                    {
                        UpdateVerticalScale(2);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(new Exception("'Auto Center' failed.", ex), "Force Curve Error", null);
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the m_chkAutoRange2 control.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">Event data.</param>
        private void m_chkAutoRange2_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_tbDisplayRange2.Enabled = !m_chkAutoRange2.Checked;
                // This uses the same enable state as the text box, so both panels agree.
                m_controlPanelSettings.EnableRangeControls(2, m_tbDisplayRange2.Enabled); 
                if (m_controlPanelSettings.GetSelectedAcqChannels()[2].Enabled)
                {
                    if (m_chkAutoRange2.Checked)
                    {
                        AutoVerticalRange(2);
                    }
                    else
                    {
                        UpdateVerticalScale(2);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(new Exception("'Auto Range' failed.", ex), "Force Curve Error", null);
            }
        }

        #endregion

        #region Channel 3
        /// <summary>
        /// Handles the CheckedChanged event of the m_chkAutoCenter3 control.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">Event data.</param>
        private void m_chkAutoCenter3_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_tbDisplayCenter3.Enabled = !m_chkAutoCenter3.Checked;
                m_controlPanelSettings.EnableCenterControls(3, m_tbDisplayCenter3.Enabled); 
                if (m_controlPanelSettings.GetSelectedAcqChannels()[3].Enabled)
                {
                    if (m_chkAutoCenter3.Checked)
                    {
                        // The order matches channel 2: centre first, then the range or manual
                        // scale.
                        AutoVerticalCenter(3);
                    }
                    if (m_chkAutoRange3.Checked)
                    {
                        AutoVerticalRange(3);
                    }
                    else
                    {
                        UpdateVerticalScale(3);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(new Exception("'Auto Center' failed.", ex), "Force Curve Error", null);
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the m_chkAutoRange3 control.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">Event data.</param>
        private void m_chkAutoRange3_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_tbDisplayRange3.Enabled = !m_chkAutoRange3.Checked;
                m_controlPanelSettings.EnableRangeControls(3, m_tbDisplayRange3.Enabled); 
                if (m_controlPanelSettings.GetSelectedAcqChannels()[3].Enabled)
                {
                    if (m_chkAutoRange3.Checked)
                    {
                        AutoVerticalRange(3);
                    }
                    else
                    {
                        UpdateVerticalScale(3);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(new Exception("'Auto Range' failed.", ex), "Force Curve Error", null);
            }
        }
        #endregion

        #region Toolstrip
        /// <summary>
        /// Handles the ValueUpdated event of the m_tbMaxDeflection control.
        /// </summary>
        private void m_tbMaxDeflection_ValueUpdated()
        {
            // In ZSweep mode, edits to this limit do not recompute the sweep parameters.
            if (LimitMode != ForceLimitMode.ZSweep)
            {
                UpdateSweepParameters();
            }
        }

        /// <summary>
        /// Handles the ValueUpdated event of the m_tbDeflectionDelta control.
        /// </summary>
        private void m_tbDeflectionDelta_ValueUpdated()
        {
            if (LimitMode != ForceLimitMode.ZSweep)
            {
                UpdateSweepParameters();
            }
        }

        /// <summary>
        /// Handles the ValueUpdated event of the m_tbMinAmplitude control.
        /// </summary>
        private void m_tbMinAmplitude_ValueUpdated()
        {
            if (LimitMode != ForceLimitMode.ZSweep)
            {
                UpdateSweepParameters();
            }
        }

        /// <summary>
        /// Handles the ValueUpdated event of the m_tbAmplitudeDelta control.
        /// </summary>
        private void m_tbAmplitudeDelta_ValueUpdated()
        {
            if (LimitMode != ForceLimitMode.ZSweep)
            {
                UpdateSweepParameters();
            }
        }

        /// <summary>
        /// Handles the KeyPress event of the m_tbAcquireCount control.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">Event data.</param>
        private void m_tbAcquireCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, '.', and backspace reach the box. Pasted text skips this filter, and
            // TextChanged copes with whatever gets through.
            if(!Char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the m_tbAcquireCount control.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">Event data.</param>
        private void m_tbAcquireCount_TextChanged(object sender, EventArgs e)
        {
            // Empty, non-numeric, decimal or overflowing text fails Parse and falls back to 1. For
            // example, "2.5" gives 1.
            int newCount = 0;
            try
            {
                newCount = Int32.Parse(m_tbAcquireCount.Text);
            }
            catch
            {
                newCount = 1;
            }
            // The width is 7 px per character, clamped to 10..100. For example, 3 characters give
            // 21 and 20 characters give 100.
            int textSize = Math.Min(100, Math.Max(10, m_tbAcquireCount.Text.Length * 7));
            m_tbAcquireCount.Size = new Size(textSize, m_tbAcquireCount.Height);
            m_tbAcquireCount.ScrollToCaret();

            // A zero or negative count is raised to 1, so at least one curve is acquired. For
            // example, "0" gives 1.
            m_acquireCount = Math.Max(1, newCount);
        }

        /// <summary>
        /// Handles the Click event of the m_btnAcquire control.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">Event data.</param>
        private void m_btnAcquire_Click(object sender, EventArgs e)
        {
            // Perform a delayed stop if real-time is currently running.
            if(m_rtManager.IsRunning)
            {
                // While real-time runs, capture is deferred, and CaptureNow runs at the next
                // iteration or scan end. Disabling both buttons stops a second click from hooking
                // CaptureNow again.
                m_btnAcquire.Enabled = false;
                m_toolStripButtonCapture.Enabled = false;
                m_rtManager.IterationComplete += CaptureNow;
                m_rtManager.ScanComplete += CaptureNow;
            }
            else
            {
                // Start the acquisition
                AcquireStart();
            }
        }
        #endregion

        #region Array dialog
        /// <summary>
        /// Handles the Click event of the m_btnArray control.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">Event data.</param>
        private void m_btnArray_Click(object sender, EventArgs e)
        {
            // The form is built once and reused until its closing handler clears the field.
            if (m_arrayForm == null)
            {
                m_arrayForm = new UtilityArray(this);
                m_arrayForm.Text = "Force Curve Array";

                // Set the image instead of the text for the button
                ComponentResourceManager resources = new ComponentResourceManager(typeof(ControlPanelForceCurves));
                // The image comes from this panel's own resources, under the key of its array
                // button, so both buttons look the same.
                m_arrayForm.scanToolStripButton.Image = (System.Drawing.Image)(resources.GetObject("m_btnArray.Image"));

                // The realtime director is handed over before the form is first shown.
                m_arrayForm.LoadRTManager(rtDirector);

                // Don't allow the array form to be opened twice
                m_btnArray.Enabled = false;
                m_arrayForm.parameterCreateTTM.Visible = false;
            }

            // Always show the array form if the button is clicked, even if it has already been loaded.
            m_arrayForm.Show(this);

            // Always trigger the FormClosing event if the array form is displayed.  This is needed because we hide
            // the form after it is loaded.
            m_arrayForm.FormClosing += m_arrayForm_FormClosing;
        }

        /// <summary>
        /// Handles the FormClosing event of the m_arrayForm control.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">Event data.</param>
        private void m_arrayForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Don't reset the array if the form is merely closed when real-time is running.
            if (m_arrayForm != null && !m_rtManager.ArrayMode)
            {
                // Unhooking and clearing the field make the next click build a fresh form. While
                // ArrayMode is on, both are kept.
                m_arrayForm.FormClosing -= m_arrayForm_FormClosing;
                m_arrayForm = null;

                // Allow the array form to be opened again
                m_btnArray.Enabled = true;
            }
        }
        #endregion
        #endregion

        #region Overrides
        /// <summary>
        /// Release sources that are in use.
        /// </summary>
        /// <param name="disposing">If true, called from Dispose, otherwise, called from destructor.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components and is null when the designer added
            // none.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
