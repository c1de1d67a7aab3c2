/*
 * Shows the executing assembly's version and a build time derived from its Build and Revision
 * numbers. The firmware and FPGA lines appear only when a provider is given and reports them.
 */
using System;
using System.Windows;
using System.Windows.Navigation;

namespace AnalysisStudio
{
    /// <summary>
    /// Help > About: program version and build date, and the controller's firmware and FPGA versions when connected.
    /// </summary>
    public partial class AboutFormWPF : Window
    {
        public AboutFormWPF(FirmwareVersionProvider firmware)
        {
            InitializeComponent();

            System.Version pVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            textVersion.Text = "Version " + pVersion.ToString();
            // Build counts days from the fixed base date, and Revision counts two-second steps
            // since midnight. Revision 1800 adds 3600 s, which gives 01:00.
            DateTime pBuildDate = new DateTime(2000, 1, 1).AddDays(pVersion.Build).AddSeconds(pVersion.Revision * 2);
            textBuildDate.Text = pBuildDate.ToShortDateString() + " " + pBuildDate.ToShortTimeString();

            if (firmware != null && firmware.HasFirmwareVersion)
            {
                textFirmware.Text = "Firmware Version " + firmware.FirmwareVersion;
                textFirmware.Visibility = Visibility.Visible;
            }
            if (firmware != null && firmware.HasFPGAVersion)
            {
                textFPGA.Text = "FPGA Version " + firmware.FPGAVersion;
                textFPGA.Visibility = Visibility.Visible;
            }
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // The link opens with the system's default handler; any failure is swallowed so
                // the dialog stays usable.
                System.Diagnostics.Process.Start(e.Uri.AbsoluteUri);
            }
            catch
            { }
        }
    }
}
