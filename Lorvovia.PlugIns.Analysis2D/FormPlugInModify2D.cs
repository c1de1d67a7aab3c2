/*
 * Preview dialog shared by the 2D modify plug-ins. It stacks a height-map view, the plug-in's
 * parameter view and OK/Cancel buttons, and shows the plug-in's current Output maps. Window state
 * is restored from the registry under the plug-in's type name at construction and saved under the
 * same name on closing. On load it takes the colour scale from the first 2D output and draws the
 * maps. The plug-in calls AddHeightMaps again after each recompute so the preview follows the
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.Plot;
using Lorvovia.Plot2D;

namespace Lorvovia.PlugIns.Analysis2D
{
    /// <summary>
    /// The dialog of the 2D modify plug-ins: the plug-in's output map over its parameters, with OK and Cancel.
    /// </summary>
    public class FormPlugInModify2D : PlugInForm
    {
        private Lorvovia.Plot2D.PlotFactory2D m_plotFactory = new Lorvovia.Plot2D.PlotFactory2D();

        private PlugIn m_plugIn;
        /// <summary>
        /// Maps this form created from the plug-in's output. AddHeightMaps uses this list to tell
        /// them apart from other maps in the view, which are removed differently.
        /// </summary>
        private List<PlotObjectHeightMap> m_shownMaps = new List<PlotObjectHeightMap>();
        private System.ComponentModel.IContainer components = null;
        public ControlHeightMapView m_ctrlHeightMap;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel layoutPanelLarge;
        public TableLayoutPanel layoutPanelButtons;
        public Button m_btnOK;
        public Button m_btnCancel;

        public FormPlugInModify2D(PlugIn plugIn)
        {
            m_plugIn = plugIn;

            RegistryRestoreState(m_plugIn.GetType().Name);

            InitializeComponent();

            // With no view, the middle auto-sized row is hidden and the map row, sized at 100%,
            // takes the space above the buttons.
            Control settings = plugIn.View;
            if (settings != null)
            {
                // Add it to this settings form
                layoutPanelLarge.Controls.Add(settings);
                settings.Dock = DockStyle.Fill;
                layoutPanelLarge.Visible = true;
            }
            else
            {
                layoutPanelLarge.Visible = false;
            }

            Text = plugIn.Name;

            this.Load += new System.EventHandler(FormPlugInModify2D_Load);
            FormClosing += new FormClosingEventHandler(FormPlugInModify2D_FormClosing);
        }

        private void FormPlugInModify2D_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            RegistrySaveState(m_plugIn.GetType().Name);
        }

        // Form load event handler
        private void FormPlugInModify2D_Load(object sender, EventArgs e)
        {
            // Only the first 2D output sets the colour scale; with no 2D output, the view keeps
            // its own settings.
            PlugInData2D data = m_plugIn.Output.OfType<PlugInData2D>().FirstOrDefault();
            if (data != null)
            {
                // the colour scale the map's document uses
                m_ctrlHeightMap.ZRange = data.DefaultZRange;
                m_ctrlHeightMap.Contrast = data.DefaultContrast;
                m_ctrlHeightMap.Offset = data.DefaultOffset;
                m_ctrlHeightMap.LoadPalette(data.DefaultPalette);
            }
            // The maps are added first, and then the colour range and the colours are refreshed.
            AddHeightMaps();
            m_ctrlHeightMap.UpdateColorRange();
            m_ctrlHeightMap.UpdateColors();
        }

        // Gets the map
        public Lorvovia.Plot2D.PlotImageMap2D Map
        {
            get { return m_ctrlHeightMap.m_map; }
        }

        public bool ZRangeIsUnsigned
        {
            get { return m_ctrlHeightMap.ZRangeIsUnsigned; }
            set { m_ctrlHeightMap.ZRangeIsUnsigned = value; }
        }

        public bool ZRangeUsesOffset
        {
            get { return m_ctrlHeightMap.ZRangeUsesOffset; }
            set { m_ctrlHeightMap.ZRangeUsesOffset = value; }
        }

        // Shows the plug-in's output maps, in place of the maps shown before (the plug-in's own maps are kept alive)
        public void AddHeightMaps()
        {
            // ToArray takes a snapshot because the loop removes from HeightMaps as it goes. Maps
            // in m_shownMaps go through RemoveHeightMap, while any other map is only taken out of
            // the list.
            foreach (PlotObjectHeightMap shown in Map.HeightMaps.ToArray())
            {
                if (m_shownMaps.Contains(shown))
                    Map.RemoveHeightMap(shown);
                else
                    Map.HeightMaps.Remove(shown);
            }
            m_shownMaps.Clear();

            foreach (PlugInData pdata in m_plugIn.Output)
            {
                if (pdata is PlugInData2D)
                {
                    PlugInData2D data = (PlugInData2D)pdata;

                    // The factory takes size, pixel spacing and origin as floats, so the doubles
                    // of the data are narrowed.
                    Lorvovia.Plot.PlotObjectHeightMap map = m_plotFactory.CreateHeightMap(data.Columns, data.Rows,
                       (float)data.ResolutionX, (float)data.ResolutionY, (float)data.MinX, (float)data.MinY);

                    map.DataType = data.DataType;
                    map.Units = DataUnit.GetMetric(data.MetricZ);
                    map.UnitPrefix = DataUnit.GetPrefix(data.MetricZ);

                    // data.Data is indexed [column][row], while map.Data is flat and row-major
                    // (row * Columns + col). For example, with 4 columns, data.Data[1][2] lands at
                    // index 2*4+1 = 9. Values are narrowed to float.
                    for (int col = 0; col < data.Columns; col++)
                    {
                        for (int row = 0; row < data.Rows; row++)
                        {
                            map.Data[(row * data.Columns) + col] = (float)data.Data[col][row];
                        }
                    }

                    // Recorded so the next call removes it through RemoveHeightMap.
                    m_shownMaps.Add(map);
                    m_ctrlHeightMap.AddHeightMap(map);
                }
            }
            m_ctrlHeightMap.UpdateColors();
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: one column of three rows, with the map at 100% height and the parameter and
        /// button rows auto-sized. The buttons sit in columns 1 and 2 after a 100% column, so they
        /// are pushed right. OK is the AcceptButton and Cancel is the CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ctrlHeightMap = new Lorvovia.PlugIns.Analysis2D.ControlHeightMapView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.layoutPanelLarge = new System.Windows.Forms.TableLayoutPanel();
            this.layoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.layoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // m_ctrlHeightMap
            this.m_ctrlHeightMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlHeightMap.Name = "m_ctrlHeightMap";
            this.m_ctrlHeightMap.TabIndex = 0;
            // tableLayoutPanel1
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.m_ctrlHeightMap, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.layoutPanelLarge, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.layoutPanelButtons, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.TabIndex = 1;
            // layoutPanelLarge
            this.layoutPanelLarge.AutoSize = true;
            this.layoutPanelLarge.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.layoutPanelLarge.ColumnCount = 1;
            this.layoutPanelLarge.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanelLarge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanelLarge.Name = "layoutPanelLarge";
            this.layoutPanelLarge.RowCount = 1;
            this.layoutPanelLarge.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanelLarge.TabIndex = 2;
            // layoutPanelButtons
            this.layoutPanelButtons.AutoSize = true;
            this.layoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.layoutPanelButtons.ColumnCount = 3;
            this.layoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelButtons.Controls.Add(this.m_btnOK, 1, 0);
            this.layoutPanelButtons.Controls.Add(this.m_btnCancel, 2, 0);
            this.layoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.layoutPanelButtons.Name = "layoutPanelButtons";
            this.layoutPanelButtons.RowCount = 1;
            this.layoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanelButtons.TabIndex = 3;
            // m_btnOK
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // m_btnCancel
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // FormPlugInModify2D
            this.AcceptButton = this.m_btnOK;
            this.CancelButton = this.m_btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(831, 700);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FormPlugInModify2D";
            this.Text = "FormPlugInModify2D";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.layoutPanelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
