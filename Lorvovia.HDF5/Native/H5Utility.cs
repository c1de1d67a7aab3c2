/*
 * Wraps the native HDF5 library for the managed attribute, dataset and group classes, with
 * P/Invoke declarations, native type ids resolved once in the static constructor, and helpers that
 * open or create scalar attributes and datasets, move variable-length UTF-8 strings and copy
 * rectangular blocks of dataset values. Handles are 64-bit ids where a negative value means
 * failure, and most helpers pass them on without checking. The caller owns every handle returned,
 * including the out dataspace ids, and closes it with the matching close call. The static
 * constructor runs before any member is used, so the library is opened and error printing is off
 * before the first call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Lorvovia.HDF5.Native
{
	/// <summary>
	/// The HDF5 C library (1.10, 64-bit hid_t) as seen from the managed classes: the P/Invoke entry points and the
	/// small helpers that the native halves of the attribute, dataset, group and document classes share.
	/// </summary>
	public static unsafe class H5Utility
	{
		private const string Lib = "hdf5.dll";
		/// <summary>
		/// The high-level library supplies only H5LTtext_to_dtype, which the static constructor
		/// uses to look up type ids.
		/// </summary>
		private const string LibHL = "hdf5_hl.dll";

		/// <summary>
		/// Both constants are id 0, so passing 0 selects the default property list or the whole
		/// dataspace.
		/// </summary>
		public const long H5P_DEFAULT = 0;
		public const long H5S_ALL = 0;
		/// <summary>
		/// H5F_ACC_RDONLY is 0, so read-only is the mode when no flag bit is set.
		/// </summary>
		public const uint H5F_ACC_RDONLY = 0x0000;
		public const uint H5F_ACC_RDWR = 0x0001;
		public const uint H5F_ACC_TRUNC = 0x0002;

		/// <summary>
		/// Mirrors the C struct that H5Gget_info fills. The fields must keep this order and
		/// sequential layout so the offsets match the native ones, and only nlinks is read.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct H5G_info_t
		{
			public int storage_type;
			public ulong nlinks;
			public long max_corder;
			public byte mounted;
		}

		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5open();
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern int H5Eset_auto2(long estack, IntPtr func, IntPtr data);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5free_memory(IntPtr buf);
		[DllImport(LibHL, CallingConvention = CallingConvention.Cdecl)] private static extern long H5LTtext_to_dtype(string text, int lang);

		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5Fis_hdf5(string name);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern long H5Fcreate(string name, uint flags, long fcpl, long fapl);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern long H5Fopen(string name, uint flags, long fapl);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5Fclose(long file);

		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern long H5Gcreate2(long loc, string name, long lcpl, long gcpl, long gapl);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern long H5Gopen2(long loc, string name, long gapl);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5Gclose(long group);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern int H5Gget_info(long loc, out H5G_info_t info);
		/// <summary>
		/// Writes at most size bytes into name, terminator included, and returns the full name
		/// length or a negative value. Children relies on that return value.
		/// </summary>
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr H5Lget_name_by_idx(long loc, string group, int idxType, int order, ulong n, byte[] name, IntPtr size, long lapl);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5Lexists(long loc, string name, long lapl);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5Ldelete(long loc, string name, long lapl);

		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern long H5Screate(int type);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern long H5Screate_simple(int rank, ulong[] dims, ulong[] maxdims);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5Sget_simple_extent_dims(long space, ulong[] dims, ulong[] maxdims);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5Sget_simple_extent_ndims(long space);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5Sselect_hyperslab(long space, int op, ulong[] start, ulong[] stride, ulong[] count, ulong[] block);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5Sclose(long space);

		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern long H5Tcreate(int cls, IntPtr size);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5Tset_cset(long type, int cset);

		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern long H5Dcreate2(long loc, string name, long type, long space, long lcpl, long dcpl, long dapl);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern long H5Dopen2(long loc, string name, long dapl);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern long H5Dget_space(long dataset);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5Dread(long dataset, long memType, long memSpace, long fileSpace, long xfer, void* buf);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5Dwrite(long dataset, long memType, long memSpace, long fileSpace, long xfer, void* buf);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5Dclose(long dataset);

		/// <summary>
		/// These calls take the name as sbyte*, so the cached native strings from Name can be
		/// passed without marshalling each time.
		/// </summary>
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5Aexists(long obj, sbyte* name);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5Aexists_by_name(long loc, string obj, string name, long lapl);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern long H5Acreate2(long obj, sbyte* name, long type, long space, long acpl, long aapl);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern long H5Aopen(long obj, sbyte* name, long aapl);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern long H5Aopen_by_name(long loc, string obj, string name, long aapl, long lapl);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5Aread(long attr, long memType, void* buf);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5Awrite(long attr, long memType, void* buf);
		[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int H5Aclose(long attr);

		/// <summary>The native memory types (H5T_NATIVE_*; their ids are library globals, so they are asked for by name).</summary>
		public static readonly long NativeDouble, NativeFloat, NativeInt, NativeUInt, NativeUChar;
		/// <summary>A variable-length UTF-8 string type.</summary>
		public static readonly long VarString;

		/// <summary>
		/// Maps each attribute name to its unmanaged UTF-8 copy. Entries are never removed or
		/// freed, so a returned pointer stays valid for the process.
		/// </summary>
		private static readonly Dictionary<string, IntPtr> s_names = new Dictionary<string, IntPtr>();

		static H5Utility()
		{
			// The library is initialized before any type id is looked up.
			H5open();
			H5Eset_auto2(0, IntPtr.Zero, IntPtr.Zero); // errors come back as negative ids, not as printed stacks
			// Language 0 selects the DDL text syntax the type names are written in.
			NativeDouble = H5LTtext_to_dtype("H5T_NATIVE_DOUBLE", 0);
			NativeFloat = H5LTtext_to_dtype("H5T_NATIVE_FLOAT", 0);
			NativeInt = H5LTtext_to_dtype("H5T_NATIVE_INT", 0);
			NativeUInt = H5LTtext_to_dtype("H5T_NATIVE_UINT", 0);
			NativeUChar = H5LTtext_to_dtype("H5T_NATIVE_UCHAR", 0);
			// A size of -1 makes the string variable-length, so each value is a char* held in
			// memory. This is why WriteString and ReadString pass the address of a pointer.
			VarString = H5Tcreate(3 /* H5T_STRING */, new IntPtr(-1) /* H5T_VARIABLE */);
			H5Tset_cset(VarString, 1 /* H5T_CSET_UTF8 */);
		}

		/// <summary>
		/// Gets a native, null-terminated copy of an attribute name, kept for the life of the process (the
		/// attribute classes hold their name as a <c>sbyte*</c>).
		/// </summary>
		public static sbyte* Name(string name)
		{
			// The lock makes lookup-then-add atomic, so two threads asking for the same new name
			// do not both allocate and then collide on Add.
			lock (s_names)
			{
				IntPtr p;
				if (!s_names.TryGetValue(name, out p))
				{
					// The terminator is encoded too, so the copy is null-terminated; for example,
					// "Type" becomes 5 bytes.
					byte[] bytes = Encoding.UTF8.GetBytes(name + "\0");
					p = Marshal.AllocHGlobal(bytes.Length);
					Marshal.Copy(bytes, 0, p, bytes.Length);
					s_names.Add(name, p);
				}
				return (sbyte*)p;
			}
		}

		/// <summary>Opens the scalar attribute <paramref name="name"/> of <paramref name="hParent"/>, creating it when missing.</summary>
		public static long OpenAttribute(long hParent, sbyte* name, long type, out long hSpace)
		{
			// A positive result means present and 0 means absent. A negative error result falls
			// through to creation.
			if (H5Aexists(hParent, name) > 0)
			{
				// -1 tells the caller that no dataspace was made. The scalar dataspace created
				// below is handed back for the caller to close.
				hSpace = -1;
				return H5Aopen(hParent, name, H5P_DEFAULT);
			}
			hSpace = H5Screate(0 /* H5S_SCALAR */);
			return H5Acreate2(hParent, name, type, hSpace, H5P_DEFAULT, H5P_DEFAULT);
		}

		/// <summary>
		/// Stores a variable-length string by passing the address of a pointer to a pinned,
		/// null-terminated UTF-8 buffer. A null value is written as the empty string.
		/// </summary>
		public static void WriteString(long hAttribute, string value)
		{
			fixed (byte* p = Encoding.UTF8.GetBytes((value ?? "") + "\0"))
			{
				IntPtr ptr = (IntPtr)p;
				H5Awrite(hAttribute, VarString, &ptr);
			}
		}

		/// <summary>
		/// The library allocates the string and stores its address in ptr. The bytes up to the
		/// first zero are decoded as UTF-8 and the buffer is then released with H5free_memory. A
		/// failed read or a null string gives "", never null.
		/// </summary>
		public static string ReadString(long hAttribute)
		{
			IntPtr ptr = IntPtr.Zero;
			if (H5Aread(hAttribute, VarString, &ptr) < 0 || ptr == IntPtr.Zero)
				return "";
			byte* p = (byte*)ptr;
			int len = 0;
			// The library returns only a pointer, so the terminator is scanned for to get the
			// length.
			while (p[len] != 0)
				len++;
			string value = Encoding.UTF8.GetString(p, len);
			H5free_memory(ptr);
			return value;
		}

		/// <summary>Reads the "Type" attribute that tells what kind of object <paramref name="objName"/> is; null when it has none.</summary>
		public static string ReadType(long hLoc, string objName)
		{
			// The attribute is checked by path from hLoc, so the object itself is never opened. An
			// error result is treated like a missing attribute.
			if (H5Aexists_by_name(hLoc, objName, "Type", H5P_DEFAULT) <= 0)
				return null;
			long hAttr = H5Aopen_by_name(hLoc, objName, "Type", H5P_DEFAULT, H5P_DEFAULT);
			string type = ReadString(hAttr);
			H5Aclose(hAttr);
			return type;
		}

		/// <summary>Opens the "Type" attribute of <paramref name="hObj"/>; a new one is set to <paramref name="kind"/>.</summary>
		public static AttributeString TypeAttribute(long hObj, string kind)
		{
			// A null or empty value is replaced with kind, so a non-empty type that already exists
			// is never overwritten.
			AttributeString type = new AttributeString(hObj, Name("Type"));
			if (string.IsNullOrEmpty(type.Value))
				type.Value = kind;
			return type;
		}

		/// <summary>Lists the children of <paramref name="hParent"/> whose "Type" attribute is <paramref name="type"/>.</summary>
		public static List<string> Children(long hParent, string type)
		{
			List<string> names = new List<string>();
			H5G_info_t info;
			// If the group info cannot be read, the result is an empty list.
			if (H5Gget_info(hParent, out info) < 0)
				return names;
			// One 1024-byte buffer is reused for every link. A longer name is cut to 1023 bytes,
			// and that cut name is the one ReadType looks up.
			byte[] buf = new byte[1024];
			for (ulong i = 0; i < info.nlinks; i++)
			{
				// Links are taken by index in increasing name order, so the result comes out
				// sorted by name.
				long len = (long)H5Lget_name_by_idx(hParent, ".", 0 /* H5_INDEX_NAME */, 0 /* H5_ITER_INC */, i, buf, (IntPtr)buf.Length, H5P_DEFAULT);
				// len is clamped to 0..1023 so decoding stays inside the buffer: len 10 decodes 10
				// bytes, len -1 decodes none and len 2000 decodes 1023.
				string name = Encoding.UTF8.GetString(buf, 0, (int)Math.Max(0, Math.Min(len, buf.Length - 1)));
				// A link whose name could not be read (len <= 0) is skipped. When type is null,
				// children that have no Type attribute match, because ReadType returns null for
				// them.
				if (len > 0 && ReadType(hParent, name) == type)
					names.Add(name);
			}
			return names;
		}

		/// <summary>Opens the dataset <paramref name="name"/> of <paramref name="hParent"/>, or creates it with <paramref name="dims"/> when missing.</summary>
		public static long OpenDataset(long hParent, string name, long type, ulong[] dims, out long hSpace)
		{
			// With no existing link and dims null, nothing is created and both the returned id and
			// hSpace are -1.
			long hSet = -1;
			// Existence is tested by link name, so an existing link is opened whatever dims holds;
			// dims only shapes a new dataset.
			if (H5Lexists(hParent, name, H5P_DEFAULT) > 0)
				hSet = H5Dopen2(hParent, name, H5P_DEFAULT);
			else if (dims != null)
			{
				// Null maxdims makes the maximum extent equal to dims. The temporary dataspace is
				// closed at once, and the file dataspace is fetched from the dataset below.
				long hNew = H5Screate_simple(dims.Length, dims, null);
				hSet = H5Dcreate2(hParent, name, type, hNew, H5P_DEFAULT, H5P_DEFAULT, H5P_DEFAULT);
				H5Sclose(hNew);
			}
			// This file dataspace is the one Transfer and Dims take, and the caller closes it.
			hSpace = hSet == -1 ? -1 : H5Dget_space(hSet);
			return hSet;
		}

		/// <summary>Gets the extent of a dataset's dataspace.</summary>
		public static ulong[] Dims(long hSpace)
		{
			// A negative rank from an error is clamped to 0, which gives an empty array.
			ulong[] dims = new ulong[Math.Max(0, H5Sget_simple_extent_ndims(hSpace))];
			H5Sget_simple_extent_dims(hSpace, dims, null);
			return dims;
		}

		/// <summary>Reads (<paramref name="write"/> false) or writes the block of <paramref name="count"/> values at <paramref name="start"/>.</summary>
		public static bool Transfer(long hSet, long hSpace, long type, void* buf, ulong[] start, ulong[] count, bool write)
		{
			// n is the number of values in the block; for example, count {2,3} gives 6. buf must
			// hold n values of type, in row-major order.
			ulong n = 1;
			foreach (ulong c in count)
				n *= c;
			// The memory side is a flat one-dimensional dataspace of n elements, so buf is read or
			// written contiguously.
			long hMem = H5Screate_simple(1, new ulong[] { n }, null);
			// SELECT_SET replaces any earlier selection on hSpace, so one file dataspace can be
			// reused from call to call. Null stride and block mean 1 each.
			int status = H5Sselect_hyperslab(hSpace, 0 /* H5S_SELECT_SET */, start, null, count, null);
			if (status >= 0)
				status = write ? H5Dwrite(hSet, type, hMem, hSpace, H5P_DEFAULT, buf) : H5Dread(hSet, type, hMem, hSpace, H5P_DEFAULT, buf);
			// Only the memory dataspace is closed. hSpace belongs to the caller and keeps this
			// selection.
			H5Sclose(hMem);
			return status >= 0;
		}
	}
}
