/*
 * Holds spectra view display settings as attribute wrappers on an HDF5 group, adding colour,
 * signal, label, visibility, Z-range, contrast, offset, angle, coordinate and interpolation
 * settings to the base type attribute. Create and Close only delegate to the base group.
 * CloseAttributes runs the base step first and then closes each wrapper that is not null.
 * FlushAttributes also starts with the base but flushes every wrapper without null checks.
 */
namespace Lorvovia.HDF5
{
	public partial class GroupViewSpectraSettings : GroupHdf
	{
		public AttributeString Color;

		public AttributeString DataSignal;

		public AttributeString Label;

		public AttributeBool Visible;

		public AttributeDouble ZRange;

		public AttributeDouble ZRangeMax;

		public AttributeDouble ZRangeOffset;

		public AttributeDouble Contrast;

		public AttributeDouble ZMin;

		public AttributeDouble ZMax;

		public AttributeDouble Offset;

		public AttributeDouble DisplayAngle;

		public AttributeBool AbsoluteCoordinates;

		public AttributeBool UseInterpolation;

		public GroupViewSpectraSettings(long fileID, string name)
			: base(fileID, name)
		{
		}

		public GroupViewSpectraSettings(string name)
			: base(name)
		{
		}

		/// <summary>
		/// Adds nothing to the base creation; the returned handle is whatever the base returns.
		/// </summary>
		public override long Create(long fileID)
		{
			return (base.Create(fileID));
		}

		public override void Close()
		{
			base.Close();
		}

		/// <summary>
		/// Three locals are reused across wrappers of the same type, and each field is re-read
		/// before its null check, so a null field is skipped.
		/// </summary>
		protected override void CloseAttributes()
		{
			base.CloseAttributes();
			AttributeString color = Color;
			if (color != null)
			{
				color.Close();
			}
			color = DataSignal;
			if (color != null)
			{
				color.Close();
			}
			color = Label;
			if (color != null)
			{
				color.Close();
			}
			AttributeBool visible = Visible;
			if (visible != null)
			{
				visible.Close();
			}
			AttributeDouble attributeDouble = ZRange;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			attributeDouble = ZRangeMax;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			attributeDouble = ZRangeOffset;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			attributeDouble = Contrast;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			attributeDouble = ZMin;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			attributeDouble = ZMax;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			attributeDouble = Offset;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			attributeDouble = DisplayAngle;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			visible = AbsoluteCoordinates;
			if (visible != null)
			{
				visible.Close();
			}
			visible = UseInterpolation;
			if (visible != null)
			{
				visible.Close();
			}
		}

		/// <summary>
		/// The fourteen wrappers and the base type attribute must all be assigned before this runs,
		/// because a null one throws partway through and leaves the rest unflushed.
		/// </summary>
		protected override void FlushAttributes()
		{
			base.FlushAttributes();
			Color.Flush();
			DataSignal.Flush();
			Label.Flush();
			Visible.Flush();
			ZRange.Flush();
			ZRangeMax.Flush();
			ZRangeOffset.Flush();
			Contrast.Flush();
			ZMin.Flush();
			ZMax.Flush();
			Offset.Flush();
			DisplayAngle.Flush();
			AbsoluteCoordinates.Flush();
			UseInterpolation.Flush();
		}
	}
}
