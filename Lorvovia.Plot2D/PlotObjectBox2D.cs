namespace Lorvovia.Plot2D
{
	using System.Drawing;
	using Lorvovia.Plot;

	public partial class PlotObjectBox2D : PlotObjectBox
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PlotObjectBox2D"/> class.
		/// </summary>
		public PlotObjectBox2D()
		{
			// The box is always exactly four dashed red lines, and Render draws all four in order.
			this.lines = new PlotObjectLine2D[4];
			for (int i = 0; i < 4; i++)
			{
				this.lines[i] = new PlotObjectLine2D(new PlotVertex(), new PlotVertex(), Color.Red, PlotObjectLine.LineType.Dashed);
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
		public override void Render(PlotDevice device)
		{
			for (int i = 0; i < 4; i++)
			{
				this.lines[i].Render(device);
			}
		}
	}
}
