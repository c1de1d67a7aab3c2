using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Garvodor.OpusToolkitNet.OPC
{
    /// <summary>
    /// Groups classes used for the OPUS OPC server.
    /// </summary>
    [CompilerGenerated]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Unicode)]
    internal class NamespaceDoc {}
}
