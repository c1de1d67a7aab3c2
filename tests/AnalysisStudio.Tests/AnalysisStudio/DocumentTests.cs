/*
 * Drives the main window end to end for a NanoTA document: it creates one from the File menu,
 * saves it to a temporary .axd path, reopens it with LoadDocumentFile, and checks that a plain
 * text file is refused with a FileLoadException. The setup order matters. The configuration folder
 * must exist before the logger starts writing into it, and Program.Initialize and
 * Program.TheMainForm are both set before any menu is used. The temporary folder name carries a
 * fresh GUID, so repeated or parallel runs do not share files.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AnalysisStudio;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    public class DocumentTests
    {
        [Fact]
        public void NewNanoTA_SavedAsAxd_OpensAgainAsNanoTA_AndANonAxdFileGivesTheCodesError()
        {
            Directory.CreateDirectory(Program.DefaultConfigurationFolder);
            Lorvovia.Logger.Logger.Instance.StartLogger(Program.FilePath(Lorvovia.Logger.LoggerConfiguration.FileName));
            Program.Initialize();
            string dir = Path.Combine(Path.GetTempPath(), "as-doc-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (var form = new MainForm(new string[0]))
            {
                Program.TheMainForm = form;
                form.Show();
                Application.DoEvents();

                // The New items sit one level below File's drop-down. The search flattens File's
                // submenus and matches on the item's Name rather than its visible text.
                form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "File").DropDownItems
                    .OfType<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.OfType<ToolStripMenuItem>())
                    .First(i => i.Name == "fileNewNanoTAToolStripMenuItem").PerformClick();
                Application.DoEvents();
                var doc = Assert.IsType<AnalysisStudio.NanoTA.DocNanoTA>(form.ActiveDocument);

                // Save (not Save As): SaveAXD writes to doc.Text without a dialog.
                string axd = Path.Combine(dir, "doc.axd");
                doc.Text = axd;
                Assert.Equal(DialogResult.OK, form.SaveAXD(doc, false));
                Assert.True(File.Exists(axd));
                Assert.False(doc.Dirty);

                var opened = form.LoadDocumentFile(axd);
                Application.DoEvents();
                Assert.IsType<AnalysisStudio.NanoTA.DocNanoTA>(opened);
                // The reopened document keeps the file path as its Text, the same property the
                // save read its target from.
                Assert.Equal(axd, opened.Text);

                // LoadDocumentFile throws (the menu handler shows the message); no message box here.
                string txt = Path.Combine(dir, "notes.txt");
                File.WriteAllText(txt, "not an axd");
                // Both levels of the exception are checked. The outer message names the file
                // through Program.FileName, and the inner one gives the reason.
                var ex = Assert.Throws<FileLoadException>(() => form.LoadDocumentFile(txt));
                Assert.Equal("Unable to open file, '" + Program.FileName(txt) + "'.", ex.Message);
                Assert.Equal("Unrecognized file extension.", ex.InnerException.Message);

                doc.Dirty = false; // no "save before closing?" box on close
                opened.Dirty = false;
                form.Close();
            }
            Directory.Delete(dir, true);
        }
    }
}
