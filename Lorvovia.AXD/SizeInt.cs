using System.Xml.Serialization;

namespace Lorvovia.AXD
{
	/// <summary>
	/// Lorvovia 2D size in signed integers used in .axd data files
	/// </summary>
	public class SizeInt
	{
		/// <summary>
		/// Where is this size measured in X axis
		/// </summary>
		public int X;

		/// <summary>
		/// Where is this size measured in Y axis
		/// </summary>
		public int Y;
	}
}
