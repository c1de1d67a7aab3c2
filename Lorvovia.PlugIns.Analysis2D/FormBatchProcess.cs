/*
 * Dialog that lists the names of a set of maps and holds an output path, which defaults to
 * DriftReport.csv in the user's Documents folder. On Run it calls the caller's WorkDelegate,
 * passing the form so the delegate can read Input and OutputPath. If the delegate returns true,
 * the dialog closes with OK; if it returns false, the dialog stays open. An exception from the
 * work is shown as an error message and the dialog also stays open. Cancel closes it through
 * CancelButton with DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis2D
{
    /// <summary>
    /// Runs a piece of work over several maps (e.g. the drift report over a series of images) into an output file:
    /// lists the maps, asks for the file, and runs the work when the user presses Run.
    /// </summary>
    public class FormBatchProcess : PlugInForm
    {
        private ListBox m_lbInput = new ListBox();
        private Label m_lblOutput = new Label();
        private TextBox m_tbOutput = new TextBox();
        private Button m_btnBrowse = new Button();
        private Button m_btnRun = new Button();
        private Button m_btnCancel = new Button();
        /// <summary>
        /// Starts as an empty collection, so Input is not null before a caller assigns it.
        /// </summary>
        private PlugInDataCollection m_input = new PlugInDataCollection();

        public FormBatchProcess()
        {
            Text = "Batch Process";
            ClientSize = new System.Drawing.Size(480, 300);
            BackColor = System.Drawing.Color.White;
            m_lbInput.SetBounds(12, 12, 456, 190);
            m_lblOutput.Text = "Output file";
            m_lblOutput.SetBounds(12, 212, 200, 13);
            m_tbOutput.SetBounds(12, 228, 370, 20);
            m_tbOutput.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "DriftReport.csv");
            m_btnBrowse.Text = "Browse...";
            m_btnBrowse.SetBounds(388, 226, 80, 23);
            m_btnBrowse.Click += m_btnBrowse_Click;
            m_btnRun.Text = "Run";
            m_btnRun.SetBounds(307, 265, 75, 23);
            m_btnRun.Click += m_btnRun_Click;
            m_btnCancel.Text = "Cancel";
            m_btnCancel.DialogResult = DialogResult.Cancel;
            m_btnCancel.SetBounds(393, 265, 75, 23);
            CancelButton = m_btnCancel;
            Controls.AddRange(new Control[] { m_lbInput, m_lblOutput, m_tbOutput, m_btnBrowse, m_btnRun, m_btnCancel });
        }

        /// <summary>
        /// The maps the work runs over.
        /// </summary>
        public PlugInDataCollection Input
        {
            get { return m_input; }
            set
            {
                // The list box is rebuilt from the new collection, showing each map's Name in
                // order; a null collection throws NullReferenceException in the loop.
                m_input = value;
                m_lbInput.Items.Clear();
                foreach (PlugInData data in value)
                    m_lbInput.Items.Add(data.Name);
            }
        }

        public string OutputPath
        {
            get { return m_tbOutput.Text; }
            set { m_tbOutput.Text = value; }
        }

        /// <summary>
        /// The work: returns true when done, false to stay in the dialog (e.g. the user declined to overwrite).
        /// </summary>
        public Func<FormBatchProcess, CancelEventArgs, bool> WorkDelegate { get; set; }

        private void m_btnBrowse_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Comma Separated Values (*.csv)|*.csv";
            dlg.FileName = OutputPath;
            // With OverwritePrompt off, picking an existing file asks nothing here. Any question
            // about replacing it is left to the work delegate. Cancelling the file dialog keeps
            // the previous path.
            dlg.OverwritePrompt = false;
            if (dlg.ShowDialog(this) == DialogResult.OK)
                OutputPath = dlg.FileName;
        }

        private void m_btnRun_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // A null WorkDelegate makes Run do nothing. A fresh CancelEventArgs is passed on
                // every run.
                if (WorkDelegate != null && WorkDelegate(this, new CancelEventArgs()))
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Only the message is shown. The dialog remains open so the user can change the
                // path and run again.
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(ex.Message, Text);
            }
            finally
            {
                // The cursor is restored in finally, whether the work returned true, returned
                // false or threw.
                Cursor = Cursors.Default;
            }
        }
    }
}
