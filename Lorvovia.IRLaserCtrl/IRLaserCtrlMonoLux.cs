namespace Lorvovia.IRLaserCtrl {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Text;
  using System.Reflection;
  using System.Threading;
  using System.Xml.Serialization;

  using MonoLux = MonoLux.SDK;

  /// <summary>
  /// Drives a laser through the MonoLux SDK. Every operation locks this instance, and a non-null
  /// monoLux is the only thing that counts as connected.
  /// </summary>
  public class IRLaserCtrlMonoLux : IRLaserCtrl {
    #region Configuration

    [XmlType(TypeName = "MonoLux")]
    public new class Configuration : LaserConfig {
      public Configuration() {
        // Default command timeout of one minute. XML deserialization sets properties after this
        // constructor, so a configured value replaces it.
        CommandTimeout = TimeSpan.FromMinutes(1);
      }
    }

    #endregion

    Configuration config = null;

    MonoLuxControl monoLux = null;

    public IRLaserCtrlMonoLux() {
    }

    public override ConfigFileLaser.LaserType LaserType {
      get { return ConfigFileLaser.LaserType.PRANALYTICA_MONOLUX; }
    }

    #region Laser connect/disconnect methods.

    protected override void RunConnect() {
      lock ( this ) {
        try {
          LogLine( "++Connect()++" );
          // Must deserialize as this class. A configuration for another laser type yields null and
          // Connect fails.
          this.config = this.m_fileLaserConfig.Laser as Configuration;
          if ( this.config == null ) {
            throw new Exception( "No MonoLux laser configuration was located." );
          }

          // The constructor opens the SDK and tunes to the device's default manual wavenumber. If
          // it throws, monoLux is never assigned.
          monoLux = new MonoLuxControl(this);

          LogLine( "--Connect:ok--" );
        }
        catch ( Exception e ) {
          // Cleanup errors are swallowed so that the connect error is the one rethrown. monoLux
          // always ends null, so IsConnected reports false.
          try {
            if ( monoLux != null ) { monoLux.Dispose(); }
          }
          catch { }
          finally {
            monoLux = null;
          }
          

          LogLine( e );
          LogLine( "--Connect:fail--" );

          throw new Exception( "Error connecting to laser.", e );
        }
      }
    }

    public override void Disconnect() {
      lock ( this ) {
        try {
          LogLine( "++Disconnect()++" );

          // Stopping and shutdown both require a connection, so they run before the control object
          // is disposed and cleared.
          StopLaser();
          Shutdown();

          if ( monoLux != null ) { monoLux.Dispose(); }
          
          LogLine( "--Disconnect:ok--" );
        }
        catch ( Exception e ) {
          LogLine( e );
          LogLine( "--Disconnect:fail--" );
          
          throw new Exception( "Error disconnecting from laser.", e );
        }
        finally {
          // Cleared even when stopping or disposal threw, so a failed disconnect still reports
          // disconnected.
          monoLux = null;
        }
      }
    }

    public override bool IsConnected() {
      lock ( this ) {
        // No device call; this only checks that the control object exists.
        return monoLux != null;
      }
    }

    public override bool TestConnection() {
      try {
        LogLine( "++TestConnection()++" );

        lock ( this ) {
          // IsConnected takes the same lock again. Monitor locks are reentrant, so this cannot
          // deadlock.
          if ( IsConnected() ) {
            if ( monoLux == null ) {
              throw new Exception( "MonoLux control object not found." );
            }

            // False means the mode query itself failed. A device that supports only sweep mode
            // throws instead.
            bool result = monoLux.TestConnection();

            LogLine( "--TestConnection:ok--" );

            return result;
          }
        }

        LogLine( "--TestConnection:fail--" );
        
        return false;
      }
      catch ( Exception e ) {
        LogLine( e );
        throw e;
      }
    }

    #endregion

    #region IDisposable methods.

    public override void Dispose() {
      lock ( this ) {
        // Base disposal runs first. The SDK is stopped only if a connection is still open.
        base.Dispose();

        if ( IsConnected() ) {
          Disconnect();
        }
      }
    }

    #endregion

    #region Laser control methods

    protected override void RunStartup( System.Threading.EventWaitHandle cxEvent = null ) {
      try {
        LogLine( "++Startup()++" );

        lock ( this ) {
          if ( !IsConnected() ) {
            throw new Exception( "No connection." );
          }

          // Nothing to send, but the connection check still makes Startup fail when not connected.
          LogLine( "<nothing to do here>" );
          
          LogLine( "--Startup:ok--" );
        }
      }
      catch ( Exception e ) {
        LogLine( string.Format( "--Startup:fail-- : {0}", e.Message ) );

        throw new Exception( "Error starting up laser.", e );
      }
    }

    protected override void RunShutdown() {
      try {
        LogLine( "++Shutdown()++" );

        lock ( this ) {
          if ( !IsConnected() ) {
            throw new Exception( "No connection." );
          }

          LogLine( "<nothing to do here>" );
          
          LogLine( "--Shutdown:ok--" );
        }
      }
      catch ( Exception e ) {
        LogLine( string.Format( "--Shutdown:fail-- : {0}", e.Message ) );

        throw new Exception( "Error shutting down laser.", e );
      }
    }

    #endregion

    #region Laser specific methods.

    protected override void RunStartLaser() {
      try {
        LogLine( "++StartLaser()++" );

        lock ( this ) {
          if ( !IsConnected() ) {
            throw new Exception( "No connection." );
          }

          monoLux.StartEmit();
          
          LogLine( "--StartLaser:ok--" );
        }
      }
      catch ( Exception e ) {
        LogLine( string.Format( "--StartLaser:fail-- : {0}", e.Message ) );

        throw new Exception( "Error starting laser.", e );
      }
    }

    protected override void RunStopLaser() {
      try {
        LogLine( "++StopLaser()++" );

        lock ( this ) {
          if ( !IsConnected() ) {
            throw new Exception( "No connection." );
          }

          monoLux.StopEmit();

          LogLine( "--StopLaser:ok--" );
        }
      }
      catch ( Exception e ) {
        LogLine( string.Format( "--StopLaser:fail-- : {0}", e.Message ) );

        throw new Exception( "Error starting laser.", e );
      }
    }

    public override EmitMode GetEmitMode() {
      try {
        // Always reports external pulse. The device is not queried.
        var _mode = EmitMode.ExternalPulse;
  
        return _mode;
      }
      catch ( Exception ex ) {
        LogLine( ex );
        LogLine( "--" + MethodBase.GetCurrentMethod().Name + ":fail--" );
        throw new Exception( "Failed to determine laser emit mode.", ex );
      }
    }

    public override IEnumerable<EmitMode> SupportedEmitModes {
      get {
        yield return EmitMode.ExternalPulse;
        yield return EmitMode.InternalPulse;
        yield return EmitMode.ExternalTrig;
      }
    }

    public override void ASyncSetWavelength( double invCm, DGMode dgMode, int m12 ) {
      try {
        LogLine( "++ASyncSetWavelength()++" );

        lock ( this ) {
          if ( !IsConnected() ) {
            throw new Exception( "No connection." );
          }

          // The device may clamp the request into its range, so the event reports the wavenumber
          // actually set rather than the one asked for.
          monoLux.TuneTo( invCm );
          invCm = monoLux.Wavenumber;

          FireWavelengthUpdatedEvent( invCm );

          LogLine( "--ASyncSetWavelength:ok--" );
        }
      }
      catch ( Exception e ) {
        LogLine( string.Format( "--ASyncSetWavelength:fail-- : {0}", e.Message ) );

        throw new Exception( "Error setting laser wavelength.", e );
      }
    }

    /// <summary>
    /// ASyncSetWavelength finishes tuning before it returns, so there is nothing left to wait for
    /// here.
    /// </summary>
    public override void ASyncSetWaveLengthComplete() {
    }
    #endregion

    #region -------------------------------MonoLux Control Class-------------------------------
    /// <summary>
    /// Thin wrapper over the SDK calls. isOpen records a successful Initialize so that StopDLL is
    /// called only after one.
    /// </summary>
    sealed class MonoLuxControl : IDisposable {
      #region Enums

      /// <summary>
      /// Values equal the native codes accepted by ConvertNativeToMode. Both means manual and
      /// sweep.
      /// </summary>
      enum Mode : int {
        Manual = 1,
        Sweep = 2,
        Both = 3,
      }

      #endregion

      #region Fields

      bool isOpen = false;
      ILogger log = null;

      #endregion

      #region Constructor and destructor

      /// <summary>
      /// With no logger, every LogLine call is skipped.
      /// </summary>
      public MonoLuxControl() : this( null ) { }

      public MonoLuxControl( ILogger log ) {
        this.log = log;

        try {
          Initialize();
          // isOpen becomes true only after Initialize succeeds. If a later step fails, the catch
          // still closes the SDK.
          isOpen = true;

          double wnManual, wnStart, wnEnd;
          int nSteps;
          TimeSpan timePerPoint;
          GetDefaultValues( out wnManual, out wnStart, out wnEnd, out nSteps, out timePerPoint );

          // Starts from the device's default manual value, so StartEmit has a target before any
          // TuneTo.
          Wavenumber = wnManual;
        }
        catch ( Exception e ) {
          // MonoLux DLL could not be opened.  Try closing it just in case it was somehow left in an open state.
          try {
            LogLine( "MonoLux DLL could not be opened." );
            LogLine( "Attempting DLL close in case it was left open." );
            // Failures here are only logged. The original exception is the one rethrown.
            StopDLL();
            isOpen = false;
          }
          catch ( Exception closeEx ) {
            LogLine( "** That didn't go well... **" );
            LogLine( closeEx );
            LogLine( "Back to the original errors..." );
          }

          throw e;
        }
      }


      #endregion

      #region Properties

      public bool IsEmitting {
        get { return GetEmissionStatus(); }
      }

      /// <summary>
      /// Last wavenumber in cm^-1 accepted by the device, after any coercion.
      /// </summary>
      public double Wavenumber {
        get;
        private set;
      }

      #endregion

      #region Methods

      // Operation control methods.
      public void StartEmit() {
        // The current wavenumber is sent again before starting because manual operation refuses to
        // start without mode parameters (code 6001). Nothing happens if the laser is already
        // emitting.
        if ( !IsEmitting ) {
          TuneTo( this.Wavenumber );
          StartManualOperation();
        }
      }

      public void StopEmit() {
        StopOperation();
      }

      public void TuneTo( double wavenumber ) {
        try {
          // The value may come back changed by coercion. Wavenumber is updated only if the call
          // succeeds.
          SetManualModeParams( ref wavenumber );
          this.Wavenumber = wavenumber;
        }
        catch ( Exception e ) {
          throw e;
        }
      }

      public bool TestConnection() {
        Mode supportedModes;
        try {
          // Any failure to query modes, including an unrecognised mode code, counts as not
          // connected.
          supportedModes = GetModesSupported();
        }
        catch {
          return false;
        }

        switch ( supportedModes ) {
          case Mode.Manual:
          case Mode.Both:
            return true;

          default:
            // A sweep-only device throws here instead of reporting false.
            throw new Exception( "MonoLux laser does not support manual tune mode." );
        }
      }

      #region Logging Methods
      /// <summary>
      /// Logs the text to the log, if one was set.
      /// </summary>
      /// <param name="s">String of text to log.</param>
      private void LogLine( string s ) {
        if ( log != null ) {
          log.LogLine( s );
        }
      }

      /// <summary>
      /// Logs the exception to the log, if one was set.
      /// </summary>
      /// <param name="ex">Exception to log.</param>
      private void LogLine( Exception ex ) {
        if ( log != null ) {
          log.LogLine( ex );
        }
      }
      #endregion

      #region Private Methods

      #region Error Checking Methods

      /// <summary>
      /// Checks for errors in return codes and throws an exception if an error is detected.
      /// </summary>
      private void CheckForErrors( int ErrStatus, int ErrCode, string ErrMsg ) {
        // Only ErrStatus decides failure. ErrCode and the message only shape the exception text.
        if ( IsError( ErrStatus ) ) {
          try {
            // The SDK's own message wins; the code table is used only when the message is blank.
            // Example: code 6005 with an empty message gives "6005 : Wavelength and or No of Steps
            // out of range error".
            if ( string.IsNullOrWhiteSpace( ErrMsg ) ) {
              ErrMsg = string.Format( "{0} : ", ErrCode );

              switch ( ErrCode ) {
                #region ERROR INFO FROM USB DESIGN DOC REVA

                // Control board errors.
                case 5000: ErrMsg += "Config File Missing / Config File Read Error"; break;
                case 5001: ErrMsg += "Board Serial Number Mismatch"; break;
                case 5015: ErrMsg += "Error Opening Connection to USB Control board"; break;
                case 5016: ErrMsg += "Unable to Locate USB Control board"; break;
                case 5024: ErrMsg += "Mode not supported"; break;

                // DLL errors.
                case 6000: ErrMsg += "Unable to perform selected action as Laser operation is in progress."; break;
                case 6001: ErrMsg += "Unable to start Manual mode operation as the mode parameter is not set."; break;
                case 6002: ErrMsg += "Unable to start sweep mode operation as the mode parameters are not set."; break;
                case 6003: ErrMsg += "Unable to execute the function as DLL initialization function is not executed."; break;
                case 6004: ErrMsg += "Error stopping the Laser operation."; break;
                case 6005: ErrMsg += "Wavelength and or No of Steps out of range error"; break;

                // Default cases.
                default: if ( ErrCode >= 7000 ) {
                    ErrMsg += "Unknown USB control board error.";
                  }
                  else {
                    ErrMsg += "Unknown error.";
                  }

                  break;
                #endregion
              }
            }
          }
          catch ( Exception e ) {
            LogLine("** There was an error inside the 'CheckForErrors' method. **");
            LogLine(e);
          }

          throw new Exception( ErrMsg );
        }
      }

      /// <summary>
      /// Checks to see if there was an error on calling the MonoLux SDK function.
      /// </summary>
      /// <param name="ErrStatus">SDK call error status.</param>
      /// <returns>True if there was an error.</returns>
      private bool IsError( int ErrStatus ) {
        // Zero is success; any other status, negative included, is an error.
        const int NoError = 0;

        return ( ErrStatus != NoError );
      }

      /// <summary>
      /// Checks to see if the wavelength was coerced to within bounds.
      /// </summary>
      /// <param name="CoercedStatus">SDK call coerced status.</param>
      private bool IsCoerced( uint CoercedStatus ) {
        // Any non-zero flag means the device changed the requested values.
        return ( CoercedStatus != 0 );
      }

      #endregion

      #region Conversion Methods

      /// <summary>
      /// Converts the native MonoLux emission status to a boolean.
      /// </summary>
      /// <param name="status">Native MonoLux enum value.</param>
      private bool ConvertNativeToEmissionStatus( int status ) {
        return ( status != 0 );
      }

      /// <summary>
      /// Converts the wavenumber to a float value needed for the MonoLux library.
      /// </summary>
      /// <param name="wavenumber">Wavenumber in units of cm^-1.</param>
      /// <returns>Native MonoLux compatible number value.</returns>
      private float ConvertWavenumberToNative( double wavenumber ) {
        // 10000 divided by a wavenumber in cm^-1 gives a wavelength in micrometres, e.g. 2000
        // cm^-1 -> 5 µm. A zero wavenumber yields infinity rather than an exception.
        return Convert.ToSingle( 10000 / wavenumber );
      }

      /// <summary>
      /// Converts the native MonoLux number type to a wavenumber.
      /// </summary>
      /// <param name="native">Native MonoLux float value.</param>
      /// <returns>C# compatible wavenumber value.</returns>
      private double ConvertNativeToWavenumber( float native ) {
        // Inverse of the above, e.g. 5 µm -> 2000 cm^-1. Passing through float means a round trip
        // can differ in the last digits.
        return 10000 / Convert.ToDouble( native );
      }

      /// <summary>
      /// Converts a timespan to a MonoLux library compatible format.
      /// </summary>
      /// <param name="timespan">C# timespan to be converted.</param>
      /// <returns>Native MonoLux compatible number value.</returns>
      private ushort ConvertTimespanToNative( TimeSpan timespan ) {
        // Rounds to whole milliseconds. Negative spans or spans above 65535 ms (about 65.5 s)
        // throw OverflowException.
        return Convert.ToUInt16( timespan.TotalMilliseconds );
      }

      /// <summary>
      /// Converts the native MonoLux time number format into a TimeSpan.
      /// </summary>
      /// <param name="native">Native number value.</param>
      /// <returns>C# compatible TimeSpan.</returns>
      private TimeSpan ConvertNativeToTimespan( ushort native ) {
        return TimeSpan.FromMilliseconds( Convert.ToDouble( native ) );
      }

      /// <summary>
      /// Converts the native MonoLux mode to a .NET enum.
      /// </summary>
      /// <param name="native">Native MonoLux mode status.</param>
      /// <returns>C# compatible Mode.</returns>
      private Mode ConvertNativeToMode( uint native ) {
        switch ( native ) {
          case 1: return Mode.Manual;
          case 2: return Mode.Sweep;
          case 3: return Mode.Both;
          // Any other code, including 0, throws. TestConnection turns that into false.
          default: throw new ArgumentOutOfRangeException( "native supported mode" );
        }
      }

      #endregion

      #region API Wrapper Methods

      /// <summary>
      /// Wrapper method for the 'GetDefaultValues' MonoLux library function.
      /// </summary>
      /// <param name="wnManual">Default manual wavenumber.</param>
      /// <param name="wnStart">Default sweep start wavenumber.</param>
      /// <param name="wnEnd">Default sweep end wavenumber.</param>
      /// <param name="nSteps">Default sweep number of steps.</param>
      /// <param name="timePerPoint">Default sweep time per point.</param>
      private void GetDefaultValues( out double wnManual, out double wnStart, out double wnEnd, out int nSteps, out TimeSpan timePerPoint ) {
        try {
          // Native return variables.
          float valManual = 0;
          MonoLux.TD1 valSweep = new MonoLux.TD1();

          // Error variables.
          int ErrStatus = 0, ErrCode = 0;
          // The buffer's capacity is passed with it so the SDK knows how much text it may write.
          StringBuilder ErrMsg = new StringBuilder(512);

          // Call the mangaged dll.
          int retcode = MonoLux.GetDefaultValues( ref valManual, ref valSweep, ref ErrStatus, ref ErrCode, ErrMsg, ErrMsg.Capacity );
          LogLine( string.Format( "MonoLuxSDK.GetDefaultValues( {0}, {1}, {2}, {3}, {4}, {5} ) = {6}", valManual, valSweep, ErrStatus, ErrCode, ErrMsg, ErrMsg.Capacity, retcode ) );
          CheckForErrors( ErrStatus, ErrCode, ErrMsg.ToString() );

          // Interpret the default values.
          wnManual = ConvertNativeToWavenumber( valManual );
          wnStart = ConvertNativeToWavenumber( valSweep.StartWavelength );
          wnEnd = ConvertNativeToWavenumber( valSweep.StopWavelength );
          nSteps = valSweep.NoOfSteps;
          timePerPoint = ConvertNativeToTimespan( valSweep.TimePerPoint );

          LogLine( string.Format( "Default values: {0} cm-1, {1} cm-1, {2} cm-1, {3} steps, {4} sec", wnManual, wnStart, wnEnd, nSteps, timePerPoint.TotalSeconds ) );
        }
        catch ( Exception e ) {
          throw new Exception( "'GetDefaultValues' error.", e );
        }
      }

      /// <summary>
      /// Wrapper method for the 'GetEmissionStatus' MonoLux library function.
      /// </summary>
      /// <returns>True if the laser is currently emitting.</returns>
      private bool GetEmissionStatus() {
        try {
          // Call the mangaged dll.
          int valStatus = MonoLux.GetEmissionStatus();
          LogLine( string.Format( "MonoLuxSDK.GetEmissionStatus() = {0}", valStatus ) );
          bool result = ConvertNativeToEmissionStatus( valStatus );
          LogLine( string.Format( "Emission: {0}", ( result ? "On" : "Off" ) ) );

          return result;
        }
        catch ( Exception e ) {
          throw new Exception( "'GetEmissionStatus' error.", e );
        }
      }

      /// <summary>
      /// Wrapper method for the 'GetErrorStatus' MonoLux library function.
      /// </summary>
      private void GetErrorStatus() {
        // Error variables.
        int ErrStatus = 0, ErrCode = 0;
        StringBuilder ErrMsg = new StringBuilder(512);

        try {

          // Call the managed dll.
          int retcode = MonoLux.GetErrorStatus( ref ErrStatus, ref ErrCode, ErrMsg, ErrMsg.Capacity );
          LogLine( string.Format( "MonoLuxSDK.GetErrorStatus( {0}, {1}, {2}, {3} ) = {4}", ErrStatus, ErrCode, ErrMsg, ErrMsg.Capacity, retcode ) );

        }
        catch ( Exception e ) {
          throw new Exception( "'GetErrorStatus' error.", e );
        }
        // Called outside the try, so an error reported by the SDK is thrown as is, not wrapped in
        // the "'GetErrorStatus' error." message.
        CheckForErrors( ErrStatus, ErrCode, ErrMsg.ToString() );
      }

      /// <summary>
      /// Wrapper method for the 'GetModesSupported' MonoLux library function.
      /// </summary>
      /// <returns>Supported modes.</returns>
      private Mode GetModesSupported() {
        try {
          // Call the mangaged dll.
          uint valModes = MonoLux.GetModesSupported();
          LogLine( string.Format( "MonoLuxSDK.GetModesSupported() = {0}", valModes ) );
          
          Mode result = ConvertNativeToMode( valModes );
          LogLine( string.Format( "Supported modes: {0}", result ) );

          return result;
        }
        catch ( Exception e ) {
          throw new Exception( "'GetModesSupported' error.", e );
        }
      }

      /// <summary>
      /// Wrapper method for the 'Initialize' MonoLux library function.
      /// </summary>
      private void Initialize() {
        try {
          // Error variables.
          int ErrStatus = 0, ErrCode = 0;
          StringBuilder ErrMsg = new StringBuilder(512);

          // Complete event to handle initialization crashes in the laser DLL.
          int retcode = 0;
          // Initialize runs on its own thread so that an SDK call that hangs can be given up after
          // ten seconds, instead of blocking Connect forever.
          ManualResetEvent complete = new ManualResetEvent( false );
          Exception initEx = null;
          Thread initializeThread = new Thread( () => {
            try {
              retcode = MonoLux.Initialize( ref ErrStatus, ref ErrCode, ErrMsg, ErrMsg.Capacity );
            }
            catch ( Exception ex ) {
              initEx = ex;
            }
            finally {
              complete.Set();
            }
          } );
          initializeThread.IsBackground = false;
          initializeThread.Priority = ThreadPriority.AboveNormal;
          initializeThread.Start();

          // Wait for the thread to exit.
          if ( !complete.WaitOne( TimeSpan.FromSeconds( 10 ) ) ) {
            LogLine( "MonoLuxSDK.Initialize has crashed." );
            initializeThread.Abort();
            throw new Exception( "MonoLux DLL has crashed.  Check your system configuration." );
          }

          // Call finished, check for errors.
          LogLine( string.Format( "MonoLuxSDK.Initialize( {0}, {1}, {2}, {3} ) = {4}", ErrStatus, ErrCode, ErrMsg, ErrMsg.Capacity, retcode ) );
          // ErrStatus, ErrCode and ErrMsg are read only after the event has been signalled. The
          // worker thread has finished writing them by then.
          CheckForErrors( ErrStatus, ErrCode, ErrMsg.ToString() );
        }
        catch ( Exception e ) {
          throw new Exception( "'Initialize' error.", e );
        }
      }

      /// <summary>
      /// Wrapper method for the SetManualModeParams MonoLux library function.
      /// </summary>
      /// <param name="wn">Input/output field for the wavenumber.</param>
      private void SetManualModeParams( ref double wn ) {
        try {
          // Native input variables.
          float inManual = ConvertWavenumberToNative( wn );

          // Native return variables.
          float outManual = inManual;
          uint valCoerced = 0;
          int ErrStatus = 0, ErrCode = 0;
          StringBuilder ErrMsg = new StringBuilder(512);

          // Call the managed dll.
          int retcode = MonoLux.SetManualModeParams( inManual, ref outManual, ref valCoerced, ref ErrStatus, ref ErrCode, ErrMsg, ErrMsg.Capacity );
          LogLine( string.Format( "MonoLuxSDK.SetManualModeParams( {0}, {1}, {2}, {3}, {4}, {5}, {6} ) = {7}", inManual, outManual, valCoerced, ErrStatus, ErrCode, ErrMsg, ErrMsg.Capacity, retcode ) );
          CheckForErrors( ErrStatus, ErrCode, ErrMsg.ToString() );

          // Check to see if the wavelength was coerced within valid range.
          if ( IsCoerced( valCoerced ) ) {
            // wn is replaced only when the device coerced it. Otherwise the caller's value is kept
            // exactly, not rounded through float.
            wn = ConvertNativeToWavenumber( outManual );
          }

          LogLine( string.Format( "Tuned to: {0} cm-1", wn ) );
        }
        catch ( Exception e ) {
          throw new Exception( "'SetManualModeParams' error.", e );
        }
      }

      /// <summary>
      /// Wrapper method for the 'SetSweepModeParams' MonoLux library function.
      /// </summary>
      /// <param name="wnStart">Input/output field for the sweep start wavenumber.</param>
      /// <param name="wnEnd">Input/output field for the sweep end wavenumber.</param>
      /// <param name="nSteps">Input/output field for the sweep number of steps.</param>
      /// <param name="timePerPoint">Input/output field for the sweep time per point.</param>
      private void SetSweepModeParams( ref double wnStart, ref double wnEnd, ref int nSteps, ref TimeSpan timePerPoint ) {
        // Convert.ToUInt16 throws for a negative step count or one above 65535, before the SDK is
        // called.
        try {
          // Native input variables.
          MonoLux.TD2 inSweep = new MonoLux.TD2() {
            StartWavelength = ConvertWavenumberToNative( wnStart ),
            StopWavelength = ConvertWavenumberToNative( wnEnd ),
            NoOfSteps = Convert.ToUInt16( nSteps ),
            TimePerPoint = ConvertTimespanToNative( timePerPoint ),
          };

          // Native return variables.
          MonoLux.TD2 outSweep = new MonoLux.TD2();
          uint valCoerced = 0;
          int ErrStatus = 0, ErrCode = 0;
          StringBuilder ErrMsg = new StringBuilder(512);

          // Call the managed dll.
          int retcode = MonoLux.SetSweepModeParams( ref inSweep, ref outSweep, ref valCoerced, ref ErrStatus, ref ErrCode, ErrMsg, ErrMsg.Capacity );
          LogLine( string.Format( "MonoLuxSDK.SetSweepModeParams( {0}, {1}, {2}, {3}, {4}, {5}, {6} ) = {7}", inSweep, outSweep, valCoerced, ErrStatus, ErrCode, ErrMsg, ErrMsg.Capacity, retcode ) );
          CheckForErrors( ErrStatus, ErrCode, ErrMsg.ToString() );

          // Check to see if the wavelength was coerced within valid range.
          if ( IsCoerced( valCoerced ) ) {
            // On coercion all four values are taken from the device, not just the out-of-range
            // one.
            wnStart = ConvertNativeToWavenumber( outSweep.StartWavelength );
            wnEnd = ConvertNativeToWavenumber( outSweep.StopWavelength );
            nSteps = outSweep.NoOfSteps;
            timePerPoint = ConvertNativeToTimespan( outSweep.TimePerPoint );
          }

          LogLine( string.Format( "Start: {0} cm-1, End: {1} cm-1, Steps: {2}, Duration: {3} sec", wnStart, wnEnd, nSteps, timePerPoint.TotalSeconds ) );
        }
        catch ( Exception e ) {
          throw new Exception( "'SetSweepModeParams' error.", e );
        }
      }

      /// <summary>
      /// Wrapper method for the 'StartManualOperation' MonoLux library function.
      /// </summary>
      private void StartManualOperation() {
        try {
          // Error variables.
          int ErrStatus = 0, ErrCode = 0;
          StringBuilder ErrMsg = new StringBuilder(512);

          // Call the mangaged dll.
          int retcode = MonoLux.StartManualOperation( ref ErrStatus, ref ErrCode, ErrMsg, ErrMsg.Capacity );
          LogLine( string.Format( "MonoLuxSDK.StartManualOperation( {0}, {1}, {2}, {3} ) = {4}", ErrStatus, ErrCode, ErrMsg, ErrMsg.Capacity, retcode ) );
          CheckForErrors( ErrStatus, ErrCode, ErrMsg.ToString() );
          // After a successful start this blocks the caller for 5.25 s, and the instance lock with
          // it when called through StartLaser. An error reported by the SDK skips the wait.
          Thread.Sleep( TimeSpan.FromSeconds( 5.25 ) );
        }
        catch ( Exception e ) {
          throw new Exception( "'StartManualOperation' error.", e );
        }
      }

      /// <summary>
      /// Wrapper method for the 'StartSweepOperation' MonoLux library function.
      /// </summary>
      private void StartSweepOperation() {
        try {
          // Error variables.
          int ErrStatus = 0, ErrCode = 0;
          StringBuilder ErrMsg = new StringBuilder(512);

          // Call the mangaged dll.
          int retcode = MonoLux.StartSweepOperation( ref ErrStatus, ref ErrCode, ErrMsg, ErrMsg.Capacity );
          LogLine( string.Format( "MonoLuxSDK.StartSweepOperation( {0}, {1}, {2}, {3} ) = {4}", ErrStatus, ErrCode, ErrMsg, ErrMsg.Capacity, retcode ) );
          CheckForErrors( ErrStatus, ErrCode, ErrMsg.ToString() );
        }
        catch ( Exception e ) {
          throw new Exception( "'StartSweepOperation' error.", e );
        }
      }

      /// <summary>
      /// Wrapper method for the 'StopDLL' MonoLux library function.
      /// </summary>
      private void StopDLL() {
        try {
          // Error variables.
          int ErrStatus = 0, ErrCode = 0;
          StringBuilder ErrMsg = new StringBuilder(512);

          // Call the mangaged dll.
          int retcode = MonoLux.StopDLL( ref ErrStatus, ref ErrCode, ErrMsg, ErrMsg.Capacity );
          LogLine( string.Format( "MonoLuxSDK.StopDLL( {0}, {1}, {2}, {3} ) = {4}", ErrStatus, ErrCode, ErrMsg, ErrMsg.Capacity, retcode ) );
          CheckForErrors( ErrStatus, ErrCode, ErrMsg.ToString() );
        }
        catch ( Exception e ) {
          throw new Exception( "'StopDLL' error.", e );
        }
      }

      /// <summary>
      /// Wrapper method for the 'StopOperation' MonoLux library function.
      /// </summary>
      private void StopOperation() {
        try {
          // Error variables.
          int ErrStatus = 0, ErrCode = 0;
          StringBuilder ErrMsg = new StringBuilder(512);

          // Call the mangaged dll.
          int retcode = MonoLux.StopOperation( ref ErrStatus, ref ErrCode, ErrMsg, ErrMsg.Capacity );
          LogLine( string.Format( "MonoLuxSDK.StopOperation( {0}, {1}, {2}, {3} ) = {4}", ErrStatus, ErrCode, ErrMsg, ErrMsg.Capacity, retcode ) );
          CheckForErrors( ErrStatus, ErrCode, ErrMsg.ToString() );
        }
        catch ( Exception e ) {
          throw new Exception( "'StopOperation' error.", e );
        }
      }

      #endregion

      #endregion

      #endregion

      #region IDisposable methods
      public void Dispose() {
        try {
          // StopDLL runs only after a successful Initialize. isOpen is cleared even if it throws,
          // so a second Dispose does nothing.
          if ( isOpen ) {
            StopDLL();
          }
        }
        catch ( Exception e ) {
          throw new Exception( "Error 'disposing' of MonoLux control object.", e );
        }
        finally {
          isOpen = false;
        }
      }
      #endregion
    }
    #endregion
  }
}
