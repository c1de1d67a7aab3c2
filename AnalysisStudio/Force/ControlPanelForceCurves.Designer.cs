namespace AnalysisStudio.Force
{
	partial class ControlPanelForceCurves
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_statusTimer = new System.Windows.Forms.Timer(this.components);
			this.toolStrip1 = new AnalysisStudio.Controls.ClickToolStrip();
			this.m_toolStripButtonStart = new System.Windows.Forms.ToolStripButton();
			this.m_toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.m_toolStripButtonCapture = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparatorArray = new System.Windows.Forms.ToolStripSeparator();
			this.m_btnArray = new System.Windows.Forms.ToolStripButton();
			this.m_toolStripButtonSettings = new System.Windows.Forms.ToolStripButton();
			this.m_btnStartLaser = new System.Windows.Forms.ToolStripButton();
			this.m_btnStopLaser = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.m_btnAcquire = new System.Windows.Forms.ToolStripButton();
			this.m_tbAcquireCount = new System.Windows.Forms.ToolStripTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.m_gbGeneral = new Lorvovia.Controls.ControlTAGroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.label3 = new System.Windows.Forms.Label();
			this.m_cbChannel0 = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.m_tbResolution = new Lorvovia.Metric.DataTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.m_tbRate = new Lorvovia.Metric.DataTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_tbZRange = new Lorvovia.Metric.DataTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_tbZLimit = new Lorvovia.Metric.DataTextBox();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.labelLaser = new System.Windows.Forms.Label();
			this.m_ledLaser = new Lorvovia.Controls.ControlTAMeterBar();
			this.m_gbScope = new Lorvovia.Controls.ControlTAGroupBox();
			this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
			this.m_paramChannel0 = new System.Windows.Forms.TableLayoutPanel();
			this.linkLabelAdvanced = new System.Windows.Forms.LinkLabel();
			this.m_paramChannel1 = new System.Windows.Forms.TableLayoutPanel();
			this.label13 = new System.Windows.Forms.Label();
			this.m_cbChannel1 = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.m_tbDisplayRange1 = new Lorvovia.Metric.DataTextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.m_tbDisplayCenter1 = new Lorvovia.Metric.DataTextBox();
			this.m_chkAutoRange1 = new System.Windows.Forms.CheckBox();
			this.m_chkAutoCenter1 = new System.Windows.Forms.CheckBox();
			this.m_paramChannel2 = new System.Windows.Forms.TableLayoutPanel();
			this.label16 = new System.Windows.Forms.Label();
			this.m_cbChannel2 = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.m_tbDisplayRange2 = new Lorvovia.Metric.DataTextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.m_tbDisplayCenter2 = new Lorvovia.Metric.DataTextBox();
			this.m_chkAutoRange2 = new System.Windows.Forms.CheckBox();
			this.m_chkAutoCenter2 = new System.Windows.Forms.CheckBox();
			this.m_paramChannel3 = new System.Windows.Forms.TableLayoutPanel();
			this.label19 = new System.Windows.Forms.Label();
			this.m_cbChannel3 = new System.Windows.Forms.ComboBox();
			this.label20 = new System.Windows.Forms.Label();
			this.m_tbDisplayRange3 = new Lorvovia.Metric.DataTextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.m_tbDisplayCenter3 = new Lorvovia.Metric.DataTextBox();
			this.m_chkAutoRange3 = new System.Windows.Forms.CheckBox();
			this.m_chkAutoCenter3 = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.m_gbLimit = new Lorvovia.Controls.ControlTAGroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.m_paramZFbSetpoint = new System.Windows.Forms.TableLayoutPanel();
			this.labelSetpoint = new System.Windows.Forms.Label();
			this.m_tbSetpoint = new Lorvovia.Metric.DataTextBox();
			this.m_paramLimitMode = new System.Windows.Forms.TableLayoutPanel();
			this.label8 = new System.Windows.Forms.Label();
			this.m_cbForceLimitMode = new System.Windows.Forms.ComboBox();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.m_paramMaxDeflection = new System.Windows.Forms.TableLayoutPanel();
			this.label10 = new System.Windows.Forms.Label();
			this.m_tbMaxDeflection = new Lorvovia.Metric.DataTextBox();
			this.m_paramDeflectionDelta = new System.Windows.Forms.TableLayoutPanel();
			this.label9 = new System.Windows.Forms.Label();
			this.m_tbDeflectionDelta = new Lorvovia.Metric.DataTextBox();
			this.m_paramMinAmplitude = new System.Windows.Forms.TableLayoutPanel();
			this.label11 = new System.Windows.Forms.Label();
			this.m_tbMinAmplitude = new Lorvovia.Metric.DataTextBox();
			this.m_paramAmplitudeDelta = new System.Windows.Forms.TableLayoutPanel();
			this.label12 = new System.Windows.Forms.Label();
			this.m_tbAmplitudeDelta = new Lorvovia.Metric.DataTextBox();
			this.m_chkRestoreFeedbackOnStop = new System.Windows.Forms.CheckBox();
			this.m_gbForce = new Lorvovia.Controls.ControlTAGroupBox();
			this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			this.labelTargetDeflection = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.m_tbDisplayRange0 = new Lorvovia.Metric.DataTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.m_tbDisplayCenter0 = new Lorvovia.Metric.DataTextBox();
			this.m_chkAutoRange0 = new System.Windows.Forms.CheckBox();
			this.m_chkAutoCenter0 = new System.Windows.Forms.CheckBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.labelDn0 = new System.Windows.Forms.Label();
			this.labelUp0 = new System.Windows.Forms.Label();
			this.labelDn1 = new System.Windows.Forms.Label();
			this.labelUp1 = new System.Windows.Forms.Label();
			this.labelDn2 = new System.Windows.Forms.Label();
			this.labelUp2 = new System.Windows.Forms.Label();
			this.labelDn3 = new System.Windows.Forms.Label();
			this.labelUp3 = new System.Windows.Forms.Label();
			this.m_labelSetpoint = new System.Windows.Forms.Label();
			this.m_graph = new Lorvovia.Controls.ControlTAGraph();
			this.toolStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.m_gbGeneral.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.m_gbScope.SuspendLayout();
			this.tableLayoutPanel8.SuspendLayout();
			this.m_paramChannel0.SuspendLayout();
			this.m_paramChannel1.SuspendLayout();
			this.m_paramChannel2.SuspendLayout();
			this.m_paramChannel3.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.m_gbLimit.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.m_paramZFbSetpoint.SuspendLayout();
			this.m_paramLimitMode.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.m_paramMaxDeflection.SuspendLayout();
			this.m_paramDeflectionDelta.SuspendLayout();
			this.m_paramMinAmplitude.SuspendLayout();
			this.m_paramAmplitudeDelta.SuspendLayout();
			this.m_gbForce.SuspendLayout();
			this.tableLayoutPanel7.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_toolStripButtonStart,
			this.m_toolStripButtonStop,
			this.toolStripSeparator1,
			this.m_toolStripButtonCapture,
			this.toolStripSeparatorArray,
			this.m_btnArray,
			this.m_toolStripButtonSettings,
			this.m_btnStartLaser,
			this.m_btnStopLaser,
			this.toolStripSeparator2,
			this.m_btnAcquire,
			this.m_tbAcquireCount});
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.TabIndex = 0;
			// 
			// m_toolStripButtonStart
			// 
			this.m_toolStripButtonStart.Name = "m_toolStripButtonStart";
			this.m_toolStripButtonStart.Text = "Start";
			this.m_toolStripButtonStart.Click += new System.EventHandler(this.m_toolStripButtonStart_Click);
			// 
			// m_toolStripButtonStop
			// 
			this.m_toolStripButtonStop.Name = "m_toolStripButtonStop";
			this.m_toolStripButtonStop.Text = "Stop";
			this.m_toolStripButtonStop.Click += new System.EventHandler(this.m_toolStripButtonStop_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// m_toolStripButtonCapture
			// 
			this.m_toolStripButtonCapture.Name = "m_toolStripButtonCapture";
			this.m_toolStripButtonCapture.Text = "Capture";
			this.m_toolStripButtonCapture.Click += new System.EventHandler(this.m_toolStripButtonCapture_Click);
			// 
			// toolStripSeparatorArray
			// 
			this.toolStripSeparatorArray.Name = "toolStripSeparatorArray";
			// 
			// m_btnArray
			// 
			this.m_btnArray.Name = "m_btnArray";
			this.m_btnArray.Text = "Array";
			this.m_btnArray.Click += new System.EventHandler(this.m_btnArray_Click);
			// 
			// m_toolStripButtonSettings
			// 
			this.m_toolStripButtonSettings.Name = "m_toolStripButtonSettings";
			this.m_toolStripButtonSettings.Text = "Settings";
			this.m_toolStripButtonSettings.Click += new System.EventHandler(this.m_toolStripButtonSettings_Click);
			// 
			// m_btnStartLaser
			// 
			this.m_btnStartLaser.Name = "m_btnStartLaser";
			this.m_btnStartLaser.Text = "Start Laser";
			this.m_btnStartLaser.Visible = false;
			this.m_btnStartLaser.Click += new System.EventHandler(this.m_btnStartLaser_Click);
			// 
			// m_btnStopLaser
			// 
			this.m_btnStopLaser.Name = "m_btnStopLaser";
			this.m_btnStopLaser.Text = "Stop Laser";
			this.m_btnStopLaser.Visible = false;
			this.m_btnStopLaser.Click += new System.EventHandler(this.m_btnStopLaser_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// m_btnAcquire
			// 
			this.m_btnAcquire.Name = "m_btnAcquire";
			this.m_btnAcquire.Text = "Acquire";
			this.m_btnAcquire.Click += new System.EventHandler(this.m_btnAcquire_Click);
			// 
			// m_tbAcquireCount
			// 
			this.m_tbAcquireCount.Name = "m_tbAcquireCount";
			this.m_tbAcquireCount.Text = "1";
			this.m_tbAcquireCount.ToolTipText = "Acquire count";
			this.m_tbAcquireCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tbAcquireCount_KeyPress);
			this.m_tbAcquireCount.TextChanged += new System.EventHandler(this.m_tbAcquireCount_TextChanged);
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.AutoSize = true;
			this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panel1.Controls.Add(this.tableLayoutPanel3);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(0, 0, 17, 0);
			this.panel1.TabIndex = 1;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel3.ColumnCount = 1;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.Controls.Add(this.m_gbGeneral, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.m_gbScope, 0, 1);
			this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 2;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.TabIndex = 2;
			// 
			// m_gbGeneral
			// 
			this.m_gbGeneral.AutoSize = true;
			this.m_gbGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_gbGeneral.Controls.Add(this.tableLayoutPanel2);
			this.m_gbGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_gbGeneral.Name = "m_gbGeneral";
			this.m_gbGeneral.TabIndex = 3;
			this.m_gbGeneral.TabStop = false;
			this.m_gbGeneral.Text = "General";
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.Controls.Add(this.label3, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.m_cbChannel0, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.label6, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.m_tbResolution, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this.label5, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.m_tbRate, 1, 2);
			this.tableLayoutPanel2.Controls.Add(this.label2, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this.m_tbZRange, 1, 3);
			this.tableLayoutPanel2.Controls.Add(this.label1, 0, 4);
			this.tableLayoutPanel2.Controls.Add(this.m_tbZLimit, 1, 4);
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel5, 0, 5);
			this.tableLayoutPanel2.SetColumnSpan(this.tableLayoutPanel5, 2);
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 6;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label3.AutoSize = true;
			this.label3.Name = "label3";
			this.label3.TabIndex = 5;
			this.label3.Text = "Channel";
			// 
			// m_cbChannel0
			// 
			this.m_cbChannel0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbChannel0.Name = "m_cbChannel0";
			this.m_cbChannel0.Size = new System.Drawing.Size(100, 21);
			this.m_cbChannel0.TabIndex = 6;
			this.m_cbChannel0.SelectedIndexChanged += new System.EventHandler(this.m_cbChannel0_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label6.AutoSize = true;
			this.label6.Name = "label6";
			this.label6.TabIndex = 7;
			this.label6.Text = "Resolution";
			// 
			// m_tbResolution
			// 
			this.m_tbResolution.DataValue = new Lorvovia.Metric.DataValue("500 pt", 2D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_tbResolution.Name = "m_tbResolution";
			this.m_tbResolution.Size = new System.Drawing.Size(80, 20);
			this.m_tbResolution.TabIndex = 8;
			this.m_tbResolution.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbResolution_ValueUpdated);
			// 
			// label5
			// 
			this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label5.AutoSize = true;
			this.label5.Name = "label5";
			this.label5.TabIndex = 9;
			this.label5.Text = "Rate";
			// 
			// m_tbRate
			// 
			this.m_tbRate.DataValue = new Lorvovia.Metric.DataValue("1 Hz", 0.001D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_tbRate.Name = "m_tbRate";
			this.m_tbRate.Size = new System.Drawing.Size(80, 20);
			this.m_tbRate.TabIndex = 10;
			this.m_tbRate.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbRate_ValueUpdated);
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label2.AutoSize = true;
			this.label2.Name = "label2";
			this.label2.TabIndex = 11;
			this.label2.Text = "Z Range";
			// 
			// m_tbZRange
			// 
			this.m_tbZRange.DataValue = new Lorvovia.Metric.DataValue("1 um") { SignificantDigits = 3 };
			this.m_tbZRange.Name = "m_tbZRange";
			this.m_tbZRange.Size = new System.Drawing.Size(80, 20);
			this.m_tbZRange.TabIndex = 12;
			this.m_tbZRange.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbZRange_ValueUpdated);
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.Name = "label1";
			this.label1.TabIndex = 13;
			this.label1.Text = "Z Limit";
			// 
			// m_tbZLimit
			// 
			this.m_tbZLimit.DataValue = new Lorvovia.Metric.DataValue("0 um") { SignificantDigits = 3 };
			this.m_tbZLimit.Name = "m_tbZLimit";
			this.m_tbZLimit.Size = new System.Drawing.Size(80, 20);
			this.m_tbZLimit.TabIndex = 14;
			this.m_tbZLimit.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbZLimit_ValueUpdated);
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.AutoSize = true;
			this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel5.ColumnCount = 2;
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel5.Controls.Add(this.labelLaser, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.m_ledLaser, 1, 0);
			this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 1;
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel5.TabIndex = 15;
			// 
			// labelLaser
			// 
			this.labelLaser.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelLaser.AutoSize = true;
			this.labelLaser.Name = "labelLaser";
			this.labelLaser.TabIndex = 16;
			this.labelLaser.Text = "Laser";
			// 
			// m_ledLaser
			// 
			this.m_ledLaser.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_ledLaser.Name = "m_ledLaser";
			this.m_ledLaser.Size = new System.Drawing.Size(14, 14);
			this.m_ledLaser.TabIndex = 17;
			// 
			// m_gbScope
			// 
			this.m_gbScope.AutoSize = true;
			this.m_gbScope.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_gbScope.Controls.Add(this.tableLayoutPanel8);
			this.m_gbScope.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_gbScope.Name = "m_gbScope";
			this.m_gbScope.TabIndex = 18;
			this.m_gbScope.TabStop = false;
			this.m_gbScope.Text = "Scope";
			// 
			// tableLayoutPanel8
			// 
			this.tableLayoutPanel8.AutoSize = true;
			this.tableLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel8.ColumnCount = 1;
			this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel8.Controls.Add(this.m_paramChannel0, 0, 0);
			this.tableLayoutPanel8.Controls.Add(this.m_paramChannel1, 0, 1);
			this.tableLayoutPanel8.Controls.Add(this.m_paramChannel2, 0, 2);
			this.tableLayoutPanel8.Controls.Add(this.m_paramChannel3, 0, 3);
			this.tableLayoutPanel8.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel8.Name = "tableLayoutPanel8";
			this.tableLayoutPanel8.RowCount = 4;
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel8.TabIndex = 19;
			// 
			// m_paramChannel0
			// 
			this.m_paramChannel0.AutoSize = true;
			this.m_paramChannel0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_paramChannel0.ColumnCount = 1;
			this.m_paramChannel0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramChannel0.Controls.Add(this.linkLabelAdvanced, 0, 0);
			this.m_paramChannel0.Margin = new System.Windows.Forms.Padding(0);
			this.m_paramChannel0.Name = "m_paramChannel0";
			this.m_paramChannel0.RowCount = 1;
			this.m_paramChannel0.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramChannel0.TabIndex = 20;
			// 
			// linkLabelAdvanced
			// 
			this.linkLabelAdvanced.AutoSize = true;
			this.linkLabelAdvanced.Name = "linkLabelAdvanced";
			this.linkLabelAdvanced.TabIndex = 21;
			this.linkLabelAdvanced.TabStop = true;
			this.linkLabelAdvanced.Text = "more...";
			this.linkLabelAdvanced.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAdvanced_LinkClicked);
			// 
			// m_paramChannel1
			// 
			this.m_paramChannel1.AutoSize = true;
			this.m_paramChannel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_paramChannel1.ColumnCount = 2;
			this.m_paramChannel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramChannel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramChannel1.Controls.Add(this.label13, 0, 0);
			this.m_paramChannel1.Controls.Add(this.m_cbChannel1, 1, 0);
			this.m_paramChannel1.Controls.Add(this.label14, 0, 1);
			this.m_paramChannel1.Controls.Add(this.m_tbDisplayRange1, 1, 1);
			this.m_paramChannel1.Controls.Add(this.label15, 0, 2);
			this.m_paramChannel1.Controls.Add(this.m_tbDisplayCenter1, 1, 2);
			this.m_paramChannel1.Controls.Add(this.m_chkAutoRange1, 0, 3);
			this.m_paramChannel1.Controls.Add(this.m_chkAutoCenter1, 1, 3);
			this.m_paramChannel1.Margin = new System.Windows.Forms.Padding(0);
			this.m_paramChannel1.Name = "m_paramChannel1";
			this.m_paramChannel1.RowCount = 4;
			this.m_paramChannel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramChannel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramChannel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramChannel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramChannel1.TabIndex = 22;
			// 
			// label13
			// 
			this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label13.AutoSize = true;
			this.label13.Name = "label13";
			this.label13.TabIndex = 23;
			this.label13.Text = "Channel 2";
			// 
			// m_cbChannel1
			// 
			this.m_cbChannel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbChannel1.Name = "m_cbChannel1";
			this.m_cbChannel1.Size = new System.Drawing.Size(100, 21);
			this.m_cbChannel1.TabIndex = 24;
			this.m_cbChannel1.SelectedIndexChanged += new System.EventHandler(this.m_cbChannel1_SelectedIndexChanged);
			// 
			// label14
			// 
			this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label14.AutoSize = true;
			this.label14.Name = "label14";
			this.label14.TabIndex = 25;
			this.label14.Text = "Range";
			// 
			// m_tbDisplayRange1
			// 
			this.m_tbDisplayRange1.DataValue = new Lorvovia.Metric.DataValue("20 V", 0D, 20D) { SignificantDigits = 3 };
			this.m_tbDisplayRange1.Name = "m_tbDisplayRange1";
			this.m_tbDisplayRange1.Size = new System.Drawing.Size(80, 20);
			this.m_tbDisplayRange1.TabIndex = 26;
			this.m_tbDisplayRange1.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbDisplayRange1_ValueUpdated);
			// 
			// label15
			// 
			this.label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label15.AutoSize = true;
			this.label15.Name = "label15";
			this.label15.TabIndex = 27;
			this.label15.Text = "Center";
			// 
			// m_tbDisplayCenter1
			// 
			this.m_tbDisplayCenter1.DataValue = new Lorvovia.Metric.DataValue("0 V", -10D, 10D) { SignificantDigits = 3 };
			this.m_tbDisplayCenter1.Name = "m_tbDisplayCenter1";
			this.m_tbDisplayCenter1.Size = new System.Drawing.Size(80, 20);
			this.m_tbDisplayCenter1.TabIndex = 28;
			this.m_tbDisplayCenter1.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbDisplayCenter1_ValueUpdated);
			// 
			// m_chkAutoRange1
			// 
			this.m_chkAutoRange1.AutoSize = true;
			this.m_chkAutoRange1.Name = "m_chkAutoRange1";
			this.m_chkAutoRange1.TabIndex = 29;
			this.m_chkAutoRange1.Text = "Auto Range";
			this.m_chkAutoRange1.UseVisualStyleBackColor = true;
			this.m_chkAutoRange1.CheckedChanged += new System.EventHandler(this.m_chkAutoRange1_CheckedChanged);
			// 
			// m_chkAutoCenter1
			// 
			this.m_chkAutoCenter1.AutoSize = true;
			this.m_chkAutoCenter1.Name = "m_chkAutoCenter1";
			this.m_chkAutoCenter1.TabIndex = 30;
			this.m_chkAutoCenter1.Text = "Auto Center";
			this.m_chkAutoCenter1.UseVisualStyleBackColor = true;
			this.m_chkAutoCenter1.CheckedChanged += new System.EventHandler(this.m_chkAutoCenter1_CheckedChanged);
			// 
			// m_paramChannel2
			// 
			this.m_paramChannel2.AutoSize = true;
			this.m_paramChannel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_paramChannel2.ColumnCount = 2;
			this.m_paramChannel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramChannel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramChannel2.Controls.Add(this.label16, 0, 0);
			this.m_paramChannel2.Controls.Add(this.m_cbChannel2, 1, 0);
			this.m_paramChannel2.Controls.Add(this.label17, 0, 1);
			this.m_paramChannel2.Controls.Add(this.m_tbDisplayRange2, 1, 1);
			this.m_paramChannel2.Controls.Add(this.label18, 0, 2);
			this.m_paramChannel2.Controls.Add(this.m_tbDisplayCenter2, 1, 2);
			this.m_paramChannel2.Controls.Add(this.m_chkAutoRange2, 0, 3);
			this.m_paramChannel2.Controls.Add(this.m_chkAutoCenter2, 1, 3);
			this.m_paramChannel2.Margin = new System.Windows.Forms.Padding(0);
			this.m_paramChannel2.Name = "m_paramChannel2";
			this.m_paramChannel2.RowCount = 4;
			this.m_paramChannel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramChannel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramChannel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramChannel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramChannel2.TabIndex = 31;
			// 
			// label16
			// 
			this.label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label16.AutoSize = true;
			this.label16.Name = "label16";
			this.label16.TabIndex = 32;
			this.label16.Text = "Channel 3";
			// 
			// m_cbChannel2
			// 
			this.m_cbChannel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbChannel2.Name = "m_cbChannel2";
			this.m_cbChannel2.Size = new System.Drawing.Size(100, 21);
			this.m_cbChannel2.TabIndex = 33;
			this.m_cbChannel2.SelectedIndexChanged += new System.EventHandler(this.m_cbChannel2_SelectedIndexChanged);
			// 
			// label17
			// 
			this.label17.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label17.AutoSize = true;
			this.label17.Name = "label17";
			this.label17.TabIndex = 34;
			this.label17.Text = "Range";
			// 
			// m_tbDisplayRange2
			// 
			this.m_tbDisplayRange2.DataValue = new Lorvovia.Metric.DataValue("20 V", 0D, 20D) { SignificantDigits = 3 };
			this.m_tbDisplayRange2.Name = "m_tbDisplayRange2";
			this.m_tbDisplayRange2.Size = new System.Drawing.Size(80, 20);
			this.m_tbDisplayRange2.TabIndex = 35;
			this.m_tbDisplayRange2.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbDisplayRange2_ValueUpdated);
			// 
			// label18
			// 
			this.label18.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label18.AutoSize = true;
			this.label18.Name = "label18";
			this.label18.TabIndex = 36;
			this.label18.Text = "Center";
			// 
			// m_tbDisplayCenter2
			// 
			this.m_tbDisplayCenter2.DataValue = new Lorvovia.Metric.DataValue("0 V", -10D, 10D) { SignificantDigits = 3 };
			this.m_tbDisplayCenter2.Name = "m_tbDisplayCenter2";
			this.m_tbDisplayCenter2.Size = new System.Drawing.Size(80, 20);
			this.m_tbDisplayCenter2.TabIndex = 37;
			this.m_tbDisplayCenter2.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbDisplayCenter2_ValueUpdated);
			// 
			// m_chkAutoRange2
			// 
			this.m_chkAutoRange2.AutoSize = true;
			this.m_chkAutoRange2.Name = "m_chkAutoRange2";
			this.m_chkAutoRange2.TabIndex = 38;
			this.m_chkAutoRange2.Text = "Auto Range";
			this.m_chkAutoRange2.UseVisualStyleBackColor = true;
			this.m_chkAutoRange2.CheckedChanged += new System.EventHandler(this.m_chkAutoRange2_CheckedChanged);
			// 
			// m_chkAutoCenter2
			// 
			this.m_chkAutoCenter2.AutoSize = true;
			this.m_chkAutoCenter2.Name = "m_chkAutoCenter2";
			this.m_chkAutoCenter2.TabIndex = 39;
			this.m_chkAutoCenter2.Text = "Auto Center";
			this.m_chkAutoCenter2.UseVisualStyleBackColor = true;
			this.m_chkAutoCenter2.CheckedChanged += new System.EventHandler(this.m_chkAutoCenter2_CheckedChanged);
			// 
			// m_paramChannel3
			// 
			this.m_paramChannel3.AutoSize = true;
			this.m_paramChannel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_paramChannel3.ColumnCount = 2;
			this.m_paramChannel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramChannel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramChannel3.Controls.Add(this.label19, 0, 0);
			this.m_paramChannel3.Controls.Add(this.m_cbChannel3, 1, 0);
			this.m_paramChannel3.Controls.Add(this.label20, 0, 1);
			this.m_paramChannel3.Controls.Add(this.m_tbDisplayRange3, 1, 1);
			this.m_paramChannel3.Controls.Add(this.label21, 0, 2);
			this.m_paramChannel3.Controls.Add(this.m_tbDisplayCenter3, 1, 2);
			this.m_paramChannel3.Controls.Add(this.m_chkAutoRange3, 0, 3);
			this.m_paramChannel3.Controls.Add(this.m_chkAutoCenter3, 1, 3);
			this.m_paramChannel3.Margin = new System.Windows.Forms.Padding(0);
			this.m_paramChannel3.Name = "m_paramChannel3";
			this.m_paramChannel3.RowCount = 4;
			this.m_paramChannel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramChannel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramChannel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramChannel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramChannel3.TabIndex = 40;
			// 
			// label19
			// 
			this.label19.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label19.AutoSize = true;
			this.label19.Name = "label19";
			this.label19.TabIndex = 41;
			this.label19.Text = "Channel 4";
			// 
			// m_cbChannel3
			// 
			this.m_cbChannel3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbChannel3.Name = "m_cbChannel3";
			this.m_cbChannel3.Size = new System.Drawing.Size(100, 21);
			this.m_cbChannel3.TabIndex = 42;
			this.m_cbChannel3.SelectedIndexChanged += new System.EventHandler(this.m_cbChannel3_SelectedIndexChanged);
			// 
			// label20
			// 
			this.label20.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label20.AutoSize = true;
			this.label20.Name = "label20";
			this.label20.TabIndex = 43;
			this.label20.Text = "Range";
			// 
			// m_tbDisplayRange3
			// 
			this.m_tbDisplayRange3.DataValue = new Lorvovia.Metric.DataValue("20 V", 0D, 20D) { SignificantDigits = 3 };
			this.m_tbDisplayRange3.Name = "m_tbDisplayRange3";
			this.m_tbDisplayRange3.Size = new System.Drawing.Size(80, 20);
			this.m_tbDisplayRange3.TabIndex = 44;
			this.m_tbDisplayRange3.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbDisplayRange3_ValueUpdated);
			// 
			// label21
			// 
			this.label21.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label21.AutoSize = true;
			this.label21.Name = "label21";
			this.label21.TabIndex = 45;
			this.label21.Text = "Center";
			// 
			// m_tbDisplayCenter3
			// 
			this.m_tbDisplayCenter3.DataValue = new Lorvovia.Metric.DataValue("0 V", -10D, 10D) { SignificantDigits = 3 };
			this.m_tbDisplayCenter3.Name = "m_tbDisplayCenter3";
			this.m_tbDisplayCenter3.Size = new System.Drawing.Size(80, 20);
			this.m_tbDisplayCenter3.TabIndex = 46;
			this.m_tbDisplayCenter3.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbDisplayCenter3_ValueUpdated);
			// 
			// m_chkAutoRange3
			// 
			this.m_chkAutoRange3.AutoSize = true;
			this.m_chkAutoRange3.Name = "m_chkAutoRange3";
			this.m_chkAutoRange3.TabIndex = 47;
			this.m_chkAutoRange3.Text = "Auto Range";
			this.m_chkAutoRange3.UseVisualStyleBackColor = true;
			this.m_chkAutoRange3.CheckedChanged += new System.EventHandler(this.m_chkAutoRange3_CheckedChanged);
			// 
			// m_chkAutoCenter3
			// 
			this.m_chkAutoCenter3.AutoSize = true;
			this.m_chkAutoCenter3.Name = "m_chkAutoCenter3";
			this.m_chkAutoCenter3.TabIndex = 48;
			this.m_chkAutoCenter3.Text = "Auto Center";
			this.m_chkAutoCenter3.UseVisualStyleBackColor = true;
			this.m_chkAutoCenter3.CheckedChanged += new System.EventHandler(this.m_chkAutoCenter3_CheckedChanged);
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel4.ColumnCount = 1;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.Controls.Add(this.m_gbLimit, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.m_gbForce, 0, 1);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 2;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.TabIndex = 49;
			// 
			// m_gbLimit
			// 
			this.m_gbLimit.AutoSize = true;
			this.m_gbLimit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_gbLimit.Controls.Add(this.tableLayoutPanel1);
			this.m_gbLimit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_gbLimit.Name = "m_gbLimit";
			this.m_gbLimit.TabIndex = 50;
			this.m_gbLimit.TabStop = false;
			this.m_gbLimit.Text = "Limit";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.m_paramZFbSetpoint, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_paramLimitMode, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel6, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.m_chkRestoreFeedbackOnStop, 0, 3);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.TabIndex = 51;
			// 
			// m_paramZFbSetpoint
			// 
			this.m_paramZFbSetpoint.AutoSize = true;
			this.m_paramZFbSetpoint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_paramZFbSetpoint.ColumnCount = 2;
			this.m_paramZFbSetpoint.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramZFbSetpoint.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramZFbSetpoint.Controls.Add(this.labelSetpoint, 0, 0);
			this.m_paramZFbSetpoint.Controls.Add(this.m_tbSetpoint, 1, 0);
			this.m_paramZFbSetpoint.Margin = new System.Windows.Forms.Padding(0);
			this.m_paramZFbSetpoint.Name = "m_paramZFbSetpoint";
			this.m_paramZFbSetpoint.RowCount = 1;
			this.m_paramZFbSetpoint.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramZFbSetpoint.TabIndex = 52;
			// 
			// labelSetpoint
			// 
			this.labelSetpoint.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelSetpoint.AutoSize = true;
			this.labelSetpoint.Name = "labelSetpoint";
			this.labelSetpoint.TabIndex = 53;
			this.labelSetpoint.Text = "Setpoint";
			// 
			// m_tbSetpoint
			// 
			this.m_tbSetpoint.DataValue = new Lorvovia.Metric.DataValue("0 V", -10D, 10D) { SignificantDigits = 3 };
			this.m_tbSetpoint.Name = "m_tbSetpoint";
			this.m_tbSetpoint.Size = new System.Drawing.Size(80, 20);
			this.m_tbSetpoint.TabIndex = 54;
			this.m_tbSetpoint.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbSetpoint_ValueUpdated);
			// 
			// m_paramLimitMode
			// 
			this.m_paramLimitMode.AutoSize = true;
			this.m_paramLimitMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_paramLimitMode.ColumnCount = 2;
			this.m_paramLimitMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramLimitMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramLimitMode.Controls.Add(this.label8, 0, 0);
			this.m_paramLimitMode.Controls.Add(this.m_cbForceLimitMode, 1, 0);
			this.m_paramLimitMode.Margin = new System.Windows.Forms.Padding(0);
			this.m_paramLimitMode.Name = "m_paramLimitMode";
			this.m_paramLimitMode.RowCount = 1;
			this.m_paramLimitMode.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramLimitMode.TabIndex = 55;
			// 
			// label8
			// 
			this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label8.AutoSize = true;
			this.label8.Name = "label8";
			this.label8.TabIndex = 56;
			this.label8.Text = "Limit Mode";
			// 
			// m_cbForceLimitMode
			// 
			this.m_cbForceLimitMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbForceLimitMode.Name = "m_cbForceLimitMode";
			this.m_cbForceLimitMode.Size = new System.Drawing.Size(100, 21);
			this.m_cbForceLimitMode.TabIndex = 57;
			this.m_cbForceLimitMode.SelectedIndexChanged += new System.EventHandler(this.m_cbForceLimitMode_SelectedIndexChanged);
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.AutoSize = true;
			this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel6.ColumnCount = 1;
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel6.Controls.Add(this.m_paramMaxDeflection, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.m_paramDeflectionDelta, 0, 1);
			this.tableLayoutPanel6.Controls.Add(this.m_paramMinAmplitude, 0, 2);
			this.tableLayoutPanel6.Controls.Add(this.m_paramAmplitudeDelta, 0, 3);
			this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.RowCount = 4;
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel6.TabIndex = 58;
			// 
			// m_paramMaxDeflection
			// 
			this.m_paramMaxDeflection.AutoSize = true;
			this.m_paramMaxDeflection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_paramMaxDeflection.ColumnCount = 2;
			this.m_paramMaxDeflection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramMaxDeflection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramMaxDeflection.Controls.Add(this.label10, 0, 0);
			this.m_paramMaxDeflection.Controls.Add(this.m_tbMaxDeflection, 1, 0);
			this.m_paramMaxDeflection.Margin = new System.Windows.Forms.Padding(0);
			this.m_paramMaxDeflection.Name = "m_paramMaxDeflection";
			this.m_paramMaxDeflection.RowCount = 1;
			this.m_paramMaxDeflection.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramMaxDeflection.TabIndex = 59;
			// 
			// label10
			// 
			this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label10.AutoSize = true;
			this.label10.Name = "label10";
			this.label10.TabIndex = 60;
			this.label10.Text = "Max Deflection";
			// 
			// m_tbMaxDeflection
			// 
			this.m_tbMaxDeflection.DataValue = new Lorvovia.Metric.DataValue("1 V", -10D, 10D) { SignificantDigits = 3 };
			this.m_tbMaxDeflection.Name = "m_tbMaxDeflection";
			this.m_tbMaxDeflection.Size = new System.Drawing.Size(80, 20);
			this.m_tbMaxDeflection.TabIndex = 61;
			this.m_tbMaxDeflection.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbMaxDeflection_ValueUpdated);
			// 
			// m_paramDeflectionDelta
			// 
			this.m_paramDeflectionDelta.AutoSize = true;
			this.m_paramDeflectionDelta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_paramDeflectionDelta.ColumnCount = 2;
			this.m_paramDeflectionDelta.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramDeflectionDelta.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramDeflectionDelta.Controls.Add(this.label9, 0, 0);
			this.m_paramDeflectionDelta.Controls.Add(this.m_tbDeflectionDelta, 1, 0);
			this.m_paramDeflectionDelta.Margin = new System.Windows.Forms.Padding(0);
			this.m_paramDeflectionDelta.Name = "m_paramDeflectionDelta";
			this.m_paramDeflectionDelta.RowCount = 1;
			this.m_paramDeflectionDelta.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramDeflectionDelta.TabIndex = 62;
			// 
			// label9
			// 
			this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label9.AutoSize = true;
			this.label9.Name = "label9";
			this.label9.TabIndex = 63;
			this.label9.Text = "Deflection Delta";
			// 
			// m_tbDeflectionDelta
			// 
			this.m_tbDeflectionDelta.DataValue = new Lorvovia.Metric.DataValue("0.1 V", -10D, 10D) { SignificantDigits = 3 };
			this.m_tbDeflectionDelta.Name = "m_tbDeflectionDelta";
			this.m_tbDeflectionDelta.Size = new System.Drawing.Size(80, 20);
			this.m_tbDeflectionDelta.TabIndex = 64;
			this.m_tbDeflectionDelta.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbDeflectionDelta_ValueUpdated);
			// 
			// m_paramMinAmplitude
			// 
			this.m_paramMinAmplitude.AutoSize = true;
			this.m_paramMinAmplitude.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_paramMinAmplitude.ColumnCount = 2;
			this.m_paramMinAmplitude.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramMinAmplitude.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramMinAmplitude.Controls.Add(this.label11, 0, 0);
			this.m_paramMinAmplitude.Controls.Add(this.m_tbMinAmplitude, 1, 0);
			this.m_paramMinAmplitude.Margin = new System.Windows.Forms.Padding(0);
			this.m_paramMinAmplitude.Name = "m_paramMinAmplitude";
			this.m_paramMinAmplitude.RowCount = 1;
			this.m_paramMinAmplitude.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramMinAmplitude.TabIndex = 65;
			// 
			// label11
			// 
			this.label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label11.AutoSize = true;
			this.label11.Name = "label11";
			this.label11.TabIndex = 66;
			this.label11.Text = "Min Amplitude";
			// 
			// m_tbMinAmplitude
			// 
			this.m_tbMinAmplitude.DataValue = new Lorvovia.Metric.DataValue("0.1 V", -10D, 10D) { SignificantDigits = 3 };
			this.m_tbMinAmplitude.Name = "m_tbMinAmplitude";
			this.m_tbMinAmplitude.Size = new System.Drawing.Size(80, 20);
			this.m_tbMinAmplitude.TabIndex = 67;
			this.m_tbMinAmplitude.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbMinAmplitude_ValueUpdated);
			// 
			// m_paramAmplitudeDelta
			// 
			this.m_paramAmplitudeDelta.AutoSize = true;
			this.m_paramAmplitudeDelta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_paramAmplitudeDelta.ColumnCount = 2;
			this.m_paramAmplitudeDelta.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramAmplitudeDelta.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_paramAmplitudeDelta.Controls.Add(this.label12, 0, 0);
			this.m_paramAmplitudeDelta.Controls.Add(this.m_tbAmplitudeDelta, 1, 0);
			this.m_paramAmplitudeDelta.Margin = new System.Windows.Forms.Padding(0);
			this.m_paramAmplitudeDelta.Name = "m_paramAmplitudeDelta";
			this.m_paramAmplitudeDelta.RowCount = 1;
			this.m_paramAmplitudeDelta.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_paramAmplitudeDelta.TabIndex = 68;
			// 
			// label12
			// 
			this.label12.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label12.AutoSize = true;
			this.label12.Name = "label12";
			this.label12.TabIndex = 69;
			this.label12.Text = "Amplitude Delta";
			// 
			// m_tbAmplitudeDelta
			// 
			this.m_tbAmplitudeDelta.DataValue = new Lorvovia.Metric.DataValue("0.1 V", -10D, 10D) { SignificantDigits = 3 };
			this.m_tbAmplitudeDelta.Name = "m_tbAmplitudeDelta";
			this.m_tbAmplitudeDelta.Size = new System.Drawing.Size(80, 20);
			this.m_tbAmplitudeDelta.TabIndex = 70;
			this.m_tbAmplitudeDelta.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbAmplitudeDelta_ValueUpdated);
			// 
			// m_chkRestoreFeedbackOnStop
			// 
			this.m_chkRestoreFeedbackOnStop.AutoSize = true;
			this.m_chkRestoreFeedbackOnStop.Name = "m_chkRestoreFeedbackOnStop";
			this.m_chkRestoreFeedbackOnStop.TabIndex = 71;
			this.m_chkRestoreFeedbackOnStop.Text = "Restore Feedback On Stop";
			this.m_chkRestoreFeedbackOnStop.UseVisualStyleBackColor = true;
			this.m_chkRestoreFeedbackOnStop.CheckedChanged += new System.EventHandler(this.m_chkRestoreFeedbackOnStop_CheckedChanged);
			// 
			// m_gbForce
			// 
			this.m_gbForce.AutoSize = true;
			this.m_gbForce.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_gbForce.Controls.Add(this.tableLayoutPanel7);
			this.m_gbForce.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_gbForce.Name = "m_gbForce";
			this.m_gbForce.TabIndex = 72;
			this.m_gbForce.TabStop = false;
			this.m_gbForce.Text = "Force";
			// 
			// tableLayoutPanel7
			// 
			this.tableLayoutPanel7.AutoSize = true;
			this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel7.ColumnCount = 2;
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel7.Controls.Add(this.labelTargetDeflection, 0, 0);
			this.tableLayoutPanel7.Controls.Add(this.label4, 0, 1);
			this.tableLayoutPanel7.Controls.Add(this.m_tbDisplayRange0, 1, 1);
			this.tableLayoutPanel7.Controls.Add(this.label7, 0, 2);
			this.tableLayoutPanel7.Controls.Add(this.m_tbDisplayCenter0, 1, 2);
			this.tableLayoutPanel7.Controls.Add(this.m_chkAutoRange0, 0, 3);
			this.tableLayoutPanel7.Controls.Add(this.m_chkAutoCenter0, 1, 3);
			this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			this.tableLayoutPanel7.RowCount = 4;
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel7.TabIndex = 73;
			// 
			// labelTargetDeflection
			// 
			this.labelTargetDeflection.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelTargetDeflection.AutoSize = true;
			this.labelTargetDeflection.Name = "labelTargetDeflection";
			this.labelTargetDeflection.TabIndex = 74;
			this.labelTargetDeflection.Text = "Target Deflection";
			// 
			// label4
			// 
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label4.AutoSize = true;
			this.label4.Name = "label4";
			this.label4.TabIndex = 75;
			this.label4.Text = "Range";
			// 
			// m_tbDisplayRange0
			// 
			this.m_tbDisplayRange0.DataValue = new Lorvovia.Metric.DataValue("20 V", 0D, 20D) { SignificantDigits = 3 };
			this.m_tbDisplayRange0.Name = "m_tbDisplayRange0";
			this.m_tbDisplayRange0.Size = new System.Drawing.Size(80, 20);
			this.m_tbDisplayRange0.TabIndex = 76;
			this.m_tbDisplayRange0.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbDisplayRange0_ValueUpdated);
			// 
			// label7
			// 
			this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label7.AutoSize = true;
			this.label7.Name = "label7";
			this.label7.TabIndex = 77;
			this.label7.Text = "Center";
			// 
			// m_tbDisplayCenter0
			// 
			this.m_tbDisplayCenter0.DataValue = new Lorvovia.Metric.DataValue("0 V", -10D, 10D) { SignificantDigits = 3 };
			this.m_tbDisplayCenter0.Name = "m_tbDisplayCenter0";
			this.m_tbDisplayCenter0.Size = new System.Drawing.Size(80, 20);
			this.m_tbDisplayCenter0.TabIndex = 78;
			this.m_tbDisplayCenter0.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbDisplayCenter0_ValueUpdated);
			// 
			// m_chkAutoRange0
			// 
			this.m_chkAutoRange0.AutoSize = true;
			this.m_chkAutoRange0.Name = "m_chkAutoRange0";
			this.m_chkAutoRange0.TabIndex = 79;
			this.m_chkAutoRange0.Text = "Auto Range";
			this.m_chkAutoRange0.UseVisualStyleBackColor = true;
			this.m_chkAutoRange0.CheckedChanged += new System.EventHandler(this.m_chkAutoRange0_CheckedChanged);
			// 
			// m_chkAutoCenter0
			// 
			this.m_chkAutoCenter0.AutoSize = true;
			this.m_chkAutoCenter0.Name = "m_chkAutoCenter0";
			this.m_chkAutoCenter0.TabIndex = 80;
			this.m_chkAutoCenter0.Text = "Auto Center";
			this.m_chkAutoCenter0.UseVisualStyleBackColor = true;
			this.m_chkAutoCenter0.CheckedChanged += new System.EventHandler(this.m_chkAutoCenter0_CheckedChanged);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel1.Controls.Add(this.labelDn0);
			this.flowLayoutPanel1.Controls.Add(this.labelUp0);
			this.flowLayoutPanel1.Controls.Add(this.labelDn1);
			this.flowLayoutPanel1.Controls.Add(this.labelUp1);
			this.flowLayoutPanel1.Controls.Add(this.labelDn2);
			this.flowLayoutPanel1.Controls.Add(this.labelUp2);
			this.flowLayoutPanel1.Controls.Add(this.labelDn3);
			this.flowLayoutPanel1.Controls.Add(this.labelUp3);
			this.flowLayoutPanel1.Controls.Add(this.m_labelSetpoint);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.TabIndex = 81;
			// 
			// labelDn0
			// 
			this.labelDn0.AutoSize = true;
			this.labelDn0.Name = "labelDn0";
			this.labelDn0.TabIndex = 82;
			this.labelDn0.Text = "Down 1";
			this.labelDn0.Visible = false;
			// 
			// labelUp0
			// 
			this.labelUp0.AutoSize = true;
			this.labelUp0.Name = "labelUp0";
			this.labelUp0.TabIndex = 83;
			this.labelUp0.Text = "Up 1";
			this.labelUp0.Visible = false;
			// 
			// labelDn1
			// 
			this.labelDn1.AutoSize = true;
			this.labelDn1.Name = "labelDn1";
			this.labelDn1.TabIndex = 84;
			this.labelDn1.Text = "Down 2";
			this.labelDn1.Visible = false;
			// 
			// labelUp1
			// 
			this.labelUp1.AutoSize = true;
			this.labelUp1.Name = "labelUp1";
			this.labelUp1.TabIndex = 85;
			this.labelUp1.Text = "Up 2";
			this.labelUp1.Visible = false;
			// 
			// labelDn2
			// 
			this.labelDn2.AutoSize = true;
			this.labelDn2.Name = "labelDn2";
			this.labelDn2.TabIndex = 86;
			this.labelDn2.Text = "Down 3";
			this.labelDn2.Visible = false;
			// 
			// labelUp2
			// 
			this.labelUp2.AutoSize = true;
			this.labelUp2.Name = "labelUp2";
			this.labelUp2.TabIndex = 87;
			this.labelUp2.Text = "Up 3";
			this.labelUp2.Visible = false;
			// 
			// labelDn3
			// 
			this.labelDn3.AutoSize = true;
			this.labelDn3.Name = "labelDn3";
			this.labelDn3.TabIndex = 88;
			this.labelDn3.Text = "Down 4";
			this.labelDn3.Visible = false;
			// 
			// labelUp3
			// 
			this.labelUp3.AutoSize = true;
			this.labelUp3.Name = "labelUp3";
			this.labelUp3.TabIndex = 89;
			this.labelUp3.Text = "Up 4";
			this.labelUp3.Visible = false;
			// 
			// m_labelSetpoint
			// 
			this.m_labelSetpoint.AutoSize = true;
			this.m_labelSetpoint.Name = "m_labelSetpoint";
			this.m_labelSetpoint.TabIndex = 90;
			this.m_labelSetpoint.Text = "Setpoint";
			this.m_labelSetpoint.Visible = false;
			// 
			// m_graph
			// 
			this.m_graph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_graph.Name = "m_graph";
			this.m_graph.Size = new System.Drawing.Size(370, 246);
			this.m_graph.TabIndex = 91;
			// 
			// ControlPanelForceCurves
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_graph);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.tableLayoutPanel4);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolStrip1);
			this.Name = "ControlPanelForceCurves";
			this.Size = new System.Drawing.Size(760, 320);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel7.PerformLayout();
			this.m_gbForce.ResumeLayout(false);
			this.m_gbForce.PerformLayout();
			this.m_paramAmplitudeDelta.ResumeLayout(false);
			this.m_paramAmplitudeDelta.PerformLayout();
			this.m_paramMinAmplitude.ResumeLayout(false);
			this.m_paramMinAmplitude.PerformLayout();
			this.m_paramDeflectionDelta.ResumeLayout(false);
			this.m_paramDeflectionDelta.PerformLayout();
			this.m_paramMaxDeflection.ResumeLayout(false);
			this.m_paramMaxDeflection.PerformLayout();
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			this.m_paramLimitMode.ResumeLayout(false);
			this.m_paramLimitMode.PerformLayout();
			this.m_paramZFbSetpoint.ResumeLayout(false);
			this.m_paramZFbSetpoint.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.m_gbLimit.ResumeLayout(false);
			this.m_gbLimit.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.m_paramChannel3.ResumeLayout(false);
			this.m_paramChannel3.PerformLayout();
			this.m_paramChannel2.ResumeLayout(false);
			this.m_paramChannel2.PerformLayout();
			this.m_paramChannel1.ResumeLayout(false);
			this.m_paramChannel1.PerformLayout();
			this.m_paramChannel0.ResumeLayout(false);
			this.m_paramChannel0.PerformLayout();
			this.tableLayoutPanel8.ResumeLayout(false);
			this.tableLayoutPanel8.PerformLayout();
			this.m_gbScope.ResumeLayout(false);
			this.m_gbScope.PerformLayout();
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.m_gbGeneral.ResumeLayout(false);
			this.m_gbGeneral.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
	}
}
