/*
 * Part of a Windows Forms form that declares a nested record of index, wavenumber, power and
 * samples, plus a choice among three power measures.
 */
using System.Windows.Forms;
using Lorvovia.Ir6455Usb;
using Lorvovia.IIC;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityCollectIRBackground : Form, IRegistryPersistence
    {
        #region HSDataObject

        private class HSDataObject
        {
            public uint index;
            public double wavenumber;
            public double power;
            public double[] data;

            public override string ToString()
            {
                // Power prints times 100 as a percent, so 0.25 shows as "25 %", and a null data
                // array prints as <null>.
                return $"[ {index}, {wavenumber} cm-1, {power * 100d} %, {(data == null ? "<null>" : $"double[{data.Length}]")} ]";
            }
        }

        #endregion

        private enum PowerCalculation
        {
            PeakToPeak = 0,
            Peak = 1,
            RMS = 2
        };
    }
}
