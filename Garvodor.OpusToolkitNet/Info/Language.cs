/*
 * Asks OPUS for its language over DDE and stores the second field of the checked reply in
 * LanguageName. A failed check raises OpusException. Any exception gets the raw reply attached and
 * is rethrown, and the name is left empty.
 */
using System;

namespace Garvodor.OpusToolkitNet.Info
{
	/// <summary>
	/// get the current OPUS language
	/// </summary>
	public class Language
	{
		#region Private fields

		private string _mStrLanguageName;

		#endregion

		#region Properties

		public string LanguageName
		{
			get { return _mStrLanguageName; }
		}

		#endregion

		public void GetLanguage()
		{
			_mStrLanguageName = String.Empty;
			string result = String.Empty;
			try
			{
				OPUSDde opusDde = new OPUSDde();
				result = opusDde.SendDde("GET_LANGUAGE");
				if (!Functions.CheckResult(ref result))
					throw new OpusException("GET_LANGUAGE", result);
				_mStrLanguageName = Functions.ExtractResult(result, 2);
			}
			catch (Exception e)
			{
				e.Data.Add("result", result);
				throw;
			}
		}
	}
}
