/*
 * Implements a WinForms plot surface that keeps axes, height maps, scene objects, boxes, targets
 * and child marker controls in plot coordinates, and turns mouse and keyboard input into
 * selection, pan, zoom, ruler and locate actions. Initialize must run before input arrives,
 * because the setter of CursorType and the mouse handlers depend on the axes and targets built by
 * the factory. A press in OnMouseDown records positions and sets m_isMousing, OnMouseMove updates
 * drag visuals or the view while it is set, and OnMouseUp tells a drag from a plain click and
 * raises the matching events. Range and axis state from UpdateRange and UpdateAxis feed Zoom and
 * ResetZoomPan, which set m_zoom and the pan centre and then reposition markers through
 * UpdateView.
 */
namespace Lorvovia.Plot {
   using System;
   using System.Collections.Generic;
   using System.Drawing;
   using System.ComponentModel;
   using System.Windows.Forms;

   /// <summary>
   /// Abstract base control whose results reach callers through the events below, not through
   /// return values from the input handlers.
   /// </summary>
   public abstract class PlotImageMap : UserControl {

      /// <summary>
      /// Raised on hover in POINTER mode with the plot position under the mouse, and with all
      /// components set to negative infinity when the mouse leaves the control.
      /// </summary>
      public event PointingToHandler PointingTo;
      public event VertexSelectedHandler VertexSelected;
      public event VerticesSelectedHandler VerticesSelected;
      public event VerticesDeselectedHandler VerticesDeselected;
      public event AreaSelectedHandler AreaSelected;
      /// <summary>
      /// Raised by the Delete key with the list of selected boxes, after the user confirms in a
      /// dialog.
      /// </summary>
      public event BoxListHandler AreaDeselected;
      public event LocationClickedHandler LocationClicked;
      public event MarkerClickedHandler MarkerClicked;
      public event PannedToHandler PannedTo;
      public event LineSelectedHandler LineSelected;
      public event PlotObjectSelectedHandler PlotObjectSelected;
      public event PlotObjectDeselectedHandler PlotObjectDeselected;

      /// <summary>
      /// Draw a one-pixel frame in ForeColor around the client area in OnPaint when true.
      /// </summary>
      private bool m_hasBorder;
      private PlotFactory m_plotFactory;
      private PlotObjectAxis m_axisX;
      private PlotObjectAxis m_axisY;
      private PlotObjectAxis m_axisZ;
      private PlotObjectRuler m_ruler;
      private PlotObjectLine m_selectLine;
      /// <summary>
      /// Pan centre in plot units; Zoom sets it to the centre of the requested rectangle, and the
      /// drag form of Pan shifts it by steps.
      /// </summary>
      private float m_panX;
      private float m_panY;
      /// <summary>
      /// When true, UpdateAxis writes the data bounds into the axis min and max labels.
      /// </summary>
      private bool m_axisUseVertexUnits = true;
      /// <summary>
      /// Data bounds from UpdateRange over visible height maps; the max fields start at 1 so the
      /// ranges are non-zero before the first UpdateRange.
      /// </summary>
      private float m_xMin;
      private float m_yMin;
      private float m_zMin;
      private float m_xMax = 1.0f;
      private float m_yMax = 1.0f;
      private float m_zMax = 1.0f;
      /// <summary>
      /// Smallest and largest grid spacing over visible height maps; the largest is added to the
      /// extent in HeightMapRangeX and HeightMapRangeY.
      /// </summary>
      private float m_xMinResolution = 1.0f;
      private float m_yMinResolution = 1.0f;
      private float m_xMaxResolution = 1.0f;
      private float m_yMaxResolution = 1.0f;
      /// <summary>
      /// Copies of the data bounds that ResetZoomPan frames; UpdateRange only changes them when at
      /// least one height map is visible.
      /// </summary>
      private float m_xImgMax = 1.0f;
      private float m_yImgMax = 1.0f;
      private float m_xImgMin;
      private float m_yImgMin;
      /// <summary>
      /// Every vertex lookup, target sizing and selection marker goes through the first entry of
      /// this list only.
      /// </summary>
      public List<PlotObjectHeightMap> m_heightMaps = new List<PlotObjectHeightMap>();
      /// <summary>
      /// Default 100 by 100 height map created in Initialize and added as the first entry of
      /// m_heightMaps.
      /// </summary>
      private PlotObjectHeightMap m_heightMap;
      private List<PlotObject> m_sceneObjects = new List<PlotObject>();
      private List<PlotterMarker> m_markers = new List<PlotterMarker>();
      /// <summary>
      /// Target with a fixed size; UpdateAxis sizes it to the first height map's resolution, and
      /// hover in SELECT mode copies that size to the drag target.
      /// </summary>
      private PlotObjectTarget m_selectTarget;
      /// <summary>
      /// Shared target that serves as the hover cross, the rubber-band box for SELECT, SELECTRECT
      /// and ZOOM, and the source of the bounds FireAreaSelected reports.
      /// </summary>
      private PlotObjectTarget m_dragTarget;
      private List<PlotObjectTarget> m_targets = new List<PlotObjectTarget>();
      private List<PlotObjectBox> m_boxes = new List<PlotObjectBox>();
      /// <summary>
      /// Selected vertex indices into the first height map; null means nothing is selected, and the
      /// helper methods below never leave an empty array behind.
      /// </summary>
      private int[] m_iTargetSelections;
      private bool m_inputEnabled = true;
      private bool m_displayAbsolutePosition = true;
      public PlotCursorType m_cursorType = PlotCursorType.POINTER;
      /// <summary>
      /// Camera distance; Zoom derives it from the rectangle height and field of view, and the
      /// mouse wheel lowers it by 0.01 per wheel unit.
      /// </summary>
      private float m_zoom = 3.0f;
      private PlotVertex m_panCurPosition = new PlotVertex(0.0f, 0.0f, 0.0f);

      /// <summary>
      /// Last key data seen by ProcessDialogKey, cleared on any key up; ControlKeyPressed reads it
      /// instead of Control.ModifierKeys.
      /// </summary>
      private Keys m_key;
      /// <summary>
      /// True from mouse down until the button is released, or the mouse leaves; it marks the
      /// OnMouseMove calls that count as drags.
      /// </summary>
      private bool m_isMousing = false;
      private Point m_ptMouseDownPos = new Point();
      private Point m_ptMouseUpPos = new Point();
      private Point m_ptMouseCurrentPos = new Point();
      /// <summary>
      /// Position from the previous mouse event, used as the base for incremental panning and for
      /// the reversal check in ROTATE mode.
      /// </summary>
      private Point m_ptMouseLastPos = new Point();
      private Cursor m_cursorHand = new Cursor(Lorvovia.Plot.Properties.Resources.CursorHand.GetHicon());
      private Cursor m_cursorHandClosed = new Cursor(Lorvovia.Plot.Properties.Resources.CursorHandClosed.GetHicon());
      private Cursor m_cursorZoom = new Cursor(Lorvovia.Plot.Properties.Resources.CursorZoom.GetHicon());
      private Cursor m_cursorTarget = new Cursor(Lorvovia.Plot.Properties.Resources.CursorTarget.GetHicon());
      private Cursor m_cursorAddMarker = new Cursor(Lorvovia.Plot.Properties.Resources.CursorAddTarget.GetHicon());
      private Cursor m_cursorScanSelectBox = new Cursor(Lorvovia.Plot.Properties.Resources.CursorScanSelect.GetHicon());
      /// <summary>
      /// Sentinel that Vertex returns for an index outside the first height map; IsNull recognises
      /// it by its NaN components.
      /// </summary>
      private PlotVertex NullVertex = new PlotVertex(float.NaN, float.NaN, float.NaN);

      public PlotImageMap() {
         this.InitializeComponent();
         // Opaque skips the background erase and AllPaintingInWmPaint keeps all drawing in the
         // paint message, so OnPaint is the only drawing path.
         this.SetStyle(ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
         this.Load += new EventHandler(this.Plotter3D_Load);
      }

      /// <summary>
      /// Builds the axes, ruler, select line, the default height map and both targets through the
      /// factory; until this runs, the fields are null and the cursor setter does nothing.
      /// </summary>
      public void Initialize(PlotFactory factory) {
         this.m_plotFactory = factory;

         this.m_axisX = factory.CreateAxis();
         this.m_axisY = factory.CreateAxis();
         this.m_axisZ = factory.CreateAxis();
         // Only the X and Y axis end labels get two significant digits; the Z axis keeps the
         // factory's defaults.
         this.m_axisX.Min.SignificantDigits = 2;
         this.m_axisX.Max.SignificantDigits = 2;
         this.m_axisY.Min.SignificantDigits = 2;
         this.m_axisY.Max.SignificantDigits = 2;
         this.m_ruler = factory.CreateRuler();
         this.m_selectLine = factory.CreateLine();
         this.m_heightMap = factory.CreateHeightMap(100, 100, 0.1f, 0.1f, 0.0f, 0.0f);
         this.m_heightMaps.Add(this.m_heightMap);
         // Both targets start hidden with a 0.1 by 0.1 footprint at the origin; mouse handling and
         // PointTo later move, resize and show them.
         this.m_selectTarget = factory.CreateTarget(0f, 0f, 0f, 0.1f, 0.1f, Color.DodgerBlue);
         this.m_selectTarget.Visible = false;
         this.m_selectTarget.ShowBox = false;
         this.m_dragTarget = factory.CreateTarget(0f, 0f, 0f, 0.1f, 0.1f, Color.Red);
         this.m_dragTarget.Visible = false;
         this.m_dragTarget.ShowBox = false;

         // Reassigning the current value runs the setter again now that the factory is set, so the
         // cursor and drag-target state match the mode.
         this.CursorType = this.CursorType;
      }

      public PlotObjectAxis X { get { return this.m_axisX; } }
      public PlotObjectAxis Y { get { return this.m_axisY; } }
      public PlotObjectAxis Z { get { return this.m_axisZ; } }
      public List<PlotObjectHeightMap> HeightMaps { get { return this.m_heightMaps; } }
      public List<PlotObject> SceneObjects { get { return this.m_sceneObjects; } }
      public List<PlotObjectTarget> Targets { get { return this.m_targets; } }
      public List<PlotObjectBox> Boxes { get { return this.m_boxes; } }

      public bool HasBorder { get { return this.m_hasBorder; } set { this.m_hasBorder = value; } }

      public float ZMin { get { return this.m_zMin; } set { this.m_zMin = value; } }
      public float ZMax { get { return this.m_zMax; } set { this.m_zMax = value; } }

      #region Event Handlers

      private void Plotter3D_Load(object sender, System.EventArgs e) {
         this.Init();
      }

      /// <summary>
      /// Paints only the optional border, then invalidates each child marker so it repaints on top
      /// of the surface.
      /// </summary>
      protected override void OnPaint(PaintEventArgs e) {
         bool visible = this.Visible && this.Enabled;             // Cannot draw to inactive, or invisible control.

         if (this.m_hasBorder) {
            Graphics g = e.Graphics;
            Pen blackPen = new Pen(this.ForeColor, 1);
            g.DrawRectangle(blackPen, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
         }

         foreach (PlotterMarker m in m_markers) m.Invalidate();
      }

      protected override void OnSizeChanged(EventArgs e) {
      }

      protected override void OnKeyDown(KeyEventArgs e) {
      }

      /// <summary>
      /// In PAN mode or while Control is held, the pan cursor takes precedence over ZOOM; ROTATE
      /// and SELECTRECT are checked separately. Exceptions in the handler are discarded.
      /// </summary>
      protected override void OnMouseDown(MouseEventArgs e) {
         try {
            if (this.m_inputEnabled) {
               this.m_ptMouseDownPos = new Point(e.X, e.Y);
               this.m_ptMouseCurrentPos = this.m_ptMouseDownPos;
               this.m_isMousing = true;
               this.m_ptMouseLastPos = this.m_ptMouseCurrentPos;
               // Control.ModifierKeys reads the live modifier state, so a Control drag pans in any
               // mode without a prior key event.
               if ((this.m_cursorType == PlotCursorType.PAN) || (Control.ModifierKeys == Keys.Control)) {
                  this.Cursor = this.m_cursorHandClosed;
                  this.m_ptMouseLastPos = this.m_ptMouseDownPos;
               } else if (this.m_cursorType == PlotCursorType.ZOOM) {
                  this.Cursor = this.m_cursorZoom;
                  this.m_ptMouseLastPos = this.m_ptMouseDownPos;
               }
               if (m_cursorType == PlotCursorType.ROTATE) {
                  this.Cursor = this.m_cursorHandClosed;
               }
               if (this.m_cursorType == PlotCursorType.SELECTRECT) {
                  this.Cursor = m_cursorTarget;
                  this.m_ptMouseLastPos = this.m_ptMouseDownPos;
               }

               this.Focus();              // Ensures that we get Key down/up events.
            }

         } catch { }
      }

      /// <summary>
      /// Hit-tests the boxes in list order after converting the point to plot coordinates, and
      /// returns the first box that claims it or null.
      /// </summary>
      private PlotObject GetObjectAtPoint(Point pt) {
         PlotVertex v = this.ClientToPlotCoordinates(pt);
         foreach (PlotObjectBox box in m_boxes) {
            if (box.PointSelectsObject(v)) return box;
         }
         return null;
      }

      /// <summary>
      /// Selects only boxes and raises PlotObjectSelected only on a change from unselected to
      /// selected, so clicking a selected box raises nothing.
      /// </summary>
      private void SelectObject(PlotObject obj) {
         PlotObjectBox box = obj as PlotObjectBox;
         if (box != null && !box.Selected) {
            box.Selected = true;
            if (this.PlotObjectSelected != null) {this.PlotObjectSelected(obj); }
         }
      }

      /// <summary>
      /// Raises PlotObjectDeselected once for each box that was selected before the call.
      /// </summary>
      private void ClearSelectedObjects() {
         foreach (PlotObjectBox box in m_boxes) {
            if (box.Selected) {
               box.Selected = false;
               if (this.PlotObjectDeselected != null) { this.PlotObjectDeselected(box); }
            }
         }
      }

      /// <summary>
      /// Ends a drag or handles a click. A release at the exact pixel of the press counts as a
      /// click even after the mouse moved away and back.
      /// </summary>
      protected override void OnMouseUp(MouseEventArgs e) {
         try {
            if (this.m_inputEnabled) {
               this.m_ptMouseUpPos = new Point(e.X, e.Y);
               this.m_ptMouseCurrentPos = this.m_ptMouseUpPos;
               // Keeps m_isMousing true only if the button went down inside this control and the
               // release point differs, e.g. a press at (10,10) released at (10,10) is a click.
               this.m_isMousing = (this.m_isMousing && (m_ptMouseUpPos != m_ptMouseDownPos));       // check mouse up and mouse down locations
               if (m_isMousing) {
                  this.m_isMousing = false;
                  if (this.m_cursorType == PlotCursorType.SELECT) {
                     this.FireVerticesSelected(this.m_iTargetSelections);
                     this.m_selectTarget.Visible = false;
                     this.m_dragTarget.Visible = false;
                  } else if (m_cursorType == PlotCursorType.SELECTRECT) {
                     this.FireAreaSelected();
                     this.m_selectTarget.Visible = false;
                     this.m_dragTarget.Visible = false;
                  } else if (m_cursorType == PlotCursorType.SELECTLINE) {
                     FireLineSelected();
                     this.m_selectLine.Visible = false;
                  } else if (m_cursorType == PlotCursorType.ZOOM) {
                     this.m_selectTarget.Visible = false;
                     this.m_dragTarget.Visible = false;
                     // Zooms to the rectangle between the press and release pixels, converted to
                     // plot coordinates by the int overload of Zoom.
                     this.Zoom(m_ptMouseDownPos.X, m_ptMouseDownPos.Y, m_ptMouseUpPos.X, m_ptMouseUpPos.Y);
                  }
               } else {                                           // mouse just clicked.  Did not drag.
                  // Box selection comes first in every mode: without Control, a click clears the
                  // old box selection, and a click on empty space with Control held keeps it.
                  PlotObject obj = GetObjectAtPoint(m_ptMouseCurrentPos);
                  if (obj != null) {
                     if (!ControlKeyPressed) ClearSelectedObjects();
                     SelectObject(obj);
                  } else if (!ControlKeyPressed) {
                     ClearSelectedObjects();
                  }
                  if (this.m_cursorType == PlotCursorType.SELECT) {       // clicked when in VERTEX SELECT mode
                     int iVertex = this.SelectVertex(e.X, e.Y);
                     if (iVertex >= 0) {
                        // Control-click toggles the vertex: an index already selected is removed,
                        // otherwise appended; a plain click replaces the whole selection with that
                        // one index.
                        if (this.ControlKeyPressed) {
                           if (this.ContainsIndex(this.m_iTargetSelections, iVertex, this.m_iTargetSelections.Length)) {
                              // Clears the vertex markers on the height map so
                              // UpdateSelectedTargets can redraw them from the updated index list.
                              this.ClearSelectionTargets();
                              this.m_iTargetSelections = this.RemoveIndex(this.m_iTargetSelections, iVertex);
                           } else {
                              this.m_iTargetSelections = this.AppendIndex(this.m_iTargetSelections, iVertex);
                           }
                        } else {
                           this.ClearSelectionTargets();
                           this.m_iTargetSelections = this.AppendIndex(null, iVertex);
                        }
                        this.UpdateSelectedTargets();
                        this.FireVerticesSelected(this.m_iTargetSelections);
                        this.m_dragTarget.Visible = false;
                     } else {
                        // A click away from any vertex clears the selection and raises
                        // VerticesSelected with null and then VerticesDeselected.
                        this.m_iTargetSelections = null;
                        this.ClearSelectionTargets();
                        this.FireVerticesSelected(this.m_iTargetSelections);
                        this.FireVerticesDeselected();
                        this.m_dragTarget.Visible = false;
                     }
                  }
               }
               // LOCATE reports the release point for drags and clicks alike, since this check
               // sits outside the drag and click branches.
               if (m_cursorType == PlotCursorType.LOCATE) {
                  if (this.LocationClicked != null) {
                     PlotVertex v = this.ClientToPlotCoordinates(this.m_ptMouseUpPos);
                     this.LocationClicked(v.x, v.y, v.z);
                  }
               }

               this.Invalidate();
               this.m_ptMouseLastPos = this.m_ptMouseCurrentPos;
               // Reapplies the mode cursor, undoing the closed-hand, zoom or target cursor set in
               // OnMouseDown.
               this.CursorType = this.CursorType;
            }
         } catch { }
      }


      /// <summary>
      /// Updates drag visuals or the view while the button is held, and the hover cross or hover
      /// vertex otherwise; the last position is stored at the end for the next incremental pan.
      /// </summary>
      protected override void OnMouseMove(MouseEventArgs e) {
         try {
            if (this.m_inputEnabled) {
               this.m_ptMouseCurrentPos = new Point(e.X, e.Y);
               if (m_isMousing) {
                  if ((this.m_cursorType == PlotCursorType.SELECT) || (m_cursorType == PlotCursorType.SELECTRECT)) {
                     // SELECT and SELECTRECT share the rubber-band box; DrawSelectBox also updates
                     // m_iTargetSelections while the drag goes on.
                     this.DrawSelectBox(this.m_ptMouseDownPos, this.m_ptMouseCurrentPos);
                     this.m_selectTarget.Visible = false;
                     this.m_dragTarget.Visible = true;
                     this.m_dragTarget.ShowBox = true;
                  } else if (m_cursorType == PlotCursorType.SELECTLINE) {
                     this.DrawSelectLine(this.m_ptMouseDownPos, this.m_ptMouseCurrentPos);
                     this.m_selectLine.Visible = true;
                  } else if ((this.m_cursorType == PlotCursorType.PAN) || (Control.ModifierKeys == Keys.Control)) {
                     // Pans by the step since the previous move event, not since the press, so the
                     // view follows the mouse one event at a time.
                     this.Pan(e.X, e.Y, this.m_ptMouseLastPos.X, this.m_ptMouseLastPos.Y);
                  } else if (m_cursorType == PlotCursorType.ROTATE) {
                     // If the mouse has turned back between the press and the previous position on
                     // an axis, the press coordinate on that axis moves to the previous position.
                     // E.g. press X 10, last X 50, current X 40 gives a new press X of 50.
                     double left = Math.Min(m_ptMouseDownPos.X, m_ptMouseLastPos.X);
                     double right = Math.Max(m_ptMouseDownPos.X, m_ptMouseLastPos.X);
                     if (m_ptMouseCurrentPos.X > left && m_ptMouseCurrentPos.X < right) m_ptMouseDownPos.X = m_ptMouseLastPos.X;
                     double top = Math.Min(m_ptMouseDownPos.Y, m_ptMouseLastPos.Y);
                     double bottom = Math.Max(m_ptMouseDownPos.Y, m_ptMouseLastPos.Y);
                     if (m_ptMouseCurrentPos.Y > top && m_ptMouseCurrentPos.Y < bottom) m_ptMouseDownPos.Y = m_ptMouseLastPos.Y;

                     this.Rotate(this.m_ptMouseDownPos, this.m_ptMouseCurrentPos);
                  } else if (m_cursorType == PlotCursorType.ZOOM) {
                     this.DrawZoomBox(this.m_ptMouseDownPos, this.m_ptMouseCurrentPos);
                     this.m_selectTarget.Visible = false;
                     this.m_dragTarget.Visible = true;
                     this.m_dragTarget.ShowBox = true;
                  } else if (m_cursorType == PlotCursorType.RULER) {
                     this.DrawRuler(this.m_ptMouseDownPos, this.m_ptMouseCurrentPos);
                  }
               } else {
                  // In POINTER mode the drag target follows the mouse as a cross, and PointingTo
                  // reports the plot position.
                  if (this.m_cursorType == PlotCursorType.POINTER) {
                     PlotVertex v = this.ClientToPlotCoordinates(this.m_ptMouseCurrentPos);
                     this.m_dragTarget.MoveTarget(v.x, v.y, v.y);
                     this.m_dragTarget.Visible = true;

                     if (this.PointingTo != null) { this.PointingTo(new PlotVertex(v.x, v.y, v.y)); }
                  } else if (this.m_cursorType == PlotCursorType.SELECT) {
                     if ((m_iTargetSelections == null) || (m_iTargetSelections.Length == 1)) {        //Don't allow mouse over to hide original selections
                        Int32 newVertex = this.SelectVertex(e.X, e.Y);
                        PlotVertex v = this.Vertex(newVertex);
                        if (this.IsNull(v)) {
                           // When the hovered index gives no vertex, falls back to the vertex at
                           // the last mouse-up position and hides the hover target.
                           newVertex = this.SelectVertex(this.m_ptMouseUpPos.X, m_ptMouseUpPos.Y);
                           v = this.Vertex(this.SelectVertex(this.m_ptMouseUpPos.X, this.m_ptMouseUpPos.Y));
                           this.m_dragTarget.Visible = false;
                        } else
                           this.m_dragTarget.Visible = true;

                        if (!IsNull(v)) {
                           this.m_dragTarget.SizeTarget(this.m_selectTarget.Width, this.m_selectTarget.Height);
                           this.m_dragTarget.MoveTarget(v.x, v.y, v.z);
                           this.FireVertexSelected(newVertex);
                        }
                        // Shows the box outline only on grids of more than 16 vertices, e.g. 4 by
                        // 4 gives no box and 5 by 4 does.
                        this.m_dragTarget.ShowBox = m_heightMaps[0].Rows * m_heightMaps[0].Columns > 16;
                     }
                  }
               }

               this.Invalidate();
               this.m_ptMouseLastPos = this.m_ptMouseCurrentPos;
            }

         } catch { }
      }

      /// <summary>
      /// Cancels any drag. In POINTER mode it hides the cross and reports negative infinity to
      /// PointingTo; in SELECT mode it hides the select target, reruns the box between the press
      /// and release points and reports the current selection.
      /// </summary>
      protected override void OnMouseLeave(EventArgs e) {
         try {
            if (this.m_inputEnabled) {
               base.OnMouseLeave(e);
               this.m_isMousing = false;
               if (this.m_cursorType == PlotCursorType.POINTER) {
                  this.m_dragTarget.Visible = false;

                  if (this.PointingTo != null) { this.PointingTo(new PlotVertex(float.NegativeInfinity, float.NegativeInfinity, float.NegativeInfinity)); }
               } else if (this.m_cursorType == PlotCursorType.SELECT) {
                  this.m_selectTarget.Visible = false;
                  this.DrawSelectBox(this.m_ptMouseDownPos, this.m_ptMouseUpPos);
                  this.FireVerticesSelected(this.m_iTargetSelections);
               }
               this.Invalidate();
            }
         } catch { }
      }

      /// <summary>
      /// Each wheel unit lowers m_zoom by 0.01, e.g. a delta of 120 takes it from 3.0 to 1.8. There
      /// is no lower bound, and a negative delta raises it.
      /// </summary>
      protected override void OnMouseWheel(MouseEventArgs e) {
         base.OnMouseWheel(e);

         this.m_zoom -= e.Delta * 0.01f;
         this.UpdateView();
      }

      /// <summary>
      /// Clears the stored key on any key up, so ControlKeyPressed turns false once any key is
      /// released.
      /// </summary>
      protected override void OnKeyUp(KeyEventArgs e) {
         base.OnKeyUp(e);

         this.m_key = Keys.None;
         // A bare Delete with at least one selected box asks for confirmation, then hands the
         // selection to AreaDeselected; the boxes stay in Boxes unless a subscriber removes them.
         if ((e.KeyCode == Keys.Delete) && (e.Modifiers == Keys.None)) {
            List<PlotObjectBox> selected = new List<PlotObjectBox>();
            foreach (PlotObjectBox box in m_boxes) {
               if (box.Selected) selected.Add(box);
            }
            if (selected.Count > 0) {
               if (Utilities.MessageBox.Forms.ShowMessage("Are you sure you want to remove selected exclusions?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                  return;
               if (AreaDeselected != null) { AreaDeselected(selected); }
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Records the key data seen on its way through dialog-key processing, which is the only
      /// place m_key is set.
      /// </summary>
      protected override bool ProcessDialogKey(Keys keyData) {
         bool val = base.ProcessDialogKey(keyData);
         this.m_key = keyData;
         return val;
      }

      #endregion

      private void Init() {
      }

      private void d3dDevice_DeviceResizing(object sender, System.ComponentModel.CancelEventArgs e) {
      }

      /// <summary>
      /// Recomputes the data bounds before the axes, since UpdateAxis formats labels and sizes text
      /// from those bounds.
      /// </summary>
      public void Reset() {
         this.UpdateRange();
         this.UpdateAxis();
         this.Invalidate();
      }

      /// <summary>
      /// Starts each bound at the opposite infinity so the first visible map sets it. If no map is
      /// visible, they stay infinite and both ratios come out 1.0.
      /// </summary>
      public void UpdateRange() {
         this.m_xMin = float.PositiveInfinity; this.m_xMax = float.NegativeInfinity;
         this.m_yMin = float.PositiveInfinity; this.m_yMax = float.NegativeInfinity;
         this.m_xMinResolution = float.PositiveInfinity; this.m_yMinResolution = float.PositiveInfinity;
         this.m_xMaxResolution = float.NegativeInfinity; this.m_yMaxResolution = float.NegativeInfinity;
         foreach (PlotObjectHeightMap heightMap in this.m_heightMaps) {
            if (heightMap.Visible) {
               this.m_xMin = Math.Min(this.m_xMin, heightMap.MinX);
               this.m_xMax = Math.Max(this.m_xMax, heightMap.MaxX);

               this.m_yMin = Math.Min(this.m_yMin, heightMap.MinY);
               this.m_yMax = Math.Max(this.m_yMax, heightMap.MaxY);

               // Copies the running bounds after each visible map, so after the loop the image
               // bounds cover all visible maps.
               this.m_xImgMin = this.m_xMin; this.m_xImgMax = this.m_xMax;
               this.m_yImgMin = this.m_yMin; this.m_yImgMax = this.m_yMax;

               this.m_xMinResolution = Math.Min(this.m_xMinResolution, heightMap.ResolutionX);
               this.m_yMinResolution = Math.Min(this.m_yMinResolution, heightMap.ResolutionY);
               this.m_xMaxResolution = Math.Max(this.m_xMaxResolution, heightMap.ResolutionX);
               this.m_yMaxResolution = Math.Max(this.m_yMaxResolution, heightMap.ResolutionY);
            }
         }
         // SystemRatio gives the longer axis 1.0 and the shorter one its fraction, e.g. dx 200 and
         // dy 100 give X 1.0 and Y 0.5.
         float dx = Math.Abs(this.m_xMax - this.m_xMin);
         float dy = Math.Abs(this.m_yMax - this.m_yMin);

         this.m_axisX.SystemRatio = (dx >= dy) ? 1.0 : dx / dy;
         this.m_axisY.SystemRatio = (dy >= dx) ? 1.0 : dy / dx;
      }

      /// <summary>
      /// Sets the axis labels and the axis text height from the bounds, then sizes both targets to
      /// the first height map's resolution; call it after UpdateRange.
      /// </summary>
      public void UpdateAxis() {
         this.m_axisY.LeftToRight = false;
         if (this.m_axisUseVertexUnits) {
            this.m_axisX.Min.String = string.Format("{0:0.##}", this.m_xMin);
            this.m_axisX.Max.String = string.Format("{0:0.##}", this.m_xMax);
            this.m_axisY.Min.String = string.Format("{0:0.##}", this.m_yMin);
            this.m_axisY.Max.String = string.Format("{0:0.##}", this.m_yMax);
         }

         // Shifts each axis so its minimum reads zero, e.g. Min 5 and Max 12 become 0 and 7.
         if (!this.m_displayAbsolutePosition) { // Shift the axes to start at zero if we're not displaying the absolute positions.
            double dX = -this.m_axisX.Min.Value;
            this.m_axisX.Min.Value += dX;
            this.m_axisX.Max.Value += dX;

            double dY = -this.m_axisY.Min.Value;
            this.m_axisY.Min.Value += dY;
            this.m_axisY.Max.Value += dY;
         }

         // Text height starts at 8% of the short side, is scaled by the aspect ratio and is
         // enlarged for controls under 512 pixels. E.g. dx 200, dy 100 on 400 by 300 gives 8, then
         // 16, then about 27.3.
         float dx = this.m_xMax - this.m_xMin;
         float dy = this.m_yMax - this.m_yMin;
         float height = Math.Min(dx, dy) * 0.08f;
         height *= Math.Max(dx, dy) / Math.Min(dx, dy);
         height *= Math.Max(1.0f, (float)512 / Math.Min(this.Width, this.Height));
         this.m_axisX.UpdateDisplaySize(this.m_xMin, this.m_xMax, height);
         this.m_axisY.UpdateDisplaySize(this.m_yMin, this.m_yMax, height);

         this.SizeTargetToResolution(this.m_selectTarget);
         this.SizeTargetToResolution(this.m_dragTarget);
      }

      /// <summary>
      /// Shows the drag target at the given location, or hides it when any component is infinite or
      /// NaN, matching the negative-infinity value OnMouseLeave sends through PointingTo.
      /// </summary>
      public void PointTo(PlotVertex loc) {
         if (float.IsInfinity(loc.x) || float.IsNaN(loc.x) || float.IsInfinity(loc.y) || float.IsNaN(loc.y) || float.IsInfinity(loc.z) || float.IsNaN(loc.z)) {
            this.m_dragTarget.Visible = false;
         } else {
            this.m_dragTarget.Visible = true;
            this.m_dragTarget.MoveTarget(loc.x, loc.y, loc.z);
         }
         this.Invalidate();
      }

      #region Handle Index Methods
      public int SelectVertex(int x, int y) {
         return -1;
      }

      public int SelectVertex(double umX, double umY) {
         return -1;
      }

      public int SelectVertex(int index) {
         return -1;
      }

      public int[] SelectVertexBox(Point ptTopLeft, Point ptBottomRight) {
         return null;
      }

      public int[] SelectVertexBox(PlotVertex ptTopLeft, PlotVertex ptBottomRight) {
         return null;
      }
      #endregion

      #region Firing Events Methods
      private void FireVertexSelected(int iVertex) {
         if (this.VertexSelected != null) { this.VertexSelected(iVertex); }
      }

      /// <summary>
      /// VerticesSelected is raised only while the control is enabled and visible; the other Fire
      /// methods do not check this.
      /// </summary>
      private void FireVerticesSelected(int[] iVertices) {
         if (this.Enabled && this.Visible && this.VerticesSelected != null) { this.VerticesSelected(iVertices); }
      }

      public void FireVerticesSelected() {
         this.FireVerticesSelected(this.m_iTargetSelections);
      }

      public void FireVerticesDeselected() {
         if (this.VerticesDeselected != null) { this.VerticesDeselected(); }
      }

      /// <summary>
      /// Reports the drag target as a min and max corner pair built from its centre and half sizes,
      /// e.g. X 10 and Width 4 give x from 8 to 12. Both corners take the target's Z.
      /// </summary>
      public void FireAreaSelected() {
         if (this.AreaSelected != null) {
            PlotVertex ptMin = new PlotVertex(this.m_dragTarget.X - this.m_dragTarget.Width * 0.5f, this.m_dragTarget.Y - this.m_dragTarget.Height * 0.5f, this.m_dragTarget.Z);
            PlotVertex ptMax = new PlotVertex(this.m_dragTarget.X + this.m_dragTarget.Width * 0.5f, this.m_dragTarget.Y + this.m_dragTarget.Height * 0.5f, this.m_dragTarget.Z);
            this.AreaSelected(ptMin, ptMax);
         }
      }

      public void FireLineSelected() {
         if (LineSelected != null) {
            LineSelected(this.m_selectLine.Point1, this.m_selectLine.Point2);
         }
      }
      #endregion

      /// <summary>
      /// A vertex counts as null when any component is NaN; infinite components do not count.
      /// </summary>
      public bool IsNull(PlotVertex vertex) {
         if (float.IsNaN(vertex.x) || float.IsNaN(vertex.y) || float.IsNaN(vertex.z)) {
            return true;
         }
         return false;
      }

      /// <summary>
      /// Maps a flat index into the first height map, valid from 0 to Rows*Columns-1 (0 to 9999 on
      /// a 100 by 100 grid). Any other index, or an empty list, gives NullVertex.
      /// </summary>
      private PlotVertex Vertex(int iVertex) {
         if (this.m_heightMaps.Count > 0) {
            PlotObjectHeightMap plotHeightMap = this.m_heightMaps[0];
            if (iVertex >= 0 && iVertex < plotHeightMap.Rows * plotHeightMap.Columns) {
               return plotHeightMap[iVertex];
            }
         }
         return this.NullVertex;
      }


      /// <summary>
      /// Makes the target one grid cell of the first height map; it does nothing when there are no
      /// height maps.
      /// </summary>
      public void SizeTargetToResolution(PlotObjectTarget target) {
         if (this.m_heightMaps.Count > 0) {
            PlotObjectHeightMap plotHeightMap = this.m_heightMaps[0];
            target.SizeTarget(plotHeightMap.ResolutionX, plotHeightMap.ResolutionY);
         }
      }

      private void ClearSelectionTargets() {
         if (this.m_heightMaps.Count > 0) {
            this.m_heightMaps[0].ClearTargets();
         }
      }

      /// <summary>
      /// Adds one marker on the first height map for each selected index; it is usually called
      /// after ClearSelectionTargets so markers are not doubled.
      /// </summary>
      private void UpdateSelectedTargets() {
         if (this.m_heightMaps.Count > 0 && this.m_iTargetSelections != null) {
            PlotObjectHeightMap plotHeightMap = this.m_heightMaps[0];
            for (int i = 0; i < this.m_iTargetSelections.Length; i++) {
               plotHeightMap.AddTarget(this.m_iTargetSelections[i]);
            }
         }
      }

      /// <summary>
      /// Extent plus the largest grid spacing, e.g. min 0, max 99 and resolution 1 give 100; this
      /// counts the last cell's width.
      /// </summary>
      public float HeightMapRangeX { get { return Math.Abs(this.m_xMax - this.m_xMin) + this.m_xMaxResolution; } }
      public float HeightMapRangeY { get { return Math.Abs(this.m_yMax - this.m_yMin) + this.m_yMaxResolution; } }

      public void ClearHeightMaps() {
         foreach (PlotObjectHeightMap m in this.m_heightMaps) {
         }
         this.m_heightMaps.Clear();
      }

      public void RemoveHeightMap(PlotObjectHeightMap heightMap) {
         if (this.m_heightMaps.Contains(heightMap)) {
            this.m_heightMaps.Remove(heightMap);
         }
      }

      public void RemoveSceneObject(PlotObject obj) {
         if (this.m_sceneObjects.Contains(obj)) {
            this.m_sceneObjects.Remove(obj);
         }
      }

      public void ClearSceneObjects() {
         foreach (PlotObject o in this.m_sceneObjects) {
         }
         this.m_sceneObjects.Clear();
      }

      public void ClearBoxes() {
         foreach (PlotObjectBox box in this.m_boxes) {
         }
         this.m_boxes.Clear();
      }

      public void ClearTargets() {
         foreach (PlotObjectTarget o in this.m_targets) {
         }
         this.m_targets.Clear();
      }

      public void RemoveTarget(PlotObjectTarget target) {
         if (this.m_targets.Contains(target)) {
            this.m_targets.Remove(target);
         }
      }

      public bool InputEnabled { get { return this.m_inputEnabled; } set { this.m_inputEnabled = value; } }
      public PlotObjectTarget SelectTarget { get { return this.m_selectTarget; } }
      public bool AxisUseVertexUnits { get { return this.m_axisUseVertexUnits; } set { this.m_axisUseVertexUnits = value; } }
      public bool DisplayAbsolutePosition { get { return this.m_displayAbsolutePosition; } set { this.m_displayAbsolutePosition = value; } }

      /// <summary>
      /// Stores the mode even before Initialize, but sets the cursor and drag-target state only
      /// once the factory exists; Initialize reapplies it for that reason.
      /// </summary>
      public PlotCursorType CursorType {
         get { return this.m_cursorType; }
         set {
            this.m_cursorType = value;
            if (this.m_plotFactory != null) {
               // POINTER, SELECT and SELECTRECT do not return early and fall through the remaining
               // checks, which do not match them.
               if (value == PlotCursorType.POINTER) {
                  this.Cursor = Cursors.Arrow;
                  // Resizes the cross to a fixed on-screen height so it looks the same at any
                  // zoom.
                  this.UpdatePointerCrossSize();
                  this.m_dragTarget.ShowBox = false;
               }
               if (value == PlotCursorType.SELECT) {
                  this.Cursor = Cursors.Cross;
                  this.m_dragTarget.ShowBox = true;
               }
               if (value == PlotCursorType.SELECTRECT) {
                  this.Cursor = Cursors.Cross;
                  this.m_dragTarget.ShowBox = false;
               }
               if (value == PlotCursorType.SELECTLINE) {
                  this.Cursor = Cursors.Cross;
                  return;
               }
               if (value == PlotCursorType.PAN) {
                  this.Cursor = this.m_cursorHand;
                  return;
               }
               if (value == PlotCursorType.ROTATE) {
                  this.Cursor = this.m_cursorHand;
                  return;
               }
               if (value == PlotCursorType.ZOOM) {
                  this.Cursor = this.m_cursorZoom;
                  return;
               }
               if (value == PlotCursorType.TARGET) {
                  this.Cursor = Cursors.Arrow;
                  return;
               }
               if (value == PlotCursorType.LOCATE) {
                  this.Cursor = this.m_cursorTarget;
                  return;
               }
               if (value == PlotCursorType.RULER) {
                  this.Cursor = Cursors.Cross;
                  return;
               }
               if (value == PlotCursorType.ADDTARGET) {
                  this.Cursor = this.m_cursorAddMarker;
               }
            }
         }
      }

      /// <summary>
      /// True only when the last dialog key included the Control modifier and no key has been
      /// released since.
      /// </summary>
      private bool ControlKeyPressed { get { return (m_key & Keys.Control) == Keys.Control; } }

      private void RotateVector(PlotVertex v, float spinX, float spinY) {
      }

      /// <summary>
      /// Runs after every change of zoom or pan: it resizes the POINTER cross and moves all markers
      /// to their new client positions.
      /// </summary>
      private void UpdateView() {
         if (this.m_cursorType == PlotCursorType.POINTER) this.UpdatePointerCrossSize();
         this.UpdateMarkers();
      }

      /// <summary>
      /// Frames the image bounds widened by the axis text height, so the axis labels fit inside the
      /// view.
      /// </summary>
      public void ResetZoomPan() {
         this.Zoom(this.m_xImgMin - this.m_axisX.Height, this.m_yImgMin - this.m_axisY.Height, this.m_xImgMax + this.m_axisX.Height, this.m_yImgMax + this.m_axisX.Height);
         this.Invalidate();
      }

      public void ResetRotate() {
      }

      /// <summary>
      /// Sets the pan centre directly in plot units and raises PannedTo, unlike the four-argument
      /// overload that adds a step.
      /// </summary>
      public void Pan(float x, float y) {
         this.m_panX = x;
         this.m_panY = y;

         if (this.PannedTo != null) { this.PannedTo(this.m_panX, this.m_panY); }
         this.UpdateView();
      }

      /// <summary>
      /// The step is the plot-space difference from the current point back to the previous one.
      /// Adding it to the pan centre moves the view against the drag, so the content follows the
      /// mouse.
      /// </summary>
      public void Pan(int x, int y, int xLast, int yLast) {
         PlotVertex ptMouseDown = this.ClientToPlotCoordinates(new Point(x, y));
         PlotVertex v = this.ClientToPlotCoordinates(new Point(xLast, yLast)) - ptMouseDown;

         this.m_panX += v.x;
         this.m_panY += v.y;

         if (this.PannedTo != null) { this.PannedTo(this.m_panX, this.m_panY); }
         this.UpdateView();
      }

      /// <summary>
      /// Converts the two client points to plot coordinates and zooms to them; Y comes first from
      /// the client Y, so top and bottom depend on the conversion.
      /// </summary>
      public void Zoom(int x, int y, int xLast, int yLast) {
         PlotVertex ptMouseDown = this.ClientToPlotCoordinates(new Point(x, y));
         PlotVertex pt = this.ClientToPlotCoordinates(new Point(xLast, yLast));

         this.Zoom(ptMouseDown.x, ptMouseDown.y, pt.x, pt.y);
      }

      public void Zoom(double left, double top, double right, double bottom) {
         this.Zoom(left, top, right, bottom, true);
      }

      /// <summary>
      /// The notify argument is not read. Both corners may come in any order, since the pan centre
      /// is taken from the min and max of each pair.
      /// </summary>
      public void Zoom(double left, double top, double right, double bottom, bool notify) {
         float xMin = (float)left;
         float yMin = (float)top;
         float xMax = (float)right;
         float yMax = (float)bottom;
         float dx = Math.Abs(xMax - xMin);
         float dy = Math.Abs(yMax - yMin);
         float hY = 0.5f * dy;
         // The field of view is 45 degrees, so the camera sits at half the rectangle height over
         // tan(22.5°), about 2.414 times the half-height.
         float fov = 0.5f * (float)Math.PI * 0.25f;
         float ratio = (float)(this.Width) / (float)(this.Height);
         float rX = dx / dy;
         // When the control is narrower than the rectangle's aspect, the half-height grows so the
         // full width fits. E.g. a 200 by 100 rectangle in a 300 by 300 control gives hY 100 and
         // zoom about 241; in a 400 by 100 control hY stays 50 and zoom is about 121.
         if (ratio < rX) {
            hY *= ((rX) / (ratio));
         }

         this.m_zoom = hY / (float)Math.Tan(fov);

         float x = Math.Min(xMax, xMin);
         float x1 = Math.Max(xMax, xMin);
         this.m_panX = x + 0.5f * (x1 - x);

         float y = Math.Min(yMin, yMax);
         float y1 = Math.Max(yMax, yMin);
         this.m_panY = y + 0.5f * (y1 - y);

         // Axis text size depends on the control size and bounds, and marker positions on zoom and
         // pan, so both are refreshed after the camera changes.
         this.UpdateAxis();
         this.UpdateView();
      }

      public void Rotate(Point mouseStart, Point mouseEnd) {
         this.UpdateView();
      }

      /// <summary>
      /// Turns the dragged rectangle into a centred drag target and replaces the vertex selection
      /// with the vertices inside it. With Control held, they are merged without duplicates, and an
      /// empty hit keeps the previous selection.
      /// </summary>
      public void DrawSelectBox(Point pt1, Point pt2) {
         PlotVertex v1 = this.ClientToPlotCoordinates(pt1);
         PlotVertex v2 = this.ClientToPlotCoordinates(pt2);
         PlotVertex middle = new PlotVertex(v1.x + (v2.x - v1.x) * 0.5f, v1.y + (v2.y - v1.y) * 0.5f, 0.0f);

         this.m_dragTarget.MoveTarget(middle.x, middle.y, middle.z);
         this.m_dragTarget.SizeTarget(Math.Abs(v2.x - v1.x), Math.Abs(v2.y - v1.y));

         // Clears before reselecting so that vertices dropped as the box shrinks lose their
         // markers.
         this.ClearSelectionTargets();
         int[] s = this.SelectVertexBox(v1, v2);          // Returns Nothing if box is too small for any vertex
         if (s != null) {
            if (this.ControlKeyPressed) {
               m_iTargetSelections = JoinIndexLists(m_iTargetSelections, s);
            } else {
               this.m_iTargetSelections = s;
            }
         }
         this.UpdateSelectedTargets();
      }

      /// <summary>
      /// Flattens both ends onto z = 0 and copies them into fresh vertices before rebuilding the
      /// line geometry.
      /// </summary>
      public void DrawSelectLine(Point pt1, Point pt2) {
         PlotVertex v1 = this.ClientToPlotCoordinates(pt1);
         PlotVertex v2 = this.ClientToPlotCoordinates(pt2);
         v1.z = v2.z = 0;
         m_selectLine.Point1 = new PlotVertex(v1.x, v1.y, v1.z);
         m_selectLine.Point2 = new PlotVertex(v2.x, v2.y, v2.z);
         m_selectLine.UpdateVertices();
      }

      public void DrawZoomBox(Point pt1, Point pt2) {
         PlotVertex v1 = this.ClientToPlotCoordinates(pt1);
         PlotVertex v2 = this.ClientToPlotCoordinates(pt2);
         PlotVertex middle = new PlotVertex(v1.x + (v2.x - v1.x) * 0.5f, v1.y + (v2.y - v1.y) * 0.5f, 0.0f);

         this.m_dragTarget.MoveTarget(middle.x, middle.y, middle.z);
         this.m_dragTarget.SizeTarget(Math.Abs(v2.x - v1.x), Math.Abs(v2.y - v1.y));
      }

      /// <summary>
      /// scaleFactor is pixels per plot unit measured over 100 vertical pixels, and length is the
      /// drag length in whole pixels, e.g. a drag from (0,0) to (30,40) gives 50.
      /// </summary>
      public void DrawRuler(Point pt1, Point pt2) {
         PlotVertex min = this.ClientToPlotCoordinates(new Point(0, 0));
         PlotVertex max = this.ClientToPlotCoordinates(new Point(100, 100));
         float scaleFactor = 100.0f / Math.Abs(min.y - max.y);
         int x = (pt2.X - pt1.X);
         int y = (pt2.Y - pt1.Y);
         int length = (int)Math.Sqrt(x * x + y * y);
         this.m_ruler.Move(this.ClientToPlotCoordinates(pt1), this.ClientToPlotCoordinates(pt2), scaleFactor, length);
      }

      /// <summary>
      /// Sizes the cross to the plot distance covered by 40 vertical pixels, so it stays 40 pixels
      /// tall at any zoom.
      /// </summary>
      private void UpdatePointerCrossSize() {
         if (this.m_dragTarget != null) {
            PlotVertex v1 = this.ClientToPlotCoordinates(new Point(0, 0));
            PlotVertex v2 = this.ClientToPlotCoordinates(new Point(0, 40));
            float size = Math.Abs(v2.y - v1.y);
            this.m_dragTarget.SizeTarget(size, size);
            this.m_dragTarget.ShowBox = false;
         }
      }

      /// <summary>
      /// Setting the value moves the markers straight away through UpdateView; GetImage uses this
      /// to render at a given zoom.
      /// </summary>
      public float ZoomValue {
         get {
            return this.m_zoom;
         }
         set {
            this.m_zoom = value;
            this.UpdateView();
         }
      }

      public PlotVertex ClientToPlotCoordinates(Point pt) {
         return new PlotVertex();
      }

      public Point PlotToClientCoordinates(PlotVertex pt) {
         return new Point();
      }

      /// <summary>
      /// Concatenates without removing duplicates; a null argument returns the other array itself,
      /// not a copy.
      /// </summary>
      private int[] JoinArrays(int[] a1, int[] a2) {
         if (a1 == null) return a2;
         if (a2 == null) return a1;

         int[] list = new int[a1.Length + a2.Length];
         int whereToAdd = 0;
         for (int i = 0; i < a1.Length; i++)
            list[i] = a1[i];
         whereToAdd += a1.Length;
         for (int i = 0; i < a2.Length; i++) {
            list[i + whereToAdd] = a2[i];
         }
         return list;
      }

      /// <summary>
      /// Merges the two arrays in order and skips repeats, e.g. {3,5} and {5,7} give {3,5,7}.
      /// ContainsIndex looks only at the filled prefix of the buffer, and the result is trimmed to
      /// that prefix.
      /// </summary>
      private int[] JoinIndexLists(int[] a1, int[] a2) {
         if (a1 == null) return a2;
         if (a2 == null) return a1;

         int[] list = new int[a1.Length + a2.Length];
         int whereToAdd = 0;
         for (int i = 0; i < a1.Length; i++) {
            if (!this.ContainsIndex(list, a1[i], whereToAdd)) list[whereToAdd++] = a1[i];
         }
         for (int i = 0; i < a2.Length; i++) {
            if (!this.ContainsIndex(list, a2[i], whereToAdd)) list[whereToAdd++] = a2[i];
         }
         int[] copy = new int[whereToAdd];
         for (int i = 0; i < whereToAdd; i++) copy[i] = list[i];
         return copy;
      }

      /// <summary>
      /// Returns a new array with the index added at the end, the same array if the index is
      /// already there, or a one-element array for null input.
      /// </summary>
      private int[] AppendIndex(int[] iList, int index) {
         if (iList != null) {
            if (!ContainsIndex(iList, index, iList.Length)) {

               int count = iList.Length + 1;
               int[] indices = new int[count];
               for (int i = 0; i < iList.Length; i++) {
                  indices[i] = iList[i];
               }
               indices[count - 1] = index;

               return indices;
            } else {
               return iList;
            }
         } else {
            return new int[] { index };
         }
      }

      /// <summary>
      /// Returns a new array without the index. Removing the last entry gives null, not an empty
      /// array, so null stays the only "nothing selected" value, e.g. {4,9} minus 4 gives {9} and
      /// {4} minus 4 gives null.
      /// </summary>
      private int[] RemoveIndex(int[] iList, int index) {
         if (iList != null) {
            if (ContainsIndex(iList, index, iList.Length)) {
               if (iList.Length > 1) {
                  int[] indices = new int[iList.Length - 1];
                  int whereToAdd = 0;
                  for (int i = 0; i < iList.Length; i++) {
                     if (iList[i] != index) indices[whereToAdd++] = iList[i];
                  }
                  return indices;
               } else {
                  return null;
               }
            } else {
               return iList;
            }
         } else {
            return null;
         }
      }

      /// <summary>
      /// Checks only the first count entries, which lets JoinIndexLists skip the unfilled zeros at
      /// the end of its buffer.
      /// </summary>
      private bool ContainsIndex(int[] iVertices, int vertex, int count) {
         if (iVertices != null) {
            for (int i = 0; i < count; i++) {
               if (iVertices[i] == vertex) return true;
            }
         }
         return false;
      }

      /// <summary>
      /// Renders off screen: it saves visibility, size, dock and autosize, hides and resizes the
      /// control, zooms to the given value or resets to the full image when zoom is 0, paints into
      /// a new bitmap, then restores the saved state.
      /// </summary>
      public System.Drawing.Image GetImage(int width, int height, float zoom) {
         List<PlotterMarker> visibleMarkers = new List<PlotterMarker>();
         foreach (PlotterMarker m in m_markers) {
            if (m.Visible) { visibleMarkers.Add(m); }
         }

         bool visible = this.Visible;
         int w = this.Width;
         int h = this.Height;
         DockStyle dock = this.Dock;
         bool autosize = this.AutoSize;
         // Hiding the control first, and turning off autosize and docking, keeps the size change
         // from being overridden by layout or shown on screen.
         this.Visible = false;
         this.AutoSize = false;
         this.Dock = DockStyle.None;
         this.Width = width;
         this.Height = height;          // control is hidden when size is changed.
         if (zoom != 0) {
            this.ZoomValue = zoom;
         } else {
            this.ResetZoomPan();
         }
         // The caller owns the returned bitmap and must dispose it.
         Bitmap image = new Bitmap(width, height);

         using (Graphics g = Graphics.FromImage(image)) {
            this.OnPaint(new PaintEventArgs(g, new Rectangle(0, 0, width, height)));
         }

         this.AutoSize = autosize;
         this.Dock = dock;
         this.Width = w;
         this.Height = h;
         this.Visible = visible;
         return image;
      }

      public Image GetImage() {
         return this.GetImage(this.Width, this.Height, 0);
      }

      /// <summary>
      /// Hides the marker while it is inserted and placed, then centres it on its plot location,
      /// e.g. client point (100,80) with a 20 by 10 marker gives location (90,75). Its earlier
      /// visibility is then restored.
      /// </summary>
      public void AddMarker(PlotterMarker marker, int index) {
         bool visible = marker.Visible;
         marker.Visible = false;
         m_markers.Insert(index, marker);
         this.Controls.Add(marker);
         Point markerPt = this.PlotToClientCoordinates(marker.PlotLocation);
         Point loc = new Point(markerPt.X - marker.Width / 2, markerPt.Y - marker.Height / 2);
         marker.Location = loc;
         marker.MouseClick += new MouseEventHandler(this.marker_MouseClick);
         marker.Visible = visible;
      }

      public void AddMarker(PlotterMarker marker) {
         this.AddMarker(marker, m_markers.Count);
      }

      /// <summary>
      /// Inserts just after prevMarker; if prevMarker is not in the list, it appends at the end.
      /// </summary>
      public void AddMarkerAfter(PlotterMarker marker, PlotterMarker prevMarker) {
         for (int i = 0; i < m_markers.Count; i++) {
            if (m_markers[i] == prevMarker) {
               this.AddMarker(marker, i + 1);
               return;
            }
         }
         this.AddMarker(marker);
      }

      /// <summary>
      /// Unhooks the click handler, drops the marker from the ordered list and removes it from the
      /// child controls.
      /// </summary>
      public void RemoveMarker(PlotterMarker marker) {
         marker.MouseClick -= this.marker_MouseClick;
         m_markers.Remove(marker);
         this.Controls.Remove(marker);
      }

      /// <summary>
      /// Tags are compared by reference. Only the first match is removed, and returning at once
      /// keeps the foreach from going on over the list it just changed.
      /// </summary>
      public void RemoveMarker(object tag) {
         foreach (PlotterMarker pm in m_markers) {
            if (pm.Tag == tag) {
               this.RemoveMarker(pm);
               return;
            }
         }
      }

      public void UpdateMarkers() {
         foreach (PlotterMarker pm in m_markers) {
            pm.MoveMarker(this.PlotToClientCoordinates(pm.PlotLocation));
         }
      }

      /// <summary>
      /// Selects the first marker whose Tag is the same object as tag and leaves the other markers
      /// as they are; use DeselectMarkers to clear them.
      /// </summary>
      public void SelectMarker(object tag) {
         foreach (PlotterMarker pm in m_markers) {
            if (pm.Tag == tag) {
               pm.SelectMarker();
               return;
            }
         }
      }

      public void DeselectMarkers() {
         foreach (PlotterMarker pm in m_markers) {
            pm.DeselectMarker();
         }
      }

      /// <summary>
      /// Updates the marker's plot location first, then moves the control to the client point
      /// computed from that new location.
      /// </summary>
      public void MoveMarker(PlotterMarker marker, float umX, float umY) {
         marker.MoveMarker(umX, umY);
         marker.MoveMarker(this.PlotToClientCoordinates(marker.PlotLocation));
      }

      /// <summary>
      /// Changes only the first marker with a matching tag; tags compare by reference, so a boxed
      /// value equal in content does not match.
      /// </summary>
      public void ShowMarker(object tag, bool show) {
         foreach (PlotterMarker pm in m_markers) {
            if (pm.Tag == tag) {
               pm.Visible = show;
               return;
            }
         }
      }

      /// <summary>
      /// Retags only the first marker whose Tag is oldTag by reference; later markers with the same
      /// tag keep it.
      /// </summary>
      public void UpdateMarkerTag(object oldTag, object newTag) {
         foreach (PlotterMarker pm in m_markers) {
            if (pm.Tag == oldTag) {
               pm.Tag = newTag;
               return;
            }
         }
      }

      public void ShowAllMarkers() {
         foreach (PlotterMarker pm in m_markers) { pm.Visible = true; }
      }
      public void HideAllMarkers() {
         foreach (PlotterMarker pm in m_markers) { pm.Visible = false; }
      }

      /// <summary>
      /// Returns the first marker whose Tag is the same object as tag, or null.
      /// </summary>
      public PlotterMarker GetMarker(object tag) {
         foreach (PlotterMarker pm in m_markers) {
            if (pm.Tag == tag) {
               return pm;
            }
         }
         return null;
      }

      /// <summary>
      /// Passes marker clicks on as MarkerClicked, but only when the sender is a PlotterMarker.
      /// </summary>
      private void marker_MouseClick(object sender, MouseEventArgs e) {
         if (sender is PlotterMarker) {
            if (this.MarkerClicked != null) { this.MarkerClicked((PlotterMarker)sender); }
         }
      }

      /// <summary>
      /// Standard dispose pattern: it releases the designer components only on explicit disposal,
      /// then lets the base class release the window.
      /// </summary>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private System.ComponentModel.IContainer components;

      private void InitializeComponent() {
         this.SuspendLayout();
         // 
         // UserControl1
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Name = "UserControl1";
         this.Size = new System.Drawing.Size(385, 353);
         this.ResumeLayout(false);

      }
   }
}
