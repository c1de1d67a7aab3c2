    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Lorvovia.Config;
    using Lorvovia.Metric;
    using AnalysisStudio;
    using Lorvovia.Utilities;
    using WeifenLuo.WinFormsUI.Docking;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityIROptimize : Form, IRegistryPersistence
    {
    
        /// <summary>
        /// returns an int to use for sorting a list of laser keys by their polarizer values, then use this int for comparing
        /// </summary>
        private int sort(string x, string y)
        {
            //take each key and convert to its polarizer values

            double ed = 0, es = 0;
            // Each key is decoded into its two polarizer values, and the first value is compared
            // before the second.
            double ld = 0, ls = 0;


            m_rtmNanoIR.IRLaser.LaserCtrl.KeyToPolarizerValues(x, ref ed, ref es);
            m_rtmNanoIR.IRLaser.LaserCtrl.KeyToPolarizerValues(y, ref ld, ref ls);

            // The first value decides the order. The second value only breaks ties, so keys (1, 5)
            // and (1, 2) sort as (1, 2) then (1, 5).
            int val = ed.CompareTo(ld);
            if (val != 0)
                return val;

            return es.CompareTo(ls);

        }

            /// <summary>
            /// A helper class that allows us to lookup the
            /// measurement-type and precision (metric/prefix) for a given channel.
            /// </summary>
            class OptimizeChannelDefinition
        {
            /// <summary>
            /// Pairs a display name and data channel with the unit (metric and prefix) that is used
            /// to show its values.
            /// </summary>
            public OptimizeChannelDefinition(string name, OptimizeChannel channel, Metric metric, Prefix prefix)
            {
                Name = name;
                Channel = channel;
                Metric = metric;
                Prefix = prefix;
            }

            public override string ToString()
            {
                // A blank name falls back to the type name, so a list box never shows an empty
                // entry.
                if (string.IsNullOrWhiteSpace(Name))
                    return base.ToString();

                return Name;
            }

            public string Name { get; private set; }
            public OptimizeChannel Channel { get; private set; }
            /// <summary>
            /// The index is the enum's ordinal, so it depends on the member order of
            /// OptimizeChannel.
            /// </summary>
            public int Index { get { return (int)Channel; } }
            public Metric Metric { get; private set; }
            public Prefix Prefix { get; private set; }
        }

        /// <summary>
        /// A helper class that allows us to lookup the channel definition for a given direction+channel.
        /// </summary>
        class OptimizeChannelList
        {
            public static List<OptimizeChannelDefinition> Items = new List<OptimizeChannelDefinition>()
            {
                // Measurement type, precision, and index for data channel.
                new OptimizeChannelDefinition("FFT Magnitude", OptimizeChannel.FFT_Magnitude, Metric.VoltageRms, Prefix.micro),
                new OptimizeChannelDefinition("Peak to Peak", OptimizeChannel.Peak_To_Peak, Metric.VoltageRms, Prefix.micro),
                new OptimizeChannelDefinition("RMS Amplitude", OptimizeChannel.RMS_Amplitude, Metric.VoltageRms, Prefix.micro),
                new OptimizeChannelDefinition("Rise Time", OptimizeChannel.Rise_Time, Metric.Time, Prefix.nano),
            };

            public static OptimizeChannelDefinition Get(OptimizeChannel channel)
            {
                // Find returns null for a channel that has no entry in Items.
                return Items.Find(v => channel == v.Channel);
            }
        }
        
        enum SteeringAxis
        {
            X, Y
        };
        /// <summary>
        /// Member order sets OptimizeChannelDefinition.Index (FFT_Magnitude is 0, Rise_Time is 3).
        /// Reordering the members changes every index.
        /// </summary>
        enum OptimizeChannel
        {
            FFT_Magnitude,
            Peak_To_Peak,
            RMS_Amplitude,
            Rise_Time

        };
    }
}
