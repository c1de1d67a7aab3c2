// Stand-in for the PopupControl library's Popup and PopupAnimations: a ToolStripDropDown that hosts one
// control and drops it under another. The animations are kept as settings; the popup opens without them.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupControl
{
    [Flags]
    public enum PopupAnimations
    {
        None = 0,
        TopToBottom = 0x4,
        BottomToTop = 0x8,
        Slide = 0x40000
    }

    public class Popup : ToolStripDropDown
    {
        private readonly Control m_content;
        private readonly ToolStripControlHost m_host;

        public Popup(Control content)
        {
            if (content == null)
                throw new ArgumentNullException("content");
            m_content = content;
            AutoSize = false;
            Padding = Padding.Empty;
            Margin = Padding.Empty;
            m_host = new ToolStripControlHost(content) { AutoSize = false, Padding = Padding.Empty, Margin = Padding.Empty };
            Size = m_host.Size = content.Size;
            Items.Add(m_host);
        }

        public bool FocusOnOpen { get; set; } = true;

        public PopupAnimations ShowingAnimation { get; set; }

        public PopupAnimations HidingAnimation { get; set; }

        // Drops the popup under a control.
        public void Show(Control control)
        {
            if (control == null)
                throw new ArgumentNullException("control");
            Show(control, control.ClientRectangle);
        }

        // Drops the popup under an area of a control (client coordinates).
        public void Show(Control control, Rectangle area)
        {
            if (control == null)
                throw new ArgumentNullException("control");
            Show(control.RectangleToScreen(area));
        }

        // Drops the popup under an area of the screen.
        public void Show(Rectangle area)
        {
            Show(new Point(area.Left, area.Bottom));
        }

        // Lets a hosted control pass its window messages for resizing the popup; this popup is not resizable by its
        // edges, so no message is taken (the control handles it as usual).
        public bool ProcessResizing(ref Message m)
        {
            return false;
        }

        protected override void OnOpened(EventArgs e)
        {
            if (FocusOnOpen)
                m_content.Focus();
            base.OnOpened(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Keep the hosted control the size of the popup (callers set the popup's Width).
            if (m_host != null)
                m_host.Size = m_content.Size = new Size(Width, Height);
            base.OnSizeChanged(e);
        }
    }
}
