/*
 * Holds one actuator's default-state entry as it is read from and written to XML. Every value is
 * kept as the raw string from the file, and typed views are computed on demand. The entry is keyed
 * by guid and name. The position, the exempt flag and the laser, focus and hyperspectral positions
 * each have a string element, a Specified flag and a parsed accessor. Nothing is checked on load,
 * so a bad number only shows up as 0 when its accessor is read.
 */
using System;
using System.Xml.Serialization;
using Lorvovia.Config;
using AnalysisStudio.Actuators;
using Lorvovia.Exceptions;

namespace Lorvovia.Config
{
	[Serializable]
	public class DefaultActuatorState
	{
		[XmlElement("guid")]
		public string Guid { get; set; }

		[XmlElement("name")]
		public string Name { get; set; }

		[XmlElement("position")]
		public string strPosition { get; set; }

		[XmlElement("exempt")]
		public string strExempt { get; set; }

		[XmlElement("laserOn")]
		public string strLaserOn { get; set; }

		[XmlElement("laserOff")]
		public string strLaserOff { get; set; }

        [XmlElement("focusMode")]
        public string strFocusMode { get; set; }

        [XmlElement("hyperspectralOn")]
		public string strHyperspecOn { get; set; }

		[XmlElement("hyperspectralOff")]
		public string strHyperspecOff { get; set; }


		/// <summary>
		/// Each bool named after a member plus Specified follows the XmlSerializer pattern that
		/// decides whether that element is written; because they test IsNullOrWhiteSpace, null,
		/// empty or blank strings are left out of the output.
		/// </summary>
		[XmlIgnore]
		public bool GuidSpecified { get { return !string.IsNullOrWhiteSpace(Guid); } }

		[XmlIgnore]
		public bool NameSpecified { get { return !string.IsNullOrWhiteSpace(Name); } }

		[XmlIgnore]
		public bool strPositionSpecified { get { return !string.IsNullOrWhiteSpace(strPosition); } }

		[XmlIgnore]
		public bool strExemptSpecified { get { return !string.IsNullOrWhiteSpace(strExempt); } }

		[XmlIgnore]
		public bool strLaserOnSpecified { get { return !string.IsNullOrWhiteSpace(strLaserOn); } }

        [XmlIgnore]
        public bool strLaserOffSpecified { get { return !string.IsNullOrWhiteSpace(strLaserOff); } }
        
        [XmlIgnore]
        public bool strFocusModeSpecified { get { return !string.IsNullOrWhiteSpace(strFocusMode); } }

        [XmlIgnore]
        public bool strHyperspecOnSpecified { get { return !string.IsNullOrWhiteSpace(strHyperspecOn); } }

        [XmlIgnore]
        public bool strHyperspecOffSpecified { get { return !string.IsNullOrWhiteSpace(strHyperspecOff); } }


        [XmlIgnore]
        public double Position
        {
            get
            {
                double parsedValue;

                // Blank text and unparseable text both yield 0, so "12.5" gives 12.5 but "abc"
                // gives 0, the same as a real zero; parsing uses the current culture.
                return (string.IsNullOrWhiteSpace(strPosition) || !double.TryParse(strPosition, out parsedValue)) ?
                    0 : parsedValue;
            }
        }

        [XmlIgnore]
        public bool IsExempt
        {
            get
            {
                // A missing exempt element means not exempt; any other text is handed to the
                // shared ParseEnable of the actuator config file.
                return string.IsNullOrWhiteSpace(strExempt) ?
                    false : ConfigFile<ConfigFileActuators>.ParseEnable(strExempt);
            }
        }

        /// <summary>
        /// HasLaserOn only checks that text exists, so it can be true while LaserOnPosition returns
        /// 0 for text that fails to parse; the other Has properties behave the same way.
        /// </summary>
        [XmlIgnore]
        public bool HasLaserOn { get { return strLaserOnSpecified; } }

        [XmlIgnore]
        public double LaserOnPosition
        {
            get
            {
                double parsedValue;

                return (string.IsNullOrWhiteSpace(strLaserOn) || !double.TryParse(strLaserOn, out parsedValue)) ?
                    0 : parsedValue;
            }
        }

        [XmlIgnore]
		public bool HasLaserOff { get { return strLaserOffSpecified; } }

        [XmlIgnore]
		public double LaserOffPosition
        {
            get
            {
                double parsedValue;

                return (string.IsNullOrWhiteSpace(strLaserOff) || !double.TryParse(strLaserOff, out parsedValue)) ?
                    0 : parsedValue;
            }
        }


        [XmlIgnore]
        public bool HasFocusMode { get { return strFocusModeSpecified; } }

        [XmlIgnore]
        public double FocusModePosition
        {
            get
            {
                double parsedValue;

                return (string.IsNullOrWhiteSpace(strFocusMode) || !double.TryParse(strFocusMode, out parsedValue)) ?
                    0 : parsedValue;
            }
        }


        [XmlIgnore]
        public bool HasHyperspecOn { get { return strHyperspecOnSpecified; } }

		[XmlIgnore]
		public double HyperspecOnPosition
		{
			get
			{
                double parsedValue;

                // There is no blank check here, but the result matches the other accessors,
                // because TryParse fails on null or whitespace and so gives 0.
                return (double.TryParse(strHyperspecOn, out parsedValue)) ? parsedValue : 0;
			}
		}

		[XmlIgnore]
		public bool HasHyperspecOff { get { return strHyperspecOffSpecified; } }

		[XmlIgnore]
		public double HyperspecOffPosition
		{
			get
			{
				double parsedValue;

				return (double.TryParse(strHyperspecOff, out parsedValue)) ? parsedValue : 0;
			}
		}
	}
}
