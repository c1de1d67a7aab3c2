using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices; 
using Lorvovia.HDF5.Native;

namespace Lorvovia.HDF5
{
	/// <summary>
	/// Defines a <see cref="AttributeString"/> that contains a string value of comma seperated tags and associated values
	/// <para>IE: "TagName1:TagValue1,TagName2:TagValue2 etc.</para>
	/// </summary>
	public unsafe class AttributeStringCSV : AttributeString
	{
		/// <summary>
		/// The managed dictionary of tags and their values, parsed from the CSV string value.
		/// </summary>
		private Dictionary<string, string> m_dictPlotTags;

		/// <summary>
		/// Initializes a new instance of the <see cref="AttributeStringCSV"/> class.
		/// </summary>
		/// <param name="hParent">The HDF5 parent object hosting the attribute.</param>
		/// <param name="attributeName">The attribute name.</param>
		/// <param name="content">The attribute value.</param>
		public AttributeStringCSV(Int64 hParent, sbyte* attributeName, string content)
			: base(hParent, attributeName, content)
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AttributeStringCSV"/> class.
		/// </summary>
		/// <param name="hParent">The HDF5 parent object hosting the attribute.</param>
		/// <param name="attributeName">The attribute name.</param>
		public AttributeStringCSV(Int64 hParent, sbyte* attributeName)
			: base(hParent, attributeName)
		{

		}

		/// <summary>
		/// Parses the CSV string into name/value pairs.
		/// <para>The result can be queried using the List property.</para>
		/// </summary>
		public void ParseCSVToDictionary()
		{
			// A null Value makes the Split below throw NullReferenceException.
			String strContent = this.Value;

			// The dictionary is rebuilt from scratch on every parse, so stale tags never survive.
			m_dictPlotTags = new Dictionary<String, String>();

			// The value is split on ',' and then on ':'. For "Gain:2,Mode:AC,Gain:5,Bad" the
			// result is {Gain: 2, Mode: AC}: the first occurrence of a tag wins and pieces without
			// ':' are dropped.
			for (int i = 0; i < strContent.Split(new Char[] { ',' }).Length; i++)
			{
				String[] strTagInfo = strContent.Split(new Char[] { ',' })[i].Split(new Char[] { ':' });
				if (m_dictPlotTags == null || !m_dictPlotTags.ContainsKey(strTagInfo[0]))
				{
					if (strTagInfo.Length > 1)
					{
						// Only the first two parts are used, so "a:b:c" stores "b" under "a". Tags
						// and values are not trimmed, so " Gain" and "Gain" are different keys.
						m_dictPlotTags.Add(strTagInfo[0], strTagInfo[1]);
					}
				}
			}
		}

		/// <summary>
		/// Gets the parsed dictionary of tags and its associated content.
		/// </summary>
		public Dictionary<string, string> List
		{
			get
			{
				// Each get parses again and returns a new dictionary. Changes made to the returned
				// dictionary are never written back to the attribute.
				this.ParseCSVToDictionary();
				return m_dictPlotTags;
			}
		}

		/// <summary>
		/// Releases unmanaged resources.
		/// </summary>
		/// <param name="disposing">Flag whether to release only unmanaged resources or both unmanaged and managed resources.</param>
		[HandleProcessCorruptedStateExceptions]
	protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally block makes base disposal run even when Close throws.
				try
				{
					Close();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}
	}
}
