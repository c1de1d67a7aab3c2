/*
 * Asks OPUS for the current user over DDE and stores the second field of the checked reply in
 * UsersName. A failed check raises OpusException, and each exception gets the raw reply attached
 * before it is rethrown.
 */
using System;

namespace Garvodor.OpusToolkitNet.Info
{
	/// <summary>
	/// Get the current user name
	/// </summary>
	public class UserName
	{
		#region private fields

		private string _mStrUserName;

		#endregion

		#region properties

		public string UsersName
		{
			get { return _mStrUserName; }
		}

		#endregion

		public void GetUserName()
		{
			_mStrUserName = String.Empty;
			string result = String.Empty;
			try
			{
				OPUSDde opusDde = new OPUSDde();
				result = opusDde.SendDde("GET_USERNAME");
				if (!Functions.CheckResult(ref result))
					throw new OpusException("GET_USERNAME", result);
				_mStrUserName = Functions.ExtractResult(result, 2);
			}
			catch (Exception e)
			{
				e.Data.Add("result", result);
				throw;
			}
		}
	}
}
