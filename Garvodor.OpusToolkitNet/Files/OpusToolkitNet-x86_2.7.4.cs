namespace Garvodor.OpusToolkitNet.Files {
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;

/// <summary>Class responsible for restoring and cloning OPUS spectra files</summary>
public class SpectrumFiles {
  #region Private declarations
  private bool _mBooUnloadFile = true;  //Default to true, if unloading required set to false and call unload method yourself
  private UInt16 _mUinCloneCount;
  private string _mStrDatablock;
  #endregion

  #region Public Properties
  /// <summary>
  /// Sets the clone count for this file
  /// </summary>
  /// <remarks>Optional property</remarks>
  public UInt16 CloneCount {
    get { return _mUinCloneCount; }
    set { _mUinCloneCount = value; }
  }

  /// <summary>
  /// Sets the data block for this file
  /// </summary>
  /// <remarks>Optional property</remarks>
  public string Datablock {
    get { return _mStrDatablock; }
    set { _mStrDatablock = value; }
  }

  /// <summary>
  /// Sets the unload file property
  /// </summary>
  public bool UnloadFile {
    set { _mBooUnloadFile = value; }
  }
  #endregion

  #region Public methods
  /// <summary>
  /// Restores data block to it's original spectra data
  /// </summary>
  /// <param name="spectraFile">Full path to the OPUS spectra file</param>
  /// <remarks>Refer to the unload file property for internal unload file manipulation</remarks>
  /// <exception cref="OpusException">exception thrown.</exception>
  /// <exception cref="FileNotFoundException">file does not exist.</exception>
  public void UndoChanges(string spectraFile) {
    string sCmd = string.Empty;

    //Check for a clone count pre-change
    if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile)) {
      throw new FileNotFoundException(Globals.ERR22, spectraFile);
    }

    try {
      //Does the data block name exist yet
      if (String.IsNullOrEmpty(_mStrDatablock)) {
        //Go and get it
        Datablocks.GetDataBlock gdbList = new Datablocks.GetDataBlock {CloneCount = _mUinCloneCount, UnloadFile = false};
        gdbList.GetDatablock(spectraFile);
        _mStrDatablock = gdbList.DatablockName;
      }

      string sSpectraFile = Functions.FormatFilename(spectraFile, _mUinCloneCount, _mStrDatablock);
      sCmd = String.Format("Restore ([{0}], {{}});", sSpectraFile);
      var od = new OPUSDde();
      string sResult = od.SendDde(sCmd);

      if (!Functions.CheckResult(ref sResult)) {
        throw new OpusException(sCmd, sResult);
      }
    }
    catch (Exception e) {
      e.Data.Add("spectraFile", spectraFile);
      e.Data.Add("Files.SpectrumFiles.UndoChanges", sCmd);
      throw;
    }
    finally {
      //Make sure file is unloaded if the property has been set
      if (_mBooUnloadFile) {
        var ufl = new UnloadFiles();
        ufl.UnloadFile(spectraFile, _mUinCloneCount);
      }
    }
  }

  /// <summary>
  /// Clones a file 
  /// </summary>
  /// <param name="spectraFile">Full path to the OPUS spectra file</param>
  /// <param name="cloneCopy">boolean - create a cloned copy</param>
  /// <remarks>  Refer to the unload file property for internal unload file manipulation
  /// The value of the orginial clone count of the file has been overwritten</remarks>
  /// <exception cref="OpusException">exception thrown.</exception>
  /// <exception cref="FileNotFoundException">file does not exist.</exception>
  public void CloneFile(string spectraFile, bool cloneCopy) {
    string sCmd = string.Empty;

    //Check for a clone count pre-change
    if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile)) {
      throw new FileNotFoundException(Globals.ERR22, spectraFile);
    }

    try {
      //Does the data block name exist yet
      if (String.IsNullOrEmpty(_mStrDatablock)) {
        //Go and get it
        Datablocks.GetDataBlock gdbList = new Datablocks.GetDataBlock {CloneCount = _mUinCloneCount, UnloadFile = false};
        gdbList.GetDatablock(spectraFile);
        _mStrDatablock = gdbList.DatablockName;
      }

      string sSpectraFile = Functions.FormatFilename(spectraFile, _mUinCloneCount, _mStrDatablock);
      sCmd = String.Format("CloneOrig ([{0}], {{}});", sSpectraFile);

      if (cloneCopy) {
        sCmd = String.Format("CopyClone ([{0}], {{}});", sSpectraFile);
      }

      var od = new OPUSDde();
      string sResult = od.SendDde(sCmd);

      if (!Functions.CheckResult(ref sResult)) {
        throw new OpusException(sCmd, sResult);
      }

      _mUinCloneCount = Functions.ExtractCloneCount(sResult, 3);
    }
    catch (Exception e) {
      e.Data.Add("spectraFile", spectraFile);
      e.Data.Add("cloneCopy", cloneCopy);
      e.Data.Add("Files.SpectrumFiles.CloneFile", sCmd);
      throw;
    }
    finally {
      //Make sure file is unloaded, clones the current data block
      if (_mBooUnloadFile) {
        var ufl = new UnloadFiles();
        ufl.UnloadFile(spectraFile, _mUinCloneCount); 
      }
    }
  }
#endregion
}
}
namespace Garvodor.OpusToolkitNet.Files {
using System;
using System.Diagnostics;
using System.Collections.Generic;

/// <summary>a documentation only class to describe the files namespace</summary>
class NamespaceDoc {}
}
namespace Garvodor.OpusToolkitNet.Diagnostic {
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;

/// <summary>Class responsible for retrieving diagnostics information</summary>
public class Diagnostics {
  #region Private declarations
  private HardwareDiagnosticsStructure _mDiags;
  #endregion

  #region Public Structures
  /// <summary> Used to describe the device diagnostics structure </summary>
  /// <remarks> each byte contains a Warning or Alarm state(0=Ok,1=Warning,2=Alarm)
  ///           SpectrometerStatus = 0 - if all Fields are Ok
  ///                                1 - atleast 1 field = Warning
  ///                                2 - atleast 1 field = Alarm</remarks>
  public struct HardwareDiagnosticsStructure {
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte Laser;
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte Source;
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte Interferometer;
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte Electronics;
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte Automation;
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte Detector;
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte OVP1;
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte OVP2;
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte OVP3;
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte OVP4;
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte OVP5;
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte OVP6;
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte OVP7;
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte OVP8;
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte OVP9;
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte OVP10;
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte OVP11;
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte OVP12;
    /// <summary> 0 = Ok, 1 = Warning, 2 = Alarm </summary>
    public byte DeviceNotReady;
    /// <summary> an overall status(e.g. SpectrometerStatus = 0 - all Ok, 1 = one or more Warning, 2 = one or more Alarms) </summary>
    public int SpectrometerStatus;
    /// <summary> 0 = Ok, 1 = one or more ovp Warnings, 2 = one or more ovp Alarms </summary>
    public byte OvpStatus;
    /// <summary> A List of warning and alarm messages (e.g. Source Alarm)</summary>
    public List<string> Messages;
    /// <summary> Last diagnostic logged date time</summary>
    public DateTime DiagDate;
  }

  /// <summary> Used to describe xpm diagnostics</summary>
  /// <remarks>Each list will/can contain more than one item. All are strings in lists</remarks>
  public struct XpmDiagnosticsStructure {
    /// <summary> list of illegals parameters</summary>
    public List<string> IllegalList;
    /// <summary> list of error messages</summary>
    public List<string> ErrorList;
    /// <summary> list of warning messages</summary>
    public List<string> WarningList;
  }
  #endregion

  #region Public Properties
  /// <summary> Hardware diagnostics information gathered by the last GetFullDiagnostics call </summary>
  public HardwareDiagnosticsStructure DiagnosticsInformation {
    get { return _mDiags; }
  }
  #endregion

  #region Public methods
  /// <summary> Opens the diagnostics window in OPUS, same as using the Device menu item 'Diagnostics...'</summary>
  /// <remarks> None </remarks>
  /// <exception cref="OpusException">exception thrown.</exception>
  public void DisplayDiagnosticsDialog() {
    try {
      OPUSDde od = new OPUSDde();
      string result = od.SendDde("Diagnosis (0,{});");

      if (!Functions.CheckResult(ref result)) {
        throw new OpusException("Diagnosis (0,{});", result);
      }
    }
    catch (Exception e) {
      e.Data.Add("Diagnostic.Diagnostics.DisplayDiagnosticsDialog", "Diagnosis (0,{});");
      throw;
    }
  }

  /// <summary> Refreshes(updates) diagnostics in OPUS, same as using the Device menu item 'Refresh Diagnostics'</summary>
  /// <remarks> None </remarks>
  /// <exception cref="OpusException">exception thrown.</exception>
  /// <remarks> none</remarks>
  public void RefreshDiagnostics() {
    OPUSDde od = new OPUSDde();
    od.SendDde("Diagnosis (0,{DGS=1});");
  }

  /// <summary> Checks or validates an xpm file </summary>
  /// <param name="xpmFile">Path to the xpm file</param>
  /// <param name="xpmDiags">XpmDiagnosticsStructure structure</param>
  /// <exception cref="OpusException">exception thrown.</exception>
  /// <remarks>Three lists available in the XpmDiagnosticsStructure
  /// IllegalList = illegal parameters list
  /// ErrorList = error messages list
  /// WarningList = warning messages list</remarks>
  public void CheckXpmFile(string xpmFile, out XpmDiagnosticsStructure xpmDiags) {
    string sCmd = string.Empty;
    xpmDiags = new XpmDiagnosticsStructure {
        IllegalList = new List<string>(),
        ErrorList = new List<string>(),
        WarningList = new List<string>()
    };

    if (!File.Exists(xpmFile)) {
      throw new FileNotFoundException(Globals.ERR22, xpmFile);
    }

    try {
      sCmd = String.Format("SendCommand (0, {{UNI='CHECKPARMS XPM={0}'}});", xpmFile);
      OPUSDde od = new OPUSDde();
      string result = od.SendDde(sCmd);

      if (!Functions.CheckResult(ref result)) {
        throw new OpusException(sCmd, result);
      }

      //All lists returned are on the 5th line
      //String lists are contained below - we only need
      //that specific line (if it is there)
      string[] sResult = result.Split('\n');
      for (int i = 5; i < sResult.GetUpperBound(0); i++) {
        string sLine = sResult[i];

        if (sLine.Contains("Illegal:")) {
          xpmDiags.IllegalList.Add(ParseIllegal(sLine, "Illegal:"));
        }
        if (sLine.Contains("Error:")) {
          xpmDiags.ErrorList.Add(ParseIllegal(sLine, "Error:"));
        }
        if (sLine.Contains("Warning:")) {
          xpmDiags.WarningList.Add(ParseIllegal(sLine, "Warning:"));
        }
      }
    }
    catch (Exception e) {
      e.Data.Add("xpmFile", xpmFile);
      e.Data.Add("Diagnostic.Diagnostics.CheckXpmFile", sCmd);
      throw;
    }
  }

  /// <summary>
  /// Calls and populates the device diagnoistics structure
  /// </summary>
  /// <remarks> Following DDE commands are used: DIAG_STATUS
  ///                                            DIAG_STATUS MESSAGE
  ///                                            DIAG_STATUS WARNING
  ///                                            DIAG_STATUS ALARM</remarks>
  public void GetFullDiagnostics() {
    var diags = new HardwareDiagnosticsStructure {
        Automation = 0,
        Detector = 0,
        Electronics = 0,
        Interferometer = 0,
        Laser = 0,
        Source = 0,
        OVP1 = 0,
        OVP2 = 0,
        OVP3 = 0,
        OVP4 = 0,
        OVP5 = 0,
        OVP6 = 0,
        OVP7 = 0,
        OVP8 = 0,
        OVP9 = 0,
        OVP10 = 0,
        OVP11 = 0,
        OVP12 = 0,
        DeviceNotReady = 0,
        SpectrometerStatus = -1,
        OvpStatus = 0,
        Messages = new List<string>(),
        DiagDate = DateTime.Now
    };

    //Check Spectrometer Status is initially OK (e.g. '0')
    diags.SpectrometerStatus = GetDiagnosticStatus();
    if (diags.SpectrometerStatus < 0) {
      //No need to go any further since we have an error of some description 
      _mDiags = diags;
      return;
    }

    //Grab the list of messages
    try { diags.Messages = GetStatusMessage(); } catch { /*eat it*/ }

    //Grab any warnings first
    GetDiagWarnings(ref diags);

    //now grab any alarms if any exist
    GetDiagWarnings(ref diags, false);

    //Quick skim through for any OVPs
    GetOVPStatus(ref diags);

    //Now look for an overall position
    GetSpectrometerStatus(ref diags);

    //Update the parameter -- our internal diagnostics structure
    _mDiags = diags;
  }
  #endregion

  #region Private methods
  /// <summary>
  /// retrieve the device error/diagnostics
  /// </summary>
  /// <returns>
  /// SpectrometerStatus? integer
  /// 0 = all Ok
  /// 1 = one or more Warning
  /// 2 = one or more Alarms
  /// -1 = Some other unforeseen error</returns>
  /// <exception cref="OpusException">exception thrown.</exception>
  /// <remarks> None </remarks>
  public sbyte GetDiagnosticStatus() {
    try {
      OPUSDde od = new OPUSDde();
      string result = od.SendDde("DIAG_STATUS");

      if (!Functions.CheckResult(ref result)) {
        throw new OpusException("DIAG_STATUS", result);
      }

      sbyte isSpectrometerStatus;
      if (!sbyte.TryParse(Functions.ExtractResult(result, 1), System.Globalization.NumberStyles.Any,
          System.Globalization.CultureInfo.InvariantCulture, out isSpectrometerStatus)) {
        isSpectrometerStatus = -2;
      }

      return isSpectrometerStatus;
    }
    catch (OpusException) {
      return -2;
    }
    catch (Exception) {
      return -2;
    }
  }

  /// <summary>
  /// Get the list of device diagnostics status messages
  /// </summary>
  /// <returns>
  /// List of strings e.g. Source Alarm, Laser Warning
  /// </returns>
  /// <exception cref="OpusException">exception thrown.</exception>
  /// <remarks> None </remarks>
  public List<string> GetStatusMessage() {
    try {
      OPUSDde od = new OPUSDde();
      string result = od.SendDde("DIAG_STATUS MESSAGE");

      var isMessages = new List<string>();
      if (!Functions.CheckResult(ref result)) {
        throw new OpusException("DIAG_STATUS MESSAGE", result);
      }

      string[] sResult = result.Split('\n');
      for (int i = 1; i < sResult.GetUpperBound(0); i++) {
        string sMsg = GetValueItem(sResult[i]);
        if (!String.IsNullOrEmpty(sMsg.Trim())) {
          isMessages.Add(sMsg);
        }
      }

      return isMessages;
    }
    catch (Exception e) {
      e.Data.Add("Diagnostic.Diagnostics.GetStatusMessage", "DIAG_STATUS MESSAGE");
      throw;
    }
  }

  private string ParseIllegal(string msg, string title) {
    try {
      return msg.Substring(title.Length).Trim();
    }
    catch {
      return "";
    }
  }

  private string GetValueItem(string item) {
    return item.Trim().Replace("Resetable:", "");
  }

  /// <summary>
  /// Retrieves device status warnings and alarms
  /// </summary>
  /// <remarks> None </remarks>
  /// <param name="isWarning">retrieve a warning list when True, otherwise an alarm list</param>
  /// <param name="diags">reference to the HardwareDiagnosticstStructure</param>
  /// <exception cref="OpusException">exception thrown.</exception>
  private void GetDiagWarnings(ref HardwareDiagnosticsStructure diags, bool isWarning = true) {
    string sCmd = string.Empty;

    try {
      sCmd = "DIAG_STATUS WARNING";
      byte diagState = 1; //assume a warning
      if (!isWarning) {
        diagState = 2; //Off for error
        sCmd = "DIAG_STATUS ALARM";
      }

      OPUSDde od = new OPUSDde();
      string result = od.SendDde(sCmd);

      if (!Functions.CheckResult(ref result)) {
        throw new OpusException(sCmd, result);
      }

      int isWarnings;
      int.TryParse(Functions.ExtractResult(result, 1), System.Globalization.NumberStyles.Integer,
          System.Globalization.CultureInfo.InvariantCulture, out isWarnings);
      //No warnings so just bail out
      if (isWarnings == 0) {
        return;
      }

      if ((isWarnings & (1 << 1)) != 0) {
        diags.Laser = diagState;
      }
      if ((isWarnings & (1 << 2)) != 0) {
        diags.Source = diagState;
      }
      if ((isWarnings & (1 << 3)) != 0) {
        diags.Interferometer = diagState;
      }
      if ((isWarnings & (1 << 4)) != 0) {
        diags.Electronics = diagState;
      }
      if ((isWarnings & (1 << 5)) != 0) {
        diags.Automation = diagState;
      }
      if ((isWarnings & (1 << 6)) != 0) {
        diags.Detector = diagState;
      }
      if ((isWarnings & (1 << 7)) != 0) {
        diags.OVP1 = diagState;
      }
      if ((isWarnings & (1 << 8)) != 0) {
        diags.OVP2 = diagState;
      }
      if ((isWarnings & (1 << 9)) != 0) {
        diags.OVP3 = diagState;
      }
      if ((isWarnings & (1 << 10)) != 0) {
        diags.OVP4 = diagState;
      }
      if ((isWarnings & (1 << 11)) != 0) {
        diags.OVP5 = diagState;
      }
      if ((isWarnings & (1 << 12)) != 0) {
        diags.OVP6 = diagState;
      }
      if ((isWarnings & (1 << 13)) != 0) {
        diags.OVP7 = diagState;
      }
      if ((isWarnings & (1 << 14)) != 0) {
        diags.OVP8 = diagState;
      }
      if ((isWarnings & (1 << 15)) != 0) {
        diags.OVP9 = diagState;
      }
      if ((isWarnings & (1 << 16)) != 0) {
        diags.OVP10 = diagState;
      }
      if ((isWarnings & (1 << 17)) != 0) {
        diags.OVP11 = diagState;
      }
      if ((isWarnings & (1 << 18)) != 0) {
        diags.OVP12 = diagState;
      }
      if ((isWarnings & (1 << 20)) != 0) {
        diags.DeviceNotReady = diagState;
      }
    }
    catch (Exception e) {
      e.Data.Add("isWarning", isWarning);
      e.Data.Add("Diagnostic.Diagnostics.GetDiagWarnings", sCmd);
      throw;
    }
  }

  /// <summary>
  /// Retrieves all ovp warnings or alarm state - not specific
  /// </summary>
  /// <remarks> None </remarks>
  /// <param name="diags">reference to the HardwareDiagnosticstStructure</param>
  private void GetOVPStatus(ref HardwareDiagnosticsStructure diags) {
        const byte ok = 0;
        byte ovpStatus = ok;
    //Look for any warnings
    if (diags.OVP1 == 1) {ovpStatus = 1;}
    if (diags.OVP2 == 1) {ovpStatus = 1;}
    if (diags.OVP3 == 1) {ovpStatus = 1;}
    if (diags.OVP4 == 1) {ovpStatus = 1;}
    if (diags.OVP5 == 1) {ovpStatus = 1;}
    if (diags.OVP6 == 1) {ovpStatus = 1;}
    if (diags.OVP7 == 1) {ovpStatus = 1;}
    if (diags.OVP8 == 1) {ovpStatus = 1;}
    if (diags.OVP9 == 1) {ovpStatus = 1;}
    if (diags.OVP10 == 1) {ovpStatus = 1;}
    if (diags.OVP11 == 1) {ovpStatus = 1;}
    if (diags.OVP12 == 1) {ovpStatus = 1;}
    //Look for any alarms
    if (diags.OVP1 == 2) {ovpStatus = 2;}
    if (diags.OVP2 == 2) {ovpStatus = 2;}
    if (diags.OVP3 == 2) {ovpStatus = 2;}
    if (diags.OVP4 == 2) {ovpStatus = 2;}
    if (diags.OVP5 == 2) {ovpStatus = 2;}
    if (diags.OVP6 == 2) {ovpStatus = 2;}
    if (diags.OVP7 == 2) {ovpStatus = 2;}
    if (diags.OVP8 == 2) {ovpStatus = 2;}
    if (diags.OVP9 == 2) {ovpStatus = 2;}
    if (diags.OVP10 == 2) {ovpStatus = 2;}
    if (diags.OVP11 == 2) {ovpStatus = 2;}
    if (diags.OVP12 == 2) {ovpStatus = 2;}

    diags.OvpStatus = ovpStatus;
  }

  /// <summary>
  /// Retrieves overall instrument warning state - not specific
  /// </summary>
  /// <remarks> None </remarks>
  /// <param name="diags">reference to the HardwareDiagnosticstStructure</param>
  private void GetSpectrometerStatus(ref HardwareDiagnosticsStructure diags) {
 
        const byte ok = 0;
        byte sStatus = ok;
    //Look for any warnings
    if (diags.Automation == 1) {sStatus = 1;}
    if (diags.Detector == 1) {sStatus = 1;}
    if (diags.Electronics == 1) {sStatus = 1;}
    if (diags.Interferometer == 1) {sStatus = 1;}
    if (diags.Laser == 1) {sStatus = 1;}
    if (diags.Source == 1) {sStatus = 1;}
    if (diags.DeviceNotReady == 1) {sStatus = 1;}

    //Look for any errors
    if (diags.Automation == 2) {sStatus = 2;}
    if (diags.Detector == 2) {sStatus = 2;}
    if (diags.Electronics == 2) {sStatus = 2;}
    if (diags.Interferometer == 2) {sStatus = 2;}
    if (diags.Laser == 2) {sStatus = 2;}
    if (diags.Source == 2) {sStatus = 2;}
    if (diags.DeviceNotReady == 2) {sStatus = 2;}

    diags.SpectrometerStatus = sStatus;
  }
#endregion
}
}
namespace Garvodor.OpusToolkitNet.Diagnostic {
using System;
using System.Diagnostics;

/// <summary>a documentation only class to describe the diagnostic namespace</summary>
class NamespaceDoc {}
}
namespace Garvodor.OpusToolkitNet.Datablocks {
using System;
using System.Diagnostics;
using System.IO;

/// <summary>Class responsible for check a opus data block exists in the spectra file</summary>
public class CheckDataBlocks {
  #region Private declarations
  private bool _mBooUnloadFile = true;  //Default to true, if unloading required set to false and call unload method yourself
  private int _mIntDatablockStatus;
  private UInt16 _mUinCloneCount;
  #endregion

  #region Public Properties
  /// <summary>
  /// Datablock status
  /// </summary>
  /// <remarks> Datablock status of Error = 0,NotFound = 1,Found = 2</remarks>
  public int DatablockStatus {
    get { return _mIntDatablockStatus; }
  }

  /// <summary>
  /// Sets the unload file property
  /// </summary>
  public bool UnloadFile {
    set { _mBooUnloadFile = value; }
  }

  /// <summary>
  /// Sets the clone count for the file
  /// </summary>
  public UInt16 CloneCount {
    get { return _mUinCloneCount; }
    set { _mUinCloneCount = value; }
  }
  #endregion

  #region Public methods
  /// <summary>
  /// Checks a datablock exists in the spectra file
  /// </summary>
  /// <param name="spectraFile">Full path to the OPUS spectra file</param>
  /// <param name="dataBlock">a valid datablock identifier, e.g. 'AB'</param>
  /// <enum>Please refer to DatablockStatus property</enum>
  /// <remarks> Before making the call to this method, set the Clone Count of the file - note Clone Count for the file will be
  /// set to the cloned position value as a by-product of this method if not already set</remarks>
  /// <exception cref="OpusException">exception thrown.</exception>
  /// <exception cref="FileNotFoundException">file does not exist.</exception>
  public void CheckBlock(string spectraFile, string dataBlock) {
    _mIntDatablockStatus = 0; //Clear out pre-set values
    string sCmd = string.Empty;

    //Check for a clone count pre-change
    if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile)) {
      throw new FileNotFoundException(Globals.ERR1, spectraFile);
    }

    //Guard Clauses to check for NULL or missing attributes
    if (String.IsNullOrEmpty(dataBlock.Trim())) {
      throw new ArgumentException(Globals.ERR5, "dataBlock");
    }

    try {
      if (_mUinCloneCount > 0) {
        string sSpectra = Functions.FormatFilename(spectraFile, _mUinCloneCount);
        sCmd = String.Format("READ_FROM_FILE {0}", sSpectra);
      }
      else {
        sCmd = "READ_FROM_FILE " + spectraFile;
      }

      OPUSDde od = new OPUSDde();
      string result = od.SendDde(sCmd);

      if (!Functions.CheckResult(ref result)) {
        throw new OpusException(sCmd, result);
      }

      _mUinCloneCount = Functions.ExtractCloneCount(result, 2);
      sCmd = "READ_FROM_BLOCK " + dataBlock.ToUpperInvariant();
      result = od.SendDde(sCmd);
      result = Functions.StripBadChars(result).ToUpperInvariant();

      switch (result) {
        case "OK":
          _mIntDatablockStatus = 0;
          break;
        case "BLOCK NOT FOUND":
          _mIntDatablockStatus = 1;
          break;
        default:
          _mIntDatablockStatus = 2;
          break;
      }
    }
    catch (Exception e) {
      e.Data.Add("spectraFile", spectraFile);
      e.Data.Add("dataBlock", dataBlock);
      e.Data.Add("Datablocks.CheckDatablocks.CheckBlock", sCmd);
      throw;
    }
    finally {
      if (_mBooUnloadFile) {
        Files.UnloadFiles ufl = new Files.UnloadFiles();
        ufl.UnloadFile(spectraFile, _mUinCloneCount); 
      }
    }
  }
  #endregion
}
}
namespace Garvodor.OpusToolkitNet.Datablocks {
using System.Collections.Generic;
using System;
using System.Diagnostics;
using System.IO;

/// <summary>Class to retrieve OPUS database blocks</summary>
public class GetDataBlock {
  #region Private declarations
  private string _mStrDatablockName;
  private bool _mBooUnloadFile = true;  //Default to true, if unloading required set to false and call unload method yourself
  private ushort _mUinCloneCount;
  #endregion

  #region Public Properties
  /// <summary>
  /// returns the name of the data block e.g. AB or FT
  /// </summary>
  /// <remarks> None </remarks>
  public string DatablockName {
    get { return _mStrDatablockName; }
  }

  /// <summary>
  /// Sets the unload file property
  /// </summary>
  public bool UnloadFile {
    set { _mBooUnloadFile = value; }
  }

  /// <summary>
  /// Sets the clone count for this file
  /// </summary>
  public ushort CloneCount {
    set { _mUinCloneCount = value; }
  }
  #endregion

  #region Public methods
  /// <summary>
  /// retrieve the name of the OPUS data block in a specified OPUS spectra file
  /// </summary>
  /// <param name="spectraFile">full path to the OPUS file</param>
  /// <returns>String value containing the name of the data block</returns>
  /// <remarks>  Refer to the unload file property for internal unload file manipulation</remarks>
  /// <exception cref="OpusException">exception thrown.</exception>
  /// <exception cref="FileNotFoundException">file does not exist.</exception>
  public void GetDatablock(string spectraFile) {
    _mStrDatablockName = string.Empty;

    if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile)) {
      throw new FileNotFoundException(Globals.ERR1, spectraFile);
    }

    try {
      //Instantiate an instance of LIST_BLOCK to obtain a list of the datablocks
      var isDataBlock = new ListDataBlocks();
      isDataBlock.CloneCount = _mUinCloneCount;
      isDataBlock.UnloadFile = _mBooUnloadFile;
      isDataBlock.ListBlocks(spectraFile);
      List<string> strDataBlocks = isDataBlock.ListOfDatablocks;

      //List block count will still be zero if no blocks are returned
      //Maybe the file is empty - whatever
      if (strDataBlocks.Count == 0) {
        throw new OpusException(Globals.ERR10);
      }

      //take the first available datablock
      _mStrDatablockName = strDataBlocks[0];
    }
    catch (Exception e) {
      e.Data.Add("spectraFile", spectraFile);
      throw;
    }
  }
  #endregion
}
}
namespace Garvodor.OpusToolkitNet.Datablocks {
using System.Collections.Generic;
using System;
using System.Diagnostics;
using System.IO;

/// <summary>Class to retrieve OPUS database blocks</summary>
public class ListDataBlocks {
  #region Private declarations
  private readonly List<string> _mStrlistOfDatablocks = new List<string>();
  private bool _mBooUnloadFile = true; //Default to true, if unloading required set to false and call unload method yourself
  private ushort _mUinCloneCount;
  #endregion

  #region Public Properties
  /// <summary> List of datablocks for the file, e.g. 'AB', 'FT' </summary>
  /// <remarks> None </remarks>
  public List<string> ListOfDatablocks {
    get { return _mStrlistOfDatablocks; }
  }

  /// <summary>
  /// Sets the unload file property
  /// </summary>
  public bool UnloadFile {
    set { _mBooUnloadFile = value; }
  }

  /// <summary>
  /// Sets the clone count for this file
  /// </summary>
  public UInt16 CloneCount {
    get { return _mUinCloneCount; }
    set { _mUinCloneCount = value; }
  }
  #endregion

  #region Public  methods
  /// <summary> retrieve a list of data blocks contained in the spectra file </summary>
  /// <param name="spectraFile">nul terminated string containg full path to the OPUS spectra file</param>
  public void ListBlocks(string spectraFile) {
    _mStrlistOfDatablocks.Clear();
    string sCmd = string.Empty;

    if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile)) {
      throw new FileNotFoundException(Globals.ERR1, spectraFile);
    }

    try {
      if (_mUinCloneCount > 0) {
        sCmd = String.Format("READ_FROM_FILE {0}", Functions.FormatFilename(spectraFile, _mUinCloneCount));
      }
      else {
        sCmd = "READ_FROM_FILE " + spectraFile;
      }

      OPUSDde od = new OPUSDde();
      string result = od.SendDde(sCmd);

      if (!Functions.CheckResult(ref result)) {
        throw new OpusException(sCmd, result);
      }

      _mUinCloneCount = Functions.ExtractCloneCount(result, 2);

      result = od.SendDde("LIST_BLOCKS");
      if (!Functions.CheckResult(ref result)) {
        throw new OpusException("LIST_BLOCKS", result);
      }

      Int32 isListBlockCount;
      int.TryParse(Functions.ExtractResult(result, 2), System.Globalization.NumberStyles.Integer,
        System.Globalization.CultureInfo.InvariantCulture, out isListBlockCount);
      for (int listBlocksCtr = 3; listBlocksCtr < isListBlockCount + 3; listBlocksCtr++) {
        string sListBlocks = Functions.ExtractResult(result, listBlocksCtr);

        if (!String.IsNullOrEmpty(sListBlocks.Trim())) {
          _mStrlistOfDatablocks.Add(sListBlocks);
        }
      }
    }
    catch (Exception e) {
      e.Data.Add("spectraFile", spectraFile);
      e.Data.Add("Datablocks.ListDataBlocks.ListBlocks", sCmd);
      throw;
    }
    finally {
      if (_mBooUnloadFile) {
        Files.UnloadFiles ufl = new Files.UnloadFiles();
        ufl.UnloadFile(spectraFile, _mUinCloneCount);
      }
    }
  }

#endregion
}
}
namespace Garvodor.OpusToolkitNet.Datablocks {
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

/// <summary>Class responsible for overlaying or displaying an opus data block</summary>
public class DatablockDisplay { 
  #region Private methods
  /// <summary> Setup the overlay SET_WINDOW and retrieve the new window identifier </summary>
  /// <param name="dataBlock">a valid datablock identifier, e.g. 'AB'</param>
  /// <param name="windowId">Optional OPUS window id e.g. _22</param>
  /// <param name="spectraFile">Full path to the OPUS spectra file</param>
  /// <param name="cloneCount">Clone count of file</param>
  /// <enum>Nothing</enum>
  /// <remarks> None</remarks>
  /// <exception cref="OpusException">exception thrown.</exception>
  /// <exception cref="FileNotFoundException">file does not exist.</exception>
  /// <exception cref="ArgumentException">no datablock found.</exception>
  private string Setup(string spectraFile, string datablock = "", string windowId = "", UInt16 cloneCount = 0) {
    string blockName = datablock.Trim();

    //Guard Clauses to check for NULL or missing attributes
    if (String.IsNullOrEmpty(datablock)) {
      //The user has not set the datablock so find the first datablock for them
      try {
        var gd = new GetDataBlock {CloneCount = cloneCount, UnloadFile = true};
        gd.GetDatablock(spectraFile);
        blockName = gd.DatablockName;
      }
      catch (Exception) {
        return string.Empty;
      }
    }

    WindowId = windowId.Trim();
    var wid = new Window.WindowId();
    var winId = wid.GetWindowId();
    
    if (String.IsNullOrEmpty(WindowId)) {
      WindowId = winId;
    }

    //Set the window first to ensure the file is same in the window
    string sCmd = "SET_WINDOW " + WindowId;
    var od = new OPUSDde();
    string sResult = od.SendDde(sCmd);

    if (!Functions.CheckResult(ref sResult)) {
      return string.Empty;
    }

    if (cloneCount > 0) {
      sCmd = String.Format("READ_FROM_FILE {0}", Functions.FormatFilename(spectraFile, cloneCount));
    }
    else {
      sCmd = "READ_FROM_FILE " + spectraFile;
    }

    sResult = od.SendDde(sCmd);
    if (!Functions.CheckResult(ref sResult)) {
      return string.Empty;
    }

    //Make sure the datablock is active
    sCmd = "READ_FROM_BLOCK " + blockName;
    sResult = od.SendDde(sCmd);
    if (!Functions.CheckResult(ref sResult)) {
      return string.Empty;
    }

    return winId;
  }

  /// <summary>Removes a displayed data block in OPUS</summary>
  /// <param name="dataBlock">a valid datablock identifier, e.g. 'AB'</param>
  /// <param name="windowId">Optional OPUS window id e.g. _22</param>
  /// <param name="spectraFile">Full path to the OPUS spectra file</param>
  /// <param name="cloneCount">Clone count of file</param>
  /// <remarks> None </remarks>
  /// <exception cref="OpusException">exception thrown.</exception>
  /// <exception cref="FileNotFoundException">file does not exist.</exception>
  /// <exception cref="ArgumentException">no datablock found.</exception>
  public void UnDisplayBlock(string spectraFile, string datablock, string windowId, UInt16 cloneCount) {
    WindowId = string.Empty;
    string sCmd = string.Empty;

    if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile)) {
      throw new FileNotFoundException(Globals.ERR1, spectraFile);
    }

    try {
      string sOriginalWindow = Setup(spectraFile, datablock, windowId, cloneCount);
      var od = new OPUSDde();

      sCmd = "UNDISPLAY_BLOCK " + WindowId;
      string sResult = od.SendDde(sCmd);

      if (!Functions.CheckResult(ref sResult)) {
        throw new OpusException(sCmd, sResult);
      }

      //Make sure original window is active
      sCmd = "SET_WINDOW " + sOriginalWindow;
      od.SendDde(sCmd);
    }
    catch (Exception e) {
      e.Data.Add("spectraFile", spectraFile);
      e.Data.Add("datablock", datablock);
      e.Data.Add("windowId", windowId);
      e.Data.Add("cloneCount", cloneCount);
      e.Data.Add("Datablocks.DatablockDisplay.UnDisplayBlock", sCmd);
      throw;
    }
  }

#endregion

  #region Public methods
  /// <summary>
  /// Sets the window id attribute 
  /// </summary>
  /// <remarks> None </remarks>
  public string WindowId { get; private set; }

  /// <summary>Displays a data block in OPUS</summary>
  /// <param name="dataBlock">a valid datablock identifier, e.g. 'AB'</param>
  /// <param name="color">colour of the datablock, you can use i color properties e.g. Color.Red</param>
  /// <param name="spectraFile">Full path to the OPUS spectra file</param>
  /// <param name="windowId">Optional OPUS window id e.g. _22</param>
  /// <param name="cloneCount">Clone count of file</param>
  /// <remarks> None </remarks>
  /// <exception cref="OpusException">exception thrown.</exception>
  /// <exception cref="FileNotFoundException">file does not exist.</exception>
  /// <exception cref="ArgumentException">no datablock found.</exception>
  public void DisplayBlock(string spectraFile, System.Drawing.Color blockColor, string datablock, string windowId,
                           UInt16 cloneCount) {
    WindowId = string.Empty;
    string sCmd = string.Empty;

    if (!spectraFile.StartsWith("*") && !File.Exists(spectraFile)) {
      throw new FileNotFoundException(Globals.ERR1, spectraFile);
    }

    try {
      string sOriginalWindow = Setup(spectraFile, datablock, windowId, cloneCount);
      var od = new OPUSDde();
      const int bShift = 65536; //result of (int)Math.Pow(2, 16);
      var iColor = (int)(blockColor.B * bShift + blockColor.G * 256 + blockColor.R);

      sCmd = string.Format("DISPLAY_BLOCK {0} {1}", WindowId, iColor.ToString(CultureInfo.InvariantCulture));
      string result = od.SendDde(sCmd);

      if (!Functions.CheckResult(ref result)) {
        throw new OpusException(sCmd, result);
      }

      //Make sure original window is active
      sCmd = "SET_WINDOW " + sOriginalWindow;
      od.SendDde(sCmd);
    }
    catch (Exception e) {
      e.Data.Add("spectraFile", spectraFile);
      e.Data.Add("blockColor", blockColor);
      e.Data.Add("datablock", datablock);
      e.Data.Add("windowId", windowId);
      e.Data.Add("cloneCount", cloneCount);
      e.Data.Add("Datablocks.DatablockDisplay.DisplayBlock", sCmd);
      throw;
    }
  }
#endregion
}
}
namespace Garvodor.OpusToolkitNet.Datablocks {
using System.Diagnostics;

/// <summary>a documentation only class to describe the datablocks namespace</summary>
class NamespaceDoc {}
}
namespace Garvodor.OpusToolkitNet.Commands {
using System;
using System.Diagnostics;
using System.Reflection;

/// <summary>Class responsible for providing a version of the tooklit dll</summary>
public class OpusToolkitNetVersion {
  #region Private declarations
  private static string _productVersion=string.Empty;
  #endregion

  #region Public properties
  public static string DllVersion {
    get { 
      _productVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
      return _productVersion;
    }
  } 
#endregion
}
}
namespace Garvodor.OpusToolkitNet.Commands {
using System;
using System.Diagnostics;

/// <summary>class responsible for obtaining the result of sending a direct command to the OPUS application</summary>
public class DirectCommand {
  #region Private declarations
  private string _mStrCmdResult;
  #endregion

  #region Public Properties
  /// <summary>
  /// Gets the the result string returned by the SEND_COMMAND or external command
  /// [Garvodor.OpusToolkitNet.Commands.DirectCommand].[CommandResult]
  /// </summary>
  public string CommandResult {
    get { return _mStrCmdResult; }
  }
  #endregion

  #region Public methods
  /// <summary>
  /// encapsulates the OPUS SEND_COMMAND command to obtain the result of the command 
  /// spesifed as an argument
  /// </summary>
  /// <param name="command">SEND_COMMAND UNI command e.g. '/U'</param>
  /// <exception cref="OpusException">exception thrown.</exception>
  public void SendDirect(string command) {
    _mStrCmdResult = string.Empty;

    string sCmd = string.Format("COMMAND_LINE SendCommand (0, {{UNI='{0}'}});", command);
    try {
      var od = new OPUSDde();
      string result = od.SendDde(sCmd);

      if (!Functions.CheckResult(ref result)) {
        throw new OpusException(sCmd, result);
      }

      _mStrCmdResult = Functions.ExtractResult(result, 3);
    }
    catch (Exception e) {
      e.Data.Add("command", command);
      e.Data.Add("Commands.DirectCommand.SendDirect", sCmd);
      throw;
    }
  }
  #endregion
}
}
namespace Garvodor.OpusToolkitNet.Commands {
using System;
using System.Diagnostics;

/// <summary>Class reponsible for sending an OPUS command directly via DDE</summary>
public class OpusCommand {
  #region Private declarations
  private string _mStrCommandResult = string.Empty;
  #endregion

  #region Public properties
  /// <summary>
  /// Gets or obtains a result from a OPUS command requested by the user e.g ? or DO_THIS 
  /// [Garvodor.OpusToolkitNet.Commands.OpusCommand].[CommandResult]
  /// </summary>
  public string CommandResult {
    get { return _mStrCommandResult; }
  }
  #endregion

  #region Public methods
  /// <summary>
  /// Sends an OPUS command to the OPUS application and obtains the package output to a 
  /// local string
  /// </summary>
  /// <param name="commandLine">User defined comand to send to the OPUS application e.g. ?</param>
  /// <exception cref="OpusException">exception thrown.</exception>
  public void Command(string commandLine) {
    _mStrCommandResult = string.Empty;
    try {
      var od = new OPUSDde();
      _mStrCommandResult = od.RequestDde(commandLine);
    }
    catch (Exception e) {
      e.Data.Add("_mStrCommandResult", _mStrCommandResult);
      e.Data.Add("Commands.OpusCommand.Command", commandLine);
      throw;
    }
  }
#endregion
}
}
namespace Garvodor.OpusToolkitNet.Commands {
using System.Diagnostics;

/// <summary>a documentation only class to describe the commands namespace</summary>
class NamespaceDoc {}
}
namespace Garvodor.OpusToolkitNet {
using System;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// class responsible for suppressing unamanged code security that is within the scope of
/// this project
/// </summary>
[SuppressUnmanagedCodeSecurityAttribute()]
internal static class UnsafeNativeMethods {
  /// <summary>
  /// API calls from Microsoft user32.dll
  /// </summary>
  [System.Runtime.InteropServices.DllImport("user32.dll")]
  internal static extern bool IsWindowVisible(IntPtr hWnd);
}
}
namespace NDde.Advanced {
/// <summary>
/// Defines methods that a DDE transaction filter must implement.
/// </summary>
public interface IDdeTransactionFilter {
  /// <summary>
  /// Filters incoming DDE transactions.
  /// </summary>
  /// <param name="t">The transaction to be filtered.</param>
  /// <returns>True to allow the transaction; otherwise false.</returns>
  bool PreFilterTransaction(DdeTransaction t);
}
}
namespace NDde.Advanced {
using System;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// Contains unmanaged API prototypes for low level DDE calls.
/// </summary>
[SuppressUnmanagedCodeSecurityAttribute()]
internal static class ThisUnsafeNativeMethods {
  /// <summary>
  /// Retrieves the thread identifier of the calling thread.
  /// </summary>
  /// <returns>The thread identifier of the calling thread.</returns>
  [DllImport("kernel32.dll")]
  internal static extern int GetCurrentThreadId();

  /// <summary>
  /// Changes the parent window of the specified child window.
  /// </summary>
  /// <param name="hWndChild">Handle to the child window.</param> 
  /// <param name="hwndNewParent">Handle to the new parent window. If this parameter is NULL, the desktop window becomes the new parent window. If this parameter is HWND_MESSAGE, the child window becomes a message-only window.</param>
  [DllImport("user32.dll")]
  internal static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hwndNewParent);
}
}
namespace NDde.Advanced.Monitor {
using System;

/// <summary>
/// Specifies the kinds of DDE messaging activity.
/// </summary>
public enum DdeMessageActivityKind {
  /// <summary>
  /// One or more asynchronous messages are posted.
  /// </summary>
  Post,
  /// <summary>
  /// One or more synchronous messages are sent.
  /// </summary>
  Send
}

/// <summary>
/// Represents conditions in which a delegate is called.
/// </summary>
[Flags]
public enum DdeMonitorFlags {
  /// <summary>
  /// Enable callback notification.
  /// </summary>
  Callback = 0x08000000,
  /// <summary>
  /// Enable conversation notification.
  /// </summary>
  Conversation = 0x40000000,
  /// <summary>
  /// Enable error notification.
  /// </summary>
  Error = 0x10000000,
  /// <summary>
  /// Enable link notification.
  /// </summary>
  Link = 0x20000000,
  /// <summary>
  /// Enable message notification.
  /// </summary>
  Message = 0x06000000
}
}
