/*
 * Declares the AFM operating modes and whether an environmental chamber is installed; both enums
 * use default numbering, so the first member of each is 0.
 */
using System.Windows.Forms;
using Lorvovia.Data;
using Lorvovia.Metric;
using API.Mountains.Version1;
using AnalysisStudio.Actuators;

namespace AnalysisStudio.AFM
{
    public enum AFMMode
    {
        Contact,
        Tapping,
        TapAFMIR,
        ForceMod,
        SurfaceSenseAFMIR,
        AuxMod,
        LCR,
        CAFM,
        FFC
    }

    public enum EnvironChamber
    {
        None,
        Installed
    };
}
