using System.Collections.Generic;
using Lorvovia.Ir6455Usb;

namespace AnalysisStudio.AFM
{
    // A frequency mode of the controller's second lock-in as an item of the scan panel's combo box.
    public class Lockin2FreqModeDefinition
    {
        public Lockin2FreqModeDefinition(string label, FrequencyMode mode)
        {
            Label = label;
            FrequencyMode = mode;
        }

        public string Label { get; private set; }

        public FrequencyMode FrequencyMode { get; private set; }

        /// <summary>
        /// The combo box displays ToString, so Label is the shown text.
        /// </summary>
        public override string ToString() { return Label; }
    }

    // The second lock-in's frequency modes the scan panel offers.
    public static class Lockin2FreqModeList
    {
        /// <summary>
        /// Each enumeration yields new definitions, so items from separate passes are never
        /// reference-equal; match them by FrequencyMode instead.
        /// </summary>
        public static IEnumerable<Lockin2FreqModeDefinition> Items
        {
            get
            {
                yield return new Lockin2FreqModeDefinition("f", FrequencyMode.NORMAL);
                yield return new Lockin2FreqModeDefinition("f + fm", FrequencyMode.C_PLUS_M);
                yield return new Lockin2FreqModeDefinition("f - fm", FrequencyMode.C_MINUS_M);
            }
        }
    }
}
