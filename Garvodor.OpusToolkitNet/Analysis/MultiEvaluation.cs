using System;
using System.IO;

namespace Garvodor.OpusToolkitNet.Analysis
{
    /// <summary>
	/// Performs a multi-evaluation analysis.
    /// </summary>
    public class MultiEvaluation
    {
        #region Fields

        /// <summary>
        /// Saves the file after the multi-evaluation is completed.
        /// </summary>
        private bool _mBooSaveResults = true;

        /// <summary>
        /// unload the file after the multi-evaluation is completed.
        /// </summary>
        private bool _mBooUnloadFile = true;

        /// <summary>
        /// The clone count.
        /// </summary>
        private ushort _mUinCloneCount;

        /// <summary>
        /// The datablock to use.
        /// </summary>
        private string _mStrDatablock;	

        #endregion

        #region Properties

        #region CloneCount

        /// <summary>
        /// The clone count.
        /// </summary>
        public ushort CloneCount
        {
            set { _mUinCloneCount = value; }
        }

        #endregion

        #region Datablock

        /// <summary>
        /// The datablock to use.
        /// </summary>
        public string Datablock
        {
            get { return _mStrDatablock; }
            set { _mStrDatablock = value; }
        }

        #endregion

        #region SaveResults

        /// <summary>
        /// Saves the results of the multi-evaluation file after the multi evaluation completes.
        /// </summary>
        public bool SaveResults
        {
            set { _mBooSaveResults = value; }
        }

        #endregion

        #region UnloadFile

        /// <summary>
        /// Determines whether or not to unload the spectra file after the multi evaluation completes.
        /// </summary>
        public bool UnloadFile
        {
            set { _mBooUnloadFile = value; }
        }

        #endregion
        
        #endregion

        #region Public Methods
        
        #region PerformMultiEvaluation1


        /// <summary>
        /// Performs a multi-evaluation of a spectra file with a method file and returns the results.
        /// </summary>
        /// <param name="spectraFile">The full path of the spectra file to evaluate.</param>
        /// <param name="mevFile">The full path of the multi-evaluation method file.</param>
        /// <param name="calcValue1">The first calculation value.</param>
        /// <param name="calcValue2">The second calculation value.</param>
        /// <param name="calcValue3">The third calculation value.</param>
        /// <param name="calcValue4">The fourth calculation value.</param>
        /// <param name="calcValue5">The fifth calculation value.</param>
        /// <returns>The list of evaluation results.</returns>	
        public System.Collections.Generic.List<string> PerformMultiEvaluation1(string spectraFile, string mevFile, double? calcValue1, double? calcValue2, double? calcValue3, double? calcValue4, double? calcValue5)
        {
            // Starts empty so the catch block can record it even when the failure comes before the
            // command is built.
            string strCmd = string.Empty;

            //make sure the file exists
            if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
            {
                throw new FileNotFoundException(Globals.ERR22, spectraFile);
            }
            // The method file must exist on disk. PerformMultiEvaluation2 takes a method name and
            // skips this check.
            if (!File.Exists(mevFile))
            {
                throw new FileNotFoundException(Globals.ERR22, mevFile);
            }

            try
            {
                //get the complete datablock
                if (string.IsNullOrEmpty(_mStrDatablock))
                {
                    // UnloadFile is false so the lookup leaves the file loaded for the command.
                    // The name found is cached on the instance and reused by later calls.
                    Datablocks.GetDataBlock findDb = new Datablocks.GetDataBlock();
                    findDb.CloneCount = _mUinCloneCount;
                    findDb.UnloadFile = false;
                    findDb.GetDatablock(spectraFile);
                    _mStrDatablock = findDb.DatablockName;
                }

                //build the complete filename syntax
                string strFullFileName = Functions.FormatFilename(spectraFile, _mUinCloneCount, _mStrDatablock);

                //evaluate the file
                strCmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, "MultiEvaluation ([{0}], {{ LB7='{1}', MP1={2}, MP2={3}, MP3={4}, MP4={5}, MP5={6} }});", strFullFileName, mevFile, calcValue1, calcValue2, calcValue3, calcValue4, calcValue5);
                // The command is formatted with the invariant culture, so numbers use '.' and
                // cannot mix with the commas between parameters. A null value formats as empty,
                // giving for example "MP1=1.5, MP2=, MP3=". mevFile goes into LB7 as the full
                // path.
                OPUSDde iDde = new OPUSDde();
                string strResult = iDde.SendDde(strCmd);

                //check the results
                if (!Functions.CheckResult(ref strResult))
                {
                    throw new OpusException(strCmd, strResult);
                }

                //parse the results by comma
                string strSingle = Functions.ExtractResult(strResult, 3);

                // Split always returns at least one element, so an empty extract gives a list with
                // one empty entry. Entries are not trimmed.
                string[] strResultList = strSingle.Split(',');

                System.Collections.Generic.List<string> retVal = new System.Collections.Generic.List<string>();
                retVal.AddRange(strResultList);

                //return the list of results
                return retVal;
            }
            catch (Exception exc)
            {
                // Nullable values are stored as given, so a null parameter shows as a null entry.
                // Data.Add throws if a key is already present.
                exc.Data.Add("spectraFile", spectraFile);
                exc.Data.Add("mevFile", mevFile);
                exc.Data.Add("calcValue1", calcValue1);
                exc.Data.Add("calcValue2", calcValue2);
                exc.Data.Add("calcValue3", calcValue3);
                exc.Data.Add("calcValue4", calcValue4);
                exc.Data.Add("calcValue5", calcValue5);
                exc.Data.Add("Analysis.MultiEvaluation.PerformMultiEvaluation",strCmd);
                throw;
            }
            finally
            {
                //save the file after the calculation
                if (_mBooSaveResults)
                {
                    // Save and unload sit in finally, so they run even when the command failed,
                    // unless their flags are false. Save always runs before unload.
                    Files.SaveSpectra saveFile = new Files.SaveSpectra();
                    saveFile.SaveOpusSpectraFile(spectraFile, _mUinCloneCount, false);
                }

                //unload the file 
                if (_mBooUnloadFile)
                {
                    Files.UnloadFiles unFile = new Files.UnloadFiles();
                    unFile.UnloadFile(spectraFile, _mUinCloneCount);
                }
            }
        }

        #endregion
			
        #region PerformMultiEvaluation2

        /// <summary>
        /// Performs a multi-evaluation test of a spectra file with a named method.
        /// </summary>
        /// <param name="spectraFile">The full path of the spectra file to evaluate.</param>
        /// <param name="mevFileName">The name of the multi-evaluation method.</param>
        /// <param name="calcValue1">The first calculation value.</param>
        /// <param name="calcValue2">The second calculation value.</param>
        /// <param name="calcValue3">The third calculation value.</param>
        /// <param name="calcValue4">The fourth calculation value.</param>
        /// <param name="calcValue5">The fifth calculation value.</param>
        public void PerformMultiEvaluation2(string spectraFile, string mevFileName, double? calcValue1, double? calcValue2, double? calcValue3, double? calcValue4, double? calcValue5)
        {		
            //build the string to be sent to the instrument via DDE
            string strCmd = string.Empty;

            //make sure the file exists
            if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
            {
                throw new FileNotFoundException(Globals.ERR22, spectraFile);
            }
            // Only null or empty is rejected here; the name is not looked up on disk.
            if (string.IsNullOrEmpty(mevFileName))
            {
                throw new ArgumentNullException("mevFileName", Globals.ERR5);
            }

            try
            {
                //get the complete datablock
                if (string.IsNullOrEmpty(_mStrDatablock))
                {
                    // UnloadFile is false so the lookup leaves the file loaded for the command.
                    // The name found is cached on the instance and reused by later calls.
                    Datablocks.GetDataBlock findDb = new Datablocks.GetDataBlock();
                    findDb.CloneCount = _mUinCloneCount;
                    findDb.UnloadFile = false;
                    findDb.GetDatablock(spectraFile);
                    _mStrDatablock = findDb.DatablockName;
                }

                //build the complete filename syntax
                string strFullFileName = Functions.FormatFilename(spectraFile, _mUinCloneCount, _mStrDatablock);

                //evaluate the file
                strCmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, "METest ([{0}], {{ MEN='{1}', MP1={2}, MP2={3}, MP3={4}, MP4={5}, MP5={6} }});", strFullFileName, mevFileName, calcValue1, calcValue2, calcValue3, calcValue4, calcValue5);
                // Uses METest with the method name in MEN. The reply is only checked, and no
                // result values are returned to the caller.
                OPUSDde iDde = new OPUSDde();
                string strResult = iDde.SendDde(strCmd);
			
                //check the results
                if (!Functions.CheckResult(ref strResult))
                {
                    throw new OpusException(strCmd, strResult);
                }
            }
            catch (Exception exc)
            {
                // The context key ends in "PerformMultiEvaluation2", so the two methods can be
                // told apart in the exception data.
                exc.Data.Add("spectraFile", spectraFile);
                exc.Data.Add("mevFileName", mevFileName);
                exc.Data.Add("calcValue1", calcValue1);
                exc.Data.Add("calcValue2", calcValue2);
                exc.Data.Add("calcValue3", calcValue3);
                exc.Data.Add("calcValue4", calcValue4);
                exc.Data.Add("calcValue5", calcValue5);
                exc.Data.Add("Analysis.MultiEvaluation.PerformMultiEvaluation2",strCmd);
                throw;
            }
            finally
            {
                //save the file after the calculation
                if (_mBooSaveResults)
                {
                    // As in PerformMultiEvaluation1, this saves and unloads even after a failed
                    // command, and save always runs before unload.
                    Files.SaveSpectra saveFile = new Files.SaveSpectra();
                    saveFile.SaveOpusSpectraFile(spectraFile, _mUinCloneCount, false);
                }

                //unload the file 
                if (_mBooUnloadFile)
                {
                    Files.UnloadFiles unFile = new Files.UnloadFiles();
                    unFile.UnloadFile(spectraFile, _mUinCloneCount);
                }
            }
        }

        #endregion
	
        #endregion
    }
}
