using System;
using System.Collections.Generic;
using System.Windows;
using Lorvovia.Data;

namespace Lorvovia.PlotWPF
{
    /// <summary>The plotted area after a zoom or pan</summary>
    public class ZoomAreaChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The X and Y extents shown once the zoom or pan has been applied.
        /// </summary>
        public RangeD XRange { get; set; }
        public RangeD YRange { get; set; }
    }

    /// <summary>A location marked on the plot (plot coordinates)</summary>
    public class LocationMarkedEventArgs : EventArgs
    {
        public Point Location { get; set; }
    }

    /// <summary>A location to annotate (plot coordinates)</summary>
    public class AnnotateEventArgs : EventArgs
    {
        public Point Location { get; set; }
    }

    /// <summary>The two ends of a ruler measurement, Left having the smaller X</summary>
    public class RulerEventArgs : EventArgs
    {
        /// <summary>
        /// Because Left holds the smaller X, a handler can take Right.X - Left.X as a non-negative
        /// width. For example, ends at X = 5 and X = 2 give Left.X = 2 and a width of 3.
        /// </summary>
        public Point Left { get; set; }
        public Point Right { get; set; }
    }

    /// <summary>The tools the user deleted at once</summary>
    public class BatchDeleteEventArgs : EventArgs
    {
        public List<Tool> Tools { get; set; }
    }

    /// <summary>A tool added to or removed from the plot</summary>
    public class ToolEventArgs : EventArgs
    {
        public Tool Tool { get; set; }
    }

    /// <summary>A click on the plot: the tool selected before and after, the mouse in plot and control coordinates</summary>
    public class CanvasClickedEventArgs : EventArgs
    {
        public Tool CurrentSelection { get; set; }
        public Tool PreviousSelection { get; set; }
        /// <summary>
        /// This is in plot coordinates, like LocationMarkedEventArgs.Location. ControlMouse holds
        /// the same mouse position in the control's own coordinates.
        /// </summary>
        public Point MetricMouse { get; set; }
        public Point ControlMouse { get; set; }
    }

    /// <summary>The plot's interaction mode changed</summary>
    public class InteractionModeEventArgs : EventArgs
    {
        public InteractionMode OldMode { get; set; }
        public InteractionMode NewMode { get; set; }
    }
}

namespace Lorvovia.EventArguments
{
    /// <summary>A data tree item selected, unselected or (un)checked</summary>
    public class EventArgsDataTreeItem : EventArgs
    {
        /// <summary>
        /// One argument type serves selection and check changes alike, so the event raised tells
        /// which change happened.
        /// </summary>
        public Lorvovia.PlotWPF.TreeView.IDataTreeViewItem Item { get; set; }
    }

    /// <summary>The check box of a data group item changed</summary>
    public class EventArgsDataTreeItemCtrl : EventArgs
    {
        public bool IsChecked { get; set; }
    }
}
