using System.Runtime.CompilerServices;

namespace Garvodor.OpusToolkitNet
{
    /// <exclude />
    class NamespaceDoc
    {
    }
}
