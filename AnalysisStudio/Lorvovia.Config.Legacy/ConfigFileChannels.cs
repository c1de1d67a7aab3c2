/*
 * Holds the legacy channel settings as XML-serializable objects. Each Channel carries the label,
 * scaling, line style and sensitivity of one data signal, and ConfigFileChannels keeps the list
 * and the file name. Looking up an unknown signal adds a default channel, so the list grows as
 * signals are requested.
 */
using System.Xml.Serialization;
using System.Xml;
using Lorvovia.AXD;

namespace Lorvovia.Config.Legacy
{
	public class Channel
	{
		public const string UNKNOWN_DATASIGNAL = "Unknown data signal";


		#region Public Properties
		public string DataSignal = "Disabled";
		public string Label = UNKNOWN_DATASIGNAL;
		public string Units = "N/A";
		public string Color = "Black";
		public double Scale = 1;
		public double Offset = 0;
		public LineType LineType;
		public double LineThickness = 1;
		public double Sensitivity = 1;		// 20 for IR laser channel. set to 1 for the laser channels
		public double SensitivityOffset = 0;
		/// <summary>
		/// Channels start disabled, including any channel created by a lookup.
		/// </summary>
		public bool Enabled = false;
		public bool HighPower4X = false;
		public bool DoScaleByBackground = true;	// for black body background subtraction
		#endregion Public Properties

		public Channel()
		{
		}


		public Channel( string DataSignal )
		{
			this.DataSignal = DataSignal;
		}


		public Channel( Channel src )
		{
			Copy( src );
		}


		/// <summary>
		/// Copies each field from src one by one; a new field needs a line here, or copies will
		/// keep its default value.
		/// </summary>
		public void Copy( Channel src )
		{
			DataSignal = src.DataSignal;
			Label = src.Label;
			Units = src.Units;
			Color = src.Color;
			Scale = src.Scale;
			Offset = src.Offset;
			LineType = src.LineType;
			LineThickness = src.LineThickness;
			Sensitivity = src.Sensitivity;
			SensitivityOffset = src.SensitivityOffset;
			Enabled = src.Enabled;
			HighPower4X = src.HighPower4X;
			DoScaleByBackground = src.DoScaleByBackground;
		}
	}


	public class ConfigFileChannels : ConfigFile<ConfigFileChannels>
	{
		public override string GetFilename() { return m_fileName; }


		/// <summary>
		/// Returns the first channel whose DataSignal matches exactly, including case. Otherwise it
		/// creates one for that signal, appends it to Channels and returns it, so a later call with
		/// the same signal returns the same instance.
		/// </summary>
		public Channel Channel( string datasignal )
		{
			foreach( Channel c in Channels )
				if( datasignal == c.DataSignal )
					return c;

			Channel ch_new = new Channel();
			ch_new.DataSignal = datasignal;
			Channels.Add( ch_new );

			return ch_new;
		}

		#region Public Properties
		[XmlElement( "FileName" )]
		public string FileName { get { return m_fileName; } set { m_fileName = value; } }

		[XmlElement( "Channels" )]
		public AXDCollection<Channel> Channels { get { return m_channels; } set { m_channels = value; } }

		string m_fileName = "Channels.config";
		AXDCollection<Channel> m_channels = new AXDCollection<Channel>();
		#endregion Public Properties
	}
}
