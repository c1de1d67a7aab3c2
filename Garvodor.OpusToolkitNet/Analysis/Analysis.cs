using System;
using System.IO;

namespace Garvodor.OpusToolkitNet.Analysis
{
	/// <summary>
	/// Provides access methods for the OPUS integration manager which allows setting baseline, calculating integral, and level.
	/// </summary>
	public class Integration
	{
		#region Enums

		#region EnumIntegrationMode

		/// <summary>
		/// Available Integration modes.
		/// </summary>
		public enum EnumIntegrationMode
		{
			/// <summary>
			/// Overwrite.
			/// </summary>
			Overwrite,
			/// <summary>
			/// Merge.
			/// </summary>
			Merge,
			/// <summary>
			/// Append.
			/// </summary>
			Append
		}

		#endregion

		#endregion

		#region Structures

		#region IntegResultsStructure

		/// <summary>
		/// A structure that defines the IntegResults method return data.
		/// </summary>
		public struct IntegResultsStructure 
		{
			/// <summary>
			/// The label assigned to the report row. 
			/// </summary>
			public string Label;
			
			/// <summary>
			/// The row type, not relevant for integrations.
			/// </summary>
			public string Type;
			
			/// <summary>
			/// The integration result.
			/// </summary>
			public double Result;
			
			/// <summary>
			/// The first basepoint frequency value.
			/// </summary>
			public double Freq1;
			
			/// <summary>
			/// The second basepoint frequency value.
			/// </summary>
			public double Freq2;
			
			/// <summary>
			/// The third basepoint frequency value.
			/// </summary>
			public double Freq3;
			
			/// <summary>
			/// The fourth basepoint frequency value.
			/// </summary>
			public double Freq4;
			
			/// <summary>
			/// The fifth basepoint frequency value.
			/// </summary>
			public double Freq5;
			
			/// <summary>
			/// The sixth basepoint frequency value.
			/// </summary>
			public double Freq6;
        }

        #endregion

        #endregion

        #region Fields

        #region Integration

        /// <summary>
        /// The count of data file clones to integrate.
        /// </summary>
        private UInt16 _mUinCloneCount;

        /// <summary>
        /// The data block to integrate in the file.
        /// </summary>
        private string _mStrDatablock;

        #endregion

        #region Save/Unload File

        /// <summary>
        /// Saves the file after the integration operation.
        /// </summary>
        private bool _mBooSaveResults = true;

        /// <summary>
        /// Unloads the file after the integration operation.
        /// </summary>
        private bool _mBooUnloadFile = true;	

		#endregion

        #region Results
        /// <summary>
        /// Contains the results of the integration after the <see cref="ReadIntegrationResults"/> method is called.
        /// </summary>
        private readonly System.Collections.Generic.List<object> _mIntegrationResults = new System.Collections.Generic.List<object>();

        #endregion

        #endregion

        #region Properties

        #region CloneCount

        /// <summary>
        /// Sets the count of data file clones to integrate.
        /// </summary>
        public UInt16  CloneCount
        {
            set { _mUinCloneCount = value; }
        }

        #endregion

        #region Datablock

        /// <summary>
        /// Gets or sets the data block to integrate in the file.
        /// </summary>
        public string Datablock
		{
            get { return _mStrDatablock; }
            set { _mStrDatablock = value; }
		}

		#endregion

		#region SaveResults

		/// <summary>
		/// Saves the results of the integration file after the <see cref="IntegrateFile"/> method is called.
		/// </summary>
		public bool SaveResults
		{
            set { _mBooSaveResults = value; }
		}

		#endregion

		#region UnloadFile

		/// <summary>
		/// Determines whether or not to unload the spectra file after the <see cref="IntegrateFile"/> and <see cref="ReadIntegrationResults"/> methods are called.
		/// </summary>
		public bool UnloadFile
		{
            set { _mBooUnloadFile = value; }
		}

		#endregion

		#region IntegrationResults

		/// <summary>
		/// Gets integration results.
		/// </summary>
        public System.Collections.Generic.List<object> IntegrationResults
		{
            get { return _mIntegrationResults; }
		}

        #endregion

        #endregion

        #region Public Methods

        /// <summary>
        /// Integrates a spectra file.
        /// </summary>
        /// <param name="spectraFile">The full path of the spectra file to integrate.</param>
        /// <param name="integFile">The full path of the integration parameters file.</param>
        /// <param name="integrationMode">The integration mode to use: Overwrite, Merge, or Append</param>
        /// <exception cref="FileNotFoundException"> when the specified spectra or integration parameter file does not exist.</exception>
        public void IntegrateFile(string spectraFile, string integFile, EnumIntegrationMode integrationMode)
        {
            string strCmd = string.Empty;

            //make sure the file exists
            if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
            {
                throw new FileNotFoundException(Globals.ERR22, spectraFile);
            }
            if (!File.Exists(integFile))
            {
                throw new FileNotFoundException(Globals.ERR22, integFile);
            }

            string baseDatablock = _mStrDatablock;
            try
            {
                //if the data block is not defined, find the first one that matches 
                if (string.IsNullOrEmpty(_mStrDatablock))
                {
                    Datablocks.GetDataBlock findDb = new Datablocks.GetDataBlock();
                    findDb.CloneCount = _mUinCloneCount;
                    findDb.UnloadFile = false;

                    findDb.GetDatablock(spectraFile);
                    _mStrDatablock = findDb.DatablockName;
                }

                //apply default or bound checking
                if (((int)integrationMode) < 0)
                {
                    integrationMode = EnumIntegrationMode.Overwrite;
                }
                if (((int)integrationMode) > 2 )
                {
                    integrationMode = EnumIntegrationMode.Append;
                }

                //separate the integration method file name and path
                FileInfo fileInfo = new FileInfo(integFile);
                string strFileName = fileInfo.Name;
                string strFilePath = fileInfo.DirectoryName;

                //build the final filename syntax
                string strFullFileName = Functions.FormatFilename(spectraFile, _mUinCloneCount, _mStrDatablock);

                //integrate the file
                strCmd = string.Format("Integrate ([{0}], {{LPT='{1}', LFN='{2}', LRM={3} }});", strFullFileName, strFilePath, strFileName, (int)integrationMode);

                OPUSDde opDde = new OPUSDde();
                string strError = opDde.SendDde(strCmd);

                //check the results
                if (!Functions.CheckResult(ref strError))
                {
                    throw new OpusException(strCmd, strError);
                }
            }
            catch (Exception exc)
            {
                exc.Data.Add("spectraFile", spectraFile);
                exc.Data.Add("integFile", integFile);
                exc.Data.Add("integrationMode", integrationMode);
                exc.Data.Add("Analysis.Integration.IntegrateFile",strCmd);
                throw;
            }
            finally
            {
                _mStrDatablock = baseDatablock;
                //save the file after the calculation
                if (_mBooSaveResults)
                {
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

        #region ReadIntegrationResults

        /// <summary>
        /// Reads the results of a given integration putting the values into <see cref="IntegrationResults"/>.
        /// </summary>
        /// <param name="spectraFile">The full path of the file containing the results to retrieve.</param>
        /// <param name="reportNumber">The REPORT number to retrieve the results for. If not defined, uses the last report.</param>
        /// <exception cref="FileNotFoundException"> when the specified file does not exist.</exception>
        public void ReadIntegrationResults(string spectraFile, uint reportNumber)
        {
            _mIntegrationResults.Clear();

            //make sure the file exists                                               
            if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
            {
                throw new FileNotFoundException(Globals.ERR22, spectraFile);
            }

            string baseDatablock = _mStrDatablock;
            try
            {
                //if the data block is not defined, find the first one that matches 
                if (string.IsNullOrEmpty(_mStrDatablock))
                {
                    Datablocks.GetDataBlock findDb = new Datablocks.GetDataBlock();
                    findDb.CloneCount = _mUinCloneCount;
                    findDb.UnloadFile = false;

                    findDb.GetDatablock(spectraFile);
                    _mStrDatablock = findDb.DatablockName;

                }

                if (!_mStrDatablock.EndsWith("/INTEG"))
                {
                    _mStrDatablock += "/INTEG";
                }

                //check the existance
                Datablocks.CheckDataBlocks checkDb = new Datablocks.CheckDataBlocks();
                checkDb.CloneCount = _mUinCloneCount;
                checkDb.UnloadFile = false;
                checkDb.CheckBlock(spectraFile, _mStrDatablock);
                if (checkDb.DatablockStatus != 0)
                {
                    throw new OpusException(Globals.ERR20, _mStrDatablock);
                }

                //get report size for the max report number
                Reports.ReportSize reportSize = new Reports.ReportSize();
                reportSize.CloneCount = _mUinCloneCount;
                reportSize.UnloadFile = false;
                reportSize.SkipDatablock = false;

                reportSize.GetReportSize(spectraFile, _mStrDatablock);
                Reports.ReportSize.ReportSizeStructure Report = reportSize.ReportSizeValues;

                //check to make sure it is valid
                if (reportNumber > Report.Reports && reportNumber > Report.Reports)
                {
                    throw new OpusException(Globals.ERR31);
                }
                
                // use the reordernumber if it is specified
                // otherwise, use the last one
                if (reportNumber > 0)
                {
                    Report.Reports = reportNumber;
                }

                //get the report info
                Reports.ReportInfo reportInfo = new Reports.ReportInfo();
                reportInfo.CloneCount = _mUinCloneCount;
                reportInfo.UnloadFile = false;
                reportInfo.GetReportInfo(spectraFile, _mStrDatablock, Report.Reports, 0);
                Reports.ReportInfo.ReportInfoStructure retVal = reportInfo.ReportInformation;

                if (retVal.MatrixRows == 0 || retVal.MatrixColumns == 0)
                {
                    return;
                }

                //read the information
                Reports.ReadReport reportRead = new Reports.ReadReport();
                reportRead.CloneCount = _mUinCloneCount;
                reportRead.SkipDatablock = false;
                reportRead.UnloadFile = false;

                foreach (System.Collections.Generic.List<string> str in reportRead.ReadReportRows(spectraFile, _mStrDatablock,
                          Report.Reports, 0, 1, retVal.MatrixRows, false))
                {
                    IntegResultsStructure integRes = new IntegResultsStructure();

                    if (str.Count >= 1)
                    {
                        integRes.Label = str[0];
                    }
                    if (str.Count >= 2)
                    {
                        integRes.Type = str[1];
                    }

                    double tmpDbl;

                    if (str.Count >= 3)
                    {
                        double.TryParse(str[2], System.Globalization.NumberStyles.Any,
                                        System.Globalization.CultureInfo.InvariantCulture, out tmpDbl);
                        integRes.Result = tmpDbl;
                    }

                    if (str.Count >= 4)
                    {
                        double.TryParse(str[3], System.Globalization.NumberStyles.Any,
                                        System.Globalization.CultureInfo.InvariantCulture, out tmpDbl);
                        integRes.Freq1 = tmpDbl;
                    }

                    if (str.Count >= 5)
                    {
                        double.TryParse(str[4], System.Globalization.NumberStyles.Any,
                                        System.Globalization.CultureInfo.InvariantCulture, out tmpDbl);
                        integRes.Freq2 = tmpDbl;
                    }

                    if (str.Count >= 6)
                    {
                        double.TryParse(str[5], System.Globalization.NumberStyles.Any,
                                        System.Globalization.CultureInfo.InvariantCulture, out tmpDbl);
                        integRes.Freq3 = tmpDbl;
                    }

                    if (str.Count >= 7)
                    {
                        double.TryParse(str[6], System.Globalization.NumberStyles.Any,
                                        System.Globalization.CultureInfo.InvariantCulture, out tmpDbl);
                        integRes.Freq4 = tmpDbl;
                    }

                    if (str.Count >= 8)
                    {
                        double.TryParse(str[7], System.Globalization.NumberStyles.Any,
                                        System.Globalization.CultureInfo.InvariantCulture, out tmpDbl);
                        integRes.Freq5 = tmpDbl;
                    }

                    if (str.Count >= 9)
                    {
                        double.TryParse(str[8], System.Globalization.NumberStyles.Any,
                                        System.Globalization.CultureInfo.InvariantCulture, out tmpDbl);
                        integRes.Freq6 = tmpDbl;
                    }

                    _mIntegrationResults.Add(integRes);
                }
            }
            catch (Exception exc)
            {
                exc.Data.Add("spectraFile", spectraFile);
                exc.Data.Add("reportNumber", reportNumber);
                throw;
            }
            finally
            {
                _mStrDatablock = baseDatablock;
                //if the data is there and also unload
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
