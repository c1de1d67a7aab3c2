// Stand-in for the parts of an NI Measurement Studio graph (NationalInstruments.UI): the element base that tells
// its graph to redraw, and the collections of plots, axes and cursors.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace NationalInstruments.UI
{
    /// <summary> Something a graph holds and draws; a change makes the graph redraw. </summary>
    public abstract class GraphElement : Component
    {
        internal event EventHandler Changed;

        [Browsable(false)]
        public object Tag { get; set; }

        internal IGraphOwner Owner { get; set; }

        protected internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); Owner?.ElementChanged(this); }
    }

    /// <summary> The control a graph element lives in. </summary>
    internal interface IGraphOwner
    {
        void ElementChanged(GraphElement element);

        void CollectionChanged(object collection);

        void AxisRangeChanged(Axis axis);

        void PlotDataChanged(XYPlot plot);
    }

    public class GraphElementCollection<T> : Collection<T> where T : GraphElement
    {
        internal IGraphOwner Owner { get; set; }

        public new int Add(T item) { base.Add(item); return Count - 1; }

        public void AddRange(T[] items) { foreach (var item in items) { base.Add(item); } }

        public T[] ToArray() { var a = new T[Count]; CopyTo(a, 0); return a; }

        protected override void InsertItem(int index, T item)
        {
            if (null == item) { throw new ArgumentNullException("item"); }
            base.InsertItem(index, item);
            if (null != Owner) { item.Owner = Owner; }
            Owner?.CollectionChanged(this);
        }

        protected override void SetItem(int index, T item)
        {
            if (null != Owner && this[index].Owner == Owner) { this[index].Owner = null; }
            base.SetItem(index, item);
            if (null != Owner) { item.Owner = Owner; }
            Owner?.CollectionChanged(this);
        }

        protected override void RemoveItem(int index)
        {
            if (null != Owner && this[index].Owner == Owner) { this[index].Owner = null; }
            base.RemoveItem(index);
            Owner?.CollectionChanged(this);
        }

        protected override void ClearItems()
        {
            foreach (var item in this) { if (null != Owner && item.Owner == Owner) { item.Owner = null; } }
            base.ClearItems();
            Owner?.CollectionChanged(this);
        }
    }

    public class WaveformPlotCollection : GraphElementCollection<WaveformPlot> { }

    public class XAxisCollection : GraphElementCollection<XAxis> { }

    public class YAxisCollection : GraphElementCollection<YAxis> { }

    public class XYCursorCollection : GraphElementCollection<XYCursor> { }

    public class IntensityPlotCollection : GraphElementCollection<IntensityPlot> { }

    public class IntensityXAxisCollection : GraphElementCollection<IntensityXAxis> { }

    public class IntensityYAxisCollection : GraphElementCollection<IntensityYAxis> { }

    public class ColorScaleCollection : GraphElementCollection<ColorScale> { }
}
