using System;
using System.Globalization;
using System.IO;
using Garvodor.OpusToolkitNet.Datablocks;
using Garvodor.OpusToolkitNet.Files;

namespace Garvodor.OpusToolkitNet.Reports
{
	/// <summary>
	/// holds the size of a matrix and the size of a header (first row of a report as a header)
	/// </summary>
	public class ReportInfo
	{
		#region Nested type: ReportInfoStructure

		/// <summary>
		/// report size (matrix and header)
		/// </summary>
		// ReSharper disable InconsistentNaming
		public struct ReportInfoStructure
		{
			/// <summary>
			/// number of header rows (=columns)
			/// </summary>
			public uint HeaderRows;
			/// <summary>
			/// matrix columns
			/// </summary>
			public uint MatrixColumns;
			/// <summary>
			/// matrix rows
			/// </summary>
			public uint MatrixRows;
		}
		// ReSharper restore InconsistentNaming

		#endregion

		#region private fields

		private ushort _mUinCloneCount;
		private bool _mBooUnloadFile = true;
		private ReportInfoStructure _mReportInfo;
		private bool _mBooSkipDatablock;
		#endregion

		#region properties

		public bool UnloadFile
		{
			set { _mBooUnloadFile = value; }
		}
		/// <summary>
		/// <see cref="Garvodor.OpusToolkitNet.Files.ReadFile.CloneCount">CloneCount</see>
		/// </summary>
		public ushort CloneCount
		{
			get { return _mUinCloneCount; }
			set { _mUinCloneCount = value; }
		}

		public ReportInfoStructure ReportInformation
		{
			get { return _mReportInfo; }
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

		public void GetReportInfo(string spectraFile, string reportBlockName, uint mainReport, uint subReport)
		{
			#region check parameters
			string strCommand = string.Empty;

			// Names starting with "*" skip the file existence check and are passed on as given.
			if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
				throw new FileNotFoundException(Globals.ERR22, spectraFile);
			if (String.IsNullOrEmpty(reportBlockName))
				throw new ArgumentException(Globals.ERR5, "reportBlockName");
			// mainReport is clamped to at least 1; subReport is passed on unchecked.
			if (mainReport < 1)
				mainReport = 1;
			#endregion
			try
			{
				string currentDataBlock = string.Empty;

				// The datablock is looked up only for bare report names. The helper must not
				// unload, because the file is read again just below.
				if (!reportBlockName.Contains("/") && !_mBooSkipDatablock)
				{
					GetDataBlock datablockClass = new GetDataBlock {CloneCount = _mUinCloneCount, UnloadFile = false};
					datablockClass.GetDatablock(spectraFile);
					currentDataBlock = datablockClass.DatablockName;
				}
				//no BLOCK_NAME parameters in READ_FROM_FILE
				//ok, read the report info block
				strCommand = string.Format("READ_FROM_FILE {0}", Functions.FormatFilename(spectraFile, _mUinCloneCount, currentDataBlock));

				OPUSDde opusDde = new OPUSDde();
				string result = opusDde.SendDde(strCommand);
				if (!Functions.CheckResult(ref result))
					throw new OpusException(strCommand, result);
				// The clone count from the reply replaces the caller's value and is used for the
				// unload in finally.
				_mUinCloneCount = Functions.ExtractCloneCount(result, 2);

				// A name containing "/" is used as-is; otherwise it is prefixed with the
				// datablock. For example, datablock "AB" and report "Rep" give "READ_FROM_BLOCK
				// AB/Rep".
				if (reportBlockName.Contains("/"))
					strCommand = string.Format("READ_FROM_BLOCK {0}", reportBlockName);
				else if (string.IsNullOrEmpty(currentDataBlock))
					strCommand = string.Format("READ_FROM_BLOCK {0}", reportBlockName);
				else
					strCommand = string.Format("READ_FROM_BLOCK {0}/{1}", currentDataBlock, reportBlockName);
				result = opusDde.SendDde(strCommand);
				if (!Functions.CheckResult(ref result))
					throw new OpusException(strCommand, result);


				strCommand = string.Format("MATRIX_INFO {0} {1}", mainReport, subReport);
				result = opusDde.SendDde(strCommand);
				if (!Functions.CheckResult(ref result))
					throw new OpusException(strCommand, result);
				// Field 2 is rows and field 3 is columns. A value that fails to parse leaves 0,
				// since TryParse always assigns its out argument.
				UInt32.TryParse(Functions.ExtractResult(result, 2), NumberStyles.Any, 
								CultureInfo.InvariantCulture, out _mReportInfo.MatrixRows);
				UInt32.TryParse(Functions.ExtractResult(result, 3), NumberStyles.Any,
								CultureInfo.InvariantCulture, out _mReportInfo.MatrixColumns);

				strCommand = string.Format("HEADER_INFO {0} {1}", mainReport, subReport);
				result = opusDde.SendDde(strCommand);
				if (!Functions.CheckResult(ref result))
					throw new OpusException(strCommand, result);
				// Field 2 is the header row count; an unparsable value leaves 0.
				UInt32.TryParse(Functions.ExtractResult(result, 2), NumberStyles.Any,
								CultureInfo.InvariantCulture, out _mReportInfo.HeaderRows);
			}
			catch (Exception e)
			{
				e.Data.Add("spectraFile", spectraFile);
				e.Data.Add("reportBlockName", reportBlockName);
				e.Data.Add("mainReport", mainReport);
				e.Data.Add("subReport", subReport);
				// Keys are unique per call, so the context can be added before rethrowing.
				e.Data.Add("Reports.ReportInfo.GetReportInfo", strCommand);
				throw;
			}
			finally
			{
				// Runs on success and on failure alike, unless the caller turned UnloadFile off.
				if (_mBooUnloadFile)
				{
					UnloadFiles unloadFile = new UnloadFiles();
					unloadFile.UnloadFile(spectraFile, _mUinCloneCount);
				}
			}
		}
	}
}
