/*
 * Forwards device-management requests to whichever versioned service client field is non-null and
 * turns each version-specific response into the version-neutral model types the rest of the
 * program uses. Every method tests the clients in the same fixed order, starting with
 * deviceMgmtClient_2017_04_ and working down through older suffixes, so if several clients are set
 * the first match in that order wins. When no suitable client is set, the method throws
 * NotSupportedException. Older versions have fewer response fields, so some results come back with
 * null or unset members.
 */
using System;

namespace Block.SELDERO.Controller
{
    public partial class Proxy : IBasicPersistence, IConfiguration, IDeciceManagement, ILaserOperation, ILowLevelHardwareAccess, IManufacturing, IScanPersistence
    {
        /// <summary>
        /// Builds the status snapshot from the first available client. Each *Specified flag in the
        /// response chooses between the wire value and null, so callers can tell a false or default
        /// value from one the device did not send. Locked differs by branch: filled from the
        /// response, an empty Locked object, null, or left unset. Callers must handle all of these.
        /// </summary>
        public CurrentOperationStatus GetCurrentOperationStatus()
        {
            // Branch order matters: it checks the newest client first, so moving a branch changes
            // which protocol is used when more than one client field is set.
            if (deviceMgmtClient_2017_04_ != null)
            {
                // The request object is sent with no properties set; the whole status comes back
                // in one response, and the initializer below reads from it.
                PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponse cos = deviceMgmtClient_2017_04_.GetCurrentOperationStatus(new PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatus());
                // Example of the nullable mapping: if MajorOperationStartedAtSpecified is false,
                // MajorOperationStartedAt becomes null instead of DateTime's default value. The
                // same rule applies to each bool? flag below. When the response's Locked is null,
                // LockerIPAddresses becomes an empty array and Reason an empty string, so a caller
                // sees an unlocked state rather than a null object.
                return new CurrentOperationStatus()
                {
                    TextSummary = cos.TextSummary,
                    MajorOperation = ExtractMajorOperation(cos.MajorOperation),
                    MajorOperationStartedAt = cos.MajorOperationStartedAtSpecified ? new DateTime?(cos.MajorOperationStartedAt) : null,
                    LaserFiring = cos.LaserFiring,
                    WAVEControlledTuneFrequencyMode = cos.WAVEControlledTuneFrequencyModeSpecified ? new bool?(cos.WAVEControlledTuneFrequencyMode) : null,
                    WaitingForThermalsInOperationalRange = cos.WaitingForThermalsInOperationalRangeSpecified ? new bool?(cos.WaitingForThermalsInOperationalRange) : null,
                    WaitingLaserPulse_TRIG_IN = cos.WaitingLaserPulse_TRIG_INSpecified ? new bool?(cos.WaitingLaserPulse_TRIG_IN) : null,
                    WaitingLaserWaveNumber_WAVE_IN = cos.WaitingLaserWaveNumber_WAVE_INSpecified ? new bool?(cos.WaitingLaserWaveNumber_WAVE_IN) : null,
                    ThermalControlUnitsEnabled = cos.ThermalControlUnitsEnabled,
                    ActiveConnections = new ActiveConnections()
                    {
                        DistinctSourceAddresses = cos.ActiveConnections.DistinctSourceAddresses,
                        HTTPConnections = cos.ActiveConnections.HTTPConnections
                    },
                    Locked = new Locked()
                    {
                        LockerIPAddresses = cos.Locked != null ? cos.Locked.LockerIPAddress : new string[0],
                        Reason = cos.Locked != null ? cos.Locked.Reason : ""
                    }
                };
            }
            else if (deviceMgmtClient_2016_05_ != null)
            {
                // The mapping is the same as the branch above, except Locked is a new Locked with
                // no properties assigned. That is because this response version has no lock
                // information to copy into it.
                PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponse cos = deviceMgmtClient_2016_05_.GetCurrentOperationStatus(new PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatus());
                return new CurrentOperationStatus()
                {
                    TextSummary = cos.TextSummary,
                    MajorOperation = ExtractMajorOperation(cos.MajorOperation),
                    MajorOperationStartedAt = cos.MajorOperationStartedAtSpecified ? new DateTime?(cos.MajorOperationStartedAt) : null,
                    LaserFiring = cos.LaserFiring,
                    WAVEControlledTuneFrequencyMode = cos.WAVEControlledTuneFrequencyModeSpecified ? new bool?(cos.WAVEControlledTuneFrequencyMode) : null,
                    WaitingForThermalsInOperationalRange = cos.WaitingForThermalsInOperationalRangeSpecified ? new bool?(cos.WaitingForThermalsInOperationalRange) : null,
                    WaitingLaserPulse_TRIG_IN = cos.WaitingLaserPulse_TRIG_INSpecified ? new bool?(cos.WaitingLaserPulse_TRIG_IN) : null,
                    WaitingLaserWaveNumber_WAVE_IN = cos.WaitingLaserWaveNumber_WAVE_INSpecified ? new bool?(cos.WaitingLaserWaveNumber_WAVE_IN) : null,
                    ThermalControlUnitsEnabled = cos.ThermalControlUnitsEnabled,
                    ActiveConnections = new ActiveConnections()
                    {
                        DistinctSourceAddresses = cos.ActiveConnections.DistinctSourceAddresses,
                        HTTPConnections = cos.ActiveConnections.HTTPConnections
                    },
                    Locked = new Locked()
                };
            }
            else if (deviceMgmtClient_2015_05_ != null)
            {
                // The mapping matches the previous branch, including the empty Locked object.
                PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponse cos = deviceMgmtClient_2015_05_.GetCurrentOperationStatus(new PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatus());
                return new CurrentOperationStatus()
                {
                    TextSummary = cos.TextSummary,
                    MajorOperation = ExtractMajorOperation(cos.MajorOperation),
                    MajorOperationStartedAt = cos.MajorOperationStartedAtSpecified ? new DateTime?(cos.MajorOperationStartedAt) : null,
                    LaserFiring = cos.LaserFiring,
                    WAVEControlledTuneFrequencyMode = cos.WAVEControlledTuneFrequencyModeSpecified ? new bool?(cos.WAVEControlledTuneFrequencyMode) : null,
                    WaitingForThermalsInOperationalRange = cos.WaitingForThermalsInOperationalRangeSpecified ? new bool?(cos.WaitingForThermalsInOperationalRange) : null,
                    WaitingLaserPulse_TRIG_IN = cos.WaitingLaserPulse_TRIG_INSpecified ? new bool?(cos.WaitingLaserPulse_TRIG_IN) : null,
                    WaitingLaserWaveNumber_WAVE_IN = cos.WaitingLaserWaveNumber_WAVE_INSpecified ? new bool?(cos.WaitingLaserWaveNumber_WAVE_IN) : null,
                    ThermalControlUnitsEnabled = cos.ThermalControlUnitsEnabled,
                    ActiveConnections = new ActiveConnections()
                    {
                        DistinctSourceAddresses = cos.ActiveConnections.DistinctSourceAddresses,
                        HTTPConnections = cos.ActiveConnections.HTTPConnections
                    },
                    Locked = new Locked()
                };
            }
            else if (deviceMgmtClient_2014_07_ != null)
            {
                // Here Locked is set to null rather than an empty object. Code that reads
                // Locked.LockerIPAddresses or Locked.Reason must check for null first when this
                // client is in use.
                PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatusResponse cos = deviceMgmtClient_2014_07_.GetCurrentOperationStatus(new PRIVATE_.SELDERO_v2014_07.GetCurrentOperationStatus());
                return new CurrentOperationStatus()
                {
                    TextSummary = cos.TextSummary,
                    MajorOperation = ExtractMajorOperation(cos.MajorOperation),
                    MajorOperationStartedAt = cos.MajorOperationStartedAtSpecified ? new DateTime?(cos.MajorOperationStartedAt) : null,
                    LaserFiring = cos.LaserFiring,
                    WAVEControlledTuneFrequencyMode = cos.WAVEControlledTuneFrequencyModeSpecified ? new bool?(cos.WAVEControlledTuneFrequencyMode) : null,
                    WaitingForThermalsInOperationalRange = cos.WaitingForThermalsInOperationalRangeSpecified ? new bool?(cos.WaitingForThermalsInOperationalRange) : null,
                    WaitingLaserPulse_TRIG_IN = cos.WaitingLaserPulse_TRIG_INSpecified ? new bool?(cos.WaitingLaserPulse_TRIG_IN) : null,
                    WaitingLaserWaveNumber_WAVE_IN = cos.WaitingLaserWaveNumber_WAVE_INSpecified ? new bool?(cos.WaitingLaserWaveNumber_WAVE_IN) : null,
                    ThermalControlUnitsEnabled = cos.ThermalControlUnitsEnabled,
                    ActiveConnections = new ActiveConnections()
                    {
                        DistinctSourceAddresses = cos.ActiveConnections.DistinctSourceAddresses,
                        HTTPConnections = cos.ActiveConnections.HTTPConnections
                    },
                    Locked = null
                };
            }
            else if (deviceMgmtClient_2014_04_ != null)
            {
                // This client's types come from a separate IXROTOR_15 namespace rather than the
                // SELDERO ones used above. It is the only version here that lacks the
                // Specified-flag fields.
                PRIVATE_.IXROTOR_15_v2014_04.GetCurrentOperationStatusResponse cos = deviceMgmtClient_2014_04_.GetCurrentOperationStatus(new PRIVATE_.IXROTOR_15_v2014_04.GetCurrentOperationStatus());

                // Only TextSummary, MajorOperation, LaserFiring and ThermalControlUnitsEnabled are
                // assigned. MajorOperationStartedAt, the nullable wait flags, ActiveConnections
                // and Locked keep whatever values CurrentOperationStatus gives them by default.
                return new CurrentOperationStatus()
                {
                    TextSummary = cos.TextSummary,
                    MajorOperation = ExtractMajorOperation(cos.MajorOperation),

                    LaserFiring = cos.LaserFiring,                    
                    ThermalControlUnitsEnabled = true        // The 2014.04 device doesn't return this value and the code says its on if the performing a laser scan
                };
            }
            else
                throw new NotSupportedException("Not supported with this device");
        }


                
        /// <summary>
        /// Copies the friendly name, model name, model number and serial number straight from the
        /// service's description. There is no deviceMgmtClient_2014_04_ branch. With only that
        /// client set, this method throws NotSupportedException even though GetDeviceName and
        /// SetDeviceName work for it.
        /// </summary>
        public DeviceDescription GetDeviceDescription()
        {
            // The newest client is checked first, in the same order as the other methods, so the
            // version chosen here matches the one GetCurrentOperationStatus uses.
            if (deviceMgmtClient_2017_04_ != null)
            {
                // The empty request object asks for the whole description at once. The result is
                // copied field by field, so later changes to the wire type do not reach callers.
                PRIVATE_.SELDERO_v2017_04.DeviceDescriptionType dd = deviceMgmtClient_2017_04_.GetDeviceDescription(new PRIVATE_.SELDERO_v2017_04.GetDeviceDescription());
                return new DeviceDescription()
                {
                    DeviceFriendlyName = dd.DeviceFriendlyName,
                    ModelName = dd.ModelName,
                    ModelNumber = dd.ModelNumber,
                    SerialNumber = dd.SerialNumber                    
                };
            }
            else if (deviceMgmtClient_2016_05_ != null)
            {
                PRIVATE_.SELDERO_v2016_05.DeviceDescriptionType dd = deviceMgmtClient_2016_05_.GetDeviceDescription(new PRIVATE_.SELDERO_v2016_05.GetDeviceDescription());
                return new DeviceDescription()
                {
                    DeviceFriendlyName = dd.DeviceFriendlyName,
                    ModelName = dd.ModelName,
                    ModelNumber = dd.ModelNumber,
                    SerialNumber = dd.SerialNumber                    
                };
            }
            else if (deviceMgmtClient_2015_05_ != null)
            {
                PRIVATE_.SELDERO_v2015_05.DeviceDescriptionType dd = deviceMgmtClient_2015_05_.GetDeviceDescription(new PRIVATE_.SELDERO_v2015_05.GetDeviceDescription());
                return new DeviceDescription()
                {
                    DeviceFriendlyName = dd.DeviceFriendlyName,
                    ModelName = dd.ModelName,
                    ModelNumber = dd.ModelNumber,
                    SerialNumber = dd.SerialNumber                    
                };
            }
            else if (deviceMgmtClient_2014_07_ != null)
            {
                PRIVATE_.SELDERO_v2014_07.DeviceDescriptionType dd = deviceMgmtClient_2014_07_.GetDeviceDescription(new PRIVATE_.SELDERO_v2014_07.GetDeviceDescription());
                return new DeviceDescription()
                {
                    DeviceFriendlyName = dd.DeviceFriendlyName,
                    ModelName = dd.ModelName,
                    ModelNumber = dd.ModelNumber,
                    SerialNumber = dd.SerialNumber                   
                };
            }            
            else
                throw new NotSupportedException("Not supported with this device");
        }
        
        
        /// <summary>
        /// Returns the string from the service call unchanged. This is one of the few methods here
        /// that also supports deviceMgmtClient_2014_04_, so it covers all five client versions.
        /// </summary>
        public string GetDeviceName()
        {
            if (deviceMgmtClient_2017_04_ != null)
            {
                // The request object carries no data; the client's GetDeviceName call performs the
                // actual round trip.
                PRIVATE_.SELDERO_v2017_04.GetDeviceName gdn = new PRIVATE_.SELDERO_v2017_04.GetDeviceName();
                return deviceMgmtClient_2017_04_.GetDeviceName(gdn);
            }
            else if (deviceMgmtClient_2016_05_ != null)
            {
                PRIVATE_.SELDERO_v2016_05.GetDeviceName gdn = new PRIVATE_.SELDERO_v2016_05.GetDeviceName();
                return deviceMgmtClient_2016_05_.GetDeviceName(gdn);
            }
            else if (deviceMgmtClient_2015_05_ != null)
            {
                PRIVATE_.SELDERO_v2015_05.GetDeviceName gdn = new PRIVATE_.SELDERO_v2015_05.GetDeviceName();
                return deviceMgmtClient_2015_05_.GetDeviceName(gdn);
            }
            else if (deviceMgmtClient_2014_07_ != null)
            {
                PRIVATE_.SELDERO_v2014_07.GetDeviceName gdn = new PRIVATE_.SELDERO_v2014_07.GetDeviceName();
                return deviceMgmtClient_2014_07_.GetDeviceName(gdn);
            }
            else if (deviceMgmtClient_2014_04_ != null)
            {
                PRIVATE_.IXROTOR_15_v2014_04.GetDeviceName gdn = new PRIVATE_.IXROTOR_15_v2014_04.GetDeviceName();
                return deviceMgmtClient_2014_04_.GetDeviceName(gdn);
            }
            else
                throw new NotSupportedException("Not supported with this device");
        }
        


        /// <summary>
        /// Passes name to the selected client as given, with no trimming, length check or null
        /// check at this level. Any validation or error for empty or null names comes from the
        /// service call.
        /// </summary>
        public void SetDeviceName(string name)
        {
            if (deviceMgmtClient_2017_04_ != null)
            {
                // This branch and the ones after it are mutually exclusive, so the name is sent to
                // exactly one client, the first non-null one in the fixed order.
                deviceMgmtClient_2017_04_.SetDeviceName(name);
            }
            else if (deviceMgmtClient_2016_05_ != null)
            {
                deviceMgmtClient_2016_05_.SetDeviceName(name);
            }
            else if (deviceMgmtClient_2015_05_ != null)
            {
                deviceMgmtClient_2015_05_.SetDeviceName(name);
            }
            else if (deviceMgmtClient_2014_07_ != null)
            {
                deviceMgmtClient_2014_07_.SetDeviceName(name);
            }
            else if (deviceMgmtClient_2014_04_ != null)
            {
                deviceMgmtClient_2014_04_.SetDeviceName(name);
            }
            else
                throw new NotSupportedException("Not supported with this device");
        }


        /// <summary>
        /// The service call runs immediately, but the result is a lazy Select over the returned
        /// array. Each NetworkAdapterStatus is built only when the caller enumerates, and it is
        /// rebuilt on every enumeration. An exception from the projection, such as ToList throwing
        /// ArgumentNullException for a null IPAddress array, appears at enumeration time, not
        /// inside this method. There is no deviceMgmtClient_2014_04_ branch.
        /// </summary>
        public System.Collections.Generic.IEnumerable<NetworkAdapterStatus> GetNetworkAdapterStatus()
        {
            if (deviceMgmtClient_2017_04_ != null)
            {
                PRIVATE_.SELDERO_v2017_04.GetNetworkAdaptersStatus gdn = new PRIVATE_.SELDERO_v2017_04.GetNetworkAdaptersStatus();
                PRIVATE_.SELDERO_v2017_04.NetworkAdapaterStatusType[] nats = deviceMgmtClient_2017_04_.GetNetworkAdaptersStatus(gdn);
                // IPAddress is copied into a new List, so callers can change their list without
                // touching the response array. The other members are assigned directly.
                return System.Linq.Enumerable.Select(nats, (nat) => new NetworkAdapterStatus()
                    {
                        InterfaceName = nat.InterfaceName,
                        InterfaceType = nat.InterfaceType,
                        NetworkInterfaceConfigurationID = nat.NetworkConfigurationInterfaceID,
                        MACAddress = nat.MACAddress,
                        IPAddress = System.Linq.Enumerable.ToList(nat.IPAddress),
                        SubnetMask = nat.SubnetMask,
                        DefaultGateway = nat.DefaultGateway,
                        Flags = nat.Flags
                    });
            }
            else if (deviceMgmtClient_2016_05_ != null)
            {
                PRIVATE_.SELDERO_v2016_05.GetNetworkAdaptersStatus gdn = new PRIVATE_.SELDERO_v2016_05.GetNetworkAdaptersStatus();
                PRIVATE_.SELDERO_v2016_05.NetworkAdapaterStatusType[] nats = deviceMgmtClient_2016_05_.GetNetworkAdaptersStatus(gdn);
                // The projection is the same as the branch above. Like that branch, it is deferred
                // until the caller enumerates.
                return System.Linq.Enumerable.Select(nats, (nat) => new NetworkAdapterStatus()
                    {
                        InterfaceName = nat.InterfaceName,
                        InterfaceType = nat.InterfaceType,
                        NetworkInterfaceConfigurationID = nat.NetworkConfigurationInterfaceID,
                        MACAddress = nat.MACAddress,
                        IPAddress = System.Linq.Enumerable.ToList(nat.IPAddress),
                        SubnetMask = nat.SubnetMask,
                        DefaultGateway = nat.DefaultGateway,
                        Flags = nat.Flags
                    });
            }
            else if (deviceMgmtClient_2015_05_ != null)
            {
                PRIVATE_.SELDERO_v2015_05.GetNetworkAdaptersStatus gdn = new PRIVATE_.SELDERO_v2015_05.GetNetworkAdaptersStatus();
                PRIVATE_.SELDERO_v2015_05.NetworkAdapaterStatusType[] nats = deviceMgmtClient_2015_05_.GetNetworkAdaptersStatus(gdn);
                // The projection is the same as the branch above, including the deferred
                // evaluation and the copy of the IPAddress list.
                return System.Linq.Enumerable.Select(nats, (nat) => new NetworkAdapterStatus()
                {
                    InterfaceName = nat.InterfaceName,
                    InterfaceType = nat.InterfaceType,
                    NetworkInterfaceConfigurationID = nat.NetworkConfigurationInterfaceID,
                    MACAddress = nat.MACAddress,
                    IPAddress = System.Linq.Enumerable.ToList(nat.IPAddress),
                    SubnetMask = nat.SubnetMask,
                    DefaultGateway = nat.DefaultGateway,
                    Flags = nat.Flags
                });
            }
            else if (deviceMgmtClient_2014_07_ != null)
            {
                PRIVATE_.SELDERO_v2014_07.GetNetworkAdaptersStatus gdn = new PRIVATE_.SELDERO_v2014_07.GetNetworkAdaptersStatus();
                PRIVATE_.SELDERO_v2014_07.NetworkAdapaterStatusType[] nats = deviceMgmtClient_2014_07_.GetNetworkAdaptersStatus(gdn);
                // Apart from the configuration ID, this projection matches the newer versions.
                // Code that joins adapter status to GetNetworkConfiguration results by ID cannot
                // do so for this client.
                return System.Linq.Enumerable.Select(nats, (nat) => new NetworkAdapterStatus()
                {
                    InterfaceName = nat.InterfaceName,
                    InterfaceType = nat.InterfaceType,
                    NetworkInterfaceConfigurationID = null,     // This version of the interface doesn't have that ID
                    MACAddress = nat.MACAddress,
                    IPAddress = System.Linq.Enumerable.ToList(nat.IPAddress),
                    SubnetMask = nat.SubnetMask,
                    DefaultGateway = nat.DefaultGateway,
                    Flags = nat.Flags
                });
            }
            else
                throw new NotSupportedException("Not supported with this device");
        }

        

        /// <summary>
        /// Unlike GetNetworkAdapterStatus, this method materializes its result with ToList, so
        /// every conversion runs before it returns and any exception surfaces here. Each entry's
        /// Item is matched against three wire types and turned into the matching
        /// NetworkInterfaceConfiguration subtype, keeping interfaceID as ID. Only three client
        /// versions are handled; the older clients reach the final throw.
        /// </summary>
        public System.Collections.Generic.IEnumerable<NetworkInterfaceConfiguration> GetNetworkConfiguration()
        {
            if (deviceMgmtClient_2017_04_ != null)
            {
                // The request is an empty object. The service returns one
                // NetworkInterfaceConfigurationType per configured interface.
                PRIVATE_.SELDERO_v2017_04.GetNetworkConfiguration gn = new PRIVATE_.SELDERO_v2017_04.GetNetworkConfiguration();
                PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationType[] natCfgs = deviceMgmtClient_2017_04_.GetNetworkConfiguration(gn);
                // The inner ToList copies the array before projecting, and the outer ToList forces
                // evaluation. If any single entry has an unrecognised Item type, the
                // NotSupportedException thrown in the lambda aborts the whole call, and no partial
                // list is returned.
                return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select<PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationType, NetworkInterfaceConfiguration>(System.Linq.Enumerable.ToList(natCfgs), (PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationType natCfg) =>
                    {
                        // Matching uses exact GetType equality rather than is or as, so a subclass
                        // of one of these wire types would fall through to the throw. If Item is
                        // null, calling GetType on it raises NullReferenceException.
                        if (natCfg.Item.GetType() == typeof(PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationTypeStaticIPV4))
                        {
                            // The cast cannot fail because the exact-type check above has already
                            // passed. Only the four static IPv4 fields and the ID are carried
                            // over.
                            PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationTypeStaticIPV4 stc = (PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationTypeStaticIPV4)natCfg.Item;
                            return new NetworkInterfaceConfigurationStaticIPV4()
                            {
                                IPAddress = stc.IPAddress,
                                DefaultGateway = stc.DefaultGateway,
                                DNSServer = stc.DNSServer,
                                SubnetMask = stc.SubnetMask,
                                ID = natCfg.interfaceID                                
                            };
                        }
                        else if (natCfg.Item.GetType() == typeof(PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationTypeUseDHCP))
                        {
                            // A DHCP configuration has no address data of its own, so the result
                            // holds only the interface ID.
                            return new NetworkInterfaceConfigurationUseDHCP()
                            {
                                ID = natCfg.interfaceID
                            };
                        }
                        else if (natCfg.Item.GetType() == typeof(PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationTypeWIFI))
                        {
                            // SSID and WIFIPassword are copied as received into the returned
                            // object, so any caller that logs or displays the configuration will
                            // see the password value.
                            PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationTypeWIFI wifi = (PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationTypeWIFI)natCfg.Item;
                            return new NetworkInterfaceConfigurationWIFI()
                            {
                                SSID = wifi.SSID,
                                WIFIPassword = wifi.WIFIPassword,
                                ID = natCfg.interfaceID
                            };
                        }
                        else
                            throw new NotSupportedException("Not supported with this device");
                    }));
            }
            else if (deviceMgmtClient_2016_05_ != null)
            {
                // The type dispatch and the all-or-nothing materialization are the same as in the
                // deviceMgmtClient_2017_04_ branch, using this version's wire types.
                PRIVATE_.SELDERO_v2016_05.GetNetworkConfiguration gn = new PRIVATE_.SELDERO_v2016_05.GetNetworkConfiguration();
                PRIVATE_.SELDERO_v2016_05.NetworkInterfaceConfigurationType[] natCfgs = deviceMgmtClient_2016_05_.GetNetworkConfiguration(gn);
                return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select<PRIVATE_.SELDERO_v2016_05.NetworkInterfaceConfigurationType, NetworkInterfaceConfiguration>(System.Linq.Enumerable.ToList(natCfgs), (PRIVATE_.SELDERO_v2016_05.NetworkInterfaceConfigurationType natCfg) =>
                {
                    // The exact-type comparison here behaves like the one in the first branch,
                    // including the NullReferenceException when Item is null.
                    if (natCfg.Item.GetType() == typeof(PRIVATE_.SELDERO_v2016_05.NetworkInterfaceConfigurationTypeStaticIPV4))
                    {
                        PRIVATE_.SELDERO_v2016_05.NetworkInterfaceConfigurationTypeStaticIPV4 stc = (PRIVATE_.SELDERO_v2016_05.NetworkInterfaceConfigurationTypeStaticIPV4)natCfg.Item;
                        return new NetworkInterfaceConfigurationStaticIPV4()
                        {
                            IPAddress = stc.IPAddress,
                            DefaultGateway = stc.DefaultGateway,
                            DNSServer = stc.DNSServer,
                            SubnetMask = stc.SubnetMask,
                            ID = natCfg.interfaceID
                        };
                    }
                    else if (natCfg.Item.GetType() == typeof(PRIVATE_.SELDERO_v2016_05.NetworkInterfaceConfigurationTypeUseDHCP))
                    {
                        return new NetworkInterfaceConfigurationUseDHCP()
                        {
                            ID = natCfg.interfaceID
                        };
                    }
                    else if (natCfg.Item.GetType() == typeof(PRIVATE_.SELDERO_v2016_05.NetworkInterfaceConfigurationTypeWIFI))
                    {
                        // The WIFI password is copied through unchanged, as in the first branch.
                        PRIVATE_.SELDERO_v2016_05.NetworkInterfaceConfigurationTypeWIFI wifi = (PRIVATE_.SELDERO_v2016_05.NetworkInterfaceConfigurationTypeWIFI)natCfg.Item;
                        return new NetworkInterfaceConfigurationWIFI()
                        {
                            SSID = wifi.SSID,
                            WIFIPassword = wifi.WIFIPassword,
                            ID = natCfg.interfaceID
                        };
                    }
                    else
                        throw new NotSupportedException("Not supported with this device");
                }));
            }
            else if (deviceMgmtClient_2015_05_ != null)
            {
                // This is the oldest version handled here. Its dispatch and conversion match the
                // two branches above.
                PRIVATE_.SELDERO_v2015_05.GetNetworkConfiguration gn = new PRIVATE_.SELDERO_v2015_05.GetNetworkConfiguration();
                PRIVATE_.SELDERO_v2015_05.NetworkInterfaceConfigurationType[] natCfgs = deviceMgmtClient_2015_05_.GetNetworkConfiguration(gn);
                return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select<PRIVATE_.SELDERO_v2015_05.NetworkInterfaceConfigurationType, NetworkInterfaceConfiguration>(System.Linq.Enumerable.ToList(natCfgs), (PRIVATE_.SELDERO_v2015_05.NetworkInterfaceConfigurationType natCfg) =>
                {
                    // The exact-type comparison is the same as in the first branch; subclasses and
                    // null Items are not handled separately.
                    if (natCfg.Item.GetType() == typeof(PRIVATE_.SELDERO_v2015_05.NetworkInterfaceConfigurationTypeStaticIPV4))
                    {
                        PRIVATE_.SELDERO_v2015_05.NetworkInterfaceConfigurationTypeStaticIPV4 stc = (PRIVATE_.SELDERO_v2015_05.NetworkInterfaceConfigurationTypeStaticIPV4)natCfg.Item;
                        return new NetworkInterfaceConfigurationStaticIPV4()
                        {
                            IPAddress = stc.IPAddress,
                            DefaultGateway = stc.DefaultGateway,
                            DNSServer = stc.DNSServer,
                            SubnetMask = stc.SubnetMask,
                            ID = natCfg.interfaceID
                        };
                    }
                    else if (natCfg.Item.GetType() == typeof(PRIVATE_.SELDERO_v2015_05.NetworkInterfaceConfigurationTypeUseDHCP))
                    {
                        return new NetworkInterfaceConfigurationUseDHCP()
                        {
                            ID = natCfg.interfaceID
                        };
                    }
                    else if (natCfg.Item.GetType() == typeof(PRIVATE_.SELDERO_v2015_05.NetworkInterfaceConfigurationTypeWIFI))
                    {
                        // The SSID and password are copied as received, and the ID comes from
                        // interfaceID.
                        PRIVATE_.SELDERO_v2015_05.NetworkInterfaceConfigurationTypeWIFI wifi = (PRIVATE_.SELDERO_v2015_05.NetworkInterfaceConfigurationTypeWIFI)natCfg.Item;
                        return new NetworkInterfaceConfigurationWIFI()
                        {
                            SSID = wifi.SSID,
                            WIFIPassword = wifi.WIFIPassword,
                            ID = natCfg.interfaceID
                        };
                    }
                    else
                        throw new NotSupportedException("Not supported with this device");
                }));
            }
            else
                throw new NotSupportedException("Not supported with this device");
        }
    }
}
