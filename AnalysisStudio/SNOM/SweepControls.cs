/*
 * A user control that stacks a Y-channel drop-down and four labeled value boxes (start, end, sweep
 * rate, data rate) top-down, and hands each input to the host through read-only properties. It
 * holds no sweep logic; the host reads or configures the boxes itself. No channel items are added
 * here.
 */
using System.Windows.Forms;

namespace AnalysisStudio.SNOM
{
    public class SweepControls : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FlowLayoutPanel layoutPanelSweep;
        private System.Windows.Forms.TableLayoutPanel paramStart;
        private System.Windows.Forms.Label label1;
        private Lorvovia.Metric.DataTextBox tbStart;
        private System.Windows.Forms.TableLayoutPanel paramEnd;
        private System.Windows.Forms.Label label2;
        private Lorvovia.Metric.DataTextBox tbEnd;
        private System.Windows.Forms.TableLayoutPanel paramSweepRate;
        private System.Windows.Forms.Label label3;
        private Lorvovia.Metric.DataTextBox tbSweepRate;
        private System.Windows.Forms.TableLayoutPanel paramDataRate;
        private System.Windows.Forms.Label label4;
        private Lorvovia.Metric.DataTextBox tbDataRate;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label5;
        private ComboBox cbChannel;

        public SweepControls()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the live combo box, so the host fills its items and reads the selection
        /// directly; DropDownList style blocks typed entries.
        /// </summary>
        public ComboBox Channel => cbChannel;

        public Lorvovia.Metric.DataTextBox Start => tbStart;

        public Lorvovia.Metric.DataTextBox End => tbEnd;

        public Lorvovia.Metric.DataTextBox SweepRate => tbSweepRate;

        public Lorvovia.Metric.DataTextBox DataRate => tbDataRate;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Guards disposal when no designer container was created.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Sets defaults: start 0 V and end 10 V within ±10 V; sweep rate 1 V/s with logarithmic
        /// increments; data rate 100 points/s, one significant digit.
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
            this.layoutPanelSweep = new System.Windows.Forms.FlowLayoutPanel();
            this.paramStart = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.tbStart = new Lorvovia.Metric.DataTextBox();
            this.paramEnd = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.tbEnd = new Lorvovia.Metric.DataTextBox();
            this.paramSweepRate = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.tbSweepRate = new Lorvovia.Metric.DataTextBox();
            this.paramDataRate = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.tbDataRate = new Lorvovia.Metric.DataTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.cbChannel = new System.Windows.Forms.ComboBox();
            this.layoutPanelSweep.SuspendLayout();
            this.paramStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbStart)).BeginInit();
            this.paramEnd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbEnd)).BeginInit();
            this.paramSweepRate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSweepRate)).BeginInit();
            this.paramDataRate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbDataRate)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutPanelSweep
            // 
            this.layoutPanelSweep.AutoSize = true;
            this.layoutPanelSweep.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.layoutPanelSweep.BackColor = System.Drawing.Color.Transparent;
            this.layoutPanelSweep.Controls.Add(this.tableLayoutPanel1);
            this.layoutPanelSweep.Controls.Add(this.paramStart);
            this.layoutPanelSweep.Controls.Add(this.paramEnd);
            this.layoutPanelSweep.Controls.Add(this.paramSweepRate);
            this.layoutPanelSweep.Controls.Add(this.paramDataRate);
            this.layoutPanelSweep.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.layoutPanelSweep.Location = new System.Drawing.Point(3, 3);
            this.layoutPanelSweep.Name = "layoutPanelSweep";
            this.layoutPanelSweep.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.layoutPanelSweep.Size = new System.Drawing.Size(204, 120);
            this.layoutPanelSweep.TabIndex = 2;
            this.layoutPanelSweep.WrapContents = false;
            // 
            // paramStart
            // 
            this.paramStart.BackColor = System.Drawing.Color.Transparent;
            this.paramStart.ColumnCount = 2;
            this.paramStart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.paramStart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.paramStart.Controls.Add(this.label1, 0, 0);
            this.paramStart.Controls.Add(this.tbStart, 1, 0);
            this.paramStart.Location = new System.Drawing.Point(2, 24);
            this.paramStart.Margin = new System.Windows.Forms.Padding(2, 0, 2, 1);
            this.paramStart.Name = "paramStart";
            this.paramStart.RowCount = 1;
            this.paramStart.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.paramStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.paramStart.Size = new System.Drawing.Size(200, 23);
            this.paramStart.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Start";
            // 
            // tbStart
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.None;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 10D;
            dataValue1.RangeMin = -10D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 3;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Volt;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0D;
            this.tbStart.DataValue = dataValue1;
            this.tbStart.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.NormalIncrement;
            this.tbStart.IncrementMin = 0D;
            this.tbStart.IncrementPercent = 1D;
            this.tbStart.Location = new System.Drawing.Point(97, 0);
            this.tbStart.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tbStart.Name = "tbStart";
            this.tbStart.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.None,
        Lorvovia.Metric.Prefix.Milli};
            this.tbStart.Size = new System.Drawing.Size(100, 20);
            this.tbStart.TabIndex = 1;
            // 
            // paramEnd
            // 
            this.paramEnd.BackColor = System.Drawing.Color.Transparent;
            this.paramEnd.ColumnCount = 2;
            this.paramEnd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.paramEnd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.paramEnd.Controls.Add(this.label2, 0, 0);
            this.paramEnd.Controls.Add(this.tbEnd, 1, 0);
            this.paramEnd.Location = new System.Drawing.Point(2, 48);
            this.paramEnd.Margin = new System.Windows.Forms.Padding(2, 0, 2, 1);
            this.paramEnd.Name = "paramEnd";
            this.paramEnd.RowCount = 1;
            this.paramEnd.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.paramEnd.Size = new System.Drawing.Size(200, 23);
            this.paramEnd.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 3);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "End";
            // 
            // tbEnd
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.None;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 10D;
            dataValue2.RangeMin = -10D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 3;
            dataUnit4.Metric = Lorvovia.Metric.Metric.Volt;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 10D;
            this.tbEnd.DataValue = dataValue2;
            this.tbEnd.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.NormalIncrement;
            this.tbEnd.IncrementMin = 0D;
            this.tbEnd.IncrementPercent = 1D;
            this.tbEnd.Location = new System.Drawing.Point(97, 0);
            this.tbEnd.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tbEnd.Name = "tbEnd";
            this.tbEnd.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.None,
        Lorvovia.Metric.Prefix.Milli};
            this.tbEnd.Size = new System.Drawing.Size(100, 20);
            this.tbEnd.TabIndex = 1;
            // 
            // paramSweepRate
            // 
            this.paramSweepRate.BackColor = System.Drawing.Color.Transparent;
            this.paramSweepRate.ColumnCount = 2;
            this.paramSweepRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.paramSweepRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.paramSweepRate.Controls.Add(this.label3, 0, 0);
            this.paramSweepRate.Controls.Add(this.tbSweepRate, 1, 0);
            this.paramSweepRate.Location = new System.Drawing.Point(2, 72);
            this.paramSweepRate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 1);
            this.paramSweepRate.Name = "paramSweepRate";
            this.paramSweepRate.RowCount = 1;
            this.paramSweepRate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.paramSweepRate.Size = new System.Drawing.Size(200, 23);
            this.paramSweepRate.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 3);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Rate";
            // 
            // tbSweepRate
            // 
            dataUnit5.Metric = Lorvovia.Metric.Metric.Second;
            dataUnit5.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 10000D;
            dataValue3.RangeMin = 0.001D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 3;
            dataUnit6.Metric = Lorvovia.Metric.Metric.Volt;
            dataUnit6.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 1D;
            this.tbSweepRate.DataValue = dataValue3;
            this.tbSweepRate.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.LogIncrement;
            this.tbSweepRate.IncrementMin = 0.1D;
            this.tbSweepRate.IncrementPercent = 1D;
            this.tbSweepRate.Location = new System.Drawing.Point(97, 0);
            this.tbSweepRate.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tbSweepRate.Name = "tbSweepRate";
            this.tbSweepRate.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.None,
        Lorvovia.Metric.Prefix.Milli};
            this.tbSweepRate.Size = new System.Drawing.Size(100, 20);
            this.tbSweepRate.TabIndex = 1;
            // 
            // paramDataRate
            // 
            this.paramDataRate.BackColor = System.Drawing.Color.Transparent;
            this.paramDataRate.ColumnCount = 2;
            this.paramDataRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.paramDataRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.paramDataRate.Controls.Add(this.label4, 0, 0);
            this.paramDataRate.Controls.Add(this.tbDataRate, 1, 0);
            this.paramDataRate.Location = new System.Drawing.Point(2, 96);
            this.paramDataRate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 1);
            this.paramDataRate.Name = "paramDataRate";
            this.paramDataRate.RowCount = 1;
            this.paramDataRate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.paramDataRate.Size = new System.Drawing.Size(200, 23);
            this.paramDataRate.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 3);
            this.label4.Margin = new System.Windows.Forms.Padding(3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Data Rate";
            // 
            // tbDataRate
            // 
            dataUnit7.Metric = Lorvovia.Metric.Metric.Second;
            dataUnit7.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue4.DenomUnits = dataUnit7;
            dataValue4.RangeMax = 20000D;
            dataValue4.RangeMin = 1E-06D;
            dataValue4.ShowAllSigDigits = false;
            dataValue4.SignificantDigits = 1;
            dataUnit8.Metric = Lorvovia.Metric.Metric.Point;
            dataUnit8.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue4.Units = dataUnit8;
            dataValue4.Value = 100D;
            this.tbDataRate.DataValue = dataValue4;
            this.tbDataRate.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.NormalIncrement;
            this.tbDataRate.IncrementMin = 1D;
            this.tbDataRate.IncrementPercent = 1D;
            this.tbDataRate.Location = new System.Drawing.Point(97, 0);
            this.tbDataRate.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tbDataRate.Name = "tbDataRate";
            this.tbDataRate.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.None};
            this.tbDataRate.Size = new System.Drawing.Size(100, 20);
            this.tbDataRate.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbChannel, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 23);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 3);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Y Channel";
            // 
            // cbChannel
            // 
            this.cbChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbChannel.FormattingEnabled = true;
            this.cbChannel.Location = new System.Drawing.Point(97, 0);
            this.cbChannel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cbChannel.Name = "cbChannel";
            this.cbChannel.Size = new System.Drawing.Size(100, 21);
            this.cbChannel.TabIndex = 1;
            // 
            // SweepControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.layoutPanelSweep);
            this.Name = "SweepControls";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(210, 126);
            this.layoutPanelSweep.ResumeLayout(false);
            this.paramStart.ResumeLayout(false);
            this.paramStart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbStart)).EndInit();
            this.paramEnd.ResumeLayout(false);
            this.paramEnd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbEnd)).EndInit();
            this.paramSweepRate.ResumeLayout(false);
            this.paramSweepRate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSweepRate)).EndInit();
            this.paramDataRate.ResumeLayout(false);
            this.paramDataRate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbDataRate)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
