/*
 * Modal password prompt with a help line bound through DataContext and a password box whose text
 * is read or set through Password; OK sets DialogResult to true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace AnalysisStudio.Controls
{
    /// <summary>
    /// Interaction logic for UtilityPasswordDlog.xaml
    /// </summary>
    public partial class UtilityPasswordDlog : Window, INotifyPropertyChanged
    {
        public UtilityPasswordDlog()
        {
            InitializeComponent();
            // Makes this window the binding source for HelperText in the XAML.
            DataContext = this;
            passwordBox1.Focus();
        }

        private string _HelperText = "Please enter a password to enable the feature.";
        public string HelperText
        {
            get { return _HelperText; }
            set { SetField(ref _HelperText, value, "HelperText"); }
        }
        public string Password
        {
            // Reads the box directly because PasswordBox.Password is not a dependency property and
            // cannot be bound.
            get { return passwordBox1.Password; }
            set { this.passwordBox1.Password = value; }
        }

	    #region -- INotifyPropertyChanged Implementation --
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
	    {
	        // Copying the handler first means a handler removed on another thread between the
	        // check and the call cannot cause a null invocation.
	        PropertyChangedEventHandler handler = PropertyChanged;
	        if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
	    }

        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            // Returns false and raises no event when the value is unchanged.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
	    #endregion

        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and makes ShowDialog
            // return true.
            this.DialogResult = true;
        }
    }
}
