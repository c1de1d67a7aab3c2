/*
 * Holds small display wrappers and fixed option lists for scan settings. ScanLineDirection pairs a
 * ScanLineDir value with a label that ToString returns, and groups the six directions by pass
 * (primary, interleave, difference) and by trace versus retrace. Collections offers static arrays
 * of line-fit and capture-fit choices and builds the list of scan directions for an interleave
 * mode.
 */
using AnalysisStudio.AFM;
using Lorvovia.Config;
using Lorvovia.Metric;
using System.Xml.Serialization;
using Lorvovia.Config.Legacy;
using Lorvovia.AXD;
using Lorvovia.Zurich;

namespace Lorvovia.Data
{
    public class ScanLineDirection
    {
        private string label;

        public ScanLineDirection(ScanLineDir direction, string label)
        {
            Direction = direction;
            this.label = label;
        }

        /// <summary>
        /// Fixed at construction; the label is used only by ToString.
        /// </summary>
        public ScanLineDir Direction { get; private set; }

        override public string ToString()
        {
            return label;
        }

        /// <summary>
        /// The pass and trace/retrace properties split the six directions, each direction falling
        /// in exactly one pass and in exactly one of trace or retrace.
        /// </summary>
        public bool IsPrimary
        {
            get
            {
                return Direction == ScanLineDir.PrimaryTrace || Direction == ScanLineDir.PrimaryRetrace;
            }
        }

        public bool IsInterleave
        {
            get
            {
                return Direction == ScanLineDir.InterleaveTrace || Direction == ScanLineDir.InterleaveRetrace;
            }
        }

        public bool IsDifference
        {
            get
            {
                return Direction == ScanLineDir.DifferenceTrace || Direction == ScanLineDir.DifferenceRetrace;
            }
        }

        public bool IsTrace
        {
            get
            {
                return Direction == ScanLineDir.PrimaryTrace || Direction == ScanLineDir.InterleaveTrace || Direction == ScanLineDir.DifferenceTrace;
            }
        }

        public bool IsRetrace
        {
            get
            {
                return Direction == ScanLineDir.PrimaryRetrace || Direction == ScanLineDir.InterleaveRetrace || Direction == ScanLineDir.DifferenceRetrace;
            }
        }
    }

    public class Collections
    {
        /// <summary>
        /// The arrays are static and not readonly, so the array and its entries are shared by every
        /// caller and replacing an element affects all users.
        /// </summary>
        public static LineFitMethod[] LineFitTypes = 
        {
          new LineFitMethod(LineFitType.None, "None"),
          new LineFitMethod(LineFitType.Offset, "Offset"),
          new LineFitMethod(LineFitType.Line, "Line"),
          new LineFitMethod(LineFitType.LineCombined, "Line Combined")
        };

        public static CaptureFitMethod[] CaptureFitTypes =
        {
            new CaptureFitMethod(CaptureFitType.None, "None"),
            new CaptureFitMethod(CaptureFitType.Offset, "Offset"),
            new CaptureFitMethod(CaptureFitType.Plane, "Plane Fit"),
            new CaptureFitMethod(CaptureFitType.Line, "Line Fit")
        };

        public static ScanLineDirection[] GetScanLineDirections(InterleaveMode iMode)
        {
            // Without interleave only the primary pass is offered, labelled plainly "Trace" and
            // "Retrace"; any other mode adds interleave and difference passes for six entries. A
            // new array is built on each call.
            if (iMode == InterleaveMode.None)
            {
                return new ScanLineDirection[] { 
                    new ScanLineDirection(ScanLineDir.PrimaryTrace, "Trace"),
                    new ScanLineDirection(ScanLineDir.PrimaryRetrace, "Retrace") };
            }
            else
            {
                return new ScanLineDirection[] { 
                    new ScanLineDirection(ScanLineDir.PrimaryTrace, "Primary Trace"),
                    new ScanLineDirection(ScanLineDir.PrimaryRetrace, "Primary Retrace"),
                    new ScanLineDirection(ScanLineDir.InterleaveTrace, "Interleave Trace"),
                    new ScanLineDirection(ScanLineDir.InterleaveRetrace, "Interleave Retrace"),
                    new ScanLineDirection(ScanLineDir.DifferenceTrace, "Difference Trace"),
                    new ScanLineDirection(ScanLineDir.DifferenceRetrace, "Difference Retrace")
                };
            }
        }
    }
}
