/*
 * Converts the major-operation part of an operation-status response into the controller's own
 * MajorOperation types, and sends a stop-lasers request through whichever laser-operation client
 * is present. There are two ExtractMajorOperation overloads, one for the SELDERO_v2014_07 contract
 * and one for the IXROTOR_15_v2014_04 contract. Each one checks the runtime type of the response's
 * Item and builds the matching controller object. Optional wire fields are copied only when their
 * paired Specified flag is set. StopLasers reads client fields shared across the partial Proxy
 * class. It checks them from the newest contract to the oldest and uses the first one that is not
 * null.
 */
using System;

namespace Block.SELDERO.Controller
{
    public partial class Proxy : IBasicPersistence,
                                 IConfiguration,
                                 IDeciceManagement,
                                 ILaserOperation,
                                 ILowLevelHardwareAccess,
                                 IManufacturing,
                                 IScanPersistence
    {


        /// <summary>
        /// Maps a SELDERO_v2014_07 major-operation wrapper by comparing the exact runtime type of
        /// orig.Item with each known class in turn. Because the test is Type equality rather than
        /// an is-check, a derived type would not match any branch and would reach the exception.
        /// Neither orig nor orig.Item may be null, because GetType is called on Item directly.
        /// </summary>
        private static Block.SELDERO.Controller.MajorOperation ExtractMajorOperation (
            PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperation orig)
        {
            // retVal starts as null, but every branch that does not throw assigns it, so this
            // method never returns null.
            Block.SELDERO.Controller.MajorOperation retVal = null;
            // The type is read once and reused by every comparison below. Exactly one branch can
            // match, since the listed types are distinct classes.
            Type type = orig.Item.GetType();
            if (type == typeof(PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationExternallyControlledTune))
            {
                retVal = new Block.SELDERO.Controller.MajorOperationExternallyControlledTune();
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationInitializingHardware))
            {
                retVal = new Block.SELDERO.Controller.MajorOperationInitializingHardware();
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationShuttingDown))
            {
                retVal = new Block.SELDERO.Controller.MajorOperationShuttingDown();
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationUpdatingFactorySettings))
            {
                retVal = new Block.SELDERO.Controller.MajorOperationUpdatingFactorySettings();
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationUpdatingUserSettings))
            {
                retVal = new Block.SELDERO.Controller.MajorOperationUpdatingUserSettings();
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationDelay))
            {
                // Delay has a single duration value, and it is copied without any Specified check.
                PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationDelay mo
                    = (PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationDelay)orig.Item;
                retVal = new Block.SELDERO.Controller.MajorOperationDelay()
                {
                    Duration = mo.duration
                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationInterleavedScan))
            {
                PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationInterleavedScan mo
                    = (PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationInterleavedScan)orig.Item;
                // Only scansPerSpectrum is optional here. For example, scansPerSpectrumSpecified
                // false with scansPerSpectrum 0 yields null rather than 0, so callers can tell an
                // absent value from a real zero.
                retVal = new Block.SELDERO.Controller.MajorOperationInterleavedScan()
                {
                    SingleSpectrumMeasurementTime = mo.singleSpectrumMeasurementTime,
                    ScansPerSpectrum = mo.scansPerSpectrumSpecified ?
                        (uint?)mo.scansPerSpectrum : null
                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationMoveTune))
            {
                PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationMoveTune mo
                    = (PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationMoveTune)orig.Item;
                // The wire carries one target value, but the controller exposes an array. With
                // targetSpecified true and target 1.5 the result is { 1.5 }. With the flag clear
                // the result is an empty array rather than null, so callers can read Length
                // without a null check.
                retVal = new Block.SELDERO.Controller.MajorOperationMoveTune()
                {
                    Target = mo.targetSpecified ?
                        new double[] { mo.target } : new double[] { }
                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationSoftwareUpdate))
            {
                PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationSoftwareUpdate mo
                    = (PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationSoftwareUpdate)orig.Item;
                // The two boolean flags become null when unspecified. updateStageDetails is
                // converted by name: its member name string is parsed into the controller enum, so
                // both enums must share member names. Enum.Parse throws ArgumentException for a
                // name the controller enum does not define, and that exception would leave this
                // method.
                retVal = new Block.SELDERO.Controller.MajorOperationSoftwareUpdate()
                {
                    MayAutomaticallyReboot = mo.mayAutomaticallyRebootSpecified ?
                        (bool?)mo.mayAutomaticallyReboot : null,
                    MayShutdownAndRequireUserPowerOn = mo.mayShutdownAndRequireUserPowerOnSpecified ?
                        (bool?)mo.mayShutdownAndRequireUserPowerOn : null,
                    UpdateStageDetails = mo.updateStageDetailsSpecified ?
                        (Block.SELDERO.Controller.MajorOperationSoftwareUpdate.SoftwareUpdateUpdateStageDetails?)Enum.Parse(
                            typeof(Block.SELDERO.Controller.MajorOperationSoftwareUpdate.SoftwareUpdateUpdateStageDetails),
                            mo.updateStageDetails.ToString()) : null,
                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationStepScan))
            {
                PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationStepScan mo
                    = (PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationStepScan)orig.Item;
                // Start, End, Delta and ScansPerSpectrum are each checked on their own flag. A
                // partly reported step scan therefore gives a mix of values and nulls, not all or
                // nothing.
                retVal = new Block.SELDERO.Controller.MajorOperationStepScan()
                {
                    Start = mo.startSpecified ? (double?)mo.start : null,
                    End = mo.endSpecified ? (double?)mo.end : null,
                    Delta = mo.deltaSpecified ? (double?)mo.delta : null,
                    ScansPerSpectrum = mo.scansPerSpectrumSpecified ?
                        (uint?)mo.scansPerSpectrum : null
                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationStepTune))
            {
                PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationStepTune mo
                    = (PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationStepTune)orig.Item;
                // The range fields follow the same per-flag rule as the step scan. The step
                // control mode is converted by member name, just like the update stage, with the
                // same need for matching names.
                retVal = new Block.SELDERO.Controller.MajorOperationStepTune()
                {
                    Start = mo.startSpecified ? (double?)mo.start : null,
                    End = mo.endSpecified ? (double?)mo.end : null,
                    Delta = mo.deltaSpecified ? (double?)mo.delta : null,
                    StepControlMode = mo.stepControlModeSpecified ?
                        (Block.SELDERO.Controller.MajorOperationStepTune.StepTransitionControlModeType?)
                            Enum.Parse(
                                typeof(Block.SELDERO.Controller.MajorOperationStepTune.StepTransitionControlModeType), 
                                mo.stepControlMode.ToString()) : null,
                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationSweepScan))
            {
                PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationSweepScan mo
                    = (PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationSweepScan)orig.Item;
                // A sweep scan carries a sweep rate in place of the step scan's delta. Every field
                // is still nullable on its own Specified flag.
                retVal = new Block.SELDERO.Controller.MajorOperationSweepScan()
                {
                    Start = mo.startSpecified ? (double?)mo.start : null,
                    End = mo.endSpecified ? (double?)mo.end : null,
                    SweepRate = mo.sweepRateSpecified ? (double?)mo.sweepRate : null,
                    ScansPerSpectrum = mo.scansPerSpectrumSpecified ?
                        (uint?)mo.scansPerSpectrum : null
                };
            }
            else if (type == typeof(PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationSweepTune))
            {
                PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationSweepTune mo
                    = (PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponseMajorOperationSweepTune)orig.Item;
                // IterationNumber and RequestedIterationCount are always set to null in this
                // branch. Nothing from mo is read for them.
                retVal = new Block.SELDERO.Controller.MajorOperationSweepTune()
                {
                    Start = mo.startSpecified ? (double?)mo.start : null,
                    End = mo.endSpecified ? (double?)mo.end : null,
                    SweepRate = mo.sweepRateSpecified ? (double?)mo.sweepRate : null,
                    IterationNumber = null,
                    RequestedIterationCount = null
                };
            }
            else
            {
                // Any Item type not matched above ends here. Callers therefore get a
                // NotImplementedException rather than a null MajorOperation.
                throw new NotImplementedException("This major operation is not currently supported");
            }
            // Only reached after a branch assigned retVal, so the value returned is never null.
            return retVal;
        }

        /// <summary>
        /// Gets the major operation associated with the current operation
        /// status.
        /// </summary>
        private static Block.SELDERO.Controller.MajorOperation ExtractMajorOperation(
            PRIVATE_.IXROTOR_15_v2014_04.GetCurrentOperationStatusResponseMajorOperation orig)
        {
            // This overload recognises just four item types: initializing hardware, the two
            // settings updates and delay. Any other item type throws.
            Block.SELDERO.Controller.MajorOperation retVal = null;
            // As in the other overload, orig.Item must not be null, and the Type equality test
            // ignores derived classes.
            Type type = orig.Item.GetType();
            if (type == typeof(PRIVATE_.IXROTOR_15_v2014_04.GetCurrentOperationStatusResponseMajorOperationInitializingHardware))
            {
                retVal = new Block.SELDERO.Controller.MajorOperationInitializingHardware();
            }
            else if (type == typeof(PRIVATE_.IXROTOR_15_v2014_04.GetCurrentOperationStatusResponseMajorOperationUpdatingFactorySettings))
            {
                retVal = new Block.SELDERO.Controller.MajorOperationUpdatingFactorySettings();
            }
            else if (type == typeof(PRIVATE_.IXROTOR_15_v2014_04.GetCurrentOperationStatusResponseMajorOperationUpdatingUserSettings))
            {
                retVal = new Block.SELDERO.Controller.MajorOperationUpdatingUserSettings();
            }
            else if (type == typeof(PRIVATE_.IXROTOR_15_v2014_04.GetCurrentOperationStatusResponseMajorOperationDelay))
            {
                PRIVATE_.IXROTOR_15_v2014_04.GetCurrentOperationStatusResponseMajorOperationDelay mo
                    = (PRIVATE_.IXROTOR_15_v2014_04.GetCurrentOperationStatusResponseMajorOperationDelay)orig.Item;
                // The duration is copied as is. This is the only item type in this contract whose
                // fields are read.
                retVal = new Block.SELDERO.Controller.MajorOperationDelay()
                {
                    Duration = mo.duration
                };
            }
            else
            {
                // Item types the other overload accepts, such as scans or tunes, are not accepted
                // for this contract and end here.
                throw new NotImplementedException("This major operation is not currently supported");
            }
            return retVal;
        }
        #region IDeciceManagement Members

        /// <summary>
        /// Sends one stop request through exactly one client. A fresh, property-less request object
        /// is built for each call.
        /// </summary>
        public void StopLasers()
        {
            // Call the most recently supported laser operation client
            if (laserOpClient_2017_04_ != null)
            {
                // Each branch builds its request from the same contract namespace as the client it
                // calls, so every request matches its client's contract.
                laserOpClient_2017_04_.StopLasers(new PRIVATE_.SELDERO_v2017_04.StopLasers());
            }
            else if (laserOpClient_2016_05_ != null)
            {
                // For example, if both the 2016_05 and 2014_07 clients are set, only the 2016_05
                // client receives the call. The else-if chain stops at the first non-null field.
                laserOpClient_2016_05_.StopLasers(new PRIVATE_.SELDERO_v2016_05.StopLasers());
            }
            else if (laserOpClient_2015_05_ != null)
            {
                laserOpClient_2015_05_.StopLasers(new PRIVATE_.SELDERO_v2015_05.StopLasers());
            }
            else if (laserOpClient_2014_07_ != null)
            {
                laserOpClient_2014_07_.StopLasers(new PRIVATE_.SELDERO_v2014_07.StopLasers());
            }
            else if (laserOpClient_2014_04_ != null)
            {
                // The oldest client uses the IXROTOR_15_v2014_04 contract rather than a SELDERO
                // one, matching the second ExtractMajorOperation overload.
                laserOpClient_2014_04_.StopLasers(new PRIVATE_.IXROTOR_15_v2014_04.StopLasers());
            }
            else
            {
                // Reached only when all five laser-operation client fields are null. The method
                // then throws instead of silently doing nothing.
                throw new NotSupportedException("Not supported with this device");
            }
        }

        #endregion
    }
}
