/*
 * A WPF control that plots a list of Tool objects against data-unit axes and turns mouse and
 * keyboard input into selection, zoom, pan, mark, ruler and annotation actions. Two pairs of
 * ranges are its shared state: the current x and y ranges are the visible window, and the unscaled
 * ranges set through RangeXAxis and RangeYAxis bound zooming and panning and give the data aspect.
 * A CoordinatesTranslator maps between data units and pixels. It is refreshed from those ranges
 * and the canvas size before each render, and tools with their own axes get a translator of their
 * own. The left-button down, move and up handlers dispatch on the interaction mode and store a
 * drag anchor in data units; they either forward the drag to the tool that was hit or draw a
 * rubber band, zoom box or ruler that is acted on at release. Results leave the control through
 * events, and the plot lines can be exported as CSV, TSV or a string table.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Lorvovia.Data;

namespace Lorvovia.PlotWPF
{
    public partial class PlotterCanvas : UserControl
    {
        #region Events

        /// <summary>
        /// Raised with the ranges now in effect after a zoom or ResetZoomPan; for the click zoom
        /// and box zoom, the shared translator has not yet been refreshed when handlers run.
        /// </summary>
        public event EventHandler<ZoomAreaChangedEventArgs> ZoomChanged;
        /// <summary>
        /// Raised on each pan step while dragging in PAN mode, carrying the moved ranges; ScrollPan
        /// does not raise it.
        /// </summary>
        public event EventHandler<ZoomAreaChangedEventArgs> Panned;
        /// <summary>
        /// StartedPanning and FinishedPanning bracket a PAN-mode drag and are raised with null
        /// event arguments.
        /// </summary>
        public event EventHandler StartedPanning;
        public event EventHandler FinishedPanning;
        /// <summary>
        /// Raised on left-button release in MARK mode only when no mark-selectable tool took the
        /// press, with the location clamped to the visible ranges.
        /// </summary>
        public event EventHandler<LocationMarkedEventArgs> Mark;
        /// <summary>
        /// Raised on Delete or Backspace with the current rubber-band selection; the canvas removes
        /// nothing itself, so handlers must remove those tools.
        /// </summary>
        public event EventHandler<BatchDeleteEventArgs> BatchDeleted;
        /// <summary>
        /// Raised at the end of a RULER drag, with the two ends ordered so that Left has the
        /// smaller x.
        /// </summary>
        public event EventHandler<RulerEventArgs> Measure;
        public event EventHandler<AnnotateEventArgs> Annotate;
        /// <summary>
        /// Clicked fires on every SELECT-mode left press, hit or miss; RightClicked fires on every
        /// SELECT-mode right release, with a null selection when nothing was hit.
        /// </summary>
        public event EventHandler<CanvasClickedEventArgs> Clicked;
        public event EventHandler<CanvasClickedEventArgs> RightClicked;
        public event EventHandler<ToolEventArgs> ToolAdded;
        public event EventHandler<ToolEventArgs> ToolRemoved;
        /// <summary>
        /// Raised when a set request differs from the mode that was held before it.
        /// </summary>
        public event EventHandler<InteractionModeEventArgs> InteractionModeChanged;

        #endregion

        #region Enums

        /// <summary>
        /// FIXED keeps the unscaled data's width-to-height ratio by centring a smaller render
        /// rectangle in the canvas; STRETCH fills the whole canvas.
        /// </summary>
        public enum AspectMode
        {
            FIXED,
            STRETCH,
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// Shared pixel-to-data mapping for tools without their own axes;
        /// UpdateCoordinatesTranslator rewrites its ranges and RenderRect before each render.
        /// </summary>
        private CoordinatesTranslator m_coordinatesTranslator = null;
        /// <summary>
        /// True from a left press that starts a rubber band, zoom box, ruler or pan until the
        /// release; OnRender draws the matching overlay only while it is set.
        /// </summary>
        private bool m_canvasCaptured = false;
        /// <summary>
        /// Tool that took the current left press in SELECT or MARK mode and receives that drag's
        /// move and up events; null when the press hit nothing.
        /// </summary>
        private Tool m_capturedTool = null;
        /// <summary>
        /// Drag anchor in data units: in PAN mode the grabbed data point, otherwise the clamped
        /// press location.
        /// </summary>
        private Point m_prevMetricMouse = new Point();
        /// <summary>
        /// Latest clamped pointer location in data units, used as the second corner of the zoom
        /// box, rubber band or ruler.
        /// </summary>
        private Point m_currMetricMouse = new Point();
        private Pen m_zoomBoxPen = null;
        private Pen m_rulerPen = null;
        /// <summary>
        /// Tools found by the last rubber band; null when there is no selection to batch-delete.
        /// </summary>
        List<Tool> m_listMultiselect = null;
        private Pen m_multiselectBoxPen = null;
        /// <summary>
        /// Last tool hit by a SELECT press; it is kept across misses so Clicked can report it as
        /// the previous selection.
        /// </summary>
        private Tool m_prevSelectedTool = null;
        /// <summary>
        /// Mode to restore when the Ctrl or Shift shortcut key is released.
        /// </summary>
        private InteractionMode m_cachedInteractionMode = InteractionMode.SELECT;
        /// <summary>
        /// Set while a Ctrl or Shift shortcut holds a temporary mode, so key auto-repeat does not
        /// cache the temporary mode as the one to restore.
        /// </summary>
        private bool m_usingInteractionShortcut = false;
        private bool m_showGrid = false;
        private SolidColorBrush m_gridBrush = null;

        private List<Tool> m_listTools = new List<Tool>();
        /// <summary>
        /// Visible window in data units; Min may exceed Max for a reversed axis, and every update
        /// below keeps the direction the axis already has.
        /// </summary>
        private RangeD m_xRange = new RangeD() { Min = 0, Max = 100 };
        private RangeD m_yRange = new RangeD() { Min = 0, Max = 100 };
        /// <summary>
        /// Full ranges set through RangeXAxis and RangeYAxis; they bound zooming and panning, are
        /// what ResetZoomPan restores, and give the data aspect for FIXED mode.
        /// </summary>
        private RangeD m_xUnscaled = new RangeD() { Min = 0, Max = 100 };
        private RangeD m_yUnscaled = new RangeD() { Min = 0, Max = 100 };
        private int m_iPlotLineThickness = 2;
        private InteractionMode m_interactionMode = InteractionMode.SELECT;
        private Cursor m_interactionCursor = Cursors.Arrow;
        private Cursor m_zoomCursor = Cursors.No;
        private bool m_zoomEnabled = true;
        /// <summary>
        /// Grid spacing in data units: X for the vertical lines, Y for the horizontal lines.
        /// </summary>
        private Point m_gridIntervals = new Point(10, 10);
        private AspectMode m_aspectMode = AspectMode.STRETCH;

        #endregion

        #region Constructor

        public PlotterCanvas()
        {
            this.InitializeComponent();

            m_coordinatesTranslator = new CoordinatesTranslator();
            // Runs before the control is laid out, while the canvas size is still zero; OnRender
            // recomputes the render rectangle on every pass.
            UpdateCoordinatesTranslator();

            // The three overlay pens are frozen, which makes them read-only and lets WPF draw them
            // without change tracking.
            m_zoomBoxPen = new Pen(Brushes.LightCoral, 2);
            m_zoomBoxPen.DashStyle = DashStyles.Dash;
            m_zoomBoxPen.Freeze();

            m_multiselectBoxPen = new Pen(Brushes.LightSeaGreen, 2);
            m_multiselectBoxPen.DashStyle = DashStyles.Dash;
            m_multiselectBoxPen.Freeze();

            m_rulerPen = new Pen(Brushes.OliveDrab, 2);
            m_rulerPen.DashStyle = DashStyles.Dash;
            m_rulerPen.Freeze();

            // Goes through the property setter, so the stored grid brush is a translucent copy of
            // this colour.
            GridBrush = new SolidColorBrush(Colors.LightGray);

            CursorConverter cc = new CursorConverter();
            // Loads the zoom cursor from a pack URI resource of this assembly; it replaces the
            // Cursors.No default and is applied when ZOOM mode is set.
            m_zoomCursor = (cc.ConvertFrom(@"/Lorvovia.PlotWPF;component/Resources/CursorZoom.cur")) as Cursor;

            Focusable = true;   // Keyboard.Focus(this) on a click then brings the keys here
            // Both handlers are added with handledEventsToo set to true, so Ctrl, Shift and Delete
            // reach them even when a child element has already handled the key.
            AddHandler(KeyDownEvent, new KeyEventHandler(SystemKeyDown), true);
            AddHandler(KeyUpEvent, new KeyEventHandler(SystemKeyUp), true);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Exposes the canvas whose ActualWidth and ActualHeight size the render rectangle and
        /// against which mouse positions are measured.
        /// </summary>
        public Canvas Canvas
        {
            get { return m_canvasForPlotterLines; }
        }

        public RangeD RangeXAxis
        {
            get { return m_xRange; }
            // Setting an axis range resets the zoom on that axis, because the visible range and
            // the unscaled range both take the new value.
            set
            {
                m_xRange = value;
                m_xUnscaled = value;

                UpdateCoordinatesTranslator();
                InvalidateVisual();
            }
        }

        public RangeD RangeYAxis
        {
            get { return m_yRange; }
            set
            {
                m_yRange = value;
                m_yUnscaled = value;

                UpdateCoordinatesTranslator();
                InvalidateVisual();
            }
        }
        public int PlotLineThickness
        {
            get { return m_iPlotLineThickness; }
            // A negative thickness is stored as its magnitude, so -3 becomes 3.
            set { m_iPlotLineThickness = Math.Abs(value); }
        }

        public InteractionMode InteractionMode
        {
            get
            {
                return m_interactionMode;
            }
            // Picks the cursor for each mode; a ZOOM request while ZoomEnabled is false restores
            // the old mode and leaves the cursor as it was.
            set
            {
                InteractionMode oldInteractionMode = m_interactionMode;
                m_interactionMode = value;
                
                switch (m_interactionMode)
                {
                    case InteractionMode.PAN:
                        m_interactionCursor = Cursors.SizeAll;
                        break;

                    case InteractionMode.ZOOM:
                        if (ZoomEnabled)
                        {
                            m_interactionCursor = m_zoomCursor;
                        }
                        else
                        {
                            m_interactionMode = oldInteractionMode;
                        }
                        break;

                    case InteractionMode.MARK:
                        m_interactionCursor = Cursors.Pen;
                        break;

                    case InteractionMode.RULER:
                        m_interactionCursor = Cursors.Cross;
                        break;

                    case InteractionMode.ANNOTATE:
                        m_interactionCursor = Cursors.IBeam;
                        break;
                    
                    default:
                        m_interactionCursor = Cursors.Arrow;
                        break;
                }

                // Applied even when the mode did not change, so setting the same mode again
                // replaces a tool's hover cursor with the mode cursor.
                Cursor = m_interactionCursor;

                if (oldInteractionMode != value)
                {
                    if (null != InteractionModeChanged)                  
                        InteractionModeChanged(this, new InteractionModeEventArgs()
                        {
                            OldMode = oldInteractionMode,
                            NewMode = value,
                        });
                }                                    
            }
        }

        public AspectMode Aspect
        {
            get
            {
                return m_aspectMode;
            }

            set
            {
                // Rebuilds the render rectangle at once, so RenderRect and AspectRatio reflect the
                // new mode before the deferred repaint.
                m_aspectMode = value;
                UpdateCoordinatesTranslator();

                InvalidateVisual();
            }
        }

        public double AspectRatio
        {
            get
            {
                // Ratio of the render rectangle, not of the data; in STRETCH mode it equals the
                // canvas ratio, and a zero canvas height gives an infinite or NaN result.
                double renderRectWidth = m_coordinatesTranslator.RenderRect.Width;
                double renderRectHeight = m_coordinatesTranslator.RenderRect.Height;

                return renderRectWidth/renderRectHeight;
            }
        }

        /// <summary>
        /// Only consulted when ZOOM mode is set; disabling it leaves an already active ZOOM mode in
        /// place.
        /// </summary>
        public bool ZoomEnabled
        {
            get
            {
                return m_zoomEnabled;
            }
            set
            {
                m_zoomEnabled = value;
            }
        }

        /// <summary>
        /// Read on every render; changing it does not request a repaint by itself.
        /// </summary>
        public bool ShowGrid
        {
            get
            {
                return m_showGrid;
            }
            set
            {
                m_showGrid = value;
            }
        }

        /// <summary>
        /// Also read only while rendering, so a new value shows at the next repaint.
        /// </summary>
        public Point GridIntervals
        {
            get
            {
                return m_gridIntervals;
            }
            set
            {
                m_gridIntervals = value;
            }
        }

        public SolidColorBrush GridBrush
        {
            get { return m_gridBrush; }
            // Keeps the colour's red, green and blue but forces alpha to 80 of 255, then freezes
            // the new brush. The getter therefore returns a different, translucent brush, and a
            // null value throws when value.Color is read.
            set
            {
                Color color = value.Color;
                Color grid = new Color() 
                        {
                            A = 80, 
                            R = color.R,
                            G = color.G, 
                            B = color.B
                        };
                m_gridBrush = new SolidColorBrush(grid);
                m_gridBrush.Freeze();
            }
        }

        public Rect RenderRect
        {
            get
            {
                return m_coordinatesTranslator.RenderRect;
            }
        }

        public CoordinatesTranslator CoordinatesTranslator
        {
            get
            {
                return m_coordinatesTranslator;
            }
        }

        /// <summary>
        /// Returns the live list; adding to it directly skips the Invalidated subscription and the
        /// ToolAdded event that AddPlotTool performs.
        /// </summary>
        public List<Tool> PlotTools
        {
            get { return m_listTools; }
        }

        /// <summary>
        /// Midpoint of the visible window. The y range is ordered first, but both axes reduce to
        /// (Min+Max)/2 either way; for example, y from 100 down to 0 gives 50.
        /// </summary>
        public Point Center
        {
            get
            {
                double minY = Math.Min(m_yRange.Min, m_yRange.Max);
                double maxY = Math.Max(m_yRange.Min, m_yRange.Max);
                return new Point(m_xRange.Min + ((m_xRange.Max - m_xRange.Min) * 0.5), minY + ((maxY - minY) * 0.5));
            }
        }

        /// <summary>
        /// Same midpoint, taken over the full unscaled ranges.
        /// </summary>
        public Point CenterUnscaled
        {
            get
            {
                double minY = Math.Min(m_yUnscaled.Min, m_yUnscaled.Max);
                double maxY = Math.Max(m_yUnscaled.Min, m_yUnscaled.Max);
                return new Point(m_xUnscaled.Min + ((m_xUnscaled.Max - m_xUnscaled.Min) * 0.5), minY + ((maxY - minY) * 0.5));
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Hides UIElement.InvalidateVisual and queues the real invalidation on the dispatcher, so
        /// each repaint request from this class and its tools is deferred until the dispatcher runs
        /// the queued call.
        /// </summary>
        public void InvalidateVisual()
        {
            this.Dispatcher.BeginInvoke(new Action(() => { base.InvalidateVisual(); }));
        }

        #endregion

        #region Virtual Override Functions

        /// <summary>
        /// Clamps a data point into the visible window.
        /// </summary>
        private Point Limit(Point loc)
        {
            return Limit(loc, m_xRange, m_yRange);
        }

        /// <summary>
        /// Orders each range before clamping so reversed axes work; with x running from 100 down to
        /// 0, a point at x = -5 becomes 0 and one at x = 120 becomes 100.
        /// </summary>
        private Point Limit(Point loc, RangeD xRange, RangeD yRange)
        {
            double minX = Math.Min(xRange.Min, xRange.Max);
            double maxX = Math.Max(xRange.Min, xRange.Max);

            double minY = Math.Min(yRange.Min, yRange.Max);
            double maxY = Math.Max(yRange.Min, yRange.Max);
            return new Point(Math.Min(Math.Max(loc.X, minX), maxX), Math.Min(Math.Max(loc.Y, minY), maxY));
        }

        /// <summary>
        /// Draws the box between the drag anchor and the current point. Both corners are mapped to
        /// pixels on each render, so the box follows zoom or pan changes, and Rect orders the
        /// corners itself.
        /// </summary>
        private void DrawSelectionRectangle(DrawingContext drawingContext, Pen pen)
        {
            // Convert the mouse points to pixel Points.
            Point prevPixelMouse = m_coordinatesTranslator.CoordinatesToPixels(m_prevMetricMouse);
            Point currPixelMouse = m_coordinatesTranslator.CoordinatesToPixels(m_currMetricMouse);

            Rect selection = new Rect(prevPixelMouse, currPixelMouse);

            drawingContext.DrawRectangle(null, pen, selection);
        }

        /// <summary>
        /// Draws the ruler as a straight line in pixels from the anchor to the current point.
        /// </summary>
        private void DrawSetRuler(DrawingContext drawingContext, Pen pen)
        {
            // Convert the mouse points to pixel Points.
            Point prevPixelMouse = m_coordinatesTranslator.CoordinatesToPixels(m_prevMetricMouse);
            Point currPixelMouse = m_coordinatesTranslator.CoordinatesToPixels(m_currMetricMouse);

            drawingContext.DrawLine(pen, prevPixelMouse, currPixelMouse);
        }

        /// <summary>
        /// Builds a BGRA32 bitmap the size of the control, transparent except for grid lines spaced
        /// by the whole number of pixels that one data interval spans; it is rebuilt on every
        /// render while ShowGrid is set.
        /// </summary>
        private BitmapSource CreateGridBmp(double xMetricInterval, double yMetricInterval, SolidColorBrush brush)
        {
            int pixelWidth = (int)(m_coordinatesTranslator.ControlWidth);
            int pixelHeight = (int)(m_coordinatesTranslator.ControlHeight);

            byte[] pixels = new byte[pixelWidth * pixelHeight * 4];

            byte alpha = brush.Color.A;
            byte red = brush.Color.R;
            byte green = brush.Color.G;
            byte blue = brush.Color.B;

            // The pixel spacing is truncated to an integer, so an interval spanning 12.7 pixels
            // draws a line every 12 pixels.
            int xPixelInterval = (int)m_coordinatesTranslator.ConvertNumberOfCoordsToNumPixels(xMetricInterval, true);
            int yPixelInterval = (int)m_coordinatesTranslator.ConvertNumberOfCoordsToNumPixels(yMetricInterval, false);

            // The first lines fall one interval in from the edge, not at pixel 0.
            int xGridMark = xPixelInterval;
            int yGridMark = yPixelInterval;

            byte btA, btR, btG, btB;

            for (int height = 0; height < pixelHeight; ++height)
            {
                int pixelHeightStartIndex = pixelWidth * 4 * height;
                for (int width = 0; width < pixelWidth; ++width)
                {
                    // A pixel is coloured when its column is the next vertical line or its row is
                    // a horizontal line. The column mark only advances on non-grid rows, since a
                    // grid row is coloured whole. With a 10-pixel interval and width 35, columns
                    // 10, 20 and 30 are drawn.
                    if (width == xGridMark || height == yGridMark)
                    {
                        btB = blue;
                        btG = green;
                        btR = red;
                        btA = alpha;
                        if (height != yGridMark)
                            xGridMark += xPixelInterval;
                    }
                    else
                    {
                        btB = 0;
                        btG = 0;
                        btR = 0;
                        btA = 0;
                    }

                    int index = width * 4;
                    pixels[pixelHeightStartIndex + index] = btB;
                    pixels[pixelHeightStartIndex + index + 1] = btG;
                    pixels[pixelHeightStartIndex + index + 2] = btR;
                    pixels[pixelHeightStartIndex + index + 3] = btA;
                }

                // Column marks restart for each row, and the row mark moves on only after a grid
                // row is finished.
                xGridMark = xPixelInterval;
                if (height == yGridMark)
                    yGridMark += yPixelInterval;
            }

            // For an ascending y axis the rows are flipped top to bottom, so horizontal lines are
            // counted from the bottom edge.
            if (RangeYAxis.Min < RangeYAxis.Max)
            {
                byte[] pixels2 = new byte[ pixels.Length ];

                int heightStride = pixelWidth * 4;
                for (int height = pixelHeight, indexX = 0; indexX < height; indexX++)
                {
                    // Copies source row height-1-indexX into row indexX, one full stride at a
                    // time.
                    Buffer.BlockCopy( pixels, ( height - ( 1 + indexX ) ) * heightStride, pixels2, indexX * heightStride, heightStride );
                }

                pixels = pixels2;
            }

            // At 96 DPI one bitmap pixel is one device-independent unit before DrawImage scales
            // the bitmap into the render rectangle.
            BitmapSource bitmapSource = BitmapSource.Create(pixelWidth, pixelHeight, 96, 96, PixelFormats.Bgra32, null, pixels, pixelWidth * 4);
            return bitmapSource;           
        }

        /// <summary>
        /// Copies the visible ranges into the shared translator and sizes its render rectangle from
        /// the canvas. FIXED mode uses the unscaled data ratio, so the plot keeps the same shape
        /// while zooming.
        /// </summary>
        public void UpdateCoordinatesTranslator()
        {
            m_coordinatesTranslator.RangeXAxis = m_xRange;
            m_coordinatesTranslator.RangeYAxis = m_yRange;

            double canvasWidth = m_canvasForPlotterLines.ActualWidth;
            double canvasHeight = m_canvasForPlotterLines.ActualHeight;

            double canvasAspect = canvasWidth / canvasHeight;
            double dataAspect = Math.Abs(m_xUnscaled.Max - m_xUnscaled.Min) / Math.Abs(m_yUnscaled.Max - m_yUnscaled.Min);

            if (AspectMode.STRETCH == m_aspectMode)
            {
                m_coordinatesTranslator.RenderRect = new Rect(0, 0, canvasWidth, canvasHeight);
            }
            else
            {
                // Example: a 400 by 200 canvas (ratio 2) with 100 by 100 data (ratio 1) takes the
                // else branch, giving a rectangle 200 wide at x = 100; a 200 by 400 canvas takes
                // this branch, giving a rectangle 200 high at y = 100.
                if (canvasAspect < dataAspect)
                {
                    double yRange = canvasWidth/dataAspect;
                    m_coordinatesTranslator.RenderRect = new Rect(0, (canvasHeight-yRange)*0.5, canvasWidth, yRange);
                }  
                else
                {
                    double xRange = canvasHeight*dataAspect;
                    m_coordinatesTranslator.RenderRect = new Rect((canvasWidth-xRange)*0.5, 0, xRange, canvasHeight);
                    
                }             
            }
        }

        /// <summary>
        /// Tools with neither axis share the given translator. Otherwise a new translator takes the
        /// tool's own range on each axis it has, the visible canvas range on the other, and the
        /// same render rectangle, so the tool scales independently within the same area.
        /// </summary>
        protected CoordinatesTranslator GetCoordinatesTranslator(Tool tool, CoordinatesTranslator defaultTranslator)
        {
            if (null == tool.AxisX && null == tool.AxisY)
            {
                return defaultTranslator;
            }

            var translator = new CoordinatesTranslator()
            {
                RangeXAxis = (null == tool.AxisX) ? RangeXAxis : tool.AxisX.Range,
                RangeYAxis = (null == tool.AxisY) ? RangeYAxis : tool.AxisY.Range,

                RenderRect = defaultTranslator.RenderRect
            };

            return translator;
        }

        #endregion

        #region Tool Functions

            /// <summary>
            /// Appends the tool, so it draws and hit-tests above earlier tools of its group. It
            /// also subscribes to Invalidated so the tool's changes repaint the canvas; adding the
            /// same tool twice subscribes twice.
            /// </summary>
            public void AddPlotTool(Tool plotTool)
            {
                m_listTools.Add(plotTool);
                plotTool.Invalidated += plotTool_Invalidated;
                InvalidateVisual();

                if (null != this.ToolAdded)
                {
                    this.ToolAdded(this, new ToolEventArgs() { Tool = plotTool });
                }
            }

            /// <summary>
            /// Null is ignored; otherwise the Invalidated handler is detached and ToolRemoved is
            /// raised even if the tool was not in the list.
            /// </summary>
            public void RemovePlotTool(Tool plotTool)
            {
                if(plotTool != null)
                {
                    m_listTools.Remove(plotTool);
                    plotTool.Invalidated -= plotTool_Invalidated;
                    InvalidateVisual();

                    if (null != this.ToolRemoved)
                    {
                        this.ToolRemoved(this, new ToolEventArgs() { Tool = plotTool });
                    }
                }
            }

            /// <summary>
            /// The matches are copied to a list first, because RemovePlotTool changes m_listTools,
            /// which cannot be altered while a query over it is being enumerated.
            /// </summary>
            public void RemoveTools<T>() where T : Tool
            {
                var plotTools = (from t in m_listTools where t is T select t).ToList();
                plotTools.ForEach(plot => RemovePlotTool(plot));
            }

            /// <summary>
            /// Returns a new list of the tools that are T or derive from it, as the is test
            /// decides.
            /// </summary>
            public List<Tool> GetTools<T>() where T : Tool
            { 
                return (from t in m_listTools where t is T select t).ToList();
            }

            /// <summary>
            /// Matches the exact type or a subclass; unlike the generic form, an interface type
            /// matches nothing, since IsSubclassOf ignores interfaces.
            /// </summary>
            public void RemoveToolsOfType(Type type)
            {
                var plotTools = (from t in m_listTools where t.GetType() == type || t.GetType().IsSubclassOf(type) select t).ToList();
                plotTools.ForEach(plot => RemovePlotTool(plot));
            }

            public List<Tool> GetToolsOfType(Type type)
            {
                return (from t in m_listTools where t.GetType() == type || t.GetType().IsSubclassOf(type) select t).ToList();
            }

            /// <summary>
            /// Clears out all plots and releases the resources associated with them.
            /// 
            /// plotter_canvas.Dispose();
            /// </summary>
            public void Dispose()
            {
                // The tools are copied first so that RemovePlotTool can shrink m_listTools; each
                // removal raises ToolRemoved before any tool is disposed.
                List<Tool> plots = new List<Tool>() as List<Tool>;

                //remove all plots and their images
                m_listTools.ForEach(t => plots.Add(t));
                plots.ForEach(plot => RemovePlotTool(plot));

                //dispose all tools/plots
                plots.ForEach(plot => plot.Dispose());
                m_listTools.Clear();
            }

        #endregion

        #region Render Functions

            /// <summary>
            /// Draws in layers: image tools, then the grid, then plot lines, then every other tool,
            /// so later layers cover earlier ones. Within a layer, list order decides and the last
            /// added tool is on top. Each tool gets its own translator if it has its own axes.
            /// </summary>
            public void Render(DrawingContext drawingContext, CoordinatesTranslator coordinatesTranslator)
            {
                // Render images first.
                var plotImageCommons = (from t in m_listTools where t is PlotImageCommon select t).ToList();
                plotImageCommons.ForEach(image => image.Render(drawingContext, GetCoordinatesTranslator(image, coordinatesTranslator)));

                if (ShowGrid)
                {
                    // The grid bitmap is drawn scaled into the render rectangle.
                    BitmapSource gridBmp = CreateGridBmp(GridIntervals.X, GridIntervals.Y, GridBrush);

                    drawingContext.DrawImage(gridBmp, coordinatesTranslator.RenderRect); 
                }
                    

                //non plot
                var plotLines = (from t in m_listTools where t is PlotLine select t).ToList();
                plotLines.ForEach(plot => plot.Render(drawingContext, GetCoordinatesTranslator(plot, coordinatesTranslator)));

                // render anything else last
                var others = (from t in m_listTools where !(t is PlotImageCommon) && !(t is PlotLine) select t).ToList();
                others.ForEach(tool => tool.Render(drawingContext, GetCoordinatesTranslator(tool, coordinatesTranslator)));
            }

            /// <summary>
            /// Refreshes the translator first so the render rectangle matches the canvas's current
            /// size. It then draws the plot and, while a drag holds m_canvasCaptured, the overlay
            /// for the current mode.
            /// </summary>
            protected override void OnRender(DrawingContext drawingContext)
            {
                base.OnRender(drawingContext);
                UpdateCoordinatesTranslator();

                // Render the actual plot.
                Render(drawingContext, m_coordinatesTranslator);

                // Render the zoom selection rectangle.
                if (InteractionMode.ZOOM == m_interactionMode && m_canvasCaptured)
                {
                    DrawSelectionRectangle(drawingContext, m_zoomBoxPen);
                }

                // Render the multiselect rectangle.
                if (InteractionMode.SELECT == m_interactionMode && m_canvasCaptured)
                {
                    DrawSelectionRectangle(drawingContext, m_multiselectBoxPen);
                }

                if (InteractionMode.RULER == m_interactionMode && m_canvasCaptured)
                {
                    DrawSetRuler(drawingContext, m_rulerPen);
                }      
            }  

            /// <summary>
            /// Uses the same layer order as Render but calls each tool's RenderToBitmap. It neither
            /// refreshes the translator nor draws drag overlays, so the caller must supply a ready
            /// translator.
            /// </summary>
            public void RenderToBitmap(DrawingContext drawingContext, CoordinatesTranslator coordinatesTranslator)
            {
                // Image tools are cast to PlotImageCommon, so the call binds to PlotImageCommon's
                // RenderToBitmap.
                var plotImageCommons = (from t in m_listTools where t is PlotImageCommon select t).ToList().ConvertAll<PlotImageCommon>(x => (PlotImageCommon)x);
                plotImageCommons.ForEach(image => image.RenderToBitmap(drawingContext, GetCoordinatesTranslator(image, coordinatesTranslator)));

                if ( ShowGrid )
                {
                    BitmapSource gridBmp = CreateGridBmp( GridIntervals.X, GridIntervals.Y, GridBrush );

                    drawingContext.DrawImage( gridBmp, coordinatesTranslator.RenderRect );
                }


                var plotLines = (from t in m_listTools where t is PlotLine select t).ToList();
                plotLines.ForEach(plot => plot.RenderToBitmap(drawingContext, GetCoordinatesTranslator(plot, coordinatesTranslator)));

                var others = (from t in m_listTools where !(t is PlotImageCommon) && !(t is PlotLine) select t).ToList();
                others.ForEach(tool => tool.RenderToBitmap(drawingContext, GetCoordinatesTranslator(tool, coordinatesTranslator)));
            }
        #endregion

        #region Export Functions
        #region CSV


            /// <summary>
            /// Export all plot lines on this plotter to a CSV file.  
            /// All line data must be of equal length or the export will fail.  
            /// Uses the order in which the lines were added to the plotter canvas.
            /// </summary>
            /// <param name="fileName"></param>
            public void ExportPlotLinesToCSV(Stream fileName)
            {
                List<Tool> listToExport = (from t in m_listTools where t is PlotLine select t).ToList();
                ExportPlotLinesToCSV(fileName, listToExport);
            }

            /// <summary>
            /// Export all plot lines on this plotter to a CSV file using
            /// the order specified by the label array.  All line data must be of equal
            /// length or the export will fail.  Labels for this method are the same
            /// as PlotLine.Label.
            /// </summary>
            /// <param name="fileName"></param>
            /// <param name="orderedPlotLineLabels"></param>
            public void ExportPlotLinesToCSV(Stream fileName, string[] orderedPlotLineLabels)
            {
                // If any label matches no line, the requested order is dropped and every line is
                // exported in list order; a duplicated label repeats the first line that has that
                // label.
                List<Tool> unorderedPlotTools = (from t in m_listTools where t is PlotLine select t).ToList();

                List<Tool> plots = new List<Tool>();
                foreach (string lbl in orderedPlotLineLabels)
                {
                    Tool plot = unorderedPlotTools.Find(t => ( t as PlotLine ).Label == lbl);

                    if (null != plot)
                        plots.Add(plot);
                    else
                    {
                        ExportPlotLinesToCSV(fileName, unorderedPlotTools);
                        return;
                    }
                }

                ExportPlotLinesToCSV(fileName, plots);
            }

            /// <summary>
            /// Writes a header of X and each line's data label, then one row per sample up to the
            /// longest line. X starts at the first line's LowerBound and steps by its Resolution,
            /// so the other lines' x spacing is not used. Disposing the writer closes the stream,
            /// while an empty list writes nothing and leaves the stream open.
            /// </summary>
            public void ExportPlotLinesToCSV(Stream fileName, List<Tool> plots)
            {
                int numLines = plots.Count;
                if (0 == numLines)
                {
                    return;
                }

                int maxLengthOfLine = 0;
                // The foreach casts every entry to PlotLine, so any other Tool in the list throws
                // InvalidCastException.
                foreach (PlotLine tool in plots)
                {
                    maxLengthOfLine = Math.Max(maxLengthOfLine, tool.Data.Length);
                }

                double resolution = (plots[0] as PlotLine).Data.Resolution;
                double currentX = (plots[0] as PlotLine).Data.LowerBound;

                // save as CSV format that MicroPlot Won't choke on.
                using(var file = new StreamWriter(fileName))
                {

                    string headerLine = "X,"; //header uses only commas as delimiter.
                    for (int j = 0; j < numLines; j++)
                    {
                        // The header uses the data object's label read through IData, whereas
                        // label ordering and the 2D export use PlotLine.Label.
                        headerLine += ((IData)(plots[j] as PlotLine).Data).Label;
                        if (j < numLines - 1)
                            headerLine += (",");
                    }
                    file.WriteLine(headerLine);

                    for (int i = 0; i < maxLengthOfLine; i++)
                    {
                        // Invariant culture keeps the decimal point a period, so it cannot clash
                        // with the comma delimiter. X is accumulated, so row i holds LowerBound
                        // plus i times Resolution up to rounding; a 0.5 step from 0 gives 0, 0.5,
                        // 1.
                        string rowLine = "" + currentX.ToString(CultureInfo.InvariantCulture) + ",";  //row uses only commas as delimiter.
                        for (int j = 0; j < numLines; j++)
                        {
                            // The format prints up to twelve decimals without trailing zeros, so
                            // 2.0 becomes 2 and 1.25 stays 1.25.
                            rowLine += string.Format(CultureInfo.InvariantCulture, "{0:0.############}", (plots[j] as PlotLine).Data.get_Double(i));
                            if (j < numLines - 1)
                                rowLine += (",");
                        }
                        file.WriteLine(rowLine);
                        currentX += resolution;
                    }
                }
            }

        #endregion

        #region TSV


            /// <summary>
            /// Export all plot lines on this plotter to a TSV file.  
            /// All line data must be of equal length or the export will fail.  
            /// Uses the order in which the lines were added to the plotter canvas.
            /// </summary>
            /// <param name="fileName"></param>
            public void ExportPlotLinesToTSV(Stream fileName)
            {
                List<Tool> listToExport = (from t in m_listTools where t is PlotLine select t).ToList();
                ExportPlotLinesToTSV(fileName, listToExport);
            }

            /// <summary>
            /// Export all plot lines on this plotter to a TSV file using
            /// the order specified by the label array.  All line data must be of equal
            /// length or the export will fail.  Labels for this method are the same
            /// as PlotLine.Label.
            /// </summary>
            /// <param name="fileName"></param>
            /// <param name="orderedPlotLineLabels"></param>
            public void ExportPlotLinesToTSV(Stream fileName, string[] orderedPlotLineLabels)
            {
                // Same fallback as the CSV overload: an unmatched label exports all lines in list
                // order.
                List<Tool> unorderedPlotTools = (from t in m_listTools where t is PlotLine select t).ToList();

                List<Tool> orderedListOfPlots = new List<Tool>();
                foreach (string lbl in orderedPlotLineLabels)
                {
                    Tool plot = unorderedPlotTools.Find(t => (t as PlotLine).Label == lbl);

                    if (null != plot)
                        orderedListOfPlots.Add(plot);
                    else
                    {
                        ExportPlotLinesToTSV(fileName, unorderedPlotTools);
                        return;
                    }
                }

                ExportPlotLinesToTSV(fileName, orderedListOfPlots);
            }

            /// <summary>
            /// Matches the CSV export except for the tab delimiters and the culture used for
            /// numbers.
            /// </summary>
            public void ExportPlotLinesToTSV(Stream fileName, List<Tool> plots)
            {
                int numLines = plots.Count;
                if (0 == numLines)
                {
                    return;
                }

                int maxLengthOfLine = 0;
                foreach (PlotLine tool in plots)
                {
                    maxLengthOfLine = Math.Max(maxLengthOfLine, tool.Data.Length);
                }

                double resolution = (plots[0] as PlotLine).Data.Resolution;
                double currentX = (plots[0] as PlotLine).Data.LowerBound;

                // save as TSV that MicroPlot Won't choke on.
                using(var file = new StreamWriter(fileName))
                {
                    string headerLine = "X\t"; //header uses only tabs as delimiter.
                    for (int j = 0; j < numLines; j++)
                    {
                        headerLine += ((IData)(plots[j] as PlotLine).Data).Label;
                        if (j < numLines - 1)
                            headerLine += ("\t");
                    }
                    file.WriteLine(headerLine);

                    for (int i = 0; i < maxLengthOfLine; i++)
                    {
                        // Unlike the CSV export, X and the values use the current culture, so the
                        // decimal separator follows the user's settings; with tab delimiters a
                        // comma separator does not split fields.
                        string rowLine = "" + currentX.ToString() + "\t";  //row uses only tabs as delimiter.
                        for (int j = 0; j < numLines; j++)
                        {
                            rowLine += string.Format("{0:0.############}", (plots[j] as PlotLine).Data.get_Double(i));
                            if (j < numLines - 1)
                                rowLine += ("\t");
                        }
                        file.WriteLine(rowLine);
                        currentX += resolution;
                    }
                }
            }

        #endregion

        #region 2D Array


            /// <summary>
            /// Returns null when there are no plot lines.
            /// </summary>
            public string[,] ExportPlotLinesTo2DStringArray()
            {
                List<Tool> plots = (from t in m_listTools where t is PlotLine select t).ToList();
                return ExportPlotLinesTo2DStringArray(plots);
            }

            /// <summary>
            /// Same label ordering, with the same fallback to list order when a label is not found.
            /// </summary>
            public string[,] ExportPlotLinesTo2DStringArray(string[] orderedPlotLineLabels)
            {
                List<Tool> unorderedPlotLines = (from t in m_listTools where t is PlotLine select t).ToList();

                List<Tool> orderedListOfPlots = new List<Tool>();
                foreach (string lbl in orderedPlotLineLabels)
                {
                    Tool plot = unorderedPlotLines.Find(t => ( t as PlotLine ).Label == lbl);

                    if (null != plot)
                        orderedListOfPlots.Add(plot);
                    else
                    {
                        return ExportPlotLinesTo2DStringArray(unorderedPlotLines);
                    }
                }

                return ExportPlotLinesTo2DStringArray(orderedListOfPlots);
            }

            /// <summary>
            /// Builds a table with a header row and an X column, followed by one column per line.
            /// Lines of length 3 and 2 give a 4 by 3 array in which the last cell of the shorter
            /// line's column is 0.
            /// </summary>
            public string[,] ExportPlotLinesTo2DStringArray(List<Tool> plots)
            {
                if (plots.Count > 0)
                {
                    int maxLengthOfLine = 0;
                    foreach (PlotLine tool in plots)
                    {
                        maxLengthOfLine = Math.Max(maxLengthOfLine, tool.Data.Length);
                    }

                    double resolution = (plots[0] as PlotLine).Data.Resolution;
                    double currentX = (plots[0] as PlotLine).Data.LowerBound;

                    int numStringArrayRows = maxLengthOfLine + 1;
                    int numStringArrayCols = plots.Count + 1;
                    
                    string[,] strArray = new string[numStringArrayRows, numStringArrayCols];

                    strArray[0,0] = "X";
                    for (int j = 1; j < numStringArrayCols; j++)
                    {
                        // Headers use PlotLine.Label, not the data label that the file exports
                        // write.
                        strArray[0,j] = ( plots[j-1] as PlotLine ).Label;
                    }

                    for (int i = 1; i < numStringArrayRows; i++)
                    {
                        // X values use the current culture and the same twelve-decimal format as
                        // the data values.
                        strArray[i,0] = string.Format("{0:0.############}", currentX);
                        currentX += resolution;
                    }


                    // Create a temporary array of doubles that is the length of the longest PlotLine.
                    double[] padArray = new double[ maxLengthOfLine ];

                    // One shared buffer serves every short line. Each use overwrites all of it,
                    // copying the data and then zeroing the rest, so no values carry over between
                    // lines.
                    for (int plotLineIndex = 1; plotLineIndex < numStringArrayCols; plotLineIndex++)
                    {
                        IData1D dataObj = ( plots[plotLineIndex-1] as PlotLine ).Data;
                        bool padded = dataObj.Length < maxLengthOfLine;

                        // Pad the array of Data.  This may cause memory issues for huge arrays.
                        if ( padded )
                        {
                            // Copy the contents of the PlotLine to the padArray.
                            for ( int dataInsertIndex = 0; dataInsertIndex < dataObj.Length; dataInsertIndex++ )
                            {
                                padArray[ dataInsertIndex ] = dataObj.get_Double( dataInsertIndex );
                            }

                            // Fill the rest of the padArray with 0s.
                            for ( int dataInsertIndex = dataObj.Length; dataInsertIndex < padArray.Length; dataInsertIndex++ )
                            {
                                padArray[ dataInsertIndex ] = 0.0;
                            }
                        }

                        for (int i = 1; i < numStringArrayRows; i++)
                        {
                            // Full-length lines are read straight from their data; short ones come
                            // from the padded buffer.
                            double value = padded ? padArray[i-1] : dataObj.get_Double(i-1);
                            strArray[i,plotLineIndex] = string.Format("{0:0.############}", value);
                        }
                    }

                    return strArray;
                } 
                else
                    return null;
            }

        #endregion
        #endregion

        #region Input Functions (Select, Zoom, Pan, Mark)

        #region Select

        /// <summary>
        /// Finds the tool under a pixel by priority: tools other than PlotImage and PlotLine first,
        /// then plot lines, then plot images. A PlotImageCommon that is not a PlotImage is tested
        /// in the first group.
        /// </summary>
        private Tool HitTest(Point pxLoc)
        {
            Tool closestTool = null;
            
            //test all but plot lines and plot images
            List<Tool> nonPlotTools = (from t in m_listTools where !(t is PlotImage) && !(t is PlotLine) select t).ToList();
            closestTool = HitTest(nonPlotTools, pxLoc);
            if (closestTool != null)
                return closestTool;

            //test plot lines
            List<Tool> plotLines = (from t in m_listTools where t is PlotLine select t).ToList();
            closestTool = HitTest(plotLines, pxLoc);
            if (closestTool != null)
                return closestTool;

            //test other data objects (plot images)
            List<Tool> others = (from t in m_listTools where t is PlotImage select t).ToList();
            closestTool = HitTest(others, pxLoc);
            if (closestTool != null)
                return closestTool;

            return null;
        }

        /// <summary>
        /// Returns the first Tool at the specified location (if any) starting with the Tool that was
        /// added last (foreground) and working toward the Tool that was added first (background).
        /// </summary>
        /// <param name="tools">List of Tools to test.</param>
        /// <param name="pxLoc">Location to test (in pixels).</param>
        /// <returns>Tool at specified location or null if no Tool is there.</returns>
        private Tool HitTest(List<Tool> tools, Point pxLoc)
        {
            // Iterate from end to beginning so that the Tool that was added last will be as the first Tool in the foreground of the plotter.
            for ( int toolIndex = tools.Count - 1; toolIndex >= 0; toolIndex-- )
            {
                Tool tool = tools[toolIndex];
                CoordinatesTranslator translator = GetCoordinatesTranslator(tool, m_coordinatesTranslator);

                // Each tool is tested in its own data units by converting the pixel with its own
                // translator; hidden tools are skipped.
                if (tool.Visible && tool.HitTest(translator.PixelsToCoordinates(pxLoc), translator))
                {
                    return tool;
                }
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the selection from scratch on each call, using the shared translator for every
        /// tool, and replaces the previous list without deselecting its tools.
        /// </summary>
        private void MultiselectHitTest(Rect multiselectRect)
        {
            List<Tool> listTemp = new List<Tool>();

            foreach (Tool tool in m_listTools)
            {
                if (tool.MultiselectHitTest(multiselectRect, m_coordinatesTranslator))
                {
                    listTemp.Add(tool);
                }
            }

            m_listMultiselect = listTemp;
        }

        /// <summary>
        /// Deselects each rubber-band tool and clears the list; a null list means there is nothing
        /// to undo.
        /// </summary>
        public void UndoMultiselect()
        {
            if(null != m_listMultiselect)
            {
                foreach (Tool tool in m_listMultiselect)
                {
                    tool.Deselect();
                }
                m_listMultiselect = null;
            }
        }

        /// <summary>
        /// CurrentSelection is m_capturedTool, which SelectMouseDown has just set. On a hit,
        /// m_prevSelectedTool was set to that same tool, so both match; on a miss, CurrentSelection
        /// is null and PreviousSelection is the last tool hit.
        /// </summary>
        private void FireClicked(Tool prevSelectedTool, Point metricMouse, Point controlMouse)
        {
            if (Clicked != null)
            {
                CanvasClickedEventArgs args = new CanvasClickedEventArgs();
                args.CurrentSelection = m_capturedTool;
                args.PreviousSelection = prevSelectedTool;
                args.MetricMouse = metricMouse;
                args.ControlMouse = controlMouse;

                Clicked(this, args);
            }
        }

        /// <summary>
        /// PreviousSelection is always null for right clicks.
        /// </summary>
        private void FireRightClicked(Tool tool, Point metricMouse, Point controlMouse)
        {
            if (RightClicked != null)
            {
                CanvasClickedEventArgs args = new CanvasClickedEventArgs();
                args.CurrentSelection = tool;
                args.PreviousSelection = null;
                args.MetricMouse = metricMouse;
                args.ControlMouse = controlMouse;

                RightClicked(this, args);
            }
        }

        /// <summary>
        /// Takes the top tool under the pixel and gives it the press in its own data units; a miss
        /// leaves m_capturedTool null, which the caller uses to start a rubber band.
        /// </summary>
        private void SelectMouseDown(Point pxLoc)
        {
            m_capturedTool = HitTest(pxLoc);

            if (m_capturedTool != null)
            {
                CoordinatesTranslator translator = GetCoordinatesTranslator(m_capturedTool, m_coordinatesTranslator);
                m_capturedTool.MouseLeftButtonDown(translator.PixelsToCoordinates(pxLoc), translator);
                m_prevSelectedTool = m_capturedTool;
            }
        }

        /// <summary>
        /// During a drag the captured tool gets every move; otherwise the cursor shows the hovered
        /// tool's cursor or falls back to the mode cursor.
        /// </summary>
        private void SelectMouseMove(Point pxLoc)
        {
            if (m_capturedTool != null)
            {
                CoordinatesTranslator translator = GetCoordinatesTranslator(m_capturedTool, m_coordinatesTranslator);
                m_capturedTool.MouseMove(translator.PixelsToCoordinates(pxLoc), translator);
            }
            else
            {
                Tool hit = HitTest(pxLoc);
                Cursor = (null != hit) ? hit.InteractionCursor : m_interactionCursor;
            }
        }

        /// <summary>
        /// Ends the drag for the captured tool and releases it, then hit-tests again so the cursor
        /// matches what is now under the pointer.
        /// </summary>
        private void SelectMouseUp(Point pxLoc)
        {
            if (m_capturedTool != null)
            {
                CoordinatesTranslator translator = GetCoordinatesTranslator(m_capturedTool, m_coordinatesTranslator);
                m_capturedTool.MouseLeftButtonUp(translator.PixelsToCoordinates(pxLoc), translator);
                m_capturedTool = null;
            }

            Tool hit = HitTest(pxLoc);
            Cursor = (null != hit) ? hit.InteractionCursor : m_interactionCursor;
        }

        /// <summary>
        /// The rubber band spans the anchor and the clamped pointer in data units, and the
        /// selection is recomputed on every move.
        /// </summary>
        private void MultiselectMouseMove(Point metricMouse)
        {
            m_currMetricMouse = metricMouse;
            MultiselectHitTest(new Rect(m_prevMetricMouse, m_currMetricMouse));

            InvalidateVisual();
        }

        #endregion

        #region Zoom

        /// <summary>
        /// Restores the full unscaled window, refreshes the translator and then raises ZoomChanged;
        /// it requests no repaint itself.
        /// </summary>
        public void ResetZoomPan()
        {
            m_xRange = m_xUnscaled;
            m_yRange = m_yUnscaled;

            UpdateCoordinatesTranslator();

            if (null != ZoomChanged)
            {
                ZoomChanged(this, new ZoomAreaChangedEventArgs()
                {
                    XRange = m_xUnscaled,
                    YRange = m_yUnscaled
                });
            }
        }

        private void Zoom(double factor)
        {
            Point center = new Point(m_xRange.Min + (m_xRange.Max - m_xRange.Min), m_yRange.Min + (m_yRange.Max - m_yRange.Min));
            Zoom(center, factor);
        }
        
        /// <summary>
        /// Scales the window's width and height by 1 - factor about loc, shifting it to stay within
        /// the unscaled ranges, so 0.25 zooms in to 75% and -0.25 zooms out to 125%. It neither
        /// refreshes the translator nor repaints; its callers repaint, and OnRender refreshes the
        /// translator.
        /// </summary>
        private void Zoom(Point loc, double factor)
        {
            //Setting the zoomed range
            //zoom the boundaries of the graph to the new size but have it center about current center
            double minX = Math.Min(m_xRange.Max, m_xRange.Min);
            double maxX = Math.Max(m_xRange.Max, m_xRange.Min);

            double minY = Math.Min(m_yRange.Max, m_yRange.Min);
            double maxY = Math.Max(m_yRange.Max, m_yRange.Min);

            //setting the unzoomed range
            double xU_min = Math.Min(m_xUnscaled.Max, m_xUnscaled.Min);
            double xU_max = Math.Max(m_xUnscaled.Max, m_xUnscaled.Min);

            double yU_min = Math.Min(m_yUnscaled.Max, m_yUnscaled.Min);
            double yU_max = Math.Max(m_yUnscaled.Max, m_yUnscaled.Min);


            double nfac = 1.0 - factor;
            double x0 = loc.X;
            double y0 = loc.Y;
            // Half of the new span on each axis.
            double xdelta = 0.5 * nfac * (maxX - minX);
            double ydelta = 0.5 * nfac * (maxY - minY);

            //x Zoom
            if (x0 < (xU_min + xdelta))
            {
                // The window would cross the lower bound, so it is pinned there. With x visible
                // and unscaled from 0 to 100, loc.X = 10 and factor 0.25, the half span is 37.5;
                // since 10 < 37.5, the window becomes 0 to 75.
                minX = xU_min;
                maxX = xU_min + (xdelta * 2);
            }
            else if (x0 > (xU_max - xdelta))
            {
                maxX = xU_max;
                minX = xU_max - (xdelta * 2);
            }
            else
            {
                // Centred case: zooming out from 0 to 75 at x = 50 with factor -0.25 gives a half
                // span of 46.875 and a window of 3.125 to 96.875.
                maxX = x0 + xdelta;
                minX = x0 - xdelta;
            }
            // The final clamp keeps a zoom out from exceeding the unscaled range: from 0 to 100
            // with factor -0.25, the window 0 to 125 is cut back to 0 to 100. The branch keeps the
            // axis direction.
            if (m_xRange.Min < m_xRange.Max)
            {
                m_xRange.Max = Math.Min(maxX, xU_max);
                m_xRange.Min = Math.Max(minX, xU_min);
            }
            else
            {
                m_xRange.Max = Math.Max(minX, xU_min);
                m_xRange.Min = Math.Min(maxX, xU_max);
            }
            //y Zoom
            if (y0 < (yU_min + ydelta))
            {
                // Y follows the same pinning and centring rules as x.
                minY = yU_min;
                maxY = yU_min + (ydelta * 2);
            }
            else if (y0 > (yU_max - ydelta))
            {
                maxY = yU_max;
                minY = yU_max - (ydelta * 2);
            }
            else
            {
                maxY = y0 + ydelta;
                minY = y0 - ydelta;
            }
            if (m_yRange.Min < m_yRange.Max)
            {
                m_yRange.Max = Math.Min(maxY, yU_max);
                m_yRange.Min = Math.Max(minY, yU_min);
            }
            else
            {
                m_yRange.Max = Math.Max(minY, yU_min);
                m_yRange.Min = Math.Min(maxY, yU_max);
            }

            if(null != ZoomChanged)
            {
                ZoomChanged(this, new ZoomAreaChangedEventArgs()
                {
                    XRange = m_xRange,
                    YRange = m_yRange
                });
            }
        }
        
        private void Zoom(Point pt1, Point pt2)
        {
            Zoom(new Rect(pt1, pt2));
        }
        
        /// <summary>
        /// Zooms to a dragged box in data units, or falls back to a click zoom when the box is
        /// narrower or lower than 1% of the current span, for example under 2 units wide when the x
        /// span is 200.
        /// </summary>
        private void Zoom(Rect rect)
        {
            // The zoom rectangle is too small - treat as click-to-zoom
            double maxY = Math.Max(m_yRange.Max, m_yRange.Min);
            double minY = Math.Min(m_yRange.Max, m_yRange.Min);

            double minSelectBoxX = ((m_xRange.Max - m_xRange.Min) * 0.01); // Must be 1% of current plotter area.
            double minSelectBoxY = ((maxY - minY) * 0.01);                 // Must be 1% of current plotter area.
            
            if ( rect.Width < minSelectBoxX ||
                    rect.Height < minSelectBoxY )
            {
                // A click or tiny drag zooms in by 25% about the last tracked pointer position.
                Zoom(m_currMetricMouse, 0.25);
                return;
            }

            // The box is not clamped here; its corners come from Limit, so they already lie inside
            // the visible window.
            if ( m_xRange.Min < m_xRange.Max )
            {
                m_xRange.Max = rect.Right;
                m_xRange.Min = rect.Left;
            }
            else
            {
                m_xRange.Max = rect.Left;
                m_xRange.Min = rect.Right;
            }

            // For a rect built from data points, Top is the smaller y and Bottom the larger, so
            // minY holds the larger value here; the ascending branch still sets Min to the smaller
            // y and Max to the larger.
            minY = rect.Bottom;
            maxY = rect.Top;
            
            if ( m_yRange.Min < m_yRange.Max )
            {
                m_yRange.Max = minY;
                m_yRange.Min = maxY;
            }
            else
            {
                m_yRange.Max = maxY;
                m_yRange.Min = minY;
            }

            if ( null != ZoomChanged )
            {
                ZoomChanged( this, new ZoomAreaChangedEventArgs()
                {
                    XRange = m_xRange,
                    YRange = m_yRange
                } );
            }

            // The repaint is queued, and OnRender refreshes the translator from the new ranges.
            InvalidateVisual();
        }

        /// <summary>
        /// Zooms to the given ranges: they are ordered, clamped to the unscaled ranges and applied
        /// in each axis's existing direction, and then ZoomChanged reports the result.
        /// </summary>
        public void Zoom(RangeD xRange, RangeD yRange)
        {
            this.SetZoomArea(xRange, yRange);

			if (null != ZoomChanged)
			{
				ZoomChanged(this, new ZoomAreaChangedEventArgs()
				{
					XRange = m_xRange,
					YRange = m_yRange
				});
			}
        }

		/// <summary>
		/// A request of x from 150 down to -20 with unscaled 0 to 100 becomes 0 to 100, stored
		/// ascending or descending to match the current x range. This refreshes the translator and
		/// repaints but raises no event.
		/// </summary>
		private void SetZoomArea(RangeD xRange, RangeD yRange)
		{
			double minX = Math.Min(xRange.Min, xRange.Max);
			double maxX = Math.Max(xRange.Min, xRange.Max);

			double minY = Math.Min(yRange.Min, yRange.Max);
			double maxY = Math.Max(yRange.Min, yRange.Max);

			//setting the unzoomed range
			double xU_min = Math.Min(m_xUnscaled.Max, m_xUnscaled.Min);
			double xU_max = Math.Max(m_xUnscaled.Max, m_xUnscaled.Min);

			double yU_min = Math.Min(m_yUnscaled.Max, m_yUnscaled.Min);
			double yU_max = Math.Max(m_yUnscaled.Max, m_yUnscaled.Min);

			if (minX < xU_min)
			{
				minX = xU_min;
			}

			if (maxX > xU_max)
			{
				maxX = xU_max;
			}

			if (minY < yU_min)
			{
				minY = yU_min;
			}

			if (maxY > yU_max)
			{
				maxY = yU_max;
			}

			if (m_xRange.Min < m_xRange.Max)
			{
				m_xRange.Max = maxX;
				m_xRange.Min = minX;
			}
			else
			{
				m_xRange.Max = minX;
				m_xRange.Min = maxX;
			}
			//y Zoom

			if (m_yRange.Min < m_yRange.Max)
			{
				m_yRange.Max = maxY;
				m_yRange.Min = minY;
			}
			else
			{
				m_yRange.Max = minY;
				m_yRange.Min = maxY;
			}

			this.UpdateCoordinatesTranslator();

			this.InvalidateVisual();
		}

        /// <summary>
        /// Moves the window to the given ranges with the same clamping, but only when at least one
        /// axis is zoomed in; it raises neither Panned nor ZoomChanged.
        /// </summary>
        public void ScrollPan( RangeD xRange, RangeD yRange )
        {
            if ( m_xRange == m_xUnscaled && m_yRange == m_yUnscaled )
            {
                // Prevent scrolling when full scale.		
                return;
            }

            this.SetZoomArea( xRange, yRange );
        }
        
        /// <summary>
        /// Drags the window opposite to the pointer's movement in data units, keeping its size and
        /// pinning it at the unscaled edges. With a window of 20 to 40, an anchor at x = 30 and the
        /// pointer at 32, the delta is 2 and the window becomes 18 to 38.
        /// </summary>
        private void Pan(Point currMetricMouse)
        {
            if (!m_canvasCaptured)
            {
                return;
            }

            if (m_xRange == m_xUnscaled && m_yRange == m_yUnscaled)
            {
                // Prevent panning when full scale.
                return;
            }

            // Panning
            double minMetricRangeY = Math.Min(m_yRange.Min, m_yRange.Max);
            double maxMetricRangeY = Math.Max(m_yRange.Min, m_yRange.Max);
            double minMetricRangeX = Math.Min(m_xRange.Min, m_xRange.Max);
            double maxMetricRangeX = Math.Max(m_xRange.Min, m_xRange.Max);

            // NOTE: The values in the unscaled ranges must not change!  These are the maximum panning bounds.
            double minMetricUnscaledRangeY = Math.Min(m_yUnscaled.Max, m_yUnscaled.Min);
            double maxMetricUnscaledRangeY = Math.Max(m_yUnscaled.Max, m_yUnscaled.Min);
            double minMetricUnscaledRangeX = Math.Min(m_xUnscaled.Max, m_xUnscaled.Min);
            double maxMetricUnscaledRangeX = Math.Max(m_xUnscaled.Max, m_xUnscaled.Min);

            // Just get the direct delta.  No weird zoom factor fudging here.
            double metricDeltaMouseX = currMetricMouse.X - m_prevMetricMouse.X;
            double metricDeltaMouseY = currMetricMouse.Y - m_prevMetricMouse.Y;

            double metricXDelta = maxMetricRangeX - minMetricRangeX; // This is the size of the zoomed in window.
            double metricYDelta = maxMetricRangeY - minMetricRangeY; // This is the size of the zoomed in window.

            // The window would pass the lower unscaled edge, so it is pinned there with its width
            // unchanged; the upper edge is handled the same way.
            if(minMetricRangeX - metricDeltaMouseX < minMetricUnscaledRangeX)
            {
                minMetricRangeX = minMetricUnscaledRangeX;
                maxMetricRangeX = minMetricUnscaledRangeX + metricXDelta;
            }
            else if(maxMetricRangeX - metricDeltaMouseX > maxMetricUnscaledRangeX)
            {
                maxMetricRangeX = maxMetricUnscaledRangeX;
                minMetricRangeX = maxMetricUnscaledRangeX - metricXDelta;
            }
            else
            {
                maxMetricRangeX -= metricDeltaMouseX;
                minMetricRangeX -= metricDeltaMouseX;
            }

            if(minMetricRangeY - metricDeltaMouseY < minMetricUnscaledRangeY)
            {
                minMetricRangeY = minMetricUnscaledRangeY;
                maxMetricRangeY = minMetricUnscaledRangeY + metricYDelta;
            }
            else if(maxMetricRangeY - metricDeltaMouseY > maxMetricUnscaledRangeY)
            {
                maxMetricRangeY = maxMetricUnscaledRangeY;
                minMetricRangeY = maxMetricUnscaledRangeY - metricYDelta;
            }
            else
            {
                maxMetricRangeY -= metricDeltaMouseY;
                minMetricRangeY -= metricDeltaMouseY;
            }

            // The new ranges are written back in each axis's existing direction.
            if (m_yRange.Min < m_yRange.Max)
            {
                m_yRange.Max = maxMetricRangeY;
                m_yRange.Min = minMetricRangeY;
            }
            else
            {
                m_yRange.Max = minMetricRangeY;
                m_yRange.Min = maxMetricRangeY;
            }

            if (m_xRange.Min < m_xRange.Max)
            {
                m_xRange.Max = maxMetricRangeX;
                m_xRange.Min = minMetricRangeX;
            }
            else
            {
                m_xRange.Max = minMetricRangeX;
                m_xRange.Min = maxMetricRangeX;
            }

            // This leaves the anchor at its old value: after the window moves by the delta, the
            // grabbed data point is under the pointer again, so it stays the reference for the
            // next move.
            m_prevMetricMouse.X = currMetricMouse.X - metricDeltaMouseX;
            m_prevMetricMouse.Y = currMetricMouse.Y - metricDeltaMouseY;

            if (null != Panned)
            {
                Panned(this, new ZoomAreaChangedEventArgs()
                {
                    XRange = m_xRange,
                    YRange = m_yRange
                });
            }

            // The translator must take the new ranges before the next mouse move converts pixels;
            // otherwise the next delta would be measured against the old window.
            UpdateCoordinatesTranslator();
            InvalidateVisual();
        }

        #endregion

        #region Mark

        /// <summary>
        /// Hit-tests the clamped data point converted back to pixels. Only tools flagged
        /// MarkModeSelectable are captured, and they get the shared translator even if they have
        /// their own axes.
        /// </summary>
        private void MarkMouseLeftDown(Point metricMouse)
        {
            Tool hit = HitTest(m_coordinatesTranslator.CoordinatesToPixels(metricMouse));
            if (hit != null && hit.MarkModeSelectable)
            {
                m_capturedTool = hit;
                m_capturedTool.MouseLeftButtonDown(metricMouse, m_coordinatesTranslator);
            }
        }

        /// <summary>
        /// Moves a captured tool; otherwise shows the hovered tool's cursor only when that tool is
        /// mark-selectable.
        /// </summary>
        private void MarkMouseMove(Point metricMouse)
        {
            if (m_capturedTool != null)
            {
                m_capturedTool.MouseMove(metricMouse, m_coordinatesTranslator);
            }
            else
            {
                Tool hit = HitTest(m_coordinatesTranslator.CoordinatesToPixels(metricMouse));
                Cursor = (null != hit && hit.MarkModeSelectable) ? hit.InteractionCursor : m_interactionCursor;
            }
        }

        /// <summary>
        /// Releases the captured tool; the release handler calls this after its Mark check, which
        /// relies on m_capturedTool still being set.
        /// </summary>
        private void MarkMouseLeftUp(Point metricMouse)
        {
            if (m_capturedTool != null)
            {
                m_capturedTool.MouseLeftButtonUp(metricMouse, m_coordinatesTranslator);
                m_capturedTool = null;
            }
        }

        #endregion

        #endregion

        #region Event Handlers

        /// <summary>
        /// Captures the mouse so moves and the release arrive even outside the canvas, and focuses
        /// the control so the key handlers run. Each mode then stores its anchor: clamped for boxes
        /// and the ruler, unclamped for panning.
        /// </summary>
        private void m_canvasForPlotterLines_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Find the current cursor position relative to the Canvas representing the plot.
            m_canvasForPlotterLines.CaptureMouse();
            Keyboard.Focus(this);

            Point pxMouse = e.GetPosition(m_canvasForPlotterLines);
            Point metricMouse = m_coordinatesTranslator.PixelsToCoordinates(pxMouse);

            // Limit the point to the plot area
            Point limitMetricMouse = Limit(metricMouse);

            switch (m_interactionMode)
            {
                case InteractionMode.SELECT:
                    SelectMouseDown(pxMouse);
                    // Raised after SelectMouseDown, so CurrentSelection already holds this press's
                    // hit.
                    FireClicked(m_prevSelectedTool, metricMouse, pxMouse);

                    // A miss clears any earlier rubber-band selection and starts a new band from
                    // the clamped press point.
                    if (null == m_capturedTool)
                    {
                        // nothing is selected
                        UndoMultiselect();

                        m_canvasCaptured = true;
                        m_prevMetricMouse = limitMetricMouse;
                        m_currMetricMouse = limitMetricMouse;
                    }
                    break;

                case InteractionMode.ZOOM:
                    m_canvasCaptured = true;
                    m_prevMetricMouse = limitMetricMouse;
                    m_currMetricMouse = limitMetricMouse;
                    break;

                case InteractionMode.MARK:
                    MarkMouseLeftDown(limitMetricMouse);
                    break;

                case InteractionMode.PAN:
                    m_canvasCaptured = true;
                    // Left unclamped because Pan measures deltas against unclamped pointer
                    // positions.
                    m_prevMetricMouse = metricMouse;

                    InvalidateVisual();

                    if (null != StartedPanning)
                    {
                        StartedPanning(this, null);
                    }
                    break;

                case InteractionMode.RULER:
                    m_canvasCaptured = true;
                    m_prevMetricMouse = limitMetricMouse;
                    m_currMetricMouse = limitMetricMouse;
                    break;

                // POINT mode, like any unlisted mode, ignores the press.
                case InteractionMode.POINT:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Moves arrive whether or not a button is down, so each mode checks m_canvasCaptured or a
        /// captured tool before treating a move as a drag.
        /// </summary>
        private void m_canvasForPlotterLines_MouseMove(object sender, MouseEventArgs e)
        {
            Point pxMouse = e.GetPosition(m_canvasForPlotterLines);
            Point metricMouse = m_coordinatesTranslator.PixelsToCoordinates(pxMouse);

            // Limit the point to the plot area
            Point limitMetricMouse = Limit(metricMouse);
            
            switch (m_interactionMode)
            {
                case InteractionMode.SELECT:
                    SelectMouseMove(pxMouse);
                    // The rubber band only grows when the press started on empty canvas.
                    if (m_canvasCaptured && m_capturedTool == null)
                    {
                        MultiselectMouseMove(limitMetricMouse);
                    }
                    break;

                case InteractionMode.PAN:
                    Pan(metricMouse);
                    break;
                
                case InteractionMode.ZOOM:
                    // The current corner is tracked even without a drag, but only a drag repaints
                    // the box.
                    m_currMetricMouse = limitMetricMouse;
                    if (m_canvasCaptured)
                    {
                        InvalidateVisual();
                    }
                    break;

                case InteractionMode.MARK:
                    MarkMouseMove(limitMetricMouse);
                    break;

                case InteractionMode.RULER:
                    m_currMetricMouse = limitMetricMouse;
                    if ( m_canvasCaptured )
                    {
                        InvalidateVisual();
                    }
                    break;

                case InteractionMode.POINT:
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Releases capture first, then finishes the mode's drag; the closing lines clear
        /// m_canvasCaptured and repaint so the overlays disappear.
        /// </summary>
        private void m_canvasForPlotterLines_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Find the current cursor position relative to the Canvas representing the plot.
            m_canvasForPlotterLines.ReleaseMouseCapture();

            Point pxMouse = e.GetPosition(m_canvasForPlotterLines);
            Point metricMouse = m_coordinatesTranslator.PixelsToCoordinates(pxMouse);

            // Limit the point to the plot area
            Point limitMetricMouse = Limit(metricMouse);

            switch (m_interactionMode)
            {
                case InteractionMode.SELECT:
                    SelectMouseUp(pxMouse);
                    if (m_canvasCaptured)
                    {
                        InvalidateVisual();
                    }
                    break;

                case InteractionMode.PAN:
                    if (null != FinishedPanning)
                    {
                        FinishedPanning(this, null);
                    }
                    break;

                case InteractionMode.ZOOM:
                    // Zooms to the box between the anchor and the last tracked corner, falling
                    // back to a 25% click zoom for a box under 1% of the span.
                    Zoom(m_prevMetricMouse, m_currMetricMouse);
                    break;

                case InteractionMode.MARK:
                    // Mark fires only when no tool took the press; this check must come before
                    // MarkMouseLeftUp clears m_capturedTool.
                    if (null != Mark && m_capturedTool == null)
                    {
                        LocationMarkedEventArgs args = new LocationMarkedEventArgs()
                        {
                            Location = limitMetricMouse
                        };
                        Mark(this, args);
                    }
                    MarkMouseLeftUp(limitMetricMouse);
                    break;

                case InteractionMode.RULER:
                    if ( null != Measure && m_canvasCaptured )
                    {
                        Point pointRuler1;
                        Point pointRuler2;

                        // Orders the ends by x so Left is the leftmost point; a drag from x = 8 to
                        // x = 3 reports Left at 3.
                        if(m_prevMetricMouse.X < limitMetricMouse.X)
                        {
                            pointRuler1 = m_prevMetricMouse;
                            pointRuler2 = limitMetricMouse;
                        }
                        else
                        {
                            pointRuler1 = limitMetricMouse;
                            pointRuler2 = m_prevMetricMouse;
                        }

                        Measure(this, new RulerEventArgs()
                        {
                            Left = pointRuler1,
                            Right = pointRuler2,
                        });
                        
                    }
                    break;

                // Annotation needs no drag; it fires on every left release in ANNOTATE mode.
                case InteractionMode.ANNOTATE:
                    if (null != Annotate)
                    {
                        Annotate(this, new AnnotateEventArgs()
                        {
                            Location = limitMetricMouse,
                        });
                    }
                    break;

                case InteractionMode.POINT:
                    break;

                default:
                    break;
            }

            // was Mouse Captured ( USER Click on the Plotter Canvas) and the point set above,
            // it is now released by an internal call to the OS above ^.
            m_canvasCaptured = false;
            InvalidateVisual();
        }

        /// <summary>
        /// Forwards the right press to the top tool under the pointer in SELECT mode, and in MARK
        /// mode only to a mark-selectable tool; both use the shared translator and the unclamped
        /// point.
        /// </summary>
        private void m_canvasForPlotterLines_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point pxMouse = e.GetPosition(m_canvasForPlotterLines);
            Point metricMouse = m_coordinatesTranslator.PixelsToCoordinates(pxMouse);

            switch (InteractionMode)
            {
                case InteractionMode.SELECT:
                    Tool tool = HitTest(pxMouse);
                    if (null != tool)
                    {
                        tool.MouseRightButtonDown(metricMouse, m_coordinatesTranslator);
                    }
                    break;

                case InteractionMode.MARK:
                {
                    Tool hit = HitTest(pxMouse);
                    if (hit != null && hit.MarkModeSelectable)
                    {
                        hit.MouseRightButtonDown(metricMouse, m_coordinatesTranslator);
                    }

                    break;
                }

                default:
                    break;
            }
        }

        /// <summary>
        /// Uses the clamped point, converted back to pixels for hit testing, so a release outside
        /// the plot area is treated as a release on its edge.
        /// </summary>
        private void m_canvasForPlotterLines_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Find the current cursor position relative to the Canvas representing the plot.
            Point pxMouse = e.GetPosition(m_canvasForPlotterLines);
            Point metricMouse = m_coordinatesTranslator.PixelsToCoordinates(pxMouse);
            Point limitMetricMouse = Limit(metricMouse);

            switch (InteractionMode)
            {
                case InteractionMode.SELECT:
                    Tool tool = HitTest(m_coordinatesTranslator.CoordinatesToPixels(limitMetricMouse));
                    if (null != tool)
                    {
                        tool.MouseRightButtonUp(limitMetricMouse, m_coordinatesTranslator);
                    }
                    // Fires on every SELECT right release, with a null tool when nothing was hit.
                    FireRightClicked(tool, metricMouse, pxMouse);
                    break;

                case InteractionMode.MARK:
                {
                    Tool hit = HitTest(m_coordinatesTranslator.CoordinatesToPixels(limitMetricMouse));
                    if (hit != null && hit.MarkModeSelectable)
                    {
                        hit.MouseRightButtonUp(limitMetricMouse, m_coordinatesTranslator);
                    }
                    break;
                }

                // A right click in ZOOM mode zooms out by 25% about the clamped point and
                // refreshes the translator at once.
                case InteractionMode.ZOOM:
                    m_canvasCaptured = false;
                    Zoom(limitMetricMouse, -0.25);
                    UpdateCoordinatesTranslator();
                    InvalidateVisual();
                    break;

                default:
                    break;
            }
        }

        private void UserControl_MouseWheel(object sender, MouseWheelEventArgs e)
        {
        }

        /// <summary>
        /// While held, Ctrl switches to PAN and Shift to ZOOM, caching the current mode for
        /// SystemKeyUp. With ZoomEnabled false, the InteractionMode setter refuses the Shift
        /// request, but the shortcut flag is still set.
        /// </summary>
        private void SystemKeyDown(object sender, KeyEventArgs e)
        {
            if (!m_usingInteractionShortcut)
            {
                if (e.Key == System.Windows.Input.Key.LeftCtrl || e.Key == System.Windows.Input.Key.RightCtrl)
                {
                    m_cachedInteractionMode = InteractionMode;
                    m_usingInteractionShortcut = true;
                    InteractionMode = InteractionMode.PAN;
                }

                if (e.Key == System.Windows.Input.Key.LeftShift || e.Key == System.Windows.Input.Key.RightShift)
                {
                    m_cachedInteractionMode = InteractionMode;
                    m_usingInteractionShortcut = true;
                    InteractionMode = InteractionMode.ZOOM;
                }

                // Check for a batch delete.
                if (null != m_listMultiselect && m_listMultiselect.Count > 0)
                {
                    // Delete or Backspace with a non-empty rubber-band selection reports it
                    // through BatchDeleted and clears the list without deselecting; none of this
                    // runs while a Ctrl or Shift shortcut is active.
                    if (e.Key == System.Windows.Input.Key.Delete || e.Key == System.Windows.Input.Key.Back)
                    {
                        if (null != BatchDeleted)
                        {
                            BatchDeleteEventArgs args = new BatchDeleteEventArgs();
                            args.Tools = m_listMultiselect;
                            BatchDeleted(this, args);
                        }

                        m_listMultiselect = null;
                    }
                }
            }
        }

        /// <summary>
        /// Releasing either Ctrl or Shift ends the shortcut and restores the cached mode; with both
        /// held, the first release already ends it.
        /// </summary>
        private void SystemKeyUp(object sender, KeyEventArgs e)
        {
            // Determine if the cached action should override the temporary action.
            if (e.Key == System.Windows.Input.Key.LeftCtrl || e.Key == System.Windows.Input.Key.RightCtrl || e.Key == System.Windows.Input.Key.LeftShift || e.Key == System.Windows.Input.Key.RightShift)
            {
                InteractionMode = m_cachedInteractionMode;
                m_usingInteractionShortcut = false;
            }
        }

        /// <summary>
        /// Repaints whenever a tool reports a change; the handler is attached in AddPlotTool and
        /// detached in RemovePlotTool.
        /// </summary>
        private void plotTool_Invalidated(object sender, EventArgs e)
        {
            this.InvalidateVisual();
        }

        /// <summary>
        /// Losing focus releases the mouse capture, resets the cursor to the mode cursor, and
        /// deselects and drops the captured tool.
        /// </summary>
        private void UserControl_LostFocus(object sender, RoutedEventArgs e)
        {
            m_canvasForPlotterLines.ReleaseMouseCapture();
            Cursor = m_interactionCursor;

            if (null != m_capturedTool)
            {
                m_capturedTool.Selected = false;
                m_capturedTool = null;
            }
        }

        #endregion
    }
}
