/*
 * Describes one node of a sweep tree: a named group with visibility and expansion flags, plus
 * child groups and waveforms that nest recursively in XML.
 */
using System.Xml.Serialization;

using Lorvovia.AXD;

namespace AnalysisStudio.Sweep
{

   [XmlRoot(ElementName="SweepGroup", IsNullable=false)]
   public class AXDSweepGroup
   {
      [XmlAttribute]
      public string Name;
      [XmlAttribute]
      public bool Visible = true;
      [XmlAttribute]
      public bool Expanded = true;

      /// <summary>
      /// Both collections are created with the object and exposed without setters, so XmlSerializer
      /// adds into them.
      /// </summary>
      private AXDCollection<AXDSweepGroup> m_groups = new AXDCollection<AXDSweepGroup>(); 
		private AXDCollection<AXDSweepWaveform> m_waveforms = new AXDCollection<AXDSweepWaveform>();

      [XmlArray("Groups")]
      public AXDCollection <AXDSweepGroup> Groups{ get { return m_groups; } }

      [XmlArray("Waveforms")]
      public AXDCollection<AXDSweepWaveform> Waveforms { get { return m_waveforms; } }

   }
}
