/*
 * Hosts the stitching plug-in's settings: slope and offset scroll bars, each shown or hidden by
 * its own check box, plus two view options. A scroll bar change raises the inherited
 * FireUpdateParameters unless PauseUpdates has been called. The Auto button asks the plug-in for
 * an offset correction, and the invert-axis box asks the plug-in to redraw. The show-intermediate
 * box raises this control's own event.
 */
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
  public partial class ControlStitching : ControlParameters {
    /// <summary>
    /// Set once in the constructor, which also reads it, so a null plug-in fails there.
    /// </summary>
    private PlugInStitching m_Plugin = null;
    /// <summary>
    /// While true, scroll bar changes from any source, including the Reset and Auto buttons, send
    /// no parameter update.
    /// </summary>
    private bool m_doPauseEvents = false;

    #region Event Callbacks

    public event UpdateVisibilityHandler UpdateIntermediateSignalsViewChanged;
    public void FireIntermediateSignalsViewChanged() {
      if (UpdateIntermediateSignalsViewChanged != null) {
        UpdateIntermediateSignalsViewChanged();
      }
    }

    #endregion

    #region Constructor

    public ControlStitching(PlugInStitching Plugin) {
      InitializeComponent();
      m_Plugin = Plugin;
      // CheckedChanged only runs on a change, so visibility is synced once here, and both groups
      // start hidden while their boxes are unchecked.
      this.SlopeCorrectionVisible(m_chkDoEnableSlope.Checked);
      this.OffsetCorrectionVisible(m_chkDoEnableOffset.Checked);
      StitchingControlsEnabled = m_Plugin.IsSignalSelected;
    }

    #endregion

    private void ControlAdd_Load(object sender, System.EventArgs e) {
      this.Focus();
    }

    #region Signal Slope Values

    public int SignalSlopeInDeg {
      get {
        return m_scrollSignalSlope.Value;
      }
      set {
        m_scrollSignalSlope.Value = value;
      }
    }

    #endregion

    #region Signal Offset Values

    public int SignalOffset {
      get {
        return m_scrollSignalOffset.Value;
      }
      set {
        m_scrollSignalOffset.Value = value;
      }
    }
    /// <summary>
    /// A scroll bar can only be moved up to Maximum - LargeChange + 1, so this stores the usable
    /// top plus LargeChange - 1. With LargeChange 10, setting 100 stores Maximum 109 and reading
    /// gives 100.
    /// </summary>
    public int SignalOffsetMax {
      get {
        //Rebias scroll bar max in LargeChange var, min in Maximum var
        return m_scrollSignalOffset.Maximum - (m_scrollSignalOffset.LargeChange - 1); 
      }
      set {
        //Rebias scroll bar max in LargeChange var, min in Maximum var
        m_scrollSignalOffset.Maximum = value + (m_scrollSignalOffset.LargeChange - 1);
      }
    }
    public int SignalOffsetMin {
      get {
        return m_scrollSignalOffset.Minimum;
      }
      set {
        m_scrollSignalOffset.Minimum = value;
      }
    }
    public int SignalOffsetLargeStep {
      get {
        return m_scrollSignalOffset.LargeChange;
      }
      set {
        //Rebias scroll bar max in LargeChange var, min in Maximum var
        int offset = SignalOffsetMax;
        m_scrollSignalOffset.LargeChange = value;
        SignalOffsetMax = offset; 
      }
    }

    #endregion

    #region Show Intermediate Signals

    public bool DoShowIntermediateSignals {
      get {
        return m_cbDoShowIntermediateSignals.Checked;
      }
      set {
        m_cbDoShowIntermediateSignals.Checked = value;
      }
    }

    #endregion

    #region Invert Frequency Axis

    public bool DoInvertFreqAxis {
      get {
        return m_cbDoInvertFreqAxis.Checked;
      }
      set {
        m_cbDoInvertFreqAxis.Checked = value;
      }
    }

    #endregion

    #region Stitching Controls

    /// <summary>
    /// Write-only; it changes enabled state but not visibility or values.
    /// </summary>
    public bool StitchingControlsEnabled {
      set {
        m_chkDoEnableSlope.Enabled = value;
        m_scrollSignalSlope.Enabled = value;
        m_btnSignalSlopeReset.Enabled = value;
        m_chkDoEnableOffset.Enabled = value;
        m_scrollSignalOffset.Enabled = value;
        m_btnSignalOffsetAuto.Enabled = value;
        m_btnSignalOffsetReset.Enabled = value;
      }
    }

    #endregion

    #region Event Processors

    private void m_scrollSignalSlope_ValueChanged(object sender, System.EventArgs e) {
      // Resuming sends no catch-up update, so changes made while paused are only reported by a
      // later change.
      if (!m_doPauseEvents) {
        FireUpdateParameters();
      }
    }

    private void m_scrollSignalOffset_ValueChanged(object sender, System.EventArgs e) {
      if (!m_doPauseEvents) {
        FireUpdateParameters();
      }
    }

    #endregion

    #region Buttons Clicked

    private void m_btnSignalSlopeReset_Click(object sender, System.EventArgs e) {
      // Assigning a new value raises ValueChanged, so this reset triggers a parameter update
      // unless updates are paused.
      m_scrollSignalSlope.Value = 0;
    }

    private void m_btnSignalOffsetAuto_Click(object sender, System.EventArgs e) {
      double? offset = m_Plugin.GetSignalAutoOffsetValue();
      if (offset.HasValue) {
        // The plug-in's value is added to the current offset, not used in its place. For example,
        // 5 plus 12.6 rounded to 13 gives 18, and a null result changes nothing.
        int newValue = m_scrollSignalOffset.Value + (int)System.Math.Round(offset.Value);
        // Clamped to Minimum and the usable top, so Value is never set outside the scroll bar's
        // range.
        m_scrollSignalOffset.Value = System.Math.Max(SignalOffsetMin, System.Math.Min(SignalOffsetMax, newValue));
      }
    }

    private void m_btnSignalOffsetReset_Click(object sender, System.EventArgs e) {
      m_scrollSignalOffset.Value = 0;
    }

    private void m_cbDoShowIntermediateSignals_CheckedChanged(object sender, System.EventArgs e) {
      FireIntermediateSignalsViewChanged();
    }

    private void m_cbDoInvertFreqAxis_CheckedChanged(object sender, System.EventArgs e) {
      m_Plugin.RefreshPlots();
    }

    #endregion

    public void PauseUpdates() {
      m_doPauseEvents = true;
    }

    public void ResumeUpdates() {
      m_doPauseEvents = false;
    }

    private void m_chkDoEnableSlope_CheckedChanged(object sender, System.EventArgs e) {
      this.SlopeCorrectionVisible(m_chkDoEnableSlope.Checked);
    }
    /// <summary>
    /// Only hides the widgets; the scroll value stays as it is and is still returned by
    /// SignalSlopeInDeg.
    /// </summary>
    private void SlopeCorrectionVisible(bool isVisible) {
      m_scrollSignalSlope.Visible = isVisible;
      m_btnSignalSlopeReset.Visible = isVisible;
    }
    private void OffsetCorrectionVisible(bool isVisible) {
      m_scrollSignalOffset.Visible = isVisible;
      m_btnSignalOffsetReset.Visible = isVisible;
      m_btnSignalOffsetAuto.Visible = isVisible;
    }

    private void m_chkDoEnableOffset_CheckedChanged(object sender, System.EventArgs e) {
      this.OffsetCorrectionVisible(m_chkDoEnableOffset.Checked);
    }
  }
}
