/*
 * A preview window for a plug-in's 2D data, which it plots as height maps in a plot control. The
 * toolbar sets the cursor mode, resets zoom and pan, prints, and exports to an image or to
 * delimited text. The constructor restores saved window state under the plug-in's type name,
 * builds the controls and docks the plug-in's own view if there is one; closing saves the state
 * under the same key. Printing and image export both render through ExportToImage. CSV export
 * reads whatever height maps AddHeightMaps last loaded into the plot.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using System.ComponentModel;

using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.Plot;
using Lorvovia.Plot2D;

namespace Lorvovia.PlugIns.Analysis2D
{
    public class FormPlugInPreview2D : PlugInForm
    {

        /// <summary>
        /// Creates the height map objects that AddHeightMaps fills and hands to the plot.
        /// </summary>
        private Lorvovia.Plot2D.PlotFactory2D m_plotFactory = new Lorvovia.Plot2D.PlotFactory2D();
        
        private PlugInView2D m_plugIn;
        /// <summary>
        /// When true, AddHeightMaps reads the plug-in's Input instead of its Output.
        /// </summary>
        private bool m_showOriginal;
        private System.ComponentModel.IContainer components;
        private ToolStrip m_toolStrip;
        private ToolStripButton m_tsBtnPoint;
        private ToolStripButton m_tsBtnPan;
        private ToolStripButton m_tsBtnZoom;
        private ToolStripButton m_tsBtnResetZoomPan;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton m_tsBtnPrint;
        private ToolStripButton m_tsBtnExportImage;
        private System.Windows.Forms.Button vestigial;
        private ToolStripButton m_tsBtnRuler;
        private PlotImageMap2D m_map;
        private TableLayoutPanel tableLayoutPanel1;
        public TableLayoutPanel layoutPanelParameters;
        public TableLayoutPanel layoutPanelButtons;
        public Button m_btnOK;
        private TableLayoutPanel layoutPanelLarge;
        private GroupBox groupBox1;
        private ToolStripButton m_tsBtnExportCSV;

        public FormPlugInPreview2D(PlugInView2D plugIn)
        {
            m_plugIn = plugIn;

            // The key is the plug-in's type name, the same one FormPlugInPreview2D_FormClosing
            // uses, so each plug-in type keeps its own saved state.
            RegistryRestoreState(m_plugIn.GetType().Name);
            
            InitializeComponent();

            // A plug-in with no view leaves layoutPanelLarge hidden, so its auto-sized row takes
            // no space under the plot.
            Control settings = plugIn.View;
            if (settings != null)
            {
                // Add it to this settings form
                layoutPanelLarge.Controls.Add(settings);
                settings.Dock = DockStyle.Bottom;
                layoutPanelLarge.Visible = true;
            }
            else
            {
                layoutPanelLarge.Visible = false;
            }

            // This must come after InitializeComponent, which sets Text to the form's own name.
            Text = plugIn.Name;

            this.Load += new System.EventHandler(FormPlugInPreview2D_Load);
            this.Resize += new System.EventHandler(this.FormPlugInPreview2D_Resize);
            FormClosing += new FormClosingEventHandler(FormPlugInPreview2D_FormClosing);


        }

        private void FormPlugInPreview2D_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            RegistrySaveState(m_plugIn.GetType().Name);
        }
        // Form load event handler
        private void FormPlugInPreview2D_Load(object sender, EventArgs e)
        {
        }


        // Form resize event handler
        private void FormPlugInPreview2D_Resize(object sender, EventArgs e)
        {
        }

        // Gets the map
        public Lorvovia.Plot2D.PlotImageMap2D Map
        {
            get
            {
                return m_map;
            }
        }

        // Adds the height map 
        public void AddHeightMaps()
        {
            // Clearing first means repeated calls replace the plotted maps rather than adding to
            // them.
            m_map.ClearHeightMaps();

            foreach (PlugInData pdata in m_showOriginal ? m_plugIn.Input : m_plugIn.Output)
            {
                // Data sets that are not PlugInData2D are skipped without notice.
                if (pdata is PlugInData2D)
                {
                    PlugInData2D data = (PlugInData2D)pdata;

                    // The data's double-precision grid size, resolution and origin are narrowed to
                    // float for the plot.
                    Lorvovia.Plot.PlotObjectHeightMap map = m_plotFactory.CreateHeightMap(data.Columns, data.Rows, 
                       (float)data.ResolutionX, (float)data.ResolutionY, (float)data.MinX, (float)data.MinY);

                    map.DataType = data.DataType;
                    map.Units = DataUnit.GetMetric(data.MetricZ);
                    map.UnitPrefix = DataUnit.GetPrefix(data.MetricZ);

                    int numCol = data.Columns;
                    int numRow = data.Rows;

                    for (int col = 0; col < numCol; col++)
                    {
                        for (int row = 0; row < numRow; row++)
                        {
                            // The source is indexed [column][row] but the map buffer is row-major:
                            // with 3 columns, column 2 of row 1 lands at 1*3+2 = 5.
                            map.Data[(row * numCol) + col] = (float)data.Data[col][row];
                        }
                    }

                    m_map.HeightMaps.Add(map);
                }

            }
        }

        private void m_btnShowModified_Click(object sender, EventArgs e)
        {
        }

        private void m_btnShowOriginal_Click(object sender, EventArgs e)
        {

        }

        private void m_btnAccept_Click(object sender, EventArgs e)
        {
            // The button's designer DialogResult is Cancel, but Button applies that before raising
            // Click, so this assignment wins and the caller sees OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #region Toolstrip Controls
        private void DoSelectToolstripButton(object selected)
        {
            // Acts like a radio group over the four cursor tools: only the button passed in stays
            // checked. Reset and print are not part of the group.
            ProcessButtonState(m_tsBtnPoint, selected);
            ProcessButtonState(m_tsBtnRuler, selected);
            ProcessButtonState(m_tsBtnPan, selected);
            ProcessButtonState(m_tsBtnZoom, selected);
        }

        private void ProcessButtonState(ToolStripButton button, Object selected)
        {
            // Compares references, so passing anything other than one of the four buttons unchecks
            // all of them.
            button.Checked = (button == selected);
        }
        private void m_tsBtnPoint_Click(object sender, EventArgs e)
        {
            this.m_map.CursorType = PlotCursorType.Pointer;
            DoSelectToolstripButton(m_tsBtnPoint);
        }

        private void m_tsBtnRuler_Click(object sender, EventArgs e)
        {
            m_map.CursorType = PlotCursorType.Ruler;
            DoSelectToolstripButton(m_tsBtnRuler);
        }

        private void m_tsBtnPan_Click(object sender, EventArgs e)
        {
            m_map.CursorType = PlotCursorType.Pan;
            DoSelectToolstripButton(m_tsBtnPan);
        }

        private void m_tsBtnZoom_Click(object sender, EventArgs e)
        {
            m_map.CursorType = PlotCursorType.ZoomIn;
            DoSelectToolstripButton(m_tsBtnZoom);
        }

        private void m_tsBtnResetZoomPan_Click(object sender, EventArgs e)
        {
            m_map.ResetZoomPan();
        }

        private void m_tsBtnExportImage_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Filter = "PNG|*.png|BMP|*.bmp|JPEG|*.jpg|GIF|*.gif|TIFF|*.tif";
                saveDialog.FilterIndex = 0;
                saveDialog.RestoreDirectory = true;
                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    // The image is rendered at the plot control's current on-screen size.
                    System.Drawing.Image img = ExportToImage(null);
                    // The format comes from the typed extension, not the chosen filter; an
                    // extension not listed below saves nothing and raises no error.
                    string ext = System.IO.Path.GetExtension(saveDialog.FileName).TrimStart('.').ToLowerInvariant();
                    if (ext == "jpg" || ext == "jpeg") img.Save(saveDialog.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                    else if (ext == "bmp") img.Save(saveDialog.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                    else if (ext == "gif") img.Save(saveDialog.FileName, System.Drawing.Imaging.ImageFormat.Gif);
                    else if (ext == "tif" || ext == "tiff") img.Save(saveDialog.FileName, System.Drawing.Imaging.ImageFormat.Tiff);
                    else if (ext == "png") img.Save(saveDialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
                }
            }
            catch (Exception ex)
            {
                // Any exception, from the dialog, the rendering or the save, is reported with its
                // message.
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(string.Format("Unable to write image file.\n\n{0}", ex.Message), "Error");
            }
        }

        private void m_tsBtnPrint_Click(object sender, System.EventArgs e)
        {
            System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument();
            PrintDialog dialog = new PrintDialog();
            dialog.Document = doc;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                PrintPreviewDialog preview = new PrintPreviewDialog();
                // PrintImage is hooked up only after the print dialog is accepted; the preview
                // dialog calls it to draw each page.
                doc.PrintPage += new PrintPageEventHandler(PrintImage);
                preview.Document = doc;
                preview.ShowDialog();
            }
        }

        private void PrintImage(object o, PrintPageEventArgs e)
        {
            System.Drawing.Rectangle m = e.MarginBounds;
            System.Drawing.Image img = ExportToImage(null);
            // Fits the image inside the margins and keeps its aspect ratio. Example: an 800x400
            // image (f1 = 2) and 600x800 margins (f2 = 0.75) give a 600x300 box at the top-left
            // margin.
            double f1 = (double)img.Width / (double)img.Height;
            double f2 = (double)m.Width / m.Height;
            if (f1 > f2) m.Height = (int)(m.Width / f1);
            else m.Width = (int)(m.Height * f1);
            e.Graphics.DrawImage(img, m);
        }

        private void m_tsBtnExportCSV_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Filter = "Comma Separated Values (*.csv)|*.csv|Tab Separated Values (*.tsv)|*.tsv";
                if (saveDialog.ShowDialog(this) == DialogResult.OK)
                {
                    StreamWriter writer = new StreamWriter(saveDialog.FileName);
                    // The extension is everything after the last dot, lower-cased. The file is
                    // created before the extension is checked, so an unlisted extension leaves an
                    // empty file.
                    string ext = saveDialog.FileName.Substring(saveDialog.FileName.LastIndexOf(".") + 1).ToLower();

                    if (ext == "csv") ExportToCSV(writer, ',');
                    else if (ext == "tsv") ExportToCSV(writer, '\t');

                    writer.Close();
                }
            }
            catch
            {
                // Every exception is caught here and reported with the same fixed text, without
                // its message.
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage("Unable to write to text file.", "Export Error");
            }
        }
        #endregion

        public Image ExportToImage(Image img)
        {
            // With null, a new bitmap the size of the plot control is made; otherwise drawing goes
            // into the given image at that image's size.
            if (img == null)
                img = new Bitmap(m_map.Width, m_map.Height);
            System.Drawing.Rectangle r = new System.Drawing.Rectangle(0, 0, img.Width, img.Height);
            Graphics pic = Graphics.FromImage(img);
            SolidBrush back = new SolidBrush(System.Drawing.Color.White);
            // The white fill shows wherever the plot image leaves pixels uncovered or transparent.
            pic.FillRectangle(back, r);
            int width = img.Width;
            System.Drawing.Image map = m_map.GetImage(width, img.Height, 1.0f);
            pic.DrawImage(map, 0, 0);
            pic.Save();
            return img;
        }

        public void ExportToCSV(TextWriter writer, char separator)
        {
            // Only the first height map is written; with none loaded, nothing is written at all.
            if (m_map.HeightMaps.Count > 0)
            {
                Lorvovia.Plot.PlotObjectHeightMap map = m_map.HeightMaps[0];
                if (map != null)
                {
                    // en-US formatting fixes '.' as the decimal mark, so numbers never contain a
                    // comma that would clash with the CSV separator.
                    CultureInfo ci = CultureInfo.CreateSpecificCulture("en-US");
                    for (int row = 0; row < map.Rows; row++)
                    {
                        // The last column is written after this loop so that rows carry no
                        // trailing separator. Example: a 3-column row comes out as "a,b,c\r\n".
                        for (int col = 0; col < map.Columns - 1; col++)
                        {

                            // The row-major index matches the layout AddHeightMaps writes.
                            int ind = map.Columns * row + col;
                            writer.Write(map.Data[ind].ToString(ci));
                            writer.Write(separator);
                        }
                        int lind = map.Columns * row + map.Columns - 1;
                        writer.Write(map.Data[lind].ToString(ci));
                        writer.Write("\r\n");
                    }
                }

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
        /// Builds a four-row table: toolbar, then the plot taking all spare height, then the
        /// auto-sized row for the plug-in's view, then the row holding the Close button. The plot
        /// starts in Pointer mode, with Z from 0 to 1 and zoom 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlugInPreview2D));
            this.m_toolStrip = new System.Windows.Forms.ToolStrip();
            this.m_tsBtnPoint = new System.Windows.Forms.ToolStripButton();
            this.m_tsBtnRuler = new System.Windows.Forms.ToolStripButton();
            this.m_tsBtnPan = new System.Windows.Forms.ToolStripButton();
            this.m_tsBtnZoom = new System.Windows.Forms.ToolStripButton();
            this.m_tsBtnResetZoomPan = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsBtnPrint = new System.Windows.Forms.ToolStripButton();
            this.m_tsBtnExportImage = new System.Windows.Forms.ToolStripButton();
            this.vestigial = new System.Windows.Forms.Button();
            this.m_map = new Lorvovia.Plot2D.PlotImageMap2D();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.layoutPanelParameters = new System.Windows.Forms.TableLayoutPanel();
            this.layoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.layoutPanelLarge = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_tsBtnExportCSV = new System.Windows.Forms.ToolStripButton();
            this.m_toolStrip.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.layoutPanelParameters.SuspendLayout();
            this.layoutPanelButtons.SuspendLayout();
            this.layoutPanelLarge.SuspendLayout();
            this.SuspendLayout();
            // m_toolStrip
            this.m_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsBtnPoint,
            this.m_tsBtnRuler,
            this.m_tsBtnPan,
            this.m_tsBtnZoom,
            this.m_tsBtnResetZoomPan,
            this.toolStripSeparator3,
            this.m_tsBtnPrint,
            this.m_tsBtnExportImage,
            this.m_tsBtnExportCSV});
            this.m_toolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_toolStrip.Name = "m_toolStrip";
            this.m_toolStrip.Size = new System.Drawing.Size(831, 25);
            this.m_toolStrip.TabIndex = 13;
            this.m_toolStrip.Text = "toolStrip1";
            // m_tsBtnPoint
            this.m_tsBtnPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsBtnPoint.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnPoint.Image")));
            this.m_tsBtnPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsBtnPoint.Name = "m_tsBtnPoint";
            this.m_tsBtnPoint.Size = new System.Drawing.Size(23, 22);
            this.m_tsBtnPoint.Text = "Pointer";
            this.m_tsBtnPoint.Click += new System.EventHandler(this.m_tsBtnPoint_Click);
            // m_tsBtnRuler
            this.m_tsBtnRuler.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsBtnRuler.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnRuler.Image")));
            this.m_tsBtnRuler.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsBtnRuler.Name = "m_tsBtnRuler";
            this.m_tsBtnRuler.Size = new System.Drawing.Size(23, 22);
            this.m_tsBtnRuler.Text = "Ruler Tool";
            this.m_tsBtnRuler.Click += new System.EventHandler(this.m_tsBtnRuler_Click);
            // m_tsBtnPan
            this.m_tsBtnPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsBtnPan.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnPan.Image")));
            this.m_tsBtnPan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsBtnPan.Name = "m_tsBtnPan";
            this.m_tsBtnPan.Size = new System.Drawing.Size(23, 22);
            this.m_tsBtnPan.Text = "Pan";
            this.m_tsBtnPan.Click += new System.EventHandler(this.m_tsBtnPan_Click);
            // m_tsBtnZoom
            this.m_tsBtnZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsBtnZoom.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnZoom.Image")));
            this.m_tsBtnZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsBtnZoom.Name = "m_tsBtnZoom";
            this.m_tsBtnZoom.Size = new System.Drawing.Size(23, 22);
            this.m_tsBtnZoom.Text = "Zoom In";
            this.m_tsBtnZoom.Click += new System.EventHandler(this.m_tsBtnZoom_Click);
            // m_tsBtnResetZoomPan
            this.m_tsBtnResetZoomPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsBtnResetZoomPan.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnResetZoomPan.Image")));
            this.m_tsBtnResetZoomPan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsBtnResetZoomPan.Name = "m_tsBtnResetZoomPan";
            this.m_tsBtnResetZoomPan.Size = new System.Drawing.Size(23, 22);
            this.m_tsBtnResetZoomPan.Text = "Reset Zoom and Pan";
            this.m_tsBtnResetZoomPan.Click += new System.EventHandler(this.m_tsBtnResetZoomPan_Click);
            // toolStripSeparator3
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // m_tsBtnPrint
            this.m_tsBtnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsBtnPrint.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnPrint.Image")));
            this.m_tsBtnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsBtnPrint.Name = "m_tsBtnPrint";
            this.m_tsBtnPrint.Size = new System.Drawing.Size(23, 22);
            this.m_tsBtnPrint.Text = "&Print";
            this.m_tsBtnPrint.Click += new System.EventHandler(this.m_tsBtnPrint_Click);
            // m_tsBtnExportImage
            this.m_tsBtnExportImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsBtnExportImage.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnExportImage.Image")));
            this.m_tsBtnExportImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsBtnExportImage.Name = "m_tsBtnExportImage";
            this.m_tsBtnExportImage.Size = new System.Drawing.Size(23, 22);
            this.m_tsBtnExportImage.Text = "Capture image";
            this.m_tsBtnExportImage.Click += new System.EventHandler(this.m_tsBtnExportImage_Click);
            // vestigial
            this.vestigial.Location = new System.Drawing.Point(0, 0);
            this.vestigial.Name = "vestigial";
            this.vestigial.Size = new System.Drawing.Size(75, 23);
            this.vestigial.TabIndex = 0;
            // m_map
            this.m_map.AxisUseVertexUnits = true;
            this.m_map.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.m_map.CursorType = Lorvovia.Plot.PlotCursorType.Pointer;
            this.m_map.DisplayAbsolutePosition = true;
            this.m_map.DisplayAngle = 0;
            this.m_map.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_map.HasBorder = false;
            this.m_map.HeightMapMode = Lorvovia.Plot2D.HeightMapDisplayMode.Auto;
            this.m_map.InputEnabled = true;
            this.m_map.Location = new System.Drawing.Point(3, 28);
            this.m_map.Name = "m_map";
            this.m_map.PrimaryHeightMapDataType = "";
            this.m_map.Size = new System.Drawing.Size(825, 465);
            this.m_map.TabIndex = 20;
            this.m_map.ZMax = 1F;
            this.m_map.ZMin = 0F;
            this.m_map.ZoomValue = 1F;
            // tableLayoutPanel1
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.m_toolStrip, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_map, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.layoutPanelParameters, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.layoutPanelLarge, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(831, 623);
            this.tableLayoutPanel1.TabIndex = 21;
            // layoutPanelParameters
            this.layoutPanelParameters.AutoSize = true;
            this.layoutPanelParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.layoutPanelParameters.ColumnCount = 2;
            this.layoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelParameters.Controls.Add(this.layoutPanelButtons, 1, 0);
            this.layoutPanelParameters.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.layoutPanelParameters.Location = new System.Drawing.Point(0, 579);
            this.layoutPanelParameters.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.layoutPanelParameters.Name = "layoutPanelParameters";
            this.layoutPanelParameters.RowCount = 1;
            this.layoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanelParameters.Size = new System.Drawing.Size(828, 41);
            this.layoutPanelParameters.TabIndex = 21;
            // layoutPanelButtons
            this.layoutPanelButtons.AutoSize = true;
            this.layoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.layoutPanelButtons.ColumnCount = 4;
            this.layoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelButtons.Controls.Add(this.m_btnOK, 3, 0);
            this.layoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.layoutPanelButtons.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.layoutPanelButtons.Location = new System.Drawing.Point(744, 3);
            this.layoutPanelButtons.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this.layoutPanelButtons.Name = "layoutPanelButtons";
            this.layoutPanelButtons.RowCount = 1;
            this.layoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanelButtons.Size = new System.Drawing.Size(81, 29);
            this.layoutPanelButtons.TabIndex = 16;
            // m_btnOK
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnOK.Location = new System.Drawing.Point(3, 3);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "Close";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnAccept_Click);
            // layoutPanelLarge
            this.layoutPanelLarge.AutoSize = true;
            this.layoutPanelLarge.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.layoutPanelLarge.ColumnCount = 1;
            this.layoutPanelLarge.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelLarge.Controls.Add(this.groupBox1, 0, 0);
            this.layoutPanelLarge.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutPanelLarge.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.layoutPanelLarge.Location = new System.Drawing.Point(3, 499);
            this.layoutPanelLarge.Name = "layoutPanelLarge";
            this.layoutPanelLarge.RowCount = 1;
            this.layoutPanelLarge.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanelLarge.Size = new System.Drawing.Size(825, 77);
            this.layoutPanelLarge.TabIndex = 22;
            // groupBox1
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(83, 71);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Visible = false;
            // m_tsBtnExportCSV
            this.m_tsBtnExportCSV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsBtnExportCSV.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnExportCSV.Image")));
            this.m_tsBtnExportCSV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsBtnExportCSV.Name = "m_tsBtnExportCSV";
            this.m_tsBtnExportCSV.Size = new System.Drawing.Size(23, 22);
            this.m_tsBtnExportCSV.Text = "Export CSV";
            this.m_tsBtnExportCSV.ToolTipText = "Export to CSV";
            this.m_tsBtnExportCSV.Click += new System.EventHandler(this.m_tsBtnExportCSV_Click);
            // FormPlugInPreview2D
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(831, 623);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FormPlugInPreview2D";
            this.Text = "FormPlugInPreview2D";
            this.m_toolStrip.ResumeLayout(false);
            this.m_toolStrip.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.layoutPanelParameters.ResumeLayout(false);
            this.layoutPanelParameters.PerformLayout();
            this.layoutPanelButtons.ResumeLayout(false);
            this.layoutPanelLarge.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
