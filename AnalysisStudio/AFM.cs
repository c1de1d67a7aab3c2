using System;
using System.Collections.Generic;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Linq;
using Lorvovia;
using Lorvovia.Data;
using Lorvovia.Zurich;
using Lorvovia.IRLaserCtrl;
using System.Windows.Forms;
using System.Windows;
using NationalInstruments.UI;
using AnalysisStudio.Controls;
using Lorvovia.AXD;

namespace AnalysisStudio
{
    /// <summary>
    /// Serialised by XmlSerializer: each public field becomes an element under the given root name
    /// and namespace.
    /// </summary>
    [XmlRoot(ElementName = "AFMUIChannel", Namespace = "www.vendor.example", IsNullable = false)]
    public class AFMUIChannel
    {
        public bool Visible = false;
        public string DataType = "";
    }

    /// <summary>
    /// Defines the AFM Image view state to respond back to for the AFM
    /// </summary>
    [XmlRoot(ElementName = "AFMChannelView", Namespace = "www.vendor.example", IsNullable = false)]
    public class AFMChannelView
    {
        /// <summary>
        /// this is used to display a ZRange buffer above the min/max range set by min/max values.
        /// </summary>
        public double ZRangeOffset = 0;

        //Create an instance of this object that is separate from the
        //one on this instance.
        public AFMChannelView Duplicate()
        {
            // The copy shares no state with this instance, so changing one view never affects the
            // other.
            AFMChannelView dup = new AFMChannelView();
            this.CopyTo(dup);
            return dup;
        }

        //Copy the values of this instance to an instance passed in.
        public void CopyTo(AFMChannelView dstView)
        {
            dstView.Label = this.Label;
            dstView.DataType = this.DataType;
            dstView.Palette = this.Palette;
            dstView.ZRange = this.ZRange;
            dstView.ZRangeMax = this.ZRangeMax;
            dstView.ZRangeOffset = this.ZRangeOffset;
            dstView.Contrast = this.Contrast;
            dstView.Offset = this.Offset;
            dstView.ZMin = this.ZMin;
            dstView.ZMax = this.ZMax;
            dstView.AbsoluteCoordinates = this.AbsoluteCoordinates;
            dstView.UseInterpolation = this.UseInterpolation;
            dstView.DisplayAngle = this.DisplayAngle;
        }

        /// <summary>
        /// the range of the values mapped on to the colorplate
        /// </summary>
        public double ZRange
        {
            // The range is kept as a magnitude: setting -5 stores 5, and reading always returns a
            // non-negative value.
            get { return Math.Abs( rawZRange ); }
            set { rawZRange = Math.Abs( value ); }
        }
        /// <summary>
        /// the max range of the values that may be applied to the range
        /// </summary>
        public double ZRangeMax
        {
            get { return Math.Abs( rawZRangeMax ); }
            set { rawZRangeMax = Math.Abs( value ); }
        }
        public string Label = "";
        public string DataType = "none";
        public string Palette = "none";
        public double Offset = 0;
        public double ZMin = double.NegativeInfinity;
        public double ZMax = double.PositiveInfinity;
        public double Contrast = 100;
        public bool AbsoluteCoordinates = false;
        public bool UseInterpolation = true;
        public double DisplayAngle = 0;

        /// <summary>
        /// The private fields are never written to XML. The values persist through the public
        /// ZRange and ZRangeMax properties, and loading runs the setters, so Math.Abs is applied
        /// again.
        /// </summary>
        [XmlIgnore]
        private double rawZRange = 20;		//the ZRange returned to the public caler
        [XmlIgnore]
        private double rawZRangeMax = 20;	//the ZRange returned to the public caler
    }
}
