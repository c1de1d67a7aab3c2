/*
 * Rebuilds a DocIR from a loaded AXD IR file, exports its spectra plot or AFM map as CSV or
 * images, and reports and records cut, copy, paste and delete state. LoadAXD first restores AFM
 * height maps and images into m_map. It then turns each stored spectrum kind (IR, rendered IR,
 * point s-SNOM and Opus FTIR) into a document spectrum and adds it to the spectra tree, restores
 * channel settings, and finally resets the map, reloads spectra and clears Dirty. The image
 * exports draw onto a supplied or new bitmap, hiding the spectra cursor or AFM markers while
 * drawing and restoring them afterwards. Cut and Copy fill node or image lists, and CanPaste on a
 * target document inspects those lists on the source document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Lorvovia.Config;
using Lorvovia.AXD;
using Lorvovia.Plot;
using static Lorvovia.Config.ConfigFileSNOM;
using Lorvovia.Data;
using Lorvovia.Controls;
using Lorvovia.Utilities;
using AnalysisStudio.Controls;
using AnalysisStudio.Document.Calibration;
using Lorvovia.Metric;
using AXDAFMChannelTuple = System.Collections.Generic.KeyValuePair<string, string>;

namespace AnalysisStudio
{
    using NanoIR;
    using BroadbandFTIR;
    using AnalysisStudio.SNOM;
    using System.Drawing;
    using System.IO;
    using System.Xml.Serialization;
    using AnalysisStudio.Hyperspectral;

    public partial class DocIR : DocAXD, INanoIRConsumer, IPointSpectraConsumer, ISNOMConsumer, ISNOMBroadbandConsumer, IOpusDataConsumer
    {
        #region AXD document load/save


        /// <summary>
        /// Acts only when the runtime type is exactly DocumentFileAXDIR, because the check compares
        /// GetType() rather than using "is". Any other document type returns without changing
        /// anything.
        /// </summary>
        public override void LoadAXD(Lorvovia.AXD.Document doc)
        {
            if (doc.GetType() == typeof(DocumentFileAXDIR))
            {
                // Any failure inside this block is rethrown as "AXD Document format error" with
                // the original exception as the inner exception. State applied before the failure
                // is not rolled back.
                try
                {
                    var docAXDIR = (DocumentFileAXDIR)doc;

                    // Stored channel views are installed before the maps are added so that
                    // GetAFMChannelViewSettings in the loop works on them. They are assigned again
                    // below, after UIChannels has been set.
                    m_map.ChannelViews = docAXDIR.AFMChannelViews;
                    m_map.ClearHeightMaps();
                    foreach (HeightMap map in docAXDIR.HeightMaps)
                    {
                        m_map.AddMap(map);
                        AFMChannelView view = m_map.GetAFMChannelViewSettings(map.DataChannel);
                        // ZRangeMax only ever grows. For example, a view maximum of 50 and a map
                        // ZMax of 120 give 120, and a later map with ZMax 80 on the same channel
                        // keeps 120. The view then covers the tallest map on that channel.
                        view.ZRangeMax = Math.Max(view.ZRangeMax, map.ZMax);
                    }
                    foreach (Lorvovia.AXD.Image image in docAXDIR.Images)
                    {
                        m_map.AddImage(image);
                    }

                    // Zoom and pan are reset once, after every height map and image has been
                    // added.
                    m_map.ResetZoomPan();

                    m_map.UIChannels = docAXDIR.AFMUIChannels;

                    m_backgrounds = docAXDIR.Backgrounds;

                    m_map.ChannelViews = docAXDIR.AFMChannelViews;

                    // Both spectra panels are expanded when the file holds any IR spectra. The
                    // same test is repeated for rendered and point spectra, and nothing here
                    // collapses the panels again.
                    if (docAXDIR.Spectra.Count != 0)
                    {
                        splitContainer1.Panel1Collapsed = false;
                        splitContainer2.Panel1Collapsed = false;
                    }

                    // load the spectra
                    foreach (IRSpectra spectrum in docAXDIR.Spectra)
                    {
                        // Each stored IRSpectra is copied field by field into a new IRDocSpectra
                        // before that spectrum is added to the tree.
                        var s = new IRDocSpectra();

                        s.Label = spectrum.Label;
                        s.StartWavenumber = spectrum.StartWavenumber;
                        s.EndWavenumber = spectrum.EndWavenumber;
                        s.OffsetWavenumber = spectrum.OffsetWavenumber;
                        s.DataPoints = spectrum.DataPoints;
                        s.SampleSize = spectrum.SampleSize;
                        s.SampleRate = spectrum.SampleRate;
                        s.CoAverages = spectrum.CoAverages;
                        s.Location = spectrum.Location;

                        //copy background parameters
                        s.BackgroundID = spectrum.BackgroundID;
                        s.BackgroundFileName = spectrum.BackgroundFileName;
                        // GetBackgroundOption translates the stored background option into the
                        // document's option value.
                        s.BackgroundOption = GetBackgroundOption(spectrum.BackgroundOption);

                        //copy additional parameters
                        s.Attenuation = spectrum.Attenuation;
                        s.BeamShapeFactor = spectrum.BeamShapeFactor;
                        s.RotaryPolarizerMotorPosition = spectrum.RotaryPolarizerMotorPosition;
                        s.TimeStamp = spectrum.TimeStamp;
                        s.Visible = spectrum.Visible;
                        s.AFMMode = spectrum.AFMMode;

                        // A non-empty stored window list is converted directly. A null or empty
                        // list instead produces a single window built from the legacy per-spectrum
                        // zero and search fields.
                        if (spectrum.FreqWindowData != null && 0 < spectrum.FreqWindowData.Count)
                        {
                            s.FreqWindows = Convert(spectrum.FreqWindowData);
                        }
                        else
                        {
                            // This is for backwards compatibility with Analysis Studio version 2.x
                            s.FreqWindows = new List<SpectrumFrequencyWindowData>();
                            SpectrumFrequencyWindowData d = new SpectrumFrequencyWindowData();
                            d.AmpZero = spectrum.AmpZero;
                            d.RMSZero = spectrum.RMSZero;
                            d.FreqRMSZero = spectrum.FreqRMSZero;
                            // The search location and width are scaled from micro to femto, a
                            // factor of 10^9. For example, a stored 0.5 becomes 500,000,000.
                            d.FrequencySearchLocation = DataValue.Convert(spectrum.FrequencySearchLocation, Prefix.micro, Prefix.femto); //convert stored value from um to fm
                            d.FrequencySearchWidth = DataValue.Convert(spectrum.FrequencySearchWidth, Prefix.micro, Prefix.femto); //convert stored value from um to fm
                            s.FreqWindows.Add(d);
                        }

                        s.PeakZero = spectrum.PeakZero;
                        s.PeakIZero = spectrum.PeakIZero;
                        // A null GenericZero means the file only has the four fixed lock-in zero
                        // fields. These are mapped to named channel zeros in a fixed order:
                        // amplitude1, amplitude2, ampinst1, ampinst2.
                        if (spectrum.GenericZero == null)
                        {
                            s.GenericZero = new List<SpectrumChannelZero>();
                            s.GenericZero.Add(new SpectrumChannelZero("amplitude1") { Zero = spectrum.Lockin1AmpZero });
                            s.GenericZero.Add(new SpectrumChannelZero("amplitude2") { Zero = spectrum.Lockin2AmpZero });
                            s.GenericZero.Add(new SpectrumChannelZero("ampinst1") { Zero = spectrum.Lockin1RTAmpZero });
                            s.GenericZero.Add(new SpectrumChannelZero("ampinst2") { Zero = spectrum.Lockin2RTAmpZero });
                        }
                        else
                        {
                            s.GenericZero = ConvertRefOnly(spectrum.GenericZero);
                        }

                        //copy DAQ Input Parameters
                        s.DigitalGain = spectrum.DigitalGain;
                        s.BandPassEnabled = spectrum.BandPassEnabled;
                        s.PowerMaximizerEnabled = spectrum.PowerMaximizerEnabled;

                        //copy Laser Parameters
                        s.Polarization = spectrum.Polarization;
                        s.DutyCycle = spectrum.DutyCycle;
                        s.PulseRate = spectrum.PulseRate;

                        //copy Stage Parameters
                        s.OAPFocusPos = spectrum.OAPFocusPos;
                        s.StageZPos = spectrum.StageZPos;

                        //copy IR Parameters
                        s.ProbePower = spectrum.ProbePower;
                        s.DetectorGain = spectrum.DetectorGain;

                        //AXD 1.0
                        foreach (HeightMap map in spectrum.DataChannels)
                        {
                            // Only height maps named exactly "Deflection" and "DeflectionFFT" are
                            // kept, and any other channel name is ignored. If a name appears
                            // twice, the later map replaces the earlier one.
                            if (map.DataChannel == "Deflection") s.DeflectionMap = AXDHeightMapToMapData(map);
                            else if (map.DataChannel == "DeflectionFFT") s.FFTMap = AXDHeightMapToMapData(map);
                        }

                        // The channel set comes from the nanoIR manager's default IR channels
                        // rather than from the file.
                        s.Channels = m_rtManagerNanoIR.IRDefaultChannels;

                        // The spectrum is added to the tree under its label only after every field
                        // is set. The returned value is combined with the stored FreqWindowMap by
                        // ToDictionary.
                        s.FreqWindowDictionary = ToDictionary(SpectraTreeAdd(s,spectrum.Label), spectrum.FreqWindowMap);
                    }

                    if (docAXDIR.RenderedSpectra.Count != 0)
                    {
                        splitContainer1.Panel1Collapsed = false;
                        splitContainer2.Panel1Collapsed = false;
                    }

                    // load the spectra
                    foreach (IRRenderedSpectra spectrum in docAXDIR.RenderedSpectra)
                    {
                        // Rendered spectra follow the same copy rules as IR spectra, with two
                        // differences: their channels are rebuilt from the stored waveforms, and
                        // there is no AXD 1.0 deflection map step.
                        var s = new IRDocRenderedSpectra();

                        s.Label = spectrum.Label;
                        s.StartWavenumber = spectrum.StartWavenumber;
                        s.EndWavenumber = spectrum.EndWavenumber;
                        s.OffsetWavenumber = spectrum.OffsetWavenumber;
                        s.DataPoints = spectrum.DataPoints;
                        s.SampleSize = spectrum.SampleSize;
                        s.SampleRate = spectrum.SampleRate;
                        s.CoAverages = spectrum.CoAverages;
                        s.Location = spectrum.Location;

                        //copy background parameters
                        s.BackgroundID = spectrum.BackgroundID;
                        s.BackgroundFileName = spectrum.BackgroundFileName;
                        s.BackgroundOption = GetBackgroundOption(spectrum.BackgroundOption);

                        //copy additional parameters
                        s.Attenuation = spectrum.Attenuation;
                        s.BeamShapeFactor = spectrum.BeamShapeFactor;
                        s.RotaryPolarizerMotorPosition = spectrum.RotaryPolarizerMotorPosition;
                        s.TimeStamp = spectrum.TimeStamp;
                        s.Visible = spectrum.Visible;
                        s.AFMMode = spectrum.AFMMode;

                        s.PeakZero = spectrum.PeakZero;
                        s.PeakIZero = spectrum.PeakIZero;
                        if (spectrum.GenericZero == null)
                        {
                            s.GenericZero = new List<SpectrumChannelZero>();
                            s.GenericZero.Add(new SpectrumChannelZero("amplitude1") { Zero = spectrum.Lockin1AmpZero });
                            s.GenericZero.Add(new SpectrumChannelZero("amplitude2") { Zero = spectrum.Lockin2AmpZero });
                            s.GenericZero.Add(new SpectrumChannelZero("ampinst1") { Zero = spectrum.Lockin1RTAmpZero });
                            s.GenericZero.Add(new SpectrumChannelZero("ampinst2") { Zero = spectrum.Lockin2RTAmpZero });
                        }
                        else
                        {
                            s.GenericZero = ConvertRefOnly(spectrum.GenericZero);
                        }

                        if (spectrum.FreqWindowData != null && 0 < spectrum.FreqWindowData.Count)
                        {
                            s.FreqWindows = Convert(spectrum.FreqWindowData);
                        }
                        else
                        {

                            // This is for backwards compatibility with Analysis Studio version 2.x
                            s.FreqWindows = new List<SpectrumFrequencyWindowData>();
                            SpectrumFrequencyWindowData d = new SpectrumFrequencyWindowData();
                            d.AmpZero = spectrum.AmpZero;
                            d.RMSZero = spectrum.RMSZero;
                            d.FreqRMSZero = spectrum.FreqRMSZero;
                            d.FrequencySearchLocation = DataValue.Convert(spectrum.FrequencySearchLocation, Prefix.micro, Prefix.femto); //convert stored value from um to fm
                            d.FrequencySearchWidth = DataValue.Convert(spectrum.FrequencySearchWidth, Prefix.micro, Prefix.femto); //convert stored value from um to fm
                            s.FreqWindows.Add(d);
                        }

                        //copy DAQ Input Parameters
                        s.DigitalGain = spectrum.DigitalGain;
                        s.BandPassEnabled = spectrum.BandPassEnabled;
                        s.PowerMaximizerEnabled = spectrum.PowerMaximizerEnabled;

                        //copy Laser Parameters
                        s.Polarization = spectrum.Polarization;
                        s.PulseRate = spectrum.PulseRate;
                        s.DutyCycle = spectrum.DutyCycle;

                        //copy Stage Parameters
                        s.OAPFocusPos = spectrum.OAPFocusPos;
                        s.StageZPos = spectrum.StageZPos;

                        //copy IR Parameters
                        s.ProbePower = spectrum.ProbePower;
                        s.DetectorGain = spectrum.DetectorGain;

                        foreach (IRSpectraWaveform wfm in spectrum.DataChannels)
                        {
                            // CreateSpectraWaveform is given a null plot channel here, unlike the
                            // s-SNOM path below, which passes a resolved DataChannel.
                            s.Channels.Add(CreateSpectraWaveform(wfm, null));
                        }

                        // Uses the SpectraTreeAdd overload without a label argument; its result
                        // feeds ToDictionary as for IR spectra.
                        s.FreqWindowDictionary = ToDictionary(SpectraTreeAdd(s), spectrum.FreqWindowMap);
                    }

                    if (docAXDIR.PointSpectra.Count != 0)
                    {
                        splitContainer1.Panel1Collapsed = false;
                        splitContainer2.Panel1Collapsed = false;
                    }

                    // load the spectra
                    foreach (AXDSNOMSpectrum spectrum in docAXDIR.PointSpectra)
                    {
                        // Point s-SNOM spectrum: component channels must be filled first, because
                        // the later GetDataChannel lookups resolve signals against this spectrum.
                        var s = new SNOMSpectra();
                        // Null sources are dropped and Distinct removes repeated source entries.
                        // Enum.Parse throws when the stored LineType text is not a LineType name,
                        // and the outer catch then aborts the whole load.
                        s.ComponentChannels.AddRange(spectrum.DataSources.Where(c => c != null).Distinct().Select(
                            ch => new DataChannel()
                            {
                                DataSignal = ch.DataSignal,
                                Label = ch.Label,
                                Units = ch.Units,
                                Scale = ch.Scale,
                                Offset = ch.Offset,
                                Sensitivity =  ch.Sens,
                                SensitivityOffset = ch.SensOffset,
                                DisplaySigDigits = ch.SigDigits,
                                Color = ch.Color,
                                LineType = (LineType)Enum.Parse(typeof(LineType), ch.LineType),
                                HighPower4X = ch.HighPower
                            }));
                        s.Label = spectrum.Label;
                        s.Visible = spectrum.Visible;
                        s.DataPoints = spectrum.DataPoints;
                        s.WavenumberStartActual = spectrum.WavenumberStart;
                        s.WavenumberIncrActual = spectrum.WavenumberIncr;
                        s.Location = spectrum.Location;
                        s.TimeStamp = spectrum.TimeStamp;
                        s.LaserPower = spectrum.LaserPower;
                        s.RefArmPower = spectrum.RefArmPower;
                        s.Polarization = spectrum.Polarization;
                        s.OAPFocusPos = spectrum.OAPFocusPos;
                        // The acquisition channels are resolved through s.GetDataChannel, which is
                        // why this object is built only after ComponentChannels has been filled.
                        s.InterferogramParams = new InterferogramParameters()
                        {
                            SweepStart = spectrum.InterferogramParams.sweepStart,
                            SweepEnd = spectrum.InterferogramParams.sweepEnd,
                            SweepUnits = spectrum.InterferogramParams.sweepUnits,
                            SweepTime = spectrum.InterferogramParams.sweepTime,
                            AcquisitionPointCount = spectrum.InterferogramParams.acqPoints,
                            AcquisitionChannels = spectrum.InterferogramParams.DataSignals.Select(s.GetDataChannel).ToArray()
                        };
                        // A file without calculation parameters copies the live SNOM configuration
                        // and sets both ends to -1. The negative checks below then replace them
                        // with the measured data range.
                        if (spectrum.SpectrumCalculationParameters == null)
                        {
                            s.SpectrumCalculationParameters = new SnomSpectrumCalculationParameters(m_rtDirector.SNOM.Config.SpectrumCalculationParameters);
                            s.SpectrumCalculationParameters.WavenumberStart = -1.0;   // always use actual data range
                            s.SpectrumCalculationParameters.WavenumberEnd = -1.0;
                        }
                        else
                        {
                            s.SpectrumCalculationParameters = new SnomSpectrumCalculationParameters(spectrum.SpectrumCalculationParameters);
                        }

                        // A negative value acts as a sentinel for "use the actual range". For
                        // example, -1 with WavenumberStartActual 900 gives a start of 900.
                        if (s.SpectrumCalculationParameters.WavenumberStart < 0)
                        {
                            s.SpectrumCalculationParameters.WavenumberStart = s.WavenumberStartActual;
                        }
                        if (s.SpectrumCalculationParameters.WavenumberEnd < 0)
                        {
                            s.SpectrumCalculationParameters.WavenumberEnd = s.WavenumberEndActual;
                        }
                        // Zero is checked after the negative substitution. So a start of -1 whose
                        // actual start is also 0 ends up with the configured start value.
                        if (s.SpectrumCalculationParameters.WavenumberStart == 0)
                        {
                            // for interrupted experiments - old versions may not have saved the specific range used
                            s.SpectrumCalculationParameters.WavenumberStart = m_rtDirector.SNOM.Config.SpectrumCalculationParameters.WavenumberStart;
                        }
                        if (s.SpectrumCalculationParameters.WavenumberEnd == 0)
                        {
                            s.SpectrumCalculationParameters.WavenumberEnd = m_rtDirector.SNOM.Config.SpectrumCalculationParameters.WavenumberEnd;
                        }

                        s.IsBroadband = spectrum.InterferogramParams.isBroadband;
                        s.InterferogramIsBiDirectional = spectrum.InterferogramParams.biDirectional;
                        s.TestLocation = new TipLocation(spectrum.Location.X, spectrum.Location.Y);
                        // The reference location is optional and stays null when the file has
                        // none; the test location always comes from Location.
                        s.ReferenceLocation = spectrum.ReferenceLocation == null ? null :
                            new TipLocation(spectrum.ReferenceLocation.X, spectrum.ReferenceLocation.Y);
                        // Without ViewParams, raw spectra are hidden and the style defaults to
                        // MagnitudePhase.
                        s.ShowRawSpectra = spectrum.ViewParams != null && spectrum.ViewParams.ShowRawSpectra;
                        s.SpectrumStyle = spectrum.ViewParams == null ? SpectrumRepresentation.MagnitudePhase : (SpectrumRepresentation)spectrum.ViewParams.SpectrumStyle;
                        // Residuals are keyed by the resolved DataChannel, so two entries for the
                        // same channel leave only the later data.
                        s.RmsResiduals = new Dictionary<DataChannel, double[]>();
                        foreach (AXDChannelData acq in spectrum.RmsResiduals)
                        {
                            s.RmsResiduals[s.GetDataChannel(acq.acqChannel)] = acq.data;
                        }

                        // Every stored waveform must become an SNOMDocSpectraChannel. Any other
                        // result throws, and the outer catch aborts the load.
                        List<SNOMDocSpectraChannel> plottedChannels = new List<SNOMDocSpectraChannel>();
                        foreach (SNOMSpectraWaveform wfm in spectrum.DataChannels)
                        {
                            DataChannel plotChannel = s.GetDataChannel(wfm.DataChannel);
                            SNOMDocSpectraChannel sSpectraChannel = CreateSpectraWaveform(wfm, plotChannel) as SNOMDocSpectraChannel;
                            if (sSpectraChannel == null)
                            {
                                throw new Exception("s-SNOM document error.");
                            }
                            plottedChannels.Add(sSpectraChannel);

                            DataChannel srcChannel = s.GetDataChannel(sSpectraChannel.SourceDataSignal);
                            // Plots are routed by derived type and label. A Phase label containing
                            // "Ref" is tested first, then "Raw", then everything else goes to
                            // PhasePlots, so a label holding both words lands in the Ref
                            // dictionary. A Magnitude label without "Ref" goes to
                            // RawMagnitudePlots. Other derived types are not stored in any
                            // dictionary but still stay in plottedChannels. Each dictionary is
                            // keyed by source channel, so a later plot for the same channel
                            // replaces an earlier one.
                            switch (sSpectraChannel.PlotType)
                            {
                                case SNOMSpectraWaveform.DerivedType.Amplitude:
                                    s.AmplitudePlots[srcChannel] = sSpectraChannel.Plot;
                                    break;
                                case SNOMSpectraWaveform.DerivedType.Phase:
                                    if (sSpectraChannel.Label.Contains("Ref"))
                                    {
                                        s.RefPhasePlots[srcChannel] = sSpectraChannel.Plot;
                                    }
                                    else if (sSpectraChannel.Label.Contains("Raw"))
                                    {
                                        s.RawPhasePlots[srcChannel] = sSpectraChannel.Plot;
                                    }
                                    else
                                    {
                                        s.PhasePlots[srcChannel] = sSpectraChannel.Plot;
                                    }
                                    break;
                                case SNOMSpectraWaveform.DerivedType.Magnitude:
                                    if (sSpectraChannel.Label.Contains("Ref"))
                                    {
                                        s.RefMagnitudePlots[srcChannel] = sSpectraChannel.Plot;
                                    }
                                    else
                                    {
                                        s.RawMagnitudePlots[srcChannel] = sSpectraChannel.Plot;
                                    }
                                    break;
                            }
                        }

                        // Interferograms are grouped per channel and then keyed by wavenumber. For
                        // example, entries for channel A at 1000 and 1010 give TestData[A] two
                        // keys, and a repeated wavenumber overwrites the earlier data. A null or
                        // empty list leaves TestData unassigned.
                        if (spectrum.TestInterferograms != null && spectrum.TestInterferograms.Count > 0)
                        {
                            s.TestData = new Dictionary<DataChannel, Dictionary<double, double[]>>();
                            foreach (AXDSNOMInterferogram data in spectrum.TestInterferograms)
                            {
                                DataChannel dataChan = s.GetDataChannel(data.acqChannel);
                                if (!s.TestData.ContainsKey(dataChan))
                                {
                                    s.TestData[dataChan] = new Dictionary<double, double[]>();
                                }
                                s.TestData[dataChan][data.wavenumber] = data.data;
                            }
                        }
                        // Reference interferograms follow the same grouping as the test ones; a
                        // null or empty list leaves ReferenceData unassigned.
                        if (spectrum.RefInterferograms != null && spectrum.RefInterferograms.Count > 0)
                        {
                            s.ReferenceData = new Dictionary<DataChannel, Dictionary<double, double[]>>();
                            foreach (AXDSNOMInterferogram data in spectrum.RefInterferograms)
                            {
                                DataChannel dataChan = s.GetDataChannel(data.acqChannel);
                                if (!s.ReferenceData.ContainsKey(dataChan))
                                {
                                    s.ReferenceData[dataChan] = new Dictionary<double, double[]>();
                                }
                                s.ReferenceData[dataChan][data.wavenumber] = data.data;
                            }
                        }

                        // The spectrum enters the tree together with the plotted channels
                        // collected above.
                        SpectraTreeAdd(s,plottedChannels);
                    }

                    // Load Opus FTIR spectra
                    foreach (var spectrum in docAXDIR.OpusSpectra)
                    {
                        // Each Opus FTIR spectrum is wrapped and added to the tree with no further
                        // conversion.
                        SpectraTreeAdd(new OpusFtirSpectrum(spectrum));
                    }

                    // Select first spectrum in list
                    if (m_tvSpectra.Nodes.Count > 0)
                    {
                        // The first tree node is selected once every spectrum kind has been added,
                        // whichever kind it is.
                        m_tvSpectra.SelectedNode = m_tvSpectra.Nodes[0];
                    }

                    // A failure in the channel settings is only shown to the user, so unlike the
                    // surrounding steps it does not abort the load.
                    try
                    {
                        // load channel visibility
                        LoadSpectraChannelSettings(docAXDIR.SpectraChannelViews);
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Channel Load Error");
                    }

                    ctrlChannelVisibility.AXDMarkerChannels = docAXDIR.AFMMarkerChannels;
                }
                catch (Exception ex)
                {
                    throw new Exception("AXD Document format error", ex);
                }

                // See if we need to set the AFM tabs visibility;
                if (m_map.HeightMaps.Count > 0)
                {
                    ShowAFM = true;
                }
                // The map is reset and the spectra reloaded before Dirty is cleared, so the
                // freshly loaded document does not start out marked as modified.
                m_map.Reset();
                ReloadSpectra();
                Dirty = false;
            }
        }

        #endregion
        #region Export/Import/Bulk
        /// <summary>
        /// Writes the selected height map or spectra in a CSV format
        /// </summary>
        /// <param name="writer">The target writer</param>
        /// <param name="separator">The column separator character</param>
        /// <param name="includeColumnHeaders">When true, includes column headers</param>
        public override void ExportToCSV(TextWriter writer, char separator, bool includeColumnHeaders, ExportOption option, bool isRawData = false)
        {
            // A selected height map takes precedence over any spectra selection; isRawData only
            // reaches the spectra export.
            if (HasHeightMapSelected)
            {
                ExportHeightMapToCSV(writer, separator, includeColumnHeaders,option);
            }
            else
            {
                ExportSpectraToCSV(writer, separator, includeColumnHeaders, isRawData, option);
            }
        }

        public override void BulkExportToCSV(string folder, char separator, bool includeColumnHeaders, ExportOption option)
        {
            // Bulk export covers only the AFM map data held by m_map; spectra are not written.
            m_map.BulkToCSV(folder, separator, includeColumnHeaders, option);
        }
        #endregion
        #region Image Export
        public override Image ExportToImage(Image img)
        {
            // Exports the spectra plot at unit text scaling with axes shown.
            return ExportDataPlotToImage(img, 1.0f, true);
        }

        public override Image ExportDataPlotToImage(Image img, float textScaling, bool showAxes)
        {
            // With no image supplied, a bitmap the size of the spectra graph is created. Otherwise
            // drawing fills the caller's image at that image's size.
            if (img == null)
            {
                img = new Bitmap(m_graphSpectra.Width, m_graphSpectra.Height);
            }

            Rectangle rect = new Rectangle(0, 0, img.Width, img.Height);
            Graphics g = Graphics.FromImage(img);
            SolidBrush brush = new SolidBrush(Color.White);
            // The whole target is painted white first, so areas the graph does not cover export as
            // white.
            g.FillRectangle(brush, rect);

            // hide the cursor too (for the export image)
            bool showCursor = m_spectraCursor.Visible;
            m_spectraCursor.Visible = false;

            // Now export the data image after rendering it on the passed in graphics context
            //================================================================================
            m_graphSpectra.Draw(new NationalInstruments.UI.ComponentDrawArgs(g, rect), textScaling, showAxes);
            //================================================================================

            m_spectraCursor.Visible = showCursor;

            return img;
        }

        public override Image ExportAFMMapToImage(Size size)
        {
            // Default AFM export: markers shown, unit text scaling, colour bar included.
            return ExportAFMMapToImage(size, true, 1.0f, true);
        }

        public override Image ExportAFMMapToImage(Size size, bool showMarkers, float textScaling, bool includeColorbar)
        {
            // we need to do this explicitly because selected nodes are needed to decide which markers to show, and the 
            // spectra event has not been fired yet
            m_tvSpectra.CollectNodes(SignalTreeNodeType.SPECTRA);

            // When markers are not wanted, all are hidden for the render. UpdateMarkerVisibility
            // afterwards recomputes them from the freshly collected selection.
            if (!showMarkers)
            {
                HideAllMarkers();
            }

            // Export the AFM image after rendering it on the passed in graphics context
            //================================================================================
            Image img = m_map.ExportToImage(size, textScaling, includeColorbar);
            //================================================================================

            UpdateMarkerVisibility();

            return img;
        }
        #endregion
        #region Cut/Copy/Paste

        public override bool CanCut()
        {
            // Cut and copy are offered under the same condition: a spectra selection or an AFM
            // image selection.
            return IsSpectraSelected || IsAFMImageSelected;
        }

        public override bool CanCopy()
        {
            return IsSpectraSelected || IsAFMImageSelected;
        }

        /// <summary>
        /// Returns true when the source is a DocIR with copied or cut tree nodes, or a
        /// hyperspectral document with copied images or copied vertices, or any source with copied
        /// or cut images. A null source returns false.
        /// </summary>
        public override bool CanPaste(DocAXD srcDoc)
        {
            if (srcDoc != null)
            {
                if (srcDoc is DocIR)
                {
                    DocIR ir = (DocIR)srcDoc;
                    if (0 < ir.CopyNodes.Count || 0 < ir.CutNodes.Count)
                    {
                        return true;
                    }
                }
                else if (MainForm.IsWpfDoc(srcDoc, "AnalysisStudio.Hyperspectral.DocHyperspectral3"))
                {
                    if (srcDoc.CopyImages.Count > 0 || CopiedVertices() != null)
                    {
                        return true;
                    }
                }
                else if (MainForm.IsWpfDoc(srcDoc, "AnalysisStudio.Hyperspectral.DocHyperspectral3"))
                {
                    if (srcDoc.CopyImages.Count > 0 || CopiedVertices() != null)
                    {
                        return true;
                    }
                }

                int[] CopiedVertices() => (srcDoc as DocHyperspectral3).CopiedVertices(); // apart, so that Mono (no WPF to load DocHyperspectral3) still compiles this method

                // At present, this means we did a multiple-cut
                if (srcDoc.CopyImages.Count > 0 || srcDoc.CutImages.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

        public override bool CanDelete()
        {
            // A selected spectra node is tested before a selected height map; either one allows
            // delete.
            if (0 < m_tvSpectra.SelectedNodes.Count)
            {
                return true;
            }
            else if (m_map.HasHeightMapSelected)
            {
                return true;
            }
            return false;
        }

        public override void Cut()
        {
            // Cut marks the document modified as soon as it is called. Copy does not.
            Dirty = true;
            // Both node lists are cleared so that an earlier cut or copy does not linger. The
            // image lists are cleared only in the image branch, so a spectra cut leaves them as
            // they were.
            m_copyNodes.Clear();
            m_cutNodes.Clear();

            // A spectra selection takes precedence, so images are cut only when no spectra are
            // selected. The cut or copy event fires only when one of the two branches runs.
            if (IsSpectraSelected)
            {
                foreach (TreeNode node in m_tvSpectra.SelectedNodes)
                {
                    m_cutNodes.Add(node);
                }

                FireEditCut();
            }
            else if (IsAFMImageSelected)
            {
                CopyImages.Clear();
                CutImages.Clear();

                foreach (PlotObjectHeightMap image in SelectedImages)
                {
                    CutImages.Add(image);
                }

                FireEditCut();
            }
        }

        public override void Copy()
        {
            // Copy mirrors Cut without setting Dirty: node lists are always cleared, and image
            // lists only when images are being copied.
            m_copyNodes.Clear();
            m_cutNodes.Clear();

            if (IsSpectraSelected)
            {
                foreach (TreeNode node in m_tvSpectra.SelectedNodes)
                {
                    m_copyNodes.Add(node);
                }

                FireEditCopy();
            }
            else if (IsAFMImageSelected)
            {
                CopyImages.Clear();
                CutImages.Clear();

                foreach (PlotObjectHeightMap image in SelectedImages)
                {
                    CopyImages.Add(image);
                }

                FireEditCopy();
            }
        }

        #endregion

    }
}
