/*
 * Fetches the device's factory settings through one connected configuration service client and
 * converts the reply into the common FactorySettingsType that callers of Proxy use.
 * GetFactorySetttings tests the configClient_ fields of this partial class in a fixed order,
 * configClient_2017_04_, configClient_2016_05_, configClient_2015_05_, configClient_2014_07_, then
 * configClient_2014_04_, and calls only the first one that is non-null. Each branch copies the
 * reply member by member into a single result object. Optional value fields are copied only when
 * their Specified flag is set, and nested objects are built only when the reply element is
 * non-null, so anything absent keeps the result's default. Tuner identifiers and default user
 * settings pass through the shared helpers cvtToTunerNumber_ and ExtractUserSettings_, so every
 * branch converts them the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using PRIVATE_;
using Block.Common;

namespace Block.SELDERO.Controller
{
    /// <summary>
    /// Reflective controller proxy for the IXROTOR Quantum Cascade Laser software interface.
    /// </summary>
    public partial class Proxy :
        IBasicPersistence,
        IConfiguration,
        IDeciceManagement,
        ILaserOperation,
        ILowLevelHardwareAccess,
        IManufacturing,
        IScanPersistence
    {
        /// <summary>
        /// Invokes the remote procedure call to retrieve a snapshot of the factory settings for the QCL Studio
        /// </summary>
        /// <returns>
        /// factory settings
        /// </returns>
        public FactorySettingsType GetFactorySetttings()
        {
            // The result is created before any client is tested so that every branch fills the
            // same object. If all clients are null, the method still returns this instance with
            // none of its members assigned rather than returning null.
            FactorySettingsType fsResult = new FactorySettingsType();

            // The else-if chain makes the clients mutually exclusive for this call. If several
            // configClient_ fields are non-null at once, only the first one in this order is
            // queried, and the others are never contacted.
            if (configClient_2017_04_ != null)
            {
                // The request object is sent empty, and the reply is held in fsRequest despite its
                // name. There is no try block around the call, so any exception it raises leaves
                // the method at once and no partly filled result is returned.
                PRIVATE_.SELDERO_v2017_04.FactorySettingsType fsRequest = configClient_2017_04_.GetFactorySettings(
                    new PRIVATE_.SELDERO_v2017_04.GetFactorySettings());

                // A null ACUBoard means the reply carried no ACU board element. In that case
                // fsResult.ACUBoard is left unassigned instead of holding an empty ACUBoardType,
                // which lets callers tell "not reported" apart from "reported with defaults".
                if (fsRequest.ACUBoard != null)
                {
                    fsResult.ACUBoard = new ACUBoardType();

                    // The Specified flag is the serializer's marker that an optional value-typed
                    // element was present. Without this test, an absent element would be copied as
                    // the type's default (false or 0) and would look like a real factory value.
                    if (fsRequest.ACUBoard.BoardVersionSpecified)
                    {
                        fsResult.ACUBoard.BoardVersion = fsRequest.ACUBoard.BoardVersion;
                    }

                    if (fsRequest.ACUBoard.Supports921600BaudSerialLinkSpecified)
                    {
                        fsResult.ACUBoard.Supports921600BaudSerialLink = fsRequest.ACUBoard.Supports921600BaudSerialLink;
                    }

                    if (fsRequest.ACUBoard.SupportsFPGAProgramCommandSpecified)
                    {
                        fsResult.ACUBoard.SupportsFPGAProgramCommand = fsRequest.ACUBoard.SupportsFPGAProgramCommand;
                    }

                    if (fsRequest.ACUBoard.MirrorSPIPeriodSpecified)
                    {
                        // The explicit cast converts the reply's MirrorSPIPeriod to the UInt16
                        // that the common ACUBoardType property holds. The conversion happens only
                        // when the period was reported.
                        fsResult.ACUBoard.MirrorSPIPeriod = (UInt16)fsRequest.ACUBoard.MirrorSPIPeriod;
                    }

                    // TargetFPGAVersion is copied with no presence check, so whatever the reply
                    // holds for it, including a default or null, is carried into the result
                    // whenever the ACU board element exists.
                    fsResult.ACUBoard.TargetFPGAVersion = fsRequest.ACUBoard.TargetFPGAVersion;

                    // The tuner cold-plate TEC flag on the ACU board is separate from the
                    // top-level ColdPlateTEC section filled further down, and each is copied on
                    // its own presence test.
                    if (fsRequest.ACUBoard.TunerColdPlateTECSpecified)
                    {
                        fsResult.ACUBoard.TunerColdPlateTEC = fsRequest.ACUBoard.TunerColdPlateTEC;
                    }

                    if (fsRequest.ACUBoard.SweepLUTStepSizeInWaveNumbersSpecified)
                    {
                        fsResult.ACUBoard.SweepLUTStepSizeInWaveNumbers = fsRequest.ACUBoard.SweepLUTStepSizeInWaveNumbers;
                    }
                }

                // BiasDAC sits at the top level of the reply rather than inside a board element,
                // so it is copied even when ACUBoard or CCUBoard is missing.
                if (fsRequest.BiasDACSpecified)
                {
                    fsResult.BiasDAC = fsRequest.BiasDAC;
                }

                // The CCU board section is handled like the ACU one. The result object is created
                // only when the element exists, and then its optional members are copied one by
                // one.
                if (fsRequest.CCUBoard != null)
                {
                    fsResult.CCUBoard = new CCUBoardType();

                    if (fsRequest.CCUBoard.SupportsFPGAProgramCommandSpecified)
                    {
                        fsResult.CCUBoard.SupportsFPGAProgramCommand = fsRequest.CCUBoard.SupportsFPGAProgramCommand;
                    }

                    // As on the ACU board, the CCU TargetFPGAVersion is copied without a Specified
                    // test whenever the CCU element is present.
                    fsResult.CCUBoard.TargetFPGAVersion = fsRequest.CCUBoard.TargetFPGAVersion;

                    // TECPWMWidthMax is taken only when reported. Otherwise the new CCUBoardType
                    // keeps its own initial value for this member.
                    if (fsRequest.CCUBoard.TECPWMWidthMaxSpecified)
                    {
                        fsResult.CCUBoard.TECPWMWidthMax = fsRequest.CCUBoard.TECPWMWidthMax;
                    }
                }

                // The I2C configuration is created whenever the element exists, even if its only
                // member, InterconnectBoardVersion, is not specified. In that case the result
                // holds an I2CConfigurationType with that member at its default.
                if (fsRequest.I2CConfiguration != null)
                {
                    fsResult.I2CConfiguration = new I2CConfigurationType();

                    if (fsRequest.I2CConfiguration.InterconnectBoardVersionSpecified)
                    {
                        fsResult.I2CConfiguration.InterconnectBoardVersion = fsRequest.I2CConfiguration.InterconnectBoardVersion;
                    }
                }

                // The cold-plate TEC section mixes both presence styles. Enabled and SetPoint use
                // Specified flags, while PID and PIDLoopCycleTime are reference elements tested
                // for null.
                if (fsRequest.ColdPlateTEC != null)
                {
                    fsResult.ColdPlateTEC = new ColdPlateTECType();

                    if (fsRequest.ColdPlateTEC.EnabledSpecified)
                    {
                        fsResult.ColdPlateTEC.Enabled = fsRequest.ColdPlateTEC.Enabled;
                    }

                    if (fsRequest.ColdPlateTEC.PID != null)
                    {
                        // A fresh PIDType is built from the three gains, so the result never
                        // refers to the reply's own PID object. Later changes to either one do not
                        // affect the other.
                        fsResult.ColdPlateTEC.PID = new PIDType(
                            fsRequest.ColdPlateTEC.PID.P,
                            fsRequest.ColdPlateTEC.PID.I,
                            fsRequest.ColdPlateTEC.PID.D);
                    }

                    if (fsRequest.ColdPlateTEC.PIDLoopCycleTime != null)
                    {
                        // The reply's loop cycle time is wrapped in a new Common.duration. The
                        // same wrapping is used for every duration-valued member in this method.
                        fsResult.ColdPlateTEC.PIDLoopCycleTime = new Common.duration(fsRequest.ColdPlateTEC.PIDLoopCycleTime);
                    }

                    if (fsRequest.ColdPlateTEC.SetPointSpecified)
                    {
                        // The explicit cast to double converts the reply's set point into the
                        // numeric type that ColdPlateTECType.SetPoint holds.
                        fsResult.ColdPlateTEC.SetPoint = (double)fsRequest.ColdPlateTEC.SetPoint;
                    }
                }

                if (fsRequest.DefaultUserSettings != null)
                {
                    // ExtractUserSettings_ is chosen by overload on the reply's user-settings
                    // type. Each branch hands it its own generated type and gets back the common
                    // user settings object.
                    fsResult.DefaultUserSettings = ExtractUserSettings_(fsRequest.DefaultUserSettings);
                }

                if (fsRequest.DetectorTemperatureSetPointRange != null)
                {
                    // The bounds are passed through in lower, upper order without any check, so a
                    // reply whose lower bound exceeds its upper bound is carried over as it is.
                    fsResult.DetectorTemperatureSetPointRange = new TemperatureRangeType(
                        fsRequest.DetectorTemperatureSetPointRange.lowerBound,
                        fsRequest.DetectorTemperatureSetPointRange.upperBound);
                }

                if (fsRequest.DetectorTECPIDParameters != null)
                {
                    // The detector TEC gains are copied into a new PIDType in P, I, D order, the
                    // same order used for the cold-plate and tuner PID sets.
                    fsResult.DetectorTECPIDParameters = new PIDType(
                            fsRequest.DetectorTECPIDParameters.P,
                            fsRequest.DetectorTECPIDParameters.I,
                            fsRequest.DetectorTECPIDParameters.D);
                }

                // DetectorDarkMode is only touched when the reply marks it as specified. Otherwise
                // the result keeps its default dark mode value.
                if (fsRequest.DetectorDarkModeSpecified)
                {
                    // The switch has no default case. A reply enum value that none of the cases
                    // lists leaves fsResult.DetectorDarkMode unassigned instead of raising an
                    // error.
                    switch (fsRequest.DetectorDarkMode)
                    {
                        case PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_DIVIDED_BY_4:
                            {
                                fsResult.DetectorDarkMode = DetectorDarkModeType.SAMPLE_WIDTH_DIVIDED_BY_4;
                                break;
                            }
                        case PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_DIVIDED_BY_2:
                            {
                                fsResult.DetectorDarkMode = DetectorDarkModeType.SAMPLE_WIDTH_DIVIDED_BY_4;
                                break;
                            }
                        // The SAMPLE_WIDTH case maps to the common enum member with the same name.
                        case PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH:
                            {
                                fsResult.DetectorDarkMode = DetectorDarkModeType.SAMPLE_WIDTH;
                                break;
                            }
                        // SAMPLE_WIDTH_TIMES_2 maps to the common enum member with the same name.
                        case PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_TIMES_2:
                            {
                                fsResult.DetectorDarkMode = DetectorDarkModeType.SAMPLE_WIDTH_TIMES_2;
                                break;
                            }
                    }
                }

                // Stitch points are converted only when the list element is present. An empty list
                // in the reply still produces an empty array, not null.
                if (fsRequest.LaserStitchPoints != null)
                {
                    // A List is used to gather the converted points, because each one needs its
                    // tuner identifiers mapped first. It is turned into an array once the loop
                    // ends.
                    List<LaserStitchPointType> sps = new List<LaserStitchPointType>();

                    // Points are handled in reply order, and that order is kept in the array. For
                    // example, two entries at wave numbers 1050 and 1200 stay at indexes 0 and 1.
                    foreach (PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeExplicit explicitType in fsRequest.LaserStitchPoints)
                    {
                        LaserStitchPointType sp = new LaserStitchPointType();

                        // Both tuner fields of a stitch point go through cvtToTunerNumber_, the
                        // same conversion used for the keys of the Tuners dictionary below, so the
                        // two can be matched against each other.
                        sp.LowerTuner = cvtToTunerNumber_(explicitType.LowerTuner);
                        sp.UpperTuner = cvtToTunerNumber_(explicitType.UpperTuner);
                        sp.WaveNumber = explicitType.WaveNumber;

                        sps.Add(sp);
                    }

                    fsResult.LaserStitchPoints = sps.ToArray();
                }

                if (fsRequest.LaserPulseDurationLimit != null)
                {
                    // Each bound of the pulse duration limit is wrapped in its own
                    // Block.Common.duration before the pair is combined into a DurationRangeType.
                    fsResult.LaserPulseDurationLimit = new DurationRangeType(
                        new Block.Common.duration(fsRequest.LaserPulseDurationLimit.lowerBound),
                        new Block.Common.duration(fsRequest.LaserPulseDurationLimit.upperBound));
                }

                // The duty cycle limit is an optional value-typed element, so it is copied only
                // when its flag says it was sent.
                if (fsRequest.LaserDutyCycleLimitSpecified)
                {
                    fsResult.LaserDutyCycleLimit = fsRequest.LaserDutyCycleLimit;
                }

                // Only the configClient_2017_04_ branch copies the duty-cycle jitter adjustment.
                // Results built through any other client leave this member unassigned.
                if (fsRequest.LaserDutyCycleJitterAdjustmentSpecified)
                {
                    fsResult.LaserDutyCycleJitterAdjustment = fsRequest.LaserDutyCycleJitterAdjustment;
                }

                // The allowed laser temperature variation is likewise read only in this branch,
                // and only when the reply marks it as present.
                if (fsRequest.LaserTemperatureVariationAllowedSpecified)
                {
                    fsResult.LaserTemperatureVariationAllowed = fsRequest.LaserTemperatureVariationAllowed;
                }

                // The warm-up timeout is a duration element tested for null. It is copied only
                // here; the other branches never set it.
                if (fsRequest.LaserTemperatureWarmupTimeout != null)
                {
                    fsResult.LaserTemperatureWarmupTimeout = new Common.duration(fsRequest.LaserTemperatureWarmupTimeout);
                }

                if (fsRequest.LightToPostDark != null)
                {
                    // LightToPostDark and PreDarkToLight below are independent duration members.
                    // Each is wrapped only when its own element is present.
                    fsResult.LightToPostDark = new Common.duration(fsRequest.LightToPostDark);
                }

                if (fsRequest.MirrorMoveSmoothingDuration != null)
                {
                    // The mirror move smoothing duration is copied by this branch and by the
                    // configClient_2016_05_ and configClient_2015_05_ branches, but not by the two
                    // remaining ones.
                    fsResult.MirrorMoveSmoothingDuration = new Common.duration(fsRequest.MirrorMoveSmoothingDuration);
                }

                if (fsRequest.OpticsTemperatureRange != null)
                {
                    // The optics temperature range is built from the reply bounds in the same way
                    // as the detector set point range above.
                    fsResult.OpticsTemperatureRange = new TemperatureRangeType(
                        fsRequest.OpticsTemperatureRange.lowerBound,
                        fsRequest.OpticsTemperatureRange.upperBound);
                }

                if (fsRequest.PreDarkToLight != null)
                {
                    fsResult.PreDarkToLight = new Common.duration(fsRequest.PreDarkToLight);
                }

                if (fsRequest.SampleDelayRange != null)
                {
                    // Each bound of the sample delay range becomes its own duration object, the
                    // same pattern used for the pulse duration limit.
                    fsResult.SampleDelayRange = new DurationRangeType(
                        new Block.Common.duration(fsRequest.SampleDelayRange.lowerBound),
                        new Block.Common.duration(fsRequest.SampleDelayRange.upperBound));
                }

                // Supported features are turned into the common enum by name rather than by
                // numeric value, so the two enums can number their members differently.
                if (fsRequest.SupportedFeatures != null)
                {
                    List<SupportedFeatureType> sfts = new List<SupportedFeatureType>();

                    foreach (PRIVATE_.SELDERO_v2017_04.SupportedFeatureType supportedFeature in fsRequest.SupportedFeatures)
                    {
                        // Enum.Parse looks the reply's member name up in SupportedFeatureType. In
                        // this branch the call is not wrapped in try/catch, so a name with no
                        // matching common member throws, and the exception leaves the method.
                        sfts.Add((SupportedFeatureType)Enum.Parse(typeof(SupportedFeatureType), supportedFeature.ToString()));
                    }

                    // The resulting array has one entry per reply feature, in reply order. An
                    // empty reply list gives an empty array.
                    fsResult.SupportedFeatures = sfts.ToArray();
                }

                if (fsRequest.SystemTemperatureRange != null)
                {
                    fsResult.SystemTemperatureRange = new TemperatureRangeType(
                        fsRequest.SystemTemperatureRange.lowerBound,
                        fsRequest.SystemTemperatureRange.upperBound);
                }

                if (fsRequest.ToggleSwitchInitialValues != null)
                {
                    // The initial switch states go into a dictionary keyed by switch.
                    // Dictionary.Add throws if the reply lists the same switch twice, so
                    // duplicates are not silently merged.
                    fsResult.ToggleSwitchInitialValues = new Dictionary<ToggleSwitchType, ToggleStateType>();

                    foreach (PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeSwitchAndValue switchAndValue in fsRequest.ToggleSwitchInitialValues)
                    {
                        // Both the switch and its initial state are converted by member name with
                        // Enum.Parse. A name that is missing from ToggleSwitchType or
                        // ToggleStateType throws.
                        ToggleSwitchType sw = (ToggleSwitchType)Enum.Parse(typeof(ToggleSwitchType), switchAndValue.Switch.ToString());
                        ToggleStateType iv = (ToggleStateType)Enum.Parse(typeof(ToggleStateType), switchAndValue.InitialValue.ToString());

                        fsResult.ToggleSwitchInitialValues.Add(sw, iv);
                    }
                }

                if (fsRequest.Tuners != null)
                {
                    // The per-tuner settings are keyed by the converted tuner number. If two reply
                    // entries convert to the same number, the Add at the end of the loop throws.
                    Dictionary<TunerNumberType, TunerFactorySettingsType> tunerFactorySettingsDict = new Dictionary<TunerNumberType, TunerFactorySettingsType>();

                    foreach (PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeTuner tuner in fsRequest.Tuners)
                    {
                        // The tuner number is converted before any other work, so a tuner that
                        // cvtToTunerNumber_ cannot handle fails before its settings object is
                        // filled in.
                        TunerNumberType tunerNumber = cvtToTunerNumber_(tuner.Tuner);
                        // Each tuner gets a fresh settings object. Members whose reply element is
                        // absent keep the values TunerFactorySettingsType gives them initially.
                        TunerFactorySettingsType tunerFactorySetting = new TunerFactorySettingsType();

                        if (tuner.InterleavedScanLag != null)
                        {
                            // The interleaved scan lag combines an allowed range, built from the
                            // reply's AllowedRange bounds, with the reply's Default value, and
                            // both are passed to a single constructor.
                            tunerFactorySetting.InterleavedScanLag = new InterleavedScanLagType(
                                    new InterleavedScanLagType.AllowedType(tuner.InterleavedScanLag.AllowedRange.lowerBound, tuner.InterleavedScanLag.AllowedRange.upperBound),
                                    tuner.InterleavedScanLag.Default);
                        }

                        if (tuner.LaserOperationTemperatures != null)
                        {
                            // The laser operating temperatures for this tuner become one
                            // TemperatureRangeType from the reply's lower and upper bounds.
                            tunerFactorySetting.LaserOperationTemperatures = new TemperatureRangeType(
                                tuner.LaserOperationTemperatures.lowerBound,
                                tuner.LaserOperationTemperatures.upperBound);
                        }

                        if (tuner.LaserWaveNumberRanges != null)
                        {
                            // The wave number range is likewise built from one lower and one upper
                            // bound into a single WaveNumberRangeType.
                            tunerFactorySetting.LaserWaveNumberRanges = new WaveNumberRangeType(
                                tuner.LaserWaveNumberRanges.lowerBound,
                                tuner.LaserWaveNumberRanges.upperBound);
                        }

                        if (tuner.LaserPumpingVoltageBounds != null)
                        {
                            // The pumping voltage bounds become a VoltageRangeType, passing the
                            // bounds through unchanged.
                            tunerFactorySetting.LaserPumpingVoltageBounds = new VoltageRangeType(
                                    tuner.LaserPumpingVoltageBounds.lowerBound,
                                    tuner.LaserPumpingVoltageBounds.upperBound);
                        }

                        if (tuner.LaserVariablePumpingVoltage != null)
                        {
                            // The variable pumping voltage list becomes a map from wave number to
                            // voltage. For example, entries (1000.0, 9.5) and (1100.0, 9.8) give
                            // {1000.0 → 9.5, 1100.0 → 9.8}, and a repeated wave number throws at
                            // Add.
                            tunerFactorySetting.LaserVariablePumpingVoltage = new Dictionary<double, double>();

                            foreach (PRIVATE_.SELDERO_v2017_04.TunerFactorySettingsTypePumpingVoltage v in tuner.LaserVariablePumpingVoltage)
                            {
                                tunerFactorySetting.LaserVariablePumpingVoltage.Add(v.waveNumber, v.Value);
                            }
                        }

                        // The maximum pumping current is a value-typed option, so it is guarded by
                        // its Specified flag rather than a null test.
                        if (tuner.LaserMaximumPumpingCurrentSpecified)
                        {
                            tunerFactorySetting.LaserMaximumPumpingCurrent = tuner.LaserMaximumPumpingCurrent;
                        }

                        if (tuner.LaserVoltageSettleTime != null)
                        {
                            // The settle time after a voltage change is wrapped as a
                            // Common.duration like the other durations in this method.
                            tunerFactorySetting.LaserVoltageSettleTime = new Common.duration(tuner.LaserVoltageSettleTime);
                        }

                        if (tuner.MirrorMovementRange != null)
                        {
                            // Both mirror movement bounds are cast to UInt16 because
                            // MirrorDACRangeType holds 16-bit unsigned values.
                            tunerFactorySetting.MirrorMovementRange = new MirrorDACRangeType(
                                    (UInt16)tuner.MirrorMovementRange.lowerBound,
                                    (UInt16)tuner.MirrorMovementRange.upperBound);
                        }

                        // The mirror operation frequency and the resonant frequency below are
                        // separate optional values, each copied on its own flag.
                        if (tuner.MirrorOperationFrequencySpecified)
                        {
                            tunerFactorySetting.MirrorOperationFrequency = tuner.MirrorOperationFrequency;
                        }

                        if (tuner.MirrorResonantFrequencySpecified)
                        {
                            tunerFactorySetting.MirrorResonantFrequency = tuner.MirrorResonantFrequency;
                        }

                        // StrongID is copied with no presence test, and only in this branch. The
                        // tuner settings built by the other clients never receive a StrongID.
                        tunerFactorySetting.StrongID = tuner.StrongID;

                        // The nominal groove spacing and the phi neutral angle below are also read
                        // only by the configClient_2017_04_ branch.
                        if (tuner.NominalGrooveSpacingSpecified)
                        {
                            tunerFactorySetting.NominalGrooveSpacing = tuner.NominalGrooveSpacing;
                        }

                        if (tuner.NominalPhiNeutralAngleSpecified)
                        {
                            tunerFactorySetting.NominalPhiNeutralAngle = tuner.NominalPhiNeutralAngle;
                        }

                        if (tuner.TunerTECControlParameters != null)
                        {
                            // The tuner TEC control gains are copied into a new PIDType, so the
                            // result does not share the reply's object.
                            tunerFactorySetting.TunerTECControlParameters = new PIDType(
                                    tuner.TunerTECControlParameters.P,
                                    tuner.TunerTECControlParameters.I,
                                    tuner.TunerTECControlParameters.D);
                        }
                
                        if (tuner.WaveNumberToMirrorDriveCalibrationTable != null)
                        {
                            // The calibration table maps wave number to mirror drive value. For
                            // example, reply entries (1000.0, 2048) and (1200.0, 30000) give
                            // {1000.0 → 2048, 1200.0 → 30000}.
                            tunerFactorySetting.WaveNumberToMirrorDriveCalibrationTable = new Dictionary<double, ushort>();

                            foreach (PRIVATE_.SELDERO_v2017_04.WaveNumberToMirrorDriveCalibrationTableTypeMap map in tuner.WaveNumberToMirrorDriveCalibrationTable)
                            {
                                // Each mirror drive value is cast to UInt16 to fit the
                                // dictionary's ushort values. A wave number that appears twice
                                // makes Add throw.
                                tunerFactorySetting.WaveNumberToMirrorDriveCalibrationTable.Add(map.waveNumber, (UInt16)map.mirrorDrive);
                            }
                        }

                        // The TEC current upper bound is copied only when the reply flags it as
                        // present.
                        if (tuner.TECCurrentUpperBoundSpecified)
                        {
                            tunerFactorySetting.TECCurrentUpperBound = tuner.TECCurrentUpperBound;
                        }

                        if (tuner.MirrorCurrentToDriveVoltageRelation != null)
                        {
                            // LineSlopeAndOffsetType is created empty and then filled by setting
                            // its properties, because, unlike the range types, it is not given its
                            // values through a constructor.
                            tunerFactorySetting.MirrorCurrentToDriveVoltageRelation = new LineSlopeAndOffsetType();

                            tunerFactorySetting.MirrorCurrentToDriveVoltageRelation.Slope = tuner.MirrorCurrentToDriveVoltageRelation.Slope;
                            tunerFactorySetting.MirrorCurrentToDriveVoltageRelation.YIntercept = tuner.MirrorCurrentToDriveVoltageRelation.YIntercept;
                        }

                        // The tuner is added only after all of its optional members have been
                        // filled, so the dictionary never holds a half-built entry.
                        tunerFactorySettingsDict.Add(tunerNumber, tunerFactorySetting);
                    }

                    // Tuners is assigned only when the reply carried a tuner list. If the list is
                    // empty, the result gets an empty dictionary, not null.
                    fsResult.Tuners = tunerFactorySettingsDict;
                }
            }
            else if (configClient_2016_05_ != null)
            {
                // The configClient_2016_05_ branch copies the same board, detector, laser and
                // tuner sections, but never sets the jitter adjustment, temperature variation,
                // warm-up timeout, StrongID, groove spacing or phi angle.
                PRIVATE_.SELDERO_v2016_05.FactorySettingsType fsRequest = configClient_2016_05_.GetFactorySettings(
                    new PRIVATE_.SELDERO_v2016_05.GetFactorySettings());

                // The ACU board copy here matches the configClient_2017_04_ branch member for
                // member, including the unconditional TargetFPGAVersion.
                if (fsRequest.ACUBoard != null)
                {
                    fsResult.ACUBoard = new ACUBoardType();

                    if (fsRequest.ACUBoard.BoardVersionSpecified)
                    {
                        fsResult.ACUBoard.BoardVersion = fsRequest.ACUBoard.BoardVersion;
                    }

                    if (fsRequest.ACUBoard.Supports921600BaudSerialLinkSpecified)
                    {
                        fsResult.ACUBoard.Supports921600BaudSerialLink = fsRequest.ACUBoard.Supports921600BaudSerialLink;
                    }

                    if (fsRequest.ACUBoard.SupportsFPGAProgramCommandSpecified)
                    {
                        fsResult.ACUBoard.SupportsFPGAProgramCommand = fsRequest.ACUBoard.SupportsFPGAProgramCommand;
                    }

                    if (fsRequest.ACUBoard.MirrorSPIPeriodSpecified)
                    {
                        fsResult.ACUBoard.MirrorSPIPeriod = (UInt16)fsRequest.ACUBoard.MirrorSPIPeriod;
                    }

                    fsResult.ACUBoard.TargetFPGAVersion = fsRequest.ACUBoard.TargetFPGAVersion;

                    if (fsRequest.ACUBoard.TunerColdPlateTECSpecified)
                    {
                        fsResult.ACUBoard.TunerColdPlateTEC = fsRequest.ACUBoard.TunerColdPlateTEC;
                    }

                    if (fsRequest.ACUBoard.SweepLUTStepSizeInWaveNumbersSpecified)
                    {
                        fsResult.ACUBoard.SweepLUTStepSizeInWaveNumbers = fsRequest.ACUBoard.SweepLUTStepSizeInWaveNumbers;
                    }
                }

                if (fsRequest.BiasDACSpecified)
                {
                    fsResult.BiasDAC = fsRequest.BiasDAC;
                }

                // The CCU board section is copied with the same rules as in the first branch.
                if (fsRequest.CCUBoard != null)
                {
                    fsResult.CCUBoard = new CCUBoardType();

                    if (fsRequest.CCUBoard.SupportsFPGAProgramCommandSpecified)
                    {
                        fsResult.CCUBoard.SupportsFPGAProgramCommand = fsRequest.CCUBoard.SupportsFPGAProgramCommand;
                    }

                    fsResult.CCUBoard.TargetFPGAVersion = fsRequest.CCUBoard.TargetFPGAVersion;

                    if (fsRequest.CCUBoard.TECPWMWidthMaxSpecified)
                    {
                        fsResult.CCUBoard.TECPWMWidthMax = fsRequest.CCUBoard.TECPWMWidthMax;
                    }
                }

                if (fsRequest.I2CConfiguration != null)
                {
                    fsResult.I2CConfiguration = new I2CConfigurationType();

                    if (fsRequest.I2CConfiguration.InterconnectBoardVersionSpecified)
                    {
                        fsResult.I2CConfiguration.InterconnectBoardVersion = fsRequest.I2CConfiguration.InterconnectBoardVersion;
                    }
                }

                // The cold-plate TEC handling is the same as above: flags for Enabled and
                // SetPoint, null tests for PID and loop cycle time.
                if (fsRequest.ColdPlateTEC != null)
                {
                    fsResult.ColdPlateTEC = new ColdPlateTECType();

                    if (fsRequest.ColdPlateTEC.EnabledSpecified)
                    {
                        fsResult.ColdPlateTEC.Enabled = fsRequest.ColdPlateTEC.Enabled;
                    }

                    if (fsRequest.ColdPlateTEC.PID != null)
                    {
                        fsResult.ColdPlateTEC.PID = new PIDType(
                            fsRequest.ColdPlateTEC.PID.P,
                            fsRequest.ColdPlateTEC.PID.I,
                            fsRequest.ColdPlateTEC.PID.D);
                    }

                    if (fsRequest.ColdPlateTEC.PIDLoopCycleTime != null)
                    {
                        fsResult.ColdPlateTEC.PIDLoopCycleTime = new Common.duration(fsRequest.ColdPlateTEC.PIDLoopCycleTime);
                    }

                    if (fsRequest.ColdPlateTEC.SetPointSpecified)
                    {
                        fsResult.ColdPlateTEC.SetPoint = (double)fsRequest.ColdPlateTEC.SetPoint;
                    }
                }

                if (fsRequest.DefaultUserSettings != null)
                {
                    // Default user settings go through the ExtractUserSettings_ overload that
                    // takes this client's user-settings type.
                    fsResult.DefaultUserSettings = ExtractUserSettings_(fsRequest.DefaultUserSettings);
                }

                if (fsRequest.DetectorTemperatureSetPointRange != null)
                {
                    fsResult.DetectorTemperatureSetPointRange = new TemperatureRangeType(
                        fsRequest.DetectorTemperatureSetPointRange.lowerBound,
                        fsRequest.DetectorTemperatureSetPointRange.upperBound);
                }

                if (fsRequest.DetectorTECPIDParameters != null)
                {
                    fsResult.DetectorTECPIDParameters = new PIDType(
                            fsRequest.DetectorTECPIDParameters.P,
                            fsRequest.DetectorTECPIDParameters.I,
                            fsRequest.DetectorTECPIDParameters.D);
                }

                // This switch is unchanged from the first branch and also has no default case.
                if (fsRequest.DetectorDarkModeSpecified)
                {
                    switch (fsRequest.DetectorDarkMode)
                    {
                        case PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_DIVIDED_BY_4:
                            {
                                fsResult.DetectorDarkMode = DetectorDarkModeType.SAMPLE_WIDTH_DIVIDED_BY_4;
                                break;
                            }
                        case PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_DIVIDED_BY_2:
                            {
                                fsResult.DetectorDarkMode = DetectorDarkModeType.SAMPLE_WIDTH_DIVIDED_BY_4;
                                break;
                            }
                        case PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH:
                            {
                                fsResult.DetectorDarkMode = DetectorDarkModeType.SAMPLE_WIDTH;
                                break;
                            }
                        case PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_TIMES_2:
                            {
                                fsResult.DetectorDarkMode = DetectorDarkModeType.SAMPLE_WIDTH_TIMES_2;
                                break;
                            }
                    }
                }

                // Stitch points are converted as in the first branch, keeping the reply order.
                if (fsRequest.LaserStitchPoints != null)
                {
                    List<LaserStitchPointType> sps = new List<LaserStitchPointType>();

                    foreach (PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeExplicit explicitType in fsRequest.LaserStitchPoints)
                    {
                        LaserStitchPointType sp = new LaserStitchPointType();

                        sp.LowerTuner = cvtToTunerNumber_(explicitType.LowerTuner);
                        sp.UpperTuner = cvtToTunerNumber_(explicitType.UpperTuner);
                        sp.WaveNumber = explicitType.WaveNumber;

                        sps.Add(sp);
                    }

                    fsResult.LaserStitchPoints = sps.ToArray();
                }

                if (fsRequest.LaserPulseDurationLimit != null)
                {
                    fsResult.LaserPulseDurationLimit = new DurationRangeType(
                        new Block.Common.duration(fsRequest.LaserPulseDurationLimit.lowerBound),
                        new Block.Common.duration(fsRequest.LaserPulseDurationLimit.upperBound));
                }

                if (fsRequest.LaserDutyCycleLimitSpecified)
                {
                    fsResult.LaserDutyCycleLimit = fsRequest.LaserDutyCycleLimit;
                }

                if (fsRequest.LightToPostDark != null)
                {
                    fsResult.LightToPostDark = new Common.duration(fsRequest.LightToPostDark);
                }

                if (fsRequest.MirrorMoveSmoothingDuration != null)
                {
                    fsResult.MirrorMoveSmoothingDuration = new Common.duration(fsRequest.MirrorMoveSmoothingDuration);
                }

                if (fsRequest.OpticsTemperatureRange != null)
                {
                    fsResult.OpticsTemperatureRange = new TemperatureRangeType(
                        fsRequest.OpticsTemperatureRange.lowerBound,
                        fsRequest.OpticsTemperatureRange.upperBound);
                }

                if (fsRequest.PreDarkToLight != null)
                {
                    fsResult.PreDarkToLight = new Common.duration(fsRequest.PreDarkToLight);
                }

                if (fsRequest.SampleDelayRange != null)
                {
                    fsResult.SampleDelayRange = new DurationRangeType(
                        new Block.Common.duration(fsRequest.SampleDelayRange.lowerBound),
                        new Block.Common.duration(fsRequest.SampleDelayRange.upperBound));
                }

                // Here each feature is parsed inside its own try block.
                if (fsRequest.SupportedFeatures != null)
                {
                    List<SupportedFeatureType> sfts = new List<SupportedFeatureType>();

                    foreach (PRIVATE_.SELDERO_v2016_05.SupportedFeatureType supportedFeature in fsRequest.SupportedFeatures)
                    {
                        // A feature name that does not parse is dropped, and the loop carries on,
                        // so the result lists only the features both enums know. For example,
                        // reply features A, X, B with X unknown give [A, B].
                        try
                        {
                            sfts.Add((SupportedFeatureType)Enum.Parse(typeof(SupportedFeatureType), supportedFeature.ToString()));
                        }
                        catch { }
                    }

                    fsResult.SupportedFeatures = sfts.ToArray();
                }

                if (fsRequest.SystemTemperatureRange != null)
                {
                    fsResult.SystemTemperatureRange = new TemperatureRangeType(
                        fsRequest.SystemTemperatureRange.lowerBound,
                        fsRequest.SystemTemperatureRange.upperBound);
                }

                if (fsRequest.ToggleSwitchInitialValues != null)
                {
                    // Initial switch states are parsed by name without a try block, so an unknown
                    // switch or state name still throws, as in the first branch.
                    fsResult.ToggleSwitchInitialValues = new Dictionary<ToggleSwitchType, ToggleStateType>();

                    foreach (PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeSwitchAndValue switchAndValue in fsRequest.ToggleSwitchInitialValues)
                    {
                        ToggleSwitchType sw = (ToggleSwitchType)Enum.Parse(typeof(ToggleSwitchType), switchAndValue.Switch.ToString());
                        ToggleStateType iv = (ToggleStateType)Enum.Parse(typeof(ToggleStateType), switchAndValue.InitialValue.ToString());

                        fsResult.ToggleSwitchInitialValues.Add(sw, iv);
                    }
                }

                // The tuner loop matches the first branch except that StrongID, groove spacing and
                // phi angle are never read.
                if (fsRequest.Tuners != null)
                {
                    Dictionary<TunerNumberType, TunerFactorySettingsType> tunerFactorySettingsDict = new Dictionary<TunerNumberType, TunerFactorySettingsType>();

                    foreach (PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeTuner tuner in fsRequest.Tuners)
                    {
                        TunerNumberType tunerNumber = cvtToTunerNumber_(tuner.Tuner);
                        TunerFactorySettingsType tunerFactorySetting = new TunerFactorySettingsType();

                        if (tuner.InterleavedScanLag != null)
                        {
                            // The interleaved scan lag is built from the AllowedRange bounds and
                            // Default, as above.
                            tunerFactorySetting.InterleavedScanLag = new InterleavedScanLagType(
                                    new InterleavedScanLagType.AllowedType(tuner.InterleavedScanLag.AllowedRange.lowerBound, tuner.InterleavedScanLag.AllowedRange.upperBound),
                                    tuner.InterleavedScanLag.Default);
                        }

                        if (tuner.LaserOperationTemperatures != null)
                        {
                            tunerFactorySetting.LaserOperationTemperatures = new TemperatureRangeType(
                                tuner.LaserOperationTemperatures.lowerBound,
                                tuner.LaserOperationTemperatures.upperBound);
                        }

                        if (tuner.LaserWaveNumberRanges != null)
                        {
                            tunerFactorySetting.LaserWaveNumberRanges = new WaveNumberRangeType(
                                tuner.LaserWaveNumberRanges.lowerBound,
                                tuner.LaserWaveNumberRanges.upperBound);
                        }

                        if (tuner.LaserPumpingVoltageBounds != null)
                        {
                            tunerFactorySetting.LaserPumpingVoltageBounds = new VoltageRangeType(
                                    tuner.LaserPumpingVoltageBounds.lowerBound,
                                    tuner.LaserPumpingVoltageBounds.upperBound);
                        }

                        if (tuner.LaserVariablePumpingVoltage != null)
                        {
                            // The pumping voltage map is keyed by wave number, and a duplicate key
                            // throws.
                            tunerFactorySetting.LaserVariablePumpingVoltage = new Dictionary<double, double>();

                            foreach (PRIVATE_.SELDERO_v2016_05.TunerFactorySettingsTypePumpingVoltage v in tuner.LaserVariablePumpingVoltage)
                            {
                                tunerFactorySetting.LaserVariablePumpingVoltage.Add(v.waveNumber, v.Value);
                            }
                        }

                        if (tuner.LaserMaximumPumpingCurrentSpecified)
                        {
                            tunerFactorySetting.LaserMaximumPumpingCurrent = tuner.LaserMaximumPumpingCurrent;
                        }

                        if (tuner.LaserVoltageSettleTime != null)
                        {
                            tunerFactorySetting.LaserVoltageSettleTime = new Common.duration(tuner.LaserVoltageSettleTime);
                        }

                        if (tuner.MirrorMovementRange != null)
                        {
                            tunerFactorySetting.MirrorMovementRange = new MirrorDACRangeType(
                                    (UInt16)tuner.MirrorMovementRange.lowerBound,
                                    (UInt16)tuner.MirrorMovementRange.upperBound);
                        }

                        if (tuner.MirrorOperationFrequencySpecified)
                        {
                            tunerFactorySetting.MirrorOperationFrequency = tuner.MirrorOperationFrequency;
                        }

                        if (tuner.MirrorResonantFrequencySpecified)
                        {
                            tunerFactorySetting.MirrorResonantFrequency = tuner.MirrorResonantFrequency;
                        }

                        if (tuner.TunerTECControlParameters != null)
                        {
                            tunerFactorySetting.TunerTECControlParameters = new PIDType(
                                    tuner.TunerTECControlParameters.P,
                                    tuner.TunerTECControlParameters.I,
                                    tuner.TunerTECControlParameters.D);
                        }

                        // This client's reply names its table
                        // WaveNumberToDriveVoltageCalibrationTable. The code stores it in the
                        // common WaveNumberToMirrorDriveCalibrationTable member.
                        if (tuner.WaveNumberToDriveVoltageCalibrationTable != null)
                        {
                            tunerFactorySetting.WaveNumberToMirrorDriveCalibrationTable = new Dictionary<double, ushort>();

                            foreach (PRIVATE_.SELDERO_v2016_05.WaveNumberToDriveVoltageCalibrationTableTypeMap map in tuner.WaveNumberToDriveVoltageCalibrationTable)
                            {
                                // Each entry's drivingVoltage is cast to UInt16 and stored under
                                // its waveNumber, so the common table has the same shape whichever
                                // client supplied it.
                                tunerFactorySetting.WaveNumberToMirrorDriveCalibrationTable.Add(map.waveNumber, (UInt16)map.drivingVoltage);
                            }
                        }

                        if (tuner.TECCurrentUpperBoundSpecified)
                        {
                            tunerFactorySetting.TECCurrentUpperBound = tuner.TECCurrentUpperBound;
                        }

                        if (tuner.MirrorCurrentToDriveVoltageRelation != null)
                        {
                            // The current-to-voltage line is filled through its Slope and
                            // YIntercept properties, as in the first branch.
                            tunerFactorySetting.MirrorCurrentToDriveVoltageRelation = new LineSlopeAndOffsetType();

                            tunerFactorySetting.MirrorCurrentToDriveVoltageRelation.Slope = tuner.MirrorCurrentToDriveVoltageRelation.Slope;
                            tunerFactorySetting.MirrorCurrentToDriveVoltageRelation.YIntercept = tuner.MirrorCurrentToDriveVoltageRelation.YIntercept;
                        }

                        tunerFactorySettingsDict.Add(tunerNumber, tunerFactorySetting);
                    }

                    fsResult.Tuners = tunerFactorySettingsDict;
                }
            }
            else if (configClient_2015_05_ != null)
            {
                // The configClient_2015_05_ branch has no ACU board, CCU board, I2C or cold-plate
                // TEC sections, so those result members stay unassigned when this client answers.
                PRIVATE_.SELDERO_v2015_05.FactorySettingsType fsRequest = configClient_2015_05_.GetFactorySettings(
                    new PRIVATE_.SELDERO_v2015_05.GetFactorySettings());

                if (fsRequest.BiasDACSpecified)
                {
                    fsResult.BiasDAC = fsRequest.BiasDAC;
                }

                // User settings, the detector set point range, the detector PID gains and the dark
                // mode are copied in the same order as in the two branches above.
                if (fsRequest.DefaultUserSettings != null)
                {
                    fsResult.DefaultUserSettings = ExtractUserSettings_(fsRequest.DefaultUserSettings);
                }

                if (fsRequest.DetectorTemperatureSetPointRange != null)
                {
                    fsResult.DetectorTemperatureSetPointRange = new TemperatureRangeType(
                        fsRequest.DetectorTemperatureSetPointRange.lowerBound,
                        fsRequest.DetectorTemperatureSetPointRange.upperBound);
                }

                if (fsRequest.DetectorTECPIDParameters != null)
                {
                    fsResult.DetectorTECPIDParameters = new PIDType(
                            fsRequest.DetectorTECPIDParameters.P,
                            fsRequest.DetectorTECPIDParameters.I,
                            fsRequest.DetectorTECPIDParameters.D);
                }

                if (fsRequest.DetectorDarkModeSpecified)
                {
                    // The dark mode switch again has no default, so an unmatched value leaves the
                    // result's member unassigned.
                    switch (fsRequest.DetectorDarkMode)
                    {
                        case PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_DIVIDED_BY_4:
                            {
                                fsResult.DetectorDarkMode = DetectorDarkModeType.SAMPLE_WIDTH_DIVIDED_BY_4;
                                break;
                            }
                        case PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_DIVIDED_BY_2:
                            {
                                fsResult.DetectorDarkMode = DetectorDarkModeType.SAMPLE_WIDTH_DIVIDED_BY_4;
                                break;
                            }
                        case PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH:
                            {
                                fsResult.DetectorDarkMode = DetectorDarkModeType.SAMPLE_WIDTH;
                                break;
                            }
                        case PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_TIMES_2:
                            {
                                fsResult.DetectorDarkMode = DetectorDarkModeType.SAMPLE_WIDTH_TIMES_2;
                                break;
                            }
                    }
                }

                // Stitch points are converted through cvtToTunerNumber_ in reply order.
                if (fsRequest.LaserStitchPoints != null)
                {
                    List<LaserStitchPointType> sps = new List<LaserStitchPointType>();

                    foreach (PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeExplicit explicitType in fsRequest.LaserStitchPoints)
                    {
                        LaserStitchPointType sp = new LaserStitchPointType();

                        sp.LowerTuner = cvtToTunerNumber_(explicitType.LowerTuner);
                        sp.UpperTuner = cvtToTunerNumber_(explicitType.UpperTuner);
                        sp.WaveNumber = explicitType.WaveNumber;

                        sps.Add(sp);
                    }

                    fsResult.LaserStitchPoints = sps.ToArray();
                }

                if (fsRequest.LaserPulseDurationLimit != null)
                {
                    fsResult.LaserPulseDurationLimit = new DurationRangeType(
                        new Block.Common.duration(fsRequest.LaserPulseDurationLimit.lowerBound),
                        new Block.Common.duration(fsRequest.LaserPulseDurationLimit.upperBound));
                }

                if (fsRequest.LaserDutyCycleLimitSpecified)
                {
                    fsResult.LaserDutyCycleLimit = fsRequest.LaserDutyCycleLimit;
                }

                if (fsRequest.LightToPostDark != null)
                {
                    fsResult.LightToPostDark = new Common.duration(fsRequest.LightToPostDark);
                }

                if (fsRequest.MirrorMoveSmoothingDuration != null)
                {
                    fsResult.MirrorMoveSmoothingDuration = new Common.duration(fsRequest.MirrorMoveSmoothingDuration);
                }

                if (fsRequest.OpticsTemperatureRange != null)
                {
                    fsResult.OpticsTemperatureRange = new TemperatureRangeType(
                        fsRequest.OpticsTemperatureRange.lowerBound,
                        fsRequest.OpticsTemperatureRange.upperBound);
                }

                if (fsRequest.PreDarkToLight != null)
                {
                    fsResult.PreDarkToLight = new Common.duration(fsRequest.PreDarkToLight);
                }

                if (fsRequest.SampleDelayRange != null)
                {
                    fsResult.SampleDelayRange = new DurationRangeType(
                        new Block.Common.duration(fsRequest.SampleDelayRange.lowerBound),
                        new Block.Common.duration(fsRequest.SampleDelayRange.upperBound));
                }

                if (fsRequest.SupportedFeatures != null)
                {
                    List<SupportedFeatureType> sfts = new List<SupportedFeatureType>();

                    // Features are parsed one by one inside try blocks, so unknown names are
                    // skipped rather than ending the call.
                    foreach (PRIVATE_.SELDERO_v2015_05.SupportedFeatureType supportedFeature in fsRequest.SupportedFeatures)
                    {
                        try
                        {
                            sfts.Add((SupportedFeatureType)Enum.Parse(typeof(SupportedFeatureType), supportedFeature.ToString()));
                        }
                        catch { }
                    }

                    fsResult.SupportedFeatures = sfts.ToArray();
                }

                if (fsRequest.SystemTemperatureRange != null)
                {
                    fsResult.SystemTemperatureRange = new TemperatureRangeType(
                        fsRequest.SystemTemperatureRange.lowerBound,
                        fsRequest.SystemTemperatureRange.upperBound);
                }

                if (fsRequest.ToggleSwitchInitialValues != null)
                {
                    // A repeated switch in the reply still makes Dictionary.Add throw here.
                    fsResult.ToggleSwitchInitialValues = new Dictionary<ToggleSwitchType, ToggleStateType>();

                    foreach (PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeSwitchAndValue switchAndValue in fsRequest.ToggleSwitchInitialValues)
                    {
                        ToggleSwitchType sw = (ToggleSwitchType)Enum.Parse(typeof(ToggleSwitchType), switchAndValue.Switch.ToString());
                        ToggleStateType iv = (ToggleStateType)Enum.Parse(typeof(ToggleStateType), switchAndValue.InitialValue.ToString());

                        fsResult.ToggleSwitchInitialValues.Add(sw, iv);
                    }
                }

                if (fsRequest.Tuners != null)
                {
                    Dictionary<TunerNumberType, TunerFactorySettingsType> tunerFactorySettingsDict = new Dictionary<TunerNumberType, TunerFactorySettingsType>();

                    // The per-tuner copy keeps the interleaved scan lag and the current-to-voltage
                    // relation. The dictionary key is the converted tuner number.
                    foreach (PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeTuner tuner in fsRequest.Tuners)
                    {
                        TunerNumberType tunerNumber = cvtToTunerNumber_(tuner.Tuner);
                        TunerFactorySettingsType tunerFactorySetting = new TunerFactorySettingsType();

                        if (tuner.InterleavedScanLag != null)
                        {
                            tunerFactorySetting.InterleavedScanLag = new InterleavedScanLagType(
                                    new InterleavedScanLagType.AllowedType(tuner.InterleavedScanLag.AllowedRange.lowerBound, tuner.InterleavedScanLag.AllowedRange.upperBound),
                                    tuner.InterleavedScanLag.Default);
                        }

                        if (tuner.LaserOperationTemperatures != null)
                        {
                            tunerFactorySetting.LaserOperationTemperatures = new TemperatureRangeType(
                                tuner.LaserOperationTemperatures.lowerBound,
                                tuner.LaserOperationTemperatures.upperBound);
                        }

                        if (tuner.LaserWaveNumberRanges != null)
                        {
                            tunerFactorySetting.LaserWaveNumberRanges = new WaveNumberRangeType(
                                tuner.LaserWaveNumberRanges.lowerBound,
                                tuner.LaserWaveNumberRanges.upperBound);
                        }

                        if (tuner.LaserPumpingVoltageBounds != null)
                        {
                            tunerFactorySetting.LaserPumpingVoltageBounds = new VoltageRangeType(
                                    tuner.LaserPumpingVoltageBounds.lowerBound,
                                    tuner.LaserPumpingVoltageBounds.upperBound);
                        }

                        if (tuner.LaserVariablePumpingVoltage != null)
                        {
                            tunerFactorySetting.LaserVariablePumpingVoltage = new Dictionary<double, double>();

                            foreach (PRIVATE_.SELDERO_v2015_05.TunerFactorySettingsTypePumpingVoltage v in tuner.LaserVariablePumpingVoltage)
                            {
                                tunerFactorySetting.LaserVariablePumpingVoltage.Add(v.waveNumber, v.Value);
                            }
                        }

                        if (tuner.LaserMaximumPumpingCurrentSpecified)
                        {
                            tunerFactorySetting.LaserMaximumPumpingCurrent = tuner.LaserMaximumPumpingCurrent;
                        }

                        if (tuner.LaserVoltageSettleTime != null)
                        {
                            tunerFactorySetting.LaserVoltageSettleTime = new Common.duration(tuner.LaserVoltageSettleTime);
                        }

                        if (tuner.MirrorMovementRange != null)
                        {
                            tunerFactorySetting.MirrorMovementRange = new MirrorDACRangeType(
                                    (UInt16)tuner.MirrorMovementRange.lowerBound,
                                    (UInt16)tuner.MirrorMovementRange.upperBound);
                        }

                        if (tuner.MirrorOperationFrequencySpecified)
                        {
                            tunerFactorySetting.MirrorOperationFrequency = tuner.MirrorOperationFrequency;
                        }

                        if (tuner.MirrorResonantFrequencySpecified)
                        {
                            tunerFactorySetting.MirrorResonantFrequency = tuner.MirrorResonantFrequency;
                        }

                        if (tuner.TunerTECControlParameters != null)
                        {
                            tunerFactorySetting.TunerTECControlParameters = new PIDType(
                                    tuner.TunerTECControlParameters.P,
                                    tuner.TunerTECControlParameters.I,
                                    tuner.TunerTECControlParameters.D);
                        }

                        // The calibration table comes from the drive voltage table, as in the
                        // configClient_2016_05_ branch, with drivingVoltage cast to UInt16.
                        if (tuner.WaveNumberToDriveVoltageCalibrationTable != null)
                        {
                            tunerFactorySetting.WaveNumberToMirrorDriveCalibrationTable = new Dictionary<double, ushort>();

                            foreach (PRIVATE_.SELDERO_v2015_05.WaveNumberToDriveVoltageCalibrationTableTypeMap map in tuner.WaveNumberToDriveVoltageCalibrationTable)
                            {
                                tunerFactorySetting.WaveNumberToMirrorDriveCalibrationTable.Add(map.waveNumber, (UInt16)map.drivingVoltage);
                            }
                        }

                        if (tuner.TECCurrentUpperBoundSpecified)
                        {
                            tunerFactorySetting.TECCurrentUpperBound = tuner.TECCurrentUpperBound;
                        }

                        if (tuner.MirrorCurrentToDriveVoltageRelation != null)
                        {
                            tunerFactorySetting.MirrorCurrentToDriveVoltageRelation = new LineSlopeAndOffsetType();

                            tunerFactorySetting.MirrorCurrentToDriveVoltageRelation.Slope = tuner.MirrorCurrentToDriveVoltageRelation.Slope;
                            tunerFactorySetting.MirrorCurrentToDriveVoltageRelation.YIntercept = tuner.MirrorCurrentToDriveVoltageRelation.YIntercept;
                        }

                        tunerFactorySettingsDict.Add(tunerNumber, tunerFactorySetting);
                    }

                    fsResult.Tuners = tunerFactorySettingsDict;
                }
            }
            else if (configClient_2014_07_ != null)
            {
                // The configClient_2014_07_ branch also omits the mirror move smoothing duration
                // and the toggle switch initial values. Its tuners carry no interleaved scan lag
                // and no current-to-voltage relation.
                PRIVATE_.SELDERO_v2014_07.FactorySettingsType fsRequest = configClient_2014_07_.GetFactorySettings(
                    new PRIVATE_.SELDERO_v2014_07.GetFactorySettings());

                if (fsRequest.BiasDACSpecified)
                {
                    fsResult.BiasDAC = fsRequest.BiasDAC;
                }

                if (fsRequest.DefaultUserSettings != null)
                {
                    // Default user settings are extracted through the overload for this client's
                    // types.
                    fsResult.DefaultUserSettings = ExtractUserSettings_(fsRequest.DefaultUserSettings);
                }

                if (fsRequest.DetectorTemperatureSetPointRange != null)
                {
                    fsResult.DetectorTemperatureSetPointRange = new TemperatureRangeType(
                        fsRequest.DetectorTemperatureSetPointRange.lowerBound,
                        fsRequest.DetectorTemperatureSetPointRange.upperBound);
                }

                if (fsRequest.DetectorTECPIDParameters != null)
                {
                    fsResult.DetectorTECPIDParameters = new PIDType(
                            fsRequest.DetectorTECPIDParameters.P,
                            fsRequest.DetectorTECPIDParameters.I,
                            fsRequest.DetectorTECPIDParameters.D);
                }

                if (fsRequest.DetectorDarkModeSpecified)
                {
                    // The dark mode mapping here follows the same case list as the other branches
                    // and likewise has no default case.
                    switch (fsRequest.DetectorDarkMode)
                    {
                        case PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_DIVIDED_BY_4:
                            {
                                fsResult.DetectorDarkMode = DetectorDarkModeType.SAMPLE_WIDTH_DIVIDED_BY_4;
                                break;
                            }
                        case PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_DIVIDED_BY_2:
                            {
                                fsResult.DetectorDarkMode = DetectorDarkModeType.SAMPLE_WIDTH_DIVIDED_BY_4; 
                                break;
                            }
                        case PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH:
                            {
                                fsResult.DetectorDarkMode = DetectorDarkModeType.SAMPLE_WIDTH;
                                break;
                            }
                        case PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_TIMES_2:
                            {
                                fsResult.DetectorDarkMode = DetectorDarkModeType.SAMPLE_WIDTH_TIMES_2;
                                break;
                            }
                    }
                }

                if (fsRequest.LaserStitchPoints != null)
                {
                    List<LaserStitchPointType> sps = new List<LaserStitchPointType>();

                    foreach (PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeExplicit explicitType in fsRequest.LaserStitchPoints)
                    {
                        LaserStitchPointType sp = new LaserStitchPointType();

                        sp.LowerTuner = cvtToTunerNumber_(explicitType.LowerTuner);
                        sp.UpperTuner = cvtToTunerNumber_(explicitType.UpperTuner);
                        sp.WaveNumber = explicitType.WaveNumber;

                        sps.Add(sp);
                    }

                    fsResult.LaserStitchPoints = sps.ToArray();
                }

                if (fsRequest.LaserPulseDurationLimit != null)
                {
                    fsResult.LaserPulseDurationLimit = new DurationRangeType(
                        new Block.Common.duration(fsRequest.LaserPulseDurationLimit.lowerBound),
                        new Block.Common.duration(fsRequest.LaserPulseDurationLimit.upperBound));
                }

                if (fsRequest.LaserDutyCycleLimitSpecified)
                {
                    fsResult.LaserDutyCycleLimit = fsRequest.LaserDutyCycleLimit;
                }

                if (fsRequest.LightToPostDark != null)
                {
                    fsResult.LightToPostDark = new Common.duration(fsRequest.LightToPostDark);
                }

                // PreDarkToLight is read before OpticsTemperatureRange here, unlike in the other
                // branches. The order has no effect because each assignment writes a different
                // member.
                if (fsRequest.PreDarkToLight != null)
                {
                    fsResult.PreDarkToLight = new Common.duration(fsRequest.PreDarkToLight);
                }

                if (fsRequest.OpticsTemperatureRange != null)
                {
                    fsResult.OpticsTemperatureRange = new TemperatureRangeType(
                        fsRequest.OpticsTemperatureRange.lowerBound,
                        fsRequest.OpticsTemperatureRange.upperBound);
                }

                if (fsRequest.SampleDelayRange != null)
                {
                    fsResult.SampleDelayRange = new DurationRangeType(
                        new Block.Common.duration(fsRequest.SampleDelayRange.lowerBound),
                        new Block.Common.duration(fsRequest.SampleDelayRange.upperBound));
                }

                if (fsRequest.SystemTemperatureRange != null)
                {
                    fsResult.SystemTemperatureRange = new TemperatureRangeType(
                        fsRequest.SystemTemperatureRange.lowerBound,
                        fsRequest.SystemTemperatureRange.upperBound);
                }

                if (fsRequest.Tuners != null)
                {
                    Dictionary<TunerNumberType, TunerFactorySettingsType> tunerFactorySettingsDict = new Dictionary<TunerNumberType, TunerFactorySettingsType>();

                    // Each tuner's settings are built from this client's tuner type, which offers
                    // fewer elements, so the interleaved scan lag and current-to-voltage line stay
                    // unassigned.
                    foreach (PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeTuner tuner in fsRequest.Tuners)
                    {
                        TunerNumberType tunerNumber = cvtToTunerNumber_(tuner.Tuner);
                        TunerFactorySettingsType tunerFactorySetting = new TunerFactorySettingsType();

                        if (tuner.LaserOperationTemperatures != null)
                        {
                            tunerFactorySetting.LaserOperationTemperatures = new TemperatureRangeType(
                                tuner.LaserOperationTemperatures.lowerBound,
                                tuner.LaserOperationTemperatures.upperBound);
                        }

                        if (tuner.LaserWaveNumberRanges != null)
                        {
                            tunerFactorySetting.LaserWaveNumberRanges = new WaveNumberRangeType(
                                tuner.LaserWaveNumberRanges.lowerBound,
                                tuner.LaserWaveNumberRanges.upperBound);
                        }

                        if (tuner.LaserPumpingVoltageBounds != null)
                        {
                            tunerFactorySetting.LaserPumpingVoltageBounds = new VoltageRangeType(
                                    tuner.LaserPumpingVoltageBounds.lowerBound,
                                    tuner.LaserPumpingVoltageBounds.upperBound);
                        }

                        if (tuner.LaserVariablePumpingVoltage != null)
                        {
                            tunerFactorySetting.LaserVariablePumpingVoltage = new Dictionary<double, double>();

                            foreach (PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsTypePumpingVoltage v in tuner.LaserVariablePumpingVoltage)
                            {
                                tunerFactorySetting.LaserVariablePumpingVoltage.Add(v.waveNumber, v.Value);
                            }
                        }

                        if (tuner.LaserMaximumPumpingCurrentSpecified)
                        {
                            tunerFactorySetting.LaserMaximumPumpingCurrent = tuner.LaserMaximumPumpingCurrent;
                        }

                        if (tuner.LaserVoltageSettleTime != null)
                        {
                            tunerFactorySetting.LaserVoltageSettleTime = new Common.duration(tuner.LaserVoltageSettleTime);
                        }

                        if (tuner.MirrorMovementRange != null)
                        {
                            tunerFactorySetting.MirrorMovementRange = new MirrorDACRangeType(
                                    (UInt16)tuner.MirrorMovementRange.lowerBound,
                                    (UInt16)tuner.MirrorMovementRange.upperBound);
                        }

                        if (tuner.MirrorOperationFrequencySpecified)
                        {
                            tunerFactorySetting.MirrorOperationFrequency = tuner.MirrorOperationFrequency;
                        }

                        if (tuner.MirrorResonantFrequencySpecified)
                        {
                            tunerFactorySetting.MirrorResonantFrequency = tuner.MirrorResonantFrequency;
                        }

                        if (tuner.TunerTECControlParameters != null)
                        {
                            tunerFactorySetting.TunerTECControlParameters = new PIDType(
                                    tuner.TunerTECControlParameters.P,
                                    tuner.TunerTECControlParameters.I,
                                    tuner.TunerTECControlParameters.D);
                        }

                        // The calibration table is copied from the drive voltage table, casting
                        // each drivingVoltage to UInt16. A repeated wave number throws at Add.
                        if (tuner.WaveNumberToDriveVoltageCalibrationTable != null)
                        {
                            tunerFactorySetting.WaveNumberToMirrorDriveCalibrationTable = new Dictionary<double, ushort>();

                            foreach (PRIVATE_.SELDERO_v2014_07.WaveNumberToDriveVoltageCalibrationTableTypeMap map in tuner.WaveNumberToDriveVoltageCalibrationTable)
                            {
                                tunerFactorySetting.WaveNumberToMirrorDriveCalibrationTable.Add(map.waveNumber, (UInt16)map.drivingVoltage);
                            }
                        }

                        if (tuner.TECCurrentUpperBoundSpecified)
                        {
                            tunerFactorySetting.TECCurrentUpperBound = tuner.TECCurrentUpperBound;
                        }

                        // Tuners are added under their converted numbers, so a duplicate number
                        // throws here as in the other branches.
                        tunerFactorySettingsDict.Add(tunerNumber, tunerFactorySetting);
                    }

                    fsResult.Tuners = tunerFactorySettingsDict;
                }

                // Supported features are filled after Tuners in this branch. The order does not
                // matter because the two steps write separate members.
                if (fsRequest.SupportedFeatures != null)
                {
                    List<SupportedFeatureType> sfts = new List<SupportedFeatureType>();

                    foreach (PRIVATE_.SELDERO_v2014_07.SupportedFeatureType supportedFeature in fsRequest.SupportedFeatures)
                    {
                        // Features are mapped by an explicit switch instead of Enum.Parse. A reply
                        // value that matches none of the eight cases falls through the switch, is
                        // left out of the list and raises no exception.
                        switch (supportedFeature)
                        {
                            case PRIVATE_.SELDERO_v2014_07.SupportedFeatureType.Accelerometer:
                                {
                                    sfts.Add(SupportedFeatureType.Accelerometer);
                                    break;
                                }
                            case PRIVATE_.SELDERO_v2014_07.SupportedFeatureType.PowerState_Hibernate:
                                {
                                    sfts.Add(SupportedFeatureType.PowerState_Hibernate);
                                    break;
                                }
                            case PRIVATE_.SELDERO_v2014_07.SupportedFeatureType.RangeFinder:
                                {
                                    sfts.Add(SupportedFeatureType.RangeFinder);
                                    break;
                                }
                            case PRIVATE_.SELDERO_v2014_07.SupportedFeatureType.ScanDetector:
                                {
                                    sfts.Add(SupportedFeatureType.ScanDetector);
                                    break;
                                }
                            case PRIVATE_.SELDERO_v2014_07.SupportedFeatureType.StepWaveNumberTransitionsExternallyTriggeredViaWAVESignalSupported:
                                {
                                    sfts.Add(SupportedFeatureType.StepWaveNumberTransitionsExternallyTriggeredViaWAVESignalSupported);
                                    break;
                                }
                            case PRIVATE_.SELDERO_v2014_07.SupportedFeatureType.TouchScreen:
                                {
                                    sfts.Add(SupportedFeatureType.TouchScreen);
                                    break;
                                }
                            case PRIVATE_.SELDERO_v2014_07.SupportedFeatureType.TriggerButton:
                                {
                                    sfts.Add(SupportedFeatureType.TriggerButton);
                                    break;
                                }
                            case PRIVATE_.SELDERO_v2014_07.SupportedFeatureType.WaveNumberExternallyControlledViaWAVESignalSupported:
                                {
                                    sfts.Add(SupportedFeatureType.WaveNumberExternallyControlledViaWAVESignalSupported);
                                    break;
                                }
                        }
                    }

                    // The array holds the mapped features in reply order, skipping any that no
                    // case matched. An empty reply list gives an empty array.
                    fsResult.SupportedFeatures = sfts.ToArray();
                }
            }
            else if (configClient_2014_04_ != null)
            {
                // The configClient_2014_04_ branch reads PRIVATE_.IXROTOR_15_v2014_04 types, whose
                // elements carry different names. Several of them are copied into common members
                // with other names.
                PRIVATE_.IXROTOR_15_v2014_04.FactorySettingsType fsRequest = configClient_2014_04_.GetFactorySettings(
                    new PRIVATE_.IXROTOR_15_v2014_04.GetFactorySettings());

                if (fsRequest.BiasDACSpecified)
                {
                    fsResult.BiasDAC = fsRequest.BiasDAC;
                }

                // FactoryDefaultsForUserSettings is this client's counterpart of
                // DefaultUserSettings and goes through the matching ExtractUserSettings_ overload.
                if (fsRequest.FactoryDefaultsForUserSettings != null)
                {
                    fsResult.DefaultUserSettings = ExtractUserSettings_(fsRequest.FactoryDefaultsForUserSettings);
                }

                // The CCU temperature set point range fills the common
                // DetectorTemperatureSetPointRange member.
                if (fsRequest.CCUTemperatureSetPointRange != null)
                {
                    fsResult.DetectorTemperatureSetPointRange = new TemperatureRangeType(
                        fsRequest.CCUTemperatureSetPointRange.lowerBound,
                        fsRequest.CCUTemperatureSetPointRange.upperBound);
                }

                // The CCU TEC PID gains fill the common DetectorTECPIDParameters member, built in
                // P, I, D order.
                if (fsRequest.CCUTECPIDParameters != null)
                {
                    fsResult.DetectorTECPIDParameters = new PIDType(
                            fsRequest.CCUTECPIDParameters.P,
                            fsRequest.CCUTECPIDParameters.I,
                            fsRequest.CCUTECPIDParameters.D);
                }

                // The pulse duration limit, duty cycle limit, dark and light durations and sample
                // delay range are copied as in the other branches. No dark mode, stitch points or
                // optics range are read here.
                if (fsRequest.LaserPulseDurationLimit != null)
                {
                    fsResult.LaserPulseDurationLimit = new DurationRangeType(
                        new Block.Common.duration(fsRequest.LaserPulseDurationLimit.lowerBound),
                        new Block.Common.duration(fsRequest.LaserPulseDurationLimit.upperBound));
                }

                if (fsRequest.LaserDutyCycleLimitSpecified)
                {
                    fsResult.LaserDutyCycleLimit = fsRequest.LaserDutyCycleLimit;
                }

                if (fsRequest.LightToPostDark != null)
                {
                    fsResult.LightToPostDark = new Common.duration(fsRequest.LightToPostDark);
                }

                if (fsRequest.PreDarkToLight != null)
                {
                    fsResult.PreDarkToLight = new Common.duration(fsRequest.PreDarkToLight);
                }

                if (fsRequest.SampleDelayRange != null)
                {
                    fsResult.SampleDelayRange = new DurationRangeType(
                        new Block.Common.duration(fsRequest.SampleDelayRange.lowerBound),
                        new Block.Common.duration(fsRequest.SampleDelayRange.upperBound));
                }

                // EnvironmentalOperationTemperatures fills the common SystemTemperatureRange
                // member.
                if (fsRequest.EnvironmentalOperationTemperatures != null)
                {
                    fsResult.SystemTemperatureRange = new TemperatureRangeType(
                        fsRequest.EnvironmentalOperationTemperatures.lowerBound,
                        fsRequest.EnvironmentalOperationTemperatures.upperBound);
                }

                {
                    // The bare braces only limit the scope of sfts. The block always runs,
                    // whatever the reply holds.
                    List<SupportedFeatureType> sfts = new List<SupportedFeatureType>();

                    // This client's reply is not consulted for features. SupportedFeatures is
                    // always set to exactly two entries, ScanDetector and then TouchScreen.
                    sfts.Add(SupportedFeatureType.ScanDetector);
                    sfts.Add(SupportedFeatureType.TouchScreen);

                    fsResult.SupportedFeatures = sfts.ToArray();
                }

                if (fsRequest.Tuners != null)
                {
                    Dictionary<TunerNumberType, TunerFactorySettingsType> tunerFactorySettingsDict = new Dictionary<TunerNumberType, TunerFactorySettingsType>();

                    // Tuners here get no variable pumping voltage, interleaved scan lag,
                    // calibration table or current-to-voltage relation, because the loop reads
                    // none of those elements.
                    foreach (PRIVATE_.IXROTOR_15_v2014_04.FactorySettingsTypeTuner tuner in fsRequest.Tuners)
                    {
                        TunerNumberType tunerNumber = cvtToTunerNumber_(tuner.Tuner);
                        TunerFactorySettingsType tunerFactorySetting = new TunerFactorySettingsType();

                        if (tuner.LaserOperationTemperatures != null)
                        {
                            tunerFactorySetting.LaserOperationTemperatures = new TemperatureRangeType(
                                tuner.LaserOperationTemperatures.lowerBound,
                                tuner.LaserOperationTemperatures.upperBound);
                        }

                        if (tuner.LaserWaveNumberRanges != null)
                        {
                            tunerFactorySetting.LaserWaveNumberRanges = new WaveNumberRangeType(
                                tuner.LaserWaveNumberRanges.lowerBound,
                                tuner.LaserWaveNumberRanges.upperBound);
                        }

                        if (tuner.LaserPumpingVoltageBounds != null)
                        {
                            tunerFactorySetting.LaserPumpingVoltageBounds = new VoltageRangeType(
                                    tuner.LaserPumpingVoltageBounds.lowerBound,
                                    tuner.LaserPumpingVoltageBounds.upperBound);
                        }

                        if (tuner.LaserMaximumPumpingCurrentSpecified)
                        {
                            tunerFactorySetting.LaserMaximumPumpingCurrent = tuner.LaserMaximumPumpingCurrent;
                        }

                        if (tuner.LaserVoltageSettleTime != null)
                        {
                            tunerFactorySetting.LaserVoltageSettleTime = new Common.duration(tuner.LaserVoltageSettleTime);
                        }

                        if (tuner.MirrorMovementRange != null)
                        {
                            // The mirror movement bounds are narrowed to UInt16 for
                            // MirrorDACRangeType, as in every branch.
                            tunerFactorySetting.MirrorMovementRange = new MirrorDACRangeType(
                                    (UInt16)tuner.MirrorMovementRange.lowerBound,
                                    (UInt16)tuner.MirrorMovementRange.upperBound);
                        }

                        if (tuner.MirrorOperationFrequencySpecified)
                        {
                            tunerFactorySetting.MirrorOperationFrequency = tuner.MirrorOperationFrequency;
                        }

                        if (tuner.MirrorResonantFrequencySpecified)
                        {
                            tunerFactorySetting.MirrorResonantFrequency = tuner.MirrorResonantFrequency;
                        }

                        if (tuner.TunerTECControlParameters != null)
                        {
                            tunerFactorySetting.TunerTECControlParameters = new PIDType(
                                    tuner.TunerTECControlParameters.P,
                                    tuner.TunerTECControlParameters.I,
                                    tuner.TunerTECControlParameters.D);
                        }

                        if (tuner.TECCurrentUpperBoundSpecified)
                        {
                            tunerFactorySetting.TECCurrentUpperBound = tuner.TECCurrentUpperBound;
                        }

                        // Each tuner is keyed by its converted number, and a duplicate number
                        // throws at Add.
                        tunerFactorySettingsDict.Add(tunerNumber, tunerFactorySetting);
                    }

                    fsResult.Tuners = tunerFactorySettingsDict;
                }
            }

            // The same instance created at the start is returned. Which members are set depends on
            // which client answered, and if no client was available, none are set.
            return fsResult;
        }
    }
}
