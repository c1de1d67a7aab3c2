/*
 * Lets the user choose what to copy from a hyperspectral view: the radio buttons set
 * SelectedOption, and the Copy and Cancel buttons close the dialog with DialogResult true or false
 * for the caller to read.
 */
using System.Windows;
using System.Windows.Controls;

namespace AnalysisStudio.Hyperspectral
{
    /// <summary>
    /// Interaction logic for HyperspectralCopyWindow.xaml
    /// </summary>
    public partial class HyperspectralCopyWindow : Window
    {
        private CopyOptions _selectedOptions;
        public HyperspectralCopyWindow()
        {
            InitializeComponent();
        }

        public CopyOptions SelectedOption
        {
            get
            {
                return _selectedOptions;
            }
            set
            {
                _selectedOptions = value;
            }
        }

        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            // For a window opened with ShowDialog, this value becomes the return value of
            // ShowDialog.
            DialogResult = true;
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            // Maps the radio button's XAML name to an option; any other name leaves the previous
            // choice unchanged.
            switch (rb.Name)
            {
                case "ImgOnly":
                    SelectedOption = CopyOptions.OnlyImage;
                    break;
                case "SpectraOnly":
                    SelectedOption = CopyOptions.OnlyGraph;
                    break;
                case "All":
                    SelectedOption = CopyOptions.All;
                    break;
                default:
                    break;
            }

        }
    }
}
