/*
 * Holds the controller settings for one IR6455 motor axis as an XML-serialisable configuration:
 * controller type, axis index, homing, microstepping, motion and current values, and an extra
 * command string. The index is stored as text and parsed on demand into Index. Index in turn gives
 * the single-character axis id and, together with the enabled flag from the base configuration,
 * AxisId. Copy copies every field after the base configuration, and derived parameter classes
 * chain to it.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Lorvovia.AXD;
using Lorvovia.Config;

namespace AnalysisStudio.Actuators
{
    [Serializable]
    [XmlType(TypeName = "IR6455MotorParams")]
    public class IR6455MotorParams : Lorvovia.Config.ActuatorConfig
    {
        public IR6455MotorParams()
            : base()
        {
            // Defaults for a new configuration: strIndex is null, so Index is 0 and AxisId stays
            // empty until an index is set.
            Type = "EZHR17EN";
            strIndex = null;
            HomeDirection = 0;
            HomePolarity = 1;
            MicrostepsPerStep = 256;
            Acceleration = 100;
            Velocity = 52600;
            MoveCurrent = 35;
            HoldCurrent = 15;
            SpecialCommand = string.Empty;
        }

        /// <summary>
        /// Does not run the defaults above; Copy sets every field from the source.
        /// </summary>
        public IR6455MotorParams(IR6455MotorParams obj)
            : base()
        {
            Copy(obj);
        }

        [Category("Controller")]
        [DisplayName("Type")]
        [Description("The type of motor controller subsystem.")]
        [XmlElement("Type")]
        public string Type { get; set; }

        /// <summary>
        /// Serialised as the Index element and kept as text, so a blank or non-numeric entry still
        /// deserialises and then reads as 0 through Index.
        /// </summary>
        [Category("Controller")]
        [DisplayName("Index")]
        [Description("The motor controller's index.  (Set to 0 to disable.)")]
        [XmlElement("Index")]
        public string strIndex { get; set; }

        [Category("Controller")]
        [DisplayName("Home Direction")]
        [Description("The AllMotion 'F' parameter (0 or 1).  The direction the motor will turn to find the home pulse.")]
        [XmlElement("HomeDirection")]
        public int HomeDirection { get; set; }

        [Category("Controller")]
        [DisplayName("Home Polarity")]
        [Description("The AllMotion 'f' parameter (0 or 1).  The expected polarity of the home pulse.")]
        [XmlElement("HomePolarity")]
        public int HomePolarity { get; set; }

        [Category("Controller")]
        [DisplayName("Microsteps Per Step")]
        [Description("The AllMotion 'j' parameter.  The number of microsteps per full step.")]
        [XmlElement("MicrostepsPerStep")]
        public double MicrostepsPerStep { get; set; }

        [Category("Controller")]
        [DisplayName("Acceleration")]
        [Description("The AllMotion 'L' parameter.  The motor controller acceleration value.")]
        [XmlElement("Acceleration")]
        public double Acceleration { get; set; }

        [Category("Controller")]
        [DisplayName("Velocity")]
        [Description("The AllMotion 'V' parameter.  The motor controller velocity value.")]
        [XmlElement("Velocity")]
        public double Velocity { get; set; }

        [Category("Controller")]
        [DisplayName("Move Current")]
        [Description("The AllMotion 'm' parameter.  The motor controller move current value.")]
        [XmlElement("MoveCurrent")]
        public double MoveCurrent { get; set; }

        [Category("Controller")]
        [DisplayName("Hold Current")]
        [Description("The AllMotion 'h' parameter.  The motor controller hold current value.")]
        [XmlElement("HoldCurrent")]
        public double HoldCurrent { get; set; }

        [Category("Controller")]
        [DisplayName("Special Command")]
        [Description("Extra setup characters to be sent to the motor controller.")]
        [XmlElement("SpecialCommand")]
        public string SpecialCommand { get; set; }

        /// <summary>
        /// Read-only text of the base enabled flag for display; XmlIgnore keeps it out of the XML.
        /// </summary>
        [Category("Controller")]
        [DisplayName("Enabled")]
        [Description("Determines whether this configuration is active or inactive.")]
        [XmlIgnore]
        public string strEnabled
        {
            get { return enabled.ToString(); }
        }

        [XmlIgnore]
        public int Index
        {
            // Trims and parses strIndex; null, blank or non-integer text gives 0, e.g. " 2 " gives
            // 2 and "two" gives 0.
            get
            {
                string s = strIndex;
                int t;
                return (!string.IsNullOrWhiteSpace(s) && int.TryParse(s.Trim(), out t)) ? t : 0;
            }
        }

        [XmlIgnore]
        public char indexChar
        {
            // Offsets from the '0' character, e.g. Index 3 gives '3'; only 0 through 9 map to a
            // digit.
            get { return (char)('0' + Index); }
        }

        [XmlIgnore]
        public string AxisId
        {
            // Empty when the configuration is disabled or the index is 0, otherwise the
            // one-character index, e.g. enabled with strIndex "2" gives "2".
            get
            {
                int index = Index;
                return (enabled && index != 0) ? indexChar.ToString() : string.Empty;
            }
        }

        public override object Clone()
        {
            return new IR6455MotorParams(this);
        }

        /// <summary>
        /// Copies the base configuration first, then every controller field, including strIndex as
        /// text so the parsed Index matches the source.
        /// </summary>
        public void Copy(IR6455MotorParams obj)
        {
            base.Copy(obj);
            Type = obj.Type;
            strIndex = obj.strIndex;
            HomeDirection = obj.HomeDirection;
            HomePolarity = obj.HomePolarity;
            MicrostepsPerStep = obj.MicrostepsPerStep;
            Acceleration = obj.Acceleration;
            Velocity = obj.Velocity;
            MoveCurrent = obj.MoveCurrent;
            HoldCurrent = obj.HoldCurrent;
            SpecialCommand = obj.SpecialCommand;
        }
    }
}
