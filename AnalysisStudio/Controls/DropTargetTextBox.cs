/*
 * A group box around a text box that holds one HeightMapTreeNode chosen by drag and drop. While a
 * node list hovers over the box, the first node's Name is shown as a preview. Leaving the box
 * restores the label of the current Node. A drop stores the first node as Node, relabels the box
 * and raises MapSelected. Every text change is also copied into the tooltip, so long labels can
 * still be read in full.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Lorvovia.PlugIns;

namespace AnalysisStudio.Controls
{
    public class DropTargetTextBox : GroupBox
    {
        public HeightMapTreeNode Node { get; set; }
        private readonly TextBox m_dropBox = new TextBox();
        readonly ToolTip m_toolTip = new ToolTip();

        public DropTargetTextBox()
        {
            Controls.Add(m_dropBox);
            // The height is the text box height plus 24, which matches the 16-pixel top and
            // 8-pixel bottom margins applied by the resize handler, so the text box keeps its
            // natural height.
            Size = new System.Drawing.Size(200, m_dropBox.Height + 24);
            DropTargetTextBox_Resize(null, null);

            m_dropBox.AllowDrop = true;
            m_dropBox.GotFocus += m_dropBox_GotFocus;
            m_dropBox.DragEnter += DropTargetTextBox_DragEnter;
            m_dropBox.DragLeave += DropTargetTextBox_DragLeave;
            m_dropBox.DragDrop += DropTargetTextBox_DragDrop;
            m_dropBox.TextChanged += m_dropBox_TextChanged;
            // Node is still null at this point, so the placeholder text is shown.
            UpdateText();

            Resize += DropTargetTextBox_Resize;
        }
        public delegate void MapSelectedHandler(Control sender, HeightMapTreeNode node);

        void m_dropBox_TextChanged(object sender, EventArgs e)
        {
            m_toolTip.SetToolTip(m_dropBox, m_dropBox.Text);
        }

        public event MapSelectedHandler MapSelected;

        public TextBox DropBox { get { return m_dropBox; } }

        void MapSelectedNotify(HeightMapTreeNode node)
        {
            if (MapSelected != null)
                MapSelected(this, node);
        }

        void m_dropBox_GotFocus(object sender, EventArgs e)
        {
            // Disabling and re-enabling the box as soon as it gains focus pushes focus away from
            // it, so its text cannot be typed over and changes only through drops.
            m_dropBox.Enabled = false;
            m_dropBox.Enabled = true;
        }

        void DropTargetTextBox_Resize(object sender, EventArgs e)
        {
            m_dropBox.Location = new System.Drawing.Point(8, 16);
            m_dropBox.Size = new System.Drawing.Size(Width - 16, Height - 24);
        }

        void DropTargetTextBox_DragDrop(object sender, DragEventArgs e)
        {
            List<HeightMapTreeNode> maps = (List<HeightMapTreeNode>)e.Data.GetData(new List<HeightMapTreeNode>().GetType());
            if (maps == null || maps.Count == 0)
                return;
            // Only the first dragged node is kept, and any further nodes are ignored.
            Node = maps[0];
            UpdateText();
            MapSelectedNotify(Node);
        }

        void DropTargetTextBox_DragEnter(object sender, DragEventArgs e)
        {
            var maps = (List<HeightMapTreeNode>)e.Data.GetData(new List<HeightMapTreeNode>().GetType());

            // For a payload that is not a node list, Effect is left unset, so no drop is offered.
            if (maps == null || maps.Count == 0)
                return;

            e.Effect = DragDropEffects.Copy;
            // This is a temporary preview that shows Name instead of the full label. DragLeave or
            // DragDrop replaces it through UpdateText.
            m_dropBox.Text = maps[0].Name;
        }
        void DropTargetTextBox_DragLeave(object sender, EventArgs e)
        {
            UpdateText();
        }

        void UpdateText()
        {
            if (Node == null)
                DropBox.Text = "<Drag selection here>";
            else
            {
                string labelText = Node.PlugInData.Name;
                // The parent suffix is added only when a parent exists and has non-blank text,
                // giving a label such as "Height (from Scan A)".
                if (Node.Parent != null && !String.IsNullOrWhiteSpace(Node.Parent.Text))
                    labelText += " (from " + Node.Parent.Text + ")";
                DropBox.Text = labelText;
            }
        }
    }
}
