/*
 * Connects the main window to analysis plug-ins, the controller hardware and the document files. A
 * plug-in run takes the active document's data, lets the user pick a data type when needed, shows
 * the plug-in, and writes modifying results back with an undo entry. Startup checks connect the
 * controller, verify its firmware (offering an update), then build or tear down the real-time
 * panels for the configured system. File code reads plain or gzip-compressed document files in two
 * passes and keeps a four-slot recent-files list in the registry that the File menu is rebuilt
 * from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Xml.Serialization;
using Lorvovia.AXD;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.PlugIns.Analysis2D;
using Lorvovia.Ir6455Usb;
using Microsoft.Win32;

using AnalysisStudio.Controls;
using AnalysisStudio.Sweep;
using AnalysisStudio.Hyperspectral;
using AnalysisStudio.NanoTA;

namespace AnalysisStudio
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Plug Ins and Macros
        /// <summary>
        /// Run a plug in capable of updating a current document.
        /// </summary>
        /// <param name="plugIn"></param>
        private void RunPlugIn(PlugIn plugIn)
        {
            // Every failure in the run, including a bad cast to DocIR or an empty node selection
            // for stitching, ends in the catch below and is reported instead of propagating.
            try
            {
                // With no active document the method does nothing and shows no dialog.
                if (ActiveDoc != null)
                {
                    // The input always comes from the active document, so a plug-in never sees
                    // data from other open documents here.
                    plugIn.Input = ActiveDoc.GetPlugInData();
                    //make sure we have the correct image type
                    List<string> possibleTypes = ActionFormSelectAnalysisDataType.GetUpAndDownTypes(plugIn.Input);
                    // Plug-ins that accept several data types get the full input. Others get the
                    // type picker if the input mixes types or has up/down variants.
                    if (!plugIn.CanDoMultipleTypes)
                    {
                        if (ActionFormSelectAnalysisDataType.HasMultipleDataTypes(plugIn.Input) || possibleTypes.Count > 0)
                        {
                            ActionFormSelectAnalysisDataType actSelectType = new ActionFormSelectAnalysisDataType(plugIn.Input, plugIn.CanDoMultipleTypes);
                            // Cancelling the picker aborts the whole run before the plug-in dialog
                            // opens, so nothing is changed or pushed to undo.
                            if (actSelectType.ShowDialog(this) != DialogResult.OK)
                            {
                                return;//cancelled
                            }
                            else
                            {
                                // The picker's filtered collection replaces the full document
                                // input, so the plug-in only ever sees the chosen type.
                                plugIn.Input = actSelectType.PlugInData;
                            }
                        }
                    }
                    // Everything below runs only when the plug-in dialog returns OK; any other
                    // result leaves the document untouched.
                    if (plugIn.ShowDialog(this) == DialogResult.OK)
                    {
                        // NaN and zero defaults are only used by stitching, which always
                        // overwrites them in the block below.
                        double selectedSpectrumWavenumberStart = double.NaN;
                        double selectedSpectrumWavenumberEnd = double.NaN;
                        int selectedSpectrumDataPoints = 0;
                        string selectedSpectrumLabel = "";
                        if (plugIn is Lorvovia.PlugIns.Analysis.PlugInStitching)
                        {
                            // The stitched range spans all selected spectra. For example, nodes
                            // covering 800–1800 with 500 points and 1700–3000 with 650 points give
                            // start 800, end 3000 and 1150 data points.
                            double[] startwaveNumber = (ActiveDoc as DocIR).SelectedNodes.Select(node => (node.Tag as SNOMSpectra).SpectrumCalculationParameters.WavenumberStart).ToArray();
                            double[] endWaveNumber = (ActiveDoc as DocIR).SelectedNodes.Select(node => (node.Tag as SNOMSpectra).SpectrumCalculationParameters.WavenumberEnd).ToArray();
                            int[] datapoints = (ActiveDoc as DocIR).SelectedNodes.Select(node => (node.Tag as SNOMSpectra).DataPoints).ToArray();
                            selectedSpectrumWavenumberStart = startwaveNumber.Min();
                            selectedSpectrumWavenumberEnd = endWaveNumber.Max();
                            selectedSpectrumDataPoints = datapoints.Sum();
                            // The label joins every selected spectrum's label in selection order,
                            // e.g. "Stitched Spectrum (A,B)".
                            selectedSpectrumLabel = string.Format("Stitched Spectrum ({0})",
                                string.Join(",", (ActiveDoc as DocIR).SelectedNodes.Select(node => (node.Tag as SNOMSpectra).Label).ToArray()));
                        }
                        // Modifying plug-ins write their output back into the document, then
                        // record the plug-in's serialized settings under its name as an undo step.
                        if (plugIn is PlugInModify)
                        {
                            //set data
                            ActiveDoc.SetPlugInData(plugIn.Output);
                            Program.ActionUndoPush(plugIn.XMLSerialize(), plugIn.Name);
                            // A new action invalidates the redo history, so it is cleared before
                            // the menu texts are refreshed.
                            Program.ActionRedoClear();
                            UpdateUndoMenu();
                        }
                        if (plugIn is Lorvovia.PlugIns.Analysis.PlugInStitching)
                        {
                            // The combined result is stored in the first selected node's spectrum,
                            // whose raw data and per-measurement settings are cleared so it only
                            // carries the stitched range.
                            SNOMSpectra spec = (ActiveDoc as DocIR).SelectedNodes[0].Tag as SNOMSpectra;
                            spec.TestData.Clear();
                            spec.ReferenceData.Clear();
                            spec.LaserPower = null;
                            spec.OAPFocusPos = null;
                            spec.Polarization = null;
                            spec.RefArmPower = null;
                            spec.RmsResiduals = new Dictionary<DataChannel, double[]>();
                            spec.SpectrumCalculationParameters.WavenumberStart = selectedSpectrumWavenumberStart;
                            spec.SpectrumCalculationParameters.WavenumberEnd = selectedSpectrumWavenumberEnd;
                            spec.DataPoints = selectedSpectrumDataPoints;

                            // The tree node text is set from the same label so the tree matches
                            // the spectrum.
                            spec.Label = selectedSpectrumLabel;
                            ((ActiveDoc as DocIR).SelectedNodes[0]).Text = spec.Label;
                        }
                    }
                }
            }
            catch (Exception plugIn_ex)
            {
                // The caption falls back in two steps: "Error" by default, the plug-in name if it
                // can be read, and "General Error" if reading the name itself throws.
                string capString = "Error";
                try
                {
                    capString = string.Format("{0} Error", plugIn.Name);
                }
                catch
                {
                    capString = "General Error";
                }
                Program.ShowErrorMessage(plugIn_ex, capString);
            }
        }

        /// <summary>
        /// Run a plug in with a WPF GUI capable of updating a current document.
        /// </summary>
        /// <param name="plugIn"></param>
        private void RunPlugInWPF(PlugIn plugIn)
        {
            // Same flow as RunPlugIn, except the plug-in opens a WPF window owned by this form's
            // handle and there is no stitching step.
            try
            {
                if (ActiveDoc != null)
                {
                    plugIn.Input = ActiveDoc.GetPlugInData();

                    // 1D viewers get the active document's x-axis label so their plot axis matches
                    // the document.
                    if (plugIn is PlugInView1D)
                    {
                        ((PlugInView1D)plugIn).m_xAxisLabel = ActiveDoc.xAxisLabel;
                    }

                    //make sure we have the correct image type
                    List<string> possibleTypes = ActionFormSelectAnalysisDataType.GetUpAndDownTypes(plugIn.Input);
                    // Same data-type selection as RunPlugIn; cancelling returns before the WPF
                    // window opens.
                    if (!plugIn.CanDoMultipleTypes)
                    {
                        if (ActionFormSelectAnalysisDataType.HasMultipleDataTypes(plugIn.Input) || possibleTypes.Count > 0)
                        {
                            ActionFormSelectAnalysisDataType actSelectType = new ActionFormSelectAnalysisDataType(plugIn.Input, plugIn.CanDoMultipleTypes);
                            if (actSelectType.ShowDialog(this) != DialogResult.OK)
                            {
                                return;//cancelled
                            }
                            else
                            {
                                plugIn.Input = actSelectType.PlugInData;
                            }
                        }
                    }
                    // No dialog result is read here. Once this call returns, a modifying plug-in's
                    // Output is written to the document and pushed to undo.
                    plugIn.ShowDialogWPF(this.Handle);
                    if (plugIn is PlugInModify)
                    {
                        //set data
                        ActiveDoc.SetPlugInData(plugIn.Output);
                        Program.ActionUndoPush(plugIn.XMLSerialize(), plugIn.Name);
                        Program.ActionRedoClear();
                        UpdateUndoMenu();
                    }
                }
            }
            catch (Exception plugIn_ex)
            {
                // Caption fallback as in RunPlugIn: the plug-in's name if readable, otherwise
                // "General Error".
                string capString = "Error";
                try
                {
                    capString = string.Format("{0} Error", plugIn.Name);
                }
                catch
                {
                    capString = "General Error";
                }
                Program.ShowErrorMessage(plugIn_ex, capString);
            }
        }

        /// <summary>
        /// Select a set of plug in 2D data objects from any open ITASA image from show the heght map selector dialog.
        /// </summary>
        /// <returns></returns>
        private PlugInDataCollection Select2DPlugInDataFromAllDocs(string instructions, IEnumerable<string> inputNames, bool bAllowCrossCorrelate, bool doUseGlobalCoordinates = false)
        {
            // Any failure while building or showing the selector is rethrown wrapped as "Error
            // retrieving images." with the original as inner exception.
            try
            {
                AnalysisStudio.Controls.FormHeightMapSelector actSelectImages = new AnalysisStudio.Controls.FormHeightMapSelector();
                actSelectImages.Instructions = instructions;
                // A null or empty name list lets the user choose any number of images; otherwise
                // one drop target is requested per name.
                if (inputNames == null || inputNames.Count() <= 0)
                {
                    actSelectImages.VariableCount = true;
                }
                else
                {
                    actSelectImages.Requests = inputNames.ToList();
                }
                //ugly feature
                if (instructions.IndexOf("3D") != -1)
                {
                    // The overlay checkbox text is chosen only when the instruction text contains
                    // "3D".
                    actSelectImages.CheckBoxText = "Use second image for color overlay";
                }

                // Correlation starts unchecked on every call; bAllowCrossCorrelate only controls
                // whether the user may enable it.
                actSelectImages.ShouldCorrelate = false; //switch to disable correlations temporarily
                actSelectImages.EnableCorrelate = bAllowCrossCorrelate;

                AnalysisStudio.Controls.ControlHeightMapTree tree = actSelectImages.Tree;

                //fill tree from open docs
                foreach (DocAXD currentDoc in dockPanel.Documents)
                {
                    // A null entry in the document list stops the whole fill with an exception,
                    // which the outer catch wraps.
                    if (currentDoc == null)
                        throw new Exception("Urecognized document type encountered.");

                    // The tree lists every 2D item the document holds, in local or global
                    // coordinates as requested; documents with no data still get a file node with
                    // their channel views.
                    PlugInDataCollection docPlugInData = currentDoc.GetAllPlugInData(doUseGlobalCoordinates);

                    PlugInData2D[] docData = docPlugInData == null ? new PlugInData2D[0] : docPlugInData.Where(v => v is PlugInData2D).Cast<PlugInData2D>().ToArray();

                    var fileTreeNode = tree.AddFile(currentDoc.TabText, currentDoc.GetAFMChannelViews());

                    foreach (var pd in docData)
                    {
                        fileTreeNode.AddPlugInData(pd, pd.Name);
                    }

                    //getting super confusing fellas
                    if (dockPanel.ActiveDocument == currentDoc)
                    {
                        // For the active document, drop targets are pre-filled from its current
                        // plug-in data rather than from all of its data.
                        PlugInDataCollection pc = currentDoc.GetPlugInData(doUseGlobalCoordinates);

                        docData = pc == null ? new PlugInData2D[0] : pc.Where(v => v is PlugInData2D).Cast<PlugInData2D>().ToArray();

                        //select data from current doc if it matches
                        for (int j = 0; j < actSelectImages.DropTargets.Count && j < docData.Count(); j++)
                        {
                            // Targets are filled in order up to the smaller of the two counts. For
                            // example, with two requested names and three 2D items, targets 0 and
                            // 1 get items 0 and 1 and the third is left in the tree.
                            HeightMapTreeNode itemData = new HeightMapTreeNode(docData[j]);
                            actSelectImages.DropTargets[j].DropBox.Text = docData[j].Name + " (from " + currentDoc.TabText + ")";
                            actSelectImages.DropTargets[j].Node = itemData;
                        }

                        //enable continue::
                        if (docData.Count() >= (inputNames == null ? 0 : inputNames.Count()))
                            actSelectImages.EnableContinueBtn = true;
                    }
                    else
                    {
                        // Non-active documents start collapsed so the active one stands out in the
                        // tree.
                        fileTreeNode.Collapse();
                    }
                }

                // Cancel returns null, so callers must treat null as "no selection".
                if (DialogResult.OK != actSelectImages.ShowDialog(this))
                {
                    return null; //cancelled
                }
                else
                {
                    // The user's correlation choice is kept in a form field for later use; it is
                    // only updated on OK.
                    mainform_shouldcorrelate = actSelectImages.ShouldCorrelate;
                    return actSelectImages.PlugInDataSelection;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error retrieving images.", ex);
            }
        }
        #endregion

        /// <summary>
        /// Check the firmware version against the minimum required version
        /// </summary>
        private void FirmwareVersionCheck()
        {
            //Is this the best place for this?
            m_rtDirector.Hardware.ControllerConnect();

            // Controller connection is opened first, so both branches can query the device. Each
            // unsupported state ends in an exception the caller must handle.
            if (ControllerConfig.IR6455 == m_rtDirector.HardwareConfig.Controller)
            {
                Ir6455Usb usb = m_rtDirector.Hardware.IR6455;
                if (usb.IsConnected())
                {
                    // Incompatible firmware is fatal here. ADC errors reported by the controller
                    // are only shown as a warning, and startup continues.
                    if (!IR6455FirmwareVersionCheck(usb)) throw new Exception("Controller firmware is incompatible with this software version.");
                    uint errors = m_rtDirector.Hardware.IR6455.readErrors();
                    if (errors != 0)
                    {
                        Program.ShowErrorMessage("The controller is reporting a problem with the ADCs.\nYour system may not work correctly.\n\nPlease contact Garvodor for support.");
                    }
                }
                else
                {
                    throw new Exception("Unable to connect.\r\nPlease ensure that the controller USB cable is connected\r\nand that the system is powered.");
                }
            }
            else if (ControllerConfig.TA6711 == m_rtDirector.HardwareConfig.Controller)
            {
                nanoTA6711Serial.nanoTA6711SerialPort controller = m_rtDirector.Hardware.TA6711;
                if (controller.IsConnected())
                {
                    // Besides a firmware check, a TA6711 must have the real-time imaging feature
                    // enabled, or startup fails.
                    if (!TA6711FirmwareVersionCheck(controller)) throw new Exception("Controller firmware is incompatible with this software version.");
                    if (!controller.FeatureEnabled(nanoTA6711Serial.Feature.RealTimeImaging))
                    {
                        throw new Exception("Incompatible controller: Real-time portion of this software requires a valid controller.");
                    }
                }
                else
                {
                    throw new Exception("Unable to connect.\r\nPlease ensure that the controller USB cable is connected\r\nand that the system is powered.");
                }
            }
            else
            {
                throw new Exception("Unrecognized controller type.");
            }
        }

        /// <summary>
        /// Check the firmware for an ir6455 system.
        /// This will include a warning to update,
        /// but this function cannot update a newer version.
        /// </summary>
        /// <param name="usb"></param>
        /// <returns></returns>
        private bool IR6455FirmwareVersionCheck(Ir6455Usb usb)
        {
            // On an exact match of both firmware and FPGA versions, the integer command format is
            // switched on and the check passes without prompting.
            int firmwareVersionCurrent = IR6455Info.GetFirmwareVersion(usb);
            int fpgaVersionCurrent = IR6455Info.GetFpgaVersion(usb);
            int firmwareVersionRequired = IR6455Info.RequiredFirmwareVersion;
            int fpgaVersionRequired = IR6455Info.RequiredFpgaVersion;
            bool fwOk = firmwareVersionCurrent == firmwareVersionRequired;
            if (fpgaVersionCurrent == fpgaVersionRequired && fwOk)
            {
                usb.UseIntCmdFormat(true);
                return true;
            }

            // Only a positive firmware version reading is offered an update; otherwise the user is
            // told to contact the vendor and the check fails.
            if (firmwareVersionCurrent > 0)
            {
                Exception ex = null;

                // The prompt and update dialog run on the UI thread through Invoke. Any exception
                // is captured there and rethrown below on the calling thread.
                Invoke(
                    new Action(
                        () =>
                        {
                            try
                            {
                                if (Lorvovia.Utilities.MessageBox.Forms.ShowMessage("Your controller must be updated for this software release.\n" +
                                                    " Would you like to update now?",
                                                    "Update required", MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    // The update dialog is modal, so versions are read again only
                                    // after it closes, whether or not the update succeeded.
                                    UtilityUpdateIR6455 frm = new UtilityUpdateIR6455(usb, true);
                                    frm.ShowDialog(this);
                                }
                            }
                            catch (Exception e)
                            {
                                ex = e;
                            }
                        }));
                
                if (ex != null)
                {
                    throw ex;
                }

                // The versions are re-read from the device. After an update, the firmware must
                // match exactly while the FPGA may be equal or newer.
                firmwareVersionCurrent = IR6455Info.GetFirmwareVersion(usb);
                fpgaVersionCurrent = IR6455Info.GetFpgaVersion(usb);

                return firmwareVersionCurrent == firmwareVersionRequired && (fpgaVersionRequired <= fpgaVersionCurrent);
            }
            else
            {
                Program.ShowErrorMessage(
                    "Your controller's FPGA and firmware are not compatible with this software release.\n" +
                    "\nPlease contact vendor to upgrade for use with this software version.",
                    "Update required");
            }
            // Reached only after the vendor-contact message; also the result when the check cannot
            // pass.
            return false;
        }

        /// <summary>
        /// Check the firmware version for the TA6711
        /// controller.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        private bool TA6711FirmwareVersionCheck(nanoTA6711Serial.nanoTA6711SerialPort controller)
        {
            // Returns true for version 1.2.2 or newer. For example, 1.2.1 fails, while 1.3.0 and
            // 2.0.0 pass.
            Func<int, int, int, bool> VersionMessage =
                    (int major, int minor, int release) =>
                    {
                        return major > 1 || (major == 1 && (minor > 2 || (minor == 2 && release >= 2)));
                    };
            try
            {
                // The reported string is split at its first two dots into major, minor and
                // release. A string without two dots or with non-numeric parts throws, and the
                // catch below wraps it.
                string versionString = controller.Version();
                int firstDot = versionString.IndexOf('.');
                int secondDot = versionString.IndexOf('.', firstDot + 1);
                Int32 majorReported = Int32.Parse(versionString.Substring(0, firstDot));
                Int32 minorReported = Int32.Parse(versionString.Substring(firstDot + 1, secondDot - firstDot - 1));
                Int32 releaseReported = Int32.Parse(versionString.Substring(secondDot + 1));
                if (VersionMessage(majorReported, minorReported, releaseReported))
                {
                    return true;
                }
                else
                {
                    // Versions below 1, or 1.0.x with release 6 or lower, cannot be updated
                    // automatically. Other older versions, such as 1.0.7 or 1.1.x, are offered the
                    // update.
                    if (majorReported < 1 || (majorReported == 1 && minorReported == 0 && releaseReported <= 6))
                    {
                        Program.ShowErrorMessage("This version of software requires a firmware update.\n\n" +
                            "Your controller firmware is not up to date and is too old to be automatically updated.\n" +
                            "Please contact the manufacturer for upgrade information.",
                            "Update required");

                        return false;
                    }
                    else if (Lorvovia.Utilities.MessageBox.Forms.ShowMessage("Your controller firmware is not up to date. Would you like to update now?",
                                                                           "Update required", MessageBoxButtons.YesNo,
                                                                           MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // The update dialog is built around a hardware wrapper for this controller
                        // and shown modally, owned by the form.
                        Action updateAction = () =>
                            {
                                UtilityUpdateFirmware firmwareupdate = new UtilityUpdateFirmware(new AnalysisStudio.NanoTA.HardwareInterfaceNanoTA6711(controller));
                                firmwareupdate.ShowDialog(this);
                            };

                        // When called off the UI thread, the update is marshalled through Invoke.
                        // Its exception is captured and rethrown here, and the outer catch then
                        // wraps it.
                        if (InvokeRequired)
                        {
                            Exception err = null;
                            this.Invoke(new Action(()=>
                            {
                                try
                                {
                                    updateAction();
                                }
                                catch (Exception e)
                                {
                                    err = e;
                                }
                            }));

                            if (err != null)
                            {
                                throw err;
                            }
                        }
                        else
                        {
                            updateAction();
                        }


                        // The version is read and parsed again after the update, so the result
                        // reflects what the controller now reports rather than what the updater
                        // claimed.
                        versionString = controller.Version();
                        firstDot = versionString.IndexOf('.');
                        secondDot = versionString.IndexOf('.', firstDot + 1);
                        majorReported = Int32.Parse(versionString.Substring(0, firstDot));
                        minorReported = Int32.Parse(versionString.Substring(firstDot + 1, secondDot - firstDot - 1));
                        releaseReported = Int32.Parse(versionString.Substring(secondDot + 1));

                        return VersionMessage(majorReported, minorReported, releaseReported);
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure in this method, including a rethrown update error, surfaces as
                // "Unable to determine firmware version." with the cause as inner exception.
                throw new Exception("Unable to determine firmware version.", e);
            }
            // Reached when the user declines the update; the check fails.
            return false;
        }

        /// <summary>
        /// Builds the real-time windows for the configured system, then loads events and restores
        /// registry state on the real-time components. Systems not listed throw
        /// InvalidEnumArgumentException.
        /// </summary>
        private void CreateRTControlPanels()
        {
            //HEY!! WHAT HAPPENS WHEN PEOPLE START GETTING TOO SPECIFIC, THIS IS AN UGLY CONSTRUCT
            SystemConfig system = m_rtDirector.HardwareConfig.System;
            switch (system)
            {
                case SystemConfig.NANOIR:
                case SystemConfig.AFMPLUS:
                case SystemConfig.NANOIR2:
                case SystemConfig.NANOIR2S:
                case SystemConfig.Mirage:
                case SystemConfig.NANOIR3:
                case SystemConfig.NANOIR3S:
                    // All listed nanoIR/AFM-family systems share the same two windows: the control
                    // panel and the microscope view.
                    RTControlWindows.Add(new MainFormControlPanel(m_rtDirector));
                    RTControlWindows.Add(new MainFormMicroscope(m_rtDirector));
                    break;
                case SystemConfig.NANOTA2:
                    RTControlWindows.Add(new MainFormControlPanelNanoTA(m_rtDirector));
                    break;
                case SystemConfig.VESTA:
                    RTControlWindows.Add(new MainFormControlPanelVesta(m_rtDirector));
                    RTControlWindows.Add(new MainFormMicroscope(m_rtDirector));
                    break;
                default:
                    throw new InvalidEnumArgumentException("Unrecognized System Type.");
            }

            // Runs after the windows are added: every real-time component loads its events, then
            // every persisting component restores its saved state.
            foreach (IRealtimeComponent rtcomp in RTComponenets)
            {
                rtcomp.LoadRTEvents();
            }

            foreach (IRegistryPersistence rtperscomp in RTPersistingComponents)
            {
                rtperscomp.RegistryRestoreState();
            }
        }

        /// <summary>
        /// Closes every real-time window. When failKill is true, their registry state is not saved,
        /// so a failed session does not overwrite saved settings.
        /// </summary>
        private void KillRTControlPanels(bool failKill)
        {
            foreach (Form form in RTControlWindows)
            {
                // Events are unloaded before Close so a closing window no longer receives
                // real-time events.
                if (form is IRealtimeComponent)
                {
                    ((IRealtimeComponent)form).UnloadRTEvents();
                }

                if (false == failKill && form is IRegistryPersistence)
                {
                    ((IRegistryPersistence)form).RegistrySaveState();
                }

                form.Close();
                form.Dispose();
            }
            // The list is emptied after disposal so CreateRTControlPanels can refill it cleanly.
            RTControlWindows.Clear();
        }

        #region File IO

        private static void DebugLog(string twap)
        {
        }

        /// <summary>
        /// Load a stream with AXD XML data quietly. Does not check if file is already open or add to Recent Files.
        /// </summary>
        /// <param name="stream">Must be an AXD stream</param>
        private static Lorvovia.AXD.Document LoadDocumentFileQuietly(Stream stream)
        {
            // Reading takes two passes. The stream is first read as a base Document just to learn
            // DocType, then rewound and read again as the matching subtype. The stream must
            // therefore be seekable.
            Lorvovia.AXD.Document document = null;

            XmlSerializer xs = new XmlSerializer(typeof(Lorvovia.AXD.Document), new XmlRootAttribute("Document") { Namespace = "www.anasysinstruments.com" }); // the namespace AnalysisStudio's document files are written in
            document = (Lorvovia.AXD.Document)xs.Deserialize(stream);
            DebugLog("Deserialize()");
            // Rewinding is required because the first Deserialize consumed the stream; without it
            // the second pass would read from the end.
            stream.Position = 0;
            // DocType is matched exactly and case-sensitively against "Map", "IR", "Sweep" and
            // "Hyperspectral".
            if (document.DocType == "Map")
            {
                xs = new XmlSerializer(typeof(DocumentFileAXDMap));
                DocumentFileAXDMap docMap = (DocumentFileAXDMap)xs.Deserialize(stream);
                document = docMap;
            }
            else if (document.DocType == "IR")
            {
                // IR documents use a cached serializer built with the list of registered extra
                // types.
                xs = SerializerCache.GetXmlSerializer(typeof(DocumentFileAXDIR), DocumentFileAXDIR.CreateRegisteredTypesList());
                DocumentFileAXDIR docIR = (DocumentFileAXDIR)xs.Deserialize(stream);
                document = docIR;
            }
            else if (document.DocType == "Sweep")
            {
                xs = new XmlSerializer(typeof(DocumentFileAXDSweep));
                DocumentFileAXDSweep docSweeep = (DocumentFileAXDSweep)xs.Deserialize(stream);
                document = docSweeep;
            }
            else if (document.DocType == "Hyperspectral")
            {
                xs = new XmlSerializer(typeof(DocumentFileAXDHyperspectral));
                DocumentFileAXDHyperspectral docMap = (DocumentFileAXDHyperspectral)xs.Deserialize(stream);
                document = docMap;
            }
            else
            {
                //default to nanoTA type
                xs = new XmlSerializer(typeof(DocumentFileAXDNanoTA));
                DocumentFileAXDNanoTA docMap = (DocumentFileAXDNanoTA)xs.Deserialize(stream);
                document = docMap;
            }

            return document;
        }

        /// <summary>
        /// Load an AXD file from a filepath silently. Does not check if file is already open or add to Recent Files.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private static Lorvovia.AXD.Document LoadDocumentFileQuietly(string filePath)
        {
            // Only ".axd" (plain XML) and ".axz" (gzip-compressed XML) are accepted, compared
            // case-insensitively; anything else throws FileFormatException before the file is
            // opened.
            string ext = Path.GetExtension(filePath).ToLower();
            if (ext != ".axd" && ext != ".axz") throw new FileFormatException("Unrecognized file extension.");
            bool isCompressed = ".axz" == ext;

            Lorvovia.AXD.Document document = null;

            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                if (isCompressed)
                {
                    // A compressed file is expanded into a temporary file first, because the
                    // two-pass reader needs a seekable stream and a GZipStream cannot be rewound.
                    string tmp = Path.GetTempFileName();
                    // Get the stream of the source file.
                    FileStream compressedFileStream = fs;
                    {
                        // Create a decompression stream.
                        using (GZipStream decompressionStream = new GZipStream(compressedFileStream, CompressionMode.Decompress))
                        {
                            //Create the decompressed file.
                            // Get the stream of the destination file.
                            using (FileStream outputFileStream = new FileStream(tmp, FileMode.Create))
                            {
                                // Copy the decompression stream into the output file.
                                byte[] buffer = new byte[0x00020000];
                                // Copies in 128 KiB chunks until Read returns 0 at the end of the
                                // compressed data.
                                int numRead;
                                while ((numRead = decompressionStream.Read(buffer, 0, buffer.Length)) != 0)
                                    outputFileStream.Write(buffer, 0, numRead);

                                // The decompressed file stream is rewound so parsing starts at its
                                // first byte.
                                outputFileStream.Position = 0; //rewind

                                // The stream overload returns the document object, so the
                                // temporary file can be closed and deleted after the using blocks.
                                document = LoadDocumentFileQuietly(outputFileStream); //Decompressed output
                            }
                        }
                    }
                    //launder temp file
                    if (File.Exists(tmp)) File.Delete(tmp);
                }
                else
                {
                    // Uncompressed files are parsed straight from the file stream, which is
                    // seekable.
                    document = LoadDocumentFileQuietly(fs);
                }
            }

            return document;
        }

        /// <summary>
        /// Add a file path to the list of files stored in the recent documents menu.
        /// </summary>
        /// <param name="filePath"></param>
        private void AddToRecentDocs(string filePath)
        {
            RemoveFromRecentDocs(filePath); // before opening: under Mono its Close() closes this path's key for every holder
            // The list lives in four registry values, File1 (newest) to File4, under the program's
            // RecentFiles key, which is created if missing.
            RegistryKey regKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\RecentFiles");
            // Shifts File1–File3 down one slot, so the old File4 is dropped. For example, with
            // A,B,C,D and C added, removal first gives A,B,D,"" and the shift then gives C,A,B,D.
            for (int i = 3; i >= 1; i--)
            {
                string oldFile = regKey.GetValue("File" + i, "").ToString();
                regKey.SetValue("File" + (i + 1), oldFile);
            }
            // The new path always becomes File1, and the menu is rebuilt from the registry.
            regKey.SetValue("File1", filePath);
            //update menu
            LoadRecentDocsIntoMenu();
            regKey.Close();
        }
        /// <summary>
        /// Remove a file path from the list of files stored in the recent documents menu.
        /// </summary>
        /// <param name="filePath"></param>
        private void RemoveFromRecentDocs(string filePath)
        {
            RegistryKey regKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\RecentFiles");
            // Zero means the path was not found; slots are numbered from 1. Paths are compared as
            // exact strings, so differing case counts as a different file.
            int fIndex = 0;
            for (int i = 1; i <= 4; i++)
            {
                string path = regKey.GetValue("File" + i, "").ToString();
                if (path == filePath)
                {
                    fIndex = i;
                    break;
                }
            }
            if (fIndex > 0)
            {
                // Later entries move up one slot and File4 is blanked. For example, removing B
                // from A,B,C,D gives A,C,D,"".
                for (int i = fIndex; i < 4; i++)
                {
                    string oldFile = regKey.GetValue("File" + (i + 1), "").ToString();
                    regKey.SetValue("File" + i, oldFile);
                }
                regKey.SetValue("File4", "");
            }
            regKey.Close();
        }
        /// <summary>
        /// Completely reload the list of recently used docs from the registry into the file menu.
        /// </summary>
        private void LoadRecentDocsIntoMenu()
        {
            // The submenu is cleared and rebuilt in slot order. Empty slots are skipped, and each
            // item's click handler is tied to its registry slot rather than its position in the
            // menu.
            FileRecentFilesToolStripMenuItem.DropDownItems.Clear();
            RegistryKey regKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\RecentFiles");
            string file = regKey.GetValue("File1", "").ToString();
            if (file.Length > 0)
                FileRecentFilesToolStripMenuItem.DropDownItems.Add(file).Click += new EventHandler(FileRecentFiles1ToolStripMenuItem_Click);

            file = regKey.GetValue("File2", "").ToString();
            if (file.Length > 0)
                FileRecentFilesToolStripMenuItem.DropDownItems.Add(file).Click += new EventHandler(FileRecentFiles2ToolStripMenuItem_Click);

            file = regKey.GetValue("File3", "").ToString();
            if (file.Length > 0)
                FileRecentFilesToolStripMenuItem.DropDownItems.Add(file).Click += new EventHandler(FileRecentFiles3ToolStripMenuItem_Click);

            file = regKey.GetValue("File4", "").ToString();
            if (file.Length > 0)
                FileRecentFilesToolStripMenuItem.DropDownItems.Add(file).Click += new EventHandler(FileRecentFiles4ToolStripMenuItem_Click);

            regKey.Close();
        }

        /// <summary>
        /// Ask to save the doc if it is dirty.
        /// </summary>
        /// <param name="doc">Doc to test.</param>
        private DialogResult SaveCheck(DocAXD doc)
        {
            // A null or unchanged document needs no prompt and reports OK.
            if (doc == null) return DialogResult.OK;
            if (doc.Dirty)
            {
                // A Yes answer saves and returns the save's own result; No and Cancel are returned
                // unchanged for the caller to act on.
                DialogResult result = Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, "Would you like to save\n\"" + Program.FileName(doc.Text) + "\"\nbefore closing?", "Save '" + Program.FileName(doc.Text) + "\"?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    return SaveAXD(doc);
                }
                return result;
            }
            // Dirty is false (in saved state), no action needed
            return DialogResult.OK;
        }

        /// <summary>
        /// Invoke close method on the ActiveDoc. Note: Method only works if a child window is active..
        /// </summary>
        private void CloseActiveDoc()
        {
            // Nothing happens when no document is active.
            if (ActiveDoc != null)
            {
                ActiveDoc.Close();
            }
        }
        #endregion
        #region edit Menu
        /// <summary>
        /// Update undo menu descriptions for action stack.
        /// </summary>
        private void UpdateUndoMenu()
        {
            // A null description means the stack is empty, so the item is disabled and its text
            // reset to plain "Undo".
            string undoDescript = Program.ActionUndoDescription();
            if (undoDescript != null)
            {
                editUndoToolStripMenuItem.Enabled = true;
                editUndoToolStripMenuItem.Text = "Undo " + undoDescript;
            }
            else
            {
                editUndoToolStripMenuItem.Enabled = false;
                editUndoToolStripMenuItem.Text = "Undo";
            }

            // Redo follows the same rule: enabled with its description only when the redo stack
            // has an entry.
            string redoDescript = Program.ActionRedoDescription();
            if (redoDescript != null)
            {
                editRedoToolStripMenuItem.Enabled = true;
                editRedoToolStripMenuItem.Text = "Redo " + redoDescript;
            }
            else
            {
                editRedoToolStripMenuItem.Enabled = false;
                editRedoToolStripMenuItem.Text = "Redo";
            }
        }
        #endregion
    }
}
