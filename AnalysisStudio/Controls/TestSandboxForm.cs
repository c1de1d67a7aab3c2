/*
 * Empty form whose designer sets its size, colour and caption.
 */
using System.Windows.Forms;

namespace AnalysisStudio.Controls
{
    public partial class TestSandboxForm : Form
    {
        public TestSandboxForm()
        {
            InitializeComponent();
        }
    }
}
