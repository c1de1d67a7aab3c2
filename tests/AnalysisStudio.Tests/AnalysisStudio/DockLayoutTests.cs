using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AnalysisStudio;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace AnalysisStudio.Tests.Dock
{
    public class DockLayoutTests
    {
        /// <summary>
        /// Reads a private instance field by name. It throws if the field is renamed.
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
            // Deleting the file first means the file checked below can only come from this form's
            // close.
            File.Delete(Program.FilePath("Panels.config"));

            using (var form = new MainForm(new string[0]))
            {
                Program.TheMainForm = form;
                form.Show();
                Application.DoEvents();
                var dockPanel = Field<DockPanel>(form, "dockPanel");
                Field<DockContent>(form, "m_toolBoxProperties").Show(dockPanel, DockState.DockLeft);
                // An uncommon width, so the check after reload shows it was read back from
                // Panels.config.
                dockPanel.DockLeftPortion = 321;
                Application.DoEvents();
                // Closing the form is what writes Panels.config.
                form.Close();
            }
            Assert.True(File.Exists(Program.FilePath("Panels.config")));

            using (var form = new MainForm(new string[0]))
            {
                Program.TheMainForm = form;
                form.Show();
                Application.DoEvents();
                var properties = Field<DockContent>(form, "m_toolBoxProperties");
                Assert.Equal(DockState.DockLeft, properties.DockState);
                Assert.Same(Field<DockPanel>(form, "dockPanel"), properties.DockPanel);
                Assert.Equal(321, Field<DockPanel>(form, "dockPanel").DockLeftPortion);
                form.Close();
            }
        }
    }
}
