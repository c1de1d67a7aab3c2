/*
 * Runs a dialog for editing a list of wavenumber regions, each with a start, an end and a power,
 * checking them for overlap and direction and saving or loading them as XML. The constructor turns
 * the configured segments into region controls. It hooks collection and item change events, so
 * that adding, removing or editing a region re-runs UpdateList, which renumbers every region and
 * sets its error flag and tooltip. When the mesh attenuator is enabled, each region's Power and
 * PowerMeshIndex are kept in step through SpectrumItemChanged and SyncPowerToDiscrete, using
 * PowerList. Accept refuses to close while any region has an error, and it sorts the list before
 * returning DialogResult true.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Interop;

using Microsoft.Win32;
using System.IO;
using System.Xml.Serialization;

using Lorvovia.Metric;
using AnalysisStudio.Actuators;
using System.Runtime.InteropServices;
using System.Windows.Controls;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// Interaction logic for MultiRegionSpectrum.xaml
    /// </summary>
    [XmlInclude(typeof(SpectrumRegionControl))]
    public partial class MultiRegionSpectrum : Window, INotifyPropertyChanged
    {
        #region Private members
        /// <summary>
        /// Backing store for SpectrumList. ReorderList and LoadFile replace it as a whole through
        /// the property setter, so the event handlers move with it.
        /// </summary>
        private ObservableCollection<SpectrumRegionControl> m_spectrumList = new ObservableCollection<SpectrumRegionControl>();
        private ManagerRealTimeNanoIR m_rtManagerIR;
        private ManagerRealTimeActuators m_rtManagerActuators;
        /// <summary>
        /// Style index passed to GetWindowLong and SetWindowLong so that the window style bits can
        /// be read and rewritten.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x00080000; //turn off close button

        /// <summary>
        /// Default range limits, shown until AdjustRange reads the laser's limits; they stay as
        /// they are when no IR laser is present.
        /// </summary>
        private double m_rangeMin = 0;
        private double m_rangeMax = 40;

        /// <summary>
        /// Set once in InitLaserPowerControls from the laser and actuator capabilities.
        /// </summary>
        private bool m_isDiscretePower;
        private bool m_isNormalPower;

        #endregion

        #region P/Invoke
        //hide close button
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// The return value, which is the previous style, is ignored because only the new style
        /// matters.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        #endregion

        /// <summary>
        /// Discrete attenuator powers in base units; a region's PowerMeshIndex is a position in
        /// this list, so the list order must not change while regions refer to it.
        /// </summary>
        public List<ManagerRealTimeActuators.DiscretePower> PowerList { get; set; } = new List<ManagerRealTimeActuators.DiscretePower>();

        public MultiRegionSpectrum(SpectraConfiguration config, DirectorOfRealtimeManagement rtDirector)
        {
            // DataContext is assigned before InitializeComponent so that the XAML bindings resolve
            // against this window as soon as they are created.
            this.DataContext = this;
            InitializeComponent();
            
            this.m_rtManagerIR = rtDirector.NanoIR;
            this.m_rtManagerActuators = rtDirector.Actuators;
            // Hooked before the configured segments are added, so each Add subscribes that region
            // to SpectrumItemChanged and runs UpdateList; without this, regions loaded from the
            // configuration would never be validated or synced.
            this.SpectrumList.CollectionChanged += SpectrumList_CollectionChanged;

            //the items in the configuration are in the preferred units of [cm^-1]
            for (int i = 0; i < config.Segments.Count; i++)
                SpectrumList.Add(new SpectrumRegionControl(DataValue.Convert(config.Segments[i].Start, Prefix.Base, Prefix.Hecto),
                                                           DataValue.Convert(config.Segments[i].End, Prefix.Base, Prefix.Hecto),
                                                           DataValue.Convert(config.Segments[i].Power, Prefix.Base, Prefix.Micro)));

            // Must follow the loop above, because BuildDiscretePowerList syncs PowerMeshIndex for
            // every region that already exists.
            InitLaserPowerControls();

            //wavenumber range
            AdjustRange();
        }

        public ObservableCollection<SpectrumRegionControl> SpectrumList
        {
            get { return m_spectrumList; }
            // The setter moves every subscription from the old list to the new one, so a replaced
            // list leaves no stale handlers behind; null is accepted on either side. The setter
            // does not validate, so callers run UpdateList themselves, as ReorderList does.
            set
            {
                if (m_spectrumList != null)
                {
                    m_spectrumList.CollectionChanged -= SpectrumList_CollectionChanged;
                    foreach (var item in m_spectrumList.Where(x => x != null))
                        item.PropertyChanged -= SpectrumItemChanged;
                }

                m_spectrumList = value;

                if (m_spectrumList != null)
                {
                    m_spectrumList.CollectionChanged += SpectrumList_CollectionChanged;
                    foreach (var item in m_spectrumList.Where(x => x != null))
                        item.PropertyChanged += SpectrumItemChanged;
                }

                OnPropertyChanged("SpectrumList");
            }
        }

        /// <summary>
        /// Both limits are in cm^-1, matching the units of the region wavenumbers.
        /// </summary>
        public double RangeMin
        {
            get { return m_rangeMin; }
            set
            {
                m_rangeMin = value;
                OnPropertyChanged("RangeMin");
            }
        }

        public double RangeMax
        {
            get { return m_rangeMax; }
            set
            {
                m_rangeMax = value;
                OnPropertyChanged("RangeMax");
            }
        }

        /// <summary>
        /// Notifies only on a real change, so repeated assignments from InitLaserPowerControls do
        /// not refresh the bindings.
        /// </summary>
        public bool IsDiscretePower
        {
			get { return m_isDiscretePower; }
			set
            {
				if (value != m_isDiscretePower)
                {
					m_isDiscretePower = value;
					OnPropertyChanged("IsDiscretePower");
				}
			}
		}

		public bool IsNormalPower
        {
			get { return m_isNormalPower; }
			set
            {
				if (value != m_isNormalPower)
                {
					m_isNormalPower = value;
					OnPropertyChanged("IsNormalPower");
				}
			}
		}

		/// <summary>
		/// True when either power mode applies.
		/// </summary>
		public bool IsPowerVisible => IsDiscretePower || IsNormalPower;

		private void MultiRegionWindow_Loaded(object sender, RoutedEventArgs e)
        {
            //Hide close button
            IntPtr hwnd = new WindowInteropHelper(this).Handle;
            // Clearing the WS_SYSMENU bit removes the system menu and with it the close button, so
            // the user must leave through Accept or Cancel. This is done on Loaded because the
            // native handle exists by then.
            SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);
        }

        private void m_addBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The new region starts at the last region's end and is one unit wide, for example
                // 1700 to 1701 after a region ending at 1700. Its power is the laser's current
                // power converted to micro units. With an empty list the index access throws, and
                // the catch below shows the message.
                var region = new SpectrumRegionControl(SpectrumList[SpectrumList.Count - 1].EndWavenumber, 
                                                        SpectrumList[SpectrumList.Count - 1].EndWavenumber + 1,
                                                        DataValue.Convert(m_rtManagerIR.Power, Prefix.Base, Prefix.Micro)); 
                // Synced before Add, so the index is already set before the region is subscribed
                // to SpectrumItemChanged.
                SyncPowerToDiscrete(region);
                SpectrumList.Add(region);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void m_removeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                List<SpectrumRegionControl> itemsToRemove = new List<SpectrumRegionControl>();

                // With nothing selected the last region is removed; otherwise every selected
                // region is removed.
                if (this.m_listView.SelectedItem == null)
                {
                    itemsToRemove.Add(SpectrumList.Last());
                }
                else
                {
                    // Selected items are copied first, because removing them from SpectrumList
                    // changes SelectedItems and would break an enumeration over it.
                    itemsToRemove.AddRange(this.m_listView.SelectedItems.Cast<SpectrumRegionControl>());
                }

                foreach (SpectrumRegionControl item in itemsToRemove)
                {
                    SpectrumList.Remove(item);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void m_saveAsBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Multi-region definition Files (*.irm)|*.irm|XML Files (*.xml)|*.xml";
                saveFileDialog.Title = "Save Multi-region Definition";
               
                // ShowDialog returns a nullable bool, so only an explicit true counts as
                // confirmation.
                if (saveFileDialog.ShowDialog(this) == true)
                {
                    WriteFile(saveFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Unable to write to file.");
            }
        }

        private void m_loadBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "Multi-region definition Files (*.irm)|*.irm|XML Files (*.xml)|*.xml";
                openFileDialog.Title = "Open Multi-region Definition";
                // The start folder is remembered per ".irm" extension.
                openFileDialog.InitialDirectory = Program.RegGetInitialDirectory(".irm");

                if (openFileDialog.ShowDialog(this) == true)
                {
                    try
                    {
                        // The folder is stored before loading, so it is remembered even if the
                        // file then fails to load.
                        Program.RegSetInitialDirectory(".irm", Program.Directory(openFileDialog.FileName));
                        LoadFile(openFileDialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        // Load failures are reported here with only the message text; the outer
                        // catch handles failures in setting up the dialog.
                        Program.ShowErrorMessage(ex.Message, "Calibration file error");
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Unable to write to file.");
            }
        }

        private void m_acceptBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A single region with HasError blocks acceptance, and the dialog stays open.
                foreach (var spectrum in SpectrumList)
                {
                    if (spectrum.HasError)
                    {
                        Program.ShowErrorMessage("There are some errors with the entered fields", "Spectrum error");
                        return; //we need to fix the error first before we continue.
                    }
                }

                //sort the entries
                ReorderList();

                // Setting DialogResult on a modal window closes it; the caller reads true as
                // accepted.
                this.DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }

        }

        private void m_cancelBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = false;
                this.Close();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void m_reorderBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ReorderList();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        #region Helper Functions
        /*
         * Triggered when the observable collection changes contents.
         * Used to check what type of changes has occured, and any errors the observable collection might have.
         */
        private void SpectrumList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removed regions are unsubscribed and added regions are subscribed, so only regions
            // currently in the list raise SpectrumItemChanged.
            try
            {
                if (e.OldItems != null)
                {
                    foreach (var oldItem in e.OldItems.Cast<SpectrumRegionControl>().Where(x => x != null))
                    {
                        oldItem.PropertyChanged -= SpectrumItemChanged;
                    }
                }
                   
                if(e.NewItems != null)
                {
                    foreach(var newItem in e.NewItems.Cast<SpectrumRegionControl>().Where(x => x != null))
                    {
                        newItem.PropertyChanged += SpectrumItemChanged;
                    }
                }
                    

                // UpdateList reads SpectrumList[0], so an empty list skips validation.
                if (SpectrumList.Count != 0)
                    UpdateList();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /*
         * To be called whenever there's a change in an observable collection
         * Used to sync any PowerMeshIndex changes to our power in [microwatts]
         */
        private void SpectrumItemChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // UpdateList itself writes HasError and ToolTip; reacting to these would re-run
                // validation on every flag it sets.
                if (e.PropertyName == nameof(SpectrumRegionControl.HasError)
                 || e.PropertyName == nameof(SpectrumRegionControl.ToolTip))
                    return;

                // A Power edit snaps the index to the matching attenuator step; a PowerMeshIndex
                // edit writes that step's power back; any other property, such as a wavenumber,
                // re-runs validation.
                if (e.PropertyName == nameof(SpectrumRegionControl.Power))
                {
                    //power updates index
                    var ctrl = sender as SpectrumRegionControl;
                    if (ctrl == null)
                        return;

                    SyncPowerToDiscrete(ctrl);
                }
                else if (e.PropertyName == nameof(SpectrumRegionControl.PowerMeshIndex))
                {
                    //index updates power
                    var ctrl = sender as SpectrumRegionControl;
                    if (ctrl == null)
                        return;

                    // The PowerList value is in base units and is converted to micro units for the
                    // region's Power.
                    ctrl.Power = DataValue.Convert(PowerList[ctrl.PowerMeshIndex].Value, Prefix.Base, Prefix.Micro);
                }
                else
                    UpdateList();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        // orders the list by ascending or descending based on the entry itself. uses the start wavenumber as the base var.
        private void ReorderList()
        {
            try
            {
                // Sort direction follows the first region: a start greater than or equal to its
                // end sorts by start wavenumber, descending; otherwise it sorts ascending.
                if (SpectrumList[0].StartWavenumber >= SpectrumList[0].EndWavenumber) //descending order
                    SpectrumList = new ObservableCollection<SpectrumRegionControl>(from item
                                                                                    in SpectrumList
                                                                                    orderby item.StartWavenumber descending
                                                                                    select item);

                else //ascending order
                    SpectrumList = new ObservableCollection<SpectrumRegionControl>(from item
                                                                                    in SpectrumList
                                                                                    orderby item.StartWavenumber ascending
                                                                                    select item);

                // Renumbers the regions and re-checks them in their new order, since the setter
                // does not.
                UpdateList();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Reorder Error");
            }
        }

        // iterates through the items to check for any errors that might arise.
        private void UpdateList()
        {
            #region Direction catch errors

            try
            {
                // The first region alone fixes the direction that every other region is checked
                // against.
                bool isDecending = SpectrumList[0].StartWavenumber > SpectrumList[0].EndWavenumber;

                //clear out all existing errors
                for (int i = 0; i < SpectrumList.Count; i++)
                {
                    SpectrumList[i].HasError = false;
                    SpectrumList[i].ToolTip = "";
                    SpectrumList[i].SpectrumId = $"{i + 1}.";
                }

                // Every pair is compared once, with i before j; only region j is flagged, and its
                // tooltip names region i.
                for (int i = 0; i < SpectrumList.Count; i++)
                {
                    if (isDecending)
                    {
                        for (int j = i + 1; j < SpectrumList.Count; j++)
                        {
                            // Descending case where i lies at or above j at both ends: the two
                            // overlap only if i ends below j's start. For example, 1800→1700
                            // against 1750→1650 is flagged (1700 < 1750), while 1800→1700 against
                            // 1700→1600 only touches and passes.
                            if(SpectrumList[i].StartWavenumber >= SpectrumList[j].StartWavenumber &&
                               SpectrumList[i].EndWavenumber >= SpectrumList[j].EndWavenumber)
                            {
                                if(SpectrumList[i].EndWavenumber < SpectrumList[j].StartWavenumber)
                                {
                                    SpectrumList[j].HasError = true;
                                    SpectrumList[j].ToolTip = $"Range overlaps with region {i + 1}";
                                }
                            }
                            else if(SpectrumList[i].StartWavenumber < SpectrumList[j].StartWavenumber &&
                                    SpectrumList[i].EndWavenumber < SpectrumList[j].EndWavenumber)
                            {
                                if(SpectrumList[i].StartWavenumber > SpectrumList[j].EndWavenumber)
                                {
                                    SpectrumList[j].HasError = true;
                                    SpectrumList[j].ToolTip = $"Range overlaps with region {i + 1}";
                                }
                            }
                            else
                            {
                                // Otherwise one range has the higher start and the lower end, so
                                // it contains the other, which is always an overlap.
                                SpectrumList[j].HasError = true;
                                SpectrumList[j].ToolTip = $"Range overlaps with region {i + 1}";
                            }
                            

                        }
                    }
                    else
                    {
                        for(int j = i + 1; j < SpectrumList.Count; j++)
                        {
                            // Ascending case: 1000→1100 against 1050→1200 is flagged because 1100
                            // > 1050, while 1000→1100 against 1100→1200 passes.
                            if(SpectrumList[i].StartWavenumber <= SpectrumList[j].StartWavenumber &&
                               SpectrumList[i].EndWavenumber <= SpectrumList[j].EndWavenumber)
                            {
                                if(SpectrumList[i].EndWavenumber > SpectrumList[j].StartWavenumber)
                                {
                                    SpectrumList[j].HasError = true;
                                    SpectrumList[j].ToolTip = $"Range overlaps with region {i + 1}";
                                }
                            }
                            else if(SpectrumList[i].StartWavenumber > SpectrumList[j].StartWavenumber &&
                                    SpectrumList[i].EndWavenumber > SpectrumList[j].EndWavenumber)
                            {
                                if(SpectrumList[i].StartWavenumber < SpectrumList[j].EndWavenumber)
                                {
                                    SpectrumList[j].HasError = true;
                                    SpectrumList[j].ToolTip = $"Range overlaps with region {i + 1}";
                                }
                            }
                            else
                            {
                                SpectrumList[j].HasError = true;
                                SpectrumList[j].ToolTip = $"Range overlaps with region {i + 1}";
                            }
                                
                        }
                    }
                    //StartWave == EndWave is allowed
                    if((SpectrumList[i].StartWavenumber > SpectrumList[i].EndWavenumber) != isDecending
                       && SpectrumList[i].StartWavenumber != SpectrumList[i].EndWavenumber)
                    {
                        SpectrumList[i].HasError = true;
                        // "Direction mismatch!" is put on its own line ahead of any overlap
                        // message, or stands alone.
                        if (SpectrumList[i].ToolTip != "")
                            SpectrumList[i].ToolTip = SpectrumList[i].ToolTip.Insert(0, "Direction mismatch!\n");
                        else
                            SpectrumList[i].ToolTip += "Direction mismatch!";
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Direction Error");
            }
            #endregion
        }

        // adjusts the range textboxes in the xaml to display the correct range of the ir laser
        private void AdjustRange()
        {
            // Limits are read only when an IR laser is present; they are converted from base units
            // to the same cm^-1 units as the regions.
            if (m_rtManagerIR != null && m_rtManagerIR.IRLaser != null)
            {
                double min = DataValue.Convert(m_rtManagerIR.IRLaser.LaserCtrl.MinWavenumber, Prefix.Base, Prefix.Hecto);
                double max = DataValue.Convert(m_rtManagerIR.IRLaser.LaserCtrl.MaxWavenumber, Prefix.Base, Prefix.Hecto);

                RangeMin = min;
                RangeMax = max;
            }
        }

        private void SyncPowerToDiscrete(SpectrumRegionControl ctrl)
        {
            // With the attenuator off, PowerMeshIndex is left untouched.
            if (!m_rtManagerActuators.IRMeshAttenuatorEnabled)
                return;

            // The region's power is converted from micro to base units, then snapped to the
            // nearest power the attenuator can produce.
            double powerMicroWatts = DataValue.Convert(ctrl.Power, Prefix.Micro, Prefix.Base);
            powerMicroWatts = m_rtManagerActuators.GetMeshAttenuatorNearestPower(powerMicroWatts);

            //get index
            for (int i = 0; i < PowerList.Count; ++i)
            {
                // Rounding both values to six decimals keeps small floating-point differences from
                // missing the match. If no entry matches, the index stays unchanged.
                if (Math.Round(PowerList[i].Value,6).Equals(Math.Round(powerMicroWatts,6)))
                {
                    ctrl.PowerMeshIndex = i;
                    break;
                }
            }
        }

		private void InitLaserPowerControls()
        {
			// Continuous power applies when the laser supports the LaserPower parameter or the
			// wire-grid polarizer is enabled. The == true test turns the null from a missing laser
			// into false.
			IsNormalPower = m_rtManagerIR.IRLaser?.SupportsParameter(Lorvovia.IRLaserCtrl.Parameter.LaserPower) == true
						 || m_rtManagerActuators.IsWireGridPolarizerEnabled;

			IsDiscretePower = m_rtManagerActuators.IRMeshAttenuatorEnabled;

			BuildDiscretePowerList();
		}

		private void BuildDiscretePowerList()
        {
            // Cleared first, so calling this again does not duplicate entries.
            PowerList.Clear();
            var list = m_rtManagerActuators.GetMeshAttenuatorDiscretePowers();

            // Entries are added only when the actuator manager returns a list and the attenuator
            // is enabled; then every existing region is snapped to a step.
            if (list != null && m_rtManagerActuators.IRMeshAttenuatorEnabled)
            {
                PowerList.AddRange(list.Select(p => new ManagerRealTimeActuators.DiscretePower(p)));

                foreach (SpectrumRegionControl ctrl in SpectrumList)
                    SyncPowerToDiscrete(ctrl);
            }
		}

        private void WriteFile(string path)
        {
            // The whole collection is serialized; FileMode.Create overwrites any existing file.
            XmlSerializer serializer = new XmlSerializer(typeof(ObservableCollection<SpectrumRegionControl>));
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                // Written as UTF-16, the encoding that System.Text.Encoding.Unicode selects.
                using (StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.Unicode))
                {
                    serializer.Serialize(writer, SpectrumList);
                }
            }
        }

        private void LoadFile(string path)
        {
            // A path that does not exist is ignored, leaving the current list unchanged.
            if (File.Exists(path))
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(ObservableCollection<SpectrumRegionControl>));
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    // Assigned through the property, so the loaded regions get their handlers and
                    // PropertyChanged is raised.
                    SpectrumList = deserializer.Deserialize(stream) as ObservableCollection<SpectrumRegionControl>;
                }
            }
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave it null.
            PropertyChangedEventHandler handler = this.PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
