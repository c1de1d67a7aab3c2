using System.Xml.Serialization;

namespace Lorvovia.AXD
{
	/// <summary>
	/// Lorvovia 2D size in signed doubles used in .axd data files
	/// </summary>
	public class SizeDouble
	{
		/// <summary>
		/// Where is this size measured in X axis
		/// </summary>
		public double X;

		/// <summary>
		/// Where is this size measured in Y axis
		/// </summary>
		public double Y;
	}
}
