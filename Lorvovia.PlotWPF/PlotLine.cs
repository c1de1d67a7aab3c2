/*
 * Draws a one-dimensional data set as a polyline. Point i sits at X = LowerBound + i * StepSize
 * with Y from get_Double(i), and both are converted to pixels by the translator. Hit testing snaps
 * the mouse X to the nearest index and measures the distance in pixels. The pen is frozen, so any
 * brush change builds a new pen.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Lorvovia.Data;

namespace Lorvovia.PlotWPF
{
    /// <inheritdoc />
    /// <summary>Data rendered as a line: point i at X = LowerBound + i * StepSize</summary>
    public class PlotLine : Tool
    {
        /// <summary>
        /// Measured in pixels, because both points are converted by CoordinatesToPixels before they
        /// are compared.
        /// </summary>
        private const double HitTestTolerance = 4;

        protected IData1D m_datum;
        protected SolidColorBrush m_brush = Brushes.Black;
        protected Pen m_pen;
        protected int m_lineThickness = 1;

        /// <summary>
        /// Constructor for a plot line
        /// </summary>
        /// <param name="datum">The data to show</param>
        public PlotLine(IData1D datum)
        {
            m_datum = datum;
            // StepSize starts at the data's Resolution but can be set on its own afterwards.
            StepSize = datum.Resolution;
            m_pen = new Pen(m_brush, m_lineThickness);
            // A frozen pen cannot change, so the Brush setter creates a new pen instead of editing
            // this one.
            m_pen.Freeze();
        }

        /// <summary>
        /// X distance between two points
        /// </summary>
        public double StepSize { get; set; }

        /// <summary>
        /// The data shown
        /// </summary>
        public IData1D Data => m_datum;

        /// <summary>
        /// The label of the data
        /// </summary>
        public string Label
        {
            get => m_datum.Label;
            set => m_datum.Label = value;
        }

        /// <summary>
        /// The line brush
        /// </summary>
        public SolidColorBrush Brush
        {
            get => m_brush;
            set
            {
                m_brush = value;
                m_pen = new Pen(value, m_lineThickness);
                m_pen.Freeze();
                Invalidate();
            }
        }

        /// <inheritdoc />
        public override bool Captured => false;

        /// <inheritdoc />
        public override Cursor InteractionCursor => Cursors.Arrow;

        /// <inheritdoc />
        public override void Render(DrawingContext drawingContext, CoordinatesTranslator translator)
        {
            // A single point draws nothing, because segments start at index 1.
            if (!m_bVisible || m_datum.Length == 0)
                return;

            var xCoordinate = m_datum.LowerBound;
            var pixelCoordinateStart = translator.CoordinatesToPixels(new Point(xCoordinate, m_datum.get_Double(0)));
            for (var i = 1; i < m_datum.Length; i++)
            {
                xCoordinate += StepSize;
                var pixelCoordinates = translator.CoordinatesToPixels(new Point(xCoordinate, m_datum.get_Double(i)));
                drawingContext.DrawLine(m_pen, pixelCoordinateStart, pixelCoordinates);

                // The check comes after drawing, so the first segment that crosses the right edge
                // of the X range is still drawn and the line reaches that edge.
                if (xCoordinate > translator.RangeXAxis.Max)
                    break;

                pixelCoordinateStart = pixelCoordinates;
            }
        }

        /// <inheritdoc />
        public override bool HitTest(Point metricLoc, CoordinatesTranslator translator)
        {
            // A StepSize of zero would divide by zero below, so it reports no hit.
            if (!m_bVisible || m_datum.Length == 0 || StepSize == 0)
                return false;

            // For example, LowerBound 0, StepSize 0.5 and mouse X 1.2 give 2.4, which rounds to
            // index 2. Only that vertex is tested, not the segments between vertices.
            var index = (int)Math.Round((metricLoc.X - m_datum.LowerBound) / StepSize);
            if (index < 0 || index >= m_datum.Length)
                return false;

            var mouse = translator.CoordinatesToPixels(metricLoc);
            var point = translator.CoordinatesToPixels(new Point(m_datum.LowerBound + index * StepSize, m_datum.get_Double(index)));
            return Distance(mouse, point) <= HitTestTolerance;
        }

        /// <inheritdoc />
        public override Tool Duplicate()
        {
            // Assigning Brush goes through its setter, which rebuilds the copy's pen.
            return new PlotLine((IData1D)m_datum.Duplicate()) { StepSize = StepSize, Brush = m_brush, Visible = Visible };
        }
    }
}
