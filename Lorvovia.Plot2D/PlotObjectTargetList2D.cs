namespace Lorvovia.Plot2D
{
	using System.Diagnostics.CodeAnalysis;
	using Lorvovia.Plot;

	public partial class PlotObjectTargetList2D : PlotObjectTargetList
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PlotObjectTargetList2D"/> class.
		/// </summary>
		/// <param name="width">
		/// The width.
		/// </param>
		/// <param name="height">
		/// The height.
		/// </param>
		[SuppressMessage("Microsoft.Mobility", "CA1601:DoNotUseTimersThatPreventPowerStateChanges")]
		public PlotObjectTargetList2D(float width, float height)
			: base(width, height)
		{
			// One target object, width by height, is reused for every point in the list.
			m_target = new PlotObjectTarget2D(0, 0, 0, width, height);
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
			if (this.Visible)
			{
				foreach (var point in m_targetPoints)
				{
					// The target is moved before each draw and is left at the last point
					// afterwards. Its own Render checks the device type.
					m_target.MoveTarget(point.x, point.y, point.z);
					m_target.Render(device);
				}
			}
		}
	}
}
