/*
 * Keeps a flat list of spectra, each tagged with a location index and a channel, and shows them in
 * a multi-select list box whose context menu raises averaging or starts a copy. Spectra come in
 * two ways. LoadAXD rebuilds the store from a saved document. During acquisition, DataBegin resets
 * the store and range, and each ReceiveData call then adds a spectrum or folds it into the one
 * already held for the same index and channel. Both acquisition calls move onto the control's
 * Dispatcher before touching the lists. The wavenumber start and increment of Range set the x axis
 * for plug-in data and CSV rows, while the image exports scale values to the min and max of the
 * spectra they draw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using Lorvovia.AXD;
using Lorvovia.Data;
using Lorvovia.Plot;
using Lorvovia.PlugIns;
using AFM = AnalysisStudio.AFM;
using Image = System.Drawing.Image;
using Size = System.Drawing.Size;

namespace AnalysisStudio.Hyperspectral
{
    /// <summary>
    /// The WPF body of the hyperspectral document: holds the spectra of the cube (one per location and channel),
    /// lists them for selection, loads and saves them as AXD, and hands the selected ones on for copying and averaging.
    /// </summary>
    public class DocHyperSpectralWPF : UserControl, IHyperConsumer
    {
        public delegate void CreateRulerHandler();
        public delegate void RemoveRulerHandler();
        public delegate void EditCopyHandler();
        public delegate void AverageSelectedSpectraHandler();

        public event CreateRulerHandler CreatedRuler;
        public event RemoveRulerHandler RemovedRuler;
        public event EditCopyHandler EditCopy;
        public event AverageSelectedSpectraHandler AverageSelectedSpectra;

        /// <summary>
        /// Kept in arrival or load order; Refresh lists it in this order, and ReceiveData adds at
        /// most one entry per index and channel signal because it merges repeats through GetData.
        /// </summary>
        readonly List<HyperspectraData> spectra = new List<HyperspectraData>();
        readonly List<DataChannel> channels = new List<DataChannel>();
        /// <summary>
        /// Extended selection lets Selected yield several spectra; every item carries its spectrum
        /// in Tag.
        /// </summary>
        readonly ListBox list = new ListBox { SelectionMode = SelectionMode.Extended };
        /// <summary>
        /// Distinct location indexes taken at the last CopySpectra, or null when nothing was
        /// selected then.
        /// </summary>
        int[] copiedVertices;
        int rulerCount;

        public DocHyperSpectralWPF()
        {
            var menu = new ContextMenu();
            var average = new MenuItem { Header = "Average Selected Spectra" };
            // The menu only raises the event; averaging is left to its subscribers.
            average.Click += (s, e) => AverageSelectedSpectra?.Invoke();
            var copy = new MenuItem { Header = "Copy" };
            copy.Click += (s, e) => Copy();
            menu.Items.Add(average);
            menu.Items.Add(copy);
            list.ContextMenu = menu;
            Content = list;
        }

        public DirectorOfRealtimeManagement RTDirector { get; set; }

        /// <summary>
        /// Starts with three default ranges so wnRange can be read before the first DataBegin or
        /// LoadAXD.
        /// </summary>
        public HyperspectraRange Range { get; private set; } = new HyperspectraRange { xRange = new SampledRange(), yRange = new SampledRange(), wnRange = new SampledRange() };

        public Lorvovia.PlotWPF.InteractionMode InteractionMode { get; set; }

        public List<PlotObjectHeightMap> CopyImages = new List<PlotObjectHeightMap>();
        public List<PlotObjectHeightMap> CutImages = new List<PlotObjectHeightMap>();
        public List<DataChannel> HyperDataChannels = new List<DataChannel>();

        public bool MapShowAxis { get; set; }

        public bool HasHDF5Support { get { return false; } }

        public bool IsImageTreeEmpty { get { return true; } }

        public bool IsDataTreeEmpty { get { return spectra.Count == 0; } }

        public int RulerCount { get { return rulerCount; } }

        IEnumerable<HyperspectraData> Selected
        {
            // Lazy, so each enumeration reflects the selection at that moment.
            get { return list.SelectedItems.Cast<ListBoxItem>().Select(item => (HyperspectraData)item.Tag); }
        }

        /// <summary>
        /// Rebuilds every item, which drops the current selection. Labels are the 1-based index,
        /// the channel label and the location to three decimals: index 0 of channel "Amp" at
        /// (1.23456, 2) shows "1 Amp: (1.235, 2)".
        /// </summary>
        void Refresh()
        {
            list.Items.Clear();
            foreach (var s in spectra)
                list.Items.Add(new ListBoxItem
                {
                    Tag = s,
                    Content = string.Format("{0} {1}: {2}", s.Index + 1, s.Channel.Label,
                        s.Location == null ? "" : string.Format("({0:0.###}, {1:0.###})", s.Location.X, s.Location.Y))
                });
        }

        /// <summary>
        /// Leaves Range, copiedVertices and rulerCount as they were.
        /// </summary>
        public void Cleanup()
        {
            spectra.Clear();
            channels.Clear();
            list.Items.Clear();
        }

        public void LoadPropertyEditor() { }

        public void LoadDocumentProperties() { }

        #region Selection, copy, rulers
        public bool HasSelection() { return list.SelectedItems.Count > 0; }

        public bool Any2D() { return false; }

        public int SelectedCount() { return list.SelectedItems.Count; }

        public bool CanCopy() { return HasSelection(); }

        public void Copy()
        {
            CopySpectra();
            // CopySpectra runs first so CopiedVertices is current when EditCopy subscribers read
            // it; channels are made distinct under DataChannel's own equality.
            HyperDataChannels = Selected.Select(s => s.Channel).Distinct().ToList();
            EditCopy?.Invoke();
        }

        /// <summary>
        /// Marks the selected spectra's locations as the ones to paste
        /// </summary>
        public void CopySpectra()
        {
            var indexes = Selected.Select(s => s.Index).Distinct().ToArray();
            // An empty selection stores null rather than an empty array.
            copiedVertices = indexes.Length == 0 ? null : indexes;
        }

        public int[] CopiedVertices() { return copiedVertices; }

        public void AddRuler()
        {
            // Only the count is held here; the handlers create the ruler itself.
            rulerCount++;
            CreatedRuler?.Invoke();
        }

        public void RemoveRulers()
        {
            rulerCount = 0;
            RemovedRuler?.Invoke();
        }

        // the spectra list has no zoom or pan of its own
        public void UndoZoomPan() { }

        public void ResetZoomPan() { }
        #endregion

        #region Data
        public List<DataChannel> GetChannels() { return channels.ToList(); }

        public HyperspectraData GetData(DataChannel channel, int index)
        {
            // Channels match by DataSignal ignoring case, so separate DataChannel objects with the
            // same signal count as one channel; returns null when nothing matches.
            return spectra.FirstOrDefault(s => s.Index == index && string.Equals(s.Channel.DataSignal, channel.DataSignal, StringComparison.InvariantCultureIgnoreCase));
        }

        PlugInDataCollection ToPlugInData(IEnumerable<HyperspectraData> source)
        {
            var result = new PlugInDataCollection();
            // Each spectrum becomes a 1D series starting at wnRange.Start and stepping by its
            // Increment, with float values widened to double.
            foreach (var s in source)
                result.Add(new PlugInData1D(s.Data.Select(v => (double)v).ToArray(), Range.wnRange.Start, Range.wnRange.Increment)
                {
                    // Index 2 of channel "Amp" is named "Amp 3".
                    Name = string.Format("{0} {1}", s.Channel.Label, s.Index + 1)
                });
            return result;
        }

        public PlugInDataCollection GetAllPlugInData(bool doUseGlobalCoordinates) { return ToPlugInData(spectra); }

        public PlugInDataCollection GetPlugInData(bool doUseGlobalCoordinates) { return ToPlugInData(Selected); }

        public AXDCollection<AFMChannelView> GetAFMChannelViews() { return new AXDCollection<AFMChannelView>(); }
        #endregion

        #region AXD
        public Lorvovia.AXD.Document ToAXD()
        {
            var doc = new DocumentFileAXDHyperspectral
            {
                Range = Range.ToAXD(),
                DataChannels = new AXDCollection<AXDDataChannel>(),
                Spectra = new AXDCollection<AXDHyperspectraData>(),
                Views = new AXDCollection<AXDImageView>()
            };
            // Channels are copied field by field into their AXD form.
            doc.DataChannels.AddRange(channels.Select(ch => new AXDDataChannel { DataSignal = ch.DataSignal, Label = ch.Label, Units = ch.Units, Scale = ch.Scale, Offset = ch.Offset }));
            doc.Spectra.AddRange(spectra.Select(s => s.ToAXD()));
            return doc;
        }

        public void LoadAXD(Lorvovia.AXD.Document doc)
        {
            // A document of another kind throws before Cleanup, so the current data stays intact.
            var hyper = doc as DocumentFileAXDHyperspectral;
            if (hyper == null)
                throw new ArgumentException("Not a hyperspectral document.");
            // When the document has no Range, the previous Range is kept.
            Cleanup();
            if (hyper.Range != null)
                Range = new HyperspectraRange(hyper.Range);
            if (hyper.DataChannels != null)
                channels.AddRange(hyper.DataChannels.Select(ch => new DataChannel(ch.DataSignal, ch.Label, ch.Units, ch.Scale, ch.Offset)));
            if (hyper.Spectra != null)
            {
                // the spectra of one location (one per channel) share its index
                var locations = new List<string>();
                foreach (var s in hyper.Spectra)
                {
                    // Indexes follow the first appearance of each coordinate pair as text: spectra
                    // at (0,0), (0,0) and (1,0) get indexes 0, 0 and 1.
                    string key = s.xCoor + ";" + s.yCoor;
                    if (!locations.Contains(key))
                        locations.Add(key);
                    // Coaverages is reset to 1 for every loaded spectrum.
                    spectra.Add(new HyperspectraData(s, channels) { Index = locations.IndexOf(key), Coaverages = 1 });
                }
            }
            // Adds any spectrum channel whose DataSignal is missing from the declared channels, so
            // GetChannels covers every spectrum. This comparison is case-sensitive, unlike the one
            // in GetData.
            foreach (var s in spectra.Where(s => !channels.Any(ch => ch.DataSignal == s.Channel.DataSignal)))
                channels.Add(s.Channel);
            Refresh();
        }
        #endregion

        #region IHyperConsumer
        public void DataBegin(SampledRange xRange, SampledRange yRange, SampledRange wnRange, double irPower, IEnumerable<DataChannel> acqChannels)
        {
            // Invoke blocks the caller until the UI thread has run the reset, so a later
            // ReceiveData from the same thread sees the new channels.
            Dispatcher.Invoke(new Action(() =>
            {
                Cleanup();
                Range = new HyperspectraRange { xRange = new SampledRange(xRange), yRange = new SampledRange(yRange), wnRange = new SampledRange(wnRange) };
                channels.AddRange(acqChannels);
            }));
        }

        public void ReceiveData(int index, double x, double y, DataChannel acqChannel, float[] data)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                var received = new HyperspectraData { Index = index, Location = new AFM.Location(x, y), Channel = acqChannel, Data = data, Coaverages = 1 };
                // A repeated index and channel is folded into the stored spectrum through
                // AddCoavg, and the received object itself is not kept.
                var existing = GetData(acqChannel, index);
                if (existing != null)
                    existing.AddCoavg(received);
                else
                    spectra.Add(received);
                // The whole list is rebuilt on every received spectrum.
                Refresh();
            }));
        }

        public void DataComplete() { }
        #endregion

        #region Export
        public void ExportToCSV(TextWriter writer, char separator, bool includeColumnHeaders, ExportOption option, bool isRawData)
        {
            // Exports the selection, or all spectra when none is selected; the header is
            // "Wavenumber" followed by one "Label index+1" column per spectrum.
            var source = HasSelection() ? Selected.ToList() : spectra;
            if (includeColumnHeaders)
                writer.WriteLine("Wavenumber" + separator + string.Join(separator.ToString(), source.Select(s => string.Format("{0} {1}", s.Channel.Label, s.Index + 1))));
            // One row per sample up to the longest spectrum, and shorter spectra leave empty
            // cells. With Start 1000 and Increment 2, row i = 3 is labelled 1006.
            int n = source.Count == 0 ? 0 : source.Max(s => s.Length);
            for (int i = 0; i < n; ++i)
                writer.WriteLine((Range.wnRange.Start + i * Range.wnRange.Increment).ToString() + separator
                    + string.Join(separator.ToString(), source.Select(s => i < s.Length ? s.Data[i].ToString() : "")));
        }

        public void ExportToDigiSurf(string filepath)
        {
            // Always throws, whatever the path.
            throw new NotSupportedException("Hyperspectral spectra have no DigiSurf surface to export.");
        }

        /// <summary>
        /// Draws the selected spectra (all when none is selected) over the image
        /// </summary>
        public Image ExportDataPlotToImage(Image img, float textScaling, bool showAxes)
        {
            // Without a selection, all spectra are drawn.
            var source = HasSelection() ? Selected.ToList() : spectra;
            var points = source.SelectMany(s => s.Data).ToList();
            if (img == null || points.Count == 0)
                return img;
            // A single min and max across all drawn spectra gives them a shared vertical scale.
            // When every value is equal, the lines sit at mid-height.
            float min = points.Min(), max = points.Max();
            using (var g = System.Drawing.Graphics.FromImage(img))
            {
                // Spectra with fewer than two points are skipped, since the x step divides by
                // Length - 1. For 5 points on a 101-pixel width, point i is drawn at x = 25i.
                foreach (var s in source.Where(s => s.Length > 1))
                {
                    var line = s.Data.Select((v, i) => new System.Drawing.PointF(
                        i * (img.Width - 1f) / (s.Length - 1),
                        (img.Height - 1) * (1 - (max > min ? (v - min) / (max - min) : 0.5f)))).ToArray();
                    g.DrawLines(System.Drawing.Pens.DarkBlue, line);
                }
            }
            return img;
        }

        /// <summary>
        /// A map of the mean of each location's spectrum, grey from the lowest to the highest
        /// </summary>
        public Image ExportAFMMapToImage(Size size, bool showMarkers, float textScaling, bool includeColorbar)
        {
            // The bitmap is at least 1 by 1 even for an empty or negative size.
            var bmp = new System.Drawing.Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            var located = spectra.Where(s => s.Location != null && s.Length > 0).ToList();
            if (located.Count == 0)
                return bmp;
            // A spectrum's mean sets its grey. Means 2, 4 and 6 give greys 0, 127 and 255, and
            // equal means give 127.
            var means = located.Select(s => s.Data.Average()).ToList();
            double lo = means.Min(), hi = means.Max();
            double x0 = located.Min(s => s.Location.X), x1 = located.Max(s => s.Location.X);
            double y0 = located.Min(s => s.Location.Y), y1 = located.Max(s => s.Location.Y);
            using (var g = System.Drawing.Graphics.FromImage(bmp))
            {
                for (int i = 0; i < located.Count; ++i)
                {
                    int grey = (int)(255 * (hi > lo ? (means[i] - lo) / (hi - lo) : 0.5));
                    float px = (float)((x1 > x0 ? (located[i].Location.X - x0) / (x1 - x0) : 0.5) * (bmp.Width - 4));
                    // Y is flipped so larger coordinates are drawn higher. Subtracting 4 keeps the
                    // 4-pixel squares inside the bitmap, and a single distinct coordinate centres
                    // them.
                    float py = (float)((y1 > y0 ? (y1 - located[i].Location.Y) / (y1 - y0) : 0.5) * (bmp.Height - 4));
                    using (var brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(grey, grey, grey)))
                        g.FillRectangle(brush, px, py, 4, 4);
                }
            }
            return bmp;
        }

        /// <summary>
        /// Matches HasHDF5Support being false: neither HDF5 call reads or writes anything.
        /// </summary>
        public bool ExportToHDF5(string filepath) { return false; }

        public bool ImportFromHDF5(string filepath) { return false; }
        #endregion
    }
}
