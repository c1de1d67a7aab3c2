/*
 * A tool strip that takes keyboard focus on window message 0x0021, before the default message
 * handling.
 */
using System.Windows.Forms;

namespace AnalysisStudio.Controls
{
    internal class ClickToolStrip : ToolStrip
    {
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0021 && CanFocus && !Focused)
                Focus();
            base.WndProc(ref m);
        }
    }
}
