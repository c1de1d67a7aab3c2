/*
 * Holds a waveform's metadata, cursors and double samples for XML serialization, using the same
 * three sample elements as the height map. A vertex type groups such waveforms.
 */
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Lorvovia.AXD
{
	/// <summary>
	/// Lorvovia class to represent a sample of an average waveform in .axd data files
	/// </summary>
	public class MapWaveform : Data
	{
		[XmlAttribute] public string ID = "";

		[XmlAttribute] public string Name;

		[XmlAttribute] public bool Visible;

		[XmlAttribute] public string DataChannel;

		[XmlElement("WaveformView")]
		public WaveformView View { get; set; } = new WaveformView();

		[XmlIgnore] public double[] Samples;

		[XmlElement("Samples")]
		public double[] SamplesLegacy
		{
			get => null;
			set
			{
				if (value != null)
				{
					Samples = value;
				}
			}
		}

		[XmlIgnore] public bool SamplesLegacySpecified
		{
			get => false;
		}

		[XmlElement("SampleCSV")]
		public string SampleCSV
		{
			get => null;
			set
			{
				if (!string.IsNullOrWhiteSpace(value))
				{
					Samples = CSVToDouble(value);
				}
			}
		}

		[XmlIgnore] public bool SampleCSVSpecified
		{
			get => false;
		}

		[XmlElement("SampleBase64")]
		public string SampleBase64
		{
			// Samples are narrowed to float before encoding, so a Base64 round trip keeps only
			// single precision; 0.1 reads back as about 0.100000001.
			get => SamplesToBase64(Samples);
			set
			{
				if (!string.IsNullOrWhiteSpace(value))
				{
					// Base64ToSamples catches its errors, so an invalid string sets Samples to
					// null rather than throwing.
					Samples = Base64ToSamples(value);
				}
			}
		}

		[XmlElement("Cursors")]
		public AXDCollection<Cursor> Cursors { get; set; } = new AXDCollection<Cursor>();

		[XmlElement("Start")]
		public double Start { get; set; }
	}

	[XmlRootAttribute("MapVertex", IsNullable = false)]
	public class MapVertex
	{
		/// <summary>
		/// Optional. Used for non-scaler data.
		/// </summary>
		[XmlArray("Waveforms")]
		public AXDCollection<MapWaveform> Waveforms
		{
			// With no setter, XmlSerializer adds deserialized waveforms into this existing list.
			get { return m_waveforms; }
		}

		private AXDCollection<MapWaveform> m_waveforms = new AXDCollection<MapWaveform>();
	}
}
