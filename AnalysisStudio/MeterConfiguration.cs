namespace AnalysisStudio
{
    using System.Drawing;
    using System.Xml.Serialization;
    using Lorvovia.Metric;

    /// <summary>
    /// A class containing configuration values for monitor meters/
    /// </summary>
    public class MeterConfiguration : System.ICloneable, System.IEquatable<MeterConfiguration>
    {
        /// <summary>
        /// The color is stored by name because this string is what gets written to XML; the Color
        /// property below is excluded from serialization.
        /// </summary>
        [XmlElement("ColorName")]
        public string strColor { get; set; } = Color.Black.Name;

        [XmlElement("Prefix")]
        public Lorvovia.Metric.Prefix Prefix { get; set; } = Prefix.NONE;

        [XmlElement("SignificantFigures")]
        public int SigFigs { get; set; } = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="MeterConfiguration"/> class.
        /// </summary>
        public MeterConfiguration()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MeterConfiguration"/> class.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <param name="metric">The metric.</param>
        /// <param name="prefix">The prefix.</param>
        /// <param name="sigFigs">The sig figs.</param>
        public MeterConfiguration(Color color, Lorvovia.Metric.Metric metric, Prefix prefix, int sigFigs)
            : this()
        {
            this.Color = color;
            this.Metric = metric;
            this.Prefix = prefix;
            this.SigFigs = sigFigs;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MeterConfiguration"/> class.
        /// </summary>
        /// <param name="obj">The object to copy.</param>
        public MeterConfiguration(MeterConfiguration obj)
            : this()
        {
            // Defaults from this() are set first, then Copy overwrites all four settings.
            this.Copy(obj);
        }

        [XmlElement("Metric")]
        public Metric Metric { get; set; }

        [XmlIgnore]
        public Color Color
        {
            get
            {
                // A null or empty name reads back as black, so an empty name and "Black" give the
                // same Color.
                if (!string.IsNullOrEmpty(strColor))
                {
                    return Color.FromName(strColor);
                }
                else
                {
                    return Color.Black;
                }
            }
            set
            {
                strColor = value.Name;
            }
        }

        /// <summary>
        /// Sets the meter parameters.
        /// </summary>
        /// <param name="meterDataValue">The meter data value.</param>
        public void SetMeterParameters(Lorvovia.Metric.DataValue meterDataValue)
        {
            // A null value is left alone rather than treated as an error.
            if (meterDataValue == null)
            {
                return;
            }

            meterDataValue.Metric = Metric;
            meterDataValue.Prefix = Prefix;
            meterDataValue.SignificantDigits = SigFigs;
        }

        #region ICloneable Members

        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        /// <returns>A copy of the this object.</returns>
        public object Clone()
        {
            return new MeterConfiguration(this);
        }

        /// <summary>
        /// Copies the values of another instance into this one.
        /// </summary>
        /// <param name="copy">The instance to copy from.</param>
        public void Copy(MeterConfiguration copy)
        {
            // Going through the Color property stores only the color's name.
            this.Color = copy.Color;
            this.Metric = copy.Metric;
            this.Prefix = copy.Prefix;
            this.SigFigs = copy.SigFigs;
        }

        #endregion

        public bool Equals(MeterConfiguration obj)
        {
            if (obj == null)
            {
                return false;
            }

            // No == operator is declared here, so this is a reference check that short-circuits
            // comparing an instance with itself.
            if (this == obj)
            {
                return true;
            }

            // Color is compared through the property, not the raw string, so names that resolve
            // alike count as equal.
            if (
                    this.Color.Equals(obj.Color) &&
                    this.Metric.Equals(obj.Metric) &&
                    this.Prefix.Equals(obj.Prefix) &&
                    this.SigFigs.Equals(obj.SigFigs)
                )
            {
                return true;
            }

            return false;
        }
    }
}
