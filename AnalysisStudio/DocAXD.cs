/*
 * A docking window base class for documents: most of its virtual members do nothing or return
 * false, null, zero, empty or a blank image, and some throw, so each derived document type turns
 * on a feature by overriding both the query and the action. On top of these hooks it runs shared
 * flows. The CSV/TSV commands show an options dialog and a file or folder dialog, then call the
 * writer overloads. The Gwyddion command writes a temporary GSF file through ToGSF and opens it
 * with the registered .gwy handler. Auto-save serializes the ToAXD() result to XML, compressed
 * with gzip for .axz paths, and then clears Dirty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lorvovia;
using Lorvovia.AXD;
using Lorvovia.Data;
using Lorvovia.Plot;
using Lorvovia.PlugIns;
using Lorvovia.Stage;
using Lorvovia.Metric;
using System.IO.Compression;
using System.Xml.Serialization;
using System.Drawing;

using WeifenLuo.WinFormsUI.Docking;
using Microsoft.Win32;
using System.Diagnostics;
using static Lorvovia.AXD.Document;
using Lorvovia.Plot2D;

using Lorvovia.Utilities;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using Image = System.Drawing.Image;

namespace AnalysisStudio
{
	/// <summary>
	/// Signatures for the edit events; each handler receives the document that raised the event.
	/// </summary>
	public delegate void EditCopyHandler(DocAXD doc);
	public delegate void EditCutHandler(DocAXD doc);
	public delegate void EditSelectHandler(DocAXD doc);


	public class DocAXD : DockContent
	{
		public event EditCopyHandler EditCopy;
		public event EditCutHandler EditCut;
		public event EditSelectHandler EditSelect;

		/// <summary>
		/// AutoSaveDocument compares GetArraySize() with this value; going over it only shows a
		/// warning, and the auto-save still runs.
		/// </summary>
		private const double SizeLimit = 12500000;//12.5MB limit
		/// <summary>
		/// This first instance is never started, so IsAlive reads false until AutoSaveDocument
		/// replaces it with a thread that it does start.
		/// </summary>
		private Thread WarningThread = new Thread(() => Program.ShowErrorMessage("The file size is too big, consider saving it in multiple smaller files.", "File is too big!"));

		/// <summary>
		/// AutoSaveDocument clears this after the file has been written and the window title
		/// updated.
		/// </summary>
		public bool Dirty = false;	// indicate whether any changes have been made to this doc
		public bool AcquisitionMode = false;	// if true, we're in acquisition mode, else analysis mode

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Image lists exposed for edit handling; this class only creates them empty and never
		/// reads or fills them.
		/// </summary>
		public List<PlotObjectHeightMap> CopyImages = new List<PlotObjectHeightMap>();
		public List<PlotObjectHeightMap> CutImages = new List<PlotObjectHeightMap>();
		public List<PlotObjectHeightMap> SelectedImages = new List<PlotObjectHeightMap>();
		public List<DataChannel> HyperDataChannels = new List<DataChannel>();

		public string xAxisLabel = " ";

		public DocAXD()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Only the base Load/Unload methods below set and clear these flags, so an override that
		/// skips the base call leaves its flag unchanged.
		/// </summary>
		protected bool RTEventsLoaded = false;
		protected bool AcqEventsLoaded = false;

		#region virtual functions

		#region virtual Event Handlers

		public virtual void ResizeBegin()
		{
		}

		public virtual void ResizeEnd()
		{
		}

		public virtual void LoadRTEventHandlers()
		{
			RTEventsLoaded = true;
		}

		public virtual void UnloadRTEventHandlers()
		{
			RTEventsLoaded = false;
		}

		public virtual void LoadAcquisitionEventHandlers()
		{
			AcqEventsLoaded = true;
		}

		public virtual void UnloadAcquisitionEventHandlers()
		{
			AcqEventsLoaded = false;
		}

		#endregion virtual Event Handlers

		#region virtual File functions

		public virtual void LoadPropertyEditor()
		{
		}

		public virtual void LoadDocumentProperties()
		{
		}

		#endregion virtual File functions

		#region virtual Cut/Copy/Paste functions

		/// <summary>
		/// Edit hooks that do nothing here; the matching Can* queries return false, so a document
		/// without overrides reports cut, copy, paste and delete as unavailable.
		/// </summary>
		public virtual void Cut()
		{
		}

		public virtual void Copy()
		{
		}

		public virtual void Paste(DocAXD srcDoc)
		{
		}

		public virtual void Delete()
		{
		}

		public virtual void DeleteCutImages()
		{
		}

		public virtual bool CanCut()
		{
			return false;
		}

		public virtual bool CanCopy()
		{
			return false;
		}

		public virtual bool CanPaste(DocAXD srcDoc)
		{
			return false;
		}

		public virtual bool CanDelete()
		{
			return false;
		}

		/// <summary>
		/// Write-only hook; the base setter discards the value.
		/// </summary>
		public virtual DocAXD CopySrcDoc
		{
			set { }
		}

		/// <summary>
		/// Raises EditCopy with this document as the source; if nothing is subscribed, nothing
		/// happens.
		/// </summary>
		public void FireEditCopy()
		{
			if (EditCopy != null)
			{
				EditCopy(this);
			}
		}

		/// <summary>
		/// Same pattern as FireEditCopy, for the EditCut event.
		/// </summary>
		public void FireEditCut()
		{
			if (EditCut != null)
			{
				EditCut(this);
			}
		}

		/// <summary>
		/// Same pattern as FireEditCopy, for the EditSelect event.
		/// </summary>
		public void FireEditSelect()
		{
			if (EditSelect != null)
			{
				EditSelect(this);
			}
		}

		#endregion virtual Cut/Copy/Paste functions

		#region virtual Insert Cursor/Folder functions

		/// <summary>
		/// Cursor and folder insertion follow the same pattern: the query returns false and the
		/// action does nothing.
		/// </summary>
		public virtual bool CanInsertCursor()
		{
			return false;
		}

		public virtual void InsertCursor()
		{
		}

		public virtual bool CanInsertFolder()
		{
			return false;
		}

		public virtual void InsertFolder()
		{
		}

		#endregion virtual Insert Cursor/Folder functions

		#region virtual Document/Tree properties and methods

		public virtual bool HasSelection()
		{
			return false;
		}

		public virtual bool Any1D()
		{
			return false;
		}

		public virtual bool Any2D()
		{
			return false;
		}

		public virtual int SelectedCount()
		{
			return 0;
		}

		/// <summary>
		/// True only when both trees are empty; both base properties return true, so a document
		/// that overrides neither counts as empty and the export commands below refuse it.
		/// </summary>
		public virtual bool IsEmpty
		{
			get { return IsImageTreeEmpty && IsDataTreeEmpty; }
		}

		public virtual bool IsImageTreeEmpty
		{
			get { return true; }
		}

		public virtual bool IsDataTreeEmpty
		{
			get { return true; }
		}

		public virtual bool Calibrated
		{
			get { return false; }
		}

		public virtual void UpdateCalibrationAxis(bool calibrated)
		{
		}

		#endregion virtual Document/Tree properties and methods

		#region virtual AFM and Video capture functions

		public virtual bool CanAFMCapture
		{
			get { return false; }
		}

		public virtual void AFMCapture(bool useLastWholeFrame)
		{
		}

		public virtual bool CanVideoCapture
		{
			get { return false; }
		}

		/// <summary>
		/// Both overloads throw; CanVideoCapture returns false by default and is the check to make
		/// before calling them.
		/// </summary>
		public virtual void VideoCapture()
		{
			throw new NotSupportedException();
		}

		public virtual void VideoCapture(PlotObjectHeightMapBmp map)
		{
			throw new NotSupportedException();
		}

		#endregion virtual AFM and Video capture functions

		#region virtual Load AXD file functions

		/// <summary>
		/// Returns null by default. AutoSaveDocument calls RegisteredTypes() on this result, so
		/// without an override the save step throws and is reported as an auto-save failure.
		/// </summary>
		public virtual Lorvovia.AXD.Document ToAXD()
		{
			return null;
		}

		public virtual void LoadAXD(Lorvovia.AXD.Document doc)
		{
		}

		#endregion virtual Load AXD file functions

		/// <summary>
		/// ExportToGwyddion calls this to write the temporary file; the exception thrown here is
		/// wrapped there as a Gwyddion export failure.
		/// </summary>
		public virtual void ToGSF(Stream stream)
		{
			throw new NotImplementedException("Gwyddion Export");
		}

		#region virtual PlugIn functions

		/// <summary>
		/// Plug-in exchange defaults: the getters return null and the setters ignore their input.
		/// </summary>
		public virtual AXDCollection<AFMChannelView> GetAFMChannelViews()
		{
			return null;
		}

		public virtual PlugInDataCollection GetAllPlugInData(bool doUseGlobalCoordinates)
		{
			return null;
		}

		public virtual PlugInDataCollection GetPlugInData(bool doUseGlobalCoordinates = false)
		{
			return null;
		}

		public virtual void SetPlugInData(PlugInDataCollection input)
		{
		}

		public virtual void RemovePlugInData(PlugInDataCollection input)
		{
		}

		#endregion virtual PlugIn functions

		#region virtual CSV Export functions

		/// <summary>
		/// Writes the rows using the given separator. The base version writes nothing, so the
		/// dialog flows below leave an empty file unless a subclass overrides it.
		/// </summary>
		public virtual void ExportToCSV(TextWriter writer, char separator, bool includeColumnHeaders, ExportOption option, bool isRawData = false)
		{
		}

		public virtual void BulkExportToCSV(string folder, char separator, bool includeColumnHeaders, ExportOption option)
		{
		}

		/// <summary>
		/// Menu-driven CSV export. It checks for data, shows the options form, then writes either
		/// one file or a folder of files. Any exception is shown to the user instead of being
		/// passed on.
		/// </summary>
		public virtual void ExportToCSV()
		{
			try
			{
				if (IsEmpty)
				{
					throw new Exception("No data to export.");
				}

				var exportCSVDialog = new ActionFormExportCSV(this);
				// When OptionsInvalid is true the form is not shown and export goes on with its
				// current option values; otherwise any result other than OK cancels quietly.
				if (!exportCSVDialog.OptionsInvalid && exportCSVDialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}

				// HasSelection is false in the base, so selection-only export fails here unless a
				// subclass overrides it.
				if (exportCSVDialog.Option == ExportOption.SELECTIONONLY && !HasSelection())
				{
					throw new Exception("No data selected.");
				}

				// Bulk export always uses a comma here, whatever the user picks later; cancelling
				// the folder dialog does nothing.
				if (exportCSVDialog.BulkExport)
				{
					System.Windows.Forms.FolderBrowserDialog folderDlg = new System.Windows.Forms.FolderBrowserDialog();
					folderDlg.Description = "Select the folder to save exported files into.";
					if (System.Windows.Forms.DialogResult.OK == folderDlg.ShowDialog())
					{
						BulkExportToCSV(folderDlg.SelectedPath, ',', exportCSVDialog.IncludeColumnHeaders, exportCSVDialog.Option);
					}
				}
				else
				{
					System.Windows.Forms.SaveFileDialog dlgSaveTo = new System.Windows.Forms.SaveFileDialog();
					// Removes "." plus the extension that Program.Ext reports from the title; if
					// Ext returns "axd", "scan.axd" becomes "scan".
					dlgSaveTo.FileName = Program.FileName(Text).Replace("." + Program.Ext(Text), "");
					dlgSaveTo.Filter = "Comma Separated Values (*.csv)|*.csv|Tab Separated Values (*.txt)|*.txt";

					if (dlgSaveTo.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
					{
						using (StreamWriter sw = new StreamWriter(dlgSaveTo.FileName))
						{
							string fileType = Program.Ext(dlgSaveTo.FileName).ToLower();
							// FilterIndex is 1-based, matching the filter string order: 1 is
							// comma-separated and 2 is tab-separated. Any other value leaves the
							// new file empty.
							if (dlgSaveTo.FilterIndex == 1)
							{
								ExportToCSV(sw, ',', exportCSVDialog.IncludeColumnHeaders, exportCSVDialog.Option, exportCSVDialog.RawDataOnly);
							}
							else if (dlgSaveTo.FilterIndex == 2)
							{
								ExportToCSV(sw, '\t', exportCSVDialog.IncludeColumnHeaders, exportCSVDialog.Option, exportCSVDialog.RawDataOnly);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Program.ShowErrorMessage(e, "CSV Export Error");
			}
		}

		/// <summary>
		/// Same flow as ExportToCSV() with three differences: the tab filter is preselected, bulk
		/// export uses tabs, and the raw-data flag is always passed as false.
		/// </summary>
		public virtual void ExportToTSV()
		{	// TSV initiated by the main menu
			try
			{
				if (IsEmpty)
				{
					throw new Exception("No data to export.");
				}

				var exportCSVDialog = new ActionFormExportCSV(this);
				if (!exportCSVDialog.OptionsInvalid && exportCSVDialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}

				if (exportCSVDialog.Option == ExportOption.SELECTIONONLY && !HasSelection())
				{
					throw new Exception("No data selected.");
				}

				if (exportCSVDialog.BulkExport)
				{
					System.Windows.Forms.FolderBrowserDialog folderDlg = new System.Windows.Forms.FolderBrowserDialog();
					folderDlg.Description = "Select the folder to save exported files into.";
					if (System.Windows.Forms.DialogResult.OK == folderDlg.ShowDialog())
					{
						BulkExportToCSV(folderDlg.SelectedPath, '\t', exportCSVDialog.IncludeColumnHeaders, exportCSVDialog.Option);
					}
				}
				else
				{
					var dlgSaveTo = new System.Windows.Forms.SaveFileDialog()
					{
						FileName = Program.FileName(Text).Replace("." + Program.Ext(Text), ""),
						Filter = "Comma Separated Values (*.csv)|*.csv|Tab Separated Values (*.txt)|*.txt",
						FilterIndex = 2
					};

					if (dlgSaveTo.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
					{
						using (StreamWriter sw = new StreamWriter(dlgSaveTo.FileName))
						{
							string fileType = Program.Ext(dlgSaveTo.FileName).ToLower();
							if (dlgSaveTo.FilterIndex == 1)
							{
								ExportToCSV(sw, ',', exportCSVDialog.IncludeColumnHeaders, exportCSVDialog.Option, false);
							}
							else if (dlgSaveTo.FilterIndex == 2)
							{
								ExportToCSV(sw, '\t', exportCSVDialog.IncludeColumnHeaders, exportCSVDialog.Option, false);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Program.ShowErrorMessage(e, "Export Error");
			}
		}

		#endregion virtual CSV Export functions

		#region Export Utilities (Gwyddion, Thermal Panels, E8 Export)

		/// <summary>
		/// Looks up the .gwy file association in the registry. The default value of ".gwy" gives a
		/// class name, whose shell\open\command default value is the command line to run. Failures
		/// here are wrapped and rethrown rather than shown, so the caller must handle them.
		/// </summary>
		public virtual void ExportToGwyddion()
		{	// initiated from main menu
			string tempFile = null;
			try
			{
				if (IsEmpty)
					throw new Exception("No data to export.");

				using (var rootKey = Registry.ClassesRoot.OpenSubKey(".gwy"))
				using (var commandKey = Registry.ClassesRoot.OpenSubKey(rootKey.GetValue("").ToString() + "\\shell\\open\\command"))
				{
					var commandStr = commandKey.GetValue(string.Empty).ToString();
					if (string.IsNullOrWhiteSpace(commandStr))
						throw new Exception("Gwyddion is not installed.");

					// The temporary file sits in the temp folder under the document's file name
					// with a .gsf extension, so "scan.axd" becomes "scan.gsf".
					tempFile = Path.ChangeExtension(Path.Combine(Path.GetTempPath(), Path.GetFileName(Text)), ".gsf");
					using (var fileStream = new FileStream(tempFile, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Write))
					{
						ToGSF(fileStream);
					}

					// %1 is replaced with the bare file name, which resolves because
					// WorkingDirectory is set to the temp folder. The command is split just past
					// ".exe": for "gwyddion.exe %1", FileName is "gwyddion.exe" and Arguments is "
					// scan.gsf".
					var runner = commandStr.Replace("%1", Path.GetFileName(tempFile));
					var runnerIndex = 4 + commandStr.IndexOf(".exe", 0, StringComparison.InvariantCultureIgnoreCase);
					// Process.Start returns null when no new process is started, and that case is
					// reported as no response.
					if (Process.Start(new ProcessStartInfo(commandStr)
					{
						Arguments = runner.Substring(runnerIndex, runner.Length - runnerIndex),
						WorkingDirectory = Path.GetDirectoryName(tempFile),
						FileName = runner.Substring(0, runnerIndex),
						Verb = "OPEN"
					}) == null)
						throw new Exception("Gwyddion did not respond.");
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Failed to export to Gwyddion", ex);
			}
			finally
			{
				// Runs whether or not the export succeeded. Deletion is delayed on a pool thread
				// for 5 seconds so the launched program has time to open the file; a failure to
				// queue or delete is shown, not thrown.
				try
				{
					if (!string.IsNullOrWhiteSpace(tempFile) && File.Exists(tempFile))
					{
						if (!ThreadPool.QueueUserWorkItem(_ =>
						{
							try
							{
								Thread.Sleep(TimeSpan.FromSeconds(5.0));
								if (!string.IsNullOrWhiteSpace(tempFile) && File.Exists(tempFile))
									File.Delete(tempFile);
							}
							catch (Exception ex) { Program.ShowErrorMessage(new Exception("Could not delete temporary file.", ex), "System Error"); }
						}))
							throw new Exception("Insufficient system resources.");
					}
				}
				catch (Exception ex) { Program.ShowErrorMessage(ex, "System Error"); }
			}
		}

		/// <summary>
		/// Proposes the document name with its extension swapped for .sur. The actual writing
		/// happens in the overload below, whose base version throws; that exception is caught here
		/// and shown as a DigiSurf export error.
		/// </summary>
		public virtual void ExportToDigiSurf()
		{
			try
			{
				if (IsEmpty)
				{
					throw new Exception("No data to export.");
				}
				using (var dlgSaveTo = new SaveFileDialog
				{
					Title = "Export as DigiSurf File",
					FileName = Program.FileName(Text).Replace("." + Program.Ext(Text), ".sur"),
					Filter = "DigiSurf (*.sur)|*.sur"
				})
				{
					if (dlgSaveTo.ShowDialog(this) == DialogResult.OK)
					{
						ExportToDigiSurf(dlgSaveTo.FileName);
					}
				}
			}
			catch (Exception e)
			{
				Program.ShowErrorMessage(e, "DigiSurf Export Error");
			}
		}

		public virtual void ExportToDigiSurf(string filepath)
		{
			throw new NotImplementedException("The current document type does not support export to the DigiSurf format.");
		}

		#endregion

		/// <summary>
		/// Export to User scaled image (used in thermal panels for mulitple plots)
		/// </summary>
		/// <param name="img"></param>
		/// <returns></returns>
		public virtual Image ExportToImage(Image img)
		{
			// No image by default; a derived document supplies the scaled rendering.
			return null;
		}

		/// <summary>
		/// Export DataPlot to Image if possible
		/// </summary>
		/// <param name="img"></param>
		/// <returns></returns>
		public virtual Image ExportDataPlotToImage(Image img, float textScaling, bool showAxes)
		{
			// Never returns null: a missing input becomes a 1x1 bitmap, and any other input is
			// returned unchanged.
			if (img == null)
			{
				return new Bitmap(1, 1);
			}
			return img;
		}

		public virtual bool HasHeightMapSelected
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Export a Height Map or the VisiblePlotRect
		/// </summary>
		/// <param name="size"></param>
		/// <returns></returns>
		public virtual Image ExportAFMMapToImage(Size size)
		{
			// Defaults: markers shown, text scale 1.0, colour bar included.
			return ExportAFMMapToImage(size, true, 1.0f, true);
		}

		/// <summary>
		/// Export a Height Map or the VisiblePlotRect (overload with Show Markers boolean
		/// </summary>
		/// <param name="size"></param>
		/// <returns></returns>
		public virtual Image ExportAFMMapToImage(Size size, bool showMarkers, float textScaling, bool includeColorbar)
		{
			// A 0x0 request gets a 1x1 bitmap; any other size gets a blank bitmap of that size.
			if (size.Width == size.Height && size.Height == 0)
			{
				return new Bitmap(1, 1);
			}
			var retVal = new Bitmap(size.Width, size.Height);
			return retVal;
		}

		public virtual bool HasHDF5Support
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// HDF5 export and import report false, meaning not done, unless overridden; HasHDF5Support
		/// also defaults to false.
		/// </summary>
		public virtual bool ExportToHDF5(string filepath)
		{
			return false;
		}

		public virtual bool ImportFromHDF5(string filepath)
		{
			return false;
		}

		/// <summary>
		/// Empty string when the document type does not recognise the file.
		/// </summary>
		public virtual string GetDocType(string filepath)
		{
			return "";
		}

		public virtual double MapAspectRatio
		{
			get
			{
				return 1.0;
			}
		}

		/// <summary>
		/// Shows the image export dialog; throws an exception when there is no data.
		/// </summary>
		public virtual void ShowExportImageDialog()
		{
			// Unlike the CSV commands, this throws instead of showing an error message, so the
			// caller must catch the exception.
			if (IsEmpty)
			{
				throw new Exception("No data to export.");
			}
			var dlgAction = new UtilityExportImage(this);
			dlgAction.ShowDialog(this);
		}

		#region functions used to manipulate the AFM maps and 1-D data plot

		// all AFM doc's support map zooming
		public virtual double MapZoom { get { return 1.0; } set { } }
		public virtual bool MapShowAxis { set { } }		// map axis controlable from doc

		/// <summary>
		/// Throws unless a derived document provides a channel cache.
		/// </summary>
		public virtual DataChannel GetCachedMapChannel(string dataSignal)
		{
			throw new NotImplementedException();
		}

		// these functions are called from the menu and toolstrip items on the MDI bar
		// each doc must decide whether or not it supports each mode and implement independently
		// or use the base class which does nothing
		public virtual void SetInteractionStatePointer() { }
		public virtual void SetInteractionStatePan() { }
		public virtual void SetInteractionStateZoom() { }
		public virtual void SetInteractionStateLocate() { }
		public virtual void SetInteractionStateReference() { }
		public virtual void SetInteractionStateRuler() { }
		public virtual void RemoveRulers() { }

		public virtual void UndoZoomPan()
		{
		}

		public virtual void ResetZoomPan()
		{
		}

		#region Ruler Event for ClearRulersButton

		/// <summary>
		/// Raised only through OnEnableChanged; with no subscriber, the call does nothing.
		/// </summary>
		public event RulerClearButtonEnableChanged RulerEnableChanged;
		public delegate void RulerClearButtonEnableChanged(bool isEnabled);

		protected virtual void OnEnableChanged(bool isEnabled)
		{
			if (RulerEnableChanged != null)
			{
				RulerEnableChanged(isEnabled);
			}
		}

		/// <summary>
		/// Separate event for the clear-rulers button, raised through ClearRulerButtonEnabled with
		/// the same null check.
		/// </summary>
		public event ClearRulerButtonEnableChangedHandler ClearRulerButtonEnable;
		public delegate void ClearRulerButtonEnableChangedHandler(bool isEnabled);

		protected virtual void ClearRulerButtonEnabled(bool isEnabled)
		{
			if (ClearRulerButtonEnable != null)
			{
				ClearRulerButtonEnable(isEnabled);
			}
		}

		#endregion

		public virtual int GetRulerCount()
		{
			return 0;
		}

		/// <summary>
		/// Nanolithography
		/// </summary>
		public virtual void SetInteractionStateScanRegion()
		{
		}

		/// <summary>
		/// The accessors discard every handler, so subscribing through the base type has no effect
		/// and the event never fires.
		/// </summary>
		public virtual event DrawScanboxHandler DrawedScanbox
		{
			add { }
			remove { }
		}

		public virtual void HideScanbox()
		{

		}

		public virtual void AcceptScanbox()
		{

		}
		#endregion functions used to manipulate the AFM maps and 1-D data plot

		public virtual void PropertyValueModify(object s, PropertyValueChangedEventArgs e)
		{ }
		#endregion functions that DocAXD can override, as necessary

		#region static utility functions

		/// <summary>
		/// Divides by precision, casts to long to drop the fraction toward zero, and multiplies
		/// back: Truncate(3.14159, 0.01) gives 314.159, then 314, then about 3.14 after floating
		/// rounding. Truncate(-2.7, 1) gives -2.
		/// </summary>
		public static double Truncate(double input, double precision)
		{
			return ((long)(input / precision)) * precision;
		}
		#endregion

		#region document auto-save functions

		#region dirty auto-save

		/// <summary>
		/// Checks the size, then writes the document to an auto-save file or back to its existing
		/// path, and marks it saved. Any error in the save step is reported to the user instead of
		/// thrown.
		/// </summary>
		public void AutoSaveDocument()
		{
			try { 

				// If the array size is too big, create a warning thread
				// as long as the thread is dead
				if (this.GetArraySize() > SizeLimit && !this.WarningThread.IsAlive)
				{
					this.WarningThread = new Thread(() => Program.ShowErrorMessage("The file size is too big, consider saving it in multiple smaller files.", "File is too big!"));
					this.WarningThread.Start();
					this.WarningThread.IsBackground = true; //Let the thread die when the AS closes
				}

				// Short-circuit the auto-save if the setting is disabled
				if (!Program.TheMainForm.AutoSaveEnable)
					return;
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "File Menu Error");
			}

			try
			{
				// prepare auto-save directory
				if (!Directory.Exists(Path.Combine(Program.DefaultConfigurationFolder, "AutoSave")))
				{
					Directory.CreateDirectory(Path.Combine(Program.DefaultConfigurationFolder, "AutoSave"));
				}

				// Numbering starts at the count of existing AutoSave files: with 3 files it tries
				// AutoSave3.axz, then AutoSave4.axz and upward until a name is free, which skips
				// over gaps in the numbering.
				var filecount = Directory.EnumerateFiles(Path.Combine(Program.DefaultConfigurationFolder, "AutoSave"), "AutoSave*.*").Count();
				var filepath = Path.Combine(Program.DefaultConfigurationFolder, "AutoSave", "AutoSave" + filecount + ".axz");

				// generate unique auto-save filename
				while (File.Exists(filepath))
				{
					filecount += 1;
					filepath = Path.Combine(Program.DefaultConfigurationFolder, "AutoSave", "AutoSave" + filecount + ".axz");
				}

				// if previously saved, give up the new file name
				if (File.Exists(Text))
				{
					filepath = Text;
				}

				// zip the auto-save file?
				var isCompressed = ".axz" == Path.GetExtension(filepath).ToLower();

				#region save AXD to disk file
				Lorvovia.AXD.Document doc;
				// ToAXD reads the window's controls, so on a worker thread it is run through
				// Invoke. Its exception is captured inside the delegate and rethrown here on the
				// calling thread.
				if (InvokeRequired)
				{
					Exception exObj = null;
					doc = Invoke(new Func<Lorvovia.AXD.Document>(() => { try { return ToAXD(); } catch (Exception ex) { exObj = ex; } return null; })) as Lorvovia.AXD.Document;
					if (exObj != null)
						throw exObj;
				}
				else
					doc = ToAXD();

				// Save the updates to disk, and once done clear out the Dirty flag
				using (var fileOut = new FileStream(filepath, FileMode.Create, FileAccess.Write))
				{
					using (var zipFile = new GZipStream(fileOut, CompressionMode.Compress))
					{
						// The GZipStream is always created, but uncompressed saves write straight
						// to fileOut.
						var target = isCompressed ? zipFile as Stream : fileOut as Stream;
						// Written as UTF-16 (Encoding.Unicode).
						using (TextWriter docWriter = new StreamWriter(target, System.Text.Encoding.Unicode))
						{
							var regTypes = doc.RegisteredTypes();
							XmlSerializer ser;
							// When the document supplies extra registered types, a cached
							// serializer that knows them is used; otherwise a plain serializer for
							// the runtime type is created.
							if (regTypes != null)
							{
								ser = SerializerCache.GetXmlSerializer(doc.GetType(), regTypes);
							}
							else
							{
								ser = new XmlSerializer(doc.GetType());
							}
							ser.Serialize(docWriter, doc);
						}
					}
				}
				
				// complete the save action on the main thread (if this is running on a wroker thread)
				Action completeAct = new Action(() =>
					{
						//file was successfully saved as an axd file
						Text = filepath;
						TabText = Program.FileName(filepath);
						Dirty = false;
					});
				if (InvokeRequired)
				{
					var ex = Invoke(new Func<Exception>(() => { try { completeAct(); return null; } catch (Exception completeEx) { return completeEx; } })) as Exception;
					if (ex != null)
						throw ex;
				}
				else
					completeAct();
				#endregion
			}
			catch (Exception ex)
			{
				// Every failure in the save step is wrapped under one message, with the original
				// kept as the inner exception.
				Program.ShowErrorMessage(new Exception("Document auto-save failed.", ex), "Error");
			}
		}

		/// <summary>
		/// Returns the total size of all images and/or data, used for the auto-save size warning.
		/// </summary>
		/// <returns></returns>
		public virtual double GetArraySize()
		{
			return 0;
		}

		#endregion dirty auto-save

		#endregion document auto-save functions

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer component container before the base form cleanup.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "Form1";
			this.Text = "AXD abstract document class";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
