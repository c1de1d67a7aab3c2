/*
 * Saves spectrum files held in OPUS through its Save and SaveAs DDE commands, either in place or
 * as a new file in another format. The public overloads only fill in defaults for two private
 * workers. SaveOpusFile sends Save with fixed options, while saveas builds every SaveAs option
 * from its flags. Both check that the file exists unless the name starts with "*", and both attach
 * all their arguments to any exception before rethrowing it.
 */
using System;
using System.IO;
using Garvodor.OpusToolkitNet;

namespace Garvodor.OpusToolkitNet.Files
{
	public class SaveSpectra
	{
		/// <summary>
		/// The numbers are sent as the COF option of SaveAs. Opus is 0, so it adds no flag.
		/// </summary>
		public enum EnumFileType
		{
			Opus = 0,
			Jcamp = 0x20,
			Galactic = 256,
			Piroutte = 0x400,
			Envi = 0x800,
			Matlab4 = 0x8000,
			Matlab5 = 0x10000
		}

		/// <summary>
		/// Saves the file in place with OEX='0' and COF=130. The unload in the finally does not
		/// pass cloneCount.
		/// </summary>
		private void SaveOpusFile(string spectraFile, ushort cloneCount = 0, bool unloadFile = true)
		{
			string text = string.Empty;
			if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
			{
				throw new FileNotFoundException(Globals.ERR1, spectraFile);
			}
			try
			{
				text = string.Format("COMMAND_LINE Save ([{0}], {{OEX='0', COF=130}});", Functions.FormatFilename(spectraFile, cloneCount, ""));
				string text2 = new OPUSDde().SendDde(text);
				if (!Functions.CheckResult(ref text2))
				{
					throw new OpusException(text, text2);
				}
			}
			catch (Exception ex)
			{
				ex.Data.Add("spectraFile", spectraFile);
				ex.Data.Add("cloneCount", cloneCount);
				ex.Data.Add("unloadFile", unloadFile);
				ex.Data.Add("Files.SaveSpectra.SaveOpusFile", text);
				throw;
			}
			finally
			{
				if (unloadFile)
				{
					UnloadFiles unloadFiles = new UnloadFiles();
					unloadFiles.UnloadFile(spectraFile);
				}
			}
		}

		public void SaveOpusSpectraFile(string spectraFile)
		{
			SaveOpusFile(spectraFile, 0, unloadFile: true);
		}

		public void SaveOpusSpectraFile(string spectraFile, bool unloadFile)
		{
			SaveOpusFile(spectraFile, 0, unloadFile);
		}

		public void SaveOpusSpectraFile(string spectraFile, ushort cloneCount)
		{
			SaveOpusFile(spectraFile, cloneCount);
		}

		public void SaveOpusSpectraFile(string spectraFile, ushort cloneCount, bool unloadFile)
		{
			SaveOpusFile(spectraFile, cloneCount, unloadFile);
		}

		/// <summary>
		/// Writes a copy named newFileName into newFilePath, creating the folder if needed. The
		/// flags are mapped to option text as follows: each bool becomes '1' or '0' and the format
		/// becomes the COF number. The source file is always unloaded at the end, whether the save
		/// succeeded or not.
		/// </summary>
		private void saveas(string spectraFile, string newFileName, string newFilePath, ushort cloneCount = 0, EnumFileType saveAsType = EnumFileType.Opus, bool saveAll = true, bool removeAllCopies = false, bool moveFile = false, bool overWrite = false, int dpa = 5, int dpo = 5, string separator = ",", bool yValuesOnly = false, bool allDataPoints = true, bool useBase64 = false, bool isDpt = false, bool isXml = false)
		{
			string text = string.Empty;
			if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
			{
				throw new FileNotFoundException(Globals.ERR6, spectraFile);
			}
			if (string.IsNullOrEmpty(newFileName))
			{
				throw new ArgumentNullException("newFileName", Globals.ERR5);
			}
			if (string.IsNullOrEmpty(newFilePath))
			{
				throw new ArgumentNullException("newFilePath", Globals.ERR5);
			}
			try
			{
				if (!Directory.Exists(newFilePath))
				{
					Directory.CreateDirectory(newFilePath);
				}
				string text2 = string.Format("[{0}]", Functions.FormatFilename(spectraFile, cloneCount, ""));
				string text3 = "0";
				if (overWrite)
				{
					text3 = "1";
				}
				// isDpt replaces the chosen type with 0x40, and isXml replaces it with 0x2000,
				// winning if both are set. removeAllCopies then adds 16, so Jcamp (0x20) with
				// removeAllCopies gives COF=48.
				int num = (int)saveAsType;
				if (isDpt)
				{
					num = 0x40;
				}
				if (isXml)
				{
					num = 0x2000;
				}
				if (removeAllCopies)
				{
					num += 16;
				}
				string text4 = "0";
				if (yValuesOnly)
				{
					text4 = "1";
				}
				string text5 = "0";
				if (allDataPoints)
				{
					text5 = "1";
				}
				string text6 = "0";
				if (useBase64)
				{
					text6 = "1";
				}
				// Doubled braces give literal braces. Each placeholder fills one option: DAP is
				// the folder, OEX the overwrite flag, SAN the name, DPA and DPO the digit counts,
				// SEP the separator, YON y-only, ADP all points and X64 base64.
				text = string.Format("COMMAND_LINE SaveAs ({0}, {{DAP='{1}', OEX='{2}', SAN='{3}', COF={4}, DPA={5}, DPO={6}, SEP='{7}', YON='{8}', ADP='{9}', X64='{10}'}});", text2, newFilePath, text3, newFileName, num, dpa, dpo, separator, text4, text5, text6);
				string text7 = new OPUSDde().SendDde(text);
				if (!Functions.CheckResult(ref text7))
				{
					throw new OpusException(text, text7);
				}
			}
			catch (Exception ex)
			{
				ex.Data.Add("spectraFile", spectraFile);
				ex.Data.Add("newFileName", newFileName);
				ex.Data.Add("newFilePath", newFilePath);
				ex.Data.Add("cloneCount", cloneCount);
				ex.Data.Add("saveAsType", saveAsType);
				ex.Data.Add("saveAll", saveAll);
				ex.Data.Add("removeAllCopies", removeAllCopies);
				ex.Data.Add("moveFile", moveFile);
				ex.Data.Add("overWrite", overWrite);
				ex.Data.Add("dpa", dpa);
				ex.Data.Add("dpo", dpo);
				ex.Data.Add("separator", separator);
				ex.Data.Add("yValuesOnly", yValuesOnly);
				ex.Data.Add("allDataPoints", allDataPoints);
				ex.Data.Add("useBase64", useBase64);
				ex.Data.Add("isDpt", isDpt);
				ex.Data.Add("isXml", isXml);
				ex.Data.Add("Files.SaveSpectra.saveas", text);
				throw;
			}
			finally
			{
				UnloadFiles unloadFiles = new UnloadFiles();
				unloadFiles.UnloadFile(spectraFile);
			}
		}

		public void SaveOpusFileAs(string spectraFile, string newFileName, string newFilePath, ushort cloneCount, EnumFileType saveAsType, bool overWrite, bool saveAll, bool removeAllCopies, bool moveFile)
		{
			saveas(spectraFile, newFileName, newFilePath, cloneCount, saveAsType, saveAll, removeAllCopies, moveFile, overWrite);
		}

		public void SaveOpusFileAs(string spectraFile, string newFileName, string newFilePath, EnumFileType saveAsType, bool overWrite, bool saveAll, bool removeAllCopies, bool moveFile)
		{
			saveas(spectraFile, newFileName, newFilePath, 0, saveAsType, saveAll, removeAllCopies, moveFile, overWrite);
		}

		public void SaveOpusFileAs(string spectraFile, string newFileName, string newFilePath, EnumFileType saveAsType, bool overWrite)
		{
			saveas(spectraFile, newFileName, newFilePath, 0, saveAsType, saveAll: false, removeAllCopies: false, moveFile: false, overWrite);
		}

		public void SaveOpusAsDPT(string spectraFile, string newFileName, string newFilePath, ushort cloneCount, bool removeAllCopies, bool overWrite, int abscissa, int ordinal, string separator, bool yValuesOnly, bool allDataPoints)
		{
			// The DPT overloads always pass useBase64 true; the type argument is irrelevant, since
			// isDpt sets the COF value.
			saveas(spectraFile, newFileName, newFilePath, cloneCount, EnumFileType.Opus, saveAll: true, removeAllCopies, moveFile: false, overWrite, abscissa, ordinal, separator, yValuesOnly, allDataPoints, useBase64: true, isDpt: true);
		}

		public void SaveOpusAsDPT(string spectraFile, string newFileName, string newFilePath, bool removeAllCopies, bool overWrite, int abscissa, int ordinal, string separator, bool yValuesOnly, bool allDataPoints)
		{
			saveas(spectraFile, newFileName, newFilePath, 0, EnumFileType.Opus, saveAll: true, removeAllCopies, moveFile: false, overWrite, abscissa, ordinal, separator, yValuesOnly, allDataPoints, useBase64: true, isDpt: true);
		}

		public void SaveOpusAsXML(string spectraFile, string newFileName, string newFilePath, ushort cloneCount, bool removeAllCopies, bool overWrite, bool useBase64)
		{
			// The XML overloads pass fixed defaults for the DPT-only options and allDataPoints
			// false, so ADP is '0'.
			saveas(spectraFile, newFileName, newFilePath, cloneCount, EnumFileType.Opus, saveAll: true, removeAllCopies, moveFile: false, overWrite, 5, 5, ",", yValuesOnly: false, allDataPoints: false, useBase64, isDpt: false, isXml: true);
		}

		public void SaveOpusAsXML(string spectraFile, string newFileName, string newFilePath, bool removeAllCopies, bool overWrite, bool useBase64)
		{
			saveas(spectraFile, newFileName, newFilePath, 0, EnumFileType.Opus, saveAll: true, removeAllCopies, moveFile: false, overWrite, 5, 5, ",", yValuesOnly: false, allDataPoints: false, useBase64, isDpt: false, isXml: true);
		}

		public void SaveOpusAsXML(string spectraFile, string newFileName, string newFilePath, bool removeAllCopies, bool overWrite)
		{
			saveas(spectraFile, newFileName, newFilePath, 0, EnumFileType.Opus, saveAll: true, removeAllCopies, moveFile: false, overWrite, 5, 5, ",", yValuesOnly: false, allDataPoints: false, useBase64: false, isDpt: false, isXml: true);
		}
	}
}
