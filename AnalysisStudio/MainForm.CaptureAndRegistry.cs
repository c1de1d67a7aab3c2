/*
 * Saves documents to disk, routes capture requests to the microscope and the realtime control
 * panels, and attaches or detaches the form's realtime event handlers. It also persists and
 * restores the window, layout and AutoSave settings, tracks the one acquisition document, and
 * replays undo and redo. SaveAXD picks HDF5, gzip-compressed XML or plain XML from the chosen
 * file's extension, then renames the document and updates the recent-documents list. LoadRTEvents
 * and UnloadRTEvents share the RTEventsLoaded flag, so each only runs when the other last ran. The
 * acquisition-document helpers share m_acqMutex. Undo and Redo move XML-serialized PlugInModify
 * actions between the stacks kept by Program.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using Microsoft.Win32;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.PlugIns.Analysis2D;
using Lorvovia.Data;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.Config;
using Lorvovia.Ir6455Usb;
using Lorvovia.Stage;
using Lorvovia.Utilities;
using Lorvovia.AXD;
using Lorvovia.DAQmx;
using Lorvovia.Metric;
using WeifenLuo.WinFormsUI.Docking;
using MessageBoxEx = Lorvovia.Utilities.MessageBox.Forms;
using Lorvovia.AFMAutomation.Nanoscope;
using AnalysisStudio.NanoTA;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace AnalysisStudio
{
    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Save an AXD document.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="saveAs"> Indicates the save action type.</param>
        /// <returns>Returns the dialog result (OK, Cancel, None), None indicates an error.</returns>
        public System.Windows.Forms.DialogResult SaveAXD(DocAXD doc, bool saveAs)
        {
            // A null document yields None, the same result used for a failed save, instead of an
            // exception.
            if (doc == null)
            {
                return DialogResult.None;
            }
            try
            {
                // The dialog is built even for a plain Save because its FileName and filter
                // settings decide the output format below, whether or not it is shown.
                SaveFileDialog saveAXD = new SaveFileDialog();

                // doc.Text holds the full file path of the document, not a display title; the tab
                // shows only the file name, set after a successful save.
                string fileName = doc.Text;

                string path = Path.GetDirectoryName(fileName);
                string autoSavePath = Path.Combine(Program.DefaultConfigurationFolder, "AutoSave");

                // Only a Save As of a file whose directory matches the AutoSave folder, ignoring
                // case, counts as a move. For example, "<config>\AutoSave\scan1.axz" with saveAs
                // true gives true, and the old file is deleted after saving. The same file with a
                // plain Save gives false and is overwritten in place.
                bool fromAutoSave = saveAs && string.Equals(autoSavePath, path, StringComparison.InvariantCultureIgnoreCase);
                if (!fromAutoSave)
                {
                    // don't prepopulate file name if we are moving a file automatically pulled from the Autosave folder
                    saveAXD.FileName = doc.Text;    
                }

                // The axz entry is filter index 1 and axd is index 2, since FilterIndex counts
                // from 1.
                saveAXD.Filter = "Analysis Studio Compressed (*.axz)|*.axz|Analysis Studio XML(*.axd)|*.axd";

                if (doc.HasHDF5Support)
                {
                    // Prepending HDF5 makes it the first filter, so it becomes the format offered
                    // first when the dialog opens.
                    saveAXD.Filter = "Analysis Studio HDF5 (*.ahdf)|*.ahdf|" + saveAXD.Filter;
                    saveAXD.DefaultExt = "ahdf";
                    if (saveAs)
                    {
                        // Only the text before the first dot is kept as the suggested name. For
                        // example, "run.2.axz" becomes "run.ahdf". A plain Save of an HDF5-capable
                        // document keeps its current extension.
                        var split = Path.GetFileName(doc.Text).Split('.');
                        if (split.Length > 0)
                            saveAXD.FileName = split[0] + ".ahdf";
                    }
                }
                else
                {
                    // For documents without HDF5 support the suggested extension is the document's
                    // current one, lowercased.
                    saveAXD.DefaultExt = Path.GetExtension(doc.Text).ToLower();
                    saveAXD.FilterIndex = ("axd" == saveAXD.DefaultExt) ? 2 : 1;
                }

                // A plain Save skips the dialog and proceeds as if OK had been pressed, reusing
                // the document's existing path.
                DialogResult result = (saveAs) ? saveAXD.ShowDialog(this) : DialogResult.OK;

                if (result == DialogResult.OK && doc != null)
                {
                    // The dialog's file name is used only on Save As; otherwise the document keeps
                    // writing to its own path.
                    string fileNameSave = (saveAs) ? saveAXD.FileName : fileName;

                    // The format is chosen from saveAXD.FileName. On a plain Save that name was
                    // set from doc.Text, so the existing extension decides the format.
                    string extension = Path.GetExtension(saveAXD.FileName).ToLower();
                    if (extension == ".ahdf")
                    {
                        // A false result from the HDF5 export becomes an exception, so it is
                        // reported by the catch below and the method returns None.
                        if (!doc.ExportToHDF5(fileNameSave)) throw new Exception("Unable to save to HDF5");
                    }
                    else
                    {
                        // Only ".axz" is gzip-compressed; ".axd" or any other extension is written
                        // as uncompressed XML straight to the file stream.
                        bool compressed = (Path.GetExtension(saveAXD.FileName).ToLower() == ".axz");

                        Lorvovia.AXD.Document axd = doc.ToAXD();

                        // FileMode.Create truncates an existing file. The nested usings dispose
                        // innermost first, so the writer flushes before the gzip and file streams
                        // close.
                        using (FileStream saveAxzStream = new FileStream(fileNameSave, FileMode.Create, FileAccess.Write))
                        using (GZipStream gz = new GZipStream(saveAxzStream, CompressionMode.Compress))
                        using (TextWriter tw = new StreamWriter(compressed ? gz : saveAxzStream, Encoding.Unicode))
                        {
                            // RegisteredTypes supplies the extra types the serializer needs for
                            // derived member types. The cache matters because an XmlSerializer
                            // built with extra types generates a new assembly on each
                            // construction.
                            Type[] types = axd.RegisteredTypes();
                            XmlSerializer docser = (types != null) ? SerializerCache.GetXmlSerializer(axd.GetType(), types) : new XmlSerializer(axd.GetType());
                            docser.Serialize(tw, axd);
                        }
                    }

                    // These updates run only after the write succeeded; an exception above skips
                    // straight to the catch and leaves the document dirty under its old name.
                    doc.Text = fileNameSave;
                    doc.TabText = Program.FileName(fileNameSave);
                    doc.Dirty = false;
                    // When a file is moved out of AutoSave, the old path is dropped from the
                    // recent list and deleted, so only the newly saved copy remains.
                    if (fromAutoSave)
                    {
                        RemoveFromRecentDocs(fileName);   
                        File.Delete(fileName);
                    }

                    AddToRecentDocs(fileNameSave);
                }

                // A cancelled Save As returns Cancel without touching the disk or the document.
                return result;
            }
            catch (Exception e)
            {
                // Errors are shown here rather than rethrown, so callers only see None.
                Program.ShowErrorMessage(e, "Unable to save file");
            }

            return DialogResult.None;
        }


        /// <summary>
        /// Loads the specified object into the property editor.
        /// </summary>
        /// <param name="theObject">The object to show in the property editor.</param>
        public void LoadObjectIntoPropertyEditor(object theObject)
        {
            // Forwards to the properties toolbox, which does the actual display.
            m_toolBoxProperties.LoadObject(theObject);
        }

        /// <summary>
        /// Overload for several selected objects at once, passed to the toolbox as a group.
        /// </summary>
        public void LoadObjectIntoPropertyEditor(object[] theObjects)
        {
            m_toolBoxProperties.LoadObject(theObjects);
        }

        /// <summary>
        /// Clears the specified object from the property editor.
        /// </summary>
        /// <param name="theObject">A previously loaded object to clear out of the property editor.</param>
        public void ClearObjectFromPropertyEditor(object theObject)
        {
            // Only the given object is removed, so another object loaded since then is left in
            // place.
            m_toolBoxProperties.ClearObject(theObject);
        }

        public void ClearPropertyEditor()
        {
            // This overload takes no object and clears whatever the toolbox currently shows.
            m_toolBoxProperties.ClearObject();
        }

        public void SetIROptimizeOffsetString (string str)
        {
            this.m_lblOptimizeOffset.Text = str;
        }

        public Bitmap OpticalCapture(ref int sensorPixelWidth, ref int sensorPixelHeight)
        {
            // Without a microscope this returns null and leaves the ref dimensions as the caller
            // passed them.
            if (TheMicroscope != null)
            {
                return TheMicroscope.OpticalCapture(ref sensorPixelWidth, ref sensorPixelHeight);
            }

            return null;
        }

        public void CaptureSettings(ref Sweep.AXDNuDMASettings settings)
        {
            // Each CaptureSettings overload lets the matching control panel fill in the settings;
            // when that panel is absent, the settings are returned unchanged.
            if (this.GetNuDMAControls() != null)
            {
                GetNuDMAControls().CaptureSettings(ref settings);
            }
        }

        public void CaptureSettings(ref Sweep.AXDForceCurveSettings settings)
        {
            if (this.GetForceControls() != null)
            {
                GetForceControls().CaptureSettings(ref settings);
            }
        }

        public void CaptureSettings(ref Sweep.AXDSNOMSettings settings)
        {
            if (this.GetSNOMControls() != null)
            {
                GetSNOMControls().CaptureSettings(ref settings);
            }
        }

        /// <summary>
        /// Carries out a video capture of the AFM and adds the image to an AXD file.
        /// </summary>
        public void VideoCapture()
        {
            try
            {
                DocAXD d = this.ActiveDoc;
                // If there is no active document, or it cannot take a video capture, the user is
                // asked. Yes creates and activates a new document; No or Cancel returns without
                // capturing.
                if (d == null || !d.CanVideoCapture)
                {
                    // Ask if the user wants to create a new document.
                    string message = "Would you like to open a document for video capture?";
                    DialogResult ans = MessageBoxEx.ShowMessage(this, message, "Create new document?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (ans == DialogResult.Yes)
                    {
                        // CreateNewAFMDocument picks the document type from the hardware
                        // configuration and acquisition mode.
                        d = this.ActiveDoc = this.CreateNewAFMDocument();
                    }
                    else
                    {
                        return;
                    }
                }
                // Allow the type of doc to customize what gets captured and saved.
                d.VideoCapture();

                // The capture is autosaved immediately. The recent-documents entry then uses
                // whatever path the document holds after autosaving.
                d.AutoSaveDocument();

                // Add to list of recent docs.
                AddToRecentDocs(d.Text);
            }
            catch (Exception e)
            {
                // Unlike SaveAXD, failures here, including any from the prompt, are wrapped and
                // rethrown, so the caller must handle them.
                throw new Exception("Error capturing video camera image to document.", e);
            }
        }

        /// <summary>
        /// Carries out a video capture of the AFM and adds the image to an AXD file. Works with IR maps.
        /// </summary>
        /// <param name="map">Height map to save in the document. Can be IR or AFM height map</param>
        public void VideoCapture(PlotObjectHeightMapBmp map)
        {
            try
            {
                DocAXD d = this.ActiveDoc;
                // Same fallback as the parameterless overload: either a document able to capture
                // exists, or the user agrees to create one.
                if (d == null || !d.CanVideoCapture)
                {
                    // Ask if the user wants to create a new document.
                    string message = "Would you like to open a document for image capture?";
                    DialogResult ans = MessageBoxEx.ShowMessage(this, message, "Create new document?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (ans == DialogResult.Yes)
                    {

                        d = this.ActiveDoc = this.CreateNewAFMDocument();
                    }
                    else
                    {
                        return;
                    }
                }
                // Allow the type of doc to customize what gets captured and saved.
                d.VideoCapture(map);

                d.AutoSaveDocument();

                // Add to list of recent docs.
                AddToRecentDocs(d.Text);
            }
            catch (Exception e)
            {
                // As with the parameterless overload, every failure is rethrown wrapped, not
                // shown.
                throw new Exception("Error capturing video camera image to document.", e);
            }
        }

        private void InitializedNotify()
        {
            // note it's OK to call this repeatedly once initializaiton is done.
            // do at the very end so that someone can record they are initialized from their end.
            try
            {
                // The relay is switched on before listeners are told. If the relay fails, the
                // exception is wrapped twice and the Initialized handlers are never called.
                try
                {
                    // Set the SYSTEM READY digital output
                    DigitalRelay.SetState(DigitalRelayFunction.SystemInitialized, DigitalRelayState.On);
                }
                catch (Exception e)
                {
                    throw new Exception("Error setting 'SystemInitialized' relay state.", e);
                }
                // Notify anyone who cares that the initialization process is complete.
                Action handler = Initialized;
                // Copying the event to a local first means a subscriber removed between the null
                // check and the call cannot cause a null invocation.
                if (handler != null) handler();
            }
            catch (Exception e)
            {
                throw new Exception("Failure of system initialization notification.", e);
            }
        }

        /// <summary>
        /// The relay is switched off with no try block, so a relay exception propagates and the
        /// Deinitialized handlers do not run.
        /// </summary>
        private void DeinitializedNotify()
        {
            // do at the very beginning so that someone can record they are deinitialized from their end.
            DigitalRelay.SetState(DigitalRelayFunction.SystemInitialized, DigitalRelayState.Off);

            // Notify anyone who cares of the deinitialization.
            Action handler = Deinitialized;
            if (handler != null) handler();
        }

        private void LoadRTEvents()
        {
            // The flag makes repeated calls harmless. Attaching the same handlers twice would make
            // each fire twice per event.
            if (RTEventsLoaded)
            {
                return;
            }
            RTEventsLoaded = true;

            // Connect non-mode specific events
            ConfigFileDataChannels.DataChannelsChanged += new Action(ConfigFileDataChannels_DataChannelsChanged);
            // Every handler attached in this method has a matching removal in UnloadRTEvents; a
            // handler added here but not there stays attached after unloading.
            this.RTDirector.AcquisitionModeChanged +=new Action<DirectorOfRealtimeManagement.AcqMode>(RTDirector_AcquisitionModeChanged);
            this.RTDirector.EnableControls += new EnableControlsHandler(RTDirector_EnableControls);
            this.RTDirector.DisableControls += new DisableControlsHandler(RTDirector_DisableControls);
            this.RTDirector.UpdateHardware += new UpdateHardwareHandler(RTDirector_UpdateHardware);

            // Hook up AFM realtime mode to acquire to disk
            this.RTDirector.AFM.ScanFrameComplete += new AFM.ScanFrameCompleteHandler(AFM_ScanFrameComplete);
            this.RTDirector.AFM.RequestAFMCapture += new AFM.RequestAFMCaptureHandler(AFM_RequestAFMCapture);
            this.RTDirector.AFM.RequestAFMEOFCapture += new AFM.RequestAFMEOFCaptureHandler(AFM_RequestAFMEOFCapture);
            this.RTDirector.AFM.RequestAFMEOFCaptureCancel += new AFM.RequestAFMEOFCaptureHandler(AFM_RequestAFMEOFCaptureCancel);
            this.RTDirector.AFM.StartImageSequence += new AFM.StartImageSequenceHandler(AFM_StartImageSequence);
            this.RTDirector.AFM.ImageSequenceCanceled += new AFM.ImageSequenceCanceledHandler(AFM_ImageSequenceCanceled);
            
            // Hook up TA realtime mode to acquire to disk
            this.RTDirector.NanoTA.UpdateHeatingVoltage += new AnalysisStudio.NanoTA.UpdateHeatingVoltageHandler(NanoTA_UpdateHeatingVoltage);
            this.RTDirector.NanoTA.UpdateInitStatus += new NanoTA.UpdateInitStatusHandler(NanoTA_UpdateInitStatus);
            this.RTDirector.NanoTA.ScanStartRequest += new ScanStartRequestHandler(NanoTA_ScanStartRequest);
            this.RTDirector.NanoTA.AbortRequest += new AbortRequestHandler(NanoTA_ScanAbortRequest);
            this.RTDirector.NanoTA.RampUpBegin += new NanoTA.RampUpBeginHandler(NanoTA_RampUpBegin);
            this.RTDirector.NanoTA.RampDownBegin += new NanoTA.RampDownBeginHandler(NanoTA_RampDownBegin);
            this.RTDirector.NanoTA.RampDownComplete += new NanoTA.RampDownCompleteHandler(NanoTA_RampDownComplete);
            this.RTDirector.NanoTA.UpdateMapParameters += new UpdateMapParametersHandler(NanoTA_UpdateMapParameters);
            this.RTDirector.NanoTA.ArrayComplete += new ArrayCompleteHandler(NanoTA_ArrayComplete);

            // Hook up IR realtime mode to acquire to disk
            this.RTDirector.NanoIR.ScanComplete += new ScanCompleteHandler(NanoIR_ScanComplete);
            this.RTDirector.NanoIR.AbortRequest += new AbortRequestHandler(NanoIR_AbortRequest);
            // IR array completion is routed to the same handler as TA array completion.
            this.RTDirector.NanoIR.ArrayComplete += new ArrayCompleteHandler(NanoTA_ArrayComplete);

            // Hook up Sweep realtime mode to acquire to disk, also used for other classes.
            this.RTDirector.Sweep.RequestCapture += new Sweep.RequestCaptureHandler(Sweep_RequestCapture);

            // Hook up Broadband FTRIR real time mode to acquire to disk, problem this only works with Auto Setup mode
            this.RTDirector.BroadbandFTIR.PreAcquire += new EventHandler<PreAcquisitionEventArgs>(BroadbandFTIR_PreAcquire);

            // Connect non-mode specific events for realtime controls
            foreach (Form form in RTControlWindows)
            {
                // A control window may implement several of these interfaces; each check is
                // independent, so all matching panels are hooked.
                if (form is INanoTAControls)
                {
                    ((INanoTAControls)form).TAControls.PreRamp += new NanoTA.PreRampHandler(TAControls_PreRamp);
                    ((INanoTAControls)form).TAControls.PreCool += new NanoTA.PreCoolHandler(TAControls_PreCool);
                }
                if (form is IAFMPlusControls)
                {
                    ((IAFMPlusControls)form).NuDMAControls.PreRamp += new NanoTA.PreRampHandler(NuDMAControls_PreRamp);
                    ((IAFMPlusControls)form).NuDMAControls.PreCool += new NanoTA.PreCoolHandler(TAControls_PreCool); 
                    ((IAFMPlusControls)form).SweepControls.PreSweep += new Sweep.PreSweepHandler(SweepControls_PreSweep);
                    ((IAFMPlusControls)form).LCRControls.PreSweep += new Func<bool>(LCRControls_PreSweep);
                    ((IAFMPlusControls)form).ForceControls.PreSweep += new Sweep.PreSweepHandler(ForceControls_PreSweep);
                }
                if (form is INanoIRControls)
                {
                    ((INanoIRControls)form).IRControls.PreAcquire += new NanoIR.PreAcquireHandler(IRControls_PreAcquire);
                }
                if (form is ISNOMControls)
                {
                    ((ISNOMControls)form).SNOMControls.PreAcquire += new Action(SNOMControls_PreAcquire);
                }
                if (form is IMirageControls)
                {
                    ((IMirageControls)form).MirageControls.PreAcquire += new NanoIR.PreAcquireHandler(MirageControls_PreAcquire);
                }
            }
        }

        private void UnloadRTEvents()
        {
            // Removal uses new delegate instances, which works because delegates compare equal by
            // target and method. RTControlWindows must hold the same forms as when the handlers
            // were loaded, or their panel handlers stay attached.
            if (!RTEventsLoaded)
            {
                return;
            }
            RTEventsLoaded = false;

            // Disconnect non-mode specific events
            ConfigFileDataChannels.DataChannelsChanged -= new Action(ConfigFileDataChannels_DataChannelsChanged);
            this.RTDirector.AcquisitionModeChanged -= new Action<DirectorOfRealtimeManagement.AcqMode>(RTDirector_AcquisitionModeChanged);
            this.RTDirector.EnableControls -= new EnableControlsHandler(RTDirector_EnableControls);
            this.RTDirector.DisableControls -= new DisableControlsHandler(RTDirector_DisableControls);
            this.RTDirector.UpdateHardware -= new UpdateHardwareHandler(RTDirector_UpdateHardware);

            // Unhook AFM realtime mode
            this.RTDirector.AFM.ScanFrameComplete -= new AFM.ScanFrameCompleteHandler(AFM_ScanFrameComplete);
            this.RTDirector.AFM.RequestAFMCapture -= new AFM.RequestAFMCaptureHandler(AFM_RequestAFMCapture);
            this.RTDirector.AFM.RequestAFMEOFCapture -= new AFM.RequestAFMEOFCaptureHandler(AFM_RequestAFMEOFCapture);
            this.RTDirector.AFM.RequestAFMEOFCaptureCancel -= new AFM.RequestAFMEOFCaptureHandler(AFM_RequestAFMEOFCaptureCancel);
            this.RTDirector.AFM.StartImageSequence -= new AFM.StartImageSequenceHandler(AFM_StartImageSequence);
            this.RTDirector.AFM.ImageSequenceCanceled -= new AFM.ImageSequenceCanceledHandler(AFM_ImageSequenceCanceled);

            // Unhook TA realtime mode
            this.RTDirector.NanoTA.UpdateHeatingVoltage -= new AnalysisStudio.NanoTA.UpdateHeatingVoltageHandler(NanoTA_UpdateHeatingVoltage);
            this.RTDirector.NanoTA.UpdateInitStatus -= new NanoTA.UpdateInitStatusHandler(NanoTA_UpdateInitStatus);
            this.RTDirector.NanoTA.ScanStartRequest -= new ScanStartRequestHandler(NanoTA_ScanStartRequest);
            this.RTDirector.NanoTA.AbortRequest -= new AbortRequestHandler(NanoTA_ScanAbortRequest);
            this.RTDirector.NanoTA.RampUpBegin -= new NanoTA.RampUpBeginHandler(NanoTA_RampUpBegin);
            this.RTDirector.NanoTA.RampDownBegin -= new NanoTA.RampDownBeginHandler(NanoTA_RampDownBegin);
            this.RTDirector.NanoTA.RampDownComplete -= new NanoTA.RampDownCompleteHandler(NanoTA_RampDownComplete);
            this.RTDirector.NanoTA.UpdateMapParameters -= new UpdateMapParametersHandler(NanoTA_UpdateMapParameters);
            this.RTDirector.NanoTA.ArrayComplete -= new ArrayCompleteHandler(NanoTA_ArrayComplete);

            // Unhook IR realtime mode
            this.RTDirector.NanoIR.ScanComplete -= new ScanCompleteHandler(NanoIR_ScanComplete);
            this.RTDirector.NanoIR.AbortRequest -= new AbortRequestHandler(NanoIR_AbortRequest);
            this.RTDirector.NanoIR.ArrayComplete -= new ArrayCompleteHandler(NanoTA_ArrayComplete);

            // Unhook Sweep realtime mode, also used for other classes.
            this.RTDirector.Sweep.RequestCapture -= new Sweep.RequestCaptureHandler(Sweep_RequestCapture);

            // Unhook Broadband FTRIR real time mode
            this.RTDirector.BroadbandFTIR.PreAcquire -= new EventHandler<PreAcquisitionEventArgs>(BroadbandFTIR_PreAcquire);

            // Disconnect non-mode specific events for realtime controls
            foreach (Form form in RTControlWindows)
            {
                if (form is INanoTAControls)
                {
                    ((INanoTAControls)form).TAControls.PreRamp -= new NanoTA.PreRampHandler(TAControls_PreRamp);
                    ((INanoTAControls)form).TAControls.PreCool -= new NanoTA.PreCoolHandler(TAControls_PreCool);
                }
                if (form is IAFMPlusControls)
                {
                    ((IAFMPlusControls)form).NuDMAControls.PreRamp -= new NanoTA.PreRampHandler(NuDMAControls_PreRamp);
                    ((IAFMPlusControls)form).NuDMAControls.PreCool -= new NanoTA.PreCoolHandler(TAControls_PreCool);
                    ((IAFMPlusControls)form).SweepControls.PreSweep -= new Sweep.PreSweepHandler(SweepControls_PreSweep);
                    ((IAFMPlusControls)form).LCRControls.PreSweep -= new Func<bool>(LCRControls_PreSweep);
                    ((IAFMPlusControls)form).ForceControls.PreSweep -= new Sweep.PreSweepHandler(ForceControls_PreSweep);
                }
                if (form is INanoIRControls)
                {
                    ((INanoIRControls)form).IRControls.PreAcquire -= new NanoIR.PreAcquireHandler(IRControls_PreAcquire);
                }
                if (form is ISNOMControls)
                {
                    ((ISNOMControls)form).SNOMControls.PreAcquire -= new Action(SNOMControls_PreAcquire);
                }
                if (form is IMirageControls)
                {
                    ((IMirageControls)form).MirageControls.PreAcquire -= new NanoIR.PreAcquireHandler(MirageControls_PreAcquire);
                }
            }
        }

        #region Application Settings
        #region Registry Settings
        /// <summary>
        /// Save the analysis studio state to the registry
        /// </summary>
        private bool RegistrySaveState()
        {
            #region Save settings
            // CreateSubKey opens the key if it exists and creates it otherwise, so a first run
            // needs no setup.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\General"))
            {
                Program.RegSet(key, "AutoSave", AutoSaveEnable);
            }
            #endregion

            #region Save windows layout
            // save the layout of the window
            string baseFileName = Program.FilePath("Panels.config");
            // The layout is written to a "~" temp file first, so a failed write cannot damage the
            // existing Panels.config. If Panels.config exists, Replace puts the new file in place
            // and moves the old one to the "#" backup, which is then deleted.
            string backupFile = baseFileName + "#";
            string tempFile = baseFileName + "~";

            try
            {
                dockPanel.SaveAsXml(tempFile); // make a new temporary version
                if (File.Exists(baseFileName))
                {
                    File.Replace(tempFile, baseFileName, backupFile); // replace the old with the temporary new version
                }
                else
                {
                    File.Move(tempFile, baseFileName);
                }

                if (File.Exists(backupFile))  // delete the backup if it still exists
                {
                    File.Delete(backupFile);
                }
            }
            // try to deal with exceptions gracefully
            catch
            {
                // On any failure the user chooses. Yes returns false so the app may exit. No
                // throws, which stops the exit. In both cases the window position below is not
                // saved.
                if (DialogResult.Yes == MessageBoxEx.ShowMessage("Error saving configuration files. Exit anyway?",
                                                              "Error",
                                                              MessageBoxButtons.YesNo, 
                                                              MessageBoxIcon.Exclamation, 
                                                              MessageBoxDefaultButton.Button1))
                {
                    return false; // app is allowed to exit without saving panels
                }
                else
                {
                    // app must continue since cannot save panels
                    throw new Exception();
                }
            }
            finally
            {
                // The finally block runs on success, on return and on throw, so the temp file is
                // removed in every case; a cleanup failure is ignored.
                try
                {
                    if (File.Exists(tempFile))  // not to be left laying around
                    {
                        File.Delete(tempFile);
                    }
                }
                catch
                {
                    // do nothing on the failed cleanup, as it's not needed anymore.
                }
            }

            #endregion

            #region Save form location
            // do not store the window state
            if (WindowState != FormWindowState.Minimized)
            {
                // Location and size are saved only when the form is not minimized, so a minimized
                // form's placement cannot overwrite the last normal values.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Window"))
                {
                    Program.RegSet(key, "X", this.Location.X);
                    Program.RegSet(key, "Y", this.Location.Y);
                    Program.RegSet(key, "Width", this.Width);
                    Program.RegSet(key, "Height", this.Height);
                }
            }
            #endregion

            return true;
        }

        /// <summary>
        /// Restore the window state from the registry
        /// </summary>
        private void RegistryRestoreState()
        {
            // Application settings load first. The registry AutoSave value then overrides them,
            // with the current value as the default when the entry is missing.
            LoadApplicationSettings();
            // restore features
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\General"))
            {
                AutoSaveEnable = Program.RegGetBool(key, "AutoSave", AutoSaveEnable);
            }

            LoadRecentDocsIntoMenu();


            // Get the window position and size from the registry
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Window"))
                {
                    // Missing entries default to the top-left corner and 800 by 600.
                    int x = Program.RegGetInt(key, "X", 0);
                    int y = Program.RegGetInt(key, "Y", 0);
                    int width = Program.RegGetInt(key, "Width", 800);
                    int height = Program.RegGetInt(key, "Height", 600);

                    // do not allow the form to startup too small
                    if (width < 800)
                    {
                        // Stored sizes below the minimum are raised to it. For example, 640 by 480
                        // becomes 800 by 600.
                        width = 800;
                    }
                    if (height < 600)
                    {
                        height = 600;
                    }

                    // determine the work area of the monitors
                    Rectangle bounds = SystemInformation.WorkingArea;
                    // WorkingArea is the primary monitor's work area, and only the right and
                    // bottom edges are checked. With a 1920-wide work area, a stored x of 2500
                    // fails this test, so neither the position nor the size is applied.
                    if (x < bounds.Right && y < bounds.Bottom)
                    {
                        this.Location = new Point(x, y);
                        this.Width = width;
                        this.Height = height;
                    }
                }
            }
            catch
            {
            }
           

        }

        /// <summary>
        /// Purge all optimize points from the registry
        /// </summary>
        private void RegistryPurgeAllOptimizePoints()
        {
            // Any registry error while restoring the window leaves the default placement and is
            // not reported.
            try
            {
                string regKeyString = ConfigFile<ConfigFileHardware>.Config.FocusOffsetRegKeyString;
                // The whole subtree under the configured key is deleted. Passing false means a
                // missing key is not treated as an error.
                Registry.CurrentUser.DeleteSubKeyTree(regKeyString, false);
            }
            catch (Exception e)
            {
                Program.ShowErrorMessage(e, "Settings Storage Problem");
            }

        }

        #endregion
        #endregion

        /// <summary>
        /// Return a persistent window based on the string type
        /// </summary>
        /// <param name="persistString"></param>
        /// <returns></returns>
        private WeifenLuo.WinFormsUI.Docking.IDockContent GetContentFromPersistString(string persistString)
        {
            // The layout loader calls this for each saved panel; returning null means that panel
            // is not restored. The properties toolbox is matched by type name and reuses the
            // existing instance.
            if (persistString == typeof(ToolProperties).ToString())
            {
                return m_toolBoxProperties;
            }

            // find the document it's embedded in
            string[] parsedStrings = persistString.Split(new Char[] { ',' });
            // Any other panel must have exactly three comma-separated parts. A document path
            // containing a comma splits into more parts, so that panel is skipped.
            if (parsedStrings.Length != 3)
            {
                return null;
            }

            if (parsedStrings[0] != typeof(NanoTA.DocNanoTA).ToString())
            {
                return null;
            }

            NanoTA.DocNanoTA doc = new NanoTA.DocNanoTA(m_rtDirector);
            // The middle part is ignored; a non-empty third part becomes the new document's path
            // text.
            if (parsedStrings[2] != string.Empty)
            {
                doc.Text = parsedStrings[2];
            }

            return doc;
        }

        /// <summary>
        /// VESTA and unconfigured systems get a TA document. Otherwise the acquisition mode
        /// decides: NanoTA gives TA; NanoIR, Orpheus and Mirage give IR; any other mode gives a
        /// sweep document.
        /// </summary>
        private DocAXD CreateNewAFMDocument()
        {
            // VESTA has no AFM so create a TA doc
            if (SystemConfig.VESTA == this.m_rtDirector.HardwareConfig.System ||
                SystemConfig.NotConfigured == this.m_rtDirector.HardwareConfig.System)
            {
                return this.CreateNewTADocument();
            }

            DirectorOfRealtimeManagement.AcqMode mode = this.RTDirector.AcquisitionMode;
            switch (mode)
            {
                case DirectorOfRealtimeManagement.AcqMode.NanoTA:
                    return this.CreateNewTADocument();

                case DirectorOfRealtimeManagement.AcqMode.NanoIR:
                case DirectorOfRealtimeManagement.AcqMode.Orpheus:
                case DirectorOfRealtimeManagement.AcqMode.Mirage:
                    return this.CreateNewIRDocument();
            }
            return CreateNewSweepDocument();
        }

        private void ClearIfAcquisitionDoc(DocAXD doc)
        {
            // These three helpers share m_acqMutex, so checking, replacing and showing the
            // acquisition document cannot interleave with each other.
            lock (m_acqMutex)
            {
                // The document is cleared only if it is the current acquisition document; a null
                // argument never clears anything.
                if (m_acquisitionDoc == doc && doc != null)
                {
                    this.ClearAcquisitionDoc();
                }
            }
        }

        private void SetAcquisitionDoc(DocAXD doc)
        {
            lock (m_acqMutex)
            {
                // Setting the same document again does nothing, so its acquisition handlers are
                // loaded only once. Passing null just clears the current one.
                if (doc != m_acquisitionDoc)
                {
                    this.ClearAcquisitionDoc();
                    if (doc != null)
                    {
                        m_acquisitionDoc = doc;
                        m_acquisitionDoc.LoadAcquisitionEventHandlers();
                    }
                }
            }
        }

        private void ShowAcquisitionDoc()
        {
            lock (m_acqMutex)
            {
                if (m_acquisitionDoc != null)
                {
                    // Show is called under the lock so the document cannot be swapped or cleared
                    // mid-call.
                    m_acquisitionDoc.Show();
                }
            }
        }

        #region Undo Support
        private void Undo()
        {
            if (ActiveDoc != null)
            {
                try
                {
                    // The menu is refreshed right after the pop because the stack has changed, and
                    // again at the end even if an error occurred.
                    String serializedTopAction = Program.ActionUndoPop();
                    UpdateUndoMenu();

                    if (serializedTopAction != null)
                    {
                        XmlDocument dom = new XmlDocument();
                        dom.LoadXml(serializedTopAction);

                        // The XML root element name identifies the plug-in type. An instance is
                        // created with its parameterless constructor only to call XMLDeserialize
                        // on it.
                        Type t = Program.FindType(dom.DocumentElement.Name);
                        if (t != null)
                        {
                            object o = Activator.CreateInstance(t);
                            // If the type is not found or is not a PlugInModify, the popped entry
                            // is not pushed to the redo stack.
                            if (o is PlugInModify)
                            {
                                PlugInModify plugIn = (PlugInModify)((PlugIn)o).XMLDeserialize(serializedTopAction);

                                // Undo the original modification
                                if (plugIn.Overwrite)
                                {
                                    // An overwriting plug-in replaced its input, so undo restores
                                    // Input. Any other plug-in added its output, so undo removes
                                    // Output.
                                    ActiveDoc.SetPlugInData(plugIn.Input);
                                }
                                else
                                {
                                    ActiveDoc.RemovePlugInData(plugIn.Output);
                                }

                                // Put it onto the redo stack
                                Program.ActionRedoPush(plugIn.XMLSerialize(), plugIn.Name);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Program.ShowErrorMessage(e, "Undo Error");
                }
                UpdateUndoMenu();
            }
        }

        private void Redo()
        {
            if (ActiveDoc != null)
            {
                try
                {
                    // Redo uses the same type lookup as Undo, so an entry whose type cannot be
                    // resolved is dropped in the same way.
                    String serializedTopAction = Program.ActionRedoPop();
                    UpdateUndoMenu();

                    if (serializedTopAction != null)
                    {
                        XmlDocument dom = new XmlDocument();
                        dom.LoadXml(serializedTopAction);

                        Type t = Program.FindType(dom.DocumentElement.Name);
                        if (t != null)
                        {
                            object o = Activator.CreateInstance(t);
                            if (o is PlugInModify)
                            {
                                PlugInModify plugIn = (PlugInModify)((PlugIn)o).XMLDeserialize(serializedTopAction);

                                // Redo the original modification
                                ActiveDoc.SetPlugInData(plugIn.Output);

                                // Put it back onto the undo stack
                                Program.ActionUndoPush(plugIn.XMLSerialize(), plugIn.Name);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // An error after the pop leaves the popped entry on neither stack.
                    Program.ShowErrorMessage(e, "Redo Error");
                }
                UpdateUndoMenu();
            }

        }
        #endregion


    }
}
