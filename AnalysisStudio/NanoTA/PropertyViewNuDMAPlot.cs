/*
 * Extends the AFM plot view with the document's nuDMA settings for the same ramp ID, adding
 * read-only nuDMA, Force Modulation and Contact Resonance groups on top of every inherited group.
 * Most entries return the stored strings unchanged, while the two flags become "enabled" or
 * "disabled".
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows;
using System.Security.Permissions;
using AnalysisStudio.Sweep;
using Lorvovia.Logger;

namespace AnalysisStudio.NanoTA
{
    public class PropertyViewNuDMAPlot : PropertyViewNanoTAVestaPlot
    { 
        AXDNuDMASettings m_dmaSettings;

        public PropertyViewNuDMAPlot(TreeNode plotNode, DocNanoTA srcDoc) : base(plotNode, srcDoc)
        {
           // Runs after both base constructors, so ID is already available; missing settings fall
           // back to a default object, which keeps every getter below free of null checks.
           m_dmaSettings = srcDoc.GetNuDMASettings(ID);
           if (m_dmaSettings == null)
                m_dmaSettings = new AXDNuDMASettings();
        }

        [DisplayName("Mode")]
        [Category("nuDMA")]
        public string mode { get { return m_dmaSettings.mode; } }

        [DisplayName("Hop Height")]
        [Category("nuDMA")]
        public string hop_height { get { return m_dmaSettings.hop_height; } }

        [DisplayName("Approach Speed")]
        [Category("nuDMA")]
        public string approach_speed { get { return m_dmaSettings.approach_speed; } }

        [DisplayName("Defl. Setpoint")]
        [Category("nuDMA")]
        public string defl_sp { get { return m_dmaSettings.defl_sp; } }

        /// <summary>
        /// The property fm_min_hold reads contact_time, and its label follows the field it reads.
        /// </summary>
        [DisplayName("Contact Time")]
        [Category("nuDMA")]
        public string fm_min_hold { get { return m_dmaSettings.contact_time; } }

        [DisplayName("Drive Frequency")]
        [Category("Force Modulation")]
        public string fm_freq { get { return m_dmaSettings.ac_drive_freq; } }

        /// <summary>
        /// fm_amp and cr_amp both read ac_drive_amp, so the Force Modulation and Contact Resonance
        /// groups always show the same drive strength.
        /// </summary>
        [DisplayName("Drive Strength")]
        [Category("Force Modulation")]
        public string fm_amp { get { return m_dmaSettings.ac_drive_amp; } }
        
        /// <summary>
        /// The sweep bounds are passed through as stored strings, so any unit or formatting comes
        /// from the settings themselves.
        /// </summary>
        [DisplayName("Start Freq.")]
        [Category("Contact Resonance")]
        public string cr_start_freq { get { return m_dmaSettings.cr_start_freq; } }

        [DisplayName("End Freq.")]
        [Category("Contact Resonance")]
        public string cr_end_freq { get { return m_dmaSettings.cr_end_freq; } }
        
        [DisplayName("Drive Strength")]
        [Category("Contact Resonance")]
        public string cr_amp { get { return m_dmaSettings.ac_drive_amp; } }
        
        [DisplayName("Pre-Curves")]
        [Category("nuDMA")]
        public string num_pre_curves { get { return m_dmaSettings.num_pre_curves; } }

        [DisplayName("IGain")]
        [Category("nuDMA")]
        public string igain { get { return m_dmaSettings.igain; } }

        [DisplayName("PGain")]
        [Category("nuDMA")]
        public string pgain { get { return m_dmaSettings.pgain; } }

        [DisplayName("Max. Defl.")]
        [Category("nuDMA")]
        public string max_deflection { get { return m_dmaSettings.max_deflection; } }

        [DisplayName("Max. Free-air Defl.")]
        [Category("nuDMA")]
        public string max_free_air_deflection { get { return m_dmaSettings.max_free_air_deflection; } }
        
        /// <summary>
        /// Each flag maps true to "enabled" and false to "disabled", the same wording the AFM Z
        /// Feedback entry uses.
        /// </summary>
        [DisplayName("10x Gain")]
        [Category("nuDMA")]
        public string gain_10x { get { return m_dmaSettings.gain_10x ? "enabled" : "disabled"; } }
        
        [DisplayName("High Pass")]
        [Category("nuDMA")]
        public string hp_filter { get { return m_dmaSettings.hp_filter ? "enabled" : "disabled"; } }
    }
}
