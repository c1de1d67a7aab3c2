/*
 * Defines the XML-serializable document types for map and NanoTA data, plus the AFM settings
 * record that both of them carry. The map document keeps a vertex grid with its size and display
 * range, a ramp, a calibration, one AFM settings record and image adjustment fields. The NanoTA
 * document keeps collections of groups, AFM and nuDMA settings, height maps, images and channel
 * views. Public fields and properties become XML elements or arrays. Collections exposed without a
 * setter rely on their field initializers to supply the instance that is filled on load.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Lorvovia.AXD;
using AnalysisStudio.Sweep;

namespace AnalysisStudio.NanoTA
{
	#region DocumentFileAXDMap
	/// <summary>
	/// Uses the same root element name and namespace as DocumentFileAXDNanoTA, so the root element
	/// alone does not tell the two apart; the DocType attribute "Map" marks this one.
	/// </summary>
	[XmlRoot(Namespace = "www.anasysinstruments.com", ElementName = "Document", IsNullable = false)]
	public class DocumentFileAXDMap : Lorvovia.AXD.Document
	{
		#region Member Variables

		/// <summary>
		/// Has no initializer, so the lower bound starts at 0 while m_maximum starts at 10.0.
		/// </summary>
		double m_minimum;

		/// <summary>
		/// Stays null until assigned; XmlSerializer writes no AFMSettings element while it is null.
		/// </summary>
		AXDNanoTAAFMSettings m_afmSettings;

		AXDCollection<MapVertex>  m_vertices = new AXDCollection<MapVertex>();
		/// <summary>
		/// A new map describes a 2 × 2 grid over a 100 × 100 area until loaded or assigned values
		/// replace these.
		/// </summary>
		double                    m_width = 100, m_height = 100;
		int                       m_columns = 2, m_rows = 2;
		Ramp                      m_ramp = new Ramp();
		Calibration               m_calibration = new Calibration();
		double                    m_maximum = 10.0;

		// Unplotted data
		public double             Offset = 0.5;
		/// <summary>
		/// Defaults to 0; as a public field it is serialized like the properties below.
		/// </summary>
		public int                Channel;

		//Image adjustment settings
		public double             Contrast = 0.0;
		public int                Peak_RangeMode = 2;       // 0 = All Data, 1 = Range, 2 = Limit
		public bool               UseInterpolation = false;
		public string             Palette = "Rainbow";

		#endregion // Member Variables

		#region Properties
		/// <summary>
		/// The getter returns the constant "Map", so a document of this type always reports that
		/// value whatever was read.
		/// </summary>
		[XmlAttribute]
		public override string DocType
		{ 
			get { return "Map";} 
		}

		// Points (Vertices) Collection
		[XmlArray("Vertices")]
		public AXDCollection<MapVertex> Vertices
		{ get { return m_vertices; } }

		// Width (microns)
		[XmlElement]
		public double Width
		{
			get { return m_width ; }
			set { m_width = value; }
		}

		// Height (microns)
		[XmlElement]
		public double Height
		{
			get { return m_height ; }
			set { m_height = value; }
		}

		// Columns
		[XmlElement]
		public int Columns
		{
			get { return m_columns ; }
			set { m_columns = value; }
		}

		// Rows
		[XmlElement]
		public int Rows
		{
			get { return m_rows ; }
			set { m_rows = value; }
		}

		// Minimum
		[XmlElement]
		public double Minimum
		{
			get { return m_minimum; }
			set { m_minimum = value; }
		}

		// Maximum
		[XmlElement]
		public double Maximum
		{
			get { return m_maximum; }
			set { m_maximum = value; }
		}

		// Ramp serialization
		[XmlElement("Ramp")]
		public Ramp Ramp
		{
			get { return m_ramp; }
			set { m_ramp = value; }
		}

		///<summary>Calibration serialization</summary>
		[XmlElement("Calibration")]
		public Calibration Calibration
		{
			get { return m_calibration; }
			set { m_calibration = value; }
		}

		///<summary>AFM Settings</summary>
		[XmlElement("AFMSettings")]
		public AXDNanoTAAFMSettings AFMSettings
		{
			get { return m_afmSettings; }
			set { m_afmSettings = value; }
		}
        // Data selection and contrast


        //Number of peaks value
        public int Peak_PeakSelect = 0;           // Select the peak to be displayed
        
        //Amplitude limit for choosing peaks
        public double Peak_Limit = 0.0;

        //Peak fit width
        public double Peak_FitWidth = 0.0;
        #endregion // Properties

    }
	#endregion // DocumentFileAXDMap

	#region DocumentFileAXDNanoTA
	/// <summary>
	/// The root document for NanoTA data, holding per-file collections that are each written as a
	/// named XML array.
	/// </summary>
	[XmlRoot(Namespace = "www.anasysinstruments.com", ElementName = "Document", IsNullable = false)]
	public class DocumentFileAXDNanoTA : Lorvovia.AXD.Document
	{

		#region Member Variables
		/// <summary>
		/// Exposed only through the get-only Groups property, so this initializer provides the one
		/// instance that is saved and loaded.
		/// </summary>
		AXDCollection<Group>  m_groups = new AXDCollection<Group>();

		/// <summary>
		/// Holds many AFM settings records, where the map document holds a single one.
		/// </summary>
		AXDCollection<AXDNanoTAAFMSettings> m_afmSettings = new AXDCollection<AXDNanoTAAFMSettings>();
		AXDCollection<AXDNuDMASettings> m_nuDMASettings = new AXDCollection<AXDNuDMASettings>();

		[XmlArray("HeightMaps")]
		public  AXDCollection<HeightMap>    HeightMaps = new AXDCollection<HeightMap>(); 
		[XmlArray("Images")]
		public  AXDCollection<Image>        Images = new AXDCollection<Image>();       
		[XmlArray("AFMChannelViews")]
		public  AXDCollection<AFMChannelView> AFMChannelViews = new AXDCollection<AFMChannelView>();
		/// <summary>
		/// The element name in the file is the string given here, not the field name; changing it
		/// would stop files already written from loading this list.
		/// </summary>
		[XmlArray("AFMUIhannels")]
		public  AXDCollection<AFMUIChannel> AFMUIChannels = new AXDCollection<AFMUIChannel>();

		/// <summary>
		/// Shares its item type with AFMUIChannels but is kept under its own array name, so the two
		/// lists are stored separately.
		/// </summary>
		[XmlArray("AFMMarkerChannels")]
		public AXDCollection<AFMUIChannel> AFMMarkerChannels = new AXDCollection<AFMUIChannel>();
		#endregion // Member Variables

		#region Properties
		// Groups Collection
		[XmlArray("Groups")]
		public AXDCollection<Group> Groups
		{ get { return m_groups; } }

		// AFM Settings serialization
		[XmlArray("AFMSettings")]
		public AXDCollection<AXDNanoTAAFMSettings> AFMSettings
		{
			get { return m_afmSettings; }
			set { m_afmSettings = value; }
		}
		// Nu DMA serialization
		[XmlArray("NuDMASettings")]
		public AXDCollection<AXDNuDMASettings> NuDMASettings
		{
			get { return m_nuDMASettings; }
			set { m_nuDMASettings = value; }
		}
		#endregion //Properties
	}
	#endregion // DocumentFileAXDNanoTA

	#region AXDNanoTAAFMSettings
	/// <summary>
	/// A flat record of AFM engage, drive and heating parameters, stored in both document types.
	/// </summary>
	public class AXDNanoTAAFMSettings
    {
		/// <summary>
		/// Copies every field declared below into a new instance, one assignment each, 15 in all. A
		/// field added to the class must also be added here, or the copy will carry its default.
		/// </summary>
		public AXDNanoTAAFMSettings Duplicate()
		{
			AXDNanoTAAFMSettings dup = new AXDNanoTAAFMSettings();

			dup.ID = ID;
			dup.EngageSetpoint = EngageSetpoint;
			dup.Setpoint = Setpoint;
			dup.SettleTime = SettleTime;
			dup.WithdrawHeight = WithdrawHeight;
			dup.ZFeedbackOn = ZFeedbackOn;
			dup.Location = Location;
			dup.ACDriveOn = ACDriveOn;
			dup.ACDriveFreqency = ACDriveFreqency;
			dup.ACDriveAmplitude = ACDriveAmplitude;
			dup.AuxDriveOn = AuxDriveOn;
			dup.AuxDriveFrequency = AuxDriveFrequency;
			dup.AuxDriveAmplitude = AuxDriveAmplitude;
			dup.VHeat = VHeat;
            dup.calHeat = calHeat;

			return dup;
		}
		public string ID = "";
		public double EngageSetpoint;
		/// <summary>
		/// Starts as NaN, unlike EngageSetpoint's 0, so a setpoint that was never set can be told
		/// apart from a zero one.
		/// </summary>
		public double Setpoint = double.NaN;
		public double SettleTime;
		///<summary>(μm)</summary>
		public double WithdrawHeight;
		public bool ZFeedbackOn;
		public Position Location = new Position();
		public bool ACDriveOn;
		public double ACDriveFreqency;
		public double ACDriveAmplitude;
		public bool AuxDriveOn;
		public double AuxDriveFrequency;
		public double AuxDriveAmplitude;
		public double VHeat;
        public string calHeat = "";
    }
	#endregion // AXDNanoTAAFMSettings
}
