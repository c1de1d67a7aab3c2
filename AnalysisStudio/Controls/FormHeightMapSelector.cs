// The dialog that picks the images a 2D analysis works on (no copy was found): the images of every open document
// in a tree, dragged onto one drop box per requested input (or onto a list when the count is free).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.PlugIns;

namespace AnalysisStudio.Controls
{
    public class FormHeightMapSelector : Form
    {
        private Label m_lblInstructions;
        private ControlHeightMapTree m_tree;
        private FlowLayoutPanel m_targetPanel;
        private DropTargetListBox m_listTarget;
        private CheckBox m_cbCorrelate;
        private Button m_btnContinue;
        private Button m_btnCancel;
        private bool m_variableCount;
        private List<string> m_requests = new List<string>();

        public FormHeightMapSelector()
        {
            InitializeComponent();
            // Created after InitializeComponent; the Requests and VariableCount setters rebuild
            // through it.
            DropTargets = new List<DropTargetTextBox>();
        }

        private void InitializeComponent()
        {
            this.m_lblInstructions = new System.Windows.Forms.Label();
            this.m_tree = new AnalysisStudio.Controls.ControlHeightMapTree();
            this.m_targetPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_cbCorrelate = new System.Windows.Forms.CheckBox();
            this.m_btnContinue = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lblInstructions
            // 
            this.m_lblInstructions.Location = new System.Drawing.Point(12, 9);
            this.m_lblInstructions.Name = "m_lblInstructions";
            this.m_lblInstructions.Size = new System.Drawing.Size(560, 32);
            // 
            // m_tree
            // 
            this.m_tree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.m_tree.Location = new System.Drawing.Point(12, 44);
            this.m_tree.Name = "m_tree";
            this.m_tree.Size = new System.Drawing.Size(300, 340);
            // 
            // m_targetPanel
            // 
            this.m_targetPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_targetPanel.AutoScroll = true;
            this.m_targetPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.m_targetPanel.Location = new System.Drawing.Point(320, 44);
            this.m_targetPanel.Name = "m_targetPanel";
            this.m_targetPanel.Size = new System.Drawing.Size(252, 300);
            this.m_targetPanel.WrapContents = false;
            // 
            // m_cbCorrelate
            // 
            this.m_cbCorrelate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_cbCorrelate.Location = new System.Drawing.Point(320, 352);
            this.m_cbCorrelate.Name = "m_cbCorrelate";
            this.m_cbCorrelate.Size = new System.Drawing.Size(252, 24);
            this.m_cbCorrelate.Text = "Correlate images";
            // 
            // m_btnContinue
            // 
            this.m_btnContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnContinue.Enabled = false;
            this.m_btnContinue.Location = new System.Drawing.Point(416, 392);
            this.m_btnContinue.Name = "m_btnContinue";
            this.m_btnContinue.Size = new System.Drawing.Size(75, 23);
            this.m_btnContinue.Text = "Continue";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(497, 392);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.Text = "Cancel";
            // 
            // FormHeightMapSelector
            // 
            this.AcceptButton = this.m_btnContinue;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(584, 427);
            this.Controls.Add(this.m_lblInstructions);
            this.Controls.Add(this.m_tree);
            this.Controls.Add(this.m_targetPanel);
            this.Controls.Add(this.m_cbCorrelate);
            this.Controls.Add(this.m_btnContinue);
            this.Controls.Add(this.m_btnCancel);
            this.Name = "FormHeightMapSelector";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Images";
            this.ResumeLayout(false);
        }

        public string Instructions
        {
            get { return m_lblInstructions.Text; }
            set { m_lblInstructions.Text = value; }
        }

        public ControlHeightMapTree Tree { get { return m_tree; } }

        /// <summary>One drop box per requested input, in the order of the requests.</summary>
        public List<DropTargetTextBox> DropTargets { get; private set; }

        /// <summary>Names of the inputs the analysis asks for: one drop box each.</summary>
        public List<string> Requests
        {
            get { return m_requests; }
            set
            {
                m_requests = value ?? new List<string>();
                // Setting Requests switches back to one box per request, so set VariableCount
                // after Requests when a list is wanted.
                m_variableCount = false;
                BuildTargets();
            }
        }

        /// <summary>Any number of images, dropped onto one list.</summary>
        public bool VariableCount
        {
            get { return m_variableCount; }
            set
            {
                m_variableCount = value;
                BuildTargets();
            }
        }

        public string CheckBoxText
        {
            get { return m_cbCorrelate.Text; }
            set { m_cbCorrelate.Text = value; }
        }

        public bool ShouldCorrelate
        {
            get { return m_cbCorrelate.Checked; }
            set { m_cbCorrelate.Checked = value; }
        }

        public bool EnableCorrelate
        {
            get { return m_cbCorrelate.Enabled; }
            set { m_cbCorrelate.Enabled = value; }
        }

        public bool EnableContinueBtn
        {
            get { return m_btnContinue.Enabled; }
            set { m_btnContinue.Enabled = value; }
        }

        /// <summary>The chosen images, in the order of the drop boxes (or of the list).</summary>
        public PlugInDataCollection PlugInDataSelection
        {
            get
            {
                // Empty boxes are skipped, so the selection can be shorter than Requests if
                // Continue was enabled through EnableContinueBtn.
                IEnumerable<HeightMapTreeNode> nodes = m_variableCount ? m_listTarget.Items : DropTargets.Select(t => t.Node);
                return new PlugInDataCollection(nodes.Where(n => n != null).Select(n => (PlugInData)n.PlugInData));
            }
        }

        private void BuildTargets()
        {
            // Rebuilt from scratch, so anything already dropped is discarded.
            m_targetPanel.Controls.Clear();
            DropTargets.Clear();
            m_listTarget = null;

            if (m_variableCount)
            {
                m_listTarget = new DropTargetListBox() { Size = new System.Drawing.Size(230, 280) };
                m_listTarget.MapSelected += (sender, maps) => UpdateContinue();
                m_targetPanel.Controls.Add(m_listTarget);
            }
            else
            {
                foreach (string request in m_requests)
                {
                    DropTargetTextBox target = new DropTargetTextBox() { Text = request, Width = 230 };
                    target.MapSelected += (sender, node) => UpdateContinue();
                    DropTargets.Add(target);
                    m_targetPanel.Controls.Add(target);
                }
            }
            UpdateContinue();
        }

        private void UpdateContinue()
        {
            // Continue needs a non-empty list, or a filled box for every request. With no requests
            // it stays disabled.
            if (m_variableCount)
                m_btnContinue.Enabled = m_listTarget != null && m_listTarget.Items.Count > 0;
            else
                m_btnContinue.Enabled = DropTargets.Count > 0 && DropTargets.All(t => t.Node != null);
        }
    }
}
