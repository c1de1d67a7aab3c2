using System.Xml.Serialization;

namespace Lorvovia.AXD
{
	/// <summary>
	/// Lorvovia Cursor. Conveyance of one data point and visuals in collections.
	/// </summary>
	public class Cursor
	{
		/// <summary>
		/// Name and Visible are written as XML attributes, while X, Y and Color are written as
		/// child elements.
		/// </summary>
		[XmlAttribute]
		public string Name;

		[XmlAttribute]
		public bool Visible;

		[XmlElement]
		public double X;

		[XmlElement]
		public double Y;

		[XmlElement]
		public string Color;
	}
}
