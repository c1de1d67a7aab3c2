/*
 * Shows a modal window that builds a histogram and summary statistics from the first input's 2D
 * data, next to a height-map view of the same data. ShowDialog wraps every input as masked data,
 * builds the form, copies the grid into a height map, hooks events before showing the window and
 * unhooks most of them after it closes. Rectangles drawn on the height map add to or remove from
 * the mask. After each change the bin count is reapplied and the statistics labels are rebuilt.
 * The bin count lives in m_iBins, which the parameter control, the form's Load handler and the
 * mask handlers all share. The export, print and CSV handlers render or write the histogram as it
 * currently stands.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.Metric;
using System.Drawing;
using System.IO;
using Lorvovia.PlugIns.Analysis;
namespace Lorvovia.PlugIns.Analysis2D
{
    public class PlugInHistogram :PlugIn, IResetZoomPan
    {
        /// <summary>
        /// Number of histogram bins. It starts at 200, is copied into the parameter control on form
        /// Load and is replaced whenever the parameters are updated.
        /// </summary>
        private int m_iBins = 200;
        /// <summary>
        /// Taken from the form in ShowDialog, so it stays null until then; ResetZoomPan checks for
        /// that.
        /// </summary>
        private Lorvovia.PlugIns.Analysis2D.ControlHeightMapView m_hMapView;
        ControlHistogramParameters m_paramControl = new ControlHistogramParameters();
        ControlDataHistogram m_dathistHistogram = new ControlDataHistogram();
        PlotFactory2D m_plotFactory = new PlotFactory2D();
        FormHistogram m_plugInForm;
        System.Windows.Forms.Button m_btnSaveImage = new System.Windows.Forms.Button();
        /// <summary>
        /// Built over the first masked input in ShowDialog and refreshed through Update in
        /// UpdateStatistics after each mask change.
        /// </summary>
        private Statistics2D m_stats;

        #region Properties
        /// <summary>
        ///     Name of the plugin
        /// </summary>
        public override string Name
        {
            get
            {
                return "Histogram Generator";
            }
        }
        public override string Description
        {
            get
            {
                return "Generate histograms of data";
            }
        }

        public override Version Version
        {
            get
            {
                Version version;
                version.major = 1;
                version.minor = 0;
                version.build = 0;
                return version;
            }
        }
        /// <summary>
        /// The parameter control doubles as the plug-in's view and is also placed in the form's
        /// parameter panel by ShowDialog.
        /// </summary>
        public override PlugInControl View
        {
            get
            {
                return m_paramControl;
            }
        }
        #endregion
        /// <summary>
        /// Does nothing: all work happens inside the modal window driven by ShowDialog.
        /// </summary>
        public override void Do()
        {
        }

        public override void Show(System.Windows.Forms.IWin32Window owner)
        {
            throw new NotImplementedException();
        }

        public override DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner)
        {

            // Each input is replaced by a masked wrapper so rectangle selections can include or
            // exclude points; the cast throws if an input is not 2D data.
            for (int i = 0; i < Input.Count; i++)
                Input[i] = new PlugInData2DMasked((PlugInData2D)Input[i]);

            m_stats = new Statistics2D((PlugInData2DMasked)Input[0]);

            m_plugInForm = new FormHistogram(this);
            m_btnSaveImage.Text = "Save Image";
            m_btnSaveImage.UseVisualStyleBackColor = true;

            GroupBox grpHisto = new GroupBox();
            grpHisto.Text = "Histogram";
            grpHisto.Controls.Add(this.m_dathistHistogram);
            this.m_dathistHistogram.Dock = DockStyle.Fill;

            // All column styles of the main layout get an equal 33 percent share before the
            // histogram group is placed in the first cell.
            foreach (ColumnStyle c in m_plugInForm.layoutPanel.ColumnStyles)
            {
                c.SizeType = SizeType.Percent;
                c.Width = 33.0F;
            }

            m_plugInForm.layoutPanel.Controls.Add(grpHisto, 0, 0);
            grpHisto.Dock = DockStyle.Fill;
            grpHisto.AutoSize = true;

            m_plugInForm.layoutPanelParameters.Controls.Add(m_paramControl, 0, 0);
            m_paramControl.Dock = DockStyle.Fill;

            m_plugInForm.layoutPanelButtons.Controls.Add(m_btnSaveImage);

            // The histogram's units come from parsing a one-unit value built from the Z metric
            // text, so axis and statistics formatting use the data's vertical units.
            m_dathistHistogram.Units = new DataValue("1 " + ((PlugInData2D)Input[0]).MetricZ).Units;
            this.m_dathistHistogram.setData((PlugInData2DMasked)(Input[0]));
            this.m_hMapView = m_plugInForm.m_hMapView;


            // create a plugin height map to display the data
            PlugInData2D hMapData = (PlugInData2D)(Input[0]);
            // The height map is sized and positioned from the data's grid size, resolution and
            // minimum X/Y, converted to float for the plot library.
            PlotObjectHeightMap hMap = m_plotFactory.CreateHeightMap(hMapData.Columns,
                                                     hMapData.Rows,
                                                     (float)(hMapData.ResolutionX),
                                                     (float)(hMapData.ResolutionY),
                                                     (float)(hMapData.MinX),
                                                     (float)(hMapData.MinY));
            hMap.TargetsEnabled = false;
            hMap.DataType = hMapData.DataType;
            hMap.Units = Metric.DataUnit.GetMetric(hMapData.MetricZ);
            hMap.UnitPrefix = Metric.DataUnit.GetPrefix(hMapData.MetricZ);
            // The source grid is indexed [column][row], while the height map's buffer is flat and
            // row-major: with 4 columns, row 2 column 1 goes to index 2*4+1 = 9.
            for (int row = 0; row < hMap.Rows; row++)
            {
                for (int col = 0; col < hMap.Columns; col++)
                {
                    hMap.Data[row * hMap.Columns + col] = (float)hMapData.Data[col][row];
                }
            }
            this.m_hMapView.ClearHeightMaps();
            this.m_hMapView.AddHeightMap(hMap);

            // Handlers are attached just before the modal call. The unsubscriptions after it use
            // new delegates, which still match these because delegates compare equal by target and
            // method.
            m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);
            m_btnSaveImage.Click += new EventHandler(m_btnSaveImage_Click);
            m_hMapView.RectangleSelected += new RectangleSelectedHandler(m_hMapView_RectangleSelected);
            m_hMapView.RectanglesDeselected += new RectanglesDeselectedHandler(m_hMapView_RectanglesDeselected);
            m_plugInForm.Load += new EventHandler(m_plugInForm_Load);
            m_plugInForm.OnExportImageClicked += new EventHandler(m_plugInForm_OnExportImageClicked);
            m_plugInForm.OnPrintClicked += new EventHandler(m_plugInForm_OnPrintClicked);
            m_plugInForm.OnExportCSVClicked += new EventHandler(m_plugInForm_OnExportCSVClicked);
            m_plugInForm.OnCursorClicked += new EventHandler(m_plugInForm_OnCursorClicked);
            m_plugInForm.OnZoomClicked += new EventHandler(m_plugInForm_OnZoomClicked);
            m_plugInForm.OnPointerClicked += new EventHandler(m_plugInForm_OnPointerClicked);

            // Blocks until the user closes the window; the Load handler finishes setup once the
            // form appears.
            m_plugInForm.ShowDialog(owner);


            m_plugInForm.Load -= new EventHandler(m_plugInForm_Load);
            m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);
            m_hMapView.RectangleSelected -= new RectangleSelectedHandler(m_hMapView_RectangleSelected);
            m_hMapView.RectanglesDeselected -= new RectanglesDeselectedHandler(m_hMapView_RectanglesDeselected);
            m_plugInForm.OnExportImageClicked -= new EventHandler(m_plugInForm_OnExportImageClicked);
            m_plugInForm.OnPrintClicked -= new EventHandler(m_plugInForm_OnPrintClicked);
            m_plugInForm.OnExportCSVClicked -= new EventHandler(m_plugInForm_OnExportCSVClicked);
            m_plugInForm.OnCursorClicked -= new EventHandler(m_plugInForm_OnCursorClicked);
            m_plugInForm.OnZoomClicked -= new EventHandler(m_plugInForm_OnZoomClicked);
            m_plugInForm.OnPointerClicked -= new EventHandler(m_plugInForm_OnPointerClicked);

            // The form's own result is not passed on; callers always receive Cancel.
            return DialogResult.Cancel;
        }

        public override bool CanDoMultipleTypes
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Print-page handler: renders the same bitmap as the image export and scales it into the
        /// page margins, keeping its aspect ratio.
        /// </summary>
        private void PrintImage(object o, System.Drawing.Printing.PrintPageEventArgs e)
        {
            System.Drawing.Rectangle m = e.MarginBounds;

            System.Drawing.Bitmap b = ExportToBitmap();

            double percent = (1.0 * b.Width) / b.Height;
            double percentB = (1.0 * m.Width) / m.Height;


            // The side that would overflow is kept and the other is shrunk. A 800x400 bitmap
            // (ratio 2) in 600x800 margins (0.75) keeps width 600 and gets height 300, drawn from
            // the margin's top-left.
            if (percent > percentB)
            {
                m.Height = (int)(m.Width / percent);
            }
            else
            {
                m.Width = (int)(m.Height * percent);
            }

            e.Graphics.DrawImage(b, m);
        }

        private void ExportToCSV(TextWriter writer, char separator)
        {

            m_dathistHistogram.ExportToCSV(writer, separator);
        }

        /// <summary>
        /// Composes the histogram above the statistics group into one 24-bit image, as wide as the
        /// wider of the two and as tall as both together.
        /// </summary>
        Bitmap ExportToBitmap()
        {

            int width = m_dathistHistogram.Width;
            int height = m_dathistHistogram.Height;

            int widthB = m_plugInForm.m_grpStats.Width;
            int heightB = m_plugInForm.m_grpStats.Height;

            int imageWidth = System.Math.Max(widthB, width);
            int imageHeight = heightB + height;

            Bitmap image = new Bitmap(imageWidth, imageHeight,  System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            SolidBrush sb = new SolidBrush(Color.White);

            Graphics g = Graphics.FromImage(image);
            // Filling white first gives a white background wherever neither control draws, such as
            // beside the narrower part.
            g.FillRectangle(sb, new Rectangle(0, 0, image.Width, image.Height));

            
            m_dathistHistogram.DrawToBitmap(image, new Rectangle(new Point(0, 0), m_dathistHistogram.Size));

            // Controls are drawn from last to first, so those earlier in the collection, which
            // WinForms places in front, are painted last and end up on top. Each is shifted 50
            // pixels right and placed below the histogram.
            for (int i = m_plugInForm.m_grpStats.Controls.Count - 1; i >= 0; i--)
            {
                Control c = m_plugInForm.m_grpStats.Controls[i];
                c.DrawToBitmap(image, new Rectangle(new Point(50 + c.Location.X, c.Location.Y + height), c.Size));   // Stats

            }

            return image;
        }

        /// <summary>
        /// Refreshes the statistics and rebuilds the name/value labels in the form's statistics
        /// group; the old labels are cleared first so repeated calls don't stack them.
        /// </summary>
        private void UpdateStatistics()
        {
            m_stats.Update();
            // create stats for this plot

            m_plugInForm.m_grpStats.Controls.Clear();

            Dictionary<string, double> stats = m_stats.GetStatistics();

            int count = 0;
            foreach (string name in stats.Keys)
            {
                Label label = new Label();
                Label valueLabel = new Label();
                label.Text = name;
                label.Location = new Point(7 + (count / 3) * 130, ((count) % 3 + 1) * 22 + 3);
                label.Width = 37;

                valueLabel.Text = this.FormatStatistic(stats[name], name);
                // The value label shares the name label's position but is wider and right-aligned,
                // so the name shows at the left and the value at the right of the same slot.
                valueLabel.Location = new Point(7 + (count / 3) * 130, ((count) % 3 + 1) * 22 + 3);
                valueLabel.Width = 110;
                valueLabel.TextAlign = ContentAlignment.TopRight;

                m_plugInForm.m_grpStats.Controls.Add(label);
                m_plugInForm.m_grpStats.Controls.Add(valueLabel);

                count++;

            }

        }

        /// <summary>
        /// Chooses formatting by the lowercased statistic name. Height-like values get units, the
        /// two shape statistics are rounded to three decimals, and anything else gets fixed eight
        /// decimals.
        /// </summary>
        private string FormatStatistic(double val, string name)
        {
            name = name.ToLower();
            
            if ("rms" == name || "rmax" == name || "sd" == name || "ra" == name || "mean" == name)
            {
                return this.FormatVertStat(val, m_dathistHistogram.Units);
            }

            if ("rsk" == name || "rku" == name)
            {
                // Rounds half away from zero to three decimals: -1.23456 gives |x|*1000+0.5 =
                // 1235.06, floor 1235, so -1.235.
                val = (val < 0 ? -1 : 1) * System.Math.Floor(0.5 + System.Math.Abs(val) * 1000) / 1000;
                return val.ToString();
            }

            return string.Format("{0:0.00000000} :)", val);
        }

        /// <summary>
        /// Formats a value carrying vertical units. Length values get two-decimal rounding in the
        /// units' own prefix; other metrics get a five-significant-digit scientific string.
        /// </summary>
        private string FormatVertStat(double val, DataUnit units)
        {

            Lorvovia.Metric.Metric metric = units.Metric;

            if (metric == Lorvovia.Metric.Metric.LENGTH)
            {

                // The value is converted between the nano prefix and the units' prefix, rounded
                // half away from zero to two decimals (12.345 becomes 12.35), then converted back
                // before printing with the units.
                double a = DataValue.Convert(val, Prefix.NANO, units.Prefix);
                a = (a < 0 ? -1 : 1) * System.Math.Floor(0.5 + System.Math.Abs(a) * 100) / 100;
                return string.Format("{0} {1}", DataValue.Convert(a, units.Prefix, Prefix.NANO), units);
            }
            return (new DataValue(string.Format("{0} {1}", val, units.ToString())) { SignificantDigits = 5 }.ScientificString);
        }

        #region IResetZoomPan Members

        /// <summary>
        /// Both fields are null-checked because the height map view is only assigned in ShowDialog.
        /// </summary>
        void IResetZoomPan.ResetZoomPan()
        {
            if (this.m_dathistHistogram != null)
            {
                this.m_dathistHistogram.ResetZoomPan();
            }
            if (this.m_hMapView != null)
            {
                this.m_hMapView.ResetZoomPan();
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs when the form is first shown. Statistics are filled, the stored bin count is pushed
        /// into the parameter control, and the update handler is called directly so the histogram
        /// gets its bins and X range before any user input.
        /// </summary>
        void m_plugInForm_Load(object sender, EventArgs e)
        {
            UpdateStatistics();

            m_paramControl.m_iBinCount = m_iBins;
            m_paramControl_UpdateParameters(m_paramControl);



            PlugInData2D data = (PlugInData2D)Input[0];
            // The height map's colour setup follows the data's defaults: UpdateColors runs after
            // range, contrast and offset are set, and UpdateColorRange runs after the palette is
            // loaded.
            this.m_hMapView.ZRange = data.DefaultZRange;
            this.m_hMapView.ZRangeIsUnsigned = data.ZRangeIsUnsigned;
            this.m_hMapView.Contrast = data.DefaultContrast;
            this.m_hMapView.Offset = data.DefaultOffset;
            this.m_hMapView.UpdateColors();
            this.m_hMapView.CursorType = PlotCursorType.RECTANGLE;
            this.m_hMapView.LoadPalette(data.DefaultPalette);
            this.m_hMapView.UpdateColorRange();
            
            // Only rectangle selection is offered and selected, matching the rectangle handlers
            // wired in ShowDialog.
            this.m_plugInForm.CanSelectRect = true;
            this.m_plugInForm.CanSelectLine = false;
            this.m_plugInForm.SelectTool(PlotCursorType.RECTANGLE);
        }

        /// <summary>
        /// A drawn rectangle is added to the first input's mask only; the bin count is reapplied
        /// and statistics recomputed so both reflect the changed mask.
        /// </summary>
        void m_hMapView_RectangleSelected(System.Drawing.PointF topLeft, System.Drawing.PointF botRight)
        {

            ((PlugInData2DMasked)Input[0]).AddRect(topLeft, botRight);
            this.m_dathistHistogram.setNumBins(m_iBins);
            this.UpdateStatistics();
            return;
        }

        /// <summary>
        /// Removes every deselected box from each masked input's mask; the histogram and statistics
        /// are refreshed once per masked input, after all its boxes are removed.
        /// </summary>
        void m_hMapView_RectanglesDeselected(List<Lorvovia.Plot.PlotObjectBox> boxes)
        {
            foreach (PlugInData data in Input)
            {
                if (data is PlugInData2DMasked)
                {
                    foreach (Lorvovia.Plot.PlotObjectBox b in boxes)
                    {
                        PointF topLeft = new PointF(b.TopLeft.x, b.TopLeft.y);
                        PointF botRight = new PointF(b.BottomRight.x, b.BottomRight.y);
                        ((PlugInData2DMasked)data).RemoveRect(topLeft, botRight);
                    }
                    this.m_dathistHistogram.setNumBins(m_iBins);
                    this.UpdateStatistics();
                }
            }
            return;
        }

        /// <summary>
        /// Called by the parameter control and directly from Load; the sender must be a
        /// ControlHistogramParameters or the cast throws.
        /// </summary>
        void m_paramControl_UpdateParameters(ControlParameters sender)
        {
            m_iBins = ((ControlHistogramParameters)sender).m_iBinCount;
            this.m_dathistHistogram.setNumBins(m_iBins);

            ControlHistogramParameters histParams = ((ControlHistogramParameters)sender);
            // In automatic mode the histogram picks its own X range, and the result is written
            // back to the parameter control at four significant digits. Otherwise the user's min
            // and max are converted into the histogram units' prefix and applied.
            if (histParams.Automatic)
            {
                this.m_dathistHistogram.enableAutoXAxis();
                // set it
                DataValue min = this.m_dathistHistogram.XMin;
                min.SignificantDigits = 4;
                histParams.min = min;
                DataValue max = this.m_dathistHistogram.XMax;
                max.SignificantDigits = 4;
                histParams.max = max;

            }
            else
            {
                this.m_dathistHistogram.setXMinMax(histParams.min.ConvertValue(this.m_dathistHistogram.Units.Prefix),
                    histParams.max.ConvertValue(this.m_dathistHistogram.Units.Prefix));

            }

            return;
        }

        /// <summary>
        /// A print dialog chooses the printer; on OK a preview is shown whose pages are drawn by
        /// PrintImage.
        /// </summary>
        void m_plugInForm_OnPrintClicked(object sender, EventArgs e)
        {
            System.Drawing.Printing.PrintDocument p = new System.Drawing.Printing.PrintDocument();

            if (new PrintDialog() { Document = p }.ShowDialog() == DialogResult.OK)
            {
                PrintPreviewDialog pp = new PrintPreviewDialog();
                p.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintImage);
                pp.Document = p;
                pp.ShowDialog();
            }
        }

        void m_plugInForm_OnExportImageClicked(object sender, EventArgs e)
        {
            // Any exception from the dialog, the rendering or the save is caught and reported with
            // a generic message.
            try
            {
                SaveFileDialog s = new SaveFileDialog();
                s.Filter = "PNG|*.png|BMP|*.bmp|JPEG|*.jpg|GIF|*.gif|TIFF|*.tif";
                s.FilterIndex = 0;
                s.RestoreDirectory = true;

                if (s.ShowDialog() == DialogResult.OK)
                {
                    Bitmap b = ExportToBitmap();

                    // The format follows the typed extension, not the filter choice. The extension
                    // is compared in lowercase without the dot, so .JPG and .jpeg both save as
                    // JPEG; an unlisted extension saves nothing.
                    string type = Path.GetExtension(s.FileName).TrimStart('.').ToLowerInvariant();
                    if (type == "jpg" || type == "jpeg")
                    {
                        b.Save(s.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    else if (type == "bmp")
                    {
                        b.Save(s.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                    else if (type == "gif")
                    {
                        b.Save(s.FileName, System.Drawing.Imaging.ImageFormat.Gif);
                    }
                    else if (type == "tif" || type == "tiff")
                    {
                        b.Save(s.FileName, System.Drawing.Imaging.ImageFormat.Tiff);
                    }
                    else if (type == "png")
                    {
                        b.Save(s.FileName, System.Drawing.Imaging.ImageFormat.Png);
                    }
                }
            }
            catch
            {
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage("Unable to save image.", "Error");
            }
        }

        void m_plugInForm_OnExportCSVClicked(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog save = new SaveFileDialog();
                // A .csv file gets comma separators and a .tsv file gets tabs; for any other
                // extension the file is created and closed empty.
                save.Filter = "Comma Separated Values (*.csv)|*.csv|Tab Separated Values (*.tsv)|*.tsv";
                if (save.ShowDialog(m_plugInForm) == DialogResult.OK)
                {
                    StreamWriter w = new System.IO.StreamWriter(save.FileName);
                    string ext = save.FileName.Substring(save.FileName.LastIndexOf(".") + 1).ToLower();

                    if (ext == "csv")
                    {
                        ExportToCSV(w, ',');
                    }
                    else if (ext == "tsv")
                    {
                        ExportToCSV(w, '\t');
                    }
                    w.Close();
                }

            }
            catch
            {
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage("Unable to write to text file.", "Error");
            }
        }

        /// <summary>
        /// Each toolbar action on the histogram is wrapped so a failure shows an error box instead
        /// of escaping the event handler.
        /// </summary>
        void m_plugInForm_OnCursorClicked(object sender, EventArgs e)
        {
            try
            {
                this.m_dathistHistogram.InsertCursor();
            }
            catch
            {
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage("Unable to add a cursor.", "Error");
            }

        }

        void m_plugInForm_OnZoomClicked(object sender, EventArgs e)
        {
            try
            {
                this.m_dathistHistogram.ChangeModeToZoom();
            }
            catch
            {
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage("Unable to Change mode to zoom.", "Error");
            }

        }

        void m_plugInForm_OnPointerClicked(object sender, EventArgs e)
        {
            try
            {
                this.m_dathistHistogram.ChangeModeToPointer();
            }
            catch
            {
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage("Unable to Change mode to pointer.", "Error");
            }
        }

        /// <summary>
        /// The extra save button reuses the image export path, with the same dialog and format
        /// rules.
        /// </summary>
        void m_btnSaveImage_Click(object sender, EventArgs e)
        {
            m_plugInForm_OnExportImageClicked(sender, e);
        }

        #endregion
    }
}
