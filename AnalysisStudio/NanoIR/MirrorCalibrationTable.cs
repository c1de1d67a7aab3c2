using Lorvovia.IRLaserCtrl;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// The mirror-calibration table's columns under the names the steering-mirror calibration uses:
    /// the M13 (X) and M14 (Y) columns, one for the tip and one for the power meter.
    /// </summary>
    public static class MirrorCalibrationTable
    {
        /// <summary>
        /// Members reuse the TableColumn values, so a cast between the two enums selects the same
        /// column.
        /// </summary>
        public enum CalibrationTableColumn
        {
            Wavenumber = ConfigFileMirrorCalibration.TableColumn.WAVENUMBER,
            /// <summary>
            /// Coarse names the tip column and Fine names the meter column.
            /// </summary>
            XCoarse = ConfigFileMirrorCalibration.TableColumn.M13TIP,
            XFine = ConfigFileMirrorCalibration.TableColumn.M13METER,
            YCoarse = ConfigFileMirrorCalibration.TableColumn.M14TIP,
            YFine = ConfigFileMirrorCalibration.TableColumn.M14METER
        }
    }
}
