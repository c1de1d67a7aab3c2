using System;
using System.Globalization;
using System.IO;

namespace Garvodor.OpusToolkitNet.Measurement
{
    /// <summary>
    /// This class allows you to measure/load/save Opus reference/background file(s).
    /// </summary>
    public class Background
    {
        #region Private Methods

        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        private void background(string xpmFile, string parmList = null, bool confirmScans = false)
        {
            // The existence check is outside the try, so this FileNotFoundException carries no
            // Data entries.
            if (!File.Exists(xpmFile))
                throw new System.IO.FileNotFoundException(Globals.ERR22, xpmFile);

            string ddecommand = String.Empty;
            try
            {
                // FileInfo resolves a relative path against the current directory, so XPP is
                // always sent as a full directory.
                FileInfo fi = new FileInfo(xpmFile);
                string filename = fi.Name;
                string filepath = fi.DirectoryName;

                // Doubled braces in the format give literal braces. For example, "a.xpm" in "C:\m"
                // gives COMMAND_LINE MeasureReference (0, {EXP='a.xpm', XPP='C:\m'});
                ddecommand = String.Format("COMMAND_LINE MeasureReference (0, {{EXP='{0}', XPP='{1}'}});", filename, filepath);
                if (!String.IsNullOrEmpty(parmList))
                {
                    // parmList is inserted verbatim inside the braces after XPP.
                    ddecommand = String.Format("COMMAND_LINE MeasureReference (0, {{EXP='{0}', XPP='{1}', {2}}});", filename, filepath, parmList);
                }

                OPUSDde o = new OPUSDde();

                string results = o.SendDde(ddecommand);
                // results is passed by ref, so the string read afterwards is whatever CheckResult
                // leaves in it.
                if (!Functions.CheckResult(ref results))
                {
                    throw new OpusException(ddecommand, results);
                }

                if (confirmScans)
                {
                    // Catch a potential problem when running AAS.
                    // If more measurements are specified in the experiment file
                    // than there are reference datablocks in an XPR file then Opus issues
                    // a warning message at the end of the measurement stating that scans will
                    // be deleted.
                    // The problem is, the XPR file's datablock numbers are not updated,
                    // so the datablock used for the sample may not exist in the
                    // reference file.

                    ddecommand = "GET_OPUSPATH";
                    results = o.SendDde(ddecommand);
                    if (!Functions.CheckResult(ref results))
                    {
                        throw new OpusException(ddecommand, results);
                    }

                    // Field 2 of the GET_OPUSPATH reply is the directory that holds OPUS.BG. Its
                    // NSR is compared with the NSR of the experiment file.
                    string opusBGfile = Path.Combine(Functions.ExtractResult(results, 2), "OPUS.BG");
                    // With no OPUS.BG the check is skipped silently, with no exception.
                    if (!File.Exists(opusBGfile))
                        return;

                    Parameters.ReadParameters r = new Parameters.ReadParameters();
                    r.UnloadFile = false;
                    // The same reader is reused, so Datablock is cleared before each read.
                    r.Datablock = "";
                    r.ReadParameter("NSR", opusBGfile);
                    int iNSR;
                    // The TryParse result is ignored, so an unreadable value becomes 0. If both
                    // reads fail, 0 equals 0 and the check passes. If only one fails, ERR14 is
                    // thrown.
                    Int32.TryParse((string)r.ParamValues, NumberStyles.Integer, CultureInfo.InvariantCulture, out iNSR);

                    // Only this second read has UnloadFile set to true.
                    r.UnloadFile = true;
                    r.Datablock = "";
                    r.ReadParameter("NSR", xpmFile);
                    int iNSS;
                    Int32.TryParse((string)r.ParamValues, NumberStyles.Integer, CultureInfo.InvariantCulture, out iNSS);

                    if (iNSR != iNSS)
                    {
                        throw new OpusException(Globals.ERR14);
                    }
                }
            }
            catch (Exception ex)
            {
                // Data.Add throws ArgumentException if a key is already on the exception, which
                // would replace the original error. Each key here is added once, and the method
                // name is used as the key for the DDE command.
                ex.Data.Add("xpmFile", xpmFile);
                ex.Data.Add("parmList", parmList);
                ex.Data.Add("confirmScans", confirmScans);
                ex.Data.Add("Measurement.Background.background", ddecommand);
                throw;
            }

        }


        /// <param name="fileName">Name of the file to save.</param>
        /// <param name="filePath">Path where the file is to be saved.</param>
        /// <exception cref="ArgumentOutOfRangeException">Filename and path must be supplied.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        /// <returns>The name of the saved file as returned by Opus</returns>
        private string saveBG(string fileName, string filePath)
        {
            // Both arguments are rejected when null or empty, before any directory is created or
            // command sent.
            if (String.IsNullOrEmpty(fileName))
                throw new ArgumentOutOfRangeException("fileName");

            if (String.IsNullOrEmpty(filePath))
                throw new ArgumentOutOfRangeException("filePath");

            // Create the destination directory if required
            if (!Directory.Exists(filePath))
            {
                // The directory is created before SaveReference is sent.
                Directory.CreateDirectory(filePath);
            }

            // This starts as the requested path, so if the DDE call throws before a reply is
            // parsed, the finally block checks that path and may unload a file that already
            // existed there.
            string fullFileName = Path.Combine(filePath, fileName);
            string ddecommand = String.Empty;
            try
            {
                ddecommand = String.Format("COMMAND_LINE SaveReference (0, {{NAM='{0}', PTH='{1}'}});", fileName, filePath);

                OPUSDde oDDE = new OPUSDde();

                string results = oDDE.SendDde(ddecommand);
                if (!Functions.CheckResult(ref results))
                {
                    throw new OpusException(ddecommand, results);
                }

                fullFileName = Functions.ExtractResult(results, 3);

                // Opus is returning a blank path, causing the script to carry on regardless.
                // However it has returned the filename, so it can be saved.
                fullFileName = Functions.ExtractFilename(results, 3);

                // The caller gets the name Opus reported, which can differ from fileName.
                return fullFileName;
            }
            catch (Exception ex)
            {
                ex.Data.Add("fileName", fileName);
                ex.Data.Add("filePath", filePath);
                ex.Data.Add("Measurement.Background.saveBG", ddecommand);
                throw;
            }
            finally
            {
                // Make sure the file gets unloaded from Opus if it
                // was saved correctly
                if (File.Exists(fullFileName))
                {
                    // This runs on success and on failure, but unloads only when the file is on
                    // disk.
                    Files.UnloadFiles u = new Files.UnloadFiles();
                    u.UnloadFile(fullFileName, 0);
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Measures an OPUS background (reference datablock).
        /// This is the same as using the Measure/Reference dialog box in Opus.
        /// </summary>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public void MeasureBackground(string xpmFile)
        {
            // Only this overload and the Boolean one turn the scan check on. The parmList overload
            // always runs without it.
            background(xpmFile, null, true);
        }

        /// <summary>
        /// Measures an OPUS background (reference datablock).
        /// This is the same as using the Measure/Reference dialog box in Opus.
        /// </summary>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public void MeasureBackground(string xpmFile, string parmList)
        {
            // There is no overload that takes both parmList and confirmScans.
            background(xpmFile, parmList, false);
        }

        /// <summary>
        /// Measures an OPUS background (reference datablock).
        /// This is the same as using the Measure/Reference dialog box in Opus.
        /// </summary>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public void MeasureBackground(string xpmFile, Boolean confirmScans)
        {
            background(xpmFile, null, confirmScans);
        }

        /// <summary>
        /// Loads an OPUS reference (Reference) datablock. There must be one Reference datablock and it must be
        /// the first datablock in the specified file.
        /// Unloads the file on exit.
        /// </summary>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public void LoadBackground(string backgroundFile)
        {
            if (!File.Exists(backgroundFile))
                throw new System.IO.FileNotFoundException(Globals.ERR22, backgroundFile);

            string ddecommand = String.Empty;
            try
            {
                Datablocks.ListDataBlocks l = new Datablocks.ListDataBlocks();
                // The file stays loaded after listing so LoadReference can use it. The finally
                // block unloads it.
                l.CloneCount = 0;
                l.UnloadFile = false;

                l.ListBlocks(backgroundFile);

                // A file without a ScRf block is rejected before any DDE command, so ddecommand is
                // still empty in the exception data.
                if (!l.ListOfDatablocks.Contains("ScRf"))
                {
                    throw new OpusException(Globals.ERR26);
                }

                // The double quotes wrap the path inside the brackets. For example: COMMAND_LINE
                // LoadReference (["C:\bg\r.0":ScRf], {});
                ddecommand = String.Format("COMMAND_LINE LoadReference ([{0}{1}{2}:ScRf], {{}});", '"', backgroundFile, '"');

                OPUSDde o = new OPUSDde();

                string results = o.SendDde(ddecommand);
                if (!Functions.CheckResult(ref results))
                {
                    throw new OpusException(ddecommand, results);
                }
            }
            catch (Exception ex)
            {
                ex.Data.Add("backgroundFile", backgroundFile);
                ex.Data.Add("Measurement.Background.LoadBackground", ddecommand);
                throw;
            }
            finally
            {
                // This unload always runs with clone 0, including when the ScRf check or the DDE
                // call failed.
                Files.UnloadFiles u = new Files.UnloadFiles();
                u.UnloadFile(backgroundFile, 0);
            }
        }

        /// <param name="fileName">Name of the file to Save</param>
        /// <param name="filePath">Path where the file is to be saved</param>
        /// <exception cref="ArgumentOutOfRangeException"><c>ArgumentOutOfRangeException</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public string SaveBackground(string fileName, string filePath)
        {
            return saveBG(fileName, filePath);
        }


        /// <param name="fileNameAndPath">Full name and path of the intended destination</param>
        /// <exception cref="ArgumentOutOfRangeException"><c>ArgumentOutOfRangeException</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public string SaveBackground(string fileNameAndPath)
        {
            FileInfo fi = new FileInfo(fileNameAndPath);
            // The full path is split here and then rejoined by saveBG when the directory is
            // created.
            return saveBG(fi.Name, fi.DirectoryName);
        }

        #endregion
    }

    /// <summary>
    /// This class allows you to measure an Opus sample file using given procedure.
    /// </summary>
    public class Sample
    {
        #region Private Fields

        /// <summary>
        /// By default the spectrum is unloaded after each measurement. There is only a setter.
        /// </summary>
        private bool _mBooUnloadFile = true;
        private ushort _mUinCloneCount;
        private string _mStrSpectrumFile = String.Empty;

        #endregion

        #region Public properties

        /// <summary>
        /// If true (the default) then the file will be unloaded after the measurement.
        /// </summary>
        public bool UnloadFile
        {
            set { _mBooUnloadFile = value; }
        }


        /// <summary>
        /// Gets the CloneCount of the measured spectrum
        /// </summary>
        /// <returns>A zero based count of the number of files open in a single session. Zero indicates the "primary" file.</returns>
        public ushort CloneCount
        {
            get
            {
                return _mUinCloneCount;
            }
        }

        /// <summary>
        /// Gets the path, name and extension of the file in which the measured spectrum was saved.
        /// </summary>
        public string SpectrumFile
        {
            get
            {
                return _mStrSpectrumFile;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Measures an OPUS sample.
        /// This is the same as using the Measure/Measure dialog box in Opus.
        /// </summary>
        /// <param name="xpmFile">File containing the experimental procedure to use.</param>
        /// <param name="spectraFilename">Name to save the spectrum/sample to.</param>
        /// <param name="spectraPath">Path to save the spectrum/sample to.</param>
        /// <param name="parmList">List of extras to pass to the procedure. eg "AGC: SCN=0"(optional).</param>
        /// <param name="confirmScans">If true, checks that the number of scans matches the experiment.</param>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        private void Measure(string xpmFile, string spectraFilename = "", string spectraPath = "", string parmList = "", bool confirmScans = false)
        {
            if (!File.Exists(xpmFile))
                throw new System.IO.FileNotFoundException(Globals.ERR22, xpmFile);

            string ddecommand = String.Empty;

            try
            {
                FileInfo fi = new FileInfo(xpmFile);
                string filename = fi.Name;
                string filepath = fi.DirectoryName;


                // The braces are left open here and closed once all optional parts are added. For
                // example: ...{EXP='s.xpm', XPP='C:\m', NAM='x', PTH='C:\o'});
                ddecommand = String.Format("COMMAND_LINE MeasureSample (0, {{EXP='{0}', XPP='{1}'", filename, filepath);
                // NAM, PTH and the extra parameters are each omitted when null or empty.
                if (!String.IsNullOrEmpty(spectraFilename))
                {
                    ddecommand += String.Format(", NAM='{0}'", spectraFilename);
                }

                if (!String.IsNullOrEmpty(spectraPath))
                {
                    ddecommand += String.Format(", PTH='{0}'", spectraPath);
                }

                if (!String.IsNullOrEmpty(parmList))
                {
                    ddecommand += String.Format(", {0}", parmList);
                }

                // This closes the brace opened in the first format call.
                ddecommand += "});";

                OPUSDde o = new OPUSDde();

                string results = o.SendDde(ddecommand);
                if (!Functions.CheckResult(ref results))
                {
                    throw new OpusException(ddecommand, results);
                }
                // Field 2 of the reply is the clone count and field 3 is the saved file. Both are
                // stored before the scan check, so the finally block can unload the spectrum even
                // if that check throws.
                _mUinCloneCount = Functions.ExtractCloneCount(results, 2);
                _mStrSpectrumFile = Functions.ExtractFilename(results, 3);


                if (confirmScans)
                {
                    // Catch a potential problem when running AAS.
                    // If more measurements are specified in the experiment file
                    // than there are reference datablocks in an XPR file then Opus issues
                    // a warning message at the end of the measurement stating that scans will
                    // be deleted.
                    // The problem is, the XPR file's datablock numbers are not updated,
                    // so the datablock used for the sample may not exist in the
                    // reference file.
                    if (!File.Exists(_mStrSpectrumFile))
                        return;

                    Parameters.ReadParameters r = new Parameters.ReadParameters();
                    r.UnloadFile = false;
                    r.Datablock = "";
                    r.ReadParameter("NSS", _mStrSpectrumFile);
                    int iNSR;
                    // An unparsable value leaves 0 here, the same as in the background check.
                    Int32.TryParse((string)r.ParamValues, NumberStyles.Integer, CultureInfo.InvariantCulture, out iNSR);

                    // Only the second read, on the experiment file, has UnloadFile set to true.
                    r.UnloadFile = true;
                    r.Datablock = "";
                    r.ReadParameter("NSS", xpmFile);
                    int iNSS;
                    Int32.TryParse((string)r.ParamValues, NumberStyles.Integer, CultureInfo.InvariantCulture, out iNSS);

                    if (iNSR != iNSS)
                    {
                        throw new OpusException(Globals.ERR14);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Data.Add("xpmFile", xpmFile);
                ex.Data.Add("spectraFilename", spectraFilename);
                ex.Data.Add("spectraPath", spectraPath);
                ex.Data.Add("parmList", parmList);
                ex.Data.Add("confirmScans", confirmScans);
                ex.Data.Add("Measurement.Sample.Measure", ddecommand);
                throw;
            }
            finally
            {
                // The fields are not reset at the start of Measure. If a call fails before they
                // are set, this unload and the CloneCount and SpectrumFile getters use the
                // previous measurement's values. On the first call the file name is empty.
                if (_mBooUnloadFile)
                {
                    var unloadspectra = new Files.UnloadFiles();
                    // The clone count is passed so that the instance created by this measurement
                    // is the one unloaded.
                    unloadspectra.UnloadFile(_mStrSpectrumFile, _mUinCloneCount);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Measures an OPUS sample
        /// </summary>
        /// <param name="xpmFile">The filename/path of the method to use for the measurement</param>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public void MeasureSample(string xpmFile)
        {
            // The scan check is off here. The other overloads pass empty strings, which Measure
            // treats the same as omitted values.
            Measure(xpmFile);
        }

        /// <summary>
        /// Measures an OPUS sample
        /// </summary>
        /// <param name="xpmFile">The filename/path of the method to use for the measurement</param>
        /// <param name="spectraFilename">The filename (not full path) to save the spectrum to</param>
        /// <param name="spectraPath">The path to save the spectrum to</param>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public void MeasureSample(string xpmFile, string spectraFilename, string spectraPath)
        {
            Measure(xpmFile, spectraFilename, spectraPath);
        }

        /// <summary>
        /// Measures an OPUS sample
        /// </summary>
        /// <param name="xpmFile">The filename/path of the method to use for the measurement</param>
        /// <param name="spectraFilename">The filename (not full path) to save the spectrum to</param>
        /// <param name="spectraPath">The path to save the spectrum to</param>
        /// <param name="confirmScans">If true, checks that the number of scans matches the experiment</param>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public void MeasureSample(string xpmFile, string spectraFilename, string spectraPath, bool confirmScans)
        {
            Measure(xpmFile, spectraFilename, spectraPath, "", confirmScans);
        }

        /// <summary>
        /// Measures an OPUS sample
        /// </summary>
        /// <param name="xpmFile">The filename/path of the method to use for the measurement</param>
        /// <param name="spectraFilename">The filename (not full path) to save the spectrum to</param>
        /// <param name="spectraPath">The path to save the spectrum to</param>
        /// <param name="parmList">Any parameter list required for the experiment. Typically an AAS experiment will require the list "<i>DAD: SCN=n</i>" where <i>n</i> is the number of data collect cycles to co-add</param>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public void MeasureSample(string xpmFile, string spectraFilename, string spectraPath, string parmList)
        {
            Measure(xpmFile, spectraFilename, spectraPath, parmList);
        }

        /// <summary>
        /// Measures an OPUS sample
        /// </summary>
        /// <param name="xpmFile">The filename/path of the method to use for the measurement</param>
        /// <param name="parmList">Any parameter list required for the experiment. Typically an AAS experiment will require the list "<i>DAD: SCN=n</i>" where <i>n</i> is the number of data collect cycles to co-add</param>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public void MeasureSample(string xpmFile, string parmList)
        {
            Measure(xpmFile, "", "", parmList);
        }

        /// <summary>
        /// Idenitical to <see cref="MeasureSample(string)"/>, but returns an exception if the number of scans
        /// did not match the expected number of scans.
        /// </summary>
        /// <param name="xpmFile">The filename/path of the method to use for the measurement</param>
        /// <param name="confirmScans">If true, checks that the number of scans matches the experiment</param>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public void MeasureSample(string xpmFile, bool confirmScans)
        {
            Measure(xpmFile, "", "", "", confirmScans);
        }

        #endregion
    }
}
