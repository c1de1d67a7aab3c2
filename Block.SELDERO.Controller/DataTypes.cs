using System.Text;
using System.Collections.Generic;
using System;
using Block.Common;

namespace Block.SELDERO.Controller
{
    /// <summary>
    /// Maps to Settings Manager support class -> SELDEROUserSettings
    /// When a field is null, it implies that it is not supported/does not exist
    /// </summary>
    public class UserSettingsType {
        /// <summary>
        /// Both dictionaries are keyed per tuner. ToString writes each key as its integer value.
        /// </summary>
        public Dictionary<TunerNumberType, double> LaserTemperature;
        public Dictionary<TunerNumberType, LaserPumpingVoltageType> LaserPumpingVoltage;

        /// <summary>
        /// Support Class SELDEROUserSettingsLaserPumpingVoltageType
        /// </summary>
        public class LaserPumpingVoltageType : IEquatable<LaserPumpingVoltageType>
        {
            public enum Type
            {
                Variable,
                Fixed
            }

            public double? FixedVoltage;      // defined by the SupportClass <LaserPumpingVoltage Type="Fixed"> element
            /// <summary>
            /// Declared without override, so it hides object.GetType only when called through this
            /// type. Through an object reference, the runtime System.Type comes back instead. The
            /// kind is decided only by whether FixedVoltage has a value.
            /// </summary>
            public Type GetType()
            {
                if (FixedVoltage.HasValue)
                {
                    return Type.Fixed;
                }
                else {
                    return Type.Variable;
                }
            }

            /// <summary>
            /// pt is not stored and FixedVoltage stays null, so an instance built here is always
            /// Variable.
            /// </summary>
            public LaserPumpingVoltageType(Type pt)
            {

            }

            /// <summary>
            /// FixedVoltage is always set here, so the result is Fixed whatever pt says.
            /// </summary>
            public LaserPumpingVoltageType(Type pt, double fixedVoltage) {
                FixedVoltage = fixedVoltage;
            }

            public override int GetHashCode() {
                return base.GetHashCode();
            }

            /// <summary>
            /// Any non-LaserPumpingVoltageType argument becomes null and compares unequal.
            /// </summary>
            public override bool Equals(System.Object obj)
            {
                LaserPumpingVoltageType objPVT = obj as LaserPumpingVoltageType;
                return this.Equals(objPVT);
            }

            public bool Equals(LaserPumpingVoltageType testEntry)
            {
                if (testEntry != null && this.GetType() == testEntry.GetType())
                {
                    // The kinds already match at this point. Mapping null to -1 makes two Variable
                    // entries equal, and a Fixed pair compares its voltages exactly.
                    return ((FixedVoltage ?? -1) == (testEntry.FixedVoltage ?? -1));
                }
                else
                {
                    return false;
                }
            }
        }

        // This is the Duration of the TUNER_DRIVE pulse
        public duration PulseDuration;

        // The period between two tuner drive pulses. Pulse width + Guard time.
        public duration PulsePeriod;

        public LaserControlModeType? LaserControlMode;

        /// <summary>
        /// If false or null, stop firing after the completion of any non-interleaved scan. If true, continue firing until tuner drive pulse
        /// duration time after the completion of an interleaved scan
        /// </summary>
        public bool? ContinueFiringAfterInterleavedScans;

        /// <summary>
        /// If ContinueFiringAfterInterleavedScans is true, automatically adjust the value of
        /// the interleaved scan lag so that the backwards scan always precedes the forward scan in time.
        /// If false or null, leave the value of the interleaved scan lag as specifically set by the user.
        /// </summary>
        public bool? AutomaticallyAdjustInterleavedScanLag;

        /// <summary>
        /// Delay this overall amount, from the start of the optical sweep, that the hardware will transmit
        /// the TRIG_OUT signal that instructs the OCT Imaging Engine that a new optical sweep has started.
        /// </summary>
        public duration TRIG_OUTDelayTime;

        /// <summary>
        /// Support Class SELDEROUserSettingsIdleAutoPowerStateChanges
        /// </summary>
        public class IdleAutoPowerStateChangesType {
            public duration Off;
            public duration Hibernate;
            public duration Sleep;
            public duration LaserNotReady;

            /// <summary>
            /// Two nulls are equal and one null is unequal. Otherwise the duration strings are
            /// compared.
            /// </summary>
            private static bool CompareWithNullCheck(duration source, duration target) {
                bool result = true;
                if (source != null) {
                    result = source.Equals(target);
                } else {
                    result = (target == null);
                }
                return result;
            }

            /// <summary>
            /// Fields are compared in declaration order and the method stops at the first mismatch.
            /// A null argument gives false.
            /// </summary>
            public bool Equals(IdleAutoPowerStateChangesType testStateChanges)
            {
                bool result = true;
                if (testStateChanges == null)
                {
                    result = false;
                }
                else {
                    result = CompareWithNullCheck(Off, testStateChanges.Off);

                    if (result) {
                        result = CompareWithNullCheck(Hibernate, testStateChanges.Hibernate);
                    }
                    
                    if (result) {
                        result = CompareWithNullCheck(Sleep, testStateChanges.Sleep);
                    }

                    if (result) {
                        result = CompareWithNullCheck(LaserNotReady, testStateChanges.LaserNotReady);
                    }
                }
                return result;
            }
        }

        // If present, enables/disables the automatic shut down and restart of the quantum cascade
        // laser if the system is idle. Saves wear and tear on the laser and preserves miniscule margin
        // of battery life if the system is waiting for a USB hub to be connected.
        public IdleAutoPowerStateChangesType IdleAutoPowerStateChanges;

        public bool? MonitorDACEnable;
        public uint? GainDAC;

        /// <summary>
        /// The amount of time, between the delivery of the TRIGGER_1K signal at the beginning of a
        /// frame and the delivery of the SAMPLE_CLOCK signal at the beginning of a slow axis scan line,
        /// that the Analog Control Board should wait before starting the A/D and D/A converters that read
        /// the dispersed optical spectrum and output the Swept Source tuner driver signals respectively.
        /// </summary>
        public duration SampleDelay;

        /// <summary>
        /// The amount of time the Analog Control Board should sample the dispersed optical spectrum in
        /// order to digitize the reflectivity values that compose an A-scan.
        /// </summary>
        public duration SampleWidth;

        /// <summary>
        /// The temperature, in Degrees Celsius, the laser turning mechanism base plate should be maintained at. Equals null if the Analog Control
        /// Board is a version that does not control this temperature. 
        /// </summary>
        public double? DetectorTemperatureSetPoint;

        /// <summary>
        /// Action taken when storage device has less space than the ReservedStoragespace value
        /// </summary>
        public enum OnDiskspaceLowType
        {
            Stop,
            DeleteOldScanData
        };

        /// <summary>
        /// Action taken when storage device has less space than the ReservedStoragespace value
        /// </summary>
        public OnDiskspaceLowType? OnDiskspaceLow;

        /// <summary>
        /// If OnDiskspaceLow is set to to DeleteOldScanData, then this configures the age check applied to
        /// the most recently modified date of the scan file
        /// </summary>
        public duration DeleteScansOlderThan;

        /// <summary>
        /// testSettings must not be null; its fields are read before any null check. Each field is
        /// compared only while every earlier one matched.
        /// </summary>
        public bool Equals(UserSettingsType testSettings)
        {

            bool retval = true;

            if (retval)
            {
                retval = DictionaryComparer.Equals<TunerNumberType, double>(this.LaserTemperature, testSettings.LaserTemperature);
            }

            if (retval)
            {
                retval = DictionaryComparer.Equals<TunerNumberType, LaserPumpingVoltageType>(this.LaserPumpingVoltage, testSettings.LaserPumpingVoltage);
            }

            if (retval)
            {
                // This null-aware pattern repeats for every duration field: both null is equal,
                // only one null is unequal, and otherwise the exact duration text is compared.
                retval = this.PulseDuration == null ? testSettings.PulseDuration == null : testSettings.PulseDuration != null && this.PulseDuration.Equals(testSettings.PulseDuration);
            }

            if (retval)
            {
                retval = this.PulsePeriod == null ? testSettings.PulsePeriod == null : testSettings.PulsePeriod != null && this.PulsePeriod.Equals(testSettings.PulsePeriod);
            }

            if (retval)
            {
                // Nullable == treats two nulls as equal and null against a value as unequal.
                retval = this.LaserControlMode == testSettings.LaserControlMode;
            }

            if (retval)
            {
                retval = this.ContinueFiringAfterInterleavedScans == testSettings.ContinueFiringAfterInterleavedScans;
            }

            if (retval)
            {
                retval = this.AutomaticallyAdjustInterleavedScanLag == testSettings.AutomaticallyAdjustInterleavedScanLag;
            }

            if (retval)
            {
                retval = this.TRIG_OUTDelayTime == null ? testSettings.TRIG_OUTDelayTime == null : testSettings.TRIG_OUTDelayTime != null && this.TRIG_OUTDelayTime.Equals(testSettings.TRIG_OUTDelayTime);
            }

            if (retval)
            {
                // IdleAutoPowerStateChangesType.Equals returns false for a null argument itself,
                // so no extra check is needed on that side.
                retval = this.IdleAutoPowerStateChanges == null ? testSettings.IdleAutoPowerStateChanges == null : this.IdleAutoPowerStateChanges.Equals(testSettings.IdleAutoPowerStateChanges);
            }

            if (retval)
            {
                retval = this.MonitorDACEnable == testSettings.MonitorDACEnable;
            }

            if (retval)
            {
                retval = this.GainDAC == testSettings.GainDAC;
            }

            if (retval)
            {
                retval = this.SampleDelay == null ? testSettings.SampleDelay == null : testSettings.SampleDelay != null && this.SampleDelay.Equals(testSettings.SampleDelay);
            }

            if (retval)
            {
                retval = this.SampleWidth == null ? testSettings.SampleWidth == null : testSettings.SampleWidth != null && this.SampleWidth.Equals(testSettings.SampleWidth);
            }

            if (retval)
            {
                // This is an exact double comparison, so NaN never equals itself and set points
                // that differ only by rounding are unequal.
                retval = this.DetectorTemperatureSetPoint == testSettings.DetectorTemperatureSetPoint;
            }

            if (retval)
            {
                retval = this.OnDiskspaceLow == testSettings.OnDiskspaceLow;
            }
            if (retval)
            {
                retval = this.DeleteScansOlderThan == null ? testSettings.DeleteScansOlderThan == null : testSettings.DeleteScansOlderThan != null && this.DeleteScansOlderThan.Equals(testSettings.DeleteScansOlderThan);
            }
            return retval;
        }

        /// <summary>
        /// Builds an XML-like fragment of only the non-null fields, with no enclosing element.
        /// Numbers use the current culture's formatting, bools come out as "True"/"False", and
        /// enums as their member names.
        /// </summary>
        public override string ToString()
        {
            StringBuilder tmp = new StringBuilder();
            if (this.LaserTemperature != null)
            {
                tmp.AppendLine("  <LaserTemperatures>");
                foreach (KeyValuePair<TunerNumberType, double> temp in this.LaserTemperature)
                {
                    tmp.AppendLine("    <LaserTemperature Tuner=\"" + (int)temp.Key + "\">" + temp.Value + "</LaserTemperature>");
                }
                tmp.AppendLine("  </LaserTemperatures>");
            }

            if (this.LaserPumpingVoltage != null)
            {
                tmp.AppendLine("  <LaserPumpingVoltage>");
                foreach (KeyValuePair<TunerNumberType, LaserPumpingVoltageType> temp in this.LaserPumpingVoltage)
                {
                    // Fixed or Variable follows the custom GetType, meaning whether FixedVoltage
                    // is set.
                    if (temp.Value.GetType() == LaserPumpingVoltageType.Type.Fixed)
                    {
                        tmp.AppendLine("    <Fixed Tuner=\"" + (int)temp.Key + "\">" + temp.Value.FixedVoltage + "</Fixed>");
                    }
                    else
                    {
                        tmp.AppendLine("    <Variable Tuner=\"" + (int)temp.Key + "\"/>");
                    }
                }
                tmp.AppendLine("  </LaserPumpingVoltage>");
            }

            if (this.PulseDuration != null)
            {
                tmp.AppendLine("  <PulseDuration>" + this.PulseDuration + "</PulseDuration>");
            }

            if (this.PulsePeriod != null)
            {
                tmp.AppendLine("  <PulsePeriod>" + this.PulsePeriod + "</PulsePeriod>");
            }

            if (this.LaserControlMode != null)
            {
                tmp.AppendLine("  <LaserControlMode>" + this.LaserControlMode + "</LaserControlMode>");
            }

            if (this.ContinueFiringAfterInterleavedScans != null)
            {
                tmp.AppendLine("  <ContinueFiringAfterInterleavedScans>" + this.ContinueFiringAfterInterleavedScans + "</ContinueFiringAfterInterleavedScans>");
            }

            if (this.AutomaticallyAdjustInterleavedScanLag != null)
            {
                tmp.AppendLine("  <AutomaticallyAdjustInterleavedScanLag>" + this.AutomaticallyAdjustInterleavedScanLag + "</AutomaticallyAdjustInterleavedScanLag>");
            }

            if (this.TRIG_OUTDelayTime != null)
            {
                tmp.AppendLine("  <TRIG_OUTDelayTime>" + this.TRIG_OUTDelayTime + "</TRIG_OUTDelayTime>");
            }

            if (this.IdleAutoPowerStateChanges != null)
            {
                // Child elements are written only for the non-null durations, so an instance with
                // all four null gives an empty wrapper.
                tmp.AppendLine("  <IdleAutoPowerStateChanges>");
                if (this.IdleAutoPowerStateChanges.Off != null)
                {
                    tmp.AppendLine("  <Off>" + this.IdleAutoPowerStateChanges.Off + "</Off>");
                }

                if (this.IdleAutoPowerStateChanges.Hibernate != null)
                {
                    tmp.AppendLine("  <Hibernate>" + this.IdleAutoPowerStateChanges.Hibernate + "</Hibernate>");
                }

                if (this.IdleAutoPowerStateChanges.Sleep != null)
                {
                    tmp.AppendLine("  <Sleep>" + this.IdleAutoPowerStateChanges.Sleep + "</Sleep>");
                }

                if (this.IdleAutoPowerStateChanges.LaserNotReady != null)
                {
                    tmp.AppendLine("  <LaserNotReady>" + this.IdleAutoPowerStateChanges.LaserNotReady + "</LaserNotReady>");
                }
                tmp.AppendLine("  </IdleAutoPowerStateChanges>");
            }

            if (this.MonitorDACEnable != null)
            {
                tmp.AppendLine("  <MonitorDACEnable>" + this.MonitorDACEnable + "</MonitorDACEnable>");
            }

            if (this.GainDAC != null)
            {
                tmp.AppendLine("  <GainDAC>" + this.GainDAC + "</GainDAC>");
            }

            if (this.SampleDelay != null)
            {
                tmp.AppendLine("  <SampleDelay>" + this.SampleDelay + "</SampleDelay>");
            }

            if (this.SampleWidth != null)
            {
                tmp.AppendLine("  <SampleWidth>" + this.SampleWidth + "</SampleWidth>");
            }

            if (this.DetectorTemperatureSetPoint != null)
            {
                tmp.AppendLine("  <DetectorTemperatureSetPoint>" + this.DetectorTemperatureSetPoint + "</DetectorTemperatureSetPoint>");
            }

            if (this.OnDiskspaceLow != null)
            {
                tmp.AppendLine("  <OnDiskspaceLow>" + this.OnDiskspaceLow + "</OnDiskspaceLow>");
            }

            if (this.DeleteScansOlderThan != null)
            {
                tmp.AppendLine("  <DeleteScansOlderThan>" + this.DeleteScansOlderThan + "</DeleteScansOlderThan>");
            }

            return tmp.ToString();
        }
    }

    /// <summary>
    /// Bounds are plain doubles compared exactly. Nothing requires lowerBound &lt;= upperBound.
    /// </summary>
    public class TemperatureRangeType : IEquatable<TemperatureRangeType>
    {
        public double lowerBound;
        public double upperBound;

        public TemperatureRangeType(double lb, double ub) {
            lowerBound = lb;
            upperBound = ub;
        }

        public override string ToString()
        {
            return "<lowerBound>" + this.lowerBound.ToString() + "</lowerBound>" + "<upperBound>" + this.upperBound.ToString() + "</upperBound>";
        }

        /// <summary>
        /// testRange must not be null.
        /// </summary>
        public bool Equals(TemperatureRangeType testRange)
        {
            return testRange.lowerBound == this.lowerBound &&
                   testRange.upperBound == this.upperBound;
        }
    }

    /// <summary>
    /// Both bounds must be non-null for ToString and Equals. Equals compares the exact duration
    /// text.
    /// </summary>
    public class DurationRangeType : IEquatable<DurationRangeType>
    {
        public duration lowerBound;
        public duration upperBound;
     
        public DurationRangeType(duration lb, duration ub) {
            lowerBound = lb;
            upperBound = ub;
        }

        public override string ToString()
        {
            return "<lowerBound>" + this.lowerBound.ToString() + "</lowerBound>" + "<upperBound>" + this.upperBound.ToString() + "</upperBound>";
        }

        public bool Equals(DurationRangeType testRange)
        {
            return (testRange.upperBound.Equals(this.upperBound) && testRange.lowerBound.Equals(this.lowerBound));
        }
    }

    /// <summary>
    /// Bounds are compared exactly. testRange must not be null.
    /// </summary>
    public class WaveNumberRangeType : IEquatable<WaveNumberRangeType>
    {
        public double lowerBound;
        public double upperBound;
     
        public WaveNumberRangeType(double lb, double ub) {
            lowerBound = lb;
            upperBound = ub;
        }

        public override string ToString()
        {
            return "<lowerBound>" + this.lowerBound.ToString() + "</lowerBound>" + "<upperBound>" + this.upperBound.ToString() + "</upperBound>";
        }

        public bool Equals(WaveNumberRangeType testRange)
        {
            return (testRange.lowerBound == this.lowerBound &&
                    testRange.upperBound == this.upperBound);
        }
    }

    /// <summary>
    /// Bounds are compared exactly. testRange must not be null.
    /// </summary>
    public class VoltageRangeType : IEquatable<VoltageRangeType>
    {
        public double lowerBound;
        public double upperBound;
     
        public VoltageRangeType(double lb, double ub) {
            lowerBound = lb;
            upperBound = ub;
        }

        public override string ToString()
        {
            return "<lowerBound>" + this.lowerBound.ToString() + "</lowerBound>" + "<upperBound>" + this.upperBound.ToString() + "</upperBound>";
        }

        public bool Equals(VoltageRangeType testRange)
        {
            return (testRange.lowerBound == this.lowerBound &&
                    testRange.upperBound == this.upperBound);
        }
    }

    /// <summary>
    /// DAC bounds are limited to the ushort range 0 to 65535. testRange must not be null.
    /// </summary>
    public class MirrorDACRangeType : IEquatable<MirrorDACRangeType>
    {
        public ushort lowerBound;
        public ushort upperBound;
     
        public MirrorDACRangeType(ushort lb, ushort ub)
        {
            lowerBound = lb;
            upperBound = ub;
        }

        public override string ToString()
        {
            return "<lowerBound>" + lowerBound.ToString() + "</lowerBound>" + "<upperBound>" + upperBound.ToString() + "</upperBound>";
        }

        public bool Equals(MirrorDACRangeType testRange)
        {
            return (testRange.lowerBound == lowerBound &&
                    testRange.upperBound == upperBound);
        }
    }

    /// <summary>
    /// Maps to ODMDTypes::QCLTuner support class QCLTunerLaserStitchPoint
    /// </summary>
    public class LaserStitchPointType : IEquatable<LaserStitchPointType>
    {
        public TunerNumberType LowerTuner;
        public TunerNumberType UpperTuner;
        public double WaveNumber;

        public override string ToString()
        {
            return "<LowerTuner>" + this.LowerTuner.ToString() + "</LowerTuner>" +
                    "<UpperTuner>" + this.UpperTuner.ToString() + "</UpperTuner>" +
                    "<WaveNumber>" + this.WaveNumber.ToString() + "</WaveNumber>";
        }

        /// <summary>
        /// Both tuners must match and the wave number must be exactly equal. stitchPoint must not
        /// be null.
        /// </summary>
        public bool Equals(LaserStitchPointType stitchPoint)
        {
            return (stitchPoint.UpperTuner == this.UpperTuner &&
                        stitchPoint.LowerTuner == this.LowerTuner &&
                        stitchPoint.WaveNumber == this.WaveNumber);
        }
    }

    /// <summary>
    /// Each gain is a ushort, so 0 to 65535.
    /// </summary>
    public class PIDType : IEquatable<PIDType>
    {
        public ushort P;
        public ushort I;
        public ushort D;

        public PIDType(ushort p, ushort i, ushort d) {
            P = p;
            I = i;
            D = d;
        }

        public override string ToString()
        {
            return "<P>" + this.P.ToString() + "</P>" + "<I>" + this.I.ToString() + "</I>" + "<D>" + this.D.ToString() + "</D>";
        }

        public bool Equals(PIDType testPID)
        {
            return (testPID.P == this.P &&
                        testPID.I == this.I &&
                        testPID.D == this.D);
        }
    }

    public class LineSlopeAndOffsetType : IEquatable<LineSlopeAndOffsetType>
    {
        public double Slope;
        public double YIntercept;

        /// <summary>
        /// testLine must not be null. There is no ToString override, so printing this type gives
        /// the type name.
        /// </summary>
        public bool Equals(LineSlopeAndOffsetType testLine)
        {
            return (Slope == testLine.Slope && YIntercept == testLine.YIntercept);
        }
    }

    /// <summary>
    /// Support Class SELDEROUserSettingsInterleavedScanLag
    /// </summary>
    public class InterleavedScanLagType : IEquatable<InterleavedScanLagType>
    {
        public class AllowedType
        {
            public float lowerBound;
            public float upperBound;

            public AllowedType(float lb, float ub) {
                lowerBound = lb;
                upperBound = ub;
            }
        }

        public AllowedType AllowedRange;
        public float Default;

        public InterleavedScanLagType(AllowedType allowed, float def) {
            AllowedRange = allowed;
            Default = def;
        }

        /// <summary>
        /// AllowedRange must be non-null on both instances. Bounds and Default are compared as
        /// exact floats.
        /// </summary>
        public bool Equals(InterleavedScanLagType testScanLag)
        {
            return ((AllowedRange.lowerBound == testScanLag.AllowedRange.lowerBound) &&
                        (AllowedRange.upperBound == testScanLag.AllowedRange.upperBound) && (Default == testScanLag.Default));
        }
    }

    /**********************************************************
     * Maps to Settings Manager support class -> SELDEROTunerFactorySettings
     * When a field is null, it implies that it is not supported/does not exist
     **********************************************************/

    public class TunerFactorySettingsType : IEquatable<TunerFactorySettingsType>
    {
        public InterleavedScanLagType InterleavedScanLag;
        public TemperatureRangeType LaserOperationTemperatures;
        public WaveNumberRangeType LaserWaveNumberRanges;
        public VoltageRangeType LaserPumpingVoltageBounds;
        public Dictionary<double, double> LaserVariablePumpingVoltage;
        public double? LaserMaximumPumpingCurrent;

        /// <summary>
        /// Delay this amount, after stabilizing to the proper tuner laser pumping power, before issuing the
        /// tuner drive pulse that will cause the laser light wave number to be swept.
        /// This doesn't stabilize the laser current, just stabilizes the pumping voltage.
        /// </summary>
        public duration LaserVoltageSettleTime;

        public MirrorDACRangeType MirrorMovementRange;
        public double? MirrorOperationFrequency;
        public double? MirrorResonantFrequency;
        public LineSlopeAndOffsetType MirrorCurrentToDriveVoltageRelation;
        public string StrongID;
        public double? NominalGrooveSpacing;
        public double? NominalPhiNeutralAngle;
        public PIDType TunerTECControlParameters;
        public double? TECCurrentUpperBound;
        public Dictionary<double, ushort> WaveNumberToMirrorDriveCalibrationTable;

        /// <summary>
        /// Any non-TunerFactorySettingsType argument becomes null, and the typed Equals returns
        /// false for it.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            TunerFactorySettingsType objTFST = obj as TunerFactorySettingsType;
            return this.Equals(objTFST);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// A null argument gives false. The two dictionaries are compared first, then the remaining
        /// fields in order, stopping at the first mismatch.
        /// </summary>
        public bool Equals(TunerFactorySettingsType testTunerSettings)
        {
            bool retval = testTunerSettings != null;

            if (retval)
            {
                retval = DictionaryComparer.Equals<double, double>(this.LaserVariablePumpingVoltage, testTunerSettings.LaserVariablePumpingVoltage);
            }

            if (retval)
            {
                retval = DictionaryComparer.Equals<double, ushort>(this.WaveNumberToMirrorDriveCalibrationTable, testTunerSettings.WaveNumberToMirrorDriveCalibrationTable);
            }

            if (retval) {
                retval = this.InterleavedScanLag == null ? testTunerSettings.InterleavedScanLag == null : testTunerSettings.InterleavedScanLag != null && this.InterleavedScanLag.Equals(testTunerSettings.InterleavedScanLag);
            }

            if (retval)
            {
                retval = this.LaserOperationTemperatures == null ? testTunerSettings.LaserOperationTemperatures == null : testTunerSettings.LaserOperationTemperatures != null && this.LaserOperationTemperatures.Equals(testTunerSettings.LaserOperationTemperatures);
            }

            if (retval)
            {
                retval = this.LaserWaveNumberRanges == null ? testTunerSettings.LaserWaveNumberRanges == null : testTunerSettings.LaserWaveNumberRanges != null && this.LaserWaveNumberRanges.Equals(testTunerSettings.LaserWaveNumberRanges);
            }

            if (retval)
            {
                retval = this.LaserPumpingVoltageBounds == null ? testTunerSettings.LaserPumpingVoltageBounds == null : testTunerSettings.LaserPumpingVoltageBounds != null && this.LaserPumpingVoltageBounds.Equals(testTunerSettings.LaserPumpingVoltageBounds);
            }

            if (retval)
            {
                retval = this.LaserMaximumPumpingCurrent == testTunerSettings.LaserMaximumPumpingCurrent;
            }

            if (retval)
            {
                retval = this.LaserVoltageSettleTime == null ? testTunerSettings.LaserVoltageSettleTime == null : testTunerSettings.LaserVoltageSettleTime != null && this.LaserVoltageSettleTime.Equals(testTunerSettings.LaserVoltageSettleTime);
            }

            if (retval)
            {
                retval = this.MirrorMovementRange == null ? testTunerSettings.MirrorMovementRange == null : testTunerSettings.MirrorMovementRange != null && this.MirrorMovementRange.Equals(testTunerSettings.MirrorMovementRange);
            }

            if (retval)
            {
                retval = this.MirrorOperationFrequency == testTunerSettings.MirrorOperationFrequency;
            }

            if (retval)
            {
                retval = this.MirrorResonantFrequency == testTunerSettings.MirrorResonantFrequency;
            }

            if (retval)
            {
                // String == compares values, so equal text in different instances matches.
                retval = this.StrongID == testTunerSettings.StrongID;
            }

            if (retval)
            {
                retval = this.NominalGrooveSpacing == testTunerSettings.NominalGrooveSpacing;
            }

            if (retval)
            {
                retval = this.NominalPhiNeutralAngle == testTunerSettings.NominalPhiNeutralAngle;
            }

            if (retval)
            {
                retval = this.TunerTECControlParameters == null ? testTunerSettings.TunerTECControlParameters == null : testTunerSettings.TunerTECControlParameters != null && this.TunerTECControlParameters.Equals(testTunerSettings.TunerTECControlParameters);
            }

            if (retval)
            {
                retval = this.TECCurrentUpperBound == testTunerSettings.TECCurrentUpperBound;
            }

            if (retval)
            {
                retval = this.MirrorCurrentToDriveVoltageRelation == null ? testTunerSettings.MirrorCurrentToDriveVoltageRelation == null : testTunerSettings.MirrorCurrentToDriveVoltageRelation != null && this.MirrorCurrentToDriveVoltageRelation.Equals(testTunerSettings.MirrorCurrentToDriveVoltageRelation);
            }
            return retval;
        }
    }

    /// <summary>
    /// ACU information that the client needs to know
    /// When a field is null, it implies that it is not supported/does not exist
    /// </summary>
    public class ACUBoardType
    {
        public uint? BoardVersion;
        public bool? SupportsFPGAProgramCommand;
        public bool? Supports921600BaudSerialLink;
        public ushort? MirrorSPIPeriod;

        //Defined in hardware/FPGA configuration.txt as a tuple of the form:
        //component.program.major.minor.revision
        //For example: 3.02.01.09.00
        public string TargetFPGAVersion;

        public bool? TunerColdPlateTEC;

        /// <summary>
        /// Minimum amount of tuner drive DAC change between two adjacent entries in the LUT table.
        /// </summary>
        public double? SweepLUTStepSizeInWaveNumbers;
            
        /// <summary>
        /// The ACUBoard wrapper is always written, so an instance with every field null still
        /// yields an empty element. Nullable ToString prints the underlying value.
        /// </summary>
        public override string ToString()
        {
            StringBuilder tmp = new StringBuilder();

            tmp.AppendLine("<ACUBoard>");

            if (BoardVersion.HasValue)
            {
                tmp.AppendLine("<BoardVersion>" + BoardVersion.ToString() + "</BoardVersion>");
            }

            if (this.SupportsFPGAProgramCommand.HasValue)
            {
                tmp.AppendLine("<SupportsFPGAProgramCommand>" + this.SupportsFPGAProgramCommand.ToString() + "</SupportsFPGAProgramCommand>");
            }

            if (this.Supports921600BaudSerialLink.HasValue)
            {
                tmp.AppendLine("<Supports921600BaudSerialLink>" + this.Supports921600BaudSerialLink.ToString() + "</Supports921600BaudSerialLink>");
            }

            if (this.MirrorSPIPeriod.HasValue)
            {
                tmp.AppendLine("<MirrorSPIPeriod>" + this.MirrorSPIPeriod.ToString() + "</MirrorSPIPeriod>");
            }

            if (this.TargetFPGAVersion != null)
            {
                tmp.AppendLine("<TargetFPGAVersion>"+ this.TargetFPGAVersion.ToString() +"</TargetFPGAVersion>");
            }

            if (this.TunerColdPlateTEC.HasValue)
            {
                tmp.AppendLine("<TunerColdPlateTEC>" + this.TunerColdPlateTEC.ToString() + "</TunerColdPlateTEC>");
            }

            if (this.SweepLUTStepSizeInWaveNumbers.HasValue)
            {
                tmp.AppendLine("<SweepLUTStepSizeInWaveNumbers>" + this.SweepLUTStepSizeInWaveNumbers.ToString() + "</SweepLUTStepSizeInWaveNumbers>");
            }

            tmp.AppendLine("</ACUBoard>");

            return tmp.ToString();
        }
    }

    /// <summary>
    /// CCU information that the client needs to know
    /// When a field is null, it implies that it is not supported/does not exist
    /// </summary>
    public class CCUBoardType
    {
        public bool? SupportsFPGAProgramCommand;

        //Defined in hardware/FPGA configuration.txt as a tuple of the form:
        //component.program.major.minor.revision
        //For example: 3.01.00.00.02
        public string TargetFPGAVersion;
        public uint? TECPWMWidthMax;

        /// <summary>
        /// As with ACUBoardType, the wrapper element is always written even when every field is
        /// null.
        /// </summary>
        public override string ToString()
        {
            StringBuilder tmp = new StringBuilder();

            tmp.AppendLine("<CCUBoard>");

            if (this.SupportsFPGAProgramCommand.HasValue)
            {
                tmp.AppendLine("<SupportsFPGAProgramCommand>" + this.SupportsFPGAProgramCommand.ToString() + "</SupportsFPGAProgramCommand>");
            }

            if (this.TargetFPGAVersion != null)
            {
                tmp.AppendLine("<TargetFPGAVersion>" + this.TargetFPGAVersion.ToString() + "</TargetFPGAVersion>");
            }

            if (this.TECPWMWidthMax.HasValue)
            {
                tmp.AppendLine("<TECPWMWidthMax>" + this.TECPWMWidthMax.ToString() + "</TECPWMWidthMax>");
            }

            tmp.AppendLine("</CCUBoard>");

            return tmp.ToString();
        }
    }

    /// <summary>
    /// ColdPlateTEC settings that the client needs to know
    /// When a field is null, it implies that it is not supported/does not exist
    /// </summary>
    public class ColdPlateTECType
    {
        public PIDType PID;
        public bool? Enabled;
        public VoltageRangeType VoltageLimits;
        public duration PIDLoopCycleTime;
        public double? SetPoint;

        /// <summary>
        /// PID and VoltageLimits write their own child elements, which are nested inside the
        /// wrappers here.
        /// </summary>
        public override string ToString()
        {
            StringBuilder tmp = new StringBuilder();

            tmp.AppendLine("<ColdPlateTEC>");

            if (this.PID != null)
            {
                tmp.AppendLine("<PID>" + this.PID.ToString() + "</PID>");
            }

            if (this.Enabled != null)
            {
                tmp.AppendLine("<Enabled>" + this.Enabled.ToString() + "</Enabled>");
            }

            if (this.VoltageLimits != null)
            {
                tmp.AppendLine("<VoltageLimits>" + this.VoltageLimits.ToString() + "</VoltageLimits>");
            }

            if (this.PIDLoopCycleTime != null)
            {
                tmp.AppendLine("<PIDLoopCycleTime>" + this.PIDLoopCycleTime.ToString() + "</PIDLoopCycleTime>");
            }

            if (this.SetPoint != null)
            {
                tmp.AppendLine("<SetPoint>" + this.SetPoint.ToString() + "</SetPoint>");
            }

            tmp.AppendLine("</ColdPlateTEC>");

            return tmp.ToString();
        }

    }

    /// <summary>
    /// I2C information that the client needs to know
    /// When a field is null, it implies that it is not supported/does not exist
    /// </summary>
    public class I2CConfigurationType
    {
        public uint? InterconnectBoardVersion;

        /// <summary>
        /// With no version set, only the empty I2CConfiguration element is produced.
        /// </summary>
        public override string ToString()
        {
            StringBuilder tmp = new StringBuilder();

            tmp.AppendLine("<I2CConfiguration>");
            if (this.InterconnectBoardVersion.HasValue)
            {
                tmp.AppendLine("<InterconnectBoardVersion>" + this.InterconnectBoardVersion.ToString() + "</InterconnectBoardVersion>");
            }
            tmp.AppendLine("</I2CConfiguration>");

            return tmp.ToString();
        }

    }
}
