// Stand-in for a Daylight Solutions QCL laser head (MIRcat or Sidekick) behind the vendor's SDK: interlock and key
// switch, arming with TECs reaching temperature, one or more QCL chips each covering a wavenumber band, a grating
// that tunes at a finite speed, emission, trigger mode and pulse settings checked against the head's limits.
// Linked into the MIRcatSDK and SidekickSDK stand-ins; return codes are the SDKs' numbers.
using System;
using System.Linq;

namespace Daylight
{
    internal class QclHead
    {
        public const double TuneSpeed = 5000.0;   // cm-1 per second
        public const float MaxPulseRate_kHz = 3000f, MaxPulseWidth_ns = 1000f, MaxDuty_percent = 30f, MaxCurrent_mA = 1500f;

        public readonly float[][] Qcls;
        public bool Interlock = true, KeySwitch = true;
        public bool Armed, Emitting, Tuned;
        public uint TriggerMode = 1;
        public float PulseRate_kHz = 100f, PulseWidth_ns = 100f, Current_mA = 500f;
        private double from, target;
        private int activeQcl = -1;
        private DateTime moveStart;

        public QclHead(params float[][] qcls)
        {
            Qcls = qcls;
            from = target = qcls[0][0];
        }

        public float Min { get { return Qcls.Min(q => q[0]); } }
        public float Max { get { return Qcls.Max(q => q[1]); } }

        public double Position
        {
            get
            {
                var travelled = (DateTime.Now - moveStart).TotalSeconds * TuneSpeed;
                return travelled >= Math.Abs(target - from) ? target : from + Math.Sign(target - from) * travelled;
            }
        }

        public bool OnTarget { get { return Tuned && Position == target; } }

        /// <summary>Chooses the chip (preferred when it covers the wavenumber, else the first that does) and moves the grating.</summary>
        public bool Tune(double wavenumber, int preferredQcl)
        {
            int qcl = preferredQcl > 0 && preferredQcl <= Qcls.Length && Covers(preferredQcl - 1, wavenumber)
                ? preferredQcl - 1
                : Array.FindIndex(Qcls, q => wavenumber >= q[0] && wavenumber <= q[1]);
            if (qcl < 0) return false;
            if (qcl != activeQcl) Emitting = false;   // the head switches chips with the beam off
            activeQcl = qcl;
            from = Position;
            target = wavenumber;
            moveStart = DateTime.Now;
            Tuned = true;
            return true;
        }

        private bool Covers(int qcl, double wavenumber)
        {
            return wavenumber >= Qcls[qcl][0] && wavenumber <= Qcls[qcl][1];
        }

        public bool PulseParamsValid(float rate_kHz, float width_ns, float current_mA)
        {
            return rate_kHz > 0 && rate_kHz <= MaxPulseRate_kHz && width_ns > 0 && width_ns <= MaxPulseWidth_ns
                && current_mA >= 0 && current_mA <= MaxCurrent_mA && rate_kHz * width_ns * 1e-4f <= MaxDuty_percent;
        }
    }
}
