/*
 * Turns a bitmap into 2D map samples by averaging the red, green and blue channels of each pixel,
 * and keeps the bitmap alongside the samples. The metric constructor passes null data to the base
 * and fills it from the bitmap. The plot constructor keeps the base's samples only until LoadData
 * replaces them with the grey levels of a cloned bitmap.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Drawing;

using Lorvovia.PlugIns.Analysis;

namespace Lorvovia.PlugIns.Analysis2D
{
    public class PlugInData2DBitmap : PlugInData2D
    {
        private Bitmap m_bitmap = null;

        public PlugInData2DBitmap() : base()
        {
        }

        public PlugInData2DBitmap(PlugInData2DBitmap plug) : base()
        {
            Copy(plug);
        }

        public PlugInData2DBitmap(Bitmap bmp,
            string xMetric, double xMin, double xMax,
            string yMetric, double yMin, double yMax, string zMetric)
            : base(null, xMetric, xMin, xMax, yMetric, yMin, yMax, zMetric)
        {
            m_bitmap = bmp;
            LoadData(bmp);
        }

        public PlugInData2DBitmap(Lorvovia.Plot2D.PlotObjectHeightMapBmp hm, Boolean doUseGlobalCoordinates)
            : base(hm, doUseGlobalCoordinates)
        {
            m_bitmap = hm.Bitmap.Clone() as Bitmap;
            LoadData(m_bitmap);
        }

        public Bitmap Bitmap
        {
            get
            {
                return m_bitmap;
            }
        }

        private void LoadData(Bitmap bmp)
        {
            if (bmp == null)
            {
                return;
            }

            Data = new double[bmp.Width][];

            int cols = bmp.Width;
            int rows = bmp.Height;

            for (int c = 0; c < cols; c++)
            {
                Data[c] = new double[rows];
                for (int r = 0; r < rows; r++)
                {
                    Color pixel = bmp.GetPixel(c, r);
                    // The mean of the three channels lies between 0 and 255, so a pixel (30, 60,
                    // 90) gives 60. Column c is pixel x and row r is pixel y.
                    double val = (((double)pixel.R + pixel.G + pixel.B) / 3);
                    Data[c][r] = val;
                }
            }
        }

        protected void Copy(PlugInData2DBitmap obj)
        {
            base.Copy(obj);
            // Only the reference is copied, so a clone shares its Bitmap with obj, while base.Copy
            // copies the samples.
            m_bitmap = obj.m_bitmap;
        }

        public override PlugInData Duplicate()
        {
            // Call the Clone() method.
            return this.Clone() as PlugInData;
        }

        public override object Clone()
        {
            return new PlugInData2DBitmap(this);
        }
    }
}
