using System;
using Garvodor.OpusToolkitNet.Files;

namespace Garvodor.OpusToolkitNet.Files
{
    /// <summary>
	/// Provides the unload file method.
    /// </summary>
    public class UnloadFiles
    {
        #region Functions

        /// <summary>
        /// Unloads a given file.
        /// </summary>
        /// <param name="cloneCount">The clone count of the file to unload.</param>
        /// <param name="fileName">The name of the file to unload.</param>
        #region unload

        private void unload(string fileName, ushort cloneCount = 0)
        {
            // Declared outside the try so the catch can record it; it stays empty if the failure
            // comes before the command is built.
            string strCmd = string.Empty;

            // Names starting with "*" skip the disk check and go to OPUS as given; every other
            // name must exist as a file, or FileNotFoundException is thrown before anything is
            // sent.
            if (!fileName.StartsWith("*") && !System.IO.File.Exists(fileName))
            {
                throw new System.IO.FileNotFoundException(Globals.ERR22, fileName);
            }

            try
            {
                // Send DDE command
                OPUSDde oOpusDde = new OPUSDde();

                // A clone count of zero sends the bare name, while any other count formats the
                // name through Functions.FormatFilename.
                if (cloneCount > 0)
                {
                    strCmd = string.Format("UNLOAD_FILE {0}", Functions.FormatFilename(fileName, cloneCount, ""));
                }
                else
                {
                    strCmd = "UNLOAD_FILE " + fileName;
                }

                string strError = oOpusDde.SendDde(strCmd);

                // A "file not loaded" reply, in any letter case, counts as success, so unloading a
                // file twice does not throw; it must be tested before CheckResult.
                if (strError.ToLower().Contains("file not loaded"))
                {
                    return;
                }

                if (!Functions.CheckResult(ref strError))
                {
                    throw new OpusException(strCmd, strError);
                }
            }
            catch (Exception ex)
            {
                ex.Data.Add("fileName", fileName);
                ex.Data.Add("cloneCount", cloneCount);
                ex.Data.Add("Files.UnloadFiles.unload", strCmd);
                // The rethrow keeps the original stack trace, with the name, clone count and
                // command added to Data.
                throw;
            }
        }

        #endregion
			
        #endregion
		
        #region Public methods

        #region UnloadAllFiles

        /// <summary>
        /// Unloads all spectra files that are loaded into OPUS at the time.
        /// </summary>
        public void UnloadAllFiles()
        {
            // Send DDE command
            OPUSDde oOpusDde = new OPUSDde();
            // Unlike unload, this has no "file not loaded" exception: any failed reply throws.
            string strError = oOpusDde.SendDde("UnloadAll (0, {});");

            if (!Functions.CheckResult(ref strError))
            {
                throw new OpusException("UnloadAll (0, {});", strError);
            }
        }

        #endregion

        #region UnloadFile

        /// <summary>
        /// Performs the DDE command that unloads the file.
        /// </summary>
        /// <param name="filename">The path of the file to unload.</param>
        public void UnloadFile(string filename)
        {
            unload(filename, 0);
        }

        /// <summary>
        /// Performs the DDE command that unloads the file.
        /// </summary>
        /// <param name="filename">The path of the file to unload.</param>
        /// <param name="cloneCount">The clone count of the file to unload.</param>
        public void UnloadFile(string filename, ushort cloneCount)
        {
            unload(filename, cloneCount);
        }

        #endregion

        #endregion
    }
}
