/*
 * A Windows Forms panel that takes two numeric ranges, shows an average and a standard deviation,
 * and offers Add Output and Remove Output buttons. Each edit in a range box keeps that range's min
 * no greater than its max by copying text from one box into the other, then calls the inherited
 * FireUpdateParameters. Callers push results in through Average and StandardDeviation, whose
 * setters also redraw their labels. Button clicks raise AddOutput or RemoveOutput, and
 * DataChainMode hides both buttons while it is true.
 */
using Lorvovia.Metric;
using System;

namespace Lorvovia.PlugIns.Analysis
{
	public class ControlOnset : ControlParameters
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.GroupBox m_gbRange1;
		private System.Windows.Forms.Label label2;
		private Lorvovia.Metric.DataTextBox m_tbRange1Min;
		private System.Windows.Forms.Label label1;
		private Lorvovia.Metric.DataTextBox m_tbRange1Max;
		private System.Windows.Forms.GroupBox m_gbRange2;
		private Lorvovia.Metric.DataTextBox m_tbRange2Max;
		private System.Windows.Forms.Label label3;
		private Lorvovia.Metric.DataTextBox m_tbRange2Min;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox m_gbOnset;
		private System.Windows.Forms.Label m_lblStandardDeviation;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label m_lblAverage;
		private System.Windows.Forms.Label label5;
		
		public delegate void AddOutputHandler();
		public event AddOutputHandler AddOutput;
		public delegate void RemoveOutputHandler();
		public event RemoveOutputHandler RemoveOutput;

		/// <summary>
		/// The constructor sets three significant digits, and Average's setter reads this value's
		/// String for its label.
		/// </summary>
		private DataValue m_average = new DataValue("0", -9.99999999e8, 9.99999999e8);

		private DataValue m_stdDev = new DataValue("0", -9.99999999e8, 9.99999999e8);

		private System.Windows.Forms.Button m_btnAdd;
		private System.Windows.Forms.Button m_btnRemove;

		public ControlOnset()
		{
			InitializeComponent();
			m_average.SignificantDigits = 3;
			m_stdDev.SignificantDigits = 3;
			// Handlers are attached after InitializeComponent, since the text boxes exist only
			// once it has run.
			m_tbRange1Min.ValueUpdated += new ValueUpdatedHandler(m_tbRange1Min_ValueUpdated);
			m_tbRange1Max.ValueUpdated += new ValueUpdatedHandler(m_tbRange1Max_ValueUpdated);
			m_tbRange2Min.ValueUpdated += new ValueUpdatedHandler(m_tbRange2Min_ValueUpdated);
			m_tbRange2Max.ValueUpdated += new ValueUpdatedHandler(m_tbRange2Max_ValueUpdated);
		}

		public override bool DataChainMode
		{
			get
			{
				return base.DataChainMode;
			}
			set
			{
				// The base value is stored first, and the buttons show only while chain mode is
				// off.
				base.DataChainMode = value;
				this.m_btnAdd.Visible = !value;
				this.m_btnRemove.Visible = !value;
			}
		}

		public double Range1Min
		{
			get { return m_tbRange1Min.Value; }
			set { m_tbRange1Min.Value = value; }
		}

		public double Range1Max
		{
			get { return m_tbRange1Max.Value; }
			set { m_tbRange1Max.Value = value; }
		}

		public double Range2Min
		{
			get { return m_tbRange2Min.Value; }
			set { m_tbRange2Min.Value = value; }
		}

		public double Range2Max
		{
			get { return m_tbRange2Max.Value; }
			set { m_tbRange2Max.Value = value; }
		}

		/// <summary>
		/// The designer starts both buttons disabled, so callers must set these before the buttons
		/// can be clicked.
		/// </summary>
		public bool AddEnabled
		{
			set { m_btnAdd.Enabled = value; }
		}

		public bool RemoveEnabled
		{
			set { m_btnRemove.Enabled = value; }
		}

		public double Average
		{
			get { return m_average.Value; }
			// The label changes only through this setter, so writing m_average directly would
			// leave the shown text stale.
			set { m_average.Value = value; m_lblAverage.Text = m_average.String; }
		}

		public double StandardDeviation
		{
			get { return m_stdDev.Value; }
			set { m_stdDev.Value = value; m_lblStandardDeviation.Text = m_stdDev.String; }
		}

		private void m_tbRange1Min_ValueUpdated()
		{
			// For example, typing 5 as min while max is 3 copies min's text into max, so both read
			// 5 before the parameters are updated.
			if (m_tbRange1Min.Value > m_tbRange1Max.Value)
			{
				this.m_tbRange1Max.Text = this.m_tbRange1Min.Text;
			}
			FireUpdateParameters();
		}

		private void m_tbRange1Max_ValueUpdated()
		{
			// Mirror case: lowering max below min pulls min down to max's text.
			if (m_tbRange1Min.Value > m_tbRange1Max.Value)
			{
				this.m_tbRange1Min.Text = this.m_tbRange1Max.Text;
			}
			FireUpdateParameters();
		}

		private void m_tbRange2Min_ValueUpdated()
		{
			// Range 2 keeps the same min-not-above-max rule as Range 1.
			if (m_tbRange2Min.Value > m_tbRange2Max.Value)
			{
				this.m_tbRange2Max.Text = this.m_tbRange2Min.Text;
			}
			FireUpdateParameters();
		}

		private void m_tbRange2Max_ValueUpdated()
		{
			if (m_tbRange2Min.Value > m_tbRange2Max.Value)
			{
				this.m_tbRange2Min.Text = this.m_tbRange2Max.Text;
			}
			FireUpdateParameters();
		}

		private void m_btnAdd_Click(object sender, EventArgs e)
		{
			// The event is raised only if a handler is attached.
			if (AddOutput != null)
			{
				AddOutput();
			}
		}

		private void m_btnRemove_Click(object sender, EventArgs e)
		{
			if (RemoveOutput != null)
			{
				RemoveOutput();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container is disposed only when disposing is true.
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
            this.m_gbRange1 = new System.Windows.Forms.GroupBox();
            this.m_tbRange1Max = new Lorvovia.Metric.DataTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_tbRange1Min = new Lorvovia.Metric.DataTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_gbRange2 = new System.Windows.Forms.GroupBox();
            this.m_tbRange2Max = new Lorvovia.Metric.DataTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_tbRange2Min = new Lorvovia.Metric.DataTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_gbOnset = new System.Windows.Forms.GroupBox();
            this.m_lblStandardDeviation = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.m_lblAverage = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_btnAdd = new System.Windows.Forms.Button();
            this.m_btnRemove = new System.Windows.Forms.Button();
            this.m_gbRange1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbRange1Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbRange1Min)).BeginInit();
            this.m_gbRange2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbRange2Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbRange2Min)).BeginInit();
            this.m_gbOnset.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbRange1
            // 
            this.m_gbRange1.Controls.Add(this.m_tbRange1Max);
            this.m_gbRange1.Controls.Add(this.label2);
            this.m_gbRange1.Controls.Add(this.m_tbRange1Min);
            this.m_gbRange1.Controls.Add(this.label1);
            this.m_gbRange1.ForeColor = System.Drawing.Color.Blue;
            this.m_gbRange1.Location = new System.Drawing.Point(0, 0);
            this.m_gbRange1.Name = "m_gbRange1";
            this.m_gbRange1.Size = new System.Drawing.Size(135, 69);
            this.m_gbRange1.TabIndex = 0;
            this.m_gbRange1.TabStop = false;
            this.m_gbRange1.Text = "Range 1";
            // 
            // m_tbRange1Max
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.None;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 999999999D;
            dataValue1.RangeMin = -999999999D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 4;
            dataUnit2.Metric = Lorvovia.Metric.Metric.None;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0D;
            this.m_tbRange1Max.DataValue = dataValue1;
            this.m_tbRange1Max.IncrementPercent = 1D;
            this.m_tbRange1Max.Location = new System.Drawing.Point(49, 39);
            this.m_tbRange1Max.Name = "m_tbRange1Max";
            this.m_tbRange1Max.PrefixRange = null;
            this.m_tbRange1Max.Size = new System.Drawing.Size(80, 20);
            this.m_tbRange1Max.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Max";
            // 
            // m_tbRange1Min
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.None;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 999999999D;
            dataValue2.RangeMin = -999999999D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 4;
            dataUnit4.Metric = Lorvovia.Metric.Metric.None;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 0D;
            this.m_tbRange1Min.DataValue = dataValue2;
            this.m_tbRange1Min.IncrementPercent = 1D;
            this.m_tbRange1Min.Location = new System.Drawing.Point(49, 13);
            this.m_tbRange1Min.Name = "m_tbRange1Min";
            this.m_tbRange1Min.PrefixRange = null;
            this.m_tbRange1Min.Size = new System.Drawing.Size(80, 20);
            this.m_tbRange1Min.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Min";
            // 
            // m_gbRange2
            // 
            this.m_gbRange2.Controls.Add(this.m_tbRange2Max);
            this.m_gbRange2.Controls.Add(this.label3);
            this.m_gbRange2.Controls.Add(this.m_tbRange2Min);
            this.m_gbRange2.Controls.Add(this.label4);
            this.m_gbRange2.ForeColor = System.Drawing.Color.Red;
            this.m_gbRange2.Location = new System.Drawing.Point(141, 0);
            this.m_gbRange2.Name = "m_gbRange2";
            this.m_gbRange2.Size = new System.Drawing.Size(135, 69);
            this.m_gbRange2.TabIndex = 4;
            this.m_gbRange2.TabStop = false;
            this.m_gbRange2.Text = "Range 2";
            // 
            // m_tbRange2Max
            // 
            dataUnit5.Metric = Lorvovia.Metric.Metric.None;
            dataUnit5.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 999999999D;
            dataValue3.RangeMin = -999999999D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 4;
            dataUnit6.Metric = Lorvovia.Metric.Metric.None;
            dataUnit6.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 0D;
            this.m_tbRange2Max.DataValue = dataValue3;
            this.m_tbRange2Max.IncrementPercent = 1D;
            this.m_tbRange2Max.Location = new System.Drawing.Point(49, 39);
            this.m_tbRange2Max.Name = "m_tbRange2Max";
            this.m_tbRange2Max.PrefixRange = null;
            this.m_tbRange2Max.Size = new System.Drawing.Size(80, 20);
            this.m_tbRange2Max.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Max";
            // 
            // m_tbRange2Min
            // 
            dataUnit7.Metric = Lorvovia.Metric.Metric.None;
            dataUnit7.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue4.DenomUnits = dataUnit7;
            dataValue4.RangeMax = 999999999D;
            dataValue4.RangeMin = -999999999D;
            dataValue4.ShowAllSigDigits = false;
            dataValue4.SignificantDigits = 4;
            dataUnit8.Metric = Lorvovia.Metric.Metric.None;
            dataUnit8.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue4.Units = dataUnit8;
            dataValue4.Value = 0D;
            this.m_tbRange2Min.DataValue = dataValue4;
            this.m_tbRange2Min.IncrementPercent = 1D;
            this.m_tbRange2Min.Location = new System.Drawing.Point(49, 13);
            this.m_tbRange2Min.Name = "m_tbRange2Min";
            this.m_tbRange2Min.PrefixRange = null;
            this.m_tbRange2Min.Size = new System.Drawing.Size(80, 20);
            this.m_tbRange2Min.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Min";
            // 
            // m_gbOnset
            // 
            this.m_gbOnset.Controls.Add(this.m_lblStandardDeviation);
            this.m_gbOnset.Controls.Add(this.label8);
            this.m_gbOnset.Controls.Add(this.m_lblAverage);
            this.m_gbOnset.Controls.Add(this.label5);
            this.m_gbOnset.Location = new System.Drawing.Point(282, 0);
            this.m_gbOnset.Name = "m_gbOnset";
            this.m_gbOnset.Size = new System.Drawing.Size(312, 69);
            this.m_gbOnset.TabIndex = 5;
            this.m_gbOnset.TabStop = false;
            this.m_gbOnset.Text = "Onset";
            // 
            // m_lblStandardDeviation
            // 
            this.m_lblStandardDeviation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblStandardDeviation.Location = new System.Drawing.Point(175, 36);
            this.m_lblStandardDeviation.Name = "m_lblStandardDeviation";
            this.m_lblStandardDeviation.Size = new System.Drawing.Size(131, 24);
            this.m_lblStandardDeviation.TabIndex = 3;
            this.m_lblStandardDeviation.Text = "0.0";
            this.m_lblStandardDeviation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(6, 36);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(167, 24);
            this.label8.TabIndex = 2;
            this.label8.Text = "Standard Deviation";
            // 
            // m_lblAverage
            // 
            this.m_lblAverage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAverage.Location = new System.Drawing.Point(171, 11);
            this.m_lblAverage.Name = "m_lblAverage";
            this.m_lblAverage.Size = new System.Drawing.Size(135, 24);
            this.m_lblAverage.TabIndex = 1;
            this.m_lblAverage.Text = "0.0";
            this.m_lblAverage.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(6, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 24);
            this.label5.TabIndex = 0;
            this.label5.Text = "Average";
            // 
            // m_btnAdd
            // 
            this.m_btnAdd.Enabled = false;
            this.m_btnAdd.Location = new System.Drawing.Point(603, 11);
            this.m_btnAdd.Name = "m_btnAdd";
            this.m_btnAdd.Size = new System.Drawing.Size(99, 23);
            this.m_btnAdd.TabIndex = 6;
            this.m_btnAdd.Text = "Add Output";
            this.m_btnAdd.UseVisualStyleBackColor = true;
            this.m_btnAdd.Click += new System.EventHandler(this.m_btnAdd_Click);
            // 
            // m_btnRemove
            // 
            this.m_btnRemove.Enabled = false;
            this.m_btnRemove.Location = new System.Drawing.Point(603, 37);
            this.m_btnRemove.Name = "m_btnRemove";
            this.m_btnRemove.Size = new System.Drawing.Size(99, 23);
            this.m_btnRemove.TabIndex = 7;
            this.m_btnRemove.Text = "Remove Output";
            this.m_btnRemove.UseVisualStyleBackColor = true;
            this.m_btnRemove.Click += new System.EventHandler(this.m_btnRemove_Click);
            // 
            // ControlOnset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_btnRemove);
            this.Controls.Add(this.m_btnAdd);
            this.Controls.Add(this.m_gbOnset);
            this.Controls.Add(this.m_gbRange2);
            this.Controls.Add(this.m_gbRange1);
            this.Name = "ControlOnset";
            this.Size = new System.Drawing.Size(705, 72);
            this.m_gbRange1.ResumeLayout(false);
            this.m_gbRange1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbRange1Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbRange1Min)).EndInit();
            this.m_gbRange2.ResumeLayout(false);
            this.m_gbRange2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbRange2Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbRange2Min)).EndInit();
            this.m_gbOnset.ResumeLayout(false);
            this.m_gbOnset.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
