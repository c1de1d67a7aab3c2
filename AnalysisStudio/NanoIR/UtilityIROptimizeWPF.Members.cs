using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorvovia.IRLaserCtrl;

namespace AnalysisStudio.NanoIR
{
    // The members of the IR optimize window that its pieces use and no piece declares, typed from their use:
    // the ones the window binds (built in InitializeComponent) notify their change.
    public partial class UtilityIROptimizeWPF
    {
        /// <summary>Zoom steps of the zoom slider (the WinForms window's slider runs 0..4).</summary>
        private const int NumZooms = 5;

        /// <summary>Scan range (µm) of each zoom step of the selected steering set.</summary>
        private double[] m_availableZoom = new double[0];
        /// <summary>Scan results per channel: keys are DataChannel or OptimizeChannelDefinition.</summary>
        private Dictionary<object, double[]> Results = new Dictionary<object, double[]>();

        /// <summary>
        /// Backing fields of the bound properties. Their setters go through SetField.
        /// </summary>
        private ObservableCollection<IRLaserOffset> _optimizedIRPosCollection = new ObservableCollection<IRLaserOffset>();
        private IRLaserOffset _selectedOptimizedIRPos;
        private double _selectedWaveNumber;
        private double _selectedXCoordinateLabel;
        private double _selectedYCoordinateLabel;
        private ChannelListView _selectedChannel;
        private SteeringSet _selectedSteeringSet;
        private PaletteListView _selectedPalette;
        private int _sliderValue;
        /// <summary>
        /// 11 points per line means 121 points per scan. ProgressBar.Maximum is set only by the
        /// PointsPerLine setter, so this default does not reach the bar.
        /// </summary>
        private int _pointsPerLine = 11;
        private double _progressBarValue;

        public partial class ChannelListView
        {
            /// <summary>
            /// The constructor the other ChannelListView constructors chain to through this().
            /// </summary>
            public ChannelListView() { }
        }

        /// <summary>Optimized beam positions, one per wave number.</summary>
        public ObservableCollection<IRLaserOffset> OptimizedIRPosCollection
        {
            get { return _optimizedIRPosCollection; }
            set { this.SetField(ref _optimizedIRPosCollection, value); }
        }

        public IRLaserOffset SelectedOptimizedIRPos
        {
            get { return _selectedOptimizedIRPos; }
            set { this.SetField(ref _selectedOptimizedIRPos, value); }
        }

        public double SelectedWaveNumber
        {
            get { return _selectedWaveNumber; }
            set { this.SetField(ref _selectedWaveNumber, value); }
        }

        /// <summary>Beam position on the map (µm).</summary>
        public double SelectedXCoordinateLabel
        {
            get { return _selectedXCoordinateLabel; }
            set { this.SetField(ref _selectedXCoordinateLabel, value); }
        }

        public double SelectedYCoordinateLabel
        {
            get { return _selectedYCoordinateLabel; }
            set { this.SetField(ref _selectedYCoordinateLabel, value); }
        }

        /// <summary>The channel the map shows and the optimum is taken from.</summary>
        public ChannelListView SelectedChannel
        {
            get { return _selectedChannel; }
            set { this.SetField(ref _selectedChannel, value); }
        }

        public ObservableCollection<SteeringSet> SteeringSetCollection { get; } = new ObservableCollection<SteeringSet>();

        /// <summary>The mirrors that steer the beam; choosing them sets the scan range of each zoom step.</summary>
        public SteeringSet SelectedSteeringSet
        {
            get { return _selectedSteeringSet; }
            // The field is stored first because UpdateAvailableZoom reads SelectedSteeringSet.
            set
            {
                this.SetField(ref _selectedSteeringSet, value);
                UpdateAvailableZoom();
            }
        }

        /// <summary>The scan range of each zoom step, from the steering set and the points per line.</summary>
        private void UpdateAvailableZoom()
        {
            // m_availableZoom starts empty, so SelectedZoom can be read only after this has run
            // with both set.
            if (SelectedSteeringSet == null || optimizeControl == null)
                return;
            m_availableZoom = optimizeControl.GetRangeArrayUm(SelectedSteeringSet, NumZooms, PointsPerLine);
            // The slider stops at the last index, keeping SliderValue inside m_availableZoom.
            ZoomSlider.Maximum = m_availableZoom.Length - 1;
            OnPropertyChanged(nameof(SelectedZoom));
        }

        public ObservableCollection<PaletteListView> PaletteCollection { get; } = new ObservableCollection<PaletteListView>();

        public PaletteListView SelectedPalette
        {
            get { return _selectedPalette; }
            set
            {
                // The colour map changes before the field is stored. A null palette is stored but
                // leaves the map unchanged.
                if (value != null)
                    Map2D.SetColorMap(value.FileName);
                this.SetField(ref _selectedPalette, value);
            }
        }

        /// <summary>Points per line of the square scan; the progress bar counts its points.</summary>
        public int PointsPerLine
        {
            get { return _pointsPerLine; }
            set
            {
                this.SetField(ref _pointsPerLine, value);
                // The bar counts the points of the square scan, e.g. 11 per line gives 121.
                ProgressBar.Maximum = value * value;
                UpdateAvailableZoom();
            }
        }

        /// <summary>Zoom step of the slider: index into m_availableZoom.</summary>
        public int SliderValue
        {
            get { return _sliderValue; }
            set
            {
                // SelectedZoom is raised only when SetField reports a change.
                if (this.SetField(ref _sliderValue, value))
                    OnPropertyChanged(nameof(SelectedZoom));
            }
        }

        /// <summary>Scan range (µm) of the selected zoom step.</summary>
        public double SelectedZoom
        {
            // SliderValue must be a valid index into m_availableZoom.
            get { return m_availableZoom[SliderValue]; }
        }

        public double ProgressBarValue
        {
            get { return _progressBarValue; }
            set { this.SetField(ref _progressBarValue, value); }
        }
    }
}
