/*
 * Adds to the partial ControlPanelForceCurves class a private enum listing three deflection target
 * modes: disabled, absolute and relative.
 */
using System.Collections.Concurrent;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Lorvovia.Config;
using Lorvovia.Plot;
using Lorvovia.Metric;
using AnalysisStudio.AFM;
using AnalysisStudio.Force;

namespace AnalysisStudio.Force
{
    public partial class ControlPanelForceCurves : ControlPanel, IRealtimeComponent, IRegistryPersistence, IForceDistanceConsumer, IArrayController, IArrayControllerBase
    {
        private enum DeflectionTargetMode
        {
            DISABLED,
            ABSOLUTE,
            RELATIVE,
        }
    }
}
