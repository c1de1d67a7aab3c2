/*
 * Declares device management grouped by its comments into diagnostics, alarms, battery, operation
 * status, description, network, power and locking. Device name, network configuration and power
 * state each pair a getter with a setter. Alarms are cleared by passing a set of AlarmType values,
 * and that call returns a set of AlarmType values too.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Block.Common;

namespace Block.SELDERO.Controller
{
    internal interface IDeciceManagement
    {
        // Diagnostics
        DeviceDiagnostics CaptureDeviceDiagnostics();

        // Alarm
        ISet<AlarmType> ClearAlarms(ISet<AlarmType> alarmsToClear);
        ISet<AlarmType> GetAlarms();

        // Battery Management
        BatteryStatus GetBatteryStatus();

        // Operation
        CurrentOperationStatus GetCurrentOperationStatus();

        // Description
        DeviceDescription GetDeviceDescription();
        string GetDeviceName();
        void SetDeviceName(string name);

        // Network
        IEnumerable<NetworkAdapterStatus> GetNetworkAdapterStatus();
        IEnumerable<NetworkInterfaceConfiguration> GetNetworkConfiguration();
        void SetNetworkConfiguration(IEnumerable<NetworkInterfaceConfiguration> config);

        // Power
        PowerState GetPowerState();
        void SetPowerState(PowerState ps);

        // Locking
        string Lock(Lock l = null);
        /// <summary>
        /// PIN is optional here and in RecoverLock, and defaults to null in both.
        /// </summary>
        void Unlock(string lockerKey, string PIN = null);
        string RecoverLock(string PIN = null);

    }
}
