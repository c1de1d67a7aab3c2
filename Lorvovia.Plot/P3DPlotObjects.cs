/*
 * Defines abstract plot objects that hold geometry and buffers for a renderer: a rectangular
 * height-map grid, a solid or dashed line, a box-and-crosshair target, a list of target points and
 * a ruler, plus the small vertex and color structs they share. A height map stores one float per
 * grid point in row-major order, alongside a parallel color array. It maps indexes to X/Y
 * positions for picking and exports its values as CSV text or a binary Gwyddion Simple Field
 * stream. Lines and targets rebuild their vertex arrays from stored end points, position, size and
 * angle only when UpdateVertices, MoveTarget or SizeTarget runs, so geometry changes show only
 * after those calls. The ruler moves an associated PlotObjectLine and redraws a bitmap caption
 * with the measured length.
 */
namespace Lorvovia.Plot
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Globalization;
    using System.Text;
    using Lorvovia.Metric;

    /// <summary>
    /// A grid of Columns by Rows samples, with one height per point in m_data and one color per
    /// point in m_colors, both indexed as row * Columns + column. Grid positions start at
    /// PositionXUm/PositionYUm and step by the per-point resolution, with row 0 placed at the top
    /// edge. Yaw affects only the corner and bounds properties, not the per-point positions the
    /// indexer returns.
    /// </summary>
    public abstract class PlotObjectHeightMap : PlotObject
    {
        protected string m_dataType = "";
        protected string m_label = "";
        /// <summary>
        /// The constructor replaces this with an array of Columns * Rows colors, so the
        /// four-element initial value never survives construction.
        /// </summary>
        protected System.Drawing.Color[] m_colors = new System.Drawing.Color[4];
        protected Lorvovia.Metric.Metric m_units;
        protected Lorvovia.Metric.Prefix m_unitPrefix;
        protected int m_columns = 4;
        protected int m_rows = 4;
        /// <summary>
        /// Spacing between neighbouring grid points along X and Y, in the same units as the
        /// position fields; Size and the indexer scale column and row counts by these.
        /// </summary>
        protected float m_umPerPtX = 0.1f;
        protected float m_umPerPtY = 0.1f;
        protected float m_umPositionX;
        protected float m_umPositionY;
        /// <summary>
        /// Yaw is in degrees, since PlotVertex.Rotate converts it, and the corners turn about
        /// Center by it; pitch and roll are only stored here.
        /// </summary>
        protected float m_yaw;
        protected float m_pitch;
        protected float m_roll;
        protected float[] m_data;
        protected PlotObjectTarget m_selectionTarget;
        protected bool m_targetsEnabled;
        /// <summary>
        /// Vertex indexes collected by AddTarget while TargetsEnabled is true.
        /// </summary>
        protected List<int> m_targets = new List<int>();

        /// <summary>
        /// Set once, when the object is created.
        /// </summary>
        public DateTime TimeStamp = DateTime.Now;

        public PlotObjectHeightMap(int columns, int rows, float umPerPtX, float umPerPtY, float umPositionX, float umPositionY) 
            : this(columns, rows, umPerPtX, umPerPtY, umPositionX, umPositionY, 0, 0, 0)
        {

        }

        /// <summary>
        /// Allocates a zero-filled height buffer and a color buffer of the same length, with each
        /// color set to white at alpha 0 so every point starts fully transparent. Example: 4
        /// columns by 3 rows give 12 heights and 12 colors.
        /// </summary>
        public PlotObjectHeightMap(int columns, int rows, float umPerPtX, float umPerPtY, float umPositionX, float umPositionY, float yaw, float pitch, float roll)
        {
            m_columns = columns;
            m_rows = rows;
            m_data = new float[m_columns * m_rows];
            m_umPerPtX = umPerPtX;
            m_umPerPtY = umPerPtY;
            m_umPositionX = umPositionX;
            m_umPositionY = umPositionY;
            m_yaw = yaw;
            m_pitch = pitch;
            m_roll = roll;

            var defColor = System.Drawing.Color.FromArgb(0, System.Drawing.Color.White);
            var defColors = new System.Drawing.Color[m_columns * m_rows];
            for (var i = 0; i < defColors.Length; i++)
            {
                defColors[i] = defColor;
            }
            m_colors = defColors;
        }

        public virtual bool TargetsEnabled
        {
            set
            {
                m_targetsEnabled = value;
            }
            get
            {
                return m_targetsEnabled;
            }
        }

        /// <summary>
        /// Takes the caller's array itself, not a copy, and only when it has exactly as many
        /// entries as the current buffer. A null or wrongly sized array leaves the colors unchanged
        /// without error, and later writes by the caller into an accepted array show through
        /// GetColor.
        /// </summary>
        public virtual void UpdateColorBuffer(System.Drawing.Color[] colors)
        {
            try
            {
                System.Drawing.Color[] colorBuffer = m_colors;
                if ((colorBuffer != null) && (colors != null) && (colors.Length == colorBuffer.Length))
                {
                    m_colors = colors;
                }
            }
            catch (Exception e)
            {
                throw new Exception(@"'PlotObjectHeightMap.UpdateColorBuffer' error.", e);
            }
        }

        /// <summary>
        /// Stores the three angles only; TopLeft and the other corners pick up the new yaw on their
        /// next access.
        /// </summary>
        public virtual void Rotate(float yaw, float pitch, float roll)
        {
            m_yaw = yaw;
            m_pitch = pitch;
            m_roll = roll;
        }

        /// <summary>
        /// Maps a row-major index to its X/Y position and leaves z at 0. The column is index %
        /// Columns and the row is index / Columns, with Y counted down from the top so row 0 is the
        /// highest line. Example: 4 columns, 3 rows, 0.1 spacing and location (0,0) turn index 5
        /// into column 1, row 1, so x = 0.1 and y = 2 * 0.1 - 1 * 0.1 = 0.1. Indexes past the grid
        /// are not checked and give positions below it.
        /// </summary>
        public virtual PlotVertex this[int index]
        {
            get
            {
                PlotVertex vert = new PlotVertex();
                int x = index % m_columns;
                int y = index / m_columns;
                vert.x = (Location.x) + ((x) * m_umPerPtX);
                vert.y = (Location.y) + ((Rows - 1) * m_umPerPtY) - ((y) * m_umPerPtY);
                return vert;
            }
        }

        /// <summary>
        /// Scans every grid point and returns the index with the smallest X/Y distance to pt1,
        /// ignoring z. A tie keeps the lower index because only a strictly smaller distance
        /// replaces the best one, and an empty grid returns 0.
        /// </summary>
        public virtual int SelectVertex(PlotVertex pt1)
        {
            try
            {
                int index = 0;
                double min = double.PositiveInfinity;
                for (int i = 0; i < (Rows * Columns); i++)
                {
                    var dist = this[i] - pt1;
                    var mag = Math.Sqrt(dist.x * dist.x + dist.y * dist.y);
                    if (mag < min)
                    {
                        min = mag;
                        index = i;
                    }
                }

                return index;
            }
            catch (Exception e)
            {
                throw new Exception(@"'PlotObjectHeightMap.SelectVertex' error.", e);
            }
        }

        /// <summary>
        /// Returns every grid index whose position lies inside the axis-aligned box spanned by the
        /// two corners, given in either order and with edges included. The result is in row-major
        /// order, and it is null rather than an empty array when no point falls inside.
        /// </summary>
        public virtual int[] SelectVertexBox(PlotVertex pt1, PlotVertex pt2)
        {
            try
            {
                var indexList = new List<int>();

                for (int i = 0; i < m_rows; i++)
                {
                    for (int j = 0; j < m_columns; j++)
                    {
                        int index = i * m_columns + j;
                        var vert = this[index];
                        if ((vert.x >= Math.Min(pt1.x, pt2.x) && vert.x <= Math.Max(pt1.x, pt2.x)) &&
                            (vert.y >= Math.Min(pt1.y, pt2.y) && vert.y <= Math.Max(pt1.y, pt2.y)))
                        {
                            indexList.Add(index);
                        }
                    }
                }

                if (indexList.Count > 0)
                {
                    return indexList.ToArray();
                }

                return null;
            }
            catch (Exception e)
            {
                throw new Exception(@"'PlotObjectHeightMap.SelectVertexBox' error.", e);
            }
        }

        /// <summary>
        /// Projects pt onto the line through the two points, with u as the fraction of the way from
        /// linePt1 to linePt2, and returns the 3D distance from pt to that foot point. When the
        /// foot falls outside the segment (u below 0 or above 1), the method returns 0 instead of a
        /// distance. Example: a line from (0,0,0) to (2,0,0) and pt (1,1,0) give u = 0.5, foot
        /// (1,0,0) and distance 1.
        /// </summary>
        protected float DistancePointLine(PlotVertex linePt1, PlotVertex linePt2, PlotVertex pt)
        {
            float magLine = Magnitude(linePt2, linePt1);
            float u = (((pt.x - linePt1.x) * (linePt2.x - linePt1.x)) + ((pt.y - linePt1.y) * (linePt2.y - linePt1.y)) + ((pt.z - linePt1.z) * (linePt2.z - linePt1.z))) / (magLine * magLine);
            if (u < 0 || u > 1)
            {
                return 0;
            }

            PlotVertex inter = new PlotVertex();
            inter.x = linePt1.x + u * (linePt2.x - linePt1.x);
            inter.y = linePt1.y + u * (linePt2.y - linePt1.y);
            inter.z = linePt1.z + u * (linePt2.z - linePt1.z);

            return Magnitude(pt, inter);
        }

        /// <summary>
        /// Euclidean distance in 3D; swapping the arguments gives the same result.
        /// </summary>
        protected float Magnitude(PlotVertex pt1, PlotVertex pt2)
        {
            PlotVertex dist = new PlotVertex();

            dist.x = pt2.x - pt1.x;
            dist.y = pt2.y - pt1.y;
            dist.z = pt2.z - pt1.z;

            return (float)Math.Sqrt(dist.x * dist.x + dist.y * dist.y + dist.z * dist.z);
        }

        /// <summary>
        /// Resets only the color buffer, to a fresh array of the same length filled with
        /// transparent white; heights in m_data keep their values. An array obtained earlier from
        /// GetColors is no longer the live buffer afterwards.
        /// </summary>
        public virtual void ClearData()
        {
            var defColor = System.Drawing.Color.FromArgb(0, System.Drawing.Color.White);
            var colors = m_colors;
            colors = new System.Drawing.Color[colors.Length];
            for (var i = 0; i < colors.Length; i++)
            {
                colors[i] = defColor;
            }
            m_colors = colors;
        }

        /// <summary>
        /// An out-of-range index returns transparent white instead of throwing.
        /// </summary>
        public virtual System.Drawing.Color GetColor(int index)
        {
            var colorBuffer = m_colors;
            if (index >= 0 && index < colorBuffer.Length)
            {
                return colorBuffer[index];
            }
            return System.Drawing.Color.FromArgb(0, System.Drawing.Color.White);
        }

        /// <summary>
        /// Returns the live buffer, so writes into it change the stored colors directly.
        /// </summary>
        public virtual System.Drawing.Color[] GetColors()
        {
            var colorBuffer = m_colors;
            return colorBuffer;
        }

        /// <summary>
        /// Writes into the current buffer in place; an out-of-range index is ignored.
        /// </summary>
        public virtual void SetColor(int index, System.Drawing.Color color)
        {
            var colorBuffer = m_colors;
            if (index >= 0 && index < colorBuffer.Length)
                colorBuffer[index] = color;
        }
        public virtual void SetZ(int index, float z)
        {
        }

        /// <summary>
        /// Clears the list whether or not targets are enabled.
        /// </summary>
        public virtual void ClearTargets()
        {
            m_targets.Clear();
        }

        /// <summary>
        /// Calls made while targets are disabled are dropped, and duplicate indexes are kept.
        /// </summary>
        public virtual void AddTarget(int iVertex)
        {
            if (TargetsEnabled)
            {
                m_targets.Add(iVertex);
            }
        }

        /// <summary>
        /// Buffer.BlockCopy counts bytes, hence 4 per float. A shorter array overwrites only the
        /// leading values and leaves the rest, while a longer one is ignored entirely.
        /// </summary>
        public virtual void WriteDataBuffer(float[] data)
        {
            if (data.Length <= m_data.Length)
                Buffer.BlockCopy(data, 0, m_data, 0, 4 * data.Length);
        }

        /// <summary>
        /// Copies exactly one row of Columns floats into row iLine, starting at byte offset 4 *
        /// Columns * iLine. data must hold at least Columns values and iLine must lie inside the
        /// grid, otherwise BlockCopy throws an ArgumentException.
        /// </summary>
        public virtual void WriteDataLine(int iLine, float[] data)
        {
            Buffer.BlockCopy(data, 0, m_data, 4 * m_columns * iLine, 4 * m_columns);
        }

        /// <summary>
        /// Returns the live buffer, not a copy.
        /// </summary>
        public virtual float[] Data 
        { 
            get
            {
                return m_data;
            }
        }

        public virtual string DataType
        {
            set
            {
                m_dataType = value;
            }
            get
            {
                return m_dataType;
            }
        }

        public virtual string Label
        {
            set
            {
                m_label = value;
            }
            get
            {
                return m_label;
            }
        }

        public virtual Lorvovia.Metric.Metric Units
        {
            set
            {
                m_units = value;
            }
            get
            {
                return m_units;
            }
        }

        public virtual Lorvovia.Metric.Prefix UnitPrefix
        {
            set
            {
                m_unitPrefix = value;
            }
            get
            {
                return m_unitPrefix;
            }
        }

        /// <summary>
        /// Joins the DataUnit prefix and metric strings for the Z values.
        /// </summary>
        public virtual string UnitString
        {

            get
            {
                return DataUnit.GetPrefixString(UnitPrefix) + DataUnit.GetMetricString(Units);
            }
        }

        /// <summary>
        /// The X/Y units are fixed at meters with the micro prefix, so XYUnitString always combines
        /// those two.
        /// </summary>
        public virtual Lorvovia.Metric.Metric XYUnits 
        { 
            get
            {
                return Lorvovia.Metric.Metric.Meters; 
            }
        }

        public virtual Lorvovia.Metric.Prefix XYUnitPrefix 
        { 
            get
            {
                return Lorvovia.Metric.Prefix.Micro; 
            }
        }

        public virtual string XYUnitString
        {
            get
            {
                return DataUnit.GetPrefixString(XYUnitPrefix) + DataUnit.GetMetricString(XYUnits);
            }
        }

        /// <summary>
        /// With zero yaw, the bounds come straight from the position and Size; otherwise they are
        /// the bounding box of the four rotated corners. Example: a 0.3 by 0.3 grid at (0,0) with
        /// yaw 45 has Center (0.15,0.15), its corners reach about 0.15 ± 0.212 along X, and so MinX
        /// is about -0.062.
        /// </summary>
        public virtual float MinX 
        { 
            get
            {
                if (Yaw != 0)
                    return Convert.ToSingle(Math.Min(TopLeft.x, Math.Min(TopRight.x, Math.Min(BottomRight.x, BottomLeft.x))));
                return m_umPositionX;
            }
        }

        public virtual float MaxX
        {
            get
            {
                if (Yaw != 0)
                    return Convert.ToSingle(Math.Max(TopLeft.x, Math.Max(TopRight.x, Math.Max(BottomRight.x, BottomLeft.x))));
                return m_umPositionX + this.Size.X;
            }
        }

        public virtual float MinY 
        { 
            get
            {
                if (Yaw != 0)
                    return Convert.ToSingle(Math.Min(TopLeft.y, Math.Min(TopRight.y, Math.Min(BottomRight.y, BottomLeft.y))));
                return m_umPositionY;
            }
        }

        public virtual float MaxY 
        { 
            get
            {
                if (m_yaw != 0)
                    return Convert.ToSingle(Math.Max(TopLeft.y, Math.Max(TopRight.y, Math.Max(BottomRight.y, BottomLeft.y))));
                return m_umPositionY + this.Size.Y;
            }
        }

        /// <summary>
        /// Center of the unrotated footprint, which rotation leaves in place, so it serves as the
        /// pivot for all four corners.
        /// </summary>
        public virtual PlotVertex Center
        {
            get
            {
                var size = this.Size;
                return new PlotVertex(m_umPositionX + (size.X * 0.5f), m_umPositionY + (size.Y * 0.5f), 0);
            }
        }

        /// <summary>
        /// Each corner is built from the unrotated footprint and then turned by yaw degrees about
        /// Center. Top means the larger Y, which matches row 0 in the indexer.
        /// </summary>
        public virtual PlotVertex TopLeft
        {
            get
            {
                var pt = new PlotVertex(m_umPositionX, m_umPositionY + Size.Y, 0);
                pt.Rotate(m_yaw, Center);
                return pt;
            }
        }

        public virtual PlotVertex TopRight
        {
            get
            {
                var pt = new PlotVertex(m_umPositionX + Size.X, m_umPositionY + Size.Y, 0);
                pt.Rotate(m_yaw, Center);
                return pt;
            }
        }

        public virtual PlotVertex BottomLeft
        {
            get
            {
                var pt = new PlotVertex(m_umPositionX, m_umPositionY, 0);
                pt.Rotate(m_yaw, Center);
                return pt;
            }
        }

        public virtual PlotVertex BottomRight
        {
            get
            {
                var pt = new PlotVertex(m_umPositionX + Size.X, m_umPositionY, 0);
                pt.Rotate(m_yaw, Center);
                return pt;
            }
        }

        public virtual PlotVertex Location
        {
            get
            {
                return new PlotVertex(m_umPositionX, m_umPositionY, 0);
            }
        }

        /// <summary>
        /// The span between the first and last samples, hence Columns - 1 and Rows - 1 intervals.
        /// Example: 4 columns at 0.1 spacing give 0.3, not 0.4, and a single column gives 0.
        /// </summary>
        public virtual PointF Size
        {
            get
            {
                var size = new System.Drawing.PointF();
                size.X = (m_columns - 1) * m_umPerPtX;
                size.Y = (m_rows - 1) * m_umPerPtY;
                return size;
            }
        }

        public virtual float ResolutionX
        {
            get
            {
                return m_umPerPtX;
            }
        }

        public virtual float ResolutionY
        {
            get
            {
                return m_umPerPtY;
            }
        }

        public virtual int Columns
        {
            get
            {
                return m_columns;
            }
        }

        public virtual int Rows
        {
            get
            {
                return m_rows;
            }
        }

        public virtual float Yaw
        {
            get
            {
                return m_yaw;
            }
            set
            {
                m_yaw = value;
            }
        }

        public virtual float Pitch
        {
            get
            {
                return m_pitch;
            }
            set
            {
                m_pitch = value;
            }
        }

        public virtual float Roll
        {
            get
            {
                return m_roll;
            }
            set
            {
                m_roll = value;
            }
        }

        public float DriftCorrectionX { get; set; }

        public float DriftCorrectionY { get; set; }

        /// <summary>
        /// Writes one text line per row in buffer order, so the first line holds row 0. Values use
        /// the invariant culture, so the decimal mark is always a period. The separator goes
        /// between values but not after the last one, and each line ends in CR LF.
        /// </summary>
        public virtual void ExportToCSV(System.IO.TextWriter writer, char separator)
        {
            for (int i = 0; i < Rows; i++)
            {
                for (int j = 0; j < Columns - 1; j++)
                {
                    int index = (Columns * i) + j;
                    writer.Write(Data[index].ToString(CultureInfo.InvariantCulture));
                    writer.Write(separator);
                }
                int index2 = (Columns * i) + Columns - 1;
                writer.Write(Data[index2].ToString(CultureInfo.InvariantCulture));
                writer.Write("\r\n");
            }
        }

        /// <summary>
        /// Writes a text header of key=value lines, each ended by a single LF byte, then zero
        /// padding, then every height as a 4-byte float. numWritten counts header bytes so that the
        /// padding can bring the header to a multiple of 4. Disposing the BinaryWriter at the end
        /// also closes the stream passed in.
        /// </summary>
        public virtual void ToGSF(System.IO.Stream stream)
        {
            using (var binaryWriter = new System.IO.BinaryWriter(stream))
            {
                byte EOL = 0x0A;
                byte padding = 0x00;
                int numWritten = 0;

                //Magic Header
                string header = "Gwyddion Simple Field 1.0";
                // ASCII encoding yields one byte per character, which keeps numWritten equal to
                // the bytes actually written; any non-ASCII character, as in a label, becomes a
                // question mark.
                byte[] strBuffer = System.Text.Encoding.ASCII.GetBytes(header);
                binaryWriter.Write(strBuffer);
                binaryWriter.Write(EOL);
                numWritten += strBuffer.Length + 1;

                //x resolution (int)
                header = "XRes=" + this.Columns.ToString(CultureInfo.InvariantCulture);
                strBuffer = System.Text.Encoding.ASCII.GetBytes(header);
                binaryWriter.Write(strBuffer);
                binaryWriter.Write(EOL);
                numWritten += strBuffer.Length + 1;

                //y resolution (int)
                header = "YRes=" + this.Rows.ToString(CultureInfo.InvariantCulture);
                strBuffer = System.Text.Encoding.ASCII.GetBytes(header);
                binaryWriter.Write(strBuffer);
                binaryWriter.Write(EOL);
                numWritten += strBuffer.Length + 1;

                //x scan distance (double)
                header = "XReal=" + DataValue.Convert(this.Size.X, Prefix.None, this.XYUnitPrefix).ToString(CultureInfo.InvariantCulture);
                strBuffer = System.Text.Encoding.ASCII.GetBytes(header);
                binaryWriter.Write(strBuffer);
                binaryWriter.Write(EOL);
                numWritten += strBuffer.Length + 1;

                //y scan distance (double)
                header = "YReal=" + DataValue.Convert(this.Size.Y, Prefix.None, this.XYUnitPrefix).ToString(CultureInfo.InvariantCulture);
                strBuffer = System.Text.Encoding.ASCII.GetBytes(header);
                binaryWriter.Write(strBuffer);
                binaryWriter.Write(EOL);
                numWritten += strBuffer.Length + 1;

                //x scan offset distance (double)
                header = "XOffset=" + DataValue.Convert(this.Location.x, Prefix.None, this.XYUnitPrefix).ToString(CultureInfo.InvariantCulture);
                strBuffer = System.Text.Encoding.ASCII.GetBytes(header);
                binaryWriter.Write(strBuffer);
                binaryWriter.Write(EOL);
                numWritten += strBuffer.Length + 1;

                //y scan offset distance (double)
                header = "YOffset=" + DataValue.Convert(this.Location.y, Prefix.None, this.XYUnitPrefix).ToString(CultureInfo.InvariantCulture);
                strBuffer = System.Text.Encoding.ASCII.GetBytes(header);
                binaryWriter.Write(strBuffer);
                binaryWriter.Write(EOL);
                numWritten += strBuffer.Length + 1;

                //z data type (string)
                header = "Title=" + this.Label.ToString(CultureInfo.InvariantCulture);
                strBuffer = System.Text.Encoding.ASCII.GetBytes(header);
                binaryWriter.Write(strBuffer);
                binaryWriter.Write(EOL);
                numWritten += strBuffer.Length + 1;

                //x & y units (string)
                header = "XYUnits=" + DataUnit.GetMetricString(this.XYUnits);
                strBuffer = System.Text.Encoding.ASCII.GetBytes(header);
                binaryWriter.Write(strBuffer);
                binaryWriter.Write(EOL);
                numWritten += strBuffer.Length + 1;

                //Z units (string)
                header = "ZUnits=" + DataUnit.GetMetricString(this.Units);
                strBuffer = System.Text.Encoding.ASCII.GetBytes(header);
                binaryWriter.Write(strBuffer);
                binaryWriter.Write(EOL);
                numWritten += strBuffer.Length + 1;

                //pad to multiple of 4
                int pad = 4 - (numWritten % 4);
                for (int i = pad; i > 0; i--)
                {
                    binaryWriter.Write(padding);
                }

                // BinaryWriter stores floats little-endian. Values leave in m_data's row-major
                // order, each passed through DataValue.Convert with the Z unit prefix.
                for (int i = 0; i < Data.Length; i++)
                {
                    binaryWriter.Write(Convert.ToSingle(DataValue.Convert(Data[i], Prefix.None, this.UnitPrefix)));
                }
            }
        }

        public virtual float PositionXUm
        {
            get
            {
                return m_umPositionX;
            }
            set
            {
                m_umPositionX = value;
            }
        }

        public virtual float PositionYUm
        {
            get
            {
                return m_umPositionY;
            }
            set
            {
                m_umPositionY = value;
            }
        }
    }

    /// <summary>
    /// A segment between two points with a color and style, which UpdateVertices turns into a
    /// vertex array. Selecting the line swaps in a blue solid look and keeps the previous color and
    /// style for when it is deselected.
    /// </summary>
    public abstract class PlotObjectLine : PlotObject
    {
        /// <summary>
        /// Solid, Normal, Dashed and Dotted are aliases of the two underlying values, so Dotted
        /// behaves exactly like DASHED.
        /// </summary>
        public enum LineType
        {
            REGULAR = 0,
            DASHED = 1,
            Solid = REGULAR, Normal = REGULAR, Dashed = DASHED, Dotted = DASHED   // the spellings Lorvovia.Plot2D and Lorvovia.PlugIns.Analysis2D use
        }

        protected System.Drawing.Color m_color = System.Drawing.Color.Black;
        protected PlotVertex[] m_vertices;
        protected PlotColor[] m_colors;
        protected PlotColor[] m_dashColors;
        protected PlotVertex m_pt1;
        protected PlotVertex m_pt2;
        protected LineType m_linetype;

        protected int m_numVertices;
        protected bool m_bSelected;

        /// <summary>
        /// Saved by Selected when the line becomes selected, and restored when it is deselected.
        /// </summary>
        protected LineType m_cachedLinetype;
        /// <summary>
        /// Set when UpdateVertices replaces the vertex array, and by Selected to report whether the
        /// selection changed.
        /// </summary>
        protected bool needsReset = true;
        /// <summary>
        /// Divisor in the dash count formula of UpdateVertices; a larger value gives fewer dash
        /// vertices.
        /// </summary>
        protected float m_stdsize = 1;
        protected System.Drawing.Color m_cachedColor = System.Drawing.Color.Black;

        /// <summary>
        /// The end points stay at the zero vertex until Point1 and Point2 are set.
        /// </summary>
        public PlotObjectLine()
        {
            m_numVertices = 2;
            m_linetype = LineType.REGULAR;
            m_vertices = new PlotVertex[2];
        }

        /// <summary>
        /// Reserves four vertices for a dashed line, but UpdateVertices resizes the array to its
        /// length-dependent count before the vertices are filled.
        /// </summary>
        public PlotObjectLine(PlotVertex pt1, PlotVertex pt2, System.Drawing.Color color, LineType type = LineType.REGULAR)
        {
            m_pt1 = pt1;
            m_pt2 = pt2;
            m_color = color;
            m_linetype = type;

            if (m_linetype == LineType.DASHED)
                m_numVertices = 4;
            else
                m_numVertices = 2;

            m_vertices = new PlotVertex[m_numVertices];
        }

        /// <summary>
        /// A solid line gets its two end points. A dashed line gets an even number of evenly spaced
        /// points from Point1 to Point2 inclusive, all at Point1's z, with the count growing with
        /// the XY length. Example: length 10 and m_stdsize 1 give floor(2.809 + 1) * 2 = 6 points,
        /// each one fifth of the way further along. A zero-length line still gets 2 points, both at
        /// Point1.
        /// </summary>
        public virtual void UpdateVertices()
        {
            if (LineType.REGULAR == m_linetype)
            {
                // Scaling by 1 copies the end points.
                m_vertices[0] = new PlotVertex(m_pt1, 1);
                m_vertices[1] = new PlotVertex(m_pt2, 1);
                return;
            }
            else
            {
                float lineDistX = m_pt2.x - m_pt1.x;
                float lineDistY = m_pt2.y - m_pt1.y;
                float length = (float)Math.Sqrt((lineDistX * lineDistX) + (lineDistY * lineDistY));
                int numSegs = (int)(Math.Floor((0.2809f * length / m_stdsize) + 1) * 2);
                float segPerVert = lineDistX / (numSegs - 1);
                float vertPerSeg = lineDistY / (numSegs - 1);

                // The array is reallocated only when the count changes, and needsReset flags that
                // change.
                if (m_vertices.Length != numSegs)
                {
                    needsReset = true;
                    m_vertices = new PlotVertex[numSegs];
                }

                for (int i = 0; i < numSegs; i++)
                {
                    m_vertices[i] = new PlotVertex(m_pt1.x + (segPerVert * i), m_pt1.y + (vertPerSeg * i), m_pt1.z);
                }

                m_numVertices = numSegs;
            }
        }

        public virtual PlotVertex Point1
        {
            get
            {
                return m_pt1;
            }
            // Stores a copy of the value; UpdateVertices must run afterwards to rebuild the
            // vertices.
            set
            {
                m_pt1 = new PlotVertex(value, 1);
            }
        }
        public virtual PlotVertex Point2
        {
            get
            {
                return m_pt2;
            }
            set
            {
                m_pt2 = new PlotVertex(value, 1);
            }
        }
        /// <summary>
        /// Only a real change of state does anything. Selecting saves the current color and style
        /// and forces blue solid, and deselecting restores them. Setting true twice therefore keeps
        /// the original saved look rather than saving the blue one. needsReset ends up reporting
        /// whether this call changed the state.
        /// </summary>
        public virtual bool Selected
        {
            get
            {
                return m_bSelected;
            }
            set
            {
                needsReset = !(m_bSelected == value);
                m_bSelected = value;
                if (needsReset)
                {
                    if(value)
                    {
                        m_cachedColor = m_color;
                        m_cachedLinetype = m_linetype;
                        m_color = Color.Blue;
                        m_linetype = LineType.REGULAR;
                    }
                    else
                    {
                        m_color = m_cachedColor;
                        m_linetype = m_cachedLinetype;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A rectangle with a centered cross, stored as nine vertices. Vertices 0 to 4 trace the
    /// rectangle and return to its first corner, 5 and 6 form the horizontal bar, and 7 and 8 the
    /// vertical bar, each bar half the box's width or height long.
    /// </summary>
    public abstract class PlotObjectTarget : PlotObject
    {
        protected PlotVertex[] m_vertices;
        protected System.Drawing.Color m_color = System.Drawing.Color.DodgerBlue;
        public bool ShowXHair = true;
        public bool ShowBox = true;

        protected float m_umPositionX;
        protected float m_umPositionY;
        protected float m_umPositionZ;
        protected float m_rotateZ;
        protected float m_umWidth = .1f;
        protected float m_umHeight = .1f;

        /// <summary>
        /// The vertex array holds nine default zero vertices until MoveTarget or SizeTarget fills
        /// it.
        /// </summary>
        public PlotObjectTarget(float x, float y, float z, float width, float height)
        {
            m_umPositionX = x;
            m_umPositionY = y;
            m_umPositionZ = z;
            m_umWidth = width;
            m_umHeight = height;
            m_vertices = new PlotVertex[9];
        }

        public PlotObjectTarget(float x, float y, float z, float width, float height, System.Drawing.Color color)
        {
            m_umPositionX = x;
            m_umPositionY = y;
            m_umPositionZ = z;
            m_umWidth = width;
            m_umHeight = height;
            m_color = color;
            m_vertices = new PlotVertex[9];
        }

        public virtual void MoveTarget(float x, float y, float z)
        {
            m_umPositionX = x;
            m_umPositionY = y;
            m_umPositionZ = z;
            UpdateVertices();

        }

        public virtual void SizeTarget(float width, float height)
        {
            m_umWidth = width;
            m_umHeight = height;
            UpdateVertices();

        }

        /// <summary>
        /// Builds the nine vertices around the center, then rotates all of them by RotateZ degrees
        /// about it. Example: center (1,1), width 0.2, height 0.1 and no rotation give corners at x
        /// 0.9 and 1.1 and y 0.95 and 1.05, a horizontal bar from 0.95 to 1.05, and a vertical bar
        /// from 0.975 to 1.025.
        /// </summary>
        protected void UpdateVertices()
        {
            float hw = m_umWidth / 2;
            float hh = m_umHeight / 2;
            m_vertices[0] = new PlotVertex(m_umPositionX - hw, m_umPositionY - hh, m_umPositionZ);
            m_vertices[1] = new PlotVertex(m_umPositionX - hw, m_umPositionY + hh, m_umPositionZ);
            m_vertices[2] = new PlotVertex(m_umPositionX + hw, m_umPositionY + hh, m_umPositionZ);
            m_vertices[3] = new PlotVertex(m_umPositionX + hw, m_umPositionY - hh, m_umPositionZ);
            m_vertices[4] = new PlotVertex(m_umPositionX - hw, m_umPositionY - hh, m_umPositionZ);

            float qw = m_umWidth / 4;
            float qh = m_umHeight / 4;
            m_vertices[5] = new PlotVertex(m_umPositionX - qw, m_umPositionY, m_umPositionZ);
            m_vertices[6] = new PlotVertex(m_umPositionX + qw, m_umPositionY, m_umPositionZ);
            m_vertices[7] = new PlotVertex(m_umPositionX, m_umPositionY - qh, m_umPositionZ);
            m_vertices[8] = new PlotVertex(m_umPositionX, m_umPositionY + qh, m_umPositionZ);

            for (int i = 0; i < 9; i++)
            {
                m_vertices[i] = RotateAbout(m_vertices[i], new PointF(m_umPositionX, m_umPositionY), this.m_rotateZ);
            }
        }

        /// <summary>
        /// Standard 2D rotation about the pivot, counter-clockwise for positive angles with Y up,
        /// keeping z. The radian value passes through float, so it carries only single precision.
        /// </summary>
        private PlotVertex RotateAbout(PlotVertex pt, PointF pivot, float angle)
        {
            double x = pt.x - pivot.X;
            double y = pt.y - pivot.Y;
            double rad = (float)(angle * (Math.PI / 180));
            return new PlotVertex((float)(x * Math.Cos(rad) - y * Math.Sin(rad)) + pivot.X, (float)(x * Math.Sin(rad) + y * Math.Cos(rad)) + pivot.Y, pt.z);
        }

        public virtual float Width 
        { 
            get
            {
                return m_umWidth;
            }
        }

        public virtual float Height 
        { 
            get
            {
                return m_umHeight;
            }
        }

        public virtual float X
        {
            get
            {
                return m_umPositionX;
            }
        }

        public virtual float Y
        {
            get
            {
                return m_umPositionY;
            }
        }

        public virtual float Z
        {
            get
            {
                return m_umPositionZ;
            }
        }

        /// <summary>
        /// Setting this alone does not move the vertices; the new angle applies on the next
        /// MoveTarget or SizeTarget.
        /// </summary>
        public virtual float RotateZ
        {
            get
            {
                return m_rotateZ;
            }
            set
            {
                m_rotateZ = value;
            }
        }
    }

    /// <summary>
    /// Holds one prototype target whose size applies to every point in m_targetPoints.
    /// </summary>
    public abstract class PlotObjectTargetList : PlotObject
    {
        protected PlotObjectTarget m_target; //prototype the list using a single PlotObjectTarget
        protected List<PlotVertex> m_targetPoints = new List<PlotVertex>();
        public bool ShowXHair = true;
        public bool ShowBox = true;

        /// <summary>
        /// The size arguments go unused and m_target is not assigned here, so Resize, Width and
        /// Height need m_target to be set first.
        /// </summary>
        public PlotObjectTargetList(float width, float height)
        {

        }

        public virtual void Resize(float width, float height)
        {
            m_target.SizeTarget(width, height);
        }

        public virtual float Width
        {
            get
            {
                return m_target.Width;
            }
        }

        public virtual float Height
        {
            get
            {
                return m_target.Height;
            }
        }

        /// <summary>
        /// Stores a copy of loc; duplicates are kept.
        /// </summary>
        public virtual void AddTarget(PlotVertex loc)
        {
            this.m_targetPoints.Add(new PlotVertex(loc, 1));
        }

        public virtual void ClearTargets()
        {
            this.m_targetPoints.Clear();
        }

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public virtual List<PlotVertex> TargetPoints
        {
            get
            {
                return this.m_targetPoints;
            }
        }
    }

    /// <summary>
    /// Keeps a measuring line and a caption quad. Move places the line between two points and sizes
    /// the quad from the bitmap's pixel size and the scale. It then centers the quad on the
    /// segment's midpoint, along the segment's angle, and redraws the bitmap with the measured
    /// length.
    /// </summary>
    public abstract class PlotObjectRuler : PlotObject
    {
        protected PlotObjectLine m_lineObject;
        protected const int bmpWidth = 256;
        protected const int bmpHeight = 64;

        /// <summary>
        /// Min's text and significant digits seed the caption format in DrawRulerImage.
        /// </summary>
        public Lorvovia.Metric.DataValue Min = new Lorvovia.Metric.DataValue("-1 μm", double.NegativeInfinity, double.PositiveInfinity);
        public Lorvovia.Metric.DataValue Max = new Lorvovia.Metric.DataValue("1 μm", double.NegativeInfinity, double.PositiveInfinity);
        public double SystemRatio = 1.0;
        protected Lorvovia.Metric.DataUnit Units = new Lorvovia.Metric.DataUnit(Lorvovia.Metric.Metric.Meters, Lorvovia.Metric.Prefix.Micro);
        protected bool ShowTicks = true;
        protected bool LeftToRight = true;
        public float Height = 20; //in microns
        public float Width = 2; //in microns
        /// <summary>
        /// The four corners of the caption quad, which Move rewrites on every call.
        /// </summary>
        protected PlotVertex[] axisLine = new PlotVertex[]
        {
            new PlotVertex(-1, -.15f, 0),
            new PlotVertex(1, -.15f, 0),
            new PlotVertex(-1, .15f, 0),
            new PlotVertex(1, .15f, 0)
        };

        /// <summary>
        /// One color per axisLine corner, stored as ARGB integers.
        /// </summary>
        protected PlotColor[] colors = new PlotColor[] {new PlotColor(System.Drawing.Color.White.ToArgb()), 
                                                        new PlotColor(System.Drawing.Color.White.ToArgb()),
                                                        new PlotColor(System.Drawing.Color.White.ToArgb()),
                                                        new PlotColor(System.Drawing.Color.White.ToArgb())};

        protected System.Drawing.Bitmap m_image = new System.Drawing.Bitmap(bmpWidth, bmpHeight);

        public PlotObjectRuler()
        {
            this.Min.SignificantDigits = 1;
            this.Max.SignificantDigits = 1;
        }

        /// <summary>
        /// m_lineObject must be assigned before this is called. Height and Width convert the
        /// bitmap's pixel size into distance. Example: pxPerUm 32 gives Width 256 / 32 = 8 and
        /// Height 64 / 32 = 2. pt1 and pt2 are structs, so changing left and right below leaves the
        /// caller's points untouched.
        /// </summary>
        public virtual void Move(PlotVertex pt1, PlotVertex pt2, float pxPerUm, int pxWidth)
        {
            this.m_lineObject.Visible = true;
            this.m_lineObject.Point1 = pt1;
            this.m_lineObject.Point2 = pt2;
            this.m_lineObject.UpdateVertices();

            try
            {
                Height = Math.Abs(bmpHeight / pxPerUm);
                Width = Math.Abs(bmpWidth / pxPerUm);
                // Ordering by x makes deltaX zero or positive, so the angle is measured from the
                // left end. When the x values match, pt2 becomes left, so a vertical segment's
                // angle depends on which point is higher.
                PlotVertex left = (pt1.x < pt2.x) ? pt1 : pt2;
                PlotVertex right = (pt1.x < pt2.x) ? pt2 : pt1;
                double deltaX = right.x - left.x;
                double deltaY = right.y - left.y;
                double theta = 0;
                double distL2 = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);

                // The branches give the segment angle in the range 0 to 2π. Example: deltaX 3 and
                // deltaY -3 give atan(-1) + 2π = 7π/4. Coincident points leave theta at 0.
                if ((deltaX > 0) && (deltaY >= 0))
                {
                    theta = Math.Atan(deltaY / deltaX);
                }
                else if ((deltaX > 0) && (deltaY < 0))
                {
                    theta = Math.Atan(deltaY / deltaX) + 2 * Math.PI;
                }
                else if (deltaX < 0)
                {
                    theta = Math.Atan(deltaY / deltaX) + Math.PI;
                }
                else if ((deltaX == 0) && (deltaY > 0))
                {
                    theta = 0.5 * Math.PI;
                }
                else if ((deltaX == 0) && (deltaY < 0))
                {
                    theta = 1.5 * Math.PI;
                }

                // (deltaxup, deltayup) is the unit normal (-sin θ, cos θ) scaled by half the
                // height, so adding or subtracting it moves a point to one long edge of the quad
                // or the other.
                float deltaxup = -(float)((Height / 2) * Math.Sin(theta));
                float deltayup = (float)((Height / 2) * Math.Cos(theta));
                PlotVertex mid = new PlotVertex((left.x + right.x) / 2, (left.y + right.y) / 2, 0);
                // left and right are re-placed Width/2 either side of the midpoint along the
                // segment, so the quad keeps the bitmap's proportions whatever the segment's
                // length.
                left.x = (float)(mid.x - (Width / 2) * Math.Cos(theta));
                left.y = (float)(mid.y - (Width / 2) * Math.Sin(theta));
                right.x = (float)(mid.x + (Width / 2) * Math.Cos(theta));
                right.y = (float)(mid.y + (Width / 2) * Math.Sin(theta));
                // Corners 0 and 1 lie on the plus-normal side and 2 and 3 on the minus-normal
                // side, each pair running from left to right.
                axisLine[0].x = left.x + deltaxup;
                axisLine[0].y = left.y + deltayup;
                axisLine[1].x = right.x + deltaxup;
                axisLine[1].y = right.y + deltayup;
                axisLine[2].x = left.x - deltaxup;
                axisLine[2].y = left.y - deltayup;
                axisLine[3].x = right.x - deltaxup;
                axisLine[3].y = right.y - deltayup;

                if (bmpWidth != this.m_image.Width)
                {
                    this.m_image = new System.Drawing.Bitmap(bmpWidth, bmpHeight);
                }
                DrawRulerImage(this.m_image, (float)distL2);
            }
            catch { }
        }

        public virtual void SetUnits(Lorvovia.Metric.Metric metric, Lorvovia.Metric.Prefix prefix)
        {
            // Min and Max share this one new DataUnit instance.
            Units = new Lorvovia.Metric.DataUnit(metric, prefix);
            Min.Units = Units;
            Max.Units = Units;
        }

        /// <summary>
        /// Clears the bitmap to transparent and draws the distance as its caption. The value is
        /// converted from Prefix.None to micro, labelled as meters with the micro prefix, and
        /// formatted with Min's significant digits.
        /// </summary>
        protected void DrawRulerImage(System.Drawing.Bitmap bitmap, float distance)
        {
            System.Drawing.Graphics g;
            System.Drawing.Font font;
            System.Drawing.SizeF size;

            g = System.Drawing.Graphics.FromImage(bitmap);
            g.Clear(System.Drawing.Color.Transparent);

            Lorvovia.Metric.DataValue measurement = new Lorvovia.Metric.DataValue(Min.String, double.NegativeInfinity, double.PositiveInfinity);
            measurement.Metric = Lorvovia.Metric.Metric.Meters;
            measurement.Prefix = Lorvovia.Metric.Prefix.Micro;
            measurement.SignificantDigits = Min.SignificantDigits;
            measurement.Value = Lorvovia.Metric.DataValue.Convert(distance, Lorvovia.Metric.Prefix.None, Lorvovia.Metric.Prefix.Micro);
            
            //go as big as possible, within reason
            float fsize = 18;
            font = new System.Drawing.Font("Calibri", fsize);
            string caption = measurement.String;
            size = g.MeasureString(caption, font);
            // Shrinks the font from 18 in steps of 2, disposing each discarded font, until the
            // caption fits the bitmap width.
            while (size.Width > bitmap.Width)
            {
                fsize -= 2;
                font.Dispose();
                font = new System.Drawing.Font("Calibri", fsize);
                size = g.MeasureString(caption, font);
            }
            // Centers the text horizontally, with its bottom 2 pixels above the vertical middle.
            var xoff = bitmap.Width * .5f - size.Width * .5f;
            var yoff = bitmap.Height * .5f - size.Height - 2;

            // A white copy offset 1 pixel right and down sits behind the black text for contrast.
            g.DrawString(caption, font, System.Drawing.Brushes.White, new PointF(xoff + 1, yoff + 1));
            g.DrawString(caption, font, System.Drawing.Brushes.Black, new PointF(xoff, yoff));
            font.Dispose();
            g.Dispose();
        }
    }

    /// <summary>
    /// Plain value type for a point, so each copy is independent.
    /// </summary>
    public struct PlotVertex
    {
        public float x, y, z;

        public PlotVertex(float _x, float _y, float _z)
        {
            x = _x; y = _y; z = _z;
        }

        /// <summary>
        /// Multiplies each component by scale; a scale of 1 is the copy idiom used throughout.
        /// </summary>
        public PlotVertex(PlotVertex vertex, float scale)
        {
            x = vertex.x * scale;
            y = vertex.y * scale;
            z = vertex.z * scale;
        }

        public static PlotVertex operator *(PlotVertex v, double f)
        {
            return new PlotVertex((float)(v.x * f), (float)(v.y * f), (float)(v.z * f));
        }

        public static PlotVertex operator *(double f, PlotVertex v)
        {
            return v * f;
        }

        public static PlotVertex operator /(PlotVertex v, double f)
        {
            return new PlotVertex((float)(v.x / f), (float)(v.y / f), (float)(v.z / f));
        }

        public static PlotVertex operator +(PlotVertex v1, PlotVertex v2)
        {
            return new PlotVertex(v1.x + v2.x, v1.y + v2.y, v1.z + v2.z);
        }

        public static PlotVertex operator -(PlotVertex v1, PlotVertex v2)
        {
            return new PlotVertex(v1.x - v2.x, v1.y - v2.y, v1.z - v2.z);
        }

        /// <summary>
        /// Turns the point by angle degrees about center in the XY plane, counter-clockwise for
        /// positive angles with Y up, and leaves z alone. Example: (1,0) about (0,0) by 90 gives
        /// (0,1), up to rounding. Because the method changes this instance, calling it on a copy
        /// leaves the source unchanged.
        /// </summary>
        public void Rotate(double angle, PlotVertex center)
        {
            double rad = angle * (Math.PI / 180);
            float newx = (float)((this.x - center.x) * Math.Cos(rad) - (this.y - center.y) * Math.Sin(rad)) + center.x;
            float newy = (float)((this.x - center.x) * Math.Sin(rad) + (this.y - center.y) * Math.Cos(rad)) + center.y;
            this.x = newx;
            this.y = newy;
        }
    }

    /// <summary>
    /// Packs a color as a single ARGB integer, the form Color.ToArgb produces.
    /// </summary>
    public struct PlotColor
    {
        public PlotColor(int _color)
        {
            this.color = _color;
        }

        public int color;
    }

    /// <summary>
    /// A pair of float texture coordinates, both set by the constructor.
    /// </summary>
    public struct P3DTextureCoordinate
    {
        public P3DTextureCoordinate(float _tu, float _tv)
        {
            this.tu = _tu;
            this.tv = _tv;
        }

        public float tu, tv;
    }

}
