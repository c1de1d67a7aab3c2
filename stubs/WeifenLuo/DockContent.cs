// Stand-in for WeifenLuo DockPanel Suite: a form that a DockPanel hosts as a document tab, a docked
// tool window or a floating window.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    // What a DockPanel needs of its content to save a layout and to show the content again when it is read back.
    public interface IDockContent
    {
        string GetPersistString();
        void Show(DockPanel dockPanel, DockState dockState);
    }

    public class DockContent : Form, IDockContent
    {
        private string tabText;

        // The text of the content's tab (the form's Text when not set).
        public string TabText
        {
            get { return tabText ?? Text; }
            set { tabText = value; DockPanel?.UpdateTab(this); }
        }

        // Where Show(DockPanel) puts the content.
        [DefaultValue(DockState.Document)]
        public DockState ShowHint { get; set; } = DockState.Document;

        [Browsable(false)]
        public DockState DockState { get; internal set; } = DockState.Unknown;

        [Browsable(false)]
        public DockPanel DockPanel { get; internal set; }

        public void Show(DockPanel dockPanel)
        {
            Show(dockPanel, ShowHint);
        }

        public void Show(DockPanel dockPanel, DockState dockState)
        {
            if (null == dockPanel) throw new ArgumentNullException(nameof(dockPanel));
            if (null != DockPanel && dockPanel != DockPanel) DockPanel.Remove(this);
            dockPanel.Add(this, (DockState.Unknown == dockState) ? DockState.Document : dockState);
        }

        public virtual string GetPersistString()
        {
            return GetType().ToString();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            DockPanel?.UpdateTab(this);
        }
    }
}
