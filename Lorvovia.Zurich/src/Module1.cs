/*
 * Declares the native connection API (ziAPI calls returning ZIResult_enum), C runtime memory and
 * C++ exception imports, and the module-level support that loads and unloads a mixed-mode C++
 * module. Converters turn native enums and buffers into managed flags, enum values, strings and
 * arrays. During startup a LanguageSupport block holds a GCHandle to a status message:
 * _ConstructLanguageSupport must allocate that handle before _SetMessage or _GetMessage run, and
 * each startup step sets its message first so a failure reports the step that failed.
 * _InitializeLanguageSupport increments a shared counter that _DomainUnload and _Cleanup later
 * decrement. A reference-counted monitor lock and encoded at-exit lists are set up through
 * _InitializeLock and the _initatexit methods.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;

internal partial class Module1
{
	/// <summary>
	/// Set to 1 by the first _DomainUnload to win Interlocked.Exchange, so the unload path runs at
	/// most once until _ResetAppDomainShutdown clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int __scrt_app_domain_shutdown_in_progress;

	/// <summary>
	/// Like the other Progress fields here, only changed in this class by a _Reset method that puts
	/// it back to NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress _vtablesProgress;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress _nativeProgress;

	/// <summary>
	/// _DomainUnload does nothing while this is 0; _ResetAppDomainInitialized sets it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int _appDomainInitialized;

	[FixedAddressValueType]
	internal static bool _nativeInitialized;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress _perProcessProgress;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress _perAppDomainProgress;

	/// <summary>
	/// End pointer of the app-domain exit list; _initatexit_app_domain sets it equal to the begin
	/// pointer, so a fresh list is empty.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw GCHandle value for the lock object; null means no handle is stored, and _GetLockHandle
	/// then returns null.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* _lockHandle;

	/// <summary>
	/// Number of outstanding _AddLockRef calls; when _RemoveLockRef brings it to 0 it calls hg().
	/// </summary>
	[FixedAddressValueType]
	internal static int _lockRefCount;

	/// <summary>
	/// Capacity of the app-domain exit list in entries: 256 bytes hold 32 eight-byte function
	/// pointers.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Stored in encoded form through EncodePointer, so it has to go through DecodePointer before
	/// being used as an address.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Windows API that reverses EncodePointer; needed because the exit-list pointers here are kept
	/// encoded.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	/// <summary>
	/// Each ziAPI import reports success or failure through the returned ZIResult_enum instead of
	/// throwing, so callers must check the status; ziAPIGetError turns a status into text.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal unsafe static extern ZIResult_enum ziAPIGetValueAsPollData(ZIConnectionProxy* p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal unsafe static extern ZIResult_enum ziAPISync(ZIConnectionProxy* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal unsafe static extern ZIResult_enum ziAPIUnSubscribe(ZIConnectionProxy* p0, sbyte* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ZIResult_enum ziAPISubscribe(ZIConnectionProxy* p0, sbyte* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ZIResult_enum ziAPISetValueB(ZIConnectionProxy* p0, sbyte* p1, byte* p2, uint p3);

	/// <summary>
	/// Synchronous variants take the value by pointer, unlike ziAPISetValueB, which takes the byte
	/// buffer and its length by value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal unsafe static extern ZIResult_enum ziAPISyncSetValueB(ZIConnectionProxy* p0, sbyte* p1, byte* p2, uint* p3, uint p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal unsafe static extern ZIResult_enum ziAPISetValueI(ZIConnectionProxy* p0, sbyte* p1, long p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal unsafe static extern ZIResult_enum ziAPISyncSetValueI(ZIConnectionProxy* p0, sbyte* p1, long* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ZIResult_enum ziAPISetValueD(ZIConnectionProxy* p0, sbyte* p1, double p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ZIResult_enum ziAPISyncSetValueD(ZIConnectionProxy* p0, sbyte* p1, double* p2);

	/// <summary>
	/// Reads a byte value into the caller's buffer p2; p3 is a pointer so the native side can write
	/// a length back.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal unsafe static extern ZIResult_enum ziAPIGetValueB(ZIConnectionProxy* p0, sbyte* p1, byte* p2, uint* p3, uint p4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ZIResult_enum ziAPIGetValueI(ZIConnectionProxy* p0, sbyte* p1, long* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ZIResult_enum ziAPIGetValueD(ZIConnectionProxy* p0, sbyte* p1, double* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ZIResult_enum ziAPIListNodes(ZIConnectionProxy* p0, sbyte* p1, sbyte* p2, uint p3, uint p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal unsafe static extern ZIResult_enum ziAPIUpdateDevices(ZIConnectionProxy* p0);

	/// <summary>
	/// Writes the revision into the uint the caller passes; nothing is returned except the status.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal unsafe static extern ZIResult_enum ziAPIGetRevision(uint* p0);

	/// <summary>
	/// Maps a status code to a message: the native side writes a string pointer through p1 and a
	/// value through p2.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal unsafe static extern ZIResult_enum ziAPIGetError(ZIResult_enum p0, sbyte** p1, int* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal unsafe static extern ZIResult_enum ziAPIDestroy(ZIConnectionProxy* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ZIResult_enum ziAPIDisconnect(ZIConnectionProxy* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal unsafe static extern ZIResult_enum ziAPIConnect(ZIConnectionProxy* p0, sbyte* p1, ushort p2);

	/// <summary>
	/// The only import here that produces a connection pointer, written through its double pointer;
	/// every other ziAPI call consumes one.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ZIResult_enum ziAPIInit(ZIConnectionProxy** p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// _FreeEventOnHeap uses this to release memory obtained from the C runtime heap.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal unsafe static extern void free(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal unsafe static extern void* malloc(ulong p0);

	/// <summary>
	/// Sample getters fill a caller-owned struct in place; the caller keeps ownership of that
	/// memory.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ZIResult_enum ziAPIGetAuxInSample(ZIConnectionProxy* p0, sbyte* p1, ZIAuxInSample* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ZIResult_enum ziAPIGetDIOSample(ZIConnectionProxy* p0, sbyte* p1, ZIDIOSample* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ZIResult_enum ziAPIGetDemodSample(ZIConnectionProxy* p0, sbyte* p1, ZIDemodSample* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ZIResult_enum ziAPIPollDataEx(ZIConnectionProxy* p0, ZIEvent* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// Called from _UninitializeNative only when bw is set.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal unsafe static extern void _cexit();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal unsafe static extern void Sleep(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void abort();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __security_init_cookie();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	internal static void _OnUninitialized(string msg)
	{
	}

	internal static void _OnUninitialized(Exception ex)
	{
	}

	/// <summary>
	/// Reads the first eight bytes of the EventOnHeap as a pointer and frees what it points to; the
	/// EventOnHeap block itself is not freed here.
	/// </summary>
	internal unsafe static void _FreeEventOnHeap(Lorvovia.Zurich.EventOnHeap* t)
	{
		free((void*)(*(long*)t));
	}

	/// <summary>
	/// Maps managed list flags to native bits: Recursive to 1, Absolute to 2, LeafsOnly to 4,
	/// SettingsOnly to 8. Any other flag bits are dropped. Example: Recursive | LeafsOnly gives 1 |
	/// 4 = 5.
	/// </summary>
	internal static ZIListNodes_enum _Convert(Lorvovia.Zurich.ZurichAPI.ListFlags flags)
	{
		int num = 0;
		// Starts the bit set at 1 only when Recursive is present, so the later checks can OR onto
		// it.
		num = ((0 == (flags & Lorvovia.Zurich.ZurichAPI.ListFlags.Recursive)) ? num : 1);
		if (0 != (flags & Lorvovia.Zurich.ZurichAPI.ListFlags.Absolute))
		{
			num |= 2;
		}
		if (0 != (flags & Lorvovia.Zurich.ZurichAPI.ListFlags.LeafsOnly))
		{
			num |= 4;
		}
		if (0 != (flags & Lorvovia.Zurich.ZurichAPI.ListFlags.SettingsOnly))
		{
			num |= 8;
		}
		return (ZIListNodes_enum)num;
	}

	/// <summary>
	/// Any native tree action other than remove, add or change throws ArgumentOutOfRangeException
	/// rather than returning a default.
	/// </summary>
	internal static Lorvovia.Zurich.TreeChange.ActionType _Convert(ZITreeAction_enum ziObj)
	{
		return ziObj switch
		{
			ZITreeAction_enum.ZI_TREE_ACTION_REMOVE => Lorvovia.Zurich.TreeChange.ActionType.Remove, 
			ZITreeAction_enum.ZI_TREE_ACTION_ADD => Lorvovia.Zurich.TreeChange.ActionType.Add, 
			ZITreeAction_enum.ZI_TREE_ACTION_CHANGE => Lorvovia.Zurich.TreeChange.ActionType.Change, 
			_ => throw new ArgumentOutOfRangeException("ziTreeAction"), 
		};
	}

	/// <summary>
	/// Newer native value types throw NotSupportedException, so callers can tell an unsupported
	/// format from an unknown value, which throws ArgumentOutOfRangeException.
	/// </summary>
	internal static Lorvovia.Zurich.DataEvent.DataType _Convert(ZIValueType_enum ziObj)
	{
		return ziObj switch
		{
			ZIValueType_enum.ZI_VALUE_TYPE_NONE => Lorvovia.Zurich.DataEvent.DataType.None, 
			ZIValueType_enum.ZI_VALUE_TYPE_DOUBLE_DATA => Lorvovia.Zurich.DataEvent.DataType.Double, 
			ZIValueType_enum.ZI_VALUE_TYPE_INTEGER_DATA => Lorvovia.Zurich.DataEvent.DataType.Integer, 
			ZIValueType_enum.ZI_VALUE_TYPE_DEMOD_SAMPLE => Lorvovia.Zurich.DataEvent.DataType.DemodSample, 
			ZIValueType_enum.ZI_VALUE_TYPE_SCOPE_WAVE_OLD => Lorvovia.Zurich.DataEvent.DataType.ScopeWave_v1, 
			ZIValueType_enum.ZI_VALUE_TYPE_AUXIN_SAMPLE => Lorvovia.Zurich.DataEvent.DataType.AuxInSample, 
			ZIValueType_enum.ZI_VALUE_TYPE_DIO_SAMPLE => Lorvovia.Zurich.DataEvent.DataType.DIOSample, 
			ZIValueType_enum.ZI_VALUE_TYPE_BYTE_ARRAY => Lorvovia.Zurich.DataEvent.DataType.ByteArray, 
			ZIValueType_enum.ZI_VALUE_TYPE_TREE_CHANGE_DATA_OLD => Lorvovia.Zurich.DataEvent.DataType.TreeChange_v1, 
			ZIValueType_enum.ZI_VALUE_TYPE_PWA_WAVE or ZIValueType_enum.ZI_VALUE_TYPE_DOUBLE_DATA_TS or ZIValueType_enum.ZI_VALUE_TYPE_INTEGER_DATA_TS or ZIValueType_enum.ZI_VALUE_TYPE_SCOPE_WAVE or ZIValueType_enum.ZI_VALUE_TYPE_BYTE_ARRAY_TS or ZIValueType_enum.ZI_VALUE_TYPE_TREE_CHANGE_DATA => throw new NotSupportedException("Zurich API level 4 is not supported."), 
			_ => throw new ArgumentOutOfRangeException("ZIValueType_enum"), 
		};
	}

	/// <summary>
	/// Null and zero-length arrays both give string.Empty; anything else is decoded as UTF-8.
	/// </summary>
	internal static string _ToString(byte[] obj)
	{
		if (null != obj && obj.Length != 0)
		{
			return Encoding.UTF8.GetString(obj);
		}
		return string.Empty;
	}

	/// <summary>
	/// Copies count doubles out of native memory into a new managed array, so the result stays
	/// valid after the native buffer is released. ptr must cover count elements; a count of 0 gives
	/// an empty array, and a negative count throws when the array is allocated.
	/// </summary>
	internal unsafe static double[] _Copy(double* ptr, int count)
	{
		double[] array = new double[count];
		Marshal.Copy((IntPtr)ptr, array, 0, count);
		return array;
	}

	internal unsafe static long[] _Copy(long* ptr, int count)
	{
		long[] array = new long[count];
		Marshal.Copy((IntPtr)ptr, array, 0, count);
		return array;
	}

	/// <summary>
	/// Always throws, keeping both the original load failure and the exception raised while
	/// cleaning up after it.
	/// </summary>
	internal static void _OnNestedBadModuleLoad(Exception innerException, Exception nestedException)
	{
		throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void _ThrowModuleLoad(string errorMessage)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
	}

	internal static void _ThrowModuleLoad(string errorMessage, Exception innerException)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Adds the handler to ModuleUninitializer so it runs when the module is torn down;
	/// _RegisterForUnloadEvents passes _DomainUnload.
	/// </summary>
	internal static void _RegisterModuleUninitializer(EventHandler handler)
	{
		CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Unsigned comparison: a reason of 0 or 1 gives false, and any larger value gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		int num;
		if (__scrt_native_dllmain_reason > 1u)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return (byte)num != 0;
	}

	/// <summary>
	/// Ignores the cookie and always returns 0.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int __scrt_native_dllmain_crt_process_detach(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when fx() holds and bt is false, or when fy() holds, ca is false and the native startup
	/// state is still uninitialized.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_should_uninitialize_crt()
	{
		int num;
		if ((fx() && !bt) || (fy() && !ca && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return (byte)num != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_universal_crt_registered()
	{
		return br;
	}

	internal static void _ResetAppDomainInitialized()
	{
		_appDomainInitialized = 0;
	}

	internal static void _ResetAppDomainShutdown()
	{
		__scrt_app_domain_shutdown_in_progress = 0;
	}

	internal static void _ResetNativeInitialized()
	{
		_nativeInitialized = false;
	}

	internal static void _ResetPerProcessProgress()
	{
		_perProcessProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	internal static void _ResetVtablesProgress()
	{
		_vtablesProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	internal static void _ResetPerAppDomainProgress()
	{
		_perAppDomainProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	internal static void _ResetNativeProgress()
	{
		_nativeProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	/// <summary>
	/// The message is set before gb() runs, so if gb() throws, the load error names this step.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static void _InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* t)
	{
		_SetMessage((GcRootString*)t, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		gb();
	}

	/// <summary>
	/// Sets this step's message before registering, so a registration failure is reported against
	/// it.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void _RegisterForUnloadEvents(CrtImplementationDetails.LanguageSupport* t)
	{
		_SetMessage((GcRootString*)t, "The C++ module failed to load during registration for the unload events.\n");
		_RegisterModuleUninitializer(new EventHandler(_DomainUnload));
	}

	[SecurityCritical]
	internal static void _AppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Always calls _exit_callback and clears bt and ca. _cexit runs only while bw is set, and bw
	/// is then cleared, so a second call skips it. Returns 0 in every case.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int _UninitializeNative(void* cookie)
	{
		_exit_callback();
		bt = false;
		if (bw)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
			bw = false;
		}
		ca = false;
		return 0;
	}

	/// <summary>
	/// Acts only when the app domain was initialized and this call is the first to switch the
	/// shutdown flag from 0 to 1. The exit callback always runs then, but gs() runs only when the
	/// decrement brings bu to 0. Example: bu at 2 drops to 1 and gs() is skipped.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[PrePrepareMethod]
	internal static void _DomainUnload(object A_0, EventArgs A_1)
	{
		if (0 != _appDomainInitialized && 0 == Interlocked.Exchange(ref __scrt_app_domain_shutdown_in_progress, 1))
		{
			bool flag = 0 == Interlocked.Decrement(ref bu);
			_AppExitCallback();
			if (flag ? true : false)
			{
				gs();
			}
		}
	}

	/// <summary>
	/// Undoes the bu increment made by _InitializeLanguageSupport after a failed load. Any
	/// exception thrown during that teardown goes to _OnNestedBadModuleLoad, which rethrows it
	/// together with the original failure.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void _Cleanup(CrtImplementationDetails.LanguageSupport* t, Exception innerException)
	{
		try
		{
			bool flag = 0 == Interlocked.Decrement(ref bu);
			_AppExitCallback();
			if (flag ? true : false)
			{
				gs();
			}
		}
		catch (Exception nestedException)
		{
			_OnNestedBadModuleLoad(innerException, nestedException);
		}
		catch
		{
			_OnNestedBadModuleLoad(innerException, null);
		}
	}

	[SecurityCritical]
	internal unsafe static CrtImplementationDetails.LanguageSupport* _ConstructLanguageSupport(CrtImplementationDetails.LanguageSupport* t)
	{
		_AllocHandle((GcRootString*)t);
		return t;
	}

	[SecurityCritical]
	internal unsafe static void _DestroyLanguageSupport(CrtImplementationDetails.LanguageSupport* t)
	{
		_FreeHandle((GcRootString*)t);
	}

	/// <summary>
	/// The increment of bu sits in the finally of an empty try inside a constrained region, so the
	/// increment and the setting of flag happen together without interruption. flag then tells the
	/// catch blocks whether _Cleanup must undo the increment.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void _InitializeLanguageSupport(CrtImplementationDetails.LanguageSupport* t)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			_SetMessage((GcRootString*)t, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref bu);
				flag = true;
			}
			gp(t);
		}
		catch (Exception innerException)
		{
			if (flag)
			{
				_Cleanup(t, innerException);
			}
			// Uses whatever message the last step set, so the ModuleLoadException names the step
			// that failed.
			_ThrowModuleLoad(_GetMessage((GcRootString*)t), innerException);
		}
		catch
		{
			if (flag)
			{
				_Cleanup(t, null);
			}
			_ThrowModuleLoad(_GetMessage((GcRootString*)t), null);
		}
	}

	/// <summary>
	/// The first eight bytes of the GcRootString hold a GCHandle value. _AllocHandle must have run
	/// first; after _FreeHandle the slot is 0 and the cast to GCHandle throws.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string _GetMessage(GcRootString* t)
	{
		nint value = new IntPtr(*(long*)t);
		GCHandle val = (GCHandle)value;
		return (string)val.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootString* _SetMessage(GcRootString* t, string s)
	{
		nint value = new IntPtr(*(long*)t);
		GCHandle val = (GCHandle)value;
		val.Target = s;
		return t;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void _FreeHandle(GcRootString* t)
	{
		nint value = new IntPtr(*(long*)t);
		GCHandle val = (GCHandle)value;
		val.Free();
		*(long*)t = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootString* _AllocHandle(GcRootString* t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)t = (long)intPtr.ToPointer();
		return t;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ValueType _GetLockHandle()
	{
		if (_lockHandle != null)
		{
			IntPtr value = new IntPtr(_lockHandle);
			return (ValueType)(object)(GCHandle)value;
		}
		return null;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void _SetLockObject(object value)
	{
		_lockHandle = null;
		he(value);
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool _IsLockCreated()
	{
		int num;
		if (hf() == null)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		return (byte)num != 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void _AddLockRef()
	{
		if (!_IsLockCreated())
		{
			_SetLockObject(new object());
			_lockRefCount = 0;
		}
		_lockRefCount++;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void _RemoveLockRef()
	{
		_lockRefCount--;
		if (_lockRefCount == 0)
		{
			hg();
		}
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void _EnterLock()
	{
		Monitor.Enter(hf());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void _ExitLock()
	{
		Monitor.Exit(hf());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool _TryEnterLock()
	{
		bool result = false;
		if (_IsLockCreated())
		{
			_EnterLock();
			result = true;
		}
		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool _TryExitLock()
	{
		bool result = false;
		if (_IsLockCreated())
		{
			_ExitLock();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool _InitializeLock()
	{
		_AddLockRef();
		return _IsLockCreated();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void _ReleaseLock()
	{
		_RemoveLockRef();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		if (_InitializeLock() == flag)
		{
			dw = (delegate*<void>*)EncodePointer(Marshal.AllocHGlobal(256).ToPointer());
			ea = dw;
			dx = 32uL;
			result = 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		if (_InitializeLock() == flag)
		{
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(Marshal.AllocHGlobal(256).ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle _GetModuleHandle()
	{
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> _ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = _GetModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
