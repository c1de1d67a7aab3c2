/*
 * Draws a measuring ruler on a 2D device: a solid white line with a dashed black one over it
 * between two points, square handles at both ends, and a length label at the midpoint. Move sets
 * the endpoints and the displayed length, and Render takes its positions from the white line's
 * points.
 */
using Lorvovia.Metric;
using Lorvovia.Plot;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Lorvovia.Plot2D
{
    public partial class PlotObjectRuler2D : PlotObjectRuler
    {
        private PlotObjectLine m_whiteLine;
        /// <summary>
        /// Drawing the dashed black line over the solid white one on the same endpoints gives
        /// alternating black and white segments.
        /// </summary>
        private PlotObjectLine m_blackLine;
        private DataValue length = new DataValue("1 μm");

        public PlotObjectRuler2D()
        {
            m_whiteLine = new PlotObjectLine2D(new PlotVertex(),
                                               new PlotVertex(),
                                               Color.White,
                                               PlotObjectLine.LineType.Solid);
            m_blackLine = new PlotObjectLine2D(new PlotVertex(),
                                               new PlotVertex(),
                                               Color.Black,
                                               PlotObjectLine.LineType.Dashed);
            length.SignificantDigits = 3;
        }

        public PlotObjectLine GetPlotVertex()
        {
            return m_whiteLine;
        }

        public override void Move(Lorvovia.Plot.PlotVertex pt1, Lorvovia.Plot.PlotVertex pt2, float pxPerUm, int pxWidth)
        {
            m_whiteLine.Point1 = m_blackLine.Point1 = pt1;
            m_whiteLine.Point2 = m_blackLine.Point2 = pt2;
            // pxWidth / pxPerUm gives the span in micrometres, which is then divided by 1,000,000;
            // for example, 200 px at 2 px per µm gives 100, stored as 0.0001.
            length.Value = pxWidth / pxPerUm / 1000000.0f;
        }

        public override void Reset(PlotDevice device)
        {
            m_whiteLine.Reset(device);
            m_blackLine.Reset(device);
        }

        public override void Dispose(PlotDevice device)
        {
            m_whiteLine.Dispose(device);
            m_blackLine.Dispose(device);
        }

        public override void Render(PlotDevice device)
        {
            // The direct cast needs a PlotDevice2D; any other device type throws
            // InvalidCastException.
            var dev = (PlotDevice2D)device;
            var originalTransform = dev.G.Transform;

            m_whiteLine.Render(device);
            m_blackLine.Render(device);

            using (Brush white = new SolidBrush(Color.White))
            using (Brush black = new SolidBrush(Color.Black))
            {
                Pen blackPen = new Pen(Color.Black);
                // A 5×5 square starting at (-2,-2) is centred on the translated endpoint. The
                // transform is restored after each handle because TranslateTransform accumulates.
                Rectangle theSquare = new Rectangle(-2, -2, 5, 5);
                PointF pxPoint1 = dev.UmToPx(m_whiteLine.Point1);
                dev.G.TranslateTransform(pxPoint1.X, pxPoint1.Y);
                dev.G.FillRectangle(white, theSquare);
                dev.G.DrawRectangle(blackPen, theSquare);

                dev.G.Transform = originalTransform;

                PointF pxPoint2 = dev.UmToPx(m_whiteLine.Point2);
                dev.G.TranslateTransform(pxPoint2.X, pxPoint2.Y);
                dev.G.FillRectangle(white, theSquare);
                dev.G.DrawRectangle(blackPen, theSquare);

                dev.G.Transform = originalTransform;

                PointF midpoint = dev.UmToPx((m_whiteLine.Point1 + m_whiteLine.Point2) / 2d);
                dev.G.TranslateTransform(midpoint.X, midpoint.Y);
                var diff = m_whiteLine.Point1 - m_whiteLine.Point2;
                Font f = new Font(new FontFamily("Calibri"), 14);
                SizeF textSize = dev.G.MeasureString(length.PrettyString, f);
                // The angle turns the text along the line, and the fold keeps it upright. With pt1
                // left of pt2, diff is (-d,0), atan2 gives 180° and r = -360, so there is no net
                // turn. With pt1 right of pt2, r = -180, which the fold moves to 0.
                float r = -(float)(180 + Math.Atan2(diff.y, diff.x) * 180 / Math.PI);
                if (r < -90 && r > -270) r = r + 180;
                dev.G.RotateTransform(r);
                // Shifts left by half the text width and up by its height plus 2, so the label is
                // centred just above the line.
                dev.G.TranslateTransform(-textSize.Width / 2, -(textSize.Height + 2));
                // Nine white copies offset by up to one pixel form a halo that keeps the black
                // text readable on any background.
                for (int i = -1; i <= 1; ++i)
                {
                    for (int j = -1; j <= 1; ++j)
                    {
                        dev.G.DrawString(length.PrettyString, f, white, i, j);
                    }
                }

                dev.G.DrawString(length.PrettyString, f, black, 0, 0);

                dev.G.Transform = originalTransform;
            }
        }
    }
}
