/*
 * Reads one element, or a range of rows, from a report block through a fixed DDE sequence. First
 * READ_FROM_FILE loads the file, then READ_FROM_BLOCK selects the block, then HEADER_ELEMENT or
 * MATRIX_ELEMENT requests are sent. The element commands carry no file or block name, so they
 * depend on the selection made before them. A block name without a slash is prefixed with the
 * file's current data block unless SkipDatablock is set. Missing report indexes are filled in
 * through ReportSize, and row counts come from ReportInfo. Both helpers are told not to unload the
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Garvodor.OpusToolkitNet.Datablocks;
using Garvodor.OpusToolkitNet.Files;

namespace Garvodor.OpusToolkitNet.Reports
{
	/// <summary>
	/// read a report (or a part of a report)
	/// </summary>
	public class ReadReport
	{
		#region private fields

		/// <summary>
		/// Passed to FormatFilename and then overwritten from every READ_FROM_FILE reply. A later
		/// call on the same instance therefore reuses the last loaded clone count.
		/// </summary>
		private ushort _mUinCloneCount;
		/// <summary>
		/// Catch blocks can reset this to true, and it stays true for later calls on this instance.
		/// </summary>
		private bool _mBooUnloadFile = true;
		/// <summary>
		/// When set, names without a slash are sent to READ_FROM_BLOCK unchanged.
		/// </summary>
		private bool _mBooSkipDatablock;

		#endregion

		#region properties

		/// <summary>
		/// <see cref="Garvodor.OpusToolkitNet.Files.ReadFile.CloneCount">CloneCount</see>
		/// </summary>
		public ushort CloneCount
		{
			get { return _mUinCloneCount; }
			set { _mUinCloneCount = value; }
		}

		/// <summary>
		/// Unload the file "automatically" after read.
		/// Default value is true.
		/// </summary>
		public bool UnloadFile
		{
			set { _mBooUnloadFile = value; }
		}
		/// <summary>
		/// Skip the datablock prefix Reports/... so that we just read reports
		/// and they are not then artificially moved under Reports
		/// (Useful when using a procedure to read, modify and write the 
		/// file’s overlap data blocks - dangerous if datablock has original name)
		/// </summary>
		public bool SkipDatablock
		{
			set { _mBooSkipDatablock = value; }
		}

		#endregion

		/// <summary>
		/// Returns one header or matrix element as text. A row below 1 becomes 1. A mainReport of 0
		/// means the last report, and in that case a subReport of 0 means that report's last
		/// subreport.
		/// </summary>
		public string ReadReportBlockItem(string spectraFile, string reportBlockName, uint mainReport, uint subReport,
										  uint row, uint column, bool readHeader)
		{
			#region check parameters
			if (row < 1)
				row = 1;
			string strCommand = string.Empty;

			// Names starting with '*' skip the disk existence check.
			if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
				throw new FileNotFoundException(Globals.ERR22, spectraFile);
			if (string.IsNullOrEmpty(reportBlockName))
				throw new ArgumentException(Globals.ERR5, "reportBlockName");
			#endregion
			try
			{
				string currentDataBlock = string.Empty;

				if (!reportBlockName.Contains("/") && !_mBooSkipDatablock)
				{
					// UnloadFile = false keeps the helper from unloading the file this method
					// loads next.
					GetDataBlock datablockClass = new GetDataBlock {CloneCount = _mUinCloneCount, UnloadFile = false};
					datablockClass.GetDatablock(spectraFile);
					currentDataBlock = datablockClass.DatablockName;
				}
				//no BLOCK_NAME parameters in READ_FROM_FILE
				//ok, read the report info block
				strCommand = string.Format("READ_FROM_FILE {0}", Functions.FormatFilename(spectraFile, _mUinCloneCount, currentDataBlock) );
				OPUSDde opusDde = new OPUSDde();
				string result = opusDde.SendDde(strCommand);
				if (!Functions.CheckResult(ref result))
					throw new OpusException(strCommand, result);
				// This clone count is handed to the ReportSize helper below.
				_mUinCloneCount = Functions.ExtractCloneCount(result, 2);

				// A name with a slash is sent as given, and so is a bare name when no data block
				// was found. Otherwise the name is joined to the block, so block AB and name Rep
				// give READ_FROM_BLOCK AB/Rep.
				if (reportBlockName.Contains("/"))
					strCommand = string.Format("READ_FROM_BLOCK {0}", reportBlockName);
				else if (string.IsNullOrEmpty(currentDataBlock))
					strCommand = string.Format("READ_FROM_BLOCK {0}", reportBlockName);
				else
					strCommand = string.Format("READ_FROM_BLOCK {0}/{1}", currentDataBlock, reportBlockName);
				result = opusDde.SendDde(strCommand);
				if (!Functions.CheckResult(ref result))
					throw new OpusException(strCommand, result);

				// Check whether main_report was filled by the users.
				// If not (= 0), read last main_report.
				if (mainReport < 1)
				{
					ReportSize reportSizeInfo = new ReportSize
												  {
													CloneCount = _mUinCloneCount, 
													SkipDatablock = _mBooSkipDatablock,
													UnloadFile = false
												  };
					reportSizeInfo.GetReportSize(spectraFile, reportBlockName);

					// The report count doubles as the 1-based index of the last report.
					mainReport = reportSizeInfo.ReportSizeValues.Reports;

					// Check whether sub_report was filled by the user.
					// If not (= 0), last sub_report of main_report
					// will be read
					if (subReport < 1)
					{
						// Subreports is a 0-based list indexed by report, so report 3 reads entry
						// 2. A count of 4 subreports then becomes index 3 after the decrement. If
						// mainReport was supplied, a subReport of 0 is sent unchanged.
						int c = (int) mainReport - 1;
						subReport = reportSizeInfo.ReportSizeValues.Subreports[c];
						// decrement value by 1 because of max. index-value in OPUS
						subReport--;
					}
				}


				// HEADER_ELEMENT takes no column argument; the column only picks a reply field
				// below.
				if (readHeader)
					strCommand = string.Format("HEADER_ELEMENT {0} {1} {2}", mainReport, subReport, row);
				else
					strCommand = string.Format("MATRIX_ELEMENT {0} {1} {2} {3}", mainReport, subReport, row, column);
				result = opusDde.SendDde(strCommand);
				if (!Functions.CheckResult(ref result))
					throw new OpusException(strCommand, result);
				// For header reads, column 1 or 0 returns the second reply field and any higher
				// column returns the third.
				if (readHeader)
				{
					if (column <= 1) 
						return Functions.ExtractResult(result, 2);
					else
						return Functions.ExtractResult(result, 3);
				}
				else
					return Functions.ExtractResult(result, 2);
			}
			catch (Exception e)
			{
				// Forces an unload after a failure, even if the caller disabled it.
				_mBooUnloadFile = true;
				e.Data.Add("spectraFile", spectraFile);
				e.Data.Add("reportBlockName", reportBlockName);
				e.Data.Add("mainReport", mainReport);
				e.Data.Add("subReport", subReport);
				e.Data.Add("row", row);
				e.Data.Add("column", column);
				e.Data.Add("readHeader", readHeader);
				e.Data.Add("Reports.ReadReport.ReadReportBlockItem", strCommand);
				throw;
			}
			finally 
			{
				// Runs after success and failure alike.
				if (_mBooUnloadFile)
				{
					UnloadFiles unloadFile = new UnloadFiles();
					unloadFile.UnloadFile(spectraFile);
				}
			}
		}


		/// <summary>
		/// Returns one List&lt;string&gt; per row inside a List&lt;object&gt;. A matrix row holds
		/// one string per column. A header row holds two strings, the second and third reply
		/// fields. startingRow below 1 becomes 1, and rowsToRead 0 reads to the end.
		/// </summary>
		public List<object> ReadReportRows(string spectraFile, string reportBlockName, uint mainReport, uint subReport, 
										   uint startingRow, uint rowsToRead, bool readHeader)
		{
			#region check parameters
			if (startingRow < 1)
				startingRow = 1;
			string strCommand = string.Empty;

			if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
				throw new FileNotFoundException(Globals.ERR22, spectraFile);
			if (string.IsNullOrEmpty(reportBlockName))
				throw new ArgumentException(Globals.ERR5, "reportBlockName");
			#endregion
			try
			{
				if (!reportBlockName.Contains("/") && !_mBooSkipDatablock)
				{
					GetDataBlock datablockClass = new GetDataBlock {CloneCount = _mUinCloneCount, UnloadFile = false};
					datablockClass.GetDatablock(spectraFile);
					// The name itself is rewritten to block/name, so the helpers below receive a
					// slash name and skip their own lookup.
					reportBlockName = string.Format("{0}/{1}", datablockClass.DatablockName, reportBlockName);
				}
				//no BLOCK_NAME parameters in READ_FROM_FILE
				//ok, read the report info block
				strCommand = string.Format("READ_FROM_FILE {0}", Functions.FormatFilename(spectraFile, _mUinCloneCount, "") );
				OPUSDde opusDde = new OPUSDde();
				string result = opusDde.SendDde(strCommand);
				if (!Functions.CheckResult(ref result))
					throw new OpusException(strCommand, result);
				_mUinCloneCount = Functions.ExtractCloneCount(result, 2);

				strCommand = string.Format("READ_FROM_BLOCK {0}", reportBlockName);
				result = opusDde.SendDde(strCommand);
				if (!Functions.CheckResult(ref result))
					throw new OpusException(strCommand, result);

				// Check whether main_report was filled by the users.
				// If not (= 0), read last main_report.
				if (mainReport < 1)
				{
					// Only mainReport is defaulted here; a subReport of 0 is sent unchanged.
					ReportSize reportSizeInfo = new ReportSize
												  {CloneCount = _mUinCloneCount, SkipDatablock = _mBooSkipDatablock, UnloadFile = false};
					reportSizeInfo.GetReportSize(spectraFile, reportBlockName);
					mainReport = reportSizeInfo.ReportSizeValues.Reports;
				}

				ReportInfo reportInfo = new ReportInfo
										  {CloneCount = _mUinCloneCount, UnloadFile = false, SkipDatablock = _mBooSkipDatablock};
				reportInfo.GetReportInfo(spectraFile, reportBlockName, mainReport, subReport);

				ReportInfo.ReportInfoStructure reportInformation = reportInfo.ReportInformation;
				// The end row is exclusive: starting at 3 and reading 5 gives an end of 8, which
				// covers rows 3 to 7.
				uint localEndingRow = startingRow + rowsToRead;
				if (rowsToRead == 0)
				{
					if (readHeader)
						localEndingRow = reportInformation.HeaderRows + 1;
					else
						localEndingRow = reportInformation.MatrixRows + 1;
				}

				if (readHeader)
				{
					// Clamped to the row count plus 1. For example, 6 rows, start 3 and 10
					// requested gives 13, clamped to 7, which covers rows 3 to 6.
					if (localEndingRow > reportInformation.HeaderRows + 1)
						localEndingRow = reportInformation.HeaderRows + 1;
					// This is a struct copy, so only this local changes. It makes the inner loop
					// run once per header row.
					reportInformation.MatrixColumns = 1;
				}
				else
				{
					if (localEndingRow > reportInformation.MatrixRows + 1)
						localEndingRow = reportInformation.MatrixRows + 1;
				}

				List<object> reportArray = new List<object>();
				// A start at or past the end yields an empty list.
				for (uint r = startingRow; r < localEndingRow; r++)
				{
					List<string> rowLIst = new List<string>();
					for (uint c = 1; c <= reportInformation.MatrixColumns; c++)
					{
						if (readHeader)
							strCommand = string.Format("HEADER_ELEMENT {0} {1} {2}", mainReport, subReport, r);
						else
							strCommand = string.Format("MATRIX_ELEMENT {0} {1} {2} {3}", mainReport, subReport, r, c);
						result = opusDde.SendDde(strCommand);
						if (!Functions.CheckResult(ref result))
							throw new OpusException(strCommand, result);
						rowLIst.Add(Functions.ExtractResult(result, 2));
						if (readHeader)
							rowLIst.Add(Functions.ExtractResult(result, 3));
					}
					reportArray.Add(rowLIst);
				}
				return reportArray;
			}
			catch (Exception e)
			{
				// Clearing the data replaces any entries that the helpers added with this method's
				// own context.
				e.Data.Clear();
				e.Data.Add("spectraFile", spectraFile);
				e.Data.Add("reportBlockName", reportBlockName);
				e.Data.Add("mainReport", mainReport);
				e.Data.Add("subReport", subReport);
				e.Data.Add("startingRow", startingRow);
				e.Data.Add("rowsToRead", rowsToRead);
				e.Data.Add("readHeader", readHeader);
				e.Data.Add("Reports.ReadReport.ReadReportRows", strCommand);
				throw;
			}
			finally
			{
				// Unlike ReadReportBlockItem, a failure here does not force an unload.
				if (_mBooUnloadFile)
				{
					UnloadFiles unloadFile = new UnloadFiles();
					unloadFile.UnloadFile(spectraFile);
				}
			}
		}

	}
}
