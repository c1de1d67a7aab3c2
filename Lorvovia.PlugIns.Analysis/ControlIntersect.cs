/*
 * Displays an average and a standard deviation in two text boxes while keeping their exact values.
 * Each setter stores the number and writes it in "G6" form, so 3.14159265 shows as 3.14159. The
 * getter still returns the full stored value, not the rounded text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlIntersect : ControlParameters {
        public ControlIntersect() {
            InitializeComponent();

        }

        private void ControlIntersect_Load(object sender, EventArgs e) {
            this.Focus();
        }

        public double Average {
            set { m_average = value; m_tbAverage.Text = value.ToString("G6"); }
            get { return m_average; }
        }
        private double m_average;
        public double StandardDeviation {
            set { m_standarddeviation = value; m_tbStandardDeviation.Text = value.ToString("G6"); }
            get { return m_standarddeviation; }
        }
        private double m_standarddeviation;

    }
}
