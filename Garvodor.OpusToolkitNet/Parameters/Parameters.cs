using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Garvodor.OpusToolkitNet.Datablocks;
using Garvodor.OpusToolkitNet.Files;

namespace Garvodor.OpusToolkitNet.Parameters
{
    /// <summary>
    /// This class allows you to read parameter(s) to an Opus spectrum file. The ReadParameters
    /// class provides ReadParameter methods to be used to read Opus parameters.
    /// </summary>
    public class ReadParameters
    {
        #region Private Fields

        /// <summary>
        /// ReadParms updates this and _mStrDatablock, so state carries over from one call to the
        /// next on the same instance.
        /// </summary>
        private ushort _mUinCloneCount;
        private string _mStrDatablock;
        private bool _mBooUseOldMethod;
        private bool _mBooIgnoreMissingParameters;
        private bool _mBooUnloadFile = true;
        /// <summary>
        /// Holds a plain object until the first read. After that it holds a string, string[],
        /// List&lt;string&gt; or Dictionary&lt;string,string&gt; matching the type of parameter
        /// list passed in. An unmatched type leaves the previous value in place.
        /// </summary>
        private object _mObjParamValues = new object();

        #endregion

        #region Public properties

        /// <summary>
        /// Indicates which spectrum file within a single OPUS session the parameter(s) need to be read.
        /// </summary>
        public ushort CloneCount
        {
            get { return _mUinCloneCount; }
            set { _mUinCloneCount = value; }
        }

        /// <summary>
        /// If true (the default) then the file will be unloaded after reading the parameters.
        /// </summary>
        public bool UnloadFile
        {
            set { _mBooUnloadFile = value; }
        }

        /// <summary>
        /// If specified then parameters will ONLY be read from this datablock.
        /// </summary>
        public string Datablock
        {
            get { return _mStrDatablock; }
            set { _mStrDatablock = value; }
        }

        /// <summary>
        /// If true then read single parameters one at a time via a call to DDE for each parameter. Even using the Low level commands there are parameters (such as CHRSET) that Opus currently will not return.
        /// If you require to read these parameters then set this property to true.
        /// </summary>
        public bool UseOldMethod
        {
            set { _mBooUseOldMethod = value; }
        }

        /// <summary>
        /// If a parameter is missing from the file when using the multiple parameters interface the Opus DDE will return an error. If you would prefer to ignore the error (and move on to the next parameter) then set this property to true.
        /// </summary>
        public bool IgnoreMissingParameters
        {
            set { _mBooIgnoreMissingParameters = value; }
        }

        /// <summary>
        /// Values of the parameters are returned in this object.
        /// </summary>
        public object ParamValues
        {
            get { return _mObjParamValues; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Read a single parameter only.
        /// This was the only method prior to Opus 6.5.17, still has to be used for parameters like comments.
        /// Will be slower than reading multiple parameters.
        /// </summary>
        /// <param name="parmlist">Parameters to read, separated by single spaces</param>
        /// <returns>All values in foo=bar format, separated by newlines</returns>
        /// <exception cref="OpusException">Thrown if Opus returns an error</exception>
        /// <exception cref="IndexOutOfRangeException">Thrown when there is a problem with CheckResult</exception>
        private string ReadSingleParms(string parmlist)
        {
            // Starts with an OK header and adds one "name=value" line per parameter, so the same
            // Extract* helpers read both this text and the multiple-parameter reply. Lines without
            // '=' are skipped by them. For "NPT RES" the text is
            // "OK\n\nNPT=<value>\nRES=<value>\n\n".
            string allresults = String.Format("OK\n\n");
            // Names are separated by single spaces, and Split keeps empty entries, so two spaces
            // in a row send a READ_PARAMETER with no name. The name is upper-cased for Opus but
            // keeps the caller's casing as the key in the output.
            string[] parms = parmlist.Split(' ');

            foreach (string parm in parms)
            {
                string dde = String.Format("READ_PARAMETER {0}", parm.ToUpperInvariant());
                OPUSDde o = new OPUSDde();
                string result = o.SendDde(dde);

                // The "parameter not found" text is matched case-insensitively and replaced by a
                // bare OK reply with empty value lines. CheckResult then sees an OK reply in place
                // of the error, and the parameter still gets a line in the output.
                if (_mBooIgnoreMissingParameters && result.ToLower().Contains("parameter not found"))
                {
                    result = String.Format("OK\n\n\n");
                }

                if (!Functions.CheckResult(ref result)) throw new OpusException(dde, result);

                allresults += String.Format("{0}={1}\n", parm, Functions.ExtractResult(result, 2));
            }
            allresults += "\n";

            return allresults;
        }

        private string ExtractString(string parmlist)
        {
            try
            {
                // For a single name the text holds one "name=value" line, so everything after the
                // first '=' is the value: "OK\n\nNPT=1024\n\n" gives "1024". If the string named
                // several parameters, the later lines stay in the returned text. With no '=' at
                // all the result is empty.
                if (!parmlist.Contains("=")) return String.Empty;
                // find the first occurance of "="
                int i = parmlist.IndexOf('=');
                // take everything to the right of it
                return parmlist.Substring(i + 1).TrimEnd('\r', '\n');
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        private string[] ExtractStringArray(string parmlist)
        {
            // Values keep their line order and any '\r' left before the '\n', since nothing is
            // trimmed here, unlike ExtractString.
            string[] lines = parmlist.Split('\n');
            List<string> results = new List<string>();
            foreach (string line in lines)
            {
                if (line.Contains("="))
                {
                    // find the first occurance of "="
                    int i = line.IndexOf('=');
                    results.Add(line.Substring(i + 1));
                }
            }
            return results.ToArray();
        }

        private List<string> ExtractStringList(string parmlist)
        {
            // Same parsing as ExtractStringArray, returned as a List to match the List<string>
            // input type.
            string[] lines = parmlist.Split('\n');
            List<string> results = new List<string>();
            foreach (string line in lines)
            {
                if (line.Contains("="))
                {
                    // find the first occurance of "="
                    int i = line.IndexOf('=');
                    results.Add(line.Substring(i + 1));
                }
            }
            return results;
        }

        private Dictionary<string, string> ExtractStringCollection(string parmlist)
        {
            string[] lines = parmlist.Split('\n');
            Dictionary<string, string> results = new Dictionary<string, string>();
            foreach (string line in lines)
            {
                if (line.Contains("="))
                {
                    // find the first occurance of "="
                    int i = line.IndexOf('=');
                    string[] stringSeparators = new string[] { "=" };
                    string[] singlevalues = line.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                    // Split drops empty pieces and cuts at every '=', so only a line with exactly
                    // one '=' and text on both sides keeps its value. "NPT=1024" gives key NPT,
                    // value 1024. "NPT=" gives an empty value. "TXT=a=b" splits into three pieces,
                    // so its value is empty too, even though Substring would give "a=b". "=x"
                    // gives key x with an empty value. A repeated key keeps the value of its last
                    // line.
                    if (singlevalues.GetUpperBound(0) == 1)
                        results[singlevalues[0]] = line.Substring(i + 1);
                    else
                        results[singlevalues[0]] = String.Empty;
                }
            }
            return results;
        }

        /// <summary>
        /// Read the specified parameter(s).
        /// </summary>
        private void ReadParms(object parms, string filename = "")
        {
            string p = String.Empty;
            string ddecommand = String.Empty;
            string results = String.Empty;

            // Names starting with '*' skip the existence check. An empty name means reading from
            // the Opus session rather than a file.
            if (!String.IsNullOrEmpty(filename) && !filename.StartsWith("*") && !File.Exists(filename))
                throw new System.IO.FileNotFoundException(Globals.ERR22, filename);

            if (parms == null)
                throw new ArgumentException(Globals.ERR4, "parms");

            if (parms.GetType().ToString() == "System.String" && String.IsNullOrEmpty((string)parms))
                throw new ArgumentException(Globals.ERR4, "parms");
           

            try
            {
                OPUSDde o = new OPUSDde();

                // The type is matched by its exact runtime name. A class derived from List<string>
                // or Dictionary<string,string>, or any other collection, falls to default and
                // leaves p empty. The finally block uses the same names, so both switches must
                // change together.
                switch (parms.GetType().ToString())
                {
                    case ("System.Collections.Generic.List`1[System.String]"):
                        List<string> lParams = (List<string>)parms;
                        string[] lValues = new string[lParams.Count];
                        lParams.CopyTo(lValues);
                        p = String.Join(" ", lValues);
                        break;
                    case ("System.String[]"):
                        p = String.Join(" ", (string[])parms);
                        break;
                    // Only the keys are sent. The caller's dictionary values are ignored and left
                    // unchanged, and ParamValues receives a new dictionary built from the reply.
                    case ("System.Collections.Generic.Dictionary`2[System.String,System.String]"):
                        Dictionary<string, string> dicParams = (Dictionary<string, string>)parms;
                        Dictionary<string, string>.KeyCollection keyColl = dicParams.Keys;
                        string[] dValues = new string[dicParams.Count];
                        keyColl.CopyTo(dValues, 0);
                        p = String.Join(" ", dValues);
                        break;
                    default:
                        if (parms.GetType().ToString() == "System.String") p = parms.ToString();
                        break;
                }


                
                bool opusspecfile = false;
                // Is there an associated file to read the values from?
                if (!String.IsNullOrEmpty(filename))
                {
                    FileInfo fi = new FileInfo(filename);
                    // Contains rather than equality, so any extension with "xpm" in it counts as
                    // an Opus spec file and skips the datablock lookup and block selection.
                    if (fi.Extension.ToLowerInvariant().Contains("xpm"))
                        opusspecfile = true;


                    // We need a datablock, and this potentially opens the file twice,
                    // but should give us speed up with multiple parameters cascading through.
                    // Find a datablock ready for using READ_MULTIPLE_PARAMETERS,
                    // but don't bother if we're dealing with an OPUS spec file
                    if (!opusspecfile && String.IsNullOrEmpty(_mStrDatablock))
                    {
                        var findDatablock = new GetDataBlock();
                        findDatablock.CloneCount = _mUinCloneCount;
                        // Keeps the file loaded for the READ_FROM_FILE that follows.
                        findDatablock.UnloadFile = false;
                        findDatablock.GetDatablock(filename);
                        // The block found is kept on the instance, so later calls on the same
                        // object reuse it, even for a different file, until Datablock is set
                        // again.
                        _mStrDatablock = findDatablock.DatablockName;
                    }

                    string ffilename = Functions.FormatFilename(filename, _mUinCloneCount, _mStrDatablock);

                    ddecommand = String.Format("READ_FROM_FILE {0}", ffilename);

                    results = o.SendDde(ddecommand);
                    if (!Functions.CheckResult(ref results))
                    {
                        throw new OpusException(ddecommand, results);
                    }
                    // The clone count returned by Opus replaces the caller's value. The unload in
                    // finally and later calls on this instance use the new value.
                    _mUinCloneCount = Functions.ExtractCloneCount(results, 2);
                }


                // prepare for reading
                if (String.IsNullOrEmpty(filename))
                    ddecommand = "OPUS_PARAMETERS";
                else
                    ddecommand = "FILE_PARAMETERS";

                if (opusspecfile) ddecommand = "FILE_PARAMETERS";

                results = o.SendDde(ddecommand);
                if (!Functions.CheckResult(ref results))
                {
                    throw new OpusException(ddecommand, results);
                }

                // if no spec file then default to old method and return
                if (String.IsNullOrEmpty(filename) && !opusspecfile)
                {
                    // Without a file, parameters are always read one at a time, whatever
                    // UseOldMethod says.
                    results = ReadSingleParms(p);

                    return;
                }

                // if open DB then read from there
                if (!String.IsNullOrEmpty(filename) && !opusspecfile)
                {
                    // Only non-spec files select a block here; an .xpm file is read without one.
                    ddecommand = String.Format("READ_FROM_BLOCK {0}", _mStrDatablock);

                    results = o.SendDde(ddecommand);
                    if (!Functions.CheckResult(ref results))
                    {
                        throw new OpusException(ddecommand, results);
                    }
                }

                // if _mBooUseOldMethod then read via line by line call to Opus
                if (_mBooUseOldMethod)
                {
                    results = ReadSingleParms(p);

                    return;
                }
                // otherwise use new method
                ddecommand = String.Format("READ_MULTIPLE_PARAMETERS {0}", p.ToUpper());

                results = o.SendDde(ddecommand);
                if (!Functions.CheckResult(ref results))
                {
                    throw new OpusException(ddecommand, results);
                }
            }
            catch (Exception ex)
            {
                // Context is attached to the exception, and the bare throw keeps the original
                // stack trace.
                ex.Data.Add("parms", parms);
                ex.Data.Add("filename", filename);
                ex.Data.Add("Parameters.ReadParameters.ReadParms", ddecommand);
                throw;
            }
            finally
            {
                // This switch runs in finally, so it runs on success, after the early returns and
                // after failures. ParamValues is therefore always rebuilt from whatever text
                // results last held: the assembled single-parameter text, the multiple-parameter
                // reply, the reply of the command that failed, or String.Empty if nothing was sent
                // yet. parms is known non-null here because the null check sits before the try.
                switch (parms.GetType().ToString())
                {
                    case ("System.Collections.Generic.List`1[System.String]"):
                        _mObjParamValues = ExtractStringList(results);
                        break;
                    case ("System.String[]"):
                        _mObjParamValues = ExtractStringArray(results);
                        break;
                    case ("System.Collections.Generic.Dictionary`2[System.String,System.String]"):
                        _mObjParamValues = ExtractStringCollection(results);
                        break;
                    default:
                        if (parms.GetType().ToString() == "System.String") _mObjParamValues = ExtractString(results);
                        break;
                }
                // Being in finally, the unload also runs after failures and early returns, and it
                // is called even when no filename was given.
                if (_mBooUnloadFile)
                {
                    var unloadspectra = new UnloadFiles();
                    unloadspectra.UnloadFile(filename, _mUinCloneCount);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the listed parameter(s) from an Opus file.
        /// </summary>
        /// <remarks>
        /// If a file is not specified then the Opus session's currently loaded spectrum (or datablock) will be used.
        /// </remarks>
        /// <param name="parmName">The parameter to read. Valid three letter parameter mneumonics can be found in "OPUS DDE Commands.doc" which is part of Opus and is available under the Opus help menu item</param>
        /// <param name="filename">OPTIONAL: The file to read the parameter from. Can take wildcards, but will return the details of the first datablock read</param>
        /// <exception cref="ArgumentException"><c>ArgumentException</c>.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><c>ArgumentOutOfRangeException</c>.</exception>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="Exception"><c>Exception</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public void ReadParameter(string parmName, string filename)
        {
            ReadParms(parmName, filename);
        }

        /// <summary>
        /// Reads the listed parameter(s) from an Opus file.
        /// </summary>
        /// <remarks>
        /// If a file is not specified then the Opus session's currently loaded spectrum (or datablock) will be used.
        /// </remarks>
        /// <param name="parmName">
        /// A collection of parameters to read. Valid three letter parameter mneumonics can be found in "OPUS DDE Commands.doc"
        /// which is part of Opus and is available under the Opus help menu item</param>
        /// <param name="filename">OPTIONAL: The file to read the parameter from. Can take wildcards, but will return the details of the first datablock read</param>
        /// <exception cref="ArgumentException"><c>ArgumentException</c>.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><c>ArgumentOutOfRangeException</c>.</exception>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="Exception"><c>Exception</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public void ReadParameter(List<string> parmName, string filename)
        {
            ReadParms(parmName, filename);
        }

        /// <summary>
        /// Reads the listed parameter(s) from an Opus file.
        /// </summary>
        /// <remarks>
        /// If a file is not specified then the Opus session's currently loaded spectrum (or datablock) will be used.
        /// </remarks>
        /// <param name="parmName">
        /// A collection of parameters to read. Valid three letter parameter mneumonics can be found in "OPUS DDE Commands.doc"
        /// which is part of Opus and is available under the Opus help menu item</param>
        /// <param name="filename">OPTIONAL: The file to read the parameter from. Can take wildcards, but will return the details of the first datablock read</param>
        /// <exception cref="ArgumentException"><c>ArgumentException</c>.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><c>ArgumentOutOfRangeException</c>.</exception>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="Exception"><c>Exception</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public void ReadParameter(string[] parmName, string filename)
        {
            ReadParms(parmName, filename);
        }

        /// <summary>
        /// Reads the listed parameter(s) from an Opus file.
        /// </summary>
        /// <remarks>
        /// If a file is not specified then the Opus session's currently loaded spectrum (or datablock) will be used.
        /// </remarks>
        /// <param name="parmName">
        /// A collection of parameters to read. Valid three letter parameter mneumonics can be found in "OPUS DDE Commands.doc"
        /// which is part of Opus and is available under the Opus help menu item</param>
        /// <param name="filename">OPTIONAL: The file to read the parameter from. Can take wildcards, but will return the details of the first datablock read</param>
        /// <exception cref="ArgumentException"><c>ArgumentException</c>.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><c>ArgumentOutOfRangeException</c>.</exception>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="Exception"><c>Exception</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public void ReadParameter(Dictionary<string, string> parmName, string filename)
        {
            ReadParms(parmName, filename);
        }

        #endregion
    }

    /// <summary>
    /// This class allows you to write parameter(s) to an Opus spectrum file. The WriteParameters class provides
    /// methods to be used to write Opus file parameters.
    /// </summary>
    public class WriteParameters
    {
        #region Private Fields

        /// <summary>
        /// Writeparms overwrites this and may fill _mStrDatablock, so both carry over to later
        /// calls on the same instance.
        /// </summary>
        private ushort _mUinCloneCount;
        private string _mStrDatablock;
        private bool _mBooSaveResults = true;
        private bool _mBooUnloadFile = true;
        private bool _mBooUseOldMethod;

        #endregion

        #region Public Properties

        /// <summary>
        /// Indicates which spectrum file within a single OPUS session the parameter(s) need to be written.
        /// </summary>
        public ushort CloneCount
        {
            get { return _mUinCloneCount; }
            set { _mUinCloneCount = value; }
        }

        /// <summary>
        /// If specified then parameters will ONLY be written to this datablock.
        /// </summary>
        public string Datablock
        {
            get { return _mStrDatablock; }
            set { _mStrDatablock = value; }
        }

        /// <summary>
        /// If true (the default) then the file will be re-saved after writing the parameters.
        /// </summary>
        /// <remarks>
        /// It is generally easier to save the file once than for each block.
        /// </remarks>
        public bool SaveResults
        {
            set { _mBooSaveResults = value; }
        }

        /// <summary>
        /// If true (the default) then the file will be unloaded after writing the parameters.
        /// </summary>
        public bool UnloadFile
        {
            set { _mBooUnloadFile = value; }
        }

        /// <summary>
        /// If true then writes single parameters one at a time via a call to DDE for each parameter. Even using the Low level commands there are parameters (such as CHRSET) that Opus currently will not work with.
        /// If you require to write these parameters then set this property to true.
        /// </summary>
        public bool UseOldMethod
        {
            set { _mBooUseOldMethod = value; }
        }
        

        #endregion

        #region Private Methods

        /// <summary>
        /// Write a single parameter only.
        /// This was the only method prior to Opus 6.5.17
        /// Still has to be used for parameters like Comments, at around 4/sec - up to 5 times SLOWER than the other method.
        /// </summary>
        /// <param name="parmlist">The parameters to write, separated by ;s in foo=bar format</param>
        /// <exception cref="OpusException">Thrown if Opus returns an error</exception>
        /// <exception cref="IndexOutOfRangeException">Thrown when there is a problem with CheckResult</exception>
        private void WriteSingleParms(string parmlist)
        {
            char[] splitter = { ';' };
            string[] parms = parmlist.Split(splitter, StringSplitOptions.RemoveEmptyEntries);

            foreach (string p in parms)
            {
                // Every '=' becomes a space, not only the first, and the list was already cut at
                // each ';'. "NPT=1024" becomes "NPT 1024" before StripBadChars, so a value
                // containing '=' or ';' cannot pass through unchanged.
                string w = Functions.StripBadChars(p.Replace('=', ' '));

                string ddecommand = String.Format("WRITE_PARAMETER {0}", w);

                OPUSDde o = new OPUSDde();
                string results = o.SendDde(ddecommand);
                if (!Functions.CheckResult(ref results))
                {
                    throw new OpusException(ddecommand, results);
                }
            }
        }

        /// <exception cref="InvalidCastException">Thrown when can't convert parameters/parmValues</exception>
        private string ConvertString(object parms, object parmValues)
        {
            // A null value formats as empty: ("NPT", null) gives "NPT=;".
            return String.Format("{0}={1};", parms, parmValues);
        }

        /// <exception cref="InvalidCastException">Thrown when can't convert parameters/parmValues</exception>
        private string ConvertArray(object parms, object parmValues)
        {
            string p = String.Empty;
            int i = 0;

            string[] pValues = (string[])parms;
            string[] vValues = (string[])parmValues;

            // Names and values pair by position, so both must have the same length.
            if (pValues.Length != vValues.Length)
            {
                throw new ArgumentException(Globals.ERR33);
            }

            foreach (string d in pValues)
            {
                p += String.Format("{0}={1};", d, vValues[i]);
                i++;
            }

            return p;
        }

        /// <exception cref="InvalidCastException">Thrown when can't convert parameters/parmValues</exception>
        private String ConvertList(object parms, object parmValues)
        {
            string p = String.Empty;
            int i = 0;

            List<string> pValues = (List<string>)parms;
            List<string> vValues = (List<string>)parmValues;

            if (pValues.Count != vValues.Count)
            {
                throw new ArgumentException(Globals.ERR33);
            }

            foreach (string d in pValues)
            {
                p += String.Format("{0}={1};", d, vValues[i]);
                i++;
            }

            return p;
        }

        /// <exception cref="InvalidCastException">Thrown when can't convert parameters/parmValues</exception>
        private String ConvertDictionary(object parms)
        {
            string p = String.Empty;

            Dictionary<string, string> pValues = (Dictionary<string, string>)parms;

            // Pairs come out in the dictionary's enumeration order; parmValues is never read.
            foreach (KeyValuePair<string, string> kvp in pValues)
            {
                p += String.Format("{0}={1};", kvp.Key, kvp.Value);
            }

            return p;
        }


        /// <summary>
        /// Write the specified parameter(s).
        /// </summary>
        private void Writeparms(string filename, object parms, object parmValues)
        {

            String p = String.Empty;
            string ddecommand = String.Empty;
            string results = String.Empty;

            // Same input checks as ReadParameters.ReadParms: '*' names skip the existence check,
            // and an empty name means the Opus session.
            if (!String.IsNullOrEmpty(filename) && !filename.StartsWith("*") && !File.Exists(filename))
                throw new System.IO.FileNotFoundException(Globals.ERR22, filename);

            if (parms == null)
                throw new ArgumentException(Globals.ERR4, "parms");

            if (parms.GetType().ToString() == "System.String" && String.IsNullOrEmpty((string)parms))
                throw new ArgumentException(Globals.ERR4, "parms");



            try
            {
                bool nofile = String.IsNullOrEmpty(filename);
                OPUSDde o = new OPUSDde();

                // Each Convert* builds "name=value;" pairs. NPT/1024 and RES/4 give
                // "NPT=1024;RES=4;", which WriteSingleParms splits at ';' and
                // WRITE_MULTIPLE_PARAMETERS receives as built. An unmatched type leaves p empty.
                switch (parms.GetType().ToString())
                {
                    case ("System.Collections.Generic.List`1[System.String]"):
                        p = ConvertList(parms, parmValues);
                        break;
                    case ("System.String[]"):
                        p = ConvertArray(parms, parmValues);
                        break;
                    case ("System.Collections.Generic.Dictionary`2[System.String,System.String]"):
                        p = ConvertDictionary(parms);
                        break;
                    default:
                        if (parms.GetType().ToString() == "System.String") p = ConvertString(parms, parmValues);
                        break;
                }


                // Is there an associated file to write the values to?
                bool opusspecfile = false;
                if (!nofile)
                {
                    FileInfo fi = new FileInfo(filename);
                    if (fi.Extension.ToLowerInvariant().Contains("xpm"))
                        opusspecfile = true;

                    // We need a datablock, and this potentially opens the file twice,
                    // but should give us speed up with multiple parameters cascading through.
                    // Find a datablock ready for using WRITE_MULTIPLE_PARAMETERS,
                    // but don't bother if we're dealing with an OPUS spec file
                    if (!opusspecfile && String.IsNullOrEmpty(_mStrDatablock))
                    {
                        var findDatablock = new GetDataBlock();
                        findDatablock.CloneCount = _mUinCloneCount;
                        findDatablock.UnloadFile = false;
                        findDatablock.GetDatablock(filename);
                        _mStrDatablock = findDatablock.DatablockName;
                    }

                    string ffilename = Functions.FormatFilename(filename, _mUinCloneCount, _mStrDatablock);

                    ddecommand = String.Format("WRITE_TO_FILE {0}", ffilename);

                    results = o.SendDde(ddecommand);
                    if (!Functions.CheckResult(ref results))
                    {
                        throw new OpusException(ddecommand, results);
                    }
                    // Save and unload in finally use this returned clone count, not the caller's.
                    _mUinCloneCount = Functions.ExtractCloneCount(results, 2);
                }


                if (nofile)
                    ddecommand = "OPUS_PARAMETERS";
                else
                    ddecommand = "FILE_PARAMETERS";

                if (opusspecfile) ddecommand = "FILE_PARAMETERS";

                results = o.SendDde(ddecommand);
                if (!Functions.CheckResult(ref results))
                {
                    throw new OpusException(ddecommand, results);
                }


                // if no spec file then default to old method and return
                if (nofile && !opusspecfile)
                {
                    WriteSingleParms(p);

                    return;
                }

                // if _mBooUseOldMethod then write via line by line call to Opus
                if (_mBooUseOldMethod)
                {
                    // This return comes before WRITE_TO_BLOCK is sent. Per-parameter writes to a
                    // file therefore run with only WRITE_TO_FILE and FILE_PARAMETERS issued,
                    // whereas the read path sends READ_FROM_BLOCK before its own old-method check.
                    WriteSingleParms(p);

                    return;
                }

                // otherwise use new method
                // if open DB then write from there
                if (!String.IsNullOrEmpty(filename) && !opusspecfile)
                {
                    ddecommand = String.Format("WRITE_TO_BLOCK {0}", _mStrDatablock);

                    results = o.SendDde(ddecommand);
                    if (!Functions.CheckResult(ref results))
                    {
                        throw new OpusException(ddecommand, results);
                    }
                }

                // p is sent exactly as built, with no upper-casing, so names must already be in
                // the form Opus expects.
                ddecommand = String.Format("WRITE_MULTIPLE_PARAMETERS {0}", p);

                results = o.SendDde(ddecommand);
                if (!Functions.CheckResult(ref results))
                {
                    throw new OpusException(ddecommand, results);
                }

            }
            catch (Exception ex)
            {
                ex.Data.Add("filename", filename);
                ex.Data.Add("Parameters.WriteParameters.Writeparms", ddecommand);
                throw;
            }
            finally
            {
                // Only when a file was named. This runs after failures too, so with SaveResults
                // true a partly written file is still saved. The save is issued before the unload,
                // while the file is still loaded.
                if (!String.IsNullOrEmpty(filename))
                {
                    if (_mBooSaveResults)
                    {
                        var saveSpec = new SaveSpectra();
                        saveSpec.SaveOpusSpectraFile(filename, _mUinCloneCount, false);
                    }
                    if (_mBooUnloadFile)
                    {
                        var unloadspectra = new UnloadFiles();
                        unloadspectra.UnloadFile(filename, _mUinCloneCount);
                    }
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Writes the given parameter to an Opus file.
        /// </summary>
        /// <param name="filename">The file to write the parameter to</param>
        /// <param name="parm">The parameter to write. Must be passed as 3 characters long</param>
        /// <param name="value">The value to which the parameter should be set</param>
        /// <exception cref="ArgumentException"><c>ArgumentException</c>.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><c>ArgumentOutOfRangeException</c>.</exception>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="Exception"><c>Exception</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public void WriteParms(string filename, string parm, string value)
        {
            Writeparms(filename, parm, value);
        }


        /// <summary>
        /// Writes the given parameter(s) to an Opus file.
        /// </summary>
        /// <param name="parms">The parameters to write. Each value must be passed as 3 characters long</param>
        /// <param name="values">The values to which each parameter should be set. Must have a 1 to 1 correspondence with parms</param>
        /// <param name="filename">The file to write the parameter to</param>
        /// <exception cref="ArgumentException"><c>ArgumentException</c>.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><c>ArgumentOutOfRangeException</c>.</exception>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="Exception"><c>Exception</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public void WriteParms(string filename, List<string> parms, List<string> values)
        {
            Writeparms(filename, parms, values);
        }



        /// <summary>
        /// Writes the given parameter(s) to an Opus file.
        /// </summary>
        /// <param name="parms">The parameters to write. Each value must be passed as 3 characters long</param>
        /// <param name="values">The values to which each parameter should be set. Must have a 1 to 1 correspondence with parms</param>
        /// <param name="filename">The file to write the parameter to</param>
        /// <exception cref="ArgumentException"><c>ArgumentException</c>.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><c>ArgumentOutOfRangeException</c>.</exception>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="Exception"><c>Exception</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        /// <exception cref="InvalidCastException">Thrown when can't convert parameters/parmValues</exception>
        public void WriteParms(string filename, string[] parms, string[] values)
        {
            Writeparms(filename, parms, values);
        }

        /// <summary>
        /// Writes the given parameter(s) to an Opus file.
        /// </summary>
        /// <param name="parms">A collection of parameters to write. Each parameter name must be a string of three characters</param>
        /// <param name="filename">The file to write the parameter to</param>
        /// <exception cref="ArgumentException"><c>ArgumentException</c>.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><c>ArgumentOutOfRangeException</c>.</exception>
        /// <exception cref="FileNotFoundException"><c>FileNotFoundException</c>.</exception>
        /// <exception cref="Exception"><c>Exception</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public void WriteParms(Dictionary<string, string> parms, string filename)
        {
            // Values travel inside the dictionary, so no separate value list is passed.
            Writeparms(filename, parms, null);
        }

        #endregion

    }
    /// <summary>
    /// This class allows you to retrieve an enumeration list of possible values for the given parameter.
    /// </summary>
    public class Enumerate
    {
        /// <summary>
        /// This command will return a list of possible values for the given parameter.  The command uses
        /// the ENUM_STRINGS DDE call which returns the given OPUS enum list for the corresponding parameter.
        /// As not all paramaters have enum strings, not all parameters need be found in the returned list
        /// box.  Expected returns are "2D", "3D", "4D", "A", "CALVAL", "CLOCK", "ENGUNITS", "M", "R", "Y",
        /// and "Z".  The "2D" and "3D" are the two data row heights, "A" is ampltidue, "M" must equal "B<", 
        /// "R" is real, "Y" is intensities, "Z" is transmission, and "CALVAL" is calibration values.
        /// </summary>
        /// <param name="parameterName">
        /// The "Parameter Code" as referenced in the OPUS documentation. You can locate a list of available
        /// parameters, by using this assembly's GetPossibleParameterFields method.
        /// </param>
        /// <returns>
        /// A list containing possible values for the given parameter.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException"><c>ArgumentOutOfRangeException</c>.</exception>
        /// <exception cref="ArgumentException"><c>ArgumentException</c>.</exception>
        /// <exception cref="OpusException"><c>OpusException</c>.</exception>
        public List<string> EnumerateParameter(string parameterName)
        {
            string ddecommand = String.Empty;

            // The name must be exactly three characters; it is upper-cased before sending.
            if (parameterName.Length != 3)
                throw new ArgumentOutOfRangeException(parameterName, Globals.ERR4);

            try
            {
                List<string> lstReturn = new List<string>();
                
                ddecommand = String.Format("ENUM_STRINGS {0}", parameterName.ToUpperInvariant());

                OPUSDde o = new OPUSDde();
                string result = o.SendDde(ddecommand);
                // Checked before CheckResult, so a parameter without an enum list gives an empty
                // list rather than an OpusException.
                if (result.ToUpperInvariant().Contains("NO ENUM"))
                {
                    return lstReturn;
                }
                
                if (!Functions.CheckResult(ref result))
                {
                    throw new OpusException(ddecommand, result);
                }

                // Empty lines are dropped, so [0] is the status line, [1] the item count, and the
                // items start at [2]. "OK\n3\nA\nB\nC" gives a count of 3 with items at [2]
                // through [4].
                string[] resultArray = result.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                // Fewer than three lines means there is no item line to read.
                if (resultArray.Length < 3)
                    return lstReturn;

                int iNumItems;
                if (
                    !Int32.TryParse(resultArray[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out iNumItems)
                    )
                    return lstReturn;

                if (iNumItems == 0)
                    return lstReturn;

                // A count of zero or less adds nothing. A count larger than the lines present
                // throws IndexOutOfRangeException, which the catch below annotates and rethrows.
                for (int i = 1; i <= iNumItems; i++)
                {
                    lstReturn.Add(resultArray[i + 1]);
                }

                return lstReturn;
            }
            catch (Exception ex)
            {
                ex.Data.Add("parameterName", parameterName);
                ex.Data.Add("Parameters.Enumerate.EnumerateParameter", ddecommand);
                throw;
            }
        }
    }
}
