/*
 * Builds the About dialog. Once the designer has created the controls, the constructor fills the
 * version label from the application's file version and works out a build timestamp from the
 * executing assembly's version numbers. Callers can then set FirmwareVersion and FPGAVersion to
 * reveal labels that are otherwise hidden.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;


namespace AnalysisStudio
{
	public partial class AboutForm : Form 
	{
		#region Constructors and Destructor
		public AboutForm()
		{
			InitializeComponent();

			VersionInfo.VersionApp vinfo = new VersionInfo.VersionApp();
			m_lblVersion.Text = vinfo.GetFileVersion();

			System.Version pVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			// Build counts days from this base and Revision counts two-second steps since
			// midnight: for example, Build 100 and Revision 3600 add 100 days and 7200 seconds,
			// giving 02:00.
			DateTime pBuildDate = new DateTime( 2000, 1, 1 );
			pBuildDate = pBuildDate.AddDays( pVersion.Build );
			pBuildDate = pBuildDate.AddSeconds( pVersion.Revision * 2 );
			// The extra hour depends on whether the current moment, not the build moment, falls in
			// daylight saving time.
			if( System.TimeZone.IsDaylightSavingTime( DateTime.Now, System.TimeZone.CurrentTimeZone.GetDaylightChanges( System.DateTime.Now.Year ) ) )
				pBuildDate = pBuildDate.AddHours( 1 );
			m_lblBuildDate.Text = pBuildDate.ToShortDateString() + " " + pBuildDate.ToShortTimeString();
		}


		#endregion Constructors and Destructor


		#region Computed Properties
		public string FirmwareVersion
		{
			// This property is write-only: setting it replaces the label text and makes the label
			// visible.
			set
			{
				m_lblFirmware.Text = "Firmware Version " + value;
				m_lblFirmware.Visible = true;
			}
		}

		public string FPGAVersion
		{
			set
			{
				m_lblFPGA.Text = "FPGA Version " + value;
				m_lblFPGA.Visible = true;
			}
		}
		#endregion




		#region External Events
		private void m_llblWebAddress_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
		{
			try
			{
				System.Diagnostics.Process.Start( "http://www.garvodor.example" );
			}
			catch
			{ }
		}


		private void m_llblEmail_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
		{
			try
			{
				System.Diagnostics.Process.Start( "mailto://support@lorvovia.example" );
			}
			catch
			{ }
		}
		#endregion External Events
	}
}
