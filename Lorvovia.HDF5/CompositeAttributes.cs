/*
 * Builds composite attributes out of scalar ones. No composite keeps an HDF5 object of its own;
 * each part is a separate attribute on the same parent, named by joining the composite's name, a
 * dot and the part name. Every constructor records the parent and raw name, builds the prefix
 * once, then opens each part through the scalar attribute constructors, which read the stored
 * value straight away. Parts are located purely by name, so two composites with the same name on
 * one parent would share any parts whose names match.
 */
using System;
using Lorvovia.HDF5.Native;

namespace Lorvovia.HDF5
{
	/// <summary>The native half of <see cref="AttributePosition"/>: its parts are attributes of the parent named "&lt;name&gt;.&lt;part&gt;".</summary>
	public unsafe partial class AttributePosition
	{
		public AttributePosition(Int64 hParent, sbyte* name)
		{
			// The parent id and raw name are kept next to the parts, but each part holds its own
			// attribute handle on that same parent.
			m_hParent = hParent;
			m_name = name;
			// new string(sbyte*) reads the name up to its terminating zero byte. For the name
			// "Location" the prefix is "Location." and the parts become "Location.X", "Location.Y"
			// and "Location.Z".
			string prefix = new string(name) + ".";
			m_xPos = new AttributeDouble(hParent, H5Utility.Name(prefix + "X"));
			m_yPos = new AttributeDouble(hParent, H5Utility.Name(prefix + "Y"));
			m_zPos = new AttributeDouble(hParent, H5Utility.Name(prefix + "Z"));
		}
	}

	/// <summary>The native half of <see cref="AttributeRotation"/>: its parts are attributes of the parent named "&lt;name&gt;.&lt;part&gt;".</summary>
	public unsafe partial class AttributeRotation
	{
		public AttributeRotation(Int64 hParent, sbyte* name)
		{
			m_hParent = hParent;
			m_name = name;
			// With the name "Rotation", the parts are stored as "Rotation.Yaw", "Rotation.Pitch"
			// and "Rotation.Roll", three independent doubles.
			string prefix = new string(name) + ".";
			m_yaw = new AttributeDouble(hParent, H5Utility.Name(prefix + "Yaw"));
			m_pitch = new AttributeDouble(hParent, H5Utility.Name(prefix + "Pitch"));
			m_roll = new AttributeDouble(hParent, H5Utility.Name(prefix + "Roll"));
		}
	}

	/// <summary>The native half of <see cref="AttributeRange"/>: its parts are attributes of the parent named "&lt;name&gt;.&lt;part&gt;".</summary>
	public unsafe partial class AttributeRange
	{
		public AttributeRange(Int64 hParent, sbyte* name)
		{
			m_hParent = hParent;
			m_name = name;
			string prefix = new string(name) + ".";
			// Min and Max are two separate doubles, and nothing in this constructor keeps Min at
			// or below Max.
			m_attrMin = new AttributeDouble(hParent, H5Utility.Name(prefix + "Min"));
			m_attrMax = new AttributeDouble(hParent, H5Utility.Name(prefix + "Max"));
		}
	}

	/// <summary>The native half of <see cref="AttributeSampledRange"/>: its parts are attributes of the parent named "&lt;name&gt;.&lt;part&gt;".</summary>
	public unsafe partial class AttributeSampledRange
	{
		public AttributeSampledRange(Int64 hParent, sbyte* name)
		{
			m_hParent = hParent;
			m_name = name;
			string prefix = new string(name) + ".";
			// The four parts mix types: the units are a string, start and increment are doubles,
			// and the point count is an int. For "RangeX" the parent therefore holds
			// "RangeX.Units", "RangeX.Start", "RangeX.Increment" and "RangeX.NumPoints".
			m_attrUnits = new AttributeString(hParent, H5Utility.Name(prefix + "Units"));
			m_attrStart = new AttributeDouble(hParent, H5Utility.Name(prefix + "Start"));
			m_attrIncrement = new AttributeDouble(hParent, H5Utility.Name(prefix + "Increment"));
			m_attrNumPoints = new AttributeInt(hParent, H5Utility.Name(prefix + "NumPoints"));
		}
	}

	/// <summary>The native half of <see cref="AttributeImageView"/>: its parts are attributes of the parent named "&lt;name&gt;.&lt;part&gt;".</summary>
	public unsafe partial class AttributeImageView
	{
		public AttributeImageView(Int64 hParent, sbyte* name)
		{
			m_hParent = hParent;
			m_name = name;
			string prefix = new string(name) + ".";
			m_dataSignal = new AttributeString(hParent, H5Utility.Name(prefix + "DataSignal"));
			m_offset = new AttributeDouble(hParent, H5Utility.Name(prefix + "Offset"));
			m_contrast = new AttributeDouble(hParent, H5Utility.Name(prefix + "Contrast"));
			m_interpolation = new AttributeBool(hParent, H5Utility.Name(prefix + "Interpolation"));
			m_palette = new AttributeString(hParent, H5Utility.Name(prefix + "Palette"));
			// These Min and Max parts use the same suffixes as AttributeRange, so an image view
			// and a range given one name on one parent would read and write the same two
			// attributes.
			m_min = new AttributeDouble(hParent, H5Utility.Name(prefix + "Min"));
			m_max = new AttributeDouble(hParent, H5Utility.Name(prefix + "Max"));
			m_absCoordinates = new AttributeBool(hParent, H5Utility.Name(prefix + "AbsCoordinates"));
			// Cursor location and line width are opened as string attributes, not numeric ones, so
			// any conversion to numbers happens outside this constructor.
			m_cursorLocStr = new AttributeString(hParent, H5Utility.Name(prefix + "CursorLocation"));
			m_lineWidthStr = new AttributeString(hParent, H5Utility.Name(prefix + "LineWidth"));
		}
	}

	/// <summary>The native half of <see cref="AttributeAfmSettings"/>: its parts are attributes of the parent named "&lt;name&gt;.&lt;part&gt;".</summary>
	public unsafe partial class AttributeAfmSettings
	{
		public AttributeAfmSettings(Int64 hParent, sbyte* name)
		{
			m_hParent = hParent;
			m_name = name;
			string prefix = new string(name) + ".";
			// With the name "AfmSettings" this part is stored as "AfmSettings.ID", which keeps it
			// apart from "LaserSettings.ID" on the same group.
			m_id = new AttributeString(hParent, H5Utility.Name(prefix + "ID"));
			m_engageSetPoint = new AttributeDouble(hParent, H5Utility.Name(prefix + "EngageSetPoint"));
			m_setPoint = new AttributeDouble(hParent, H5Utility.Name(prefix + "SetPoint"));
			m_settleTime = new AttributeDouble(hParent, H5Utility.Name(prefix + "SettleTime"));
			m_withdrawHeight = new AttributeDouble(hParent, H5Utility.Name(prefix + "WithdrawHeight"));
			// The feedback switch and the two drive switches are bool parts. Each drive's
			// frequency and amplitude are separate double parts, opened whatever the switch holds.
			m_zFeedBackOn = new AttributeBool(hParent, H5Utility.Name(prefix + "ZFeedBackOn"));
			m_acDriveOn = new AttributeBool(hParent, H5Utility.Name(prefix + "ACDriveOn"));
			m_acDriveFrequency = new AttributeDouble(hParent, H5Utility.Name(prefix + "ACDriveFrequency"));
			m_acDriveAmplitude = new AttributeDouble(hParent, H5Utility.Name(prefix + "ACDriveAmplitude"));
			m_auxDriveOn = new AttributeBool(hParent, H5Utility.Name(prefix + "AuxDriveOn"));
			m_auxDriveFrequency = new AttributeDouble(hParent, H5Utility.Name(prefix + "AuxDriveFrequency"));
			m_auxDriveAmplitude = new AttributeDouble(hParent, H5Utility.Name(prefix + "AuxDriveAmplitude"));
			m_vHeat = new AttributeDouble(hParent, H5Utility.Name(prefix + "VHeat"));
			m_calHeat = new AttributeString(hParent, H5Utility.Name(prefix + "CalHeat"));
		}
	}

	/// <summary>The native half of <see cref="AttributeLaserSettings"/>: its parts are attributes of the parent named "&lt;name&gt;.&lt;part&gt;".</summary>
	public unsafe partial class AttributeLaserSettings
	{
		public AttributeLaserSettings(Int64 hParent, sbyte* name)
		{
			m_hParent = hParent;
			m_name = name;
			string prefix = new string(name) + ".";
			// Five parts in all: the ID string; attenuation, pulse rate and duty cycle as doubles;
			// and the power-maximizer switch as a bool.
			m_id = new AttributeString(hParent, H5Utility.Name(prefix + "ID"));
			m_attenuation = new AttributeDouble(hParent, H5Utility.Name(prefix + "Attenuation"));
			m_powerMaximizerEnabled = new AttributeBool(hParent, H5Utility.Name(prefix + "PowerMaximizerEnabled"));
			m_pulseRate = new AttributeDouble(hParent, H5Utility.Name(prefix + "PulseRate"));
			m_dutyCycle = new AttributeDouble(hParent, H5Utility.Name(prefix + "DutyCycle"));
		}
	}
}
