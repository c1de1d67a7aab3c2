using System;
using System.Threading;
using AnalysisStudio.NanoTA;

namespace AnalysisStudio.Vesta
{
    // The Vesta tool window that runs one engage-and-ramp "scan" at a time for ArrayForm: EngageAndScan engages
    // the AFM with the nanoTA ramp to follow, and ScanComplete is raised when the ramp has come down; the tip is
    // then withdrawn unless KeepPiezoWithdrawn is false (the next point is scanned without withdrawing).
    public class ToolVesta : ToolWindow
    {
        public delegate void ScanCompleteHandler();
        public event ScanCompleteHandler ScanComplete;

        private readonly DirectorOfRealtimeManagement m_rtDirector;
        private ManualResetEvent m_stopEngaging = new ManualResetEvent(false);

        public ToolVesta(DirectorOfRealtimeManagement rtDirector)
        {
            m_rtDirector = rtDirector;
            Text = TabText = "Vesta";
            // The unsubscribe creates a new delegate, which equals this one because it has the
            // same target and method, so removal works.
            m_rtDirector.NanoTA.RampDownComplete += new RampDownCompleteHandler(NanoTA_RampDownComplete);
            FormClosed += (s, e) => m_rtDirector.NanoTA.RampDownComplete -= new RampDownCompleteHandler(NanoTA_RampDownComplete);
        }

        public bool KeepPiezoWithdrawn { get; set; }

        public void EngageAndScan()
        {
            // Reset so that an earlier AbortScan does not stop this engage at once.
            m_stopEngaging.Reset();
            m_rtDirector.AFM.EngageSettings.NanoTA.ScanAfter = true;
            m_rtDirector.AFM.Engage(m_stopEngaging, err =>
            {
                if (err != null)
                    Program.ShowErrorMessage(err, "Engage Error");
            });
        }

        public void AbortScan()
        {
            // Stops an engage still in progress, then withdraws even if the engage has already
            // finished.
            m_stopEngaging.Set();
            m_rtDirector.AFM.Withdraw();
        }

        private void NanoTA_RampDownComplete(bool precool)
        {
            // With KeepPiezoWithdrawn false, the tip stays engaged for the next point.
            if (KeepPiezoWithdrawn)
                m_rtDirector.AFM.Withdraw();
            if (ScanComplete != null)
                ScanComplete();
        }
    }
}
