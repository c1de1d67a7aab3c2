namespace Lorvovia.PlugIns.Analysis
{
    /// <summary>
    /// A vertical cursor a plug-in places on the preview graph; Tag holds the graph's cursor.
    /// </summary>
    public class SelectCursor
    {
        public double X { get; set; }
        public object Tag { get; set; }
    }

    /// <summary>
    /// A range of X a plug-in selects on the preview graph with two cursors (MinTag, MaxTag).
    /// </summary>
    public class PreviewPlugInData1DSelectRange
    {
        // for the XmlSerializer, which plug-ins build over every public type of this assembly
        public PreviewPlugInData1DSelectRange()
        {
        }

        /// <summary>
        /// Min and Max are stored as given; nothing here orders them or checks that Min is below
        /// Max.
        /// </summary>
        public PreviewPlugInData1DSelectRange(double min, double max)
        {
            Min = min;
            Max = max;
        }

        public double Min { get; set; }
        public double Max { get; set; }
        /// <summary>
        /// MinTag and MaxTag hold the graph's cursors for Min and Max, the way Tag does for a
        /// SelectCursor.
        /// </summary>
        public object MinTag { get; set; }
        public object MaxTag { get; set; }
    }
}
