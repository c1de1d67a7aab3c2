using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns
{
    /// <summary>
    /// The view of a plug-in: a UserControl that a dialog or a data chain editor hosts.
    /// </summary>
    public class PlugInControl : UserControl
    {
        public delegate void SelectedHandler(PlugInControl sender);

        /// <summary>
        /// Occurs when the user clicks the control inside a data chain editor.
        /// </summary>
        public event SelectedHandler Selected;

        private bool m_dataChainMode = false;
        private bool m_selected = false;

        /// <summary>
        /// True when the control is shown inside a data chain rather than in its own dialog.
        /// </summary>
        public virtual bool DataChainMode
        {
            get { return m_dataChainMode; }
            set { m_dataChainMode = value; }
        }

        public bool IsSelected { get { return m_selected; } }

        /// <summary>
        /// Raises Selected on every call, even when the view is already selected. The highlight
        /// changes only in data chain mode, but the flag and the event don't depend on the mode.
        /// </summary>
        public void MakeSelected()
        {
            m_selected = true;
            if (m_dataChainMode)
                this.BackColor = SystemColors.GradientInactiveCaption;
            Selected?.Invoke(this);
        }

        /// <summary>
        /// Raises no event, so a host learns of selections but not of deselections.
        /// </summary>
        public void MakeDeselected()
        {
            m_selected = false;
            if (m_dataChainMode)
                this.BackColor = Color.White;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Child controls take the mouse click themselves, so each direct child also selects
            // the view. The mode is read at click time. Grandchildren aren't hooked.
            e.Control.MouseClick += (s, a) => { if (m_dataChainMode) MakeSelected(); };
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (m_dataChainMode)
                MakeSelected();
        }
    }

    /// <summary>
    /// A plug-in view holding the plug-in's parameters; it tells the plug-in when they change.
    /// </summary>
    public class ControlParameters : PlugInControl
    {
        public delegate void UpdateParametersHandler(ControlParameters sender);
        public delegate void UpdateVisibilityHandler();

        /// <summary>
        /// Occurs when the user changes a parameter.
        /// </summary>
        public event UpdateParametersHandler UpdateParameters;

        protected void FireUpdateParameters()
        {
            UpdateParameters?.Invoke(this);
        }

        /// <summary>
        /// Draws the control into a bitmap (a new one when img is null).
        /// </summary>
        public Bitmap ExportToImage(Bitmap img = null)
        {
            // A Bitmap can't have a zero width or height, so a collapsed control still gets a 1×1
            // image.
            if (img == null)
                img = new Bitmap(Math.Max(this.Width, 1), Math.Max(this.Height, 1));

            Rectangle rect = new Rectangle(0, 0, img.Width, img.Height);
            using (Graphics g = Graphics.FromImage(img))
                g.FillRectangle(Brushes.White, rect);
            this.DrawToBitmap(img, rect);
            return img;
        }
    }
}
