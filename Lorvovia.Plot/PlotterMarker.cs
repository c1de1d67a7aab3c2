/*
 * Shows a marker image in a hand-cursor PictureBox centered on a pixel point, and stores the
 * marker's plot position separately as two floats. Each marker keeps its source normal and
 * selected bitmaps plus working copies. SelectMarker and DeselectMarker swap the working copy that
 * is shown and re-center it, and UpdateColor rebuilds both copies by tinting the sources.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Lorvovia.Plot
{
    public class PlotterMarker : PictureBox
    {
        float m_umPositionX;
        float m_umPositionY;

        Bitmap m_normalBitmap;
        Bitmap m_selectedBitmap;

        Bitmap m_ogNormalBitmap;
        Bitmap m_ogSelectedBitmap;

        Point m_pxPoint = new Point(0, 0);
        Color m_color = Color.White;

        public PlotterMarker(float umPosX, float umPosY, Image bmp, Image bmpSelected)
        {
            // A null image also fails the is test, so null arguments throw here too.
            if (!(bmp is Bitmap) || !(bmpSelected is Bitmap)) {
                throw new Exception("PlotterMarker constructor received non-Bitmap images. It can't deal with these.");
            }

            m_umPositionX = umPosX;
            m_umPositionY = umPosY;

            m_ogNormalBitmap = (Bitmap)bmp;
            m_ogSelectedBitmap = (Bitmap)bmpSelected;

            // The clones are shown untinted, and no color applies until UpdateColor is called.
            m_normalBitmap   = (Bitmap)m_ogNormalBitmap.Clone();
            m_selectedBitmap = (Bitmap)m_ogSelectedBitmap.Clone();

            this.Cursor = Cursors.Hand;
            // Sets the initial image and size and centers the control on the stored pixel point,
            // which starts at (0, 0).
            DeselectMarker();
        }

        public PlotterMarker(float umPosX, float umPosY, Image bmp, Image bmpSelected, Color color)
        {
            m_umPositionX = umPosX;
            m_umPositionY = umPosY;

            if (!(bmp is Bitmap) || !(bmpSelected is Bitmap)) {
                throw new Exception("PlotterMarker constructor received non-Bitmap images. It can't deal with these.");
            }

            m_ogNormalBitmap = (Bitmap)bmp;
            m_ogSelectedBitmap = (Bitmap)bmpSelected;

            m_normalBitmap = ColorBitmap(m_ogNormalBitmap, color);
            m_selectedBitmap = ColorBitmap(m_ogSelectedBitmap, color);

            this.Cursor = Cursors.Hand;
            DeselectMarker();
        }

        public PlotVertex PlotLocation {
            get {
                return new PlotVertex(m_umPositionX, m_umPositionY, 0);
            }
            set {
                m_umPositionX = value.x;
                m_umPositionY = value.y;
            }
        }

        public void UpdateColor(Color color) {
            // Selection is read from which working bitmap is shown, so it must be taken before
            // both bitmaps are replaced below.
            bool wasSelected = Image == m_selectedBitmap;

            m_normalBitmap = ColorBitmap(m_ogNormalBitmap, color);
            m_selectedBitmap = ColorBitmap(m_ogSelectedBitmap, color);

            Size = (wasSelected) ? m_selectedBitmap.Size : m_normalBitmap.Size;
            Image = (wasSelected) ? m_selectedBitmap : m_normalBitmap;
        }

        public void SelectMarker() {
            Size = m_selectedBitmap.Size;
            Image = m_selectedBitmap;

            // Re-centering is needed because the selected bitmap may differ in size from the
            // normal one.
            MoveMarker(m_pxPoint);
            BringToFront();
        }

        public void DeselectMarker() {
            Size = m_normalBitmap.Size;
            Image = m_normalBitmap;

            MoveMarker(m_pxPoint);
        }

        public void MoveMarker(float umX, float umY) {
            m_umPositionX = umX;
            m_umPositionY = umY;
        }

        public void MoveMarker(Point pt) {
            m_pxPoint = pt;

            // Offsets by half the size so the image center sits on pt; for example, a 16x16 marker
            // at (100, 50) gets Location (92, 42).
            Point loc = new Point(pt.X - Width / 2, pt.Y - Height / 2);
            this.Location = loc;
        }

        unsafe Bitmap ColorBitmap(Bitmap bmp, Color color) {
            Bitmap newBmp = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format24bppRgb);
     
            Rectangle r = new Rectangle(0, 0, bmp.Width, bmp.Height);
            BitmapData newdata = newBmp.LockBits(r, ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            try {
                // Locking as Format24bppRgb yields three bytes per pixel in blue, green, red
                // order, whatever the source format is.
                BitmapData data = bmp.LockBits(r, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                try {
                    byte* newVP = (byte*)newdata.Scan0;
                    byte* ogVP = (byte*)data.Scan0;
     
                    for (int y = 0; y < bmp.Height; y++) {
                        newVP = (byte*)newdata.Scan0 + y * newdata.Stride;
                        ogVP = (byte*)data.Scan0 + y * data.Stride;
     
                        for (int x = 0; x < bmp.Width; x++) {
                            // Only the first byte, the blue channel, is read as brightness, scaled
                            // to 0..1.
                            double inline = (double)(*ogVP) / 255;

                            // Each output channel blends from the target color at 0 to white at 1;
                            // for example, color.R = 200 with a source byte of 51 gives 200 + 55 *
                            // 0.2 = 211.
                            byte newBlue  = (byte)(color.R + (255 - color.R) * inline);
                            byte newGreen = (byte)(color.G + (255 - color.G) * inline);
                            // The value built from color.B is written first, into the blue byte,
                            // and the value from color.R is written last, into the red byte.
                            byte newRed   = (byte)(color.B + (255 - color.B) * inline);
                                         
                            *(newVP++) = newRed;
                            *(newVP++) = newGreen;
                            *(newVP++) = newBlue;

                            ogVP += 3;
                        }
                    }
                }
                finally {
                    bmp.UnlockBits(data);
                }
            }
            finally {
                newBmp.UnlockBits(newdata);
            }

            return newBmp;
        }

    }
}
