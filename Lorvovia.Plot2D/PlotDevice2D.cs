/*
 * Holds a Graphics target and a linear mapping between Um plot coordinates and pixels for the 2D
 * plot objects. UmPerPx scales, m_umOrigin shifts, and AreaRect's height flips y so plot y grows
 * upward while pixel y grows downward. Example: UmPerPx 2, origin (0, 0), height 10: UmToPx(4, 6)
 * gives (2, 7), and PxToUm(2, 7) gives back (4, 6).
 */
using System.Drawing;
using Lorvovia.Plot;

namespace Lorvovia.Plot2D
{
    // PlotDevice2D class declaration

    class PlotDevice2D : PlotDevice
    {
        public Graphics m_graphics;
        public float UmPerPx = 1.0f;   // should be set to 1/Pixel Density in µ/px
        public PlotVertex m_umOrigin = new PlotVertex(0, 0, 0);  //getter and setter
        public Rectangle AreaRect = new Rectangle(0, 0, 10, 10);  //window size in pixels
        public PlotDevice2D()
            : base()
        {
        }
        public PlotDevice2D(Graphics g)
        {
            m_graphics = g;
        }
        public Graphics G
        {
            get { return m_graphics; }
            set { m_graphics = value; }
        }
        public PlotVertex UmOrigin
        {
            get { return m_umOrigin; }
            set { m_umOrigin = value; }
        }

        public PointF UmToPx(PlotVertex pt)
        {
            return UmToPx(pt.x, pt.y, pt.z);
        }

        public PointF UmToPx(float x, float y, float z)
        {
            // z is ignored; y is measured up from the bottom of AreaRect.
            return new PointF((x - m_umOrigin.x) / UmPerPx, AreaRect.Height - (y - m_umOrigin.y) / UmPerPx);
        }

        public PlotVertex PxToUm(Point pt)
        {
            return PxToUm(pt.X, pt.Y);
        }

        public PlotVertex PxToUm(int x, int y)
        {
            // Inverse of UmToPx; the result's z is always 0.
            return new PlotVertex((x * (float)UmPerPx + UmOrigin.x), ((AreaRect.Height - y) * (float)UmPerPx + UmOrigin.y), 0);
        }


        /// <summary>
        /// Sizes are only scaled, with no origin shift or y flip.
        /// </summary>
        public SizeF UmSizeToPx(float width, float height)
        {
            return new SizeF(width / UmPerPx, height / UmPerPx);
        }

        public SizeF PxSizeToUm(float width, float height)
        {
            return new SizeF(width * UmPerPx, height * UmPerPx);
        }
    }  //PlotDevice2D class declaration
}  //namespace
