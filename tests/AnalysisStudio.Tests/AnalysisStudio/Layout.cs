using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AnalysisStudio.Tests
{
    /// <summary> A written layout as a user sees it: every visible control inside its parent's client area (a scrolling
    /// parent aside), no two visible siblings drawn over each other, the tool strips' shown items side by side. </summary>
    public static class Layout
    {
        /// <summary>
        /// Collects every fault in the tree before failing, so one assert lists them all.
        /// </summary>
        public static void AssertLaidOut(Control root)
        {
            var faults = new List<string>();
            Check(root, faults);
            Assert.True(faults.Count == 0, root.Name + ":\n" + string.Join("\n", faults));
        }

        private static string Name(Control c) => (c.Name.Length > 0 ? c.Name : c.GetType().Name) + " " + c.Bounds;

        private static void Check(Control parent, List<string> faults)
        {
            var shown = parent.Controls.Cast<Control>().Where(c => c.Visible).ToList();
            // An AutoScroll parent may hold children beyond its client area, so containment isn't
            // checked there.
            bool scrolls = parent is ScrollableControl s && s.AutoScroll;
            foreach (var c in shown)
            {
                if (!scrolls && !parent.ClientRectangle.Contains(c.Bounds))
                    faults.Add(Name(c) + " leaves " + Name(parent) + " client " + parent.ClientSize);
                if ((c.Width <= 0 || c.Height <= 0) && !(c.Controls.Count > 0 && !c.Controls.Cast<Control>().Any(k => k.Visible))) // an empty group may shrink to nothing
                    faults.Add(Name(c) + " has no area");
            }
            // Each pair is checked once: n visible siblings give n(n-1)/2 checks, e.g. 4 give 6.
            // Rectangles that only share an edge don't intersect.
            for (int i = 0; i < shown.Count; i++)
                for (int j = i + 1; j < shown.Count; j++)
                    if (shown[i].Bounds.IntersectsWith(shown[j].Bounds))
                        faults.Add(Name(shown[i]) + " overlaps " + Name(shown[j]));
            if (parent is ToolStrip strip)
            {
                // Only items placed on the strip itself count. Overflowed items are laid out in
                // the overflow drop-down.
                var items = strip.Items.Cast<ToolStripItem>().Where(t => t.Available && t.Placement == ToolStripItemPlacement.Main).ToList();
                for (int i = 0; i < items.Count; i++)
                    for (int j = i + 1; j < items.Count; j++)
                        if (items[i].Bounds.IntersectsWith(items[j].Bounds))
                            faults.Add(strip.Name + ": " + items[i].Text + " " + items[i].Bounds + " overlaps " + items[j].Text + " " + items[j].Bounds);
            }
            // Recurses only into visible children, so a hidden control's whole subtree is skipped.
            foreach (var c in shown)
                Check(c, faults);
        }
    }
}
