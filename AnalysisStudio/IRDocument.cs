/*
 * Rebuilds the spectra graph from the spectra tree and supplies the scaling, axis and table
 * helpers it depends on. ReloadSpectra hides every Y axis and brackets its work in a graph update.
 * It then either toggles the plots under m_acqNode or hands each spectrum node to the LoadSpectrum
 * overload for its tag type, and finally autoscales. Only the IRDocSpectra overload recomputes
 * data: when the spectrum's Dirty flag is set, it rebuilds each channel from the deflection map
 * with background, attenuation and beam-shape factors. MakeSpectraDirty sets that flag so the next
 * reload recomputes. Every overload applies one visibility rule, and CheckForUnneededAxes then
 * turns off axes whose plots are all hidden.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Lorvovia;
using Lorvovia.AXD;
using Lorvovia.Data;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Utilities;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Lorvovia.Controls;
using Lorvovia.Config;
using AnalysisStudio.Controls;
using AnalysisStudio.NanoIR;
using NationalInstruments.Analysis.Dsp;
using AnalysisStudio.SNOM;
using AnalysisStudio.BroadbandFTIR;
using AnalysisStudio.Document.Calibration;
using AnalysisStudio.Document;

namespace AnalysisStudio
{
    public partial class DocIR : DocAXD, INanoIRConsumer, IPointSpectraConsumer, ISNOMConsumer, ISNOMBroadbandConsumer, IOpusDataConsumer
    {
        /// <summary>
        /// Sets the document Dirty flag and the Dirty flag of each top-level SPECTRA node's
        /// IRDocSpectra, so the next LoadSpectrum rebuilds its points from the deflection map.
        /// Rendered, SNOM and Opus spectra carry no such flag here and are untouched.
        /// </summary>
        private void MakeSpectraDirty()
        {
            base.Dirty = true;

            foreach (TreeNode node in m_tvSpectra.Nodes)
            {
                if (GetNodeType(node) == SignalTreeNodeType.SPECTRA)
                {
                    // The as-cast yields null when a SPECTRA node is tagged with some other type,
                    // and such nodes are skipped.
                    IRDocSpectra sp = node.Tag as IRDocSpectra;
                    if (null != sp)
                    {
                        sp.Dirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reloads all spectra from the spectra list
        /// </summary>
        private void ReloadSpectra()
        {
            // The finally block runs EndUpdate even when LoadSpectrum throws (for example when no
            // background is found), so the graph is never left in update mode.
            m_graphSpectra.BeginUpdate();
            try
            {
                // Hide all axes before loading spectra
                foreach (YAxis axis in m_graphSpectra.YAxes)
                {
                    // Axes start hidden, and each visible plot switches its own axis back on, so
                    // an axis ends visible only if at least one of its plots is shown.
                    axis.Visible = false;
                }

                // Create each spectrum
                if (null != m_acqNode)
                {
                    // When loading a new document, the spectra node is not set until after this
                    // function is executed.  This means all available plots are loaded, as
                    // it is expected that all needed plots were created at load time.
                    foreach (TreeNode childNode in m_acqNode.Nodes)
                    {
                        // Assumes every spectra-channel child is tagged with a WaveformPlot whose
                        // own Tag is the channel's data signal string.
                        if (IsSpectraChannel(childNode))
                        {
                            WaveformPlot p = childNode.Tag as WaveformPlot;
                            string sig = p.Tag as string;
                            p.Visible = IsChannelVisible(sig);
                            // The OR only ever turns an axis on, so a hidden plot cannot switch
                            // off an axis that another plot sharing it has already made visible.
                            p.YAxis.Visible |= p.Visible;
                        }
                    }
                }
                else
                {
                    // If the spectra node is set, we are not loading a fresh document
                    foreach (TreeNode node in m_tvSpectra.Nodes)
                    {
                        // Each spectrum node is dispatched by tag type; nodes that fail IsSpectra
                        // are not touched.
                        if (IsSpectra(node))
                        {
                            LoadSpectrum(node);
                        }
                    }
                }

                // Autoscaling runs after all plots are updated, so the ranges reflect the final
                // visible data.
                AutoScaleSpectraAxis();
                m_gbBackgroundOptions.Visible = false;
            }
            finally
            {
                m_graphSpectra.EndUpdate();
            }
        }

        private void LoadSpectrum(TreeNode spectrumNode)
        {
            // Spectrum nodes are greyed in the tree when unchecked; their channel nodes are
            // coloured separately by the overloads.
            spectrumNode.ForeColor = spectrumNode.Checked ? Color.Black : Color.LightGray;

            // Find the actual spectrum object and load based upon its type
            object obj = spectrumNode.Tag;
            // A tag matching none of the four types gets only the tree colour change above and no
            // plot updates.
            if (obj is IRDocSpectra)
            {
                LoadSpectrum(obj as IRDocSpectra, spectrumNode);
            }
            else if (obj is IRDocRenderedSpectra)
            {
                LoadSpectrum(obj as IRDocRenderedSpectra, spectrumNode);
            }
            else if (obj is SNOMSpectra)
            {
                LoadSpectrum(obj as SNOMSpectra, spectrumNode);
            }
            else if (obj is OpusFtirSpectrum)
            {
                LoadSpectrum(obj as OpusFtirSpectrum, spectrumNode);
            }
        }

        /// <summary>
        /// Recomputes an IR spectrum's channel plots when it is dirty, then applies the shared
        /// visibility rule to each SPECTRACHANNEL child and clears the dirty flag.
        /// </summary>
        private void LoadSpectrum(IRDocSpectra spectrum, TreeNode spectrumNode)
        {
            // Each GenericZero entry whose channel implements IDisposable is disposed on every
            // call, before any background lookup that could throw.
            foreach (var z in spectrum.GenericZero)
            {
                (z.Channel as IDisposable)?.Dispose();
            }
            IRBackground background;

            // With backgrounds Off a fresh IRBackground is used. Otherwise the spectrum's
            // BackgroundID is looked up in m_backgrounds, and a missing ID leads to the exception
            // below.
            if (ConfigFileNanoIR.BackgroundOption.Off == ConfigFileNanoIR.Config.backgroundOption)
            {
                background = new IRBackground();
            }
            else
            {
               background = GetBackground(spectrum.BackgroundID);
            }
            
            if ( background == null )
            {
                // This exception stops the reload for all remaining spectra, since ReloadSpectra
                // does not catch it.
                throw new Exception("No spectrum background was found.");
            }

            if ( ConfigFileNanoIR.BackgroundOption.Smoothed == ConfigFileNanoIR.Config.backgroundOption )
            {
                // In Smoothed mode the looked-up background is replaced by a smoothed one before
                // any per-point scale is read.
                background = CreateSmoothBackground(background);   
            }

            foreach (TreeNode node in spectrumNode.Nodes)
            {
                // Only SPECTRACHANNEL children are processed; any other child node type is skipped
                // entirely.
                if (GetNodeType(node) == SignalTreeNodeType.SPECTRACHANNEL)
                {
                    WaveformPlot pl = (WaveformPlot)node.Tag;

                    string channel = (string)pl.Tag;

                    // When the spectrum is not dirty, the plot keeps its current data and only its
                    // visibility is updated.
                    if (spectrum.Dirty)
                    {
                        if (null != spectrum.DeflectionMap)
                        {
                            // The map must hold at least DataPoints rows of Columns values; one
                            // reusable line buffer receives each row in turn.
                            double[] spectraData = new double[spectrum.DataPoints];
                            int columns = spectrum.DeflectionMap.Columns;
                            double[] line = new double[columns];
                            float[] allData = spectrum.DeflectionMap.Data;
                            for (int y = 0; y < spectrum.DataPoints; y++)
                            {
                                // Rows are read from the end of the map, so point 0 comes from the
                                // last stored row. With 3 rows of 4 columns (12 values), y=0
                                // starts at 8, y=1 at 4, and y=2 at 0.
                                int start = allData.Length - ((y + 1) * columns);
                                for (int i = 0; i < columns; ++i)
                                    line[i] = allData[start + i];

                                // The background factor is read at this point's wavenumber only
                                // for channels that need background scaling; otherwise it is 1.0.
                                double background_scale = DataChannels.IR.ChannelRequiresBackgroundScale(channel) ? background.Scale(spectrum.IndexToWavenum(y)) : 1.0;
                                double attenuationScale = AttenuationScale(spectrum.Attenuation, y);

                                // Frequency-window entries are keyed by the channel's tree node.
                                // Background and attenuation are passed as 1.0 here (NaN
                                // propagates a missing background), so scaling is applied
                                // afterwards for the channels that need it.
                                if (spectrum.FreqWindowDictionary.ContainsKey(node))
                                {
                                    SpectrumFrequencyWindowData freqWindowData = spectrum.FreqWindowDictionary[node];
                                    spectraData[y] = CalculateSpectrumValue(line, channel, spectrum, (double.IsNaN(background_scale)) ? double.NaN : 1.0, 1.0, freqWindowData);
                                }
                                else
                                {
                                    // legacy upgrade files before implementing new freq window
                                    if (channel == "attenuation")
                                    {
                                        // Plots the raw attenuation value at this index, or 1.0
                                        // when the table is null or too short.
                                        spectraData[y] = Attenuation(spectrum.Attenuation, y);
                                    }
                                    else if (channel == "background")
                                    {
                                        // Plots the inverse background factor, so a scale of 0.5
                                        // is drawn as 2.0.
                                        spectraData[y] = 1.0 / background_scale;
                                    }
                                    else if (channel == "ringpeaktopeak")
                                    {
                                        // Files without per-node windows fall back to the
                                        // spectrum's first frequency window for this channel.
                                        spectraData[y] = CalculateSpectrumValue(line, channel, spectrum, (double.IsNaN(background_scale)) ? double.NaN : 1.0, 1.0, spectrum.FreqWindows[0]);
                                    }
                                    else
                                    {
                                        // Other legacy channels keep whatever value the plot
                                        // already holds at this index.
                                        spectraData[y] = pl.GetYData()[y];
                                    }
                                }
                            }

                            // Only these four channel IDs get the post-processing below; any other
                            // channel is plotted exactly as computed in the loop.
                            if ("ringfreqamplitude" == channel || "ringpeaktopeak" == channel || "peakofintegral" == channel || "rms" == channel)
                            {
                                for (int y = 0; y < spectraData.Length; ++y)
                                {
                                    // divide out the attenuation
                                    spectraData[y] *= Math.Abs(AttenuationScale(spectrum.Attenuation, y));
                                }
                                // also divide out the background
                                IRBackground touse_background = (ConfigFileNanoIR.BackgroundOption.BeamShapeIntegral == ConfigFileNanoIR.Config.backgroundOption) ? CreateCorrelatedBackground(background, spectraData) : background;

                                // With backgrounds Off no background factor is applied at all,
                                // even though a default IRBackground was created above.
                                if (ConfigFileNanoIR.BackgroundOption.Off != ConfigFileNanoIR.Config.backgroundOption)
                                {
                                    for (int y = 0; y < spectraData.Length; ++y)
                                    {
                                        spectraData[y] *= DataChannels.IR.ChannelRequiresBackgroundScale(channel) ? touse_background.Scale(spectrum.IndexToWavenum(y)) : 1.0;
                                    }
                                }

                                if (ConfigFileNanoIR.BackgroundOption.BeamShapeIntegral == ConfigFileNanoIR.Config.backgroundOption)
                                {
                                    for (int y = 0; y < spectraData.Length; ++y)
                                    {
                                        // The beam-shape factor falls back to 1.0 for indices
                                        // beyond the table or when the table is null.
                                        spectraData[y] *= BeamShapeFactor(spectrum.BeamShapeFactor, y);
                                    }
                                }
                            }

                            pl.PlotY(spectraData);
                        }
                        else
                        {
                            // With no deflection map the existing data is replotted unchanged.
                            pl.PlotY(pl.GetYData());
                        }
                    }

                    // Set the color of the deflection node in the tree
                    if (node.Checked && node.Parent.Checked && IsChannelVisible(channel))
                    {
                        // A channel is shown only when its node, its parent spectrum node and its
                        // channel-visibility setting are all on. Hiding a plot leaves its axis for
                        // CheckForUnneededAxes to decide.
                        pl.YAxis.Visible = true;
                        pl.Visible = true;
                        node.ForeColor = Color.Black;
                    }
                    else
                    {
                        pl.Visible = false;
                        node.ForeColor = Color.LightGray;
                    }

                    // Update the point marker visibility
                    UpdateMarkerVisibility(node);
                    // Runs per channel so the axis is re-evaluated against every plot of that
                    // channel across all spectra.
                    CheckForUnneededAxes(channel);

                }
            }

            spectrum.Visible = spectrumNode.Checked;
            // Dirty is cleared even when there was no deflection map, so later reloads skip
            // recomputation until MakeSpectraDirty sets it again.
            spectrum.Dirty = false;
        }

        /// <summary>
        /// Rendered spectra are never recomputed; only their WAVEFORM children have visibility and
        /// tree colour updated.
        /// </summary>
        private void LoadSpectrum(IRDocRenderedSpectra spectrum, TreeNode spectrumNode)
        {
            spectrum.Visible = spectrumNode.Checked;
            foreach (TreeNode node in spectrumNode.Nodes)
            {
                if (GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
                {
                    WaveformPlot pl = (WaveformPlot)node.Tag;
                    String channel = (string)pl.Tag;

                    // Set the color of the deflection node in the tree
                    if (node.Checked && node.Parent.Checked && IsChannelVisible(channel))
                    {
                        pl.YAxis.Visible = true;
                        pl.Visible = true;
                        node.ForeColor = Color.Black;
                    }
                    else
                    {
                        pl.Visible = false;
                        node.ForeColor = Color.LightGray;
                    }

                    // Update the point marker visibility
                    UpdateMarkerVisibility(node);
                    CheckForUnneededAxes(channel);
                }
            }
        }

        /// <summary>
        /// SNOM spectra get the same visibility handling, applied to their SNOMChannel children.
        /// </summary>
        private void LoadSpectrum(SNOMSpectra spectrum, TreeNode spectrumNode)
        {
            foreach (TreeNode node in spectrumNode.Nodes)
            {
                if (SignalTreeNodeType.SNOMChannel == GetNodeType(node))
                {
                    WaveformPlot pl = node.Tag as WaveformPlot;
                    string channel = pl.Tag as string;

                    // determine if visible
                    if (node.Checked && node.Parent.Checked && IsChannelVisible(channel))
                    {
                        pl.YAxis.Visible = true;
                        pl.Visible = true;
                        node.ForeColor = Color.Black;
                    }
                    else
                    {
                        pl.Visible = false;
                        node.ForeColor = Color.LightGray;
                    }

                    UpdateMarkerVisibility(node);
                    CheckForUnneededAxes(channel);
                }
            }

            spectrum.Visible = spectrumNode.Checked;
        }

        /// <summary>
        /// Opus spectra get the same visibility handling for OPUSChannel children; the spectrum
        /// flag here is IsVisible rather than Visible.
        /// </summary>
        private void LoadSpectrum(OpusFtirSpectrum spectrum, TreeNode spectrumNode)
        {
            foreach (TreeNode node in spectrumNode.Nodes)
            {
                if (GetNodeType(node) == SignalTreeNodeType.OPUSChannel)
                {
                    WaveformPlot pl = node.Tag as WaveformPlot;
                    string channel = pl.Tag as string;

                    // determine if visible
                    if (node.Checked && node.Parent.Checked && IsChannelVisible(channel))
                    {
                        pl.YAxis.Visible = true;
                        pl.Visible = true;
                        node.ForeColor = Color.Black;
                    }
                    else
                    {
                        pl.Visible = false;
                        node.ForeColor = Color.LightGray;
                    }

                    UpdateMarkerVisibility(node);
                    CheckForUnneededAxes(channel);
                }
            }

            spectrum.IsVisible = spectrumNode.Checked;
        }

        // hides the Y axis of a channel when none of its plots is shown
        private void CheckForUnneededAxes(string channel)
        {
            // Scans every spectrum node and its direct children for plots tagged with the same
            // channel string (string == compares values). The Y axis of the last matching plot is
            // hidden when none is visible.
            bool axis_stays_on = false;
            WaveformPlot plot = null;
            foreach (var node in m_tvSpectra.Nodes)
            {
                foreach (TreeNode childNode in ((TreeNode)node).Nodes)
                {
                    if (childNode.Tag is WaveformPlot)
                    {
                        WaveformPlot compare_plot = childNode.Tag as WaveformPlot;
                        String compare_channel = compare_plot.Tag as string;
                        if (channel == compare_channel)
                        {
                            plot = compare_plot;
                            if (childNode.Checked && childNode.Parent.Checked && IsChannelVisible(channel))
                            {
                                axis_stays_on = true;
                                // This break leaves only the inner loop; outer iterations can
                                // still reassign plot, but axis_stays_on stays true, so the axis
                                // is kept.
                                break;
                            }
                        }
                    }
                }
            }

            if (!axis_stays_on && (null != plot))
            {
                plot.YAxis.Visible = false;
            }
        }

        private IRDocRenderedSpectraChannel GetRenderedChannel(IRDocRenderedSpectra spectra, WaveformPlot plot)
        {
            foreach (IRDocRenderedSpectraChannel channel in spectra.Channels)
            {
                // The object cast makes this a reference comparison between the channel's plot and
                // the given plot; null is returned when no channel holds it.
                if ((object)channel.Plot == plot)
                {
                    return channel;
                }
            }

            return null;
        }

        private MapData CreateSpectraChannelMap(double startWaveNum, double endWaveNum, int numPts, int resolution)
        {
            // MapData.Create takes sample spacing along X and Y instead of interval, so
            // we need to adjust to create the proper intervals. 
            float XSpace = (float)(Math.Abs(endWaveNum - startWaveNum) / (resolution - 1));
            float YSpace = (float)(Math.Abs(endWaveNum - startWaveNum) / (numPts - 1));
            // The midpoint uses the signed difference, so it is correct in either direction; 1000
            // to 1800 gives 1400, which is passed for both of the last two arguments.
            float cx = (float)(startWaveNum + ((endWaveNum - startWaveNum) * 0.5));
            return new MapData(resolution, numPts, XSpace, YSpace, cx, cx);
        }

        private void AutoScaleSpectraAxis()
        {
            foreach (NationalInstruments.UI.YAxis yAxis in m_graphSpectra.YAxes)
            {
                AutoScaleSpectraAxis(yAxis);
            }

            foreach (NationalInstruments.UI.XAxis xAxis in m_graphSpectra.XAxes)
            {
                AutoScaleSpectraAxis(xAxis);
                // Every X axis is displayed reversed after autoscaling.
                xAxis.Inverted = true;
            }
        }

        private void AutoScaleSpectraAxis(Axis axis)
        {
            axis.Mode = AxisMode.Fixed;
            // Setting Fixed first makes the AutoScaleLoose assignment an actual mode change, even
            // when the axis was already in that mode.
            axis.Mode = AxisMode.AutoScaleLoose;
        }

        /// <summary>
        /// For each zero-offset channel, undoes the plotted scaling and previous offset, takes the
        /// minimum raw value as the new offset, and rescales. Example: scale 0.5, old offset 2,
        /// plotted 1.0 gives raw 4; with a minimum of 3 the result is 0.5.
        /// </summary>
        private void RecalculateWithMinOffset(TreeNode spectrumNode)
        {
            // Only IRDocSpectraCommon tags are handled; anything else returns without changes.
            IRDocSpectraCommon spectrum = spectrumNode.Tag as IRDocSpectraCommon;
            if (null == spectrum)
            {
                return;
            }

            foreach (TreeNode node in PlotNodes(spectrumNode).Where(node => (SignalTreeNodeType.SPECTRACHANNEL == GetNodeType(node))))
            {
                WaveformPlot wPlot = GetNodePlot(node);
                string dataSignal = GetPlotDataSignal(wPlot);

                if (DataChannels.IR.ChannelRequiresZeroOffset(dataSignal))
                {
                    IRBackground bg = GetBackground(spectrum);
                    double pixelOffset = spectrum.GetZeroOffset(dataSignal, node);

                    double[] pTable = wPlot.GetYData();

                    // The drift compensation plugin added a rescale of the zero offsets so that they are
                    // referenced from pixel zero.  This reverses that operation so that zero offset 
                    // calculations can be applied.
                    for (int i = 0; i < pTable.Length; ++i)
                    {
                        // When no background is found for the spectrum, or the channel needs no
                        // background scaling, the factor is 1.0.
                        double background_scale = bg != null && DataChannels.IR.ChannelRequiresBackgroundScale(dataSignal) ? bg.Scale(spectrum.IndexToWavenum(i)) : 1.0;
                        double attenuationScale = AttenuationScale(spectrum.Attenuation, i);
                        // The scale is rebuilt per point from the same factors in both passes, so
                        // the forward pass exactly inverts the reverse one apart from the changed
                        // offset.
                        double scale = background_scale * Math.Abs(attenuationScale) / spectrum.DigitalGain;
                        pTable[i] = (pTable[i] / scale) + pixelOffset;
                    }

                    // NaN points are excluded from the minimum but remain NaN in the table; if
                    // every point is NaN, the offset becomes 0.
                    IEnumerable<double> filteredTable = pTable.Where(value => !double.IsNaN(value));

                    double minTableValue = filteredTable.Any() ? filteredTable.Min() : 0.0;
                    for (int i = 0; i < pTable.Length; ++i)
                    {
                        double background_scale = bg != null && DataChannels.IR.ChannelRequiresBackgroundScale(dataSignal) ? bg.Scale(spectrum.IndexToWavenum(i)) : 1.0;
                        double attenuationScale = AttenuationScale(spectrum.Attenuation, i);
                        double scale = background_scale * Math.Abs(attenuationScale) / spectrum.DigitalGain;
                        pTable[i] = (pTable[i] - minTableValue) * scale;
                    }

                    wPlot.PlotY(pTable);
                    // The new minimum is stored as the zero offset, so a later call reverses this
                    // result rather than the earlier one.
                    spectrum.SetZeroOffset(dataSignal, minTableValue, node);
                }
            }
        }
        
        /// <summary>
        /// Divides the raw sample value by the digital gain, attenuation scales, background scales,
        /// and zero offset as needed.
        /// </summary>
        private double ScaleDataValue(double dataValue, DataChannel acqChannel, double digitalGain, double attenuationScale, double backgroundScale, double zeroOffset)
        {
            // Each correction is gated independently by the channel's flags. With gain 2,
            // attenuation scale 0.5, background 3 and offset 1 all enabled, a value of 5 becomes
            // (5-1)*(0.5*0.5*3) = 3.
            double scale = 1.0;
            double offset = 0.0;

            if (DataChannels.IR.ChannelRequiresDigitalGainCorrection(acqChannel.DataSignal))
            {
                scale /= digitalGain;
            }
            if (DataChannels.IR.ChannelRequiresPowerCorrection(acqChannel.DataSignal))
            {
                scale *= attenuationScale;
            }
            if (DataChannels.IR.ChannelRequiresBackgroundCorrection(acqChannel.DataSignal))
            {
                scale *= backgroundScale;
            }
            if (DataChannels.IR.ChannelRequiresZeroOffset(acqChannel.DataSignal))
            {
                offset = zeroOffset;
            }

            return (dataValue - offset) * scale;
        }

        /// <summary>
        /// Runs the plugin chain whose ID equals channel over one row of samples and scales and
        /// offsets its first output value. Returns NaN for a NaN background or an empty or null
        /// row, and 0 when no chain or no output value is available.
        /// </summary>
        private double CalculateSpectrumValue(double[] line, string channel, IRDocSpectra spectra, double bkScale, double attenScale, SpectrumFrequencyWindowData freqWindow)
        {
            try
            {
                if ((double.IsNaN(bkScale)) || (null == line) || (line.Length == 0))
                {
                    LogLine("returning NaN");
                    return double.NaN;
                }

                PlugInDataChain dataChain = null;
                foreach (PlugInDataChain chain in spectra.Channels)
                {
                    if (chain.ID == channel)
                    {
                        dataChain = chain;
                        break;
                    }
                }

                if (null != dataChain)
                {
                    // For the three frequency channels, the window's location and width are
                    // written into the chain's peak-find and cut-segment plugins. This changes the
                    // shared chain, so each call reconfigures it before running.
                    if (dataChain.ID == "ringfreq" ||
                        dataChain.ID == "ringfreqamplitude" ||
                        dataChain.ID == "ringfreqrms")
                    {
                        // update plugins with spectrum setting frequency window for resonance frequency
                        foreach (PlugIn pl in dataChain.PlugIns)
                        {
                            // if plugin is peak find, set search location and width in wavenumber units
                            if (pl is PlugInGaussianPeakFind)
                            {
                                (pl as PlugInGaussianPeakFind).SearchLocation = freqWindow.FrequencySearchLocation;
                                (pl as PlugInGaussianPeakFind).SearchWidth = freqWindow.FrequencySearchWidth;
                            }
                            else if (pl is PlugInGaussianPeakFindAmplitude)
                            {
                                (pl as PlugInGaussianPeakFindAmplitude).SearchLocation = freqWindow.FrequencySearchLocation;
                                (pl as PlugInGaussianPeakFindAmplitude).SearchWidth = freqWindow.FrequencySearchWidth;
                            }
                            else if (pl is PlugInCutSegment)
                            {
                                (pl as PlugInCutSegment).Location = freqWindow.FrequencySearchLocation;
                                (pl as PlugInCutSegment).Width = freqWindow.FrequencySearchWidth;
                            }
                        }
                    }

                    // From LoadSpectrum both factors arrive as 1.0, making this 1/DigitalGain; a
                    // gain of 4 scales by 0.25.
                    double scale = bkScale * Math.Abs(attenScale) / spectra.DigitalGain;
                    double zero = 0.0;

                    if (channel == "ringfreq")
                    {
                        // The frequency channel uses a fixed factor of 0.001 and ignores gain and
                        // background.
                        scale = 0.001;
                    }
                    else if (channel == "ringpeaktopeak")
                    {
                        // Zeros are stored as positive offsets and negated here. Example: output
                        // 10, PeakZero 2, scale 0.25 gives (10-2)*0.25 = 2.
                        zero = -spectra.PeakZero;
                    }
                    else if (channel == "ringfreqamplitude")
                    {
                        zero = -freqWindow.AmpZero;
                    }
                    else if (channel == "rms")
                    {
                        zero = -freqWindow.RMSZero;
                    }
                    else if (channel == "peakofintegral")
                    {
                        zero = -spectra.PeakIZero;
                    }
                    else if (channel == "ringfreqrms")
                    {
                        zero = -freqWindow.FreqRMSZero;
                    }

                    PlugInData1D inputData = new PlugInData1D(line);
                    inputData.SampleRate = spectra.SampleRate;
                    inputData.Start = 0;
                    // The sample rate is used for both SampleRate and Resolution, with Start at 0.
                    inputData.Resolution = spectra.SampleRate;

                    PlugInDataCollection dataColl = new PlugInDataCollection();
                    dataColl.Add(inputData);

                    // Exceptions from running the chain are not caught by the inner block; the
                    // outer handler logs and rethrows them.
                    PlugInDataCollection output = dataChain.Do(dataColl);
                    try
                    {
                        foreach (PlugInDataValue value in output)
                        {
                            // Only the first output element is used. The foreach cast throws if
                            // that element is not a PlugInDataValue, and the inner catch turns
                            // that into a 0 result.
                            return (value.Value + zero) * scale;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogLine(ex);
                        LogLine("returning 0 (error)");
                    }
                }

                LogLine("returning 0 (error: no data chain found)");
                return 0.0;
            }
            catch (Exception ex)
            {
                LogLine("CalculatespectrumValue exception:");
                LogLine( ex );
                // Rethrowing preserves the exception for callers after logging it.
                throw;
            }
        }

        /// <summary>
        /// Returns 1/atten[index], or 1.0 when the table is null or shorter than index+1. Example:
        /// 4 gives 0.25, while a zero entry gives 0.
        /// </summary>
        private double AttenuationScale(double[] atten, int index)
        {
            if ((null != atten) && ((atten.Length > index)))
            {
                if (atten[index] == 0.0)
                {
                    // this will prevent a divide by zero eventhough the spec is for spectra of 
                    // the same vibration frequency of the laser, so we don't need to worry
                    // about saturation due to power fluctation, since no atten file was found
                    // if we divide by 0, then infinity, and subsequent 0 * inf = NaN
                    return 0.0;
                }
                else
                {
                    return 1.0 / atten[index];
                }
            }

            return 1.0;
        }

        /// <summary>
        /// Unlike AttenuationScale, this returns the raw table value, with the same 1.0 fallback.
        /// </summary>
        private double Attenuation(double[] atten, int index)
        {
            if ((null != atten) && ((atten.Length > index)))
            {
                return atten[index];
            }

            return 1.0;
        }

        /// <summary>
        /// Returns the BM table value or 1 if not available
        /// </summary>
        private double BeamShapeFactor(double[] table, int index)
        {
            if ((null != table) && ((table.Length > index)))
            {
                return table[index];
            }
            return 1.0;
        }

        /// <summary>
        /// Looks for an axis whose caption matches the channel label with units, then without
        /// units. If neither exists, it creates a hidden axis captioned with units so it appears
        /// only when a visible plot enables it.
        /// </summary>
        private YAxis ObtainYAxis(DataChannel dataChannel)
        {
            string yAxisLabel = dataChannel.GetLabel(true);

            foreach (YAxis axis in m_graphSpectra.YAxes)
            {
                if (string.Equals(axis.Caption, yAxisLabel))
                {
                    return axis;
                }
            }

            yAxisLabel = dataChannel.GetLabel(false);

            foreach (YAxis axis in m_graphSpectra.YAxes)
            {
                if (string.Equals(axis.Caption, yAxisLabel))
                {
                    return axis;
                }
            }

            YAxis y = new YAxis();
            y.Caption = dataChannel.GetLabel(true);
            y.Visible = false;
            y.BaseLineVisible = true;
            m_graphSpectra.YAxes.Add(y);
            return y;
        }
        /// <summary>
        /// Returns a YAxis for a given acquisition data signal.  If one doesn't exist on
        /// the spectral graph, one is created.
        /// </summary>
        /// <param name="dataSignal">The acquisition data signal</param>
        /// <returns>The YAxis to use for plotting the data</returns>
        private YAxis ObtainYAxis(string dataSignal)
        {
            // Same lookup as the DataChannel overload, with labels resolved through DSLabel and
            // its cache.
            string yAxisLabel = DSLabel(dataSignal);

            foreach (YAxis axis in m_graphSpectra.YAxes)
            {
                if (string.Equals(axis.Caption, yAxisLabel))
                {
                    return axis;
                }
            }

            yAxisLabel = DSLabel(dataSignal, false);

            foreach (YAxis axis in m_graphSpectra.YAxes)
            {
                if (string.Equals(axis.Caption, yAxisLabel))
                {
                    return axis;
                }
            }

            YAxis y = new YAxis();
            y.Caption = DSLabel(dataSignal);
            y.Visible = false;
            y.BaseLineVisible = true;
            m_graphSpectra.YAxes.Add(y);
            return y;
        }

        /// <summary>
        /// Matches the caption exactly, with no unit-less fallback, and creates a hidden axis when
        /// none matches.
        /// </summary>
        private YAxis ObtainYAxisByLabel(string label)
        {
            foreach (YAxis axis in m_graphSpectra.YAxes)
            {
                if (axis.Caption == label)
                {
                    return axis;
                }
            }

            YAxis y = new YAxis();
            y.Caption = label;
            y.Visible = false;
            y.BaseLineVisible = true;
            m_graphSpectra.YAxes.Add(y);
            return y;
        }

        private string DSLabel(string dataSignal, bool bUnits = true)
        {
            // The cache is matched by exact, case-sensitive signal, unlike GetCachedChannel, which
            // ignores case; a miss falls through to GetDataChannel.
            if (channelCache.Exists(x => x.DataSignal == dataSignal)) 
            {
                return channelCache.FirstOrDefault(x => x.DataSignal == dataSignal).GetLabel(bUnits); 
            }
            
            return GetDataChannel(dataSignal).GetLabel(bUnits);
        }

        /// <summary>
        /// Gets the cached channel object (channels whose data doesn't change) or the 
        /// actual channel if it isn't cached
        /// </summary>
        /// <param name="dataSignal">The acquisition data signal</param>
        /// <returns>The channel requested</returns>
        private DataChannel GetCachedChannel(string dataSignal)
        {
            // Note that the channel caching is for changes in the data.  The channel may change
            // as a result of new wave numbers or resonance frequency changes.

            return channelCache.FirstOrDefault(ch => string.Equals(dataSignal, ch.DataSignal, StringComparison.InvariantCultureIgnoreCase)) ??
                GetDataChannel(dataSignal);
        }

        private void DeselectAllSpectra()
        {
            // Every graph plot is reset to width 1 without antialiasing; the foreach cast assumes
            // all of them are WaveformPlots.
            m_map.DeselectMarkers();

            foreach (WaveformPlot plot in m_graphSpectra.Plots)
            {
                plot.LineWidth = 1.0f;
                plot.AntiAliased = false;
            }
        }

        private void DeselectAllMapImages()
        {
        }

        private void OffsetByMin(double[] data)
        {
            // Shifts the data up in place only when its minimum is negative, so [-3, 1, 5] becomes
            // [0, 4, 8]. Empty arrays are unchanged, and so are arrays containing NaN, since
            // Math.Min then yields NaN.
            double min = double.PositiveInfinity;
            for (int i = 0; i < data.Length; ++i)
            {
                min = Math.Min(min, data[i]);
            }

            if (min < 0.0)
            {
                for (int i = 0; i < data.Length; ++i)
                {
                    data[i] -= min;
                }
            }
        }

        private int GetCrossCorrelationOffset(double[] sig1, double[] sig2)
        {
            // The strict > keeps the first index on ties. The result is sig1.Length minus the peak
            // index, so length 100 with a peak at 97 gives 3.
            double[] data = SignalProcessing.CrossCorrelate(sig1, sig2);

            int maxIndex = 0;
            double max = double.NegativeInfinity;
            for (int i = 0; i < data.Length; ++i)
            {
                if (data[i] > max)
                {
                    maxIndex = i;
                    max = data[i];
                }
            }

            return (sig1.Length - maxIndex);
        }

        private double[] CreateWavenumberTable(object obj)
        {
            double start;
            double increment;
            int count;

            if (obj is IRDocSpectraCommon)
            {
                IRDocSpectraCommon spectra = obj as IRDocSpectraCommon;
                start = spectra.StartWavenumber;
                // The increment spans the range over DataPoints-1 gaps. For 1000 to 1500 with 6
                // points it is 100, giving 1000, 1100 up to 1500.
                increment = (spectra.EndWavenumber - spectra.StartWavenumber) / (double)(spectra.DataPoints - 1);
                count = spectra.DataPoints;
            }
            else if (obj is SNOMSpectraCommon)
            {
                SNOMSpectraCommon spectra = obj as SNOMSpectraCommon;
                // SNOM spectra supply their actual start and increment directly instead of
                // deriving them.
                start = spectra.WavenumberStartActual;
                increment = spectra.WavenumberIncrActual;
                count = spectra.DataPoints;
            }
            else
            {
                throw new ArgumentException();
            }

            // A count of zero or less yields a single 0.0 entry rather than an empty table. Values
            // are built by repeated addition, so rounding can accumulate along the table.
            if (count > 0)
            {
                double[] data = new double[count];
                data[0] = start;
                for (int i = 1; i < count; ++i)
                {
                    data[i] = data[i - 1] + increment;
                }
                return data;
            }
            else
            {
                return new double[1] { 0.0 };
            }
        }

        /// <summary>
        /// Here end is a count; each value is computed as start + increment*i, so no rounding
        /// accumulates. A count below 1 yields a single 0.0.
        /// </summary>
        private double[] CreateXValues(double start, double increment, int end)
        {
            if (end < 1)
            {
                return new double[1] { 0.0 };
            }
            double[] data = new double[end];
            for (int i = 0; i < end; ++i)
            {
                data[i] = start + (increment * i);
            }
            return data;
        }

        private void LoadSpectraChannelSettings(AXDCollection<IRSpectraChannelView> chViews)
        {
            // The flag is true only while channels are being added, and the finally block clears
            // it even if an exception occurs.
            m_loadingViewSettings = true;
            try
            {
                // Saved views with blank labels are skipped; the rest are added with their stored
                // visibility.
                foreach (IRSpectraChannelView view in chViews.Where(v => !string.IsNullOrWhiteSpace(v.Label)))
                {
                    ctrlChannelVisibility.AddChannel(view.Label, view.DataType, view.Color, view.Visible);
                }

                // Every waveform plot is then added with null visibility, labelled from its axis
                // caption or, when it has no axis, from its channel label.
                foreach (WaveformPlot p in GetWaveformNodes().Where(x => x != null && x.Tag is WaveformPlot).Select(y => (y.Tag as WaveformPlot)))
                {
                    if (p != null)
                    {
                        string type = p.Tag as string;
                        Color color = p.LineColor;
                        string label;
                        if (p.YAxis != null)
                        {
                            label = p.YAxis.Caption;
                        }
                        else
                        {
                            label = GetDataChannel(type).Label;
                        }
                        // The text from the last '(' onward is cut, so "Amplitude (V)" becomes
                        // "Amplitude " with its trailing space. A label that starts with '(' is
                        // kept whole because the index must be above 0.
                        int ind = label.LastIndexOf('(');
                        if (ind > 0)
                        {
                            label = label.Substring(0, ind);
                        }
                        ctrlChannelVisibility.AddChannel(label, type, color, null);
                    }
                }
            }
            finally
            {
                m_loadingViewSettings = false;
            }
        }

        private void AddBackground(IRBackground background)
        {
            // Backgrounds are unique by ID; a duplicate is ignored and does not mark the document
            // dirty.
            if (m_backgrounds.Find(bk => bk.ID == background.ID) == null)
            {
                m_backgrounds.Add(background);
                Dirty = true;
            }
        }

        private IRBackground GetBackground(string id)
        {
            // Returns the first background with this ID, or null when none matches, which
            // LoadSpectrum turns into an exception.
            return m_backgrounds.FirstOrDefault(bk => bk.ID == id);
        }
    }
}
