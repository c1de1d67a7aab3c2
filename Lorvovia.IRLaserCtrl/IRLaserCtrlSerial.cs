/*
 * Gives a laser controller a serial-port transport. A wrapped SerialPort is configured through
 * setters that rewrap port errors, and logged line, string and raw-byte reads and writes turn port
 * failures into exceptions. Connect, disconnect and the connected check are overridden from
 * IRLaserCtrl. A connection counts as up only after the port opens, 2-second timeouts are set, 300
 * ms pass and TestConnection succeeds. Also defines the Bandwidth and EmitMode enums, whose extra
 * names alias the base values.
 */
using System;
using System.Linq;
using System.Threading;
using System.IO;
using System.IO.Ports;

namespace Lorvovia.IRLaserCtrl
{
	/// <summary>
	/// An alias takes the numeric value of the member it is set to, so HighNumericalAperture equals
	/// Narrowband (0) and both Wide and LowTemporalWidth equal Broadband (1); converting such a
	/// value to a string may give any of the names that share it.
	/// </summary>
	public enum Bandwidth { Narrowband = 0, Broadband = 1, HighNumericalAperture = Narrowband, LowTemporalWidth = Broadband, Wide = Broadband }
	/// <summary>
	/// Only five distinct values exist: Internal and Nanosecond are InternalPulse (0), Microsecond
	/// is ExternalTrig (1), Periodic and Deferred are ExternalPulse (2), and Continuous is CW (3).
	/// </summary>
	public enum EmitMode { InternalPulse = 0, ExternalTrig = 1, ExternalPulse = 2, CW = 3, OPO = 4, Internal = InternalPulse,
		Continuous = CW, Nanosecond = InternalPulse, Microsecond = ExternalTrig, Periodic = ExternalPulse, Deferred = ExternalPulse }

	public abstract class IRLaserCtrlSerial : IRLaserCtrl, ISerialCom, IDisposable
	{

		protected SerialPort m_serialPort = new SerialPort();
		protected byte[] m_byteBuffer = new byte[1024];
		protected ushort[] m_shortBuffer = new ushort[512];
		protected int bytesize = 512;
		protected int shortsize = 512;

		#region IDisposable Members
    public override void Dispose()
    {
      m_serialPort.Dispose();
			base.Dispose();
    }
    #endregion

		#region ISerialCom Members

		public string Port
		{
			get { return m_serialPort.PortName; }
			// Each configuration setter rethrows any SerialPort failure as a general Exception and
			// keeps the original as the inner exception.
			set 
			{
				try
				{
					m_serialPort.PortName = value;
				}
				catch( Exception ex )
				{
					throw new Exception( "Error setting laser serial COM port.", ex );
				}
			}
		}

		public int Baud
		{
			get { return m_serialPort.BaudRate; }
			set
			{
				try
				{
					m_serialPort.BaudRate = value;
				}
				catch( Exception ex )
				{
					throw new Exception( "Error setting laser serial-port baud rate.", ex );
				}
			}
		}

		public int DataBits
		{
			get { return m_serialPort.DataBits; }
			set 
			{
				try
				{
					m_serialPort.DataBits = value;
				}
				catch( Exception ex )
				{
					throw new Exception( "Error setting laser serial-port bit-count.", ex );
				}
			}
		}

		public Parity Parity
		{
			get { return m_serialPort.Parity; }
			set 
			{ 
				try
				{
					m_serialPort.Parity = value;
				}
				catch( Exception ex )
				{
					throw new Exception( "Error setting laser serial-port parity bits.", ex );
				}
			}
		}

		public StopBits StopBits
		{
			get { return m_serialPort.StopBits; }
			set 
			{
				try
				{
					m_serialPort.StopBits = value;
				}
				catch( Exception ex )
				{
					throw new Exception( "Error setting laser serial-port stop-bits.", ex );
				}
			}
		}

		public Handshake Handshake
		{
			get { return m_serialPort.Handshake; }
			set
			{
				try
				{
					m_serialPort.Handshake = value;
				}
				catch( Exception ex )
				{
					throw new Exception( "Error setting laser serial-port handshaking.", ex );
				}
			}
		}

		public virtual string ReadLine()
		{
			String res = string.Empty;

			try
			{
				LogLine( "++Serial::ReadLine()++" );
				// SerialPort.ReadLine strips the NewLine sequence, so a "\n" is appended to give
				// callers a terminated line; a timeout or closed port goes to the catch and comes
				// out as an IOException.
				res = ( m_serialPort.ReadLine() )+"\n";
				LogLine( String.Format( "--Serial::ReadLine:ok-- Received: '{0}'", encodeCrLf(res) ) );
			}
			catch( Exception ex )
			{
				LogLine( ex );
				
				if( string.IsNullOrEmpty( res ) )
					LogLine( "--Serial::ReadLine:fail-- *EMPTY*" );
				else
					LogLine( String.Format( "--Serial::ReadLine:fail-- Received: '{0}", encodeCrLf(res) ) );

				throw new IOException( "Error reading data from laser.", ex );
			}

			return res;
		}

		public virtual string ReadString( string terminator )
		{
			String res = string.Empty;

			try
			{
				LogLine( String.Format( "++Serial::ReadString( to '{0}' )++", encodeCrLf(terminator) ) );
				// ReadTo returns the text before the terminator, so the returned string never
				// contains it; the log line adds it back only for display.
				res = m_serialPort.ReadTo( terminator );
				LogLine( String.Format( "--Serial::ReadString:ok-- Received: '{0}{1}'", encodeCrLf(res), encodeCrLf(terminator) ) );
			}
			catch( Exception ex )
			{
				LogLine( ex );
				
				if( string.IsNullOrEmpty( res ) )
					LogLine( "--Serial::ReadString:fail-- *EMPTY*" );
				else
					LogLine( String.Format( "--Serial::ReadString:fail-- Received: '{0}", encodeCrLf(res) ) );

				throw new IOException( "Error reading data from laser.", ex );
			}
			return res;
		}

		public virtual void WriteLine( string line )
		{
			try
			{
				LogLine( String.Format( "++Serial::WriteLine( '{0}' )++", encodeCrLf(line) ) );
				m_serialPort.WriteLine( line );
				LogLine( "--Serial::WriteLine:ok--" );
			}
			catch( Exception ex )
			{
				LogLine( ex );
				LogLine( "--Serial::WriteLine:fail--" );
				throw new Exception( "Error writing data to laser.", ex );
			}
		}

		public virtual void WriteString( string str )
		{
			try
			{
        LogLine( String.Format( "++Serial::WriteString( '{0}' )++", encodeCrLf(str) ) );
				m_serialPort.Write( str );
				LogLine( "--Serial::WriteString:ok--" );
			}
			catch( Exception ex )
			{
				LogLine( ex );
				LogLine( "--Serial::WriteString:fail--" );
				throw new Exception( "Error writing data to laser.", ex );
			}
		}

		public virtual void WriteBuffer( byte[] buf, int size )
		{
			try
			{
				m_serialPort.Write( buf, 0, size );
			}
			catch( System.Exception ex )
			{
				LogLine( String.Format( "<Error> : {0}", ex.Message ) );
				throw new System.Exception( "Error writing data to laser.", ex );
			}
		}

    public virtual void WriteBuffer(byte[] buf, int offset, int size)
    {
      try
      {
        m_serialPort.Write(buf, offset, size);
      }
      catch (System.Exception ex)
			{
				LogLine( String.Format( "<Error> : {0}", ex.Message ) );
        throw new System.Exception("Error writing data to laser.", ex);
      }
    }

		public virtual byte[] ReadBuffer( int size )
		{
			byte[] byteBuf = null;

			try
			{
				if( size <= 0 )
					return null;

				// The shared buffer is replaced by one of exactly size bytes when size is below
				// bytesize or above the current length: with bytesize 512 and a 1024-byte buffer,
				// size 100 or 2000 allocates a new array, while size 600 reuses the 1024-byte one,
				// so the array can be longer than size.
				if( this.bytesize > size || m_byteBuffer.Length < size )
				{
					m_byteBuffer = new byte[size];
					this.shortsize = size;
				}

				byteBuf = m_byteBuffer;
				int sizeRemaining = size;
				int readCount = 1;
				// Read may return fewer bytes than asked for, so reading continues at the next
				// offset until size bytes arrive or a read yields zero; a read timeout throws and
				// is wrapped below.
				while( (0 < sizeRemaining) && (0 < readCount) )
				{
					readCount = m_serialPort.Read( byteBuf, size - sizeRemaining, sizeRemaining );
					sizeRemaining -= readCount;
				}
				// A short read returns null instead of partial data, and the array that is
				// returned is the shared field, which the next call overwrites.
				if( 0 < sizeRemaining )
					byteBuf = null;
			}
			catch( Exception ex )
			{
				LogLine( String.Format( "Error reading serial data from laser: \n{0}", ex.Message ) );
				throw new Exception( "Error reading serial data from laser.", ex );
			}

			return byteBuf;
		}
    #endregion

		#region IRLaserCtrl Members

		protected override void RunConnect()
		{
			lock( this )
			{
				try
				{
					LogLine( "++Connect()++" );
					
					m_serialPort.Open();
					m_serialPort.ReadTimeout = ( int )TimeSpan.FromSeconds( 2 ).TotalMilliseconds;
					m_serialPort.WriteTimeout = ( int )TimeSpan.FromSeconds( 2 ).TotalMilliseconds;
					Thread.Sleep( 300 );

					if( !this.TestConnection() )
					{
						throw new Exception( "Unable to verify connection to Laser device." );
					}
					// Reset to false on each successful connect.
					this.m_dgSetOnce = false;
					LogLine( "--Connect:ok--" );
				}
				catch( Exception ex )
				{
					// Any failure, including a failed TestConnection, closes the port so
					// IsConnected reports false; errors from Close are ignored so the original
					// failure is the one wrapped and rethrown.
					try
					{
						m_serialPort.Close();
					}
					catch { }

					LogLine( ex );
					LogLine( "--Connect:fail--" );
					throw new Exception( "Error connecting to laser.", ex );
				}
			}
		}

		public override void Disconnect()
		{
			lock( this )
			{
				try
				{
					LogLine( "++Disconnect()++" );

					// StopLaser and Shutdown run while the port is still open; if either throws,
					// Close is skipped and the exception is rethrown wrapped.
					StopLaser();
					Shutdown();
					m_serialPort.Close();

					LogLine( "--Disconnect:ok--" );
				}
				catch( Exception ex )
				{
					LogLine( ex );
					LogLine( "--Disconnect:fail--" );
					throw new Exception( "Error disconnecting from laser.", ex );
				}
			}
		}

		/// <summary>
		/// Reports only whether the port is open, not whether the device answers.
		/// </summary>
		public override bool IsConnected()
		{
			lock( this )
			{
				return m_serialPort.IsOpen;
			}
		}
		#endregion
	}

}
