using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lorvovia.AXD
{
	/// <summary>
	/// Lorvovia class to represent the Image collection in .axd data files
	/// </summary>
	public class Image : Data
	{
		/// <summary>
		/// True if the image is shown
		/// </summary>
		[XmlAttribute("Visible")]
		public bool Visible = true;

		/// <summary>
		/// Identifier
		/// </summary>
		[XmlAttribute("DataChannel")]
		public string DataChannel = string.Empty;

		/// <summary>
		/// Identifier
		/// </summary>
		[XmlAttribute("Label")]
		public string Label = string.Empty;

		/// <summary>
		/// Optional. When were the data taken.
		/// </summary>
		[XmlElement("TimeStamp")]
		public DateTime TimeStamp;

		/// <summary>
		/// Position in microns of the lower left of the data.
		/// </summary>
		[XmlElement("Position")]
		public Position Position = new Position();

		/// <summary>
		/// Size in microns of the overall data.
		/// </summary>
		[XmlElement("Size")]
		public SizeDouble Size = new SizeDouble();

		/// <summary>
		/// Resolution of this data.
		/// </summary>
		[XmlElement("Resolution")]
		public SizeInt Resolution = new SizeInt();

		/// <summary>
		/// Units that the Z data is scaled to.
		/// </summary>
		[XmlElement("Units")]
		public string Units = string.Empty;

		/// <summary>
		/// Units prefix that the Z data is scaled to.
		/// </summary>
		[XmlElement("UnitPrefix")]
		public string UnitPrefix = string.Empty;

		[XmlElement("SampleCSV")]
		public string SampleCSV
		{
			get => null;
			set
			{
				if (!string.IsNullOrWhiteSpace(value))
				{
					// This splits on commas only. A blank item or any non-integer makes Colors
					// null rather than failing the read.
					Colors = CSVToInt32(value);
				}
			}
		}

		[XmlIgnore] public  bool SampleCSVSpecified
		{
			get => false;
		}

		[XmlElement("SampleBase64")]
		public string SampleBase64
		{
			// Each colour is stored as a 4-byte int, so 3 colours give 16 base64 characters. Null
			// Colors leaves the element out.
			get => SamplesToBase64(Colors);
			set
			{
				if (!string.IsNullOrWhiteSpace(value))
				{
					// Base64ToInt32 does not catch errors, so malformed text fails the read
					// instead of yielding null.
					Colors = Base64ToInt32(value);
				}
			}
		}

		[XmlIgnore] public int Rows => Resolution.Y;

		[XmlIgnore] public int Columns => Resolution.X;

		/// <summary>
		/// XmlIgnore keeps Colors out of the XML directly. It reaches the file only through
		/// SampleBase64.
		/// </summary>
		[XmlIgnore] public int[] Colors { get; set; }

		/// <summary>
		/// Optional. Used for non-scaler data.
		/// </summary>
		[XmlArray("Tags")]
		public List<Tag> Tags = new List<Tag>();
	}
}
