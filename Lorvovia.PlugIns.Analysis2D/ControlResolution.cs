/*
 * Parameter panel for the resample, with two pixel-count boxes (1 to 100000, starting at 256) and
 * an interpolation drop-down. The drop-down's index is cast to InterpolationMode, and every change
 * calls FireUpdateParameters.
 */
using System;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis2D
{
    /// <summary>
    /// Parameters of the resolution plug-in: the new number of pixels along X and Y and the interpolation.
    /// </summary>
    public class ControlResolution : ControlOutputName
    {
        /// <summary>
        /// Bilinear and BiLinear share Linear's value 0, and Cubic is 1, which matches the item
        /// order "Linear", "Cubic".
        /// </summary>
        public enum InterpolationMode { Linear, Cubic, Bilinear = Linear, BiLinear = Linear }

        private Label m_lblPixels = new Label();
        private NumericUpDown m_nudX = new NumericUpDown();
        private NumericUpDown m_nudY = new NumericUpDown();
        private Label m_lblMode = new Label();
        private ComboBox m_cbMode = new ComboBox();

        public ControlResolution()
        {
            ControlMakeCopy.Visible = true;
            m_lblPixels.Text = "Pixels X, Y";
            m_lblPixels.SetBounds(390, 0, 170, 13);
            // Boxes are 80 wide and x steps by 86, putting the Y box at 476, just left of the
            // drop-down at 565.
            int x = 390;
            foreach (NumericUpDown nud in new[] { m_nudX, m_nudY })
            {
                nud.Minimum = 1;
                nud.Maximum = 100000;
                nud.Value = 256;
                nud.SetBounds(x, 16, 80, 20);
                nud.ValueChanged += (s, e) => FireUpdateParameters();
                x += 86;
            }
            m_lblMode.Text = "Interpolation";
            m_lblMode.SetBounds(565, 0, 100, 13);
            m_cbMode.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbMode.Items.AddRange(new object[] { "Linear", "Cubic" });
            m_cbMode.SelectedIndex = 0;
            m_cbMode.SetBounds(565, 16, 100, 21);
            m_cbMode.SelectedIndexChanged += (s, e) => FireUpdateParameters();
            Controls.AddRange(new Control[] { m_lblPixels, m_nudX, m_nudY, m_lblMode, m_cbMode });
        }

        public int X
        {
            get { return (int)m_nudX.Value; }
            // A count below 1 or above 100000 makes NumericUpDown throw
            // ArgumentOutOfRangeException.
            set { m_nudX.Value = value; }
        }

        public int Y
        {
            get { return (int)m_nudY.Value; }
            set { m_nudY.Value = value; }
        }

        public InterpolationMode Mode
        {
            get { return (InterpolationMode)m_cbMode.SelectedIndex; }
            set { m_cbMode.SelectedIndex = (int)value; }
        }

        public new bool Overwrite
        {
            get { return !ControlMakeCopy.Checked; }
            set { ControlMakeCopy.Checked = !value; }
        }
    }
}
