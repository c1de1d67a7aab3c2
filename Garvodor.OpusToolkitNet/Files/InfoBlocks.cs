/*
 * Reads and writes the title/value pairs of a spectrum file's info block by talking to OPUS. Each
 * pair lives in two numbered parameters: Tnn holds the title stored with a "TEXT:" prefix, and Inn
 * holds the value, for nn from 01 to 99. Every public method first looks up the file's data block
 * name through Datablocks.GetDataBlock and caches it, then reads through Parameters.ReadParameters
 * or writes with an InfoInput DDE command. The file is unloaded in a finally block unless
 * UnloadFile was set to false, and writing also saves the file first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Garvodor.OpusToolkitNet;

namespace Garvodor.OpusToolkitNet.Files
{
	public class InfoBlocks
	{
		/// <summary>
		/// Clone count passed to every OPUS call so the right loaded copy of the file is addressed;
		/// it stays 0 until set.
		/// </summary>
		private ushort _mUinCloneCount;

		/// <summary>
		/// Cached data block name; once filled, later calls on this instance skip the lookup, even
		/// for another file.
		/// </summary>
		private string _mStrDatablock;

		/// <summary>
		/// Set to false to keep the file loaded after a call, for example when chaining several
		/// calls on one file.
		/// </summary>
		private bool _mBooUnloadFile = true;

		public ushort CloneCount
		{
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

		/// <summary>
		/// Flattens the dictionary overload into the titles alone or the values alone, keeping
		/// their order. The file check is repeated here so a missing file fails before any OPUS
		/// work.
		/// </summary>
		public List<string> ReadInfoBlock(string spectraFile, bool getValues)
		{
			if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
			{
				throw new FileNotFoundException(Globals.ERR6, spectraFile);
			}
			List<string> list = new List<string>();
			foreach (KeyValuePair<string, string> item in ReadInfoBlock(spectraFile))
			{
				if (getValues)
				{
					list.Add(item.Value);
				}
				else
				{
					list.Add(item.Key);
				}
			}
			return list;
		}

		/// <summary>
		/// Reads pairs 01, 02, … in turn until a title read fails. A failure inside the loop is not
		/// an error: the catch below ends the scan and the pairs read so far are returned. Only
		/// failures outside the loop get the file and parameter name attached and are rethrown.
		/// </summary>
		public Dictionary<string, string> ReadInfoBlock(string spectraFile)
		{
			string empty = string.Empty;
			if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
			{
				throw new FileNotFoundException(Globals.ERR6, spectraFile);
			}
			try
			{
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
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
				readParameters.UseOldMethod = true;
				readParameters.UnloadFile = false;
				string text = string.Empty;
				string text2 = string.Empty;
				int num = 0;
				try
				{
					// The loop has no count limit; it stops only when ReadParameter for a title
					// throws, or when Add throws on a duplicate title. Both are caught at the
					// inner catch.
					while (num >= 0)
					{
						num++;
						string text3 = "T";
						// Builds a two-digit name: num 5 gives "T05" and num 12 gives "T12".
						empty = ((num >= 10) ? (text3 + num.ToString(CultureInfo.InvariantCulture)) : $"{text3}0{num}");
						readParameters.ReadParameter(empty, spectraFile);
						// text3 is still "T" here, so the first five characters are always cut,
						// removing the "TEXT:" prefix that WriteInfoBlock puts in front of each
						// title.
						text = ((text3 != "I") ? readParameters.ParamValues.ToString().Substring(5) : readParameters.ParamValues.ToString());
						text3 = "I";
						empty = ((num >= 10) ? (text3 + num.ToString(CultureInfo.InvariantCulture)) : $"{text3}0{num}");
						// A title with no matching value is still kept, with an empty string as
						// its value.
						try
						{
							text2 = string.Empty;
							readParameters.ReadParameter(empty, spectraFile);
							text2 = ((text3 != "I") ? readParameters.ParamValues.ToString().Substring(5) : readParameters.ParamValues.ToString());
						}
						catch (Exception)
						{
						}
						dictionary.Add(text, text2);
					}
					return dictionary;
				}
				catch (Exception)
				{
					// Swallowing the exception here is how the scan ends normally.
					num = -1;
				}
				return dictionary;
			}
			catch (Exception ex)
			{
				ex.Data.Add("spectraFile", spectraFile);
				ex.Data.Add("parm", empty);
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

		public string ReadInfoBlockItem(string spectraFile, uint itemIndex, bool getValues)
		{
			string empty = string.Empty;
			if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
			{
				throw new FileNotFoundException(Globals.ERR6, spectraFile);
			}
			if (itemIndex < 1 || itemIndex > 99)
			{
				throw new ArgumentOutOfRangeException("itemIndex", itemIndex, Globals.ERR5);
			}
			try
			{
				if (string.IsNullOrEmpty(_mStrDatablock))
				{
					Datablocks.GetDataBlock getDataBlock = new Datablocks.GetDataBlock();
					getDataBlock.CloneCount = _mUinCloneCount;
					getDataBlock.UnloadFile = false;
					getDataBlock.GetDatablock(spectraFile);
					_mStrDatablock = getDataBlock.DatablockName;
				}
				string text = "T";
				if (getValues)
				{
					text = "I";
				}
				Parameters.ReadParameters readParameters = new Parameters.ReadParameters();
				readParameters.CloneCount = _mUinCloneCount;
				readParameters.UseOldMethod = true;
				readParameters.UnloadFile = false;
				// itemIndex 7 with getValues true gives "I07"; itemIndex 23 gives "I23".
				empty = ((itemIndex < 10) ? $"{text}0{itemIndex}" : (text + itemIndex.ToString(CultureInfo.InvariantCulture)));
				try
				{
					readParameters.ReadParameter(empty, spectraFile);
					if (getValues)
					{
						return readParameters.ParamValues.ToString();
					}
					return readParameters.ParamValues.ToString().Substring(5);
				}
				catch (Exception)
				{
					return string.Empty;
				}
			}
			catch (Exception ex)
			{
				ex.Data.Add("spectraFile", spectraFile);
				ex.Data.Add("itemIndex", itemIndex);
				ex.Data.Add("getValues", getValues);
				ex.Data.Add("parm", empty);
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

		/// <summary>
		/// Writes every pair in items in one InfoInput command, numbering them from 01 in
		/// enumeration order, so any pairs already in the file at those numbers are replaced. An
		/// empty dictionary returns at once, before the file check and before any save or unload.
		/// </summary>
		public void WriteInfoBlock(string spectraFile, Dictionary<string, string> items)
		{
			string empty = string.Empty;
			if (items.Count == 0)
			{
				return;
			}
			if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
			{
				throw new FileNotFoundException(Globals.ERR6, spectraFile);
			}
			try
			{
				if (string.IsNullOrEmpty(_mStrDatablock))
				{
					Datablocks.GetDataBlock getDataBlock = new Datablocks.GetDataBlock();
					getDataBlock.CloneCount = _mUinCloneCount;
					getDataBlock.UnloadFile = false;
					getDataBlock.GetDatablock(spectraFile);
					_mStrDatablock = getDataBlock.DatablockName;
				}
				string text = string.Empty;
				int num = 0;
				foreach (KeyValuePair<string, string> item in items)
				{
					num++;
					// Each pair adds, for example, "I01='value',T01='TEXT:title'," with key and
					// value trimmed; the trailing comma is left in the command.
					text = ((num >= 10) ? (text + $"I{num}='{item.Value.Trim()}',T{num}='TEXT:{item.Key.Trim()}',") : (text + $"I0{num}='{item.Value.Trim()}',T0{num}='TEXT:{item.Key.Trim()}',"));
				}
				string filename = Functions.FormatFilename(spectraFile, _mUinCloneCount, _mStrDatablock);
				// The doubled braces produce literal braces around the pair list, e.g.
				// COMMAND_LINE InfoInput([file],{I01='v',T01='TEXT:k',});
				empty = $"COMMAND_LINE InfoInput([{filename}],{{{text}}});";
				OPUSDde oPUSDde = new OPUSDde();
				string text2 = oPUSDde.SendDde(empty);
				if (!Functions.CheckResult(ref text2))
				{
					throw new OpusException(empty, text2);
				}
			}
			catch (Exception ex)
			{
				ex.Data.Add("spectraFile", spectraFile);
				foreach (KeyValuePair<string, string> item2 in items)
				{
					ex.Data.Add(item2.Key, item2.Value);
				}
				ex.Data.Add("Files.InfoBlocks.WriteInfoBlock", empty);
				throw;
			}
			finally
			{
				// The save runs even when the write failed, and it always keeps the file loaded so
				// that the unload below is controlled only by UnloadFile.
				SaveSpectra saveSpectra = new SaveSpectra();
				saveSpectra.SaveOpusSpectraFile(spectraFile, _mUinCloneCount, unloadFile: false);
				if (_mBooUnloadFile)
				{
					UnloadFiles unloadFiles = new UnloadFiles();
					unloadFiles.UnloadFile(spectraFile, _mUinCloneCount);
				}
			}
		}
	}
}
