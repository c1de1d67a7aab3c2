/*
 * Defines XML-serializable parameter sets for motors on an IR6455 USB controller: a rotary base
 * class with degree calibration, an optional homing override and a free-text legacy homing switch,
 * and subclasses that add fields for attenuators, polarizers, mirrors, a focus motor and a mesh
 * wheel. Each class's Copy calls its base Copy before copying its own fields. Each Clone builds a
 * new instance through the copy constructor, which runs Copy. The *Specified properties tell
 * XmlSerializer whether to write an optional element. A static helper pushes one motor's settings
 * to the controller in a fixed sequence that ends with motorConfigure.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Lorvovia.Config;
using Lorvovia.Ir6455Usb;

namespace AnalysisStudio.Actuators
{
  /// <summary>
  /// The XmlType name is the type name written to and read from the XML, so changing it changes
  /// which stored configurations map onto this class.
  /// </summary>
  [Serializable, XmlType(TypeName = "IR6455PolarMotorParams")]
  public class IR6455PolarMotorParams : IR6455MotorParams
  {
    public IR6455PolarMotorParams()
    {
      DegPerStep = 1;
      HomeOverride = null;
      // With a null string, UseLegacyHoming reads false and the UseLegacyHoming element is left
      // out of the XML.
      legacyHomingStr = null;
    }

    public IR6455PolarMotorParams(IR6455PolarMotorParams obj)
    {
      // The copy constructor skips the defaults above. Copy overwrites every field this class
      // declares, so nothing is left uninitialized.
      Copy(obj);
    }

    [XmlElement("DegPerStep")]
    [Category("Rotation Calibration")]
    [DisplayName("Degrees Per Step")]
    [Description("Degrees per full step.")]
    public double DegPerStep { get; set; }

    /// <summary>
    /// Hidden from the property grid. It is serialized only when non-null, through
    /// HomeOverrideSpecified.
    /// </summary>
    [Browsable(false)]
    public MotorKinetics HomeOverride { get; set; }
    [XmlIgnore]
    public bool HomeOverrideSpecified { get { return HomeOverride != null; } }

    /// <summary>
    /// Kept as a raw string so hand-edited configuration files can hold words like "enabled" or
    /// "no". UseLegacyHoming interprets the text on each read.
    /// </summary>
    [XmlElement("UseLegacyHoming")]
    public string legacyHomingStr;
    [XmlIgnore]
    public bool legacyHomingStrSpecified { get { return !String.IsNullOrWhiteSpace(legacyHomingStr); } }
    [XmlIgnore]
    public bool UseLegacyHoming
    {
      get
      {
        // Null or whitespace counts as false. Other text is lowercased and matched exactly, with
        // no trimming. "YES" becomes "yes" and returns true, while " yes " matches neither list
        // and throws.
        if (legacyHomingStrSpecified)
        {
          string[] truth = { "true", "enable", "enabled", "yes", "1" };
          string[] falsehood = { "false", "disable", "disabled", "no", "0" };
          string specStr = this.legacyHomingStr.ToLower();
          if (truth.Contains(specStr)) { return true; }
          else if (falsehood.Contains(specStr)) { return false; }
          else { throw new ArgumentOutOfRangeException("Enable Legacy Homing", legacyHomingStr, "Unable to interpret specified string.  Try 'true' or 'false'."); }
        }
        return false;
      }
    }

    public override object Clone()
    {
      return new IR6455PolarMotorParams(this);
    }

    public void Copy(IR6455PolarMotorParams obj)
    {
      base.Copy(obj);

      DegPerStep = obj.DegPerStep;
      // Builds a new MotorKinetics from the source rather than sharing the reference, so later
      // edits to one object's override do not reach the other through this field.
      HomeOverride = (obj.HomeOverride == null) ? null : new MotorKinetics(obj.HomeOverride);
      // Strings are immutable, so sharing the reference is enough here.
      legacyHomingStr = obj.legacyHomingStr;
    }

    public override IActuator Create(HardwareContainer hardware)
    {
      // Passes this parameter object and the controller from the hardware container. Subclasses
      // that do not override Create also build an IR6455PolarMotor.
      return new IR6455PolarMotor(name, this, hardware.IR6455);
    }
  }

  [Serializable]
  [XmlType(TypeName = "IR6455PolarizingAttenuator")]
  public class IR6455PolarizingAttenuator : IR6455PolarMotorParams
  {
    /// <summary>
    /// Hidden from the property grid but still serialized, as a public field.
    /// </summary>
    [Browsable(false)]
    public IR6455PolarizerRange[] OffsetRanges;

    public IR6455PolarizingAttenuator()
    {
      // New instances start with a one-slot array holding the element type's default value.
      OffsetRanges = new IR6455PolarizerRange[1];
    }

    public IR6455PolarizingAttenuator(IR6455PolarizingAttenuator obj)
    {
      Copy(obj);
    }

    public override object Clone()
    {
      return new IR6455PolarizingAttenuator(this);
    }

    public void Copy(IR6455PolarizingAttenuator obj)
    {
      base.Copy(obj);

      // A null source array yields a null copy rather than an empty one.
      OffsetRanges = null;

      if (obj.OffsetRanges != null)
      {
        OffsetRanges = new IR6455PolarizerRange[obj.OffsetRanges.Length];
        // The array itself is new, so resizing or replacing slots does not affect the source.
        // CopyTo copies the elements as-is, so reference-type elements would be shared objects.
        obj.OffsetRanges.CopyTo(OffsetRanges, 0);
      }
    }
  }

  [Serializable]
  [XmlType(TypeName = "IR6455RotaryPolarizer")]
  public class IR6455RotaryPolarizer : IR6455PolarMotorParams
  {
    /// <summary>
    /// Each value is written as a separate Polarization element inside the DiscreteValues array
    /// element.
    /// </summary>
    [Browsable(false), XmlArrayItem(typeof(double), ElementName = "Polarization")]
    public double[] DiscreteValues;

    public IR6455RotaryPolarizer()
    {
      // Rotary polarizers default to legacy homing on, because "yes" is in the truth list.
      legacyHomingStr = "yes";
    }

    public IR6455RotaryPolarizer(IR6455RotaryPolarizer obj)
    {
      Copy(obj);
    }

    [XmlIgnore]
    public bool DiscreteValuesSpecified { get { return DiscreteValues != null && DiscreteValues.Length != 0; } }

    public override object Clone()
    {
      return new IR6455RotaryPolarizer(this);
    }

    public void Copy(IR6455RotaryPolarizer obj)
    {
      base.Copy(obj);

      // Same null-preserving pattern: a null source gives null, otherwise a new array of equal
      // length that is filled below.
      DiscreteValues = (obj.DiscreteValues == null) ? null : new double[obj.DiscreteValues.Length];
			if (DiscreteValues != null)
			{
        obj.DiscreteValues.CopyTo(DiscreteValues, 0);
			}
    }
  }

  [Serializable]
  [XmlType(TypeName = "IR6455TiltMirror")]
  public class IR6455TiltMirror : IR6455PolarMotorParams
  {
    public IR6455TiltMirror()
    {
      // Defaults apply only to new instances. The copy constructor takes both values from the
      // source.
      UmPerUStepAtTip = 3.06;
      GreenLaserPosition = 0;
    }

    public IR6455TiltMirror(IR6455TiltMirror obj)
    {
      Copy(obj);
    }

    [XmlElement("UmPerUStepAtTip")]
    [Category("Beam Steering")]
    [DisplayName("μm/microstep (Tip)")]
    [Description("Microns of spot travel per microstep at probe-tip.")]
    public double UmPerUStepAtTip { get; set; }
    [XmlElement("GreenLaserPosition")]
    [Category("Beam Steering")]
    [DisplayName("Green Laser Position")]
    [Description("Microstep position when the align laser is on.")]
    public double GreenLaserPosition { get; set; }

    public override object Clone()
    {
      return new IR6455TiltMirror(this);
    }

    public void Copy(IR6455TiltMirror obj)
    {
      base.Copy(obj);

      UmPerUStepAtTip = obj.UmPerUStepAtTip;
      GreenLaserPosition = obj.GreenLaserPosition;
    }
  }

  [Serializable]
  [XmlType(TypeName = "IR6455BeamSteeringMirror")]
  public class IR6455BeamSteeringMirror : IR6455PolarMotorParams
  {
    public IR6455BeamSteeringMirror()
    {
      // Both beam positions default to microstep zero until configured.
      TipPosition = 0;
      PowerMeterPosition = 0;
    }

    public IR6455BeamSteeringMirror(IR6455BeamSteeringMirror obj)
    {
      Copy(obj);
    }

    [XmlElement("TipPosition")]
    [Category("Beam Steering")]
    [DisplayName("Tip Position")]
    [Description("Microstep position when pointing to the probe-tip.")]
    public double TipPosition { get; set; }
    [XmlElement("PowerMeterPosition")]
    [Category("Beam Steering")]
    [DisplayName("Power Meter Position")]
    [Description("Microstep position when pointing to the power meter.")]
    public double PowerMeterPosition { get; set; }

    public override object Clone()
    {
      return new IR6455BeamSteeringMirror(this);
    }

    public void Copy(IR6455BeamSteeringMirror obj)
    {
      base.Copy(obj);

      TipPosition = obj.TipPosition;
      PowerMeterPosition = obj.PowerMeterPosition;
    }
  }

  [Serializable]
  [XmlType(TypeName = "IR6455FocusMotorParams")]
  public class IR6455FocusMotorParams : IR6455PolarMotorParams
  {
    public IR6455FocusMotorParams()
    {
      // Default snap size for new instances. Copy replaces it with the source value.
      SnapStepSize = 1.0;
    }

    public IR6455FocusMotorParams(IR6455FocusMotorParams obj)
    {
      Copy(obj);
    }

    [XmlElement("SnapStepSize")]
    [Category("Misc.")]
    [DisplayName("Snap Step-size")]
    [Description("NanoIR 1 focus wheel behavior 'snap-size'")]
    public double SnapStepSize { get; set; }

    public override object Clone()
    {
      return new IR6455FocusMotorParams(this);
    }

    public void Copy(IR6455FocusMotorParams obj)
    {
      base.Copy(obj);

      SnapStepSize = obj.SnapStepSize;
    }

    public override IActuator Create(HardwareContainer hardware)
    {
      // Builds a legacy focus motor instead of the polar motor the base creates. Note that its
      // constructor takes the controller before the parameters.
      return new IR6455LegacyFocusMotor(name, hardware.IR6455, this);
    }
  }

  [Serializable]
  [XmlType(TypeName = "IR6455MeshAttenuator")]
  public class IR6455MeshAttenuator : IR6455PolarMotorParams 
  {
    [Browsable(false)]
    public Lorvovia.Config.MeshPosition[] Wheel;

    public void Copy(IR6455MeshAttenuator obj)
    {
      base.Copy(obj);

      Wheel = (obj.Wheel == null) ? null : new MeshPosition[obj.Wheel.Length];
      if (Wheel != null)
      {
        obj.Wheel.CopyTo(Wheel, 0);
      }
    }

    /// <summary>
    /// A parameterless constructor is required for XmlSerializer to build instances. Wheel stays
    /// null until it is set or deserialized.
    /// </summary>
    public IR6455MeshAttenuator()
    {
    }

    public IR6455MeshAttenuator(IR6455MeshAttenuator obj)
    {
      Copy(obj);
    }

    public override object Clone()
    {
      return new IR6455MeshAttenuator(this);
    }
  }

  public static class IR6455MotorUtility
  {
    /// <summary>
    /// Helper function to generically register motor configurations to a nanoIR2 4-axis motor controller.  Conditionally disables based on configuration properties.
    /// </summary>
    /// <param name="ir6455">configurable motor controller</param>
    /// <param name="config">parameters to be registered</param>
    /// <exception cref="ArgumentException">parameter was invalid</exception>
    public static void RegisterMotorConfiguration(Ir6455Usb ir6455, IR6455MotorParams config)
    {
      // Either null argument throws before any call reaches the controller.
      if (ir6455 == null || config == null)
      {
        throw new ArgumentException("Failed to register motor configuration due to null argument.");
      }

      // A disabled configuration returns silently, leaving the axis untouched on the controller.
      if (!config.enabled) { return; }

      // Setup is sent first. Velocity, acceleration, range, offset, direction and currents then
      // follow for the same axis.
      ir6455.motorSetup(config.AxisId, config.Type, config.HomeDirection, config.HomePolarity, config.MicrostepsPerStep, config.MicrostepsPerStep, config.SpecialCommand);
      ir6455.motorSetVelocity(config.AxisId, config.Velocity);
      ir6455.motorSetAcceleration(config.AxisId, config.Acceleration);
      // Rotary axes get a fixed wide range from zero rather than configured limits. The linear
      // overload uses RangeMin and RangeMax instead.
      ir6455.motorSetRange(config.AxisId, 0, 999999999.0);
      ir6455.motorSetRangeOffset(config.AxisId, 0.0);
      // Direction is always set to 1 and the range offset to 0, regardless of configuration.
      ir6455.motorSetDirection(config.AxisId, 1);
      ir6455.motorSetCurrents(config.AxisId, config.MoveCurrent, config.HoldCurrent);
      // motorConfigure is issued last, after every setter for the axis.
      ir6455.motorConfigure(config.AxisId);
    }

    /// <summary>
    /// Helper function to generically register motor configurations to a nanoIR2 4-axis motor controller.  Conditionally disables based on configuration properties.
    /// </summary>
    /// <param name="ir6455">configurable motor controller</param>
    /// <param name="config">parameters to be registered</param>
    /// <exception cref="ArgumentException">parameter was invalid</exception>
    public static void RegisterMotorConfiguration(Ir6455Usb ir6455, IR6455LinearMotorParams config)
    {
      if (ir6455 == null || config == null)
      {
        throw new ArgumentException("Failed to register motor configuration due to null argument.");
      }

      if (!config.enabled) { return; }

      // Unlike the rotary overload, the sixth setup argument here is UmPerStep.
      ir6455.motorSetup(config.AxisId, config.Type, config.HomeDirection, config.HomePolarity, config.MicrostepsPerStep, config.UmPerStep, config.SpecialCommand);
      ir6455.motorSetVelocity(config.AxisId, config.Velocity);
      ir6455.motorSetAcceleration(config.AxisId, config.Acceleration);
      // The travel limits come from the configuration's RangeMin and RangeMax.
      ir6455.motorSetRange(config.AxisId, config.RangeMin, config.RangeMax);
      ir6455.motorSetRangeOffset(config.AxisId, 0.0);
      ir6455.motorSetDirection(config.AxisId, 1);
      ir6455.motorSetCurrents(config.AxisId, config.MoveCurrent, config.HoldCurrent);
      ir6455.motorConfigure(config.AxisId);

      return;
    }
  }
}
