#region

using System;
using System.IO;
using Garvodor.OpusToolkitNet.Datablocks;
using Garvodor.OpusToolkitNet.Files;

#endregion

namespace Garvodor.OpusToolkitNet.Analysis
{
    /// <summary>
    /// Performs basic mathematical functions to two given spectra files
    /// </summary>
    public class BasicCalculator
    {
        #region Enums

        /// <summary>
        /// OPUS Type of mathematical function
        /// </summary>
        public enum CalcType
        {
            Add,
            Divide,
            Multiply,
            Subtract
        }

        #endregion

        /// <summary>
        /// Files are unloaded after each calculation unless this is set to false.
        /// </summary>
        private bool _mBooUnloadFile = true;
        private ushort _mUinCloneCountFileOne;
        private ushort _mUinCloneCountFileTwo;
        private string _mStrDataBlockFileOne;
        private string _mStrDataBlockFileTwo;

        #region Properties

        /// <summary>
        /// Set if file shall be unload after caluclating - default insteadof OPUS = true
        /// </summary>
        public bool UnloadFile
        {
            set { _mBooUnloadFile = value; }
        }

        /// <summary>
        /// Optional: 0 for measured clone or alternatively a specific value, default = 0
        /// </summary>
        public ushort CloneCountFileOne
        {
            get { return _mUinCloneCountFileOne; }
            set { _mUinCloneCountFileOne = value; }
        }

        /// <summary>
        /// Optional: 0 for measured clone or alternatively a specific value, default = 0
        /// </summary>
        public ushort CloneCountFileTwo
        {
            set { _mUinCloneCountFileTwo = value; }
        }

        /// <summary>
        /// Optional: Datablock of firste file to perfrom mathematical function with
        /// </summary>
        public string DataBlockFileOne
        {
            set { _mStrDataBlockFileOne = value; }
        }

        /// <summary>
        /// Optional: Datablock of second file to perfrom mathematical function with
        /// </summary>
        public string DataBlockFileTwo
        {
            set { _mStrDataBlockFileTwo = value; }
        }

        #endregion

        /// <summary>
        /// Unlike AdvancedCalculator, both files are required here. An empty fileTwo fails the
        /// existence check below.
        /// </summary>
        private string Calc(string fileOne, string fileTwo, CalcType functionType, bool overwriteFileOne = false,
                            bool saveFile = false)
        {
            string strCommandline = string.Empty;

            if (fileOne.StartsWith("*") == false && File.Exists(fileOne) == false)
            {
                throw new FileNotFoundException(Globals.ERR22, fileOne);
            }
            // fileTwo must exist on disk or start with "*". null would throw before the check.
            if (fileTwo.StartsWith("*") == false && File.Exists(fileTwo) == false)
            {
                throw new FileNotFoundException(Globals.ERR22, fileTwo);
            }

            //Function                             Command-line     ResultFile

            //Calculator:  First spectrum + second spectrum     "+"in command-line   "Name1&Name2"
            //Calculator:  First spectrum / second spectrum     "/"in command-line   "Name1|Name2"
            //Calculator:  First spectrum * second spectrum     "*"in command-line   "Name1&Name2"
            //Calculator:  First spectrum - second spectrum     "-"in command-line   "Name1-Name2"

            //Calculate:   First spectrum = first spectrum + second spectrum  "+"in command-line
            //Calculate:   First spectrum = first spectrum / second spectrum  "/"in command-line
            //Calculate:   First spectrum = first spectrum * second spectrum  "*"in command-line
            //Calculate:   First spectrum = first spectrum - second spectrum  "-"in command-line

            var strResultFile = string.Empty;

            try
            {
                var strCalculateFunction = string.Empty;

                // A value outside the four members leaves the operator empty in the formula.
                switch (functionType)
                {
                    case CalcType.Add:
                        strCalculateFunction = "+";
                        break;
                    case CalcType.Divide:
                        strCalculateFunction = "/";
                        break;
                    case CalcType.Multiply:
                        strCalculateFunction = "*";
                        break;
                    case CalcType.Subtract:
                        strCalculateFunction = "-";
                        break;
                }

                // The command line is kept outside try so the catch block can attach it to the
                // exception.
                strCommandline = CreateCommandline(fileOne, fileTwo, strCalculateFunction, overwriteFileOne);

                var opus = new OPUSDde();
                string strResult = opus.SendDde(strCommandline);
                // strResult is passed by ref, so the parsing below uses whatever CheckResult
                // leaves in it.
                if (Functions.CheckResult(ref strResult) == false)
                {
                    throw new OpusException(strCommandline, strResult);
                }

                if (overwriteFileOne)
                {
                    // The updated clone count is the one the save and the unload in finally use.
                    _mUinCloneCountFileOne = Functions.ExtractCloneCount(strResult, 2);
                    strResultFile = fileOne;
                    if (saveFile)
                    {
                        var ss = new SaveSpectra();
                        ss.SaveOpusSpectraFile(fileOne, _mUinCloneCountFileOne, false);
                    }
                }
                else
                {
                    // The result file name is the text between the first two double quotes in the
                    // DDE reply.
                    strResultFile = strResult.Split(new[] {'"'})[1];
                }

                return strResultFile;
            }
            catch (Exception ex)
            {
                ex.Data.Add("fileOne", fileOne);
                ex.Data.Add("fileTwo", fileTwo);
                ex.Data.Add("functionType", functionType);
                ex.Data.Add("overwriteFileOne", overwriteFileOne);
                ex.Data.Add("saveFile", saveFile);
                ex.Data.Add("Analysis.BasicCalculator.Calc", strCommandline);
                throw;
            }
            finally
            {
                if (_mBooUnloadFile)
                {
                    var uf = new UnloadFiles();
                    uf.UnloadFile(fileOne, _mUinCloneCountFileOne);
                    uf.UnloadFile(fileTwo, _mUinCloneCountFileTwo);
                    // The result file is unloaded with the default clone count. It is empty if the
                    // call failed before it was set.
                    uf.UnloadFile(strResultFile);
                }
            }
        }

        private string CreateCommandline(string fileOne, string fileTwo, string functionString, bool overwriteFileOne)
        {
            var strCommandline = string.Empty;

            try
            {
                //in case of empty DB get AB
                var gd = new GetDataBlock();
                // Lookups run only for unset datablocks, and the found names stay in the fields
                // for later calls.
                if (String.IsNullOrEmpty(_mStrDataBlockFileOne))
                {
                    gd.CloneCount = _mUinCloneCountFileOne;
                    // The file stays loaded for the calculation. Calc's finally block unloads it.
                    gd.UnloadFile = false;
                    gd.GetDatablock(fileOne);
                    _mStrDataBlockFileOne = gd.DatablockName;
                }
                if (String.IsNullOrEmpty(_mStrDataBlockFileTwo))
                {
                    gd.CloneCount = _mUinCloneCountFileTwo;
                    gd.UnloadFile = false;
                    gd.GetDatablock(fileTwo);
                    _mStrDataBlockFileTwo = gd.DatablockName;
                }

                // formate the spectra filenames
                var strFileOneNumberRange = Functions.FormatFilename(fileOne, _mUinCloneCountFileOne,
                                                                     _mStrDataBlockFileOne);
                var strFileTwoNumberRange = Functions.FormatFilename(fileTwo, _mUinCloneCountFileTwo,
                                                                     _mStrDataBlockFileTwo);

                // compose the DDE command

                if (overwriteFileOne)
                {
                    // Produces COMMAND_LINE Calculate ([f1][f2], {FOR='[f1]+[f2]'}); where f1 and
                    // f2 are the formatted file strings and + is the chosen operator.
                    strCommandline =
                        string.Format("COMMAND_LINE Calculate ([{0}][{1}], {{FOR='[{2}]{3}[{4}]'}});",
                                      strFileOneNumberRange, strFileTwoNumberRange, strFileOneNumberRange,
                                      functionString, strFileTwoNumberRange);
                }
                else
                {
                    // Same layout, but Calculator makes a new spectrum instead of overwriting file
                    // one.
                    strCommandline =
                        string.Format("COMMAND_LINE Calculator ([{0}][{1}], {{FOR='[{2}]{3}[{4}]'}});",
                                      strFileOneNumberRange, strFileTwoNumberRange, strFileOneNumberRange,
                                      functionString, strFileTwoNumberRange);
                }

                return strCommandline;
            }
            catch (Exception ex)
            {
                ex.Data.Add("fileOne", fileOne);
                ex.Data.Add("fileTwo", fileTwo);
                ex.Data.Add("functionString", functionString);
                ex.Data.Add("overwriteFileOne", overwriteFileOne);
                ex.Data.Add("commandline", strCommandline);
                throw;
            }
        }

        /// <summary>
        /// Executes a basic mathematical function with the two given files
        /// </summary>
        /// <param name="fileOne">String - path to first file</param>
        /// <param name="fileTwo">String - path to second file</param>
        /// <param name="functionType">CalcType Enum</param>
        public string Calculator(string fileOne, string fileTwo, CalcType functionType)
        {
            // Makes a new spectrum. Neither input is changed or saved.
            return Calc(fileOne, fileTwo, functionType);
        }

        /// <summary>
        /// OPUS only 
        /// Executes a basic mathematical function with the two given files and overwrites the first file with the result of the operation
        /// The first file will be automaticly saved, if defined
        /// </summary>
        /// <param name="fileOne">String - path to first file</param>
        /// <param name="fileTwo">String - path to second file</param>
        /// <param name="functionType">CalcType Enum</param>
        /// <param name="saveFile">Bool - true if file shall save automaticly after operation</param>
        public string Calculate(string fileOne, string fileTwo, CalcType functionType, bool saveFile)
        {
            // Writes the result into file one and saves it only when saveFile is true.
            return Calc(fileOne, fileTwo, functionType, true, saveFile);
        }
    }
}
