/*
 * Drives one analog output channel through Lorvovia.DAQmx.AnalogOut. It clamps each requested
 * voltage to the configured range, then either writes the voltage directly or ramps there
 * sinusoidally when the jump exceeds the maximum step. A ManualResetEvent named ready puts moves
 * in sequence: SetValue resets it before a move and sets it again when the write finishes or the
 * ramp callback fires. IsBusy, WaitStopped, StartWaveform and Exercise all wait on that event.
 * Initialize must run first; until then SetValue does nothing, while members that read AO throw.
 * lastValue holds the last commanded or reported voltage and is where the next ramp starts.
 */
using System;
using System.Linq;
using System.Threading;

using Lorvovia.Exceptions;

namespace AnalysisStudio.Actuators
{
    class DAQmxActuator : IAnalogOut, IDisposable
    {
        public DAQmxActuator(NIDAQmxAnalogOutput.Configuration config)
        {
            this.config = config;
        }

        public Lorvovia.DAQmx.AnalogOut AO { get; private set; }


        public bool IsInitialized
        {
            // AO is assigned only inside Initialize, and it is nulled again when Initialize fails
            // or the object is disposed, so this is the gate SetValue checks.
            get { return null != AO; }
        }



        public double Value
        {
            // Reads straight from AO, so it throws NullReferenceException before Initialize,
            // whereas the setter is silently ignored then.
            get { return AO.Value; }
            set
            {
                SetValue(value);
            }
        }


        public bool IsBusy
        {
            // WaitOne(0) only tests the event without blocking; ready is reset for the whole
            // length of a write or ramp.
            get { return !ready.WaitOne(0); }
        }

        #region EVENTS

        public event Action<double> ValueChanged;

        #endregion

        #region PUBLIC METHODS

        public void Initialize()
        {
            try
            {
                AO = new Lorvovia.DAQmx.AnalogOut(
                    config.PhysicalChannel,
                    config.MinVolts, config.MaxVolts);
                AO.MaxStepVolts = config.MaxStepVolts;
                AO.MaxVoltsPerSec = config.MaxVoltsPerSec;

                AO.Initialize();
                ready.Set();
            }
            catch (Exception ex)
            {
                // Cleanup of a half-built channel is best effort: any disposal error is swallowed,
                // and the finally block always throws HardwareException wrapping the original
                // initialization error.
                try
                {
                    if (null != AO)
                    {
                        AO.Dispose();
                        AO = null;
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    throw new HardwareException("Error Initializing DAQmxActuator", ex);
                }
            }
        }

        public void SetValue(double value)
        {
            if (IsInitialized)
            {
                // Clamps before anything else, e.g. with MinVolts 0 and MaxVolts 10 a request of
                // 12 becomes 10 and -1 becomes 0.
                value = Math.Max(config.MinVolts, Math.Min(config.MaxVolts, value));

                TimeSpan timeout = TimeSpan.FromSeconds(2);

                // Wait for actuator to finish previous move
                if (!ready.WaitOne(timeout))
                {
                    throw new TimeoutException();
                }

                // Reset only after the wait succeeds, so another caller or WaitStopped blocks
                // until this move completes.
                ready.Reset();

                try
                {
                    // lastValue starts at 0, so the first move after construction is measured from
                    // 0 V, not from the hardware's actual output.
                    double delta = Math.Abs(value - lastValue);
                    
                    // Example: MaxStepVolts 0.01, MaxVoltsPerSec 40, lastValue 0 and a target of 2
                    // give delta 2 > 0.01, so it ramps over 2 / 40 = 0.05 s; a target of 0.005 is
                    // written directly.
                    if (delta > AO.MaxStepVolts)
                    {
                        AO.Ramp(
                            lastValue,
                            value,
                            TimeSpan.FromSeconds(delta / AO.MaxVoltsPerSec),
                            Lorvovia.DAQmx.AnalogOut.RampType.SINUSOID,
                            callback: (double finalVolt, Exception ex) => 
                                {
                            // Takes the voltage the ramp reports as reached, which need not equal
                            // the target if the ramp failed, and only then releases ready.
                            lastValue = finalVolt;
                            ready.Set();

                            try
                            {
                                // The event fires before any ramp error is rethrown, so listeners
                                // always see the final voltage; the error is then shown through
                                // Program.ShowErrorMessage instead of reaching SetValue's caller.
                                ValueChanged?.Invoke(lastValue);

                                if (ex != null)
                                {
                                                throw ex;
                                }
                            }
                                        catch (Exception e)
                                        {
                                            var details = $"value = {value}\r\n";
                                            details += $"lastValue = {lastValue}\r\n";
                                            details += $"delta = {delta}\r\n";
                                            details += $"MaxStepVolts = {AO.MaxStepVolts}\r\n";
                                            details += $"MaxVoltsPerSec = {AO.MaxVoltsPerSec}\r\n";
                                            details += $"Duration = {TimeSpan.FromSeconds(delta / AO.MaxVoltsPerSec)}\r\n";
                                            details += $"finalVolt = {finalVolt}";

                                            Program.ShowErrorMessage(new Exception($"Error setting '{AO.PhysicalChannel}'", new Exception(details, e)), "Set Voltage Error");
                                        }
                                    }); 
}
                    else
                    {
                        // Small steps are written synchronously, so ready is set again before
                        // SetValue returns.
                        lastValue = value;

                        AO.Write(value);
                        ready.Set();

                        ValueChanged?.Invoke(lastValue);
                    }
                }
                catch(Exception e)
                {
                    // Any failure raised while starting the move sets ready again, so later calls
                    // do not time out waiting on it, then the exception is rethrown.
                    ready.Set();
                    throw e;
                }
            }
        }

        /// <summary>
        /// Without cxEvent this only waits on ready. With cxEvent it returns true when either
        /// handle is signalled, so the caller must test cxEvent itself to tell a cancel from a
        /// finished move.
        /// </summary>
        public bool WaitStopped(
            TimeSpan timeout,
            WaitHandle cxEvent = null)
        {
            if (cxEvent == null)
            {
                return ready.WaitOne(timeout);
            }

            // returns true if worker was set and false if timeout occurs.
            return WaitHandle.WaitTimeout != WaitHandle.WaitAny(
                new WaitHandle[]
                {
                    cxEvent,
                    ready
                }, timeout);
        }

        public void StartWaveform(double freqHz, double baselineVolts, double ampVolts)
        {
            // Moves to the baseline first, possibly by a ramp that must finish within 1 s, so the
            // waveform starts from the baseline.
            SetValue(baselineVolts);

            if (!WaitStopped(TimeSpan.FromSeconds(1)))
            {
                throw new TimeoutException();
            }

            AO.StartWaveform(freqHz, baselineVolts, ampVolts);
        }


        public void StopWaveform()
        {
            AO.StopWaveform();

            // Takes the voltage the hardware holds once the waveform stops, so the next SetValue
            // measures its step from there.
            lastValue = AO.Value;
        }


        /// <summary>
        /// Drives the output alternately to each configured limit numCycles times, then restores
        /// the voltage that was current on entry; a cancel returns at once without restoring.
        /// </summary>
        public void Exercise(int numCycles = 1, WaitHandle cxEvent = null)
        {
            if (!IsInitialized)
            {
                throw new Exception("Actuator not initialized.");
            }

            // With no cxEvent a never-signalled event stands in, so the loop ends only when
            // numCycles runs out.
            cxEvent = cxEvent ?? new ManualResetEvent(false);

            try
            {
                double volts_low = config.MaxVolts;
                double volts_high = config.MinVolts;
                TimeSpan timeout = TimeSpan.FromSeconds(1);

                double volts_restore = lastValue;

                while (numCycles-- > 0)
                {
                    // Low
                    SetValue(volts_high);
                    // Each move gets 1 s; with a 0 to 10 V range at 40 V/s a full-swing ramp takes
                    // 0.25 s, but slower rates or wider ranges time out.
                    if (!WaitStopped(timeout, cxEvent))
                    {
                        throw new TimeoutException();
                    }
                    if (cxEvent.WaitOne(0))
                    {
                        return;
                    }

                    // High
                    SetValue(volts_low);
                    if (!WaitStopped(timeout, cxEvent))
                    {
                        throw new TimeoutException();
                    }
                    if (cxEvent.WaitOne(0))
                    {
                        return;
                    }
                }

                // Restore
                SetValue(volts_restore);
            }
            catch (Exception ex)
            {
                // Every failure, including timeouts and the not-initialized case outside the try,
                // reaches callers as this generic Exception only if thrown inside the try; the
                // inner exception holds the cause.
                throw new Exception("Error in actuator 'Exercise' routine.", ex);
            }
        }

        #endregion

        #region IAnalogOut

        /// <summary>
        /// The explicit IAnalogOut members forward to AO, so they throw before Initialize.
        /// </summary>
        double IAnalogOut.MinVolts
        {
            get { return AO.MinVolts; }
        }

        double IAnalogOut.MaxVolts
        {
            get { return AO.MaxVolts; }
        }
        
        bool IAnalogOut.ExerciseOnInit
        {
            get { return config.ExerciseEnable; }
        }

        double IAnalogOut.MaxStepVolts
        {
            get { return AO.MaxStepVolts; }
            set { AO.MaxStepVolts = value; }
        }

        double IAnalogOut.MaxVoltsPerSec
        {
            get { return AO.MaxVoltsPerSec; }
            set { AO.MaxVoltsPerSec = value; }
        }

        /// <summary>
        /// Ramps requested through the interface bypass ready, the clamp and lastValue, leaving
        /// SetValue's idea of the current voltage unchanged.
        /// </summary>
        void IAnalogOut.Ramp(double startVolts, double endVolts, TimeSpan duration, RampType type, Action<double, Exception> callback)
        {
            AO.Ramp(
                startVolts,
                endVolts,
                duration,
                Convert(type),
                callback);
        }

        /// <summary>
        /// Maps the interface's RampType onto the library enum one name at a time; any value
        /// without a case throws ArgumentOutOfRangeException.
        /// </summary>
        private Lorvovia.DAQmx.AnalogOut.RampType Convert(RampType other)
        {
            switch (other)
            {
                case RampType.LINEAR:
                    return Lorvovia.DAQmx.AnalogOut.RampType.LINEAR;
                case RampType.SIGMOID:
                    return Lorvovia.DAQmx.AnalogOut.RampType.SIGMOID;
                case RampType.SINUSOID:
                    return Lorvovia.DAQmx.AnalogOut.RampType.SINUSOID;
                default:
                    throw new ArgumentOutOfRangeException("RampType");
            }
        }

        #endregion

        #region IDISPOSABLE

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeated calls harmless; AO is released only on the explicit
        /// path, but both references are dropped either way.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing && (null != AO))
                {
                    AO.Dispose();
                }
                AO = null;
                config = null;
                disposed = true;
            }
        }

        #endregion

        #region LOCAL DATA

        private NIDAQmxAnalogOutput.Configuration config;

        /// <summary>
        /// Voltage the next ramp starts from; 0 until the first move.
        /// </summary>
        private double lastValue;

        private bool disposed;

        // Reset while a value change is in progress, set when 
        // the actuator is ready for the next request.
        private ManualResetEvent ready = new ManualResetEvent(true);

        #endregion
    }
}
