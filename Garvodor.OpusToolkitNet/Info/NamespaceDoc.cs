using System.Runtime.CompilerServices;

namespace Garvodor.OpusToolkitNet.Info
{
	/// <summary>
	/// Get some infos regarding to the current OPUS instance
	/// </summary>
	[CompilerGenerated]
	class NamespaceDoc
	{
	}
}
