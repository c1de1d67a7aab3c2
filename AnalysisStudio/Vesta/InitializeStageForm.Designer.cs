namespace AnalysisStudio.Vesta
{
    partial class InitializeStageForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnInitialize = new System.Windows.Forms.Button();
            this.m_gbAxis = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_panelHeadY = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.m_lblHeadYLocation = new System.Windows.Forms.Label();
            this.m_lblHeadYStatus = new System.Windows.Forms.Label();
            this.m_panelX = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_lblXLocation = new System.Windows.Forms.Label();
            this.m_lblXStatus = new System.Windows.Forms.Label();
            this.m_panelHeadX = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.m_lblHeadXLocation = new System.Windows.Forms.Label();
            this.m_lblHeadXStatus = new System.Windows.Forms.Label();
            this.m_panelY = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.m_lblYLocation = new System.Windows.Forms.Label();
            this.m_lblYStatus = new System.Windows.Forms.Label();
            this.m_panelZ = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.m_lblZLocation = new System.Windows.Forms.Label();
            this.m_lblZStatus = new System.Windows.Forms.Label();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_cbReturnToSavedPosition = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_panelOptics = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.m_lblOpticsLocation = new System.Windows.Forms.Label();
            this.m_lblOpticsStatus = new System.Windows.Forms.Label();
            this.m_gbAxis.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.m_panelHeadY.SuspendLayout();
            this.m_panelX.SuspendLayout();
            this.m_panelHeadX.SuspendLayout();
            this.m_panelY.SuspendLayout();
            this.m_panelZ.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_panelOptics.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_btnCancel.Enabled = false;
            this.m_btnCancel.Location = new System.Drawing.Point(496, 223);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(63, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "Abort";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnInitialize
            // 
            this.m_btnInitialize.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_btnInitialize.Location = new System.Drawing.Point(427, 223);
            this.m_btnInitialize.Name = "m_btnInitialize";
            this.m_btnInitialize.Size = new System.Drawing.Size(63, 23);
            this.m_btnInitialize.TabIndex = 2;
            this.m_btnInitialize.Text = "Initialize";
            this.m_btnInitialize.UseVisualStyleBackColor = true;
            this.m_btnInitialize.Click += new System.EventHandler(this.m_btnInitialize_Click);
            // 
            // m_gbAxis
            // 
            this.m_gbAxis.AutoSize = true;
            this.m_gbAxis.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.m_gbAxis, 4);
            this.m_gbAxis.Controls.Add(this.tableLayoutPanel2);
            this.m_gbAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbAxis.Location = new System.Drawing.Point(9, 9);
            this.m_gbAxis.MinimumSize = new System.Drawing.Size(300, 0);
            this.m_gbAxis.Name = "m_gbAxis";
            this.m_gbAxis.Size = new System.Drawing.Size(550, 199);
            this.m_gbAxis.TabIndex = 3;
            this.m_gbAxis.TabStop = false;
            this.m_gbAxis.Text = "Axis";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.m_panelOptics, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.m_panelHeadY, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.m_panelX, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_panelHeadX, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.m_panelY, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_panelZ, 0, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 6;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(544, 180);
            this.tableLayoutPanel2.TabIndex = 7;
            // 
            // m_panelHeadY
            // 
            this.m_panelHeadY.AutoSize = true;
            this.m_panelHeadY.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_panelHeadY.ColumnCount = 3;
            this.m_panelHeadY.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_panelHeadY.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_panelHeadY.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_panelHeadY.Controls.Add(this.label5, 0, 0);
            this.m_panelHeadY.Controls.Add(this.m_lblHeadYLocation, 1, 0);
            this.m_panelHeadY.Controls.Add(this.m_lblHeadYStatus, 2, 0);
            this.m_panelHeadY.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_panelHeadY.Location = new System.Drawing.Point(3, 123);
            this.m_panelHeadY.Name = "m_panelHeadY";
            this.m_panelHeadY.RowCount = 1;
            this.m_panelHeadY.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_panelHeadY.Size = new System.Drawing.Size(538, 24);
            this.m_panelHeadY.TabIndex = 11;
            this.m_panelHeadY.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 24);
            this.label5.TabIndex = 3;
            this.label5.Text = "Tip-Y";
            // 
            // m_lblHeadYLocation
            // 
            this.m_lblHeadYLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblHeadYLocation.Location = new System.Drawing.Point(103, 0);
            this.m_lblHeadYLocation.Name = "m_lblHeadYLocation";
            this.m_lblHeadYLocation.Size = new System.Drawing.Size(128, 24);
            this.m_lblHeadYLocation.TabIndex = 4;
            this.m_lblHeadYLocation.Text = "0.0 μm";
            this.m_lblHeadYLocation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_lblHeadYStatus
            // 
            this.m_lblHeadYStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblHeadYStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblHeadYStatus.ForeColor = System.Drawing.Color.SteelBlue;
            this.m_lblHeadYStatus.Location = new System.Drawing.Point(238, 0);
            this.m_lblHeadYStatus.Name = "m_lblHeadYStatus";
            this.m_lblHeadYStatus.Size = new System.Drawing.Size(297, 24);
            this.m_lblHeadYStatus.TabIndex = 5;
            this.m_lblHeadYStatus.Text = "inactive";
            this.m_lblHeadYStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_panelX
            // 
            this.m_panelX.AutoSize = true;
            this.m_panelX.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_panelX.ColumnCount = 3;
            this.m_panelX.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_panelX.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_panelX.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_panelX.Controls.Add(this.label1, 0, 0);
            this.m_panelX.Controls.Add(this.m_lblXLocation, 1, 0);
            this.m_panelX.Controls.Add(this.m_lblXStatus, 2, 0);
            this.m_panelX.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_panelX.Location = new System.Drawing.Point(3, 3);
            this.m_panelX.Name = "m_panelX";
            this.m_panelX.RowCount = 1;
            this.m_panelX.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_panelX.Size = new System.Drawing.Size(538, 24);
            this.m_panelX.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "X";
            // 
            // m_lblXLocation
            // 
            this.m_lblXLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblXLocation.Location = new System.Drawing.Point(103, 0);
            this.m_lblXLocation.Name = "m_lblXLocation";
            this.m_lblXLocation.Size = new System.Drawing.Size(128, 24);
            this.m_lblXLocation.TabIndex = 1;
            this.m_lblXLocation.Text = "0.0 μm";
            this.m_lblXLocation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_lblXStatus
            // 
            this.m_lblXStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblXStatus.ForeColor = System.Drawing.Color.SteelBlue;
            this.m_lblXStatus.Location = new System.Drawing.Point(237, 0);
            this.m_lblXStatus.Name = "m_lblXStatus";
            this.m_lblXStatus.Size = new System.Drawing.Size(297, 24);
            this.m_lblXStatus.TabIndex = 2;
            this.m_lblXStatus.Text = "inactive";
            this.m_lblXStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_panelHeadX
            // 
            this.m_panelHeadX.AutoSize = true;
            this.m_panelHeadX.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_panelHeadX.ColumnCount = 3;
            this.m_panelHeadX.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_panelHeadX.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_panelHeadX.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_panelHeadX.Controls.Add(this.label2, 0, 0);
            this.m_panelHeadX.Controls.Add(this.m_lblHeadXLocation, 1, 0);
            this.m_panelHeadX.Controls.Add(this.m_lblHeadXStatus, 2, 0);
            this.m_panelHeadX.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_panelHeadX.Location = new System.Drawing.Point(3, 93);
            this.m_panelHeadX.Name = "m_panelHeadX";
            this.m_panelHeadX.RowCount = 1;
            this.m_panelHeadX.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_panelHeadX.Size = new System.Drawing.Size(538, 24);
            this.m_panelHeadX.TabIndex = 10;
            this.m_panelHeadX.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 24);
            this.label2.TabIndex = 3;
            this.label2.Text = "Tip-X";
            // 
            // m_lblHeadXLocation
            // 
            this.m_lblHeadXLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblHeadXLocation.Location = new System.Drawing.Point(103, 0);
            this.m_lblHeadXLocation.Name = "m_lblHeadXLocation";
            this.m_lblHeadXLocation.Size = new System.Drawing.Size(128, 24);
            this.m_lblHeadXLocation.TabIndex = 4;
            this.m_lblHeadXLocation.Text = "0.0 μm";
            this.m_lblHeadXLocation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_lblHeadXStatus
            // 
            this.m_lblHeadXStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblHeadXStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblHeadXStatus.ForeColor = System.Drawing.Color.SteelBlue;
            this.m_lblHeadXStatus.Location = new System.Drawing.Point(238, 0);
            this.m_lblHeadXStatus.Name = "m_lblHeadXStatus";
            this.m_lblHeadXStatus.Size = new System.Drawing.Size(297, 24);
            this.m_lblHeadXStatus.TabIndex = 5;
            this.m_lblHeadXStatus.Text = "inactive";
            this.m_lblHeadXStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_panelY
            // 
            this.m_panelY.AutoSize = true;
            this.m_panelY.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_panelY.ColumnCount = 3;
            this.m_panelY.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_panelY.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_panelY.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_panelY.Controls.Add(this.label9, 0, 0);
            this.m_panelY.Controls.Add(this.m_lblYLocation, 1, 0);
            this.m_panelY.Controls.Add(this.m_lblYStatus, 2, 0);
            this.m_panelY.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_panelY.Location = new System.Drawing.Point(3, 33);
            this.m_panelY.Name = "m_panelY";
            this.m_panelY.RowCount = 1;
            this.m_panelY.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_panelY.Size = new System.Drawing.Size(538, 24);
            this.m_panelY.TabIndex = 8;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(3, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(23, 24);
            this.label9.TabIndex = 6;
            this.label9.Text = "Y";
            // 
            // m_lblYLocation
            // 
            this.m_lblYLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblYLocation.Location = new System.Drawing.Point(103, 0);
            this.m_lblYLocation.Name = "m_lblYLocation";
            this.m_lblYLocation.Size = new System.Drawing.Size(128, 24);
            this.m_lblYLocation.TabIndex = 7;
            this.m_lblYLocation.Text = "0.0 μm";
            this.m_lblYLocation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_lblYStatus
            // 
            this.m_lblYStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblYStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblYStatus.ForeColor = System.Drawing.Color.SteelBlue;
            this.m_lblYStatus.Location = new System.Drawing.Point(238, 0);
            this.m_lblYStatus.Name = "m_lblYStatus";
            this.m_lblYStatus.Size = new System.Drawing.Size(297, 24);
            this.m_lblYStatus.TabIndex = 8;
            this.m_lblYStatus.Text = "inactive";
            this.m_lblYStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_panelZ
            // 
            this.m_panelZ.AutoSize = true;
            this.m_panelZ.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_panelZ.ColumnCount = 3;
            this.m_panelZ.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_panelZ.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_panelZ.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_panelZ.Controls.Add(this.label6, 0, 0);
            this.m_panelZ.Controls.Add(this.m_lblZLocation, 1, 0);
            this.m_panelZ.Controls.Add(this.m_lblZStatus, 2, 0);
            this.m_panelZ.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_panelZ.Location = new System.Drawing.Point(3, 63);
            this.m_panelZ.Name = "m_panelZ";
            this.m_panelZ.RowCount = 1;
            this.m_panelZ.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_panelZ.Size = new System.Drawing.Size(538, 24);
            this.m_panelZ.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(23, 24);
            this.label6.TabIndex = 3;
            this.label6.Text = "Z";
            // 
            // m_lblZLocation
            // 
            this.m_lblZLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblZLocation.Location = new System.Drawing.Point(103, 0);
            this.m_lblZLocation.Name = "m_lblZLocation";
            this.m_lblZLocation.Size = new System.Drawing.Size(128, 24);
            this.m_lblZLocation.TabIndex = 4;
            this.m_lblZLocation.Text = "0.0 μm";
            this.m_lblZLocation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_lblZStatus
            // 
            this.m_lblZStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblZStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblZStatus.ForeColor = System.Drawing.Color.SteelBlue;
            this.m_lblZStatus.Location = new System.Drawing.Point(238, 0);
            this.m_lblZStatus.Name = "m_lblZStatus";
            this.m_lblZStatus.Size = new System.Drawing.Size(297, 24);
            this.m_lblZStatus.TabIndex = 5;
            this.m_lblZStatus.Text = "inactive";
            this.m_lblZStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_btnOK.Location = new System.Drawing.Point(358, 223);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(63, 23);
            this.m_btnOK.TabIndex = 4;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Visible = false;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_cbReturnToSavedPosition
            // 
            this.m_cbReturnToSavedPosition.AutoSize = true;
            this.m_cbReturnToSavedPosition.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_cbReturnToSavedPosition.Enabled = false;
            this.m_cbReturnToSavedPosition.Location = new System.Drawing.Point(11, 229);
            this.m_cbReturnToSavedPosition.Margin = new System.Windows.Forms.Padding(5, 5, 3, 3);
            this.m_cbReturnToSavedPosition.Name = "m_cbReturnToSavedPosition";
            this.m_cbReturnToSavedPosition.Size = new System.Drawing.Size(341, 17);
            this.m_cbReturnToSavedPosition.TabIndex = 5;
            this.m_cbReturnToSavedPosition.Text = "Return to previous X,Y position.";
            this.m_cbReturnToSavedPosition.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.m_cbReturnToSavedPosition, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_btnOK, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_gbAxis, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_btnCancel, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_btnInitialize, 2, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(6);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(568, 255);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // m_panelOptics
            // 
            this.m_panelOptics.AutoSize = true;
            this.m_panelOptics.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_panelOptics.ColumnCount = 3;
            this.m_panelOptics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_panelOptics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_panelOptics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_panelOptics.Controls.Add(this.label3, 0, 0);
            this.m_panelOptics.Controls.Add(this.m_lblOpticsLocation, 1, 0);
            this.m_panelOptics.Controls.Add(this.m_lblOpticsStatus, 2, 0);
            this.m_panelOptics.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_panelOptics.Location = new System.Drawing.Point(3, 153);
            this.m_panelOptics.Name = "m_panelOptics";
            this.m_panelOptics.RowCount = 1;
            this.m_panelOptics.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_panelOptics.Size = new System.Drawing.Size(538, 24);
            this.m_panelOptics.TabIndex = 12;
            this.m_panelOptics.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 24);
            this.label3.TabIndex = 3;
            this.label3.Text = "Optics";
            // 
            // m_lblOpticsLocation
            // 
            this.m_lblOpticsLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblOpticsLocation.Location = new System.Drawing.Point(103, 0);
            this.m_lblOpticsLocation.Name = "m_lblOpticsLocation";
            this.m_lblOpticsLocation.Size = new System.Drawing.Size(128, 24);
            this.m_lblOpticsLocation.TabIndex = 4;
            this.m_lblOpticsLocation.Text = "0.0 μm";
            this.m_lblOpticsLocation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_lblOpticsStatus
            // 
            this.m_lblOpticsStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblOpticsStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblOpticsStatus.ForeColor = System.Drawing.Color.SteelBlue;
            this.m_lblOpticsStatus.Location = new System.Drawing.Point(238, 0);
            this.m_lblOpticsStatus.Name = "m_lblOpticsStatus";
            this.m_lblOpticsStatus.Size = new System.Drawing.Size(297, 24);
            this.m_lblOpticsStatus.TabIndex = 5;
            this.m_lblOpticsStatus.Text = "inactive";
            this.m_lblOpticsStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // InitializeStageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(568, 255);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimumSize = new System.Drawing.Size(574, 28);
            this.Name = "InitializeStageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Stage Initialization";
            this.Load += new System.EventHandler(this.InitializeStageForm_Load);
            this.m_gbAxis.ResumeLayout(false);
            this.m_gbAxis.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.m_panelHeadY.ResumeLayout(false);
            this.m_panelHeadY.PerformLayout();
            this.m_panelX.ResumeLayout(false);
            this.m_panelX.PerformLayout();
            this.m_panelHeadX.ResumeLayout(false);
            this.m_panelHeadX.PerformLayout();
            this.m_panelY.ResumeLayout(false);
            this.m_panelY.PerformLayout();
            this.m_panelZ.ResumeLayout(false);
            this.m_panelZ.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.m_panelOptics.ResumeLayout(false);
            this.m_panelOptics.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Button m_btnInitialize;
        private System.Windows.Forms.GroupBox m_gbAxis;
        private System.Windows.Forms.Label m_lblXLocation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_lblYStatus;
        private System.Windows.Forms.Label m_lblYLocation;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label m_lblZStatus;
        private System.Windows.Forms.Label m_lblZLocation;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label m_lblXStatus;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.CheckBox m_cbReturnToSavedPosition;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel m_panelHeadY;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label m_lblHeadYLocation;
        private System.Windows.Forms.Label m_lblHeadYStatus;
        private System.Windows.Forms.TableLayoutPanel m_panelX;
        private System.Windows.Forms.TableLayoutPanel m_panelHeadX;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label m_lblHeadXLocation;
        private System.Windows.Forms.Label m_lblHeadXStatus;
        private System.Windows.Forms.TableLayoutPanel m_panelY;
        private System.Windows.Forms.TableLayoutPanel m_panelZ;
        private System.Windows.Forms.TableLayoutPanel m_panelOptics;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label m_lblOpticsLocation;
        private System.Windows.Forms.Label m_lblOpticsStatus;
    }
}
