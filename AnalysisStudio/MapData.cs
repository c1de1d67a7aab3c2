/*
 * Holds one rectangular map of float samples, Columns times Rows values, with its grid spacing in
 * microns, its origin, orientation angles, drift correction, units and tags. Copy and the copy
 * constructor make a deep copy of the samples and tags, Clone builds on that, CopyDataBuffer fills
 * the samples from a caller's array, and AsPlotHeightMap turns the map into a new plot height map.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using System.Drawing;

namespace AnalysisStudio
{
    public class MapData:ICloneable
    {
        protected float m_umPositionX;
        protected float m_umPositionY;

        /// <summary>
        /// The 4 by 4 defaults and the 16-sample array apply only until a constructor body runs;
        /// both constructors replace them.
        /// </summary>
        protected int m_columns = 4;    // Number of columns
        protected int m_rows = 4;       // Number of rows

        protected float[] m_data = new float[16]; // array representing a heightmap

        protected float m_umPerPtX = 0.1f; // Number of microns per Pt
        protected float m_umPerPtY = 0.1f; // Number of microns per Pt

        protected List<PlotTag> m_tags = new List<PlotTag>();

        /// <summary>
        /// The sample array is sized columns times rows, and a negative product makes the
        /// allocation throw. Text fields start empty, units and prefix as none, and the time stamp
        /// as the local time of creation.
        /// </summary>
        public MapData(int columns, int rows, float umPerPtX, float umPerPtY, float umPositionX, float umPositionY)
        {
            m_columns = columns;
            m_rows = rows;
            m_data = new float[columns * rows];
            m_umPerPtX = umPerPtX;
            m_umPerPtY = umPerPtY;
            m_umPositionX = umPositionX;
            m_umPositionY = umPositionY;

            DataType = "";
            Label = "";
            Units = Lorvovia.Metric.Metric.None;
            UnitPrefix = Prefix.None;
            TimeStamp = DateTime.Now;
        }

        public MapData(MapData obj)
        {
            // Field initialisers run first, then Copy overwrites every field, so no default
            // survives.
            Copy(obj);
        }

        public List<PlotTag> Tags
        {
            get { return m_tags; }
        }

        public DateTime TimeStamp { get; set; }
        public Metric Units { get; set; }
        public Prefix UnitPrefix { get; set; }
        public string Label { get; set; }
        public string DataType { get; set; }

        public float[] Data
        {
            get { return m_data; }
        }

        public int Columns
        {
            get { return m_columns; }
        }

        public int Rows
        {
            get { return m_rows; }
        }

        public PlotVertex Location
        {
            get
            {
                PlotVertex vp = new PlotVertex(m_umPositionX, m_umPositionY, 0);
                return vp;
            }
        }

        /// <summary>
        /// Span from first to last sample, not count times spacing: 4 columns at 0.1 µm give (4 −
        /// 1) × 0.1 = 0.3 µm, and a single column gives 0.
        /// </summary>
        public PointF Size
        {
            get
            {
                PointF size = new PointF((m_columns - 1) * m_umPerPtX, (m_rows - 1) * m_umPerPtY);
                return size;
            }
        }

        public float ResolutionX
        {
            get { return m_umPerPtX; }
        }

        public float ResolutionY
        {
            get { return m_umPerPtY; }
        }

        public float Pitch { get; set; } // radians
        public float Yaw { get; set; } // radians
        public float Roll { get; set; } // radians
        public float DriftCorrectionX { get; set; } // uM
        public float DriftCorrectionY { get; set; } // uM

        /// <summary>
        /// Deep copy: the sample array is cloned and each tag is cloned into a new list, so
        /// changing the samples or the tag list of one map does not affect the other. Pitch, yaw,
        /// roll and drift correction are copied as well.
        /// </summary>
        public void Copy(MapData obj)
        {
            m_columns = obj.m_columns;
            m_rows = obj.m_rows;
            m_data = (float[])obj.m_data.Clone();
            m_umPerPtX = obj.m_umPerPtX;
            m_umPerPtY = obj.m_umPerPtY;
            m_umPositionX = obj.m_umPositionX;
            m_umPositionY = obj.m_umPositionY;
            m_tags = obj.m_tags.ConvertAll<PlotTag>(tag => (PlotTag)tag.Clone());

            TimeStamp = obj.TimeStamp;
            Units = obj.Units;
            UnitPrefix = obj.UnitPrefix;
            Label = obj.Label;
            DataType = obj.DataType;
            Pitch = obj.Pitch;
            Yaw = obj.Yaw;
            Roll = obj.Roll;
            DriftCorrectionX = obj.DriftCorrectionX;
            DriftCorrectionY = obj.DriftCorrectionY;
        }

        public object Clone()
        {
            return new MapData(this);
        }

        // Copying our data into a larger array is fine, but
        // copying a larger array into our smaller buffer is not
        // good.  Throw an exception if we do so
        public void CopyDataBuffer(float[] data)
        {
            // BlockCopy counts bytes, hence 4 per float. A shorter input fills only the front: 10
            // values into a 16-sample map copy 40 bytes and leave the last 6 samples as they were;
            // a longer input throws and nothing is copied.
            if(data.Length <= m_data.Length)
                System.Buffer.BlockCopy(data, 0, m_data, 0, 4 * data.Length);
            else
                throw new Exception("MapData buffer length is insufficient."); // No free lunch.
        }

        // Create a PlotObjectHeightMap from the internal data
        public PlotObjectHeightMap AsPlotHeightMap() // POST: self unchanged
        {
            // Each call builds a new height map; the factory receives yaw, pitch and roll in that
            // order, and drift correction is not passed on.
            var factory = new Lorvovia.Plot2D.PlotFactory2D();

            PlotObjectHeightMap map =
                factory.CreateHeightMap(Columns, Rows, ResolutionX, ResolutionY,
                                        m_umPositionX, m_umPositionY,
                                        Yaw, Pitch, Roll);
            map.DataType = DataType;
            map.Label = Label;
            map.Units = Units;
            map.UnitPrefix = UnitPrefix;
            map.TimeStamp = TimeStamp;

            map.WriteDataBuffer(Data);
            map.Tags.AddRange(
                Tags.ConvertAll<PlotTag>(tag => (PlotTag)tag.Clone())); // Deep copy tags

            return map;
        }
    }
}
