/*
 * Static lookup tables that pair the display names of lockin inputs, references and time-constant
 * modes with their enum values, plus the list of sample rates. The Get methods search these tables
 * with First, so a value missing from a table throws InvalidOperationException instead of
 * returning null. The ToString overrides give the text that a list control shows.
 */
using System.Collections.Generic;
using System.Linq;

namespace AnalysisStudio
{
    /// <summary> The lockin inputs the controller configuration offers. </summary>
    public class LockinInputList
    {
        /// <summary>
        /// Linear search over Items. For example, Get(LOCKIN_INPUT.LATERAL) returns the entry named
        /// "Lateral"; an input that is not in Items throws.
        /// </summary>
        public static LockinInputDefinition Get(LOCKIN_INPUT input)
        {
            return Items.First(v => input == v.Input);
        }
        public static readonly LockinInputDefinition[] Items = new[] {
            new LockinInputDefinition("Deflection", LOCKIN_INPUT.DEFLECTION),
            new LockinInputDefinition("Lateral", LOCKIN_INPUT.LATERAL),
            new LockinInputDefinition("Input 3", LOCKIN_INPUT.HSADC3),
        };
    }

    public class LockinRefDefinition
    {
        public LockinRefDefinition(string username, LOCKIN_REF reference)
        {
            this.username = username;
            this.reference = reference;
        }

        /// <summary>
        /// Falls back to the enum name when the display name is null, empty or whitespace, so an
        /// entry always shows some text.
        /// </summary>
        public override string ToString()
        {
            return string.IsNullOrWhiteSpace(username) ? reference.ToString() : username;
        }

        public string UserName => username;

        public LOCKIN_REF Reference => reference;

        private string username;
        private LOCKIN_REF reference;
    }

    /// <summary> The lockin references the controller configuration offers. </summary>
    public class LockinRefList
    {
        public static LockinRefDefinition Get(LOCKIN_REF reference)
        {
            return Items.First(v => reference == v.Reference);
        }
        public static readonly LockinRefDefinition[] Items = new[] {
            new LockinRefDefinition("Frequency 1", LOCKIN_REF.FREQ1),
            new LockinRefDefinition("Frequency 2", LOCKIN_REF.FREQ2),
            new LockinRefDefinition("Trigger 2", LOCKIN_REF.TRIG2),
        };
    }

    /// <summary> A lockin time constant mode as the controller configuration lists it. </summary>
    public class LockinTcModeDefinition
    {
        public LockinTcModeDefinition(string username, LockinTcMode mode)
        {
            this.username = username;
            this.mode = mode;
        }

        public override string ToString()
        {
            return string.IsNullOrWhiteSpace(username) ? mode.ToString() : username;
        }

        public LockinTcMode Mode => mode;

        /// <summary>
        /// Same lookup rule as LockinRefList.Get: a mode that is not in Items throws.
        /// </summary>
        public static LockinTcModeDefinition Get(LockinTcMode mode)
        {
            return Items.First(v => mode == v.Mode);
        }
        public static readonly LockinTcModeDefinition[] Items = new[] {
            new LockinTcModeDefinition("Minimum", LockinTcMode.Minimum),
            new LockinTcModeDefinition("Manual", LockinTcMode.Manual),
            new LockinTcModeDefinition("Automatic", LockinTcMode.Automatic),
        };

        private string username;
        private LockinTcMode mode;
    }

    /// <summary> The lockin sample rates of the controller. </summary>
    public class LockinSampleRateList
    {
        /// <summary>
        /// Assigned once, when the type is initialized, from UtilityLockin.ValidSampleRates.
        /// </summary>
        public static readonly IEnumerable<string> Items = UtilityLockin.ValidSampleRates;
    }
}
