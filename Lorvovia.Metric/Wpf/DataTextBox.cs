/*
 * Shows a DataValue as formatted text with units and prefix in a WPF TextBox, and keeps it in step
 * with bindable dependency properties. Setting Value, Metric, Prefix, RangeMin or RangeMax runs
 * static callbacks that write the private dataValue and re-render Text. Typed text flows the other
 * way through UpdateValue, on Return, on focus loss, on the key-up of an arrow key and at EndInit.
 * Arrow keys step Value by a percentage of the value or of the range, with a floor, and coercion
 * clamps Value to the range. A change of the numeric value ends in the direct routed ValueChanged
 * event, and a click/double-click pair toggles an edit mode that decides whether clicks select all
 * text.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;             // For Design features.

namespace Lorvovia.Metric.Wpf
{
	//--------------------------------------------------------------------------
	// For adding Prefix values to PrefixRange collection.
	//--------------------------------------------------------------------------
	public class PrefixValue
	{
		private Prefix value = Prefix.NONE;

		[Category("Prefix")]
		[DefaultValue(Prefix.NONE)]
		public Prefix Value
		{
			get { return value; }
			set { this.value = value; }
		}

		/// <summary>
		/// Dereferences its argument, so a null entry in PrefixRange makes CoercePrefix throw
		/// NullReferenceException and sends UpdateValue into its recovery branch.
		/// </summary>
		public static explicit operator Prefix(PrefixValue prefix)
		{
			return prefix.Value;
		}
	}

    /// <summary>
    /// Value, Metric and Prefix are dependency properties mirrored into dataValue. DenomMetric,
    /// SignificantDigits, ShowAllSigDigits, Units, DenomUnits and the range getters read or write
    /// dataValue directly.
    /// </summary>
    public class DataTextBox : TextBox
    {
        #region Fields
        /// <summary>
        /// The DataValue setter replaces this field with a clone instead of mutating it. Every
        /// other member works on whatever instance the field currently holds.
        /// </summary>
        private DataValue dataValue = new DataValue();
        /// <summary>
        /// A null or empty list allows any prefix. Otherwise CoercePrefix swaps an unlisted Prefix
        /// for the first entry, and UpdateValue rejects typed text whose parsed prefix is not
        /// listed.
        /// </summary>
        private ObservableCollection<PrefixValue> prefixRange = new ObservableCollection<PrefixValue>();
        private double incrementPercent = 1.0; // Percent factored up or down for value increment.
        private IncrementType incrementBehavior = IncrementType.PercentValue;
        /// <summary>
        /// OnPreviewKeyDown applies this as an absolute value, so -2 and 2 give the same floor.
        /// </summary>
        private double incrementMin = 1.0; // The minimum amount of increment behavior.
        #endregion

        //----------------------------
        // Dependency property values.
        //----------------------------
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(Double), typeof(DataTextBox),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                new PropertyChangedCallback(OnValueChanged), new CoerceValueCallback(CoerceValue)));


        /// <summary>
        /// Every assignment passes through CoerceValue, which clamps to RangeMin..RangeMax, and a
        /// change then reaches OnValueChanged and UpdateValueTo. WPF bindings call SetValue
        /// directly, so no logic lives in this wrapper.
        /// </summary>
        [Category("DataTextBox")]
        [DefaultValue(0)]
        [RefreshProperties(RefreshProperties.All)]
        public double Value
        {
            get
            {
                return (double)GetValue(ValueProperty);
            }
            set
            {
                SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// A plain CLR property, so changing or replacing the list does not re-run CoercePrefix.
        /// The current Prefix is checked again only on the next Prefix assignment or UpdateValue.
        /// </summary>
        [Category("DataTextBox")]
        [RefreshProperties(RefreshProperties.All)]
        public ObservableCollection<PrefixValue> PrefixRange
        {
            get { return prefixRange; }
            set { prefixRange = value; }
        }

        [Category("DataTextBox")]
        public DataUnit Units
        {
            get { return dataValue.Units; }
        }

        [Category("DataTextBox")]
        public DataUnit DenomUnits
        {
            get { return dataValue.DenomUnits; }
        }

        /// <summary>
        /// Has no coercion, so any Metric is accepted; OnMetricChanged copies it into dataValue and
        /// re-renders Text.
        /// </summary>
        public static readonly DependencyProperty MetricProperty =
            DependencyProperty.Register("Metric", typeof(Metric), typeof(DataTextBox),
            new FrameworkPropertyMetadata(Metric.NONE, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
            new PropertyChangedCallback(OnMetricChanged)));

		//---------
		// Metric.
		//---------
		[Category("DataTextBox")]
        [DefaultValue(Metric.NONE)]
        [RefreshProperties(RefreshProperties.All)]
        public Metric Metric
        {
            get
            {
                return (Metric)GetValue(MetricProperty);
            }
            set
            {
                SetValue(MetricProperty, value);
            }
        }

        /// <summary>
        /// Not a dependency property, so it cannot be a binding target. The setter re-renders Text
        /// from dataValue at once, replacing any text that was typed but not yet committed.
        /// </summary>
        [Category("DataTextBox")]
        [DefaultValue(Metric.NONE)]
        [RefreshProperties(RefreshProperties.All)]
        public Metric DenomMetric
        {
            get
            {
                return dataValue.DenomMetric;
            }
            set
            {
                dataValue.DenomMetric = value;
                Text = dataValue.String;
            }
        }

        //---------
        // Prefix.
        //---------
        public static readonly DependencyProperty PrefixProperty =
            DependencyProperty.Register("Prefix", typeof(Prefix), typeof(DataTextBox),
            new FrameworkPropertyMetadata(Prefix.NONE, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
            new PropertyChangedCallback(OnPrefixChanged), new CoerceValueCallback(CoercePrefix)));

        /// <summary>
        /// Passes CoercePrefix before OnPrefixChanged, so when PrefixRange is non-empty the
        /// effective value may differ from the one assigned.
        /// </summary>
        [Category("DataTextBox")]
        [DefaultValue(Prefix.NONE)]
        [RefreshProperties(RefreshProperties.All)]
        public Prefix Prefix
        {
            get
            {
                return (Prefix)GetValue(PrefixProperty);
            }
            set
            {
                SetValue(PrefixProperty, value);
            }
        }

        //---------
        // Range.
        //---------
        public static readonly DependencyProperty RangeMinProperty =
            DependencyProperty.Register("RangeMin", typeof(double), typeof(DataTextBox),
            new FrameworkPropertyMetadata(double.NegativeInfinity, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
            new PropertyChangedCallback(OnRangeMinChanged)));

        /// <summary>
        /// With the infinite defaults on both bounds, CoerceValue has no effect until a finite
        /// bound is set.
        /// </summary>
        public static readonly DependencyProperty RangeMaxProperty =
            DependencyProperty.Register("RangeMax", typeof(double), typeof(DataTextBox),
            new FrameworkPropertyMetadata(double.PositiveInfinity, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
            new PropertyChangedCallback(OnRangeMaxChanged)));

        /// <summary>
        /// The getter reads dataValue.RangeMin rather than RangeMinProperty. This setter and
        /// OnRangeMinChanged both write dataValue and then call UpdateValue, so either route ends
        /// in the same state of dataValue.
        /// </summary>
        [Category("DataTextBox")]
        [DefaultValue(double.NegativeInfinity)]
        [RefreshProperties(RefreshProperties.All)]
        public double RangeMin
        {
            get
            {
                return dataValue.RangeMin;
            }
            set
            {
                dataValue.RangeMin = value;
                UpdateValue();
            }
        }

        /// <summary>
        /// CoerceValue reads this getter, not RangeMaxProperty, when clamping Value.
        /// </summary>
        [Category("DataTextBox")]
        [DefaultValue(double.PositiveInfinity)]
        [RefreshProperties(RefreshProperties.All)]
        public double RangeMax
        {
            get
            {
                return dataValue.RangeMax;
            }
            set
            {
                dataValue.RangeMax = value;
                UpdateValue();
            }
        }

        //-------------------------------------------------
        // Increment behavior of the textbox on key events.
        //-------------------------------------------------
        [Category("DataTextBox")]
        [DefaultValue(IncrementType.PercentValue)]
        public IncrementType IncrementBehavior
        {
            get { return incrementBehavior; }
            set { incrementBehavior = value; }
        }

        [Category("DataTextBox")]
        [DefaultValue(1.0)]
        public double IncrementMin
        {
            get { return incrementMin; }
            set { incrementMin = value; }
        }

        /// <summary>
        /// Clamped to 0.001..100: assigning 250 stores 100, and assigning 0 stores 0.001, so the
        /// percentage itself is never zero.
        /// </summary>
        [Category("DataTextBox")]
        [DefaultValue(1.0)]
        public double IncrementPercent
        {
            get { return incrementPercent; }
            set { incrementPercent = Math.Max(0.001, Math.Min(value, 100.0)); }
        }

        /// <summary>
        /// The setter re-renders Text from dataValue without parsing it first, so any uncommitted
        /// typing is replaced.
        /// </summary>
        [Category("DataTextBox")]
        [DefaultValue(3)]
        [RefreshProperties(RefreshProperties.All)]
        public int SignificantDigits
        {
            get
            {
                return dataValue.SignificantDigits;
            }
            set
            {
                dataValue.SignificantDigits = value;
                Text = dataValue.String;
            }
        }

        [Category("DataTextBox")]
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.All)]
        public bool ShowAllSigDigits
        {
            get
            {
                return dataValue.ShowAllSigDigits;
            }
            set
            {
                dataValue.ShowAllSigDigits = value;
                Text = dataValue.String;
            }
        }

        /// <summary>
        /// The setter stores a clone, then pushes its Value, Metric and Prefix into the dependency
        /// properties. Their callbacks find dataValue already holding those values, unless coercion
        /// clamps Value or CoercePrefix substitutes a prefix. ValueChanged is then raised once
        /// whether or not anything changed.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DataValue DataValue
        {
            get
            {
                return dataValue;
            }
            set
            {
                dataValue = value.Clone();
                Text = dataValue.String;
                Value = dataValue.Value;
                Metric = dataValue.Metric;
                Prefix = dataValue.Prefix;
                FireValueUpdatedEvent();
            }
        }

        #region Prefixed value conversions and conveniences.
        /// <summary>
        /// Each getter expresses the value in its prefix via dataValue.ConvertValue. Each setter
        /// converts its argument with the static DataValue.Convert and goes through UpdateValueTo,
        /// so Text, Value and ValueChanged update as for any programmatic change.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double ValueNano
        {
            get { return dataValue.ConvertValue(Prefix.NANO); }
            set { UpdateValueTo(DataValue.Convert(value, Prefix.NONE, Prefix.NANO)); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public double ValueMicro
        {
            get { return dataValue.ConvertValue(Prefix.MICRO); }
            set { UpdateValueTo(DataValue.Convert(value, Prefix.NONE, Prefix.MICRO)); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public double ValueCenti
        {
            get { return dataValue.ConvertValue(Prefix.CENTI); }
            set { UpdateValueTo(DataValue.Convert(value, Prefix.NONE, Prefix.CENTI)); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public double ValueMilli
        {
            get { return dataValue.ConvertValue(Prefix.MILLI); }
            set { UpdateValueTo(DataValue.Convert(value, Prefix.NONE, Prefix.MILLI)); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public double ValueHecto
        {
            get { return dataValue.ConvertValue(Prefix.HECTO); }
            set { UpdateValueTo(DataValue.Convert(value, Prefix.NONE, Prefix.HECTO)); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public double ValueKilo
        {
            get { return dataValue.ConvertValue(Prefix.KILO); }
            set { UpdateValueTo(DataValue.Convert(value, Prefix.NONE, Prefix.KILO)); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public double ValueMega
        {
            get { return dataValue.ConvertValue(Prefix.MEGA); }
            set { UpdateValueTo(DataValue.Convert(value, Prefix.NONE, Prefix.MEGA)); }
        }
        #endregion

        /// <summary>
        /// Receives the already coerced value. UpdateValueTo assigns Value back; when dataValue
        /// keeps the number as given, the property does not change again and this callback does not
        /// recurse.
        /// </summary>
        private static void OnValueChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            DataTextBox dataTextBox = source as DataTextBox;

            if (e.NewValue != e.OldValue)
            {
                dataTextBox.UpdateValueTo((double)e.NewValue);
            }
        }

        /// <summary>
        /// Example: RangeMin 0, RangeMax 10, value 12 gives Min(10,12)=10, then Max(0,10)=10. If
        /// RangeMin exceeds RangeMax the result is RangeMin (min 5, max 2, value 3 gives 5). NaN
        /// passes through, because Math.Min and Math.Max return NaN.
        /// </summary>
        private static object CoerceValue(DependencyObject obj, object value)
        {
            double newValue = (double)value;
            DataTextBox dataTextBox = (DataTextBox)obj;
            newValue = Math.Max(dataTextBox.RangeMin, Math.Min(dataTextBox.RangeMax, newValue));
            return newValue;
        }

        private static void OnMetricChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            DataTextBox dataTextBox = source as DataTextBox;

            if (e.NewValue != e.OldValue)
            {
                dataTextBox.dataValue.Metric = (Metric)e.NewValue;
                dataTextBox.Text = dataTextBox.dataValue.String;
            }
        }

        /// <summary>
        /// e.NewValue is the output of CoercePrefix, so an assigned prefix outside a non-empty
        /// PrefixRange reaches dataValue as the first listed entry.
        /// </summary>
        private static void OnPrefixChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            DataTextBox dataTextBox = source as DataTextBox;

            if (e.NewValue != e.OldValue)
            {
                dataTextBox.dataValue.Prefix = (Prefix)e.NewValue;
                dataTextBox.Text = dataTextBox.dataValue.String;
            }
        }

        /// <summary>
        /// Example: with PrefixRange {MICRO, MILLI}, assigning MILLI keeps MILLI and assigning NANO
        /// yields MICRO.
        /// </summary>
        private static object CoercePrefix(DependencyObject obj, object value)
        {
            Prefix newValue = (Prefix)value;
            DataTextBox dataTextBox = (DataTextBox)obj;

            if (dataTextBox.PrefixRange != null && dataTextBox.PrefixRange.Count > 0)
            {
                foreach (PrefixValue prefix in dataTextBox.PrefixRange)
                {
                    if ((Prefix)prefix == newValue)
                    {
                        return newValue; // Use the set prefix.
                    }
                }
                return (Prefix)dataTextBox.PrefixRange[0]; // Otherwise return first in range.
            }
            return newValue; // OK to use the newly set prefix.
        }

        /// <summary>
        /// UpdateValue re-parses the current Text and reassigns Value, and that assignment runs
        /// CoerceValue against the new bound.
        /// </summary>
        private static void OnRangeMinChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            DataTextBox dataTextBox = source as DataTextBox;

            if (e.NewValue != e.OldValue)
            {
                dataTextBox.dataValue.RangeMin = (double)e.NewValue;
                dataTextBox.UpdateValue();
            }
        }

        /// <summary>
        /// Follows the same sequence as OnRangeMinChanged, for the upper bound.
        /// </summary>
        private static void OnRangeMaxChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            DataTextBox dataTextBox = source as DataTextBox;

            if (e.NewValue != e.OldValue)
            {
                dataTextBox.dataValue.RangeMax = (double)e.NewValue;
                dataTextBox.UpdateValue();
            }
        }

        /// <summary>
        /// Commits the typed text. On success, dataValue, Text and the Value, Metric and Prefix
        /// properties all reflect the parsed entry. On any exception, whether from parsing in
        /// dataValue.String or from the prefix check, dataValue and Text are set back from the
        /// string captured at entry.
        /// </summary>
        public void UpdateValue()
        {
            // Track data to see if it really changes.
            double oldValue = dataValue.Value;
            string oldString = dataValue.String;

            try
            {
                // See if we need to check for prefix mismatch.
                if (PrefixRange != null && PrefixRange.Count > 0)
                {
                    Prefix prefix = dataValue.Prefix; // Determine current prefix.
                    // Parsed here only to learn which prefix the typed text carries; the text is
                    // parsed again below either way.
                    dataValue.String = Text; // Update value with text content, so that new prefix is determined.
                    Prefix newPrefix = dataValue.Prefix;
                    bool prefixMatch = false;
                    foreach (PrefixValue prefixValue in PrefixRange)
                    {
                        if ((Prefix)prefixValue == newPrefix)
                        {
                            prefixMatch = true;
                            break;
                        }
                    }

                    // The bare exception is caught below, so an unlisted prefix in the text
                    // reverts the box to its previous string.
                    if (!prefixMatch)
                    {
                        throw new Exception();
                    }
                }

                dataValue.String = Text; // Update value with text content, so that double key interpretations can be made.
                // Writing the string back replaces what the user typed with the formatted form
                // that dataValue produces.
                Text = dataValue.String; // Update text content with dataValue value and units.

                // Update DependencyProperty values.
                Value = dataValue.Value;
                // These assignments run the change callbacks, and each finds dataValue already
                // holding the same value. So when Value needs no clamping, the nested
                // UpdateValueTo raises no event of its own.
                Metric = dataValue.Metric;
                Prefix = dataValue.Prefix;

                // Compared with the value captured before parsing, so reformatted text that parses
                // to the same number raises no ValueChanged.
                if (dataValue.Value != oldValue)
                {
                    FireValueUpdatedEvent(oldValue, dataValue.Value);
                }
            }

            catch
            {
                // When the failure came from parsing or the prefix check, the dependency
                // properties had not yet been assigned, so only dataValue and Text need restoring.
                dataValue.String = oldString; // Recover.
                Text = oldString;
            }
        }

        /// <summary>
        /// The programmatic path into the box, used by OnValueChanged and the prefixed value
        /// setters. It writes the number into dataValue and re-renders Text, and only when the
        /// stored value actually changed does it sync Value and raise ValueChanged.
        /// </summary>
        private void UpdateValueTo(double value)
        {
            // Track data to see if it really changes.
            double oldValue = dataValue.Value;

            dataValue.Value = value;
            Text = dataValue.String;

            if (oldValue != dataValue.Value)
            {
                // GUI housekeeping for various conditions.
                if (IsFocused)
				{
					// A value set while focused ends edit mode and reselects all text, so the next
					// keystroke replaces the whole entry.
					editMode = false;
					SelectAll();
				}

                Value = dataValue.Value;
                FireValueUpdatedEvent();
            }
        }

        public event RoutedEventHandler ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        /// <summary>
        /// Direct routing means only handlers attached to this DataTextBox receive the event; it
        /// does not bubble to containers.
        /// </summary>
        public static RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            "ValueChanged", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(DataTextBox));

        private void FireValueUpdatedEvent()
        {
            OnValueChanged();
        }

        /// <summary>
        /// The old and new values are not forwarded; handlers receive plain RoutedEventArgs and
        /// must read Value themselves.
        /// </summary>
        private void FireValueUpdatedEvent(double oldValue, double newValue)
        {
            OnValueChanged();
        }

        public override void BeginInit()
        {
            base.BeginInit();
        }

        /// <summary>
        /// Runs after XAML has set the attributes, so the initial Text is parsed and normalized
        /// with the Metric, Prefix and range set so far.
        /// </summary>
        public override void EndInit()
        {
            base.EndInit();
            UpdateValue(); // To make it show up as expected.
        }

        public enum IncrementType
        {
            PercentRange,
            PercentValue
        }

        /// <summary>
        /// Arrow keys step Value rather than moving the caret. Example with PercentValue and
        /// IncrementPercent 1: Value 200 steps by 2, while Value 0 gives 0 and the IncrementMin
        /// floor of 1 is used. PercentRange with bounds 0 and 50 gives 0.5, raised to the floor of
        /// 1, and with the default infinite bounds the step is infinite. The step is never
        /// negative, and CoerceValue clamps the result.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (Key.Up == e.Key)
            {
                if (!IsReadOnly)
                {
                    double increment = 0.0;
                    switch (IncrementBehavior)
                    {
                        case IncrementType.PercentRange:
                            increment = Math.Abs((RangeMax - RangeMin) * (0.01 * incrementPercent));
                            break;
                        case IncrementType.PercentValue:
                            increment = Math.Abs(Value * (0.01 * incrementPercent));
                            break;
                    }

                    if (increment < Math.Abs(IncrementMin))
                    {
                        increment = Math.Abs(IncrementMin);
                    }

                    Value += increment;
                }
                // Handled is set even when the box is read-only, so the arrow keys never reach the
                // TextBox's own handling here.
                e.Handled = true;
            }

            else if (Key.Down == e.Key)
            {
                if (!IsReadOnly)
                {
                    double increment = 0.0;
                    switch (IncrementBehavior)
                    {
                        case IncrementType.PercentRange:
                            increment = Math.Abs((RangeMax - RangeMin) * (0.01 * incrementPercent));
                            break;
                        case IncrementType.PercentValue:
                            increment = Math.Abs(Value * (0.01 * incrementPercent));
                            break;
                    }

                    if (increment < Math.Abs(IncrementMin))
                    {
                        increment = Math.Abs(IncrementMin);
                    }

                    // A result below RangeMin is clamped to it by CoerceValue.
                    Value -= increment;
                }
                e.Handled = true;
            }

            else
            {
                base.OnPreviewKeyDown(e);
            }
        }

        /// <summary>
        /// Return commits the typed text. The key-up of an arrow re-parses the text that the
        /// key-down's Value change already rendered, then selects all again.
        /// </summary>
        protected override void OnPreviewKeyUp(System.Windows.Input.KeyEventArgs e)
        {
            if (Key.Return == e.Key)
            {
                UpdateValue();
                SelectAll();
				editMode = false;
            }

            else if (Key.Up == e.Key)
            {
                e.Handled = true;
                UpdateValue();
                SelectAll();
            }
            else if (Key.Down == e.Key)
            {
                e.Handled = true;
                UpdateValue();
                SelectAll();
            }
            else
            {
                base.OnPreviewKeyUp(e);
            }
        }

        /// <summary>
        /// Leaving the box commits whatever was typed, or reverts it if UpdateValue rejects it.
        /// </summary>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            UpdateValue();
            editMode = false;
            Select(0, 0); // Reset the selection to the beginning.
        }

        /// <summary>
        /// Flags the double click so the left-button-up that follows it skips the single-click
        /// handling.
        /// </summary>
        protected override void OnPreviewMouseDoubleClick(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDoubleClick(e);
            doubleClicked = true;
            OnDoubleClick();
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            editMode = false;
            SelectAll();
        }

        /// <summary>
        /// A plain click goes to OnClick and is marked handled with mouse capture released. After a
        /// double click this is skipped once, and the flag is cleared either way.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);

            if (!doubleClicked)
            {
                OnClick();
                e.Handled = true;
                ReleaseMouseCapture();
            }
            doubleClicked = false;
        }

        protected virtual void OnValueChanged()
        {
            RaiseEvent(new RoutedEventArgs(ValueChangedEvent, this));
        }

        #region Edit mode for increment/decrement textbox editing.
        /// <summary>
        /// editMode becomes true on a double click and stops clicks from selecting all. Return,
        /// focus changes, a value change while focused and a second double click clear it.
        /// </summary>
        private bool doubleClicked = false;
        private bool editMode = false;

        protected virtual void OnClick()
        {
            if (!editMode)
            {
                SelectAll();
            }
        }

        /// <summary>
        /// Toggles edit mode: entering it does nothing else, while leaving it selects all text.
        /// </summary>
        protected virtual void OnDoubleClick()
        {
            if (editMode)
            {
                editMode = false;
                SelectAll();
            }
            else
            {
                editMode = true;
            }
        }
        #endregion
    }
}
