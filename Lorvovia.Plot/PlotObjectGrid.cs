/*
 * A rectangular grid area in plot units, given by a centre position, width, height and column and
 * row counts. The constructor, Move and Resize store the new values and then rebuild m_vertices.
 * m_vertices holds five corners forming a closed outline whose last point repeats the first.
 * ShowBox is cleared when the grid has only one row or one column.
 */
using System;
using System.Drawing;

namespace Lorvovia.Plot
{
    public abstract class PlotObjectGrid : PlotObject
    {
        // Position & extent are in plot units...
        protected float m_umPositionX;
        protected float m_umPositionY;
        protected float m_umPositionZ;
        protected float m_umWidth = 0.1f;
        protected float m_umHeight = 0.1f;
        protected float m_cols = 2.0f;
        protected float m_rows = 2.0f;
        protected Color m_color = Color.DodgerBlue;
        protected PlotObjectTarget m_target = null;
        public bool ShowXHair = true;
        public bool ShowBox = true;
        protected PlotVertex[] m_vertices = new PlotVertex[5];

        public PlotObjectGrid(float x, float y, float z,
            float width, float height, int cols, int rows)
        {
            m_umPositionX = x;
            m_umPositionY = y;
            m_umPositionZ = z;
            m_umWidth = width;
            m_umHeight = height;
            m_cols = cols;
            m_rows = rows;

            if (m_target != null)
            {
                // Make sure that the box drawn is not too
                // big to fit on the scan area...
                float w = m_cols > 1 ? 0.5f * m_umWidth / (m_cols - 1) : 0.5f * m_umWidth;
                float h = m_rows > 1 ? 0.5f * m_umHeight / (m_rows - 1) : 0.5f * m_umHeight;
                float size = Math.Min(w, h);

                m_target.SizeTarget(size, size);
            }

            // The counts are stored as floats and compared exactly with 1, so a count of 0 or less
            // still leaves ShowBox true. The counts do not affect the vertices.
            if (m_rows == 1 || m_cols == 1)
            {
                ShowBox = false;
            }
            else
            {
                ShowBox = true;
            }

            UpdateVertices();
        }
        public virtual void Move(float x, float y, float z)
        {
            m_umPositionX = x;
            m_umPositionY = y;
            m_umPositionZ = z;

            UpdateVertices();
        }
        /// <summary>
        /// The vertices are built around the stored position, so resizing keeps the grid centred
        /// where it was.
        /// </summary>
        public virtual void Resize(float width, float height)
        {
            m_umWidth = width;
            m_umHeight = height;
            UpdateVertices();
        }
        protected virtual void UpdateVertices()
        {
            float halfWidth = m_umWidth / 2;
            float halfHeight = m_umHeight / 2;

            // Example: centre (5,5), width 4 and height 2 give (3,4), (3,6), (7,6), (7,4), then
            // (3,4) again to close the outline.
            m_vertices[0] = new PlotVertex(m_umPositionX - halfWidth,
                m_umPositionY - halfHeight, m_umPositionZ);
            m_vertices[1] = new PlotVertex(m_umPositionX - halfWidth,
                m_umPositionY + halfHeight, m_umPositionZ);
            m_vertices[2] = new PlotVertex(m_umPositionX + halfWidth,
                m_umPositionY + halfHeight, m_umPositionZ);
            m_vertices[3] = new PlotVertex(m_umPositionX + halfWidth,
                m_umPositionY - halfHeight, m_umPositionZ);
            m_vertices[4] = new PlotVertex(m_umPositionX - halfWidth,
                m_umPositionY - halfHeight, m_umPositionZ);
        }
        /// <summary>
        /// These are read-only; position and size change only through Move and Resize, which keep
        /// the vertices in step.
        /// </summary>
        public virtual float Width { get { return m_umWidth; } }
        public virtual float Height { get { return m_umHeight; } }
        public virtual float X { get { return m_umPositionX; } }
        public virtual float Y { get { return m_umPositionY; } }
        public virtual float Z { get { return m_umPositionZ; } }
    }
}
