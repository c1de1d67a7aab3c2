/*
 * Fills OpusVersion in one of two ways and reports success as a bool instead of throwing. One way
 * asks the running OPUS for GET_VERSION over DDE; the other reads ProductVersion from a given
 * executable. Both clear the field first, so a failure leaves it empty. IsOpus78 runs the DDE
 * query and then compares the text with 20170810 as an integer.
 */
using System;
using System.Diagnostics;

namespace Garvodor.OpusToolkitNet.Info
{
	/// <summary>
	/// Returns the OPUS version as string 
	/// </summary>
	public class GetOpusVersion
	{
		#region private fields

		private string _mStrOpusVersion;

		#endregion

		#region properties

		public string OpusVersion
		{
			get { return _mStrOpusVersion; }
		}

		#endregion

		public bool GetVersion()
		{
			_mStrOpusVersion = String.Empty;
			try
			{
				OPUSDde opusDde = new OPUSDde();
				string result = opusDde.SendDde("GET_VERSION");
				if (string.IsNullOrEmpty(result))
					return false;
				// Only the text before the first newline is kept; a reply with no newline is kept
				// whole.
				string[] versionOpus = result.Split(new[] {'\n'});
				_mStrOpusVersion = versionOpus[0];
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		public bool GetVersion(string exeFile)
		{
			_mStrOpusVersion = String.Empty;
			try
			{
				FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(exeFile);
				_mStrOpusVersion = versionInfo.ProductVersion;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		public bool IsOpus78()
		{
			GetVersion();
			int iOpusVersion;
			// Text that is not a plain integer, such as a dotted version, or an empty value from a
			// failed query, gives false.
			if (int.TryParse(_mStrOpusVersion, out iOpusVersion))
				if (iOpusVersion >= 20170810)
					return true;
			return false;
		}
	}
}
