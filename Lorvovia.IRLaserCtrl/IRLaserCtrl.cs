using Lorvovia.Logger;
using Lorvovia.Metric;
using Lorvovia.Utilities;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Xml.Serialization;

namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// Interface for a laser controller class.
    /// </summary>
    /// <remarks>
    /// (1) At least one constructor must be defined in the child class so it will be
    /// instantiated by ControllerFactory. Either adhere to one of the convention used to invoke the
    /// constructor:
    /// a. The construtor takes no arguments.
    /// b. The constructor takes string argument(s) with the same name as we use for reading
    /// from the configuration file
    /// c. The constructor takes a ConfigFile.Property object that stores the specified properites
    /// directly read from the configuration file.
    ///
    /// (2) Since the interface is abstract (no methods are defined), it needs to be marked as [Serializable].
    /// </remarks> 
    [Serializable()]
    public abstract class IRLaserCtrl : IDisposable, ILogger
    {
        #region Localized Configurations

        /// <summary>
        /// Retains the values read from the laser config file.
        /// </summary>
        protected ConfigFileLaser m_fileLaserConfig = new ConfigFileLaser();

        /// <summary>
        /// Format parse/format strings for US English
        /// </summary>
        protected CultureInfo m_cultureUSEnglish = CultureInfo.CreateSpecificCulture("en-US");

        protected bool m_dgEnabled;

        protected bool m_dgSetOnce;

        #endregion

        #region Construction

        /// <summary>
        /// Offsets apply to M13/M14 by default. SubscribeToEvents is virtual and runs here, before
        /// any derived constructor body, so an override cannot rely on fields that a derived
        /// constructor sets.
        /// </summary>
        public IRLaserCtrl()
        {
            OffsetMirrorSet = MirrorSet.M13M14;
            SubscribeToEvents();
        }

        /// <summary>
        /// Gets the type of the laser
        /// </summary>
        public virtual ConfigFileLaser.LaserType LaserType
        {
            get { return ConfigFileLaser.LaserType.UNKNOWN; }
        }

        /// <summary>
        /// Gets the time to wait after emission has started
        /// </summary>
        public virtual TimeSpan StartEmitSettleTime
        {
            get
            {
                try
                {
                    // Any failure reading the config, such as no laser selected, yields no wait.
                    return m_fileLaserConfig.Laser.StartEmitSettleTime;
                }
                catch
                {
                    return TimeSpan.Zero;
                }
            }
        }

        /// <summary>
        /// Gets the command timeout of the selected laser
        /// </summary>
        public TimeSpan DefaultTimeout
        {
            get { return m_fileLaserConfig.Laser.CommandTimeout; }
        }

        #endregion

        #region Focus/Offset/Calibration

        /// <summary>
        /// Only two physical values exist, 0 and 1, and every other name is an alias. A comparison
        /// with TIP therefore also matches Cantilever, Sample, NIR and the other TIP aliases.
        /// </summary>
        public enum FocusLocation : int
        {
            /// <summary>
            /// Parameter is measured at the exit aperture of the laser source (Focus rotary cold-mirror assembly position)
            /// </summary>
            POWERMETER = 0,
            /// <summary>
            /// Parameter is measured at the end of a "held-position" ATR probe. (ALL cold-mirror assembly positions)
            /// </summary>
            TIP = 1,
            Tip = TIP, Cantilever = TIP, Deflect = TIP, METER = POWERMETER, Meter = POWERMETER, IR_POWER = POWERMETER, IRDetector = POWERMETER,
            Direct = POWERMETER, BL = POWERMETER, NIR = TIP,
            Sample = TIP, Normal = TIP, Nominal = TIP,
            Surface = POWERMETER, Hole = POWERMETER, Mirror = POWERMETER, Through = POWERMETER, Inside = POWERMETER, BeamB = POWERMETER, BeamSplitter = POWERMETER, OAPZ = POWERMETER
        }

        /// <summary>
        /// Identifies which laser parameter focus will be based upon
        /// </summary>
        protected FocusLocation m_focusLocation = FocusLocation.TIP;

        /// <summary>
        /// Contains a history of multiple calibration tables
        /// </summary>
        protected Dictionary<double, ConfigFileMirrorCalibration> mirrorTables = new Dictionary<double, ConfigFileMirrorCalibration>();

        /// <summary>
        /// Retains the values read from the focus config file
        /// </summary>
        protected ConfigFileFocusCalibration m_focusTable = new ConfigFileFocusCalibration();

        /// <summary>
        /// Retains the values read from the mechanical axis file
        /// </summary>
        protected ConfigFileAxisFocusCorrection m_focusXAxisTable = new ConfigFileAxisFocusCorrection();
        
        /// <summary>
        /// Allows for M12, M13, and M14 offset adjustment for a defined similar range of stage values
        /// </summary>
        protected List<IRLaserOffset> m_focusOffsets = new List<IRLaserOffset>();
        
        /// <summary>
        /// Maintain a collection of M13/M14 offsets for several polarization-values
        /// </summary>
        private Dictionary<string, List<IRLaserOffset>> m_polarizerFocusOffsets = new Dictionary<string, List<IRLaserOffset>>();

        /// <summary>
        /// Specify which set of mirrors to apply offset-values to
        /// </summary>
        public enum MirrorSet : int
        {
            M13M14,
            M20M30,
            OAPXY,
            OAPXY2,
            TILT = M13M14, GALVO = M20M30, AXIS_ADJ = OAPXY, SNOM = OAPXY2
        }

        /// <summary>
        /// Reads a value of the given column from the mirror calibration table
        /// </summary>
        protected double GetCalTableValue(double wn, ConfigFileMirrorCalibration.TableColumn column)
        {
            try
            {
                // Reads from the table selected for the current FocusOffsetPolarization (see
                // CalFile).
                return GetTableValueAtStage(CalFile.Table, CalFile.ICol(ConfigFileMirrorCalibration.TableColumn.WAVENUMBER), CalFile.ICol(column), wn);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Error retrieving mirror actuator calibration table value for column {0}", column.ToString()), ex);
            }
        }

        /// <summary>
        /// Reads the focus position from the focus calibration table
        /// </summary>
        protected double GetFocusTableValue(double wn)
        {
            try
            {
                return GetTableValueAtStage(m_focusTable.Table, m_focusTable.ICol(ConfigFileFocusCalibration.TableColumn.WAVENUMBER), m_focusTable.ICol(ConfigFileFocusCalibration.TableColumn.FOCUSPOSITION), wn);
            }
            catch (Exception ex)
            {
                throw new Exception("Error retrieving focus table value", ex);
            }
        }

        /// <summary>
        /// Linearly interpolates a table value using only the rows that belong to the stage of the given wavenumber
        /// </summary>
        private double GetTableValueAtStage(double[][] table, int wavenumberColId, int dataColId, double wn)
        {
            try
            {
                if (wavenumberColId < 0 || wavenumberColId >= table.Length)
                    throw new Exception("Wavenumber Column Id out of table range");
                if (dataColId < 0 || dataColId >= table.Length)
                    throw new Exception("Data Column Id out of table range");
                if (wavenumberColId == dataColId)
                    throw new Exception("Data Column Id and Wavenumber Column Id need to be different");

                // wn is rounded to 6 decimals for the stage lookup, so floating-point noise at a
                // stage edge still matches that stage.
                var stage = this.ActiveLaserStages.FirstOrDefault(item => item.Contains(Math.Round(wn, 6)));
                if (stage == null)
                    throw new Exception(string.Format("Invalid wavenumber for specified laser.\nWavenumber: {0} cm-1\nLaser: {1}", Math.Round(wn, 6), m_fileLaserConfig.Laser.StagesToString()));

                // Uses the shorter of the two columns, so a ragged table is read only where both
                // columns have values.
                int rowCount = Math.Min(table[wavenumberColId].Length, table[dataColId].Length);
                Tuple<double, double>[] points = (from i in Enumerable.Range(0, rowCount)
                                                  let t = new Tuple<double, double>(table[wavenumberColId][i], table[dataColId][i])
                                                  where stage.Contains(t.Item1)
                                                  orderby t.Item1
                                                  select t).ToArray();

                if (!points.Any())
                    throw new Exception(string.Format("Calibration table does not contain any entries for the specified laser stage.\n(wn {0:0.#} cm-1, stage [{1:0.#},{2:0.#}])", wn, stage.Min, stage.Max));

                // A stage with a single row returns that value for every wavenumber in it.
                if (points.Length == 1 || wn <= points.First().Item1)
                    return points.First().Item2;
                if (wn >= points.Last().Item1)
                    return points.Last().Item2;

                int i1 = 0;
                while (i1 < points.Length - 1 && points[i1 + 1].Item1 <= wn) { ++i1; }

                // Example: rows (1000, 10) and (1100, 20) with wn 1025 give a quarter of the
                // range, so 12.5.
                var percentOfRange = (wn - points[i1].Item1) / (points[i1 + 1].Item1 - points[i1].Item1);
                return points[i1].Item2 + (points[i1 + 1].Item2 - points[i1].Item2) * percentOfRange;
            }
            catch (Exception ex)
            {
                // Every failure above is wrapped once more, so callers see two layers of context.
                throw new Exception("Failed retrieving table value", ex);
            }
        }

        /// <summary>
        /// The table value is rounded to whole hardware steps. Math.Round uses round-half-to-even,
        /// so 2.5 gives 2 and 3.5 gives 4. The focus argument overrides the current Focus for this
        /// call only.
        /// </summary>
        public virtual int GetM12Value(double invCm, FocusLocation? focus = null)
        {
            if ((focus ?? this.Focus) == FocusLocation.TIP)
                return (int)Math.Round(GetCalTableValue(invCm, ConfigFileMirrorCalibration.TableColumn.M12TIP));
            return (int)Math.Round(GetCalTableValue(invCm, ConfigFileMirrorCalibration.TableColumn.M12METER));
        }

        /// <summary>
        /// The soft focus offset is added only to the TIP columns; METER values come straight from
        /// the table.
        /// </summary>
        public virtual double GetM13Value(double invCm, bool withFocusOffset = true, FocusLocation? focus = null)
        {
            if ((focus ?? this.Focus) == FocusLocation.TIP)
            {
                double offset = withFocusOffset ? GetM13FocusOffset(invCm) : 0.0;
                return GetCalTableValue(invCm, ConfigFileMirrorCalibration.TableColumn.M13TIP) + offset;
            }
            return GetCalTableValue(invCm, ConfigFileMirrorCalibration.TableColumn.M13METER);
        }

        public virtual double GetM14Value(double invCm, bool withFocusOffset = true, FocusLocation? focus = null)
        {
            if ((focus ?? this.Focus) == FocusLocation.TIP)
            {
                double offset = withFocusOffset ? GetM14FocusOffset(invCm) : 0.0;
                return GetCalTableValue(invCm, ConfigFileMirrorCalibration.TableColumn.M14TIP) + offset;
            }
            return GetCalTableValue(invCm, ConfigFileMirrorCalibration.TableColumn.M14METER);
        }

        /// <summary>
        /// The offset is non-zero only when OffsetMirrorSet is M20M30.
        /// </summary>
        public virtual double GetM20Value(double invCm, bool withFocusOffset = true)
        {
            double offset = withFocusOffset ? GetM20FocusOffset(invCm) : 0.0;
            return GetCalTableValue(invCm, ConfigFileMirrorCalibration.TableColumn.M20) + offset;
        }

        public virtual double GetM30Value(double invCm, bool withFocusOffset = true)
        {
            double offset = withFocusOffset ? GetM30FocusOffset(invCm) : 0.0;
            return GetCalTableValue(invCm, ConfigFileMirrorCalibration.TableColumn.M30) + offset;
        }

        public virtual double GetMREFXValue(double wn)
        {
            return GetCalTableValue(wn, ConfigFileMirrorCalibration.TableColumn.MREFX);
        }

        public virtual double GetMREFYValue(double wn)
        {
            return GetCalTableValue(wn, ConfigFileMirrorCalibration.TableColumn.MREFY);
        }

        /// <summary>
        /// Snapped to FocusSnapStepSize so the result lands on a multiple of the focus step.
        /// </summary>
        public virtual double GetFocusValue(double wavenumber)
        {
            return m_focusTable.SnapToSteps(GetFocusTableValue(wavenumber));
        }

        public virtual double GetFocusValue(double wavenumber, double xAxisPos)
        {
            // The x-axis correction is added before snapping, so the sum is snapped once. With no
            // x-axis file loaded the correction is 0.
            double focus = GetFocusTableValue(wavenumber) + m_focusXAxisTable.GetValue(xAxisPos);
            return m_focusTable.SnapToSteps(focus);
        }

        /// <summary>
        /// Gets the focus offsets that lie within the laser stage of the given wavenumber
        /// </summary>
        public virtual IEnumerable<IRLaserOffset> GetStageMirrorOffsets(double wavenumber)
        {
            try
            {
                var stage = this.ActiveLaserStages.FirstOrDefault(item => item.Contains(wavenumber));
                if (stage == null)
                    return new IRLaserOffset[0];

                return this.FocusOffsets.Where(offset => stage.Contains(offset.Wavenumber));
            }
            catch (Exception ex)
            {
                throw new Exception("Error retrieiving soft-offsets.", ex);
            }
        }

        /// <summary>
        /// Gets the focus offset closest to the given wavenumber
        /// </summary>
        public virtual IRLaserOffset GetNearestMirrorOffset(double wavenumber)
        {
            // Searches the list for the current polarizer key. The nearest offset is chosen across
            // all stages, and a tie keeps the earlier entry. With no offsets a default
            // IRLaserOffset is returned.
            List<IRLaserOffset> offsets = this.FocusOffsets;
            if (offsets.Count > 0)
            {
                double nearestDistance = double.PositiveInfinity;
                int nearestIndex = 0;
                for (int n = 0; n < offsets.Count; ++n)
                {
                    double distance = Math.Abs(offsets[n].Wavenumber - wavenumber);
                    if (distance < nearestDistance)
                    {
                        nearestDistance = distance;
                        nearestIndex = n;
                    }
                }
                return offsets[nearestIndex];
            }
            return new IRLaserOffset();
        }

        /// <summary>
        /// Gets the interpolated X focus offset
        /// </summary>
        public virtual double GetXFocusOffset(double wavenumber)
        {
            // it is important that the offsets be sorted so that we can do a linear interpolation
            IRLaserOffset[] offsets = (from i in GetStageMirrorOffsets(wavenumber) orderby i.Wavenumber select i).ToArray();

            // With no offset in this stage, the nearest offset overall is used, even one from
            // another stage. With exactly one, that offset is returned. Outside the stage's
            // offsets the end value is held.
            if (!offsets.Any())
            {
                return GetNearestMirrorOffset(wavenumber).X;
            }
            else if (offsets.Length == 1)
            {
                return offsets[0].X;
            }

            int count = offsets.Length;

            if (wavenumber <= offsets[0].Wavenumber)
                return offsets[0].X;
            else if (wavenumber >= offsets[count - 1].Wavenumber)
                return (offsets[count - 1].X);

            int i1 = 0;
            // No bound check is needed: the branch above ensures the last offset lies above
            // wavenumber.
            while (offsets[i1 + 1].Wavenumber < wavenumber) { ++i1; }

            var nearLo = offsets[i1];
            var nearHi = offsets[i1 + 1];
            var aRange = nearHi.Wavenumber - nearLo.Wavenumber;
            var percentOfRange = (wavenumber - nearLo.Wavenumber) / aRange;
            // Example: offsets at 1000 (X 2) and 1200 (X 6) give X 3 at 1050.
            return nearLo.X + (nearHi.X - nearLo.X) * percentOfRange;
        }

        /// <summary>
        /// Gets the interpolated Y focus offset
        /// </summary>
        public virtual double GetYFocusOffset(double wavenumber)
        {
            // it is important that the offsets be sorted so that we can do a linear interpolation
            IRLaserOffset[] offsets = (from i in GetStageMirrorOffsets(wavenumber) orderby i.Wavenumber select i).ToArray();

            // Same rules as GetXFocusOffset, applied to Y.
            if (!offsets.Any())
            {
                return GetNearestMirrorOffset(wavenumber).Y;
            }
            else if (offsets.Length == 1)
            {
                return offsets[0].Y;
            }

            int count = offsets.Length;

            if (wavenumber <= offsets[0].Wavenumber)
                return offsets[0].Y;
            else if (wavenumber >= offsets[count - 1].Wavenumber)
                return (offsets[count - 1].Y);

            int i1 = 0;
            while (offsets[i1 + 1].Wavenumber < wavenumber) { ++i1; }

            var nearLo = offsets[i1];
            var nearHi = offsets[i1 + 1];
            var aRange = nearHi.Wavenumber - nearLo.Wavenumber;
            var percentOfRange = (wavenumber - nearLo.Wavenumber) / aRange;
            return nearLo.Y + (nearHi.Y - nearLo.Y) * percentOfRange;
        }
        
        /// <summary>
        /// Get/Sets the mirror set to be focus adjusted.
        /// </summary>
        /// <remarks>Mirror set M12-M13 and M14 is sliced out of the Offsets object here to separate internal mirrors from External.</remarks>
        public MirrorSet OffsetMirrorSet { get; set; }

        /// <summary>
        /// Gets the M13 Mirror Focus Offset value
        /// </summary>
        /// <param name="wavenumber">Current Wavenumber</param>
        /// <returns>The Mirror Focus Offset associated with the provided Wavenumber</returns>
        public virtual double GetM13FocusOffset(double wavenumber)
        {
            // Each mirror-offset getter returns 0 unless OffsetMirrorSet names its pair, so only
            // one mirror pair receives the offsets at a time. X goes to the first mirror of the
            // pair and Y to the second.
            if (OffsetMirrorSet != MirrorSet.M13M14) return 0.0;
            return this.GetXFocusOffset(wavenumber);
        }

        /// <summary>
        /// Gets the M14 Mirror Focus Offset value
        /// </summary>
        /// <param name="wavenumber">Current Wavenumber</param>
        /// <returns>The Mirror Focus Offset associated with the provided Wavenumber</returns>
        public virtual double GetM14FocusOffset(double wavenumber)
        {
            if (OffsetMirrorSet != MirrorSet.M13M14) return 0.0;
            return this.GetYFocusOffset(wavenumber);
        }

        /// <summary>
        /// Gets the M20 Mirror Focus Offset value
        /// </summary>
        /// <param name="wavenumber">Current Wavenumber</param>
        /// <returns>The Mirror Focus Offset associated with the provided Wavenumber</returns>
        public virtual double GetM20FocusOffset(double wavenumber)
        {
            if (MirrorSet.M20M30 != OffsetMirrorSet) return 0.0;
            return this.GetXFocusOffset(wavenumber);
        }

        /// <summary>
        /// Gets the M30 Mirror Focus Offset value
        /// </summary>
        /// <param name="wavenumber">Current Wavenumber</param>
        /// <returns>The Mirror Focus Offset associated with the provided Wavenumber</returns>
        public virtual double GetM30FocusOffset(double wavenumber)
        {
            if (MirrorSet.M20M30 != OffsetMirrorSet) return 0.0;
            return this.GetYFocusOffset(wavenumber);
        }

        /// <summary>
        /// Gets the OAM-X Mirror Focus Offset value
        /// </summary>
        /// <param name="wavenumber">Current Wavenumber</param>
        /// <returns>The Mirror Focus Offset associated with the provided Wavenumber</returns>
        public virtual double GetOAPXFocusOffset(double wavenumber)
        {
            if (MirrorSet.OAPXY != OffsetMirrorSet) return 0.0;
            return this.GetXFocusOffset(wavenumber);
        }

        /// <summary>
        /// Gets the OAM-Y Mirror Focus Offset value
        /// </summary>
        /// <param name="wavenumber">Current Wavenumber</param>
        /// <returns>The Mirror Focus Offset associated with the provided Wavenumber</returns>
        public virtual double GetOAPYFocusOffset(double wavenumber)
        {
            if (MirrorSet.OAPXY != OffsetMirrorSet) return 0.0;
            return this.GetYFocusOffset(wavenumber);
        }

        /// <summary>
        /// Gets the OAM2-X Mirror Focus Offset value
        /// </summary>
        /// <param name="wavenumber">Current Wavenumber</param>
        /// <returns>The Mirror Focus Offset associated with the provided Wavenumber</returns>
        public virtual double GetOAPX2FocusOffset(double wavenumber)
        {
            if (MirrorSet.OAPXY2 != OffsetMirrorSet) return 0.0;
            return this.GetXFocusOffset(wavenumber);
        }

        /// <summary>
        /// Gets the OAM2-Y Mirror Focus Offset value
        /// </summary>
        /// <param name="wavenumber">Current Wavenumber</param>
        /// <returns>The Mirror Focus Offset associated with the provided Wavenumber</returns>
        public virtual double GetOAPY2FocusOffset(double wavenumber)
        {
            if (MirrorSet.OAPXY2 != OffsetMirrorSet) return 0.0;
            return this.GetYFocusOffset(wavenumber);
        }

        /// <summary>
        /// Gets the Beam Shape Factor value
        /// </summary>
        /// <param name="wavenumber">Current Wavenumber</param>
        /// <returns>The Beam Shape Factor associated with the provided Wavenumber</returns>
        public virtual double GetBeamShapeFactor(double wavenumber)
        {
            // it is important that the offsets be sorted so that we can do a linear interpolation
            IRLaserOffset[] offsets = (from i in GetStageMirrorOffsets(wavenumber) orderby i.Wavenumber select i).ToArray();

            // Same interpolation as GetXFocusOffset, applied to BeamShapeFactor, and independent
            // of OffsetMirrorSet.
            if (!offsets.Any())
            {
                return GetNearestMirrorOffset(wavenumber).BeamShapeFactor;
            }
            else if (offsets.Length == 1)
            {
                return offsets[0].BeamShapeFactor;
            }

            int count = offsets.Length;

            if (wavenumber <= offsets[0].Wavenumber)
                return offsets[0].BeamShapeFactor;
            else if (wavenumber >= offsets[count - 1].Wavenumber)
                return (offsets[count - 1].BeamShapeFactor);

            int i1 = 0;
            while (offsets[i1 + 1].Wavenumber < wavenumber) { ++i1; }

            var nearLo = offsets[i1];
            var nearHi = offsets[i1 + 1];
            var aRange = nearHi.Wavenumber - nearLo.Wavenumber;
            var percentOfRange = (wavenumber - nearLo.Wavenumber) / aRange;
            var result = nearLo.BeamShapeFactor + (nearHi.BeamShapeFactor - nearLo.BeamShapeFactor) * percentOfRange;
            return result;
        }

        public virtual List<IRLaserOffset> FocusOffsets
        {
            // Maintain a collection specific to the local-stage (based on actual wavenumber requested)
            get
            {
                // When offsets are keyed to polarization or attenuation, each PolarizerKey has its
                // own list. Otherwise, or when the key is blank, the shared m_focusOffsets list is
                // used. Changing FocusOffsetPolarization or FocusOffsetAttenuation therefore
                // switches the list every offset getter reads.
                if (this.FocusOffsetKeyedToPolarization || this.FocusOffsetKeyedToAttenuation)
                {
                    if (!string.IsNullOrWhiteSpace(PolarizerKey) && m_polarizerFocusOffsets != null)
                    {
                        // Reading a key that has no list yet stores an empty one, so this getter
                        // adds dictionary entries.
                        if (m_polarizerFocusOffsets.ContainsKey(PolarizerKey))
                            return m_polarizerFocusOffsets[PolarizerKey];
                        else
                            return (m_polarizerFocusOffsets[PolarizerKey] = new List<IRLaserOffset>());
                    }
                }

                return m_focusOffsets;
            }
            set
            {
                // Stores into the same slot the getter reads, under the same conditions.
                if (this.FocusOffsetKeyedToPolarization || this.FocusOffsetKeyedToAttenuation)
                {
                    if (!string.IsNullOrWhiteSpace(PolarizerKey) && m_polarizerFocusOffsets != null)
                    {
                        m_polarizerFocusOffsets[PolarizerKey] = value;
                        return;
                    }
                }
                m_focusOffsets = value;
            }
        }

        /// <summary>
        /// Retains the current Focus Sample location
        /// </summary>
        /// <returns>The current position in the 3-location Focus stage</returns>
        public virtual FocusLocation Focus
        {
            get { return m_focusLocation; }
            set { m_focusLocation = value; }
        }

        public virtual bool FocusOffsetKeyedToPolarization { get; set; }

        public virtual bool FocusOffsetKeyedToAttenuation { get; set; }

        public virtual double FocusOffsetPolarization { get; set; }

        public virtual double FocusOffsetAttenuation { get; set; }

        public Dictionary<string, List<IRLaserOffset>> PolarizerFocusOffsets
        {
            get { return m_polarizerFocusOffsets; }
            set { m_polarizerFocusOffsets = value; }
        }

        /// <summary>
        /// The focus stage movement resolution setting (as applied to query this.GetFocusValue()
        /// </summary>
        public virtual double FocusSnapStepSize
        {
            // Held by the focus table object. LoadFocusCalibration replaces that object, after
            // which the step is back at 1.0.
            get { return m_focusTable.SnapStepSize; }
            set { m_focusTable.SnapStepSize = value; }
        }

        /// <summary>
        /// A string-key from Polarization and Attenuation based on which of the two values of is being applied
        /// </summary>
        public virtual string PolarizerKey
        {
            // The key depends on both keying flags and both values; see MakePolarizerKey.
            get { return this.MakePolarizerKey(this.FocusOffsetPolarization, this.FocusOffsetAttenuation); }
        }


        /// <summary>
        /// Build a string-key from polarization and attenuation based on which of the two values of is being applied
        /// </summary>
        public virtual string MakePolarizerKey(double polarization, double attenuation)
        {
            // The key is the DataValue text of each enabled value, polarization first, joined by
            // ", " when both are enabled. Values that format to the same text share one key and
            // therefore one offset list.
            string sKey = string.Empty;
            if (this.FocusOffsetKeyedToPolarization)
            {
                var polDv = new DataValue("90 deg", -360, 360);
                polDv.Value = polarization;
                polDv.SignificantDigits = 1;
                sKey += string.Format("{0}", polDv.String);
            }
            if (this.FocusOffsetKeyedToAttenuation)
            {
                // KeyToPolarizerValues splits on ',' to undo this, so the separator must stay a
                // comma.
                if (string.Empty != sKey) sKey += ", ";
                var gainDv = new DataValue("100 %", 0, 100);
                // Attenuation is converted from the Unit prefix to Centi before formatting;
                // KeyToPolarizerValues converts back with ConvertValue(Prefix.Centi).
                gainDv.Value = DataValue.Convert(attenuation, Prefix.Unit, Prefix.Centi);
                gainDv.SignificantDigits = 1;
                sKey += string.Format("{0}", gainDv.String);
            }
            return sKey;
        }

        public virtual void KeyToPolarizerValues(string key, ref double polarization, ref double attenuation)
        {
            // Inverse of MakePolarizerKey under the same flags. With both flags set, a key that
            // does not split into exactly two parts leaves both ref values unchanged. With neither
            // flag set, nothing changes.
            if (this.FocusOffsetKeyedToPolarization && this.FocusOffsetKeyedToAttenuation)
            {
                var arr = key.Split(','); // delimit values
                if (arr.Length == 2)
                {
                    var polDv = new DataValue(arr[0], -360, 360);
                    var attDv = new DataValue(arr[1], 0, 100);
                    polarization = polDv.Value;
                    attenuation = attDv.ConvertValue(Prefix.Centi);
                }
            }
            else if (this.FocusOffsetKeyedToPolarization)
            {
                var polDv = new DataValue(key, -360, 360);
                polarization = polDv.Value;
            }
            else if (this.FocusOffsetKeyedToAttenuation)
            {
                var attDv = new DataValue(key, 0, 100);
                attenuation = attDv.ConvertValue(Prefix.Centi);
            }
        }

        /// <summary>
        /// Retains the values read from the mirror calibration config file.
        /// </summary>
        public virtual ConfigFileMirrorCalibration CalFile
        {
            get
            {
                return GetCalFile(this.FocusOffsetPolarization);
            }
        }

        public virtual ConfigFileMirrorCalibration GetCalFile(double polarization)
        {
            // Locked on mirrorTables, so this never reads while LoadMirrorCalibration is refilling
            // the dictionary.
            lock (mirrorTables)
            {
                // An exact polarization match wins. Otherwise the table with the closest
                // polarization key is used, and on a tie the key enumerated first. Throws when
                // nothing is loaded.
                if (mirrorTables.ContainsKey(polarization))
                    return mirrorTables[polarization];

                // Could not find a direct match-so look for the closest value (IE: if we have tables for 0-degrees and 90-degress and are asked for something in between, we should use the closest match)
                if (mirrorTables.Count < 1)
                    throw new Exception("No mirror calibration table is loaded.");

                // get the table for the closest value
                double? nextBest = null;
                foreach (double pol in mirrorTables.Keys)
                {
                    if (nextBest == null || Math.Abs(pol - polarization) < Math.Abs(nextBest.Value - polarization))
                        nextBest = pol;
                }
                return mirrorTables[nextBest.Value];
            }
        }
        #endregion

        #region Persistance file-IO

        /// <summary>
        /// Registry subkey name built from the laser type and the active wavenumber range, so
        /// offsets are stored separately per laser and per bandwidth. Changing the bandwidth
        /// changes this key.
        /// </summary>
        protected virtual string UID { get { return string.Format("{0}{1}{2}", LaserType, MinWavenumber, MaxWavenumber); } }

        public void RegistrySaveFocusOffsets(string keyStr)
        {
            try
            {
                // Stores XML in the "xml" value under HKEY_CURRENT_USER\keyStr\UID. It saves
                // m_focusOffsets and the whole per-key dictionary, not just the list FocusOffsets
                // currently returns.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyStr + @"\" + UID))
                {
                    FocusOffsetPersistence fo = new FocusOffsetPersistence();
                    fo.mirrorSet = this.OffsetMirrorSet;
                    fo.focusOffsets = this.m_focusOffsets;
                    // XmlSerializer cannot serialize a plain Dictionary, hence the
                    // SerializableDictionary copy.
                    fo.polarizerOffsets = SerializableDictionary<string, List<IRLaserOffset>>.DeepCopy(this.m_polarizerFocusOffsets);

                    StringWriter output = new StringWriter(new StringBuilder());
                    XmlSerializer serializer = new XmlSerializer(fo.GetType());
                    serializer.Serialize(output, fo);
                    string xml = output.ToString();
                    if (xml != null) key.SetValue("xml", xml);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error saving focus offsets.", ex);
            }
        }

        public void RegistryRestoreFocusOffsets(string keyStr)
        {

            try
            {
                // CreateSubKey opens or creates the key, so a first run finds an empty value and
                // restores nothing.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyStr + @"\" + UID))
                {
                    string xml = key.GetValue("xml", string.Empty) as string;
                    if (!string.IsNullOrWhiteSpace(xml))
                    {
                        using (StringReader input = new StringReader(xml))
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(FocusOffsetPersistence));
                            FocusOffsetPersistence deserializedObject = (FocusOffsetPersistence)serializer.Deserialize(input);
                            if (deserializedObject != null)
                            {
                                // The mirror set is always taken from the stored data, while
                                // offset collections missing from it keep their current values.
                                this.OffsetMirrorSet = deserializedObject.mirrorSet;
                                if (deserializedObject.focusOffsets != null)
                                    this.m_focusOffsets = deserializedObject.focusOffsets;
                                if (deserializedObject.polarizerOffsets != null)
                                    this.m_polarizerFocusOffsets = deserializedObject.polarizerOffsets;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error restoring saved focus offsets.", ex);
            }
        }

        /// <summary>
        /// XmlSerializer maps these public field names to element names, so renaming one stops
        /// previously saved data from restoring into it.
        /// </summary>
        [Serializable]
        public class FocusOffsetPersistence
        {
            public MirrorSet mirrorSet;
            public List<IRLaserOffset> focusOffsets;
            public SerializableDictionary<string, List<IRLaserOffset>> polarizerOffsets;
        }

        public void RegistryPurgeFocusOffsets(string keyStr)
        {
            try
            {
                // Deletes keyStr together with every UID subkey under it. A missing key is not an
                // error.
                Registry.CurrentUser.DeleteSubKeyTree(keyStr, false);
            }
            catch (Exception ex)
            {
                throw new Exception("Error deleting saved focus offsets.", ex);
            }
        }

        /// <summary>
        /// Loads the calibration named by filename plus its polarization variants from the same
        /// folder. The base file is stored under polarization 0, and a file whose name adds a
        /// numeric suffix of up to three characters is stored under that number: MirrorCal_1.XML
        /// under 0, MirrorCal_190.XML under 90. Existing tables are cleared first, so a failure
        /// partway leaves only the files read so far.
        /// </summary>
        public virtual void LoadMirrorCalibration(string filename)
        {
            try
            {
                lock (mirrorTables)
                {
                    // clear what we have so far
                    mirrorTables.Clear();

                    // example: c:\temp\LASERMICROSCOPE-O0-MirrorCal_60mW_1.XML
                    var baseName = Path.GetFileNameWithoutExtension(filename); // LASERMICROSCOPE-O0-MirrorCal_60mW_1
                    var dirName = Path.GetDirectoryName(filename); // c:\temp
                    var extName = Path.GetExtension(filename); // .XML

                    // Each '?' in the search pattern matches zero or one character, so the base
                    // file itself is returned too.
                    foreach (string fullFilename in Directory.GetFiles(dirName, string.Format("{0}???{1}", baseName, extName)))
                    {
                        string nameWoExt = Path.GetFileNameWithoutExtension(fullFilename); // LASERMICROSCOPE-O0-MirrorCal_60mW_1
                        if (nameWoExt == baseName)
                        {
                            try
                            {
                                // The base file takes key 0 only while that key is still free.
                                int key = 0;
                                if (!mirrorTables.ContainsKey(key))
                                {
                                    ConfigFileMirrorCalibration file = ConfigFileMirrorCalibration.Deserialize(fullFilename);
                                    mirrorTables[key] = file;
                                }
                                // Skips the suffix parsing below for the base file.
                                continue;
                            }
                            catch (Exception ex)
                            {
                                string exceptionCause = string.Empty;
                                try
                                {
                                    exceptionCause = string.Format("Format error in '{0}'", fullFilename);
                                }
                                catch
                                {
                                    exceptionCause = string.Format("Calibration file error 01");
                                }

                                throw new Exception(exceptionCause, ex);
                            }
                        }

                        // This is an alternate calibration table (like the duplicate for Polarization=90 degrees...)
                        var numberStr = nameWoExt.Substring(baseName.Length); // ???
                        try
                        {
                            // A suffix that is not a number aborts the whole load with an
                            // exception.
                            double polarization = double.Parse(numberStr, m_cultureUSEnglish);
                            ConfigFileMirrorCalibration file = ConfigFileMirrorCalibration.Deserialize(fullFilename);
                            mirrorTables[polarization] = file;
                        }
                        catch (Exception ex)
                        {
                            string exceptionCause = string.Empty;
                            try
                            {
                                exceptionCause = string.Format("Format error in file '{0}'", fullFilename);
                            }
                            catch
                            {
                                exceptionCause = string.Format("Calibration file error 02");
                            }

                            throw new Exception(exceptionCause, ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error processing mirror-calibration file.", ex);
            }
        }

        public virtual void LoadFocusCalibration(string filename)
        {
            // Replaces the table object, so FocusSnapStepSize returns to its default of 1.0 and
            // must be set again after loading.
            m_focusTable = ConfigFileFocusCalibration.Deserialize(filename);
        }

        public virtual void LoadFocusXAxisCalibration(string filename)
        {
            // A missing or unreadable file yields an empty correction, which GetValue reads as 0.
            m_focusXAxisTable = ConfigFileAxisFocusCorrection.Deserialize(filename);
        }
        #endregion

        #region m12 Suppression interface

        /// <summary>
        /// Suppress M12 based on the global laser configuration (old) of m13/14 controlled M12
        /// </summary>
        protected virtual bool SuppressM12(double invCm)
        {
            // True when the global Suppress_m12 flag is set, or when the stage containing invCm
            // (after that stage's own hardware conversion) sets its flag. Any failure, such as no
            // laser selected, is rethrown with the parameter name.
            try
            {
                //
                // old-school global suppression method
                //
                if (m_fileLaserConfig.Laser.Suppress_m12)
                    return true;

                //
                // new-school/localized suppression 
                //
                var stage = this.ActiveLaserStages.FirstOrDefault(s => { return s.Contains(s.ConvertWavenumToHardware(invCm)); });
                if (stage != null && stage.Suppress_m12)
                    return true;

                //
                // no value
                //
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception("Error reading 'Suppress_m12' parameter.", ex);
            }
        }
        #endregion

        #region ILogger members and helpers
        /// <summary>
        /// Makes line breaks, tabs and ETX visible in log text; "OK\r\n" becomes
        /// "OK&lt;CR&gt;&lt;LF&gt;".
        /// </summary>
        protected static String encodeCrLf(String s)
        {
            string ss = string.Empty;
            foreach (var c in s)
            {
                switch (c)
                {
                    case '\n':
                        ss += "<LF>"; break;
                    case '\r':
                        ss += "<CR>"; break;
                    case '\t':
                        ss += "<TAB>"; break;
                    case '\x03':
                        ss += "<ETX>"; break;
                    default:
                        ss += c;
                        break;
                }
            }
            return ss;
        }

        /// <summary>
        /// Default to "ON"
        /// </summary>
        private bool m_logEnabled = true;
        /// <summary>
        /// Allow the use of the logfile
        /// </summary>
        public bool EnableLogfile
        {
            // Only LogResult checks this flag; LogLine and LogMethod log regardless.
            get { return m_logEnabled; }
            set { m_logEnabled = value; }
        }

        /// <summary>
        /// Add a line to the output trace log
        /// </summary>
        public void LogLine(string s,
                            [CallerMemberName] string memberName = "",
                            [CallerFilePath] string fileName = "",
                            [CallerLineNumber] int lineNumber = -1)
        {
            // Every line, including routine progress messages, is sent to the logger at error
            // level.
            Lorvovia.Logger.Logger.Instance.LogError(s, methodName: "LogLine");
        }

        /// <summary>
        /// Add a line to the output trace log
        /// </summary>
        protected void LogLine(Exception ex,
                               [CallerMemberName] string memberName = "",
                               [CallerFilePath] string fileName = "",
                               [CallerLineNumber] int lineNumber = -1)
        {
            Lorvovia.Logger.Logger.Instance.LogError(ex, methodName: "LogLine");
        }

        /// <summary>
        /// Add a line to the output trace log and return an exception with the given message
        /// </summary>
        protected Exception LogAndCreateException(string msg,
                                [CallerMemberName] string memberName = "",
                                [CallerFilePath] string fileName = "",
                                [CallerLineNumber] int lineNumber = -1)
        {
            // This overload logs only the message. The overload taking an inner exception logs the
            // wrapping exception instead.
            LogLine(msg, memberName, fileName, lineNumber);
            return new Exception(msg);
        }

        /// <summary>
        /// Add a line to the output trace log and return an exception with the given message
        /// </summary>
        protected Exception LogAndCreateException(string msg, Exception innerEx,
                                                  [CallerMemberName] string memberName = "",
                                                  [CallerFilePath] string fileName = "",
                                                  [CallerLineNumber] int lineNumber = -1)
        {
            var ex = new Exception(msg, innerEx);
            LogLine(ex, memberName, fileName, lineNumber);
            return ex;
        }

        /// <summary>
        /// Add a method result line to the output trace log
        /// </summary>
        protected void LogMethod(String methodName, params object[] list)
        {
            // Build the string message
            string s = Logger.Logger.Instance.GetMethodResultString(methodName, list);
            Logger.Logger.Instance.LogDebug(s, "RunMethod", methodName);
        }

        /// <summary>
        /// Add a result line to the output trace log
        /// </summary>
        protected void LogResult(params object[] list)
        {
            // Double protection: the assumption is that the laser's log call is wrapped in a method name-negotiated condition, but
            // if this condition is somehow violated, we'll claw back some of the lost processing that this call triggered
            if (!EnableLogfile)
                return;

            string s = Logger.Logger.Instance.GetResultString(list);
            Logger.Logger.Instance.LogDebug(s, "RunResult");
        }

        void ILogger.LogLine(string s)
        {
            LogLine(s);
        }

        void ILogger.LogLine(Exception ex)
        {
            LogLine(ex);
        }

        void ILogger.LogMethod(string methodName, params object[] list)
        {
            LogMethod(methodName, list);
        }
        #endregion

        #region Attributes

        /// <summary>
        /// Property flag to indicate the existence of defined NO-PARK ranges
        /// </summary>
        /// <returns>A value of true indictes that the NoParkRanges member has after checking this value</returns>
        public bool NoParkingRangesSpecified
        {
            get
            {
                LaserConfig laser = m_fileLaserConfig.Laser;
                return laser != null && laser.noParkRange != null && laser.noParkRange.Length > 0;
            }
        }

        /// <summary>
        /// Property flag to indicate the existence of a defined park-stage wavenumber.
        /// </summary>
        /// <returns>A value of true indictes that the ParkWavenumber member has value</returns>
        public bool ParkOnDeinitSpecified
        {
            get
            {
                LaserConfig laser = m_fileLaserConfig.Laser;
                return laser != null && laser.ParkWavenumberSpecified;
            }
        }

        /// <summary>
        /// Check to determine if the wavenumber passed in lands in any of the defined NotPark ranges.
        /// </summary>
        /// <param name="wn">Wavenumber to check for validity</param>
        /// <returns>True indicates that the given value cannot be used for parking-parameters</returns>
        private bool IsWavenumberInNoParkRange(double wn)
        {
            // Range bounds are inclusive and may be given in either order.
            LaserConfig laser = m_fileLaserConfig.Laser;

            // Was a range specified?
            if (laser != null && laser.noParkRange != null && laser.noParkRange.Length > 0)
            {
                foreach (Range r in laser.noParkRange)
                {
                    // It is in the range if it is greater than the minimum of the range and less than the maximum of the range
                    if ((Math.Min(r.Min, r.Max) <= wn) && (Math.Max(r.Min, r.Max) >= wn))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determine the closest valid parking stage value to the wavenumber given.
        /// </summary>
        /// <param name="wn">Wavenumber to check for closest valid parking value</param>
        /// <returns>Closest valid parking wavenumber</returns>
        private double GetNearestValidParkingWavenumber(double wn)
        {
            // Candidates are the points 1 cm-1 outside each edge of every no-park range that are
            // valid for the active stages and not inside another range; the closest wins. Example:
            // range [1500, 1600] and wn 1520 give candidates 1499 and 1601, so 1499. When wn
            // already qualifies, or no candidate exists, wn is returned unchanged.
            LaserConfig laser = m_fileLaserConfig.Laser;
            List<double> potentialParkValues = new List<double>();

            // Do we have defined valid parking regions
            if (laser != null && laser.noParkRange != null && laser.noParkRange.Length > 0)
            {
                // Is the input wavenumber valid for parking?
                if (IsValidWavenumber(wn) && !IsWavenumberInNoParkRange(wn))
                {
                    // Yes, just return it
                    return wn;
                }

                // no, check all the values on either end (1 cm^-1 away) of any Non-Parking-range
                foreach (Range r in laser.noParkRange)
                {
                    double rangeLow = Math.Min(r.Min, r.Max);
                    double rangeHigh = Math.Max(r.Min, r.Max);
                    double wnLow = rangeLow - 1;    // Shift 1 cm^-1 to the low end
                    double wnHigh = rangeHigh + 1;  // Shift 1 cm^-1 to the high end

                    // Add possible park values (assuming the values are value and not in a No-Park range)
                    if (IsValidWavenumber(wnLow) && !IsWavenumberInNoParkRange(wnLow))
                    {
                        potentialParkValues.Add(wnLow);
                    }
                    if (IsValidWavenumber(wnHigh) && !IsWavenumberInNoParkRange(wnHigh))
                    {
                        potentialParkValues.Add(wnHigh);
                    }
                }

                // Did we have any valid potential park values
                if (potentialParkValues.Count > 0)
                {
                    // Search out the closest value
                    double closestValue = potentialParkValues[0];
                    foreach (double potentialValue in potentialParkValues)
                    {
                        // Is the potential closer than our best match, then we have a new closest value
                        if (Math.Abs(wn - potentialValue) < Math.Abs(wn - closestValue))
                        {
                            closestValue = potentialValue;
                        }
                    }
                    return closestValue;
                }
                else
                {
                    // No valid values just return the input
                    return wn;
                }
            }
            else
            {
                // No parking ranges specified, just return the input value
                return wn;
            }
        }

        public void DeinitPark()
        {
            // With a configured park wavenumber the laser moves there, but only if that value is
            // valid for the active stages. Without one, it moves only when the current wavenumber
            // lies in a no-park range.
            if (this.ParkOnDeinitSpecified)
            {
                double wn = m_fileLaserConfig.Laser.ParkWavenumber;
                if (IsValidWavenumber(wn))
                {
                    try
                    {
                        this.SetWavelength(wn);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Failed to park laser.", ex);
                    }
                }
            }
            else
            {
                // No park defined, but make sure we don't end up in a No-Park range. If so, find the closest valid value
                if (IsWavenumberInNoParkRange(CurrentWavelength))
                {
                    double nearestValid = GetNearestValidParkingWavenumber(CurrentWavelength);
                    try
                    {
                        this.SetWavelength(nearestValid);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Failed to park laser.", ex);
                    }
                }
            }
        }

        public void StopEmitPark()
        {
            // Acts only when SafeParkOnStopEmit is set and the current wavenumber lies in a
            // no-park range. It sets the wavelength, so it is meant to run before emission stops.
            LaserConfig laser = m_fileLaserConfig.Laser;
            if (laser != null && laser.SafeParkOnStopEmit)
            {
                // Before we stop emitting, make sure if we are in a No-Park range, change it to a safe spot
                if (IsWavenumberInNoParkRange(CurrentWavelength))
                {
                    double nearestValid = GetNearestValidParkingWavenumber(CurrentWavelength);
                    try
                    {
                        this.SetWavelength(nearestValid);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Failed to park laser.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Updated by FireWavelengthUpdatedEvent when a derived class reports a new wavelength, not
        /// by SetWavelength itself. The parking logic reads it.
        /// </summary>
        protected double CurrentWavelength { get; set; }
        #endregion        

        #region Methods
        public virtual void Dispose() { }

        /// <summary>
        /// Disconnects from the laser
        /// </summary>
        public abstract void Disconnect();

        /// <summary>
        /// Queries whether the laser is connected
        /// </summary>
        public abstract bool IsConnected();

        /// <summary>
        /// Tests the connection to the laser
        /// </summary>
        public abstract bool TestConnection();

        /// <summary>
        /// Performs the laser specific connection
        /// </summary>
        protected abstract void RunConnect();

        /// <summary>
        /// Performs the laser specific startup
        /// </summary>
        protected abstract void RunStartup(EventWaitHandle cxEvent = null);

        /// <summary>
        /// Performs the laser specific shutdown
        /// </summary>
        protected abstract void RunShutdown();

        /// <summary>
        /// Performs the laser specific start of emission
        /// </summary>
        protected abstract void RunStartLaser();

        /// <summary>
        /// Performs the laser specific stop of emission
        /// </summary>
        protected abstract void RunStopLaser();

        /// <summary>
        /// Makes connection to laser
        /// </summary>
        /// <exception cref="System.Exception">
        /// Thrown when an exception error condition occurs.
        /// </exception> 
        public void Connect()
        {
            // The completion event always fires, carrying the exception or null, before any
            // exception is rethrown, so listeners see failures too. Startup, Shutdown, StartLaser
            // and StopLaser follow the same order.
            LogLine("IR Laser: Connect called.");

            LogLine("IR Laser firing connecting event.");
            FireLaserConnecting();
            
            LogLine("IR Laser connecting");

            Exception ex = null;
            try
            {
                RunConnect();
            }
            catch (Exception e)
            {
                LogLine(string.Format("IR Laser failed to connect: {0}", e));
                ex = e;
            }

            LogLine("IR Laser firing connected event.");
            FireLaserConnected(ex);
            if (ex != null) throw ex;
        }

        /// <summary>
        /// Test the Laser to determine if it has pulled and errors, warnings, status messages from the device
        /// </summary>
        /// <exception cref="System.Exception">
        /// Thrown when an exception error condition occurs.
        /// </exception> 
        public virtual void TestForErrors()
        {
            // NO-OP
        }

        /// <summary>
        /// Runs the startup procedure.
        /// </summary>
        /// <param name="cxEvent"></param>
        /// <exception cref="System.Exception">
        /// Thrown when an exception error condition occurs.
        /// </exception> 
        public void Startup(EventWaitHandle cxEvent = null)
        {
            LogLine("IR Laser: Startup called.");

            LogLine("IR Laser firing initializing event.");
            FireLaserInitializing();

            LogLine("IR Laser starting up.");

            Exception ex = null;
            try
            {
                RunStartup(cxEvent);
            }
            catch (Exception e)
            {
                LogLine(string.Format("IR Laser failed to startup: {0}", e));
                ex = e;
            }

            LogLine("IR Laser firing initialized event.");
            // LaserInitialized also starts the inactivity timer, whether or not startup succeeded.
            FireLaserInitialized(ex);
            if (null != ex)
                throw ex;
        }

        /// <summary>
        /// Runs the shutdown procedure.
        /// </summary>
        /// <exception cref="System.Exception">
        /// Thrown when an exception error condition occurs.
        /// </exception> 
        public void Shutdown()
        {
            LogLine("IR Laser: Shutdown called.");

            LogLine("IR Laser firing shutting down event.");
            FireLaserShuttingDown();

            LogLine("IR Laser shutting down.");

            Exception ex = null;
            try
            {
                RunShutdown();
            }
            catch (Exception e)
            {
                LogLine(string.Format("IR Laser failed to shutdown: {0}", e));
                ex = e;
            }

            LogLine("IR Laser firing shutdown event.");
            FireLaserShutDown(ex);
            if (ex != null) throw ex;
        }
        
        /// <summary>
        /// Runs the startLaser procedure to turn on the laser without setting a pulse
        /// </summary>
        /// <exception cref="System.Exception">
        /// Thrown when an exception error condition occurs.
        /// </exception> 
       public void StartLaser()
        {
            LogLine("IR Laser: StartLaser called.");

            LogLine("IR Laser firing laser starting event.");
            // LaserStarting runs OnLaserStarting, which wakes an idle laser before RunStartLaser.
            FireLaserStarting();

            LogLine("IR Laser starting.");

            Exception ex = null;
            try
            {
                RunStartLaser();
            }
            catch (Exception e)
            {
                LogLine(string.Format("IR Laser failed to start: {0}", e));
                ex = e;
            }

            LogLine("IR Laser firing laser started event.");
            // LaserStarted stops the inactivity timer even when starting failed.
            FireLaserStarted(ex);
            if (ex != null) throw ex;
        }

        /// <summary>
        /// Runs the stopLaser procedure to turn off the laser
        /// </summary>
        /// <exception cref="System.Exception">
        /// Thrown when an exception error condition occurs.
        /// </exception>
        public void StopLaser()
        {
            LogLine("IR Laser: StopLaser called.");

            LogLine("IR Laser firing laser stopping event.");
            FireLaserStopping();

            LogLine("IR Laser stopping.");

            Exception ex = null;
            try
            {
                RunStopLaser();
            }
            catch (Exception e)
            {
                LogLine(string.Format("IR Laser failed to stop: {0}", e));
                ex = e;
            }

            LogLine("IR Laser firing laser stopped event.");
            // LaserStopped restarts the inactivity timer.
            FireLaserStopped(ex);
            if (ex != null) throw ex;
        }

        /// <summary>
        /// Sets the wavelength of the laser
        /// </summary>
        /// <param name="invCm">A value in cm-1 units for the new wavelength</param>
        public virtual void SetWavelength(double invCm)
        {
            try
            {
                LogLine(string.Format("++SetWavelength({0} cm-1)++", invCm));
                // Blocking form: starts the asynchronous move and then waits for it. It uses the
                // current DG mode and the M12 value from the calibration table.
                ASyncSetWavelength(invCm);
                ASyncSetWaveLengthComplete(invCm);
            }
            finally
            {
                LogLine(string.Format("--SetWavelength({0} cm-1)--", invCm));
            }
        }

        /// <summary>
        /// Sets both the wavelength and the dg mode of the laser
        /// </summary>
        /// <param name="invCm">A value in cm-1 units for the new wavelength</param>
        /// <param name="dgMode">A value within enumeration IRLaserCtrl.DG_MODE indicating the requested DG mode</param>
        public virtual void SetWavelength(double invCm, DGMode dgMode)
        {
            try
            {
                LogLine(string.Format("++SetWavelength({0} cm-1, {1})++", invCm, dgMode));
                // Blocking, with M12 taken from the calibration table.
                ASyncSetWavelength(invCm, dgMode);
                ASyncSetWaveLengthComplete(invCm);
            }
            finally
            {
                LogLine(string.Format("--SetWavelength({0} cm-1, {1})--", invCm, dgMode));
            }
        }

        /// <summary>
        /// Sets the wavelength, dg mode and the M12 value in one call to the laser
        /// </summary>
        /// <param name="invCm">A value in cm-1 units for the new wavelength</summary>
        /// <param name="dgMode">A value within enumeration IRLaserCtrl.DG_MODE indicating the requested DG mode</param>
        /// <param name="m12">A value in units of hardware steps for the requested m12 value</param>
        public virtual void SetWavelength(double invCm, DGMode dgMode, int m12)
        {
            try
            {
                LogLine(string.Format("++SetWavelength({0} cm-1, {1}, {2})++", invCm, dgMode, m12));
                // Blocking; the given m12 replaces the table value.
                ASyncSetWavelength(invCm, dgMode, m12);
                ASyncSetWaveLengthComplete(invCm);
            }
            finally
            {
                LogLine(string.Format("--SetWavelength({0} cm-1, {1}, {2})--", invCm, dgMode, m12));
            }
        }

        /// <summary>
        /// Queries the laser to determine if the laser supports a specific parameter
        /// </summary>
        /// <param name="param">Parameter to query</param>
        /// <returns>Boolean indicating if the parameter is supported by the laser or not</returns>
        public virtual bool SupportsParameter(Parameter param)
        {
            switch (param)
            {
                case Parameter.CURRENT: return SupportsSetCurrent;
                case Parameter.POWER: return SupportsSetPower;
                case Parameter.DG_MODE: return SupportsDGMode;
                case Parameter.DUTY_CYCLE: return SupportsDutyCycle;
                case Parameter.PULSE_RATE: return SupportsPulseRate;
                case Parameter.PULSE_WIDTH: return SupportsPulseWidth;
                case Parameter.M12: return SupportsM12;
                case Parameter.EMIT_MODE: return this.SupportsEmitMode;
                // BANDWIDTH counts as settable only when more than one bandwidth is available.
                // Parameters without a case report false.
                case Parameter.BANDWIDTH: return this.SupportedBandwidths != null && this.SupportedBandwidths.Count() > 1;
            }
            return false;
        }

        /// <summary>
        /// Queries the laser to determine the hardware limits for a specific parameter
        /// </summary>
        /// <param name="param">Parameter to query</param>
        /// <param name="min">Minimum value for the specific parameter query</param>
        /// <param name="max">Maximum value for the specific parameter query</param>
        /// <returns>Minimum and maximum limits for the parameter</returns>
        public virtual void GetParameterLimits(Parameter param, out double min, out double max)
        {
            // DG_MODE, EMIT_MODE and BANDWIDTH have no limits here and end in ArgumentException.
            switch (param)
            {
                case Parameter.CURRENT: GetLimitsCurrent(out min, out max); return;
                case Parameter.POWER: GetLimitsPower(out min, out max); return;
                case Parameter.DUTY_CYCLE: GetLimitsDutyCycle(out min, out max); return;
                case Parameter.PULSE_RATE: GetLimitsPulseRate(out min, out max); return;
                case Parameter.PULSE_WIDTH: GetLimitsPulseWidth(out min, out max); return;
                // M12 limits are integers widened to double.
                case Parameter.M12: int intLo, intHi; GetLimitsM12(out intLo, out intHi); min = intLo; max = intHi; return;
            }
            throw new ArgumentException(string.Format("'GetParameterLimts' does not support parameter, '{0}'", param.ToString()));
        }

        /// <summary>
        /// Queries the laser to determine the hardware limits and granularity for a specific parameter
        /// </summary>
        /// <param name="param">Parameter to query</param>
        /// <param name="min">Minimum value for the specific parameter query</param>
        /// <param name="max">Maximum value for the specific parameter query</param>
        /// <param name="granularity">Computed Hardware step granularity, if non-null return value</param>
        /// <returns>Minimum and maximum limits for the parameter</returns>
        public virtual void GetParameterLimits(Parameter param, out double min, out double max, out double? granularity)
        {
            // The base class reports no step size.
            granularity = null;
            GetParameterLimits(param, out min, out max);
        }

        /// <summary>
        /// Sets any supported parameter of the laser
        /// </summary>
        /// <param name="param">Parameter to be set</param>
        /// <param name="value">Value of the specified parameter to be set</param>
        public virtual TArg SetParameter<TArg>(Parameter param, TArg value)
        {
            object retVal;
            // Convert rounds doubles to the nearest integer with ties to even for CURRENT and M12,
            // so 2.5 becomes 2. The returned value is the one read back and is unboxed to TArg.
            // When TArg differs from that type the cast throws InvalidCastException;
            // SetParameter<double>(CURRENT, 5.0) is an example, since the read-back is an int.
            switch (param)
            {
                case Parameter.CURRENT: SetCurrent(Convert.ToInt32(value)); retVal = GetCurrent(); break;
                case Parameter.POWER: SetPower(Convert.ToDouble(value)); retVal = GetPower(); break;
                case Parameter.DUTY_CYCLE: SetDutyCycle(Convert.ToDouble(value)); retVal = GetDutyCycle(); break;
                case Parameter.PULSE_RATE: SetPulseRate(Convert.ToDouble(value)); retVal = GetPulseRate(); break;
                case Parameter.PULSE_WIDTH: SetPulseWidth(Convert.ToDouble(value)); retVal = GetPulseWidth(); break;
                case Parameter.M12: SetM12((Convert.ToInt32(value))); retVal = GetM12(); break;
                case Parameter.DG_MODE: SetDGMode((DGMode)Convert.ToInt32(value)); retVal = GetDGMode(); break;
                case Parameter.EMIT_MODE: SetEmitMode((EmitMode)Convert.ToInt32(value)); retVal = GetEmitMode(); break;
                case Parameter.BANDWIDTH: SetBandwidth((Bandwidth)Convert.ToInt32(value)); retVal = GetBandwidth(); break;
                default: throw new ArgumentException("Unrecognized parameter type.");
            }
            return (TArg)retVal;
        }

        /// <summary>
        /// Queries any supported parameter of the laser
        /// </summary>
        /// <param name="param">Parameter to be queried</param>
        /// <returns>Return value is an object that needs to be cast correctly:
        /// CURRENT (Get returns int)
        /// POWER (Get returns double)
        /// DUTY_CYCLE (Get returns double)
        /// PULSE_RATE (Get returns double)
        /// PULSE_WIDTH (Get returns double)
        /// M12 (Get returns int)
        /// DG_MODE (Get returns DGMode)
        /// </returns>
        public virtual object GetParameter(Parameter param)
        {
            // Returns a boxed value; the list above gives each parameter's type.
            switch (param)
            {
                case Parameter.CURRENT: return GetCurrent();
                case Parameter.DG_MODE: return GetDGMode();
                case Parameter.DUTY_CYCLE: return GetDutyCycle();
                case Parameter.M12: return GetM12();
                case Parameter.POWER: return GetPower();
                case Parameter.PULSE_RATE: return GetPulseRate();
                case Parameter.PULSE_WIDTH: return GetPulseWidth();
                case Parameter.EMIT_MODE: return GetEmitMode();
                case Parameter.BANDWIDTH: return GetBandwidth();
                default: throw new ArgumentOutOfRangeException("Unknown laser parameter.");
            }
        }

        /// <summary>
        /// Track the DG mode parameter
        /// </summary>
        protected DGMode localDGMode { get; set; }

        /// <summary>
        /// Queries the laser to determine if there is an implementation to support the 'DGMode' parameter.
        /// </summary>
        /// <param name="param">Parameter to query</param>
        /// <returns>Boolean indicating if the parameter is supported by the laser or not</returns>
        protected virtual bool SupportsDGMode { get { return false; } }

        /// <summary>
        /// Sets the DG mode value on the laser
        /// </summary>
        /// <param name="dgMode">Laser DG mode value</param>
        protected virtual void SetDGMode(DGMode dgMode) { localDGMode = dgMode; }

        /// <summary>
        /// Gets the DG mode value if available from the laser
        /// </summary>
        /// <returns>Laser DG mode value</returns>
        public virtual DGMode GetDGMode() { return localDGMode; }

        /// <summary>
        /// Track the m12 position
        /// </summary>
        protected int localM12 { get; set; }

        /// <summary>
        /// Queries the laser to determine if there is an implementation to support the 'SetM12' call.
        /// </summary>
        /// <param name="param">Parameter to query</param>
        /// <returns>Boolean indicating if the parameter is supported by the laser or not</returns>
        protected virtual bool SupportsM12 { get { return false; } }

        /// <summary>
        /// Sets the M12 value on the laser.
        /// </summary>
        /// <param name="m12">Stepper motor step value</param>
        protected virtual void SetM12(int m12) { localM12 = m12; }

        /// <summary>
        /// Retrieves the stepper motor value from the laser.
        /// </summary>
        /// <returns>The stepper motor step value.</returns>
        protected virtual int GetM12() { return localM12; }

        /// <summary>
        /// Queries the hardware limits for the laser m12 parameter
        /// </summary>
        /// <param name="minM12">Minimum stepper motor step value</param>
        /// <param name="maxM12">Maximum stepper motor step value</param>
        protected virtual void GetLimitsM12(out int minM12, out int maxM12) { minM12 = maxM12 = 0; }

        /// <summary>
        /// Waits for the M12 movement to complete
        /// </summary>
        public virtual void WaitM12Complete(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            // The base class cannot wait for M12, so callers either check support first or handle
            // NotSupportedException.
            throw new NotSupportedException(string.Format("{0} Laser does not support waiting for M12", m_fileLaserConfig.ToString()));
        }

        /// <summary>
        /// Track the pulse rate value
        /// </summary>
        protected double PulseRate { get; set; }

        /// <summary>
        /// Queries the laser to determine if there is an implementation to support the 'SetPulseRate' call.
        /// </summary>
        /// <param name="param">Parameter to query</param>
        /// <returns>Boolean indicating if the parameter is supported by the laser or not</returns>
        protected virtual bool SupportsPulseRate { get { return false; } }

        /// <summary>
        /// Sets the pulse rate of the laser
        /// </summary>
        /// <param name="kHz">Pulse rate value in kilohertz, typically number must be within defined limits in the lasercfg file</param>
        protected virtual void SetPulseRate(double kHz) { PulseRate = kHz; }

        /// <summary>
        /// Gets the pulse rate setting of the laser
        /// </summary>
        /// <returns>Pulse rate value in kilohertz</returns>
        protected virtual double GetPulseRate() { return PulseRate; }

        /// <summary>
        /// Gets the minimum and maximum values for the 'PulseRate' parameter
        /// </summary>
        /// <param name="minkHz">Minimum value of pulse rate in KHz</param>
        /// <param name="maxkHz">Maximum value of pulse rate in KHz</param>
        protected virtual void GetLimitsPulseRate(out double minkHz, out double maxkHz)
        {
            // Defaults
            minkHz = 0.1;
            // Defaults are 0.1 to 50000 kHz, narrowed by the laser config when it sets limits.
            maxkHz = 50000.0;

            // Config file can override
            CheckConfigPulseRateLimits(ref minkHz, ref maxkHz);
        }

        public void CheckConfigPulseRateLimits(ref double minkHz, ref double maxkHz)
        {
            // Config limits only narrow the range passed in: the larger minimum and the smaller
            // maximum win. Example: [0.1, 50000] with converted config limits [10, 100000] gives
            // [10, 50000]. Config values are converted from the Kilo prefix to Unit before
            // comparing.
            DataValue dvMin, dvMax;

            // Check config file to see if limits or optimal are defined
            if (m_fileLaserConfig.Laser.PulseRateLimitsSpecified)
            {
                // Limits are defined in the config file see if this new value makes the limits grow or shrink (never grow)
                dvMin = m_fileLaserConfig.Laser.PulseRateLimits.Minimum;
                if (dvMin != null)
                {
                    minkHz = Math.Max(minkHz, DataValue.Convert(dvMin.Value, Prefix.Kilo, Prefix.Unit));
                }
                dvMax = m_fileLaserConfig.Laser.PulseRateLimits.Maximum;
                if (dvMax != null)
                {
                    maxkHz = Math.Min(maxkHz, DataValue.Convert(dvMax.Value, Prefix.Kilo, Prefix.Unit));
                }
            }
        }

        /// <summary>
        /// Track the duty cycle value
        /// </summary>
        protected double DutyCycle { get; set; }

        /// <summary>
        /// Queries the laser to determine if there is an implementation to support the 'SetDutyCycle' call.
        /// </summary>
        /// <param name="param">Parameter to query</param>
        /// <returns>Boolean indicating if the parameter is supported by the laser or not</returns>
        protected virtual bool SupportsDutyCycle { get { return false; } }

        /// <summary>
        /// Sets the Duty Cycle metric on the laser
        /// </summary>
        /// <param name="percent">Duty cycle percentage, typically number must be within defined limits in the lasercfg file</param>
        protected virtual void SetDutyCycle(double percent) { DutyCycle = percent; }

        /// <summary>
        /// Gets the Duty Cycle metric from the laser
        /// </summary>
        /// <returns>Duty cycle percentage</returns>
        protected virtual double GetDutyCycle() { return DutyCycle; }

        /// <summary>
        /// Gets the minimum and maximum values for the 'DutyCycle' parameter
        /// </summary>
        /// <param name="minPercent">Minimum value of duty cycle percentage</param>
        /// <param name="maxPercent">Maximum value of duty cycle percentage</param>
        protected virtual void GetLimitsDutyCycle(out double minPercent, out double maxPercent)
        {
            // Defaults
            minPercent = 0.0;
            maxPercent = 100.0;

            // Config file can override
            CheckConfigDutyCycleLimits(ref minPercent, ref maxPercent);
        }

        public void CheckConfigDutyCycleLimits(ref double minPercent, ref double maxPercent)
        {
            // Same narrowing rule as the pulse-rate limits, but config values are used as
            // percentages without conversion.
            DataValue dvMin, dvMax;

            // Check config file to see if limits or optimal are defined
            if (m_fileLaserConfig.Laser.DutyCycleLimitsSpecified)
            {
                // Limits are defined in the config file see if this new value makes the limits grow or shrink (never grow)
                dvMin = m_fileLaserConfig.Laser.DutyCycleLimits.Minimum;
                if (dvMin != null)
                {
                    minPercent = Math.Max(minPercent, dvMin.Value);
                }
                dvMax = m_fileLaserConfig.Laser.DutyCycleLimits.Maximum;
                if (dvMax != null)
                {
                    maxPercent = Math.Min(maxPercent, dvMax.Value);
                }
            }
        }

        /// <summary>
        /// Track the power limits
        /// </summary>
        protected double Power { get; set; }

        /// <summary>
        /// Queries the laser to determine if there is an implementation to support the 'SetPower' call.
        /// </summary>
        /// <param name="param">Parameter to query</param>
        /// <returns>Boolean indicating if the parameter is supported by the laser or not</returns>
        protected virtual bool SupportsSetPower { get { return false; } }

        /// <summary>
        /// Sets the power value on the laser
        /// </summary>
        /// <param name="power">Power value</param>
        protected virtual void SetPower(double power) { Power = power; }

        /// <summary>
        /// Gets the power value if available from the laser
        /// </summary>
        ///  <returns>Power value</returns>
        protected virtual double GetPower() { return Power; }

        /// <summary>
        /// Queries the hardware limits for the laser 'SetPower' parameter
        /// </summary>
        /// <param name="min">Power minimum</param>
        /// <param name="max">Power maximum</param>
        protected virtual void GetLimitsPower(out double min, out double max) { min = 0.0; max = 1.0; }



        /// <summary>
        /// Track the current value
        /// </summary>
        protected int Current { get; set; }

        /// <summary>
        /// Queries the laser to determine if there is an implementation to support the 'SetCurrent' call.
        /// </summary>
        /// <param name="param">Parameter to query</param>
        /// <returns>Boolean indicating if the parameter is supported by the laser or not</returns>
        protected virtual bool SupportsSetCurrent { get { return false; } }

        /// <summary>
        /// Sets the current on the laser.
        /// </summary>
        /// <param name="current">Current value</param>
        protected virtual void SetCurrent(int current) { Current = current; }

        /// <summary>
        /// Retrieves the current setting from the laser.
        /// </summary>
        /// <returns>Current value.</returns>
        protected virtual int GetCurrent() { return Current; }

        /// <summary>
        /// Queries the hardware limits for the laser 'Current' parameter
        /// </summary>
        /// <param name="min">Current minimum</param>
        /// <param name="max">Current maximum</param>
        protected virtual void GetLimitsCurrent(out double min, out double max) { min = 0.0; max = 1.0; }


        /// <summary>
        /// Track the pulse width value
        /// </summary>
        protected double PulseWidth { get; set; }

        /// <summary>
        /// Queries the laser to determine if there is an implementation to support the 'SetPulseWidth' call.
        /// </summary>
        /// <param name="param">Parameter to query</param>
        /// <returns>Boolean indicating if the parameter is supported by the laser or not</returns>
        protected virtual bool SupportsPulseWidth { get { return false; } }

        /// <summary>
        /// Sets the Pulse Width metric on the laser
        /// </summary>
        /// <param name="widthNanoSec">Pulse width value in nanoseconds, typically number must be within defined limits in the lasercfg file</param>
        protected virtual void SetPulseWidth(double widthNanoSec) { PulseWidth = widthNanoSec; }

        /// <summary>
        /// Gets the Pulse Width metric from the laser
        /// </summary>
        /// <returns>Pulse width value in nanoseconds</returns>
        protected virtual double GetPulseWidth() { return PulseWidth; }

        /// <summary>
        /// Gets the minimum and maximum values for the 'PulseWidth' parameter
        /// </summary>
        /// <param name="minNanoSec">Minimum value of pulse width in nanoseconds</param>
        /// <param name="maxNanoSec">Maximum value of pulse width in nanoseconds</param>
        protected virtual void GetLimitsPulseWidth(out double minNanoSec, out double maxNanoSec)
        {
            // Defaults
            minNanoSec = 0.0;
            // Defaults are 0 to 1e12 ns.
            maxNanoSec = 1.0e12;

            // Config file can override
            CheckConfigPulseWidthLimits(ref minNanoSec, ref maxNanoSec);
        }

        public void CheckConfigPulseWidthLimits(ref double minNanoSec, ref double maxNanoSec)
        {
            // Same narrowing rule; config values are converted from the Nano prefix to Unit before
            // comparing.
            DataValue dvMin, dvMax;

            // Check config file to see if limits or optimal are defined
            if (m_fileLaserConfig.Laser.PulseWidthLimitsSpecified)
            {
                // Limits are defined in the config file see if this new value makes the limits grow or shrink (never grow)
                dvMin = m_fileLaserConfig.Laser.PulseWidthLimits.Minimum;
                if (dvMin != null)
                {
                    minNanoSec = Math.Max(minNanoSec, DataValue.Convert(dvMin.Value, Prefix.Nano, Prefix.Unit));
                }
                dvMax = m_fileLaserConfig.Laser.PulseWidthLimits.Maximum;
                if (dvMax != null)
                {
                    maxNanoSec = Math.Min(maxNanoSec, DataValue.Convert(dvMax.Value, Prefix.Nano, Prefix.Unit));
                }
            }
        }

        /// <summary>
        /// Queries the laser to determine if there is an implementation to support the 'IsPulsed' call
        /// </summary>
        /// <param name="param">Parameter to query</param>
        /// <returns>Boolean indicating if the laser is pulsed or continuous, set to true as default CW lasers will overrider and pulsed lasers won't change</returns>
        public virtual bool IsPulsed { get { return true; } }

        public virtual bool RequireConstantPulse { get { return false; } }

        /// <summary>
        /// Queries the laser to determine if there is an implementation to support the 'IsCW' call
        /// </summary>
        /// <param name="param">Parameter to query</param>
        /// <returns>Boolean indicating if the laser is pulsed or continuous, set to false as default CW lasers will overrider and pulsed lasers won't change</returns>
        public virtual bool IsCW { get { return false; } }

        /// <summary>
        /// Queries the laser to determine if there is an implementation to support the 'IsTunable' call
        /// </summary>
        /// <param name="param">Parameter to query</param>
        /// <returns>Boolean indicating if the laser is tunable or not, defaults to tunable as most new lasers will be tunable</returns>
        public virtual bool IsTunable { get { return true; } }

        /// <summary>
        /// Queries the laser to determine if there is an implementation to support the 'EmitMode' call
        /// </summary>
        /// <param name="param">Parameter to query</param>
        /// <returns>Boolean indicating if the laser supports emit modes or not, defaults to false as most older lasers do not support this feature</returns>
        public virtual bool SupportsEmitMode { get { return false; } }

        /// <summary>
        /// Sets the EmitMode if available in the laser
        /// </summary>
        /// <param name="emitMode">EmitMode</param>
        public virtual void SetEmitMode(EmitMode emitMode)
        {
            throw new NotImplementedException(string.Format("{0} Laser does not implement SetEmitMode method", m_fileLaserConfig.ToString()));
        }

        /// <summary>
        /// Gets the EmitMode if available in the laser
        /// </summary>
        public virtual EmitMode GetEmitMode()
        {
            throw new NotImplementedException(string.Format("{0} Laser does not implement GetEmitMode method", m_fileLaserConfig.ToString()));
        }

        /// <summary>
        /// Queries the supported emit modes in the laser
        /// </summary>
        public virtual IEnumerable<EmitMode> SupportedEmitModes
        {
            get
            {
                return Enumerable.Empty<EmitMode>();
            }
        }

        /// <summary>
        /// Keep track of supported bandwidths
        /// </summary>
        public virtual IEnumerable<Bandwidth> SupportedBandwidths
        {
            get
            {
                // Built once and cached, and rebuilt only if m_supportedBandwidths is set back to
                // null.
                if (m_supportedBandwidths == null)
                    PopulateSupportedBandwidths();

                return m_supportedBandwidths;
            }
        }
        protected List<Bandwidth> m_supportedBandwidths;

        /// <summary>
        /// Convenience method to determine if the current bandwidth is BroadBand
        /// </summary>
        public bool IsBroadband { get { return GetBandwidth() == Bandwidth.Broadband; } }

        /// <summary>
        /// Convenience method to determine if the current bandwidth is NarrowBand
        /// </summary>
        public bool IsNarrowband { get { return GetBandwidth() == Bandwidth.Narrowband; } }

        /// <summary>
        /// Initialize the supported bandwidth
        /// </summary>
        private void PopulateSupportedBandwidths()
        {
            // Narrowband is added first, so GetBandwidth in the base class picks it when both are
            // available.
            List<Bandwidth> availableBandwidths = new List<Bandwidth>();

            //laser must have a least one stage data defined
            //for particular bandwidth, otherwise the bandwidth
            //will be considered as unavailable
            if (NarrowbandLaserStages.Any())
                availableBandwidths.Add(Bandwidth.Narrowband);

            if (BroadbandLaserStages.Any())
                availableBandwidths.Add(Bandwidth.Broadband);

            m_supportedBandwidths = availableBandwidths;
        }

        /// <summary>
        /// Sets the current laser bandwidth
        /// </summary>
        public virtual void SetBandwidth(Bandwidth bandwidth)
        {

            // The base class only logs; it never changes the bandwidth.
            if (SupportedBandwidths.Contains(bandwidth))
                LogLine(string.Format("Bandwidth {0} set", bandwidth));
            else
                LogLine(string.Format("Bandwidth {0} is not supported by the laser.\n", bandwidth));
        }

        /// <summary>
        /// Gets current laser bandwidth
        /// if laser does not support multiple bandwidths
        /// then it can be assumed that the first/only bandwidth
        /// in list is the current bandwidth
        /// </summary>
        public virtual Bandwidth GetBandwidth()
        {
            // The first supported bandwidth, or Narrowband when there is none. ActiveLaserStages,
            // and everything built on it, follow this value.
            if (this.SupportedBandwidths != null && this.SupportedBandwidths.Count() > 0)
                return this.SupportedBandwidths.First();

            return Bandwidth.Narrowband;
        }

        /// <summary>
        /// Gets the current WN value.  Same as the value sent in when calling SetWavelength.
        /// </summary>
        public virtual double GetWavelength()
        {
            return CurrentWavelength;
        }

        /// <summary>
        /// Sets the wavelength of the laser.
        /// The call to set wavelength does not block the main thread and can return before the laser has
        /// reached its final wavelength.
        /// </summary>
        /// <param name="invCm">Wavelength in cm-1</param>
        public virtual void ASyncSetWavelength(double invCm)
        {
            //
            // This call should do the exact same thing as using existing values for DG, M12
            // so just dispatchign it to the ASyncSetWavelength method with the existing DG mode value
            //
            ASyncSetWavelength(invCm, GetDGMode());
        }

        /// <summary>
        /// Sets both the wavelength and the dg mode of the laser, without waiting for the laser (thread) to complete.
        /// </summary>
        /// <param name="invCm">A value in cm-1 units for the new wavelength</summary>
        /// <param name="dgMode">A value within enumeration IRLaserCtrl.DG_MODE indicating the requested DG mode</param>
        public virtual void ASyncSetWavelength(double invCm, DGMode dgMode)
        {
            //
            // This call should do the exact same thing as using existing values for M12 and just dispatching 
            // it to the ASyncSetWavelength method with the existing M12 value
            //
            double hInvCm = GetHardwareWavenumber(invCm);
            // M12 is looked up at the hardware wavenumber of the active stage, using the current
            // Focus location.
            int m12 = GetM12Value(hInvCm);
            ASyncSetWavelength(invCm, dgMode, m12);
        }

        /// <summary>
        /// Sets the wavelength, dg mode and the M12 value in one call, without waiting for the laser (thread) to complete.
        /// </summary>
        /// <param name="invCm">A value in cm-1 units for the new wavelength</summary>
        /// <param name="dgMode">A value within enumeration IRLaserCtrl.DG_MODE indicating the requested DG mode</param>
        /// <param name="m12">A value in units of hardware steps for the requested m12 value</param>
        public abstract void ASyncSetWavelength(double invCm, DGMode dgMode, int m12);

        /// <summary>
        /// Waits for the laser thread to complete.
        /// </summary>
        /// <param name="invCm">Wavelength in cm-1, using integer so we can accurately compare numbers.</param>
        /// <exception cref="System.Exception">Thrown when fail to set wavelength</exception>
        public virtual void ASyncSetWaveLengthComplete(double invCm)
        {
            //
            // The calling of ASyncSetWaveLengthComplete method for every single parameter change is unnecessary.
            // we should call it once all the settings are done (for example refresh laser, update laser files).
            // Therefor we won't throw exception here
            //
            ASyncSetWaveLengthComplete();
        }

        /// <summary>
        /// Waits for the laser thread to complete.
        /// </summary>
        /// <exception cref="System.Exception">Thrown when fail to set wavelength</exception>
        public abstract void ASyncSetWaveLengthComplete();
        public virtual void LoadLaserConfigFile(string filename)
        {
            // Replaces the whole config. Inactivity settings are re-read only by SelectLaser.
            m_fileLaserConfig = ConfigFileLaser.Deserialize(filename);
        }

        public virtual string[] GetLaserConfigList()
        {
            // Returns null, not an empty array, when no lasers are configured.
            if (this.m_fileLaserConfig.Lasers.Length > 0)
            {
                String[] list = new String[this.m_fileLaserConfig.Lasers.Length];
                for (int n = 0; n < this.m_fileLaserConfig.Lasers.Length; ++n)
                {
                    list[n] = this.m_fileLaserConfig.Lasers[n].Name;
                }
                return list;
            }
            return null;
        }

        public virtual void SelectLaser(String name)
        {
            this.m_fileLaserConfig.Select(name);
            // Reloads the inactivity settings from the newly selected laser.
            m_inactivityObserver.Initialize(this.m_fileLaserConfig.Laser);
        }

        public virtual void SelectLaser(LaserConfig config)
        {
            this.m_fileLaserConfig.Select(config);
            m_inactivityObserver.Initialize(this.m_fileLaserConfig.Laser);
        }

        public virtual void SelectLaser(ConfigFileLaser.LaserType type)
        {
            this.m_fileLaserConfig.Select(type);
            m_inactivityObserver.Initialize(this.m_fileLaserConfig.Laser);
        }

        public virtual LaserConfig[] Lasers { get { return this.m_fileLaserConfig.Lasers; } }

        protected virtual LaserStage[] BroadbandLaserStages
        {
            get
            {
                // Stages are filtered from the selected laser on every call.
                return m_fileLaserConfig.Laser.Stage.Where(x => x.Bandwidth == Bandwidth.Broadband).ToArray();
            }
        }
        protected virtual LaserStage[] NarrowbandLaserStages
        {
            get
            {
                return m_fileLaserConfig.Laser.Stage.Where(x => x.Bandwidth == Bandwidth.Narrowband).ToArray();
            }
        }

        public virtual LaserStage[] ActiveLaserStages
        {
            get
            {
                // Stage set for the current bandwidth; most wavenumber lookups in this class go
                // through it.
                if (GetBandwidth() == Bandwidth.Broadband)
                    return BroadbandLaserStages;
                return NarrowbandLaserStages;
            }
        }

        public virtual Range GetStageBounds(double wavenumber)
        {
            try
            {
                foreach (LaserStage os in this.ActiveLaserStages)
                {
                    // Inclusive bounds compared against the stage's stored Min and Max, without
                    // hardware conversion. Throws when no active stage contains the wavenumber.
                    if (os.Min <= wavenumber && os.Max >= wavenumber)
                        return new Range(os.Min, os.Max);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Error retrieving laser module information for '{0}' cm-1", wavenumber), ex);
            }
            throw new Exception(string.Format("The wavenumber '{0} cm-1' is outside the laser range.", wavenumber));
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the minimum wavenumber of the active laser stages
        /// </summary>
        public virtual double MinWavenumber
        {
            // The smallest stage minimum, converted to an actual wavenumber.
            get { return GetMinWavenumberFromLaserStages(ActiveLaserStages); }
        }

        /// <summary>
        /// Gets the maximum wavenumber of the active laser stages
        /// </summary>
        public virtual double MaxWavenumber
        {
            get { return GetMaxWavenumberFromLaserStages(ActiveLaserStages); }
        }

        /// <summary>
        /// Gets the minimum wavenumber of specified Bandwidth
        /// </summary>
        /// <param name="bandwidth">Bandwidth</param>
        public virtual double GetMinWavenumber(Bandwidth bandwidth)
        {
            if (bandwidth == Bandwidth.Broadband)
                return GetMinWavenumberFromLaserStages(BroadbandLaserStages);

            return GetMinWavenumberFromLaserStages(NarrowbandLaserStages);
        }

        /// <summary>
        /// Gets the maximum wavenumber of specified Bandwidth
        /// </summary>
        /// <param name="bandwidth">Bandwidth</param>
        public virtual double GetMaxWavenumber(Bandwidth bandwidth)
        {
            if (bandwidth == Bandwidth.Broadband)
                return GetMaxWavenumberFromLaserStages(BroadbandLaserStages);

            return GetMaxWavenumberFromLaserStages(NarrowbandLaserStages);
        }

        /// <summary>
        /// Converts a relative hardware stage value (between 0.0 - 100000.0) into a wavenumber
        /// </summary>
        public virtual double GetHardwareWavenumber(double invCm)
        {
            try
            {
                foreach (LaserStage os in this.ActiveLaserStages)
                {
                    // The first active stage whose hardware conversion lies inside it wins. If
                    // none does, or anything throws, invCm is returned unchanged.
                    double stageInvCm = os.ConvertWavenumToHardware(invCm);
                    if (os.Contains(stageInvCm))
                        return stageInvCm;
                }
            }
            catch { }
            return invCm;
        }


        /// <summary>
        /// Ask the laser is the given wavenumber is withing it's current operating limits.
        /// </summary>
        public virtual bool IsValidWavenumber(double invCm)
        {
            try
            {
                // Any exception, such as no laser selected, counts as an invalid wavenumber.
                foreach (LaserStage os in this.ActiveLaserStages)
                {
                    var hardwareInvCm = os.ConvertWavenumToHardware(invCm);
                    if (os.Contains(hardwareInvCm))
                        return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Queries the distance from on "step" to the next highest for the aggregate of the broad-band stages.
        /// </summary>
        public virtual double MinBroadbandStageWidth
        {
            get
            {
                try
                {
                    // Line widths converted to actual units. Returns 0.0 when there are no
                    // broadband stages or the lookup fails.
                    var OpticalWidths = from stage in this.BroadbandLaserStages select stage.ConvertWavenumberToActual(stage.LineWidth);
                    if (OpticalWidths.Count() > 0)
                        return OpticalWidths.Min();
                }
                catch { }
                return 0.0;
            }
        }

        /// <summary>
        /// Queries the distance from on "step" to the next highest for the aggregate of the laser stages.
        /// </summary>
        public virtual double MinStageWidth
        {
            get
            {
                try
                {
                    // Same over every stage of the selected laser, regardless of bandwidth.
                    var OpticalWidths = from stage in this.m_fileLaserConfig.Laser.Stage select stage.ConvertWavenumberToActual(stage.LineWidth);
                    if (OpticalWidths.Count() > 0)
                        return OpticalWidths.Min();
                }
                catch { }
                return 0.0;
            }
        }

        /// <summary>
        /// Return an alteration scale (>1.0 makes the light brighter, <1.0 makes the light dimmer) for the given stage. This allows
        /// the user to "normalize" the power levels for all stage values. If we are dimmer at one stage we can bump it up relative to
        /// all the other stages.
        /// </summary>
        public virtual double GetStagePowerScaleFactor(double invCm)
        {
            try
            {
                // Inclusive bounds. A wavenumber outside every active stage gets the neutral scale
                // 1.0. The polarization getters below use the same lookup, with neutral values
                // 0.0, 1.0 and 1.0.
                foreach (LaserStage os in this.ActiveLaserStages)
                {
                    double hwValue = os.ConvertWavenumToHardware(invCm);
                    if (os.Min <= hwValue && os.Max >= hwValue)
                        return os.Scale;
                }
            }
            catch { }
            return 1.0;
        }

        /// <summary>
        /// Return a bias (in normalized units 0.0-1.0) for the transmission linear polarizer per wavenumber.
        /// </summary>
        public virtual double GetStagePolarizationOffset(double invCm)
        {
            try
            {
                foreach (LaserStage os in this.ActiveLaserStages)
                {
                    double hwValue = os.ConvertWavenumToHardware(invCm);
                    if (os.Min <= hwValue && os.Max >= hwValue)
                        return os.PolarizationOffset;
                }
            }
            catch { }
            return 0.0;
        }

        /// <summary>
        /// Return a multiplier (default 1.0 meaning unmodified) for the transmission linear polarizer per wavenumber.
        /// </summary>
        public virtual double GetStagePolarizationMultiplier(double invCm)
        {
            try
            {
                foreach (LaserStage os in this.ActiveLaserStages)
                {
                    double hwValue = os.ConvertWavenumToHardware(invCm);
                    if (os.Min <= hwValue && os.Max >= hwValue)
                        return os.PolarizationMultiplier;
                }
            }
            catch { }
            return 1.0;
        }

        /// <summary>
        /// Return a scalar (default 1.0 meaning unmodified) for the transmission linear polarizer per wavenumber.
        /// </summary>
        public virtual double GetStagePolarizationScalar(double invCm)
        {
            try
            {
                foreach (LaserStage os in this.ActiveLaserStages)
                {
                    double hwValue = os.ConvertWavenumToHardware(invCm);
                    if (os.Min <= hwValue && os.Max >= hwValue)
                        return os.PolarizationScalar;
                }
            }
            catch { }
            return 1.0;
        }

        /// <summary>
        /// Override this virtual method to implement the action of idling the laser if possible.
        /// </summary>
        protected virtual bool IdleLaser()
        {
            // The result becomes IsIdle, so returning false means the laser is never marked idle.
            return false;
        }

        /// <summary>
        /// Override this virtual method to implement the action of preparing the laser for laser-emission.
        /// </summary>
        protected virtual bool ActivateLaser()
        {
            // Returning true clears IsIdle when emission starts.
            return true;
        }

        protected virtual double GetMinWavenumberFromLaserStages(LaserStage[] laserStages)
        {
            // With no stages, Linq Min throws InvalidOperationException and 0.0 is returned, while
            // the Max variant returns +infinity. An empty configuration therefore reports the
            // range [0, +infinity].
            if (null != laserStages)
            {
                try
                {
                    // Get the minimum of the calibrated wavenumbers (which is the lowest number)
                    return laserStages.Select(s => { return s.ConvertWavenumberToActual(s.Min); }).Min();
                }
                catch { }
            }
            return 0.0;
        }

        protected virtual double GetMaxWavenumberFromLaserStages(LaserStage[] laserStages)
        {
            if (null != laserStages)
            {
                try
                {
                    //Get the maximum of the calibrated wavenumbers (which is the highest inverse-wave number)
                    return laserStages.Select(s => { return s.ConvertWavenumberToActual(s.Max); }).Max();
                }
                catch { }
            }
            return double.PositiveInfinity;
        }
        #endregion

        #region Laser Events

        public event EventHandler<IRLaserOperationEventArgs> LaserConnecting;
        /// <summary>
        /// Events are raised synchronously on the calling thread, so an exception from a handler
        /// propagates out of Connect, Startup and the other lifecycle calls.
        /// </summary>
        protected void FireLaserConnecting()
        {
            if (LaserConnecting != null)
                LaserConnecting(this, new IRLaserOperationEventArgs());
        }

        public event EventHandler<IRLaserOperationEventArgs> LaserConnected;
        protected void FireLaserConnected(Exception encounteredException)
        {
            if (LaserConnected != null)
                LaserConnected(this, new IRLaserOperationEventArgs(encounteredException));
        }

        public event EventHandler<IRLaserOperationEventArgs> LaserInitializing;
        protected void FireLaserInitializing()
        {
            if (LaserInitializing != null)
                LaserInitializing(this, new IRLaserOperationEventArgs());
        }

        public event EventHandler<IRLaserOperationEventArgs> LaserInitialized;
        protected void FireLaserInitialized(Exception encounteredException = null)
        {
            if (LaserInitialized != null)
                LaserInitialized(this, new IRLaserOperationEventArgs(encounteredException));
        }

        public event EventHandler<IRLaserOperationEventArgs> LaserShuttingDown;
        protected void FireLaserShuttingDown()
        {
            if (LaserShuttingDown != null)
                LaserShuttingDown(this, new IRLaserOperationEventArgs());
        }

        public event EventHandler<IRLaserOperationEventArgs> LaserShutDown;
        protected void FireLaserShutDown(Exception encounteredException = null)
        {
            if (LaserShutDown != null)
                LaserShutDown(this, new IRLaserOperationEventArgs(encounteredException));
        }

        public event EventHandler<IRLaserOperationEventArgs> LaserStarting;
        protected void FireLaserStarting()
        {
            if (LaserStarting != null)
                LaserStarting(this, new IRLaserOperationEventArgs());
        }

        public event EventHandler<IRLaserOperationEventArgs> LaserStarted;
        protected void FireLaserStarted(Exception encounteredException = null)
        {
            if (LaserStarted != null)
                LaserStarted(this, new IRLaserOperationEventArgs(encounteredException));
        }

        public event EventHandler<IRLaserOperationEventArgs> LaserStopping;
        protected void FireLaserStopping()
        {
            if (LaserStopping != null)
                LaserStopping(this, new IRLaserOperationEventArgs());
        }

        public event EventHandler<IRLaserOperationEventArgs> LaserStopped;
        protected void FireLaserStopped(Exception encounteredException = null)
        {
            if (LaserStopped != null)
                LaserStopped(this, new IRLaserOperationEventArgs(encounteredException));
        }

        public event WavelengthUpdatedHandler WavelengthUpdated;
        protected void FireWavelengthUpdatedEvent(double invCm)
        {
            // CurrentWavelength is set before handlers run, so GetWavelength inside a handler
            // returns the new value.
            CurrentWavelength = invCm;
            if (WavelengthUpdated != null)
                WavelengthUpdated(invCm);
        }

        public event EventHandler BandwidthChanged;
        protected void FireBandwidthChangedEvent()
        {
            if (BandwidthChanged != null)
                BandwidthChanged(this, new EventArgs());
        }

        public event EventHandler<IRLaserBeamSafetyEventArgs> BeamSafetyEvent;
        protected void FireBeamSafetyEvent(IRLaserBeamSafetyEventArgs args)
        {
            if (BeamSafetyEvent != null)
                BeamSafetyEvent(this, args);
        }

        public event EventHandler<IRLaserErrorEventArgs> ErrorDetected;
        protected void FireErrorDetectedEvent(string msg, bool isLaserStopped = false)
        {
            if (ErrorDetected != null)
                ErrorDetected(this, new IRLaserErrorEventArgs(msg, isLaserStopped));
        }
        #endregion

        #region Laser Inactivity

        private LaserInactivityObserver m_inactivityObserver = new LaserInactivityObserver();

        /// <summary>
        /// One-shot timer (AutoReset false) that fires once per start. System.Timers.Timer raises
        /// Elapsed on a thread-pool thread, so IdleLaser runs off the caller's thread.
        /// </summary>
        private class LaserInactivityObserver
        {
            public LaserInactivityObserver()
            {
                m_timerLaserInactive.AutoReset = false;
                // Subscribed first, so HasDurationElapsed is set before any outside subscriber
                // runs.
                m_timerLaserInactive.Elapsed += Timer_Elapsed;
            }

            private System.Timers.Timer m_timerLaserInactive = new System.Timers.Timer();
            public bool IsEnabled { get; set; }
            public bool IsRunning { get { return m_timerLaserInactive.Enabled; } }
            public TimeSpan InactivityDuration
            {
                get { return TimeSpan.FromMilliseconds(m_timerLaserInactive.Interval); }
                // Timer.Interval must be positive; a zero or negative duration makes this setter
                // throw.
                set { m_timerLaserInactive.Interval = value.TotalMilliseconds; }
            }
            /// <summary>
            /// Set by the timer; nothing in this class clears it.
            /// </summary>
            public bool HasDurationElapsed { get; private set; }

            public void Initialize(LaserConfig laserConfig)
            {
                // Without an InactiveLaser section the previous settings stay, and a new observer
                // starts disabled.
                if (laserConfig != null && laserConfig.InactiveLaser != null)
                {
                    this.IsEnabled = laserConfig.InactiveLaser.IsEnabled;
                    this.InactivityDuration = laserConfig.InactiveLaser.InactiveDurationLimit;
                }
            }

            public void StartInactiveTimer()
            {
                if (IsEnabled)
                {
                    m_timerLaserInactive.Start();
                }
            }

            public void StopInactiveTimer()
            {
                // Stops whether or not the observer is enabled.
                m_timerLaserInactive.Stop();
            }

            public event System.Timers.ElapsedEventHandler InactiveDurationReached
            {
                // Handlers attach straight to the timer's Elapsed event, so they run on the timer
                // thread.
                add { m_timerLaserInactive.Elapsed += value; }
                remove { m_timerLaserInactive.Elapsed -= value; }
            }

            private void Timer_Elapsed(Object sender, System.Timers.ElapsedEventArgs e)
            {
                HasDurationElapsed = true;
            }
        }

        #region Event Handlers

        protected virtual void SubscribeToEvents()
        {
            // Subscribe to the event for detecting when a new IR laser has been initialized.
            // The inactivity timer will start at this point.
            LaserInitialized += OnLaserInitialized;
            LaserStarting += OnLaserStarting;
            LaserStarted += OnLaserStarted;
            LaserStopped += OnLaserStopped;

            if (m_inactivityObserver != null)
            {
                m_inactivityObserver.InactiveDurationReached += InactivityObserver_InactiveDurationReached;
            }
        }

        protected virtual void UnsubscribeFromEvents()
        {
            LaserInitialized -= OnLaserInitialized;
            LaserStarting -= OnLaserStarting;
            LaserStarted -= OnLaserStarted;
            LaserStopped -= OnLaserStopped;

            if (m_inactivityObserver != null)
            {
                m_inactivityObserver.InactiveDurationReached -= InactivityObserver_InactiveDurationReached;
            }
        }

        private void OnLaserInitialized(object sender, IRLaserOperationEventArgs e)
        {
            // Runs even when startup failed, because the event argument is not checked.
            if (null != m_inactivityObserver && m_inactivityObserver.IsEnabled)
            {
                m_inactivityObserver.StartInactiveTimer();
            }
        }

        private void OnLaserStarting(System.Object sender, IRLaserOperationEventArgs e)
        {
            try
            {
                // IsIdle stays true when ActivateLaser returns false.
                if (IsIdle && ActivateLaser())
                {
                    IsIdle = false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to activate {0} laser from idle state.", ex);
            }
        }

        private void OnLaserStarted(System.Object sender, IRLaserOperationEventArgs e)
        {
            if (null != m_inactivityObserver && m_inactivityObserver.IsEnabled)
            {
                m_inactivityObserver.StopInactiveTimer();
            }
        }

        private void OnLaserStopped(System.Object sender, IRLaserOperationEventArgs e)
        {
            if (null != m_inactivityObserver && m_inactivityObserver.IsEnabled)
            {
                m_inactivityObserver.StartInactiveTimer();
            }
        }

        private void InactivityObserver_InactiveDurationReached(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The laser counts as idle only when IdleLaser reports success.
                IsIdle = IdleLaser();
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to idle laser after configure period of inactivity.", ex);
            }
        }

        public bool IsIdle { get; private set; }
        #endregion

        #endregion

    }
}
