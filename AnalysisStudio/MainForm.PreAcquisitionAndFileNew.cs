/*
 * Before each kind of acquisition starts, these handlers make sure a suitable document will
 * receive the data. Each pre-acquisition handler first calls ClearAcquisitionDoc. It then tests
 * ActiveDoc's type, and for NanoTA and NuDMA also its calibration state against m_calLoaded, and
 * asks whether to create a matching document. It either replaces ActiveDoc or tells the relevant
 * control panel or event args to cancel, and only on the paths that don't return early does it
 * finish with SetAcquisitionDoc. The rest of the form state (menus, edit buttons, the
 * heating-voltage readout, printing, File > New) is driven from ActiveDoc, m_copyPasteDoc,
 * m_rtDirector and the hardware configuration.
 */
using Lorvovia.Config;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.Utilities;
using AnalysisStudio.AFM;
using AnalysisStudio.BroadbandFTIR;
using AnalysisStudio.Force;
using AnalysisStudio.Hyperspectral;
using AnalysisStudio.LCR;
using AnalysisStudio.NanoTA;
using AnalysisStudio.NuDMA;
using AnalysisStudio.Sweep;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace AnalysisStudio
{
    // This class is the main form of the Analysis Studio.
    public partial class MainForm : Form
    {
        #region TA EVENT HANDLERS

        /// <summary>
        /// This method is called from the Control Panel to confirm Pre-Ramp acquisition
        /// </summary>
        void TAControls_PreRamp()
        {
            // The acquisition target is reset before any checks, so every cancel path below, which
            // returns before SetAcquisitionDoc, ends with no acquisition document assigned.
            ClearAcquisitionDoc();

            // If the panel lookup gives null or there is no active document, the type and
            // calibration checks are skipped and the user is asked whether to open a document
            // instead.
            ControlPanelNanoTARamp tapanel = GetNanoTAControls();
            if (tapanel != null && ActiveDoc != null)
            {
                // Determine if dataset is calibrated
                bool bCalibrated = ActiveDoc.Calibrated;
                bool bEmpty = ActiveDoc.IsDataTreeEmpty;
                string msg = "";
                // Compares the current mode with whether the document is exactly DocMap (GetType
                // equality, so subclasses do not count). Either mismatch produces a message:
                // MapMode true with a DocNanoTA gives true != false, which is the image text;
                // MapMode false with a DocMap gives false != true, which is the ramp text.
                if (m_rtDirector.NanoTA.MapMode != (ActiveDoc.GetType() == typeof(AnalysisStudio.NanoTA.DocMap)))
                {
                    if (m_rtDirector.NanoTA.MapMode)
                    {
                        msg = "You are attempting to collect image data into an inappropriate document type.\n";
                        msg += "A new image document will be created for data acquisition";
                    }
                    else
                    {
                        msg = "You are attempting to collect ramp data into an inappropriate document type.\n";
                        msg += "A new document will be created for data acquisition";
                    }
                }
                else if (ActiveDoc.GetType() == typeof(AnalysisStudio.NanoTA.DocNanoTA))
                {
                    // Only this branch is reached with mode and type in agreement and a DocNanoTA,
                    // which means MapMode is false. A document holding data must have the same
                    // calibration state as the incoming data; an empty one is adapted instead.
                    if (!bEmpty)
                    {
                        // Check for conflict
                        if (m_calLoaded && !bCalibrated)
                        {
                            // Data will be calibrated because a calibration is loaded, but the
                            // existing data in the document is not.
                            msg = "You are attempting to collect calibrated ramp data into an uncalibrated document.\n";
                            msg += "A new document will be created for data acquisition";
                        }
                        else if (!m_calLoaded & bCalibrated)
                        {
                            // The reverse conflict: no calibration is loaded, but the document
                            // already holds calibrated data.
                            msg = "You are attempting to collect uncalibrated ramp data into a document that contains calibrated data.\n";
                            msg += "A new document will be created for data acquisition";
                        }
                    }
                    else
                    {
                        // Load the calibration if one exists
                        ActiveDoc.UpdateCalibrationAxis(m_calLoaded);
                    }
                }
                else if (!m_rtDirector.NanoTA.MapMode || ActiveDoc.GetType() != typeof(AnalysisStudio.NanoTA.DocMap))
                {
                    // Reached only when mode and type agree and the document is not DocNanoTA. In
                    // map mode that agreement means the document is a DocMap, so the condition is
                    // false; it therefore fires only in ramp mode with some other document type.
                    msg = "You are attempting to collect ramp data into an inappropriate document type.\n";
                    msg += "A new document will be created for data acquisition";
                }

                // Any text in msg means the current document cannot take this data. OK replaces
                // ActiveDoc with a document matching MapMode, and Cancel aborts the ramp on the
                // panel.
                if (msg.Length > 0)
                {
                    DialogResult dr = Lorvovia.Utilities.MessageBox.Forms.ShowMessage((IWin32Window)this, msg,
                        "Data acquisition notice", MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    if (dr == DialogResult.OK)
                    {
                        if (m_rtDirector.NanoTA.MapMode)
                        {
                            ActiveDoc = CreateNewMap();
                        }
                        else
                        {
                            ActiveDoc = CreateNewTADocument();
                        }
                    }
                    else if (dr == DialogResult.Cancel)
                    {
                        // Cancel ACQ
                        tapanel.PreRampCancel();
                        // Returning here skips SetAcquisitionDoc and the controller update, so the
                        // acquisition stays cleared.
                        return;
                    }
                }
            }
            else
            {
                // Yes creates a document of the type MapMode needs. No goes on without creating
                // one, so SetAcquisitionDoc gets ActiveDoc as it is, which may be null. Cancel
                // aborts the ramp.
                string msg = "Would you like to open a document for data collection before ramping?";
                DialogResult dr = Lorvovia.Utilities.MessageBox.Forms.ShowMessage((IWin32Window)this, msg,
                    "Create new document?", MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)
                {
                    if (m_rtDirector.NanoTA.MapMode)
                    {
                        ActiveDoc = CreateNewMap();
                    }
                    else
                    {
                        ActiveDoc = CreateNewTADocument();
                    }
                }
                else if (dr == DialogResult.Cancel)
                {
                    // Cancel TA ACQ
                    tapanel.PreRampCancel();
                    return;
                }
            }

            // Runs only after every decision that may replace ActiveDoc, so the document the user
            // last accepted or created is the one that receives the data.
            SetAcquisitionDoc(ActiveDoc);

            // Pushes the current controller settings once the target document is settled.
            tapanel.NanoTAControls.UpdateControllerSettings();

            // On a VESTA system that is neither engaged nor engaging, the pending ramp is
            // cancelled and an engage-and-scan is started in its place.
            if (SystemConfig.VESTA == m_rtDirector.HardwareConfig.System)
            {
                MainFormControlPanelVesta vesta = this.VestaControl;
                if (vesta != null)
                {
                    if (!vesta.EngagedOrEngaging)
                    {
                        tapanel.PreRampCancel();
                        vesta.EngageAndScan();
                    }
                }
            }

            return;
        }

        void TAControls_PreCool()
        {
            // Pre-cool involves no document, so it only refreshes the controller settings.
            GetNanoTAControls().NanoTAControls.UpdateControllerSettings();
        }

        #endregion // TA EVENT HANDLERS

        #region NuDMA EVENT HANDLERS

        /// <summary>
        /// This method is called from the Control Panel to confirm Pre-Ramp acquisition
        /// </summary>
        void NuDMAControls_PreRamp()
        {
            // Same sequence as the NanoTA ramp, but the only accepted document type is DocSweep,
            // and the dialog offers just Yes or No.
            ClearAcquisitionDoc();

            // Stays null unless an existing Sweep document with data has a calibration conflict. A
            // null or empty value later selects the generic prompt text.
            string msg = null;
            if (ActiveDoc is AnalysisStudio.Sweep.DocSweep && !ActiveDoc.IsDataTreeEmpty)
            {
                // Check for conflict
                if (m_calLoaded && !ActiveDoc.Calibrated)
                {
                    msg = "You are attempting to collect calibrated ramp data into an uncalibrated document.\n\n";
                }
                else if (!m_calLoaded && ActiveDoc.Calibrated)
                {
                    msg = "You are attempting to collect uncalibrated ramp data into a document that contains calibrated data.\n\n";
                }
            }

            // The prompt appears when the document is not a DocSweep, or when it is one with a
            // conflict. In the second case msg already holds the conflict text and the question is
            // appended to it.
            if ((ActiveDoc is AnalysisStudio.Sweep.DocSweep) == false ||
                string.IsNullOrEmpty(msg) == false)
            {
                if (string.IsNullOrEmpty(msg))
                {
                    msg = "A 'Sweep' document mst be open before data may be acquired.\n\n";
                }
                msg += "Would you like to create an empty document now?";
                if (Lorvovia.Utilities.MessageBox.Forms.ShowMessage((IWin32Window)this, msg,
                        "Create new document?", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // Yes is the only way to continue from the prompt. No cancels the ramp on the
                    // NuDMA panel, if there is one, and returns.
                    ActiveDoc = CreateNewSweepDocument();
                }
                else
                {
                    ControlPanelNuDMA panel = GetNuDMAControls();
                    if (panel != null)
                    {
                        panel.PreRampCancel();
                    }
                    return;
                }
            }
            
            // Load the calibration if one exists
            if (ActiveDoc.IsDataTreeEmpty)
            {
                // An empty document takes its calibration axis from m_calLoaded so it matches the
                // incoming data. A document that already holds data was checked against
                // m_calLoaded above.
                ActiveDoc.UpdateCalibrationAxis(m_calLoaded);
            }
            SetAcquisitionDoc(ActiveDoc);
        }

        #endregion // NuDMA EVENT HANDLERS

        #region SWEEP EVENT HANDLERS

        /// <summary>
        /// Responce to sweep click
        /// </summary>
        void SweepControls_PreSweep()
        {
            // Requires a DocSweep. With YesNoCancel, Yes creates one, Cancel aborts on the sweep
            // panel, and No continues with the current, non-Sweep ActiveDoc as the acquisition
            // document.
            ClearAcquisitionDoc();

            if ((ActiveDoc is AnalysisStudio.Sweep.DocSweep) == false)
            {
                string msg = "A 'Sweep' document mst be open before data may be acquired.\n\n";
                msg += "Would you like to create an empty one now?";
                DialogResult dr = Lorvovia.Utilities.MessageBox.Forms.ShowMessage((IWin32Window)this, msg,
                    "Create new document?", MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)
                {
                    ActiveDoc = CreateNewSweepDocument();
                }
                else if (dr == DialogResult.Cancel)
                {
                    ControlPanelSweep panel = GetSweepControls();
                    if (panel != null)
                    {
                        panel.PreSweepCancel();
                    }
                    return;
                }
            }

            SetAcquisitionDoc(ActiveDoc);
        }

        #endregion // SWEEP EVENT HANDLERS

        #region LCR EVENT HANDLERS

        /// <summary>
        /// Responce to sweep click
        /// </summary>
        bool LCRControls_PreSweep()
        {
            // Unlike the other sweep handlers, this one cancels no panel. It reports the outcome
            // to its caller instead: false when the user declines to create a Sweep document, true
            // once the acquisition document is set.
            ClearAcquisitionDoc();

            if ((ActiveDoc is AnalysisStudio.Sweep.DocSweep) == false)
            {
                string msg = "A 'Sweep' document mst be open before data may be acquired.\n\n";
                msg += "Would you like to create an empty one now?";
                DialogResult dr = Lorvovia.Utilities.MessageBox.Forms.ShowMessage((IWin32Window)this, msg,
                    "Create new document?", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)
                {
                    ActiveDoc = CreateNewSweepDocument();
                }
                else
                {
                    // Any answer other than Yes, including closing the dialog, returns false
                    // before SetAcquisitionDoc.
                    return false;
                }
            }

            SetAcquisitionDoc(ActiveDoc);

            return true;
        }

        #endregion // LCR EVENT HANDLERS

        #region FORCE EVENT HANDLERS

        /// <summary>
        /// Responce to sweep click
        /// </summary>
        void ForceControls_PreSweep()
        {
            // Same three-way handling as SweepControls_PreSweep, except that Cancel aborts through
            // the force-curve panel.
            ClearAcquisitionDoc();

            if ((ActiveDoc is AnalysisStudio.Sweep.DocSweep) == false)
            {
                string msg = "A 'Sweep' document must be open before data may be acquired.\n\n";
                msg += "Would you like to create an empty one now?";
                DialogResult dr = Lorvovia.Utilities.MessageBox.Forms.ShowMessage((IWin32Window)this, msg,
                    "Create new document?", MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)
                {
                    ActiveDoc = CreateNewSweepDocument();
                }
                else if (dr == DialogResult.Cancel)
                {
                    ControlPanelForceCurves panel = GetForceControls();
                    if (panel != null)
                    {
                        // Cancelling on the panel when the user picks Cancel keeps the control
                        // panel and the acquisition document consistent: no acquisition document
                        // has been set.
                        panel.PreSweepCancel();
                    }
                    return;
                }
            }

            SetAcquisitionDoc(ActiveDoc);
        }

        #endregion // FORCE EVENT HANDLERS

        #region AFM-SNOM EVENT HANDLERS

        /// <summary>
        /// Controls prior to SNOM discrete acquisition
        /// </summary>
        void SNOMControls_PreAcquire()
        {
            // clear current acquisition document
            ClearAcquisitionDoc();

            // Accepts any document implementing IPointSpectraConsumer. Otherwise the user can
            // create an IR document, or refuse, which cancels the SNOM acquisition.
            if (!(ActiveDoc is AnalysisStudio.SNOM.IPointSpectraConsumer))
            {
                string msg = "An 'IR' document must be open before spectra may be acquired\n\n";
                msg += "Would you like to create an empty one now?";
                DialogResult dr = Lorvovia.Utilities.MessageBox.Forms.ShowMessage((IWin32Window)this, msg,
                    "Create new document?", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)
                {
                    ActiveDoc = CreateNewIRDocument();
                }
                else
                {
                    GetSNOMControls().CancelAcq();
                    return;
                }
            }

            SetAcquisitionDoc(ActiveDoc);
        }

        /// <summary>
        /// Controls during SNOM high-speed burst acquisition
        /// </summary>
        void SNOMControls_PreInterferogramAcquire()
        {
            // If we are in another thread
            if (InvokeRequired)
            {
                // Invoke this method in the Gui's thread, via a delegate
                Invoke(new Action(SNOMControls_PreInterferogramAcquire));
                // Control.Invoke runs the call on the UI thread and blocks until it finishes. The
                // return stops this thread from running the same body a second time.
                return;
            }

            // We are back in the GUI's thread now, so it's safe to make these calls:

            // clear current acquisition document
            ClearAcquisitionDoc();

            // Accepts any ISNOMBroadbandConsumer. If the user agrees, the new document is made by
            // CreateNewSweepDocument.
            if (!(ActiveDoc is AnalysisStudio.SNOM.ISNOMBroadbandConsumer))
            {
                string msg = "Would you like to create a new document for data collection?";
                DialogResult dr = Lorvovia.Utilities.MessageBox.Forms.ShowMessage((IWin32Window)this, msg,
                    "Create new document?", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)
                {
                    ActiveDoc = CreateNewSweepDocument();
                }
                else
                {
                    // Refusing cancels through the SNOM control panel and leaves the acquisition
                    // document cleared.
                    GetSNOMControls().CancelAcq();
                    return;
                }
            }

            SetAcquisitionDoc(ActiveDoc);
        }

        #endregion // AFM-SNOM EVENT HANDLERS

        #region NANO FTIR EVENT HANDLERS

        /// <summary>
        /// Cancellation is reported through e.Cancel rather than through a control panel. Because
        /// Invoke is synchronous, the value set on the UI thread is already in place when the
        /// raising code resumes.
        /// </summary>
        void BroadbandFTIR_PreAcquire(object sender, PreAcquisitionEventArgs e)
        {
            // If we are in another thread
            if (InvokeRequired)
            {
                // Invoke this method in the Gui's thread, via a delegate
                Invoke(new Action(() => { BroadbandFTIR_PreAcquire(sender, e); } ));
                return;
            }

            // We are back in the GUI's thread now, so it's safe to make these calls:

            // clear current acquisition document
            ClearAcquisitionDoc();
            
            // Any IOpusDataConsumer can receive the spectra; otherwise the user may create an IR
            // document.
            if (ActiveDoc is IOpusDataConsumer == false)
            {
                string msg = "An 'IR' document must be open before spectra may be acquired\n\n";
                msg += "Would you like to create an empty one now?";
                DialogResult dr = Lorvovia.Utilities.MessageBox.Forms.ShowMessage((IWin32Window)this, msg,
                    "Create new document?", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)
                {
                    ActiveDoc = CreateNewIRDocument();
                }
                else
                {
                    // Setting Cancel is the only signal back to the sender that acquisition must
                    // not start.
                    e.Cancel = true;
                    return;
                }
            }

            SetAcquisitionDoc(ActiveDoc);
        }

        /// <summary>
        /// Two preconditions are checked in order: an IR background must be loaded, and then the
        /// active document must be an IR document. Failing either one calls CancelACQ on the
        /// Nano-IR panel and returns.
        /// </summary>
        void IRControls_PreAcquire()
        {
            // clear current acquisition document
            ClearAcquisitionDoc();

            // Require background
            if (m_rtDirector.NanoIR.IRBackground == null)
            {
                string msg = "A background calibration file must be loaded before spectra may be acquired\n\n";
                msg += "Would you like to create one now?";
                if (DialogResult.OK == Lorvovia.Utilities.MessageBox.Forms.ShowMessage((IWin32Window)this, msg,
                    "Create new background?", MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    // ArrayMode is saved and forced off while the background is created through
                    // the menu handler, then restored whatever the result.
                    bool old = RTDirector.NanoIR.ArrayMode;
                    RTDirector.NanoIR.ArrayMode = false;
                    toolsIRBackgroundNewToolStripMenuItem_Click(null, null);
                    RTDirector.NanoIR.ArrayMode = old;
                    // The user can leave the background dialog without producing a background, so
                    // the check is repeated; a still-missing background cancels the acquisition.
                    if (m_rtDirector.NanoIR.IRBackground == null)
                    {
                        // Cancel ACQ
                        GetNanoIRControls().CancelACQ();
                        return;
                    }
                }
                else
                {
                    GetNanoIRControls().CancelACQ();
                    return;
                }
            }

            // Accepts a DocIR, or a document that IsWpfDoc matches against the name
            // "AnalysisStudio.DocIR2".
            if (ActiveDoc is DocIR == false && IsWpfDoc(ActiveDoc, "AnalysisStudio.DocIR2") == false)
            {
                string msg = "A 'Nano-IR' document must be open before spectra may be acquired\n\n";
                msg += "Would you like to create an empty one now?";
                DialogResult dr = Lorvovia.Utilities.MessageBox.Forms.ShowMessage((IWin32Window)this, msg,
                    "Create new document?", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)
                {
                    ActiveDoc = CreateNewIRDocument();
                }
                else
                {
                    GetNanoIRControls().CancelACQ();
                    return;
                }
            }

            SetAcquisitionDoc(ActiveDoc);
        }

        /// <summary>
        /// Same sequence as IRControls_PreAcquire, requiring a background and then an IR document,
        /// but every cancel goes through the Mirage control panel.
        /// </summary>
        void MirageControls_PreAcquire()
        {
            // clear current acquisition document
            ClearAcquisitionDoc();

            // Require background
            if (m_rtDirector.NanoIR.IRBackground == null)
            {
                string msg = "A background calibration file must be loaded before spectra may be acquired\n\n";
                msg += "Would you like to create one now?";
                if (DialogResult.OK == Lorvovia.Utilities.MessageBox.Forms.ShowMessage((IWin32Window)this, msg,
                    "Create new background?", MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    // As in the Nano-IR handler, ArrayMode is off only for the duration of
                    // background creation.
                    bool old = RTDirector.NanoIR.ArrayMode;
                    RTDirector.NanoIR.ArrayMode = false;
                    toolsIRBackgroundNewToolStripMenuItem_Click(null, null);
                    RTDirector.NanoIR.ArrayMode = old;
                    if (m_rtDirector.NanoIR.IRBackground == null)
                    {
                        // Cancel ACQ
                        GetMirageControls().CancelACQ();
                        return;
                    }
                }
                else
                {
                    GetMirageControls().CancelACQ();
                    return;
                }
            }

            // Same document test as the Nano-IR path: a DocIR or a document IsWpfDoc matches to
            // "AnalysisStudio.DocIR2".
            if (ActiveDoc is DocIR == false && IsWpfDoc(ActiveDoc, "AnalysisStudio.DocIR2") == false)
            {
                string msg = "A 'Nano-IR' document must be open before spectra may be acquired\n\n";
                msg += "Would you like to create an empty one now?";
                DialogResult dr = Lorvovia.Utilities.MessageBox.Forms.ShowMessage((IWin32Window)this, msg,
                    "Create new document?", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)
                {
                    ActiveDoc = CreateNewIRDocument();
                }
                else
                {
                    GetMirageControls().CancelACQ();
                    return;
                }
            }

            SetAcquisitionDoc(ActiveDoc);
        }

        #endregion // NANO FTIR EVENT HANDLERS

        #region GENERAL EVENT HANDLERS

        /// <summary>
        /// The readout depends on two facts: whether the NanoTA hardware is connected, and whether
        /// a thermal calibration is active.
        /// </summary>
        void NanoTA_UpdateHeatingVoltage(DataValue voltage)
        {
            if (m_rtDirector.NanoTA.HardwareInterface.IsConnected())
            {
                // Without a calibration the raw voltage is shown as its formatted string.
                if (ThermalCalibration.Type == CalibrationType.NONE)
                {
                    UpdateHeatingVoltageDisplay(voltage.String);
                }
                else
                {
                    // With a calibration the voltage is converted through the calibration fit, and
                    // the result is shown after the calibration file name.
                    m_tempDisplay.Value = ThermalCalibration.GetFitValue(voltage.Value);
                    UpdateHeatingVoltageDisplay(Program.FileName(m_calFilename) + " " + m_tempDisplay.String);
                }
            }
            else
            {
                // Disconnected, there is no live value: the display is blank, or shows only the
                // calibration file name when a calibration is active.
                if (ThermalCalibration.Type == CalibrationType.NONE)
                {
                    UpdateHeatingVoltageDisplay("");
                }
                else
                {
                    UpdateHeatingVoltageDisplay(Program.FileName(m_calFilename));
                }
            }
        }

        void NanoTA_UpdateInitStatus(string text)
        {
            UpdateInitStatusDisplay(text);
        }

        /// <summary>
        /// Renders the whole active document as one image within the page margins. With no active
        /// document nothing is drawn.
        /// </summary>
        void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (ActiveDoc != null)
            {
                Rectangle p = e.MarginBounds;
                // The bitmap is sized to the margin rectangle, so x and y both come out as 1. For
                // example, 650 by 900 margins give a 650 by 900 bitmap drawn at scale 1.
                Bitmap b = new Bitmap(p.Width, p.Height);
                ActiveDoc.ExportToImage(b);
                float x = (float)p.Width / b.Width;
                float y = (float)p.Height / b.Height;
                // Taking the smaller ratio keeps the aspect ratio, so the image fits both
                // dimensions.
                float scale = Math.Min(x, y);
                e.Graphics.DrawImage(b, p.Left, p.Top, b.Width * scale, b.Height * scale);
                // The whole document goes on a single page.
                e.HasMorePages = false;
            }
        }

        #endregion


        // MENU ITEM HANDLERS

        #region EDIT EVENT HANDLERS

        void doc_EditSelect(DocAXD doc)
        {
            // The insert-cursor button follows only the document that raised the event, and only
            // when that document is the active one. If both are null, hasdoc is false and the
            // button is disabled.
            if (doc == ActiveDoc)
            {
                bool hasdoc = (ActiveDoc != null);

                insertCursortoolStripButton.Enabled = (hasdoc && ActiveDoc.CanInsertCursor()) ? true : false;
            }

            if (ActiveDoc != null)
            {
                // The copy, cut and paste buttons are refreshed for the active document whichever
                // document raised the event. Paste depends on the document in m_copyPasteDoc.
                editCopyToolStripButton.Enabled = ActiveDoc.CanCopy();
                editCutToolStripButton.Enabled = ActiveDoc.CanCut();
                editPasteToolStripButton.Enabled = ActiveDoc.CanPaste(m_copyPasteDoc);
            }
        }

        void doc_EditCopy(DocAXD doc)
        {
            // m_copyPasteDoc is the form-wide record of the copy source. The paste checks here and
            // in menuStripMain_Invalidated read it.
            m_copyPasteDoc = doc;
            if (ActiveDoc != null)
            {
                // The active document is told the source so that a later paste can draw from it.
                ActiveDoc.CopySrcDoc = m_copyPasteDoc;

                editCopyToolStripButton.Enabled = ActiveDoc.CanCopy();
                editCutToolStripButton.Enabled = ActiveDoc.CanCut();
                editPasteToolStripButton.Enabled = ActiveDoc.CanPaste(m_copyPasteDoc);
            }
        }

        void doc_EditCut(DocAXD doc)
        {
            // Cut records its source exactly the way copy does; this handler does nothing more
            // than doc_EditCopy.
            m_copyPasteDoc = doc;
            if (ActiveDoc != null)
            {
                ActiveDoc.CopySrcDoc = m_copyPasteDoc;
                editCopyToolStripButton.Enabled = ActiveDoc.CanCopy();
                editCutToolStripButton.Enabled = ActiveDoc.CanCut();
                editPasteToolStripButton.Enabled = ActiveDoc.CanPaste(m_copyPasteDoc);
            }
        }

        #endregion // EDIT EVENT HANDLERS

        /// <summary>
        /// Each invalidation of the main menu strip recomputes the visibility and enabled state of
        /// the menu and toolbar items from the active document, the hardware configuration,
        /// initialization and admin mode.
        /// </summary>
        private void menuStripMain_Invalidated(object sender, System.Windows.Forms.InvalidateEventArgs e)
        {
            bool bhasActiveDoc = (ActiveDoc != null);
            bool bhasDocIR = (bhasActiveDoc && ActiveDoc is DocIR);
            bool bsoftwareInitialized = m_rtDirector.IsInitialized();
            bool isNanoTAII = (m_rtDirector.HardwareConfig.System == SystemConfig.NANOTA2);
            bool isVesta = (SystemConfig.VESTA == m_rtDirector.HardwareConfig.System);
            bool isMirage = (SystemConfig.Mirage == m_rtDirector.HardwareConfig.System);
            bool isIR6455 = (m_rtDirector.HardwareConfig.Controller == ControllerConfig.IR6455);

            // On a Mirage system these feature flags are forced off, except Nano-IR and broadband
            // FTIR.
            bool hasNanoTA = (RTDirector.HardwareConfig.HasNanoTA && !isMirage);
            bool hasSweep = (RTDirector.HardwareConfig.HasSweep && !isMirage);
            bool hasForce = (RTDirector.HardwareConfig.HasForce && !isMirage);
            bool hasNuDMA = (RTDirector.HardwareConfig.HasNuDMA && !isMirage);
            bool hasLCR = (RTDirector.HardwareConfig.HasLCR && !isMirage);
            bool hasNanoIR = (RTDirector.HardwareConfig.HasAFMIR);
            bool hasSNOM = (RTDirector.HardwareConfig.HasSNOM && !isMirage);
            bool hasBroadbandFTIR = (RTDirector.HardwareConfig.HasBroadbandFTIR);

            bool irLaserReady = hasNanoIR && m_rtDirector.NanoIR != null && m_rtDirector.NanoIR.IsLaserReady;
            // IR mode holds when the director is in NanoIR acquisition mode, and always on Mirage.
            bool isIR = (DirectorOfRealtimeManagement.AcqMode.NanoIR == RTDirector.AcquisitionMode) || isMirage;

            bool hasMotorStage = m_rtDirector.HardwareConfig.HasMotorStage;
            bool hasScanStage = m_rtDirector.HardwareConfig.HasScanStage;

            bool isAdminMode = ConfigFile<ConfigFileHardware>.Config.AdminMode;
            bool cameraActive = false;
            if (TheMicroscope != null && TheMicroscope.Video != null)
            {
                cameraActive = TheMicroscope.Video.CameraIsActive;
            }

            // Each link is null-checked, so engaged is false when there is no director or AFM.
            bool engaged = (m_rtDirector != null && m_rtDirector.AFM != null && m_rtDirector.AFM.IsEngaged);

            // File menu
            fileNewNanoIRToolStripMenuItem.Visible = hasNanoIR || (!bsoftwareInitialized);
            fileNewNanoTAToolStripMenuItem.Visible = (hasNanoTA || (!bsoftwareInitialized));
            fileNewTTMToolStripMenuItem.Visible = isVesta;
            FileCloseToolStripMenuItem.Enabled = bhasActiveDoc;
            FileSaveToolStripMenuItem.Enabled = bhasActiveDoc;
            FileSaveAsToolStripMenuItem.Enabled = bhasActiveDoc;
            filePrintToolStripMenuItem.Enabled = bhasActiveDoc;
            fileExportToolStripMenuItem.Enabled = bhasActiveDoc;
            fileExportExcelToolStripMenuItem.Enabled = false;
            // Export to a Sweep document applies only to IR documents, either a DocIR or the WPF
            // document IsWpfDoc matches to "AnalysisStudio.DocIR2".
            fileExportToSweepDocToolStripMenuItem.Enabled = bhasActiveDoc && (ActiveDoc is DocIR || IsWpfDoc(ActiveDoc, "AnalysisStudio.DocIR2"));
            FileDocumentPropertiesToolStripMenuItem.Enabled = bhasActiveDoc;
            fileExportDigiSurfToolStripMenuItem.Enabled = bhasActiveDoc && IsWpfDoc(ActiveDoc, "AnalysisStudio.Hyperspectral.DocHyperspectral3");

            // Edit menu
            editCutToolStripMenuItem.Enabled = bhasActiveDoc && ActiveDoc.CanCut();
            editCopyToolStripMenuItem.Enabled = bhasActiveDoc && ActiveDoc.CanCopy();
            editPasteToolStripMenuItem.Enabled = bhasActiveDoc && ActiveDoc.CanPaste(m_copyPasteDoc);
            editDeleteToolStripMenuItem.Enabled = bhasActiveDoc && ActiveDoc.CanDelete();

            // Edit Toolbar
            editCutToolStripButton.Enabled = bhasActiveDoc && ActiveDoc.CanCut();
            editCopyToolStripButton.Enabled = bhasActiveDoc && ActiveDoc.CanCopy();
            editPasteToolStripButton.Enabled = bhasActiveDoc && ActiveDoc.CanPaste(m_copyPasteDoc);

            // Edit | Insert menu
            editInsertToolStripMenuItem.Visible = (ActiveDoc is NanoTA.DocNanoTA || ActiveDoc is Sweep.DocSweep);
            editInsertScanGroupToolStripMenuItem.Enabled = bhasActiveDoc && ActiveDoc.CanInsertFolder();
            editInsertCursorToolStripMenuItem.Enabled = bhasActiveDoc && ActiveDoc.CanInsertCursor();

            // Document Menu
            documentToolStripMenuItem.Visible = bhasDocIR && isAdminMode;
            documentCantileverRingToolStripMenuItem.Enabled = bhasDocIR && ActiveDoc is DocIR;

            // The DocIR casts are safe only because && evaluates them after bhasDocIR has proved
            // the type.
            documentCantileverRingViewToolStripMenuItem.Enabled = bhasDocIR && ((DocIR)ActiveDoc).CanShowRawData;
            documentCantileverRingExportToolStripMenuItem.Enabled = bhasDocIR && ((DocIR)ActiveDoc).CanExportRawData;
            documentCantileverRingFFTToolStripMenuItem.Enabled = bhasDocIR && ((DocIR)ActiveDoc).CanShowRawData;

            documentEditSelectedChannelCalculationToolStripMenuItem.Visible = (bhasDocIR && ((DocIR)ActiveDoc).CanEditChannels);
            documentEditDefaultChannelCalculationToolStripMenuItem.Enabled = bhasDocIR;

            // SETUP MENU
            this.setupInitializeStageToolStripMenuItem.Visible = hasMotorStage;
            // Stage initialization is blocked while the AFM is engaged.
            this.setupInitializeStageToolStripMenuItem.Enabled = bsoftwareInitialized && !engaged;
            this.setupUupdateFirmwareToolStripMenuItem.Enabled = bsoftwareInitialized;
            this.setupControllerConfigurationToolStripMenuItem.Visible = isIR6455 && isAdminMode;
            this.setupVideoToolStripMenuItem.Visible = !isNanoTAII;
            this.setupVideoCaptureToolStripMenuItem.Visible = !isNanoTAII;
            this.setupVideoCaptureToolStripMenuItem.Enabled = cameraActive;
            this.setupAFMChannelsToolStripMenuItem.Visible = (hasScanStage || hasNanoTA);
            this.setupAddOnsToolStripMenuItem.Visible = this.setupAddOnsToolStripMenuItem.Enabled = false;
            this.setupAFMAutomationToolStripMenuItem.Visible = isNanoTAII;
            this.setupEngageToolStripMenuItem.Visible = !(isNanoTAII || isMirage);
            this.setupVideoToolStripMenuItem.Enabled = cameraActive;

            this.setupControlPanelsToolStripMenuItem.Visible = isIR6455 && bsoftwareInitialized && !isMirage;
            this.setupControlPanelsAFMToolStripMenuItem.Visible = isIR6455;
            this.setupStageSettingsMenuItem.Visible = (isMirage && isAdminMode);
            this.documentSettingsToolStripMenuItem.Visible = false;

            // setup --> Control Panels menu
            this.setupControlPanelsNanoTAToolStripMenuItem.Visible = hasNanoTA;
            this.setupControlPanelsSweepToolStripMenuItem.Visible = hasSweep;
            this.setupControlPanelsForceToolStripMenuItem.Visible = hasForce;
            this.setupControlPanelsNuDMAToolStripMenuItem.Visible = hasNuDMA;
            this.setupControlPanelsLCRToolStripMenuItem.Visible = hasLCR;
            this.setupControlPanelsNanoIRToolStripMenuItem.Visible = hasNanoIR;
            this.setupControlPanelsSNOMToolStripMenuItem.Visible = hasSNOM;
            this.setupControlPanelsBroadbandFTIRToolStripMenuItem.Visible = hasBroadbandFTIR;
            this.setupControlPanelsNuDMAToolStripMenuItem.Visible = isIR6455;
            
            // TOOLS MENU
            // Calibrate
            toolsCalibrateToolStripMenuItem.Visible = hasNanoTA && !isMirage;
            toolsCleanProbeToolStripMenuItem.Visible = hasNanoTA;
            // New calibration is offered only for a document that is exactly DocNanoTA or DocSweep
            // and not yet calibrated. Any other document also disables show-fit and hide-fit.
            if (bhasActiveDoc && ActiveDoc.GetType() == typeof(AnalysisStudio.NanoTA.DocNanoTA))
            {
                toolsCalibrateNewToolStripMenuItem.Enabled = bhasActiveDoc && (!ActiveDoc.Calibrated);
            }
            else if (bhasActiveDoc && ActiveDoc.GetType() == typeof(AnalysisStudio.Sweep.DocSweep))
            {
                toolsCalibrateNewToolStripMenuItem.Enabled = bhasActiveDoc && (!ActiveDoc.Calibrated);
            }
            else
            {
                toolsCalibrateNewToolStripMenuItem.Enabled = false;
                this.toolsCalibrateShowFitToolStripMenuItem.Enabled = false;
                this.toolsCalibrateHideFitToolStripMenuItem.Enabled = false;
            }

            // IRBackground
            this.toolsIRBackgroundToolStripMenuItem.Visible = hasNanoIR;
            this.toolsIRBackgroundNewToolStripMenuItem.Visible = hasNanoIR;
            this.toolsIRBackgroundLoadToolStripMenuItem.Visible = hasNanoIR;
            this.toolsIRBackgroundClearToolStripMenuItem.Visible = hasNanoIR;
            this.toolsIRBackgroundShowToolStripMenuItem.Visible = hasNanoIR;
            this.toolsIRBackgroundExportToCSVToolStripMenuItem.Visible = hasNanoIR;

            // The whole background submenu is disabled while a Nano-IR or broadband FTIR
            // acquisition is running.
            this.toolsIRBackgroundToolStripMenuItem.Enabled = !RTDirector.NanoIR.IRAcquiring && !RTDirector.BroadbandFTIR.IsAcquiring;
            // A new background needs an initialized system, a ready laser and IR mode. Clear, show
            // and export need a background already loaded.
            this.toolsIRBackgroundNewToolStripMenuItem.Enabled = (hasNanoIR && bsoftwareInitialized && irLaserReady && isIR);
            this.toolsIRBackgroundLoadToolStripMenuItem.Enabled = hasNanoIR;
            this.toolsIRBackgroundClearToolStripMenuItem.Enabled = (hasNanoIR && (m_rtDirector.NanoIR.IRBackground != null));
            this.toolsIRBackgroundShowToolStripMenuItem.Enabled = (hasNanoIR && (m_rtDirector.NanoIR.IRBackground != null));
            this.toolsIRBackgroundExportToCSVToolStripMenuItem.Enabled = (hasNanoIR && (m_rtDirector.NanoIR.IRBackground != null));

            // Test / Tune
            this.motorTestToolStripMenuItem.Visible = (hasNanoIR && isAdminMode);
            this.motorTestToolStripMenuItem.Enabled = (hasNanoIR && bsoftwareInitialized);
            this.motorTestGangnamSyleToolStripMenuItem.Visible = (isIR6455 && isAdminMode);
            this.motorTestGangnamSyleToolStripMenuItem.Enabled = (isIR6455 && bsoftwareInitialized);

            // False Engage
            this.falseEngageToolStripMenuItem.Visible = (hasMotorStage && !isMirage);
            this.falseEngageToolStripMenuItem.Enabled = (bsoftwareInitialized && !engaged);

            // NanoIR cantileverTune (legacy)
            this.toolsLegacyCantileverTuneToolStripMenuItem.Visible = isIR6455 && (!isMirage);
            // The null check comes first, so IsACDriveNecessary is read only when the scan
            // controls exist.
            this.toolsLegacyCantileverTuneToolStripMenuItem.Enabled = isIR6455 && bsoftwareInitialized && GetAFMScanControls() != null && GetAFMScanControls().IsACDriveNecessary;

            // NanoIR cantileverTune 
            toolsCantileverTuneToolStripMenuItem.Visible = isIR6455 && (!isMirage);
            toolsCantileverTuneToolStripMenuItem.Enabled = isIR6455 && bsoftwareInitialized && GetAFMScanControls() != null && GetAFMScanControls().IsACDriveNecessary;

            // NanoIR thermalTune
            this.toolsThermalTuneToolStripMenuItem.Visible = isIR6455 && (!isMirage);
            this.toolsThermalTuneToolStripMenuItem.Enabled = isIR6455 && bsoftwareInitialized;

            // NanoIR laser pulse repetition rate tuning
            this.laserPulseTuneToolStripMenuItem.Visible = hasNanoIR && (!isMirage);
            this.laserPulseTuneToolStripMenuItem.Enabled = hasNanoIR && bsoftwareInitialized && m_rtDirector.NanoIR.IRSupportsPulseRate;

            // Admin
            toolsAdmintoolStripSeparator.Visible = isAdminMode;

            // IR Calibration
            this.toolsIRCalibrationToolsStripMenuItem.Visible = (hasNanoIR && isAdminMode);
            this.toolsIRCalibrationToolsStripMenuItem.Enabled = (hasNanoIR && bsoftwareInitialized);
            this.toolStripSeparator13.Visible = (hasNanoIR && isAdminMode);
            // The alignment laser item is hidden on Mirage. Elsewhere it shows in admin mode, or
            // whenever the configured system is not NANOIR2.
            this.alignmentLaserToolStripMenuItem.Visible = (hasNanoIR && (!isMirage) && (isAdminMode || SystemConfig.NANOIR2 != ConfigFile<ConfigFileHardware>.Config.System));
            this.alignmentLaserToolStripMenuItem.Enabled = (hasNanoIR && bsoftwareInitialized);
            this.alignmentLaserToolStripMenuItem.Checked = (bsoftwareInitialized && RTDirector.NanoIR.AlignLaserOn);

            this.adminModeMenuItem.Visible = bsoftwareInitialized;
            this.adminModeMenuItem.Checked = ConfigFile<ConfigFileHardware>.Config.AdminMode;

            this.rescanCursorToolStripButton.Visible = bsoftwareInitialized;
            this.calibrateCrosshairsToolStripMenuItem.Visible = hasNanoIR && (!isMirage) && m_rtDirector.AFM.HasHeadStage;
            this.calibrateCrosshairsToolStripMenuItem.Enabled = (bsoftwareInitialized && cameraActive && m_rtDirector.AFM.IsEngaged);

            testPanelToolStripMenuItem.Visible = isAdminMode;
            testPanelToolStripMenuItem.Enabled = isIR6455 && bsoftwareInitialized;
            variableHeatingArrayToolStripMenuItem.Visible = (isAdminMode && (!isMirage));
            variableHeatingArrayToolStripMenuItem.Enabled =isIR6455 && bsoftwareInitialized;

            testSandboxToolStripMenuItem.Visible = false;
            testHyperspectralToolStripMenuItem.Visible = false;

            // The analysis menu is refreshed last, after all items in this method have been set.
            UpdateAnalysisMenu();
        }

        #region FILE MENU ITEM HANDLERS

        private void FileNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Creation errors are shown through Program.ShowErrorMessage instead of
                // propagating out of the click handler; the three File > New handlers below do the
                // same.
                CreateNewAFMDocument();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void fileNewNanoIRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                CreateNewIRDocument();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void fileNewNanoTAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                CreateNewTADocument();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void fileNewTTMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // This item creates a map document and is visible only on VESTA systems.
                CreateNewMap();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }


        #endregion
    }
}
