using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using static Lorvovia.Config.ConfigFileMirage;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// Drives detector gain by writing a fixed bit pattern onto a subset of digital output pins,
    /// one pattern per configured gain in dB.
    /// </summary>
    public class IRDetectorControl : IGainControl
    {
        private IDigitalOutProvider com;

        // Mask that defines pins being affected. Ignores all other pins on the digital output.
        private ulong mask;

        // Maps a value in dB back to its hardware mapping
        Dictionary<double, ulong> gainMap;

        #region ctors
        /// <summary>
        /// The mask and the dB-to-bits map are built once here, so later changes to the config's
        /// pins or gain positions are not picked up.
        /// </summary>
        public IRDetectorControl(MirageDetectorConfig config, IDigitalOutProvider provider)
        {
            this.config = config;
            com = provider;
            
            // Build out map of gain values (dB) linked to the required bits on the hardware
            gainMap = new Dictionary<double, ulong>();
            int[] pinMap = config.ControlPins;
            // Pins must be 0 to 63, because a shift on a ulong only uses the low six bits of the
            // count and pin 64 would land on bit 0.
            mask = 0;
            foreach (var pin in pinMap)
                mask |= (ulong)1 << pin; // record pins we're affecting in the mask

            foreach (var gridPos in config.ValidGainPositions)
            {
                ulong bits = 0;

                // Convert the specified bits to their actual pin position, pack value into bits
                for (int i = 0; i < pinMap.Length; ++i)
                {
                    int pin = pinMap[i];
                    // Any nonzero entry counts as 1. Each position needs at least as many bits as
                    // there are control pins, or the index throws.
                    ulong val = gridPos.bits[i] == 0 ? 0u : 1u;
                    bits |= val << pin;
                }

                // If two positions share a Gain_dB, the later one silently replaces the earlier.
                gainMap[gridPos.Gain_dB] = bits;
            }
        }

        // Returns a gain value that corresponds to the closest gain in map.Values
        private ulong FindClosest(double gain)
        {
            // Throws if the map is empty. On an exact tie the entry that comes first in the
            // dictionary wins, because orderby is stable.
            return (from kvp in gainMap
                    orderby Math.Abs(kvp.Key - gain)
                    select kvp).First().Value;
        }
        #endregion
        // IGainControl OOP binding to hardware
        double IGainControl.Gain_dB
        {
            get
            {
                ulong bits;
                try {
                    bits = com.GetBits() & mask; // Read the input value from hardware, mask unused bits
                } catch (Exception ex) {
                    throw new Exception("Error reading hardware gain setting.", ex);
                }

                try {
                    // Reverse lookup by bits: if two gains share a pattern, whichever the
                    // dictionary yields first is reported.
                    var item = gainMap.First(x => x.Value.Equals(bits));
                    return item.Key;
                } catch (Exception ex) {
                    throw new Exception("Gain value not found.", ex);
                }
            }
            set
            {
                com.SetBits(mask, FindClosest(value)); // Find closest gain, set bits to specified value, preserve all unused bits
            }
        }

        string IGainControl.Label
        {
            // Label is first matching label from gain dB values
            get {
                // This reads the hardware gain once per enabled position, since the read sits
                // inside the key selector. With no enabled positions the label is empty.
                var gain = ValidGains.OrderBy(item => Math.Abs(item.Gain_dB - ((IGainControl)this).Gain_dB)).FirstOrDefault();
                if (gain != null)
                    return gain.Label;
                else return string.Empty;
            }
        }

        private MirageDetectorConfig config;

        public MirageDetectorConfig.GainDescriptor[] ValidGains
        {
            // Disabled positions are dropped and the rest are listed from highest to lowest gain.
            get {return config.GainPositions.Where(p => p.IsEnabled).OrderByDescending(p => p.Gain_dB).ToArray();}
        }
    }
}
