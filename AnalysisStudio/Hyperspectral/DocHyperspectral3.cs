/*
 * Wraps the WPF hyperspectral view DocHyperSpectralWPF as a DocAXD document so the main
 * application can drive it; InitializeComponent creates the view and hosts it in a WinForms
 * ElementHost. Nearly every override forwards straight to that view: edit commands, plot
 * interaction modes, rulers, selection queries, AXD save and load, plug-in data, and the CSV,
 * image and HDF5 exports. Streamed acquisition arrives through IHyperConsumer as DataBegin, then
 * ReceiveData for each spectrum, then DataComplete, and is passed on in that order. In the other
 * direction, once LoadRTEventHandlers has subscribed, the view's ruler, copy and averaging events
 * become enable-state changes, edit-copy notifications or a new averaged IR document.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Lorvovia;
using Lorvovia.AXD;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;

using NationalInstruments.UI;
using Image = System.Drawing.Image;

using DataCollection = System.Collections.Generic.IEnumerable<AnalysisStudio.Hyperspectral.HyperspectraData>;

namespace AnalysisStudio.Hyperspectral
{
    public partial class DocHyperspectral3 : DocAXD, IHyperConsumer
    {
        /// <summary>
        /// InitializeComponent must run first because it creates m_docWPF; the director is then
        /// handed to the WPF control and is not kept in this class.
        /// </summary>
        public DocHyperspectral3(DirectorOfRealtimeManagement rtDirector)
        {
            InitializeComponent();

            m_docWPF.RTDirector = rtDirector;
        }

        protected override void OnClosed(EventArgs e)
        {
            // Cleanup first, so implicit calls can send events before destruction
            m_docWPF.Cleanup();

            base.OnClosed(e);
        }

        /// <summary>
        /// Subscribes this document to the WPF control's ruler, copy and averaging events. The
        /// RTEventsLoaded flag makes repeated calls harmless, so no handler is attached twice or
        /// fires twice for one event.
        /// </summary>
        public override void LoadRTEventHandlers()
        {
            if (!RTEventsLoaded)
            {
                m_docWPF.CreatedRuler += new DocHyperSpectralWPF.CreateRulerHandler(m_docWPF_CreatedRuler);
                m_docWPF.RemovedRuler += new DocHyperSpectralWPF.RemoveRulerHandler(m_docWPF_RemovedRuler);
                m_docWPF.EditCopy += new DocHyperSpectralWPF.EditCopyHandler(m_docWPF_EditCopy);
                m_docWPF.AverageSelectedSpectra += new DocHyperSpectralWPF.AverageSelectedSpectraHandler(m_docWPF_AverageSelectedSpectra);

                RTEventsLoaded = true;
            }
        }

        /// <summary>
        /// Reverses LoadRTEventHandlers. Removing a freshly built delegate works because delegate
        /// removal matches on target and method, not on instance. The flag makes a call without an
        /// earlier load do nothing.
        /// </summary>
        public override void UnloadRTEventHandlers()
        {
            if (RTEventsLoaded)
            {
                m_docWPF.CreatedRuler -= new DocHyperSpectralWPF.CreateRulerHandler(m_docWPF_CreatedRuler);
                m_docWPF.RemovedRuler -= new DocHyperSpectralWPF.RemoveRulerHandler(m_docWPF_RemovedRuler);
                m_docWPF.EditCopy -= new DocHyperSpectralWPF.EditCopyHandler(m_docWPF_EditCopy);
                m_docWPF.AverageSelectedSpectra -= new DocHyperSpectralWPF.AverageSelectedSpectraHandler(m_docWPF_AverageSelectedSpectra);

                RTEventsLoaded = false;
            }
        }

        public override void LoadPropertyEditor()
        {
            m_docWPF.LoadPropertyEditor();
        }

        public override void LoadDocumentProperties()
        {
            m_docWPF.LoadDocumentProperties();
        }

        #region Edit Commands
        public override bool CanCopy()
        {
            return m_docWPF.CanCopy();
        }

        /// <summary>
        /// The WPF control performs the copy first, then FireEditCopy notifies listeners of this
        /// document.
        /// </summary>
        public override void Copy()
        {
            m_docWPF.Copy();

            FireEditCopy();
        }
        #endregion

        #region Button Methods
        public override void SetInteractionStatePointer()
        {
            m_docWPF.InteractionMode = Lorvovia.PlotWPF.InteractionMode.Pointer;
        }

        public override void SetInteractionStatePan()
        {
            m_docWPF.InteractionMode = Lorvovia.PlotWPF.InteractionMode.Pan;
        }

        public override void SetInteractionStateZoom()
        {
            m_docWPF.InteractionMode = Lorvovia.PlotWPF.InteractionMode.Zoom;
        }

        public override void SetInteractionStateLocate()
        {
            m_docWPF.InteractionMode = Lorvovia.PlotWPF.InteractionMode.Locate;
        }

        public override void SetInteractionStateRuler()
        {
            m_docWPF.InteractionMode = Lorvovia.PlotWPF.InteractionMode.Ruler;
        }

        public override void SetInteractionStateScanRegion()
        {
            m_docWPF.InteractionMode = Lorvovia.PlotWPF.InteractionMode.Locate;
        }

        public override void RemoveRulers()
        {
            m_docWPF.RemoveRulers();
        }

        /// <summary>
        /// Read from the WPF control; m_docWPF_RemovedRuler checks the same count to decide when to
        /// disable.
        /// </summary>
        public override int GetRulerCount()
        {
            return m_docWPF.RulerCount;
        }

        public override void UndoZoomPan()
        {
            m_docWPF.UndoZoomPan();
        }

        public override void ResetZoomPan()
        {
            m_docWPF.ResetZoomPan();
        }
        #endregion

        #region Data Type Methods
        public override bool IsImageTreeEmpty
        {
            get { return m_docWPF.IsImageTreeEmpty; }
        }

        public override bool IsDataTreeEmpty
        {
            get { return m_docWPF.IsDataTreeEmpty; }
        }

        public override bool HasSelection()
        {
            return m_docWPF.HasSelection();
        }

        public override bool Any2D()
        {
            return m_docWPF.Any2D();
        }

        /// <summary>
        /// Calculates the number of selected nodes across the images, 2D and 3D plots
        /// </summary>
        /// <returns></returns>
        public override int SelectedCount()
        {
            return m_docWPF.SelectedCount();
        }

        #endregion

        #region AXD Methods
        public override Lorvovia.AXD.Document ToAXD()
        {
            return m_docWPF.ToAXD();
        }

        public override void LoadAXD(Lorvovia.AXD.Document doc)
        {
            m_docWPF.LoadAXD(doc);
        }

        public override AXDCollection<AFMChannelView> GetAFMChannelViews()
        {
            return m_docWPF.GetAFMChannelViews();
        }
        #endregion

        #region Analysis Methods
        /// <summary>
        /// Asking for global coordinates only raises a warning: the WPF control is always called
        /// with false, so the caller gets local-coordinate data either way.
        /// </summary>
        public override PlugInDataCollection GetAllPlugInData(bool doUseGlobalCoordinates = false)
        {
            if (doUseGlobalCoordinates)
            {
                Program.ShowWarningMessage("The use of global coordinates has not been implemented", "Plug In Data Error");
            }
            return m_docWPF.GetAllPlugInData(false);
        }

        /// <summary>
        /// Same global-coordinate handling as GetAllPlugInData; only the WPF call differs.
        /// </summary>
        public override PlugInDataCollection GetPlugInData(bool doUseGlobalCoordinates = false)
        {
            if (doUseGlobalCoordinates)
            {
                Program.ShowWarningMessage("The use of global coordinates has not been implemented", "Plug In Data Error");
            }
            return m_docWPF.GetPlugInData(false);
        }
        #endregion

        #region Export Methods
        public override void ExportToCSV(System.IO.TextWriter writer, char separator, bool includeColumnHeaders, ExportOption option, bool isRawData = false)
        {
            m_docWPF.ExportToCSV(writer, separator, includeColumnHeaders, option, isRawData);
        }

        public override void ExportToDigiSurf(string filepath)
        {
            m_docWPF.ExportToDigiSurf(filepath);
        }

        /// <summary>
        /// A full image export is the data plot with text scale 1 and axes shown.
        /// </summary>
        public override Image ExportToImage(Image img)
        {
            return ExportDataPlotToImage(img, 1f, true);
        }

        public override Image ExportDataPlotToImage(Image img, float textScaling, bool showAxes)
        {
            return m_docWPF.ExportDataPlotToImage(img, textScaling, showAxes);
        }

        /// <summary>
        /// Always false, so height-map export is reported as unavailable for this document.
        /// </summary>
        public override bool HasHeightMapSelected
        {
            get { return false; /* not supported */ }
        }

        /// <summary>
        /// Default map export: markers shown, text scale 1, no colour bar.
        /// </summary>
        public override Image ExportAFMMapToImage(Size size)
        {
            return ExportAFMMapToImage(size, true, 1f, false);
        }

        public override Image ExportAFMMapToImage(Size size, bool showMarkers, float textScaling, bool includeColorbar)
        {
            return m_docWPF.ExportAFMMapToImage(size, showMarkers, textScaling, includeColorbar);
        }

        /// <summary>
        /// Set-only: the flag is pushed to the WPF control and cannot be read back here.
        /// </summary>
        public override bool MapShowAxis
        {
            set { m_docWPF.MapShowAxis = value; }
        }

        public override bool HasHDF5Support
        {
            get { return m_docWPF.HasHDF5Support; }
        }

        public override bool ExportToHDF5(string filepath)
        {
            return m_docWPF.ExportToHDF5(filepath);
        }

        public override bool ImportFromHDF5(string filepath)
        {
            return m_docWPF.ImportFromHDF5(filepath);
        }

        #endregion

        #region IHyperConsumer
        /// <summary>
        /// Explicit implementation, reachable only through an IHyperConsumer reference. The X, Y
        /// and wavenumber ranges, IR power and channel list pass through unchanged; the
        /// null-conditional call skips forwarding when m_docWPF is null.
        /// </summary>
        void IHyperConsumer.DataBegin(SampledRange xRange, SampledRange yRange, SampledRange wnRange, double irPower, IEnumerable<Lorvovia.Data.DataChannel> acqChannels)
        {
            ((IHyperConsumer)m_docWPF)?.DataBegin(xRange, yRange, wnRange, irPower, acqChannels);
        }

        /// <summary>
        /// Called for each acquired spectrum between DataBegin and DataComplete; the index, stage
        /// position, channel and samples go straight to the WPF control.
        /// </summary>
        void IHyperConsumer.ReceiveData(int index, double x, double y, Lorvovia.Data.DataChannel acqChannel, float[] data)
        {
            ((IHyperConsumer)m_docWPF)?.ReceiveData(index, x, y, acqChannel, data);
        }

        void IHyperConsumer.DataComplete()
        {
            ((IHyperConsumer)m_docWPF)?.DataComplete();
        }
        #endregion

        public int[] CopiedVertices()
        {
            return m_docWPF.CopiedVertices();

        }

        public System.Collections.Generic.List<Lorvovia.Data.DataChannel> GetChannels()
        {
            return m_docWPF.GetChannels();
        }

        public HyperspectraData GetData(Lorvovia.Data.DataChannel channel, int index)
        {
            return m_docWPF.GetData(channel, index);
        }

        #region Events From The WPF Document
        /// <summary>
        /// Any new ruler enables the commands that depend on rulers. Exceptions are shown to the
        /// user instead of propagating back into the WPF event raiser.
        /// </summary>
        private void m_docWPF_CreatedRuler()
        {
            try
            {
                OnEnableChanged(true);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Map Ruler Error");
            }
        }

        /// <summary>
        /// Disables only when the last ruler is gone, so removing one ruler out of several leaves
        /// the commands enabled.
        /// </summary>
        private void m_docWPF_RemovedRuler()
        {
            try
            {
                if (m_docWPF.RulerCount == 0)
                {
                    OnEnableChanged(false);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Map Ruler Error");
            }
        }

        /// <summary>
        /// Copies the WPF control's image lists and channel set into this document's own properties
        /// before firing. Handlers of FireEditCopy therefore read the new copied content rather
        /// than the previous one.
        /// </summary>
        private void m_docWPF_EditCopy()
        {
            CopyImages = m_docWPF.CopyImages;
            CutImages = m_docWPF.CutImages;
            HyperDataChannels = m_docWPF.HyperDataChannels;
            FireEditCopy();
        }

        /// <summary>
        /// Acts only when the legacy IR document setting is on; otherwise the event is ignored.
        /// </summary>
        private void m_docWPF_AverageSelectedSpectra()
        {
            try
            {
                if (Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileAppSettings>.Config.UseLegacyIRDocument)
                {
                    // Order matters: a new IR document is created, the WPF control copies its
                    // spectra, and Paste then pulls them into the new document with this document
                    // as the source.
                    DocIR doc = Program.TheMainForm.CreateNewIRDocument() as DocIR;
                    m_docWPF.CopySpectra();
                    doc.Paste(this);

                    // PlugInAverage runs over all plug-in data of the new document. Its output is
                    // written back with SetPlugInData2, and the plots returned are drawn in dark
                    // blue.
                    PlugInAverage plugIn = new PlugInAverage();
                    plugIn.Input = doc.GetAllPlugInData();
                    plugIn.Do();
                    var result = doc.SetPlugInData2(plugIn.Output);
                    foreach (WaveformPlot plot in result)
                    {
                        plot.LineColor = Color.DarkBlue;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        #endregion

        /// <summary>
        /// Exposes the hosted WPF control itself, for callers that need members not forwarded here.
        /// </summary>
        public DocHyperSpectralWPF HyperDocWPF
        {
            get { return m_docWPF; }
        }

        /// <summary>
        /// The X, Y and wavenumber acquisition range as held by the WPF control.
        /// </summary>
        public HyperspectraRange Range
        {
            get { return m_docWPF.Range; }
        }
    }
}
