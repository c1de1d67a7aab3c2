/*
 * Base for a named HDF5 group that holds a string type attribute. Close closes the attributes
 * before the group handle and resets the handle to -1, so a second Close makes no native call.
 * Subclasses extend CloseAttributes and FlushAttributes.
 */
namespace Lorvovia.HDF5
{
	public partial class GroupHdf
	{
		protected long m_hGroup;

		protected string m_strName;

		protected AttributeString m_attrType;

		public GroupHdf(string name)
		{
			m_strName = name;
			m_hGroup = -1L;
		}

		public virtual void Close()
		{
			CloseAttributes();
			if (m_hGroup != -1L)
			{
				Module1.H5Gclose(m_hGroup);
				m_hGroup = -1L;
			}
		}

		public long HID
		{
			get
			{
				return m_hGroup;
			}
		}

		public string Name
		{
			get
			{
				return m_strName;
			}
			set
			{
				m_strName = value;
			}
		}

		public string Type
		{
			get
			{
				return m_attrType.Value;
			}
		}

		protected virtual void CloseAttributes()
		{
			if (m_attrType != null)
			{
				m_attrType.Close();
			}
		}

		protected virtual void FlushAttributes()
		{
			m_attrType.Flush();
		}
	}
}
