namespace Lorvovia.Plot2D
{
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using Lorvovia.Plot;

	public partial class PlotObjectTarget2D : PlotObjectTarget
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PlotObjectTarget2D"/> class.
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
		public PlotObjectTarget2D(float x, float y, float z, float width, float height)
			: base(x, y, z, width, height)
		{
			m_umPositionX = x;
			m_umPositionY = y;
			m_umPositionZ = z;
			m_umWidth = width;
			m_umHeight = height;
			// Render uses vertices 0 to 4 for the box and 5 to 8 for the crosshair, so exactly
			// nine are needed.
			int numVertices = 9;
			m_vertices = new PlotVertex[numVertices];
			// UpdateVertices must run after the position, size and array are set.
			base.UpdateVertices();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PlotObjectTarget2D"/> class.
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
		/// <param name="color">
		/// The color.
		/// </param>
		public PlotObjectTarget2D(float x, float y, float z, float width, float height, Color color)
			: base(x, y, z, width, height, color)
		{
			m_umPositionX = x;
			m_umPositionY = y;
			m_umPositionZ = z;
			m_umWidth = width;
			m_umHeight = height;
			m_color = color;
			int numVertices = 9;
			m_vertices = new PlotVertex[numVertices];
			base.UpdateVertices();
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
				using (Pen pen = new Pen(m_color))
				{
					SizeF pxSizeHalf = device2D.UmSizeToPx(Width * 0.5f, Height * 0.5f);
					if (ShowBox)
					{
						PointF pxPoint0 = device2D.UmToPx(m_vertices[0]);
						// The four segments run from vertex 0 to 1, 1 to 2, 2 to 3 and 3 to 4.
						for (int i = 0; i < 4; i++)
						{
							PointF pxPoint = device2D.UmToPx(m_vertices[i + 1]);
							g.DrawLine(pen, pxPoint0, pxPoint);
							pxPoint0 = pxPoint;
						}
					}

					if (ShowXHair)
					{
						PointF pxPoint1 = device2D.UmToPx(m_vertices[5]);
						PointF pxPoint2 = device2D.UmToPx(m_vertices[6]);
						PointF pxPoint3 = device2D.UmToPx(m_vertices[7]);
						PointF pxPoint4 = device2D.UmToPx(m_vertices[8]);
						// The crosshair is two separate lines, vertex 5 to 6 and vertex 7 to 8.
						g.DrawLine(pen, pxPoint1, pxPoint2);
						g.DrawLine(pen, pxPoint3, pxPoint4);
					}
				}
			}
		}
	}
}
