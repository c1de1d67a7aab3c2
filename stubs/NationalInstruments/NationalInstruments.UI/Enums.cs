// Stand-in for the enumerations of NI Measurement Studio UI (NationalInstruments.UI) that the project names.
// Where copies of the project's files spell one value several ways, the extra spellings are aliases.
namespace NationalInstruments.UI
{
    public enum AxisMode { Fixed, AutoScaleLoose, AutoScaleExact, AutoScaleExpandOnly, StripChart }

    public enum IntensityAxisMode { Fixed, AutoScaleLoose, AutoScaleExact }

    public enum ColorScaleMode { Fixed, AutoScaleLoose, AutoScaleExact }

    public enum Border { None, Solid, Raised, Sunken, Etched }

    public enum CaptionPosition { Left, Right, Top, Bottom }

    public enum ColorPrecedence { UserDefinedColor, GraphDefault, UserColor = UserDefinedColor }

    public enum CursorCrosshairMode
    {
        None, NearestItem, FullLength, Segment, Always = FullLength, Hidden = None, Hide = None, Locked = FullLength,
    }

    public enum CursorSnapMode
    {
        Floating, SnapToPoint, SnapToData, SnapToDataAndAnnotations, NearestPoint = SnapToPoint, ToPlot = SnapToPoint,
    }

    public enum GraphDefaultInteractionMode
    {
        None, ZoomXY, ZoomX, ZoomY, PanXY, PanX, PanY, PointSelection, PointEditing, DragCursor,
        ZoomAndPan = ZoomXY, RectangleZoom = ZoomXY, ZoomRectangle = ZoomXY, ZoomRectangleModeXY = ZoomXY, ZoomFree = ZoomXY,
        ZoomPlotArea = ZoomXY, Pan = PanXY, XYPan = PanXY, PanXAxis = PanX, PointEdit = PointEditing, Pointer = None,
        DataCursorModeX = DragCursor,
    }

    public enum XYCursorLabelDisplay
    {
        None, ShowY, ShowX, ShowXY, CoordinatesWithSubpointPrecision,
        Both = ShowXY, ValuesOnly = ShowXY, XAndYValues = ShowXY, XOnly = ShowX, XYPosition = ShowXY,
    }

    public enum LedStyle { Round, Square, Round3D, Square3D }

    public enum SwitchStyle { VerticalToggle, HorizontalToggle, VerticalToggle3D, HorizontalToggle3D, VerticalSlide, HorizontalSlide, PushButton }

    public enum FormatStringMode { Generic, Numeric, Engineering, Scientific }

    public enum PointAlignment { Center, Left, Right }
}
