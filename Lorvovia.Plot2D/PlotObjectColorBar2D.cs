namespace Lorvovia.Plot2D
{
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using Lorvovia.Plot;

	public partial class PlotObjectColorBar2D : PlotObjectColorBar
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PlotObjectColorBar2D"/> class.
		/// </summary>
		public PlotObjectColorBar2D()
		{
		}

		public override void Reset(PlotDevice device) { }

		public override void Dispose(PlotDevice device) { }

		/// <summary>
		/// Renders the specified device.
		/// </summary>
		/// <param name="device">
		/// The device.
		/// </param>
		public override void Render(PlotDevice device)
		{
			if ((device as PlotDevice2D) != null && this.Visible)
			{
				PlotDevice2D device2D = device as PlotDevice2D;
				Graphics g = device2D.G;
				PointF umLocation = device2D.UmToPx(this.Location);
				SizeF umSize = device2D.UmSizeToPx(this.Width, this.Height);
				// The top edge is set Height pixels above the converted Location, plus one more
				// pixel, so Location is the bar's bottom-left corner.
				RectangleF pxRectangle = new RectangleF(umLocation.X, umLocation.Y - umSize.Height - 1, umSize.Width, umSize.Height);
				// Nearest-neighbour scaling keeps each colour entry a sharp band when the small
				// bitmap is stretched, instead of blending neighbouring entries.
				g.InterpolationMode = InterpolationMode.NearestNeighbor;
				g.DrawImage(m_bitmap, pxRectangle);
			}
		}
	}
}
