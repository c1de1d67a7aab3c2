using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Lorvovia.Data;

namespace Lorvovia.PlotWPF
{
    /// <inheritdoc />
    /// <summary>Data rendered as a line with two alternating colors</summary>
    public class PlotLineTwoColor : PlotLine
    {
        /// <summary>
        /// Segments switch between the first pen and this one every colorCycleSize segments.
        /// </summary>
        private SolidColorBrush m_brush2;
        private Pen m_pen2;
        private Color m_color2;

        /// <summary>
        /// Constructor for a two color plot line
        /// </summary>
        /// <param name="datum">The data to show</param>
        /// <param name="brush1">First brush</param>
        /// <param name="brush2">Second brush</param>
        /// <param name="lineThickness">The thickness of the line</param>
        public PlotLineTwoColor(IData1D datum, SolidColorBrush brush1, SolidColorBrush brush2, int lineThickness) :
            base(datum)
        {
            // Replaces the thickness-1 black pen that the base constructor built.
            m_brush = brush1;
            m_pen = new Pen(brush1, lineThickness);
            m_pen.Freeze();
            m_brush2 = brush2;
            m_color2 = brush2.Color;
            m_pen2 = new Pen(brush2, lineThickness);
            m_pen2.Freeze();
            // Set after the pens exist, so later Brush and SecondBrush changes build their pens
            // with this thickness.
            m_lineThickness = lineThickness;
        }

        /// <summary>
        /// is the plot anotation edit mode enables?
        /// </summary>
        public bool EditMode { get; set; }

        /// <inheritdoc />
        public override Cursor InteractionCursor
        {
            get
            {
                if (EditMode)
                    return Cursors.Pen;

                return base.InteractionCursor;
            }
        }

        /// <summary>
        /// The second brush
        /// </summary>
        public SolidColorBrush SecondBrush
        {
            get => m_brush2;
            set
            {
                m_brush2 = value;
                m_pen2 = new Pen(value, m_lineThickness);
                m_pen2.Freeze();
                m_color2 = value.Color;
            }
        }

        /// <summary>
        /// The second color
        /// </summary>
        public Color SecondColor => m_color2;

        /// <inheritdoc />
        public override void Render(DrawingContext drawingContext, CoordinatesTranslator translator)
        {
            if (!m_bVisible)
                return;

            // Gives about 15 color bands whatever the length. 300 points give a cycle of 20
            // segments; under 30 points the cycle is 1 and the colors alternate on every segment.
            var colorCycleSize = Math.Max(1, m_datum.Length / 15);

            var pen = m_pen;

            var xCoordinate = m_datum.LowerBound;

            var yCoordinate = m_datum[0];
            //work out pixel and plot X and Y values
            var xyCoordinateStart = new Point(xCoordinate, yCoordinate);

            //convert our world coordinates into pixel coordinates
            var pixelCoordinateStart = translator.CoordinatesToPixels(xyCoordinateStart);

            xCoordinate += StepSize;

            for (var i = 1; i < m_datum.Length; i++)
            {
                var pixelCoordinates = translator.CoordinatesToPixels(new Point(xCoordinate, m_datum[i]));

                // Segment 1 keeps the first pen unless the cycle is 1, in which case it already
                // swaps to the second pen.
                if (i%colorCycleSize == 0)
                    pen = ReferenceEquals(pen, m_pen) ? m_pen2 : m_pen; //swap the pen used

                drawingContext.DrawLine(pen, pixelCoordinateStart, pixelCoordinates);

                // As in the base class, the segment that crosses the right edge is drawn before
                // the loop stops.
                if (xCoordinate > translator.RangeXAxis.Max)
                    break;

                pixelCoordinateStart = pixelCoordinates;
                xCoordinate += StepSize;
            }
        }
    }
}
