/*
 * Lets the user edit the travel range of one stage axis as two numbers in the current culture, and
 * applies them to the axis when OK is pressed. The properties read and write the text boxes
 * directly, so a caller sets RangeMinUm, RangeMaxUm and Axis before showing the dialog, and the OK
 * handler parses the text back.
 */
using System;
using System.Globalization;
using System.Windows;
using Lorvovia.Stage;

namespace AnalysisStudio
{
    /// <summary>
    /// Setup > Stage Settings: the travel limits of one stage axis, in microns. OK applies them to the axis.
    /// </summary>
    public partial class UtilityLimitConfigDialog : Window
    {
        public UtilityLimitConfigDialog()
        {
            InitializeComponent();
        }

        public string HelperText
        {
            get { return textBlockMain.Text; }
            set { textBlockMain.Text = value; }
        }

        /// <summary> The axis the limits apply to. </summary>
        public StageAxis Axis { get; set; }

        public double RangeMinUm
        {
            // Parsing throws on empty or non-numeric text. The OK handler catches that and shows
            // it, and the dialog stays open.
            get { return double.Parse(textBoxMin.Text, CultureInfo.CurrentCulture); }
            set { textBoxMin.Text = value.ToString(CultureInfo.CurrentCulture); }
        }

        public double RangeMaxUm
        {
            get { return double.Parse(textBoxMax.Text, CultureInfo.CurrentCulture); }
            set { textBoxMax.Text = value.ToString(CultureInfo.CurrentCulture); }
        }

        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                double min = RangeMinUm;
                double max = RangeMaxUm;
                // Equal values are rejected as well: 5 and 5 fail just as 8 and 5 do.
                if (min >= max)
                    throw new ArgumentOutOfRangeException("RangeMinUm", min, "The minimum must be below the maximum.");

                // With no Axis set, the limits are only checked, and the dialog still closes with
                // a true result.
                if (Axis != null && !Axis.SetRange(min, max))
                    throw new Exception("The stage did not accept the new limits.");

                this.DialogResult = true;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Stage Settings");
            }
        }
    }
}
