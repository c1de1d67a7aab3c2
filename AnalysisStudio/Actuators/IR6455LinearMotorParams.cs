/*
 * Extends the IR6455 motor settings with a linear calibration in microns: the travel range and the
 * distance per full step. Copy chains to the base settings first, and Create turns the
 * configuration into an IR6455LinearMotor bound to the shared IR6455 hardware.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Lorvovia.Config;

namespace AnalysisStudio.Actuators
{
    [Serializable]
    [XmlType(TypeName = "IR6455LinearMotorParams")]
    public class IR6455LinearMotorParams : IR6455MotorParams
    {
        public IR6455LinearMotorParams()
        {
            // Defaults give a 0 to 1000 μm range at 1 μm per full step; the copy constructor
            // replaces all three through Copy.
            RangeMin = 0;
            RangeMax = 1000;
            UmPerStep = 1;
        }

        public IR6455LinearMotorParams(IR6455LinearMotorParams obj)
        {
            Copy(obj);
        }

        [Category("Linear Calibration")]
        [DisplayName("Range Min (μm)")]
        [Description("Defines the lower limit of the actuator range (at the home position) in microns.")]
        [XmlElement("RangeMin")]
        public double RangeMin { get; set; }

        [Category("Linear Calibration")]
        [DisplayName("Range Max (μm)")]
        [Description("Defines the upper limit of the actuator range in microns.")]
        [XmlElement("RangeMax")]
        public double RangeMax { get; set; }

        [Category("Linear Calibration")]
        [DisplayName("Microns Per Step")]
        [Description("Microns per full step.")]
        [XmlElement("UmPerStep")]
        public double UmPerStep { get; set; }

        public override object Clone()
        {
            return new IR6455LinearMotorParams(this);
        }

        public void Copy(IR6455LinearMotorParams obj)
        {
            base.Copy(obj);
            RangeMin = obj.RangeMin;
            RangeMax = obj.RangeMax;
            UmPerStep = obj.UmPerStep;
        }

        /// <summary>
        /// OAPAdjustmentStageParams overrides this to build a focus motor instead.
        /// </summary>
        public override IActuator Create(HardwareContainer hardware)
        {
            return new IR6455LinearMotor(name, this, hardware.IR6455);
        }
    }
}
