using System;
using System.IO;
using Garvodor.OpusToolkitNet.Commands;
using Garvodor.OpusToolkitNet.Diagnostic;

namespace Garvodor.OpusToolkitNet
{
    /// <summary>
    /// Provides commands to manipulate the spectrometer
    /// </summary>
    public class Spectrometer
    {
        #region Structures
        /// <summary>
        ///  Structure defining information about the spectrometer
        /// </summary>
        public struct StruSpectrometerInfo
        {
            public string SpectrometerName;
            public string NtiFilename;
            public string MacAddress;
            public string SerialNumber;
        }
        #endregion

        private string _mStrNtiFilename;


        /// <summary>
        /// Get the spectrometer info from the spectrometer directly.
        /// </summary>
        /// <param name="spectrometerInfo"> This structure contains the current information about the spectrometer.
        /// Only the bench file name is filled in if the spectrometer isn't online.
        /// </param>
        public void GetSpectrometerInfo(ref StruSpectrometerInfo spectrometerInfo)
        {
            //clear everything
            spectrometerInfo.MacAddress = string.Empty;
            // Every field is cleared first, so a failed lookup leaves empty strings rather than
            // values from an earlier call.
            spectrometerInfo.NtiFilename = string.Empty;
            spectrometerInfo.SerialNumber = string.Empty;
            spectrometerInfo.SpectrometerName = string.Empty;

            // Instrument details are requested only when a bench file is known and the instrument
            // is online. A failed request leaves that field empty.
            if (GetBenchFile())
            {
                spectrometerInfo.NtiFilename = _mStrNtiFilename;
                if (InstrumentOnline())
                {
                    spectrometerInfo.MacAddress = GetInfo("CONFIG MCID");
                    spectrometerInfo.SpectrometerName = GetInfo("CONFIG ITYPE");
                    spectrometerInfo.SerialNumber = GetInfo("CONFIG ISER");
                }
            }
        }
        /// <summary>
        /// Used to set the bench file name manually, but, in 99.9% of the cases
        /// OPUS sets the bench name according to the JCAMP bench attributes. This is the standard for OPUS embedded methods.
        /// </summary>
        /// <param name="benchFileName">May be any Garvodor instrument; full path is valid</param>
        public void SetBenchName(string benchFileName)
        {
            // This field is assigned before validation, so a blank or null name still replaces the
            // stored value. Null throws at Trim and is rethrown with the context added below.
            _mStrNtiFilename = benchFileName;
            var command = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(benchFileName.Trim()))
                    throw new ArgumentException(Globals.ERR5, "benchFileName");

                // Example: "C:\x\bench.xpm" becomes "C:\x\bench.nti", and "bench" becomes
                // "bench.nti".
                _mStrNtiFilename = Path.ChangeExtension(benchFileName, ".nti");
                OPUSDde opusDde = new OPUSDde();
                // The path is sent unquoted after the command name.
                command = "UPDATE_BENCH " + _mStrNtiFilename;
                string result = opusDde.SendDde(command);
                if (!Functions.CheckResult(ref  result))
                    throw new OpusException(command, result);
            }
            catch (Exception e)
            {
                e.Data.Add("benchFileName", benchFileName);
                e.Data.Add("Spectrometer.SetBenchName", command);
                throw;
            }
        }

        #region Support Code

        /// <summary>
        /// Low level info request
        /// </summary>
        /// <example>Use this code to get informatin about the instrument.
        /// <code lang="CS">
        /// string spectrometerModel = GetInfo( "CONFIG ITYPE" );
        /// string serialnumber = GetInfo( "CONFIG ISER" );
        /// </code>
        /// </example>
        private string GetInfo(string cmdline)
        {
            try
            {
                DirectCommand cmd = new DirectCommand();
                cmd.SendDirect(cmdline);
                // The reply is flattened to one line. Any failure gives an empty string.
                return Functions.StripBadChars(cmd.CommandResult);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets a bench file name
        /// </summary>
        private bool GetBenchFile()
        {
            // Cleared first so that a false result leaves no earlier name behind.
            _mStrNtiFilename = string.Empty;
            try
            {
                OPUSDde opusDDE = new OPUSDde();
                string result = opusDDE.SendDde("GET_BENCH");
                if (!Functions.CheckResult(ref result))
                    return false;

                // The reply must name an .nti file, in any case. The name is taken from the third
                // line as is.
                if (!result.ToLowerInvariant().Contains(".nti"))
                    return false;

                _mStrNtiFilename = Functions.ExtractResult(result, 2);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Determines if the spectrometer is online and communicating with OPUS
        /// </summary>
        private bool InstrumentOnline()
        {
            Diagnostics _Diag = new Diagnostics();
            // A status of zero or above counts as online, and a negative status counts as offline.
            return (_Diag.GetDiagnosticStatus() >= 0);
        }
        #endregion
    }
}
