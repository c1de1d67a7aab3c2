using System;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using Garvodor.OpusToolkitNet.Info;

namespace Garvodor.OpusToolkitNet
{
    /// <summary>
    /// Provides command functions that can be used to work with the OPUS interface and the OPUS application software.
    /// </summary>
    public class Opus
    {
        #region OPUS Commands
        /// <summary>
        /// Send OPUS command to hide itself
        /// </summary>
        public void HideOpus()
        {
            // A failed reply throws with no Data added, unlike ShowOpus, which records the raw
            // reply.
            OPUSDde opusDde = new OPUSDde();
            string result = opusDde.SendDde("HIDE_OPUS");
            if (!Functions.CheckResult(ref  result))
                throw new OpusException("HIDE_OPUS", result);
        }

        /// <summary>
        /// Instruct OPUS to show itself
        /// </summary>
        public void ShowOpus()
        {
            var result = string.Empty;
            try
            {
                OPUSDde opusDde = new OPUSDde();
                result = opusDde.SendDde("SHOW_OPUS");
                if (!Functions.CheckResult(ref result))
                    throw new OpusException("SHOW_OPUS", result);
            }
            catch (Exception e)
            {
                e.Data.Add("result", result);
                throw;
            }
        }

        /// <summary>
        /// Determine if OPUS is functioning and running, e.g. Something in the installation work. 
        /// Can be used to determine if OPUS was installed properly.
        /// </summary>
        public bool CheckOpus()
        {
            try
            {

                GetOpusVersion opusVersion = new GetOpusVersion();
                opusVersion.GetVersion();
                double number;
                // The version reply must parse as a number under the invariant culture; "7.5"
                // passes, while text with letters fails and makes CheckOpus return false.
                if (!double.TryParse(opusVersion.OpusVersion, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
                    throw new ArgumentException(opusVersion.OpusVersion);

                if (String.IsNullOrEmpty(opusVersion.OpusVersion))
                    throw new ArgumentException(opusVersion.OpusVersion);

                return true;
            }
            catch (Exception)
            {
                // Any failure, including DDE or parse errors, is reported as false rather than
                // thrown.
                return false;
            }
        }

        /// <summary>
        /// Close (Exit) OPUS application using an OPUS command
        /// </summary>
        public bool CloseOpus()
        {
            // A failed reply returns false instead of throwing.
            OPUSDde opusDde = new OPUSDde();
            string result = opusDde.SendDde("CLOSE_OPUS");
            if (!Functions.CheckResult(ref  result))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns <b>true</b> if the OPUS application can be found running, else returns <b>false</b>
        /// </summary>
        private bool OpusRunning(string appName = "opus", bool killProcess = false)
        {
            bool opusFound = false;
            // Every process is scanned and compared by name without ".exe", ignoring case, and
            // with killProcess set every match is killed, not only the first.
            foreach (Process clsProcess in Process.GetProcesses())
            {
                try
                {
                    if (clsProcess.ProcessName.Equals(appName, StringComparison.OrdinalIgnoreCase))
                    {
                        //OPUS is running, inform the user 
                        opusFound = true;
                        if (killProcess)
                            clsProcess.Kill();
                    }
                }
                catch (InvalidOperationException) { } // Mono reads the name after listing: the process has since exited
                finally
                {
                    // Every enumerated process is closed and disposed in finally, matched or not.
                    clsProcess.Close();
                    clsProcess.Dispose();
                }
            }
            return opusFound;
        }

        /// <summary>
        /// Returns <b>true</b> if the OPUS application can be found running, else returns <b>false</b>
        /// </summary>
        public bool IsOpusRunning()
        {
            // "opuscore" is tried first, and a miss costs a second full process scan for "opus".
            if (OpusRunning("opuscore"))
                return true;
            return OpusRunning();
        }

        /// <summary>
        /// Returns <b>true</b> if the OPUS application can be found running, else returns <b>false</b>
        /// </summary>
        /// <param name="killOpus">If <b>true</b> force OPUS from running</param>
        public bool IsOpusRunning(bool killOpus)
        {
            // Once "opuscore" matches, "opus" processes are neither checked nor killed.
            if (OpusRunning("opuscore", killOpus))
                return true;
            return OpusRunning("opus", killOpus);
        }

        /// <summary>
        /// Returns <b>true</b> if the OPUS application can be found running, else returns <b>false</b>
        /// </summary>
        /// <param name="applicationName">Full process name of OPUS application, 'opus' is frequently running along with the user interface task: 'opuscore'</param>
        public bool IsOpusRunning(string applicationName)
        {
            // A blank name falls back to the "opuscore"-then-"opus" check.
            if (string.IsNullOrWhiteSpace(applicationName)) return IsOpusRunning();
            return OpusRunning(applicationName);
        }

        /// <summary>
        /// Returns <b>true</b> if the OPUS application can be found running, else returns <b>false</b>
        /// </summary>
        /// <param name="applicationName">Full process name of OPUS application, 'opus' is frequently running along with the user interface task: 'opuscore'</param>
        /// <param name="killProcess">If <b>true</b> force OPUS from running</param>
        public bool IsOpusRunning(string applicationName, bool killProcess)
        {
            if (string.IsNullOrWhiteSpace(applicationName)) return IsOpusRunning(killProcess);
            return OpusRunning(applicationName, killProcess);
        }

        /// <summary>
        /// Find the path in which the OPUS application was installed in
        /// </summary>
        private string FindOpus(string searchPath = "", string exeName = "")
        {
            try
            {
                //if a search path wasn't defined then search the program files folder
                if (string.IsNullOrEmpty(searchPath.Trim()))
                    searchPath = (Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));

                //search for "opus.exe" if name is not defined
                if (string.IsNullOrEmpty(exeName.Trim()))
                    exeName = "opus.exe";

                string[] opusExe;
                opusExe = GetFilesSkipDenied(searchPath, exeName);
                // The full path of the first match is returned, not its directory, unlike
                // OpusPaths, which returns folders.
                for (int i = 0; i < opusExe.Length; i++)
                {
                    //just need the first one found
                    return opusExe[i];
                }

            }
            catch (Exception err)
            {
                // The search path and exe name are added to the exception before it is rethrown.
                err.Data.Add("searchPath", searchPath);
                err.Data.Add("exeName", exeName);
                throw;
            }
            return string.Empty;
        }

        /// <summary>
        /// Recursive file search that skips subfolders which cannot be accessed
        /// </summary>
        private static string[] GetFilesSkipDenied(string dir, string exeName)
        {
            // Files in a folder are checked before its subfolders, and the first folder with any
            // match ends the search.
            string[] found = Directory.GetFiles(dir, exeName);
            if (found.Length > 0)
                return found;
            // Subfolders are visited in GetDirectories order, and one that denies access is
            // skipped; a denial on the starting folder still propagates.
            foreach (string sub in Directory.GetDirectories(dir))
            {
                try
                {
                    found = GetFilesSkipDenied(sub, exeName);
                    if (found.Length > 0)
                        return found;
                }
                catch (UnauthorizedAccessException) { }
            }
            // An empty array means nothing was found.
            return found;
        }

        /// <summary>
        /// Find the path in which the OPUS application was installed in, a time consuming operation. Searches the program files folder
        /// </summary>
        public string SearchForOPUS()
        {
            return FindOpus();
        }

        /// <summary>
        /// Find the path in which the OPUS application was installed in, a time consuming operation. Define filesystem to be
        /// searched in the parameter.
        /// </summary>
        /// <param name="searchPath">Full path to search</param>
        /// <returns></returns>
        public string SearchForOPUS(string searchPath)
        {
            return FindOpus(searchPath);
        }

        /// <summary>
        /// Find the path in which the OPUS application was installed in, a time consuming operation. Define filesystem to be
        /// searched in the first parameter. In many cases multiple OPUS revisions have been installed and the exact
        /// revision must be found.
        /// </summary>
        /// <param name="searchPath">Full path to search</param>
        /// <param name="exeName">Name of OPUS application to search for</param>
        /// <returns></returns>
        /// <example> This example shows use of the SearchForOPUS function.
        /// <code>
        /// var opusExePath = SearchForOPUS("TestExpress");
        /// </code>
        /// </example>
        public string SearchForOPUS(string searchPath, string exeName)
        {
            return FindOpus(searchPath, exeName);
        }
        /// <summary>
        /// Low level process kill routine
        /// </summary>
        private bool KillProcess(string processName)
        {
            // Only the first matching process is killed before returning, and an exception from
            // Kill propagates to the caller.
            foreach (Process clsProcess in Process.GetProcesses())
            {
                try
                {
                    if (clsProcess.ProcessName.Equals(processName, StringComparison.OrdinalIgnoreCase))
                    {
                        clsProcess.Kill();
                        return true;
                    }
                }
                finally
                {
                    // A process is disposed in finally even when the kill returns from inside the
                    // try.
                    clsProcess.Close();
                    clsProcess.Dispose();
                }
            }
            return false;
        }
        /// <summary>
        /// Force close / Exit any running instances of the OPUS application.
        /// </summary>
        public bool KillOpus()
        {
            //if process "opuscore" is not found then search for process "opus", else return false
            if (IsOpusRunning("opuscore"))
                return KillOpus("opuscore");
            // "opuscore" is preferred, and when it is found, "opus" processes are left running.
            return (IsOpusRunning("opus") && KillOpus("opus"));
        }

        /// <summary>
        /// Will kill any process name passed in
        /// </summary>
        /// <param name="processName">Name of process, e.g. <i>opuscore</i></param>
        public bool KillOpus(string processName)
        {
                //if the process name is for instance Mozilla (a web browser) for the argument "processName", then
                //it will kill Mozilla (the web browser)
                return KillProcess(processName);
        }

        /// <summary>
        /// Low level IsVisible routine
        /// </summary>
        private bool IsVisible(string programName = "opus")
        {
            bool visible = false;
            foreach (Process clsProcess in Process.GetProcesses())
            {
                try
                {
                    if (clsProcess.ProcessName.Equals(programName, StringComparison.OrdinalIgnoreCase))
                    {
                        // The last matching process decides the result, and a process without a
                        // main window has a zero handle.
                        visible = UnsafeNativeMethods.IsWindowVisible(clsProcess.MainWindowHandle);
                    }
                }
                finally
                {
                    clsProcess.Close();
                    clsProcess.Dispose();
                }
            }
            return visible;
        }

        /// <summary>
        /// Determine if the OPUS application is currently visible on the workstation's monitor
        /// </summary>
        public bool IsOpusVisible()
        {
            // While "opuscore" runs, its visibility alone decides the answer.
            if (IsOpusRunning("opuscore"))
                return IsVisible("opuscore");
            return (IsOpusRunning("opus") && IsVisible("opus"));
        }

        /// <summary>
        /// Determine if the OPUS application is currently visible on the workstation's monitor. Use the first parameter to
        /// define the application to scan for. This is normaly "opus", but variations such as "opuscore" are not uncommon.
        /// </summary>
        /// <param name="programName">Process name to search for when evaluating visibily condition.</param>
        public bool IsOpusVisible(string programName)
        {
            // A blank name falls back to the "opuscore"-then-"opus" check.
            if (string.IsNullOrWhiteSpace(programName)) return IsOpusVisible();
            return IsVisible(programName);
        }
        #endregion
    }
}
