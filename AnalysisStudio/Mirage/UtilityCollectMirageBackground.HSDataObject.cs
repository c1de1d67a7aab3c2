/*
 * A private container nested in the form that holds one spectrum sample with its index,
 * wavenumber, power and data array, plus a readable text form.
 */
using System.Windows.Forms;
using Lorvovia;
using Lorvovia.PlugIns;
using NationalInstruments.UI.WindowsForms;

namespace AnalysisStudio.Mirage
{
    public partial class UtilityCollectMirageBackground : Form, IRegistryPersistence
    {
        #region Helper data containers
        /// <summary>
        /// A helper container to gather spectrum data.
        /// </summary>
        private class HSDataObject
        {
            public uint index;
            public double wavenumber;
            /// <summary>
            /// ToString multiplies this by 100 to print a percent, so 0.25 shows as 25 %.
            /// </summary>
            public double power;
            public double[] data;

            public override string ToString()
            {
                // A null array prints as "<null>"; otherwise only its length shows, such as
                // "double[512]".
                return string.Format("[ {0}, {1} cm-1, {2} %, {3} ]", index, wavenumber, power * 100, data == null ? "<null>" : string.Format("double[{0}]", data.Length));
            }
        }
        #endregion
    }
}
