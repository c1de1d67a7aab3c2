// Stand-in for M2's CallCenter.Utilities.Firefly link class and for the Firefly OPO laser at the other end of its TCP
// link: the laser is modelled in process (diode, interlock, idler wavelength moving at a finite tuning speed, CV scans,
// Q-switch calibration index, temperature channels settling after the diode comes on). Only the members
// IRLaserCtrlM2Firefly calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace CallCenter.Utilities
{
    public class Firefly
    {
        public enum Beam { Idler, Signal }
        public enum Tuning { Done, Pending, Error }
        public enum LaserDiodeStatus { Off, On }
        public enum InterlockStatus { OK, Removed }
        public enum SyncMode { None, Wavelength }
        public enum CVScanStartStatus { Ok, SpeedOutOfRange, TooManySyncPoints, ScanDirectionError, ScanAlreadyRunning }

        public class ChannelStatus
        {
            public enum Status { InTolerance, OutOfTolerance }
            public string name;
            public Status status;
        }

        private const double MinWavenumber = 1250.0, MaxWavenumber = 4000.0;
        private const double TuneSpeed = 20000.0;   // cm-1 per second when moving to a wavelength

        private readonly object owner;
        private readonly object sync = new object();
        private bool linked;
        private bool diodeOn;
        private DateTime diodeOnAt;
        private double position = 2000.0, from = 2000.0, target = 2000.0, speed = TuneSpeed;
        private DateTime moveStart = DateTime.MinValue;
        private bool scanning;
        private int qIndex;

        public Firefly(object owner)
        {
            this.owner = owner;
        }

        public bool IsConnected { get; private set; }

        public IPEndPoint RemoteEndPoint { get; private set; }

        public static IPAddress GetLocalIPAddress()
        {
            return IPAddress.Loopback;
        }

        /// <summary>
        /// Connect only records the endpoint and sets IsConnected, so any non-null address and any
        /// port succeed; unlike the real link class, no TCP connection to a laser is opened here.
        /// </summary>
        public void Connect(IPAddress address, int port)
        {
            if (address == null) throw new ArgumentNullException(nameof(address));
            RemoteEndPoint = new IPEndPoint(address, port);
            IsConnected = true;
        }

        public void Disconnect()
        {
            IsConnected = false;
            linked = false;
        }

        public void StartLink(IPAddress local)
        {
            CheckConnected();
            linked = true;
        }

        public string Ping(string text)
        {
            CheckLinked();
            return new string(text.Reverse().ToArray());
        }

        public void TestAndReconnect()
        {
            if (!IsConnected && RemoteEndPoint != null)
            {
                IsConnected = true;
                linked = true;
            }
            CheckLinked();
        }

        public void InterlockReset()
        {
            CheckLinked();
        }

        public void DiodeControl(bool on)
        {
            CheckLinked();
            lock (sync)
            {
                if (on && !diodeOn) diodeOnAt = DateTime.Now;
                diodeOn = on;
            }
        }

        public void DiodeStatus(out LaserDiodeStatus status, out double power, out double timeToTarget, out InterlockStatus interlock)
        {
            CheckLinked();
            lock (sync)
            {
                status = diodeOn ? LaserDiodeStatus.On : LaserDiodeStatus.Off;
                power = diodeOn ? 1.0 : 0.0;
                timeToTarget = 0.0;
                interlock = InterlockStatus.OK;
            }
        }

        public IEnumerable<ChannelStatus> TemperatureStatus()
        {
            CheckLinked();
            lock (sync)
            {
                var settled = !diodeOn || (DateTime.Now - diodeOnAt) > TimeSpan.FromMilliseconds(100);
                var s = settled ? ChannelStatus.Status.InTolerance : ChannelStatus.Status.OutOfTolerance;
                return new[] { new ChannelStatus { name = "OPO", status = s }, new ChannelStatus { name = "Diode", status = s } };
            }
        }

        public void GoToWavelength(double wavenumber, Beam beam)
        {
            CheckLinked();
            lock (sync)
            {
                if (wavenumber < MinWavenumber || wavenumber > MaxWavenumber)
                    throw new ArgumentOutOfRangeException(nameof(wavenumber), wavenumber, "Wavelength outside the tuning range.");
                StartMove(wavenumber, TuneSpeed);
            }
        }

        public void WavelengthStatus(Beam beam, out double wavenumber, out Tuning tuning)
        {
            CheckLinked();
            lock (sync)
            {
                wavenumber = Position();
                tuning = wavenumber == target ? Tuning.Done : Tuning.Pending;
            }
        }

        public void CVScanStart(Beam beam, double first, double last, SyncMode syncMode, double interval, double scanSpeed, out CVScanStartStatus status)
        {
            CheckLinked();
            lock (sync)
            {
                if (scanning && Position() != target) { status = CVScanStartStatus.ScanAlreadyRunning; return; }
                if (scanSpeed <= 0 || scanSpeed > 100) { status = CVScanStartStatus.SpeedOutOfRange; return; }
                if (syncMode == SyncMode.Wavelength && interval != 0 && Math.Abs((last - first) / interval) > 10000) { status = CVScanStartStatus.TooManySyncPoints; return; }
                if (interval != 0 && Math.Sign(last - first) != Math.Sign(interval)) { status = CVScanStartStatus.ScanDirectionError; return; }
                position = first;
                StartMove(last, scanSpeed);
                scanning = true;
                status = CVScanStartStatus.Ok;
            }
        }

        public void CVScanStatus(Beam beam, out double wavenumber, out Tuning tuning)
        {
            WavelengthStatus(beam, out wavenumber, out tuning);
        }

        public void CVScanStop()
        {
            CheckLinked();
            lock (sync)
            {
                target = position = Position();
                scanning = false;
            }
        }

        public void PulseWidthCalibration(int index)
        {
            CheckLinked();
            if (index < 0) throw new ArgumentOutOfRangeException(nameof(index));
            qIndex = index;
        }

        public int QCalibration
        {
            get { CheckLinked(); return qIndex; }
        }

        private void StartMove(double to, double cmPerSecond)
        {
            from = position = Position();
            target = to;
            speed = cmPerSecond;
            moveStart = DateTime.Now;
        }

        private double Position()
        {
            var travelled = (DateTime.Now - moveStart).TotalSeconds * speed;
            if (travelled >= Math.Abs(target - from)) position = target;
            else position = from + Math.Sign(target - from) * travelled;
            return position;
        }

        private void CheckConnected()
        {
            if (!IsConnected) throw new InvalidOperationException("Firefly is not connected.");
        }

        private void CheckLinked()
        {
            CheckConnected();
            if (!linked) throw new InvalidOperationException("Firefly link has not been started.");
        }
    }
}
