using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Garvodor.OpusToolkitNet.Datablocks;
using Garvodor.OpusToolkitNet.Files;

namespace Garvodor.OpusToolkitNet.Reports
{
	/// <summary>
	/// get the sizes of a report block
	/// </summary>
	public class ReportSize
	{
		#region Nested type: ReportSizeStructure

		/// <summary>
		/// Contains number of reports and number of subreports in 
		/// an extra list.
		/// </summary>
		// ReSharper disable InconsistentNaming
		public struct ReportSizeStructure
		{
			public uint Reports;
			public List<uint> Subreports;
			// ReSharper restore InconsistentNaming
		}

		#endregion

		#region private fields

		private ushort _mUinCloneCount;
		private bool _mBooUnloadFile = true;
		private ReportSizeStructure _mReportSizeValues;
		private bool _mBooSkipDatablock;

		#endregion

		#region properties

		/// <summary>
		/// <see cref="Garvodor.OpusToolkitNet.Files.ReadFile.CloneCount">CloneCount</see>
		/// </summary>
		public ushort CloneCount
		{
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

		public ReportSizeStructure ReportSizeValues
		{
			get { return _mReportSizeValues; }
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

		public void GetReportSize(string spectraFile, string reportBlockName)
		{
			#region check parameters
			string strCommand = string.Empty;

			// Names starting with "*" skip the file existence check and are passed on as given.
			if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
				throw new FileNotFoundException(Globals.ERR22, spectraFile);
			if (String.IsNullOrEmpty(reportBlockName))
				throw new ArgumentException(Globals.ERR5, "reportBlockName");
			#endregion
			try
			{
				// A new list on every call keeps subreport counts from an earlier file out of the
				// result.
				_mReportSizeValues.Subreports = new List<uint>();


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
				strCommand = string.Format("READ_FROM_FILE {0}", Functions.FormatFilename(spectraFile, _mUinCloneCount, ""));
				OPUSDde opusDde = new OPUSDde();
				string result = opusDde.SendDde(strCommand);
				if (!Functions.CheckResult(ref result))
					throw new OpusException(strCommand, result);
				// The clone count from the reply replaces the caller's value.
				_mUinCloneCount = Functions.ExtractCloneCount(result, 2);

				if (reportBlockName.Contains("/"))
					strCommand = string.Format("READ_FROM_BLOCK {0}", reportBlockName);
				else if (string.IsNullOrEmpty(currentDataBlock))
					strCommand = string.Format("READ_FROM_BLOCK {0}", reportBlockName);
				else
					strCommand = string.Format("READ_FROM_BLOCK {0}/{1}", currentDataBlock, reportBlockName);
				result = opusDde.SendDde(strCommand);
				if (!Functions.CheckResult(ref result))
					throw new OpusException(strCommand, result);

				strCommand = "REPORT_INFO";
				result = opusDde.SendDde(strCommand);
				if (!Functions.CheckResult(ref result))
					throw new OpusException(strCommand, result);
				// Field 2 is the report count; an unparsable value gives 0, and the loop then adds
				// nothing.
				UInt32.TryParse(Functions.ExtractResult(result, 2), NumberStyles.Any,
								CultureInfo.InvariantCulture, out _mReportSizeValues.Reports);
				for (int r = 1; r <= _mReportSizeValues.Reports; r++)
				{
					UInt32 reportSize;
					// Report r's subreport count sits in field r+2. For example, 3 reports read
					// fields 3, 4 and 5.
					UInt32.TryParse(Functions.ExtractResult(result, r + 2), NumberStyles.Any,
									CultureInfo.InvariantCulture, out reportSize);
					_mReportSizeValues.Subreports.Add(reportSize);
				}
			}
			catch (Exception e)
			{
				// This forces an unload after any failure, even if the caller set UnloadFile
				// false, and the flag stays true for later calls.
				_mBooUnloadFile = true;
				e.Data.Add("spectraFile", spectraFile);
				e.Data.Add("reportBlockName", reportBlockName);
				e.Data.Add("Reports.ReportSize.GetReportSize", strCommand);
				throw;
			}
			finally
			{
				if (_mBooUnloadFile)
				{
					UnloadFiles unloadFile = new UnloadFiles();
					// The unload passes only the file name, without the clone count.
					unloadFile.UnloadFile(spectraFile);
				}
			}
		}


	}
}
