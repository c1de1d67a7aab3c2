/*
 * Declares the callback signatures that the plot code raises for zoom, pan, ruler, selection,
 * marker and scanbox events, and the cursor-tool enumeration. Handlers take raw floats, PlotVertex
 * points, pixel Points, indices or plot objects, so each subscriber must match the exact signature
 * of the event it attaches to.
 */
using System.Collections.Generic;

using Lorvovia.Metric;

namespace Lorvovia.Plot
{
    /// <summary>
    /// Receives four edges as floats, in left, top, right, bottom order.
    /// </summary>
    public delegate void ZoomedHandler(float left, float top, float right, float bottom);
    public delegate void CreateRulerHandler();
    public delegate void RemoveRulerHandler(int index);
    /// <summary>
    /// Takes System.Drawing pixel points, unlike the selection handlers below, which take
    /// PlotVertex values.
    /// </summary>
    public delegate void DrawRulerHandler(System.Drawing.Point startPoint, System.Drawing.Point endPoint);
    public delegate void NormalizeCheckedHandler(bool isChecked);
    public delegate void AddedTargetHandler(PlotObjectTarget target);
    public delegate void PointingToHandler(PlotVertex location);
    public delegate void UpdateRegistry();

    public delegate void AreaSelectedHandler(PlotVertex topLeft, PlotVertex bottomRight);
    public delegate void VertexSelectedHandler(int i);
    public delegate void VerticesDeselectedHandler();
    public delegate void VerticesSelectedHandler(int[] iVertices);
    public delegate void LineSelectedHandler(PlotVertex pt1, PlotVertex pt2);
    public delegate void PlotObjectSelectedHandler(PlotObject obj);
    public delegate void PlotObjectDeselectedHandler(PlotObject obj);

    public delegate void MarkerClickedHandler(PlotterMarker marker);
    public delegate void PannedToHandler(float x, float y);
    public delegate void DrawScanboxHandler(PlotVertex startPoint, PlotVertex endPoint);     //draw scanbox between start and end points
    public delegate void LocationClickedHandler(float x, float y, float z);
    public delegate void BoxListHandler(List<PlotObjectBox> boxes);

    /// <summary>
    /// Each tool has one numeric value from 0 to 13, and the names after the upper-case block are
    /// aliases that share those values.
    /// </summary>
    public enum PlotCursorType {
        NONE = 0,
        SELECT = 1,
        SELECTLINE = 2,
        SELECTRECT = 3,
        ZOOM = 4,
        PAN = 5,
        ROTATE = 6,
        LOCATE = 7,
        RULER = 8,
        POINTER = 9,
        ADDTARGET = 10,
        SNOMCURSOR = 11,
        SCANBOX = 12,
        ZoomPan = 13,

        // The spellings Lorvovia.Plot, Lorvovia.Plot2D (PlotImageMap2D), AnalysisStudio and Lorvovia.PlugIns.Analysis2D use, one value per tool
        None = NONE, Default = NONE,
        /// <summary>
        /// Aliases are equal constants, so a switch can hold only one case label per value, and
        /// Enum.ToString on an aliased value may return any of its names; compare values rather
        /// than strings.
        /// </summary>
        Pointer = POINTER, Target = POINTER, TARGET = POINTER, Selector = POINTER, CrossHair = POINTER, Crosshair = POINTER,
        Select = SELECT, Arrow = SELECT,
        Line = SELECTLINE,
        BoxSelect = SELECTRECT, Rectangle = SELECTRECT, RECTANGLE = SELECTRECT, AddTargetArea = SELECTRECT,
        Zoom = ZOOM, ZoomIn = ZOOM, ZoomArea = ZOOM, Magnifying = ZOOM, BlockZoomCursor = ZOOM, Mag_Pan = ZoomPan,
        Pan = PAN, Hand = PAN, GrabHorPan = PAN, Move = PAN,
        Rotate = ROTATE,
        Location = LOCATE, Locate = LOCATE, LocationCursor = LOCATE, Navigate = LOCATE, Cross = LOCATE,
        Ruler = RULER,
        AddMarker = ADDTARGET, AddTarget = ADDTARGET, Marker = ADDTARGET,
        SNOM = SNOMCURSOR, Reference = SNOMCURSOR, SnomReferenceMoveDrag = SNOMCURSOR, Yellow_Cross = SNOMCURSOR,
        ScanBox = SCANBOX, Scanbox = SCANBOX, Rubber_Band = SCANBOX
    }
}
