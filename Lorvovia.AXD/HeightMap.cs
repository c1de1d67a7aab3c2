/*
 * Holds one height map's metadata and float samples for XML serialization. On read, the legacy
 * Samples, SampleCSV and SampleBase64 elements each replace Samples when their setter gets a
 * value. On write, only SampleBase64 is emitted, encoded from Samples.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lorvovia.AXD
{
	/// <summary>
	/// Lorvovia class to represent the HeightMap collection in .axd data files
	/// </summary>
	public class HeightMap : Data
	{
		/// <summary>
		/// True if the map is shown
		/// </summary>
		[XmlAttribute] public bool Visible = true;

		/// <summary>
		/// Identifier
		/// </summary>
		[XmlAttribute] public string DataChannel = "";

		/// <summary>
		/// Identifier
		/// </summary>
		[XmlAttribute] public string Label = "";

		/// <summary>
		/// Optional. When were the data taken.
		/// </summary>
		[XmlElement("TimeStamp")]
		public DateTime TimeStamp;

		[XmlElement("Position")]
		public Position Position = new Position();

		[XmlElement("Rotation")]
		public Rotation Rotation = new Rotation();

		[XmlElement("Size")]
		public SizeDouble Size = new SizeDouble();

		[XmlElement("Resolution")]
		public SizeInt Resolution = new SizeInt();

		[XmlElement("DriftCorrectionX")]
		public double DriftCorrectionX;

		[XmlElement("DriftCorrectionY")]
		public double DriftCorrectionY;

		[XmlElement("Units")]
		public string Units = "";

		[XmlElement("UnitPrefix")]
		public string UnitPrefix = "";

		[XmlElement("ZMax")]
		public double ZMax = 20;

		/// <summary>
		/// Not serialized directly; it is filled by whichever sample element setter runs last and
		/// written back only through SampleBase64.
		/// </summary>
		[XmlIgnore] public float[] Samples;

		[XmlElement("Samples")]
		public float[] SamplesLegacy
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

		/// <summary>
		/// Returning false tells XmlSerializer to omit the legacy element when writing, so it is
		/// only ever read.
		/// </summary>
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
					// CSVToSingle returns null on any parse failure, so a malformed CSV leaves
					// Samples null.
					Samples = CSVToSingle(value);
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
			// Each float takes four bytes: two samples become 8 bytes, then 12 Base64 characters.
			// Null Samples yields null and no element.
			get => SamplesToBase64(Samples);
			set
			{
				if (!string.IsNullOrWhiteSpace(value))
				{
					Samples = Base64ToSamplesSingle(value);
				}
			}
		}

		[XmlIgnore] public int Rows
		{
			get => Resolution.Y;
		}

		[XmlIgnore] public int Columns
		{
			get => Resolution.X;
		}

		/// <summary>
		/// Optional. Used for non-scaler data.
		/// </summary>
		[XmlArray("Tags")]
		public List<Tag> Tags = new List<Tag>();
	}
}
