/*
 * Holds two configuration types. IR6455HSInput carries two XML-serialized input flags and a static
 * lookup that picks default gain and high-pass flags from an AFM mode. MotorKinetics is a set of
 * four motor values, with defaults and a field-by-field copy, that a property grid can expand
 * through ExpandableObjectConverter.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Lorvovia.Metric;
using System.ComponentModel;

namespace Lorvovia.Config
{
    public class IR6455HSInput
    {
        [XmlElement("Gain10xDisabled")]
        public bool Gain10xEnabled;
        [XmlElement("HighpassBypass")]
        public bool HighpassEnabled;

        /// <summary>
        /// Sets both out flags to the same value. Tapping and TapAFMIR give false/false, while
        /// ForceMod, SurfaceSenseAFMIR and LCR give true/true. An HSId other than 1, or any other
        /// mode, throws NotImplementedException before the outs are assigned.
        /// </summary>
        public static void GetDefaultHSInputSettings(uint HSId, AnalysisStudio.AFM.AFMMode afmMode, out bool doEnableGain10x, out bool doEnableHighPass)
        {
            if (HSId != 1)
            {
                throw new NotImplementedException(string.Format("Default HS Input Settings not implemented for HS Input {0}", HSId));
            }
            switch (afmMode)
            {
                case AnalysisStudio.AFM.AFMMode.Tapping:
                case AnalysisStudio.AFM.AFMMode.TapAFMIR:
                    doEnableGain10x = false;
                    doEnableHighPass = false;
                    break;
                case AnalysisStudio.AFM.AFMMode.ForceMod:
                case AnalysisStudio.AFM.AFMMode.SurfaceSenseAFMIR:
                case AnalysisStudio.AFM.AFMMode.LCR:
                    doEnableGain10x = true;
                    doEnableHighPass = true;
                    break;
                default:
                    throw new NotImplementedException(string.Format("Unsupported AFM mode {0} for getting default HS Input Settings", afmMode));
            }
        }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class MotorKinetics
    {
        public double Velocity { get; set; }
        public double Acceleration { get; set; }
        public double MoveCurrent { get; set; }
        public double HoldCurrent { get; set; }

        public void Copy(MotorKinetics obj)
        {
            this.Velocity = obj.Velocity;
            this.Acceleration = obj.Acceleration;
            this.MoveCurrent = obj.MoveCurrent;
            this.HoldCurrent = obj.HoldCurrent;
        }

        public MotorKinetics()
        {
            this.Velocity = 10000;
            this.Acceleration = 100;
            this.MoveCurrent = 25;
            this.HoldCurrent = 0;
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so the defaults are never set here;
        /// Copy overwrites all four properties, and a null obj throws NullReferenceException.
        /// </summary>
        public MotorKinetics(MotorKinetics obj)
        {
            this.Copy(obj);
        }
    }

}
