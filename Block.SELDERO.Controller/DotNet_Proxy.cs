/*
 * Converts a version-neutral factory settings object into the request type of one versioned
 * service schema and sends it in a single SetFactorySettings call. The method tests the 2017_04,
 * 2016_05 and 2015_05 manufacturing clients and then the 2014_07 config client, in that order, so
 * the first non-null one decides which schema is built and the rest are ignored. Each branch
 * copies only the members its schema has, sets the XmlSerializer Specified flags for the
 * value-type members it fills, and maps enums by member name or by an explicit switch. The
 * finished object is sent inside an OperationContextScope, after the property from
 * mkHttpReqForAuthHack_ has been passed to applyHttpRequestForAuthHack_ within that scope.
 */
namespace Block.SELDERO.Controller {
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Xml.Serialization;

    public partial class Proxy: IBasicPersistence, IConfiguration, IDeciceManagement, ILaserOperation,  ILowLevelHardwareAccess, IManufacturing,  IScanPersistence{
        /// <summary>
        /// Sends only what the caller filled in. Null reference members and nullable value members
        /// without a value are left out of the request rather than sent as defaults. If any client
        /// is present, settings must be non-null, because every branch reads it at once. The
        /// service call is the last step, so a conversion exception (a null nested bound, an
        /// unknown enum name or an unsupported feature) stops the method before anything is sent.
        /// Exceptions from the service call itself are not caught and reach the caller.
        /// </summary>
        public void SetFactorySetttings(FactorySettingsType settings) {
            // Tested first, so a proxy that holds several versioned clients always sends through
            // the 2017_04 one, and the older clients are not consulted at all.
            if (manufacturingClient_2017_04_ != null) {
                // fs starts with every member at its default value. Each block below fills one
                // member only when the matching part of settings is present, so omitted input
                // stays unset in the request.
                PRIVATE_.SELDERO_v2017_04.FactorySettingsType fs = new PRIVATE_.SELDERO_v2017_04.FactorySettingsType ();
                // The ACUBoard sub-object is created whenever the caller passes one, even if none
                // of its members has a value. An ACUBoard with nothing set therefore still yields
                // a non-null, empty ACUBoard in the request instead of none.
                if (settings.ACUBoard != null) {
                    fs.ACUBoard = new PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeACUBoard ();
                    if (settings.ACUBoard.BoardVersion.HasValue) {
                        // The explicit cast unwraps the nullable. It cannot meet a missing value
                        // here because HasValue was checked on the line above.
                        fs.ACUBoard.BoardVersion = (System.UInt32)settings.ACUBoard.BoardVersion;
                        // XmlSerializer writes a value-type member only when its matching
                        // Specified flag is true. Without this line the board version would be
                        // assigned but left out of the message. The same pairing of assignment and
                        // flag recurs for every nullable value member below.
                        fs.ACUBoard.BoardVersionSpecified = true;
                    }
                    if (settings.ACUBoard.Supports921600BaudSerialLink.HasValue) {
                        // The ?? false fallback cannot take effect after the HasValue test. It
                        // only turns the nullable into a plain bool for assignment.
                        fs.ACUBoard.Supports921600BaudSerialLink = settings.ACUBoard.Supports921600BaudSerialLink ?? false;
                        fs.ACUBoard.Supports921600BaudSerialLinkSpecified = true;
                    }
                    if (settings.ACUBoard.SupportsFPGAProgramCommand.HasValue) {
                        // Same unwrap-and-flag pattern as the baud-rate setting. A caller value of
                        // false is sent as an explicit false, because the flag depends on HasValue
                        // and not on the value.
                        fs.ACUBoard.SupportsFPGAProgramCommand = settings.ACUBoard.SupportsFPGAProgramCommand ?? false;
                        fs.ACUBoard.SupportsFPGAProgramCommandSpecified = true;
                    }
                    if (settings.ACUBoard.MirrorSPIPeriod.HasValue) {
                        // The ?? 0 fallback is unreachable after the HasValue test. The value is
                        // then cast to the unsigned type the schema uses for the period.
                        fs.ACUBoard.MirrorSPIPeriod = (UInt32)(settings.ACUBoard.MirrorSPIPeriod ?? 0);
                        fs.ACUBoard.MirrorSPIPeriodSpecified = true;
                    }
                    if (settings.ACUBoard.TargetFPGAVersion != null) {
                        // String members have no Specified flag. A null source leaves the member
                        // null, and the ?? "" fallback cannot apply inside this null check.
                        fs.ACUBoard.TargetFPGAVersion = settings.ACUBoard.TargetFPGAVersion ?? "";
                    }
                    if (settings.ACUBoard.TunerColdPlateTEC.HasValue) {
                        // The cast unwraps the nullable bool, which is known to have a value here.
                        // The flag then makes an explicit false as visible in the request as true.
                        fs.ACUBoard.TunerColdPlateTEC = (bool)settings.ACUBoard.TunerColdPlateTEC;
                        fs.ACUBoard.TunerColdPlateTECSpecified = true;
                    }
                    if (settings.ACUBoard.SweepLUTStepSizeInWaveNumbers.HasValue) {
                        // Copied with its Specified flag. The ?? 0 fallback is unreachable because
                        // HasValue was checked first.
                        fs.ACUBoard.SweepLUTStepSizeInWaveNumbers = settings.ACUBoard.SweepLUTStepSizeInWaveNumbers ?? 0;
                        fs.ACUBoard.SweepLUTStepSizeInWaveNumbersSpecified = true;
                    }
                }
                if (settings.BiasDAC.HasValue) {
                    // BiasDAC is cast to uint for the schema. It is sent only when the caller gave
                    // a value, so an unset BiasDAC never goes out as 0.
                    fs.BiasDAC = (uint)settings.BiasDAC;
                    fs.BiasDACSpecified = true;
                }
                if (settings.ColdPlateTEC != null) {
                    // As with ACUBoard, the cold-plate sub-object exists in the request whenever
                    // the caller supplied one, even if all its members are unset.
                    fs.ColdPlateTEC = new PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeColdPlateTEC ();
                    if (settings.ColdPlateTEC.Enabled.HasValue) {
                        fs.ColdPlateTEC.Enabled = settings.ColdPlateTEC.Enabled.Value;
                        fs.ColdPlateTEC.EnabledSpecified = true;
                    }
                    if (settings.ColdPlateTEC.PID != null) {
                        fs.ColdPlateTEC.PID = new PRIVATE_.SELDERO_v2017_04.PIDType ();
                        fs.ColdPlateTEC.PID.P = settings.ColdPlateTEC.PID.P;
                        fs.ColdPlateTEC.PID.I = settings.ColdPlateTEC.PID.I;
                        fs.ColdPlateTEC.PID.D = settings.ColdPlateTEC.PID.D;
                    }
                    if (settings.ColdPlateTEC.PIDLoopCycleTime != null) {
                        // durationStr is passed through unchanged as the text form of the
                        // duration. No parsing or range check happens here, so a malformed value
                        // is left to the service to reject.
                        fs.ColdPlateTEC.PIDLoopCycleTime = settings.ColdPlateTEC.PIDLoopCycleTime.durationStr;
                    }
                    if (settings.ColdPlateTEC.SetPoint.HasValue) {
                        // The set point is cast to double for the schema and sent only when the
                        // caller supplied it.
                        fs.ColdPlateTEC.SetPoint = (double)settings.ColdPlateTEC.SetPoint.Value;
                        fs.ColdPlateTEC.SetPointSpecified = true;
                    }
                }
                // CCUBoard follows the same rule: the sub-object is created whenever the caller
                // passes one, and each of its three members is copied only if present.
                if (settings.CCUBoard != null) {
                    fs.CCUBoard = new PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeCCUBoard ();
                    if (settings.CCUBoard.SupportsFPGAProgramCommand.HasValue) {
                        fs.CCUBoard.SupportsFPGAProgramCommand = settings.CCUBoard.SupportsFPGAProgramCommand ?? false;
                        fs.CCUBoard.SupportsFPGAProgramCommandSpecified = true;
                    }
                    if (settings.CCUBoard.TargetFPGAVersion != null) {
                        fs.CCUBoard.TargetFPGAVersion = settings.CCUBoard.TargetFPGAVersion ?? "";
                    }
                    if (settings.CCUBoard.TECPWMWidthMax.HasValue) {
                        // The ?? 0 fallback is unreachable after the HasValue test. The width is
                        // cast to the unsigned schema type before its flag is set.
                        fs.CCUBoard.TECPWMWidthMax = (UInt32)(settings.CCUBoard.TECPWMWidthMax ?? 0);
                        fs.CCUBoard.TECPWMWidthMaxSpecified = true;
                    }
                }
                // Both bounds are copied as given. Nothing checks that lowerBound is at most
                // upperBound, so a reversed range reaches the service unchanged.
                if (settings.DetectorTemperatureSetPointRange != null) {
                    fs.DetectorTemperatureSetPointRange = new PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeDetectorTemperatureSetPointRange ();
                    fs.DetectorTemperatureSetPointRange.lowerBound = settings.DetectorTemperatureSetPointRange.lowerBound;
                    fs.DetectorTemperatureSetPointRange.upperBound = settings.DetectorTemperatureSetPointRange.upperBound;
                }
                // The detector PID gains are copied into a fresh PIDType of this schema, in the
                // same way as the cold-plate PID above.
                if (settings.DetectorTECPIDParameters != null) {
                    fs.DetectorTECPIDParameters = new PRIVATE_.SELDERO_v2017_04.PIDType ();
                    fs.DetectorTECPIDParameters.P = settings.DetectorTECPIDParameters.P;
                    fs.DetectorTECPIDParameters.I = settings.DetectorTECPIDParameters.I;
                    fs.DetectorTECPIDParameters.D = settings.DetectorTECPIDParameters.D;
                }
                if (settings.DetectorDarkMode.HasValue) {
                    // The flag is set before the switch so each recognised mode only has to assign
                    // the enum value. For example, SAMPLE_WIDTH_TIMES_2 maps to the schema's
                    // SAMPLE_WIDTH_TIMES_2 and keeps the flag true.
                    fs.DetectorDarkModeSpecified = true;
                    switch (settings.DetectorDarkMode) {
                        case DetectorDarkModeType.SAMPLE_WIDTH_DIVIDED_BY_4:
                            fs.DetectorDarkMode = PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_DIVIDED_BY_4;
                            break;
                        case DetectorDarkModeType.SAMPLE_WIDTH_DIVIDED_BY_2:
                            fs.DetectorDarkMode = PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_DIVIDED_BY_2;
                            break;
                        case DetectorDarkModeType.SAMPLE_WIDTH:
                            fs.DetectorDarkMode = PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH;
                            break;
                        case DetectorDarkModeType.SAMPLE_WIDTH_TIMES_2:
                            fs.DetectorDarkMode = PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_TIMES_2;
                            break;
                        // A mode outside the four listed cases clears the flag again. It is then
                        // left out of the request instead of sending whatever default
                        // fs.DetectorDarkMode holds.
                        default:
                            fs.DetectorDarkModeSpecified = false;
                            break;
                    }
                }
                // The I2C sub-object is created whenever the caller passes one. Its single
                // board-version member is sent only when it has a value.
                if (settings.I2CConfiguration != null) {
                    fs.I2CConfiguration = new PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeI2CConfiguration ();
                    if (settings.I2CConfiguration.InterconnectBoardVersion.HasValue) {
                        fs.I2CConfiguration.InterconnectBoardVersion = (uint)settings.I2CConfiguration.InterconnectBoardVersion;
                        fs.I2CConfiguration.InterconnectBoardVersionSpecified = true;
                    }
                }
                
                // Both bounds are dereferenced for their durationStr. When LaserPulseDurationLimit
                // is non-null, its lowerBound and upperBound must both be non-null, or a
                // NullReferenceException ends the call before anything is sent.
                if (settings.LaserPulseDurationLimit != null) {
                    fs.LaserPulseDurationLimit = new PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeLaserPulseDurationLimit ();
                    fs.LaserPulseDurationLimit.lowerBound = settings.LaserPulseDurationLimit.lowerBound.durationStr;
                    fs.LaserPulseDurationLimit.upperBound = settings.LaserPulseDurationLimit.upperBound.durationStr;
                }
                // The duty-cycle limit is copied with its flag. The jitter adjustment, temperature
                // variation and warm-up timeout that follow are mapped only in this branch,
                // because the older schemas below have no members for them.
                if (settings.LaserDutyCycleLimit.HasValue) {
                    fs.LaserDutyCycleLimit = (double)settings.LaserDutyCycleLimit;
                    fs.LaserDutyCycleLimitSpecified = true;
                }
                if (settings.LaserDutyCycleJitterAdjustment.HasValue) {
                    fs.LaserDutyCycleJitterAdjustment = (double)settings.LaserDutyCycleJitterAdjustment;
                    fs.LaserDutyCycleJitterAdjustmentSpecified = true;
                }
                if (settings.LaserTemperatureVariationAllowed.HasValue) {
                    fs.LaserTemperatureVariationAllowed = (double)settings.LaserTemperatureVariationAllowed;
                    fs.LaserTemperatureVariationAllowedSpecified = true;
                }
                // A duration string with no Specified flag. A null source leaves the timeout out
                // of the request.
                if (settings.LaserTemperatureWarmupTimeout != null) {
                    fs.LaserTemperatureWarmupTimeout = settings.LaserTemperatureWarmupTimeout.durationStr;
                }
                if (settings.LaserStitchPoints != null) {
                    // Each stitch point becomes one Explicit entry, in the order the caller's
                    // collection enumerates, with both tuner numbers converted by
                    // cvtFromTunerNumber_. For example, two points give a two-element array.
                    List<PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeExplicit> explicitTunerStitches = new List<PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeExplicit> ();
                    foreach (LaserStitchPointType sp in settings.LaserStitchPoints) {
                        var explicitStitch = new PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeExplicit ();
                        explicitStitch.LowerTuner = cvtFromTunerNumber_ (sp.LowerTuner);
                        explicitStitch.UpperTuner = cvtFromTunerNumber_ (sp.UpperTuner);
                        explicitStitch.WaveNumber = sp.WaveNumber;
                        explicitTunerStitches.Add (explicitStitch);
                    }
                    // An empty LaserStitchPoints collection yields an empty array here. That is
                    // distinct from the null that leaves the member out entirely.
                    fs.LaserStitchPoints = explicitTunerStitches.ToArray ();
                }
                if (settings.LightToPostDark != null) {
                    // Both dark-interval durations are copied as raw durationStr text, each only
                    // when its source object is non-null.
                    fs.LightToPostDark = settings.LightToPostDark.durationStr;
                }
                if (settings.MirrorMoveSmoothingDuration != null) {
                    // Copied as raw duration text. It is absent from the 2014_07 branch, whose
                    // schema has no such member.
                    fs.MirrorMoveSmoothingDuration = settings.MirrorMoveSmoothingDuration.durationStr;
                }
                if (settings.OpticsTemperatureRange != null) {
                    // The optics range is copied bound for bound into this schema's range type,
                    // with no ordering check.
                    fs.OpticsTemperatureRange = new PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeOpticsTemperatureRange ();
                    fs.OpticsTemperatureRange.lowerBound = settings.OpticsTemperatureRange.lowerBound;
                    fs.OpticsTemperatureRange.upperBound = settings.OpticsTemperatureRange.upperBound;
                }
                if (settings.PreDarkToLight != null) {
                    fs.PreDarkToLight = settings.PreDarkToLight.durationStr;
                }
                if (settings.SampleDelayRange != null) {
                    // Like the pulse-duration limit, both bounds are dereferenced. A supplied
                    // SampleDelayRange therefore needs non-null lowerBound and upperBound.
                    fs.SampleDelayRange = new PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeSampleDelayRange ();
                    fs.SampleDelayRange.lowerBound = settings.SampleDelayRange.lowerBound.durationStr;
                    fs.SampleDelayRange.upperBound = settings.SampleDelayRange.upperBound.durationStr;
                }
                if (settings.SystemTemperatureRange != null) {
                    // The system temperature range is copied bound for bound. A null source leaves
                    // the range out.
                    fs.SystemTemperatureRange = new PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeSystemTemperatureRange ();
                    fs.SystemTemperatureRange.lowerBound = settings.SystemTemperatureRange.lowerBound;
                    fs.SystemTemperatureRange.upperBound = settings.SystemTemperatureRange.upperBound;
                }
                if (settings.ToggleSwitchInitialValues != null) {
                    List<PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeSwitchAndValue> keyValuePairs = new List<PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeSwitchAndValue> ();
                    // Each entry is converted by name. The key and value are turned into their
                    // enum member names and parsed into this schema's enums, so the two enum pairs
                    // may differ in numeric values but must share member names.
                    foreach (KeyValuePair<ToggleSwitchType, ToggleStateType> legacyKeyValuePair in settings.ToggleSwitchInitialValues) {
                        // Enum.Parse throws ArgumentException if the name does not exist in the
                        // schema enum, which aborts the whole call before sending. A value that
                        // has no name at all formats as digits, which Enum.Parse accepts as that
                        // raw number.
                        PRIVATE_.SELDERO_v2017_04.ToggleSwitchType toggleSwitchType = (PRIVATE_.SELDERO_v2017_04.ToggleSwitchType)Enum.Parse (typeof(PRIVATE_.SELDERO_v2017_04.ToggleSwitchType), legacyKeyValuePair.Key.ToString ());
                        PRIVATE_.SELDERO_v2017_04.ToggleStateType toggleStateType = (PRIVATE_.SELDERO_v2017_04.ToggleStateType)Enum.Parse (typeof(PRIVATE_.SELDERO_v2017_04.ToggleStateType), legacyKeyValuePair.Value.ToString ());
                        var newKeyValuePair = new PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeSwitchAndValue ();
                        newKeyValuePair.Switch = toggleSwitchType;
                        newKeyValuePair.InitialValue = toggleStateType;
                        keyValuePairs.Add (newKeyValuePair);
                    }
                    // One SwitchAndValue element per entry, in enumeration order. An empty
                    // collection gives an empty array rather than leaving the member null.
                    fs.ToggleSwitchInitialValues = keyValuePairs.ToArray ();
                }
                if (settings.Tuners != null) {
                    List<PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeTuner> tunersList = new List<PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeTuner> ();
                    // One schema tuner element per entry. Each entry's Value must be non-null,
                    // because its members are read below without a check.
                    foreach (KeyValuePair<TunerNumberType, TunerFactorySettingsType> keyValuePair in settings.Tuners) {
                        var tunerSettings = new PRIVATE_.SELDERO_v2017_04.FactorySettingsTypeTuner ();
                        // AllowedRange is dereferenced without a null check. An InterleavedScanLag
                        // supplied without an AllowedRange throws NullReferenceException. Default
                        // is copied as is and carries no Specified flag.
                        if (keyValuePair.Value.InterleavedScanLag != null) {
                            tunerSettings.InterleavedScanLag = new PRIVATE_.SELDERO_v2017_04.TunerFactorySettingsTypeInterleavedScanLag ();
                            tunerSettings.InterleavedScanLag.AllowedRange = new PRIVATE_.SELDERO_v2017_04.TunerFactorySettingsTypeInterleavedScanLagAllowedRange ();
                            tunerSettings.InterleavedScanLag.AllowedRange.lowerBound = keyValuePair.Value.InterleavedScanLag.AllowedRange.lowerBound;
                            tunerSettings.InterleavedScanLag.AllowedRange.upperBound = keyValuePair.Value.InterleavedScanLag.AllowedRange.upperBound;
                            tunerSettings.InterleavedScanLag.Default = keyValuePair.Value.InterleavedScanLag.Default;
                        }
                        if (keyValuePair.Value.LaserOperationTemperatures != null) {
                            tunerSettings.LaserOperationTemperatures = new PRIVATE_.SELDERO_v2017_04.TunerFactorySettingsTypeLaserOperationTemperatures ();
                            // The operation temperature bounds are copied as given, without any
                            // ordering check.
                            tunerSettings.LaserOperationTemperatures.lowerBound = keyValuePair.Value.LaserOperationTemperatures.lowerBound;
                            tunerSettings.LaserOperationTemperatures.upperBound = keyValuePair.Value.LaserOperationTemperatures.upperBound;
                        }
                        if (keyValuePair.Value.LaserWaveNumberRanges != null) {
                            tunerSettings.LaserWaveNumberRanges = new PRIVATE_.SELDERO_v2017_04.TunerFactorySettingsTypeLaserWaveNumberRanges ();
                            // The wave-number range bounds are copied as given into this schema's
                            // type.
                            tunerSettings.LaserWaveNumberRanges.lowerBound = keyValuePair.Value.LaserWaveNumberRanges.lowerBound;
                            tunerSettings.LaserWaveNumberRanges.upperBound = keyValuePair.Value.LaserWaveNumberRanges.upperBound;
                        }
                        if (keyValuePair.Value.LaserPumpingVoltageBounds != null) {
                            tunerSettings.LaserPumpingVoltageBounds = new PRIVATE_.SELDERO_v2017_04.TunerFactorySettingsTypeLaserPumpingVoltageBounds ();
                            // The pumping voltage bounds are copied as given into this schema's
                            // type.
                            tunerSettings.LaserPumpingVoltageBounds.lowerBound = keyValuePair.Value.LaserPumpingVoltageBounds.lowerBound;
                            tunerSettings.LaserPumpingVoltageBounds.upperBound = keyValuePair.Value.LaserPumpingVoltageBounds.upperBound;
                        }
                        if (keyValuePair.Value.LaserVariablePumpingVoltage != null) {
                            var pumpingVoltageMap = new List<PRIVATE_.SELDERO_v2017_04.TunerFactorySettingsTypePumpingVoltage> ();
                            // Each wave-number/voltage pair becomes one element. For example,
                            // {1000.0: 5.2, 1100.0: 5.6} gives two elements, waveNumber 1000.0
                            // with Value 5.2 and waveNumber 1100.0 with Value 5.6, in the map's
                            // enumeration order.
                            foreach (KeyValuePair<double, double> keyValuePair2 in keyValuePair.Value.LaserVariablePumpingVoltage) {
                                PRIVATE_.SELDERO_v2017_04.TunerFactorySettingsTypePumpingVoltage legacyPumpiingVoltageType = new PRIVATE_.SELDERO_v2017_04.TunerFactorySettingsTypePumpingVoltage ();
                                legacyPumpiingVoltageType.waveNumber = keyValuePair2.Key;
                                legacyPumpiingVoltageType.Value = keyValuePair2.Value;
                                pumpingVoltageMap.Add (legacyPumpiingVoltageType);
                            }
                            // An empty map yields an empty array, while a null map leaves the
                            // member null and out of the request.
                            tunerSettings.LaserVariablePumpingVoltage = pumpingVoltageMap.ToArray ();
                        }
                        if (keyValuePair.Value.LaserMaximumPumpingCurrent.HasValue) {
                            // The maximum pumping current is cast to double and sent with its flag
                            // only when the caller gave a value.
                            tunerSettings.LaserMaximumPumpingCurrent = (double)keyValuePair.Value.LaserMaximumPumpingCurrent;
                            tunerSettings.LaserMaximumPumpingCurrentSpecified = true;
                        }
                        if (keyValuePair.Value.LaserVoltageSettleTime != null) {
                            // The settle time is passed through as raw duration text.
                            tunerSettings.LaserVoltageSettleTime = keyValuePair.Value.LaserVoltageSettleTime.durationStr;
                        }
                        if (keyValuePair.Value.MirrorMovementRange != null) {
                            tunerSettings.MirrorMovementRange = new PRIVATE_.SELDERO_v2017_04.TunerFactorySettingsTypeMirrorMovementRange ();
                            // The mirror movement bounds are copied as given.
                            tunerSettings.MirrorMovementRange.lowerBound = keyValuePair.Value.MirrorMovementRange.lowerBound;
                            tunerSettings.MirrorMovementRange.upperBound = keyValuePair.Value.MirrorMovementRange.upperBound;
                        }
                        if (keyValuePair.Value.MirrorOperationFrequency.HasValue) {
                            // The operation frequency and resonant frequency are each flagged
                            // independently, so either one can be sent without the other.
                            tunerSettings.MirrorOperationFrequency = (double)keyValuePair.Value.MirrorOperationFrequency;
                            tunerSettings.MirrorOperationFrequencySpecified = true;
                        }
                        if (keyValuePair.Value.MirrorResonantFrequency.HasValue) {
                            tunerSettings.MirrorResonantFrequency = (double)keyValuePair.Value.MirrorResonantFrequency;
                            tunerSettings.MirrorResonantFrequencySpecified = true;
                        }
                        // StrongID is copied without a check, so a null source becomes null here.
                        // The member is mapped only in this branch.
                        tunerSettings.StrongID = keyValuePair.Value.StrongID;
                        // These two nullable values are assigned without touching any Specified
                        // flag, unlike the other nullable members. This method therefore leaves
                        // whether they appear in the message to the schema class.
                        if (keyValuePair.Value.NominalGrooveSpacing.HasValue) {
                            tunerSettings.NominalGrooveSpacing = keyValuePair.Value.NominalGrooveSpacing.Value;
                        }
                        if (keyValuePair.Value.NominalPhiNeutralAngle.HasValue) {
                            tunerSettings.NominalPhiNeutralAngle = keyValuePair.Value.NominalPhiNeutralAngle.Value;
                        }
                        if (keyValuePair.Value.TunerTECControlParameters != null) {
                            // The tuner TEC gains are copied into a fresh PIDType of this schema,
                            // following the same rule as the board-level PID blocks.
                            tunerSettings.TunerTECControlParameters = new PRIVATE_.SELDERO_v2017_04.PIDType ();
                            tunerSettings.TunerTECControlParameters.P = keyValuePair.Value.TunerTECControlParameters.P;
                            tunerSettings.TunerTECControlParameters.I = keyValuePair.Value.TunerTECControlParameters.I;
                            tunerSettings.TunerTECControlParameters.D = keyValuePair.Value.TunerTECControlParameters.D;
                        }
                        if (keyValuePair.Value.WaveNumberToMirrorDriveCalibrationTable != null) {
                            var waveNumberToDriveVoltageCalibrationTable = new List<PRIVATE_.SELDERO_v2017_04.WaveNumberToMirrorDriveCalibrationTableTypeMap> ();
                            // Each wave-number/drive pair becomes one element, with the ushort
                            // drive copied to mirrorDrive. For example, {1200.5: 30000} gives
                            // waveNumber 1200.5 and mirrorDrive 30000.
                            foreach (KeyValuePair<double, ushort> keyValuePair2 in keyValuePair.Value.WaveNumberToMirrorDriveCalibrationTable) {
                                PRIVATE_.SELDERO_v2017_04.WaveNumberToMirrorDriveCalibrationTableTypeMap waveNumberToDriveVoltageCalibrationTableType = new PRIVATE_.SELDERO_v2017_04.WaveNumberToMirrorDriveCalibrationTableTypeMap ();
                                waveNumberToDriveVoltageCalibrationTableType.waveNumber = keyValuePair2.Key;
                                waveNumberToDriveVoltageCalibrationTableType.mirrorDrive = keyValuePair2.Value;
                                waveNumberToDriveVoltageCalibrationTable.Add (waveNumberToDriveVoltageCalibrationTableType);
                            }
                            tunerSettings.WaveNumberToMirrorDriveCalibrationTable = waveNumberToDriveVoltageCalibrationTable.ToArray ();
                        }
                        if (keyValuePair.Value.TECCurrentUpperBound.HasValue) {
                            // The TEC current upper bound is cast to double and sent with its flag
                            // only when present.
                            tunerSettings.TECCurrentUpperBound = (double)keyValuePair.Value.TECCurrentUpperBound;
                            tunerSettings.TECCurrentUpperBoundSpecified = true;
                        }
                        if (keyValuePair.Value.MirrorCurrentToDriveVoltageRelation != null) {
                            // The slope and y-intercept are copied as a pair whenever the relation
                            // object is supplied.
                            tunerSettings.MirrorCurrentToDriveVoltageRelation = new PRIVATE_.SELDERO_v2017_04.LineSlopeAndOffsetType ();
                            tunerSettings.MirrorCurrentToDriveVoltageRelation.Slope = keyValuePair.Value.MirrorCurrentToDriveVoltageRelation.Slope;
                            tunerSettings.MirrorCurrentToDriveVoltageRelation.YIntercept = keyValuePair.Value.MirrorCurrentToDriveVoltageRelation.YIntercept;
                        }
                        // The dictionary key becomes the Tuner member. Each element of fs.Tuners
                        // therefore names its own tuner, and the array order does not have to
                        // follow tuner numbers.
                        tunerSettings.Tuner = cvtFromTunerNumber_ (keyValuePair.Key);
                        tunersList.Add (tunerSettings);
                    }
                    // An empty Tuners collection yields an empty array, and a null one leaves the
                    // member out.
                    fs.Tuners = tunersList.ToArray ();
                }
                if (settings.DefaultUserSettings != null) {
                    // The nested user defaults go through the helper paired with this schema. Each
                    // branch calls its own ExtractUserSettings variant so the result matches that
                    // branch's fs type.
                    fs.DefaultUserSettings = ExtractUserSettings_2017_04_ (settings.DefaultUserSettings);
                }
                if (settings.SupportedFeatures != null) {
                    List<PRIVATE_.SELDERO_v2017_04.SupportedFeatureType> supportedFeatures = new List<PRIVATE_.SELDERO_v2017_04.SupportedFeatureType> ();
                    // Features are mapped by name with Enum.Parse. A feature whose name the
                    // 2017_04 enum lacks throws ArgumentException, and nothing is sent.
                    foreach (SupportedFeatureType supportedFeature in settings.SupportedFeatures) {
                        supportedFeatures.Add ((PRIVATE_.SELDERO_v2017_04.SupportedFeatureType)Enum.Parse (typeof(PRIVATE_.SELDERO_v2017_04.SupportedFeatureType), supportedFeature.ToString ()));
                    }
                    fs.SupportedFeatures = supportedFeatures.ToArray ();
                }

                // The request property is created before the scope opens and applied inside it.
                HttpRequestMessageProperty req_2017_04 = mkHttpReqForAuthHack_ ();
                // OperationContextScope makes a new OperationContext current for the client's
                // InnerChannel. Anything applied to the current context inside this block affects
                // only the SetFactorySettings call made within it. Disposing the scope restores
                // the previous context even if the call throws.
                using (new OperationContextScope (manufacturingClient_2017_04_.InnerChannel)) {
                    applyHttpRequestForAuthHack_ (req_2017_04);
                    // The call is synchronous. Service faults are not caught here and reach the
                    // caller of this method.
                    manufacturingClient_2017_04_.SetFactorySettings (fs);
                }
            }else if (manufacturingClient_2016_05_ != null) {
                // A fresh 2016_05 request object, filled member by member from settings exactly as
                // in the branch above.
                PRIVATE_.SELDERO_v2016_05.FactorySettingsType fs = new PRIVATE_.SELDERO_v2016_05.FactorySettingsType ();
                // ACUBoard is handled as in the 2017_04 branch: the sub-object is created whenever
                // one is supplied, and each member is copied with its flag.
                if (settings.ACUBoard != null) {
                    fs.ACUBoard = new PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeACUBoard ();
                    if (settings.ACUBoard.BoardVersion.HasValue) {
                        fs.ACUBoard.BoardVersion = (System.UInt32)settings.ACUBoard.BoardVersion;
                        fs.ACUBoard.BoardVersionSpecified = true;
                    }
                    if (settings.ACUBoard.Supports921600BaudSerialLink.HasValue) {
                        fs.ACUBoard.Supports921600BaudSerialLink = settings.ACUBoard.Supports921600BaudSerialLink ?? false;
                        fs.ACUBoard.Supports921600BaudSerialLinkSpecified = true;
                    }
                    if (settings.ACUBoard.SupportsFPGAProgramCommand.HasValue) {
                        fs.ACUBoard.SupportsFPGAProgramCommand = settings.ACUBoard.SupportsFPGAProgramCommand ?? false;
                        fs.ACUBoard.SupportsFPGAProgramCommandSpecified = true;
                    }
                    if (settings.ACUBoard.MirrorSPIPeriod.HasValue) {
                        fs.ACUBoard.MirrorSPIPeriod = (UInt32)(settings.ACUBoard.MirrorSPIPeriod ?? 0);
                        fs.ACUBoard.MirrorSPIPeriodSpecified = true;
                    }
                    if (settings.ACUBoard.TargetFPGAVersion != null) {
                        // A null source leaves the string null, so the ?? "" fallback does not
                        // apply.
                        fs.ACUBoard.TargetFPGAVersion = settings.ACUBoard.TargetFPGAVersion ?? "";
                    }
                    if (settings.ACUBoard.TunerColdPlateTEC.HasValue) {
                        fs.ACUBoard.TunerColdPlateTEC = (bool)settings.ACUBoard.TunerColdPlateTEC;
                        fs.ACUBoard.TunerColdPlateTECSpecified = true;
                    }
                    if (settings.ACUBoard.SweepLUTStepSizeInWaveNumbers.HasValue) {
                        fs.ACUBoard.SweepLUTStepSizeInWaveNumbers = settings.ACUBoard.SweepLUTStepSizeInWaveNumbers ?? 0;
                        fs.ACUBoard.SweepLUTStepSizeInWaveNumbersSpecified = true;
                    }
                }
                if (settings.BiasDAC.HasValue) {
                    fs.BiasDAC = (uint)settings.BiasDAC;
                    fs.BiasDACSpecified = true;
                }
                // The cold-plate block is mapped exactly as above. PID gains and the duration text
                // are copied whenever their sources are present.
                if (settings.ColdPlateTEC != null) {
                    fs.ColdPlateTEC = new PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeColdPlateTEC ();
                    if (settings.ColdPlateTEC.Enabled.HasValue) {
                        fs.ColdPlateTEC.Enabled = settings.ColdPlateTEC.Enabled.Value;
                        fs.ColdPlateTEC.EnabledSpecified = true;
                    }
                    if (settings.ColdPlateTEC.PID != null) {
                        fs.ColdPlateTEC.PID = new PRIVATE_.SELDERO_v2016_05.PIDType ();
                        fs.ColdPlateTEC.PID.P = settings.ColdPlateTEC.PID.P;
                        fs.ColdPlateTEC.PID.I = settings.ColdPlateTEC.PID.I;
                        fs.ColdPlateTEC.PID.D = settings.ColdPlateTEC.PID.D;
                    }
                    if (settings.ColdPlateTEC.PIDLoopCycleTime != null) {
                        fs.ColdPlateTEC.PIDLoopCycleTime = settings.ColdPlateTEC.PIDLoopCycleTime.durationStr;
                    }
                    if (settings.ColdPlateTEC.SetPoint.HasValue) {
                        fs.ColdPlateTEC.SetPoint = (double)settings.ColdPlateTEC.SetPoint.Value;
                        fs.ColdPlateTEC.SetPointSpecified = true;
                    }
                }
                // The CCUBoard mapping is identical to the newer branch.
                if (settings.CCUBoard != null) {
                    fs.CCUBoard = new PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeCCUBoard ();
                    if (settings.CCUBoard.SupportsFPGAProgramCommand.HasValue) {
                        fs.CCUBoard.SupportsFPGAProgramCommand = settings.CCUBoard.SupportsFPGAProgramCommand ?? false;
                        fs.CCUBoard.SupportsFPGAProgramCommandSpecified = true;
                    }
                    if (settings.CCUBoard.TargetFPGAVersion != null) {
                        fs.CCUBoard.TargetFPGAVersion = settings.CCUBoard.TargetFPGAVersion ?? "";
                    }
                    if (settings.CCUBoard.TECPWMWidthMax.HasValue) {
                        fs.CCUBoard.TECPWMWidthMax = (UInt32)(settings.CCUBoard.TECPWMWidthMax ?? 0);
                        fs.CCUBoard.TECPWMWidthMaxSpecified = true;
                    }
                }
                // The range bounds are copied without an ordering check.
                if (settings.DetectorTemperatureSetPointRange != null) {
                    fs.DetectorTemperatureSetPointRange = new PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeDetectorTemperatureSetPointRange ();
                    fs.DetectorTemperatureSetPointRange.lowerBound = settings.DetectorTemperatureSetPointRange.lowerBound;
                    fs.DetectorTemperatureSetPointRange.upperBound = settings.DetectorTemperatureSetPointRange.upperBound;
                }
                if (settings.DetectorTECPIDParameters != null) {
                    fs.DetectorTECPIDParameters = new PRIVATE_.SELDERO_v2016_05.PIDType ();
                    fs.DetectorTECPIDParameters.P = settings.DetectorTECPIDParameters.P;
                    fs.DetectorTECPIDParameters.I = settings.DetectorTECPIDParameters.I;
                    fs.DetectorTECPIDParameters.D = settings.DetectorTECPIDParameters.D;
                }
                if (settings.DetectorDarkMode.HasValue) {
                    // The flag is set first and cleared by the default case, so an unknown mode is
                    // omitted rather than sent as the enum's default.
                    fs.DetectorDarkModeSpecified = true;
                    switch (settings.DetectorDarkMode) {
                        case DetectorDarkModeType.SAMPLE_WIDTH_DIVIDED_BY_4:
                            fs.DetectorDarkMode = PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_DIVIDED_BY_4;
                            break;
                        case DetectorDarkModeType.SAMPLE_WIDTH_DIVIDED_BY_2:
                            fs.DetectorDarkMode = PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_DIVIDED_BY_2;
                            break;
                        case DetectorDarkModeType.SAMPLE_WIDTH:
                            fs.DetectorDarkMode = PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH;
                            break;
                        case DetectorDarkModeType.SAMPLE_WIDTH_TIMES_2:
                            fs.DetectorDarkMode = PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_TIMES_2;
                            break;
                        default:
                            fs.DetectorDarkModeSpecified = false;
                            break;
                    }
                }
                // The I2C board version is sent only when it has a value.
                if (settings.I2CConfiguration != null) {
                    fs.I2CConfiguration = new PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeI2CConfiguration ();
                    if (settings.I2CConfiguration.InterconnectBoardVersion.HasValue) {
                        fs.I2CConfiguration.InterconnectBoardVersion = (uint)settings.I2CConfiguration.InterconnectBoardVersion;
                        fs.I2CConfiguration.InterconnectBoardVersionSpecified = true;
                    }
                }
                
                // Non-null bounds are required here, as in the newer branch, because each one is
                // dereferenced for its durationStr.
                if (settings.LaserPulseDurationLimit != null) {
                    fs.LaserPulseDurationLimit = new PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeLaserPulseDurationLimit ();
                    fs.LaserPulseDurationLimit.lowerBound = settings.LaserPulseDurationLimit.lowerBound.durationStr;
                    fs.LaserPulseDurationLimit.upperBound = settings.LaserPulseDurationLimit.upperBound.durationStr;
                }
                // In this schema the duty-cycle limit is the last laser limit. The jitter
                // adjustment, temperature variation and warm-up timeout in settings are not
                // carried over.
                if (settings.LaserDutyCycleLimit.HasValue) {
                    fs.LaserDutyCycleLimit = (double)settings.LaserDutyCycleLimit;
                    fs.LaserDutyCycleLimitSpecified = true;
                }
                if (settings.LaserStitchPoints != null) {
                    // Stitch points are converted in enumeration order, one Explicit entry each,
                    // and an empty input gives an empty array.
                    List<PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeExplicit> explicitTunerStitches = new List<PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeExplicit> ();
                    foreach (LaserStitchPointType sp in settings.LaserStitchPoints) {
                        var explicitStitch = new PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeExplicit ();
                        explicitStitch.LowerTuner = cvtFromTunerNumber_ (sp.LowerTuner);
                        explicitStitch.UpperTuner = cvtFromTunerNumber_ (sp.UpperTuner);
                        explicitStitch.WaveNumber = sp.WaveNumber;
                        explicitTunerStitches.Add (explicitStitch);
                    }
                    fs.LaserStitchPoints = explicitTunerStitches.ToArray ();
                }
                // The dark-interval and smoothing durations are passed through as raw text.
                if (settings.LightToPostDark != null) {
                    fs.LightToPostDark = settings.LightToPostDark.durationStr;
                }
                if (settings.MirrorMoveSmoothingDuration != null) {
                    fs.MirrorMoveSmoothingDuration = settings.MirrorMoveSmoothingDuration.durationStr;
                }
                if (settings.OpticsTemperatureRange != null) {
                    fs.OpticsTemperatureRange = new PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeOpticsTemperatureRange ();
                    fs.OpticsTemperatureRange.lowerBound = settings.OpticsTemperatureRange.lowerBound;
                    fs.OpticsTemperatureRange.upperBound = settings.OpticsTemperatureRange.upperBound;
                }
                if (settings.PreDarkToLight != null) {
                    fs.PreDarkToLight = settings.PreDarkToLight.durationStr;
                }
                if (settings.SampleDelayRange != null) {
                    // Both delay bounds must be non-null whenever SampleDelayRange is supplied.
                    fs.SampleDelayRange = new PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeSampleDelayRange ();
                    fs.SampleDelayRange.lowerBound = settings.SampleDelayRange.lowerBound.durationStr;
                    fs.SampleDelayRange.upperBound = settings.SampleDelayRange.upperBound.durationStr;
                }
                if (settings.SystemTemperatureRange != null) {
                    fs.SystemTemperatureRange = new PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeSystemTemperatureRange ();
                    fs.SystemTemperatureRange.lowerBound = settings.SystemTemperatureRange.lowerBound;
                    fs.SystemTemperatureRange.upperBound = settings.SystemTemperatureRange.upperBound;
                }
                if (settings.ToggleSwitchInitialValues != null) {
                    List<PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeSwitchAndValue> keyValuePairs = new List<PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeSwitchAndValue> ();
                    foreach (KeyValuePair<ToggleSwitchType, ToggleStateType> legacyKeyValuePair in settings.ToggleSwitchInitialValues) {
                        // Name-based conversion into the 2016_05 enums. A name missing there
                        // throws ArgumentException before anything is sent.
                        PRIVATE_.SELDERO_v2016_05.ToggleSwitchType toggleSwitchType = (PRIVATE_.SELDERO_v2016_05.ToggleSwitchType)Enum.Parse (typeof(PRIVATE_.SELDERO_v2016_05.ToggleSwitchType), legacyKeyValuePair.Key.ToString ());
                        PRIVATE_.SELDERO_v2016_05.ToggleStateType toggleStateType = (PRIVATE_.SELDERO_v2016_05.ToggleStateType)Enum.Parse (typeof(PRIVATE_.SELDERO_v2016_05.ToggleStateType), legacyKeyValuePair.Value.ToString ());
                        var newKeyValuePair = new PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeSwitchAndValue ();
                        newKeyValuePair.Switch = toggleSwitchType;
                        newKeyValuePair.InitialValue = toggleStateType;
                        keyValuePairs.Add (newKeyValuePair);
                    }
                    fs.ToggleSwitchInitialValues = keyValuePairs.ToArray ();
                }
                if (settings.Tuners != null) {
                    List<PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeTuner> tunersList = new List<PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeTuner> ();
                    // One tuner element per entry. Entry values must be non-null, and
                    // InterleavedScanLag needs a non-null AllowedRange.
                    foreach (KeyValuePair<TunerNumberType, TunerFactorySettingsType> keyValuePair in settings.Tuners) {
                        var tunerSettings = new PRIVATE_.SELDERO_v2016_05.FactorySettingsTypeTuner ();
                        if (keyValuePair.Value.InterleavedScanLag != null) {
                            tunerSettings.InterleavedScanLag = new PRIVATE_.SELDERO_v2016_05.TunerFactorySettingsTypeInterleavedScanLag ();
                            tunerSettings.InterleavedScanLag.AllowedRange = new PRIVATE_.SELDERO_v2016_05.TunerFactorySettingsTypeInterleavedScanLagAllowedRange ();
                            tunerSettings.InterleavedScanLag.AllowedRange.lowerBound = keyValuePair.Value.InterleavedScanLag.AllowedRange.lowerBound;
                            tunerSettings.InterleavedScanLag.AllowedRange.upperBound = keyValuePair.Value.InterleavedScanLag.AllowedRange.upperBound;
                            tunerSettings.InterleavedScanLag.Default = keyValuePair.Value.InterleavedScanLag.Default;
                        }
                        if (keyValuePair.Value.LaserOperationTemperatures != null) {
                            tunerSettings.LaserOperationTemperatures = new PRIVATE_.SELDERO_v2016_05.TunerFactorySettingsTypeLaserOperationTemperatures ();
                            tunerSettings.LaserOperationTemperatures.lowerBound = keyValuePair.Value.LaserOperationTemperatures.lowerBound;
                            tunerSettings.LaserOperationTemperatures.upperBound = keyValuePair.Value.LaserOperationTemperatures.upperBound;
                        }
                        if (keyValuePair.Value.LaserWaveNumberRanges != null) {
                            tunerSettings.LaserWaveNumberRanges = new PRIVATE_.SELDERO_v2016_05.TunerFactorySettingsTypeLaserWaveNumberRanges ();
                            tunerSettings.LaserWaveNumberRanges.lowerBound = keyValuePair.Value.LaserWaveNumberRanges.lowerBound;
                            tunerSettings.LaserWaveNumberRanges.upperBound = keyValuePair.Value.LaserWaveNumberRanges.upperBound;
                        }
                        if (keyValuePair.Value.LaserPumpingVoltageBounds != null) {
                            tunerSettings.LaserPumpingVoltageBounds = new PRIVATE_.SELDERO_v2016_05.TunerFactorySettingsTypeLaserPumpingVoltageBounds ();
                            tunerSettings.LaserPumpingVoltageBounds.lowerBound = keyValuePair.Value.LaserPumpingVoltageBounds.lowerBound;
                            tunerSettings.LaserPumpingVoltageBounds.upperBound = keyValuePair.Value.LaserPumpingVoltageBounds.upperBound;
                        }
                        if (keyValuePair.Value.LaserVariablePumpingVoltage != null) {
                            var pumpingVoltageMap = new List<PRIVATE_.SELDERO_v2016_05.TunerFactorySettingsTypePumpingVoltage> ();
                            // The pumping-voltage map converts pair by pair as in the newer
                            // branch.
                            foreach (KeyValuePair<double, double> keyValuePair2 in keyValuePair.Value.LaserVariablePumpingVoltage) {
                                PRIVATE_.SELDERO_v2016_05.TunerFactorySettingsTypePumpingVoltage legacyPumpiingVoltageType = new PRIVATE_.SELDERO_v2016_05.TunerFactorySettingsTypePumpingVoltage ();
                                legacyPumpiingVoltageType.waveNumber = keyValuePair2.Key;
                                legacyPumpiingVoltageType.Value = keyValuePair2.Value;
                                pumpingVoltageMap.Add (legacyPumpiingVoltageType);
                            }
                            tunerSettings.LaserVariablePumpingVoltage = pumpingVoltageMap.ToArray ();
                        }
                        if (keyValuePair.Value.LaserMaximumPumpingCurrent.HasValue) {
                            tunerSettings.LaserMaximumPumpingCurrent = (double)keyValuePair.Value.LaserMaximumPumpingCurrent;
                            tunerSettings.LaserMaximumPumpingCurrentSpecified = true;
                        }
                        if (keyValuePair.Value.LaserVoltageSettleTime != null) {
                            tunerSettings.LaserVoltageSettleTime = keyValuePair.Value.LaserVoltageSettleTime.durationStr;
                        }
                        if (keyValuePair.Value.MirrorMovementRange != null) {
                            tunerSettings.MirrorMovementRange = new PRIVATE_.SELDERO_v2016_05.TunerFactorySettingsTypeMirrorMovementRange ();
                            tunerSettings.MirrorMovementRange.lowerBound = keyValuePair.Value.MirrorMovementRange.lowerBound;
                            tunerSettings.MirrorMovementRange.upperBound = keyValuePair.Value.MirrorMovementRange.upperBound;
                        }
                        if (keyValuePair.Value.MirrorOperationFrequency.HasValue) {
                            tunerSettings.MirrorOperationFrequency = (double)keyValuePair.Value.MirrorOperationFrequency;
                            tunerSettings.MirrorOperationFrequencySpecified = true;
                        }
                        if (keyValuePair.Value.MirrorResonantFrequency.HasValue) {
                            tunerSettings.MirrorResonantFrequency = (double)keyValuePair.Value.MirrorResonantFrequency;
                            tunerSettings.MirrorResonantFrequencySpecified = true;
                        }
                        // This schema has no StrongID, NominalGrooveSpacing or
                        // NominalPhiNeutralAngle members, so those tuner values are not carried
                        // over.
                        if (keyValuePair.Value.TunerTECControlParameters != null) {
                            tunerSettings.TunerTECControlParameters = new PRIVATE_.SELDERO_v2016_05.PIDType ();
                            tunerSettings.TunerTECControlParameters.P = keyValuePair.Value.TunerTECControlParameters.P;
                            tunerSettings.TunerTECControlParameters.I = keyValuePair.Value.TunerTECControlParameters.I;
                            tunerSettings.TunerTECControlParameters.D = keyValuePair.Value.TunerTECControlParameters.D;
                        }
                        if (keyValuePair.Value.WaveNumberToMirrorDriveCalibrationTable != null) {
                            var waveNumberToDriveVoltageCalibrationTable = new List<PRIVATE_.SELDERO_v2016_05.WaveNumberToDriveVoltageCalibrationTableTypeMap> ();
                            // This schema names the table WaveNumberToDriveVoltageCalibrationTable
                            // and its value drivingVoltage. The same ushort fills it, so {1200.5:
                            // 30000} gives waveNumber 1200.5 and drivingVoltage 30000.
                            foreach (KeyValuePair<double, ushort> keyValuePair2 in keyValuePair.Value.WaveNumberToMirrorDriveCalibrationTable) {
                                PRIVATE_.SELDERO_v2016_05.WaveNumberToDriveVoltageCalibrationTableTypeMap waveNumberToDriveVoltageCalibrationTableType = new PRIVATE_.SELDERO_v2016_05.WaveNumberToDriveVoltageCalibrationTableTypeMap ();
                                waveNumberToDriveVoltageCalibrationTableType.waveNumber = keyValuePair2.Key;
                                waveNumberToDriveVoltageCalibrationTableType.drivingVoltage = keyValuePair2.Value;
                                waveNumberToDriveVoltageCalibrationTable.Add (waveNumberToDriveVoltageCalibrationTableType);
                            }
                            tunerSettings.WaveNumberToDriveVoltageCalibrationTable = waveNumberToDriveVoltageCalibrationTable.ToArray ();
                        }
                        if (keyValuePair.Value.TECCurrentUpperBound.HasValue) {
                            tunerSettings.TECCurrentUpperBound = (double)keyValuePair.Value.TECCurrentUpperBound;
                            tunerSettings.TECCurrentUpperBoundSpecified = true;
                        }
                        if (keyValuePair.Value.MirrorCurrentToDriveVoltageRelation != null) {
                            tunerSettings.MirrorCurrentToDriveVoltageRelation = new PRIVATE_.SELDERO_v2016_05.LineSlopeAndOffsetType ();
                            tunerSettings.MirrorCurrentToDriveVoltageRelation.Slope = keyValuePair.Value.MirrorCurrentToDriveVoltageRelation.Slope;
                            tunerSettings.MirrorCurrentToDriveVoltageRelation.YIntercept = keyValuePair.Value.MirrorCurrentToDriveVoltageRelation.YIntercept;
                        }
                        // The key is converted into the Tuner member, so array order need not
                        // match tuner numbers.
                        tunerSettings.Tuner = cvtFromTunerNumber_ (keyValuePair.Key);
                        tunersList.Add (tunerSettings);
                    }
                    fs.Tuners = tunersList.ToArray ();
                }
                if (settings.DefaultUserSettings != null) {
                    // The 2016_05 user-settings helper builds the nested defaults for this schema.
                    fs.DefaultUserSettings = ExtractUserSettings_2016_05_ (settings.DefaultUserSettings);
                }
                if (settings.SupportedFeatures != null) {
                    List<PRIVATE_.SELDERO_v2016_05.SupportedFeatureType> supportedFeatures = new List<PRIVATE_.SELDERO_v2016_05.SupportedFeatureType> ();
                    foreach (SupportedFeatureType supportedFeature in settings.SupportedFeatures) {
                        // Same name-based feature mapping. A feature name absent from the 2016_05
                        // enum throws ArgumentException.
                        supportedFeatures.Add ((PRIVATE_.SELDERO_v2016_05.SupportedFeatureType)Enum.Parse (typeof(PRIVATE_.SELDERO_v2016_05.SupportedFeatureType), supportedFeature.ToString ()));
                    }
                    fs.SupportedFeatures = supportedFeatures.ToArray ();
                }

                {
                    // The extra braces only scope req_2016_05. The send sequence matches the
                    // 2017_04 branch, with the property applied inside the scope before the call.
                    HttpRequestMessageProperty req_2016_05 = mkHttpReqForAuthHack_ ();
                    using (new OperationContextScope (manufacturingClient_2016_05_.InnerChannel)) {
                        applyHttpRequestForAuthHack_ (req_2016_05);
                        manufacturingClient_2016_05_.SetFactorySettings (fs);
                    }
                }
            } else if (manufacturingClient_2015_05_ != null) {
                // Mapping starts with BiasDAC. The remaining top-level members follow the same
                // null and Specified rules as the newer branches.
                PRIVATE_.SELDERO_v2015_05.FactorySettingsType fs = new PRIVATE_.SELDERO_v2015_05.FactorySettingsType ();
                if (settings.BiasDAC.HasValue) {
                    fs.BiasDAC = (uint)settings.BiasDAC;
                    fs.BiasDACSpecified = true;
                }
                if (settings.DetectorTemperatureSetPointRange != null) {
                    fs.DetectorTemperatureSetPointRange = new PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeDetectorTemperatureSetPointRange ();
                    fs.DetectorTemperatureSetPointRange.lowerBound = settings.DetectorTemperatureSetPointRange.lowerBound;
                    fs.DetectorTemperatureSetPointRange.upperBound = settings.DetectorTemperatureSetPointRange.upperBound;
                }
                if (settings.DetectorTECPIDParameters != null) {
                    fs.DetectorTECPIDParameters = new PRIVATE_.SELDERO_v2015_05.PIDType ();
                    fs.DetectorTECPIDParameters.P = settings.DetectorTECPIDParameters.P;
                    fs.DetectorTECPIDParameters.I = settings.DetectorTECPIDParameters.I;
                    fs.DetectorTECPIDParameters.D = settings.DetectorTECPIDParameters.D;
                }
                if (settings.DetectorDarkMode.HasValue) {
                    // The flag is set first and cleared by the default case, so only the four
                    // known modes are sent.
                    fs.DetectorDarkModeSpecified = true;
                    switch (settings.DetectorDarkMode) {
                        case DetectorDarkModeType.SAMPLE_WIDTH_DIVIDED_BY_4:
                            fs.DetectorDarkMode = PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_DIVIDED_BY_4;
                            break;
                        case DetectorDarkModeType.SAMPLE_WIDTH_DIVIDED_BY_2:
                            fs.DetectorDarkMode = PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_DIVIDED_BY_2;
                            break;
                        case DetectorDarkModeType.SAMPLE_WIDTH:
                            fs.DetectorDarkMode = PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH;
                            break;
                        case DetectorDarkModeType.SAMPLE_WIDTH_TIMES_2:
                            fs.DetectorDarkMode = PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_TIMES_2;
                            break;
                        default:
                            fs.DetectorDarkModeSpecified = false;
                            break;
                    }
                }
                // A supplied pulse-duration limit must have both bounds non-null.
                if (settings.LaserPulseDurationLimit != null) {
                    fs.LaserPulseDurationLimit = new PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeLaserPulseDurationLimit ();
                    fs.LaserPulseDurationLimit.lowerBound = settings.LaserPulseDurationLimit.lowerBound.durationStr;
                    fs.LaserPulseDurationLimit.upperBound = settings.LaserPulseDurationLimit.upperBound.durationStr;
                }
                if (settings.LaserDutyCycleLimit.HasValue) {
                    fs.LaserDutyCycleLimit = (double)settings.LaserDutyCycleLimit;
                    fs.LaserDutyCycleLimitSpecified = true;
                }
                if (settings.LaserStitchPoints != null) {
                    // Stitch points convert one to one, in enumeration order.
                    var explicitTunerStitches = new List<PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeExplicit> ();
                    foreach (LaserStitchPointType sp in settings.LaserStitchPoints) {
                        var explicitStitch = new PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeExplicit ();
                        explicitStitch.LowerTuner = cvtFromTunerNumber_ (sp.LowerTuner);
                        explicitStitch.UpperTuner = cvtFromTunerNumber_ (sp.UpperTuner);
                        explicitStitch.WaveNumber = sp.WaveNumber;
                        explicitTunerStitches.Add (explicitStitch);
                    }
                    fs.LaserStitchPoints = explicitTunerStitches.ToArray ();
                }
                if (settings.LightToPostDark != null) {
                    fs.LightToPostDark = settings.LightToPostDark.durationStr;
                }
                if (settings.MirrorMoveSmoothingDuration != null) {
                    fs.MirrorMoveSmoothingDuration = settings.MirrorMoveSmoothingDuration.durationStr;
                }
                if (settings.OpticsTemperatureRange != null) {
                    fs.OpticsTemperatureRange = new PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeOpticsTemperatureRange ();
                    fs.OpticsTemperatureRange.lowerBound = settings.OpticsTemperatureRange.lowerBound;
                    fs.OpticsTemperatureRange.upperBound = settings.OpticsTemperatureRange.upperBound;
                }
                if (settings.PreDarkToLight != null) {
                    fs.PreDarkToLight = settings.PreDarkToLight.durationStr;
                }
                if (settings.SampleDelayRange != null) {
                    fs.SampleDelayRange = new PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeSampleDelayRange ();
                    fs.SampleDelayRange.lowerBound = settings.SampleDelayRange.lowerBound.durationStr;
                    fs.SampleDelayRange.upperBound = settings.SampleDelayRange.upperBound.durationStr;
                }
                if (settings.SystemTemperatureRange != null) {
                    fs.SystemTemperatureRange = new PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeSystemTemperatureRange ();
                    fs.SystemTemperatureRange.lowerBound = settings.SystemTemperatureRange.lowerBound;
                    fs.SystemTemperatureRange.upperBound = settings.SystemTemperatureRange.upperBound;
                }
                if (settings.ToggleSwitchInitialValues != null) {
                    var keyValuePairs = new List<PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeSwitchAndValue> ();
                    // Name-based conversion into the 2015_05 enums. An unmatched name throws
                    // ArgumentException and nothing is sent.
                    foreach (KeyValuePair<ToggleSwitchType,ToggleStateType> legacyKeyValuePair in settings.ToggleSwitchInitialValues) {
                        PRIVATE_.SELDERO_v2015_05.ToggleSwitchType toggleSwitchType = (PRIVATE_.SELDERO_v2015_05.ToggleSwitchType)Enum.Parse (typeof(PRIVATE_.SELDERO_v2015_05.ToggleSwitchType), legacyKeyValuePair.Key.ToString ());
                        PRIVATE_.SELDERO_v2015_05.ToggleStateType toggleStateType = (PRIVATE_.SELDERO_v2015_05.ToggleStateType)Enum.Parse (typeof(PRIVATE_.SELDERO_v2015_05.ToggleStateType), legacyKeyValuePair.Value.ToString ());
                        var newKeyValuePair = new PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeSwitchAndValue ();
                        newKeyValuePair.Switch = toggleSwitchType;
                        newKeyValuePair.InitialValue = toggleStateType;
                        keyValuePairs.Add (newKeyValuePair);
                    }
                    fs.ToggleSwitchInitialValues = keyValuePairs.ToArray ();
                }
                if (settings.Tuners != null) {
                    var tunersList = new List<PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeTuner> ();
                    // One tuner element per entry, with the same per-tuner members as the 2016_05
                    // branch and the same non-null requirements.
                    foreach (KeyValuePair<TunerNumberType, TunerFactorySettingsType> keyValuePair in settings.Tuners) {
                        var tunerSettings = new PRIVATE_.SELDERO_v2015_05.FactorySettingsTypeTuner ();
                        if (keyValuePair.Value.InterleavedScanLag != null) {
                            tunerSettings.InterleavedScanLag = new PRIVATE_.SELDERO_v2015_05.TunerFactorySettingsTypeInterleavedScanLag ();
                            tunerSettings.InterleavedScanLag.AllowedRange = new PRIVATE_.SELDERO_v2015_05.TunerFactorySettingsTypeInterleavedScanLagAllowedRange ();
                            tunerSettings.InterleavedScanLag.AllowedRange.lowerBound = keyValuePair.Value.InterleavedScanLag.AllowedRange.lowerBound;
                            tunerSettings.InterleavedScanLag.AllowedRange.upperBound = keyValuePair.Value.InterleavedScanLag.AllowedRange.upperBound;
                            tunerSettings.InterleavedScanLag.Default = keyValuePair.Value.InterleavedScanLag.Default;
                        }
                        if (keyValuePair.Value.LaserOperationTemperatures != null) {
                            tunerSettings.LaserOperationTemperatures = new PRIVATE_.SELDERO_v2015_05.TunerFactorySettingsTypeLaserOperationTemperatures ();
                            tunerSettings.LaserOperationTemperatures.lowerBound = keyValuePair.Value.LaserOperationTemperatures.lowerBound;
                            tunerSettings.LaserOperationTemperatures.upperBound = keyValuePair.Value.LaserOperationTemperatures.upperBound;
                        }
                        if (keyValuePair.Value.LaserWaveNumberRanges != null) {
                            tunerSettings.LaserWaveNumberRanges = new PRIVATE_.SELDERO_v2015_05.TunerFactorySettingsTypeLaserWaveNumberRanges ();
                            tunerSettings.LaserWaveNumberRanges.lowerBound = keyValuePair.Value.LaserWaveNumberRanges.lowerBound;
                            tunerSettings.LaserWaveNumberRanges.upperBound = keyValuePair.Value.LaserWaveNumberRanges.upperBound;
                        }
                        if (keyValuePair.Value.LaserPumpingVoltageBounds != null) {
                            tunerSettings.LaserPumpingVoltageBounds = new PRIVATE_.SELDERO_v2015_05.TunerFactorySettingsTypeLaserPumpingVoltageBounds ();
                            tunerSettings.LaserPumpingVoltageBounds.lowerBound = keyValuePair.Value.LaserPumpingVoltageBounds.lowerBound;
                            tunerSettings.LaserPumpingVoltageBounds.upperBound = keyValuePair.Value.LaserPumpingVoltageBounds.upperBound;
                        }
                        if (keyValuePair.Value.LaserVariablePumpingVoltage != null) {
                            var pumpingVoltageMap = new List<PRIVATE_.SELDERO_v2015_05.TunerFactorySettingsTypePumpingVoltage> ();
                            // The pumping-voltage pairs convert one element each, with an empty
                            // map giving an empty array.
                            foreach(KeyValuePair<double,double> keyValuePair2 in keyValuePair.Value.LaserVariablePumpingVoltage) {
                                var legacyPumpiingVoltageType = new PRIVATE_.SELDERO_v2015_05.TunerFactorySettingsTypePumpingVoltage ();
                                legacyPumpiingVoltageType.waveNumber = keyValuePair2.Key;
                                legacyPumpiingVoltageType.Value = keyValuePair2.Value;
                                pumpingVoltageMap.Add (legacyPumpiingVoltageType);
                            }
                            tunerSettings.LaserVariablePumpingVoltage = pumpingVoltageMap.ToArray ();
                        }
                        if (keyValuePair.Value.LaserMaximumPumpingCurrent.HasValue) {
                            tunerSettings.LaserMaximumPumpingCurrent = (double)keyValuePair.Value.LaserMaximumPumpingCurrent;
                            tunerSettings.LaserMaximumPumpingCurrentSpecified = true;
                        }
                        if (keyValuePair.Value.LaserVoltageSettleTime != null) {
                            tunerSettings.LaserVoltageSettleTime = keyValuePair.Value.LaserVoltageSettleTime.durationStr;
                        }
                        if (keyValuePair.Value.MirrorMovementRange != null) {
                            tunerSettings.MirrorMovementRange = new PRIVATE_.SELDERO_v2015_05.TunerFactorySettingsTypeMirrorMovementRange ();
                            tunerSettings.MirrorMovementRange.lowerBound = keyValuePair.Value.MirrorMovementRange.lowerBound;
                            tunerSettings.MirrorMovementRange.upperBound = keyValuePair.Value.MirrorMovementRange.upperBound;
                        }
                        if (keyValuePair.Value.MirrorOperationFrequency.HasValue) {
                            tunerSettings.MirrorOperationFrequency = (double)keyValuePair.Value.MirrorOperationFrequency;
                            tunerSettings.MirrorOperationFrequencySpecified = true;
                        }
                        if (keyValuePair.Value.MirrorResonantFrequency.HasValue) {
                            tunerSettings.MirrorResonantFrequency = (double)keyValuePair.Value.MirrorResonantFrequency;
                            tunerSettings.MirrorResonantFrequencySpecified = true;
                        }
                        if (keyValuePair.Value.TunerTECControlParameters != null) {
                            tunerSettings.TunerTECControlParameters = new PRIVATE_.SELDERO_v2015_05.PIDType ();
                            tunerSettings.TunerTECControlParameters.P = keyValuePair.Value.TunerTECControlParameters.P;
                            tunerSettings.TunerTECControlParameters.I = keyValuePair.Value.TunerTECControlParameters.I;
                            tunerSettings.TunerTECControlParameters.D = keyValuePair.Value.TunerTECControlParameters.D;
                        }
                        if (keyValuePair.Value.WaveNumberToMirrorDriveCalibrationTable != null) {
                            var waveNumberToDriveVoltageCalibrationTable = new List<PRIVATE_.SELDERO_v2015_05.WaveNumberToDriveVoltageCalibrationTableTypeMap> ();
                            // The calibration values fill drivingVoltage, as in 2016_05.
                            foreach (KeyValuePair<double,ushort> keyValuePair2 in keyValuePair.Value.WaveNumberToMirrorDriveCalibrationTable) {
                                var waveNumberToDriveVoltageCalibrationTableType = new PRIVATE_.SELDERO_v2015_05.WaveNumberToDriveVoltageCalibrationTableTypeMap ();
                                waveNumberToDriveVoltageCalibrationTableType.waveNumber = keyValuePair2.Key;
                                waveNumberToDriveVoltageCalibrationTableType.drivingVoltage = keyValuePair2.Value;
                                waveNumberToDriveVoltageCalibrationTable.Add (waveNumberToDriveVoltageCalibrationTableType);
                            }
                            tunerSettings.WaveNumberToDriveVoltageCalibrationTable = waveNumberToDriveVoltageCalibrationTable.ToArray ();
                        }
                        if (keyValuePair.Value.TECCurrentUpperBound.HasValue) {
                            tunerSettings.TECCurrentUpperBound = (double)keyValuePair.Value.TECCurrentUpperBound;
                            tunerSettings.TECCurrentUpperBoundSpecified = true;
                        }
                        if (keyValuePair.Value.MirrorCurrentToDriveVoltageRelation != null) {
                            tunerSettings.MirrorCurrentToDriveVoltageRelation = new PRIVATE_.SELDERO_v2015_05.LineSlopeAndOffsetType ();
                            tunerSettings.MirrorCurrentToDriveVoltageRelation.Slope = keyValuePair.Value.MirrorCurrentToDriveVoltageRelation.Slope;
                            tunerSettings.MirrorCurrentToDriveVoltageRelation.YIntercept = keyValuePair.Value.MirrorCurrentToDriveVoltageRelation.YIntercept;
                        }
                        // The key is converted last into the Tuner member of each element.
                        tunerSettings.Tuner = cvtFromTunerNumber_(keyValuePair.Key);
                        tunersList.Add (tunerSettings);
                    }
                    fs.Tuners = tunersList.ToArray ();
                }
                if(settings.DefaultUserSettings != null) {
                    // The 2015_05 helper builds the nested user defaults.
                    fs.DefaultUserSettings = ExtractUserSettings_2015_05_(settings.DefaultUserSettings);
                }
                if (settings.SupportedFeatures != null) {
                    var supportedFeatures = new List<PRIVATE_.SELDERO_v2015_05.SupportedFeatureType> ();
                    foreach(SupportedFeatureType supportedFeature in settings.SupportedFeatures) {
                        // Features are parsed by name into the 2015_05 enum, and unknown names
                        // throw.
                        supportedFeatures.Add ((PRIVATE_.SELDERO_v2015_05.SupportedFeatureType)Enum.Parse (typeof(PRIVATE_.SELDERO_v2015_05.SupportedFeatureType), supportedFeature.ToString ()));
                    }
                    fs.SupportedFeatures = supportedFeatures.ToArray ();
                }

                {
                    // The property is applied inside a fresh OperationContextScope, so it reaches
                    // only this one SetFactorySettings call.
                    HttpRequestMessageProperty req_2015_05 = mkHttpReqForAuthHack_ ();
                    using (new OperationContextScope (manufacturingClient_2015_05_.InnerChannel)) {
                        applyHttpRequestForAuthHack_ (req_2015_05);
                        manufacturingClient_2015_05_.SetFactorySettings (fs);
                    }
                }
            } else if (configClient_2014_07_ != null) {
                // Members here are filled in a different order from the newer branches. Order does
                // not matter, because each block writes a separate member of fs.
                PRIVATE_.SELDERO_v2014_07.FactorySettingsType fs = new PRIVATE_.SELDERO_v2014_07.FactorySettingsType ();
                if (settings.SystemTemperatureRange != null) {
                    fs.SystemTemperatureRange = new PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeSystemTemperatureRange ();
                    fs.SystemTemperatureRange.lowerBound = settings.SystemTemperatureRange.lowerBound;
                    fs.SystemTemperatureRange.upperBound = settings.SystemTemperatureRange.upperBound;
                }
                if (settings.OpticsTemperatureRange != null) {
                    fs.OpticsTemperatureRange = new PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeOpticsTemperatureRange ();
                    fs.OpticsTemperatureRange.lowerBound = settings.OpticsTemperatureRange.lowerBound;
                    fs.OpticsTemperatureRange.upperBound = settings.OpticsTemperatureRange.upperBound;
                }
                // Stitch points convert one to one into this schema's Explicit type.
                if (settings.LaserStitchPoints != null) {
                    var explicitTunerStitches = new List<PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeExplicit> ();
                    foreach (LaserStitchPointType sp in settings.LaserStitchPoints) {
                        var explicitStitch = new PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeExplicit ();
                        explicitStitch.LowerTuner = cvtFromTunerNumber_ (sp.LowerTuner);
                        explicitStitch.UpperTuner = cvtFromTunerNumber_ (sp.UpperTuner);
                        explicitStitch.WaveNumber = sp.WaveNumber;
                        explicitTunerStitches.Add (explicitStitch);
                    }
                    fs.LaserStitchPoints = explicitTunerStitches.ToArray ();
                }
                // Both pulse-duration bounds must be non-null when the limit is supplied.
                if (settings.LaserPulseDurationLimit != null) {
                    fs.LaserPulseDurationLimit = new PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeLaserPulseDurationLimit ();
                    fs.LaserPulseDurationLimit.lowerBound = settings.LaserPulseDurationLimit.lowerBound.durationStr;
                    fs.LaserPulseDurationLimit.upperBound = settings.LaserPulseDurationLimit.upperBound.durationStr;
                }
                // The duty-cycle limit is sent with its flag only when it has a value.
                if (settings.LaserDutyCycleLimit.HasValue) {
                    fs.LaserDutyCycleLimit = (double)settings.LaserDutyCycleLimit;
                    fs.LaserDutyCycleLimitSpecified = true;
                }
                if (settings.PreDarkToLight != null) {
                    fs.PreDarkToLight = settings.PreDarkToLight.durationStr;
                }
                if (settings.LightToPostDark != null) {
                    fs.LightToPostDark = settings.LightToPostDark.durationStr;
                }
                if (settings.BiasDAC.HasValue) {
                    fs.BiasDAC = (uint)settings.BiasDAC;
                    fs.BiasDACSpecified = true;
                }
                // The delay bounds are dereferenced, so both must be non-null when the range is
                // supplied.
                if (settings.SampleDelayRange != null) {
                    fs.SampleDelayRange = new PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeSampleDelayRange ();
                    fs.SampleDelayRange.lowerBound = settings.SampleDelayRange.lowerBound.durationStr;
                    fs.SampleDelayRange.upperBound = settings.SampleDelayRange.upperBound.durationStr;
                }
                if (settings.DetectorTemperatureSetPointRange != null) {
                    fs.DetectorTemperatureSetPointRange = new PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeDetectorTemperatureSetPointRange ();
                    fs.DetectorTemperatureSetPointRange.lowerBound = settings.DetectorTemperatureSetPointRange.lowerBound;
                    fs.DetectorTemperatureSetPointRange.upperBound = settings.DetectorTemperatureSetPointRange.upperBound;
                }
                if (settings.DetectorTECPIDParameters != null) {
                    fs.DetectorTECPIDParameters = new PRIVATE_.SELDERO_v2014_07.PIDType ();
                    fs.DetectorTECPIDParameters.P = settings.DetectorTECPIDParameters.P;
                    fs.DetectorTECPIDParameters.I = settings.DetectorTECPIDParameters.I;
                    fs.DetectorTECPIDParameters.D = settings.DetectorTECPIDParameters.D;
                }
                if (settings.DetectorDarkMode.HasValue) {
                    // No Specified flag is involved in this branch. A mode outside the four cases
                    // assigns nothing, and fs.DetectorDarkMode keeps its default.
                    switch (settings.DetectorDarkMode) {
                        case DetectorDarkModeType.SAMPLE_WIDTH_DIVIDED_BY_4:
                            fs.DetectorDarkMode = PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_DIVIDED_BY_4;
                            break;
                        case DetectorDarkModeType.SAMPLE_WIDTH_DIVIDED_BY_2:
                            fs.DetectorDarkMode = PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_DIVIDED_BY_2;
                            break;
                        case DetectorDarkModeType.SAMPLE_WIDTH:
                            fs.DetectorDarkMode = PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH;
                            break;
                        case DetectorDarkModeType.SAMPLE_WIDTH_TIMES_2:
                            fs.DetectorDarkMode = PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeDetectorDarkMode.SAMPLE_WIDTH_TIMES_2;
                            break;
                    }
                }
                if (settings.Tuners != null) {
                    var tunersList = new List<PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeTuner> ();
                    // Tuner entries in this schema lack InterleavedScanLag and
                    // MirrorCurrentToDriveVoltageRelation, so only the remaining per-tuner members
                    // are copied. Each entry's Value must be non-null.
                    foreach (KeyValuePair<TunerNumberType, TunerFactorySettingsType> keyValuePair in settings.Tuners) {
                        var tunerSettings = new PRIVATE_.SELDERO_v2014_07.FactorySettingsTypeTuner ();
                        if (keyValuePair.Value.LaserOperationTemperatures != null) {
                            tunerSettings.LaserOperationTemperatures = new PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsTypeLaserOperationTemperatures ();
                            tunerSettings.LaserOperationTemperatures.lowerBound = keyValuePair.Value.LaserOperationTemperatures.lowerBound;
                            tunerSettings.LaserOperationTemperatures.upperBound = keyValuePair.Value.LaserOperationTemperatures.upperBound;
                        }
                        if (keyValuePair.Value.LaserWaveNumberRanges != null) {
                            tunerSettings.LaserWaveNumberRanges = new PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsTypeLaserWaveNumberRanges ();
                            tunerSettings.LaserWaveNumberRanges.lowerBound = keyValuePair.Value.LaserWaveNumberRanges.lowerBound;
                            tunerSettings.LaserWaveNumberRanges.upperBound = keyValuePair.Value.LaserWaveNumberRanges.upperBound;
                        }
                        if (keyValuePair.Value.LaserPumpingVoltageBounds != null) {
                            tunerSettings.LaserPumpingVoltageBounds = new PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsTypeLaserPumpingVoltageBounds ();
                            tunerSettings.LaserPumpingVoltageBounds.lowerBound = keyValuePair.Value.LaserPumpingVoltageBounds.lowerBound;
                            tunerSettings.LaserPumpingVoltageBounds.upperBound = keyValuePair.Value.LaserPumpingVoltageBounds.upperBound;
                        }
                        if (keyValuePair.Value.LaserVariablePumpingVoltage != null) {
                            var pumpingVoltageMap = new List<PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsTypePumpingVoltage> ();
                            // Pumping-voltage pairs convert one element each, as in the newer
                            // branches.
                            foreach(KeyValuePair<double,double> keyValuePair2 in keyValuePair.Value.LaserVariablePumpingVoltage) {
                                var legacyPumpiingVoltageType = new PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsTypePumpingVoltage ();
                                legacyPumpiingVoltageType.waveNumber = keyValuePair2.Key;
                                legacyPumpiingVoltageType.Value = keyValuePair2.Value;
                                pumpingVoltageMap.Add (legacyPumpiingVoltageType);
                            }
                            tunerSettings.LaserVariablePumpingVoltage = pumpingVoltageMap.ToArray ();
                        }
                        if (keyValuePair.Value.LaserMaximumPumpingCurrent.HasValue) {
                            tunerSettings.LaserMaximumPumpingCurrent = (double)keyValuePair.Value.LaserMaximumPumpingCurrent;
                            tunerSettings.LaserMaximumPumpingCurrentSpecified = true;
                        }
                        if (keyValuePair.Value.LaserVoltageSettleTime != null) {
                            tunerSettings.LaserVoltageSettleTime = keyValuePair.Value.LaserVoltageSettleTime.durationStr;
                        }
                        if (keyValuePair.Value.MirrorMovementRange != null) {
                            tunerSettings.MirrorMovementRange = new PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsTypeMirrorMovementRange ();
                            tunerSettings.MirrorMovementRange.lowerBound = keyValuePair.Value.MirrorMovementRange.lowerBound;
                            tunerSettings.MirrorMovementRange.upperBound = keyValuePair.Value.MirrorMovementRange.upperBound;
                        }
                        if (keyValuePair.Value.MirrorOperationFrequency.HasValue) {
                            tunerSettings.MirrorOperationFrequency = (double)keyValuePair.Value.MirrorOperationFrequency;
                            tunerSettings.MirrorOperationFrequencySpecified = true;
                        }
                        if (keyValuePair.Value.MirrorResonantFrequency.HasValue) {
                            tunerSettings.MirrorResonantFrequency = (double)keyValuePair.Value.MirrorResonantFrequency;
                            tunerSettings.MirrorResonantFrequencySpecified = true;
                        }
                        if (keyValuePair.Value.TunerTECControlParameters != null) {
                            tunerSettings.TunerTECControlParameters = new PRIVATE_.SELDERO_v2014_07.PIDType ();
                            tunerSettings.TunerTECControlParameters.P = keyValuePair.Value.TunerTECControlParameters.P;
                            tunerSettings.TunerTECControlParameters.I = keyValuePair.Value.TunerTECControlParameters.I;
                            tunerSettings.TunerTECControlParameters.D = keyValuePair.Value.TunerTECControlParameters.D;
                        }
                        if (keyValuePair.Value.WaveNumberToMirrorDriveCalibrationTable != null) {
                            var waveNumberToDriveVoltageCalibrationTable = new List<PRIVATE_.SELDERO_v2014_07.WaveNumberToDriveVoltageCalibrationTableTypeMap> ();
                            // The ushort calibration values fill drivingVoltage, keyed by wave
                            // number.
                            foreach (KeyValuePair<double,ushort> keyValuePair2 in keyValuePair.Value.WaveNumberToMirrorDriveCalibrationTable) {
                                var waveNumberToDriveVoltageCalibrationTableType = new PRIVATE_.SELDERO_v2014_07.WaveNumberToDriveVoltageCalibrationTableTypeMap ();
                                waveNumberToDriveVoltageCalibrationTableType.waveNumber = keyValuePair2.Key;
                                waveNumberToDriveVoltageCalibrationTableType.drivingVoltage = keyValuePair2.Value;
                                waveNumberToDriveVoltageCalibrationTable.Add (waveNumberToDriveVoltageCalibrationTableType);
                            }
                            tunerSettings.WaveNumberToDriveVoltageCalibrationTable = waveNumberToDriveVoltageCalibrationTable.ToArray ();
                        }
                        if (keyValuePair.Value.TECCurrentUpperBound.HasValue) {
                            tunerSettings.TECCurrentUpperBound = (double)keyValuePair.Value.TECCurrentUpperBound;
                            tunerSettings.TECCurrentUpperBoundSpecified = true;
                        }
                        // The key becomes the Tuner member, so each element carries its own tuner.
                        tunerSettings.Tuner = cvtFromTunerNumber_(keyValuePair.Key);
                        tunersList.Add (tunerSettings);
                    }
                    fs.Tuners = tunersList.ToArray ();
                }
                if(settings.DefaultUserSettings != null) {
                    // The 2014_07 helper builds the nested user defaults for this schema.
                    fs.DefaultUserSettings = ExtractUserSettings_2014_07_(settings.DefaultUserSettings);
                }
                if (settings.SupportedFeatures != null) {
                    var supportedFeatures = new List<PRIVATE_.SELDERO_v2014_07.SupportedFeatureType> ();
                    foreach(SupportedFeatureType supportedFeature in settings.SupportedFeatures) {
                        // This branch uses an explicit switch instead of Enum.Parse, because the
                        // feature list of this schema is smaller. For example, {Accelerometer,
                        // UserControllableToggleSwitch_FanA} yields an array that holds only
                        // Accelerometer.
                        switch (supportedFeature) {
                            case SupportedFeatureType.UserControllableToggleSwitch_FanA:
                            case SupportedFeatureType.UserControllableToggleSwitch_FanB:
                            case SupportedFeatureType.UserControllableToggleSwitch_SolenoidA:
                            case SupportedFeatureType.UserControllableToggleSwitch_SolenoidB:
                                // The four user-controllable toggle-switch features are dropped
                                // without error, because this schema cannot express them.
                                break;
                            // Each of the eight features listed from here down maps one to one
                            // onto the same-named 2014_07 value.
                            case SupportedFeatureType.Accelerometer:
                                supportedFeatures.Add (PRIVATE_.SELDERO_v2014_07.SupportedFeatureType.Accelerometer);
                                break;
                            case SupportedFeatureType.PowerState_Hibernate:
                                supportedFeatures.Add (PRIVATE_.SELDERO_v2014_07.SupportedFeatureType.PowerState_Hibernate);
                                break;
                            case SupportedFeatureType.RangeFinder:
                                supportedFeatures.Add (PRIVATE_.SELDERO_v2014_07.SupportedFeatureType.RangeFinder);
                                break;
                            case SupportedFeatureType.ScanDetector:
                                supportedFeatures.Add (PRIVATE_.SELDERO_v2014_07.SupportedFeatureType.ScanDetector);
                                break;
                            case SupportedFeatureType.StepWaveNumberTransitionsExternallyTriggeredViaWAVESignalSupported:
                                supportedFeatures.Add (PRIVATE_.SELDERO_v2014_07.SupportedFeatureType.StepWaveNumberTransitionsExternallyTriggeredViaWAVESignalSupported);
                                break;
                            case SupportedFeatureType.WaveNumberExternallyControlledViaWAVESignalSupported:
                                supportedFeatures.Add (PRIVATE_.SELDERO_v2014_07.SupportedFeatureType.WaveNumberExternallyControlledViaWAVESignalSupported);
                                break;
                            case SupportedFeatureType.TouchScreen:
                                supportedFeatures.Add (PRIVATE_.SELDERO_v2014_07.SupportedFeatureType.TouchScreen);
                                break;
                            case SupportedFeatureType.TriggerButton:
                                supportedFeatures.Add (PRIVATE_.SELDERO_v2014_07.SupportedFeatureType.TriggerButton);
                                break;
                            default:
                                // Any other feature value stops the whole call with
                                // NotSupportedException before the request is sent.
                                throw (new NotSupportedException("Unsupported Feature"));
                        }
                    }
                    // The array holds only the mapped features, in input order, and may be empty
                    // even when the input was not.
                    fs.SupportedFeatures = supportedFeatures.ToArray ();
                }

                {
                    // The property is created and applied inside a fresh scope in the same way as
                    // in the other branches, so it reaches only the SetFactorySettings call below.
                    HttpRequestMessageProperty req_2014_07 = mkHttpReqForAuthHack_ ();
                    using (new OperationContextScope (manufacturingClient_2014_07_.InnerChannel)) {
                        applyHttpRequestForAuthHack_ (req_2014_07);
                        manufacturingClient_2014_07_.SetFactorySettings (fs);
                    }
                }
            } else {
                // Reached when all four client fields are null. Nothing is converted or sent and
                // settings is never read, so even a null argument ends here with this exception.
                throw new System.NotSupportedException("Not supported with this device");
                
            }
        }
    }
}
