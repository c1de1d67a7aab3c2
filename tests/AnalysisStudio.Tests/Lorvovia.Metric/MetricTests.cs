/*
 * Tests for the unit-aware value types. DataValue turns text such as "5.5 mV" into a number in
 * base units plus its Metric and Prefix, formats it back, converts between prefixes and scales a
 * value over a range to a hardware word. DataUnit separates prefix letters from unit letters, and
 * DataTextBox turns typed text into a value clamped to its range. Each test builds its own
 * objects. The Replace(',', '.') calls keep the string checks valid under cultures that use a
 * comma as the decimal separator.
 */
using Lorvovia.Metric;
using Xunit;

namespace AnalysisStudio.Tests.Metric
{
    public class MetricTests
    {
        [Fact]
        public void DataValue_ParsesFormatsAndConvertsSIValues()
        {
            var dv = new DataValue("5.5 mV");
            // 5.5 with the milli prefix is 5.5 × 10⁻³ = 0.0055 V; the third argument is the number
            // of decimal places compared.
            Assert.Equal(0.0055, dv.Value, 12);
            Assert.Equal(Lorvovia.Metric.Metric.VOLTS, dv.Metric);
            Assert.Equal("5.5 mV", dv.String.Replace(',', '.'));
            // The base value is divided by the target prefix: 0.0055 / 10⁻⁶ = 5500 µV.
            Assert.Equal(5500.0, dv.ConvertValue(Prefix.MICRO), 9);
            // The value is given in the last prefix and returned in the middle one: 5 mV = 5 ×
            // 10⁻³ / 10⁻⁶ = 5000 µV. The two-argument form below takes a base value, so 0.001 V is
            // 1 mV.
            Assert.Equal(5000.0, DataValue.Convert(5, Prefix.MICRO, Prefix.MILLI), 9);
            Assert.Equal(1.0, DataValue.Convert(0.001, Prefix.MILLI), 12);

            // 1.23 × 10⁻⁵ V falls in the micro range, so with three significant digits the pretty
            // form picks μV and shows 12.3.
            dv = new DataValue("0.0000123 V") { SignificantDigits = 3 };
            Assert.Equal("12.3 μV", dv.PrettyString);
            Assert.Equal("1.23e-05 V", dv.ScientificString.Replace(',', '.'));
        }

        [Fact]
        public void DataValue_ParsesSignCommaAndDenominator_AndKeepsOldValueOnBadText()
        {
            // The sign and a comma as the decimal separator are both read: -1.5 × 10⁻³ s.
            var dv = new DataValue("-1,5 ms");
            Assert.Equal(-0.0015, dv.Value, 12);
            Assert.Equal(Lorvovia.Metric.Metric.SECONDS, dv.Metric);

            // The text after "/" gives DenomMetric, and "um" is read as micro plus metres.
            dv = new DataValue("3 um/s");
            Assert.Equal(Lorvovia.Metric.Metric.METERS, dv.Metric);
            Assert.Equal(Lorvovia.Metric.Metric.SECONDS, dv.DenomMetric);

            // Text that does not parse leaves Value at its last good value of 3 µm/s = 3 × 10⁻⁶,
            // and an empty string is treated the same way.
            dv.String = "abc";
            Assert.Equal(3e-6, dv.Value, 15);
            dv.String = "";
            Assert.Equal(3e-6, dv.Value, 15);
        }

        [Fact]
        public void DataUnit_TellsPrefixesFromUnitLetters()
        {
            Assert.Equal("pF", new DataUnit("pF").ToString());
            Assert.Equal("mN", new DataUnit("mN").ToString());
            Assert.Equal("deg", new DataUnit("deg").ToString());   // d of deg is not deci
            Assert.Equal("Hz", new DataUnit("Hz").ToString());     // h of Hz is not hecto
            Assert.Equal("MHz", new DataUnit("MHz").ToString());
            Assert.Equal("cm⁻¹", new DataUnit("cm-1").ToString());
            // A percentage takes no prefix, so setting KILO leaves it at NONE.
            Assert.Equal(Prefix.NONE, new DataUnit(Lorvovia.Metric.Metric.PERCENT) { Prefix = Prefix.KILO }.Prefix);
        }

        [Fact]
        public void DataUnit_ReadsBackTheUnitStringsItWrites()
        {
            // A lone "m" is read as the metre unit and not as a milli prefix, so 2 m stays 2.
            Assert.Equal(2.0, new DataValue("2 m").Value, 12);            // plain meters are not millimeters
            // Round trip: the text that ToString writes for deka-metres parses back to the DEKA
            // prefix.
            Assert.Equal(Prefix.DEKA, new DataUnit(new DataUnit(Lorvovia.Metric.Metric.METERS, Prefix.DEKA).ToString()).Prefix);
            Assert.Equal(Lorvovia.Metric.Metric.RAD, new DataUnit(DataUnit.GetMetricString(Lorvovia.Metric.Metric.RAD)).Metric);
        }

        [Fact]
        public void DataValue_ParsesANumberWrittenWithAnExponent()
        {
            // The exponent belongs to the number, so no prefix is set and 1.5 × 10⁻³ is stored
            // directly.
            var dv = new DataValue("1.5e-3 V");
            Assert.Equal(0.0015, dv.Value, 12);
            Assert.Equal(Prefix.NONE, dv.Prefix);
        }

        [Fact]
        public void DataValue_ScalesHardwareWordsOverItsRange()
        {
            // The range is 0..10 V. Half the range, 5 V, maps to 65535 / 2 = 32767.5, which is
            // stored as 32767.
            var dv = new DataValue("0 V", 0, 10);
            dv.Value = 5;
            Assert.Equal(32767, dv.LSB);
            dv.LSB = 65535;
            Assert.Equal(10.0, dv.Value, 9);
            // 12 V lies above the range and is clamped to 10 V.
            dv.Value = 12;
            Assert.Equal(10.0, dv.Value, 9);
        }

        // What the user does: type over the text, then press Enter (which calls UpdateValue).
        static void Type(DataTextBox tb, string text)
        {
            // Selecting everything and then replacing the selection makes the typed text replace
            // the whole contents.
            tb.SelectAll();
            tb.SelectedText = text;
            tb.UpdateValue();
        }

        [Fact]
        public void DataTextBox_TypedTextGivesClampedValueAndKeepsOldOnBadEntry()
        {
            using (var tb = new DataTextBox { Metric = Lorvovia.Metric.Metric.VOLTS, RangeMin = 0, RangeMax = 0.01 })
            {
                int updates = 0;
                tb.ValueUpdated += () => updates++;
                Type(tb, "5.5 mV");
                Assert.Equal(0.0055, tb.Value, 12);
                Assert.Equal(1, updates);
                // 20 mV exceeds RangeMax = 0.01 V, so the value is clamped to 10 mV and the text
                // is rewritten to show it.
                Type(tb, "20 mV");
                Assert.Equal(0.01, tb.Value, 12);
                Assert.Equal("10 mV", tb.Text);
                Type(tb, "abc");
                Assert.Equal(0.01, tb.Value, 12);
                Type(tb, "");
                Assert.Equal(0.01, tb.Value, 12);
                Assert.Equal("10 mV", tb.Text);
                // Only the two accepted entries raised ValueUpdated; the bad and the empty entries
                // raised none.
                Assert.Equal(2, updates);
            }
        }

        [Fact]
        public void DataTextBox_RefusesPrefixOutsideItsRange()
        {
            // PrefixRange allows only micro and nano, so the later "3 mm" is refused and the value
            // and prefix from "2 um" remain.
            using (var tb = new DataTextBox { Metric = Lorvovia.Metric.Metric.METERS, PrefixRange = new[] { Prefix.MICRO, Prefix.NANO } })
            {
                tb.Text = "2 um";
                tb.Text = "3 mm";
                Assert.Equal(2e-6, tb.Value, 15);
                Assert.Equal(Prefix.MICRO, tb.Prefix);
            }
        }
    }
}
