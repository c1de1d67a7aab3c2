/*
 * Adds a selection mask to a 2D map. Rectangles given in physical X/Y coordinates mark regions,
 * and the mode decides whether samples inside them are kept (INCLUDE) or dropped (EXCLUDE). Every
 * change to the rectangles or the mode clears m_maskValid. GetMask and GetInclPoints then
 * recompute the mask lazily from the current rectangles before returning it. The mask uses the
 * [column][row] layout of the samples, and the point list holds (column, row) pairs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

using Lorvovia.PlugIns.Analysis;

namespace Lorvovia.PlugIns.Analysis2D
{
    public class PlugInData2DMasked : PlugInData2D, ICloneable
    {
        public enum MaskType { INCLUDE, EXCLUDE };

        private bool m_maskValid = false;

        private bool[][] m_mask = null;
        private MaskType m_mode = MaskType.EXCLUDE;
        private List<Rect> m_rects = new List<Rect>();
        private List<Point> m_points = new List<Point>();

        /// <summary>
        /// Stores a rectangle with its corners sorted, so two opposite corners given in any order
        /// produce the same rectangle. The edges count as inside.
        /// </summary>
        private class Rect
        {
            private PointF topLeft, botRight;

            public Rect(float x1, float y1, float x2, float y2)
            {
                topLeft = new PointF(Math.Min(x1, x2), Math.Min(y1, y2));
                botRight = new PointF(Math.Max(x1, x2), Math.Max(y1, y2));
            }

            public Rect(PointF p1, PointF p2)
                : this(p1.X, p1.Y, p2.X, p2.Y)
            {
            }

            public bool includes(float x, float y)
            {
                return (x >= topLeft.X && x <= botRight.X &&
                    y >= topLeft.Y && y <= botRight.Y);
            }

            public bool IsEqualTo(Rect r)
            {
                return (this.topLeft.X == r.topLeft.X && this.topLeft.Y == r.topLeft.Y &&
                    this.botRight.X == r.botRight.X && this.botRight.Y == r.botRight.Y);
            }
        }

        public PlugInData2DMasked(double[][] data,
            string xMetric, double xMin, double xMax,
            string yMetric, double yMin, double yMax, string zMetric)
            : base(data, xMetric, xMin, xMax, yMetric, yMin, yMax, zMetric)
        {
            // Holds one mask flag per sample, sized column by column to match data; all flags stay
            // false until ComputeMask runs.
            m_mask = new bool[data.Length][];
            for (int c = 0; c < data.Length; c++)
            {
                m_mask[c] = new bool[data[c].Length];
            }
        }

        public PlugInData2DMasked()
            : base()
        {
        }

        public PlugInData2DMasked(PlugInData2DMasked obj)
            : this()
        {
            Copy(obj);
        }

        /// <summary>
        /// The chained constructor shares old.Data and sizes the mask from it. base.Copy then
        /// copies the fields of old and replaces the samples with a deep copy.
        /// </summary>
        public PlugInData2DMasked(PlugInData2D old)
            : this(old.Data, old.MetricX, old.MinX, old.MaxX, old.MetricY, old.MinY, old.MaxY, old.MetricZ)
        {
            base.Copy(old);
        }

        public MaskType SelectionMode
        {
            get
            {
                return m_mode;
            }
            set
            {
                m_maskValid = false;
                m_mode = value;
            }
        }

        public override PlugInData Duplicate()
        {
            // Call the Clone() method.
            return this.Clone() as PlugInData;
        }

        public override object Clone()
        {
            return new PlugInData2DMasked(this);
        }

        public void ClearSelections()
        {
            m_rects.Clear();
            m_maskValid = false;
        }

        public void AddRect(PointF topLeft, PointF botRight)
        {
            m_maskValid = false;
            m_rects.Add(new Rect(topLeft, botRight));
        }

        public void RemoveRect(PointF topLeft, PointF botRight)
        {
            m_maskValid = false;
            Rect r = new Rect(topLeft, botRight);
            // Walks a copy of the list, because removing from the list being enumerated would
            // throw. Every rectangle equal to the given one is removed, not just the first.
            foreach (Rect rect in new List<Rect>(m_rects))
            {
                if (rect.IsEqualTo(r))
                {
                    m_rects.Remove(rect);
                }
            }
        }

        public bool[][] GetMask()
        {
            if (!m_maskValid)
            {
                ComputeMask();
            }
            return m_mask;
        }

        public Point[] GetInclPoints()
        {
            if (!m_maskValid)
            {
                ComputeMask();
            }
            return m_points.ToArray();
        }

        public void ClearMasks()
        {
            m_maskValid = false;
            m_rects.Clear();
        }

        protected void Copy(PlugInData2DMasked obj)
        {
            base.Copy(obj);
            m_mode = obj.m_mode;
            // Copies the validity flag along with the mask and the points, so a clone starts with
            // the same cached result.
            m_maskValid = obj.m_maskValid;
            m_rects = new List<Rect>(obj.m_rects);
            m_points = new List<Point>(obj.m_points);

            m_mask = new bool[obj.m_mask.Length][];
            for(int i = 0; i < obj.m_mask.Length; i++) {
                m_mask[i] = new bool[obj.m_mask[i].Length];
                obj.m_mask[i].CopyTo(m_mask[i], 0);
            }
        }

        private void ComputeMask()
        {
            m_maskValid = true;
            m_points.Clear();
            Boolean isExclude = m_mode == MaskType.EXCLUDE;

            for (int r = 0; r < Rows; r++)
            {
                for (int c = 0; c < Columns; c++)
                {
                    float x = GetX(c);
                    float y = GetY(r);

                    // A sample counts as inside when any rectangle contains it. The XOR then
                    // inverts that in EXCLUDE mode, so with no rectangles every sample is selected
                    // in EXCLUDE mode and none in INCLUDE mode.
                    bool isIncl = false;
                    foreach (Rect rect in m_rects)
                    {
                        isIncl |= rect.includes(x, y);
                    }
                    isIncl ^= isExclude;

                    m_mask[c][r] = isIncl;
                    if (isIncl)
                    {
                        m_points.Add(new Point(c, r));
                    }
                }
            }
        }

        /// <summary>
        /// Column 0 sits at MinX, so with MinX = 0 and ResolutionX = 1, column 3 is at x = 3.
        /// </summary>
        private float GetX(int col)
        {
            return (float)(MinX + (col * ResolutionX));
        }

        /// <summary>
        /// Row 0 sits at MaxY and rows run downward, so with MaxY = 10 and ResolutionY = 1, row 2
        /// is at y = 8.
        /// </summary>
        private float GetY(int row)
        {
            return (float)(MaxY - (row * ResolutionY));
        }
    }
}
