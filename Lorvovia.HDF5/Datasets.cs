using System;
using static Lorvovia.HDF5.Native.H5Utility;

namespace Lorvovia.HDF5
{
	/// <summary>The native half of <see cref="DatasetFloat"/>: a 1-D float dataset, created on its first write.</summary>
	public unsafe partial class DatasetFloat
	{
		/// <summary>Opens the dataset <paramref name="name"/> of <paramref name="hParent"/> if it exists.</summary>
		public DatasetFloat(long hParent, string name)
		{
			m_hParent = hParent;
			m_name = name;
			// If the dataset is missing, m_hSet stays -1 and the dataset is made by the first
			// Write.
			m_hSet = OpenDataset(hParent, name, NativeFloat, null, out m_hSpace);
			if (m_hSet != -1L)
			{
				m_len = Dims(m_hSpace)[0];
				// The type attribute is bound only to an existing dataset; for a new one, Write
				// binds it.
				m_attrType = TypeAttribute(m_hSet, "DatasetFloat");
			}
		}

		/// <summary>Writes <paramref name="data"/>; the dataset is (re)made when it is missing or of another length.</summary>
		public virtual void Write(float[] data)
		{
			// A length change closes, unlinks and recreates the dataset, so the old contents are
			// dropped rather than resized.
			if (m_hSet != -1L && m_len != (ulong)data.Length)
			{
				Close();
				// The old link has to be removed before a dataset of the same name can be created
				// again.
				H5Ldelete(m_hParent, m_name, H5P_DEFAULT);
				m_hSet = -1L;
			}
			if (m_hSet == -1L)
			{
				m_len = (ulong)data.Length;
				m_hSet = OpenDataset(m_hParent, m_name, NativeFloat, new ulong[] { m_len }, out m_hSpace);
				m_attrType = TypeAttribute(m_hSet, "DatasetFloat");
			}
			// An empty array still leaves a zero-length dataset, but no data is transferred.
			if (m_len > 0)
				fixed (float* p = data)
					Transfer(m_hSet, m_hSpace, NativeFloat, p, new ulong[] { 0 }, new ulong[] { m_len }, true);
		}

		public virtual float[] Read()
		{
			float[] data = new float[m_len];
			// A missing or empty dataset gives an empty array without any native read.
			if (m_len > 0)
				fixed (float* p = data)
					Transfer(m_hSet, m_hSpace, NativeFloat, p, new ulong[] { 0 }, new ulong[] { m_len }, false);
			return data;
		}
	}

	/// <summary>The native half of <see cref="DatasetDouble"/>: a 1-D double dataset, created on its first write.</summary>
	public unsafe partial class DatasetDouble
	{
		/// <summary>Opens the dataset <paramref name="name"/> of <paramref name="hParent"/> if it exists.</summary>
		public DatasetDouble(long hParent, string name)
		{
			m_hParent = hParent;
			m_name = name;
			// The memory type is held in m_hType and used for both file creation and transfers;
			// this class writes no type attribute.
			m_hType = NativeDouble;
			m_hSet = OpenDataset(hParent, name, m_hType, null, out m_hSpace);
			if (m_hSet != -1L)
				m_len = Dims(m_hSpace)[0];
		}

		/// <summary>Writes <paramref name="data"/>; the dataset is (re)made when it is missing or of another length.</summary>
		public virtual void Write(double[] data)
		{
			if (m_hSet != -1L && m_len != (ulong)data.Length)
			{
				Close();
				H5Ldelete(m_hParent, m_name, H5P_DEFAULT);
				m_hSet = -1L;
			}
			if (m_hSet == -1L)
			{
				m_len = (ulong)data.Length;
				m_hSet = OpenDataset(m_hParent, m_name, m_hType, new ulong[] { m_len }, out m_hSpace);
			}
			if (m_len > 0)
				fixed (double* p = data)
					Transfer(m_hSet, m_hSpace, m_hType, p, new ulong[] { 0 }, new ulong[] { m_len }, true);
		}

		public virtual double[] Read()
		{
			double[] data = new double[m_len];
			if (m_len > 0)
				fixed (double* p = data)
					Transfer(m_hSet, m_hSpace, m_hType, p, new ulong[] { 0 }, new ulong[] { m_len }, false);
			return data;
		}
	}
}
