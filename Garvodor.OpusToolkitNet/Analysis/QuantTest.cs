using System;
using System.Collections.Generic;
using System.Globalization;
using Garvodor.OpusToolkitNet.Reports;
using System.IO;
using Garvodor.OpusToolkitNet.Datablocks;
using Garvodor.OpusToolkitNet.Info;
using Garvodor.OpusToolkitNet.Files;

namespace Garvodor.OpusToolkitNet.Analysis
{
    /// <summary>
    /// Sends quant commands to OPUS over DDE and parses the quant report. CloneCount, Datablock,
    /// SaveResults and UnloadFile are instance state that every method here reads.
    /// </summary>
    public class QuantTest
    {
        #region Global Variables

        /// <summary>OPUS clone count</summary>
        ushort _mUinCloneCount;

        /// <summary>OPUS datablock name</summary>
        string _mStrDatablock;

        bool _mBooSaveResults = true;
        bool _mBooUnloadFile = true;
        QuantResultsStructure _mQuantResults;

        #endregion

        #region Properties

        /// <summary>OPUS clone count</summary>
        public ushort CloneCount
        {
            set { _mUinCloneCount = value; }
        }

        /// <summary>OPUS datablock name</summary>
        public string Datablock
        {
            get { return _mStrDatablock; }
            set { _mStrDatablock = value; }
        }

        /// <summary>True, save results file when quant test is finished</summary>
        public bool SaveResults
        {
            set { _mBooSaveResults = value; }
        }

        /// <summary>True, unload files after quant test</summary>
        public bool UnloadFile
        {
            set { _mBooUnloadFile = value; }
        }

        /// <summary>Structure, contains the quant results</summary>
        public QuantResultsStructure QuantResults
        {
            get { return _mQuantResults; }
        }

        /// <summary>Structure, contains the quant results</summary>
        public struct QuantResultsStructure 
        {
            public string Component;
            public double Limit;
            public double MahalanobisDistance;
            public bool Outlier;
            public double PredictionValue;
            public string Units;
            public double Sigma;
            public double IntegrationResult;
            public double ComponentValueDensity;
            public int QuantVersion;
        }

        #endregion

        #region Functions

        /// <summary>
        /// Measure Quant sample, receives quant file and spectra file, and sends the
        /// quant OPUS command.  This function also will save the OPUS spectra file
        /// and unload it if specified by the user.
        /// </summary>
        /// <param name="spectraFile">String containing full path to OPUS spectra file</param>
        /// <param name="quantFile">String containing full path to OPUS quant file</param>
        public void MeasureQuant(string spectraFile, string quantFile)
        {
			// Declared outside the try so the catch can attach the command. It stays empty when
			// the failure comes before the command is built.
			string statusString = string.Empty; 
			// A name starting with "*" skips the disk check and goes to OPUS as given. Both checks
			// throw before the try, so a missing file is neither saved nor unloaded.
			if(!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
			{

				throw new FileNotFoundException(Globals.ERR22, spectraFile);
			}
			
			//quant file exists?
            if (!File.Exists(quantFile))
            {
                throw new FileNotFoundException(Globals.ERR22, quantFile);
            }

            // The finally below saves and unloads the spectra file whether or not the command
            // succeeded, including after a failed package check.
            try
            {
                //get the path and filename of the quant file
                FileInfo quantFileInfo = new FileInfo(quantFile);
                string quantFilename = quantFileInfo.Name;
                string quantDirectory = quantFileInfo.DirectoryName;
                string quantExtension = quantFileInfo.Extension;

                //if quant version 2 does the user have the quant package?
                if (quantExtension.ToUpper() == ".Q2")
                {
                    Package checkPackage = new Package();
                    checkPackage.CheckPackage("QUANT");
                    if (!(checkPackage.HasPackage))
                    {
                        throw new OpusException(Globals.ERR29);
                    }
                }

                //check to see if datablock is set
                if (string.IsNullOrEmpty(_mStrDatablock))
                {
                    //get data block and Cbi data flag, set getDataBlock class properties
                    GetDataBlock getDataBlockClass = new GetDataBlock();
                    getDataBlockClass.CloneCount = _mUinCloneCount;
                    // Keeps the file loaded so the quant command can work on it; the finally block
                    // decides about unloading.
                    getDataBlockClass.UnloadFile = false;
                    getDataBlockClass.GetDatablock(spectraFile);
                    _mStrDatablock = getDataBlockClass.DatablockName;
                }

                //format the spectra file string
                string formatedSpectraFile = Functions.FormatFilename(spectraFile, _mUinCloneCount, _mStrDatablock);

                //create command string
                if (quantExtension.ToUpper() == ".Q1")
                {
                    statusString = string.Format("Quant1 ([{0}], {{QP1='{1}', QF1='{2}'}});", formatedSpectraFile, quantDirectory,
                                          quantFilename);
                }
                else
                {
                    statusString = string.Format("Quant2 ([{0}], {{QP2='{1}', QF2='{2}'}});", formatedSpectraFile, quantDirectory,
                                          quantFilename);
                }
                OPUSDde opusDde = new OPUSDde();
                string oStatus = opusDde.SendDde(statusString);
                // CheckResult takes the reply by ref, so the text put into the exception is the
                // reply as CheckResult left it.
                if (!(Functions.CheckResult(ref oStatus)))
                {
                    throw new OpusException(statusString, oStatus);
                }
            }
            catch (Exception ex)
            {
                // The inputs and the command are attached to the exception, and the bare throw
                // keeps the original stack trace.
                ex.Data.Add("spectraFile", spectraFile);
                ex.Data.Add("quantFile", quantFile);
                ex.Data.Add("Analysis.QuantTest.MeasureQuant", statusString);
                throw;
            }
            finally
            {
                //save file?
                if (_mBooSaveResults)
                {
                	SaveSpectra saveSpectra = new SaveSpectra();
                	saveSpectra.SaveOpusSpectraFile(spectraFile, _mUinCloneCount, false);
                }
                //unload file?
                if (_mBooUnloadFile)
                {
                	UnloadFiles unloadFiles = new UnloadFiles();
                	unloadFiles.UnloadFile(spectraFile, _mUinCloneCount);
                }
            }
        }

        /// <summary>
        /// Function that will read the OPUS quant report.  Function will read:
        /// quant or ano version, component, prediction value, sigma/units,
        /// units/mahalanobis distance, integration result/limit, and outlier
        /// or version 2 component value density.
        /// </summary>
        /// <param name="spectraFile">String containing full path to OPUS spectra file</param>
        /// <param name="reportNum">unsigned integer containing the report number, default is 0</param>
        /// <param name="checkResidual">bool, true to check quant 2 residual for outlier, default is false</param>
        public void ReadQuantResults(string spectraFile, uint reportNum, bool checkResidual)
        {
            //spectra file exists?
            if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
            {
                throw new FileNotFoundException(Globals.ERR22, spectraFile);
            }
            // The field is restored in the finally, so the "/QUANT" suffix and any detected block
            // do not outlive this call, unlike in MeasureQuant.
            string baseDatablock = _mStrDatablock;
            try
            {
                //check to see if datablock is set
                if (string.IsNullOrEmpty(_mStrDatablock))
                {
                    //get data block and Cbi data flag, set getDataBlock class properties
                    GetDataBlock getDataBlockClass = new GetDataBlock();
                    getDataBlockClass.CloneCount = _mUinCloneCount;
                    getDataBlockClass.UnloadFile = false;
                    getDataBlockClass.GetDatablock(spectraFile);
                    _mStrDatablock = getDataBlockClass.DatablockName;
                }
                //ensure that datablock has quant
                if (!_mStrDatablock.EndsWith("/QUANT"))
                {
                    _mStrDatablock += "/QUANT";
                }

                //check to see if the datablock exists
                CheckDataBlocks checkDataBlocksClass = new CheckDataBlocks();
                checkDataBlocksClass.CloneCount = _mUinCloneCount;
                checkDataBlocksClass.UnloadFile = false;
                checkDataBlocksClass.CheckBlock(spectraFile, _mStrDatablock);
                // Any nonzero status throws; the finally still saves and unloads.
                if (checkDataBlocksClass.DatablockStatus != 0)
                {
                    throw new OpusException(_mStrDatablock, Globals.ERR20);
                }

                //Get the csize result of the current report
                ReportSize reportSizeClass = new ReportSize();
                reportSizeClass.CloneCount = _mUinCloneCount;
                reportSizeClass.UnloadFile = false;
                reportSizeClass.SkipDatablock = false;
                reportSizeClass.GetReportSize(spectraFile, _mStrDatablock);
                ReportSize.ReportSizeStructure reportSizeResults = reportSizeClass.ReportSizeValues;

                //user specified a report number?
                if (reportNum > reportSizeResults.Reports) //throw exception
                {
                    throw new OpusException(Globals.ERR31);
                }
                if (reportNum > 0)
                {
                    reportSizeResults.Reports = reportNum;
                }

                //create read report class
                ReadReport readReportClass = new ReadReport();
                readReportClass.CloneCount = _mUinCloneCount;
                readReportClass.SkipDatablock = false;
                readReportClass.UnloadFile = false;

                //get the quant version
                string quantVersion = readReportClass.ReadReportBlockItem(spectraFile, _mStrDatablock, reportSizeResults.Reports,
                                                             0, 1, 2, true);

                // Set before the rows are parsed because columns 3 to 5 mean different things per
                // version. Only ".Q2" in the item, in any case, gives version 2.
                _mQuantResults.QuantVersion = 1;
                if (quantVersion.ToUpper().Contains(".Q2"))
                {
                    _mQuantResults.QuantVersion = 2;
                }

                const int matrixrow = 1;

                //read the rows of the report
                List<string> resultList = (List<string>) readReportClass.ReadReportRows(spectraFile, _mStrDatablock, reportSizeResults.Reports, 0, 1,
                                                           matrixrow, false)[0];

                //parse the rows
                if (resultList.Count >= 1) //component
                {
                    _mQuantResults.Component = resultList[0];
                }
                if (resultList.Count >= 2) //prediction value
                {
                    double temp;
                    // An unparsable value gives 0. InvariantCulture reads "1,234.5" as 1234.5 on
                    // any machine locale.
                    double.TryParse(resultList[1], NumberStyles.Any, CultureInfo.InvariantCulture, out temp);
                    _mQuantResults.PredictionValue = temp;
                }
                if (resultList.Count >= 3)
                {
                    if (_mQuantResults.QuantVersion == 1)
                    {
                        //sigma
                        double temp;
                        double.TryParse(resultList[2], NumberStyles.Any, CultureInfo.InvariantCulture, out temp);
                        _mQuantResults.Sigma = temp;
                    }
                    else
                    {
                        //units
                        _mQuantResults.Units = resultList[2];
                    }
                }
                if (resultList.Count >= 4)
                {
                    if (_mQuantResults.QuantVersion == 1)
                    {
                        //units
                        _mQuantResults.Units = resultList[3];
                    }
                    else
                    {
						//mahalanobis distance
                        double temp;
						double.TryParse(resultList[3], NumberStyles.Any, CultureInfo.InvariantCulture, out temp);
						_mQuantResults.MahalanobisDistance = temp;
                    }
                }
                if (resultList.Count >= 5)
                {
                    if (_mQuantResults.QuantVersion == 1)
                    {
                        //integration result
                        double temp;
                        double.TryParse(resultList[4], NumberStyles.Any, CultureInfo.InvariantCulture, out temp);
                        _mQuantResults.IntegrationResult = temp;
                    }
                    else
                    {
                        //limit
                        double temp;
                        double.TryParse(resultList[4], NumberStyles.Any, CultureInfo.InvariantCulture, out temp);
                        _mQuantResults.Limit = temp;
                    }
                }
                // Any "*" in column 6 marks an outlier; otherwise the flag is cleared.
                if (resultList.Count >= 6)
                {
                    //oultier version 1
                    if (resultList[5].Contains("*"))
                    {
                        _mQuantResults.Outlier = true;
                    }
                    else
                    {
                        _mQuantResults.Outlier = false;
                    }
                }
                if (resultList.Count >= 7)
                {
                    //component value density version 2
                    double temp;
                    double.TryParse(resultList[6], NumberStyles.Any, CultureInfo.InvariantCulture, out temp);
                    _mQuantResults.ComponentValueDensity = temp;
                }

                //does the user what to check quant 2 residual for the outlier flag?
                if ((_mQuantResults.QuantVersion == 2) & (checkResidual) && (reportSizeResults.Subreports[0] > 0))
                {
                    string residual = readReportClass.ReadReportBlockItem(spectraFile, _mStrDatablock, reportSizeResults.Reports, reportSizeResults.Subreports[0],
                                                                  1, 6, false);
                    if (residual.Contains("*")) //residual check outlier
                    {
                        _mQuantResults.Outlier = true;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Restored first, so the field is back to the caller's value even if save or
                // unload throws.
                _mStrDatablock = baseDatablock;
                //save file?
                if (_mBooSaveResults)
                {
                	SaveSpectra saveSpectra = new SaveSpectra();
                	saveSpectra.SaveOpusSpectraFile(spectraFile, _mUinCloneCount, false);
                }
                //unload file?
                if (_mBooUnloadFile)
                {
                	UnloadFiles unloadFiles = new UnloadFiles();
                	unloadFiles.UnloadFile(spectraFile, _mUinCloneCount);
                }
            }
        }

        /// <summary>
        /// Gets the quant 2 method from a quant2 file.  the quant2 method includes
        /// the IR Range and Instrument parameters.
        /// </summary>
        /// <param name="quantFile">String containing full path to quant2 file</param>
        /// <returns>List string containing the IR Range and Instrument parameters</returns>
        public List<string> GetQuant2Info(string quantFile)
        {
			string commandString = string.Empty;
            List<string> parmList = new List<string>();
			if (!File.Exists(quantFile))
			{
				throw new FileNotFoundException(Globals.ERR22, quantFile);
			}
			// ReSharper disable EmptyGeneralCatchClause
			try
            {
				// The quant file is read into OPUS first; QUANT2_INFO is then sent on the same
				// connection.
				commandString = string.Format("READ_FROM_FILE {0}", quantFile);
				OPUSDde opusDde = new OPUSDde();
				string status = opusDde.SendDde(commandString);
				if (!(Functions.CheckResult(ref status)))
				{
					throw new OpusException(commandString, status);
				}

				commandString = "QUANT2_INFO";
				// This reply is not passed to CheckResult; it is split into lines directly.
				status = opusDde.SendDde(commandString);
				string[] tempArray = status.Split('\n');
				// The first and the last element are skipped, as are empty lines. E.g.
				// "OK\nA\nB\n" splits into 4 items and the loop keeps A and B. Lines keep any '\r'
				// from the reply.
				for (int index = 1;index < tempArray.GetUpperBound(0);index++)
				{
					if (!(string.IsNullOrEmpty(tempArray[index])))
					{
						parmList.Add(tempArray[index]);
					}
				}
				return (parmList); //success
            }
            catch (Exception ex)
            {
                ex.Data.Add("quantFile", quantFile);
                ex.Data.Add("Analysis.QuantTest.GetQuant2Info", commandString);
                throw;
            }
            finally
            {
            	// Runs on success or failure, always with clone count 0 whatever CloneCount holds.
            	UnloadFiles unloadFiles = new UnloadFiles();
            	unloadFiles.UnloadFile(quantFile, 0);
            }
        }
        #endregion
    }
}
