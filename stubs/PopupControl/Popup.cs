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

        /// <summary> Whether the popup took a window message of its content to resize itself: this popup is not
        /// resized by dragging, so the content processes every message. </summary>
        public bool ProcessResizing(ref Message m) { return false; }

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
