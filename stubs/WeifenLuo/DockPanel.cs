// Stand-in for WeifenLuo DockPanel Suite: the dock panel of the main window. Documents are tabs of its
// document area (or MDI children of its form when DocumentStyle is SystemMdi); tool windows dock in a pane
// on one of its four sides (an auto-hide state docks on that side too), or float as their own window.
// The tab shown in the document area is the active document. SaveAsXml/LoadFromXml write and read the layout.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class DockPanel : Panel
    {
        private readonly TabControl documentTabs;
        private readonly Dictionary<DockStyle, DockPane> panes = new Dictionary<DockStyle, DockPane>();
        private readonly List<DockContent> contents = new List<DockContent>();
        private readonly Dictionary<DockStyle, double> portions = new Dictionary<DockStyle, double>
        {
            { DockStyle.Left, 0.25 }, { DockStyle.Right, 0.25 }, { DockStyle.Top, 0.25 }, { DockStyle.Bottom, 0.25 }
        };
        private DockPanelSkin skin = new DockPanelSkin();
        private IDockContent activeDocument;
        private Form mdiForm;
        private bool rightToLeftLayout;
        private bool updating;

        public DockPanel()
        {
            documentTabs = NewTabs(true);
            documentTabs.Visible = false;
            Controls.Add(documentTabs);
            foreach (DockStyle side in new[] { DockStyle.Left, DockStyle.Right, DockStyle.Top, DockStyle.Bottom })
            {
                DockPane pane = new DockPane(this, side);
                panes[side] = pane;
                Controls.Add(pane.Splitter);
                Controls.Add(pane);
            }
        }

        public event EventHandler ActiveDocumentChanged;

        [DefaultValue(DocumentStyle.DockingMdi)]
        public DocumentStyle DocumentStyle { get; set; } = DocumentStyle.DockingMdi;

        // A portion above 1 is in pixels, else a fraction of the dock panel's width (height).
        public double DockLeftPortion { get { return portions[DockStyle.Left]; } set { SetPortion(DockStyle.Left, value); } }
        /// <summary>
        /// Any value is stored here, zero or negative included, and Pixels then gives 20 pixels for
        /// it; the opposite side is left as it is. DockPanel Suite throws
        /// ArgumentOutOfRangeException for a portion of zero or less, and when two opposite
        /// fractions add up to more than 1 it shrinks the other one.
        /// </summary>
        public double DockRightPortion { get { return portions[DockStyle.Right]; } set { SetPortion(DockStyle.Right, value); } }
        public double DockTopPortion { get { return portions[DockStyle.Top]; } set { SetPortion(DockStyle.Top, value); } }
        public double DockBottomPortion { get { return portions[DockStyle.Bottom]; } set { SetPortion(DockStyle.Bottom, value); } }

        public Color DockBackColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        [DefaultValue(false)]
        public bool RightToLeftLayout
        {
            get { return rightToLeftLayout; }
            set
            {
                rightToLeftLayout = value;
                documentTabs.RightToLeftLayout = value;
                foreach (DockPane pane in panes.Values) pane.Tabs.RightToLeftLayout = value;
            }
        }

        public DockPanelSkin Skin
        {
            get { return skin; }
            set
            {
                skin = value ?? new DockPanelSkin();
                documentTabs.Font = skin.DockPaneStripSkin.TextFont;
                foreach (DockPane pane in panes.Values) pane.Tabs.Font = skin.DockPaneStripSkin.TextFont;
                Invalidate(true);
            }
        }

        public IDockContent ActiveDocument
        {
            get { return activeDocument; }
        }

        public IEnumerable<IDockContent> Documents
        {
            get
            {
                if (DocumentStyle.SystemMdi == DocumentStyle)
                {
                    Form form = FindForm();
                    return (null == form) ? new IDockContent[0] : form.MdiChildren.OfType<IDockContent>().ToArray();
                }
                return documentTabs.TabPages.Cast<TabPage>().Select(p => (IDockContent)p.Tag).ToArray();
            }
        }

        // Writes every content's persist string and dock state, which tab of each area is shown, and the portions.
        public void SaveAsXml(string fileName)
        {
            // Only this stub's own DockPanel and Content elements are written, so the file is not
            // in the layout format that DockPanel Suite writes or reads.
            XElement root = new XElement("DockPanel", portions.Select(p => new XAttribute("Dock" + p.Key + "Portion", p.Value.ToString("R", CultureInfo.InvariantCulture))));
            IEnumerable<DockContent> docs = (DocumentStyle.SystemMdi == DocumentStyle) ? Documents.OfType<DockContent>() : Enumerable.Empty<DockContent>();
            IEnumerable<TabControl> areas = new[] { documentTabs }.Concat(panes.Values.Select(p => p.Tabs));
            IEnumerable<DockContent> docked = areas.SelectMany(t => t.TabPages.Cast<TabPage>().Select(p => (DockContent)p.Tag));
            foreach (DockContent c in docs.Concat(docked).Concat(contents.Where(c => DockState.Float == c.DockState || DockState.Hidden == c.DockState)))
            {
                root.Add(new XElement("Content",
                    new XAttribute("PersistString", c.GetPersistString()),
                    new XAttribute("DockState", (DockState.Unknown == c.DockState) ? DockState.Document : c.DockState),
                    new XAttribute("Selected", c == activeDocument || c.Parent is TabPage && ((TabControl)c.Parent.Parent).SelectedTab == c.Parent)));
            }
            root.Save(fileName);
        }

        // Shows again, in its saved dock state, each content the callback makes from a saved persist string (null: skipped).
        public void LoadFromXml(string fileName, DeserializeDockContent deserializeContent)
        {
            // Contents already in the panel stay, and the ones read here are added to them.
            // DockPanel Suite throws InvalidOperationException when LoadFromXml is called while
            // the panel still holds contents.
            XElement root = XElement.Load(fileName);
            foreach (DockStyle side in panes.Keys)
            {
                XAttribute portion = root.Attribute("Dock" + side + "Portion");
                if (null != portion) SetPortion(side, double.Parse(portion.Value, CultureInfo.InvariantCulture));
            }
            List<IDockContent> selected = new List<IDockContent>();
            foreach (XElement element in root.Elements("Content"))
            {
                IDockContent content = deserializeContent((string)element.Attribute("PersistString"));
                if (null == content) continue;
                content.Show(this, (DockState)Enum.Parse(typeof(DockState), (string)element.Attribute("DockState")));
                if ((bool?)element.Attribute("Selected") == true) selected.Add(content);
            }
            foreach (DockContent c in selected.OfType<DockContent>())
            {
                if (c.Parent is TabPage) ((TabControl)c.Parent.Parent).SelectedTab = (TabPage)c.Parent;
                else if (c.IsMdiChild) c.Activate();
            }
            UpdateActiveDocument();
        }

        internal void Add(DockContent c, DockState state)
        {
            updating = true;
            try
            {
                Detach(c);
                if (!contents.Contains(c))
                {
                    contents.Add(c);
                    c.FormClosed += (s, e) => Remove(c);
                    c.Disposed += (s, e) => Remove(c);
                }
                c.DockPanel = this;
                c.DockState = state;
                if (DockState.Hidden == state)
                {
                    return;
                }
                if (DockState.Float == state)
                {
                    // The content's own form becomes the floating window. DockPanel Suite instead
                    // puts the content in a pane of a separate FloatWindow, where it shows as a
                    // tab.
                    c.TopLevel = true;
                    c.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                    c.Owner = FindForm();
                    c.Show();
                    return;
                }
                if (DockState.Document == state && DocumentStyle.SystemMdi == DocumentStyle)
                {
                    c.MdiParent = FindForm();
                    c.Show();
                    c.Activate();
                    return;
                }
                if (c.IsMdiChild) c.MdiParent = null;
                DockPane pane = PaneFor(state);
                TabControl tabs = (null == pane) ? documentTabs : pane.Tabs;
                c.TopLevel = false;
                c.FormBorderStyle = FormBorderStyle.None;
                c.Dock = DockStyle.Fill;
                TabPage page = new TabPage(c.TabText) { Tag = c };
                page.Controls.Add(c);
                tabs.TabPages.Add(page);
                tabs.Visible = true;
                if (null != pane)
                {
                    pane.Visible = pane.Splitter.Visible = true;
                    ApplyPortions();
                }
                c.Show();
                tabs.SelectedTab = page;
            }
            finally
            {
                updating = false;
                UpdateActiveDocument();
            }
        }

        // A closed (disposed) content leaves the panel; the document area shows another document.
        internal void Remove(DockContent c)
        {
            if ((!contents.Contains(c) && c.DockPanel != this) || Disposing) return; // (the whole panel going: nothing to show)
            updating = true;
            try
            {
                Detach(c);
                contents.Remove(c);
                c.DockPanel = null;
            }
            finally
            {
                updating = false;
                UpdateActiveDocument();
            }
        }

        // The close button of a tool pane hides its content; Show brings it back.
        internal void HideContent(DockContent c)
        {
            updating = true;
            try
            {
                Detach(c);
                c.DockState = DockState.Hidden;
                c.Visible = false;
            }
            finally
            {
                updating = false;
                UpdateActiveDocument();
            }
        }

        internal void UpdateTab(DockContent c)
        {
            TabPage page = c.Parent as TabPage;
            if (null != page) page.Text = c.TabText;
            foreach (DockPane pane in panes.Values) pane.Invalidate(true);
        }

        private void Detach(DockContent c)
        {
            // a document disposed while closing (MainForm disposes it in FormClosing) has already left its page
            TabPage page = (c.Parent as TabPage) ?? documentTabs.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Tag == c);
            if (null != page && page.Tag == c)
            {
                TabControl tabs = (TabControl)page.Parent;
                page.Controls.Remove(c);
                tabs.TabPages.Remove(page);
                page.Dispose();
                tabs.Visible = tabs.TabCount > 0;
                DockPane pane = tabs.Parent as DockPane;
                if (null != pane) pane.Visible = pane.Splitter.Visible = tabs.TabCount > 0;
            }
            else if (DockState.Float == c.DockState && !c.IsDisposed)
            {
                c.Hide();
                c.Owner = null;
            }
        }

        private DockPane PaneFor(DockState state)
        {
            switch (state)
            {
                // DockPanel Suite keeps an auto-hide content as a tab on an edge strip and slides
                // the window out on demand. Here it stays open in the side pane, like a docked
                // one.
                case DockState.DockLeft: case DockState.DockLeftAutoHide: return panes[DockStyle.Left];
                case DockState.DockRight: case DockState.DockRightAutoHide: return panes[DockStyle.Right];
                case DockState.DockTop: case DockState.DockTopAutoHide: return panes[DockStyle.Top];
                case DockState.DockBottom: case DockState.DockBottomAutoHide: return panes[DockStyle.Bottom];
                default: return null;
            }
        }

        private void UpdateActiveDocument()
        {
            if (updating) return;
            IDockContent now = (DocumentStyle.SystemMdi == DocumentStyle)
                ? FindForm()?.ActiveMdiChild as IDockContent
                : documentTabs.SelectedTab?.Tag as IDockContent;
            if (now == activeDocument) return;
            activeDocument = now;
            ActiveDocumentChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            Form form = FindForm();
            if (form == mdiForm) return;
            if (null != mdiForm) mdiForm.MdiChildActivate -= MdiForm_MdiChildActivate;
            mdiForm = form;
            if (null != mdiForm) mdiForm.MdiChildActivate += MdiForm_MdiChildActivate;
        }

        private void MdiForm_MdiChildActivate(object sender, EventArgs e)
        {
            UpdateActiveDocument();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            ApplyPortions();
        }

        private void SetPortion(DockStyle side, double value)
        {
            portions[side] = value;
            ApplyPortions();
        }

        private int Pixels(DockStyle side)
        {
            double portion = portions[side];
            int whole = (DockStyle.Left == side || DockStyle.Right == side) ? Width : Height;
            return Math.Max(20, (int)((portion > 1) ? portion : portion * whole));
        }

        private void ApplyPortions()
        {
            if (null == documentTabs) return;
            foreach (DockPane pane in panes.Values)
            {
                if (DockStyle.Left == pane.Dock || DockStyle.Right == pane.Dock) pane.Width = Pixels(pane.Dock);
                else pane.Height = Pixels(pane.Dock);
            }
        }

        // Dragging a pane's splitter keeps the portion in its unit (pixels or fraction).
        private void PortionFromPane(DockPane pane)
        {
            bool horizontal = DockStyle.Left == pane.Dock || DockStyle.Right == pane.Dock;
            int size = horizontal ? pane.Width : pane.Height, whole = horizontal ? Width : Height;
            portions[pane.Dock] = (portions[pane.Dock] > 1 || 0 == whole) ? size : size / (double)whole;
        }

        private TabControl NewTabs(bool isDocument)
        {
            TabControl tabs = new TabControl { Dock = DockStyle.Fill, DrawMode = TabDrawMode.OwnerDrawFixed };
            tabs.DrawItem += (s, e) =>
            {
                DockPaneStripGradient strip = isDocument ? skin.DockPaneStripSkin.DocumentGradient : skin.DockPaneStripSkin.ToolWindowGradient;
                TabGradient gradient = (e.Index == tabs.SelectedIndex) ? strip.ActiveTabGradient : strip.InactiveTabGradient;
                gradient.Fill(e.Graphics, e.Bounds);
                TextRenderer.DrawText(e.Graphics, tabs.TabPages[e.Index].Text, skin.DockPaneStripSkin.TextFont, e.Bounds, gradient.TextColor);
            };
            tabs.SelectedIndexChanged += (s, e) => UpdateActiveDocument();
            if (isDocument)
            {
                // Middle click on a document tab closes it; right click offers Close.
                ContextMenuStrip menu = new ContextMenuStrip();
                DockContent clicked = null;
                menu.Items.Add("Close", null, (s, e) => clicked?.Close());
                tabs.MouseUp += (s, e) =>
                {
                    for (int i = 0; i < tabs.TabCount; i++)
                    {
                        if (!tabs.GetTabRect(i).Contains(e.Location)) continue;
                        clicked = (DockContent)tabs.TabPages[i].Tag;
                        if (MouseButtons.Middle == e.Button) clicked.Close();
                        else if (MouseButtons.Right == e.Button) menu.Show(tabs, e.Location);
                    }
                };
            }
            return tabs;
        }

        // A side of the dock panel: a caption (with a close button) over the tabs of the tool windows docked there.
        private class DockPane : Panel
        {
            public readonly Splitter Splitter;
            public readonly TabControl Tabs;

            public DockPane(DockPanel owner, DockStyle side)
            {
                Dock = side;
                Visible = false;
                Tabs = owner.NewTabs(false);
                Tabs.Alignment = TabAlignment.Bottom;
                Panel caption = new Panel { Dock = DockStyle.Top, Height = 20 };
                caption.Paint += (s, e) =>
                {
                    DockPaneStripToolWindowGradient strip = owner.skin.DockPaneStripSkin.ToolWindowGradient;
                    TabGradient gradient = ContainsFocus ? strip.ActiveCaptionGradient : strip.InactiveCaptionGradient;
                    gradient.Fill(e.Graphics, caption.ClientRectangle);
                    string text = (Tabs.SelectedTab?.Tag as DockContent)?.TabText ?? string.Empty;
                    TextRenderer.DrawText(e.Graphics, text, owner.skin.DockPaneStripSkin.TextFont, caption.ClientRectangle, gradient.TextColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                };
                Button close = new Button { Text = "x", Dock = DockStyle.Right, Width = 20, FlatStyle = FlatStyle.Flat, TabStop = false, Padding = Padding.Empty, Font = new Font(FontFamily.GenericSansSerif, 7f) };
                close.Click += (s, e) =>
                {
                    DockContent c = Tabs.SelectedTab?.Tag as DockContent;
                    // The close button always hides the content. In DockPanel Suite it closes the
                    // content and hides it only when that content's HideOnClose is set.
                    if (null != c) owner.HideContent(c);
                };
                caption.Controls.Add(close);
                Controls.Add(Tabs);
                Controls.Add(caption);
                Tabs.SelectedIndexChanged += (s, e) => caption.Invalidate();
                Enter += (s, e) => caption.Invalidate();
                Leave += (s, e) => caption.Invalidate();
                Splitter = new Splitter { Dock = side, Visible = false };
                Splitter.SplitterMoved += (s, e) => owner.PortionFromPane(this);
            }
        }
    }
}
