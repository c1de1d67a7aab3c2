// Stand-in for the SELDERO laser controller: the device's SOAP web service (protocol 2017-04),
// served with WCF on this machine. It keeps the laser's state (wave number, firing, alarms,
// user settings, network configuration) and checks requests against its factory settings as the device does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using PRIVATE_.SELDERO_v2017_04;

namespace SELDERO.LaserController
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class LaserControllerService : IDeviceManagement, ILaserOperation, IConfiguration
    {
        readonly object sync_ = new object();
        readonly HashSet<AlarmType> alarms_ = new HashSet<AlarmType>();
        readonly FactorySettingsType factory_;
        UserSetttingsType user_;
        string name_ = "SELDERO";
        NetworkInterfaceConfigurationType[] network_ = { new NetworkInterfaceConfigurationType { interfaceID = "eth0", Item = new NetworkInterfaceConfigurationTypeUseDHCP() } };

        public double WaveNumber { get; private set; }
        public bool Firing { get; private set; }

        public LaserControllerService(double lowerWaveNumber = 900.0, double upperWaveNumber = 1900.0)
        {
            factory_ = new FactorySettingsType
            {
                LaserPulseDurationLimit = new FactorySettingsTypeLaserPulseDurationLimit { lowerBound = "PT0.00000002S", upperBound = "PT0.0000003S" },
                LaserDutyCycleLimit = 0.05,
                LaserDutyCycleLimitSpecified = true,
                Tuners = new[] { new FactorySettingsTypeTuner { Tuner = 1, LaserWaveNumberRanges = new TunerFactorySettingsTypeLaserWaveNumberRanges { lowerBound = lowerWaveNumber, upperBound = upperWaveNumber } } },
            };
            user_ = new UserSetttingsType
            {
                PulseDuration = "PT0.0000001S",
                PulsePeriod = "PT0.00001S",
                LaserControlMode = LaserControlModeType.InternallyControlled,
                LaserControlModeSpecified = true,
                LaserTemperature = factory_.Tuners.Select(t => new UserSetttingsTypeTuner { Tuner = t.Tuner, Value = 17.0 }).ToArray(), // each tuner's set point, deg C
            };
        }

        /// <summary>Raised by the device when it meets a fault (e.g. pulse parameters it cannot fire).</summary>
        public void RaiseAlarm(AlarmType alarm)
        {
            lock (sync_) alarms_.Add(alarm);
        }

        static double Seconds(string duration)
        {
            return System.Xml.XmlConvert.ToTimeSpan(duration).Ticks / (double)TimeSpan.TicksPerSecond;
        }

        void CheckWaveNumber(double w)
        {
            if (!factory_.Tuners.Any(t => w >= t.LaserWaveNumberRanges.lowerBound && w <= t.LaserWaveNumberRanges.upperBound))
                throw new FaultException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Wave number {0} is outside the tuners' ranges.", w));
        }

        // ---- DeviceManagement
        GetDeviceNameResponse IDeviceManagement.GetDeviceName(GetDeviceNameRequest request)
        {
            return new GetDeviceNameResponse(name_);
        }

        GetAlarmsResponse IDeviceManagement.GetAlarms(GetAlarmsRequest request)
        {
            lock (sync_) return new GetAlarmsResponse(alarms_.ToArray());
        }

        ClearAlarmsResponse1 IDeviceManagement.ClearAlarms(ClearAlarmsRequest request)
        {
            lock (sync_)
            {
                var which = request.ClearAlarms.Item as AlarmSetType;
                if (which == null) alarms_.Clear();
                else foreach (var a in which.Alarm ?? new AlarmType[0]) alarms_.Remove(a);
                return new ClearAlarmsResponse1(new ClearAlarmsResponse { RemainingAlarms = alarms_.ToArray() });
            }
        }

        GetNetworkConfigurationResponse IDeviceManagement.GetNetworkConfiguration(GetNetworkConfigurationRequest request)
        {
            lock (sync_) return new GetNetworkConfigurationResponse(network_);
        }

        SetNetworkConfigurationResponse1 IDeviceManagement.SetNetworkConfiguration(SetNetworkConfigurationRequest request)
        {
            lock (sync_) network_ = request.SetNetworkConfiguration ?? new NetworkInterfaceConfigurationType[0];
            return new SetNetworkConfigurationResponse1(new SetNetworkConfigurationResponse());
        }

        // ---- LaserOperation
        MoveTuneResponse ILaserOperation.MoveTune(MoveTuneRequest request)
        {
            lock (sync_)
            {
                var results = new List<LaserMoveResultsItemDetailType>();
                foreach (var w in request.MoveTune.WaveNumber)
                {
                    CheckWaveNumber(w);
                    WaveNumber = w;
                    results.Add(new LaserMoveResultsItemDetailType { WaveNumber = w });
                }
                Firing = request.MoveTune.duringTransition == LaserOnOffTransitionType.LaserOn || Firing;
                return new MoveTuneResponse(results.ToArray());
            }
        }

        SweepTuneResponse1 ILaserOperation.SweepTune(SweepTuneRequest request)
        {
            lock (sync_)
            {
                var s = request.SweepTune;
                CheckWaveNumber(s.start);
                CheckWaveNumber(s.end);
                if (s.sweepRate <= 0)
                    throw new FaultException("The sweep rate must be positive.");
                WaveNumber = s.end;
                Firing = true;
                return new SweepTuneResponse1(new SweepTuneResponse());
            }
        }

        StopLasersResponse1 ILaserOperation.StopLasers(StopLasersRequest request)
        {
            lock (sync_) Firing = false;
            return new StopLasersResponse1(new StopLasersResponse());
        }

        // ---- Configuration
        GetFactorySettingsResponse IConfiguration.GetFactorySettings(GetFactorySettingsRequest request)
        {
            return new GetFactorySettingsResponse(factory_);
        }

        GetUserSettingsResponse IConfiguration.GetUserSettings(GetUserSettingsRequest request)
        {
            lock (sync_) return new GetUserSettingsResponse(user_);
        }

        SetUserSettingsResponse1 IConfiguration.SetUserSettings(SetUserSettingsRequest request)
        {
            lock (sync_)
            {
                var s = request.SetUserSettings;
                var duration = Seconds(s.PulseDuration ?? user_.PulseDuration);
                var period = Seconds(s.PulsePeriod ?? user_.PulsePeriod);
                if (duration < Seconds(factory_.LaserPulseDurationLimit.lowerBound) || duration > Seconds(factory_.LaserPulseDurationLimit.upperBound)
                    || duration / period > factory_.LaserDutyCycleLimit)
                {
                    alarms_.Add(AlarmType.Error_PulseParameterFault);
                    throw new FaultException("The pulse parameters are outside the laser's limits.");
                }
                if (s.PulseDuration != null) user_.PulseDuration = s.PulseDuration;
                if (s.PulsePeriod != null) user_.PulsePeriod = s.PulsePeriod;
                if (s.LaserControlModeSpecified) user_.LaserControlMode = s.LaserControlMode;
                return new SetUserSettingsResponse1(new SetUserSettingsResponse());
            }
        }

        // ---- Operations this stand-in does not serve
        static FaultException NotServed() { return new FaultException("Not served by the laser controller stand-in."); }
        CaptureDeviceDiagnosticsResponse1 IDeviceManagement.CaptureDeviceDiagnostics(CaptureDeviceDiagnosticsRequest request) { throw NotServed(); }
        GetDeviceDescriptionResponse IDeviceManagement.GetDeviceDescription(GetDeviceDescriptionRequest request) { throw NotServed(); }
        SetDeviceNameResponse1 IDeviceManagement.SetDeviceName(SetDeviceNameRequest request) { throw NotServed(); }
        GetPowerStateResponse IDeviceManagement.GetPowerState(GetPowerStateRequest request) { throw NotServed(); }
        SetPowerStateResponse1 IDeviceManagement.SetPowerState(SetPowerStateRequest request) { throw NotServed(); }
        GetBatteryStatusResponse IDeviceManagement.GetBatteryStatus(GetBatteryStatusRequest request) { throw NotServed(); }
        GetCurrentOperationStatusResponse1 IDeviceManagement.GetCurrentOperationStatus(GetCurrentOperationStatusRequest request) { throw NotServed(); }
        GetNetworkAdaptersStatusResponse IDeviceManagement.GetNetworkAdaptersStatus(GetNetworkAdaptersStatusRequest request) { throw NotServed(); }
        LockResponse1 IDeviceManagement.Lock(LockRequest request) { throw NotServed(); }
        UnLockResponse1 IDeviceManagement.UnLock(UnLockRequest request) { throw NotServed(); }
        RecoverLockResponse1 IDeviceManagement.RecoverLock(RecoverLockRequest request) { throw NotServed(); }
        ReadSensorsResponse1 ILaserOperation.ReadSensors(ReadSensorsRequest request) { throw NotServed(); }
        GetLaserPointerOnResponse ILaserOperation.GetLaserPointerOn(GetLaserPointerOnRequest request) { throw NotServed(); }
        SetLaserPointerOnResponse1 ILaserOperation.SetLaserPointerOn(SetLaserPointerOnRequest request) { throw NotServed(); }
        GetToggleSwitchStateResponse ILaserOperation.GetToggleSwitchState(GetToggleSwitchStateRequest request) { throw NotServed(); }
        SetToggleSwitchStateResponse1 ILaserOperation.SetToggleSwitchState(SetToggleSwitchStateRequest request) { throw NotServed(); }
        StepScanResponse ILaserOperation.StepScan(StepScanRequest request) { throw NotServed(); }
        SweepScanResponse ILaserOperation.SweepScan(SweepScanRequest request) { throw NotServed(); }
        InterleavedScanResponse ILaserOperation.InterleavedScan(InterleavedScanRequest request) { throw NotServed(); }
        StepTuneResponse ILaserOperation.StepTune(StepTuneRequest request) { throw NotServed(); }
        DelayResponse1 ILaserOperation.Delay(DelayRequest request) { throw NotServed(); }
        ExternallyControlledTuneResponse1 ILaserOperation.ExternallyControlledTune(ExternallyControlledTuneRequest request) { throw NotServed(); }
        ResetToFactoryDefaultsResponse1 IConfiguration.ResetToFactoryDefaults(ResetToFactoryDefaultsRequest request) { throw NotServed(); }
        GetVersionDetailsResponse1 IConfiguration.GetVersionDetails(GetVersionDetailsRequest request) { throw NotServed(); }
        GetAppConfigurationsResponse IConfiguration.GetAppConfigurations(GetAppConfigurationsRequest request) { throw NotServed(); }
    }

    /// <summary>
    /// A controller with older firmware, which speaks only the 2016-05 protocol: it refuses requests
    /// whose elements are in another protocol's namespace.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class LaserController2016Service : PRIVATE_.SELDERO_v2016_05.IDeviceManagement
    {
        PRIVATE_.SELDERO_v2016_05.GetDeviceNameResponse PRIVATE_.SELDERO_v2016_05.IDeviceManagement.GetDeviceName(PRIVATE_.SELDERO_v2016_05.GetDeviceNameRequest request)
        {
            if (request.GetDeviceName == null)
                throw new FaultException("Unrecognized request.");
            return new PRIVATE_.SELDERO_v2016_05.GetDeviceNameResponse("SELDERO");
        }

        PRIVATE_.SELDERO_v2016_05.GetAlarmsResponse PRIVATE_.SELDERO_v2016_05.IDeviceManagement.GetAlarms(PRIVATE_.SELDERO_v2016_05.GetAlarmsRequest request)
        {
            return new PRIVATE_.SELDERO_v2016_05.GetAlarmsResponse(new PRIVATE_.SELDERO_v2016_05.AlarmType[0]);
        }

        static FaultException NotServed() { return new FaultException("Not served by the laser controller stand-in."); }
        PRIVATE_.SELDERO_v2016_05.CaptureDeviceDiagnosticsResponse1 PRIVATE_.SELDERO_v2016_05.IDeviceManagement.CaptureDeviceDiagnostics(PRIVATE_.SELDERO_v2016_05.CaptureDeviceDiagnosticsRequest request) { throw NotServed(); }
        PRIVATE_.SELDERO_v2016_05.GetDeviceDescriptionResponse PRIVATE_.SELDERO_v2016_05.IDeviceManagement.GetDeviceDescription(PRIVATE_.SELDERO_v2016_05.GetDeviceDescriptionRequest request) { throw NotServed(); }
        PRIVATE_.SELDERO_v2016_05.SetDeviceNameResponse1 PRIVATE_.SELDERO_v2016_05.IDeviceManagement.SetDeviceName(PRIVATE_.SELDERO_v2016_05.SetDeviceNameRequest request) { throw NotServed(); }
        PRIVATE_.SELDERO_v2016_05.GetPowerStateResponse PRIVATE_.SELDERO_v2016_05.IDeviceManagement.GetPowerState(PRIVATE_.SELDERO_v2016_05.GetPowerStateRequest request) { throw NotServed(); }
        PRIVATE_.SELDERO_v2016_05.SetPowerStateResponse1 PRIVATE_.SELDERO_v2016_05.IDeviceManagement.SetPowerState(PRIVATE_.SELDERO_v2016_05.SetPowerStateRequest request) { throw NotServed(); }
        PRIVATE_.SELDERO_v2016_05.ClearAlarmsResponse1 PRIVATE_.SELDERO_v2016_05.IDeviceManagement.ClearAlarms(PRIVATE_.SELDERO_v2016_05.ClearAlarmsRequest request) { throw NotServed(); }
        PRIVATE_.SELDERO_v2016_05.GetBatteryStatusResponse PRIVATE_.SELDERO_v2016_05.IDeviceManagement.GetBatteryStatus(PRIVATE_.SELDERO_v2016_05.GetBatteryStatusRequest request) { throw NotServed(); }
        PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusResponse1 PRIVATE_.SELDERO_v2016_05.IDeviceManagement.GetCurrentOperationStatus(PRIVATE_.SELDERO_v2016_05.GetCurrentOperationStatusRequest request) { throw NotServed(); }
        PRIVATE_.SELDERO_v2016_05.GetNetworkAdaptersStatusResponse PRIVATE_.SELDERO_v2016_05.IDeviceManagement.GetNetworkAdaptersStatus(PRIVATE_.SELDERO_v2016_05.GetNetworkAdaptersStatusRequest request) { throw NotServed(); }
        PRIVATE_.SELDERO_v2016_05.LockResponse1 PRIVATE_.SELDERO_v2016_05.IDeviceManagement.Lock(PRIVATE_.SELDERO_v2016_05.LockRequest request) { throw NotServed(); }
        PRIVATE_.SELDERO_v2016_05.UnLockResponse1 PRIVATE_.SELDERO_v2016_05.IDeviceManagement.UnLock(PRIVATE_.SELDERO_v2016_05.UnLockRequest request) { throw NotServed(); }
        PRIVATE_.SELDERO_v2016_05.GetNetworkConfigurationResponse PRIVATE_.SELDERO_v2016_05.IDeviceManagement.GetNetworkConfiguration(PRIVATE_.SELDERO_v2016_05.GetNetworkConfigurationRequest request) { throw NotServed(); }
        PRIVATE_.SELDERO_v2016_05.SetNetworkConfigurationResponse1 PRIVATE_.SELDERO_v2016_05.IDeviceManagement.SetNetworkConfiguration(PRIVATE_.SELDERO_v2016_05.SetNetworkConfigurationRequest request) { throw NotServed(); }
    }

    /// <summary>Hosts the stand-in controller at a URL of this machine (the laser's URL in IRLaser.config).</summary>
    public class LaserControllerHost : IDisposable
    {
        readonly ServiceHost host_;
        public LaserControllerService Laser { get; private set; }

        public LaserControllerHost(string url, LaserControllerService laser = null)
        {
            Laser = laser ?? new LaserControllerService();
            host_ = new ServiceHost(Laser, new Uri(url));
            var binding = new BasicHttpBinding();
            host_.AddServiceEndpoint(typeof(IDeviceManagement), binding, "");
            host_.AddServiceEndpoint(typeof(ILaserOperation), binding, "");
            host_.AddServiceEndpoint(typeof(IConfiguration), binding, "");
            host_.Open();
        }

        /// <summary>Hosts a controller that speaks only the 2016-05 protocol.</summary>
        public LaserControllerHost(string url, LaserController2016Service laser)
        {
            host_ = new ServiceHost(laser, new Uri(url));
            host_.AddServiceEndpoint(typeof(PRIVATE_.SELDERO_v2016_05.IDeviceManagement), new BasicHttpBinding(), "");
            host_.Open();
        }

        public void Dispose()
        {
            host_.Close();
        }

        static void Main(string[] args)
        {
            using (new LaserControllerHost(args.Length > 0 ? args[0] : "http://127.0.0.1:8080/"))
            {
                Console.WriteLine("SELDERO laser controller stand-in listening; press Enter to stop.");
                Console.ReadLine();
            }
        }
    }
}
