namespace Lorvovia.Controls
{
    partial class ControlTAMeterBar
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlTAMeterBar));
            this.m_ledImages = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // m_ledImages
            // 
            this.m_ledImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ledImages.ImageStream")));
            this.m_ledImages.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ledImages.Images.SetKeyName(0, "MeterBarLED.png");
            // 
            // ControlTAMeterBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Name = "ControlTAMeterBar";
            this.Size = new System.Drawing.Size(410, 14);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ImageList m_ledImages;
    }
}
