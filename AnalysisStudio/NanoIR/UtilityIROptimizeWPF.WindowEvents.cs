/*
 * Edits and stores the IR laser focus offsets, which are X/Y mirror positions keyed by wavenumber,
 * and handles the window's load, resize, close and button events. LoadFocusOffsets reads offsets
 * from the laser controller into OptimizedIRPosCollection, and the Add/Update, Remove, Clear and
 * XML-load actions change that collection while keeping the LaserStage markers in step.
 * OKBtn_Click writes the collection back through SaveFocusOffsets, which also persists it under a
 * registry key. When the rotary polarizer is enabled, offsets live in m_polarizerFocusOffsets,
 * keyed by MakePolarizerKey(polarization, attenuation). m_lastPolarization and m_lastAttenuation
 * remember which key the displayed list came from, so a save always files the list under the key
 * it was loaded from.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Input;
using static Lorvovia.Utilities.MessageBox;
using AnalysisStudio.NanoIR;
using Lorvovia.Config;
using System.Timers;
using Lorvovia.Controls;
using AnalysisStudio.Controls;
using Lorvovia.Logger;
using Lorvovia.IRLaserCtrl;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// Interaction logic for UtilityIROptimizeWPF.xaml
    /// </summary>
    public partial class UtilityIROptimizeWPF : Window, INotifyPropertyChanged
    {
        #region Setting and retrieving from INI file

        #region Functions for seriz/deserial.

        /// <summary>
        /// Read XML file for Serialization
        /// </summary>
        private void XMLToSerializeObject(string FilePath)
        {
            // Any failure while reading, deserializing or converting is shown as one error
            // message; OptimizedIRPosCollection is only replaced after every item has converted,
            // so a failure leaves the existing list and markers as they were.
            try
            {
                ObservableCollection<IROptimizeSerialization> optimizedIROptimizeSerialization
                    = new ObservableCollection<IROptimizeSerialization>();
                XmlSerializer reader = new XmlSerializer(typeof(ObservableCollection<IROptimizeSerialization>));
                using (StreamReader textreader = new StreamReader(FilePath))
                {
                    // If the file's root is not this collection type, the as cast gives null and
                    // the loop below throws, which ends in the catch.
                    optimizedIROptimizeSerialization =
                    reader.Deserialize(textreader) as ObservableCollection<IROptimizeSerialization>;
                }
                ObservableCollection<IRLaserOffset> newList = new ObservableCollection<IRLaserOffset>();
                foreach (var item in optimizedIROptimizeSerialization)
                {
                    // The file holds X and Y in steering-set units, the same units as the
                    // coordinate labels, so dividing by UnitsPerX/UnitsPerY gives the stored
                    // value; e.g. X = 50 with UnitsPerX = 2.5 is stored as 20.
                    newList.Add(new IRLaserOffset(item.Wavenumber, item.X / SelectedSteeringSet.UnitsPerX, item.Y /
                        SelectedSteeringSet.UnitsPerY, SelectedSteeringSet.UnitsPerX, SelectedSteeringSet.UnitsPerY, 1.0));
                }
                OptimizedIRPosCollection = newList;
                // Old markers, including the draggable one, are cleared so that only the loaded
                // wavenumbers are marked afterwards.
                LaserStage.RemoveDragableMarker();
                LaserStage.RemoveAllMarker(true);
                // The sort is added again after the collection is replaced so that the list's
                // current items source is shown in descending wavenumber order.
                CollectionViewSource.GetDefaultView(OptimizedIRPosList.ItemsSource).SortDescriptions.Add(
                    new SortDescription("Wavenumber", ListSortDirection.Descending));

                List<double> wavelengthMarkers = new List<double>();
                foreach (var item in OptimizedIRPosCollection)
                {
                    wavelengthMarkers.Add(item.Wavenumber);
                }
                LaserStage.AddMarker(wavelengthMarkers, -1);
                UpdateInterface();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error in loading list from XML");
            }
        }

        /// <summary>
        /// Looks up the offsets for the current polarization and power; a missing key makes the
        /// indexer throw, and the catch turns that into an empty list. Markers are added without
        /// clearing old ones, so callers clear them first, as LoadFocusOffsets does.
        /// </summary>
        private void LoadLocalFocusOffsets()
        {
            double pol = PolarizationValue;
            double att = PowerValue;
            string key = m_rtDirector.NanoIR.IRLaser.LaserCtrl.MakePolarizerKey(pol, att);
            List<IRLaserOffset> polSet = null;
            try
            {
                polSet = m_polarizerFocusOffsets[key];
            }
            catch
            {
                polSet = new List<IRLaserOffset>();
            }
            OptimizedIRPosCollection.Clear();
            foreach (var item in polSet)
            {
                // Each stored offset is wrapped in a new IRLaserOffset built from it, instead of
                // being added to the displayed collection itself.
                OptimizedIRPosCollection.Add(new IRLaserOffset(item));
                LaserStage.AddMarker(item.Wavenumber);
            }
            // Remembers which key was loaded so that SaveLocalFocusOffsets later files edits under
            // this key, even if PolarizationValue or PowerValue has since changed.
            m_lastPolarization = pol;
            m_lastAttenuation = att;
        }

        /// <summary>
        /// Nothing is stored for the MOVETIP steering set.
        /// </summary>
        private void SaveLocalFocusOffsets()
        {
            if (Lorvovia.Config.ConfigFileIR6455.SteeringSet.MOVETIP == SelectedSteeringSet.Value)
            {
                return;
            }
            string key = m_rtDirector.NanoIR.IRLaser.LaserCtrl.MakePolarizerKey(m_lastPolarization, m_lastAttenuation);
            // The entry for the last loaded key is replaced by a new list holding the collection's
            // own items. An empty collection still stores an empty list here; SaveFocusOffsets
            // drops empty lists when it copies them to the controller.
            List<IRLaserOffset> polSet = m_polarizerFocusOffsets[key] = new List<IRLaserOffset>();
            foreach (var item in OptimizedIRPosCollection)
            {
                polSet.Add(item);
            }
        }

        private void LoadFocusOffsets()
        {
            // Markers are cleared before the early return, so a missing director or laser leaves
            // the stage without markers.
            LaserStage.RemoveAllMarker(false);
            if (m_rtDirector == null || m_rtDirector.NanoIR.IRLaser == null)
            {
                return;
            }

            if (m_rtDirector.Actuators.IRRotaryPolarizerEnabled)
            {
                // Load focus positions into local dictionary again because the polarization
                // might have changed and the required focus positions might have changed  too.
                var polarizerBasedFoci = m_rtDirector.NanoIR.IRLaser.LaserCtrl.PolarizerFocusOffsets;
                // The local dictionary is rebuilt from the controller's copy, so local edits made
                // since the last save are discarded here.
                m_polarizerFocusOffsets.Clear();
                foreach (var pair in polarizerBasedFoci)
                {
                    List<IRLaserOffset> offsets = new List<IRLaserOffset>();
                    foreach (var item in pair.Value)
                    {
                        offsets.Add(item);
                    }
                    // Keys whose lists are empty are skipped, so a lookup for them falls to the
                    // empty-list path in LoadLocalFocusOffsets.
                    if (offsets.Count > 0) // only add if actually has focii
                    {
                        m_polarizerFocusOffsets[pair.Key] = offsets;
                    }
                }
                // Make sure the right Focus offsets are displayed for the current attenuation and polarization
                LoadLocalFocusOffsets();
            }
            else
            {
                // Without the rotary polarizer, the controller is told that offsets are keyed
                // neither to polarization nor to attenuation, and the single flat FocusOffsets
                // list is shown.
                m_rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToPolarization = false;
                m_rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToAttenuation = false;
                OptimizedIRPosCollection.Clear();
                foreach (var item in m_rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsets)
                {
                    OptimizedIRPosCollection.Add(new IRLaserOffset(item));
                    LaserStage.AddMarker(item.Wavenumber);
                }
            }
        }

        private void SaveFocusOffsets()
        {
            // The mirror set is written first, in both branches, so the saved offsets are tagged
            // with the mirror pair chosen by Convert.
            m_rtDirector.NanoIR.IRLaser.LaserCtrl.OffsetMirrorSet = Convert(SelectedSteeringSet.Value);
            if (m_rtDirector.Actuators.IRRotaryPolarizerEnabled)
            {
                // The displayed list is first filed under the last loaded key so that unsaved
                // edits go into the dictionary that is then copied to the controller.
                SaveLocalFocusOffsets();
                // The controller's dictionary is cleared and refilled, so keys removed locally or
                // holding empty lists disappear from it.
                m_rtDirector.NanoIR.IRLaser.LaserCtrl.PolarizerFocusOffsets.Clear();
                foreach (var pair in m_polarizerFocusOffsets)
                {
                    List<IRLaserOffset> offsets = new List<IRLaserOffset>();
                    foreach (var item in pair.Value)
                    {
                        offsets.Add(item);
                    }
                    if (offsets.Count > 0)
                    {
                        m_rtDirector.NanoIR.IRLaser.LaserCtrl.PolarizerFocusOffsets[pair.Key] = offsets;
                    }
                }
            }
            else
            {
                // The flat list is replaced completely by the displayed collection's items.
                m_rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsets.Clear();
                foreach (var offset in OptimizedIRPosCollection)
                {
                    m_rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsets.Add(offset);
                }
            }
            // Persisting happens after both branches, using the registry key named in the hardware
            // configuration.
            string sKey = ConfigFile<ConfigFileHardware>.Config.FocusOffsetRegKeyString;
            m_rtDirector.NanoIR.IRLaser.LaserCtrl.RegistrySaveFocusOffsets(sKey);
        }

        /// <summary>
        /// Maps the four named steering sets directly. Any other value, such as MOVETIP, is
        /// resolved from the installed actuators in the order OAPXY2, OAPXY, M20M30, with M13M14 as
        /// the fallback; e.g. with OAP X and Y but no X2/Y2 it gives OAPXY.
        /// </summary>
        private Lorvovia.IRLaserCtrl.IRLaserCtrl.MirrorSet Convert(
            Lorvovia.Config.ConfigFileIR6455.SteeringSet set)
        {
            switch (set)
            {
                case Lorvovia.Config.ConfigFileIR6455.SteeringSet.M13M14:
                    return Lorvovia.IRLaserCtrl.IRLaserCtrl.MirrorSet.M13M14;
                case Lorvovia.Config.ConfigFileIR6455.SteeringSet.M20M30:
                    return Lorvovia.IRLaserCtrl.IRLaserCtrl.MirrorSet.M20M30;
                case Lorvovia.Config.ConfigFileIR6455.SteeringSet.OAPXY:
                    return Lorvovia.IRLaserCtrl.IRLaserCtrl.MirrorSet.OAPXY;
                case Lorvovia.Config.ConfigFileIR6455.SteeringSet.OAPXY2:
                    return Lorvovia.IRLaserCtrl.IRLaserCtrl.MirrorSet.OAPXY2;
                default:
                    if (m_rtDirector.Actuators.IRHasOAPX2 && m_rtDirector.Actuators.IRHasOAPY2)
                    {
                        return Lorvovia.IRLaserCtrl.IRLaserCtrl.MirrorSet.OAPXY2;
                    }

                    if (m_rtDirector.Actuators.IRHasOAPX && m_rtDirector.Actuators.IRHasOAPY)
                    {
                        return Lorvovia.IRLaserCtrl.IRLaserCtrl.MirrorSet.OAPXY;
                    }

                    if (m_rtDirector.Actuators.IRHasM20 && m_rtDirector.Actuators.IRHasM30)
                    {
                        return Lorvovia.IRLaserCtrl.IRLaserCtrl.MirrorSet.M20M30;
                    }

                    return Lorvovia.IRLaserCtrl.IRLaserCtrl.MirrorSet.M13M14;
            }
        }

        private void UtilityIROptimizeWPF_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Creates the two background workers that run DoUpdateImage and DoLaserTuneProc;
                // both are disposed again in the Closing handler.
                updateWorker = new AsyncUpdateWorker(DoUpdateImage);
                laserTuneAsync = new AsyncUpdateWorker(DoLaserTuneProc);
                LoadPatterns();

                // Registry state is restored before m_config is applied, so settings in m_config
                // win where both set the same value.
                RegistryRestoreState();
                RestoreFromConfig(m_config);

                MainChannelSelectUpdate();
                BuildRefArmAttenuatorList();

                if (SelectedChannel != null)
                {
                    // With a selected channel, the threshold box and map take that channel's
                    // metric and units; otherwise a microsecond time metric and nanometre map
                    // units are used.
                    ThresholdTextBox.Metric = SelectedChannel.Metric;
                    Map2D.SetUnits("µm", SelectedChannel.Units);
                }
                else
                {
                    ThresholdTextBox.Metric = Lorvovia.Metric.Metric.TIME;
                    ThresholdTextBox.Prefix = Lorvovia.Metric.Prefix.MICRO;
                    Map2D.SetUnits("µm", "nm"); // could use the current freq prefix here instead of nm... but its okay
                }

                // The map spans 0 to the zoom width chosen by the slider's integer position in
                // m_availableZoom, on both axes.
                Map2D.SetAxes(0, 0, m_availableZoom[(int)ZoomSlider.Value], m_availableZoom[(int)ZoomSlider.Value]);

                // Every 100 ms the dispatcher timer calls DoUpdate1DGraph; the timer is stopped
                // when the window closes.
                m_eventTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
                m_eventTimer.Tick += DoUpdate1DGraph;
                m_eventTimer.Start();

                if (GraphRow.ActualHeight + 90 < GraphGrid.ActualWidth)
                {
                    Map2DHeight = IsChartVisible ? GraphRow.ActualHeight - 100 : GraphRow.ActualHeight;
                }
                else
                {
                    Map2DHeight = IsChartVisible ? GraphGrid.ActualWidth - 190
                        : GraphGrid.ActualWidth - 90;
                }

                // Uses the row height unless the row plus 100 reaches the grid width, then width
                // minus 100; e.g. row 500 and width 700 give 500, while width 550 gives 450.
                // SizeChanged applies the same rule.
                if (GraphRow.ActualHeight + 100 < GraphGrid.ActualWidth)
                {
                    Map2DHeight = GraphRow.ActualHeight;
                }
                else
                {
                    Map2DHeight = GraphGrid.ActualWidth - 100;
                }

                // Both lists are sorted through their default views: offsets by descending
                // wavenumber and captures by ascending focus point.
                CollectionViewSource.GetDefaultView(OptimizedIRPosList.ItemsSource).SortDescriptions.Add(
                    new SortDescription("Wavenumber", ListSortDirection.Descending));

                CollectionViewSource.GetDefaultView(FocusCaptureList.ItemsSource).SortDescriptions.Add(
                    new SortDescription("FocusPoint", ListSortDirection.Ascending));

                // Outside admin mode, the settle time, time constant, channel selection, pattern
                // and steering set controls are hidden.
                if (!ConfigFile<ConfigFileHardware>.Config.AdminMode)
                {
                    SettleTimeLabel.Visibility = System.Windows.Visibility.Collapsed;
                    SettleTimeTextbox.Visibility = System.Windows.Visibility.Collapsed;
                    TimeConstantLabel.Visibility = System.Windows.Visibility.Collapsed;
                    TimeConstantTextbox.Visibility = System.Windows.Visibility.Collapsed;
                    ChannelSelectionButton.Visibility = System.Windows.Visibility.Collapsed;

                    PatternLabel.Visibility = System.Windows.Visibility.Collapsed;
                    PatternTextbox.Visibility = System.Windows.Visibility.Collapsed;

                    SteeringSetLabel.Visibility = System.Windows.Visibility.Collapsed;
                    SteeringSetTextbox.Visibility = System.Windows.Visibility.Collapsed;
                }

                // One list entry is added for each FocusCaptureChannel value, and then OneOverE
                // and Peak are chosen as the active capture channels.
                foreach (FocusCaptureChannel value in Enum.GetValues(typeof(FocusCaptureChannel)))
                {
                    FocusCaptureChannelCollection.Add(new FCChannelListView() { Channel = value });
                }
                this.SetFocusCaptureChannels(FocusCaptureChannel.OneOverE, FocusCaptureChannel.Peak);

            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Window");
            }
            finally
            {
                // m_loaded is set even if loading failed, so later size changes still redraw
                // markers.
                m_loaded = true;
            }
        }

        /// <summary>
        /// Cancel and OK set m_ignoreClosingCheck; otherwise a false result from CheckClosing
        /// cancels the close before any cleanup runs.
        /// </summary>
        private void UtilityIROptimizeWPF_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // Make sure to Ask user when fine focus is changed before closing
                if (!m_ignoreClosingCheck && !CheckClosing(false))
                {
                    e.Cancel = true;
                    return;
                }
                if (m_rtDirector.Actuators != null)
                {
                    m_rtDirector.Actuators.FocusPositionChanged -= Actuators_FocusPositionUpdated;
                }

                // Each cleanup step has its own try so that one failure doesn't skip the rest.
                // Failures are gathered and shown once as an AggregateException, and the window
                // still closes because e.Cancel is not set.
                var exceptions = new List<Exception>();

                try
                {
                    this.StopLocalHSCapture();
                }
                catch (Exception ex)
                {
                    exceptions.Add(ex);
                }
                
                try
                {
                    RegistrySaveState();
                }
                catch (Exception ex)
                {
                    exceptions.Add(ex);
                }
                try
                {
                    // The current settings are kept in m_config, the same field that the Loaded
                    // handler passes to RestoreFromConfig.
                    m_config = GetCurrentConfig();
                }
                catch(Exception ex)
                {
                    exceptions.Add(ex);
                }
                try
                {
                    updateWorker.Dispose();
                }
                catch (Exception ex)
                {
                    exceptions.Add(ex);
                }
                try
                {
                    laserTuneAsync.Dispose();
                }
                catch (Exception ex)
                {
                    exceptions.Add(ex);
                }
                try
                {
                    m_eventTimer.Stop();
                }
                catch (Exception ex)
                {
                    exceptions.Add(ex);
                }

                if(exceptions.Count > 0)
                {
                    throw new AggregateException(exceptions);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error Closing Window");
            }
        }

        /// <summary>
        /// This method is invoked whenever windows size is changed
        /// also chart size is controlled here
        /// </summary>
        private void UtilityIROptimizeWPF_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Keeps the map's height tied to the space available, using the same rule as the
                // Loaded handler.
                if (GraphRow.ActualHeight + 100 < GraphGrid.ActualWidth)
                {
                    Map2DHeight = GraphRow.ActualHeight;
                }
                else
                {
                    Map2DHeight = GraphGrid.ActualWidth - 100;
                }

                // Marker redraw waits until loading has finished, because the collection and stage
                // are not ready before then.
                if (m_loaded)
                {
                    LaserStage.RemoveDragableMarker();
                    LaserStage.RemoveAllMarker(true);
                    List<double> wavelengthMarkers = new List<double>();
                    foreach (var item in OptimizedIRPosCollection)
                    {
                        wavelengthMarkers.Add(item.Wavenumber);
                    }
                    LaserStage.AddMarker(wavelengthMarkers, -1);

                    var foundPosition = OptimizedIRPosCollection.FirstOrDefault(item =>
                        AreWavenumbersEqual(item.Wavenumber, SelectedWaveNumber));

                    // If the selected wavenumber already has an offset and no marker is being
                    // dragged, that entry is selected; otherwise a draggable marker is placed at
                    // the selected wavenumber.
                    if (foundPosition != null && !LaserStage.IsDragging)
                    {
                        SelectedOptimizedIRPos = foundPosition;
                    }
                    else
                    {
                        LaserStage.AddDragableMarker(SelectedWaveNumber);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Window");
            }
        }

        /// <summary>
        /// Cancel button to cancel and close window 
        /// </summary>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The flag is set before Close so that the Closing handler skips its
                // unsaved-changes check; the offsets are not saved on this path.
                m_ignoreClosingCheck = true;
                this.DialogResult = false;
                this.Close();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Window");
            }
        }

        /// <summary>
        /// Saves the focus offsets and closes the window.
        /// </summary>
        private void OKBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // CheckClosing(true) can stop the close; only after it passes are the offsets
                // saved and the closing check bypassed.
                if (!CheckClosing(true))
                {
                    return;
                }
                SaveFocusOffsets();
                m_ignoreClosingCheck = true;
                this.DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Window");
            }
        }

        /// <summary>
        /// Removes the selected optimized positions and their markers
        /// </summary>
        private void RemoveButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (OptimizedIRPosList.SelectedItems != null)
                {
                    var removeItems = OptimizedIRPosList.SelectedItems;
                    // The loop runs backwards because removing an item from a bound collection
                    // also drops it from SelectedItems, which shifts the indices of the items
                    // still to be removed.
                    for (int i = removeItems.Count - 1; i >= 0; i--)
                    {
                        LaserStage.RemoveMarker((removeItems[i] as IRLaserOffset).Wavenumber);
                        OptimizedIRPosCollection.Remove(removeItems[i] as IRLaserOffset);
                    }
                    // The coordinate labels return to the map's current location once the
                    // selection no longer holds an offset.
                    SelectedXCoordinateLabel = Map2D.XLocation;
                    SelectedYCoordinateLabel = Map2D.YLocation;
                }
                // The draggable marker and the Add caption show that the selected wavenumber has
                // no stored offset now.
                LaserStage.AddDragableMarker(SelectedWaveNumber);
                if (AddUpdateBtn != null)
                {
                    AddUpdateBtn.Content = "Add";
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Window");
            }
        }

        /// <summary>
        /// Clear all Optimized IR Position
        /// </summary>
        private void ClearAllButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any answer other than Yes returns with the list and markers unchanged.
                if (Lorvovia.Utilities.MessageBox.WPF.ShowMessage(this
                    , "Are you sure you want to delete all optimize points"
                    , "Are you sure?"
                    , MessageBoxButton.YesNo
                    , MessageBoxImage.Exclamation
                ) != MessageBoxResult.Yes)
                {
                    return;
                }
                LaserStage.RemoveAllMarker(true);
                OptimizedIRPosCollection.Clear();
                SelectedXCoordinateLabel = Map2D.XLocation;
                SelectedYCoordinateLabel = Map2D.YLocation;
                LaserStage.AddDragableMarker(SelectedWaveNumber);
                if (AddUpdateBtn != null)
                {
                    AddUpdateBtn.Content = "Add";
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Window");
            }
        }

        /// <summary>
        /// This method will add or update the list of optimized wavenumber position
        /// </summary>
        private void AddUpdateButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OptimizedIRPosList.UnselectAll();

                // An existing entry with an equal wavenumber is removed first, so the list keeps
                // at most one offset per wavenumber.
                var foundPosition = OptimizedIRPosCollection.FirstOrDefault(item =>
                    AreWavenumbersEqual(item.Wavenumber, SelectedWaveNumber));

                if (foundPosition != null)
                {
                    OptimizedIRPosCollection.Remove(foundPosition);
                }

                // A new entry is only added if a laser in m_laserList covers the wavenumber.
                // Outside every range, the old entry is still removed and nothing takes its place.
                if (m_laserList.Any(item => item.IsWithin(SelectedWaveNumber)))
                {
                    // The labels are divided by the units per axis, the same conversion the XML
                    // loader uses; e.g. a label of 12 with UnitsPerX = 4 is stored as 3.
                    OptimizedIRPosCollection.Add(new IRLaserOffset(SelectedWaveNumber, SelectedXCoordinateLabel / SelectedSteeringSet.UnitsPerX, SelectedYCoordinateLabel / SelectedSteeringSet.UnitsPerY, SelectedSteeringSet.UnitsPerX, SelectedSteeringSet.UnitsPerY, 1.0));

                    LaserStage.AddMarker(SelectedWaveNumber);
                    LaserStage.RemoveDragableMarker();
                    // New items go to the end of the collection, and sorting applies only to the
                    // view, so Count - 1 selects the entry just added.
                    SelectedOptimizedIRPos = OptimizedIRPosCollection[OptimizedIRPosCollection.Count
                        - 1];
                    AddUpdateBtn.Content = "Update";
                    m_hasOptimized = false;
                }
                // With the rotary polarizer, the change is filed at once under the last loaded
                // polarization key.
                if (m_rtDirector.Actuators.IRRotaryPolarizerEnabled)
                {
                    SaveLocalFocusOffsets();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optimize Error");
            }
        }

        #endregion
        #endregion
    }
}
