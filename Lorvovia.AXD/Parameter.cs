/*
 * Pairs a name with an arbitrary value for XML serialization. Value is typed object, so its
 * runtime type must be one the serializer can handle.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Lorvovia.AXD
{
	[XmlRootAttribute("Parameter", IsNullable = false)]
	public class Parameter
	{
		private object m_value;
		private string m_name = "";
		public Parameter()
		{
		}

		public Parameter(string name, object value)
		{
			m_name = name;
			m_value = value;
		}

		[XmlAttribute("Name")]
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		[XmlElement("Value")]
		public object Value
		{
			get
			{
				return m_value;
			}
			set
			{
				m_value = value;
			}
		}
	}
}
