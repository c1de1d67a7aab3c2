/*
 * Forwards the Proxy's configuration and device-management operations to one of several versioned
 * service clients. Along the way it converts between the library's own types and each protocol
 * version's request and response types. Every public method tests the client fields newest version
 * first (2017_04, 2016_05, 2015_05, 2014_07, 2014_04) and uses the first non-null one, so when
 * several are set the newest always wins. The configClient_ and deviceMgmtClient_ fields are the
 * shared state; this file only reads them, so they must be assigned before any call. Operations a
 * version lacks are skipped silently, answered with null, or rejected with NotSupportedException,
 * depending on the method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;

// For exceptions:
using System.ServiceModel.Channels;

// Placed here so their references to data types will be clear later in file:
using IXROTOR_15_v2014_04 = PRIVATE_.IXROTOR_15_v2014_04;
using SELDERO_v2014_07 = PRIVATE_.SELDERO_v2014_07;
using SELDERO_v2015_05 = PRIVATE_.SELDERO_v2015_05;
using SELDERO_v2016_05 = PRIVATE_.SELDERO_v2016_05;
using SELDERO_v2017_04 = PRIVATE_.SELDERO_v2017_04;

namespace Block.SELDERO.Controller
{
    public partial class Proxy : IBasicPersistence, IConfiguration, IDeciceManagement, ILaserOperation, ILowLevelHardwareAccess, IManufacturing, IScanPersistence
    {
        // =======================================================================================
        #region Configuration

        public UserSettingsType GetUserSettings()
        {
            // Each branch sends an empty GetUserSettings message of its own version and passes
            // that version's reply to ExtractUserSettings_ for conversion.
            if (configClient_2017_04_ != null) return ExtractUserSettings_(
                configClient_2017_04_.GetUserSettings(new SELDERO_v2017_04.GetUserSettings()));

            if (configClient_2016_05_ != null) return ExtractUserSettings_(
                configClient_2016_05_.GetUserSettings(new SELDERO_v2016_05.GetUserSettings()));

            if (configClient_2015_05_ != null) return ExtractUserSettings_(
                configClient_2015_05_.GetUserSettings(new SELDERO_v2015_05.GetUserSettings()));

            if (configClient_2014_07_ != null) return ExtractUserSettings_(
                configClient_2014_07_.GetUserSettings(new SELDERO_v2014_07.GetUserSettings()));

            // The 2014_04 protocol is still served here, unlike GetVersionDetails and
            // GetAppConfigurations, which reject it.
            if (configClient_2014_04_ != null) return ExtractUserSettings_(
                configClient_2014_04_.GetUserSettings(new IXROTOR_15_v2014_04.GetUserSettings()));

            // Reached only when every config client field is null; callers then receive null
            // rather than the exception that later methods throw.
            return null; // Should never happen
        }

        /// <summary>
        /// Pushes a UserSettingsType to the active config client. For the four newer versions a
        /// version-specific ExtractUserSettings_ helper does the whole conversion; only the 2014_04
        /// branch builds its request inline. With no config client set, nothing is sent and no
        /// error is raised.
        /// </summary>
        public void SetUserSettings(UserSettingsType settings)
        {
            // The else-if chain guarantees that at most one client receives the settings, in the
            // same newest-first order as GetUserSettings.
            if (configClient_2017_04_ != null)
                configClient_2017_04_.SetUserSettings(ExtractUserSettings_2017_04_(settings));

            else if (configClient_2016_05_ != null)
                configClient_2016_05_.SetUserSettings(ExtractUserSettings_2016_05_(settings));

            else if (configClient_2015_05_ != null)
                configClient_2015_05_.SetUserSettings(ExtractUserSettings_2015_05_(settings));

            else if (configClient_2014_07_ != null)
                configClient_2014_07_.SetUserSettings(ExtractUserSettings_2014_07_(settings));

            else if (configClient_2014_04_ != null)
            {
                // The 2014_04 message is filled field by field, and each source property is copied
                // only when it is non-null. Settings absent from the input stay unset in the
                // request rather than being sent as values.
                var psettings = new IXROTOR_15_v2014_04.PerDeviceUserSetttingsType();
                if (settings.LaserTemperature != null)
                {
                    // Each dictionary entry becomes one tuner/value pair, so a dictionary holding
                    // two tuners yields a two-element LaserTemperature array in the dictionary's
                    // enumeration order.
                    var templist = new List<IXROTOR_15_v2014_04.PerDeviceUserSetttingsTypeTuner>();
                    foreach (var pair in settings.LaserTemperature)
                    {
                        IXROTOR_15_v2014_04.PerDeviceUserSetttingsTypeTuner tmp =
                            new IXROTOR_15_v2014_04.PerDeviceUserSetttingsTypeTuner();
                        // Tuner keys are translated through cvtFromTunerNumber_ before being
                        // placed in the wire type.
                        tmp.Tuner = cvtFromTunerNumber_(pair.Key);
                        tmp.Value = pair.Value;
                        templist.Add(tmp);
                    }
                    psettings.LaserTemperature = templist.ToArray();
                }
                if (settings.LaserPumpingVoltage != null)
                {
                    var item = new IXROTOR_15_v2014_04.PerDeviceUserSetttingsTypeLaserPumpingVoltageFixed();
                    var list = new List<IXROTOR_15_v2014_04.PerDeviceUserSetttingsTypeLaserPumpingVoltageFixedTuner>();
                    // Only entries whose voltage type is Fixed are converted; any other type falls
                    // through the switch and is dropped. A dictionary with one Fixed entry and one
                    // other entry therefore produces a one-element Tuner array.
                    foreach (var pair in settings.LaserPumpingVoltage)
                    {
                        // The case label is an enum constant of
                        // UserSettingsType.LaserPumpingVoltageType.Type, so this GetType is the
                        // value's own member returning that enum, not object.GetType.
                        switch (pair.Value.GetType())
                        {
                            case UserSettingsType.LaserPumpingVoltageType.Type.Fixed:
                                IXROTOR_15_v2014_04.PerDeviceUserSetttingsTypeLaserPumpingVoltageFixedTuner tmp =
                                    new IXROTOR_15_v2014_04.PerDeviceUserSetttingsTypeLaserPumpingVoltageFixedTuner();
                                tmp.Tuner = cvtFromTunerNumber_(pair.Key);
                                tmp.Value = (double)pair.Value.FixedVoltage.Value;
                                list.Add(tmp);
                                break;
                        }
                    }
                    // The array is built even when no entry was Fixed, in which case an empty
                    // Tuner array is sent.
                    item.Tuner = list.ToArray();
                    // Assigns through psettings.LaserPumpingVoltage, so that member must already
                    // hold an object once psettings is constructed. Otherwise this line throws
                    // NullReferenceException; the fixed-voltage wrapper becomes its Item.
                    psettings.LaserPumpingVoltage.Item = item;
                }
                if (settings.PulseDuration != null)
                {
                    // Durations travel as their string form, durationStr, not as a numeric value;
                    // PulsePeriod below is handled the same way.
                    psettings.PulseDuration = settings.PulseDuration.durationStr;
                }
                if (settings.PulsePeriod != null)
                {
                    psettings.PulsePeriod = settings.PulsePeriod.durationStr;
                }
                if (settings.GainDAC != null)
                {
                    psettings.GainDAC = settings.GainDAC.Value;
                    // Under the XmlSerializer Specified pattern, the GainDAC element is written
                    // only when this flag is true, so setting the value alone would leave it out
                    // of the message.
                    psettings.GainDACSpecified = true;
                }
                // One call sends everything collected above; settings that were null in the input
                // are simply absent from it.
                configClient_2014_04_.SetUserSettings(psettings);
            }
        }

        /// <summary>
        /// Sends an empty, version-specific ResetToFactoryDefaults request to the first non-null
        /// config client and discards the response. With no client set, the call does nothing.
        /// </summary>
        public void ResetToFactoryDefaults()
        {
            if (configClient_2017_04_ != null)
            {
                var request = new SELDERO_v2017_04.ResetToFactoryDefaults();
                configClient_2017_04_.ResetToFactoryDefaults(request);
            }
            else if (configClient_2016_05_ != null)
            {
                var request = new SELDERO_v2016_05.ResetToFactoryDefaults();
                configClient_2016_05_.ResetToFactoryDefaults(request);
            }
            else if (configClient_2015_05_ != null)
            {
                var request = new SELDERO_v2015_05.ResetToFactoryDefaults();
                configClient_2015_05_.ResetToFactoryDefaults(request);
            }
            else if (configClient_2014_07_ != null)
            {
                var request = new SELDERO_v2014_07.ResetToFactoryDefaults();
                configClient_2014_07_.ResetToFactoryDefaults(request);
            }
            else if (configClient_2014_04_ != null)
            {
                var request = new IXROTOR_15_v2014_04.ResetToFactoryDefaults();
                configClient_2014_04_.ResetToFactoryDefaults(request);
            }
        }

        /// <summary>
        /// Copies seven version strings and identifiers from the device reply into a VersionInfo.
        /// The four newer versions use identical field names, so every branch performs the same
        /// mapping. The 2014_04 client is not consulted at all, so a device that speaks only that
        /// version ends in NotSupportedException.
        /// </summary>
        public VersionInfo GetVersionDetails()
        {
            // Created up front and filled by whichever branch runs; every success path returns it
            // right after the copy.
            VersionInfo ourResult = new VersionInfo();
            if (configClient_2017_04_ != null)
            {
                var request = new SELDERO_v2017_04.GetVersionDetails();
                // response.Version is dereferenced without a check, so a reply lacking a Version
                // element throws NullReferenceException instead of returning partial data.
                var response = configClient_2017_04_.GetVersionDetails(request);
                ourResult.ACUFPGASoftwareVersion = response.Version.ACUFPGASoftwareVersion;
                ourResult.IXROTORControllerSoftwareVersion = response.Version.IXROTORControllerSoftwareVersion;
                ourResult.CCUFPGASoftwareVersion = response.Version.CCUFPGASoftwareVersion;
                ourResult.FactorySerialNumber = response.Version.FactorySerialNumber;
                ourResult.ModelName = response.Version.ModelName;
                ourResult.ModelNumber = response.Version.ModelNumber;
                ourResult.OSSoftwareVersion = response.Version.OSSoftwareVersion;
                return ourResult;
            }
            else if (configClient_2016_05_ != null)
            {
                var request = new SELDERO_v2016_05.GetVersionDetails();
                var response = configClient_2016_05_.GetVersionDetails(request);
                ourResult.ACUFPGASoftwareVersion = response.Version.ACUFPGASoftwareVersion;
                ourResult.IXROTORControllerSoftwareVersion = response.Version.IXROTORControllerSoftwareVersion;
                ourResult.CCUFPGASoftwareVersion = response.Version.CCUFPGASoftwareVersion;
                ourResult.FactorySerialNumber = response.Version.FactorySerialNumber;
                ourResult.ModelName = response.Version.ModelName;
                ourResult.ModelNumber = response.Version.ModelNumber;
                ourResult.OSSoftwareVersion = response.Version.OSSoftwareVersion;
                return ourResult;
            }
            else if (configClient_2015_05_ != null)
            {
                var request = new SELDERO_v2015_05.GetVersionDetails();
                var response = configClient_2015_05_.GetVersionDetails(request);
                ourResult.ACUFPGASoftwareVersion = response.Version.ACUFPGASoftwareVersion;
                ourResult.IXROTORControllerSoftwareVersion = response.Version.IXROTORControllerSoftwareVersion;
                ourResult.CCUFPGASoftwareVersion = response.Version.CCUFPGASoftwareVersion;
                ourResult.FactorySerialNumber = response.Version.FactorySerialNumber;
                ourResult.ModelName = response.Version.ModelName;
                ourResult.ModelNumber = response.Version.ModelNumber;
                ourResult.OSSoftwareVersion = response.Version.OSSoftwareVersion;
                return ourResult;
            }
            else if (configClient_2014_07_ != null)
            {
                var request = new SELDERO_v2014_07.GetVersionDetails();
                var response = configClient_2014_07_.GetVersionDetails(request);
                ourResult.ACUFPGASoftwareVersion = response.Version.ACUFPGASoftwareVersion;
                ourResult.IXROTORControllerSoftwareVersion = response.Version.IXROTORControllerSoftwareVersion;
                ourResult.CCUFPGASoftwareVersion = response.Version.CCUFPGASoftwareVersion;
                ourResult.FactorySerialNumber = response.Version.FactorySerialNumber;
                ourResult.ModelName = response.Version.ModelName;
                ourResult.ModelNumber = response.Version.ModelNumber;
                ourResult.OSSoftwareVersion = response.Version.OSSoftwareVersion;
                return ourResult;
            }
            else
            {
                // Also thrown when no config client is set at all, since that case reaches this
                // else as well.
                throw new NotSupportedException("Not supported with this device");
            }
        }

        /// <summary>
        /// Lists the apps the device reports, converted to AppConfigurationType. Only the 2017_04
        /// and 2016_05 clients provide this; an older client or no client raises
        /// NotSupportedException. An empty reply yields an empty list, not null.
        /// </summary>
        public IList<AppConfigurationType> GetAppConfigurations()
        {
            // Filled by the loop in whichever branch runs and returned once after the if-chain.
            List<AppConfigurationType> ourResult = new List<AppConfigurationType>();
            if (configClient_2017_04_ != null)
            {
                var request = new SELDERO_v2017_04.GetAppConfigurations();
                var response = configClient_2017_04_.GetAppConfigurations(request);

                // The response itself is enumerated, and each element is one app's configuration.
                foreach (var item in response)
                {
                    var tmp = new AppConfigurationType();
                    tmp.AppShortName = item.AppShortName;
                    tmp.AppDisplayName = item.AppDisplayName;
                    tmp.Enabled = item.Enabled;
                    // Features stays null when the device sends none, so callers must tell a null
                    // dictionary apart from an empty one.
                    if (item.Features != null)
                    {
                        tmp.Features = new Dictionary<string, string>();
                        foreach (var feature in item.Features)
                        {
                            // Dictionary.Add throws ArgumentException on a repeated key, so a
                            // reply that lists the same feature name twice aborts the whole call.
                            tmp.Features.Add(feature.Key, feature.Value);
                        }
                    }
                    tmp.HTMLRoot = item.HTMLRoot;
                    tmp.InstallationRoot = item.InstallationRoot;
                    // LocalService is likewise left null when absent rather than filled with
                    // defaults.
                    if (item.LocalService != null)
                    {
                        tmp.LocalService = new AppConfigurationType.LocalServiceType();
                        tmp.LocalService.SystemDServiceFileTemplate = item.LocalService.SystemDServiceFileTemplate;
                        // The port is narrowed to ushort; in an unchecked context a value above
                        // 65535 wraps, so 65536 becomes 0 and 65537 becomes 1.
                        tmp.LocalService.WSPortNumber = (ushort)item.LocalService.WSPortNumber;
                    }
                    ourResult.Add(tmp);
                }
            }
            else if (configClient_2016_05_ != null)
            {
                var request = new SELDERO_v2016_05.GetAppConfigurations();
                var response = configClient_2016_05_.GetAppConfigurations(request);

                foreach (var item in response)
                {
                    var tmp = new AppConfigurationType();
                    tmp.AppShortName = item.AppShortName;
                    tmp.AppDisplayName = item.AppDisplayName;
                    tmp.Enabled = item.Enabled;
                    if (item.Features != null)
                    {
                        tmp.Features = new Dictionary<string, string>();
                        foreach (var feature in item.Features)
                        {
                            tmp.Features.Add(feature.Key, feature.Value);
                        }
                    }
                    tmp.HTMLRoot = item.HTMLRoot;
                    tmp.InstallationRoot = item.InstallationRoot;
                    if (item.LocalService != null)
                    {
                        tmp.LocalService = new AppConfigurationType.LocalServiceType();
                        tmp.LocalService.SystemDServiceFileTemplate = item.LocalService.SystemDServiceFileTemplate;
                        tmp.LocalService.WSPortNumber = (ushort)item.LocalService.WSPortNumber;
                    }
                    ourResult.Add(tmp);
                }
            }
            else
            {
                // Reached for the 2015_05, 2014_07 and 2014_04 clients as well as when no config
                // client is set.
                throw new NotSupportedException("Not supported with this device");
            }
            return ourResult;
        }

        #endregion

        // =======================================================================================
        #region Device Management

        public DeviceDiagnostics CaptureDeviceDiagnostics()
        {
            // Returns the device's diagnostic capture as raw bytes plus its Internet media type,
            // both taken from the reply's BLOB element. Only the four newer device-management
            // clients are tried, so the 2014_04 client falls through to the throw at the end.
            if (deviceMgmtClient_2017_04_ != null)
            {
                var request = new SELDERO_v2017_04.CaptureDeviceDiagnostics();
                var response = deviceMgmtClient_2017_04_.CaptureDeviceDiagnostics(request);
                return new DeviceDiagnostics()
                {
                    BLOBData = response.BLOB.Value,
                    InternetMediaType = response.BLOB.internetMediaType
                };
            }
            else if (deviceMgmtClient_2016_05_ != null)
            {
                var request = new SELDERO_v2016_05.CaptureDeviceDiagnostics();
                var response = deviceMgmtClient_2016_05_.CaptureDeviceDiagnostics(request);
                return new DeviceDiagnostics()
                {
                    BLOBData = response.BLOB.Value,
                    InternetMediaType = response.BLOB.internetMediaType
                };
            }
            else if (deviceMgmtClient_2015_05_ != null)
            {
                var request = new SELDERO_v2015_05.CaptureDeviceDiagnostics();
                var response = deviceMgmtClient_2015_05_.CaptureDeviceDiagnostics(request);
                return new DeviceDiagnostics()
                {
                    BLOBData = response.BLOB.Value,
                    InternetMediaType = response.BLOB.internetMediaType
                };
            }
            else if (deviceMgmtClient_2014_07_ != null)
            {
                var request = new SELDERO_v2014_07.CaptureDeviceDiagnostics();
                var response = deviceMgmtClient_2014_07_.CaptureDeviceDiagnostics(request);
                return new DeviceDiagnostics()
                {
                    BLOBData = response.BLOB.Value,
                    InternetMediaType = response.BLOB.internetMediaType
                };
            }
            // Each supported branch returns, so this throw runs only when none of the four clients
            // is set, including when only the 2014_04 client exists.
            throw new NotSupportedException("Not supported with this device");
        }

        /// <summary>
        /// Asks the device to clear alarms and returns the set still active afterwards. A default
        /// parameter of interface type can only be the constant null, so kAllAlarms is null and
        /// omitting the argument takes the clear-all path.
        /// </summary>
        public ISet<AlarmType> ClearAlarms(ISet<AlarmType> alarmsToClear = kAllAlarms)
        {
            // Because this is a HashSet, an alarm reported twice in the remaining list appears
            // only once in the result.
            HashSet<AlarmType> ourResult = new HashSet<AlarmType>();
            if (deviceMgmtClient_2017_04_ != null)
            {
                var request = new SELDERO_v2017_04.ClearAlarms();
                // A null argument means clear everything, and the request then carries a
                // ClearAlarmsAll marker instead of a list. An empty but non-null set instead sends
                // an empty list.
                if (alarmsToClear == null) request.Item = new SELDERO_v2017_04.ClearAlarmsAll();
                else
                {
                    // Each requested alarm is converted to the 2017_04 wire type; every other
                    // branch uses the converter matching its own version.
                    List<SELDERO_v2017_04.AlarmType> tmpList = new List<SELDERO_v2017_04.AlarmType>();
                    foreach (var item in alarmsToClear)
                    {
                        tmpList.Add(cvtAlarmTo_SELDERO_v2017_04_(item));
                    }
                    // Item holds either the clear-all marker or this list, so one field carries
                    // both forms of the request.
                    request.Item = tmpList;
                }
                var response = deviceMgmtClient_2017_04_.ClearAlarms(request);
                // The result reflects what the device still reports after clearing, not what was
                // asked for, so callers can compare the two to see what stayed active.
                foreach (var item in response.RemainingAlarms)
                {
                    var tmpItemCast = (SELDERO_v2015_05.AlarmType)item;
                    ourResult.Add(cvtAlarmFrom_SELDERO_vX_(tmpItemCast));
                }
            }
            else if (deviceMgmtClient_2016_05_ != null)
            {
                var request = new SELDERO_v2016_05.ClearAlarms();
                if (alarmsToClear == null) request.Item = new SELDERO_v2016_05.ClearAlarmsAll();
                else
                {
                    List<SELDERO_v2016_05.AlarmType> tmpList = new List<SELDERO_v2016_05.AlarmType>();
                    foreach (var item in alarmsToClear)
                    {
                        tmpList.Add(cvtAlarmTo_SELDERO_v2016_05_(item));
                    }
                    request.Item = tmpList;
                }
                var response = deviceMgmtClient_2016_05_.ClearAlarms(request);
                foreach (var item in response.RemainingAlarms)
                {
                    var tmpItemCast = (SELDERO_v2015_05.AlarmType)item;
                    ourResult.Add(cvtAlarmFrom_SELDERO_vX_(tmpItemCast));
                }
            }
            else if (deviceMgmtClient_2015_05_ != null)
            {
                var request = new SELDERO_v2015_05.ClearAlarms();
                if (alarmsToClear == null) request.Item = new SELDERO_v2015_05.ClearAlarmsAll();
                else
                {
                    List<SELDERO_v2015_05.AlarmType> tmpList = new List<SELDERO_v2015_05.AlarmType>();
                    foreach (var item in alarmsToClear)
                    {
                        tmpList.Add(cvtAlarmTo_SELDERO_v2015_05_(item));
                    }
                    request.Item = tmpList;
                }
                var response = deviceMgmtClient_2015_05_.ClearAlarms(request);
                foreach (var item in response.RemainingAlarms)
                {
                    ourResult.Add(cvtAlarmFrom_SELDERO_vX_(item));
                }
            }
            else if (deviceMgmtClient_2014_07_ != null)
            {
                var request = new SELDERO_v2014_07.ClearAlarms();
                if (alarmsToClear == null) request.Item = new SELDERO_v2014_07.ClearAlarmsAll();
                else
                {
                    List<SELDERO_v2014_07.AlarmType> tmp14List = new List<SELDERO_v2014_07.AlarmType>();
                    foreach (var item in alarmsToClear)
                    {
                        tmp14List.Add(cvtAlarmTo_SELDERO_v2014_07_(item));
                    }
                    request.Item = tmp14List;
                }
                var response = deviceMgmtClient_2014_07_.ClearAlarms(request);
                foreach (var item in response.RemainingAlarms)
                {
                    ourResult.Add(cvtAlarmFrom_SELDERO_vX_(item));
                }
            }
            else if (deviceMgmtClient_2014_04_ != null)
            {
                // The 2014_04 device-management client is supported here, unlike in
                // CaptureDeviceDiagnostics.
                var request = new IXROTOR_15_v2014_04.ClearAlarms();
                if (alarmsToClear == null) request.Item = new IXROTOR_15_v2014_04.ClearAlarmsAll();
                else
                {
                    List<IXROTOR_15_v2014_04.AlarmType> tmp14List = new List<IXROTOR_15_v2014_04.AlarmType>();
                    foreach (var item in alarmsToClear)
                    {
                        tmp14List.Add(cvtAlarmTo_IXROTOR_15_v2014_04_(item));
                    }
                    request.Item = tmp14List;
                }
                var response = deviceMgmtClient_2014_04_.ClearAlarms(request);
                foreach (var item in response.RemainingAlarms)
                {
                    ourResult.Add(cvtAlarmFrom_SELDERO_vX_(item));
                }
            }
            else
            {
                // Reached only when no device-management client is set.
                throw new NotSupportedException("Not supported with this device");
            }

            return ourResult;
        }

        /// <summary>
        /// Reads the currently active alarms from the first non-null device-management client into
        /// a set, converting each through cvtAlarmFrom_SELDERO_vX_. All five versions are
        /// supported, and with no client set the method throws NotSupportedException. An empty
        /// reply gives an empty set.
        /// </summary>
        public ISet<AlarmType> GetAlarms()
        {
            HashSet<AlarmType> ourResult = new HashSet<AlarmType>();
            if (deviceMgmtClient_2017_04_ != null)
            {
                var request = new SELDERO_v2017_04.GetAlarms();
                var response = deviceMgmtClient_2017_04_.GetAlarms(request);
                // The reply is enumerable itself, and duplicate alarms collapse into one entry
                // because the result is a HashSet.
                foreach (var item in response) ourResult.Add(cvtAlarmFrom_SELDERO_vX_(item));
            }
            else if (deviceMgmtClient_2016_05_ != null)
            {
                var request = new SELDERO_v2016_05.GetAlarms();
                var response = deviceMgmtClient_2016_05_.GetAlarms(request);
                foreach (var item in response) ourResult.Add(cvtAlarmFrom_SELDERO_vX_(item));
            }
            else if (deviceMgmtClient_2015_05_ != null)
            {
                var request = new SELDERO_v2015_05.GetAlarms();
                var response = deviceMgmtClient_2015_05_.GetAlarms(request);
                foreach (var item in response) ourResult.Add(cvtAlarmFrom_SELDERO_vX_(item));
            }
            else if (deviceMgmtClient_2014_07_ != null)
            {
                var request = new SELDERO_v2014_07.GetAlarms();
                var response = deviceMgmtClient_2014_07_.GetAlarms(request);
                foreach (var item in response) ourResult.Add(cvtAlarmFrom_SELDERO_vX_(item));
            }
            else if (deviceMgmtClient_2014_04_ != null)
            {
                var request = new IXROTOR_15_v2014_04.GetAlarms();
                var response = deviceMgmtClient_2014_04_.GetAlarms(request);
                foreach (var item in response) ourResult.Add(cvtAlarmFrom_SELDERO_vX_(item));
            }
            else
            {
                throw new NotSupportedException("Not supported with this device");
            }
            return ourResult;
        }

        /// <summary>
        /// Maps the device's battery report to BatteryStatus for all five protocol versions,
        /// throwing NotSupportedException only when no device-management client is set.
        /// </summary>
        public BatteryStatus GetBatteryStatus()
        {
            if (deviceMgmtClient_2017_04_ != null)
            {
                var request = new SELDERO_v2017_04.GetBatteryStatus();
                var response = deviceMgmtClient_2017_04_.GetBatteryStatus(request);
                // Optional reply fields come with a matching Specified flag; when the flag is
                // false, the nullable property gets null instead of the wire default. A reply with
                // BatteryPresentSpecified false and BatteryPresent false therefore yields null,
                // not false. BatteryCapable and ExternalPowerPresent have no such flag and are
                // always copied.
                return new BatteryStatus()
                {
                    BatteryCapable = response.BatteryCapable,
                    BatteryPresent = (response.BatteryPresentSpecified ? response.BatteryPresent : (bool?)null),
                    BatteryPercentCharged = (response.BatteryPercentChargedSpecified ? response.BatteryPercentCharged : (float?)null),
                    ExternalPowerPresent = response.ExternalPowerPresent,
                    Charging = (response.ChargingSpecified ? response.Charging : (bool?)null),
                    StatusStates = response.StatusStates
                };
            }
            else if (deviceMgmtClient_2016_05_ != null)
            {
                var request = new SELDERO_v2016_05.GetBatteryStatus();
                var response = deviceMgmtClient_2016_05_.GetBatteryStatus(request);
                return new BatteryStatus()
                {
                    BatteryCapable = response.BatteryCapable,
                    BatteryPresent = (response.BatteryPresentSpecified ? response.BatteryPresent : (bool?)null),
                    BatteryPercentCharged = (response.BatteryPercentChargedSpecified ? response.BatteryPercentCharged : (float?)null),
                    ExternalPowerPresent = response.ExternalPowerPresent,
                    Charging = (response.ChargingSpecified ? response.Charging : (bool?)null),
                    StatusStates = response.StatusStates
                };
            }
            else if (deviceMgmtClient_2015_05_ != null)
            {
                var request = new SELDERO_v2015_05.GetBatteryStatus();
                var response = deviceMgmtClient_2015_05_.GetBatteryStatus(request);
                return new BatteryStatus()
                {
                    BatteryCapable = response.BatteryCapable,
                    BatteryPresent = (response.BatteryPresentSpecified ? response.BatteryPresent : (bool?)null),
                    BatteryPercentCharged = (response.BatteryPercentChargedSpecified ? response.BatteryPercentCharged : (float?)null),
                    ExternalPowerPresent = response.ExternalPowerPresent,
                    Charging = (response.ChargingSpecified ? response.Charging : (bool?)null),
                    StatusStates = response.StatusStates
                };
            }
            else if (deviceMgmtClient_2014_07_ != null)
            {
                var request = new SELDERO_v2014_07.GetBatteryStatus();
                var response = deviceMgmtClient_2014_07_.GetBatteryStatus(request);
                return new BatteryStatus()
                {
                    BatteryCapable = response.BatteryCapable,
                    BatteryPresent = (response.BatteryPresentSpecified ? response.BatteryPresent : (bool?)null),
                    BatteryPercentCharged = (response.BatteryPercentChargedSpecified ? response.BatteryPercentCharged : (float?)null),
                    ExternalPowerPresent = response.ExternalPowerPresent,
                    Charging = (response.ChargingSpecified ? response.Charging : (bool?)null),
                    StatusStates = response.StatusStates
                };
            }
            else if (deviceMgmtClient_2014_04_ != null)
            {
                var request = new IXROTOR_15_v2014_04.GetBatteryStatus();
                var response = deviceMgmtClient_2014_04_.GetBatteryStatus(request);
                // Same mapping as the newer versions, since the 2014_04 reply exposes the same
                // field names and Specified flags.
                return new BatteryStatus()
                {
                    BatteryCapable = response.BatteryCapable,
                    BatteryPresent = (response.BatteryPresentSpecified ? response.BatteryPresent : (bool?)null),
                    BatteryPercentCharged = (response.BatteryPercentChargedSpecified ? response.BatteryPercentCharged : (float?)null),
                    ExternalPowerPresent = response.ExternalPowerPresent,
                    Charging = (response.ChargingSpecified ? response.Charging : (bool?)null),
                    StatusStates = response.StatusStates
                };
            }
            else
            {
                // Reached only with no device-management client set, because every branch above
                // returns.
                throw new NotSupportedException("Not supported with this device");
            }
        }
        #endregion
    }
}
