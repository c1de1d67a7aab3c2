/*
 * Shows a 1D plug-in's input and output plots in a preview control, with the plug-in's parameter
 * control docked below it and a row of Preview, Reset and Close buttons underneath. The
 * constructor wires the form's load and closing events to registry state and the preview's print
 * and image-capture events to local handlers. Showing output runs the plug-in's Do and loads its
 * Output into the preview; showing input reloads the Input and clears the output list. Each switch
 * flips which of Preview and Reset is enabled. Printing and image export both draw the preview
 * image above the parameter image on a white background, with a 10-pixel gap between them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Lorvovia.PlugIns;


namespace Lorvovia.PlugIns.Analysis
{
	public class FormPlugInView1D : PlugInForm
	{
		private System.Windows.Forms.Button m_btnClose;
		private System.Windows.Forms.Button m_btnReset;
		private System.Windows.Forms.Button m_btnPreview;
		private PlugInView1D m_plugIn;
		private ControlParameters m_parameters;
		private System.ComponentModel.IContainer components;
        private PreviewPlugInData1D m_preview;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel m_layoutPanel;
		#region Constructors and Destructors
		
		public FormPlugInView1D(PlugInView1D plugIn, ControlParameters parameters)
        {
            // Must run first: m_layoutPanel and m_preview are created here, so the lines below
            // would throw on null fields without it.
            InitializeComponent();
            m_plugIn = plugIn;
			m_parameters = parameters;
            Text = m_plugIn.Name;
            // m_layoutPanel is row 1 of tableLayoutPanel1, so the parameters sit between the
            // preview (row 0) and the button row (row 2).
            m_layoutPanel.Controls.Add(parameters);
            parameters.Dock = DockStyle.Top;
            Load += FormPlugInView1D_Load;
            FormClosing += FormPlugInView1D_FormClosing;
            m_preview.Print += m_preview_Print;
            m_preview.ImageCapture += m_preview_ImageCapture;
		}

		#endregion Constructors and Destructors

		#region Properties

        public PreviewPlugInData1D Preview { get { return m_preview; } }
		
		#endregion Properties

		#region Methods

        private void FormPlugInView1D_Load(object sender, EventArgs e)
        {
            // The key is the plug-in's runtime type name, so all instances of one plug-in type
            // share the saved window state.
            RegistryRestoreState(m_plugIn.GetType().Name);
        }

        private void FormPlugInView1D_FormClosing(object sender, FormClosingEventArgs e)
        {
            RegistrySaveState(m_plugIn.GetType().Name);
        }

		/// <summary>
		/// Loads the preview with the input data
		/// </summary>
		private void LoadInputView()
		{
			// Only the input side is reset: the output list is cleared and Preview becomes
			// available again.
			m_preview.Input=m_plugIn.Input;
            m_preview.ClearOutputList();
            m_preview.LoadInputPlots();
            m_btnPreview.Enabled = true;
            m_btnReset.Enabled = false;
		}

		/// <summary>
		/// Applies changes and loads the preview with the changes
		/// </summary>
		private void LoadOutputView()
		{
		    // Do must run first so that Output holds fresh results before LoadOutputPlots copies
		    // it into the preview.
		    m_plugIn.Do();
		    Preview.LoadSubOutputPlots();
            LoadOutputPlots();
            m_btnPreview.Enabled=false;
            m_btnReset.Enabled = true;
		}


        /// <summary>
        /// Copies the plug-in's current Output into the preview, then leaves Reset as the only
        /// enabled switch.
        /// </summary>
        public void LoadOutputPlots()
        {
            m_preview.Output = m_plugIn.Output;
            m_preview.LoadOutputPlots();
            m_btnPreview.Enabled = false;
            m_btnReset.Enabled = true;
        }

        /// <summary>
        /// Loads a caller-supplied collection instead of the plug-in's Output; clear is passed
        /// straight through to the preview.
        /// </summary>
        public void LoadOutputPlots(PlugInDataCollection output, bool clear)
        {
            m_preview.LoadOutputPlots(output,clear);
            m_btnPreview.Enabled = false;
            m_btnReset.Enabled = true;
        }


        private void m_preview_LoadInputView()
        {
            LoadInputView();
        }

        private void m_preview_LoadOutputView()
        {
            LoadOutputView();
        }

		private void m_btnPreview_Click(object sender, System.EventArgs e)
		{
			LoadOutputView();
		}

		private void m_btnReset_Click(object sender, System.EventArgs e)
		{
			LoadInputView();
		}

		private void m_btnClose_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.None;
			Close();
		}

		/// <summary>
        /// Prints the preview together with the parameters
		/// </summary>
		private void m_preview_Print()
		{
			try
			{
                PrintDialog printDialog = new PrintDialog();
                printDialog.UseEXDialog = true;
				printDialog.Document = new System.Drawing.Printing.PrintDocument();
				printDialog.Document.DefaultPageSettings.Landscape = true;
				// The PrintPage handler is attached only after the user confirms, so a cancelled
				// dialog never renders anything.
				if(printDialog.ShowDialog(this) == DialogResult.OK)
				{
					printDialog.Document.PrintPage+=Document_PrintPage;
					printDialog.Document.Print();
				}
			}
            catch (Exception ex)
			{
                // Any failure, in the dialog or during printing, is reported rather than
                // propagated.
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage("Unable to print document.\n\n" + ex.Message, "Print Error");
			}
		}

        private void Document_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The page is composed off-screen at the size of the margin rectangle, then drawn at
            // its top-left corner.
            Rectangle r = e.MarginBounds;
            Bitmap image = new Bitmap(r.Width, r.Height);
            Graphics g = Graphics.FromImage(image);
            SolidBrush solidBrushWhite = new SolidBrush(Color.White);
            g.FillRectangle(solidBrushWhite, new Rectangle(0, 0, image.Width,image.Height));
            Bitmap previewImage = m_preview.ExportToImage(null);
            Bitmap parameterImage = m_parameters.ExportToImage(null);
            // Horizontal and vertical fit ratios: for a 1000x700 margin, an 837x449 preview and
            // 100-pixel-high parameters, width = 1000/837 ≈ 1.195 and height = 700/(449+100+10) ≈
            // 1.252.
            float width = (float)r.Width / (float)previewImage.Width;
            float height = (float)r.Height / ((float)(previewImage.Height + parameterImage.Height + 10));
            // Taking the smaller ratio (1.195 in the example) keeps the aspect ratio and makes
            // both images fit.
            float scale = Math.Min(width, height);
            g.DrawImage(previewImage, 0, 0, previewImage.Width * scale, previewImage.Height * scale);
            // The parameter image starts below the scaled preview plus the scaled 10-pixel gap.
            g.DrawImage(parameterImage, 0, (previewImage.Height + 10) * scale, parameterImage.Width * scale, parameterImage.Height * scale);
            g.Save();
			e.Graphics.DrawImage(image, r.Left, r.Top);
            // The whole composition always fits on a single page.
            e.HasMorePages = false;
        }

        private void m_preview_ImageCapture()
        {
            try
            {
                SaveFileDialog imageDialog = new SaveFileDialog();
                imageDialog.Filter = "JPEG|*.jpg|BMP|*.bmp|GIF|*.gif|TIFF|*.tif|PNG|*.png";
                if (imageDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Unlike printing, the export is unscaled: the bitmap is the preview's
                    // on-screen size plus the parameter height and the gap.
                    Bitmap image = new Bitmap(m_preview.Width, m_preview.Height + m_parameters.Height + 10);
                    Graphics g = Graphics.FromImage(image);
                    SolidBrush solidBrushWhite = new SolidBrush(Color.White);
                    g.FillRectangle(solidBrushWhite, new Rectangle(0,0,image.Width,image.Height));
                    g.DrawImage(m_preview.ExportToImage(null), 0, 0);
                    g.DrawImage(m_parameters.ExportToImage(null), 0, m_preview.Height + 10);
                    g.Save();
                    // The format follows the typed extension, lower-cased without its dot. An
                    // extension not listed below saves nothing and shows no error.
                    string fileType = System.IO.Path.GetExtension(imageDialog.FileName).TrimStart('.').ToLowerInvariant();
                    if (fileType == "jpg" || fileType == "jpeg")
                        image.Save(imageDialog.FileName, ImageFormat.Jpeg);
                    else if (fileType == "bmp")
                        image.Save(imageDialog.FileName, ImageFormat.Bmp);
                    else if (fileType == "gif")
                        image.Save(imageDialog.FileName, ImageFormat.Gif);
                    else if (fileType == "tif" || fileType == "tiff")
                        image.Save(imageDialog.FileName, ImageFormat.Tiff);
                    else if (fileType == "png")
                        image.Save(imageDialog.FileName, ImageFormat.Png);
                }
            }
            catch(Exception ex)
            {
                // Export failures are reported under the same caption as print failures.
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage("Unable to export document.\n\n" + ex.Message, "Print Error");
            }
        }
		#endregion Methods
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlugInView1D));
            this.m_preview = new Lorvovia.PlugIns.Analysis.PreviewPlugInData1D();
            this.m_btnPreview = new System.Windows.Forms.Button();
            this.m_btnReset = new System.Windows.Forms.Button();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_preview
            // 
            this.m_preview.BackColor = System.Drawing.Color.White;
            this.m_preview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_preview.Input = null;
            this.m_preview.Location = new System.Drawing.Point(3, 3);
            this.m_preview.Name = "m_preview";
            this.m_preview.Output = null;
            this.m_preview.OutputListOnly = false;
            this.m_preview.ShowValueList = false;
            this.m_preview.SingleReference = null;
            this.m_preview.SingleReferenceVisible = false;
            this.m_preview.SingleReferenceX = 5D;
            this.m_preview.Size = new System.Drawing.Size(837, 449);
            this.m_preview.TabIndex = 0;
            this.m_preview.XAxisInverted = false;
            // 
            // m_btnPreview
            // 
            this.m_btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnPreview.Enabled = false;
            this.m_btnPreview.Location = new System.Drawing.Point(554, 3);
            this.m_btnPreview.Name = "m_btnPreview";
            this.m_btnPreview.Size = new System.Drawing.Size(85, 23);
            this.m_btnPreview.TabIndex = 5;
            this.m_btnPreview.Text = "Preview";
            this.m_btnPreview.UseVisualStyleBackColor = true;
            this.m_btnPreview.Visible = false;
            this.m_btnPreview.Click += new System.EventHandler(this.m_btnPreview_Click);
            // 
            // m_btnReset
            // 
            this.m_btnReset.Location = new System.Drawing.Point(645, 3);
            this.m_btnReset.Name = "m_btnReset";
            this.m_btnReset.Size = new System.Drawing.Size(85, 23);
            this.m_btnReset.TabIndex = 1;
            this.m_btnReset.Text = "Reset";
            this.m_btnReset.UseVisualStyleBackColor = true;
            this.m_btnReset.Visible = false;
            this.m_btnReset.Click += new System.EventHandler(this.m_btnReset_Click);
            // 
            // m_btnClose
            // 
            this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnClose.Location = new System.Drawing.Point(755, 3);
            this.m_btnClose.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(75, 23);
            this.m_btnClose.TabIndex = 2;
            this.m_btnClose.Text = "Close";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_preview, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_layoutPanel, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(843, 499);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.m_btnClose, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_btnReset, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_btnPreview, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(6, 464);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(831, 29);
            this.tableLayoutPanel2.TabIndex = 7;
            // 
            // m_layoutPanel
            // 
            this.m_layoutPanel.AutoSize = true;
            this.m_layoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_layoutPanel.ColumnCount = 3;
            this.m_layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_layoutPanel.Location = new System.Drawing.Point(6, 461);
            this.m_layoutPanel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.m_layoutPanel.Name = "m_layoutPanel";
            this.m_layoutPanel.RowCount = 1;
            this.m_layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_layoutPanel.Size = new System.Drawing.Size(831, 1);
            this.m_layoutPanel.TabIndex = 8;
            // 
            // FormPlugInView1D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.m_btnClose;
            this.ClientSize = new System.Drawing.Size(843, 499);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPlugInView1D";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PlugIn View 1D";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
		}

		#endregion

    }
}
