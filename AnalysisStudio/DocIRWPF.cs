using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.Integration;

using Lorvovia.Plot;
using Lorvovia.PlugIns;
using Lorvovia.Plot2D;
using Lorvovia.AXD;
using Lorvovia.Data;
using Lorvovia.HDF5;

using AnalysisStudio.NanoIR;
using AnalysisStudio.SNOM;
using Image = System.Drawing.Image;

namespace AnalysisStudio
{
    /// <summary>
    /// The WPF body of DocIR2: the IR spectra document (DocIR) hosted in WPF. Every document operation,
    /// and the spectra the acquisition managers push, go to the hosted DocIR.
    /// </summary>
    public class DocIRWPF : System.Windows.Controls.UserControl, INanoIRConsumer, IPointSpectraConsumer, ISNOMBroadbandConsumer
    {
        /// <summary>
        /// The hosted WinForms document; every member below forwards to it, and it is disposed with
        /// this control.
        /// </summary>
        readonly DocIR m_docIR;

        /// <summary>
        /// Raised with no arguments whenever the hosted DocIR raises its own EditCopy; the copied
        /// payload is not passed on.
        /// </summary>
        public event WPFCopyHandler EditCopy;

        public DocIRWPF(DirectorOfRealtimeManagement rtDirector)
        {
            // A Form can only be placed inside another control when TopLevel is false. It also
            // stays hidden until made visible, so Visible is set here. With no border it shows
            // without a caption or frame.
            m_docIR = new DocIR(rtDirector) { TopLevel = false, FormBorderStyle = System.Windows.Forms.FormBorderStyle.None, Visible = true };
            // Relays the event to whoever subscribed on this control; with no subscribers the
            // null-conditional makes it a no-op.
            m_docIR.EditCopy += copied => EditCopy?.Invoke();
            // WindowsFormsHost bridges the WinForms form into the WPF visual tree as this
            // control's content.
            Content = new WindowsFormsHost { Child = m_docIR };
        }

        /// <summary>
        /// The hosted form is disposed only when disposing is true; a false call leaves it alone.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (disposing)
                m_docIR.Dispose();
        }

        public bool HasHeightMapSelected
        {
            get { return m_docIR.HasHeightMapSelected; }
        }

        public bool IsImageTreeEmpty
        {
            get { return m_docIR.IsImageTreeEmpty; }
        }

        public bool IsDataTreeEmpty
        {
            get { return m_docIR.IsDataTreeEmpty; }
        }

        public double MapAspectRatio
        {
            get { return m_docIR.MapAspectRatio; }
        }

        public double MapZoom
        {
            get { return m_docIR.MapZoom; }
            set { m_docIR.MapZoom = value; }
        }

        public bool MapShowAxis
        {
            set { m_docIR.MapShowAxis = value; }
        }

        public DataChannel GetCachedMapChannel(string dataSignal)
        {
            return m_docIR.GetCachedMapChannel(dataSignal);
        }

        public DocAXD CopySrcDoc
        {
            set { m_docIR.CopySrcDoc = value; }
        }

        public bool CanAFMCapture
        {
            get { return m_docIR.CanAFMCapture; }
        }

        public void AFMCapture(bool useLastWholeFrame)
        {
            m_docIR.AFMCapture(useLastWholeFrame);
        }

        public bool CanVideoCapture
        {
            get { return m_docIR.CanVideoCapture; }
        }

        public void VideoCapture()
        {
            m_docIR.VideoCapture();
        }

        public void VideoCapture(PlotObjectHeightMapBmp map)
        {
            m_docIR.VideoCapture(map);
        }

        public void LoadRTEventHandlers()
        {
            m_docIR.LoadRTEventHandlers();
        }

        public void UnloadRTEventHandlers()
        {
            m_docIR.UnloadRTEventHandlers();
        }

        public void LoadAcquisitionEventHandlers()
        {
            m_docIR.LoadAcquisitionEventHandlers();
        }

        public void UnloadAcquisitionEventHandlers()
        {
            m_docIR.UnloadAcquisitionEventHandlers();
        }

        public int GetRulerCount()
        {
            return m_docIR.GetRulerCount();
        }

        public AXDCollection<AFMChannelView> GetAFMChannelViews()
        {
            return m_docIR.GetAFMChannelViews();
        }

        public PlugInDataCollection GetAllPlugInData(bool doUseGlobalCoordinates = false)
        {
            return m_docIR.GetAllPlugInData(doUseGlobalCoordinates);
        }

        public PlugInDataCollection GetPlugInData(bool doUseGlobalCoordinates = false)
        {
            return m_docIR.GetPlugInData(doUseGlobalCoordinates);
        }

        public void SetPlugInData(PlugInDataCollection input)
        {
            m_docIR.SetPlugInData(input);
        }

        public void RemovePlugInData(PlugInDataCollection input)
        {
            m_docIR.RemovePlugInData(input);
        }

        public double GetArraySize()
        {
            return m_docIR.GetArraySize();
        }

        public void SetInteractionStatePointer()
        {
            m_docIR.SetInteractionStatePointer();
        }

        public void SetInteractionStatePan()
        {
            m_docIR.SetInteractionStatePan();
        }

        public void SetInteractionStateZoom()
        {
            m_docIR.SetInteractionStateZoom();
        }

        public void SetInteractionStateLocate()
        {
            m_docIR.SetInteractionStateLocate();
        }

        public void SetInteractionStateReference()
        {
            m_docIR.SetInteractionStateReference();
        }

        public void SetInteractionStateRuler()
        {
            m_docIR.SetInteractionStateRuler();
        }

        public void RemoveRulers()
        {
            m_docIR.RemoveRulers();
        }

        public void UndoZoomPan()
        {
            m_docIR.UndoZoomPan();
        }

        public void ResetZoomPan()
        {
            m_docIR.ResetZoomPan();
        }

        public void SetInteractionStateScanRegion()
        {
            m_docIR.SetInteractionStateScanRegion();
        }

        public void HideScanbox()
        {
            m_docIR.HideScanbox();
        }

        public void AcceptScanbox()
        {
            m_docIR.AcceptScanbox();
        }

        public Lorvovia.AXD.Document ToAXD()
        {
            return m_docIR.ToAXD();
        }

        public void ToGSF(Stream stream)
        {
            m_docIR.ToGSF(stream);
        }

        public void LoadAXD(Lorvovia.AXD.Document doc)
        {
            m_docIR.LoadAXD(doc);
        }

        public PlugInDataCollection GetRawData(ExportOption option)
        {
            return m_docIR.GetRawData(option);
        }

        public void ExportToCSV(TextWriter writer, char separator, bool includeColumnHeaders, ExportOption option, bool isRawData = false)
        {
            m_docIR.ExportToCSV(writer, separator, includeColumnHeaders, option, isRawData);
        }

        public void BulkExportToCSV(string folder, char separator, bool includeColumnHeaders, ExportOption option)
        {
            m_docIR.BulkExportToCSV(folder, separator, includeColumnHeaders, option);
        }

        public Image ExportToImage(Image img)
        {
            return m_docIR.ExportToImage(img);
        }

        public Image ExportDataPlotToImage(Image img, float textScaling, bool showAxes)
        {
            return m_docIR.ExportDataPlotToImage(img, textScaling, showAxes);
        }

        public Image ExportAFMMapToImage(Size size)
        {
            return m_docIR.ExportAFMMapToImage(size);
        }

        public Image ExportAFMMapToImage(Size size, bool showMarkers, float textScaling, bool includeColorbar)
        {
            return m_docIR.ExportAFMMapToImage(size, showMarkers, textScaling, includeColorbar);
        }

        /// <summary>
        /// This document type always supports HDF5 export and import.
        /// </summary>
        public bool HasHDF5Support
        {
            get { return true; }
        }

        /// <summary>
        /// Writes the document's spectra to an .ahdf (NanoIR) file: one measurement per spectrum holding its channel.
        /// </summary>
        public bool ExportToHDF5(string filepath)
        {
            // The using block closes the file on every exit, including the early return false
            // below.
            using (var hdf = new DocNanoIR())
            {
                hdf.Create(filepath);
                // Only 1D plug-in data is written; other kinds are skipped. An empty document
                // still creates a file with no measurements and returns true.
                foreach (PlugInData1D spectrum in m_docIR.GetAllPlugInData().OfType<PlugInData1D>())
                {
                    // Every measurement and every channel gets its own unique name from the same
                    // file.
                    var meas = new MeasurementSpectra(hdf.GetUniqueName(), (ulong)spectrum.Length);
                    hdf.AddMeasurementSpectra(meas);
                    // An HID of -1 means the measurement was not created; export stops here, and
                    // spectra written earlier stay in the file.
                    if (meas.HID == -1)
                        return false;
                    // Null names and colours are stored as empty strings.
                    meas.Label.Value = spectrum.Name ?? "";
                    meas.StartWaveNumber.Value = spectrum.Start;
                    meas.EndWaveNumber.Value = spectrum.End;
                    meas.DataPoints.Value = spectrum.Length;
                    meas.SampleRate.Value = spectrum.SampleRate;
                    // Stores the export time, not the acquisition time, in round-trip ISO 8601
                    // form, which the property views read back with DateTime.Parse.
                    meas.TimeStamp.Value = System.DateTime.Now.ToString("o");
                    meas.Visible.Value = spectrum.IsVisible;

                    var chan = new ChannelSpectra(hdf.GetUniqueName());
                    // The channel holds the samples and display settings, while the measurement
                    // holds the range, length and sample rate.
                    meas.AddChannel(chan);
                    chan.Label.Value = spectrum.Name ?? "";
                    chan.DataChannel.Value = spectrum.DataType ?? "";
                    chan.Start.Value = spectrum.Start;
                    chan.Resolution.Value = spectrum.Resolution;
                    chan.Visible.Value = spectrum.IsVisible;
                    chan.LineColor.Value = spectrum.Color ?? "";
                    // Samples are narrowed from double to float, so digits beyond float precision
                    // are lost.
                    chan.WriteSpectra(spectrum.Data.Select(v => (float)v).ToArray());
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the spectra of an .ahdf (NanoIR) file into the document: each channel of each measurement becomes a spectrum.
        /// </summary>
        public bool ImportFromHDF5(string filepath)
        {
            // Only NanoIR-type HDF5 files are read; any other type returns false without touching
            // the document.
            if (DocHDF.GetType(filepath) != DocHDF.Type.NanoIR)
                return false;
            // All spectra are collected first and handed to the document in one call after the
            // file is closed.
            var input = new PlugInDataCollection();
            using (var hdf = new DocNanoIR())
            {
                hdf.Open(filepath);
                foreach (MeasurementSpectra meas in hdf.MeasurementsSpectra)
                    foreach (ChannelSpectra chan in meas.Channels)
                    {
                        // Samples are widened back to double; the x axis comes from the channel's
                        // Start and Resolution.
                        var spectrum = new PlugInData1DIR(chan.ReadSpectra().Select(v => (double)v).ToArray(), chan.Start.Value, chan.Resolution.Value);
                        // An empty channel label falls back to the measurement label.
                        spectrum.Name = string.IsNullOrEmpty(chan.Label.Value) ? meas.Label.Value : chan.Label.Value;
                        spectrum.DataType = chan.DataChannel.Value;
                        // The sample rate is a per-measurement value, so every channel of one
                        // measurement gets the same rate.
                        spectrum.SampleRate = meas.SampleRate.Value;
                        spectrum.IsVisible = chan.Visible.Value;
                        // An empty stored colour leaves the spectrum's own default colour in
                        // place.
                        if (!string.IsNullOrEmpty(chan.LineColor.Value))
                            spectrum.Color = chan.LineColor.Value;
                        input.Add(spectrum);
                    }
            }
            // If reading the file throws before this point, the document stays unchanged. A file
            // with no measurements passes an empty collection here.
            m_docIR.SetPlugInData(input);
            return true;
        }

        public bool CanCut()
        {
            return m_docIR.CanCut();
        }

        public bool CanCopy()
        {
            return m_docIR.CanCopy();
        }

        public bool CanPaste(DocAXD srcDoc)
        {
            return m_docIR.CanPaste(srcDoc);
        }

        public bool CanDelete()
        {
            return m_docIR.CanDelete();
        }

        public void Cut()
        {
            m_docIR.Cut();
        }

        public void Copy()
        {
            m_docIR.Copy();
        }

        public void Paste(DocAXD srcDoc)
        {
            m_docIR.Paste(srcDoc);
        }

        public void Delete()
        {
            m_docIR.Delete();
        }

        public void DeleteCutImages()
        {
            m_docIR.DeleteCutImages();
        }

        public bool HasSelection()
        {
            return m_docIR.HasSelection();
        }

        public bool Any1D()
        {
            return m_docIR.Any1D();
        }

        public bool Any2D()
        {
            return m_docIR.Any2D();
        }

        public int SelectedCount()
        {
            return m_docIR.SelectedCount();
        }

        public bool CanExportRawData()
        {
            // DocIR exposes this as a property; here it is offered as a method.
            return m_docIR.CanExportRawData;
        }

        /// <summary>
        /// The acquisition callbacks below are passed on unchanged and in the order they arrive.
        /// Each begin, receive and complete sequence goes straight to the hosted DocIR on the
        /// calling thread.
        /// </summary>
        void INanoIRConsumer.DataBegin(double startWaveNum, double endWaveNum, int numPts, int coavgSpectraCount,
                                       double irPower, IEnumerable<DataChannel> acqChannels)
        {
            // An interface-typed local reaches DocIR's implementation even when DocIR implements
            // the interface explicitly.
            INanoIRConsumer consumer = m_docIR;
            if (consumer != null)
            {
                consumer.DataBegin(startWaveNum, endWaveNum, numPts, coavgSpectraCount, irPower, acqChannels);
            }
        }

        void INanoIRConsumer.ReceiveHSCaptureData(int sweepNumber, HSCaptureChannel acqChannel, double[] data,
                                                  double wavenumber, double irPower)
        {
            INanoIRConsumer consumer = m_docIR;
            if (consumer != null)
            {
                consumer.ReceiveHSCaptureData(sweepNumber, acqChannel, data, wavenumber, irPower);
            }
        }

        void INanoIRConsumer.ReceiveData(int sweepNumber, DataChannel acqChannel, double[] data, double[] wavenumber,
                                     double[] irPower)
        {
            INanoIRConsumer consumer = m_docIR;
            if (consumer != null)
            {
                consumer.ReceiveData(sweepNumber, acqChannel, data, wavenumber, irPower);
            }
        }

        void INanoIRConsumer.DataComplete()
        {
            INanoIRConsumer consumer = m_docIR;
            if (consumer != null)
            {
                consumer.DataComplete();
            }
        }

        /// <summary>
        /// Same pass-through for point spectra; its sweep number is unsigned, unlike the NanoIR
        /// one.
        /// </summary>
        void IPointSpectraConsumer.DataBegin(double wavenumberStart, double wavenumberIncr, int nPoints,
                                             InterferogramParameters interferogramParms,
                                             bool biDirectional, TipLocation queryPoint,
                                             TipLocation referencePoint, SpectrumRepresentation spectrumStyle)
        {
            IPointSpectraConsumer consumer = m_docIR;
            if (consumer != null)
            {
                consumer.DataBegin(wavenumberStart, wavenumberIncr, nPoints, interferogramParms, biDirectional,
                                   queryPoint, referencePoint, spectrumStyle);
            }
        }

        void IPointSpectraConsumer.ReceiveData(uint sweepNumber, TipLocation loc, DataChannel acqChannel, double[] data,
                                               double wavenumber)
        {
            IPointSpectraConsumer consumer = m_docIR;
            if (consumer != null)
            {
                consumer.ReceiveData(sweepNumber, loc, acqChannel, data, wavenumber);
            }
        }

        void IPointSpectraConsumer.DataComplete()
        {
            IPointSpectraConsumer consumer = m_docIR;
            if (consumer != null)
            {
                consumer.DataComplete();
            }
        }

        /// <summary>
        /// Same pass-through for SNOM broadband data, which arrives per line number rather than per
        /// sweep.
        /// </summary>
        void ISNOMBroadbandConsumer.DataBegin(InterferogramParameters interfParms, double minWavenumber,
                                              double maxWavenumber, TipLocation queryPoint,
                                              TipLocation referencePoint, bool showRawSpectra,
                                              SpectrumRepresentation spectrumStyle)
        {
            ISNOMBroadbandConsumer consumer = m_docIR;
            if (consumer != null)
            {
                consumer.DataBegin(interfParms, minWavenumber, maxWavenumber, queryPoint, referencePoint,
                                   showRawSpectra, spectrumStyle);
            }
        }

        void ISNOMBroadbandConsumer.ReceiveData(uint lineNumber, TipLocation loc, DataChannel acqChannel, double[] data)
        {
            ISNOMBroadbandConsumer consumer = m_docIR;
            if (consumer != null)
            {
                consumer.ReceiveData(lineNumber, loc, acqChannel, data);
            }
        }

        void ISNOMBroadbandConsumer.DataComplete()
        {
            ISNOMBroadbandConsumer consumer = m_docIR;
            if (consumer != null)
            {
                consumer.DataComplete();
            }
        }
    }
}
