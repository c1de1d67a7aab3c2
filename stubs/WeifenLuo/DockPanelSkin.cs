// Stand-in for WeifenLuo DockPanel Suite: the dock states, document styles and the skin classes the
// main window's designer code fills in (colours and fonts the dock panel paints its strips and captions with).
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WeifenLuo.WinFormsUI.Docking
{
    public enum DockState
    {
        Unknown,
        Float,
        DockTopAutoHide,
        DockLeftAutoHide,
        DockBottomAutoHide,
        DockRightAutoHide,
        Document,
        DockTop,
        DockLeft,
        DockBottom,
        DockRight,
        Hidden
    }

    /// <summary>
    /// Only two styles are defined, so SystemMdi is 1 here; the DockPanel Suite's enumeration also
    /// has DockingWindow and DockingSdi.
    /// </summary>
    public enum DocumentStyle
    {
        DockingMdi,     // documents are tabs of the dock panel's document area
        SystemMdi       // documents are MDI children of the form holding the dock panel
    }

    public delegate IDockContent DeserializeDockContent(string persistString);

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class DockPanelGradient
    {
        public Color StartColor { get; set; } = SystemColors.Control;
        public Color EndColor { get; set; } = SystemColors.Control;
        public LinearGradientMode LinearGradientMode { get; set; } = LinearGradientMode.Horizontal;

        internal void Fill(Graphics g, Rectangle r)
        {
            if (r.Width <= 0 || r.Height <= 0) return;
            using (LinearGradientBrush brush = new LinearGradientBrush(r, StartColor, EndColor, LinearGradientMode))
            {
                g.FillRectangle(brush, r);
            }
        }
    }

    public class TabGradient : DockPanelGradient
    {
        public Color TextColor { get; set; } = SystemColors.ControlText;
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AutoHideStripSkin
    {
        public DockPanelGradient DockStripGradient { get; set; } = new DockPanelGradient();
        public TabGradient TabGradient { get; set; } = new TabGradient();
        public Font TextFont { get; set; } = SystemFonts.MenuFont;
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class DockPaneStripGradient
    {
        public DockPanelGradient DockStripGradient { get; set; } = new DockPanelGradient();
        public TabGradient ActiveTabGradient { get; set; } = new TabGradient();
        public TabGradient InactiveTabGradient { get; set; } = new TabGradient();
    }

    public class DockPaneStripToolWindowGradient : DockPaneStripGradient
    {
        public TabGradient ActiveCaptionGradient { get; set; } = new TabGradient();
        public TabGradient InactiveCaptionGradient { get; set; } = new TabGradient();
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class DockPaneStripSkin
    {
        public DockPaneStripGradient DocumentGradient { get; set; } = new DockPaneStripGradient();
        public DockPaneStripToolWindowGradient ToolWindowGradient { get; set; } = new DockPaneStripToolWindowGradient();
        public Font TextFont { get; set; } = SystemFonts.MenuFont;
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class DockPanelSkin
    {
        public AutoHideStripSkin AutoHideStripSkin { get; set; } = new AutoHideStripSkin();
        public DockPaneStripSkin DockPaneStripSkin { get; set; } = new DockPaneStripSkin();
    }
}
