/*
 * Adapts the shared nanoTA hardware interface onto a serial-port controller. Signal names are
 * checked case-insensitively against a fixed list before anything is sent. Setters that return
 * bool answer false for an unknown name, while void setters throw an Exception whenever the
 * controller refuses a command, so callers of those must catch it. Trigger thresholds are
 * converted from floating values to 16-bit device counts through two DataValue converters held as
 * fields. Raw 16-bit samples are scaled back to a 0..10 or -10..10 range on the way out.
 */
using System;
using System.Linq;
using Lorvovia.Config;
using Lorvovia.Metric;

namespace AnalysisStudio.NanoTA
{
    public class HardwareInterfaceNanoTA6711 : HardwareInterfaceNanoTA
    {
        private nanoTA6711Serial.nanoTA6711SerialPort   m_controller;

        /// <summary>
        /// Converter for the 0..10 range. SetTriggerMinimum writes Value and reads LSB straight
        /// after, so the count always matches the value just passed.
        /// </summary>
        private DataValue                               m_lsbConverter = new DataValue("0", 0, 10);
        /// <summary>
        /// Same, for the -10..10 range used by peak deltas, which can be negative.
        /// </summary>
        private DataValue                               m_lsbConverterNeg10To10 = new DataValue("0", -10, 10);

        public HardwareInterfaceNanoTA6711( nanoTA6711Serial.nanoTA6711SerialPort ta6711 )
        {
            m_controller     = ta6711;
        }

        /// <summary>
        /// Copies six serial settings from the config's ControllerPort onto the controller: port,
        /// baud rate, parity, data bits, stop bits and handshake.
        /// </summary>
        public override void Configure(ConfigFileHardware configFile)
        {
            m_controller.SetComPort     ( configFile.ControllerPort.Port );
            m_controller.SetBaudRate    ( configFile.ControllerPort.Baud );
            m_controller.SetParity      ( configFile.ControllerPort.Parity );
            m_controller.SetDataBits    ( configFile.ControllerPort.DataBits );
            m_controller.SetStopBits    ( configFile.ControllerPort.StopBits );
            m_controller.SetHandshake   ( configFile.ControllerPort.Handshake );
        }

        public override bool Connect()
        {
            // Short-circuits: when already connected, the controller's Connect is not called again
            // and the result is true.
            return IsConnected() || m_controller.Connect();
        }

        public override bool Disconnect()
        {
            return m_controller.Disconnect();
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
        /// Accepts exactly the 18 names below, ignoring case, so "VHEAT" passes while "Vheat " with
        /// a trailing space fails. A null name throws, because Equals is called on it.
        /// </summary>
        private bool IsValidDataSignal(string dataSignal)
        {
            var valid = new[]
            {
                "Vheat", "Vi", "Vs", "Vr", "Vpwr", "Vdef", "Vsmpvref", "PwrDelta", "FbOut", "Zero", "Test", "FbOut2",
                "Sum", "ZTrigger", "VheatMirror", "VdefX", "VdefY", "none"
            };
            return valid.Where(x => dataSignal.Equals(x, StringComparison.InvariantCultureIgnoreCase)).Count() > 0;
        }


        public override bool SetControlBit(nanoTA6711Serial.ControlBits bit, bool on)
        {
            return m_controller.SetControlBit( bit, on );
        }

        public override bool ControlBitSelected(nanoTA6711Serial.ControlBits bit)
        {
            return m_controller.ControlBitSelected( bit );
        }

        public override bool UpdateControlBits()
        {
            return m_controller.UpdateControlBits();
        }

        /// <summary>
        /// In each setter that follows, the name check runs first, so an unknown name never reaches
        /// the serial port.
        /// </summary>
        public override bool SetAdc(nanoTA6711Serial.ADC adc, string val)
        {
            if(!IsValidDataSignal(val))
                return false;

            return m_controller.SetAdc(adc, val);
        }

        public override bool SetDac(nanoTA6711Serial.DAC dac, string val)
        {
            if(!IsValidDataSignal(val))
                return false;

            return m_controller.SetDac(dac, val);
        }

        public override bool SetDac1(string val)
        {  
            if(!IsValidDataSignal(val))
                return false;

            return m_controller.SetDac1(val);
        }

        public override bool SetDac2(string val)
        {
            if(!IsValidDataSignal(val))
                return false;

            return m_controller.SetDac2(val);
        }

        public override bool SetDataSignal(string datasignal, float val)
        {
            if(!IsValidDataSignal(datasignal))
                return false;

            // A fresh 0..10 converter is built on every call instead of reusing m_lsbConverter,
            // and its LSB count is cast to int before sending.
            var dv      = new DataValue("", 0, 10);
            dv.Value    = val;
            return m_controller.SetDataSignal(datasignal, (int) dv.LSB);
        }

        public override void SetWaveform(ushort[] buf)
        {
            // Unlike the bool setters, a refused command is raised as a plain Exception, and the
            // same holds in every void setter below.
            if (!m_controller.SetWaveform( buf ))
            {
                throw new Exception("Failed to set nanoTA Waveform.");
            }
        }

        public override void SetRampTime(int ms)
        {
            if (!m_controller.SetRampTime( ms ))
            {
                throw new Exception("Failed to set nanoTA ramp time.");
            }
        }

        public override void SetRampResolution(int pointPerSecond)
        {
            if (!m_controller.SetRampResolution( pointPerSecond ))
            {
                throw new Exception("Failed to set nanoTA resolution.");
            }
        }

        public override void StartRamp(bool continuous)
        {
            if (!m_controller.StartRamp( continuous ))
            {
                throw new Exception("Failed to start nanoTA ramp.");
            }
        }

        public override void StopRamp()
        {
            if (!m_controller.StopRamp())
            {
                throw new Exception("Failed to stop nanoTA ramp.");
            }
        }

        public override ushort[] GetChannelData(int channel, int start, int size)
        {
            return m_controller.GetChannelData( channel, start, size );
        }

        public override int GetChannelDataSize()
        {
            return m_controller.GetChannelDataSize();
        }

        public override nanoTA6711Serial.RampState GetRampState()
        {
            return m_controller.GetRampState();
        }

        public override void SetTriggerAverages(int avg)
        {
            // Without a trigger argument, the controller's own single-argument overload is used
            // and the trigger choice is left to it.
            if (!m_controller.SetTriggerAverages( avg ))
            {
                throw new Exception("Failed to set nanoTA trigger averages.");
            }
        }

        public override void SetTriggerAverages(int avg, nanoTA6711Serial.Trigger trigger)
        {
            if (!m_controller.SetTriggerAverages( avg, trigger ))
            {
                throw new Exception("Failed to set nanoTA trigger averages.");
            }
        }

        public override void SetTriggerInput(string datasignal)
        {
            // An invalid name throws before any command is sent, with a message that differs from
            // the one for a refused command, so the two failures can be told apart.
            if(!IsValidDataSignal(datasignal))
                throw new Exception("Error setting nanoTA trigger channel: Invalid channel.");

            if (!m_controller.SetTriggerInput( datasignal ))
            {
                throw new Exception("Failed to set nanoTA trigger input.");
            }
        }

        public override void SetTriggerInput(string datasignal, nanoTA6711Serial.Trigger trigger)
        {
            if(!IsValidDataSignal(datasignal))
                throw new Exception("Error setting nanoTA trigger channel: Invalid channel.");

            if (!m_controller.SetTriggerInput( datasignal, trigger ))
            {
                throw new Exception("Failed to set nanoTA trigger input.");
            }
        }

        public override void SetTriggerMinimum(float min)
        {
            m_lsbConverter.Value = min;
            // The LSB is cast to ushort, so it must fall within 0..65535 for the cast to keep its
            // value.
            if (!m_controller.SetTriggerMinimum( (ushort)m_lsbConverter.LSB ))
            {
                throw new Exception("Failed to set nanoTA trigger minimum.");
            }
        }

        public override void SetTriggerMinimum(float min, nanoTA6711Serial.Trigger trigger)
        {
            m_lsbConverter.Value = min;
            if (!m_controller.SetTriggerMinimum( (ushort)m_lsbConverter.LSB, trigger ))
            {
                throw new Exception("Failed to stsetop nanoTA trigger minimum.");
            }
        }

        public override void SetTriggerPeakDelta(float delta)
        {
            // The delta may be negative, hence the -10..10 converter, yet its count is still sent
            // as a ushort.
            m_lsbConverterNeg10To10.Value = delta;
            if (!m_controller.SetTriggerPeakDelta( (ushort)m_lsbConverterNeg10To10.LSB ))
            {
                throw new Exception("Failed to set nanoTA trigger delta.");
            }
        }

        public override void SetTriggerPeakDelta(float delta, nanoTA6711Serial.Trigger trigger)
        {
            m_lsbConverterNeg10To10.Value = delta;
            if (!m_controller.SetTriggerPeakDelta( (ushort)m_lsbConverterNeg10To10.LSB, trigger ))
            {
                throw new Exception("Failed to set nanoTA trigger delta.");
            }
        }

        public override bool EnableACMode(float amplitude, float frequency )
        {
            return m_controller.EnableACMode( amplitude, frequency );
        }

        public override bool DisableACMode()
        {
            return m_controller.DisableACMode();
        }

        public override void SetFeedbackMode(nanoTA6711Serial.FeedbackModes mode)
        {
            if (!m_controller.SetFeedbackMode(mode))
            {
                throw new Exception("Failed to set nanoTA feedback mode.");
            }
        }

        public override void SetFeedbackMode(nanoTA6711Serial.FeedbackModes mode, nanoTA6711Serial.Feedback loop)
        {
            if (!m_controller.SetFeedbackMode( mode, loop ))
            {
                throw new Exception("Failed to set nanoTA feedback mode.");
            }
        }

        public override void SetFeedbackFreeze(bool on)
        {
            if (!m_controller.SetFeedbackFreeze( on ))
            {
                throw new Exception("Failed to set nanoTA feedback freeze.");
            }
        }

        public override void SetFeedbackFreeze(bool on, nanoTA6711Serial.Feedback loop)
        {
            if (!m_controller.SetFeedbackFreeze( on, loop ))
            {
                throw new Exception("Failed to set nanoTA feedback freeze.");
            }
        }

        public override void SetSetpoint(float val)
        {
            if (!m_controller.SetSetpoint( val ))
            {
                throw new Exception("Failed to set nanoTA feedback setpoint.");
            }
        }

        public override void SetSetpoint(float val, nanoTA6711Serial.Feedback loop)
        {
            if (!m_controller.SetSetpoint( val, loop ))
            {
                throw new Exception("Failed to set nanoTA feedback setpoint.");
            }
        }

        public override void SetIGain(float val)
        {
            if (!m_controller.SetIGain( val ))
            {
                throw new Exception("Failed to set nanoTA feedback iGain.");
            }
        }

        public override void SetIGain(float val, nanoTA6711Serial.Feedback loop)
        {
            if (!m_controller.SetIGain( val, loop ))
            {
                throw new Exception("Failed to set nanoTA feedback iGain.");
            }
        }

        public override void SetPGain(float val)
        {
            if (!m_controller.SetPGain( val ))
            {
                throw new Exception("Failed to set nanoTA feedback pGain.");
            }
        }

        public override void SetPGain(float val, nanoTA6711Serial.Feedback loop)
        {
            if (!m_controller.SetPGain( val, loop ))
            {
                throw new Exception("Failed to set nanoTA feedback pGain.");
            }
        }

        public override void SetFeedbackLimit(float min, float max)
        {
            if (!m_controller.SetFeedbackLimit( min, max ))
            {
                throw new Exception("Failed to set nanoTA feedback limit.");
            }
        }

        public override void SetFeedbackLimit(float min, float max, nanoTA6711Serial.Feedback loop)
        {
            if (!m_controller.SetFeedbackLimit( min, max, loop ))
            {
                throw new Exception("Failed to set nanoTA feedback limit.");
            }
        }

        public override bool SetTestBias(int val)
        {
            return m_controller.SetTestBias(val);
        }

        public override bool SetChannel(int channel, string val)
        {
            if(!IsValidDataSignal(val))
                return false;

            return m_controller.SetChannel( channel, val );
        }

        public override bool SetDataSignalScale(string datasignal, float scale)
        {
            if(!IsValidDataSignal(datasignal))
                return false;

            return m_controller.SetDataSignalScale(datasignal, scale);
        }

        public override float GetDataSignalScale(string datasignal)
        {
            // An unknown name yields 1 here and 0 for the offset below, not an error.
            if(!IsValidDataSignal(datasignal))
                return 1;

            return m_controller.GetDataSignalScale(datasignal);
        }

        public override bool SetDataSignalOffset(string datasignal, float offset)
        {
            if(!IsValidDataSignal(datasignal))
                return false;

            return m_controller.SetDataSignalOffset(datasignal, offset);
        }

        public override float GetDataSignalOffset(string datasignal)
        {
            if(!IsValidDataSignal(datasignal))
                return 0;

            return m_controller.GetDataSignalOffset(datasignal);
        }

        public override double SampleChannel(int channel)
        {
            // The first sample makes sure that fresh data are ready; the second one is the value returned.
            m_controller.SampleChannel(channel);
            // Scales the raw count by 10/65536: 0 gives 0.0, 32768 gives 5.0, and 65535 gives just
            // under 10.
            return 10.0 * ( m_controller.SampleChannel(channel) / (double)0x10000);
        }

        public override double SampleDataSignal(string datasignal)
        {
            // An unknown name reads as 0, which is also what a mid-scale sample of 32768 gives
            // below.
            if(!IsValidDataSignal(datasignal))
                return 0;

            // Treats the count as offset by 32768: 0 gives -10, 32768 gives 0, 49152 gives 5, and
            // 65535 gives just under 10.
            return 10.0 * ((m_controller.SampleDataSignal(datasignal) - 32768.0) / 32768.0);
        }

        public override bool SetBoardRev(nanoTA6711Serial.BoardRev rev)
        {
            return m_controller.SetBoardRev(rev);
        }

        public override bool SetInstrument(nanoTA6711Serial.Instrument instrument)
        {
            return m_controller.SetInstrument(instrument);
        }

        public override bool LoadNewFirmware(string filePath)
        {
            // Progress of the update is reported by FirmwareUpdatePercentComplete.
            return m_controller.LoadNewFirmware(filePath);
        }

        public override double FirmwareUpdatePercentComplete
        {
            get { return m_controller.FirmwareUpdatePercentComplete; }
        }

        public override bool FeatureEnabled(nanoTA6711Serial.Feature feature)
        {
            return m_controller.FeatureEnabled(feature);
        }

        public override string Version()
        {
            return m_controller.Version();
        }

        public override string GetLastError()
        {
            // Error and message texts come from the controller, whereas the USB interface returns
            // empty strings.
            return m_controller.GetLastError();
        }

        public override string GetLastMessage()
        {
            return m_controller.GetLastMessage();
        }
    }
}
