using System;
using System.Xml;
using System.Xml.Serialization;
using Lorvovia.AXD;

namespace Lorvovia.AXD
{
	/// <summary>
	/// Lorvovia AXD data file
	/// </summary>
	[XmlRootAttribute(Namespace= "www.afm-data.example", ElementName = "Document", IsNullable = false)]
	public class Document
	{
		/// <summary>
		/// The backing field keeps "NanoTA" when the attribute is absent from the file.
		/// </summary>
		private string m_docType = "NanoTA";
		/// <summary>
		/// Document type defines what kinds of data are stored in the AXD file
		/// </summary>
		[XmlAttribute]
		public virtual string DocType
		{
			get { return m_docType; }
			set { m_docType = value; }
		}
		/// <summary>
		/// Format version of data file
		/// </summary>
		[XmlAttribute]
		public string Version = "1.0";

		/// <summary>
		/// Virtual method that inheriting classes can override to tell the serializer what types to expect
		/// </summary>
		/// <returns>An array of .net system types</returns>
		public virtual System.Type[] RegisteredTypes()
		{
			// Null means this base document registers no extra types for serialization.
			return null;
		}
	}
}
