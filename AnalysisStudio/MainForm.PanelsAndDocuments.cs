/*
 * Gives access to the real-time control panels, runs hardware initialization and teardown, and
 * creates, opens and saves analysis documents in the dock panel. Initialize moves the slow work
 * onto a thread-pool thread and sends UI work back with Invoke. Any exception raised inside those
 * delegates is stored in a local and rethrown on the worker. If initialization fails,
 * Deinitialize(true) runs the teardown steps one by one, with message boxes suppressed. The
 * CreateNew methods share one pattern, and LoadDocumentFile uses them to pick a document class
 * from the file extension and the stored document type.
 */
using Lorvovia;
using Lorvovia.AXD;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Ir6455Usb;
using Lorvovia.Metric;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Stage;
using Lorvovia.Utilities;
using AnalysisStudio.AFM;
using AnalysisStudio.Controls;
using AnalysisStudio.Force;
using AnalysisStudio.Hyperspectral;
using AnalysisStudio.LCR;
using AnalysisStudio.NanoIR;
using AnalysisStudio.NanoTA;
using AnalysisStudio.NuDMA;
using AnalysisStudio.Sweep;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Lorvovia.Logger;
using Cursor = System.Windows.Forms.Cursor;
using Clipboard = System.Windows.Forms.Clipboard;
using MessageBox = System.Windows.Forms.MessageBox;

namespace AnalysisStudio
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Gets the TA control panel.
        /// </summary>
        public ControlPanelNanoTARamp GetNanoTAControls()
        {
            // Find returns the first window that implements INanoTAControls. When none does, for
            // example before the panels are created or after they are killed, the "as" cast gives
            // null and ?. returns null instead of throwing. Callers must handle a null panel.
            return ((RTControlWindows.Find((i) => i is INanoTAControls)) as INanoTAControls)?.TAControls;
        }

        /// <summary>
        /// The meter comes from the same INanoTAControls window as GetNanoTAControls, so both are
        /// null together.
        /// </summary>
        public ControlPanelNanoTAMeter GetNanoTAMeter()
        {
            return ((RTControlWindows.Find((i) => i is INanoTAControls)) as INanoTAControls)?.TAMeter;
        }

        /// <summary>
        /// Gets the Sweep control panel.
        /// </summary>
        public ControlPanelSweep GetSweepControls()
        {
            // The sweep, force, scan, NuDMA, direct-output, drift and LCR getters all read from
            // the IAFMPlusControls window. Only the AFM setup and focus panels come from other
            // interfaces.
            return ((RTControlWindows.Find((i) => i is IAFMPlusControls)) as IAFMPlusControls)?.SweepControls;
        }

        /// <summary>
        /// Gets the Force control panel.
        /// </summary>
        public ControlPanelForceCurves GetForceControls()
        {
            return ((RTControlWindows.Find((i) => i is IAFMPlusControls)) as IAFMPlusControls)?.ForceControls;
        }

        /// <summary>
        /// Gets the AFM Scan control panel.
        /// </summary>
        public ControlPanelScan GetAFMScanControls()
        {
            return ((RTControlWindows.Find((i) => i is IAFMPlusControls)) as IAFMPlusControls)?.AFMScanControls;
        }

        /// <summary>
        /// Gets the AFM Setup control panel.
        /// </summary>
        public ControlPanelAFM GetAFMControls()
        {
            // The setup panel is looked up through IVestaControls, not IAFMPlusControls. It can
            // therefore be null even when the other AFM panels exist.
            return ((RTControlWindows.Find((i) => i is IVestaControls)) as IVestaControls)?.AFMControls;
        }

        /// <summary>
        /// Gets the NuDMA control panel.
        /// </summary>
        public ControlPanelNuDMA GetNuDMAControls()
        {
            return ((RTControlWindows.Find((i) => i is IAFMPlusControls)) as IAFMPlusControls)?.NuDMAControls;
        }

        /// <summary>
        /// Gets the Direct Output control panel.
        /// </summary>
        public ControlPanelDirectOutput GetDirectOutControls()
        {
            return ((RTControlWindows.Find((i) => i is IAFMPlusControls)) as IAFMPlusControls)?.DirectOutControls;
        }

        /// <summary>
        /// Gets the Drift control panel.
        /// </summary>
        public ControlPanelDriftCorrection GetAFMDriftControls()
        {
            return ((RTControlWindows.Find((i) => i is IAFMPlusControls)) as IAFMPlusControls)?.AFMDriftControls;
        }

        /// <summary>
        /// Gets the Focus control panel.
        /// </summary>
        public ControlPanelFocus GetFocusControls()
        {
            // The focus panel is looked up through INanoIRControls and is null when no window
            // implements that interface.
            return ((RTControlWindows.Find((i) => i is INanoIRControls)) as INanoIRControls)?.IRFocusControls;
        }

        /// <summary>
        /// Gets the LCR mode control panel.
        /// </summary>
        public ControlPanelLCR GetLCRControls()
        {
            return ((RTControlWindows.Find((i) => i is IAFMPlusControls)) as IAFMPlusControls)?.LCRControls;
        }

        /// <summary>
        /// Main form initialize button event.
        /// </summary>
        public void Initialize()
        {
            // The form stays disabled with a wait cursor until the worker's finally block restores
            // it through Invoke. If queuing fails, the block below restores it instead.
            this.Enabled = false;
            this.Cursor = Cursors.WaitCursor;

            // QueueUserWorkItem returns false when the item cannot be queued. In that case none of
            // the lambda runs, and the else-branch below restores the form and throws on the
            // calling thread.
            if (!ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    // ex is shared between the worker and the Invoke delegates. Invoke blocks
                    // until the UI thread has run the delegate, so ex is already set when the
                    // worker checks it. It is reset to null before each use.
                    Exception ex;

                    Logger.Instance.LogApplicationState(Logger.ApplicationState.Initializing);

                    // load init settings
                    ConfigFile<ConfigFileHardware>.Reload();
                    ConfigFile<ConfigFileEngage>.Reload();
                    ConfigFile<ConfigFileIR6455>.Reload();
                    ConfigFile<ConfigFileVideo>.Reload();
                    ConfigFile<ConfigFileNanoIR>.Reload();
                    ConfigFile<ConfigFileCalibration>.Reload();
                    ConfigFile<ConfigFileSNOM>.Reload();
                    ConfigFile<ConfigFileLCR>.Reload();
                    ConfigFile<ConfigFileNuDMA>.Reload();
                    ConfigFile<ConfigFileActuators>.Reload();
                    ConfigFile<ConfigFileMirage>.Reload();
                    ConfigFile<ConfigFileBroadbandFTIR>.Reload();
					ConfigFile<ConfigFileDataChannels>.Reload();
					// ProcessLegacy acts on the data-channel configuration loaded by the Reload on
					// the line above, so the two calls must stay in this order.
					ConfigFile<ConfigFileDataChannels>.Config.ProcessLegacy();

                    // ShowMessageWindow marshals itself to the UI thread, so it can be called from
                    // this worker.
                    ShowMessageWindow("Connecting...");
                    // The controller is connected before the firmware check and before
                    // LoadHardwareConfig, which follow it.
                    m_rtDirector.Hardware.ControllerConnect();

					FirmwareVersionCheck();


                    ShowMessageWindow("Initializing...");

                    m_rtDirector.LoadHardwareConfig();

                    SetPlatformTimerResolution();

                    ex = null;
                    // The panels are forms, so they are built on the UI thread. Their exception is
                    // caught there and rethrown here, so the outer catch can report it and clean
                    // up.
                    Invoke((Action)(() => { try { CreateRTControlPanels(); } catch (Exception e) { ex = e; } }));
                    if (ex != null) throw ex;
                    // A false return from Initialize becomes an exception, which sends control to
                    // the cleanup path in the catch below.
                    if (!m_rtDirector.Initialize()) throw new Exception("An error occurred trying to configure hardware.");

                    LoadRTEvents();

                    ex = null;
                    // Hardware initialization and the first update run on the UI thread. A failure
                    // in either is wrapped, with the original kept as the inner exception.
                    Invoke((Action)(() => { try { m_rtDirector.DoInitializeHardware(); m_rtDirector.DoUpdateHardware(); } catch (Exception e) { ex = e; } }));
                    if (ex != null) throw new Exception("Hardware initialization error.", ex);

                    m_rtDirector.NanoTA.ReadHeatingVoltage();

                    /// finalize init
                    Invoke((Action)(() => {
                        try
                        {
                            // The init button is disabled while finalizing, and the finally block
                            // re-enables it. On success it is also hidden, so only a failed
                            // finalize leaves it visible and usable.
                            initializeToolStripButton.Enabled = false;
                            try
                            {
                                // The IR focus offset label is shown only when the hardware
                                // configuration reports an IR laser.
                                if (m_rtDirector.HardwareConfig.HasIRLaser)
                                {
                                    m_lblOptimizeOffset.Text = m_rtDirector.Actuators.IRFocusOffsetString;
                                    m_lblOptimizeOffset.Visible = true;
                                }
                            }
                            catch (Exception e) { throw new Exception("Error 55.", e); }

                            // Each control window is shown owned by this form. A failure names the
                            // window's type, or "<null>" for a null entry, so the bad panel can be
                            // identified.
                            foreach (var i in RTControlWindows)
                            {
                                try
                                {
                                    i.Show(this);
                                }
                                catch (Exception e)
                                {
                                    throw new Exception(String.Format("Failed to 'show' control window, '{0}'.", i == null ? "<null>" : i.GetType().ToString()), e);
                                }
                            }

                            // Finalization and control enabling run only after every control
                            // window has been shown.
                            m_rtDirector.DoFinalizeInit();
                            m_rtDirector.DoEnableControls();

                            m_initStatus.Text = "Idle";
                            initializeToolStripButton.Visible = false;
                            deinitializeToolStripButton.Visible = true;
                            setupInitializeToolStripMenuItem.Visible = false;
                            setupDeinitializeToolStripMenuItem.Visible = true;
                            setupHardwareToolStripMenuItem.Enabled = false;

                            InitializedNotify();
                        }
                        catch (Exception e)
                        {
                            ex = e;
                        }
                        finally
                        {
                            try
                            {
                                initializeToolStripButton.Enabled = true;
                            }
                            catch (Exception e)
                            {
                                // The ?? keeps the first error: a failure in the finally block is
                                // recorded only when the main block succeeded.
                                ex = ex ?? e;
                            }
                        }
                    }));

                    // Rethrowing on the worker sends any finalize error into the same catch, which
                    // logs the failure and deinitializes.
                    if (ex != null) { throw new Exception("System failed to finalize initialization.", ex); }

                    Logger.Instance.LogApplicationState(Logger.ApplicationState.Initialized);
                }
                catch (Exception e)
                {
                    // The error is shown first. Deinitialize(true) then runs on the UI thread with
                    // its own step errors suppressed, so one failure produces one message box.
                    Program.ShowErrorMessage(e, "Initialization Failed");

                    Logger.Instance.LogApplicationState(Logger.ApplicationState.InitializeFailed);

                    ShowMessageWindow("Cleaning up...");
                    // Yields the worker's time slice so the message window update can be processed
                    // before the blocking Invoke.
                    Thread.Yield();

                    Invoke((Action)(() => Deinitialize(true)));
                }
                finally 
                {
                    // Runs after both success and failure, so the message window is always hidden
                    // and the form re-enabled.
                    Invoke((Action)(() => {
                        HideMessageWindow();
                        this.Enabled = true;
                        this.Cursor = Cursors.Default;
                    }));
                }

            }))
            {
                try
                {
                    this.Enabled = true;
                    this.Cursor = Cursors.Default;
                }
                catch { }
                // Thrown on the thread that called Initialize, after the form has been restored.
                throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Main form deinitialize button event.
        /// </summary>
        public void Deinitialize() => Deinitialize(false);

        /// <summary>
        /// Each teardown step has its own try/catch, so a failing step does not stop the later
        /// ones. When failKill is true, as after a failed Initialize, step errors are swallowed
        /// instead of shown. Steps run in order: notify, deinitialize hardware, kill panels, reset
        /// relays, clean up, disconnect, analog input, UI state, events, timer resolution.
        /// </summary>
        public void Deinitialize(bool failKill)
        {
            this.Cursor = Cursors.WaitCursor;
            this.Enabled = false;
            Logger.Instance.LogApplicationState(Logger.ApplicationState.Deinitializing);

            try
            {
                try { DeinitializedNotify(); }
                catch (Exception e)
                {
                    if (!failKill) Program.ShowErrorMessage(e, "Deinit Error 01");
                }

                try { m_rtDirector.DoDeinitializeHardware(); }
                catch (Exception e)
                {
                    if (!failKill) Program.ShowErrorMessage(e, "Deinit Error 05");
                }

                try { KillRTControlPanels(failKill); }
                catch (Exception e)
                {
                    if (!failKill) Program.ShowErrorMessage(e, "Deinit Error 02");
                }

                try
                {
                    System.Threading.EventWaitHandle complete = new ManualResetEvent(false);
                    // The callback signals the event when the relays have been set. The wait is
                    // capped at 5 seconds, and its result is not checked, so a timeout simply
                    // moves on to the next step.
                    DigitalRelay.SetAllToDefaultState(x =>
                    {
                        complete.Set();
                    });
                    complete.WaitOne(TimeSpan.FromSeconds(5));
                }
                catch (Exception e)
                {
                    if (!failKill) Program.ShowErrorMessage(e, "Deinit Error 03");
                }

                try { m_rtDirector.Cleanup(); }
                catch (Exception e)
                {
                    if (!failKill) Program.ShowErrorMessage(e, "Deinit Error 04");
                }

                try { m_rtDirector.Disconnect(); }
                catch (Exception e)
                {
                    if (!failKill) Program.ShowErrorMessage(e, "Deinit Error 06");
                }

                try { AnalogInput.Deinit(); }
                catch (Exception e)
                {
                    if (!failKill) Program.ShowErrorMessage(e, "Deinit Error 07");
                }

                try
                {
                    m_initStatus.Text = "Not Initialized";
                    initializeToolStripButton.Visible = true;
                    deinitializeToolStripButton.Visible = false;
                    setupInitializeToolStripMenuItem.Visible = true;
                    setupDeinitializeToolStripMenuItem.Visible = false;
                    m_lblOptimizeOffset.Visible = false;
                    setupHardwareToolStripMenuItem.Enabled = true;
                    setupToolStripMenuItem.Enabled = true;
                }
                catch (Exception e)
                {
                    if (!failKill) Program.ShowErrorMessage(e, "Deinit Error 08");
                }

                try { UnloadRTEvents(); }
                catch (Exception e)
                {
                    if (!failKill) Program.ShowErrorMessage(e, "Deinit Error 09");
                }

                try { ResetPlatformTimerResolution(); }
                catch (Exception e)
                {
                    if (!failKill) Program.ShowErrorMessage(e, "Deinit Error 10");
                }

                Logger.Instance.LogApplicationState(Logger.ApplicationState.Deinitialized);
            }
            catch (Exception e)
            {
                // Reached only by exceptions outside the per-step handlers, such as one from the
                // final state log call. This message is shown even when failKill is true.
                Program.ShowErrorMessage(e, "Uf-Dah!");

                Logger.Instance.LogApplicationState(Logger.ApplicationState.DeinitializeFailed);
            }
            finally
            {
                // Restores the cursor and re-enables the form whether teardown succeeded or not.
                this.Cursor = Cursors.Default;
                this.Enabled = true;
            }
        }

        public void ClearAcquisitionDoc()
        {
            // Both the handler unload and the null assignment happen under m_acqMutex. Other code
            // locking the same mutex therefore sees either the old document with its handlers or
            // null.
            lock (m_acqMutex)
            {
                if (m_acquisitionDoc != null)
                {
                    m_acquisitionDoc.UnloadAcquisitionEventHandlers();
                }
                m_acquisitionDoc = null;
            }
        }

        public List<DocAXD> GetOpenFileList()
        {
            List<DocAXD> retval = new List<DocAXD>();
            // The foreach casts each dock document to DocAXD, so a document of any other type
            // would throw InvalidCastException. The list returned is a new list, so changing it
            // does not change the dock panel.
            foreach (DocAXD doc in dockPanel.Documents)
            {
                retval.Add(doc);
            }
            return retval;
        }

        public void ShowMessageWindow(string msg)
        {
            // When called from a worker thread, the method reruns itself on the UI thread through
            // Invoke and returns.
            if(InvokeRequired)
            {
                Invoke((Action<string>)ShowMessageWindow, msg);
                return;
            }

            MessageWindow.Message = msg;

            // Show is called only while the window is hidden. Repeated calls just replace the
            // message text.
            if(!MessageWindow.Visible)
                MessageWindow.Show(this);
        }

        public void HideMessageWindow()
        {
            if (InvokeRequired)
            {
                Invoke((Action)HideMessageWindow);
                return;
            }

            MessageWindow.Hide();
        }

        public void OpenCantileverTune()
        {
            // LCR acquisition mode always uses the legacy tune, whatever the setting. Otherwise
            // the UseLegacyCantileverTune setting decides.
            if (RTDirector.AcquisitionMode == DirectorOfRealtimeManagement.AcqMode.LCR ||
                ConfigFile<ConfigFileAppSettings>.Config.UseLegacyCantileverTune)
            {
                toolsLegacyCantileverTuneToolStripMenuItem_Click(null, null);
            }
            else
            {
                toolsCantileverTuneToolStripMenuItem_Click(null, null);
            }
        }

        public DocNanoTA CreateNewTADocument()
        {
            DocNanoTA doc = new DocNanoTA(m_rtDirector);
            doc.UpdateCalibrationAxis(m_calLoaded);
            // The counter is incremented before use, so the first TA document is titled "New TA
            // document 1".
            doc.Text = doc.TabText = "New TA document " + (++m_numNewScanListDocs);

            // With SystemMdi the document becomes an MDI child of this form. Otherwise it is
            // docked in dockPanel.
            if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                doc.MdiParent = this;
                doc.Show();
            }
            else
                doc.Show(dockPanel);


            ActiveDoc = doc;
            // The closing handler and the edit events are attached after ActiveDoc is set.
            ActiveDoc.FormClosing += ActiveDoc_FormClosing;
            doc.EditSelect += doc_EditSelect;
            doc.EditCopy += doc_EditCopy;
            doc.EditCut += doc_EditCut;

            return doc;
        }

        public DocMap CreateNewMap()
        {
            DocMap doc = new DocMap(m_rtDirector);
            doc.UpdateCalibrationAxis(m_calLoaded);
            // Maps and hyperspectral documents share m_numNewMaps. A new map followed by a new
            // hyperspectral document gives "New image 1" and then "New image 2".
            doc.Text = doc.TabText = "New image " + (++m_numNewMaps);

            if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                doc.MdiParent = this;
                doc.Show();
            }
            else
                doc.Show(dockPanel);


            ActiveDoc = doc;
            ActiveDoc.FormClosing += ActiveDoc_FormClosing;
            doc.EditSelect += doc_EditSelect;
            doc.EditCopy += doc_EditCopy;
            doc.EditCut += doc_EditCut;

            return doc;
        }

        public DocHyperspectral3 CreateNewHyperspectral()
        {
            DocHyperspectral3 doc = new DocHyperspectral3(m_rtDirector);
            doc.UpdateCalibrationAxis(m_calLoaded);
            doc.Text = doc.TabText = "New image " + (++m_numNewMaps);

            if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                doc.MdiParent = this;
                doc.Show();
            }
            else
                doc.Show(dockPanel);


            ActiveDoc = doc;
            ActiveDoc.FormClosing += ActiveDoc_FormClosing;
            doc.EditSelect += doc_EditSelect;
            doc.EditCopy += doc_EditCopy;
            doc.EditCut += doc_EditCut;
            // New hyperspectral documents start in pointer interaction mode, and the toolbar
            // pointer button is selected to match.
            doc.SetInteractionStatePointer();

            DoSelectToolstripButton(pointerToolStripButton);

            return doc;
        }

        public DocAXD CreateNewIRDocument()
        {
            DocAXD doc = null;

            // The legacy setting chooses between DocIR and DocIR2.
            if (ConfigFile<ConfigFileAppSettings>.Config.UseLegacyIRDocument)
            {
                doc = new DocIR(m_rtDirector);
            }
            else
            {
                doc = NewDocIR2();
            }
            DocAXD NewDocIR2() => new DocIR2(m_rtDirector); // apart, so that Mono (no WPF to load DocIR2) still compiles this method

            // IR documents have their own counter, so their numbering is separate from maps and
            // sweeps.
            doc.Text = doc.TabText = "New IR document " + (++m_numNewIRDocs);

            if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                doc.MdiParent = this;
                doc.Show();
            }
            else
                doc.Show(dockPanel);


            ActiveDoc = doc;
            ActiveDoc.FormClosing += ActiveDoc_FormClosing;
            doc.EditSelect += doc_EditSelect;
            doc.EditCopy += doc_EditCopy;
            doc.EditCut += doc_EditCut;

            return doc;
        }

        public DocSweep CreateNewSweepDocument()
        {
            DocSweep doc = new DocSweep(m_rtDirector);
            doc.Text = doc.TabText = "New Sweep document " + (++m_numNewSweepDocs);

            if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                doc.MdiParent = this;
                doc.Show();
            }
            else
                doc.Show(dockPanel);


            ActiveDoc = doc;
            ActiveDoc.FormClosing += ActiveDoc_FormClosing;
            doc.EditSelect += doc_EditSelect;
            doc.EditCopy += doc_EditCopy;
            doc.EditCut += doc_EditCut;

            return doc;
        }        

        public DocAXD FindDocument(string handle)
        {
            try
            {
                // The handle string is parsed as a decimal Int32. Non-numeric or out-of-range text
                // throws and is caught, so the method returns null, just as it does when no
                // document has that handle.
                IntPtr h = (IntPtr)(Int32.Parse(handle));

                foreach (DocAXD i in dockPanel.Documents)
                {
                    if (i.Handle == h)
                        return i;
                }
            }
            catch
            {; }

            return null;
        }

        public DocAXD LoadDocumentFile(string filePath)
        {
            DocAXD doc = null;
            Cursor oldCursorState = this.Cursor;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The extension is lower-cased, so ".AXD" and ".axd" are treated the same.
                string ext = Path.GetExtension(filePath).ToLower();

                if (ext == ".axd" || ext == ".axz")
                {
                    // The file is read before any document is created. The stored DocType then
                    // picks the creator, and any type not listed falls through to a TA document.
                    Lorvovia.AXD.Document axd = LoadDocumentFileQuietly(filePath);

                    if (axd.DocType == "Map")
                        doc = CreateNewMap();

                    else if (axd.DocType == "IR")
                        doc = CreateNewIRDocument();

                    else if (axd.DocType == "Sweep")
                        doc = CreateNewSweepDocument();

                    else if (axd.DocType == "Hyperspectral")
                        doc = CreateNewHyperspectral();

                    else
                        doc = CreateNewTADocument();

                    doc.LoadAXD(axd);
                }

                else if(ext == ".ahdf")
                {
                    // For .ahdf files, DocHDF decides the kind: IR files open as IR documents and
                    // every other type opens as hyperspectral.
                    if (Lorvovia.HDF5.DocHDF.GetType(filePath) == Lorvovia.HDF5.DocHDF.Type.IR)
                    {
                        doc = CreateNewIRDocument();
                        // A false result from ImportFromHDF5 becomes an exception, so the
                        // half-built document is removed in the catch below.
                        if (!doc.ImportFromHDF5(filePath)) throw new System.IO.FileFormatException("File invalid or corrupt");
                    }
                    else
                    {
                        doc = CreateNewHyperspectral();
                        if (!doc.ImportFromHDF5(filePath)) throw new System.IO.FileFormatException("File invalid or corrupt");
                    }
                }
                else
                    throw new FileFormatException("Unrecognized file extension.");

                // Text holds the full path and TabText only the file name. SaveAXD later checks
                // Text with File.Exists to choose its mode.
                doc.Text = filePath;
                doc.TabText = Program.FileName(filePath);
                m_openDocs.Add(doc);
                AddToRecentDocs(filePath);
                ActiveDoc = doc;
                UpdateToolType();

                return doc;
            }
            catch (Exception e)
            {
                // The CreateNew methods have already shown the document, so a failed load must
                // close and dispose it. Dirty is cleared first so Close treats the document as
                // unmodified.
                if (doc != null)
                {
                    try
                    {
                        doc.Dirty = false;
                        doc.Close();
                        doc.Dispose();
                    }
                    catch (Exception e2)
                    {
                        Program.ShowErrorMessage(e2, "Internal File Error");
                    }
                    finally
                    {
                        doc = null;
                    }
                }

                // The original error is kept as the inner exception, and the message names only
                // the file, not its folder.
                throw new FileLoadException(String.Format("Unable to open file, '{0}'.", Program.FileName(filePath)), e);
            }
            finally
            {
                // Restores the cursor that was in effect before loading, not simply the default
                // cursor.
                this.Cursor = oldCursorState;
            }
        }

        public DialogResult SaveAXD(DocAXD doc)
        {
            if (doc == null)
                return DialogResult.None;

            // Passes true when doc.Text is not an existing file. This covers new documents, titled
            // for example "New image 3", and loaded files that have since been deleted.
            return SaveAXD(doc, !File.Exists(doc.Text));
        }
    }
}
