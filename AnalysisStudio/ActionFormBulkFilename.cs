/*
 * Each change to the folder or base name rebuilds the preview from TargetPaths, the same property
 * callers read afterwards, so the preview lists the names that will be used. OK runs Accept, which
 * checks the inputs and asks about existing files before setting the dialog result; Cancel closes
 * through its own DialogResult. The targets list is kept by reference and read again each time
 * paths are built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace AnalysisStudio
{
    /// <summary>
    /// Asks where a bulk export writes its files: a folder and a base name, from which each target (e.g. a spectrum
    /// name) gets the path "folder\base_target.ext". OK is refused while a name is empty, and asks before overwriting.
    /// </summary>
    public class ActionFormBulkFilename : Form
    {
        readonly TextBox m_directory = new TextBox { Width = 300 };
        readonly TextBox m_baseName = new TextBox { Width = 300 };
        readonly ListBox m_preview = new ListBox { Width = 300, Height = 120 };
        readonly string m_extension;
        readonly List<string> m_targets;

        public ActionFormBulkFilename(string baseName, string extension, List<string> targets)
        {
            m_extension = extension;
            m_targets = targets;
            m_baseName.Text = baseName;

            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var browse = new Button { Text = "Browse..." };
            // The browser opens at the current folder text; a chosen folder is written back, which
            // also refreshes the preview.
            browse.Click += (s, e) =>
            {
                using (var dlg = new FolderBrowserDialog { SelectedPath = TargetDirectory })
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                        TargetDirectory = dlg.SelectedPath;
            };
            var ok = new Button { Text = "OK" };
            ok.Click += (s, e) => Accept();
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // Each row holds a label, a field, then a button or a blank label filling the third
            // cell, so OK and Cancel take the first two cells of the fourth row.
            var table = new TableLayoutPanel { ColumnCount = 3, AutoSize = true, Padding = new Padding(8) };
            table.Controls.Add(new Label { Text = "Folder", AutoSize = true });
            table.Controls.Add(m_directory);
            table.Controls.Add(browse);
            table.Controls.Add(new Label { Text = "Base name", AutoSize = true });
            table.Controls.Add(m_baseName);
            table.Controls.Add(new Label());
            table.Controls.Add(new Label { Text = "Files", AutoSize = true });
            table.Controls.Add(m_preview);
            table.Controls.Add(new Label());
            table.Controls.Add(ok);
            table.Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(table);
            m_directory.TextChanged += (s, e) => UpdatePreview();
            m_baseName.TextChanged += (s, e) => UpdatePreview();
            UpdatePreview();
        }

        public string TargetDirectory
        {
            get { return m_directory.Text; }
            set { m_directory.Text = value ?? string.Empty; }
        }

        /// <summary>The path of each target, in the order of the targets.</summary>
        public List<string> TargetPaths
        {
            get
            {
                char[] invalid = Path.GetInvalidFileNameChars();
                // Characters invalid in a file name become '_'. The extension is appended after
                // cleaning, and the folder is combined unchanged. Base "run", target "A:B" and
                // extension ".csv" give "run_A_B.csv" in the folder.
                Func<string, string> clean = name => new string(name.Select(c => invalid.Contains(c) ? '_' : c).ToArray());
                return m_targets.Select(t => Path.Combine(TargetDirectory, clean(m_baseName.Text + "_" + t) + m_extension)).ToList();
            }
        }

        void UpdatePreview()
        {
            m_preview.Items.Clear();
            m_preview.Items.AddRange(TargetPaths.Select(Path.GetFileName).ToArray<object>());
        }

        void Accept()
        {
            if (string.IsNullOrWhiteSpace(m_baseName.Text) || !Directory.Exists(TargetDirectory))
            {
                MessageBox.Show(this, "Enter a base name and an existing folder.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // One question covers every existing target file, and any answer but Yes leaves the
            // dialog open.
            int existing = TargetPaths.Count(File.Exists);
            if (existing > 0 && MessageBox.Show(this, string.Format("{0} file(s) exist already. Overwrite them?", existing), Text,
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Setting DialogResult closes the modal form. The OK button has no DialogResult of its
            // own, so the dialog closes only once the checks pass.
            DialogResult = DialogResult.OK;
        }
    }
}
