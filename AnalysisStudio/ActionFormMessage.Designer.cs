using Lorvovia;
using System.Drawing;
using System.Windows.Forms;

namespace AnalysisStudio
{
    public class ActionFormMessage : Form
    {
        public ActionFormMessage(string msg)
        {
            InitializeComponent();
            m_lblMessage.Text = msg;
        }

        public string Message { set { m_lblMessage.Text = value; } }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lblMessage
            // 
            this.m_lblMessage.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lblMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.m_lblMessage.ForeColor = System.Drawing.Color.White;
            this.m_lblMessage.Location = new System.Drawing.Point(0, 0);
            this.m_lblMessage.Name = "m_lblMessage";
            this.m_lblMessage.Size = new System.Drawing.Size(334, 84);
            this.m_lblMessage.TabIndex = 1;
            this.m_lblMessage.Text = "The Message";
            this.m_lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ActionFormMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 84);
            this.ControlBox = false;
            this.Controls.Add(this.m_lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActionFormMessage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label m_lblMessage;
        System.ComponentModel.IContainer components;
    }
}
