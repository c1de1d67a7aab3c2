/*
 * Builds the main window: menus, three toolbars and a status strip around a docking panel, with
 * most items wired to click handlers of this partial class.
 */
using Lorvovia.AFMAutomation.Nanoscope;
using Lorvovia.Controls;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.PlugIns;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Lorvovia.Exceptions;

namespace AnalysisStudio
{
    /// <summary>
    /// Class housing the main form for the Analysis Studio
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Layout on each strip and the form is suspended before items are added and resumed only
        /// at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            this.menuStripMain = new AnalysisStudio.Controls.ClickMenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileNewNanoIRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileNewNanoTAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileNewTTMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileNewHyperspectralToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileNewSweepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.FileCloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.FileSaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileSaveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoSaveNewDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileExportCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileExportTSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileExportExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileExportImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileExportGwyddionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileExportDigiSurfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileExportToSweepDocToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.FileDocumentPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.filePrintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.FileRecentFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.FileExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editUndoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editRedoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.editCutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editPasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.editInsertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editInsertScanGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editInsertCursorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentCantileverRingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentCantileverRingViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentCantileverRingExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentCantileverRingFFTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.documentEditSelectedChannelCalculationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentEditDefaultChannelCalculationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupInitializeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupDeinitializeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupInitializeStageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupUupdateFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.setupHardwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupControllerConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupEngageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupVideoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupStageSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miUseLegacyDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.adminModeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.setupAFMChannelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupAddOnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupAFMAutomationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupControlPanelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupControlPanelsAFMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupControlPanelsNanoTAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupControlPanelsNanoIRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupControlPanelsSweepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupControlPanelsForceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupControlPanelsNuDMAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupControlPanelsLCRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupControlPanelsSNOMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupControlPanelsBroadbandFTIRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisProcess1DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisArithmeticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisAddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisSubtractToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisMultiplyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisDivideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisAverageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisGainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisNormalizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisNormalizeConstantToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisNormalizeConvergeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisOffsetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisOffsetConstantToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisOffsetCascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisOffsetConvergeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.analysisFFTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AnalysisLowPassToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisHighPassToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisDeglitchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisStepDiscontinuityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisBackgroundThresholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisResidualThresholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisBandPassToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisNotchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisAllPassToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisLowShelfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisHighShelfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisDropOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisBackgroundDerivativeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.analysisCF2EditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisCF4EditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisSmoothToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisSharpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisDerivativeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisIntegralToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisSavitzkyGolayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisGaussianWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisCorrectMirrorAbsorptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisMCRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisFTIRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisStitchToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.analysisStitchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisSnomSpectrumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisAnalyze1DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisSlopeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisSineFittingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisOnsetTemperatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisPeakAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisPeakFindToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisQFactorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisShowAllPeaksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisIntersectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisSnapInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisWindowFunctionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisProcess2DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisFlattenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisPlaneFitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisSmooth2DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisResolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisMirrorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisAnalyze2DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisAnalyze2DRGBOverlayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisAnalyze2DHistogramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.profileAnalysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calculateImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageRatioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.amplitudeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.phaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.subtractToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.driftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.crossCorrelateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.driftReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.threeDViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsIRBackgroundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsIRBackgroundNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsIRBackgroundLoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsIRBackgroundClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolsIRBackgroundShowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsIRBackgroundExportToCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsCalibrateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsCalibrateNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsCalibrateLoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsCalibrateClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolsCalibrateShowFitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsCalibrateHideFitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsCustomWaveformToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsCleanProbeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsLegacyCantileverTuneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsCantileverTuneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsThermalTuneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.laserPulseTuneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calibrateCrosshairsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupVideoCaptureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsAdmintoolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolsIRCalibrationToolsStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsIRMirrorCalibrateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsIRCalibrationFocusTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calibrateMeshAttenuatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsIRMirrorSweepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.motorTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.motorTestGangnamSyleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.falseEngageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignmentLaserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.variableHeatingArrayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testSandboxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testHyperspectralToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpSearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpIndexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.HelpAboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.m_statusBar = new System.Windows.Forms.StatusStrip();
            this.m_lblCapturePending = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_lblOptimizeOffset = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_initStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_heatingVoltage = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_lblIRBackgroundFile = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripContainerMain = new System.Windows.Forms.ToolStripContainer();
            this.toolStripMain = new AnalysisStudio.Controls.ClickToolStrip();
            this.fileNewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.fileOpenToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.fileSaveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.filePrintToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.editCutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.editCopyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.editPasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.initializeToolStrip = new AnalysisStudio.Controls.ClickToolStrip();
            this.initializeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deinitializeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.panZoomToolStrip = new AnalysisStudio.Controls.ClickToolStrip();
            this.pointerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.rulerCursorToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.rulerCancelCursorToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.panToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.zoomInToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.undoZoomPanToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.resetZoomPanToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.positionCursorToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.positionSNOMCursorToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.insertCursortoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.rescanCursorToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.afmScanToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.afmScanSelectToolAccept = new System.Windows.Forms.ToolStripButton();
            this.afmScanSelectToolCancel = new System.Windows.Forms.ToolStripButton();
            this.m_miLogViewer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMain.SuspendLayout();
            this.m_statusBar.SuspendLayout();
            this.toolStripContainerMain.TopToolStripPanel.SuspendLayout();
            this.toolStripContainerMain.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.initializeToolStrip.SuspendLayout();
            this.panZoomToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.documentToolStripMenuItem,
            this.setupToolStripMenuItem,
            this.analysisToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(1048, 24);
            this.menuStripMain.TabIndex = 1;
            this.menuStripMain.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileNewToolStripMenuItem,
            this.FileOpenToolStripMenuItem,
            this.toolStripSeparator5,
            this.FileCloseToolStripMenuItem,
            this.toolStripSeparator1,
            this.FileSaveToolStripMenuItem,
            this.FileSaveAsToolStripMenuItem,
            this.autoSaveNewDataToolStripMenuItem,
            this.fileExportToolStripMenuItem,
            this.toolStripSeparator2,
            this.FileDocumentPropertiesToolStripMenuItem,
            this.toolStripSeparator6,
            this.filePrintToolStripMenuItem,
            this.toolStripSeparator14,
            this.FileRecentFilesToolStripMenuItem,
            this.toolStripSeparator7,
            this.FileExitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // FileNewToolStripMenuItem
            // 
            this.FileNewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileNewNanoIRToolStripMenuItem,
            this.fileNewNanoTAToolStripMenuItem,
            this.fileNewTTMToolStripMenuItem,
            this.fileNewHyperspectralToolStripMenuItem,
            this.fileNewSweepToolStripMenuItem});
            this.FileNewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("FileNewToolStripMenuItem.Image")));
            this.FileNewToolStripMenuItem.Name = "FileNewToolStripMenuItem";
            this.FileNewToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.FileNewToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.FileNewToolStripMenuItem.Text = "&New";
            // 
            // fileNewNanoIRToolStripMenuItem
            // 
            this.fileNewNanoIRToolStripMenuItem.Name = "fileNewNanoIRToolStripMenuItem";
            this.fileNewNanoIRToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.fileNewNanoIRToolStripMenuItem.Text = "NanoIR";
            this.fileNewNanoIRToolStripMenuItem.Click += new System.EventHandler(this.fileNewNanoIRToolStripMenuItem_Click);
            // 
            // fileNewNanoTAToolStripMenuItem
            // 
            this.fileNewNanoTAToolStripMenuItem.Name = "fileNewNanoTAToolStripMenuItem";
            this.fileNewNanoTAToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.fileNewNanoTAToolStripMenuItem.Text = "NanoTA";
            this.fileNewNanoTAToolStripMenuItem.Click += new System.EventHandler(this.fileNewNanoTAToolStripMenuItem_Click);
            // 
            // fileNewTTMToolStripMenuItem
            // 
            this.fileNewTTMToolStripMenuItem.Name = "fileNewTTMToolStripMenuItem";
            this.fileNewTTMToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.fileNewTTMToolStripMenuItem.Text = "TTM";
            this.fileNewTTMToolStripMenuItem.Click += new System.EventHandler(this.fileNewTTMToolStripMenuItem_Click);
            // 
            // fileNewHyperspectralToolStripMenuItem
            // 
            this.fileNewHyperspectralToolStripMenuItem.Name = "fileNewHyperspectralToolStripMenuItem";
            this.fileNewHyperspectralToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.fileNewHyperspectralToolStripMenuItem.Text = "Hyperspectral";
            this.fileNewHyperspectralToolStripMenuItem.Click += new System.EventHandler(this.fileNewHyperspectralToolStripMenuItem_Click);
            // 
            // fileNewSweepToolStripMenuItem
            // 
            this.fileNewSweepToolStripMenuItem.Name = "fileNewSweepToolStripMenuItem";
            this.fileNewSweepToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.fileNewSweepToolStripMenuItem.Text = "Sweep";
            this.fileNewSweepToolStripMenuItem.Click += new System.EventHandler(this.fileNewSweepToolStripMenuItem_Click);
            // 
            // FileOpenToolStripMenuItem
            // 
            this.FileOpenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("FileOpenToolStripMenuItem.Image")));
            this.FileOpenToolStripMenuItem.Name = "FileOpenToolStripMenuItem";
            this.FileOpenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.FileOpenToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.FileOpenToolStripMenuItem.Text = "&Open";
            this.FileOpenToolStripMenuItem.Click += new System.EventHandler(this.FileOpenToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(183, 6);
            // 
            // FileCloseToolStripMenuItem
            // 
            this.FileCloseToolStripMenuItem.Name = "FileCloseToolStripMenuItem";
            this.FileCloseToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.FileCloseToolStripMenuItem.Text = "Close";
            this.FileCloseToolStripMenuItem.Click += new System.EventHandler(this.FileCloseToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(183, 6);
            // 
            // FileSaveToolStripMenuItem
            // 
            this.FileSaveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("FileSaveToolStripMenuItem.Image")));
            this.FileSaveToolStripMenuItem.Name = "FileSaveToolStripMenuItem";
            this.FileSaveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.FileSaveToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.FileSaveToolStripMenuItem.Text = "&Save";
            this.FileSaveToolStripMenuItem.Click += new System.EventHandler(this.FileSaveToolStripMenuItem_Click);
            // 
            // FileSaveAsToolStripMenuItem
            // 
            this.FileSaveAsToolStripMenuItem.Name = "FileSaveAsToolStripMenuItem";
            this.FileSaveAsToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.FileSaveAsToolStripMenuItem.Text = "Save &As...";
            this.FileSaveAsToolStripMenuItem.Click += new System.EventHandler(this.FileSaveAsToolStripMenuItem_Click);
            // 
            // autoSaveNewDataToolStripMenuItem
            // 
            this.autoSaveNewDataToolStripMenuItem.Checked = true;
            this.autoSaveNewDataToolStripMenuItem.CheckOnClick = true;
            this.autoSaveNewDataToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoSaveNewDataToolStripMenuItem.Name = "autoSaveNewDataToolStripMenuItem";
            this.autoSaveNewDataToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.autoSaveNewDataToolStripMenuItem.Text = "Auto-Save new data";
            this.autoSaveNewDataToolStripMenuItem.ToolTipText = "Automatically save documents when new data is added";
            // 
            // fileExportToolStripMenuItem
            // 
            this.fileExportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileExportCSVToolStripMenuItem,
            this.fileExportTSVToolStripMenuItem,
            this.fileExportExcelToolStripMenuItem,
            this.fileExportImageToolStripMenuItem,
            this.fileExportGwyddionToolStripMenuItem,
            this.fileExportDigiSurfToolStripMenuItem,
            this.fileExportToSweepDocToolStripMenuItem});
            this.fileExportToolStripMenuItem.Name = "fileExportToolStripMenuItem";
            this.fileExportToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.fileExportToolStripMenuItem.Text = "Export";
            // 
            // fileExportCSVToolStripMenuItem
            // 
            this.fileExportCSVToolStripMenuItem.Name = "fileExportCSVToolStripMenuItem";
            this.fileExportCSVToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.fileExportCSVToolStripMenuItem.Text = "CSV";
            this.fileExportCSVToolStripMenuItem.Click += new System.EventHandler(this.fileExportCSVToolStripMenuItem_Click);
            // 
            // fileExportTSVToolStripMenuItem
            // 
            this.fileExportTSVToolStripMenuItem.Name = "fileExportTSVToolStripMenuItem";
            this.fileExportTSVToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.fileExportTSVToolStripMenuItem.Text = "TSV";
            this.fileExportTSVToolStripMenuItem.Click += new System.EventHandler(this.fileExportTSVToolStripMenuItem_Click);
            // 
            // fileExportExcelToolStripMenuItem
            // 
            this.fileExportExcelToolStripMenuItem.Name = "fileExportExcelToolStripMenuItem";
            this.fileExportExcelToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.fileExportExcelToolStripMenuItem.Text = "Excel";
            this.fileExportExcelToolStripMenuItem.Visible = false;
            this.fileExportExcelToolStripMenuItem.Click += new System.EventHandler(this.fileExportExcelToolStripMenuItem_Click);
            // 
            // fileExportImageToolStripMenuItem
            // 
            this.fileExportImageToolStripMenuItem.Name = "fileExportImageToolStripMenuItem";
            this.fileExportImageToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.fileExportImageToolStripMenuItem.Text = "Image";
            this.fileExportImageToolStripMenuItem.Click += new System.EventHandler(this.fileExportImageToolStripMenuItem_Click);
            // 
            // fileExportGwyddionToolStripMenuItem
            // 
            this.fileExportGwyddionToolStripMenuItem.Name = "fileExportGwyddionToolStripMenuItem";
            this.fileExportGwyddionToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.fileExportGwyddionToolStripMenuItem.Text = "Gwyddion";
            this.fileExportGwyddionToolStripMenuItem.Click += new System.EventHandler(this.fileExportGwyddionToolStripMenuItem_Click);
            // 
            // fileExportDigiSurfToolStripMenuItem
            // 
            this.fileExportDigiSurfToolStripMenuItem.Name = "fileExportDigiSurfToolStripMenuItem";
            this.fileExportDigiSurfToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.fileExportDigiSurfToolStripMenuItem.Text = "To DigiSurf";
            this.fileExportDigiSurfToolStripMenuItem.Click += new System.EventHandler(this.fileExportDigiSurfToolStripMenuItem_Click);
            // 
            // fileExportToSweepDocToolStripMenuItem
            // 
            this.fileExportToSweepDocToolStripMenuItem.Name = "fileExportToSweepDocToolStripMenuItem";
            this.fileExportToSweepDocToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.fileExportToSweepDocToolStripMenuItem.Text = "To Sweep Doc";
            this.fileExportToSweepDocToolStripMenuItem.Click += new System.EventHandler(this.fileExportToSweepDocToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(183, 6);
            // 
            // FileDocumentPropertiesToolStripMenuItem
            // 
            this.FileDocumentPropertiesToolStripMenuItem.Name = "FileDocumentPropertiesToolStripMenuItem";
            this.FileDocumentPropertiesToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.FileDocumentPropertiesToolStripMenuItem.Text = "Document properties";
            this.FileDocumentPropertiesToolStripMenuItem.Click += new System.EventHandler(this.FileDocumentPropertiesToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(183, 6);
            // 
            // filePrintToolStripMenuItem
            // 
            this.filePrintToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("filePrintToolStripMenuItem.Image")));
            this.filePrintToolStripMenuItem.Name = "filePrintToolStripMenuItem";
            this.filePrintToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.filePrintToolStripMenuItem.Text = "Print...";
            this.filePrintToolStripMenuItem.Click += new System.EventHandler(this.filePrintToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(183, 6);
            // 
            // FileRecentFilesToolStripMenuItem
            // 
            this.FileRecentFilesToolStripMenuItem.Name = "FileRecentFilesToolStripMenuItem";
            this.FileRecentFilesToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.FileRecentFilesToolStripMenuItem.Text = "Recent files";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(183, 6);
            // 
            // FileExitToolStripMenuItem
            // 
            this.FileExitToolStripMenuItem.Name = "FileExitToolStripMenuItem";
            this.FileExitToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.FileExitToolStripMenuItem.Text = "Exit";
            this.FileExitToolStripMenuItem.Click += new System.EventHandler(this.FileExitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editUndoToolStripMenuItem,
            this.editRedoToolStripMenuItem,
            this.toolStripSeparator8,
            this.editCutToolStripMenuItem,
            this.editCopyToolStripMenuItem,
            this.editPasteToolStripMenuItem,
            this.editDeleteToolStripMenuItem,
            this.toolStripSeparator15,
            this.editInsertToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // editUndoToolStripMenuItem
            // 
            this.editUndoToolStripMenuItem.Enabled = false;
            this.editUndoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("editUndoToolStripMenuItem.Image")));
            this.editUndoToolStripMenuItem.Name = "editUndoToolStripMenuItem";
            this.editUndoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.editUndoToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.editUndoToolStripMenuItem.Text = "Undo";
            this.editUndoToolStripMenuItem.Click += new System.EventHandler(this.editUndoToolStripMenuItem_Click);
            // 
            // editRedoToolStripMenuItem
            // 
            this.editRedoToolStripMenuItem.Enabled = false;
            this.editRedoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("editRedoToolStripMenuItem.Image")));
            this.editRedoToolStripMenuItem.Name = "editRedoToolStripMenuItem";
            this.editRedoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.editRedoToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.editRedoToolStripMenuItem.Text = "Redo";
            this.editRedoToolStripMenuItem.Click += new System.EventHandler(this.editRedoToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(141, 6);
            // 
            // editCutToolStripMenuItem
            // 
            this.editCutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("editCutToolStripMenuItem.Image")));
            this.editCutToolStripMenuItem.Name = "editCutToolStripMenuItem";
            this.editCutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.editCutToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.editCutToolStripMenuItem.Text = "Cut";
            this.editCutToolStripMenuItem.Click += new System.EventHandler(this.editCutToolStripMenuItem_Click);
            // 
            // editCopyToolStripMenuItem
            // 
            this.editCopyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("editCopyToolStripMenuItem.Image")));
            this.editCopyToolStripMenuItem.Name = "editCopyToolStripMenuItem";
            this.editCopyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.editCopyToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.editCopyToolStripMenuItem.Text = "Copy";
            this.editCopyToolStripMenuItem.Click += new System.EventHandler(this.editCopyToolStripMenuItem_Click);
            // 
            // editPasteToolStripMenuItem
            // 
            this.editPasteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("editPasteToolStripMenuItem.Image")));
            this.editPasteToolStripMenuItem.Name = "editPasteToolStripMenuItem";
            this.editPasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.editPasteToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.editPasteToolStripMenuItem.Text = "Paste";
            this.editPasteToolStripMenuItem.Click += new System.EventHandler(this.editPasteToolStripMenuItem_Click);
            // 
            // editDeleteToolStripMenuItem
            // 
            this.editDeleteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("editDeleteToolStripMenuItem.Image")));
            this.editDeleteToolStripMenuItem.Name = "editDeleteToolStripMenuItem";
            this.editDeleteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.editDeleteToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.editDeleteToolStripMenuItem.Text = "Delete";
            this.editDeleteToolStripMenuItem.Click += new System.EventHandler(this.editDeleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(141, 6);
            this.toolStripSeparator15.Visible = false;
            // 
            // editInsertToolStripMenuItem
            // 
            this.editInsertToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editInsertScanGroupToolStripMenuItem,
            this.editInsertCursorToolStripMenuItem});
            this.editInsertToolStripMenuItem.Name = "editInsertToolStripMenuItem";
            this.editInsertToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.editInsertToolStripMenuItem.Text = "Insert";
            this.editInsertToolStripMenuItem.Visible = false;
            // 
            // editInsertScanGroupToolStripMenuItem
            // 
            this.editInsertScanGroupToolStripMenuItem.Name = "editInsertScanGroupToolStripMenuItem";
            this.editInsertScanGroupToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.editInsertScanGroupToolStripMenuItem.Text = "Folder";
            this.editInsertScanGroupToolStripMenuItem.Click += new System.EventHandler(this.editInsertScanGroupToolStripMenuItem_Click);
            // 
            // editInsertCursorToolStripMenuItem
            // 
            this.editInsertCursorToolStripMenuItem.Name = "editInsertCursorToolStripMenuItem";
            this.editInsertCursorToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.editInsertCursorToolStripMenuItem.Text = "Cursor";
            this.editInsertCursorToolStripMenuItem.Click += new System.EventHandler(this.editInsertCursorToolStripMenuItem_Click);
            // 
            // documentToolStripMenuItem
            // 
            this.documentToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.documentCantileverRingToolStripMenuItem,
            this.documentCantileverRingFFTToolStripMenuItem,
            this.toolStripSeparator19,
            this.documentEditSelectedChannelCalculationToolStripMenuItem,
            this.documentEditDefaultChannelCalculationToolStripMenuItem});
            this.documentToolStripMenuItem.Name = "documentToolStripMenuItem";
            this.documentToolStripMenuItem.Size = new System.Drawing.Size(75, 20);
            this.documentToolStripMenuItem.Text = "Document";
            this.documentToolStripMenuItem.Visible = false;
            // 
            // documentCantileverRingToolStripMenuItem
            // 
            this.documentCantileverRingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.documentCantileverRingViewToolStripMenuItem,
            this.documentCantileverRingExportToolStripMenuItem});
            this.documentCantileverRingToolStripMenuItem.Name = "documentCantileverRingToolStripMenuItem";
            this.documentCantileverRingToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.documentCantileverRingToolStripMenuItem.Text = "Cantilever ring";
            // 
            // documentCantileverRingViewToolStripMenuItem
            // 
            this.documentCantileverRingViewToolStripMenuItem.Name = "documentCantileverRingViewToolStripMenuItem";
            this.documentCantileverRingViewToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.documentCantileverRingViewToolStripMenuItem.Text = "View";
            this.documentCantileverRingViewToolStripMenuItem.Click += new System.EventHandler(this.documentCantileverRingViewToolStripMenuItem_Click);
            // 
            // documentCantileverRingExportToolStripMenuItem
            // 
            this.documentCantileverRingExportToolStripMenuItem.Name = "documentCantileverRingExportToolStripMenuItem";
            this.documentCantileverRingExportToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.documentCantileverRingExportToolStripMenuItem.Text = "Export";
            this.documentCantileverRingExportToolStripMenuItem.Click += new System.EventHandler(this.documentCantileverRingExportToolStripMenuItem_Click);
            // 
            // documentCantileverRingFFTToolStripMenuItem
            // 
            this.documentCantileverRingFFTToolStripMenuItem.Name = "documentCantileverRingFFTToolStripMenuItem";
            this.documentCantileverRingFFTToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.documentCantileverRingFFTToolStripMenuItem.Text = "Cantilever ring frequency";
            this.documentCantileverRingFFTToolStripMenuItem.Click += new System.EventHandler(this.documentViewCantileverRingFFTToolStripMenuItem_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(243, 6);
            // 
            // documentEditSelectedChannelCalculationToolStripMenuItem
            // 
            this.documentEditSelectedChannelCalculationToolStripMenuItem.Name = "documentEditSelectedChannelCalculationToolStripMenuItem";
            this.documentEditSelectedChannelCalculationToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.documentEditSelectedChannelCalculationToolStripMenuItem.Text = "Edit selected channel calculation";
            this.documentEditSelectedChannelCalculationToolStripMenuItem.Click += new System.EventHandler(this.documentEditSelectedChannelCalculationToolStripMenuItem_Click);
            // 
            // documentEditDefaultChannelCalculationToolStripMenuItem
            // 
            this.documentEditDefaultChannelCalculationToolStripMenuItem.Name = "documentEditDefaultChannelCalculationToolStripMenuItem";
            this.documentEditDefaultChannelCalculationToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.documentEditDefaultChannelCalculationToolStripMenuItem.Text = "Edit default channel calculation";
            this.documentEditDefaultChannelCalculationToolStripMenuItem.Click += new System.EventHandler(this.documentEditDefaultChannelCalculationToolStripMenuItem_Click);
            // 
            // setupToolStripMenuItem
            // 
            this.setupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setupInitializeToolStripMenuItem,
            this.setupDeinitializeToolStripMenuItem,
            this.setupInitializeStageToolStripMenuItem,
            this.setupUupdateFirmwareToolStripMenuItem,
            this.toolStripSeparator4,
            this.setupHardwareToolStripMenuItem,
            this.setupControllerConfigurationToolStripMenuItem,
            this.setupEngageToolStripMenuItem,
            this.setupVideoToolStripMenuItem,
            this.setupStageSettingsMenuItem,
            this.documentSettingsToolStripMenuItem,
            this.adminModeMenuItem,
            this.toolStripSeparator16,
            this.setupAFMChannelsToolStripMenuItem,
            this.setupAddOnsToolStripMenuItem,
            this.setupAFMAutomationToolStripMenuItem,
            this.setupControlPanelsToolStripMenuItem});
            this.setupToolStripMenuItem.Name = "setupToolStripMenuItem";
            this.setupToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            this.setupToolStripMenuItem.Text = "Setup";
            // 
            // setupInitializeToolStripMenuItem
            // 
            this.setupInitializeToolStripMenuItem.Image = global::AnalysisStudio.Properties.Resources.toolbar_initoff;
            this.setupInitializeToolStripMenuItem.Name = "setupInitializeToolStripMenuItem";
            this.setupInitializeToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.setupInitializeToolStripMenuItem.Text = "Initialize";
            this.setupInitializeToolStripMenuItem.Click += new System.EventHandler(this.setupInitializeToolStripMenuItem_Click);
            // 
            // setupDeinitializeToolStripMenuItem
            // 
            this.setupDeinitializeToolStripMenuItem.Image = global::AnalysisStudio.Properties.Resources.toolbar_initon;
            this.setupDeinitializeToolStripMenuItem.Name = "setupDeinitializeToolStripMenuItem";
            this.setupDeinitializeToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.setupDeinitializeToolStripMenuItem.Text = "Deinitialize";
            this.setupDeinitializeToolStripMenuItem.Visible = false;
            this.setupDeinitializeToolStripMenuItem.Click += new System.EventHandler(this.setupDeinitializeToolStripMenuItem_Click);
            // 
            // setupInitializeStageToolStripMenuItem
            // 
            this.setupInitializeStageToolStripMenuItem.Name = "setupInitializeStageToolStripMenuItem";
            this.setupInitializeStageToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.setupInitializeStageToolStripMenuItem.Text = "Initialize Stage...";
            this.setupInitializeStageToolStripMenuItem.Click += new System.EventHandler(this.setupInitializeStageToolStripMenuItem_Click);
            // 
            // setupUupdateFirmwareToolStripMenuItem
            // 
            this.setupUupdateFirmwareToolStripMenuItem.Name = "setupUupdateFirmwareToolStripMenuItem";
            this.setupUupdateFirmwareToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.U)));
            this.setupUupdateFirmwareToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.setupUupdateFirmwareToolStripMenuItem.Text = "Update Firmware...";
            this.setupUupdateFirmwareToolStripMenuItem.Visible = false;
            this.setupUupdateFirmwareToolStripMenuItem.Click += new System.EventHandler(this.setupUpdateFirmwareToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(244, 6);
            // 
            // setupHardwareToolStripMenuItem
            // 
            this.setupHardwareToolStripMenuItem.Name = "setupHardwareToolStripMenuItem";
            this.setupHardwareToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.setupHardwareToolStripMenuItem.Text = "Hardware Configuration...";
            this.setupHardwareToolStripMenuItem.Click += new System.EventHandler(this.hardwareToolStripMenuItem_Click);
            // 
            // setupControllerConfigurationToolStripMenuItem
            // 
            this.setupControllerConfigurationToolStripMenuItem.Name = "setupControllerConfigurationToolStripMenuItem";
            this.setupControllerConfigurationToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.setupControllerConfigurationToolStripMenuItem.Text = "Controller Configuration...";
            this.setupControllerConfigurationToolStripMenuItem.Click += new System.EventHandler(this.setupControllerConfigurationToolStripMenuItem_Click);
            // 
            // setupEngageToolStripMenuItem
            // 
            this.setupEngageToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.setupEngageToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("setupEngageToolStripMenuItem.Image")));
            this.setupEngageToolStripMenuItem.Name = "setupEngageToolStripMenuItem";
            this.setupEngageToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.setupEngageToolStripMenuItem.Text = "Engage Settings...";
            this.setupEngageToolStripMenuItem.Click += new System.EventHandler(this.setupEngageToolStripMenuItem_Click);
            // 
            // setupVideoToolStripMenuItem
            // 
            this.setupVideoToolStripMenuItem.Name = "setupVideoToolStripMenuItem";
            this.setupVideoToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.setupVideoToolStripMenuItem.Text = "Video Settings...";
            this.setupVideoToolStripMenuItem.Click += new System.EventHandler(this.setupVideoToolStripMenuItem_Click);
            // 
            // setupStageSettingsMenuItem
            // 
            this.setupStageSettingsMenuItem.Name = "setupStageSettingsMenuItem";
            this.setupStageSettingsMenuItem.Size = new System.Drawing.Size(247, 22);
            this.setupStageSettingsMenuItem.Text = "Stage Settings...";
            this.setupStageSettingsMenuItem.Click += new System.EventHandler(this.setupStageSettingsMenuItem_Click);
            // 
            // documentSettingsToolStripMenuItem
            // 
            this.documentSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_miUseLegacyDocuments});
            this.documentSettingsToolStripMenuItem.Name = "documentSettingsToolStripMenuItem";
            this.documentSettingsToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.documentSettingsToolStripMenuItem.Text = "Document Settings";
            // 
            // m_miUseLegacyDocuments
            // 
            this.m_miUseLegacyDocuments.CheckOnClick = true;
            this.m_miUseLegacyDocuments.Name = "m_miUseLegacyDocuments";
            this.m_miUseLegacyDocuments.Size = new System.Drawing.Size(197, 22);
            this.m_miUseLegacyDocuments.Text = "Use Legacy Documents";
            this.m_miUseLegacyDocuments.Click += new System.EventHandler(this.m_miUseLegacyDocuments_Click);
            // 
            // adminModeMenuItem
            // 
            this.adminModeMenuItem.Name = "adminModeMenuItem";
            this.adminModeMenuItem.Size = new System.Drawing.Size(247, 22);
            this.adminModeMenuItem.Text = "Admin Mode";
            this.adminModeMenuItem.Visible = false;
            this.adminModeMenuItem.Click += new System.EventHandler(this.adminModeMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(244, 6);
            // 
            // setupAFMChannelsToolStripMenuItem
            // 
            this.setupAFMChannelsToolStripMenuItem.Name = "setupAFMChannelsToolStripMenuItem";
            this.setupAFMChannelsToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.setupAFMChannelsToolStripMenuItem.Text = "Edit Data Channels...";
            this.setupAFMChannelsToolStripMenuItem.Click += new System.EventHandler(this.setupAFMChannelsToolStripMenuItem_Click);
            // 
            // setupAddOnsToolStripMenuItem
            // 
            this.setupAddOnsToolStripMenuItem.Name = "setupAddOnsToolStripMenuItem";
            this.setupAddOnsToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.setupAddOnsToolStripMenuItem.Text = "Add-ons...";
            this.setupAddOnsToolStripMenuItem.Click += new System.EventHandler(this.setupAddOnsToolStripMenuItem_Click);
            // 
            // setupAFMAutomationToolStripMenuItem
            // 
            this.setupAFMAutomationToolStripMenuItem.Name = "setupAFMAutomationToolStripMenuItem";
            this.setupAFMAutomationToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.setupAFMAutomationToolStripMenuItem.Text = "AFM Automation...";
            this.setupAFMAutomationToolStripMenuItem.Click += new System.EventHandler(this.setupAFMAutomationToolStripMenuItem_Click);
            // 
            // setupControlPanelsToolStripMenuItem
            // 
            this.setupControlPanelsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setupControlPanelsAFMToolStripMenuItem,
            this.setupControlPanelsNanoTAToolStripMenuItem,
            this.setupControlPanelsNanoIRToolStripMenuItem,
            this.setupControlPanelsSweepToolStripMenuItem,
            this.setupControlPanelsForceToolStripMenuItem,
            this.setupControlPanelsNuDMAToolStripMenuItem,
            this.setupControlPanelsLCRToolStripMenuItem,
            this.setupControlPanelsSNOMToolStripMenuItem,
            this.setupControlPanelsBroadbandFTIRToolStripMenuItem});
            this.setupControlPanelsToolStripMenuItem.Name = "setupControlPanelsToolStripMenuItem";
            this.setupControlPanelsToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.setupControlPanelsToolStripMenuItem.Text = "Control Panels";
            // 
            // setupControlPanelsAFMToolStripMenuItem
            // 
            this.setupControlPanelsAFMToolStripMenuItem.Name = "setupControlPanelsAFMToolStripMenuItem";
            this.setupControlPanelsAFMToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.setupControlPanelsAFMToolStripMenuItem.Text = "AFM Only";
            this.setupControlPanelsAFMToolStripMenuItem.Click += new System.EventHandler(this.setupControlPanelsAFMToolStripMenuItem_Click);
            // 
            // setupControlPanelsNanoTAToolStripMenuItem
            // 
            this.setupControlPanelsNanoTAToolStripMenuItem.CheckOnClick = true;
            this.setupControlPanelsNanoTAToolStripMenuItem.Name = "setupControlPanelsNanoTAToolStripMenuItem";
            this.setupControlPanelsNanoTAToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.setupControlPanelsNanoTAToolStripMenuItem.Text = "NanoTA";
            this.setupControlPanelsNanoTAToolStripMenuItem.Click += new System.EventHandler(this.setupControlPanelsNanoTAToolStripMenuItem_Click);
            // 
            // setupControlPanelsNanoIRToolStripMenuItem
            // 
            this.setupControlPanelsNanoIRToolStripMenuItem.Checked = true;
            this.setupControlPanelsNanoIRToolStripMenuItem.CheckOnClick = true;
            this.setupControlPanelsNanoIRToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.setupControlPanelsNanoIRToolStripMenuItem.Name = "setupControlPanelsNanoIRToolStripMenuItem";
            this.setupControlPanelsNanoIRToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.setupControlPanelsNanoIRToolStripMenuItem.Text = "NanoIR";
            this.setupControlPanelsNanoIRToolStripMenuItem.Click += new System.EventHandler(this.setupControlPanelsNanoIRToolStripMenuItem_Click);
            // 
            // setupControlPanelsSweepToolStripMenuItem
            // 
            this.setupControlPanelsSweepToolStripMenuItem.Name = "setupControlPanelsSweepToolStripMenuItem";
            this.setupControlPanelsSweepToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.setupControlPanelsSweepToolStripMenuItem.Text = "Sweep";
            this.setupControlPanelsSweepToolStripMenuItem.Click += new System.EventHandler(this.setupControlPanelsSweepToolStripMenuItem_Click);
            // 
            // setupControlPanelsForceToolStripMenuItem
            // 
            this.setupControlPanelsForceToolStripMenuItem.Name = "setupControlPanelsForceToolStripMenuItem";
            this.setupControlPanelsForceToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.setupControlPanelsForceToolStripMenuItem.Text = "Force Curves";
            this.setupControlPanelsForceToolStripMenuItem.Click += new System.EventHandler(this.setupControlPanelsForceCurveToolStripMenuItem_Click);
            // 
            // setupControlPanelsNuDMAToolStripMenuItem
            // 
            this.setupControlPanelsNuDMAToolStripMenuItem.Name = "setupControlPanelsNuDMAToolStripMenuItem";
            this.setupControlPanelsNuDMAToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.setupControlPanelsNuDMAToolStripMenuItem.Text = "nuDMA";
            this.setupControlPanelsNuDMAToolStripMenuItem.Click += new System.EventHandler(this.setupControlPanelsNuDMAToolStripMenuItem_Click);
            // 
            // setupControlPanelsLCRToolStripMenuItem
            // 
            this.setupControlPanelsLCRToolStripMenuItem.Name = "setupControlPanelsLCRToolStripMenuItem";
            this.setupControlPanelsLCRToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.setupControlPanelsLCRToolStripMenuItem.Text = "LCR";
            this.setupControlPanelsLCRToolStripMenuItem.Click += new System.EventHandler(this.setupControlPanelsLCRToolStripMenuItem_Click);
            // 
            // setupControlPanelsSNOMToolStripMenuItem
            // 
            this.setupControlPanelsSNOMToolStripMenuItem.Name = "setupControlPanelsSNOMToolStripMenuItem";
            this.setupControlPanelsSNOMToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.setupControlPanelsSNOMToolStripMenuItem.Text = "s-SNOM";
            this.setupControlPanelsSNOMToolStripMenuItem.Click += new System.EventHandler(this.setupControlPanelsSNOMToolStripMenuItem_Click);
            // 
            // setupControlPanelsBroadbandFTIRToolStripMenuItem
            // 
            this.setupControlPanelsBroadbandFTIRToolStripMenuItem.Name = "setupControlPanelsBroadbandFTIRToolStripMenuItem";
            this.setupControlPanelsBroadbandFTIRToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.setupControlPanelsBroadbandFTIRToolStripMenuItem.Text = "Broadband AFM FTIR";
            this.setupControlPanelsBroadbandFTIRToolStripMenuItem.Click += new System.EventHandler(this.setupControlPanelsBroadbandFTIRToolStripMenuItem_Click);
            // 
            // analysisToolStripMenuItem
            // 
            this.analysisToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.analysisProcess1DToolStripMenuItem,
            this.analysisAnalyze1DToolStripMenuItem,
            this.analysisProcess2DToolStripMenuItem,
            this.analysisAnalyze2DToolStripMenuItem});
            this.analysisToolStripMenuItem.Name = "analysisToolStripMenuItem";
            this.analysisToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.analysisToolStripMenuItem.Text = "Analysis";
            // 
            // analysisProcess1DToolStripMenuItem
            // 
            this.analysisProcess1DToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.analysisArithmeticToolStripMenuItem,
            this.analysisAverageToolStripMenuItem,
            this.analysisGainToolStripMenuItem,
            this.analysisNormalizeToolStripMenuItem,
            this.analysisOffsetToolStripMenuItem,
            this.toolStripSeparator11,
            this.analysisFFTToolStripMenuItem,
            this.analysisFilterToolStripMenuItem,
            this.analysisSmoothToolStripMenuItem,
            this.analysisSharpenToolStripMenuItem,
            this.analysisDerivativeToolStripMenuItem,
            this.analysisIntegralToolStripMenuItem,
            this.analysisSavitzkyGolayToolStripMenuItem,
            this.analysisGaussianWindowToolStripMenuItem,
            this.analysisCorrectMirrorAbsorptionToolStripMenuItem,
            this.analysisMCRToolStripMenuItem,
            this.analysisFTIRToolStripMenuItem,
            this.analysisSnomSpectrumToolStripMenuItem,
            this.analysisStitchToolStripSeparator,
            this.analysisStitchToolStripMenuItem});
            this.analysisProcess1DToolStripMenuItem.Name = "analysisProcess1DToolStripMenuItem";
            this.analysisProcess1DToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.analysisProcess1DToolStripMenuItem.Text = "Process";
            // 
            // analysisArithmeticToolStripMenuItem
            // 
            this.analysisArithmeticToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.analysisAddToolStripMenuItem,
            this.analysisSubtractToolStripMenuItem,
            this.analysisMultiplyToolStripMenuItem,
            this.analysisDivideToolStripMenuItem});
            this.analysisArithmeticToolStripMenuItem.Enabled = false;
            this.analysisArithmeticToolStripMenuItem.Name = "analysisArithmeticToolStripMenuItem";
            this.analysisArithmeticToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.analysisArithmeticToolStripMenuItem.Text = "Arithmetic";
            this.analysisArithmeticToolStripMenuItem.ToolTipText = "Arithmetic modify functions";
            // 
            // analysisAddToolStripMenuItem
            // 
            this.analysisAddToolStripMenuItem.Name = "analysisAddToolStripMenuItem";
            this.analysisAddToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.analysisAddToolStripMenuItem.Text = "Add";
            this.analysisAddToolStripMenuItem.ToolTipText = "Add data signals of the same data type and resolution";
            this.analysisAddToolStripMenuItem.Click += new System.EventHandler(this.analysisAddToolStripMenuItem_Click);
            // 
            // analysisSubtractToolStripMenuItem
            // 
            this.analysisSubtractToolStripMenuItem.Name = "analysisSubtractToolStripMenuItem";
            this.analysisSubtractToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.analysisSubtractToolStripMenuItem.Text = "Subtract";
            this.analysisSubtractToolStripMenuItem.ToolTipText = "Subtract two data signals of the same data type and resolution";
            this.analysisSubtractToolStripMenuItem.Click += new System.EventHandler(this.analysisSubtractToolStripMenuItem_Click);
            // 
            // analysisMultiplyToolStripMenuItem
            // 
            this.analysisMultiplyToolStripMenuItem.Name = "analysisMultiplyToolStripMenuItem";
            this.analysisMultiplyToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.analysisMultiplyToolStripMenuItem.Text = "Multiply";
            this.analysisMultiplyToolStripMenuItem.ToolTipText = "Multiply data signals of the same data type and resolution";
            this.analysisMultiplyToolStripMenuItem.Click += new System.EventHandler(this.analysisMultiplyToolStripMenuItem_Click);
            // 
            // analysisDivideToolStripMenuItem
            // 
            this.analysisDivideToolStripMenuItem.Name = "analysisDivideToolStripMenuItem";
            this.analysisDivideToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.analysisDivideToolStripMenuItem.Text = "Divide";
            this.analysisDivideToolStripMenuItem.ToolTipText = "Divide two data signals of the same data type and resolution";
            this.analysisDivideToolStripMenuItem.Click += new System.EventHandler(this.analysisDivideToolStripMenuItem_Click);
            // 
            // analysisAverageToolStripMenuItem
            // 
            this.analysisAverageToolStripMenuItem.Enabled = false;
            this.analysisAverageToolStripMenuItem.Name = "analysisAverageToolStripMenuItem";
            this.analysisAverageToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.analysisAverageToolStripMenuItem.Text = "Average";
            this.analysisAverageToolStripMenuItem.ToolTipText = "Average data signals of the same data type and resolution";
            this.analysisAverageToolStripMenuItem.Click += new System.EventHandler(this.analysisAverageToolStripMenuItem_Click);
            // 
            // analysisGainToolStripMenuItem
            // 
            this.analysisGainToolStripMenuItem.Enabled = false;
            this.analysisGainToolStripMenuItem.Name = "analysisGainToolStripMenuItem";
            this.analysisGainToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.analysisGainToolStripMenuItem.Text = "Gain";
            this.analysisGainToolStripMenuItem.ToolTipText = "Apply a specified gain to selected data signals";
            this.analysisGainToolStripMenuItem.Click += new System.EventHandler(this.analysisGainToolStripMenuItem_Click);
            // 
            // analysisNormalizeToolStripMenuItem
            // 
            this.analysisNormalizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.analysisNormalizeConstantToolStripMenuItem,
            this.analysisNormalizeConvergeToolStripMenuItem});
            this.analysisNormalizeToolStripMenuItem.Enabled = false;
            this.analysisNormalizeToolStripMenuItem.Name = "analysisNormalizeToolStripMenuItem";
            this.analysisNormalizeToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.analysisNormalizeToolStripMenuItem.Text = "Normalize";
            this.analysisNormalizeToolStripMenuItem.ToolTipText = "Normalize the selected data signals";
            // 
            // analysisNormalizeConstantToolStripMenuItem
            // 
            this.analysisNormalizeConstantToolStripMenuItem.Name = "analysisNormalizeConstantToolStripMenuItem";
            this.analysisNormalizeConstantToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.analysisNormalizeConstantToolStripMenuItem.Text = "Constant";
            this.analysisNormalizeConstantToolStripMenuItem.Click += new System.EventHandler(this.analysisNormalizeConstantToolStripMenuItem_Click);
            // 
            // analysisNormalizeConvergeToolStripMenuItem
            // 
            this.analysisNormalizeConvergeToolStripMenuItem.Name = "analysisNormalizeConvergeToolStripMenuItem";
            this.analysisNormalizeConvergeToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.analysisNormalizeConvergeToolStripMenuItem.Text = "Converge";
            this.analysisNormalizeConvergeToolStripMenuItem.Click += new System.EventHandler(this.analysisNormalizeConvergeToolStripMenuItem_Click);
            // 
            // analysisOffsetToolStripMenuItem
            // 
            this.analysisOffsetToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.analysisOffsetConstantToolStripMenuItem,
            this.analysisOffsetCascadeToolStripMenuItem,
            this.analysisOffsetConvergeToolStripMenuItem});
            this.analysisOffsetToolStripMenuItem.Enabled = false;
            this.analysisOffsetToolStripMenuItem.Name = "analysisOffsetToolStripMenuItem";
            this.analysisOffsetToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.analysisOffsetToolStripMenuItem.Text = "Offset";
            this.analysisOffsetToolStripMenuItem.ToolTipText = "Offset modify functions";
            // 
            // analysisOffsetConstantToolStripMenuItem
            // 
            this.analysisOffsetConstantToolStripMenuItem.Name = "analysisOffsetConstantToolStripMenuItem";
            this.analysisOffsetConstantToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.analysisOffsetConstantToolStripMenuItem.Text = "Constant";
            this.analysisOffsetConstantToolStripMenuItem.ToolTipText = "Offset selected data signals by a constant value";
            this.analysisOffsetConstantToolStripMenuItem.Click += new System.EventHandler(this.analysisOffsetConstantToolStripMenuItem_Click);
            // 
            // analysisOffsetCascadeToolStripMenuItem
            // 
            this.analysisOffsetCascadeToolStripMenuItem.Name = "analysisOffsetCascadeToolStripMenuItem";
            this.analysisOffsetCascadeToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.analysisOffsetCascadeToolStripMenuItem.Text = "Cascade";
            this.analysisOffsetCascadeToolStripMenuItem.ToolTipText = "Offset selected data signals to be spaced by a specified distance from each other" +
    "";
            this.analysisOffsetCascadeToolStripMenuItem.Click += new System.EventHandler(this.analysisOffsetCascadeToolStripMenuItem_Click);
            // 
            // analysisOffsetConvergeToolStripMenuItem
            // 
            this.analysisOffsetConvergeToolStripMenuItem.Name = "analysisOffsetConvergeToolStripMenuItem";
            this.analysisOffsetConvergeToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.analysisOffsetConvergeToolStripMenuItem.Text = "Converge";
            this.analysisOffsetConvergeToolStripMenuItem.ToolTipText = "Converge selected data signals to the same offset";
            this.analysisOffsetConvergeToolStripMenuItem.Click += new System.EventHandler(this.analysisOffsetConvergeToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(189, 6);
            // 
            // analysisFFTToolStripMenuItem
            // 
            this.analysisFFTToolStripMenuItem.Enabled = false;
            this.analysisFFTToolStripMenuItem.Name = "analysisFFTToolStripMenuItem";
            this.analysisFFTToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.analysisFFTToolStripMenuItem.Text = "FFT";
            this.analysisFFTToolStripMenuItem.ToolTipText = "Calculate a FFT for each of the selected data signals";
            this.analysisFFTToolStripMenuItem.Click += new System.EventHandler(this.analysisFFTToolStripMenuItem_Click);
            // 
            // analysisFilterToolStripMenuItem
            // 
            this.analysisFilterToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AnalysisLowPassToolStripMenuItem,
            this.analysisHighPassToolStripMenuItem,
            this.analysisDeglitchToolStripMenuItem,
            this.analysisStepDiscontinuityToolStripMenuItem,
            this.analysisBackgroundThresholdToolStripMenuItem,
            this.analysisResidualThresholdToolStripMenuItem,
            this.analysisBandPassToolStripMenuItem,
            this.analysisNotchToolStripMenuItem,
            this.analysisAllPassToolStripMenuItem,
            this.analysisLowShelfToolStripMenuItem,
            this.analysisHighShelfToolStripMenuItem,
            this.analysisDropOutToolStripMenuItem,
            this.analysisBackgroundDerivativeToolStripMenuItem,
            this.toolStripSeparator12,
            this.analysisCF2EditorToolStripMenuItem,
            this.analysisCF4EditorToolStripMenuItem});
            this.analysisFilterToolStripMenuItem.Enabled = false;
            this.analysisFilterToolStripMenuItem.Name = "analysisFilterToolStripMenuItem";
            this.analysisFilterToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.analysisFilterToolStripMenuItem.Text = "Filter";
            this.analysisFilterToolStripMenuItem.ToolTipText = "Filter functions";
            // 
            // AnalysisLowPassToolStripMenuItem
            // 
            this.AnalysisLowPassToolStripMenuItem.Name = "AnalysisLowPassToolStripMenuItem";
            this.AnalysisLowPassToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.AnalysisLowPassToolStripMenuItem.Text = "Low pass";
            this.AnalysisLowPassToolStripMenuItem.ToolTipText = "Low pass filter";
            this.AnalysisLowPassToolStripMenuItem.Click += new System.EventHandler(this.AnalysisLowPassToolStripMenuItem_Click);
            // 
            // analysisHighPassToolStripMenuItem
            // 
            this.analysisHighPassToolStripMenuItem.Name = "analysisHighPassToolStripMenuItem";
            this.analysisHighPassToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.analysisHighPassToolStripMenuItem.Text = "High pass";
            this.analysisHighPassToolStripMenuItem.ToolTipText = "High pass filter";
            this.analysisHighPassToolStripMenuItem.Click += new System.EventHandler(this.analysisHighPassToolStripMenuItem_Click);
            // 
            // analysisDeglitchToolStripMenuItem
            // 
            this.analysisDeglitchToolStripMenuItem.Name = "analysisDeglitchToolStripMenuItem";
            this.analysisDeglitchToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.analysisDeglitchToolStripMenuItem.Text = "De-glitch";
            this.analysisDeglitchToolStripMenuItem.ToolTipText = "De-glitch filter";
            this.analysisDeglitchToolStripMenuItem.Click += new System.EventHandler(this.analysisDeglitchToolStripMenuItem_Click);
            // 
            // analysisStepDiscontinuityToolStripMenuItem
            // 
            this.analysisStepDiscontinuityToolStripMenuItem.Name = "analysisStepDiscontinuityToolStripMenuItem";
            this.analysisStepDiscontinuityToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.analysisStepDiscontinuityToolStripMenuItem.Text = "Step discontinuity";
            this.analysisStepDiscontinuityToolStripMenuItem.ToolTipText = "Step discontinuity";
            this.analysisStepDiscontinuityToolStripMenuItem.Click += new System.EventHandler(this.analysisStepDiscontinuityToolStripMenuItem_Click);
            // 
            // analysisBackgroundThresholdToolStripMenuItem
            // 
            this.analysisBackgroundThresholdToolStripMenuItem.Name = "analysisBackgroundThresholdToolStripMenuItem";
            this.analysisBackgroundThresholdToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.analysisBackgroundThresholdToolStripMenuItem.Text = "Background-Threshold";
            this.analysisBackgroundThresholdToolStripMenuItem.ToolTipText = "Filter IR-spectra by background value";
            this.analysisBackgroundThresholdToolStripMenuItem.Click += new System.EventHandler(this.analysisBackgroundThresholdToolStripMenuItem_Click);
            // 
            // analysisResidualThresholdToolStripMenuItem
            // 
            this.analysisResidualThresholdToolStripMenuItem.Name = "analysisResidualThresholdToolStripMenuItem";
            this.analysisResidualThresholdToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.analysisResidualThresholdToolStripMenuItem.Text = "Residual-Threshold";
            this.analysisResidualThresholdToolStripMenuItem.ToolTipText = "Filter SNOM-spectra by interferogram RMS residual";
            this.analysisResidualThresholdToolStripMenuItem.Click += new System.EventHandler(this.analysisResidualThresholdToolStripMenuItem_Click);
            // 
            // analysisBandPassToolStripMenuItem
            // 
            this.analysisBandPassToolStripMenuItem.Name = "analysisBandPassToolStripMenuItem";
            this.analysisBandPassToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.analysisBandPassToolStripMenuItem.Text = "Band pass";
            this.analysisBandPassToolStripMenuItem.ToolTipText = "Band pass filter";
            this.analysisBandPassToolStripMenuItem.Visible = false;
            // 
            // analysisNotchToolStripMenuItem
            // 
            this.analysisNotchToolStripMenuItem.Name = "analysisNotchToolStripMenuItem";
            this.analysisNotchToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.analysisNotchToolStripMenuItem.Text = "Notch";
            this.analysisNotchToolStripMenuItem.ToolTipText = "Notch filter";
            this.analysisNotchToolStripMenuItem.Visible = false;
            // 
            // analysisAllPassToolStripMenuItem
            // 
            this.analysisAllPassToolStripMenuItem.Name = "analysisAllPassToolStripMenuItem";
            this.analysisAllPassToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.analysisAllPassToolStripMenuItem.Text = "All pass";
            this.analysisAllPassToolStripMenuItem.ToolTipText = "All pass filter";
            this.analysisAllPassToolStripMenuItem.Visible = false;
            // 
            // analysisLowShelfToolStripMenuItem
            // 
            this.analysisLowShelfToolStripMenuItem.Name = "analysisLowShelfToolStripMenuItem";
            this.analysisLowShelfToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.analysisLowShelfToolStripMenuItem.Text = "Low shelf";
            this.analysisLowShelfToolStripMenuItem.ToolTipText = "Low shelf filter";
            this.analysisLowShelfToolStripMenuItem.Visible = false;
            // 
            // analysisHighShelfToolStripMenuItem
            // 
            this.analysisHighShelfToolStripMenuItem.Name = "analysisHighShelfToolStripMenuItem";
            this.analysisHighShelfToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.analysisHighShelfToolStripMenuItem.Text = "High shelf";
            this.analysisHighShelfToolStripMenuItem.ToolTipText = "High shelf filter";
            this.analysisHighShelfToolStripMenuItem.Visible = false;
            // 
            // analysisDropOutToolStripMenuItem
            // 
            this.analysisDropOutToolStripMenuItem.Enabled = false;
            this.analysisDropOutToolStripMenuItem.Name = "analysisDropOutToolStripMenuItem";
            this.analysisDropOutToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.analysisDropOutToolStripMenuItem.Text = "Drop out";
            this.analysisDropOutToolStripMenuItem.Click += new System.EventHandler(this.DropOutToolStripMenuItem_Click);
            // 
            // analysisBackgroundDerivativeToolStripMenuItem
            // 
            this.analysisBackgroundDerivativeToolStripMenuItem.Enabled = false;
            this.analysisBackgroundDerivativeToolStripMenuItem.Name = "analysisBackgroundDerivativeToolStripMenuItem";
            this.analysisBackgroundDerivativeToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.analysisBackgroundDerivativeToolStripMenuItem.Text = "Background derivative";
            this.analysisBackgroundDerivativeToolStripMenuItem.Click += new System.EventHandler(this.BackgroundDerivativeToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(193, 6);
            this.toolStripSeparator12.Visible = false;
            // 
            // analysisCF2EditorToolStripMenuItem
            // 
            this.analysisCF2EditorToolStripMenuItem.Name = "analysisCF2EditorToolStripMenuItem";
            this.analysisCF2EditorToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.analysisCF2EditorToolStripMenuItem.Text = "CF2 editor";
            this.analysisCF2EditorToolStripMenuItem.ToolTipText = "Custom 2-band filter editor";
            this.analysisCF2EditorToolStripMenuItem.Visible = false;
            // 
            // analysisCF4EditorToolStripMenuItem
            // 
            this.analysisCF4EditorToolStripMenuItem.Name = "analysisCF4EditorToolStripMenuItem";
            this.analysisCF4EditorToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.analysisCF4EditorToolStripMenuItem.Text = "CF4 editor";
            this.analysisCF4EditorToolStripMenuItem.ToolTipText = "Custom 4-band filter editor";
            this.analysisCF4EditorToolStripMenuItem.Visible = false;
            // 
            // analysisSmoothToolStripMenuItem
            // 
            this.analysisSmoothToolStripMenuItem.Enabled = false;
            this.analysisSmoothToolStripMenuItem.Name = "analysisSmoothToolStripMenuItem";
            this.analysisSmoothToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.analysisSmoothToolStripMenuItem.Text = "Smooth";
            this.analysisSmoothToolStripMenuItem.ToolTipText = "Run smooth algorithm on selected data signals";
            this.analysisSmoothToolStripMenuItem.Click += new System.EventHandler(this.analysisSmoothToolStripMenuItem_Click);
            // 
            // analysisSharpenToolStripMenuItem
            // 
            this.analysisSharpenToolStripMenuItem.Enabled = false;
            this.analysisSharpenToolStripMenuItem.Name = "analysisSharpenToolStripMenuItem";
            this.analysisSharpenToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.analysisSharpenToolStripMenuItem.Text = "Sharpen";
            this.analysisSharpenToolStripMenuItem.ToolTipText = "Run sharpen algorithm on selected data signals";
            this.analysisSharpenToolStripMenuItem.Visible = false;
            this.analysisSharpenToolStripMenuItem.Click += new System.EventHandler(this.analysisSharpenToolStripMenuItem_Click);
            // 
            // analysisDerivativeToolStripMenuItem
            // 
            this.analysisDerivativeToolStripMenuItem.Enabled = false;
            this.analysisDerivativeToolStripMenuItem.Name = "analysisDerivativeToolStripMenuItem";
            this.analysisDerivativeToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.analysisDerivativeToolStripMenuItem.Text = "Derivative";
            this.analysisDerivativeToolStripMenuItem.Click += new System.EventHandler(this.analysisDerivativeToolStripMenuItem_Click);
            // 
            // analysisIntegralToolStripMenuItem
            // 
            this.analysisIntegralToolStripMenuItem.Enabled = false;
            this.analysisIntegralToolStripMenuItem.Name = "analysisIntegralToolStripMenuItem";
            this.analysisIntegralToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.analysisIntegralToolStripMenuItem.Text = "Integral";
            this.analysisIntegralToolStripMenuItem.Click += new System.EventHandler(this.analysisIntegralToolStripMenuItem_Click);
            // 
            // analysisSavitzkyGolayToolStripMenuItem
            // 
            this.analysisSavitzkyGolayToolStripMenuItem.Enabled = false;
            this.analysisSavitzkyGolayToolStripMenuItem.Name = "analysisSavitzkyGolayToolStripMenuItem";
            this.analysisSavitzkyGolayToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.analysisSavitzkyGolayToolStripMenuItem.Text = "Savitzky-Golay";
            this.analysisSavitzkyGolayToolStripMenuItem.ToolTipText = "Run Savitzky-Golay filter on selected data";
            this.analysisSavitzkyGolayToolStripMenuItem.Click += new System.EventHandler(this.analysisSavitzkyGolayToolStripMenuItem_Click);
            // 
            // analysisGaussianWindowToolStripMenuItem
            // 
            this.analysisGaussianWindowToolStripMenuItem.Enabled = false;
            this.analysisGaussianWindowToolStripMenuItem.Name = "analysisGaussianWindowToolStripMenuItem";
            this.analysisGaussianWindowToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.analysisGaussianWindowToolStripMenuItem.Text = "Gaussian Window";
            this.analysisGaussianWindowToolStripMenuItem.Visible = false;
            this.analysisGaussianWindowToolStripMenuItem.Click += new System.EventHandler(this.analysisGaussianWindowToolStripMenuItem_Click);
            // 
            // analysisCorrectMirrorAbsorptionToolStripMenuItem
            // 
            this.analysisCorrectMirrorAbsorptionToolStripMenuItem.Enabled = false;
            this.analysisCorrectMirrorAbsorptionToolStripMenuItem.Name = "analysisCorrectMirrorAbsorptionToolStripMenuItem";
            this.analysisCorrectMirrorAbsorptionToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.analysisCorrectMirrorAbsorptionToolStripMenuItem.Text = "Absorption Correction";
            this.analysisCorrectMirrorAbsorptionToolStripMenuItem.Click += new System.EventHandler(this.analysisCorrectMirrorAbsorptionToolStripMenuItem_Click);
            // 
            // analysisMCRToolStripMenuItem
            // 
            this.analysisMCRToolStripMenuItem.Enabled = false;
            this.analysisMCRToolStripMenuItem.Name = "analysisMCRToolStripMenuItem";
            this.analysisMCRToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.analysisMCRToolStripMenuItem.Text = "MCR";
            this.analysisMCRToolStripMenuItem.Click += new System.EventHandler(this.analysisMCRToolStripMenuItem_Click);
            // 
            // analysisFTIRToolStripMenuItem
            // 
            this.analysisFTIRToolStripMenuItem.Enabled = false;
            this.analysisFTIRToolStripMenuItem.Name = "analysisFTIRToolStripMenuItem";
            this.analysisFTIRToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.analysisFTIRToolStripMenuItem.Text = "FTIR";
            this.analysisFTIRToolStripMenuItem.Visible = false;
            this.analysisFTIRToolStripMenuItem.Click += new System.EventHandler(this.FTIRToolStripMenuItem_Click);
            // 
            // analysisStitchToolStripSeparator
            // 
            this.analysisStitchToolStripSeparator.Name = "analysisStitchToolStripSeparator";
            this.analysisStitchToolStripSeparator.Size = new System.Drawing.Size(189, 6);
            // 
            // analysisStitchToolStripMenuItem
            // 
            this.analysisStitchToolStripMenuItem.Name = "analysisStitchToolStripMenuItem";
            this.analysisStitchToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.analysisStitchToolStripMenuItem.Text = "Stitch Spectra";
            this.analysisStitchToolStripMenuItem.Click += new System.EventHandler(this.stitchToolStripMenuItem_Click);
            // 
            // analysisSnomSpectrumToolStripMenuItem
            // 
            this.analysisSnomSpectrumToolStripMenuItem.Enabled = false;
            this.analysisSnomSpectrumToolStripMenuItem.Name = "analysisSnomSpectrumToolStripMenuItem";
            this.analysisSnomSpectrumToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.analysisSnomSpectrumToolStripMenuItem.Text = "SNOM Spectrum";
            this.analysisSnomSpectrumToolStripMenuItem.Visible = false;
            this.analysisSnomSpectrumToolStripMenuItem.Click += new System.EventHandler(this.SnomSpectrumToolStripMenuItem_Click);
            // 
            // analysisAnalyze1DToolStripMenuItem
            // 
            this.analysisAnalyze1DToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.analysisSlopeToolStripMenuItem,
            this.analysisSineFittingToolStripMenuItem,
            this.analysisOnsetTemperatureToolStripMenuItem,
            this.analysisPeakAreaToolStripMenuItem,
            this.analysisPeakFindToolStripMenuItem,
            this.analysisQFactorToolStripMenuItem,
            this.analysisShowAllPeaksToolStripMenuItem,
            this.analysisIntersectToolStripMenuItem,
            this.analysisSnapInToolStripMenuItem,
            this.analysisWindowFunctionToolStripMenuItem});
            this.analysisAnalyze1DToolStripMenuItem.Name = "analysisAnalyze1DToolStripMenuItem";
            this.analysisAnalyze1DToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.analysisAnalyze1DToolStripMenuItem.Text = "Analyze";
            // 
            // analysisSlopeToolStripMenuItem
            // 
            this.analysisSlopeToolStripMenuItem.Enabled = false;
            this.analysisSlopeToolStripMenuItem.Name = "analysisSlopeToolStripMenuItem";
            this.analysisSlopeToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.analysisSlopeToolStripMenuItem.Text = "Slope";
            this.analysisSlopeToolStripMenuItem.Click += new System.EventHandler(this.analysisSlopeToolStripMenuItem_Click);
            // 
            // analysisSineFittingToolStripMenuItem
            // 
            this.analysisSineFittingToolStripMenuItem.Name = "analysisSineFittingToolStripMenuItem";
            this.analysisSineFittingToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.analysisSineFittingToolStripMenuItem.Text = "Sine Fitting";
            this.analysisSineFittingToolStripMenuItem.Click += new System.EventHandler(this.analysisSineFittingToolStripMenuItem_Click);
            // 
            // analysisOnsetTemperatureToolStripMenuItem
            // 
            this.analysisOnsetTemperatureToolStripMenuItem.Enabled = false;
            this.analysisOnsetTemperatureToolStripMenuItem.Name = "analysisOnsetTemperatureToolStripMenuItem";
            this.analysisOnsetTemperatureToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.analysisOnsetTemperatureToolStripMenuItem.Text = "Onset Temperature";
            this.analysisOnsetTemperatureToolStripMenuItem.ToolTipText = "Calculate the onset temperature for a region on a single data signal";
            this.analysisOnsetTemperatureToolStripMenuItem.Click += new System.EventHandler(this.analysisOnsetTemperatureToolStripMenuItem_Click);
            // 
            // analysisPeakAreaToolStripMenuItem
            // 
            this.analysisPeakAreaToolStripMenuItem.Enabled = false;
            this.analysisPeakAreaToolStripMenuItem.Name = "analysisPeakAreaToolStripMenuItem";
            this.analysisPeakAreaToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.analysisPeakAreaToolStripMenuItem.Text = "Peak Area";
            this.analysisPeakAreaToolStripMenuItem.Visible = false;
            this.analysisPeakAreaToolStripMenuItem.Click += new System.EventHandler(this.analysisPeakAreaToolStripMenuItem_Click);
            // 
            // analysisPeakFindToolStripMenuItem
            // 
            this.analysisPeakFindToolStripMenuItem.Enabled = false;
            this.analysisPeakFindToolStripMenuItem.Name = "analysisPeakFindToolStripMenuItem";
            this.analysisPeakFindToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.analysisPeakFindToolStripMenuItem.Text = "Peak Find";
            this.analysisPeakFindToolStripMenuItem.Click += new System.EventHandler(this.analysisPeakFindToolStripMenuItem_Click);
            // 
            // analysisQFactorToolStripMenuItem
            // 
            this.analysisQFactorToolStripMenuItem.Enabled = false;
            this.analysisQFactorToolStripMenuItem.Name = "analysisQFactorToolStripMenuItem";
            this.analysisQFactorToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.analysisQFactorToolStripMenuItem.Text = "Peak Analysis";
            this.analysisQFactorToolStripMenuItem.Click += new System.EventHandler(this.analysisQFactorToolStripMenuItem_Click);
            // 
            // analysisShowAllPeaksToolStripMenuItem
            // 
            this.analysisShowAllPeaksToolStripMenuItem.Enabled = false;
            this.analysisShowAllPeaksToolStripMenuItem.Name = "analysisShowAllPeaksToolStripMenuItem";
            this.analysisShowAllPeaksToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.analysisShowAllPeaksToolStripMenuItem.Text = "Label Peaks";
            this.analysisShowAllPeaksToolStripMenuItem.Click += new System.EventHandler(this.AnalysisShowAllPeaksToolStripMenuItem_Click);
            // 
            // analysisIntersectToolStripMenuItem
            // 
            this.analysisIntersectToolStripMenuItem.Enabled = false;
            this.analysisIntersectToolStripMenuItem.Name = "analysisIntersectToolStripMenuItem";
            this.analysisIntersectToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.analysisIntersectToolStripMenuItem.Text = "Intersect";
            this.analysisIntersectToolStripMenuItem.Click += new System.EventHandler(this.analysisIntersectToolStripMenuItem_Click);
            // 
            // analysisSnapInToolStripMenuItem
            // 
            this.analysisSnapInToolStripMenuItem.Enabled = false;
            this.analysisSnapInToolStripMenuItem.Name = "analysisSnapInToolStripMenuItem";
            this.analysisSnapInToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.analysisSnapInToolStripMenuItem.Text = "Snap-In";
            this.analysisSnapInToolStripMenuItem.Click += new System.EventHandler(this.analysisSnapInToolStripMenuItem_Click);
            // 
            // analysisWindowFunctionToolStripMenuItem
            // 
            this.analysisWindowFunctionToolStripMenuItem.Enabled = false;
            this.analysisWindowFunctionToolStripMenuItem.Name = "analysisWindowFunctionToolStripMenuItem";
            this.analysisWindowFunctionToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.analysisWindowFunctionToolStripMenuItem.Text = "Window Function";
            this.analysisWindowFunctionToolStripMenuItem.Click += new System.EventHandler(this.analysisWindowFunctionToolStripMenuItem_Click);
            // 
            // analysisProcess2DToolStripMenuItem
            // 
            this.analysisProcess2DToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.analysisFlattenToolStripMenuItem,
            this.analysisPlaneFitToolStripMenuItem,
            this.analysisSmooth2DToolStripMenuItem,
            this.analysisResolutionToolStripMenuItem,
            this.analysisMirrorToolStripMenuItem});
            this.analysisProcess2DToolStripMenuItem.Name = "analysisProcess2DToolStripMenuItem";
            this.analysisProcess2DToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.analysisProcess2DToolStripMenuItem.Text = "Process";
            // 
            // analysisFlattenToolStripMenuItem
            // 
            this.analysisFlattenToolStripMenuItem.Name = "analysisFlattenToolStripMenuItem";
            this.analysisFlattenToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.analysisFlattenToolStripMenuItem.Text = "Flatten";
            this.analysisFlattenToolStripMenuItem.Click += new System.EventHandler(this.analysisFlattenToolStripMenuItem_Click);
            // 
            // analysisPlaneFitToolStripMenuItem
            // 
            this.analysisPlaneFitToolStripMenuItem.Name = "analysisPlaneFitToolStripMenuItem";
            this.analysisPlaneFitToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.analysisPlaneFitToolStripMenuItem.Text = "Plane fit";
            this.analysisPlaneFitToolStripMenuItem.Click += new System.EventHandler(this.analysisPlaneFitToolStripMenuItem_Click);
            // 
            // analysisSmooth2DToolStripMenuItem
            // 
            this.analysisSmooth2DToolStripMenuItem.Name = "analysisSmooth2DToolStripMenuItem";
            this.analysisSmooth2DToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.analysisSmooth2DToolStripMenuItem.Text = "Smooth";
            this.analysisSmooth2DToolStripMenuItem.Click += new System.EventHandler(this.analysisSmooth2DToolStripMenuItem_Click);
            // 
            // analysisResolutionToolStripMenuItem
            // 
            this.analysisResolutionToolStripMenuItem.Name = "analysisResolutionToolStripMenuItem";
            this.analysisResolutionToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.analysisResolutionToolStripMenuItem.Text = "Resolution";
            this.analysisResolutionToolStripMenuItem.Click += new System.EventHandler(this.analysisResolutionToolStripMenuItem_Click);
            // 
            // analysisMirrorToolStripMenuItem
            // 
            this.analysisMirrorToolStripMenuItem.Name = "analysisMirrorToolStripMenuItem";
            this.analysisMirrorToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.analysisMirrorToolStripMenuItem.Text = "Mirror";
            this.analysisMirrorToolStripMenuItem.Click += new System.EventHandler(this.analysis2DMirror_Click);
            // 
            // analysisAnalyze2DToolStripMenuItem
            // 
            this.analysisAnalyze2DToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.analysisAnalyze2DRGBOverlayToolStripMenuItem,
            this.analysisAnalyze2DHistogramToolStripMenuItem,
            this.profileAnalysisToolStripMenuItem,
            this.calculateImageToolStripMenuItem,
            this.driftToolStripMenuItem,
            this.threeDViewToolStripMenuItem});
            this.analysisAnalyze2DToolStripMenuItem.Name = "analysisAnalyze2DToolStripMenuItem";
            this.analysisAnalyze2DToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.analysisAnalyze2DToolStripMenuItem.Text = "Analyze";
            // 
            // analysisAnalyze2DRGBOverlayToolStripMenuItem
            // 
            this.analysisAnalyze2DRGBOverlayToolStripMenuItem.Name = "analysisAnalyze2DRGBOverlayToolStripMenuItem";
            this.analysisAnalyze2DRGBOverlayToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.analysisAnalyze2DRGBOverlayToolStripMenuItem.Text = "RGB Overlay";
            this.analysisAnalyze2DRGBOverlayToolStripMenuItem.Click += new System.EventHandler(this.analysisAnalyze2DRGBOverlayToolStripMenuItem_Click);
            // 
            // analysisAnalyze2DHistogramToolStripMenuItem
            // 
            this.analysisAnalyze2DHistogramToolStripMenuItem.Name = "analysisAnalyze2DHistogramToolStripMenuItem";
            this.analysisAnalyze2DHistogramToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.analysisAnalyze2DHistogramToolStripMenuItem.Text = "Histogram";
            this.analysisAnalyze2DHistogramToolStripMenuItem.Click += new System.EventHandler(this.analysisAnalyze2DHistogramToolStripMenuItem_Click);
            // 
            // profileAnalysisToolStripMenuItem
            // 
            this.profileAnalysisToolStripMenuItem.Name = "profileAnalysisToolStripMenuItem";
            this.profileAnalysisToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.profileAnalysisToolStripMenuItem.Text = "Profile Analysis";
            this.profileAnalysisToolStripMenuItem.Click += new System.EventHandler(this.profileAnalysisToolStripMenuItem_Click);
            // 
            // calculateImageToolStripMenuItem
            // 
            this.calculateImageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.imageRatioToolStripMenuItem,
            this.amplitudeToolStripMenuItem,
            this.phaseToolStripMenuItem,
            this.subtractToolStripMenuItem});
            this.calculateImageToolStripMenuItem.Name = "calculateImageToolStripMenuItem";
            this.calculateImageToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.calculateImageToolStripMenuItem.Text = "Calculate Image";
            // 
            // imageRatioToolStripMenuItem
            // 
            this.imageRatioToolStripMenuItem.Name = "imageRatioToolStripMenuItem";
            this.imageRatioToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.imageRatioToolStripMenuItem.Text = "Ratio";
            this.imageRatioToolStripMenuItem.Click += new System.EventHandler(this.analysis2DRatio_Click);
            // 
            // amplitudeToolStripMenuItem
            // 
            this.amplitudeToolStripMenuItem.Name = "amplitudeToolStripMenuItem";
            this.amplitudeToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.amplitudeToolStripMenuItem.Text = "Amplitude";
            this.amplitudeToolStripMenuItem.Click += new System.EventHandler(this.analysis2DAmplitude_Click);
            // 
            // phaseToolStripMenuItem
            // 
            this.phaseToolStripMenuItem.Name = "phaseToolStripMenuItem";
            this.phaseToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.phaseToolStripMenuItem.Text = "Phase";
            this.phaseToolStripMenuItem.Click += new System.EventHandler(this.analysis2DPhase_Click);
            // 
            // subtractToolStripMenuItem
            // 
            this.subtractToolStripMenuItem.Name = "subtractToolStripMenuItem";
            this.subtractToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.subtractToolStripMenuItem.Text = "Subtract";
            this.subtractToolStripMenuItem.Click += new System.EventHandler(this.analysis2DSubtract_Click);
            // 
            // driftToolStripMenuItem
            // 
            this.driftToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.crossCorrelateToolStripMenuItem,
            this.driftReportToolStripMenuItem,
            this.registerImageToolStripMenuItem});
            this.driftToolStripMenuItem.Name = "driftToolStripMenuItem";
            this.driftToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.driftToolStripMenuItem.Text = "Drift";
            // 
            // crossCorrelateToolStripMenuItem
            // 
            this.crossCorrelateToolStripMenuItem.Name = "crossCorrelateToolStripMenuItem";
            this.crossCorrelateToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.crossCorrelateToolStripMenuItem.Text = "Calculate Drift";
            this.crossCorrelateToolStripMenuItem.Click += new System.EventHandler(this.crossCorrelateToolStripMenuItem_Click);
            // 
            // driftReportToolStripMenuItem
            // 
            this.driftReportToolStripMenuItem.Name = "driftReportToolStripMenuItem";
            this.driftReportToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.driftReportToolStripMenuItem.Text = "Drift Report";
            this.driftReportToolStripMenuItem.Click += new System.EventHandler(this.driftReportToolStripMenuItem_Click);
            // 
            // registerImageToolStripMenuItem
            // 
            this.registerImageToolStripMenuItem.Name = "registerImageToolStripMenuItem";
            this.registerImageToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.registerImageToolStripMenuItem.Text = "Re-register Image";
            this.registerImageToolStripMenuItem.Visible = false;
            this.registerImageToolStripMenuItem.Click += new System.EventHandler(this.registerImageToolStripMenuItem_Click);
            // 
            // threeDViewToolStripMenuItem
            // 
            this.threeDViewToolStripMenuItem.Name = "threeDViewToolStripMenuItem";
            this.threeDViewToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.threeDViewToolStripMenuItem.Text = "3D View";
            this.threeDViewToolStripMenuItem.Click += new System.EventHandler(this.threeDViewToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolsIRBackgroundToolStripMenuItem,
            this.toolsCalibrateToolStripMenuItem,
            this.toolsCustomWaveformToolStripMenuItem,
            this.toolsCleanProbeToolStripMenuItem,
            this.toolsLegacyCantileverTuneToolStripMenuItem,
            this.toolsCantileverTuneToolStripMenuItem,
            this.toolsThermalTuneToolStripMenuItem,
            this.laserPulseTuneToolStripMenuItem,
            this.calibrateCrosshairsToolStripMenuItem,
            this.setupVideoCaptureToolStripMenuItem,
            this.toolsAdmintoolStripSeparator,
            this.toolsIRCalibrationToolsStripMenuItem,
            this.toolStripSeparator13,
            this.falseEngageToolStripMenuItem,
            this.alignmentLaserToolStripMenuItem,
            this.variableHeatingArrayToolStripMenuItem,
            this.testPanelToolStripMenuItem,
            this.m_miLogViewer,
            this.testSandboxToolStripMenuItem,
            this.testHyperspectralToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // toolsIRBackgroundToolStripMenuItem
            // 
            this.toolsIRBackgroundToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolsIRBackgroundNewToolStripMenuItem,
            this.toolsIRBackgroundLoadToolStripMenuItem,
            this.toolsIRBackgroundClearToolStripMenuItem,
            this.toolStripSeparator9,
            this.toolsIRBackgroundShowToolStripMenuItem,
            this.toolsIRBackgroundExportToCSVToolStripMenuItem});
            this.toolsIRBackgroundToolStripMenuItem.Name = "toolsIRBackgroundToolStripMenuItem";
            this.toolsIRBackgroundToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.toolsIRBackgroundToolStripMenuItem.Text = "IR Background Calibration";
            // 
            // toolsIRBackgroundNewToolStripMenuItem
            // 
            this.toolsIRBackgroundNewToolStripMenuItem.Name = "toolsIRBackgroundNewToolStripMenuItem";
            this.toolsIRBackgroundNewToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.toolsIRBackgroundNewToolStripMenuItem.Text = "New";
            this.toolsIRBackgroundNewToolStripMenuItem.Click += new System.EventHandler(this.toolsIRBackgroundNewToolStripMenuItem_Click);
            // 
            // toolsIRBackgroundLoadToolStripMenuItem
            // 
            this.toolsIRBackgroundLoadToolStripMenuItem.Name = "toolsIRBackgroundLoadToolStripMenuItem";
            this.toolsIRBackgroundLoadToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.toolsIRBackgroundLoadToolStripMenuItem.Text = "Load";
            this.toolsIRBackgroundLoadToolStripMenuItem.Click += new System.EventHandler(this.toolsIRBackgroundLoadToolStripMenuItem_Click);
            // 
            // toolsIRBackgroundClearToolStripMenuItem
            // 
            this.toolsIRBackgroundClearToolStripMenuItem.Name = "toolsIRBackgroundClearToolStripMenuItem";
            this.toolsIRBackgroundClearToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.toolsIRBackgroundClearToolStripMenuItem.Text = "Clear";
            this.toolsIRBackgroundClearToolStripMenuItem.Click += new System.EventHandler(this.toolsIRBackgroundClearToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(142, 6);
            // 
            // toolsIRBackgroundShowToolStripMenuItem
            // 
            this.toolsIRBackgroundShowToolStripMenuItem.Enabled = false;
            this.toolsIRBackgroundShowToolStripMenuItem.Name = "toolsIRBackgroundShowToolStripMenuItem";
            this.toolsIRBackgroundShowToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.toolsIRBackgroundShowToolStripMenuItem.Text = "Show";
            this.toolsIRBackgroundShowToolStripMenuItem.Click += new System.EventHandler(this.toolsIRBackgroundShowToolStripMenuItem_Click);
            // 
            // toolsIRBackgroundExportToCSVToolStripMenuItem
            // 
            this.toolsIRBackgroundExportToCSVToolStripMenuItem.Enabled = false;
            this.toolsIRBackgroundExportToCSVToolStripMenuItem.Name = "toolsIRBackgroundExportToCSVToolStripMenuItem";
            this.toolsIRBackgroundExportToCSVToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.toolsIRBackgroundExportToCSVToolStripMenuItem.Text = "Export to CSV";
            this.toolsIRBackgroundExportToCSVToolStripMenuItem.Click += new System.EventHandler(this.toolsIRBackgroundExportToCSVToolStripMenuItem_Click);
            // 
            // toolsCalibrateToolStripMenuItem
            // 
            this.toolsCalibrateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolsCalibrateNewToolStripMenuItem,
            this.toolsCalibrateLoadToolStripMenuItem,
            this.toolsCalibrateClearToolStripMenuItem,
            this.toolStripSeparator10,
            this.toolsCalibrateShowFitToolStripMenuItem,
            this.toolsCalibrateHideFitToolStripMenuItem});
            this.toolsCalibrateToolStripMenuItem.Name = "toolsCalibrateToolStripMenuItem";
            this.toolsCalibrateToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.toolsCalibrateToolStripMenuItem.Text = "NanoTA Calibration";
            // 
            // toolsCalibrateNewToolStripMenuItem
            // 
            this.toolsCalibrateNewToolStripMenuItem.Name = "toolsCalibrateNewToolStripMenuItem";
            this.toolsCalibrateNewToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.toolsCalibrateNewToolStripMenuItem.Text = "&New";
            this.toolsCalibrateNewToolStripMenuItem.Click += new System.EventHandler(this.ToolsCalibrateNewToolStripMenuItem_Click);
            // 
            // toolsCalibrateLoadToolStripMenuItem
            // 
            this.toolsCalibrateLoadToolStripMenuItem.Name = "toolsCalibrateLoadToolStripMenuItem";
            this.toolsCalibrateLoadToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.toolsCalibrateLoadToolStripMenuItem.Text = "&Load";
            this.toolsCalibrateLoadToolStripMenuItem.Click += new System.EventHandler(this.ToolsCalibrateLoadToolStripMenuItem_Click);
            // 
            // toolsCalibrateClearToolStripMenuItem
            // 
            this.toolsCalibrateClearToolStripMenuItem.Enabled = false;
            this.toolsCalibrateClearToolStripMenuItem.Name = "toolsCalibrateClearToolStripMenuItem";
            this.toolsCalibrateClearToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.toolsCalibrateClearToolStripMenuItem.Text = "&Clear";
            this.toolsCalibrateClearToolStripMenuItem.Click += new System.EventHandler(this.toolsCalibrateClearToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(116, 6);
            // 
            // toolsCalibrateShowFitToolStripMenuItem
            // 
            this.toolsCalibrateShowFitToolStripMenuItem.Enabled = false;
            this.toolsCalibrateShowFitToolStripMenuItem.Name = "toolsCalibrateShowFitToolStripMenuItem";
            this.toolsCalibrateShowFitToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.toolsCalibrateShowFitToolStripMenuItem.Text = "Show Fit";
            this.toolsCalibrateShowFitToolStripMenuItem.Click += new System.EventHandler(this.toolsCalibrateShowFitToolStripMenuItem_Click);
            // 
            // toolsCalibrateHideFitToolStripMenuItem
            // 
            this.toolsCalibrateHideFitToolStripMenuItem.Enabled = false;
            this.toolsCalibrateHideFitToolStripMenuItem.Name = "toolsCalibrateHideFitToolStripMenuItem";
            this.toolsCalibrateHideFitToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.toolsCalibrateHideFitToolStripMenuItem.Text = "Hide Fit";
            this.toolsCalibrateHideFitToolStripMenuItem.Click += new System.EventHandler(this.toolsCalibrateHideFitToolStripMenuItem_Click);
            // 
            // toolsCustomWaveformToolStripMenuItem
            // 
            this.toolsCustomWaveformToolStripMenuItem.Name = "toolsCustomWaveformToolStripMenuItem";
            this.toolsCustomWaveformToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.W)));
            this.toolsCustomWaveformToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.toolsCustomWaveformToolStripMenuItem.Text = "Custom Waveform";
            this.toolsCustomWaveformToolStripMenuItem.Visible = false;
            this.toolsCustomWaveformToolStripMenuItem.Click += new System.EventHandler(this.toolsCustomWaveformToolStripMenuItem_Click);
            // 
            // toolsCleanProbeToolStripMenuItem
            // 
            this.toolsCleanProbeToolStripMenuItem.Enabled = false;
            this.toolsCleanProbeToolStripMenuItem.Name = "toolsCleanProbeToolStripMenuItem";
            this.toolsCleanProbeToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.toolsCleanProbeToolStripMenuItem.Text = "Clean Probe...";
            this.toolsCleanProbeToolStripMenuItem.Visible = false;
            this.toolsCleanProbeToolStripMenuItem.Click += new System.EventHandler(this.cleanProbeToolStripMenuItem_Click);
            // 
            // toolsLegacyCantileverTuneToolStripMenuItem
            // 
            this.toolsLegacyCantileverTuneToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("testHyperspectralToolStripMenuItem.Image")));
            this.toolsLegacyCantileverTuneToolStripMenuItem.Name = "toolsCantileverTuneToolStripMenuItem";
            this.toolsLegacyCantileverTuneToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.toolsLegacyCantileverTuneToolStripMenuItem.Text = "Legacy Cantilever Tune...";
            this.toolsLegacyCantileverTuneToolStripMenuItem.Click += new System.EventHandler(this.toolsLegacyCantileverTuneToolStripMenuItem_Click);
            // 
            // toolsCantileverTuneToolStripMenuItem
            // 
            this.toolsCantileverTuneToolStripMenuItem.Name = "toolsCantileverTuneToolStripMenuItem";
            this.toolsCantileverTuneToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.toolsCantileverTuneToolStripMenuItem.Text = "Cantilever Tune...";
            this.toolsCantileverTuneToolStripMenuItem.Click += new System.EventHandler(this.toolsCantileverTuneToolStripMenuItem_Click);
            // 
            // toolsThermalTuneToolStripMenuItem
            // 
            this.toolsThermalTuneToolStripMenuItem.Name = "toolsThermalTuneToolStripMenuItem";
            this.toolsThermalTuneToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.toolsThermalTuneToolStripMenuItem.Text = "Thermal Tune...";
            this.toolsThermalTuneToolStripMenuItem.Click += new System.EventHandler(this.toolsThermalTuneToolStripMenuItem_Click);
            // 
            // laserPulseTuneToolStripMenuItem
            // 
            this.laserPulseTuneToolStripMenuItem.Name = "laserPulseTuneToolStripMenuItem";
            this.laserPulseTuneToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.laserPulseTuneToolStripMenuItem.Text = "Laser Pulse Tune...";
            this.laserPulseTuneToolStripMenuItem.Click += new System.EventHandler(this.laserPulseTuneToolStripMenuItem_Click);
            // 
            // calibrateCrosshairsToolStripMenuItem
            // 
            this.calibrateCrosshairsToolStripMenuItem.Name = "calibrateCrosshairsToolStripMenuItem";
            this.calibrateCrosshairsToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.calibrateCrosshairsToolStripMenuItem.Text = "Calibrate Crosshairs";
            this.calibrateCrosshairsToolStripMenuItem.Click += new System.EventHandler(this.calibrateCrosshairsToolStripMenuItem_Click);
            // 
            // setupVideoCaptureToolStripMenuItem
            // 
            this.setupVideoCaptureToolStripMenuItem.Name = "setupVideoCaptureToolStripMenuItem";
            this.setupVideoCaptureToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.setupVideoCaptureToolStripMenuItem.Text = "Video Capture";
            this.setupVideoCaptureToolStripMenuItem.Click += new System.EventHandler(this.setupVideoCaptureToolStripMenuItem_Click);
            // 
            // toolsAdmintoolStripSeparator
            // 
            this.toolsAdmintoolStripSeparator.Name = "toolsAdmintoolStripSeparator";
            this.toolsAdmintoolStripSeparator.Size = new System.Drawing.Size(248, 6);
            // 
            // toolsIRCalibrationToolsStripMenuItem
            // 
            this.toolsIRCalibrationToolsStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolsIRMirrorCalibrateToolStripMenuItem,
            this.toolsIRCalibrationFocusTableToolStripMenuItem,
            this.calibrateMeshAttenuatorToolStripMenuItem,
            this.toolsIRMirrorSweepToolStripMenuItem,
            this.motorTestToolStripMenuItem,
            this.motorTestGangnamSyleToolStripMenuItem});
            this.toolsIRCalibrationToolsStripMenuItem.Name = "toolsIRCalibrationToolsStripMenuItem";
            this.toolsIRCalibrationToolsStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.toolsIRCalibrationToolsStripMenuItem.Text = "IR Calibration Tools";
            // 
            // toolsIRMirrorCalibrateToolStripMenuItem
            // 
            this.toolsIRMirrorCalibrateToolStripMenuItem.Name = "toolsIRMirrorCalibrateToolStripMenuItem";
            this.toolsIRMirrorCalibrateToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.toolsIRMirrorCalibrateToolStripMenuItem.Text = "Calibrate Mirror Table...";
            this.toolsIRMirrorCalibrateToolStripMenuItem.Click += new System.EventHandler(this.toolsIRMirrorCalibrateToolStripMenuItem_Click);
            // 
            // toolsIRCalibrationFocusTableToolStripMenuItem
            // 
            this.toolsIRCalibrationFocusTableToolStripMenuItem.Name = "toolsIRCalibrationFocusTableToolStripMenuItem";
            this.toolsIRCalibrationFocusTableToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.toolsIRCalibrationFocusTableToolStripMenuItem.Text = "Calibrate Focus Table...";
            this.toolsIRCalibrationFocusTableToolStripMenuItem.Visible = false;
            this.toolsIRCalibrationFocusTableToolStripMenuItem.Click += new System.EventHandler(this.toolsIRCalibrationFocusTableToolStripMenuItem_Click);
            // 
            // calibrateMeshAttenuatorToolStripMenuItem
            // 
            this.calibrateMeshAttenuatorToolStripMenuItem.Name = "calibrateMeshAttenuatorToolStripMenuItem";
            this.calibrateMeshAttenuatorToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.calibrateMeshAttenuatorToolStripMenuItem.Text = "Calibrate Mesh Attenuator...";
            this.calibrateMeshAttenuatorToolStripMenuItem.Click += new System.EventHandler(this.calibrateMeshAttenuatorToolStripMenuItem_Click);
            // 
            // toolsIRMirrorSweepToolStripMenuItem
            // 
            this.toolsIRMirrorSweepToolStripMenuItem.Name = "toolsIRMirrorSweepToolStripMenuItem";
            this.toolsIRMirrorSweepToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.toolsIRMirrorSweepToolStripMenuItem.Text = "Sweep Tool...";
            this.toolsIRMirrorSweepToolStripMenuItem.Click += new System.EventHandler(this.toolsIRMirrorSweepToolStripMenuItem_Click);
            // 
            // motorTestToolStripMenuItem
            // 
            this.motorTestToolStripMenuItem.Name = "motorTestToolStripMenuItem";
            this.motorTestToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.motorTestToolStripMenuItem.Text = "Motor Test...";
            this.motorTestToolStripMenuItem.Click += new System.EventHandler(this.motorTestToolStripMenuItem_Click);
            // 
            // motorTestGangnamSyleToolStripMenuItem
            // 
            this.motorTestGangnamSyleToolStripMenuItem.Name = "motorTestGangnamSyleToolStripMenuItem";
            this.motorTestGangnamSyleToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.motorTestGangnamSyleToolStripMenuItem.Text = "Actuator Control Panel...";
            this.motorTestGangnamSyleToolStripMenuItem.Click += new System.EventHandler(this.motorTestGangnamSyleToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(248, 6);
            // 
            // falseEngageToolStripMenuItem
            // 
            this.falseEngageToolStripMenuItem.Name = "falseEngageToolStripMenuItem";
            this.falseEngageToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.falseEngageToolStripMenuItem.Text = "False Engage";
            this.falseEngageToolStripMenuItem.Click += new System.EventHandler(this.falseEngageToolStripMenuItem_Click);
            // 
            // alignmentLaserToolStripMenuItem
            // 
            this.alignmentLaserToolStripMenuItem.Name = "alignmentLaserToolStripMenuItem";
            this.alignmentLaserToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.alignmentLaserToolStripMenuItem.Text = "Alignment Laser";
            this.alignmentLaserToolStripMenuItem.Click += new System.EventHandler(this.alignmentLaserToolStripMenuItem_Click);
            // 
            // variableHeatingArrayToolStripMenuItem
            // 
            this.variableHeatingArrayToolStripMenuItem.Name = "variableHeatingArrayToolStripMenuItem";
            this.variableHeatingArrayToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.variableHeatingArrayToolStripMenuItem.Text = "Variable-Heating Array...";
            this.variableHeatingArrayToolStripMenuItem.Click += new System.EventHandler(this.variableHeatingArrayToolStripMenuItem_Click);
            // 
            // testPanelToolStripMenuItem
            // 
            this.testPanelToolStripMenuItem.Name = "testPanelToolStripMenuItem";
            this.testPanelToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.testPanelToolStripMenuItem.Text = "Show Test Panel...";
            this.testPanelToolStripMenuItem.Click += new System.EventHandler(this.testPanelToolStripMenuItem_Click);
            // 
            // testSandboxToolStripMenuItem
            // 
            this.testSandboxToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("testSandboxToolStripMenuItem.Image")));
            this.testSandboxToolStripMenuItem.Name = "testSandboxToolStripMenuItem";
            this.testSandboxToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.testSandboxToolStripMenuItem.Text = "Test Sandbox...";
            this.testSandboxToolStripMenuItem.Click += new System.EventHandler(this.testSandboxToolStripMenuItem_Click);
            // 
            // testHyperspectralToolStripMenuItem
            // 
            this.testHyperspectralToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("testHyperspectralToolStripMenuItem.Image")));
            this.testHyperspectralToolStripMenuItem.Name = "testHyperspectralToolStripMenuItem";
            this.testHyperspectralToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.testHyperspectralToolStripMenuItem.Text = "Test Hyperspectral";
            this.testHyperspectralToolStripMenuItem.Click += new System.EventHandler(this.testHyperspectralToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpSearchToolStripMenuItem,
            this.HelpContentsToolStripMenuItem,
            this.HelpIndexToolStripMenuItem,
            this.toolStripSeparator3,
            this.HelpAboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // HelpSearchToolStripMenuItem
            // 
            this.HelpSearchToolStripMenuItem.Name = "HelpSearchToolStripMenuItem";
            this.HelpSearchToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.HelpSearchToolStripMenuItem.Text = "Search";
            this.HelpSearchToolStripMenuItem.Visible = false;
            // 
            // HelpContentsToolStripMenuItem
            // 
            this.HelpContentsToolStripMenuItem.Name = "HelpContentsToolStripMenuItem";
            this.HelpContentsToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.HelpContentsToolStripMenuItem.Text = "Contents";
            this.HelpContentsToolStripMenuItem.Visible = false;
            // 
            // HelpIndexToolStripMenuItem
            // 
            this.HelpIndexToolStripMenuItem.Name = "HelpIndexToolStripMenuItem";
            this.HelpIndexToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.HelpIndexToolStripMenuItem.Text = "Index";
            this.HelpIndexToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(187, 6);
            this.toolStripSeparator3.Visible = false;
            // 
            // HelpAboutToolStripMenuItem
            // 
            this.HelpAboutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("HelpAboutToolStripMenuItem.Image")));
            this.HelpAboutToolStripMenuItem.Name = "HelpAboutToolStripMenuItem";
            this.HelpAboutToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.HelpAboutToolStripMenuItem.Text = "&About Analysis Studio";
            this.HelpAboutToolStripMenuItem.Click += new System.EventHandler(this.HelpAboutToolStripMenuItem_Click);
            // 
            // dockPanel
            // 
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DockBackColor = System.Drawing.SystemColors.Control;
            this.dockPanel.DockBottomPortion = 150;
            this.dockPanel.DockLeftPortion = 200;
            this.dockPanel.DockRightPortion = 200;
            this.dockPanel.DockTopPortion = 150;
            this.dockPanel.Location = new System.Drawing.Point(0, 0);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.RightToLeftLayout = true;
            this.dockPanel.Size = new System.Drawing.Size(1048, 537);
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            autoHideStripSkin1.TextFont = new System.Drawing.Font("Tahoma", 8.25F);
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            dockPaneStripSkin1.TextFont = new System.Drawing.Font("Tahoma", 8.25F);
            tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.SystemColors.InactiveCaption;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.TextColor = System.Drawing.SystemColors.InactiveCaptionText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.dockPanel.Skin = dockPanelSkin1;
            this.dockPanel.TabIndex = 0;
            // 
            // m_statusBar
            // 
            this.m_statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_lblCapturePending,
            this.m_lblOptimizeOffset,
            this.m_initStatus,
            this.m_heatingVoltage,
            this.m_lblIRBackgroundFile});
            this.m_statusBar.Location = new System.Drawing.Point(0, 515);
            this.m_statusBar.Name = "m_statusBar";
            this.m_statusBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_statusBar.Size = new System.Drawing.Size(1048, 22);
            this.m_statusBar.TabIndex = 2;
            this.m_statusBar.Text = "Status Bar";
            // 
            // m_lblCapturePending
            // 
            this.m_lblCapturePending.ForeColor = System.Drawing.Color.Teal;
            this.m_lblCapturePending.Name = "m_lblCapturePending";
            this.m_lblCapturePending.Size = new System.Drawing.Size(122, 17);
            this.m_lblCapturePending.Text = "AFM capture pending";
            this.m_lblCapturePending.Visible = false;
            // 
            // m_lblOptimizeOffset
            // 
            this.m_lblOptimizeOffset.Name = "m_lblOptimizeOffset";
            this.m_lblOptimizeOffset.Size = new System.Drawing.Size(0, 17);
            this.m_lblOptimizeOffset.Visible = false;
            // 
            // m_initStatus
            // 
            this.m_initStatus.Name = "m_initStatus";
            this.m_initStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_initStatus.Size = new System.Drawing.Size(983, 17);
            this.m_initStatus.Spring = true;
            this.m_initStatus.Text = "Not Initialized";
            this.m_initStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_heatingVoltage
            // 
            this.m_heatingVoltage.Name = "m_heatingVoltage";
            this.m_heatingVoltage.Size = new System.Drawing.Size(50, 17);
            this.m_heatingVoltage.Text = "0.0 volts";
            // 
            // m_lblIRBackgroundFile
            // 
            this.m_lblIRBackgroundFile.Name = "m_lblIRBackgroundFile";
            this.m_lblIRBackgroundFile.Size = new System.Drawing.Size(129, 17);
            this.m_lblIRBackgroundFile.Text = "No background loaded";
            this.m_lblIRBackgroundFile.Visible = false;
            // 
            // toolStripContainerMain
            // 
            // 
            // toolStripContainerMain.BottomToolStripPanel
            // 
            this.toolStripContainerMain.BottomToolStripPanel.Enabled = false;
            this.toolStripContainerMain.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainerMain.ContentPanel
            // 
            this.toolStripContainerMain.ContentPanel.AutoScroll = true;
            this.toolStripContainerMain.ContentPanel.Enabled = false;
            this.toolStripContainerMain.ContentPanel.Size = new System.Drawing.Size(1048, 2);
            this.toolStripContainerMain.ContentPanel.Visible = false;
            this.toolStripContainerMain.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // toolStripContainerMain.LeftToolStripPanel
            // 
            this.toolStripContainerMain.LeftToolStripPanel.Enabled = false;
            this.toolStripContainerMain.LeftToolStripPanelVisible = false;
            this.toolStripContainerMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainerMain.Name = "toolStripContainerMain";
            // 
            // toolStripContainerMain.RightToolStripPanel
            // 
            this.toolStripContainerMain.RightToolStripPanel.Enabled = false;
            this.toolStripContainerMain.RightToolStripPanelVisible = false;
            this.toolStripContainerMain.Size = new System.Drawing.Size(1048, 51);
            this.toolStripContainerMain.TabIndex = 1;
            this.toolStripContainerMain.Text = "toolStripContainer1";
            // 
            // toolStripContainerMain.TopToolStripPanel
            // 
            this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.menuStripMain);
            this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.toolStripMain);
            this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.panZoomToolStrip);
            this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.initializeToolStrip);
            this.toolStripContainerMain.TopToolStripPanel.MaximumSize = new System.Drawing.Size(0, 600);
            // 
            // toolStripMain
            // 
            this.toolStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileNewToolStripButton,
            this.fileOpenToolStripButton,
            this.fileSaveToolStripButton,
            this.filePrintToolStripButton,
            this.toolStripSeparator,
            this.editCutToolStripButton,
            this.editCopyToolStripButton,
            this.editPasteToolStripButton});
            this.toolStripMain.Location = new System.Drawing.Point(9, 24);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(179, 25);
            this.toolStripMain.TabIndex = 2;
            // 
            // fileNewToolStripButton
            // 
            this.fileNewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fileNewToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("fileNewToolStripButton.Image")));
            this.fileNewToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fileNewToolStripButton.Name = "fileNewToolStripButton";
            this.fileNewToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.fileNewToolStripButton.Text = "&New";
            this.fileNewToolStripButton.Click += new System.EventHandler(this.fileNewToolStripButton_Click);
            // 
            // fileOpenToolStripButton
            // 
            this.fileOpenToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fileOpenToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("fileOpenToolStripButton.Image")));
            this.fileOpenToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fileOpenToolStripButton.Name = "fileOpenToolStripButton";
            this.fileOpenToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.fileOpenToolStripButton.Text = "&Open";
            this.fileOpenToolStripButton.Click += new System.EventHandler(this.fileOpenToolStripButton_Click);
            // 
            // fileSaveToolStripButton
            // 
            this.fileSaveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fileSaveToolStripButton.Enabled = false;
            this.fileSaveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("fileSaveToolStripButton.Image")));
            this.fileSaveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fileSaveToolStripButton.Name = "fileSaveToolStripButton";
            this.fileSaveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.fileSaveToolStripButton.Text = "&Save";
            this.fileSaveToolStripButton.Click += new System.EventHandler(this.fileSaveToolStripButton_Click);
            // 
            // filePrintToolStripButton
            // 
            this.filePrintToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.filePrintToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("filePrintToolStripButton.Image")));
            this.filePrintToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.filePrintToolStripButton.Name = "filePrintToolStripButton";
            this.filePrintToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.filePrintToolStripButton.Text = "&Print";
            this.filePrintToolStripButton.Click += new System.EventHandler(this.filePrintToolStripButton_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // editCutToolStripButton
            // 
            this.editCutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.editCutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("editCutToolStripButton.Image")));
            this.editCutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editCutToolStripButton.Name = "editCutToolStripButton";
            this.editCutToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.editCutToolStripButton.Text = "C&ut";
            this.editCutToolStripButton.Click += new System.EventHandler(this.editCutToolStripButton_Click);
            // 
            // editCopyToolStripButton
            // 
            this.editCopyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.editCopyToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("editCopyToolStripButton.Image")));
            this.editCopyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editCopyToolStripButton.Name = "editCopyToolStripButton";
            this.editCopyToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.editCopyToolStripButton.Text = "&Copy";
            this.editCopyToolStripButton.Click += new System.EventHandler(this.editCopyToolStripButton_Click);
            // 
            // editPasteToolStripButton
            // 
            this.editPasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.editPasteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("editPasteToolStripButton.Image")));
            this.editPasteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editPasteToolStripButton.Name = "editPasteToolStripButton";
            this.editPasteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.editPasteToolStripButton.Text = "&Paste";
            this.editPasteToolStripButton.Click += new System.EventHandler(this.editPasteToolStripButton_Click);
            // 
            // panZoomToolStrip
            // 
            this.panZoomToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.panZoomToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pointerToolStripButton,
            this.rulerCursorToolStripButton,
            this.rulerCancelCursorToolStripButton,
            this.panToolStripButton,
            this.zoomInToolStripButton,
            this.undoZoomPanToolStripButton,
            this.resetZoomPanToolStripButton,
            this.positionCursorToolStripButton,
            this.positionSNOMCursorToolStripButton,
            this.insertCursortoolStripButton,
            this.rescanCursorToolStripButton,
            this.afmScanToolStripSeparator,
            this.afmScanSelectToolAccept,
            this.afmScanSelectToolCancel});
            this.panZoomToolStrip.Location = new System.Drawing.Point(270, 24);
            this.panZoomToolStrip.Name = "panZoomToolStrip";
            this.panZoomToolStrip.Size = new System.Drawing.Size(248, 25);
            this.panZoomToolStrip.TabIndex = 3;
            // 
            // pointerToolStripButton
            // 
            this.pointerToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pointerToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("pointerToolStripButton.Image")));
            this.pointerToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pointerToolStripButton.Name = "pointerToolStripButton";
            this.pointerToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.pointerToolStripButton.Text = "Pointer";
            this.pointerToolStripButton.Click += new System.EventHandler(this.pointerToolStripButton_Click);
            // 
            // rulerCursorToolStripButton
            // 
            this.rulerCursorToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rulerCursorToolStripButton.Image = global::AnalysisStudio.Properties.Resources.Ruler;
            this.rulerCursorToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rulerCursorToolStripButton.Name = "rulerCursorToolStripButton";
            this.rulerCursorToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.rulerCursorToolStripButton.Text = "Ruler Tool";
            this.rulerCursorToolStripButton.Click += new System.EventHandler(this.rulerCursorToolStripButton_Click);
            // 
            // rulerCancelCursorToolStripButton
            // 
            this.rulerCancelCursorToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rulerCancelCursorToolStripButton.Enabled = false;
            this.rulerCancelCursorToolStripButton.Image = global::AnalysisStudio.Properties.Resources.ClearRulerButton;
            this.rulerCancelCursorToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rulerCancelCursorToolStripButton.Name = "rulerCancelCursorToolStripButton";
            this.rulerCancelCursorToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.rulerCancelCursorToolStripButton.Text = "Cancel Ruler";
            this.rulerCancelCursorToolStripButton.Click += new System.EventHandler(this.rulerCancelCursorToolStripButton_Click);
            // 
            // panToolStripButton
            // 
            this.panToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.panToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("panToolStripButton.Image")));
            this.panToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.panToolStripButton.Name = "panToolStripButton";
            this.panToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.panToolStripButton.Text = "Pan";
            this.panToolStripButton.Click += new System.EventHandler(this.viewPanToolStripButton_Click);
            // 
            // zoomInToolStripButton
            // 
            this.zoomInToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomInToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("zoomInToolStripButton.Image")));
            this.zoomInToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomInToolStripButton.Name = "zoomInToolStripButton";
            this.zoomInToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.zoomInToolStripButton.Text = "Zoom In";
            this.zoomInToolStripButton.Click += new System.EventHandler(this.zoomInToolStripButton_Click);
            // 
            // undoZoomPanToolStripButton
            // 
            this.undoZoomPanToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.undoZoomPanToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("undoZoomPanToolStripButton.Image")));
            this.undoZoomPanToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.undoZoomPanToolStripButton.Name = "undoZoomPanToolStripButton";
            this.undoZoomPanToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.undoZoomPanToolStripButton.Text = "Undo Zoom/Pan";
            this.undoZoomPanToolStripButton.Click += new System.EventHandler(this.undoZoomPanToolStripButton_Click);
            // 
            // resetZoomPanToolStripButton
            // 
            this.resetZoomPanToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resetZoomPanToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("resetZoomPanToolStripButton.Image")));
            this.resetZoomPanToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.resetZoomPanToolStripButton.Name = "resetZoomPanToolStripButton";
            this.resetZoomPanToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.resetZoomPanToolStripButton.Text = "Reset Zoom and Pan";
            this.resetZoomPanToolStripButton.Click += new System.EventHandler(this.resetZoomPanToolStripButton_Click);
            // 
            // positionCursorToolStripButton
            // 
            this.positionCursorToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.positionCursorToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("positionCursorToolStripButton.Image")));
            this.positionCursorToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.positionCursorToolStripButton.Name = "positionCursorToolStripButton";
            this.positionCursorToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.positionCursorToolStripButton.Text = "Move the AFM tip to specified position";
            this.positionCursorToolStripButton.Visible = false;
            this.positionCursorToolStripButton.Click += new System.EventHandler(this.positionCursorToolStripButton_Click);
            // 
            // positionSNOMCursorToolStripButton
            // 
            this.positionSNOMCursorToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.positionSNOMCursorToolStripButton.Image = global::AnalysisStudio.Properties.Resources.ReferenceButton;
            this.positionSNOMCursorToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.positionSNOMCursorToolStripButton.Name = "positionSNOMCursorToolStripButton";
            this.positionSNOMCursorToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.positionSNOMCursorToolStripButton.Text = "Reference point";
            this.positionSNOMCursorToolStripButton.Visible = false;
            this.positionSNOMCursorToolStripButton.Click += new System.EventHandler(this.positionSNOMCursorToolStripButton_Click);
            // 
            // insertCursortoolStripButton
            // 
            this.insertCursortoolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.insertCursortoolStripButton.Enabled = false;
            this.insertCursortoolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("insertCursortoolStripButton.Image")));
            this.insertCursortoolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.insertCursortoolStripButton.Name = "insertCursortoolStripButton";
            this.insertCursortoolStripButton.Size = new System.Drawing.Size(23, 22);
            this.insertCursortoolStripButton.Text = "Insert a cursor";
            this.insertCursortoolStripButton.Visible = false;
            this.insertCursortoolStripButton.Click += new System.EventHandler(this.insertCursortoolStripButton_Click);
            // 
            // rescanCursorToolStripButton
            // 
            this.rescanCursorToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rescanCursorToolStripButton.Image = global::AnalysisStudio.Properties.Resources.selectionButton;
            this.rescanCursorToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rescanCursorToolStripButton.Name = "rescanCursorToolStripButton";
            this.rescanCursorToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.rescanCursorToolStripButton.Text = "Select rescanning square";
            this.rescanCursorToolStripButton.Click += new System.EventHandler(this.rescanCursorToolStripButton_Click);
            // 
            // afmScanToolStripSeparator
            // 
            this.afmScanToolStripSeparator.Name = "afmScanToolStripSeparator";
            this.afmScanToolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // afmScanSelectToolAccept
            // 
            this.afmScanSelectToolAccept.Enabled = false;
            this.afmScanSelectToolAccept.Image = global::AnalysisStudio.Properties.Resources.selectionButton_accept;
            this.afmScanSelectToolAccept.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.afmScanSelectToolAccept.Name = "afmScanSelectToolAccept";
            this.afmScanSelectToolAccept.Size = new System.Drawing.Size(23, 22);
            this.afmScanSelectToolAccept.ToolTipText = "Accept selection";
            this.afmScanSelectToolAccept.Click += new System.EventHandler(this.afmScanSelectBoxAccept_Click);
            // 
            // afmScanSelectToolCancel
            // 
            this.afmScanSelectToolCancel.Enabled = false;
            this.afmScanSelectToolCancel.Image = global::AnalysisStudio.Properties.Resources.selectionButton_reject;
            this.afmScanSelectToolCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.afmScanSelectToolCancel.Name = "afmScanSelectToolCancel";
            this.afmScanSelectToolCancel.Size = new System.Drawing.Size(23, 22);
            this.afmScanSelectToolCancel.ToolTipText = "Cancel selection";
            this.afmScanSelectToolCancel.Click += new System.EventHandler(this.afmScanSelectBoxCancel_Click);
            // 
            // initializeToolStrip
            // 
            this.initializeToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.initializeToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.initializeToolStripButton,
            this.deinitializeToolStripButton});
            this.initializeToolStrip.Location = new System.Drawing.Point(188, 24);
            this.initializeToolStrip.Name = "initializeToolStrip";
            this.initializeToolStrip.Size = new System.Drawing.Size(82, 25);
            this.initializeToolStrip.TabIndex = 0;
            // 
            // initializeToolStripButton
            // 
            this.initializeToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("initializeToolStripButton.Image")));
            this.initializeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.initializeToolStripButton.Name = "initializeToolStripButton";
            this.initializeToolStripButton.Size = new System.Drawing.Size(70, 22);
            this.initializeToolStripButton.Text = "Initialize";
            this.initializeToolStripButton.Click += new System.EventHandler(this.initializeToolStripButton_Click);
            // 
            // deinitializeToolStripButton
            // 
            this.deinitializeToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("deinitializeToolStripButton.Image")));
            this.deinitializeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deinitializeToolStripButton.Name = "deinitializeToolStripButton";
            this.deinitializeToolStripButton.Size = new System.Drawing.Size(84, 22);
            this.deinitializeToolStripButton.Text = "Deinitialize";
            this.deinitializeToolStripButton.Visible = false;
            this.deinitializeToolStripButton.Click += new System.EventHandler(this.deinitializeToolStripButton_Click);
            // 
            // m_miLogViewer
            // 
            this.m_miLogViewer.Name = "m_miLogViewer";
            this.m_miLogViewer.Size = new System.Drawing.Size(251, 22);
            this.m_miLogViewer.Text = "Log Viewer";
            this.m_miLogViewer.Click += new System.EventHandler(this.m_miLogViewer_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1048, 537);
            this.Controls.Add(this.m_statusBar);
            this.Controls.Add(this.toolStripContainerMain);
            this.Controls.Add(this.dockPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "MainForm";
            this.Text = "Analysis Studio";
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.m_statusBar.ResumeLayout(false);
            this.m_statusBar.PerformLayout();
            this.toolStripContainerMain.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainerMain.TopToolStripPanel.PerformLayout();
            this.toolStripContainerMain.ResumeLayout(false);
            this.toolStripContainerMain.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.initializeToolStrip.ResumeLayout(false);
            this.initializeToolStrip.PerformLayout();
            this.panZoomToolStrip.ResumeLayout(false);
            this.panZoomToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
