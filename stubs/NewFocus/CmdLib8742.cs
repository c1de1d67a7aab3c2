// Stand-in for New Focus' Picomotor 8742 command library (NewFocus.Picomotor.CmdLib8742) and the one 8742
// controller it finds on USB. The controller is a device: this keeps each motor's position and velocity, moves
// complete at once, and a call on an unknown device key fails with an error message, as the library reports errors.
// The controller found answers between Open and Close calls too (the program asks IsMoving without an Open).
using System;
using System.Collections.Generic;

namespace NewFocus.Picomotor
{
    public class CmdLib8742
    {
        public const string DeviceKey = "8742-1";
        private const int MotorCount = 4;

        private readonly Dictionary<string, bool> open = new Dictionary<string, bool>();
        private readonly int[] position = new int[MotorCount + 1];
        private readonly int[] velocity = new int[MotorCount + 1];
        private string lastError = string.Empty;

        /// <summary>
        /// The logging flag and the discovery delay are ignored and no USB discovery runs, unlike
        /// the real library, which uses that delay to discover the controllers it can reach.
        /// </summary>
        public CmdLib8742(bool logging, int msecDelayForDiscovery, out string errorString)
        {
            errorString = string.Empty;
            for (int i = 1; i <= MotorCount; i++) velocity[i] = 2000;
        }

        public string GetFirstDeviceKey() { return DeviceKey; }

        public bool Open(string deviceKey)
        {
            if (!Known(deviceKey)) return false;
            open[deviceKey] = true;
            return true;
        }

        public bool Close(string deviceKey)
        {
            open.Remove(deviceKey);
            return Known(deviceKey);
        }

        public bool GetErrorMsg(string deviceKey, ref string errorMessage)
        {
            errorMessage = lastError;
            return true;
        }

        public bool SetZeroPosition(string deviceKey, int motor)
        {
            if (!Ready(deviceKey, motor)) return false;
            position[motor] = 0;
            return true;
        }

        public bool GetPosition(string deviceKey, int motor, ref int pos)
        {
            if (!Ready(deviceKey, motor)) return false;
            pos = position[motor];
            return true;
        }

        public bool GetMotionDone(string deviceKey, int motor, ref bool done)
        {
            if (!Ready(deviceKey, motor)) return false;
            done = true;
            return true;
        }

        public bool AbsoluteMove(string deviceKey, int motor, int target)
        {
            if (!Ready(deviceKey, motor)) return false;
            position[motor] = target;
            return true;
        }

        public bool RelativeMove(string deviceKey, int motor, int steps)
        {
            if (!Ready(deviceKey, motor)) return false;
            position[motor] += steps;
            return true;
        }

        /// <summary>
        /// Nothing moves and the position stays as it was, while a real 8742 keeps the motor
        /// jogging until StopMotion.
        /// </summary>
        public bool JogPositive(string deviceKey, int motor) { return Ready(deviceKey, motor); }

        public bool JogNegative(string deviceKey, int motor) { return Ready(deviceKey, motor); }

        public bool StopMotion(string deviceKey, int motor) { return Ready(deviceKey, motor); }

        public bool GetVelocity(string deviceKey, int motor, ref int vel)
        {
            if (!Ready(deviceKey, motor)) return false;
            vel = velocity[motor];
            return true;
        }

        public bool SetVelocity(string deviceKey, int motor, int vel)
        {
            if (!Ready(deviceKey, motor)) return false;
            if (vel < 1 || vel > 2000) return Fail("Velocity out of range.");
            velocity[motor] = vel;
            return true;
        }

        private bool Known(string deviceKey)
        {
            return deviceKey == DeviceKey || Fail("Device '" + deviceKey + "' not found.");
        }

        private bool Ready(string deviceKey, int motor)
        {
            if (!Known(deviceKey)) return false;
            return (motor >= 1 && motor <= MotorCount) || Fail("Motor number out of range.");
        }

        private bool Fail(string message)
        {
            lastError = message;
            return false;
        }
    }
}
