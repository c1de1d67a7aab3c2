/*
 * Stands in for a continuous-wave source that has no device to drive: connecting only sets a flag,
 * and startup, shutdown, emission and tuning calls do nothing. The class reports fixed traits
 * instead: continuous wave, not pulsed, not tunable, one emit mode (CW) and one bandwidth
 * (Broadband).
 */
namespace Lorvovia.IRLaserCtrl {
  using System;
  using System.Collections.Generic;
  using System.Reflection;
  using System.Xml.Serialization;
  
  public class IRLaserCtrlSynchrotron : IRLaserCtrl {
    #region Configuration

    [Serializable]
    [XmlType(TypeName = "Synchrotron")]
    public new class Configuration : LaserConfig {
      public Configuration() { }
    }

    #endregion

    /// <summary>
    /// The only state. RunConnect sets it, Disconnect clears it and IsConnected reads it.
    /// </summary>
    bool connected;

    public IRLaserCtrlSynchrotron() {
    }

    public override ConfigFileLaser.LaserType LaserType {
      get { return ConfigFileLaser.LaserType.SYNCHROTRON; }
    }

    #region Laser connect/disconnect methods.

    protected override void RunConnect() {
      connected = true;
    }

    public override void Disconnect() {
      connected = false;
    }

    public override bool IsConnected() {
      return connected;
    }

    /// <summary>
    /// Returns true even before RunConnect, since no device is queried.
    /// </summary>
    public override bool TestConnection() {
      return true;
    }

    #endregion

    #region IDisposable methods.

    #endregion

    #region Laser control methods

    protected override void RunStartup( System.Threading.EventWaitHandle cxEvent = null ) {
    }

    protected override void RunShutdown() {
    }

    #endregion

    #region Laser specific methods.

    protected override void RunStartLaser() {
    }

    protected override void RunStopLaser() {
    }

    public override bool IsPulsed => false;

    public override bool IsCW => true;

    public override bool IsTunable => false;

    public override EmitMode GetEmitMode() {
      try {
        var _mode = EmitMode.CW;

        return _mode;
      }
      catch ( Exception ex ) {
        LogLine( ex );
        LogLine( "--" + MethodBase.GetCurrentMethod().Name + ":fail--" );
        throw new Exception( "Failed to determine laser emit mode.", ex );
      }
   }

    /// <summary>
    /// Each read builds a new one-element array, so callers get the same single mode that
    /// GetEmitMode reports.
    /// </summary>
    public override IEnumerable<EmitMode> SupportedEmitModes {
      get {
        return new EmitMode[] { EmitMode.CW };
      }
    }

    public override IEnumerable<Bandwidth> SupportedBandwidths {
      get {
        return new Bandwidth[] { Bandwidth.Broadband };
      }
    }

    /// <summary>
    /// Ignores every argument and does nothing, which matches IsTunable being false.
    /// </summary>
    public override void ASyncSetWavelength( double invCm, DGMode dgMode, int m12 ) {
    }

    public override void ASyncSetWaveLengthComplete() {
    }

    #endregion
    }
}
