/*
 * A WinForms document of the DocAXD family that hosts a WPF document view, DocIRWPF, inside the
 * designer-created ElementHost and forwards almost every member to it. Map state, capture,
 * real-time and acquisition handler loading, plug-in data, interaction modes, AXD, GSF, CSV, image
 * and HDF5 export, and the clipboard operations all pass straight through to the one DocIRWPF
 * instance created in the constructor. The three acquisition consumer interfaces are implemented
 * explicitly, so streamed data reaches the WPF view only when callers hold this document through
 * one of those interfaces. Edit notifications run both ways: Cut raises the base cut event itself,
 * while copy notifications arrive from the WPF view through its EditCopy event.
 */
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

using Lorvovia.Plot;
using Lorvovia.PlugIns;
using Lorvovia.Plot2D;
using Lorvovia.AXD;
using Lorvovia.Data;

using AnalysisStudio.NanoIR;
using AnalysisStudio.SNOM;
using NationalInstruments.UI;
using Image = System.Drawing.Image;

namespace AnalysisStudio
{
    public partial class DocIR2 : DocAXD, INanoIRConsumer, IPointSpectraConsumer, ISNOMConsumer, ISNOMBroadbandConsumer
    {
        /// <summary>
        /// The single WPF document created in the constructor; every forwarding member below reads
        /// it, so replacing it would also need the host child and the EditCopy subscription redone.
        /// </summary>
        private DocIRWPF m_docIRWPF;

        public DocIR2(DirectorOfRealtimeManagement rtDirector)
            : base()
        {
            // Must run first: it creates m_wpfDocHost, which the next lines assign the WPF child
            // to; swapping the order would dereference a null host.
            InitializeComponent();

            // The real-time director is passed only to the WPF document; this form keeps no
            // reference to it.
            m_docIRWPF = new DocIRWPF(rtDirector);
            m_wpfDocHost.Child = m_docIRWPF;
            // This subscription routes copies made inside the WPF view back through WpfCopy, so
            // the base class copy event fires even when Copy was not called on this form.
            m_docIRWPF.EditCopy += new WPFCopyHandler(WpfCopy);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The hosted WPF document is disposed first, and only on an explicit dispose, then
                // the designer components and finally the base form.
                m_docIRWPF.Dispose(disposing);
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // SEE: DocIRWPF.cs for the definitions of the abstract base class methods below:

        public DocIRWPF DocWPF
        {
            // Exposes the hosted document directly, for callers needing members this wrapper does
            // not forward.
            get { return m_docIRWPF; }
        }

        public override bool HasHeightMapSelected
        {
            get
            {
                return m_docIRWPF.HasHeightMapSelected;
            }
        }

        public override bool IsImageTreeEmpty
        {
            get
            {
                return m_docIRWPF.IsImageTreeEmpty;
            }
        }

        public override bool IsDataTreeEmpty
        {
            get
            {
                return m_docIRWPF.IsDataTreeEmpty;
            }
        }

        public override double MapAspectRatio
        {
            get
            {
                return m_docIRWPF.MapAspectRatio;
            }
        }

        /// <summary>
        /// Both get and set are forwarded, so this form keeps no zoom value of its own.
        /// </summary>
        public override double MapZoom
        {
            get
            {
                return m_docIRWPF.MapZoom;
            }
            set
            {
                m_docIRWPF.MapZoom = value;
            }
        }

        /// <summary>
        /// Write-only here; the axis visibility is set on the WPF view and cannot be read back
        /// through this form.
        /// </summary>
        public override bool MapShowAxis
        {
            set
            {
                m_docIRWPF.MapShowAxis = value;
            }
        }

        /// <summary>
        /// The cached channel for a data signal is looked up in the WPF view; this form caches
        /// nothing itself.
        /// </summary>
        public override DataChannel GetCachedMapChannel(string dataSignal)
        {
            return m_docIRWPF.GetCachedMapChannel(dataSignal);
        }

        /// <summary>
        /// Write-only: the source document is passed to the WPF view and not kept by this form.
        /// </summary>
        public override DocAXD CopySrcDoc
        {
            set
            {
                m_docIRWPF.CopySrcDoc = value;
            }
        }

        public override bool CanAFMCapture
        {
            get
            {
                return m_docIRWPF.CanAFMCapture;
            }
        }

        /// <summary>
        /// The flag is passed through unchanged; what a last whole frame means is decided by the
        /// WPF view.
        /// </summary>
        public override void AFMCapture(bool useLastWholeFrame)
        {
            m_docIRWPF.AFMCapture(useLastWholeFrame);
        }

        public override bool CanVideoCapture
        {
            get
            {
                return m_docIRWPF.CanVideoCapture;
            }
        }

        public override void VideoCapture()
        {
            m_docIRWPF.VideoCapture();
        }

        public override void VideoCapture(PlotObjectHeightMapBmp map)
        {
            m_docIRWPF.VideoCapture(map);
        }

        /// <summary>
        /// This form tracks no loaded state, so pairing Load and Unload calls for real-time and
        /// acquisition handlers is left to the caller.
        /// </summary>
        public override void LoadRTEventHandlers()
        {
            m_docIRWPF.LoadRTEventHandlers();
        }

        public override void UnloadRTEventHandlers()
        {
            m_docIRWPF.UnloadRTEventHandlers();
        }

        public override void LoadAcquisitionEventHandlers()
        {
            m_docIRWPF.LoadAcquisitionEventHandlers();
        }

        public override void UnloadAcquisitionEventHandlers()
        {
            m_docIRWPF.UnloadAcquisitionEventHandlers();
        }

        public override int GetRulerCount()
        {
            return m_docIRWPF.GetRulerCount();
        }

        public override AXDCollection<AFMChannelView> GetAFMChannelViews()
        {
            return m_docIRWPF.GetAFMChannelViews();
        }

        /// <summary>
        /// A true doUseGlobalCoordinates only shows a warning; the data is still fetched with the
        /// flag set to false, so callers always receive it in local coordinates.
        /// </summary>
        public override PlugInDataCollection GetAllPlugInData(bool doUseGlobalCoordinates = false)
        {
            if (doUseGlobalCoordinates)
            {
                Program.ShowWarningMessage("The use of global coordinates has not been implemented", "Plug In Data Error");
            }
            return m_docIRWPF.GetAllPlugInData(false);
        }

        /// <summary>
        /// Same warning as GetAllPlugInData, but the WPF call here takes no coordinate flag at all.
        /// </summary>
        public override PlugInDataCollection GetPlugInData(bool doUseGlobalCoordinates = false)
        {
            if (doUseGlobalCoordinates)
            {
                Program.ShowWarningMessage("The use of global coordinates has not been implemented", "Plug In Data Error");
            }
            return m_docIRWPF.GetPlugInData();
        }

        public override void SetPlugInData(PlugInDataCollection input)
        {
            m_docIRWPF.SetPlugInData(input);
        }

        public IEnumerable<WaveformPlot> SetPlugInData2(PlugInDataCollection input)
        {
            return null;
        }


        public override void RemovePlugInData(PlugInDataCollection input)
        {
            m_docIRWPF.RemovePlugInData(input);
        }

        public override double GetArraySize()
        {
            return m_docIRWPF.GetArraySize();
        }

        /// <summary>
        /// Each interaction-state setter switches the WPF view's interaction state; the form holds
        /// no mode itself, so the last setter called wins.
        /// </summary>
        public override void SetInteractionStatePointer()
        {
            m_docIRWPF.SetInteractionStatePointer();
        }

        public override void SetInteractionStatePan()
        {
            m_docIRWPF.SetInteractionStatePan();
        }

        public override void SetInteractionStateZoom()
        {
            m_docIRWPF.SetInteractionStateZoom();
        }

        public override void SetInteractionStateLocate()
        {
            m_docIRWPF.SetInteractionStateLocate();
        }

        public override void SetInteractionStateReference()
        {
            m_docIRWPF.SetInteractionStateReference();
        }

        public override void SetInteractionStateRuler()
        {
            m_docIRWPF.SetInteractionStateRuler();
        }

        public override void RemoveRulers()
        {
            m_docIRWPF.RemoveRulers();
        }

        public override void UndoZoomPan()
        {
            m_docIRWPF.UndoZoomPan();
        }

        public override void ResetZoomPan()
        {
            m_docIRWPF.ResetZoomPan();
        }

        public override void SetInteractionStateScanRegion()
        {
            m_docIRWPF.SetInteractionStateScanRegion();
        }

        public override void HideScanbox()
        {
            m_docIRWPF.HideScanbox();
        }

        public override void AcceptScanbox()
        {
            m_docIRWPF.AcceptScanbox();
        }

        // Return the contents of the document in AXD file format
        public override Lorvovia.AXD.Document ToAXD()
        {
            return m_docIRWPF.ToAXD();
        }

        public override void ToGSF(Stream stream)
        {
            m_docIRWPF.ToGSF(stream);
        }

        // Load a AXD document
        public override void LoadAXD(Lorvovia.AXD.Document doc)
        {
            m_docIRWPF.LoadAXD(doc);
        }

        public PlugInDataCollection GetRawData(ExportOption option)
        {
            return m_docIRWPF.GetRawData(option);
        }

        /// <summary>
        /// isRawData defaults to false and is forwarded unchanged together with the separator,
        /// header choice and export option.
        /// </summary>
        public override void ExportToCSV(TextWriter writer, char separator, bool includeColumnHeaders, ExportOption option, bool isRawData = false)
        {
            m_docIRWPF.ExportToCSV(writer, separator, includeColumnHeaders, option, isRawData);
        }

        public override void BulkExportToCSV(string folder, char separator, bool includeColumnHeaders, ExportOption option)
        {
            m_docIRWPF.BulkExportToCSV(folder, separator, includeColumnHeaders, option);
        }

        /// <summary>
        /// Both the image passed in and the image returned are handled by the WPF view; this form
        /// adds no drawing.
        /// </summary>
        public override Image ExportToImage(Image img)
        {
            return m_docIRWPF.ExportToImage(img);
        }

        public override Image ExportDataPlotToImage(Image img, float textScaling, bool showAxes)
        {
            return m_docIRWPF.ExportDataPlotToImage(img, textScaling, showAxes);
        }

        /// <summary>
        /// Convenience overload: shows markers, uses a text scale of 1.0 and includes the colour
        /// bar, then delegates to the full overload below.
        /// </summary>
        public override Image ExportAFMMapToImage(Size size)
        {
            return ExportAFMMapToImage(size, true, 1.0f, true);
        }

        public override Image ExportAFMMapToImage(Size size, bool showMarkers, float textScaling, bool includeColorbar)
        {
            return m_docIRWPF.ExportAFMMapToImage(size, showMarkers, textScaling, includeColorbar);
        }

        public override bool HasHDF5Support
        {
            get { return m_docIRWPF.HasHDF5Support; }
        }

        /// <summary>
        /// Returns the WPF view's success flag; HasHDF5Support tells callers whether HDF5 is
        /// available at all.
        /// </summary>
        public override bool ExportToHDF5(string filepath)
        {
            return m_docIRWPF.ExportToHDF5(filepath);
        }

        public override bool ImportFromHDF5(string filepath)
        {
            return m_docIRWPF.ImportFromHDF5(filepath);
        }

        public override bool CanCut()
        {
            return m_docIRWPF.CanCut();
        }

        public override bool CanCopy()
        {
            return m_docIRWPF.CanCopy();
        }

        /// <summary>
        /// Paste checks are made against the source document, which is passed in rather than
        /// stored.
        /// </summary>
        public override bool CanPaste(DocAXD srcDoc)
        {
            return m_docIRWPF.CanPaste(srcDoc);
        }

        public override bool CanDelete()
        {
            return m_docIRWPF.CanDelete();
        }

        public override void Cut()
        {
            m_docIRWPF.Cut();
            // Raised only after the WPF cut has run, so listeners see the document already
            // changed; copy notifications instead come from the WPF EditCopy event.
            FireEditCut();
        }

        public override void Copy()
        {
            // The copy event is not fired here; it reaches listeners only through the WPF view's
            // EditCopy event and WpfCopy.
            m_docIRWPF.Copy();
        }

        /// <summary>
        /// Handler for the WPF EditCopy event, attached in the constructor; it re-raises the copy
        /// as this document's own edit event.
        /// </summary>
        private void WpfCopy()
        {
            FireEditCopy();
        }

        public override void Paste(DocAXD srcDoc)
        {
            m_docIRWPF.Paste(srcDoc);
        }

        public override void Delete()
        {
            m_docIRWPF.Delete();
        }

        public override void DeleteCutImages()
        {
            m_docIRWPF.DeleteCutImages();
        }

        public override bool HasSelection()
        {
            return m_docIRWPF.HasSelection();
        }

        public override bool Any1D()
        {
            return m_docIRWPF.Any1D();
        }

        public override bool Any2D()
        {
            return m_docIRWPF.Any2D();
        }

        public override int SelectedCount()
        {
            return m_docIRWPF.SelectedCount();
        }

        public bool CanExportRawData()
        {
            return m_docIRWPF.CanExportRawData();
        }

        public override void PropertyValueModify(object s, PropertyValueChangedEventArgs e)
        {
        }

        void INanoIRConsumer.DataBegin(double startWaveNum, double endWaveNum, int numPts, int coavgSpectraCount,
                                       double irPower, IEnumerable<DataChannel> acqChannels)
        {
            // Explicit interface implementation, reachable only through an INanoIRConsumer
            // reference. The field is converted to the interface and null-checked, so a call
            // arriving when no WPF document exists is dropped rather than throwing.
            INanoIRConsumer consumer = m_docIRWPF;
            if (consumer != null)
            {
                consumer.DataBegin(startWaveNum, endWaveNum, numPts, coavgSpectraCount, irPower, acqChannels);
            }
        }

        void INanoIRConsumer.ReceiveHSCaptureData(int sweepNumber, HSCaptureChannel acqChannel, double[] data,
                                                  double wavenumber, double irPower)
        {
            INanoIRConsumer consumer = m_docIRWPF;
            if (consumer != null)
            {
                // Arrays and channel objects are passed by reference, not copied, so the WPF view
                // receives the caller's own buffers.
                consumer.ReceiveHSCaptureData(sweepNumber, acqChannel, data, wavenumber, irPower);
            }
        }

        void INanoIRConsumer.ReceiveData(int sweepNumber, DataChannel acqChannel, double[] data, double[] wavenumber,
                                     double[] irPower)
        {
            INanoIRConsumer consumer = m_docIRWPF;
            if (consumer != null)
            {
                consumer.ReceiveData(sweepNumber, acqChannel, data, wavenumber, irPower);
            }
        }

        void INanoIRConsumer.DataComplete()
        {
            INanoIRConsumer consumer = m_docIRWPF;
            if (consumer != null)
            {
                // Ends the stream started by DataBegin, following the same forward-if-present
                // pattern.
                consumer.DataComplete();
            }
        }

        void IPointSpectraConsumer.DataBegin(double wavenumberStart, double wavenumberIncr, int nPoints,
                                             InterferogramParameters interferogramParms,
                                             bool biDirectional, TipLocation queryPoint,
                                             TipLocation referencePoint, SpectrumRepresentation spectrumStyle)
        {
            // Point-spectra DataBegin has its own signature, so it is separate from the nano-IR
            // DataBegin even though both interfaces use the name; each is reached only through its
            // own interface.
            IPointSpectraConsumer consumer = m_docIRWPF;
            if (consumer != null)
            {
                consumer.DataBegin(wavenumberStart, wavenumberIncr, nPoints, interferogramParms, biDirectional,
                                   queryPoint, referencePoint, spectrumStyle);
            }
        }

        /// <summary>
        /// sweepNumber is unsigned here, unlike the int sweep number of the nano-IR stream.
        /// </summary>
        void IPointSpectraConsumer.ReceiveData(uint sweepNumber, TipLocation loc, DataChannel acqChannel, double[] data,
                                               double wavenumber)
        {
            IPointSpectraConsumer consumer = m_docIRWPF;
            if (consumer != null)
            {
                consumer.ReceiveData(sweepNumber, loc, acqChannel, data, wavenumber);
            }
        }

        void IPointSpectraConsumer.DataComplete()
        {
            IPointSpectraConsumer consumer = m_docIRWPF;
            if (consumer != null)
            {
                consumer.DataComplete();
            }
        }

        void ISNOMBroadbandConsumer.DataBegin(InterferogramParameters interfParms, double minWavenumber,
                                              double maxWavenumber, TipLocation queryPoint,
                                              TipLocation referencePoint, bool showRawSpectra,
                                              SpectrumRepresentation spectrumStyle)
        {
            // The broadband stream is forwarded the same way as the other two; showRawSpectra and
            // the spectrum style go to the WPF view unchanged.
            ISNOMBroadbandConsumer consumer = m_docIRWPF;
            if (consumer != null)
            {
                consumer.DataBegin(interfParms, minWavenumber, maxWavenumber, queryPoint, referencePoint,
                                   showRawSpectra, spectrumStyle);
            }
        }

        /// <summary>
        /// Data here is keyed by line number and tip location rather than by sweep.
        /// </summary>
        void ISNOMBroadbandConsumer.ReceiveData(uint lineNumber, TipLocation loc, DataChannel acqChannel, double[] data)
        {
            ISNOMBroadbandConsumer consumer = m_docIRWPF;
            if (consumer != null)
            {
                consumer.ReceiveData(lineNumber, loc, acqChannel, data);
            }
        }

        void ISNOMBroadbandConsumer.DataComplete()
        {
            ISNOMBroadbandConsumer consumer = m_docIRWPF;
            if (consumer != null)
            {
                consumer.DataComplete();
            }
        }
    }
}
