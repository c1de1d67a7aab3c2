using System;
using Lorvovia.HDF5.Native;

namespace Lorvovia.HDF5
{
	/// <summary>The native half of <see cref="AttributeDouble"/>: a scalar double attribute.</summary>
	public unsafe partial class AttributeDouble
	{
		/// <summary>Opens the attribute <paramref name="name"/> of <paramref name="hParent"/> and reads its value; creates it when missing.</summary>
		public AttributeDouble(Int64 hParent, sbyte* name)
		{
			m_hParent = hParent;
			m_name = name;
			// Opens the attribute with the native double type. The attribute and dataspace handles
			// are kept until Close.
			m_hAttribute = H5Utility.OpenAttribute(hParent, name, H5Utility.NativeDouble, out m_hSpace);
			// The value is loaded at construction, so Value matches the file right after opening.
			m_value = this.Read();
		}

		/// <summary>Opens or creates the attribute and writes <paramref name="value"/>.</summary>
		public AttributeDouble(Int64 hParent, sbyte* name, double value)
			: this(hParent, name)
		{
			// The chained constructor has already opened the attribute and read it. The given
			// value then replaces it in the file and in the cache.
			this.Write(value);
		}

		public virtual void Write(double value)
		{
			double buf = value;
			H5Utility.H5Awrite(m_hAttribute, H5Utility.NativeDouble, &buf);
			// The cache is updated only after H5Awrite returns.
			m_value = value;
		}

		public virtual double Read()
		{
			double buf = default(double);
			// Read returns the value in the file and leaves the cached value unchanged.
			H5Utility.H5Aread(m_hAttribute, H5Utility.NativeDouble, &buf);
			return buf;
		}
	}

	/// <summary>The native half of <see cref="AttributeFloat"/>: a scalar float attribute.</summary>
	public unsafe partial class AttributeFloat
	{
		/// <summary>Opens the attribute <paramref name="name"/> of <paramref name="hParent"/> and reads its value; creates it when missing.</summary>
		public AttributeFloat(Int64 hParent, sbyte* name)
		{
			m_hParent = hParent;
			m_name = name;
			// Opens the attribute with the native float type.
			m_hAttribute = H5Utility.OpenAttribute(hParent, name, H5Utility.NativeFloat, out m_hSpace);
			m_value = this.Read();
		}

		/// <summary>Opens or creates the attribute and writes <paramref name="value"/>.</summary>
		public AttributeFloat(Int64 hParent, sbyte* name, float value)
			: this(hParent, name)
		{
			this.Write(value);
		}

		public virtual void Write(float value)
		{
			float buf = value;
			H5Utility.H5Awrite(m_hAttribute, H5Utility.NativeFloat, &buf);
			// The cache is updated only after H5Awrite returns.
			m_value = value;
		}

		public virtual float Read()
		{
			float buf = default(float);
			H5Utility.H5Aread(m_hAttribute, H5Utility.NativeFloat, &buf);
			return buf;
		}
	}

	/// <summary>The native half of <see cref="AttributeInt"/>: a scalar int attribute.</summary>
	public unsafe partial class AttributeInt
	{
		/// <summary>Opens the attribute <paramref name="name"/> of <paramref name="hParent"/> and reads its value; creates it when missing.</summary>
		public AttributeInt(Int64 hParent, sbyte* name)
		{
			m_hParent = hParent;
			m_name = name;
			// Opens the attribute with the native int type.
			m_hAttribute = H5Utility.OpenAttribute(hParent, name, H5Utility.NativeInt, out m_hSpace);
			m_value = this.Read();
		}

		/// <summary>Opens or creates the attribute and writes <paramref name="value"/>.</summary>
		public AttributeInt(Int64 hParent, sbyte* name, int value)
			: this(hParent, name)
		{
			this.Write(value);
		}

		public virtual void Write(int value)
		{
			int buf = value;
			H5Utility.H5Awrite(m_hAttribute, H5Utility.NativeInt, &buf);
			// The cache is updated only after H5Awrite returns.
			m_value = value;
		}

		public virtual int Read()
		{
			int buf = default(int);
			H5Utility.H5Aread(m_hAttribute, H5Utility.NativeInt, &buf);
			return buf;
		}
	}

	/// <summary>The native half of <see cref="AttributeUint"/>: a scalar uint attribute.</summary>
	public unsafe partial class AttributeUint
	{
		/// <summary>Opens the attribute <paramref name="name"/> of <paramref name="hParent"/> and reads its value; creates it when missing.</summary>
		public AttributeUint(Int64 hParent, sbyte* name)
		{
			m_hParent = hParent;
			m_name = name;
			// Opens the attribute with the native unsigned int type.
			m_hAttribute = H5Utility.OpenAttribute(hParent, name, H5Utility.NativeUInt, out m_hSpace);
			m_value = this.Read();
		}

		/// <summary>Opens or creates the attribute and writes <paramref name="value"/>.</summary>
		public AttributeUint(Int64 hParent, sbyte* name, uint value)
			: this(hParent, name)
		{
			this.Write(value);
		}

		public virtual void Write(uint value)
		{
			uint buf = value;
			H5Utility.H5Awrite(m_hAttribute, H5Utility.NativeUInt, &buf);
			// The cache is updated only after H5Awrite returns.
			m_value = value;
		}

		public virtual uint Read()
		{
			uint buf = default(uint);
			H5Utility.H5Aread(m_hAttribute, H5Utility.NativeUInt, &buf);
			return buf;
		}
	}

	/// <summary>The native half of <see cref="AttributeBool"/>: a scalar bool attribute.</summary>
	public unsafe partial class AttributeBool
	{
		/// <summary>Opens the attribute <paramref name="name"/> of <paramref name="hParent"/> and reads its value; creates it when missing.</summary>
		public AttributeBool(Int64 hParent, sbyte* name)
		{
			m_hParent = hParent;
			m_name = name;
			// Bools are stored as a native unsigned char, not as an HDF5 boolean type.
			m_hAttribute = H5Utility.OpenAttribute(hParent, name, H5Utility.NativeUChar, out m_hSpace);
			m_value = this.Read();
		}

		/// <summary>Opens or creates the attribute and writes <paramref name="value"/>.</summary>
		public AttributeBool(Int64 hParent, sbyte* name, bool value)
			: this(hParent, name)
		{
			this.Write(value);
		}

		public virtual void Write(bool value)
		{
			// true is written as 1 and false as 0.
			byte buf = (byte)(value ? 1 : 0);
			H5Utility.H5Awrite(m_hAttribute, H5Utility.NativeUChar, &buf);
			m_value = value;
		}

		public virtual bool Read()
		{
			byte buf = default(byte);
			H5Utility.H5Aread(m_hAttribute, H5Utility.NativeUChar, &buf);
			// Any nonzero byte reads as true, so a stored 2 gives true.
			return buf != 0;
		}
	}

	/// <summary>The native half of <see cref="AttributeString"/>: a scalar variable-length UTF-8 string attribute.</summary>
	public unsafe partial class AttributeString
	{
		/// <summary>Opens the attribute <paramref name="name"/> of <paramref name="hParent"/> and reads its value; creates it when missing.</summary>
		public AttributeString(Int64 hParent, sbyte* name)
		{
			m_hParent = hParent;
			m_name = name;
			// The attribute is opened with the variable-length string type.
			m_hAttribute = H5Utility.OpenAttribute(hParent, name, H5Utility.VarString, out m_hSpace);
			m_value = this.Read();
		}

		/// <summary>Opens or creates the attribute and writes <paramref name="value"/>.</summary>
		public AttributeString(Int64 hParent, sbyte* name, string value)
			: this(hParent, name)
		{
			this.Write(value);
		}

		public virtual void Write(string value)
		{
			H5Utility.WriteString(m_hAttribute, value);
			// The cache is updated only after WriteString returns.
			m_value = value;
		}

		public virtual string Read()
		{
			// Read returns the file value and leaves the cached value unchanged.
			return H5Utility.ReadString(m_hAttribute);
		}
	}
}
