using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Garvodor.OpusToolkitNet.Info;

namespace Garvodor.OpusToolkitNet
{
    /// <summary>
    /// Contains command structure necessary to send parameters to OPUS application.  Startup OPUS on your local workstation.
    /// </summary>
    public class OpusStartup
    {
        /// <summary>
        /// Every public entry point clears this before launching.
        /// </summary>
        private bool _mBooUserCanceled;
        /// <summary>
        /// Set to true if the OPUS application didn't complete its load
        /// </summary>
        public bool UserCanceled
        {
            get { return _mBooUserCanceled; }
        }

        #region Structures
        /// <summary>
        /// Contains command parameters supported by the OPUS application
        /// </summary>
        public struct OpusParametersStructure
        {
            public string Password;
            public string UserId;
            public string WorkSpaceFile;
            public string ScriptFile;
            public string Language;
            public bool RunAsBackgroundTask;
            public bool WaitForLogin;
            public bool OpusMode;
            public bool HideExternalSynch;
            public bool CheckWindowsAdmin;
            public bool OpusPipe;
            public string OpusDatabaseName;
            public string Uidll;
            public string UserDatabasePath;
            public string SpectraFileToLoad;
            public string UnknownCommands;
        }
        #endregion

        /// <summary>
        /// Must be set if the user is defining OPUS startup parameters
        /// </summary>
        /// <example> This example shows how to setup for starting the OPUS application
        /// <code lang="CS">
        /// var opusParams = OpusStartup.OpusParameters;
        /// opusParams.RunAsBackgroundTask = this.chkRunAsBackgroundTask.Checked;
        /// opusParams.CheckWindowsAdmin = this.chkCheckWindowsAdmin.Checked;
        /// opusParams.ScriptFile = this.cpbScriptFile.Text;
        /// opusParams.WorkSpaceFile = this.cmbWorkspace.Text;
        /// opusParams.UserId = this.cpbUserId.Text;
        /// opusParams.Password = this.txbPassword.Text;
        /// opusParams.Language = this.cpbLanguage.Text;
        /// opusParams.WaitForLogin = this.chkWaitForLogin.Checked;
        /// opusParams.OpusMode = this.chkOpusMode.Checked;
        /// opusParams.HideExternalSynch = this.chkHideExtSync.Checked;
        /// opusParams.OpusPipe = this.chkOpusPipe.Checked;
        /// opusParams.OpusDatabaseName = this.cpbOpusDatabaseName.Text;
        /// opusParams.Uidll = this.cpbUidll.Text;
        /// opusParams.UserDatabasePath = this.cpbUserDbPath.Text;
        /// opusParams.SpectraFileToLoad = this.cpbSpectraFileToLoad.Text;
        /// opusParams.UnknownCommands = this.txbUnknown.Text;
        /// OpusStartup.OpusParameters = opusParams;
        /// </code>
        /// </example>
        public OpusParametersStructure OpusParameters
        {
            get { return _mOpuOpusParameters; }
            set
            {
                _mOpuOpusParameters = value;
            }
        }
        private OpusParametersStructure _mOpuOpusParameters;

        #region Support Code
        /// <summary>
        /// Startup OPUS on workstation.
        /// </summary>
        /// <param name="opusPath">Full path to OPUS application; default value is ""</param>
        /// <param name="forceOpusKill">If option is true, force OPUS to close if its already running, else false by default</param>
        private void StartupOPUS(string opusPath = "", bool forceOpusKill = false)
        {
            // The FileInfo constructor throws for an empty or malformed path, so the default ""
            // falls back to the installed OPUS path. It does not check that the file exists;
            // LoadOpusExe does that.
            bool acquire = true;
            try
            {
                //Path must be valid
                var opusPath1 = new FileInfo(opusPath);
            }
            catch
            {
                //if the path defined was bad then look up the installed OPUS path
                OpusPaths opuspath = new OpusPaths();
                opusPath = Path.Combine(opuspath.GetOpusPath(), "opus.exe");
            }

            if (string.IsNullOrEmpty(opusPath))
                throw new Exception("OPUS path not found.");

            //If already running check if it is stuck waiting for Login
            if (OpusRunning("opus") && !forceOpusKill)
            {
                // Any opus process that is not responding, or does not answer CheckOpus, is
                // killed. CheckOpus sends a DDE query for each opus process found.
                foreach (Process clsProcess in Process.GetProcesses())
                {
                    try
                    {
                        if (clsProcess.ProcessName.Equals("opus", StringComparison.OrdinalIgnoreCase))
                        {
                            if (clsProcess.Responding == false)
                            {
                                //stuck, start it
                                clsProcess.Kill();
                                acquire = true;
                            }
                            //Make sure OPUS is configured
                            if (!CheckOpus())
                            {
                                //Kill because OPUS is not operating as expected
                                clsProcess.Kill();
                                acquire = true;
                            }
                        }
                        else
                            acquire = true;
                    }
                    finally
                    {
                        // Each Process from GetProcesses holds a handle, so it is released whether
                        // or not the checks throw.
                        clsProcess.Close();
                        clsProcess.Dispose();
                    }
                }
            }

            // Any running OPUS is closed through KillOpus before the new launch.
            if (acquire)
            {
                var opusis = new Opus();
                opusis.KillOpus();
                LoadOpusExe(opusPath);
            }
        }

        /// <summary>
        /// Load the OPUS exe with wait
        /// </summary>
        private void LoadOpusExe(string opusPath)
        {
            _mBooUserCanceled = false;
            if (!File.Exists(opusPath))
                throw new FileNotFoundException(Globals.ERR1, opusPath);

            string cmdLine = CreateCommandLine();
            // Disposing the Process only releases the handle, and OPUS keeps running.
            using (Process localProcess = Process.Start(opusPath, cmdLine))
            {
                //wait 3 seconds before check OPUS state
                DateTime tempTime = DateTime.Now.AddSeconds(3);
                do
                {
                    Application.DoEvents();
                } while (DateTime.Now < tempTime);

                if (_mOpuOpusParameters.WaitForLogin)
                {
                    // This loop ends only when OPUS passes CheckOpus or no opus process remains.
                    do
                    {
                        Application.DoEvents();
                    } while (OpusRunning("opus") && !CheckOpus());
                }

                //when OPUS exits and _mOpuOpusParameters.WaitForLogin is false user cancelled so exit
                if (!OpusRunning("opus"))
                    _mBooUserCanceled = true;
            }
        }

        /// <summary>
        /// Returns <b>true</b> if the OPUS application can be found running, else returns <b>false</b>
        /// </summary>
        private bool OpusRunning(string appName = "opus", bool killProcess = false)
        {
            // The name match is case-insensitive, and with killProcess every matching process is
            // killed.
            bool opusFound = false;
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
                finally
                {
                    clsProcess.Close();
                    clsProcess.Dispose();
                }
            }
            return opusFound;
        }

        /// <summary>
        /// Determines if OPUS is configured: Checks if instrument is connected, user is logged in with a valid role
        /// </summary>
        private bool CheckOpus()
        {
            // A version text containing ':' is treated as an error message rather than a version.
            // An empty version or an exception means OPUS is not ready.
            try
            {
                GetOpusVersion opusVersion = new GetOpusVersion();
                if (opusVersion.GetVersion())
                {
                    if (opusVersion.OpusVersion.Contains(":"))
                        return false;
                    if (!string.IsNullOrEmpty(opusVersion.OpusVersion))
                        return true;
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates the command line for OPUS.
        /// </summary>
        private string CreateCommandLine()
        {
            // Every switch begins with a space, so the result starts with one. Example: only
            // UserId "u" gives " /DIRECTLOGINPASSWORD=u@OPUS /LANGUAGE=ENGLISH".
            string cmdLine = string.Empty;
            char opusDirDelimeter;

            opusDirDelimeter = '"';

            //Identity and password; creates if defined
            if (!string.IsNullOrEmpty(_mOpuOpusParameters.UserId))
            {
                // A user without a password is sent as user@OPUS. A password without a user is
                // sent alone.
                if (!string.IsNullOrEmpty(_mOpuOpusParameters.Password))
                    cmdLine += String.Format(" /DIRECTLOGINPASSWORD={0}@{1}", _mOpuOpusParameters.UserId, _mOpuOpusParameters.Password);
                else
                    cmdLine += String.Format(" /DIRECTLOGINPASSWORD={0}@OPUS", _mOpuOpusParameters.UserId);
            }
            else if (!string.IsNullOrEmpty(_mOpuOpusParameters.Password))
                cmdLine += " /DIRECTLOGINPASSWORD=" + _mOpuOpusParameters.Password;

            //language
            if (!string.IsNullOrEmpty(_mOpuOpusParameters.Language))
                cmdLine += " /LANGUAGE=" + _mOpuOpusParameters.Language.ToUpper();
            else    //default value
                cmdLine += " /LANGUAGE=ENGLISH";

            if (_mOpuOpusParameters.CheckWindowsAdmin)
                cmdLine += " /CHECKWINADMIN=ON";

            if (_mOpuOpusParameters.HideExternalSynch)
                cmdLine += " /HIDEEXTSYNC=ON";

            if (_mOpuOpusParameters.OpusMode)
                cmdLine += " /MODE=OPUS";

            if (_mOpuOpusParameters.OpusPipe)
                cmdLine += " /OPUSPIPE=ON";

            if (_mOpuOpusParameters.RunAsBackgroundTask)
                cmdLine += " /SHOWWINDOW=HIDE";

            if (!string.IsNullOrEmpty(_mOpuOpusParameters.OpusDatabaseName))
                cmdLine += " /DSN=" + _mOpuOpusParameters.OpusDatabaseName;

            if (!string.IsNullOrEmpty(_mOpuOpusParameters.ScriptFile))
                cmdLine += " /SCRIPT=" + _mOpuOpusParameters.ScriptFile;

            // Only LOADFILE and UDBPATH values are wrapped in quotes. Other values are appended as
            // given.
            if (!string.IsNullOrEmpty(_mOpuOpusParameters.SpectraFileToLoad))
                cmdLine += String.Format(" /LOADFILE={0}{1}{2}", opusDirDelimeter, 
                    _mOpuOpusParameters.SpectraFileToLoad, opusDirDelimeter);

            if (!string.IsNullOrEmpty(_mOpuOpusParameters.Uidll))
                cmdLine += " /UIDLL=" + _mOpuOpusParameters.Uidll;

            if (!string.IsNullOrEmpty(_mOpuOpusParameters.UserDatabasePath))
                cmdLine += String.Format(" /UDBPATH={0}{1}{2}", opusDirDelimeter, 
                    _mOpuOpusParameters.UserDatabasePath, opusDirDelimeter);

            // Unknown commands and then the workspace file are appended verbatim at the end, after
            // all named switches.
            if (!string.IsNullOrEmpty(_mOpuOpusParameters.UnknownCommands))
                cmdLine += " " + _mOpuOpusParameters.UnknownCommands;

            if (!string.IsNullOrEmpty(_mOpuOpusParameters.WorkSpaceFile))
                cmdLine += " " + _mOpuOpusParameters.WorkSpaceFile;
            return cmdLine;
        }
        #endregion
        #region Command Construction Code
        /// <summary>
        /// Startup OPUS using the settings from the OpusStartup class. Instantiate a class called OpusStartup
        /// and fill the OpusParameters structure with the startup settings, then
        /// call this method.
        /// </summary>
        /// <param name="opusPath">Full path to OPUS application, e.g. <i>C:\ProgramFiles\Garvodor\OPUS\ExeBin\opus.exe</i></param>
        /// <example> This example shows how to load the OPUS application.
        /// <code lang="CS">
        /// OpusStartup.LoadOpus("C:\ProgramFiles\Garvodor\OPUS\ExeBin\opus.exe");
        /// if (OpusStartup.UserCanceled )
        ///     //alert user that the OPUS application didn't load
        /// </code>
        /// </example>
        public void LoadOpus(string opusPath)
        {
            // Launches directly without checking for or closing a running OPUS.
            _mBooUserCanceled = false;
            LoadOpusExe(opusPath);
        }

        /// <summary>
        /// Load OPUS on your local workstation.
        /// </summary>
        public void StartupOpus()
        {
            _mBooUserCanceled = false;
            // The default empty path makes StartupOPUS look up the installed OPUS path.
            StartupOPUS();
        }

        /// <summary>
        /// Load OPUS on your local workstation. Use the parameters defined in the structure to define the command line parameters for
        /// loading the OPUS application.
        /// </summary>
        /// <param name="opusPath">Full path to the Opus application, e.g. "C:\Program Files\Garvodor\OPUS\..."</param>
        /// <param name="forceOpusKill">If <b>true</b> kill the OPUS application if it was already running</param>
        public void StartupOpus(string opusPath, bool forceOpusKill)
        {
            _mBooUserCanceled = false;
            StartupOPUS("", forceOpusKill);
        }
        #endregion

    }
}
