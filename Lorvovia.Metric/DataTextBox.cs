/*
 * Wraps a WinForms TextBox around a DataValue so the user edits a number with a unit prefix,
 * metric and range as text. Text that is typed or set is parsed into the DataValue, clamped
 * between RangeMin and RangeMax, and written back in the DataValue's own format. The unit, digit
 * and range properties forward to the DataValue and refresh the shown text. Up and Down keys step
 * the value by Increment, while Enter and losing focus commit the typed text through UpdateValue.
 * ValueUpdated and ValueUpdatedDetail are held back between BeginInit and EndInit, and a
 * double-click toggles an edit mode that decides whether a click selects the whole text.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System;
using System.Diagnostics;

namespace Lorvovia.Metric
{
    /// <summary>
    /// The control keeps no numeric state of its own: every displayed string is produced from
    /// m_dataValue, so most setters end by copying m_dataValue.String into base.Text.
    /// </summary>
    public class DataTextBox : TextBox, ISupportInitialize
    {
        #region Private Data
        /// <summary>
        /// True between BeginInit and EndInit. While it is set, both Fire methods skip raising
        /// events, though parsing and clamping still run.
        /// </summary>
        private bool m_initializing = false;
        /// <summary>
        /// Holds the value, units, prefix, range and formatting; the TextBox text is a rendering of
        /// it.
        /// </summary>
        private DataValue m_dataValue = new DataValue();
        private IContainer components;
        #endregion

        #region Events
        public event ValueUpdatedHandler ValueUpdated;
        public event ValueUpdatedDetailHandler ValueUpdatedDetail;
        #endregion

        #region Update Event Control Events
        /// <summary>
        /// Called by designer-generated code around property assignment, so the many setter calls
        /// made during load do not raise ValueUpdated.
        /// </summary>
        public void BeginInit()
        {
            m_initializing = true;
        }
        public void EndInit()
        {
            // Cleared before UpdateValue so that the final parse of the loaded text can raise
            // events.
            m_initializing = false;
            // Now update the value.
            UpdateValue();
        }
        #endregion

        #region Construction and Destruction
        // Constructor
        public DataTextBox()
        {
            // The constructor then sets PercentRange stepping with a zero floor and wires the key,
            // focus and mouse handlers. Its final Text assignment goes through the overridden
            // setter, so the default DataValue's string is parsed and clamped before it is shown.
            InitializeComponent();
            IncrementBehavior = IncrementType.PercentRange;
            IncrementMin = 0.0;
            KeyPress += DataTextBox_KeyPress;
            KeyDown += DataTextBox_KeyDown;
            KeyUp += DataTextBox_KeyUp;
            LostFocus += DataTextBox_LostFocus;
            Click += DataTextBox_Click;
            DoubleClick += DataTextBox_DoubleClick;
            MouseDown += DataTextBox_MouseDown;
            GotFocus += DataTextBox_GotFocus;
            Leave += DataTextBox_Leave;
            Text = m_dataValue.String;
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components!=null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
#endregion

        #region Value Properties
        /// <summary>
        /// Hidden keeps the designer from serializing Text, since the DataValue properties already
        /// determine it. RefreshProperties.All makes the property grid reread the other properties
        /// after Text changes.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            // Parses the assigned string into m_dataValue, then writes back the DataValue's
            // formatted string, so what is shown can differ from what was assigned.
            set
            {
                // We need to special process any prefix range control.
                if (PrefixRange != null)
                {
                    // Save the original stuff.
                    string preString = m_dataValue.String;
                    // Saved so that an unapproved prefix can be undone without losing the previous
                    // value.
                    Lorvovia.Metric.Prefix prePrefix = m_dataValue.Prefix;
                    // Assign new value.
                    m_dataValue.String = value;
                    // Now test it.
                    Lorvovia.Metric.Prefix proposedPrefix = m_dataValue.Prefix;
                    bool approved = false;
                    // A prefix is approved only if it equals one of the PrefixRange entries, so an
                    // empty array rejects every parsed prefix.
                    foreach (Lorvovia.Metric.Prefix prefix in PrefixRange)
                    {
                        if (prefix == proposedPrefix)
                        {
                            // Then new value has the approved prefix.
                            approved = true;
                            break;
                        }
                    }
                    // The prefix is restored first and the string second, so the DataValue ends up
                    // holding the text as it was before the assignment.
                    if (!approved)
                    {
                        // Need to revert to old prefix.
                        m_dataValue.Prefix = prePrefix;
                        // Fix the text string to be what it was (with old prefix).
                        m_dataValue.String = preString;
                        base.Text = m_dataValue.String;
                    }
                    else
                    {
                        // Fix the text string.
                        Value = Math.Min(RangeMax, Math.Max(RangeMin, Value));
                        // The clamp just above goes through the Value setter, so it may itself
                        // fire ValueUpdated; this line then shows the clamped value's string.
                        base.Text = m_dataValue.String;
                    }
                }
                else
                {
                    // Without a PrefixRange, any parsed prefix is kept. The next line clamps
                    // through the Value setter: with RangeMin 0 and RangeMax 10, a parsed 12
                    // becomes Math.Min(10, Math.Max(0, 12)) = 10, and -3 becomes 0.
                    m_dataValue.String = value;
                    // Need to update value, since text changed.
                    Value = Math.Min(RangeMax, Math.Max(RangeMin, Value));  // keep range!
                    base.Text = m_dataValue.String;
                }
            }
        }

        /// <summary>
        /// Replaces the whole DataValue. ValueUpdated fires only when IsEqual reports a difference,
        /// and the text is refreshed either way without reparsing or range clamping.
        /// </summary>
        public Lorvovia.Metric.DataValue DataValue
        {
            get
            {
                return m_dataValue;
            }
            set
            {
                // Compare the data values for equality.
                bool updated = !m_dataValue.IsEqual(value);

                // Update the value
                m_dataValue = value;

                // Now update based on the new value.
                base.Text = m_dataValue.String;

                // Update the event.
                if (updated)
                {
                    // Only the parameterless event is raised here, so ValueUpdatedDetail handlers
                    // are not told when the DataValue is replaced.
                    FireValueUpdatedEvent();
                }
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Value
        {
            get
            {
                return m_dataValue.Value;
            }
            set
            {
                // UpdateValueTo does no range clamping of its own. The Text setter clamps by
                // passing an already clamped number into this property.
                UpdateValueTo(value);
            }
        }

        /// <summary>
        /// Shared by Value and by the scaled Value properties below.
        /// </summary>
        private void UpdateValueTo(double value)
        {
            // The comparison uses the value read back from m_dataValue after assignment, so a set
            // that leaves the stored value unchanged raises nothing.
            double origValue = m_dataValue.Value;
            m_dataValue.Value = value;
            base.Text = m_dataValue.String;
            if (origValue != m_dataValue.Value)
            {
                // Value changed, so kick out of edit mode.
                if (Focused)
                {
                    // Leaving edit mode and selecting all puts the box back in the state where the
                    // next click or key replaces the whole value.
                    editMode = false;
                    // Clear the selection
                    SelectAll();
                }
                // Raises only ValueUpdated; the old value is not passed on.
                FireValueUpdatedEvent();
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public long LSB 
        {
            get 
            {
                return m_dataValue.LSB;
            }
            set 
            {
                // Like the unit and digit setters below, this refreshes base.Text directly. That
                // bypasses the Text override, so no parsing, clamping or events follow.
                m_dataValue.LSB = value;
                base.Text = m_dataValue.String;
            }
        }
        #endregion

        #region Units Properties
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Lorvovia.Metric.DataUnit Units
        {
            get
            {
                return m_dataValue.Units;
            }
            set
            {
                m_dataValue.Units = value;
                base.Text = m_dataValue.String;
            }
        }
        #endregion

        #region Units Properties
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Lorvovia.Metric.DataUnit DenomUnits
        {
            get
            {
                return m_dataValue.DenomUnits;
            }
            set
            {
                m_dataValue.DenomUnits = value;
                base.Text = m_dataValue.String;
            }
        }
        #endregion

        #region Unit Metric Properties
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Lorvovia.Metric.Metric Metric
        {
            get
            {
                return m_dataValue.Metric;
            }
            set
            {
                m_dataValue.Metric = value;

                base.Text = m_dataValue.String;
            }
        }
        #endregion

        #region Denominator Metric Properties
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Lorvovia.Metric.Metric DenomMetric
        {
            get
            {
                return m_dataValue.DenomMetric;
            }
            set
            {
                m_dataValue.DenomMetric = value;

                base.Text = m_dataValue.String;
            }
        }
        #endregion

        #region Unit Prefix Properties
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Lorvovia.Metric.Prefix Prefix
        {
            get
            {
                return m_dataValue.Prefix;
            }
            set
            {
                // With a PrefixRange, a prefix not in the list is dropped without error and the
                // old prefix stays. The text is refreshed either way.
                if (PrefixRange != null)
                {
                    foreach (Lorvovia.Metric.Prefix prefix in PrefixRange)
                    {
                        if (value == prefix)
                        {
                            m_dataValue.Prefix = value;
                            break;
                        }
                    }
                }
                else
                {
                    m_dataValue.Prefix = value;
                }

                base.Text = m_dataValue.String;
            }
        }

        /// <summary>
        /// Null means any prefix is accepted. When it is set, the Text setter, the Prefix setter
        /// and UpdateValue all check against it.
        /// </summary>
        public Lorvovia.Metric.Prefix[] PrefixRange { get; set; }
        #endregion

        #region Range Properties
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double RangeMin
        {
            get
            {
                return m_dataValue.RangeMin;
            }
            set
            {
                // setting the range means that value might change, so 
                // update it.
                m_dataValue.RangeMin = value;
                // Reparses the current Text, whose setter clamps the value into the new bounds.
                // During initialization this runs too, but it raises no events.
                UpdateValue();
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double RangeMax
        {
            get
            {
                return m_dataValue.RangeMax;
            }
            set
            {
                // setting the range means that value might change, so 
                // update it.
                m_dataValue.RangeMax = value;
                UpdateValue();
            }
        }
        #endregion

        #region Focus and Selection Properties
        /// <summary>
        /// Toggled by double-click. While it is true, a single click leaves the caret where it
        /// lands instead of selecting all. It is cleared by Enter, by losing focus and by any value
        /// change made while the box is focused.
        /// </summary>
        private bool editMode = false;
        #endregion

        #region Increment data properties
        /// <summary>
        /// The alias names share the numeric values of the three stepping modes, so the switch in
        /// Increment handles them with the same cases.
        /// </summary>
        public enum IncrementType { PercentRange, PercentValue, ConstValue,
            None, ONE,  // no step of their own: the box steps by IncrementMin
            Percent = PercentRange, NormalIncrement = PercentRange, Linear = PercentRange, LowerUpperLimits = PercentRange, Unit = PercentRange,
            LogIncrement = PercentValue, SignificantDigit = PercentValue, Constant = ConstValue, Static = ConstValue };

        public IncrementType IncrementBehavior { get; set; }

        /// <summary>
        /// Computes the Up/Down step from IncrementBehavior, then clamps its magnitude into
        /// [|IncrementMin|, |IncrementMax|]. With RangeMin 0, RangeMax 50 and IncrementPercent 1,
        /// PercentRange gives 50 × 0.01 = 0.5, and PercentValue with Value 200 gives 2. None and
        /// ONE fall through with 0 and so take |IncrementMin|.
        /// </summary>
        public double Increment
        {
            get
            {
                double answer = 0.0;
                switch (IncrementBehavior)
                {
                    case IncrementType.PercentRange:
                        answer = Math.Abs((RangeMax - RangeMin) * (0.01 * m_incrementPercent));
                        break;
                    case IncrementType.PercentValue:
                        answer = Math.Abs(Value * (0.01 * m_incrementPercent));
                        break;
                    case IncrementType.ConstValue:
                        answer = Math.Abs(ConstIncrementValue);
                        break;
                }
                // The result is never negative, since every branch and both bounds use absolute
                // values.
                if (answer < Math.Abs(IncrementMin))
                    answer = Math.Abs(IncrementMin);
                if (answer > Math.Abs(IncrementMax))
                    answer = Math.Abs(IncrementMax);
                return answer;
            }
        }

        /// <summary>
        /// Used only when IncrementBehavior is ConstValue or one of its aliases.
        /// </summary>
        public double ConstIncrementValue { get; set; } = 100.0;

        public double IncrementMin { get; set; }

        /// <summary>
        /// The MaxValue default leaves the step effectively unbounded above.
        /// </summary>
        public double IncrementMax { get; set; } = Double.MaxValue;

        private double m_incrementPercent = 1.0;

        public double IncrementPercent
        {
            get
            {
                return m_incrementPercent;
            }
            set
            {
                // Clamped to [0.001, 100]: assigning 250 stores 100 and assigning 0 stores 0.001,
                // so this factor alone never makes a percentage step zero.
                m_incrementPercent = Math.Max(0.001, Math.Min(value, 100.0));
            }
        }
        #endregion

        #region Digit Properties
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SignificantDigits
        {
            get
            {
                return m_dataValue.SignificantDigits;
            }
            set
            {
                m_dataValue.SignificantDigits = value;
                base.Text = m_dataValue.String;
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowAllSigDigits
        {
            get
            {
                return m_dataValue.ShowAllSigDigits;
            }
            set
            {
                m_dataValue.ShowAllSigDigits = value;
                base.Text = m_dataValue.String;
            }
        }
        #endregion
        #region Scaled Value Properties

        /// <summary>
        /// Each scaled property reads the value converted to the named prefix and writes through
        /// UpdateValueTo after DataValue.Convert, so focus and event handling match the Value
        /// property.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ValueNano
        {
            get
            {
                return m_dataValue.ConvertValue(Lorvovia.Metric.Prefix.NANO);
            }
            set
            {
                UpdateValueTo(DataValue.Convert(value, Lorvovia.Metric.Prefix.NONE, Lorvovia.Metric.Prefix.NANO));
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ValueMicro
        {
            get
            {
                return m_dataValue.ConvertValue(Lorvovia.Metric.Prefix.MICRO);
            }
            set
            {
                UpdateValueTo(DataValue.Convert(value, Lorvovia.Metric.Prefix.NONE, Lorvovia.Metric.Prefix.MICRO));
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ValueCenti
        {
            get
            {
                return m_dataValue.ConvertValue(Lorvovia.Metric.Prefix.CENTI);
            }
            set
            {
                UpdateValueTo(DataValue.Convert(value, Lorvovia.Metric.Prefix.NONE, Lorvovia.Metric.Prefix.CENTI));
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ValueMilli
        {
            get
            {
                return m_dataValue.ConvertValue(Lorvovia.Metric.Prefix.MILLI);
            }
            set
            {
                UpdateValueTo(DataValue.Convert(value, Lorvovia.Metric.Prefix.NONE, Lorvovia.Metric.Prefix.MILLI));
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ValueHecto
        {
            get
            {
                return m_dataValue.ConvertValue(Lorvovia.Metric.Prefix.HECTO);
            }
            set
            {
                UpdateValueTo(DataValue.Convert(value, Lorvovia.Metric.Prefix.NONE, Lorvovia.Metric.Prefix.HECTO));
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ValueKilo
        {
            get
            {
                return m_dataValue.ConvertValue(Lorvovia.Metric.Prefix.KILO);
            }
            set
            {
                UpdateValueTo(DataValue.Convert(value, Lorvovia.Metric.Prefix.NONE, Lorvovia.Metric.Prefix.KILO));
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ValueMega
        {
            get
            {
                return m_dataValue.ConvertValue(Lorvovia.Metric.Prefix.MEGA);
            }
            set
            {
                UpdateValueTo(DataValue.Convert(value, Lorvovia.Metric.Prefix.NONE, Lorvovia.Metric.Prefix.MEGA));
            }
        }
        #endregion

        #region Parsing member functions
        /// <summary>
        /// Commits the current Text. It parses the text, rejects it if its prefix is outside
        /// PrefixRange, and rewrites it through the Text setter, which clamps it to the range. The
        /// detail event is raised when the stored value moved. Any exception along the way,
        /// including a parse failure inside DataValue, restores the previous string.
        /// </summary>
        public void UpdateValue()
        {
            // Keep a copy of original data.
            double origValue = m_dataValue.Value;
            // The string is what gets restored on failure; the value is the baseline for the
            // detail event.
            string origString = m_dataValue.String;
            try
            {
                // Handle the prefix range thing.
                if (PrefixRange != null)
                {
                    Lorvovia.Metric.Prefix prefix = m_dataValue.Prefix;
                    // Parse the new value.
                    m_dataValue.String = Text;
                    // Now test it.
                    Lorvovia.Metric.Prefix newPrefix = m_dataValue.Prefix;
                    bool approved = false;
                    foreach (Lorvovia.Metric.Prefix p in PrefixRange)
                    {
                        if (p == newPrefix)
                        {
                            approved = true;
                            break;
                        }
                    }
                    if (!approved)
                    {
                        // Thrown only to reach the catch below, which restores the previous text.
                        throw new Exception();
                    }
                }
                // Parse the new value.
                m_dataValue.String = Text;
                // Update the text string.
                Text = m_dataValue.String;
                // Update the new value event.
                if (m_dataValue.Value != origValue)
                {
                    // The old value is taken from before this call, so a change made by the clamp
                    // inside the Text setter is included.
                    FireValueUpdatedEvent(origValue, m_dataValue.Value);
                }
            }
            catch
            {
                // Then parsing failed, so put back old stuff.
                m_dataValue.String = origString;
                // Goes through the Text setter, so the restored string is parsed and clamped
                // again.
                Text = origString;
            }
        }

        /// <summary>
        /// Raises ValueUpdatedDetail and then ValueUpdated; both are skipped while initializing.
        /// </summary>
        private void FireValueUpdatedEvent(double oldValue, double newValue)
        {
            if (ValueUpdatedDetail != null && !m_initializing)
            {
                ValueUpdatedDetail(oldValue, newValue);
            }
            FireValueUpdatedEvent();
        }

        private void FireValueUpdatedEvent()
        {
            if (ValueUpdated != null && !m_initializing)
            {
                ValueUpdated();
            }
        }
        #endregion 

        #region UI Events
        private void DataTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Get rid of the annoying \r character.
            if (e.KeyChar == '\r')
            {
                // Marking Enter as handled stops the TextBox from processing it as a character;
                // the commit happens in KeyUp.
                e.Handled = true;
            }
        }

        private void DataTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Process the up-arrow and down-arrow
            if (e.KeyCode == Keys.Up)
            {
                // The step is Increment times the unit's prefix scale: with Increment 0.5 and
                // Units.Scale 1e-3, the value rises by 0.0005. In ReadOnly mode the key is still
                // marked handled, so the caret does not move.
                if (!ReadOnly) { Value += Increment * Units.Scale; }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (!ReadOnly) { Value -= Increment * Units.Scale; }
                e.Handled = true;
            }
        }
        private void DataTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter commits the typed text, selects it and leaves edit mode.
                UpdateValue();
                SelectAll();
                editMode = false;
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.Handled = true;
                // The KeyDown step set Value without range clamping. Reparsing here runs the Text
                // setter, which pulls the value back between RangeMin and RangeMax, and selecting
                // all readies the box for the next step.
                UpdateValue();
                SelectAll();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.Handled = true;
                UpdateValue();
                SelectAll();
            }
        }
        private void DataTextBox_LostFocus(object sender, EventArgs e)
        {
            // Update the value.
            UpdateValue();
            // Edit mode ends whenever focus is lost, so returning to the box starts with
            // select-all behaviour.
            editMode = false;
        }
        private void DataTextBox_Click(object sender, EventArgs e)
        {
            // Outside edit mode, a click selects the whole value so that typing replaces it.
            if (!editMode)
            {
                SelectAll();
            }
        }
        private void DataTextBox_DoubleClick(object sender, EventArgs e)
        {
            // Double-click toggles edit mode. Entering it clears the selection for caret editing;
            // leaving it selects everything again.
            if (editMode)
            {
                editMode = false;
                SelectAll();
            }
            else
            {
                editMode = true;
                DeselectAll();
            }
        }
        private void DataTextBox_MouseDown(object sender, MouseEventArgs e)
        {
        }
        private void DataTextBox_GotFocus(object sender, EventArgs e)
        {
            SelectAll();
        }
        private void DataTextBox_Leave(object sender, EventArgs e)
        {
            // Clears the selection when focus moves to another control.
            DeselectAll();
        }



        #endregion 
    }
}
