using System.Xml.Serialization;

namespace Lorvovia.AXD
{
	/// <summary>
	/// Lorvovia 3D rotation in degrees used in .axd data files
	/// </summary>
	public class Rotation
	{
		/// <summary>
		/// Angle in degrees about the Z-axis. Clockwise positive if viewed from above.
		/// </summary>
		public double Yaw;

		/// <summary>
		/// Angle in degrees about the X-axis. Clockwise positive if viewed from +X direction.
		/// </summary>
		public double Pitch;

		/// <summary>
		/// Angle in degrees about the Y-axis. Clockwise positive if viewed from -Y direction.
		/// </summary>
		public double Roll;
	}
}
