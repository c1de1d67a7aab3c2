/*
 * Starts the program in-process the way its entry point does (configuration folder, logger,
 * Program.Initialize, a shown MainForm), then checks the main menu's top-level items and that the
 * New NanoTA item produces a NanoTA document. A second test writes a double to a registry test key
 * and reads it back under the de-DE culture.
 */
using System.Linq;
using System.Windows.Forms;
using AnalysisStudio;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    public class StartTests
    {
        [Fact]
        public void MainWindow_OpensWithItsMenus_AndFileNewNanoTAMakesTheActiveDocument()
        {
            // The configuration folder must exist before the logger opens its file there through
            // Program.FilePath.
            System.IO.Directory.CreateDirectory(Program.DefaultConfigurationFolder);
            Lorvovia.Logger.Logger.Instance.StartLogger(Program.FilePath(Lorvovia.Logger.LoggerConfiguration.FileName));
            Program.Initialize();
            using (var form = new MainForm(new string[0]))
            {
                Program.TheMainForm = form;
                form.Show();
                // Pumps the load and layout messages so the menu strip is fully built before it is
                // inspected.
                Application.DoEvents();

                var menu = form.MainMenuStrip;
                var expected = new[] { "File", "Edit", "Setup", "Analysis", "Tools", "Help" };
                // Where keeps only the expected names, in menu order, so extra top-level items
                // pass, but a missing or reordered one fails.
                Assert.Equal(expected, menu.Items.OfType<ToolStripMenuItem>().Select(i => i.Text).Where(expected.Contains));

                // The New NanoTA item sits one level below a File submenu, so the items of every
                // File submenu are flattened and searched by Name.
                var fileNew = menu.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "File").DropDownItems
                    .OfType<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.OfType<ToolStripMenuItem>());
                fileNew.First(i => i.Name == "fileNewNanoTAToolStripMenuItem").PerformClick();
                // Document creation from the click finishes in the message loop, so messages are
                // pumped before ActiveDocument is checked.
                Application.DoEvents();
                Assert.IsType<AnalysisStudio.NanoTA.DocNanoTA>(form.ActiveDocument);

                form.Close();
            }
        }

        /// <summary> A number the panels keep in the registry (written en-US) reads back the same on a comma-decimal Windows. </summary>
        [Fact]
        public void RegistryDouble_ReadBackUnderAGermanCulture_KeepsItsValue()
        {
            // The culture is saved so the finally restores it even if the assertion fails, and
            // later code on this thread is not left on de-DE.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                using (var rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Tests"))
                {
                    Program.RegSet(rk, "value", 1234.5);
                    // The culture is switched only after the write, so the value is parsed under
                    // de-DE, where ',' is the decimal separator; 1234.5 must not read back as
                    // 12345.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    Assert.Equal(1234.5, Program.RegGetDouble(rk, "value", 0));
                }
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }
    }
}
