namespace Lorvovia.Plot2D
{
	using System.Drawing;
	using Lorvovia.Plot;

	public partial class PlotObjectBitmapTile2D : PlotObjectBitmapTile
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PlotObjectBitmapTile2D"/> class.
		/// </summary>
		public PlotObjectBitmapTile2D() : base()
		{
			// The parameterless tile starts with a one-pixel white bitmap, so Bmp is never null
			// after construction.
			this.Bmp = new Bitmap(1, 1);
			this.Bmp.SetPixel(0, 0, Color.White);
			this.UpdateCoordinates();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PlotObjectBitmapTile2D"/> class.
		/// </summary>
		/// <param name="width">
		/// The width.
		/// </param>
		/// <param name="height">
		/// The height.
		/// </param>
		/// <param name="bmp">
		/// The BMP.
		/// </param>
		public PlotObjectBitmapTile2D(float width, float height, Bitmap bmp) : base(width, height, bmp)
		{
			this.Width = width;
			this.Height = height;
			this.Bmp = bmp;
			// UpdateCoordinates runs last, once Width, Height and Bmp all hold their final values.
			this.UpdateCoordinates();
		}

		public override void Reset(PlotDevice device) { }

		public override void Dispose(PlotDevice device) { }

		/// <summary>
		/// Renders the specified device.
		/// </summary>
		/// <param name="device">
		/// The device.
		/// </param>
		public override void Render(PlotDevice device) { }

		/// <summary>
		/// Updates the coordinates.
		/// </summary>
		public override void UpdateCoordinates() { }
	}
}
