using System.Collections.Concurrent;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Lorvovia.Config;
using Lorvovia.Experiment.RuntimeTypeDescriptors;
using Lorvovia.LicControl;
using Lorvovia.Real;
using Lorvovia.Plot;
using Lorvovia.Metric;
using Lorvovia.Utility;
using AnalysisStudio.AFM;
using AnalysisStudio.Force;
using AnalysisStudio.Utility;
using NativeMethods = Lorvovia.Utility.NativeMethods;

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
