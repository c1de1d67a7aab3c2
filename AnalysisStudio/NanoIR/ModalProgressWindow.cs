using System.Windows.Forms;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// The modal progress window the automatic optimize step may report to; callers pass none
    /// </summary>
    public class ModalProgressWindow : Form
    {
    }
}
