/*
 * Edits an ordered list of frequency search windows. Each window is one FrequencyVariableControl
 * row, stacked top-down in listPanel, with Add and Remove buttons beside the list. The rows are
 * the only store: FrequencySearchWindows builds a fresh list from the rows' center and width boxes
 * on each read and rebuilds every row on each write. ToXml, FromXml and the XML methods all go
 * through that property. Add and Remove clicks raise SearchWindowAdded or SearchWindowRemoved with
 * the affected window, and any edit of a row's box raises SearchWindowsUpdated. Replacing the list
 * through the property raises none of these events.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

#endregion


namespace AnalysisStudio
{
    /// <summary>
    /// FrequencySelector edits a list of frequency search windows
    /// </summary>
    public class FrequencySelector : UserControl
    {
        #region Events

        /// <summary>
        /// Raised after the Add button appends a row; the argument is the default window object
        /// used to create that row.
        /// </summary>
        public event Action<NanoIR.FrequencySearchWindow> SearchWindowAdded;

        /// <summary>
        /// Raised after the Remove button deletes the last row, with a window rebuilt from that
        /// row's center and width before it was disposed.
        /// </summary>
        public event Action<NanoIR.FrequencySearchWindow> SearchWindowRemoved;

        /// <summary>
        /// Raised with no argument whenever a row's center or width box reports ValueUpdated, so
        /// listeners must read FrequencySearchWindows to see the new values.
        /// </summary>
        public event Action SearchWindowsUpdated;

        #endregion

        #region Construction, initialization, disposal

        /// <summary>
        /// Constructor
        /// </summary>
        public FrequencySelector()
        {
            InitializeComponent();

            // Limits come from the size after InitializeComponent: at the designer's 364 by 68 the
            // width may range from 182 to 728 and the height up to 408. The minimum height keeps
            // the button column (46 high in the designer) plus 12 pixels visible.
            this.MinimumSize = new System.Drawing.Size(this.Size.Width / 2, tableLayoutPanel1.Height + 12);
            this.MaximumSize = new System.Drawing.Size(this.Size.Width * 2, this.Size.Height * 6);

            // ResizeRedraw invalidates the whole control on every resize, and double buffering
            // keeps that repaint from flickering.
            DoubleBuffered = true;
            ResizeRedraw = true;

            // The designer row is already in listPanel at this point, so Count is 1 and Remove
            // starts disabled.
            DoButtonEnables();

        }

        #endregion

        #region Component Designer generated code

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button m_buttonRemoveItem;
        private System.Windows.Forms.Button m_buttonAddItem;
        /// <summary>
        /// Designer-created initial row with its separator hidden; it stays until the list is
        /// replaced through FrequencySearchWindows.
        /// </summary>
        private FrequencyVariableControl frequencyVariableControl1;
        /// <summary>
        /// Holds only FrequencyVariableControl rows; the getter, the setter and the Remove click
        /// each treat every child as that type.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel listPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_buttonRemoveItem = new System.Windows.Forms.Button();
            this.m_buttonAddItem = new System.Windows.Forms.Button();
            this.listPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.frequencyVariableControl1 = new AnalysisStudio.FrequencyVariableControl();
            this.listPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_buttonRemoveItem
            // 
            this.m_buttonRemoveItem.AutoSize = true;
            this.m_buttonRemoveItem.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_buttonRemoveItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_buttonRemoveItem.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.m_buttonRemoveItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_buttonRemoveItem.Location = new System.Drawing.Point(0, 23);
            this.m_buttonRemoveItem.Margin = new System.Windows.Forms.Padding(0);
            this.m_buttonRemoveItem.Name = "m_buttonRemoveItem";
            this.m_buttonRemoveItem.Size = new System.Drawing.Size(56, 23);
            this.m_buttonRemoveItem.TabIndex = 2;
            this.m_buttonRemoveItem.Text = "Remove";
            this.m_buttonRemoveItem.UseVisualStyleBackColor = true;
            this.m_buttonRemoveItem.Click += new System.EventHandler(this.m_buttonRemoveItem_Click);
            // 
            // m_buttonAddItem
            // 
            this.m_buttonAddItem.AutoSize = true;
            this.m_buttonAddItem.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_buttonAddItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_buttonAddItem.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.m_buttonAddItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_buttonAddItem.Location = new System.Drawing.Point(0, 0);
            this.m_buttonAddItem.Margin = new System.Windows.Forms.Padding(0);
            this.m_buttonAddItem.Name = "m_buttonAddItem";
            this.m_buttonAddItem.Size = new System.Drawing.Size(56, 23);
            this.m_buttonAddItem.TabIndex = 1;
            this.m_buttonAddItem.Text = "Add";
            this.m_buttonAddItem.UseVisualStyleBackColor = true;
            this.m_buttonAddItem.Click += new System.EventHandler(this.m_buttonAddItem_Click);
            // 
            // listPanel
            // 
            this.listPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listPanel.AutoScroll = true;
            this.listPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.listPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listPanel.Controls.Add(this.frequencyVariableControl1);
            this.listPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.listPanel.Location = new System.Drawing.Point(-1, -1);
            this.listPanel.Name = "listPanel";
            this.listPanel.Padding = new System.Windows.Forms.Padding(3);
            this.listPanel.Size = new System.Drawing.Size(302, 68);
            this.listPanel.TabIndex = 0;
            this.listPanel.WrapContents = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.m_buttonRemoveItem, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_buttonAddItem, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(305, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(56, 46);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // frequencyVariableControl1
            // 
            this.frequencyVariableControl1.AutoSize = true;
            this.frequencyVariableControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.frequencyVariableControl1.Location = new System.Drawing.Point(3, 3);
            this.frequencyVariableControl1.Margin = new System.Windows.Forms.Padding(0);
            this.frequencyVariableControl1.Name = "frequencyVariableControl1";
            this.frequencyVariableControl1.ShowSeparator = false;
            this.frequencyVariableControl1.Size = new System.Drawing.Size(277, 23);
            this.frequencyVariableControl1.TabIndex = 0;
            // 
            // FrequencySelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.listPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FrequencySelector";
            this.Size = new System.Drawing.Size(364, 68);
            this.Load += new System.EventHandler(this.FrequencySelector_Load);
            this.listPanel.ResumeLayout(false);
            this.listPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
            
        }

        #endregion Windows Form Designer generated code

        #endregion Component Designer generated code

        #region Public Properties

        /// <summary>
        /// Counts rows in listPanel, including the designer's initial row until the list is
        /// replaced.
        /// </summary>
        public int Count
        {
            get
            {
                return listPanel.Controls.Count;
            }
        }

        public List<NanoIR.FrequencySearchWindow> FrequencySearchWindows
        {
            get
            {
                // A new list is built on each read, so changing it leaves the rows untouched;
                // assign it back to apply edits.
                List<NanoIR.FrequencySearchWindow> items = new List<NanoIR.FrequencySearchWindow>();

                foreach (Control ctrl in listPanel.Controls)
                {
                    FrequencyVariableControl vc = ctrl as FrequencyVariableControl;
                    // Each window is rebuilt from the row's current box values, in row order.
                    NanoIR.FrequencySearchWindow fsw = new NanoIR.FrequencySearchWindow(vc.FreqSearchLoc.Value, vc.FreqSearchWidth.Value);
                    items.Add(fsw);
                }

                return items;
            }

            set
            {
                listPanel.SuspendLayout();

                // Rows are copied first because removing from listPanel.Controls while enumerating
                // that same collection would change it under the loop.
                List<Control> list = new List<Control>();
                foreach (Control ctrl in listPanel.Controls)
                {
                    list.Add(ctrl);
                }

                // Every existing row is removed and disposed, the designer row included; an empty
                // value leaves no rows and Remove disabled.
                foreach (FrequencyVariableControl ctrl in list)
                {
                    RemoveFrequencyWindow(ctrl);
                }

                foreach (NanoIR.FrequencySearchWindow fsw in value)
                {
                    AddFrequencyWindow(fsw);
                }

                // ResumeLayout(false) followed by PerformLayout lays the panel out once for the
                // whole batch instead of once per row.
                listPanel.ResumeLayout(false);
                listPanel.PerformLayout();

                DoButtonEnables();
            }
        }

        #endregion Public Properties

        #region Private Methods

        void SearchWindowAddedNotify(NanoIR.FrequencySearchWindow w)
        {
            // The null check skips the call when nothing has subscribed.
            if (SearchWindowAdded != null)
            {
                SearchWindowAdded(w);
            }
        }
        
        void SearchWindowRemovedNotify(NanoIR.FrequencySearchWindow w)
        {
            if (SearchWindowRemoved != null)
            {
                SearchWindowRemoved(w);
            }
        }

        void SearchWindowsUpdatedNotify()
        {
            if (SearchWindowsUpdated != null)
            {
                SearchWindowsUpdated();
            }
        }

        #endregion Private Methods

        #region Event Handlers

        private void m_buttonAddItem_Click(object sender, EventArgs e)
        {
            // New rows start at center 100000.0 and width 40000.0, passed straight to the
            // FrequencySearchWindow constructor.
            NanoIR.FrequencySearchWindow defFsw = new NanoIR.FrequencySearchWindow(100000.0, 40000.0);

            AddFrequencyWindow(defFsw);
            SearchWindowAddedNotify(defFsw);

            DoButtonEnables();
        }

        private void m_buttonRemoveItem_Click(object sender, EventArgs e)
        {
            // This button always leaves at least one row; with a single row nothing is removed and
            // no event is raised.
            if (listPanel.Controls.Count > 1)
            {
                FrequencyVariableControl formOld = listPanel.Controls[listPanel.Controls.Count - 1] as FrequencyVariableControl;
                // Values are read before RemoveFrequencyWindow disposes the row, so the event
                // carries the removed row's center and width.
                NanoIR.FrequencySearchWindow fsw = new NanoIR.FrequencySearchWindow(formOld.FreqSearchLoc.Value, formOld.FreqSearchWidth.Value);

                RemoveFrequencyWindow(formOld);
                SearchWindowRemovedNotify(fsw);
            }

            DoButtonEnables();
        }

        private void FreqSearchWidth_ValueUpdated()
        {
            SearchWindowsUpdatedNotify();
        }

        private void FreqSearchLoc_ValueUpdated()
        {
            SearchWindowsUpdatedNotify();
        }

        #endregion

        #region Private Methods

        private void FrequencySelector_Load(object sender, EventArgs e)
        {

        }

        private void DoButtonEnables()
        {
            m_buttonAddItem.Enabled = true;
            // Mirrors the Remove click guard: the button is usable only while more than one row
            // exists.
            m_buttonRemoveItem.Enabled = listPanel.Controls.Count > 1;
        }

        private void AddFrequencyWindow(NanoIR.FrequencySearchWindow fsw)
        {
            AddFrequencyWindow(fsw.Center, fsw.Width);
        }
        
        private void AddFrequencyWindow(double center, double width)
        {
            FrequencyVariableControl ctrl = new FrequencyVariableControl(center, width);
            // Each new row reports edits through SearchWindowsUpdated; RemoveFrequencyWindow
            // detaches these same handlers.
            ctrl.FreqSearchLoc.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(FreqSearchLoc_ValueUpdated);
            ctrl.FreqSearchWidth.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(FreqSearchWidth_ValueUpdated);
            ctrl.Margin = new System.Windows.Forms.Padding(0);

            // The first row added to an empty panel hides its separator and is given its center
            // box's height plus 2. Later rows keep their separator and copy the first row's width,
            // so all rows share one width.
            if (0 >= listPanel.Controls.Count)
            {
                ctrl.ShowSeparator = false;
                ctrl.Height = ctrl.FreqSearchLoc.Height + 2;
            }
            
            if (0 < listPanel.Controls.Count)
            {
                ctrl.Width = listPanel.Controls[0].Width;
            }

            // Layout of both this control and the panel is suspended around the add, so the new
            // row is laid out once.
            this.SuspendLayout();
            listPanel.SuspendLayout();

            listPanel.Controls.Add(ctrl);

            listPanel.ResumeLayout(false);
            listPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void RemoveFrequencyWindow(FrequencyVariableControl ctrl)
        {
            if (ctrl != null)
            {
                // Removing with a new delegate works because delegates compare equal by target and
                // method, so this detaches the handler added in AddFrequencyWindow.
                ctrl.FreqSearchLoc.ValueUpdated -= new Lorvovia.Metric.ValueUpdatedHandler(FreqSearchLoc_ValueUpdated);
                ctrl.FreqSearchWidth.ValueUpdated -= new Lorvovia.Metric.ValueUpdatedHandler(FreqSearchWidth_ValueUpdated);
                
                this.SuspendLayout();
                listPanel.SuspendLayout();
                try
                {
                    listPanel.Controls.Remove(ctrl);
                }
                catch (Exception e) 
                {
                    // A failed removal is shown to the user; the row is still disposed and layout
                    // still resumed afterwards.
                    Program.ShowErrorMessage(e, "Frequency Selection Error");
                }

                ctrl.Dispose();

                listPanel.ResumeLayout(false);
                listPanel.PerformLayout();
                this.ResumeLayout(false);
                this.PerformLayout();
            }
        }

        public string ToXml()
        {
            // Serialized text accumulates in the StringBuilder; if serialization throws, whatever
            // was written so far, possibly nothing, is returned.
            StringWriter writer = new StringWriter(new System.Text.StringBuilder());

            XMLSerialize(writer);

            return writer.ToString();
        }

        public void FromXml(string xml)
        {
            XMLDeserialize(new StringReader(xml));
        }

        public void XMLSerialize(TextWriter xmlOut)
        {
            try
            {
                // Serializes the list built from the current rows as a List of
                // FrequencySearchWindow; exceptions are caught and dropped.
                List<NanoIR.FrequencySearchWindow> freqWindows = FrequencySearchWindows;

                XmlSerializer xmlTA = new XmlSerializer(freqWindows.GetType());
                xmlTA.Serialize(xmlOut, freqWindows);
            }
            catch
            {

            }
        }

        public void XMLDeserialize(TextReader xmlIn)
        {
            try
            {
                // The getter is called here only to obtain the List type for the serializer.
                XmlSerializer xmlTA = new XmlSerializer(FrequencySearchWindows.GetType());
                // Rows are replaced only after Deserialize returns; if it throws, the exception is
                // dropped and the existing rows stay as they were.
                FrequencySearchWindows = (List<NanoIR.FrequencySearchWindow>)xmlTA.Deserialize(xmlIn);
            }
            catch
            {

            }
        }

        #endregion Private Methods

        #region WM_ message processing

        /// <summary>
        /// Handles processing window resizing
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // When hosted in a PopupControl.Popup, the popup sees each message first; a true
            // result from ProcessResizing means it handled the message, and base processing is
            // skipped.
            PopupControl.Popup popup = this.Parent as PopupControl.Popup;
            if (popup != null && popup.ProcessResizing(ref m))
            {
                return;
            }

            base.WndProc(ref m);
        }

        #endregion WM_ message processing
    }
}
