using System.Runtime.InteropServices;

/// <summary>
/// The native functions that the C++/CLI classes of this assembly call directly (global scope in the mixed assembly).
/// </summary>
internal static class Module1
{
	/// <summary>
	/// These have the same entry points and signatures as the close functions in H5Utility. hid_t
	/// is 64-bit, so handles are passed as long.
	/// </summary>
	[DllImport("hdf5.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern int H5Fclose(long file);

	[DllImport("hdf5.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern int H5Gclose(long group);

	[DllImport("hdf5.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern int H5Dclose(long dataset);

	[DllImport("hdf5.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern int H5Sclose(long space);
}
