using System;
using System.Xml.Serialization;
using Lorvovia.Config;
using AnalysisStudio;
using AnalysisStudio.Actuators;
using Lorvovia.Exceptions;

namespace Lorvovia.Config
{
    // XmlSerializer must know every concrete subclass before it can read or write the abstract
    // ActuatorConfig array. A new configuration type that is not listed here cannot be serialized.
    [XmlInclude(typeof(EZ4AXISSerialMotor.Configuration))]
    [XmlInclude(typeof(EZ4AXISSerialMotor.PolarConfiguration))]
    [XmlInclude(typeof(EZ4AXISSerialMotor.LinearAdjustConfiguration))]

    [XmlInclude(typeof(IR6455EZ4AXISMotor.Configuration))]
    [XmlInclude(typeof(IR6455EZ4AXISMotor.PolarConfiguration))]
    [XmlInclude(typeof(IR6455EZ4AXISMotor.LinearAdjustConfiguration))]

    [XmlInclude(typeof(IR6455LinearMotor.Configuration))]
    [XmlInclude(typeof(Picomotor8742Motor.Configuration))]
    [XmlInclude(typeof(R21DPDTRelayFlipper.Configuration))]
    [XmlInclude(typeof(IR6455LinearServo.Configuration))]
    [XmlInclude(typeof(EZCTRL17IOFlipperIR6455.Configuration))]
    [XmlInclude(typeof(EZCTRL17IOFlipperSerial.Configuration))]
    [XmlInclude(typeof(GalilDMC30010Servo.Configuration))]
    [XmlInclude(typeof(EZHR17ENMotor.Configuration))]
    [XmlInclude(typeof(EZHR17ENMotor.PolarConfiguration))]
    [XmlInclude(typeof(EZHR17ENMotor.LinearAdjustConfiguration))]

    [XmlInclude(typeof(IR6455EZHR17ENMotor.Configuration))]
    [XmlInclude(typeof(AerotechANT95L.Configuration))]
    [XmlInclude(typeof(NIDAQmxAnalogOutput.Configuration))]
    [XmlInclude(typeof(NIDAQmxAnalogOutput.TiltMirror))]
    [XmlInclude(typeof(NIDAQmxAnalogOutput.AdjustmentAxis))]
    [XmlInclude(typeof(NIDAQmxAnalogOutputOAPXY.ConfigurationOAPXY))]
    [XmlInclude(typeof(IR6455AnalogOutput.Configuration))]
    [XmlInclude(typeof(IR6455AnalogOutput.TiltMirror))]
    [XmlInclude(typeof(IR6455AnalogOutput.AdjustmentAxis))]
    [XmlInclude(typeof(IR328AnalogOutput.Configuration))]
    [XmlInclude(typeof(IR328AnalogOutput.TiltMirror))]
    [XmlInclude(typeof(IR328AnalogOutput.AdjustmentAxis))]
    [XmlInclude(typeof(IR6455MotorParams))]
    [XmlInclude(typeof(IR6455LinearMotorParams))]
    [XmlInclude(typeof(IR6455LinearAdjustmentMotor))]
    [XmlInclude(typeof(OAPAdjustmentStageParams))]
    [XmlInclude(typeof(IR6455PolarMotorParams))]
    [XmlInclude(typeof(IR6455PolarizingAttenuator))]
    [XmlInclude(typeof(IR6455RotaryPolarizer))]
    [XmlInclude(typeof(IR6455TiltMirror))]
    [XmlInclude(typeof(IR6455BeamSteeringMirror))]
    [XmlInclude(typeof(IR6455FocusMotorParams))]
    [XmlInclude(typeof(IR6455MeshAttenuator))]
    [XmlInclude(typeof(ActuatorSimulator.Configuration))]
    [Serializable]

    abstract public class ActuatorConfig :
        IMeterConfigurable,
        ICloneable,
        IEquatable<ActuatorConfig>
    {
        // Most settings are kept as raw XML text and parsed on demand by the properties below.
        // Blank text means the setting was not given.
        [XmlElement("enabled")]
        public bool enabled;

        [XmlElement("guid")]
        public string guid;

        [XmlElement("name")]
        public string name = string.Empty;

        [XmlElement("default")]
        public string strDefaultPos;

        [XmlElement("exempt")]
        public string strExempt;

        [XmlElement("alignLaserPosition")]
        public string alignLaserPositionText;

        [XmlElement("powerMeterPosition")]
        public string powerMeterPositionText;

        [XmlElement("withdrawDuringMove")]
        public string strWithdrawProbeDuringMove; // IR6455 use only

        [XmlElement("antiBacklash")]
        public string antiBacklashText;

        [XmlElement("InitTimeout")]
        public string strInitTimeout;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActuatorConfig"/> class.
        /// </summary>
        public ActuatorConfig()
        {
            // Every new instance gets a fresh GUID. The copy constructor then overwrites it with
            // the source's GUID, so a copy keeps the same identity.
            guid = Guid.NewGuid().ToString();
            // These meter settings apply when the XML supplies no MeterConfiguration element.
            MeterParams = new MeterConfiguration(
                System.Drawing.Color.LightSeaGreen,
                Metric.Metric.NEWTON,
                Metric.Prefix.MILLI,
                1
            );
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActuatorConfig"/> class.
        /// </summary>
        /// <param name="obj">The object.</param>
        public ActuatorConfig(ActuatorConfig obj)
            : this()
        {
            // Copy runs after this(), so it replaces the generated GUID and the default meter
            // settings.
            Copy(obj);
        }

        public override string ToString()
        {
            if (!string.IsNullOrWhiteSpace(name))
            {
                return name;
            }

            if (!string.IsNullOrWhiteSpace(guid))
            {
                return guid;
            }

            return base.ToString();
        }

        public bool Equals(ActuatorConfig obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The text fields are compared ordinally, so "1" and " 1" are unequal even though both
            // parse to the same value.
            return enabled.Equals(obj.enabled)
                && string.Equals(guid, obj.guid)
                && string.Equals(name, obj.name)
                && string.Equals(strDefaultPos, obj.strDefaultPos)
                && string.Equals(strExempt, obj.strExempt)
                && string.Equals(alignLaserPositionText, obj.alignLaserPositionText)
                && string.Equals(powerMeterPositionText, obj.powerMeterPositionText)
                && string.Equals(strWithdrawProbeDuringMove, obj.strWithdrawProbeDuringMove)
                && string.Equals(antiBacklashText, obj.antiBacklashText)
                && string.Equals(strInitTimeout, obj.strInitTimeout)
                && MeterParams.Equals(obj.MeterParams);
        }

        public void Copy(ActuatorConfig obj)
        {
            enabled = obj.enabled;
            guid = obj.guid;
            name = obj.name;
            strDefaultPos = obj.strDefaultPos;
            strExempt = obj.strExempt;
            alignLaserPositionText = obj.alignLaserPositionText;
            powerMeterPositionText = obj.powerMeterPositionText;
            strWithdrawProbeDuringMove = obj.strWithdrawProbeDuringMove;
            antiBacklashText = obj.antiBacklashText;
            strInitTimeout = obj.strInitTimeout;
            MeterParams = obj.MeterParams;
        }

        /// <summary>
        /// Gets a value indicating whether [GUID specified].
        /// </summary>
        /// <value><c>true</c> if [GUID specified]; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        public bool guidSpecified { get { return !string.IsNullOrWhiteSpace(guid); } }

        // Under the XmlSerializer Specified-suffix convention, a false value keeps the element out
        // of the written XML. Blank text is therefore never written.
        [XmlIgnore]
        public bool alignLaserPositionTextSpecified { get { return !string.IsNullOrWhiteSpace(alignLaserPositionText); } }

        [XmlIgnore]
        public bool powerMeterPositionTextSpecified { get { return !string.IsNullOrWhiteSpace(powerMeterPositionText); } }

        [XmlIgnore]
        public bool antiBacklashTextSpecified { get { return !string.IsNullOrWhiteSpace(antiBacklashText); } }

        [XmlElement("MeterConfiguration")]
        public MeterConfiguration MeterParams { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is exempt.
        /// </summary>
        /// <value><c>true</c> if this instance is exempt; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        public bool IsExempt
        {
            get
            {
                // A blank setting means not exempt. Anything else is interpreted by ParseEnable.
                if (string.IsNullOrWhiteSpace(strExempt))
                {
                    return false;
                }

                return ConfigFile<ConfigFileActuators>.ParseEnable(strExempt);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has default.
        /// </summary>
        /// <value><c>true</c> if this instance has default; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        public bool HasDefault { get { return !string.IsNullOrWhiteSpace(strDefaultPos); } }

        /// <summary>
        /// Gets the default pos.
        /// zero is passive
        /// nonzero is active
        /// </summary>
        /// <value>The default pos.</value>
        [XmlIgnore]
        public int DefaultPos
        {
            get
            {
                // Collapses the stored integer to 0 or 1. For example "3" gives 1, while "0" and
                // "-2" give 0.
                int pos = 0;
                if (string.IsNullOrWhiteSpace(strDefaultPos))
                {
                    return pos;
                }

                // int.Parse throws FormatException on text that is not an integer, such as "1.5".
                int index = int.Parse(strDefaultPos);
                if (index > pos)
                {
                    pos = 1;
                }

                return pos;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has align laser position.
        /// </summary>
        /// <value><c>true</c> if this instance has align laser position; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        public bool HasAlignLaserPos { get { return alignLaserPositionTextSpecified; } }

        /// <summary>
        /// Gets the align laser position, if it was not defined an exception is thrown.
        /// </summary>
        /// <value>The align laser position.</value>
        [XmlIgnore]
        public double AlignLaserPos
        {
            get
            {
                if (HasAlignLaserPos)
                {
                    // double.Parse uses the current culture and throws on text it cannot read.
                    return double.Parse(alignLaserPositionText);
                }
                else
                {
                    // Check HasAlignLaserPos before reading this value.
                    throw new Exception("No alignment laser position was specified.");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has power meter position.
        /// </summary>
        /// <value><c>true</c> if this instance has power meter position; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        public bool HasPowerMeterPos { get { return powerMeterPositionTextSpecified; } }

        /// <summary>
        /// Gets the power meter position. If it is not defined an exception is thrown.
        /// </summary>
        /// <value>The power meter position.</value>
        [XmlIgnore]
        public double PowerMeterPos
        {
            get
            {
                if (HasPowerMeterPos)
                {
                    // Check HasPowerMeterPos first. Parsing follows the current culture, as it
                    // does for AlignLaserPos.
                    return double.Parse(powerMeterPositionText);
                }
                else
                {
                    throw new Exception("No power meter position was specified.");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [withdraw probe during move].
        /// Withdraw Probe When moving the scanners
        /// </summary>
        /// <value><c>true</c> if [withdraw probe during move]; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        public bool WithdrawProbeDuringMove
        {
            get
            {
                // Blank text means false. Otherwise ParseEnable decides.
                return (string.IsNullOrWhiteSpace(strWithdrawProbeDuringMove)) ? false :
                    ConfigFile<ConfigFileActuators>.ParseEnable(strWithdrawProbeDuringMove);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has anti backlash.
        /// </summary>
        /// <value><c>true</c> if this instance has anti backlash; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        public bool HasAntiBacklash { get { return 0.0 != AntiBacklash; } }

        /// <summary>
        /// Gets the anti backlash.
        /// </summary>
        /// <value>The anti backlash.</value>
        [XmlIgnore]
        public double AntiBacklash
        {
            get
            {
                double parsedValue;

                // Blank, unreadable and explicit "0" all give 0.0. HasAntiBacklash is false in
                // each of these cases.
                return (antiBacklashTextSpecified && double.TryParse(antiBacklashText, out parsedValue)) ?
                    parsedValue : 0.0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has initialize timeout.
        /// </summary>
        /// <value><c>true</c> if this instance has initialize timeout; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        public bool HasInitTimeout { get { return !string.IsNullOrWhiteSpace(strInitTimeout); } }

        /// <summary>
        /// Gets the initialize timeout.
        /// </summary>
        /// <value>The initialize timeout.</value>
        [XmlIgnore]
        public virtual TimeSpan InitTimeout
        {
            get
            {
                // Blank text gives a default of 20 seconds. Otherwise the text goes through
                // ParseTimeSpan. Subclasses may override this.
                return (string.IsNullOrWhiteSpace(strInitTimeout)) ?
                    TimeSpan.FromSeconds(20) :
                    ConfigFile<ConfigFileActuators>.ParseTimeSpan(strInitTimeout);
            }
        }

        /// <summary>
        /// Creates the specified hardware.
        /// </summary>
        /// <param name="hardware">The hardware.</param>
        /// <returns></returns>
        virtual public IActuator Create(HardwareContainer hardware)
        {
            // The base version always throws. A configuration that can build an actuator must
            // override this method.
            throw new NotImplementedException(
                string.Format("Actuator Configuration [{0}] does not implement creationism", name)
            );
        }

        #region ICloneable

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public abstract object Clone();

        #endregion ICloneable
    }
}
