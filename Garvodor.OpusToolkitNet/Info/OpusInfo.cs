using System;

namespace Garvodor.OpusToolkitNet.Info
{
	/// <summary>
	/// get some general ;-) infos about the current OPUS instance
	/// </summary>
	public class OpusInfo
	{
		/// <summary>
		/// Returns the current status line from OPUS.
		/// 1..bottom left, 2..bottom right
		/// 
		/// If no file is loaded anymore, OPUS returns properly only position 1.
		/// 
		/// </summary>
		/// <returns>current status bar value</returns>
		public string GetStatusLine()
		{
			try
			{
				OPUSDde opusDde = new OPUSDde();
				const string strCommand = "GET_STATUSLINE";
				string result = opusDde.SendDde(strCommand);
				// A failed check becomes an OpusException carrying the command and the reply.
				if (!Functions.CheckResult(ref result))
					throw new OpusException(strCommand, result);
				// Only field 2 is returned. Per the summary, it is reliable only for position 1
				// once no file is loaded.
				return Functions.ExtractResult(result, 2);
			}
			catch (Exception e)
			{
				e.Data.Add("Info.OpusInfo.GetStatusLine", "GET_STATUSLINE");
				throw;
			}
		}
	}
}
