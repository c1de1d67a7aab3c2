/*
 * Shows a small panel for adjusting a video control's gain and exposure, each with a slider and an
 * "Auto" checkbox. Sliders map a 0–1 fraction onto their integer range and back. Automatic mode
 * disables its slider. The panel re-reads the control's state when it loads and each time it
 * becomes visible. A shared isLoading flag keeps handlers from writing back while the panel sets
 * its own controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AnalysisStudio.Video
{
    public class VideoControlsPopup : UserControl
    {
        /// <summary>
        /// May be null; every handler and LoadParameters then return without doing anything.
        /// </summary>
        private VideoCtrl videoCtrl;
        private System.ComponentModel.IContainer components;
        private Label label4;
        private CheckBox m_cbAutoExposure;
        private TrackBar m_tbExposure;
        private CheckBox m_cbAutoGain;
        private Label label1;
        private TrackBar m_tbGain;
        /// <summary>
        /// Starts true, so events raised before Load finishes are ignored; LoadParameters also sets
        /// it while filling the controls.
        /// </summary>
        private bool isLoading = true;

        public VideoControlsPopup(VideoCtrl videoCtrl)
        {
            InitializeComponent();
            this.videoCtrl = videoCtrl;
        }

        private void VideoControlsPopup_Load(object sender, EventArgs e)
        {
            LoadParameters();
            isLoading = false;
        }

        private void LoadParameters()
        {
            if (videoCtrl == null)
            {
                return;
            }

            // The old value is restored, not cleared, so a refresh during Load leaves the flag
            // true until Load clears it.
            bool isLoadingOld = isLoading;
            isLoading = true;

            try
            {
                // Read current state
                bool isAutoExposure = videoCtrl.UseAutoExposure;
                bool isAutoGain = videoCtrl.UseAutoGain;

                // Update controls
                m_tbGain.Value = (int)(m_tbGain.Minimum + (m_tbGain.Maximum - m_tbGain.Minimum) * videoCtrl.MasterGain);
                m_tbGain.Enabled = !isAutoGain;

                m_tbExposure.Value = (int)(m_tbExposure.Minimum + (m_tbExposure.Maximum - m_tbExposure.Minimum) * videoCtrl.Exposure);
                m_tbExposure.Enabled = !isAutoExposure;

                m_cbAutoExposure.Checked = isAutoExposure;
                m_cbAutoGain.Checked = isAutoGain;
            }
            finally
            {
                isLoading = isLoadingOld;
            }
        }

        private void m_tbGain_Scroll(object sender, EventArgs e)
        {
            if (isLoading || videoCtrl == null)
            {
                return;
            }

            // The inverse mapping: Value 50 over range 100 sends 0.5.
            videoCtrl.MasterGain = (double)m_tbGain.Value / (m_tbGain.Maximum - m_tbGain.Minimum);
        }

        private void m_cbAutoGain_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading || videoCtrl == null)
            {
                return;
            }

            videoCtrl.UseAutoGain = m_cbAutoGain.Checked;

            // Leaving auto mode re-reads the gain, because automatic control may have changed it.
            m_tbGain.Enabled = !m_cbAutoGain.Checked;
            if (m_tbGain.Enabled)
            {
                m_tbGain.Value = (int)(m_tbGain.Minimum + (m_tbGain.Maximum - m_tbGain.Minimum) * videoCtrl.MasterGain);
            }
        }

        private void m_tbExposure_Scroll(object sender, EventArgs e)
        {
            if (isLoading || videoCtrl == null)
            {
                return;
            }

            videoCtrl.Exposure = (double)m_tbExposure.Value / (m_tbExposure.Maximum - m_tbExposure.Minimum);
        }

        private void m_cbAutoExposure_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading || videoCtrl == null)
            {
                return;
            }

            videoCtrl.UseAutoExposure = m_cbAutoExposure.Checked;

            m_tbExposure.Enabled = !m_cbAutoExposure.Checked;

            if (m_tbExposure.Enabled)
            {
                m_tbExposure.Value = (int)(m_tbExposure.Minimum + (m_tbExposure.Maximum - m_tbExposure.Minimum) * videoCtrl.Exposure);
            }
        }

        /// <summary>
        /// Refreshes on every show, since the values can change while the panel is hidden.
        /// </summary>
        private void VideoControlsPopup_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                LoadParameters();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both sliders run from 0 to 100, the scale used by the fraction mappings above.
        /// </summary>
        private void InitializeComponent()
        {
            label4 = new Label();
            m_cbAutoExposure = new CheckBox();
            m_tbExposure = new TrackBar();
            m_cbAutoGain = new CheckBox();
            label1 = new Label();
            m_tbGain = new TrackBar();
            ((System.ComponentModel.ISupportInitialize)m_tbExposure).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_tbGain).BeginInit();
            SuspendLayout();
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new Point(3, 35);
            label4.Name = "label4";
            label4.Size = new Size(57, 14);
            label4.TabIndex = 3;
            label4.Text = "Exposure";
            //
            // m_cbAutoExposure
            //
            m_cbAutoExposure.AutoSize = true;
            m_cbAutoExposure.Location = new Point(193, 34);
            m_cbAutoExposure.Name = "m_cbAutoExposure";
            m_cbAutoExposure.Size = new Size(53, 18);
            m_cbAutoExposure.TabIndex = 5;
            m_cbAutoExposure.Text = "Auto";
            m_cbAutoExposure.UseVisualStyleBackColor = true;
            m_cbAutoExposure.CheckedChanged += new EventHandler(m_cbAutoExposure_CheckedChanged);
            //
            // m_tbExposure
            //
            m_tbExposure.Location = new Point(56, 34);
            m_tbExposure.Maximum = 100;
            m_tbExposure.Name = "m_tbExposure";
            m_tbExposure.Size = new Size(131, 45);
            m_tbExposure.TabIndex = 4;
            m_tbExposure.TickStyle = TickStyle.None;
            m_tbExposure.Scroll += new EventHandler(m_tbExposure_Scroll);
            //
            // m_cbAutoGain
            //
            m_cbAutoGain.AutoSize = true;
            m_cbAutoGain.Location = new Point(193, 3);
            m_cbAutoGain.Name = "m_cbAutoGain";
            m_cbAutoGain.Size = new Size(53, 18);
            m_cbAutoGain.TabIndex = 2;
            m_cbAutoGain.Text = "Auto";
            m_cbAutoGain.UseVisualStyleBackColor = true;
            m_cbAutoGain.CheckedChanged += new EventHandler(m_cbAutoGain_CheckedChanged);
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(3, 4);
            label1.Name = "label1";
            label1.Size = new Size(30, 14);
            label1.TabIndex = 0;
            label1.Text = "Gain";
            //
            // m_tbGain
            //
            m_tbGain.Location = new Point(56, 3);
            m_tbGain.Maximum = 100;
            m_tbGain.Name = "m_tbGain";
            m_tbGain.Size = new Size(131, 45);
            m_tbGain.TabIndex = 1;
            m_tbGain.TickStyle = TickStyle.None;
            m_tbGain.Scroll += new EventHandler(m_tbGain_Scroll);
            //
            // VideoControlsPopup
            //
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(m_tbExposure);
            Controls.Add(m_tbGain);
            Controls.Add(label4);
            Controls.Add(m_cbAutoExposure);
            Controls.Add(m_cbAutoGain);
            Controls.Add(label1);
            DoubleBuffered = true;
            Font = new Font("Tahoma", 9F);
            Name = "VideoControlsPopup";
            Size = new Size(251, 59);
            Load += new EventHandler(VideoControlsPopup_Load);
            VisibleChanged += new EventHandler(VideoControlsPopup_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)m_tbExposure).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_tbGain).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
