using System.Xml.Serialization;

namespace Lorvovia.AXD
{
	/// <summary>
	/// Lorvovia generic key/value tag used in .axd files for several data types
	/// </summary>
	public class Tag
	{
		[XmlAttribute] public string Name = "";
		[XmlAttribute] public string Value = "";
		public Tag()
		{
		}
		public Tag(string name, object value)
		{
			Name = name;
			// A null value throws NullReferenceException. Numbers are formatted with the current
			// culture.
			Value = value.ToString();
		}
	}
}
