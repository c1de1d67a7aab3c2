/*
 * Optimizes at each wavenumber of a typed list on a background thread and saves one CSV per
 * wavenumber. Start parses the list on the UI thread and starts the worker, which sets the owner's
 * wavenumber box, runs the owner's Scan with the shared cancel event and writes the file. The
 * Cancel button, closing the form and the loop all share m_cancelEvent, and Start resets it before
 * each run.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityIROptimize
    {
        /// <summary>
        /// Focus calibration in bulk: optimizes at each wavenumber of a list and writes each scan to a CSV file.
        /// </summary>
        private class UtilityBulkOptimizeCapture : Form
        {
            private readonly UtilityIROptimize m_owner;
            private readonly TextBox m_tbWavenumbers = new TextBox { Dock = DockStyle.Top, Text = "1000, 1200, 1400, 1600" };
            private readonly TextBox m_tbFolder = new TextBox { Dock = DockStyle.Top };
            private readonly Label m_lblStatus = new Label { Dock = DockStyle.Top, Height = 40 };
            private readonly Button m_btnRun = new Button { Text = "Run", Dock = DockStyle.Bottom };
            private readonly Button m_btnCancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom };
            private readonly ManualResetEvent m_cancelEvent = new ManualResetEvent(false);
            private Thread m_worker;

            public UtilityBulkOptimizeCapture(UtilityIROptimize owner)
            {
                m_owner = owner;
                Text = "Bulk Optimize Capture";
                ClientSize = new System.Drawing.Size(360, 170);
                m_tbFolder.Text = Path.GetTempPath();
                Controls.AddRange(new Control[] { m_lblStatus, m_tbFolder, new Label { Text = "Folder", Dock = DockStyle.Top },
                    m_tbWavenumbers, new Label { Text = "Wavenumbers (cm-1)", Dock = DockStyle.Top }, m_btnRun, m_btnCancel });
                m_btnRun.Click += (s, e) => Start();
                // With no worker running there is nothing to stop, so Cancel closes the form;
                // during a run it only signals, and the loop checks that signal before each
                // wavenumber.
                m_btnCancel.Click += (s, e) => { m_cancelEvent.Set(); if (m_worker == null) Close(); };
                FormClosing += (s, e) => m_cancelEvent.Set();
            }

            private void Start()
            {
                double[] wavenumbers;
                try
                {
                    // Commas, semicolons and spaces all split, and empty pieces are dropped, so
                    // "1000, 1200" gives 1000 and 1200; invariant culture makes '.' the decimal
                    // point whatever the locale.
                    wavenumbers = m_tbWavenumbers.Text.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(t => double.Parse(t, CultureInfo.InvariantCulture)).ToArray();
                }
                catch (FormatException ex)
                {
                    m_lblStatus.Text = ex.Message;
                    return;
                }
                string folder = m_tbFolder.Text;
                m_btnRun.Enabled = false;
                // Clears a cancel left over from an earlier run; without this the new worker would
                // stop before its first wavenumber.
                m_cancelEvent.Reset();
                m_worker = new Thread(() => Run(wavenumbers, folder)) { IsBackground = true, Name = "BulkOptimizeCapture" };
                m_worker.Start();
            }

            private void Run(double[] wavenumbers, string folder)
            {
                try
                {
                    foreach (double wn in wavenumbers)
                    {
                        if (m_cancelEvent.WaitOne(0)) break;
                        Report(string.Format("Optimizing at {0} cm-1", wn));
                        // Invoke blocks until the owner's UI thread has set the value, so Scan
                        // starts only once the new wavenumber is in place.
                        m_owner.Invoke((Action)(() => m_owner.m_tbWavenumber.ValueCenti = wn));
                        m_owner.Scan(true, m_cancelEvent);
                        m_owner.SaveToCSV(Path.Combine(folder, string.Format(CultureInfo.InvariantCulture, "Optimize_{0}cm-1.csv", wn)));
                    }
                    // A break leaves the event still set, so this reports Canceled; a full pass
                    // reports Done.
                    Report(m_cancelEvent.WaitOne(0) ? "Canceled." : "Done.");
                }
                catch (Exception ex)
                {
                    Report(ex.Message);
                }
                finally
                {
                    m_worker = null;
                    if (IsHandleCreated) BeginInvoke((Action)(() => m_btnRun.Enabled = true));
                }
            }

            private void Report(string text)
            {
                // Posted without waiting, so the worker never blocks on the UI; once the form's
                // handle is gone the text is dropped.
                if (IsHandleCreated) BeginInvoke((Action)(() => m_lblStatus.Text = text));
            }
        }
    }
}
