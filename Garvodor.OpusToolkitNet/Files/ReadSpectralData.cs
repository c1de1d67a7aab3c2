/*
 * Reads the points of one data block of a spectrum file through OPUS into a dictionary keyed by x
 * value. Units, measurement date and time, and optionally the x limits are first read as
 * parameters. Then a fixed DDE sequence selects the file and block and returns the points, which
 * are spread evenly between the reported limits. The last call's y statistics and point count stay
 * available through read-only properties, and the file is unloaded afterwards unless UnloadFile is
 * false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Garvodor.OpusToolkitNet;

namespace Garvodor.OpusToolkitNet.Files
{
	public class ReadSpectralData
	{
		private ushort _mUinCloneCount;

		private string _mStrDatablock;

		private bool _mBooUnloadFile = true;

		/// <summary>
		/// High and low x limits. They are both inputs for the range to read and outputs, being
		/// overwritten with the limits OPUS actually returns.
		/// </summary>
		private double _mDouHighLimit;

		private double _mDouLowLimit;

		private ulong _mUinNumberDataPoints;

		private double _mDouYMinimum;

		private double _mDouYMaximum;

		private double _mDouYSpan;

		private string _mStrMeasureDate;

		private string _mStrMeasureTime;

		private string _mStrXUnits;

		private string _mStrYUnits;

		public ushort CloneCount
		{
			get
			{
				return _mUinCloneCount;
			}
			set
			{
				_mUinCloneCount = value;
			}
		}

		public string Datablock
		{
			get
			{
				return _mStrDatablock;
			}
			set
			{
				_mStrDatablock = value;
			}
		}

		public bool UnloadFile
		{
			set
			{
				_mBooUnloadFile = value;
			}
		}

		public double HighLimit
		{
			get
			{
				return _mDouHighLimit;
			}
			set
			{
				_mDouHighLimit = value;
			}
		}

		public double LowLimit
		{
			get
			{
				return _mDouLowLimit;
			}
			set
			{
				_mDouLowLimit = value;
			}
		}

		public ulong NumberDataPoints => _mUinNumberDataPoints;

		public double YMinimum => _mDouYMinimum;

		public double YMaximum => _mDouYMaximum;

		public double YSpan => _mDouYSpan;

		public string MeasureDate => _mStrMeasureDate;

		public string MeasureTime => _mStrMeasureTime;

		public string XUnits => _mStrXUnits;

		public string YUnits => _mStrYUnits;

		/// <summary>
		/// fullFileLimits replaces HighLimit and LowLimit with the file's own first and last x
		/// values before reading. The values returned and the statistics held in the properties
		/// come from the same call.
		/// </summary>
		public Dictionary<double, double> ReadData(string spectraFile, bool fullFileLimits)
		{
			string empty = string.Empty;
			if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
			{
				throw new FileNotFoundException(Globals.ERR22, spectraFile);
			}
			try
			{
				// Two zero limits are taken to mean that no range was set.
				if (_mDouHighLimit == 0.0 && _mDouLowLimit == 0.0)
				{
					fullFileLimits = true;
				}
				if (string.IsNullOrEmpty(_mStrDatablock))
				{
					Datablocks.GetDataBlock getDataBlock = new Datablocks.GetDataBlock();
					getDataBlock.CloneCount = _mUinCloneCount;
					getDataBlock.UnloadFile = false;
					getDataBlock.GetDatablock(spectraFile);
					_mStrDatablock = getDataBlock.DatablockName;
				}
				Parameters.ReadParameters readParameters = new Parameters.ReadParameters();
				readParameters.CloneCount = _mUinCloneCount;
				readParameters.UnloadFile = false;
				readParameters.UseOldMethod = true;
				readParameters.Datablock = _mStrDatablock;
				readParameters.IgnoreMissingParameters = true;
				// The reply keeps this order, so index 0 is FXV (taken as the high limit), 1 is
				// LXV (low), 2 and 3 are the x and y units, 4 the date and 5 the time.
				// IgnoreMissingParameters lets a file lacking one of them still be read.
				List<string> list = new List<string>(new string[6] { "FXV", "LXV", "DXU", "DYU", "DAT", "TIM" });
				readParameters.ReadParameter(list, spectraFile);
				list = (List<string>)readParameters.ParamValues;
				if (fullFileLimits)
				{
					// A value that does not parse leaves the limit at 0.
					double.TryParse(list[0], NumberStyles.Any, CultureInfo.InvariantCulture, out _mDouHighLimit);
					double.TryParse(list[1], NumberStyles.Any, CultureInfo.InvariantCulture, out _mDouLowLimit);
				}
				_mStrXUnits = list[2];
				_mStrYUnits = list[3];
				_mStrMeasureDate = list[4];
				_mStrMeasureTime = list[5];
				// The four commands must run in this order: select the file, select the block, ask
				// for values, then read the range.
				empty = $"READ_FROM_FILE {spectraFile}";
				OPUSDde oPUSDde = new OPUSDde();
				string text = oPUSDde.SendDde(empty);
				if (!Functions.CheckResult(ref text))
				{
					throw new OpusException(empty, text);
				}
				// The clone count from the file selection replaces the one set by the caller, and
				// the unload in the finally uses it.
				_mUinCloneCount = Functions.ExtractCloneCount(text, 2);
				empty = $"READ_FROM_BLOCK {_mStrDatablock}";
				text = oPUSDde.SendDde(empty);
				if (!Functions.CheckResult(ref text))
				{
					throw new OpusException(empty, text);
				}
				empty = "DATA_VALUES";
				text = oPUSDde.SendDde(empty);
				if (!Functions.CheckResult(ref text))
				{
					throw new OpusException(empty, text);
				}
				empty = $"READ_DATA {_mDouHighLimit.ToString(CultureInfo.InvariantCulture.NumberFormat)}-{_mDouLowLimit.ToString(CultureInfo.InvariantCulture.NumberFormat)}";
				text = oPUSDde.SendDde(empty);
				if (!Functions.CheckResult(ref text))
				{
					throw new OpusException(empty, text);
				}
				string[] array = text.Split(new char[1] { '\n' });
				ulong.TryParse(array[2], NumberStyles.Any, CultureInfo.InvariantCulture, out _mUinNumberDataPoints);
				double.TryParse(array[3], NumberStyles.Any, CultureInfo.InvariantCulture, out _mDouHighLimit);
				double.TryParse(array[4], NumberStyles.Any, CultureInfo.InvariantCulture, out _mDouLowLimit);
				// The step between points: high 4000, low 400 and 3601 points give (4000 - 400) /
				// 3600 = 1.
				double num = (_mDouHighLimit - _mDouLowLimit) / (double)(_mUinNumberDataPoints - 1);
				// Starting values that any real reading replaces; with no points read, the minimum
				// stays 9999, the maximum stays -9999 and YSpan becomes -19998.
				_mDouYMinimum = 9999.0;
				_mDouYMaximum = -9999.0;
				double mDouHighLimit = _mDouHighLimit;
				Dictionary<double, double> dictionary = new Dictionary<double, double>();
				for (int i = 6; i < array.GetUpperBound(0) - 1; i++)
				{
					double result;
					double.TryParse(array[i], NumberStyles.Any, CultureInfo.InvariantCulture, out result);
					// Values from the "TR" block are multiplied by 100 before being stored and
					// counted in the statistics.
					if (_mStrDatablock == "TR")
					{
						result *= 100.0;
					}
					// The first value gets the high limit as its key, and each later key is one
					// step lower.
					dictionary.Add(mDouHighLimit, result);
					mDouHighLimit -= num;
					if (result < _mDouYMinimum)
					{
						_mDouYMinimum = result;
					}
					if (result > _mDouYMaximum)
					{
						_mDouYMaximum = result;
					}
				}
				_mDouYSpan = _mDouYMaximum - _mDouYMinimum;
				return dictionary;
			}
			catch (Exception ex)
			{
				ex.Data.Add("spectraFile", spectraFile);
				ex.Data.Add("fullFileLimits", fullFileLimits);
				ex.Data.Add("Files.ReadSpectraData.ReadData", empty);
				throw;
			}
			finally
			{
				if (_mBooUnloadFile)
				{
					UnloadFiles unloadFiles = new UnloadFiles();
					unloadFiles.UnloadFile(spectraFile, _mUinCloneCount);
				}
			}
		}
	}
}
