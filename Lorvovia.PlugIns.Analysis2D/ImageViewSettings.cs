namespace Lorvovia.PlugIns.Analysis2D {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    
    using Lorvovia.Metric;
    using Lorvovia.PlugIns.Analysis;

    /// <summary> Image view settings for data channel display
    /// </summary>
    public class ImageViewSettings {

        /// <summary> Create new ImageViewSettings that is an exact duplicate of the current settings
        /// The new settings can be modified without affecting the existing settings
        /// </summary>
        public ImageViewSettings Duplicate() {
            // Duplicate relies on CopyTo, so a setting that CopyTo does not copy keeps its default
            // in the duplicate.
            ImageViewSettings settings = new ImageViewSettings();
            this.CopyTo(settings);
            return settings;
        }

        /// <summary>
        /// Copy the current view settings to the given ImageViewSetting instance
        /// </summary>
        /// <param name="dstView"> The destination settings</param>
        public void CopyTo(ImageViewSettings dstView) {
            // Every setting field must be assigned here, or Duplicate and callers of CopyTo
            // silently lose it.
            dstView.Label              = Label;
            dstView.DataType           = DataType;
            dstView.Palette            = Palette;
            // The range values pass through the properties and so are always stored as absolute
            // values. For example, -5 is stored as 5.
            dstView.ZRange             = ZRange;
            dstView.ZRangeMax          = ZRangeMax;
            dstView.Contrast           = Contrast;
            dstView.Offset             = Offset;
        }

        /// <summary> z range value
        /// </summary>
        public double ZRange { get => Math.Abs(rawZRange); set => rawZRange = Math.Abs(value); }

        /// <summary> maximum range limit
        /// </summary>
        public double ZRangeMax { get => Math.Abs(rawZRangeMax); set => rawZRangeMax = Math.Abs(value); }

        /// <summary> data label
        /// </summary>
        public string Label = "";

        /// <summary> data type
        /// </summary>
        public string DataType = "none";

        /// <summary> color palette
        /// </summary>
        public string Palette = "none";

        /// <summary> color range backing variable
        /// </summary>
#pragma warning disable IDE0032 // Use auto property
        private double rawZRange = 20;
#pragma warning restore IDE0032 // Use auto property

        /// <summary> color range max backing variable
        /// </summary>
#pragma warning disable IDE0032 // Use auto property
        private double rawZRangeMax = 20;
#pragma warning restore IDE0032 // Use auto property

        /// <summary> image contrast
        /// </summary>
        public double Contrast = 0.5;

        /// <summary> image offset
        /// </summary>
        public double Offset = 0.5;
    }
}
