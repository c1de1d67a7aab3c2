/*
 * Wraps a USB-connected controller in a text command protocol. Each public method builds a command
 * from a command name (or its numeric code) plus arguments, sends it as ASCII, and parses the
 * space-separated status reply. Most exchanges go through TryCommand or TryReadBuffer, which lock
 * the instance, require IsConnected, and accept a reply only if it contains "PASS". Values then
 * start at token 2, and buffer reads take token 1 as the byte count of a binary block read right
 * after the status. Most public methods wrap any failure in an Exception or HardwareException that
 * names the operation and keeps the cause as inner exception. Firmware and FPGA uploads stream a
 * file in 512-byte blocks under the same lock and publish a progress percentage that another
 * thread can poll.
 */
using System;
using System.Text;
using System.IO;
using System.Threading;

using Lorvovia.Exceptions;

namespace Lorvovia.Ir6455Usb
{
	public partial class Ir6455Usb
	{
		protected CCyUSBDevice m_usbDevice;
		protected CCyUSBEndPoint m_outEndpt;
		protected CCyUSBEndPoint m_inEndpt;

		/// <summary>
		/// Receive buffer of 16*1024 = 16384 bytes; m_inBufferLength is set from the same
		/// expression, so the two agree as long as both are changed together.
		/// </summary>
		protected byte[] m_inBuffer;
		protected int m_inBufferLength;
		/// <summary>
		/// 8192 ushorts, which occupy the same 16384 bytes as m_inBuffer.
		/// </summary>
		protected ushort[] m_inData;

		/// <summary>
		/// Upload progress in percent, written by the block loops of uploadFirmware and uploadFpga
		/// and read by GetFirmwareUpdatePercentComplete. Both upload kinds share it, and they
		/// serialize on the instance lock, so it describes at most one upload at a time.
		/// </summary>
		protected double m_firmwareUpdatePercentComplete;
		/// <summary>
		/// True only while an upload method runs. Each upload method resets it in a finally block,
		/// so a failed upload also clears it.
		/// </summary>
		protected bool m_loadingFirmware;

		/// <summary>
		/// Culture passed to every String.Format that builds a command, so doubles go out with '.'
		/// as decimal separator. For example, 2.5 is sent as "2.5" even on a machine whose culture
		/// would write "2,5".
		/// </summary>
		protected System.Globalization.CultureInfo m_cultureUSEnglish;
		/// <summary>
		/// Turns command text into bytes. Characters outside ASCII cannot be encoded and are
		/// replaced with '?', so channel names and other text arguments must be plain ASCII to
		/// arrive intact.
		/// </summary>
		protected System.Text.ASCIIEncoding m_asciiEncoding;

		/// <summary>
		/// Chooses how CommandString names a command. false sends the enum member name; true sends
		/// its integer value.
		/// </summary>
		protected bool m_useIntCmdFormat;

		/// <summary>
		/// Cached copy of the mode last applied through setMode. It holds AFMONLY until setMode
		/// succeeds for the first time.
		/// </summary>
		protected Mode m_lastMode;
		protected double m_lastFocusPosition;

		//-----------------------------------------------------------------
		public unsafe Ir6455Usb()
		{
			m_usbDevice = null;

			m_inData = new UInt16[8192];
			m_inBuffer = new byte[16*1024];
			m_inBufferLength = 16*1024;

			m_firmwareUpdatePercentComplete = 0.0;
			m_loadingFirmware = false;

			m_cultureUSEnglish = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
			m_asciiEncoding = new System.Text.ASCIIEncoding();

			m_lastMode = Mode.AFMONLY;
			m_lastFocusPosition = 0f;

			m_useIntCmdFormat = false;
		}

		//-----------------------------------------------------------------
		public void UseIntCmdFormat(bool useIntCmdFormat)
		{
			// Affects every command built afterwards, because CommandString reads the flag on each
			// call rather than once.
			m_useIntCmdFormat = useIntCmdFormat;
		}

		//-----------------------------------------------------------------
		public uint readErrors()
		{
			try
			{
				// The error code comes back as hexadecimal text at index 2 and is parsed unsigned.
				// For example, "80000001" gives 2147483649, which a signed 32-bit parse would
				// reject.
				string[] response = TryCommand("{0}", CommandString(IR6455Command.readErrors));
				if (response.Length < 3) throw new Exception("Invalid response data.");
				return Base16ToUInt32(response[2]);
			}
			catch (Exception e) { throw new Exception("Error reading controller error codes.", e); }
		}

		public int getDeviceId()
		{
			try
			{
				string[] response = TryCommand("{0}", CommandString(IR6455Command.getDeviceId));
				if (response.Length < 3) throw new Exception("Invalid response data.");
				// Unlike readErrors, the id is parsed as decimal text, so a reply field of "10"
				// means ten, not sixteen.
				return Int32.Parse(response[2]);
			}
			catch (Exception e) { throw new Exception("Error reading controller device id.", e); }
		}

		public void setDeviceId(int id)
		{
			try
			{
				// The id is formatted as a decimal integer with the en-US culture inside
				// TryCommand.
				TryCommand("{0} {1}", CommandString(IR6455Command.setDeviceId), id);
			}
			catch (Exception e) { throw new Exception("Error setting controller device id.", e); }
		}

		public void setMode(Mode mode)
		{
			try
			{
				// The enum is sent as its integer value. m_lastMode is assigned only after
				// TryCommand returns, so a rejected or failed command leaves the cached mode
				// unchanged.
				TryCommand("{0} {1}", CommandString(IR6455Command.setMode), (int)mode);

				// Store locally as well, since we don't have an equivalent getter accross all products.
				m_lastMode = mode;
			}
			catch (Exception e) { throw new Exception("Error setting controller operating mode.", e); }
		}

		public void shiftRegisterConfigure(int numBits)
		{
			try
			{
				// numBits is passed unchanged as decimal text, with no range check on this side.
				TryCommand("{0} {1}", CommandString(IR6455Command.shiftRegisterConfigure), numBits);
			}
			catch (Exception e) { throw new Exception("Error configuring shift-register.", e); }
		}

		public ulong shiftRegisterGetBits()
		{
			try
			{
				// The register value is parsed as 64-bit unsigned hex, so all 64 bits survive. For
				// example, "FFFFFFFFFFFFFFFF" gives ulong.MaxValue.
				string[] response = TryCommand(IR6455Command.shiftRegisterGetBits);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				return Base16ToUInt64(response[2]);
			}
			catch (Exception e) { throw new Exception("Error reading shift-register bits.", e); }
		}

		public void shiftRegisterSetBits(ulong mask, ulong bits)
		{
			try
			{
				// Both values are written in uppercase hex without prefix, the same form
				// shiftRegisterGetBits parses. For example, a mask of 255 goes out as "FF".
				TryCommand("{0} {1:X} {2:X}", CommandString(IR6455Command.shiftRegisterSetBits), mask, bits);
			}
			catch (Exception e) { throw new Exception("Error setting shift-register bits.", e); }
		}

		/// <summary>
		/// Configures gain for the Direct inputs on IR-74
		/// </summary>
		public void ConfigureHSInput(HSInput input, bool gain10xEnable, bool highPassEnable )
		{
			try
			{
				// Bit 0 carries the 10x gain flag and bit 1 the high-pass flag. Both enabled gives
				// flags = 3; only high-pass gives 2; neither gives 0.
				UInt32 flags = 0;
	            flags |= (UInt32) (gain10xEnable  ? 0x01 : 0x00);
	            flags |= (UInt32) (highPassEnable ? 0x02 : 0x00);
	            // The input enum is sent as its integer and flags as an unsigned decimal.
	            TryCommand("{0} {1} {2}", CommandString(IR6455Command.configureHSInput), (int)input, flags);

			}
			catch (Exception e) { throw new Exception("Error configuring HSInput.", e); }
		}
	
		/// <summary>
		/// Configures the boxcar-averager (IR-74).
		/// </summary>
		public void ConfigureHSCapture(HSSampleRate sampleRate, int coAvgLog2, int setSize, bool enableFFT, FFTWindow window)
		{
			try
			{
				// The enums become integers and the FFT switch becomes 1 or 0. coAvgLog2 and
				// setSize are passed unchanged as decimal integers, with no range check here.
				TryCommand("{0} {1} {2} {3} {4} {5}", CommandString(IR6455Command.configureHSCapture), 
					(int)sampleRate, coAvgLog2, setSize, enableFFT ? 1 : 0, (int)window);
			}
			catch (Exception e) { throw new Exception("Error configuring boxcar averager.", e); }
		}

		/// <summary>
		/// Arms the boxcar-averager (IR-74)
		/// </summary>
		public void ArmCoAverager()
		{
			try
			{
				// Arm, disarm, fire and flush each send a bare command with no arguments, through
				// the single-argument TryCommand overload. That overload still applies the lock,
				// the connection check and the PASS test.
				TryCommand(IR6455Command.armCoAvg);
			}
			catch (Exception e) { throw new Exception("Error arming boxcar averager.", e); }
		}

		/// <summary>
		/// Disarms the boxcar-averager (IR-74)
		/// </summary>
		public void DisarmCoAverager()
		{
			try
			{
				TryCommand(IR6455Command.disarmCoAvg);
			}
			catch (Exception e) { throw new Exception("Error disarming boxcar averager.", e); }
		}

		/// <summary>
		/// Fires the boxcar-averager (IR-74)
		/// </summary>
		public void FireCoAverager()
		{
			try
			{
				TryCommand(IR6455Command.fireCoAvg);
			}
			catch (Exception e) { throw new Exception("Error starting boxcar averager.", e); }
		}

		/// <summary>
		/// Flushes the boxcar-averager (IR-74)
		/// </summary>
		public void FlushCoAverager()
		{
			try
			{
				TryCommand(IR6455Command.flushCoAvgFIFO);
			}
			catch (Exception e) { throw new Exception("Error clearing boxcar averager.", e); }
		}

		public double focusGetPosition()
		{
			try
			{
				// TryReadFloat expects a binary reply of exactly 4 bytes, reinterprets them as a
				// float, and the result is widened to double.
				return TryReadFloat(IR6455Command.focusGetPosition);
			}
			catch (Exception e) { throw new Exception("Error reading focus position.", e); }
		}

		/// <summary>
		/// Configures frequency detection.
		/// </summary>
		public void ConfigureFreqDetect(double centerFreq, double width, bool bandPassEn, double q)
		{
			try
			{
				// Doubles are rounded to at most four decimals and trailing zeros are dropped. For
				// example, 1234.56789 becomes "1234.5679" and 100.0 becomes "100". The band-pass
				// switch travels as 1 or 0.
				TryCommand("{0} {1:0.####} {2:0.####} {3} {4:0.####}",
					CommandString(IR6455Command.configureFreqDetect), centerFreq,
					width, bandPassEn ? 1 : 0, q);
			}
			catch (Exception e) { throw new Exception("Error configuring frequency detection.", e); }
		}
		
		/// <summary>
		/// Sets the digital deflection gain.
		/// </summary>
		public void SetDeflGain(float gain)
		{
			try
			{
				// The float gain is rounded to four decimals; 0.5 goes out as "0.5".
				TryCommand("{0} {1:0.####}", CommandString(IR6455Command.setDeflGain), gain);
			}
			catch (Exception e) { throw new Exception("Error setting digital gain.", e); }
		}
		
		/// <summary>
		/// Assigns the HS ADC channel to the high-speed data collector.
		/// </summary>
		public void SetRingInput( HSInput input) {
			try
			{
				// The index sent is one less than the HSInput value. For example, an HSInput whose
				// integer value is 1 is sent as 0.
				TryCommand("{0} {1}", CommandString(IR6455Command.setRingInput), (int)input-1);
			}
			catch (Exception e) { throw new Exception("Error confiuring high-speed data collection.", e); }
		}
		
		/// <summary>
		/// Gets the FIFO status of the boxcar-averager (IR-74)
		/// </summary>
		public int FIFOSize(CoAverageChannel channel)
		{
			try
			{
				// The channel enum goes out as an integer, and the FIFO count comes back as signed
				// hex at index 2.
				string[] response = TryCommand("{0} {1}", CommandString(IR6455Command.coAvgFIFOSize), (int)channel);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				return Base16ToInt32(response[2]);
			}
			catch (Exception e) { throw new Exception("Error reading boxcar data status.", e); }
		}
		
		public void SetCalBoardSwitch(CalBoardSwitch sw, bool on)
		{
			try
			{
				// The switch enum and its state both travel as integers: on as 1, off as 0.
				TryCommand("{0} {1} {2}", CommandString(IR6455Command.setCalBoardSwitch), (int)sw, on ? 1 : 0);
			}
			catch (Exception e) { throw new Exception("Error communicating with cal-board.", e); }
		}
		
		public bool GetCalBoardSwitch(CalBoardSwitch sw)
		{
			try
			{
				// TryReadInt32 requires a 4-byte binary reply rather than a text field. Any
				// nonzero integer, for example 2, counts as on.
				byte value = (byte)((0 == TryReadInt32("{0} {1}", CommandString(IR6455Command.getCalBoardSwitch), (int)sw)) ? 0 : 1);

				return (value != 0);
			}
			catch (Exception e) { throw new Exception("Error reading cal-board switch state.", e); }
		}
		
		public UInt32 ReadCalBoardSwitches()
		{
			try
			{
				// Takes no switch argument, unlike GetCalBoardSwitch. The 4-byte binary reply is
				// returned as one unsigned 32-bit value.
				return TryReadUInt32(IR6455Command.readCalBoardSwitches);
			}
			catch (Exception e) { throw new Exception("Error reading cal-board switch state.", e); }
		}

		/// <summary>
		/// Start AFM scanning.
		/// </summary>
		public void ScanStart()
		{
			try
			{
				// A bare command; the controller's PASS acknowledgement is the only result
				// checked.
				TryCommand(IR6455Command.scannerStart);
			}
			catch (Exception e) { throw new Exception("Error starting AFM scanner.", e); }
		}

		/// <summary>
		/// Stop AFM scanning.
		/// </summary>
		public void ScanStop()
		{
			try
			{
				TryCommand(IR6455Command.scannerStop);
			}
			catch (Exception e) { throw new Exception("Error stopping AFM scanner.", e); }
		}

		/// <summary>
		/// Reset the AFM scanner.
		/// </summary>
		public void ScanReset()
		{
			try
			{
				TryCommand(IR6455Command.scannerReset);
			}
			catch (Exception e) { throw new Exception("Error resetting AFM scanner.", e); }
		}

		public void ScanSetDACs(LSDAC scanx_dac, LSDAC scany_dac, LSDAC scanz_dac)
		{
			try
			{
				// The three DAC enums are sent as integers in x, y, z order.
				TryCommand("{0} {1} {2} {3}", CommandString(IR6455Command.scannerSetDACs),
					(int)scanx_dac, (int)scany_dac, (int)scanz_dac);
			}
			catch (Exception e) { throw new Exception("Error assigning scanner DAC channels.", e); }
		}

		public void ScanSetFullRange(float xMin, float xMax, float yMin, float yMax)
		{
			try
			{
				// Range limits are rounded to three decimals; 12.3456 goes out as "12.346".
				TryCommand("{0} {1:0.###} {2:0.###} {3:0.###} {4:0.###}",
					CommandString(IR6455Command.scannerSetFullRange),
					xMin, xMax, yMin, yMax);
			}
			catch (Exception e) { throw new Exception("Error configuring AFM X/Y scanner range.", e); }
		}

		public void ScanUpdate(float traceScanRate, float retraceScanRate, 
		 	int resolutionX, int resolutionY,
		 	float xMin, float xMax, float yMin, float yMax, float scanAngle )
		{
			try
			{
				// Ten fields in one command. Scan rates keep five decimals, resolutions go as
				// integers, and range limits and angle keep three decimals. The order of the
				// arguments here is the order the controller receives them in.
				TryCommand("{0} {1:0.#####} {2:0.#####} {3} {4} {5:0.###} {6:0.###} {7:0.###} {8:0.###} {9:0.###}",
					CommandString(IR6455Command.scannerSetup), 
					traceScanRate, retraceScanRate, resolutionX, resolutionY,
					xMin, xMax, yMin, yMax, scanAngle);
			}
			catch (Exception e) { throw new Exception("Error configuring AFM scanner.", e); }
		}

		public void ScanMove(double x, double y, double rate)
		{
			try
			{
				// Coordinates and rate are rounded to five decimals; 0.1234567 becomes "0.12346".
				TryCommand("{0} {1:0.#####} {2:0.#####} {3:0.#####}", 
					CommandString(IR6455Command.scannerMove), x, y, rate);
			}
			catch (Exception e) { throw new Exception("AFM scanner 'move' command failed.", e); }
		}

		public void SetZPiezoVoltage(double z, double period)
		{
			try
			{
				// Voltage and period are rounded to five decimals, so values below 0.000005 are
				// sent as "0".
				TryCommand("{0} {1:0.#####} {2:0.#####}", CommandString(IR6455Command.scannerMoveZPiezo), z, period);
			}
			catch (Exception e) { throw new Exception("AFM scanner z-piezo 'move' error.", e); }
		}

		public void ScanSetRate(double traceScanRate, double retraceScanRate)
		{
			try
			{
				TryCommand("{0} {1:0.#####} {2:0.#####}", CommandString(IR6455Command.scannerSetRate), traceScanRate, retraceScanRate);
			}
			catch (Exception e) { throw new Exception("Error setting AFM scan rate.", e); }
		}

		public void ScanSetDelay(double ms)
		{
			try
			{
				// The delay is sent with up to five decimals, so sub-millisecond values such as
				// 0.25 keep their fraction.
				TryCommand("{0} {1:0.#####}", CommandString(IR6455Command.scannerSetDelay), ms);
			}
			catch (Exception e) { throw new Exception("Error setting AFM scanner 'delay' variable.", e); }
		}
			
		/// <summary>
		/// Moves AFM scanner up one line
		/// </summary>
		public void ScanFrameUp()
		{
			try
			{
				// Frame up, frame down, scan up, scan down and both resume variants are bare
				// commands with no arguments.
				TryCommand(IR6455Command.scannerFrameUp);
			}
			catch (Exception e) { throw new Exception("AFM scanner error while calling 'Frame Up'.", e); }
		}

		/// <summary>
		/// Moves AFM scanner down one line
		/// </summary>
		public void ScanFrameDown()
		{
			try
			{
				TryCommand(IR6455Command.scannerFrameDown);
			}
			catch (Exception e) { throw new Exception("AFM scanner error while calling 'Frame Down'.", e); }
		}

		public void ScanUp()
		{
			try
			{
				TryCommand(IR6455Command.scannerUp);
			}
			catch (Exception e) { throw new Exception("AFM scanner error while calling 'Scan Up'.", e); }
		}

		public void ScanDown()
		{
			try
			{
				TryCommand(IR6455Command.scannerDown);
			}
			catch (Exception e) { throw new Exception("AFM scanner error while calling 'Scan Down'.", e); }
		}

		public void ScanResume()
		{
			try
			{
				TryCommand(IR6455Command.scannerResume);
			}
			catch (Exception e) { throw new Exception("AFM scanner error calling 'Scan Resume'.", e); }
		}

		public void ScanResumeIfSuspended()
		{
			try
			{
				TryCommand(IR6455Command.scannerResumeIfSuspended);
			}
			catch (Exception e) { throw new Exception("AFM scanner 'Scan Resume' error.", e); }
		}

		public void ScanSetAcqChannel(int index, string dataSignal)
		{
			try
			{
				// dataSignal is inserted verbatim. It must not contain '/', which
				// SendCommandString refuses, and its length counts toward the 64-byte command
				// limit.
				TryCommand("{0} {1} {2}", CommandString(IR6455Command.scannerACQSetChannel), index, dataSignal);
			}
			catch (Exception e) { throw new Exception("Error setting AFM imaging channel.", e); }
		}

		public int ScanACQFifoSize(int index)
		{
			try
			{
				// The FIFO size comes back as signed hex at index 2.
				string[] response = TryCommand("{0} {1}", CommandString(IR6455Command.scannerACQFifoSize), index);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				return Base16ToInt32(response[2]);
			}
			catch (Exception e) { throw new Exception("Error reading AFM data size.", e); }
		}

		public ScanLine ScanACQFifoPull(int index)
		{
			try
			{
				string[] response = null;
				// TryReadBuffer sends the request and reads the status line, then reads a binary
				// block whose byte count is token 1 of that line.
				byte[] buffer = TryReadBuffer(out response, "{0} {1}", CommandString(IR6455Command.scannerACQFifoPull), index);
				if (response.Length < 3) throw new Exception("Invalid response data.");

				ScanLine line = new ScanLine();
				// The line index is decimal text at index 2. An optional decimal flag at index 3
				// marks the line as interleaved when nonzero; a missing flag means not
				// interleaved.
				line.index = Int32.Parse(response[2]);
				line.interleaved = (response.Length > 3) ? 
					((0 == Int32.Parse(response[3])) ? false : true) : false;

				// Each sample is a 4-byte float, so the sample count is the byte length divided by
				// four. For example, 2048 bytes give 512 samples.
				int dataLength = buffer.Length >> 2;
				if (dataLength > 0)
				{
					float[] dataFloat = new float[dataLength];
					line.data = dataFloat;
					// BlockCopy reinterprets the raw bytes as floats in host byte order, with no
					// numeric conversion.
					Buffer.BlockCopy(buffer, 0, dataFloat, 0, buffer.Length);
				}
				else
				{
					// An empty block still gives a non-null, zero-length array, so callers can
					// read line.data without a null check.
					line.data = new float[0];
				}

				return line;
			}
			catch (Exception e) { throw new Exception("Error reading AFM image data.", e); }
		}

		public ScannerState ScanGetState()
		{
			try
			{
				string[] response = TryCommand(IR6455Command.scannerGetState);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				// The state is signed hex at index 2, cast straight to ScannerState with no check
				// that it is a defined member.
				return (ScannerState)Base16ToInt32(response[2]);
			}
			catch (Exception e) { throw new Exception("Error reading the AFM scanner state.", e); }
		}

		public ScanPosition ScanGetPosition()
		{
			try
			{
				string[] response = TryCommand(IR6455Command.scannerGetPosition);
				// Two values are needed, so at least four tokens are required.
				if (response.Length < 4) throw new Exception("Invalid response data.");

				ScanPosition pos = new ScanPosition();
				// X and Y arrive as the hex form of a float's bit pattern, decoded by
				// Base16ToSingle. For example, "3F800000" gives 1.0.
				pos.X = Base16ToSingle(response[2]);
				pos.Y = Base16ToSingle(response[3]);
				return pos;
			}
			catch (Exception e) { throw new Exception("Error reading AFM scanner position.", e); }
		}

		public void ScanGetStatus(out ScannerState scanState, out ScanPosition scanPos)
		{
			try
			{
				// Reads state and position from one reply instead of the two exchanges made by
				// ScanGetState plus ScanGetPosition. Three values mean at least five tokens.
				string[] response = TryCommand(IR6455Command.scannerGetStatus);
				if (response.Length < 5) throw new Exception("Invalid response data.");
	
				scanState = (ScannerState)Base16ToInt32(response[2]);
				scanPos = new ScanPosition();
				scanPos.X = Base16ToSingle(response[3]);
				scanPos.Y = Base16ToSingle(response[4]);
			}
			catch (Exception e) { throw new Exception("Error reading AFM scanner status.", e); }
		}

		public int ScanGetLineIndex()
		{
			try
			{
				string[] response = TryCommand(IR6455Command.scannerGetLineIndex);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				// The line index is signed hex, unlike the decimal index in ScanACQFifoPull.
				return Base16ToInt32(response[2]);
			}
			catch (Exception e) { throw new Exception("Error reading the AFM scanner line index.", e); }
		}

		public void ScanGetCurLineInfo(out int resolutionX, out int dataLength)
		{
			try
			{
				string[] response = TryCommand(IR6455Command.scannerGetCurLineInfo);
				if (response.Length < 4) throw new Exception("Invalid response data.");
				// Both values are signed hex integers, at indexes 2 and 3.
				resolutionX = Base16ToInt32(response[2]);
				dataLength = Base16ToInt32(response[3]);
			}
			catch (Exception e) { throw new Exception("Error reading AFM scanner line information.", e); }
		}

		public void ScanCalibrateDeflection()
		{
			try
			{
				TryCommand(IR6455Command.scannerCalibrateDeflection);
			}
			catch (Exception e) { throw new Exception("Error calibrating z-piezo deflection.", e); }
		}

		public void ScanCalibrateDeflectionClear()
		{
			try
			{
				TryCommand(IR6455Command.scannerCalibrateDeflectionClear);
			}
			catch (Exception e) { throw new Exception("Error clearing z-piezo deflection calibration.", e); }
		}

		public void ScanEnableDriftCorrection(bool bEnable)
		{
			try
			{
				// The enable flag travels as 1 or 0.
				TryCommand("{0} {1}", CommandString(IR6455Command.scannerEnableDriftCorrection), bEnable ? 1 : 0);
			}
			catch (Exception e) { throw new Exception("Error setting drift correction enable state.", e); }
		}
	
		public void ScanSetDriftVector(double xVelocity, double yVelocity) 
		{
			try
			{
				// Velocities use scientific notation with up to five fraction digits, so very
				// small drift rates keep their precision. For example, 0.0000123 goes out as
				// "1.23e-5", and a positive exponent has no sign, so 1500 becomes "1.5e3".
				TryCommand("{0} {1:0.#####e0} {2:0.#####e0}", CommandString(IR6455Command.scannerSetDriftVector), 
					xVelocity, yVelocity);
			}
			catch (Exception e) { throw new Exception("Error setting AFM drift vector.", e); }
		}

		public ScanPosition ScanGetDriftPosition()
		{
			try
			{
				// The drift position is decoded the same way as ScanGetPosition: two hex float bit
				// patterns at indexes 2 and 3.
				string[] response = TryCommand(IR6455Command.scannerGetDriftPosition);
				if (response.Length < 4) throw new Exception("Invalid response data.");
				ScanPosition pos = new ScanPosition();
				pos.X = Base16ToSingle(response[2]);
				pos.Y = Base16ToSingle(response[3]);
				return pos;
			}
			catch (Exception e) { throw new Exception("Error reading AFM drift position.", e); }
		}

		public void ScanSetDriftPosition(double xPosition, double yPosition) 
		{
			try
			{
				// Uses the same exponent format as ScanSetDriftVector.
				TryCommand("{0} {1:0.#####e0} {2:0.#####e0}", CommandString(IR6455Command.scannerSetDriftPosition),
					xPosition, yPosition);
			}
			catch (Exception e) { throw new Exception("Error setting AFM drift position.", e); }
		}

		public void EnableFeedback()
		{
			try
			{
				// Enable and disable are bare commands; setpoint, gains and limits are sent by the
				// methods below.
				TryCommand(IR6455Command.enableFeedback);
			}
			catch (Exception e) { throw new Exception("Error enabling z-feedback.", e); }
		}

		public void DisableFeedback()
		{
			try
			{
				TryCommand(IR6455Command.disableFeedback);
			}
			catch (Exception e) { throw new Exception("Error disabling z-feedback.", e); }
		}

		public void SetSetpoint(double setpoint)
		{
			try
			{
				// Setpoint, gains and limits use fixed five-decimal notation, unlike the exponent
				// format of the drift methods. A value below 0.000005 is therefore sent as "0".
				TryCommand("{0} {1:0.#####}", CommandString(IR6455Command.setSetpoint), setpoint);
			}
			catch (Exception e) { throw new Exception("Error setting z-feedback setpoint.", e); }
		}

		public void SetIGain(double iGain)
		{
			try
			{
				TryCommand("{0} {1:0.#####}", CommandString(IR6455Command.setIGain), iGain);
			}
			catch (Exception e) { throw new Exception("Error setting z-feedback iGain.", e); }
		}

		public void SetPGain(double pGain)
		{
			try
			{
				TryCommand("{0} {1:0.#####}", CommandString(IR6455Command.setPGain), pGain);
			}
			catch (Exception e) { throw new Exception("Error setting z-feedback pGain.", e); }
		}

		public void SetFeedbackLimitMin(double limit)
		{
			try
			{
				TryCommand("{0} {1:0.#####}", CommandString(IR6455Command.setLimitMin), limit);
			}
			catch (Exception e) { throw new Exception("Error setting z-feedback limit minimum.", e); }
		}

		public void SetFeedbackLimitMax(double limit)
		{
			try
			{
				TryCommand("{0} {1:0.#####}", CommandString(IR6455Command.setLimitMax), limit);
			}
			catch (Exception e) { throw new Exception("Error setting z-feedback limit maximum.", e); }
		}

		public void SetFeedbackInput(string channel)
		{
			try
			{
				// The channel name is sent verbatim as text; it must be ASCII and free of '/'.
				TryCommand("{0} {1}", CommandString(IR6455Command.setFeedbackInput), channel);
			}
			catch (Exception e) { throw new Exception("Error setting z-feedback input channel.", e); }
		}

		public void SetFeedbackOutput(ZFBRoute route)
		{
			try
			{
				// The route enum goes out as its integer.
				TryCommand("{0} {1}", CommandString(IR6455Command.setFeedbackOutput), (int)route);
			}
			catch (Exception e) { throw new Exception("Error setting z-feedback output channel.", e); }
		}

		public void arraySetPoints(Location[] points)
		{
			try
			{
				// Points are flattened as x0, y0, x1, y1 and so on, two floats per Location. For
				// example, 3 points give 6 floats and 24 bytes.
				float[] pointsFloat = new float[points.Length * 2];
				for (int i = 0; i < points.Length; ++i)
				{
					int ix = i * 2;
					pointsFloat[ix + 0] = points[i].x;
					pointsFloat[ix + 1] = points[i].y;
				}
				byte[] pointsByte = new byte[pointsFloat.Length * 4];
				// BlockCopy copies the float bits in host byte order into the payload bytes.
				Buffer.BlockCopy(pointsFloat, 0, pointsByte, 0, pointsByte.Length);
				// The byte[] overload sends the command with the payload size, 24 in the 3-point
				// example, then the raw bytes, then waits for the PASS status.
				TryCommand(IR6455Command.arraySetPoints, pointsByte);
			}
			catch (Exception e) { throw new Exception("Error loading scanner point array.", e); }
		}

		public void arrayArm(bool bArm)
		{
			try
			{
				// The arm flag travels as 1 or 0.
				TryCommand("{0} {1}", CommandString(IR6455Command.arrayArm), bArm ? 1 : 0);
			}
			catch (Exception e) { throw new Exception("Error sending array 'Arm' command.", e); }
		}

		public void arrayClear()
		{
			try
			{
				TryCommand(IR6455Command.arrayClear);
			}
			catch (Exception e) { throw new Exception("Error sending array 'Clear' command.", e); }
		}

		public int arrayGetCurrentIndex() 
		{
			try
			{
				string[] response = TryCommand(IR6455Command.arrayGetCurrentIndex);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				// The current index is parsed as decimal text at index 2.
				return Int32.Parse(response[2]);
			}
			catch (Exception e) { throw new Exception("Error reading current array index.", e); }
		}

		public void motorInitialize(string strId)
		{
			try
			{
				// Motor methods report failures as HardwareException instead of Exception, with
				// the motor id in the message. strId is sent verbatim as a text field.
				TryCommand("{0} {1}", CommandString(IR6455Command.motorInitialize), strId);
			}
			catch (Exception e) { throw new HardwareException( String.Format("Could not initialize motor, id = '{0}'", strId ), e );  }
		}
		
		public void motorConfigure(string strId) 
		{
			try
			{
				TryCommand("{0} {1}", CommandString(IR6455Command.motorConfigure), strId);
			}
			catch (Exception e) { throw new HardwareException(String.Format("Could not configure motor, id = '{0}'", strId), e); }
		}
		
		public void motorReset(string strId)
		{
			throw new NotImplementedException( String.Format("Could not reset motor, id = '{0}'", strId ));	
		}

		public void motorHome(string strId)
		{
			try
			{
				TryCommand("{0} {1}", CommandString(IR6455Command.motorHome), strId);
			}
			catch (Exception e) { throw new HardwareException(String.Format("Error sending motor to 'home' position, id = '{0}'", strId), e); }
		}
		
		public void motorStop(string strId)
		{
			try
			{
				TryCommand("{0} {1}", CommandString(IR6455Command.motorStop), strId);
			}
			catch (Exception e) { throw new HardwareException(String.Format("Error stopping motor, id = '{0}'", strId), e); }
		}
		
		public void motorSetDirection(string strId, int direction) 
		{
			try
			{
					// direction is passed unchanged as a decimal integer.
					TryCommand("{0} {1} {2}", CommandString(IR6455Command.motorSetDirection), strId, direction);
			}
			catch (Exception e) { throw new HardwareException(string.Format("Error setting motor direction, id = '{0}'", strId), e); }
		}

		public void motorSetCurrents(string strId, double move, double hold)
		{
			try
			{
				// Currents are truncated toward zero before sending, so fractions never reach the
				// controller. For example, move 250.9 becomes 250 and hold -1.5 becomes -1.
				TryCommand("{0} {1} {2} {3}",
					CommandString(IR6455Command.motorSetCurrents),
					strId, 
					(int)Math.Truncate(move),
					(int)Math.Truncate(hold));
			}
			catch (Exception e) { throw new HardwareException(string.Format("Error setting motor current, id = '{0}'", strId), e); }
		}

		/// <summary>
		/// Reads the current motor position.
		/// </summary>
		public double motorGetPosition(string strId)
		{
			try
			{
				string[] response = TryCommand("{0} {1}", CommandString(IR6455Command.motorGetPosition), strId);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				// The position comes back as a hex float bit pattern and is widened to double.
				return Base16ToSingle(response[2]);
			}
			catch (Exception e) { throw new HardwareException(String.Format("Controller error reading motor position, id = '{0}'", strId), e); }
		}

		public bool motorIsMoving(string strId)
		{
			try
			{
				string[] response = TryCommand("{0} {1}", CommandString(IR6455Command.motorIsMoving), strId);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				// Any nonzero hex value counts as moving.
				return (0 == Base16ToInt32(response[2])) ? false : true;
			}
			catch (Exception e) { throw new HardwareException(String.Format("Controller error reading motor status, id = '{0}'", strId), e); }
		}
	
		public bool motorIsAtLimit(string strId, LimitSwitch iSw)
		{
			try
			{
				// The LimitSwitch enum is sent as its integer to select which switch is tested;
				// any nonzero reply means the motor is at that limit.
				string[] response = TryCommand("{0} {1} {2}", CommandString(IR6455Command.motorIsAtLimit), strId, (int)iSw);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				return (0 == Base16ToInt32(response[2])) ? false : true;
			}
			catch (Exception e) { throw new HardwareException(String.Format("Controller error reading motor limit switch status, id = '{0}'", strId), e); }
		}

		public int motorLimitState(string strId)
		{
			try
			{
				string[] response = TryCommand("{0} {1}", CommandString(IR6455Command.motorLimitState), strId);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				// Returns the signed hex integer unchanged, leaving interpretation to the caller.
				return Base16ToInt32(response[2]);
			}
			catch (Exception e) { throw new HardwareException(String.Format("Controller error reading motor limit state, id = '{0}'", strId), e); }
		}

		public void allMotionSendCommand(string cmd, string strId, bool useOEMProtocol)
		{
			try
			{
				// cmd is placed last, so spaces inside it do not shift the board id or protocol
				// flag. It still must not contain '/', and the whole command must fit the 64-byte
				// limit.
				TryCommand("{0} {1} {2} {3}", CommandString(IR6455Command.allMotionSendCommand), strId, useOEMProtocol ? 1 : 0, cmd);
			}
			catch (Exception e) { throw new Exception(string.Format("Error sending AllMotion command, '{0}' to board '{1}'.", cmd, strId), e); }
		}

		public string allMotionSendAndReceive(string cmd, string strId, bool useOEMProtocol, out int status)
		{
			string response = null;
			Exception badStatusResult = null;
			Exception communicationError = null;

			try
			{
				// Same field order as allMotionSendCommand; the reply adds a status code and
				// optional text.
				string[] strings = TryCommand("{0} {1} {2} {3}", CommandString(IR6455Command.allMotionSendAndReceive), strId, useOEMProtocol ? 1 : 0, cmd);
				if (strings.Length < 3) throw new Exception("Invalid response data.");

				try
				{ 
					// The board's status code is decimal at index 2. A non-numeric value is
					// rethrown with the offending text and then wrapped again by the outer catch.
					status = Int32.Parse(strings[2]);
				}
				catch (Exception e)
				{ 
					badStatusResult = e;
					throw new Exception(String.Format("Non numeric status encountered: '{0}'", strings[2]), badStatusResult);
				}

				// Tokens from index 3 on are rejoined with single spaces. Because the split was on
				// single spaces, this rebuilds the text exactly: tokens "PASS","n","0","ab","","c"
				// give "ab  c".
				if (strings.Length > 3)
				{
					response = strings[3];
					for (int i = 4; i < strings.Length; ++i)
					{
						response += " " + strings[i];
					}
					return response;
				}
				else
				{
					// A reply with nothing after the status gives an empty string, never null.
					return string.Empty;
				}
			}
			catch (Exception e)
			{
				communicationError = e;
				// Every failure, including not-connected, non-PASS and parse errors, surfaces as
				// HardwareException with the first exception kept as inner.
				throw new HardwareException(String.Format("Error reading AllMotion response to command, '{0}', board '{1}'.", cmd, strId), communicationError);
			}
		}

		/// <summary>
		/// Get the controller firmware versions.
		/// </summary>
		public void getVersion(out int major, out int minor, out int build)
		{
			// Called before the try, so a failure to read the text propagates with getVersion's
			// own message rather than this method's.
			string version = getVersion();
			try
			{
				// Splits on spaces and commas and uses the first token that contains a dot. For
				// example, "FW 2.10.7, rev" gives major 2, minor 10, build 7.
				foreach (string s in version.Split(new char[] { ' ', ',' }))
				{
					int first = s.IndexOf('.');
					if (first >= 0)
					{
						// last is the position of the second dot. If there is none, last is -1,
						// Substring throws on the negative length, and the catch reports a version
						// read error.
						int last = s.IndexOf('.', first + 1);
						major = Int32.Parse(s.Substring(0, first));
						minor = Int32.Parse(s.Substring(first + 1, last - first - 1));
						build = Int32.Parse(s.Substring(last + 1));
						return;
					}
				}
				// Reached only when no token contains a dot.
				throw new Exception("Invalid result.");
			}
			catch (Exception e) { throw new Exception("Error reading controller firmware verison.", e); }
		}

		/// <summary>
		/// Controller instrument status.
		/// </summary>
		public string getVersion()
		{
			try
			{
				string[] status = TryCommand(IR6455Command.getVersion);
				if (status.Length < 3) throw new Exception("Invalid result.");
				// Tokens from index 2 on are joined back with single spaces to rebuild the version
				// text.
				string text = status[2];
				for (int i = 3; i < status.Length; ++i)
				{
					text += " " + status[i];
				}
				return text;
			}
			catch (Exception e) { throw new Exception("Error reading controller firmware version.", e); }
		}

		//-------------------------------------------------------------------------
		public void getFpgaVersion(out int major, out int minor)
		{
			// Reads the text first, outside the try, like the firmware version overload.
			string version = getFpgaVersion();
			try
			{
				foreach (string s in version.Split(new char[] { ' ', ',' }))
				{
					int first = s.IndexOf('.');
					if (first >= 0)
					{
						// Everything after the first dot is the minor number. "3.14" gives 3 and
						// 14, while "3.14.2" makes the minor part unparseable and raises an error.
						major = Int32.Parse(s.Substring(0, first));
						minor = Int32.Parse(s.Substring(first + 1, s.Length - first - 1));
						return;
					}
				}
				throw new Exception("Invalid result.");
			}
			catch (Exception e) { throw new Exception("Error reading controller FPGA version.", e); }
		}

		//-------------------------------------------------------------------------
		public string getFpgaVersion()
		{
			try
			{
				string[] status = TryCommand(IR6455Command.getFPGAVersion);
				if (status.Length < 3) throw new Exception("Invalid result.");
				string text = status[2];
				for (int i = 3; i < status.Length; ++i)
				{
					text += " " + status[i];
				}
				return text;
			}
			catch (Exception e) { throw new Exception("Error reading controller FPGA version.", e); }
		}

		//-------------------------------------------------------------------------
		public void uploadFirmware(string filePath)
		{
			// Holds the instance lock for the whole transfer, so no other command can be
			// interleaved with the data blocks. Progress stays readable because
			// GetFirmwareUpdatePercentComplete takes no lock.
			lock (this)
			{
				try
				{
					m_firmwareUpdatePercentComplete = 0.0;
					m_loadingFirmware = true;

					using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
					{
						// The cast assumes the file is smaller than int.MaxValue bytes.
						int length = (int)fs.Length;
						// The extra 512 bytes stay zero and act as padding. This lets the final
						// 512-byte block always be taken from the buffer, even when the file
						// length is not a multiple of 512.
						byte[] buffer = new byte[length + 512];
						int bytesRead = 0;
						while (bytesRead < length)
						{
							// Read may return fewer bytes than requested, so the loop keeps
							// reading until the whole file is in memory.
							bytesRead += fs.Read(buffer, bytesRead, length - bytesRead);
						}

						// The checksum covers only the file's length bytes, not the zero padding.
						int crc = crc16(buffer, length);
						// The header carries length and checksum ahead of the data, formatted with
						// the en-US culture. The trailing 0 is sent as a fixed fourth field.
						string loadCmd = String.Format(m_cultureUSEnglish,
							"{0} {1} {2} 0",
							CommandString(IR6455Command.uploadFirmware),
							length, crc);

						// Pending input is discarded and the code waits half a second before the
						// header, so earlier input is not read back as this upload's status.
						FlushInput();
						Thread.Sleep(TimeSpan.FromSeconds(0.5));
						SendCommandString(loadCmd);

						int i = 0;
						// Full blocks are sent while more than 512 bytes remain past i. For length
						// 2000, blocks go out at 0, 512 and 1024, and progress reads 25.6%, 51.2%
						// and 76.8%.
						while (i < length - 512)
						{
							// A zero return from WriteBuffer counts as a failed transfer and
							// aborts the upload.
							if (0 == WriteBuffer(buffer, i, 512))
							{
								throw new IOException("Data transfer error.");
							}
							i += 512;
							m_firmwareUpdatePercentComplete = (double)i * 100 / length;
						}

						// length % 512 is at most 511, so this condition holds for every length
						// and one last 512-byte block is sent. In the 2000-byte example it covers
						// bytes 1536 to 2047, the last 48 of them zero padding.
						if (512 - (length % 512) > 0)
						{
							if (0 == WriteBuffer(buffer, i, 512))
							{
								throw new IOException("Data transfer error.");
							}
						}

						// Progress reaches 100 after the last block is written, before the
						// controller's verdict is read.
						m_firmwareUpdatePercentComplete = 100.0;

						string status = getCommandStringStatus();
						// Any status text containing "PASS" counts as success. Anything else,
						// including an empty reply, is raised with the text quoted.
						if (status.Contains("PASS"))
						{
							return;
						}
						else
						{
							throw new Exception(String.Format("Upload failed: '{0}'", status));
						}
					}
				}
				finally
				{
					// Clearing the flag makes GetFirmwareUpdatePercentComplete report 0 again,
					// after success and failure alike.
					m_loadingFirmware = false;
				}
			}
		}

		//-------------------------------------------------------------------------
		public void uploadFpga(string filePath)
		{
			// Same transfer as uploadFirmware, differing only in the command named in the header.
			// Both share the progress fields and the instance lock.
			lock (this)
			{
				try
				{
					m_firmwareUpdatePercentComplete = 0.0;
					m_loadingFirmware = true;

					using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
					{
						int length = (int)fs.Length;
						byte[] buffer = new byte[length + 512];
						int bytesRead = 0;
						while (bytesRead < length)
						{
							bytesRead += fs.Read(buffer, bytesRead, length - bytesRead);
						}

						int crc = crc16(buffer, length);
						string loadCmd = String.Format(m_cultureUSEnglish,
							"{0} {1} {2} 0",
							CommandString(IR6455Command.uploadFpga),
							length, crc);

						FlushInput();
						Thread.Sleep(TimeSpan.FromSeconds(0.5));
						SendCommandString(loadCmd);

						int i = 0;
						// Block arithmetic matches uploadFirmware. A 300-byte file skips this
						// loop, because 0 < -212 is false, and goes out as one padded block at
						// offset 0.
						while (i < length - 512)
						{
							if (0 == WriteBuffer(buffer, i, 512))
							{
								throw new IOException("Data transfer error.");
							}
							i += 512;
							m_firmwareUpdatePercentComplete = (double)i * 100 / length;
						}

						// For a length that is an exact multiple such as 1024, the loop stops at i
						// = 512, and this block sends bytes 512 to 1023 with no padding.
						if (512 - (length % 512) > 0)
						{
							if (0 == WriteBuffer(buffer, i, 512))
							{
								throw new IOException("Data transfer error.");
							}
						}

						m_firmwareUpdatePercentComplete = 100.0;

						string status = getCommandStringStatus();
						if (status.Contains("PASS"))
						{
							return;
						}
						else
						{
							throw new Exception(String.Format("Upload failed: '{0}'", status));
						}
					}
				}
				finally
				{
					m_loadingFirmware = false;
				}
			}
		}

		//-------------------------------------------------------------------------
		public UploadStatus getUploadStatus()
		{
			// Uses SendCommandString directly rather than TryCommand, flushing input and waiting
			// half a second first. It requires the first token to equal "PASS" exactly instead of
			// merely containing it.
			lock (this)
			{
				if (IsConnected())
				{
					FlushInput();
					Thread.Sleep(TimeSpan.FromSeconds(0.5));

					string cmdStr = CommandString(IR6455Command.getUploadStatus);

					SendCommandString(cmdStr);

					string status = getCommandStringStatus();

					if (!string.IsNullOrEmpty(status))
					{
						string[] result = status.Split(' ');
						if (result.Length > 2 && result[0] == "PASS")
						{
							// The status code is decimal text at index 2, cast to UploadStatus
							// without a range check.
							return (UploadStatus)Int32.Parse(result[2]);
						}
						else
						{
							throw new IOException(string.Format("Invalid controller response: '{0}'", status));
						}
					}
					else
					{
						throw new IOException("Invalid controller response.");
					}
				}
				else
				{
					throw new Exception("Controller not connected");
				}
			}
		}

		//-------------------------------------------------------------------------
		public double GetFirmwareUpdatePercentComplete()
		{
			// Returns 0 whenever no upload is running, so a poller sees 0 rather than 100 once an
			// upload has finished.
			if (m_loadingFirmware) return m_firmwareUpdatePercentComplete;
			return 0.0;
		}

		//-----------------------------------------------------------------
		public float nanoTAGetChannelScale(string channel)
		{
			return 0.0f;
		}

		//-----------------------------------------------------------------
		public float nanoTAGetChannelOffset(string channel)
		{
			return 0.0f;
		}

		//-----------------------------------------------------------------
		public int nanoTAGetRampState()
		{
			try
			{
				string[] response = TryCommand(IR6455Command.nanoTAGetRampState);
				// More than two tokens are required; the ramp state is decimal text at index 2.
				if (response.Length > 2)
				{
					return Int32.Parse(response[2]);
				}
				else
				{
					throw new Exception("Parameter error.");
				}
			}
			catch (Exception e) { throw new Exception("Error reading nanoTA status.", e); }
		}

		//-----------------------------------------------------------------
		public void nanoTASetFeedbackMode(string channelInput)
		{
			try
			{
				// The channel name is sent verbatim as the only argument.
				TryCommand("{0} {1}", CommandString(IR6455Command.nanoTASetFeedbackMode), channelInput);
			}
			catch (Exception e) { throw new Exception("Error setting nanoTA feedback mode.", e); }
		}

		//-----------------------------------------------------------------
		public void nanoTASetFeedbackFreeze(bool on)
		{
			try
			{
				// The freeze flag travels as 1 or 0.
				TryCommand("{0} {1}", CommandString(IR6455Command.nanoTASetFeedbackFreeze), on ? 1 : 0);
			}
			catch (Exception e) { throw new Exception("Error setting nanoTA feedback freeze.", e); }
		}

		//-----------------------------------------------------------------
		public void nanoTASetFeedbackSetpoint(float setpoint)
		{
			try
			{
				// The float setpoint is rounded to four decimals.
				TryCommand("{0} {1:0.####}", CommandString(IR6455Command.nanoTASetFeedbackSetpoint), setpoint);
			}
			catch (Exception e) { throw new Exception("Error setting nanoTA feedback setpoint.", e); }
		}

		//-----------------------------------------------------------------
		public void nanoTASetFeedbackIGain(float iGain)
		{
			try
			{
				TryCommand("{0} {1:0.####}", CommandString(IR6455Command.nanoTASetFeedbackIGain), iGain);
			}
			catch (Exception e) { throw new Exception("Error setting nanoTA feedback iGain.", e); }
		}

		//-----------------------------------------------------------------
		public void nanoTASetFeedbackPGain(float pGain)
		{
			try
			{
				TryCommand("{0} {1:0.####}", CommandString(IR6455Command.nanoTASetFeedbackPGain), pGain);
			}
			catch (Exception e) { throw new Exception("Error setting nanoTA feedback pGain.", e); }
		}

		//-----------------------------------------------------------------
		public void nanoTASetFeedbackLimit(float min, float max)
		{
			try
			{
				// min and max are each rounded to four decimals and sent in that order.
				TryCommand("{0} {1:0.####} {2:0.####}", CommandString(IR6455Command.nanoTASetFeedbackLimit), min, max);
			}
			catch (Exception e) { throw new Exception("Error setting nanoTA feedback limits.", e); }
		}

		//-----------------------------------------------------------------
		public void nanoTASetWaveform(UInt16[] waveform)
		{
			try
			{
				// The UInt16 overload turns each sample into two bytes. For example, 1000 samples
				// become a 2000-byte payload announced in the header.
				TryCommand(IR6455Command.nanoTASetWaveform, waveform);
			}
			catch (Exception e) { throw new Exception("Error setting nanoTA waveform.", e); }
		}

		//-----------------------------------------------------------------
		public void nanoTASetRampTime(int ms)
		{
			try
			{
				// The ramp time is sent as a decimal integer in milliseconds.
				TryCommand("{0} {1}", CommandString(IR6455Command.nanoTASetRampTime), ms);
			}
			catch (Exception e) { throw new Exception("Error setting nanoTA ramp time.", e); }
		}

		//-----------------------------------------------------------------
		public void nanoTASetRampResolution(int ptPerSec)
		{
			try
			{
				TryCommand("{0} {1}", CommandString(IR6455Command.nanoTASetRampResolution), ptPerSec);
			}
			catch (Exception e) { throw new Exception("Error setting nanoTA ramp resolution.", e); }
		}

		//-----------------------------------------------------------------
		public void nanoTASetTriggerChannel(int trigger, string channel)
		{
			try
			{
				// The trigger index comes first, then the channel name as text.
				TryCommand("{0} {1} {2}", CommandString(IR6455Command.nanoTASetTriggerChannel), trigger, channel);
			}
			catch (Exception e) { throw new Exception("Error setting nanoTA trigger channel.", e); }
		}

		//-----------------------------------------------------------------
		public void nanoTASetTriggerAverages(int trigger, int averages)
		{
			try
			{
				TryCommand("{0} {1} {2}", CommandString(IR6455Command.nanoTASetTriggerAverages), trigger, averages);
			}
			catch (Exception e) { throw new Exception("Error setting nanoTA trigger averages.", e); }
		}

		//-----------------------------------------------------------------
		public void nanoTASetTriggerMin(int trigger, float min)
		{
			try
			{
				// The threshold is rounded to four decimals after the integer trigger index.
				TryCommand("{0} {1} {2:0.####}", CommandString(IR6455Command.nanoTASetTriggerMin), trigger, min);
			}
			catch (Exception e) { throw new Exception("Error setting nanoTA trigger min.", e); }
		}

		//-----------------------------------------------------------------
		public void nanoTASetTriggerPeakDelta(int trigger, float delta)
		{
			try
			{
				TryCommand("{0} {1} {2:0.####}", CommandString(IR6455Command.nanoTASetTriggerPeakDelta), trigger, delta);
			}
			catch (Exception e) { throw new Exception("Error setting nanoTA trigger delta.", e); }
		}

		//-----------------------------------------------------------------
		public void nanoTARampStart()
		{
			try
			{
				// Start and stop are bare commands; progress is read back through
				// nanoTAGetRampState.
				TryCommand(IR6455Command.nanoTARampStart);
			}
			catch (Exception e) { throw new Exception("Error starting nanoTA ramp.", e); }
		}

		//-----------------------------------------------------------------
		public void nanoTARampStop()
		{
			try
			{
				TryCommand(IR6455Command.nanoTARampStop);
			}
			catch (Exception e) { throw new Exception("Error stopping nanoTA ramp.", e); }
		}

		//-----------------------------------------------------------------
		public void awgConfigure(AWGMode mode, AWGOUT dac)
		{
			try
			{
				// Both enums go out as integers. The error message names the DAC enum member.
				TryCommand("{0} {1} {2}", CommandString(IR6455Command.awgConfigure), (int)mode, (int)dac);
			}
			catch (Exception e) { throw new Exception(string.Format("Error configuring '{0}'", dac), e); }
		}

		//-----------------------------------------------------------------
		public void awgEnable(AWGID awg, bool bEnable)
		{
			try
			{
				TryCommand("{0} {1} {2}", CommandString(IR6455Command.awgEnable), (int)awg, bEnable ? 1 : 0);
			}
			catch (Exception e)
			{
				string s = bEnable ? "enabling" : "disabling";
				// The message uses the enum member's name, for example "Error enabling" followed
				// by the AWGID member.
				throw new Exception(string.Format("Error {0} {1}.", s, awg), e);
			}
		}

		//-----------------------------------------------------------------
		public void lockinSetInput(LOCKIN lockin, HSInput input)
		{
			try
			{
				// The lockin and input enums are both sent as integers.
				TryCommand("{0} {1} {2}", CommandString(IR6455Command.lockinSetInput), (int)lockin, (int)input);
			}
			catch (Exception e) { throw new Exception(string.Format("Error setting lockin '{0}' input to '{1}'", lockin, input), e); }
		}

		//-----------------------------------------------------------------
		public void lockin2SetFrequencyMode(FrequencyMode freqmode)
		{
			try
			{
				TryCommand("{0} {1}", CommandString(IR6455Command.lockin2SetFrequencyMode), (int)freqmode);
			}
			catch (Exception e) { throw new Exception(string.Format("Error setting frequency mode of lockin2 '{0}'", freqmode), e); }
		}

		//-----------------------------------------------------------------
		public double lockinGetPhaseOffset(LOCKIN lockin)
		{
			try
			{
				// The phase offset comes back as a hex float bit pattern at index 2 and is widened
				// to double.
				string[] result = TryCommand("{0} {1}", CommandString(IR6455Command.lockinGetPhaseOffset), (int)lockin);
				if (result.Length < 3) throw new Exception("Invalid response data.");
				return Base16ToSingle(result[2]);
			}
			catch (Exception e) { throw new Exception(string.Format("Error getting lockin '{0}' phase offset.", lockin), e); }
		}

		//-----------------------------------------------------------------
		public void lockinSetDelayRegister(int delayRegister)
		{
			try
			{
				// The delay value is sent unchanged as a decimal integer.
				TryCommand("{0} {1}", CommandString(IR6455Command.lockinSetDelayRegister), delayRegister);
			}
			catch (Exception e) { throw new Exception(string.Format("Error setting lockin delay parameter: '{0}'", delayRegister), e); }

		}

		//-----------------------------------------------------------------
		public double lockinGetTimeConstant(LOCKIN lockin)
		{
			try
			{
				string[] result = TryCommand("{0} {1}", CommandString(IR6455Command.lockinGetTimeConstant), (int)lockin);
				if (result.Length < 3) throw new Exception("Invalid response data.");
				// Decoded the same way as lockinGetPhaseOffset.
				return Base16ToSingle(result[2]);
			}
			catch (Exception e) { throw new Exception(string.Format("Error getting lockin '{0}' time constant.", lockin), e); }
		}

		//-----------------------------------------------------------------
		public void fastEngageStart(string strId, double actuatorVelocity, string triggerChannel, double triggerSampleRate,
			double triggerThresholdDelta, double minSum, double backlashAdjust, double backlashVelocity)
		{
			try
			{
				// Numeric arguments use scientific notation with up to three fraction digits; for
				// example, 0.00025 goes out as "2.5e-4". strId and triggerChannel are inserted as
				// text between them.
				TryCommand("{0} {1} {2:0.###e0} {3} {4:0.###e0} {5:0.###e0} {6:0.###e0} {7:0.###e0} {8:0.###e0}",
					CommandString(IR6455Command.fastEngageStart), strId, actuatorVelocity,
					triggerChannel, triggerSampleRate,
					triggerThresholdDelta, minSum,
					backlashAdjust, backlashVelocity);
			}
			catch (Exception e) { throw new Exception("Failed to start fast-engage.", e); }
		}

		//-----------------------------------------------------------------
		public void fastEngageCancel()
		{
			try
			{
				TryCommand(IR6455Command.fastEngageCancel);
			}
			catch (Exception e) { throw new Exception("Failed to stop fast-engage.", e); }
		}

		//-----------------------------------------------------------------
		public EngageStatus fastEngageStatus()
		{
			try
			{
				string[] response = TryCommand(IR6455Command.fastEngageStatus);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				// The engage status is signed hex cast to EngageStatus without checking that it is
				// defined.
				return (EngageStatus)Base16ToInt32(response[2]);
			}
			catch (Exception e) { throw new Exception("Failure reading status of fast-engage.", e); }
		}

		//-----------------------------------------------------------------
		public void setInterleaveMode(InterleaveMode mode)
		{
			try
			{
				// The interleave mode enum is sent as its integer.
				TryCommand("{0} {1}", CommandString(IR6455Command.setInterleaveMode), (int)mode);
			}
			catch (Exception e) { throw new Exception("Error setting inteleaved mode.", e); }
		}

		//-----------------------------------------------------------------
		public void acqClearChannels()
		{
			try
			{
				TryCommand(IR6455Command.acqClearChannels);
			}
			catch (Exception e) { throw new Exception("Error clearing acquisition channels.", e); }
		}

		//-----------------------------------------------------------------
		public void acqSetChannel(int channel, string dataType, bool useAveraging)
		{
			try
			{
				// dataType is inserted as text and useAveraging becomes 1 or 0.
				TryCommand("{0} {1} {2} {3}", CommandString(IR6455Command.acqSetChannel), channel, dataType, useAveraging ? 1 : 0);
			}
			catch (Exception e) { throw new Exception(string.Format("Controller error setting acquisition channel, '{0}'.", channel), e); }
		}

		//-----------------------------------------------------------------
		public void acqStart(int iterations)
		{
			try
			{
				// The iteration count is sent as a decimal integer.
				TryCommand("{0} {1}", CommandString(IR6455Command.acqStart), iterations);
			}
			catch (Exception e) { throw new Exception("Controller error while starting data acquisition.", e); }
		}

		//-----------------------------------------------------------------
		public void acqStop()
		{
			try
			{
				TryCommand(IR6455Command.acqStop);
			}
			catch (Exception e) { throw new Exception("Controller error while stopping data acquisition.", e); }
		}

		//-----------------------------------------------------------------
		public int acqGetState()
		{
			try
			{
				string[] response = TryCommand(IR6455Command.acqGetState);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				// The acquisition state is decimal text at index 2.
				return Int32.Parse(response[2]);
			}
			catch (Exception e) { throw new Exception("Controller error reading acquisition state.", e); }
		}

		//-----------------------------------------------------------------
		public int acqSuspend()
		{
			try
			{
				string[] response = TryCommand(IR6455Command.acqSuspend);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				// Returns a decimal integer from the reply; acqResume sends an integer state back
				// in the same decimal form.
				return Int32.Parse(response[2]);
			}
			catch (Exception e) { throw new Exception("Controller error suspending acquisition state.", e); }
		}

		//-----------------------------------------------------------------
		public void acqResume(int state)
		{
			try
			{
				TryCommand("{0} {1}", CommandString(IR6455Command.acqResume), state);
			}
			catch (Exception e) { throw new Exception("Controller error while resuming data acquisition.", e); }
		}

		//-----------------------------------------------------------------
		public uint acqGetCurrentLineNumber()
		{
			try
			{
				string[] response = TryCommand(IR6455Command.acqGetCurrentLineNumber);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				// The line number is unsigned hex at index 2.
				return Base16ToUInt32(response[2]);
			}
			catch (Exception e) { throw new Exception("Controller error reading data line number.", e); }
		}

		//-----------------------------------------------------------------
		public void acqGetLineInfo(uint lineNumber, out uint startIndex, out uint dataLength)
		{
			try
			{
				string[] response = TryCommand("{0} {1}", CommandString(IR6455Command.acqGetLineInfo), lineNumber);
				if (response.Length < 4) throw new Exception("Malformed response data.");

				// Start index and data length are both unsigned hex, at indexes 2 and 3.
				startIndex = Base16ToUInt32(response[2]);
				dataLength = Base16ToUInt32(response[3]);
			}
			catch (Exception e) { throw new Exception("Controller error reading data line info.", e); }
		}

		//-----------------------------------------------------------------
		public double[] acqGetData(int channel, uint offset, uint count)
		{
			try
			{
				string[] result = null;
				// offset and count are sent as decimal. The status line's token 1 decides how many
				// bytes are read, which need not equal count.
				byte[] buf = TryReadBuffer(out result, "{0} {1} {2} {3}", CommandString(IR6455Command.acqGetData), channel, offset, count);

				ulong dataLength = (ulong)buf.Length;
				// Fewer than 4 bytes means not even one value, which is reported as an error
				// rather than returned as an empty array.
				if (dataLength < 4) throw new Exception("No data was transferred.");

				// Every four bytes become one float widened to double, so a 400-byte block yields
				// 100 values. One to three leftover bytes are ignored.
				double[] data = new double[dataLength >> 2];
				for (int i = 0; i < data.Length; ++i)
				{
					double value = (double)BitConverter.ToSingle(buf, i << 2);
					data[i] = value;
				}
				return data;
			}
			catch (Exception e) { throw new Exception("Failed to read data from controller.", e); }
		}

		//-----------------------------------------------------------------
		public void acqClearHSChannels()
		{
			try
			{
				TryCommand(IR6455Command.acqClearHSChannels);
			}
			catch (Exception e) { throw new Exception("Error clearing HS acquisition channels.", e); }
		}

		//-----------------------------------------------------------------
		public void acqSetHSChannel(int channelIndex, HSADC ch)
		{
			try
			{
				// The HSADC enum is sent as its integer; the message names that member on failure.
				TryCommand("{0} {1} {2}", CommandString(IR6455Command.acqSetHSChannel), channelIndex, (int)ch);
			}
			catch (Exception e) { throw new Exception(string.Format("Controller error setting acquisition channel, '{0}'.", ch), e); }
		}

		//-----------------------------------------------------------------
		public uint acqGetHSAcqNumber()
		{
			try
			{
				string[] response = TryCommand(IR6455Command.acqGetHSAcqNumber);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				// The acquisition count is unsigned hex at index 2.
				return Base16ToUInt32(response[2]);
			}
			catch (Exception e) { throw new Exception("Controller error reading current data count.", e); }
		}

		//-----------------------------------------------------------------
		public void acqGetHSAcqInfo(uint acqNumber, out uint startIndex, out uint dataLength)
		{
			try
			{
				string[] response = TryCommand("{0} {1}", CommandString(IR6455Command.acqGetHSAcqInfo), acqNumber);
				if (response.Length < 4) throw new Exception("Malformed response data.");

				// Same layout as acqGetLineInfo: start and length as unsigned hex.
				startIndex = Base16ToUInt32(response[2]);
				dataLength = Base16ToUInt32(response[3]);
			}
			catch (Exception e) { throw new Exception("Controller error reading data info.", e); }
		}

		//-----------------------------------------------------------------
		public double[] acqGetHSData(int channelIndex, uint offset, uint count)
		{
			try
			{
				string[] result = null;
				// Decoded like acqGetData, but addressed by HS channel index.
				byte[] buf = TryReadBuffer(out result, "{0} {1} {2} {3}", CommandString(IR6455Command.acqGetHSData), channelIndex, offset, count);

				ulong dataLength = (ulong)buf.Length;
				if (dataLength < 4) throw new Exception("No data was transferred.");

				double[] data = new double[dataLength >> 2];
				for (int i = 0; i < data.Length; ++i)
				{
					double value = (double)BitConverter.ToSingle(buf, i << 2);
					data[i] = value;
				}
				return data;
			}
			catch (Exception e) { throw new Exception("Failed to read data from controller.", e); }
		}

		//-----------------------------------------------------------------
		public void acqResetHSAcq()
		{
			try
			{
				TryCommand(IR6455Command.acqResetHSAcq);
			}
			catch (Exception e) { throw new Exception("Controller error clearing HS acquisition registers.", e); }
		}

		//-----------------------------------------------------------------
		public void sweepSetChannel(int channel, string dataType, bool useAveraging)
		{
			try
			{
				// Same argument layout as acqSetChannel: channel number, data type text, averaging
				// as 1 or 0.
				TryCommand("{0} {1} {2} {3}", CommandString(IR6455Command.sweepSetChannel), channel, dataType, useAveraging ? 1 : 0);
			}
			catch (Exception e) { throw new Exception(string.Format("Controller error setting sweep channel, '{0}'.", channel), e); }
		}

		//-----------------------------------------------------------------
		public void sweepAcqClear()
		{
			try
			{
				TryCommand(IR6455Command.sweepAcqClear);
			}
			catch (Exception e) { throw new Exception("Controller error while configuring sweep acquisition.", e); }
		}

		//-----------------------------------------------------------------
		public void sweepStart(int iterations)
		{
			try
			{
				TryCommand("{0} {1}", CommandString(IR6455Command.sweepStart), iterations);
			}
			catch (Exception e) { throw new Exception("Controller error while starting sweep.", e); }
		}

		//-----------------------------------------------------------------
		public void sweepStop()
		{
			try
			{
				TryCommand(IR6455Command.sweepStop);
			}
			catch (Exception e) { throw new Exception("Controller error while stopping sweep.", e); }
		}

		//-----------------------------------------------------------------
		public void sweepCancelNextIteration()
		{
			try
			{
				TryCommand(IR6455Command.sweepCancelNextIteration);
			}
			catch (Exception e) { throw new Exception("Controller error while trying to cancel the next sweep iteration.", e); }
		}

		//-----------------------------------------------------------------
		public int sweepGetState()
		{
			try
			{
				string[] response = TryCommand(IR6455Command.sweepGetState);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				// The sweep state is decimal text, like acqGetState.
				return Int32.Parse(response[2]);
			}
			catch (Exception e) { throw new Exception("Controller error reading sweep state.", e); }
		}

		//-----------------------------------------------------------------
		public uint sweepGetCurrentLineNumber()
		{
			try
			{
				string[] response = TryCommand(IR6455Command.sweepGetCurrentLineNumber);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				return Base16ToUInt32(response[2]);
			}
			catch (Exception e) { throw new Exception("Controller error reading sweep line number.", e); }
		}

		//-----------------------------------------------------------------
		public void sweepGetLineInfo(uint lineNumber, out uint startIndex, out uint dataLength, out double sweepStart, out double sweepEnd)
		{
			try
			{
				string[] response = TryCommand("{0} {1}", CommandString(IR6455Command.sweepGetLineInfo), lineNumber);
				// Four values need at least six tokens: start and length as unsigned hex, then
				// sweep start and end as hex float bit patterns.
				if (response.Length < 6) throw new Exception("Malformed response data.");

				startIndex = Base16ToUInt32(response[2]);
				dataLength = Base16ToUInt32(response[3]);
				sweepStart = Base16ToSingle(response[4]);
				sweepEnd = Base16ToSingle(response[5]);
			}
			catch (Exception e) { throw new Exception("Controller error reading sweep line info.", e); }
		}

		//-----------------------------------------------------------------
		public double[] sweepGetData(int channel, uint offset, uint count)
		{
			try
			{
				string[] result = null;
				byte[] buf = TryReadBuffer(out result, "{0} {1} {2} {3}", CommandString(IR6455Command.sweepGetData), channel, offset, count);

				ulong dataLength = (ulong)buf.Length;
				if (dataLength < 4) throw new Exception("No data was transferred.");

				// The data arrive in U32 so we have to convert back to float/single.
				double[] data = new double[dataLength >> 2];
				// ToSingle reinterprets each 4-byte word in host byte order. For example, the
				// bytes 00 00 80 3F read on a little-endian machine give 1.0.
				for (int i = 0; i < data.Length; ++i)
				{
					double value = (double)BitConverter.ToSingle(buf, i << 2);
					data[i] = value;
				}
				return data;
			}
			catch (Exception e) { throw new Exception("Failed to read sweep data from controller.", e); }
		}

		//-----------------------------------------------------------------
		public void nuDMASetupContactRes(double startFreqHz, double endFreqHz, double amplitude,
			double contactTimeSec, double captureDelayUs, int sampleAvgShift)
		{
			try
			{
				// Five doubles in exponent notation followed by an integer shift. For example, a
				// startFreqHz of 250000 goes out as "2.5e5".
				TryCommand("{0} {1:0.#####e0} {2:0.#####e0} {3:0.#####e0} {4:0.#####e0} {5:0.#####e0} {6}",
					CommandString(IR6455Command.nuDMASetupContactRes),
					startFreqHz, endFreqHz, amplitude,
					contactTimeSec, captureDelayUs, sampleAvgShift);
			}
			catch (Exception e) { throw new Exception("Error setting nuDMA controller parameters.", e); }
		}

		//-----------------------------------------------------------------
		public void nuDMASetupForceMod(double freqHz, double amplitude, double contactTimeSec)
		{
			try
			{
				// Three doubles in exponent notation with up to five fraction digits.
				TryCommand("{0} {1:0.#####e0} {2:0.#####e0} {3:0.#####e0}",
					CommandString(IR6455Command.nuDMASetupForceMod),
					freqHz, amplitude, contactTimeSec);
			}
			catch (Exception e) { throw new Exception("Error setting nuDMA controller parameters.", e); }
		}

		//-----------------------------------------------------------------
		public void nuDMASetupForceCurves(double cycleFreqHz, double hopHeight)
		{
			try
			{
				TryCommand("{0} {1:0.#####e0} {2:0.#####e0}",
					CommandString(IR6455Command.nuDMASetupForceCurves),
					cycleFreqHz, hopHeight);
			}
			catch (Exception e) { throw new Exception("Error setting nuDMA controller parameters.", e); }
		}

		//-----------------------------------------------------------------
		public void nuDMASetForceFeedback(int feedbackMode, double deflectionValue, double IGain, double PGain)
		{
			try
			{
				// feedbackMode is an integer; the three doubles use exponent notation.
				TryCommand("{0} {1} {2:0.#####e0} {3:0.#####e0} {4:0.#####e0}",
					CommandString(IR6455Command.nuDMASetForceFeedback),
					feedbackMode, deflectionValue, IGain, PGain);
			}
			catch (Exception e) { throw new Exception("Error setting nuDMA controller parameters.", e); }
		}

		//-----------------------------------------------------------------
		public void nuDMASetAcqChannel(int channel, string dataSignal)
		{
			try
			{
				TryCommand("{0} {1} {2}", CommandString(IR6455Command.nuDMASetAcqChannel), channel, dataSignal);
			}
			catch (Exception e) { throw new Exception("Error setting nuDMA acquisition channel.", e); }
		}

		//-----------------------------------------------------------------
		public void nuDMASetHeatingWaveform(UInt16[] waveform, int numSteps)
		{
			// Built by hand instead of through the byte[] TryCommand overload, because the header
			// needs numSteps after the byte count.
			lock (this)
			{
				try
				{
					// Checked explicitly because this method calls SendCommandString directly and
					// bypasses TryCommand's connection check.
					if (!IsConnected()) throw new Exception("Controller is not connected.");

					// Two bytes per sample, so 256 samples announce 512 bytes in the header.
					byte[] buf = new byte[waveform.Length * sizeof(UInt16)];
					Buffer.BlockCopy(waveform, 0, buf, 0, buf.Length);

					string cmdStr = String.Format(m_cultureUSEnglish, "{0} {1} {2}",
						CommandString(IR6455Command.nuDMASetHeatingWaveform), buf.Length, numSteps);

					SendCommandString(cmdStr);
					// A zero return from WriteBuffer aborts before any status is read.
					if (0 == WriteBuffer(buf, 0, buf.Length)) throw new IOException();

					string status = getCommandStringStatus();
					// An empty or whitespace reply is invalid; non-empty text must contain "PASS".
					if (!string.IsNullOrWhiteSpace(status))
					{
						if (!status.Contains("PASS")) throw new Exception(String.Format("Controller response: '{0}'", status));
						return;
					}
					throw new Exception("Invalid controller response.");
				}
				catch (Exception e) { throw new Exception("Failed to send nuDMA heating waveform to controller.", e); }
			}
		}

		//-----------------------------------------------------------------
		public void nuDMAStartRamp(int numPreCurves)
		{
			try
			{
				// The number of pre-curves is sent as a decimal integer.
				TryCommand("{0} {1}", CommandString(IR6455Command.nuDMAStartRamp), numPreCurves);
			}
			catch (Exception e) { throw new Exception("Error sending nuDMA controller command.", e); }
		}

		//-----------------------------------------------------------------
		public void nuDMAStop()
		{
			try
			{
				TryCommand(IR6455Command.nuDMAStop);
			}
			catch (Exception e) { throw new Exception("Error sending nuDMA controller command.", e); }
		}

		//-----------------------------------------------------------------
		public void nuDMAStartContinuous()
		{
			try
			{
				TryCommand(IR6455Command.nuDMAStartContinuous);
			}
			catch (Exception e) { throw new Exception("Error sending nuDMA controller command.", e); }
		}

		//-----------------------------------------------------------------
		public void nuDMACancelContinuous()
		{
			try
			{
				TryCommand(IR6455Command.nuDMACancelContinuous);
			}
			catch (Exception e) { throw new Exception("Error sending nuDMA controller command.", e); }
		}

		//-----------------------------------------------------------------
		public void nuDMAChirp()
		{
			try
			{
				TryCommand(IR6455Command.nuDMAChirp);
			}
			catch (Exception e) { throw new Exception("Error sending nuDMA controller command.", e); }
		}

		//-----------------------------------------------------------------
		public void nuDMASetTriggerChannel(int trig, string channelStr)
		{
			try
			{
				TryCommand("{0} {1} {2}", CommandString(IR6455Command.nuDMASetTriggerChannel), trig, channelStr);
			}
			catch (Exception e) { throw new Exception("Error setting nuDMA trigger channel.", e); }
		}

		//-----------------------------------------------------------------
		public void nuDMASetTriggerAverages(int trig, int averages)
		{
			try
			{
				TryCommand("{0} {1} {2}", CommandString(IR6455Command.nuDMASetTriggerAverages), trig, averages);
			}
			catch (Exception e) { throw new Exception("Error setting nuDMA trigger parameters.", e); }
		}

		//-----------------------------------------------------------------
		public int nuDMAGetState()
		{
			try
			{
				string[] response = TryCommand(IR6455Command.nuDMAGetState);
				if (response.Length > 2)
				{
					// More than two tokens are needed; the state is decimal text.
					return Int32.Parse(response[2]);
				}
				else
				{
					throw new Exception("Invalid response.");
				}
			}
			catch (Exception e) { throw new Exception("Error reading nuDMA controller state.", e); }
		}

		//-----------------------------------------------------------------
		public uint nuDMAGetCurrentTrace()
		{
			try
			{
				string[] response = TryCommand(IR6455Command.nuDMAGetCurrentTrace);
				if (response.Length > 2)
				{
					// Parsed as signed decimal and then cast to uint.
					return (uint)Int32.Parse(response[2]);
				}
				else
				{
					throw new Exception("Invalid response.");
				}
			}
			catch (Exception e) { throw new Exception("Error reading nuDMA trace index.", e); }
		}

		//-----------------------------------------------------------------
		public void nuDMAGetTraceInfo(uint lineNumber, out uint startIndex, out uint dataLength,
			out double sweepStart, out double sweepEnd)
		{
			try
			{
				string[] response = TryCommand("{0} {1}", CommandString(IR6455Command.nuDMAGetTraceInfo), lineNumber);
				// More than five tokens are needed for the four values, the same requirement as
				// sweepGetLineInfo's check.
				if (response.Length > 5)
				{
					startIndex = Base16ToUInt32(response[2]);
					dataLength = Base16ToUInt32(response[3]);
					sweepStart = Base16ToSingle(response[4]);
					sweepEnd = Base16ToSingle(response[5]);
					return;
				}
				else
				{
					throw new Exception("Invalid response.");
				}
			}
			catch (Exception e) { throw new Exception("Error reading nuDMA trace information.", e); }
		}

		//-----------------------------------------------------------------
		public uint nuDMAGetCurrentSweep()
		{
			try
			{
				string[] response = TryCommand(IR6455Command.nuDMAGetCurrentSweep);
				if (response.Length > 2)
				{
					// Decoded like nuDMAGetCurrentTrace: signed decimal cast to uint.
					return (uint)Int32.Parse(response[2]);
				}
				else
				{
					throw new Exception("Invalid response.");
				}
			}
			catch (Exception e) { throw new Exception("Error reading nuDMA sweep index.", e); }
		}

		//-----------------------------------------------------------------
		public void nuDMAGetSweepInfo(uint lineNumber, out uint startIndex, out uint dataLength,
			out double sweepStart, out double sweepEnd)
		{
			try
			{
				string[] response = TryCommand("{0} {1}", CommandString(IR6455Command.nuDMAGetSweepInfo), lineNumber);
				if (response.Length > 5)
				{
					// Same field layout as nuDMAGetTraceInfo: two unsigned hex integers followed
					// by two hex float bit patterns.
					startIndex = Base16ToUInt32(response[2]);
					dataLength = Base16ToUInt32(response[3]);
					sweepStart = Base16ToSingle(response[4]);
					sweepEnd = Base16ToSingle(response[5]);
					return;
				}
				else
				{
					throw new Exception("Invalid response.");
				}
			}
			catch (Exception e) { throw new Exception("Error reading nuDMA sweep information.", e); }
		}

		//-----------------------------------------------------------------
		public void awgUpdateFreeAirAmplitude()
		{
			try
			{
				TryCommand(IR6455Command.awgUpdateFreeAirAmplitude);
			}
			catch (Exception e) { throw new Exception("Error collecting free air amplitude.", e); }
		}

		//-----------------------------------------------------------------
		public TimedHeatState timedHeatStatus()
		{
			try
			{
				string[] response = TryCommand(IR6455Command.timedHeatStatus);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				// The state is signed hex cast to TimedHeatState.
				return (TimedHeatState)Base16ToInt32(response[2]);
			}
			catch (Exception e) { throw new Exception("Error reading asynchronous timed-heat status.", e); }
		}

		//-----------------------------------------------------------------
		public void timedHeatCancel()
		{
			try
			{
				TryCommand(IR6455Command.timedHeatCancel);
			}
			catch (Exception e) { throw new Exception("Error canceling asynchronous timed-heat operation.", e); }
		}

		//-----------------------------------------------------------------
		public void analogAmplitudeConfigure(AnalogAmplitude ampSignal, bool bEnable, int dac)
		{
			try
			{
				// dac must be 1 to 6, checked before any traffic. The catch below wraps the
				// failure, so callers see a plain Exception with ArgumentOutOfRangeException as
				// inner.
				if ((dac < 1) || (dac > 6)) throw new ArgumentOutOfRangeException("DAC", dac, "Value must be between 1 and 6.");
				// The "0" format on integers prints them as plain decimal.
				TryCommand("{0} {1:0} {2:0} {3:0}", CommandString(IR6455Command.analogAmplitudeConfigure), (int)ampSignal, bEnable ? 1 : 0, dac);
			}
			catch (Exception e) { throw new Exception("Error configuring controller analog amplitude signal.", e); }
		}

		//-----------------------------------------------------------------
		public bool hiResTriggerSweepIsComplete()
		{
			try
			{
				string[] response = TryCommand(IR6455Command.hiResTriggerSweepIsComplete);
				if (response.Length < 3) throw new Exception("Invalid response data.");
				// Any nonzero hex value means the sweep is complete.
				return (0 == Base16ToInt32(response[2])) ? false : true;
			}
			catch (Exception e) { throw new Exception("Error reading high-speed trigger sweep status.", e); }
		}

		//-----------------------------------------------------------------
		public void hiResTriggerSweepCancel()
		{
			try
			{
				TryCommand(IR6455Command.hiResTriggerSweepCancel);
			}
			catch (Exception e) { throw new Exception("Error canceling high-speed trigger sweep.", e); }
		}

		//-----------------------------------------------------------------
		public void hiResTriggerSweepResult(out double tunedFreqHz, out double[] data)
		{
			// Holds the lock across the whole read. TryReadBuffer takes the same lock again, which
			// Monitor allows for the thread that already owns it.
			lock (this)
			{
				try
				{
					data = new double[0];

					string[] result = null;
					byte[] buf = TryReadBuffer(out result, "{0}", CommandString(IR6455Command.hiResTriggerSweepResult));

					if (result.Length < 3) throw new Exception((result.Length > 2) ? String.Format("Invalid controller response: '{0}:{1}'", result[1], result[2]) : "Invalid controller response.");
					// The tuned frequency is a hex float bit pattern at index 2 of the status
					// line, read before the binary block is decoded.
					tunedFreqHz = Base16ToSingle(result[2]);

					ulong dataLength = (ulong)buf.Length;
					if (dataLength < 4) throw new Exception("No data was transferred.");

					// The binary block is decoded into doubles like acqGetData; fewer than 4 bytes
					// is an error.
					double[] hsData = new double[dataLength >> 2];
					for (int i = 0; i < hsData.Length; ++i)
					{
						double value = (double)BitConverter.ToSingle(buf, i << 2);
						hsData[i] = value;
					}
					data = hsData;
				}
				catch (Exception e) { throw new Exception("Error reading high-speed trigger sweep data.", e); }
			}
		}

		//-----------------------------------------------------------------
		public void hiResTriggerGetPulse(out double freqHz, out double pulseWidthNanosec)
		{
			try
			{
				string[] response = TryCommand(IR6455Command.hiResTriggerGetPulse);
				if (response.Length < 4) throw new Exception("Invalid response data.");

				// Frequency and pulse width are two hex float bit patterns, at indexes 2 and 3.
				freqHz = Base16ToSingle(response[2]);
				pulseWidthNanosec = Base16ToSingle(response[3]);
			}
			catch (Exception e) { throw new Exception("Error reading high-resolution trigger values.", e); }
		}

		//-----------------------------------------------------------------
		public void hiResTriggerCoAvgStart()
		{
			try
			{
				TryCommand(IR6455Command.hiResTriggerCoAvgStart);
			}
			catch (Exception e) { throw new Exception("Error starting high-resolution trigger boxcar capture.", e); }
		}

		//-------------------------------------------------------------------------
		protected int WriteBuffer(byte[] buffer)
		{
			// Sends the whole array from offset 0 and returns WriteBuffer's result.
			return WriteBuffer(buffer, 0, buffer.Length);
		}

		//-------------------------------------------------------------------------
		protected void SendCommandString(string command)
		{
			// Every command is framed as '/' plus its text plus a NUL byte, so a '/' inside the
			// text is refused before anything is sent.
			if (command.Contains("/"))
			{
				throw new Exception(string.Format("DSP command format error: '{0}'", command));
			}

			// For example, the name scannerStart is sent as the bytes of "/scannerStart" followed
			// by a zero byte.
			string cmd = "/" + command + '\0';
			byte[] buffer = m_asciiEncoding.GetBytes(cmd);
			int length = buffer.Length;

			// The 64-byte limit counts the slash and the NUL, so the command text itself can hold
			// at most 62 ASCII characters.
			if (length > 64)
			{
				throw new Exception("Maximum IR6455 DSP command length exceeded.");
			}

			WriteBuffer(buffer, 0, length);
		}

		//-------------------------------------------------------------------------
		protected string CommandString(IR6455Command cmd)
		{
			// With the flag set, a command whose enum value is 42 is sent as "42"; otherwise its
			// member name is sent.
			if (m_useIntCmdFormat)
			{
				int value = (int)cmd;
				return value.ToString();
			}
			else
			{
				return ((IR6455Command)cmd).ToString();
			}
		}

		//-----------------------------------------------------------------
		protected Int16 Base16ToInt16(string value)
		{
			// Base-16 parsing accepts the 16-bit two's-complement pattern, so "FFFF" gives -1.
			return Convert.ToInt16(value, 16);
		}
		//-----------------------------------------------------------------
		protected UInt16 Base16ToUInt16(string value)
		{
			return Convert.ToUInt16(value, 16);
		}
		//-----------------------------------------------------------------
		protected Int32 Base16ToInt32(string value)
		{
			// "FFFFFFFF" gives -1; more than eight significant digits throw OverflowException.
			return Convert.ToInt32(value, 16);
		}
		//-----------------------------------------------------------------
		protected UInt32 Base16ToUInt32(string value)
		{
			// "FFFFFFFF" gives 4294967295.
			return Convert.ToUInt32(value, 16);
		}
		//-----------------------------------------------------------------
		protected Int64 Base16ToInt64(string value)
		{
			return Convert.ToInt64(value, 16);
		}
		//-----------------------------------------------------------------
		protected UInt64 Base16ToUInt64(string value)
		{
			return Convert.ToUInt64(value, 16);
		}
		//-----------------------------------------------------------------
		protected Single Base16ToSingle(string value)
		{
			// Parses the hex as a 32-bit pattern and reinterprets the bits as an IEEE float. For
			// example, "C0000000" gives -2.0. GetBytes and ToSingle use the same byte order, so
			// the bits pass through unchanged.
			return BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(value, 16)), 0);
		}
		//-----------------------------------------------------------------
		protected Double Base16ToDouble(string value)
		{
			// The same bit reinterpretation for 64-bit doubles; "3FF0000000000000" gives 1.0.
			return BitConverter.ToDouble(BitConverter.GetBytes(Convert.ToUInt64(value, 16)), 0);
		}

		//-------------------------------------------------------------------------
		protected string[] TryCommand(IR6455Command command, UInt16[] buffer)
		{
			// Each UInt16 becomes two bytes in host byte order before the byte[] overload sends
			// them.
			byte[] bytes = new byte[buffer.Length * sizeof(UInt16)];
			Buffer.BlockCopy(buffer, 0, bytes, 0, bytes.Length);
			return TryCommand(command, bytes);
		}

		//-------------------------------------------------------------------------
		protected string[] TryCommand(IR6455Command command, byte[] buffer)
		{
			// The lock keeps header, payload and status reply of one exchange together when
			// several threads share the instance.
			lock (this)
			{
				if (IsConnected())
				{
					// The header is the command followed by the payload size in bytes. For
					// example, a 2000-byte waveform is announced with 2000.
					string cmdStr = String.Format(m_cultureUSEnglish,
						"{0} {1}", CommandString(command), buffer.Length);

					SendCommandString(cmdStr);
					if (0 == WriteBuffer(buffer, 0, buffer.Length)) throw new Exception("Error sending data to controller.", new IOException());

					// The status is read only after the whole payload has gone out.
					string status = getCommandStringStatus();
					if (!string.IsNullOrWhiteSpace(status))
					{
						if (status.Contains("PASS"))
						{
							// The reply is split on single spaces; callers read their values from
							// index 2.
							return status.Split(' ');
						}
						else
						{
							throw new Exception(String.Format("Controller response: '{0}'", status));
						}
					}
					else
					{
						throw new IOException("Invalid response from controller.");
					}
				}
				else
				{
					throw new Exception("Controller not connected.");
				}
			}
		}

		//-------------------------------------------------------------------------
		protected string[] TryCommand(IR6455Command command, params Object[] args)
		{
			for (int i = 0; i < args.Length; ++i)
			{
				var type = args[i].GetType();

				if (typeof(Int32) == type) continue;
				if (typeof(Single) == type) continue;
				if (typeof(Boolean) == type) continue;
				if (typeof(Double) == type) continue;
				if (typeof(byte[]) == type) continue;
				if (typeof(UInt16[]) == type) continue;
				throw new Exception("Invalid type encountered.");
			}

			throw new NotImplementedException("Oops!");
		}

		//-------------------------------------------------------------------------
		protected string[] TryCommand(IR6455Command command)
		{
			// Sends the bare command through the format overload, so it gets the same lock,
			// connection check and PASS test.
			return TryCommand("{0}", CommandString(command));
		}

		//-------------------------------------------------------------------------
		protected string[] TryCommand(string format, params Object[] args)
		{
			lock (this)
			{
				if (IsConnected())
				{
					// The format is filled with the en-US culture, so placeholders such as
					// {1:0.####} use '.' as the decimal separator.
					string cmdStr = String.Format(m_cultureUSEnglish, format, args);

					SendCommandString(cmdStr);

					string status = getCommandStringStatus();

					if (!string.IsNullOrWhiteSpace(status))
					{
						// Contains rather than equality accepts a reply with "PASS" anywhere in
						// it; anything else is raised with the reply quoted.
						if (status.Contains("PASS"))
						{
							return status.Split(' ');
						}
						else
						{
							throw new Exception(String.Format("Controller response: '{0}'", status));
						}
					}
					else
					{
						// An empty or whitespace-only reply becomes an IOException, distinct from
						// a controller rejection.
						throw new IOException("Invalid response from controller.");
					}
				}
				else
				{
					throw new Exception("Controller not connected.");
				}
			}
		}

		//-------------------------------------------------------------------------
		protected byte[] TryReadBuffer(out string[] @params, IR6455Command command, UInt16[] buffer)
		{
			// Converts to bytes and uses the byte[] variant, which sends the payload and then
			// reads a binary reply.
			byte[] byteBuf = new byte[buffer.Length * sizeof(UInt16)];
			Buffer.BlockCopy(buffer, 0, byteBuf, 0, byteBuf.Length);
			return TryReadBuffer(out @params, command, byteBuf);
		}

		//-------------------------------------------------------------------------
		protected byte[] TryReadBuffer(IR6455Command command, UInt16[] buffer)
		{
			string[] parameters = null;

			byte[] byteBuf = new byte[buffer.Length * sizeof(UInt16)];
			Buffer.BlockCopy(buffer, 0, byteBuf, 0, byteBuf.Length);
			return TryReadBuffer(out parameters, command, byteBuf);
		}

		//-------------------------------------------------------------------------
		protected byte[] TryReadBuffer(out string[] @params, IR6455Command command, byte[] buffer)
		{
			lock (this)
			{
				// Sends command and payload. The PASS status line is then parsed for the size of
				// the reply block.
				string[] parameters = TryCommand(command, buffer);
				@params = parameters;
				if (parameters.Length > 1)
				{
					// Token 1 is the byte count in decimal; for example, a status of "PASS 400"
					// makes this allocate and read 400 bytes.
					int dataLength = Int32.Parse(parameters[1]);
					byte[] data = new byte[dataLength];
					int bytesRead = ReadBuffer(data);
					// At least the announced count must arrive; a short read becomes an
					// IOException reporting both counts.
					if (bytesRead >= dataLength)
					{
						return data;
					}
					else
					{
						throw new IOException(string.Format("Controller data transfer error: '{0}' bytes read, '{1}' expected.", bytesRead, dataLength));
					}
				}
				else
				{
					// A status with a single token carries no byte count and is rejected.
					throw new IOException("Invalid response from controller.");
				}
			}
		}

		//-------------------------------------------------------------------------
		protected byte[] TryReadBuffer(IR6455Command command, byte[] buffer)
		{
			string[] parameters = null;
			return TryReadBuffer(out parameters, command, buffer);
		}

		//-------------------------------------------------------------------------
		protected byte[] TryReadBuffer(out string[] @params, string format, params Object[] args)
		{
			lock (this)
			{
				// Same as the byte[] variant, except the request is a formatted text command
				// without payload.
				string[] parameters = TryCommand(format, args);
				@params = parameters;
				if (parameters.Length > 1)
				{
					int dataLength = Int32.Parse(parameters[1]);
					byte[] data = new byte[dataLength];
					int bytesRead = ReadBuffer(data);
					if (bytesRead >= dataLength)
					{
						return data;
					}
					else
					{
						throw new IOException(string.Format("Controller data transfer error: '{0}' bytes read, '{1}' expected.", bytesRead, dataLength));
					}
				}
				else
				{
					throw new IOException("Invalid response from controller.");
				}
			}
		}

		//-------------------------------------------------------------------------
		protected byte[] TryReadBuffer(string format, params Object[] args)
		{
			string[] parameters = null;
			return TryReadBuffer(out parameters, format, args);
		}

		//-------------------------------------------------------------------------
		protected byte[] TryReadBuffer(IR6455Command command)
		{
			string cmdStr = CommandString(command);

			string[] parameters = null;
			return TryReadBuffer(out parameters, "{0}", cmdStr);
		}

		//-------------------------------------------------------------------------
		protected float TryReadFloat(string format, params Object[] args)
		{
			string[] parameters = null;
			byte[] retval = TryReadBuffer(out parameters, format, args);
			// Exactly 4 bytes are required. Any other size, including 8, is a format error rather
			// than a truncation.
			if (retval.Length == 4)
			{
				return BitConverter.ToSingle(retval, 0);
			}
			throw new Exception("Data format error.");
		}

		//-------------------------------------------------------------------------
		protected float TryReadFloat(IR6455Command command)
		{
			string cmdStr = CommandString(command);
			return TryReadFloat("{0}", cmdStr);
		}

		//-------------------------------------------------------------------------
		protected int TryReadInt32(string format, params Object[] args)
		{
			string[] parameters = null;
			byte[] retval = TryReadBuffer(out parameters, format, args);
			if (retval.Length == 4)
			{
				// Decoded in host byte order, like the float reads.
				return BitConverter.ToInt32(retval, 0);
			}
			throw new Exception("Data format error.");
		}

		//-------------------------------------------------------------------------
		protected int TryReadInt32(IR6455Command command)
		{
			string cmdStr = CommandString(command);
			return TryReadInt32("{0}", cmdStr);
		}

		//-------------------------------------------------------------------------
		protected UInt32 TryReadUInt32(string format, params Object[] args)
		{
			string[] parameters = null;
			byte[] retval = TryReadBuffer(out parameters, format, args);
			if (retval.Length == 4)
			{
				return BitConverter.ToUInt32(retval, 0);
			}
			throw new Exception("Data format error.");
		}

		//-------------------------------------------------------------------------
		protected UInt32 TryReadUInt32(IR6455Command command)
		{
			string cmdStr = CommandString(command);
			return TryReadUInt32("{0}", cmdStr);
		}

		//-------------------------------------------------------------------------
		protected Int16 TryReadInt16(string format, params Object[] args)
		{
			string[] parameters = null;
			byte[] retval = TryReadBuffer(out parameters, format, args);
			// Only 2-byte replies are accepted for the 16-bit reads.
			if (retval.Length == 2)
			{
				return BitConverter.ToInt16(retval, 0);
			}
			throw new Exception("Data format error.");
		}

		//-------------------------------------------------------------------------
		protected Int16 TryReadInt16(IR6455Command command)
		{
			string cmdStr = CommandString(command);
			return TryReadInt16("{0}", cmdStr);
		}

		//-------------------------------------------------------------------------
		protected UInt16 TryReadUInt16(string format, params Object[] args)
		{
			string[] parameters = null;
			byte[] retval = TryReadBuffer(out parameters, format, args);
			if (retval.Length == 2)
			{
				return BitConverter.ToUInt16(retval, 0);
			}
			throw new Exception("Data format error.");
		}

		//-------------------------------------------------------------------------
		protected UInt16 TryReadUInt16(IR6455Command command)
		{
			string cmdStr = CommandString(command);
			return TryReadUInt16("{0}", cmdStr);
		}
	}
}
