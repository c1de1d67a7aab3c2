// Stand-in for the event arguments and handlers of NI Measurement Studio UI (NationalInstruments.UI).
using System;
using System.ComponentModel;
using System.Drawing;

namespace NationalInstruments.UI
{
    public class ActionEventArgs : EventArgs
    {
        public static new readonly ActionEventArgs Empty = new ActionEventArgs();
    }

    public delegate void ActionEventHandler(object sender, ActionEventArgs e);

    public class BeforeMoveXYCursorEventArgs : CancelEventArgs
    {
        public BeforeMoveXYCursorEventArgs(XYCursor cursor) { Cursor = cursor; }

        public XYCursor Cursor { get; private set; }
    }

    public delegate void BeforeMoveXYCursorEventHandler(object sender, BeforeMoveXYCursorEventArgs e);

    public class AfterMoveXYCursorEventArgs : EventArgs
    {
        public AfterMoveXYCursorEventArgs(XYCursor cursor, double xPosition, double yPosition) { Cursor = cursor; XPosition = xPosition; YPosition = yPosition; }

        public XYCursor Cursor { get; private set; }

        public double XPosition { get; private set; }

        public double YPosition { get; private set; }
    }

    public delegate void AfterMoveXYCursorEventHandler(object sender, AfterMoveXYCursorEventArgs e);

    public class AfterDrawXYCursorEventArgs : EventArgs
    {
        public AfterDrawXYCursorEventArgs(Graphics graphics, Rectangle bounds, Rectangle pointBounds) { Graphics = graphics; Bounds = bounds; PointBounds = pointBounds; }

        public Graphics Graphics { get; private set; }

        /// <summary> The plot area. </summary>
        public Rectangle Bounds { get; private set; }

        /// <summary> The box around the cursor's point. </summary>
        public Rectangle PointBounds { get; private set; }
    }

    public class BeforeDrawXYCursorEventArgs : AfterDrawXYCursorEventArgs
    {
        public BeforeDrawXYCursorEventArgs(Graphics graphics, Rectangle bounds, Rectangle pointBounds) : base(graphics, bounds, pointBounds) { }

        public bool Cancel { get; set; }
    }

    public class XYPlotDataChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The plot argument is dropped in this stub, so handlers cannot tell which plot changed;
        /// NI's class keeps it and hands it out through a Plot property.
        /// </summary>
        public XYPlotDataChangedEventArgs(XYPlot plot) { }
    }

    public delegate void XYPlotDataChangedEventHandler(object sender, XYPlotDataChangedEventArgs e);

    public class XAxisEventArgs : EventArgs
    {
        /// <summary>
        /// The axis argument is dropped here and in YAxisEventArgs below, unlike NI's classes,
        /// which give handlers the axis the event is about.
        /// </summary>
        public XAxisEventArgs(XAxis axis) { }
    }

    public delegate void XAxisEventHandler(object sender, XAxisEventArgs e);

    public class YAxisEventArgs : EventArgs
    {
        public YAxisEventArgs(YAxis axis) { }
    }

    public delegate void YAxisEventHandler(object sender, YAxisEventArgs e);

    /// <summary> What Draw needs to paint a control into another surface. </summary>
    public class ComponentDrawArgs
    {
        public ComponentDrawArgs(Graphics graphics, Rectangle bounds) { Graphics = graphics; Bounds = bounds; }

        public Graphics Graphics { get; private set; }

        public Rectangle Bounds { get; private set; }
    }
}
