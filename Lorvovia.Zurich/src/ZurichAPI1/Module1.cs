/*
 * Runtime support types: a process-wide stack of cleanup handlers run on application-domain unload
 * or process exit, a serializable exception type with no members of its own, and fixed-size opaque
 * structs. In each struct, StructLayout Size sets the footprint and the single private field only
 * sets alignment, so none of them exposes data.
 */
using System;
using System.Collections;
using System.Threading;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;


using System.Runtime.CompilerServices;
using Lorvovia.Zurich; 


namespace CrtImplementationDetails
{
/// <summary>
/// Handlers are pushed by AddHandler, and a Stack enumerates from the top, so the last one added
/// runs first: add A then B, and B runs before A.
/// </summary>
internal class ModuleUninitializer : Stack
{
    // Methods
    [SecuritySafeCritical]
    internal void AddHandler(EventHandler handler)
    {
        bool lockTaken = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            // The ref lockTaken overload lets finally release the lock only if it was actually
            // acquired.
            Monitor.Enter(@lock, ref lockTaken);
            // Prepares the handler in advance so it can be run in a constrained region at unload
            // time.
            RuntimeHelpers.PrepareDelegate(handler);
            this.Push(handler);
        }
        finally
        {
            if (lockTaken)
            {
                Monitor.Exit(@lock);
            }
        }
    }

    [SecurityCritical]
    static ModuleUninitializer()
    {
        // Creates the single instance the first time the type is used; its constructor then
        // subscribes to the unload events.
        _ModuleUninitializer = new ModuleUninitializer();
    }

    [SecuritySafeCritical]
    private ModuleUninitializer()
    {
        EventHandler handler = new EventHandler(this.SingletonDomainUnload);
        // DomainUnload and ProcessExit both route to the same method.
        AppDomain.CurrentDomain.DomainUnload += handler;
        AppDomain.CurrentDomain.ProcessExit += handler;
    }

    [SecurityCritical, PrePrepareMethod]
    private void SingletonDomainUnload(object source, EventArgs arguments)
    {
        bool lockTaken = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            Monitor.Enter(@lock, ref lockTaken);
            // Enumeration leaves the handlers on the stack; a handler that throws stops the rest,
            // and the exception propagates after the lock is released.
            IEnumerator enumerator = this.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    EventHandler current = (EventHandler)enumerator.Current;
                    current(source, arguments);
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (null != disposable)
                {
                    disposable.Dispose();
                }
            }
        }
        finally
        {
            if (lockTaken)
            {
                Monitor.Exit(@lock);
            }
        }
    }

    // Fields
    private static object @lock = new object();
    /// <summary>
    /// The one instance created by the static constructor.
    /// </summary>
    internal static ModuleUninitializer _ModuleUninitializer;
}

[Serializable]
internal class OpenMPWithMultipleAppdomainsException : Exception
{
    /// <summary>
    /// Serialization constructor that rebuilds the exception from SerializationInfo.
    /// </summary>
    protected OpenMPWithMultipleAppdomainsException (
        SerializationInfo info,
        StreamingContext context
        ) : base (info, context)
    {
    }

    public OpenMPWithMultipleAppdomainsException()
    {
    }
}

}

/// <summary>
/// Opaque 24-byte block; its long field gives it 8-byte alignment.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=24), UnsafeValueType, NativeCppClass]
internal struct AuxInSample
{
    private long il;
}

[UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=16)]
internal struct DIOSample
{
    private long im;
}

[NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size=0x40)]
internal struct DemodSample
{
    private long io;
}
/// <summary>
/// Opaque 4-byte handle structs.
/// </summary>
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=4)]
internal struct HDC__
{
    private int jr;
}

[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
internal struct HINSTANCE__
{
    private int jq;
}

[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
internal struct HWND__
{
    private int jn;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
internal struct ICLRRuntimeHost
{
    private long jp;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
internal struct ICorRuntimeHost
{
    private long ju;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct IUnknown
{
    private long jb;
}

[NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size=0x18)]
internal struct ScopeWave
{
    private long ie;
}

[UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x24)]
internal struct TreeChange
{
    private int ih;
}

[StructLayout(LayoutKind.Sequential, Size=0x18), UnsafeValueType, NativeCppClass]
internal struct ZIAuxInSample
{
    private long id;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=4), UnsafeValueType]
internal struct ZIByteArray
{
    private int ig;
}

[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
internal struct ZIDIOSample
{
    private long ic;
}

[UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x40)]
internal struct ZIDemodSample
{
    private long ib;
}

/// <summary>
/// Public opaque block whose size comes only from Size; the nested ValueUnion uses explicit layout
/// so every member at offset 0 overlaps within 8 bytes.
/// </summary>
[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size=0x400110), NativeCppClass]
public struct ZIEvent
{
    private long hw;
    
    [StructLayout(LayoutKind.Explicit, Size=8), CLSCompliant(false), NativeCppClass]
    public struct ValueUnion
    {
        [FieldOffset(0)]
        private long hx;
    }
}
