using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace AnalysisStudio
{
    /// <summary>
    /// A lock-in reference as shown in a list.
    /// </summary>
    public class LockinRefDefinition
    {
        public LockinRefDefinition(LOCKIN_REF reference, string username)
        {
            Reference = reference;
            UserName = username;
        }

        public LOCKIN_REF Reference { get; private set; }

        public string UserName { get; private set; }

        public override string ToString()
        {
            return UserName;
        }
    }

    /// <summary>
    /// The lock-in references the IR-6455 offers.
    /// </summary>
    public static class LockinRefList
    {
        public static readonly List<LockinRefDefinition> Items = new List<LockinRefDefinition>
        {
            new LockinRefDefinition(LOCKIN_REF.FREQ1, "Frequency 1"),
            new LockinRefDefinition(LOCKIN_REF.FREQ2, "Frequency 2"),
            new LockinRefDefinition(LOCKIN_REF.TRIG2, "Trigger 2"),
        };

        public static LockinRefDefinition Get(LOCKIN_REF reference)
        {
            return Items.First(item => item.Reference == reference);
        }
    }

    /// <summary>
    /// The lock-in inputs the IR-6455 offers.
    /// </summary>
    public static class LockinInputList
    {
        public static readonly List<LockinInputDefinition> Items = new List<LockinInputDefinition>
        {
            new LockinInputDefinition("Deflection", LOCKIN_INPUT.DEFLECTION),
            new LockinInputDefinition("Lateral", LOCKIN_INPUT.LATERAL),
            new LockinInputDefinition("HSADC3", LOCKIN_INPUT.HSADC3),
        };

        public static LockinInputDefinition Get(LOCKIN_INPUT input)
        {
            return Items.First(item => item.Input == input);
        }
    }

    /// <summary>
    /// A lock-in time constant mode as shown in a list.
    /// </summary>
    public class LockinTcModeDefinition
    {
        public LockinTcModeDefinition(LockinTcMode mode)
        {
            Mode = mode;
        }

        public LockinTcMode Mode { get; private set; }

        public override string ToString()
        {
            return Mode.ToString();
        }

        public static readonly List<LockinTcModeDefinition> Items = Enum.GetValues(typeof(LockinTcMode)).Cast<LockinTcMode>().Select(m => new LockinTcModeDefinition(m)).ToList();

        public static LockinTcModeDefinition Get(LockinTcMode mode)
        {
            return Items.First(item => item.Mode == mode);
        }
    }
}
