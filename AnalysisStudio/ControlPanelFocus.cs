/*
 * Shows the optical focus position and jogs the optical focus axis while its buttons are held.
 * LoadRTDirector must run before LoadRTEvents, which subscribes to the AFM events, sets the
 * panel's visibility and, when its flag is true, starts a background thread that polls the
 * position into a label. The mouse handlers also read the stored director, so they rely on it
 * being loaded first. UnloadRTEvents detaches the same handlers and stops the poller through
 * KillThreads.
 */
using System;
using System.Windows.Forms;
using Lorvovia.Controls;
using Lorvovia.AXD;
using Microsoft.Win32;
using System.Threading;
using System.Linq;
using System.Xml.Serialization;
using Aerotech.Ensemble;

namespace AnalysisStudio
{
namespace NanoIR
{
    public partial class ControlPanelFocus : ControlPanel, IRealtimeComponent, IRegistryPersistence
    {
        #region Class Member Declarations

        bool m_bLoading = true;

        #endregion

        #region Private Methods

        DirectorOfRealtimeManagement m_rtDirector;
        /// <summary>
        /// Set only in LoadRTEvents; null when no poller was started, which KillThreads checks
        /// before joining.
        /// </summary>
        Thread m_monitorThread;
        /// <summary>
        /// Read by the poller on each loop; clearing it lets the loop end at its next check instead
        /// of by interrupt.
        /// </summary>
        bool m_runThreads = true;

        public ControlPanelFocus()
        {
            InitializeComponent();

            m_gbFocus.Visible = false;
        }

        void MonitorThread()
        {
            try
            {
                // Polls every 250 ms while the AFM is not engaging and backs off to once a second
                // while it is.
                while (m_runThreads)
                {
                    if (!m_rtDirector.AFM.IsEngaging)
                    {
                        try
                        {
                            // A failed read is ignored so one bad position does not end the
                            // poller; the label keeps its last text.
                            double posOpt = m_rtDirector.AFM.OpticalFocus.GetPosition();

                            // The format keeps at most one decimal place, so 1234.56 shows as
                            // "1234.6 μm" and 40000 as "40000 μm".
                            UpdateLabel(m_lblOpticsPosition, string.Format("{0:0.#} μm", posOpt));
                        }
                        catch { }

                        Thread.Sleep(250);
                    }
                    else
                    {
                        Thread.Sleep(1000);
                    }
                }
            }
            catch (Exception ex)
            {
                // An interrupt from KillThreads ends the thread quietly; any other error is
                // reported once and the poller stops.
                if (ex is ThreadInterruptedException)
                    return;

                Program.ShowErrorMessage(new Exception("Focus control threading error. Please restart Analysis Studio.", ex), "Serious Error");
            }
        }

        public override void KillThreads()
        {
            base.KillThreads();

            m_runThreads = false;

            // Join first with the timeout; interrupt only if the thread has not left, then wait
            // once more with the same timeout.
            if (m_monitorThread != null)
            {
                if (!m_monitorThread.Join(TimeOutThreadJoin)) m_monitorThread.Interrupt(); // Mono raises an interrupt that finds the thread leaving at its exit, unhandled
                m_monitorThread.Join(TimeOutThreadJoin);
            }
        }

        void UpdateLabel(Label label, string text)
        {
            // The poller runs off the UI thread, so the update is sent through Invoke, which waits
            // for the UI thread and calls this method again there.
            if (label.InvokeRequired)
            {
                label.Invoke(new Action<Label, string>(UpdateLabel), label, text);
                return;
            }

            label.Text = text;
        }

        #endregion Private Methods

        #region Public Methods

        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            m_rtDirector = rtDirector;
        }

        public void LoadRTEvents()
        {
            // Without a director or AFM nothing is subscribed and no thread starts.
            if (m_rtDirector != null && m_rtDirector.AFM != null)
            {

                m_rtDirector.AFM.EnableControls += AFM_EnableControls;
                m_rtDirector.AFM.DisableControls += AFM_DisableControls;
                m_rtDirector.AFM.UpdateHardware += AFM_UpdateHardware;

                var workUofMeasUm = false;

                //Set visibility
                Visible = workUofMeasUm;

                if (workUofMeasUm)
                {
                    m_gbOptical.Visible = m_rtDirector.AFM != null && m_rtDirector.AFM.HasOpticalFocus;

                    m_runThreads = true;
                    // A background thread does not keep the process alive if KillThreads is never
                    // called.
                    m_monitorThread = new Thread(MonitorThread);
                    m_monitorThread.IsBackground = true;
                    m_monitorThread.Name = "OAP Focus Monitor";
                    m_monitorThread.Start();
                }
                else
                {
                    m_runThreads = false;
                    m_monitorThread = null;
                }
            }
        }

        public void UnloadRTEvents()
        {
            if (m_rtDirector != null && m_rtDirector.AFM != null)
            {
                m_rtDirector.AFM.EnableControls -= AFM_EnableControls;
                m_rtDirector.AFM.DisableControls -= AFM_DisableControls;
                m_rtDirector.AFM.UpdateHardware -= AFM_UpdateHardware;
            }

            // Runs even when no events were attached, since KillThreads handles a null thread.
            KillThreads();
        }

        void ControlPanelHeadStage_Load(object sender, EventArgs e)
        {
            m_bLoading = false;
        }

        #endregion Members

        #region IRegistryPersistence Members

        public void RegistrySaveState()
        {
            // CreateSubKey opens the key or creates it if absent.
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\Focus"))
            {
            }
        }

        public void RegistryRestoreState()
        {
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\Focus"))
            {
            }
        }

        #endregion IRegistryPersistence Members

        #region Event Handlers

        void AFM_UpdateHardware()
        {
        }

        void AFM_DisableControls(object sender, DisableControlsEventArgs e)
        {
        }

        void AFM_EnableControls()
        {
        }

        private void m_btnUp_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void m_btnUp_MouseCaptureChanged(object sender, EventArgs e)
        {
        }

        private void m_btnDn_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void m_btnDn_MouseCaptureChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Holding the button starts a constant-velocity move at the axis minimum speed; up uses
        /// the negated speed, down the positive one.
        /// </summary>
        private void m_btnOpticsUp_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_rtDirector.AFM.HasOpticalFocus)
            {
                var vel = m_rtDirector.AFM.OpticalFocus.AxisInfo.SpeedMin;
                m_rtDirector.AFM.OpticalFocus.MoveVelocity(-vel);
            }
        }

        /// <summary>
        /// Capture is lost when the button is released, so this stops the move started on mouse
        /// down.
        /// </summary>
        private void m_btnOpticsUp_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (m_rtDirector.AFM.HasOpticalFocus)
            {
                m_rtDirector.AFM.OpticalFocus.Stop();
            }
        }

        private void m_btnOpticsDown_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_rtDirector.AFM.HasOpticalFocus)
            {
                var vel = m_rtDirector.AFM.OpticalFocus.AxisInfo.SpeedMin;
                m_rtDirector.AFM.OpticalFocus.MoveVelocity(vel);
            }
        }

        private void m_btnOpticsDown_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (m_rtDirector.AFM.HasOpticalFocus)
            {
                m_rtDirector.AFM.OpticalFocus.Stop();
            }
        }

        #endregion Event Handlers
    }
}
}
