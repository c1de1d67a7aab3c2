/*
 * Holds an empty class with no members in the Reports namespace.
 */
namespace Garvodor.OpusToolkitNet.Reports
{
    class NamespaceDoc
    {
    }
}
