/*
 * Defines the XML layout of a saved hyperspectral document for XmlSerializer.
 * DocumentFileAXDHyperspectral is the root and holds the X, Y and wavenumber range, the selected
 * channel name, cached image views, cached data channels, the spectra, AFM settings and laser
 * settings. Most values are stored as strings or plain fields mapped by XmlElement attributes.
 * Properties marked [XmlIgnore] convert them to numbers, booleans or sample arrays when read or
 * written. Each helper type offers a copy constructor, Copy and Clone; the range type clones its
 * three sub-ranges instead of sharing them.
 */
using System;
using System.Xml.Serialization;

using Lorvovia.AXD;

using AnalysisStudio.NanoTA;

namespace AnalysisStudio.Hyperspectral
{
    /// <summary>
    /// Saved display state of one channel's image: palette, offset, contrast, limits,
    /// interpolation, and the cursor and linewidth text.
    /// </summary>
    [XmlType("AXDImageView")]
    [Serializable()]
    public class AXDImageView : ICloneable
    {
        /// <summary>
        /// Field names differ from the element names (DataSignal is written as Channel,
        /// CursorLocationStr as Wavenumber). Renaming a field leaves the file format unchanged, but
        /// changing an XmlElement name stops older files from mapping to that field.
        /// </summary>
        [XmlElement("Channel")]
        public string DataSignal;

        [XmlElement("Offset")]
        public double Offset;

        [XmlElement("Contrast")]
        public double Contrast;

        [XmlElement("Interpolation")]
        public bool UseInterpolation;

        [XmlElement("Palette")]
        public string Palette;

        [XmlElement("Minimum")]
        public double Minimum;

        [XmlElement("Maximum")]
        public double Maximum;

        [XmlElement("AbsoluteCoordinates")]
        public bool AbsoluteCoordinates;

        /// <summary>
        /// Stored as text together with its unit; SelectedWavenumber parses and formats it.
        /// </summary>
        [XmlElement("Wavenumber")]
        public string CursorLocationStr;

        [XmlElement("Linewidth")]
        public string LinewidthStr;

        public AXDImageView()
        {

        }

        public AXDImageView(AXDImageView obj) : this()
        {
            Copy(obj);
        }

        /// <summary>
        /// Field-by-field copy; the strings are shared, which has no effect on either object
        /// because strings are immutable.
        /// </summary>
        public void Copy(AXDImageView obj)
        {
            DataSignal = obj.DataSignal;
            Offset = obj.Offset;
            Contrast = obj.Contrast;
            UseInterpolation = obj.UseInterpolation;
            Palette = obj.Palette;
            Minimum = obj.Minimum;
            Maximum = obj.Maximum;
            AbsoluteCoordinates = obj.AbsoluteCoordinates;
            CursorLocationStr = obj.CursorLocationStr;
            LinewidthStr = obj.LinewidthStr;
        }

        public object Clone()
        {
            return new AXDImageView(this);
        }

        /// <summary>
        /// Blank text gives a default of 100. Otherwise the text is parsed as a DataValue with no
        /// range limits, converted to the micro prefix and returned as an absolute value, so a
        /// negative stored number reads back as positive. The setter writes the number followed by
        /// the micro prefix and reciprocal-length unit strings.
        /// </summary>
        [XmlIgnore]
        public double SelectedWavenumber
        {
            get
            {
                if (string.IsNullOrWhiteSpace(CursorLocationStr))
                {
                    return 100;
                }
                Lorvovia.Metric.DataValue dataVal = new Lorvovia.Metric.DataValue(CursorLocationStr, double.NegativeInfinity, double.PositiveInfinity);
                return Math.Abs(dataVal.ConvertValue(Lorvovia.Metric.Prefix.Micro));
            }
            set
            {
                CursorLocationStr = string.Format("{0} {1}{2}",
                value,
                Lorvovia.Metric.DataUnit.GetPrefixString(Lorvovia.Metric.Prefix.Micro),
                Lorvovia.Metric.DataUnit.GetMetricString(Lorvovia.Metric.Metric.ReciprocalLength));
            }
        }

        /// <summary>
        /// Same parsing and formatting as SelectedWavenumber, with the same micro prefix and
        /// reciprocal-length unit, but blank text defaults to 1.
        /// </summary>
        [XmlIgnore]
        public double Linewidth
        {
            get
            {
                if (string.IsNullOrWhiteSpace(LinewidthStr))
                {
                    return 1;
                }
                Lorvovia.Metric.DataValue dataVal = new Lorvovia.Metric.DataValue(LinewidthStr, double.NegativeInfinity, double.PositiveInfinity);
                return Math.Abs(dataVal.ConvertValue(Lorvovia.Metric.Prefix.Micro));
            }
            set
            {
                LinewidthStr = string.Format("{0} {1}{2}",
                value,
                Lorvovia.Metric.DataUnit.GetPrefixString(Lorvovia.Metric.Prefix.Micro),
                Lorvovia.Metric.DataUnit.GetMetricString(Lorvovia.Metric.Metric.ReciprocalLength));

            }
        }
    }

    /// <summary>
    /// Serialized form of SampledRange, carrying the same four values and the same comparison
    /// rules.
    /// </summary>
    [XmlType(TypeName = "AXDSampledRange")]
    [Serializable()]
    public class AXDSampledRange : IEquatable<AXDSampledRange>, ICloneable
    {
        [XmlElement("Units")]
        public string Units { get; set; }

        [XmlElement("Start")]
        public double Start { get; set; }

        [XmlElement("Increment")]
        public double Increment { get; set; }

        [XmlElement("Points")]
        public int NumPoints { get; set; }

        /// <summary>
        /// Just for the XmlSerializer
        /// </summary>
        public AXDSampledRange()
        {
            Units = String.Empty;
        }

        /// <summary>
        /// Does not run the parameterless constructor, so Units comes straight from obj and may be
        /// null.
        /// </summary>
        public AXDSampledRange(AXDSampledRange obj)
        {
            this.Copy(obj);
        }

        /// <summary>
        /// Exact comparison: Units by ordinal string equality, and Start and Increment with
        /// double.Equals. Ranges that differ only by rounding error are therefore unequal.
        /// </summary>
        public bool Equals(AXDSampledRange obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            return string.Equals(Units, obj.Units) && Start.Equals(obj.Start) && Increment.Equals(obj.Increment) && NumPoints.Equals(obj.NumPoints);
        }

        public void Copy(AXDSampledRange obj)
        {
            this.Units = obj.Units;
            this.Start = obj.Start;
            this.Increment = obj.Increment;
            this.NumPoints = obj.NumPoints;
        }

        public object Clone()
        {
            return new AXDSampledRange(this);
        }
    }

    /// <summary>
    /// Serialized form of HyperspectraRange, written as X, Y and Wavenumber child elements.
    /// </summary>
    [XmlType(TypeName = "AXDHyperspectraRange")]
    [Serializable()]
    public class AXDHyperspectraRange : ICloneable
    {
        #region Properties
        [XmlElement("X")]
        public AXDSampledRange xRange;

        [XmlElement("Y")]
        public AXDSampledRange yRange;

        [XmlElement("Wavenumber")]
        public AXDSampledRange wnRange;
        #endregion

        /// <summary>
        /// Intended for use only by XmlSerializer
        /// </summary>
        public AXDHyperspectraRange()
        {
        }

        public AXDHyperspectraRange(AXDHyperspectraRange obj)
            : this()
        {
            this.Copy(obj);
        }

        /// <summary>
        /// Missing sub-ranges are replaced by empty ranges, so a copy always has all three set even
        /// when obj does not. Each sub-range is cloned, so the copy and obj share no range object.
        /// </summary>
        public void Copy(AXDHyperspectraRange obj)
        {
            this.xRange = (AXDSampledRange)((obj.xRange ?? new AXDSampledRange()).Clone());
            this.yRange = (AXDSampledRange)((obj.yRange ?? new AXDSampledRange()).Clone());
            this.wnRange = (AXDSampledRange)((obj.wnRange ?? new AXDSampledRange()).Clone());
        }

        public object Clone()
        {
            return new AXDHyperspectraRange(this);
        }
    }

    /// <summary>
    /// One stored spectrum: its position, channel name and samples, all kept as text.
    /// </summary>
    [XmlType(TypeName = "AXDHyperspectraData")]
    [Serializable()]
    public class AXDHyperspectraData : ICloneable
    {
        [XmlElement("X")]
        public string xCoor;

        [XmlElement("Y")]
        public string yCoor;

        [XmlElement("Channel")]
        public string dataSignal;

        /// <summary>
        /// The samples as a Base64 string; the Data property encodes and decodes it.
        /// </summary>
        [XmlElement("Data")]
        public string sData;

        public AXDHyperspectraData() : base()
        {

        }

        public AXDHyperspectraData(AXDHyperspectraData obj)
            : this()
        {
            this.Copy(obj);
        }

        /// <summary>
        /// The getter returns an empty array for blank text and otherwise decodes the Base64 back
        /// to floats.
        /// </summary>
        [XmlIgnore]
        public float[] Data
        {
            get
            {
                // Blank Data handled!
                if (string.IsNullOrWhiteSpace(sData)) return new float[0];
                return Lorvovia.AXD.Data.Base64ToSamplesSingle(sData);
            }
            set
            {
                if (value.Length.Equals(0))
                {
                    sData = null;
                }
                sData = Lorvovia.AXD.Data.SamplesToBase64(value);
            }
        }
        /// <summary>
        /// True when either the channel name or the sample text is blank; the coordinates are not
        /// checked.
        /// </summary>
        [XmlIgnore]
        public bool IsEmpty
        {
            get { return string.IsNullOrWhiteSpace(dataSignal) || string.IsNullOrWhiteSpace(sData); }
        }

        /// <summary>
        /// Blank values, including null, become empty strings, so a copied record never holds null
        /// text.
        /// </summary>
        public void Copy(AXDHyperspectraData obj)
        {
            xCoor = string.IsNullOrWhiteSpace(obj.xCoor) ? System.String.Empty : (string)obj.xCoor.Clone();
            yCoor = string.IsNullOrWhiteSpace(obj.yCoor) ? System.String.Empty : (string)obj.yCoor.Clone();
            dataSignal = string.IsNullOrWhiteSpace(obj.dataSignal) ? System.String.Empty : (string)obj.dataSignal.Clone();
            sData = string.IsNullOrWhiteSpace(obj.sData) ? System.String.Empty : (string)obj.sData.Clone();
        }

        public object Clone()
        {
            return new AXDHyperspectraData(this);
        }
    }


    /// <summary>
    /// Laser settings kept as strings and parsed on demand by the properties below.
    /// </summary>
    [XmlType(TypeName = "AXDLaserSettings")]
    [Serializable()]
    public class AXDLaserSettings : ICloneable
    {
        #region Fields
        [XmlElement("Attenuation")]
        public string attenuation;

        [XmlElement("DutyCycle")]
        public string dutyCycle;

        [XmlElement("PowerMaximizerEnabled")]
        public string powerMaximizerEnabled;

        [XmlElement("PulseRate")]
        public string pulseRate;
        #endregion

        public AXDLaserSettings() : base()
        {
        }

        public AXDLaserSettings(AXDLaserSettings obj)
            : this()
        {
            this.Copy(obj);
        }

        #region Properties
        /// <summary>
        /// Blank text reads as 0. Both double.Parse and ToString follow the current culture.
        /// </summary>
        [XmlIgnore]
        public double Attenuation
        {
            get
            {
                if (string.IsNullOrWhiteSpace(attenuation))
                {
                    return 0;
                }
                return double.Parse(attenuation);
            }
            set
            {
                attenuation = value.ToString();
            }
        }
        /// <summary>
        /// Same rules as Attenuation: blank reads as 0, and other text is parsed with the current
        /// culture.
        /// </summary>
        [XmlIgnore]
        public double DutyCycle
        {
            get
            {
                if (string.IsNullOrWhiteSpace(dutyCycle))
                {
                    return 0;
                }
                return double.Parse(dutyCycle);
            }
            set
            {
                dutyCycle = value.ToString();
            }
        }
        /// <summary>
        /// Blank text reads as false. Otherwise bool.Parse accepts only true or false text, in any
        /// letter case, and throws on anything else.
        /// </summary>
        [XmlIgnore]
        public bool PowerMaximizerEnabled
        {
            get
            {
                if (string.IsNullOrWhiteSpace(powerMaximizerEnabled))
                {
                    return false;
                }
                return bool.Parse(powerMaximizerEnabled);
            }
            set
            {
                powerMaximizerEnabled = value.ToString();
            }
        }
        /// <summary>
        /// Same rules as Attenuation: blank reads as 0, and other text is parsed with the current
        /// culture.
        /// </summary>
        [XmlIgnore]
        public double PulseRate
        {
            get
            {
                if (string.IsNullOrWhiteSpace(pulseRate))
                {
                    return 0;
                }
                return double.Parse(pulseRate);
            }
            set
            {
                pulseRate = value.ToString();
            }
        }
        #endregion

        /// <summary>
        /// As in AXDHyperspectraData.Copy, blank strings become empty strings.
        /// </summary>
        public void Copy(AXDLaserSettings obj)
        {
            attenuation = string.IsNullOrWhiteSpace(obj.attenuation) ? String.Empty : (string)obj.attenuation.Clone();
            dutyCycle = string.IsNullOrWhiteSpace(obj.dutyCycle) ? String.Empty : (string)obj.dutyCycle.Clone();
            powerMaximizerEnabled = string.IsNullOrWhiteSpace(obj.powerMaximizerEnabled) ? System.String.Empty : (string)obj.powerMaximizerEnabled.Clone();
            pulseRate = string.IsNullOrWhiteSpace(obj.pulseRate) ? System.String.Empty : (string)obj.pulseRate.Clone();
        }

        public object Clone()
        {
            return new AXDLaserSettings(this);
        }
    }

    /// <summary>
    /// Root of a hyperspectral file, serialized as a Document element in the namespace given here.
    /// </summary>
    [XmlRoot(ElementName = "Document", Namespace = "www.anasysinstruments.com", IsNullable = false)]
    public class DocumentFileAXDHyperspectral : Lorvovia.AXD.Document
    {
        /// <summary>
        /// Just for the XmlSerializer
        /// </summary>
        public DocumentFileAXDHyperspectral()
            : base()
        {
        }

        /// <summary>
        /// Always Hyperspectral; written as an attribute on the root element.
        /// </summary>
        [XmlAttribute]
        public override string DocType
        {
            get { return "Hyperspectral"; }
        }

        #region Properties
        [XmlElement("Range")]
        public AXDHyperspectraRange Range { get; set; }

        [XmlElement("Selected")]
        public string SelectedDataSignal { get; set; }

        /// <summary>
        /// Image views, serialized as a ViewCache list of View elements.
        /// </summary>
        [XmlArray("ViewCache")]
        [XmlArrayItem(typeof(AXDImageView), ElementName = "View")]
        public AXDCollection<AXDImageView> Views { get; set; }

        /// <summary>
        /// Channel descriptions, serialized as a ChannelCache list of Channel elements.
        /// </summary>
        [XmlArray("ChannelCache")]
        [XmlArrayItem(typeof(AXDDataChannel), ElementName = "Channel")]
        public AXDCollection<AXDDataChannel> DataChannels { get; set; }

        /// <summary>
        /// The spectra, serialized as a Data list of Spectrum elements.
        /// </summary>
        [XmlArray("Data")]
        [XmlArrayItem(typeof(AXDHyperspectraData), ElementName = "Spectrum")]
        public AXDCollection<AXDHyperspectraData> Spectra { get; set; }

        [XmlElement("AFMSettings")]
        public AXDNanoTAAFMSettings AFMSettings { get; set; }

        [XmlElement("LaserSettings")]
        public AXDLaserSettings LaserSettings { get; set; }
        #endregion
    }
}
