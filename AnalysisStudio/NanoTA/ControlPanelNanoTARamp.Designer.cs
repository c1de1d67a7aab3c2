using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Lorvovia.Controls;
using Lorvovia.Metric;
using AnalysisStudio.Controls;

namespace AnalysisStudio.NanoTA
{
    partial class ControlPanelNanoTARamp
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

        #region Component Designer generated code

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelNanoTARamp));
            Lorvovia.Metric.DataValue dataValue11 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit21 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit22 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue12 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit23 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit24 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue13 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit25 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit26 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue14 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit27 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit28 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue15 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit29 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit30 = new Lorvovia.Metric.DataUnit();
            this.m_gbGeneral = new ControlTAGroupBox();
            this.m_chkRampWithZFeedback = new System.Windows.Forms.CheckBox();
            this.m_tbDataRate = new Lorvovia.Metric.DataTextBox();
            this.m_tbCoolingRate = new Lorvovia.Metric.DataTextBox();
            this.m_tbHeatingRate = new Lorvovia.Metric.DataTextBox();
            this.m_tbEndTemp = new Lorvovia.Metric.DataTextBox();
            this.m_tbStartTemp = new Lorvovia.Metric.DataTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_tbHoldTime = new Lorvovia.Metric.DataTextBox();
            this.m_tbDelay = new Lorvovia.Metric.DataTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_gbTrigger = new ControlTAGroupBox();
            this.m_tbPeakDelta = new Lorvovia.Metric.DataTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.m_cbChannel = new System.Windows.Forms.ComboBox();
            this.m_tbMinTriggerValue = new Lorvovia.Metric.DataTextBox();
            this.m_tbAverages = new Lorvovia.Metric.DataTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.m_chkEnableTrigger = new System.Windows.Forms.CheckBox();
            this.toolStrip1 = new AnalysisStudio.Controls.ClickToolStrip();
            this.m_toolStripButtonRamp = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonAbort = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorArray = new System.Windows.Forms.ToolStripSeparator();
            this.m_toolStripButtonArray = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_toolStripButtonSettings = new System.Windows.Forms.ToolStripButton();
            this.m_gbDelayHold = new ControlTAGroupBox();
            this.m_gbTrigger2 = new ControlTAGroupBox();
            this.m_tbPeakDelta2 = new Lorvovia.Metric.DataTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.m_cbTriggerChannel2 = new System.Windows.Forms.ComboBox();
            this.m_tbMinTriggerValue2 = new Lorvovia.Metric.DataTextBox();
            this.m_tbAverages2 = new Lorvovia.Metric.DataTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.m_chkEnableTrigger2 = new System.Windows.Forms.CheckBox();
            this.m_gbACMode = new ControlTAGroupBox();
            this.m_tbACFrequency = new Lorvovia.Metric.DataTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.m_tbACAmplitude = new Lorvovia.Metric.DataTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.m_chkEnableACMode = new System.Windows.Forms.CheckBox();
            this.m_toolStripCapture = new AnalysisStudio.Controls.ClickToolStrip();
            this.afmCaptureToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.afmCaptureFitToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.m_gbGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDataRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbCoolingRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbHeatingRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbEndTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbStartTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbHoldTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDelay)).BeginInit();
            this.m_gbTrigger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPeakDelta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMinTriggerValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAverages)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.m_gbDelayHold.SuspendLayout();
            this.m_gbTrigger2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPeakDelta2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMinTriggerValue2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAverages2)).BeginInit();
            this.m_gbACMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbACFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbACAmplitude)).BeginInit();
            this.m_toolStripCapture.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbGeneral
            // 
            this.m_gbGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.m_gbGeneral.CanCollapse = true;
            this.m_gbGeneral.CanResize = true;
            this.m_gbGeneral.CollapseWidth = 15;
            this.m_gbGeneral.Controls.Add(this.m_chkRampWithZFeedback);
            this.m_gbGeneral.Controls.Add(this.m_tbDataRate);
            this.m_gbGeneral.Controls.Add(this.m_tbCoolingRate);
            this.m_gbGeneral.Controls.Add(this.m_tbHeatingRate);
            this.m_gbGeneral.Controls.Add(this.m_tbEndTemp);
            this.m_gbGeneral.Controls.Add(this.m_tbStartTemp);
            this.m_gbGeneral.Controls.Add(this.label7);
            this.m_gbGeneral.Controls.Add(this.label6);
            this.m_gbGeneral.Controls.Add(this.label5);
            this.m_gbGeneral.Controls.Add(this.label2);
            this.m_gbGeneral.Controls.Add(this.label1);
            this.m_gbGeneral.Expanded = true;
            this.m_gbGeneral.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.ToRight;
            this.m_gbGeneral.FillColor = System.Drawing.Color.LightGray;
            this.m_gbGeneral.Location = new System.Drawing.Point(5, 42);
            this.m_gbGeneral.MinimumExpandWidth = 20;
            this.m_gbGeneral.Name = "m_gbGeneral";
            this.m_gbGeneral.Size = new System.Drawing.Size(229, 158);
            this.m_gbGeneral.TabIndex = 200;
            this.m_gbGeneral.TabStop = false;
            this.m_gbGeneral.Text = "General";
            // 
            // m_chkRampWithZFeedback
            // 
            this.m_chkRampWithZFeedback.AutoSize = true;
            this.m_chkRampWithZFeedback.BackColor = System.Drawing.Color.LightGray;
            this.m_chkRampWithZFeedback.Location = new System.Drawing.Point(9, 131);
            this.m_chkRampWithZFeedback.Name = "m_chkRampWithZFeedback";
            this.m_chkRampWithZFeedback.Size = new System.Drawing.Size(137, 17);
            this.m_chkRampWithZFeedback.TabIndex = 8;
            this.m_chkRampWithZFeedback.Text = "Ramp with Z Feedback";
            this.m_chkRampWithZFeedback.UseVisualStyleBackColor = false;
            this.m_chkRampWithZFeedback.CheckedChanged += new System.EventHandler(this.m_chkRampWithZFeedback_CheckedChanged);
            // 
            // m_tbDataRate
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.Time;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 20000D;
            dataValue1.RangeMin = 1E-06D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 1;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Samples;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 100D;
            this.m_tbDataRate.DataValue = dataValue1;
            this.m_tbDataRate.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbDataRate.IncrementMin = 0D;
            this.m_tbDataRate.IncrementPercent = 1D;
            this.m_tbDataRate.Location = new System.Drawing.Point(123, 105);
            this.m_tbDataRate.Name = "m_tbDataRate";
            this.m_tbDataRate.PrefixRange = null;
            this.m_tbDataRate.Size = new System.Drawing.Size(100, 20);
            this.m_tbDataRate.TabIndex = 7;
            // 
            // m_tbCoolingRate
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.Time;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 1000D;
            dataValue2.RangeMin = 0.01D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 3;
            dataUnit4.Metric = Lorvovia.Metric.Metric.Voltage;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 1D;
            this.m_tbCoolingRate.DataValue = dataValue2;
            this.m_tbCoolingRate.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbCoolingRate.IncrementMin = 0D;
            this.m_tbCoolingRate.IncrementPercent = 1D;
            this.m_tbCoolingRate.Location = new System.Drawing.Point(123, 82);
            this.m_tbCoolingRate.Name = "m_tbCoolingRate";
            this.m_tbCoolingRate.PrefixRange = null;
            this.m_tbCoolingRate.Size = new System.Drawing.Size(100, 20);
            this.m_tbCoolingRate.TabIndex = 6;
            // 
            // m_tbHeatingRate
            // 
            dataUnit5.Metric = Lorvovia.Metric.Metric.Time;
            dataUnit5.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 1000D;
            dataValue3.RangeMin = 0.01D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 3;
            dataUnit6.Metric = Lorvovia.Metric.Metric.Voltage;
            dataUnit6.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 1D;
            this.m_tbHeatingRate.DataValue = dataValue3;
            this.m_tbHeatingRate.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbHeatingRate.IncrementMin = 0D;
            this.m_tbHeatingRate.IncrementPercent = 1D;
            this.m_tbHeatingRate.Location = new System.Drawing.Point(123, 59);
            this.m_tbHeatingRate.Name = "m_tbHeatingRate";
            this.m_tbHeatingRate.PrefixRange = null;
            this.m_tbHeatingRate.Size = new System.Drawing.Size(100, 20);
            this.m_tbHeatingRate.TabIndex = 5;
            // 
            // m_tbEndTemp
            // 
            dataUnit7.Metric = Lorvovia.Metric.Metric.None;
            dataUnit7.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue4.DenomUnits = dataUnit7;
            dataValue4.RangeMax = 10D;
            dataValue4.RangeMin = 0D;
            dataValue4.ShowAllSigDigits = false;
            dataValue4.SignificantDigits = 3;
            dataUnit8.Metric = Lorvovia.Metric.Metric.Voltage;
            dataUnit8.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue4.Units = dataUnit8;
            dataValue4.Value = 10D;
            this.m_tbEndTemp.DataValue = dataValue4;
            this.m_tbEndTemp.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbEndTemp.IncrementMin = 0D;
            this.m_tbEndTemp.IncrementPercent = 1D;
            this.m_tbEndTemp.Location = new System.Drawing.Point(123, 36);
            this.m_tbEndTemp.Name = "m_tbEndTemp";
            this.m_tbEndTemp.PrefixRange = null;
            this.m_tbEndTemp.Size = new System.Drawing.Size(100, 20);
            this.m_tbEndTemp.TabIndex = 2;
            // 
            // m_tbStartTemp
            // 
            dataUnit9.Metric = Lorvovia.Metric.Metric.None;
            dataUnit9.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue5.DenomUnits = dataUnit9;
            dataValue5.RangeMax = 10D;
            dataValue5.RangeMin = 0D;
            dataValue5.ShowAllSigDigits = false;
            dataValue5.SignificantDigits = 3;
            dataUnit10.Metric = Lorvovia.Metric.Metric.Voltage;
            dataUnit10.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue5.Units = dataUnit10;
            dataValue5.Value = 0D;
            this.m_tbStartTemp.DataValue = dataValue5;
            this.m_tbStartTemp.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbStartTemp.IncrementMin = 0D;
            this.m_tbStartTemp.IncrementPercent = 1D;
            this.m_tbStartTemp.Location = new System.Drawing.Point(123, 13);
            this.m_tbStartTemp.Name = "m_tbStartTemp";
            this.m_tbStartTemp.PrefixRange = null;
            this.m_tbStartTemp.Size = new System.Drawing.Size(100, 20);
            this.m_tbStartTemp.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.LightGray;
            this.label7.Location = new System.Drawing.Point(6, 85);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(68, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Cooling Rate";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.LightGray;
            this.label6.Location = new System.Drawing.Point(6, 108);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Data Rate";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.LightGray;
            this.label5.Location = new System.Drawing.Point(6, 39);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "End Temperature";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.LightGray;
            this.label2.Location = new System.Drawing.Point(6, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Heating Rate";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.LightGray;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Start Temperature";
            // 
            // m_tbHoldTime
            // 
            dataUnit11.Metric = Lorvovia.Metric.Metric.None;
            dataUnit11.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue6.DenomUnits = dataUnit11;
            dataValue6.RangeMax = 10D;
            dataValue6.RangeMin = 0D;
            dataValue6.ShowAllSigDigits = false;
            dataValue6.SignificantDigits = 3;
            dataUnit12.Metric = Lorvovia.Metric.Metric.Time;
            dataUnit12.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue6.Units = dataUnit12;
            dataValue6.Value = 0D;
            this.m_tbHoldTime.DataValue = dataValue6;
            this.m_tbHoldTime.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbHoldTime.IncrementMin = 0D;
            this.m_tbHoldTime.IncrementPercent = 1D;
            this.m_tbHoldTime.Location = new System.Drawing.Point(123, 36);
            this.m_tbHoldTime.Name = "m_tbHoldTime";
            this.m_tbHoldTime.PrefixRange = null;
            this.m_tbHoldTime.Size = new System.Drawing.Size(100, 20);
            this.m_tbHoldTime.TabIndex = 4;
            // 
            // m_tbDelay
            // 
            dataUnit13.Metric = Lorvovia.Metric.Metric.None;
            dataUnit13.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue7.DenomUnits = dataUnit13;
            dataValue7.RangeMax = 10D;
            dataValue7.RangeMin = 0D;
            dataValue7.ShowAllSigDigits = false;
            dataValue7.SignificantDigits = 3;
            dataUnit14.Metric = Lorvovia.Metric.Metric.Time;
            dataUnit14.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue7.Units = dataUnit14;
            dataValue7.Value = 0D;
            this.m_tbDelay.DataValue = dataValue7;
            this.m_tbDelay.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbDelay.IncrementMin = 0D;
            this.m_tbDelay.IncrementPercent = 1D;
            this.m_tbDelay.Location = new System.Drawing.Point(123, 13);
            this.m_tbDelay.Name = "m_tbDelay";
            this.m_tbDelay.PrefixRange = null;
            this.m_tbDelay.Size = new System.Drawing.Size(100, 20);
            this.m_tbDelay.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.LightGray;
            this.label4.Location = new System.Drawing.Point(6, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Hold Time";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.LightGray;
            this.label3.Location = new System.Drawing.Point(6, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Delay";
            // 
            // m_gbTrigger
            // 
            this.m_gbTrigger.BackColor = System.Drawing.SystemColors.Control;
            this.m_gbTrigger.CanCollapse = true;
            this.m_gbTrigger.CanResize = true;
            this.m_gbTrigger.CollapseWidth = 15;
            this.m_gbTrigger.Controls.Add(this.m_tbPeakDelta);
            this.m_gbTrigger.Controls.Add(this.label11);
            this.m_gbTrigger.Controls.Add(this.m_cbChannel);
            this.m_gbTrigger.Controls.Add(this.m_tbMinTriggerValue);
            this.m_gbTrigger.Controls.Add(this.m_tbAverages);
            this.m_gbTrigger.Controls.Add(this.label9);
            this.m_gbTrigger.Controls.Add(this.label8);
            this.m_gbTrigger.Controls.Add(this.label10);
            this.m_gbTrigger.Controls.Add(this.m_chkEnableTrigger);
            this.m_gbTrigger.Expanded = true;
            this.m_gbTrigger.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.ToRight;
            this.m_gbTrigger.FillColor = System.Drawing.Color.LightGray;
            this.m_gbTrigger.Location = new System.Drawing.Point(475, 42);
            this.m_gbTrigger.MinimumExpandWidth = 20;
            this.m_gbTrigger.Name = "m_gbTrigger";
            this.m_gbTrigger.Size = new System.Drawing.Size(229, 158);
            this.m_gbTrigger.TabIndex = 400;
            this.m_gbTrigger.TabStop = false;
            this.m_gbTrigger.Text = "Triggered Abort";
            // 
            // m_tbPeakDelta
            // 
            dataUnit15.Metric = Lorvovia.Metric.Metric.None;
            dataUnit15.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue8.DenomUnits = dataUnit15;
            dataValue8.RangeMax = 10D;
            dataValue8.RangeMin = -10D;
            dataValue8.ShowAllSigDigits = false;
            dataValue8.SignificantDigits = 3;
            dataUnit16.Metric = Lorvovia.Metric.Metric.Voltage;
            dataUnit16.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue8.Units = dataUnit16;
            dataValue8.Value = 0.25D;
            this.m_tbPeakDelta.DataValue = dataValue8;
            this.m_tbPeakDelta.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbPeakDelta.IncrementMin = 0D;
            this.m_tbPeakDelta.IncrementPercent = 1D;
            this.m_tbPeakDelta.Location = new System.Drawing.Point(122, 110);
            this.m_tbPeakDelta.Name = "m_tbPeakDelta";
            this.m_tbPeakDelta.PrefixRange = null;
            this.m_tbPeakDelta.Size = new System.Drawing.Size(100, 20);
            this.m_tbPeakDelta.TabIndex = 13;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.LightGray;
            this.label11.Location = new System.Drawing.Point(6, 113);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(110, 13);
            this.label11.TabIndex = 21;
            this.label11.Text = "Max (Peak - Average)";
            // 
            // m_cbChannel
            // 
            this.m_cbChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbChannel.FormattingEnabled = true;
            this.m_cbChannel.Items.AddRange(new object[] {
            "Disabled",
            "Vheat",
            "Vi",
            "Vs",
            "Vr",
            "Vpwr",
            "Vdef",
            "Vsmpvref",
            "PwrDelta",
            "FbOut"});
            this.m_cbChannel.Location = new System.Drawing.Point(123, 40);
            this.m_cbChannel.Name = "m_cbChannel";
            this.m_cbChannel.Size = new System.Drawing.Size(100, 21);
            this.m_cbChannel.TabIndex = 10;
            this.m_cbChannel.SelectedIndexChanged += new System.EventHandler(this.m_cbChannel_SelectedIndexChanged);
            // 
            // m_tbMinTriggerValue
            // 
            dataUnit17.Metric = Lorvovia.Metric.Metric.None;
            dataUnit17.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue9.DenomUnits = dataUnit17;
            dataValue9.RangeMax = 10D;
            dataValue9.RangeMin = 0D;
            dataValue9.ShowAllSigDigits = false;
            dataValue9.SignificantDigits = 3;
            dataUnit18.Metric = Lorvovia.Metric.Metric.Voltage;
            dataUnit18.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue9.Units = dataUnit18;
            dataValue9.Value = 0D;
            this.m_tbMinTriggerValue.DataValue = dataValue9;
            this.m_tbMinTriggerValue.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbMinTriggerValue.IncrementMin = 0D;
            this.m_tbMinTriggerValue.IncrementPercent = 1D;
            this.m_tbMinTriggerValue.Location = new System.Drawing.Point(123, 87);
            this.m_tbMinTriggerValue.Name = "m_tbMinTriggerValue";
            this.m_tbMinTriggerValue.PrefixRange = null;
            this.m_tbMinTriggerValue.Size = new System.Drawing.Size(100, 20);
            this.m_tbMinTriggerValue.TabIndex = 12;
            // 
            // m_tbAverages
            // 
            dataUnit19.Metric = Lorvovia.Metric.Metric.None;
            dataUnit19.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue10.DenomUnits = dataUnit19;
            dataValue10.RangeMax = 5000D;
            dataValue10.RangeMin = 0.001D;
            dataValue10.ShowAllSigDigits = false;
            dataValue10.SignificantDigits = 3;
            dataUnit20.Metric = Lorvovia.Metric.Metric.Time;
            dataUnit20.Prefix = Lorvovia.Metric.Prefix.milli;
            dataValue10.Units = dataUnit20;
            dataValue10.Value = 0.001D;
            this.m_tbAverages.DataValue = dataValue10;
            this.m_tbAverages.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbAverages.IncrementMin = 0D;
            this.m_tbAverages.IncrementPercent = 1D;
            this.m_tbAverages.Location = new System.Drawing.Point(123, 64);
            this.m_tbAverages.Name = "m_tbAverages";
            this.m_tbAverages.PrefixRange = null;
            this.m_tbAverages.Size = new System.Drawing.Size(100, 20);
            this.m_tbAverages.TabIndex = 11;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.LightGray;
            this.label9.Location = new System.Drawing.Point(6, 90);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 13);
            this.label9.TabIndex = 15;
            this.label9.Text = "Minimum";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.LightGray;
            this.label8.Location = new System.Drawing.Point(6, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(31, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Input";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.LightGray;
            this.label10.Location = new System.Drawing.Point(6, 67);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(73, 13);
            this.label10.TabIndex = 14;
            this.label10.Text = "Average Time";
            // 
            // m_chkEnableTrigger
            // 
            this.m_chkEnableTrigger.AutoSize = true;
            this.m_chkEnableTrigger.BackColor = System.Drawing.Color.LightGray;
            this.m_chkEnableTrigger.Location = new System.Drawing.Point(9, 19);
            this.m_chkEnableTrigger.Name = "m_chkEnableTrigger";
            this.m_chkEnableTrigger.Size = new System.Drawing.Size(130, 17);
            this.m_chkEnableTrigger.TabIndex = 8;
            this.m_chkEnableTrigger.Text = "Enable triggered abort";
            this.m_chkEnableTrigger.UseVisualStyleBackColor = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripButtonRamp,
            this.m_toolStripButtonAbort,
            this.toolStripSeparatorArray,
            this.m_toolStripButtonArray,
            this.toolStripSeparator2,
            this.m_toolStripButtonSettings});
            this.toolStrip1.Location = new System.Drawing.Point(2, 14);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(957, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // m_toolStripButtonRamp
            // 
            this.m_toolStripButtonRamp.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonRamp.Image")));
            this.m_toolStripButtonRamp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonRamp.Name = "m_toolStripButtonRamp";
            this.m_toolStripButtonRamp.Size = new System.Drawing.Size(58, 22);
            this.m_toolStripButtonRamp.Text = "Ramp";
            this.m_toolStripButtonRamp.ToolTipText = "Start a ramp and collect data";
            this.m_toolStripButtonRamp.Click += new System.EventHandler(this.m_toolStripButtonRamp_Click);
            // 
            // m_toolStripButtonAbort
            // 
            this.m_toolStripButtonAbort.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonAbort.Image")));
            this.m_toolStripButtonAbort.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonAbort.Name = "m_toolStripButtonAbort";
            this.m_toolStripButtonAbort.Size = new System.Drawing.Size(57, 22);
            this.m_toolStripButtonAbort.Text = "Abort";
            this.m_toolStripButtonAbort.ToolTipText = "Abort the current scan";
            this.m_toolStripButtonAbort.Click += new System.EventHandler(this.m_toolStripButtonAbort_Click);
            // 
            // toolStripSeparatorArray
            // 
            this.toolStripSeparatorArray.Name = "toolStripSeparatorArray";
            this.toolStripSeparatorArray.Size = new System.Drawing.Size(6, 25);
            // 
            // m_toolStripButtonArray
            // 
            this.m_toolStripButtonArray.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonArray.Image")));
            this.m_toolStripButtonArray.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonArray.Name = "m_toolStripButtonArray";
            this.m_toolStripButtonArray.Size = new System.Drawing.Size(85, 22);
            this.m_toolStripButtonArray.Text = "Array/TTM";
            this.m_toolStripButtonArray.Click += new System.EventHandler(this.m_toolStripButtonArray_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // m_toolStripButtonSettings
            // 
            this.m_toolStripButtonSettings.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonSettings.Image")));
            this.m_toolStripButtonSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonSettings.Name = "m_toolStripButtonSettings";
            this.m_toolStripButtonSettings.Size = new System.Drawing.Size(69, 22);
            this.m_toolStripButtonSettings.Text = "Settings";
            this.m_toolStripButtonSettings.Click += new System.EventHandler(this.m_toolStripButtonSettings_Click);
            // 
            // m_gbDelayHold
            // 
            this.m_gbDelayHold.BackColor = System.Drawing.SystemColors.Control;
            this.m_gbDelayHold.CanCollapse = true;
            this.m_gbDelayHold.CanResize = true;
            this.m_gbDelayHold.CollapseWidth = 15;
            this.m_gbDelayHold.Controls.Add(this.label3);
            this.m_gbDelayHold.Controls.Add(this.label4);
            this.m_gbDelayHold.Controls.Add(this.m_tbDelay);
            this.m_gbDelayHold.Controls.Add(this.m_tbHoldTime);
            this.m_gbDelayHold.Enabled = false;
            this.m_gbDelayHold.Expanded = true;
            this.m_gbDelayHold.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.ToRight;
            this.m_gbDelayHold.FillColor = System.Drawing.Color.LightGray;
            this.m_gbDelayHold.Location = new System.Drawing.Point(240, 42);
            this.m_gbDelayHold.MinimumExpandWidth = 20;
            this.m_gbDelayHold.Name = "m_gbDelayHold";
            this.m_gbDelayHold.Size = new System.Drawing.Size(229, 64);
            this.m_gbDelayHold.TabIndex = 300;
            this.m_gbDelayHold.TabStop = false;
            this.m_gbDelayHold.Text = "Delay/Hold";
            // 
            // m_gbTrigger2
            // 
            this.m_gbTrigger2.BackColor = System.Drawing.SystemColors.Control;
            this.m_gbTrigger2.CanCollapse = true;
            this.m_gbTrigger2.CanResize = true;
            this.m_gbTrigger2.CollapseWidth = 15;
            this.m_gbTrigger2.Controls.Add(this.m_tbPeakDelta2);
            this.m_gbTrigger2.Controls.Add(this.label12);
            this.m_gbTrigger2.Controls.Add(this.m_cbTriggerChannel2);
            this.m_gbTrigger2.Controls.Add(this.m_tbMinTriggerValue2);
            this.m_gbTrigger2.Controls.Add(this.m_tbAverages2);
            this.m_gbTrigger2.Controls.Add(this.label13);
            this.m_gbTrigger2.Controls.Add(this.label14);
            this.m_gbTrigger2.Controls.Add(this.label15);
            this.m_gbTrigger2.Controls.Add(this.m_chkEnableTrigger2);
            this.m_gbTrigger2.Enabled = false;
            this.m_gbTrigger2.Expanded = true;
            this.m_gbTrigger2.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.ToRight;
            this.m_gbTrigger2.FillColor = System.Drawing.Color.LightGray;
            this.m_gbTrigger2.Location = new System.Drawing.Point(710, 42);
            this.m_gbTrigger2.MinimumExpandWidth = 20;
            this.m_gbTrigger2.Name = "m_gbTrigger2";
            this.m_gbTrigger2.Size = new System.Drawing.Size(229, 158);
            this.m_gbTrigger2.TabIndex = 500;
            this.m_gbTrigger2.TabStop = false;
            this.m_gbTrigger2.Text = "2nd Trigger";
            // 
            // m_tbPeakDelta2
            // 
            dataUnit21.Metric = Lorvovia.Metric.Metric.None;
            dataUnit21.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue11.DenomUnits = dataUnit21;
            dataValue11.RangeMax = 10D;
            dataValue11.RangeMin = -10D;
            dataValue11.ShowAllSigDigits = false;
            dataValue11.SignificantDigits = 3;
            dataUnit22.Metric = Lorvovia.Metric.Metric.Voltage;
            dataUnit22.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue11.Units = dataUnit22;
            dataValue11.Value = 0.25D;
            this.m_tbPeakDelta2.DataValue = dataValue11;
            this.m_tbPeakDelta2.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbPeakDelta2.IncrementMin = 0D;
            this.m_tbPeakDelta2.IncrementPercent = 1D;
            this.m_tbPeakDelta2.Location = new System.Drawing.Point(122, 110);
            this.m_tbPeakDelta2.Name = "m_tbPeakDelta2";
            this.m_tbPeakDelta2.PrefixRange = null;
            this.m_tbPeakDelta2.Size = new System.Drawing.Size(100, 20);
            this.m_tbPeakDelta2.TabIndex = 13;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.LightGray;
            this.label12.Location = new System.Drawing.Point(6, 113);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(110, 13);
            this.label12.TabIndex = 21;
            this.label12.Text = "Max (Peak - Average)";
            // 
            // m_cbTriggerChannel2
            // 
            this.m_cbTriggerChannel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTriggerChannel2.FormattingEnabled = true;
            this.m_cbTriggerChannel2.Items.AddRange(new object[] {
            "Disabled",
            "Vheat",
            "Vi",
            "Vs",
            "Vr",
            "Vpwr",
            "Vdef",
            "Vsmpvref",
            "PwrDelta",
            "FbOut"});
            this.m_cbTriggerChannel2.Location = new System.Drawing.Point(123, 40);
            this.m_cbTriggerChannel2.Name = "m_cbTriggerChannel2";
            this.m_cbTriggerChannel2.Size = new System.Drawing.Size(100, 21);
            this.m_cbTriggerChannel2.TabIndex = 10;
            // 
            // m_tbMinTriggerValue2
            // 
            dataUnit23.Metric = Lorvovia.Metric.Metric.None;
            dataUnit23.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue12.DenomUnits = dataUnit23;
            dataValue12.RangeMax = 10D;
            dataValue12.RangeMin = 0D;
            dataValue12.ShowAllSigDigits = false;
            dataValue12.SignificantDigits = 3;
            dataUnit24.Metric = Lorvovia.Metric.Metric.Voltage;
            dataUnit24.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue12.Units = dataUnit24;
            dataValue12.Value = 0D;
            this.m_tbMinTriggerValue2.DataValue = dataValue12;
            this.m_tbMinTriggerValue2.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbMinTriggerValue2.IncrementMin = 0D;
            this.m_tbMinTriggerValue2.IncrementPercent = 1D;
            this.m_tbMinTriggerValue2.Location = new System.Drawing.Point(123, 87);
            this.m_tbMinTriggerValue2.Name = "m_tbMinTriggerValue2";
            this.m_tbMinTriggerValue2.PrefixRange = null;
            this.m_tbMinTriggerValue2.Size = new System.Drawing.Size(100, 20);
            this.m_tbMinTriggerValue2.TabIndex = 12;
            // 
            // m_tbAverages2
            // 
            dataUnit25.Metric = Lorvovia.Metric.Metric.None;
            dataUnit25.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue13.DenomUnits = dataUnit25;
            dataValue13.RangeMax = 5000D;
            dataValue13.RangeMin = 0.001D;
            dataValue13.ShowAllSigDigits = false;
            dataValue13.SignificantDigits = 3;
            dataUnit26.Metric = Lorvovia.Metric.Metric.Time;
            dataUnit26.Prefix = Lorvovia.Metric.Prefix.milli;
            dataValue13.Units = dataUnit26;
            dataValue13.Value = 0.001D;
            this.m_tbAverages2.DataValue = dataValue13;
            this.m_tbAverages2.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbAverages2.IncrementMin = 0D;
            this.m_tbAverages2.IncrementPercent = 1D;
            this.m_tbAverages2.Location = new System.Drawing.Point(123, 64);
            this.m_tbAverages2.Name = "m_tbAverages2";
            this.m_tbAverages2.PrefixRange = null;
            this.m_tbAverages2.Size = new System.Drawing.Size(100, 20);
            this.m_tbAverages2.TabIndex = 11;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.LightGray;
            this.label13.Location = new System.Drawing.Point(6, 90);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(48, 13);
            this.label13.TabIndex = 15;
            this.label13.Text = "Minimum";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.LightGray;
            this.label14.Location = new System.Drawing.Point(6, 43);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(31, 13);
            this.label14.TabIndex = 16;
            this.label14.Text = "Input";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.LightGray;
            this.label15.Location = new System.Drawing.Point(6, 67);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(73, 13);
            this.label15.TabIndex = 14;
            this.label15.Text = "Average Time";
            // 
            // m_chkEnableTrigger2
            // 
            this.m_chkEnableTrigger2.AutoSize = true;
            this.m_chkEnableTrigger2.BackColor = System.Drawing.Color.LightGray;
            this.m_chkEnableTrigger2.Location = new System.Drawing.Point(9, 19);
            this.m_chkEnableTrigger2.Name = "m_chkEnableTrigger2";
            this.m_chkEnableTrigger2.Size = new System.Drawing.Size(136, 17);
            this.m_chkEnableTrigger2.TabIndex = 8;
            this.m_chkEnableTrigger2.Text = "Enabled triggered abort";
            this.m_chkEnableTrigger2.UseVisualStyleBackColor = false;
            // 
            // m_gbACMode
            // 
            this.m_gbACMode.BackColor = System.Drawing.SystemColors.Control;
            this.m_gbACMode.CanCollapse = true;
            this.m_gbACMode.CanResize = true;
            this.m_gbACMode.CollapseWidth = 15;
            this.m_gbACMode.Controls.Add(this.m_tbACFrequency);
            this.m_gbACMode.Controls.Add(this.label16);
            this.m_gbACMode.Controls.Add(this.m_tbACAmplitude);
            this.m_gbACMode.Controls.Add(this.label17);
            this.m_gbACMode.Controls.Add(this.m_chkEnableACMode);
            this.m_gbACMode.Expanded = true;
            this.m_gbACMode.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.ToRight;
            this.m_gbACMode.FillColor = System.Drawing.Color.LightGray;
            this.m_gbACMode.Location = new System.Drawing.Point(240, 112);
            this.m_gbACMode.MinimumExpandWidth = 20;
            this.m_gbACMode.Name = "m_gbACMode";
            this.m_gbACMode.Size = new System.Drawing.Size(229, 88);
            this.m_gbACMode.TabIndex = 90;
            this.m_gbACMode.TabStop = false;
            this.m_gbACMode.Text = "AC Mode";
            // 
            // m_tbACFrequency
            // 
            dataUnit27.Metric = Lorvovia.Metric.Metric.None;
            dataUnit27.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue14.DenomUnits = dataUnit27;
            dataValue14.RangeMax = 100000D;
            dataValue14.RangeMin = 0D;
            dataValue14.ShowAllSigDigits = false;
            dataValue14.SignificantDigits = 3;
            dataUnit28.Metric = Lorvovia.Metric.Metric.Frequency;
            dataUnit28.Prefix = Lorvovia.Metric.Prefix.kilo;
            dataValue14.Units = dataUnit28;
            dataValue14.Value = 1000D;
            this.m_tbACFrequency.DataValue = dataValue14;
            this.m_tbACFrequency.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbACFrequency.IncrementMin = 0D;
            this.m_tbACFrequency.IncrementPercent = 1D;
            this.m_tbACFrequency.Location = new System.Drawing.Point(122, 59);
            this.m_tbACFrequency.Name = "m_tbACFrequency";
            this.m_tbACFrequency.PrefixRange = null;
            this.m_tbACFrequency.Size = new System.Drawing.Size(100, 20);
            this.m_tbACFrequency.TabIndex = 16;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.LightGray;
            this.label16.Location = new System.Drawing.Point(6, 62);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(57, 13);
            this.label16.TabIndex = 25;
            this.label16.Text = "Frequency";
            // 
            // m_tbACAmplitude
            // 
            dataUnit29.Metric = Lorvovia.Metric.Metric.None;
            dataUnit29.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue15.DenomUnits = dataUnit29;
            dataValue15.RangeMax = 10D;
            dataValue15.RangeMin = 0D;
            dataValue15.ShowAllSigDigits = false;
            dataValue15.SignificantDigits = 3;
            dataUnit30.Metric = Lorvovia.Metric.Metric.Voltage;
            dataUnit30.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue15.Units = dataUnit30;
            dataValue15.Value = 0D;
            this.m_tbACAmplitude.DataValue = dataValue15;
            this.m_tbACAmplitude.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbACAmplitude.IncrementMin = 0D;
            this.m_tbACAmplitude.IncrementPercent = 1D;
            this.m_tbACAmplitude.Location = new System.Drawing.Point(123, 36);
            this.m_tbACAmplitude.Name = "m_tbACAmplitude";
            this.m_tbACAmplitude.PrefixRange = null;
            this.m_tbACAmplitude.Size = new System.Drawing.Size(100, 20);
            this.m_tbACAmplitude.TabIndex = 15;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.LightGray;
            this.label17.Location = new System.Drawing.Point(6, 39);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 13);
            this.label17.TabIndex = 24;
            this.label17.Text = "Amplitude";
            // 
            // m_chkEnableACMode
            // 
            this.m_chkEnableACMode.AutoSize = true;
            this.m_chkEnableACMode.BackColor = System.Drawing.Color.LightGray;
            this.m_chkEnableACMode.Location = new System.Drawing.Point(9, 19);
            this.m_chkEnableACMode.Name = "m_chkEnableACMode";
            this.m_chkEnableACMode.Size = new System.Drawing.Size(106, 17);
            this.m_chkEnableACMode.TabIndex = 14;
            this.m_chkEnableACMode.Text = "Enable AC Mode";
            this.m_chkEnableACMode.UseVisualStyleBackColor = false;
            // 
            // m_toolStripCapture
            // 
            this.m_toolStripCapture.Dock = System.Windows.Forms.DockStyle.None;
            this.m_toolStripCapture.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.afmCaptureToolStripButton,
            this.afmCaptureFitToolStripComboBox});
            this.m_toolStripCapture.Location = new System.Drawing.Point(330, 14);
            this.m_toolStripCapture.Name = "m_toolStripCapture";
            this.m_toolStripCapture.Size = new System.Drawing.Size(184, 25);
            this.m_toolStripCapture.TabIndex = 501;
            // 
            // afmCaptureToolStripButton
            // 
            this.afmCaptureToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("afmCaptureToolStripButton.Image")));
            this.afmCaptureToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.afmCaptureToolStripButton.Name = "afmCaptureToolStripButton";
            this.afmCaptureToolStripButton.Size = new System.Drawing.Size(95, 22);
            this.afmCaptureToolStripButton.Text = "AFM capture";
            this.afmCaptureToolStripButton.ToolTipText = "Capture AFM image";
            this.afmCaptureToolStripButton.Click += new System.EventHandler(this.afmCaptureToolStripButton_Click);
            // 
            // afmCaptureFitToolStripComboBox
            // 
            this.afmCaptureFitToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.afmCaptureFitToolStripComboBox.Items.AddRange(new object[] {
            "None",
            "Offset",
            "Plane Fit",
            "Line Fit"});
            this.afmCaptureFitToolStripComboBox.Name = "afmCaptureFitToolStripComboBox";
            this.afmCaptureFitToolStripComboBox.Size = new System.Drawing.Size(75, 25);
            // 
            // ControlPanelNanoTARamp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.m_toolStripCapture);
            this.Controls.Add(this.m_gbGeneral);
            this.Controls.Add(this.m_gbDelayHold);
            this.Controls.Add(this.m_gbTrigger);
            this.Controls.Add(this.m_gbTrigger2);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.m_gbACMode);
            this.Name = "ControlPanelNanoTARamp";
            this.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.Size = new System.Drawing.Size(959, 205);
            this.Title = "Ramp controls";
            this.TitleColor = System.Drawing.Color.Gold;
            this.m_gbGeneral.ResumeLayout(false);
            this.m_gbGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDataRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbCoolingRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbHeatingRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbEndTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbStartTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbHoldTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDelay)).EndInit();
            this.m_gbTrigger.ResumeLayout(false);
            this.m_gbTrigger.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPeakDelta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMinTriggerValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAverages)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.m_gbDelayHold.ResumeLayout(false);
            this.m_gbDelayHold.PerformLayout();
            this.m_gbTrigger2.ResumeLayout(false);
            this.m_gbTrigger2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPeakDelta2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMinTriggerValue2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAverages2)).EndInit();
            this.m_gbACMode.ResumeLayout(false);
            this.m_gbACMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbACFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbACAmplitude)).EndInit();
            this.m_toolStripCapture.ResumeLayout(false);
            this.m_toolStripCapture.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private ControlTAGroupBox m_gbGeneral;
        private ControlTAGroupBox m_gbTrigger;
        private DataTextBox m_tbStartTemp;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private DataTextBox m_tbDataRate;
        private DataTextBox m_tbCoolingRate;
        private DataTextBox m_tbHeatingRate;
        private DataTextBox m_tbHoldTime;
        private DataTextBox m_tbDelay;
        private DataTextBox m_tbEndTemp;
        private DataTextBox m_tbMinTriggerValue;
        private DataTextBox m_tbAverages;
        private Label label8;
        private Label label9;
        private Label label10;
        private CheckBox m_chkEnableTrigger;
        private ClickToolStrip toolStrip1;
        private ToolStripButton m_toolStripButtonRamp;
        private ToolStripButton m_toolStripButtonAbort;
        private ComboBox m_cbChannel;
        private Label label11;
        private DataTextBox m_tbPeakDelta;
        private ControlTAGroupBox m_gbDelayHold;
        private ControlTAGroupBox m_gbTrigger2;
        private DataTextBox m_tbPeakDelta2;
        private Label label12;
        private ComboBox m_cbTriggerChannel2;
        private DataTextBox m_tbMinTriggerValue2;
        private DataTextBox m_tbAverages2;
        private Label label13;
        private Label label14;
        private Label label15;
        private CheckBox m_chkEnableTrigger2;
        private ControlTAGroupBox m_gbACMode;
        private DataTextBox m_tbACFrequency;
        private Label label16;
        private DataTextBox m_tbACAmplitude;
        private Label label17;
        private CheckBox m_chkEnableACMode;
        private ToolStripSeparator toolStripSeparatorArray;
        private ToolStripButton m_toolStripButtonSettings;
        private ToolStripButton m_toolStripButtonArray;
        private ToolStripSeparator toolStripSeparator2;
        private ClickToolStrip m_toolStripCapture;
        private ToolStripButton afmCaptureToolStripButton;
        private ToolStripComboBox afmCaptureFitToolStripComboBox;
        private CheckBox m_chkRampWithZFeedback;
    }
}
