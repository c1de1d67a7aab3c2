namespace Lorvovia.Ir6455Usb
{
	/// <summary>
	/// One line of AFM image data pulled from the controller's scanner FIFO.
	/// </summary>
	public class ScanLine
	{
		public float[] data = null;
		public int index = 0;
		public bool interleaved = false;
	}

	/// <summary>
	/// AFM scanner X/Y position.
	/// </summary>
	public class ScanPosition
	{
		public float X = 0;
		public float Y = 0;
	}

	/// <summary>
	/// One X/Y point of a scanner point array.
	/// </summary>
	public struct Location
	{
		/// <summary>
		/// Location is a struct, so assigning one copies both coordinates, and editing the copy
		/// leaves the original unchanged.
		/// </summary>
		public float x;
		public float y;
	}
}
