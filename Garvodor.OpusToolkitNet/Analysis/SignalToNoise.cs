using System;
using System.IO;

namespace Garvodor.OpusToolkitNet.Analysis
{
    /// <summary>
	/// Provides access methods for the OPUS Signal-to-Noise Analysis which returns several measurements of the true Signal-to-Noise ratio value.
    /// </summary>
    public class SignalToNoise
    {
        #region Structures

        #region SNResultsStructure

        /// <summary>
        /// A structure that holds the signal-to-noise results.
        /// </summary>
        public struct SnResultsStructure
        {
            /// <summary>
            /// The RMS signal-to-noise ratio.
            /// </summary>
            public double SnRms;

            /// <summary>
            /// The peak-to-peak signal-to-noise ratio.
            /// </summary>
            public double SnP2P; // (peak to peak)

            /// <summary>
            /// The maximum ordinate value.
            /// </summary>
            public double MaxOrdinate;

            /// <summary>
            /// The minimum ordinate value.
            /// </summary>
            public double MinOrdinate;

            /// <summary>
            /// The RMS noise.
            /// </summary>
            public double NoiseRms;

            /// <summary>
            /// The peak-to-peak noise.
            /// </summary>
            public double NoiseP2P;

            /// <summary>
            /// The first frequency limit of the noise calculation.
            /// </summary>
            public double Freq1Limit;

            /// <summary>
            /// The second frequency limit of the noise calculation.
            /// </summary>
            public double Freq2Limit;
        }
			
        #endregion
			
        #endregion
			
        #region Fields

        #region Analysis

        /// <summary>
        /// The count of data file clones to analyse.
        /// </summary>
        private UInt16 _mUinCloneCount;

        /// <summary>
        /// The data block to analyse in the file.
        /// </summary>
        private string _mStrDatablock;

        #endregion
			
        #region Save/Unload File

        /// <summary>
        /// Saves the file after the SN operation.
        /// </summary>
        private bool _mBooSaveResults = true;

        /// <summary>
        /// unload the file after the SN operation.
        /// </summary>
        private bool _mBooUnloadFile = true;	

        #endregion
			
        #region Results

        /// <summary>
        /// The results of the signal-to-noise calculation.
        /// </summary>
        private SnResultsStructure _mSignalToNoiseResults;
			
        #endregion
			
        #endregion
			
        #region Properties

        #region CloneCount

        /// <summary>
        /// Sets the count of data file clones to analyse.
        /// </summary>
        public UInt16  CloneCount
        {
            set { _mUinCloneCount = value; }
        }

        #endregion

        #region Datablock

        /// <summary>
        /// Gets or sets the data block to analyse in the file.
        /// </summary>
        public string Datablock
        {
            get { return _mStrDatablock; }
            set { _mStrDatablock = value; }
        }

        #endregion

        #region SaveResults

        /// <summary>
        /// Saves the results of the signal-to-noise calculation after the <see cref="PerformSn"/> method is called.
        /// </summary>
        public bool SaveResults
        {
            set { _mBooSaveResults = value; }
        }

        #endregion

        #region UnloadFile

        /// <summary>
        /// Determines whether or not to unload the spectra file after the <see cref="PerformSn"/> and <see cref="ReadSnResults"/> methods are called.
        /// </summary>
        public bool UnloadFile
        {
            set { _mBooUnloadFile = value; }
        }

        #endregion

        #region SignalToNoiseResults
		
        /// <summary>
		/// Gets the results of the signal-to-noise calculation after the <see cref="ReadSnResults"/> method is called.
		/// </summary>
		public SnResultsStructure SignalToNoiseResults
		{
            get { return _mSignalToNoiseResults; }
		}
		
        #endregion
			
        #endregion
			
        #region Public Methods

        /// <summary>
        /// Performs a signal-to-noise calculation.
        /// </summary>
        /// <param name="spectraFile">The full path of the spectra file to use.</param>
        /// <param name="fitParabola">Set True if polynomial fit is required.</param>
        /// <param name="fileLimits">Update the signal-to-noise frequency limits from the values defined in the spectra file.</param>
        /// <param name="lowLimit">The lower limit for noise calculation, RMS and P-P.</param>
        /// <param name="highLimit">The upper limit for noise calculation, RMS and P-P.</param>
        /// <exception cref="FileNotFoundException"> when the specified spectra file does not exist.</exception>
        public void PerformSn(string spectraFile, double lowLimit, double highLimit, bool fitParabola, bool fileLimits)
        {
            // Declared outside the try so the catch can attach the command sent.
            string strCmd = string.Empty;

            //make sure the file exists
            if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
            {
                throw new FileNotFoundException(Globals.ERR22, spectraFile);
            }

            try
            {
                //get the complete datablock
                if (string.IsNullOrEmpty(_mStrDatablock))
                {
                    Datablocks.GetDataBlock findDb = new Datablocks.GetDataBlock();
                    findDb.CloneCount = _mUinCloneCount;
                    // Keeps the file loaded for the command; unloading is handled in the finally.
                    findDb.UnloadFile = false;
                    findDb.GetDatablock(spectraFile);
                    _mStrDatablock = findDb.DatablockName;
                }

                // SNF value: 4 for the parabola fit plus 2 for file limits, so both give 6 and
                // neither gives 0.
                int intFlag = 0;
                if (fitParabola)
                {
                    intFlag += 4;
                }
                if (fileLimits)
                {
                    intFlag += 2;
                }

                //build the fulle filename syntax
                string strFullFileName = Functions.FormatFilename(spectraFile, _mUinCloneCount, _mStrDatablock);

                //do the calulation
                strCmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, "COMMAND_LINE SignalToNoise ([{0}], {{NF1={1}, NF2={2}, SN1=0.000000, SN2=0.000000, SN3=0.000000, SN4=0.000000, SNF={3} }});", strFullFileName, highLimit, lowLimit, intFlag);
                OPUSDde opDde = new OPUSDde();
                string strError = opDde.SendDde(strCmd);

                //check the results
                if (!Functions.CheckResult(ref strError))
                {
                    throw new OpusException(strCmd, strError);
                }
            }
            catch (Exception exc)
            {
                // The inputs and the command are attached to the exception, and the bare throw
                // keeps the stack trace.
                exc.Data.Add("spectraFile", spectraFile);
                exc.Data.Add("lowLimit", lowLimit);
                exc.Data.Add("highLimit", highLimit);
                exc.Data.Add("fitParabola", fitParabola);
                exc.Data.Add("fileLimits", fileLimits);
                exc.Data.Add("Analysis.SignlaToNoise.PerformSn",strCmd);
                throw;
            }
            finally
            {
                //save the file after the calculation
                if (_mBooSaveResults)
                {
                    Files.SaveSpectra saveFile = new Files.SaveSpectra();
                    saveFile.SaveOpusSpectraFile(spectraFile, _mUinCloneCount, false);
                }

                //unload the file 
                if (_mBooUnloadFile)
                {
                    Files.UnloadFiles unFile = new Files.UnloadFiles();
                    unFile.UnloadFile(spectraFile, _mUinCloneCount);
                }
            }
        }

        #region ReadSNResults

        /// <summary>
        /// Reads the results of a given Signal-to-Noise calculation from the parameters putting the values into <see cref="SignalToNoiseResults"/>.
        /// </summary>
        /// <param name="spectraFile">The full path of the file containing the results to retrieve.</param>
        /// <exception cref="FileNotFoundException"> when the specified file does not exist.</exception>
        public void ReadSnResults(string spectraFile)
        {
            //initialize the values
            _mSignalToNoiseResults.SnRms = 0;
            _mSignalToNoiseResults.SnP2P = 0;
            _mSignalToNoiseResults.MaxOrdinate = 0;
            _mSignalToNoiseResults.MinOrdinate = 0;
            _mSignalToNoiseResults.NoiseRms = 0;
            _mSignalToNoiseResults.NoiseP2P = 0;
            _mSignalToNoiseResults.Freq1Limit = 0;
            _mSignalToNoiseResults.Freq2Limit = 0;

            //make sure the file exists
            if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile))
            {
                throw new FileNotFoundException(Globals.ERR22, spectraFile);
            }

            try
            {
                //read the parameters
                Parameters.ReadParameters readParams = new Parameters.ReadParameters();
                readParams.CloneCount = _mUinCloneCount;
                readParams.UnloadFile = false;
                readParams.UseOldMethod = true;
                readParams.IgnoreMissingParameters = true;

                // Values are mapped by position below, so this order fixes the fields: SN1 SnRms,
                // SN2 SnP2P, SN3 MaxOrdinate, SN4 MinOrdinate, SN5 NoiseRms, SN6 NoiseP2P, NF1
                // Freq1Limit, NF2 Freq2Limit.
                System.Collections.Generic.List<string> lstParams = new System.Collections.Generic.List<string>();
                lstParams.Add("SN1");
                lstParams.Add("SN2");
                lstParams.Add("SN3");
                lstParams.Add("SN4");
                lstParams.Add("SN5");
                lstParams.Add("SN6");
                lstParams.Add("NF1");
                lstParams.Add("NF2");
                //get the signal-to-noise parameters
                readParams.ReadParameter((System.Collections.Generic.List<string>)lstParams, spectraFile);

                // Reused for each value. TryParse sets it to 0 on failure, so a bad value gives 0
                // rather than the previous one.
                double tmpDbl = 0;

                // The cast throws if ParamValues is not a List<string>.
                System.Collections.Generic.List<string> lstVals = (System.Collections.Generic.List<string>)readParams.ParamValues;

                // A list shorter than eight leaves the remaining fields at the zeros set at the
                // start of the method; a missing file leaves all of them zero.
                if (lstVals.Count >= 1)
                {
                    double.TryParse(lstVals[0], System.Globalization.NumberStyles.Any,
                                    System.Globalization.CultureInfo.InvariantCulture, out tmpDbl);
                    _mSignalToNoiseResults.SnRms = tmpDbl;
                }

                if (lstVals.Count >= 2)
                {
                    double.TryParse(lstVals[1], System.Globalization.NumberStyles.Any,
                                    System.Globalization.CultureInfo.InvariantCulture, out tmpDbl);
                    _mSignalToNoiseResults.SnP2P = tmpDbl;
                }

                if (lstVals.Count >= 3)
                {
                    double.TryParse(lstVals[2], System.Globalization.NumberStyles.Any,
                                    System.Globalization.CultureInfo.InvariantCulture, out tmpDbl);
                    _mSignalToNoiseResults.MaxOrdinate = tmpDbl;
                }

                if (lstVals.Count >= 4)
                {
                    double.TryParse(lstVals[3], System.Globalization.NumberStyles.Any,
                                    System.Globalization.CultureInfo.InvariantCulture, out tmpDbl);
                    _mSignalToNoiseResults.MinOrdinate = tmpDbl;
                }

                if (lstVals.Count >= 5)
                {
                    double.TryParse(lstVals[4], System.Globalization.NumberStyles.Any,
                                    System.Globalization.CultureInfo.InvariantCulture, out tmpDbl);
                    _mSignalToNoiseResults.NoiseRms = tmpDbl;
                }

                if (lstVals.Count >= 6)
                {
                    double.TryParse(lstVals[5], System.Globalization.NumberStyles.Any,
                                    System.Globalization.CultureInfo.InvariantCulture, out tmpDbl);
                    _mSignalToNoiseResults.NoiseP2P = tmpDbl;
                }

                if (lstVals.Count >= 7)
                {
                    double.TryParse(lstVals[6], System.Globalization.NumberStyles.Any,
                                    System.Globalization.CultureInfo.InvariantCulture, out tmpDbl);
                    _mSignalToNoiseResults.Freq1Limit = tmpDbl;
                }

                if (lstVals.Count >= 8)
                {
                    double.TryParse(lstVals[7], System.Globalization.NumberStyles.Any,
                                    System.Globalization.CultureInfo.InvariantCulture, out tmpDbl);
                    _mSignalToNoiseResults.Freq2Limit = tmpDbl;
                }
            }
            catch (Exception exc)
            {
                exc.Data.Add("spectraFile", spectraFile);
                throw;
            }
            finally
            {
                // Only unloads: this method never saves, whatever SaveResults holds. Runs on
                // success or failure.
                if (_mBooUnloadFile)
                {
                    Files.UnloadFiles unFile = new Files.UnloadFiles();
                    unFile.UnloadFile(spectraFile, _mUinCloneCount);
                }
            }
        }

        #endregion

        #endregion
    }
}
