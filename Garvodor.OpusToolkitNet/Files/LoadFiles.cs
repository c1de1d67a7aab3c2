/*
 * Loads a spectrum file into OPUS with a Load DDE command and remembers the clone count OPUS
 * reports for it. Later calls on other classes can use that count to address this loaded copy.
 */
using System;
using System.IO;
using Garvodor.OpusToolkitNet;

namespace Garvodor.OpusToolkitNet.Files
{
	public class LoadFiles
	{
		/// <summary>
		/// Read-only from outside; updated after each successful load, so it holds the count from
		/// the most recent load.
		/// </summary>
		private ushort _mUinCloneCount;

		public ushort CloneCount => _mUinCloneCount;

		private void Loadfile(string filePath, string fileName)
		{
			string empty = string.Empty;
			if (string.IsNullOrEmpty(filePath.Trim()))
			{
				throw new ArgumentException(Globals.ERR5, "filePath");
			}
			if (string.IsNullOrEmpty(fileName.Trim()))
			{
				throw new ArgumentException(Globals.ERR5, "fileName");
			}
			try
			{
				empty = $"COMMAND_LINE Load (0, {{COF=0, DAP='{filePath}', DAF='{fileName}'}});";
				string text = new OPUSDde().SendDde(empty);
				if (!Functions.CheckResult(ref text))
				{
					throw new OpusException(empty, text);
				}
				// The clone count is taken from the reply through Functions.ExtractCloneCount at
				// position 3.
				_mUinCloneCount = Functions.ExtractCloneCount(text, 3);
			}
			catch (Exception ex)
			{
				ex.Data.Add("filePath", filePath);
				ex.Data.Add("fileName", fileName);
				ex.Data.Add("Files.LoadFiles.Loadfile", empty);
				throw;
			}
		}

		public void LoadFile(string filePath, string fileName)
		{
			Loadfile(filePath, fileName);
		}

		/// <summary>
		/// A path starting with "*" skips the existence check. Otherwise the path is split into
		/// directory and name, as the Load command takes DAP and DAF separately.
		/// </summary>
		public void LoadFile(string fileNameAndPath)
		{
			if (!fileNameAndPath.StartsWith("*") && !File.Exists(fileNameAndPath))
			{
				throw new FileNotFoundException(Globals.ERR22, fileNameAndPath);
			}
			string fileName = Path.GetFileName(fileNameAndPath);
			string directoryName = Path.GetDirectoryName(fileNameAndPath);
			Loadfile(directoryName, fileName);
		}
	}
}
