/*
 * Lets the user change a VideoCtrl's gain and exposure while it runs, and stores pixel resolution,
 * crosshair offsets and capture options in the shared ConfigFile<ConfigFileVideo>.Config. The
 * constructor keeps the VideoCtrl, and the Load handler copies current values into the controls.
 * After that, each control's handler writes its change straight back. Slider positions stand for
 * fractions of the track range, and resolution or offset edits also call UpdateZoomedInPan.
 */
namespace AnalysisStudio.Video
{
	using System;
	using System.Windows.Forms;
	using Lorvovia.Config;
	using Lorvovia.Metric;

	public partial class VideoOptionsForm : Form
	{
		private VideoCtrl m_videoCtrl;

		public VideoOptionsForm(VideoCtrl videoCtrl, bool showAdvanced)
		{
			InitializeComponent();

			m_videoCtrl = videoCtrl;

			Load += VideoOptionsForm_Load;

			groupAdvanced.Visible = showAdvanced;
		}

		private void VideoOptionsForm_Load(Object sender, EventArgs e)
		{
			// Maps a 0..1 fraction onto the track range, and the cast truncates: with Minimum 0,
			// Maximum 100 and MasterGain 0.376, this gives 37.
			m_tbGain.Value = (int)(m_tbGain.Minimum + ((m_tbGain.Maximum - m_tbGain.Minimum) * m_videoCtrl.MasterGain));
			m_tbGain.Enabled = !m_cbAutoGain.Checked;
			// If this changes Checked, it raises m_cbAutoGain_CheckedChanged, which writes
			// UseAutoGain back to the VideoCtrl and sets the slider's Enabled state again.
			m_cbAutoGain.Checked = m_videoCtrl.UseAutoGain;

			m_tbExposure.Value = (int)(m_tbExposure.Minimum + ((m_tbExposure.Maximum - m_tbExposure.Minimum) * m_videoCtrl.Exposure));
			m_cbAutoExposure.Checked = m_videoCtrl.UseAutoExposure;

			tbResolutionX.ValueMicro = ConfigFile<ConfigFileVideo>.Config.MicronsPerPixelX;
			tbResolutionY.ValueMicro = ConfigFile<ConfigFileVideo>.Config.MicronsPerPixelY;
			tbCrosshairsOffsetX.ValueMicro = ConfigFile<ConfigFileVideo>.Config.CrosshairOffsetX_um;
			tbCrosshairsOffsetY.ValueMicro = ConfigFile<ConfigFileVideo>.Config.CrosshairOffsetY_um;

			chkRestartOnError.Checked = ConfigFile<ConfigFileVideo>.Config.RestartOnCaptureEvent;
			chkEnableLogFile.Checked = ConfigFile<ConfigFileVideo>.Config.LogFileEnabled;
		}

		private void m_tbGain_Scroll(object sender, EventArgs e)
		{
			// Divides by the range without subtracting Minimum, so it inverts the load mapping
			// only while Minimum is 0: a position of 37 out of 0..100 gives 0.37.
			m_videoCtrl.MasterGain = m_tbGain.Value / (float)(m_tbGain.Maximum - m_tbGain.Minimum);
		}

		private void m_cbAutoGain_CheckedChanged(object sender, EventArgs e)
		{
			m_videoCtrl.UseAutoGain = m_cbAutoGain.Checked;

			m_tbGain.Enabled = !m_cbAutoGain.Checked;
			// When auto mode is turned off, the slider reads MasterGain again rather than keeping
			// its old position.
			if (m_tbGain.Enabled)
			{
				m_tbGain.Value = (int)(m_tbGain.Minimum + ((m_tbGain.Maximum - m_tbGain.Minimum) * m_videoCtrl.MasterGain));
			}
		}

		private void m_tbExposure_Scroll(object sender, EventArgs e)
		{
			m_videoCtrl.Exposure = m_tbExposure.Value / (float)(m_tbExposure.Maximum - m_tbExposure.Minimum);
		}

		private void m_cbAutoExposure_CheckedChanged(object sender, EventArgs e)
		{
			m_videoCtrl.UseAutoExposure = m_cbAutoExposure.Checked;

			m_tbExposure.Enabled = !m_cbAutoExposure.Checked;
			if (m_tbExposure.Enabled)
			{
				// Uses the same fraction-to-position mapping as for gain.
				m_tbExposure.Value = (int)(m_tbExposure.Minimum + ((m_tbExposure.Maximum - m_tbExposure.Minimum) * m_videoCtrl.Exposure));
			}
		}

		private void tbResolutionX_ValueUpdated()
		{
			ConfigFile<ConfigFileVideo>.Config.MicronsPerPixelX = tbResolutionX.ValueMicro;
			// Each of the four value handlers assigns the config first and then calls
			// UpdateZoomedInPan.
			m_videoCtrl.UpdateZoomedInPan();
		}

		private void tbResolutionY_ValueUpdated()
		{
			ConfigFile<ConfigFileVideo>.Config.MicronsPerPixelY = tbResolutionY.ValueMicro;
			m_videoCtrl.UpdateZoomedInPan();
		}

		private void tbCrosshairsOffsetX_ValueUpdated()
		{
			ConfigFile<ConfigFileVideo>.Config.CrosshairOffsetX_um = tbCrosshairsOffsetX.ValueMicro;
			m_videoCtrl.UpdateZoomedInPan();
		}

		private void tbCrosshairsOffsetY_ValueUpdated()
		{
			ConfigFile<ConfigFileVideo>.Config.CrosshairOffsetY_um = tbCrosshairsOffsetY.ValueMicro;
			m_videoCtrl.UpdateZoomedInPan();
		}

		private void chkRestartOnError_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				ConfigFile<ConfigFileVideo>.Config.RestartOnCaptureEvent = chkRestartOnError.Checked;
			}
			catch (Exception ex)
			{
				// The exception is shown rather than passed on, and the checkbox keeps the state
				// the user gave it.
				Program.ShowErrorMessage(ex);
			}
		}

		private void chkEnableLogFile_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				ConfigFile<ConfigFileVideo>.Config.LogFileEnabled = chkEnableLogFile.Checked;
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex);
			}
		}
	}
}
