/*
 * Adapts the shared nanoTA hardware interface onto an Ir6455Usb controller and forwards most calls
 * to that controller's nanoTA commands. Connect opens the USB link, and turns on the integer
 * command format only when the firmware and FPGA versions both equal the required ones.
 * SetControlBit keeps control bits in a local bitmask, and they reach the device only when
 * UpdateControlBits maps them onto three calibration board switches, so bits must be set first and
 * pushed afterwards. Overloads that take a trigger pass its enum value as an index. Overloads that
 * take a feedback loop act only for Loop1.
 */
using System;
using Lorvovia.Config;
using Lorvovia.Ir6455Usb;

namespace AnalysisStudio.NanoTA
{
    public class HardwareInterfaceNanoTA6455 : HardwareInterfaceNanoTA
    {
        private Ir6455Usb m_controller;

        private int     m_controlBits = 0; // Translation from control bit to the value to be sent with a set

        /// <summary>
        /// Stores the given controller for every later call and sends nothing to the device; the
        /// control bit mask starts at zero, with all bits off.
        /// </summary>
        public HardwareInterfaceNanoTA6455( Ir6455Usb ir6455Usb )
        {
            m_controller     = ir6455Usb;
        }

        public override void Configure(ConfigFileHardware configFile)
        {
        }

        public override bool Connect()
        {
            // An existing link is reused, so calling Connect again does not reconnect.
            if(!m_controller.IsConnected())
            {
                // A device id in the IR6455 config selects a specific unit; without one the
                // controller's parameterless Connect is used.
                if (ConfigFile<ConfigFileIR6455>.Config.HasDeviceId)
                    m_controller.Connect(ConfigFile<ConfigFileIR6455>.Config.DeviceId);
                else
                    m_controller.Connect();
            }

            // Device must be connected and also the available firmware and the firmware included in the software must be compatible
            m_controller.UseIntCmdFormat(m_controller.IsConnected() && (IR6455Info.GetFirmwareVersion(m_controller) == IR6455Info.RequiredFirmwareVersion) && (IR6455Info.GetFpgaVersion(m_controller) == IR6455Info.RequiredFpgaVersion));
            // The result reflects only the link: on a firmware or FPGA version mismatch the
            // integer command format is switched off, but Connect still returns true while the
            // device is connected.
            return IsConnected();
        }

        public override bool Disconnect()
        {
            return true;
        }

        public override bool IsConnected()
        {
            return m_controller.IsConnected();
        }

        public override bool TestConnection()
        {
            return m_controller.TestConnection();
        }

        /// <summary>
        /// Only edits the local mask, and the device sees nothing until UpdateControlBits. The enum
        /// value is the bit index, so a bit whose value is 3 sets or clears mask 8 (binary 1000)
        /// and leaves the other bits as they were.
        /// </summary>
        public override bool SetControlBit(nanoTA6711Serial.ControlBits bit, bool on)
        {
            if (on)
                m_controlBits |= (1 << (int)bit);
            else
                m_controlBits &= ~(1 << (int)bit);

            return true;
        }

        public override bool ControlBitSelected(nanoTA6711Serial.ControlBits bit)
        {
            // A bit counts as selected when its masked value is non-zero: with mask binary 0101,
            // bit 2 gives 4 and is selected, while bit 1 gives 0 and is not.
            if ((m_controlBits & (1 << (int)bit)) > 0 )
                return true;
            return false;
        }

        public override bool UpdateControlBits()
        {
            // Only the four boost bits reach the device. Z0Boost or Z1Boost drive one switch
            // together, and Z2Boost and Z3Boost each drive their own; other bits stay in the mask
            // with no effect here. Each call sends all three switch states, whether on or off.
            m_controller.SetCalBoardSwitch(CalBoardSwitch.ZConBandwidth, ControlBitSelected( nanoTA6711Serial.ControlBits.Z0Boost) || ControlBitSelected( nanoTA6711Serial.ControlBits.Z1Boost));
            m_controller.SetCalBoardSwitch(CalBoardSwitch.ZTraceBandwidth, ControlBitSelected( nanoTA6711Serial.ControlBits.Z2Boost));
            m_controller.SetCalBoardSwitch(CalBoardSwitch.DeflectionTraceBandwidth, ControlBitSelected( nanoTA6711Serial.ControlBits.Z3Boost));
            return true;
        }

        public override bool SetAdc(nanoTA6711Serial.ADC adc, string val)
        {
            return false;
        }

        public override bool SetDac(nanoTA6711Serial.DAC dac, string val)
        {
            return false;
        }

        public override bool SetDac1(string val)
        {
            return SetDac(nanoTA6711Serial.DAC.Dac1, val);
        }

        public override bool SetDac2(string val)
        {
            return SetDac(nanoTA6711Serial.DAC.Dac2, val);
        }

        public override bool SetDataSignal(string datasignal, float val)
        {
            // The data signal name goes to the controller as given, with no check against a list
            // of names.
            m_controller.nanoTASetChannel( datasignal, val );
            return true;
        }

        public override void SetWaveform(ushort[] buf)
        {
            m_controller.nanoTASetWaveform( buf );
        }

        public override void SetRampTime(int ms)
        {
            m_controller.nanoTASetRampTime( ms );
        }

        public override void SetRampResolution(int pointPerSecond)
        {
            m_controller.nanoTASetRampResolution( pointPerSecond );
        }

        public override void StartRamp(bool continuous)
        {
            m_controller.nanoTARampStart();
        }

        public override void StopRamp()
        {
            m_controller.nanoTARampStop();
        }

        public override ushort[] GetChannelData(int channel, int start, int size)
        {
            return m_controller.nanoTAGetChannelData( channel, start, size );
        }

        public override int GetChannelDataSize()
        {
            return m_controller.nanoTAGetChannelDataSize();
        }

        public override nanoTA6711Serial.RampState GetRampState()
        {
            // The controller's integer state is cast straight to RampState, so its numbering must
            // match the enum's; an unknown number gives an undefined enum value rather than an
            // error.
            return (nanoTA6711Serial.RampState)m_controller.nanoTAGetRampState();
        }

        public override void SetTriggerAverages(int avg)
        {
            // Trigger-less overloads in this class target Trigger1.
            SetTriggerAverages( avg, nanoTA6711Serial.Trigger.Trigger1 );
        }

        public override void SetTriggerAverages(int avg, nanoTA6711Serial.Trigger trigger)
        {
            // Mind the argument order here: the trigger index comes first and the average count
            // second, the reverse of this method's parameters.
            m_controller.nanoTASetTriggerAverages( (int)trigger, avg );
        }

        public override void SetTriggerInput(string datasignal)
        {
            SetTriggerInput( datasignal, nanoTA6711Serial.Trigger.Trigger1 );
        }

        public override void SetTriggerInput(string datasignal, nanoTA6711Serial.Trigger trigger)
        {
            m_controller.nanoTASetTriggerChannel( (int)trigger, datasignal );
        }

        public override void SetTriggerMinimum(float min)
        {
            SetTriggerMinimum( min, nanoTA6711Serial.Trigger.Trigger1 );
        }

        public override void SetTriggerMinimum(float min, nanoTA6711Serial.Trigger trigger)
        {
            m_controller.nanoTASetTriggerMin( (int)trigger, min );
        }

        public override void SetTriggerPeakDelta(float delta)
        {
            SetTriggerPeakDelta( delta, nanoTA6711Serial.Trigger.Trigger1 );
        }

        public override void SetTriggerPeakDelta(float delta, nanoTA6711Serial.Trigger trigger)
        {
            m_controller.nanoTASetTriggerPeakDelta( (int)trigger, delta );
        }

        public override bool EnableACMode(float amplitude, float frequency)
        {
            return false;
        }

        public override bool DisableACMode()
        {
            return false;
        }

        public override void SetFeedbackMode(nanoTA6711Serial.FeedbackModes mode)
        {
            // Maps the mode to a signal name: Contact gives "Vr", Power gives "Vpwr", and any
            // other mode falls back to "none".
            string modeString = "none";
            if (mode == nanoTA6711Serial.FeedbackModes.Contact)
                modeString = "Vr";
            else if (mode == nanoTA6711Serial.FeedbackModes.Power)
                modeString = "Vpwr";

            m_controller.nanoTASetFeedbackMode( modeString );

        }
        public override void SetFeedbackMode(nanoTA6711Serial.FeedbackModes mode, nanoTA6711Serial.Feedback loop)
        {
            // Only Loop1 has a target here. A call for any other loop returns without doing
            // anything, and the same holds in every loop overload below.
            if ( loop == nanoTA6711Serial.Feedback.Loop1 )
                SetFeedbackMode( mode );
        }

        public override void SetFeedbackFreeze(bool on)
        {
            m_controller.nanoTASetFeedbackFreeze( on );
        }

        public override void SetFeedbackFreeze(bool on, nanoTA6711Serial.Feedback loop)
        {
            if (loop == nanoTA6711Serial.Feedback.Loop1)
                SetFeedbackFreeze(on);
        }

        public override void SetSetpoint(float val)
        {
            m_controller.nanoTASetFeedbackSetpoint( val );
        }

        public override void SetSetpoint(float val, nanoTA6711Serial.Feedback loop)
        {
            if (loop == nanoTA6711Serial.Feedback.Loop1)
                SetSetpoint(val);
        }

        public override void SetIGain(float val)
        {
            m_controller.nanoTASetFeedbackIGain( val );
        }

        public override void SetIGain(float val, nanoTA6711Serial.Feedback loop)
        {
            if (loop == nanoTA6711Serial.Feedback.Loop1)
                SetIGain(val);
        }

        public override void SetPGain(float val)
        {
            m_controller.nanoTASetFeedbackPGain( val );
        }

        public override void SetPGain(float val, nanoTA6711Serial.Feedback loop)
        {
            if (loop == nanoTA6711Serial.Feedback.Loop1)
                SetPGain(val);
        }

        public override void SetFeedbackLimit(float min, float max)
        {
            m_controller.nanoTASetFeedbackLimit( min, max );
        }

        public override void SetFeedbackLimit(float min, float max, nanoTA6711Serial.Feedback loop)
        {
            if (loop == nanoTA6711Serial.Feedback.Loop1)
                SetFeedbackLimit(min, max);
        }

        public override bool SetTestBias(int val)
        {
            return false;
        }

        public override bool SetChannel(int channel, string val)
        {
            // The channel index and signal name pass straight through; unlike the serial-port
            // interface, no name check is made.
            return m_controller.nanoTASetACQChannel( channel, val );
        }

        public override bool SetDataSignalScale(string datasignal, float scale)
        {
            return m_controller.nanoTASetChannelScale(datasignal, scale);
        }

        public override float GetDataSignalScale(string datasignal)
        {
            return 0;
        }

        public override bool SetDataSignalOffset(string datasignal, float offset)
        {
            return m_controller.nanoTASetChannelOffset(datasignal, offset);
        }

        public override float GetDataSignalOffset(string datasignal)
        {
            return 0;
        }

        public override double SampleChannel(int channel)
        {
            // Samples come back from the controller as they are, with none of the 16-bit rescaling
            // the serial-port interface applies.
            return m_controller.nanoTAReadACQChannel( channel );
        }

        public override double SampleDataSignal(string datasignal)
        {
            return m_controller.nanoTAReadChannel( datasignal );
        }

        public override bool SetBoardRev(nanoTA6711Serial.BoardRev rev)
        {
            return false;
        }

        public override bool SetInstrument(nanoTA6711Serial.Instrument instrument)
        {
            return false;
        }

        public override bool LoadNewFirmware(string filePath)
        {
            // Starts a firmware update from the given file; progress is read through
            // FirmwareUpdatePercentComplete.
            return m_controller.updateVersion(filePath);
        }

        public override double FirmwareUpdatePercentComplete
        {
            get { return m_controller.GetFirmwareUpdatePercentComplete(); }
        }

        public override bool FeatureEnabled(nanoTA6711Serial.Feature feature)
        {
            // Every feature reports as enabled, whatever is asked.
            return true;
        }

        public override string Version()
        {
            return m_controller.getVersion();
        }

        public override string GetLastError()
        {
            return "";
        }

        public override string GetLastMessage()
        {
            return "";
        }
    }
}
