/*
 * Declares an empty class with no members in the Parameters namespace.
 */
using System.Runtime.CompilerServices;

namespace Garvodor.OpusToolkitNet.Parameters
{
	[CompilerGenerated]
	class NamespaceDoc
	{
	}
}
