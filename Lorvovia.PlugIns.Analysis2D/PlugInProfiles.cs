/*
 * Lets the user draw lines across a 2D height map and plots the data sampled along each line as a
 * curve in a graph. Each curve has two draggable cursors and shows statistics when selected, and
 * the curves can be exported as an image, printed, written to CSV or TSV, or passed to an FFT
 * dialog. ShowDialog copies Input[0] into a height map, hooks the event handlers, shows the form
 * modally and then unhooks them. Each drawn line becomes a ProfileInfo, a WaveformPlot and a Line
 * scene object. The plot's Tag holds the Line, and the Line holds both cursors, which is how the
 * graph and the map stay in step. m_selection is the highlighted plot, and it drives the
 * statistics, Clear, Delete and FFT.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Lorvovia.Utilities;
using Lorvovia.Controls;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.PlugIns.Analysis;
using Math = System.Math;

namespace Lorvovia.PlugIns.Analysis2D
{
    /// <summary>
    /// A plug-in with no View that does all its work inside the modal form built by ShowDialog.
    /// </summary>
    public class PlugInProfiles : PlugIn
    {
        #region Member Variables

        /// <summary>
        /// Replaced by a new form on every ShowDialog call, and used by every handler while that
        /// form is open.
        /// </summary>
        private FormHistogram form;
		/// <summary>
		/// Graph of profile curves; it outlives the form, which is why its handlers are removed
		/// after the dialog closes.
		/// </summary>
		private ControlTAGraph m_graph = new ControlTAGraph();

        /// <summary>
        /// Counts the profiles created so far and picks each new profile's colour modulo
        /// Colors.Length. The 8th profile (count 7) gets Colors[0] again.
        /// </summary>
        private int color_count = 0;
        private Button m_btnClear = new Button();
        private Label m_thicknessLabel = new Label();
        private Label m_usageLabel = new Label();
        private static readonly Color[] Colors = new Color[] { Color.Red, Color.Blue, Color.DarkOrange, Color.Cyan, Color.Purple, Color.Yellow, Color.DarkSeaGreen };

        /// <summary>
        /// The highlighted plot, drawn 2 px wide. Its Tag is always the Line it came from, and null
        /// means nothing is selected.
        /// </summary>
        private XYPlot m_selection = null;
        /// <summary>
        /// Set when a profile cursor is dragged to that cursor's plot. m_graph_PlotSelectEvent uses
        /// it once when the event carries no plot.
        /// </summary>
        private XYPlot dragPlot = null;
        private NumericUpDown m_thickness = new NumericUpDown();
        private PlotFactory2D m_plotFactory = new PlotFactory2D();

        /// <summary>
        /// Profile cursor that takes the colour of its plot's line and replaces the library's
        /// drawing with a small crosshair.
        /// </summary>
        class SmallCursor : XYCursor
        {
            public SmallCursor(XYPlot plot) : base(plot)
            {
                Color = plot.LineColor;
            }

            /// <summary>
            /// Cancels the default drawing and draws a 3 px gray cross 30 px wide, with a 1 px
            /// cross in the cursor colour over it. The gray cross gives the coloured one an outline
            /// on any background. The centre is shifted 2 px from the point bounds origin.
            /// </summary>
            protected override void OnBeforeDraw(BeforeDrawXYCursorEventArgs e)
            {
                e.Cancel = true;
                Graphics g = e.Graphics;
                Point c = new Point(e.PointBounds.X + 2, e.PointBounds.Y + 2);
                using (Pen p1 = new Pen(Color.Gray, 3))
                using (Pen p2 = new Pen(Color, 1))
                {
                    g.DrawLine(p1, new Point(c.X - 15, c.Y), new Point(c.X + 15, c.Y));
                    g.DrawLine(p1, new Point(c.X, c.Y - 15), new Point(c.X, c.Y + 15));
                    g.DrawLine(p2, new Point(c.X - 14, c.Y), new Point(c.X + 13, c.Y));
                    g.DrawLine(p2, new Point(c.X, c.Y - 14), new Point(c.X, c.Y + 13));
                }
            }
        }

        /// <summary>
        /// Scene object drawn on the height map for one profile. It draws five dotted lines: the
        /// profile itself, a bar across each end as wide as the averaging thickness, and an 8-unit
        /// tick at each cursor position.
        /// </summary>
        class Line : PlotObject
        {
            #region Member Variables
            public readonly Color LineColor;
            public readonly ProfileInfo Profile;
            /// <summary>
            /// The same cursor objects sit in m_graph.Cursors, so a drag in the graph reaches
            /// UpdateCursors.
            /// </summary>
            public readonly XYCursor Cursor1;
            public readonly XYCursor Cursor2;

            private PlotObjectLine line;
            private PlotObjectLine line_thick1;
            private PlotObjectLine line_thick2;
            private PlotObjectLine line_mark1;
            private PlotObjectLine line_mark2;
            private Lorvovia.Plot2D.PlotImageMap2D m_p3d; 
            
            PlotFactory2D m_plotFactory = new PlotFactory2D();
            /// <summary>
            /// Holds the same five lines as the named fields so Render, Dispose and Reset can loop
            /// over them.
            /// </summary>
            PlotObjectLine[] lines = new PlotObjectLine[5];
            
            #endregion
            public Line(ProfileInfo profile, Color color, XYCursor curs1, XYCursor curs2, PlotImageMap2D p3d)
            {
                LineColor = color;
                Profile = profile;
                Cursor1 = curs1;
                Cursor2 = curs2;
                m_p3d = p3d;

                lines[0] = line = m_plotFactory.CreateLine(Profile.Point1, Profile.Point2, LineColor, PlotObjectLine.LineType.Dotted);
                // The end bars are centred on each endpoint along PerpVec. With Thickness 5 they
                // run from +2.5 to -2.5 perpendicular to the profile. Thickness is the static
                // value at the moment the Line is built.
                lines[1] = line_thick1 = m_plotFactory.CreateLine(Profile.Point1 + Profile.PerpVec * ProfileInfo.Thickness * 0.5, Profile.Point1 - Profile.PerpVec * ProfileInfo.Thickness * 0.5, LineColor, PlotObjectLine.LineType.Dotted);
                lines[2] = line_thick2 = m_plotFactory.CreateLine(Profile.Point2 + Profile.PerpVec * ProfileInfo.Thickness * 0.5, Profile.Point2 - Profile.PerpVec * ProfileInfo.Thickness * 0.5, LineColor, PlotObjectLine.LineType.Dotted);
                // The cursor ticks reach 4 units to each side of the cursor point along PerpVec.
                lines[3] = line_mark1 = m_plotFactory.CreateLine(Profile.Cursor1 - Profile.PerpVec * 4.0, Profile.Cursor1 + Profile.PerpVec * 4.0, LineColor, PlotObjectLine.LineType.Dotted);
                lines[4] = line_mark2 = m_plotFactory.CreateLine(Profile.Cursor2 - Profile.PerpVec * 4.0, Profile.Cursor2 + Profile.PerpVec * 4.0, LineColor, PlotObjectLine.LineType.Dotted);

            }

            /// <summary>
            /// AfterMove handler attached to both cursors. It checks which cursor moved, stores
            /// that cursor's sample index in the profile, moves the matching tick to the profile's
            /// new cursor point, and invalidates the map so the tick is redrawn.
            /// </summary>
            public void UpdateCursors(object sender, AfterMoveXYCursorEventArgs e)
            {
                if (Cursor1 == e.Cursor)
                {
                    Profile.PosCursor1 = e.Cursor.GetCurrentIndex();
                    line_mark1.Point1 = Profile.Cursor1 - Profile.PerpVec * 4.0;
                    line_mark1.Point2 = Profile.Cursor1 + Profile.PerpVec * 4.0;
                    line_mark1.UpdateVertices();
                }
                else if (Cursor2 == e.Cursor)
                {
                    Profile.PosCursor2 = e.Cursor.GetCurrentIndex();
                    line_mark2.Point1 = Profile.Cursor2 - Profile.PerpVec * 4.0;
                    line_mark2.Point2 = Profile.Cursor2 + Profile.PerpVec * 4.0;
                    line_mark2.UpdateVertices();
                }

                m_p3d.Invalidate();
            }


            /// <summary>
            /// Forwards rendering to all five lines. Dispose and Reset below do the same.
            /// </summary>
            public override void Render(PlotDevice device)
            {
                foreach (PlotObjectLine line in lines)
                {
                    line.Render(device);
                }
            }

            public override void Dispose(PlotDevice device)
            {
                foreach (PlotObjectLine line in lines)
                {
                    line.Dispose(device);
                }
            }

            public override void Reset(PlotDevice device)
            {
                foreach (PlotObjectLine line in lines)
                {
                    line.Reset(device);
                }
            }
        }
        #endregion
        #region Constructor / Destructor

        /// <summary>
        /// Removes the graph's default axes; ShowDialog adds exactly one X and one Y axis.
        /// </summary>
        public PlugInProfiles()
        {
            m_graph.XAxes.Clear();
            m_graph.YAxes.Clear();
        }

        #endregion
        #region Properties

        public override string Name
        {
            get { return "Profile Viewer"; }
        }

        public override string Description
        {
            get { return "Generate and examine profiles of data"; }
        }

        /// <summary>
        /// Reports version 1.0.0.
        /// </summary>
        public override Version Version
        {
            get 
            {
                Version v;
                v.major = 1;
                v.minor = 0;
                v.build = 0;
                return v;
            }
        }

        /// <summary>
        /// Returns null because the plug-in has no docked view; its interface exists only in the
        /// dialog.
        /// </summary>
        public override PlugInControl View
        {
            get { return null; }
        }
        #endregion
        #region Methods

        // The profiles are taken in the dialog; there is nothing to compute up front.
        public override void Do()
        {
        }

        /// <summary>
        /// Builds the form around m_graph and a height map of Input[0], then blocks in
        /// form.ShowDialog until the user closes it. Every handler is attached before the modal
        /// call and detached after it. Detaching matters because m_graph, m_btnClear and
        /// m_thickness are fields that outlive the form. The method returns OK however the form was
        /// closed.
        /// </summary>
        public override DialogResult ShowDialog(IWin32Window owner)
        {
            form = new FormHistogram(this);
            m_btnClear.Text = "Clear";
            m_btnClear.UseVisualStyleBackColor = true;
			
            form.Text = "Profile Analysis";
            
			m_graph.XAxes.Add(new XAxis());
			m_graph.YAxes.Add(new YAxis());
            if (m_graph.XAxes.Count > 0) 
            {
                // The graph's X axis takes the data's X metric and its Y axis the data's Z metric,
                // because a profile plots height against distance.
                m_graph.XAxes[0].Caption = (Input[0] as PlugInData2D).MetricX;
                m_graph.XAxes[0].BaseLineVisible = true;
            }
            if (m_graph.YAxes.Count > 0)
            {
                m_graph.YAxes[0].Caption = (Input[0] as PlugInData2D).MetricZ;
                m_graph.YAxes[0].BaseLineVisible = true;
            }
            
            m_thicknessLabel.Text = "Perpendicular averaging (px):";
            m_thicknessLabel.Size = m_thicknessLabel.PreferredSize;

            // The spin box starts at 1 and the static ProfileInfo.Thickness is set to match, so
            // profiles drawn before any change use 1 px averaging.
            m_thickness.Value = 1;
            ProfileInfo.Thickness = (int) m_thickness.Value;
            m_thickness.Minimum = 1;
            m_thickness.Maximum = 100;
            m_thickness.Width = 50;

            m_usageLabel.Text = "Usage: Draw a line to see its cross-section\nShift+Click for horizontal lines\nControl+Click for vertical lines";
            m_usageLabel.Size = m_usageLabel.PreferredSize;

            Panel panel = new Panel();
            panel.Controls.Add(m_thickness);
            panel.Controls.Add(m_thicknessLabel);
            panel.Controls.Add(m_usageLabel);
            panel.Height = 80;

            m_thicknessLabel.Location = new Point(12, 6);
            m_thickness.Location = new Point(m_thicknessLabel.Right + 6, m_thicknessLabel.Top-2);
            m_usageLabel.Location = new Point(m_thicknessLabel.Left, m_thicknessLabel.Bottom + 12);

            form.layoutPanelParameters.Controls.Add(panel);
            panel.Dock = DockStyle.Top;
            

            GroupBox grpGraph = new GroupBox();
            grpGraph.Text = "Profiles";


            grpGraph.Controls.Add(m_graph);
            m_graph.Dock = DockStyle.Fill;

            form.layoutPanel.Controls.Add(grpGraph, 0, 0);
            grpGraph.Dock = DockStyle.Fill;
            grpGraph.AutoSize = true;
            form.layoutPanelButtons.Controls.Add(m_btnClear);


			foreach (ColumnStyle cs in form.layoutPanel.ColumnStyles)
			{
                cs.SizeType = SizeType.Percent;
				cs.Width = 33;
			}

			// Input[0] is expected to be PlugInData2D; any other type gives null and fails on
			// first use.
			PlugInData2D data1 = Input[0] as PlugInData2D;
            PlotObjectHeightMap map = m_plotFactory.CreateHeightMap
			(
				data1.Columns,
				data1.Rows,
				(float)data1.ResolutionX,
				(float)data1.ResolutionY,
				(float)data1.MinX,
				(float)data1.MinY
			);

			map.DataType = data1.DataType;

			map.Units = Lorvovia.Metric.DataUnit.GetMetric(data1.MetricZ);
			map.UnitPrefix = Lorvovia.Metric.DataUnit.GetPrefix(data1.MetricZ);

			// The source is indexed [column][row], while map.Data is flat and row-major. With 4
			// columns, row 2, column 1 lands at index 2*4+1 = 9.
			for (int j = 0; j < map.Rows; j++)
				for (int i = 0; i < map.Columns; i++)
					map.Data[j * map.Columns + i] = (float)data1.Data[i][j];

			form.m_hMapView.ClearHeightMaps();
			form.m_hMapView.AddHeightMap(map);

            form.Load += new EventHandler(form_Load);
            m_btnClear.Click += new EventHandler(m_btnClear_Click);
            m_graph.PlotSelectEvent += new ControlTAGraph.PlotSelectEventHandler(m_graph_PlotSelectEvent);
			m_graph.KeyDown += new KeyEventHandler(graph_KeyDown);

            form.m_hMapView.m_map.Click += m_map_Click;
            form.m_hMapView.m_map.LineSelected += new LineSelectedHandler(m_map_LineSelected);
            m_thickness.ValueChanged += new EventHandler(m_thickness_ValueChanged);

            form.OnClearClicked += new EventHandler(form_OnClearClicked);
            form.OnClearAllClicked += new EventHandler(form_OnClearAllClicked);
            form.OnExportImageClicked += new EventHandler(form_OnExportImageClicked);
            form.OnPrintClicked += new EventHandler(form_OnPrintClicked);
            form.OnExportCSVClicked += new EventHandler(form_OnExportCSVClicked);
            form.OnShowFFTClicked += new EventHandler(form_OnShowFFTClicked);
            form.OnCursorClicked += new EventHandler(form_OnCursorClicked);
            form.OnZoomClicked += new EventHandler(form_OnZoomClicked);
            form.OnPointerClicked += new EventHandler(form_OnPointerClicked);

            form.m_hMapView.CursorTypeChanged += new CursorTypeChangedHandler(m_hMapView_CursorTypeChanged);
            form.m_hMapView.ZoomPanReset += new ZoomPanResetHandler(m_hMapView_ZoomPanReset);
            form.ShowDialog(owner);

            // Each handler is removed with a new delegate. Delegates with the same target and
            // method compare equal, so the handlers attached above are removed.
            form.Load -= new EventHandler(form_Load);
            m_btnClear.Click -= new EventHandler(m_btnClear_Click);
            m_graph.PlotSelectEvent -= new ControlTAGraph.PlotSelectEventHandler(m_graph_PlotSelectEvent);
			m_graph.KeyDown -= new KeyEventHandler(graph_KeyDown);

            form.m_hMapView.m_map.Click -= m_map_Click;
            form.m_hMapView.m_map.LineSelected -= new LineSelectedHandler(m_map_LineSelected);
            m_thickness.ValueChanged -= new EventHandler(m_thickness_ValueChanged);

            form.OnClearClicked -= new EventHandler(form_OnClearClicked);
            form.OnClearAllClicked -= new EventHandler(form_OnClearAllClicked);
            form.OnExportImageClicked -= new EventHandler(form_OnExportImageClicked);
            form.OnPrintClicked -= new EventHandler(form_OnPrintClicked);
            form.OnExportCSVClicked -= new EventHandler(form_OnExportCSVClicked);
            form.OnShowFFTClicked -= new EventHandler(form_OnShowFFTClicked);
            form.OnCursorClicked -= new EventHandler(form_OnCursorClicked);
            form.OnZoomClicked -= new EventHandler(form_OnZoomClicked);
            form.OnPointerClicked -= new EventHandler(form_OnPointerClicked);

            form.m_hMapView.CursorTypeChanged -= new CursorTypeChangedHandler(m_hMapView_CursorTypeChanged);
            form.m_hMapView.ZoomPanReset -= new ZoomPanResetHandler(m_hMapView_ZoomPanReset);
            return DialogResult.OK;
        }

        /// <summary>
        /// Resets the graph's zoom and pan whenever the map view resets its own.
        /// </summary>
        void m_hMapView_ZoomPanReset()
        {
            m_graph.ResetZoomPan();
        }

        /// <summary>
        /// Mirrors the map's cursor tool in the graph: Zoom and Pan carry over, and every other
        /// tool leaves the graph with no default interaction.
        /// </summary>
        void m_hMapView_CursorTypeChanged(PlotCursorType newCursor)
        {
            if (newCursor == PlotCursorType.Zoom)
                m_graph.InteractionModeDefault = GraphDefaultInteractionMode.ZoomXY;
            else if (newCursor == PlotCursorType.Pan)
                m_graph.InteractionModeDefault = GraphDefaultInteractionMode.PanXY;
            else
                m_graph.InteractionModeDefault = GraphDefaultInteractionMode.None;
        }

        /// <summary>
        /// Stores the new value in the static thickness and replots every profile from its current
        /// data.
        /// </summary>
        void m_thickness_ValueChanged(object sender, EventArgs e)
        {
            ProfileInfo.Thickness = (int)m_thickness.Value;
            UpdateGraph();
        }

        /// <summary>
        /// Rebuilds every plot and cursor from the Line objects on the map. Each scene object on
        /// the map must be a Line, or the foreach cast throws. A curve's X axis starts at XData[0]
        /// and steps by the first spacing, so XData needs at least two evenly spaced points.
        /// </summary>
        private void UpdateGraph()
        {
            m_graph.BeginUpdate();
            m_graph.Cursors.Clear();
            m_graph.Plots.Clear();

            foreach (Line l in form.m_hMapView.m_map.SceneObjects)
            {
                ProfileInfo profile = l.Profile;
                WaveformPlot wp = new WaveformPlot();
                m_graph.Plots.Add(wp);
                wp.Tag = l;
                wp.LineColor = l.LineColor;
                wp.PlotY(profile.ZData, profile.XData[0], profile.XData[1] - profile.XData[0]);

                // The existing cursors are moved onto the new plot so their map ticks and
                // statistics handlers keep working.
                m_graph.Cursors.Add(l.Cursor1);
                m_graph.Cursors.Add(l.Cursor2);
                l.Cursor1.Plot = wp;
                l.Cursor2.Plot = wp;

                // m_selection still points at the discarded plot, so it is swapped for the new
                // plot with the same Line and highlighted again.
                if (m_selection != null && l == (Line)m_selection.Tag)
                {
                    m_selection = wp;
                    m_selection.LineWidth = 2;
                }
            }
            m_graph.EndUpdate();
        }

        /// <summary>
        /// Shift-click or Control-click makes a one-unit profile starting at the click point. Shift
        /// adds 1 to x (horizontal) and Control adds 1 to y (vertical), so both together give a
        /// diagonal. A Shift-click at (10, 20) passes (10, 20) and (11, 20).
        /// </summary>
        private void m_map_Click(object sender, EventArgs e)
        {
            if ((Control.ModifierKeys & (Keys.Shift | Keys.Control)) != 0)
            {
                float plusx = (Control.ModifierKeys & Keys.Shift) == 0 ? 0 : 1;
                float plusy = (Control.ModifierKeys & Keys.Control) == 0 ? 0 : 1;
                Point p = form.m_hMapView.m_map.PointToClient(System.Windows.Forms.Cursor.Position);
                
                PlotVertex vert = form.m_hMapView.m_map.ClientToPlotCoordinates(p);
                PlotVertex pt1 = new PlotVertex(vert.x, vert.y, vert.z);
                PlotVertex pt2 = new PlotVertex(vert.x + plusx, vert.y + plusy, vert.z);
                m_map_LineSelected(pt1, pt2);
            }
        }

        /// <summary>
        /// Delete removes the selected curve from the graph and its Line from the map. It then
        /// calls SelectPlot(null), which selects the last curve if exactly one is left. Every key
        /// is marked handled, not only Delete.
        /// </summary>
        private void graph_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && m_selection != null)
            {
                m_graph.Plots.Remove((WaveformPlot)m_selection);
                form.m_hMapView.m_map.RemoveSceneObject((Line)m_selection.Tag);
                form.m_hMapView.m_map.Invalidate();
                SelectPlot(null);
            }
            e.Handled = true;
        }

        /// <summary>
        /// When the event has no plot, the plot whose cursor was just dragged is selected. dragPlot
        /// is cleared so it cannot be reused by a later event.
        /// </summary>
        private void m_graph_PlotSelectEvent(object sender, TAGraphPlotSelectEventArgs e)
        {
            XYPlot plot = e.m_plot ?? dragPlot;
            dragPlot = null;
            SelectPlot(plot);
        }

        /// <summary>
        /// The Clear button clears every profile, just as Clear All does.
        /// </summary>
        private void m_btnClear_Click(object sender, EventArgs e)
        {
            form_OnClearAllClicked(sender, e);
        }

        /// <summary>
        /// Removing all scene objects leaves UpdateGraph nothing to plot, so the graph empties and
        /// the statistics are cleared.
        /// </summary>
        private void form_OnClearAllClicked(object sender, EventArgs e)
        {
            form.m_hMapView.m_map.ClearSceneObjects();
            form.m_hMapView.m_map.Refresh();
            m_selection = null;
            form.SelectionCount = 0;
            UpdateGraph();
            UpdateStatistics();
        }

        /// <summary>
        /// Removes only the selected profile's Line, then rebuilds the graph from the Lines that
        /// remain.
        /// </summary>
        private void form_OnClearClicked(object sender, EventArgs e)
        {
            if (m_selection != null)
            {
                form.m_hMapView.m_map.RemoveSceneObject((Line)m_selection.Tag);
                form.m_hMapView.m_map.Refresh();
                m_selection = null;
                form.SelectionCount = 0;
                UpdateGraph();
                UpdateStatistics();
            }
        }

        /// <summary>
        /// After the printer is chosen, a preview of the same document is shown. PrintImage draws
        /// its page.
        /// </summary>
        private void form_OnPrintClicked(object sender, EventArgs e)
        {
            PrintDocument pd = new PrintDocument();
            PrintDialog d = new PrintDialog { Document = pd };
            if (d.ShowDialog() == DialogResult.OK)
            {
                PrintPreviewDialog pv = new PrintPreviewDialog();
                pd.PrintPage += new PrintPageEventHandler(PrintImage);
                pv.Document = pd;
                pv.ShowDialog();
            }
        }

        /// <summary>
        /// The format comes from the typed extension, not from the chosen filter. An extension
        /// outside the list shows an error and writes nothing.
        /// </summary>
        private void form_OnExportImageClicked(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sd = new SaveFileDialog();
                sd.Filter = "PNG|*.png|BMP|*.bmp|JPEG|*.jpg|GIF|*.gif|TIFF|*.tif";
                sd.FilterIndex = 0;
                sd.RestoreDirectory = true;

                if (sd.ShowDialog() == DialogResult.OK)
                {
                    Bitmap b = ExportToBitmap();
                    string ext = Path.GetExtension(sd.FileName).TrimStart('.').ToLowerInvariant();
                    if (ext == "jpg" || ext == "jpeg")
                        b.Save(sd.FileName, ImageFormat.Jpeg);
                    else if (ext == "bmp")
                        b.Save(sd.FileName, ImageFormat.Bmp);
                    else if (ext == "gif")
                        b.Save(sd.FileName, ImageFormat.Gif);
                    else if (ext == "tif" || ext == "tiff")
                        b.Save(sd.FileName, ImageFormat.Tiff);
                    else if (ext == "png")
                        b.Save(sd.FileName, ImageFormat.Png);
                    else
                        Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(string.Format("Unsupported image file extension: {0}", ext), "Error");
                }
            }
            catch (Exception ex)
            {
                // Any failure in the dialog, in composing the bitmap or in saving is reported in a
                // message box rather than thrown.
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(string.Format("Unable to write image file.\n\n{0}", ex.Message), "Error");
            }
        }

        private void form_OnExportCSVClicked(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sd = new SaveFileDialog();
                sd.Filter = "Comma Separated Values (*.csv)|*.csv|Tab Separated Values (*.tsv)|*.tsv";
                if (sd.ShowDialog(form) == DialogResult.OK)
                {
                    using (StreamWriter sw = new StreamWriter(sd.FileName))
                    {
                        // The separator comes from the file name's extension: ".csv" uses commas
                        // and ".tsv" uses tabs.
                        string ext = sd.FileName.Substring(sd.FileName.LastIndexOf(".") + 1).ToLower();
                        if (ext == "csv")
                            ExportToCSV(sw, ',');
                        else if (ext == "tsv")
                            ExportToCSV(sw, '\t');
                    }
                }
            }
            catch (Exception ex)
            {
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(string.Format("Unable to write to text file.\n\n{0}", ex.Message), "Error");
            }
        }

		/// <summary>
		/// Adds one plain cursor per curve, showing only its Y value. It is placed at the middle of
		/// the X axis range. If that throws, it falls back to the middle sample: with 101 points
		/// that is index 50. With one point it stays where it was created.
		/// </summary>
		private void form_OnCursorClicked(object sender, EventArgs e)
		{
			foreach(XYPlot plot in m_graph.Plots)
			{
				XYCursor cursor = new XYCursor(plot);
				cursor.HorizontalCrosshairMode = CursorCrosshairMode.None;
				cursor.LabelVisible = true;
				cursor.LabelDisplay = XYCursorLabelDisplay.ShowY;
				m_graph.Cursors.Add(cursor);
				try
				{
					cursor.XPosition = ((plot.XAxis.Range.Minimum + plot.XAxis.Range.Maximum) / 2.0);
				}
				catch
				{
					double[] xPts = plot.GetXData();
					if (xPts.Length > 1)
						cursor.XPosition = xPts[xPts.Length / 2];
				}
				m_graph.InteractionModeDefault = GraphDefaultInteractionMode.None;
			}	
		}
        private void form_OnZoomClicked(object sender, EventArgs e)
        {
            m_graph.InteractionModeDefault = GraphDefaultInteractionMode.ZoomXY;
        }

        private void form_OnPointerClicked(object sender, EventArgs e)
        {
            m_graph.InteractionModeDefault = GraphDefaultInteractionMode.None;
        }

        /// <summary>
        /// Sends the selected profile, converted to time-domain data, to the FFT dialog. A missing
        /// selection or a zero scan rate surfaces here as an error message.
        /// </summary>
        private void form_OnShowFFTClicked(object sender, EventArgs e)
        {
            try
            {
                PlugInDataCollection data = GetPlugInData(true);
                FormShowFFT dlg = new FormShowFFT(data);
                dlg.ShowDialog(sender as IWin32Window);
            }
            catch (Exception ex)
            {
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(string.Format("Unable to display FFT.\n\n{0}", ex.Message), "Error");
            }
        }

        /// <summary>
        /// Combines the graph, the map image and the statistics into one bitmap. The map sits to
        /// the right of the graph, overlapping it by 12 px and centred on it vertically, and the
        /// statistics go below the graph. With a 400x300 graph, a 300x200 map and 500x100
        /// statistics, the bitmap is 700x400 and the map is drawn at (388, 50).
        /// </summary>
        public Bitmap ExportToBitmap()
        {
            int graphWidth = m_graph.Width;
            int graphHeight = m_graph.Height;
            int statsWidth = form.m_grpStats.Width;
            int statsHeight = form.m_grpStats.Height;

            Bitmap bmp3d = form.m_hMapView.ExportToImage(null) as Bitmap;
            int width = System.Math.Max(statsWidth, graphWidth + bmp3d.Width);
            int height = System.Math.Max(graphHeight, bmp3d.Height) + statsHeight;

            Bitmap bmpData = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            SolidBrush whiteBrush = new SolidBrush(Color.White);

            using (Graphics g = Graphics.FromImage(bmpData))
            {
                // The 24-bit bitmap is filled white first so areas no control covers do not stay
                // black.
                g.FillRectangle(whiteBrush, new Rectangle(0, 0, bmpData.Width, bmpData.Height));
                m_graph.DrawToBitmap(bmpData, new Rectangle(new Point(0, 0), m_graph.Size));
                g.DrawImage(bmp3d, new Point(graphWidth - 12, (graphHeight - bmp3d.Height) / 2));
            }

            // The statistics labels are drawn 50 px to the right of their place in the group box,
            // starting at the graph's height.
            for (int i = form.m_grpStats.Controls.Count - 1; i >= 0; i--)
            {
                Control c = form.m_grpStats.Controls[i];
                c.DrawToBitmap(bmpData, new Rectangle(new Point(50 + c.Location.X, c.Location.Y + graphHeight), c.Size));
            }
            return bmpData;
        }

        /// <summary>
        /// Writes one row per sample index, up to the longest profile. Each curve adds an X column
        /// and a Z column, and a profile shorter than the row leaves both its cells empty. With
        /// profiles of 3 and 5 points the file has 5 rows of 4 columns, and rows 4 and 5 start with
        /// two empty cells. Nothing is written when there are no curves.
        /// </summary>
        public void ExportToCSV(TextWriter writer, char separator)
        {
            if (m_graph.Plots.Count == 0)
                return;

            int max_count = 0;
            foreach (XYPlot plot in m_graph.Plots)
            {
                max_count = Math.Max(max_count, ((Line)plot.Tag).Profile.XData.Length);
                max_count = Math.Max(max_count, ((Line)plot.Tag).Profile.ZData.Length);
            }

            for (int j = 0; j < max_count; j++)
            {
                for (int i = 0; i < m_graph.Plots.Count; i++)
                {
                    if (i != 0)
                        writer.Write(separator);
                    if (j == -1)
                    {
                        writer.Write(((Line)m_graph.Plots[i].Tag).Profile.UnitsX.String);
                        writer.Write(separator);
                        writer.Write(((Line)m_graph.Plots[i].Tag).Profile.UnitsZ.String);
                    }
                    else
                    {
                        double[] data_x = ((Line)m_graph.Plots[i].Tag).Profile.XData;
                        if (data_x != null && data_x.Length > j)
                            writer.Write(data_x[j].ToString(System.Globalization.CultureInfo.CreateSpecificCulture("en-US")));
                        writer.Write(separator);
                        double[] data_z = ((Line)m_graph.Plots[i].Tag).Profile.ZData;
                        if (data_z != null && data_z.Length > j)
                            writer.Write(data_z[j].ToString(System.Globalization.CultureInfo.CreateSpecificCulture("en-US")));
                    }
                }
                writer.Write("\r\n");
            }
        }

        /// <summary>
        /// Fits the combined bitmap into the page margins and keeps its aspect ratio. With 650x900
        /// margins (ratio 0.72) and a 700x400 image (ratio 1.75), the image is wider, so the height
        /// shrinks to 650/1.75, about 371.
        /// </summary>
        private void PrintImage(object o, PrintPageEventArgs e)
        {
            Rectangle margins = e.MarginBounds;
            Bitmap printData = ExportToBitmap();
            double aspectDataR = (double)printData.Width / (double)printData.Height;
            double aspectMarginsR = (double)margins.Width / (double)margins.Height;
            if (aspectDataR > aspectMarginsR)
                margins.Height = (int)(margins.Width / aspectDataR);
            else
                margins.Width = (int)(margins.Height * aspectDataR);
            e.Graphics.DrawImage(printData, margins);
        }

        /// <summary>
        /// Applies the data's default range, contrast, offset and palette to the map once the form
        /// exists, and starts with an empty graph.
        /// </summary>
        private void form_Load(object sender, EventArgs e)
        {
            PlugInData2D data = Input[0] as PlugInData2D;
            form.m_hMapView.ZRange = data.DefaultZRange;
            form.m_hMapView.ZRangeIsUnsigned = data.ZRangeIsUnsigned;
            form.m_hMapView.Contrast = data.DefaultContrast;
            form.m_hMapView.Offset = data.DefaultOffset;
            form.m_hMapView.UpdateColors();
            form.m_hMapView.CursorType = PlotCursorType.Rectangle;
            form.m_hMapView.LoadPalette(data.DefaultPalette);
            form.m_hMapView.UpdateColorRange();
            form.CanSelectRect = false;					// only select lines
            form.CanSelectLine = true;
            form.SelectTool(PlotCursorType.Rectangle);	// lines are selected using a rectangle tool
            m_graph.Plots.Clear();
            m_graph.Cursors.Clear();
        }

        /// <summary>
        /// Moves the 2 px highlight to p. When p is null and exactly one curve exists, that curve
        /// is selected instead, so a lone profile is always selected. SelectionCount is set to 0 or
        /// 1 and the statistics are refreshed.
        /// </summary>
        private void SelectPlot(XYPlot p)
        {
            if (p == null)
            {
                int count = m_graph.Plots.Count;
                if (count == 1)
                    p = m_graph.Plots[0];
            }

            if (p != m_selection && m_selection != null)
                m_selection.LineWidth = 1;
            m_selection = p;
            if (m_selection != null)
                m_selection.LineWidth = 2;
            form.SelectionCount = m_selection == null ? 0 : 1;
            UpdateStatistics();
        }

        /// <summary>
        /// Turns a line drawn in plot coordinates into a profile with its own colour, curve, two
        /// cursors and map Line, then selects it. Points become pixel indices by adding 0.5 and
        /// truncating, and y is counted from the top row. With ResolutionX 0.5, x = 3.2 gives
        /// column 6. With ResolutionY 1, y = 10.6 and 100 rows, it gives row 100 - 11 = 89.
        /// </summary>
        private void m_map_LineSelected(PlotVertex pt1, PlotVertex pt2)
        {
            PlugInData2D data = Input[0] as PlugInData2D;
            Point p1 = new Point((int)((pt1.x / data.ResolutionX) + 0.5),
                                 (data.Rows - (int)((pt1.y / data.ResolutionY) + 0.5)));           
            Point p2 = new Point((int)((pt2.x / data.ResolutionX) + 0.5),
                                 (data.Rows - (int)((pt2.y / data.ResolutionY) + 0.5)));

            ProfileInfo profile = new ProfileInfo(data, p1, p2);
            UpdateStatistics();
            WaveformPlot wp = new WaveformPlot();
            wp.LineColor = Colors[color_count % Colors.Length];
            m_graph.Plots.Add(wp);
            wp.PlotY(profile.ZData, profile.XData[0], profile.XData[1] - profile.XData[0]);

			// The two cursors start at the sample indices ProfileInfo chose for them.
			XYCursor curs1 = new SmallCursor(wp);
            curs1.MoveCursor(profile.PosCursor1);
			m_graph.Cursors.Add(curs1);
			XYCursor curs2 = new SmallCursor(wp);
            curs2.MoveCursor(profile.PosCursor2);
			m_graph.Cursors.Add(curs2);

            // The same colour is used for the Line and the curve so they can be matched. The
            // curve's Tag links back to the Line for selection, deletion, export and statistics.
            Line line = new Line(profile, Colors[color_count % Colors.Length], curs1, curs2, form.m_hMapView.m_map);
            form.m_hMapView.m_map.SceneObjects.Add(line);
            wp.Tag = line;

            // Moving either cursor moves its tick on the map and refreshes the statistics.
            curs1.AfterMove += new AfterMoveXYCursorEventHandler(line.UpdateCursors);
            curs2.AfterMove += new AfterMoveXYCursorEventHandler(line.UpdateCursors);
            curs1.AfterMove += new AfterMoveXYCursorEventHandler(UpdateStatistics);
            curs2.AfterMove += new AfterMoveXYCursorEventHandler(UpdateStatistics);

			// The counter advances only after both uses, so the curve and its map line share one
			// colour.
			color_count++;

            SelectPlot(wp);
        }
        
        /// <summary>
        /// Records the dragged cursor's plot so the PlotSelectEvent that follows selects that plot,
        /// then rebuilds the statistics.
        /// </summary>
        private void UpdateStatistics(object e, AfterMoveXYCursorEventArgs a)
        {
            if (e is XYCursor)
            {
                XYCursor cursor = e as XYCursor;
                dragPlot = cursor.Plot;
            }
            UpdateStatistics();
        }

        /// <summary>
        /// Rebuilds the statistics labels for the selected profile in a grid three rows deep, with
        /// columns 130 px apart and rows 22 px apart. The fifth statistic (count 4) is in column 1,
        /// row 2, with its key at (137, 47). With no selection the group is only emptied.
        /// </summary>
        private void UpdateStatistics()
        {
            form.m_grpStats.SuspendLayout();
            form.m_grpStats.Controls.Clear();
            if (m_selection == null)
            {
                form.m_grpStats.ResumeLayout();
                return;
            }
            Dictionary<string, double> stats = ((Line)m_selection.Tag).Profile.GetStatistics();
            int count_stats = 0;

            foreach (string key in stats.Keys)
            {
                Label lblKey = new Label();
                Label lblVal = new Label();
                lblKey.Text = key;
                lblKey.Location = new Point(7 + (count_stats / 3) * 130, ((count_stats % 3) + 1) * 22 + 3);
                // The first and third statistics are formatted as lateral values in X units, and
                // all the others as heights in Z units, following the dictionary's order.
                if (count_stats == 0 || count_stats == 2)
                    lblVal.Text = FormatSurfaceStat(stats[key], ((Line)m_selection.Tag).Profile.UnitsX);
                else
                    lblVal.Text = FormatVertStat(stats[key], ((Line)m_selection.Tag).Profile.UnitsZ);
                lblVal.Location = new Point(89 + (count_stats / 3) * 130, ((count_stats % 3) + 1) * 22 + 3);
                lblVal.Width = 110;
                lblVal.TextAlign = ContentAlignment.TopRight;
                form.m_grpStats.Controls.Add(lblKey);
                form.m_grpStats.Controls.Add(lblVal);
                count_stats++;
            }
            form.m_grpStats.ResumeLayout();
        }

        /// <summary>
        /// Length values are converted between nano and the unit's prefix and rounded to a whole
        /// number, half away from zero: -2.5 becomes -3. Below 1000 they are shown with a nano
        /// length unit; otherwise they are converted back and shown in the original units. Any
        /// other metric is shown with six decimals.
        /// </summary>
        private string FormatSurfaceStat(double val, Lorvovia.Metric.DataUnit units)
        {
            Lorvovia.Metric.Metric metric = units.Metric;
            if (metric == Lorvovia.Metric.Metric.Length)
            {
                double conv = Lorvovia.Metric.DataValue.Convert(val, Lorvovia.Metric.Prefix.Nano, units.Prefix);
                conv = (conv < 0 ? -1 : 1) * Math.Floor(0.5 + Math.Abs(conv));
                if (Math.Abs(conv) < 1000.0)
                    return string.Format("{0} {1}", conv, new Lorvovia.Metric.DataUnit(Lorvovia.Metric.Metric.Length, Lorvovia.Metric.Prefix.Nano));
                else
                    return string.Format("{0} {1}", Lorvovia.Metric.DataValue.Convert(conv, units.Prefix, Lorvovia.Metric.Prefix.Nano), units);
            }
            else
                return string.Format("{0:0.000000} {1}", val, units);
        }

        /// <summary>
        /// Length values are converted the same way but rounded to one decimal, half away from
        /// zero: 12.34 becomes 12.3 and 12.35 becomes 12.4. They are then converted back and shown
        /// in the original units. Other metrics are shown in scientific form with three significant
        /// digits.
        /// </summary>
        private string FormatVertStat(double val, Lorvovia.Metric.DataUnit units)
        {
            Lorvovia.Metric.Metric metric = units.Metric;
            if (metric == Lorvovia.Metric.Metric.Length)
            {
                double conv = Lorvovia.Metric.DataValue.Convert(val, Lorvovia.Metric.Prefix.Nano, units.Prefix);
                conv = (conv < 0 ? -1 : 1) * Math.Floor(0.5 + Math.Abs(conv) * 10) / 10;
                return string.Format("{0} {1}", Lorvovia.Metric.DataValue.Convert(conv, units.Prefix, Lorvovia.Metric.Prefix.Nano), units);
            }
            else
                return new Lorvovia.Metric.DataValue(string.Format("{0} {1}", val, units)) { SignificantDigits = 3 }.ScientificString;
        }

        /// <summary>
        /// Wraps the selected profile's heights as 1D data; m_selection must not be null. Outside
        /// the time domain, xDelta is the sample count per X unit: 101 points spanning 0 to 50 give
        /// 2. It throws when the scan rate is zero in time mode, or when the scan width is zero
        /// otherwise.
        /// </summary>
        private PlugInDataCollection GetPlugInData(bool bTimeDomain)
        {
            PlugInDataCollection collection = new PlugInDataCollection();
            ProfileInfo profile = ((Line)m_selection.Tag).Profile;
            PlugInData2D original = Input[0] as PlugInData2D;

            double x0 = profile.XData[0];
            double xDelta = (profile.XData.Length - 1) / (profile.XData[profile.XData.Length - 1] - profile.XData[0]);

            double scanRate = original.ScanRate;
            if (0 == scanRate && bTimeDomain)
                throw new Exception("Scan rate information not available.");

            double scanWidth = Math.Abs(original.MaxX - original.MinX);
            if (0 == scanWidth && !bTimeDomain)
                throw new Exception("Scan width information not available.");

            // With 257 columns and a scan rate of 1, the sample rate is 256*1*2 = 512. In time
            // mode this replaces xDelta, and x0 starts at 0.
            double sampleRate = (original.Columns - 1) * original.ScanRate * 2;
            if (bTimeDomain)
            {
                x0 = 0;
                xDelta = sampleRate;
            }

            PlugInData1D data = new PlugInData1D(profile.ZData, x0, xDelta);
            data.DataType = original.DataType;
            data.SampleRate = sampleRate;
            data.Name = original.Name;
            data.YUnits = profile.UnitsZ;
            // In time mode the X unit becomes seconds with no prefix; otherwise the profile's own
            // X unit is kept.
            data.XUnits = bTimeDomain ? new Lorvovia.Metric.DataUnit(Lorvovia.Metric.Metric.Time, Lorvovia.Metric.Prefix.None) : profile.UnitsX;
            data.XLabel = string.Format("({0})", data.XUnits);

            collection.Add(data);
            return collection;
        }

		#endregion

	}
}
