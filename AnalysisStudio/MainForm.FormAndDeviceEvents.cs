/*
 * Keeps the main window's menus, toolbar buttons, status bar and docked documents in step with the
 * active document, the hardware system and the acquisition mode. Form and dock-panel events pick
 * or clear ActiveDoc. Most command states are then recomputed from that document. Events from the
 * realtime director (AFM, NanoTA, NanoIR, Sweep and calibration) either toggle controls or choose,
 * create or release the document that receives acquired data. The handlers share ActiveDoc,
 * m_acquisitionDoc, m_copyPasteDoc and m_calLoaded. End-of-frame AFM capture is split across two
 * handlers: a request arms m_captureEOF under m_captureEOFLock, and the frame-complete handler
 * consumes the flag and posts the capture to the UI thread.
 */
using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.Exceptions;
using Lorvovia.Plot;
using Lorvovia.PlotWPF;
using Lorvovia.Utilities;
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Lorvovia.Logger;
using Lorvovia.Utilities;
using AnalysisStudio.NanoTA;
using AnalysisStudio.NuDMA;
using AnalysisStudio.NanoIR;
using AnalysisStudio.Sweep;
using DockPanelSuite = WeifenLuo.WinFormsUI.Docking;
using Keyboard = System.Windows.Input.Keyboard;
using MessageBox = Lorvovia.Utilities.MessageBox;
using System.Collections.Concurrent;

namespace AnalysisStudio
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Form Controls and Events
        #region Constructor

        public event Action Initialized;
        public event Action Deinitialized;

        #endregion
        #region Menu
        /// <summary>
        /// Recomputes the analysis menu from the active document: how many traces are selected,
        /// whether it holds any 1D or 2D data, and its type. With no active document the count is 0
        /// and both flags are false, so every count-gated item is disabled and the 1D and 2D
        /// submenus are hidden.
        /// </summary>
        private void UpdateAnalysisMenu()
        {
            int selectedCount = ActiveDoc?.SelectedCount() ?? 0;
            bool any1D = ActiveDoc?.Any1D() ?? false;
            bool any2D = ActiveDoc?.Any2D() ?? false;
            // True for a DocIR, or for the WPF document that IsWpfDoc matches against the DocIR2
            // type name; both enable the IR-only threshold items below.
            bool is1DIRType = ActiveDoc is DocIR || IsWpfDoc(ActiveDoc, "AnalysisStudio.DocIR2");
            bool isSweepDoc = ActiveDoc is AnalysisStudio.Sweep.DocSweep;

            // Read from the hardware config on each call; here it only decides whether the
            // window-function item is visible.
            bool isElevateMode = ConfigFile<ConfigFileHardware>.Config.AdminMode;

            //process one dimensional state
            analysisProcess1DToolStripMenuItem.Visible = any1D;
            analysisAnalyze1DToolStripMenuItem.Visible = any1D;

            // Binary operations need exactly two traces, n-ary ones at least two. With 2 selected,
            // add, subtract, multiply, divide and average are all enabled; with 3 selected,
            // subtract and divide turn off while add, multiply and average stay on.
            analysisArithmeticToolStripMenuItem.Enabled = any1D && selectedCount > 1;
            analysisAddToolStripMenuItem.Enabled = any1D && selectedCount > 1;
            analysisSubtractToolStripMenuItem.Enabled = any1D && (selectedCount == 2);
            analysisMultiplyToolStripMenuItem.Enabled = any1D && selectedCount > 1;
            analysisDivideToolStripMenuItem.Enabled = any1D && (selectedCount == 2);
            analysisAverageToolStripMenuItem.Enabled = any1D && selectedCount > 1;
            analysisGainToolStripMenuItem.Enabled = any1D && selectedCount > 0;
            analysisNormalizeToolStripMenuItem.Enabled = any1D && selectedCount > 0;

            analysisOffsetToolStripMenuItem.Enabled = any1D && selectedCount > 0;
            analysisOffsetConstantToolStripMenuItem.Enabled = any1D && selectedCount > 0;
            // Cascade and converge position several traces relative to each other, so they need at
            // least two selected.
            analysisOffsetCascadeToolStripMenuItem.Enabled = any1D && selectedCount > 1;
            analysisOffsetConvergeToolStripMenuItem.Enabled = any1D && selectedCount > 1;

            // FFT menu disabled until it's tested
            analysisFFTToolStripMenuItem.Visible = false;
            // The enabled state is still kept current, so setting Visible is all that hides the
            // item.
            analysisFFTToolStripMenuItem.Enabled = any1D && selectedCount > 0;

            analysisFilterToolStripMenuItem.Enabled = any1D && selectedCount > 0;
            analysisSmoothToolStripMenuItem.Enabled = any1D && selectedCount > 0;
            analysisSavitzkyGolayToolStripMenuItem.Enabled = any1D && selectedCount > 0;

            analysisDeglitchToolStripMenuItem.Enabled = any1D;
            
            // These need both 1D data and an IR-type document; the non-short-circuit & gives the
            // same result as && here because both operands are plain bools.
            analysisBackgroundThresholdToolStripMenuItem.Enabled = any1D & is1DIRType;
            analysisResidualThresholdToolStripMenuItem.Enabled = any1D & is1DIRType;

            analysisSharpenToolStripMenuItem.Enabled = any1D && selectedCount > 0;
            analysisDerivativeToolStripMenuItem.Enabled = any1D && selectedCount > 0;
            analysisIntegralToolStripMenuItem.Enabled = any1D && selectedCount > 0;
            analysisGaussianWindowToolStripMenuItem.Enabled = any1D && selectedCount > 0;
            analysisCorrectMirrorAbsorptionToolStripMenuItem.Enabled = any1D && selectedCount > 0;

            // Gated on the document being a sweep document, not on any1D.
            analysisFTIRToolStripMenuItem.Enabled = isSweepDoc && selectedCount > 0;
            analysisSnomSpectrumToolStripMenuItem.Enabled = isSweepDoc && selectedCount > 0;

            analysisDropOutToolStripMenuItem.Enabled = any1D;
            analysisBackgroundDerivativeToolStripMenuItem.Enabled = any1D;
            // MCR needs four or more selected traces: with 3 selected it stays disabled.
            analysisMCRToolStripMenuItem.Enabled = any1D && selectedCount >= 4;
            analysisSlopeToolStripMenuItem.Enabled = any1D && selectedCount > 0;
            analysisOnsetTemperatureToolStripMenuItem.Enabled = any1D && selectedCount > 0;
            // Peak area works on a single trace; selecting a second one disables it.
            analysisPeakAreaToolStripMenuItem.Enabled = any1D && (selectedCount == 1);
            analysisPeakFindToolStripMenuItem.Enabled = any1D && selectedCount > 0;
            analysisQFactorToolStripMenuItem.Enabled = any1D && selectedCount > 0;
            analysisShowAllPeaksToolStripMenuItem.Enabled = any1D && selectedCount > 0;
            analysisIntersectToolStripMenuItem.Enabled = any1D && selectedCount > 0;
            analysisSnapInToolStripMenuItem.Enabled = any1D && selectedCount > 0;

            analysisWindowFunctionToolStripMenuItem.Enabled = any1D && selectedCount > 0;
            analysisWindowFunctionToolStripMenuItem.Visible = isElevateMode;

            // Stitch appears only for a DocIR with two or more selected spectra that are all
            // broadband. For the DocIR2 WPF document the as-cast yields null, the comparison with
            // true is false, and stitch stays hidden.
            if (is1DIRType && (selectedCount > 1) && (ActiveDoc as DocIR)?.AllSelectedSpectraAreBroadband == true)
            {
                analysisStitchToolStripSeparator.Visible = true;
                analysisStitchToolStripMenuItem.Visible = true;
            }
            else
            {
                analysisStitchToolStripSeparator.Visible = false;
                analysisStitchToolStripMenuItem.Visible = false;
            }

            //process two dimensional state
            analysisProcess2DToolStripMenuItem.Visible = !any1D & any2D;
            analysisAnalyze2DToolStripMenuItem.Visible = !any1D & any2D;

            // Flatten and mirror follow any2D alone, even while their parent submenus are hidden.
            analysisFlattenToolStripMenuItem.Enabled = any2D;
            analysisMirrorToolStripMenuItem.Enabled = any2D;
        }

        /// <summary>
        /// Radio-style check: only the given item in the control-panel submenu is checked and the
        /// rest are cleared; passing an item not in that list clears them all.
        /// </summary>
        private void UpdateControlPanelVisibility(ToolStripMenuItem menuItem)
        {
            foreach (ToolStripMenuItem child in setupControlPanelsToolStripMenuItem.DropDownItems)
            {
                child.Checked = (child == menuItem);
            }
        }
        #endregion
        #region ToolBar
        /// <summary>
        /// Pushes the toolbar's checked tool into the active document. The break makes the first
        /// checked button win. A checked button with no mapping here, such as insert cursor or
        /// rescan, leaves the document's interaction state unchanged and still ends the search.
        /// With no active document nothing happens; dockPanel_ActiveDocumentChanged calls this
        /// again when a document becomes active.
        /// </summary>
        private void UpdateToolType()
        {
            if (ActiveDoc != null)
            {
                foreach (ToolStripButton tsb in panZoomToolStrip.Items)
                {
                    if (tsb.Checked)
                    {
                        if (tsb == pointerToolStripButton) { ActiveDoc.SetInteractionStatePointer(); }
                        else if (tsb == rulerCursorToolStripButton) { ActiveDoc.SetInteractionStateRuler(); }
                        else if (tsb == panToolStripButton) { ActiveDoc.SetInteractionStatePan(); }
                        else if (tsb == zoomInToolStripButton) { ActiveDoc.SetInteractionStateZoom(); }
                        else if (tsb == positionCursorToolStripButton) { ActiveDoc.SetInteractionStateLocate(); }
                        else if (tsb == positionSNOMCursorToolStripButton) { ActiveDoc.SetInteractionStateReference(); }
                        break;
                    }
                }
            }
        }
        #endregion
        #region Status Bar
        private void UpdateHeatingVoltageDisplay(string strVal)
        {

            // Callers may be on a worker thread; Invoke re-enters this method on the UI thread and
            // blocks the caller until the label is set.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(UpdateHeatingVoltageDisplay), new object[] { strVal });
            }
            else
            {
                m_heatingVoltage.Text = strVal;
            }
        }

        /// <summary>
        /// Does not marshal, so callers must already be on the UI thread. MainForm_FormClosing
        /// reads this label's text as the initialized state.
        /// </summary>
        private void UpdateInitStatusDisplay(string text)
        {
            m_initStatus.Text = text;
        }

        #endregion
        #region Toolbar Selection Tool
        /// <summary>
        /// Makes the tool buttons behave as a radio group: only the selected one stays checked.
        /// </summary>
        private void DoSelectToolstripButton(object selected)
        {
            ProcessButtonState(pointerToolStripButton, selected);
            ProcessButtonState(panToolStripButton, selected);
            ProcessButtonState(zoomInToolStripButton, selected);
            ProcessButtonState(insertCursortoolStripButton, selected);
            ProcessButtonState(positionCursorToolStripButton, selected);
            ProcessButtonState(rulerCursorToolStripButton, selected);
            ProcessButtonState(positionSNOMCursorToolStripButton, selected);
            ProcessButtonState(rescanCursorToolStripButton, selected);
            // The separator and the accept and cancel buttons exist only for the rescan tool and
            // are hidden again when any other tool is chosen.
            bool isOpticalStageScan = selected == rescanCursorToolStripButton;
            afmScanToolStripSeparator.Visible = isOpticalStageScan;
            afmScanSelectToolAccept.Visible = isOpticalStageScan;
            afmScanSelectToolCancel.Visible = isOpticalStageScan;
        }
        private void ProcessButtonState(ToolStripButton button, object selected)
        {
            button.Checked = button == selected;
        }
        #endregion
        #endregion

        #region Event Handling
        #region Window Methods
        /// <summary>
        /// Brings the window to the front even if it is minimized, restoring it to Normal first.
        /// </summary>
        private void ShowMe()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            // get our current "TopMost" value (ours will always be false though)
            bool top = TopMost;

            // make our form jump to the top of everything
            TopMost = true;

            // set it back to whatever it was
            TopMost = top;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Must be paired with ResetPlatformTimerResolution using the same period of 1. The raised
        /// resolution applies system-wide until the matching end call.
        /// </summary>
        private void SetPlatformTimerResolution()
        {
            // Setting the system timer resolution to 1ms allows for
            // greatly improved drawing performance.
            WinApi.TimeBeginPeriod(1);
        }

        private void ResetPlatformTimerResolution()
        {
            // Reset the system timer resolution back to the system default.
            WinApi.TimeEndPeriod(1);
        }

        /// <summary>
        /// AFM_RequestAFMCapture reads the same setting to decide whether to autosave after a
        /// capture.
        /// </summary>
        private void LoadApplicationSettings()
        {
            m_miUseLegacyDocuments.Checked = ConfigFile<ConfigFileAppSettings>.Config.UseLegacyIRDocument;
        }
        #endregion
        #endregion
        #region Controller Events

        #region Config Changes Methods

        /// <summary>
        /// A failure is wrapped in a HardwareException with the original as its inner exception and
        /// shown to the user; it is not rethrown, so the handler that raised the change is not
        /// interrupted.
        /// </summary>
        private void ConfigFileDataChannels_DataChannelsChanged()
        {
            try
            {
                RTDirector.InitZurichExtensions(); // If Zurich Instruments extended channels are active then update the header to include these channels
            }
            catch( Exception ex)
            {
                Program.ShowErrorMessage(new HardwareException("Data channels referencing a Zurich Instruments device are unavailable.", ex), "Extended Channels Error");
            }
        }

        #endregion
        #region RT Director Events


        /// <summary>
        /// The checked control-panel menu item follows the new acquisition mode; a mode not listed
        /// in the switch leaves the current check unchanged.
        /// </summary>
        private void RTDirector_AcquisitionModeChanged(DirectorOfRealtimeManagement.AcqMode mode)
        {
            //update any controls on the right side panel based on new mode
            switch (mode)
            {
                case DirectorOfRealtimeManagement.AcqMode.AFM:
                    UpdateControlPanelVisibility(setupControlPanelsAFMToolStripMenuItem);
                    break;
                case DirectorOfRealtimeManagement.AcqMode.ForceCurves:
                    UpdateControlPanelVisibility(setupControlPanelsForceToolStripMenuItem);
                    break;
                case DirectorOfRealtimeManagement.AcqMode.LCR:
                    UpdateControlPanelVisibility(setupControlPanelsLCRToolStripMenuItem);
                    break;
                case DirectorOfRealtimeManagement.AcqMode.NanoIR:
                    UpdateControlPanelVisibility(setupControlPanelsNanoIRToolStripMenuItem);
                    break;
                case DirectorOfRealtimeManagement.AcqMode.NanoTA:
                    UpdateControlPanelVisibility(setupControlPanelsNanoTAToolStripMenuItem);
                    break;
                case DirectorOfRealtimeManagement.AcqMode.NuDMA:
                    UpdateControlPanelVisibility(setupControlPanelsNuDMAToolStripMenuItem);
                    break;
                case DirectorOfRealtimeManagement.AcqMode.SNOM:
                    UpdateControlPanelVisibility(setupControlPanelsSNOMToolStripMenuItem);
                    break;
                case DirectorOfRealtimeManagement.AcqMode.Sweep:
                    UpdateControlPanelVisibility(setupControlPanelsSweepToolStripMenuItem);
                    break;
                case DirectorOfRealtimeManagement.AcqMode.BroadbandFTIR:
                    UpdateControlPanelVisibility(setupControlPanelsBroadbandFTIRToolStripMenuItem);
                    break;
            }
            // The reference cursor button is only usable in SNOM mode, so it is both hidden and
            // disabled in every other mode.
            if (mode == DirectorOfRealtimeManagement.AcqMode.SNOM)
            {
                positionSNOMCursorToolStripButton.Visible = true;
                positionSNOMCursorToolStripButton.Enabled = true;
            }
            else
            {
                positionSNOMCursorToolStripButton.Visible = false;
                positionSNOMCursorToolStripButton.Enabled = false;
            }
        }

        #endregion
        #region Form Events
        /// <summary>
        /// Reloads the data-channel config and converts legacy entries, then restores the registry
        /// state before the docking layout and command-line documents are loaded.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Reload();
            ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.ProcessLegacy();
            RegistryRestoreState();

            try
            {
                // The layout is restored only if Panels.config exists. GetContentFromPersistString
                // maps each saved entry to a content window. A failure is reported and startup
                // continues with the layout as built.
                string filePath = Program.FilePath("Panels.config");
                if (File.Exists(filePath) == true)
                {
                    dockPanel.LoadFromXml(filePath, new DockPanelSuite.DeserializeDockContent(GetContentFromPersistString));
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Unable to load previous studio layout");
            }

            //Load any documents on the command line
            foreach (var fname in m_initFnames)
            {
                try
                {
                    ActiveDoc = LoadDocumentFile(fname);
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(new System.IO.FileLoadException(string.Format("Unable to open file, '{0}'.", Program.FileName(fname)), ex), "File Error");
                }
            }

            // The main window is shown and activated before the splash is hidden, and the field is
            // cleared after disposal so nothing later touches the disposed form.
            Show();
            Activate();

            m_splashForm.Hide();
            m_splashForm.Dispose();
            m_splashForm = null;
        }

        /// <summary>
        /// Shutdown order: director cleanup, optimize-point purge unless the system is
        /// SystemConfig.Mirage, logger stop, then registry save. If the save reports false the
        /// method returns early and skips Deinitialize; e.Cancel is not set, so the window still
        /// closes.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_rtDirector.Cleanup();
            if (m_rtDirector.HardwareConfig.System != SystemConfig.Mirage)
            {
                RegistryPurgeAllOptimizePoints();
            }
            Logger.Instance.StopLogger();

            if (RegistrySaveState() == false)
            {
                return;
            }

            // The status label text doubles as the initialized flag; any other text triggers
            // Deinitialize.
            if (m_initStatus.Text != "Not Initialized")
            {
                Deinitialize();
            }
        }

        private void MainForm_ResizeBegin(object sender, EventArgs e)
        {
            // Forwards resize start and end to the active document, if any.
            ActiveDoc?.ResizeBegin();
        }

        private void MainForm_ResizeEnd(object sender, EventArgs e)
        {
            ActiveDoc?.ResizeEnd();
        }
        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Fits the dock panel between the toolstrip container and the status bar. For example,
            // a client height of 800 with a 50-pixel toolstrip area and a 22-pixel status bar
            // gives a height of 728, starting at y = 50.
            dockPanel.Location = new Point(ClientRectangle.Left, toolStripContainerMain.Bottom);
            dockPanel.Width = ClientRectangle.Width;
            dockPanel.Height = ClientRectangle.Height - toolStripContainerMain.Height - m_statusBar.Height;
        }

        /// <summary>
        /// Closes the test panel if it is still open. The reference is cleared even when the panel
        /// was already disposed; errors are shown instead of being thrown back to the event source.
        /// </summary>
        private void MainForm_Deinitialized()
        {
            try
            {
                if (testPanel != null)
                {
                    if (testPanel.IsDisposed == false)
                    {
                        testPanel.Close();
                    }
                    testPanel = null;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }


        #endregion

        #region Document Events
        /// <summary>
        /// Closing is refused while the document is acquiring, or when the user cancels the save
        /// prompt; both cases set e.Cancel and leave the document fully wired.
        /// </summary>
        private void ActiveDoc_FormClosing(object sender, FormClosingEventArgs e)
        {
            DocAXD doc = (DocAXD)sender;

            if (doc.AcquisitionMode)
            {
                Program.ShowErrorMessage("Please complete or abort the current scan before closing this document", "Unable to close document");
                e.Cancel = true;
                return;
            }

            if (SaveCheck(doc) == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            // Detaches acquisition and realtime handlers first, so director events no longer reach
            // a document that is about to be disposed.
            doc.UnloadAcquisitionEventHandlers();
            doc.UnloadRTEventHandlers();

            Program.ClearPropertyEditor();

            ClearIfAcquisitionDoc(doc);

            // Drops the paste source and the active-document reference when they point at this
            // document, so neither outlives its disposal.
            if (doc == m_copyPasteDoc)
            {
                m_copyPasteDoc = null;
            }
            if (doc == ActiveDoc)
            {
                ActiveDoc = null;
            }

            // Unsubscribes this form's handlers, removes the document from m_openDocs, and only
            // then disposes it.
            doc.FormClosing -= ActiveDoc_FormClosing;
            doc.EditSelect -= doc_EditSelect;
            doc.EditCopy -= doc_EditCopy;
            doc.EditCut -= doc_EditCut;
            m_openDocs.Remove(doc);
            doc.Dispose();
        }

        private void ActiveDoc_RulerEnableChanged(bool isEnabled)
        {
            // The ruler cancel button follows the document's ruler state only while some document
            // is active.
            if (ActiveDoc != null)
            {
                rulerCancelCursorToolStripButton.Enabled = isEnabled;
            }
        }

        /// <summary>
        /// Drawing a scan box enables accept and cancel; the box coordinates are not used here.
        /// </summary>
        private void ActiveDoc_DrawedScanbox(PlotVertex startPoint, PlotVertex endPoint)
        {
            afmScanSelectToolAccept.Enabled = true;
            afmScanSelectToolCancel.Enabled = true;
        }
        #endregion

        #region DockPanel Events
        /// <summary>
        /// Called both by the dock panel and with null arguments from RTDirector_UpdateHardware;
        /// neither sender nor e is read.
        /// </summary>
        private void dockPanel_ActiveDocumentChanged(object sender, EventArgs e)
        {
            if (dockPanel.ActiveDocument != null)
            {
                // Active content that is not a DocAXD leaves ActiveDoc at its previous value, and
                // the toolbar code below still runs.
                if (typeof(DocAXD).IsAssignableFrom(dockPanel.ActiveDocument.GetType()))
                {
                    ActiveDoc = dockPanel.ActiveDocument as DocAXD;
                    if (ActiveDoc != null)
                    {
                        ActiveDoc.LoadPropertyEditor();

                        editCutToolStripMenuItem.Enabled = ActiveDoc.CanCut();
                        editCopyToolStripMenuItem.Enabled = ActiveDoc.CanCopy();
                        editPasteToolStripMenuItem.Enabled = ActiveDoc.CanPaste(m_copyPasteDoc);
                        editDeleteToolStripMenuItem.Enabled = ActiveDoc.CanDelete();
                        rulerCancelCursorToolStripButton.Enabled = (ActiveDoc.GetRulerCount() > 0);

                        editCutToolStripButton.Enabled = ActiveDoc.CanCut();
                        editCopyToolStripButton.Enabled = ActiveDoc.CanCopy();
                        editPasteToolStripButton.Enabled = ActiveDoc.CanPaste(m_copyPasteDoc);

                        // Gives the document the current copy source, which can be null.
                        ActiveDoc.CopySrcDoc = m_copyPasteDoc;
                    }
                    UpdateToolType();
                }
            }
            else
            {
                ActiveDoc = null;
            }
            menuStripMain.Invalidate();

            bool isActive = (ActiveDoc != null);

            // With an IR laser present, pointer, pan, zoom and reset stay enabled even when no
            // document is active.
            bool hasIRLaser = m_rtDirector.HardwareConfig.HasIRLaser;

            fileSaveToolStripButton.Enabled = isActive;

            // Short-circuit && keeps ActiveDoc from being dereferenced when it is null.
            editCopyToolStripButton.Enabled = isActive && ActiveDoc.CanCopy();
            editCutToolStripButton.Enabled = isActive && ActiveDoc.CanCut();
            editPasteToolStripButton.Enabled = isActive && ActiveDoc.CanPaste(m_copyPasteDoc);

            pointerToolStripButton.Enabled = hasIRLaser || isActive;
            panToolStripButton.Enabled = hasIRLaser || isActive;
            zoomInToolStripButton.Enabled = hasIRLaser || isActive;
            undoZoomPanToolStripButton.Enabled = isActive;
            resetZoomPanToolStripButton.Enabled = hasIRLaser || isActive;
            insertCursortoolStripButton.Enabled = isActive && ActiveDoc.CanInsertCursor();
        }
        #endregion

        #region Tool Box Properties
        void m_toolBoxProperties_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Forwards the edited object and the change details to the active document; edits from
            // non-PropertyGrid senders or with no active document are ignored.
            if ((ActiveDoc != null) && (s is PropertyGrid))
                ActiveDoc.PropertyValueModify(((PropertyGrid)s).SelectedObject, e);
        }
        #endregion

        #region CalManager Property Changes
        /// <summary>
        /// Stores the loaded calibration, enables the clear item and resets the probe's auto-clean
        /// scan count to 0 after forcing a heating-voltage readback.
        /// </summary>
        private void m_calManager_CalibrationLoaded(string fileName)
        {
            toolsCalibrateClearToolStripMenuItem.Enabled = true;
            m_calFilename = fileName;
            m_calLoaded = true;

            // force readback of heating voltage
            m_rtDirector.NanoTA.ReadHeatingVoltage();
            m_rtDirector.NanoTA.AutoCleanCurScan = 0;
            
            // Any apps already open but empty needs to be updated
            foreach (DocAXD doc in dockPanel.Documents)
            {
                if (doc.IsDataTreeEmpty)
                {
                    doc.UpdateCalibrationAxis(true);
                }
            }
        }


        /// <summary>
        /// Mirror of CalibrationLoaded: disables clear, resets the file name to untitled.cal and
        /// switches empty documents back to the uncalibrated axis.
        /// </summary>
        private void m_calManager_CalibrationCleared()
        {
            toolsCalibrateClearToolStripMenuItem.Enabled = false;
            m_calFilename = "untitled.cal";
            m_calLoaded = false;

            // force readback of heating voltage
            m_rtDirector.NanoTA.ReadHeatingVoltage();
            m_rtDirector.NanoTA.AutoCleanCurScan = 0;
            
            // Any apps already open but empty needs to be updated
            foreach (DocAXD doc in dockPanel.Documents)
            {
                if (doc.IsDataTreeEmpty)
                {
                    doc.UpdateCalibrationAxis(false);
                }
            }
        }


        /// <summary>
        /// NanoTA controls and meter are used without a null check, while NuDMA and Sweep controls
        /// load calibration only when present. Any exception in this block is discarded by the
        /// empty catch, and the voltage readback and m_calLoaded still run afterwards.
        /// </summary>
        private void m_calManager_CalibrationAccepted()
        {
            //NanoTA
            try
            {
                // Get the control panel for NanoTA
                GetNanoTAControls().LoadCalibration();
                // update meter
                GetNanoTAMeter().UpdateCalibration();

                // NuDMA
                var nudmaControls = GetNuDMAControls();
                if(nudmaControls != null)
                    nudmaControls.LoadCalibration();

                
                // Sweep
                var sweepControls = GetSweepControls();
                if (sweepControls != null)
                    sweepControls.LoadCalibration();
            }
            catch
            { }

            // force readback of heating voltage
            m_rtDirector.NanoTA.ReadHeatingVoltage();
            m_calLoaded = true;
        }


        #endregion

        #region Director Events

        /// <summary>
        /// Paired with RTDirector_DisableControls: both toggle probe cleaning, deinitialize and
        /// setup together. NanoTA_ArrayComplete also calls this one directly.
        /// </summary>
        private void RTDirector_EnableControls()
        {
            toolsCleanProbeToolStripMenuItem.Enabled = true;       // enable the probe cleaning sequence
            deinitializeToolStripButton.Enabled = true;            // enable deinitialize control
            setupToolStripMenuItem.Enabled = true;
        }

        private void RTDirector_DisableControls(object sender, DisableControlsEventArgs e)
        {
            toolsCleanProbeToolStripMenuItem.Enabled = false;       // disable the probe cleaning sequence
            deinitializeToolStripButton.Enabled = false;            // disable deinitialize control
            setupToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Reapplies the active-document toolbar state first; the per-system switch runs after it,
        /// so its Visible and Enabled settings override the generic ones.
        /// </summary>
        private void RTDirector_UpdateHardware()
        {
            // simulate a document selection
            dockPanel_ActiveDocumentChanged(null, null);

            switch (m_rtDirector.HardwareConfig.System)
            {
                // IR-capable systems hide the insert-cursor and undo-zoom buttons and show the
                // position cursor.
                case SystemConfig.NANOIR:
                case SystemConfig.NANOIR2:
                case SystemConfig.NANOIR2S:
                case SystemConfig.Mirage:
                case SystemConfig.NANOIR3:
                case SystemConfig.NANOIR3S:
                    //hide these controls
                    insertCursortoolStripButton.Visible = false;
                    undoZoomPanToolStripButton.Visible = false;

                    //show these controls
                    positionCursorToolStripButton.Visible = true;

                    //enable these controls
                    pointerToolStripButton.Enabled = true;
                    panToolStripButton.Enabled = true;
                    resetZoomPanToolStripButton.Enabled = true;

                    positionCursorToolStripButton.Enabled = true;
                    // On IR systems the heating voltage is shown only while the NanoTA control
                    // panel is visible.
                    m_heatingVoltage.Visible = GetNanoTAControls().Visible;

                    m_lblIRBackgroundFile.Visible = true;
                    break;

                case SystemConfig.AFMPLUS:
                    //hide these controls
                    insertCursortoolStripButton.Visible = false;
                    undoZoomPanToolStripButton.Visible = false;

                    //show these controls
                    positionCursorToolStripButton.Visible = true;

                    //enable these controls
                    pointerToolStripButton.Enabled = true;
                    panToolStripButton.Enabled = true;
                    resetZoomPanToolStripButton.Enabled = true;

                    positionCursorToolStripButton.Enabled = true;
                    m_heatingVoltage.Visible = true;

                    m_lblIRBackgroundFile.Visible = false;
                    break;

                // NANOTA2 and any system not listed above get the thermal-analysis toolbar layout,
                // with no position cursor.
                case SystemConfig.NANOTA2:
                default:
                    //show these controls
                    insertCursortoolStripButton.Visible = true;
                    undoZoomPanToolStripButton.Visible = true;

                    positionCursorToolStripButton.Visible = false;
                    m_heatingVoltage.Visible = true;

                    m_lblIRBackgroundFile.Visible = false;
                    break;
            }
        }
        #endregion
        #region AFM Events

        /// <summary>
        /// Consumer side of end-of-frame capture: runs when the AFM finishes a frame and performs a
        /// capture only if AFM_RequestAFMEOFCapture armed it.
        /// </summary>
        private void AFM_ScanFrameComplete()
        {
            m_lblCapturePending.Visible = false;

            // The flag and the acquisition document are read together under the lock that the
            // request and cancel handlers also use.
            lock (m_captureEOFLock)
            {
                DocAXD doc = m_acquisitionDoc;
                if (m_captureEOF && doc != null)
                {
                    // Clearing the flag before posting means later frames do not queue a second
                    // capture for the same request.
                    m_captureEOF = false;
                    // afmCaptureComplete is reset before the capture is queued and set in finally,
                    // so it signals completion whether the capture succeeds or throws.
                    afmCaptureComplete.Reset();

                    // BeginInvoke posts the capture to the UI thread without waiting; the lambda
                    // uses the local doc captured inside the lock.
                    this.BeginInvoke(new Action(
                        () =>
                        {
                            try
                            {
                                doc.AFMCapture(false);
                                doc.AutoSaveDocument();
                                AddToRecentDocs(doc.Text);

                                // If the user has moved to another document, the acquisition
                                // document is detached from realtime events and released; if it is
                                // still active it stays attached.
                                if (m_acquisitionDoc != ActiveDoc)
                                {
                                    m_acquisitionDoc.UnloadRTEventHandlers();
                                    ClearAcquisitionDoc();
                                }
                            }
                            catch (Exception ex)
                            {
                                Program.ShowErrorMessage(ex, "AFM Capture Error");
                            }
                            finally
                            {
                                afmCaptureComplete.Set();
                            }
                        }
                    ));
                }
            }
        }

        /// <summary>
        /// Immediate capture into the active document. If there is none, or it cannot take AFM
        /// data, the user may create one; answering No drops the request.
        /// </summary>
        private void AFM_RequestAFMCapture(bool useLastWholeFrame)
        {
            //Get the currently active document
            DocAXD doc = ActiveDoc;

            //...or Open a new document
            if ((doc == null) || !doc.CanAFMCapture)
            {
                string msg = "Would you like to open a document for AFM capture?";
                if (MessageBox.Forms.ShowMessage(this, msg, "Create new document?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // The new document becomes both the capture target and the active document.
                    doc = ActiveDoc = CreateNewAFMDocument();
                }
                else
                {
                    return;
                }
            }

            if (doc != null)
            {
                afmCaptureComplete.Reset();
                this.BeginInvoke(new Action(
                    () =>
                    {
                        try
                        {
                            doc.AFMCapture(useLastWholeFrame);
                            // Autosave and the recent-documents entry happen here only with the
                            // legacy IR document setting, whereas the end-of-frame path always
                            // autosaves.
                            if (ConfigFile<ConfigFileAppSettings>.Config.UseLegacyIRDocument)
                            {
                                doc.AutoSaveDocument();
                                AddToRecentDocs(doc.Text);
                            }
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "AFM Capture Error");
                        }
                        finally
                        {
                            afmCaptureComplete.Set();
                        }
                    }
                ));
            }
        }

        /// <summary>
        /// Producer side of end-of-frame capture: picks or creates the target document, shows the
        /// pending label and arms the flag for AFM_ScanFrameComplete.
        /// </summary>
        private void AFM_RequestAFMEOFCapture()
        {
            DocAXD doc = ActiveDoc;

            //...or Open a new document
            if ((doc == null) || !doc.CanAFMCapture)
            {
                string msg = "Would you like to open a document for AFM capture?";
                if (MessageBox.Forms.ShowMessage(this, msg, "Create new document?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    doc = ActiveDoc = CreateNewAFMDocument();
                }
                else
                {
                    return;
                }
            }

            if (doc != null)
            {
                m_lblCapturePending.Visible = true;

                // The acquisition document is registered before the flag is set, so the
                // frame-complete handler finds a document once it sees the flag.
                SetAcquisitionDoc(doc);
                lock (m_captureEOFLock)
                {
                    m_captureEOF = true;
                }
            }
        }        

        private void AFM_RequestAFMEOFCaptureCancel()
        {
            if (m_rtDirector.HardwareConfig.HasScanStage && m_rtDirector.IsInitialized())
            {
                foreach (DockPanelSuite.IDockContent dc in dockPanel.Documents)
                {
                    DocAXD doc = (DocAXD)dc;
                    if (ActiveDoc != null)
                    {
                        lock (m_captureEOFLock)
                        {
                            m_captureEOF = false;
                        }
                    }
                }
            }

            // The pending label and the acquisition document are cleared regardless of hardware
            // state.
            m_lblCapturePending.Visible = false;
            ClearAcquisitionDoc();
        }
        #endregion

        #region AFM Image Sequence Events
        /// <summary>
        /// Yes creates a document and shows the pending label. Cancel notifies the director that
        /// the sequence was cancelled, then falls through to the label check below. No returns
        /// without notifying.
        /// </summary>
        private void AFM_StartImageSequence()
        {
            if ((ActiveDoc == null) || !ActiveDoc.CanAFMCapture)
            {
                string msg = "Would you like to open a document for AFM capture?";
                DialogResult dr = MessageBox.Forms.ShowMessage(this, msg, "Create new document?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)
                {
                    ActiveDoc = CreateNewAFMDocument();
                }
                else if (DialogResult.Cancel == dr)
                {
                    m_rtDirector.AFM.NotifyImageSequenceCanceled();
                }
                else
                {
                    return;
                }
            }
            if (ActiveDoc != null)
            {
                m_lblCapturePending.Visible = true;
            }
        }

        private void AFM_ImageSequenceCanceled()
        {
            m_lblCapturePending.Visible = false;
        }

        #endregion
        #region NanoTA Events
        /// <summary>
        /// Heating locks the main menu until a non-precool ramp-down completes, and brings the
        /// acquisition document into view.
        /// </summary>
        private void NanoTA_RampUpBegin()
        {
            m_initStatus.Text = "Heating";
            menuStripMain.Enabled = false;

            ShowAcquisitionDoc();
        }

        private void NanoTA_RampDownBegin()
        {
            m_initStatus.Text = "Cooling";
        }

        private void NanoTA_RampDownComplete(bool precool)
        {
            // After a precool ramp-down the status stays "Cooling" and the menu stays disabled.
            if (!precool)
            {
                m_initStatus.Text = "Idle";
                menuStripMain.Enabled = true;
            }
        }

        /// <summary>
        /// An existing map is reused only if it is exactly a DocMap (GetType equality, so
        /// subclasses do not count) and its data tree is empty; otherwise a new map is created with
        /// the current calibration axis.
        /// </summary>
        private void NanoTA_UpdateMapParameters(MapParameters mapParams)
        {
            if ((ActiveDoc == null) || (!ActiveDoc.IsDataTreeEmpty) || (ActiveDoc.GetType() != typeof(DocMap)))
            {
                ActiveDoc = CreateNewMap();
                ActiveDoc.UpdateCalibrationAxis(m_calLoaded);
            }

            if (ActiveDoc.GetType() == typeof(DocMap))
            {
                var docMap = ActiveDoc as DocMap;

                docMap?.InitMaps(mapParams);
            }
        }

        /// <summary>
        /// Finishing an array re-enables setup controls and releases the acquisition document.
        /// </summary>
        private void NanoTA_ArrayComplete()
        {
            RTDirector_EnableControls();
            ClearAcquisitionDoc();
        }

        private void NanoTA_ScanStartRequest()
        {
            var ramp = GetNanoTAControls();
            // With no NanoTA control panel the start request is ignored.
            ramp?.RampStart();
        }

        private void NanoTA_ScanAbortRequest()
        {
            // Clears the engage setting that would start a scan after engaging, before the ramp is
            // aborted.
            m_rtDirector.AFM.EngageSettings.NanoTA.ScanAfter = false;

            var ramp = GetNanoTAControls();
            ramp?.RampAbort();
        }

        #endregion
        #region NanoIR Events
        private void NanoIR_ScanComplete()
        {
            // The acquisition document is kept across array runs and background collection and
            // released only after a single, non-background scan or abort.
            if (m_rtDirector.NanoIR.ArrayMode == false && m_rtDirector.NanoIR.IRCollectingBackground == false)
            {
                ClearAcquisitionDoc();
            }
        }

        private void NanoIR_AbortRequest()
        {
            if (m_rtDirector.NanoIR.ArrayMode == false && m_rtDirector.NanoIR.IRCollectingBackground == false)
            {
                ClearAcquisitionDoc();
            }
        }
        #endregion
        #region Sweep Events
        /// <summary>
        /// Captured sweep data goes only to a DocSweep. Yes creates one and Cancel discards the
        /// data. On No, a non-sweep ActiveDoc makes the as-cast below yield null, so nothing is
        /// stored.
        /// </summary>
        private void Sweep_RequestCapture(SweepParameters sweepParameters, IEnumerable<SweepData> traceData, IEnumerable<SweepData> retraceData)
        {
            if (!(ActiveDoc is AnalysisStudio.Sweep.DocSweep))
            {
                string msg;
                msg =  "A 'Sweep' document mst be open before data may be acquired.\n\n";
                msg += "Would you like to create an empty one now?";

                DialogResult result = MessageBox.Forms.ShowMessage(this,
                                                              msg, "Create new document?",
                                                              MessageBoxButtons.YesNoCancel, 
                                                              MessageBoxIcon.Question, 
                                                              MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes)
                {
                    ActiveDoc = CreateNewSweepDocument();
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }

            DocSweep doc = ActiveDoc as DocSweep;
            if (doc != null)
            {
                doc.CaptureSweepData(sweepParameters, traceData, retraceData);
            }
        }
        #endregion
        #endregion
    }
}
