using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AnalysisStudio.Tests.Utilities
{
    public class MessageBoxTests
    {
        /// <summary> An error box a device thread raises (a laser callback's) is shown on the UI thread under Mono: two threads
        /// pumping X events left the UI thread waiting for good in the X11 driver. </summary>
        [Fact]
        public void ErrorBox_FromAWorkerThread_ShowsOnTheUIThread()
        {
            // Under Mono the box must be marshalled to the UI thread; that is what this test
            // checks.
            if (Type.GetType("Mono.Runtime") == null) return; // Windows shows it on the calling thread
            using (var form = new Form())
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                form.Show();
                string shown = null;
                timer.Tick += (s, e) => // runs on this thread, inside the box's own loop once the box is up here
                {
                    // The box is found by its title among open modal forms.
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Text == "Laser Error");
                    if (box == null) return;
                    shown = box.InvokeRequired ? "on another thread" : "on the UI thread";
                    // The box is closed through its own thread. BeginInvoke keeps the tick from
                    // waiting on it.
                    box.BeginInvoke((Action)box.Close);
                };
                timer.Start();
                var worker = new Thread(() => Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(form, "No wavenumbers available to test.", "Laser Error"));
                worker.Start();
                // The UI thread pumps messages so a marshalled box can show and the timer can
                // tick. The 10 s limit keeps a failure from hanging the run.
                for (var end = DateTime.Now.AddSeconds(10); shown == null && DateTime.Now < end; Thread.Sleep(10))
                    Application.DoEvents();
                Assert.Equal("on the UI thread", shown);
                Assert.True(worker.Join(1000)); // the worker doesn't wait for the box
            }
        }
    }
}
