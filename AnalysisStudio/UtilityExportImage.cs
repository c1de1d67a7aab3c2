/*
 * Renders the document's plot image, map image, or both side by side or stacked into a preview
 * bitmap, then saves that bitmap as an image file. The constructor defers work to Load, which
 * restores the options from the registry while m_loading keeps UpdatePreview idle, disables the
 * parts the document has no data for, and draws the first preview. After that every option change,
 * size change and text box update goes through UpdatePreview, which rebuilds the whole bitmap from
 * the current controls. Export renders once more, writes the preview image in the format picked
 * from the file extension, stores the options and closes with OK.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.Metric;
using Microsoft.Win32;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace AnalysisStudio
{
    public partial class UtilityExportImage : Form
    {
        /// <summary>
        /// Source of both images and of the MapShowAxis flag that UpdatePreview sets before
        /// rendering and resets afterwards.
        /// </summary>
        DocAXD m_doc;
        /// <summary>
        /// Starts true and is only cleared at the end of RegistryRestoreState, so change events
        /// fired while controls are being set up or restored do not render anything.
        /// </summary>
        private bool m_loading = true;
        public UtilityExportImage( DocAXD doc )
        {
            InitializeComponent();
            m_doc = doc;
            // Restoring settings and the first render wait for Load rather than running in the
            // constructor.
            Load += new EventHandler( UtilityIRExportImage_Load );
            SizeChanged += new EventHandler( UtilityIRExportImage_SizeChanged );
        }
        /// <summary>
        /// Writes every option to a per-user key. Any exception is swallowed, so an export that has
        /// already been saved still closes normally.
        /// </summary>
        private void RegistrySaveState()
        {
            try
            {
                using( RegistryKey rk = Registry.CurrentUser.CreateSubKey( Program.RegKeyString + @"\IR\ExportImage" ) )
                {
                    Program.RegSet( rk, "UsePreviewDimensions", m_chkUsePreviewDimensions.Checked );

                    // Width and height are stored even when preview dimensions are in use;
                    // RegistryRestoreState only reads them back when that box is unchecked.
                    Program.RegSet( rk, "Width", m_tbWidth.Value );
                    Program.RegSet( rk, "Height", m_tbHeight.Value );
                    Program.RegSet(rk, "TextScale", m_dtbTextScale.Value);

                    Program.RegSet( rk, "Spectra", m_chkSpectra.Checked );
                    Program.RegSet( rk, "PlotShowAxes", m_chkPlotShowAxes.Checked );

                    Program.RegSet( rk, "MapShowAxes", m_chkMapShowAxes.Checked );
                    Program.RegSet(rk, "ShowColorBar", m_chkShowColorBar.Checked);
                    Program.RegSet(rk, "ShowMarkers", m_chkShowMarkers.Checked);
                    Program.RegSet(rk, "AFMMap", m_chkAFMMap.Checked);

                    Program.RegSet( rk, "Portrait1", m_rbPortrait1.Checked );
                    Program.RegSet( rk, "Portrait2", m_rbPortrait2.Checked );
                    Program.RegSet( rk, "Landscape1", m_rbLandscape1.Checked );
                    Program.RegSet( rk, "Landscape2", m_rbLandscape2.Checked );
                }
            }
            catch { }
        }

        /// <summary>
        /// CreateSubKey opens the key or creates it when absent, so a first run reads from an empty
        /// key and gets the defaults passed to each RegGet call.
        /// </summary>
        private void RegistryRestoreState()
        {
            try
            {
                m_loading = true;
                using( RegistryKey rk = Registry.CurrentUser.CreateSubKey( Program.RegKeyString + @"\IR\ExportImage" ) )
                {
                    m_chkUsePreviewDimensions.Checked = Program.RegGetBool( rk, "UsePreviewDimensions", true );
                    m_dtbTextScale.Value = Program.RegGetDouble(rk, "TextScale", 1);

                    m_chkSpectra.Checked = Program.RegGetBool( rk, "Spectra", true );
                    m_chkPlotShowAxes.Checked = Program.RegGetBool( rk, "PlotShowAxes", true );

                    m_chkMapShowAxes.Checked = Program.RegGetBool( rk, "MapShowAxes", true );
                    m_chkShowColorBar.Checked = Program.RegGetBool(rk, "ShowColorBar", true);
                    m_chkShowMarkers.Checked = Program.RegGetBool(rk, "ShowMarkers", true);
                    m_chkAFMMap.Checked = Program.RegGetBool(rk, "AFMMap", true);

                    // Order matters: checking one radio button unchecks its siblings in the same
                    // group box, so if several stored flags are true, the one set last wins. If
                    // all four read false, none stays checked, and UpdatePreview then falls to the
                    // Image / Plot portrait layout.
                    m_rbPortrait1.Checked = Program.RegGetBool( rk, "Portrait1", false );
                    m_rbPortrait2.Checked = Program.RegGetBool( rk, "Portrait2", false );
                    m_rbLandscape1.Checked = Program.RegGetBool( rk, "Landscape1", true );
                    m_rbLandscape2.Checked = Program.RegGetBool( rk, "Landscape2", false );

                    // Applied after the checkbox is restored, because the checkbox decides whether
                    // the size comes from the preview box or from the stored values.
                    if( m_chkUsePreviewDimensions.Checked )
                    {
                        m_tbWidth.Value = m_pbPreview.Width;
                        m_tbHeight.Value = m_pbPreview.Height;
                    }
                    else
                    {
                        m_tbWidth.Value = Program.RegGetDouble( rk, "Width", 800 );
                        m_tbHeight.Value = Program.RegGetDouble( rk, "Height", 600 );
                    }
                }
            }
            finally
            {
                // Runs even when a registry read throws; the exception still reaches the Load
                // handler, but later renders are no longer blocked.
                m_loading = false;
            }
        }
        void UtilityIRExportImage_Load( object sender, EventArgs e )
        {
            RegistryRestoreState();
            // Setting Checked here fires the CheckedChanged handlers, which update the enabled
            // state of the other options.
            if( m_doc.IsImageTreeEmpty )
            {
                m_chkAFMMap.Checked = false;
                m_gbMapOptions.Enabled = false;
            }
            if( m_doc.IsDataTreeEmpty )
            {
                m_chkSpectra.Checked = false;
                m_gbPlotOptions.Enabled = false;
            }
            // First real render, since m_loading is now false.
            UpdatePreview();
        }
        /// <summary>
        /// Stretches the preview group to the client area minus a 5 pixel margin; the docked
        /// picture box follows it, and both buttons are aligned to its bottom edge.
        /// </summary>
        void UtilityIRExportImage_SizeChanged( object sender, EventArgs e )
        {
            m_gbPreview.Width = ( this.ClientRectangle.Width - m_gbPreview.Left - 5 );
            m_gbPreview.Height = ( this.ClientRectangle.Height - m_gbPreview.Top - 5 );
            m_btnExport.Top = m_gbPreview.Bottom - m_btnExport.Height;
            m_btnCancel.Top = m_gbPreview.Bottom - m_btnCancel.Height;

            if( m_chkUsePreviewDimensions.Checked )
            {
                // Detaches the handlers so writing width and then height does not trigger a render
                // with the new width and the old height; one render follows below.
                m_tbWidth.ValueUpdated -= new ValueUpdatedHandler( UpdatePreview );
                m_tbHeight.ValueUpdated -= new ValueUpdatedHandler( UpdatePreview );
                m_tbWidth.Value = m_pbPreview.Width;
                m_tbHeight.Value = m_pbPreview.Height;
                m_tbWidth.ValueUpdated += new ValueUpdatedHandler( UpdatePreview );
                m_tbHeight.ValueUpdated += new ValueUpdatedHandler( UpdatePreview );
            }
            UpdatePreview();
        }

        /// <summary>
        /// Builds a complete new bitmap from the current controls and swaps it into the picture
        /// box. It does nothing while m_loading is set.
        /// </summary>
        private void UpdatePreview()
        {
            if( !m_loading )
            {
                Image image = null;
                Size size = new Size( (int)m_tbWidth.Value, (int)m_tbHeight.Value );
                m_doc.MapShowAxis = m_chkMapShowAxes.Checked;
               
                // Text and markers grow with the output's size relative to the preview. Example:
                // 1600x600 output, 800x600 preview, text scale 1.5 gives max(600/600, 1600/800) =
                // 2, times 1.5 = 3. Math.Max(1, …) avoids division by zero when the preview box
                // has no size.
                float scale = (float)Math.Max(m_tbHeight.Value / Math.Max(1, m_pbPreview.Height), m_tbWidth.Value / Math.Max(1, m_pbPreview.Width));
                scale = scale * (float)m_dtbTextScale.Value;

                if ( m_chkSpectra.Checked && m_chkAFMMap.Checked )
                {
                    // Used as width over height: map height = width / aspect, map width = height ×
                    // aspect.
                    double max_image_aspect = m_doc.MapAspectRatio;
                    // With neither landscape option checked the layout is portrait: a map band
                    // across the full width, capped at half the height, with the plot filling the
                    // rest.
                    if( !m_rbLandscape1.Checked && !m_rbLandscape2.Checked )
                    {
                        if( m_rbPortrait1.Checked )
                        {
                            image = new Bitmap( (int)m_tbWidth.Value, (int)m_tbHeight.Value );
                            Graphics g = Graphics.FromImage( image );
                            int w0 = image.Width;
                            // Example: 800x1000 with aspect 1.25 gives h0 = 640, capped to 500, so
                            // the plot is 800x500 at the top and the map 800x500 at y = 500.
                            int h0 = (int)(image.Width / max_image_aspect);
                            if( h0 > image.Height / 2 ) h0 = image.Height / 2;
                            int x1 = 0;
                            int y1 = image.Height - h0;
                            int w1 = image.Width;
                            int h1 = image.Height - h0;
                            Image imageMap = m_doc.ExportAFMMapToImage( new Size( w0, h0 ), m_chkShowMarkers.Checked, scale, m_chkShowColorBar.Checked );
                            Image imagePlot = m_doc.ExportDataPlotToImage( new Bitmap( w1, h1 ), scale, m_chkPlotShowAxes.Checked );
                            g.DrawImage(imagePlot, 0, 0);
                            g.DrawImage( imageMap, x1, y1 );
                            imageMap.Dispose();
                            imagePlot.Dispose();
                            
                        }
                        else
                        {
                            image = new Bitmap( (int)m_tbWidth.Value, (int)m_tbHeight.Value );
                            Graphics g = Graphics.FromImage( image );
                            int x0 = 0, y0 = 0;
                            int w0 = image.Width;
                            int h0 = (int)(image.Width / max_image_aspect);
                            if( h0 > image.Height / 2 ) h0 = image.Height / 2;
                            int w1 = image.Width;
                            int h1 = image.Height - h0;
                            Image imageMap = m_doc.ExportAFMMapToImage( new Size( w0, h0 ), m_chkShowMarkers.Checked, scale, m_chkShowColorBar.Checked );
                            Image imagePlot = m_doc.ExportDataPlotToImage( new Bitmap( w1, h1 ), scale, m_chkPlotShowAxes.Checked );
                            g.DrawImage(imageMap, 0, 0);
                            g.DrawImage( imagePlot, x0, y0 + h0 );
                            imageMap.Dispose();
                            imagePlot.Dispose();
                        }
                        
                    }
                    else
                    {
                        if( m_rbLandscape1.Checked )
                        {
                            image = new Bitmap( (int)m_tbWidth.Value, (int)m_tbHeight.Value );
                            Graphics g = Graphics.FromImage( image );
                            int x0 = 0, y0 = 0;
                            // Side by side: the map takes height × aspect, capped at half the
                            // width. Example: 1000x400 with aspect 1.5 gives 600, capped to 500,
                            // so the plot is 500 wide at x = 0 and the map is at x = 500.
                            int w0 = (int)(image.Height * max_image_aspect);
                            if( w0 > image.Width / 2 )  w0 = image.Width / 2;
                            int h0 = image.Height;
                            int x1 = image.Width - w0;
                            int y1 = 0;
                            int w1 = image.Width - w0;
                            int h1 = image.Height;
                            Image imageMap = m_doc.ExportAFMMapToImage( new Size( w0, h0 ), m_chkShowMarkers.Checked, scale, m_chkShowColorBar.Checked );
                            Image imagePlot = m_doc.ExportDataPlotToImage( new Bitmap( w1, h1 ), scale, m_chkPlotShowAxes.Checked );
                            g.DrawImage( imagePlot, x0, y0 );
                            g.DrawImage( imageMap, x1, y1 );
                            imageMap.Dispose();
                            imagePlot.Dispose();
                        }
                        // Same split as above with the sides swapped: map at the left, plot from x
                        // = w0.
                        if( m_rbLandscape2.Checked )
                        {
                            image = new Bitmap( (int)m_tbWidth.Value, (int)m_tbHeight.Value );
                            Graphics g = Graphics.FromImage( image );
                            int x0 = 0, y0 = 0;
                            int w0 = (int)(image.Height * max_image_aspect);
                            if( w0 > image.Width / 2 ) w0 = image.Width / 2;
                            int h0 = image.Height;
                            int x1 = w0;
                            int y1 = 0;
                            int w1 = image.Width - w0;
                            int h1 = image.Height;
                            Image imageMap = m_doc.ExportAFMMapToImage( new Size( w0, h0 ), m_chkShowMarkers.Checked, scale, m_chkShowColorBar.Checked );
                            Image imagePlot = m_doc.ExportDataPlotToImage( new Bitmap( w1, h1 ), scale, m_chkPlotShowAxes.Checked );
                            g.DrawImage(imageMap, x0, y0);
                            g.DrawImage( imagePlot, x1, y1 );
                            imageMap.Dispose();
                            imagePlot.Dispose();
                        }
                       
                    }
                }
                else if ( m_chkSpectra.Checked )
                {
                    // A plot by itself is drawn onto a blank bitmap of the full output size; the
                    // returned image becomes the preview.
                    image = new Bitmap( size.Width, size.Height );
                    image = m_doc.ExportDataPlotToImage( image, scale, m_chkPlotShowAxes.Checked );
                }
                else if ( m_chkAFMMap.Checked )
                {
                    // If neither part is checked, image stays null and the preview is cleared.
                    image = m_doc.ExportAFMMapToImage( size, m_chkShowMarkers.Checked, scale, m_chkShowColorBar.Checked );
                }

                // The new image is assigned before the old one is disposed, so the picture box
                // never shows a disposed image.
                Image oldImage = m_pbPreview.Image;  // allows for garbage collection of old images
                m_pbPreview.Image = image;
                if (oldImage != null)
                {
                    oldImage.Dispose();
                }
                // Collects generations 0 and 1 after each render, which allocates full-size
                // bitmaps every time.
                GC.Collect(1);
                // Leaves the document with map axes on for other callers once this render is done.
                m_doc.MapShowAxis = true;
            }
        }

        /// <summary>
        /// Manual width and height are editable only when the box is unchecked. Checking it copies
        /// the preview box size and renders; unchecking keeps the last values without rendering.
        /// </summary>
        private void m_chkUsePreviewDimensions_CheckedChanged( object sender, EventArgs e )
        {
            m_tbWidth.Enabled = m_chkUsePreviewDimensions.Checked == false;
            m_tbHeight.Enabled = m_chkUsePreviewDimensions.Checked == false;
            if( m_chkUsePreviewDimensions.Checked )
            {
                m_tbWidth.Value = m_pbPreview.Width;
                m_tbHeight.Value = m_pbPreview.Height;
                UpdatePreview();
            }
        }

        /// <summary>
        /// Keeps at least one part selected: turning off the plot while the map is off turns the
        /// map back on, and that handler renders as well. If the document has no images, the plot
        /// is the only possible part and is forced back on.
        /// </summary>
        private void m_chkSpectra_CheckedChanged( object sender, EventArgs e )
        {
            if( !m_doc.IsImageTreeEmpty )
            {
                // Orientation only matters when both parts are combined.
                m_gbOrientation.Enabled = m_chkSpectra.Checked && m_chkAFMMap.Checked;
                m_chkPlotShowAxes.Enabled = m_chkSpectra.Checked;

                if( !m_chkSpectra.Checked && !m_chkAFMMap.Checked)
                {
                    m_chkAFMMap.Checked = true;
                }
                UpdatePreview();
            }
            else
            {
                m_chkSpectra.Checked = true;
            }
        }

        /// <summary>
        /// Mirror of the plot handler: if the document has no plot data, the map cannot be turned
        /// off.
        /// </summary>
        private void m_chkAFMMap_CheckedChanged( object sender, EventArgs e )
        {
            if( !m_doc.IsDataTreeEmpty )
            {
                m_gbOrientation.Enabled = m_chkSpectra.Checked && m_chkAFMMap.Checked;
                m_chkMapShowAxes.Enabled = m_chkAFMMap.Checked;
                m_chkShowMarkers.Enabled = m_chkAFMMap.Checked;
                m_chkShowColorBar.Enabled = m_chkAFMMap.Checked;

                if( !m_chkSpectra.Checked && !m_chkAFMMap.Checked )
                {
                    m_chkSpectra.Checked = true;
                }
                UpdatePreview();
            }
            else
            {
                m_chkAFMMap.Checked = true;
            }
        }

        /// <summary>
        /// Lets the sender/args event subscriptions from the designer reach the parameterless
        /// renderer.
        /// </summary>
        private void UpdatePreview(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void m_btnExport_Click( object sender, EventArgs e )
        {
            // Re-renders so the saved file matches the current controls, not a stale preview.
            UpdatePreview();

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            // Suggests the document's file name without its extension.
            saveFileDialog1.FileName = Program.FileName( m_doc.Text ).Replace( "." + Program.Ext( m_doc.Text ), "" );
            saveFileDialog1.Filter = "TIFF|*.tif|GIF|*.gif|BMP|*.bmp|PNG|*.png|JPEG|*.jpg";
            if( saveFileDialog1.ShowDialog( this ) == DialogResult.OK )
            {
                Bitmap bmp = new Bitmap( m_pbPreview.Image );
                // The format comes from the typed extension, compared in lower case, so "jpeg" and
                // "tiff" are also accepted.
                string filetype = Program.Ext( saveFileDialog1.FileName ).ToLower();
                if( filetype == "jpg" || filetype == "jpeg" )
                {
                    bmp.Save( saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Jpeg );
                }
                else if( filetype == "bmp" )
                {
                    bmp.Save( saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Bmp );
                }
                else if( filetype == "gif" )
                {
                    bmp.Save( saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Gif );
                }
                else if( filetype == "tif" || filetype == "tiff" )
                {
                    bmp.Save( saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Tiff );
                }
                else if( filetype == "png" )
                {
                    bmp.Save( saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Png );
                }
                else
                {
                    // Same order as the dialog filter, so an unknown extension falls back to the
                    // selected filter entry.
                    ImageFormat[] formats = { ImageFormat.Tiff, ImageFormat.Gif, ImageFormat.Bmp, ImageFormat.Png, ImageFormat.Jpeg };
                    // FilterIndex is 1-based and clamped: index 4 gives formats[3], Png; index 0
                    // gives max(0, -1) = 0, Tiff.
                    bmp.Save( saveFileDialog1.FileName, formats[Math.Max( 0, Math.Min( formats.Length, saveFileDialog1.FilterIndex ) - 1 )] );
                }
                // Options are stored only after a file was written; Cancel or closing the dialog
                // keeps the previous settings.
                RegistrySaveState();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
