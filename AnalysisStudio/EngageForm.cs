/*
 * Small fixed dialog whose only action is to signal a caller-supplied ManualResetEvent and then
 * close itself.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace AnalysisStudio
{
    // Shown while the AFM engages: Cancel sets the event the engage watches; the engage's callback closes it.
    public class EngageForm : Form
    {
        /// <summary>
        /// Supplied by the caller; this form only ever calls Set on it and never resets or disposes
        /// it.
        /// </summary>
        private readonly ManualResetEvent m_stopEngaging;

        public EngageForm(ManualResetEvent stopEngaging)
        {
            m_stopEngaging = stopEngaging;
            Text = "Engage";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // With no control box, the title bar has no close button, so Cancel is the visible way
            // to stop.
            ControlBox = false;
            ClientSize = new Size(240, 80);
            Controls.Add(new Label { Text = "Engaging...", Location = new Point(12, 12), AutoSize = true });
            Button cancel = new Button { Text = "Cancel", Location = new Point(152, 44) };
            cancel.Click += (s, e) => { m_stopEngaging.Set(); Close(); };
            Controls.Add(cancel);
            // Pressing Escape also clicks this button, so it sets the event too.
            CancelButton = cancel;
        }
    }
}
