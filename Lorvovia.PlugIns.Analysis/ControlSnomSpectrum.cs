/*
 * Builds the control's layout: a six-column, seven-row table holding the wavenumber range boxes,
 * sample and reference selectors, zero-padding and apodization lists, drop-points spinner, two
 * sliders with reset buttons, two checkboxes and a warning label. Each control's change event is
 * wired to a handler in the other partial.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis
{
    public partial class ControlSnomSpectrum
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
            // Child components are released only on an explicit dispose; the finalizer path goes
            // straight to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue2 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit3 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit4 = new Lorvovia.Metric.DataUnit();
            tableLayoutPanel1 = new TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.m_cbSampleSignal = new System.Windows.Forms.ComboBox();
            this.m_cbRefSignal = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_tbWavenumberStart = new Lorvovia.Metric.DataTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_tbWavenumberEnd = new Lorvovia.Metric.DataTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.m_cbZeroPadding = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.m_cbApodizationFunction = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.m_nDropPointsNum = new System.Windows.Forms.NumericUpDown();
            this.m_scrollCenterBurstLocationInSamples = new System.Windows.Forms.HScrollBar();
            this.label9 = new System.Windows.Forms.Label();
            this.m_scrollPhaseOffsetInDeg = new System.Windows.Forms.HScrollBar();
            this.m_btnResetCircShift = new System.Windows.Forms.Button();
            this.m_btnResetPhaseOffset = new System.Windows.Forms.Button();
            this.m_lblwarningRawOnly = new System.Windows.Forms.Label();
            this.m_cbDoShowIntermediateSignals = new System.Windows.Forms.CheckBox();
            this.m_cbDoInvertFreqAxis = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWavenumberStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWavenumberEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nDropPointsNum)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 190F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 190F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 190F));
            this.tableLayoutPanel1.Controls.Add(this.m_cbDoInvertFreqAxis, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.label3, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label4, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_cbSampleSignal, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_cbRefSignal, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_tbWavenumberStart, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_tbWavenumberEnd, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_cbZeroPadding, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label7, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_cbApodizationFunction, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label6, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.m_nDropPointsNum, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.m_scrollCenterBurstLocationInSamples, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.label9, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.m_scrollPhaseOffsetInDeg, 4, 5);
            this.tableLayoutPanel1.Controls.Add(this.m_btnResetCircShift, 5, 4);
            this.tableLayoutPanel1.Controls.Add(this.m_btnResetPhaseOffset, 5, 5);
            this.tableLayoutPanel1.Controls.Add(this.m_lblwarningRawOnly, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_cbDoShowIntermediateSignals, 0, 5);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(900, 160);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(373, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(184, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Sample Interferogram";
            // 
            // label4
            // 
            this.label4.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(373, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(184, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Reference Interferogram";
            // 
            // m_cbSampleSignal
            // 
            this.m_cbSampleSignal.Dock = DockStyle.Fill;
            this.m_cbSampleSignal.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbSampleSignal.FormattingEnabled = true;
            this.m_cbSampleSignal.Items.AddRange(new object[] {
            "Select"});
            this.m_cbSampleSignal.Location = new System.Drawing.Point(563, 3);
            this.m_cbSampleSignal.Name = "m_cbSampleSignal";
            this.m_cbSampleSignal.Size = new System.Drawing.Size(144, 21);
            this.m_cbSampleSignal.TabIndex = 5;
            this.m_cbSampleSignal.SelectedIndexChanged += new System.EventHandler(this.m_cbSampleSignal_SelectedIndexChanged);
            // 
            // m_cbRefSignal
            // 
            this.m_cbRefSignal.Dock = DockStyle.Fill;
            this.m_cbRefSignal.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbRefSignal.FormattingEnabled = true;
            this.m_cbRefSignal.Items.AddRange(new object[] {
            "No Reference"});
            this.m_cbRefSignal.Location = new System.Drawing.Point(563, 28);
            this.m_cbRefSignal.Name = "m_cbRefSignal";
            this.m_cbRefSignal.Size = new System.Drawing.Size(144, 21);
            this.m_cbRefSignal.TabIndex = 6;
            this.m_cbRefSignal.SelectedIndexChanged += new System.EventHandler(this.m_cbRefSignal_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Starting Wavenumber";
            // 
            // m_tbWavenumberStart
            // 
            this.m_tbWavenumberStart.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.m_tbWavenumberStart.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbWavenumberStart.ConstIncrementValue = 100D;
            dataUnit1.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.centi;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 1000000D;
            dataValue1.RangeMin = 0D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 0;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Unitless;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.micro;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0.001D;
            this.m_tbWavenumberStart.DataValue = dataValue1;
            this.m_tbWavenumberStart.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.PercentRange;
            this.m_tbWavenumberStart.IncrementMax = 1.7976931348623157E+308D;
            this.m_tbWavenumberStart.IncrementMin = 0D;
            this.m_tbWavenumberStart.IncrementPercent = 1D;
            this.m_tbWavenumberStart.Location = new System.Drawing.Point(193, 3);
            this.m_tbWavenumberStart.Name = "m_tbWavenumberStart";
            this.m_tbWavenumberStart.PrefixRange = new Lorvovia.Metric.Prefix[] {
            Lorvovia.Metric.Prefix.micro};
            this.m_tbWavenumberStart.Size = new System.Drawing.Size(144, 20);
            this.m_tbWavenumberStart.TabIndex = 1;
            this.m_tbWavenumberStart.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbStartFreq_ValueUpdated);
            // 
            // label2
            // 
            this.label2.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "End Wavenumber";
            // 
            // m_tbWavenumberEnd
            // 
            this.m_tbWavenumberEnd.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.m_tbWavenumberEnd.ConstIncrementValue = 100D;
            dataUnit3.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.centi;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 1000000D;
            dataValue2.RangeMin = 0D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 0;
            dataUnit4.Metric = Lorvovia.Metric.Metric.Unitless;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.micro;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 0.03D;
            this.m_tbWavenumberEnd.DataValue = dataValue2;
            this.m_tbWavenumberEnd.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.PercentRange;
            this.m_tbWavenumberEnd.IncrementMax = 1.7976931348623157E+308D;
            this.m_tbWavenumberEnd.IncrementMin = 0D;
            this.m_tbWavenumberEnd.IncrementPercent = 1D;
            this.m_tbWavenumberEnd.Location = new System.Drawing.Point(193, 28);
            this.m_tbWavenumberEnd.Name = "m_tbWavenumberEnd";
            this.m_tbWavenumberEnd.PrefixRange = new Lorvovia.Metric.Prefix[] {
            Lorvovia.Metric.Prefix.micro};
            this.m_tbWavenumberEnd.Size = new System.Drawing.Size(144, 20);
            this.m_tbWavenumberEnd.TabIndex = 2;
            this.m_tbWavenumberEnd.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbEndFreq_ValueUpdated);
            // 
            // label5
            // 
            this.label5.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 66);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(184, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Zero Padding";
            // 
            // m_cbZeroPadding
            // 
            this.m_cbZeroPadding.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.m_cbZeroPadding.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.m_cbZeroPadding.DisplayMember = "0";
            this.m_cbZeroPadding.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbZeroPadding.FormattingEnabled = true;
            this.m_cbZeroPadding.Items.AddRange(new object[] {
            "Do not Pad",
            "Nearest Power of 2 (NP2)",
            "NP2 x2",
            "NP2 x4",
            "NP2 x8",
            "NP2 x16"});
            this.m_cbZeroPadding.Location = new System.Drawing.Point(193, 63);
            this.m_cbZeroPadding.Name = "m_cbZeroPadding";
            this.m_cbZeroPadding.Size = new System.Drawing.Size(142, 21);
            this.m_cbZeroPadding.TabIndex = 3;
            this.m_cbZeroPadding.ValueMember = "1";
            this.m_cbZeroPadding.SelectedIndexChanged += new System.EventHandler(this.m_cbZeroPadding_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(373, 66);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(184, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Apodization Function";
            // 
            // m_cbApodizationFunction
            // 
            this.m_cbApodizationFunction.Dock = DockStyle.Fill;
            this.m_cbApodizationFunction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbApodizationFunction.FormattingEnabled = true;
            this.m_cbApodizationFunction.Location = new System.Drawing.Point(563, 63);
            this.m_cbApodizationFunction.Name = "m_cbApodizationFunction";
            this.m_cbApodizationFunction.Size = new System.Drawing.Size(144, 21);
            this.m_cbApodizationFunction.TabIndex = 7;
            this.m_cbApodizationFunction.SelectedIndexChanged += new System.EventHandler(this.m_cbApodizationFunction_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 91);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(184, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Drop First Points";
            // 
            // label6
            // 
            this.label6.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(373, 91);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(184, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Phase Slope (Circular Shift)";
            // 
            // m_nDropPointsNum
            // 
            this.m_nDropPointsNum.Dock = DockStyle.Fill;
            this.m_nDropPointsNum.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_nDropPointsNum.Location = new System.Drawing.Point(193, 88);
            this.m_nDropPointsNum.Name = "m_nDropPointsNum";
            this.m_nDropPointsNum.Size = new System.Drawing.Size(144, 20);
            this.m_nDropPointsNum.TabIndex = 4;
            this.m_nDropPointsNum.ValueChanged += new System.EventHandler(this.m_nDropPointsNum_ValueChanged);
            // 
            // m_scrollCenterBurstLocationInSamples
            // 
            this.m_scrollCenterBurstLocationInSamples.Anchor = AnchorStyles.None;
            this.m_scrollCenterBurstLocationInSamples.Location = new System.Drawing.Point(565, 87);
            this.m_scrollCenterBurstLocationInSamples.Margin = new System.Windows.Forms.Padding(5, 1, 5, 1);
            this.m_scrollCenterBurstLocationInSamples.Maximum = 1000000000;
            this.m_scrollCenterBurstLocationInSamples.Minimum = -1000000000;
            this.m_scrollCenterBurstLocationInSamples.Name = "m_scrollCenterBurstLocationInSamples";
            this.m_scrollCenterBurstLocationInSamples.Size = new System.Drawing.Size(140, 21);
            this.m_scrollCenterBurstLocationInSamples.TabIndex = 9;
            this.m_scrollCenterBurstLocationInSamples.ValueChanged += new System.EventHandler(this.m_scrollCircShift_ValueChanged);
            // 
            // label9
            // 
            this.label9.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(373, 116);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(184, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Phase Offset";
            // 
            // m_scrollPhaseOffsetInDeg
            // 
            this.m_scrollPhaseOffsetInDeg.Anchor = AnchorStyles.None;
            this.m_scrollPhaseOffsetInDeg.Location = new System.Drawing.Point(565, 112);
            this.m_scrollPhaseOffsetInDeg.Margin = new System.Windows.Forms.Padding(5, 1, 5, 1);
            this.m_scrollPhaseOffsetInDeg.Maximum = 360;
            this.m_scrollPhaseOffsetInDeg.Minimum = -360;
            this.m_scrollPhaseOffsetInDeg.Name = "m_scrollPhaseOffsetInDeg";
            this.m_scrollPhaseOffsetInDeg.Size = new System.Drawing.Size(140, 21);
            this.m_scrollPhaseOffsetInDeg.TabIndex = 11;
            this.m_scrollPhaseOffsetInDeg.ValueChanged += new System.EventHandler(this.m_scrollPhaseOffset_ValueChanged);
            // 
            // m_btnResetCircShift
            // 
            this.m_btnResetCircShift.Location = new System.Drawing.Point(713, 88);
            this.m_btnResetCircShift.Name = "m_btnResetCircShift";
            this.m_btnResetCircShift.Size = new System.Drawing.Size(45, 19);
            this.m_btnResetCircShift.TabIndex = 10;
            this.m_btnResetCircShift.Text = "Reset";
            this.m_btnResetCircShift.UseVisualStyleBackColor = true;
            this.m_btnResetCircShift.Click += new System.EventHandler(this.m_btnResetCircShift_Click);
            // 
            // m_btnResetPhaseOffset
            // 
            this.m_btnResetPhaseOffset.Anchor = AnchorStyles.Left;
            this.m_btnResetPhaseOffset.Location = new System.Drawing.Point(713, 113);
            this.m_btnResetPhaseOffset.Name = "m_btnResetPhaseOffset";
            this.m_btnResetPhaseOffset.Size = new System.Drawing.Size(45, 19);
            this.m_btnResetPhaseOffset.TabIndex = 12;
            this.m_btnResetPhaseOffset.Text = "Reset";
            this.m_btnResetPhaseOffset.UseVisualStyleBackColor = true;
            this.m_btnResetPhaseOffset.Click += new System.EventHandler(this.m_btnRPhaseOffset_Click);
            // 
            // m_lblwarningRawOnly
            // 
            this.m_lblwarningRawOnly.Anchor = AnchorStyles.None;
            this.m_lblwarningRawOnly.AutoSize = true;
            this.m_lblwarningRawOnly.BackColor = System.Drawing.Color.Transparent;
            this.m_lblwarningRawOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblwarningRawOnly.ForeColor = System.Drawing.Color.Firebrick;
            this.m_lblwarningRawOnly.Location = new System.Drawing.Point(717, 31);
            this.m_lblwarningRawOnly.Name = "m_lblwarningRawOnly";
            this.m_lblwarningRawOnly.Size = new System.Drawing.Size(176, 13);
            this.m_lblwarningRawOnly.TabIndex = 13;
            this.m_lblwarningRawOnly.Text = "Calculating Raw Spectra Only";
            this.m_lblwarningRawOnly.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblwarningRawOnly.Visible = false;
            // 
            // m_cbDoShowIntermediateSignals
            // 
            this.m_cbDoShowIntermediateSignals.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.m_cbDoShowIntermediateSignals.AutoSize = true;
            this.m_cbDoShowIntermediateSignals.Location = new System.Drawing.Point(7, 114);
            this.m_cbDoShowIntermediateSignals.Margin = new System.Windows.Forms.Padding(7, 3, 3, 3);
            this.m_cbDoShowIntermediateSignals.Name = "m_cbDoShowIntermediateSignals";
            this.m_cbDoShowIntermediateSignals.Size = new System.Drawing.Size(180, 17);
            this.m_cbDoShowIntermediateSignals.TabIndex = 14;
            this.m_cbDoShowIntermediateSignals.Text = "Show Intermediate Signals";
            this.m_cbDoShowIntermediateSignals.UseVisualStyleBackColor = true;
            this.m_cbDoShowIntermediateSignals.Click += new System.EventHandler(this.m_cbDoShowIntermediateSignals_Click);
            // 
            // m_cbDoInvertFreqAxis
            // 
            this.m_cbDoInvertFreqAxis.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.m_cbDoInvertFreqAxis.AutoSize = true;
            this.m_cbDoInvertFreqAxis.Checked = true;
            this.m_cbDoInvertFreqAxis.CheckState = CheckState.Checked;
            this.m_cbDoInvertFreqAxis.Location = new System.Drawing.Point(7, 139);
            this.m_cbDoInvertFreqAxis.Margin = new System.Windows.Forms.Padding(7, 3, 3, 3);
            this.m_cbDoInvertFreqAxis.Name = "m_cbDoInvertFreqAxis";
            this.m_cbDoInvertFreqAxis.Size = new System.Drawing.Size(180, 17);
            this.m_cbDoInvertFreqAxis.TabIndex = 15;
            this.m_cbDoInvertFreqAxis.Text = "Invert Frequency Axis";
            this.m_cbDoInvertFreqAxis.UseVisualStyleBackColor = true;
            this.m_cbDoInvertFreqAxis.Click += new System.EventHandler(this.m_cbDoInvertFreqAxis_Click);
            // 
            // ControlSnomSpectrum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ControlSnomSpectrum";
            this.Size = new System.Drawing.Size(900, 160);
            this.Load += new System.EventHandler(this.ControlAdd_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWavenumberStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWavenumberEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nDropPointsNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows Form Designer generated code

        #region Windows Form Designer generated fields

        private TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Both wavenumber boxes are read through ValueCenti, while their range limits are set in
        /// the micro prefix through the SetStartFreqRange and SetEndFreqRange methods.
        /// </summary>
        private Lorvovia.Metric.DataTextBox m_tbWavenumberStart;
        private Lorvovia.Metric.DataTextBox m_tbWavenumberEnd;
        private System.Windows.Forms.ComboBox m_cbRefSignal;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Index 0 is the non-input entry, so index n maps to plugin input n-1 when sizing the
        /// center-burst slider.
        /// </summary>
        private System.Windows.Forms.ComboBox m_cbSampleSignal;
        private System.Windows.Forms.ComboBox m_cbZeroPadding;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox m_cbApodizationFunction;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown m_nDropPointsNum;
        /// <summary>
        /// The designer's ±1e9 range is narrowed to plus or minus half the padded length, and
        /// Maximum carries LargeChange-1 extra because a scroll bar's reachable value stops short
        /// of Maximum by that amount.
        /// </summary>
        private System.Windows.Forms.HScrollBar m_scrollCenterBurstLocationInSamples;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.HScrollBar m_scrollPhaseOffsetInDeg;
        private System.Windows.Forms.Button m_btnResetCircShift;
        private System.Windows.Forms.Button m_btnResetPhaseOffset;
        /// <summary>
        /// This label is visible only while the reference list selects its first entry.
        /// </summary>
        private System.Windows.Forms.Label m_lblwarningRawOnly;
        private System.Windows.Forms.CheckBox m_cbDoShowIntermediateSignals;
        private System.Windows.Forms.CheckBox m_cbDoInvertFreqAxis;
        #endregion Windows Form Designer generated fields
    }
}
