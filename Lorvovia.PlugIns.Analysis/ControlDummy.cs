/*
 * Parameter panel with no inputs: it builds an empty layout and takes focus on load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlDummy : ControlParameters {
        public ControlDummy() {
            InitializeComponent();

        }

        private void ControlDummy_Load(object sender, EventArgs e) {
            this.Focus();
        }

    }
}
