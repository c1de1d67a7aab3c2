using System;
using System.Collections.Generic;
using System.IO;

namespace Garvodor.OpusToolkitNet.Analysis
{
	/// <summary>
	/// Runs OPUS macros and VBScripts over DDE and returns the values they report back.
	/// </summary>
	public class Macros
	{
		/// <summary>
        /// Run an OPUS macro.
        /// </summary>
        /// <param name="macroFile">OPUS macro file to run (full path)</param>
        /// <param name="parmList">list of parameters to pass to the macro</param>
        /// <returns>list of any values returned.</returns>
		public List<string> RunMacro(string macroFile, List<string> parmList)
		{
			string commandString = string.Empty;

			if (!File.Exists(macroFile))
			{
				throw new FileNotFoundException(Globals.ERR22, macroFile);
			}
			// ReSharper disable EmptyGeneralCatchClause
			try
			{
				//get the path and filename of the macro file
				FileInfo macroFileInfo = new FileInfo(macroFile);
				string macroFilename = macroFileInfo.Name;
				string macroDirectory = macroFileInfo.DirectoryName;

				//parmList should now be a comma separated list of values.
				string strings = string.Join(",", parmList.ToArray());
				// Parameters are joined with commas inside one quoted value, so a parameter that
				// holds a comma reaches the macro as two. Example: ["a", "b,c"] becomes
				// MPA='a,b,c'.
				commandString = string.Format("COMMAND_LINE RunMacro (0, {{MPT='{0}', MFN='{1}', MPA='{2}'}});", macroDirectory,
				                       macroFilename, strings);
				OPUSDde opusDde = new OPUSDde();
				string status = opusDde.SendDde(commandString);
				if (!(Functions.CheckResult(ref status)))
				{
					throw new OpusException(commandString, status);
				}
				List<string> returnStrings = new List<string>();
				string returnValues = Functions.ExtractResult(status, 3);
				if (!(string.IsNullOrEmpty(returnValues)))
				{
					// An empty reply gives an empty list rather than one empty entry.
					returnStrings.AddRange(returnValues.Split(','));
				}
				//remove any whitespace characters
				for (int index = 0;index < returnStrings.Count;index++)
				{
					// Entries are trimmed, so "1, 2" yields "1" and "2".
					returnStrings[index] = returnStrings[index].Trim();
				}
				return returnStrings; //success
			}
			catch (Exception ex)
			{
                ex.Data.Add("macroFile", macroFile);
				foreach (string p in parmList)
				{
                    // The indexer is used instead of Add so parameters build up into one
                    // comma-joined entry; Add would throw on the second one.
                    ex.Data["parmList"] = ex.Data.Contains("parmList") ? ex.Data["parmList"] + "," + p : p;
				}
				ex.Data.Add("Analysis.Macros.RunMacro", commandString);
				throw;
			}
		}

		/// <summary>
        /// Run a VBscript in OPUS environment.
        /// </summary>
        /// <param name="scriptFile">full path to the OPUS VBScript file</param>
        /// <param name="parameter">string containing parameters to pass to the VBScript</param>
        /// <param name="waitToFinish">bool, true if the script should finish before returning to calling program, false otherwise</param>
        /// <param name="hideScript">bool, true to hide the script window, false otherwise</param>
        /// <returns>string containing returned results from the VBScript.</returns>
		public string RunVBScript(string scriptFile, string parameter, bool waitToFinish, bool hideScript)
		{
			string commandString = string.Empty;

			if(!File.Exists(scriptFile))
			{
				throw new FileNotFoundException(Globals.ERR22, scriptFile);
			}
			// ReSharper disable EmptyGeneralCatchClause
			try
			{
				//Have to set the true, false to a value because OPUS doesn't recognize it
				string inputWait = "0";
				if (waitToFinish)
				{
					inputWait = "1";
				}
				string inputHide = "0";
				if (hideScript)
				{
					inputHide = "1";
				}
				commandString = string.Format("COMMAND_LINE VBScript (0, {{VBS='{0}', VBP='{1}', VBW={2}, VBH={3} }});", scriptFile,
				                       parameter, inputWait, inputHide);
				OPUSDde opusDde = new OPUSDde();
				string status = opusDde.SendDde(commandString);
				if (!(Functions.CheckResult(ref status)))
				{
					throw new OpusException(commandString, status);
				}

				// Returned as extracted, with no splitting or trimming, unlike RunMacro.
				return Functions.ExtractResult(status, 3); //success

			}
			catch (Exception ex)
			{
                ex.Data.Add("scriptFile", scriptFile);
                ex.Data.Add("parameter", parameter);
                ex.Data.Add("waitToFinish", waitToFinish);
                ex.Data.Add("hideScript", hideScript);
                ex.Data.Add("Analysis.Macros.RunVBScript", commandString);
                throw;
			}
			
		}
	}
}
