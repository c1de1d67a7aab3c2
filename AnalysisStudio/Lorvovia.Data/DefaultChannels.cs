/*
 * Supplies a static table of built-in data channel definitions and a lookup by data signal. Each
 * entry gives a lowercase signal key, a display name, a unit, a run of numeric settings and a
 * color name. Some entries also pass a line type and a boolean flag. The DataChannel constructor
 * decides what the numeric arguments mean.
 */
using Lorvovia.Metric;
using System;
using System.Collections.Generic;

namespace Lorvovia.Data
{
    public class DefaultChannels
    {
        /// <summary>
        /// A public mutable static field, so entries added or removed at run time change every
        /// later FromDataSignal lookup. Display names can repeat ("SThM" appears twice), so they do
        /// not identify a channel; the data signal keys are all distinct.
        /// </summary>
        public static List<DataChannel> Items = new List<DataChannel>()
            {
                new DataChannel("deflection",   "Deflection",               "V",       1.00,  0.0, 1.0,   0.0, 2, "DarkCyan"),
                new DataChannel("lateral",      "Lateral Defl",             "V",       1.00,  0.0, 1.0,   0.0, 2, "Brown"),
                new DataChannel("height",       "Height",                   "nm",    393.00,  0.0, 1.0,   0.0, 2, "Black"),
                new DataChannel("sum",          "Sum",                      "V",       1.61,  0.0, 1.0,   0.0, 3, "YellowGreen"),
                new DataChannel("amplitude1",   "Amplitude",                "V",       1.00,  0.0, 1.0,   0.0, 2, "DeepSkyBlue"),
                new DataChannel("ampinst1",     "Lockin 1 RT Amp.",         "V",       1.00,  0.0, 1.0,   0.0, 2, "Tomato"),
                new DataChannel("phase1",       "Phase",                    "deg",    18.00,  0.0, 1.0,   0.0, 2, "DeepPink"),
                new DataChannel("amplitude2",   "Amplitude2",               "V",       1.00,  0.0, 1.0,   0.0, 2, "Indigo"),
                new DataChannel("ampinst2",     "Lockin 2 RT Amp.",         "V",       1.00,  0.0, 1.0,   0.0, 2, "Tomato"),
                new DataChannel("phase2",       "Phase2",                   "deg",    18.00,  0.0, 1.0,   0.0, 2, "DeepPink"),
                new DataChannel("adhesion",     "Adhesion",                 "V",       1.00,  0.0, 1.0,   0.0, 3, "Orange"),
                new DataChannel("forceslope",   "ForceSlope",               "V",       1.00,  0.0, 1.0,   0.0, 3, "Red"),
                new DataChannel("snapin",       "Snap In",                  "V",       1.00,  0.0, 1.0,   0.0, 3, "Black"),
                new DataChannel("vs",           "Probe Voltage",            "V",       1.00,  0.0, 1.32,142.0, 3, "SteelBlue",LineType.LINE,true),
                new DataChannel("vi",           "Current",                  "V",       1.00,  0.0, 1.0,   0.0, 3, "MediumOrchid",LineType.LINE,true),
                new DataChannel("vsmpvref",     "SThM",                     "V",       1.00,  0.0, 0.424, 0.0, 3, "Green"),
                new DataChannel("sthm",         "SThM",                     "V",       1.00,  0.0, 0.424, 0.0, 3, "Green"),
                new DataChannel("vr",           "Resistance",               "V",       1.00,  0.0, 5000.0,0.0, 3, "Red"),
                new DataChannel("vpwr",         "Power",                    "V",       1.00,  0.0, 0.0001,0.0, 3, "ForestGreen",LineType.LINE,true),
                new DataChannel("fbout",        "Therm FB Output",          "V",       1.00,  0.0, 1.00,  0.0, 3, "Silver", LineType.LINE, true),
                new DataChannel("fbout2",       "Z Feedback Output",        "V",       1.00,  0.0, 1.0,   0.0, 3, "SlateGray"),
                new DataChannel("vheat",        "Heating Voltage",          "V",       1.00,  0.0, 1.0,   0.0, 3, "Orange",LineType.LINE,true),
            };

        /// <summary>
        /// Returns the first entry whose signal matches under the given comparison, or null when
        /// none does. For example, "Height" with OrdinalIgnoreCase finds "height", while Ordinal
        /// returns null.
        /// </summary>
        public static DataChannel FromDataSignal(string dataSignal, StringComparison comparisonType)
        {
            return Items.Find(i=> string.Equals(dataSignal, i.DataSignal, comparisonType));
        }
    }
}
