/*
 * Lists how a digital relay is driven and which function it signals, and each member carries
 * Description text for display. Both enums use implicit values from zero, so Disabled and None are
 * the defaults.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Lorvovia.Config
{
    public enum DigitalRelayDrive
    {
        [Description("Disabled")]
        Disabled,
        [Description("National Instruments DAQmx")]
        DAQmx
    }

    public enum DigitalRelayFunction
    {
        [Description("None")]
        None,
        [Description("System Initialized")]
        SystemInitialized,
        [Description("Engaged")]
        Engaged,
        [Description("Laser On")]
        LaserOn,
        [Description("Sample Illumination")]
        SampleIllumination,
        [Description("Toggle 1")]
        Toggle1,
        [Description("Toggle 2")]
        Toggle2
    }
}
