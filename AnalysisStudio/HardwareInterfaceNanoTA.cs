/*
 * Declares the operations a hardware backend must provide, typed with enums from nanoTA6711Serial
 * for control bits, ADC and DAC selection, triggers, feedback loops, board revision, instrument
 * and features. Every member is abstract except HeatingVoltage, which reads the data signal named
 * Vheat through SampleDataSignal, so all device behaviour lives in subclasses. Members group into
 * connection, control bits, converter and data-signal settings, ramp waveform and acquisition,
 * triggering, feedback loops, scaling, sampling, firmware update and diagnostics.
 */
using System;
using nanoTA6711Serial;


namespace AnalysisStudio
{
    public abstract class HardwareInterfaceNanoTA
    {
        /// <summary>
        /// This has been added to access specific sample data channels.
        ///     Do Not Remove.
        /// </summary>
        public virtual double HeatingVoltage
        {
            // Virtual, so a subclass may read heating voltage another way; by default it samples
            // the data signal named Vheat.
            get { return SampleDataSignal("Vheat"); }
        }

        /// <summary>
        /// Configuration comes from a ConfigFileHardware object; this base class enforces no order
        /// between Configure and Connect.
        /// </summary>
        public abstract void Configure(Lorvovia.Config.ConfigFileHardware configFile);
        public abstract bool Connect();
        public abstract bool Disconnect();
        public abstract bool IsConnected();

        public abstract bool TestConnection();

        public abstract bool SetControlBit(nanoTA6711Serial.ControlBits bit, bool on);
        public abstract bool ControlBitSelected(nanoTA6711Serial.ControlBits bit);
        public abstract bool UpdateControlBits();

        public abstract bool SetAdc(nanoTA6711Serial.ADC adc, string val);
        public abstract bool SetDac(nanoTA6711Serial.DAC dac, string val);
        public abstract bool SetDac1(string val);
        public abstract bool SetDac2(string val);
        public abstract bool SetDataSignal(string datasignal, float val);

        /// <summary>
        /// Ramp acquisition is declared as separate steps: a waveform buffer of unsigned 16-bit
        /// values, ramp time in milliseconds, resolution in points per second, start in single or
        /// continuous mode, and stop. GetRampState reports the ramp's state.
        /// </summary>
        public abstract void SetWaveform(ushort[] buf);
        public abstract void SetRampTime(int ms);
        public abstract void SetRampResolution(int pointPerSecond);
        public abstract void StartRamp(bool continuous);
        public abstract void StopRamp();

        /// <summary>
        /// Channel data comes back as raw unsigned 16-bit samples for a start index and size, while
        /// SampleChannel and SampleDataSignal each return a single double.
        /// </summary>
        public abstract ushort[] GetChannelData(int channel, int start, int size);
        public abstract int GetChannelDataSize();
        public abstract nanoTA6711Serial.RampState GetRampState();

        /// <summary>
        /// Each trigger and feedback setting has an overload without the Trigger or Feedback
        /// argument; which trigger or loop that shorter form targets is left to the subclass.
        /// </summary>
        public abstract void SetTriggerAverages(int avg);
        public abstract void SetTriggerAverages(int avg, nanoTA6711Serial.Trigger trigger);

        public abstract void SetTriggerInput(string datasignal);
        public abstract void SetTriggerInput(string datasignal, nanoTA6711Serial.Trigger trigger);

        public abstract void SetTriggerMinimum(float min);
        public abstract void SetTriggerMinimum(float min, nanoTA6711Serial.Trigger trigger);

        public abstract void SetTriggerPeakDelta(float delta);
        public abstract void SetTriggerPeakDelta(float delta, nanoTA6711Serial.Trigger trigger);

        public abstract bool EnableACMode(float amplitude, float frequency);
        public abstract bool DisableACMode();

        public abstract void SetFeedbackMode(nanoTA6711Serial.FeedbackModes mode);
        public abstract void SetFeedbackMode(nanoTA6711Serial.FeedbackModes mode, nanoTA6711Serial.Feedback loop);

        public abstract void SetFeedbackFreeze(bool on);
        public abstract void SetFeedbackFreeze(bool on, nanoTA6711Serial.Feedback loop);

        public abstract void SetSetpoint(float val);
        public abstract void SetSetpoint(float val, nanoTA6711Serial.Feedback loop);

        public abstract void SetIGain(float val);
        public abstract void SetIGain(float val, nanoTA6711Serial.Feedback loop);

        public abstract void SetPGain(float val);
        public abstract void SetPGain(float val, nanoTA6711Serial.Feedback loop);

        public abstract void SetFeedbackLimit(float min, float max);
        public abstract void SetFeedbackLimit(float min, float max, nanoTA6711Serial.Feedback loop);

        public abstract bool SetTestBias(int val);

        public abstract bool SetChannel(int channel, string val);

        /// <summary>
        /// Scale and offset are set and read per data signal name; the setters return bool and the
        /// getters return float.
        /// </summary>
        public abstract bool SetDataSignalScale(string datasignal, float scale);
        public abstract float GetDataSignalScale(string datasignal);

        public abstract bool SetDataSignalOffset(string datasignal, float offset);
        public abstract float GetDataSignalOffset(string datasignal);

        public abstract double SampleChannel(int channel);
        public abstract double SampleDataSignal(string datasignal);

        public abstract bool SetBoardRev(nanoTA6711Serial.BoardRev rev);
        public abstract bool SetInstrument(nanoTA6711Serial.Instrument instrument);

        /// <summary>
        /// LoadNewFirmware takes a file path, and FirmwareUpdatePercentComplete is the declared way
        /// to follow the update as a double.
        /// </summary>
        public abstract bool LoadNewFirmware(string filePath);
        public abstract double FirmwareUpdatePercentComplete { get; }

        public abstract bool FeatureEnabled(nanoTA6711Serial.Feature feature);

        public abstract string Version();
        /// <summary>
        /// Besides Version, these are the only members that return text; the bool results elsewhere
        /// carry no message of their own.
        /// </summary>
        public abstract string GetLastError();
        public abstract string GetLastMessage();
    }
}
