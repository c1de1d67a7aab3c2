/*
 * Adds configuration layers for adjustment stages on top of the linear IR6455 motor settings: a
 * manual-control velocity, then optional X and Y adjustment axes. Each class follows its bases'
 * pattern: the copy constructor calls Copy, Copy chains to base.Copy before its own fields, and
 * Clone returns a copy through the copy constructor. OAPAdjustmentStageParams.Create builds an
 * IR6455OAPFocusMotor from these settings and the shared IR6455 hardware.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace AnalysisStudio.Actuators
{
    [Serializable]
    [XmlType(TypeName = "IR6455LinearAdjustmentMotor")]
    public class IR6455LinearAdjustmentMotor : IR6455LinearMotorParams
    {
        public IR6455LinearAdjustmentMotor()
        {
            // Default for new configurations; copies take the source's value in Copy instead.
            ManualControlVelocity = 25;
        }

        public IR6455LinearAdjustmentMotor(IR6455LinearAdjustmentMotor obj)
        {
            Copy(obj);
        }

        [Category("Misc.")]
        [DisplayName("Manual Velocity")]
        [Description("Velocity used when actuator is under manual control.")]
        [XmlElement("ManualControlVelocity")]
        public double ManualControlVelocity { get; set; }

        public override object Clone()
        {
            return new IR6455LinearAdjustmentMotor(this);
        }

        public void Copy(IR6455LinearAdjustmentMotor obj)
        {
            base.Copy(obj);
            ManualControlVelocity = obj.ManualControlVelocity;
        }
    }

    [Serializable]
    [XmlType(TypeName = "OAPAdjustmentStageParams")]
    public class OAPAdjustmentStageParams : IR6455LinearAdjustmentMotor
    {
        public OAPAdjustmentStageParams()
            : base()
        {
            XAdjust = null;
            YAdjust = null;
        }

        public OAPAdjustmentStageParams(OAPAdjustmentStageParams obj)
            : base()
        {
            Copy(obj);
        }

        [Category("Adjustment")]
        [DisplayName("X-Axis Actuator")]
        [Description("OAP x-axis positioner definition.")]
        [XmlElement("XAxis")]
        public NIDAQmxAnalogOutput.AdjustmentAxis XAdjust { get; set; }

        [Category("Adjustment")]
        [DisplayName("Y-Axis Actuator")]
        [Description("OAP y-axis positioner definition.")]
        [XmlElement("YAxis")]
        public NIDAQmxAnalogOutput.AdjustmentAxis YAdjust { get; set; }

        /// <summary>
        /// XmlSerializer checks a property named after a member plus Specified, so a null axis is
        /// left out of the XML.
        /// </summary>
        [XmlIgnore]
        public bool XAdjustSpecified { get { return XAdjust != null; } }

        [XmlIgnore]
        public bool YAdjustSpecified { get { return YAdjust != null; } }

        public override object Clone()
        {
            return new OAPAdjustmentStageParams(this);
        }

        public void Copy(OAPAdjustmentStageParams obj)
        {
            base.Copy(obj);
            // Each axis is copied into a new instance through its copy constructor, so the clone
            // and the source do not share an axis object; a null axis stays null.
            if (obj.XAdjust == null)
                XAdjust = null;
            else
                XAdjust = new NIDAQmxAnalogOutput.AdjustmentAxis(obj.XAdjust);

            if (obj.YAdjust == null)
                YAdjust = null;
            else
                YAdjust = new NIDAQmxAnalogOutput.AdjustmentAxis(obj.YAdjust);
        }

        /// <summary>
        /// Builds the focus motor actuator from this configuration, its name and the shared IR6455
        /// hardware.
        /// </summary>
        public override IActuator Create(HardwareContainer hardware)
        {
            return new IR6455OAPFocusMotor(name, this, hardware.IR6455);
        }
    }
}
