/*
 * A WinForms parameter panel for fitting y=A sin(Fx+P)+S. It shows the amplitude and phase average
 * and standard deviation, which the owner pushes in through write-only properties. It also lets
 * the user fix a frequency, pick radians or degrees, toggle inverse calculation and request three
 * CSV exports. It does no fitting itself: user actions are forwarded as events or through the base
 * class's FireUpdateParameters. The owner then reads Frequency and Inverse back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

using Lorvovia.Metric;

using Lorvovia.PlugIns;

namespace Lorvovia.PlugIns.Analysis
{
	public class ControlSineFitting : ControlParameters
	{

		/// <summary>
		/// Units
		/// </summary>
		DataUnit m_xUnits, m_yUnits;

		/// <summary>
		/// Output phase difference using inverse
		/// </summary>
		bool m_Inverse;

		/// <summary>
		/// A delegate for inverse options being changed.
		/// </summary>
		public delegate void InverseHandler(ControlParameters sender);
		/// <summary>
		/// An event that clients can use to be notified when inverse options are changed;
		/// </summary>
		public event InverseHandler  InverseCal;

		public delegate void SaveHandler(ControlParameters sender);
		public event SaveHandler SaveCal;

		public delegate void SaveRawHandler(ControlParameters sender);
		public event SaveRawHandler SaveRawCal;

		public delegate void SaveDeltaPhaseHandler(ControlParameters sender);
		public event SaveDeltaPhaseHandler SaveDeltaPhase;

		/// <summary>
		/// isDegrees is true when the Degrees button is checked and false when Radians is.
		/// </summary>
		public delegate void UnitRadioBtnChanged(ControlParameters sender, bool isDegrees);
		public event UnitRadioBtnChanged UnitBtnChanged;

		public event ControlParameters.UpdateVisibilityHandler UpdateInputViewSelectionChanged;

		/// <summary>
		/// Fire InputViewSelectionChanged event
		/// </summary>
		public void FireInputViewSelectionChanged()
		{
			// The null check avoids a NullReferenceException when nothing has subscribed.
			if ( UpdateInputViewSelectionChanged != null ) UpdateInputViewSelectionChanged();
		}

		System.Windows.Forms.CheckBox m_chkInverse;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.GroupBox m_gbAmplitude;
		private System.Windows.Forms.TableLayoutPanel m_tlpAmplitude;
		private System.Windows.Forms.Label m_lblAmpAverage;
		private System.Windows.Forms.Label m_dtbAmpStandardDeviation;
		private System.Windows.Forms.Label m_lblAmpStd;
		private System.Windows.Forms.Label m_dtbAmpAverage;
		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
		private Label m_lblExpression;
		private Button m_btnSaveRaw;
		private Button m_btnSave;
		private Button m_btnSaveDeltaPhase;
		private System.Windows.Forms.GroupBox m_gbUnits;
		private System.Windows.Forms.TableLayoutPanel m_tlpUnits;
		private System.Windows.Forms.RadioButton m_rbtnRadians;
		private System.Windows.Forms.RadioButton m_rbtnDegrees;
		private ToolTip m_toolTip;
		private ToolTip toolTip2;
		private GroupBox m_gbExport;
		private TableLayoutPanel m_tlpExport;
		private GroupBox m_gbPhase;
		private TableLayoutPanel m_tlpPhase;
		private Label m_lblPhaseAverage;
		private Label m_dtbPhaseStandardDeviation;
		private Label m_dtbPhaseAverage;
		private Label m_lblPhaseStd;
		private GroupBox m_gbFrequency;
		private TableLayoutPanel m_tlpFrequency;
		private TextBox m_tbFreq;
		private CheckBox m_cbFixFreq;
		public System.Double? Frequency
		{
			get
			{
				double fr;

				// A value comes back only when the box is checked and the text parses with the
				// invariant culture. For example, checked with "50.5" gives 50.5, while unchecked
				// gives null whatever the text holds, and checked with unparsable text also gives
				// null.
				if ( m_cbFixFreq.Checked && double.TryParse( m_tbFreq.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out fr ) )
					return fr;

				return null;
			}

			set
			{
				// Null only unchecks the box and leaves the old text in place. A value checks the
				// box and writes invariant-culture text so the getter reads it back, e.g. 1.5
				// becomes "1.5". These changes run the CheckedChanged and TextChanged handlers, so
				// FireUpdateParameters can be raised during the set.
				if ( !value.HasValue )
				{
					m_cbFixFreq.Checked = false;
					return;
				}
				m_cbFixFreq.Checked = true;
				m_tbFreq.Text = value.Value.ToString( CultureInfo.InvariantCulture );
			}
		}
		public ControlSineFitting( DataUnit xUnits, DataUnit yUnits )
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_xUnits = new DataUnit( xUnits );
			m_yUnits = new DataUnit( yUnits );

			// subscribe to child control events
			m_chkInverse.CheckedChanged += new EventHandler(m_chkInverse_CheckedChanged);

			// Starts false to match the checkbox, which starts unchecked.
			m_Inverse = false;
		}

		/// <summary>
		/// Inverse Calculation
		/// </summary>
		public bool Inverse
		{
			get
			{
				return m_Inverse;
			}
			set
			{
				// The setter only stores the flag; it neither changes the checkbox nor raises
				// InverseCal, so a caller that needs listeners informed must call FireInverse as
				// well.
				m_Inverse = value;
			}
		}

		/// <summary>
		/// Write-only display setter; it shows the value's ScientificString in its label, replacing
		/// the "0.0" placeholder.
		/// </summary>
		public DataValue Amp_Ave
		{
			set
			{
				m_dtbAmpAverage.Text = value.ScientificString;
			}
		}

		public DataValue Amp_SD
		{
			set
			{
				m_dtbAmpStandardDeviation.Text = value.ScientificString;
			}
		}

		public DataValue Pha_Ave
		{
			set
			{
				m_dtbPhaseAverage.Text = value.ScientificString;
			}
		}

		public DataValue Pha_SD
		{
			set
			{
				m_dtbPhaseStandardDeviation.Text = value.ScientificString;
			}
		}

		private void m_chkInverse_CheckedChanged(object sender, EventArgs e)
		{
			// The flag is copied before firing so InverseCal listeners that read Inverse see the
			// new state.
			Inverse = m_chkInverse.Checked;
			FireInverse();
		}

		private void m_btnSave_Pressed(Object sender, EventArgs e)
		{
			SaveCal?.Invoke(this);
		}

		private void m_btnSaveDeltaPhase_Click(object sender, EventArgs e)
		{
			SaveDeltaPhase?.Invoke(this);
		}

		private void m_btnSaveRaw_Pressed(Object sender, EventArgs e)
		{
			SaveRawCal?.Invoke(this);
		}

		public void FireInverse()
		{
			InverseCal?.Invoke(this);
		}

		private void m_rbtnRadians_CheckedChanged(object sender, EventArgs e)
		{
			// Both radio buttons sit in one panel, so each switch toggles Radians and runs this
			// handler. It reports the Degrees state, which starts checked.
			UnitBtnChanged?.Invoke(this, m_rbtnDegrees.Checked);
		}

		private void m_cbFixFreq_CheckedChanged( object sender, EventArgs e )
		{
			// The text box is editable only while the fix box is checked, and parameters are
			// refreshed in both directions.
			m_tbFreq.Enabled = m_cbFixFreq.Checked;
			FireUpdateParameters();
		}

		private void m_tbFreq_KeyPress( object sender, KeyPressEventArgs e )
		{
			// Printable keys other than digits and '.' are dropped, so signs and exponents cannot
			// be typed. For example, "12.5" can be entered but '-' and 'e' are ignored, and a
			// second '.' is dropped when the text already holds one.
			if ( !Char.IsControl( e.KeyChar ) && !Char.IsDigit( e.KeyChar ) && ( e.KeyChar != '.' ) )
				e.Handled = true;

			// only allow one decimal point
			if ( ( e.KeyChar == '.' ) && ( ( sender as TextBox ).Text.IndexOf( '.' ) > -1 ) )
				e.Handled = true;
		}

		private void m_tbFreq_TextChanged(object sender, EventArgs e)
		{
			FireUpdateParameters();
		}

		private void m_chkShowInput_CheckedChanged(object sender, EventArgs e)
		{
			FireInputViewSelectionChanged();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components such as the tooltip are released only on explicit disposal, not
			// from a finalizer.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_gbAmplitude = new System.Windows.Forms.GroupBox();
			this.m_tlpAmplitude = new System.Windows.Forms.TableLayoutPanel();
			this.m_lblAmpAverage = new System.Windows.Forms.Label();
			this.m_dtbAmpStandardDeviation = new System.Windows.Forms.Label();
			this.m_lblAmpStd = new System.Windows.Forms.Label();
			this.m_dtbAmpAverage = new System.Windows.Forms.Label();
			this.m_gbPhase = new System.Windows.Forms.GroupBox();
			this.m_tlpPhase = new System.Windows.Forms.TableLayoutPanel();
			this.m_lblPhaseAverage = new System.Windows.Forms.Label();
			this.m_dtbPhaseStandardDeviation = new System.Windows.Forms.Label();
			this.m_dtbPhaseAverage = new System.Windows.Forms.Label();
			this.m_lblPhaseStd = new System.Windows.Forms.Label();
			this.m_gbFrequency = new System.Windows.Forms.GroupBox();
			this.m_tlpFrequency = new System.Windows.Forms.TableLayoutPanel();
			this.m_cbFixFreq = new System.Windows.Forms.CheckBox();
			this.m_tbFreq = new System.Windows.Forms.TextBox();
			this.m_gbUnits = new System.Windows.Forms.GroupBox();
			this.m_tlpUnits = new System.Windows.Forms.TableLayoutPanel();
			this.m_rbtnRadians = new System.Windows.Forms.RadioButton();
			this.m_rbtnDegrees = new System.Windows.Forms.RadioButton();
			this.m_gbExport = new System.Windows.Forms.GroupBox();
			this.m_tlpExport = new System.Windows.Forms.TableLayoutPanel();
			this.m_btnSaveRaw = new System.Windows.Forms.Button();
			this.m_btnSave = new System.Windows.Forms.Button();
			this.m_chkInverse = new System.Windows.Forms.CheckBox();
			this.m_lblExpression = new System.Windows.Forms.Label();
			this.m_btnSaveDeltaPhase = new System.Windows.Forms.Button();
			this.m_tableLayoutPanelMain.SuspendLayout();
			this.m_gbAmplitude.SuspendLayout();
			this.m_tlpAmplitude.SuspendLayout();
			this.m_gbPhase.SuspendLayout();
			this.m_tlpPhase.SuspendLayout();
			this.m_gbFrequency.SuspendLayout();
			this.m_tlpFrequency.SuspendLayout();
			this.m_gbUnits.SuspendLayout();
			this.m_tlpUnits.SuspendLayout();
			this.m_gbExport.SuspendLayout();
			this.m_tlpExport.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tableLayoutPanelMain
			// 
			this.m_tableLayoutPanelMain.AutoSize = true;
			this.m_tableLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_tableLayoutPanelMain.ColumnCount = 3;
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanelMain.Controls.Add(this.m_gbAmplitude, 0, 0);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_gbPhase, 0, 1);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_gbFrequency, 1, 1);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_gbUnits, 1, 0);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_gbExport, 2, 0);
			this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
			this.m_tableLayoutPanelMain.RowCount = 2;
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(813, 146);
			this.m_tableLayoutPanelMain.TabIndex = 6;
			// 
			// m_gbAmplitude
			// 
			this.m_gbAmplitude.AutoSize = true;
			this.m_gbAmplitude.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_gbAmplitude.Controls.Add(this.m_tlpAmplitude);
			this.m_gbAmplitude.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_gbAmplitude.Location = new System.Drawing.Point(3, 3);
			this.m_gbAmplitude.Name = "m_gbAmplitude";
			this.m_gbAmplitude.Padding = new System.Windows.Forms.Padding(12, 3, 12, 3);
			this.m_gbAmplitude.Size = new System.Drawing.Size(310, 67);
			this.m_gbAmplitude.TabIndex = 6;
			this.m_gbAmplitude.TabStop = false;
			this.m_gbAmplitude.Text = "Amplitude";
			// 
			// m_tlpAmplitude
			// 
			this.m_tlpAmplitude.AutoSize = true;
			this.m_tlpAmplitude.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_tlpAmplitude.ColumnCount = 2;
			this.m_tlpAmplitude.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpAmplitude.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpAmplitude.Controls.Add(this.m_lblAmpAverage, 0, 0);
			this.m_tlpAmplitude.Controls.Add(this.m_dtbAmpStandardDeviation, 1, 1);
			this.m_tlpAmplitude.Controls.Add(this.m_lblAmpStd, 0, 1);
			this.m_tlpAmplitude.Controls.Add(this.m_dtbAmpAverage, 1, 0);
			this.m_tlpAmplitude.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tlpAmplitude.Location = new System.Drawing.Point(12, 16);
			this.m_tlpAmplitude.Name = "m_tlpAmplitude";
			this.m_tlpAmplitude.RowCount = 2;
			this.m_tlpAmplitude.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpAmplitude.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpAmplitude.Size = new System.Drawing.Size(286, 48);
			this.m_tlpAmplitude.TabIndex = 4;
			// 
			// m_lblAmpAverage
			// 
			this.m_lblAmpAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblAmpAverage.AutoSize = true;
			this.m_lblAmpAverage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblAmpAverage.Location = new System.Drawing.Point(0, 0);
			this.m_lblAmpAverage.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.m_lblAmpAverage.Name = "m_lblAmpAverage";
			this.m_lblAmpAverage.Size = new System.Drawing.Size(145, 22);
			this.m_lblAmpAverage.TabIndex = 0;
			this.m_lblAmpAverage.Text = "Average";
			// 
			// m_dtbAmpStandardDeviation
			// 
			this.m_dtbAmpStandardDeviation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_dtbAmpStandardDeviation.AutoSize = true;
			this.m_dtbAmpStandardDeviation.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.m_dtbAmpStandardDeviation.Location = new System.Drawing.Point(151, 22);
			this.m_dtbAmpStandardDeviation.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.m_dtbAmpStandardDeviation.MinimumSize = new System.Drawing.Size(135, 0);
			this.m_dtbAmpStandardDeviation.Name = "m_dtbAmpStandardDeviation";
			this.m_dtbAmpStandardDeviation.Size = new System.Drawing.Size(135, 20);
			this.m_dtbAmpStandardDeviation.TabIndex = 3;
			this.m_dtbAmpStandardDeviation.Text = "0.0";
			this.m_dtbAmpStandardDeviation.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_lblAmpStd
			// 
			this.m_lblAmpStd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblAmpStd.AutoSize = true;
			this.m_lblAmpStd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.m_lblAmpStd.Location = new System.Drawing.Point(0, 22);
			this.m_lblAmpStd.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.m_lblAmpStd.Name = "m_lblAmpStd";
			this.m_lblAmpStd.Size = new System.Drawing.Size(145, 26);
			this.m_lblAmpStd.TabIndex = 2;
			this.m_lblAmpStd.Text = "Standard Deviation";
			// 
			// m_dtbAmpAverage
			// 
			this.m_dtbAmpAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_dtbAmpAverage.AutoSize = true;
			this.m_dtbAmpAverage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.m_dtbAmpAverage.Location = new System.Drawing.Point(151, 0);
			this.m_dtbAmpAverage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
			this.m_dtbAmpAverage.MinimumSize = new System.Drawing.Size(135, 0);
			this.m_dtbAmpAverage.Name = "m_dtbAmpAverage";
			this.m_dtbAmpAverage.Size = new System.Drawing.Size(135, 20);
			this.m_dtbAmpAverage.TabIndex = 1;
			this.m_dtbAmpAverage.Text = "0.0";
			this.m_dtbAmpAverage.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_gbPhase
			// 
			this.m_gbPhase.AutoSize = true;
			this.m_gbPhase.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_gbPhase.Controls.Add(this.m_tlpPhase);
			this.m_gbPhase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_gbPhase.Location = new System.Drawing.Point(3, 76);
			this.m_gbPhase.Name = "m_gbPhase";
			this.m_gbPhase.Padding = new System.Windows.Forms.Padding(12, 3, 12, 3);
			this.m_gbPhase.Size = new System.Drawing.Size(310, 67);
			this.m_gbPhase.TabIndex = 10;
			this.m_gbPhase.TabStop = false;
			this.m_gbPhase.Text = "Phase";
			// 
			// m_tlpPhase
			// 
			this.m_tlpPhase.AutoSize = true;
			this.m_tlpPhase.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_tlpPhase.ColumnCount = 2;
			this.m_tlpPhase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpPhase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpPhase.Controls.Add(this.m_lblPhaseAverage, 0, 0);
			this.m_tlpPhase.Controls.Add(this.m_dtbPhaseStandardDeviation, 1, 1);
			this.m_tlpPhase.Controls.Add(this.m_dtbPhaseAverage, 1, 0);
			this.m_tlpPhase.Controls.Add(this.m_lblPhaseStd, 0, 1);
			this.m_tlpPhase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tlpPhase.Location = new System.Drawing.Point(12, 16);
			this.m_tlpPhase.Name = "m_tlpPhase";
			this.m_tlpPhase.RowCount = 2;
			this.m_tlpPhase.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpPhase.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpPhase.Size = new System.Drawing.Size(286, 48);
			this.m_tlpPhase.TabIndex = 4;
			// 
			// m_lblPhaseAverage
			// 
			this.m_lblPhaseAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblPhaseAverage.AutoSize = true;
			this.m_lblPhaseAverage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.m_lblPhaseAverage.Location = new System.Drawing.Point(0, 0);
			this.m_lblPhaseAverage.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.m_lblPhaseAverage.Name = "m_lblPhaseAverage";
			this.m_lblPhaseAverage.Size = new System.Drawing.Size(145, 22);
			this.m_lblPhaseAverage.TabIndex = 0;
			this.m_lblPhaseAverage.Text = "Average";
			// 
			// m_dtbPhaseStandardDeviation
			// 
			this.m_dtbPhaseStandardDeviation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_dtbPhaseStandardDeviation.AutoSize = true;
			this.m_dtbPhaseStandardDeviation.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.m_dtbPhaseStandardDeviation.Location = new System.Drawing.Point(151, 22);
			this.m_dtbPhaseStandardDeviation.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.m_dtbPhaseStandardDeviation.MinimumSize = new System.Drawing.Size(135, 0);
			this.m_dtbPhaseStandardDeviation.Name = "m_dtbPhaseStandardDeviation";
			this.m_dtbPhaseStandardDeviation.Size = new System.Drawing.Size(135, 20);
			this.m_dtbPhaseStandardDeviation.TabIndex = 3;
			this.m_dtbPhaseStandardDeviation.Text = "0.0";
			this.m_dtbPhaseStandardDeviation.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_dtbPhaseAverage
			// 
			this.m_dtbPhaseAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_dtbPhaseAverage.AutoSize = true;
			this.m_dtbPhaseAverage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.m_dtbPhaseAverage.Location = new System.Drawing.Point(151, 0);
			this.m_dtbPhaseAverage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
			this.m_dtbPhaseAverage.MinimumSize = new System.Drawing.Size(135, 0);
			this.m_dtbPhaseAverage.Name = "m_dtbPhaseAverage";
			this.m_dtbPhaseAverage.Size = new System.Drawing.Size(135, 20);
			this.m_dtbPhaseAverage.TabIndex = 1;
			this.m_dtbPhaseAverage.Text = "0.0";
			this.m_dtbPhaseAverage.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_lblPhaseStd
			// 
			this.m_lblPhaseStd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblPhaseStd.AutoSize = true;
			this.m_lblPhaseStd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.m_lblPhaseStd.Location = new System.Drawing.Point(0, 22);
			this.m_lblPhaseStd.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.m_lblPhaseStd.Name = "m_lblPhaseStd";
			this.m_lblPhaseStd.Size = new System.Drawing.Size(145, 26);
			this.m_lblPhaseStd.TabIndex = 2;
			this.m_lblPhaseStd.Text = "Standard Deviation";
			// 
			// m_gbFrequency
			// 
			this.m_gbFrequency.AutoSize = true;
			this.m_gbFrequency.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_gbFrequency.Controls.Add(this.m_tlpFrequency);
			this.m_gbFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_gbFrequency.Location = new System.Drawing.Point(319, 76);
			this.m_gbFrequency.Name = "m_gbFrequency";
			this.m_gbFrequency.Padding = new System.Windows.Forms.Padding(12, 3, 12, 3);
			this.m_gbFrequency.Size = new System.Drawing.Size(172, 67);
			this.m_gbFrequency.TabIndex = 17;
			this.m_gbFrequency.TabStop = false;
			this.m_gbFrequency.Text = "Enforce Frequency";
			// 
			// m_tlpFrequency
			// 
			this.m_tlpFrequency.AutoSize = true;
			this.m_tlpFrequency.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_tlpFrequency.ColumnCount = 2;
			this.m_tlpFrequency.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpFrequency.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpFrequency.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tlpFrequency.Controls.Add(this.m_cbFixFreq, 0, 0);
			this.m_tlpFrequency.Controls.Add(this.m_tbFreq, 1, 0);
			this.m_tlpFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tlpFrequency.Location = new System.Drawing.Point(12, 16);
			this.m_tlpFrequency.Name = "m_tlpFrequency";
			this.m_tlpFrequency.RowCount = 1;
			this.m_tlpFrequency.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpFrequency.Size = new System.Drawing.Size(148, 48);
			this.m_tlpFrequency.TabIndex = 4;
			// 
			// m_cbFixFreq
			// 
			this.m_cbFixFreq.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_cbFixFreq.AutoSize = true;
			this.m_cbFixFreq.Location = new System.Drawing.Point(3, 3);
			this.m_cbFixFreq.Name = "m_cbFixFreq";
			this.m_cbFixFreq.Size = new System.Drawing.Size(76, 17);
			this.m_cbFixFreq.TabIndex = 4;
			this.m_cbFixFreq.Text = "Frequency";
			this.m_toolTip.SetToolTip(this.m_cbFixFreq, "Check to enforce specific frequency");
			this.m_cbFixFreq.UseVisualStyleBackColor = true;
			this.m_cbFixFreq.CheckedChanged += new System.EventHandler(this.m_cbFixFreq_CheckedChanged);
			// 
			// m_tbFreq
			// 
			this.m_tbFreq.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_tbFreq.Enabled = false;
			this.m_tbFreq.Location = new System.Drawing.Point(85, 3);
			this.m_tbFreq.Name = "m_tbFreq";
			this.m_tbFreq.Size = new System.Drawing.Size(60, 20);
			this.m_tbFreq.TabIndex = 5;
			this.m_toolTip.SetToolTip(this.m_tbFreq, "Clear to set auto frequency");
			this.m_tbFreq.TextChanged += new System.EventHandler(this.m_tbFreq_TextChanged);
			this.m_tbFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tbFreq_KeyPress);
			// 
			// m_gbUnits
			// 
			this.m_gbUnits.AutoSize = true;
			this.m_gbUnits.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_gbUnits.Controls.Add(this.m_tlpUnits);
			this.m_gbUnits.Location = new System.Drawing.Point(319, 3);
			this.m_gbUnits.Name = "m_gbUnits";
			this.m_gbUnits.Size = new System.Drawing.Size(77, 65);
			this.m_gbUnits.TabIndex = 14;
			this.m_gbUnits.TabStop = false;
			this.m_gbUnits.Text = "Units";
			// 
			// m_tlpUnits
			// 
			this.m_tlpUnits.AutoSize = true;
			this.m_tlpUnits.ColumnCount = 1;
			this.m_tlpUnits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpUnits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tlpUnits.Controls.Add(this.m_rbtnRadians, 0, 0);
			this.m_tlpUnits.Controls.Add(this.m_rbtnDegrees, 0, 1);
			this.m_tlpUnits.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tlpUnits.Location = new System.Drawing.Point(3, 16);
			this.m_tlpUnits.Name = "m_tlpUnits";
			this.m_tlpUnits.RowCount = 2;
			this.m_tlpUnits.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.m_tlpUnits.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.m_tlpUnits.Size = new System.Drawing.Size(71, 46);
			this.m_tlpUnits.TabIndex = 0;
			// 
			// m_rbtnRadians
			// 
			this.m_rbtnRadians.AutoSize = true;
			this.m_rbtnRadians.Location = new System.Drawing.Point(3, 3);
			this.m_rbtnRadians.Name = "m_rbtnRadians";
			this.m_rbtnRadians.Size = new System.Drawing.Size(64, 17);
			this.m_rbtnRadians.TabIndex = 0;
			this.m_rbtnRadians.Text = "Radians";
			this.m_rbtnRadians.UseVisualStyleBackColor = true;
			this.m_rbtnRadians.CheckedChanged += new System.EventHandler(this.m_rbtnRadians_CheckedChanged);
			// 
			// m_rbtnDegrees
			// 
			this.m_rbtnDegrees.AutoSize = true;
			this.m_rbtnDegrees.Checked = true;
			this.m_rbtnDegrees.Location = new System.Drawing.Point(3, 26);
			this.m_rbtnDegrees.Name = "m_rbtnDegrees";
			this.m_rbtnDegrees.Size = new System.Drawing.Size(65, 17);
			this.m_rbtnDegrees.TabIndex = 1;
			this.m_rbtnDegrees.TabStop = true;
			this.m_rbtnDegrees.Text = "Degrees";
			this.m_rbtnDegrees.UseVisualStyleBackColor = true;
			// 
			// m_gbExport
			// 
			this.m_gbExport.Controls.Add(this.m_tlpExport);
			this.m_gbExport.Location = new System.Drawing.Point(497, 3);
			this.m_gbExport.Name = "m_gbExport";
			this.m_tableLayoutPanelMain.SetRowSpan(this.m_gbExport, 2);
			this.m_gbExport.Size = new System.Drawing.Size(313, 138);
			this.m_gbExport.TabIndex = 16;
			this.m_gbExport.TabStop = false;
			this.m_gbExport.Text = "Export to CSV";
			// 
			// m_tlpExport
			// 
			this.m_tlpExport.ColumnCount = 2;
			this.m_tlpExport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpExport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpExport.Controls.Add(this.m_btnSaveRaw, 0, 0);
			this.m_tlpExport.Controls.Add(this.m_btnSave, 0, 1);
			this.m_tlpExport.Controls.Add(this.m_chkInverse, 1, 1);
			this.m_tlpExport.Controls.Add(this.m_lblExpression, 1, 0);
			this.m_tlpExport.Controls.Add(this.m_btnSaveDeltaPhase, 0, 2);
			this.m_tlpExport.Location = new System.Drawing.Point(6, 16);
			this.m_tlpExport.Name = "m_tlpExport";
			this.m_tlpExport.RowCount = 3;
			this.m_tlpExport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.m_tlpExport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.m_tlpExport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.m_tlpExport.Size = new System.Drawing.Size(296, 100);
			this.m_tlpExport.TabIndex = 0;
			// 
			// m_btnSaveRaw
			// 
			this.m_btnSaveRaw.AccessibleDescription = "Save A, F, P, S";
			this.m_btnSaveRaw.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.m_btnSaveRaw.AutoSize = true;
			this.m_btnSaveRaw.Location = new System.Drawing.Point(20, 3);
			this.m_btnSaveRaw.Name = "m_btnSaveRaw";
			this.m_btnSaveRaw.Size = new System.Drawing.Size(120, 23);
			this.m_btnSaveRaw.TabIndex = 2;
			this.m_btnSaveRaw.Text = "Export Fit";
			this.m_toolTip.SetToolTip(this.m_btnSaveRaw, "Export Fit Parameters for all signals");
			this.m_btnSaveRaw.UseVisualStyleBackColor = true;
			this.m_btnSaveRaw.Click += new System.EventHandler(this.m_btnSaveRaw_Pressed);
			// 
			// m_btnSave
			// 
			this.m_btnSave.AccessibleDescription = "Save Amplitude Ratio, Phase Difference";
			this.m_btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.m_btnSave.Location = new System.Drawing.Point(20, 33);
			this.m_btnSave.Name = "m_btnSave";
			this.m_btnSave.Size = new System.Drawing.Size(120, 23);
			this.m_btnSave.TabIndex = 9;
			this.m_btnSave.Text = "Export SNOM Data";
			this.m_toolTip.SetToolTip(this.m_btnSave, "Export Pairwise Amplitude-Ratio and Phase-Difference to CSV");
			this.m_btnSave.UseVisualStyleBackColor = true;
			this.m_btnSave.Click += new System.EventHandler(this.m_btnSave_Pressed);
			// 
			// m_chkInverse
			// 
			this.m_chkInverse.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_chkInverse.AutoSize = true;
			this.m_chkInverse.Location = new System.Drawing.Point(164, 33);
			this.m_chkInverse.Name = "m_chkInverse";
			this.m_chkInverse.Size = new System.Drawing.Size(129, 24);
			this.m_chkInverse.TabIndex = 8;
			this.m_chkInverse.Text = "Inverse Calculation";
			this.m_toolTip.SetToolTip(this.m_chkInverse, "Inverse for reverse order of sample-reference");
			this.m_chkInverse.UseVisualStyleBackColor = true;
			this.m_chkInverse.CheckedChanged += new System.EventHandler(this.m_chkInverse_CheckedChanged);
			this.m_chkInverse.Click += new System.EventHandler(this.m_chkInverse_CheckedChanged);
			// 
			// m_lblExpression
			// 
			this.m_lblExpression.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblExpression.AutoSize = true;
			this.m_lblExpression.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.m_lblExpression.Location = new System.Drawing.Point(161, 0);
			this.m_lblExpression.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
			this.m_lblExpression.MinimumSize = new System.Drawing.Size(135, 0);
			this.m_lblExpression.Name = "m_lblExpression";
			this.m_lblExpression.Size = new System.Drawing.Size(135, 28);
			this.m_lblExpression.TabIndex = 1;
			this.m_lblExpression.Text = "y=Asin(Fx+P)+S";
			this.m_lblExpression.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_btnSaveDeltaPhase
			// 
			this.m_btnSaveDeltaPhase.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.m_btnSaveDeltaPhase.Location = new System.Drawing.Point(20, 68);
			this.m_btnSaveDeltaPhase.Name = "m_btnSaveDeltaPhase";
			this.m_btnSaveDeltaPhase.Size = new System.Drawing.Size(120, 23);
			this.m_btnSaveDeltaPhase.TabIndex = 0;
			this.m_btnSaveDeltaPhase.Text = "Export Delta Phase";
			this.m_toolTip.SetToolTip(this.m_btnSaveDeltaPhase, "Export Consecutive and Wrapped Phase-Difference to CSV");
			this.m_btnSaveDeltaPhase.UseVisualStyleBackColor = true;
			this.m_btnSaveDeltaPhase.Click += new System.EventHandler(this.m_btnSaveDeltaPhase_Click);
			// 
			// ControlSineFitting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.m_tableLayoutPanelMain);
			this.Name = "ControlSineFitting";
			this.Size = new System.Drawing.Size(813, 146);
			this.m_tableLayoutPanelMain.ResumeLayout(false);
			this.m_tableLayoutPanelMain.PerformLayout();
			this.m_gbAmplitude.ResumeLayout(false);
			this.m_gbAmplitude.PerformLayout();
			this.m_tlpAmplitude.ResumeLayout(false);
			this.m_tlpAmplitude.PerformLayout();
			this.m_gbPhase.ResumeLayout(false);
			this.m_gbPhase.PerformLayout();
			this.m_tlpPhase.ResumeLayout(false);
			this.m_tlpPhase.PerformLayout();
			this.m_gbFrequency.ResumeLayout(false);
			this.m_gbFrequency.PerformLayout();
			this.m_tlpFrequency.ResumeLayout(false);
			this.m_tlpFrequency.PerformLayout();
			this.m_gbUnits.ResumeLayout(false);
			this.m_gbUnits.PerformLayout();
			this.m_tlpUnits.ResumeLayout(false);
			this.m_tlpUnits.PerformLayout();
			this.m_gbExport.ResumeLayout(false);
			this.m_tlpExport.ResumeLayout(false);
			this.m_tlpExport.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
