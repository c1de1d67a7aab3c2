namespace Lorvovia.HDF5
{
	/// <summary>
	/// An HDF5 attribute or dataset holding a value of type <typeparamref name="T"/>.
	/// </summary>
	public interface IAttribute<T>
	{
		/// <summary>Writes <paramref name="value"/> to the HDF5 source.</summary>
		void Write(T value);

		/// <summary>Reads the value from the HDF5 source.</summary>
		T Read();

		/// <summary>Writes the managed value to the HDF5 source.</summary>
		void Flush();

		/// <summary>Releases the HDF5 handles.</summary>
		void Close();
	}
}
