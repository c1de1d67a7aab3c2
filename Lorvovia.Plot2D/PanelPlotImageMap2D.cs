namespace Lorvovia.Plot2D
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Lorvovia.Plot;
    using Lorvovia.Plot2D.Properties;
    using static Lorvovia.Utilities.MessageBox;


    /// <summary>
    /// 2D plotter
    /// </summary>
    public class PlotImageMap2D : UserControl
    {
        /// <summary>
        /// Enumeration of the axis types
        /// </summary>
        private enum Axis2D
        {
            /// <summary>
            /// X-axis
            /// </summary>
            XAXIS,

            /// <summary>
            /// Y-axis
            /// </summary>
            YAXIS

        }

        /// <summary>
        /// m_plotDevice draws the map area into m_mapBuffer. m_axisDevice draws axes onto
        /// m_backBuffer, which covers the whole control.
        /// </summary>
        private PlotDevice2D m_plotDevice = new PlotDevice2D();
        private PlotDevice2D m_axisDevice = new PlotDevice2D();

        /// <summary>
        /// Records which axis fills the map area at zoom 1. Set by UpdateRange and used by
        /// ResetZoomPan to decide which axis is centred.
        /// </summary>
        private PlotImageMap2D.Axis2D m_snapAxis = Axis2D.XAXIS;

        /// <summary>
        /// These 1x1 bitmaps are replaced by Reset with buffers sized to the control.
        /// </summary>
        private Bitmap m_mapBuffer = new Bitmap(1, 1);
        private Bitmap m_backBuffer = new Bitmap(1, 1);

        private bool m_hasBorder = false;
        /// <summary>
        /// Used only when placing the axes. It stays 1 even when HasBorder is off, unlike
        /// BorderWidth, which then returns 0.
        /// </summary>
        private int m_borderWidth = 1;

        private PlotObjectAxis2D m_axisX = new PlotObjectAxis2D();
        private PlotObjectAxis2D m_axisY = new PlotObjectAxis2D();
        private PlotObjectAxis2D m_axisZ = new PlotObjectAxis2D();
        private bool m_axisUseVertexUnits = true;


        private float m_rotateZ = 0.0f;

        /// <summary>
        /// If derived from PlotOverlay3D
        /// </summary>
        public List<PlotObjectHeightMap> m_heightMaps = new List<PlotObjectHeightMap>();

        private List<PlotObject> m_sceneObjects = new List<PlotObject>();

        private List<PlotterMarker> m_markers = new List<PlotterMarker>();

        private List<PlotObjectTarget> m_targets = new List<PlotObjectTarget>();

        private List<PlotObjectBox> m_boxes = new List<PlotObjectBox>();
        private List<PlotObjectRuler> m_rulerList = new List<PlotObjectRuler>();
        private PlotObjectRuler m_ruler = new PlotObjectRuler2D();

        private PlotObjectLine m_selectLine = new PlotObjectLine2D();
        /// <summary>
        /// NaN marks "no vertex". Vertex returns it for out-of-range indices and IsNull detects it.
        /// </summary>
        private PlotVertex NullVertex = new PlotVertex(float.NaN, float.NaN, float.NaN);

        /// <summary>
        /// Cursor type
        /// </summary>
        public PlotCursorType m_cursorType = PlotCursorType.Target;

        private Rectangle m_mapRect;

        /// <summary>
        /// Reset sets this back to 1 through ResetZoomPan when the control loads.
        /// </summary>
        private float m_zoom = 3f;
        /// <summary>
        /// The plot coordinate at the map buffer's top-left pixel. It is handed to the device as
        /// UmOrigin.
        /// </summary>
        private PlotVertex m_panCurPosition = new PlotVertex(0, 0, 0);

        /// <summary>
        /// Extents of the visible height maps. UpdateRange recomputes them, so these defaults only
        /// hold before the first call.
        /// </summary>
        private float m_xMin = 0;
        private float m_yMin = 0;
        private float m_zMin = 0;
        private float m_xMax = 1;
        private float m_yMax = 1;
        private float m_zMax = 1;
        private float m_xMinResolution = 1;
        private float m_yMinResolution = 1;
        private float m_xMaxResolution = 1;
        private float m_yMaxResolution = 1;

        private float m_xImgMin = 0;
        private float m_yImgMin = 0;
        private float m_xImgMax = 1;
        private float m_yImgMax = 1;

        /// <summary>
        /// Top in px of the current image render
        /// </summary>
        public int LastPxRenderTop = 0;

        /// <summary>
        /// Right in px of the current image render
        /// </summary>
        public int LastPxRenderRight = 0;

        /// <summary>
        /// HeightMap Display State
        /// </summary>
        public HeightMapDisplayMode m_heightMapMode = HeightMapDisplayMode.SINGLEDATATYPE;

        /// <summary>
        /// Height In px of the current image render
        /// </summary>
        public int LastPxRenderHeight = 1;

        /// <summary>
        /// Width In px of the current image render
        /// </summary>
        public int LastPxRenderWidth = 1;

        /// <summary>
        /// The data type of the primary height map
        /// </summary>
        public string m_dataTypePrimary = "";

        private bool m_inputEnabled = true;
        private bool m_displayAbsolutePosition = true;
        /// <summary>
        /// Null means nothing is selected. The index helpers keep the array free of duplicates, and
        /// removing the last entry returns null, not an empty array.
        /// </summary>
        private int[] m_iTargetSelections = null;

        /// <summary>
        /// m_selectTarget marks a committed selection. m_dragTarget is the live pointer, hover box
        /// or drag rectangle. Both start hidden.
        /// </summary>
        private PlotObjectTarget m_selectTarget = new PlotObjectTarget2D(0, 0, 0, 0.1f, 0.1f, Color.DodgerBlue);
        private PlotObjectTarget m_dragTarget = new PlotObjectTarget2D(0, 0, 0, 0.1f, 0.1f, Color.Red);

        /// <summary>
        /// Set by ProcessDialogKey and cleared on any key release. ControlKeyPressed reads this,
        /// while panning reads ModifierKeys.
        /// </summary>
        private Keys m_key = Keys.None;
        private bool m_isMousing = false;
        private Point m_ptMouseDownPos;
        private Point m_ptMouseUpPos;
        private Point m_ptMouseCurrentPos;
        private Point m_ptMouseLastPos;

        /// <summary>
        /// Start of the last drawn scan box in real-world units
        /// </summary>
        public PlotVertex m_ptScanBoxStart;

        /// <summary>
        /// End of the last drawn scan box in real-world units
        /// </summary>
        public PlotVertex m_ptScanBoxEnd;

        /// <summary>
        /// Pixel width of the strip beside the map that holds the Y axis. The map is drawn to its
        /// right, and the X axis goes in the strip below.
        /// </summary>
        private int m_axisThickness = 40;

        /// <summary>
        /// Each cursor is built once from an icon handle of its resource bitmap.
        /// </summary>
        private Cursor m_cursorHand = new Cursor(Resources.CursorHand.GetHicon());
        private Cursor m_cursorHandClosed = new Cursor(Resources.CursorHandClosed.GetHicon());
        private Cursor m_cursorZoom = new Cursor(Resources.CursorZoom.GetHicon());
        private Cursor m_cursorTarget = new Cursor(Resources.CursorTarget.GetHicon());
        private Cursor m_cursorAddMarker = new Cursor(Resources.CursorAddTarget.GetHicon());
        private Cursor m_cursorScanBox = new Cursor(Resources.CursorScanBox.GetHicon());
        private Cursor m_cursorSNOM = new Cursor(Resources.CursorReference.GetHicon());

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Constructor to initialize the control
        /// </summary>
        public PlotImageMap2D()
        {
            InitializeComponent();

            m_axisX.Min.SignificantDigits = 2;
            m_axisX.Max.SignificantDigits = 2;
            m_axisY.Min.SignificantDigits = 2;
            m_axisY.Max.SignificantDigits = 2;

            // OnPaint covers the whole surface from the back buffer, so background erasing is
            // turned off.
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // Buffers and ranges need the final size, so Reset runs on Load and again on every
            // size change.
            Load += new EventHandler(Plotter3D_Load);

            m_selectTarget.Visible = false;
            m_selectTarget.ShowBox = false;
            m_dragTarget.Visible = false;
            m_dragTarget.ShowBox = false;

        }

        /// <summary>
        /// Event to notify when the point is pointed over a valid pixel
        /// </summary>
        [Browsable(true), Description("Event to notify when the point is pointed over a valid pixel")]
        public event PointingToHandler PointingTo;

        /// <summary>
        /// Event to notify when a vertex has been selected
        /// </summary>
        [Browsable(true), Description("Event to notify when a vertex has been selected")]
        public event VertexSelectedHandler VertexSelected;


        /// <summary>
        /// Event to notify when a vertex has been selected
        /// </summary>
        [Browsable(true), Description("Event to notify when a vertex has been selected")]
        public event VerticesSelectedHandler VerticesSelected;

        /// <summary>
        /// Event to notify when a vertex has been selected
        /// </summary>
        [Browsable(true), Description("Event to notify when a vertex has been selected")]
        public event VerticesDeselectedHandler VerticesDeselected;

        /// <summary>
        /// Event to notify when an area has been selected (x1,y1) (x2, y2)
        /// </summary>
        [Browsable(true), Description("Event to notify when an area has been selected")]
        public event AreaSelectedHandler AreaSelected;

        /// <summary>
        /// Event to notify when an area has been selected (x1,y1) (x2, y2)
        /// </summary>
        [Browsable(true), Description("Event to notify when an area has been deselected")]
        public event BoxListHandler AreaDeselected;

        /// <summary>
        /// Event to notify when a location has been clicked
        /// </summary>
        [Browsable(true), Description("Event to notify when a location has been clicked")]
        public event LocationClickedHandler LocationClicked;

        /// <summary>
        /// Event to notify when a marker has been clicked
        /// </summary>
        [Browsable(true), Description("Event to notify when a marker has been clicked")]
        public event MarkerClickedHandler MarkerClicked;

        /// <summary>
        /// Event to notify when the mouse has panned to a new area
        /// </summary>
        [Browsable(true), Description("Event to notify when the mouse has panned to a new area")]
        public event PannedToHandler PannedTo;

        /// <summary>
        /// Event to notify when the mouse has zoomed within a new area
        /// </summary>
        [Browsable(true), Description("Event to notify when the mouse has zoomed within a new area")]
        public event ZoomedHandler Zoomed;

        /// <summary>
        /// Event to notify when a target has been added
        /// </summary>
        [Browsable(true), Description("Event to notify when a target has been added")]
        public event AddedTargetHandler AddedTarget;

        /// <summary>
        /// Event to notify when a line has been added
        /// </summary>
        [Browsable(true), Description("Event to notify when a line has been added")]
        public event LineSelectedHandler LineSelected;

        /// <summary>
        /// Event to notify when a line has been added
        /// </summary>
        [Browsable(true), Description("Event to notify when a scanbox has been added")]
        public event DrawScanboxHandler DrawedScanbox;

        /// <summary>
        /// Event to notify when a line has been drawn on the screen
        /// </summary>
        [Browsable(true), Description("Event to notify when a line has been drawn on the screen")]
        public event DrawRulerHandler DrawedSelectLine;

        /// <summary>
        /// Event to notify when a ruler object has been created on the screen
        /// </summary>
        [Browsable(true), Description("Event to notify when a ruler object has been created on the screen")]
        public event CreateRulerHandler CreatedRuler;

        /// <summary>
        /// Event to notify when a ruler object has been removed from the screen
        /// </summary>
        [Browsable(true), Description("Event to notify when a ruler object has been removed from the screen")]
        public event RemoveRulerHandler RemovedRuler;

        /// <summary>
        /// Event to notify when a plot object has been selected
        /// </summary>
        [Browsable(true), Description("Event to notify when a plot object has been selected")]
        public event PlotObjectSelectedHandler PlotObjectSelected;

        /// <summary>
        /// Event to notify when a plot object ahs been deselected
        /// </summary>
        [Browsable(true), Description("Event to notify when a plot object has been deselected")]
        public event PlotObjectDeselectedHandler PlotObjectDeselected;

        /// <summary>
        /// Read-only access to the x axis object
        /// </summary>
        [Browsable(false)]
        public PlotObjectAxis X
        {
            get
            {
                return m_axisX;
            }
        }

        /// <summary>
        /// Read-only access to the y axis object
        /// </summary>
        [Browsable(false)]
        public PlotObjectAxis Y
        {
            get
            {
                return m_axisY;
            }
        }

        /// <summary>
        /// Read-only access to the z axis object
        /// </summary>
        [Browsable(false)]
        public PlotObjectAxis Z
        {
            get
            {
                return m_axisZ;
            }
        }

        /// <summary>
        /// Read only access to the reflectivity map's.  If derived, use ChangeHeightMap to alter.
        /// </summary>
        [Browsable(false)]
        public List<PlotObjectHeightMap> HeightMaps
        {
            get
            {
                return m_heightMaps;
            }
        }

        /// <summary>
        /// Read only access to the reflectivity map's.  If derived, use ChangeHeightMap to alter.
        /// </summary>
        [Browsable(false)]
        public List<PlotObject> SceneObjects
        {
            get
            {
                return m_sceneObjects;
            }
        }


        /// <summary>
        /// Read only access to the targets added to the plot
        /// </summary>
        [Browsable(false)]
        public List<PlotObjectTarget> Targets
        {
            get
            {
                return m_targets;
            }
        }

        /// <summary>
        /// Read only access to the boxes added to the plot
        /// </summary>
        [Browsable(false)]
        public List<PlotObjectBox> Boxes
        {
            get
            {
                return m_boxes;
            }
        }

        /// <summary>
        /// Get the has border setting of the line
        /// </summary>
        /// <returns></returns>
        public bool HasBorder
        {
            get { return m_hasBorder; }
            set { m_hasBorder = value; }
        }

        /// <summary>
        /// Get the border width of the plot
        /// </summary>
        /// <returns></returns>
        public int BorderWidth
        {
            // Reports 1 when a border is shown, whatever m_borderWidth holds.
            get
            {
                if (!m_hasBorder)
                    return 0;

                return 1;
            }
        }

        /// <summary>
        /// Z-Min accessor
        /// </summary>
        public float ZMin
        {
            get
            {
                return m_zMin;
            }
            set
            {
                m_zMin = value;
            }
        }

        /// <summary>
        /// Z-Max accessor
        /// </summary>
        public float ZMax
        {
            get
            {
                return m_zMax;
            }
            set
            {
                m_zMax = value;
            }
        }

        /// <summary>
        /// Callback for the load event
        /// </summary>
        /// <param name="sender">object that sent the callback</param>
        /// <param name="e">event arguments</param>
        private void Plotter3D_Load(object sender, EventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Callback for the paint event
        /// </summary>
        /// <param name="e">Paint event arguments</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Exceptions thrown while painting are swallowed, and the rest of that paint is
            // skipped.
            try
            {
                // The designer gets a placeholder instead of a live render.
                if (DesignMode)
                {
                    e.Graphics.FillRectangle(SystemBrushes.GradientInactiveCaption, ClientRectangle);
                    e.Graphics.DrawLine(SystemPens.ControlDark, new Point(0, 0), new Point(ClientRectangle.Right, ClientRectangle.Bottom));
                    e.Graphics.DrawLine(SystemPens.ControlDark, new Point(0, ClientRectangle.Bottom), new Point(ClientRectangle.Right, 0));
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, ClientRectangle);
                    return;
                }

                // Markers below are invalidated even when the plot itself is not drawn.
                if (Visible & Enabled)
                {
                    // New Graphics objects are made each paint and handed to the devices. Render
                    // and the axes draw through whatever the devices hold.
                    Graphics g = Graphics.FromImage(m_mapBuffer);
                    Graphics gBack = Graphics.FromImage(m_backBuffer);
                    m_plotDevice.G = g;
                    m_axisDevice.G = gBack;

                    // Clear the background
                    SolidBrush mainBackBrush = new SolidBrush(Color.White);
                    g.FillRectangle(mainBackBrush, 0, 0, m_mapRect.Width, m_mapRect.Height);
                    gBack.FillRectangle(mainBackBrush, 0, 0, m_backBuffer.Width, m_backBuffer.Height);

                    Render();
                    // The map is placed right of the Y-axis strip and at the top. m_mapRect's own
                    // Y offset is not used here.
                    gBack.DrawImage(m_mapBuffer, m_axisThickness + BorderWidth, BorderWidth, m_mapRect.Width, m_mapRect.Height);
                    m_axisX.Render(m_axisDevice);
                    m_axisY.Render(m_axisDevice);

                    if (m_hasBorder)
                    {
                        Pen borderPen = new Pen(ForeColor, 1f);
                        gBack.DrawRectangle(borderPen, new Rectangle(0, 0, Width - 1, Height - 1));
                    }

                    // The finished back buffer is copied in one call to avoid partial redraws.
                    e.Graphics.DrawImage(m_backBuffer, 0, 0);
                }

                foreach (PlotterMarker mrk in m_markers)
                    mrk.Invalidate();
            }
            catch { }
        }

        /// <summary>
        /// Callback for the size changed event
        /// </summary>
        /// <param name="e">Size changed event arguments</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Resizing rebuilds the buffers and discards the current zoom and pan.
            Reset();
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Callback for the key down event
        /// </summary>
        /// <param name="e">Key event arguments</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
        }

        /// <summary>
        /// Callback for the mouse down event
        /// </summary>
        /// <param name="e">Mouse event arguments</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                if (m_inputEnabled)
                {
                    // Store start of button down
                    if (MouseButtons.Left == e.Button)
                    {
                        m_ptMouseDownPos = new Point(e.X, e.Y);
                        m_ptMouseCurrentPos = m_ptMouseDownPos;
                        m_isMousing = true;

                        m_ptMouseLastPos = m_ptMouseCurrentPos;

                        // Holding Control pans with any tool, so it gets the closed-hand cursor
                        // too.
                        if (PlotCursorType.ZoomPan == m_cursorType || ModifierKeys == Keys.Control)
                        {
                            Cursor = m_cursorHandClosed;
                            m_ptMouseLastPos = m_ptMouseDownPos;
                        }
                        else if (PlotCursorType.Zoom == m_cursorType)
                        {
                            Cursor = m_cursorZoom;
                            m_ptMouseLastPos = m_ptMouseDownPos;
                        }
                        else if (PlotCursorType.ScanBox == m_cursorType)
                        {
                            Cursor = m_cursorScanBox;
                            m_ptMouseLastPos = m_ptMouseDownPos;
                        }
                        // These are separate ifs, so Pan and BoxSelect are checked even after an
                        // earlier branch ran.
                        if (PlotCursorType.Pan == m_cursorType)
                            Cursor = m_cursorHandClosed;
                        if (PlotCursorType.BoxSelect == m_cursorType)
                        {
                            Cursor = Cursors.Cross;
                            m_ptMouseLastPos = m_ptMouseDownPos;
                        }
                        // DrawRuler moves the last entry of m_rulerList, so a ruler has to be
                        // added before dragging. The press itself only raises CreatedRuler.
                        if (m_cursorType == PlotCursorType.Ruler && CreatedRuler != null)
                        {
                            CreatedRuler();
                        }
                        // Focus routes key input here, which Delete and the Control state rely on.
                        Focus();
                    }
                    else if (MouseButtons.Right == e.Button)
                    {
                        // A right-click removes the first ruler within 10 pixels of the pointer.
                        double dDist = 10;
                        foreach (PlotObjectRuler2D ruler in m_rulerList)
                        {
                            Point PointMouse = e.Location;
                            PlotObjectLine m_line = ruler.GetPlotVertex();
                            Point pt2D1 = PlotToClientCoordinates(m_line.Point1);
                            Point pt2D2 = PlotToClientCoordinates(m_line.Point2);
                            // This is the distance from the pointer to the infinite line through
                            // the ruler's two client-space endpoints.
                            double numerator = Math.Abs((pt2D2.Y - pt2D1.Y) * PointMouse.X - (pt2D2.X - pt2D1.X) * PointMouse.Y + pt2D2.X * pt2D1.Y - pt2D2.Y * pt2D1.X);
                            double denominator = Math.Sqrt(Math.Pow(pt2D2.Y - pt2D1.Y, 2) + Math.Pow(pt2D2.X - pt2D1.X, 2));
                            // If both endpoints land on the same pixel this is 0/0 = NaN, and the
                            // line test below never passes.
                            double fLineDist = numerator / denominator;

                            double fMinPtX = (pt2D1.X < pt2D2.X) ? pt2D1.X : pt2D2.X;
                            double fMaxPtX = (pt2D1.X > pt2D2.X) ? pt2D1.X : pt2D2.X;
                            double fMinPtY = (pt2D1.Y < pt2D2.Y) ? pt2D1.Y : pt2D2.Y;
                            double fMaxPtY = (pt2D1.Y > pt2D2.Y) ? pt2D1.Y : pt2D2.Y;
                            // Beyond the bounding box on the low side of both axes, distance is
                            // measured to the box's (min, min) corner rather than to the line. The
                            // next branch does the same on the high side.
                            if (PointMouse.X < fMinPtX && PointMouse.Y < fMinPtY)
                            {
                                if (PointDistance(PointMouse, fMinPtX, fMinPtY) < dDist)
                                {
                                    // RemovedRuler receives the index before the ruler is taken
                                    // out of the list.
                                    if (RemovedRuler != null)
                                        RemovedRuler(m_rulerList.IndexOf(ruler));
                                    // Stop after removing, because the foreach cannot continue
                                    // over a list changed inside it.
                                    m_rulerList.Remove(ruler);
                                    break;
                                }
                            }
                            else if (PointMouse.X > fMaxPtX && PointMouse.Y > fMaxPtY)
                            {
                                if (PointDistance(PointMouse, fMaxPtX, fMaxPtY) < dDist)
                                {
                                    if (RemovedRuler != null)
                                        RemovedRuler(m_rulerList.IndexOf(ruler));
                                    m_rulerList.Remove(ruler);
                                    break;
                                }
                            }
                            else if (fLineDist < dDist)
                            {
                                if (RemovedRuler != null)
                                    RemovedRuler(m_rulerList.IndexOf(ruler));
                                m_rulerList.Remove(ruler);
                                break;
                            }
                        }
                    }
                }
            }
            catch { }
        }
        private double PointDistance(PlotVertex pt1, double x, double y)
        {
            return Math.Sqrt(Math.Pow(pt1.x - x, 2) + Math.Pow(pt1.y - y, 2));
        }

        private double PointDistance(Point pt1, double x, double y)
        {
            return Math.Sqrt(Math.Pow(pt1.X - x, 2) + Math.Pow(pt1.Y - y, 2));
        }

        /// <summary>
        /// Removed all ruler objects from the screen
        /// </summary>
        public void ClearRulers()
        {
            m_rulerList.Clear();
            Invalidate();
        }

        /// <summary>
        ///  Returns the underneath exclusion box if it exists.  If no box exists, null is returned
        /// </summary>
        /// <param name="pt">Mouse down position</param>
        /// <returns>Exclusion box if it exists.  Null otherwise</returns>
        private PlotObject GetObjectAtPoint(Point pt)
        {
            // Only boxes are hit-tested, and the first match in list order wins.
            PlotVertex vx = ClientToPlotCoordinates(pt);

            foreach (PlotObjectBox box in m_boxes)
            {
                if (box.PointSelectsObject(vx))
                    return box;
            }

            return null;
        }

        /// <summary>
        /// Selects an object
        /// </summary>
        /// <param name="obj">Object to select</param>
        private void SelectObject(PlotObject obj)
        {
            PlotObjectBox box = obj as PlotObjectBox;

            if (box != null)
            {
                // Only boxes can be selected. A box that is already selected does not raise
                // PlotObjectSelected again.
                if (!box.Selected)
                {
                    box.Selected = true;
                    if (PlotObjectSelected != null)
                        PlotObjectSelected(obj);
                }
            }
        }

        /// <summary>
        /// Clears all selected scene objects
        /// </summary>
        private void ClearSelectedObjects()
        {
            foreach (PlotObjectBox box in m_boxes)
            {
                if (box.Selected)
                {
                    box.Selected = false;
                    if (PlotObjectDeselected != null)
                        PlotObjectDeselected(box);
                }
            }
        }

        /// <summary>
        /// Callback for the mouse up event
        /// </summary>
        /// <param name="e">Mouse event arguments</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                if (m_inputEnabled)
                {
                    // Store start of button down
                    if (MouseButtons.Left == e.Button)
                    {
                        m_ptMouseUpPos = new Point(e.X, e.Y);
                        m_ptMouseCurrentPos = m_ptMouseUpPos;
                        // A release at the press position counts as a click, not a drag.
                        // m_isMousing drops, so the click branch below runs.
                        m_isMousing = m_isMousing && (m_ptMouseUpPos != m_ptMouseDownPos);
                    }

                    // Drag completion: each tool commits what the mouse-move handler built during
                    // the drag.
                    if (m_isMousing)
                    {
                        m_isMousing = false;

                        switch (m_cursorType)
                        {
                            case PlotCursorType.Arrow:
                                // The selection was gathered by DrawSelectBox during the drag.
                                FireVerticesSelected(m_iTargetSelections);
                                m_selectTarget.Visible = false;
                                m_dragTarget.Visible = false;
                                break;
                            case PlotCursorType.Line:
                                FireLineSelected();
                                m_selectLine.Visible = false;
                                break;
                            case PlotCursorType.Zoom:
                                m_selectTarget.Visible = false;
                                m_dragTarget.Visible = false;
                                Zoom(m_ptMouseDownPos.X, m_ptMouseDownPos.Y, m_ptMouseUpPos.X, m_ptMouseUpPos.Y);
                                break;
                            case PlotCursorType.BoxSelect:
                                FireAreaSelected();
                                m_selectTarget.Visible = false;
                                m_dragTarget.Visible = false;
                                break;
                            default:
                                break;
                        }
                    }
                    else if (MouseButtons.Left == e.Button)
                    {
                        // Check to see if we clicked on a box object
                        PlotObject objClick = (PlotObject)GetObjectAtPoint(m_ptMouseCurrentPos);
                        // Without Control, a click replaces the box selection; with Control, it
                        // adds to it.
                        if (objClick != null)
                        {
                            if (!ControlKeyPressed)
                                ClearSelectedObjects();

                            SelectObject(objClick);
                        }
                        else
                        {
                            if (!ControlKeyPressed)
                                ClearSelectedObjects();
                        }

                        if (m_cursorType == PlotCursorType.Arrow)
                        {
                            // Update other tips
                            int iVertex = SelectVertex(e.X, e.Y);

                            if (iVertex >= 0)
                            {
                                if (ControlKeyPressed)
                                {
                                    // Control-click toggles the vertex. Targets are cleared first
                                    // and rebuilt from the remaining indices by
                                    // UpdateSelectedTargets.
                                    if (m_iTargetSelections != null && ContainsIndex(m_iTargetSelections, iVertex, m_iTargetSelections.Length))
                                    {
                                        ClearSelectionTargets();
                                        m_iTargetSelections = RemoveIndex(m_iTargetSelections, iVertex);
                                    }
                                    else
                                        m_iTargetSelections = AppendIndex(m_iTargetSelections, iVertex);
                                }
                                else
                                {
                                    ClearSelectionTargets();
                                    m_iTargetSelections = AppendIndex(null, iVertex);
                                }

                                UpdateSelectedTargets();
                                FireVerticesSelected(m_iTargetSelections);

                                m_dragTarget.Visible = false;
                            }
                            else
                            {
                                // A click on no vertex clears the selection. VerticesSelected
                                // receives null and VerticesDeselected follows.
                                m_iTargetSelections = null;

                                ClearSelectionTargets();
                                FireVerticesSelected(m_iTargetSelections);
                                FireVerticesDeselected();

                                m_dragTarget.Visible = false;
                            }
                        }

                    }

                    // These run on any button's release and after drags. The position used is the
                    // last left-button release point.
                    if (m_cursorType == PlotCursorType.Location)
                    {
                        if (LocationClicked != null)
                        {
                            PlotVertex vx = ClientToPlotCoordinates(m_ptMouseUpPos);
                            LocationClicked(vx.x, vx.y, vx.z);
                        }
                    }
                    else if (m_cursorType == PlotCursorType.SNOM)
                    {
                        if (LocationClicked != null)
                        {
                            PlotVertex vx = ClientToPlotCoordinates(m_ptMouseUpPos);
                            LocationClicked(vx.x, vx.y, vx.z);
                        }
                    }
                    else if (m_cursorType == PlotCursorType.AddMarker)
                    {
                        PlotVertex vx = ClientToPlotCoordinates(m_ptMouseUpPos);
                        // A new target is sized to 5% of each axis range; for example, a range of
                        // 200 gives 10.
                        PlotObjectTarget target = new PlotObjectTarget2D(vx.x, vx.y, vx.z, m_axisX.UmRange * 0.05f, m_axisY.UmRange * 0.05f);
                        m_targets.Add(target);
                        if (AddedTarget != null)
                            AddedTarget(target);
                    }

                    // Update change rate of pan
                    Invalidate();
                    // Reapplying the cursor type restores the idle cursor after the pressed-state
                    // cursors set in OnMouseDown.
                    m_ptMouseLastPos = m_ptMouseCurrentPos;
                    CursorType = m_cursorType;
                }
            }
            catch { }
        }

        /// <summary>
        /// Callback for the mouse move event
        /// </summary>
        /// <param name="e">Mouse event arguments</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                if (m_inputEnabled)
                {
                    m_ptMouseCurrentPos = new Point(e.X, e.Y);
                    if (m_isMousing)
                    {
                        switch (m_cursorType)
                        {
                            // Arrow and BoxSelect share the rubber-band rectangle. For Arrow,
                            // DrawSelectBox also updates the vertex selection on every move.
                            case PlotCursorType.Arrow:
                            case PlotCursorType.BoxSelect:
                                DrawSelectBox(m_ptMouseDownPos, m_ptMouseCurrentPos);

                                m_selectTarget.Visible = false;
                                m_dragTarget.Visible = true;
                                m_dragTarget.ShowBox = true;
                                break;
                            case PlotCursorType.Line:
                                DrawSelectLine(m_ptMouseDownPos, m_ptMouseCurrentPos);
                                m_selectLine.Visible = true;
                                break;
                            case PlotCursorType.ZoomPan:
                                // Pans by the pixel step since the previous move, which
                                // m_ptMouseLastPos holds.
                                Pan(e.X, e.Y, m_ptMouseLastPos.X, m_ptMouseLastPos.Y);
                                break;
                            // On each axis, if the pointer comes back between the press point and
                            // the previous position, the press point moves to the previous
                            // position before Rotate.
                            case PlotCursorType.Pan:
                                // Lock cursor
                                double fMinX = Math.Min(m_ptMouseDownPos.X, m_ptMouseLastPos.X);
                                double fMaxX = Math.Max(m_ptMouseDownPos.X, m_ptMouseLastPos.X);
                                if (m_ptMouseCurrentPos.X > fMinX && m_ptMouseCurrentPos.X < fMaxX)
                                    m_ptMouseDownPos.X = m_ptMouseLastPos.X;
                                double fMinY = Math.Min(m_ptMouseDownPos.Y, m_ptMouseLastPos.Y);
                                double fMaxY = Math.Max(m_ptMouseDownPos.Y, m_ptMouseLastPos.Y);
                                if (m_ptMouseCurrentPos.Y > fMinY && m_ptMouseCurrentPos.Y < fMaxY)
                                    m_ptMouseDownPos.Y = m_ptMouseLastPos.Y;

                                Rotate(m_ptMouseDownPos, m_ptMouseCurrentPos);
                                break;
                            case PlotCursorType.ScanBox:
                                DrawZoomBox(m_ptMouseDownPos, m_ptMouseCurrentPos);
                                m_selectTarget.Visible = false;
                                m_dragTarget.Visible = true;
                                m_dragTarget.ShowBox = true;
                                // DrawedScanbox fires on every move with both corners in plot
                                // coordinates.
                                if (DrawedScanbox != null)
                                {
                                    PlotVertex ptVert1 = ClientToPlotCoordinates(m_ptMouseDownPos);
                                    PlotVertex ptVert2 = ClientToPlotCoordinates(m_ptMouseCurrentPos);
                                    DrawedScanbox(ptVert1, ptVert2);
                                }
                                break;
                            case PlotCursorType.Zoom:
                                DrawZoomBox(m_ptMouseDownPos, m_ptMouseCurrentPos);
                                m_selectTarget.Visible = false;
                                m_dragTarget.Visible = true;
                                m_dragTarget.ShowBox = true;
                                break;
                            case PlotCursorType.Ruler:
                                // With no ruler in m_rulerList, DrawRuler throws and the handler's
                                // catch ends this move.
                                DrawRuler(m_ptMouseDownPos, m_ptMouseCurrentPos);
                                if (DrawedSelectLine != null)
                                    DrawedSelectLine(m_ptMouseDownPos, m_ptMouseCurrentPos);
                                break;
                        }

                        // Control pans on top of whatever the active tool did.
                        if (ModifierKeys == Keys.Control)
                            Pan(e.X, e.Y, m_ptMouseLastPos.X, m_ptMouseLastPos.Y);

                        Invalidate();
                    }
                    else
                    {
                        if (PlotCursorType.Target == m_cursorType)
                        {
                            // Update cross-hair
                            PlotVertex vx2 = ClientToPlotCoordinates(m_ptMouseCurrentPos);
                            m_dragTarget.MoveTarget(vx2.x, vx2.y, vx2.y);
                            m_dragTarget.Visible = true;

                            if (PointingTo != null)
                                PointingTo(new PlotVertex(vx2.x, vx2.y, vx2.y));
                        }
                        else if (PlotCursorType.Arrow == m_cursorType)
                        {
                            // Update other tips
                            if (m_iTargetSelections == null || m_iTargetSelections.Length == 1)
                            {
                                // Hover preview runs only with zero or one vertex selected.
                                int iVertex = SelectVertex(e.X, e.Y);
                                PlotVertex PlotVertex = Vertex(iVertex);
                                if (IsNull(PlotVertex))
                                {
                                    // Off the data, the preview falls back to the vertex under the
                                    // last release point and hides the pointer.
                                    iVertex = SelectVertex(m_ptMouseUpPos.X, m_ptMouseUpPos.Y);
                                    PlotVertex = Vertex(SelectVertex(m_ptMouseUpPos.X, m_ptMouseUpPos.Y));
                                    m_dragTarget.Visible = false;
                                }
                                else
                                {
                                    m_dragTarget.Visible = true;
                                }

                                if (!IsNull(PlotVertex))
                                {
                                    m_dragTarget.SizeTarget(m_selectTarget.Width, m_selectTarget.Height);
                                    m_dragTarget.MoveTarget(PlotVertex.x, PlotVertex.y, PlotVertex.z);
                                    // SelectVertex already raised VertexSelected on a hit, so a
                                    // hover hit raises it a second time here.
                                    FireVertexSelected(iVertex);
                                }

                                // Requires at least one height map. The box is shown only above 16
                                // vertices: a 4 x 4 map gets none, a 5 x 4 map does.
                                m_dragTarget.ShowBox = m_heightMaps[0].Columns * m_heightMaps[0].Rows > 16;
                            }

                            Invalidate();
                        }
                    }

                    // Updated on every move; the pan step above depends on it.
                    m_ptMouseLastPos = m_ptMouseCurrentPos;
                }
            }
            catch { }
        }

        /// <summary>
        /// Callback for the mouse leave event
        /// </summary>
        /// <param name="e">Event arguments</param>
        [ToolboxItem(false)]
        protected override void OnMouseLeave(EventArgs e)
        {
            try
            {
                if (m_inputEnabled)
                {
                    base.OnMouseLeave(e);
                    m_isMousing = false;
                    if (PlotCursorType.Target == m_cursorType)
                    {
                        m_dragTarget.Visible = false;
                        // Negative infinity tells PointingTo listeners the pointer has left.
                        // PointTo hides the pointer for any non-finite coordinate.
                        if (PointingTo != null)
                            PointingTo(new PlotVertex(float.NegativeInfinity, float.NegativeInfinity, float.NegativeInfinity));
                    }
                    else if (PlotCursorType.Arrow == m_cursorType)
                    {
                        m_selectTarget.Visible = false;
                        // Redraws the rectangle between the last press and release points and
                        // republishes the selection.
                        DrawSelectBox(m_ptMouseDownPos, m_ptMouseUpPos);

                        FireVerticesSelected(m_iTargetSelections);
                    }

                    Invalidate();
                }
            }
            catch { }
        }

        /// <summary>
        /// Callback for the mouse wheel event
        /// </summary>
        /// <param name="e">Mouse event arguments</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Zoom scales by exp(-Delta * 0.01). One notch forward (Delta 120) multiplies by about
            // 0.30, one notch back by about 3.32. The centre is read before the zoom changes, so
            // Pan puts the same point back in the middle.
            base.OnMouseWheel(e);

            // Keep the current view center while zooming
            SizeF fNatural = m_plotDevice.PxSizeToUm(m_mapRect.Width, m_mapRect.Height);
            float centerX = m_panCurPosition.x + fNatural.Width * 0.5f;
            float centerY = m_panCurPosition.y + fNatural.Height * 0.5f;

            // Update zoom factor
            m_zoom *= (float)Math.Exp(-e.Delta * 0.01f);

            UpdateRange();
            Pan(centerX, centerY, false);
        }

        /// <summary>
        /// Callback for the key up event
        /// </summary>
        /// <param name="e">Key event arguments</param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            // Any key release clears the stored combination, Control included.
            m_key = Keys.None;

            // Delete removes the selected boxes after a confirmation. Answering No leaves them
            // untouched.
            if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
            {
                List<PlotObjectBox> boxes = new List<PlotObjectBox>();
                foreach (PlotObjectBox box in m_boxes)
                {
                    if (box.Selected)
                        boxes.Add(box);
                }

                if (boxes.Count > 0)
                {
                    if (Forms.ShowMessage("Are you sure you want to remove selected exclusions?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                        return;

                    ClearSelectedBoxes();
                }

            }
        }

        /// <summary>
        /// Callback for the keyboard event
        /// </summary>
        /// <param name="keyData">Key event arguments</param>
        /// <returns>True if key has been processed, false otherwise</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            bool b = base.ProcessDialogKey(keyData);

            // Holds the last combination seen here, modifiers included. ControlKeyPressed tests
            // its Control bit.
            m_key = keyData;

            return b;
        }

        /// <summary>
        /// Resets the plotter.  Buffers are clear and zoom/pan factors are reset
        /// </summary>
        public void Reset()
        {
            // Example: a 385 x 353 control with no border and a 40-pixel axis strip gives a 345 x
            // 313 map. Both sizes are floored at 1 so the bitmaps can be created.
            m_mapRect = new Rectangle(new Point(m_axisThickness + BorderWidth, m_axisThickness + BorderWidth), new Size(Math.Max(Width - m_axisThickness - BorderWidth * 2, 1), Math.Max(Height - m_axisThickness - BorderWidth * 2, 1)));
            m_mapBuffer = new Bitmap(m_mapRect.Width, m_mapRect.Height);
            m_backBuffer = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
            // UpdateRange needs the new m_mapRect for its aspect test, so the buffers and
            // rectangle are set first.
            UpdateRange();
            ResetZoomPan();
            Invalidate();

        }

        /// <summary>
        /// Renders the plot
        /// </summary>
        public void Render()
        {
            // Skips drawing when the map area is 1 pixel or less on either side, as after a resize
            // to nothing.
            if (m_mapRect.Width > 1 && m_mapRect.Height > 1)
            {
                // Clear out current transformations
                m_plotDevice.G.ResetTransform();

                // Translate the rotation coordinate system
                PointF org = m_plotDevice.UmToPx((m_xMin + (m_xMax - m_xMin) * 0.5f), (m_yMin + (m_yMax - m_yMin) * 0.5f), 0.0f);
                // Translate, rotate, translate back, so the rotation turns about the centre of the
                // data extents, not the buffer corner.
                m_plotDevice.G.TranslateTransform(org.X, org.Y);

                // Rotate
                m_plotDevice.G.RotateTransform(m_rotateZ);

                // Reset the coordinate system
                m_plotDevice.G.TranslateTransform(-org.X, -org.Y);


                // Rotation
                for (int i = 0; i < HeightMaps.Count; i++)
                {
                    // Must match the filter in UpdateRange, or the view would be fitted to maps
                    // that are not drawn.
                    if (HeightMapMode == HeightMapDisplayMode.COMPOSITE || (HeightMapMode == HeightMapDisplayMode.SINGLEDATATYPE && PrimaryHeightMapDataType == HeightMaps[i].DataType))
                    {
                        // Holds each map's lock while rendering, so code locking the same map
                        // cannot change it mid-draw.
                        lock (HeightMaps[i])
                        {
                            HeightMaps[i].Render(m_plotDevice);
                        }
                    }
                }

                // Drawing order sets stacking: maps, scene objects, targets, pointer, boxes,
                // rulers, then the line being drawn on top.
                foreach (PlotObject obj in m_sceneObjects)
                {
                    // Rotation
                    obj.Render(m_plotDevice);
                }

                foreach (PlotObjectTarget tgt in m_targets)
                {
                    // Rotation
                    tgt.Render(m_plotDevice);
                }

                // Rotation
                m_dragTarget.Render(m_plotDevice);

                foreach (PlotObjectBox box in m_boxes)
                {
                    box.Render(m_plotDevice);
                }
                foreach (PlotObjectRuler ruler in m_rulerList)
                {
                    ruler.Render(m_plotDevice);
                }
                if (m_cursorType == PlotCursorType.Line) m_selectLine.Render(m_plotDevice);

            }
        }

        /// <summary>
        /// Updates the ranges of the view
        /// </summary>
        public void UpdateRange()
        {
            // Starting at the infinities lets the first visible map set the extents. With no
            // visible map they stay infinite.
            m_xMin = float.PositiveInfinity;
            m_xMax = float.NegativeInfinity;
            m_yMin = float.PositiveInfinity;
            m_yMax = float.NegativeInfinity;

            m_xMinResolution = float.PositiveInfinity;
            m_yMinResolution = float.PositiveInfinity;
            m_xMaxResolution = float.NegativeInfinity;
            m_yMaxResolution = float.NegativeInfinity;

            foreach (PlotObjectHeightMap map in HeightMaps)
            {
                if (HeightMapMode == HeightMapDisplayMode.COMPOSITE || (HeightMapMode == HeightMapDisplayMode.SINGLEDATATYPE && PrimaryHeightMapDataType == map.DataType))
                {
                    if (map.Visible)
                    {
                        PlotVertex TopLeft = map.TopLeft;
                        PlotVertex TopRight = map.TopRight;
                        PlotVertex BottomLeft = map.BottomLeft;
                        PlotVertex BottomRight = map.BottomRight;

                        m_xMin = m_xImgMin = Math.Min(m_xMin, Math.Min(TopLeft.x, Math.Min(TopRight.x, Math.Min(BottomLeft.x, BottomRight.x))));
                        m_xMax = m_xImgMax = Math.Max(m_xMax, Math.Max(TopLeft.x, Math.Max(TopRight.x, Math.Max(BottomLeft.x, BottomRight.x))));
                        m_yMin = m_yImgMin = Math.Min(m_yMin, Math.Min(TopLeft.y, Math.Min(TopRight.y, Math.Min(BottomLeft.y, BottomRight.y))));
                        m_yMax = m_yImgMax = Math.Max(m_yMax, Math.Max(TopLeft.y, Math.Max(TopRight.y, Math.Max(BottomLeft.y, BottomRight.y))));

                        m_xMinResolution = Math.Min(m_xMinResolution, map.ResolutionX);
                        m_yMinResolution = Math.Min(m_yMinResolution, map.ResolutionY);
                        m_xMaxResolution = Math.Max(m_xMaxResolution, map.ResolutionX);
                        m_yMaxResolution = Math.Max(m_yMaxResolution, map.ResolutionY);
                    }
                }
            }

            // With a rotation, the corners are turned by the opposite angle about the unrotated
            // centre and the extents are refitted so the whole turned image is in view.
            if (m_rotateZ != 0.0f)
            {
                // The centre comes from the unrotated extents before they are reset below.
                PlotVertex rotMidRange = new PlotVertex(m_xMin + (m_xMax - m_xMin) * 0.5f, m_yMin + (m_yMax - m_yMin) * 0.5f, 0.0f);

                // Reset to first map
                m_xMin = float.PositiveInfinity;
                m_xMax = float.NegativeInfinity;
                m_yMin = float.PositiveInfinity;
                m_yMax = float.NegativeInfinity;

                // Create rebounded vertices about rotation
                foreach (PlotObjectHeightMap map in HeightMaps)
                {
                    if (HeightMapMode == HeightMapDisplayMode.COMPOSITE || (HeightMapMode == HeightMapDisplayMode.SINGLEDATATYPE && PrimaryHeightMapDataType == map.DataType))
                    {
                        if (map.Visible)
                        {
                            PlotVertex TopLeft = map.TopLeft;
                            PlotVertex TopRight = map.TopRight;
                            PlotVertex BottomLeft = map.BottomLeft;
                            PlotVertex BottomRight = map.BottomRight;

                            TopLeft.Rotate(-m_rotateZ, rotMidRange);
                            TopRight.Rotate(-m_rotateZ, rotMidRange);
                            BottomLeft.Rotate(-m_rotateZ, rotMidRange);
                            BottomRight.Rotate(-m_rotateZ, rotMidRange);

                            m_xMin = Math.Min(m_xMin, Math.Min(TopLeft.x, Math.Min(TopRight.x, Math.Min(BottomLeft.x, BottomRight.x))));
                            m_xMax = Math.Max(m_xMax, Math.Max(TopLeft.x, Math.Max(TopRight.x, Math.Max(BottomLeft.x, BottomRight.x))));
                            m_yMin = Math.Min(m_yMin, Math.Min(TopLeft.y, Math.Min(TopRight.y, Math.Min(BottomLeft.y, BottomRight.y))));
                            m_yMax = Math.Max(m_yMax, Math.Max(TopLeft.y, Math.Max(TopRight.y, Math.Max(BottomLeft.y, BottomRight.y))));

                            // These are rotation only, so drawn image does not need to shift
                            m_xImgMin = m_xMin;
                            m_xImgMax = m_xMax;
                            m_yImgMin = m_yMin;
                            m_yImgMax = m_yMax;
                        }
                    }
                }
            }

            float fRangeX = Math.Abs(m_xMax - m_xMin);
            float fRangeY = Math.Abs(m_yMax - m_yMin);
            // The shorter range relative to the longer; for example, 200 x 100 gives X 1.0 and Y
            // 0.5.
            m_axisX.SystemRatio = fRangeX >= fRangeY ? 1.0 : fRangeX / fRangeY;
            m_axisY.SystemRatio = fRangeY >= fRangeX ? 1.0 : fRangeY / fRangeX;

            // Data wider than the map in aspect fits its X range to the width. Example: data 200 x
            // 100 (2.0) in a 345 x 313 map (about 1.10) gives about 0.58 units per pixel at zoom
            // 1.
            if (fRangeX / fRangeY > (float)m_mapRect.Width / (float)m_mapRect.Height)
            {
                m_plotDevice.UmPerPx = fRangeX / m_mapRect.Width / m_zoom;
                m_snapAxis = Axis2D.XAXIS;
            }
            else
            {
                m_plotDevice.UmPerPx = fRangeY / m_mapRect.Height / m_zoom;
                m_snapAxis = Axis2D.YAXIS;
            }

            // Set the drawing rect (set up for tiled rendering later)
            m_plotDevice.AreaRect.Width = m_mapRect.Width;
            m_plotDevice.AreaRect.Height = m_mapRect.Height;
        }

        /// <summary>
        /// Updates the axis of the view
        /// </summary>
        public void UpdateAxis()
        {

            // The Y axis is drawn rotated by 90 degrees, so its direction and text are flipped.
            m_axisY.LeftToRight = false;
            m_axisY.FlipText = true;

            // Labels show up to two decimals: 12.345 becomes "12.35" and 3.0 becomes "3".
            m_axisX.Min.String = string.Format("{0:0.##}", m_xMin);
            m_axisX.Max.String = string.Format("{0:0.##}", m_xMax);
            m_axisY.Min.String = string.Format("{0:0.##}", m_yMin);
            m_axisY.Max.String = string.Format("{0:0.##}", m_yMax);

            // Relative mode shifts both ends by -Min, so Min becomes 0. For example, 50..150
            // becomes 0..100. The label strings set above are not shifted.
            if (!m_displayAbsolutePosition)
            {
                double offsetX = -m_axisX.Min.Value;
                m_axisX.Min.Value = m_axisX.Min.Value + offsetX;
                m_axisX.Max.Value = m_axisX.Max.Value + offsetX;

                double offsetY = -m_axisY.Min.Value;
                m_axisY.Min.Value = m_axisY.Min.Value + offsetY;
                m_axisY.Max.Value = m_axisY.Max.Value + offsetY;
            }

            // Now calculate the rendered image's minumum
            SizeF fImgSize = m_plotDevice.UmSizeToPx((m_xMax - m_xMin), (m_yMax - m_yMin));



            // The Y axis is laid along the image height because it is rotated.
            m_axisX.Width = fImgSize.Width;
            m_axisX.Height = m_axisThickness;
            m_axisY.Width = fImgSize.Height;
            m_axisY.Height = m_axisThickness;

            m_axisX.Reset(m_axisDevice);
            m_axisY.Reset(m_axisDevice);

            // Need to position our axis now
            PointF ptcc = m_plotDevice.UmToPx(m_xMin, m_yMin, 0.0f);
            Matrix transx = new Matrix();
            // The X axis starts at the image's left edge and is kept from sitting lower than the
            // bottom of the map area.
            transx.Translate(ptcc.X + m_axisThickness, Math.Min(ptcc.Y, m_mapRect.Height + m_borderWidth));
            m_axisX.Position = transx;

            PointF ptcr = m_plotDevice.UmToPx(m_xMax, m_yMin, 0.0f);
            Matrix transy = new Matrix();
            transy.Translate(m_axisThickness + Math.Max(ptcc.X, 0.0f), ptcr.Y - fImgSize.Height + m_borderWidth);
            transy.Rotate(90.0f);
            m_axisY.Position = transy;

            // Need to adjust targets
            SizeTargetToResolution(m_selectTarget);
            // Targets are resized to one data step of the first map, or left as they are when
            // there is no map.
            SizeTargetToResolution(m_dragTarget);
        }

        /// <summary>
        /// Points the target to a specific coordinate and shows the pointer
        /// </summary>
        /// <param name="loc">Location to point to</param>
        public void PointTo(PlotVertex loc)
        {
            // Any non-finite coordinate hides the pointer instead of moving it.
            if (float.IsInfinity(loc.x) || float.IsNaN(loc.x) ||
                float.IsInfinity(loc.y) || float.IsNaN(loc.y) ||
                float.IsInfinity(loc.z) || float.IsNaN(loc.z))
            {
                m_dragTarget.Visible = false;
                return;
            }

            m_dragTarget.Visible = true;
            // Update cross-hair
            m_dragTarget.MoveTarget(loc.x, loc.y, loc.z);
        }

        public void DrawScanbox(PlotVertex start, PlotVertex end)
        {
            // Takes plot coordinates and goes through client space so the drawn box matches a
            // mouse-drawn one.
            Point ptStart = PlotToClientCoordinates(start);
            Point ptEnd = PlotToClientCoordinates(end);
            DrawZoomBox(ptStart, ptEnd);
            m_dragTarget.Visible = true;
            m_dragTarget.ShowBox = true;
        }

        /// <summary>
        /// Selects vertex at the defined position in pixels
        /// </summary>
        /// <param name="x">X-position in pixels</param>
        /// <param name="y">Y-position in pixels</param>
        /// <returns>Index of the select vertex</returns>
        public int SelectVertex(int x, int y)
        {
            PlotVertex vPx = ClientToPlotCoordinates(new Point(x, y));
            int iVertex = SelectVertex(vPx.x, vPx.y);

            return iVertex;
        }

        /// <summary>
        /// Selects vertex at the defined position in microns
        /// </summary>
        /// <param name="umX">X-position in microns</param>
        /// <param name="umY">Y-position in microns</param>
        /// <returns> Index of the selected vertex</returns>
        public int SelectVertex(double umX, double umY)
        {
            // Update other tips
            if (m_heightMaps.Count > 0)
            {
                // Only the first height map is hit-tested. On a hit, VertexSelected fires and the
                // plot is redrawn; with no maps the result is -1.
                int iSelect = m_heightMaps[0].SelectVertex(new PlotVertex((float)umX, (float)umY, 0));
                if (iSelect >= 0)
                {
                    FireVertexSelected(iSelect);
                    Invalidate();
                }

                return iSelect;
            }

            return -1;
        }

        /// <summary>
        /// Selects the vertices at the defined indices
        /// </summary>
        /// <param name="indices">Index to select</param>
        public void SelectVertices(int[] indices)
        {
            if (m_heightMaps.Count == 0)
                return;

            PlotObjectHeightMap map = (PlotObjectHeightMap)m_heightMaps[0];

            // Out-of-range indices are skipped. There is one select target, so it ends on the last
            // valid index.
            for (int i = 0; i < indices.Length; i++)
            {
                int iVertex = indices[i];
                if (iVertex >= 0 && iVertex < map.Columns * map.Rows)
                {
                    PlotVertex PlotVertex = map[iVertex];
                    m_selectTarget.MoveTarget(PlotVertex.x, PlotVertex.y, PlotVertex.z);
                    m_selectTarget.Visible = true;
                }
            }

            // Listeners get the array as passed, skipped entries included.
            FireVerticesSelected(indices);
            Invalidate();
        }

        /// <summary>
        /// Selects the vertex at the defined index
        /// </summary>
        /// <param name="index">Index to select</param>
        public void SelectVertex(int index)
        {
            int[] indices = { index };
            SelectVertices(indices);
        }

        /// <summary>
        /// Selects vertices within the defined box
        /// </summary>
        /// <param name="ptTopLeft">Top-Left corner of the selection area in pixels</param>
        /// <param name="ptBottomRight">Bottom-Right corner of the selection area in pixels</param>
        /// <returns> Indices in the selection area</returns>
        public int[] SelectVertexBox(Point ptTopLeft, Point ptBottomRight)
        {
            return SelectVertexBox(ClientToPlotCoordinates(ptTopLeft), ClientToPlotCoordinates(ptBottomRight));
        }

        /// <summary>
        /// Selects vertices within the defined box
        /// </summary>
        /// <param name="ptTopLeft">Top-Left corner of the selection area in microns</param>
        /// <param name="ptBottomRight">Bottom-Right corner of the selection area in microns</param>
        /// <returns></returns>
        public int[] SelectVertexBox(PlotVertex ptTopLeft, PlotVertex ptBottomRight)
        {
            if (m_heightMaps.Count > 0)
                return m_heightMaps[0].SelectVertexBox(ptTopLeft, ptBottomRight);

            return null;
        }

        /// <summary>
        /// Notifies of the vertex selection
        /// </summary>
        /// <param name="iVertex">Selected vertex</param>
        private void FireVertexSelected(int iVertex)
        {
            if (VertexSelected != null)
                VertexSelected(iVertex);
        }

        /// <summary>
        /// Notifies of the vertex selection
        /// </summary>
        private void FireVerticesSelected(int[] iVertices)
        {
            // Multi-selection is reported only while the control is visible and enabled.
            // Single-vertex notifications are not gated.
            if (Visible && Enabled)
            {
                if (VerticesSelected != null)
                    VerticesSelected(iVertices);
            }
        }

        /// <summary>
        /// Notifies of the vertex selection
        /// </summary>
        public void FireVerticesSelected()
        {
            FireVerticesSelected(m_iTargetSelections);
        }

        /// <summary>
        /// Notifies of the vertex deselection
        /// </summary>
        public void FireVerticesDeselected()
        {
            if (VerticesDeselected != null)
                VerticesDeselected();
        }

        /// <summary>
        /// Notifies of the area selection
        /// </summary>
        public void FireAreaSelected()
        {
            if (AreaSelected != null)
            {
                // The area is the pointer's centre plus or minus half its size. For example,
                // centre (10, 20) and size 4 x 6 give (8, 17) to (12, 23).
                PlotVertex ptStart = new PlotVertex(m_dragTarget.X - m_dragTarget.Width * 0.5f, m_dragTarget.Y - m_dragTarget.Height * 0.5f, m_dragTarget.Z);
                PlotVertex ptEnd = new PlotVertex(m_dragTarget.X + m_dragTarget.Width * 0.5f, m_dragTarget.Y + m_dragTarget.Height * 0.5f, m_dragTarget.Z);

                AreaSelected(ptStart, ptEnd);
            }
        }

        /// <summary>
        /// Notifies of the Line selection
        /// </summary>
        public void FireLineSelected()
        {
            if (LineSelected != null)
            {
                LineSelected(m_selectLine.Point1, m_selectLine.Point2);
            }
        }

        public bool IsNull(PlotVertex vertex)
        {
            // Only NaN counts as null; infinite coordinates do not.
            if (float.IsNaN(vertex.x) || float.IsNaN(vertex.y) || float.IsNaN(vertex.z))
                return true;

            return false;
        }

        /// <summary>
        /// Returns a non-interpolated vertex of the plot
        /// </summary>
        /// <param name="iVertex">Vertex in the reflectivity indexed by width and then height</param>
        /// <returns>Real-world location of vertex</returns>
        private PlotVertex Vertex(int iVertex)
        {
            if (m_heightMaps.Count > 0)
            {
                PlotObjectHeightMap map = (PlotObjectHeightMap)m_heightMaps[0];

                // Valid indices are 0 to Rows * Columns - 1 of the first map.
                if (iVertex >= 0 && iVertex < map.Rows * map.Columns)
                    return map[iVertex];
            }

            return NullVertex;
        }

        /// <summary>
        /// Resizes the target to the resolution of the reflectivity image
        /// </summary>
        public void SizeTargetToResolution(PlotObjectTarget target)
        {
            if (m_heightMaps.Count > 0)
            {
                PlotObjectHeightMap map = (PlotObjectHeightMap)m_heightMaps[0];
                target.SizeTarget(map.ResolutionX, map.ResolutionY);
            }
        }

        /// <summary>
        /// Clears out the underlying targets for selection
        /// </summary>
        private void ClearSelectionTargets()
        {
            if (m_heightMaps.Count > 0)
                m_heightMaps[0].ClearTargets();
        }

        /// <summary>
        /// Updates underlying target state
        /// </summary>
        private void UpdateSelectedTargets()
        {
            if (m_heightMaps.Count > 0 && m_iTargetSelections != null)
            {
                PlotObjectHeightMap map = (PlotObjectHeightMap)m_heightMaps[0];

                for (int i = 0; i < m_iTargetSelections.Length; i++)
                {
                    map.AddTarget(m_iTargetSelections[i]);
                }
            }
        }

        /// <summary>
        /// Accesses the range of the plot in x
        /// </summary>
        public float HeightMapRangeX
        {
            get
            {
                // Adds one resolution step so the span covers whole pixels. For example, vertices
                // from 0 to 99 at step 1 give 100.
                return (Math.Abs(m_xMax - m_xMin) + m_xMaxResolution);
            }
        }

        /// <summary>
        /// Accesses the range of the plot in y
        /// </summary>
        public float HeightMapRangeY
        {
            get
            {
                return (Math.Abs(m_yMax - m_yMin) + m_yMaxResolution);
            }
        }

        /// <summary>
        /// Accesses the range of the plot in px
        /// </summary>
        public int HeightMapPxRangeX
        {
            get
            {
                // The other axis is a dummy 1; only the width is used.
                return (int)m_plotDevice.UmSizeToPx(HeightMapRangeX, 1).Width;
            }
        }

        /// <summary>
        /// Accesses the range of the plot in px
        /// </summary>
        public int HeightMapPxRangeY
        {
            get
            {
                return (int)m_plotDevice.UmSizeToPx(1, HeightMapRangeY).Height;
            }
        }

        /// <summary>
        /// Clears the data sets
        /// </summary>
        public void ClearHeightMaps()
        {
            // Each map is disposed with the plot device before the list is emptied.
            foreach (PlotObjectHeightMap map in m_heightMaps)
                map.Dispose(m_plotDevice);

            m_heightMaps.Clear();
        }

        /// <summary>
        /// Removes the height map from the list
        /// </summary>
        public void RemoveHeightMap(PlotObjectHeightMap heightMap)
        {
            // A map not in the list is neither removed nor disposed.
            if (m_heightMaps.Contains(heightMap))
            {
                m_heightMaps.Remove(heightMap);
                heightMap.Dispose(m_plotDevice);
            }
        }

        /// <summary>
        /// Removes the height map from the list
        /// </summary>
        public void RemoveSceneObject(PlotObject obj)
        {
            if (m_sceneObjects.Contains(obj))
            {
                m_sceneObjects.Remove(obj);
                obj.Dispose(m_plotDevice);
            }
        }

        /// <summary>
        /// Clears the data sets
        /// </summary>
        public void ClearSceneObjects()
        {
            foreach (PlotObject map in m_sceneObjects)
                map.Dispose(m_plotDevice);

            m_sceneObjects.Clear();
        }

        /// <summary>
        /// Clears the boxes
        /// </summary>
        public void ClearBoxes()
        {
            // A copy is taken before clearing so AreaDeselected receives the boxes that were
            // removed. No PlotObjectDeselected is raised here.
            List<PlotObjectBox> removed = new List<PlotObjectBox>();
            foreach (PlotObjectBox b in m_boxes)
                removed.Add(b);

            foreach (PlotObjectBox box in m_boxes)
                box.Dispose(m_plotDevice);

            m_boxes.Clear();

            if (removed.Count > 0)
            {
                if (AreaDeselected != null)
                    AreaDeselected(removed);
                Invalidate();
            }
        }

        /// <summary>
        /// Clears the selected boxes
        /// </summary>
        public void ClearSelectedBoxes()
        {
            // Collected first, because m_boxes cannot change while a foreach runs over it.
            List<PlotObjectBox> selectedBoxes = new List<PlotObjectBox>();
            foreach (PlotObjectBox box in m_boxes)
            {
                if (box.Selected)
                    selectedBoxes.Add(box);
            }

            foreach (PlotObjectBox box in selectedBoxes)
            {
                Boxes.Remove(box);
                // Still true at this point, so every removed box raises PlotObjectDeselected
                // before it is disposed.
                if (box.Selected)
                {
                    if (PlotObjectDeselected != null)
                        PlotObjectDeselected(box);
                }
                box.Dispose(m_plotDevice);
            }
            if (selectedBoxes.Count > 0)
            {
                if (AreaDeselected != null)
                    AreaDeselected(selectedBoxes);
                Invalidate();
            }
        }

        /// <summary>
        /// Clears the targets
        /// </summary>
        public void ClearTargets()
        {
            foreach (PlotObjectTarget target in m_targets)
                target.Dispose(m_plotDevice);

            m_targets.Clear();
        }

        /// <summary>
        /// Removes the target from the list
        /// </summary>
        public void RemoveTarget(PlotObjectTarget target)
        {
            if (m_targets.Contains(target))
            {
                m_targets.Remove(target);
                target.Dispose(m_plotDevice);
            }
        }

        /// <summary>
        /// Accesses the input state
        /// </summary>
        public bool InputEnabled
        {
            get
            {
                return m_inputEnabled;
            }
            set
            {
                m_inputEnabled = value;
            }
        }

        /// <summary>
        /// Access to theselect target
        /// </summary>
        public PlotObjectTarget SelectTarget
        {
            get
            {
                return m_selectTarget;
            }
        }

        /// <summary>
        /// Flag to determine if we are to use Vertex units for the axis
        /// </summary>
        public bool AxisUseVertexUnits
        {
            get
            {
                return m_axisUseVertexUnits;
            }
            set
            {
                m_axisUseVertexUnits = value;
            }
        }


        /// <summary>
        /// Type of axis to represent absolute values (true) or relative values (false)
        /// </summary>
        public bool DisplayAbsolutePosition
        {
            get
            {
                return m_displayAbsolutePosition;
            }
            set
            {
                m_displayAbsolutePosition = value;
            }
        }

        /// <summary>
        /// Rotation of the entire image
        /// </summary>
        public double DisplayAngle
        {
            get
            {
                return m_rotateZ;
            }
            set
            {
                m_rotateZ = (float)value;
            }
        }

        /// <summary>
        /// Accesses the color mapped units
        /// </summary>
        public HeightMapDisplayMode HeightMapMode
        {
            set
            {
                m_heightMapMode = value;
            }
            get
            {
                return m_heightMapMode;
            }
        }

        /// <summary>
        /// Accesses the color mapped units
        /// </summary>
        public string PrimaryHeightMapDataType
        {
            set
            {
                m_dataTypePrimary = value;
            }
            get
            {
                return m_dataTypePrimary;
            }
        }

        /// <summary>
        /// Accesses the cursor type
        /// </summary>
        public PlotCursorType CursorType
        {
            set
            {
                m_cursorType = value;

                // Cursor types not listed leave the current cursor in place.
                switch (value)
                {
                    case PlotCursorType.Target:
                        Cursor = Cursors.Arrow;
                        // The pointer cross is resized to 40 screen pixels at the current scale.
                        UpdatePointerCrossSize();
                        m_dragTarget.ShowBox = false;
                        break;
                    case PlotCursorType.Arrow:
                        Cursor = Cursors.Cross;
                        m_dragTarget.ShowBox = true;
                        break;
                    case PlotCursorType.Ruler:
                        Cursor = Cursors.Cross;
                        m_dragTarget.ShowBox = false;
                        break;
                    case PlotCursorType.Line:
                    case PlotCursorType.BoxSelect:
                        Cursor = Cursors.Cross;
                        break;
                    case PlotCursorType.Pan:
                    case PlotCursorType.ZoomPan:
                        Cursor = m_cursorHand;
                        break;
                    case PlotCursorType.Zoom:
                        Cursor = m_cursorZoom;
                        break;
                    case PlotCursorType.Default:
                        Cursor = Cursors.Arrow;
                        break;
                    case PlotCursorType.SNOM:
                        Cursor = m_cursorSNOM;
                        break;
                    case PlotCursorType.Location:
                        Cursor = m_cursorTarget;
                        break;
                    case PlotCursorType.AddMarker:
                        Cursor = m_cursorAddMarker;
                        break;
                    case PlotCursorType.ScanBox:
                        Cursor = m_cursorScanBox;
                        break;
                }
            }
            get
            {
                return m_cursorType;
            }
        }

        /// <summary>
        /// Access to the Control Key state
        /// </summary>
        private bool ControlKeyPressed
        {
            get
            {
                // Reads the last key combination stored by ProcessDialogKey, not the live keyboard
                // state.
                return (m_key & Keys.Control) == Keys.Control;
            }
        }

        private void RotateVector(PlotVertex v, float spinX, float spinY)
        {
        }

        /// <summary>
        /// Updates the view to have the latest input
        /// </summary>
        private void UpdateView()
        {
            // Marshals to the UI thread, since it touches the control.
            if (InvokeRequired)
            {
                Invoke(new Action(UpdateView));
                return;
            }

            Invalidate();
            // Update paints immediately, before the markers are moved to the new view.
            Update();

            if (m_cursorType == PlotCursorType.Target)
            {
                UpdatePointerCrossSize();
            }

            UpdateMarkers();
        }

        /// <summary>
        /// Resets the zoom and pan setup
        /// </summary>
        public void ResetZoomPan()
        {
            m_zoom = 1;
            UpdateRange();
            SizeF fNatural = m_plotDevice.PxSizeToUm(m_mapRect.Width, m_mapRect.Height);

            // Update pan
            if (Axis2D.XAXIS == m_snapAxis)
            {
                // The snapped axis starts at the data minimum and the other axis is centred.
                // Example: y data 0..100 in a view 150 high gives a pan y of -25, leaving 25 above
                // and 25 below.
                m_panCurPosition.x = m_xMin;
                m_panCurPosition.y = m_yMin - ((fNatural.Height - (m_yMax - m_yMin)) * 0.5f);
            }
            else
            {
                m_panCurPosition.x = m_xMin - ((fNatural.Width - (m_xMax - m_xMin)) * 0.5f);
                m_panCurPosition.y = m_yMin;
            }

            m_plotDevice.UmOrigin = m_panCurPosition;
            UpdateAxis();
            UpdateMarkers();

            Invalidate();
        }

        /// <summary>
        /// Resets the rotation setup
        /// </summary>
        public void ResetRotate()
        {
        }

        public void Pan(float x, float y)
        {
            Pan(x, y, true);
        }

        /// <summary>
        /// Pans to the specified mouse coordinate
        /// </summary>
        /// <param name="x">X-coordinate of pan in microns</param>
        /// <param name="y">Y-coordinate of pan in microns</param>
        public void Pan(float x, float y, bool notify)
        {
            SizeF fNatural = m_plotDevice.PxSizeToUm(m_mapRect.Width, m_mapRect.Height);

            // x and y are the new view centre, so the origin is set half a view back from them.
            m_panCurPosition.x = x - fNatural.Width * 0.5f;
            m_panCurPosition.y = y - fNatural.Height * 0.5f;

            m_plotDevice.UmOrigin = m_panCurPosition;
            UpdateAxis();
            UpdateView();

            // Passing false lets the wheel and Zoom reposition without raising PannedTo, or raise
            // it only when asked.
            if (notify)
            {
                if (PannedTo != null)
                    PannedTo(x, y);
            }
        }

        /// <summary>
        /// Pans from the last position to the current position
        /// </summary>
        public void Pan(int x, int y, int xLast, int yLast)
        {
            PlotVertex ptvUm1 = m_plotDevice.PxToUm(new Point(x - m_axisThickness - BorderWidth, y - BorderWidth));
            PlotVertex ptvUm2 = m_plotDevice.PxToUm(new Point(xLast - m_axisThickness - BorderWidth, yLast - BorderWidth));
            // last minus current, so dragging right moves the origin left and the content follows
            // the pointer.
            PlotVertex ptvDifUm = ptvUm2 - ptvUm1;

            // Adjust from the current location by the distance
            m_panCurPosition.x += ptvDifUm.x;
            m_panCurPosition.y += ptvDifUm.y;

            m_plotDevice.UmOrigin = m_panCurPosition;
            UpdateAxis();
            UpdateView();

            if (PannedTo != null)
            {
                SizeF fNatural = m_plotDevice.PxSizeToUm(m_mapRect.Width, m_mapRect.Height);
                // Reports the new view centre, not the origin.
                PannedTo(m_panCurPosition.x + fNatural.Width * 0.5f, m_panCurPosition.y + fNatural.Height * 0.5f);
            }
        }

        /// <summary>
        /// Zooms about the current mouse position
        /// </summary>
        /// <param name="x">X-coordinate of the starting point</param>
        /// <param name="y">Y-coordinate of the starting point</param>
        /// <param name="xLast">X-coordinate of the last point</param>
        /// <param name="yLast">Y-eoordinate of the last point</param>
        public void Zoom(int x, int y, int xLast, int yLast)
        {
            PlotVertex ptvUm1 = m_plotDevice.PxToUm(new Point(x - m_axisThickness - BorderWidth, y - BorderWidth));
            PlotVertex ptvUm2 = m_plotDevice.PxToUm(new Point(xLast - m_axisThickness - BorderWidth, yLast - BorderWidth));

            // Min and Max put the corners in order whatever direction the drag went.
            Zoom(Math.Min(ptvUm1.x, ptvUm2.x), Math.Min(ptvUm1.y, ptvUm2.y), Math.Max(ptvUm1.x, ptvUm2.x), Math.Max(ptvUm1.y, ptvUm2.y));
        }

        public void Zoom(float left, float top, float right, float bottom)
        {
            Zoom(left, top, right, bottom, true);
        }

        /// <summary>
        /// Zoom to the new box coordinate
        /// </summary>
        /// <param name="left">Left-most vertex</param>
        /// <param name="top">Top-most vertex</param>
        /// <param name="right">Right-most vertex</param>
        /// <param name="bottom">Bottom-most vertex</param>
        public void Zoom(float left, float top, float right, float bottom, bool notify)
        {
            // Refreshes the scale from the current zoom before measuring the view.
            UpdateRange();
            SizeF fNatural = m_plotDevice.PxSizeToUm(m_mapRect.Width, m_mapRect.Height);

            float fRatioX = fNatural.Width / Math.Abs(right - left);
            float fRatioY = fNatural.Height / Math.Abs(top - bottom);
            // The smaller ratio makes the whole box fit. Example: a 100 x 80 view and a 25 x 10
            // box give 4 and 8, so zoom is multiplied by 4.
            m_zoom *= Math.Min(fRatioX, fRatioY);

            // Applies the new zoom to the scale before centring.
            UpdateRange();

            if (notify)
            {
                if (Zoomed != null)
                    Zoomed(left, top, right, bottom);
            }

            // Zoomed is raised before this pan; both depend on notify.
            Pan((right + left) * 0.5f, (top + bottom) * 0.5f, notify);
        }

        /// <summary>
        /// Rotates the center structure
        /// </summary>
        /// <param name="mouseStart">Starting mouse position</param>
        /// <param name="mouseEnd">Ending mouse position</param>
        public void Rotate(Point mouseStart, Point mouseEnd)
        {
            UpdateView();
        }

        /// <summary>
        /// Draws the select box
        /// </summary>
        /// <param name="pt1">Starting point</param>
        /// <param name="pt2">Ending point</param>
        public void DrawSelectBox(Point pt1, Point pt2)
        {
            PlotVertex ptMin = ClientToPlotCoordinates(pt1);
            PlotVertex ptMax = ClientToPlotCoordinates(pt2);

            PlotVertex avg = new PlotVertex((ptMax.x + ptMin.x) * 0.5f, (ptMax.y + ptMin.y) * 0.5f, 0.0f);

            m_dragTarget.MoveTarget(avg.x, avg.y, avg.z);
            m_dragTarget.SizeTarget(Math.Abs(ptMax.x - ptMin.x), Math.Abs(ptMax.y - ptMin.y));

            if (PlotCursorType.Arrow == m_cursorType)
            {
                ClearSelectionTargets();

                int[] arrResults = SelectVertexBox(ptMin, ptMax);

                if (arrResults != null)
                {
                    // With Control, the box result joins the existing selection without
                    // duplicates; otherwise it replaces it. A null result, meaning no maps, leaves
                    // the selection as it was.
                    if (ControlKeyPressed)
                        m_iTargetSelections = JoinIndexLists(m_iTargetSelections, arrResults);
                    else
                        m_iTargetSelections = arrResults;
                }

                UpdateSelectedTargets();
            }
        }

        /// <summary>
        /// Draws a select line
        /// </summary>
        /// <param name="pt1">First point</param>
        /// <param name="pt2">Second point</param>
        public void DrawSelectLine(Point pt1, Point pt2)
        {
            PlotVertex pt3D1 = ClientToPlotCoordinates(pt1);
            PlotVertex pt3D2 = ClientToPlotCoordinates(pt2);
            // The line is kept flat in the plot plane.
            pt3D1.z = 0;
            pt3D2.z = 0;

            m_selectLine.Point1 = new PlotVertex(pt3D1.x, pt3D1.y, pt3D1.z);
            m_selectLine.Point2 = new PlotVertex(pt3D2.x, pt3D2.y, pt3D2.z);

            m_selectLine.UpdateVertices();
        }

        /// <summary>
        /// Draws a zoom box
        /// </summary>
        /// <param name="pt1">Starting point</param>
        /// <param name="pt2">Ending point</param>
        public void DrawZoomBox(Point pt1, Point pt2)
        {
            // The centre uses rotated plot coordinates, but the size uses unrotated device
            // distances. RotateZ then turns the box with the display.
            PlotVertex ptMinUm = m_plotDevice.PxToUm(pt1);
            PlotVertex ptMaxUm = m_plotDevice.PxToUm(pt2);
            PlotVertex ptMin3D = ClientToPlotCoordinates(pt1);
            PlotVertex ptMax3D = ClientToPlotCoordinates(pt2);

            m_ptScanBoxStart = ptMin3D;
            m_ptScanBoxEnd = ptMax3D;

            PlotVertex avg = new PlotVertex((ptMax3D.x + ptMin3D.x) * 0.5f, (ptMax3D.y + ptMin3D.y) * 0.5f, 0.0f);
            m_dragTarget.RotateZ = (float)DisplayAngle;
            m_dragTarget.MoveTarget(avg.x, avg.y, avg.z);
            m_dragTarget.SizeTarget(Math.Abs(ptMaxUm.x - ptMinUm.x), Math.Abs(ptMaxUm.y - ptMinUm.y));
        }
        public void DrawRuler(Point pt1, Point pt2)
        {
            PlotVertex vx1 = m_plotDevice.PxToUm(new Point(0, 0));
            PlotVertex vx2 = m_plotDevice.PxToUm(new Point(100, 100));
            // Pixels per unit, probed over 100 pixels in Y. At 0.5 units per pixel this gives 2.
            float fPxinUm = 100 / Math.Abs(vx1.y - vx2.y);
            int xdif = pt2.X - pt1.X;
            int ydif = pt2.Y - pt1.Y;
            // Pixel length of the drag, truncated; a drag from (0, 0) to (30, 40) gives 50.
            int Dist = (int)Math.Sqrt(xdif * xdif + ydif * ydif);
            // Moves the most recently added ruler.
            m_rulerList[(m_rulerList.Count) - 1].Move(ClientToPlotCoordinates(pt1), ClientToPlotCoordinates(pt2), fPxinUm, Dist);
        }
        public void CreateRuler()
        {
            m_rulerList.Add(new PlotObjectRuler2D());
        }

        /// <summary>
        /// Deletes only selected ruler
        /// </summary>
        public void RemoveRuler(int index)
        {
            // Throws for an index outside the list.
            m_rulerList.RemoveAt(index);
            this.Invalidate();
        }
        /// <summary>
        /// Gets total # of Ruler Obj
        /// </summary>
        public int GetRulerCount()
        {
            return m_rulerList.Count;
        }
        /// <summary>
        /// Updates the model cross to follow the current zoom level
        /// </summary>
        private void UpdatePointerCrossSize()
        {
            if (m_dragTarget != null)
            {
                PlotVertex tl2D = ClientToPlotCoordinates(new Point(0, 0));
                // 40 pixels in plot units; at 0.5 units per pixel the cross is 20 across.
                float siz = Math.Abs(ClientToPlotCoordinates(new Point(0, 40)).y - tl2D.y);
                m_dragTarget.SizeTarget(siz, siz);

                m_dragTarget.ShowBox = false;
            }
        }

        /// <summary>
        /// Hides the selection box
        /// </summary>
        public void HideScanBox()
        {
            m_selectTarget.Visible = false;
            m_dragTarget.Visible = false;
            // The scan box falls back to a 80-unit square centred at the origin.
            m_ptScanBoxStart = new PlotVertex(-40f, 40f, 0.0f);
            m_ptScanBoxEnd = new PlotVertex(40f, -40f, 0.0f);
            UpdateView();
        }

        /// <summary>
        /// Accesses the current zoom
        /// </summary>
        public float ZoomValue
        {
            get
            {
                return m_zoom;
            }
            set
            {
                // Only stores the value and refreshes. The scale follows at the next UpdateRange,
                // from Reset, the wheel or Zoom.
                m_zoom = value;
                UpdateView();
            }
        }

        /// <summary>
        /// Converts client coordinates to plot coordinates
        /// </summary>
        /// <param name="pt">Point to convert to real-world units</param>
        /// <returns>Vertex in real-world units</returns>
        public PlotVertex ClientToPlotCoordinates(Point pt)
        {
            // Removes the axis strip and border offset so (m_axisThickness + BorderWidth,
            // BorderWidth) maps to the device origin.
            Point ptm = new Point(pt.X - m_axisThickness - BorderWidth, pt.Y - BorderWidth);
            PointF ptcRot = new PointF((m_xMax + m_xMin) * 0.5f, (m_yMax + m_yMin) * 0.5f);
            PlotVertex PlotVertex = m_plotDevice.PxToUm(ptm);
            // The reverse of Render's transform: the point is turned about the centre of the data
            // extents.
            PointF ptRot = RotateAbout(new PointF(PlotVertex.x, PlotVertex.y), ptcRot, m_rotateZ);
            return new PlotVertex(ptRot.X, ptRot.Y, 0.0f);
        }

        /// <summary>
        /// Converts real-world units to plot coordinates
        /// </summary>
        /// <param name="pt">Vertex in real-world units</param>
        /// <returns>Point in Plot coordinates</returns>
        public Point PlotToClientCoordinates(PlotVertex pt)
        {
            PointF ptfc = m_plotDevice.UmToPx((m_xMax + m_xMin) * 0.5f, (m_yMax + m_yMin) * 0.5f, 0.0f);
            // Rotation is done in pixel space about the pixel position of the extents' centre,
            // then the strip and border offset are added back.
            PointF ptfRot = RotateAbout(m_plotDevice.UmToPx(pt), ptfc, m_rotateZ);
            return new Point((int)ptfRot.X + m_axisThickness + BorderWidth, (int)ptfRot.Y + BorderWidth);
        }

        /// <summary>
        /// Joins two integer arrays together
        /// </summary>
        /// <param name="a1">Array 1</param>
        /// <param name="a2">Array 2</param>
        /// <returns>Joined arrays</returns>
        private int[] JoinArrays(int[] a1, int[] a2)
        {
            // Either side null returns the other array itself. Duplicates are kept.
            if (a1 == null)
                return a2;

            if (a2 == null)
                return a1;

            int[] aJoined = new int[a1.Length + a2.Length];
            int count = 0;
            for (int i = 0; i < a1.Length; i++)
                aJoined[i] = a1[i];
            count += a1.Length;

            for (int i = 0; i < a2.Length; i++)
                aJoined[i + count] = a2[i];

            return aJoined;
        }

        /// <summary>
        /// Joins two integer arrays together (index lists of unique elements)
        /// </summary>
        /// <param name="a1">Array 1</param>
        /// <param name="a2">Array 2</param>
        /// <returns>Joined arrays</returns>
        private int[] JoinIndexLists(int[] a1, int[] a2)
        {
            if (a1 == null)
                return a2;

            if (a2 == null)
                return a1;

            // Sized for the worst case and trimmed below. Order is first-seen; for example, {1, 2}
            // and {2, 3} give {1, 2, 3}.
            int[] aJoined = new int[a1.Length + a2.Length];
            int count = 0;
            for (int i = 0; i < a1.Length; i++)
            {
                // Only the filled prefix is searched. The unused tail is zeros and would otherwise
                // match index 0.
                if (!ContainsIndex(aJoined, a1[i], count))
                    aJoined[count++] = a1[i];
            }

            for (int i = 0; i < a2.Length; i++)
            {
                if (!ContainsIndex(aJoined, a2[i], count))
                    aJoined[count++] = a2[i];
            }

            int[] aTrimmed = new int[count];
            for (int i = 0; i < count; i++)
                aTrimmed[i] = aJoined[i];

            return aTrimmed;
        }

        /// <summary>
        /// Appends the value of a new index to the array
        /// </summary>
        /// <param name="iList">Array to append</param>
        /// <param name="index">Index to append to the array</param>
        /// <returns>Appended index</returns>
        private int[] AppendIndex(int[] iList, int index)
        {
            if (iList != null)
            {
                // An index already present returns the same array; otherwise a new, longer array
                // is returned.
                if (!ContainsIndex(iList, index, iList.Length))
                {
                    int iLen = iList.Length + 1;
                    int[] aNew = new int[iLen];
                    for (int i = 0; i < iList.Length; i++)
                        aNew[i] = iList[i];

                    aNew[iLen - 1] = index;
                    return aNew;
                }

                return iList;
            }

            return new int[] { index };
        }

        /// <summary>
        /// Removes the value of an index from the array
        /// </summary>
        /// <param name="iList">Array to remove</param>
        /// <param name="index">Index to remove from the array</param>
        /// <returns>Remove index</returns>
        private int[] RemoveIndex(int[] iList, int index)
        {
            if (iList != null)
            {
                if (ContainsIndex(iList, index, iList.Length))
                {
                    // The new array is exactly one shorter, so the list must not hold the index
                    // twice.
                    if (iList.Length > 1)
                    {
                        int[] aNew = new int[iList.Length - 1];
                        int iAdded = 0;
                        for (int i = 0; i < iList.Length; i++)
                        {
                            if (iList[i] != index)
                                aNew[iAdded++] = iList[i];
                        }
                        return aNew;
                    }
                    else
                    {
                        // Removing the only entry gives null, the no-selection value.
                        return null;
                    }
                }
                else
                {
                    return iList;
                }
            }

            return null;
        }

        /// <summary>
        /// Checks to see if the vertex is in the list
        /// </summary>
        /// <param name="iVertices">List of indices to check</param>
        /// <param name="vertex">Vertex to check</param>
        /// <returns>True if the vertex is in the list, false otherwise</returns>
        private bool ContainsIndex(int[] iVertices, int vertex, int count)
        {
            if (iVertices != null)
            {
                // Scans only the first count entries.
                for (int i = 0; i < count; i++)
                {
                    if (iVertices[i] == vertex)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Rotates a point about a pivot position by a certain angle
        /// </summary>
        /// <param name="pt">Point to rotate</param>
        /// <param name="pivot">Pivot point to rotate about</param>
        /// <param name="angle">Angle of rotation</param>
        /// <returns>Rotated point</returns>
        public PointF RotateAbout(PointF pt, PointF pivot, float angle)
        {
            double dx = pt.X - pivot.X;
            double dy = pt.Y - pivot.Y;
            // The angle is in degrees.
            double rad = (float)(angle * (Math.PI / 180.0f));

            // Standard rotation. In screen space with Y pointing down, a positive angle turns
            // clockwise. For example, (1, 0) about (0, 0) by 90 gives (0, 1).
            return new PointF((float)((dx * Math.Cos(rad)) - (dy * Math.Sin(rad))) + pivot.X, (float)((dx * Math.Sin(rad)) + (dy * Math.Cos(rad))) + pivot.Y);
        }

        /// <summary>
        /// Snapshots the current contents into an image
        /// </summary>
        /// <param name="width">Width of the image</param>
        /// <param name="height">Height of the image</param>
        /// <param name="textScaling">Scaling of the text in the image</param>
        /// <returns>Image of the current plot state</returns>
        public Image GetImage(int width, int height, float textScaling)
        {
            // Axis thickness, size, dock and autosize are changed for the snapshot and restored
            // before returning.
            int iAxisThickness = m_axisThickness;

            // Calculate the new axis thickness
            m_axisThickness = (int)(m_axisThickness * textScaling);

            // Adjust scaling based on axis visibility
            if (!m_axisX.Visible && !m_axisY.Visible)
                m_axisThickness = 0;

            List<PlotterMarker> marks = new List<PlotterMarker>();
            foreach (PlotterMarker mrk in m_markers)
            {
                if (mrk.Visible)
                    marks.Add(mrk);
            }

            // Save the current values
            int savedHeight = Height;
            // The thickness scales with text; for example, 40 at scale 1.5 becomes 60. It is 0
            // when both axes are hidden.
            int savedWidth = Width;
            DockStyle savedDock = Dock;
            bool autoSize = AutoSize;
            AutoSize = false;
            Dock = DockStyle.None;
            // The parent must be a TableLayoutPanel; the cast throws otherwise.
            TableLayoutPanel parent = (TableLayoutPanel)Parent;
            // The control is taken out of the layout so resizing it does not rearrange the panel.
            parent.Controls.Remove(this);
            // A real size change raises OnSizeChanged, whose Reset rebuilds m_mapRect with the
            // scaled thickness.
            Width = width;
            Height = height;

            // Mirrors Reset's layout for the requested size.
            Rectangle mapRect = new Rectangle(new Point(m_axisThickness + BorderWidth, m_axisThickness + BorderWidth), new Size(Math.Max(width - m_axisThickness - BorderWidth * 2, 1), Math.Max(height - m_axisThickness - BorderWidth * 2, 1)));
            Bitmap mapBuffer = new Bitmap(mapRect.Width, mapRect.Height);
            Bitmap backBuffer = new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
            // Fits the data to the snapshot size at zoom 1, so the image shows the full extents,
            // not the on-screen view.
            ResetZoomPan();

            Graphics g = Graphics.FromImage(backBuffer);
            Graphics gMap = Graphics.FromImage(mapBuffer);
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            gMap.InterpolationMode = InterpolationMode.HighQualityBicubic;
            m_plotDevice.G = gMap;
            m_axisDevice.G = g;

            // Clear the background
            using (SolidBrush brush = new SolidBrush(Color.White))
            {
                gMap.FillRectangle(brush, 0, 0, mapRect.Width, mapRect.Height);
                g.FillRectangle(brush, 0, 0, backBuffer.Width, backBuffer.Height);
            }

            Render();

            LastPxRenderHeight = HeightMapPxRangeY;
            // The render is centred vertically. For example, height 400, a 300-pixel render and a
            // 40-pixel axis give (400 - 300 - 40) / 2 + 1 = 31.
            LastPxRenderTop = (height - LastPxRenderHeight - m_axisThickness) / 2 + m_borderWidth;
            LastPxRenderWidth = HeightMapPxRangeX;
            LastPxRenderRight = (width - m_axisThickness + HeightMapPxRangeX) / 2 + m_axisThickness + m_borderWidth;

            g.DrawImage(mapBuffer, m_axisThickness + BorderWidth, BorderWidth, mapRect.Width, mapRect.Height);
            mapBuffer.Dispose();

            m_axisX.DrawScale = textScaling;
            m_axisY.DrawScale = textScaling;

            m_axisX.Reset(m_axisDevice);
            m_axisY.Reset(m_axisDevice);

            m_axisX.Render(m_axisDevice);
            m_axisY.Render(m_axisDevice);

            foreach (PlotterMarker mk in marks)
            {
                // Only markers visible at the start are drawn. Each is scaled about its current
                // centre, so a 16-pixel image at scale 2 is drawn 32 pixels across.
                float w = mk.Image.Width * textScaling * 0.5f;
                float h = mk.Image.Height * textScaling * 0.5f;
                float ww = (mk.Right - mk.Left) / 2.0f;
                float hh = (mk.Bottom - mk.Top) / 2.0f;
                float prevX = (float)mk.Left + ww;
                float prevY = (float)mk.Top + hh;
                float x = prevX - w;
                float y = prevY - h;
                g.DrawImage(mk.Image, x, y, w * 2, h * 2);
            }

            AutoSize = autoSize;
            Dock = savedDock;
            Width = savedWidth;
            Height = savedHeight;
            m_axisThickness = iAxisThickness;
            m_axisX.DrawScale = 1;
            m_axisY.DrawScale = 1;
            // Rebuilds the buffers for the restored size, which also resets zoom and pan.
            Reset();

            // Re-add to our parent
            parent.Controls.Add(this);

            // The caller owns the returned bitmap.
            return backBuffer;
        }

        public Image GetImage()
        {
            return GetImage(Width, Height, 1.0f);
        }

        /// <summary>
        /// Adds Marker at Y
        /// </summary>
        public void AddMarker(PlotterMarker marker, int index)
        {
            bool visible = marker.Visible;

            // Kept hidden while it is inserted and placed, then its visibility is restored. The
            // index must be between 0 and the marker count.
            marker.Visible = false;
            m_markers.Insert(index, marker);
            Controls.Add(marker);
            Point pt = PlotToClientCoordinates(marker.PlotLocation);
            Point ptReal = new Point(pt.X - marker.Width / 2, pt.Y - marker.Height / 2);
            marker.Location = ptReal;
            marker.MouseClick += new MouseEventHandler(marker_MouseClick);

            marker.Visible = visible;
            UpdateMarkers();
        }

        /// <summary>
        /// Appends the markers at Y to the end of the list
        /// </summary>
        /// <param name="marker">Marker to add</param>
        public void AddMarker(PlotterMarker marker)
        {
            AddMarker(marker, m_markers.Count);
        }
        /// <summary>
        /// Adds a marker immediately after the one indicated
        /// </summary>
        /// <param name="marker">Marker to add</param>
        /// <param name="prevMarker">marker to add after</param>
        public void AddMarkerAfter(PlotterMarker marker, PlotterMarker prevMarker)
        {
            for (int i = 0; i < m_markers.Count; i++)
            {
                if (m_markers[i] == prevMarker)
                {
                    AddMarker(marker, i + 1);
                    return;
                }
            }

            // if we get here, we didn't find the marker
            AddMarker(marker);
        }


        /// <summary>
        /// Remove the marker
        /// </summary>
        /// <param name="marker">Marker to remove</param>
        public void RemoveMarker(PlotterMarker marker)
        {
            // Removing a new delegate works because delegates compare equal by target and method.
            marker.MouseClick -= new MouseEventHandler(marker_MouseClick);
            m_markers.Remove(marker);
            Controls.Remove(marker);
        }

        /// <summary>
        /// Removes first marker containing this tag
        /// </summary>
        /// <param name="tag">tag to search for</param>
        public void RemoveMarker(object tag)
        {
            foreach (PlotterMarker marker in m_markers)
            {
                // Tags are compared by reference, so a boxed value never matches another boxed
                // copy.
                if (marker.Tag == tag)
                {
                    RemoveMarker(marker);
                    return;
                }
            }
        }
        /// <summary>
        /// Updates the positions of the markers
        /// </summary>
        public void UpdateMarkers()
        {
            foreach (PlotterMarker marker in m_markers)
            {
                // Convert back to client
                marker.MoveMarker(PlotToClientCoordinates(marker.PlotLocation));
            }
        }

        public void SelectMarker(object tag)
        {
            foreach (PlotterMarker marker in m_markers)
            {
                if (marker.Tag == tag)
                {
                    marker.SelectMarker();
                    return;
                }
            }
        }

        public void DeselectMarkers()
        {
            foreach (PlotterMarker marker in m_markers)
                marker.DeselectMarker();
        }

        /// <summary>
        /// Updates the coordinates of the marker
        /// </summary>
        /// <param name="marker">Marker to update</param>
        /// <param name="umX">X-microns to point to</param>
        /// <param name="umY">Y-microns to point to</param>
        public void MoveMarker(PlotterMarker marker, float umX, float umY)
        {
            marker.MoveMarker(umX, umY);
            marker.MoveMarker(PlotToClientCoordinates(marker.PlotLocation));
        }

        /// <summary>
        /// Visibles/invisibles the first marker with this tag
        /// </summary>
        /// <param name="tag">Tag of the marker</param>
        /// <param name="show">True to show the marker, false to hide it</param>
        public void ShowMarker(object tag, bool show)
        {
            foreach (PlotterMarker marker in m_markers)
            {
                if (marker.Tag == tag)
                {
                    marker.Visible = show;
                    return;
                }
            }
        }

        /// <summary>
        /// Updates the tag of the first marker with the old tag
        /// </summary>
        /// <param name="oldTag">Old tag of the marker</param>
        /// <param name="newTag">New tag of the marker</param>
        public void UpdateMarkerTag(object oldTag, object newTag)
        {
            foreach (PlotterMarker marker in m_markers)
            {
                if (marker.Tag == oldTag)
                {
                    marker.Tag = newTag;
                    return;
                }
            }
        }

        /// <summary>
        /// Updates the color of the first marker with the tag to the given color
        /// </summary>
        /// <param name="tag">Tag of the marker</param>
        /// <param name="color">Color to update</param>
        public void UpdateMarkerColor(object tag, Color color)
        {
            foreach (PlotterMarker marker in m_markers)
            {
                if (marker.Tag == tag)
                {
                    marker.UpdateColor(color);
                    return;
                }
            }
        }

        /// <summary>
        /// Visible all marker
        /// </summary>
        public void ShowAllMarkers()
        {
            foreach (PlotterMarker marker in m_markers)
                marker.Visible = true;
        }

        /// <summary>
        /// Invisible all markers
        /// </summary>
        public void HideAllMarkers()
        {
            foreach (PlotterMarker marker in m_markers)
                marker.Visible = false;
        }

        /// <summary>
        /// Gets the first marker with the specified tag
        /// </summary>
        /// <param name="tag">Tag of the marker</param>
        /// <returns>Marker with the specifed tag</returns>
        public PlotterMarker GetMarker(object tag)
        {
            // Returns null when no marker has this tag.
            foreach (PlotterMarker marker in m_markers)
            {
                if (marker.Tag == tag)
                    return marker;
            }

            return null;
        }
        #region PlotterMarker implementation

        /// <summary>
        /// Implementatio of the click callback
        /// </summary>
        /// <param name="sender">Toolstrip that requested the event</param>
        /// <param name="e">Event Arguments</param>
        private void marker_MouseClick(object sender, MouseEventArgs e)
        {
            if (sender is PlotterMarker)
            {
                if (MarkerClicked != null)
                    MarkerClicked((PlotterMarker)sender);
            }
        }

        #endregion
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

            this.SuspendLayout();
            // 
            // Plotter3D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(385, 353);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
