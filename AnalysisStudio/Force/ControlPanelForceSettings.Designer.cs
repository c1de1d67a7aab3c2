namespace AnalysisStudio.Force
{
    partial class ControlPanelForceSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue2 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit3 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit4 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue3 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit5 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit6 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue4 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit7 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit8 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue5 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit9 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit10 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue6 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit11 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit12 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue7 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit13 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit14 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue8 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit15 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit16 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue9 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit17 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit18 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue10 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit19 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit20 = new Lorvovia.Metric.DataUnit();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.m_gbInput = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupDisplay1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbDisplayCenter1 = new Lorvovia.Metric.DataTextBox();
            this.m_tbDisplayRange1 = new Lorvovia.Metric.DataTextBox();
            this.labelCenter1 = new System.Windows.Forms.Label();
            this.labelRange1 = new System.Windows.Forms.Label();
            this.groupDisplay2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbDisplayCenter2 = new Lorvovia.Metric.DataTextBox();
            this.m_tbDisplayRange2 = new Lorvovia.Metric.DataTextBox();
            this.labelCenter2 = new System.Windows.Forms.Label();
            this.labelRange2 = new System.Windows.Forms.Label();
            this.groupDisplay3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelCenter3 = new System.Windows.Forms.Label();
            this.labelRange3 = new System.Windows.Forms.Label();
            this.m_tbDisplayRange3 = new Lorvovia.Metric.DataTextBox();
            this.m_tbDisplayCenter3 = new Lorvovia.Metric.DataTextBox();
            this.labelChannel0 = new System.Windows.Forms.Label();
            this.groupDisplay0 = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbDisplayCenter0 = new Lorvovia.Metric.DataTextBox();
            this.m_tbDisplayRange0 = new Lorvovia.Metric.DataTextBox();
            this.labelCenter0 = new System.Windows.Forms.Label();
            this.labelRange0 = new System.Windows.Forms.Label();
            this.m_cbChannel0 = new System.Windows.Forms.ComboBox();
            this.labelChannel1 = new System.Windows.Forms.Label();
            this.m_cbChannel1 = new System.Windows.Forms.ComboBox();
            this.labelChannel2 = new System.Windows.Forms.Label();
            this.m_cbChannel2 = new System.Windows.Forms.ComboBox();
            this.labelChannel3 = new System.Windows.Forms.Label();
            this.m_cbChannel3 = new System.Windows.Forms.ComboBox();
            this.gbFeedbackLimits = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbForceMaxFreeAirDef = new Lorvovia.Metric.DataTextBox();
            this.m_tbForceMaxDef = new Lorvovia.Metric.DataTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lnkShowAdvancedOptions = new System.Windows.Forms.LinkLabel();
            this.m_gbInput.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupDisplay1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDisplayCenter1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDisplayRange1)).BeginInit();
            this.groupDisplay2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDisplayCenter2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDisplayRange2)).BeginInit();
            this.groupDisplay3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDisplayRange3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDisplayCenter3)).BeginInit();
            this.groupDisplay0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDisplayCenter0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDisplayRange0)).BeginInit();
            this.gbFeedbackLimits.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbForceMaxFreeAirDef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbForceMaxDef)).BeginInit();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnClose
            // 
            this.m_btnClose.Location = new System.Drawing.Point(93, 3);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(75, 23);
            this.m_btnClose.TabIndex = 0;
            this.m_btnClose.Text = "Close";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
            // 
            // m_gbInput
            // 
            this.m_gbInput.AutoSize = true;
            this.m_gbInput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbInput.Controls.Add(this.tableLayoutPanel2);
            this.m_gbInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbInput.Location = new System.Drawing.Point(9, 19);
            this.m_gbInput.Name = "m_gbInput";
            this.m_gbInput.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.m_gbInput.Size = new System.Drawing.Size(256, 330);
            this.m_gbInput.TabIndex = 0;
            this.m_gbInput.TabStop = false;
            this.m_gbInput.Text = "Input";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel2.Controls.Add(this.groupDisplay1, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.groupDisplay2, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.groupDisplay3, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.labelChannel0, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.groupDisplay0, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_cbChannel0, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelChannel1, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_cbChannel1, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelChannel2, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.m_cbChannel2, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.labelChannel3, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.m_cbChannel3, 1, 6);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(6, 13);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(6, 0, 6, 4);
            this.tableLayoutPanel2.RowCount = 8;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(244, 311);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // groupDisplay1
            // 
            this.groupDisplay1.AutoSize = true;
            this.groupDisplay1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupDisplay1.ColumnCount = 2;
            this.tableLayoutPanel2.SetColumnSpan(this.groupDisplay1, 2);
            this.groupDisplay1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.groupDisplay1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.groupDisplay1.Controls.Add(this.m_tbDisplayCenter1, 1, 0);
            this.groupDisplay1.Controls.Add(this.m_tbDisplayRange1, 1, 1);
            this.groupDisplay1.Controls.Add(this.labelCenter1, 0, 0);
            this.groupDisplay1.Controls.Add(this.labelRange1, 0, 1);
            this.groupDisplay1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupDisplay1.Location = new System.Drawing.Point(14, 105);
            this.groupDisplay1.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.groupDisplay1.Name = "groupDisplay1";
            this.groupDisplay1.RowCount = 2;
            this.groupDisplay1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.groupDisplay1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.groupDisplay1.Size = new System.Drawing.Size(224, 48);
            this.groupDisplay1.TabIndex = 5;
            this.groupDisplay1.Visible = false;
            // 
            // m_tbDisplayCenter1
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.None;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 10D;
            dataValue1.RangeMin = -10D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 3;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Volts;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0D;
            this.m_tbDisplayCenter1.DataValue = dataValue1;
            this.m_tbDisplayCenter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbDisplayCenter1.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbDisplayCenter1.IncrementMin = 0D;
            this.m_tbDisplayCenter1.IncrementPercent = 1D;
            this.m_tbDisplayCenter1.Location = new System.Drawing.Point(84, 0);
            this.m_tbDisplayCenter1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbDisplayCenter1.Name = "m_tbDisplayCenter1";
            this.m_tbDisplayCenter1.PrefixRange = null;
            this.m_tbDisplayCenter1.Size = new System.Drawing.Size(140, 20);
            this.m_tbDisplayCenter1.TabIndex = 1;
            // 
            // m_tbDisplayRange1
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.None;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 20D;
            dataValue2.RangeMin = 0D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 3;
            dataUnit4.Metric = Lorvovia.Metric.Metric.Volts;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 10D;
            this.m_tbDisplayRange1.DataValue = dataValue2;
            this.m_tbDisplayRange1.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbDisplayRange1.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbDisplayRange1.IncrementMin = 0D;
            this.m_tbDisplayRange1.IncrementPercent = 1D;
            this.m_tbDisplayRange1.Location = new System.Drawing.Point(84, 24);
            this.m_tbDisplayRange1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbDisplayRange1.Name = "m_tbDisplayRange1";
            this.m_tbDisplayRange1.PrefixRange = null;
            this.m_tbDisplayRange1.Size = new System.Drawing.Size(140, 20);
            this.m_tbDisplayRange1.TabIndex = 3;
            // 
            // labelCenter1
            // 
            this.labelCenter1.AutoSize = true;
            this.labelCenter1.BackColor = System.Drawing.Color.Transparent;
            this.labelCenter1.Location = new System.Drawing.Point(3, 3);
            this.labelCenter1.Margin = new System.Windows.Forms.Padding(3);
            this.labelCenter1.Name = "labelCenter1";
            this.labelCenter1.Size = new System.Drawing.Size(38, 13);
            this.labelCenter1.TabIndex = 0;
            this.labelCenter1.Text = "Center";
            // 
            // labelRange1
            // 
            this.labelRange1.AutoSize = true;
            this.labelRange1.BackColor = System.Drawing.Color.Transparent;
            this.labelRange1.Location = new System.Drawing.Point(3, 27);
            this.labelRange1.Margin = new System.Windows.Forms.Padding(3);
            this.labelRange1.Name = "labelRange1";
            this.labelRange1.Size = new System.Drawing.Size(39, 13);
            this.labelRange1.TabIndex = 2;
            this.labelRange1.Text = "Range";
            // 
            // groupDisplay2
            // 
            this.groupDisplay2.AutoSize = true;
            this.groupDisplay2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupDisplay2.ColumnCount = 2;
            this.tableLayoutPanel2.SetColumnSpan(this.groupDisplay2, 2);
            this.groupDisplay2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.groupDisplay2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.groupDisplay2.Controls.Add(this.m_tbDisplayCenter2, 1, 0);
            this.groupDisplay2.Controls.Add(this.m_tbDisplayRange2, 1, 1);
            this.groupDisplay2.Controls.Add(this.labelCenter2, 0, 0);
            this.groupDisplay2.Controls.Add(this.labelRange2, 0, 1);
            this.groupDisplay2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupDisplay2.Location = new System.Drawing.Point(14, 182);
            this.groupDisplay2.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.groupDisplay2.Name = "groupDisplay2";
            this.groupDisplay2.RowCount = 2;
            this.groupDisplay2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.groupDisplay2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.groupDisplay2.Size = new System.Drawing.Size(224, 48);
            this.groupDisplay2.TabIndex = 8;
            this.groupDisplay2.Visible = false;
            // 
            // m_tbDisplayCenter2
            // 
            dataUnit5.Metric = Lorvovia.Metric.Metric.None;
            dataUnit5.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 10D;
            dataValue3.RangeMin = -10D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 3;
            dataUnit6.Metric = Lorvovia.Metric.Metric.Volts;
            dataUnit6.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 0D;
            this.m_tbDisplayCenter2.DataValue = dataValue3;
            this.m_tbDisplayCenter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbDisplayCenter2.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbDisplayCenter2.IncrementMin = 0D;
            this.m_tbDisplayCenter2.IncrementPercent = 1D;
            this.m_tbDisplayCenter2.Location = new System.Drawing.Point(84, 0);
            this.m_tbDisplayCenter2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbDisplayCenter2.Name = "m_tbDisplayCenter2";
            this.m_tbDisplayCenter2.PrefixRange = null;
            this.m_tbDisplayCenter2.Size = new System.Drawing.Size(140, 20);
            this.m_tbDisplayCenter2.TabIndex = 1;
            // 
            // m_tbDisplayRange2
            // 
            dataUnit7.Metric = Lorvovia.Metric.Metric.None;
            dataUnit7.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue4.DenomUnits = dataUnit7;
            dataValue4.RangeMax = 20D;
            dataValue4.RangeMin = 0D;
            dataValue4.ShowAllSigDigits = false;
            dataValue4.SignificantDigits = 3;
            dataUnit8.Metric = Lorvovia.Metric.Metric.Volts;
            dataUnit8.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue4.Units = dataUnit8;
            dataValue4.Value = 10D;
            this.m_tbDisplayRange2.DataValue = dataValue4;
            this.m_tbDisplayRange2.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbDisplayRange2.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbDisplayRange2.IncrementMin = 0D;
            this.m_tbDisplayRange2.IncrementPercent = 1D;
            this.m_tbDisplayRange2.Location = new System.Drawing.Point(84, 24);
            this.m_tbDisplayRange2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbDisplayRange2.Name = "m_tbDisplayRange2";
            this.m_tbDisplayRange2.PrefixRange = null;
            this.m_tbDisplayRange2.Size = new System.Drawing.Size(140, 20);
            this.m_tbDisplayRange2.TabIndex = 3;
            // 
            // labelCenter2
            // 
            this.labelCenter2.AutoSize = true;
            this.labelCenter2.BackColor = System.Drawing.Color.Transparent;
            this.labelCenter2.Location = new System.Drawing.Point(3, 3);
            this.labelCenter2.Margin = new System.Windows.Forms.Padding(3);
            this.labelCenter2.Name = "labelCenter2";
            this.labelCenter2.Size = new System.Drawing.Size(38, 13);
            this.labelCenter2.TabIndex = 0;
            this.labelCenter2.Text = "Center";
            // 
            // labelRange2
            // 
            this.labelRange2.AutoSize = true;
            this.labelRange2.BackColor = System.Drawing.Color.Transparent;
            this.labelRange2.Location = new System.Drawing.Point(3, 27);
            this.labelRange2.Margin = new System.Windows.Forms.Padding(3);
            this.labelRange2.Name = "labelRange2";
            this.labelRange2.Size = new System.Drawing.Size(39, 13);
            this.labelRange2.TabIndex = 2;
            this.labelRange2.Text = "Range";
            // 
            // groupDisplay3
            // 
            this.groupDisplay3.AutoSize = true;
            this.groupDisplay3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupDisplay3.ColumnCount = 2;
            this.tableLayoutPanel2.SetColumnSpan(this.groupDisplay3, 2);
            this.groupDisplay3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.groupDisplay3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.groupDisplay3.Controls.Add(this.labelCenter3, 0, 0);
            this.groupDisplay3.Controls.Add(this.labelRange3, 0, 1);
            this.groupDisplay3.Controls.Add(this.m_tbDisplayRange3, 1, 1);
            this.groupDisplay3.Controls.Add(this.m_tbDisplayCenter3, 1, 0);
            this.groupDisplay3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupDisplay3.Location = new System.Drawing.Point(14, 259);
            this.groupDisplay3.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.groupDisplay3.Name = "groupDisplay3";
            this.groupDisplay3.RowCount = 2;
            this.groupDisplay3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.groupDisplay3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.groupDisplay3.Size = new System.Drawing.Size(224, 48);
            this.groupDisplay3.TabIndex = 11;
            this.groupDisplay3.Visible = false;
            // 
            // labelCenter3
            // 
            this.labelCenter3.AutoSize = true;
            this.labelCenter3.BackColor = System.Drawing.Color.Transparent;
            this.labelCenter3.Location = new System.Drawing.Point(3, 3);
            this.labelCenter3.Margin = new System.Windows.Forms.Padding(3);
            this.labelCenter3.Name = "labelCenter3";
            this.labelCenter3.Size = new System.Drawing.Size(38, 13);
            this.labelCenter3.TabIndex = 0;
            this.labelCenter3.Text = "Center";
            // 
            // labelRange3
            // 
            this.labelRange3.AutoSize = true;
            this.labelRange3.BackColor = System.Drawing.Color.Transparent;
            this.labelRange3.Location = new System.Drawing.Point(3, 27);
            this.labelRange3.Margin = new System.Windows.Forms.Padding(3);
            this.labelRange3.Name = "labelRange3";
            this.labelRange3.Size = new System.Drawing.Size(39, 13);
            this.labelRange3.TabIndex = 2;
            this.labelRange3.Text = "Range";
            // 
            // m_tbDisplayRange3
            // 
            dataUnit9.Metric = Lorvovia.Metric.Metric.None;
            dataUnit9.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue5.DenomUnits = dataUnit9;
            dataValue5.RangeMax = 20D;
            dataValue5.RangeMin = 0D;
            dataValue5.ShowAllSigDigits = false;
            dataValue5.SignificantDigits = 3;
            dataUnit10.Metric = Lorvovia.Metric.Metric.Volts;
            dataUnit10.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue5.Units = dataUnit10;
            dataValue5.Value = 10D;
            this.m_tbDisplayRange3.DataValue = dataValue5;
            this.m_tbDisplayRange3.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbDisplayRange3.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbDisplayRange3.IncrementMin = 0D;
            this.m_tbDisplayRange3.IncrementPercent = 1D;
            this.m_tbDisplayRange3.Location = new System.Drawing.Point(84, 24);
            this.m_tbDisplayRange3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbDisplayRange3.Name = "m_tbDisplayRange3";
            this.m_tbDisplayRange3.PrefixRange = null;
            this.m_tbDisplayRange3.Size = new System.Drawing.Size(140, 20);
            this.m_tbDisplayRange3.TabIndex = 3;
            // 
            // m_tbDisplayCenter3
            // 
            dataUnit11.Metric = Lorvovia.Metric.Metric.None;
            dataUnit11.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue6.DenomUnits = dataUnit11;
            dataValue6.RangeMax = 10D;
            dataValue6.RangeMin = -10D;
            dataValue6.ShowAllSigDigits = false;
            dataValue6.SignificantDigits = 3;
            dataUnit12.Metric = Lorvovia.Metric.Metric.Volts;
            dataUnit12.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue6.Units = dataUnit12;
            dataValue6.Value = 0D;
            this.m_tbDisplayCenter3.DataValue = dataValue6;
            this.m_tbDisplayCenter3.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbDisplayCenter3.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbDisplayCenter3.IncrementMin = 0D;
            this.m_tbDisplayCenter3.IncrementPercent = 1D;
            this.m_tbDisplayCenter3.Location = new System.Drawing.Point(84, 0);
            this.m_tbDisplayCenter3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbDisplayCenter3.Name = "m_tbDisplayCenter3";
            this.m_tbDisplayCenter3.PrefixRange = null;
            this.m_tbDisplayCenter3.Size = new System.Drawing.Size(140, 20);
            this.m_tbDisplayCenter3.TabIndex = 1;
            // 
            // labelChannel0
            // 
            this.labelChannel0.AutoSize = true;
            this.labelChannel0.Location = new System.Drawing.Point(9, 3);
            this.labelChannel0.Margin = new System.Windows.Forms.Padding(3);
            this.labelChannel0.Name = "labelChannel0";
            this.labelChannel0.Size = new System.Drawing.Size(55, 13);
            this.labelChannel0.TabIndex = 0;
            this.labelChannel0.Text = "Channel 1";
            // 
            // groupDisplay0
            // 
            this.groupDisplay0.ColumnCount = 2;
            this.tableLayoutPanel2.SetColumnSpan(this.groupDisplay0, 2);
            this.groupDisplay0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.groupDisplay0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.groupDisplay0.Controls.Add(this.m_tbDisplayCenter0, 1, 0);
            this.groupDisplay0.Controls.Add(this.m_tbDisplayRange0, 1, 1);
            this.groupDisplay0.Controls.Add(this.labelCenter0, 0, 0);
            this.groupDisplay0.Controls.Add(this.labelRange0, 0, 1);
            this.groupDisplay0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupDisplay0.Location = new System.Drawing.Point(14, 25);
            this.groupDisplay0.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.groupDisplay0.Name = "groupDisplay0";
            this.groupDisplay0.RowCount = 2;
            this.groupDisplay0.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.groupDisplay0.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.groupDisplay0.Size = new System.Drawing.Size(224, 51);
            this.groupDisplay0.TabIndex = 2;
            // 
            // m_tbDisplayCenter0
            // 
            dataUnit13.Metric = Lorvovia.Metric.Metric.None;
            dataUnit13.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue7.DenomUnits = dataUnit13;
            dataValue7.RangeMax = 10D;
            dataValue7.RangeMin = -10D;
            dataValue7.ShowAllSigDigits = false;
            dataValue7.SignificantDigits = 3;
            dataUnit14.Metric = Lorvovia.Metric.Metric.Volts;
            dataUnit14.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue7.Units = dataUnit14;
            dataValue7.Value = 0D;
            this.m_tbDisplayCenter0.DataValue = dataValue7;
            this.m_tbDisplayCenter0.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbDisplayCenter0.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbDisplayCenter0.IncrementMin = 0D;
            this.m_tbDisplayCenter0.IncrementPercent = 1D;
            this.m_tbDisplayCenter0.Location = new System.Drawing.Point(84, 0);
            this.m_tbDisplayCenter0.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbDisplayCenter0.Name = "m_tbDisplayCenter0";
            this.m_tbDisplayCenter0.PrefixRange = null;
            this.m_tbDisplayCenter0.Size = new System.Drawing.Size(140, 20);
            this.m_tbDisplayCenter0.TabIndex = 1;
            // 
            // m_tbDisplayRange0
            // 
            dataUnit15.Metric = Lorvovia.Metric.Metric.None;
            dataUnit15.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue8.DenomUnits = dataUnit15;
            dataValue8.RangeMax = 20D;
            dataValue8.RangeMin = 0D;
            dataValue8.ShowAllSigDigits = false;
            dataValue8.SignificantDigits = 3;
            dataUnit16.Metric = Lorvovia.Metric.Metric.Volts;
            dataUnit16.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue8.Units = dataUnit16;
            dataValue8.Value = 10D;
            this.m_tbDisplayRange0.DataValue = dataValue8;
            this.m_tbDisplayRange0.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbDisplayRange0.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbDisplayRange0.IncrementMin = 0D;
            this.m_tbDisplayRange0.IncrementPercent = 1D;
            this.m_tbDisplayRange0.Location = new System.Drawing.Point(84, 24);
            this.m_tbDisplayRange0.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbDisplayRange0.Name = "m_tbDisplayRange0";
            this.m_tbDisplayRange0.PrefixRange = null;
            this.m_tbDisplayRange0.Size = new System.Drawing.Size(140, 20);
            this.m_tbDisplayRange0.TabIndex = 3;
            // 
            // labelCenter0
            // 
            this.labelCenter0.AutoSize = true;
            this.labelCenter0.BackColor = System.Drawing.Color.Transparent;
            this.labelCenter0.Location = new System.Drawing.Point(3, 3);
            this.labelCenter0.Margin = new System.Windows.Forms.Padding(3);
            this.labelCenter0.Name = "labelCenter0";
            this.labelCenter0.Size = new System.Drawing.Size(38, 13);
            this.labelCenter0.TabIndex = 0;
            this.labelCenter0.Text = "Center";
            // 
            // labelRange0
            // 
            this.labelRange0.AutoSize = true;
            this.labelRange0.BackColor = System.Drawing.Color.Transparent;
            this.labelRange0.Location = new System.Drawing.Point(3, 27);
            this.labelRange0.Margin = new System.Windows.Forms.Padding(3);
            this.labelRange0.Name = "labelRange0";
            this.labelRange0.Size = new System.Drawing.Size(39, 13);
            this.labelRange0.TabIndex = 2;
            this.labelRange0.Text = "Range";
            // 
            // m_cbChannel0
            // 
            this.m_cbChannel0.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbChannel0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbChannel0.FormattingEnabled = true;
            this.m_cbChannel0.Items.AddRange(new object[] {
            "Disabled"});
            this.m_cbChannel0.Location = new System.Drawing.Point(98, 0);
            this.m_cbChannel0.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_cbChannel0.Name = "m_cbChannel0";
            this.m_cbChannel0.Size = new System.Drawing.Size(140, 21);
            this.m_cbChannel0.TabIndex = 1;
            // 
            // labelChannel1
            // 
            this.labelChannel1.AutoSize = true;
            this.labelChannel1.Location = new System.Drawing.Point(9, 83);
            this.labelChannel1.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.labelChannel1.Name = "labelChannel1";
            this.labelChannel1.Size = new System.Drawing.Size(55, 13);
            this.labelChannel1.TabIndex = 3;
            this.labelChannel1.Text = "Channel 2";
            // 
            // m_cbChannel1
            // 
            this.m_cbChannel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbChannel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbChannel1.FormattingEnabled = true;
            this.m_cbChannel1.Items.AddRange(new object[] {
            "Disabled"});
            this.m_cbChannel1.Location = new System.Drawing.Point(98, 80);
            this.m_cbChannel1.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.m_cbChannel1.Name = "m_cbChannel1";
            this.m_cbChannel1.Size = new System.Drawing.Size(140, 21);
            this.m_cbChannel1.TabIndex = 4;
            // 
            // labelChannel2
            // 
            this.labelChannel2.AutoSize = true;
            this.labelChannel2.Location = new System.Drawing.Point(9, 160);
            this.labelChannel2.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.labelChannel2.Name = "labelChannel2";
            this.labelChannel2.Size = new System.Drawing.Size(55, 13);
            this.labelChannel2.TabIndex = 6;
            this.labelChannel2.Text = "Channel 3";
            // 
            // m_cbChannel2
            // 
            this.m_cbChannel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbChannel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbChannel2.FormattingEnabled = true;
            this.m_cbChannel2.Items.AddRange(new object[] {
            "Disabled"});
            this.m_cbChannel2.Location = new System.Drawing.Point(98, 157);
            this.m_cbChannel2.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.m_cbChannel2.Name = "m_cbChannel2";
            this.m_cbChannel2.Size = new System.Drawing.Size(140, 21);
            this.m_cbChannel2.TabIndex = 7;
            // 
            // labelChannel3
            // 
            this.labelChannel3.AutoSize = true;
            this.labelChannel3.Location = new System.Drawing.Point(9, 237);
            this.labelChannel3.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.labelChannel3.Name = "labelChannel3";
            this.labelChannel3.Size = new System.Drawing.Size(55, 13);
            this.labelChannel3.TabIndex = 9;
            this.labelChannel3.Text = "Channel 4";
            // 
            // m_cbChannel3
            // 
            this.m_cbChannel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbChannel3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbChannel3.FormattingEnabled = true;
            this.m_cbChannel3.Items.AddRange(new object[] {
            "Disabled"});
            this.m_cbChannel3.Location = new System.Drawing.Point(98, 234);
            this.m_cbChannel3.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.m_cbChannel3.Name = "m_cbChannel3";
            this.m_cbChannel3.Size = new System.Drawing.Size(140, 21);
            this.m_cbChannel3.TabIndex = 10;
            // 
            // gbFeedbackLimits
            // 
            this.gbFeedbackLimits.AutoSize = true;
            this.gbFeedbackLimits.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbFeedbackLimits.Controls.Add(this.tableLayoutPanel6);
            this.gbFeedbackLimits.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbFeedbackLimits.Location = new System.Drawing.Point(9, 355);
            this.gbFeedbackLimits.Name = "gbFeedbackLimits";
            this.gbFeedbackLimits.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.gbFeedbackLimits.Size = new System.Drawing.Size(256, 71);
            this.gbFeedbackLimits.TabIndex = 1;
            this.gbFeedbackLimits.TabStop = false;
            this.gbFeedbackLimits.Text = "Feedback Limits";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel6.Controls.Add(this.m_tbForceMaxFreeAirDef, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.m_tbForceMaxDef, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.label18, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.label19, 0, 1);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(6, 13);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.Padding = new System.Windows.Forms.Padding(6, 0, 6, 4);
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(244, 52);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // m_tbForceMaxFreeAirDef
            // 
            dataUnit17.Metric = Lorvovia.Metric.Metric.None;
            dataUnit17.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue9.DenomUnits = dataUnit17;
            dataValue9.RangeMax = 10D;
            dataValue9.RangeMin = -10D;
            dataValue9.ShowAllSigDigits = false;
            dataValue9.SignificantDigits = 2;
            dataUnit18.Metric = Lorvovia.Metric.Metric.Volts;
            dataUnit18.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue9.Units = dataUnit18;
            dataValue9.Value = 10D;
            this.m_tbForceMaxFreeAirDef.DataValue = dataValue9;
            this.m_tbForceMaxFreeAirDef.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbForceMaxFreeAirDef.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbForceMaxFreeAirDef.IncrementMin = 0D;
            this.m_tbForceMaxFreeAirDef.IncrementPercent = 1D;
            this.m_tbForceMaxFreeAirDef.Location = new System.Drawing.Point(98, 24);
            this.m_tbForceMaxFreeAirDef.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbForceMaxFreeAirDef.Name = "m_tbForceMaxFreeAirDef";
            this.m_tbForceMaxFreeAirDef.PrefixRange = null;
            this.m_tbForceMaxFreeAirDef.Size = new System.Drawing.Size(140, 20);
            this.m_tbForceMaxFreeAirDef.TabIndex = 3;
            this.m_tbForceMaxFreeAirDef.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbForceMaxFreeAirDef_ValueUpdated);
            // 
            // m_tbForceMaxDef
            // 
            dataUnit19.Metric = Lorvovia.Metric.Metric.None;
            dataUnit19.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue10.DenomUnits = dataUnit19;
            dataValue10.RangeMax = 10D;
            dataValue10.RangeMin = -10D;
            dataValue10.ShowAllSigDigits = false;
            dataValue10.SignificantDigits = 2;
            dataUnit20.Metric = Lorvovia.Metric.Metric.Volts;
            dataUnit20.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue10.Units = dataUnit20;
            dataValue10.Value = 10D;
            this.m_tbForceMaxDef.DataValue = dataValue10;
            this.m_tbForceMaxDef.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbForceMaxDef.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbForceMaxDef.IncrementMin = 0D;
            this.m_tbForceMaxDef.IncrementPercent = 1D;
            this.m_tbForceMaxDef.Location = new System.Drawing.Point(98, 0);
            this.m_tbForceMaxDef.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbForceMaxDef.Name = "m_tbForceMaxDef";
            this.m_tbForceMaxDef.PrefixRange = null;
            this.m_tbForceMaxDef.Size = new System.Drawing.Size(140, 20);
            this.m_tbForceMaxDef.TabIndex = 1;
            this.m_tbForceMaxDef.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbForceMaxDef_ValueUpdated);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(9, 3);
            this.label18.Margin = new System.Windows.Forms.Padding(3);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(78, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "Max Deflection";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Location = new System.Drawing.Point(9, 27);
            this.label19.Margin = new System.Windows.Forms.Padding(3);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(69, 18);
            this.label19.TabIndex = 2;
            this.label19.Text = "Max Free Air Def.";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel7.ColumnCount = 3;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Controls.Add(this.m_btnClose, 1, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(6, 429);
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.Size = new System.Drawing.Size(262, 29);
            this.tableLayoutPanel7.TabIndex = 2;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.AutoSize = true;
            this.tableLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel8.ColumnCount = 1;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.m_lnkShowAdvancedOptions, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel7, 0, 3);
            this.tableLayoutPanel8.Controls.Add(this.m_gbInput, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.gbFeedbackLimits, 0, 2);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.tableLayoutPanel8.RowCount = 4;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.Size = new System.Drawing.Size(274, 456);
            this.tableLayoutPanel8.TabIndex = 0;
            // 
            // m_lnkShowAdvancedOptions
            // 
            this.m_lnkShowAdvancedOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lnkShowAdvancedOptions.AutoSize = true;
            this.m_lnkShowAdvancedOptions.Location = new System.Drawing.Point(143, 3);
            this.m_lnkShowAdvancedOptions.Name = "m_lnkShowAdvancedOptions";
            this.m_lnkShowAdvancedOptions.Size = new System.Drawing.Size(122, 13);
            this.m_lnkShowAdvancedOptions.TabIndex = 101;
            this.m_lnkShowAdvancedOptions.TabStop = true;
            this.m_lnkShowAdvancedOptions.Text = "Show advanced options";
            this.m_lnkShowAdvancedOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_lnkShowAdvancedOptions_LinkClicked);
            // 
            // ControlPanelForceSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(274, 456);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel8);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ControlPanelForceSettings";
            this.ShowInTaskbar = false;
            this.Text = "Force Curve Settings";
            this.TopMost = true;
            this.m_gbInput.ResumeLayout(false);
            this.m_gbInput.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupDisplay1.ResumeLayout(false);
            this.groupDisplay1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDisplayCenter1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDisplayRange1)).EndInit();
            this.groupDisplay2.ResumeLayout(false);
            this.groupDisplay2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDisplayCenter2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDisplayRange2)).EndInit();
            this.groupDisplay3.ResumeLayout(false);
            this.groupDisplay3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDisplayRange3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDisplayCenter3)).EndInit();
            this.groupDisplay0.ResumeLayout(false);
            this.groupDisplay0.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDisplayCenter0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDisplayRange0)).EndInit();
            this.gbFeedbackLimits.ResumeLayout(false);
            this.gbFeedbackLimits.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbForceMaxFreeAirDef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbForceMaxDef)).EndInit();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button m_btnClose;
        private System.Windows.Forms.GroupBox m_gbInput;
        private System.Windows.Forms.Label labelChannel3;
        private System.Windows.Forms.ComboBox m_cbChannel3;
        private System.Windows.Forms.Label labelChannel2;
        private System.Windows.Forms.ComboBox m_cbChannel2;
        private System.Windows.Forms.Label labelChannel1;
        private System.Windows.Forms.ComboBox m_cbChannel1;
        private System.Windows.Forms.Label labelChannel0;
        private System.Windows.Forms.ComboBox m_cbChannel0;
        private Lorvovia.Metric.DataTextBox m_tbDisplayRange3;
        private Lorvovia.Metric.DataTextBox m_tbDisplayCenter3;
        private System.Windows.Forms.Label labelRange3;
        private System.Windows.Forms.Label labelCenter3;
        private Lorvovia.Metric.DataTextBox m_tbDisplayRange2;
        private Lorvovia.Metric.DataTextBox m_tbDisplayCenter2;
        private System.Windows.Forms.Label labelRange2;
        private System.Windows.Forms.Label labelCenter2;
        private Lorvovia.Metric.DataTextBox m_tbDisplayRange1;
        private Lorvovia.Metric.DataTextBox m_tbDisplayCenter1;
        private System.Windows.Forms.Label labelRange1;
        private System.Windows.Forms.Label labelCenter1;
        private Lorvovia.Metric.DataTextBox m_tbDisplayRange0;
        private Lorvovia.Metric.DataTextBox m_tbDisplayCenter0;
        private System.Windows.Forms.Label labelRange0;
        private System.Windows.Forms.Label labelCenter0;
        private System.Windows.Forms.GroupBox gbFeedbackLimits;
        private Lorvovia.Metric.DataTextBox m_tbForceMaxDef;
        private System.Windows.Forms.Label label18;
        private Lorvovia.Metric.DataTextBox m_tbForceMaxFreeAirDef;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TableLayoutPanel groupDisplay0;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel groupDisplay1;
        private System.Windows.Forms.TableLayoutPanel groupDisplay2;
        private System.Windows.Forms.TableLayoutPanel groupDisplay3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.LinkLabel m_lnkShowAdvancedOptions;
    }
}
