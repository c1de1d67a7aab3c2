/*
 * Exposes a spectrum's values as read-only formatted strings for a property grid, titled by
 * DisplayName and grouped by Category. The spectrum is fetched from the tree node's Tag on every
 * read, so the view follows whatever object the node holds at that time.
 */
using System.Windows.Forms;

namespace AnalysisStudio.NanoIR 
{
    /// <summary>
    /// Provides the property interface for the OPUS Spectrum data object.
    /// </summary>
    public class OpusFTIRSpectrumPropertyView
    {
        protected TreeNode m_PlotNode;

        public OpusFTIRSpectrumPropertyView( TreeNode plotNode )
        {
            m_PlotNode = plotNode;
        }

        /// <summary>
        /// Null when the Tag is not an OpusFtirSpectrum, in which case every getter throws
        /// NullReferenceException.
        /// </summary>
        protected OpusFtirSpectrum Spectrum { get { return m_PlotNode.Tag as OpusFtirSpectrum; } }

        [System.ComponentModel.DisplayName( "Name" )]
        [System.ComponentModel.Category( "General" )]
        public string Name
        {
            get { return Spectrum.Label; }
        }

        [System.ComponentModel.DisplayName("Time")]
        [System.ComponentModel.Category("General")]
        public string Time
        {
            // Time and Date use the current culture's short formats.
            get { return Spectrum.TimeStamp.ToShortTimeString(); }
        }

        [System.ComponentModel.DisplayName("Date")]
        [System.ComponentModel.Category("General")]
        public string Date
        {
            get { return Spectrum.TimeStamp.ToShortDateString(); }
        }

        [System.ComponentModel.DisplayName( "Start" )]
        [System.ComponentModel.Category( "Spectral Range" )]
        public string Start
        {
            // Rounds to a whole wavenumber, e.g. 399.6 gives "400 cm⁻¹".
            get { return string.Format( "{0:0} cm⁻¹", Spectrum.WnStart ); }
        }

        [System.ComponentModel.DisplayName( "End" )]
        [System.ComponentModel.Category( "Spectral Range" )]
        public string End
        {
            get { return string.Format( "{0:0} cm⁻¹", Spectrum.WnEnd ); }
        }

        [System.ComponentModel.DisplayName( "Spectrum Size" )]
        [System.ComponentModel.Category( "Spectral Data" )]
        public string SpectraSize
        {
            get { return string.Format( "{0} pts", Spectrum.DataPointsNum ); }
        }

        [System.ComponentModel.DisplayName( "Resolution" )]
        [System.ComponentModel.Category( "Spectral Data" )]
        public string Resolution
        {
            // Uses the default number format rather than rounding, so a resolution of 4 shows as
            // "4 cm⁻¹".
            get { return string.Format( "{0} cm⁻¹", Spectrum.SpectralResolution_Wn ); }
        }

        #region Spatial Characteristics
        [System.ComponentModel.DisplayName("X")]
        [System.ComponentModel.Category("Location")]
        public string X
        {
            // Stage coordinates with up to three decimals, e.g. 12.34567 gives "12.346 μm".
            get { return string.Format("{0:0.###} μm", Spectrum.AbsoluteLocation.X); }
        }

        [System.ComponentModel.DisplayName("Y")]
        [System.ComponentModel.Category("Location")]
        public string Y
        {
            get { return string.Format("{0:0.###} μm", Spectrum.AbsoluteLocation.Y); }
        }
        #endregion

        #region Experiment Settings
        [System.ComponentModel.DisplayName("Source Power")]
        [System.ComponentModel.Category("Experiment Settings")]
        public string LaserPower
        {
            get {
                // An asterisk marks a missing value: no settings, or settings without a power.
                if( Spectrum.ExperimentSettings == null || !Spectrum.ExperimentSettings.LaserPower_Percent.HasValue ) return "*";
                // The value is already a percentage and is not scaled; up to two decimals, so 12.5
                // gives "12.5 %" and 40 gives "40 %".
                return string.Format( "{0:0.##} %", Spectrum.ExperimentSettings.LaserPower_Percent ); 
            } 
        }

        [System.ComponentModel.DisplayName("Laser Pulse Rate")]
        [System.ComponentModel.Category("Experiment Settings")]
        public string LaserPulseRate
        {
            get {
                if( Spectrum.ExperimentSettings == null ) return "*";
                // Shown whenever settings exist, since the pulse rate is not nullable.
                return string.Format("{0:0.##} kHz", Spectrum.ExperimentSettings.LaserPulseRate_kHz); 
            }
        }

        [System.ComponentModel.DisplayName("Coaverages")]
        [System.ComponentModel.Category("Experiment Settings")]
        public string Coaverages
        {
            get
            {
                if( Spectrum.ExperimentSettings == null ) return "*";
                return Spectrum.ExperimentSettings.CoAveragesNum.ToString(); 
            }
        }
        #endregion
    }
}
