/*
 * Lists analog input sources; None is an alias of Disabled, so both equal zero.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Lorvovia.Config
{
    [Serializable]
    public enum AnalogInputSource
    {
        [Description("Disabled")]
        Disabled,
        [Description("National Instruments DAQmx")]
        DAQmx,
        None = Disabled
    }
}
