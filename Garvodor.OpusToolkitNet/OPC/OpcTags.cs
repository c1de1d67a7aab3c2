using System;
using System.Collections.Generic;
using System.Linq;

namespace Garvodor.OpusToolkitNet.OPC
{
    /// <summary>
    /// Provides functionality for retrieving OPC Tags from OPC Servers compatible
    /// with OPUS.
    /// </summary>
    public class OpcTags
    {
        #region Public Methods

        /// <summary>
        /// Returns a list of existing OPC tags per OPC server.
        /// </summary>
        /// <param name="opcServerName">The OPC server name.</param>
        /// <returns></returns>
        public System.Collections.Generic.List<string> GetOpcTags(string opcServerName)
        {
            var results = new System.Collections.Generic.List<string>();
            string command = string.Empty;

            // This check runs before the try block, so its exception carries no command data.
            if (string.IsNullOrEmpty(opcServerName)) throw new ArgumentException(Globals.ERR5, "opcServerName");

            try
            {
                command = "OPC_TAGS " + opcServerName;
                var dde = new OPUSDde();
                var result = dde.SendDde(command);
                if (!Functions.CheckResult(ref result)) throw new OpusException(command, result);
                var resultList = result.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

                // A reply with fewer than three lines gives an empty list. Otherwise the first and
                // last lines are dropped, so four lines return entries 1 and 2.
                if (resultList.GetUpperBound(0) < 2) return results;
                for (int i = 1; i < resultList.GetUpperBound(0); i++)
                    results.Add(resultList[i]);
                return results;
            }
            catch (Exception ex)
            {
                // Adds the server name and the sent command to the exception data, and throw keeps
                // the original stack trace.
                ex.Data.Add("opcServerName", opcServerName);
                ex.Data.Add("OPC.OpcTags.GetOpcTags", command);
                throw;
            }
        }

        #endregion
    }
}
