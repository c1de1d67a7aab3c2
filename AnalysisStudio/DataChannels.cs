/*
 * Holds static tables of output and IR data channels and chooses which of them are offered for a
 * given real-time manager and configuration. GetAllSweepChannels starts from the sweep table,
 * drops entries by manager type and configuration flags, and appends the IR sweep entries for the
 * NanoIR manager. GetAllStepChannels builds on that result, then adds step and IR step entries and
 * filters again. The nested IR class answers questions about one data signal (lookup, validity and
 * which corrections apply) by checking the data-channel configuration first and falling back to
 * the IRChannels table.
 */
using Lorvovia.Config;
using Lorvovia.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace AnalysisStudio
{
    /// <summary>
    /// Describes one channel by display name, data-signal key, units and value range. The static
    /// tables below hand out the same instances every time, so a caller that needs to edit one
    /// should Clone it first.
    /// </summary>
    public class ChannelDefinition
    {
        /// <summary>
        /// This is the key that filtering and lookups match on. Most comparisons in this file
        /// ignore case, so "VHeat" and "vheat" count as the same signal.
        /// </summary>
        public string DataSignal;
        public string Name;
        public string Units;
        /// <summary>
        /// Min and Max are stored as given; nothing here checks that Min is at most Max.
        /// </summary>
        public double Min;
        public double Max;

        /// <summary>
        /// Construct a ChannelDefiniton.
        /// </summary>
        /// <param name="name">The name of the channel.</param>
        /// <param name="dataSig">The data signal name used by the data output.</param>
        /// <param name="units">The units associated with the channel.</param>
        /// <param name="min">The minimum value in the range.</param>
        /// <param name="max">The maximum value in the range.</param>
        public ChannelDefinition(string name, string dataSig, string units, double min, double max)
        {
            Name = name;
            DataSignal = dataSig;
            Units = units;
            Min = min;
            Max = max;
        }

        /// <summary>
        /// Delegates to Copy so both use one list of fields; a new field then needs adding in Copy
        /// only.
        /// </summary>
        public ChannelDefinition(ChannelDefinition obj)
        {
            Copy(obj);
        }

        public ChannelDefinition Clone()
        {
            return new ChannelDefinition(this);
        }

        /// <summary>
        /// Copies all five fields. The strings are immutable, so later changes to either object do
        /// not affect the other; a null obj throws NullReferenceException.
        /// </summary>
        public void Copy(ChannelDefinition obj)
        {
            DataSignal = obj.DataSignal;
            Name = obj.Name;
            Units = obj.Units;
            Min = obj.Min;
            Max = obj.Max;
        }

        /// <summary>
        /// For example, Name "Heating Voltage" with Units "V" gives "Heating Voltage (V)" when
        /// bUnits is true; blank Units leave just the name.
        /// </summary>
        public string GetLabel(bool bUnits)
        {
            string label = Name;
            if (bUnits && !string.IsNullOrWhiteSpace(Units))
            {
                label += string.Format(" ({0})", Units);
            }
            return label;
        }

        /// <summary>
        /// Falls back from Name to DataSignal. If both are blank, base.ToString() returns the
        /// type's full name.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrWhiteSpace(Name))
            {
                if (String.IsNullOrWhiteSpace(DataSignal)) return base.ToString();
                return DataSignal;
            }
            return Name;
        }
    }

    internal class DataChannels
    {
        /// <summary>
        /// Base list for sweeps. Where and Concat keep this order, so the filtered results list
        /// channels in the order written here.
        /// </summary>
        public static ChannelDefinition[] SweepOutputChannels = new ChannelDefinition[]
        {
            new ChannelDefinition("Drive Strength", "TappingDriveAmp", "%", 0, 100),
            new ChannelDefinition("Drive Frequency", "TappingDriveFreq", "kHz", 100, 30000000),
            new ChannelDefinition("Drive Strength 2", "AuxDriveAmp", "%", 0, 100),
            new ChannelDefinition("Drive Frequency 2", "AuxDriveFreq", "kHz", 100, 30000000),
            new ChannelDefinition("Heating Voltage", "VHeat", "V", 0, 10),

            new ChannelDefinition("CAFM Bias", "cafmbias", "V", 0, 10),

            new ChannelDefinition("Ref. Mirror", "auxdac", "V", -10, 10)
        };

        /// <summary>
        /// GetAllStepChannels appends these after the filtered sweep channels.
        /// </summary>
        public static ChannelDefinition[] StepOutputChannels = new ChannelDefinition[]
        {
            new ChannelDefinition("Engage Force", "engageforce", "V", 0, 10),
            new ChannelDefinition("AC Engage Force", "acengageforce", "%", 0, 100)
        };

        /// <summary>
        /// Builds a lazy LINQ chain and materializes it once at the end. With a null rtm only the
        /// conductive-AFM filter applies and no IR channel is added. Example: a NanoTA manager with
        /// conductive AFM disabled loses VHeat and cafmbias, leaving 5 of the 7 entries.
        /// </summary>
        public static ChannelDefinition[] GetAllSweepChannels(ManagerRealTime rtm)
        {
            IEnumerable<ChannelDefinition> chans = SweepOutputChannels.AsEnumerable();
            if (rtm != null && (rtm is NanoTA.ManagerRealTimeNanoTA || rtm is NuDMA.ManagerRealTimeNuDMA))
            {
                // Comparing without case is what lets "vheat" match the table's "VHeat".
                chans = chans.Where(ch => !ch.DataSignal.Equals("vheat", StringComparison.InvariantCultureIgnoreCase));
            }
            if (!ConfigFile<ConfigFileIR6455>.Config.EnableConductiveAFM)
            {
                chans = chans.Where(ch => !ch.DataSignal.Equals("cafmbias", StringComparison.InvariantCultureIgnoreCase));
            }
            if (rtm != null && rtm is NanoIR.ManagerRealTimeNanoIR)
            {
                // The IR sweep entries are appended first, so the pulse-rate check below can
                // remove Pulse Rate again.
                chans = chans.Concat(IRSweepChannels);
                NanoIR.ManagerRealTimeNanoIR irRtm = rtm as NanoIR.ManagerRealTimeNanoIR;
                if (!irRtm.IRSupportsPulseRate)
                {
                    chans = chans.Where(ch => !ch.DataSignal.Equals("HiResTriggerFreq", StringComparison.InvariantCultureIgnoreCase));
                }
            }
            // ChannelDefinition does not override Equals, so Distinct compares references. It
            // removes only a duplicate of the same instance, not two entries with equal fields.
            return chans.Distinct().ToArray();
        }

        /// <summary>
        /// Returns true only for the vheat signal, in any case; a null channel gives false.
        /// </summary>
        public static bool CanCalibrateChannel(ChannelDefinition chan)
        {
            if (chan != null && String.Equals("vheat", chan.DataSignal, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// drtm is dereferenced only when rtm is the NanoIR manager, so it must be non-null then
        /// and may be null otherwise. Output order is sweep, then step, then IR step channels.
        /// </summary>
        public static ChannelDefinition[] GetAllStepChannels(ManagerRealTime rtm, DirectorOfRealtimeManagement drtm)
        {
            // The sweep part is already filtered, so step lists inherit the VHeat, cafmbias and
            // pulse-rate removals.
            IEnumerable<ChannelDefinition> chans = GetAllSweepChannels(rtm).Concat(StepOutputChannels);
            if (rtm != null && rtm is NanoIR.ManagerRealTimeNanoIR)
            {
                chans = chans.Concat(IRStepChannels);
                if (!drtm.Actuators.IRRotaryPolarizerEnabled)
                {
                    chans = chans.Where(ch => !ch.DataSignal.Equals("irpolarization", StringComparison.InvariantCultureIgnoreCase));
                }
                // Pulse-rate support is read here through drtm.NanoIR rather than from rtm as in
                // GetAllSweepChannels.
                if (!drtm.NanoIR.IRSupportsPulseRate)
                {
                    chans = chans.Where(ch => !ch.DataSignal.Equals("HiResTriggerFreq", StringComparison.InvariantCultureIgnoreCase));
                }
            }
            return chans.Distinct().ToArray();
        }

        public static ChannelDefinition[] IRSweepChannels = new ChannelDefinition[]
        {
            new ChannelDefinition("Pulse Rate", "HiResTriggerFreq", "kHz", 100, 2000000),
        };

        public static ChannelDefinition[] IRStepChannels = new ChannelDefinition[]
        {
            new ChannelDefinition("IR Wavenumber", "irwavenumber", "cm-1", 10, 38),
            new ChannelDefinition("IR Polarization", "irpolarization", "deg", -180, 180),
            new ChannelDefinition("IR Power", "irpower", "%", 0, 100),
        };

        /// <summary>
        /// Adds a plot colour. It is set only in the constructor.
        /// </summary>
        public class IRChannelDefinition : ChannelDefinition
        {
            public Color Color { get; private set; }

            public IRChannelDefinition(string name, string dataSig, string units, double min, double max, Color color)
                :
                base(name, dataSig, units, min, max)
            {
                Color = color;
            }
        }

        /// <summary>
        /// Every element must be an IRChannelDefinition, because GetChannel's foreach casts each
        /// one. A plain ChannelDefinition added here would make that loop throw
        /// InvalidCastException.
        /// </summary>
        public static ChannelDefinition[] IRChannels = new ChannelDefinition[]
        {
            new IRChannelDefinition("IR-Amplitude", "ringfreqamplitude", "V", 0.0, 2.0, Color.Red),
            new IRChannelDefinition("IR-Frequency", "ringfreq", "kHz", 0, 1000000, Color.DodgerBlue),
            new IRChannelDefinition("IR-Peak", "ringpeaktopeak", "V", 0.0, 2.0, Color.Green),
            new IRChannelDefinition("Attenuation", "attenuation", "%", 0.0, 100.0, Color.Brown),
            new IRChannelDefinition("Peak of Integral", "peakofintegral", "V", -100000.0, 100000.0, Color.Orange),
            new IRChannelDefinition("RMS Amplitude", "rms", "V", 0.0, 2.0, Color.Purple),
            new IRChannelDefinition("Frequency RMS", "ringfreqrms", "V", 0.0, 2.0, Color.Peru),
            new IRChannelDefinition("IR-Power", "powermeter", "µW", 0, 10000000.0, Color.Orange),
            new IRChannelDefinition("IR-Background", "background", "µW", 0, 10000000.0, Color.Black),
        };

        /// <summary>
        /// These constants equal the DataSignal values in IRChannels, and the switch statements
        /// below depend on them matching.
        /// </summary>
        public class IR
        {
            /// <summary>
            /// Signal of the placeholder that GetChannel returns when nothing matches.
            /// </summary>
            public const string UnknownDataSignal = "unk";
            public const string RingFFTAmplitude = "ringfreqamplitude";
            public const string RingFFTPeakFrequency = "ringfreq";
            public const string RingAmplitude = "ringpeaktopeak";
            public const string Attenuation = "attenuation";
            public const string RingPeakOfIntegral = "peakofintegral";
            public const string RMSAmplitude = "rms";
            public const string RingFFTRMS = "ringfreqrms";
            public const string Power = "powermeter";
            public const string Background = "background";

            /// <summary>
            /// Matches with ==, which is case-sensitive. Never returns null: a miss gives a new
            /// placeholder each call, with signal "unk" and a zero range.
            /// </summary>
            public static IRChannelDefinition GetChannel(string dataSignal)
            {
                foreach (IRChannelDefinition def in IRChannels)
                {
                    if (dataSignal == def.DataSignal)
                    {
                        return def;
                    }
                }

                return new IRChannelDefinition("Unknown data signal", IR.UnknownDataSignal, "N/A", 0.0, 0.0, Color.Black);
            }

            /// <summary>
            /// Unlike GetChannel, this comparison ignores case. A null dataSignal gives false.
            /// </summary>
            public static bool IsValidDataSignal(string dataSignal)
            {
                return Array.Find(IRChannels, (c) => { return string.Equals(dataSignal, c.DataSignal, StringComparison.InvariantCultureIgnoreCase); }) != null;
            }

            /// <summary>
            /// A configured entry wins: CorrectBaseline if set, otherwise true unless it is a
            /// frequency or phase channel. Without an entry, the IR table gives false for the
            /// frequency, attenuation, power and background signals and true for the rest. A signal
            /// unknown to both also gives true. Example: "ringfreq" with no config entry returns
            /// false.
            /// </summary>
            public static bool ChannelRequiresZeroOffset(string dataSignal)
            {
                DataChannel chanDat = ConfigFile<ConfigFileDataChannels>.Config.Channels.FirstOrDefault((c) => { return string.Equals(dataSignal, c.DataSignal, StringComparison.InvariantCultureIgnoreCase); });
                if (chanDat != null)
                {
                    return chanDat.CorrectBaseline ?? (!chanDat.IsFrequencyChannel && !chanDat.IsPhaseChannel);
                }

                if (IRChannels.Any((c) => { return string.Equals(dataSignal, c.DataSignal, StringComparison.InvariantCultureIgnoreCase); }))
                {
                    switch (dataSignal)
                    {
                        case UnknownDataSignal:
                        case RingFFTPeakFrequency:
                        case Attenuation:
                        case Power:
                        case Background:
                            return false;
                        default:
                            return true;
                    }
                }
                return true;
            }

            /// <summary>
            /// Follows the same decision order as ChannelRequiresZeroOffset, using CorrectPower
            /// from the configured entry.
            /// </summary>
            public static bool ChannelRequiresPowerCorrection(string dataSignal)
            {
                DataChannel chanDat = ConfigFile<ConfigFileDataChannels>.Config.Channels.FirstOrDefault((c) => { return string.Equals(dataSignal, c.DataSignal, StringComparison.InvariantCultureIgnoreCase); });
                if (chanDat != null)
                {
                    return chanDat.CorrectPower ?? (!chanDat.IsFrequencyChannel && !chanDat.IsPhaseChannel);
                }

                if (IRChannels.Any((c) => { return string.Equals(dataSignal, c.DataSignal, StringComparison.InvariantCultureIgnoreCase); }))
                {
                    switch (dataSignal)
                    {
                        case UnknownDataSignal:
                        case RingFFTPeakFrequency:
                        case Attenuation:
                        case Power:
                        case Background:
                            return false;
                        default:
                            return true;
                    }
                }
                return true;
            }

            /// <summary>
            /// With no configured entry this returns true; otherwise it returns the entry's
            /// DoScaleByBackground flag.
            /// </summary>
            public static bool ChannelRequiresBackgroundScale(string dataSignal)
            {
                DataChannel chanDat = ConfigFile<ConfigFileDataChannels>.Config.Channels.FirstOrDefault((c) => { return string.Equals(dataSignal, c.DataSignal, StringComparison.InvariantCultureIgnoreCase); });
                return chanDat == null || chanDat.DoScaleByBackground;
            }

            /// <summary>
            /// Follows the same decision order as ChannelRequiresZeroOffset, using
            /// CorrectBackground from the configured entry.
            /// </summary>
            public static bool ChannelRequiresBackgroundCorrection(string dataSignal)
            {
                DataChannel chanDat = ConfigFile<ConfigFileDataChannels>.Config.Channels.FirstOrDefault((c) => { return string.Equals(dataSignal, c.DataSignal, StringComparison.InvariantCultureIgnoreCase); });
                if (chanDat != null)
                {
                    return chanDat.CorrectBackground ?? (!chanDat.IsFrequencyChannel && !chanDat.IsPhaseChannel);
                }

                if (IRChannels.Any((c) => { return string.Equals(dataSignal, c.DataSignal, StringComparison.InvariantCultureIgnoreCase); }))
                {
                    switch (dataSignal)
                    {
                        case UnknownDataSignal:
                        case RingFFTPeakFrequency:
                        case Attenuation:
                        case Power:
                        case Background:
                            return false;
                        default:
                            return true;
                    }
                }
                return true;
            }

            /// <summary>
            /// The defaults differ from the other checks. A configured entry without CorrectGain
            /// gives false, with no frequency/phase rule. The IR table gives true only for the five
            /// amplitude-type signals listed, and unknown signals give false.
            /// </summary>
            public static bool ChannelRequiresDigitalGainCorrection(string dataSignal)
            {
                DataChannel chanDat = ConfigFile<ConfigFileDataChannels>.Config.Channels.FirstOrDefault((c) => { return string.Equals(dataSignal, c.DataSignal, StringComparison.InvariantCultureIgnoreCase); });
                if (chanDat != null)
                {
                    return chanDat.CorrectGain ?? false;
                }
                if (IRChannels.Any((c) => { return string.Equals(dataSignal, c.DataSignal, StringComparison.InvariantCultureIgnoreCase); }))
                {
                    switch (dataSignal)
                    {
                        case RingFFTAmplitude:
                        case RingAmplitude:
                        case RingPeakOfIntegral:
                        case RMSAmplitude:
                        case RingFFTRMS:
                            return true;
                        default:
                            return false;
                    }
                }
                return false;
            }
        }
    }
}
