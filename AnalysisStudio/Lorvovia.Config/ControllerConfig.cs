using System.ComponentModel;
using System.Xml.Serialization;

namespace Lorvovia.Config
{
    /// <summary>
    /// Instruments can have different controllers
    /// </summary>
    public enum ControllerConfig
    {
        [Description("TA-6711 nanoAnalysis Controller")]
        TA6711,
        [Description("IR-6455 NanoIR2 Controller")]
        IR6455,
        /// <summary>
        /// Compact has no Description attribute, unlike the two controllers above.
        /// </summary>
        Compact
    }
}
