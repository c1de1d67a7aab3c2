/*
 * Hosts a plug-in's preview and its parameter control in one dialog with four buttons: show
 * modified, show original, accept and cancel. The caller's parameter control is docked into the
 * layout after the designer builds it. LoadInputPlots and LoadOutputPlots switch the preview
 * between original and modified data, and each enables one of the two show buttons while disabling
 * the other. The show buttons raise NotifyPreviewClick or NotifyResetClick when subscribed, and
 * otherwise fall back to those loads. Print and image-capture requests from the preview are
 * answered by stacking the preview image above the parameter image with a 10 pixel gap, and window
 * state is restored on load and saved on close.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;
using Lorvovia.PlugIns;
using Lorvovia.Utilities;

namespace Lorvovia.PlugIns.Analysis
{
	public partial class FormPlugInModify1D : PlugInForm
	{
		/// <summary>
		/// Supplies Input, Output and Name, and its runtime type name is the key for saved window
		/// state.
		/// </summary>
		private PlugInModify1D m_plugIn;
		/// <summary>
		/// This control is also rendered into printed and exported images, below the preview.
		/// </summary>
		private ControlParameters m_parameters;

		private System.ComponentModel.IContainer components;
		private PreviewPlugInData1D m_preview;
		private System.Windows.Forms.Button m_btnCancel;
		private System.Windows.Forms.Button m_btnReset;
		private System.Windows.Forms.Button m_btnAccept;
		private System.Windows.Forms.Button m_btnPreview;
		private System.Windows.Forms.TableLayoutPanel m_layoutMain;
		private System.Windows.Forms.TableLayoutPanel m_layoutButtons;
		private System.Windows.Forms.TableLayoutPanel m_layoutControls;

		public event EventHandler<EventArgs> NotifyPreviewClick;
		public event EventHandler<EventArgs> NotifyResetClick;

		public FormPlugInModify1D(PlugInModify1D plugIn, ControlParameters parameters)
		{
			// Must run first, because it creates m_layoutControls, m_preview and the buttons that
			// the following lines use.
			InitializeComponent();
			
			m_plugIn = plugIn;
			m_parameters = parameters;

			// Add the control paramaters after the form design
			m_layoutControls.Controls.Add(parameters);
			// Docking to the top of the auto-sizing single-column panel lets that row grow to the
			// control's height.
			parameters.Dock = DockStyle.Top;

			// The title comes from the plug-in and replaces the designer's placeholder text.
			Text = m_plugIn.Name;

			Load += new EventHandler(FormPlugInModify1D_Load);
			FormClosing += new FormClosingEventHandler(FormPlugInModify1D_FormClosing);

			// These preview requests are handled here because the form owns the parameter control
			// that is drawn alongside the preview.
			m_preview.Print += new PreviewPlugInData1D.PrintHandler(m_preview_Print);
			m_preview.ImageCapture += new PreviewPlugInData1D.ImageCaptureHandler(m_preview_ImageCapture);
		}
 
		public PreviewPlugInData1D Preview
		{
			get
			{
				return m_preview;
			}
		}

		public void SetPreviewButtonVisibility(bool visible)
		{
			m_btnPreview.Visible = visible;
		}

		public void SetResetButtonVisibility(bool visible)
		{
			m_btnReset.Visible = visible;
		}

		public void RenamePreviewButton(string previewButtonLabel)
		{
			m_btnPreview.Text = previewButtonLabel;
		}

		public void RenameResetButton(string resetButtonLabel)
		{
			m_btnReset.Text = resetButtonLabel;
		}

		private void FormPlugInModify1D_Load(object sender, EventArgs e)
		{
			// Uses the same key as RegistrySaveState in FormClosing.
			RegistryRestoreState(m_plugIn.GetType().Name);
		}

		private void FormPlugInModify1D_FormClosing(object sender, FormClosingEventArgs e)
		{
			RegistrySaveState(m_plugIn.GetType().Name);
		}

		/// <summary>
		/// Shows the plug-in's current Input and drops any previous outputs. Afterwards only the
		/// show-modified button is enabled, so the two show buttons act as a toggle.
		/// </summary>
		public void LoadInputPlots()
		{
			m_preview.Input = m_plugIn.Input;
			m_preview.ClearOutputList();
			m_preview.LoadInputPlots();
			m_btnPreview.Enabled = true;
			m_btnReset.Enabled = false;
		}

		/// <summary>
		/// Reverse of LoadInputPlots: it shows the plug-in's current Output without clearing the
		/// input plots, and enables only the show-original button.
		/// </summary>
		public void LoadOutputPlots()
		{
			m_preview.Output = m_plugIn.Output;
			m_preview.LoadOutputPlots();
			m_btnPreview.Enabled = false;
			m_btnReset.Enabled = true;
		}
		
		/// <summary>
		/// A subscriber replaces the default behaviour; with no subscriber the form loads the
		/// output plots itself.
		/// </summary>
		private void m_btnPreview_Click(object sender, EventArgs e)
		{
			if (NotifyPreviewClick != null)
				NotifyPreviewClick(sender, e);
			else
				LoadOutputPlots();
		}

		private void m_btnReset_Click(object sender, EventArgs e)
		{
			if (NotifyResetClick != null)
				NotifyResetClick(sender, e);
			else
				LoadInputPlots();
		}

		/// <summary>
		/// Setting DialogResult before Close makes ShowDialog return OK to the plug-in, which then
		/// recomputes its output.
		/// </summary>
		private void m_btnAccept_Click(object sender, EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void m_btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Prints one landscape page. The PrintPage handler is attached only after the user
		/// confirms, and any failure is shown in a message box instead of being thrown.
		/// </summary>
		private void m_preview_Print()
		{
			try
			{
				PrintDialog dialogPrint = new PrintDialog();

				dialogPrint.UseEXDialog = true;
				dialogPrint.Document = new PrintDocument();
				dialogPrint.Document.DefaultPageSettings.Landscape = true;

				if (dialogPrint.ShowDialog(this) == DialogResult.OK)
				{
					dialogPrint.Document.PrintPage += new PrintPageEventHandler(Document_PrintPage);
					dialogPrint.Document.Print();
				}
			}
			catch (Exception ex)
			{
				Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage("Unable to print document.\n\n" + ex.Message, "Print Error");
			}
		}

		/// <summary>
		/// Scales the preview and the parameters by one common ratio so both fit inside the margins
		/// with their aspect kept. Example: with margins of 1000x700, a 900x500 preview and 900x80
		/// parameters, ratioX is 1000/900 ≈ 1.11 and ratioY is 700/590 ≈ 1.19, so 1.11 is used and
		/// the parameter image starts at 510 × 1.11 ≈ 567.
		/// </summary>
		private void Document_PrintPage(object sender, PrintPageEventArgs e)
		{
			Rectangle marginBounds = e.MarginBounds;
			Bitmap b = new Bitmap(marginBounds.Width, marginBounds.Height);
			Graphics g = Graphics.FromImage(b);
			SolidBrush br = new SolidBrush(Color.White);
			// The white fill makes areas that neither image covers print as background instead of
			// as the new bitmap's transparent pixels.
			g.FillRectangle(br, new Rectangle(0, 0, b.Width, b.Height));
			Bitmap bPreview = m_preview.ExportToImage();
			Bitmap bParam = m_parameters.ExportToImage();
			float ratioX = (float)marginBounds.Width / (float)bPreview.Width;
			float ratioY = (float)marginBounds.Height / (float)(bPreview.Height + bParam.Height + 10);
			float ratio = Math.Min(ratioX, ratioY);

			g.DrawImage(bPreview, 0, 0, bPreview.Width * ratio, bPreview.Height * ratio);
			g.DrawImage(bParam, 0, (bPreview.Height + 10) * ratio, bParam.Width * ratio, bParam.Height * ratio);
			g.Save();
			e.Graphics.DrawImage(b, marginBounds.Left, marginBounds.Top);

			// The whole layout fits on this single page.
			e.HasMorePages = false;
		}

		/// <summary>
		/// Saves the same stacked layout at screen size without scaling. The format comes from the
		/// typed file extension, not from the chosen filter entry.
		/// </summary>
		private void m_preview_ImageCapture()
		{
			try
			{
				SaveFileDialog saveImage = new SaveFileDialog();

				saveImage.Filter = "JPEG|*.jpg|BMP|*.bmp|GIF|*.gif|TIFF|*.tif|PNG|*.png";

				if (saveImage.ShowDialog(this) == DialogResult.OK)
				{
					Bitmap b = new Bitmap(m_preview.Width, m_preview.Height + m_parameters.Height + 10);
					Graphics g = Graphics.FromImage(b);
					SolidBrush br = new SolidBrush(Color.White);
					g.FillRectangle(br, new Rectangle(0, 0, b.Width, b.Height));
					g.DrawImage(m_preview.ExportToImage(), 0, 0);
					g.DrawImage(m_parameters.ExportToImage(), 0, m_preview.Height + 10);
					g.Save();

					// The extension is lower-cased and stripped of its dot, so "Plot.PNG" matches
					// "png". An extension outside the listed ones writes no file.
					string extension = System.IO.Path.GetExtension(saveImage.FileName).TrimStart('.').ToLowerInvariant();

					if (extension == "jpg" || extension == "jpeg")
						b.Save(saveImage.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
					else if (extension == "bmp")
						b.Save(saveImage.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
					else if (extension == "gif")
						b.Save(saveImage.FileName, System.Drawing.Imaging.ImageFormat.Gif);
					else if (extension == "tif" || extension == "tiff")
						b.Save(saveImage.FileName, System.Drawing.Imaging.ImageFormat.Tiff);
					else if (extension == "png")
						b.Save(saveImage.FileName, System.Drawing.Imaging.ImageFormat.Png);
				}
			}
			catch (Exception ex)
			{
				Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage("Unable to export document.\n\n" + ex.Message, "Print Error");
			}
		}

		/// <summary>
		/// Returns the first installed encoder whose MIME type matches exactly, or null when none
		/// does.
		/// </summary>
		private static System.Drawing.Imaging.ImageCodecInfo GetImageEncoderInfo(string mimeType)
		{
			System.Drawing.Imaging.ImageCodecInfo[] encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
			for (int i = 0; i < encoders.Length; i++)
			{
				if (encoders[i].MimeType == mimeType)
				{
					return encoders[i];
				}
			}
			return null;
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer components container is released only on explicit disposal; the base
			// call handles the rest.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlugInModify1D));
			this.m_btnPreview = new System.Windows.Forms.Button();
			this.m_btnReset = new System.Windows.Forms.Button();
			this.m_btnAccept = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.m_layoutMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_layoutButtons = new System.Windows.Forms.TableLayoutPanel();
			this.m_preview = new Lorvovia.PlugIns.Analysis.PreviewPlugInData1D();
			this.m_layoutControls = new System.Windows.Forms.TableLayoutPanel();
			this.m_layoutMain.SuspendLayout();
			this.m_layoutButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_btnPreview
			// 
			this.m_btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnPreview.Enabled = false;
			this.m_btnPreview.Location = new System.Drawing.Point(492, 3);
			this.m_btnPreview.Name = "m_btnPreview";
			this.m_btnPreview.Size = new System.Drawing.Size(106, 23);
			this.m_btnPreview.TabIndex = 5;
			this.m_btnPreview.Text = "Show modified";
			this.m_btnPreview.UseVisualStyleBackColor = true;
			this.m_btnPreview.Click += new System.EventHandler(this.m_btnPreview_Click);
			// 
			// m_btnReset
			// 
			this.m_btnReset.Location = new System.Drawing.Point(604, 3);
			this.m_btnReset.Name = "m_btnReset";
			this.m_btnReset.Size = new System.Drawing.Size(106, 23);
			this.m_btnReset.TabIndex = 1;
			this.m_btnReset.Text = "Show original";
			this.m_btnReset.UseVisualStyleBackColor = true;
			this.m_btnReset.Click += new System.EventHandler(this.m_btnReset_Click);
			// 
			// m_btnAccept
			// 
			this.m_btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_btnAccept.Location = new System.Drawing.Point(745, 3);
			this.m_btnAccept.Name = "m_btnAccept";
			this.m_btnAccept.Size = new System.Drawing.Size(75, 23);
			this.m_btnAccept.TabIndex = 0;
			this.m_btnAccept.Text = "Accept";
			this.m_btnAccept.UseVisualStyleBackColor = true;
			this.m_btnAccept.Click += new System.EventHandler(this.m_btnAccept_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(826, 3);
			this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 2;
			this.m_btnCancel.Text = "Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = true;
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// m_layoutMain
			// 
			this.m_layoutMain.ColumnCount = 1;
			this.m_layoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_layoutMain.Controls.Add(this.m_layoutButtons, 0, 2);
			this.m_layoutMain.Controls.Add(this.m_preview, 0, 0);
			this.m_layoutMain.Controls.Add(this.m_layoutControls, 0, 1);
			this.m_layoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_layoutMain.Location = new System.Drawing.Point(0, 0);
			this.m_layoutMain.Margin = new System.Windows.Forms.Padding(0);
			this.m_layoutMain.Name = "m_layoutMain";
			this.m_layoutMain.RowCount = 3;
			this.m_layoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_layoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_layoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_layoutMain.Size = new System.Drawing.Size(914, 539);
			this.m_layoutMain.TabIndex = 6;
			// 
			// m_layoutButtons
			// 
			this.m_layoutButtons.AutoSize = true;
			this.m_layoutButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_layoutButtons.ColumnCount = 4;
			this.m_layoutButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_layoutButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_layoutButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_layoutButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_layoutButtons.Controls.Add(this.m_btnCancel, 3, 0);
			this.m_layoutButtons.Controls.Add(this.m_btnAccept, 2, 0);
			this.m_layoutButtons.Controls.Add(this.m_btnReset, 1, 0);
			this.m_layoutButtons.Controls.Add(this.m_btnPreview, 0, 0);
			this.m_layoutButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_layoutButtons.Location = new System.Drawing.Point(6, 504);
			this.m_layoutButtons.Margin = new System.Windows.Forms.Padding(6, 3, 6, 6);
			this.m_layoutButtons.Name = "m_layoutButtons";
			this.m_layoutButtons.RowCount = 1;
			this.m_layoutButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_layoutButtons.Size = new System.Drawing.Size(902, 29);
			this.m_layoutButtons.TabIndex = 7;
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
			this.m_preview.Size = new System.Drawing.Size(908, 489);
			this.m_preview.TabIndex = 0;
			this.m_preview.XAxisInverted = false;
			// 
			// m_layoutControls
			// 
			this.m_layoutControls.AutoSize = true;
			this.m_layoutControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_layoutControls.ColumnCount = 1;
			this.m_layoutControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_layoutControls.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_layoutControls.Location = new System.Drawing.Point(3, 498);
			this.m_layoutControls.Name = "m_layoutControls";
			this.m_layoutControls.RowCount = 1;
			this.m_layoutControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_layoutControls.Size = new System.Drawing.Size(908, 1);
			this.m_layoutControls.TabIndex = 8;
			// 
			// FormPlugInModify1D
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(914, 539);
			this.Controls.Add(this.m_layoutMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormPlugInModify1D";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PlugIn Modify 1D";
			this.m_layoutMain.ResumeLayout(false);
			this.m_layoutMain.PerformLayout();
			this.m_layoutButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
