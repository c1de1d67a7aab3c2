/*
 * A dialog that edits a named list of preset reference X/Y voltages held in the SNOM config. The
 * list is copied from the config on load and edited in memory. Only OK writes it back and
 * serializes it, so Cancel leaves the config as it was. Each button or selection change raises the
 * private UpdateUI event. OnUpdateUI is subscribed only between load and unload, and is further
 * gated by m_isInitialized and m_doPauseUpdateUI. It refreshes the grid, the enabled buttons, the
 * Add/Update label, and the gold highlight that marks values moved away from the ones passed to
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lorvovia.Config;

namespace AnalysisStudio.SNOM
{
    /// \brief Interaction logic for SetRefXYPositionsWPF.xaml
    public partial class SetRefXYPositionsWPF
    {


        /// <summary>
        /// These are the voltages given to the constructor. Reset restores them, and OnUpdateUI
        /// compares against them to decide the gold highlight.
        /// </summary>
        private double m_cachedRefXPositionInV;
        private double m_cachedRefYPositionInV;

        /// <summary>
        /// Set only after Init completes, so OnUpdateUI ignores any refresh raised while the
        /// controls are still being filled.
        /// </summary>
        private bool m_isInitialized;
        /// <summary>
        /// True while the SelectedPosition setter writes its three controls, and OnUpdateUI returns
        /// early while it is set.
        /// </summary>
        private bool m_doPauseUpdateUI;

        public SetRefXYPositionsWPF(
            double refXPositionInV,
            double refYPositionInV,
            bool isAdmin = false)
        {
            // InitializeComponent must come first, because Init writes to the named controls it
            // creates.
            InitializeComponent();
            Init(refXPositionInV, refYPositionInV, isAdmin);
            m_isInitialized = true;
        }

        private void Init(double refXPositionInV, double refYPositionInV,  bool isAdmin)
        {
            m_cachedRefXPositionInV = refXPositionInV;
            m_cachedRefYPositionInV = refYPositionInV;

            m_dataTextBoxCurrentPositionRefXValue.Value = refXPositionInV;
            m_dataTextBoxCurrentPositionRefYValue.Value = refYPositionInV;

            // The current-position editing area is enabled only for admins.
            m_borderCurrentPositionView.IsEnabled = isAdmin;

            LoadPresetPositions();
        }

        private void LoadPresetPositions()
        {
            // A missing array in the config gives an empty list. ToList copies, so edits do not
            // touch the config until SavePresetPositions.
            SavedPositions = ConfigFile<ConfigFileSNOM>.Config.PresetRefXYPositions == null
                                 ? new List<ConfigFileSNOM.RefXYPosition>()
                                 : ConfigFile<ConfigFileSNOM>.Config.PresetRefXYPositions.ToList();

            // Duplicate names are reported but still loaded. GetPositionByName then warns again
            // and uses the first match.
            if (SavedPositions.Select(position => position.Name).Distinct().Count() != SavedPositions.Count())
            {
                Program.ShowErrorMessage("Repeating names occur. Please fix", "Preset Ref Positions Error");
            }
            // The grid shows this same List instance. Because a List raises no change
            // notifications, OnUpdateUI calls Items.Refresh after each edit.
            m_dataGridRefPositions.ItemsSource = SavedPositions;
        }

        private void SavePresetPositions()
        {
            ConfigFile<ConfigFileSNOM>.Config.PresetRefXYPositions = SavedPositions.ToArray();
            // The assignment alone changes only the in-memory config, and Serialize persists it.
            ConfigFile<ConfigFileSNOM>.Serialize();
        }

        protected virtual void SubscribeToEvents()
        {
            UpdateUI += OnUpdateUI;
        }

        protected virtual void UnsubscribeFromEvents()
        {
            UpdateUI -= OnUpdateUI;
        }

        /// <summary>
        /// Matches the name box text exactly and case-sensitively. Returns null when nothing
        /// matches. When several match, it shows an error and returns the first.
        /// </summary>
        private ConfigFileSNOM.RefXYPosition GetPositionByName()
        {
            IEnumerable<ConfigFileSNOM.RefXYPosition> foundItem = SavedPositions.Where(position => position.Name == m_textboxCurrentPositionName.Text);
            int count = foundItem.Count();

            if (count == 0)
                return null;

            if (count > 1)
            {
                Program.ShowErrorMessage("More than 1 matching position found", "OOPS");
            }
            return foundItem.First();
        }

        private void AddNewPosition()
        {
            SavedPositions.Add(SelectedPosition);
        }

        private void UpdatePosition()
        {
            // Called only when IsNewItem is false, so a match exists. The stored entry is replaced
            // by a fresh object built from the controls, not edited in place.
            SavedPositions[SavedPositions.IndexOf(GetPositionByName())] = SelectedPosition;
        }

        private bool IsNewItem
        {
            get
            {
                return GetPositionByName() == null;
            }
        }

        private List<ConfigFileSNOM.RefXYPosition> SavedPositions
        {
            get;
            set;
        }

        public ConfigFileSNOM.RefXYPosition SelectedPosition
        {
            get
            {
                // Builds a new object on each read, so callers compare it by Equals rather than by
                // reference.
                return new ConfigFileSNOM.RefXYPosition(
                    m_textboxCurrentPositionName.Text, 
                    m_dataTextBoxCurrentPositionRefXValue.Value,
                    m_dataTextBoxCurrentPositionRefYValue.Value);
            }

            set
            {
                m_doPauseUpdateUI = true;
                m_textboxCurrentPositionName.Text = value.Name;
                m_dataTextBoxCurrentPositionRefXValue.Value = value.RefXPosInVolts;
                m_dataTextBoxCurrentPositionRefYValue.Value = value.RefYPosInVolts;
                m_doPauseUpdateUI = false;
            }
        }

        protected void FireUpdateUI()
        {
            // The delegate is read once into a local, so an unsubscribe between the null check and
            // the call cannot leave a null to invoke.
            var handler = UpdateUI;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private event EventHandler<EventArgs> UpdateUI;

        private void ButtonClickOK(object sender, RoutedEventArgs e)
        {
            // Saving happens only here, and the dialog reports true to its caller.
            SavePresetPositions();

            DialogResult = true;
            Close();
        }

        private void ButtonClickCancel(object sender, RoutedEventArgs e)
        {
            // SavedPositions is discarded without being written, so the config keeps its loaded
            // entries.
            DialogResult = false;
            Close();
        }

        private void ButtonClickAddUpdate(object sender, RoutedEventArgs e)
        {
            // Choosing between add and update depends only on the name box, so typing an existing
            // name turns the action into an update of that entry.
            if (IsNewItem)
                AddNewPosition();
            else
                UpdatePosition();
            FireUpdateUI();
        }

        private void ButtonClickReset(object sender, RoutedEventArgs e)
        {
            // Only the voltages are restored. The name box keeps its text.
            m_dataTextBoxCurrentPositionRefXValue.Value = m_cachedRefXPositionInV;
            m_dataTextBoxCurrentPositionRefYValue.Value = m_cachedRefYPositionInV;
            FireUpdateUI();
        }

        private void ButtonClickRemoveSelectedPosition(object sender, RoutedEventArgs e)
        {
            // When nothing is selected, the cast gives null, Remove finds nothing, and the list is
            // unchanged.
            SavedPositions.Remove(m_dataGridRefPositions.SelectedItem as ConfigFileSNOM.RefXYPosition);
            FireUpdateUI();
        }

        private void ButtonClickClearAllPositions(object sender, RoutedEventArgs e)
        {
            SavedPositions.Clear();
            FireUpdateUI();
        }

        private void OnUpdateUI(object sender, EventArgs e)
        {
            if (!m_isInitialized || m_doPauseUpdateUI)
                return;

            m_dataGridRefPositions.Items.Refresh();

            m_buttonRemoveSelected.IsEnabled = m_dataGridRefPositions.SelectedItem != null;
            m_buttonClearAll.IsEnabled = SavedPositions.Count > 0;

            bool shouldHighlightResetButton = false;
            // A value counts as changed only when it moves by more than the position tolerance, so
            // tiny differences from the text box do not light up Reset.
            if (Math.Abs(m_dataTextBoxCurrentPositionRefXValue.Value - m_cachedRefXPositionInV) > ConfigFileSNOM.RefXYPosition.EqualityToleranceInV)
            {
                m_dataTextBoxCurrentPositionRefXValue.Background = Brushes.Gold;
                shouldHighlightResetButton = true;
            }
            else
            {
                // Matches the name box's background to clear a previous gold highlight.
                m_dataTextBoxCurrentPositionRefXValue.Background = m_textboxCurrentPositionName.Background;
            }

            if (Math.Abs(m_dataTextBoxCurrentPositionRefYValue.Value - m_cachedRefYPositionInV) > ConfigFileSNOM.RefXYPosition.EqualityToleranceInV)
            {
                m_dataTextBoxCurrentPositionRefYValue.Background = Brushes.Gold;
                shouldHighlightResetButton = true;
            }
            else
            {
                m_dataTextBoxCurrentPositionRefYValue.Background = m_textboxCurrentPositionName.Background;
            }

            m_buttonCurrentPositionReset.IsEnabled = shouldHighlightResetButton;

            ConfigFileSNOM.RefXYPosition itemFound = GetPositionByName();
            if (itemFound == null)
            {
                m_buttonCurrentPositionAddUpdate.Content = "Add";
                m_buttonCurrentPositionAddUpdate.ToolTip = "Save position in list";
                // A new entry needs a non-blank name.
                m_buttonCurrentPositionAddUpdate.IsEnabled = !string.IsNullOrWhiteSpace(m_textboxCurrentPositionName.Text);
            }
            else
            {
                m_buttonCurrentPositionAddUpdate.Content = "Update";
                // Update is offered only when the edited values differ from the stored entry
                // according to RefXYPosition's equality.
                m_buttonCurrentPositionAddUpdate.IsEnabled = !SelectedPosition.Equals(itemFound);
                if (m_buttonCurrentPositionAddUpdate.IsEnabled)
                {
                    m_buttonCurrentPositionAddUpdate.ToolTip = "Update position in list";
                }
                else
                {
                    m_buttonCurrentPositionAddUpdate.ToolTip = "";
                }
            }
        }

        private void OnPositionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null or foreign selection leaves the fields untouched, but the refresh still runs.
            if (m_dataGridRefPositions.SelectedItem is ConfigFileSNOM.RefXYPosition)
            {
                SelectedPosition = m_dataGridRefPositions.SelectedItem as ConfigFileSNOM.RefXYPosition;
            }
            FireUpdateUI();
        }


        private void OnLoad(object sender, EventArgs e)
        {
            // UpdateUI has no handler until the window loads, so FireUpdateUI does nothing before
            // then.
            SubscribeToEvents();
        }


        private void OnUnload(object sender, EventArgs e)
        {
            UnsubscribeFromEvents();
        }
        
    }
}
