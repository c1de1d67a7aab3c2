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
	/// Runs an OPUS identity test over DDE and reads the ident report. It needs the IDENT package
	/// and keeps its settings on the instance between calls.
	/// </summary>
	public class IdentTest
	{
		#region Global Variables

		/// <summary>OPUS clone count</summary>
		ushort _mUinCloneCount;

		/// <summary>OPUS datablock name</summary>
		string _mStrDatablock;

		/// <summary>bool, true if spectra file should be saved after ident test</summary>
		bool _mBooSaveResults = true;

		/// <summary>bool, true if spectra file should be unloaded after ident test</summary>
		bool _mBooUnloadFile = true;

		/// <summary>structure that contains the ident results</summary>
		IdentValuesStructure _mIdentResults;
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

		/// <summary>True, save results file when ident test is finished</summary>
		public bool SaveResults
		{
			set { _mBooSaveResults = value; }
		}

		/// <summary>True, unload files after ident test</summary>
		public bool UnloadFile
		{
			set { _mBooUnloadFile = value; }
		}

		/// <summary>Structure, contains the ident results</summary>
		public IdentValuesStructure IdentResults
		{
			// The struct is copied on return, but its lists are shared references. Changing them
			// changes the instance's results.
			get { return _mIdentResults; }
		}

		/// <summary>Structure, contains the ident results</summary>
		public struct IdentValuesStructure 
		{
			/// <summary>
			/// All four lists are filled from the same report rows. A short row adds only to the
			/// lists its columns reach, so indexes line up across lists only when every row has all
			/// five columns.
			/// </summary>
			public List<double> HitQuality;  //NOTE: container numeric data
			public List<string> SampleName;
			public List<string> GroupName;
			public List<double> Threshold;  //NOTE: container numeric data
			public string IdentifiedAs;
		}

		#endregion

		#region Functions

		/// <summary>
		/// Measure Ident sample, receives identification file and spectra file, and sends the
		/// re-identification OPUS command.  This function also will save the OPUS spectra file and unload it
		/// after ident testing if specified by the user.
		/// </summary>
		/// <param name="identFile">String containing full path to OPUS Ident file</param>
		/// <param name="spectraFile">String containing full path to the OPUS spectra file to analyze</param>
		public void MeasureIdent(string identFile, string spectraFile)
		{
			// Starts empty so the catch block can record it even when the failure comes before the
			// command is built.
			string statusString = string.Empty;

			Package opusPackage = new Package();
			// The package is checked before the files, so a missing package throws ERR12 even when
			// the files are absent too.
			opusPackage.CheckPackage("IDENT");
			if (!(opusPackage.HasPackage))
			{
				throw new OpusException(Globals.ERR12);
			}

			//ident file exists?
			if (!File.Exists(identFile))
			{
				throw new FileNotFoundException(Globals.ERR22, identFile);
			}

			if(!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
			{
				throw new FileNotFoundException(Globals.ERR22, spectraFile);
			}
				
			try
			{
				//check to see if datablock is set
				if (string.IsNullOrEmpty(_mStrDatablock))
				{
					//get data block and Cbi data flag, set getDataBlock class properties
					GetDataBlock getDataBlock = new GetDataBlock();
					getDataBlock.CloneCount = _mUinCloneCount;
					getDataBlock.UnloadFile = false;
					getDataBlock.GetDatablock(spectraFile);
					_mStrDatablock = getDataBlock.DatablockName;
				}

				//get the path and filename of the ident file
				FileInfo identFileInfo = new FileInfo(identFile);
				string identDirectory = identFileInfo.DirectoryName;
				string identFilename = identFileInfo.Name;

				//format the spectra file string
				string spectraDatablock = _mStrDatablock.EndsWith("/REPORT") ? _mStrDatablock.Substring(0, _mStrDatablock.Length - "/REPORT".Length) : _mStrDatablock;
				string formatedSpectraFile = Functions.FormatFilename(spectraFile, _mUinCloneCount, spectraDatablock);

				//create command string
				statusString = string.Format("COMMAND_LINE IdentAnalysis ([{0}], {{QFB='{1}', QFC='{2}', QFE=0, QFF=3, QFH=1, QFI=6, QFJ=0, QFL='*.*', QI0=4111, QI1='ID', QI2=1}});", formatedSpectraFile, identDirectory, identFilename);
				// The QF and QI option values are fixed. Only the spectra file, ident directory
				// and ident file name vary.
				OPUSDde opusDde = new OPUSDde();
				string oStatus = opusDde.SendDde(statusString);
				if (!(Functions.CheckResult(ref oStatus)))
				{
					throw new OpusException(statusString, oStatus);
				}

			}
			catch (Exception ex)
			{
				ex.Data.Add("identFile", identFile);
				ex.Data.Add("spectraFile", spectraFile);
				ex.Data.Add("Analytsis.IdentTest.MeasureIdent", statusString);
				throw;
			}
			finally
			{
				//save file?
				if (_mBooSaveResults)
				{
				        // Save and unload sit in finally, so they run even when the command
				        // failed, unless their flags are false.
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
		/// Function that will read the OPUS ident report.  Will read the
		/// identified as, hit quality, sample name and threshold from the
		/// OPUS ident report.
		/// </summary>
		/// <param name="spectraFile">String containing full path to OPUS spectra file</param>
		/// <param name="reportNum">unsigned int of report number for ident test, default is 0</param>
		/// <param name="maxResults">unsigned int containing the maximum result to return, default is 0</param>
		public void ReadIdentResults(string spectraFile, uint reportNum, uint maxResults)
		{
			//spectra file exists?
			if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
			{
				throw new FileNotFoundException(Globals.ERR22, spectraFile);
			}
			try
			{
				//check to see if datablock is set
				if (string.IsNullOrEmpty(_mStrDatablock))
				{
					//get data block and Cbi data flag, set getDataBlock class properties
					GetDataBlock getDataBlock = new GetDataBlock {CloneCount = _mUinCloneCount, UnloadFile = false};
				        getDataBlock.GetDatablock(spectraFile);
					_mStrDatablock = getDataBlock.DatablockName;

				}
				// The suffix is kept on the field, so later calls on this instance see the report
				// block. MeasureIdent strips it again.
				if (!_mStrDatablock.EndsWith("/REPORT"))
				{
					_mStrDatablock += "/REPORT";
				}

				//check to see if the datablock exists
				CheckDataBlocks checkDataBlocks = new CheckDataBlocks();
				checkDataBlocks.CloneCount = _mUinCloneCount;
				checkDataBlocks.UnloadFile = false;
				checkDataBlocks.CheckBlock(spectraFile, _mStrDatablock);
				if (checkDataBlocks.DatablockStatus != 0)
				{
					throw new OpusException(Globals.ERR20, _mStrDatablock);
				}

				//Get the csize result of the current report
				ReportSize reportSize = new ReportSize();
				reportSize.CloneCount = _mUinCloneCount;
				reportSize.UnloadFile = false;
				reportSize.SkipDatablock = false;
				reportSize.GetReportSize(spectraFile, _mStrDatablock);
				ReportSize.ReportSizeStructure reportSizeResults = reportSize.ReportSizeValues;

				//user specified a report number?
				if (reportNum > reportSizeResults.Reports) //throw exception
				{
					throw new OpusException(Globals.ERR31);
				}
				if (reportNum > 0)
				{
					reportSizeResults.Reports = reportNum;
				}

				//Read report information
				ReportInfo reportInfo = new ReportInfo();
				reportInfo.CloneCount = _mUinCloneCount;
				reportInfo.UnloadFile = false;
				reportInfo.GetReportInfo(spectraFile,_mStrDatablock,reportSizeResults.Reports,0);
				ReportInfo.ReportInfoStructure reportInfoResults = reportInfo.ReportInformation;

				//maximum results?
				if (maxResults > 0)
				{
					//Is results greater then available rows?
					if (maxResults > reportInfoResults.MatrixRows)
					{
						maxResults = reportInfoResults.MatrixRows;
					}
					else
					{
						reportInfoResults.MatrixRows = maxResults;
					}
				}

				//create read report class
				ReadReport readReportClass = new ReadReport();
				readReportClass.CloneCount = _mUinCloneCount;
				readReportClass.SkipDatablock = false;
				readReportClass.UnloadFile = false;

				//get the identified as from ident test
				_mIdentResults.IdentifiedAs = readReportClass.ReadReportBlockItem(spectraFile, _mStrDatablock,
				                                                                  reportSizeResults.Reports,
				                                                                  0, 5, 1,
				                                                                  true);

				//read the rows of the report
				List<object> resultList = readReportClass.ReadReportRows(spectraFile, _mStrDatablock, reportSizeResults.Reports, 0,
				                                           1, reportInfoResults.MatrixRows,
				                                           false);

				//parse the rows
				_mIdentResults.HitQuality = new List<double>();
				// Fresh lists replace those of an earlier read on this instance.
				_mIdentResults.GroupName = new List<string>();
				_mIdentResults.SampleName = new List<string>();
				_mIdentResults.Threshold = new List<double>();
				// Each row object must be a List<string>; the cast in foreach throws otherwise.
				foreach (List<string> row in resultList)
				{
					// Column 0 is not read. Columns 1 to 4 hold hit quality, sample name, group
					// name and threshold.
					if (row.Count >= 2) //hit quality
					{
// ReSharper disable ReturnValueOfPureMethodIsNotUsed
						double temp;
						// A value that fails to parse is still added, as 0, so the list keeps one
						// entry per row that reaches this column.
						double.TryParse(row[1], NumberStyles.Any, CultureInfo.InvariantCulture, out temp);
// ReSharper restore ReturnValueOfPureMethodIsNotUsed
						_mIdentResults.HitQuality.Add(temp);
					}
					if (row.Count >= 3) //sample name
					{
						_mIdentResults.SampleName.Add(row[2]);
					}
					if (row.Count >= 4) //group name
					{
						_mIdentResults.GroupName.Add(row[3]);
					}
					if (row.Count >= 5) //threshold
					{
// ReSharper disable ReturnValueOfPureMethodIsNotUsed
// ReSharper disable RedundantAssignment
						double temp;
// ReSharper restore RedundantAssignment
						double.TryParse(row[4], NumberStyles.Any, CultureInfo.InvariantCulture, out temp);
// ReSharper restore ReturnValueOfPureMethodIsNotUsed
						_mIdentResults.Threshold.Add(temp);
					}
				}
			}
			catch (Exception ex)
			{
				ex.Data.Add("spectraFile", spectraFile);
				ex.Data.Add("reportNum", reportNum);
				ex.Data.Add("maxResults", maxResults);
				throw;
			}
			finally
			{
				//unload file?
				if (_mBooUnloadFile)
				{
					// This read never saves the file; it only unloads it when UnloadFile is true.
					UnloadFiles unloadFiles = new UnloadFiles();
					unloadFiles.UnloadFile(spectraFile,_mUinCloneCount);
				}
			}
		}
		#endregion

	}
}
