using System.Runtime.CompilerServices;

namespace Garvodor.OpusToolkitNet.Analysis
{
    // <summary>
    // This analysis module of the OPUS Toolkit .NET provides the OPUS integration, 
    // signal-to-noise, and multi-evaluation functions.
    // </summary>
    // <remarks>
    // The integration module allows for setting 6 basepoints and calculation of the area or the height of peaks.
    // The signal-to-noise module will run a signal-to-noise calculation.
    // The multi-evaluation module will run a multi-evaluation calculation and return the results.
    // </remarks>
    [CompilerGenerated()]
    class NamespaceDoc
    {
    }
}
