using System.Windows.Forms;

namespace Lorvovia.Controls
{
    /// <summary>
    /// The slider that DataTextPopupSliderBox drops down under its text box.
    /// </summary>
    public class PopupSlider : UserControl
    {
        private TrackBar m_trackBar;

        public PopupSlider()
        {
            InitializeComponent();
        }

        public TrackBar TrackBar
        {
            get { return m_trackBar; }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.m_trackBar = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // m_trackBar
            // 
            this.m_trackBar.AutoSize = false;
            this.m_trackBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_trackBar.Maximum = 100;
            this.m_trackBar.Minimum = 0;
            this.m_trackBar.Name = "m_trackBar";
            this.m_trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // PopupSlider
            // 
            this.Controls.Add(this.m_trackBar);
            this.Name = "PopupSlider";
            this.Size = new System.Drawing.Size(120, 26);
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBar)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
