using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lorvovia.Data;

namespace Lorvovia.PlotWPF
{
    public interface IPlotter
    {
        event EventHandler<ToolEventArgs> ToolAdded;
        event EventHandler<ToolEventArgs> ToolRemoved;
        event EventHandler<ZoomAreaChangedEventArgs> ZoomAreaChanged;

        bool Visible { get; set; }

        // The ticks on the x and y axis can be fractional
        bool AllowFractionalAxisIntervals { get; set; }

        // The left and right coordinates of the graph in the control (The values X takes on).
        RangeD RangeXAxis { get; set; }

        // The top and bottom coordinates of the graph in the control (The values Y takes on).
        RangeD RangeYAxis { get; set; }

        // Labels associated with each axis.
        string LabelAxisX { get; set; }
        string UnitsAxisX { get; set; }

        string LabelAxisY { get; set; }
        string UnitsAxisY { get; set; }

        // Exposes a bool representing whether the control will show the axis labels or not
        bool IsAxisLabelVisible { get; set; }

        // Axis Brush, Defaults to black.
        SolidColorBrush AxisBrush { get; set; }

        // Actual canvas that visually represents the graph.
        PlotterCanvas Canvas { get; }

        // Represents the type of mouse events being handled.
        InteractionMode InteractionMode { get; set; }

        /// <summary>
        /// Defaults to aspect insensitive.
        /// Specifies how the aspect of the plot will be defined.
        /// </summary>
        PlotterCanvas.AspectMode Aspect { get; set; }

        double AspectRatio { get; }


        bool IsZoomEnabled { get; set; }


        /// <summary>
        /// True if the mouse interactions are handled and rendering will occur, false otherwise.
        /// </summary>
        bool IsEnabled { get; set; }

        RangeD RangeDisplayXAxis { get; set; }

        RangeD RangeDisplayYAxis { get; set; }

        bool LockDisplayXRange { get; set; }

        bool LockDisplayYRange { get; set; }

        Point Center { get; }

        Point CenterUnscaled { get; }
        /// <summary>
        /// Returned as a mutable List&lt;Tool&gt;; AddPlotTool and RemovePlotTool are the members
        /// declared alongside the tool events.
        /// </summary>
        List<Tool> PlotTools { get; }

        bool IsGridVisible { get; set; }

        /// <summary>
        /// x is number of ticks on grid's x axis
        /// y is number of ticks on grid's y axis
        /// </summary>
        Point GridIntervals { get; set; }

        SolidColorBrush GridBrush { get; set; }

        double ActualWidth { get; }

        double ActualHeight { get; }

        /// <summary>
        /// Declared directly rather than through IDisposable, so a using statement cannot take an
        /// IPlotter.
        /// </summary>
        void Dispose();

        RenderTargetBitmap RenderPlotToBitmap();

        RenderTargetBitmap RenderPlotToBitmap(int width, int height);

        /// <summary>
        /// These overloads take a bitmap supplied by the caller; the bitmapRect form also takes a
        /// target rectangle.
        /// </summary>
        RenderTargetBitmap RenderPlotToBitmap(RenderTargetBitmap renderTargetBmp);

        RenderTargetBitmap RenderPlotToBitmap(RenderTargetBitmap renderTargetBmp, Rect bmpRect);

        /// <summary>
        /// Takes an already open stream despite the parameter name, not a path.
        /// </summary>
        void ExportPlotLinesToCSV(Stream fileName);

        void ExportPlotLinesToCSV(Stream fileName, string[] orderedPlotLineLabels);

        void ExportPlotLinesToTSV(Stream fileName);

        void ExportPlotLinesToTSV(Stream fileName, string[] orderedPlotLineLabels);

        string[,] ExportPlotLinesTo2DStringArray();

        string[,] ExportPlotLinesTo2DStringArray(string[] orderedPlotLineLabels);

        void AddPlotTool(Tool plotTool);

        void RemovePlotTool(Tool plotTool);

        void RemoveToolsOfType(Type type);
        List<Tool> GetToolsOfType(Type type);

        /// <summary>
        /// The generic forms take the type as a type argument instead of a Type value.
        /// </summary>
        void RemoveTools<T>() where T : Tool;
        /// <summary>
        /// Returns List&lt;Tool&gt;, not List&lt;T&gt;, so callers still cast each element to T.
        /// </summary>
        List<Tool> GetTools<T>() where T : Tool;

        void RemoveAllPlotTools();

        void UpdatePlot();
        void ResetZoomPan();

        /// <summary>
        /// Sets both axes in one call, which separate RangeXAxis and RangeYAxis assignments do not.
        /// </summary>
        void SetZoomArea(RangeD xRange, RangeD yRange);
    }
}
