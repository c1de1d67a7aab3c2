// Stand-in for NDde.Advanced.DdeTransaction (NDde library): the type IDdeTransactionFilter, held in
// Garvodor.OpusToolkitNet, names; nothing reads its members.
namespace NDde.Advanced
{
    public sealed class DdeTransaction
    {
    }
}
