using System.Windows.Controls;

namespace Lorvovia.Controls
{
    /// <summary>
    /// The palette image with its value axis; ColorBarControl fills the image and sets the axis range.
    /// </summary>
    public partial class ColorBar : UserControl
    {
        public ColorBar()
        {
            // Builds the bar from its XAML; nothing in it exists before this call.
            InitializeComponent();
        }
    }
}
