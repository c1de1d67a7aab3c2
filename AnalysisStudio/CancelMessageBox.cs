using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace AnalysisStudio
{
    /// <summary>
    /// A modal "please wait" box: runs a piece of work on a worker thread and closes when it ends.
    /// Its Cancel button signals the cancel event the work watches.
    /// </summary>
    public class CancelMessageBox : Form
    {
        readonly EventWaitHandle cxEvent;
        readonly Label lblMessage = new Label();
        readonly Button btnCancel = new Button();
        Exception workException;

        public CancelMessageBox(string message, string caption, EventWaitHandle cxEvent, IWin32Window owner = null)
        {
            this.cxEvent = cxEvent;
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // There is no close button. The box is meant to close when the work ends, and Cancel
            // only signals the event.
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
            ClientSize = new Size(300, 90);

            lblMessage.Text = message;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.SetBounds(10, 10, 280, 40);

            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(112, 55, 75, 25);
            btnCancel.Click += (s, e) =>
            {
                // Disabled after the first click, so the event is set once and the label keeps
                // showing the cancel until the work notices it.
                btnCancel.Enabled = false;
                lblMessage.Text = "Cancelling...";
                this.cxEvent?.Set();
            };

            Controls.Add(lblMessage);
            Controls.Add(btnCancel);
        }

        /// <summary>
        /// Runs the work and shows the box until it ends: OK when it ran through, Cancel when cancelled,
        /// Abort when it failed (the error is shown)
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner, Action work)
        {
            workException = null;
            // The work starts on Shown, so the window handle exists before the worker calls
            // BeginInvoke to close it.
            Shown += (s, e) => new Thread(() =>
            {
                try { work(); }
                catch (Exception ex) { workException = ex; }
                // Closing is marshalled to the UI thread and happens whether the work returned or
                // threw.
                BeginInvoke(new Action(Close));
            }) { IsBackground = true, Name = "CancelMessageBox" }.Start();

            base.ShowDialog(owner);
            if (workException != null)
            {
                Program.ShowErrorMessage(workException, Text);
                return DialogResult.Abort;
            }
            // Cancel is reported only when the work ended without an error and the event is set.
            // An error always yields Abort.
            return (cxEvent != null && cxEvent.WaitOne(0)) ? DialogResult.Cancel : DialogResult.OK;
        }

        public DialogResult ShowDialog(Action work)
        {
            return ShowDialog(null, work);
        }
    }
}
