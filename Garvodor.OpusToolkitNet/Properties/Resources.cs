/*
 * Holds the toolkit's fixed message texts as internal string constants, one per ERR number plus
 * two s-named texts about missing PQ and OQ information. Because they are const, each use copies
 * the text into the calling code when that code is compiled, so a changed text only shows once its
 * users are rebuilt.
 */
namespace Garvodor.OpusToolkitNet.Properties
{
    /// <summary>
    /// The toolkit's message strings (its Resources.resx designer class was lost): the text each throw site and
    /// OPUS error reply needs. ERR2, ERR3, ERR8, ERR9, ERR11, ERR13, ERR27, ERR28 and ERR30 are read by Globals only.
    /// </summary>
    internal static class Resources
    {
        internal const string ERR1 = "File not found.";
        /// <summary>
        /// The entries whose text only repeats their own number are exactly the ones the summary
        /// lists as read by Globals.
        /// </summary>
        internal const string ERR2 = "OPUS toolkit error 2.";
        internal const string ERR3 = "OPUS toolkit error 3.";
        internal const string ERR4 = "Invalid parameter name.";
        internal const string ERR5 = "Invalid argument.";
        internal const string ERR6 = "Spectrum file not found.";
        internal const string ERR7 = "No reply from OPUS.";
        internal const string ERR8 = "OPUS toolkit error 8.";
        internal const string ERR9 = "OPUS toolkit error 9.";
        internal const string ERR10 = "The spectrum file holds no data block.";
        internal const string ERR11 = "OPUS toolkit error 11.";
        internal const string ERR12 = "The OPUS IDENT package is not available.";
        internal const string ERR13 = "OPUS toolkit error 13.";
        internal const string ERR14 = "The background and the sample scan counts differ.";
        /// <summary>
        /// The constant's number is not the OPUS error ID plus a fixed offset: ERR15 to ERR17 name
        /// IDs 1 to 3, but ERR21 names ID 7 and ERR23 and ERR24 name IDs 9 and 10.
        /// </summary>
        internal const string ERR15 = "OPUS reported error ID 1.";
        internal const string ERR16 = "OPUS reported error ID 2.";
        internal const string ERR17 = "OPUS reported error ID 3.";
        internal const string ERR18 = "Syntax error in the OPUS command.";
        internal const string ERR19 = "OPUS returned too few window limits.";
        internal const string ERR20 = "Data block not found.";
        internal const string ERR21 = "OPUS reported error ID 7.";
        internal const string ERR22 = "The file does not exist.";
        internal const string ERR23 = "OPUS reported error ID 9.";
        internal const string ERR24 = "OPUS reported error ID 10.";
        /// <summary>
        /// Unlike every other entry, this text ends in a colon rather than a full stop, so it reads
        /// as a lead-in to further text.
        /// </summary>
        internal const string ERR25 = "OPUS error:";
        internal const string ERR26 = "The background file holds no ScRf data block.";
        internal const string ERR27 = "OPUS toolkit error 27.";
        internal const string ERR28 = "OPUS toolkit error 28.";
        internal const string ERR29 = "The OPUS QUANT package is not available.";
        internal const string ERR30 = "OPUS toolkit error 30.";
        internal const string ERR31 = "Report number out of range.";
        internal const string ERR32 = "Parameter not found.";
        internal const string ERR33 = "The arguments do not match.";
        internal const string ERR34 = "The spectrum calculation failed.";
        internal const string ERR35 = "Incompatible background parameters.";
        /// <summary>
        /// s004 and s005 follow a naming pattern apart from the ERR entries and carry no error
        /// number.
        /// </summary>
        internal const string s004 = "No PQ information found.";
        internal const string s005 = "No OQ information found.";
    }
}
