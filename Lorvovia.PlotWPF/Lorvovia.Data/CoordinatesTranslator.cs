using System;
using System.Windows;

namespace Lorvovia.Data
{
    /// <summary>
    /// Class used to translate coordinatess inside the GraphControl domain to pixel coordinatess on the screen and vice versa.
    /// </summary>
    public class CoordinatesTranslator
    {
        /// <summary>
        /// Leaves ranges and edges at zero, so the pixel-to-coordinate methods below return zero
        /// until RenderRect is set.
        /// </summary>
        public CoordinatesTranslator()
        {

        }

        public CoordinatesTranslator(RangeD xRange, RangeD yRange, Rect renderRect)
        {
            m_xRange = xRange;
            m_yRange = yRange;
            m_renderLeft = renderRect.Left;
            m_renderTop = renderRect.Top;
            m_renderRight = renderRect.Right;
            m_renderBottom = renderRect.Bottom;
            UpdateControlDimensions();
        }

        public RangeD RangeXAxis
        {
            get { return m_xRange; }
            set { m_xRange = value; }
        }

        public RangeD RangeYAxis
        {
            get { return m_yRange; }
            set { m_yRange = value; }
        }

        public double ControlWidth
        {
            get { return m_controlWidth; }
        }

        public double ControlHeight
        {
            get { return m_controlHeight; }
        }

        public Rect RenderRect
        {
            // Rebuilt from the left and top edges plus the cached size, so it matches the last
            // rectangle that was set.
            get { return new Rect(m_renderLeft, m_renderTop, m_controlWidth, m_controlHeight); }
            set
            {
                m_renderLeft = value.Left;
                m_renderTop = value.Top;
                m_renderRight = value.Right;
                m_renderBottom = value.Bottom;
                UpdateControlDimensions();
            }
        }

        RangeD m_xRange;
        RangeD m_yRange;

        double m_renderLeft;
        double m_renderTop;
        double m_renderRight;
        double m_renderBottom;

        private double m_controlWidth;
        private double m_controlHeight;

        /// <summary>
        /// Width and height are cached, so this must run after every change to an edge or they go
        /// stale.
        /// </summary>
        private void UpdateControlDimensions()
        {
            m_controlWidth = m_renderRight - m_renderLeft;
            m_controlHeight = m_renderBottom - m_renderTop;
        }

        /// <summary>
        /// Converts coordinates inside the GraphControl domain to pixel coordinates on the screen.
        /// </summary>
        /// <param name="point">Point to convert from coordinates to pixels.</param>
        public Point CoordinatesToPixels(Point point)
        {
            // If X-Range is regular or inverted
            double rangeX = m_xRange.Max - m_xRange.Min;
            // X keeps the sign of Max - Min, so an inverted X range mirrors horizontally with no
            // special case.
            double positionX = (point.X - m_xRange.Min) / rangeX;

            // If Y-Range is regular or inverted
            double yMax = Math.Max(m_yRange.Max, m_yRange.Min);
            double yMin = Math.Min(m_yRange.Max, m_yRange.Min);
            double rangeY = yMax - yMin;
            double positionY = (point.Y - yMin) / rangeY;

            double fixedY;
            if (m_yRange.Max > m_yRange.Min)
            {
                // Normal range 0..10, top 0, height 100: Y = 2.5 gives position 0.25 and pixel 100
                // - 25 = 75.
                fixedY = m_renderTop + m_controlHeight - (m_controlHeight * positionY);
            }
            else
            {
                fixedY = m_renderTop + (m_controlHeight * positionY);
            }

            // If X and Y Ranges are regular or inverted the Point is still (X, Y) wise
            return new Point(m_renderLeft + m_controlWidth * positionX, fixedY);
        }

        /// <summary>
        /// Converts pixel coordinates on the screen to coordinates inside the GraphControl domain.
        /// </summary>
        /// <param name="point">Point to convert from pixels to coordinates.</param>
        public Point PixelsToCoordinates(Point point)
        {
            // A render area under 0.2 px maps every pixel to the origin instead of dividing by a
            // near-zero size. Callers cannot tell this from a real (0, 0).
            if (m_controlWidth < 0.2 || m_controlHeight < 0.2)
            {
                return new Point(0, 0);
            }

            // Basically doing the exact same thing, this time coming back
            double rangeX = m_xRange.Max - m_xRange.Min;
            // X range 10..20, left 50, width 200: pixel 100 gives position 0.25 and X = 12.5.
            double positionX = (point.X - m_renderLeft) / m_controlWidth;

            double yMin = Math.Min(m_yRange.Max, m_yRange.Min);
            double yMax = Math.Max(m_yRange.Max, m_yRange.Min);
            double rangeY = yMax - yMin;
            double positionY = (point.Y - m_renderTop) / m_controlHeight;

            double resultY;
            if (m_yRange.Min < m_yRange.Max)
            {
                resultY = yMax - (rangeY * positionY);
            }
            else
            {
                resultY = yMin + (rangeY * positionY);
            }

            return new Point(m_xRange.Min + rangeX * positionX, resultY);
        }

        public double ConvertNumberOfPixelsToNumCoords(double pixels, bool X)
        {
            // Avoid invalid rendering cases
            if (m_controlWidth < 0.2 || m_controlHeight < 0.2)
            {
                return 0;
            }

            if (X)
            {
                double rangeX = m_xRange.Max - m_xRange.Min;
                // The X result keeps the range's sign; the Y result below uses the absolute span
                // and keeps the pixels' sign. Width 200, range 0..50: 40 px gives 10.
                return ((pixels / m_controlWidth) * rangeX);
            }
            else
            {
                // Y Axis we need to account for
                double yMin = Math.Min(m_yRange.Min, m_yRange.Max);
                double yMax = Math.Max(m_yRange.Min, m_yRange.Max);
                double rangeY = yMax - yMin;
                return ((pixels / m_controlHeight) * rangeY);
            }
        }

        public double ConvertNumberOfCoordsToNumPixels(double coords, bool X)
        {
            // Avoid invalid rendering cases
            if (m_controlWidth < 0.2 || m_controlHeight < 0.2)
            {
                return 0;
            }

            if (X)
            {
                double rangeX = m_xRange.Max - m_xRange.Min;
                // A range with Min equal to Max divides by zero here, which for doubles yields
                // infinity or NaN rather than an exception.
                return ((coords / rangeX) * m_controlWidth);
            }
            else
            {
                // Y Axis we need to account for
                double yMin = Math.Min(m_yRange.Min, m_yRange.Max);
                double yMax = Math.Max(m_yRange.Min, m_yRange.Max);
                double rangeY = yMax - yMin;
                return ((coords / rangeY) * m_controlHeight);
            }
        }
    }
}
