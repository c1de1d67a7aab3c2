/*
 * Holds one 2D sampled map as a jagged array indexed [column][row], along with the physical X and
 * Y ranges it spans, the unit strings of X, Y and Z, acquisition metadata and display defaults.
 * Both height-map constructors chain into the flat float constructor. That one chains into the
 * metric constructor and then reshapes the row-major samples into columns. Columns, Rows,
 * ResolutionX and ResolutionY are computed on each read from m_data and the ranges, so they follow
 * any later change to either. Copy deep-copies the sample arrays, and Clone and Duplicate go
 * through it, so a clone never shares samples with its source.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

using Lorvovia.PlugIns.Analysis;

namespace Lorvovia.PlugIns.Analysis2D
{
    public class PlugInData2D : PlugInData, ICloneable
    {
        private string m_xMetric = "None";
        private double m_xMin = 0.0;
        private double m_xMax = 10.0;

        private string m_yMetric = "None";
        private double m_yMin = 0.0;
        private double m_yMax = 10.0;

        private string m_zMetric = "None";

        private double[][] m_data = null;

        /// <summary>
        /// Instances not built from a height map keep the time they were created.
        /// </summary>
        private DateTime m_timestamp = DateTime.Now;
        private double m_scanAngle = 0.0;
        private double m_driftCorrectionX = 0.0;
        private double m_driftCorrectionY = 0.0;

        /// <summary>
        /// No constructor in this class sets the display defaults below; only their setters and
        /// Copy change them.
        /// </summary>
        private string m_defaultPalette = "YellowBrown";
        private double m_defaultZRange = 20.0;
        private bool m_bZRangeIsUnsigned = false;
        private double m_defaultContrast = 0.5;
        private double m_defaultOffset = 0.5;

        public PlugInData2D()
        {
        }

        /// <summary>
        /// The field initializers run first, then Copy overwrites every field with the values of
        /// obj.
        /// </summary>
        public PlugInData2D(PlugInData2D obj)
        {
            Copy(obj);
        }

        /// <summary>
        /// Stores data by reference without copying it, so the caller and this object share the
        /// same arrays. The outer index of data is the column and the inner index is the row.
        /// </summary>
        public PlugInData2D(double[][] data,
            string xMetric, double xMin, double xMax,
            string yMetric, double yMin, double yMax, string zMetric)
            : this()
        {
            m_data = data;
            m_xMetric = xMetric;
            m_xMin = xMin;
            m_xMax = xMax;
            m_yMetric = yMetric;
            m_yMin = yMin;
            m_yMax = yMax;
            m_zMetric = zMetric;
        }

        /// <summary>
        /// Builds the [column][row] array from row-major samples, so data[r * cols + c] lands in
        /// m_data[c][r]. With rows = 2 and cols = 3, data[4] goes to column 1, row 1. The ranges
        /// default to 0 and the metrics to empty strings.
        /// </summary>
        public PlugInData2D(float[] data, int rows, int cols, double xMin = 0, double xMax = 0, 
            double yMin = 0, double yMax = 0, string xMetric = "", string yMetric = "", string zMetric = "")
            : this(null, xMetric, xMin, xMax, yMetric, yMin, yMax, zMetric)
        {
            // Replaces the null passed to the chained constructor with cols arrays of rows samples
            // each. data must hold at least rows * cols values.
            m_data = new double[cols][];
            for(int c = 0; c < cols; c++) {
                m_data[c] = new double[rows];
            }
            for(int r = 0; r < rows; r++) {
                for(int c = 0; c < cols; c++) {
                    m_data[c][r] = data[r * cols + c];
                }
            }
        }

        /// <summary>
        /// The sample grid comes from hmap.Samples, with Resolution.Y rows and Resolution.X
        /// columns. X spans Position.X to Position.X + Size.X and Y works the same way, both in
        /// micrometres. Z joins the unit prefix with the unit name.
        /// </summary>
        public PlugInData2D(Lorvovia.AXD.HeightMap hmap)
            : this(hmap.Samples, hmap.Resolution.Y, hmap.Resolution.X,
            hmap.Position.X, hmap.Position.X + hmap.Size.X,
            hmap.Position.Y, hmap.Position.Y + hmap.Size.Y,
            "μm", "μm", hmap.UnitPrefix + hmap.Units)
        {
            Name = hmap.Label;
            this.DataType = hmap.DataChannel;
            this.DataTypeLabel = hmap.DataChannel;
            this.m_timestamp = hmap.TimeStamp;
            this.m_scanAngle = hmap.Rotation.Yaw;
            this.m_driftCorrectionX = hmap.DriftCorrectionX;
            this.m_driftCorrectionY = hmap.DriftCorrectionY;
            // Only the first space-separated token of the ScanRate tag is parsed, and a comma is
            // accepted as the decimal separator, so "1,5 Hz" gives 1.5. A missing or blank tag
            // leaves ScanRate unchanged, while any exception during lookup or parsing sets it to
            // 0.
            try {
                string val = hmap.Tags.Find(t => t.Name == "ScanRate")?.Value;
                if (!string.IsNullOrWhiteSpace(val)) {
                    this.ScanRate = Double.Parse(val.Split(new char[] { ' ' })[0].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                }
            } catch {
                this.ScanRate = 0;
            }
        }

        // A plotted height map; doUseGlobalCoordinates keeps its place on the stage, else X/Y start at 0.
        public PlugInData2D(Lorvovia.Plot.PlotObjectHeightMap hm, bool doUseGlobalCoordinates)
            : this(hm.Data, hm.Rows, hm.Columns,
            doUseGlobalCoordinates ? hm.MinX : 0, doUseGlobalCoordinates ? hm.MaxX : hm.MaxX - hm.MinX,
            doUseGlobalCoordinates ? hm.MinY : 0, doUseGlobalCoordinates ? hm.MaxY : hm.MaxY - hm.MinY,
            hm.XYUnitString, hm.XYUnitString, hm.UnitString)
        {
            // The chained constructor already built the samples and ranges from hm, so only the
            // name, data type, time and position metadata remain to copy.
            Name = hm.Label;
            this.DataType = hm.DataType;
            this.DataTypeLabel = hm.DataType;
            this.m_timestamp = hm.TimeStamp;
            this.m_scanAngle = hm.Yaw;
            this.m_driftCorrectionX = hm.DriftCorrectionX;
            this.m_driftCorrectionY = hm.DriftCorrectionY;
        }

        /// <summary>
        /// Hidden from XML; the samples are serialized through DataBase64 instead. The setter
        /// stores the array by reference.
        /// </summary>
        [XmlIgnore]
        public double[][] Data 
        {
            get {
                return m_data;
            }
            set {
                m_data = value;
            }
        }

        /// <summary>
        /// Encodes each column as one Base64 string, so the XML element holds one entry per column.
        /// A null array is written as null and read back as null.
        /// </summary>
        [XmlElement("Data")]
        public string[] DataBase64 
        {
            get {
                if (m_data != null) {
                    string[] data = new string[m_data.Length];
                    for (int i = 0; i < m_data.Length; i++) {
                        data[i] = Lorvovia.AXD.Data.SamplesToBase64(m_data[i]);
                    }
                    return data;
                }
                return null;
            }
            set {
                // Cleared first so that a null value leaves no stale samples behind.
                m_data = null;
                if (value != null) {
                    m_data = new double[value.Length][];
                    for (int i = 0; i < value.Length; i++) {
                        m_data[i] = Lorvovia.AXD.Data.Base64ToSamples(value[i]);
                    }
                }
            }
        }

        public DateTime TimeStamp
        {
            get 
            {
                return m_timestamp;
            }
        }

        public double ScanAngle
        {
            get 
            {
                return m_scanAngle;
            }
        }

        public double DriftCorrectionX
        {
            get 
            {
                return m_driftCorrectionX;
            }
        }

        public double DriftCorrectionY
        {
            get 
            {
                return m_driftCorrectionY;
            }
        }

        /// <summary>
        /// Requires Data to be non-null; the column count is the length of the outer array.
        /// </summary>
        public int Columns
        {
            get
            {
                return m_data.Length;
            }
        }

        /// <summary>
        /// Reads the length of the first column, so it assumes at least one column exists and that
        /// all columns are equally long.
        /// </summary>
        public int Rows
        {
            get
            {
                return m_data[0].Length;
            }
        }

        public string MetricX
        {
            get
            {
                return m_xMetric;
            }
            set
            {
                m_xMetric = value;
            }
        }

        public double MinX
        {
            get
            {
                return m_xMin;
            }
            set
            {
                m_xMin = value;
            }
        }

        public double MaxX
        {
            get
            {
                return m_xMax;
            }
            set
            {
                m_xMax = value;
            }
        }

        /// <summary>
        /// Never negative, even when MaxX lies below MinX, whereas ResolutionX keeps the sign.
        /// </summary>
        public double Width
        {
            get
            {
                return Math.Abs(MaxX - MinX);
            }
        }

        public string MetricY
        {
            get
            {
                return m_yMetric;
            }
            set
            {
                m_yMetric = value;
            }
        }

        public double MinY
        {
            get
            {
                return m_yMin;
            }
            set
            {
                m_yMin = value;
            }
        }

        public double MaxY
        {
            get
            {
                return m_yMax;
            }
            set
            {
                m_yMax = value;
            }
        }

        public double Height
        {
            get
            {
                return Math.Abs(MaxY - MinY);
            }
        }

        public string MetricZ
        {
            get
            {
                return m_zMetric;
            }
            set
            {
                m_zMetric = value;
            }
        }

        /// <summary>
        /// Gives the spacing between neighbouring sample positions, with the first column at MinX
        /// and the last at MaxX, so 11 columns over 0 to 10 give 1.0. At least two columns are
        /// needed for a finite result.
        /// </summary>
        public double ResolutionX
        {
            get
            {
                return (m_xMax - m_xMin) / (Columns - 1);
            }
        }

        /// <summary>
        /// Follows the same rule along Y, using Rows in place of Columns, so 5 rows over 0 to 2
        /// give 0.5.
        /// </summary>
        public double ResolutionY
        {
            get
            {
                return (m_yMax - m_yMin) / (Rows - 1);
            }
        }

        public string DefaultPalette
        {
            get 
            {
                return m_defaultPalette;
            }
            set 
            {
                m_defaultPalette = value;
            }
        }

        public double DefaultZRange
        {
            get 
            {
                return m_defaultZRange;
            }
            set 
            {
                m_defaultZRange = value;
            }
        }

        public bool ZRangeIsUnsigned
        {
            get 
            {
                return m_bZRangeIsUnsigned;
            }
            set
            {
                m_bZRangeIsUnsigned = value;
            }
        }

        public double DefaultContrast
        {
            get
            {
                return m_defaultContrast;
            }
            set
            {
                m_defaultContrast = value;
            }
        }

        public double DefaultOffset
        {
            get
            {
                return m_defaultOffset;
            }
            set
            {
                m_defaultOffset = value;
            }
        }

        /// <summary>
        /// Clones the object into a new one.
        /// </summary>
        /// <returns>The new object.</returns>
        public override PlugInData Duplicate()
        {
            // Call the Clone() method.
            return this.Clone() as PlugInData;
        }

        /// <summary>
        /// Implements the clone functionality of the PlugInData object.
        /// </summary>
        public override object Clone()
        {
            // The copy constructor runs Copy, so the clone gets its own sample arrays.
            return new PlugInData2D(this);
        }

        /// <summary>
        /// Calls base.Copy for the fields held by PlugInData, then copies every field of this
        /// class. The sample array is rebuilt column by column, so editing the copy's samples
        /// leaves obj untouched. obj must hold data.
        /// </summary>
        protected void Copy(PlugInData2D obj)
        {
            base.Copy(obj);
            this.m_xMetric = obj.m_xMetric;
            this.m_xMin = obj.m_xMin;
            this.m_xMax = obj.m_xMax;
            this.m_yMetric = obj.m_yMetric;
            this.m_yMin = obj.m_yMin;
            this.m_yMax = obj.m_yMax;
            this.m_zMetric = obj.m_zMetric;
            this.m_data = new double[obj.m_data.Length][];
            for 
                (int i = 0; i < obj.m_data.Length; i++)
            {
                this.m_data[i] = new double[obj.m_data[i].Length];
                obj.m_data[i].CopyTo(this.m_data[i], 0);
            }
            this.m_timestamp = obj.m_timestamp;
            this.m_scanAngle = obj.m_scanAngle;
            this.m_driftCorrectionX = obj.m_driftCorrectionX;
            this.m_driftCorrectionY = obj.m_driftCorrectionY;
            this.m_defaultPalette = obj.m_defaultPalette;
            this.m_defaultZRange = obj.m_defaultZRange;
            this.m_bZRangeIsUnsigned = obj.m_bZRangeIsUnsigned;
            this.m_defaultContrast = obj.m_defaultContrast;
            this.m_defaultOffset = obj.m_defaultOffset;
        }
    }
}
