/*
 * A rectangle outlined by four line objects and described by four corner vertices. Setting TopLeft
 * or BottomRight also moves the two adjoining corners, then hands all corners to the lines in the
 * order top, right, bottom, left. The lines array must hold at least four lines before either
 * setter or Selected is used. PointSelectsObject hit-tests thin bands around each edge instead of
 * the whole interior.
 */
using System;

namespace Lorvovia.Plot
{
    // Just a rectangle made from lines...
    public abstract class PlotObjectBox : PlotObject
    {
        protected bool m_bSelected = false;
        protected PlotVertex m_ptTopLeft = new PlotVertex(0, 0, 0);
        protected PlotVertex m_ptTopRight = new PlotVertex(0, 0, 0);
        protected PlotVertex m_ptBottomLeft = new PlotVertex(0, 0, 0);
        protected PlotVertex m_ptBottomRight = new PlotVertex(0, 0, 0);
        protected PlotObjectLine[] lines;

        public PlotObjectBox()
        {
        }

        // implementation methods
        protected bool PointInRect(float x, float y, float tl_x, float tl_y, float br_x, float br_y)
        {
            // The comparisons are strict, so a point lying exactly on a boundary counts as
            // outside. The test assumes tl holds the smaller x and y and br the larger.
            if (x > tl_x && x < br_x
            && y > tl_y && y < br_y)
            {
                return true;
            }
            return false;
        }

        // interface methods
        public virtual bool PointSelectsObject(PlotVertex v)
        {
            // Get dx & dy by which to compare point to box...
            float d = (float)(0.05 * (Math.Max(
                        Math.Abs(m_ptTopRight.x - m_ptTopLeft.x),
                        Math.Abs(m_ptBottomLeft.y - m_ptTopLeft.y))));

            // Check top....
            float x = v.x;
            float y = v.y;

            // Create an area to do collision detection...
            PlotVertex ptPlotMin = new PlotVertex();
            // The tolerance d is 5% of the larger of the box's width and height, and each edge
            // band runs from its first corner minus d to its second corner plus d. Example: a 100
            // by 40 box gives d = 5, so a point within 5 units of an edge selects it, while the
            // middle of the box does not. The bands are only non-empty when TopLeft has the
            // smaller x and y of the corners.
            PlotVertex ptPlotMax = new PlotVertex();
            ptPlotMin.x = m_ptTopLeft.x - d;
            ptPlotMin.y = m_ptTopLeft.y - d;
            ptPlotMax.x = m_ptTopRight.x + d;
            ptPlotMax.y = m_ptTopRight.y + d;

            // Check the top area for collision...
            if (PointInRect(x, y, ptPlotMin.x, ptPlotMin.y,
                    ptPlotMax.x, ptPlotMax.y))
            {
                return true;
            }
            // Check the right area for collision...
            ptPlotMin.x = m_ptTopRight.x - d;
            ptPlotMin.y = m_ptTopRight.y - d;
            ptPlotMax.x = m_ptBottomRight.x + d;
            ptPlotMax.y = m_ptBottomRight.y + d;
            if (PointInRect(x, y, ptPlotMin.x, ptPlotMin.y,
                  ptPlotMax.x, ptPlotMax.y))
            {
                return true;
            }
            // Check the bottom area for collision...
            ptPlotMin.x = m_ptBottomLeft.x - d;
            ptPlotMin.y = m_ptBottomLeft.y - d;
            ptPlotMax.x = m_ptBottomRight.x + d;
            ptPlotMax.y = m_ptBottomRight.y + d;
            if (PointInRect(x, y, ptPlotMin.x, ptPlotMin.y,
                    ptPlotMax.x, ptPlotMax.y))
            {
                return true;
            }

            // Check the left area for collision...
            ptPlotMin.x = m_ptTopLeft.x - d;
            ptPlotMin.y = m_ptTopLeft.y - d;
            ptPlotMax.x = m_ptBottomLeft.x + d;
            ptPlotMax.y = m_ptBottomLeft.y + d;
            if (PointInRect(x, y, ptPlotMin.x, ptPlotMin.y,
                   ptPlotMax.x, ptPlotMax.y))
            {
                return true;
            }
            return false;
        }
        public virtual bool Selected
        {
            get
            {
                return m_bSelected;
            }
            set
            {
                // The flag is pushed to every line, so the whole outline shows the same selection
                // state.
                m_bSelected = value;
                foreach (PlotObjectLine line in lines)
                {
                    line.Selected = value;
                }
            }
        }
        /// <summary>
        /// Each line gets both endpoints before its UpdateVertices runs, so no line is rebuilt from
        /// a half-updated pair.
        /// </summary>
        void setPoints()
        {
            lines[0].Point1 = m_ptTopLeft;
            lines[0].Point2 = m_ptTopRight;
            lines[1].Point1 = m_ptTopRight;
            lines[1].Point2 = m_ptBottomRight;
            lines[2].Point1 = m_ptBottomRight;
            lines[2].Point2 = m_ptBottomLeft;
            lines[3].Point1 = m_ptBottomLeft;
            lines[3].Point2 = m_ptTopLeft;
            for (int i = 0; i < 4; i++)
            {
                lines[i].UpdateVertices();
            }
        }
        public virtual PlotVertex TopLeft
        {
            get
            {
                return m_ptTopLeft;
            }
            set
            {
                // Only the shared coordinates of the adjoining corners change; BottomRight is
                // untouched. Example: TopLeft (0,0) followed by BottomRight (10,5) leaves TopRight
                // at (10,0) and BottomLeft at (0,5).
                m_ptTopLeft = value;
                m_ptBottomLeft.x = value.x;
                m_ptTopRight.y = value.y;
                setPoints();
            }
        }
        public virtual PlotVertex BottomRight
        {
            get
            {
                return m_ptBottomRight;
            }
            set
            {
                m_ptBottomRight = value;
                m_ptTopRight.x = value.x;
                m_ptBottomLeft.y = value.y;
                setPoints();
            }
        }
    }
}
