using System;
using System.Collections.Generic;
using System.IO;
using static Lorvovia.HDF5.Native.H5Utility;

namespace Lorvovia.HDF5
{
	public partial class DocHDF
	{
		/// <summary>
		/// Tells the kind of .ahdf document in <paramref name="path"/> from the "Type" attribute of its root;
		/// <see cref="Type.Unknown"/> for a file that is not HDF5 or has no known type.
		/// </summary>
		public static Type GetType(string path)
		{
			// H5Fis_hdf5 is positive for an HDF5 file, zero for any other file, and negative on
			// error. Both of the last two give Unknown.
			if (H5Fis_hdf5(path) <= 0)
				return Type.Unknown;
			// The file is opened read-only, so detecting its type never changes it.
			long hFile = H5Fopen(path, H5F_ACC_RDONLY, H5P_DEFAULT);
			if (hFile < 0)
				return Type.Unknown;
			// "." names the root group, where the document's Type attribute lives.
			string type = ReadType(hFile, ".");
			// The file is closed before the string is parsed, so the handle is released whatever
			// the Type value holds.
			H5Fclose(hFile);
			Type result;
			// TryParse is case-sensitive and also accepts integer strings, so "2" gives
			// HyperSpectralIR. A null or unmatched string gives Unknown.
			return Enum.TryParse(type, out result) ? result : Type.Unknown;
		}

		/// <summary>Creates (truncating) or opens the HDF5 file; throws when the library refuses it.</summary>
		protected static long OpenFile(string filename, bool create)
		{
			// Create truncates any existing file at that path, while open requires the file to
			// exist and opens it read-write.
			long hFile = create ? H5Fcreate(filename, H5F_ACC_TRUNC, H5P_DEFAULT, H5P_DEFAULT) : H5Fopen(filename, H5F_ACC_RDWR, H5P_DEFAULT);
			if (hFile < 0)
				throw new IOException((create ? "Unable to create HDF5 file " : "Unable to open HDF5 file ") + filename);
			return hFile;
		}
	}

	/// <summary>The native half of <see cref="DocNanoIR"/>: the file, its root "Type" attribute and its measurement and view groups.</summary>
	public partial class DocNanoIR
	{
		public DocNanoIR()
		{
			// Starting at -1 lets the Close at the start of Create and Open skip H5Fclose.
			m_hFile = -1L;
			m_lstMeasurementsSpectra = new List<MeasurementSpectra>();
			m_lstMeasurementsAfm = new List<MeasurementAfmImage>();
			m_lstMeasurementsSnomSpectra = new List<MeasurementSnomSpectra>();
			m_lstViewSpectra = new List<GroupViewSpectraSettings>();
			m_lstViewAfm = new List<GroupViewAFMSettings>();
		}

		public override void Create(string filename)
		{
			// Close comes first so a reused document releases its previous file and empties its
			// lists.
			Close();
			m_hFile = OpenFile(filename, true);
			CreateAttributes();
		}

		public override void Open(string filename)
		{
			Close();
			m_hFile = OpenFile(filename, false);
			// Root attributes are bound before the children are loaded.
			CreateAttributes();
			// Each list is filled from the children Children returns for its kind name, one pass
			// per kind.
			foreach (string name in Children(m_hFile, "MeasurementSpectra"))
				m_lstMeasurementsSpectra.Add(new MeasurementSpectra(m_hFile, name));
			foreach (string name in Children(m_hFile, "MeasurementAfmImage"))
				m_lstMeasurementsAfm.Add(new MeasurementAfmImage(m_hFile, name));
			foreach (string name in Children(m_hFile, "MeasurementSnomSpectra"))
				m_lstMeasurementsSnomSpectra.Add(new MeasurementSnomSpectra(m_hFile, name));
			foreach (string name in Children(m_hFile, "GroupViewSpectraSettings"))
				m_lstViewSpectra.Add(new GroupViewSpectraSettings(m_hFile, name));
			foreach (string name in Children(m_hFile, "GroupViewAFMSettings"))
				m_lstViewAfm.Add(new GroupViewAFMSettings(m_hFile, name));
		}

		protected override void CreateAttributes()
		{
			Type = TypeAttribute(m_hFile, "NanoIR");
		}
	}

	/// <summary>The native half of <see cref="DocHyperSpectral"/>: the file, its root "Type" attribute and its measurement groups.</summary>
	public partial class DocHyperSpectral
	{
		public DocHyperSpectral()
		{
			m_hFile = -1L;
			m_lstMeasurements = new List<MeasurementHyperSpectral>();
		}

		public override void Create(string filename)
		{
			Close();
			m_hFile = OpenFile(filename, true);
			CreateAttributes();
		}

		public override void Open(string filename)
		{
			Close();
			m_hFile = OpenFile(filename, false);
			CreateAttributes();
			foreach (string name in Children(m_hFile, "MeasurementHyperSpectral"))
				m_lstMeasurements.Add(new MeasurementHyperSpectral(m_hFile, name));
		}

		protected override void CreateAttributes()
		{
			// The tag written here is the one GetType later reads back through Enum.TryParse.
			Type = TypeAttribute(m_hFile, "HyperSpectralIR");
		}
	}
}
