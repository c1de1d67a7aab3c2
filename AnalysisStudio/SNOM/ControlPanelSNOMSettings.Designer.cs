namespace AnalysisStudio.SNOM {
	partial class ControlPanelSNOMSettings {
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.gbSignal = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.cbInterferogramChannel1 = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.cbInterferogramChannel2 = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.cbInterferogramChannel3 = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.cbInterferogramChannel4 = new System.Windows.Forms.ComboBox();
			this.rbMagPhase = new System.Windows.Forms.RadioButton();
			this.rbReIm = new System.Windows.Forms.RadioButton();
			this.chkSweepBothWays = new System.Windows.Forms.CheckBox();
			this.gbMeter = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.label2 = new System.Windows.Forms.Label();
			this.cbSignalChannel = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tbSignalMeterRange = new Lorvovia.Metric.DataTextBox();
			this.gbInterferogram = new System.Windows.Forms.GroupBox();
			this.m_gbImaging = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelZPD = new System.Windows.Forms.TableLayoutPanel();
			this.label9 = new System.Windows.Forms.Label();
			this.m_dtbZPD = new Lorvovia.Metric.DataTextBox();
			this.m_btnFindZPD = new System.Windows.Forms.Button();
			this.m_gbSpectralStepSettings = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.label7 = new System.Windows.Forms.Label();
			this.m_tbSpectralStepWidth = new Lorvovia.Metric.DataTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.m_tbSpectralStepOverlap = new Lorvovia.Metric.DataTextBox();
			this.gbAdvancedOptions = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.chkAutoRefAcquire = new System.Windows.Forms.CheckBox();
			this.chkShowRawSpectra = new System.Windows.Forms.CheckBox();
			this.chkEnableInterferogramReacquire = new System.Windows.Forms.CheckBox();
			this.chkDoOverrideNBInterferogramFrequencyFit = new System.Windows.Forms.CheckBox();
			this.m_chkKeepRawData = new System.Windows.Forms.CheckBox();
			this.m_tblHopSettings = new System.Windows.Forms.TableLayoutPanel();
			this.m_cbRMSCheck = new System.Windows.Forms.CheckBox();
			this.m_dtbRMSThreshold = new Lorvovia.Metric.DataTextBox();
			this.m_cbDerivativeCheck = new System.Windows.Forms.CheckBox();
			this.m_dtbDerivativeThreshold = new Lorvovia.Metric.DataTextBox();
			this.m_cbLowPowerCheck = new System.Windows.Forms.CheckBox();
			this.m_dtbPowerThreshold = new Lorvovia.Metric.DataTextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.m_dtbNumOfRetries = new Lorvovia.Metric.DataTextBox();
			this.tableLayoutPanelWindowControls = new System.Windows.Forms.TableLayoutPanel();
			this.lnkShowAdvancedOptions = new System.Windows.Forms.LinkLabel();
			this.buttonAbort = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.tableLayoutPanel1.SuspendLayout();
			this.gbSignal.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.gbMeter.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.gbInterferogram.SuspendLayout();
			this.m_gbImaging.SuspendLayout();
			this.tableLayoutPanelZPD.SuspendLayout();
			this.m_gbSpectralStepSettings.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.gbAdvancedOptions.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.m_tblHopSettings.SuspendLayout();
			this.tableLayoutPanelWindowControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.gbSignal, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.gbMeter, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.gbInterferogram, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.m_gbImaging, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.m_gbSpectralStepSettings, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.gbAdvancedOptions, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelWindowControls, 0, 6);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 7;
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// gbSignal
			// 
			this.gbSignal.AutoSize = true;
			this.gbSignal.Controls.Add(this.tableLayoutPanel5);
			this.gbSignal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbSignal.Name = "gbSignal";
			this.gbSignal.TabIndex = 1;
			this.gbSignal.TabStop = false;
			this.gbSignal.Text = "Interferogram Channels";
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.AutoSize = true;
			this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel5.ColumnCount = 2;
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel5.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.cbInterferogramChannel1, 1, 0);
			this.tableLayoutPanel5.Controls.Add(this.label10, 0, 1);
			this.tableLayoutPanel5.Controls.Add(this.cbInterferogramChannel2, 1, 1);
			this.tableLayoutPanel5.Controls.Add(this.label11, 0, 2);
			this.tableLayoutPanel5.Controls.Add(this.cbInterferogramChannel3, 1, 2);
			this.tableLayoutPanel5.Controls.Add(this.label12, 0, 3);
			this.tableLayoutPanel5.Controls.Add(this.cbInterferogramChannel4, 1, 3);
			this.tableLayoutPanel5.Controls.Add(this.rbMagPhase, 0, 4);
			this.tableLayoutPanel5.SetColumnSpan(this.rbMagPhase, 2);
			this.tableLayoutPanel5.Controls.Add(this.rbReIm, 0, 5);
			this.tableLayoutPanel5.SetColumnSpan(this.rbReIm, 2);
			this.tableLayoutPanel5.Controls.Add(this.chkSweepBothWays, 0, 6);
			this.tableLayoutPanel5.SetColumnSpan(this.chkSweepBothWays, 2);
			this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 7;
			this.tableLayoutPanel5.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label1.Name = "label1";
			this.label1.TabIndex = 3;
			this.label1.Text = "Channel 1";
			// 
			// cbInterferogramChannel1
			// 
			this.cbInterferogramChannel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbInterferogramChannel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbInterferogramChannel1.Name = "cbInterferogramChannel1";
			this.cbInterferogramChannel1.TabIndex = 4;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label10.Name = "label10";
			this.label10.TabIndex = 5;
			this.label10.Text = "Channel 2";
			// 
			// cbInterferogramChannel2
			// 
			this.cbInterferogramChannel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbInterferogramChannel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbInterferogramChannel2.Name = "cbInterferogramChannel2";
			this.cbInterferogramChannel2.TabIndex = 6;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label11.Name = "label11";
			this.label11.TabIndex = 7;
			this.label11.Text = "Channel 3";
			// 
			// cbInterferogramChannel3
			// 
			this.cbInterferogramChannel3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbInterferogramChannel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbInterferogramChannel3.Name = "cbInterferogramChannel3";
			this.cbInterferogramChannel3.TabIndex = 8;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label12.Name = "label12";
			this.label12.TabIndex = 9;
			this.label12.Text = "Channel 4";
			// 
			// cbInterferogramChannel4
			// 
			this.cbInterferogramChannel4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbInterferogramChannel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbInterferogramChannel4.Name = "cbInterferogramChannel4";
			this.cbInterferogramChannel4.TabIndex = 10;
			// 
			// rbMagPhase
			// 
			this.rbMagPhase.AutoSize = true;
			this.rbMagPhase.Name = "rbMagPhase";
			this.rbMagPhase.TabIndex = 11;
			this.rbMagPhase.Text = "Magnitude / Phase";
			this.rbMagPhase.UseVisualStyleBackColor = true;
			this.rbMagPhase.Checked = true;
			// 
			// rbReIm
			// 
			this.rbReIm.AutoSize = true;
			this.rbReIm.Name = "rbReIm";
			this.rbReIm.TabIndex = 12;
			this.rbReIm.Text = "Real / Imaginary";
			this.rbReIm.UseVisualStyleBackColor = true;
			// 
			// chkSweepBothWays
			// 
			this.chkSweepBothWays.AutoSize = true;
			this.chkSweepBothWays.Name = "chkSweepBothWays";
			this.chkSweepBothWays.TabIndex = 13;
			this.chkSweepBothWays.Text = "Sweep both ways";
			this.chkSweepBothWays.UseVisualStyleBackColor = true;
			// 
			// gbMeter
			// 
			this.gbMeter.AutoSize = true;
			this.gbMeter.Controls.Add(this.tableLayoutPanel3);
			this.gbMeter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbMeter.Name = "gbMeter";
			this.gbMeter.TabIndex = 14;
			this.gbMeter.TabStop = false;
			this.gbMeter.Text = "Signal Meter";
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Controls.Add(this.label2, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.cbSignalChannel, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.label3, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.tbSignalMeterRange, 1, 1);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 2;
			this.tableLayoutPanel3.TabIndex = 15;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label2.Name = "label2";
			this.label2.TabIndex = 16;
			this.label2.Text = "Signal";
			// 
			// cbSignalChannel
			// 
			this.cbSignalChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSignalChannel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbSignalChannel.Name = "cbSignalChannel";
			this.cbSignalChannel.TabIndex = 17;
			this.cbSignalChannel.SelectedIndexChanged += new System.EventHandler(this.cbSignalChannel_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label3.Name = "label3";
			this.label3.TabIndex = 18;
			this.label3.Text = "Range";
			// 
			// tbSignalMeterRange
			// 
			this.tbSignalMeterRange.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbSignalMeterRange.Size = new System.Drawing.Size(120, 20);
			this.tbSignalMeterRange.Name = "tbSignalMeterRange";
			this.tbSignalMeterRange.DataValue = new Lorvovia.Metric.DataValue("1 V", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tbSignalMeterRange.TabIndex = 19;
			// 
			// gbInterferogram
			// 
			this.gbInterferogram.AutoSize = true;
			this.gbInterferogram.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbInterferogram.Name = "gbInterferogram";
			this.gbInterferogram.TabIndex = 20;
			this.gbInterferogram.TabStop = false;
			this.gbInterferogram.Text = "Interferogram";
			// 
			// m_gbImaging
			// 
			this.m_gbImaging.AutoSize = true;
			this.m_gbImaging.Controls.Add(this.tableLayoutPanelZPD);
			this.m_gbImaging.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_gbImaging.Name = "m_gbImaging";
			this.m_gbImaging.TabIndex = 21;
			this.m_gbImaging.TabStop = false;
			this.m_gbImaging.Text = "Imaging";
			// 
			// tableLayoutPanelZPD
			// 
			this.tableLayoutPanelZPD.AutoSize = true;
			this.tableLayoutPanelZPD.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelZPD.ColumnCount = 3;
			this.tableLayoutPanelZPD.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelZPD.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelZPD.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelZPD.Controls.Add(this.label9, 0, 0);
			this.tableLayoutPanelZPD.Controls.Add(this.m_dtbZPD, 1, 0);
			this.tableLayoutPanelZPD.Controls.Add(this.m_btnFindZPD, 2, 0);
			this.tableLayoutPanelZPD.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanelZPD.Name = "tableLayoutPanelZPD";
			this.tableLayoutPanelZPD.RowCount = 1;
			this.tableLayoutPanelZPD.TabIndex = 22;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label9.Name = "label9";
			this.label9.TabIndex = 23;
			this.label9.Text = "ZPD";
			// 
			// m_dtbZPD
			// 
			this.m_dtbZPD.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_dtbZPD.Size = new System.Drawing.Size(120, 20);
			this.m_dtbZPD.Name = "m_dtbZPD";
			this.m_dtbZPD.DataValue = new Lorvovia.Metric.DataValue("0 um") { SignificantDigits = 3 };
			this.m_dtbZPD.TabIndex = 24;
			// 
			// m_btnFindZPD
			// 
			this.m_btnFindZPD.AutoSize = true;
			this.m_btnFindZPD.Name = "m_btnFindZPD";
			this.m_btnFindZPD.TabIndex = 25;
			this.m_btnFindZPD.Text = "Find";
			this.m_btnFindZPD.UseVisualStyleBackColor = true;
			this.m_btnFindZPD.Click += new System.EventHandler(this.m_btnZPD_Click);
			// 
			// m_gbSpectralStepSettings
			// 
			this.m_gbSpectralStepSettings.AutoSize = true;
			this.m_gbSpectralStepSettings.Controls.Add(this.tableLayoutPanel6);
			this.m_gbSpectralStepSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_gbSpectralStepSettings.Name = "m_gbSpectralStepSettings";
			this.m_gbSpectralStepSettings.TabIndex = 26;
			this.m_gbSpectralStepSettings.TabStop = false;
			this.m_gbSpectralStepSettings.Text = "Spectral Steps";
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.AutoSize = true;
			this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel6.ColumnCount = 2;
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel6.Controls.Add(this.label7, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.m_tbSpectralStepWidth, 1, 0);
			this.tableLayoutPanel6.Controls.Add(this.label4, 0, 1);
			this.tableLayoutPanel6.Controls.Add(this.m_tbSpectralStepOverlap, 1, 1);
			this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.RowCount = 2;
			this.tableLayoutPanel6.TabIndex = 27;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label7.Name = "label7";
			this.label7.TabIndex = 28;
			this.label7.Text = "Step width";
			// 
			// m_tbSpectralStepWidth
			// 
			this.m_tbSpectralStepWidth.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tbSpectralStepWidth.Size = new System.Drawing.Size(120, 20);
			this.m_tbSpectralStepWidth.Name = "m_tbSpectralStepWidth";
			this.m_tbSpectralStepWidth.DataValue = new Lorvovia.Metric.DataValue("100 cm-1", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_tbSpectralStepWidth.TabIndex = 29;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label4.Name = "label4";
			this.label4.TabIndex = 30;
			this.label4.Text = "Step overlap";
			// 
			// m_tbSpectralStepOverlap
			// 
			this.m_tbSpectralStepOverlap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tbSpectralStepOverlap.Size = new System.Drawing.Size(120, 20);
			this.m_tbSpectralStepOverlap.Name = "m_tbSpectralStepOverlap";
			this.m_tbSpectralStepOverlap.DataValue = new Lorvovia.Metric.DataValue("10 cm-1", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_tbSpectralStepOverlap.TabIndex = 31;
			// 
			// gbAdvancedOptions
			// 
			this.gbAdvancedOptions.AutoSize = true;
			this.gbAdvancedOptions.Controls.Add(this.tableLayoutPanel4);
			this.gbAdvancedOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbAdvancedOptions.Name = "gbAdvancedOptions";
			this.gbAdvancedOptions.TabIndex = 32;
			this.gbAdvancedOptions.TabStop = false;
			this.gbAdvancedOptions.Text = "Advanced Options";
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel4.ColumnCount = 1;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.Controls.Add(this.chkAutoRefAcquire, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.chkShowRawSpectra, 0, 1);
			this.tableLayoutPanel4.Controls.Add(this.chkEnableInterferogramReacquire, 0, 2);
			this.tableLayoutPanel4.Controls.Add(this.chkDoOverrideNBInterferogramFrequencyFit, 0, 3);
			this.tableLayoutPanel4.Controls.Add(this.m_chkKeepRawData, 0, 4);
			this.tableLayoutPanel4.Controls.Add(this.m_tblHopSettings, 0, 5);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 6;
			this.tableLayoutPanel4.TabIndex = 33;
			// 
			// chkAutoRefAcquire
			// 
			this.chkAutoRefAcquire.AutoSize = true;
			this.chkAutoRefAcquire.Name = "chkAutoRefAcquire";
			this.chkAutoRefAcquire.TabIndex = 34;
			this.chkAutoRefAcquire.Text = "Acquire reference automatically";
			this.chkAutoRefAcquire.UseVisualStyleBackColor = true;
			this.chkAutoRefAcquire.CheckedChanged += new System.EventHandler(this.chkAutoRefAcquire_CheckedChanged);
			// 
			// chkShowRawSpectra
			// 
			this.chkShowRawSpectra.AutoSize = true;
			this.chkShowRawSpectra.Name = "chkShowRawSpectra";
			this.chkShowRawSpectra.TabIndex = 35;
			this.chkShowRawSpectra.Text = "Show raw spectra";
			this.chkShowRawSpectra.UseVisualStyleBackColor = true;
			// 
			// chkEnableInterferogramReacquire
			// 
			this.chkEnableInterferogramReacquire.AutoSize = true;
			this.chkEnableInterferogramReacquire.Name = "chkEnableInterferogramReacquire";
			this.chkEnableInterferogramReacquire.TabIndex = 36;
			this.chkEnableInterferogramReacquire.Text = "Re-acquire bad interferograms";
			this.chkEnableInterferogramReacquire.UseVisualStyleBackColor = true;
			this.chkEnableInterferogramReacquire.CheckedChanged += new System.EventHandler(this.chkEnableInterferogramReacquire_CheckedChanged);
			// 
			// chkDoOverrideNBInterferogramFrequencyFit
			// 
			this.chkDoOverrideNBInterferogramFrequencyFit.AutoSize = true;
			this.chkDoOverrideNBInterferogramFrequencyFit.Name = "chkDoOverrideNBInterferogramFrequencyFit";
			this.chkDoOverrideNBInterferogramFrequencyFit.TabIndex = 37;
			this.chkDoOverrideNBInterferogramFrequencyFit.Text = "Override narrow band frequency fit";
			this.chkDoOverrideNBInterferogramFrequencyFit.UseVisualStyleBackColor = true;
			// 
			// m_chkKeepRawData
			// 
			this.m_chkKeepRawData.AutoSize = true;
			this.m_chkKeepRawData.Name = "m_chkKeepRawData";
			this.m_chkKeepRawData.TabIndex = 38;
			this.m_chkKeepRawData.Text = "Keep raw data";
			this.m_chkKeepRawData.UseVisualStyleBackColor = true;
			this.m_chkKeepRawData.CheckedChanged += new System.EventHandler(this.m_chkKeepRawData_CheckedChanged);
			// 
			// m_tblHopSettings
			// 
			this.m_tblHopSettings.AutoSize = true;
			this.m_tblHopSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_tblHopSettings.ColumnCount = 2;
			this.m_tblHopSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.m_tblHopSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tblHopSettings.Controls.Add(this.m_cbRMSCheck, 0, 0);
			this.m_tblHopSettings.Controls.Add(this.m_dtbRMSThreshold, 1, 0);
			this.m_tblHopSettings.Controls.Add(this.m_cbDerivativeCheck, 0, 1);
			this.m_tblHopSettings.Controls.Add(this.m_dtbDerivativeThreshold, 1, 1);
			this.m_tblHopSettings.Controls.Add(this.m_cbLowPowerCheck, 0, 2);
			this.m_tblHopSettings.Controls.Add(this.m_dtbPowerThreshold, 1, 2);
			this.m_tblHopSettings.Controls.Add(this.label14, 0, 3);
			this.m_tblHopSettings.Controls.Add(this.m_dtbNumOfRetries, 1, 3);
			this.m_tblHopSettings.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_tblHopSettings.Name = "m_tblHopSettings";
			this.m_tblHopSettings.RowCount = 4;
			this.m_tblHopSettings.TabIndex = 39;
			// 
			// m_cbRMSCheck
			// 
			this.m_cbRMSCheck.AutoSize = true;
			this.m_cbRMSCheck.Name = "m_cbRMSCheck";
			this.m_cbRMSCheck.TabIndex = 40;
			this.m_cbRMSCheck.Text = "RMS threshold";
			this.m_cbRMSCheck.UseVisualStyleBackColor = true;
			this.m_cbRMSCheck.CheckedChanged += new System.EventHandler(this.m_cbRMSCheck_CheckedChanged);
			// 
			// m_dtbRMSThreshold
			// 
			this.m_dtbRMSThreshold.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_dtbRMSThreshold.Size = new System.Drawing.Size(120, 20);
			this.m_dtbRMSThreshold.Name = "m_dtbRMSThreshold";
			this.m_dtbRMSThreshold.DataValue = new Lorvovia.Metric.DataValue("0.1", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_dtbRMSThreshold.TabIndex = 41;
			// 
			// m_cbDerivativeCheck
			// 
			this.m_cbDerivativeCheck.AutoSize = true;
			this.m_cbDerivativeCheck.Name = "m_cbDerivativeCheck";
			this.m_cbDerivativeCheck.TabIndex = 42;
			this.m_cbDerivativeCheck.Text = "Derivative threshold";
			this.m_cbDerivativeCheck.UseVisualStyleBackColor = true;
			this.m_cbDerivativeCheck.CheckedChanged += new System.EventHandler(this.m_cbDerivativeCheck_CheckedChanged);
			// 
			// m_dtbDerivativeThreshold
			// 
			this.m_dtbDerivativeThreshold.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_dtbDerivativeThreshold.Size = new System.Drawing.Size(120, 20);
			this.m_dtbDerivativeThreshold.Name = "m_dtbDerivativeThreshold";
			this.m_dtbDerivativeThreshold.DataValue = new Lorvovia.Metric.DataValue("0.1", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_dtbDerivativeThreshold.TabIndex = 43;
			// 
			// m_cbLowPowerCheck
			// 
			this.m_cbLowPowerCheck.AutoSize = true;
			this.m_cbLowPowerCheck.Name = "m_cbLowPowerCheck";
			this.m_cbLowPowerCheck.TabIndex = 44;
			this.m_cbLowPowerCheck.Text = "Low power threshold";
			this.m_cbLowPowerCheck.UseVisualStyleBackColor = true;
			this.m_cbLowPowerCheck.CheckedChanged += new System.EventHandler(this.m_cbLowPowerCheck_CheckedChanged);
			// 
			// m_dtbPowerThreshold
			// 
			this.m_dtbPowerThreshold.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_dtbPowerThreshold.Size = new System.Drawing.Size(120, 20);
			this.m_dtbPowerThreshold.Name = "m_dtbPowerThreshold";
			this.m_dtbPowerThreshold.DataValue = new Lorvovia.Metric.DataValue("0", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_dtbPowerThreshold.TabIndex = 45;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label14.Name = "label14";
			this.label14.TabIndex = 46;
			this.label14.Text = "Retries";
			// 
			// m_dtbNumOfRetries
			// 
			this.m_dtbNumOfRetries.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_dtbNumOfRetries.Size = new System.Drawing.Size(120, 20);
			this.m_dtbNumOfRetries.Name = "m_dtbNumOfRetries";
			this.m_dtbNumOfRetries.DataValue = new Lorvovia.Metric.DataValue("3", 1D, 100D) { SignificantDigits = 3 };
			this.m_dtbNumOfRetries.TabIndex = 47;
			// 
			// tableLayoutPanelWindowControls
			// 
			this.tableLayoutPanelWindowControls.AutoSize = true;
			this.tableLayoutPanelWindowControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelWindowControls.ColumnCount = 3;
			this.tableLayoutPanelWindowControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelWindowControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelWindowControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelWindowControls.Controls.Add(this.lnkShowAdvancedOptions, 0, 0);
			this.tableLayoutPanelWindowControls.Controls.Add(this.buttonAbort, 1, 0);
			this.tableLayoutPanelWindowControls.Controls.Add(this.buttonClose, 2, 0);
			this.tableLayoutPanelWindowControls.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanelWindowControls.Name = "tableLayoutPanelWindowControls";
			this.tableLayoutPanelWindowControls.RowCount = 1;
			this.tableLayoutPanelWindowControls.TabIndex = 49;
			// 
			// lnkShowAdvancedOptions
			// 
			this.lnkShowAdvancedOptions.AutoSize = true;
			this.lnkShowAdvancedOptions.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lnkShowAdvancedOptions.Name = "lnkShowAdvancedOptions";
			this.lnkShowAdvancedOptions.TabIndex = 50;
			this.lnkShowAdvancedOptions.Text = "Show advanced options";
			this.lnkShowAdvancedOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkShowAdvancedOptions_LinkClicked);
			// 
			// buttonAbort
			// 
			this.buttonAbort.AutoSize = true;
			this.buttonAbort.Name = "buttonAbort";
			this.buttonAbort.TabIndex = 51;
			this.buttonAbort.Text = "Abort";
			this.buttonAbort.UseVisualStyleBackColor = true;
			this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.AutoSize = true;
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.TabIndex = 52;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// ControlPanelSNOMSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(340, 500);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "ControlPanelSNOMSettings";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 17, 0); // the vertical scroll bar's room: Mono lays the docked table out before it shows the bar
			this.ShowInTaskbar = false;
			this.Text = "s-SNOM Settings";
			this.Load += new System.EventHandler(this.ControlPanelSNOMSettings_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ControlPanelSNOMSettings_Paint);
			this.tableLayoutPanelWindowControls.ResumeLayout(false);
			this.tableLayoutPanelWindowControls.PerformLayout();
			this.m_tblHopSettings.ResumeLayout(false);
			this.m_tblHopSettings.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.gbAdvancedOptions.ResumeLayout(false);
			this.gbAdvancedOptions.PerformLayout();
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			this.m_gbSpectralStepSettings.ResumeLayout(false);
			this.m_gbSpectralStepSettings.PerformLayout();
			this.tableLayoutPanelZPD.ResumeLayout(false);
			this.tableLayoutPanelZPD.PerformLayout();
			this.m_gbImaging.ResumeLayout(false);
			this.m_gbImaging.PerformLayout();
			this.gbInterferogram.ResumeLayout(false);
			this.gbInterferogram.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.gbMeter.ResumeLayout(false);
			this.gbMeter.PerformLayout();
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.gbSignal.ResumeLayout(false);
			this.gbSignal.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
