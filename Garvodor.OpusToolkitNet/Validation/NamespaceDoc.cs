using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Garvodor.OpusToolkitNet.Validation
{
    /// <summary>
    /// Groups classes used for OPUS Validation.
    /// </summary>
    [CompilerGenerated]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Unicode)]
    internal class NamespaceDoc {}
}
