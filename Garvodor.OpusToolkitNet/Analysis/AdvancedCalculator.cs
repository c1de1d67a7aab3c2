using System;
using System.Globalization;
using System.IO;
using Garvodor.OpusToolkitNet.Datablocks;
using Garvodor.OpusToolkitNet.Files;

namespace Garvodor.OpusToolkitNet.Analysis
{
	/// <summary>
	/// Builds an OPUS calculator command from a user formula, sends it over DDE and returns the
	/// path of the resulting spectrum. Datablock names and clone counts are kept in fields, so
	/// values found or changed in one call carry over to later calls on the same instance.
	/// </summary>
	public class AdvancedCalculator
	{

		#region Global Variables

		/// <summary>OPUS clone count</summary>
		ushort _mUinCloneCountFileOne;

		/// <summary>OPUS file clone count</summary>
		ushort _mUinCloneCountFileTwo;

		/// <summary>OPUS datablock name</summary>
		string _mStrDataBlockFileOne;

		/// <summary>OPUS datablock name</summary>
		string _mStrDataBlockFileTwo;

		/// <summary>
		/// Files are unloaded after each calculation unless this is set to false.
		/// </summary>
		bool _mBooUnloadFile = true;
		#endregion

		#region Properties

			/// <summary>True, unload files after advanced calculation function</summary>
		public bool UnloadFile
		{
			set { _mBooUnloadFile = value; }
		}

		/// <summary>OPUS file clone count</summary>
		public ushort CloneCountFileOne
		{
			get { return _mUinCloneCountFileOne; }
			set { _mUinCloneCountFileOne = value; }
		}

		/// <summary>OPUS file clone count</summary>
		public ushort CloneCountFileTwo
		{
			set { _mUinCloneCountFileTwo = value; }
		}

		/// <summary>OPUS datablock name</summary>
		public string DataBlockFileOne
		{
			set { _mStrDataBlockFileOne = value; }
		}

		/// <summary>OPUS datablock name</summary>
		public string DataBlockFileTwo
		{
			set { _mStrDataBlockFileTwo = value; }
		}
		#endregion

		#region Functions

		/// <summary>
		/// Function that will create a advanced calc command string
		/// and send it to OPUS for operation.
		/// </summary>
		/// <param name="calculation">String containing user defined calculation string</param>
		/// <param name="fileOne">String containing full path to spectra file one</param>
		/// <param name="fileTwo">Optional String containing full path to spectra file two</param>
		/// <param name="overwriteFileOne">overwrite spectra file one with new spectrum</param>
		/// <param name="saveFile">True, save spectrum file after created, False do not save spectrum file</param>
		/// <returns>string containing the newly calculated spectrum</returns>
		string Calc(string calculation, string fileOne, string fileTwo = "", bool overwriteFileOne = false, bool saveFile = false)
		{
			#region Local Variables

			/// <summary>OPUS command string</summary>
			string commandString = string.Empty;

			/// <summary>Spectra file path</summary>
			string filename = string.Empty;

			#endregion

			#region File Exists?

			//spectra file used in command exists?
			if (!fileOne.StartsWith("*") && !File.Exists(fileOne))
			{
				// Names starting with "*" are not checked on disk and are passed to OPUS as they
				// are.
				throw new FileNotFoundException(Globals.ERR22,fileOne);
			}

			// fileTwo must not be null. An empty string means a one-file calculation and skips the
			// check.
			if ((!fileTwo.StartsWith("*")) && (!string.IsNullOrEmpty(fileTwo)) && (!File.Exists(fileTwo)))
			{
				throw new FileNotFoundException(Globals.ERR22, fileTwo);
			}

			// The formula goes through string.Format. {0} becomes the bracketed first file and {1}
			// the second. Any other literal brace must be doubled, and {1} with no second file
			// makes Format throw.
			if (!calculation.Contains("{0}"))
			{
				throw new ArgumentException(Globals.ERR33, "calculation");
			}
			#endregion
			// ReSharper disable EmptyGeneralCatchClause
			try
			{
				// The command is built before sending so the catch block can attach it to the
				// exception.
				commandString = CreateCommandString(calculation, fileOne, fileTwo, overwriteFileOne);
				OPUSDde opusDde = new OPUSDde();
				string statusString = opusDde.SendDde(commandString);
				// Any status containing "spectrum", in any case, is treated as an error before the
				// general result check.
				if (statusString.ToLowerInvariant().Contains("spectrum"))
				{
					throw new OpusException(commandString, Globals.ERR34);
				}
				// statusString is passed by ref, so the parsing below sees whatever CheckResult
				// leaves in it.
				if (!(Functions.CheckResult(ref statusString)))
				{
					throw new OpusException(commandString, statusString);
				}

				if (overwriteFileOne)
				{
					// The new clone count replaces the field, so the save below and the unload in
					// finally target the overwritten clone.
					_mUinCloneCountFileOne = Functions.ExtractCloneCount(statusString, 2);
				}

				//does user want to overwrite file1?
				if (overwriteFileOne)
				{
					filename = fileOne;

					//does user want to save overwritten file1?
					if (saveFile)
					{
						SaveSpectra saveSpectra = new SaveSpectra();
						saveSpectra.SaveOpusSpectraFile(fileOne, _mUinCloneCountFileOne, false);
					}
				}
				else
				{
					// The new file name is the text between the first two double quotes. A status
					// with no quote throws IndexOutOfRangeException, which the catch block
					// rethrows.
					filename = statusString.Split('"')[1];
				}

				return filename; //success
			}
			catch (Exception ex)
			{
                ex.Data.Add("calculation", calculation);
                ex.Data.Add("fileOne", fileOne);
                ex.Data.Add("fileTwo", fileTwo);
                ex.Data.Add("overwriteFileOne", overwriteFileOne);
                ex.Data.Add("saveFile", saveFile);
                ex.Data.Add("Analysis.AdvancedCalculator.Calc", commandString);
				// A bare throw keeps the original stack trace after the context is added.
				throw;
			}
			finally
			{
				// This runs on success and failure. filename is still empty if the failure came
				// before it was set, and fileTwo is passed even when empty.
				if (_mBooUnloadFile)
				{
					UnloadFiles unloadFiles = new UnloadFiles();
					unloadFiles.UnloadFile(fileOne, _mUinCloneCountFileOne);
					unloadFiles.UnloadFile(fileTwo, _mUinCloneCountFileTwo);
					unloadFiles.UnloadFile(filename, 0);
				}
			}
		}

		/// <summary>
		/// creates a comma delimited string of spectra files and optional data block
		/// and then calls the advanced calculator.
		/// </summary>
		/// <param name="calculation">user defined calculation string</param>
		/// <param name="fileOne">string, full path to spectra file</param>
		/// <param name="fileTwo">optional string, file used in calculation</param>
		/// <param name="overwriteFileOne">overwrite spectra file one with new spectrum</param>
		/// <returns>full path to spectrum file never saved to disk</returns>
		string CreateCommandString(string calculation, string fileOne, string fileTwo, bool overwriteFileOne)
		{
			#region Local variables

			/// <summary>OPUS command string</summary>
			string commandString;

			#endregion

			// One lookup object serves both files. CloneCount and UnloadFile are reset before each
			// use.
			GetDataBlock dataBlock = new GetDataBlock();

			//current spectra file was specified and no data block specified?
			if (string.IsNullOrEmpty(_mStrDataBlockFileOne))
			{
				//get highest avialable data block
				dataBlock.CloneCount = _mUinCloneCountFileOne;
				// The file stays loaded for the DDE command that follows. Unloading is left to
				// Calc's finally block.
				dataBlock.UnloadFile = false;
				dataBlock.GetDatablock(fileOne);
				// The result is stored in the field, so later calls on this instance skip the
				// lookup.
				_mStrDataBlockFileOne = dataBlock.DatablockName;
			}

			//second spectra file was specified and no data block specified?
			if (string.IsNullOrEmpty(_mStrDataBlockFileTwo) && !string.IsNullOrEmpty(fileTwo))
			{
				//get highest avialable data block
				dataBlock.CloneCount = _mUinCloneCountFileTwo;
				dataBlock.UnloadFile = false;
				dataBlock.GetDatablock(fileTwo);
				_mStrDataBlockFileTwo = dataBlock.DatablockName;
			}

			//format parameters
			
			string formatFileOne = "[" + FormatFilename(fileOne, _mUinCloneCountFileOne, _mStrDataBlockFileOne) + "]";
			string formatFileTwo = string.Empty;
			if (!string.IsNullOrEmpty(fileTwo))
			{
				// Stays empty for a one-file calculation, and that choice picks the command layout
				// below.
				formatFileTwo = "[" + FormatFilename(fileTwo, _mUinCloneCountFileTwo, _mStrDataBlockFileTwo) + "]";
			}

			//user wants to overwite file one?
			string command = "Calculator";
			if (overwriteFileOne)
			{
				// Calculate writes the result into file one, while Calculator creates a new
				// spectrum.
				command = "Calculate";
			}

			//create the OPUS command string
			if (string.IsNullOrEmpty(formatFileTwo)) //no second file
			{
				// Example: formula "{0}*2", file C:\a.0, clone 0, datablock AB gives Calculator
				// (["C:\a.0":AB], {FOR='["C:\a.0":AB]*2'});
				string formattedCalculation = string.Format(calculation, formatFileOne);
				// The doubled braces produce the literal { } around the FOR parameter.
				commandString = string.Format("{0} ({1}, {{FOR='{2}'}});", command, formatFileOne, formattedCalculation);
			}
			else //second file
			{
				string formattedCalculation = string.Format(calculation, formatFileOne, formatFileTwo);
				// Both bracketed files are written next to each other with no separator, as in
				// ["a"][b"].
				commandString = string.Format("{0} ({1}{2}, {{FOR='{3}'}});", command, formatFileOne, formatFileTwo,
				                              formattedCalculation);
			}

			//return string
			return commandString;
		}

		/// <summary>
		/// If clonecount is 0 then no clonecount will be added.
		/// If datablock is empty then no datablock will be added.
		/// Else OPUS file requires clonecount = 0 and datablock = empty.
		/// </summary>
		/// <param name="filename">full path to OPUS spectra file</param>
		/// <param name="clonecount">OPUS clonecnt, default = 0</param>
		/// <param name="datablock">OPUS datablock, default is empty</param>
		/// <returns>formatted spectra file string</returns>
		string FormatFilename(string filename, ushort clonecount = 0, string datablock = "")
		{
			// Example: C:\a.0 with clone 3 and datablock AB gives "C:\a.0"3:AB. With clone 0 and
			// no datablock it gives "C:\a.0".
			string formatted = string.Format("{0}{1}{2}", '"', filename, '"');

			//do we need clonecount?
			if (clonecount > 0)
			{
				// Invariant culture keeps the clone digits free of local number formatting.
				formatted +=  string.Format("{0}",clonecount.ToString(CultureInfo.InvariantCulture));
			}
			//do we need the datablock?
// ReSharper disable once ReplaceWithStringIsNullOrEmpty
			if (!(string.IsNullOrEmpty(datablock))) 
			{
				formatted += string.Format(":{0}", datablock);
			}
			return formatted;
		}

        /// <summary>
        /// user configurable function to allow the combination of multiple data
        /// spectra to create a new spectrum
        /// </summary>
        /// <param name="formulaString">String containing user defined formula</param>
        /// <param name="fileOne">First data spectra file to evaluate in formula</param>
        /// <param name="fileTwo">Second data spectra file to evaluate in formula1</param>
        /// <returns>String containing the full path to the newly created spectrum</returns>
		public string Calculator(string formulaString, string fileOne, string fileTwo)
        {
            // Makes a new spectrum. File one is neither overwritten nor saved.
            return Calc(formulaString, fileOne, fileTwo);
        }

        /// <summary>
        /// user configurable function to allow the combination of multiple data
        /// spectra to create a new spectrum
        /// </summary>
        /// <param name="formulaString">String containing user defined formula</param>
        /// <param name="fileOne">First data spectra file to evaluate in formula</param>
        /// <param name="fileTwo">Second data spectra file to evaluate in formula1</param>
        /// <param name="saveFile">True, save spectra file after calculation, False do not save file</param>
        /// <returns>String containing the full path to the calculated spectrum</returns>
        public string Calculate(string formulaString, string fileOne, string fileTwo, bool saveFile)
        {
            // Overwrites file one with the result and saves it only when saveFile is true.
            return Calc(formulaString, fileOne, fileTwo, true, saveFile);
        }
        #endregion
	}
}
