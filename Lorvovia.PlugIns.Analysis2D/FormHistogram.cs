/*
 * Hosts a height-map plot view under a tool strip where the user picks one plot tool at a time,
 * and passes the command buttons on to subscribers as events. Each tool click sets the view's
 * CursorType, then UpdateToolbarState works out Clear and Clear All from that cursor type and the
 * selection count, and finally DoSelectToolstripButton checks only the matching button. Plot
 * select and deselect callbacks keep the selection count. Saved state is restored at construction
 * and saved on closing, keyed by the plug-in's runtime type name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis2D
{
  public class FormHistogram : PlugIns.PlugInForm
  {
    /// <summary>
    /// Owning plug-in; the form only consults it when resetting zoom and pan, and only if it
    /// implements IResetZoomPan.
    /// </summary>
    private PlugIn m_plugIn;
    /// <summary>
    /// Key for saving and restoring state; it is the type name, so every form for the same plug-in
    /// class shares one saved state.
    /// </summary>
    private string m_pluginName;
    public System.Windows.Forms.Button m_btnOK;
    public System.Windows.Forms.GroupBox m_grpData;
    public System.Windows.Forms.GroupBox m_grpStats;
    public ControlHeightMapView m_hMapView;
    private System.Windows.Forms.ToolStrip m_toolStrip;
    private System.Windows.Forms.ToolStripButton m_tsBtnPoint;
    private System.Windows.Forms.ToolStripButton m_tsBtnRuler;
    private System.Windows.Forms.ToolStripButton m_tsBtnPan;
    private System.Windows.Forms.ToolStripButton m_tsBtnZoom;
    private System.Windows.Forms.ToolStripButton m_tsBtnResetZoomPan;


    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton m_tsBtnSelect;
    private System.Windows.Forms.ToolStripButton m_tsBtnClear;
    private System.Windows.Forms.ToolStripButton m_tsBtnClearAll;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripButton m_tsBtnPrint;
    private System.Windows.Forms.ToolStripButton m_tsBtnExportImage;
    private System.Windows.Forms.ToolStripButton m_tsBtnLine;
    private System.Windows.Forms.ToolStripButton m_tsBtnExportCSV;
    private System.Windows.Forms.ToolStripButton m_tsBtnShowFFT;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    public  System.Windows.Forms.TableLayoutPanel layoutPanel;
    public  System.Windows.Forms.TableLayoutPanel layoutPanelParameters;
    public  System.Windows.Forms.TableLayoutPanel layoutPanelButtons;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.ToolStripButton m_tsBtnCursor;
    /// <summary>
    /// Each event is raised through a matching Do method that does nothing when there are no
    /// subscribers.
    /// </summary>
    public event EventHandler OnClearClicked;
    public event EventHandler OnClearAllClicked;
    public event EventHandler OnExportImageClicked;
    public event EventHandler OnPrintClicked;
    public event EventHandler OnExportCSVClicked;
    public event EventHandler OnShowFFTClicked;
    public event EventHandler OnCursorClicked;
    public event EventHandler OnZoomClicked;
    public event EventHandler OnPointerClicked;

    public FormHistogram(PlugIn plugIn)
    {
      m_plugIn = plugIn;
      // Dereferences plugIn at once, so a null plug-in throws here.
      m_pluginName = m_plugIn.GetType().Name;
      // Must run before the state restore and the Plot subscriptions, because it creates
      // m_hMapView and the other controls.
      InitializeComponent();
      RegistryRestoreState(m_pluginName);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(FormHistogram_FormClosing);

      // These two handlers are the only places that change m_selectionCount besides the
      // SelectionCount setter.
      m_hMapView.Plot.PlotObjectSelected += new Lorvovia.Plot.PlotObjectSelectedHandler(Plot_PlotObjectSelected);
      m_hMapView.Plot.PlotObjectDeselected += new Lorvovia.Plot.PlotObjectDeselectedHandler(Plot_PlotObjectDeselected);
    }

    private void FormHistogram_FormClosing(object sender, FormClosingEventArgs e)
    {
      RegistrySaveState(m_pluginName);
    }

    /// <summary>
    /// Sets OK and closes. The button is also the form's CancelButton, so Escape reaches this same
    /// handler.
    /// </summary>
    private void m_btnOK_Click(object sender, System.EventArgs e)
    {
      DialogResult = System.Windows.Forms.DialogResult.OK;
      Close();
    }

    private void FormHistogram_Resize(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// On first load the view leaves the designer's Default cursor type for Pointer, and
    /// OnPointerClicked fires with a null sender and args.
    /// </summary>
    private void FormHistogram_Load(object sender, System.EventArgs e)
    {
      FormHistogram_Resize(null, null);

      // Select the pointer tool as the default tool
      m_tsBtnPoint_Click(null, null);
    }

    /// <summary>
    /// Counts selected plot objects by +1 per select and -1 per deselect, with no clamping. Only
    /// its test against zero is used, to enable Clear.
    /// </summary>
    private int m_selectionCount = 0;

    private void Plot_PlotObjectSelected(Lorvovia.Plot.PlotObject obj)
    {
      m_selectionCount++;
      UpdateToolbarState();

    }

    private void Plot_PlotObjectDeselected(Lorvovia.Plot.PlotObject obj)
    {
      m_selectionCount--;
      UpdateToolbarState();
    }

    /// <summary>
    /// The setter lets callers resync the count, for example to 0 after clearing, and refreshes the
    /// toolbar right away.
    /// </summary>
    public int SelectionCount
    {
      get
      {
        return m_selectionCount;
      }
      set
      {
        m_selectionCount = value;
        UpdateToolbarState();
      }
    }


    /// <summary>
    /// Each Do method checks for subscribers and then forwards the original sender and args
    /// unchanged.
    /// </summary>
    private void DoClearClicked(object sender, EventArgs e)
    {
      if (OnClearClicked != null)
      {
        OnClearClicked(sender, e);
      }
    }

    private void DoClearAllClicked(object sender, EventArgs e)
    {
      if (OnClearAllClicked != null)
      {
        OnClearAllClicked(sender, e);
      }
    }

    private void DoExportImageClicked(object sender, EventArgs e)
    {
      if (OnExportImageClicked != null)
      {
        OnExportImageClicked(sender, e);
      }
    }

    private void DoPrintClicked(object sender, EventArgs e)
    {
      if (OnPrintClicked != null)
      {
        OnPrintClicked(sender, e);
      }
    }

    private void DoExportCSVClicked(object sender, EventArgs e)
    {
      if (OnExportCSVClicked != null)
      {
        OnExportCSVClicked(sender, e);
      }
    }

    private void DoShowFFTClicked(object sender, EventArgs e)
    {
      if (OnShowFFTClicked != null)
      {
        OnShowFFTClicked(sender, e);
      }
    }

    private void DoCursorClicked(object sender, EventArgs e)
    {
      if (OnCursorClicked != null)
      {
        OnCursorClicked(sender, e);
      }
    }

    /// <summary>
    /// Public, so outside code can raise OnZoomClicked without changing the cursor type or button
    /// checks.
    /// </summary>
    public void DoZoomClicked(object sender, EventArgs e)
    {
      if (OnZoomClicked != null)
      {
        OnZoomClicked(sender, e);
      }
    }

    /// <summary>
    /// Public counterpart for OnPointerClicked; like DoZoomClicked, it leaves the tool state as it
    /// is.
    /// </summary>
    public void DoPoiterClicked(object sender, EventArgs e)
    {
      if (OnPointerClicked != null)
      {
        OnPointerClicked(sender, e);
      }
    }


    /// <summary>
    /// Showing or hiding the Line tool does the same to Show FFT. The separator stays visible while
    /// either Line or Select is shown; it hides only when both are false.
    /// </summary>
    public bool CanSelectLine
    {
      get
      {
        return m_tsBtnLine.Visible;
      }
      set
      {
        m_tsBtnLine.Visible = value;
        // always show the FFT button with Line tool
        m_tsBtnShowFFT.Visible = value;
        toolStripSeparator1.Visible = (m_tsBtnLine.Visible || m_tsBtnSelect.Visible);
      }
    }

    public bool CanSelectRect
    {
      get
      {
        return m_tsBtnSelect.Visible;
      }
      set
      {
        m_tsBtnSelect.Visible = value;
        toolStripSeparator1.Visible = (m_tsBtnLine.Visible || m_tsBtnSelect.Visible);
      }
    }

    /// <summary>
    /// Routes through the click handlers so that a tool chosen in code matches a user click,
    /// including the events that Pointer and Zoom raise. Any other cursor type is set directly, and
    /// passing null to DoSelectToolstripButton unchecks every tool button.
    /// </summary>
    public void SelectTool(Lorvovia.Plot.PlotCursorType plotCursorType)
    {
      switch (plotCursorType)
      {
        case Lorvovia.Plot.PlotCursorType.Pointer:
          m_tsBtnPoint_Click(null, null);
          break;
        case Lorvovia.Plot.PlotCursorType.Ruler:
          m_tsBtnRuler_Click(null, null);
          break;
        case Lorvovia.Plot.PlotCursorType.Pan:
          m_tsBtnPan_Click(null, null);
          break;
        case Lorvovia.Plot.PlotCursorType.Zoom:
          m_tsBtnZoom_Click(null, null);
          break;
        case Lorvovia.Plot.PlotCursorType.Line:
          m_tsBtnLine_Click(null, null);
          break;
        case Lorvovia.Plot.PlotCursorType.Select:
          m_tsBtnSelect_Click(null, null);
          break;
        default:
          m_hMapView.CursorType = plotCursorType;
          UpdateToolbarState();
          DoSelectToolstripButton(null);
          break;
      }
    }

    /// <summary>
    /// Clear and Clear All are visible only in Select or Line mode, and Clear is enabled only when
    /// the count is above zero. For example, Line mode with a count of 0 shows both buttons, with
    /// Clear disabled and Clear All enabled.
    /// </summary>
    private void UpdateToolbarState()
    {
      bool canSelect = Lorvovia.Plot.PlotCursorType.Select == m_hMapView.CursorType;
      bool canLine = Lorvovia.Plot.PlotCursorType.Line == m_hMapView.CursorType;
      m_tsBtnClear.Visible = (canSelect || canLine);
      m_tsBtnClearAll.Visible = (canSelect || canLine);
      m_tsBtnClear.Enabled = (m_selectionCount > 0);
    }
    #region Select Toolbar Items on button click

    private void DoSelectToolstripButton(object selected)
    {
      ProcessButtonState(m_tsBtnPoint, selected);
      ProcessButtonState(m_tsBtnRuler, selected);
      ProcessButtonState(m_tsBtnPan, selected);
      ProcessButtonState(m_tsBtnZoom, selected);
      ProcessButtonState(m_tsBtnLine, selected);
      ProcessButtonState(m_tsBtnSelect, selected);
    }

    /// <summary>
    /// Compares by reference, so only the button passed as selected gets checked and null unchecks
    /// all of them.
    /// </summary>
    private void ProcessButtonState(ToolStripButton button, object selected)
    {
      button.Checked = button == selected;
    }

    #endregion

    /// <summary>
    /// OnPointerClicked fires after CursorType is already Pointer, so subscribers see the new mode.
    /// </summary>
    private void m_tsBtnPoint_Click(object sender, System.EventArgs e)
    {
      m_hMapView.CursorType = Lorvovia.Plot.PlotCursorType.Pointer;
      DoPoiterClicked(sender, e);
      UpdateToolbarState();
      DoSelectToolstripButton(m_tsBtnPoint);
    }

    private void m_tsBtnRuler_Click(object sender, System.EventArgs e)
    {
      m_hMapView.CursorType = Lorvovia.Plot.PlotCursorType.Ruler;
      UpdateToolbarState();
      DoSelectToolstripButton(m_tsBtnRuler);
    }

    private void m_tsBtnPan_Click(object sender, System.EventArgs e)
    {
      m_hMapView.CursorType = Lorvovia.Plot.PlotCursorType.Pan;
      UpdateToolbarState();
      DoSelectToolstripButton(m_tsBtnPan);
    }

    private void m_tsBtnZoom_Click(object sender, System.EventArgs e)
    {
      m_hMapView.CursorType = Lorvovia.Plot.PlotCursorType.Zoom;
      DoZoomClicked(sender, e);
      UpdateToolbarState();
      DoSelectToolstripButton(m_tsBtnZoom);
    }

    /// <summary>
    /// The plug-in resets its own zoom and pan first, then the view resets its own.
    /// </summary>
    private void m_tsBtnResetZoomPan_Click(object sender, System.EventArgs e)
    {
      if (m_plugIn is IResetZoomPan)
      {
        ((IResetZoomPan)m_plugIn).ResetZoomPan();
      }

      m_hMapView.ResetZoomPan();
      UpdateToolbarState();
    }

    private void m_tsBtnLine_Click(object sender, System.EventArgs e)
    {
      m_hMapView.CursorType = Lorvovia.Plot.PlotCursorType.Line;
      UpdateToolbarState();
      DoSelectToolstripButton(m_tsBtnLine);
    }

    private void m_tsBtnSelect_Click(object sender, System.EventArgs e)
    {
      m_hMapView.CursorType = Lorvovia.Plot.PlotCursorType.Select;
      UpdateToolbarState();
      DoSelectToolstripButton(m_tsBtnSelect);
    }

    /// <summary>
    /// In Select mode the view removes its selected boxes itself. In any mode, including Line,
    /// OnClearClicked is then raised so subscribers can clear their own items.
    /// </summary>
    private void m_tsBtnClear_Click(object sender, System.EventArgs e)
    {
      if (Lorvovia.Plot.PlotCursorType.Select == m_hMapView.CursorType)
      {
        m_hMapView.ClearSelectedBoxes();
      }

      DoClearClicked(sender, e);
    }

    /// <summary>
    /// Same pattern as Clear: the view clears all boxes only in Select mode, and OnClearAllClicked
    /// always fires.
    /// </summary>
    private void m_tsBtnClearAll_Click(object sender, System.EventArgs e)
    {
      if (Lorvovia.Plot.PlotCursorType.Select == m_hMapView.CursorType)
      {
        m_hMapView.ClearBoxes();
      }

      DoClearAllClicked(sender, e);
    }

    private void m_tsBtnPrint_Click(object sender, System.EventArgs e)
    {
      DoPrintClicked(sender, e);
    }

    private void m_tsBtnExportImage_Click(object sender, System.EventArgs e)
    {
      DoExportImageClicked(sender, e);
    }

    private void m_tsBtnExportCSV_Click(object sender, System.EventArgs e)
    {
      DoExportCSVClicked(sender, e);
    }

    private void m_tsBtnShowFFT_Click(object sender, System.EventArgs e)
    {
      DoShowFFTClicked(sender, e);
    }

    private void m_tsBtnCursor_Click(object sender, System.EventArgs e)
    {
      DoCursorClicked(sender, e);
    }

    /// <summary>
    /// Disposes only the designer container here; the child controls belong to the form and are
    /// handled by base.Dispose.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Builds a three-row layout: the tool strip, then the data view above the statistics box, then
    /// the button row holding Close. The item order in the tool strip puts toolStripSeparator1
    /// between the navigation tools and Line and Select, which CanSelectLine and CanSelectRect rely
    /// on.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHistogram));
      this.m_btnOK = new System.Windows.Forms.Button();
      this.m_grpData = new System.Windows.Forms.GroupBox();
      this.m_hMapView = new Lorvovia.PlugIns.Analysis2D.ControlHeightMapView();
      this.m_grpStats = new System.Windows.Forms.GroupBox();
      this.m_toolStrip = new System.Windows.Forms.ToolStrip();
      this.m_tsBtnPoint = new System.Windows.Forms.ToolStripButton();
      this.m_tsBtnRuler = new System.Windows.Forms.ToolStripButton();
      this.m_tsBtnPan = new System.Windows.Forms.ToolStripButton();
      this.m_tsBtnZoom = new System.Windows.Forms.ToolStripButton();
      this.m_tsBtnResetZoomPan = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.m_tsBtnLine = new System.Windows.Forms.ToolStripButton();
      this.m_tsBtnSelect = new System.Windows.Forms.ToolStripButton();
      this.m_tsBtnClear = new System.Windows.Forms.ToolStripButton();
      this.m_tsBtnClearAll = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.m_tsBtnPrint = new System.Windows.Forms.ToolStripButton();
      this.m_tsBtnExportImage = new System.Windows.Forms.ToolStripButton();
      this.m_tsBtnExportCSV = new System.Windows.Forms.ToolStripButton();
      this.m_tsBtnShowFFT = new System.Windows.Forms.ToolStripButton();
      this.m_tsBtnCursor = new System.Windows.Forms.ToolStripButton();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.layoutPanelParameters = new System.Windows.Forms.TableLayoutPanel();
      this.layoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
      this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.m_grpData.SuspendLayout();
      this.m_toolStrip.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.layoutPanelParameters.SuspendLayout();
      this.layoutPanelButtons.SuspendLayout();
      this.layoutPanel.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_btnOK
      // 
      this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.m_btnOK.Location = new System.Drawing.Point(3, 3);
      this.m_btnOK.Name = "m_btnOK";
      this.m_btnOK.Size = new System.Drawing.Size(75, 23);
      this.m_btnOK.TabIndex = 0;
      this.m_btnOK.Text = "Close";
      this.m_btnOK.UseVisualStyleBackColor = true;
      this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
      // 
      // m_grpData
      // 
      this.m_grpData.Controls.Add(this.m_hMapView);
      this.m_grpData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_grpData.Location = new System.Drawing.Point(3, 3);
      this.m_grpData.Name = "m_grpData";
      this.m_grpData.Size = new System.Drawing.Size(858, 386);
      this.m_grpData.TabIndex = 3;
      this.m_grpData.TabStop = false;
      this.m_grpData.Text = "Data";
      // 
      // m_hMapView
      // 
      this.m_hMapView.Contrast = 0D;
      this.m_hMapView.CursorType = Lorvovia.Plot.PlotCursorType.Default;
      this.m_hMapView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_hMapView.Location = new System.Drawing.Point(3, 16);
      this.m_hMapView.Name = "m_hMapView";
      this.m_hMapView.Offset = 0D;
      this.m_hMapView.Size = new System.Drawing.Size(852, 367);
      this.m_hMapView.TabIndex = 1;
      this.m_hMapView.ZRange = 20D;
      this.m_hMapView.ZRangeIsUnsigned = false;
      this.m_hMapView.ZRangeOffset = 0D;
      this.m_hMapView.ZRangeUsesOffset = false;
      // 
      // m_grpStats
      // 
      this.m_grpStats.AutoSize = true;
      this.m_grpStats.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.m_grpStats.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_grpStats.Location = new System.Drawing.Point(3, 395);
      this.m_grpStats.MinimumSize = new System.Drawing.Size(0, 90);
      this.m_grpStats.Name = "m_grpStats";
      this.m_grpStats.Size = new System.Drawing.Size(858, 90);
      this.m_grpStats.TabIndex = 0;
      this.m_grpStats.TabStop = false;
      this.m_grpStats.Text = "Statistics";
      // 
      // m_toolStrip
      // 
      this.m_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsBtnPoint,
            this.m_tsBtnRuler,
            this.m_tsBtnPan,
            this.m_tsBtnZoom,
            this.m_tsBtnResetZoomPan,
            this.toolStripSeparator1,
            this.m_tsBtnLine,
            this.m_tsBtnSelect,
            this.m_tsBtnClear,
            this.m_tsBtnClearAll,
            this.toolStripSeparator3,
            this.m_tsBtnPrint,
            this.m_tsBtnExportImage,
            this.m_tsBtnExportCSV,
            this.m_tsBtnShowFFT,
            this.m_tsBtnCursor});
      this.m_toolStrip.Location = new System.Drawing.Point(0, 0);
      this.m_toolStrip.Name = "m_toolStrip";
      this.m_toolStrip.Size = new System.Drawing.Size(870, 25);
      this.m_toolStrip.TabIndex = 14;
      this.m_toolStrip.Text = "toolStrip1";
      // 
      // m_tsBtnPoint
      // 
      this.m_tsBtnPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_tsBtnPoint.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnPoint.Image")));
      this.m_tsBtnPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_tsBtnPoint.Name = "m_tsBtnPoint";
      this.m_tsBtnPoint.Size = new System.Drawing.Size(23, 22);
      this.m_tsBtnPoint.Text = "Pointer";
      this.m_tsBtnPoint.Click += new System.EventHandler(this.m_tsBtnPoint_Click);
      // 
      // m_tsBtnRuler
      // 
      this.m_tsBtnRuler.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_tsBtnRuler.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnRuler.Image")));
      this.m_tsBtnRuler.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_tsBtnRuler.Name = "m_tsBtnRuler";
      this.m_tsBtnRuler.Size = new System.Drawing.Size(23, 22);
      this.m_tsBtnRuler.Text = "Ruler Tool";
      this.m_tsBtnRuler.Click += new System.EventHandler(this.m_tsBtnRuler_Click);
      // 
      // m_tsBtnPan
      // 
      this.m_tsBtnPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_tsBtnPan.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnPan.Image")));
      this.m_tsBtnPan.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_tsBtnPan.Name = "m_tsBtnPan";
      this.m_tsBtnPan.Size = new System.Drawing.Size(23, 22);
      this.m_tsBtnPan.Text = "Pan";
      this.m_tsBtnPan.Click += new System.EventHandler(this.m_tsBtnPan_Click);
      // 
      // m_tsBtnZoom
      // 
      this.m_tsBtnZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_tsBtnZoom.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnZoom.Image")));
      this.m_tsBtnZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_tsBtnZoom.Name = "m_tsBtnZoom";
      this.m_tsBtnZoom.Size = new System.Drawing.Size(23, 22);
      this.m_tsBtnZoom.Text = "Zoom In";
      this.m_tsBtnZoom.Click += new System.EventHandler(this.m_tsBtnZoom_Click);
      // 
      // m_tsBtnResetZoomPan
      // 
      this.m_tsBtnResetZoomPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_tsBtnResetZoomPan.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnResetZoomPan.Image")));
      this.m_tsBtnResetZoomPan.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_tsBtnResetZoomPan.Name = "m_tsBtnResetZoomPan";
      this.m_tsBtnResetZoomPan.Size = new System.Drawing.Size(23, 22);
      this.m_tsBtnResetZoomPan.Text = "Reset Zoom and Pan";
      this.m_tsBtnResetZoomPan.Click += new System.EventHandler(this.m_tsBtnResetZoomPan_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
      // 
      // m_tsBtnLine
      // 
      this.m_tsBtnLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_tsBtnLine.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnLine.Image")));
      this.m_tsBtnLine.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_tsBtnLine.Name = "m_tsBtnLine";
      this.m_tsBtnLine.Size = new System.Drawing.Size(23, 22);
      this.m_tsBtnLine.Text = "Line Tool";
      this.m_tsBtnLine.Click += new System.EventHandler(this.m_tsBtnLine_Click);
      // 
      // m_tsBtnSelect
      // 
      this.m_tsBtnSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_tsBtnSelect.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnSelect.Image")));
      this.m_tsBtnSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_tsBtnSelect.Name = "m_tsBtnSelect";
      this.m_tsBtnSelect.Size = new System.Drawing.Size(23, 22);
      this.m_tsBtnSelect.Text = "Select Region(s)";
      this.m_tsBtnSelect.Click += new System.EventHandler(this.m_tsBtnSelect_Click);
      // 
      // m_tsBtnClear
      // 
      this.m_tsBtnClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.m_tsBtnClear.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnClear.Image")));
      this.m_tsBtnClear.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_tsBtnClear.Name = "m_tsBtnClear";
      this.m_tsBtnClear.Size = new System.Drawing.Size(38, 22);
      this.m_tsBtnClear.Text = "Clear";
      this.m_tsBtnClear.Click += new System.EventHandler(this.m_tsBtnClear_Click);
      // 
      // m_tsBtnClearAll
      // 
      this.m_tsBtnClearAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.m_tsBtnClearAll.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnClearAll.Image")));
      this.m_tsBtnClearAll.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_tsBtnClearAll.Name = "m_tsBtnClearAll";
      this.m_tsBtnClearAll.Size = new System.Drawing.Size(55, 22);
      this.m_tsBtnClearAll.Text = "Clear All";
      this.m_tsBtnClearAll.Click += new System.EventHandler(this.m_tsBtnClearAll_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
      // 
      // m_tsBtnPrint
      // 
      this.m_tsBtnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_tsBtnPrint.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnPrint.Image")));
      this.m_tsBtnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_tsBtnPrint.Name = "m_tsBtnPrint";
      this.m_tsBtnPrint.Size = new System.Drawing.Size(23, 22);
      this.m_tsBtnPrint.Text = "&Print";
      this.m_tsBtnPrint.Click += new System.EventHandler(this.m_tsBtnPrint_Click);
      // 
      // m_tsBtnExportImage
      // 
      this.m_tsBtnExportImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_tsBtnExportImage.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnExportImage.Image")));
      this.m_tsBtnExportImage.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_tsBtnExportImage.Name = "m_tsBtnExportImage";
      this.m_tsBtnExportImage.Size = new System.Drawing.Size(23, 22);
      this.m_tsBtnExportImage.Text = "Save Image";
      this.m_tsBtnExportImage.ToolTipText = "Save image to file";
      this.m_tsBtnExportImage.Click += new System.EventHandler(this.m_tsBtnExportImage_Click);
      // 
      // m_tsBtnExportCSV
      // 
      this.m_tsBtnExportCSV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_tsBtnExportCSV.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnExportCSV.Image")));
      this.m_tsBtnExportCSV.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_tsBtnExportCSV.Name = "m_tsBtnExportCSV";
      this.m_tsBtnExportCSV.Size = new System.Drawing.Size(23, 22);
      this.m_tsBtnExportCSV.Text = "Export CSV";
      this.m_tsBtnExportCSV.ToolTipText = "Export to CSV";
      this.m_tsBtnExportCSV.Click += new System.EventHandler(this.m_tsBtnExportCSV_Click);
      // 
      // m_tsBtnShowFFT
      // 
      this.m_tsBtnShowFFT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_tsBtnShowFFT.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnShowFFT.Image")));
      this.m_tsBtnShowFFT.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_tsBtnShowFFT.Name = "m_tsBtnShowFFT";
      this.m_tsBtnShowFFT.Size = new System.Drawing.Size(23, 22);
      this.m_tsBtnShowFFT.Text = "Show FFT";
      this.m_tsBtnShowFFT.ToolTipText = "Show FFT of Selected Line";
      this.m_tsBtnShowFFT.Click += new System.EventHandler(this.m_tsBtnShowFFT_Click);
      // 
      // m_tsBtnCursor
      // 
      this.m_tsBtnCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_tsBtnCursor.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnCursor.Image")));
      this.m_tsBtnCursor.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_tsBtnCursor.Name = "m_tsBtnCursor";
      this.m_tsBtnCursor.Size = new System.Drawing.Size(23, 22);
      this.m_tsBtnCursor.Text = "Add Cursor";
      this.m_tsBtnCursor.ToolTipText = "Add a cursor to the histogram";
      this.m_tsBtnCursor.Click += new System.EventHandler(this.m_tsBtnCursor_Click);
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.AutoSize = true;
      this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.layoutPanelParameters, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.m_toolStrip, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.layoutPanel, 0, 1);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 3;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.Size = new System.Drawing.Size(870, 560);
      this.tableLayoutPanel1.TabIndex = 15;
      // 
      // layoutPanelParameters
      // 
      this.layoutPanelParameters.AutoSize = true;
      this.layoutPanelParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.layoutPanelParameters.ColumnCount = 2;
      this.layoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.layoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.layoutPanelParameters.Controls.Add(this.layoutPanelButtons, 1, 0);
      this.layoutPanelParameters.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.layoutPanelParameters.Location = new System.Drawing.Point(0, 516);
      this.layoutPanelParameters.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
      this.layoutPanelParameters.Name = "layoutPanelParameters";
      this.layoutPanelParameters.RowCount = 1;
      this.layoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.layoutPanelParameters.Size = new System.Drawing.Size(867, 41);
      this.layoutPanelParameters.TabIndex = 16;
      // 
      // layoutPanelButtons
      // 
      this.layoutPanelButtons.AutoSize = true;
      this.layoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.layoutPanelButtons.ColumnCount = 4;
      this.layoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.layoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.layoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.layoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.layoutPanelButtons.Controls.Add(this.m_btnOK, 3, 0);
      this.layoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.layoutPanelButtons.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
      this.layoutPanelButtons.Location = new System.Drawing.Point(783, 3);
      this.layoutPanelButtons.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
      this.layoutPanelButtons.Name = "layoutPanelButtons";
      this.layoutPanelButtons.RowCount = 1;
      this.layoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.layoutPanelButtons.Size = new System.Drawing.Size(81, 29);
      this.layoutPanelButtons.TabIndex = 16;
      // 
      // layoutPanel
      // 
      this.layoutPanel.AutoSize = true;
      this.layoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.layoutPanel.ColumnCount = 2;
      this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.layoutPanel.Controls.Add(this.tableLayoutPanel2, 1, 0);
      this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.layoutPanel.Location = new System.Drawing.Point(3, 28);
      this.layoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
      this.layoutPanel.Name = "layoutPanel";
      this.layoutPanel.RowCount = 1;
      this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.layoutPanel.Size = new System.Drawing.Size(864, 488);
      this.layoutPanel.TabIndex = 15;
      // 
      // tableLayoutPanel2
      // 
      this.tableLayoutPanel2.ColumnCount = 1;
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.Controls.Add(this.m_grpData, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.m_grpStats, 0, 1);
      this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      this.tableLayoutPanel2.RowCount = 2;
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel2.Size = new System.Drawing.Size(864, 488);
      this.tableLayoutPanel2.TabIndex = 4;
      // 
      // FormHistogram
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.CancelButton = this.m_btnOK;
      this.ClientSize = new System.Drawing.Size(870, 560);
      this.Controls.Add(this.tableLayoutPanel1);
      this.Name = "FormHistogram";
      this.Text = "Histogram";
      this.Load += new System.EventHandler(this.FormHistogram_Load);
      this.Resize += new System.EventHandler(this.FormHistogram_Resize);
      this.m_grpData.ResumeLayout(false);
      this.m_toolStrip.ResumeLayout(false);
      this.m_toolStrip.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.layoutPanelParameters.ResumeLayout(false);
      this.layoutPanelParameters.PerformLayout();
      this.layoutPanelButtons.ResumeLayout(false);
      this.layoutPanel.ResumeLayout(false);
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
