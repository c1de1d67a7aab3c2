using System;
using static Lorvovia.HDF5.Native.H5Utility;

namespace Lorvovia.HDF5
{
	/// <summary>The native half of <see cref="ChannelSpectra"/>: a 1-D float dataset with the channel's attributes.</summary>
	public unsafe partial class ChannelSpectra
	{
		/// <summary>Opens the existing channel <paramref name="name"/> of <paramref name="hParent"/>.</summary>
		public ChannelSpectra(long hParent, string name)
			: this(name)
		{
			// Null dimensions make OpenDataset open the stored dataset instead of creating one.
			// The dataspace id comes back through the out parameter.
			m_hDataset = OpenDataset(hParent, name, NativeFloat, null, out m_hDataspace);
			// On a failed open (-1) the lengths keep the values the name-only constructor gave
			// them.
			if (m_hDataset != -1L)
				m_len = m_validDataSize = Dims(m_hDataspace)[0];
			CreateAttributes();
		}

		/// <summary>Creates the dataset of <paramref name="len"/> points under <paramref name="hParent"/>; returns its id, -1 on failure.</summary>
		public long Create(long hParent, ulong len)
		{
			// m_len is set before the dataset exists, so it holds the requested length even when
			// creation returns -1.
			m_len = len;
			// Dimensions given here make OpenDataset create the dataset with exactly len points.
			m_hDataset = OpenDataset(hParent, m_strName, NativeFloat, new ulong[] { len }, out m_hDataspace);
			if (m_hDataset != -1L)
				CreateAttributes();
			return m_hDataset;
		}

		public void WriteSpectra(float[] data)
		{
			// This goes through the partial write at offset 0, so it also raises m_validDataSize
			// to at least data.Length. It never lowers it.
			WritePartialSpectra(data, 0);
		}

		/// <summary>Writes <paramref name="data"/> from point <paramref name="start"/> on.</summary>
		public void WritePartialSpectra(float[] data, int start)
		{
			// m_validDataSize is a high-water mark and grows only when Transfer reports success.
			// With 100 valid points, writing 20 at start 90 gives 110; writing 10 more at 0 keeps
			// 110. start is taken as a non-negative offset.
			fixed (float* p = data)
				if (Transfer(m_hDataset, m_hDataspace, NativeFloat, p, new ulong[] { (ulong)start }, new ulong[] { (ulong)data.Length }, true))
					m_validDataSize = Math.Max(m_validDataSize, (ulong)start + (ulong)data.Length);
		}

		public float[] ReadSpectra()
		{
			// This reads all m_len points, including any beyond m_validDataSize.
			float[] data = new float[m_len];
			fixed (float* p = data)
				Transfer(m_hDataset, m_hDataspace, NativeFloat, p, new ulong[] { 0 }, new ulong[] { m_len }, false);
			return data;
		}

		protected void CreateAttributes()
		{
			long h = m_hDataset;
			// The "Type" value is the class name, which marks what kind of object this dataset
			// holds.
			Type = TypeAttribute(h, "ChannelSpectra");
			// These strings are the attribute keys in the file. Renaming one would no longer find
			// values already written under the old name.
			Label = new AttributeString(h, Name("Label"));
			Start = new AttributeDouble(h, Name("Start"));
			Resolution = new AttributeDouble(h, Name("Resolution"));
			DataChannel = new AttributeString(h, Name("DataChannel"));
			Visible = new AttributeBool(h, Name("Visible"));
			LineColor = new AttributeString(h, Name("LineColor"));
			LineStyle = new AttributeString(h, Name("LineStyle"));
			LineWidth = new AttributeFloat(h, Name("LineWidth"));
			PointColor = new AttributeString(h, Name("PointColor"));
			PointStyle = new AttributeString(h, Name("PointStyle"));
			PointSize = new AttributeInt(h, Name("PointSize"));
			ZIndex = new AttributeInt(h, Name("ZIndex"));
		}
	}

	/// <summary>The native half of <see cref="ChannelSnomSpectra"/>: a 1-D float dataset with the channel's attributes.</summary>
	public unsafe partial class ChannelSnomSpectra
	{
		/// <summary>Opens the existing channel <paramref name="name"/> of <paramref name="hParent"/>.</summary>
		public ChannelSnomSpectra(long hParent, string name)
			: this(name)
		{
			m_hDataset = OpenDataset(hParent, name, NativeFloat, null, out m_hDataspace);
			if (m_hDataset != -1L)
				m_len = Dims(m_hDataspace)[0];
			CreateAttributes();
		}

		/// <summary>Creates the dataset of <paramref name="len"/> points under <paramref name="hParent"/>; returns its id, -1 on failure.</summary>
		public long Create(long hParent, ulong len)
		{
			m_len = len;
			m_hDataset = OpenDataset(hParent, m_strName, NativeFloat, new ulong[] { len }, out m_hDataspace);
			if (m_hDataset != -1L)
				CreateAttributes();
			return m_hDataset;
		}

		public void WriteSpectra(float[] data)
		{
			// This always writes data.Length points from index 0.
			fixed (float* p = data)
				Transfer(m_hDataset, m_hDataspace, NativeFloat, p, new ulong[] { 0 }, new ulong[] { (ulong)data.Length }, true);
		}

		public float[] ReadSpectra()
		{
			float[] data = new float[m_len];
			fixed (float* p = data)
				Transfer(m_hDataset, m_hDataspace, NativeFloat, p, new ulong[] { 0 }, new ulong[] { m_len }, false);
			return data;
		}

		protected void CreateAttributes()
		{
			long h = m_hDataset;
			// The Type tag differs from ChannelSpectra's. That tag is what tells the two 1-D float
			// channel kinds apart in a file.
			Type = TypeAttribute(h, "ChannelSnomSpectra");
			Label = new AttributeString(h, Name("Label"));
			Start = new AttributeDouble(h, Name("Start"));
			Resolution = new AttributeDouble(h, Name("Resolution"));
			DataChannel = new AttributeString(h, Name("DataChannel"));
			PlotType = new AttributeString(h, Name("PlotType"));
			SourceDataSignal = new AttributeString(h, Name("SourceDataSignal"));
			Visible = new AttributeBool(h, Name("Visible"));
			LineColor = new AttributeString(h, Name("LineColor"));
			LineStyle = new AttributeString(h, Name("LineStyle"));
			LineWidth = new AttributeFloat(h, Name("LineWidth"));
			PointColor = new AttributeString(h, Name("PointColor"));
			PointStyle = new AttributeString(h, Name("PointStyle"));
			PointSize = new AttributeInt(h, Name("PointSize"));
			ZIndex = new AttributeInt(h, Name("ZIndex"));
		}
	}

	/// <summary>The native half of <see cref="ChannelAfmImage"/>: a 2-D float dataset (rows of y, x points each).</summary>
	public unsafe partial class ChannelAfmImage
	{
		/// <summary>Opens the existing channel <paramref name="name"/> of <paramref name="hParent"/>.</summary>
		public ChannelAfmImage(long hParent, string name)
			: this(name)
		{
			m_hDataset = OpenDataset(hParent, name, NativeFloat, null, out m_hDataspace);
			if (m_hDataset != -1L)
			{
				ulong[] dims = Dims(m_hDataspace);
				// The file stores the image as [y][x], so dimension 0 is the row count (y) and
				// dimension 1 is the row length (x).
				m_lenY = dims[0];
				m_lenX = dims[1];
			}
			CreateAttributes();
		}

		/// <summary>Creates the <paramref name="xLen"/> by <paramref name="yLen"/> image under <paramref name="hParent"/>; returns its id, -1 on failure.</summary>
		public long Create(long hParent, ulong xLen, ulong yLen)
		{
			m_lenX = xLen;
			m_lenY = yLen;
			// The {yLen, xLen} order must match the order used when reading the dimensions back on
			// open.
			m_hDataset = OpenDataset(hParent, m_strName, NativeFloat, new ulong[] { yLen, xLen }, out m_hDataspace);
			if (m_hDataset != -1L)
				CreateAttributes();
			return m_hDataset;
		}

		/// <summary>Writes the image, row after row.</summary>
		public void WriteImage(float[] data)
		{
			// data is row-major with lenX points per row, so point (x, y) is at index y*lenX + x;
			// for a 4 by 3 image, point (1, 2) is at index 9. The count comes from the image size,
			// not data.Length, so data must hold at least lenX*lenY floats.
			fixed (float* p = data)
				Transfer(m_hDataset, m_hDataspace, NativeFloat, p, new ulong[] { 0, 0 }, new ulong[] { m_lenY, m_lenX }, true);
		}

		public float[] ReadImage()
		{
			float[] data = new float[m_lenX * m_lenY];
			fixed (float* p = data)
				Transfer(m_hDataset, m_hDataspace, NativeFloat, p, new ulong[] { 0, 0 }, new ulong[] { m_lenY, m_lenX }, false);
			return data;
		}

		protected void CreateAttributes()
		{
			long h = m_hDataset;
			Type = TypeAttribute(h, "ChannelAfmImage");
			DataSignal = new AttributeString(h, Name("DataSignal"));
			Units = new AttributeString(h, Name("Units"));
			UnitPrefix = new AttributeString(h, Name("UnitPrefix"));
			Contrast = new AttributeString(h, Name("Contrast"));
			ZMax = new AttributeDouble(h, Name("ZMax"));
			Visible = new AttributeBool(h, Name("Visible"));
			SnomTags = new AttributeStringCSV(h, Name("SnomTags"));
			ZIndex = new AttributeInt(h, Name("ZIndex"));
		}
	}

	/// <summary>The native half of <see cref="ChannelHyperSpectral"/>: a 3-D float dataset holding a spectrum (z) at each pixel (x, y).</summary>
	public unsafe partial class ChannelHyperSpectral
	{
		/// <summary>Opens the existing channel <paramref name="name"/> of <paramref name="hParent"/>.</summary>
		public ChannelHyperSpectral(long hParent, string name)
			: this(name)
		{
			m_hDataset = OpenDataset(hParent, name, NativeFloat, null, out m_hDataspace);
			if (m_hDataset != -1L)
			{
				ulong[] dims = Dims(m_hDataspace);
				// Unlike ChannelAfmImage, the cube is stored [x][y][z], with x first.
				m_lenX = dims[0];
				m_lenY = dims[1];
				m_lenZ = dims[2];
			}
			CreateAttributes();
		}

		/// <summary>Creates the cube under <paramref name="hParent"/>; returns its id, -1 on failure.</summary>
		public long Create(long hParent, ulong xLen, ulong yLen, ulong zLen)
		{
			m_lenX = xLen;
			m_lenY = yLen;
			m_lenZ = zLen;
			// The {xLen, yLen, zLen} order must match the order used when reading the dimensions
			// back on open.
			m_hDataset = OpenDataset(hParent, m_strName, NativeFloat, new ulong[] { xLen, yLen, zLen }, out m_hDataspace);
			if (m_hDataset != -1L)
				CreateAttributes();
			return m_hDataset;
		}

		/// <summary>Writes the spectrum at pixel (<paramref name="x"/>, <paramref name="y"/>).</summary>
		public void WriteSpectra(ulong x, ulong y, float[] data)
		{
			fixed (float* p = data)
				Transfer(m_hDataset, m_hDataspace, NativeFloat, p, new ulong[] { x, y, 0 }, new ulong[] { 1, 1, (ulong)data.Length }, true);
		}

		/// <summary>Reads the spectrum at pixel (<paramref name="x"/>, <paramref name="y"/>); null outside the cube.</summary>
		public float[] ReadSpectra(ulong x, ulong y)
		{
			// The bounds check runs before anything is allocated or read. A pixel outside the cube
			// therefore returns null without touching the file.
			if (x >= m_lenX || y >= m_lenY)
				return null;
			float[] data = new float[m_lenZ];
			fixed (float* p = data)
				if (!Transfer(m_hDataset, m_hDataspace, NativeFloat, p, new ulong[] { x, y, 0 }, new ulong[] { 1, 1, m_lenZ }, false))
					return null;
			return data;
		}

		protected void CreateAttributes()
		{
			long h = m_hDataset;
			Type = TypeAttribute(h, "ChannelHyperSpectral");
			DataSignal = new AttributeString(h, Name("DataSignal"));
			Label = new AttributeString(h, Name("Label"));
			Units = new AttributeString(h, Name("Units"));
			Scale = new AttributeDouble(h, Name("Scale"));
			Offset = new AttributeDouble(h, Name("Offset"));
			Sens = new AttributeDouble(h, Name("Sens"));
			SensOffset = new AttributeDouble(h, Name("SensOffset"));
			SigDigits = new AttributeInt(h, Name("SigDigits"));
			Color = new AttributeString(h, Name("Color"));
			LineType = new AttributeString(h, Name("LineType"));
			HighPower = new AttributeBool(h, Name("HighPower"));
		}
	}
}
