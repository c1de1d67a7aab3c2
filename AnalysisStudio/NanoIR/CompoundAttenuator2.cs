/*
 * Moves a set of filter actuators to discrete laser power levels or to calibration samples, using
 * enabled filter configuration entries that map a power fraction to one target position per
 * actuator. SetPower snaps a request to a table key with GetNearestPower and moves each actuator
 * to its position by index; GetPower works backwards from the actuators' current positions. Each
 * move records a hash of its target positions in Hash, which ComputeHash can reproduce without
 * moving anything.
 */
using AnalysisStudio.Actuators;
using static Lorvovia.Config.ConfigFileMirage;
using static Lorvovia.Config.ConfigFileNanoIR;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AnalysisStudio.NanoIR {
    public class CompoundAttenuator2 : IAttenuator, ISampleHolder, IDisposable {
        /// <summary>
        /// Maps each power fraction to per-actuator target positions; index i of each array is the
        /// position for Actuators[i].
        /// </summary>
        private Dictionary<double, double[]> powers;

        public CompoundAttenuator2(IEnumerable<IActuator> actuators, IEnumerable<MirageFilterConfig.FilterPosition> positions, IEnumerable<MirageFilterConfig.FilterPosition> calSamples) {
            this.Actuators = actuators.ToArray();
            // Only enabled entries are kept, sorted highest power first; Positions and the powers
            // table hold the same position arrays.
            this.Positions = (from p in positions where p.IsEnabled select new FilterPosition(p)).OrderByDescending(p => p.power).ToArray();
            this.CalibrationSamples = calSamples == null ? new FilterPosition[0] : (from p in calSamples where p.IsEnabled select new FilterPosition(p)).ToArray();
            // ToDictionary throws ArgumentException if two enabled entries carry the same power,
            // so powers must be unique in the configuration.
            this.powers = (from p in Positions select new { p.power, p.position }).ToDictionary(k => k.power, v => v.position);
            this.Hash = 0;
        }

        public CompoundAttenuator2(IEnumerable<IActuator> actuators, IEnumerable<NanoIRFilterConfig.FilterPosition> positions, IEnumerable<NanoIRFilterConfig.FilterPosition> calSamples) {
            this.Actuators = actuators.ToArray();
            this.Positions = (from p in positions where p.IsEnabled select new FilterPosition(p)).OrderByDescending(p => p.power).ToArray();
            this.CalibrationSamples = calSamples == null ? new FilterPosition[0] : (from p in calSamples where p.IsEnabled select new FilterPosition(p)).ToArray();
            this.powers = (from p in Positions select new { p.power, p.position }).ToDictionary(k => k.power, v => v.position);
            this.Hash = 0;
        }

        /// <summary>
        /// The attenuator positions associated with their label and power setting. This data comes from the configuration filter (.afc) file.
        /// </summary>
        public FilterPosition[] Positions { get; private set; }

        /// <summary>
        /// List of available samples used for calibrating laser powers. This data comes from the configuration filter (.afc) file.
        /// </summary>
        public FilterPosition[] CalibrationSamples { get; private set; }


        /// <summary>
        /// The power, relative to 1.0, of the laser. Or, the power requested by the end client in the UI.
        /// </summary>
        public double Power {
            get { return this.GetPower(); }
            set { this.SetPower(value); }
        }
        /// <summary>
        /// Label of the filter set identified by the current power.
        /// </summary>
        public string Label {
            get { return this.GetLabel(); }
        }
        /// <summary>
        /// List of available powers.
        /// </summary>
        public List<double> Powers {
            get {
                var pwrs = new List<double>(this.powers.Keys);
                pwrs.Sort();
                pwrs.Reverse();
                return pwrs;
            }
        }
        /// <summary>
        /// Collection of IActuators which move the filters into place.
        /// </summary>
        public IActuator[] Actuators { get; private set; }

        /// <summary>
        /// Hash of the positions last sent by SetPower or SetFilterPosition; 0 after construction
        /// and after Dispose.
        /// </summary>
        public int Hash { get; private set; }

        /// <summary>
        /// Tries an exact key, then the first key equal after rounding to four decimals, then the
        /// largest key not above the request, then the smallest key. With keys 1.0, 0.5 and 0.1, a
        /// request of 0.50004 matches 0.5 by rounding, 0.3 gives 0.1, and 0.05 falls back to the
        /// minimum 0.1. The rounded match is checked first, so a key slightly above the request can
        /// win.
        /// </summary>
        public double GetNearestPower(double power) {
            try {
                if (this.powers.ContainsKey(power)) {
                    return power;
                }

                double? higher = null;
                var roundedPower = this.RoundKey(power);

                foreach (double pwr in this.powers.Keys) {
                    if (this.RoundKey(pwr) == roundedPower) {
                        return pwr;
                    }

                    if (pwr <= power && (!higher.HasValue || pwr > higher.GetValueOrDefault())) {
                        higher = pwr;
                    }
                }

                // No key is at or below the request, so the lowest power is used; an empty table
                // makes Min throw, which the catch wraps.
                if (!higher.HasValue) {
                    return this.powers.Keys.Min();
                }

                return Convert.ToDouble(higher);
            }
            catch (Exception ex) {
                throw new Exception(string.Format("Failure to find power nearest to '{0}'", power), ex);
            }
        }

        /// <summary>
        /// Returns the power actually applied, which can differ from the request. Extra positions
        /// or extra actuators beyond the shorter of the two arrays are ignored.
        /// </summary>
        public double SetPower(double power) {
            power = this.GetNearestPower(power);
            var positions = this.GetPositions(power);
            var length = Math.Min(positions.Length, Actuators.Length);

            for (int i = 0; i < length; i++) {
                try {
                    this.Actuators[i].MoveTo(positions[i]);
                }
                catch {
                    ManagerRealTimeActuators.VerifyMotorMove(false, this.Actuators[i].Name);
                }
            }

            this.Hash = this.ComputeHash(positions);

            return power;
        }

        /// <summary>
        /// Picks the entry whose positions have the smallest summed absolute difference from the
        /// current positions: with actuators at 1.0 and 2.1, an entry at [1, 2] (distance 0.1)
        /// beats [3, 2] (distance 2.1). An entry with more positions than actuators indexes past
        /// curPos and throws, wrapped like other errors.
        /// </summary>
        public double GetPower() {
            try {
                var curPos = this.Actuators.Select(a => a.Position).ToArray();
                var dictPower = this.powers.OrderBy(kvp => kvp.Value.Select((v, i) => Math.Abs(curPos[i] - v)).Sum()).First();
                return dictPower.Key;
            }
            catch (Exception ex) {
                throw new Exception("Mesh attenuator 'GetPower' error.", ex);
            }
        }

        /// <summary>
        /// Power is read inside the sort key, so the actuators are queried once per entry; returns
        /// an empty string when there are no positions.
        /// </summary>
        public string GetLabel() {
            var fp = this.Positions.OrderBy(item => Math.Abs(item.power - this.Power)).FirstOrDefault();

            if (fp != null) {
                return fp.label;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the array held in the table, not a copy, so writing to it changes the stored
        /// positions.
        /// </summary>
        public double[] GetPositions(double power) {
            double[] posns;

            if (this.powers.TryGetValue(this.GetNearestPower(power), out posns)) {
                return posns;
            }

            return new double[] { };
        }

        /// <summary>
        /// Moves the actuators by index like SetPower, but to an explicit entry with no power
        /// snapping; SetSample uses it for calibration samples.
        /// </summary>
        public void SetFilterPosition(FilterPosition fPos) {
            var positions = fPos.position;
            var length = Math.Min(positions.Length, Actuators.Length);

            for (int i = 0; i < length; i++) {
                try {
                    this.Actuators[i].MoveTo(positions[i]);
                }
                catch {
                    ManagerRealTimeActuators.VerifyMotorMove(false, this.Actuators[i].Name);
                }
            }
            this.Hash = this.ComputeHash(positions);
        }

        /// <summary>
        /// All actuators share one deadline: with a 10 s timeout and a first actuator taking 7 s,
        /// the second gets about 3 s, and once time runs out the rest get TimeSpan.Zero.
        /// </summary>
        public void WaitStopped(TimeSpan timeout, System.Threading.WaitHandle cxEvent = null) {
            var fxnStartTime = DateTime.Now;
            Func<TimeSpan> fxnTimeout = () => {
                var et = DateTime.Now.Subtract(fxnStartTime);
                if (et >= timeout)
                    return TimeSpan.Zero;
                return timeout - et;
            };

            foreach (var actuator in this.Actuators) {
                actuator.WaitStopped(fxnTimeout(), cxEvent);
            }
        }

        /// <summary>
        /// Gives the value Hash would take after SetPower(power), without moving anything.
        /// </summary>
        public int ComputeHash(double power) {
            return this.ComputeHash(this.GetPositions(power));
        }

        /// <summary>
        /// FNV-1 style: start from the offset basis, then per position multiply by the FNV prime
        /// and XOR in the double's hash code. Order matters, and null or empty input gives 0, the
        /// same as no recorded move.
        /// </summary>
        int ComputeHash(double[] positions) {
            if (positions == null || !positions.Any()) return 0;

            unchecked // Overflow is fine, just wrap
            {
                int hash = (int)2166136261;

                foreach (double prop in positions) {
                    hash = (hash * 16777619) ^ prop.GetHashCode();
                }

                return hash;
            }
        }

        public class FilterPosition {
            public string label { get; set; }
            public double power { get; set; }
            public double[] position { get; set; }

            public FilterPosition() {
            }

            public FilterPosition(MirageFilterConfig.FilterPosition other) {
                this.label = other.label;
                this.power = other.power;
                // Cloned so later changes to the configuration entry's array do not alter this
                // position.
                this.position = other.position.Clone() as double[];
            }

            public FilterPosition(NanoIRFilterConfig.FilterPosition other) {
                this.label = other.label;
                this.power = other.power;
                this.position = other.position.Clone() as double[];
            }

            public override string ToString() {
                if (string.IsNullOrWhiteSpace(this.label)) {
                    return string.Format("{0:0.##} %", this.power * 100);
                }
                return this.label;
            }
        }

        public void Dispose() {
            try {
                // Cast throws InvalidCastException for an actuator that is not IDisposable; the
                // finally block still clears Actuators, the table and Hash, after which members
                // that read Actuators fail.
                foreach (var actuator in this.Actuators.Where(a => a != null).Cast<IDisposable>()) {
                    actuator.Dispose();
                }
            }
            finally {
                this.Actuators = null;
                this.powers = new Dictionary<double, double[]>();
                this.Hash = 0;
            }
        }

        #region ISampleHolder

        List<string> ISampleHolder.Samples {
            get {
                if (CalibrationSamples == null || !CalibrationSamples.Any()) {
                    return new List<string>();
                }
                return CalibrationSamples.Select(item => item.label).ToList();
            }
        }

        private FilterPosition GetCalSample(string label) {
            if (CalibrationSamples == null || !CalibrationSamples.Any()) {
                return null;
            }

            return CalibrationSamples.FirstOrDefault(item => string.Equals(item.label, label));
        }

        void ISampleHolder.SetSample(string label) {
            FilterPosition fPos = GetCalSample(label);
            if (fPos == null) {
                throw new Exception(string.Format("The sample '{0}' was not found in the calibration-sample list.", label));
            }

            SetFilterPosition(fPos);
        }

        int ISampleHolder.ComputeHash(string label) {
            // An unknown label makes GetCalSample return null, so reading position throws
            // NullReferenceException.
            return ComputeHash(GetCalSample(label).position);
        }

        /// <summary>
        /// Rounds to four decimals with Math.Round's default to-even rule: 0.123456 becomes
        /// 1234.56, then 1235, then about 0.1235.
        /// </summary>
        private double RoundKey(double key) {
            return Math.Round(key * 10000) * 0.0001;
        }

        #endregion
    }
}
