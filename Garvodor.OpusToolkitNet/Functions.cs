/*
 * Turns the text replies that OPUS sends over DDE into results or error messages. CheckResult
 * tests a reply against known failure markers in a fixed order. On a failure it overwrites the
 * reply with a localized message from Globals and returns false. The other helpers split a reply
 * on '\n' and pick out one zero-based line, or build a quoted file reference to send back. Globals
 * fills its message fields from Resources once, when the type is first used.
 */
using System;
using Garvodor.OpusToolkitNet.Properties;
using System.Text;
using System.Globalization;

namespace Garvodor.OpusToolkitNet
{
    /// <exclude />
    static class Functions
    {
        #region Support Code
        /// <summary>
        /// The first matching test wins, so the order of the blocks decides which message the
        /// caller sees. For example, a reply holding both "ID: 3" and "OK" returns false, because
        /// CheckOpusError runs before the OK test. result must not be null, since Trim is called on
        /// it directly.
        /// </summary>
        internal static bool CheckResult(ref string result)
        {
            //if the result is empty then it failed
            if (string.IsNullOrEmpty(result.Trim()))
            {
                result = Globals.ERR7;
                return false;
            }

            //if one of these error strings exists then the command failed
            if (result.ToUpper().Contains("PARAMETER NOT FOUND"))
            {
                result = Globals.ERR32;
                return false;
            }

            // ERR4 is shared with the "ID: 5" case in CheckOpusError, so callers cannot tell these
            // two failures apart by their text.
            if (result.ToUpper().Contains("INVALID PARAMETER NAME"))
            {
                result = Globals.ERR4;
                return false;
            }

            if (result.ToUpper().Contains("SYNTAX:"))
            {
                result = Globals.ERR18;
                return false;
            }

            if (result.ToLower().Contains("incompatible background parameters"))
            {
                result = Globals.ERR35;
                return false;
            }

            //bad thread, error is thrown during execution of a threading command
            if (result.ToUpper().Contains("ERROR IN THREAD:"))
            {
                // The generic marker text is dropped and only the lines after it are kept as the
                // message.
                result = ExtractThreadError(result);
                return false;
            }
            //if the reply contains some form of "Id:1"
            if (CheckOpusError(ref result))
                return false;
            // This test is case-sensitive, and "OK" anywhere in the reply counts as success. Any
            // other unmatched reply is returned with its line breaks flattened to spaces.
            if (!result.Contains("OK"))
            {
                result = StripBadChars(result);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Because the result comes in multiple lines and CheckResult() expects one
        /// line of text this code constructs that single line.
        /// </summary>
        private static string ExtractThreadError(string result)
        {
            // strAdded goes true on the marker line, so only the lines after it are appended. The
            // final split element is skipped by the loop bound. For example, "A\nError in thread:
            // x\nB\nC\n" gives "B C ".
            bool strAdded = false;
            var returnResult = new StringBuilder();
            string[] libres = result.Split('\n');
            for (int i = 0; i < (libres.Length - 1); i++)
            {
                if (strAdded)
                    returnResult.AppendFormat(libres[i] + " ");
                if (libres[i].ToLowerInvariant().Contains("error in thread"))
                    strAdded = true;
            }
            return returnResult.ToString();
        }
        /// <summary>
        /// DDE returns some characters that need cleaning out otherwise writing stuff to disks is uneven up
        /// </summary>
        internal static string StripBadChars(string value)
        {
            // Each CR, LF and NUL becomes a space rather than being removed, so "a\r\nb" turns
            // into "a  b" with two spaces. Only the ends are trimmed.
            value = value.Trim();
            Char carriage = Convert.ToChar(13);
            value = value.Replace(carriage, Convert.ToChar(32));
            carriage = Convert.ToChar(10);
            value = value.Replace(carriage, Convert.ToChar(32));
            carriage = Convert.ToChar(0);
            value = value.Replace(carriage, Convert.ToChar(32));
            return value.Trim();
        }

        /// <summary>
        /// Parse the error message to properly convery it to the user
        /// </summary>
        private static bool CheckOpusError(ref string opusErr)
        {
            // These are case-sensitive substring tests, and the first match wins. "ID:10" has no
            // space, unlike the single-digit forms.
            if (opusErr.Contains("ID:10"))
            {
                opusErr = Globals.ERR24;
                return true;
            }
            if (opusErr.Contains("ID: 9"))
            {
                opusErr = Globals.ERR23;
                return true;
            }
            if (opusErr.Contains("ID: 8"))
            {
                opusErr = Globals.ERR22;
                return true;
            }
            if (opusErr.Contains("ID: 7"))
            {
                opusErr = Globals.ERR21;
                return true;
            }
            if (opusErr.Contains("ID: 6"))
            {
                opusErr = Globals.ERR5;
                return true;
            }
            if (opusErr.Contains("ID: 5"))
            {
                opusErr = Globals.ERR4;
                return true;
            }
            if (opusErr.Contains("ID: 4"))
            {
                opusErr = Globals.ERR18;
                return true;
            }
            if (opusErr.Contains("ID: 3"))
            {
                opusErr = Globals.ERR17;
                return true;
            }
            if (opusErr.Contains("ID: 2"))
            {
                opusErr = Globals.ERR16;
                return true;
            }
            if (opusErr.Contains("ID: 1"))
            {
                opusErr = Globals.ERR15;
                return true;
            }
            // Any other "ID:" reply keeps its original text, with the generic ERR25 message put in
            // front.
            if (opusErr.Contains("ID:"))
            {
                opusErr = Globals.ERR25 + " " + opusErr;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Extract the result from the DDE text
        /// </summary>
        internal static string ExtractResult(string result, int index)
        {
            // An index past the last line, or a null result, is caught and gives an empty string.
            // Lines keep any '\r' that came before the '\n'.
            try
            {
                string[] chanArray = result.Split('\n');
                return chanArray[index];
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Splits line index on '"' and parses the last segment. For example, the line "\"a.0\"3"
        /// gives the segments "", "a.0" and "3", so the count is 3. A failed parse leaves 0, and
        /// both 0 and any exception give 1, so the result is never below 1.
        /// </summary>
        internal static ushort ExtractCloneCount(string result, int index = 2)
        {
            ushort count;
            try
            {
                string[] arrCloneCount = result.Split('\n')[index].Split('"');
                ushort.TryParse(arrCloneCount[arrCloneCount.GetUpperBound(0)], NumberStyles.Any, CultureInfo.InvariantCulture, out count);
                if (count == 0)
                    count = 1;
            }
            catch (Exception)
            {
                count = 1;
            }
            return count;
        }
        /// <summary>
        /// Format text to be send to OPUS
        /// </summary>
        internal static string FormatFilename(string filename, ushort clonecount = 0, string datablock = "")
        {
            // For example, ("a.0", 2, "AB") builds "a.0", then appends a quote and 2, then ":AB",
            // giving "a.0""2:AB with the first quote included. A clonecount of 0 and an empty
            // datablock are left out.
            string fname = String.Format("{0}{1}{2}", '"', filename, '"');

            if (clonecount > 0)
                fname += String.Format("{0}{1}", '"', clonecount.ToString(CultureInfo.InvariantCulture));

            if (!string.IsNullOrEmpty(datablock))
                fname += String.Format(":{0}", datablock);
            return fname;
        }

        /// <summary>
        /// parse the result to get the OPUS filename
        /// </summary>
        internal static string ExtractFilename(string result, int index = 3)
        {
            // Returns the text between the first and second '"' on line index, so "\"a.0\" 1"
            // gives a.0. If there is no quote or the line is missing, an exception is caught and
            // "" is returned.
            try
            {
                string[] chanArray = result.Split('\n');
                string[] chanArray2 = chanArray[index].Split('"');
                return chanArray2[1];
            }
            catch (Exception)
            {
                return "";
            }
        }
        #endregion


    }

    /// <exclude />
    class Globals
    {
        #region Error Text
        /// <summary>
        /// These fields are public static and not readonly, so any code can replace a message after
        /// it is loaded from the resources.
        /// </summary>
        public static string ERR1 = Resources.ERR1;
        public static string ERR2 = Resources.ERR2;
        public static string ERR3 = Resources.ERR3;
        public static string ERR4 = Resources.ERR4;
        public static string ERR5 = Resources.ERR5;
        public static string ERR6 = Resources.ERR6;
        public static string ERR7 = Resources.ERR7;
        public static string ERR8 = Resources.ERR8;
        public static string ERR9 = Resources.ERR9;
        public static string ERR10 = Resources.ERR10;
        public static string ERR11 = Resources.ERR11;
        public static string ERR12 = Resources.ERR12;
        public static string ERR13 = Resources.ERR13;
        public static string ERR14 = Resources.ERR14;
        public static string ERR15 = Resources.ERR15;
        public static string ERR16 = Resources.ERR16;
        public static string ERR17 = Resources.ERR17;
        public static string ERR18 = Resources.ERR18;
        public static string ERR19 = Resources.ERR19;
        public static string ERR20 = Resources.ERR20;
        public static string ERR21 = Resources.ERR21;
        public static string ERR22 = Resources.ERR22;
        public static string ERR23 = Resources.ERR23;
        public static string ERR24 = Resources.ERR24;
        public static string ERR25 = Resources.ERR25;
        public static string ERR26 = Resources.ERR26;
        public static string ERR27 = Resources.ERR27;
        public static string ERR28 = Resources.ERR28;
        public static string ERR29 = Resources.ERR29;
        public static string ERR30 = Resources.ERR30;
        public static string ERR31 = Resources.ERR31;
        public static string ERR32 = Resources.ERR32;
        public static string ERR33 = Resources.ERR33;
        public static string ERR34 = Resources.ERR34;
        public static string ERR35 = Resources.ERR35;
        #endregion
    }
}
