using System.Windows.Forms;

namespace AnalysisStudio.BroadbandFTIR
{
    /////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
	/// Control panel that hosts the broadband FTIR WPF panel.
	/// </summary>
	/////////////////////////////////////////////////////////////////////////////////////
	///
	public partial class ControlPanelBroadbandFTIR : ControlPanel,
		IRealtimeComponent,
		IRegistryPersistence
	{
		/////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Constructor.
		/// </summary>
		/////////////////////////////////////////////////////////////////////////////////////
		public ControlPanelBroadbandFTIR()
		{
			// InitializeComponent creates the WPF panel and sets it as the child of the docked
			// element host, so PanelWPF is null until this call runs.
			InitializeComponent();
		}

		/// <summary>
		/// Reference to our user control.
		/// </summary>
		private ControlPanelBroadbandFtirWpf PanelWPF
		{
			get
			{
				// This control keeps no realtime or registry state of its own; every interface
				// member below forwards to the hosted WPF panel.
				return m_controlPanelWPF;
			}
		}

		/// <summary>
		/// Load the real time director.
		/// </summary>
		/// <param name="rtDirector">Real time Director</param>
		public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
		{
			PanelWPF.LoadRTDirector(rtDirector);
		}

		/// <summary>
		/// Load real time events
		/// </summary>
		public void LoadRTEvents()
		{
			PanelWPF.LoadRTEvents();
		}

		/// <summary>
		/// Unload real time events
		/// </summary>
		public void UnloadRTEvents()
		{
			PanelWPF.UnloadRTEvents();
		}

		/// <summary>
		/// Save registry state
		/// </summary>
		public void RegistrySaveState()
		{
			PanelWPF.RegistrySaveState();
		}

		/// <summary>
		/// Restore registry state
		/// </summary>
		public void RegistryRestoreState()
		{
			PanelWPF.RegistryRestoreState();
		}
    }
}
