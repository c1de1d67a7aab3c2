namespace AnalysisStudio.NanoIR
{
    partial class ActionFormBuildDefaultTableByOffset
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.paramPolarization = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.cbPolarization = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.chkM13Power = new System.Windows.Forms.CheckBox();
            this.tbM30Offset = new System.Windows.Forms.TextBox();
            this.chkM30 = new System.Windows.Forms.CheckBox();
            this.tbM13PowerOffset = new System.Windows.Forms.TextBox();
            this.chkM13Tip = new System.Windows.Forms.CheckBox();
            this.tbM20Offset = new System.Windows.Forms.TextBox();
            this.chkM20 = new System.Windows.Forms.CheckBox();
            this.tbM13TipOffset = new System.Windows.Forms.TextBox();
            this.chkM14Power = new System.Windows.Forms.CheckBox();
            this.tbM14PowerOffset = new System.Windows.Forms.TextBox();
            this.tbM14TipOffset = new System.Windows.Forms.TextBox();
            this.chkM14Tip = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbM13Green = new System.Windows.Forms.TextBox();
            this.tbM13PowerValue = new System.Windows.Forms.TextBox();
            this.tbM14Green = new System.Windows.Forms.TextBox();
            this.tbM20Green = new System.Windows.Forms.TextBox();
            this.tbM30Green = new System.Windows.Forms.TextBox();
            this.tbM13TipValue = new System.Windows.Forms.TextBox();
            this.tbM14PowerValue = new System.Windows.Forms.TextBox();
            this.tbM14TipValue = new System.Windows.Forms.TextBox();
            this.tbM20Value = new System.Windows.Forms.TextBox();
            this.tbM30Value = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.chkMakeBackup = new System.Windows.Forms.CheckBox();
            this.chkDisplayOnExecute = new System.Windows.Forms.CheckBox();
            this.chkCloseOnExecute = new System.Windows.Forms.CheckBox();
            this.buttonExecute = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.chkMREFX = new System.Windows.Forms.CheckBox();
            this.chkMREFY = new System.Windows.Forms.CheckBox();
            this.tbMREFXGreen = new System.Windows.Forms.TextBox();
            this.tbMREFYGreen = new System.Windows.Forms.TextBox();
            this.tbMREFXOffset = new System.Windows.Forms.TextBox();
            this.tbMREFYOffset = new System.Windows.Forms.TextBox();
            this.tbMREFXValue = new System.Windows.Forms.TextBox();
            this.tbMREFYValue = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.paramPolarization.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.paramPolarization, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.buttonExecute, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(16);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(937, 280);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // paramPolarization
            // 
            this.paramPolarization.ColumnCount = 2;
            this.paramPolarization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.paramPolarization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.paramPolarization.Controls.Add(this.label5, 0, 0);
            this.paramPolarization.Controls.Add(this.cbPolarization, 1, 0);
            this.paramPolarization.Dock = System.Windows.Forms.DockStyle.Top;
            this.paramPolarization.Location = new System.Drawing.Point(19, 32);
            this.paramPolarization.Name = "paramPolarization";
            this.paramPolarization.Padding = new System.Windows.Forms.Padding(3);
            this.paramPolarization.RowCount = 1;
            this.paramPolarization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.paramPolarization.Size = new System.Drawing.Size(446, 24);
            this.paramPolarization.TabIndex = 5;
            this.paramPolarization.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 6);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "Polarization";
            // 
            // cbPolarization
            // 
            this.cbPolarization.FormattingEnabled = true;
            this.cbPolarization.Location = new System.Drawing.Point(73, 3);
            this.cbPolarization.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cbPolarization.Name = "cbPolarization";
            this.cbPolarization.Size = new System.Drawing.Size(112, 21);
            this.cbPolarization.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 9;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.49938F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.49938F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.49938F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.49938F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.49938F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.49938F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.50187F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.50187F));
            this.tableLayoutPanel2.Controls.Add(this.chkM13Power, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.tbM30Offset, 6, 2);
            this.tableLayoutPanel2.Controls.Add(this.chkM30, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.tbM13PowerOffset, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.chkM13Tip, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.tbM20Offset, 5, 2);
            this.tableLayoutPanel2.Controls.Add(this.chkM20, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.tbM13TipOffset, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.chkM14Power, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.tbM14PowerOffset, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.tbM14TipOffset, 4, 2);
            this.tableLayoutPanel2.Controls.Add(this.chkM14Tip, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.tbM13Green, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.tbM13PowerValue, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.tbM14Green, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.tbM20Green, 5, 1);
            this.tableLayoutPanel2.Controls.Add(this.tbM30Green, 6, 1);
            this.tableLayoutPanel2.Controls.Add(this.tbM13TipValue, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.tbM14PowerValue, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.tbM14TipValue, 4, 3);
            this.tableLayoutPanel2.Controls.Add(this.tbM20Value, 5, 3);
            this.tableLayoutPanel2.Controls.Add(this.tbM30Value, 6, 3);
            this.tableLayoutPanel2.Controls.Add(this.chkMREFX, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkMREFY, 8, 0);
            this.tableLayoutPanel2.Controls.Add(this.tbMREFXGreen, 7, 1);
            this.tableLayoutPanel2.Controls.Add(this.tbMREFYGreen, 8, 1);
            this.tableLayoutPanel2.Controls.Add(this.tbMREFXOffset, 7, 2);
            this.tableLayoutPanel2.Controls.Add(this.tbMREFYOffset, 8, 2);
            this.tableLayoutPanel2.Controls.Add(this.tbMREFXValue, 7, 3);
            this.tableLayoutPanel2.Controls.Add(this.tbMREFYValue, 8, 3);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(19, 62);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(0, 12, 0, 12);
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(899, 124);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // chkM13Power
            // 
            this.chkM13Power.AutoSize = true;
            this.chkM13Power.Checked = true;
            this.chkM13Power.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkM13Power.Location = new System.Drawing.Point(78, 15);
            this.chkM13Power.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.chkM13Power.Name = "chkM13Power";
            this.chkM13Power.Size = new System.Drawing.Size(80, 17);
            this.chkM13Power.TabIndex = 3;
            this.chkM13Power.Text = "M13 Power";
            this.chkM13Power.UseVisualStyleBackColor = true;
            this.chkM13Power.CheckedChanged += new System.EventHandler(this.chkControl_CheckedChanged);
            // 
            // tbM30Offset
            // 
            this.tbM30Offset.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbM30Offset.Location = new System.Drawing.Point(593, 64);
            this.tbM30Offset.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbM30Offset.Name = "tbM30Offset";
            this.tbM30Offset.Size = new System.Drawing.Size(85, 20);
            this.tbM30Offset.TabIndex = 23;
            this.tbM30Offset.Text = "0";
            this.tbM30Offset.Enter += new System.EventHandler(this.tbControl_Enter);
            this.tbM30Offset.Leave += new System.EventHandler(this.tbControl_Leave);
            // 
            // chkM30
            // 
            this.chkM30.AutoSize = true;
            this.chkM30.Checked = true;
            this.chkM30.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkM30.Location = new System.Drawing.Point(593, 15);
            this.chkM30.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.chkM30.Name = "chkM30";
            this.chkM30.Size = new System.Drawing.Size(47, 17);
            this.chkM30.TabIndex = 21;
            this.chkM30.Text = "M30";
            this.chkM30.UseVisualStyleBackColor = true;
            this.chkM30.CheckedChanged += new System.EventHandler(this.chkControl_CheckedChanged);
            // 
            // tbM13PowerOffset
            // 
            this.tbM13PowerOffset.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbM13PowerOffset.Location = new System.Drawing.Point(78, 64);
            this.tbM13PowerOffset.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbM13PowerOffset.Name = "tbM13PowerOffset";
            this.tbM13PowerOffset.Size = new System.Drawing.Size(85, 20);
            this.tbM13PowerOffset.TabIndex = 5;
            this.tbM13PowerOffset.Text = "0";
            this.tbM13PowerOffset.Enter += new System.EventHandler(this.tbControl_Enter);
            this.tbM13PowerOffset.Leave += new System.EventHandler(this.tbControl_Leave);
            // 
            // chkM13Tip
            // 
            this.chkM13Tip.AutoSize = true;
            this.chkM13Tip.Checked = true;
            this.chkM13Tip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkM13Tip.Location = new System.Drawing.Point(181, 15);
            this.chkM13Tip.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.chkM13Tip.Name = "chkM13Tip";
            this.chkM13Tip.Size = new System.Drawing.Size(65, 17);
            this.chkM13Tip.TabIndex = 7;
            this.chkM13Tip.Text = "M13 Tip";
            this.chkM13Tip.UseVisualStyleBackColor = true;
            this.chkM13Tip.CheckedChanged += new System.EventHandler(this.chkControl_CheckedChanged);
            // 
            // tbM20Offset
            // 
            this.tbM20Offset.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbM20Offset.Location = new System.Drawing.Point(490, 64);
            this.tbM20Offset.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbM20Offset.Name = "tbM20Offset";
            this.tbM20Offset.Size = new System.Drawing.Size(85, 20);
            this.tbM20Offset.TabIndex = 19;
            this.tbM20Offset.Text = "0";
            this.tbM20Offset.Enter += new System.EventHandler(this.tbControl_Enter);
            this.tbM20Offset.Leave += new System.EventHandler(this.tbControl_Leave);
            // 
            // chkM20
            // 
            this.chkM20.AutoSize = true;
            this.chkM20.Checked = true;
            this.chkM20.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkM20.Location = new System.Drawing.Point(490, 15);
            this.chkM20.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.chkM20.Name = "chkM20";
            this.chkM20.Size = new System.Drawing.Size(47, 17);
            this.chkM20.TabIndex = 17;
            this.chkM20.Text = "M20";
            this.chkM20.UseVisualStyleBackColor = true;
            this.chkM20.CheckedChanged += new System.EventHandler(this.chkControl_CheckedChanged);
            // 
            // tbM13TipOffset
            // 
            this.tbM13TipOffset.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbM13TipOffset.Location = new System.Drawing.Point(181, 64);
            this.tbM13TipOffset.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbM13TipOffset.Name = "tbM13TipOffset";
            this.tbM13TipOffset.Size = new System.Drawing.Size(85, 20);
            this.tbM13TipOffset.TabIndex = 8;
            this.tbM13TipOffset.Text = "0";
            this.tbM13TipOffset.Enter += new System.EventHandler(this.tbControl_Enter);
            this.tbM13TipOffset.Leave += new System.EventHandler(this.tbControl_Leave);
            // 
            // chkM14Power
            // 
            this.chkM14Power.AutoSize = true;
            this.chkM14Power.Checked = true;
            this.chkM14Power.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkM14Power.Location = new System.Drawing.Point(284, 15);
            this.chkM14Power.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.chkM14Power.Name = "chkM14Power";
            this.chkM14Power.Size = new System.Drawing.Size(80, 17);
            this.chkM14Power.TabIndex = 10;
            this.chkM14Power.Text = "M14 Power";
            this.chkM14Power.UseVisualStyleBackColor = true;
            this.chkM14Power.CheckedChanged += new System.EventHandler(this.chkControl_CheckedChanged);
            // 
            // tbM14PowerOffset
            // 
            this.tbM14PowerOffset.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbM14PowerOffset.Location = new System.Drawing.Point(284, 64);
            this.tbM14PowerOffset.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbM14PowerOffset.Name = "tbM14PowerOffset";
            this.tbM14PowerOffset.Size = new System.Drawing.Size(85, 20);
            this.tbM14PowerOffset.TabIndex = 12;
            this.tbM14PowerOffset.Text = "0";
            this.tbM14PowerOffset.Enter += new System.EventHandler(this.tbControl_Enter);
            this.tbM14PowerOffset.Leave += new System.EventHandler(this.tbControl_Leave);
            // 
            // tbM14TipOffset
            // 
            this.tbM14TipOffset.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbM14TipOffset.Location = new System.Drawing.Point(387, 64);
            this.tbM14TipOffset.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbM14TipOffset.Name = "tbM14TipOffset";
            this.tbM14TipOffset.Size = new System.Drawing.Size(85, 20);
            this.tbM14TipOffset.TabIndex = 15;
            this.tbM14TipOffset.Text = "0";
            this.tbM14TipOffset.Enter += new System.EventHandler(this.tbControl_Enter);
            this.tbM14TipOffset.Leave += new System.EventHandler(this.tbControl_Leave);
            // 
            // chkM14Tip
            // 
            this.chkM14Tip.AutoSize = true;
            this.chkM14Tip.Checked = true;
            this.chkM14Tip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkM14Tip.Location = new System.Drawing.Point(387, 15);
            this.chkM14Tip.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.chkM14Tip.Name = "chkM14Tip";
            this.chkM14Tip.Size = new System.Drawing.Size(65, 17);
            this.chkM14Tip.TabIndex = 14;
            this.chkM14Tip.Text = "M14 Tip";
            this.chkM14Tip.UseVisualStyleBackColor = true;
            this.chkM14Tip.CheckedChanged += new System.EventHandler(this.chkControl_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 66);
            this.label2.Margin = new System.Windows.Forms.Padding(5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Offset";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(28, 40);
            this.label3.Margin = new System.Windows.Forms.Padding(5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Green";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 92);
            this.label4.Margin = new System.Windows.Forms.Padding(5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Final Value";
            // 
            // tbM13Green
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.tbM13Green, 2);
            this.tbM13Green.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbM13Green.Location = new System.Drawing.Point(78, 38);
            this.tbM13Green.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbM13Green.Name = "tbM13Green";
            this.tbM13Green.ReadOnly = true;
            this.tbM13Green.Size = new System.Drawing.Size(188, 20);
            this.tbM13Green.TabIndex = 4;
            this.tbM13Green.Text = "0";
            // 
            // tbM13PowerValue
            // 
            this.tbM13PowerValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbM13PowerValue.Location = new System.Drawing.Point(78, 90);
            this.tbM13PowerValue.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbM13PowerValue.Name = "tbM13PowerValue";
            this.tbM13PowerValue.ReadOnly = true;
            this.tbM13PowerValue.Size = new System.Drawing.Size(85, 20);
            this.tbM13PowerValue.TabIndex = 6;
            this.tbM13PowerValue.Text = "0";
            // 
            // tbM14Green
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.tbM14Green, 2);
            this.tbM14Green.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbM14Green.Location = new System.Drawing.Point(284, 38);
            this.tbM14Green.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbM14Green.Name = "tbM14Green";
            this.tbM14Green.ReadOnly = true;
            this.tbM14Green.Size = new System.Drawing.Size(188, 20);
            this.tbM14Green.TabIndex = 11;
            this.tbM14Green.Text = "0";
            // 
            // tbM20Green
            // 
            this.tbM20Green.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbM20Green.Location = new System.Drawing.Point(490, 38);
            this.tbM20Green.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbM20Green.Name = "tbM20Green";
            this.tbM20Green.ReadOnly = true;
            this.tbM20Green.Size = new System.Drawing.Size(85, 20);
            this.tbM20Green.TabIndex = 18;
            this.tbM20Green.Text = "0";
            // 
            // tbM30Green
            // 
            this.tbM30Green.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbM30Green.Location = new System.Drawing.Point(593, 38);
            this.tbM30Green.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbM30Green.Name = "tbM30Green";
            this.tbM30Green.ReadOnly = true;
            this.tbM30Green.Size = new System.Drawing.Size(85, 20);
            this.tbM30Green.TabIndex = 22;
            this.tbM30Green.Text = "0";
            // 
            // tbM13TipValue
            // 
            this.tbM13TipValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbM13TipValue.Location = new System.Drawing.Point(181, 90);
            this.tbM13TipValue.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbM13TipValue.Name = "tbM13TipValue";
            this.tbM13TipValue.ReadOnly = true;
            this.tbM13TipValue.Size = new System.Drawing.Size(85, 20);
            this.tbM13TipValue.TabIndex = 9;
            this.tbM13TipValue.Text = "0";
            // 
            // tbM14PowerValue
            // 
            this.tbM14PowerValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbM14PowerValue.Location = new System.Drawing.Point(284, 90);
            this.tbM14PowerValue.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbM14PowerValue.Name = "tbM14PowerValue";
            this.tbM14PowerValue.ReadOnly = true;
            this.tbM14PowerValue.Size = new System.Drawing.Size(85, 20);
            this.tbM14PowerValue.TabIndex = 13;
            this.tbM14PowerValue.Text = "0";
            // 
            // tbM14TipValue
            // 
            this.tbM14TipValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbM14TipValue.Location = new System.Drawing.Point(387, 90);
            this.tbM14TipValue.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbM14TipValue.Name = "tbM14TipValue";
            this.tbM14TipValue.ReadOnly = true;
            this.tbM14TipValue.Size = new System.Drawing.Size(85, 20);
            this.tbM14TipValue.TabIndex = 16;
            this.tbM14TipValue.Text = "0";
            // 
            // tbM20Value
            // 
            this.tbM20Value.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbM20Value.Location = new System.Drawing.Point(490, 90);
            this.tbM20Value.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbM20Value.Name = "tbM20Value";
            this.tbM20Value.ReadOnly = true;
            this.tbM20Value.Size = new System.Drawing.Size(85, 20);
            this.tbM20Value.TabIndex = 20;
            this.tbM20Value.Text = "0";
            // 
            // tbM30Value
            // 
            this.tbM30Value.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbM30Value.Location = new System.Drawing.Point(593, 90);
            this.tbM30Value.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbM30Value.Name = "tbM30Value";
            this.tbM30Value.ReadOnly = true;
            this.tbM30Value.Size = new System.Drawing.Size(85, 20);
            this.tbM30Value.TabIndex = 24;
            this.tbM30Value.Text = "0";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.chkMakeBackup);
            this.flowLayoutPanel1.Controls.Add(this.chkDisplayOnExecute);
            this.flowLayoutPanel1.Controls.Add(this.chkCloseOnExecute);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.BottomUp;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(25, 192);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(440, 69);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // chkMakeBackup
            // 
            this.chkMakeBackup.AutoSize = true;
            this.chkMakeBackup.Location = new System.Drawing.Point(3, 49);
            this.chkMakeBackup.Name = "chkMakeBackup";
            this.chkMakeBackup.Size = new System.Drawing.Size(193, 17);
            this.chkMakeBackup.TabIndex = 2;
            this.chkMakeBackup.Text = "Make a backup copy of existing file";
            this.chkMakeBackup.UseVisualStyleBackColor = true;
            // 
            // chkDisplayOnExecute
            // 
            this.chkDisplayOnExecute.AutoSize = true;
            this.chkDisplayOnExecute.Location = new System.Drawing.Point(3, 26);
            this.chkDisplayOnExecute.Name = "chkDisplayOnExecute";
            this.chkDisplayOnExecute.Size = new System.Drawing.Size(146, 17);
            this.chkDisplayOnExecute.TabIndex = 1;
            this.chkDisplayOnExecute.Text = "Display file after overwrite";
            this.chkDisplayOnExecute.UseVisualStyleBackColor = true;
            // 
            // chkCloseOnExecute
            // 
            this.chkCloseOnExecute.AutoSize = true;
            this.chkCloseOnExecute.Location = new System.Drawing.Point(3, 3);
            this.chkCloseOnExecute.Name = "chkCloseOnExecute";
            this.chkCloseOnExecute.Size = new System.Drawing.Size(153, 17);
            this.chkCloseOnExecute.TabIndex = 0;
            this.chkCloseOnExecute.Text = "Close dialog after overwrite";
            this.chkCloseOnExecute.UseVisualStyleBackColor = true;
            // 
            // buttonExecute
            // 
            this.buttonExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExecute.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExecute.Location = new System.Drawing.Point(714, 214);
            this.buttonExecute.Margin = new System.Windows.Forms.Padding(3, 3, 9, 3);
            this.buttonExecute.Name = "buttonExecute";
            this.buttonExecute.Size = new System.Drawing.Size(198, 47);
            this.buttonExecute.TabIndex = 3;
            this.buttonExecute.Text = "Overwrite";
            this.buttonExecute.UseVisualStyleBackColor = true;
            this.buttonExecute.Click += new System.EventHandler(this.buttonExecute_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 2);
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(25, 16);
            this.label1.Margin = new System.Windows.Forms.Padding(9, 0, 9, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(887, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Pressing \"Overwrite\" will replace all the selected columns in the \'MirrorCalibration.tbl\' file with the values shown below (Green positions + Offset).";
            // 
            // chkMREFX
            // 
            this.chkMREFX.AutoSize = true;
            this.chkMREFX.Checked = true;
            this.chkMREFX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMREFX.Location = new System.Drawing.Point(696, 15);
            this.chkMREFX.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.chkMREFX.Name = "chkMREFX";
            this.chkMREFX.Size = new System.Drawing.Size(63, 17);
            this.chkMREFX.TabIndex = 25;
            this.chkMREFX.Text = "MREFX";
            this.chkMREFX.UseVisualStyleBackColor = true;
            this.chkMREFX.CheckedChanged += new System.EventHandler(this.chkControl_CheckedChanged);
            // 
            // chkMREFY
            // 
            this.chkMREFY.AutoSize = true;
            this.chkMREFY.Checked = true;
            this.chkMREFY.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMREFY.Location = new System.Drawing.Point(799, 15);
            this.chkMREFY.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.chkMREFY.Name = "chkMREFY";
            this.chkMREFY.Size = new System.Drawing.Size(63, 17);
            this.chkMREFY.TabIndex = 29;
            this.chkMREFY.Text = "MREFY";
            this.chkMREFY.UseVisualStyleBackColor = true;
            this.chkMREFY.CheckedChanged += new System.EventHandler(this.chkControl_CheckedChanged);
            // 
            // tbMREFXGreen
            // 
            this.tbMREFXGreen.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbMREFXGreen.Location = new System.Drawing.Point(696, 38);
            this.tbMREFXGreen.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbMREFXGreen.Name = "tbMREFXGreen";
            this.tbMREFXGreen.ReadOnly = true;
            this.tbMREFXGreen.Size = new System.Drawing.Size(85, 20);
            this.tbMREFXGreen.TabIndex = 26;
            this.tbMREFXGreen.Text = "0";
            // 
            // tbMREFYGreen
            // 
            this.tbMREFYGreen.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbMREFYGreen.Location = new System.Drawing.Point(799, 38);
            this.tbMREFYGreen.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbMREFYGreen.Name = "tbMREFYGreen";
            this.tbMREFYGreen.ReadOnly = true;
            this.tbMREFYGreen.Size = new System.Drawing.Size(91, 20);
            this.tbMREFYGreen.TabIndex = 30;
            this.tbMREFYGreen.Text = "0";
            // 
            // tbMREFXOffset
            // 
            this.tbMREFXOffset.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbMREFXOffset.Location = new System.Drawing.Point(696, 64);
            this.tbMREFXOffset.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbMREFXOffset.Name = "tbMREFXOffset";
            this.tbMREFXOffset.Size = new System.Drawing.Size(85, 20);
            this.tbMREFXOffset.TabIndex = 27;
            this.tbMREFXOffset.Text = "0";
            this.tbMREFXOffset.Enter += new System.EventHandler(this.tbControl_Enter);
            this.tbMREFXOffset.Leave += new System.EventHandler(this.tbControl_Leave);
            // 
            // tbMREFYOffset
            // 
            this.tbMREFYOffset.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbMREFYOffset.Location = new System.Drawing.Point(799, 64);
            this.tbMREFYOffset.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbMREFYOffset.Name = "tbMREFYOffset";
            this.tbMREFYOffset.Size = new System.Drawing.Size(91, 20);
            this.tbMREFYOffset.TabIndex = 31;
            this.tbMREFYOffset.Text = "0";
            this.tbMREFYOffset.Enter += new System.EventHandler(this.tbControl_Enter);
            this.tbMREFYOffset.Leave += new System.EventHandler(this.tbControl_Leave);
            // 
            // tbMREFXValue
            // 
            this.tbMREFXValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbMREFXValue.Location = new System.Drawing.Point(696, 90);
            this.tbMREFXValue.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbMREFXValue.Name = "tbMREFXValue";
            this.tbMREFXValue.ReadOnly = true;
            this.tbMREFXValue.Size = new System.Drawing.Size(85, 20);
            this.tbMREFXValue.TabIndex = 28;
            this.tbMREFXValue.Text = "0";
            // 
            // tbMREFYValue
            // 
            this.tbMREFYValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbMREFYValue.Location = new System.Drawing.Point(799, 90);
            this.tbMREFYValue.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.tbMREFYValue.Name = "tbMREFYValue";
            this.tbMREFYValue.ReadOnly = true;
            this.tbMREFYValue.Size = new System.Drawing.Size(91, 20);
            this.tbMREFYValue.TabIndex = 32;
            this.tbMREFYValue.Text = "0";
            // 
            // ActionFormBuildDefaultTableByOffset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(937, 280);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActionFormBuildDefaultTableByOffset";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Build Default Mirror Table";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ActionFormBuildDefaultTableByOffset_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.paramPolarization.ResumeLayout(false);
            this.paramPolarization.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.CheckBox chkM13Power;
        private System.Windows.Forms.TextBox tbM30Offset;
        private System.Windows.Forms.CheckBox chkM30;
        private System.Windows.Forms.TextBox tbM13PowerOffset;
        private System.Windows.Forms.CheckBox chkM13Tip;
        private System.Windows.Forms.TextBox tbM20Offset;
        private System.Windows.Forms.CheckBox chkM20;
        private System.Windows.Forms.TextBox tbM13TipOffset;
        private System.Windows.Forms.CheckBox chkM14Power;
        private System.Windows.Forms.TextBox tbM14PowerOffset;
        private System.Windows.Forms.TextBox tbM14TipOffset;
        private System.Windows.Forms.CheckBox chkM14Tip;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.CheckBox chkMakeBackup;
        private System.Windows.Forms.CheckBox chkDisplayOnExecute;
        private System.Windows.Forms.CheckBox chkCloseOnExecute;
        private System.Windows.Forms.Button buttonExecute;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbM13Green;
        private System.Windows.Forms.TextBox tbM13PowerValue;
        private System.Windows.Forms.TextBox tbM14Green;
        private System.Windows.Forms.TextBox tbM20Green;
        private System.Windows.Forms.TextBox tbM30Green;
        private System.Windows.Forms.TextBox tbM13TipValue;
        private System.Windows.Forms.TextBox tbM14PowerValue;
        private System.Windows.Forms.TextBox tbM14TipValue;
        private System.Windows.Forms.TextBox tbM20Value;
        private System.Windows.Forms.TextBox tbM30Value;
        private System.Windows.Forms.TableLayoutPanel paramPolarization;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbPolarization;
        private System.Windows.Forms.CheckBox chkMREFX;
        private System.Windows.Forms.CheckBox chkMREFY;
        private System.Windows.Forms.TextBox tbMREFXGreen;
        private System.Windows.Forms.TextBox tbMREFYGreen;
        private System.Windows.Forms.TextBox tbMREFXOffset;
        private System.Windows.Forms.TextBox tbMREFYOffset;
        private System.Windows.Forms.TextBox tbMREFXValue;
        private System.Windows.Forms.TextBox tbMREFYValue;
    }
}
