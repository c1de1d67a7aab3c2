/*
 * Loads the control's XAML-defined content, with no further logic.
 */
using System.Xaml;
using System.Windows;
using System.Windows.Controls;

namespace AnalysisStudio.Controls
{
    /// <summary>
    /// Interaction logic for TestSandboxControl.xaml
    /// </summary>
    public partial class TestSandboxControl : UserControl
    {
        public TestSandboxControl()
        {
            InitializeComponent();
        }
    }
}
