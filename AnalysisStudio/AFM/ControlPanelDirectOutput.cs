using System;
using System.Windows.Forms;
using Lorvovia.Controls;
using Lorvovia.Metric;
using Microsoft.Win32;

namespace AnalysisStudio.AFM
{
    /// <summary>
    /// Provides static output for a direct-AFM instrument setup
    /// (currently CAFM only)
    /// </summary>
    public partial class ControlPanelDirectOutput: ControlPanel, IRealtimeComponent, IRegistryPersistence
    {
        public enum CAFM_GAIN
        {
            LOW,
            HIGH
        }

        private DirectorOfRealtimeManagement rtDirector;
        /// <summary>
        /// Stays true until Load runs; the handlers below push nothing while it is set.
        /// </summary>
        private bool isLoading = true;

        /// <summary>
        /// Constructor
        /// </summary>
        public ControlPanelDirectOutput()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the realtime director component
        /// </summary>
        /// <remarks>
        /// Note that loading the realtime director component only assigns the
        /// object for later use.  LoadRTEvents()- which is needed to register
        /// realtime communication events- can only be run after the director
        /// component has been initialized.
        /// </remarks>
        /// <param name="rtDirector"></param>
        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;
        }

        /// <summary>
        /// Links all required realtime communication events to this component
        /// </summary>
        public void LoadRTEvents()
        {
            // Requires LoadRTDirector first, because rtDirector is dereferenced without a null
            // check. Calling this twice subscribes each handler twice.
            rtDirector.AFM.EnableControls += AFM_EnableControls;
            rtDirector.AFM.DisableControls += AFM_DisableControls;
            rtDirector.AFM.UpdateHardware += AFM_UpdateHardware;
        }

        /// <summary>
        /// Unloads all realtime communication events bound to this component
        /// </summary>
        public void UnloadRTEvents()
        {
            rtDirector.AFM.EnableControls -= AFM_EnableControls;
            rtDirector.AFM.DisableControls -= AFM_DisableControls;
            rtDirector.AFM.UpdateHardware -= AFM_UpdateHardware;
        }

        /// <summary>
        /// Completes form initialization
        /// </summary>
        /// <remarks>
        /// Until the panel has loaded, changes to the controls are not
        /// pushed to the realtime director.
        /// </remarks>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ControlPanelCAFM_Load(object sender, EventArgs e)
        {
            isLoading = false;
        }

        /// <summary>
        /// Saves registry settings for this form's persistent controls
        /// </summary>
        public void RegistrySaveState()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\DirectOut"))
            {
                Program.RegSet(key, "CAFMBias", m_tbCAFMBias.Value);
                // Stored as whether Low is checked, so true means LOW gain.
                Program.RegSet(key, "CAFMGain", m_rbCAFMGainLow.Checked);
            }
        }

        /// <summary>
        /// Restores saved registry settings to persistent form controls
        /// </summary>
        public void RegistryRestoreState()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\DirectOut"))
            {
                m_tbCAFMBias.Value = Program.RegGetDouble(key, "CAFMBias", 0);
                m_rbCAFMGainLow.Checked = Program.RegGetBool(key, "CAFMGain", true);
                // High is set explicitly so the pair is never left with both unchecked after a
                // restore.
                m_rbCAFMGainHigh.Checked = !m_rbCAFMGainLow.Checked;
            }
        }

        /// <summary>
        /// Pushes modified hardware settings to the instrument controller
        /// </summary>
        private void AFM_UpdateHardware()
        {
            // Visibility decides whether CAFM is on: a hidden panel turns the controller off
            // rather than pushing values.
            if (Visible)
            {
                UpdateCAFM();
            }
            else
            {
                DisableCAFM();
            }
        }

        private void AFM_DisableControls(object sender, DisableControlsEventArgs e)
        {
            m_gbCAFM.Enabled = false;
        }

        private void AFM_EnableControls()
        {
            m_gbCAFM.Enabled = true;
        }

        private void ControlPanelCAFM_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged can fire before Load, so nothing is pushed during initialization.
            if (isLoading) return;
            if (rtDirector == null) return;
            if (Visible)
            {
                UpdateCAFM();
            }
            else
            {
                DisableCAFM();
            }
        }

        /// <summary>
        /// Retrieves the DC bias value for the CAFM tip
        /// </summary>
        /// <returns></returns>
        public double GetCAFMBias()
        {
            // A hidden panel reports zero bias, matching the disabled CAFM controller.
            if (!Visible) return 0.0;
            return m_tbCAFMBias.Value;
        }

        public void PushCAFMBias(double value)
        {
            m_tbCAFMBias.Value = value;
        }

        /// <summary>
        /// Disables the CAFM controller
        /// </summary>
        private void DisableCAFM()
        {
            if (rtDirector == null) return;
            rtDirector.AFM.CAFMEnabled = false;
        }

        /// <summary>
        /// Updates the CAFM controller
        /// </summary>
        private void UpdateCAFM()
        {
            if (rtDirector == null) return;
            rtDirector.AFM.CAFMEnabled = true;
            // Enable first, then re-send the current bias and gain so the controller starts from
            // what the panel shows.
            m_tbCAFMBias_ValueUpdated();
            // Sender and args are unused, so null is passed to re-send the current gain to the
            // hardware.
            m_rbCAFMGainLow_CheckedChanged(null, null);
        }

        private void m_tbCAFMBias_ValueUpdated()
        {
            if (isLoading) return;
            if (rtDirector == null) return;
            rtDirector.AFM.CAFMBias = m_tbCAFMBias.Value;
        }

        /// <summary>
        /// Only the Low button is wired; checking High unchecks Low, so this handler runs for both
        /// choices.
        /// </summary>
        private void m_rbCAFMGainLow_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading) return;
            if (rtDirector == null) return;
            rtDirector.AFM.CAFMGain = (m_rbCAFMGainLow.Checked ? HardwareInterfaceAFM.CAFM_GAIN.LOW : HardwareInterfaceAFM.CAFM_GAIN.HIGH);
        }
    }
}
