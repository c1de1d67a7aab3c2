using System;
using System.Collections.Generic;
using System.IO;

namespace Garvodor.OpusToolkitNet
{
    /// <summary>
    /// Various commands that can be used to communicate with OPUS
    /// </summary>
    public class Miscellanious
    {
        #region Command Construction Code
        /// <summary>
        /// Copy the selected spectrum to the clipboard
        /// </summary>
        public void EditCopy()
        {
            // Every call opens its own OPUSDde. A failed check throws with the command as
            // commandline and the translated text as the message.
            OPUSDde opusDde = new OPUSDde();
            string result = opusDde.SendDde("EDIT_COPY");
            if (!Functions.CheckResult(ref result))
                throw new OpusException("EDIT_COPY", result);
        }

        /// <summary>
        /// List all active tasks as they are defined with their alias
        /// </summary>
        /// <returns></returns>
        public List<string> ListActiveTasks()
        {
            List<string> activeTasks = new List<string>();
            OPUSDde opusDde = new OPUSDde();
            string result = opusDde.SendDde("LIST_TASKS");
            if (!Functions.CheckResult(ref result))
                throw new OpusException("LIST_TASKS", result);

            //first element in the array is OPUSommand
            //last element of the array is always an empty string, so ignore it
            string[] fileArray = result.Split('\n');
            // Index 0 is the header line, and the upper bound is the text after the final newline,
            // so both are skipped. Blank lines in between are dropped. Example: "H\nT1\n\nT2\n"
            // gives T1 and T2.
            for (int i = 1; i < fileArray.GetUpperBound(0); i++)
            {
                if (!String.IsNullOrEmpty(fileArray[i].Trim()))
                    activeTasks.Add(fileArray[i]);
            }
            return activeTasks;
        }

        /// <summary>
        /// Get the number of active OPUS dialogs
        /// </summary>
        public int NumberOfOpusDialogs()
        {
            OPUSDde opusDDE = new OPUSDde();
            string result = opusDDE.SendDde("DIALOG_NUMBER");
            if (!Functions.CheckResult(ref result))
                throw new OpusException("DIALOG_NUMBER", result);

            int value;
            // The count is on the third line. If that line is missing or not an integer, TryParse
            // leaves 0, so 0 also stands for an unreadable reply.
            int.TryParse(Functions.ExtractResult(result, 2), System.Globalization.NumberStyles.Integer,
                         System.Globalization.CultureInfo.InvariantCulture, out value);
            return value;
        }

        /// <summary>
        /// Send a print command to the printer connected to the data station
        /// </summary>
        public void QuickPrint()
        {
            OPUSDde opusDde = new OPUSDde();
            string result = opusDde.SendDde("QUICK_PRINT");
            if (!Functions.CheckResult(ref result))
                throw new OpusException("QUICK_PRINT", result);
        }

        /// <summary>
        ///  The ExternalSynchanization dialog can be hidden when a new scan is started. This is used to suppress the 
        ///  end of scanning output which usually directly follows this dialog. Changes are For Future Use Only!
        /// </summary>
        /// <param name="hideDialog">If <b>true</b> hide dialog, else show</param>
        public void HideExternalSynchDialog(bool hideDialog)
        {
            // The command is set before the try so the catch can record it whatever fails first.
            var command = string.Empty;
            try
            {
                command = "HIDEEXTSYNC OFF";
                if (hideDialog)
                    command = "HIDEEXTSYNC ON";
                var opusDDE = new OPUSDde();
                string result = opusDDE.SendDde(command);

                if (!Functions.CheckResult(ref result))
                    throw new OpusException(command, result);
            }
            catch (Exception e)
            {
                // Adds context to the exception and rethrows with "throw;", which keeps the
                // original stack trace.
                e.Data.Add("hideDialog", hideDialog);
                e.Data.Add("Miscellanious.HideExternalSynchDialog", command);
                throw;
            }
        }

        /// <summary>
        /// Show OPUS error messages in dialogs. For Future Use Only!
        /// </summary>
        /// <param name="showErrors">If <b>true</b> show errors, else don't show</param>
        /// <remarks>This is only used for FT-IR measurements in the up dated TestExpress. The command changes 
        /// the general OPUS behavior, so old style OPUS command piecs shouldn't be run after that!</remarks>
        public void ForceErrorShow(bool showErrors)
        {
            var command = string.Empty;
            try
            {
                command = "FORCE_ERRORSHOW OFF";
                if (showErrors)
                    command = "FORCE_ERRORSHOW ON";
                var opusDDE = new OPUSDde();
                string result = opusDDE.SendDde(command);

                if (!Functions.CheckResult(ref result))
                    throw new OpusException(command, result);
            }
            catch (Exception e)
            {
                e.Data.Add("showErrors", showErrors);
                e.Data.Add("Miscellanious.ForceErrorShow", command);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Used to select files while in OPUS, return the filenames selected and the path containing them.
        /// </summary>
        public class SelectFiles
        {
            private bool _mBooUserCanceled;
            private readonly List<string> m_SelectedFiles = new List<string>();
            private string _mStrSelectedPath = string.Empty;

            /// <summary>
            /// Get indicator user pressed cancel to the file selector
            /// </summary>
            public bool UserCanceled
            {
                get { return _mBooUserCanceled; }
            }

            /// <summary>
            /// Files selected
            /// </summary>
            public List<string> SelectedFiles
            {
                get { return m_SelectedFiles; }
            }

            /// <summary>
            /// Path of files selected
            /// </summary>
            public string SelectedPath
            {
                get { return _mStrSelectedPath; }
            }

            /// <summary>
            /// Select multiple OPUS files. If no path is defined the user will be using the active path preference in use.
            /// </summary>
            public void SelectOpusFiles(bool includePathWithFilenames)
            {
                // Both results are reset before the request, so an exception or a cancel leaves no
                // file names from the previous call. SelectedPath is not reset here.
                _mBooUserCanceled = false;
                m_SelectedFiles.Clear();
                try
                {
                    var opusdde = new OPUSDde();
                    string result = opusdde.SendDde("MULTI_FILES");
                    // This reply is not passed through CheckResult. Only a reply starting with
                    // "Cancel" is treated as a cancel.
                    if (result.StartsWith("Cancel"))
                    {
                        _mBooUserCanceled = true;
                        return;
                    }
                    string[] tempArray = result.Split('\n');
                    // The first line is the folder. Each following line except the last is a file
                    // name.
                    _mStrSelectedPath = tempArray[0];
                    //each new line is another file selected
                    for (int i = 1; i < tempArray.GetUpperBound(0); i++)
                    {
                        string fullPath = tempArray[i];
                        if (includePathWithFilenames)
                            fullPath = Path.Combine(_mStrSelectedPath, tempArray[i]);
                        m_SelectedFiles.Add(fullPath);
                    }
                }
                catch (Exception err)
                {
                    err.Data.Add("includePathWithFilenames", includePathWithFilenames);
                    throw;
                }
            }
        }
    }
}
