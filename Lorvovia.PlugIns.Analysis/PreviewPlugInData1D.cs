/*
 * Shows one-dimensional plug-in data as waveform plots with input and output lists beside the
 * graph, and turns cursor drags, list selections and checkbox changes into events for its host.
 * Data reaches the graph through the Input, Output and SubOutput collections and the Load...
 * methods, which call AddPlot to create or reuse one plot per data object and add list rows whose
 * Tag is that same object. Plot, list row and cursor are linked only by reference equality on Tag,
 * so Waveform, ListViewItem and the checkbox handlers all look things up that way. Cursor drags
 * set a flag in a BeforeMove handler, and the graph's MouseUp handler reads that flag, copies
 * cursor positions back into the range and cursor objects, and raises the matching event. The
 * output color, the column widths and the input/output panel settings are restored from the
 * current user's registry on Load and saved on Leave or when the handle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.PlugIns;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.Drawing;
using Microsoft.Win32;
using System.Drawing.Drawing2D;

namespace Lorvovia.PlugIns.Analysis
{
    public partial class PreviewPlugInData1D : UserControl
    {
        /// <summary>
        /// Callback signatures for the public events below. Each event is raised only after a null
        /// check, so any of them may be left without subscribers.
        /// </summary>
        public delegate void SelectInputHander(PlugInData1D data);
        public delegate void SelectOutputHandler(PlugInData1D data);
        public delegate void CursorMovedHandler();
        public delegate void MultipleCursorMovedHandler();
        public delegate void WidthCursorMovedHandler();
        public delegate void PrintHandler();
        public delegate void ImageCaptureHandler();
        public delegate void LoadInputViewHandler();
        public delegate void LoadOutputViewHandler();
        public delegate void CopyToClipboardHandler(System.Collections.IList SelectedItems);
        public delegate void IOItemChecked();
        public delegate void InputSelectionChanged(ListView.SelectedIndexCollection selectedItemIds);

        /// <summary>
        /// Internal copies of the input and output sets. The Input and Output setters refill these
        /// with relabelled items and never swap in the caller's collection, so references handed
        /// out by the getters stay valid.
        /// </summary>
        PlugInDataCollection m_previewInput = new PlugInDataCollection();
        PlugInDataCollection m_previewOutput = new PlugInDataCollection();
        /// <summary>
        /// Unlike Input and Output, SubOutput is stored by reference as given.
        /// </summary>
        PlugInDataCollection m_subOutput = new PlugInDataCollection();

        /// <summary>
        /// Data the single reference cursor is meant to follow; the cursor itself is attached to
        /// that data's plot when one exists.
        /// </summary>
        PlugInData1D m_singleReference;
        XYCursor m_singleReferenceCursor = new XYCursor();
        /// <summary>
        /// Set by the BeforeMove handlers of the reference, range and select cursors and cleared in
        /// m_graph_MouseUp once their positions have been copied back.
        /// </summary>
        bool m_movingCursor;
        bool m_outputListOnly;
        /// <summary>
        /// Each range's MinTag and MaxTag hold the pair of XYCursors created for it in
        /// AddSelectRange.
        /// </summary>
        List<PreviewPlugInData1DSelectRange> m_selectRanges = new List<PreviewPlugInData1DSelectRange>();
        List<SelectCursor> m_cursors = new List<SelectCursor>();
        /// <summary>
        /// Holds both the plain cursors from AddMultiCursor and the DoubleLineCursors from
        /// AddWidthCursor, in the order they were added; the Remove methods take from the end.
        /// </summary>
        XYCursorCollection m_multipleCursors = new XYCursorCollection();
        /// <summary>
        /// Drag flags for the multiple and width cursors; m_graph_MouseUp clears whichever one it
        /// handles.
        /// </summary>
        bool m_multipleCursorMoving = false;
        bool m_widthCursorMoving = false;

        /// <summary>
        /// Host notifications. CursorMoved, MultipleCursorMoved and WidthCursorMoved fire on
        /// mouse-up after a drag rather than during it.
        /// </summary>
        public event SelectInputHander SelectInput;
        public event SelectOutputHandler SelectOutput;
        public event CursorMovedHandler CursorMoved;
        public event MultipleCursorMovedHandler MultipleCursorMoved;
        public event WidthCursorMovedHandler WidthCursorMoved;
        public event PrintHandler Print;
        public event ImageCaptureHandler ImageCapture;
        public event CopyToClipboardHandler CopyToClipboard;
        public event IOItemChecked NotifyInputItemChecked;
        public event IOItemChecked NotifyOutputItemChecked;
        public event InputSelectionChanged NotifyInputSelectionChanged;

        /// <summary>
        /// Cursor that draws a filled, outlined band centred on its point, used to show a window of
        /// WnWidth axis units around the cursor position.
        /// </summary>
        public class DoubleLineCursor: XYCursor
        {
            /// <summary>
            /// Fill alpha out of 255, so the band stays partly see-through over the plots.
            /// </summary>
            private const int AlphaComponent = 120;
            Color _fillColor;
            /// <summary>
            /// Band width in pixels, kept in step with WnWidth through CursorWidth by
            /// AddWidthCursor and the control's SizeChanged handler.
            /// </summary>
            private int _verticalCrosshairSpace = 100;
            /// <summary>
            /// Window width in X-axis units; only stored here and read back by the owning control.
            /// </summary>
            double _wnWidth = 10;

            public DoubleLineCursor()
            {
                // The fill takes the cursor's color at construction time; changing Color later
                // does not update FillColor.
                _fillColor = Color.FromArgb(AlphaComponent, this.Color);
                this.LabelVisible = false;
                // Snaps to data, tracks the nearest plot vertically, and shows no horizontal
                // crosshair or point marker, so only the drawn band marks the position.
                this.SnapMode = CursorSnapMode.SnapToDataAndAnnotations;
                this.VerticalCrosshairMode = CursorCrosshairMode.NearestItem;
                this.HorizontalCrosshairMode = CursorCrosshairMode.None;
                this.PointStyle = PointStyle.None;
            }

            public DoubleLineCursor(XYPlot plot): this()
            {
                // Attaches the cursor to the given plot after the default constructor has applied
                // its settings.
                this.Plot = plot;
            }

            /// <summary>
            /// Gets or sets the width of the cursor
            /// </summary>
            public double WnWidth
            {
                get { return _wnWidth; }
                set
                {
                    if (value != _wnWidth)
                    {
                        _wnWidth = value;
                    }
                }
            }

            /// <summary>
            /// Gets or sets the width, in pixels, of the band drawn around the cursor.
            /// </summary>
            /// <value>A non-negative value.</value>
            public int VerticalCrosshairSpace
            {
                get
                {
                    return _verticalCrosshairSpace;
                }
                set
                {
                    // Negative widths are rejected so the band's half-width never goes below zero.
                    if (value < 0)
                    {
                        throw new ArgumentException("value");
                    }

                    if (value != _verticalCrosshairSpace)
                    {
                        _verticalCrosshairSpace = value;
                        // Redraws only when the width actually changes.
                        Invalidate();
                    }
                }
            }

            /// <summary>
            /// Gets or sets the color used to fill the cursor band.
            /// </summary>
            public Color FillColor
            {
                get { return _fillColor; }
                set
                {
                    if (value != _fillColor)
                    {
                        _fillColor = value;
                        // Changing the fill triggers a redraw; setting the same color does
                        // nothing.
                        this.Invalidate();
                    }
                }
            }

            /// <summary>
            /// OnAfterDraw event.  Draws the custom cursor.
            /// </summary>
            /// <param name="e">A <see cref="AfterDrawXYCursorEventArgs"/>.</param>
            protected override void OnAfterDraw(AfterDrawXYCursorEventArgs e)
            {
                // The base cursor is drawn first so the band is painted over it.
                base.OnAfterDraw(e);

                // Half the band width. The band's edges are placed at PointBounds.Left + halfDist
                // and PointBounds.Right - halfDist; when halfDist exceeds half the point's width
                // these cross, and the band ends up centred on the point. For example, with Left
                // 95, Right 105 and a space of 40, halfDist is 20, giving X edges of 115 and 85, a
                // band 30 pixels wide around 100.
                int halfDist = _verticalCrosshairSpace / 2;
                if (halfDist < 0) halfDist = 0;
                System.Drawing.Point top1 = new System.Drawing.Point(e.PointBounds.Left + halfDist, e.PointBounds.Y);
                System.Drawing.Point top2 = new System.Drawing.Point(e.PointBounds.Right - halfDist, e.PointBounds.Y);
                System.Drawing.Point bot1 = new System.Drawing.Point(e.PointBounds.Left + halfDist, e.PointBounds.Bottom);
                System.Drawing.Point bot2 = new System.Drawing.Point(e.PointBounds.Right - halfDist, e.PointBounds.Bottom);

                
                // The vertical extent comes from e.Bounds rather than the point bounds, so the
                // band covers the cursor's whole height; the bottom is pulled in by one pixel so
                // the outline stays inside the bounds.
                using (GraphicsPath path = new GraphicsPath())
                {
                    using (Brush brush = new SolidBrush(_fillColor))
                    {
                        using (Pen pen = new Pen(this.Color))
                        {
                            path.AddLine(new System.Drawing.Point(top1.X, e.Bounds.Y), new System.Drawing.Point(top2.X, e.Bounds.Y));
                            path.AddLine(new System.Drawing.Point(top2.X, e.Bounds.Y), new System.Drawing.Point(bot2.X, e.Bounds.Bottom - 1));
                            path.AddLine(new System.Drawing.Point(bot2.X, e.Bounds.Bottom - 1), new System.Drawing.Point(bot1.X, e.Bounds.Bottom - 1));
                            path.AddLine(new System.Drawing.Point(bot1.X, e.Bounds.Bottom - 1), new System.Drawing.Point(top1.X, e.Bounds.Y));
                            path.CloseFigure();
                            e.Graphics.FillPath(brush, path);
                            // Fill first and outline second, so the outline in the cursor's own
                            // color is not covered by the translucent fill.
                            e.Graphics.DrawPath(pen, path);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wires list, combo box and graph events in code, fills the color list, and sets up the
        /// hidden single reference cursor before any data is loaded.
        /// </summary>
        public PreviewPlugInData1D()
        {
            InitializeComponent();

            // Settings are restored on Load and saved on Leave and again when the handle is
            // destroyed, so they are written even if the control never loses focus.
            this.Load += new EventHandler(PreviewPlugInData1D_Load);
            this.Leave += new EventHandler(PreviewPlugInData1D_Leave);
            this.HandleDestroyed += new EventHandler(PreviewPlugInData1D_Leave);
            this.SizeChanged += new EventHandler(PreviewPlugInData1D_SizeChanged);
            
            m_lvInput.SelectedIndexChanged += new EventHandler(m_lvInput_SelectedIndexChanged);
            m_lvInput.DrawItem += new DrawListViewItemEventHandler(m_lvInput_DrawItem);
            m_lvInput.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(m_lvInput_DrawColumnHeader);
            m_lvInput.ItemChecked += new ItemCheckedEventHandler(m_lvInput_ItemChecked);

            m_lvOutput.SelectedIndexChanged += new EventHandler(m_lvOutput_SelectedIndexChanged);
            m_lvOutput.DrawItem += new DrawListViewItemEventHandler(m_lvOutput_DrawItem);
            m_lvOutput.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(m_lvOutput_DrawColumnHeader);
            m_lvOutput.MouseClick += new MouseEventHandler(m_lvOutput_MouseClick);
            m_lvOutput.ItemChecked += new ItemCheckedEventHandler(m_lvOutput_ItemChecked);

            m_lvValues.ItemChecked += new ItemCheckedEventHandler(m_lvValues_ItemChecked);

            // The combo box must be filled before its DrawItem and SelectedIndexChanged handlers
            // are attached, or adding the items would run them early.
            PopulateColorOptions(m_cbOutputColor);
            m_cbOutputColor.DrawItem += new DrawItemEventHandler(m_cbOutputColor_DrawItem);
            m_cbOutputColor.SelectedIndexChanged += new EventHandler(m_cbOutputColor_SelectedIndexChanged);

            m_singleReferenceCursor.Visible = false;
            m_singleReferenceCursor.LabelVisible = true;
            m_singleReferenceCursor.LabelDisplay = XYCursorLabelDisplay.XYPosition;
            // The reference cursor is added to the graph now but has no plot until
            // SingleReference, LoadInputPlots or an input selection gives it one.
            m_graph.Cursors.Add(m_singleReferenceCursor);
            m_singleReferenceCursor.BeforeMove += new BeforeMoveXYCursorEventHandler(m_singleReferenceCursor_BeforeMove);
            // MouseUp is where drags of every cursor kind end; see m_graph_MouseUp.
            m_graph.MouseUp += new MouseEventHandler(m_graph_MouseUp);

            m_graph.XAxes[0].CaptionVisible = true;
            // Zoom animation is off so zoom changes apply at once.
            m_graph.ZoomAnimation = false;
        }

        /// <summary>
        /// Reading returns the internal collection; writing copies the items in with updated
        /// labels, and a null value leaves the current contents untouched.
        /// </summary>
        public PlugInDataCollection Input
        {
            get
            {
                return m_previewInput;
            }
            set
            {
                UpdateInputLabels(value);
            }
        }

        public GraphDefaultInteractionMode GraphInteractionMode
        {
            get
            {
                return m_graph.InteractionModeDefault;
            }
            
            set
            {
                m_graph.InteractionModeDefault = value;
            }
        }

        /// <summary>
        /// Behaves like Input: writes replace the contents of m_previewOutput with relabelled
        /// copies, and null is ignored.
        /// </summary>
        public PlugInDataCollection Output
        {
            get
            {
                return m_previewOutput;
            }
            set
            {
                UpdateOutputLabels(value);
            }
        }

        public PlugInDataCollection SubOutput
        {
            get { return m_subOutput; }
            set
            {
                m_subOutput = value;
            }
        }

        public string OutputColor
        {
            get { return m_cbOutputColor.Text;  }
        }

        /// <summary>
        /// Sets the width of the right-hand list panel by placing the splitter that far from the
        /// splitter's right edge. For example, with a splitter 904 pixels wide, a value of 289 puts
        /// the divider at 615.
        /// </summary>
        public int IOBoxWidth
        {
            set
            {
                m_splitter.SplitterDistance = m_splitter.Width - value;
            }
        }

        /// <summary>
        /// When true, only load the output list rather than loading
        /// the output plots as well.
        /// </summary>
        public bool OutputListOnly
        {
            get { return m_outputListOnly; }
            set { m_outputListOnly = value; }
        }

        public bool ShowValueList
        {
            get { return m_lvValues.Visible; }
            set
            {
                m_lvValues.Visible = value;
            }
        }

        /// <summary>
        /// Returns the reference cursor's X position; the setter moves it along the X axis.
        /// </summary>
        public double SingleReferenceX
        {
            get
            {
                return m_singleReferenceCursor.XPosition;
            }
            set
            {
                //This can cause problems while instance is initializing.
                if (m_singleReferenceCursor.Plot.XAxis == null || m_singleReferenceCursor.Plot.YAxis == null)
                    return;

                // NaN is turned into 0 so the cursor always gets a finite position.
                m_singleReferenceCursor.XPosition = double.IsNaN(value) ? 0 : value;
            }
        }

        public double SingleReferenceY
        {
            get
            {
                return m_singleReferenceCursor.YPosition;
            }
        }

        /// <summary>
        /// Waveform returns the graph's plot tagged with this data or, when none is, a new plot
        /// that is not in the graph; the cursor is moved to whichever comes back.
        /// </summary>
        public PlugInData1D SingleReference
        {
            get
            {
                return m_singleReference;
            }
            set
            {
                m_singleReference = value;
                WaveformPlot plot = Waveform(value);
                if (plot != null)
                {
                    m_singleReferenceCursor.Plot = plot;
                }
            }
        }

        public bool SingleReferenceVisible
        {
            get
            {
                return m_singleReferenceCursor.Visible;
            }
            set
            {
                m_singleReferenceCursor.Visible = value;
            }
        }

        /// <summary>
        /// Read from the first cursor only, on the assumption that all of them share one
        /// visibility; with no cursors the result is false.
        /// </summary>
        public bool MultipleCursorVisible
        {
            get
            {
                if (m_multipleCursors.Count == 0) return false;
                return m_multipleCursors[0].Visible;
            }
            set
            {
                foreach(XYCursor c in m_multipleCursors)
                {
                    c.Visible = value;
                }
            }
        }

        /// <summary>
        /// Adds a plain cursor that follows the nearest plot vertically and marks its point with an
        /// empty circle. Drags set m_multipleCursorMoving so MultipleCursorMoved fires on mouse-up.
        /// </summary>
        public void AddMultiCursor()
        {
            XYCursor newCursor = new XYCursor();
            newCursor.VerticalCrosshairMode = CursorCrosshairMode.NearestItem;
            newCursor.HorizontalCrosshairMode = CursorCrosshairMode.None;
            newCursor.PointStyle = PointStyle.EmptyCircle;
            newCursor.LabelDisplay = XYCursorLabelDisplay.None;
            newCursor.BeforeMove += new BeforeMoveXYCursorEventHandler(newCursor_BeforeMove);
            m_graph.Cursors.Add(newCursor);
            m_multipleCursors.Add(newCursor);
        }

        /// <summary>
        /// Removes the most recently added cursor, whether it is a plain or a width cursor, from
        /// both the graph and the list; nothing happens when the list is empty.
        /// </summary>
        public void RemoveMultiCursor()
        {
            if(m_multipleCursors.Count > 0)
            {
                XYCursor cursor = m_multipleCursors[m_multipleCursors.Count - 1];
                m_graph.Cursors.Remove(cursor);
                m_multipleCursors.Remove(cursor);
            }
        }

        /// <summary>
        /// X positions in the order the cursors were added.
        /// </summary>
        public List<double> GetCursorLocations()
        {
            List<double> locs = new List<double>();
            foreach(XYCursor c in m_multipleCursors)
            {
                locs.Add(c.XPosition);
            }
            return locs;
        }

        public void RemoveOutputColorCombobox()
        {
            m_lblOutputColor.Visible = false;
            m_cbOutputColor.Visible = false;
        }

        /// <summary>
        /// Converts a width in X-axis units to pixels using the current plot area width and the
        /// first X axis range, with a minimum of 7 pixels. For example, a 600-pixel plot area over
        /// a range of 0 to 300 gives 2 pixels per unit, so a width of 10 becomes 20 pixels, while a
        /// width of 2 gives 4 and is raised to 7.
        /// </summary>
        public int CursorWidth(double linewidth)
        {
            int width = (int)((m_graph.PlotAreaBounds.Width / (double)(m_graph.XAxes[0].Range.Maximum - m_graph.XAxes[0].Range.Minimum)) * linewidth);
            if (m_graph.XAxes.Count != 0 && width < 7)
                width = 7;
            return width;
        }

        /// <summary>
        /// Adds a band cursor WnWidth units wide, sized in pixels from the current axis scale.
        /// BeforeMove sets the width-drag flag for mouse-up, and AfterMove keeps the band inside
        /// the axis range.
        /// </summary>
        public void AddWidthCursor(double width)
        {
            DoubleLineCursor newCursor = new DoubleLineCursor();
            newCursor.VerticalCrosshairMode = CursorCrosshairMode.NearestItem;
            newCursor.HorizontalCrosshairMode = CursorCrosshairMode.None;
            newCursor.PointStyle = PointStyle.EmptyCircle;
            newCursor.LabelDisplay = XYCursorLabelDisplay.None;
            newCursor.WnWidth = width;
            newCursor.VerticalCrosshairSpace = CursorWidth(width);
            newCursor.BeforeMove += new BeforeMoveXYCursorEventHandler(newWidthCursor_BeforeMove);
            newCursor.AfterMove += newCursor_AfterMove;
            m_graph.Cursors.Add(newCursor);
            m_multipleCursors.Add(newCursor);
        }

        /// <summary>
        /// Removes the last cursor only if it is a width cursor; a plain cursor at the end is left
        /// where it is.
        /// </summary>
        public void RemoveWidthCursor()
        {
            if (m_multipleCursors.Count > 0)
            {
                DoubleLineCursor cursor = m_multipleCursors[m_multipleCursors.Count - 1] as DoubleLineCursor;
                if (cursor == null) return;
                m_graph.Cursors.Remove(cursor);
                m_multipleCursors.Remove(cursor);
            }
        }

        /// <summary>
        /// Maps each cursor's X position to its window width, keeping the larger width when two
        /// cursors sit at the same X. For example, cursors at 50 with widths 10 and 20 give {50:
        /// 20}. The loop casts every entry to DoubleLineCursor, so the list must hold only width
        /// cursors.
        /// </summary>
        public Dictionary<double, double> GetCursosLocationWidth()
        {
            Dictionary<double, double> result = new Dictionary<double, double>();
            foreach (DoubleLineCursor c in m_multipleCursors)
            {
                if(result.ContainsKey(c.XPosition))
                {
                    result[c.XPosition] = Math.Max(result[c.XPosition], c.WnWidth);
                }else
                {
                    result.Add(c.XPosition, c.WnWidth);
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the output color and both column-width lists under the current user; any registry
        /// error is swallowed so saving never interrupts Leave or handle destruction.
        /// </summary>
        public void RegistrySaveState()
        {
            try
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Garvodor\PlugsIns\PreviewPlugInData1D");
                key.SetValue("OutputColor", m_cbOutputColor.Text);
                key.SetValue("InputColumnWidths", LVColumnWidthsAsString(m_lvInput.Columns));
                key.SetValue("OutputColumnWidths", LVColumnWidthsAsString(m_lvOutput.Columns));
                key.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Joins column widths with commas, e.g. "45,150,50" for the designer's input columns; an
        /// empty collection gives an empty string.
        /// </summary>
        private string LVColumnWidthsAsString(ListView.ColumnHeaderCollection columns)
        {
            string value = "";
            foreach (ColumnHeader col in columns)
            {
                if (value.Length > 0) value += ",";
                value += col.Width.ToString();
            }
            return value;
        }
        
        /// <summary>
        /// Reads the saved settings, creating the key if it is missing. An absent color value
        /// defaults to "Red", and if the combo box text is still empty after being set,
        /// "YellowGreen" is used. Unlike saving, errors here are not caught.
        /// </summary>
        public void RegistryRestoreState()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Garvodor\PlugsIns\PreviewPlugInData1D");
            // Assigning Text on the drop-down list selects the matching entry, which runs
            // m_cbOutputColor_SelectedIndexChanged and recolors output plots and the reference
            // cursor.
            m_cbOutputColor.Text = key.GetValue("OutputColor", "Red").ToString();
            if(m_cbOutputColor.Text.Length <= 0) m_cbOutputColor.Text = "YellowGreen";
            RestoreLVColumnWidths(key.GetValue("InputColumnWidths", "").ToString(), m_lvInput.Columns);
            RestoreLVColumnWidths(key.GetValue("OutputColumnWidths", "").ToString(), m_lvOutput.Columns);
            key.Close();
        }

        /// <summary>
        /// Applies saved widths only when their count equals the column count, so a stored "45,150"
        /// is ignored for three columns. An empty string means nothing was saved and leaves the
        /// widths alone; each part must parse as an integer, since Convert.ToInt32 throws
        /// otherwise.
        /// </summary>
        private void RestoreLVColumnWidths(string columnWidthsStr, ListView.ColumnHeaderCollection columns)
        {
            if (columnWidthsStr.Length == 0) return;
            int[] widths = columnWidthsStr.Split(',').Select(n => Convert.ToInt32(n)).ToArray();
            int length = widths.Count();
            if (length > 0 && length == columns.Count)
            {
                for (int i = 0; i < length; i++)
                {
                    columns[i].Width = widths[i];
                }
            }
        }

        /// <summary>
        /// Refills m_previewInput from the given collection, passing each item through
        /// PlugInData.UpdatePlugInDataLabel; a null argument keeps the current contents.
        /// </summary>
        private void UpdateInputLabels(PlugInDataCollection input)
        {
            if (input != null)
            {
                m_previewInput.Clear();
                foreach (PlugInData data in input)
                {
                    m_previewInput.Add(PlugInData.UpdatePlugInDataLabel(data));
                }
            }
        }

        private void UpdateOutputLabels(PlugInDataCollection output)
        {
            if (output != null)
            {
                m_previewOutput.Clear();
                foreach (PlugInData data in output)
                {
                    m_previewOutput.Add(PlugInData.UpdatePlugInDataLabel(data));
                }
            }
        }

        /// <summary>
        /// Rebuilds the graph from Input. ClearGraph removes every plot and Y axis, output plots
        /// included, so outputs have to be loaded again afterwards.
        /// </summary>
        public void LoadInputPlots()
        {
            ClearGraph();
            ClearInputList();
            // Starts as inverted and is ANDed with each input's flag in AddInputPlot, so the X
            // axis ends up inverted only when every input asks for it; with no inputs it stays
            // inverted.
            XAxisInverted = true;
            foreach (PlugInData1D data in Input)
            {
                AddInputPlot(data);
            }
            if (Input.Count > 0)
            {
                // The reference cursor and every range cursor are moved onto the first input's
                // plot so they track that trace until the user selects another input.
                WaveformPlot plot = Waveform(Input[0] as PlugInData1D);
                if (plot != null)
                {
                    m_singleReferenceCursor.Plot = plot;
                    foreach (PreviewPlugInData1DSelectRange range in m_selectRanges)
                    {
                        ((XYCursor)range.MinTag).Plot = plot;
                        ((XYCursor)range.MaxTag).Plot = plot;
                    }
                }
            }
        }

        public void AddInputPlot(PlugInData1D data)
        {
            AddPlot(data);
            AddInputListItem(data);
            // One input that is not inverted turns inversion off for good during this load.
            XAxisInverted = XAxisInverted && data.XAxisInverted;
        }

        public void AddOutputPlot(PlugInData1D data)
        {
            // Only data that allows overriding takes the color chosen in the combo box; other data
            // keeps its own color.
            if(data.DoOverrideColor)
                data.Color = m_cbOutputColor.Text;
            AddPlot(data);
            AddOutputListItem(data);
        }

        /// <summary>
        /// With OutputListOnly set, only list rows are rebuilt and no plots are added; otherwise
        /// existing output plots and rows are removed and then added again from Output.
        /// </summary>
        public void LoadOutputPlots()
        {
            if (OutputListOnly)
            {
                LoadOutputList();
            }
            else
            {
                ClearOutputList();
                foreach (PlugInData1D data in Output)
                {
                    AddOutputPlot(data);
                }
            }
        }

        /// <summary>
        /// Rebuilds only the output list. Every 1D item is given the combo box color here, whether
        /// or not it allows overriding, and value items get a row with no plot.
        /// </summary>
        public void LoadOutputList()
        {
            m_lvOutput.Items.Clear();
            foreach (PlugInData data in Output)
            {
                if(data is PlugInData1D)
                {
                    ((PlugInData1D)data).Color = m_cbOutputColor.Text;
                    AddOutputListItem(data as PlugInData1D);
                }else if(data is PlugInDataValue)
                {
                    AddOutputListItem(data as PlugInDataValue);
                }
            }
        }

        /// <summary>
        /// Only PlugInDataValue entries are taken from the collection; any other kind is skipped.
        /// </summary>
        public void LoadValueList(PlugInDataCollection values)
        {
            m_lvValues.Items.Clear();
            foreach (PlugInData data in values)
            {
                if (data is PlugInDataValue)
                {
                    AddOutputListItem(data as PlugInDataValue);
                }
            }
        }

        /// <summary>
        /// Removes the previous sub-output plots, then draws each one as a gray dashed line so it
        /// stands apart from the colored input and output traces.
        /// </summary>
        public void LoadSubOutputPlots()
        {
            ClearSubOutputList();
            foreach (PlugInData1D data in SubOutput)
            {
                AddPlot(data);
                WaveformPlot waveform = Waveform(data);
                // The line style is set after AddPlot, which assigns the data's own DrawColor, so
                // the gray overrides it.
                waveform.LineColor = Color.Gray;
                waveform.LineStyle = LineStyle.Dash;
            }
        }

        /// <summary>
        /// Appends the given outputs, or replaces the current ones when clear is true, giving each
        /// the combo box color. Does nothing when OutputListOnly is set.
        /// </summary>
        public void LoadOutputPlots(PlugInDataCollection output, bool clear)
        {
            if (!OutputListOnly)
            {
                if (clear)
                {
                    ClearOutputList();
                }
                foreach(PlugInData1D data in output)
                {
                    data.Color = m_cbOutputColor.Text;
                    AddPlot(data);
                    AddOutputListItem(data);
                }
            }
        }

        /// <summary>
        /// Creates or reuses the plot tagged with this data and fills it. Data whose resolution is
        /// 0, NaN or infinite is skipped completely, because the X increment is 1 / Resolution.
        /// </summary>
        private void AddPlot(PlugInData1D data)
        {
            if (0 == data.Resolution || double.IsNaN(data.Resolution) || double.IsInfinity(data.Resolution))
            {
                return;
            }

            // Get the appropriate waveform plot to create
            WaveformPlot plot = Waveform(data);
            if (!m_graph.Plots.Contains(plot)) {
                m_graph.Plots.Add(plot);
            }

            // The history must hold every sample; Math.Max keeps the capacity at least 1 for empty
            // data.
            plot.HistoryCapacity = Math.Max(1, data.Length);
            plot.ClearData();
            // Samples are spaced evenly from Start: with Start 10 and Resolution 4 the increment
            // is 0.25, so points sit at 10, 10.25, 10.5 and so on.
            plot.DefaultStart = data.Start;
            plot.DefaultIncrement = 1 / data.Resolution;
            plot.YAxis = ObtainYAxis(data);
            plot.XAxis = ObtainXAxis(data);
            plot.LineColor = data.DrawColor;
            plot.Visible = true;
            // The Tag links the plot back to its data; Waveform and the list handlers find plots
            // through it.
            plot.Tag = data;

            // Empty data leaves the plot cleared but still visible and in the graph.
            if (data.Data.Length != 0)
            {
                plot.PlotY(data.Data);
            }
        }

        /// <summary>
        /// The first column holds the 1-based row number; the checkbox reflects and later drives
        /// the data's IsVisible flag.
        /// </summary>
        private void AddInputListItem(PlugInData1D data)
        {
            int index = m_lvInput.Items.Count+1;
            ListViewItem item = new ListViewItem(new string[] { index.ToString(), data.Name, data.DataType}, 0);
            item.Tag = data;
            item.Checked = data.IsVisible;
            m_lvInput.Items.Add(item);
        }

        /// <summary>
        /// The first column is the 1-based position of this output's source among the inputs, or 0
        /// when no input matches, so outputs can be matched by eye to the inputs they came from.
        /// </summary>
        private void AddOutputListItem(PlugInData1D data)
        {            
            int index = GetOutputIndex(data);
            ListViewItem item = new ListViewItem(new string[] { index.ToString(), data.Name, data.DataType }, 0);
            item.Tag = data;
            item.Checked = data.IsVisible;
            m_lvOutput.Items.Add(item);
        }

        /// <summary>
        /// Value rows have no plot, so they are always checked.
        /// </summary>
        private void AddOutputListItem(PlugInDataValue data)
        {
            int index = GetOutputIndex(data);
            ListViewItem item = new ListViewItem(new string[] { index.ToString(), data.Name, data.DataType }, 0);
            item.Tag = data;
            item.Checked = true;
            m_lvOutput.Items.Add(item);
        }

        /// <summary>
        /// Finds the row whose tagged data has the same Reference as the given data, comparing by
        /// Reference rather than object identity; returns null when none matches.
        /// </summary>
        private ListViewItem ListViewItem(ListView lView, PlugInData data)
        {
            foreach (ListViewItem item in lView.Items)
            {
                if ((item.Tag as PlugInData).Reference == data.Reference)
                {
                    return item;
                }
            }
            return null;
        }

        public void AddOutputColumn(string header)
        {
            m_lvOutput.Columns.Add(header);
        }

        /// <summary>
        /// Out-of-range column indexes are swallowed, so callers need not check the column count.
        /// </summary>
        public void SetInputColumnWidth(int col, int width)
        {
            try
            {
                m_lvInput.Columns[col].Width = width;
            }
            catch
            {
            }
        }

        public void SetOutputColumnWidth(int col, int width)
        {
            try
            {
                m_lvOutput.Columns[col].Width = width;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the text of column col in the output row for this data. If the row has col or fewer
        /// cells, one cell is appended at the end instead, whatever col is; for example col 5 on a
        /// three-cell row writes cell 3. Rows that are not found are ignored.
        /// </summary>
        public void SetOutputValue(int col, PlugInData data, string value)
        {
            ListViewItem item = ListViewItem(m_lvOutput, data);
            if (item != null)
            {
                try
                {
                    if (item.SubItems.Count <= col)
                    {
                        item.SubItems.Add(value);
                    }
                    else
                    {
                        item.SubItems[col].Text = value;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Walks Input in order, counting from 1, and returns the position whose Reference equals
        /// data.SrcReference. For example, with inputs A, B and C and an output derived from B, the
        /// result is 2; 0 means no input matches.
        /// </summary>
        public int GetOutputIndex(PlugInData1D data)
        {
            int i = 1;
            foreach (PlugInData1D d in Input)
            {
                if (d.Reference == data.SrcReference)
                {
                    return i;
                }
                i++;
            }
            return 0;
        }

        /// <summary>
        /// Same lookup as the 1D overload, for value outputs. Input entries are cast to
        /// PlugInData1D by the loop.
        /// </summary>
        public int GetOutputIndex(PlugInDataValue data)
        {
            int i = 1;
            foreach (PlugInData1D d in Input)
            {
                if (d.Reference == data.SrcReference)
                {
                    return i;
                }
                i++;
            }
            return 0;
        }

        /// <summary>
        /// Returns the visible area of the plot at the given index in axis units: X and Y are the
        /// axis minimums, width and height are the axis spans.
        /// </summary>
        public RectangleF GetAOI(int index)
        {
            return new RectangleF((float)m_graph.Plots[index].XAxis.Range.Minimum, (float)m_graph.Plots[index].YAxis.Range.Minimum, (float)(m_graph.Plots[index].XAxis.Range.Maximum - m_graph.Plots[index].XAxis.Range.Minimum), (float)(m_graph.Plots[index].YAxis.Range.Maximum - m_graph.Plots[index].YAxis.Range.Minimum));
        }

        /// <summary>
        /// Sets both axes of the plot at the given index from a rectangle, ordering each pair with
        /// Min and Max so a rectangle with negative width or height still gives increasing ranges.
        /// </summary>
        public void SetAOI(int index, RectangleF rect)
        {
            m_graph.Plots[index].XAxis.Range = new Range(Math.Min(rect.Left, rect.Right), Math.Max(rect.Left, rect.Right));
            m_graph.Plots[index].YAxis.Range = new Range(Math.Min(rect.Bottom, rect.Top), Math.Max(rect.Bottom, rect.Top));
        }
        
        /// <summary>
        /// Removes all plots and all Y axes; the shared X axis stays.
        /// </summary>
        public void ClearGraph()
        {
            m_graph.Plots.Clear();
            m_graph.YAxes.Clear();
        }

        public void ClearInputList()
        {
            m_lvInput.Items.Clear();
        }

        /// <summary>
        /// Removes the plot of each 1D output row before clearing the rows, since afterwards the
        /// rows would no longer say which plots were outputs.
        /// </summary>
        public void ClearOutputList()
        {
            foreach (ListViewItem item in m_lvOutput.Items)
            {
                if (item.Tag is PlugInData1D)
                {
                    m_graph.Plots.Remove(Waveform(item.Tag as PlugInData1D));
                }
            }
            m_lvOutput.Items.Clear();
        }

        public void ClearSubOutputList()
        {
            foreach (PlugInData1D data in SubOutput)
            {
                m_graph.Plots.Remove(Waveform(data));
            }
        }

        /// <summary>
        /// Every plot shares one X axis, so its caption is overwritten by the XLabel of the most
        /// recently added data.
        /// </summary>
        private XAxis ObtainXAxis(PlugInData1D data)
        {
            XAxis.Caption = data.XLabel;
            
            return XAxis;
        }

        /// <summary>
        /// Returns the existing Y axis whose caption equals the data's DataTypeLabel, or creates
        /// one; data sharing a type label therefore shares a Y scale. For example, two inputs
        /// labelled alike plot on one axis and a third with another label gets a second axis.
        /// </summary>
        private YAxis ObtainYAxis(PlugInData1D data)
        {
            foreach (YAxis axis in m_graph.YAxes)
            {
                if (axis.Caption == data.DataTypeLabel)
                {
                    return axis;
                }
            }
            YAxis yaxis = new YAxis();
            yaxis.Caption = data.DataTypeLabel;
            m_graph.YAxes.Add(yaxis);
            return yaxis;
        }

        /// <summary>
        /// Matches plots by reference equality of Tag. When nothing matches, a new plot that is not
        /// in the graph is returned, so callers always get an object back; AddPlot relies on this
        /// to create plots.
        /// </summary>
        private WaveformPlot Waveform(PlugInData1D data)
        {
            foreach (WaveformPlot p in m_graph.Plots)
            {
                if (p.Tag == data) return p;
            }
            return new WaveformPlot();
        }

        public void AddSelectRange(PreviewPlugInData1DSelectRange range)
        {
            // Defaults to blue cursors with labels shown.
            this.AddSelectRange(range, Color.Blue, true);
        }

        /// <summary>
        /// Creates a min and a max cursor at the range's bounds and stores them in MinTag and
        /// MaxTag so the range and its cursors can be kept in sync later. Dragging either one sets
        /// m_movingCursor for mouse-up.
        /// </summary>
        public void AddSelectRange(PreviewPlugInData1DSelectRange range, Color color, bool showLabel)
        {
            m_selectRanges.Add(range);
            XYCursor min = new XYCursor();
            min.LabelVisible = showLabel;
            min.LabelDisplay = XYCursorLabelDisplay.None;
            min.HorizontalCrosshairMode = CursorCrosshairMode.None;
            min.Color = color;
            min.XPosition = range.Min;
            m_graph.Cursors.Add(min);
            min.BeforeMove += new BeforeMoveXYCursorEventHandler(minCursor_BeforeMove);

            XYCursor max = new XYCursor();
            max.LabelVisible = showLabel;
            max.LabelDisplay = XYCursorLabelDisplay.None;
            max.HorizontalCrosshairMode = CursorCrosshairMode.None;
            max.Color = color;
            max.XPosition = range.Max;
            m_graph.Cursors.Add(max);
            max.BeforeMove += new BeforeMoveXYCursorEventHandler(maxCursor_BeforeMove);

            range.MinTag = min;
            range.MaxTag = max;

            // Once attached to the first input's plot, the cursors may settle on other X values,
            // so those positions are copied back into the range.
            if (Input.Count > 0)
            {
                WaveformPlot plot = Waveform(Input[0] as PlugInData1D);
                if (plot != null)
                {
                    min.Plot = plot;
                    max.Plot = plot;
                    range.Min = min.XPosition;
                    range.Max = max.XPosition;
                }
            }
        }
        
        /// <summary>
        /// Returns null for an index at or past the end of the list.
        /// </summary>
        public PreviewPlugInData1DSelectRange SelectRange(int index)
        {
            if(index < m_selectRanges.Count)
            {
                return m_selectRanges[index];
            }else
            {
                return null;
            }
        }

        public void UpdateSelectRange(PreviewPlugInData1DSelectRange range)
        {
            UpdateSelectRange(range, false);
        }

        /// <summary>
        /// Moves the range's cursors to its Min and Max. If a cursor ends up somewhere else than
        /// requested, the range takes the cursor's position and CursorMoved is raised unless
        /// suppressEvent is true. Errors, such as tags that are not cursors, are swallowed.
        /// </summary>
        public void UpdateSelectRange(PreviewPlugInData1DSelectRange range, bool suppressEvent)
        {
            try
            {
                XYCursor min = (XYCursor)(range.MinTag);
                XYCursor max = (XYCursor)(range.MaxTag);
                min.XPosition = range.Min;
                max.XPosition = range.Max;
                // The comparison reads XPosition back after setting it, so it detects only
                // positions the cursor did not keep as given.
                if (min.XPosition != range.Min || max.XPosition != range.Max)
                {
                    range.Min = min.XPosition;
                    range.Max = max.XPosition;
                    if (!suppressEvent)
                    {
                        if (CursorMoved != null) CursorMoved();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Errors, such as tags that are not cursors, are swallowed; Show works the same way.
        /// </summary>
        public void HideSelectRange(PreviewPlugInData1DSelectRange range)
        {
            try
            {
                XYCursor min = (XYCursor)(range.MinTag);
                XYCursor max = (XYCursor)(range.MaxTag);
                min.Visible = false;
                max.Visible = false;
            }
            catch
            {
            }
        }

        public void ShowSelectRange(PreviewPlugInData1DSelectRange range)
        {
            try
            {
                XYCursor min = (XYCursor)(range.MinTag);
                XYCursor max = (XYCursor)(range.MaxTag);
                min.Visible = true;
                max.Visible = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds one vertical cursor for the select cursor and stores it in the Tag; drags set
        /// m_movingCursor so X is updated on mouse-up.
        /// </summary>
        public void AddSelectCursor(SelectCursor cursor, Color color, bool showLabel)
        {
            m_cursors.Add(cursor);
            XYCursor xycursor = new XYCursor();
            xycursor.LabelVisible = showLabel;
            xycursor.LabelDisplay = XYCursorLabelDisplay.None;
            xycursor.HorizontalCrosshairMode = CursorCrosshairMode.None;
            xycursor.Color = color;
            xycursor.XPosition = cursor.X;
            m_graph.Cursors.Add(xycursor);
            xycursor.BeforeMove += new BeforeMoveXYCursorEventHandler(selectCursor_BeforeMove);

            cursor.Tag = xycursor;
        }
        
        public void HideSelectCursor(SelectCursor cursor)
        {
            XYCursor xycursor = (XYCursor)(cursor.Tag);
            if (xycursor != null)
            {
                xycursor.Visible = false;
            }
        }

        public void ShowSelectCursor(SelectCursor cursor)
        {
            XYCursor xycursor = (XYCursor)(cursor.Tag);
            if (xycursor != null)
            {
                xycursor.Visible = true;
            }
        }

        public void UpdateSelectCursor(SelectCursor cursor)
        {
            UpdateSelectCursor(cursor, false);
        }

        /// <summary>
        /// Attaches the graph cursor to the plot of the given data before moving it to cursor.X.
        /// </summary>
        public void UpdateSelectCursor(SelectCursor cursor, PlugInData1D plot)
        {
            XYCursor xycursor = (XYCursor)(cursor.Tag);

            if (xycursor != null)
            {
                xycursor.Plot = Waveform(plot);
            }
            UpdateSelectCursor(cursor, false);
        }

        /// <summary>
        /// Moves the graph cursor to cursor.X only once it has a plot with both axes; before that
        /// the X value is not applied.
        /// </summary>
        public void UpdateSelectCursor(SelectCursor cursor, bool suppressEvent)
        {
            try
            {
                XYCursor xycursor = (XYCursor)(cursor.Tag);

                if (xycursor != null && xycursor.Plot != null && xycursor.Plot.XAxis != null && xycursor.Plot.YAxis != null)
                {
                    xycursor.XPosition = cursor.X;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Puts a snapping marker on each plot tagged with inputData, at X = valData.Value, with Y
        /// read from the sample at index (Value - DefaultStart) / DefaultIncrement. For example,
        /// start 10, increment 0.25 and value 11 give sample 4. The value must fall inside the
        /// plot's data for that index to exist.
        /// </summary>
        public void AddXValueCursor(PlugInData1D inputData, PlugInDataValue valData)
        {
            foreach (WaveformPlot plot in m_graph.Plots)
            {
                if (plot.Tag == inputData)
                {
                    XYCursor cursor = new XYCursor();
                    cursor.SnapMode = CursorSnapMode.SnapToPoint;
                    cursor.XPosition = valData.Value;
                    cursor.YPosition = plot.GetYData()[(int)((valData.Value - plot.DefaultStart) / plot.DefaultIncrement)];
                    cursor.LabelDisplay = XYCursorLabelDisplay.None;
                    cursor.LabelVisible = true;
                    cursor.Visible = true;
                    cursor.VerticalCrosshairMode = CursorCrosshairMode.None;
                    cursor.HorizontalCrosshairMode = CursorCrosshairMode.None;
                    cursor.LabelBackColor = Color.Transparent;
                    cursor.LabelForeColor = plot.LineColor;
                    // The Tag ties the marker to its value so RemoveXValueCursor,
                    // RemoveValueCursors and the value list checkboxes can find it.
                    cursor.Tag = valData;
                    cursor.Plot = plot;
                    m_graph.Cursors.Add(cursor);
                }
            }
        }
        
        /// <summary>
        /// Collects matches first and removes them afterwards, since removing from m_graph.Cursors
        /// while enumerating it is not allowed.
        /// </summary>
        public void RemoveValueCursors()
        {
            List<XYCursor> listRemove = new List<XYCursor>();
            foreach (XYCursor c in m_graph.Cursors)
            {
                if (c.Tag is PlugInDataValue)
                {
                    listRemove.Add(c);
                }
            }
            foreach (XYCursor c in listRemove)
            {
                m_graph.Cursors.Remove(c);
            }
        }

        /// <summary>
        /// Removes only the first cursor tagged with this value and returns at once, so the
        /// enumeration does not go on over a collection that has just changed.
        /// </summary>
        public void RemoveXValueCursor(PlugInDataValue valData)
        {
            foreach (XYCursor c in m_graph.Cursors)
            {
                if (c.Tag == valData)
                {
                    m_graph.Cursors.Remove(c);
                    return;
                }
            }
        }

        public bool InputMultiSelect
        {
            get { return m_lvInput.MultiSelect; }
            set
            {
                m_lvInput.MultiSelect = value;
            }
        }

        public bool OutputMultiSelect
        {
            get { return m_lvOutput.MultiSelect; }
            set
            {
                m_lvOutput.MultiSelect = value;
            }
        }

        /// <summary>
        /// Reads and writes inversion on the first X axis, which every plot shares.
        /// </summary>
        public bool XAxisInverted
        {
            get { return this.m_graph.XAxes[0].Inverted;  }
            set { this.m_graph.XAxes[0].Inverted = value;  }
        }

        private void PreviewPlugInData1D_Load(object sender, EventArgs e)
        {
            RegistryRestoreState();
        }

        private void PreviewPlugInData1D_Leave(object sender, EventArgs e)
        {
            RegistrySaveState();
        }

        /// <summary>
        /// Pins the color combo box 10 pixels from the right edge and keeps the label at its
        /// previous distance to the left of it. Width-cursor bands are resized because pixels per X
        /// unit change with the plot area.
        /// </summary>
        private void PreviewPlugInData1D_SizeChanged(object sender, EventArgs e)
        {
            int deltaLeft = m_cbOutputColor.Left - m_lblOutputColor.Left;
            m_cbOutputColor.Left = this.Width - m_cbOutputColor.Width - 10;
            m_lblOutputColor.Left = m_cbOutputColor.Left - deltaLeft;
            foreach(XYCursor cursor in m_multipleCursors)
            {
                DoubleLineCursor c = cursor as DoubleLineCursor;
                if (c == null) continue;
                c.VerticalCrosshairSpace = CursorWidth(c.WnWidth);
            }
        }

        /// <summary>
        /// Highlights the selected input traces and moves the reference and range cursors onto the
        /// selected plot. The output selection is cleared first so only one list has highlighted
        /// traces.
        /// </summary>
        private void m_lvInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            // BeginUpdate and EndUpdate hold back redraws while many plot properties change.
            m_graph.BeginUpdate();
            m_lvOutput.SelectedItems.Clear();
            // Every trace goes back to normal width before the selected ones are thickened.
            foreach (WaveformPlot p in m_graph.Plots)
            {
                p.LineWidth = 1.0F;
                p.AntiAliased = false;
            }
            foreach (ListViewItem item in m_lvInput.SelectedItems)
            {
                if (item.Tag is PlugInData1D)
                {
                    PlugInData1D data = (PlugInData1D)item.Tag;
                    WaveformPlot plot = Waveform(data);
                    if (plot != null)
                    {
                        plot.LineWidth = 2.0F;
                        plot.AntiAliased = true;
                        // With several rows selected, the cursors end up on the last selected
                        // plot.
                        m_singleReferenceCursor.Plot = plot;

                        foreach (PreviewPlugInData1DSelectRange range in m_selectRanges)
                        {
                            XYCursor min = (XYCursor)(range.MinTag);
                            XYCursor max = (XYCursor)(range.MaxTag);
                            // Positions are saved before the cursors change plot, because
                            // attaching to a new plot can move them, and are then applied again.
                            double xMin = min.XPosition;
                            double xMax = max.XPosition;
                            min.Plot = plot;
                            min.XPosition = xMin;
                            max.Plot = plot;
                            max.XPosition = xMax;

                            // The range takes the positions the cursors settled on, which may
                            // differ from the saved ones.
                            range.Min = min.XPosition;
                            range.Max = max.XPosition;
                        }
                    }
                    if (SelectInput != null)
                    {
                        SelectInput(data);
                    }
                }
            }
            m_graph.EndUpdate();

            if (NotifyInputSelectionChanged != null)
            {
                // Raised once per change, after all per-item SelectInput calls.
                NotifyInputSelectionChanged(m_lvInput.SelectedIndices);
            }
        }

        /// <summary>
        /// The row is drawn by the system; this handler only picks a signal icon tinted in the
        /// data's color, so the icon matches the trace.
        /// </summary>
        private void m_lvInput_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;

            try
            {
                Color color;
                int index;
                color = ((PlugInData1D)e.Item.Tag).DrawColor;
                index = e.Item.ImageIndex;
                // Each tinted icon carries its color in its top-left pixel, so that pixel
                // identifies icons already made and each color is generated only once.
                for (int i = 0; i < m_lvInput.SmallImageList.Images.Count; i++)
                {
                    Image image = m_lvInput.SmallImageList.Images[i];
                    if (image is Bitmap)
                    {
                        Color pixel = ((Bitmap)image).GetPixel(0, 0);
                        if (pixel.R == color.R && pixel.G == color.G && pixel.B == color.B)
                        {
                            if (index != i)
                            {
                                e.Item.ImageIndex = i;
                            }
                            return;
                        }
                    }
                }

                // No icon matched, so the base icon is copied and tinted.
                Bitmap bitmap = (Bitmap)(m_lvInput.SmallImageList.Images[0].Clone());

                for (int i = 0; i < bitmap.Width; i++)
                {
                    for (int j = 0; j < bitmap.Height; j++)
                    {
                        Color pixel = bitmap.GetPixel(i, j);
                        // The red channel is used as a lightness mix: dark pixels take the data
                        // color and white stays white. For example, with a color red of 200, a
                        // pixel red of 128 gives percent ≈ 0.502 and r = 200 + 55 × 0.502 ≈ 227.
                        double percent = pixel.R / 255.0;
                        int r = (int)(color.R + (255.0 - color.R) * percent);
                        int g = (int)(color.G + (255.0 - color.G) * percent);
                        int b = (int)(color.B + (255.0 - color.B) * percent);
                        bitmap.SetPixel(i, j, Color.FromArgb(r, g, b));
                    }
                }
                Color linePixel = Color.FromArgb(255, color);
                // Stamps the exact color into the top-left pixel, the key the lookup above matches
                // on.
                bitmap.SetPixel(0, 0, linePixel);
                m_lvInput.SmallImageList.Images.Add(bitmap);
                int newIndex = m_lvInput.SmallImageList.Images.Count - 1;
                e.Item.ImageIndex = newIndex;
            }
            catch
            {
            }
        }

        private void m_lvInput_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Keeps the plot's visibility and the data's IsVisible flag in step with the checkbox,
        /// then notifies the host. Rows whose tag is not 1D data only raise the notification.
        /// </summary>
        private void m_lvInput_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Tag is PlugInData1D)
            {
                Waveform((PlugInData1D)e.Item.Tag).Visible = e.Item.Checked;
                (e.Item.Tag as PlugInData1D).IsVisible = e.Item.Checked;
            }
            if(NotifyInputItemChecked != null)
            {
                NotifyInputItemChecked();
            }
        }

        /// <summary>
        /// Highlights the selected output traces after clearing any input selection. When nothing
        /// is selected, SelectOutput is raised once with null so the host can clear its output
        /// view.
        /// </summary>
        private void m_lvOutput_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_graph.BeginUpdate();
            m_lvInput.SelectedItems.Clear();
            foreach (WaveformPlot p in m_graph.Plots)
            {
                p.LineWidth = 1.0F;
                p.AntiAliased = false;
            }

            if (m_lvOutput.SelectedItems.Count <= 0)
            {
                if (SelectOutput != null)
                {
                    SelectOutput(null);
                }
                // The early return must still end the update begun above, or the graph would stay
                // frozen.
                m_graph.EndUpdate();
                return;
            }

            foreach(ListViewItem item in m_lvOutput.SelectedItems)
            {
                if (item.Tag is PlugInData1D)
                {
                    PlugInData1D data = (PlugInData1D)item.Tag;
                    WaveformPlot plot = Waveform(data);
                    if (plot != null)
                    {
                        plot.LineWidth = 2.0F;                        
                        plot.AntiAliased = true;
                    }
                    if (SelectOutput != null)
                    {
                        SelectOutput(data);
                    }
                }
            }
            m_graph.EndUpdate();
        }

        /// <summary>
        /// Same icon tinting as for inputs. Rows holding values rather than 1D data leave right
        /// away and keep the default icon.
        /// </summary>
        private void m_lvOutput_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;

            try
            {
                if (!(e.Item.Tag is PlugInData1D))
                {
                    return;
                }

                Color color;
                int index;
                color = ((PlugInData1D)e.Item.Tag).DrawColor;
                index = e.Item.ImageIndex;
                for (int i = 0; i < m_lvOutput.SmallImageList.Images.Count; i++)
                {
                    Image image = m_lvOutput.SmallImageList.Images[i];
                    if (image is Bitmap)
                    {
                        Color pixel = ((Bitmap)image).GetPixel(0, 0);
                        if (pixel.R == color.R && pixel.G == color.G && pixel.B == color.B)
                        {
                            if (index != i)
                            {
                                e.Item.ImageIndex = i;
                            }
                            return;
                        }
                    }
                }

                Bitmap bitmap = (Bitmap)(m_lvOutput.SmallImageList.Images[0].Clone());

                for (int i = 0; i < bitmap.Width; i++)
                {
                    for (int j = 0; j < bitmap.Height; j++)
                    {
                        Color pixel = bitmap.GetPixel(i, j);
                        double percent = pixel.R / 255.0;
                        int r = (int)(color.R + (255.0 - color.R) * percent);
                        int g = (int)(color.G + (255.0 - color.G) * percent);
                        int b = (int)(color.B + (255.0 - color.B) * percent);
                        bitmap.SetPixel(i, j, Color.FromArgb(r, g, b));
                    }
                }
                Color linePixel = Color.FromArgb(255, color);
                bitmap.SetPixel(0, 0, linePixel);
                m_lvOutput.SmallImageList.Images.Add(bitmap);
                int newIndex = m_lvOutput.SmallImageList.Images.Count - 1;
                e.Item.ImageIndex = newIndex;
            }
            catch
            {
            }
        }

        private void m_lvOutput_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Right-click shows the copy menu at the pointer; the row under the pointer is not
        /// selected by this handler.
        /// </summary>
        private void m_lvOutput_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                m_outputRightClickMenu.Show(m_lvOutput, e.Location);
            }
        }

        /// <summary>
        /// Same visibility sync as for input rows.
        /// </summary>
        private void m_lvOutput_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Tag is PlugInData1D)
            {
                Waveform((PlugInData1D)e.Item.Tag).Visible = e.Item.Checked;
                (e.Item.Tag as PlugInData1D).IsVisible = e.Item.Checked;
            }
            if (NotifyOutputItemChecked != null)
            {
                NotifyOutputItemChecked();
            }
        }

        /// <summary>
        /// A subscribed CopyToClipboard handler takes over completely. Otherwise the selected rows
        /// are joined with tabs between cells and CRLF after each row, e.g. "1\tA\tV\r\n", and
        /// nothing is copied when nothing is selected.
        /// </summary>
        private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CopyToClipboard != null)
            {
                CopyToClipboard(m_lvOutput.SelectedItems);
            }else
            {
                string cpyStr = "";
                foreach (ListViewItem rowItem in m_lvOutput.SelectedItems)
                {
                    int count = rowItem.SubItems.Count;
                    for (int i = 0; i < count; i++)
                    {
                        cpyStr += rowItem.SubItems[i].Text;
                        if (i < count - 1) cpyStr += "\t";
                    }
                    cpyStr += "\r\n";
                }
                if (cpyStr.Length > 0) Clipboard.SetText(cpyStr);
            }
        }

        /// <summary>
        /// Shows or hides every graph cursor whose Tag is the same object as the checked row's tag,
        /// which links value rows to the markers from AddXValueCursor.
        /// </summary>
        private void m_lvValues_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            foreach (XYCursor c in m_graph.Cursors)
            {
                if (c.Tag == e.Item.Tag)
                    c.Visible = e.Item.Checked;
            }
        }

        /// <summary>
        /// Populate the color options in the combo box.
        /// </summary>
        private void PopulateColorOptions(ComboBox cb)
        {
            // Lists every Color-typed property of System.Drawing.Color, which are the named
            // colors, minus Transparent; the names are later turned back into colors with
            // Color.FromName.
            System.Reflection.PropertyInfo[] c = typeof(System.Drawing.Color).GetProperties();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i].PropertyType.Name == "Color" && c[i].Name != "Transparent")
                {
                    cb.Items.Add(c[i].Name);
                }
            }
        }

        /// <summary>
        /// Draws a 20-pixel swatch with a black border and the color's name to its right.
        /// </summary>
        private void DrawColorOption(string colorName, Graphics g,
            Font f, Rectangle bounds)
        {
            Pen p = new Pen(Color.Black);
            SolidBrush b = new SolidBrush(Color.FromName(colorName));
            Rectangle rc = new Rectangle(bounds.Left + 1, bounds.Top + 1,
               20, bounds.Height - 2);

            // Fill the color rectangle.
            g.FillRectangle(b, rc);

            // Draw a rectangle around the color area.
            g.DrawRectangle(p, rc);

            // Draw the name next to the color block.
            SolidBrush bk = new SolidBrush(Color.Black);
            g.DrawString(colorName, f, bk,
                new PointF((float)rc.Right + 5, (float)rc.Top));
        }

        /// <summary>
        /// When e.Index is -1 (no item) the Items lookup throws and the catch skips drawing.
        /// </summary>
        private void m_cbOutputColor_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                if (sender is ComboBox)
                {
                    string sColorName = ((ComboBox)sender).Items[e.Index].ToString();
                    DrawColorOption(sColorName, e.Graphics, e.Font, e.Bounds);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Recolors every output plot and its data whose DoOverrideColor is set, then repaints the
        /// output list so the tinted icons follow. The reference cursor takes the same color even
        /// when there is no output.
        /// </summary>
        private void m_cbOutputColor_SelectedIndexChanged(object sender, EventArgs e)        
        {
            if((Output != null) && (Output.Count > 0))
            {
                try
                {
                    Color color = Color.FromName(m_cbOutputColor.Text);
                    // Null entries and non-1D outputs are skipped, since only 1D data has a plot.
                    List<PlugInData> outputDataToPlot = Output.FindAll(x => ((x != null) && (x is PlugInData1D)));                   

                    foreach (PlugInData1D data in outputDataToPlot)
                    {
                        if (data.DoOverrideColor)
                        {
                            WaveformPlot plot = Waveform(data);
                            plot.LineColor = color;
                            data.DrawColor = color;
                        }
                    }
                    this.m_lvOutput.Invalidate();
                }
                catch
                {
                }
            }

            try
            {
                Color color = Color.FromName(m_cbOutputColor.Text);
                this.m_singleReferenceCursor.Color = color;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The four BeforeMove handlers only record that a drag started; all position updates wait
        /// for m_graph_MouseUp.
        /// </summary>
        private void m_singleReferenceCursor_BeforeMove(object sender, BeforeMoveXYCursorEventArgs e)
        {
            m_movingCursor = true;
        }

        private void minCursor_BeforeMove(object sender, BeforeMoveXYCursorEventArgs e)
        {
            m_movingCursor = true;
        }

        private void maxCursor_BeforeMove(object sender, BeforeMoveXYCursorEventArgs e)
        {
            m_movingCursor = true;
        }

        private void selectCursor_BeforeMove(object sender, BeforeMoveXYCursorEventArgs e)
        {
            m_movingCursor = true;
        }

        /// <summary>
        /// Ends a drag. Only one branch runs per mouse-up, in this order: reference, range or
        /// select cursors first, then multiple cursors, then width cursors; each clears its own
        /// flag.
        /// </summary>
        private void m_graph_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_movingCursor)
            {
                foreach (PreviewPlugInData1DSelectRange range in m_selectRanges)
                {
                    try
                    {
                        range.Min = ((XYCursor)range.MinTag).XPosition;
                        range.Max = ((XYCursor)range.MaxTag).XPosition;
                        // Dragging the min cursor past the max swaps the bounds, so a range is
                        // always stored with Min <= Max; for example 80 and 20 become 20 and 80.
                        if (range.Min > range.Max)
                        {
                            double t = range.Min;
                            range.Min = range.Max;
                            range.Max = t;
                        }
                    }
                    catch
                    {
                    }
                }
                foreach (SelectCursor cursor in m_cursors)
                {
                    try
                    {
                        cursor.X = ((XYCursor)cursor.Tag).XPosition;
                    }
                    catch
                    {
                    }
                }
                if (CursorMoved != null) CursorMoved();
                m_movingCursor = false;
            }
            else if (m_multipleCursorMoving)
            {
                if (MultipleCursorMoved != null) MultipleCursorMoved();
                m_multipleCursorMoving = false;
            }
            else if (m_widthCursorMoving)
            {
                if (WidthCursorMoved != null) WidthCursorMoved();
                m_widthCursorMoving = false;
            }
        }

        private void newCursor_BeforeMove(object sender, BeforeMoveXYCursorEventArgs e)
        {
            m_multipleCursorMoving = true;
        }

        private void newWidthCursor_BeforeMove(object sender, BeforeMoveXYCursorEventArgs e)
        {
            if (!m_widthCursorMoving)
            {
                m_widthCursorMoving = true;
            }
        }

        /// <summary>
        /// Clamps a moved band cursor between the axis minimum + WnWidth/2 - 1 and the axis maximum
        /// - WnWidth/2 + 1. For example, with an axis of 0 to 100 and a width of 10, the limits are
        /// 4 and 96, and a cursor dropped at 2 is moved to 4.
        /// </summary>
        private void newCursor_AfterMove(object sender, AfterMoveXYCursorEventArgs e)
        {
            DoubleLineCursor doubleLineCursor = sender as DoubleLineCursor;
            if(doubleLineCursor!= null)
            {
                double leftRangeofWnWith = m_graph.XAxes[0].Range.Minimum + doubleLineCursor.WnWidth / 2.0 - 1;
                double rightRangeofWnWith = m_graph.XAxes[0].Range.Maximum - doubleLineCursor.WnWidth / 2.0 + 1;
                double inputValue = Math.Max(leftRangeofWnWith, Math.Min(rightRangeofWnWith, doubleLineCursor.XPosition));
                doubleLineCursor.XPosition = inputValue;
            }
        }

        /// <summary>
        /// The mode buttons act as a radio group: only the one passed in stays checked.
        /// </summary>
        private void DoSelectToolstripButton(Object selected)
        {
            ProcessButtonState(pointerToolStripButton, selected);
            ProcessButtonState(panToolStripButton, selected);
            ProcessButtonState(zoomInToolStripButton, selected);
            ProcessButtonState(insertCursortoolStripButton, selected);
        }

        private void ProcessButtonState(ToolStripButton button, Object selected)
        {
            button.Checked = (button == selected);
        }

        private void pointerToolStripButton_Click(object sender, EventArgs e)
        {
            // Pointer mode turns off default mouse interaction so clicks go to the cursors.
            m_graph.InteractionModeDefault = GraphDefaultInteractionMode.None;

            DoSelectToolstripButton(pointerToolStripButton);
        }

        private void panToolStripButton_Click(object sender, EventArgs e)
        {
            m_graph.InteractionModeDefault = GraphDefaultInteractionMode.PanXAxis;

            DoSelectToolstripButton(panToolStripButton);
        }

        private void zoomInToolStripButton_Click(object sender, EventArgs e)
        {
            m_graph.InteractionModeDefault = GraphDefaultInteractionMode.RectangleZoom;

            DoSelectToolstripButton(zoomInToolStripButton);
        }

        private void undoZoomPanToolStripButton_Click(object sender, EventArgs e)
        {
            m_graph.UndoZoomPan();
        }

        private void resetZoomPanToolStripButton_Click(object sender, EventArgs e)
        {
            m_graph.ResetZoomPan();
        }

        /// <summary>
        /// Only updates the checked state; no interaction mode is set here.
        /// </summary>
        private void insertCursortoolStripButton_Click(object sender, EventArgs e)
        {
            DoSelectToolstripButton(insertCursortoolStripButton);
        }

        private void printToolStripButton1_Click(object sender, EventArgs e)
        {
            if (Print != null)
            {
                Print();
            }
        }

        private void imageCaptureToolStripButton_Click(object sender, EventArgs e)
        {
            if (ImageCapture != null)
            {
                ImageCapture();
            }
        }

        public void RenameInputSignalsTitle(string inputTitleLabel)
        {
            m_lvInput.Columns[1].Text = inputTitleLabel;
        }

        public void RenameOutputSignalsTitle(string outputTitleLabel)
        {
            m_lvOutput.Columns[1].Text = outputTitleLabel;
        }

        /// <summary>
        /// Renders the control into the given bitmap, or into a new one the size of the control.
        /// The bitmap is first filled white, and the toolbar is hidden while drawing so it does not
        /// appear in the image.
        /// </summary>
        public Bitmap ExportToImage(Bitmap img = null)
        {
            if (img == null)
            {
                img = new Bitmap(this.Width, this.Height);
            }

            Rectangle rect = new Rectangle(0, 0, img.Width, img.Height);
            Graphics g = Graphics.FromImage(img);
            SolidBrush br = new SolidBrush(Color.White);
            g.FillRectangle(br, rect);

            this.panZoomToolStrip.Visible = false;
            this.DrawToBitmap(img, rect);
            this.panZoomToolStrip.Visible = true;

            return img;
        }
    }
}
