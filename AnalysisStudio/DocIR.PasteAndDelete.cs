/*
 * Implements the paste, delete and selection-query overrides of the IR document, plus the start of
 * a nanoIR spectrum acquisition. Paste brings in spectra tree nodes from a source IR document,
 * spectra for copied vertices of a hyperspectral document, or copied or cut height-map images, and
 * merges them into this document's spectra tree, channel legend and map. Delete sends a confirmed
 * removal either to the map's own selection or to the selected spectra tree nodes. DataBegin moves
 * itself onto the UI thread, builds a new IRDocSpectra from the current instrument settings,
 * resets per-channel acquisition counters and makes the new spectrum the current acquisition node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Lorvovia;
using Lorvovia.AXD;

using Lorvovia.Config;
using Lorvovia.Utilities;
using NationalInstruments.UI;
using AnalysisStudio.AFM;
using Lorvovia.Data;
using AnalysisStudio.Actuators;

using AnalysisStudio.NanoIR;
using AnalysisStudio.SNOM;
using AnalysisStudio.BroadbandFTIR;
using BFTIR = AnalysisStudio.BroadbandFTIR;
using static Lorvovia.Utilities.MessageBox;
using Lorvovia.AFMAutomation;
using Lorvovia.PlugIns;
using Lorvovia.Plot;

namespace AnalysisStudio
{
    public partial class DocIR : DocAXD, INanoIRConsumer, IPointSpectraConsumer, ISNOMConsumer, ISNOMBroadbandConsumer, BroadbandFTIR.IOpusDataConsumer
    {
        /// <summary>
        /// Only one source branch runs per call. When a DocIR source holds copied or cut nodes, the
        /// method returns before the image section, so images are pasted only when no nodes were
        /// pending.
        /// </summary>
        public override void Paste(DocAXD srcDoc)
        {
            if (srcDoc is DocIR)
            {
                DocIR docIr = (DocIR) srcDoc;
                // Copy wins over cut: if both collections are non-empty, the copy list is pasted
                // and the source's cut nodes are left untouched.
                bool m_copy = docIr.CopyNodes.Count > 0;
                bool m_cut = docIr.CutNodes.Count > 0;

                if (m_copy || m_cut)
                {
                    SignalNodeCollection list = m_copy ? docIr.CopyNodes : docIr.CutNodes;
                    foreach (TreeNode n in list)
                    {
                        // Each top-level node is cloned with the source document passed in, and
                        // the clone is appended at the root of this tree. A null clone is skipped.
                        TreeNode newNode = CloneTree(n, docIr);
                        if (newNode != null)
                        {
                            m_tvSpectra.Nodes.Add(newNode);
                        }
                    }

                    // Add everything in the legend
                    foreach (var child in
                        from x in
                            GetWaveformNodes(list).Where(king => king != null && king.Tag is WaveformPlot)
                        select (x.Tag as WaveformPlot))
                    {
                        if (child == null) continue;
                        string name = child.Tag as string;
                        Color lineColor = child.LineColor;
                        // The legend label comes from the plot's Y-axis caption if it has one,
                        // otherwise from the data channel named by the plot's Tag string.
                        string label = child.YAxis != null ? child.YAxis.Caption : GetDataChannel(name).Label;
                        // Cuts the label just before the last '(' so units are dropped: "Amplitude
                        // (mV)" becomes "Amplitude ", keeping the trailing space. A label that
                        // starts with '(' gives index 0 and is kept whole.
                        int index = label.LastIndexOf('(');
                        if (index > 0)
                        {
                            label = label.Substring(0, index);
                        }
                        ctrlChannelVisibility.AddChannel(label, name, lineColor, true);
                    }

                    if (m_cut)
                    {
                        // Cut semantics: the source nodes are deleted only after they have been
                        // cloned into this document.
                        docIr.Delete(docIr.CutNodes);
                    }

                    if (list.Count > 0)
                    {
                        splitContainer1.Panel1Collapsed = false;
                    }

                    // Empties the source's copy or cut collection, so a second paste of the same
                    // selection adds nothing.
                    list.Clear();
                    ReloadSpectra();   // refresh graph with new children charts
                    // The map is reset after the spectra reload so it is rebuilt with the pasted
                    // spectra in place.
                    m_map.Reset();
                    return;
                }
            }
            else if (MainForm.IsWpfDoc(srcDoc, "AnalysisStudio.Hyperspectral.DocHyperspectral3")) new Action(() => // apart, so that Mono (no WPF to load DocHyperspectral3) still compiles Paste
            {
                // The hyperspectral data channels are registered with the map first, before any
                // spectra are built from them.
                AnalysisStudio.Hyperspectral.DocHyperspectral3 docHyper = srcDoc as AnalysisStudio.Hyperspectral.DocHyperspectral3;

                // Add in the hyperspectral channels to this set
                foreach (DataChannel dataChannel in docHyper.HyperDataChannels)
                    m_map.AddChannel(dataChannel);

                // Copy whatever needs copying
                int[] copiedVertices = docHyper.CopiedVertices();
                // Nothing is added and nothing is reloaded when the hyperspectral document reports
                // no copied vertices.
                if (copiedVertices != null && copiedVertices.Count() != 0)
                {
                    AnalysisStudio.Hyperspectral.HyperspectraRange range = docHyper.Range;
                    for (int i = 0; i < copiedVertices.Count(); i++)
                    {
                        // Builds one rendered spectrum per copied vertex and per channel that has
                        // data there. Each spectrum is labelled by the vertex's position in the
                        // copied list (i + 1), not by the vertex value.
                        foreach (DataChannel channel in docHyper.GetChannels())
                        {
                            AnalysisStudio.Hyperspectral.HyperspectraData hData = docHyper.GetData(channel, copiedVertices[i]);
                            if (hData != null)
                            {
                                // channelCache holds each channel once; visibility registration
                                // runs on every spectrum.
                                if (!channelCache.Contains(channel))
                                {
                                    channelCache.Add(channel);
                                }
                                ctrlChannelVisibility.AddChannel(channel);

                                IRDocRenderedSpectra newSpectra = new IRDocRenderedSpectra();
                                newSpectra.Label = string.Format("Hyperspectral spectrum {0}", i + 1);
                                newSpectra.StartWavenumber = range.wnRange.Start;
                                newSpectra.EndWavenumber = range.wnRange.End;
                                newSpectra.DataPoints = range.wnRange.NumPoints;
                                newSpectra.SampleSize = range.wnRange.NumPoints;
                                // The sample rate is the reciprocal of the wavenumber step. For
                                // example, an increment of 2 cm⁻¹ gives 0.5.
                                newSpectra.SampleRate = 1.0 / range.wnRange.Increment;
                                // The spectrum is placed at the vertex's X/Y location with Z fixed
                                // at 0.
                                newSpectra.Location = new Position(hData.Location.X, hData.Location.Y, 0);
                                newSpectra.Visible = true;

                                IRDocRenderedSpectraChannel spectraChannel = CreateSpectraWaveform(range, channel, hData.Data);
                                spectraChannel.Plot.LineColor = Color.Black;
                                newSpectra.Channels.Add(spectraChannel);

                                SpectraTreeAdd(newSpectra);
                            }
                        }
                    }

                    if (m_tvSpectra.Nodes.Count > 0)
                    {
                        // Selects the first root node after adding so the tree always has a
                        // selection once spectra exist.
                        m_tvSpectra.SelectedNode = m_tvSpectra.Nodes[0];
                    }

                    if (copiedVertices.Count() > 0)
                    {
                        splitContainer1.Panel1Collapsed = false;
                    }

                    ReloadSpectra();   // refresh graph with new children charts
                }
            })();
            else if (MainForm.IsWpfDoc(srcDoc, "AnalysisStudio.Hyperspectral.DocHyperspectral3")) new Action(() => // apart, as above
            {
                // Runs the same hyperspectral import steps as the branch above: add the channels
                // to the map, build one black-line spectrum per copied vertex and channel, select
                // the first node and reload.
                AnalysisStudio.Hyperspectral.DocHyperspectral3 docHyper = srcDoc as AnalysisStudio.Hyperspectral.DocHyperspectral3;

                // Add in the hyperspectral channels to this set
                foreach (DataChannel dataChannel in docHyper.HyperDataChannels)
                    m_map.AddChannel(dataChannel);

                // Copy whatever needs copying
                int[] copiedVertices = docHyper.CopiedVertices();
                // Returns without changes when there are no copied vertices.
                if (copiedVertices != null && copiedVertices.Count() != 0)
                {
                    AnalysisStudio.Hyperspectral.HyperspectraRange range = docHyper.Range;
                    for (int i = 0; i < copiedVertices.Count(); i++)
                    {
                        foreach (DataChannel channel in docHyper.GetChannels())
                        {
                            AnalysisStudio.Hyperspectral.HyperspectraData hData = docHyper.GetData(channel, copiedVertices[i]);
                            if (hData != null)
                            {
                                if (!channelCache.Contains(channel))
                                {
                                    channelCache.Add(channel);
                                }
                                ctrlChannelVisibility.AddChannel(channel);

                                IRDocRenderedSpectra newSpectra = new IRDocRenderedSpectra();
                                newSpectra.Label = string.Format("Hyperspectral spectrum {0}", i + 1);
                                newSpectra.StartWavenumber = range.wnRange.Start;
                                newSpectra.EndWavenumber = range.wnRange.End;
                                newSpectra.DataPoints = range.wnRange.NumPoints;
                                newSpectra.SampleSize = range.wnRange.NumPoints;
                                // The rate is 1 / Increment, as in the branch above.
                                newSpectra.SampleRate = 1.0 / range.wnRange.Increment;
                                newSpectra.Location = new Position(hData.Location.X, hData.Location.Y, 0);
                                newSpectra.Visible = true;

                                IRDocRenderedSpectraChannel spectraChannel = CreateSpectraWaveform(range, channel, hData.Data);
                                spectraChannel.Plot.LineColor = Color.Black;
                                newSpectra.Channels.Add(spectraChannel);

                                SpectraTreeAdd(newSpectra);
                            }
                        }
                    }

                    if (m_tvSpectra.Nodes.Count > 0)
                    {
                        m_tvSpectra.SelectedNode = m_tvSpectra.Nodes[0];
                    }

                    if (copiedVertices.Count() > 0)
                    {
                        splitContainer1.Panel1Collapsed = false;
                    }

                    ReloadSpectra();   // refresh graph with new children charts
                }
            })();

            // handle images
            List<PlotObjectHeightMap> images = srcDoc.CopyImages.Count > 0 ? srcDoc.CopyImages : srcDoc.CutImages;
            if (images.Count > 0)
            {
                foreach (PlotObjectHeightMap img in images)
                {
                    // Each image is duplicated, and the copy gets a fresh timestamp and a "Copy
                    // of" label, so the source image object is not shared.
                    PlotObjectHeightMap dupImage = (PlotObjectHeightMap)img.Duplicate();

                    dupImage.TimeStamp = DateTime.Now;
                    dupImage.Label = "Copy of " + img.Label;

                    // Colours are applied to the duplicate before it is added to the map.
                    m_map.UpdateColors(dupImage);

                    m_map.AddMap(dupImage);

                    // Collects the indexes of maps whose selected data type matches the pasted
                    // image. For example, with map types [Height, Phase, Phase] and a Phase image
                    // the result is [1, 2], and map 1 is chosen.
                    int[] colIndex = m_map.m_maps.Select((x, i) => string.Equals(x.SelectedDataType, dupImage.DataType) ? i : -1).Where(i => i >= 0).ToArray();
                    int colChannel = 0; //default to the first map if none shows the given type
                    if (colIndex.Length > 0)
                    {
                        colChannel = colIndex.First();
                    }
                    // Whichever map is chosen, it is switched to the pasted image's data type
                    // before being shown. With no match, map 0 is retargeted.
                    m_map.m_maps[colChannel].SelectedDataType = dupImage.DataType;
                    m_map.ShowMap(colChannel, true);
                    this.ShowAFM = true; // show AFM (if it exists)
                }
                // Called after every pasted image has been added. In this class the override
                // removes the cut images from the map and empties CutImages; a copy-only paste has
                // an empty cut list at that point.
                srcDoc.DeleteCutImages();
            }
        }

        /// <summary>
        /// The map selection takes priority: when the map can delete, spectra tree nodes are never
        /// touched in that call. Both paths ask for confirmation first.
        /// </summary>
        public override void Delete()
        {
            if (m_map.CanDelete)
            {
                DialogResult res = Lorvovia.Utilities.MessageBox.Forms.ShowMessage("Are you sure you want to delete the selected data?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                // Proceeds for any answer other than Cancel, Abort or No, which with Yes/No
                // buttons means Yes.
                if (res != DialogResult.Cancel && res != DialogResult.Abort && res != DialogResult.No)
                {
                    m_map.Delete();
                    return;
                }
            }
            else
            {
                if (CanDelete())
                {
                    DialogResult res = Lorvovia.Utilities.MessageBox.Forms.ShowMessage("Are you sure you want to delete the selected data?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (res != DialogResult.Cancel && res != DialogResult.Abort && res != DialogResult.No)
                    {
                        // The document is marked dirty as soon as deletion is confirmed, even if
                        // no tree nodes turn out to be selected.
                        Dirty = true;

                        if (m_tvSpectra.SelectedNodes.Count > 0)
                        {
                            Delete(m_tvSpectra.SelectedNodes);
                        }

                        // After removal the selection, property grid and graph are cleared and
                        // redrawn so nothing still points at deleted nodes.
                        m_tvSpectra.SelectedNodes.Clear();
                        ClearPropertyView();
                        ReloadSpectra();
                    }
                }
            }
        }

        public override void DeleteCutImages()
        {
            // Removes the cut images from the map first, then empties the list so the same images
            // are not deleted twice.
            m_map.DeleteImages(CutImages);
            CutImages.Clear();
        }

        public override bool HasSelection()
        {
            // True if either spectra or a height map is selected.
            return HasSpectraSelection || HasHeightMapSelected;
        }

        public override bool Any1D()
        {
            // "1D" here means selected spectra tree nodes.
            return m_tvSpectra.SelectedNodes.Count > 0;
        }

        public override bool Any2D()
        {
            // "2D" here means selected height maps in the map control.
            return m_map.m_selectedHeightMaps.Count > 0;
        }

        public override int SelectedCount()
        {
            // The total counts spectra nodes and height maps together, so selecting one of each
            // gives 2.
            return m_tvSpectra.SelectedNodes.Count + m_map.m_selectedHeightMaps.Count;
        }

        /// <summary>
        /// When the property in the property grid is modified
        /// </summary>
        public override void PropertyValueModify(object s, PropertyValueChangedEventArgs e)
        {
            // Only a colour change made in a waveform property view is passed on. It recolours the
            // map marker keyed by the spectra node's Name. Other property edits and other views
            // are ignored here.
            if (s is WaveformPropertyView)
            {
                TreeNode spectraNode = (s as WaveformPropertyView).GetPlotNode();
                if (e.ChangedItem.Label == "Color")
                {
                    if (e.ChangedItem.Value is System.Drawing.Color)
                    {
                        m_map.UpdateMarkerColor(spectraNode.Name, (Color)e.ChangedItem.Value);
                    }
                }
            }
        }

        #region INanoIRConsumer Members

        void INanoIRConsumer.ReceiveHSCaptureData(int sweepNumber, HSCaptureChannel acqChannel, double[] data, double wavenumber, double irPower)
        {
            // the document plots spectra (ReceiveData); high-speed capture traces are not part of them
        }

        /// <summary>
        /// May be called from an acquisition thread. The call is re-run on the UI thread, and any
        /// exception there is captured and rethrown on the calling thread so the caller still sees
        /// the failure.
        /// </summary>
        void INanoIRConsumer.DataBegin(double startWaveNum, double endWaveNum, int numPts, int coavgSpectraCount, double irPower, IEnumerable<DataChannel> acqChannels)
        {
            if (InvokeRequired)
            {
                Exception ex1 = null;
                Invoke(new Action(() =>
                {
                    try
                    {
                        ((INanoIRConsumer) this).DataBegin(startWaveNum, endWaveNum, numPts, coavgSpectraCount, irPower, acqChannels);
                    }
                    catch (Exception ex2)
                    {
                        ex1 = ex2;
                    }
                }));

                if (ex1 != null)
                    throw ex1;

                return;
            }

            Dirty = true;

            // Both split panels are expanded so the spectra tree and graph are visible during
            // acquisition.
            splitContainer1.Panel1Collapsed = false;
            splitContainer2.Panel1Collapsed = false;

            // clear previous display
            foreach (WaveformPlot plot in m_graphSpectra.Plots)
                plot.Visible = false;

            foreach (Axis axis in m_graphSpectra.YAxes)
                axis.Visible = false;

            // A deflection map exists only when a high-speed Deflection channel is being acquired.
            // Its size uses the configured sample size, and its data type comes from the first
            // matching channel.
            MapData defl = null;

            IEnumerable<DataChannel> hsCaptures = acqChannels.Where(ch => ch is HSDataChannel && ((HSDataChannel)ch).HSChannel == HSCaptureChannel.Deflection);
            if (hsCaptures != null && hsCaptures.Count() > 0)
            {
                defl = CreateSpectraChannelMap(startWaveNum, endWaveNum, numPts, m_rtDirector.NanoIR.IR6455Config.SampleSize);
                defl.DataType = hsCaptures.First().DataSignal;
            }

            MapData deflFFT = null;
            IEnumerable<DataChannel> hsCapturesFFT = acqChannels.Where(ch => ch is HSDataChannel && ((HSDataChannel)ch).HSChannel == HSCaptureChannel.DeflectionFFT);
            if (hsCapturesFFT != null && hsCapturesFFT.Count() > 0)
            {
                // The FFT map is created with fixed dimensions of 2 and 2, not the spectrum's
                // point count.
                deflFFT = CreateSpectraChannelMap(startWaveNum, endWaveNum, 2, 2);
                deflFFT.DataType = hsCapturesFFT.First().DataSignal;
            }

            if (m_rtDirector.NanoIR.IRBackground != null)
            {
                AddBackground(m_rtDirector.NanoIR.IRBackground);
            }

            // IRDocSpectra holds the new acquisition's settings and buffers. It becomes
            // m_acqSpectra only after every field below is filled in.
            IRDocSpectra acqSpectra = new IRDocSpectra()
            {
                DataPoints = numPts,
                coavgSpectraCount = coavgSpectraCount
            };
            acqSpectra.SampleSize = m_rtDirector.NanoIR.IR6455Config.SampleSize;
            acqSpectra.SampleRate = m_rtDirector.NanoIR.IR6455Config.SampleRateValue();

            // Non-Mirage systems record the configured co-averages. Mirage records 0 and instead
            // stores the probe attenuator label and the first IR detector's gain label, when
            // present.
            if (!m_rtDirector.NanoIR.IsMirage)
            {
                acqSpectra.CoAverages = m_rtDirector.NanoIR.IRCoAverages;
            }
            else
            {
                acqSpectra.CoAverages = 0;
                if (m_rtDirector.Actuators.ProbeAttenuator != null)
                    acqSpectra.ProbePower = m_rtDirector.Actuators.ProbeAttenuator.Label;

                if (m_rtDirector.NanoIR.IRDetector != null && m_rtDirector.NanoIR.IRDetector.FirstOrDefault() != null)
                {
                    acqSpectra.DetectorGain = m_rtDirector.NanoIR.IRDetector.FirstOrDefault().Label;
                }
            }

            double waveNumOffset = 0.0;

            // On Mirage the configured offset is added to both ends of the range and kept
            // separately. For example, 1000–1800 with an offset of 2 is stored as 1002–1802 with
            // OffsetWavenumber 2.
            if (m_rtDirector.NanoIR.IsMirage)
            {
                waveNumOffset = ConfigFile<ConfigFileMirage>.Config.Settings.WavenumberOffset;
                startWaveNum += waveNumOffset;
                endWaveNum += waveNumOffset;
            }

            // set waveNumbers
            acqSpectra.StartWavenumber = startWaveNum;
            acqSpectra.EndWavenumber = endWaveNum;
            acqSpectra.OffsetWavenumber = waveNumOffset;

            // set map associations
            Location loc = m_rtDirector.AFM.GetAbsoluteProbeLocation();
            acqSpectra.Location.X = loc.X;
            acqSpectra.Location.Y = loc.Y;
            acqSpectra.DeflectionMap = defl;
            acqSpectra.FFTMap = deflFFT;

            // set descriptive parameters
            acqSpectra.AFMMode = m_rtDirector.AFM.AFMMode;
            acqSpectra.BackgroundID = m_rtDirector.NanoIR.IRBackground == null ? string.Empty : m_rtDirector.NanoIR.IRBackground.ID;
            acqSpectra.BackgroundOption = ConfigFile<ConfigFileNanoIR>.Config.backgroundOption;
            acqSpectra.BackgroundFileName = m_rtDirector.NanoIR.IRBackground == null ? string.Empty : m_rtDirector.NanoIR.IRBackground.FileName;
            acqSpectra.Attenuation = new double[numPts];
            acqSpectra.BeamShapeFactor = new double[numPts];

            acqSpectra.DigitalGain = m_rtDirector.NanoIR.IRDeflGain;
            acqSpectra.BandPassEnabled = m_rtDirector.NanoIR.BandPassEnabled;
            acqSpectra.PowerMaximizerEnabled = m_rtDirector.NanoIR.PowerMaximizerEnabled;

            // Plug-in channels are attached only when a deflection map exists; otherwise the
            // spectrum gets an empty channel collection.
            acqSpectra.Channels = acqSpectra.DeflectionMap == null ? new AXDCollection<PlugInDataChain>() : m_rtDirector.NanoIR.IRDefaultChannels;

            // Laser digital gain lookup
            if (m_rtDirector.NanoIR.IRLaser != null && m_rtDirector.NanoIR.IRLaser.ActiveStages != null && m_rtDirector.NanoIR.IRLaser.ActiveStages.Any())
            {
                // The scan direction decides how stage boundaries are read. Ascending scans sort
                // stages by range minimum; descending scans sort by range maximum in reverse.
                bool gsPos = endWaveNum > startWaveNum;
                double gsScalar = 1.0;
                int gsIndex = 0;
                List<Tuple<double, double>> setpoints = new List<Tuple<double, double>>();
                if (gsPos)
                {
                    double scale = 1.0;
                    foreach (var tup in m_rtDirector.NanoIR.IRLaser.ActiveStages.OrderBy(item => item.WavenumberRange.Min).Select(item => new Tuple<double, double>(item.WavenumberRange.Min, item.GainScalar)))
                    {
                        // Keeps only the stages where the gain scalar changes, starting from 1.0.
                        // For example, sorted stages (1000, 1.0), (1500, 2.0), (1800, 2.0), (2000,
                        // 0.5) give the setpoints (1500, 2.0) and (2000, 0.5).
                        if (tup.Item2 != scale)
                        {
                            setpoints.Add(tup);
                            scale = tup.Item2;
                        }
                    }
                }
                else
                {
                    double scale = 1.0;
                    foreach (var tup in m_rtDirector.NanoIR.IRLaser.ActiveStages.OrderByDescending(item => item.WavenumberRange.Max).Select(item => new Tuple<double, double>(item.WavenumberRange.Max, item.GainScalar)))
                    {
                        if (tup.Item2 != scale)
                        {
                            setpoints.Add(tup);
                            scale = tup.Item2;
                        }
                    }
                }

                Tuple<double, double>[] gsTable = setpoints.ToArray();
                // If every stage has scalar 1.0, the table is empty and laserDigitalGainScalar is
                // not assigned here.
                if (gsTable.Any())
                {
                    // With a single setpoint, that scalar is returned for every wavenumber,
                    // including ones before its boundary.
                    if (1 == gsTable.Length)
                    {
                        gsScalar = gsTable.First().Item2;
                        acqSpectra.laserDigitalGainScalar = (wn => gsScalar);
                    }
                    else
                    {
                        // A step lookup whose state (gsIndex, gsScalar) lives in the closure and
                        // only moves forward. Calls must therefore come in scan order. With the
                        // example table, an ascending scan returns 1.0 at 1200, 2.0 at 1600 and
                        // 0.5 at 2100.
                        acqSpectra.laserDigitalGainScalar = (wn =>
                        {
                            if (gsPos)
                            {
                                while ((gsIndex < gsTable.Length) && (gsTable[gsIndex].Item1 <= wn))
                                {
                                    gsScalar = gsTable[gsIndex++].Item2;
                                }
                            }
                            else
                            {
                                while ((gsIndex < gsTable.Length) && (gsTable[gsIndex].Item1 >= wn))
                                {
                                    gsScalar = gsTable[gsIndex++].Item2;
                                }
                            }
                            return gsScalar;
                        });
                    }
                }
            }

            if (!m_rtDirector.NanoIR.IsMirage)
            {
                // Frequency search windows are copied from the nanoIR controls on non-Mirage
                // systems only.
                acqSpectra.FreqWindows = Program.TheMainForm.GetNanoIRControls().FrequencySearchWindows.ConvertAll(fsw => new SpectrumFrequencyWindowData(fsw.Center, fsw.Width));
            }

            // The optional hardware fields stay null when the feature is disabled or unsupported,
            // so saved spectra can tell "absent" apart from a zero value.
            acqSpectra.Polarization = m_rtManagerActuators.IRRotaryPolarizerEnabled ? (double?)(m_rtDirector.NanoIR.RotaryPolarization) : null;
            acqSpectra.RotaryPolarizerMotorPosition = m_rtManagerActuators.IRRotaryPolarizerEnabled ? new double[numPts] : null;
            acqSpectra.PulseRate = !m_rtDirector.NanoIR.IRSupportsPulseRate ? (double?)null : m_rtDirector.NanoIR.PulseRate;

            acqSpectra.DutyCycle = !m_rtDirector.NanoIR.IRSupportsDutyCycle ? (double?)null : m_rtDirector.NanoIR.DutyCycle;

            acqSpectra.PulseWidth = !m_rtDirector.NanoIR.IRSupportsPulseWidth ? (double?)null : m_rtDirector.NanoIR.PulseWidth;

            acqSpectra.OAPFocusPos = !m_rtManagerActuators.IRHasOAPFocus ? (double?)null : m_rtManagerActuators.IROAPFocusGetDisplayValue();
            acqSpectra.StageZPos = !m_rtDirector.AFM.Hardware.HasMotorStage || m_rtDirector.AFM.Stage == null ? (double?)null : m_rtDirector.AFM.Stage.GetPositionZ();
            // One zero-offset record is made per acquired channel. ZI and compound channels are
            // subscribed here.
            acqSpectra.GenericZero = acqChannels.Select(x => new SpectrumChannelZero(x)).ToList();
            foreach (var zero in acqSpectra.GenericZero)
            {
                ZIChannel zi = zero.Channel as ZIChannel;
                if (zi != null)
                    zi.Subscribe();

                CompoundChannel compound = zero.Channel as CompoundChannel;
                if (compound != null)
                    compound.Subscribe();
            }

            // Every point starts with the same attenuation, the IR power passed in.
            if (acqSpectra.Attenuation != null)
                for (int wavenum = 0; wavenum < acqSpectra.Attenuation.Length; wavenum++)
                    acqSpectra.Attenuation[wavenum] = irPower;

            // The beam-shape and polarizer loops convert point indexes to wavenumbers. This relies
            // on the start and end wavenumbers, including any Mirage offset, already being set
            // above.
            if (acqSpectra.BeamShapeFactor != null && m_rtDirector.NanoIR.IRLaser != null)
                for (int wavenum = 0; wavenum < numPts; wavenum++)
                    acqSpectra.BeamShapeFactor[wavenum] = m_rtDirector.NanoIR.IRLaser.LaserCtrl.GetBeamShapeFactor(acqSpectra.IndexToWavenum(wavenum));

            if (acqSpectra.RotaryPolarizerMotorPosition != null)
                for (int wavenum = 0; wavenum < numPts; wavenum++)
                    acqSpectra.RotaryPolarizerMotorPosition[wavenum] = m_rtManagerActuators.IRGetRotaryPolarizerPosition(m_rtDirector.NanoIR.RotaryPolarization, irPower, acqSpectra.IndexToWavenum(wavenum));

            acqSpectra.Dirty = true;
            m_acqSpectra = acqSpectra;

            // reset acquisition counters
            pointsAcquired.Clear();
            currentCoAvgIndex.Clear();
            foreach (DataChannel ch in acqChannels)
            {
                pointsAcquired[ch] = 0;
                currentCoAvgIndex[ch] = 0;
            }

            m_acqDataPoints = 0;
            ResetAcqZeroOffsets();
            // The acquisition node is added to the tree and selected before the tree is disabled,
            // so it stays highlighted while the user cannot change the selection.
            m_acqNode = SpectraTreeAdd(acqSpectra);

            m_tvSpectra.SelectNode(m_acqNode);
            ClearPropertyView();
            m_tvSpectra.Enabled = false;
        }

        #endregion
    }
}
