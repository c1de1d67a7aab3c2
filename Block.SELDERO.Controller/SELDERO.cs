/*
 * Defines the data types that a device controller passes around for settings, scans, status and
 * network setup. FactorySettingsType is the only type with real behaviour: Equals compares two
 * instances field by field and stops at the first mismatch, and ToString writes the non-null
 * fields as indented XML-like text. PersistenceGetResultType holds either text or binary, with a
 * kind field that says which one is set. MajorOperation and NetworkInterfaceConfiguration are base
 * classes whose subclass tells the operation or addressing mode apart. The remaining types are
 * public-field records that callers fill and read directly, with no required call order.
 */
namespace Block.SELDERO.Controller
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using Block.Common;

    /// <summary>
    /// Holds factory calibration and limits as public mutable fields, any of which may be left
    /// null. Equals covers only some of the fields: ACUBoard, ColdPlateTEC, CCUBoard,
    /// I2CConfiguration and DefaultUserSettings take no part in it. So two instances that differ
    /// only in those fields compare equal.
    /// </summary>
    public class FactorySettingsType : IEquatable<FactorySettingsType>
	{
		public ACUBoardType ACUBoard;
	    /// <summary>
	    /// Nullable, so Equals treats two nulls as equal and a null against a value as unequal,
	    /// through Nullable&lt;uint&gt;.Equals.
	    /// </summary>
	    public uint? BiasDAC;
	    public ColdPlateTECType ColdPlateTEC;
        public CCUBoardType CCUBoard;
		public I2CConfigurationType I2CConfiguration;
		public UserSettingsType DefaultUserSettings;
		public TemperatureRangeType DetectorTemperatureSetPointRange;
		public PIDType DetectorTECPIDParameters;
		/// <summary>
		/// Nullable value type; an unset mode compares equal only to another unset mode.
		/// </summary>
		public DetectorDarkModeType? DetectorDarkMode;
		/// <summary>
		/// Equals compares these element by element, so order matters: [A,B] is not equal to [B,A].
		/// SupportedFeatures works differently.
		/// </summary>
		public LaserStitchPointType[] LaserStitchPoints;
	    public DurationRangeType LaserPulseDurationLimit;
	    /// <summary>
	    /// This and the two nullable doubles after it compare with Nullable&lt;double&gt;.Equals,
	    /// so the values must match exactly, with no tolerance.
	    /// </summary>
	    public double? LaserDutyCycleLimit;
	    public double? LaserDutyCycleJitterAdjustment;
	    public double? LaserTemperatureVariationAllowed;
		public duration LaserTemperatureWarmupTimeout;
		public duration LightToPostDark;
		public duration MirrorMoveSmoothingDuration;
		public TemperatureRangeType OpticsTemperatureRange;
		public duration PreDarkToLight;
        public DurationRangeType SampleDelayRange;
        /// <summary>
        /// Equals compares this array as a set, so order and repeats are ignored. For example,
        /// [X,Y,X] equals [Y,X].
        /// </summary>
        public SupportedFeatureType[] SupportedFeatures;
        public TemperatureRangeType SystemTemperatureRange;
	    /// <summary>
	    /// Equals compares this dictionary through DictionaryComparer.Equals rather than by
	    /// reference.
	    /// </summary>
	    public Dictionary<ToggleSwitchType, ToggleStateType> ToggleSwitchInitialValues;
        /// <summary>
        /// Keyed by tuner number. ToString writes each key as its integer value and then lists that
        /// tuner's non-null settings.
        /// </summary>
        public Dictionary<TunerNumberType, TunerFactorySettingsType> Tuners;

        /// <summary>
        /// Chains every check through ret, so each test runs only while all earlier ones passed.
        /// The first mismatch makes every later step a no-op, and the method returns false.
        /// </summary>
        public bool Equals(FactorySettingsType testSettings)
        {
            bool ret = true;
            // The null test must come first: every later step reads testSettings, and a false ret
            // here makes all of them skip.
            if (ret) ret = testSettings != null;
            if (ret) ret = BiasDAC.Equals(testSettings.BiasDAC);
            if (ret) ret = LaserDutyCycleLimit.Equals(testSettings.LaserDutyCycleLimit);
            if (ret) ret = LaserDutyCycleJitterAdjustment.Equals(testSettings.LaserDutyCycleJitterAdjustment);
            if (ret) ret = LaserTemperatureVariationAllowed.Equals(testSettings.LaserTemperatureVariationAllowed);
            if (ret)
                ret = LaserTemperatureWarmupTimeout.Equals(testSettings.LaserTemperatureWarmupTimeout);
            if (ret)
                ret = DetectorTemperatureSetPointRange.Equals(testSettings.DetectorTemperatureSetPointRange);
            if (ret) ret = DetectorTECPIDParameters.Equals(testSettings.DetectorTECPIDParameters);
            if (ret) ret = DetectorDarkMode.Equals(testSettings.DetectorDarkMode);
            // If either array is null, == on arrays tests references, so the result is true only
            // when both are null. Otherwise lengths are compared before any element is read.
            if (ret && (LaserStitchPoints == null || testSettings.LaserStitchPoints == null))
                ret = LaserStitchPoints == testSettings.LaserStitchPoints;
            else if (ret) ret = LaserStitchPoints.Length == testSettings.LaserStitchPoints.Length;
            // Runs only while ret is true, which at this point means the lengths matched, so
            // indexing the other array stays in range. With two equal-length arrays where the
            // second element differs, the pass at index 1 sets ret false and the loop ends.
            for (int index = 0; ret && LaserStitchPoints != null && index < LaserStitchPoints.Length; index++)
                ret = LaserStitchPoints[index].Equals(testSettings.LaserStitchPoints[index]);
            if (ret) ret = LaserPulseDurationLimit.Equals(testSettings.LaserPulseDurationLimit);
            if (ret) ret = LightToPostDark.Equals(testSettings.LightToPostDark);
            if (ret) ret = MirrorMoveSmoothingDuration.Equals(testSettings.MirrorMoveSmoothingDuration);
            if (ret) ret = OpticsTemperatureRange.Equals(testSettings.OpticsTemperatureRange);
            if (ret) ret = PreDarkToLight.Equals(testSettings.PreDarkToLight);
            if (ret) ret = SampleDelayRange.Equals(testSettings.SampleDelayRange);
            // The same null rule as LaserStitchPoints: both null counts as equal, exactly one null
            // does not.
            if (ret && (SupportedFeatures == null || testSettings.SupportedFeatures == null))
                ret = SupportedFeatures == testSettings.SupportedFeatures;
            else if (ret)
            {
                // Each element's own equality decides set membership, and duplicates collapse into
                // one entry before SetEquals runs.
                var sf1 = new HashSet<SupportedFeatureType>(SupportedFeatures);
                var sf2 = new HashSet<SupportedFeatureType>(testSettings.SupportedFeatures);
                ret = sf1.SetEquals(sf2);
            }
            if (ret) ret = SystemTemperatureRange.Equals(testSettings.SystemTemperatureRange);
            // The dictionary comparison happens last and only if everything before it matched, so
            // it is skipped on any earlier mismatch.
            if (ret)
                ret = DictionaryComparer.Equals(ToggleSwitchInitialValues, testSettings.ToggleSwitchInitialValues);
            if (ret)
                ret = DictionaryComparer.Equals(Tuners,
                                          testSettings.Tuners);

            return ret;
        }

        /// <summary>
        /// Builds one line per non-null field inside a FactorySettings wrapper, two spaces per
        /// nesting level, and skips null fields entirely. Nested values are written with their own
        /// ToString, so their format is decided by those types.
        /// </summary>
        public override string ToString()
        {
            var result = new StringBuilder();
            result.AppendLine("<FactorySettings>");
            // The output order is fixed by this sequence of checks, not by the order the fields
            // are declared in.
            if (ACUBoard != null) result.AppendLine("  <ACUBoard>" + ACUBoard.ToString() + "</ACUBoard>");
            if (BiasDAC != null) result.AppendLine("  <BiasDAC>" + BiasDAC.ToString() + "</BiasDAC>");
            if (CCUBoard != null) result.AppendLine("  <CCUBoard>" + CCUBoard.ToString() + "</CCUBoard>");
            if (ColdPlateTEC != null)
                result.AppendLine("  <ColdPlateTEC>" + ColdPlateTEC.ToString() + "</ColdPlateTEC>");
            if (I2CConfiguration != null)
                result.AppendLine("  <I2CConfiguration>" + I2CConfiguration.ToString() + "</I2CConfiguration>");
            if (DefaultUserSettings != null)
            {
                result.AppendLine("  <DefaultUserSettings>");
                // Uses Append rather than AppendLine, so the line break before the closing tag
                // depends on what DefaultUserSettings.ToString returns.
                result.Append(DefaultUserSettings.ToString());
                result.AppendLine("  </DefaultUserSettings>");
            }
            if (DetectorTemperatureSetPointRange != null)
                result.AppendLine("  <DetectorTemperatureSetPointRange>" + DetectorTemperatureSetPointRange.ToString() +
                                  "</DetectorTemperatureSetPointRange>");
            if (DetectorTECPIDParameters != null)
                result.AppendLine("  <DetectorTECPIDParameters>" + DetectorTECPIDParameters.ToString() +
                                  "</DetectorTECPIDParameters>");
            if (DetectorDarkMode != null)
                result.AppendLine("  <DetectorDarkMode>" + DetectorDarkMode.ToString() + "</DetectorDarkMode>");
            // Each stitch point goes on its own line in array order, so the text keeps the
            // sequence that Equals depends on.
            if (LaserStitchPoints != null)
            {
                result.AppendLine("  <LaserStitchPoints>");
                foreach (LaserStitchPointType laserStitchPoint in LaserStitchPoints)
                    result.AppendLine("  <LaserStitchPoint>" + laserStitchPoint.ToString() + "</LaserStitchPoint>");
                result.AppendLine("  </LaserStitchPoints>");
            }
            if (LaserPulseDurationLimit != null)
                result.AppendLine("  <LaserPulseDurationLimit>" + LaserPulseDurationLimit.ToString() +
                                  "</LaserPulseDurationLimit>");
            if (LaserDutyCycleLimit != null)
                result.AppendLine("  <LaserDutyCycleLimit>" + LaserDutyCycleLimit.ToString() + "</LaserDutyCycleLimit>");
            if (LaserDutyCycleJitterAdjustment != null)
                result.AppendLine("  <LaserDutyCycleJitterAdjustment>" + LaserDutyCycleJitterAdjustment.ToString() +
                                  "</LaserDutyCycleJitterAdjustment>");
            if (LaserTemperatureVariationAllowed != null)
                result.AppendLine("  <LaserTemperatureVariationAllowed>" + LaserTemperatureVariationAllowed.ToString() +
                                  "</LaserTemperatureVariationAllowed>");
            if (LaserTemperatureWarmupTimeout != null)
                result.AppendLine("  <LaserTemperatureWarmupTimeout>" + LaserTemperatureWarmupTimeout.ToString() +
                                  "</LaserTemperatureWarmupTimeout>");
            if (PreDarkToLight != null)
                result.AppendLine("  <PreDarkToLight>" + PreDarkToLight.ToString() + "</PreDarkToLight>");
            if (LightToPostDark != null)
                result.AppendLine("  <LightToPostDark>" + LightToPostDark.ToString() + "</LightToPostDark>");
            if (OpticsTemperatureRange != null)
                result.AppendLine("  <OpticsTemperatureRange>" + OpticsTemperatureRange.ToString() +
                                  "</OpticsTemperatureRange>");
            if (SampleDelayRange != null)
                result.AppendLine("  <SampleDelayRange>" + SampleDelayRange.ToString() + "</SampleDelayRange>");
            // Features are written in array order, repeats included, even though Equals treats
            // them as a set.
            if (SupportedFeatures != null)
            {
                result.AppendLine("  <SupportedFeatures>");
                foreach (SupportedFeatureType feature in SupportedFeatures)
                    result.AppendLine("    <SupportedFeature>" + feature.ToString() + "</SupportedFeature>");
                result.AppendLine("  </SupportedFeatures>");
            }
            if (SystemTemperatureRange != null)
                result.AppendLine("  <SystemTemperatureRange>" + SystemTemperatureRange.ToString() +
                                  "</SystemTemperatureRange>");
            // Entries come out in the dictionary's enumeration order, with the key and value
            // inlined as attribute-like text on one line.
            if (ToggleSwitchInitialValues != null)
            {
                result.AppendLine("  <ToggleSwitchInitialValues>");
                foreach (var entry in ToggleSwitchInitialValues)
                    result.AppendLine("    <SwitchAndValue Switch=" + entry.Key + " InitialValue=" + entry.Value.ToString() +
                                      "</SwitchAndValue>");
                result.AppendLine("  </ToggleSwitchInitialValues>");
            }
            // Each tuner gets an opening line with its number cast to int, then one line or block
            // per non-null setting, then a closing line.
            if (Tuners != null)
            {
                result.AppendLine("  <Tuners>");
                foreach (var entry in Tuners)
                {
                    result.AppendLine("    <Tuner tunerNumber = '" + (int)entry.Key + "'>");
                    // Writes the allowed range's bounds and the default value on separate lines
                    // inside an InterleavedScanLag block.
                    if (entry.Value.InterleavedScanLag != null)
                    {
                        result.AppendLine("      <InterleavedScanLag>");
                        result.AppendLine("         <AllowedRange lowerBound=" + entry.Value.InterleavedScanLag.AllowedRange.lowerBound.ToString() + " upperBound=" + entry.Value.InterleavedScanLag.AllowedRange.upperBound.ToString() + "/>");
                        result.AppendLine("         <Default>" + entry.Value.InterleavedScanLag.Default.ToString() + "</Default>");
                        result.AppendLine("      </InterleavedScanLag>");
                    }
                    if (entry.Value.LaserOperationTemperatures != null)
                        result.AppendLine("      <LaserOperationTemperatures>" +
                                          entry.Value.LaserOperationTemperatures.ToString() +
                                          "</LaserOperationTemperatures>");
                    if (entry.Value.LaserWaveNumberRanges != null)
                        result.AppendLine(
                            "      <LaserWaveNumberRanges>" + entry.Value.LaserWaveNumberRanges.ToString() +
                            "</LaserWaveNumberRanges>");
                    if (entry.Value.LaserPumpingVoltageBounds != null)
                        result.AppendLine("      <LaserPumpingVoltageBounds>" +
                                          entry.Value.LaserPumpingVoltageBounds.ToString() +
                                          "</LaserPumpingVoltageBounds>");
                    // For each entry, writes its Key as a WaveNumber line followed by its Value as
                    // a Voltage line, so the pairs appear as sibling lines in enumeration order.
                    if (entry.Value.LaserVariablePumpingVoltage != null)
                    {
                        result.AppendLine("      <LaserVariablePumpingVoltage>");
                        foreach (var subEntry in entry.Value.LaserVariablePumpingVoltage)
                        {
                            result.AppendLine("        <WaveNumber>" + subEntry.Key + "</WaveNumber>");
                            result.AppendLine("        <Voltage>" + subEntry.Value + "</Voltage>");
                        }
                        result.AppendLine("      </LaserVariablePumpingVoltage>");
                    }
                    if (entry.Value.LaserMaximumPumpingCurrent != null)
                        result.AppendLine("      <LaserMaximumPumpingCurrent>" +
                                          entry.Value.LaserMaximumPumpingCurrent.ToString() +
                                          "</LaserMaximumPumpingCurrent>");
                    if (entry.Value.LaserVoltageSettleTime != null)
                        result.AppendLine("      <LaserVoltageSettleTime>" +
                                          entry.Value.LaserVoltageSettleTime.ToString() + "</LaserVoltageSettleTime>");
                    if (entry.Value.MirrorMovementRange != null)
                        result.AppendLine(
                            "      <MirrorMovementRange>" + entry.Value.MirrorMovementRange.ToString() +
                            "</MirrorMovementRange>");
                    if (entry.Value.MirrorOperationFrequency != null)
                        result.AppendLine("      <MirrorOperationFrequency>" +
                                          entry.Value.MirrorOperationFrequency.ToString() + "</MirrorOperationFrequency>");
                    if (entry.Value.MirrorResonantFrequency != null)
                        result.AppendLine("      <MirrorResonantFrequency>" +
                                          entry.Value.MirrorResonantFrequency.ToString() + "</MirrorResonantFrequency>");
                    // Writes the Slope and YIntercept members as two child lines, read straight
                    // from the relation object.
                    if (entry.Value.MirrorCurrentToDriveVoltageRelation != null)
                    {
                        result.AppendLine("      <MirrorCurrentToDriveVoltageRelation>");
                        result.AppendLine("        <Slope>" + entry.Value.MirrorCurrentToDriveVoltageRelation.Slope +
                                          "</Slope>");
                        result.AppendLine("        <YIntercent>" +
                                          entry.Value.MirrorCurrentToDriveVoltageRelation.YIntercept + "</fYIntercept>");
                        result.AppendLine("      </MirrorCurrentToDriveVoltageRelation>");
                    }
                    if (entry.Value.NominalGrooveSpacing != null)
                        result.AppendLine(
                            "      <NominalGrooveSpacing>" + entry.Value.NominalGrooveSpacing.ToString() +
                            "</NominalGrooveSpacing>");
                    if (entry.Value.NominalPhiNeutralAngle != null)
                        result.AppendLine("      <NominalPhiNeutralAngle>" +
                                          entry.Value.NominalPhiNeutralAngle.ToString() +
                                          "</NominalPhiNeutralAngle>");
                    if (entry.Value.StrongID != null)
                        result.AppendLine(
                            "      <StrongID>" + entry.Value.StrongID + "</StrongID>");
                    if (entry.Value.TunerTECControlParameters != null)
                        result.AppendLine("      <TunerTECControlParameters>" +
                                          entry.Value.TunerTECControlParameters.ToString() +
                                          "</TunerTECControlParameters>");
                    // Same pattern as LaserVariablePumpingVoltage: a WaveNumber line followed by a
                    // mirrorCurrent line for each entry.
                    if (entry.Value.WaveNumberToMirrorDriveCalibrationTable != null)
                    {
                        result.AppendLine("      <WaveNumberToMirrorDriveCalibrationTable>");
                        foreach (var subEntry in entry.Value.WaveNumberToMirrorDriveCalibrationTable)
                        {
                            result.AppendLine("        <WaveNumber>" + subEntry.Key + "</WaveNumber>");
                            result.AppendLine("        <mirrorCurrent>" + subEntry.Value + "</mirrorCurrent>");
                        }
                        result.AppendLine("      </WaveNumberToMirrorDriveCalibrationTable>");
                    }
                    if (entry.Value.TECCurrentUpperBound != null)
                        result.AppendLine("      <TECCurrentUpperBound>" + entry.Value.TECCurrentUpperBound.ToString() +
                                          "</TECCurrentUpperBound>");
                    result.AppendLine("    </Tuner>");
                }
                result.AppendLine("  </Tuners>");
            }
            // The closing tag is written even when every field was null, so an empty object yields
            // just the opening and closing lines.
            result.AppendLine("</FactorySettings>");
            return result.ToString();
        }
	}


    /// <summary>
    /// Holds a result that is either text or binary; Type says which field carries it. A
    /// default-constructed value has Type Text, the first enum member at zero, and both fields
    /// null.
    /// </summary>
    public struct PersistenceGetResultType
    {
        public enum PersistenceGetResultTypeKind
        {
            Text,
            Binary
        }
        public PersistenceGetResultTypeKind Type;
        public string Text;
        public byte[] Binary;


        /// <summary>
        /// Struct constructors must assign every field, so Binary is set to null explicitly. A null
        /// text argument still yields Type Text.
        /// </summary>
        public PersistenceGetResultType(string text)
        {
            Text = text;
            Type = PersistenceGetResultTypeKind.Text;
            Binary = null;
        }

        /// <summary>
        /// Mirror of the text constructor: Text is set to null, and Type is Binary even when the
        /// array passed in is null.
        /// </summary>
        public PersistenceGetResultType(byte[] binary)
        {
            Binary = binary;
            Type = PersistenceGetResultTypeKind.Binary;
            Text = null;
        }
    };


    /// <summary>
    /// Pairs a scan's ID and end time with a string-to-string map of extra data.
    /// </summary>
    public class AuxScanResult
    {
        public uint ScanID;
        public DateTime ScanEndTime;
        public Dictionary<string, string> AuxData;
    }

    /// <summary>
    /// Record of a stored scan with raw and processed spectra. BackgroundID and ReferenceID are
    /// non-nullable uint, so an instance whose IDs are never set holds zero in both. ScanKind is
    /// nullable and stays null when not set.
    /// </summary>
    public class PersistentScanDetailsType
    {
        public uint ScanID;
        public DateTime ScanStart;
        public DateTime ScanEnd;
        public string ScanLabel;
        public ScanKindType? ScanKind;
        public SpectrumType RawSpectrum;
        public SpectrumType ProcessedSpectrum;
        public Dictionary<string, string> AuxData;
        public uint BackgroundID;
        public uint ReferenceID;
    }

    /// <summary>
    /// Version and identity strings for the device and its components; each is null until assigned.
    /// </summary>
    public class VersionInfo
    {
        public string ModelName;
        public string ModelNumber;
        public string FactorySerialNumber;
        public string ACUFPGASoftwareVersion;
        public string CCUFPGASoftwareVersion;
        public string IXROTORControllerSoftwareVersion;
        public string OSSoftwareVersion;
    }

    /// <summary>
    /// Carries raw diagnostic bytes together with a string naming their media type, so a reader
    /// knows how to interpret BLOBData.
    /// </summary>
    public class DeviceDiagnostics
    {
        public byte[] BLOBData;
        public string InternetMediaType;
    }

    /// <summary>
    /// BatteryCapable and ExternalPowerPresent always hold a value. The nullable fields can be null
    /// to show that the value is unknown or does not apply.
    /// </summary>
    public class BatteryStatus
    {
        public bool BatteryCapable;
        public bool? BatteryPresent;
        public float? BatteryPercentCharged;
        public bool ExternalPowerPresent;
        public bool? Charging;
        public object[] StatusStates;
    }



    /// <summary>
    /// Empty base class: it carries no data, so only the runtime subclass tells one running
    /// operation from another. The subclasses with no fields are pure markers.
    /// </summary>
    public class MajorOperation
    {
    }

    /// <summary>
    /// Duration here is a plain string, unlike the duration-typed fields used elsewhere in this
    /// namespace.
    /// </summary>
    public class MajorOperationDelay : MajorOperation
    {
        public string Duration;
    }

    public class MajorOperationExternallyControlledTune : MajorOperation
    {
    }

    public class MajorOperationInitializingHardware : MajorOperation
    {
    }

    public class MajorOperationInterleavedScan : MajorOperation
    {
        public string SingleSpectrumMeasurementTime;
        public uint? ScansPerSpectrum;
    }

    /// <summary>
    /// Holds the move target as an array of doubles whose length this type does not fix.
    /// </summary>
    public class MajorOperationMoveTune : MajorOperation
    {
        public double[] Target;
    }

    public class MajorOperationShuttingDown : MajorOperation
    {
    }

    /// <summary>
    /// Every field is nullable, so a status can name the operation without giving its stage or
    /// reboot behaviour.
    /// </summary>
    public class MajorOperationSoftwareUpdate : MajorOperation
    {
        public enum SoftwareUpdateUpdateStageDetails
        {
            DownloadingUpdate,
            PerformingUpdate,
            UpdatingACUFPGAFirmware,
            UpdatingCCUFPGAFirmware
        }

        public SoftwareUpdateUpdateStageDetails? UpdateStageDetails;
        public bool? MayAutomaticallyReboot;
        public bool? MayShutdownAndRequireUserPowerOn;
    }

    /// <summary>
    /// Start, End and Delta are nullable, so a step scan can be reported with some or all of its
    /// parameters unknown.
    /// </summary>
    public class MajorOperationStepScan : MajorOperation
    {
        public double? Start;
        public double? End;
        public double? Delta;
        public uint? ScansPerSpectrum;
    }

    public class MajorOperationStepTune : MajorOperation
    {
        /// <summary>
        /// Chooses whether step transitions run internally or follow a WAVE line trigger.
        /// </summary>
        public enum StepTransitionControlModeType
        {
            Internal,
            WAVELineTriggered
        }

        public double? Start;
        public double? End;
        public double? Delta;
        public StepTransitionControlModeType? StepControlMode;
    }

    /// <summary>
    /// Like the step scan but with a continuous SweepRate in place of a step Delta.
    /// </summary>
    public class MajorOperationSweepScan : MajorOperation
    {
        public double? Start;
        public double? End;
        public double? SweepRate;
        public uint? ScansPerSpectrum;
    }

    /// <summary>
    /// Tracks progress through repeated sweeps: IterationNumber against RequestedIterationCount,
    /// both nullable.
    /// </summary>
    public class MajorOperationSweepTune : MajorOperation
    {
        public double? Start;
        public double? End;
        public double? SweepRate;
        public uint? IterationNumber;
        public uint? RequestedIterationCount;
    }

    public class MajorOperationUpdatingFactorySettings : MajorOperation
    {
    }

    public class MajorOperationUpdatingUserSettings : MajorOperation
    {
    }

    /// <summary>
    /// Count of HTTP connections and the list of distinct source addresses behind them.
    /// </summary>
    public class ActiveConnections
    {
        public uint HTTPConnections;
        public string[] DistinctSourceAddresses;
    }

    /// <summary>
    /// Status-side view of a lock: the reason it was taken and the addresses holding it.
    /// </summary>
    public class Locked
    {
        public string[] LockerIPAddresses;
        public string Reason;
    }


    /// <summary>
    /// Snapshot of what the device is doing. MajorOperation is null or one of the MajorOperation
    /// subclasses, which carries that operation's parameters. LaserFiring and
    /// ThermalControlUnitsEnabled always hold a value; the nullable wait flags can be null when
    /// unknown.
    /// </summary>
    public class CurrentOperationStatus
    {
        public string TextSummary;
        public MajorOperation MajorOperation;
        public DateTime? MajorOperationStartedAt;
        public bool LaserFiring;
        public bool? WAVEControlledTuneFrequencyMode;
        public bool? WaitingForThermalsInOperationalRange;
        public bool? WaitingLaserPulse_TRIG_IN;
        public bool? WaitingLaserWaveNumber_WAVE_IN;
        public bool ThermalControlUnitsEnabled;
        public ActiveConnections ActiveConnections;
        public Locked Locked;
    }

    /// <summary>
    /// Identity strings for the device as it describes itself; each is null until assigned.
    /// </summary>
    public class DeviceDescription
    {
        public string DeviceFriendlyName;
        public string ModelName;
        public string ModelNumber;
        public string SerialNumber;
    }

    /// <summary>
    /// Status of one network adapter. Flags and IPAddress start empty rather than null; the other
    /// strings start null.
    /// </summary>
    public class NetworkAdapterStatus
    {
        public string InterfaceName;
        public string InterfaceType;
        public string NetworkInterfaceConfigurationID;
        public string MACAddress;
        public List<string> IPAddress;
        public string SubnetMask;
        public string DefaultGateway;
        public IEnumerable<string> Flags;
        /// <summary>
        /// Setting both collections here means a new instance can be enumerated, or added to
        /// through IPAddress, without a null check.
        /// </summary>
        public NetworkAdapterStatus()
        {
            Flags = Enumerable.Empty<string>();
            IPAddress = new List<string>();
        }
    }

    /// <summary>
    /// Base for interface configurations, linked to adapters through ID; the subclass chosen
    /// decides the addressing mode.
    /// </summary>
    public class NetworkInterfaceConfiguration
    {
        public string ID;
    }

    /// <summary>
    /// Static IPv4 settings held as strings, with no format checking in this type.
    /// </summary>
    public class NetworkInterfaceConfigurationStaticIPV4 : NetworkInterfaceConfiguration
    {
        public string IPAddress;
        public string SubnetMask;
        public string DefaultGateway;
        public string DNSServer;
    }

    /// <summary>
    /// Marker subclass: DHCP needs nothing beyond the inherited ID.
    /// </summary>
    public class NetworkInterfaceConfigurationUseDHCP : NetworkInterfaceConfiguration
    {
    }

    /// <summary>
    /// Wireless settings, holding the network name and its password as strings.
    /// </summary>
    public class NetworkInterfaceConfigurationWIFI : NetworkInterfaceConfiguration
    {
        public string SSID;
        public string WIFIPassword;
    }


    /// <summary>
    /// Request to lock the device with a PIN and a reason. The two duration fields set unlock after
    /// a fixed time and after idle time.
    /// </summary>
    public class Lock
    {
        public string PIN;
        public string Reason;
        public duration AutoUnlockAfter;
        public duration AutoUnlockAfterIdle;
    }

    /// <summary>
    /// Same shape as DeviceDiagnostics: exported scan bytes paired with a string naming their media
    /// type.
    /// </summary>
    public class ScanExport
    {
        public byte[] BLOBData;
        public string InternetMediaType;
    }
}
