/*
 * Extends the plot view with a read-only AFM group whose values come from the document's AFM
 * settings for the ramp's ID, each formatted with its unit.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows;
using System.Security.Permissions;
using Lorvovia.Logger;

namespace AnalysisStudio.NanoTA
{
    public class PropertyViewNanoTAVestaPlot : PropertyViewNanoTAPlot
    {
        AXDNanoTAAFMSettings m_afmSettings;

        public PropertyViewNanoTAVestaPlot(TreeNode plotNode, DocNanoTA srcDoc) : base(plotNode, srcDoc)
        { 
            // ID reads the ramp set by the base constructor, which runs before this body; when the
            // document has no settings for that ID, a default object is used, so the getters never
            // see null.
            m_afmSettings = srcDoc.GetAFMSettings(ID);
            if(m_afmSettings == null )
                m_afmSettings = new AXDNanoTAAFMSettings();
        }

        [DisplayName("Engage Setpoint")]
        [Category("AFM")]
        public string EngageSetpoint { get { return String.Format("{0:G6} V", m_afmSettings.EngageSetpoint); } }

        /// <summary>
        /// A NaN setpoint shows as "*"; otherwise G6 keeps six significant digits, so 1.23456789
        /// gives "1.23457 V".
        /// </summary>
        [DisplayName("Setpoint")]
        [Category("AFM")]
        public string Setpoint { get { return ( m_afmSettings == null || Double.IsNaN(m_afmSettings.Setpoint) ) ? "*" : String.Format("{0:G6} V", m_afmSettings.Setpoint); } }

        [DisplayName("Settle Time")]
        [Category("AFM")]
        public string SettleTime { get { return String.Format("{0:G6} ms", m_afmSettings.SettleTime); } }

        [DisplayName("Withdraw Height")]
        [Category("AFM")]
        public string WithdrawHeight { get { return String.Format("{0:G6} μm", m_afmSettings.WithdrawHeight); } }

        [DisplayName("Z Feedback")]
        [Category("AFM")]
        public string ZFeedback { get { return m_afmSettings.ZFeedbackOn ? "enabled" : "disabled"; } }
        
        /// <summary>
        /// Each coordinate keeps at most four decimals with trailing zeros dropped, so X 2.5 and Y
        /// 0.123456 give "2.5 μm, 0.1235 μm".
        /// </summary>
        [DisplayName("Location")]
        [Category("AFM")]
        public string Location { get { return String.Format("{0,0:0.####} μm, {1,0:0.####} μm", m_afmSettings.Location.X, m_afmSettings.Location.Y); } }
    }
}
