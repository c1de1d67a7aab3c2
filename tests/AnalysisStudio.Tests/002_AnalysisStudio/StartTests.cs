using System.Linq;
using System.Windows.Forms;
using AnalysisStudio;
using AnalysisStudio.NanoTA;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    public class StartTests
    {
        private static ToolStripMenuItem Find(ToolStripItemCollection items, string name)
        {
            foreach (var item in items.OfType<ToolStripMenuItem>())
            {
                if (item.Name == name) return item;
                var found = Find(item.DropDownItems, name);
                if (found != null) return found;
            }
            return null;
        }

        [Fact]
        public void MainWindow_OpensWithItsMenus_AndFileNewNanoTAMakesTheActiveDocument()
        {
            Program.Initialize();
            using (var form = new MainForm(new string[0]))
            {
                Program.TheMainForm = form;
                form.Show();
                Application.DoEvents();

                var menu = form.MainMenuStrip;
                var expected = new[] { "File", "Edit", "Setup", "Analysis", "Tools", "Help" };
                Assert.Equal(expected, menu.Items.OfType<ToolStripMenuItem>().Select(i => i.Text).Where(expected.Contains));

                Find(menu.Items, "fileNewNanoTAToolStripMenuItem").PerformClick();
                Application.DoEvents();

                Assert.IsType<DocNanoTA>(form.ActiveDocument);
                form.Close();
            }
        }
    }
}
