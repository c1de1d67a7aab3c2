/*
 * Routes device-management requests from the Proxy to whichever versioned SELDERO service client
 * is connected, converting the program's own network, power-state and lock types into that
 * version's wire types. Every public method checks the client fields from newest to oldest and
 * uses only the first non-null one. If none of the versions a method handles is connected, it
 * throws NotSupportedException. Lock returns a locker key that a later Unlock call must pass back,
 * and RecoverLock obtains a key again from the PIN. ExtractMajorOperation turns a 2017_04
 * operation-status reply into the program's MajorOperation subclasses, mapping absent optional
 * fields to null.
 */
#define VERBOSE
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;

using System.Net.Sockets;

using System.Net;


namespace Block.SELDERO.Controller
{
    /// <summary>
    /// This class is used to change device settings from the SELDERO (DRS) device
    /// </summary>
    public partial class Proxy: IBasicPersistence, IConfiguration, IDeciceManagement, ILaserOperation, ILowLevelHardwareAccess, IManufacturing, IScanPersistence
    {
        #region Device management

        /// <summary>
        /// Sends the whole list of interface settings in one call. Only 2017_04, 2016_05 and
        /// 2015_05 clients are handled, so a proxy connected through a 2014_07 or 2014_04 client
        /// alone reaches the final throw. An empty list is sent as an empty array.
        /// </summary>
        public void SetNetworkConfiguration(IEnumerable<NetworkInterfaceConfiguration> configs)
        {
            // The newest client wins: when several client fields are set, the older ones are not
            // called.
            if (deviceMgmtClient_2017_04_ != null)
            {
                // ToArray runs the lambda over every config before the service call, so one
                // unsupported entry throws NotSupportedException and nothing at all is sent.
                deviceMgmtClient_2017_04_.SetNetworkConfiguration(configs.Select((cfg) =>
                    {
                        // The test compares exact runtime types, so a class derived from one of
                        // the three config types does not match and falls to the
                        // NotSupportedException branch.
                        if (cfg.GetType() == typeof(NetworkInterfaceConfigurationStaticIPV4))
                        {
                            var cfgActual = (NetworkInterfaceConfigurationStaticIPV4)cfg;
                            // The interface ID sits on the outer wrapper while the address fields
                            // go into Item, whose concrete type tells the service which kind of
                            // setting this is.
                            return new PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationType()
                            {
                                Item = new PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationTypeStaticIPV4()
                                {
                                    IPAddress = cfgActual.IPAddress,
                                    DefaultGateway = cfgActual.DefaultGateway,
                                    DNSServer = cfgActual.DNSServer,
                                    SubnetMask = cfgActual.SubnetMask
                                },
                                interfaceID = cfgActual.ID
                            };
                        }
                        else if (cfg.GetType() == typeof(NetworkInterfaceConfigurationUseDHCP))
                        {
                            // A DHCP entry carries no settings of its own; only the interface ID
                            // and the empty DHCP marker object are sent.
                            var cfgActual = (NetworkInterfaceConfigurationUseDHCP)cfg;
                            return new PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationType()
                            {
                                Item = new PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationTypeUseDHCP(),
                                interfaceID = cfgActual.ID
                            };
                        }
                        else if (cfg.GetType() == typeof(NetworkInterfaceConfigurationWIFI))
                        {
                            // The SSID and password are copied into the request as given.
                            var cfgActual = (NetworkInterfaceConfigurationWIFI)cfg;
                            return new PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationType()
                            {
                                Item = new PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationTypeWIFI()
                                {
                                    SSID = cfgActual.SSID,
                                    WIFIPassword = cfgActual.WIFIPassword
                                },
                                interfaceID = cfgActual.ID
                            };
                        }
                        else
                        {
                            throw new NotSupportedException("Not supported with this device");
                        }
                    }).ToArray());
            }
            else if (deviceMgmtClient_2016_05_ != null)
            {
                // Same mapping as the 2017_04 branch, built from the 2016_05 wire types, which
                // match it field for field.
                deviceMgmtClient_2016_05_.SetNetworkConfiguration(configs.Select((cfg) =>
                {
                    if (cfg.GetType() == typeof(NetworkInterfaceConfigurationStaticIPV4))
                    {
                        var cfgActual = (NetworkInterfaceConfigurationStaticIPV4)cfg;
                        return new PRIVATE_.SELDERO_v2016_05.NetworkInterfaceConfigurationType()
                        {
                            Item = new PRIVATE_.SELDERO_v2016_05.NetworkInterfaceConfigurationTypeStaticIPV4()
                            {
                                IPAddress = cfgActual.IPAddress,
                                DefaultGateway = cfgActual.DefaultGateway,
                                DNSServer = cfgActual.DNSServer,
                                SubnetMask = cfgActual.SubnetMask
                            },
                            interfaceID = cfgActual.ID
                        };
                    }
                    else if (cfg.GetType() == typeof(NetworkInterfaceConfigurationUseDHCP))
                    {
                        var cfgActual = (NetworkInterfaceConfigurationUseDHCP)cfg;
                        return new PRIVATE_.SELDERO_v2016_05.NetworkInterfaceConfigurationType()
                        {
                            Item = new PRIVATE_.SELDERO_v2016_05.NetworkInterfaceConfigurationTypeUseDHCP(),
                            interfaceID = cfgActual.ID
                        };
                    }
                    else if (cfg.GetType() == typeof(NetworkInterfaceConfigurationWIFI))
                    {
                        var cfgActual = (NetworkInterfaceConfigurationWIFI)cfg;
                        return new PRIVATE_.SELDERO_v2016_05.NetworkInterfaceConfigurationType()
                        {
                            Item = new PRIVATE_.SELDERO_v2016_05.NetworkInterfaceConfigurationTypeWIFI()
                            {
                                SSID = cfgActual.SSID,
                                WIFIPassword = cfgActual.WIFIPassword
                            },
                            interfaceID = cfgActual.ID
                        };
                    }
                    else
                    {
                        throw new NotSupportedException("Not supported with this device");
                    }
                }).ToArray());
            }
            else if (deviceMgmtClient_2015_05_ != null)
            {
                // Same mapping again, using the 2015_05 wire types.
                deviceMgmtClient_2015_05_.SetNetworkConfiguration(configs.Select((cfg) =>
                {
                    if (cfg.GetType() == typeof(NetworkInterfaceConfigurationStaticIPV4))
                    {
                        var cfgActual = (NetworkInterfaceConfigurationStaticIPV4)cfg;
                        return new PRIVATE_.SELDERO_v2015_05.NetworkInterfaceConfigurationType()
                        {
                            Item = new PRIVATE_.SELDERO_v2015_05.NetworkInterfaceConfigurationTypeStaticIPV4()
                            {
                                IPAddress = cfgActual.IPAddress,
                                DefaultGateway = cfgActual.DefaultGateway,
                                DNSServer = cfgActual.DNSServer,
                                SubnetMask = cfgActual.SubnetMask
                            },
                            interfaceID = cfgActual.ID
                        };
                    }
                    else if (cfg.GetType() == typeof(NetworkInterfaceConfigurationUseDHCP))
                    {
                        var cfgActual = (NetworkInterfaceConfigurationUseDHCP)cfg;
                        return new PRIVATE_.SELDERO_v2015_05.NetworkInterfaceConfigurationType()
                        {
                            Item = new PRIVATE_.SELDERO_v2015_05.NetworkInterfaceConfigurationTypeUseDHCP(),
                            interfaceID = cfgActual.ID
                        };
                    }
                    else if (cfg.GetType() == typeof(NetworkInterfaceConfigurationWIFI))
                    {
                        var cfgActual = (NetworkInterfaceConfigurationWIFI)cfg;
                        return new PRIVATE_.SELDERO_v2015_05.NetworkInterfaceConfigurationType()
                        {
                            Item = new PRIVATE_.SELDERO_v2015_05.NetworkInterfaceConfigurationTypeWIFI()
                            {
                                SSID = cfgActual.SSID,
                                WIFIPassword = cfgActual.WIFIPassword
                            },
                            interfaceID = cfgActual.ID
                        };
                    }
                    else
                    {
                        throw new NotSupportedException("Not supported with this device");
                    }
                }).ToArray());
            }
            else
            {
                // Reached when none of the three newer clients is connected, including when only
                // an older client is.
                throw new NotSupportedException("Not supported with this device");
            }
        }

        /// <summary>
        /// The reply enum is converted by name: its ToString text is parsed into PowerState, so
        /// each value the device can return needs a PowerState member with the same name, or
        /// Enum.Parse throws ArgumentException. Unlike the network and lock methods, all five
        /// client versions are served here.
        /// </summary>
        public PowerState GetPowerState() 
        {
            if (deviceMgmtClient_2017_04_ != null)
            {
                return (PowerState)Enum.Parse(typeof(PowerState),
                    deviceMgmtClient_2017_04_.GetPowerState(new PRIVATE_.SELDERO_v2017_04.GetPowerState()).ToString());
            }
            else if (deviceMgmtClient_2016_05_ != null)
            {
                return (PowerState)Enum.Parse(typeof(PowerState),
                    deviceMgmtClient_2016_05_.GetPowerState(new PRIVATE_.SELDERO_v2016_05.GetPowerState()).ToString());
            }
            else if (deviceMgmtClient_2015_05_ != null)
            {
                return (PowerState)Enum.Parse(typeof(PowerState), 
                    deviceMgmtClient_2015_05_.GetPowerState(new PRIVATE_.SELDERO_v2015_05.GetPowerState()).ToString());
            }
            else if (deviceMgmtClient_2014_07_ != null)
            {
                return (PowerState)Enum.Parse(typeof(PowerState),
                    deviceMgmtClient_2014_07_.GetPowerState(new PRIVATE_.SELDERO_v2014_07.GetPowerState()).ToString());
            }
            else if (deviceMgmtClient_2014_04_ != null)
            {
                // The 2014_04 client uses the wire types from the IXROTOR_15 namespace rather than
                // a SELDERO one.
                return (PowerState)Enum.Parse(typeof(PowerState),
                    deviceMgmtClient_2014_04_.GetPowerState(new PRIVATE_.IXROTOR_15_v2014_04.GetPowerState()).ToString());
            }
            else
            {
                throw new NotSupportedException("Not supported with this device");
            }
        }
        /// <summary>
        /// The reverse of GetPowerState: ps is turned into its name and parsed into the connected
        /// version's PowerStateType. A PowerState member absent from that version's enum makes
        /// Enum.Parse throw ArgumentException before any request is sent.
        /// </summary>
        public void SetPowerState(PowerState ps) 
        {
            if (deviceMgmtClient_2017_04_ != null)
            {
                deviceMgmtClient_2017_04_.SetPowerState((PRIVATE_.SELDERO_v2017_04.PowerStateType)Enum.Parse(
                    typeof(PRIVATE_.SELDERO_v2017_04.PowerStateType),
                    ps.ToString()));
            }
            else if (deviceMgmtClient_2016_05_ != null)
            {
                deviceMgmtClient_2016_05_.SetPowerState((PRIVATE_.SELDERO_v2016_05.PowerStateType)Enum.Parse(
                    typeof(PRIVATE_.SELDERO_v2016_05.PowerStateType),
                    ps.ToString()));
            }
            else if (deviceMgmtClient_2015_05_ != null)
            {
                deviceMgmtClient_2015_05_.SetPowerState((PRIVATE_.SELDERO_v2015_05.PowerStateType)Enum.Parse(
                    typeof(PRIVATE_.SELDERO_v2015_05.PowerStateType),
                    ps.ToString()));
            }
            else if (deviceMgmtClient_2014_07_ != null)
            {
                deviceMgmtClient_2014_07_.SetPowerState((PRIVATE_.SELDERO_v2014_07.PowerStateType)Enum.Parse(
                    typeof(PRIVATE_.SELDERO_v2014_07.PowerStateType),
                    ps.ToString()));
            }
            else if (deviceMgmtClient_2014_04_ != null)
            {
                deviceMgmtClient_2014_04_.SetPowerState((PRIVATE_.IXROTOR_15_v2014_04.PowerStateType)Enum.Parse(
                    typeof(PRIVATE_.IXROTOR_15_v2014_04.PowerStateType),
                    ps.ToString()));
            }
            else
            {
                throw new NotSupportedException("Not supported with this device");
            }
        }
        /// <summary>
        /// With no argument an empty request is sent. The returned LockerKey is what Unlock expects
        /// later.
        /// </summary>
        public string Lock(Lock l = null) 
        {
            if (deviceMgmtClient_2017_04_ != null)
            {
                // Only the 2017_04 request carries Reason and the two auto-unlock timeouts, which
                // are passed as their durationStr text.
                PRIVATE_.SELDERO_v2017_04.Lock req = (l == null) ? new PRIVATE_.SELDERO_v2017_04.Lock() : new PRIVATE_.SELDERO_v2017_04.Lock()
                {
                    PIN = l.PIN,
                    Reason = l.Reason,
                    AutoUnlockAfter = l.AutoUnlockAfter.durationStr,
                    AutoUnlockAfterIdle = l.AutoUnlockAfterIdle.durationStr
                };
                var resp = deviceMgmtClient_2017_04_.Lock(req);
                // The key is handed back to the caller, not kept in the Proxy, so the caller must
                // hold it for Unlock.
                return resp.LockerKey;
            }
            else if (deviceMgmtClient_2016_05_ != null)
            {
                // The 2016_05 request takes only the PIN; the Reason and auto-unlock settings in l
                // are not sent to this version.
                PRIVATE_.SELDERO_v2016_05.Lock req = (l == null) ? new PRIVATE_.SELDERO_v2016_05.Lock() : new PRIVATE_.SELDERO_v2016_05.Lock()
                {
                    PIN = l.PIN
                };
                var resp = deviceMgmtClient_2016_05_.Lock(req);
                return resp.LockerKey;
            }
            else if (deviceMgmtClient_2015_05_ != null)
            {
                // As with 2016_05, only the PIN reaches a 2015_05 device.
                PRIVATE_.SELDERO_v2015_05.Lock req = (l == null) ? new PRIVATE_.SELDERO_v2015_05.Lock() : new PRIVATE_.SELDERO_v2015_05.Lock()
                {
                    PIN = l.PIN
                };
                var resp = deviceMgmtClient_2015_05_.Lock(req);
                return resp.LockerKey;
            }
            else
            {
                throw new NotSupportedException("Not supported with this device");
            }
        }
        /// <summary>
        /// Pass the key returned by Lock or RecoverLock, plus the PIN when one was used; a null PIN
        /// is placed in the request as is. Like Lock, this serves only the three newer client
        /// versions.
        /// </summary>
        public void Unlock(string lockerKey, string PIN = null) 
        {
            if (deviceMgmtClient_2017_04_ != null)
            {
                deviceMgmtClient_2017_04_.UnLock(new PRIVATE_.SELDERO_v2017_04.UnLock()
                {
                    LockerKey = lockerKey,
                    PIN = PIN
                });
            }
            else if (deviceMgmtClient_2016_05_ != null)
            {
                deviceMgmtClient_2016_05_.UnLock(new PRIVATE_.SELDERO_v2016_05.UnLock()
                {
                    LockerKey = lockerKey,
                    PIN = PIN
                });
            }
            else if (deviceMgmtClient_2015_05_ != null)
            {
                deviceMgmtClient_2015_05_.UnLock(new PRIVATE_.SELDERO_v2015_05.UnLock()
                {
                    LockerKey = lockerKey,
                    PIN = PIN
                });
            }
            else
            {
                throw new NotSupportedException("Not supported with this device");
            }
        }
        /// <summary>
        /// Gets a locker key from the device using the PIN, for when the key from Lock is not at
        /// hand; the key it returns can be passed to Unlock. Only a 2017_04 client supports this,
        /// and every other connection throws NotSupportedException.
        /// </summary>
        public string RecoverLock(string PIN = null)
        {
            if (deviceMgmtClient_2017_04_ != null)
            {
                var resp = deviceMgmtClient_2017_04_.RecoverLock(new PRIVATE_.SELDERO_v2017_04.RecoverLock()
                {
                    PIN = PIN
                });
                return resp.LockerKey;
            }
            else
            {
                throw new NotSupportedException("Not supported with this device");
            }
        }
        #endregion
        #region Helper functions
        /// <summary>
        /// Maps the status reply's major operation by the runtime type of orig.Item: each known
        /// wire type yields the matching MajorOperation subclass, with its fields copied. A null
        /// orig means no major operation and returns null, and an Item type not listed throws
        /// NotImplementedException.
        /// </summary>
        private static MajorOperation ExtractMajorOperation(PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperation orig)
        {
            MajorOperation retval = null;
            if (orig == null)
                return null;

            // Exact type comparison, so branch order does not matter and a derived wire type would
            // not match any branch.
            var t = orig.Item.GetType();
            // These five operations carry no parameters, so only the kind of operation is kept.
            if (t == typeof(PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationExternallyControlledTune))
                retval = new MajorOperationExternallyControlledTune();
            else if (t == typeof(PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationInitializingHardware))
                retval = new MajorOperationInitializingHardware();
            else if (t == typeof(PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationShuttingDown))
                retval = new MajorOperationShuttingDown();
            else if (t == typeof(PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationUpdatingFactorySettings))
                retval = new MajorOperationUpdatingFactorySettings();
            else if (t == typeof(PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationUpdatingUserSettings))
                retval = new MajorOperationUpdatingUserSettings();
            else if (t == typeof(PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationDelay))
            {
                // Duration is copied without a Specified check, so it is always set.
                var obj = (PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationDelay)orig.Item;
                retval = new MajorOperationDelay()
                {
                    Duration = obj.duration,
                };
            }
            else if (t == typeof(PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationInterleavedScan))
            {
                // Each xxxSpecified flag says whether the optional field was present in the reply.
                // When the flag is false, the value field holds only its default and is reported
                // as null. For example, scansPerSpectrumSpecified false with scansPerSpectrum 0
                // gives ScansPerSpectrum null, not 0.
                var obj = (PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationInterleavedScan)orig.Item;
                retval = new MajorOperationInterleavedScan()
                {
                    SingleSpectrumMeasurementTime = obj.singleSpectrumMeasurementTime,
                    ScansPerSpectrum = (obj.scansPerSpectrumSpecified) ? (uint?)obj.scansPerSpectrum : null,
                };
            }
            else if (t == typeof(PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationMoveTune))
            {
                var obj = (PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationMoveTune)orig.Item;
                // Target has no Specified flag and is copied as is.
                retval = new MajorOperationMoveTune()
                { 
                    Target = obj.target  
                };
            }
            else if (t == typeof(PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationSoftwareUpdate))
            {
                var obj = (PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationSoftwareUpdate)orig.Item;
                // UpdateStageDetails is converted by enum name, so each stage the device reports
                // needs a member of the same name in SoftwareUpdateUpdateStageDetails, or
                // Enum.Parse throws ArgumentException.
                retval = new MajorOperationSoftwareUpdate()
                {
                    MayAutomaticallyReboot = (obj.mayAutomaticallyRebootSpecified) ? (bool?)obj.mayAutomaticallyReboot : null,
                    MayShutdownAndRequireUserPowerOn = (obj.mayShutdownAndRequireUserPowerOnSpecified) ? (bool?)obj.mayShutdownAndRequireUserPowerOn : null,
                    UpdateStageDetails = (obj.updateStageDetailsSpecified) ? (MajorOperationSoftwareUpdate.SoftwareUpdateUpdateStageDetails?)Enum.Parse(
                    typeof(MajorOperationSoftwareUpdate.SoftwareUpdateUpdateStageDetails),
                    obj.updateStageDetails.ToString()) : null,
                };
            }
            else if (t == typeof(PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationStepScan))
            {
                var obj = (PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationStepScan)orig.Item;
                // Start, End and Delta are each optional on their own, so a reply may give a step
                // size without bounds.
                retval = new MajorOperationStepScan()
                {
                    Start = (obj.startSpecified) ? (double?)obj.start : null,
                    End = (obj.endSpecified) ? (double?)obj.end : null,
                    Delta = (obj.deltaSpecified) ? (double?)obj.delta : null,
                    ScansPerSpectrum = (obj.scansPerSpectrumSpecified) ? (uint?)obj.scansPerSpectrum : null,
                };
            }
            else if (t == typeof(PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationStepTune))
            {
                var obj = (PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationStepTune)orig.Item;
                // StepControlMode is converted by name into StepTransitionControlModeType, under
                // the same same-name rule as the update stage.
                retval = new MajorOperationStepTune()
                {
                    Start = (obj.startSpecified) ? (double?)obj.start : null,
                    End = (obj.endSpecified) ? (double?)obj.end : null,
                    Delta = (obj.deltaSpecified) ? (double?)obj.delta : null,
                    StepControlMode = (obj.stepControlModeSpecified) ? (MajorOperationStepTune.StepTransitionControlModeType?)Enum.Parse(
                    typeof(MajorOperationStepTune.StepTransitionControlModeType),
                    obj.stepControlMode.ToString()) : null,
                };
            }
            else if (t == typeof(PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationSweepScan))
            {
                var obj = (PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationSweepScan)orig.Item;
                retval = new MajorOperationSweepScan()
                {
                    Start = (obj.startSpecified) ? (double?)obj.start : null,
                    End = (obj.endSpecified) ? (double?)obj.end : null,
                    SweepRate = (obj.sweepRateSpecified) ? (double?)obj.sweepRate : null,
                    ScansPerSpectrum = (obj.scansPerSpectrumSpecified) ? (uint?)obj.scansPerSpectrum : null,
                };
            }
            else if (t == typeof(PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationSweepTune))
            {
                var obj = (PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponseMajorOperationSweepTune)orig.Item;
                // The sweep-tune progress fields are optional too: IterationNumber and
                // RequestedIterationCount are null when the reply leaves them out.
                retval = new MajorOperationSweepTune()
                {
                    Start = (obj.startSpecified) ? (double?)obj.start : null,
                    End = (obj.endSpecified) ? (double?)obj.end : null,
                    SweepRate = (obj.sweepRateSpecified) ? (double?)obj.sweepRate : null,
                    IterationNumber = (obj.iterationNumberSpecified) ? (uint?)obj.iterationNumber : null,
                    RequestedIterationCount = (obj.requestedIterationCountSpecified) ? (uint?)obj.requestedIterationCount : null,

                };
            }
            else
                throw new NotImplementedException("This major operation is not currently supported");
            // Every branch that does not throw assigns retval, so the initial null is never
            // returned for a non-null orig.
            return retval;
            }
        #endregion
        }
}
