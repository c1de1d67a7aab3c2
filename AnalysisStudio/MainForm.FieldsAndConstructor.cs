/*
 * Sets up the main window's state and start-up, and gives typed access to the real-time control
 * windows it hosts. Every control-panel accessor searches the shared RTControlWindows list by
 * interface or class and returns the first match or null. The ActiveDoc setter is the single place
 * that moves real-time and ruler event subscriptions from one document to the next. The
 * constructor shows a splash screen, builds the designer controls and only then wires form, dock
 * panel, toolbox and thermal-calibration events. WndProc lets another process hand this window a
 * file path to open, or ask it to come forward.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Lorvovia;
using Lorvovia.Controls;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Exceptions;
using Lorvovia.Logger;
using AnalysisStudio.AFMPlus;
using Lorvovia.AXD;

#endregion

namespace AnalysisStudio
{
    /// <summary> Main form details the main display for the application. </summary>
    public partial class MainForm : Form
    {
        /// <summary> Flag set when the real-time events are loaded. This is need because of the timing of some of the events in the startup of the form. </summary>
        private bool RTEventsLoaded;

        /// <summary> Object that holds the tool box properties. AKA default objects. </summary>
        private ToolProperties m_toolBoxProperties;


        /// <summary>
        /// Read and written through ActiveDoc; assigning this field directly skips the handler
        /// bookkeeping in ActiveDoc's setter, so the old document would keep its real-time handlers
        /// and ruler subscription.
        /// </summary>
        private DocAXD tDoc;                            //!< The document that is currently in front of the user.
        /// <summary>
        /// ActiveDoc's setter compares the outgoing document against this one and leaves its
        /// real-time handlers loaded, so it keeps receiving real-time events even when another
        /// document is in front.
        /// </summary>
        private DocAXD m_acquisitionDoc = null;         //!< The document that is holding a compiled data file.
        private DocAXD m_copyPasteDoc = null;           //!< The document that holds the contents of the clip board;
        private int m_numNewScanListDocs = 0;           //!< Number of new scan list documents
        private int m_numNewMaps = 0;                   //!< Number of new spectral images opened.
        private int m_numNewIRDocs = 0;                 //!< Number of new IR images opened.
        private int m_numNewSweepDocs = 0;              //!< Number of new sweep docs.
        private bool mainform_shouldcorrelate = false;

        // Callbacks for the RT system.
        private DirectorOfRealtimeManagement m_rtDirector = new DirectorOfRealtimeManagement();

        /// <summary> Subsystems that are charged with managing the various subsystems of the RT thread. </summary>
        private List<Form> RTControlWindows = new List<Form>();

        // Helper functions for doing various parts of the main display.
        private List<DocAXD> m_openDocs = new List<DocAXD>();       //!< Holds the currently open documents.

        /// <summary> Sent when an EOF is captured from the RT system. </summary>
        private bool m_captureEOF = false;

        /// <summary> Event to set when AFM capturing is complete. Initialized to the signaled state. </summary>
        private ManualResetEvent afmCaptureComplete = new System.Threading.ManualResetEvent(true);
        /// <summary> Locks access to the eof variable. </summary>
        private object m_captureEOFLock = new object();

        /// <summary>
        /// Kept together with m_calFilename below; both describe the thermal calibration that
        /// ThermalCalibration's loaded, cleared and accepted events report on.
        /// </summary>
        private bool m_calLoaded = false;                   //!< Flag that stores where or not the thermal calibration has been saved.
        private string m_calFilename = "untitled.cal";      //!< Default Filename used for the thermal calibration.
        /// <summary>
        /// Taken from the constructor argument. The parameterless constructor passes an empty
        /// array, so through that path the field is empty, never null.
        /// </summary>
        private string[] m_initFnames;

        /// <summary> Locks the CaptureCompleteRT so that the application has a chance make a copy. </summary>
        private object m_acqMutex = new object();

        /// <summary> The display version of the off resonant temp. </summary>
        private DataValue m_tempDisplay = new DataValue("0 C", -4294967295.0, 4294967295.0);

        /// <summary> Splash screen shown while the form starts up. </summary>
        private SplashForm m_splashForm = new SplashForm();

        /// <summary> Window used to show action messages to the user. </summary>
        private ActionFormMessage MessageWindow = new ActionFormMessage("");

        /// <summary>
        /// Busy flag for the alignment laser menu item, kept beside that item's field declared
        /// further down.
        /// </summary>
        private bool alignmentLaserToolStripMenuItemIsBusy;
        private AnalysisStudio.AFMPlus.TestPanel testPanel;

        // Form controls.
        private IContainer components;
        /// <summary>
        /// The fields from here down are designer controls that InitializeComponent fills in. The
        /// constructor touches m_heatingVoltage, dockPanel and menuStripMain right after that call,
        /// so that call must stay first.
        /// </summary>
        private AnalysisStudio.Controls.ClickMenuStrip menuStripMain;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem setupToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem FileNewToolStripMenuItem;
        /// <summary>
        /// The docking host for document windows. The constructor subscribes
        /// dockPanel_ActiveDocumentChanged to its ActiveDocumentChanged event, which is how a
        /// change of front window reaches the rest of the form.
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        private ToolStripSeparator toolStripSeparator4;
        private StatusStrip m_statusBar;
        private ToolStripStatusLabel m_initStatus;
        private ToolStripStatusLabel m_heatingVoltage;
        private ToolStripMenuItem FileOpenToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem FileSaveToolStripMenuItem;
        private ToolStripMenuItem FileSaveAsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem FileRecentFilesToolStripMenuItem;
        private ToolStripMenuItem HelpAboutToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem FileExitToolStripMenuItem;
        private ToolStripMenuItem toolsCalibrateToolStripMenuItem;
        private ToolStripMenuItem toolsCalibrateNewToolStripMenuItem;
        private ToolStripMenuItem toolsCalibrateLoadToolStripMenuItem;
        private ToolStripMenuItem HelpSearchToolStripMenuItem;
        private ToolStripMenuItem HelpContentsToolStripMenuItem;
        private ToolStripMenuItem HelpIndexToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem editUndoToolStripMenuItem;
        private ToolStripMenuItem editRedoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem editCutToolStripMenuItem;
        private ToolStripMenuItem editCopyToolStripMenuItem;
        private ToolStripMenuItem editPasteToolStripMenuItem;
        private ToolStripMenuItem editDeleteToolStripMenuItem;
        private ToolStripMenuItem analysisToolStripMenuItem;
        private ToolStripMenuItem toolsCalibrateClearToolStripMenuItem;
        private ToolStripMenuItem setupHardwareToolStripMenuItem;
        private ToolStripMenuItem setupAddOnsToolStripMenuItem;
        private ToolStripContainer toolStripContainerMain;
        private AnalysisStudio.Controls.ClickToolStrip panZoomToolStrip;
        private ToolStripButton panToolStripButton;
        private ToolStripButton zoomInToolStripButton;
        private ToolStripButton undoZoomPanToolStripButton;
        private AnalysisStudio.Controls.ClickToolStrip toolStripMain;
        private ToolStripButton fileNewToolStripButton;
        private ToolStripButton fileOpenToolStripButton;
        private ToolStripButton fileSaveToolStripButton;
        private ToolStripButton pointerToolStripButton;
        private ToolStripMenuItem toolsCleanProbeToolStripMenuItem;
        private ToolStripMenuItem fileExportToolStripMenuItem;
        private ToolStripMenuItem filePrintToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem fileExportCSVToolStripMenuItem;
        private ToolStripMenuItem fileExportExcelToolStripMenuItem;
        private ToolStripMenuItem fileExportImageToolStripMenuItem;
        private ToolStripMenuItem fileExportGwyddionToolStripMenuItem;
        private ToolStripMenuItem fileExportToSweepDocToolStripMenuItem;
        private ToolStripMenuItem fileExportDigiSurfToolStripMenuItem;
        private ToolStripButton resetZoomPanToolStripButton;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem toolsCalibrateShowFitToolStripMenuItem;
        private ToolStripMenuItem toolsCalibrateHideFitToolStripMenuItem;
        private AnalysisStudio.Controls.ClickToolStrip initializeToolStrip;
        private ToolStripButton initializeToolStripButton;
        private ToolStripButton deinitializeToolStripButton;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem editInsertToolStripMenuItem;
        private ToolStripMenuItem editInsertScanGroupToolStripMenuItem;
        private ToolStripMenuItem editInsertCursorToolStripMenuItem;
        private ToolStripMenuItem setupInitializeToolStripMenuItem;
        private ToolStripMenuItem setupDeinitializeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem setupVideoToolStripMenuItem;
        private ToolStripMenuItem setupInitializeStageToolStripMenuItem;
        private ToolStripButton insertCursortoolStripButton;
        private ToolStripButton filePrintToolStripButton;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton editCutToolStripButton;
        private ToolStripButton editCopyToolStripButton;
        private ToolStripButton editPasteToolStripButton;
        private ToolStripMenuItem FileCloseToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem FileDocumentPropertiesToolStripMenuItem;
        private ToolStripMenuItem fileNewNanoTAToolStripMenuItem;
        private ToolStripMenuItem fileNewTTMToolStripMenuItem;
        private ToolStripMenuItem fileNewHyperspectralToolStripMenuItem;
        private ToolStripMenuItem setupAFMAutomationToolStripMenuItem;
        private ToolStripMenuItem toolsCustomWaveformToolStripMenuItem;
        private ToolStripMenuItem setupUupdateFirmwareToolStripMenuItem;
        private ToolStripButton positionCursorToolStripButton;
        private ToolStripButton positionSNOMCursorToolStripButton;
        private ToolStripButton rescanCursorToolStripButton;
        private ToolStripSeparator afmScanToolStripSeparator;
        private ToolStripButton afmScanSelectToolCancel;
        private ToolStripButton afmScanSelectToolAccept;
        private ToolStripMenuItem toolsIRBackgroundToolStripMenuItem;
        private ToolStripMenuItem toolsIRBackgroundNewToolStripMenuItem;
        private ToolStripMenuItem toolsIRBackgroundLoadToolStripMenuItem;
        private ToolStripMenuItem toolsIRBackgroundClearToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem toolsIRBackgroundShowToolStripMenuItem;
        private ToolStripStatusLabel m_lblIRBackgroundFile;
        private ToolStripMenuItem setupControllerConfigurationToolStripMenuItem;
        private ToolStripMenuItem toolsIRBackgroundExportToCSVToolStripMenuItem;
        private ToolStripMenuItem fileExportTSVToolStripMenuItem;
        private ToolStripMenuItem toolsIRCalibrationToolsStripMenuItem;
        private ToolStripMenuItem setupEngageToolStripMenuItem;
        private ToolStripMenuItem setupAFMChannelsToolStripMenuItem;
        private ToolStripMenuItem documentToolStripMenuItem;
        private ToolStripMenuItem documentCantileverRingToolStripMenuItem;
        private ToolStripMenuItem documentCantileverRingFFTToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem documentEditSelectedChannelCalculationToolStripMenuItem;
        private ToolStripMenuItem documentEditDefaultChannelCalculationToolStripMenuItem;
        private ToolStripStatusLabel m_lblCapturePending;
        private ToolStripMenuItem analysisProcess1DToolStripMenuItem;
        private ToolStripMenuItem analysisAnalyze1DToolStripMenuItem;
        private ToolStripMenuItem analysisArithmeticToolStripMenuItem;
        private ToolStripMenuItem analysisAddToolStripMenuItem;
        private ToolStripMenuItem analysisSubtractToolStripMenuItem;
        private ToolStripMenuItem analysisMultiplyToolStripMenuItem;
        private ToolStripMenuItem analysisDivideToolStripMenuItem;
        private ToolStripMenuItem analysisAverageToolStripMenuItem;
        private ToolStripMenuItem analysisGainToolStripMenuItem;
        private ToolStripMenuItem analysisNormalizeToolStripMenuItem;
        private ToolStripMenuItem analysisOffsetToolStripMenuItem;
        private ToolStripMenuItem analysisOffsetConstantToolStripMenuItem;
        private ToolStripMenuItem analysisOffsetCascadeToolStripMenuItem;
        private ToolStripMenuItem analysisOffsetConvergeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripSeparator analysisStitchToolStripSeparator;
        private ToolStripMenuItem analysisFFTToolStripMenuItem;
        private ToolStripMenuItem analysisFilterToolStripMenuItem;
        private ToolStripMenuItem AnalysisLowPassToolStripMenuItem;
        private ToolStripMenuItem analysisHighPassToolStripMenuItem;
        private ToolStripMenuItem analysisDeglitchToolStripMenuItem;
        private ToolStripMenuItem analysisStepDiscontinuityToolStripMenuItem;
        private ToolStripMenuItem analysisBackgroundThresholdToolStripMenuItem;
        private ToolStripMenuItem analysisResidualThresholdToolStripMenuItem;
        private ToolStripMenuItem analysisBandPassToolStripMenuItem;
        private ToolStripMenuItem analysisNotchToolStripMenuItem;
        private ToolStripMenuItem analysisAllPassToolStripMenuItem;
        private ToolStripMenuItem analysisLowShelfToolStripMenuItem;
        private ToolStripMenuItem analysisHighShelfToolStripMenuItem;
        private ToolStripMenuItem analysisBackgroundDerivativeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem analysisCF2EditorToolStripMenuItem;
        private ToolStripMenuItem analysisCF4EditorToolStripMenuItem;
        private ToolStripMenuItem analysisSmoothToolStripMenuItem;
        private ToolStripMenuItem analysisSharpenToolStripMenuItem;
        private ToolStripMenuItem analysisSlopeToolStripMenuItem;
        private ToolStripMenuItem analysisSineFittingToolStripMenuItem;
        private ToolStripMenuItem analysisOnsetTemperatureToolStripMenuItem;
        private ToolStripMenuItem analysisPeakAreaToolStripMenuItem;
        private ToolStripMenuItem analysisPeakFindToolStripMenuItem;
        private ToolStripMenuItem analysisQFactorToolStripMenuItem;
        private ToolStripMenuItem analysisIntersectToolStripMenuItem;
        private ToolStripMenuItem analysisProcess2DToolStripMenuItem;
        private ToolStripMenuItem analysisAnalyze2DToolStripMenuItem;
        private ToolStripMenuItem analysisFlattenToolStripMenuItem;
        private ToolStripMenuItem analysisDerivativeToolStripMenuItem;
        private ToolStripMenuItem analysisShowAllPeaksToolStripMenuItem;
        private ToolStripMenuItem analysisPlaneFitToolStripMenuItem;
        private ToolStripButton rulerCursorToolStripButton;
        private ToolStripButton rulerCancelCursorToolStripButton;
        private ToolStripSeparator toolsAdmintoolStripSeparator;
        private ToolStripMenuItem toolsIRMirrorCalibrateToolStripMenuItem;
        private ToolStripMenuItem toolsIRMirrorSweepToolStripMenuItem;
        private ToolStripStatusLabel m_lblOptimizeOffset;
        private ToolStripMenuItem setupControlPanelsToolStripMenuItem;
        private ToolStripMenuItem setupControlPanelsNanoTAToolStripMenuItem;
        private ToolStripMenuItem setupControlPanelsNanoIRToolStripMenuItem;
        private ToolStripMenuItem fileNewNanoIRToolStripMenuItem;
        private ToolStripMenuItem analysisIntegralToolStripMenuItem;
        private ToolStripMenuItem analysisAnalyze2DRGBOverlayToolStripMenuItem;
        private ToolStripMenuItem documentCantileverRingViewToolStripMenuItem;
        private ToolStripMenuItem documentCantileverRingExportToolStripMenuItem;
        private ToolStripMenuItem toolsIRCalibrationFocusTableToolStripMenuItem;
        private ToolStripMenuItem analysisAnalyze2DHistogramToolStripMenuItem;
        private ToolStripMenuItem profileAnalysisToolStripMenuItem;
        private ToolStripMenuItem setupControlPanelsSweepToolStripMenuItem;
        private ToolStripMenuItem fileNewSweepToolStripMenuItem;
        private ToolStripMenuItem motorTestToolStripMenuItem;
        private ToolStripMenuItem toolsLegacyCantileverTuneToolStripMenuItem;
        private ToolStripMenuItem toolsCantileverTuneToolStripMenuItem;
        private ToolStripMenuItem toolsThermalTuneToolStripMenuItem;
        private ToolStripMenuItem analysisNormalizeConstantToolStripMenuItem;
        private ToolStripMenuItem analysisNormalizeConvergeToolStripMenuItem;
        private ToolStripMenuItem setupControlPanelsForceToolStripMenuItem;
        private ToolStripMenuItem analysisResolutionToolStripMenuItem;
        private ToolStripMenuItem setupVideoCaptureToolStripMenuItem;
        private ToolStripMenuItem analysisSmooth2DToolStripMenuItem;
        private ToolStripMenuItem setupControlPanelsNuDMAToolStripMenuItem;
        private ToolStripMenuItem testPanelToolStripMenuItem;
        private ToolStripMenuItem testSandboxToolStripMenuItem;
        private ToolStripMenuItem testHyperspectralToolStripMenuItem;
        private ToolStripMenuItem analysisSavitzkyGolayToolStripMenuItem;
        private ToolStripMenuItem variableHeatingArrayToolStripMenuItem;
        private ToolStripMenuItem setupControlPanelsAFMToolStripMenuItem;
        private ToolStripMenuItem analysisCorrectMirrorAbsorptionToolStripMenuItem;
        private ToolStripMenuItem analysisGaussianWindowToolStripMenuItem;
        private ToolStripMenuItem analysisWindowFunctionToolStripMenuItem;
        private ToolStripMenuItem analysisSnapInToolStripMenuItem;
        private ToolStripMenuItem threeDViewToolStripMenuItem;
        private ToolStripMenuItem analysisMCRToolStripMenuItem;
        private ToolStripMenuItem analysisFTIRToolStripMenuItem;
        private ToolStripMenuItem analysisDropOutToolStripMenuItem;
        private ToolStripMenuItem calibrateCrosshairsToolStripMenuItem;
        private ToolStripMenuItem calibrateMeshAttenuatorToolStripMenuItem;
        private ToolStripMenuItem laserPulseTuneToolStripMenuItem;
        private ToolStripMenuItem motorTestGangnamSyleToolStripMenuItem;
        private ToolStripMenuItem driftToolStripMenuItem;
        private ToolStripMenuItem crossCorrelateToolStripMenuItem;
        private ToolStripMenuItem registerImageToolStripMenuItem;
        private ToolStripMenuItem driftReportToolStripMenuItem;
        private ToolStripMenuItem setupControlPanelsLCRToolStripMenuItem;
        private ToolStripMenuItem setupControlPanelsSNOMToolStripMenuItem;
        private ToolStripMenuItem setupControlPanelsBroadbandFTIRToolStripMenuItem;
        private ToolStripMenuItem calculateImageToolStripMenuItem;
        private ToolStripMenuItem imageRatioToolStripMenuItem;
        private ToolStripMenuItem amplitudeToolStripMenuItem;
        private ToolStripMenuItem phaseToolStripMenuItem;
        private ToolStripMenuItem subtractToolStripMenuItem;
        private ToolStripMenuItem analysisMirrorToolStripMenuItem;
        private ToolStripMenuItem falseEngageToolStripMenuItem;
        /// <summary>
        /// AutoSaveEnable keeps its state only in this item's Checked property, so ticking the menu
        /// and setting the property change the same value.
        /// </summary>
        private ToolStripMenuItem autoSaveNewDataToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem alignmentLaserToolStripMenuItem;
        private ToolStripMenuItem adminModeMenuItem;
        private ToolStripMenuItem setupStageSettingsMenuItem;
        private ToolStripMenuItem analysisSnomSpectrumToolStripMenuItem;
        private ToolStripMenuItem analysisStitchToolStripMenuItem;
        private ToolStripMenuItem documentSettingsToolStripMenuItem;
        private ToolStripMenuItem m_miUseLegacyDocuments;
        private ToolStripMenuItem m_miLogViewer;

        /// <summary> Gets the main microscope based on the instrument. </summary>
        public MainFormMicroscope TheMicroscope
        {
            get
            {
                // List.Find walks RTControlWindows in insertion order and returns the first
                // MainFormMicroscope, or null when none has been added. The as cast cannot fail
                // after the type test, so null here only means "not found".
                return RTControlWindows.Find(obj => obj is MainFormMicroscope) as MainFormMicroscope;
            }
        }

        /// <summary>
        /// Gives out the first control window that implements INanoTAControls as a plain
        /// IWin32Window, which is enough to parent dialogs to it. It is null when no such window is
        /// loaded.
        /// </summary>
        public IWin32Window TheControlPanel
        {
            get
            {
                return RTControlWindows.Find(obj => obj is INanoTAControls);
            }
        }

        public DirectorOfRealtimeManagement RTDirector
        {
            get
            {
                // The director is created in a field initializer, so this never returns null, even
                // inside the constructor.
                return m_rtDirector;
            }
        }

        /// <summary> returns the Afm scan Complete Manual Reset Event handle. </summary>
        public WaitHandle AFMCaptureComplete
        {
            // Typed as WaitHandle so callers can wait on it but cannot Set or Reset it. The event
            // starts signaled, so a wait made before any capture has begun returns at once.
            get { return afmCaptureComplete; }
        }

        /// <summary> Returns the main instance of the video controller for the application. Null if no microscope is found. </summary>
        public AnalysisStudio.Video.VideoCtrl VideoCtrl
        {
            get
            {
                // TheMicroscope runs a fresh search of RTControlWindows on each read. Any null
                // check and the use that follows it are therefore two separate lookups.
                if (TheMicroscope != null)
                {
                    return TheMicroscope.Video;
                }
                return null;
            }
        }

        /// <summary> Returns the pointer to the nanotA Ramp Toolbox. </summary>
        /// <remarks>This is provided for the simple plug-ins.</remarks>
        public AnalysisStudio.NanoTA.ControlPanelNanoTARamp RampToolbox
        {
            // Nothing is stored here. Each read calls GetNanoTAControls, so the value reflects
            // whichever control windows are loaded at that moment.
            get
            {
                return GetNanoTAControls();
            }
        }

        /// <summary> Returns the active data document. Useful for the plugins to get at it. </summary>
        public DocAXD ActiveDocument
        {
            // Public and read-only, so plug-ins can see the front document but cannot replace it
            // and bypass the subscription handling in the private ActiveDoc setter.
            get
            {
                return ActiveDoc;
            }
        }

        /// <summary> Gets/Sets the AutoSave flag. </summary>
        public bool AutoSaveEnable
        {
            set
            {
                // Setting Checked on the menu item is the only storage; reading it back through
                // get returns the same flag.
                autoSaveNewDataToolStripMenuItem.Checked = value;
            }
            get
            {
                return autoSaveNewDataToolStripMenuItem.Checked;
            }
        }

        /// <summary>
        /// Keeps track of the active document.
        /// </summary>
        private DocAXD ActiveDoc
        {
            get
            {
                return tDoc;
            }

            set
            {
                // Reassigning the current document returns early. Without this check the same
                // document would unload and then reload its real-time handlers and, worse, add
                // RulerEnableChanged a second time.
                if (tDoc == value)
                    return;
                // Stop listening from the old guy
                if (null != tDoc)
                {
                    // For example, switching from the acquisition document A to document B leaves
                    // A's real-time handlers loaded and only removes the ruler listener. Switching
                    // from an ordinary document unloads both.
                    if (tDoc != m_acquisitionDoc)
                        tDoc.UnloadRTEventHandlers();
                    tDoc.RulerEnableChanged -= ActiveDoc_RulerEnableChanged;
                }

                // The old document is detached before the new one is stored. Setting null
                // therefore just detaches the old document and attaches nothing.
                tDoc = value;

                // Start listening for the new guy
                if (null != tDoc)
                {
                    // Every document that becomes active loads its real-time handlers, including
                    // the acquisition document, whose handlers were never unloaded when it lost
                    // focus.
                    tDoc.LoadRTEventHandlers();
                    tDoc.RulerEnableChanged += ActiveDoc_RulerEnableChanged;
                }
            }

        }

        /// <summary> Holds the collection of windows classified by their multithread class IRealtimeComponets. </summary>
        /// <remarks> Used to make general calls that are independent of the actual collections of classes.  The active collection of windows that are in the form. </remarks>
        private List<IRealtimeComponent> RTComponenets
        {
            get
            {
                // A new list is built on every read, so adding to or removing from the result does
                // not change RTControlWindows. Because FindAll has already filtered by type, the
                // as conversions never produce null entries.
                return RTControlWindows.FindAll(obj => obj is IRealtimeComponent)
                                       .ConvertAll<IRealtimeComponent>(obj => obj as IRealtimeComponent);
            }
        }

        /// <summary> Returns a collection of the objects that need to be persisted via the registry. </summary>
        private List<IRegistryPersistence> RTPersistingComponents
        {
            get
            {
                // Same pattern as RTComponenets: a fresh filtered copy. Only windows implementing
                // IRegistryPersistence appear, in the order they sit in RTControlWindows.
                return RTControlWindows.FindAll(obj => obj is IRegistryPersistence)
                                       .ConvertAll<IRegistryPersistence>(obj => obj as IRegistryPersistence);
            }
        }

        /// <summary> Gets the thermal calibration manager object for use while processing the real-time thread. </summary>
        private AnalysisStudio.NanoTA.ManagerCalibration ThermalCalibration
        {
            get
            {
                // Read from the director on every access. The constructor subscribes to the events
                // of whatever object this returns during construction, so those subscriptions stay
                // on that instance.
                return m_rtDirector.ThermalCal;
            }
        }

        /// <summary>
        /// Returns the first MainFormControlPanelVesta in RTControlWindows, or null when no such
        /// panel has been added.
        /// </summary>
        private MainFormControlPanelVesta VestaControl
        {
            get
            {
                return RTControlWindows.Find(obj => obj is MainFormControlPanelVesta) as MainFormControlPanelVesta;
            }
        }


        /// <summary>
        /// Chains to the main constructor with an empty array, so start-up runs the same way with
        /// no files to open.
        /// </summary>
        public MainForm()
            : this(new string[0])
        {
        }

        public MainForm(String[] fnames)
        {
            // The form is hidden and the splash screen is painted at once with Update, so it shows
            // during the slow InitializeComponent call instead of after it.
            Hide();
            m_splashForm.Show();
            m_splashForm.Update();


            InitializeComponent();

            // Calls the pointer button's click handler directly with a null sender and null
            // arguments to select the pointer tool from the start. That handler must therefore
            // tolerate null inputs.
            pointerToolStripButton_Click(null, null);

            m_heatingVoltage.Text = "";
            // Only stored here; opening these paths is left to later start-up code such as the
            // Load handler wired below.
            m_initFnames = fnames;

            m_toolBoxProperties = new ToolProperties();

            Load += MainForm_Load;
            FormClosing += MainForm_FormClosing;
            ResizeBegin += MainForm_ResizeBegin;
            ResizeEnd += MainForm_ResizeEnd;
            Resize += MainForm_Resize;
            Deinitialized += MainForm_Deinitialized;
            dockPanel.ActiveDocumentChanged += dockPanel_ActiveDocumentChanged;
            menuStripMain.Invalidated += menuStripMain_Invalidated;
            m_toolBoxProperties.PropertyValueChanged += m_toolBoxProperties_PropertyValueChanged;
            // ThermalCalibration goes through m_rtDirector, which is valid here because field
            // initializers run before the constructor body.
            ThermalCalibration.CalibrationLoaded += m_calManager_CalibrationLoaded;
            ThermalCalibration.CalibrationCleared += m_calManager_CalibrationCleared;
            ThermalCalibration.CalibrationAccepted += m_calManager_CalibrationAccepted;

            // Display settings for the temperature value; the field's initializer gave it its
            // starting text and bounds.
            m_tempDisplay.ShowAllSigDigits = true;
            m_tempDisplay.SignificantDigits = 2;

            // The new object is not kept. Only the work done by PlugInAdd's constructor matters
            // here.
            new PlugInAdd();
        }


        /// <summary> Method that is provided by external sources for opening images. </summary>
        /// <param name="m">Windows Messages. </param>
        protected override void WndProc(ref Message m)
        {
            // This message carries a COPYDATASTRUCT in LParam, used by another process to pass a
            // file path to this window. The struct is copied out with GetLParam while the message
            // is still being handled.
            if (0x4A == m.Msg)
            {
                Program.NativeMethods.COPYDATASTRUCT myCDS = (Program.NativeMethods.COPYDATASTRUCT)m.GetLParam(typeof(Program.NativeMethods.COPYDATASTRUCT));
                // BeginInvoke queues the load so the message returns right away, and the sending
                // process is not blocked while the file opens. Any exception during the load is
                // shown as a "File Error" message instead of escaping the message loop.
                BeginInvoke(new Action<string>((path) =>
                {
                    try
                    {
                        LoadDocumentFile(path);
                        Focus();
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "File Error");
                    }
                }), myCDS.lpData);
                // A result of 1 tells the sender the data was accepted. Returning here skips
                // base.WndProc for this message.
                m.Result = new IntPtr(1);
                return;
            }
            if (Program.NativeMethods.WM_SHOWME == m.Msg)
            {
                // Brings the form forward and returns without calling base.WndProc, since the
                // custom message has no default handling.
                ShowMe();
                return;
            }

            if (0x0011 == m.Msg) // Session ending.
            {
                // The form starts closing and then still falls through to base.WndProc, so the
                // default handling of the message also runs.
                Close();
            }

            // Last but not least.
            base.WndProc(ref m);
        }

        /// <summary> Returns the Mirage control panel, or null if none is loaded. </summary>
        public AnalysisStudio.Mirage.ControlPanelMirage GetMirageControls()
        {
            // Matches on the IMirageControls interface rather than a concrete class, so any loaded
            // control window that exposes a Mirage panel qualifies. The first one in list order
            // wins.
            IMirageControls controls = RTControlWindows.Find(i => i is IMirageControls) as IMirageControls;
            if (controls != null)
            {
                // The window found only supplies the panel through MirageControls; the window
                // itself is not what this method returns.
                return controls.MirageControls;
            }
            return null;
        }

        /// <summary> Returns the SNOM control panel, or null if none is loaded. </summary>
        public AnalysisStudio.SNOM.ControlPanelSNOM GetSNOMControls()
        {
            // Same lookup pattern as GetMirageControls, keyed on ISNOMControls. It returns null
            // when no control window implements that interface.
            ISNOMControls controls = RTControlWindows.Find(i => i is ISNOMControls) as ISNOMControls;
            if (controls != null)
            {
                return controls.SNOMControls;
            }
            return null;
        }

        /// <summary> Returns the nanoIR control panel, or null if none is loaded. </summary>
        public AnalysisStudio.NanoIR.ControlPanelIR GetNanoIRControls()
        {
            // Same lookup pattern again, keyed on INanoIRControls. The result is that window's
            // IRControls panel, or null when no such window is loaded.
            INanoIRControls controls = RTControlWindows.Find(i => i is INanoIRControls) as INanoIRControls;
            if (controls != null)
            {
                return controls.IRControls;
            }
            return null;
        }
    }
}
