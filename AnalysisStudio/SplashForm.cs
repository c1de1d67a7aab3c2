// The start-up window MainForm shows while it builds itself (no copy was found).
using System.Drawing;
using System.Windows.Forms;

namespace AnalysisStudio
{
    /// <summary>
    /// A borderless 400x200 window centred on the screen, filled by one bold title label.
    /// </summary>
    public class SplashForm : Form
    {
        private Label m_label;

        public SplashForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.m_label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_label
            // 
            this.m_label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.m_label.Name = "m_label";
            this.m_label.Text = "Analysis Studio";
            this.m_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SplashForm
            // 
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Controls.Add(this.m_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Analysis Studio";
            this.ResumeLayout(false);
        }
    }
}
