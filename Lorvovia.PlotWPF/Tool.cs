using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Lorvovia.Data;

namespace Lorvovia.PlotWPF
{
    /// <summary>
    /// Base class for tools (interactive objects rendered on a plot)
    /// </summary>
    public abstract class Tool
    {
        /// <summary>
        /// Invoked when the tool is clicked on
        /// </summary>
        /// <param name="tool">The tool that was clicked</param>
        /// <param name="metricLoc">The metric location where the click occured</param>
        public delegate void ClickedHandler(Tool tool, Point metricLoc);

        /// <summary>
        /// Invoked when the tool's data changes
        /// </summary>
        /// <param name="tool">The tool that was changed</param>
        public delegate void LocationChangedHandler(Tool tool);

        /// <summary>
        /// Ivoked when the tool is selected / deselected
        /// </summary>
        /// <param name="tool"></param>
        /// <param name="selected"></param>
        public delegate void SelectedChangedHandler(Tool tool, bool selected);

        /// <summary>
        /// The location on the plot where the mouse was last located
        /// </summary>
        protected Point m_metricMousePrev;
        /// <summary>
        /// Tool is currently updating data
        /// </summary>
        protected bool m_updating;
        /// <summary>
        /// Tool requires re-render
        /// </summary>
        protected bool m_invalidated;
        /// <summary>
        /// Tool is currently selected
        /// </summary>
        protected bool m_selected;
        /// <summary>
        /// Tool supports multi-select in data marking
        /// </summary>
        protected bool m_markModeSelectable;
        /// <summary>
        /// X axis the tool is tied to (if any)
        /// </summary>
        protected IAxis m_axisX;
        /// <summary>
        /// Y axis the tool is tied to (if any)
        /// </summary>
        protected IAxis m_axisY;
        /// <summary>
        /// Tool is visible
        /// </summary>
        protected bool m_bVisible = true;

        /// <summary>
        /// Does the tool need to capture the mouse messages?
        /// </summary>
        public abstract bool Captured { get; }
        /// <summary>
        /// The cursor to use when the mouse is over this tool
        /// </summary>
        public abstract Cursor InteractionCursor { get; }
        
        /// <summary>
        /// Render the tool to the preview area
        /// Called by the framework
        /// </summary>
        /// <param name="drawingContext">The drawing context</param>
        /// <param name="translator">The coordinate translator for the the plot</param>
        public abstract void Render(DrawingContext drawingContext, CoordinatesTranslator translator);
        
        /// <summary>
        /// Create a duplicate of this tool
        /// </summary>
        /// <returns>A copy of the tool</returns>
        public abstract Tool Duplicate();
        
        /// <summary>
        /// Perform a hit test to determine if the mouse cursor is over the tool
        /// </summary>
        /// <param name="metricLoc">The location on the plot of the mouse</param>
        /// <param name="translator">The coordinate translator for the plot</param>
        /// <returns>True if the mouse is over the model</returns>
        public abstract bool HitTest(Point metricLoc, CoordinatesTranslator translator);

        /// <summary>
        /// The x axis this tool is tied to (if any)
        /// </summary>
        public IAxis AxisX { get => m_axisX; set => m_axisX = value; }

        /// <summary>
        /// The y axis this tool is tied to (if any)
        /// </summary>
        public IAxis AxisY { get => m_axisY; set => m_axisY = value; }

        /// <summary>
        /// Determines whether the tool is visible
        /// </summary>
        public virtual bool Visible
        {
            // Setting the value always invalidates, even when it is unchanged.
            get => m_bVisible;
            set
            {
                m_bVisible = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Is the tool currently selected?
        /// </summary>
        public virtual bool Selected
        {
            get => m_selected;
            set
            {
                // The old value is kept so the event fires only on a real change, and the field is
                // stored before firing so handlers reading Selected see the new state.
                var selected = m_selected;
                m_selected = value;
                if (selected != value)
                {
                    FireSelectedChanged();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Is the tool selectable when marking zones?
        /// </summary>
        public virtual bool MarkModeSelectable
        {
            get => m_markModeSelectable;
            set => m_markModeSelectable = value;
        }

        #region Public Methods

        /// <summary>
        /// Called when the Tool is deleted and should discard itself
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Called when the tool should render to a bitmap for printing
        /// </summary>
        /// <param name="drawingContext">The drawing context</param>
        /// <param name="translator">The coordinate translator</param>
        public virtual void RenderToBitmap(DrawingContext drawingContext, CoordinatesTranslator translator)
        {
            // By default printing draws exactly what the on-screen render draws; override only
            // when the bitmap output must differ.
            Render(drawingContext, translator);
        }

        /// <summary>
        /// Determins whether the tool is within a multiselect rectangle
        /// E.g. when the user clicks on empty space in mark mode and drags a region to select tools in
        /// </summary>
        /// <param name="multiselectRect">The rect specified by the user (in pixels)</param>
        /// <param name="translator">The coordinate translator for the plot</param>
        /// <returns>True if the tool is within the specified rect</returns>
        public virtual bool MultiselectHitTest(Rect multiselectRect, CoordinatesTranslator translator)
        {
            // By default a tool is never picked by a drag-rectangle selection; tools that support
            // it must override this.
            return false;
        }

        /// <summary>
        /// Deselect the tool
        /// </summary>
        public virtual void Deselect()
        {
            // This writes the field directly, so SelectedChanged is not raised here, unlike
            // setting Selected to false.
            m_selected = false;
            Invalidate();
        }

        /// <summary>
        /// Called when an update operation has begun
        /// Typically a client will set all data, then call EdndUpdate()
        /// </summary>
        public virtual void BeginUpdate()
        {
            // This is a single flag, not a counter: nested BeginUpdate/EndUpdate pairs end the
            // update at the first EndUpdate.
            m_updating = true;
        }

        /// <summary>
        /// Called when an update operation has finished. If an invalidate operation had occured during the update
        /// sequence, the tool will automatically re-render
        /// </summary>
        public virtual void EndUpdate()
        {
            // The flag is cleared before calling Invalidate below, otherwise Invalidate would
            // still see an update in progress and raise nothing.
            m_updating = false;

            if (m_invalidated)
                Invalidate();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Calculate the distance from a to b
        /// </summary>
        /// <param name="a">The first postion</param>
        /// <param name="b">The second position</param>
        /// <returns>The distance between a and b</returns>
        protected virtual double Distance(Point a, Point b) 
        {  
            // This is the Euclidean distance, e.g. (0,0) to (3,4) gives sqrt(9 + 16) = 5.
            var x = Math.Abs(a.X - b.X);
            var y = Math.Abs(a.Y - b.Y);

            return Math.Sqrt(x * x + y * y);
        }

        #endregion

        #region Message Interception

        /// <summary>
        /// Called when a mouse left button click message occurs
        /// Note that for this message to fire successfully CaptureMouse() MUST be called, otherwise mouse events will be eaten by the manipulation framework
        /// </summary>
        /// <param name="metricLoc">The current mouse location (in plot coordinates)</param>
        /// <param name="translator">The coordinate translator for the plot</param>
        public virtual void MouseLeftButtonDown(Point metricLoc, CoordinatesTranslator translator)
        {
        }

        /// <summary>
        /// Called when a mouse move message occurs
        /// See comments above in MouseLeft button regarding Capture
        /// </summary>
        /// <param name="metricLoc">The current mouse location (in plot coordinates)</param>
        /// <param name="translator">The coordinate translator for the plot</param>
        public virtual void MouseMove(Point metricLoc, CoordinatesTranslator translator)
        {
        }

        /// <summary>
        /// Called when a mouse left button up message occurs
        /// See comments above in MouseLeft button regardig capture
        /// </summary>
        /// <param name="metricLoc">The current mouse location (in plot coordinates)</param>
        /// <param name="translator">The coordinate translator for the plot</param>
        public virtual void MouseLeftButtonUp(Point metricLoc, CoordinatesTranslator translator)
        {
        }

        /// <summary>
        /// Called when a right mouse down event occurs
        /// </summary>
        /// <param name="metricLoc">The current mouse location (in plot coordinates)</param>
        /// <param name="translator">The coordinate translator for the plot</param>
        public virtual void MouseRightButtonDown(Point metricLoc, CoordinatesTranslator translator)
        {
        }

        /// <summary>
        /// Called when a right mouse up event occurs
        /// </summary>
        /// <param name="metricLoc">The current mouse location (in plot coordinates)</param>
        /// <param name="translator">The coordinate translator for the plot</param>
        public virtual void MouseRightButtonUp(Point metricLoc, CoordinatesTranslator translator)
        {
        }
        
        #endregion

        #region Events

        /// <summary>
        /// Invokded when the tool wants to re-render
        /// </summary>
        public event EventHandler Invalidated;
        /// <summary>
        /// Tool wants to re-render
        /// </summary>
        public virtual void Invalidate()
        {
            // The flag is set even while updating so that EndUpdate knows a re-render was
            // requested and can raise it then.
            m_invalidated = true;

            // While an update is in progress the event is held back; with no subscribers nothing
            // is raised.
            if (!m_updating && Invalidated != null)
                Invalidated(this, new EventArgs());
        }

        /// <summary>
        /// Invoked when the user clocks on the tool
        /// </summary>
        public event ClickedHandler Clicked;
        /// <summary>
        /// Call invoked when tool is clicked
        /// </summary>
        /// <param name="tool">The tool that was clicked</param>
        /// <param name="metricLoc">The location where the click occured</param>
        protected virtual void FireClicked(Tool tool, Point metricLoc)
        {
            Clicked?.Invoke(tool, metricLoc);
        }

        /// <summary>
        /// Invoked when the to lis right clicked
        /// </summary>
        public event ClickedHandler RightClicked;
        /// <summary>
        /// Called when the tool was right clicked
        /// </summary>
        /// <param name="tool">The tool that was clicked</param>
        /// <param name="metricLoc">The location where the click occured</param>
        protected virtual void FireRightClicked(Tool tool, Point metricLoc)
        {
            RightClicked?.Invoke(tool, metricLoc);
        }

        /// <summary>
        /// Invoked when the tools data is modified through user interaction
        /// </summary>
        public event LocationChangedHandler LocationChanged;
        /// <summary>
        /// Called when the tool data changes (e.g. the user modifies a tool easing)
        /// </summary>
        /// <param name="tool">The tool that was changed</param>
        protected virtual void FireLocationChanged(Tool tool)
        {
            LocationChanged?.Invoke(tool);
        }

        /// <summary>
        /// Invoked when the tool is selected / deselected
        /// </summary>
        public event SelectedChangedHandler SelectedChanged;
        /// <summary>
        ///  Called when the tool is selected / deselected
        /// </summary>
        protected virtual void FireSelectedChanged()
        {
            // The current selection state is passed, so this must be called after m_selected has
            // been assigned.
            SelectedChanged?.Invoke(this, m_selected);
        }

        #endregion
    }
}
