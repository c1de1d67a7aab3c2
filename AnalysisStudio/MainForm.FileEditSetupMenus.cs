/*
 * Handles the main window's File, Edit, Document and Setup menu commands. Each handler wraps its
 * work in try/catch and passes any exception to Program.ShowErrorMessage with a title for that
 * menu area, so a failure becomes a dialog rather than leaving the click handler. File and Edit
 * commands mostly act on ActiveDoc and do nothing when it is null. Document commands act only when
 * ActiveDoc is a DocIR. Setup commands work through RTDirector / m_rtDirector: they show a
 * configuration dialog and, on OK, save the settings and push them to the hardware when the
 * director is initialized.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Drawing.Printing;
using Lorvovia.Metric;
using Lorvovia.AXD;
using Lorvovia.Stage;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Config;
using Lorvovia.Utilities;
using static Lorvovia.Utilities.Calculations;
using AnalysisStudio.AFM;
using AnalysisStudio.AFM.Engage;
using AnalysisStudio.NanoIR;
using AnalysisStudio.Sweep;
using AnalysisStudio.Controls;
using AnalysisStudio.NanoTA;
using WeifenLuo.WinFormsUI.Docking;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI;
using NationalInstruments.DAQmx;
using NationalInstruments;
using XCJ=Xceed.Wpf.Toolkit;
using NationalInstruments.Analysis.Math;
using Lorvovia.AFMAutomation.Nanoscope;

namespace AnalysisStudio
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Menu commands
		/// <summary>
		/// Creating the document happens inside CreateNewHyperspectral; this handler only turns a
		/// failure into an error dialog.
		/// </summary>
		private void fileNewHyperspectralToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				CreateNewHyperspectral();
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		private void fileNewSweepToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				CreateNewSweepDocument();
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		/// <summary>
		/// Loads every file picked in the dialog, in the order of FileNames, and makes each one
		/// ActiveDoc in turn. After the loop, the last loaded file is the active document.
		/// </summary>
		private void FileOpenToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Windows.Forms.OpenFileDialog dlgFileOpen = new System.Windows.Forms.OpenFileDialog();

				// One filter entry covers all three extensions, so the user does not have to
				// switch file types to see any of them.
				dlgFileOpen.Filter				= "Analysis Studio File (*.axd; *.axz; *.ahdf)|*.axd;*.axz;*.ahdf";
				// The remembered folder is stored under the ".axd" key whichever of the three
				// extensions was opened.
				dlgFileOpen.InitialDirectory		= Program.RegGetInitialDirectory(".axd");
				dlgFileOpen.Multiselect			= true;

				if(dlgFileOpen.ShowDialog(this) == DialogResult.OK)
				{
					// With Multiselect on, FileName is the first selected file, so its folder is
					// remembered. It is stored before any file is loaded, so a load failure below
					// does not lose it.
					Program.RegSetInitialDirectory(".axd", Program.Directory(dlgFileOpen.FileName));

					foreach(String filePath in dlgFileOpen.FileNames)
					{
						// If LoadDocumentFile throws, the loop ends at that file and the catch
						// reports it. Files loaded before it stay open, and files after it are not
						// opened.
						ActiveDoc = LoadDocumentFile(filePath);
					}
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		private void FileCloseToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (ActiveDoc != null)
				{
					ActiveDoc.Close();
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		private void FileSaveToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				SaveAXD(this.ActiveDoc);
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "File Save Error");
			}
		}
		/// <summary>
		/// Differs from Save only by passing true as the second argument of SaveAXD. Both report
		/// failures under the same "File Save Error" title.
		/// </summary>
		private void FileSaveAsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				SaveAXD(this.ActiveDoc, true);
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "File Save Error");
			}
		}
		/// <summary>
		/// This export handler and the others below follow the same pattern: with no active
		/// document they do nothing and show no message, and any failure in the document's exporter
		/// appears under "Export Error".
		/// </summary>
		public void fileExportCSVToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (ActiveDoc != null)
				{
					ActiveDoc.ExportToCSV();
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Export Error");
			}
		}
		public void fileExportTSVToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (ActiveDoc != null)
				{
					ActiveDoc.ExportToTSV();
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Export Error");
			}
		}
		public void fileExportGwyddionToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (ActiveDoc != null)
				{
					ActiveDoc.ExportToGwyddion();
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Export Error");
			}
		}
		public void fileExportDigiSurfToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (ActiveDoc != null)
				{
					ActiveDoc.ExportToDigiSurf();
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Export Error");
			}
		}
		/// <summary>
		/// Copies the selected raw data of the current IR document into a new sweep document. The
		/// UseLegacyIRDocument app setting decides which document type is accepted: DocIR when it
		/// is true, DocIR2 otherwise. Any other active document raises an exception, whose message
		/// appears in the error dialog.
		/// </summary>
		public void fileExportToSweepDocToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				PlugInDataCollection data = null;

				if (Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileAppSettings>.Config.UseLegacyIRDocument == true)
				{
					DocIR	irDoc = (ActiveDoc as DocIR);

					if (irDoc == null)
					{
						throw new System.Exception("No supported document type selected.");
					}

					// Only the selection is taken (ExportOption.SELECTIONONLY), not the whole
					// document.
					data = irDoc.GetRawData(ExportOption.SELECTIONONLY);
				}
				else
				{
					PlugInDataCollection RawData2() // apart, so that Mono (no WPF to load DocIR2) still compiles this handler
					{
					DocIR2	irDoc = (ActiveDoc as DocIR2);

					if (irDoc == null)
					{
						throw new System.Exception("No supported document type selected.");
					}

					return irDoc.GetRawData(ExportOption.SELECTIONONLY);
					}
					data = RawData2();
				}
				
				// The sweep document is created only after the data has been fetched. An
				// unsupported document type therefore throws before any empty sweep document
				// appears.
				DocSweep	doc = this.CreateNewSweepDocument();

				doc.PushPlugInData(data);
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		public void fileExportExcelToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		}
		public void fileExportImageToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (ActiveDoc != null)
				{
					ActiveDoc.ShowExportImageDialog();
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Export Error");
			}
		}
		/// <summary>
		/// The properties tool window is shown, docked in dockPanel, and then the active document
		/// loads its properties into it.
		/// </summary>
		private void FileDocumentPropertiesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (ActiveDoc != null) 
				{
					m_toolBoxProperties.Show(this.dockPanel);
					ActiveDoc.LoadDocumentProperties(); 
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		/// <summary>
		/// The ActiveDoc check sits outside the try, so with no document the command returns
		/// without a dialog or an error.
		/// </summary>
		private void filePrintToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (ActiveDoc != null)
			{
				try 
				{
					PrintDialog dlgPrint = new PrintDialog();

					dlgPrint.UseEXDialog = true;
					// Each click builds a new PrintDocument, so the PrintPage handler added below
					// is attached only once to it.
					dlgPrint.Document = new PrintDocument();
					dlgPrint.Document.DefaultPageSettings.Landscape = true;
					
					if (dlgPrint.ShowDialog(this) == DialogResult.OK)	// Process print dialog results
					{
						// The page handler is attached only after the user confirms. Cancelling
						// leaves the document unprinted and without a subscriber.
						dlgPrint.Document.PrintPage += new PrintPageEventHandler(this.Document_PrintPage);
						dlgPrint.Document.Print();
					}
				}
				catch (Exception exc)
				{
					Program.ShowErrorMessage(exc, "Unable to print document.");
				}
			}
		}
		/// <summary>
		/// Reads the "File1" value from the RecentFiles subkey of Program.RegKeyString under
		/// HKEY_CURRENT_USER. CreateSubKey opens the key, creating it if absent, and the using
		/// block closes it.
		/// </summary>
		private void FileRecentFiles1ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				using (RegistryKey regKeyFiles = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\RecentFiles"))
				{
					LoadDocumentFile(regKeyFiles.GetValue("File1", "").ToString());
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		/// <summary>
		/// Same as the first recent-file handler, but reads the "File2" value. The four handlers
		/// differ only in the value name.
		/// </summary>
		private void FileRecentFiles2ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				using (RegistryKey regKeyFiles = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\RecentFiles"))
				{
					LoadDocumentFile(regKeyFiles.GetValue("File2", "").ToString());
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		/// <summary>
		/// Same as the first recent-file handler, but reads the "File3" value.
		/// </summary>
		private void FileRecentFiles3ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				using (RegistryKey regKeyFiles = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\RecentFiles"))
				{
					LoadDocumentFile(regKeyFiles.GetValue("File3", "").ToString());
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		/// <summary>
		/// Same as the first recent-file handler, but reads the "File4" value.
		/// </summary>
		private void FileRecentFiles4ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				using (RegistryKey regKeyFiles = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\RecentFiles"))
				{
					LoadDocumentFile(regKeyFiles.GetValue("File4", "").ToString());
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		/// <summary>
		/// Close runs the form's normal closing sequence, so anything that sequence throws is shown
		/// here.
		/// </summary>
		private void FileExitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		/// <summary>
		/// Undo and Redo are form-level operations and are called without checking ActiveDoc,
		/// unlike Cut, Copy, Paste and Delete.
		/// </summary>
		private void editUndoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Undo();
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		private void editRedoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Redo();
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		private void editCutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.ActiveDoc != null)
				{
					this.ActiveDoc.Cut();
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
	   
		private void editCopyToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.ActiveDoc != null)
				{
					this.ActiveDoc.Copy();
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}

		private void editPasteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.ActiveDoc != null)
				{
					// The paste source is m_copyPasteDoc, held by the form rather than the target
					// document, so content can be pasted into a different document.
					this.ActiveDoc.Paste(this.m_copyPasteDoc);
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}

		private void editDeleteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.ActiveDoc != null)
				{
					this.ActiveDoc.Delete();
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		/// <summary>
		/// A folder is inserted only when ActiveDoc is a DocNanoTA or DocSweep. Other document
		/// types are ignored without a message.
		/// </summary>
		private void editInsertScanGroupToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (ActiveDoc != null)
				{
					if ((ActiveDoc is DocNanoTA) || (ActiveDoc is DocSweep))
					{
						try
						{
							ActiveDoc.InsertFolder();
						}
						catch (Exception exc)
						{
							// The inner catch shows only the exception message under a specific
							// title. The outer catch covers everything else in the handler.
							Program.ShowErrorMessage(exc.Message, "Error adding folder");
						}
					}

					else if (ActiveDoc.GetType() == typeof(DocNanoTA))
					{
						DocNanoTA	doc = ActiveDoc as DocNanoTA;

						try
						{
							doc.InsertFolder();
						}
						catch (Exception exc)
						{
							Program.ShowErrorMessage(exc.Message, "Error adding scan group");
						}
					}
				}
			}
			catch (Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}

		private void editInsertCursorToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (ActiveDoc != null)
				{
					try
					{
						// Any document type may be asked for a cursor. A failure is reported with
						// its message text under "Error adding cursor".
						ActiveDoc.InsertCursor();
					}
					catch (Exception exc)
					{
						Program.ShowErrorMessage(exc.Message, "Error adding cursor");
					}
				}
			}
			catch (Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		#endregion

		#region Document Commands
		/// <summary>
		/// The ring-down view, ring-down export, ring-down FFT and channel-edit commands apply only
		/// to DocIR. Other document types are ignored.
		/// </summary>
		private void documentCantileverRingViewToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if( ActiveDoc is DocIR)
				{
					(ActiveDoc as DocIR).ShowRawRingdown();
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error");
			}
		}

		private void documentCantileverRingExportToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if( ActiveDoc is DocIR)
				{
					(ActiveDoc as DocIR).ExportRingDown();
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error");
			}
		}

		private void documentViewCantileverRingFFTToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if( ActiveDoc is DocIR)
				{
                    (ActiveDoc as DocIR).ShowRawRingdownFFT();
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error");
			}
		}

		private void documentEditSelectedChannelCalculationToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if( ActiveDoc is DocIR)
				{
					(ActiveDoc as DocIR).EditSelectedChannels();
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error");
			}
		}
		/// <summary>
		/// Runs only when the hardware configuration has an IR laser. The dialog edits a copy of
		/// the default channel set, and form.Channels replaces RTDirector.NanoIR.IRDefaultChannels
		/// only on OK. Cancel leaves the defaults unchanged.
		/// </summary>
		private void documentEditDefaultChannelCalculationToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(RTDirector.HardwareConfig.HasIRLaser)
				{
					ViewFormIRChannelParams form = new ViewFormIRChannelParams(RTDirector.NanoIR.IRDefaultChannels);
					if (form.ShowDialog(this) == DialogResult.OK)
					{
						RTDirector.NanoIR.IRDefaultChannels = form.Channels;
					}
				}
			}
			catch (Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		#endregion

		#region Setup Commands
		private void setupInitializeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Initialize();
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		private void setupDeinitializeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Deinitialize();
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}

		private void setupInitializeStageToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Without an initialized director, this command does nothing and shows no message.
				if( RTDirector.IsInitialized() )
					RTDirector.AFM.InitializeStageNotify(true);
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error Initializing Stage");
			}
		}

        private void setupUpdateFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The firmware dialog is chosen by the configured controller. IR6455 gets the
                // NanoIR IR6455 object with false, and TA6711 gets the NanoTA hardware interface.
                // Any other controller raises "Unknown controller type." in the error dialog.
                if (RTDirector.HardwareConfig.Controller == ControllerConfig.IR6455)
                {
                    UtilityUpdateIR6455 form = new UtilityUpdateIR6455(RTDirector.NanoIR.IR6455,false);
                    form.ShowDialog(this);
                }
                else if (RTDirector.HardwareConfig.Controller == ControllerConfig.TA6711)
                {
                    UtilityUpdateFirmware form = new UtilityUpdateFirmware(RTDirector.NanoTA.HardwareInterface);
                    form.ShowDialog(this);
                }
                else
                {
                    throw new Exception("Unknown controller type.");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void hardwareToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				ConfigFormHardware form = new ConfigFormHardware();
				// On OK, the new hardware configuration is loaded into the director only if it is
				// already initialized.
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					if (m_rtDirector.IsInitialized())
					{
						m_rtDirector.LoadHardwareConfig();
					}
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Configuration Error");
			}
		}
		private void setupControllerConfigurationToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Runs only for the IR6455 controller; with any other controller this command does
				// nothing.
				if (ControllerConfig.IR6455 == m_rtDirector.HardwareConfig.Controller )
				{
					ConfigFormIR6455	form = new ConfigFormIR6455(m_rtDirector);

					if (form.ShowDialog(this) == DialogResult.OK)
					{
						// On OK the edited settings are written out first, and the steps below
						// then update the UI and the hardware from them.
						ConfigFile<ConfigFileIR6455>.Serialize();

						// The NanoIR and AFM scan panels may be absent, so each is checked for
						// null before it is notified.
						if (GetNanoIRControls() != null) 
						{
							GetNanoIRControls().NotifyRotaryPolarizerEnableChanged();
						}
						// Scan mode capabilities are refreshed only when the system is not
						// configured as Mirage.
						if (SystemConfig.Mirage != m_rtDirector.HardwareConfig.System)
						{
							if (GetAFMScanControls() != null) 
								GetAFMScanControls().UpdateModeCapabilities();
						}
						if ((m_rtDirector.IsInitialized()) && (m_rtDirector.AFM.Controller is HardwareInterfaceAFM6455))
						{
							((HardwareInterfaceAFM6455)m_rtDirector.AFM.Controller).ConfigureController();
						}
						if (m_rtDirector.IsInitialized())
						{
							m_rtDirector.AFM.ConfigureLowPassFilters();
							if (m_rtDirector.AFM.Controller is HardwareInterfaceAFM6455)
							{
								HardwareInterfaceAFM6455	ctrl = (HardwareInterfaceAFM6455)m_rtDirector.AFM.Controller;

								ctrl.ConfigureController();
							}
							else
							{
								// If the AFM controller is not a HardwareInterfaceAFM6455, but the
								// director's controller is the connected IR6455 hardware, a
								// HardwareInterfaceAFM6455 wrapper is created just to push the
								// configuration. The static Equals also handles a null controller.
								if ((Equals(m_rtDirector.Controller, m_rtDirector.Hardware.IR6455)) && (m_rtDirector.Hardware.IR6455.IsConnected()))
								{
									HardwareInterfaceAFM6455	ctrl = new HardwareInterfaceAFM6455(m_rtDirector.Hardware.IR6455);

									ctrl.ConfigureController();
								}
								if (m_rtDirector.NanoIR.IRController is HardwareInterfaceNanoIR6455)
								{
									HardwareInterfaceNanoIR6455	ctrl = m_rtDirector.NanoIR.IRController as HardwareInterfaceNanoIR6455;

									// Both lock-in cores are reconfigured so each picks up the
									// saved settings.
									ctrl.ConfigureLockin(HardwareInterfaceNanoIR6455.LockinCore.Lockin1);
									ctrl.ConfigureLockin(HardwareInterfaceNanoIR6455.LockinCore.Lockin2);
								}
							}
						}
					}
					else
					{
						// Reload restores the stored IR6455 settings, which discards changes the
						// cancelled dialog left in memory. The low-pass filters are then
						// reconfigured from those restored values if the director is initialized.
						ConfigFile<ConfigFileIR6455>.Reload();
						if (m_rtDirector.IsInitialized())
						{
							RTDirector.AFM.ConfigureLowPassFilters();
						}
					}
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Controller configuration error");
			}
		}

		private void setupEngageToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				ConfigFormEngage form = new ConfigFormEngage( RTDirector.AFM );
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					// Engage settings are saved only on OK, and the AFM is then notified so it
					// uses them. Cancel changes nothing.
					form.SaveState();
					RTDirector.AFM.EngageSettingsChangedNotify();
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		private void setupVideoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.TheMicroscope != null)
				{
					// The AdminMode flag from the hardware configuration is passed to the video
					// properties dialog. Without a microscope object, nothing happens.
					this.TheMicroscope.Video.DoPropertiesDialog(ConfigFile<ConfigFileHardware>.Config.AdminMode);
				}
			}
			catch(Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
		#endregion

		private void setupAFMChannelsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The channel editor opens modally, with no owner window passed to ShowDialog.
				ChannelsEditor channelEditor = new ChannelsEditor();
				channelEditor.ShowDialog();
			}
			catch (Exception exc)
			{
				Program.ShowErrorMessage(exc, "Error");
			}
		}
	}
}
