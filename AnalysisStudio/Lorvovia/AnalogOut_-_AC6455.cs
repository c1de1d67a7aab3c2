/*
 * Describes an analog output as two XML strings, an enable flag and an output name that defaults
 * to dac6; Enabled parses the flag through ParseEnable, treats blank as off and writes back
 * lowercase true or false.
 */
using System;

using System.Xml.Serialization;
using Lorvovia.Metric;

namespace Lorvovia
{
    namespace Config
    {
        public class IR6455DACOut
        {
            [XmlElement("Enabled")]
            public string strEnabled = "false";
            [XmlElement("Output")]
            public string strOutput = "dac6";

            [XmlIgnore]
            public bool Enabled
            {
                get
                {
                    return (!string.IsNullOrWhiteSpace(this.strEnabled) && ConfigFile<ConfigFileIR6455>.ParseEnable(this.strEnabled));
                }
                set
                {
                    this.strEnabled = value.ToString().ToLower();
                }
            }
        }
    }
}
