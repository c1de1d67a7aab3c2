/*
 * Turns the spectra tree into CSV text, converts height maps between in-memory map or plot objects
 * and the AXD file model, and holds a few acquisition helpers. For CSV, GetExportData walks
 * m_tvSpectra according to the ExportOption and yields SpectrumDataItem records, either raw
 * interferograms or integrated waveforms with their extra arrays; ExportToCSV groups those records
 * by X axis and writes them side by side, and ExportSpectraToCSV joins the two steps.
 * ExportSpectraToCSV_Legacy does the same job in one pass, building parallel header and column
 * lists and writing them row by row. The height map methods copy geometry, rotation, units, tags
 * and samples field by field, turning a corner location into a centre position on the way to AXD
 * and back again, or hand the work to m_map. The last methods clear the acquisition zero offsets
 * and reduce an array to its maximum or its range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

using NationalInstruments.UI;

using Lorvovia.Metric;
using Lorvovia.AXD;
using Lorvovia.Data;
using Lorvovia.PlugIns;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Controls;
using System.Drawing;
using AnalysisStudio.Controls;
using Lorvovia.Exceptions;
using Lorvovia.Utilities;

using AnalysisStudio;
namespace AnalysisStudio
{
    public partial class DocIR : DocAXD, AnalysisStudio.NanoIR.INanoIRConsumer, AnalysisStudio.SNOM.IPointSpectraConsumer, AnalysisStudio.SNOM.ISNOMConsumer, AnalysisStudio.SNOM.ISNOMBroadbandConsumer, AnalysisStudio.BroadbandFTIR.IOpusDataConsumer
    {
        /// <summary>
        /// Builds the records that ExportToCSV writes. The result is a lazy LINQ sequence, so the
        /// tree is read each time the sequence is enumerated, not when this method returns.
        /// </summary>
        private IEnumerable<SpectrumDataItem> GetExportData(ExportOption option, bool isRawData)
        {
            // Raw data takes its records from SNOMSpectra interferograms; integrated data takes
            // them from the WaveformPlot nodes under each spectrum.
            if (isRawData)
            {
                // Expands one tree node into one record per stored array. Every record shares the
                // interferogram sweep as its X axis: start, increment and units all come from
                // InterferogramParams.
                Func<TreeNode, IEnumerable<SpectrumDataItem>> wfmNodeDataItem = node => {
                    List<SpectrumDataItem> data = new List<SpectrumDataItem>();
                    SNOMSpectra spectra = node.Tag as SNOMSpectra;
                    // A node whose tag is not SNOMSpectra contributes no records rather than
                    // throwing.
                    if (spectra == null) return data;
                    // TestData is keyed by channel and then by Z position, so a spectrum with 2
                    // channels and 3 Z positions yields 6 interferogram records here.
                    if (spectra.TestData != null) {
                        foreach (DataChannel ch in spectra.TestData.Keys)
                        {
                            foreach (double posZ in spectra.TestData[ch].Keys)
                            {
                                // The name's path segments (node text, channel, array kind, Z
                                // position) end with the units in brackets; this name becomes the
                                // column header in ExportToCSV.
                                data.Add(new SpectrumDataItem
                                {
                                    name = String.Format("{0}/{1}/Interferogram/{2} [{3}]", node.Text, ch, posZ, ch.Units),
                                    xunits = spectra.InterferogramParams.SweepUnits,
                                    xstart = spectra.InterferogramParams.SweepStart,
                                    xincr = spectra.InterferogramParams.SweepIncrement,
                                    channel = ch.Label,
                                    yunits = ch.Units,
                                    ydata = spectra.TestData[ch][posZ]
                                });
                            }
                        }
                    }
                    // Reference interferograms follow the same channel and Z layout as the test
                    // data but use "RefInterferogram" in the name, keeping the two apart in the
                    // header.
                    if (spectra.ReferenceData != null) {
                        foreach (DataChannel ch in spectra.ReferenceData.Keys)
                        {
                            foreach (double posZ in spectra.ReferenceData[ch].Keys)
                            {
                                data.Add(new SpectrumDataItem
                                {
                                    name = String.Format("{0}/{1}/RefInterferogram/{2} [{3}]", node.Text, ch, posZ, ch.Units),
                                    xunits = spectra.InterferogramParams.SweepUnits,
                                    xstart = spectra.InterferogramParams.SweepStart,
                                    xincr = spectra.InterferogramParams.SweepIncrement,
                                    channel = ch.Label,
                                    yunits = ch.Units,
                                    ydata = spectra.ReferenceData[ch][posZ]
                                });
                            }
                        }
                    }
                    // RMS residuals hold one array per channel with no Z level, so there is one
                    // record per channel.
                    if (spectra.RmsResiduals != null)
                    {
                        foreach (DataChannel ch in spectra.RmsResiduals.Keys)
                        {
                            data.Add(new SpectrumDataItem
                            {
                                name = String.Format("{0}/RmsResidual - {1} [{2}]", node.Text, ch, ch.Units),
                                xunits = spectra.InterferogramParams.SweepUnits,
                                xstart = spectra.InterferogramParams.SweepStart,
                                xincr = spectra.InterferogramParams.SweepIncrement,
                                channel = ch.Label,
                                yunits = ch.Units,
                                ydata = spectra.RmsResiduals[ch]
                            });
                        }
                    }
                    return data;
                };
                // An option outside the three handled values throws ArgumentOutOfRangeException
                // instead of returning an empty sequence.
                switch (option)
                {
                    case ExportOption.SAMEASDOC:
                    // For raw data SAMEASDOC behaves like ALLDATA: every top-level node that
                    // passes IsSpectra, has node type SNOMSpectra and carries a SNOMSpectra tag,
                    // with check marks ignored.
                    case ExportOption.ALLDATA:      return m_tvSpectra.Nodes.Cast<TreeNode>().Where(n => IsSpectra(n)).Where(n => GetNodeType(n) == SignalTreeNodeType.SNOMSpectra).Where(n => n.Tag is SNOMSpectra).SelectMany(wfmNodeDataItem);
                    // Selection mode uses only the selected nodes that carry a SNOMSpectra tag;
                    // other selected nodes are dropped.
                    case ExportOption.SELECTIONONLY: return m_tvSpectra.SelectedNodes.Cast<TreeNode>().Where(node => node.Tag is SNOMSpectra).SelectMany(wfmNodeDataItem);
                    default:                        throw new ArgumentOutOfRangeException("ExportOption");
                }
            }
            else
            {
                // Maps one waveform node to a record. It reads the first two X values, so the plot
                // needs at least two points, and X is treated as evenly spaced from them: X values
                // 1000, 1002, … give xstart 1000 and xincr 2. The channel is the plot's own Tag
                // read as a string, so it is null when the tag is not a string.
                Func<TreeNode, SpectrumDataItem> wfmNodeDataItem = node => new SpectrumDataItem
                {
                    name = node.Text,
                    xunits = ((WaveformPlot)node.Tag).XAxis.Caption,
                    xstart = ((WaveformPlot)node.Tag).GetXData()[0],
                    xincr = ((WaveformPlot)node.Tag).GetXData()[1] - ((WaveformPlot)node.Tag).GetXData()[0],
                    channel = ((WaveformPlot)node.Tag).Tag as string,
                    yunits = ((WaveformPlot)node.Tag).YAxis.Caption,
                    ydata = ((WaveformPlot)node.Tag).GetYData()
                };
                // Adds the per-spectrum arrays that have no plot node: attenuation, background
                // and, when present, beam shape factor and polarizer position.
                Func<IRDocSpectraCommon, IEnumerable<SpectrumDataItem>> spectrumExtras = spectrum => {
                    // The caller passes the spectrum node's tag cast with "as", so a spectrum of
                    // another type arrives here as null and adds nothing.
                    if (spectrum == null) return Enumerable.Empty<SpectrumDataItem>();
                    // The background is looked up by ID; when none is found the Background record
                    // is still emitted, with null Y data.
                    var i0 = GetBackground(spectrum.BackgroundID);
                    // Only the Attenuation record sets an X axis (start 0, step WvIncrement1); the
                    // other records set just a name and data, so their X fields keep their default
                    // values.
                    List<SpectrumDataItem> data = new List<SpectrumDataItem>
                    {
                        new SpectrumDataItem
                        {
                            name = spectrum.Name + "/Attenuation",
                            xunits = spectrum.WvInc1Units,
                            xstart = 0,
                            xincr = spectrum.WvIncrement1,
                            channel = string.Empty,
                            yunits = "Attenuation",
                            ydata = spectrum.Attenuation
                        },
                        new SpectrumDataItem
                        {
                            name = spectrum.Name + "/Background",
                            ydata = (i0 != null) ? spectrum.BackgroundToArray(i0) : null
                        }  
                    };
                    // Beam shape factor and polarizer position are optional and produce a record
                    // only when the spectrum holds the array.
                    if (spectrum.BeamShapeFactor != null)
                        data.Add(new SpectrumDataItem
                        {
                            name = spectrum.Name + "/BeamShapeFactor",
                            ydata = spectrum.BeamShapeFactor
                        });
                    if (spectrum.RotaryPolarizerMotorPosition != null)
                        data.Add(new SpectrumDataItem
                        {
                            name = spectrum.Name + "/PolarizerPosition",
                            ydata = spectrum.RotaryPolarizerMotorPosition
                        });
                    return data;
                };
                // Same option handling as the raw branch; an unknown option throws.
                switch (option)
                {
                    case ExportOption.SAMEASDOC:
                    // For each top-level spectrum node, the waveform children come first, then the
                    // extras from spectrumExtras. Enumerable.Repeat wraps the single tag so
                    // SelectMany can expand it alongside the children. Check marks are not
                    // consulted, so SAMEASDOC exports everything here too.
                    case ExportOption.ALLDATA:      return m_tvSpectra.Nodes.Cast<TreeNode>().Where(n => IsSpectra(n)).SelectMany(specNode =>
                        specNode.Nodes.Cast<TreeNode>().Where(n => n.Tag is WaveformPlot).Distinct().Select(wfmNodeDataItem)
                        .Concat(Enumerable.Repeat(specNode.Tag as IRDocSpectraCommon, 1).SelectMany(spectrumExtras)));
                    // A selected waveform node is exported itself; any other selected node
                    // contributes its checked waveform children. Extras are not added in this
                    // mode.
                    case ExportOption.SELECTIONONLY: return m_tvSpectra.SelectedNodes.Cast<TreeNode>().SelectMany(node => {
                        // Selecting both a spectrum and one of its checked waveforms would name
                        // that waveform node twice; the Distinct after this lambda keeps it once.
                        if (node.Tag is WaveformPlot)
                            return Enumerable.Repeat(node, 1);
                        else
                            return node.Nodes.Cast<TreeNode>().Where(subnode => subnode.Checked && subnode.Tag is WaveformPlot);
                    }).Distinct().Select(wfmNodeDataItem);
                    default:                        throw new ArgumentOutOfRangeException("ExportOption");
                }
            }
        }

        /// <summary>
        /// Writes records as columns with separate X columns: records that share an X resolution
        /// share one X column, and each resolution group is written as an X column followed by its
        /// Y columns, side by side. The items sequence is enumerated again for every group and row.
        /// </summary>
        private void ExportToCSV(IEnumerable<SpectrumDataItem> items, TextWriter writer, char separator, bool includeHeader)
        {
            // Collect a set of common X Axis resolutions.
            var xres = items.Select(item => new SpectrumResolution(item.xstart, item.xincr, item.xunits ?? string.Empty)).Distinct().ToArray();

            // Group the items based in their common X Axis resolutions, maintaining the order they were selected.
            var grouped = Enumerable.Range(0, xres.Length).Select(i => items.Where(item => item.XResolution.Equals(xres[i]))).ToArray();

            // The header holds one "X value [units]" cell per group followed by that group's
            // record names, in the same order as the data columns.
            if (includeHeader) {
                // Any separator character inside a header cell is replaced so it cannot split the
                // cell: with ',' as separator a name "a,b" is written "a;b", and with ';' as
                // separator it is written "a:b".
                char replSep = separator.Equals(';') ? ':' : ';';
                writer.WriteLine(string.Join(separator.ToString(), grouped.Select(group =>
                    string.Join(separator.ToString(), new[] {
                        string.Format("X value [{0}]", group.First().XResolution.xunits).Replace(separator, replSep),
                        string.Join(separator.ToString(), group.Select(item => item.name.Replace(separator, replSep)))
                    })
                )));
            }

            // The en-US culture fixes '.' as the decimal mark, so numbers do not clash with a ','
            // separator on machines with other regional settings.
            System.Globalization.CultureInfo cultureUSEnglish = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

            // Row count is the longest Y array across all groups, and zero when there are no
            // records, in which case only the header (if any) is written.
            int maxRows = grouped.Length == 0 ? 0 : grouped.Max(g => g.Max(item => item.YLength));
            // Each output row holds row index "row" of every group, written left to right in group
            // order.
            for (int row = 0; row < maxRows; row++) {
                foreach (var group in grouped) {
                    group.First().GetXData(row);
                    // A separator is written before every group except the first, joining the
                    // groups' cells into one line.
                    if (!ReferenceEquals(group, grouped[0])) writer.Write(separator);
                    // The X value for the row comes from the group's first record; all records in
                    // a group share the same resolution, so any of them would give the same value.
                    writer.Write(String.Join(separator.ToString(), new object[] {
                        System.Convert.ToString(group.First().GetXData(row), cultureUSEnglish),
                        string.Join(separator.ToString(), group.Select(item => {
                            // GetYData returns a nullable value; shorter arrays give no value past
                            // their end, and those cells are left empty so the columns stay
                            // aligned.
                            var v = item.GetYData(row); 
                            return v.HasValue ? v.Value.ToString(cultureUSEnglish) : string.Empty;
                        }))
                    }));
                }
                // Writing an empty line ends the row with the writer's own newline sequence.
                writer.WriteLine(string.Empty);
            }
        }

        /// <summary>
        /// The current export path: collect the records for the option and data kind, then write
        /// them with ExportToCSV.
        /// </summary>
        private void ExportSpectraToCSV(TextWriter writer, char separator, bool includeColumnHeaders, bool isRawData, ExportOption option)
        {
            ExportToCSV(GetExportData(option, isRawData), writer, separator, includeColumnHeaders);
        }

        /// <summary>
        /// Writes the same data in an older layout: every array becomes its own column, and each
        /// spectrum gets its own X or wavenumber column rather than sharing one per resolution.
        /// Headers and columns are built as two lists kept at the same index.
        /// </summary>
        private void ExportSpectraToCSV_Legacy(TextWriter writer, char separator, bool includeColumnHeaders, bool isRawData, ExportOption option)
        {
            // en-US number formatting keeps '.' as the decimal mark regardless of the machine's
            // culture.
            System.Globalization.CultureInfo cultureUSEnglish = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

            // columnHeaders[i] names columnEntries[i]; both lists must grow together so headers
            // line up with data.
            List<string> columnHeaders = new List<string>();
            List<double[]> columnEntries = new List<double[]>();

            if (isRawData)
            {
                #region Export SNOM RAW data to .csv

                // Raw export handles each option separately; an unknown option returns without
                // writing anything.
                switch (option)
                {
                    // ALLDATA exports every top-level SNOMSpectra node regardless of check marks.
                    case ExportOption.ALLDATA:
                        foreach (TreeNode node in m_tvSpectra.Nodes)
                        {
                            if (IsSpectra(node) || IsSpectra(node.Parent))
                            {
                                if (GetNodeType(node) == SignalTreeNodeType.SNOMSpectra)
                                {
                                    // Each spectrum starts with its own X column of
                                    // AcquisitionPointCount values built from the sweep start and
                                    // increment, followed by its interferogram and residual
                                    // columns.
                                    SNOMSpectra spectra = node.Tag as SNOMSpectra;
                                    
                                    // Unlike the newer export, these headers carry no units
                                    // suffix.
                                    columnHeaders.Add(node.Text + "/X values");
                                    columnEntries.Add(CreateXValues(spectra.InterferogramParams.SweepStart, spectra.InterferogramParams.SweepIncrement, spectra.InterferogramParams.AcquisitionPointCount));
                                    if (spectra != null)
                                    {
                                        if (spectra.TestData != null)
                                        {
                                            foreach (DataChannel ch in spectra.TestData.Keys)
                                            {
                                                foreach (double posZ in spectra.TestData[ch].Keys)
                                                {
                                                    columnHeaders.Add(string.Format("{0}/{1}/Interferogram/{2}", node.Text, ch, posZ));
                                                    columnEntries.Add(spectra.TestData[ch][posZ]);
                                                }
                                            }
                                        }
                                        if (spectra.ReferenceData != null)
                                        {
                                            foreach (DataChannel ch in spectra.ReferenceData.Keys)
                                            {
                                                foreach (double posZ in spectra.ReferenceData[ch].Keys)
                                                {
                                                    columnHeaders.Add(string.Format("{0}/{1}/RefInterferogram/{2}", node.Text, ch, posZ));
                                                    columnEntries.Add(spectra.ReferenceData[ch][posZ]);
                                                }
                                            }
                                        }
                                        if (spectra.RmsResiduals != null)
                                        {
                                            foreach (DataChannel ch in spectra.RmsResiduals.Keys)
                                            {
                                                columnHeaders.Add(string.Format("{0}/RmsResidual - {1}", node.Text, ch));
                                                columnEntries.Add(spectra.RmsResiduals[ch]);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    // SAMEASDOC exports a SNOMSpectra node only when at least one of its children
                    // is checked.
                    case ExportOption.SAMEASDOC:
                        foreach (TreeNode node in m_tvSpectra.Nodes)
                        {
                            if (IsSpectra(node) || IsSpectra(node.Parent))
                            {
                                if (GetNodeType(node) == SignalTreeNodeType.SNOMSpectra)
                                {
                                    // The spectrum's columns do not depend on which child is
                                    // checked; the loop only finds the first checked child and
                                    // uses its text in the headers.
                                    foreach (TreeNode subnode in node.Nodes)
                                    {
                                        if (subnode.Checked)
                                        {
                                            // The tag is read from the parent node, so all
                                            // channels and Z positions of the spectrum are
                                            // exported, not just the checked child's data.
                                            SNOMSpectra spectra = node.Tag as SNOMSpectra;

                                            columnHeaders.Add(node.Text + "/X values");
                                            columnEntries.Add(CreateXValues(spectra.InterferogramParams.SweepStart, spectra.InterferogramParams.SweepIncrement, spectra.InterferogramParams.AcquisitionPointCount));
                                            if (spectra != null)
                                            {
                                                if (spectra.TestData != null)
                                                {
                                                    foreach (DataChannel ch in spectra.TestData.Keys)
                                                    {
                                                        foreach (double posZ in spectra.TestData[ch].Keys)
                                                        {
                                                            columnHeaders.Add(string.Format("{0}/{1}/Interferogram/{2}", subnode.Text, ch, posZ));
                                                            columnEntries.Add(spectra.TestData[ch][posZ]);
                                                        }
                                                    }
                                                }
                                                if (spectra.ReferenceData != null)
                                                {
                                                    foreach (DataChannel ch in spectra.ReferenceData.Keys)
                                                    {
                                                        foreach (double posZ in spectra.ReferenceData[ch].Keys)
                                                        {
                                                            columnHeaders.Add(string.Format("{0}/{1}/RefInterferogram/{2}", subnode.Text, ch, posZ));
                                                            columnEntries.Add(spectra.ReferenceData[ch][posZ]);
                                                        }
                                                    }
                                                }
                                                if (spectra.RmsResiduals != null)
                                                {
                                                    foreach (DataChannel ch in spectra.RmsResiduals.Keys)
                                                    {
                                                        columnHeaders.Add(string.Format("{0}/RmsResidual - {1}", subnode.Text, ch));
                                                        columnEntries.Add(spectra.RmsResiduals[ch]);
                                                    }
                                                }
                                            }
                                            // Stopping after the first checked child writes each
                                            // spectrum once even when several children are
                                            // checked.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    // Selection mode applies the ALLDATA column layout to the selected nodes only.
                    case ExportOption.SELECTIONONLY:
                        foreach (TreeNode node in m_tvSpectra.SelectedNodes)
                        {
                            if (IsSpectra(node) || IsSpectra(node.Parent))
                            {
                                if (GetNodeType(node) == SignalTreeNodeType.SNOMSpectra)
                                {
                                    SNOMSpectra spectra = node.Tag as SNOMSpectra;

                                    columnHeaders.Add(node.Text + "/X values");
                                    columnEntries.Add(CreateXValues(spectra.InterferogramParams.SweepStart, spectra.InterferogramParams.SweepIncrement, spectra.InterferogramParams.AcquisitionPointCount));
                                    if (spectra != null)
                                    {
                                        if (spectra.TestData != null)
                                        {
                                            foreach (DataChannel ch in spectra.TestData.Keys)
                                            {
                                                foreach (double posZ in spectra.TestData[ch].Keys)
                                                {
                                                    columnHeaders.Add(string.Format("{0}/{1}/Interferogram/{2}", node.Text, ch, posZ));
                                                    columnEntries.Add(spectra.TestData[ch][posZ]);
                                                }
                                            }
                                        }
                                        if (spectra.ReferenceData != null)
                                        {
                                            foreach (DataChannel ch in spectra.ReferenceData.Keys)
                                            {
                                                foreach (double posZ in spectra.ReferenceData[ch].Keys)
                                                {
                                                    columnHeaders.Add(string.Format("{0}/{1}/RefInterferogram/{2}", node.Text, ch, posZ));
                                                    columnEntries.Add(spectra.ReferenceData[ch][posZ]);
                                                }
                                            }
                                        }
                                        if (spectra.RmsResiduals != null)
                                        {
                                            foreach (DataChannel ch in spectra.RmsResiduals.Keys)
                                            {
                                                columnHeaders.Add(string.Format("{0}/RmsResidual - {1}", node.Text, ch));
                                                columnEntries.Add(spectra.RmsResiduals[ch]);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    // Any other option leaves the method before the writing loop, so the writer
                    // receives nothing.
                    default:
                        return;
                }

                #endregion
            }
            else
            {
                #region Export SNOM INTEGRATED data to .csv

                // Integrated export: SAMEASDOC follows the tree's check marks, while ALLDATA takes
                // every spectrum and every child.
                if (option.Equals(ExportOption.SAMEASDOC) || option.Equals(ExportOption.ALLDATA))
                {
                    foreach (TreeNode specNode in m_tvSpectra.Nodes)
                    {
                        if (specNode.Checked || option.Equals(ExportOption.ALLDATA))
                        {
                            if (IsSpectra(specNode))
                            {
                                // Each spectrum starts with a wavenumber column built from
                                // whichever spectrum type its tag holds.
                                columnHeaders.Add(specNode.Text + "/Wavenumber");
                                if (specNode.Tag is IRDocSpectraCommon)
                                    columnEntries.Add(CreateWavenumberTable(specNode.Tag as IRDocSpectraCommon));
                                else if (specNode.Tag is SNOMSpectraCommon)
                                    columnEntries.Add(CreateWavenumberTable(specNode.Tag as SNOMSpectraCommon));

                                foreach (TreeNode node in specNode.Nodes)
                                {
                                    if (node.Checked || option.Equals(ExportOption.ALLDATA))
                                    {
                                        // A child becomes a column only if it is a waveform node
                                        // and its channel, read from the plot's Tag string, is
                                        // currently visible.
                                        if (IsWaveform(node) && IsChannelVisible(((((WaveformPlot)node.Tag).Tag) as string)))
                                        {
                                            // Column headers take the form "spectrum/waveform".
                                            columnHeaders.Add(string.Format("{0}/{1}", node.Parent.Text, node.Text));
                                            columnEntries.Add(((WaveformPlot)node.Tag).GetYData());
                                        }
                                    }
                                }

                                // Only SPECTRA-type nodes add the attenuation, background and
                                // optional columns; other spectrum types stop after their
                                // waveforms.
                                SignalTreeNodeType specType = GetNodeType(specNode);
                                if (specType == SignalTreeNodeType.SPECTRA)
                                {
                                    IRDocSpectraCommon spec = specNode.Tag as IRDocSpectraCommon;

                                    columnHeaders.Add(specNode.Text + "/Attenuation");
                                    columnEntries.Add(spec.Attenuation);

                                    columnHeaders.Add(specNode.Text + "/Background");
                                    // Here the background array is requested even when
                                    // GetBackground finds no background for the ID.
                                    columnEntries.Add(spec.BackgroundToArray(GetBackground(spec.BackgroundID)));

                                    // Beam shape factor and polarizer position add a column only
                                    // when the array exists, so column counts can differ between
                                    // spectra.
                                    if (spec.BeamShapeFactor != null)
                                    {
                                        columnHeaders.Add(specNode.Text + "/BeamShapeFactor");
                                        columnEntries.Add(spec.BeamShapeFactor);
                                    }

                                    if (spec.RotaryPolarizerMotorPosition != null)
                                    {
                                        columnHeaders.Add(specNode.Text + "/PolarizerPosition");
                                        columnEntries.Add(spec.RotaryPolarizerMotorPosition);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (option == ExportOption.SELECTIONONLY)
                {
                    //MultiTrees/Multiple selection don't provide a tree hierarchy due to limitation of WinForms.GUI
                    //This is a work around for the export of selected wavelength.
                    Object specTagFix = null;

                    // Selected nodes arrive as a flat list, so a selected waveform's spectrum has
                    // to be worked out from its parent. specTagFix holds the tag of the spectrum
                    // whose wavenumber column was written last.
                    foreach (TreeNode node in m_tvSpectra.SelectedNodes)
                    {
                        // A selected spectrum node exports its wavenumber column, its checked
                        // visible waveforms and, for SPECTRA nodes, the extra arrays, like the
                        // checked path above.
                        if (IsSpectra(node))    // specific element
                        {
                            columnHeaders.Add(node.Text + "/Wavenumber");
                            if (node.Tag is IRDocSpectraCommon)
                                columnEntries.Add(CreateWavenumberTable(node.Tag as IRDocSpectraCommon));
                            else if (node.Tag is SNOMSpectraCommon)
                                columnEntries.Add(CreateWavenumberTable(node.Tag as SNOMSpectraCommon));

                            // Remembering this spectrum stops a following selected waveform under
                            // it from adding a second wavenumber column.
                            specTagFix = node.Tag;

                            foreach (TreeNode subnode in node.Nodes)
                            {
                                if (subnode.Checked)
                                {
                                    if (IsWaveform(subnode) && IsChannelVisible(((((WaveformPlot)subnode.Tag).Tag) as string)))
                                    {
                                        columnHeaders.Add(string.Format("{0}/{1}", subnode.Parent.Text, subnode.Text));
                                        columnEntries.Add(((WaveformPlot)subnode.Tag).GetYData());
                                    }
                                }
                            }

                            SignalTreeNodeType specType = GetNodeType(node);
                            if (specType == SignalTreeNodeType.SPECTRA)
                            {
                                IRDocSpectraCommon spec = node.Tag as IRDocSpectraCommon;

                                columnHeaders.Add(node.Text + "/Attenuation");
                                columnEntries.Add(spec.Attenuation);

                                columnHeaders.Add(node.Text + "/Background");
                                columnEntries.Add(spec.BackgroundToArray(GetBackground(spec.BackgroundID)));

                                if (spec.BeamShapeFactor != null)
                                {
                                    columnHeaders.Add(node.Text + "/BeamShapeFactor");
                                    columnEntries.Add(spec.BeamShapeFactor);
                                }

                                if (spec.RotaryPolarizerMotorPosition != null)
                                {
                                    columnHeaders.Add(node.Text + "/PolarizerPosition");
                                    columnEntries.Add(spec.RotaryPolarizerMotorPosition);
                                }
                            }
                        }
                        else if (IsWaveform(node) && node.Parent != null)
                        {
                            // A wavenumber column is added only when the parent spectrum differs
                            // from the last one recorded. With waveforms W1 and W2 of spectrum A
                            // selected in that order, W1 adds A's wavenumber column and W2 reuses
                            // it; this relies on nodes of one spectrum coming one after another in
                            // SelectedNodes.
                            if (specTagFix != node.Parent.Tag)
                            {
                                columnHeaders.Add(node.Parent.Text + "/Wavenumber");
                                if (node.Parent.Tag is IRDocSpectraCommon)
                                    columnEntries.Add(CreateWavenumberTable(node.Parent.Tag as IRDocSpectraCommon));
                                else if (node.Parent.Tag is SNOMSpectraCommon)
                                    columnEntries.Add(CreateWavenumberTable(node.Parent.Tag as SNOMSpectraCommon));

                                specTagFix = node.Parent.Tag;
                            }

                            // A selected waveform is exported whether or not it is checked and
                            // without the channel visibility test used for child nodes.
                            columnHeaders.Add(node.Parent.Text + "/" + node.Text);
                            columnEntries.Add(((WaveformPlot)node.Tag).GetYData());
                        }
                    }
                }
                #endregion
            }

            // Writing starts here and is shared by all branches above.
            int numEntries = columnEntries.Count;

            // Row count is the length of the longest column; shorter columns are padded below.
            int numRows = 0;
            foreach (double[] columnEntry in columnEntries)
            {
                numRows = Math.Max(numRows, columnEntry.Length);
            }

            // With no columns nothing is written, not even a header line.
            if (includeColumnHeaders && numEntries > 0)
            {
                // Each header before the last has its commas replaced by ';' before the separator
                // is written.
                for (int i = 0; i < numEntries - 1; ++i)
                {
                    writer.Write(columnHeaders[i].Replace(",", ";"));
                    writer.Write(separator);
                }
                writer.Write(columnHeaders[numEntries - 1]);
                // Lines end with an explicit "\r\n" instead of the writer's NewLine setting.
                writer.Write("\r\n");
            }

            // When there are no columns numRows stays 0, so this loop never runs and the
            // last-column lookup below is never reached.
            for (int row = 0; row < numRows; ++row)
            {
                for (int col = 0; col < numEntries - 1; ++col)
                {
                    double[] columnEntry = columnEntries[col];
                    // A column that has run out of values is padded with a single space so later
                    // columns keep their positions.
                    writer.Write(columnEntry.Length > row ? columnEntry[row].ToString(cultureUSEnglish) : " ");
                    writer.Write(separator);
                }

                // The last column is written separately so that no separator trails the row.
                double[] lastEntry = columnEntries[numEntries - 1];
                writer.Write(lastEntry.Length > row ? lastEntry[row].ToString(cultureUSEnglish) : " ");
                writer.Write("\r\n");
            }
        }

        /// <summary>
        /// Height map CSV output is handled entirely by m_map with the same separator, header flag
        /// and option.
        /// </summary>
        private void ExportHeightMapToCSV(TextWriter writer, char separator, bool includeColumnHeaders, ExportOption option)
        {
            m_map.ToCSV(writer, separator, includeColumnHeaders, option);
        }

        /// <summary>
        /// Builds an AXD height map from a MapData object. A null argument throws
        /// ArgumentNullException; otherwise geometry, rotation, units, time stamp, drift
        /// correction, tags and samples are copied across.
        /// </summary>
        private Lorvovia.AXD.HeightMap MapDataToAXD(MapData mapData)
        {
            if (mapData == null)
            {
                throw new ArgumentNullException("MapData", "No data was provided for AXD conversion.");
            }

            // Size is the map's full width and height; it is stored unchanged and also used to
            // move the location to the centre.
            float w = mapData.Size.X;
            float h = mapData.Size.Y;

            HeightMap axdHeightMap = new HeightMap();

            axdHeightMap.DataChannel = mapData.DataType;
            axdHeightMap.Label = mapData.Label;
            axdHeightMap.Size.X = w;
            axdHeightMap.Size.Y = h;
            // AXD position is the map centre, the stored location plus half the size: a location x
            // of 10 and width 4 give a centre x of 12. Z is always 0.
            axdHeightMap.Position.X = mapData.Location.x + w * 0.5f;
            axdHeightMap.Position.Y = mapData.Location.y + h * 0.5f;
            axdHeightMap.Position.Z = 0.0;
            // Resolution X is the column count and Y the row count.
            axdHeightMap.Resolution.X = mapData.Columns;
            axdHeightMap.Resolution.Y = mapData.Rows;
            axdHeightMap.Rotation.Yaw = mapData.Yaw;
            axdHeightMap.Rotation.Pitch = mapData.Pitch;
            axdHeightMap.Rotation.Roll = mapData.Roll;
            // Units and prefix are stored as strings in AXD; AXDHeightMapToMapData turns them back
            // with DataUnit.GetMetric and GetPrefix.
            axdHeightMap.Units = DataUnit.GetMetricString(mapData.Units);
            axdHeightMap.UnitPrefix = DataUnit.GetPrefixString(mapData.UnitPrefix);
            axdHeightMap.TimeStamp = mapData.TimeStamp;
            axdHeightMap.DriftCorrectionX = mapData.DriftCorrectionX;
            axdHeightMap.DriftCorrectionY = mapData.DriftCorrectionY;

            // Copy tag information.
            foreach (PlotTag tag in mapData.Tags)
            {
                // Each tag is copied into a new AXD tag with the same name and value.
                axdHeightMap.Tags.Add(new Lorvovia.AXD.Tag(tag.Name, tag.Value));
            }

            // Convert the data.
            float[] flippedData = new float[mapData.Rows * mapData.Columns];
            // Samples are row-major and written to the same index they are read from: in a
            // 5-column map, row 2, column 3 is index 2 × 5 + 3 = 13. Each value is cast to float.
            for (int mapRow = 0; mapRow < mapData.Rows; mapRow++)
            {
                for (int mapCol = 0; mapCol < mapData.Columns; mapCol++)
                {
                    int mapIndex = mapRow * mapData.Columns + mapCol;
                    flippedData[mapIndex] = (float)mapData.Data[mapIndex];
                }
            }

            // Copy the data.
            axdHeightMap.Samples = flippedData;

            // The returned object is newly created; the sample array belongs to it, not to
            // mapData.
            return axdHeightMap;
        }

        /// <summary>
        /// Same conversion as MapDataToAXD, but the source is a plot height map. A null argument is
        /// not checked, and the samples are copied without a cast.
        /// </summary>
        private Lorvovia.AXD.HeightMap PlotHeightMapToAXD(PlotObjectHeightMap p3dHeightMap)
        {
            float w = p3dHeightMap.Size.X;
            float h = p3dHeightMap.Size.Y;

            HeightMap axdHeightMap = new HeightMap();

            axdHeightMap.DataChannel = p3dHeightMap.DataType;
            axdHeightMap.Label = p3dHeightMap.Label;
            axdHeightMap.Size.X = w;
            axdHeightMap.Size.Y = h;
            // The plot's location is likewise moved by half the size so AXD stores the centre.
            axdHeightMap.Position.X = p3dHeightMap.Location.x + w * 0.5f;
            axdHeightMap.Position.Y = p3dHeightMap.Location.y + h * 0.5f;
            axdHeightMap.Position.Z = 0.0;
            axdHeightMap.Resolution.X = p3dHeightMap.Columns;
            axdHeightMap.Resolution.Y = p3dHeightMap.Rows;
            axdHeightMap.Rotation.Yaw = p3dHeightMap.Yaw;
            axdHeightMap.Rotation.Pitch = p3dHeightMap.Pitch;
            axdHeightMap.Rotation.Roll = p3dHeightMap.Roll;
            axdHeightMap.Units = DataUnit.GetMetricString(p3dHeightMap.Units);
            axdHeightMap.UnitPrefix = DataUnit.GetPrefixString(p3dHeightMap.UnitPrefix);
            axdHeightMap.TimeStamp = p3dHeightMap.TimeStamp;
            axdHeightMap.DriftCorrectionX = p3dHeightMap.DriftCorrectionX;
            axdHeightMap.DriftCorrectionY = p3dHeightMap.DriftCorrectionY;

            // Copy tag information.
            foreach (PlotTag tag in p3dHeightMap.Tags)
            {
                // Plot tags are copied into new AXD tag objects, one per tag.
                axdHeightMap.Tags.Add(new Lorvovia.AXD.Tag(tag.Name, tag.Value));
            }

            // Convert the data.
            float[] flippedData = new float[p3dHeightMap.Rows * p3dHeightMap.Columns];
            // Row-major copy at identical indices, row × Columns + column.
            for (int mapRow = 0; mapRow < p3dHeightMap.Rows; mapRow++)
            {
                for (int mapCol = 0; mapCol < p3dHeightMap.Columns; mapCol++)
                {
                    int mapIndex = mapRow * p3dHeightMap.Columns + mapCol;
                    flippedData[mapIndex] = p3dHeightMap.Data[mapIndex];
                }
            }

            // Copy the data.
            axdHeightMap.Samples = flippedData;

            return axdHeightMap;
        }

        /// <summary>
        /// Rebuilds a MapData from an AXD height map by undoing the centre convention and turning
        /// the overall size into a per-pixel step.
        /// </summary>
        private MapData AXDHeightMapToMapData(HeightMap axdHeightMap)
        {
            // The pixel step divides the size by one less than the resolution, so the first and
            // last samples sit on the edges: a width of 20 with 5 columns gives a step of 5.
            float pixelW = (float)(axdHeightMap.Size.X / (axdHeightMap.Resolution.X - 1));
            float pixelH = (float)(axdHeightMap.Size.Y / (axdHeightMap.Resolution.Y - 1));
            // Left and bottom move the stored centre back by half the size: a centre x of 30 and
            // width 20 give a left edge of 20.
            float left = (float)(axdHeightMap.Position.X - axdHeightMap.Size.X * 0.5);
            float bottom = (float)(axdHeightMap.Position.Y - axdHeightMap.Size.Y * 0.5);

            // The constructor takes columns and rows from the AXD resolution, then the pixel step
            // and the lower-left corner.
            MapData mapData = new MapData(axdHeightMap.Resolution.X, axdHeightMap.Resolution.Y, pixelW, pixelH, left, bottom);
            

            // AXD stores rotation and drift correction at higher precision; they are narrowed to
            // float here.
            mapData.Yaw = (float)axdHeightMap.Rotation.Yaw;
            mapData.Pitch = (float)axdHeightMap.Rotation.Pitch;
            mapData.Roll = (float)axdHeightMap.Rotation.Roll;

            mapData.DataType = axdHeightMap.DataChannel;
            mapData.Label = axdHeightMap.Label;
            // Unit strings are turned back into the metric and prefix values that MapDataToAXD
            // turned into strings.
            mapData.Units = DataUnit.GetMetric(axdHeightMap.Units);
            mapData.UnitPrefix = DataUnit.GetPrefix(axdHeightMap.UnitPrefix);

            mapData.TimeStamp = axdHeightMap.TimeStamp;
            mapData.DriftCorrectionX = (float)axdHeightMap.DriftCorrectionX;
            mapData.DriftCorrectionY = (float)axdHeightMap.DriftCorrectionY;

            // AXD tags become new PlotTag objects with the same name and value.
            foreach (Lorvovia.AXD.Tag tag in axdHeightMap.Tags)
            {
                mapData.Tags.Add(new PlotTag(tag.Name, tag.Value));
            }

            // The samples pass through CopyDataBuffer rather than being assigned, and arrive in
            // the same row-major order.
            mapData.CopyDataBuffer(axdHeightMap.Samples);

            return mapData;
        }

        /// <summary>
        /// The conversion to a plot height map is done by m_map.
        /// </summary>
        private PlotObjectHeightMap AXDHeightMapToPlot(HeightMap axdHeightMap)
        {
            return m_map.AXDHeightMapToPlot(axdHeightMap);
        }

        /// <summary>
        /// Bitmap height maps go to an AXD image through m_map.
        /// </summary>
        private Lorvovia.AXD.Image PlotHeightMapBmpToAXD(PlotObjectHeightMapBmp p3dHeightMap)
        {
           
            return m_map.PlotHeightMapBmpToAXD(p3dHeightMap);
        }

        /// <summary>
        /// Reverse of PlotHeightMapBmpToAXD, also done by m_map.
        /// </summary>
        private PlotObjectHeightMapBmp AXDImageToPlot(Lorvovia.AXD.Image axdImage)
        {
            return m_map.AXDImageToPlot(axdImage);
        }

        private void ResetAcqZeroOffsets()
        {
            // The current zero and its accumulator are cleared together so a later accumulation
            // starts from nothing.
            m_acqSpectra.PeakZero = 0;
            m_acqSpectra.PeakIZero = 0;
            m_accumPeakZero = 0;
            m_accumPeakIZero = 0;

            // Every frequency window has its own zeros, so each one is reset.
            foreach (SpectrumFrequencyWindowData fw in m_acqSpectra.FreqWindows)
            {
                fw.AmpZero = 0;
                fw.RMSZero = 0;
                fw.FreqRMSZero = 0;

                fw.accumAmpZero = 0;
                fw.accumRMSZero = 0;
                fw.accumFreqRMSZero = 0;
            }

            // Generic channel zeros are kept apart from the frequency windows and are cleared the
            // same way.
            foreach (SpectrumChannelZero ch in m_acqSpectra.GenericZero)
            {
                ch.Zero = 0;
                ch.accumZero = 0;
            }
        }

        // Not sure why but for some reason it is just sufficient to take the difference between the highest and the lowest peak if positive and negative peaks are reliable but smaller
        private double CalculatePeakToPeakAmplitude(double[] data)
        {
            // A null or empty array gives 0 instead of an infinite range.
            if (data == null || data.Length == 0)
                return 0.0;

            // Starting at the opposite infinities means the first element sets both the minimum
            // and the maximum.
            double mn = double.PositiveInfinity,
                   mx = double.NegativeInfinity;
            for (int i = 0; i < data.Length; i++)
            {
                mn = Math.Min(mn, data[i]);
                mx = Math.Max(mx, data[i]);
            }

            // The result is the full range of the data: for {-2, 1, 3} it is 3 - (-2) = 5.
            return Math.Abs(mx - mn);
        }

        /// <summary>
        /// Returns the largest value in the array, or 0 for a null or empty array.
        /// </summary>
        private double CalculatePeak(double[] data)
        {
            if (data == null || data.Length == 0)
                return 0.0;

            // Starting at negative infinity lets an all-negative array return its true maximum, so
            // {-5, -1} gives -1.
            double mx = double.NegativeInfinity;
            for (int i = 0; i < data.Length; i++)
            {
                mx = Math.Max(mx, data[i]);
            }

            return mx;
        }

    }
}
