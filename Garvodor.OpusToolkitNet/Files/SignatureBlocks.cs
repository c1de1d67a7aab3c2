/*
 * Reads the digital signature status of a spectrum file, and signs a file, through OPUS DDE
 * commands. The status read selects the file with READ_FROM_FILE, then asks for SIGNATURE_STATUS
 * and keeps the first result field in SignatureStatus. Signing takes a MAC-style id, from the
 * caller or from the spectrometer, and sends a Signature command for the "Spec" block. Both paths
 * unload the file afterwards, except when a status read passes unload false.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Garvodor.OpusToolkitNet;

namespace Garvodor.OpusToolkitNet.Files
{
	public class SignatureBlocks
	{
		private string _mStrSignatureStatus;

		public string SignatureStatus => _mStrSignatureStatus;

		private void Readsignatureblock(string spectraFile, bool unload = true, ushort cloneCount = 0)
		{
			// Cleared first, so a failed call leaves an empty status rather than the one from an
			// earlier call.
			_mStrSignatureStatus = string.Empty;
			string empty = string.Empty;
			if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
			{
				throw new FileNotFoundException(Globals.ERR6, spectraFile);
			}
			try
			{
				empty = $"READ_FROM_FILE {Functions.FormatFilename(spectraFile, cloneCount, "")}";
				OPUSDde oPUSDde = new OPUSDde();
				string text = oPUSDde.SendDde(empty);
				if (!Functions.CheckResult(ref text))
				{
					throw new OpusException(empty, text);
				}
				// The status reply goes straight to ExtractResult without a CheckResult test.
				text = oPUSDde.SendDde("SIGNATURE_STATUS");
				_mStrSignatureStatus = Functions.ExtractResult(text, 0);
			}
			catch (Exception ex)
			{
				ex.Data.Add("spectraFile", spectraFile);
				ex.Data.Add("unload", unload);
				ex.Data.Add("cloneCount", cloneCount);
				ex.Data.Add("Files.SignatureBlocks.Readsignatureblock", empty);
				throw;
			}
			finally
			{
				if (unload)
				{
					UnloadFiles unloadFiles = new UnloadFiles();
					unloadFiles.UnloadFile(spectraFile);
				}
			}
		}

		public void ReadSignatureBlockStatus(string spectraFile)
		{
			Readsignatureblock(spectraFile);
		}

		public void ReadSignatureBlockStatus(string spectraFile, ushort cloneCount)
		{
			Readsignatureblock(spectraFile, unload: true, cloneCount);
		}

		public void ReadSignatureBlockStatus(string spectraFile, bool unload)
		{
			Readsignatureblock(spectraFile, unload);
		}

		public void ReadSignatureBlockStatus(string spectraFile, bool unload, ushort cloneCount)
		{
			Readsignatureblock(spectraFile, unload, cloneCount);
		}

		/// <summary>
		/// An empty macId falls back to the MAC address reported by the spectrometer. If that is
		/// also empty, or the id fails the format test, ArgumentException is thrown before anything
		/// is sent to OPUS.
		/// </summary>
		public void DigitallySignFile(string fileNameAndPath, string macId)
		{
			string empty = string.Empty;
			if (!fileNameAndPath.StartsWith("*") && !File.Exists(fileNameAndPath))
			{
				throw new FileNotFoundException(Globals.ERR22, fileNameAndPath);
			}
			if (string.IsNullOrEmpty(macId))
			{
				Spectrometer spectrometer = new Spectrometer();
				Spectrometer.StruSpectrometerInfo info = default(Spectrometer.StruSpectrometerInfo);
				spectrometer.GetSpectrometerInfo(ref info);
				macId = info.MacAddress;
			}
			if (string.IsNullOrEmpty(macId))
			{
				throw new ArgumentException(Globals.ERR5, "macId");
			}
			// Expects six hex pairs joined by colons or spaces, such as "00:1A:2B:3C:4D:5E".
			Regex regex = new Regex("^(?:[a-fA-F0-9][a-fA-f0-9][: ]){5}[a-fA-F0-9][a-fA-f0-9]$");
			if (!regex.IsMatch(macId))
			{
				throw new ArgumentException(Globals.ERR5, "macId");
			}
			try
			{
				// The file is always addressed with clone count 0 and the "Spec" block.
				string filename = Functions.FormatFilename(fileNameAndPath, 0, "Spec");
				empty = $"Signature ([{filename}], {{SPE=1, SID='{macId}'}});";
				OPUSDde oPUSDde = new OPUSDde();
				string text = oPUSDde.SendDde(empty);
				if (!Functions.CheckResult(ref text))
				{
					throw new OpusException(empty, text);
				}
			}
			catch (Exception ex)
			{
				ex.Data.Add("fileNameAndPath", fileNameAndPath);
				ex.Data.Add("macId", macId);
				ex.Data.Add("Files.SignatureBlocks.DigitallySignFile", empty);
				throw;
			}
			finally
			{
				// The file is unloaded even when signing failed.
				UnloadFiles unloadFiles = new UnloadFiles();
				unloadFiles.UnloadFile(fileNameAndPath, 0);
			}
		}
	}
}
