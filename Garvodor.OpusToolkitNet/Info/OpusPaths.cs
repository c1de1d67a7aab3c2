/*
 * Collects OPUS folder paths into one struct. Five of them come from separate DDE queries, and the
 * sixth is the folder holding opus.exe. GetPaths replaces the whole struct on each call. Each DDE
 * query that fails leaves its field empty instead of throwing, so callers must treat an empty
 * string as unknown.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace Garvodor.OpusToolkitNet.Info
{
	/// <summary>
	/// get the various Paths used by an OPUS instance
	/// </summary>
	public class OpusPaths
	{
		#region Nested type: StruOpusPaths

		// ReSharper disable InconsistentNaming
		public struct StruOpusPaths
		{
			/// <summary>
			/// GET_BASEPATH
			/// </summary>
			public string BasePath;
			/// <summary>
			/// GET_WORKPATH
			/// </summary>
			public string WorkPath;
			/// <summary>
			/// GET_DATAPATH
			/// </summary>
			public string DataPath;
			/// <summary>
			/// GET_MULTEVALPATH
			/// </summary>
			public string MultiEvaluationPath;
			/// <summary>
			/// GET_OPUSPATH
			/// </summary>
			public string OpusPath;
			/// <summary>
			/// opus.exe in registry
			/// </summary>
			public string RegistryPath;
		}

		#endregion

		#region private fields

		private StruOpusPaths _mStruOpusPaths;

		#endregion

		#region properties

		public StruOpusPaths OpusPathStructure
		{
			get { return _mStruOpusPaths; }
		}

		#endregion

		/// <summary>
		/// Sends the query name as the DDE command and returns the second field of the reply. It
		/// returns an empty string when the result check fails or any exception occurs.
		/// </summary>
		private string GetPath(string pathName)
		{
			try
			{
				OPUSDde opusDde = new OPUSDde();
				string result = opusDde.SendDde(pathName);
				if (!Functions.CheckResult(ref result))
					return String.Empty;
				return Functions.ExtractResult(result, 2);
			}
			catch (Exception)
			{
				return String.Empty;
			}
		}
		public void GetPaths()
		{
			// A fresh struct means no value from a previous call survives.
			_mStruOpusPaths = new StruOpusPaths();
			_mStruOpusPaths.BasePath = GetPath("GET_BASEPATH");
			_mStruOpusPaths.DataPath = GetPath("GET_DATAPATH");
			_mStruOpusPaths.WorkPath = GetPath("GET_WORKPATH");
			_mStruOpusPaths.OpusPath = GetPath("GET_OPUSPATH");
			_mStruOpusPaths.MultiEvaluationPath = GetPath("GET_MULTEVALPATH");
			_mStruOpusPaths.RegistryPath = GetOpusPath();
		}
		/// <summary>
		/// Returns a folder, not a file path. It first looks for opus.exe beside the executing
		/// assembly. If none is found there, or that lookup throws, it falls back to the registry.
		/// The result is empty when neither lookup finds an existing file.
		/// </summary>
		public string GetOpusPath()
		{
			string opusPath = string.Empty;
			try
			{
				string strPathToExe = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location.ToString(CultureInfo.InvariantCulture));
				if (strPathToExe != null)
					opusPath = Path.Combine(strPathToExe, "opus.exe");
				if (File.Exists(opusPath))
					return strPathToExe;
			}
			catch
			{
				opusPath = string.Empty;
			}
			// try registry HKEY_LOCAL_MACHINE
			RegistryKey localRegistry = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\Opus.Document\protocol\StdFileEditing\server");
			if (localRegistry == null)
				return string.Empty;
			// Reads the default (unnamed) value of the key.
			opusPath = localRegistry.GetValue("").ToString();
			localRegistry.Close();

			char[] invalidPathChars = Path.GetInvalidFileNameChars();

			// Trimming invalid file-name characters at both ends strips wrapping quotes. For
			// example, "C:\Prog\opus.exe" with quotes becomes C:\Prog\opus.exe, which File.Exists
			// can then test.
			opusPath = opusPath.TrimEnd(invalidPathChars);
			opusPath = opusPath.TrimStart(invalidPathChars);
			if (!File.Exists(opusPath))
				opusPath = string.Empty;
			else
				return (Path.GetDirectoryName(opusPath));
			return opusPath;
		}


	}
}
