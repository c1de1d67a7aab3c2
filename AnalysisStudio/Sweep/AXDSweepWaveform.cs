using System.Xml.Serialization;
using Lorvovia.AXD;

namespace AnalysisStudio.Sweep
{
	public class AXDSweepWaveform : Data
   {
      [XmlAttribute]
      public string ID = "";

      [XmlAttribute]
      public string Name;
      [XmlAttribute]
      public bool Visible;
      [XmlAttribute]
      public string DataChannel;

      /// <summary>
      /// AXDSweepWaveform samples.
      /// </summary>
      [XmlIgnore]
      public double[] Samples;
      
      private double m_start;
      private double m_increment;

      [XmlElement("WaveformView")]
      public WaveformView View
      {
         get { return m_view; }
         set { m_view = value; }
      }


      [XmlElement("Sweep")]
      public AXDSweep Sweep
      {
         get { return m_sweep; }
         set { m_sweep = value; }
      }

      [XmlElement("Calibration")]
      public Calibration Calibration
      {
         get { return m_calibration; }
         set { m_calibration = value; }
      }

      /// <summary>
      /// Legacy property to maintain backwards compatability.
      /// </summary>
      [XmlElement("Samples")]
      public double[] SampleLegacy
      {
         get { return null; }
         set
         {
            // Ignoring null keeps samples already read from another element.
            if (value != null)
            {
               Samples = value;
            }
         }
      }

      /// <summary>
      /// This property will always be false. It is here only to support backwards compatibility with the
      /// legacy SampleLegacy property.
      /// </summary>
      [XmlIgnore]
      public bool SampleLegacySpecified
      {
         // XmlSerializer checks this Specified flag; returning false means the Samples element is
         // read but never written.
         get { return false; }
      }

      /// <summary>
      /// Read / write AXDSweepWaveform samples as a character delimited string.
      /// </summary>
      [XmlElement("SampleCSV")]
      public string SampleCSV
      {
         get { return null; }
         set
         {
            // Blank text is skipped so an empty element cannot clear samples read from another
            // element.
            if (!string.IsNullOrWhiteSpace(value))
            {
               Samples = CSVToDouble(value);
            }
         }
      }

      /// <summary>
      /// This property will always be false. It is here only to support backwards compatibility with the
      /// legacy SampleCSV property.
      /// </summary>
      [XmlIgnore]
      public bool SampleCSVSpecified
      {
         // False keeps SampleCSV out of written XML; it is only read.
         get { return false; }
      }

      /// <summary>
      /// Read / write AXDSweepWaveform samples as a compressed Base64 string.
      /// </summary>
      [XmlElement("SampleBase64")]
      public string SampleBase64
      {
         get { return SamplesToBase64(Samples); }
         set
         {
            if (!string.IsNullOrWhiteSpace(value))
            {
               Samples = Base64ToSamples(value);
            }
         }
      }




      [XmlElement("Start")]
      public double Start
      {
         get { return m_start; }
         set { m_start = value; }
      }

      [XmlElement("Increment")]
      public double Increment
      {
         get { return m_increment; }
         set { m_increment = value; }
      }

      /// <summary>
      /// This is an element of Cursor objects each of which has a unique ID
      /// </summary>
      [XmlElement("Cursors")]
      public AXDCollection<Cursor> Cursors
      {
         get { return m_cursors; }
         set { m_cursors = value; }
      }

      /// <summary>
      /// Created eagerly so these members are non-null even when the XML lacks their elements.
      /// </summary>
      private WaveformView m_view = new WaveformView();
      private AXDSweep m_sweep = new AXDSweep();
      private Calibration m_calibration = new Calibration();
      private AXDCollection<Cursor> m_cursors = new AXDCollection<Cursor>();

   }
}
