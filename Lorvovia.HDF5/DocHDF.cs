/*
 * Abstract base for HDF5 documents; subclasses create, open and close a file and manage its
 * attributes. In the enum, IR has the same value as NanoIR.
 */
namespace Lorvovia.HDF5
{
	public abstract partial class DocHDF
	{
		public enum Type
		{
			Unknown,
			NanoIR,
			HyperSpectralIR,
			IR = NanoIR
		}

		public abstract void Create(string filename);

		public abstract void Open(string filename);

		public abstract void Close();

		protected abstract void CreateAttributes();

		protected abstract void CloseAttributes();

		protected abstract void FlushAttributes();

		public DocHDF()
		{
		}
	}
}
