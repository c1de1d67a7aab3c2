#region

using System;
using System.IO;
using Garvodor.OpusToolkitNet.Datablocks;
using Garvodor.OpusToolkitNet.Files;

#endregion

namespace Garvodor.OpusToolkitNet.Analysis
{
    /// <summary>
    /// Calculates a baseline correction on a given data block
    /// </summary>
    public class BaselineCorrection
    {
        #region Enums

        /// <summary>
        /// Baseline-Correction Method
        /// </summary>
        public enum EnumBaselineMethod
        {
            ScatteringCorrection = 1,
            RubberbandCorrection = 2,
            ConcaveRubberbandCorrection = 3
        }

        #endregion

        private bool _mBooExcludeCo2Bands;
        private EnumBaselineMethod _mEnuBaselineMethod;
        private ushort _mUinCloneCount;
        private int _mIntConcaveIterations = 10;
        private int _mIntBaselinePoints = 64;
        private string _mStrDatablock = string.Empty;
        private bool _mBooDoNotSave;

        /// <summary>
        /// Runs one baseline correction through the DDE link. All settings are checked here, at run
        /// time, not when the properties are set.
        /// </summary>
        private void Baseline(string spectraFile, bool unloadFile = true)
        {
            var strCommandline = string.Empty;

            //argument validation
            if (spectraFile.StartsWith("*") == false && File.Exists(spectraFile) == false)
            {
                throw new FileNotFoundException(Globals.ERR6, spectraFile);
            }
            if (String.IsNullOrEmpty(spectraFile))
            {
                throw new ArgumentException(Globals.ERR5, "spectraFile");
            }
            // An enum field can hold any integer through a cast, so values outside 1 to 3 are
            // rejected before they reach the command.
            if (_mEnuBaselineMethod < EnumBaselineMethod.ScatteringCorrection ||
                _mEnuBaselineMethod > EnumBaselineMethod.ConcaveRubberbandCorrection)
            {
                throw new ArgumentOutOfRangeException("BaselineMethod", _mEnuBaselineMethod, Globals.ERR5);
            }
            // Valid range is 10 to 200 points. The default of 64 lies inside it.
            if (_mIntBaselinePoints < 10 || _mIntBaselinePoints > 200)
            {
                throw new ArgumentOutOfRangeException("BaselinePoints", _mIntBaselinePoints, Globals.ERR5);
            }
            // Valid range is 1 to 100 iterations. The default of 10 lies inside it.
            if (_mIntConcaveIterations < 1 || _mIntConcaveIterations > 100)
            {
                throw new ArgumentOutOfRangeException("ConcaveIterations", _mIntConcaveIterations, Globals.ERR5);
            }

            try
            {
                //in case of empty DB get AB
                if (String.IsNullOrEmpty(_mStrDatablock))
                {
                    // The file stays loaded so that the later Baseline command and the save can
                    // work on it.
                    var gd = new GetDataBlock {UnloadFile = false, CloneCount = _mUinCloneCount};
                    gd.GetDatablock(spectraFile);
                    // The found block is kept in the field, so later calls on this instance reuse
                    // it instead of looking it up again.
                    _mStrDatablock = gd.DatablockName;

                    if (String.IsNullOrEmpty(_mStrDatablock))
                    {
                        throw new OpusException(Globals.ERR10);
                    }
                }

                // convert booleans to int
                var strExcludeCo2Bends = "0";
                if (_mBooExcludeCo2Bands)
                {
                    strExcludeCo2Bends = "1";
                }

                // formate the spectra filename
                var filenameNumberRange = Functions.FormatFilename(spectraFile, _mUinCloneCount, _mStrDatablock);

                // compose the DDE command
                strCommandline =
                    string.Format("Baseline ([{0}], {{ BME={1}, BCO={2}, BPO={3}, BIO={4} }});", filenameNumberRange,
                                  (int) _mEnuBaselineMethod, strExcludeCo2Bends, _mIntBaselinePoints,
                                  _mIntConcaveIterations);

                //send command
                var opus = new OPUSDde();
                var strResult = opus.SendDde(strCommandline);
                if (Functions.CheckResult(ref strResult) == false)
                {
                    throw new OpusException(strCommandline, strResult);
                }

                if (_mBooDoNotSave == false)
                {
                    var ss = new SaveSpectra();
                    ss.SaveOpusSpectraFile(spectraFile, _mUinCloneCount, false);
                }
            }
            catch (Exception ex)
            {
                ex.Data.Add("spectraFile", spectraFile);
                ex.Data.Add("unloadFile", unloadFile);
                ex.Data.Add("Analysis.BaselineCorrection.Baseline", strCommandline);
                // A bare throw keeps the original stack trace along with the added Data entries.
                throw;
            }
            finally
            {
                // Runs on both success and failure, so the file is not left loaded in OPUS after
                // an error.
                if (unloadFile)
                {
                    var uf = new UnloadFiles();
                    uf.UnloadFile(spectraFile, _mUinCloneCount);
                }
            }
        }

        #region Properties

        /// <summary>
        /// Only used with Concave Rubberband correction method: Number of baseline concave rubberband iterations.
        /// </summary>
        public int ConcaveIterations
        {
            set { _mIntConcaveIterations = value; }
        }

        /// <summary>
        /// Number of baseline calculation points.
        /// </summary>
        public int BaselinePoints
        {
            set { _mIntBaselinePoints = value; }
        }

        /// <summary>
        /// No baseline calculation for the atmospheric carbon dioxide range
        /// </summary>
        public bool ExcludeCo2Bands
        {
            set { _mBooExcludeCo2Bands = value; }
        }

        public EnumBaselineMethod BaselineMethod
        {
            set { _mEnuBaselineMethod = value; }
        }

        /// <summary>
        /// Optional: 0 for measured clone or alternatively a specific value, default = 0
        /// </summary>
        public ushort CloneCount
        {
            set { _mUinCloneCount = value; }
        }

        /// <summary>
        /// Opus datablock to calculate on, optional
        /// </summary>
        public string Datablock
        {
            set { _mStrDatablock = value; }
        }

        public bool DoNotSave
        {
            set { _mBooDoNotSave = value; }
        }

        #endregion

        /// <summary>
        /// Executes a baseline correction to the spectra of the provided file path
        /// </summary>
        /// <param name="spectraFile">Filepath of spectra (*.0) - file to be baseline corrected</param>
        public void BaselineCorrect(string spectraFile)
        {
            Baseline(spectraFile, true);
        }

        /// <summary>
        /// Executes a baseline correction to the spectra of the provided file path
        /// </summary>
        /// <param name="spectraFile">Filepath of spectra (*.0) - file to be baseline corrected</param>
        /// /// <param name="unloadFile">Define if the file shall be unloaded after processing (default = true) optional</param>
        public void BaselineCorrect(string spectraFile, bool unloadFile)
        {
            Baseline(spectraFile, unloadFile);
        }
    }
}
