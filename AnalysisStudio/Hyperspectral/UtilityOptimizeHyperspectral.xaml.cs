/*
 * A WPF window where the user sets X, Y and wavenumber sampling ranges and up to four channels,
 * then runs a hyperspectral acquisition into a hyperspectral document. The Acquire button picks or
 * creates the document and calls StartAcquire. StartAcquire disables the controls, builds the
 * three ranges and hands them, with the document's consumer and cxEvent, to hyperControl.Acquire.
 * The completion callback either re-enables the controls or reports the error and calls
 * EndAcquire. The Cancel button and window closing both set cxEvent. Closing also waits on
 * acqCompleteEvent. The properties raise PropertyChanged through SetField so the XAML bindings on
 * this window refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

using Lorvovia.Data;

using AnalysisStudio.NanoIR;

namespace AnalysisStudio.Hyperspectral
{
    /// <summary>
    /// Interaction logic for UtilityOptimizeHyperspectral.xaml
    /// </summary>
    public partial class UtilityOptimizeHyperspectral : Window, INotifyPropertyChanged
    {
        private DirectorOfRealtimeManagement rtDirector;
        private IHyperProvider hyperControl = new HyperTestObject();
        private DocHyperspectral3 hyperDoc;
        /// <summary>
        /// Starts signalled; DisposeThreads waits on it for up to three seconds while the window
        /// closes.
        /// </summary>
        private ManualResetEvent acqCompleteEvent = new ManualResetEvent(true);
        /// <summary>
        /// Starts unsignalled and is reset at the start of each acquisition. EndAcquire and
        /// DisposeThreads set it, and it is the handle passed to Acquire in its wait-handle array.
        /// </summary>
        private ManualResetEvent cxEvent = new ManualResetEvent(false);

        public UtilityOptimizeHyperspectral(DirectorOfRealtimeManagement director)
        {
            rtDirector = director;
            // DataContext is assigned before InitializeComponent, so the bindings created while
            // the XAML loads resolve against this window's own properties.
            this.DataContext = this;
            InitializeComponent();
            Loaded += Window_Loaded;
            Closing += UtilityOptimizeHyperspectral_Closing;
        }

        private bool _enableControls = true;
        public bool EnableControls
        {
            get { return _enableControls; }
            // SetField raises PropertyChanged only when the value actually changes, so controls
            // bound to EnableControls follow the acquisition state.
            set { SetField(ref _enableControls, value, "EnableControls"); }
        }
        private List<DataChannel> _channelCollection = new List<DataChannel>();
        public List<DataChannel> ChannelCollection
        {
            get { return _channelCollection; }
            // This setter raises no change notification; the list is filled in place by
            // Window_Loaded.
            set { _channelCollection = value; }
        }
        /// <summary>
        /// Four channel slots, all starting as DisabledChannel. StartAcquire passes this same array
        /// to Acquire.
        /// </summary>
        private DataChannel[] _channelSelection = { DataChannel.DisabledChannel, DataChannel.DisabledChannel, DataChannel.DisabledChannel, DataChannel.DisabledChannel };
        public DataChannel[] ChannelSelection
        {
            get { return _channelSelection; }
            set { _channelSelection = value; }
        }
        /// <summary>
        /// With the defaults, X runs from -48 in steps of 0.2 for 50 points, ending at -48 + 49 ×
        /// 0.2 = -38.2. Y likewise runs from -18 to -8.2.
        /// </summary>
        private double _xRangeStart = -48;
        public double XRangeStartValue
        {
            get { return _xRangeStart; }
            set { SetField(ref _xRangeStart, value, "XRangeStartValue"); }
        }
        private double _xRangeIncrement = 0.2;
        public double XRangeIncrementValue
        {
            get { return _xRangeIncrement; }
            set { SetField(ref _xRangeIncrement, value, "XRangeIncrementValue"); }
        }
        private int _xRangeNumPoints = 50;
        public int XRangeNumPointsValue
        {
            get { return _xRangeNumPoints; }
            set { SetField(ref _xRangeNumPoints, value, "XRangeNumPointsValue"); }
        }
        private double _yRangeStart = -18;
        public double YRangeStartValue
        {
            get { return _yRangeStart; }
            set { SetField(ref _yRangeStart, value, "YRangeStartValue"); }
        }
        private double _yRangeIncrement = 0.2;
        public double YRangeIncrementValue
        {
            get { return _yRangeIncrement; }
            set { SetField(ref _yRangeIncrement, value, "YRangeIncrementValue"); }
        }
        private int _yRangeNumPoints = 50;
        public int YRangeNumPointsValue
        {
            get { return _yRangeNumPoints; }
            set { SetField(ref _yRangeNumPoints, value, "YRangeNumPointsValue"); }
        }
        /// <summary>
        /// The default wavenumber range covers 1000 to 1000 + 999 × 2 = 2998 cm-1.
        /// </summary>
        private double _wnRangeStart = 1000;
        public double WnRangeStartValue
        {
            get { return _wnRangeStart; }
            set { SetField(ref _wnRangeStart, value, "WnRangeStartValue"); }
        }
        private double _wnRangeIncrement = 2;
        public double WnRangeIncrementValue
        {
            get { return _wnRangeIncrement; }
            set { SetField(ref _wnRangeIncrement, value, "WnRangeIncrementValue"); }
        }
        private int _wnRangeNumPoints = 1000;
        public int WnRangeNumPointsValue
        {
            get { return _wnRangeNumPoints; }
            set { SetField(ref _wnRangeNumPoints, value, "WnRangeNumPointsValue"); }
        }

        private void StartAcquire()
        {
            try
            {
                // Clearing the handle first keeps a stop signal left over from an earlier cancel
                // from carrying into this run.
                cxEvent.Reset();
                EnableControls = false;

                SampledRange xRange = new SampledRange
                {
                    Start = XRangeStartValue,
                    Increment = XRangeIncrementValue,
                    NumPoints = XRangeNumPointsValue,
                    Units = "um"
                };
                SampledRange yRange = new SampledRange
                {
                    Start = YRangeStartValue,
                    Increment = YRangeIncrementValue,
                    NumPoints = YRangeNumPointsValue,
                    Units = "um"
                };
                SampledRange wnRange = new SampledRange
                {
                    Start = WnRangeStartValue,
                    Increment = WnRangeIncrementValue,
                    NumPoints = WnRangeNumPointsValue,
                    Units = "cm-1"
                };
                // The scan pattern, settling time and number of averages are fixed here and are
                // not bound to any control.
                Pattern pattern = Pattern.Serpentine;
                double settlingTime = 1;
                int averages = 2;
                var channels = ChannelSelection;
                // hyperDoc is assigned by btnAcquire_Click just before StartAcquire runs, so the
                // acquired data goes to that document's WPF view.
                var hyperconsumer = new IHyperConsumer[] { hyperDoc.HyperDocWPF };
                var cs = new WaitHandle[] { cxEvent ?? new ManualResetEvent(false) };

                // The final argument is the completion callback, which receives an error object
                // that is null on success.
                hyperControl.Acquire(xRange, yRange, wnRange, pattern, settlingTime, averages, channels, hyperconsumer, cs, null,
                    (sr, err) =>
                    {
                        try
                        {
                            // Rethrowing sends the reported error into the catch below, so it is
                            // shown and EndAcquire runs. On success the callback only re-enables
                            // the controls.
                            if (err != null) throw err;
                            else
                            {
                                EnableControls = true;
                            }
                        }
                        catch (Exception e)
                        {
                            Program.ShowErrorMessage(e, "Hyperspectral data error.");
                            EndAcquire();
                        }
                    });

            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
                EndAcquire();
            }
        }

        private void EndAcquire()
        {
            // Before the first Acquire click hyperDoc is still null, so Cancel does nothing at
            // that point.
            if (hyperDoc == null) return;

            try
            {
                // Setting cxEvent signals the handle given to Acquire, and the controls are then
                // re-enabled.
                cxEvent.Set();

                EnableControls = true;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }
        private void DisposeThreads()
        {
            cxEvent.Set();
            // Raises TimeoutException if acqCompleteEvent is not signalled within three seconds.
            if (!acqCompleteEvent.WaitOne(TimeSpan.FromSeconds(3))) throw new TimeoutException();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs once per window load. The default channels are appended first, and then
            // DisabledChannel is inserted at index 0 so it is the first choice.
            foreach (DataChannel dc in DefaultChannels.Items)
            {
                ChannelCollection.Add(dc);
            }
            // Insert the DisabledChannel at the head of thelist
            ChannelCollection.Insert(0, DataChannel.DisabledChannel);
        }


        private void UtilityOptimizeHyperspectral_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                DisposeThreads();
            }
            catch (Exception err)
            {
                // Any failure from DisposeThreads, including the timeout, is wrapped and rethrown
                // out of the Closing handler.
                throw new Exception("Error disposing resources.", err);
            }
        }


        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            // Returns false without raising an event when the new value equals the current one
            // under the type's default equality.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion

        private void btnAcquire_Click(object sender, RoutedEventArgs e)
        {
            MainForm mgr = Program.TheMainForm;
            // Reuses the active document if it is a DocHyperspectral3; otherwise it asks the main
            // form to create a new hyperspectral document.
            hyperDoc = mgr.ActiveDocument is DocHyperspectral3 ? (DocHyperspectral3)mgr.ActiveDocument : mgr.CreateNewHyperspectral();
            StartAcquire();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel goes through the same EndAcquire path as the error handlers.
            EndAcquire();
        }
    }
}
