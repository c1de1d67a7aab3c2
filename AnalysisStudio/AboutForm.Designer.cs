namespace AnalysisStudio
{
	partial class AboutForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( AboutForm ) );
			this.label1 = new System.Windows.Forms.Label();
			this.m_llblWebAddress = new System.Windows.Forms.LinkLabel();
			this.m_llblEmail = new System.Windows.Forms.LinkLabel();
			this.m_lblVersion = new System.Windows.Forms.Label();
			this.m_lblBuildDate = new System.Windows.Forms.Label();
			this.m_lblFPGA = new System.Windows.Forms.Label();
			this.m_lblFirmware = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font( "Arial", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.label1.Location = new System.Drawing.Point( 106, 213 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 350, 55 );
			this.label1.TabIndex = 2;
			this.label1.Text = "Analysis Studio";
			// 
			// m_llblWebAddress
			// 
			this.m_llblWebAddress.AutoSize = true;
			this.m_llblWebAddress.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.m_llblWebAddress.Location = new System.Drawing.Point( 12, 332 );
			this.m_llblWebAddress.Name = "m_llblWebAddress";
			this.m_llblWebAddress.Size = new System.Drawing.Size( 102, 16 );
			this.m_llblWebAddress.TabIndex = 4;
			this.m_llblWebAddress.TabStop = true;
			this.m_llblWebAddress.Text = "www.garvodor.example";
			this.m_llblWebAddress.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.m_llblWebAddress_LinkClicked );
			// 
			// m_llblEmail
			// 
			this.m_llblEmail.Location = new System.Drawing.Point( 0, 0 );
			this.m_llblEmail.Name = "m_llblEmail";
			this.m_llblEmail.Size = new System.Drawing.Size( 100, 23 );
			this.m_llblEmail.TabIndex = 0;
			// 
			// m_lblVersion
			// 
			this.m_lblVersion.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.m_lblVersion.Location = new System.Drawing.Point( 112, 314 );
			this.m_lblVersion.Name = "m_lblVersion";
			this.m_lblVersion.Size = new System.Drawing.Size( 379, 23 );
			this.m_lblVersion.TabIndex = 6;
			this.m_lblVersion.Text = "Version 3.0";
			this.m_lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_lblBuildDate
			// 
			this.m_lblBuildDate.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.m_lblBuildDate.Location = new System.Drawing.Point( 333, 332 );
			this.m_lblBuildDate.Name = "m_lblBuildDate";
			this.m_lblBuildDate.Size = new System.Drawing.Size( 158, 23 );
			this.m_lblBuildDate.TabIndex = 7;
			this.m_lblBuildDate.Text = "build date";
			this.m_lblBuildDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_lblFPGA
			// 
			this.m_lblFPGA.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.m_lblFPGA.Location = new System.Drawing.Point( 265, 296 );
			this.m_lblFPGA.Name = "m_lblFPGA";
			this.m_lblFPGA.Size = new System.Drawing.Size( 226, 23 );
			this.m_lblFPGA.TabIndex = 8;
			this.m_lblFPGA.Text = "FPGA 2.0";
			this.m_lblFPGA.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.m_lblFPGA.Visible = false;
			// 
			// m_lblFirmware
			// 
			this.m_lblFirmware.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.m_lblFirmware.Location = new System.Drawing.Point( 265, 278 );
			this.m_lblFirmware.Name = "m_lblFirmware";
			this.m_lblFirmware.Size = new System.Drawing.Size( 226, 23 );
			this.m_lblFirmware.TabIndex = 9;
			this.m_lblFirmware.Text = "Firmware 1.0";
			this.m_lblFirmware.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.m_lblFirmware.Visible = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject( "pictureBox2.Image" )));
			this.pictureBox2.Location = new System.Drawing.Point( 50, 213 );
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size( 50, 50 );
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox2.TabIndex = 1;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::AnalysisStudio.Properties.Resources.garvodor_logo;
			this.pictureBox1.InitialImage = global::AnalysisStudio.Properties.Resources.garvodor_logo;
			this.pictureBox1.Location = new System.Drawing.Point( 72, 12 );
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size( 361, 184 );
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// AboutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size( 500, 376 );
			this.Controls.Add( this.m_lblBuildDate );
			this.Controls.Add( this.m_lblVersion );
			this.Controls.Add( this.m_llblWebAddress );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.pictureBox2 );
			this.Controls.Add( this.pictureBox1 );
			this.Controls.Add( this.m_lblFPGA );
			this.Controls.Add( this.m_lblFirmware );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About Analysis Studio";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.LinkLabel m_llblWebAddress;
		private System.Windows.Forms.LinkLabel m_llblEmail;
		private System.Windows.Forms.Label m_lblVersion;
		private System.Windows.Forms.Label m_lblBuildDate;
		private System.Windows.Forms.Label m_lblFPGA;
		private System.Windows.Forms.Label m_lblFirmware;
	}
}
