/*
 * Drives a tunable IR laser over a serial line using SCPI-style text commands: emission on and
 * off, emit mode, pulse rate, duty cycle, pulse width, current and wavenumber tuning. Commands go
 * out through SendCommand, and replies come back through Query, which discards stale input,
 * appends "?" and converts one reply line; QueryNoUnits also strips trailing units from numeric
 * replies. Most setters write a value and then call TryErrorCheck, which turns any queued device
 * error codes into an exception carrying their text. They then poll the readback every 80 ms until
 * it matches or DefaultTimeout passes. The device-facing operations take lock(this). Wavenumber
 * moves are split: ASyncSetWavelength sends the target, and ASyncSetWaveLengthComplete waits on
 * the status byte afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;


namespace Lorvovia.IRLaserCtrl
{
	/// <summary>
	/// Device-specific subclass of IRLaserCtrlSerial. It relies on the base for the port
	/// (m_serialPort), line I/O (WriteString, ReadLine), logging, DefaultTimeout, and the stored
	/// property values that the Get methods return through base calls.
	/// </summary>
	public class IRLaserCtrlDaylightQCL : IRLaserCtrlSerial
	{
		#region Tube Usage - past | present | future

		// Y = Yes; the * is there to allow for the verbose version
		//
		//  past - laser tubes that may or may not have been received
		//          lasers are being listed as they are longer in this release
		//
		//  present - release version information
		//
		//  future - hopefully this will never be needed!!!
		//
		//         Daylight QCL                past  present    future
		//
		//  SetEmitMode()                       Y*
		//  GetEmitMode()                       Y*
		//  ASyncSetWavelength(double)          Y*
		//
		//  SetPulseRate(double)                Y*
		//  GetPulseRate()                      Y*
		//  GetLimitsPulseRate()                Y*(*)
		//
		//  SetDutyCycle(double)                Y*
		//  GetDutyCycle()                      Y*
		//  GetLimitsDutyCycle()                Y*(*)
		//
		//  SetPulseWidth(double)               Y*
		//  GetPulseWidth()                     Y*
		//  GetLimitsPulseWidth()               Y*(*)
		//
		//  SetPower(double)                    Y*(*)
		//  GetLimitsPower(out double, out double)   Y*(*)
		//
		//  SetCurrent(int)                     Y*
		//  GetCurrent()                        Y*
		//  GetLimitsCurrent(out double, out double) Y*(*)
		#endregion


		double m_lastWaveNumber = 0;


		public IRLaserCtrlDaylightQCL()
		{
		}

		/// <summary>
		/// Terminates each command with a line feed; any reply is read separately by Query through
		/// ReadLine.
		/// </summary>
		void SendCommand(string cmd)
		{
			WriteString(cmd + "\n");
		}

		/// <summary>
		/// Turns a reply string into T through the component-model converter for T, e.g. "1" into
		/// int 1 for Query&lt;int&gt;, or "17" into byte 17 for the status byte read. A reply the
		/// converter cannot parse throws from ConvertFromString, and Query logs and wraps that
		/// exception.
		/// </summary>
		static T Convert<T>(string input)
		{
			var converter = TypeDescriptor.GetConverter(typeof(T));
			if (converter != null)
				return (T)converter.ConvertFromString(input);
			throw new ArgumentException("No type converter.");
		}

		/// <summary>
		/// Sends cmd with "?" appended and returns the single reply line, trimmed and converted to
		/// T. For example, Query&lt;int&gt;(":pulse:mode") writes ":pulse:mode?\n" and turns a
		/// reply of "1\r" into 1. Any failure, including a read or conversion error, is logged and
		/// rethrown wrapped as "'Query' failure.".
		/// </summary>
		T Query<T>(string cmd)
		{
			try
			{
				// Monitor locks are reentrant, so callers that already hold lock(this) can call
				// Query without blocking themselves; holding the lock across write and read keeps
				// this reply paired with this command among callers that take the same lock.
				lock (this)
				{
					//  Clear input buffer prior to query
					m_serialPort.DiscardInBuffer();

					// Discarding first means a line left over from an earlier command is not read
					// as the answer to this one.
					SendCommand(cmd + "?");
					return Convert<T>(ReadLine().Trim());
				}
			}
			catch (Exception ex)
			{
				LogLine(ex);
				throw new Exception("'Query' failure.", ex);
			}
		}

		/// <summary>
		/// Reads a numeric reply that may carry trailing units. Characters are copied from the
		/// start while they are digits, signs, a decimal point or an exponent letter, and copying
		/// stops at the first other character. So "25.5 kHz" keeps "25.5" and returns 25.5, and
		/// "-3E2mA" keeps "-3E2" and returns -300. A reply that starts with any other character
		/// leaves the kept text empty, so double.Parse throws and the error is wrapped as
		/// "'QueryNoUnits' failed.".
		/// </summary>
		double QueryNoUnits(string cmd)
		{
			try
			{
				LogLine("++QueryNoUnits++");
				string text = Query<string>(cmd);
				string temp = string.Empty;
				for (int i = 0; i < text.Length; i++)
				{
					char ch = text[i];
					switch (ch)
					{
						case '0':
						case '1':
						case '2':
						case '3':
						case '4':
						case '5':
						case '6':
						case '7':
						case '8':
						case '9':
						case '+':
						case '-':
						case '.':
						case 'E':
						case 'e':
							temp += ch.ToString();
							break;

						default:
							// Setting i to the length ends the loop, so nothing after the first
							// non-numeric character is kept, even if more digits follow it.
							i = text.Length;
							break;
					}
				}

				LogLine(string.Format("  Parsing: '{0}'", temp));
				// Invariant culture reads the device's "." decimal point the same way whatever the
				// host's regional settings are.
				double answer = double.Parse(temp, CultureInfo.InvariantCulture);
				LogLine(string.Format("--QueryNoUnits:ok-- : {0}", answer));
				return answer;
			}
			catch (Exception ex)
			{
				throw new Exception("'QueryNoUnits' failed.", ex);
			}
		}

		//  :SYSTem:ERRor[:NEXT?]
		//  :SYSTem:ERRor:COUNt?
		//  :SYSTem:ERRor:CODE:ALL?
		//  :SYSTem:ERRor:CODE[:NEXT]?

		//  TryErrorCheck - this routine use ":SYSTem:ERRor:CODE:ALL?"
		void TryErrorCheck()
		{
			// Throws when the device reports a non-zero error count, with a message built by
			// GetAllErrors that lists each code and its text; a zero count returns after this
			// single query.
			int errorCount = Query<int>(":syst:error:count");

			if (0 != errorCount)
			{
				string allErrors = GetAllErrors();

				throw new Exception(allErrors);
			}
		}

		/// <summary>
		/// Builds the message for TryErrorCheck from the comma-separated reply to
		/// ":syst:error:code:all?". For a reply of "-222,321" the result is "2 laser errors
		/// reported:" followed by "  -222 : command execution not allowed, argument outside the
		/// range" and "  321 : Run-time: laser head case temperature is outside limits". The count
		/// comes from the parsed list, not from the count query.
		/// </summary>
		string GetAllErrors()
		{
			// int.Parse accepts spaces around each code, but an empty reply or a non-numeric entry
			// throws FormatException here, so the caller gets that exception instead of the
			// formatted list.
			List<int> errorCodes = Query<string>(":syst:error:code:all")
										.Split(new char[] { ',' }).Select(int.Parse).ToList();
			int errorCount = errorCodes.Count();
			// The plural suffix is dropped only for exactly one code: 1 gives "1 laser error",
			// while 0 or 3 give "errors".
			string message = string.Format("{0} laser error{1} reported:",
											errorCount,
											1 == errorCount ? string.Empty : "s");
			foreach (int err in errorCodes)
			{
				message += string.Format("\r\n  {0} : {1}", err, GetErrorMessage(err));
			}
			return message;
		}


		/// <summary>
		/// Maps a device error code to readable text. Several positive numbers carry two meanings
		/// joined by "&lt;OR&gt;": one from system initialization and one matching the standard
		/// text listed under the same number with a minus sign. Negative codes map to the standard
		/// meaning alone.
		/// </summary>
		string GetErrorMessage(int err)
		{
			switch (err)
			{
					case 0: return "<No Error>";

				#region SCPI STANDARD ERRORS - COMMAND ERRORS

					case 104: return "data type received different than expected";
					case 108: return "more parameters received than expected";
					case 109: return "fewer parameters received than required";

					case 110: return "unknown command received";
					case 113: return "header syntax correct, but undefined for this device";

					case 121: return "invalid character in data";
					case 124: return "argument length exceeds the limit";

					case 140: return "parser could not match any known data type";
					case 141: return "data contains invalid character(s)";
					case 148: return "character found in argument not allowed";
					case 151: return "string contains too many characters";
				#endregion SCPI STANDARD ERRORS - COMMAND ERRORS
				#region SCPI STANDARD ERRORS - EXECUTION ERRORS
					case 200: return "command execution not allowed, illegal device condition";
					case 201: return "System init: TEC control thread did not start";
					case 202: return "System init: performance monitor thread did not start";
					case 203: return "'command/query is protected' <OR> 'System init: front panel thread did not start' <OR> 'command/query is protected'";
					case 204: return "System init: Control Board revision not recognized";

					case 210: return "System init: InitFpga() failed";
					case 211: return "System init: laser head not connected";
					case 212: return "System init: laser head EEPROM does not acknowledge";
					case 213: return "System init: laser head EEPROM not initialized";
					case 214: return "System init: invalid QCL power data checksum";
					case 215: return "System init: conflicting QCL polarity data";
					case 216: return "System init: invalid head TEC data checksum";
					case 218: return "System init: motion board boot not detected";
					case 219: return "System init: motion board encoder initialization timeout";
					case 220: return "System init: motion board encoder initialization error";
					case 221: return "'System init: motion board failed to tune laser' <OR> 'command execution not allowed, settings conflict'";
					case 222: return "'System init: unreported error in buffer' <OR> 'command execution not allowed, argument outside the range'";
					case 223: return "System init: drivetrain diagnostic timeout";
					case 224: return "System init: encoder center index timeout";
					case 225: return "System init: laser head requires encoder calibration";

					case 233: return "System init: laser head temperature is out-of-range";
					case 234: return "System init: laser head tec driver failed initialization";
					case 235: return "System init: qcl power failed initialization";
					case 236: return "System init: laser head case temperature is out-of-range";

					case 250: return "'System init: TEC polarity test failed' <OR> 'data requested when output queue is full, data lost'";
					case 251: return "'System init: TEC heating test failed' <OR> 'addressed to talk when no message is available'";
					case 252: return "'System init: TEC cooling test failed' <OR> 'time-out while reading data from gpib'";
					case 253: return "time-out while writing data to gpib";
					case 275: return "'System init: motion board control thread did not start' <OR> 'addressed to talk when there are no listeners'";
				#endregion SCPI STANDARD ERRORS - EXECUTION ERRORS

				#region Non-SCPI STANDARD ERRORS - EXECUTION ERRORS
					case 276: return "System init: motion board power on self test failed";
					case 279: return "System init: motion board InitInterpolator() failed";
					case 280: return "System init: motion board InitFpga() failed";
					case 281: return "System init: motion board encoder index search failed";
					case 282: return "System init: motion board SS-350 communication failed";
					case 283: return "System init: motion board SS-350 communication failed";
					case 284: return "System init: motion board encoder polarity failure";
					case 285: return "System init: motion board encoder alignment alarm";
					case 286: return "Syst Init: motion board encoder index failed to reset";
					case 287: return "Syst Init: motion diagnostic forward move limit";
					case 288: return "Syst Init: motion diagnostic reverse move limit";
					case 289: return "Syst Init: motion diag fwd obstruction, rev move limit";
					case 290: return "Syst Init: motion board encoder index search failed";
					case 291: return "Syst Init: requested homing steps not allowed";
					case 292: return "Syst Init: conflicting motion board homing flags";
					case 293: return "Syst Init: conflicting motion board homing flags";
					case 294: return "Syst Init: motion board can't find index from current position";
					case 295: return "Syst Init: motion board hardstop while homing";
					case 296: return "Syst Init: false fpga index detected while homing";
				#endregion Non-SCPI STANDARD ERRORS - EXECUTION ERRORS


				#region SYSTEM-SPECIFIC ERRORS - DEVICE-SPECIFIC ERRORS - RUN-TIME ERRORS
					case 300: return "Run-time: motion board rebooted unexpectedly";
					case 302: return "Run-time: flash data sector write failed";
					case 320: return "Run-time: QC device temperature is outside limits";
					case 321: return "Run-time: laser head case temperature is outside limits";
					case 322: return "Run-time: laser head case temperature exceeded max limit";

					case 330: return "Run-time: TEC driver over current";
					case 340: return "Run-time: external pulse monitor error";
					case 350: return "Run-time: stalled fan detected";

					case 500: return "Run-time: laser head encoder misalignment alarm";
					case 501: return "Run-time: laser head motor hardstop detected";
					case 502: return "Run-time: unexpected laser head motor error";
					case 505: return "Run-time: motion board error buffer overflow";
					case 506: return "Run-time: motion board failed error recovery";
					case 510: return "Run-time: motion board SS-350 communication failed";
					case 511: return "Run-time: motion board SS-350 communication failed";
					case 515: return "Run-time: motion board SS-350 status alarm bits";
					case 520: return "Run-time: motion failed while executing a scan";

					case 530: return "Center Index: motion board must be connected to SS-350";
					case 531: return "Center Index: home flags not initialized";
					case 532: return "Center Index: home flags not initialized";
					case 533: return "Center Index: home flags not initialized";
					case 534: return "Center Index: algorithm failed to complete";
					case 535: return "Motion Board failed to update SS-350 calibration registers";
					case 536: return "Parameter error writing SS-350 calibration to laser head";
					case 537: return "Error writing SS-350 calibration to laser head, no match";
				#endregion SYSTEM-SPECIFIC ERRORS - DEVICE-SPECIFIC ERRORS - RUN-TIME ERRORS

				#region SCPI STANDARD ERRORS - NEGATIVE CODES
					case -104: return "data type received different than expected";
					case -108: return "more parameters received than expected";
					case -109: return "fewer parameters received than required";

					case -110: return "unknown command received";
					case -113: return "header syntax correct, but undefined for this device";

					case -121: return "invalid character in data";
					case -124: return "argument length exceeds the limit";

					case -140: return "parser could not match any known data type";
					case -141: return "data contains invalid character(s)";
					case -148: return "character found in argument not allowed";
					case -151: return "string contains too many characters";

					case -200: return "command execution not allowed, illegal device condition";
					case -203: return "command/query is protected";
					case -221: return "command execution not allowed, settings conflict";
					case -222: return "command execution not allowed, argument outside the range";
					case -250: return "data requested when output queue is full, data lost";
					case -251: return "addressed to talk when no message is available";
					case -252: return "time‐out while reading data from gpib";
					case -253: return "time‐out while writing data to gpib";
					case -275: return "addressed to talk when there are no listeners";

					case -310: return "error occurred during system preset";
					case -320: return "fault detected writing to non-volatile memory";
					case -330: return "power on self test failed";
				#endregion SCPI STANDARD ERRORS - NEGATIVE CODES

				// Codes absent from the table, such as 105 or -999, get generic text rather than
				// an exception, so one unknown code does not stop the rest of a list being
				// reported.
				default:
					return "unrecognized error code";
			}
		}


		#region IRLaser

		//------------------------------
		public override ConfigFileLaser.LaserType LaserType
		{
			// Constant; reading it sends nothing to the device.
			get { return ConfigFileLaser.LaserType.DAYLIGHT_QCL; }
		}

		//------------------------------
		public override bool TestConnection()
		{
			try
			{
				LogLine("++QCL:TestConnection()++");

				// IsConnected is tested first, so a closed port returns false without a query.
				// Otherwise the lowercased "*idn?" reply must contain the expected identifying
				// substring. A connected device with another identity returns false, while a
				// failed query is logged and rethrown.
				if (IsConnected() && Query<string>("*idn").ToLower().Contains("daylight"))
				{
					LogLine("--TestConnection:ok--");
					return true;
				}

				LogLine("--TestConnection:fail--");
				return false;
			}
			catch (Exception ex)
			{
				LogLine(ex);
				throw ex;
			}
		}

		//------------------------------
		protected override void RunStartup(EventWaitHandle cxEvent = null)
		{
			// Prepares the device by draining its error queue. Queued codes are read and logged as
			// "N errors cleared:" with their texts, and startup fails only if the count is still
			// non-zero after that read. Every failure, including a closed port, surfaces as "Error
			// starting up laser." with the cause inside.
			try
			{
				LogLine("++Startup()++");
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");

//----------------------
// Clear errors in buffer
//----------------------
					int errorCount = Query<int>(":syst:error:count");
					// The header count here is the device's count, while the listed lines come
					// from the code list, so the two can disagree if the queue changes between the
					// queries.
					if (0 < errorCount)
					{
						List<int> errorCodes = Query<string>(":syst:error:code:all")
													.Split(new char[] { ',' }).Select(int.Parse).ToList();
						string message = string.Format("{0} error{1} cleared:",
														errorCount,
														1 == errorCount ? string.Empty : "s");
						foreach (int err in errorCodes)
						{
							message += string.Format("\r\n\t{0} : {1}", err, GetErrorMessage(err));
						}

						LogLine(message);

						// Die if new error is already there.
						if (0 != Query<int>(":syst:error:count"))
							throw new Exception("Unable to clear laser errors.");
					}

					// Queries the count once more; an error that appeared since the previous check
					// is thrown with its codes and texts through GetAllErrors.
					TryErrorCheck();

					LogLine("--Startup:ok--");
				}
			}
			catch (Exception ex)
			{
				LogLine(string.Format("--Startup:fail-- : {0}", ex.Message));
				throw new Exception("Error starting up laser.", ex);
			}
		}

		//------------------------------
		protected override void RunShutdown()
		{
			// Sends nothing to the device. It only verifies the connection and logs, and throws
			// "Error shutting down laser." when the port is not connected.
			try
			{
				LogLine("++Shutdown()++");
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");

					LogLine("--Shutdown:ok--");
				}
			}
			catch (Exception ex)
			{
				LogLine(string.Format("--Shutdown:fail-- : {0}", ex.Message));
				throw new Exception("Error shutting down laser.", ex);
			}
		}

		//------------------------------
#region LASER ON //// laser:outp

		protected override void RunStartLaser()
		{
			// Turns emission on by writing 1 to ":laser:outp" and waits until the readback is 1.
			// Each poll, every 80 ms up to DefaultTimeout, first runs TryErrorCheck, so a device
			// fault ends the wait at once with its error text rather than running out the clock.
			// An expired wait throws TimeoutException, wrapped like other failures as "Error
			// starting laser.".
			try
			{
				LogLine("++StartLaser()++");
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");

					string root = ":laser:outp";
					SendCommand(root + " 1");
					TryErrorCheck();

					// The first readback comes before any sleep, so a device that switches at once
					// costs one query and no delay.
					bool rdyToLaze = Query<int>(root) == 1;
					DateTime timeout = DateTime.Now + DefaultTimeout;
					while (!rdyToLaze && (DateTime.Now < timeout))
					{
						Thread.Sleep(TimeSpan.FromMilliseconds(80));
						TryErrorCheck();
						rdyToLaze = Query<int>(root) == 1;
					}
					if (!rdyToLaze)
						throw new TimeoutException();

					LogLine("--StartLaser:ok--");
				}
			}
			catch (Exception ex)
			{
				LogLine(string.Format("--StartLaser:fail-- : {0}", ex.Message));
				throw new Exception("Error starting laser.", ex);
			}
		}
#endregion //// LASER ON

		//------------------------------
		protected override void RunStopLaser()
		{
			// Mirror of RunStartLaser. It writes 0 to ":laser:outp" and polls the same way until
			// the readback is no longer 1, so any other value counts as stopped.
			try
			{
				LogLine("++StopLaser()++");
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");

					string root = ":laser:outp";
					SendCommand(root + " 0");
					TryErrorCheck();

					bool rdyToLaze = Query<int>(root) == 1;
					DateTime timeout = DateTime.Now + DefaultTimeout;
					while (rdyToLaze && (DateTime.Now < timeout))
					{
						Thread.Sleep(TimeSpan.FromMilliseconds(80));
						TryErrorCheck();
						rdyToLaze = Query<int>(root) == 1;
					}
					if (rdyToLaze)
						throw new TimeoutException();

					LogLine("--StopLaser:ok--");
				}
			}
			catch (Exception ex)
			{
				LogLine(string.Format("--StopLaser:fail-- : {0}", ex.Message));
				throw new Exception("Error stopping laser.", ex);
			}
		}
		#endregion


		#region IRLaser PROPERTIES

		//--------------------------------------------
		#region EMIT MODE //// pulse:mode
		//
		//  xx pulse mode set 		   :PULSe:MODE <value> 
		//     Parameters	             <value> ::= {CW;INTernalpulse;EXTTRIG;EXTPulse | 0;1;2;3} 
		//     *RST value 	             0 (CW) 
		//     Compatibility	         New 
		//
		//  xx pulse mode read 		   :PULSe:MODE? 
		//     Return	                 0|1|2|3 
		//     Compatibility	         New 

		//--------------------------------------------
		public override bool IsPulsed { get { return EmitMode.CW.Equals(GetEmitMode()) == false; } }
		/// <summary>
		/// IsPulsed and IsCW both query the device through GetEmitMode on every read, so each use
		/// costs a serial round trip and can throw. The Supports guards that return IsPulsed
		/// inherit both effects.
		/// </summary>
		public override bool IsCW { get { return EmitMode.CW.Equals(GetEmitMode()) == true; } }

		//------------------------------
		public override bool SupportsEmitMode
		{
			// A constant true, so the SupportsEmitMode guards in SetEmitMode and GetEmitMode never
			// throw.
			get { return true; }
		}

		//------------------------------
		public override void SetEmitMode(EmitMode emitMode)
		{
			// This check sits outside the try block, so a mode not yielded by SupportedEmitModes
			// throws a bare ArgumentOutOfRangeException that is neither logged nor wrapped.
			if (!SupportedEmitModes.Contains(emitMode))
				throw new ArgumentOutOfRangeException();

			try
			{
				LogLine(string.Format("++SetEmitMode({0})++", emitMode));
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");
					if (!SupportsEmitMode)
						throw new MissingMethodException();

					string root = ":pulse:mode";
					string value = string.Empty;
					// The codes sent are CW 0, internal pulse 1, external trigger 2 and external
					// pulse 3, matching the values GetEmitMode reads back.
					switch (emitMode)
					{
						case EmitMode.CW:
							value = "0"; 
							break;
						case EmitMode.InternalPulse:
							value = "1"; 
							break;
						case EmitMode.ExternalTrig:
							value = "2"; 
							break;
						case EmitMode.ExternalPulse:
							value = "3"; 
							break;
						default:
							throw new ArgumentOutOfRangeException();
					}
					int expected = int.Parse(value);
					SendCommand(string.Format("{0} {1}", root, value));
					TryErrorCheck();

					DateTime timeout = DateTime.Now + DefaultTimeout;
					// The loop compares integer codes rather than EmitMode values. So setting
					// ExternalTrig waits for a readback of 2, even though GetEmitMode reports both
					// 2 and 3 as ExternalPulse. The deadline is tested after the error check and
					// before each 80 ms sleep.
					while (Query<int>(root) != expected)
					{
						TryErrorCheck();
						if (DateTime.Now > timeout)
							throw new TimeoutException();
						Thread.Sleep(TimeSpan.FromMilliseconds(80));
					}

					LogLine("--SetEmitMode:ok--");
				}
			}
			catch (Exception ex)
			{
				LogLine(ex);
				LogLine("--SetEmitMode:fail--");
				throw new Exception("Failed to set laser emit mode.", ex);
			}
		}

		//------------------------------
		public override EmitMode GetEmitMode()
		{
			try
			{
				LogLine("++GetEmitMode()++");
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");
					if (!SupportsEmitMode)
						throw new MissingMethodException();

					EmitMode answer;
					// Maps the code read back: -1 and 0 give CW, 1 gives InternalPulse, and 2 and
					// 3 both give ExternalPulse. Any other code throws
					// ArgumentOutOfRangeException, logged and wrapped as "Failed to read laser
					// emit mode.".
					switch (Query<int>(":pulse:mode"))
					{
						// Got -1 as yhe response when power button is turned off
						// with lase on and pushing buttons on control panel
						case -1:
						case 0: answer = EmitMode.CW; break;

						case 1: answer = EmitMode.InternalPulse;  break;

						case 2: // Trigger Input
						case 3: answer = EmitMode.ExternalPulse; break;

						default: throw new ArgumentOutOfRangeException();
					}

					LogLine(string.Format("--GetEmitMode:ok-- : {0}", answer.ToString()));
					return answer;
				}
			}
			catch (Exception ex)
			{
				LogLine(ex);
				LogLine("--GetEmitMode:fail--");
				throw new Exception("Failed to read laser emit mode.", ex);
			}
		}

#endregion EMIT MODE


#region EMIT MODES SUPPORTED
		//------------------------------
		public override IEnumerable<EmitMode> SupportedEmitModes
		{
			// An iterator, so each read yields these four modes afresh; SetEmitMode's Contains
			// walks the sequence on every call.
			get
			{
				yield return EmitMode.InternalPulse;
				yield return EmitMode.ExternalTrig;
				yield return EmitMode.ExternalPulse;
				yield return EmitMode.CW;
			}
		}
#endregion EMIT MODES SUPPORTED


#region Pulse Rate //// pulse:freq
		//--------------------------------------------
		//
		//  xx pulse frequency set 	   :PULSe:FREQuency <value> 
		//     Parameters	             <value> ::= 10 to 500 kHz (100kHz-500kHZ in 2nd Gen. QCL heads) (600 in 3rd Gen. XHW QCL)
		//     *RST value 	             20 (51) 
		//     Compatibility	         New 
		//
		//  xx pulse frequency read 	 :PULSe:FREQuency? 
		//     Return	                 10 to 500 (100-500 2nd Gen) kHz (600 XHW) 
		//     Compatibility	         New 
		//
		//  xx pulse frequency min read :PULSe:FREQuency:MINimum? 
		//     Return	                 Value (10;10;100;100) 
		//     Compatibility	         New 
		//
		//  xx pulse frequency max read :PULSe:FREQuency:MAXimum? 
		//     Return	                 Value (500;500;600;500) 
		//     Compatibility	         New 

		//------------------------------
		protected override bool SupportsPulseRate
		{
			// Pulse rate applies only in a pulsed mode. Because IsPulsed queries the device, each
			// guard that reads this adds a ":pulse:mode?" round trip before the real command.
			get { return IsPulsed; }
		}

		//------------------------------
		protected override void SetPulseRate(double kHz)
		{
			try
			{
				LogLine(string.Format("++SetPulseRate({0})++", kHz));
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");
					if (!SupportsPulseRate)
						throw new MissingMethodException();

					// The base call runs before anything is sent, so whatever the base does with
					// the value has happened even if the device then rejects it or the wait times
					// out.
					base.SetPulseRate(kHz);
					string root = ":pulse:freq";
					// Rounding to at most four decimals and parsing that same string back gives an
					// exact double for the readback comparison. For example, 25.123456 kHz is sent
					// as "25.1235", and the loop waits for QueryNoUnits to return 25.1235; the
					// unrounded 25.123456 could never equal that reply.
					string value = string.Format(CultureInfo.InvariantCulture, "{0:0.####}", kHz);
					double expected = double.Parse(value, CultureInfo.InvariantCulture);
					SendCommand(string.Format("{0} {1}", root, value));
					TryErrorCheck();

					DateTime timeout = DateTime.Now + DefaultTimeout;
					// The loop exits only on an exact match. A readback that differs in any digit
					// is polled until DefaultTimeout and then reported as a timeout, unless the
					// device queues an error first.
					while (QueryNoUnits(root) != expected)
					{
						TryErrorCheck();
						if (DateTime.Now > timeout)
							throw new TimeoutException();
						Thread.Sleep(TimeSpan.FromMilliseconds(80));
					}
					LogLine("--SetPulseRate:ok--");
				}
			}
			catch (Exception ex)
			{
				LogLine(string.Format("--SetPulseRate:fail-- : {0}", ex.Message));
				throw new Exception("Failed to set laser pulse rate.", ex);
			}
		}

		//------------------------------
		protected override double GetPulseRate()
		{
			try
			{
				LogLine(string.Format("++GetPulseRate()++"));
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");
					if (!SupportsPulseRate)
						throw new MissingMethodException();

					PulseRate = QueryNoUnits(":pulse:freq");
					LogLine(string.Format("--GetPulseRate:ok--"));
					// The reading has just been assigned to PulseRate; the return value comes from
					// base.GetPulseRate() after that assignment.
					return base.GetPulseRate();
				}
			}
			catch (Exception ex)
			{
				LogLine(ex);
				LogLine("--GetPulseRate:fail--");
				throw new Exception("Failed to read laser pulse rate.", ex);
			}
		}

		//------------------------------
		protected override void GetLimitsPulseRate(out double minkHz, out double maxkHz)
		{
			try
			{
				LogLine(string.Format("++GetLimitsPulseRate()++"));
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");

					// In a pulsed mode the device's min and max are read and then passed by
					// reference to CheckConfigPulseRateLimits, which may change either. In CW the
					// base supplies the limits, though the SupportsPulseRate check has still
					// queried the mode.
					if (SupportsPulseRate)
					{
						minkHz = QueryNoUnits(":pulse:freq:min");
						maxkHz = QueryNoUnits(":pulse:freq:max");

						CheckConfigPulseRateLimits(ref minkHz, ref maxkHz);

					} else
					{
						base.GetLimitsPulseRate(out minkHz, out maxkHz);
					}
					LogLine(string.Format("--GetLimitsPulseRate:ok--"));
				}
			}
			catch (Exception ex)
			{
				LogLine(ex);
				LogLine("--GetLimitsPulseRate:fail--");

				throw new Exception("Failed to read laser pulse rate limits.", ex);
			}
		}
#endregion



#region Duty Cycle //// pulse:duty
		//--------------------------------------------
		//
		//  xx pulse duty cycle set 	   :PULSe:DCYCle <value> 
		//     Parameters	               <value> ::= 20 to 80 percent 
		//     *RST value 	               30 
		//     Compatibility	           New 
		//
		//  xx pulse duty cycle read 	 :PULSe:DCYCle? 
		//     Return	                   20 to 80 percent 
		//     Compatibility	           New 
		//
		//  pulse duty cycle min read	 :PULSe:DCYCle:MINimum? 
		//     Return	                   Value (20) 
		//     Compatibility	           New 
		//
		//  xx pulse duty cycle max read	 :PULSe:DCYCle:MAXimum? 
		//     Return	                   Value (80) 
		//     Compatibility	           New 

		//------------------------------
		protected override bool SupportsDutyCycle
		{
			// Same IsPulsed condition, and the same device round trip, as pulse rate.
			get { return IsPulsed; }
		}

		//------------------------------
		protected override void SetDutyCycle(double percent)
		{
			try
			{
				LogLine(string.Format("++SetDutyCycle({0} %)++", percent));
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");
					if (!SupportsDutyCycle)
						throw new MissingMethodException();

					// Same pattern as SetPulseRate: the base call comes first, and the value is
					// rounded to four decimals and parsed back so that the exact-match poll can
					// succeed. For example, 33.33333 % is sent and awaited as 33.3333.
					base.SetDutyCycle(percent);
					string root = ":pulse:duty";
					string value = string.Format(CultureInfo.InvariantCulture, "{0:0.####}", percent);
					double expected = double.Parse(value, CultureInfo.InvariantCulture);
					SendCommand(string.Format("{0} {1}", root, value));
					TryErrorCheck();

					DateTime timeout = DateTime.Now + DefaultTimeout;
					while (QueryNoUnits(root) != expected)
					{
						TryErrorCheck();
						if (DateTime.Now > timeout)
							throw new TimeoutException();
						Thread.Sleep(TimeSpan.FromMilliseconds(80));
					}
					LogLine("--SetDutyCycle:ok--");
				}
			}
			catch (Exception ex)
			{
				LogLine(ex);
				LogLine("--SetDutyCycle:fail--");
				throw new Exception("Failed to set laser duty cycle.", ex);
			}
		}

		//------------------------------
		protected override double GetDutyCycle()
		{
			try
			{
				LogLine(string.Format("++GetDutyCycle()++"));
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");
					if (!SupportsDutyCycle)
						throw new MissingMethodException();

					DutyCycle = QueryNoUnits(":pulse:duty");
					LogLine(string.Format("--GetDutyCycle:ok--"));
					return base.GetDutyCycle();
				}
			}
			catch (Exception ex)
			{
				LogLine(ex);
				LogLine("--GetDutyCycle:fail--");
				throw new Exception("Failed to read laser duty cycle.", ex);
			}
		}

		//------------------------------
		protected override void GetLimitsDutyCycle(out double minPercent, out double maxPercent)
		{
			try
			{
				LogLine(string.Format("++GetLimitsDutyCycle()++"));
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");

					// In pulsed modes the device limits pass through CheckConfigDutyCycleLimits,
					// which may change them by reference; CW falls back to the base limits.
					if (SupportsDutyCycle)
					{
						minPercent = QueryNoUnits(":pulse:duty:min");
						maxPercent = QueryNoUnits(":pulse:duty:max");

						CheckConfigDutyCycleLimits(ref minPercent, ref maxPercent);
					}
					else
					{
						base.GetLimitsDutyCycle(out minPercent, out maxPercent);
					}
					LogLine(string.Format("--GetLimitsDutyCycle:ok--"));
				}
			}
			catch (Exception ex)
			{
				LogLine(ex);
				LogLine("--GetLimitsDutyCycle:fail--");
				throw new Exception("Failed to read laser duty cycle limits.", ex);
			}
		}
#endregion


#region Pulse Width //// pulse:width
		//--------------------------------------------
		//
		//  xx pulse width set           :PULSe:WIDTh <value> 
		//     Parameters                <value> ::= 100 to 300 ns 
		//     *RST value                100 
		//     Compatibility             New 
		//
		//  xx pulse width read          :PULSe:WIDTh? 
		//     Return                    100 to 300 ns 
		//     Compatibility             New 
		//
		//  xx pulse width min read      :PULSe:WIDTh:MINimum? 
		//     Return                    Value (100) 
		//     Compatibility             New 
		//
		//  xx pulse width max read      :PULSe:WIDTh:MAXimum? 
		//     Return                    Value (300) 
		//     Compatibility             New 

		//------------------------------
		protected override bool SupportsPulseWidth
		{
			// Same IsPulsed condition as pulse rate and duty cycle.
			get { return IsPulsed; }
		}

		//------------------------------
		protected override void SetPulseWidth(double width_ns)
		{
			try
			{
				LogLine(string.Format("++SetPulseWidth({0} ns)++", width_ns));
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");
					if (!SupportsPulseWidth)
						throw new MissingMethodException();

					base.SetPulseWidth(width_ns);
					string root = ":pulse:width";
					// The argument is in nanoseconds, and the device value is a thousandth of it.
					// So 150 ns is sent as "0.15", and the poll waits for a readback of exactly
					// 0.15. Four decimals in that unit give 0.1 ns resolution, so 150.06 ns goes
					// out as "0.1501".
					string value = string.Format(CultureInfo.InvariantCulture, "{0:0.####}", (width_ns * 0.001));
					double expected = double.Parse(value, CultureInfo.InvariantCulture);
					SendCommand(string.Format("{0} {1}", root, value));
					TryErrorCheck();

					DateTime timeout = DateTime.Now + DefaultTimeout;
					while (QueryNoUnits(root) != expected)
					{
						TryErrorCheck();
						if (DateTime.Now > timeout)
							throw new TimeoutException();
						Thread.Sleep(TimeSpan.FromMilliseconds(80));
					}
					LogLine("--SetPulseWidth:ok--");
				}
			}
			catch (Exception ex)
			{
				LogLine(ex);
				LogLine("--SetPulseWidth:fail--");
				throw new Exception("Failed to set laser pulse width.", ex);
			}
		}

		//------------------------------
		protected override double GetPulseWidth()
		{
			try
			{
				LogLine(string.Format("++GetPulseWidth()++"));
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");
					// This guard goes through SupportsDutyCycle, which returns IsPulsed just as
					// SupportsPulseWidth does.
					if (!SupportsDutyCycle)
						throw new MissingMethodException();

					// Converts the device value back to nanoseconds; a reading of 0.25 is stored
					// as 250.
					PulseWidth = QueryNoUnits(":pulse:width") * 1000.0;
					LogLine(string.Format("--GetPulseWidth:ok--"));
					return base.GetPulseWidth();
				}
			}
			catch (Exception ex)
			{
				LogLine(ex);
				LogLine("--GetPulseWidth:fail--");
				throw new Exception("Failed to read laser pulse width.", ex);
			}
		}

		//------------------------------
		protected override void GetLimitsPulseWidth(out double minNanoSec, out double maxNanoSec)
		{
			try
			{
				LogLine(string.Format("++GetLimitsPulseWidth()++"));
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");

					if (SupportsPulseWidth)
					{
						// Limits are scaled the same way, so a device range of 0.125 to 0.25
						// becomes 125 to 250 ns before CheckConfigPulseWidthLimits sees it.
						minNanoSec = QueryNoUnits(":pulse:width:min") * 1000.0;
						maxNanoSec = QueryNoUnits(":pulse:width:max") * 1000.0;

						CheckConfigPulseWidthLimits(ref minNanoSec, ref maxNanoSec);
					}
					else
					{
						base.GetLimitsPulseWidth(out minNanoSec, out maxNanoSec);
					}
					LogLine(string.Format("--GetLimitsPulseWidth:ok--"));
				}
			}
			catch (Exception ex)
			{
				LogLine(ex);
				LogLine("--GetLimitsPulseWidth:fail--");
				throw new Exception("Failed to read laser pulse width limits.", ex);
			}
		}
#endregion



#region Power  !!! There are no POWER commands in the QCL API
		////  !!! No Power in QCL
		////  !!! No POWER:LIM:MIN? or POWER:LIM:MAX? in QCL
		//------------------------------
		protected override bool SupportsSetPower
		{
			// Reports no direct power control; GetLimitsPower below defers entirely to the base.
			get { return false; }
		}

		//------------------------------
		protected override void SetPower(double power)
		{
			try
			{
				LogLine(string.Format("++SetPower({0})++", power));
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");
					if (!SupportsSetPower)
						throw new MissingMethodException();

					base.SetPower(power);
					// Maps power linearly onto the configured current range and truncates the
					// result to an int. With CurrentMin 100 and CurrentMax 500, power 0.5 gives
					// 100 + 0.5 × 400 = 300, and 0.999 gives 499. Power of 0 or below gives
					// current 0, not CurrentMin.
					double min = m_fileLaserConfig.Laser.CurrentMin;
					double max = m_fileLaserConfig.Laser.CurrentMax;
					int current = 0;
					if (power > 0)
						current = (int)(power * (max - min) + min);

					// SetCurrent takes lock(this) again, which the reentrant monitor allows, and
					// applies its own SupportsSetCurrent guard and readback wait.
					SetCurrent(current);
					TryErrorCheck();
					LogLine("--SetPower:ok--");
				}
			}
			catch (Exception ex)
			{
				LogLine(ex);
				LogLine("--SetPower:fail--");
				throw new Exception("Failed to set laser power.", ex);
			}
		}

		////  !!! No Power in QCL
		////  !!! No POWER:LIM:MIN? or POWER:LIM:MAX? in QCL
		//------------------------------
		protected override void GetLimitsPower(out double min, out double max)
		{
			// !!! No Power in QCL
			base.GetLimitsPower(out min, out max);
		}
#endregion



#region Current
		//------------------------------
		protected override bool SupportsSetCurrent
		{
			get
			{
				// The configuration flag decides this, not the device. If reading it throws, for
				// instance because m_fileLaserConfig or its Laser is null, the property reports
				// false instead of propagating the exception.
				try
				{
					return m_fileLaserConfig.Laser.CanSetCurrent;
				}
				catch { }
				return false;
			}
		}

		//------------------------------
		protected override void SetCurrent(int current)
		{
			try
			{
				LogLine(string.Format("++SetCurrent({0})++", current));
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");
					if (!SupportsSetCurrent)
						throw new MissingMethodException();

					base.SetCurrent(current);
					string root = ":laser:curr";
					// An int formatted with "0.####" has no fraction, so 250 is sent as "250" and
					// the poll waits for a readback of exactly 250.0.
					string value = string.Format(CultureInfo.InvariantCulture, "{0:0.####}", current);
					double expected = double.Parse(value, CultureInfo.InvariantCulture);
					SendCommand(string.Format("{0} {1}", root, value));
					TryErrorCheck();

					DateTime timeout = DateTime.Now + DefaultTimeout;
					while (QueryNoUnits(root) != expected)
					{
						TryErrorCheck();
						if (DateTime.Now > timeout)
							throw new TimeoutException();
						Thread.Sleep(TimeSpan.FromMilliseconds(80));
					}

					LogLine("--SetCurrent:ok--");
				}
			}
			catch (Exception ex)
			{
				LogLine(ex);
				LogLine("--SetCurrent:fail--");
				throw new Exception("Failed to set laser current.", ex);
			}
		}

		//------------------------------
		protected override int GetCurrent()
		{
			try
			{
				LogLine(string.Format("++GetCurrent()++"));
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");
					if (!SupportsSetCurrent)
						throw new MissingMethodException();

					// The cast truncates toward zero, so a reading of 249.9 is stored as 249.
					Current = (int)QueryNoUnits(":laser:curr");
					LogLine(string.Format("--GetCurrent:ok--"));
					return base.GetCurrent();
				}
			}
			catch (Exception ex)
			{
				LogLine(ex);
				LogLine("--GetCurrent:fail--");
				throw new Exception("Failed to read laser current.", ex);
			}
		}

		//------------------------------
		protected override void GetLimitsCurrent(out double min, out double max)
		{
			try
			{
				LogLine(string.Format("++GetLimitsCurrent()++"));
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");
					// The guard here is SupportsPulseRate, so in CW mode this throws
					// MissingMethodException. The device's min and max are returned as read, with
					// no configuration check.
					if (!SupportsPulseRate)
						throw new MissingMethodException();

					min = QueryNoUnits(":laser:curr:min");
					max = QueryNoUnits(":laser:curr:max");
					LogLine(string.Format("--GetLimitsCurrent:ok--"));
				}
			}
			catch (Exception ex)
			{
				LogLine(ex);
				LogLine("--GetLimitsCurrent:fail--");
				throw new Exception("Failed to read laser current limits.", ex);
			}
		}
#endregion

		#endregion IRLaser PROPERTIES


		#region IRLaserCtrl METHODS

		//--------------------------------------------
#region WAVE LENGTH //// laser:set
		/**
		*	xx laser wavenumber set                       :LASEr:SETnumber <value> 
		*		 Parameters                               <value> ::= 1045 to 1875 cm-1 (XHW: 743 to 1856 cm-1) 
		*		 *RST value                               1500 
		*		 Compatibility                            New 
		*		 NOTES:
		*	xx !!! This is the only direct query available for wavelength in API.
		*
		*	xx laser wavenumber min read                  :LASEr:WAVenumber:MINimum? 
		*     Return                                   Value (1045) 
		*     Compatibility                            New 
		*
		*	xx laser wavenumber max read                  :LASEr:WAVenumber:MAXimum? 
		*     Return                                   Value (1875) 
		*     Compatibility                            New 
		*
		*
		*/

		//------------------------------
		public override void ASyncSetWavelength(double invCm)
		{
			try
			{
				LogLine(string.Format("++ASyncSetWavelength({0} cm-1)++", invCm));
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");

					// Converts the requested wavenumber with GetHardwareWavenumber before sending.
					// m_lastWaveNumber and the fired event keep the caller's value, not the
					// converted one.
					double value = GetHardwareWavenumber(invCm);
					m_lastWaveNumber = invCm;
					// Sent rounded to two decimals, so 1234.5678 goes out as "1234.57", with no
					// readback. The tuning move may still be under way when this returns;
					// ASyncSetWaveLengthComplete waits for it.
					SendCommand(":laser:set " + string.Format(CultureInfo.InvariantCulture, "{0:0.##}", value));
					TryErrorCheck();

					// Raised once TryErrorCheck finds no queued errors, which can be before the
					// move has finished.
					FireWavelengthUpdatedEvent(invCm);
					LogLine("--ASyncSetWavelength:ok--");
				}
			}
			catch (Exception ex)
			{
				LogLine(string.Format("--ASyncSetWavelength:fail-- : {0}", ex.Message));
				throw new Exception("Failed to set laser wavelength.", ex);
			}
		}


		/// <summary>
		/// dgMode is ignored; this overload and the three-argument one behave exactly like
		/// ASyncSetWavelength(invCm).
		/// </summary>
		public override void ASyncSetWavelength(double invCm, DGMode dgMode)
		{
			ASyncSetWavelength(invCm);
		}

		public override void ASyncSetWavelength(double invCm, DGMode dgMode, int m12)
		{
			ASyncSetWavelength(invCm);
		}


		//------------------------------
		public override void ASyncSetWaveLengthComplete()
		{
			try
			{
				LogLine("++ASyncSetWaveLengthComplete()++");
				lock (this)
				{
					if (!IsConnected())
						throw new Exception("No serial connection.");

					// Waits for the tuning started by ASyncSetWavelength by polling "*STB?" back
					// to back, with no sleep, while bit 0 of the status byte is set. For example,
					// replies of 0x11, 0x11, 0x10 make three queries and stop on the third.
					// Passing DefaultTimeout ends the loop without throwing, and the method goes
					// on to TryErrorCheck either way.
					DateTime timeout = DateTime.Now + DefaultTimeout;
					byte status;
					// Counts how often each distinct status byte was seen, for the log summary
					// only; it holds at most one entry per byte value.
					Dictionary<byte, int> overTally = new Dictionary<byte, int>();
					do
					{
						// The byte converter parses the reply, so a value above 255 or a
						// non-numeric reply fails the whole wait through Query's wrapped
						// exception.
						status = Query<byte>("*STB");
						if (overTally.ContainsKey(status))
							overTally[status] += 1;
						else
							overTally[status] = 1;
					} while (0 != (status & 1) && DateTime.Now < timeout);

					// With logging enabled, writes one summary line such as "*STB?, 0x11 (2
					// times), 0x10 (1 time)".
					if (EnableLogfile)
					{
						string msg = "*STB?";
						foreach (byte k in overTally.Keys)
						{
							msg += string.Format(", 0x{0:X} ({1} time{2})",
												 k, overTally[k], overTally[k] > 1 ? "s" : "");
						}
						LogLine(msg);
					}

					// Device errors raised during the move surface here, after the wait, as one
					// exception listing every queued code.
					TryErrorCheck();
					LogLine("--ASyncSetWaveLengthComplete:ok--");
				}
			}
			catch (Exception ex)
			{
				LogLine(string.Format("--ASyncSetWaveLengthComplete:fail-- : {0}", ex.Message));
				throw new Exception("Error setting laser wavelength.", ex);
			}
		}
#endregion WAVE LENGTH


		#endregion IRLaserCtrl METHODS

	}
}
