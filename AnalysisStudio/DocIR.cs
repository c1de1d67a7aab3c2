/*
 * Builds and edits the IR results document's spectra, plots and plug-in input. Spectra tree nodes
 * carry their data in `Tag`: spectra nodes hold IR or SNOM spectra objects, and their child nodes
 * hold `WaveformPlot` instances drawn on `m_graphSpectra`. Raw ring-down deflection data is
 * exported as tab-delimited columns, and zero offsets are re-applied to plotted values in place.
 * Frequency-window and channel-zero records are translated between two parallel type families,
 * keyed either by position or by child tree node. Selected nodes and map data are flattened into
 * `m_plugInInput`, with background, attenuation, polarization, interferogram and residual data
 * attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Lorvovia.AXD;
using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using AnalysisStudio.Document.Calibration;

namespace AnalysisStudio
{
    /// <summary>A single docking form to display the results of an IR experiment</summary>
    public partial class DocIR : DocAXD, NanoIR.INanoIRConsumer, SNOM.IPointSpectraConsumer, SNOM.ISNOMConsumer, SNOM.ISNOMBroadbandConsumer, BroadbandFTIR.IOpusDataConsumer
    {
        #region Methods
        #region Public Methods

        #region AXD Export
        /// <summary>
        /// Writes the ring-down samples of every data point as one column each, so row i holds
        /// sample i across all points, tab-delimited and in en-US number format.
        /// `DeflectionMap.Data` is read as consecutive blocks of `SampleSize` values per point. For
        /// example, with `DataPoints` 3 and `SampleSize` 4, the output is 4 lines of 3 values, and
        /// column 1, row 2 comes from `Data[1*4+2]`, which is `Data[6]`.
        /// </summary>
        public void ExportRawRingDown(TextWriter writer, IRDocSpectra spectra)
        {
            // NOTE: Usage of CurrentCulture with ToString() was causing errors when exporting 
            //      to systems without Dot as decimal point. Using an explicit culture.
            CultureInfo invariant = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

            List<string> header = new List<string>();
            
            List<double[]> data = new List<double[]>();

            double v = spectra.StartWavenumber;
            double vD = (spectra.EndWavenumber - spectra.StartWavenumber) / (spectra.DataPoints - 1);
            for (int i = 0; i < spectra.DataPoints; ++i)
            {
                double[] traces = new double[spectra.SampleSize];
                // Offset of this point's block in the flat array; for example, point 2 with
                // `SampleSize` 100 reads indices 200 to 299.
                int startOfRingDown = i * spectra.SampleSize;
                for (int ringIndex = 0; ringIndex < spectra.SampleSize; ringIndex++)
                {
                    traces[ringIndex] = spectra.DeflectionMap.Data[startOfRingDown + ringIndex];
                }
                data.Add(traces);
                v += vD;
            }

            // One column per data point; the row count is the longest column, which is
            // `SampleSize` whenever any point exists.
            int columnCount = data.Count;
            int rowCount = 0;
            foreach (double[] row in data)
            {
                rowCount = Math.Max(rowCount, row.Length);
            }

            const char delimiter = '\t';            
            // When there are no data points, `rowCount` stays 0, so this loop never runs and
            // `data[columnCount - 1]` is never indexed.
            for (int i = 0; i < rowCount; ++i)
            {
                // All columns but the last are followed by a tab, and the last is written
                // separately so no line ends with a delimiter; a column shorter than the row index
                // is written as a single space.
                for (int j = 0; j < columnCount - 1; ++j)
                {
                    double[] row = data[j];
                    writer.Write(((row.Length > i) ? row[i].ToString(invariant) : " "));
                    writer.Write(delimiter);
                }
                double[] lastRow = data[columnCount - 1];
                writer.Write(((lastRow.Length > i) ? lastRow[i].ToString(invariant) : " "));
                // Writes an explicit CRLF rather than relying on the writer's `NewLine` setting.
                writer.Write("\r\n");
            }
        }
        /// <summary>
        /// Runs only when `CanShowRawData` is true, reading the spectra from the first selected
        /// node's `Tag`, and asks for a file name. It then writes one file per data point, named
        /// from the chosen base name plus the point's integer wavenumber and the chosen extension.
        /// For example, with start 1000, end 1100 and 3 points, `vD` is 50, giving suffixes 1000,
        /// 1050 and 1100.
        /// </summary>
        public void ExportRawRingDownOLD()
        {
            if (CanShowRawData)
            {
                IRDocSpectra spectra = m_tvSpectra.SelectedNodes[0].Tag as IRDocSpectra;

                SaveFileDialog saveFileDialogSpectra = new SaveFileDialog();
                if (saveFileDialogSpectra.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    String ext = Program.Ext(saveFileDialogSpectra.FileName);
                    String name = Program.FileName(saveFileDialogSpectra.FileName).Replace("." + ext, "");

                    double v = spectra.StartWavenumber;
                    double vD = (spectra.EndWavenumber - spectra.StartWavenumber) / (spectra.DataPoints - 1);
                    for (int i = 0; i < spectra.DataPoints; ++i)
                    {
                        // `(int)v` truncates toward zero, so 1049.9 becomes 1049 in the file name;
                        // each file holds a single line of tab-terminated samples.
                        using (StreamWriter streamWriter = new StreamWriter(name + ((int)v).ToString() + "." + ext))
                        {
                            int startOfRingDown = i * spectra.SampleSize;
                            for (int ringIndex = 0; ringIndex < spectra.SampleSize; ringIndex++)
                            {
                                streamWriter.Write(spectra.DeflectionMap.Data[startOfRingDown + ringIndex] + "\t");
                            }
                            streamWriter.WriteLine("");
                        }
                        v += vD;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Marks the document dirty before showing the dialog, so it stays dirty even if the dialog
        /// is cancelled. On OK, every selected IR spectrum gets the dialog's `Channels` and its own
        /// `Dirty` flag, and `ReloadSpectra` rebuilds the view from them.
        /// </summary>
        public void EditSelectedChannels()
        {
            Dirty = true;

            List<IRDocSpectra> items = new List<IRDocSpectra>();
            // Only selected nodes whose `Tag` is an `IRDocSpectra` are edited; waveform or other
            // nodes in the selection are ignored.
            for (int i = 0; i < m_tvSpectra.SelectedNodes.Count; ++i)
            {
                if (m_tvSpectra.SelectedNodes[i].Tag is IRDocSpectra)
                {
                    items.Add(m_tvSpectra.SelectedNodes[i].Tag as IRDocSpectra);
                }
            }

            ViewFormIRChannelParams dlg = new ViewFormIRChannelParams(items, m_backgrounds);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                for (int i = 0; i < items.Count; ++i)
                {
                    items[i].Channels = dlg.Channels;
                    items[i].Dirty = true;
                }

                ReloadSpectra();
            }
        }

        /// <summary>
        /// Returns null for an empty tree; otherwise it passes only the first root node to the
        /// two-argument overload as the search start.
        /// </summary>
        public TreeNode NodeByReference(string guid)
        {
            if (m_tvSpectra.Nodes.Count > 0)
            {
                return NodeByReference(m_tvSpectra.Nodes[0], guid);
            }
            return null;
        }
        #endregion
        #region Data Modification
        /// <summary>
        /// Replaces a channel's zero offset by rewriting its plotted values in place, and does
        /// nothing for channels that need no zero offset. Each plotted point is treated as `(raw -
        /// zero) * gain`, so it is mapped back to raw with the old zero and forward again with the
        /// new one. For example, with gain 2, old zero 0.5 and a plotted 3: raw is 3/2 + 0.5 = 2.0,
        /// and a new offset of 0 gives 4.0.
        /// </summary>
        public void SetChannelOffset(string channel, IRDocSpectraCommon spectra, WaveformPlot plot, double offset, TreeNode node)
        {
            if (!DataChannels.IR.ChannelRequiresZeroOffset(channel))
                return;

            IRBackground background = GetBackground(spectra);
            // The old zero must be read before `SetZeroOffset` runs at the end, because the undo
            // step needs the offset the plotted values were built with.
            double zeroOffset = spectra.GetZeroOffset(channel, node);
            
            // temporarily apply the current offset + modify change amounts
            double[] data = plot.GetYData();
            for (int i = 0; i < data.Length; ++i)
            {
                // The background scale at this index's wavenumber is used only when a background
                // exists and the channel needs background scaling; otherwise the scale is 1.
                double scale = background != null && DataChannels.IR.ChannelRequiresBackgroundScale(channel) ? background.Scale(spectra.IndexToWavenum(i)) : 1;
                double attenuationScale = AttenuationScale(spectra.Attenuation, i);
                // The gain combines background scale, the magnitude of the attenuation scale and
                // the inverse digital gain, matching the factor the plotted value was built with.
                double gain = scale * Math.Abs(attenuationScale) / spectra.DigitalGain;
                double val = (data[i] / gain) + zeroOffset; // temporarily apply offset
                data[i] = (val - offset) * gain; // apply new offset
            }
            plot.PlotY(data);

            // Stores the new offset on the spectrum so the next call undoes this one.
            spectra.SetZeroOffset(channel, offset, node);
        }
        #endregion

        #endregion

        #region Channel Translation

        /// <summary>
        /// Copies the five window fields one by one between the two `SpectrumFrequencyWindowData`
        /// types; the next overload is its inverse.
        /// </summary>
        public static IRSpectraCommon.SpectrumFrequencyWindowData Convert(SpectrumFrequencyWindowData src)
        {
            return new IRSpectraCommon.SpectrumFrequencyWindowData
            {
                AmpZero = src.AmpZero,
                FreqRMSZero = src.FreqRMSZero,
                FrequencySearchLocation = src.FrequencySearchLocation,
                FrequencySearchWidth = src.FrequencySearchWidth,
                RMSZero = src.RMSZero,
            };
        }
        public static SpectrumFrequencyWindowData Convert(IRSpectraCommon.SpectrumFrequencyWindowData src)
        {
            return new SpectrumFrequencyWindowData
            {
                AmpZero = src.AmpZero,
                FreqRMSZero = src.FreqRMSZero,
                FrequencySearchLocation = src.FrequencySearchLocation,
                FrequencySearchWidth = src.FrequencySearchWidth,
                RMSZero = src.RMSZero
            };
        }
        /// <summary>
        /// A null source yields an empty collection rather than null, and items keep their order.
        /// </summary>
        public static AXDCollection<IRSpectraCommon.SpectrumFrequencyWindowData> Convert(List<SpectrumFrequencyWindowData> src)
        {
            AXDCollection<IRSpectraCommon.SpectrumFrequencyWindowData> output = new AXDCollection<IRSpectraCommon.SpectrumFrequencyWindowData>();
            if (src != null)
            {
                foreach (SpectrumFrequencyWindowData data in src)
                {
                    output.Add(Convert(data));
                }
            }
            return output;
        }
        public static List<SpectrumFrequencyWindowData> Convert(AXDCollection<IRSpectraCommon.SpectrumFrequencyWindowData> src)
        {
            List<SpectrumFrequencyWindowData> output = new List<SpectrumFrequencyWindowData>();
            if (src != null)
            {
                foreach (IRSpectraCommon.SpectrumFrequencyWindowData data in src)
                {
                    output.Add(Convert(data));
                }
            }
            return output;
        }

        /// <summary>
        /// Only the channel's `DataSignal` name and the zero value are kept; the full `DataChannel`
        /// is not stored.
        /// </summary>
        public static IRSpectraCommon.SpectrumChannelZero Convert(SpectrumChannelZero src)
        {
            return new IRSpectraCommon.SpectrumChannelZero
            {
                DataSignal = src.DataChannel.DataSignal,
                Zero = src.Zero
            };
        }
        /// <summary>
        /// Resolves the stored signal name back to a `DataChannel` through the global data-channel
        /// config, matching case-insensitively.
        /// </summary>
        public static SpectrumChannelZero Convert(IRSpectraCommon.SpectrumChannelZero src)
        {
            return new SpectrumChannelZero
            {
                DataChannel = Lorvovia.Config.ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.GetChannel(src.DataSignal, StringComparison.InvariantCultureIgnoreCase),
                Zero = src.Zero
            };
        }
        /// <summary>
        /// Unlike the static converter, this resolves the channel through this document's
        /// `GetDataChannel`.
        /// </summary>
        public SpectrumChannelZero ConvertRefOnly(IRSpectraCommon.SpectrumChannelZero src)
        {
            return new SpectrumChannelZero(GetDataChannel(src.DataSignal), src.Zero);
        }
        public static AXDCollection<IRSpectraCommon.SpectrumChannelZero> Convert(List<SpectrumChannelZero> src)
        {
            AXDCollection<IRSpectraCommon.SpectrumChannelZero> output = new AXDCollection<IRSpectraCommon.SpectrumChannelZero>();
            if (src != null)
            {
                foreach (SpectrumChannelZero data in src)
                {
                    output.Add(Convert(data));
                }
            }
            return output;
        }
        public static List<SpectrumChannelZero> Convert(AXDCollection<IRSpectraCommon.SpectrumChannelZero> src)
        {
            List<SpectrumChannelZero> output = new List<SpectrumChannelZero>();
            if (src != null)
            {
                foreach (IRSpectraCommon.SpectrumChannelZero data in src)
                {
                    output.Add(Convert(data));
                }
            }
            return output;
        }
        /// <summary>
        /// The list form of `ConvertRefOnly`; a null source yields an empty list.
        /// </summary>
        public List<SpectrumChannelZero> ConvertRefOnly(AXDCollection<IRSpectraCommon.SpectrumChannelZero> src)
        {
            List<SpectrumChannelZero> output = new List<SpectrumChannelZero>();
            if (src != null)
            {
                foreach (IRSpectraCommon.SpectrumChannelZero data in src)
                {
                    output.Add(ConvertRefOnly(data));
                }
            }
            return output;
        }
        /// <summary>
        /// Produces one entry per child node, in child order, with null where the child has no
        /// dictionary entry, so positions stay aligned with the children. For example, 3 children
        /// with entries only for children 0 and 2 give [c0, null, c2]. The result is empty when the
        /// node's `Tag` is not IR spectra or the dictionary is null.
        /// </summary>
        public static AXDCollection<IRSpectraCommon.SpectrumFrequencyWindowData> ToList(TreeNode spectrumNode, 
            Dictionary<TreeNode, SpectrumFrequencyWindowData> dict)
        {
            IRDocSpectraCommon irSpectraNode = spectrumNode.Tag as IRDocSpectraCommon;
            AXDCollection<IRSpectraCommon.SpectrumFrequencyWindowData> output = new AXDCollection<IRSpectraCommon.SpectrumFrequencyWindowData>();
            if (irSpectraNode != null && dict != null)
            {
                for (int i = 0; i < spectrumNode.Nodes.Count; ++i)
                {
                    if (dict.ContainsKey(spectrumNode.Nodes[i]))
                    {
                        output.Add(Convert(dict[spectrumNode.Nodes[i]]));
                    }
                    else
                    {
                        output.Add(null);
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Inverse of `ToList`: pairs list entries with child nodes by index up to the shorter of
        /// the two counts and skips null entries, so [c0, null, c2] over 3 children yields two
        /// keys.
        /// </summary>
        public static Dictionary<TreeNode, SpectrumFrequencyWindowData> ToDictionary(TreeNode spectrumNode, AXDCollection<IRSpectraCommon.SpectrumFrequencyWindowData> list)
        {
            IRDocSpectraCommon irSpectraNode = spectrumNode.Tag as IRDocSpectraCommon;
            Dictionary<TreeNode, SpectrumFrequencyWindowData> dict = new Dictionary<TreeNode, SpectrumFrequencyWindowData>();
            if (irSpectraNode != null && list != null)
            {
                for (int i = 0; i < Math.Min(spectrumNode.Nodes.Count, list.Count); ++i)
                {
                    if (list[i] != null)
                        dict.Add(spectrumNode.Nodes[i], Convert(list[i]));
                }
            }
            return dict;
        }

        #endregion
        #region Private Methods

        //  Initialize all of the views in the main form.
        private void InitializeViews()
        {
            // Hides the background options, sets the wavenumber caption, caches it in `xAxisLabel`
            // and clears the map's height maps.
            m_gbBackgroundOptions.Visible = false;

            m_graphSpectra.XAxes[0].Caption = "Wavenumber (cm⁻¹)";
            xAxisLabel = m_graphSpectra.XAxes[0].Caption;
            m_map.ClearHeightMaps();
        }
        #region PlugIns
        /// <summary>
        /// Turns a waveform node into one `PlugInData1DIR`, and for a spectra node recurses into
        /// its children; any other node adds nothing. Spectrum-level extras come from the parent
        /// node's `Tag`, according to whether the parent is IR or SNOM spectra.
        /// </summary>
        private void AddPlugInDataToList(TreeNode node, PlugInDataCollection list)
        {
            if (IsWaveform(node))
            {
                WaveformPlot wave = node.Tag as WaveformPlot;
                PlugInData1DIR plugInData = new PlugInData1DIR(wave.GetYData());

                plugInData.Name = node.Text;
                plugInData.DataType = (String)wave.Tag;
                plugInData.Reference = node.Name;
                // Inverts the plot increment, matching `CreateSpectraWaveform`, which sets the
                // increment to 1/`Resolution`; an increment of 0.5 gives resolution 2, which is
                // also used as `SampleRate`.
                plugInData.Resolution = 1 / wave.DefaultIncrement;
                plugInData.Start = wave.DefaultStart;
                plugInData.SampleRate = plugInData.Resolution;
                plugInData.DrawColor = wave.LineColor;
                // A node with no parent uses its own text as the group label.
                if (node.Parent != null)
                    plugInData.GroupLabel = node.Parent.Text;
                else
                    plugInData.GroupLabel = node.Text;

                // Y units default to none and are replaced by the text between the first '(' and
                // the next ')' of the Y caption, for example "Amplitude (mV)" gives "mV"; a
                // caption with no parentheses or with "()" keeps the default.
                plugInData.YUnits = new DataUnit(Metric.Not, Prefix.None);

                String yCaption = wave.YAxis.Caption;
                int startIndex = yCaption.IndexOf('(');
                if (startIndex >= 0 && yCaption.Length > startIndex + 1)
                {
                    yCaption = yCaption.Substring(startIndex + 1);
                    int endIndex = yCaption.IndexOf(')');
                    if (endIndex > 0)
                    {
                        plugInData.YUnits = new DataUnit(yCaption.Substring(0, endIndex));
                    }
                }

                plugInData.XUnits = new DataUnit(Metric.WaveNumber, Prefix.Centi);
                // X is wavenumber in cm⁻¹ and is flagged as inverted.
                plugInData.XAxisInverted = true;

                plugInData.DataTypeLabel = wave.YAxis.Caption;
                plugInData.XLabel = wave.XAxis.Caption;
                
                // Generate background data
                var nodeType = GetNodeType(node.Parent);

                // Only IR-spectra and SNOM-spectra parents add background, attenuation and
                // polarization data; other parent types leave them unset.
                switch (nodeType)
                {
                    case SignalTreeNodeType.SPECTRA:
                        var irSpectra = node.Parent.Tag as IRDocSpectraCommon;
                        if (irSpectra != null)
                        {
                            var background = GetBackground(irSpectra.BackgroundID);
                            if (background != null)
                            {
                                plugInData.background = new PlugInData1DIR.IRBackground
                                {
                                    units = background.Units,
                                    table = irSpectra.BackgroundToArray(background)
                                };
                            }
                            // Only the first attenuation value is passed on.
                            if (irSpectra.Attenuation != null && irSpectra.Attenuation.Length > 0)
                            {
                                plugInData.Attenuation = irSpectra.Attenuation[0];
                            }
                            if (irSpectra.RotaryPolarizerMotorPosition != null &&
                                irSpectra.RotaryPolarizerMotorPosition.Length > 0)
                            {
                                var rotaryPolarizerMicrostepsPos = irSpectra.RotaryPolarizerMotorPosition[0];
                                // account for polarizer cumulative rotation in opposite direction
                                if (m_rtDirector.Actuators.IRHasRotaryPolarizer)
                                {
                                    var rotaryPolarizerDegreesPerMicrostep =
                                        m_rtDirector.Actuators.GetRotaryPolarizerDegreesPerMicrostep();
                                    var rotaryPolarizerDegreesPos = rotaryPolarizerMicrostepsPos *
                                                                    rotaryPolarizerDegreesPerMicrostep;
                                    // Folds the angle so values above 180 after the modulo are
                                    // shifted down by 360. For example, -100 microsteps at 0.9
                                    // degrees each gives -90, then (270) % 360 is 270, which
                                    // becomes -90; 250 degrees becomes -110.
                                    rotaryPolarizerDegreesPos = (rotaryPolarizerDegreesPos + 360)%360;
                                    if (rotaryPolarizerDegreesPos > 180)
                                        rotaryPolarizerDegreesPos -= 360;

                                    plugInData.PolarizationAngle = rotaryPolarizerDegreesPos;
                                }
                            }
                        }
                        break;
                    case SignalTreeNodeType.SNOMSpectra:
                        var SNOMSpectra = node.Parent.Tag as SNOMSpectraCommon;
                        if (SNOMSpectra != null)
                        {
                            plugInData.Attenuation = SNOMSpectra.LaserPower;
                            plugInData.PolarizationAngle = SNOMSpectra.Polarization;

                            // Generate copy of all raw spectrometer data
                            var spectraDoc = SNOMSpectra as SNOMSpectra;
                            // When raw data exists, the interferogram sweep parameters and deep
                            // copies of the test and reference data for the waveform's source
                            // channel are attached; either copy is null when that channel has no
                            // entry.
                            if (spectraDoc != null && spectraDoc.HasRawData)
                            {
                                try
                                {
                                    DataChannel sourceDataChannel = spectraDoc.GetSourceChannel(wave);
                                    if (sourceDataChannel != null)
                                    {
                                        plugInData.interferograms = new PlugInData1DIR.SNOMInterferogramData
                                        {
                                            acqPoints = spectraDoc.InterferogramParams.AcquisitionPointCount,
                                            dataSignal = sourceDataChannel.DataSignal,
                                            sweepStart = spectraDoc.InterferogramParams.SweepStart,
                                            sweepEnd = spectraDoc.InterferogramParams.SweepEnd,
                                            TestData = spectraDoc.TestData.ContainsKey(sourceDataChannel) ? PlugInData1DIR.SerializableDictionary<double, double[]>.DeepCopy(spectraDoc.TestData[sourceDataChannel]) : null,
                                            RefData = spectraDoc.ReferenceData.ContainsKey(sourceDataChannel) ? PlugInData1DIR.SerializableDictionary<double, double[]>.DeepCopy(spectraDoc.ReferenceData[sourceDataChannel]) : null
                                        };
                                    }
                                }
                                catch (Exception e2)
                                {
                                    // Any failure is rethrown wrapped with a message, so it
                                    // propagates out of this method and out of
                                    // `UpdatePlugInDataList`.
                                    throw new Exception("Error converting point-spectrum raw data.", e2);
                                }
                            }
                            // Copy RMS residuals if present
                            if (spectraDoc != null && spectraDoc.RmsResiduals != null && 
                                spectraDoc.RmsResiduals.Count > 0)
                            {
                                try
                                {
                                    DataChannel sourceDataChannel = spectraDoc.GetSourceChannel(wave);
                                    // Residuals and the source channel's units are attached only
                                    // when the residual dictionary has an entry for that channel.
                                    if(sourceDataChannel != null && spectraDoc.RmsResiduals.ContainsKey(sourceDataChannel))
                                    {
                                        plugInData.RmsResiduals = spectraDoc.RmsResiduals[sourceDataChannel];
                                        plugInData.ResidualsUnits = sourceDataChannel.Units;
                                    }
                                }
                                catch(Exception e3)
                                {
                                    throw new Exception("Error copying point-spectrum RMS residual data.", e3);
                                }
                            }

                        }
                        break;
                }

                list.Add(plugInData);
            }
            else if (IsSpectra(node))
            {
                foreach (TreeNode wave in node.Nodes)
                {
                    AddPlugInDataToList(wave, list);
                }
            }
        }
        /// <summary>
        /// Rebuilds `m_plugInInput` from scratch: the selected tree nodes first, then the map's
        /// plug-in data, with the coordinate flag passed to the map.
        /// </summary>
        private void UpdatePlugInDataList(bool doUseGlobalCoordinates = false)
        {
            m_plugInInput.Clear();
            foreach (TreeNode node in m_tvSpectra.SelectedNodes)
            {
                AddPlugInDataToList(node, m_plugInInput);
            }
            foreach (PlugInData item in m_map.GetPlugInData(doUseGlobalCoordinates))
            {
                m_plugInInput.Add(item);
            }
        }
        /// <summary>
        /// Counts the samples under a node, summing the children for a spectra node; any other node
        /// counts as 0.
        /// </summary>
        private double GetNodeArraySize(TreeNode node)
        {
            double size = 0;
            if (IsWaveform(node))
            {
                WaveformPlot wave = node.Tag as WaveformPlot;
                PlugInData1D data = new PlugInData1DIR(wave.GetYData());
                size = data.Data.Length;
            }
            else if (IsSpectra(node))
            {
                foreach (TreeNode child in node.Nodes)
                {
                    size += GetNodeArraySize(child);
                }
            }
            return size;
        }
        /// <summary>
        /// Returns true only when at least one input item resolves to a node whose parent holds IR
        /// spectra, and all such spectra share the same X and Y. Items with no reference or no
        /// matching node are skipped, so an empty input gives false.
        /// </summary>
        private bool CheckFor1Location(PlugInDataCollection input)
        {
            Position loc = null;
            foreach (PlugInData item in input)
            {
                TreeNode node = (item.Reference != null) ? NodeByReference(item.Reference.ToString()) : null;
                if (node != null && node.Parent != null)
                {
                    IRDocSpectraCommon spectra = node.Parent.Tag as IRDocSpectraCommon;

                    if (spectra != null)
                    {
                        if (loc == null)
                            loc = spectra.Location;
                        else if (loc.X != spectra.Location.X || loc.Y != spectra.Location.Y)
                            return false;
                    }
                }
            }

            return loc != null;
        }
        /// <summary>
        /// Compares how many input and output items have the given `DataType`; equal counts,
        /// including zero on both sides, return true.
        /// </summary>
        private bool CheckForPlugIn1to1(PlugInDataCollection input, PlugInDataCollection output, string typeFilter)
        {
            int inputCountFilter = 0;
            int outputCountFilter = 0;
            foreach (PlugInData inputItem in input)
            {
                if(inputItem.DataType == typeFilter)
                    inputCountFilter++;
            }
            foreach (PlugInData outputItem in output)
            {
                if (outputItem.DataType == typeFilter)
                    outputCountFilter++;
            }
            return inputCountFilter == outputCountFilter;
        }
        #endregion
        #endregion
        /// <summary>
        /// Creates a plot on the spectra graph from a stored waveform, sets the document dirty, and
        /// wraps the plot in a channel object. A supplied `dataChannel` must have the same signal
        /// name, compared case-sensitively, or an `ArgumentException` is thrown. The plot is added
        /// to the graph before it is configured.
        /// </summary>
        private IRDocRenderedSpectraChannel CreateSpectraWaveform(IRSpectraWaveform axdWaveform, DataChannel dataChannel = null)
        {
            if (dataChannel != null && !string.Equals(axdWaveform.DataChannel, dataChannel.DataSignal))
            {
                throw new ArgumentException();
            }
            Dirty = true;

            // Note: The following logic assumes that there will never be more than one plot per spectra, and that the plot will have a capacity equal to the number of wavenumbers acquired.
            WaveformPlot waveform = new WaveformPlot();
            m_graphSpectra.Plots.Add(waveform);

            waveform.ClearData();

            waveform.DefaultStart = axdWaveform.Start;
            // The stored value is a resolution, so the plot increment is its inverse;
            // `AddPlugInDataToList` inverts it back.
            waveform.DefaultIncrement = 1 / axdWaveform.Resolution;

            waveform.Tag = axdWaveform.DataChannel;
            waveform.Visible = axdWaveform.Visible;

            // All style settings share one try block, so a failing parse also skips the style
            // assignments after it, and those keep the plot defaults.
            try
            {
                waveform.LineColor = DataChannel.ColorFromString(axdWaveform.View.Color);
                waveform.LineStyle = (LineStyle)NationalInstruments.EnumObject.Parse(typeof(LineStyle), axdWaveform.View.Style);
                waveform.LineWidth = axdWaveform.View.Width;
                waveform.PointColor = DataChannel.ColorFromString(axdWaveform.View.PointColor);
                waveform.PointStyle = (PointStyle)NationalInstruments.EnumObject.Parse(typeof(PointStyle), axdWaveform.View.PointStyle);
                waveform.PointSize = new Size(axdWaveform.View.PointWidth, axdWaveform.View.PointHeight);
            }
            catch
            {
                // Ignore if error
            }

            waveform.YAxis = dataChannel == null ?
                ObtainYAxis(axdWaveform.DataChannel) :
                ObtainYAxis(dataChannel);

            // The history capacity is sized to the sample count so every sample stays on the plot;
            // with no samples, the plot stays empty.
            if (axdWaveform.Samples != null && axdWaveform.Samples.Length > 0)
            {
                waveform.HistoryCapacity = axdWaveform.Samples.Length;
                waveform.PlotY(axdWaveform.Samples);
            }

            // SNOM waveforms become `SNOMDocSpectraChannel` objects that also carry the source
            // signal and plot type.
            if(axdWaveform is SNOMSpectraWaveform)
            {
                SNOMSpectraWaveform signal = axdWaveform as SNOMSpectraWaveform;
                return new SNOMDocSpectraChannel(waveform, axdWaveform.Name, axdWaveform.Visible, null)
                {
                    SourceDataSignal = signal.SourceDataSignal,
                    PlotType = signal.PlotType
                };
            }
            else
                return new IRDocRenderedSpectraChannel(waveform, axdWaveform.Name, axdWaveform.Visible, null);
        }
        /// <summary>
        /// Creates a plot from a hyperspectral range. Here the range increment is used directly,
        /// the `Tag` is the channel label rather than a signal name, and the plot is always
        /// visible. `dataChannel` must be non-null, and the float samples are widened to double
        /// before plotting.
        /// </summary>
        private IRDocRenderedSpectraChannel CreateSpectraWaveform(AnalysisStudio.Hyperspectral.HyperspectraRange range, DataChannel dataChannel, float[] data)
        {
            Dirty = true;

            // Note: The following logic assumes that there will never be more than one plot per spectra, and that the plot will have a capacity equal to the number of wavenumbers acquired.
            WaveformPlot waveform = new WaveformPlot();
            m_graphSpectra.Plots.Add(waveform);

            waveform.ClearData();

            waveform.DefaultStart = range.wnRange.Min;
            waveform.DefaultIncrement = range.wnRange.Increment;

            waveform.Tag = dataChannel.Label;
            waveform.Visible = true;
            
            waveform.YAxis = ObtainYAxis(dataChannel);

            if (data != null && data.Length > 0)
            {
                waveform.HistoryCapacity = data.Length;
                waveform.PlotY(Array.ConvertAll(data, (a) => (double)a));
            }

            return new IRDocRenderedSpectraChannel(waveform, dataChannel.Label, true, null);
        }
    }
}
