/*
 * CoverOpen1 and CoverOpen2 share one Description text; only their values differ.
 */
using System.ComponentModel;

namespace Lorvovia.Config
{
    public enum DigitalInputFunction
    {
        [Description("None")]
        None,

        [Description("Cover Open")]
        CoverOpen1,

        [Description("Cover Open")]
        CoverOpen2
    }
}
