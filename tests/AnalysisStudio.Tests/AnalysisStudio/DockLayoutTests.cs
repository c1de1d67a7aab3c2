/*
 * Two UI tests of docking and layout. The first closes a MainForm after docking its properties
 * tool box on the left with a left portion of 321, then checks that a second MainForm reads the
 * saved Panels.config back into the same state. The second lays out a TiledLayoutPanel as it
 * widens and then narrows, and checks where its top-docked text box ends up.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AnalysisStudio;
using AnalysisStudio.Controls;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace AnalysisStudio.Tests.Dock
{
    public class DockLayoutTests
    {
        /// <summary>
        /// Reads a private instance field of MainForm by reflection. A wrong name makes GetField
        /// return null, so the test fails with a NullReferenceException rather than a failed
        /// assertion.
        /// </summary>
        private static T Field<T>(MainForm form, string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        // The layout MainForm saves (Panels.config) when it closes is restored by the next MainForm as it loads.
        [Fact]
        public void LayoutSavedOnClose_IsRestoredAtTheNextMainForm()
        {
            Directory.CreateDirectory(Program.DefaultConfigurationFolder);
            Lorvovia.Logger.Logger.Instance.StartLogger(Program.FilePath(Lorvovia.Logger.LoggerConfiguration.FileName));
            Program.Initialize();
            // Removing any earlier Panels.config means the file checked after the first form
            // closes can only have been written by that close.
            File.Delete(Program.FilePath("Panels.config"));

            using (var form = new MainForm(new string[0]))
            {
                Program.TheMainForm = form;
                form.Show();
                // Runs the pending window messages so the form's start-up work has finished before
                // its private fields are read.
                Application.DoEvents();
                var dockPanel = Field<DockPanel>(form, "dockPanel");
                Field<DockContent>(form, "m_toolBoxProperties").Show(dockPanel, DockState.DockLeft);
                // A distinctive portion in pixels, which the second form must report back exactly.
                dockPanel.DockLeftPortion = 321;
                Application.DoEvents();
                form.Close();
            }
            // The second form can only restore the layout if this file exists, so its absence
            // fails here rather than in the later asserts.
            Assert.True(File.Exists(Program.FilePath("Panels.config")));

            using (var form = new MainForm(new string[0]))
            {
                Program.TheMainForm = form;
                form.Show();
                Application.DoEvents();
                var properties = Field<DockContent>(form, "m_toolBoxProperties");
                Assert.Equal(DockState.DockLeft, properties.DockState);
                // Same, not merely equal: the restored content must sit in the new form's own dock
                // panel.
                Assert.Same(Field<DockPanel>(form, "dockPanel"), properties.DockPanel);
                Assert.Equal(321, Field<DockPanel>(form, "dockPanel").DockLeftPortion);
                form.Close();
            }
        }

        // A Dock=Top child of a TiledLayoutPanel (as in UtilityArray and the scan channel panel) fills the row when the panel
        // widens and shrinks back, no narrower than its own width, when the panel narrows again.
        [Fact]
        public void TiledLayoutPanel_AWidenedTopDockedChild_ShrinksBackWhenThePanelNarrows()
        {
            using (var form = new Form { ClientSize = new System.Drawing.Size(400, 200) })
            {
                var panel = new TiledLayoutPanel { Width = 300, Height = 100 };
                var label = new Label { Width = 40, Text = "Size" };
                var box = new TextBox { Width = 50, Dock = DockStyle.Top };
                // The label keeps its 40 px width and the top-docked box starts at 50 px. In a 300
                // px panel, a right edge past 250 can only come from the box being widened.
                panel.Controls.AddRange(new Control[] { label, box });
                form.Controls.Add(panel);
                form.Show();
                panel.PerformLayout();
                Assert.True(box.Right > 250, "widened: " + box.Bounds);
                panel.Width = 150;
                panel.PerformLayout();
                // After the panel narrows to 150 px, the box must fit inside it yet stay at least
                // its original 50 px wide.
                Assert.True(box.Right <= 150 && box.Width >= 50, "narrowed: " + box.Bounds);
                Layout.AssertLaidOut(panel);
            }
        }
    }
}
