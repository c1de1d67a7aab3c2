using Garvodor.OpusToolkitNet.Properties;
using System;
using System.Linq;

namespace Garvodor.OpusToolkitNet.Validation
{
    /// <summary>
    /// Provides functionality for retrieving information about previous operational and
    /// performance validations.
    /// </summary>
    public class ValidationInfo
    {
        #region Public Methods

        /// <summary>
        /// Initiates the quick calibration of Alpha's internal laser.
        /// </summary>
        public void MeasureLaserWavenumber()
        {
            try
            {
                // check for acquiring a reference spectrum
                var dde = new OPUSDde();
                // The braces are literal because this command is not passed through string.Format.
                var command = "MeasureOVP (0, {OV8='LWN'});";
                var result = dde.SendDde(command);

                // ensure Opus started and running
                if (!Functions.CheckResult(ref result)) throw new OpusException(command, result);
            }
            catch (Exception ex)
            {
                ex.Data.Add("Validation.ValidationInfo.MeasureLaserWavenumber",
                            "MeasureOVP (0, {{OV8='LWN'}});");
                throw;
            }
        }

        /// <summary>
        /// Sets by reference PQ and OQ dates for the specified OVP channel.
        /// </summary>
        /// <param name="pqInfo">Return PQ info.</param>
        /// <param name="oqInfo">Return OQ info.</param>
        /// <param name="ovpChannel">The OVP channel to retrieve the information from.</param>
        public void GetOVPStatus(ref string pqInfo, ref string oqInfo, byte ovpChannel)
        {
            // Declared before the try so the catch can record it; it stays empty if the failure
            // comes before the command is built.
            string command = string.Empty;
            // Only channels 1 to 12 are accepted. This check is outside the try, so the range
            // error carries no Data entries.
            if (ovpChannel < 1 || ovpChannel > 12)
                throw new ArgumentOutOfRangeException("ovpChannel", "Valid OVP Channels: 1 - 12");

            try
            {
                command = string.Format("OVPDataQuery GET_EXPIRATION {0}", ovpChannel);

                var dde = new OPUSDde();
                var result = dde.SendDde(command);
                // ensure Opus started and running
                if (!Functions.CheckResult(ref result)) throw new OpusException(command, result);

                // PQ comes from reply field 1 and OQ from field 2.
                pqInfo = Functions.ExtractResult(result, 1);
                oqInfo = Functions.ExtractResult(result, 2);

                // if info no info found, let the user know
                if (string.IsNullOrEmpty(pqInfo))
                    pqInfo = Resources.s004;
                if (string.IsNullOrEmpty(oqInfo))
                    oqInfo = Resources.s005;
            }
            catch (Exception ex)
            {
                // Both are ref parameters, so a value assigned before a failure stays with the
                // caller.
                ex.Data.Add("pqInfo", pqInfo);
                ex.Data.Add("oqInfo", oqInfo);
                ex.Data.Add("ovpChannel", ovpChannel);
                ex.Data.Add("Validation.ValidationInfo.GetOVPStatus", command);
                throw;
            }
        }

        #endregion
    }
}
