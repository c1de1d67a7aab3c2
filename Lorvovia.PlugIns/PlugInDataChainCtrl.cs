/*
 * A Windows Forms control that shows the plug-ins of one PlugInDataChain as a vertical stack of
 * their views. The stack sits below a load/save toolbar, or below an Enabled check box when that
 * bar is hidden. Assigning DataChain detaches the old chain's views and attaches the new ones, and
 * UpdatePlugInViews lays them out. Views report selection through their Selected event, and the
 * control then deselects every other view and tracks the current one; a click on the control's own
 * surface clears the selection. The check box and the chain's Enabled flag are kept in step in
 * both directions.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Resources;
using System.Collections.Generic;

#endregion

namespace Lorvovia.PlugIns
{
	public class PlugInDataChainCtrl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ToolStrip m_tsLoadSave;
		private System.Windows.Forms.ToolStripButton openToolStripButton;
		private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton InsertToolStripButton;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		/// <summary>
		/// The last view reported through Selected, or null after a click on empty space.
		/// </summary>
		private PlugInControl m_selectedPlugInControl;
        /// <summary>
        /// Starts with an empty chain so that the properties and layout work before any chain is
        /// assigned.
        /// </summary>
        private PlugInDataChain m_plugInChain = new PlugInDataChain();
        private bool m_showEditBar = true;

		private System.Windows.Forms.CheckBox m_chkEnabled;

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

        public PlugInDataChainCtrl()
		{
            this.InitializeComponent();

            // Keeps view widths in step with the control's width.
            this.Resize += new EventHandler(PlugInDataChainCtrl_Resize);
            this.MouseClick += new MouseEventHandler(PlugInDataChainCtrl_MouseClick);
		}

        public bool ShowEditBar
        {
            get { return m_showEditBar; }
            set
            {
                // Layout depends on which bar is showing, so the views are repositioned after the
                // change.
                m_tsLoadSave.Visible = value;
                m_showEditBar = value;
                this.UpdatePlugInViews();
            }
        }

        public bool ShowEnabledCheckBox
        {
            get { return m_chkEnabled.Visible; }
            set
            {
                m_chkEnabled.Visible = value;
            }
        }

        // Property DataChain
        public PlugInDataChain DataChain
        {
            get { return m_plugInChain; }
            set
            {
                // Reassigning the same chain does nothing, so its handlers are not subscribed
                // twice.
                if (m_plugInChain != value)
                {
                    // Release the views of the previous chain
                    foreach (PlugIn plugIn in m_plugInChain.PlugIns)
                    {
                        // Unsubscribes so that the old views no longer change this control's
                        // selection.
                        plugIn.View.Selected -= new PlugInControl.SelectedHandler(this.View_Selected);
                        this.Controls.Remove(plugIn.View);
                    }
                    // The chain is swapped before the check box is set, so the CheckedChanged
                    // handler writes the value into the new chain.
                    m_plugInChain = value;
                    m_chkEnabled.Checked = m_plugInChain.Enabled;
                    // Acquire all the views
                    foreach (PlugIn plugIn in m_plugInChain.PlugIns)
                    {
                        // Setting Parent also adds the view to this control's Controls collection.
                        plugIn.View.Parent = this;
                        plugIn.View.DataChainMode = true;
                        plugIn.View.Selected += new PlugInControl.SelectedHandler(this.View_Selected);
                    }
                    this.UpdatePlugInViews();
                }
            }
        }

        // Property ID
        public string ID
        {
            get { return m_plugInChain.ID; }
            set { m_plugInChain.ID = value; }
        }


        // Add this plugin to the data chain
        public void AddPlugIn(PlugIn plugIn)
        {
            // Set view properties
            plugIn.View.Parent = this;
            // Applies the same view setup that DataChain applies to each view of a newly assigned
            // chain.
            plugIn.View.DataChainMode = true;
            plugIn.View.Selected += new PlugInControl.SelectedHandler(this.View_Selected);

            // Add plugin to the list
            m_plugInChain.AddPlugIn(plugIn);

            // Show Plugin
            plugIn.Show(this);
        }

        // Remove this plugin from the data chain
        public void RemovePlugIn(PlugIn plugIn)
        {
            m_plugInChain.RemovePlugIn(plugIn);
        }

        // Clear list of plugins
        public void ClearPlugIns()
        {
            m_plugInChain.ClearPlugIns();
        }

        // Apply this data chain to the given set of data
        public PlugInDataCollection Do(PlugInDataCollection input)
        {
            return m_plugInChain.Do(input);
        }

        public void UpdatePlugInViews()
        {
            // The first view goes 20 pixels below whichever bar is showing; with the toolbar's
            // designer height of 25, it lands at y = 45.
            int yoffset = this.m_showEditBar ? m_tsLoadSave.Bottom + 20 : m_chkEnabled.Bottom + 20;
            int tabIndex = 1;

            foreach (PlugIn plugIn in m_plugInChain.PlugIns)
            {
                plugIn.View.Location = new Point(10, yoffset);
                // Leaves a 10-pixel margin on each side.
                plugIn.View.Width = this.Width - 20;
                plugIn.View.TabIndex = tabIndex;
                // Views already present are only repositioned, not added again.
                if (!this.Controls.Contains(plugIn.View))
                {
                    this.Controls.Add(plugIn.View);
                }
                // Each next view goes 15 pixels below the previous one: a 100-pixel view at 45
                // puts the next view at 160.
                yoffset += plugIn.View.Height + 15;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // In the designer, the control fills its client area and draws a bordered cross so
            // that its bounds are visible.
            if (this.DesignMode)
            {
                // Some tests to see why we can't see the control bounds
                e.Graphics.FillRectangle(SystemBrushes.GradientInactiveCaption, this.ClientRectangle);
                e.Graphics.DrawLine(SystemPens.ControlDark, new Point(0, 0), new Point(this.ClientRectangle.Right, this.ClientRectangle.Bottom));
                e.Graphics.DrawLine(SystemPens.ControlDark, new Point(0, this.ClientRectangle.Bottom), new Point(this.ClientRectangle.Right, 0));
                e.Graphics.DrawRectangle(SystemPens.ControlDark, this.ClientRectangle);
            }
            else
            {
                base.OnPaint(e);
            }
        }

        #region Event Handlers

        // Resizing the group control container
        private void PlugInDataChainCtrl_Resize(object sender, EventArgs e)
        {
            foreach (PlugIn plugIn in m_plugInChain.PlugIns)
            {
                plugIn.View.Width = this.Width - 20;
            }
        }

        // Clicking on any plugin should cause that item to turn to the fore and all of the
        // others to get out of focus to the back.

        private void View_Selected(PlugInControl control)
        {
            foreach (PlugIn plugIn in m_plugInChain.PlugIns)
            {
                // The view that raised the event stays selected; only the others are deselected.
                if (plugIn.View != control)
                    plugIn.View.MakeDeselected();
            }
            m_selectedPlugInControl = control;
        }

        /// <summary>
        /// Fires for clicks on the control itself, outside any view.
        /// </summary>
        private void PlugInDataChainCtrl_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            foreach (PlugIn plugIn in m_plugInChain.PlugIns)
            {
                plugIn.View.MakeDeselected();
            }
            m_selectedPlugInControl = null;
        }


		private void m_chkEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			// Writes the check box state into the chain.
			m_plugInChain.Enabled = this.m_chkEnabled.Checked;
		}

		#endregion // Event Handlers

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not from the finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlugInDataChainCtrl));
			this.m_tsLoadSave = new System.Windows.Forms.ToolStrip();
			this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.InsertToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.m_chkEnabled = new System.Windows.Forms.CheckBox();
			this.m_tsLoadSave.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tsLoadSave
			// 
			this.m_tsLoadSave.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.m_tsLoadSave.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator1,
            this.InsertToolStripButton,
            this.toolStripButton1});
			this.m_tsLoadSave.Location = new System.Drawing.Point(0, 0);
			this.m_tsLoadSave.Name = "m_tsLoadSave";
			this.m_tsLoadSave.Size = new System.Drawing.Size(591, 25);
			this.m_tsLoadSave.TabIndex = 0;
			this.m_tsLoadSave.Text = "toolStrip1";
			// 
			// openToolStripButton
			// 
			this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton.Image")));
			this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.openToolStripButton.Name = "openToolStripButton";
			this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.openToolStripButton.Text = "&Open";
			// 
			// saveToolStripButton
			// 
			this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
			this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.saveToolStripButton.Name = "saveToolStripButton";
			this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.saveToolStripButton.Text = "&Save";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// InsertToolStripButton
			// 
			this.InsertToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("InsertToolStripButton.Image")));
			this.InsertToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.InsertToolStripButton.Name = "InsertToolStripButton";
			this.InsertToolStripButton.Size = new System.Drawing.Size(56, 22);
			this.InsertToolStripButton.Text = "Insert";
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(66, 22);
			this.toolStripButton1.Text = "Remove";
			// 
			// m_chkEnabled
			// 
			this.m_chkEnabled.AutoSize = true;
			this.m_chkEnabled.Location = new System.Drawing.Point(508, 3);
			this.m_chkEnabled.Name = "m_chkEnabled";
			this.m_chkEnabled.Size = new System.Drawing.Size(65, 17);
			this.m_chkEnabled.TabIndex = 1;
			this.m_chkEnabled.Text = "Enabled";
			this.m_chkEnabled.UseVisualStyleBackColor = true;
			this.m_chkEnabled.CheckedChanged += new System.EventHandler(this.m_chkEnabled_CheckedChanged);
			// 
			// PlugInDataChainCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.m_chkEnabled);
			this.Controls.Add(this.m_tsLoadSave);
			this.Name = "PlugInDataChainCtrl";
			this.Size = new System.Drawing.Size(591, 211);
			this.m_tsLoadSave.ResumeLayout(false);
			this.m_tsLoadSave.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
