// The docked property editor of the main window (no copy was found): shows the selected object(s) of the active
// document; MainForm hands the edits on to the document.
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace AnalysisStudio
{
    /// <summary>A window that docks beside the documents.</summary>
    public class ToolWindow : DockContent
    {
    }

    public class ToolProperties : ToolWindow
    {
        private PropertyGrid m_propertyGrid;

        public event PropertyValueChangedEventHandler PropertyValueChanged;

        public ToolProperties()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.m_propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // m_propertyGrid
            // 
            this.m_propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_propertyGrid.Name = "m_propertyGrid";
            this.m_propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.m_propertyGrid_PropertyValueChanged);
            // 
            // ToolProperties
            // 
            this.ClientSize = new System.Drawing.Size(250, 400);
            this.Controls.Add(this.m_propertyGrid);
            this.Name = "ToolProperties";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockRight;
            this.TabText = "Properties";
            this.Text = "Properties";
            this.ResumeLayout(false);
        }

        public void LoadObject(object theObject)
        {
            m_propertyGrid.SelectedObject = theObject;
        }

        public void LoadObject(object[] theObjects)
        {
            m_propertyGrid.SelectedObjects = theObjects;
        }

        /// <summary>Clears the editor if it shows the given object.</summary>
        public void ClearObject(object theObject)
        {
            // This compares references, so only the very object being shown clears the editor.
            if (m_propertyGrid.SelectedObject == theObject)
                ClearObject();
        }

        public void ClearObject()
        {
            m_propertyGrid.SelectedObject = null;
        }

        private void m_propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Edits made in the grid are passed on with the grid's own sender and arguments. With
            // no subscriber they are dropped.
            PropertyValueChanged?.Invoke(s, e);
        }
    }
}
