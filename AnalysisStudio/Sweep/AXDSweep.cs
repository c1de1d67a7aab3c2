/*
 * Defines the XML shape of a sweep document and of one sweep's acquisition parameters.
 * DocumentFileAXDSweep extends the library Document with a tree of sweep groups, per-mode settings
 * collections, y-axis display data, and image and channel view collections, each serialized as a
 * named XML array. AXDSweep records the swept channel, range, rates and two trigger setups, and
 * Clone copies them into a new instance.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

using Lorvovia.AXD;

namespace AnalysisStudio.Sweep
{
   /// <summary>
   /// The root element name and namespace decide which XML XmlSerializer accepts as this document,
   /// so changing either stops files written with the current values from loading.
   /// </summary>
   [XmlRoot(Namespace = "www.anasysinstruments.com", ElementName = "Document", IsNullable = false)]
   public class DocumentFileAXDSweep : Lorvovia.AXD.Document
   {
      private AXDCollection<AXDSweepGroup> m_groups= new AXDCollection<AXDSweepGroup>();
      private AXDCollection<AnalysisStudio.NanoTA.AXDNanoTAAFMSettings> m_afmSettings = new AXDCollection<AnalysisStudio.NanoTA.AXDNanoTAAFMSettings>();
      private AXDCollection<AXDForceCurveSettings> m_forceCurveSettings = new AXDCollection<AXDForceCurveSettings>();
      private AXDCollection<AXDNuDMASettings> m_nuDMASettings = new AXDCollection<AXDNuDMASettings>();
      private AXDCollection<AXDSNOMSettings> m_snomSettings = new AXDCollection<AXDSNOMSettings>();
      private AXDCollection<AXDDataAxisInfo> m_YAxisInfo = new AXDCollection<AXDDataAxisInfo>();

      [XmlAttribute]
      public override string DocType { get { return "Sweep"; } }

      /// <summary>
      /// Groups has no setter, so XmlSerializer fills the collection created with the field by
      /// adding items, and the instance is never replaced.
      /// </summary>
      [XmlArray("Groups")]
      public AXDCollection <AXDSweepGroup> Groups{ get { return m_groups; } }

      /// <summary>
      /// These settings collections have setters, so a caller can swap the whole collection, and
      /// any reference taken earlier then points at the old one.
      /// </summary>
      [XmlArray("AFMSettings")]
      public AXDCollection<AnalysisStudio.NanoTA.AXDNanoTAAFMSettings> AFMSettings
      {
         get { return m_afmSettings; }
         set { m_afmSettings = value; }
      }
      [XmlArray("ForceCurveSettings")]
      public AXDCollection<AXDForceCurveSettings> ForceCurveSettings
      {
         get { return m_forceCurveSettings; }
         set { m_forceCurveSettings = value; }
      }
      [XmlArray("NuDMASettings")]
      public AXDCollection<AXDNuDMASettings> NuDMASettings
      {
         get { return m_nuDMASettings; }
         set { m_nuDMASettings = value; }
      }
      [XmlArray("SNOMSettings")]
      public AXDCollection<AXDSNOMSettings> SNOMSettings
      {
         get { return m_snomSettings; }
         set { m_snomSettings = value; }
      }
      [XmlArray("YAxisInfo")]
      public AXDCollection<AXDDataAxisInfo> YAxisInfo
      {
          get { return m_YAxisInfo; }
          set { m_YAxisInfo = value; }
      }

      /// <summary>
      /// These are public fields rather than properties, each starting as an empty collection, so
      /// they are only null if a caller assigns null.
      /// </summary>
      [XmlArray("HeightMaps")]
      public AXDCollection<Lorvovia.AXD.HeightMap> HeightMaps = new AXDCollection<HeightMap>();

      [XmlArray("Images")]
      public AXDCollection<Lorvovia.AXD.Image> Images = new AXDCollection<Lorvovia.AXD.Image>();

      [XmlArray("AFMChannelViews")]
      public AXDCollection<AFMChannelView> AFMChannelViews = new AXDCollection<AFMChannelView>();

      [XmlArray("AFMUIhannels")]
      public AXDCollection<AFMUIChannel> AFMUIChannels= new AXDCollection<AFMUIChannel>();
      [XmlArray("AFMMarkerChannels")]
      public AXDCollection<AFMUIChannel> AFMMarkerChannels = new AXDCollection<AFMUIChannel>();
   }

/// <summary>
/// Holds the parameters of one sweep run. ID is written as an XML attribute and the other public
/// fields as child elements.
/// </summary>
public class AXDSweep : ICloneable
   {
      [XmlAttribute]
      public string ID = "";
      public string SweepChannel;
      public string Units;
      public double Start;
      public double End;
      public double SweepRate;
      public double DataRate;

      /// <summary>
      /// The two trigger setups keep their numeric settings as strings, not as parsed numbers.
      /// </summary>
      public bool TriggerEnabled;
      public string TriggerInput;
      public string TriggerAverageTimeStr;
      public string TriggerMinimumStr;
      public string TriggerPeakDeltaStr;

      public bool Trigger2Enabled;
      public string Trigger2Input;
      public string Trigger2AverageTimeStr;
      public string Trigger2MinimumStr;
      public string Trigger2PeakDeltaStr;

      public DateTime SweepTime;

      /// <summary>
      /// Builds the copy with an object initializer. Every value copied is a string, double or
      /// bool, so the clone shares no mutable data with this instance.
      /// </summary>
      public object Clone()
      {
         AXDSweep newObj = new AXDSweep()
         {
            ID = ID,
            SweepChannel = SweepChannel,
            Units = Units,
            Start = Start,
            End = End,
            SweepRate = SweepRate,
            DataRate = DataRate,

            TriggerEnabled = TriggerEnabled,
            TriggerInput = TriggerInput,
            TriggerAverageTimeStr = TriggerAverageTimeStr,
            TriggerMinimumStr = TriggerMinimumStr,
            TriggerPeakDeltaStr = TriggerPeakDeltaStr,

            Trigger2Enabled = Trigger2Enabled,
            Trigger2Input = Trigger2Input,
            Trigger2AverageTimeStr = Trigger2AverageTimeStr,
            Trigger2MinimumStr = Trigger2MinimumStr,
            Trigger2PeakDeltaStr = Trigger2PeakDeltaStr
         };
         return newObj;
      }

   }
}
