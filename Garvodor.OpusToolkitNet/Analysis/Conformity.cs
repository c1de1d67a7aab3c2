/*
 * Runs an OPUS conformity test on a spectrum through DDE and reads the last result row back into a
 * structure. ConformityTest sends a ConfoTest command built from the spectrum's formatted name,
 * the method path and the method file, then can save the spectrum. ReadConformityResults checks
 * that a conformity block exists, reads one report row and parses its first nine cells by
 * position. Both methods share the clone count and datablock name fields, fill the datablock name
 * from GetDataBlock when it is empty, and keep that name for later calls. Each unloads the
 * spectrum in a finally block unless UnloadFile is set false.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Garvodor.OpusToolkitNet.Datablocks;
using Garvodor.OpusToolkitNet.Files;
using Garvodor.OpusToolkitNet.Reports;

#endregion

namespace Garvodor.OpusToolkitNet.Analysis
{
    public class Conformity
    {
        #region Structs

        /// <summary>
        /// Conformity Structure to hold conformity test results
        /// </summary>
        public struct ConformityResultsStructure
        {
            /// <summary>
            /// Filled from cell 0 with bool.TryParse, so only text such as True or false is read; a
            /// cell holding 1 stores false.
            /// </summary>
            public bool TestResult;
            public int Code;
            public double MaxCi;
            public double Frequency;
            public double StdDeviation;
            public double Sum1;
            public double Sum2;
            public int Datapoints;
            /// <summary>
            /// Cells 0 to 8 of the result row map to these fields in declaration order.
            /// </summary>
            public double MeanCi;
        }

        #endregion

        /// <summary>
        /// Defaults to true, so ConformityTest saves the spectrum after a successful test unless
        /// SaveResults is set false.
        /// </summary>
        private bool _mBooSaveResults = true;
        /// <summary>
        /// Defaults to true; when false, the spectrum stays loaded in OPUS after either method
        /// returns or throws.
        /// </summary>
        private bool _mBooUnloadFile = true;
        private ushort _mUinCloneCount;
        /// <summary>
        /// Null until set or looked up. ConformityTest stores the looked-up name here, and
        /// ReadConformityResults appends /CONF to it; both changes persist into later calls and the
        /// Datablock getter.
        /// </summary>
        private string _mStrDatablock;
        /// <summary>
        /// Only fields whose cell is present in the row are overwritten, so values from an earlier
        /// read remain when a later row is shorter or no row comes back.
        /// </summary>
        private ConformityResultsStructure _mConformityResults;

        /// <summary>
        /// Executes real-time conformity check
        /// </summary>
        /// <param name="spectraFile">Spectra file on which the measured spectra is stored (*.0)</param>
        /// <param name="methodFile">Only file name - file extension .CON</param>
        /// <param name="methodPath">Path of File</param>
        public void ConformityTest(string spectraFile, string methodFile, string methodPath)
        {
            // parameter validation
            if (spectraFile.StartsWith("*") == false && File.Exists(spectraFile) == false)
            {
                // A name starting with * skips the disk check and is passed to OPUS as given.
                throw new FileNotFoundException(Globals.ERR22, spectraFile);
            }
            // Existence is checked on the joined path, but the command below passes the path and
            // the file name as two separate values.
            var strMethodFull = Path.Combine(methodPath, methodFile);
            if (File.Exists(strMethodFull) == false)
            {
                throw new FileNotFoundException(Globals.ERR22, strMethodFull);
            }

            var strCommandline = string.Empty;
            try
            {
                //in case of empty DB get CON
                if (String.IsNullOrEmpty(_mStrDatablock))
                {
                    // UnloadFile is false so the spectrum stays loaded for the command sent next.
                    var gd = new GetDataBlock {CloneCount = _mUinCloneCount, UnloadFile = false};
                    gd.GetDatablock(spectraFile);
                    _mStrDatablock = gd.DatablockName;
                }

                // formate the spectra filename
                var strFilenameNumberRange = Functions.FormatFilename(spectraFile, _mUinCloneCount, _mStrDatablock);

                // compose the DDE command
                //behold: ConfoTest is a misleading abbreviation for Conformity Test
                strCommandline = string.Format("COMMAND_LINE ConfoTest ([{0}], {{QCF='{1}', QCG='{2}'}});",
                                               strFilenameNumberRange, methodPath, methodFile);

                //send command
                var opus = new OPUSDde();
                string strResult = opus.SendDde(strCommandline);
                if (Functions.CheckResult(ref strResult) == false)
                {
                    throw new OpusException(strCommandline, strResult);
                }

                if (_mBooSaveResults)
                {
                    var ss = new SaveSpectra();
                    ss.SaveOpusSpectraFile(spectraFile, _mUinCloneCount, false);
                }
            }
            catch (Exception ex)
            {
                ex.Data.Add("spectraFile", spectraFile);
                ex.Data.Add("methodFile", methodFile);
                ex.Data.Add("methodPath", methodPath);


                // A bare throw rethrows the same exception with its stack trace, now carrying the
                // three arguments in Data.
                throw;
            }
            finally
            {
                // Runs on success and on failure, so a failed test still unloads the file unless
                // unloading was turned off.
                if (_mBooUnloadFile)
                {
                    var uf = new UnloadFiles();
                    uf.UnloadFile(spectraFile, _mUinCloneCount);
                }
            }
        }

        public void ReadConformityResults(string spectraFile, uint reportNum) //reportNum = 0 --> set to calc report count
        {
            if (spectraFile.StartsWith("*") == false && File.Exists(spectraFile) == false)
            {
                throw new FileNotFoundException(Globals.ERR22, spectraFile);
            }

            try
            {
                //in case of _mStrDatablock is empty get AB+
                if (string.IsNullOrEmpty(_mStrDatablock))
                {
                    var gd = new GetDataBlock {CloneCount = _mUinCloneCount, UnloadFile = false};
                    gd.GetDatablock(spectraFile);
                    _mStrDatablock = gd.DatablockName;
                }

                //check if datablock is conformity 
                if (_mStrDatablock.EndsWith("/CONF") == false)
                {
                    // Example: a looked-up name X becomes X/CONF, while X/CONF is left as it is;
                    // the field keeps the suffix afterwards.
                    _mStrDatablock += "/CONF";
                }

                var dbc = new CheckDataBlocks {CloneCount = _mUinCloneCount, UnloadFile = false};
                dbc.CheckBlock(spectraFile, _mStrDatablock);
                // Any status other than 0 stops the read with ERR20 before the report size is
                // queried.
                if (dbc.DatablockStatus != 0)
                {
                    throw new OpusException(Globals.ERR20, _mStrDatablock);
                }

                //get size of opus conformity datablock
                var rr = new ReportSize {CloneCount = _mUinCloneCount, UnloadFile = false, SkipDatablock = false};
                // The reported count of reports bounds reportNum; a larger value is rejected with
                // ERR31.
                rr.GetReportSize(spectraFile, _mStrDatablock);
                ReportSize.ReportSizeStructure rrs = rr.ReportSizeValues;

                if (reportNum > rrs.Reports && reportNum > rrs.Reports)
                {
                    throw new OpusException(Globals.ERR31);
                }
                // A positive reportNum replaces the count in the size structure; 0 leaves the
                // count as read.
                if (reportNum > 0)
                {
                    rrs.Reports = reportNum;
                }

                //CONF_LAST_RESULT
                string datablock = _mStrDatablock + "/CONF";
                if (_mStrDatablock.Contains("/"))
                {
                    //full qualified datablock path provided
                    datablock = _mStrDatablock;
                }

                var rro = new Reports.ReadReport{CloneCount = _mUinCloneCount, SkipDatablock = false, UnloadFile = false};
                var result = rro.ReadReportRows(spectraFile, datablock, reportNum, 0, 1, 1, false);
                // An empty result returns without touching the stored results, leaving those of
                // any earlier read.
                if (result.Count == 0)
                {
                    return;
                }

                // The cast expects the first row as a List<string>; any other type throws
                // InvalidCastException, which the catch tags and rethrows.
                var results = (List<string>) result[0];
                bool booTest;
                if (results.Count >= 1)
                {
                    // TryParse writes false on failure, so an unreadable cell stores false rather
                    // than keeping an earlier value.
                    bool.TryParse(results[0], out booTest); //0
                    _mConformityResults.TestResult = booTest;
                }
                int nCode;
                if (results.Count >= 2)
                {
                    // NumberStyles.Any with the invariant culture makes a period the decimal point
                    // whatever the machine's culture; a failed parse stores 0.
                    int.TryParse(results[1], NumberStyles.Any, CultureInfo.InvariantCulture, out nCode); //1
                    _mConformityResults.Code = nCode;
                }
                double dMaxCi;
                if (results.Count >= 3)
                {
                    double.TryParse(results[2], NumberStyles.Any, CultureInfo.InvariantCulture, out dMaxCi);
                    _mConformityResults.MaxCi = dMaxCi;
                }
                double dFrequency;
                if (results.Count >= 4)
                {
                    double.TryParse(results[3], NumberStyles.Any, CultureInfo.InvariantCulture, out dFrequency);
                    _mConformityResults.Frequency = dFrequency;
                }
                double dStdDeviation;
                if (results.Count >= 5)
                {
                    double.TryParse(results[4], NumberStyles.Any, CultureInfo.InvariantCulture, out dStdDeviation);
                    _mConformityResults.StdDeviation = dStdDeviation;
                }
                double dSum1;
                if (results.Count >= 6)
                {
                    double.TryParse(results[5], NumberStyles.Any, CultureInfo.InvariantCulture, out dSum1);
                    _mConformityResults.Sum1 = dSum1;
                }
                double dSum2;
                if (results.Count >= 7)
                {
                    double.TryParse(results[6], NumberStyles.Any, CultureInfo.InvariantCulture, out dSum2);
                    _mConformityResults.Sum2 = dSum2;
                }
                int nDataPoints;
                if (results.Count >= 8)
                {
                    // Cell 7 is the only other integer cell; like the rest, a parse failure stores
                    // 0.
                    int.TryParse(results[7], NumberStyles.Any, CultureInfo.InvariantCulture, out nDataPoints);
                    _mConformityResults.Datapoints = nDataPoints;
                }
                double dMeanCi;
                if (results.Count >= 9)
                {
                    double.TryParse(results[8], NumberStyles.Any, CultureInfo.InvariantCulture, out dMeanCi);
                    _mConformityResults.MeanCi = dMeanCi;
                }
            }
            catch (Exception ex)
            {
                ex.Data.Add("spectraFile", spectraFile);
                ex.Data.Add("reportNum", reportNum);
                throw;
            }
            finally
            {
                // Unloading here follows the same rule as in ConformityTest, on both the normal
                // and the exception path.
                if (_mBooUnloadFile)
                {
                    var uf = new UnloadFiles();
                    uf.UnloadFile(spectraFile, _mUinCloneCount);
                }
            }
        }

        #region Properties

        /// <summary>
        /// Write-only; used for every lookup, read, save and unload in both methods.
        /// </summary>
        public ushort CloneCount
        {
            set { _mUinCloneCount = value; }
        }

        /// <summary>
        /// Read back after a call to see the name actually used, including any /CONF suffix added.
        /// </summary>
        public string Datablock
        {
            get { return _mStrDatablock; }
            set { _mStrDatablock = value; }
        }

        public bool SaveResults
        {
            set { _mBooSaveResults = value; }
        }

        public bool UnloadFile
        {
            set { _mBooUnloadFile = value; }
        }

        /// <summary>
        /// The struct is a value type, so callers get a copy and cannot change the stored results
        /// through it.
        /// </summary>
        public ConformityResultsStructure ConformityResults
        {
            get { return _mConformityResults; }
        }

        #endregion
    }
}
