/*
 * Menu handlers for the main form, grouped as setup dialogs, preferences, acquisition control
 * panels and analysis plug-ins. The add-on and AFM setup handlers share one pattern: read an
 * XML-style config from Program.FilePath, fall back to a fresh default object when reading fails,
 * show a modal editor, and write the file back only on OK. Control-panel items only switch
 * RTDirector to a different acquisition mode. Analysis items build a new plug-in and hand it to
 * RunPlugIn or RunPlugInWPF, except MCR, which runs its own input, dialog and undo sequence. Most
 * handlers catch every exception and report it through Program.ShowErrorMessage.
 */
using System;
using System.Windows.Forms;
using Lorvovia.Config;
using Lorvovia.Stage;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using AnalysisStudio.Actuators;

namespace AnalysisStudio
{
    public partial class MainForm
    {
        // Add-Ons
        void setupAddOnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The outer try covers building and showing the dialog and saving the file; reading
            // the file has its own inner try below.
            try
            {
                ConfigFileAddOns cfg = null;
                // Any failure while reading, such as a missing or unreadable file, is swallowed
                // and replaced by a default ConfigFileAddOns, so the editor still opens and a
                // first OK creates the file.
                try { cfg = ConfigFileAddOns.Deserialize(Program.FilePath("AddOns.config")); }
                catch { cfg = new ConfigFileAddOns(); }
                ConfigFormAddOns dlg = new ConfigFormAddOns(cfg);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The file on disk is only rewritten when the dialog returns OK; Cancel leaves
                    // it as it was.
                    cfg.Serialize(Program.FilePath("AddOns.config"));
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error loading AddOns.config");
            }
        }

        // AFM Automation
        void setupAFMAutomationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ConfigFileAFMAutomation cfg = null;
                // Same fallback as the add-ons handler: an unreadable AFM.config yields a default
                // ConfigFileAFMAutomation instead of an error message.
                try { cfg = ConfigFileAFMAutomation.Deserialize(Program.FilePath("AFM.config")); }
                catch { cfg = new ConfigFileAFMAutomation(); }
                ConfigFormAFMAutomation dlg = new ConfigFormAFMAutomation(cfg);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Saved only on OK, to the same path it was read from.
                    cfg.Serialize(Program.FilePath("AFM.config"));
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error loading AFM.config");
            }

            // This sits after the try/catch, so it runs on OK, on Cancel and after an error alike,
            // and AFMAutomation reloads whatever AFM.config now holds on disk.
            RTDirector.AFMAutomation.LoadConfiguration();
        }

        // Video Settings
        void setupVideoCaptureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TheMicroscope.Video.DoCaptureImageDialog();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Video Capture Error");
            }
        }

        /// <summary>
        /// Allows configuration of stage ability to move in Z axis, physical limits are NOT changeable
        /// </summary>
        void setupStageSettingsMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the Mirage system configuration is handled; any other value throws
                // NotSupportedException, which the catch below turns into a generic "Error"
                // message.
                if (ConfigFile<ConfigFileHardware>.Config.System != SystemConfig.Mirage)
                {
                    throw new NotSupportedException();
                }

                // Currently the Z stage is the only supported system
                StageAxis stage = RTDirector.AFM.Stage.AxisZ;
                // The stage config object is edited in place here and serialized on OK, so changes
                // go to the shared RTDirector.AFM.StageConfig instance.
                ConfigFileStage stageConfig = RTDirector.AFM.StageConfig;

                // First, save off the existing setting
                double rangeMax = stage.RangeMax;
                // The original limits are kept so the Cancel branch can restore both the config
                // and the axis, since the dialog is handed the live axis object through its Axis
                // property.
                double rangeMin = stage.RangeMin;

                // Next, configure the limits to get the user input
                UtilityLimitConfigDialog dialog = new UtilityLimitConfigDialog()
                {
                    HelperText = "Configure Z-axis limits.",
                    Axis = stage,
                    RangeMaxUm = stage.RangeMax,
                    RangeMinUm = stage.RangeMin
                };

                // ShowDialog below returns a nullable bool, so the dialog is a WPF window;
                // WindowInteropHelper sets its owner to this WinForms form's handle so it stays on
                // top of the main form while open.
                System.Windows.Interop.WindowInteropHelper mainForm = new System.Windows.Interop.WindowInteropHelper(dialog);
                mainForm.Owner = Handle;

                // Now, check if the new limits require we save them off and apply them
                if(dialog.ShowDialog() == true)
                {
                    // On OK the limits chosen in the dialog, in micrometres as the property names
                    // show, replace the Z entries in the stage config.
                    stageConfig.Z.RangeMax = dialog.RangeMaxUm;
                    stageConfig.Z.RangeMin = dialog.RangeMinUm;
                    // Persisting here makes the new Z limits the saved stage configuration.
                    stageConfig.Serialize();
                }
                else
                {
                    // Revert to previous setting
                    stageConfig.Z.RangeMax = rangeMax;
                    // On Cancel the config gets back the values captured before the dialog opened.
                    stageConfig.Z.RangeMin = rangeMin;
                    // SetRange takes min first, then max; this pushes the saved range back onto
                    // the axis as well as the config.
                    stage.SetRange(rangeMin, rangeMax);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        // Preferences
        void m_miUseLegacyDocuments_Click(object sender, EventArgs e)
        {
            // The menu item's current Checked state is copied into the app settings.
            ConfigFile<ConfigFileAppSettings>.Config.UseLegacyIRDocument = m_miUseLegacyDocuments.Checked;
            // Saved at once, so the preference survives a restart without any other save step;
            // this handler has no try/catch, so a write failure is not caught here.
            ConfigFile<ConfigFileAppSettings>.Serialize();
        }

        /// <summary>
        /// Opens the logger's current log file in an external program; on Unix the path is wrapped
        /// in double quotes so a path with spaces reaches xdg-open as one argument.
        /// </summary>
        void m_miLogViewer_Click(object sender, EventArgs e)
        {
            // Mono shell-opens no document: the desktop's opener gets it
            if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", "\"" + Lorvovia.Logger.Logger.Instance.LogFilePath + "\"");
            else System.Diagnostics.Process.Start(Lorvovia.Logger.Logger.Instance.LogFilePath);
        }

        // Control Panels
        void setupControlPanelsNanoTAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The control-panel handlers differ only in the AcqMode value passed; any
                // exception from the mode switch is shown rather than propagated.
                RTDirector.SetAcqMode(DirectorOfRealtimeManagement.AcqMode.NanoTA);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void setupControlPanelsNanoIRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Switches acquisition to the NanoIR mode.
                RTDirector.SetAcqMode(DirectorOfRealtimeManagement.AcqMode.NanoIR);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void setupControlPanelsSweepToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Switches acquisition to the Sweep mode.
                RTDirector.SetAcqMode(DirectorOfRealtimeManagement.AcqMode.Sweep);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void setupControlPanelsForceCurveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Switches acquisition to the ForceCurves mode.
                RTDirector.SetAcqMode(DirectorOfRealtimeManagement.AcqMode.ForceCurves);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void setupControlPanelsNuDMAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Switches acquisition to the NuDMA mode.
                RTDirector.SetAcqMode(DirectorOfRealtimeManagement.AcqMode.NuDMA);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void setupControlPanelsAFMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Switches acquisition to the AFM mode.
                RTDirector.SetAcqMode(DirectorOfRealtimeManagement.AcqMode.AFM);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void setupControlPanelsLCRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Switches acquisition to the LCR mode.
                RTDirector.SetAcqMode(DirectorOfRealtimeManagement.AcqMode.LCR);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void setupControlPanelsSNOMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Switches acquisition to the SNOM mode.
                RTDirector.SetAcqMode(DirectorOfRealtimeManagement.AcqMode.SNOM);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void setupControlPanelsBroadbandFTIRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Switches acquisition to the BroadbandFTIR mode.
                RTDirector.SetAcqMode(DirectorOfRealtimeManagement.AcqMode.BroadbandFTIR);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        // Analysis Plug-In
        void analysisAddToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Each click creates a new plug-in instance; the analysis handlers below differ
                // only in the plug-in type they construct.
                PlugInAdd plugIn = new PlugInAdd();
                // RunPlugIn receives the plug-in and carries out the rest of the run; errors it
                // throws land in the catch below.
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisSubtractToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern with the subtract plug-in.
                PlugInSubtract plugIn = new PlugInSubtract();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisMultiplyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PlugInMultiply plugIn = new PlugInMultiply();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisDivideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PlugInDivide plugIn = new PlugInDivide();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisAverageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern with the average plug-in.
                PlugInAverage plugIn = new PlugInAverage();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisGainToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PlugInGain plugIn = new PlugInGain();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisNormalizeConstantToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The "constant" menu item maps to PlugInNormalize, not a separately named
                // constant class.
                PlugInNormalize plugIn = new PlugInNormalize();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisNormalizeConvergeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The converge variant of normalize uses its own plug-in class.
                PlugInNormalizeConverge plugIn = new PlugInNormalizeConverge();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisOffsetConstantToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PlugInOffsetConstant plugIn = new PlugInOffsetConstant();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisOffsetCascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The cascade variant of offset uses its own plug-in class.
                PlugInOffsetCascade plugIn = new PlugInOffsetCascade();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisOffsetConvergeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PlugInOffsetConverge plugIn = new PlugInOffsetConverge();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisMCRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // MCR does not use RunPlugIn; it is held as the base PlugIn type and steps through
                // input, type selection, dialog and undo itself.
                PlugIn plugIn = new PlugInMCR();
                // With no active document nothing happens and no message is shown.
                if (ActiveDoc != null)
                {
                    // The active document supplies the plug-in's input list.
                    plugIn.Input = ActiveDoc.GetPlugInData(false);

                    // The foreach casts every input item to PlugInData1DIR; an item of another
                    // type throws InvalidCastException, which the catch below reports as an MCR
                    // error.
                    foreach (PlugInData1DIR item in plugIn.Input)
                    {
                        // The item's reference is looked up as a node in the IR document tree and
                        // the parent node's text becomes the source label; if ActiveDoc is not a
                        // DocIR the as-cast gives null and the call throws.
                        string refItem = (ActiveDoc as DocIR).NodeByReference(item.Reference.ToString()).Parent.Text;
                        item.SrcReference = refItem;
                    }

                    // The type chooser appears only when the plug-in cannot handle mixed types and
                    // the input really contains more than one type.
                    if (!plugIn.CanDoMultipleTypes && ActionFormSelectAnalysisDataType.HasMultipleDataTypes(plugIn.Input))
                    {
                        ActionFormSelectAnalysisDataType dlg = new ActionFormSelectAnalysisDataType(plugIn.Input, plugIn.CanDoMultipleTypes);
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                        {
                            // The input is replaced by the subset the user picked in the chooser.
                            plugIn.Input = dlg.PlugInData;
                        }
                        else
                        {
                            return; // dlg cancelled, return
                        }
                    }
                    // The plug-in shows its own settings dialog; results are applied only when it
                    // returns OK.
                    if (plugIn.ShowDialog(this) == DialogResult.OK)
                    {
                        // Only plug-ins deriving from PlugInModify write results back to the
                        // document and create an undo entry.
                        if (plugIn is PlugInModify)
                        {
                            // The plug-in output replaces data in the active document.
                            ActiveDoc.SetPlugInData(plugIn.Output);

                            // The undo entry stores the plug-in serialized to XML plus its name,
                            // which labels the entry.
                            Program.ActionUndoPush(plugIn.XMLSerialize(), plugIn.Name);
                            // A new action invalidates any redo history, so the redo stack is
                            // cleared after the push.
                            Program.ActionRedoClear();
                            // Refreshes the undo menu so it reflects the entry just pushed.
                            UpdateUndoMenu();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "MCR Error");
            }
        }
        void FTIRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // FTIR processing runs through the shared RunPlugIn path.
                PlugInFTIR plugIn = new PlugInFTIR();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void SnomSpectrumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // SNOM spectrum processing runs through the shared RunPlugIn path.
                PlugInSnomSpectrum plugIn = new PlugInSnomSpectrum();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void DropOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Drop-out handling runs through the shared RunPlugIn path.
                PlugInDropOut plugIn = new PlugInDropOut();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void BackgroundDerivativeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PlugInBackgroundDerivative plugIn = new PlugInBackgroundDerivative();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisFFTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // FFT runs through the shared RunPlugIn path.
                PlugInFFT plugIn = new PlugInFFT();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        void AnalysisLowPassToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The low-pass item maps to the IIR low-pass plug-in.
                PlugInIIRLowPass plugIn = new PlugInIIRLowPass();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisHighPassToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The high-pass item maps to the IIR high-pass plug-in.
                PlugInIIRHighPass plugIn = new PlugInIIRHighPass();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisDeglitchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PlugInDeglitch plugIn = new PlugInDeglitch();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisStepDiscontinuityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PlugInStepDiscontinuity plugIn = new PlugInStepDiscontinuity();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisBackgroundThresholdToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Background threshold runs through the shared RunPlugIn path.
                PlugInBackgroundThreshold plugIn = new PlugInBackgroundThreshold();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisResidualThresholdToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PlugInResidualThreshold plugIn = new PlugInResidualThreshold();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisSmoothToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PlugInSmooth plugIn = new PlugInSmooth();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisSavitzkyGolayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Savitzky-Golay runs through the shared RunPlugIn path.
                PlugInSavitzkyGolay plugIn = new PlugInSavitzkyGolay();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisDerivativeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PlugInDerivative plugIn = new PlugInDerivative();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisIntegralToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PlugInIntegral plugIn = new PlugInIntegral();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisSlopeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PlugInSlope plugIn = new PlugInSlope();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisOnsetTemperatureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The onset-temperature item maps to PlugInOnset.
                PlugInOnset plugIn = new PlugInOnset();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisPeakFindToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PlugInPeakFind plugIn = new PlugInPeakFind();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisQFactorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Q factor runs through the shared RunPlugIn path.
                PlugInQFactor plugIn = new PlugInQFactor();
                RunPlugIn(plugIn);
             }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void AnalysisShowAllPeaksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PlugInMultiPeakFind plugIn = new PlugInMultiPeakFind();
                // The multi-peak plug-in is passed to RunPlugInWPF instead of RunPlugIn, unlike
                // the other analysis items.
                RunPlugInWPF(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        void analysisIntersectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Intersect runs through the shared RunPlugIn path; errors show the generic
                // "Error" title.
                PlugInIntersect plugIn = new PlugInIntersect();
                RunPlugIn(plugIn);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
    }
}
