namespace Lorvovia.Plot2D
{
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using Lorvovia.Plot;

	public partial class PlotObjectLine2D : PlotObjectLine
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PlotObjectLine2D"/> class.
		/// </summary>
		public PlotObjectLine2D()
		{
			// The default line is solid with two vertices, and its endpoints keep their default
			// values.
			this.m_numVertices = 2;
			this.m_linetype = LineType.Solid;
			this.m_vertices = new PlotVertex[2];
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PlotObjectLine2D"/> class.
		/// </summary>
		/// <param name="pt1">
		/// The PT1.
		/// </param>
		/// <param name="pt2">
		/// The PT2.
		/// </param>
		/// <param name="color">
		/// The color.
		/// </param>
		/// <param name="type">
		/// The type.
		/// </param>
		public PlotObjectLine2D(PlotVertex pt1, PlotVertex pt2, Color color, [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")] LineType type = LineType.Solid)
		{
			this.m_pt1 = pt1;
			this.m_pt2 = pt2;
			this.m_color = color;
			this.m_linetype = type;
			// Dashed lines reserve four vertices and solid lines two, but Render draws only from
			// m_pt1 to m_pt2 in both cases.
			if (this.m_linetype == LineType.Dashed)
			{
				this.m_numVertices = 4;
			}
			else
			{
				this.m_numVertices = 2;
			}

			this.m_vertices = new PlotVertex[this.m_numVertices];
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
			if (this.Visible && (device as PlotDevice2D) != null)
			{
				PlotDevice2D device2D = device as PlotDevice2D;
				Graphics g = device2D.G;
				Pen pen = new Pen(this.m_color);
				if (this.m_linetype == LineType.Dashed)
				{
					pen.DashStyle = DashStyle.Dash;
					// Six units on, six units off, measured in multiples of the pen width.
					pen.DashPattern = new float[] { 6, 6 };
				}

				g.DrawLine(pen, device2D.UmToPx(this.m_pt1), device2D.UmToPx(this.m_pt2));
			}
		}
	}
}
