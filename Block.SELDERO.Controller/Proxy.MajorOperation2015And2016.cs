/*
 * Converts the major-operation part of a current-operation-status response, in either the
 * SELDERO_v2016_05 or the SELDERO_v2015_05 shape, into the controller's own MajorOperation
 * subclasses. Two ExtractMajorOperation overloads share the same dispatch, and the compiler picks
 * one from the static type of the argument. Each overload reads the runtime type of orig.Item,
 * builds the matching MajorOperation subclass and copies its fields across. Optional wire values
 * arrive as a value plus a companion Specified flag, and each becomes a nullable that is null
 * whenever its flag is false. A null input yields null, and an Item whose type is not listed
 * raises NotImplementedException; the overloads are static and share no state, so call order does
 * not matter.
 */
using Block.SELDERO.Controller;
using System;
using System.Runtime.CompilerServices;

namespace Block.SELDERO.Controller
{
    public partial class Proxy
    {
        /// <summary>
        /// Maps a SELDERO_v2016_05 major operation onto a controller MajorOperation through an
        /// if/else chain keyed on the exact runtime type of orig.Item. Every branch that does not
        /// throw assigns a fresh object, so the final return is never null. A null result comes
        /// only from the early return for a null orig.
        /// </summary>
        private static MajorOperation ExtractMajorOperation(PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperation orig)
        {
            MajorOperation majorOperation = null;

            // An absent major operation maps to null instead of throwing, so callers of either
            // overload must be ready for a null result.
            if (orig == null)
            {
                return null;
            }

            // Past the guard, Item is dereferenced directly, so a non-null orig with a null Item
            // throws NullReferenceException here. The later comparisons use == on Type, not is, so
            // a subclass of a listed wire type matches no branch and reaches the throw at the end.
            var type = orig.Item.GetType();

            // These five kinds carry no payload, so each becomes a parameterless instance with
            // nothing copied.
            if (type == typeof(PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationExternallyControlledTune))
            {
                majorOperation = new MajorOperationExternallyControlledTune();
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationInitializingHardware))
            {
                majorOperation = new MajorOperationInitializingHardware();
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationShuttingDown))
            {
                majorOperation = new MajorOperationShuttingDown();
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationUpdatingFactorySettings))
            {
                majorOperation = new MajorOperationUpdatingFactorySettings();
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationUpdatingUserSettings))
            {
                majorOperation = new MajorOperationUpdatingUserSettings();
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationDelay))
            {
                // The cast cannot fail because the exact type was just matched; it exposes the
                // type-specific fields that the base Item reference hides.
                var detailedMatchedOperation = (PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationDelay)(orig.Item);

                // Duration has no Specified companion and is copied as is, so a wire default
                // reaches the controller object unchanged instead of becoming null.
                majorOperation = new MajorOperationDelay
                {
                    Duration = detailedMatchedOperation.duration,
                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationInterleavedScan))
            {
                var detailedMatchedOperation = (PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationInterleavedScan)(orig.Item);

                // SingleSpectrumMeasurementTime is copied unconditionally, while ScansPerSpectrum
                // is gated on its flag. For example, scansPerSpectrumSpecified false with
                // scansPerSpectrum 0 gives null, not 0, and true with 4 gives 4.
                majorOperation = new MajorOperationInterleavedScan
                {
                    SingleSpectrumMeasurementTime = detailedMatchedOperation.singleSpectrumMeasurementTime,
                    ScansPerSpectrum = detailedMatchedOperation.scansPerSpectrumSpecified
                        ? new uint?(detailedMatchedOperation.scansPerSpectrum)
                        : null,
                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationMoveTune))
            {
                var detailedMatchedOperation = (PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationMoveTune)(orig.Item);

                // Target is copied directly with no flag check, like Duration above.
                majorOperation = new MajorOperationMoveTune
                {
                    Target = detailedMatchedOperation.target,
                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationSoftwareUpdate))
            {
                var detailedMatchedOperation = (PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationSoftwareUpdate)(orig.Item);

                // The two boolean flags become bool? values that are null when unspecified.
                // UpdateStageDetails is converted by name: the wire enum value is turned into its
                // member name with ToString, and Enum.Parse looks that name up in the controller
                // enum. Every wire member name therefore needs an identically spelled controller
                // member, since Enum.Parse is case-sensitive here and throws ArgumentException for
                // an unknown name. A numeric ToString result would be parsed as the underlying
                // value instead.
                majorOperation = new MajorOperationSoftwareUpdate
                {
                    MayAutomaticallyReboot = detailedMatchedOperation.mayAutomaticallyRebootSpecified
                        ? new bool?(detailedMatchedOperation.mayAutomaticallyReboot)
                        : null,
                    MayShutdownAndRequireUserPowerOn = detailedMatchedOperation.mayShutdownAndRequireUserPowerOnSpecified
                        ? new bool?(detailedMatchedOperation.mayShutdownAndRequireUserPowerOn)
                        : null,
                    UpdateStageDetails = detailedMatchedOperation.updateStageDetailsSpecified
                        ? (MajorOperationSoftwareUpdate.SoftwareUpdateUpdateStageDetails?)(Enum.Parse(typeof(MajorOperationSoftwareUpdate.SoftwareUpdateUpdateStageDetails), detailedMatchedOperation.updateStageDetails.ToString()))
                        : null,

                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationStepScan))
            {
                var detailedMatchedOperation = (PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationStepScan)(orig.Item);

                // Each of the four step-scan values is gated on its own flag, so any mix can be
                // null. For example, start specified as 1.5 with end unspecified gives Start 1.5
                // and End null, even if the end field holds 0.
                majorOperation = new MajorOperationStepScan
                {
                    Start = detailedMatchedOperation.startSpecified
                        ? new double?(detailedMatchedOperation.start)
                        : null,
                    End = detailedMatchedOperation.endSpecified
                        ? new double?(detailedMatchedOperation.end)
                        : null,
                    Delta = detailedMatchedOperation.deltaSpecified
                        ? new double?(detailedMatchedOperation.delta)
                        : null,
                    ScansPerSpectrum = detailedMatchedOperation.scansPerSpectrumSpecified
                        ? new uint?(detailedMatchedOperation.scansPerSpectrum)
                        : null,
                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationStepTune))
            {
                var detailedMatchedOperation = (PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationStepTune)(orig.Item);

                // Start, End and Delta follow the same flag-to-nullable rule as step scan.
                // StepControlMode uses the same name-based Enum.Parse conversion as
                // UpdateStageDetails, with the same requirement that member names line up between
                // the two enums.
                majorOperation = new MajorOperationStepTune
                {
                    Start = detailedMatchedOperation.startSpecified
                        ? new double?(detailedMatchedOperation.start)
                        : null,
                    End = detailedMatchedOperation.endSpecified
                        ? new double?(detailedMatchedOperation.end)
                        : null,
                    Delta = detailedMatchedOperation.deltaSpecified
                        ? new double?(detailedMatchedOperation.delta)
                        : null,
                    StepControlMode = detailedMatchedOperation.stepControlModeSpecified
                        ? (MajorOperationStepTune.StepTransitionControlModeType?)(Enum.Parse(typeof(MajorOperationStepTune.StepTransitionControlModeType), detailedMatchedOperation.stepControlMode.ToString()))
                        : null,

                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationSweepScan))
            {
                var detailedMatchedOperation = (PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationSweepScan)(orig.Item);

                // The sweep-scan fields are all optional. SweepRate replaces the Delta used by the
                // step kinds, and ScansPerSpectrum is handled exactly as in the interleaved scan.
                majorOperation = new MajorOperationSweepScan
                {
                    Start = detailedMatchedOperation.startSpecified
                        ? new double?(detailedMatchedOperation.start)
                        : null,
                    End = detailedMatchedOperation.endSpecified
                        ? new double?(detailedMatchedOperation.end)
                        : null,
                    SweepRate = detailedMatchedOperation.sweepRateSpecified
                        ? new double?(detailedMatchedOperation.sweepRate)
                        : null,
                    ScansPerSpectrum = detailedMatchedOperation.scansPerSpectrumSpecified
                        ? new uint?(detailedMatchedOperation.scansPerSpectrum)
                        : null,
                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationSweepTune))
            {
                var detailedMatchedOperation = (PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponseMajorOperationSweepTune)(orig.Item);

                // The sweep-tune fields are all optional. IterationNumber and
                // RequestedIterationCount become uint? values, so an unspecified count is null
                // rather than 0; for example, iterationNumberSpecified true with iterationNumber 2
                // gives 2.
                majorOperation = new MajorOperationSweepTune
                {
                    Start = detailedMatchedOperation.startSpecified
                        ? new double?(detailedMatchedOperation.start)
                        : null,
                    End = detailedMatchedOperation.endSpecified
                        ? new double?(detailedMatchedOperation.end)
                        : null,
                    SweepRate = detailedMatchedOperation.sweepRateSpecified
                        ? new double?(detailedMatchedOperation.sweepRate)
                        : null,
                    IterationNumber = detailedMatchedOperation.iterationNumberSpecified
                        ? new uint?(detailedMatchedOperation.iterationNumber)
                        : null,
                    RequestedIterationCount = detailedMatchedOperation.requestedIterationCountSpecified
                        ? new uint?(detailedMatchedOperation.requestedIterationCount)
                        : null,
                };
            }
            else
            {
                // Reached for any other Item type, including subclasses of the listed types. A new
                // operation kind needs its own branch here before it can be reported instead of
                // throwing.
                throw new NotImplementedException("This major operation is not currently supported");
            }

            // Holds the instance built by whichever branch matched; it cannot be null at this
            // point.
            return majorOperation;
        }
        /// <summary>
        /// Maps a SELDERO_v2015_05 major operation with the same branch structure, field rules and
        /// controller target types as the SELDERO_v2016_05 overload. Both schemas yield identical
        /// controller objects only while the two bodies stay alike, so a change to how a controller
        /// type is filled belongs in both.
        /// </summary>
        private static MajorOperation ExtractMajorOperation(PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperation orig)
        {
            // Starts as null and is overwritten by every branch that does not throw.
            MajorOperation majorOperation = null;

            // As in the other overload, a missing major operation gives null for the caller to
            // handle.
            if (orig == null)
            {
                return null;
            }

            // Requires a non-null Item. The type is matched exactly, so derived wire types fall
            // through to the throw.
            var type = orig.Item.GetType();

            // The payload-free kinds are listed in the same order as in the other overload, which
            // keeps the two chains easy to compare.
            if (type == typeof(PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationExternallyControlledTune))
            {
                majorOperation = new MajorOperationExternallyControlledTune();
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationInitializingHardware))
            {
                majorOperation = new MajorOperationInitializingHardware();
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationShuttingDown))
            {
                majorOperation = new MajorOperationShuttingDown();
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationUpdatingFactorySettings))
            {
                majorOperation = new MajorOperationUpdatingFactorySettings();
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationUpdatingUserSettings))
            {
                majorOperation = new MajorOperationUpdatingUserSettings();
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationDelay))
            {
                // The exact type check just above is what lets this cast succeed.
                var detailedMatchedOperation = (PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationDelay)(orig.Item);

                // Duration is copied with no Specified check.
                majorOperation = new MajorOperationDelay
                {
                    Duration = detailedMatchedOperation.duration,
                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationInterleavedScan))
            {
                var detailedMatchedOperation = (PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationInterleavedScan)(orig.Item);

                // Only ScansPerSpectrum is optional here; SingleSpectrumMeasurementTime is always
                // copied.
                majorOperation = new MajorOperationInterleavedScan
                {
                    SingleSpectrumMeasurementTime = detailedMatchedOperation.singleSpectrumMeasurementTime,
                    ScansPerSpectrum = detailedMatchedOperation.scansPerSpectrumSpecified
                        ? new uint?(detailedMatchedOperation.scansPerSpectrum)
                        : null,
                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationMoveTune))
            {
                var detailedMatchedOperation = (PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationMoveTune)(orig.Item);

                // Target is taken as is, with no presence flag.
                majorOperation = new MajorOperationMoveTune
                {
                    Target = detailedMatchedOperation.target,
                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationSoftwareUpdate))
            {
                var detailedMatchedOperation = (PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationSoftwareUpdate)(orig.Item);

                // UpdateStageDetails goes through a member-name round trip between this schema's
                // enum and the controller enum. A name present only in the wire enum makes
                // Enum.Parse throw ArgumentException, which escapes the whole call.
                majorOperation = new MajorOperationSoftwareUpdate
                {
                    MayAutomaticallyReboot = detailedMatchedOperation.mayAutomaticallyRebootSpecified
                        ? new bool?(detailedMatchedOperation.mayAutomaticallyReboot)
                        : null,
                    MayShutdownAndRequireUserPowerOn = detailedMatchedOperation.mayShutdownAndRequireUserPowerOnSpecified
                        ? new bool?(detailedMatchedOperation.mayShutdownAndRequireUserPowerOn)
                        : null,
                    UpdateStageDetails = detailedMatchedOperation.updateStageDetailsSpecified
                        ? (MajorOperationSoftwareUpdate.SoftwareUpdateUpdateStageDetails?)(Enum.Parse(typeof(MajorOperationSoftwareUpdate.SoftwareUpdateUpdateStageDetails), detailedMatchedOperation.updateStageDetails.ToString()))
                        : null,

                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationStepScan))
            {
                var detailedMatchedOperation = (PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationStepScan)(orig.Item);

                // The four optional step-scan values each become null independently when their
                // flag is false.
                majorOperation = new MajorOperationStepScan
                {
                    Start = detailedMatchedOperation.startSpecified
                        ? new double?(detailedMatchedOperation.start)
                        : null,
                    End = detailedMatchedOperation.endSpecified
                        ? new double?(detailedMatchedOperation.end)
                        : null,
                    Delta = detailedMatchedOperation.deltaSpecified
                        ? new double?(detailedMatchedOperation.delta)
                        : null,
                    ScansPerSpectrum = detailedMatchedOperation.scansPerSpectrumSpecified
                        ? new uint?(detailedMatchedOperation.scansPerSpectrum)
                        : null,
                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationStepTune))
            {
                var detailedMatchedOperation = (PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationStepTune)(orig.Item);

                // StepControlMode relies on matching member names between this schema's enum and
                // MajorOperationStepTune.StepTransitionControlModeType, because the conversion
                // passes through ToString and Enum.Parse.
                majorOperation = new MajorOperationStepTune
                {
                    Start = detailedMatchedOperation.startSpecified
                        ? new double?(detailedMatchedOperation.start)
                        : null,
                    End = detailedMatchedOperation.endSpecified
                        ? new double?(detailedMatchedOperation.end)
                        : null,
                    Delta = detailedMatchedOperation.deltaSpecified
                        ? new double?(detailedMatchedOperation.delta)
                        : null,
                    StepControlMode = detailedMatchedOperation.stepControlModeSpecified
                        ? (MajorOperationStepTune.StepTransitionControlModeType?)(Enum.Parse(typeof(MajorOperationStepTune.StepTransitionControlModeType), detailedMatchedOperation.stepControlMode.ToString()))
                        : null,

                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationSweepScan))
            {
                var detailedMatchedOperation = (PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationSweepScan)(orig.Item);

                // The sweep-scan nullables are built as in the other overload, with each value
                // kept only when its flag is true.
                majorOperation = new MajorOperationSweepScan
                {
                    Start = detailedMatchedOperation.startSpecified
                        ? new double?(detailedMatchedOperation.start)
                        : null,
                    End = detailedMatchedOperation.endSpecified
                        ? new double?(detailedMatchedOperation.end)
                        : null,
                    SweepRate = detailedMatchedOperation.sweepRateSpecified
                        ? new double?(detailedMatchedOperation.sweepRate)
                        : null,
                    ScansPerSpectrum = detailedMatchedOperation.scansPerSpectrumSpecified
                        ? new uint?(detailedMatchedOperation.scansPerSpectrum)
                        : null,
                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationSweepTune))
            {
                var detailedMatchedOperation = (PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponseMajorOperationSweepTune)(orig.Item);

                // The two iteration counters are independent; either may be null while the other
                // is set.
                majorOperation = new MajorOperationSweepTune
                {
                    Start = detailedMatchedOperation.startSpecified
                        ? new double?(detailedMatchedOperation.start)
                        : null,
                    End = detailedMatchedOperation.endSpecified
                        ? new double?(detailedMatchedOperation.end)
                        : null,
                    SweepRate = detailedMatchedOperation.sweepRateSpecified
                        ? new double?(detailedMatchedOperation.sweepRate)
                        : null,
                    IterationNumber = detailedMatchedOperation.iterationNumberSpecified
                        ? new uint?(detailedMatchedOperation.iterationNumber)
                        : null,
                    RequestedIterationCount = detailedMatchedOperation.requestedIterationCountSpecified
                        ? new uint?(detailedMatchedOperation.requestedIterationCount)
                        : null,
                };
            }
            else
            {
                // Item types not listed in this chain end here, so adding a case to only one
                // overload leaves the other schema throwing for it.
                throw new NotImplementedException("This major operation is not currently supported");
            }

            // Always a freshly built non-null instance at this point.
            return majorOperation;
        }
    }

}
