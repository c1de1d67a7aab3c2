/*
 * Defines the XML-serializable model of waveforms, groups of waveforms and their display settings.
 * Waveform keeps its values in Samples, which is never serialized directly: when writing, only
 * SampleBase64 produces output, while reading accepts the legacy Samples array, SampleCSV or
 * SampleBase64. Each of those setters overwrites Samples, so whichever element is read last wins.
 * Group nests further groups, waveforms and images.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Lorvovia.AXD
{
    public class Waveform : Data
    {
        private double[] m_samples = null;
        private double m_start = 0;

        [XmlElement("WaveformView")]
        public WaveformView View 
        { 
            get { return m_view; }
            set { m_view = value; }
        }
        private WaveformView m_view = new WaveformView();

        [XmlElement("Ramp")]
        public Ramp Ramp 
        { 
            get { return m_ramp;}
            set { m_ramp = value; }
        }
        private Ramp m_ramp = new Ramp();

        [XmlElement("Calibration")]
        public Calibration Calibration
        { 
            get { return m_calibration;}
            set { m_calibration = value; }
        }
        private Calibration m_calibration = new Calibration();

        // Legacy: SamplesLegacy is the array of samples
        [XmlElement("Samples")]
        public double[] SamplesLegacy
        {
            // Returning null means the old Samples element is not written. The setter still loads
            // older files, and a null array leaves Samples unchanged.
            get { return null; }
            set 
            { 
                if (value != null)
                {
                    Samples = value;
                }
            }
        }
        /// <summary>
        /// Always false, so XmlSerializer skips this element when writing, even though the getter
        /// already returns null.
        /// </summary>
        [XmlIgnore]
        public bool SamplesLegacySpecified { get { return false; } }

        // Current: SampleCSV is CSV of values
        [XmlElement("SampleCSV")]
        public string SampleCSV
        {
            // Write-only in effect. CSV text is parsed into Samples on read, but this getter and
            // the Specified flag below keep it out of the output.
            get { return null; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    Samples = Data.CSVToDouble(value);
                }
            }
        }
        [XmlIgnore]
        public bool SampleCSVSpecified { get { return false; } }

        // Current: SampleBase64 is base64 of all Samples
        [XmlElement("SampleBase64")]
        public string SampleBase64
        {
            // The only form in which samples are written out. Blank or whitespace input on read
            // leaves Samples as it was.
            get 
            {
                return SamplesToBase64(Samples);
            }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    Samples = Base64ToSamples(value);
                }
            }
        }

        [XmlIgnore]
        public double[] Samples;

        [XmlAttribute()]
        public string ID = "";
        [XmlAttribute()]
        public string Name;
        /// <summary>
        /// Defaults to false here, while Group.Visible defaults to true.
        /// </summary>
        [XmlAttribute()]
        public bool Visible = false;

        [XmlAttribute()]
        public string DataChannel;

        [XmlElement("Start")]
        public double Start { 
            get { return m_start; }
            set { m_start = value; }
        }

        [XmlElement("Cursors")]
        public AXDCollection<Cursor> Cursors 
        {
            get { return m_cursors; }
            set { m_cursors = value; }
        } 
        private AXDCollection<Cursor> m_cursors = new AXDCollection<Cursor>();

	}

    [XmlRoot(ElementName = "Group", IsNullable = false)]
    public class Group
    {
        [XmlAttribute()]
        public string Name;

        /// <summary>
        /// There is no setter, so the instance created by the field initializer is the only
        /// collection this property exposes.
        /// </summary>
        [XmlArray("Groups")]
        public AXDCollection<Group> Groups 
        {
            get { return m_groups; }
        }
        private AXDCollection<Group> m_groups = new AXDCollection<Group>(); 

        [XmlArray("Waveforms")]
        public AXDCollection<Waveform> Waveforms 
        {
            get { return m_waveforms; }
        } 
        private AXDCollection<Waveform> m_waveforms = new AXDCollection<Waveform>(); 

        [XmlArray("Images")]
        public AXDCollection<Image> Images 
        {
            get { return m_images; }
        } 
        private AXDCollection<Image> m_images = new AXDCollection<Image>(); 
 
        [XmlAttribute()]
        public bool Visible = true;
        
        [XmlAttribute()]
        public bool Expanded = true;		
    }

    public class WaveformView
    {
        public string Color = "Black";
        /// <summary>
        /// -16777216 is 0xFF000000: alpha 255 with zero red, green and blue. That is opaque black,
        /// which matches the Color default.
        /// </summary>
        public int ColorARGB = -16777216;
        public string Style = "line";
        public float Width = 1.0f;

        public string PointColor = "Black";
        public string PointStyle = "dot";
        public int PointWidth = 1;
        public int PointHeight = 1;
    }
}
