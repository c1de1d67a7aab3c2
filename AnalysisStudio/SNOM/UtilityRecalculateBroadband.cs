/*
 * Builds a modal dialog that is prefilled from one spectrum and read back through properties. The
 * constructor takes the first selected node whose Tag is a SNOMSpectra. It compares the SNOM
 * manager's broadband reference with that spectrum's interferogram parameters to set
 * ReferenceStatus. It then copies the spectrum's calculation settings into clamped input controls,
 * laid out in a two-column table with OK and Cancel. After the dialog closes, the caller reads
 * each setting from a property that converts the current control value; Reference and
 * ReferenceStatus keep their values from construction.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Lorvovia.PlugIns.Analysis;

namespace AnalysisStudio.SNOM
{
    /// <summary>
    /// Asks the parameters with which the selected broadband SNOM spectra are recalculated from their raw
    /// interferograms: the FFT settings (starting from those of the first spectrum), how the spectrum is shown,
    /// and the state of the broadband reference held by the SNOM manager, which the recalculation takes when it matches.
    /// </summary>
    public class UtilityRecalculateBroadband : Form
    {
        /// <summary>
        /// Ranges: drop samples 0 to 100000 and zero padding 1 to 64, both as whole numbers;
        /// wavenumbers 0 to 100000 with one decimal place. Minimum defaults to 0 where it is not
        /// set.
        /// </summary>
        readonly NumericUpDown m_dropSamples = new NumericUpDown { Maximum = 100000 };
        readonly NumericUpDown m_zeroPadding = new NumericUpDown { Minimum = 1, Maximum = 64 };
        readonly NumericUpDown m_wavenumberStart = new NumericUpDown { Maximum = 100000, DecimalPlaces = 1 };
        readonly NumericUpDown m_wavenumberEnd = new NumericUpDown { Maximum = 100000, DecimalPlaces = 1 };
        readonly ComboBox m_apodization = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        readonly ComboBox m_spectrumStyle = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        readonly CheckBox m_showRaw = new CheckBox { Text = "Show raw spectra", AutoSize = true };
        readonly Label m_reference = new Label { AutoSize = true };

        public UtilityRecalculateBroadband(DirectorOfRealtimeManagement rtDirector, TreeNode[] specNodes)
        {
            // Nodes whose Tag is not a SNOMSpectra are skipped, and First throws
            // InvalidOperationException if no node has one. Only this first spectrum drives the
            // defaults and the reference check.
            SNOMSpectra first = specNodes.Select(n => n.Tag as SNOMSpectra).First(s => s != null);
            // A null director or a null SNOM manager gives a null Reference, which leads to
            // NotLoaded.
            Reference = rtDirector?.SNOM?.BroadbandReference;
            if (Reference == null)
                ReferenceStatus = ControlPanelSNOM.RefStatus.NotLoaded;
            else
                ReferenceStatus = ManagerRealTimeSNOM.Validate(Reference.InterfParms, first.InterferogramParams)
                    ? ControlPanelSNOM.RefStatus.Loaded : ControlPanelSNOM.RefStatus.Mismatched;

            // Setting Value outside Minimum..Maximum throws, so each value is clamped first. For
            // example, DropSamplesNum -5 becomes 0 and ZeroPaddingRatio 128 becomes 64. When p is
            // null the controls keep their defaults.
            var p = first.SpectrumCalculationParameters;
            m_apodization.Items.AddRange(Enum.GetNames(typeof(ApodizationFunctionType)));
            m_spectrumStyle.Items.AddRange(Enum.GetNames(typeof(SpectrumRepresentation)));
            if (p != null)
            {
                m_dropSamples.Value = Math.Min(m_dropSamples.Maximum, Math.Max(0, p.DropSamplesNum));
                m_zeroPadding.Value = Math.Min(m_zeroPadding.Maximum, Math.Max(1, p.ZeroPaddingRatio));
                m_wavenumberStart.Value = (decimal)Math.Min(100000.0, Math.Max(0.0, p.WavenumberStart));
                m_wavenumberEnd.Value = (decimal)Math.Min(100000.0, Math.Max(0.0, p.WavenumberEnd));
                // A name that is not in the list leaves SelectedIndex at -1. The check below then
                // falls back to the first name from Enum.GetNames, and it does the same when p is
                // null.
                m_apodization.SelectedItem = p.ApodizationFunction.ToString();
            }
            if (m_apodization.SelectedIndex < 0)
                m_apodization.SelectedIndex = 0;
            // There is no fallback here; if the name does not match, SelectedItem stays null and
            // the SpectrumStyle property falls back to MagnitudePhase.
            m_spectrumStyle.SelectedItem = first.SpectrumStyle.ToString();
            m_showRaw.Checked = first.ShowRawSpectra;
            m_reference.Text = "Reference: " + ControlPanelSNOM.RefLabel(ReferenceStatus);
            m_reference.BackColor = ControlPanelSNOM.RefLabelColor(ReferenceStatus);

            Text = "Recalculate Broadband Spectra";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            // Adds a caption and then its control. With two columns the table fills cells left to
            // right, so each call makes one row; the checkbox and the reference label span both
            // columns, and OK and Cancel share the last row.
            Action<string, Control> row = (caption, control) =>
            {
                table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(control);
            };
            row("Drop samples", m_dropSamples);
            row("Zero padding ratio", m_zeroPadding);
            row("Apodization", m_apodization);
            row("Wavenumber start (cm-1)", m_wavenumberStart);
            row("Wavenumber end (cm-1)", m_wavenumberEnd);
            row("Spectrum style", m_spectrumStyle);
            table.Controls.Add(m_showRaw);
            table.SetColumnSpan(m_showRaw, 2);
            table.Controls.Add(m_reference);
            table.SetColumnSpan(m_reference, 2);
            // A button's DialogResult closes the modal dialog with that result, and AcceptButton
            // and CancelButton bind Enter and Esc to them.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            table.Controls.Add(ok);
            table.Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(table);
        }

        /// <summary>
        /// Null when no reference is loaded; it is still set when the status is Mismatched, so
        /// ReferenceStatus shows whether it fits.
        /// </summary>
        public ManagerRealTimeSNOM.BroadbandReferenceInterferogram Reference { get; private set; }

        /// <summary>Loaded when the manager's reference matches the spectra's interferograms, else NotLoaded or Mismatched.</summary>
        internal ControlPanelSNOM.RefStatus ReferenceStatus { get; private set; }

        public bool ShowRaw { get { return m_showRaw.Checked; } }

        public SpectrumRepresentation SpectrumStyle
        {
            // A null selection falls back to MagnitudePhase, so parsing does not get a null
            // string.
            get { return (SpectrumRepresentation)Enum.Parse(typeof(SpectrumRepresentation), (string)m_spectrumStyle.SelectedItem ?? SpectrumRepresentation.MagnitudePhase.ToString()); }
        }

        public int DropSamplesNum { get { return (int)m_dropSamples.Value; } }

        public int ZeroPaddingRatio { get { return (int)m_zeroPadding.Value; } }

        public ApodizationFunctionType ApodizationFunction
        {
            // The list holds only enum names and always has a selection after construction, so
            // Parse gets a valid name.
            get { return (ApodizationFunctionType)Enum.Parse(typeof(ApodizationFunctionType), (string)m_apodization.SelectedItem); }
        }

        public double WavenumberStart { get { return (double)m_wavenumberStart.Value; } }

        public double WavenumberEnd { get { return (double)m_wavenumberEnd.Value; } }
    }
}
