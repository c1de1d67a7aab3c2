namespace Lorvovia.Plot2D
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using Lorvovia.Plot;

	public partial class PlotObjectGrid2D : PlotObjectGrid
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PlotObjectGrid2D"/> class.
		/// </summary>
		/// <param name="x">
		/// The x.
		/// </param>
		/// <param name="y">
		/// The y.
		/// </param>
		/// <param name="z">
		/// The z.
		/// </param>
		/// <param name="width">
		/// The width.
		/// </param>
		/// <param name="height">
		/// The height.
		/// </param>
		/// <param name="cols">
		/// The cols.
		/// </param>
		/// <param name="rows">
		/// The rows.
		/// </param>
		public PlotObjectGrid2D(float x, float y, float z, float width, float height, int cols, int rows)
			: base(x, y, z, width, height, cols, rows)
		{
			base.m_umPositionX = x;
			base.m_umPositionY = y;
			base.m_umPositionZ = z;
			base.m_umWidth = width;
			base.m_umHeight = height;
			base.m_cols = cols;
			base.m_rows = rows;
			// Target size is half the spacing between neighbouring points, so adjacent targets
			// just touch. Example: width 100 with 5 columns gives 0.5 * 100 / 4 = 12.5. With a
			// single column the whole width counts as the spacing.
			float ptargetX = (base.m_cols > 1) ? (0.5f * base.m_umWidth / (base.m_cols - 1)) : (0.5f * base.m_umWidth);
			float ptargetY = (base.m_rows > 1) ? (0.5f * base.m_umHeight / (base.m_rows - 1)) : (0.5f * base.m_umHeight);
			// The smaller axis is used so targets are square and overlap in neither direction.
			float ptarget = Math.Min(ptargetX, ptargetY);
			base.m_target = new PlotObjectTarget2D(0, 0, 0, ptarget, ptarget);
			// A single row or column is just a line of points, so no surrounding box is shown.
			if (base.m_rows == 1 || base.m_cols == 1)
			{
				ShowBox = false;
			}
			else
			{
				ShowBox = true;
			}
		}

		public override void Reset(PlotDevice device) { }

		public override void Dispose(PlotDevice device) { }

		/// <summary>
		/// Renders the specified device.
		/// </summary>
		/// <param name="device">
		/// The device.
		/// </param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override void Render(PlotDevice device)
		{
			if (this.Visible && (device as PlotDevice2D) != null)
			{
				PlotDevice2D device2D = device as PlotDevice2D;
				Graphics g = device2D.G;
				Pen pen = new Pen(base.m_color);
				if (this.ShowBox)
				{
					PointF pxPoint0 = device2D.UmToPx(base.m_vertices[0]);
					// Four segments chain vertices 0 to 4, so m_vertices needs at least five
					// entries.
					for (int i = 0; i < 4; i++)
					{
						PointF pxPoint = device2D.UmToPx(base.m_vertices[i + 1]);
						g.DrawLine(pen, pxPoint0, pxPoint);
						pxPoint0 = pxPoint;
					}
				}

				PlotVertex startTarget = new PlotVertex(
					base.m_umPositionX - (base.m_umWidth * 0.5f),
					base.m_umPositionY - (base.m_umHeight * 0.5f),
					0);
				PlotVertex endTarget = new PlotVertex(
					base.m_umPositionX + (base.m_umWidth * 0.5f),
					base.m_umPositionY + (base.m_umHeight * 0.5f),
					0);
				// Zero spacing on a single row or column puts every point on the starting edge.
				float xspacing = (base.m_cols > 1) ? (base.m_umWidth / (base.m_cols - 1)) : 0;
				float yspacing = (base.m_rows > 1) ? (base.m_umHeight / (base.m_rows - 1)) : 0;
				for (int r = 0; r < base.m_rows; r++)
				{
					for (int c = 0; c < base.m_cols; c++)
					{
						// Columns step from the minimum x and rows step down from the maximum y,
						// so row 0 has the largest y.
						base.m_target.MoveTarget(startTarget.x + (c * xspacing), endTarget.y - (r * yspacing), base.m_target.Z);
						base.m_target.Render(device);
					}
				}
			}
		}
	}
}
