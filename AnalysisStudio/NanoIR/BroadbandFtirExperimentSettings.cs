/*
 * Holds the laser power, pulse rate and co-average count entered for a broadband FTIR measurement,
 * and converts to and from AXDBroadbandFtirExperimentSettings field by field.
 */
namespace AnalysisStudio.NanoIR
{
    public class BroadbandFtirExperimentSettings : System.ICloneable
    {
        /// <summary>
        /// [Optional][Obtained from UI]
        /// </summary>
        public double? LaserPower_Percent { get; set; }

        /// <summary>
        /// [Obtained from UI]
        /// </summary>
        public double LaserPulseRate_kHz { get; set; }

        /// <summary>
        /// [Obtained from UI]
        /// </summary>
        public int CoAveragesNum { get; set; }

        public AXDBroadbandFtirExperimentSettings ToAXD()
        {
            return new AXDBroadbandFtirExperimentSettings( this );
        }

        public BroadbandFtirExperimentSettings() { }

        /// <summary>
        /// Chains to the parameterless constructor, then copies all three values through Copy; a
        /// null obj throws NullReferenceException there.
        /// </summary>
        public BroadbandFtirExperimentSettings( BroadbandFtirExperimentSettings obj ) : this() { Copy( obj ); }

        public BroadbandFtirExperimentSettings( AXDBroadbandFtirExperimentSettings obj )
        {
            this.LaserPower_Percent = obj.LaserPower_Percent;
            this.LaserPulseRate_kHz = obj.LaserPulseRate_kHz;
            this.CoAveragesNum = obj.CoAveragesNum;
        }

        /// <summary>
        /// Copies values only, so LaserPower_Percent stays null when obj's is null, which the
        /// spectrum property view shows as an asterisk.
        /// </summary>
        public void Copy( BroadbandFtirExperimentSettings obj )
        {
            LaserPower_Percent  = obj.LaserPower_Percent;
            LaserPulseRate_kHz  = obj.LaserPulseRate_kHz;
            CoAveragesNum      = obj.CoAveragesNum;
        }

        #region ICloneable Members
        /// <summary>
        /// Every member is a value type or nullable value, so the clone shares no state with this
        /// instance.
        /// </summary>
        public object Clone() { return new BroadbandFtirExperimentSettings( this ); }
        #endregion
    }
}
