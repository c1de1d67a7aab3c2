/*
 * Hosts a Windows Forms tool window that sets up and runs an array of acquisitions (grid, line or
 * single points) over a map view showing an AFM or optical image. The controller passed to the
 * constructor calls back through the arrayController_* handlers: each next-scan request goes to
 * the grid, line or point routine chosen by m_mode, and the enable, disable, complete and abort
 * callbacks switch toolbar and panel enables and clear progress. Most option properties pair a
 * stored field or checkbox with gates on hyperspectral or Mirage state, so their getters report
 * whether the option is in effect rather than what the user ticked. Loading fills option lists,
 * calls RegistryRestoreState and captures an image. Closing cancels running work and refuses to
 * close while the controller still reports ArrayMode.
 */
using Lorvovia;
using Lorvovia.AXD;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.Stage;
using AnalysisStudio.Controls;
using AnalysisStudio.NanoTA;
using AnalysisStudio.Video;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace AnalysisStudio
{
	public partial class UtilityArray : Form
	{
		/// <summary>
		/// Supplied at construction; its runtime type (IArrayController, IArrayController2 or
		/// IArrayControllerHyper) decides which properties forward to it and which toolbar features
		/// appear.
		/// </summary>
		private IArrayControllerBase arrayController;

		/// <summary>
		/// Provides the AFM, NanoIR and acquisition-mode state read by IsMirage, CreateTTM,
		/// TipLocation and others, so it must be set before those members are used.
		/// </summary>
		private DirectorOfRealtimeManagement rtDirector;

		private ManualResetEvent tipMoveComplete = new ManualResetEvent(true);

		/// <summary>
		/// Signaled means running and reset means paused; IsPaused polls it without blocking, and
		/// it starts signaled so a new window is not paused.
		/// </summary>
		private ManualResetEvent resumeEvent = new ManualResetEvent(true);

		private StagePosition m_position = new StagePosition();

		private StagePosition m_startPosition = new StagePosition();

		private NanoTAModeState m_singleState = new NanoTAModeState();

		private NanoTAModeState m_dualState = new NanoTAModeState();

		/// <summary>
		/// Starts true; arrayController_ScanComplete uses it to choose between ending array mode
		/// and running abort cleanup.
		/// </summary>
		private bool m_arrayComplete = true;

		/// <summary>
		/// While true, arrayController_AbortRequest skips PostAbortCleanup.
		/// </summary>
		private bool skipping;

		private bool m_bSuppressUpdate;

		private bool m_bUpdating;

		private bool m_showAdvanced;

		private bool m_loadingViewSettings;

		/// <summary>
		/// Read in arrayController_ScanComplete and arrayController_ArrayComplete; ArrayComplete
		/// sets it to true after it checks whether to withdraw.
		/// </summary>
		private bool m_abortScan;

		/// <summary>
		/// Scan rotation in degrees; TipLocation negates it and converts it to radians.
		/// </summary>
		private double m_scanAngle;

		/// <summary>
		/// Rotation centre that TipLocation uses when mapping scanner coordinates back to the
		/// unrotated frame.
		/// </summary>
		private double m_xOffset;

		private double m_yOffset;

		private double m_xInc;

		private double m_yInc;

		private double m_ogScanOffsetX;

		private double m_ogScanOffsetY;

		private double m_ogScanSize = 1.0;

		/// <summary>
		/// Row and column counters start at 1, not 0.
		/// </summary>
		private int m_curRow = 1;

		private int m_curCol = 1;

		private int m_curIndex;

		private int m_curStep;

		private ArrayType m_mode;

		private AXDCollection<AFMChannelView> m_afmChannelViews = new AXDCollection<AFMChannelView>();

		private Metric m_curUnits;

		private Prefix m_curUnitPrefix = (Prefix)10;

		private PlotFactory2D m_plotFactory = new PlotFactory2D();

		private PlotObjectTargetList m_p3dTargetList;

		private PlotObjectGrid m_p3dGrid;

		private PlotterMarker m_afmTipMarker;

		/// <summary>
		/// Default map corners span -1 to 1 on both axes.
		/// </summary>
		private PlotVertex m_topLeft = new PlotVertex(-1f, -1f, 0f);

		private PlotVertex m_bottomRight = new PlotVertex(1f, 1f, 0f);

		private PlotVertex m_pt1;

		private PlotVertex m_pt2;

		/// <summary>
		/// Defaults to 10 and is kept in step with tbImageEveryN through ImageEveryNCount.
		/// </summary>
		private int imageEveryNCount = 10;

		private bool hyperSpectral;

		private bool imageEveryN;

		private bool autoDriftCorrect;

		private bool useForceReset;

		private bool autoFocusOptimize;

		private bool iac2IsDisabled;

		private System.Windows.Forms.Timer tipLocTimer = new System.Windows.Forms.Timer();

		/// <summary>
		/// Skip and cancel events start unsignaled, so nothing is requested until one is set.
		/// </summary>
		private ManualResetEvent iac2SkipEvent = new ManualResetEvent(initialState: false);

		private ManualResetEvent iac2CancelEvent = new ManualResetEvent(initialState: false);

		/// <summary>
		/// Starts signaled so FormClosing's short wait returns at once when no worker has reset it.
		/// </summary>
		private ManualResetEvent iac2ThreadComplete = new ManualResetEvent(initialState: true);


		/// <summary>
		/// Controls created by InitializeComponent follow; they stay null until the constructor has
		/// called it.
		/// </summary>
		private Lorvovia.Controls.ControlTAGroupBox m_gbMapParams;

		private DataTextBox m_tbRows;

		private DataTextBox m_tbColumns;

		private DataTextBox m_tbVertSpacing;

		private DataTextBox m_tbHorzSpacing;

		private DataTextBox m_tbWidth;

		private DataTextBox m_tbHeight;

		private Lorvovia.Controls.ControlTAGroupBox m_gbResolution;

		private AnalysisStudio.Controls.ClickToolStrip toolStrip1;

		private ToolStripButton abortToolStripButton;

		private Lorvovia.Controls.ControlTAGroupBox m_gbMap;

		private PictureBox m_pbAfmTip;

		private PictureBox m_pbMarkerTemplateSelected;

		private PictureBox m_pbMarkerTemplate;

		private PlotImageMap2D m_map;

		private GroupBox m_gbMapView;

		private Lorvovia.Controls.DataTextPopupSliderBox m_tbMapOffset;

		private DataTextBox m_tbMapZRange;

		private Label m_lblMapOffset;

		private Label label6;

		private Lorvovia.Controls.DataTextPopupSliderBox m_tbMapContrast;

		private Label label7;

		private Label m_lblMapContrast;

		private ComboBox m_cbMapPalette;

		private ComboBox m_cbMapChannel;

		private Label label8;

		private PlotColorBar2D m_mapColorBar;

		private CheckBox m_chkWithdrawOnCompletion;

		private Lorvovia.Controls.ControlTAGroupBox m_gbOptions;

		private RadioButton m_rbOptical;

		private RadioButton m_rbAFMView;

		private AnalysisStudio.Controls.ClickToolStrip m_toolStripTool;

		private ToolStripButton pointerToolStripButton;

		private ToolStripButton pointerCancelToolStripButton;

		private ToolStripButton rulerToolStripButton;

		private ToolStripButton rulerCancelToolStripButton;

		private ToolStripButton panToolStripButton;

		private ToolStripButton zoomInToolStripButton;

		private ToolStripButton resetZoomPanToolStripButton;

		private ToolStripButton addPointToolStripButton;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripButton addLineToolStripButton;

		private ToolStripButton addGridToolStripButton;

		private Lorvovia.Controls.ControlTAGroupBox m_gbLineParams;

		private Label label9;

		private Label label10;

		private DataTextBox m_tbLinePts;

		private DataTextBox m_tbLineSpacing;

		private Lorvovia.Controls.ControlTAGroupBox m_grpPoints;

		private Button m_btnClearPoints;

		private Button m_btnRemovePoint;

		private ListView m_lvPoints;

		public ToolStripButton scanToolStripButton;

		public CheckBox m_chkCreateTTM;

		private Lorvovia.Controls.ControlTAGroupBox m_gbRepeat;

		private ComboBox m_cbStepChannel;

		private DataTextBox m_tbStepStart;

		private DataTextBox m_tbStepEnd;

		private Label label11;

		private Label label12;

		private RadioButton m_rbIterateByArray;

		private RadioButton m_rbIterateByPoint;

		private Label label15;

		private DataTextBox m_tbRepeatCount;

		private Label label14;

		private Label label13;

		private Lorvovia.Controls.TextProgressBar m_arrayProgressBar;

		private CheckBox m_chkUseForceReset;

		private GroupBox m_gbThermalConfig;

		private LinkLabel m_lnkShowAdvanced;

		private GroupBox m_gbThermalFeedback;

		private RadioButton m_rbFeedbackResistance;

		private DataTextBox m_tbIGain;

		private Label label17;

		private RadioButton m_rbFeedbackNone;

		private DataTextBox m_tbPGain;

		private RadioButton m_rbModeSingle;

		private RadioButton m_rbModeMirror;

		private RadioButton m_rbModeDual;

		private CheckBox m_cbHighPower;

		private RadioButton m_rbFeedbackDual;

		private Label label16;

		private RadioButton m_rbFeedbackPower;

		private TableLayoutPanel tableLayoutPanel1;

		private TableLayoutPanel tableLayoutPanel3;

		private TableLayoutPanel layoutPanelPointModes;

		private TableLayoutPanel tableLayoutPanel9;

		private TableLayoutPanel tableLayoutPanel12;

		private TableLayoutPanel tableLayoutPanel13;

		private TableLayoutPanel tableLayoutPanel11;

		private FlowLayoutPanel flowLayoutPanel2;

		private TableLayoutPanel tableLayoutPanel10;

		private FlowLayoutPanel flowLayoutPanel3;

		private FlowLayoutPanel flowLayoutPanel4;

		private ToolStripButton btnSkip;

		private Label NumPoints;

		private Label label18;

		private TableLayoutPanel parameterGridPattern;

		private ComboBox cbGridPattern;

		private TableLayoutPanel parameterGridOrder;

		private ComboBox cbGridOrder;

		private Label label19;

		private ToolStripButton btnPause;

		private TableLayoutPanel parameterImageEveryN;

		public CheckBox chkImageEveryN;

		private DataTextBox tbImageEveryN;

		public CheckBox chkAutoDriftCorrect;

		public CheckBox chkAutoFocusOptimize;

		public CheckBox chkHyperspectral;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripButton buttonPointsToCSV;

		private RadioButton rbIterateByCoAverage;

		private Label label20;

		private ToolStripDropDownButton toolStripDropDownButton1;

		private ToolStripMenuItem buttonRefreshImage;

		private ToolStripMenuItem buttonCaptureImage;

		private ToolStripSeparator toolStripSeparator3;

		private ToolStripButton buttonRefresh2;

		private Label label21;

		private DataTextBox m_tbLineLength;

		private CheckBox chkStopIRWhenComplete;

		private AnalysisStudio.Controls.TiledLayoutPanel tiledLayoutPanelLine;

		private TableLayoutPanel panelLineLength;

		private TableLayoutPanel panelLinePoints;

		private TableLayoutPanel panelLineSpacing;

		private AnalysisStudio.Controls.TiledLayoutPanel tiledLayoutPanelGridSize;

		private TableLayoutPanel panelGridWidth;

		private Label label22;

		private TableLayoutPanel panelGridHeight;

		private Label label23;

		private AnalysisStudio.Controls.TiledLayoutPanel tiledLayoutPanelGridResolution;

		private TableLayoutPanel tableLayoutPanel7;

		private Label label25;

		private TableLayoutPanel tableLayoutPanel4;

		private Label label24;

		private TableLayoutPanel tableLayoutPanel5;

		private Label label4;

		private TableLayoutPanel tableLayoutPanel8;

		private Label label5;

		private AnalysisStudio.Controls.TiledLayoutPanel tiledLayoutPanelOptions;

		private TableLayoutPanel parameterAutoDriftCorrect;

		private TableLayoutPanel parameterAutoFocusOptimize;

		private TableLayoutPanel parameterUseForceReset;

		public TableLayoutPanel parameterCreateTTM;

		private TableLayoutPanel parameterStopIRWhenComplete;

		private TableLayoutPanel parameterHyperspectral;

		private TableLayoutPanel parameterWithdrawOnComplete;

		/// <summary>
		/// InitializeComponent must run first because every later step reads designer controls. The
		/// pause button is shown only for IArrayController2 controllers. The tip marker uses the
		/// same m_pbAfmTip image for both of its images, and the target list is added to the map's
		/// scene here, once per window.
		/// </summary>
		public UtilityArray(IArrayControllerBase arrayController)
		{
			InitializeComponent();
			this.arrayController = arrayController;
			GridPattern = Pattern.Raster;
			GridOrder = Order.Row;
			btnPause.Visible = this.arrayController is IArrayController2;
			base.Load += UtilityArray_Load;
			base.FormClosing += UtilityArray_FormClosing;
			m_p3dTargetList = m_plotFactory.CreateTargetList(1f, 1f);
			m_map.CursorType = (PlotCursorType)3;
			m_afmTipMarker = new PlotterMarker(0f, 0f, m_pbAfmTip.Image, m_pbAfmTip.Image);
			m_map.AddMarker(m_afmTipMarker);
			m_map.SceneObjects.Add(m_p3dTargetList);
			ClearProgressBar();
		}

		/// <summary>
		/// Fixed upper bound on the number of points in an array.
		/// </summary>
		public int MaxArraySize => 90601;

		public int CurrentAcqNum { get; private set; }

		public PlotImageMap2D Image => m_map;

		/// <summary>
		/// Example: RepeatCount 1 gives false; RepeatCount 3 gives true only when neither
		/// hyperspectral nor Mirage is active.
		/// </summary>
		private bool RepeatEnabled => 1 < RepeatCount && !IsHyperspectral && !IsMirage;

		/// <summary>
		/// False when no step channel is chosen or when the chosen channel's signal is the literal
		/// "Disabled".
		/// </summary>
		private bool StepOutputEnabled
		{
			get
			{
				ChannelDefinition stepOutputChannel = StepOutputChannel;
				if (stepOutputChannel != null)
				{
					return stepOutputChannel.DataSignal != "Disabled";
				}
				return false;
			}
		}

		/// <summary>
		/// The getter clamps before it truncates, so a box value of 0.4 yields 1 and 3.7 yields 3;
		/// the setter also raises 0 or a negative value to 1.
		/// </summary>
		private int RepeatCount
		{
			get
			{
				return (int)Math.Max(1.0, m_tbRepeatCount.Value);
			}
			set
			{
				m_tbRepeatCount.Value = Math.Max(1, value);
			}
		}

		/// <summary>
		/// The getter checks Point, then Array, then Coaverage and falls back to Point when none is
		/// checked. The setter explicitly unchecks the other two buttons, and a value outside these
		/// three leaves all buttons as they were.
		/// </summary>
		private Iterate IterateBy
		{
			get
			{
				if (m_rbIterateByPoint.Checked)
				{
					return Iterate.Point;
				}
				if (m_rbIterateByArray.Checked)
				{
					return Iterate.Array;
				}
				if (rbIterateByCoAverage.Checked)
				{
					return Iterate.Coaverage;
				}
				return Iterate.Point;
			}
			set
			{
				switch (value)
				{
				case Iterate.Array:
					m_rbIterateByArray.Checked = true;
					m_rbIterateByPoint.Checked = false;
					rbIterateByCoAverage.Checked = false;
					break;
				case Iterate.Point:
					m_rbIterateByPoint.Checked = true;
					m_rbIterateByArray.Checked = false;
					rbIterateByCoAverage.Checked = false;
					break;
				case Iterate.Coaverage:
					rbIterateByCoAverage.Checked = true;
					m_rbIterateByPoint.Checked = false;
					m_rbIterateByArray.Checked = false;
					break;
				}
			}
		}

		/// <summary>
		/// Coaverage counts as per-point iteration; only Array iteration returns false.
		/// </summary>
		private bool IterateByPoint
		{
			get
			{
				switch (IterateBy)
				{
				default:
					return false;
				case Iterate.Point:
				case Iterate.Coaverage:
					return true;
				}
			}
		}

		private ChannelDefinition StepOutputChannel { get; set; }

		/// <summary>
		/// Without a chosen channel the getter returns the disabled channel's signal. The setter
		/// selects the first combo item whose DataSignal equals the value and otherwise falls back
		/// to index 0.
		/// </summary>
		private string StepOutpuDataSignal
		{
			get
			{
				ChannelDefinition stepOutputChannel = StepOutputChannel;
				if (stepOutputChannel != null)
				{
					return stepOutputChannel.DataSignal;
				}
				return DataChannel.DisabledChannel.DataSignal;
			}
			set
			{
				foreach (object item in m_cbStepChannel.Items)
				{
					if (item is ChannelDefinition && ((ChannelDefinition)item).DataSignal == value)
					{
						m_cbStepChannel.SelectedItem = item;
						return;
					}
				}
				m_cbStepChannel.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// useForceReset stores the user's choice while the getter reports the effective value,
		/// which is off during hyperspectral or Mirage runs; the setter updates both the field and
		/// the checkbox.
		/// </summary>
		private bool ForceResetEnabled
		{
			get
			{
				return useForceReset && !IsHyperspectral && !IsMirage;
			}
			set
			{
				useForceReset = value;
				m_chkUseForceReset.Checked = value;
			}
		}

		/// <summary>
		/// Reads the checkbox directly, unlike the field-backed options, and is always false under
		/// Mirage.
		/// </summary>
		private bool WithdrawOnComplete
		{
			get
			{
				return m_chkWithdrawOnCompletion.Checked && !IsMirage;
			}
			set
			{
				m_chkWithdrawOnCompletion.Checked = value;
			}
		}

		private bool StopIROnComplete
		{
			get
			{
				return chkStopIRWhenComplete.Checked;
			}
			set
			{
				chkStopIRWhenComplete.Checked = value;
			}
		}

		private Pattern GridPattern { get; set; }

		private Order GridOrder { get; set; }

		/// <summary>
		/// ByRow and ByColumn are two views of GridOrder: setting ByRow to false selects Column,
		/// and setting ByColumn to false selects Row.
		/// </summary>
		private bool ByRow
		{
			get
			{
				return GridOrder == Order.Row;
			}
			set
			{
				GridOrder = (value ? Order.Row : Order.Column);
			}
		}

		private bool ByColumn
		{
			get
			{
				return Order.Column == GridOrder;
			}
			set
			{
				GridOrder = (value ? Order.Column : Order.Row);
			}
		}

		/// <summary>
		/// Reads false and ignores writes for controllers that do not implement IArrayController;
		/// MapMode and CurrentMapVertex, which return 0, behave the same way.
		/// </summary>
		private bool ArrayMode
		{
			get
			{
				return arrayController is IArrayController && (arrayController as IArrayController).ArrayMode;
			}
			set
			{
				if (arrayController is IArrayController)
				{
					(arrayController as IArrayController).ArrayMode = value;
				}
			}
		}

		private bool MapMode
		{
			get
			{
				return arrayController is IArrayController && (arrayController as IArrayController).MapMode;
			}
			set
			{
				if (arrayController is IArrayController)
				{
					(arrayController as IArrayController).MapMode = value;
				}
			}
		}

		private int CurrentMapVertex
		{
			get
			{
				if (arrayController is IArrayController)
				{
					return (arrayController as IArrayController).CurrentMapVertex;
				}
				return 0;
			}
			set
			{
				if (arrayController is IArrayController)
				{
					(arrayController as IArrayController).CurrentMapVertex = value;
				}
			}
		}

		/// <summary>
		/// The getter uses WaitOne(0), so it never blocks. The setter changes the event first, so a
		/// worker waiting on resumeEvent sees the change before the button does. When called off
		/// the UI thread it invokes the checkbox update there, captures any exception from the
		/// delegate and rethrows it on the caller's thread.
		/// </summary>
		private bool IsPaused
		{
			get
			{
				return !resumeEvent.WaitOne(0);
			}
			set
			{
				if (value)
				{
					resumeEvent.Reset();
				}
				else
				{
					resumeEvent.Set();
				}
				if (base.InvokeRequired)
				{
					Exception exObj = null;
					Invoke(new Action(delegate
                    {
                        try
						{
							btnPause.Checked = value;
						}
						catch (Exception ex)
						{
							exObj = ex;
						}
                    }));
					if (exObj != null)
					{
						throw exObj;
					}
				}
				else
				{
					btnPause.Checked = value;
				}
			}
		}

		/// <summary>
		/// Like ForceResetEnabled, the stored choice is suppressed during hyperspectral or Mirage
		/// runs.
		/// </summary>
		private bool ImageEveryN
		{
			get
			{
				return imageEveryN && !IsHyperspectral && !IsMirage;
			}
			set
			{
				imageEveryN = value;
				chkImageEveryN.Checked = value;
			}
		}

		private int ImageEveryNCount
		{
			get
			{
				return imageEveryNCount;
			}
			set
			{
				imageEveryNCount = value;
				tbImageEveryN.Value = value;
			}
		}

		private bool AutoDriftCorrect
		{
			get
			{
				return autoDriftCorrect && !IsHyperspectral && !IsMirage;
			}
			set
			{
				autoDriftCorrect = value;
				chkAutoDriftCorrect.Checked = value;
			}
		}

		/// <summary>
		/// Effective only under Mirage. The setter also pushes the value to NanoIR, but only when
		/// Mirage is active at that moment.
		/// </summary>
		private bool AutoFocusOptimize
		{
			get
			{
				return autoFocusOptimize && IsMirage;
			}
			set
			{
				autoFocusOptimize = value;
				chkAutoFocusOptimize.Checked = value;
				if (IsMirage)
				{
					rtDirector.NanoIR.MirageAutoFocusOptimize = value;
				}
			}
		}

		/// <summary>
		/// True only when the hyperspectral box is ticked, the mode is GRID, the controller is an
		/// enabled IArrayControllerHyper and the NanoIR config has a hyperspectral section. The
		/// setter refreshes control visibility because several options depend on this value.
		/// </summary>
		private bool IsHyperspectral
		{
			get
			{
				if (hyperSpectral && ArrayType.GRID == m_mode && arrayController is IArrayControllerHyper && (arrayController as IArrayControllerHyper).Enabled)
				{
					return Lorvovia.Config.ConfigFile<ConfigFileNanoIR>.Config.HyperspectraConfig != null;
				}
				return false;
			}
			set
			{
				hyperSpectral = value;
				chkHyperspectral.Checked = value;
				UpdateControlVisibility();
			}
		}

		private bool IsMirage => rtDirector.NanoIR.IsMirage;

		/// <summary>
		/// Requires a ticked box, the NanoTA acquisition mode and no active hyperspectral run.
		/// </summary>
		private bool CreateTTM
		{
			get
			{
				if (!IsHyperspectral)
				{
					return m_chkCreateTTM.Checked && DirectorOfRealtimeManagement.AcqMode.NanoTA == rtDirector.AcquisitionMode;
				}
				return false;
			}
			set
			{
				m_chkCreateTTM.Checked = value;
			}
		}

		private bool HighPower4X => m_cbHighPower.Checked;

		private double StepOutputIdleValue { get; set; }

		/// <summary>
		/// Checked in priority order: dual gives 3, power gives 2, resistance gives 1, and anything
		/// else gives 0.
		/// </summary>
		private int ThermalFeedbackMode
		{
			get
			{
				if (m_rbFeedbackDual.Checked)
				{
					return 3;
				}
				if (m_rbFeedbackPower.Checked)
				{
					return 2;
				}
				if (m_rbFeedbackResistance.Checked)
				{
					return 1;
				}
				return 0;
			}
		}

		private string SelectedDataType { get; set; }

		/// <summary>
		/// A blank or whitespace type maps to the disabled channel; otherwise the channel is looked
		/// up ignoring case.
		/// </summary>
		private DataChannel SelectedDataChannel
		{
			get
			{
				if (string.IsNullOrWhiteSpace(SelectedDataType))
				{
					return DataChannel.DisabledChannel;
				}
				return Lorvovia.Config.ConfigFile<ConfigFileDataChannels>.Config.GetChannel(SelectedDataType, StringComparison.InvariantCultureIgnoreCase);
			}
		}

		/// <summary>
		/// Rows and Columns truncate the text box values toward zero.
		/// </summary>
		private int Rows => (int)m_tbRows.Value;

		private int Columns => (int)m_tbColumns.Value;

		private bool UseMotors => m_rbOptical.Checked;

		/// <summary>
		/// In motor mode it returns the stage position. Otherwise it rotates the scanner location
		/// by minus m_scanAngle around the offsets. Example: offsets 0, angle 90 and scanner at (1,
		/// 0) gives an angle of -pi/2, so x = cos(-pi/2) = 0 and y = sin(-pi/2) = -1, and the
		/// result is (0, -1).
		/// </summary>
		private StagePosition TipLocation
		{
			get
			{
				if (UseMotors)
				{
					return rtDirector.AFM.StagePosition;
				}
				double dx = rtDirector.AFM.MeterScanXLoc - m_xOffset;
				double dy = rtDirector.AFM.MeterScanYLoc - m_yOffset;
				StagePosition result = new StagePosition();
				double angle = (0.0 - m_scanAngle) * Math.PI / 180.0;
				result.x = dx * Math.Cos(angle) - dy * Math.Sin(angle) + m_xOffset;
				result.y = dx * Math.Sin(angle) + dy * Math.Cos(angle) + m_yOffset;
				return result;
			}
		}

		/// <summary>
		/// True only when the step channel's signal is the literal "VHeat".
		/// </summary>
		private bool IsStepChannelThermal
		{
			get
			{
				ChannelDefinition stepOutputChannel = StepOutputChannel;
				if (stepOutputChannel != null)
				{
					return stepOutputChannel.DataSignal == "VHeat";
				}
				return false;
			}
		}

		/// <summary>
		/// Setter only; any value that is not a ToolStripButton is ignored. Layout is suspended on
		/// both panels so visibility changes are applied in one pass, and it is resumed in reverse
		/// order in finally even if a step throws.
		/// </summary>
		private object ActiveToolStripButton
		{
			set
			{
				if (!(value is ToolStripButton))
				{
					return;
				}
				tableLayoutPanel1.SuspendLayout();
				layoutPanelPointModes.SuspendLayout();
				try
				{
					SelectToolButton(value);
					bool isMirage = rtDirector.NanoIR.IsMirage;
					m_p3dTargetList.Visible = m_mode == ArrayType.LINE;
					if (m_p3dGrid != null)
					{
						m_p3dGrid.Visible = m_mode == ArrayType.GRID;
					}
					parameterHyperspectral.Visible = ArrayType.GRID == m_mode && Lorvovia.Config.ConfigFile<ConfigFileNanoIR>.Config.HyperspectraConfig != null;
					m_gbLineParams.Visible = m_mode == ArrayType.LINE;
					m_grpPoints.Visible = m_mode == ArrayType.POINT;
					m_gbMapParams.Visible = m_mode == ArrayType.GRID;
					m_gbResolution.Visible = m_mode == ArrayType.GRID;
					parameterImageEveryN.Visible = arrayController is IArrayController2 && !isMirage;
					parameterAutoDriftCorrect.Visible = arrayController is IArrayController2 && !isMirage;
					parameterGridPattern.Visible = m_mode == ArrayType.GRID && arrayController is IArrayController2;
					parameterGridOrder.Visible = m_mode == ArrayType.GRID;
					// Pairs each control with the row style at the same index, so it depends on
					// the Controls order matching the rows. Visible controls get a 100 percent row
					// and hidden ones AutoSize, which collapses their rows. Controls beyond the
					// last row style are skipped.
					for (int i = 0; i < layoutPanelPointModes.Controls.Count; i++)
					{
						if (i >= layoutPanelPointModes.RowStyles.Count)
						{
							continue;
						}
						Control control = layoutPanelPointModes.Controls[i];
						if (control != null && control.Visible)
						{
							layoutPanelPointModes.RowStyles[i].SizeType = SizeType.Percent;
							layoutPanelPointModes.RowStyles[i].Height = 100f;
						}
						else
						{
							layoutPanelPointModes.RowStyles[i].SizeType = SizeType.AutoSize;
						}
					}
				}
				finally
				{
					layoutPanelPointModes.ResumeLayout();
					tableLayoutPanel1.ResumeLayout();
				}
			}
		}

		/// <summary>
		/// False when the main form has no video control or its camera is not active.
		/// </summary>
		private bool IsCameraInitialized
		{
			get
			{
				VideoCtrl cameraControl = CameraControl;
				if (cameraControl != null)
				{
					return cameraControl.CameraIsActive;
				}
				return false;
			}
		}

		private VideoCtrl CameraControl => Program.TheMainForm.VideoCtrl;

		/// <summary>
		/// Option lists are filled first, then the add-point tool is selected by calling its click
		/// handler with null event args, and only then is saved state restored and the dependent
		/// units, enables and visibility recomputed. Any failure is rethrown wrapped with the
		/// message "Array Tool failed to load".
		/// </summary>
		private void UtilityArray_Load(object sender, EventArgs e)
		{
			try
			{
				LoadPaletteOptions();
				LoadDroplistOptions();
				addPointToolStripButton_Click(addPointToolStripButton, null);
				RegistryRestoreState();
				UpdateStepUnits();
				DoRepeatControlEnables();
				UpdateAdvancedState(m_showAdvanced);
				UpdateControlVisibility();
				// The repeat group starts expanded only when repeats would take effect, which is
				// RepeatCount above 1 outside hyperspectral and Mirage.
				if (RepeatEnabled)
				{
					m_gbRepeat.Expand();
				}
				else
				{
					m_gbRepeat.Collapse();
				}
				// AFM view captures and then freezes scan state, which ScanStateRestore undoes on
				// close; without AFM view, a blank image is used when no camera is active.
				if (m_rbAFMView.Checked)
				{
					AFMCapture();
					ScanStateFreeze();
				}
				else if (IsCameraInitialized)
				{
					OpticalCapture();
				}
				else
				{
					BlankCameraImageCapture();
				}
			}
			catch (Exception innerException)
			{
				throw new Exception("Array Tool failed to load.", innerException);
			}
		}

		/// <summary>
		/// Hyperspectral and IAC2 work are cancelled first, waiting at most 250 ms for the IAC2
		/// worker. If an IArrayController still reports ArrayMode, the close is cancelled.
		/// Otherwise state is saved, height maps are cleared and scan state is restored.
		/// </summary>
		private void UtilityArray_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (IsHyperspectral)
			{
				CancelScan_Hyperspectral();
			}
			if (arrayController is IArrayController2)
			{
				CancelScan_IAC2();
				iac2ThreadComplete.WaitOne(TimeSpan.FromSeconds(0.25));
			}
			if (arrayController is IArrayController && ArrayMode)
			{
				e.Cancel = true;
			}
			else
			{
				RegistrySaveState();
				m_map.ClearHeightMaps();
				ScanStateRestore();
			}
		}

		/// <summary>
		/// Scanning is allowed only when no array is running and the AFM is idle; abort and skip
		/// are available only during an array run.
		/// </summary>
		private void arrayController_EnableControls()
		{
			scanToolStripButton.Enabled = !ArrayMode && !rtDirector.AFM.IsScanning;
			abortToolStripButton.Enabled = ArrayMode;
			btnSkip.Enabled = ArrayMode;
			parameterGridPattern.Enabled = !ArrayMode;
			parameterGridOrder.Enabled = !ArrayMode;
			layoutPanelPointModes.Enabled = !ArrayMode;
			m_rbOptical.Enabled = !ArrayMode;
			m_rbAFMView.Enabled = !ArrayMode;
			m_gbRepeat.Enabled = !ArrayMode;
		}

		/// <summary>
		/// Unlike EnableControls, abort stays enabled only when the event marks the operation as
		/// cancellable.
		/// </summary>
		private void arrayController_DisableControls(object sender, DisableControlsEventArgs e)
		{
			scanToolStripButton.Enabled = false;
			abortToolStripButton.Enabled = ArrayMode && e.IsCancellableOperation;
			btnSkip.Enabled = ArrayMode;
			parameterGridPattern.Enabled = false;
			parameterGridOrder.Enabled = false;
			layoutPanelPointModes.Enabled = false;
			m_rbOptical.Enabled = false;
			m_rbAFMView.Enabled = false;
			m_gbRepeat.Enabled = false;
		}

		/// <summary>
		/// Modes other than GRID, LINE and POINT request nothing.
		/// </summary>
		private void arrayController_ArrayNextScanRequest()
		{
			switch (m_mode)
			{
			case ArrayType.GRID:
				NextGridScanRequest();
				break;
			case ArrayType.LINE:
				NextLineScanRequest();
				break;
			case ArrayType.POINT:
				NextPointScanRequest();
				break;
			}
		}

		/// <summary>
		/// The progress bar advances on every scan. Once the array is complete, array and map modes
		/// are cleared; if it is not complete but an abort was requested, abort cleanup runs
		/// instead.
		/// </summary>
		private void arrayController_ScanComplete()
		{
			StepProgressBar();
			if (ArrayMode)
			{
				if (m_arrayComplete)
				{
					ClearProgressBar();
					ArrayMode = false;
					MapMode = false;
				}
				else if (m_abortScan)
				{
					PostAbortCleanup();
				}
			}
		}

		/// <summary>
		/// Skipping reaches the controller as an abort, so cleanup runs only for a real abort.
		/// </summary>
		private void arrayController_AbortRequest()
		{
			if (ArrayMode && !skipping)
			{
				PostAbortCleanup();
			}
		}

		/// <summary>
		/// The withdraw runs only when the array was not aborted, and it reports errors through its
		/// callback. m_abortScan is set after that check, so the check sees the value from before
		/// completion. The step output and progress bar are reset and the controller is asked to
		/// re-enable controls.
		/// </summary>
		private void arrayController_ArrayComplete()
		{
			m_map.CursorType = (PlotCursorType)3;
			if (WithdrawOnComplete && !m_abortScan)
			{
				rtDirector.AFM.Withdraw(delegate(Exception ex)
				{
					if (ex != null)
					{
						Program.ShowErrorMessage(ex, "Withdraw Error", null, "arrayController_ArrayComplete", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\Controls\\UtilityArray.cs", 832);
					}
				});
				// Scan stays disabled after a withdraw is started.
				scanToolStripButton.Enabled = false;
			}
			m_abortScan = true;
			ClearStepOutput();
			ClearProgressBar();
			if (arrayController is IArrayController)
			{
				(arrayController as IArrayController).DoEnableControls();
			}
		}

		/// <summary>
		/// Handler with no body; scan parameter updates are ignored here.
		/// </summary>
		private void AFM_ScanUpdateEvent(double scanRate, int resolutionX, int resolutionY, double xMin, double xMax, double yMin, double yMax, double scanAngle)
		{
		}

		/// <summary>
		/// Ignored while IAC2 is disabled; otherwise it re-invokes itself on the UI thread, then
		/// disables scanning and changes the map cursor.
		/// </summary>
		private void AFM_ScanStartEvent()
		{
			if (!iac2IsDisabled)
			{
				if (InvokeRequired)
				{
					Invoke(new Action(AFM_ScanStartEvent));
					return;
				}
				scanToolStripButton.Enabled = false;
				m_map.CursorType = (PlotCursorType)0;
			}
		}

		private void AFM_ScanStopEvent()
		{
			if (!iac2IsDisabled)
			{
				if (InvokeRequired)
				{
					Invoke(new Action(AFM_ScanStopEvent));
					return;
				}
				scanToolStripButton.Enabled = true;
			}
		}

		/// <summary>
		/// Any reported IR laser error aborts the running array.
		/// </summary>
		private void NanoIR_IRLaserErrorDetected(object sender, IRLaserErrorEventArgs e)
		{
			AbortScan();
		}

		/// <summary>
		/// Calibration events are forwarded: a cleared calibration clears the one in use and an
		/// accepted one is reloaded.
		/// </summary>
		private void ThermalCal_CalibrationCleared()
		{
			ClearCalibration();
		}

		private void ThermalCal_CalibrationAccepted()
		{
			LoadCalibration();
		}
	}
}
