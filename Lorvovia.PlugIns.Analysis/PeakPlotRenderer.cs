/*
 * Places and manages peak cursors on a NationalInstruments plot. Each PeakPoint holds a LabelNode
 * and a GraphNode as children and is placed on a WPF Canvas at pixel positions scaled from
 * relative 0..1 coordinates of HorizontalRange and VerticalRange. Cursors enter through
 * LoadNewCursor, move by mouse (DragCursor, StopDraggingCursor) or by keys (MoveCursor,
 * StopMovingCursor), are restyled through the Set* methods on the current selection, and are
 * spread apart by ResolveOverlappingCursors. Node mouse events drive click, Ctrl and Shift
 * selection over the shared m_cursors dictionary and m_selectedCursors list. Results go out
 * through UpdatePeakPointEvent, SelectionChangedEvent and CursorMovedEvent, so UpdateRange must
 * have set the ranges before those paths convert coordinates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Rendering;
using System.Xml.Serialization;
using System.Windows.Media.Effects;

namespace Lorvovia.PlugIns.Analysis
{
    public class PeakPlotRenderer : PlotRenderer
    {
        // For dragging on plot frame
        public delegate void MouseDraggingCursor(PeakPlotRenderer sender);
        /// <summary>
        /// Raised at the end of visual_MouseLeftButtonDown, after the press has already updated the
        /// selection and anchors.
        /// </summary>
        public event MouseDraggingCursor MouseDraggingCursorPlot;

        // For chart calculations
        public delegate void UpdatePeakPoint(PeakPlotRenderer sender, PeakPoint updatedPoint);
        /// <summary>
        /// Raised by UpdatePeak with the cursor whose X and Y were just recomputed in data units
        /// from its pixel position.
        /// </summary>
        public event UpdatePeakPoint UpdatePeakPointEvent;
        public delegate void ResizeWindow(PeakPlotRenderer sender, double relativeDistance);
        public event ResizeWindow ResizeWindowEvent;
        public delegate void RemoveUniqueIdCursor(List<int> removeIds);
        public event RemoveUniqueIdCursor RemoveUniqueIdCursorEvent;
        public delegate void RefreshGraph();
        public event RefreshGraph RefreshGraphEvent;

        // For group management
        public delegate void SelectionChanged(List<int> lastSelection, bool doAction);
        /// <summary>
        /// Raised by NotifySelectionChanged with the ids selected before the change; doAction
        /// carries the caller's isAction flag.
        /// </summary>
        public event SelectionChanged SelectionChangedEvent;

        public delegate void CursorMoved(Point startPoint, Point endPoint, bool doAction);
        /// <summary>
        /// Raised by StopDraggingCursor and StopMovingCursor with the cursor's data-unit position
        /// before and after the move, always with doAction true.
        /// </summary>
        public event CursorMoved CursorMovedEvent;

        public int CursorCount { get { return m_cursors.Count; } }
        public int SelectedCount { get { return m_selectedCursors.Count; } }
                
        /// <summary>
        /// Set by visual_MouseEnter and cleared at the end of visual_MouseLeave; MouseMove keeps
        /// this cursor bold while the others lose their hover bolding.
        /// </summary>
        [XmlIgnore]
        public PeakPoint HoveredCursor { get; set; }

        /// <summary>
        /// Cleared by ResolveOverlappingCursors as soon as it meets a pair where neither XCoord is
        /// -42.
        /// </summary>
        public bool FirstRun { get; set; }

        /// <summary>
        /// When set, actualToRelative and relativeToActual both use 1 - x, so the two conversions
        /// stay inverses of each other.
        /// </summary>
        public bool IsHorizontalAxisInverted { get; set; }
        public bool IsVerticalAxisInverted { get; set; }

        public double GraphPanelWidth { get { return m_graphPanel.Width; } }
        public double GraphPanelHeight { get { return m_graphPanel.Height; } }

        /// <summary>
        /// Only ResolveOverlappingCursors grows this, to the largest amount by which a stacked
        /// label reaches past m_renderTargetHeight; it never shrinks it.
        /// </summary>
        public double PanelIncrease { get; set; } 

        /// <summary>
        /// Every cursor keyed by UniqueId. DeselectCursor, DisplayCursor, DisplayRemovedCursor and
        /// UpdatePeak index it directly, so their id must be present.
        /// </summary>
        private Dictionary<int, PeakPoint> m_cursors = new Dictionary<int, PeakPoint>();
        /// <summary>
        /// Holds the same PeakPoint objects as m_cursors, in selection order until
        /// GetLastVisualSelectedCursor sorts it by XCoord; MoveCursor and StopMovingCursor act on
        /// element 0.
        /// </summary>
        private List<PeakPoint> m_selectedCursors = new List<PeakPoint>();

        /// <summary>
        /// Canvas holding the cursors. Each cursor sits at Canvas.Left = XCoord with bottom 0, and
        /// its ActualWidth and ActualHeight turn relative coordinates into pixels.
        /// </summary>
        private Canvas m_graphPanel = new Canvas();
                
        /// <summary>
        /// Cursor under the last left press; MouseLeftButtonUp sets it to null, and DragCursor and
        /// StopDraggingCursor do nothing while it is null.
        /// </summary>
        private PeakPoint m_cursorDragged = new PeakPoint();
        /// <summary>
        /// Together with m_cursorDraggedStartPoint and m_cursorDraggedEndPoint, lets a series of
        /// drag or key steps report one start point. The start is captured again only when a
        /// different cursor moves or the cursor still sits at the last recorded end point.
        /// </summary>
        private PeakPoint m_lastCursorDragged = new PeakPoint();

        /// <summary>
        /// While true, visual_MouseEnter does not bold the hovered cursor; a first-click selection
        /// sets it, and visual_MouseLeave sets it when the mouse is already over another node.
        /// </summary>
        private bool m_deselected = false;

        /// <summary>
        /// Anchors for Shift range selection: LastNoShift is the reference end, Last is the latest
        /// clicked end and First is the first cursor of a plain selection.
        /// </summary>
        private PeakPoint m_cursorSelectionLastNoShift;
        private PeakPoint m_cursorSelectionFirst;
        private PeakPoint m_cursorSelectionLast;

        /// <summary>
        /// Pixel gap between a cursor's LineStartPoint.Y and its scaled Y. With relative Y 0.5 and
        /// a panel 400 high, LineStartPoint.Y is 200 - 15 = 185; reverse conversions add the 15
        /// back before dividing by the height.
        /// </summary>
        private double _lineOffsetY = 15;
        private double m_renderTargetHeight = 0;

        /// <summary>
        /// When set through SetAnchor, DragCursor leaves XCoord or LineStartPoint unchanged, so
        /// dragging moves along the other axis only.
        /// </summary>
        private bool xAnchor, yAnchor;
        /// <summary>
        /// Lets visual_MouseEnter bold a cursor once; visual_MouseLeave resets it.
        /// </summary>
        private bool m_cursorUpdated; 

        /// <summary>
        /// Becomes true in MouseMove once the pressed cursor has left its press position; it
        /// separates a click from a drag in MouseLeftButtonUp and StopDraggingCursor.
        /// </summary>
        private bool m_cursorSelectionDragged = false;
        /// <summary>
        /// Whether the pressed cursor was already selected; a Ctrl click on such a cursor deselects
        /// it on release instead of on press.
        /// </summary>
        private bool m_cursorSelectionWasContained = false;

        /// <summary>
        /// Pixel position (XCoord, LineStartPoint.Y) of the pressed cursor, compared in MouseMove
        /// to detect a drag.
        /// </summary>
        private Point m_cursorSelectionStartPoint;
        private Point m_cursorDraggedStartPoint;
        private Point m_cursorDraggedEndPoint;

        private RenderTargetOptions _options;

        public PeakPlotRenderer()
        {
            // Binds the Fill dependency property to the render target's fill option.
            _options = new RenderTargetOptions(
                this,
                RenderTargetOption.CreateBinding(RenderTargetOptionsProperty.Fill, FillProperty));
        }

        /// <summary>
        /// Fill defaults to a green brush when nothing sets it.
        /// </summary>
        private static readonly DependencyProperty FillProperty =
            DependencyProperty.Register(
                "Fill",
                typeof(Brush),
                typeof(PeakPlotRenderer),
                new PropertyMetadata(Brushes.Green));

        public override DataRequirements GetDataRequirements()
        {
            // Asks for all samples, with no culling or decimation, as one independent and one
            // dependent dimension.
            return new DataRequirements(
                DataCulling.None,
                DataDecimation.None,
                new[]
                {
                    new DataDimension(DataDimensionSource.SampleData, DataDimensionScale.IndependentScale),
                    new DataDimension(DataDimensionSource.SampleData, DataDimensionScale.DependentScale)
                });
        }

        public override SupportedRenderModes SupportedRenderModes
        {
            // Supports both image rendering and interactive path rendering.
            get { return SupportedRenderModes.Image | SupportedRenderModes.InteractivePath; }
        }

        /// <summary>
        /// Left empty, so this renderer draws nothing in a legend.
        /// </summary>
        protected override void RenderLegendCore(LegendRenderArgs renderArgs)
        {
        }

        /// <summary>
        /// Freezable cloning creates a fresh renderer; cursors, selection and ranges are not
        /// carried into the new instance.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new PeakPlotRenderer();
        }

        public void ResolveOverlappingCursors()
        {            
            // Walks the cursors from largest to smallest XCoord, because the comparer returns 1
            // when a is left of b. For each cursor a it scans the cursors further left (b). Labels
            // whose rectangles overlap are stacked by raising b's LineStartPoint, and a cursor
            // closer than half a label width gets its label slid sideways through XLabelShift.
            // Each moved cursor is rebuilt, stored back into m_cursors and tempCursors, and
            // reported through UpdatePeak.
            PeakPoint anchor;

            List <PeakPoint> tempCursors = new List<PeakPoint>(m_cursors.Values);
            tempCursors.Sort(delegate (PeakPoint a, PeakPoint b)
            {
                if (a.XCoord < b.XCoord) return 1;
                else if (a.XCoord > b.XCoord) return -1;
                else return 0;
            });
            
            for (int i = 0; i < tempCursors.Count-1; i++)
            {
                PeakPoint a = tempCursors[i];
                PeakPoint b = tempCursors[i+1];
                
                // Offset of the current b from a in tempCursors; it grows as the inner loop moves
                // to cursors further left.
                int j = 1;
                if (a.XCoord != -42 && b.XCoord != -42)
                {
                    //either this line has gone through dragging or heigth change
                    FirstRun = false;

                    
                    // UnwrapCursor needs both children in place, so every cursor here must already
                    // have gone through SetCursorChildren.
                    var tupleA = UnwrapCursor(a);
                    var tupleB = UnwrapCursor(b);
                    
                    // Measuring with infinite space gives each label's natural size, which all the
                    // overlap and shift arithmetic below relies on.
                    tupleA.Item1.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                    var desiredSize1 = tupleA.Item1.DesiredSize;
                    
                    tupleB.Item1.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                    var desiredSize2 = tupleB.Item1.DesiredSize;
                                                                               
                    bool collide = true;
                    // With a at or right of b and no negative shift, the left side of this test
                    // already exceeds b.XCoord + 5. In that case the loop ends only when collide
                    // turns false at the end of the list.
                    while ((a.XCoord + 5 + (desiredSize1.Width-10)/2 + a.XLabelShift * desiredSize1.Width) > b.XCoord + 5 && collide)
                    {
                        if (DetectCollisions(a.XCoord, b.XCoord, new Size(desiredSize1.Width, desiredSize1.Height),
                            new Size(desiredSize2.Width, desiredSize2.Height), a.LineStartPoint.Y, b.LineStartPoint.Y)
                            && a.XCoord != b.XCoord && Convert.ToDouble(a.LabelContent)>0 && Convert.ToDouble(b.LabelContent) > 0)
                        {
                            // LabelIntersect returns a.LineStartPoint.Y - 2.5 plus b's reduced
                            // label height. With a at 100 and b's label 20 high, b moves to 100 -
                            // 2.5 + 15 = 112.5, just above a's label.
                            b.LineStartPoint = LabelIntersect(a.XCoord + 5, b.XCoord + 5, new Size(desiredSize1.Width - 10,
                                desiredSize1.Height-5), new Size(desiredSize2.Width - 10, desiredSize2.Height-5),
                                a.LineStartPoint.Y - 2.5, b.LineStartPoint.Y - 2.5);

                            // The cursor leaves the panel before its children are rebuilt and is
                            // added back by AddCursorToPanel at its new Left, so the Canvas never
                            // holds it twice.
                            m_graphPanel.Children.Remove(b);
                            SetCursorChildren(b, tupleB.Item1, tupleB.Item2);
                            AddCursorToPanel(b);
                            
                            m_cursors[b.UniqueId] = b;
                            tempCursors[i+j] = b;

                            UpdatePeak(b.UniqueId);

                            // If the raised label's top reaches past m_renderTargetHeight, the
                            // overshoot is kept in PanelIncrease when it is the largest so far.
                            if(m_renderTargetHeight < b.LineStartPoint.Y + desiredSize2.Height)
                            {
                                double dif = b.LineStartPoint.Y + desiredSize2.Height - m_renderTargetHeight;
                                if (dif > PanelIncrease) { PanelIncrease = dif; }
                            }
                        }
                        // Fix for peak labels shifting wrong way, when colliding with closest cursors
                        if (Math.Abs(a.XCoord - b.XCoord) < (desiredSize1.Width - 10) / 2 && a.XCoord != b.XCoord)
                        {
                            // LineStartPoint.Y is a bottom offset, so the smaller value is the
                            // lower label; the lower label is the one that gets shifted.
                            if (a.LineStartPoint.Y < b.LineStartPoint.Y)
                            {
                                // Slides a's label toward b in units of the reduced label width.
                                // With a at 200, b at 190 and width 110, the shift is (190 - 150)
                                // / 100 = 0.4, which SetCursorChildren turns into a Left of -55 +
                                // 44 = -11.
                                a.XLabelShift = (b.XCoord - (a.XCoord - ((desiredSize1.Width - 10) / 2))) / (desiredSize1.Width - 10);
                                anchor = null;

                                int anchorDistance = 1;
                                var tupleAnchorItems = new Size(0, 0);

                                if (i - anchorDistance >= 0)
                                {
                                    anchor = tempCursors[i - anchorDistance];
                                    var tupleAnchor = UnwrapCursor(anchor);
                                    tupleAnchor.Item1.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                                    tupleAnchorItems = tupleB.Item1.DesiredSize;
                                }
                                else
                                {
                                    anchor = tempCursors[0]; 
                                }

                                m_graphPanel.Children.Remove(a);
                                SetCursorChildren(a, tupleA.Item1, tupleA.Item2);
                                AddCursorToPanel(a);
                                 
                                m_cursors[a.UniqueId] = a;
                                tempCursors[i] = a;

                                UpdatePeak(a.UniqueId);

                            }
                            else
                            {
                                // Mirror case, giving b a negative shift. With b at 190, a at 200
                                // and width 110, the shift is -(190 + 50 - 200) / 100 = -0.4,
                                // moving b's label left.
                                b.XLabelShift = -1 * (b.XCoord + ((desiredSize2.Width - 10) / 2) - a.XCoord) / (desiredSize2.Width - 10);

                                m_graphPanel.Children.Remove(b);
                                SetCursorChildren(b, tupleB.Item1, tupleB.Item2);
                                AddCursorToPanel(b);
                                
                                m_cursors[b.UniqueId] = b;
                                tempCursors[i + j] = b;

                                UpdatePeak(b.UniqueId);
                            }
                        }
                        // Moves b to the next cursor further left and measures its label. The scan
                        // stops once i + j + 1 reaches the end of the list.
                        j++;
                        if (i + j + 1 < tempCursors.Count)
                        {
                            b = tempCursors[i + j];                            
                            
                            tupleB = UnwrapCursor(b);

                            tupleB.Item1.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                            desiredSize2 = tupleB.Item1.DesiredSize;
                        }
                        else collide = false;
                    }
                }
            }                          
        }
        

        /// <summary>
        /// Only rect1Top and rect2Size.Height affect the result: the top of the first rectangle
        /// plus the height of the second, with X fixed at 0.
        /// </summary>
        Point LabelIntersect(double left1, double left2, Size rect1Size, Size rect2Size, double rect1Top, double rect2Top)
        {
            return new Point(0, rect1Top + rect2Size.Height);
        }

        /// <summary>
        /// Builds two axis-aligned rectangles from left edges, tops and sizes; the test is
        /// symmetric, so it does not matter that the callers pass bottom offsets as tops.
        /// </summary>
        bool DetectCollisions(double left1, double left2, Size rect1Size, Size rect2Size, double rect1Top, double rect2Top)
        {
            Rect rect1 = new Rect(left1, rect1Top, rect1Size.Width, rect1Size.Height);
            Rect rect2 = new Rect(left2, rect2Top, rect2Size.Width, rect2Size.Height);

            return rect1.IntersectsWith(rect2);
        }

        /// <summary>
        /// Must run before LoadNewCursor, SetCursorPosition, MoveCursor, UpdatePeak or
        /// GetLabelContent, which all read these ranges.
        /// </summary>
        public void UpdateRange(Range<Double> horizontal, Range<Double> vertical)
        {
            HorizontalRange = horizontal;
            VerticalRange = vertical;
        }
        public Range<double> HorizontalRange { get; set; }
        public Range<double> VerticalRange { get; set; }

        // Number of digits to show in the label
        public int SignificantDigits { get; set; }

        /// <summary>
        /// Removes this renderer's three mouse handlers from both nodes, so replaced nodes no
        /// longer call back into it.
        /// </summary>
        void UnregisterNodeEvents(LabelNode label, GraphNode line)
        {
            label.MouseLeftButtonDownOverLabelNode -= visual_MouseLeftButtonDown;
            label.MouseEnterOverLabelNode -= visual_MouseEnter;
            label.MouseLeaveLabelNode -= visual_MouseLeave;

            line.MouseLeftButtonDownOverLineNode -= visual_MouseLeftButtonDown;
            line.MouseEnterOverLineNode -= visual_MouseEnter;
            line.MouseLeaveLineNode -= visual_MouseLeave;
        }

        Tuple<LabelNode, GraphNode> NewNodes(LabelNode label, GraphNode line)
        {
            // The nodes passed in are only detached; the pair returned is always newly created,
            // with press, enter and leave handlers attached.
            UnregisterNodeEvents(label, line);

            var labelNode = new LabelNode();
            labelNode.MouseLeftButtonDownOverLabelNode += visual_MouseLeftButtonDown;
            labelNode.MouseEnterOverLabelNode += visual_MouseEnter;
            labelNode.MouseLeaveLabelNode += visual_MouseLeave;
            var graphNode = new GraphNode();
            graphNode.MouseLeftButtonDownOverLineNode += visual_MouseLeftButtonDown;
            graphNode.MouseEnterOverLineNode += visual_MouseEnter;
            graphNode.MouseLeaveLineNode += visual_MouseLeave;
            return new Tuple<LabelNode, GraphNode>(labelNode, graphNode);
        }


        Tuple<LabelNode, GraphNode> UnwrapCursor(PeakPoint cursor)
        {
            // Relies on SetCursorChildren adding the label first and the line second; any other
            // child order or count throws here.
            LabelNode label = (LabelNode)cursor.Children[0];
            GraphNode line = (GraphNode)cursor.Children[1];

            return new Tuple<LabelNode, GraphNode>(label, line);
        }

        // Called whenever we add a new cursor
        public void LoadNewCursor(PeakPoint peakPoint)
        {
           
            // Expects peakPoint.X and Y in data units. With a horizontal range of 0..100, X = 25
            // and a panel 800 wide, the relative X is 0.25 and XCoord becomes 200.
            Point relPeakPoint = actualToRelative(new Point(peakPoint.X, peakPoint.Y), HorizontalRange, VerticalRange);

            // X holds the relative value until UpdatePeak recomputes X and Y in data units, which
            // happens only when UpdatePeakPointEvent has a subscriber.
            peakPoint.X = relPeakPoint.X;
            peakPoint.XCoord = relPeakPoint.X * m_graphPanel.ActualWidth;
            peakPoint.LineStartPoint = new Point(0, relPeakPoint.Y * m_graphPanel.ActualHeight - _lineOffsetY);
            peakPoint.LabelContent = GetLabelContent(relPeakPoint, HorizontalRange, VerticalRange);

            // Builds the label and line but does not place the cursor on the panel; DisplayCursor
            // does that by id.
            SetCursorChildren(peakPoint); // no need to keep track of labels and line changes here because nothing has changed
            m_cursors[peakPoint.UniqueId] = peakPoint;

            // Makes the new cursor the only selection, passing isAction false to any
            // SelectionChangedEvent subscriber.
            SetSelectedCursors(new List<int> { peakPoint.UniqueId }, false);
            UpdatePeak(peakPoint.UniqueId);
        }
           
        // Fills the peakpoint that is passed in with elements (labels and lines)
        private void SetCursorChildren(PeakPoint peakPoint, LabelNode label = null, GraphNode line = null)
        {
            // Because Children is cleared first, the count check below is never true after it, so
            // the cursor always ends up with the fresh pair from NewNodes. Any label and line
            // passed in are replaced, as are the nodes it held before.
            if (peakPoint.Children.Count > 0)
            {
                peakPoint.Children.Clear();
            }
            // If there is no label or line and the passed in peakpoint is filled with children (labels and lines) we want to set label and line = peakpoint.children since we are just updating them
            // and don't have to recreate them
            // otherwise
            // if there is no label or line and the peakpoint has nothing in it we have to create them
            // otherwise
            // if there is a line and label borh passed in and the just want to add them to the cursor
            if(label == null && line == null && peakPoint.Children.Count > 0)
            {
                // We want to update the cursor (values have changed, not the number of cursors) In this case we do not have to create new labels and lines
                var prevNodes = UnwrapCursor(peakPoint);

                // just set the values againt
                label = prevNodes.Item1;
                line = prevNodes.Item2;
            }
            else
            {
                // We just want to create new nodes in this case
                label = new LabelNode();
                line = new GraphNode();
            }
            // Either way, we want to add the events to the new nodes
            var nodes = NewNodes(label, line);
            label = nodes.Item1;
            line = nodes.Item2;

            // Both nodes take the cursor as DataContext, so their content and style come from the
            // PeakPoint's properties.
            label.m_peakLabel.DataContext = peakPoint;
            line.m_verticalLine.DataContext = peakPoint;            

            label.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
            Size desiredSize = label.DesiredSize;
            // XLabelShift is a fraction of the label width. Below one full width the label centre
            // moves by that amount; with shift 0.4 and width 110, Left is -55 + 44 = -11.
            double labelBetweenCursorShift = peakPoint.XLabelShift * desiredSize.Width;
            
            peakPoint.Children.Add(label);
            // A shift of one width or more pins the label fully left of the line (Left = -width)
            // or fully right of it (Left = 0).
            if (Math.Abs(labelBetweenCursorShift) < desiredSize.Width)
                Canvas.SetLeft(label, -1 * desiredSize.Width / 2 + labelBetweenCursorShift);
            else if (labelBetweenCursorShift < 0)
                Canvas.SetLeft(label, -1 * desiredSize.Width);
            else if (labelBetweenCursorShift > 0)
                Canvas.SetLeft(label, 0);

            // The label's bottom sits 5 pixels below LineStartPoint.Y inside the cursor, and the
            // line below starts at the cursor's bottom.
            Canvas.SetBottom(label, peakPoint.LineStartPoint.Y - 5);

            peakPoint.Children.Add(line);
            Canvas.SetLeft(line, label.ActualWidth);
            Canvas.SetBottom(line, 0);
            
            // Now the cursor has values (uniqueId, x, y, etc) and childlren (label + line)
        }

        // This function is only called when selecting and deselecting cursors (otherwise it breaks)
        public void DisplayCursor(int UniqueId)
        {
            // Places an existing cursor on the panel at its XCoord; an unknown id throws
            // KeyNotFoundException.
            PeakPoint cursor = m_cursors[UniqueId];

            m_graphPanel.Children.Add(cursor);
            Canvas.SetLeft(cursor, cursor.XCoord);
            Canvas.SetBottom(cursor, 0);
        }

        public void DisplayRemovedCursor(int UniqueId)
        {
            // The dictionary entry is removed last because every earlier step looks the cursor up
            // by id.
            m_cursors[UniqueId].Children.Clear();
            m_graphPanel.Children.Remove(m_cursors[UniqueId]);
            m_selectedCursors.Remove(m_cursors[UniqueId]);
            m_cursors.Remove(UniqueId);
        }

        // This adds the cursor to graph
        private void AddCursorToPanel(PeakPoint cursor)
        {
            // Same placement as DisplayCursor; callers remove the cursor from the panel first so
            // it is never added twice.
            m_graphPanel.Children.Add(cursor);
            Canvas.SetLeft(cursor, cursor.XCoord);
            Canvas.SetBottom(cursor, 0);
        }
        // This is can be either be for the "set settings" or for a render update
        private void AddCursorToGraph(PeakPoint cursor, bool updatePeak)
        { 
            // Rebuilds the cursor's children, re-adds it to the panel and stores it under its
            // UniqueId. The Set* styling methods pass true so the change is also reported through
            // UpdatePeak.
            var tuple = UnwrapCursor(cursor);            
            cursor.Children.Clear();

            m_graphPanel.Children.Remove(cursor);
            SetCursorChildren(cursor, tuple.Item1, tuple.Item2);   
            AddCursorToPanel(cursor);

            m_cursors[cursor.UniqueId] = cursor;

            if (updatePeak) UpdatePeak(cursor.UniqueId);
            
        }

        /// <summary>
        /// Only the X value appears in the label. With SignificantDigits 3 the format is
        /// "{0:0.000}", so an actual X of 12.34567 rounds to 12.346 and prints as "12.346", using
        /// the current culture's decimal separator.
        /// </summary>
        public string GetLabelContent(Point relative, Range<double> horizontalRange, Range<double> verticalRange)
        {
            Point actual = relativeToActual(relative, horizontalRange, verticalRange);
            string text = "{0:0.";
            double number;

            for (int i = 0; i < SignificantDigits; i++)
            {
                text += "0";
            }
            text += "}";

            number = Math.Round(actual.X, SignificantDigits);

            return String.Format(text, number);
        }       

        public Point actualToRelative(Point actual, Range<double> horizontalRange, Range<double> verticalRange)
        {
            // Maps a data point into 0..1 of each range. With 0..100, X = 25 gives 0.25, or 0.75
            // when the axis is inverted; equal Minimum and Maximum give infinite or NaN results.
            double relativeX = (actual.X - horizontalRange.Minimum) / (horizontalRange.Maximum - horizontalRange.Minimum);
            double relativeY = (actual.Y - verticalRange.Minimum) / (verticalRange.Maximum - verticalRange.Minimum);

            Point rel = new Point(relativeX, relativeY);
            if (IsHorizontalAxisInverted)
            {
                rel = new Point(1 - relativeX, relativeY);
            }

            if (IsVerticalAxisInverted)
            {
                rel = new Point(rel.X, 1 - relativeY);
            }
            
            return rel;
        }
        private Point relativeToActual(Point relative, Range<double> horizontalRange, Range<double> verticalRange)
        {
            // The inversion is undone before scaling, so 0.75 on an inverted 0..100 axis returns
            // to 25.
            if (IsHorizontalAxisInverted)
            {
                relative = new Point(1 - relative.X, relative.Y);
            }

            if (IsVerticalAxisInverted)
            {
                relative = new Point(relative.X, 1 - relative.Y);
            }

            // Uses the absolute span, so this matches actualToRelative only when Maximum is at
            // least Minimum.
            double X = (relative.X * Math.Abs(horizontalRange.Maximum - horizontalRange.Minimum)) + horizontalRange.Minimum;
            double Y = (relative.Y * Math.Abs(verticalRange.Maximum - verticalRange.Minimum)) + verticalRange.Minimum;

            return new Point(X, Y);
        }        

        // This is the call for editing the look of the cursors
        private void SetHoveredCursor(PeakPoint hoverCursor, bool bold)
        {
            // VISUAL UPDATE
            if (bold)
            {
                // MakeBold and UnBold change the PeakPoint's own style properties, which the
                // rebuilt nodes pick up through their DataContext.
                hoverCursor.MakeBold();                
            }
            else
            {
                hoverCursor.UnBold();
            }
            
            // Redo the children
            m_graphPanel.Children.Remove(hoverCursor);
            // Canvas.Left and Bottom stay on the cursor element, so re-adding it keeps its
            // position, and adding it last draws it above the other cursors.
            SetCursorChildren(hoverCursor);
            // Stores the cursor back under its id; the callers that loop over the cursors copy the
            // keys first because of this write.
            m_graphPanel.Children.Add(hoverCursor);

            m_cursors[hoverCursor.UniqueId] = hoverCursor;
        } 

        /// <summary>
        /// Ends a press: a Ctrl click without Shift that did not drag deselects a cursor that was
        /// already selected, or otherwise makes it the Shift anchor. Then the drag state is
        /// cleared.
        /// </summary>
        public void MouseLeftButtonUp()
        {
            // With no selection or no pressed cursor it returns before resetting
            // m_cursorSelectionDragged.
            if (m_selectedCursors.Count == 0 || m_cursorDragged == null) return;
            if (!m_cursorSelectionDragged)
            {
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    if (!Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift))
                    {
                        if (m_cursorSelectionWasContained) DeselectCursor(m_cursorDragged.UniqueId, true, true);
                        else m_cursorSelectionLastNoShift = m_cursorDragged;
                    }
                }
            }
            m_cursorDragged = null;
            m_cursorSelectionDragged = false;
        }
        
        /// <summary>
        /// First marks a drag once the pressed cursor has left its press position, then removes
        /// hover bolding from every bold cursor that is neither selected nor currently hovered.
        /// </summary>
        public void MouseMove()
        {
            if (m_cursorDragged != null)
            {
                Point cursorPoint = new Point(m_cursorDragged.XCoord, m_cursorDragged.LineStartPoint.Y);

                if (!m_cursorSelectionDragged && (m_cursorSelectionStartPoint.X != cursorPoint.X
                    || m_cursorSelectionStartPoint.Y != cursorPoint.Y)) m_cursorSelectionDragged = true;
            }
            
            // The keys are copied because SetHoveredCursor writes m_cursors[key], which would
            // break a live enumeration of the dictionary.
            List<int> keys = new List<int>(m_cursors.Keys);
            
            for (int i = 0; i < keys.Count; i++)
            {
                if (m_cursors[keys[i]].IsBold && !m_selectedCursors.Contains(m_cursors[keys[i]]))
                {
                    if (HoveredCursor == null || HoveredCursor.UniqueId != keys[i])
                    {
                        SetHoveredCursor(m_cursors[keys[i]], false);
                    }
                }
            }
        }

        private void NotifySelectionChanged(List<int> lastSelection, bool isAction)
        {
            // Treated as changed when an earlier id is missing now or the counts differ. [1,2]
            // against [2,1] is no change; [1] against [1,3] is a change.
            List<int> currentSelection = GetSelectedCursors();
                       
            bool changed = !lastSelection.All(currentSelection.Contains) || lastSelection.Count != currentSelection.Count;

            // Nothing is raised without a subscriber or without a real change, so repeated selects
            // of the same cursor stay silent.
            if (SelectionChangedEvent == null || !changed) return;
            SelectionChangedEvent(lastSelection, isAction);
        }

        public List<PeakPoint> DeepCopyCursorList(List<PeakPoint> copy)
        {
            // Copies the references into a new list; the PeakPoint objects themselves are shared.
            // The styling loops walk this copy, so a change to m_selectedCursors during a loop
            // does not change which cursors are visited.
            PeakPoint[] cursorsToCopy = copy.ToArray();

            PeakPoint[] copiedCursors = new PeakPoint[cursorsToCopy.Length];
            Array.Copy(cursorsToCopy, copiedCursors, cursorsToCopy.Length);
            return new List<PeakPoint>(copiedCursors);
        }

        public void SelectAll(bool isAction = true)
        {
            // Selects each unselected cursor with its own notification suppressed, then compares
            // against the starting selection and notifies once.
            List<int> lastSelection = GetSelectedCursors();

            List<int> keys = new List<int>(m_cursors.Keys);
            
            for (int i = 0; i < keys.Count; i++)
            {
                if (!m_selectedCursors.Contains(m_cursors[keys[i]]))
                {
                    SelectCursor(keys[i], false, false);
                }
            }

            NotifySelectionChanged(lastSelection, isAction);
        }

        // Selects the cursor visually and makes it selectable for changing properties
        public void SelectCursor(int uniqueId, bool isAction = true, bool fireSelectionChangedEvent = true)
        {
            // Unknown ids are ignored here, unlike DeselectCursor. Selecting bolds the cursor if
            // it is not bold yet, and UpdatePeak runs even when the cursor was already selected.
            if (!m_cursors.ContainsKey(uniqueId)) return;
            List<int> lastSelection = GetSelectedCursors();

            PeakPoint selectedCursor = m_cursors[uniqueId];
            // Isn't in the list, add it
            if (!m_selectedCursors.Contains(selectedCursor))
            {
                if (!selectedCursor.IsBold) SetHoveredCursor(selectedCursor, true);

                selectedCursor.Selected = true;
                m_selectedCursors.Add(selectedCursor);
            }
            
            UpdatePeak(uniqueId);

            if (fireSelectionChangedEvent) NotifySelectionChanged(lastSelection, isAction);
        }

        // Example of deselect all cursors from chart (button fires this)
        public void DeselectAllCursors(bool isAction = true)
        {
            // Deselects cursor by cursor without notifying, then raises at most one
            // SelectionChangedEvent for the whole change.
            List<int> lastSelection = GetSelectedCursors();

            List<int> keys = new List<int>(m_cursors.Keys);
            
            for (int i = 0; i < keys.Count; i++)
            {
                if (m_selectedCursors.Contains(m_cursors[keys[i]]))
                {
                    DeselectCursor(keys[i], false, false);
                }
            }

            NotifySelectionChanged(lastSelection, isAction);
        }
        public void DeselectCursor(int uniqueId, bool isAction = true, bool fireSelectionChangedEvent = true)
        {
            // The id must exist, since the m_cursors indexer throws for a missing key. Deselecting
            // clears Selected and the bolding, and UpdatePeak runs either way.
            List<int> lastSelection = GetSelectedCursors();

            PeakPoint selectedCursor = m_cursors[uniqueId];
            if (m_selectedCursors.Contains(selectedCursor))
            {
                selectedCursor.Selected = false;
                SetHoveredCursor(selectedCursor, false);
                m_selectedCursors.Remove(selectedCursor);
            }

            UpdatePeak(uniqueId);
            
            if (fireSelectionChangedEvent) NotifySelectionChanged(lastSelection, isAction);
        }

        public void SetSelectedCursors(List<int> uniqueIds, bool isAction = true)
        {
            List<int> lastSelection = GetSelectedCursors();

            // Every known cursor ends selected or deselected according to the list; ids in the
            // list that are not in m_cursors are skipped, and only one notification is raised.
            List<int> keys = new List<int>(m_cursors.Keys);
            
            for (int i = 0; i < keys.Count; i++)
            {
                int key = keys[i];
                if (uniqueIds.Contains(key)) SelectCursor(key, false, false);
                else DeselectCursor(key, false, false);
            }
            NotifySelectionChanged(lastSelection, isAction);
        }

        public void SetCursorPosition(PeakPoint cursor, Point newPos)
        {
            // newPos is in data units and is scaled through the current ranges into XCoord and
            // LineStartPoint, as in LoadNewCursor, before the cursor is redrawn and reported.
            Point relCursor = actualToRelative(new Point(newPos.X, newPos.Y), HorizontalRange, VerticalRange);
            cursor.LabelContent = GetLabelContent(relCursor, HorizontalRange, VerticalRange);
            cursor.XCoord = relCursor.X * m_graphPanel.ActualWidth;
            cursor.LineStartPoint = new Point(0, relCursor.Y * m_graphPanel.ActualHeight - _lineOffsetY);
            cursor.X = newPos.X;
            cursor.Y = newPos.Y;

            // Redraw the cursor
            m_graphPanel.Children.Remove(cursor);
            SetCursorChildren(cursor);
            AddCursorToPanel(cursor);

            UpdatePeak(cursor.UniqueId);
        }

        // Keyboard controlled moving of cursor
        public void MoveCursor(Key key)
        {
            // Moves only the first selected cursor, one pixel per key. Up raises LineStartPoint.Y
            // because it is measured from the bottom of the canvas.
            if (m_selectedCursors.Count == 0) return;
            PeakPoint movedCursor = m_selectedCursors[0];

            // The start point is kept across repeated key presses until the cursor changes or
            // StopMovingCursor has recorded this position as the end point.
            Point lastPoint = new Point(movedCursor.X, movedCursor.Y);
            if (movedCursor != m_lastCursorDragged || lastPoint == m_cursorDraggedEndPoint)
            {
                m_lastCursorDragged = movedCursor;
                m_cursorDraggedStartPoint = lastPoint;
            }
            
            switch(key)
            {
                case Key.Left: movedCursor.XCoord = movedCursor.XCoord - 1; break;
                case Key.Right: movedCursor.XCoord = movedCursor.XCoord + 1; break;
                case Key.Up: movedCursor.LineStartPoint = new Point(0, movedCursor.LineStartPoint.Y + 1); break;
                case Key.Down: movedCursor.LineStartPoint = new Point(0, movedCursor.LineStartPoint.Y - 1); break;
            }
            
           // Inverse of the placement scaling. With XCoord 200 on a panel 800 wide, the relative X
           // is 0.25; the 15-pixel offset is added back to Y before dividing by the height.
           Point relativeCursor = new Point(movedCursor.XCoord/m_graphPanel.ActualWidth, (movedCursor.LineStartPoint.Y + _lineOffsetY)/m_graphPanel.ActualHeight);
           Point actual = relativeToActual(relativeCursor, HorizontalRange, VerticalRange);

            movedCursor.LabelContent = GetLabelContent(relativeCursor, HorizontalRange, VerticalRange);
           movedCursor.Y = actual.Y;
           movedCursor.X = actual.X;

            // Redraw the cursor
            m_graphPanel.Children.Remove(movedCursor);
            SetCursorChildren(movedCursor);
            AddCursorToPanel(movedCursor);
        }

        // Called when user stops moving a cursor (could not stop the mouse up event)
        public void StopMovingCursor()
        {
            // Expects a selected cursor and a subscriber to CursorMovedEvent, since both are used
            // without checks; it reports the whole keyboard move as one step.
            PeakPoint movedCursor = m_selectedCursors[0];
            m_cursorDraggedEndPoint = new Point(movedCursor.X, movedCursor.Y);
            CursorMovedEvent(m_cursorDraggedStartPoint, m_cursorDraggedEndPoint, true);
        }

        /// <summary>
        /// pointOnGraph is relative to the panel. With (0.5, 0.25) on an 800 by 400 panel, temp is
        /// (400, 100) pixels; the ranges passed in are used here instead of the stored ones.
        /// </summary>
        public void DragCursor(Point pointOnGraph, MouseEventArgs e, Range<Double> horizontalRange, Range<Double> verticalRange)
        {
            if (m_cursorDragged == null)
            {
                return;
            }

            PeakPoint DraggedCursor = m_cursorDragged;
            Point temp = new Point(pointOnGraph.X * m_graphPanel.ActualWidth, pointOnGraph.Y * m_graphPanel.ActualHeight);

            Point lastPoint = new Point(DraggedCursor.X, DraggedCursor.Y);
            if (DraggedCursor != m_lastCursorDragged || lastPoint == m_cursorDraggedEndPoint)
            {
                m_lastCursorDragged = DraggedCursor;
                m_cursorDraggedStartPoint = lastPoint;
            }

            // Get where we first clicked on the cursor (used to line up the mouse on the cursor movement)
            if (DraggedCursor.DraggingPoint.X == -1)
            {
                // A DraggingPoint of (-1, -1) is the value StopDraggingCursor resets it to. The
                // first move of a drag then records where inside the cursor it was grabbed, with Y
                // negated because cursor heights count upward; a (0, 0) position skips this move.
                if (DraggedCursor.DraggingPoint.Y == -1)
                {
                    Point updatePoint = e.GetPosition(DraggedCursor);
                    if (new Point(0, 0) == updatePoint) return;

                    updatePoint.Y = updatePoint.Y * -1;
                    DraggedCursor.DraggingPoint = updatePoint;
                }
            }

            // Auto set x axis movement
            if (!xAnchor) DraggedCursor.XCoord = temp.X - DraggedCursor.DraggingPoint.X;
            
            // CursorToTop likewise holds the value StopDraggingCursor resets it to. It is filled
            // with the line height at the first move, and vertical moves are measured from it
            // together with the grab offset.
            if (DraggedCursor.CursorToTop == -111) DraggedCursor.CursorToTop = DraggedCursor.LineStartPoint.Y;

            // Y follows the mouse from the height recorded at the first move, so the cursor does
            // not jump to the grab offset.
            if (!yAnchor) DraggedCursor.LineStartPoint = new Point(0, DraggedCursor.CursorToTop + temp.Y - DraggedCursor.DraggingPoint.Y);


            // Late so that the cursor moves even if we don't have to update
            Point relativeDraggedCursor = new Point(DraggedCursor.XCoord / m_graphPanel.ActualWidth, (DraggedCursor.LineStartPoint.Y + _lineOffsetY) / m_graphPanel.ActualHeight);
            // X, Y and the label text are recomputed on every move so the label follows the drag;
            // UpdatePeak is not called here.
            Point actual = relativeToActual(relativeDraggedCursor, horizontalRange, verticalRange);
            DraggedCursor.X = actual.X;
            DraggedCursor.Y = actual.Y;
            DraggedCursor.LabelContent = GetLabelContent(relativeDraggedCursor, horizontalRange, verticalRange);

            // Redraw the cursor
            m_graphPanel.Children.Remove(DraggedCursor);
            SetCursorChildren(DraggedCursor);
            AddCursorToPanel(DraggedCursor);
        }

        /// <summary>
        /// Records the end point and resets the grab offset and start height so the next drag
        /// captures them again. The move is reported only if MouseMove saw a real drag, and
        /// m_cursorDragged is left for MouseLeftButtonUp to clear.
        /// </summary>
        public void StopDraggingCursor()
        {
            if (m_cursorDragged == null)
            {
                return;
            }

            m_cursorDraggedEndPoint = new Point(m_cursorDragged.X, m_cursorDragged.Y);
            m_cursorDragged.DraggingPoint = new Point(-1, -1);
            m_cursorDragged.CursorToTop = -111;

            if (m_cursorSelectionDragged)
            {
                CursorMovedEvent(m_cursorDraggedStartPoint, m_cursorDraggedEndPoint, true);
            }
        }
        
                

        // Every change to cursors has to call this function for updating graph redrawing work
        public void UpdatePeak(int UniqueId)
        {          
            // Indexing Children requires the cursor to already hold its label and line. With no
            // UpdatePeakPointEvent subscriber, X, Y and CursorSet are left unchanged.
            UnwrapCursor(m_cursors[UniqueId]);  

            if (UpdatePeakPointEvent != null)
            {                                
                // Converts the pixel position back to data units. With XCoord 200, a panel 800
                // wide and range 0..100, X becomes 25.
                Point updatedPoint = relativeToActual(new Point(m_cursors[UniqueId].XCoord / m_graphPanel.ActualWidth, (m_cursors[UniqueId].LineStartPoint.Y + _lineOffsetY) / m_graphPanel.ActualHeight), HorizontalRange, VerticalRange);

                m_cursors[UniqueId].X = updatedPoint.X;
                m_cursors[UniqueId].Y = updatedPoint.Y;
                
                m_cursors[UniqueId].CursorSet = true;
                UpdatePeakPointEvent(this, m_cursors[UniqueId]);
            }

        }

        // Selected label size
        public void SetLabelFontSize(double fontSize)
        {
            // Each styling method below follows the same pattern: change every selected cursor in
            // a copy of the selection, then rebuild it on the panel and report it through
            // UpdatePeak; with nothing selected it does nothing.
            if (m_selectedCursors.Count > 0)
            {
                List<PeakPoint> copiedCursors = DeepCopyCursorList(m_selectedCursors);
                for (int i = 0; i < copiedCursors.Count; i++)
                {
                    PeakPoint movingCursor = copiedCursors[i];
                    movingCursor.LabelFontSize = fontSize;
                    AddCursorToGraph(movingCursor, true);
                }
            }
        }
        // Selected label bold
        public void SetLabelBold(int fontWeight)
        {
            if(m_selectedCursors.Count > 0)
            {
                List<PeakPoint> copiedCursors = DeepCopyCursorList(m_selectedCursors);
                for (int i = 0; i < copiedCursors.Count; i++)
                {
                    PeakPoint movingCursor = copiedCursors[i];
                    // Boldness set values
                    movingCursor.SetBoldness(fontWeight);
                    AddCursorToGraph(movingCursor, true);
                }
            }
        }
        // Selected line thickness
        public void SetLineSize(double size)
        {
            if (m_selectedCursors.Count > 0)
            {
                List<PeakPoint> copiedCursors = DeepCopyCursorList(m_selectedCursors);
                for (int i = 0; i < copiedCursors.Count; i++)
                {
                    PeakPoint movingCursor = copiedCursors[i];
                    movingCursor.SetFixedThickness(size);
                    AddCursorToGraph(movingCursor, true);
                }
            }
        }
        // Selected cursor color
        public void SetCursorColor(System.Windows.Media.Color color)
        {
            if (m_selectedCursors.Count > 0)
            {
                List<PeakPoint> copiedCursors = DeepCopyCursorList(m_selectedCursors);
                for (int i = 0; i < copiedCursors.Count; i++)
                {
                    PeakPoint movingCursor = copiedCursors[i];
                    movingCursor.changeColor(color);
                    AddCursorToGraph(movingCursor, true);
                }
            }
        }

        // Visability of the labels
        public void SetLabelVisibility(bool isVisible)
        {
            if (m_selectedCursors.Count > 0)
            {                
                List<PeakPoint> copiedCursors = DeepCopyCursorList(m_selectedCursors);
                for (int i = 0; i < copiedCursors.Count; i++)
                {
                    PeakPoint movingCursor = copiedCursors[i];
                    if (isVisible == true) movingCursor.LabelVisibility = Visibility.Visible;
                    else movingCursor.LabelVisibility = Visibility.Collapsed;
                    AddCursorToGraph(movingCursor, true);
                }
            }
        }
        // Visability of the lines
        public void SetLineVisibility(bool isVisible)
        {
            if (m_selectedCursors.Count > 0)
            {                
                List<PeakPoint> copiedCursors = DeepCopyCursorList(m_selectedCursors);
                for (int i = 0; i < copiedCursors.Count; i++)
                {
                    PeakPoint movingCursor = copiedCursors[i];
                    if (isVisible) movingCursor.LineVisibility = Visibility.Visible;
                    else movingCursor.LineVisibility = Visibility.Collapsed;
                    AddCursorToGraph(movingCursor, true);
                }
            }
        }
        // Sets all the selected label offsets
        public void SetLabelOffsetAll(double offset)
        {
            if (m_selectedCursors.Count > 0)
            {
                List<PeakPoint> copiedCursors = DeepCopyCursorList(m_selectedCursors);
                for (int i = 0; i < copiedCursors.Count; i++)
                {
                    PeakPoint movingCursor = copiedCursors[i];
                    // The offset is a percentage of label width: 50 gives XLabelShift 0.5, moving
                    // the label centre right by half its width. The children are built twice, once
                    // directly and once in AddCursorToGraph.
                    movingCursor.XLabelShift = (offset/100);
                    SetCursorChildren(movingCursor);
                    AddCursorToGraph(movingCursor, true);
                }
            }
        }
        

        // Ignores dragging in the x/y direction
        public void SetAnchor(string axis, bool set)
        {
            // Only the exact lowercase strings "x" and "y" are recognized; anything else changes
            // nothing.
            if (axis == "x") xAnchor = set;
            if (axis == "y") yAnchor = set;
        }


        // gets the list of all currently selected cursors
        public List<int> GetSelectedCursors()
        {
            // Ids in the list's current order, which is selection order unless
            // GetLastVisualSelectedCursor has sorted it.
            return m_selectedCursors.ConvertAll(x => x.UniqueId);
        }

        public List<int> GetAllCursors()
        {
            return new List<int>(m_cursors.Keys);
        }

        public PeakPoint GetLastVisualSelectedCursor()
        {
            // Sorts m_selectedCursors itself by ascending XCoord, which also changes which cursor
            // MoveCursor treats as first; an empty selection throws when indexing.
            m_selectedCursors.Sort(delegate (PeakPoint a, PeakPoint b)
            {
                if (a.XCoord > b.XCoord) return 1;
                else if (a.XCoord < b.XCoord) return -1;
                else return 0;
            });

            return(m_selectedCursors[m_selectedCursors.Count - 1]);
        }
       
        public PeakPoint GetLastSelectedCursor()
        {
            return m_cursorSelectionLast;
        }

        public void SetLastSelectedCursor(PeakPoint cursor, bool noShift = true)
        {
            // noShift also moves the Shift range anchor; pass false to record only the latest
            // clicked end.
            m_cursorSelectionLast = cursor;
            if (noShift) m_cursorSelectionLastNoShift = cursor;
        }

        public PeakPoint GetLastSelectedCursorNoShift()
        {
            return m_cursorSelectionLastNoShift;
        }

        public PeakPoint GetFirstSelectedCursor()
        {
            return m_cursorSelectionFirst;
        }

        public void ClearPanel()
        {
            // Removes only the visuals; the cursor dictionary and selection stay until
            // ClearCursors, which in turn leaves the panel untouched.
            m_graphPanel.Children.Clear();
        }

        public void ClearCursors()
        {
            m_cursors.Clear();            
            m_selectedCursors.Clear();
        }        
        
        #region events
        private void visual_MouseLeftButtonDown(UserControl sender)
        {
            // The node's Parent is the PeakPoint holding it. A press with nothing selected selects
            // this cursor and sets every anchor; Shift with an anchor selects a range; Ctrl adds
            // the cursor; a plain press makes it the only selection.
            m_cursorDragged = (PeakPoint)sender.Parent;

            if (m_cursorDragged == null) return;

            m_cursorSelectionStartPoint = new Point(m_cursorDragged.XCoord, m_cursorDragged.LineStartPoint.Y);
            m_cursorSelectionWasContained = m_selectedCursors.Contains(m_cursorDragged);
            
            if (m_selectedCursors.Count == 0)
            {
                SelectCursor(m_cursorDragged.UniqueId);

                //select the last clicked cursor when shift is pressed in the next step
                m_cursorSelectionLastNoShift = m_cursorDragged;
                m_cursorSelectionFirst = m_cursorDragged;
                m_cursorSelectionLast = m_cursorDragged;

                // Blocks hover bolding in visual_MouseEnter until the mouse leaves the node.
                m_deselected = true;
            }
            else
            {
                bool rangeSelected = false;

                if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                {
                    if (m_cursorSelectionLastNoShift != null)
                    {
                        rangeSelected = true;

                        m_cursorSelectionLast = m_cursorDragged;
                        PeakPoint lastCursor = m_cursorSelectionLastNoShift;
                        double xCoordLast = lastCursor.XCoord;
                        double xCoordActual = m_cursorDragged.XCoord;

                        List<PeakPoint> cursors = new List<PeakPoint>(m_cursors.Values);

                        // Cursors are sorted from largest to smallest XCoord, and each loop below
                        // walks them from one end of the range toward the other.
                        cursors.Sort(delegate (PeakPoint a, PeakPoint b)
                        {
                            if (a.XCoord < b.XCoord) return 1;
                            else if (a.XCoord > b.XCoord) return -1;
                            else return 0;
                        });

                        // Every cursor whose XCoord lies between the anchor and the clicked
                        // cursor, ends included, is selected and all others are deselected. Each
                        // call raises its own selection notification; Shift on the anchor itself
                        // changes nothing.
                        if (lastCursor.UniqueId != m_cursorDragged.UniqueId)
                        {
                            if (xCoordLast > xCoordActual)
                            {
                                for (int i = 0; i < cursors.Count; i++)
                                {
                                    if (cursors[i].XCoord >= xCoordActual && cursors[i].XCoord <= xCoordLast)
                                    {
                                        SelectCursor(cursors[i].UniqueId); 
                                    }
                                    else DeselectCursor(cursors[i].UniqueId);
                                }
                            }
                            else
                            {
                                for (int i = cursors.Count-1; i >= 0; i--)
                                {
                                    if (cursors[i].XCoord >= xCoordLast && cursors[i].XCoord <= xCoordActual)
                                    {
                                        SelectCursor(cursors[i].UniqueId);
                                    }
                                    else DeselectCursor(cursors[i].UniqueId);
                                }
                            }
                        }
                    }
                }

                if (!rangeSelected)
                {
                    // Ctrl only adds here; removing an already selected cursor waits for
                    // MouseLeftButtonUp, so a Ctrl drag of a selection keeps it selected.
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        // ctrl is down
                        if (!m_cursorSelectionWasContained)
                        {
                            SelectCursor(m_cursorDragged.UniqueId);

                            //select the last clicked cursor when shift is pressed in the next step
                            m_cursorSelectionLastNoShift = m_cursorDragged;
                            m_cursorSelectionLast = m_cursorDragged;
                        }
                    }
                    else if (!Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift))
                    {
                        // A plain press replaces the whole selection with this cursor and restarts
                        // all anchors from it.
                        SetSelectedCursors(new List<int> { m_cursorDragged.UniqueId });

                        //select the last clicked cursor when shift is pressed in the next step
                        m_cursorSelectionLastNoShift = m_cursorDragged;
                        m_cursorSelectionFirst = m_cursorDragged;
                        m_cursorSelectionLast = m_cursorDragged;
                    }
                }
            }
            
            if (MouseDraggingCursorPlot != null) MouseDraggingCursorPlot(this);            
        }

        private void visual_MouseEnter(UserControl sender)
        {            
            // Bolds on entry only once, and not right after a press or a move between nodes.
            HoveredCursor = (PeakPoint)sender.Parent;            
            if (m_deselected == false && m_cursorUpdated == false)
            {                
                SetHoveredCursor(HoveredCursor, true);
                m_cursorUpdated = true;
            }
        }

        private void visual_MouseLeave(UserControl sender)
        {
            // A cursor that is not selected loses its hover bolding; selected cursors stay bold.
            HoveredCursor = (PeakPoint)sender.Parent;
            // not hovering over a line and not selected, default the 'font'
            if (HoveredCursor != null)
            {
                if (m_cursors.ContainsKey(HoveredCursor.UniqueId) && !HoveredCursor.Selected)
                {
                    SetHoveredCursor(HoveredCursor, false);
                }
            }

            m_cursorUpdated = false;
            HoveredCursor = null;
            m_deselected = false;

            DependencyObject parent;
            // Walks up the visual tree from the element under the mouse. If it is already inside a
            // LabelNode or GraphNode, the next enter event will not bold; only these exact types
            // match, not subclasses.
            parent = Mouse.DirectlyOver as DependencyObject;
            while (parent != null)
            {
                Type type = parent.GetType();
                if (type == typeof(LabelNode) || type == typeof(GraphNode))
                {
                    // Set m_deselected to true and break the loop
                    m_deselected = true;
                    break;
                }
                parent = VisualTreeHelper.GetParent(parent);
            }
        }
        #endregion
    }
}
