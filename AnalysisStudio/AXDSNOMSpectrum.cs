/*
 * Defines XML-serializable records for SNOM interferogram acquisition: shared sweep settings in
 * AXDInterferogramParams, extended by a channel list for acquisitions and by wavenumber, signal
 * and samples for a single interferogram, plus per-channel data and data-source descriptions.
 * Values that XML can't hold natively go through string-typed surrogate properties: the TimeSpan
 * sweep time as xs:duration text, and each double array as base64 text produced and parsed by
 * Data's sample helpers.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Schema;

using Lorvovia;
using AnalysisStudio.SNOM;
using Lorvovia.AXD;

namespace AnalysisStudio
{
    #region AXDSNOMInterferogram
    /// <summary>
    /// Class defining the acquisition parameters for broadband interferogram
    /// </summary>
    [XmlRoot("InterferogramParameters")]
    public class AXDInterferogramParams
    {
        [XmlElement("SweepStart")]
        public double sweepStart;

        [XmlElement("SweepEnd")]
        public double sweepEnd;

        [XmlElement("SweepUnits")]
        public string sweepUnits;

        /// <summary>
        /// Kept out of the XML directly; it is written and read only through sweepTimeString below.
        /// </summary>
        [XmlIgnore]
        public TimeSpan sweepTime = new TimeSpan();

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement(ElementName = "SweepTime", DataType = "duration")]
        public string sweepTimeString 
        { 
            get 
            {
                try
                {
                    // XmlConvert writes an ISO 8601 duration, so a 90-second sweep becomes
                    // "PT1M30S".
                    return XmlConvert.ToString(sweepTime);
                }
                catch   //The sweeptime is likely not defined, so return 0
                {
                    return XmlConvert.ToString(new TimeSpan());
                }
            } 
            set 
            {
                try
                {
                    // Empty or null text gives a zero span, and text XmlConvert rejects also falls
                    // back to zero instead of failing the whole deserialization.
                    sweepTime = string.IsNullOrEmpty(value) ? new TimeSpan() : XmlConvert.ToTimeSpan(value);
                }
                catch  //The sweeptime is likely not defined, so return 0
                {
                    sweepTime = new TimeSpan();
                }
            }
        }

        [XmlElement("Points")]
        public int acqPoints;

        [XmlElement("BiDirectional")]
        public bool biDirectional;

        [XmlElement("IsBroadband")]
        public bool isBroadband;
    }

    [XmlRoot("InterferogramAcquisition")]
    public class AXDInterferogramAcqParams : AXDInterferogramParams
    {
        /// <summary>
        /// Element named Channels, holding one entry per acquired data signal name.
        /// </summary>
        [XmlArray("Channels")]
        public AXDCollection<string> DataSignals = new AXDCollection<string>();
    }

    /// <summary>
    /// Class defining the acquired channels
    /// </summary>
    [XmlRoot("ChannelData")]
    public class AXDChannelData
    {
        [XmlAttribute("DataSignal")]
        public string acqChannel;

        /// <summary>
        /// Not serialized as is; the Data element below carries these samples as base64 text.
        /// </summary>
        [XmlIgnore]
        public double[] data;

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement(ElementName = "Data")]
        public string dataBase64
        {
            get
            {
                return Data.SamplesToBase64(data);
            }
            set
            {
                // Reading replaces the whole array with the decoded samples.
                data = Data.Base64ToSamples(value);
            }
        }
    }

    /// <summary>
    /// Class defining an acquired broadband Interferogram taken at a specific 
    /// platform wavenumber
    /// </summary>
    [XmlRoot("SNOMInterferogram")]
    public class AXDSNOMInterferogram : AXDInterferogramParams
    {
        [XmlElement("Wavenumber")]
        public double wavenumber;

        [XmlElement("DataSignal")]
        public string acqChannel;

        [XmlIgnore]
        public double[] data;

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement(ElementName = "Data")]
        public string dataBase64
        {
            get
            {
                // Same base64 surrogate pattern as AXDChannelData, here for a single interferogram
                // taken at Wavenumber.
                return Data.SamplesToBase64(data);
            }
            set
            {
                data = Data.Base64ToSamples(value);
            }
        }
    }

    [XmlRoot("DataSource")]
    public class AXDDataChannel
    {
        /// <summary>
        /// Describes one data source: its signal name plus display scaling, units, precision and
        /// plot styling, each stored as a plain element.
        /// </summary>
        [XmlElement("DataSignal")]
        public string DataSignal;
        [XmlElement("Label")]
        public string Label;
        [XmlElement("Units")]
        public string Units;
        [XmlElement("Scale")]
        public double Scale;
        [XmlElement("Offset")]
        public double Offset;
        [XmlElement("Sens")]
        public double Sens;
        [XmlElement("SensOffset")]
        public double SensOffset;
        [XmlElement("SigDigits")]
        public int SigDigits;
        [XmlElement("Color")]
        public string Color;
        [XmlElement("LineType")]
        public string LineType;
        [XmlElement("HighPower")]
        public bool HighPower;
    }
    #endregion
}
