/*
 * A checkable row with a label and an icon that stands for a group. When its checkbox handler
 * runs, it reports the box's state to listeners through CheckChanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lorvovia.EventArguments;

namespace Lorvovia.PlotWPF.TreeView
{
    public partial class CtrlDataGroupItem : UserControl
    {
        public event System.EventHandler<EventArgsDataTreeItemCtrl> CheckChanged;

        private string m_name = "";

        public CtrlDataGroupItem(string name)
        {
            InitializeComponent();
            m_name = name;
            m_txtLabel.Text = name;
        }

        public string Label
        {
            get { return m_txtLabel.Text; }
            // The label setter also updates m_name, so the text and the stored name stay in step.
            set { m_txtLabel.Text = value; m_name = value; }
        }

        public ImageSource IconSource
        {
            get { return m_imgIcon.Source; }
            set { m_imgIcon.Source = value; }
        }


        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (CheckChanged != null)
            {
                // An indeterminate (null) checkbox state is reported as unchecked, because only a
                // true IsChecked maps to true.
                CheckChanged(this, new EventArgsDataTreeItemCtrl() { IsChecked = m_chkCheckBox.IsChecked == true });
            }
        }
    }
}
