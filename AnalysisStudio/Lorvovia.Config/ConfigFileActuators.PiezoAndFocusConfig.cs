/*
 * Defines small settings holders for a sum-check threshold, a piezo zero voltage and an optical
 * focus axis. The focus axis extends AxisConfig with a coordinated move delay kept as a TimeSpan.
 * XML sees that delay only as a duration string, and empty or unparsable text falls back to 0.3
 * seconds.
 */
using System;
using Lorvovia.Stage;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Lorvovia.Config
{
    public class SumCheckConfig
    {
		public bool Enabled = true;
		public double Minimum = 0.5;
	}

	public class PiezoConfig
	{
		public double ZeroVoltage = 2.4;
	}

    public class OpticalFocusConfig : AxisConfig
    {
        /// <summary>
        /// The setter maps null or empty text to 300 ms, and text XmlConvert rejects, such as
        /// "abc", also to 300 ms, while "PT0.5S" gives 0.5 s.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [XmlElement(DataType = "duration", ElementName = "CoordinatedMoveDelay")]
        public string CoordinatedMoveDelayString
        {
            get
            {
                try
                {
                    return XmlConvert.ToString(this.CoordinatedMoveDelay);
                }
                catch
                {
                    return XmlConvert.ToString(TimeSpan.FromSeconds(0.300));
                }
            }

            set
            {
                try
                {
                    this.CoordinatedMoveDelay = string.IsNullOrEmpty(value)
                        ? TimeSpan.FromSeconds(0.300)
                        : XmlConvert.ToTimeSpan(value);
                }
                catch
                {
                    this.CoordinatedMoveDelay = TimeSpan.FromSeconds(0.300);
                }
            }
        }
        /// <summary>
        /// Ignored by XML so the delay is written only once, through CoordinatedMoveDelayString.
        /// </summary>
        [XmlIgnore]
        public TimeSpan CoordinatedMoveDelay = TimeSpan.FromSeconds(0.300);
    }
}
