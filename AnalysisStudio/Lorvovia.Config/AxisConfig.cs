/*
 * Holds one stage axis's settings as read from XML and turns them into a runtime motor
 * description. The Type string picks which of the per-controller configuration fields is in force.
 * IsEnabled, Hardware and Info each branch on Type, ignoring case, and throw on a value they do
 * not recognise. Hardware creates and stores a default configuration object when one is missing,
 * so reading it changes this object. Info builds a MOTORINFO or a subtype from the common limits,
 * mostly through CopyTo, and adds the controller-specific part taken from Hardware.
 */
using System;
using System.Xml.Serialization;

namespace Lorvovia.Config
{
	public class AxisConfig
	{
		/// <summary>
		/// Parses strIndex after trimming. Null, blank or non-numeric text all give 0, which the
		/// index-based types in IsEnabled read as disabled: " 3 " gives 3, "x" gives 0.
		/// </summary>
		[XmlIgnore]
		public int Index
		{
			get
			{
				string indexText = this.strIndex;
				if (string.IsNullOrWhiteSpace(indexText)) return 0;
				int index;
				if (int.TryParse(indexText.Trim(), out index)) return index;

				return 0;
			}
		}
		/// <summary>
		/// Maps the index to the digit character at '0' plus Index, so Index 2 gives "2". A
		/// disabled axis or Index 0 gives an empty string. It reads IsEnabled, so an unrecognised
		/// Type throws here too.
		/// </summary>
		[XmlIgnore]
		public string AxisId
		{
			get
			{
				int ix = this.Index;
				if (this.IsEnabled && ix != 0) return ((char)((int)'0' + ix)).ToString(); // unlikely to ever have more than 10 axes
				return string.Empty;
			}
		}
		/// <summary>
		/// Chooses the branch taken in IsEnabled, Hardware and Info. It is compared ignoring case,
		/// so "thorlabs" matches "Thorlabs"; "none" means no hardware.
		/// </summary>
		[XmlElement("Type")]
		public string Type = "AllMotion";
		/// <summary>
		/// Kept as raw text. Blank text leaves the decision to Type, while non-blank text is parsed
		/// by ParseEnable, and a false result disables the axis whatever Type says.
		/// </summary>
		[XmlElement("enabled")]
		public string strEnabled;
		[XmlElement("Index")]
		public string strIndex;
		public int Direction = 1;
		public double SpeedMin = 1.0;
		public double SpeedMax = 1000.0;
		public double RangeMin;
		public double RangeMax = 3000.0;
		public double RangeOffset;
		public double Home = 2500.0;
		/// <summary>
		/// The same array is assigned to SpeedExclude in every MOTORINFO built here, so those
		/// objects share it with this config rather than holding their own copy.
		/// </summary>
		[XmlElement("ExcludeSpeed")]
		public Lorvovia.Stage.Zone [] m_velocityExclusionZones;
		[XmlArray("DiscreteSpeed")]
		[XmlArrayItem("speed")]
		public string[] discreteSpeed;

		/// <summary>
		/// Only the field matching Type is read by Hardware and Info; the others are kept if
		/// present in the XML but have no effect.
		/// </summary>
		[XmlElement("AllMotion")]
		public AxisConfigAllMotion m_allmotion;
		[XmlElement("IR6455")]
		public AxisConfigIR6455 m_ir6455;
		[XmlElement("Nanoscope")]
		public AxisConfigNanoscope m_nanoscope;
		[XmlElement("ProScanIII")]
		public Lorvovia.Stage.StageAxisPrior.Configuration m_prior;
		[XmlElement("Thorlabs")]
		public Lorvovia.Stage.StageAxisThorlabs.Configuration m_thorlabs;
		[XmlElement("EZ4AXIS_Serial")]
		public Lorvovia.Stage.StageAxisEZ4AXISSerial.Configuration m_EZ4AXISSerial;
		[XmlElement("EZ4AXISIR6455")]
		public Lorvovia.Stage.StageAxisEZ4AXISIR6455.Configuration m_EZ4AXISIR6455;
		[XmlElement("EZHR17EN_Serial")]
		public Lorvovia.Stage.StageAxisEZHR17ENSerial.Configuration m_EZHR17ENSerial;
		[XmlElement("EZHR17EN_IR6455")]
		public Lorvovia.Stage.StageAxisEZHR17ENIR6455.Configuration m_EZHR17ENIR6455;

		/// <summary>
		/// The strEnabled check runs first and can only turn an axis off. After it, AllMotion,
		/// IR6455 and the four EZ types need a nonzero Index, and Nanoscope is always on.
		/// ProScanIII and Thorlabs use their configuration's own Enabled flag, falling back to a
		/// fresh default that is not stored, unlike in Hardware.
		/// </summary>
		public bool IsEnabled
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(this.strEnabled) && !ConfigFile<ConfigFileActuators>.ParseEnable(this.strEnabled)) return false;

				if (string.Equals("none", this.Type, StringComparison.InvariantCultureIgnoreCase)) return false;
				if (string.Equals("AllMotion", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.Index != 0;
				if (string.Equals("IR6455", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.Index != 0;
				if (string.Equals("Nanoscope", this.Type, StringComparison.InvariantCultureIgnoreCase)) return true;
				if (string.Equals("ProScanIII", this.Type, StringComparison.InvariantCultureIgnoreCase)) return (this.m_prior ?? new Lorvovia.Stage.StageAxisPrior.Configuration()).Enabled;
				if (string.Equals("Thorlabs", this.Type, StringComparison.InvariantCultureIgnoreCase)) return (this.m_thorlabs ?? new Lorvovia.Stage.StageAxisThorlabs.Configuration()).Enabled;
				if (string.Equals("EZ4AXIS_Serial", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.Index != 0;
				if (string.Equals("EZ4AXISIR6455", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.Index != 0;
				if (string.Equals("EZHR17EN_Serial", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.Index != 0;
				if (string.Equals("EZHR17EN_IR6455", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.Index != 0;

				throw new Exception(string.Format("Unrecognized stage actuator type: '{0}'", this.Type ?? "<null>"));
			}
		}


		/// <summary>
		/// Returns null for "none". Otherwise it returns the field for Type, first assigning a new
		/// default instance when the field is null. Because that instance is stored, edits made to
		/// the returned object stay with this AxisConfig and are seen by later reads.
		/// </summary>
		public Lorvovia.Stage.StageAxis.Configuration Hardware
		{
			get
			{
				if (string.Equals("none", this.Type, StringComparison.InvariantCultureIgnoreCase)) return null;
				if (string.Equals("AllMotion", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.m_allmotion = this.m_allmotion ?? new AxisConfigAllMotion();
				if (string.Equals("IR6455", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.m_ir6455 = this.m_ir6455 ?? new AxisConfigIR6455();
				if (string.Equals("Nanoscope", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.m_nanoscope = this.m_nanoscope ?? new AxisConfigNanoscope();
				if (string.Equals("ProScanIII", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.m_prior = this.m_prior ?? new Lorvovia.Stage.StageAxisPrior.Configuration();
				if (string.Equals("Thorlabs", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.m_thorlabs = this.m_thorlabs ?? new Lorvovia.Stage.StageAxisThorlabs.Configuration();
				if (string.Equals("EZ4AXIS_Serial", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.m_EZ4AXISSerial = this.m_EZ4AXISSerial ?? new Lorvovia.Stage.StageAxisEZ4AXISSerial.Configuration();
				if (string.Equals("EZ4AXISIR6455", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.m_EZ4AXISIR6455 = this.m_EZ4AXISIR6455 ?? new Lorvovia.Stage.StageAxisEZ4AXISIR6455.Configuration();
				if (string.Equals("EZHR17EN_Serial", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.m_EZHR17ENSerial = this.m_EZHR17ENSerial ?? new Lorvovia.Stage.StageAxisEZHR17ENSerial.Configuration();
				if (string.Equals("EZHR17EN_IR6455", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.m_EZHR17ENIR6455 = this.m_EZHR17ENIR6455 ?? new Lorvovia.Stage.StageAxisEZHR17ENIR6455.Configuration();

				throw new Exception(string.Format("Unrecognized stage actuator type: '{0}'", this.Type ?? "<null>"));
			}

		}

		/// <summary>
		/// "none" and Nanoscope get a plain MOTORINFO from AsInfo; every other recognised type gets
		/// its own subtype.
		/// </summary>
		public Lorvovia.Stage.MOTORINFO Info
		{
			get
			{
				if (string.Equals("none", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.AsInfo();
				if (string.Equals("AllMotion", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.AsAllMotionInfo();
				if (string.Equals("IR6455", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.AsIR6455Info();
				if (string.Equals("Nanoscope", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.AsInfo();
				if (string.Equals("ProScanIII", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.AsPriorInfo();
				if (string.Equals("Thorlabs", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.AsThorlabsInfo();
				if (string.Equals("EZ4AXIS_Serial", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.AsEZ4AXISSerialInfo();
				if (string.Equals("EZ4AXISIR6455", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.AsEZ4AXISIR645Info();
				if (string.Equals("EZHR17EN_Serial", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.AsEZHR17ENSerialInfo();
				if (string.Equals("EZHR17EN_IR6455", this.Type, StringComparison.InvariantCultureIgnoreCase)) return this.AsEZHR17ENIR6455Info();

				throw new Exception(string.Format("Unrecognized stage actuator type: '{0}'", this.Type ?? "<null>"));
			}
		}

		/// <summary>
		/// Concatenates Type with the hardware configuration's own token. For "none", Hardware is
		/// null, so a default base configuration supplies the token part instead.
		/// </summary>
		public string GetConnectionToken()
		{
			return (this.Type ?? string.Empty) + ((this.Hardware ?? new Lorvovia.Stage.StageAxis.Configuration()).GetConnectionToken() ?? string.Empty);
		}

		/// <summary>
		/// Copies the fields shared by every axis type. IsEnabled is evaluated here, so this step
		/// can throw for an unrecognised Type.
		/// </summary>
		protected void CopyTo(Lorvovia.Stage.MOTORINFO info)
		{
			info.IsEnabled          = this.IsEnabled;
			info.Type               = this.Type;
			info.strIndex           = this.strIndex;
			info.Direction          = this.Direction;
			info.SpeedMin           = this.SpeedMin;
			info.SpeedMax           = this.SpeedMax;
			info.RangeMin           = this.RangeMin;
			info.RangeMax           = this.RangeMax;
			info.RangeOffset        = this.RangeOffset;
			info.Home               = this.Home;
			info.SpeedExclude       = this.m_velocityExclusionZones;
			info.discreteSpeed      = discreteSpeed;
		}

		protected Lorvovia.Stage.MOTORINFO AsInfo()
		{
			Lorvovia.Stage.MOTORINFO info = new Lorvovia.Stage.MOTORINFO();
			this.CopyTo(info);
			return info;
		}

		/// <summary>
		/// Sets every field by hand instead of calling CopyTo, so a field added to CopyTo must also
		/// be added here. The cast succeeds because Hardware returns m_allmotion for this Type.
		/// When no hardware object is present, EngageHoldCurrent takes the HoldCurrent value
		/// assigned just above it (5.0).
		/// </summary>
		protected Lorvovia.Stage.MOTORINFO_ALLMOTION AsAllMotionInfo()
		{
			var allmotion = (AxisConfigAllMotion)this.Hardware;
			Lorvovia.Stage.MOTORINFO_ALLMOTION info = new Lorvovia.Stage.MOTORINFO_ALLMOTION();
			info.IsEnabled          = this.IsEnabled;
			info.Type               = this.Type;
			info.strIndex           = this.strIndex;
			info.Direction          = this.Direction;
			info.HomeDirection      = allmotion == null ? 0        : allmotion.HomeDirection;
			info.HomePolarity       = allmotion == null ? 1        : allmotion.HomePolarity;
			info.MicrostepsPerStep  = allmotion == null ? 256.0    : allmotion.MicrostepsPerStep;
			info.UmPerStep          = allmotion == null ? 1.27     : allmotion.UmPerStep;
			info.Velocity           = allmotion == null ? 1500.0   : allmotion.Velocity;
			info.Acceleration       = allmotion == null ? 100.0    : allmotion.Acceleration;
			info.SpeedMin           = this.SpeedMin;
			info.SpeedMax           = this.SpeedMax;
			info.RangeMin           = this.RangeMin;
			info.RangeMax           = this.RangeMax;
			info.RangeOffset        = this.RangeOffset;
			info.Home               = this.Home;
			info.SpeedExclude       = this.m_velocityExclusionZones;
			info.discreteSpeed      = discreteSpeed;
			info.MoveCurrent        = allmotion == null ? 50.0     : allmotion.MoveCurrent;
			info.HoldCurrent        = allmotion == null ? 5.0      : allmotion.HoldCurrent;
			info.EngageHoldCurrent  = allmotion == null ? info.HoldCurrent : allmotion.EngageHoldCurrent;
			info.SpecialCommand     = allmotion == null ? ""       : allmotion.SpecialCommand;

			return info;
		}

		/// <summary>
		/// Built the same way as AsAllMotionInfo, including the same defaults and the HoldCurrent
		/// fallback for EngageHoldCurrent, with AntiBacklash added (0.0 when no configuration is
		/// present).
		/// </summary>
		protected Lorvovia.Stage.MOTORINFO_IR6455 AsIR6455Info()
		{
			var config = (AxisConfigIR6455)this.Hardware;
			Lorvovia.Stage.MOTORINFO_IR6455 info = new Lorvovia.Stage.MOTORINFO_IR6455();
			info.IsEnabled          = this.IsEnabled;
			info.Type               = this.Type;
			info.strIndex           = this.strIndex;
			info.Direction          = this.Direction;
			info.HomeDirection      = config == null ? 0        : config.HomeDirection;
			info.HomePolarity       = config == null ? 1        : config.HomePolarity;
			info.MicrostepsPerStep  = config == null ? 256.0    : config.MicrostepsPerStep;
			info.UmPerStep          = config == null ? 1.27     : config.UmPerStep;
			info.Velocity           = config == null ? 1500.0   : config.Velocity;
			info.Acceleration       = config == null ? 100.0    : config.Acceleration;
			info.SpeedMin           = this.SpeedMin;
			info.SpeedMax           = this.SpeedMax;
			info.RangeMin           = this.RangeMin;
			info.RangeMax           = this.RangeMax;
			info.RangeOffset        = this.RangeOffset;
			info.Home               = this.Home;
			info.SpeedExclude       = this.m_velocityExclusionZones;
			info.discreteSpeed      = discreteSpeed;
			info.MoveCurrent        = config == null ? 50.0     : config.MoveCurrent;
			info.HoldCurrent        = config == null ? 5.0      : config.HoldCurrent;
			info.EngageHoldCurrent  = config == null ? info.HoldCurrent : config.EngageHoldCurrent;
			info.SpecialCommand     = config == null ? ""       : config.SpecialCommand;
			info.AntiBacklash       = config == null ? 0.0      : config.AntiBacklash;

			return info;
		}

		/// <summary>
		/// The "as" gives null if Hardware is of another type, and a default configuration is then
		/// passed to the constructor. CopyTo runs after construction, so the common fields it sets
		/// win over anything the constructor wrote to them.
		/// </summary>
		protected Lorvovia.Stage.MOTORINFO_EZ4AXISSerial AsEZ4AXISSerialInfo()
		{
			var stageAxisEZ4AXISSerial = (this.Hardware ?? new Lorvovia.Stage.StageAxisEZ4AXISSerial.Configuration()) as Lorvovia.Stage.StageAxisEZ4AXISSerial.Configuration;
			Lorvovia.Stage.MOTORINFO_EZ4AXISSerial info = new Lorvovia.Stage.MOTORINFO_EZ4AXISSerial(stageAxisEZ4AXISSerial ?? new Lorvovia.Stage.StageAxisEZ4AXISSerial.Configuration());
			this.CopyTo(info);

			return info;
		}

		/// <summary>
		/// Same pattern as AsEZ4AXISSerialInfo: the constructor takes the hardware configuration,
		/// and CopyTo then overwrites the common fields.
		/// </summary>
		protected Lorvovia.Stage.MOTORINFO_EZ4AXISIR6455 AsEZ4AXISIR645Info()
		{
			var stageAxisEZ4AXISIR6455 = (this.Hardware ?? new Lorvovia.Stage.StageAxisEZ4AXISIR6455.Configuration()) as Lorvovia.Stage.StageAxisEZ4AXISIR6455.Configuration;
			Lorvovia.Stage.MOTORINFO_EZ4AXISIR6455 info = new Lorvovia.Stage.MOTORINFO_EZ4AXISIR6455(stageAxisEZ4AXISIR6455 ?? new Lorvovia.Stage.StageAxisEZ4AXISIR6455.Configuration());
			this.CopyTo(info);

			return info;
		}

		/// <summary>
		/// Same pattern: a mismatched or missing configuration is replaced by a default before
		/// construction, and CopyTo fills the common fields afterwards.
		/// </summary>
		protected Lorvovia.Stage.MOTORINFO_EZHR17ENSerial AsEZHR17ENSerialInfo()
		{
			var stageAxisEZHR17ENSerial = (this.Hardware ?? new Lorvovia.Stage.StageAxisEZHR17ENSerial.Configuration()) as Lorvovia.Stage.StageAxisEZHR17ENSerial.Configuration;
			Lorvovia.Stage.MOTORINFO_EZHR17ENSerial info = new Lorvovia.Stage.MOTORINFO_EZHR17ENSerial(stageAxisEZHR17ENSerial ?? new Lorvovia.Stage.StageAxisEZHR17ENSerial.Configuration());
			this.CopyTo(info);

			return info;
		}

		/// <summary>
		/// Same pattern as the other EZ builders, using the EZHR17EN_IR6455 configuration type.
		/// </summary>
		protected Lorvovia.Stage.MOTORINFO_EZHR17ENIR6455 AsEZHR17ENIR6455Info()
		{
			var stageAxisEZHR17ENIR6455 = (this.Hardware ?? new Lorvovia.Stage.StageAxisEZHR17ENIR6455.Configuration()) as Lorvovia.Stage.StageAxisEZHR17ENIR6455.Configuration;
			Lorvovia.Stage.MOTORINFO_EZHR17ENIR6455 info = new Lorvovia.Stage.MOTORINFO_EZHR17ENIR6455(stageAxisEZHR17ENIR6455 ?? new Lorvovia.Stage.StageAxisEZHR17ENIR6455.Configuration());
			this.CopyTo(info);

			return info;
		}

		/// <summary>
		/// info.Config is the very object stored in m_prior by Hardware, so changes made through
		/// either are visible through the other.
		/// </summary>
		protected Lorvovia.Stage.MOTORINFO_PRIOR AsPriorInfo()
		{
			Lorvovia.Stage.MOTORINFO_PRIOR info = new Lorvovia.Stage.MOTORINFO_PRIOR();
			Lorvovia.Stage.StageAxisPrior.Configuration config = this.Hardware as Lorvovia.Stage.StageAxisPrior.Configuration;
			this.CopyTo(info);
			info.Config = config ?? new Lorvovia.Stage.StageAxisPrior.Configuration();

			return info;
		}

		/// <summary>
		/// As with Prior, info.Config shares the stored m_thorlabs object rather than holding a
		/// copy.
		/// </summary>
		protected Lorvovia.Stage.MOTORINFO_THORLABS AsThorlabsInfo()
		{
			Lorvovia.Stage.MOTORINFO_THORLABS info = new Lorvovia.Stage.MOTORINFO_THORLABS();
			Lorvovia.Stage.StageAxisThorlabs.Configuration config = this.Hardware as Lorvovia.Stage.StageAxisThorlabs.Configuration;
			this.CopyTo(info);
			info.Config = config ?? new Lorvovia.Stage.StageAxisThorlabs.Configuration();

			return info;
		}

	}

}
