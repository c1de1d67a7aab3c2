/*
 * Declares an empty internal class with no members in the Window namespace.
 */
namespace Garvodor.OpusToolkitNet.Window
{
    class NamespaceDoc
    {
    }
}
