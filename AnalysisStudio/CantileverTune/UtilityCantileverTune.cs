using System.Windows.Forms;
using Lorvovia.Metric;

namespace AnalysisStudio.CantileverTune
{
    // Tools > Cantilever Tune as MainForm opens it (no copy was found): the WPF tune window, its drive and detection
    // settings read and written in the units of the scan panel (drive amplitude as a fraction, pulse rate in kHz).
    public class UtilityCantileverTune
    {
        private readonly UtilityCantileverTuneWPF m_window;

        public UtilityCantileverTune(DirectorOfRealtimeManagement rtDirector)
        {
            m_window = new UtilityCantileverTuneWPF(rtDirector);
        }

        public double DriveFrequency
        {
            get { return m_window.DriveModeFrequency_Hz; }
            set { m_window.DriveModeFrequency_Hz = value; }
        }

        /// <summary>
        /// Uses the same percent conversion that ControllerUpdateDriveStrength applies when sending
        /// strength, so this value is in the units of the controller's DriveAmplitude.
        /// </summary>
        public double DriveAmplitude
        {
            get { return DataValue.Convert(m_window.DriveModeStrength_Percent, Prefix.Hecto, Prefix.None); }
            set { m_window.DriveModeStrength_Percent = DataValue.Convert(value, Prefix.None, Prefix.Hecto); }
        }

        public double PhaseOffset
        {
            get { return m_window.PhaseOffset_V; }
            set { m_window.PhaseOffset_V = value; }
        }

        public double DetectionModeFrequency
        {
            get { return m_window.DetectionModeFrequency_Hz; }
        }

        public double LaserPulseRate_kHz
        {
            // Hz to kHz. For example, 250000 Hz reads as 250.
            get { return m_window.LaserPulseRateActual_Hz / 1e3; }
        }

        /// <summary>
        /// The WPF result is nullable. Only true maps to OK; false, or closing without a result,
        /// maps to Cancel.
        /// </summary>
        public DialogResult ShowDialog()
        {
            return m_window.ShowDialog() == true ? DialogResult.OK : DialogResult.Cancel;
        }
    }

    public partial class UtilityCantileverTuneWPF
    {
        /// <summary>
        /// Exposes the private volts property to UtilityCantileverTune. Writing it sets the degree
        /// box through the phase channel scale.
        /// </summary>
        internal double PhaseOffset_V
        {
            get { return DriveModePhaseOffset_V; }
            set { DriveModePhaseOffset_V = value; }
        }
    }
}
