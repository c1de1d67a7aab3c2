/*
 * Asks OPUS over DDE for its OPC server list and returns the lines between the first and last
 * lines of the reply. Any exception gets the raw reply attached to it and is then rethrown.
 */
using System;
using System.Collections.Generic;

namespace Garvodor.OpusToolkitNet.OPC
{
    /// <summary>
    /// Provides functionality for retrieving OPC Servers compatible with
    /// OPUS.
    /// </summary>
    public class OpcServers
    {
        #region Public Methods

        /// <summary>
        /// Returns a list of existing OPC servers.
        /// </summary>
        /// <returns>OPC server list.</returns>
        public System.Collections.Generic.List<string> GetOpcServers()
        {
            var results = new System.Collections.Generic.List<string>();
            string result = string.Empty;

            try
            {
                var dde = new OPUSDde();
                result = dde.SendDde("OPC_SERVERS");
                if (!Functions.CheckResult(ref result)) throw new OpusException("OPC_SERVERS", result);
                var resultList = result.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

                // With four non-empty lines the upper bound is 3, so entries 1 and 2 are returned.
                // The first and last lines are always dropped, and fewer than three lines give an
                // empty list.
                if (resultList.GetUpperBound(0) < 2) return results;
                for (int i = 1; i < resultList.GetUpperBound(0); i++)
                    results.Add(resultList[i]);
                return results;
            }
            catch (Exception ex)
            {
                ex.Data.Add("result", result);
                ex.Data.Add("OPC.OpcServers.GetOpcServer", "OPC_SERVERS");
                throw;
            }
        }

        #endregion
    }
}
