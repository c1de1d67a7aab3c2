/*
 * Parameter panel for the shift of map B onto map A. It has two side-by-side NumericUpDown boxes
 * with three decimals, steps of 0.1 and a range of ±100000, and each value change calls
 * FireUpdateParameters.
 */
using System;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis2D
{
    /// <summary>
    /// Parameters of the re-register plug-in: the shift of map B onto map A, in the maps' X/Y units.
    /// </summary>
    public class ControlRegisterImage : ControlOutputName
    {
        private Label m_lblOffset = new Label();
        private NumericUpDown m_nudOffsetX = new NumericUpDown();
        private NumericUpDown m_nudOffsetY = new NumericUpDown();

        public ControlRegisterImage()
        {
            ControlMakeCopy.Visible = true;
            m_lblOffset.Text = "Offset X, Y";
            m_lblOffset.SetBounds(390, 0, 200, 13);
            // Each box is 90 wide and x advances by 96, so the Y box starts at 486.
            int x = 390;
            foreach (NumericUpDown nud in new[] { m_nudOffsetX, m_nudOffsetY })
            {
                nud.DecimalPlaces = 3;
                nud.Increment = 0.1M;
                nud.Minimum = -100000;
                nud.Maximum = 100000;
                nud.SetBounds(x, 16, 90, 20);
                nud.ValueChanged += (s, e) => FireUpdateParameters();
                x += 96;
            }
            Controls.AddRange(new Control[] { m_lblOffset, m_nudOffsetX, m_nudOffsetY });
        }

        public double OffsetXValue
        {
            get { return (double)m_nudOffsetX.Value; }
            // Casting to decimal throws OverflowException for NaN or out-of-range doubles.
            // NumericUpDown throws ArgumentOutOfRangeException for values beyond ±100000.
            set { m_nudOffsetX.Value = (decimal)value; }
        }

        public double OffsetYValue
        {
            get { return (double)m_nudOffsetY.Value; }
            set { m_nudOffsetY.Value = (decimal)value; }
        }

        public new bool Overwrite
        {
            get { return !ControlMakeCopy.Checked; }
            set { ControlMakeCopy.Checked = !value; }
        }
    }
}
