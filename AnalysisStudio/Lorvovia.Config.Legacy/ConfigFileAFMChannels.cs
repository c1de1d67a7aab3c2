/*
 * Holds the legacy AFM channel settings as XML-serializable objects. Each AFMChannel carries the
 * display range and scaling for one data signal, and ConfigFileAFMChannels keeps the list of them
 * along with the file name it reports to its base class.
 */
using System.Xml.Serialization;
using System.Xml;
using Lorvovia.AXD;

namespace Lorvovia.Config.Legacy
{
	public class AFMChannel
	{
		public const string UNKNOWN_DATASIGNAL = "Unknown data signal";


		#region Public Properties
		public string DataSignal = "None";
		public string Label = UNKNOWN_DATASIGNAL;
		public string Units = "N/A";
		public string UnitPrefix = "";
		public double Sensitivity = 1;
		public double SensitivityOffset = 0;
		public int DisplaySigDigits = 2;
		public string Color = "Black";

		public double ValueMin = -10;
		public double ValueMax = 10;
		#endregion Public Properties

		public AFMChannel()
		{
		}


		public AFMChannel( string DataSignal )
		{
			this.DataSignal = DataSignal;
		}


		public AFMChannel( AFMChannel src )
		{
			Copy( src );
		}


		/// <summary>
		/// Assigns every field from src; a null src throws before any field changes.
		/// </summary>
		public void Copy( AFMChannel src )
		{
			DataSignal = src.DataSignal;
			Label = src.Label;
			Units = src.Units;
			UnitPrefix = src.UnitPrefix;
			Sensitivity = src.Sensitivity;
			SensitivityOffset = src.SensitivityOffset;
			DisplaySigDigits = src.DisplaySigDigits;
			Color = src.Color;
			ValueMin = src.ValueMin;
			ValueMax = src.ValueMax;
		}
	}


	public class ConfigFileAFMChannels : ConfigFile<ConfigFileAFMChannels>
	{
		/// <summary>
		/// Returns the value of the FileName element, so a loaded file can replace the default name
		/// below.
		/// </summary>
		public override string GetFilename()
		{
			return m_fileName;
		}


		public AFMChannel Channel( string datasignal )
		{
			AFMChannel c = Channels.Find( ch => datasignal == ch.DataSignal );
			// An unmatched signal gets a new channel with default values, but that channel is not
			// added to Channels, so any changes made to it are not kept.
			if( c == null )
				c = new AFMChannel( datasignal );
			return c;
		}

		#region Public Properties
		[XmlElement( "FileName" )]
		public string FileName { get { return m_fileName; } set { m_fileName = value; } }

		[XmlElement( "Channels" )]
		public AXDCollection<AFMChannel> Channels { get { return m_channels; } set { m_channels = value; } }

		string m_fileName = "ChannelsAFM.config";
		AXDCollection<AFMChannel> m_channels = new AXDCollection<AFMChannel>();
		#endregion Public Properties
	}
}
