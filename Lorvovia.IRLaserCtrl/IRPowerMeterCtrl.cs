/*
 * Drives a power meter over a serial line with a text protocol. Each command is written with CR LF
 * and answered by one line: a reply containing "ok" confirms a setting, "err" rejects a command,
 * and readings come from the reply's leading digits. CommandAndReply carries all traffic with
 * retries. Property accessors build on it and throw on failure, while Connect, Disconnect, TurnOn
 * and TurnOff catch errors and return false. Failure text gathers in m_lastError for the caller to
 * get, pull or throw. Device access locks syncRoot, and since C# locks are reentrant, properties
 * can call CommandAndReply while already holding it.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Globalization;

namespace Lorvovia.IRLaserCtrl
{
	public class IRPowerMeterCtrl
	{
		private SerialPort m_serialPort = new SerialPort();
		private string m_lastError = "";
		private string m_lastMessage = "";
		private bool m_bEnabled = false;
		/// <summary>
		/// m_powerRange and m_trigger are the cached values that EnergyRange and Trigger return
		/// when disconnected; each connected read or accepted write refreshes them.
		/// </summary>
		private int m_powerRange = 10;
		private int m_trigger = 4;
		private bool m_bAutoRanging = false;
		private object syncRoot = new Object();
		/// <summary>
		/// Numbers sent to the device are formatted with this culture, so they do not depend on the
		/// machine's regional settings.
		/// </summary>
		private CultureInfo m_cultureUSEnglish = CultureInfo.CreateSpecificCulture( "en-US" );

		public void Dispose()
		{
			m_serialPort.Dispose();
		}

		public bool SetComPort( string portName )
		{
			try
			{
				m_serialPort.PortName = portName;
			}
			catch( Exception ex )
			{
				m_lastError = ex.Message;
				return false;
			}

			return true;
		}

		public string GetComPort()
		{
			return m_serialPort.PortName;
		}

		public bool SetBaudRate( int baudRate )
		{
			m_serialPort.BaudRate = baudRate;
			return true;
		}

		public int GetBaudRate()
		{
			return m_serialPort.BaudRate;
		}

		public bool SetDataBits( int dataBits )
		{
			m_serialPort.DataBits = dataBits;
			return true;
		}

		public int GetDataBits()
		{
			return m_serialPort.DataBits;
		}

		public bool SetParity( Parity parity )
		{
			m_serialPort.Parity = parity;
			return true;
		}

		public Parity GetParity()
		{
			return m_serialPort.Parity;
		}

		public bool SetStopBits( StopBits stopBits )
		{
			m_serialPort.StopBits = stopBits;
			return true;
		}

		public StopBits GetStopBits()
		{
			return m_serialPort.StopBits;
		}

		public bool SetHandshake( Handshake handshake )
		{
			m_serialPort.Handshake = handshake;
			return true;
		}

		public Handshake GetHandshake()
		{
			return m_serialPort.Handshake;
		}

		public bool Connect()
		{
			lock( syncRoot )
			{
				try
				{
					m_serialPort.Open();
					m_serialPort.ReadTimeout = ( int )TimeSpan.FromSeconds( 2 ).TotalMilliseconds;
					// Reads wait up to 2 s and writes up to 1 s.
					m_serialPort.WriteTimeout = ( int )TimeSpan.FromSeconds( 1 ).TotalMilliseconds;

					// flush any potential erroneous data
					m_serialPort.BreakState = true;
					Thread.Sleep( 250 );
					m_serialPort.BreakState = false;

					// The port is closed here when the test fails; the catch below checks IsOpen
					// so it does not close it twice.
					if( !TestConnection() )
					{
						m_serialPort.Close();
						throw new Exception( "Unable to verify connection to power meter device" );
					}

					// The meter is disabled, its range and trigger are read into the cache, and it
					// is enabled again with STR1; autoranging is then forced off if supported. Any
					// exception along the way closes the port and returns false.
					Enabled = false;
					m_powerRange = EnergyRange;
					if( SupportsTrigger )
						m_trigger = Trigger;
					Enabled = true;

					if( SupportsAutoRanging )
						AutoRanging = false;
				}
				catch( Exception ex )
				{
					//Disconnect
					try
					{
						if( ( m_serialPort != null ) && m_serialPort.IsOpen )
							m_serialPort.Close();
					}
					catch { }

					m_lastError += "\r\n" + ex.Message;

					return false;
				}
				return true;
			}
		}

		public bool Disconnect()
		{
			lock( syncRoot )
			{
				try
				{
					if( IsConnected() )
					{
						// TurnOff catches its own errors, so the port is closed even if STR0 is
						// refused.
						TurnOff();
						m_serialPort.Close();
					}
				}
				catch( Exception ex )
				{
					m_lastError = ex.Message;
					return false;
				}

				return true;
			}
		}

		public bool IsConnected()
		{
			try
			{
				if( ( m_serialPort != null ) && m_serialPort.IsOpen )
					return true;
			}
			catch { }

			return false;
		}

		public bool TurnOn()
		{
			try
			{
				Enabled = true;
				return true;
			}
			catch( Exception ex )
			{
				m_lastError += "\r\n" + ex.Message;
			}
			return false;
		}

		public bool TurnOff()
		{
			try
			{
				Enabled = false;
				return true;
			}
			catch( Exception ex )
			{
				m_lastError += "\r\n" + ex.Message;
			}
			return false;
		}

		public bool Enabled
		{
			get { return IsConnected() && m_bEnabled; }
			set
			{
				lock( syncRoot )
				{
					if( IsConnected() )
					{
						// The "str1" test is true only when value is true: STR1 goes through
						// SendCommand, which waits for no reply, while STR0 must be answered with
						// "ok".
						string cmd = "STR" + ( value ? "1" : "0" );

						if( "str1" == cmd.ToLower() )
						{
							if( SendCommand( cmd ) )
							{
								m_bEnabled = value;
								return;
							}
							else
							{
								throw new Exception( "Unable to turn power meter '" + ( value ? "on" : "off" ) + "'" );
							}
						}
						else
						{
							string reply = null;
							try
							{
								reply = CommandAndReply( cmd );
								if( reply.ToLower().Contains( "ok" ) )
								{
									m_bEnabled = value;
									return;
								}
								else
									throw new Exception( "received \"" + reply.TrimEnd( new char[] { '\r', '\n' } ) + "\"" );
							}
							catch( Exception exi )
							{
								m_lastError += exi.Message;
								throw new Exception( "Unable to turn power meter '" + ( value ? "on" : "off" ) + "'" );
							}
						}
					}
					else
						throw new Exception( "Attempted to communicate with device without open connection." );
				}
			}
		}

		public int EnergyRange
		{
			get
			{
				lock( syncRoot )
				{
					if( IsConnected() )
					{
						// When disconnected no query is sent and the cached value is returned.
						string ret = CommandAndReply( "RNG" );
						if( ret.ToLower().Contains( "err" ) )
							throw new Exception( "Unable to read energy range" );

						string strRange = "";
						// Only leading digits are kept: a reply of "12\r" parses as 12, but a
						// reply that starts with a non-digit leaves strRange empty and Int32.Parse
						// throws FormatException.
						foreach( char c in ret )
						{
							if( !Char.IsNumber( c ) )
								break;
							strRange += c;
						}
						m_powerRange = Int32.Parse( strRange );
					}
					return m_powerRange;
				}
			}
			set
			{
				lock( syncRoot )
				{
					if( IsConnected() )
					{
						try
						{
							// A reply without "ok" throws inside the try; the catch adds its text
							// to m_lastError and throws a shorter message with no inner exception.
							string r = CommandAndReply( "RNG" + value.ToString( m_cultureUSEnglish ) );
							if( r.ToLower().Contains( "ok" ) )
							{
								m_powerRange = value;
								return;
							}
							throw new Exception( "response: \"" + r.TrimEnd( new char[] { '\r', '\n' } ) + "\"" );
						}
						catch( Exception ex )
						{
							m_lastError += ex.Message;
							throw new Exception( "Unable to set energy range to '" + value + "'" );
						}
					}
					else
						throw new Exception( "Attempted to communicate with device without open connection." );
				}
			}
		}

		public bool SupportsTrigger
		{
			// Each read of this property sends the bare TRG query to the device.
			get { return SupportsCommand( "TRG" ); }
		}

		public int Trigger
		{
			get
			{
				lock( syncRoot )
				{
					if( IsConnected() )
					{
						string ret = CommandAndReply( "TRG" );
						if( ret.ToLower().Contains( "err" ) )
							throw new Exception( "Unable to read trigger level" );

						string strVal = "";
						foreach( char c in ret )
						{
							if( !Char.IsNumber( c ) )
								break;
							strVal += c;
						}
						m_trigger = Int32.Parse( strVal );
					}
					return m_trigger;
				}
			}
			set
			{
				lock( syncRoot )
				{
					if( IsConnected() )
					{
						try
						{
							string response = CommandAndReply( "TRG" + value.ToString( m_cultureUSEnglish ) );
							if( response.ToLower().Contains( "ok" ) )
							{
								m_trigger = value;
								return;
							}
							throw new Exception( "response: \"" + response.TrimEnd( new char[] { '\r', '\n' } ) + "\"" );
						}
						catch( Exception ex )
						{
							m_lastError += ex.Message;
							throw new Exception( "Unable to set trigger level to '" + value + "'" );
						}
					}
					else
						throw new Exception( "Attempted to communicate with device without open connection." );
				}
			}
		}

		public bool SupportsAutoRanging
		{
			get { return SupportsCommand( "AUT" ); }
		}

		public bool AutoRanging
		{
			// Returns the cached flag only; no query is sent.
			get { return IsConnected() && m_bAutoRanging; }
			set
			{
				lock( syncRoot )
				{
					if( IsConnected() )
					{
						string cmd = "AUT" + ( value ? "1" : "0" );
						try
						{
							string reply = CommandAndReply( cmd );
							if( reply.ToLower().Contains( "ok" ) )
							{
								m_bAutoRanging = value;
								return;
							}
							else
								throw new Exception( "response: \"" + reply.TrimEnd( new char[] { '\r', '\n' } ) + "\"" );
						}
						catch( Exception exi )
						{
							m_lastError += exi.Message;
							throw new Exception( "Unable to set power meter auto-range'" + ( value ? "on" : "off" ) + "'" );
						}
					}
					else
						throw new Exception( "Attempted to communicate with power-meter without open connection." );
				}
			}
		}

		public bool SupportsBaseline
		{
			get { return SupportsCommand( "ZRO" ); }
		}

		public UInt32 Baseline
		{
			get
			{
				lock( syncRoot )
				{
					// Unlike EnergyRange and Trigger, this getter throws when disconnected instead
					// of returning a cached value; uint.Parse also throws on an empty digit string
					// or one above uint.MaxValue.
					if( !IsConnected() )
						throw new Exception( "Attempted to communicate with device without open connection." );

					string ret = CommandAndReply( "ZRO" );
					if( ret.ToLower().Contains( "err" ) )
						throw new Exception( "Unable to read baseline offset." );

					string strRange = "";
					foreach( char c in ret )
					{
						if( !Char.IsNumber( c ) )
							break;
						strRange += c;
					}

					return ( uint )(uint.Parse( strRange ));
				}
			}
			set
			{
				lock( syncRoot )
				{
					if( !IsConnected() )
						throw new Exception( "Attempted to communicate with device without open connection." );

					try
					{
						var ret = CommandAndReply( "ZRO" + value.ToString( m_cultureUSEnglish ) );
						// Success depends on a second line read after the first reply; if it lacks
						// "ok", both lines go into a message wrapped as the inner exception, and
						// this setter adds nothing to m_lastError itself.
						var ret2 = m_serialPort.ReadLine();
						if( ret2.ToLower().Contains( "ok" ) )
							return;
						ret += ret2;
						throw new Exception( String.Format( "(response: \"{0}\")",
								ret.TrimEnd( new char[] { '\r', '\n' } ) )
						);
					}
					catch( Exception ex )
					{
						throw new Exception( String.Format( "Unable to set baseline offset to '{0}'",
								value ), ex );
					}
				}
			}
		}


		// private methods

		private bool SupportsCommand( string cmd )
		{
			try
			{
				lock( syncRoot )
				{
					// Any exception, including a timeout inside CommandAndReply, makes the command
					// count as unsupported.
					return ( IsConnected() && ( !CommandAndReply( cmd ).ToLower().Contains( "err" ) ) );
				}
			}
			catch { }

			return false;
		}

		private bool TestConnection()
		{
			try
			{
				// try to get a known reply
				int trys = 10;
				string response = "";
				while( 0 < trys-- )
				{
					// The first pass sends an empty line up to 10 times, 10 ms apart, and accepts
					// only a reply with "err". If CommandAndReply runs out of retries it throws,
					// which ends the whole test with false at once.
					response = CommandAndReply( "" );
					if( response.ToLower().Contains( "err" ) )
					{
						CommandAndReply( "VER" ); // burn the version response from echo
						return true;
					}

					Thread.Sleep( 10 );
				}

				//maybe echo is on, retry and accept an echo of the command
				trys = 5;
				while( 0 < trys-- )
				{
					response = CommandAndReply( "" );
					// The second pass also accepts a reply that contains the current baud rate
					// digits, such as "9600" at 9600 baud.
					if( response.ToLower().Contains( "err" ) || response.Contains( GetBaudRate().ToString( m_cultureUSEnglish ) ) )
					{
						CommandAndReply( "VER" ); // burn the version response from echo
						return true;
					}

					Thread.Sleep( 10 );
				}

				//throw exception for unrecognized response
				throw new Exception( "Unrecognized device response: \"" + response.TrimEnd( new char[] { '\r', '\n' } ) + "\"" );
			}
			catch( Exception ex )
			{
				m_lastError += "\r\n" + ex.Message;
			}
			return false;
		}

		private bool SendCommand( string cmd )
		{
			lock( syncRoot )
			{
				try
				{
					if( IsConnected() )
					{
						//Shutter commands never reply
						if( "str1" == cmd.ToLower() )
						{
							// Pending input is discarded and nothing is read back, so success here
							// only means the write completed.
							m_serialPort.DiscardInBuffer();
							m_serialPort.Write( cmd + "\r\n" );
							m_lastError = "";
							return true;
						}
						else
						{
							string reply = CommandAndReply( cmd );
							if( !reply.ToLower().Contains( "err" ) )
							{
								m_lastError = "";
								return true;
							}
						}
					}
				}
				catch( Exception ex )
				{
					m_lastError = ex.Message;
				}

				return false;
			}
		}

		private string CommandAndReply( string cmd )
		{
			lock( syncRoot )
			{
				if( IsConnected() )
				{
					// Cleared on each call, so m_lastError afterwards describes only this
					// command's failures.
					m_lastError = "";
					int trys = 3;
					m_serialPort.DiscardInBuffer();
					// trys drops 3→2→1→0 as the attempts start: an exception on the first or
					// second attempt is recorded and retried after 50 ms, and one on the third is
					// rethrown. Input is discarded only once before all attempts. Empty replies
					// also retry, and three of them, or a lost connection, reach the throw below.
					while( 0 < trys-- && IsConnected() )
					{
						try
						{
							m_serialPort.Write( cmd + "\r\n" );
							string response = m_serialPort.ReadLine();
							if( response.Length > 0 )
							{
								return response;
							}
						}
						catch( Exception ex )
						{
							m_lastError = m_lastError + "\r\n" + ex.Message;
							if( 0 >= trys )
								throw ex;
						}

						Thread.Sleep( 50 );
					}
				}
			}

			throw new Exception( "Command, '" + cmd + "' did not execute correctly:\n" + m_lastError );
		}

		public string GetLastError()
		{
			return m_lastError;
		}

		public void ClearLastError()
		{
			m_lastError = string.Empty;
		}

		/// <summary>
		/// The return value is taken before the finally runs, so the caller gets the text and the
		/// field is then cleared.
		/// </summary>
		public String PullLastError()
		{
			try
			{
				return m_lastError;
			}
			finally
			{
				ClearLastError();
			}
		}

		public void ThrowLastError()
		{
			try
			{
				// Whitespace-only text is cleared without throwing; any other text is thrown and
				// cleared in the same call.
				if( !String.IsNullOrWhiteSpace( m_lastError ) )
				{
					throw new Exception( m_lastError );
				}
			}
			finally
			{
				ClearLastError();
			}
		}

		public string GetLastMessage()
		{
			return m_lastMessage;
		}

		public void ClearLastMessage()
		{
			m_lastMessage = string.Empty;
		}

		public String PullLastMessage()
		{
			try
			{
				return m_lastMessage;
			}
			finally
			{
				ClearLastMessage();
			}
		}

	}
}
