/*
 * Holds one FTIR spectrum with its wavenumber range, data points, tip and stage location, time
 * stamp and experiment settings, and converts to and from AXDOpusFtirSpectrum. Copy and Clone
 * share Data, DataPlot and ExperimentSettings with the source, while the AXD constructor builds
 * its own settings object and leaves DataPlot unset.
 */
using Lorvovia.AXD;
using NationalInstruments.UI;
using System;

namespace AnalysisStudio.NanoIR
{
    public class OpusFtirSpectrum : System.ICloneable
    {
        #region Data Plot
        public NationalInstruments.UI.WaveformPlot DataPlot { get; set; }
        private NationalInstruments.UI.WaveformPlot RenderData()
        {
            var plot = new NationalInstruments.UI.WaveformPlot();

            return plot;
        }
        #endregion

        #region Labeling, Re-Draw
        public string Label { get; set; } = "Spectrum";
        public bool IsVisible { get; set; } = true;
        #endregion

        #region Spectral Characterisitcs
        public double WnStart { get; set; }
        public double WnEnd { get; set; }
        public double SpectralResolution_Wn { get; set; } = 1.0;
        /// <summary>
        /// Spacing between adjacent points: 400 to 4000 with 3601 points gives 1.0; with zero or
        /// one point the whole span is returned, and a start above the end gives a negative value.
        /// </summary>
        public double DataPointResolution_Wn { get { if( DataPointsNum <= 1 ) return WnEnd - WnStart; else return ( WnEnd - WnStart ) / ( DataPointsNum - 1 ); } }
        /// <summary>
        /// Null Data counts as zero points.
        /// </summary>
        public int DataPointsNum { get { if( Data != null ) return Data.Length; else return 0; } }
        public double[] Data { get; set; } = new double[0];     // assumes that coaverages and powernormalization has been executed
        #endregion

        #region Spectral Location
        public AnalysisStudio.SNOM.TipLocation TipLocation { get; set; }
        public Position AbsoluteLocation { get; set; }                         // in absolute real world units (microns) from the current stage's 0,0
        #endregion

        #region Time-Location
        /// <summary>
        /// Defaults to the moment of construction; Copy and the AXD constructor overwrite it.
        /// </summary>
        public DateTime TimeStamp { get; set; } = DateTime.Now;
        #endregion

        #region Experiment Config
        public BroadbandFtirExperimentSettings ExperimentSettings { get; set; }
        #endregion
        
        /// <summary>
        /// Convert to AXD OpusFtirSpectrum
        /// </summary>
        /// <returns></returns>
        public AXDOpusFtirSpectrum ToAXD()
        {
            return new AXDOpusFtirSpectrum( this );
        }
        
        #region Object Management
        public OpusFtirSpectrum() : base() {}
        /// <summary>
        /// Copies obj.
        /// </summary>
        /// <param name="obj">Source object.</param>
        public OpusFtirSpectrum( OpusFtirSpectrum obj ) : this() { Copy( obj ); }
        /// <summary>
        /// Copies from AXD object.
        /// </summary>
        /// <param name="obj"></param>
        public OpusFtirSpectrum( AXDOpusFtirSpectrum obj )
        {
            // The property initializers still run here, so DataPlot, which is not taken from obj,
            // stays null.
            this.Label                 = obj.Label;
            this.IsVisible             = obj.IsVisible;
            this.WnStart               = obj.WnStart;
            this.WnEnd                 = obj.WnEnd;
            this.SpectralResolution_Wn = obj.SpectralResolution_Wn;
            this.Data                  = obj.Data;
            this.TipLocation           = obj.TipLocation;
            this.AbsoluteLocation      = obj.AbsoluteLocation;
            this.TimeStamp             = obj.TimeStamp;
            // Builds a separate settings object rather than sharing one, so a null
            // ExperimentSettings on obj throws NullReferenceException in that constructor.
            this.ExperimentSettings    = new BroadbandFtirExperimentSettings( obj.ExperimentSettings );
        }

        /// <summary>
        /// Shallow copy: the Data array, plot and settings are assigned by reference, so changing
        /// an element of one spectrum's Data, or its settings, shows in the other.
        /// </summary>
        public void Copy( OpusFtirSpectrum obj )
        {
            this.Label                 = obj.Label;
            this.IsVisible             = obj.IsVisible;
            this.WnStart               = obj.WnStart;
            this.WnEnd                 = obj.WnEnd;
            this.SpectralResolution_Wn = obj.SpectralResolution_Wn;
            this.Data                  = obj.Data;
            this.TipLocation           = obj.TipLocation;
            this.AbsoluteLocation      = obj.AbsoluteLocation;
            this.TimeStamp             = obj.TimeStamp;
            this.DataPlot              = obj.DataPlot;
            this.ExperimentSettings    = obj.ExperimentSettings;
        }
        #endregion

        #region ICloneable Members
        public object Clone()
        {
            return new OpusFtirSpectrum( this );
        }
        #endregion
    }
}
