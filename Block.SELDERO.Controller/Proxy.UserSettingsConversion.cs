/*
 * Translates laser-instrument user settings between the program's own UserSettingsType and the
 * generated, schema-bound classes of several protocol versions, and turns a spectrum into a
 * v2015_05 measurement array. The ExtractUserSettings_ overloads are picked at compile time by the
 * static type of the argument, and each reads one version's settings into a fresh
 * UserSettingsType. ExtractUserSettings_2017_04_ goes the other way and produces only the v2017_04
 * form. Every duration passes through cvtStr2Duration_ or cvtDuration2Str_, and every tuner key
 * through cvtToTunerNumber_ or cvtFromTunerNumber_. The methods here are static and touch no
 * fields, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml.Serialization;

namespace Block.SELDERO.Controller
{
    public partial class Proxy : IBasicPersistence, IConfiguration, IDeciceManagement, ILaserOperation, ILowLevelHardwareAccess, IManufacturing, IScanPersistence
    {
        /// <summary>
        /// Builds one measurement for each entry of s, in the order s enumerates them, with the key
        /// as waveNumber and the value as intensity. For example, the entries {1000: 0.5, 1001:
        /// 0.7} give a two-element array in that same order. An empty spectrum yields an empty
        /// array, not null.
        /// </summary>
        private static PRIVATE_.SELDERO_v2015_05.SpectrumTypeMeasurement[] cvt_To_v2015_05_SpectrumTypeMeasurements_(Block.Common.SpectrumType s)
        {
            var l = new List<PRIVATE_.SELDERO_v2015_05.SpectrumTypeMeasurement>();
            foreach (var kvp in s)
            {
                var z = new PRIVATE_.SELDERO_v2015_05.SpectrumTypeMeasurement();
                z.waveNumber = kvp.Key;
                z.intensity = kvp.Value;
                l.Add(z);
            }
            return l.ToArray();
        }

        /// <summary>
        /// Wraps the array from cvt_To_v2015_05_SpectrumTypeMeasurements_ in a v2015_05
        /// SpectrumType. Measurement is therefore never null here, though it may be empty.
        /// </summary>
        private static PRIVATE_.SELDERO_v2015_05.SpectrumType cvt_To_v2014_10_Spectrum_(Block.Common.SpectrumType s)
        {
            return new PRIVATE_.SELDERO_v2015_05.SpectrumType()
            {
                Measurement = cvt_To_v2015_05_SpectrumTypeMeasurements_(s)
            };
        }

        /// <summary>
        /// Reads v2017_04 settings into a new UserSettingsType. This is the fullest of the inbound
        /// forms: besides the laser, pulse and detector values, it carries the interleaved-scan
        /// flags, the idle power-state timeouts, the low-disk policy and the scan-age limit. Source
        /// collections or blocks that are null are not assigned at all, so those members keep
        /// whatever the UserSettingsType constructor gives them.
        /// </summary>
        private static UserSettingsType ExtractUserSettings_(PRIVATE_.SELDERO_v2017_04.UserSetttingsType orig)
        {
            var r = new UserSettingsType();

            // A null LaserTemperature array leaves r.LaserTemperature unassigned, while an empty
            // array yields an empty dictionary.
            if (orig.LaserTemperature != null)
            {
                var dict = new Dictionary<TunerNumberType, double>();
                foreach (var i in orig.LaserTemperature)
                {
                    // Dictionary.Add throws ArgumentException when two entries map to the same
                    // tuner number. A source that lists a tuner twice therefore fails the whole
                    // conversion instead of keeping one of the values.
                    dict.Add(cvtToTunerNumber_(i.Tuner), i.Value);
                }
                r.LaserTemperature = dict;
            }

            if (orig.LaserPumpingVoltage != null)
            {
                var dict = new Dictionary<TunerNumberType, UserSettingsType.LaserPumpingVoltageType>();
                foreach (var i in orig.LaserPumpingVoltage)
                {
                    // Each entry's Item holds one of two generated choice classes: Fixed carries a
                    // voltage, and Variable carries none. An Item of any other type, or null,
                    // passes neither test, and that tuner is silently left out of the dictionary.
                    if (i.Item is PRIVATE_.SELDERO_v2017_04.UserSetttingsTypeTunerFixed)
                    {
                        var v = ((PRIVATE_.SELDERO_v2017_04.UserSetttingsTypeTunerFixed)i.Item).Voltage;
                        dict.Add(cvtToTunerNumber_(i.Tuner), new UserSettingsType.LaserPumpingVoltageType(UserSettingsType.LaserPumpingVoltageType.Type.Fixed, v));
                    }
                    else if (i.Item is PRIVATE_.SELDERO_v2017_04.UserSetttingsTypeTunerVariable)
                    {
                        // A Variable entry is stored through the one-argument constructor, so only
                        // its kind is recorded, with no voltage.
                        dict.Add(cvtToTunerNumber_(i.Tuner), new UserSettingsType.LaserPumpingVoltageType(UserSettingsType.LaserPumpingVoltageType.Type.Variable));
                    }
                }
                r.LaserPumpingVoltage = dict;
            }

            // cvtStr2Duration_ receives each duration string exactly as it arrived, null included.
            // How an absent or malformed duration ends up is decided by that helper, for this
            // field and for every later duration.
            r.PulseDuration = cvtStr2Duration_(orig.PulseDuration);
            r.PulsePeriod = cvtStr2Duration_(orig.PulsePeriod);
            // The schema enum is mapped member by member by name rather than cast, so the two
            // enums need not share numeric values. A source value outside the three cases leaves
            // r.LaserControlMode unassigned.
            switch (orig.LaserControlMode)
            {
                case PRIVATE_.SELDERO_v2017_04.LaserControlModeType.InternallyControlled:
                    r.LaserControlMode = LaserControlModeType.InternallyControlled;
                    break;
                case PRIVATE_.SELDERO_v2017_04.LaserControlModeType.ExternallyTriggered:
                    r.LaserControlMode = LaserControlModeType.ExternallyTriggered;
                    break;
                case PRIVATE_.SELDERO_v2017_04.LaserControlModeType.ExternallyControlled:
                    r.LaserControlMode = LaserControlModeType.ExternallyControlled;
                    break;
            }

            // These booleans are copied without any check. On the result they therefore always
            // hold a value after this overload, even though the outbound method treats them as
            // optional nullables.
            r.ContinueFiringAfterInterleavedScans = orig.ContinueFiringAfterInterleavedScans;
            r.AutomaticallyAdjustInterleavedScanLag = orig.AutomaticallyAdjustInterleavedScanLag;
            r.TRIG_OUTDelayTime = cvtStr2Duration_(orig.TRIG_OUTDelayTime);

            // The four idle timeouts are converted only as a group. When the source has no
            // IdleAutoPowerStateChanges block, the result gets no block either, rather than a
            // block of empty durations.
            if (orig.IdleAutoPowerStateChanges != null)
            {
                r.IdleAutoPowerStateChanges = new UserSettingsType.IdleAutoPowerStateChangesType();
                r.IdleAutoPowerStateChanges.Off = cvtStr2Duration_(orig.IdleAutoPowerStateChanges.Off);
                r.IdleAutoPowerStateChanges.Hibernate = cvtStr2Duration_(orig.IdleAutoPowerStateChanges.Hibernate);
                r.IdleAutoPowerStateChanges.Sleep = cvtStr2Duration_(orig.IdleAutoPowerStateChanges.Sleep);
                r.IdleAutoPowerStateChanges.LaserNotReady = cvtStr2Duration_(orig.IdleAutoPowerStateChanges.LaserNotReady);
            }

            // These three values are copied as they are, with no conversion or range check.
            r.MonitorDACEnable = orig.MonitorDACEnable;
            r.GainDAC = orig.GainDAC;
            r.SampleDelay = cvtStr2Duration_(orig.SampleDelay);
            r.SampleWidth = cvtStr2Duration_(orig.SampleWidth);
            r.DetectorTemperatureSetPoint = orig.DetectorTemperatureSetPoint;

            // This uses the same by-name mapping as the control mode. Only Stop and
            // DeleteOldScanData are recognised; any other value leaves OnDiskspaceLow unassigned.
            switch (orig.OnDiskspaceLow)
            {
                case PRIVATE_.SELDERO_v2017_04.UserSetttingsTypeOnDiskspaceLow.Stop:
                    r.OnDiskspaceLow = UserSettingsType.OnDiskspaceLowType.Stop;
                    break;
                case PRIVATE_.SELDERO_v2017_04.UserSetttingsTypeOnDiskspaceLow.DeleteOldScanData:
                    r.OnDiskspaceLow = UserSettingsType.OnDiskspaceLowType.DeleteOldScanData;
                    break;
            }

            // The age limit is converted whatever the low-disk policy is, including Stop.
            r.DeleteScansOlderThan = cvtStr2Duration_(orig.DeleteScansOlderThan);

            return r;
        }

        /// <summary>
        /// Performs the same conversion as the v2017_04 overload, field for field, over the
        /// v2016_05 generated types. When a setting is added or its mapping changes, the overloads
        /// have to be kept in step by hand.
        /// </summary>
        private static UserSettingsType ExtractUserSettings_(PRIVATE_.SELDERO_v2016_05.UserSetttingsType orig)
        {
            var r = new UserSettingsType();

            if (orig.LaserTemperature != null)
            {
                var dict = new Dictionary<TunerNumberType, double>();
                foreach (var i in orig.LaserTemperature)
                {
                    dict.Add(cvtToTunerNumber_(i.Tuner), i.Value);
                }
                r.LaserTemperature = dict;
            }

            if (orig.LaserPumpingVoltage != null)
            {
                var dict = new Dictionary<TunerNumberType, UserSettingsType.LaserPumpingVoltageType>();
                foreach (var i in orig.LaserPumpingVoltage)
                {
                    if (i.Item is PRIVATE_.SELDERO_v2016_05.UserSetttingsTypeTunerFixed)
                    {
                        var v = ((PRIVATE_.SELDERO_v2016_05.UserSetttingsTypeTunerFixed)i.Item).Voltage;
                        dict.Add(cvtToTunerNumber_(i.Tuner), new UserSettingsType.LaserPumpingVoltageType(UserSettingsType.LaserPumpingVoltageType.Type.Fixed, v));
                    }
                    else if (i.Item is PRIVATE_.SELDERO_v2016_05.UserSetttingsTypeTunerVariable)
                    {
                        dict.Add(cvtToTunerNumber_(i.Tuner), new UserSettingsType.LaserPumpingVoltageType(UserSettingsType.LaserPumpingVoltageType.Type.Variable));
                    }
                }
                r.LaserPumpingVoltage = dict;
            }

            r.PulseDuration = cvtStr2Duration_(orig.PulseDuration);
            r.PulsePeriod = cvtStr2Duration_(orig.PulsePeriod);
            switch (orig.LaserControlMode)
            {
                case PRIVATE_.SELDERO_v2016_05.LaserControlModeType.InternallyControlled:
                    r.LaserControlMode = LaserControlModeType.InternallyControlled;
                    break;
                case PRIVATE_.SELDERO_v2016_05.LaserControlModeType.ExternallyTriggered:
                    r.LaserControlMode = LaserControlModeType.ExternallyTriggered;
                    break;
                case PRIVATE_.SELDERO_v2016_05.LaserControlModeType.ExternallyControlled:
                    r.LaserControlMode = LaserControlModeType.ExternallyControlled;
                    break;
            }

            r.ContinueFiringAfterInterleavedScans = orig.ContinueFiringAfterInterleavedScans;
            r.AutomaticallyAdjustInterleavedScanLag = orig.AutomaticallyAdjustInterleavedScanLag;
            r.TRIG_OUTDelayTime = cvtStr2Duration_(orig.TRIG_OUTDelayTime);

            if (orig.IdleAutoPowerStateChanges != null)
            {
                r.IdleAutoPowerStateChanges = new UserSettingsType.IdleAutoPowerStateChangesType();
                r.IdleAutoPowerStateChanges.Off = cvtStr2Duration_(orig.IdleAutoPowerStateChanges.Off);
                r.IdleAutoPowerStateChanges.Hibernate = cvtStr2Duration_(orig.IdleAutoPowerStateChanges.Hibernate);
                r.IdleAutoPowerStateChanges.Sleep = cvtStr2Duration_(orig.IdleAutoPowerStateChanges.Sleep);
                r.IdleAutoPowerStateChanges.LaserNotReady = cvtStr2Duration_(orig.IdleAutoPowerStateChanges.LaserNotReady);
            }

            r.MonitorDACEnable = orig.MonitorDACEnable;
            r.GainDAC = orig.GainDAC;
            r.SampleDelay = cvtStr2Duration_(orig.SampleDelay);
            r.SampleWidth = cvtStr2Duration_(orig.SampleWidth);
            r.DetectorTemperatureSetPoint = orig.DetectorTemperatureSetPoint;

            switch (orig.OnDiskspaceLow)
            {
                case PRIVATE_.SELDERO_v2016_05.UserSetttingsTypeOnDiskspaceLow.Stop:
                    r.OnDiskspaceLow = UserSettingsType.OnDiskspaceLowType.Stop;
                    break;
                case PRIVATE_.SELDERO_v2016_05.UserSetttingsTypeOnDiskspaceLow.DeleteOldScanData:
                    r.OnDiskspaceLow = UserSettingsType.OnDiskspaceLowType.DeleteOldScanData;
                    break;
            }

            r.DeleteScansOlderThan = cvtStr2Duration_(orig.DeleteScansOlderThan);

            return r;
        }

        /// <summary>
        /// Performs the same conversion again for the v2015_05 generated types, reading an
        /// identical set of fields with identical null handling.
        /// </summary>
        private static UserSettingsType ExtractUserSettings_(PRIVATE_.SELDERO_v2015_05.UserSetttingsType orig)
        {
            var r = new UserSettingsType();

            if (orig.LaserTemperature != null)
            {
                var dict = new Dictionary<TunerNumberType, double>();
                foreach (var i in orig.LaserTemperature)
                {
                    dict.Add(cvtToTunerNumber_(i.Tuner), i.Value);
                }
                r.LaserTemperature = dict;
            }

            if (orig.LaserPumpingVoltage != null)
            {
                var dict = new Dictionary<TunerNumberType, UserSettingsType.LaserPumpingVoltageType>();
                foreach (var i in orig.LaserPumpingVoltage)
                {
                    if (i.Item is PRIVATE_.SELDERO_v2015_05.UserSetttingsTypeTunerFixed)
                    {
                        var v = ((PRIVATE_.SELDERO_v2015_05.UserSetttingsTypeTunerFixed)i.Item).Voltage;
                        dict.Add(cvtToTunerNumber_(i.Tuner), new UserSettingsType.LaserPumpingVoltageType(UserSettingsType.LaserPumpingVoltageType.Type.Fixed, v));
                    }
                    else if (i.Item is PRIVATE_.SELDERO_v2015_05.UserSetttingsTypeTunerVariable)
                    {
                        dict.Add(cvtToTunerNumber_(i.Tuner), new UserSettingsType.LaserPumpingVoltageType(UserSettingsType.LaserPumpingVoltageType.Type.Variable));
                    }
                }
                r.LaserPumpingVoltage = dict;
            }

            r.PulseDuration = cvtStr2Duration_(orig.PulseDuration);
            r.PulsePeriod = cvtStr2Duration_(orig.PulsePeriod);
            switch (orig.LaserControlMode)
            {
                case PRIVATE_.SELDERO_v2015_05.LaserControlModeType.InternallyControlled:
                    r.LaserControlMode = LaserControlModeType.InternallyControlled;
                    break;
                case PRIVATE_.SELDERO_v2015_05.LaserControlModeType.ExternallyTriggered:
                    r.LaserControlMode = LaserControlModeType.ExternallyTriggered;
                    break;
                case PRIVATE_.SELDERO_v2015_05.LaserControlModeType.ExternallyControlled:
                    r.LaserControlMode = LaserControlModeType.ExternallyControlled;
                    break;
            }

            r.ContinueFiringAfterInterleavedScans = orig.ContinueFiringAfterInterleavedScans;
            r.AutomaticallyAdjustInterleavedScanLag = orig.AutomaticallyAdjustInterleavedScanLag;
            r.TRIG_OUTDelayTime = cvtStr2Duration_(orig.TRIG_OUTDelayTime);

            if (orig.IdleAutoPowerStateChanges != null)
            {
                r.IdleAutoPowerStateChanges = new UserSettingsType.IdleAutoPowerStateChangesType();
                r.IdleAutoPowerStateChanges.Off = cvtStr2Duration_(orig.IdleAutoPowerStateChanges.Off);
                r.IdleAutoPowerStateChanges.Hibernate = cvtStr2Duration_(orig.IdleAutoPowerStateChanges.Hibernate);
                r.IdleAutoPowerStateChanges.Sleep = cvtStr2Duration_(orig.IdleAutoPowerStateChanges.Sleep);
                r.IdleAutoPowerStateChanges.LaserNotReady = cvtStr2Duration_(orig.IdleAutoPowerStateChanges.LaserNotReady);
            }

            r.MonitorDACEnable = orig.MonitorDACEnable;
            r.GainDAC = orig.GainDAC;
            r.SampleDelay = cvtStr2Duration_(orig.SampleDelay);
            r.SampleWidth = cvtStr2Duration_(orig.SampleWidth);
            r.DetectorTemperatureSetPoint = orig.DetectorTemperatureSetPoint;

            switch (orig.OnDiskspaceLow)
            {
                case PRIVATE_.SELDERO_v2015_05.UserSetttingsTypeOnDiskspaceLow.Stop:
                    r.OnDiskspaceLow = UserSettingsType.OnDiskspaceLowType.Stop;
                    break;
                case PRIVATE_.SELDERO_v2015_05.UserSetttingsTypeOnDiskspaceLow.DeleteOldScanData:
                    r.OnDiskspaceLow = UserSettingsType.OnDiskspaceLowType.DeleteOldScanData;
                    break;
            }

            r.DeleteScansOlderThan = cvtStr2Duration_(orig.DeleteScansOlderThan);

            return r;
        }

        /// <summary>
        /// The v2014_07 form is not read for interleaved-scan flags, idle power-state timeouts, the
        /// low-disk policy or the scan-age limit. Those members of the result are never assigned
        /// here and keep their constructor values.
        /// </summary>
        private static UserSettingsType ExtractUserSettings_(PRIVATE_.SELDERO_v2014_07.UserSetttingsType orig)
        {
            var r = new UserSettingsType();

            if (orig.LaserTemperature != null)
            {
                var dict = new Dictionary<TunerNumberType, double>();
                foreach (var i in orig.LaserTemperature)
                {
                    dict.Add(cvtToTunerNumber_(i.Tuner), i.Value);
                }
                r.LaserTemperature = dict;
            }

            if (orig.LaserPumpingVoltage != null)
            {
                var dict = new Dictionary<TunerNumberType, UserSettingsType.LaserPumpingVoltageType>();
                foreach (var i in orig.LaserPumpingVoltage)
                {
                    // The Fixed and Variable handling matches the later versions: any other Item
                    // type drops the tuner, and duplicate tuners throw from Dictionary.Add.
                    if (i.Item is PRIVATE_.SELDERO_v2014_07.UserSetttingsTypeTunerFixed)
                    {
                        var v = ((PRIVATE_.SELDERO_v2014_07.UserSetttingsTypeTunerFixed)i.Item).Voltage;
                        dict.Add(cvtToTunerNumber_(i.Tuner), new UserSettingsType.LaserPumpingVoltageType(UserSettingsType.LaserPumpingVoltageType.Type.Fixed, v));
                    }
                    else if (i.Item is PRIVATE_.SELDERO_v2014_07.UserSetttingsTypeTunerVariable)
                    {
                        dict.Add(cvtToTunerNumber_(i.Tuner), new UserSettingsType.LaserPumpingVoltageType(UserSettingsType.LaserPumpingVoltageType.Type.Variable));
                    }
                }
                r.LaserPumpingVoltage = dict;
            }

            r.PulseDuration = cvtStr2Duration_(orig.PulseDuration);
            r.PulsePeriod = cvtStr2Duration_(orig.PulsePeriod);
            switch (orig.LaserControlMode)
            {
                case PRIVATE_.SELDERO_v2014_07.LaserControlModeType.InternallyControlled:
                    r.LaserControlMode = LaserControlModeType.InternallyControlled;
                    break;
                case PRIVATE_.SELDERO_v2014_07.LaserControlModeType.ExternallyTriggered:
                    r.LaserControlMode = LaserControlModeType.ExternallyTriggered;
                    break;
                case PRIVATE_.SELDERO_v2014_07.LaserControlModeType.ExternallyControlled:
                    r.LaserControlMode = LaserControlModeType.ExternallyControlled;
                    break;
            }
            r.TRIG_OUTDelayTime = cvtStr2Duration_(orig.TRIG_OUTDelayTime);
            r.MonitorDACEnable = orig.MonitorDACEnable;
            r.GainDAC = orig.GainDAC;
            r.SampleDelay = cvtStr2Duration_(orig.SampleDelay);
            r.SampleWidth = cvtStr2Duration_(orig.SampleWidth);
            r.DetectorTemperatureSetPoint = orig.DetectorTemperatureSetPoint;

            return r;
        }

        /// <summary>
        /// Converts the per-device settings of the IXROTOR_15 v2014_04 schema, whose shape differs
        /// from the SELDERO ones. Here the pumping voltage is one choice covering all tuners, the
        /// trigger-out delay and the temperature set point come from differently named fields, and
        /// no control mode is read at all.
        /// </summary>
        private static UserSettingsType ExtractUserSettings_(PRIVATE_.IXROTOR_15_v2014_04.PerDeviceUserSetttingsType orig)
        {
            var r = new UserSettingsType();

            if (orig.LaserTemperature != null)
            {
                var dict = new Dictionary<TunerNumberType, double>();
                foreach (var i in orig.LaserTemperature)
                {
                    dict.Add(cvtToTunerNumber_(i.Tuner), i.Value);
                }
                r.LaserTemperature = dict;
            }

            if (orig.LaserPumpingVoltage != null)
            {
                var dict = new Dictionary<TunerNumberType, UserSettingsType.LaserPumpingVoltageType>();
                // Only the Fixed choice is read, and its Tuner array supplies one voltage per
                // tuner. For any other Item type, the result still gets a dictionary, just an
                // empty one, so a non-null source never produces a null here. Duplicate tuner
                // numbers throw from Dictionary.Add, as in the other overloads.
                if (orig.LaserPumpingVoltage.Item is PRIVATE_.IXROTOR_15_v2014_04.PerDeviceUserSetttingsTypeLaserPumpingVoltageFixed)
                {
                    foreach (var i in ((PRIVATE_.IXROTOR_15_v2014_04.PerDeviceUserSetttingsTypeLaserPumpingVoltageFixed)orig.LaserPumpingVoltage.Item).Tuner)
                    {
                        dict.Add(cvtToTunerNumber_(i.Tuner), new UserSettingsType.LaserPumpingVoltageType(UserSettingsType.LaserPumpingVoltageType.Type.Fixed, i.Value));
                    }
                }
                r.LaserPumpingVoltage = dict;
            }

            r.PulseDuration = cvtStr2Duration_(orig.PulseDuration);
            r.PulsePeriod = cvtStr2Duration_(orig.PulsePeriod);
            // This is a constant, so every record converted by this overload reports
            // InternallyControlled.
            r.LaserControlMode = LaserControlModeType.InternallyControlled;
            r.TRIG_OUTDelayTime = cvtStr2Duration_(orig.TriggerOutDelayTime);
            r.MonitorDACEnable = orig.MonitorDACEnable;
            r.GainDAC = orig.GainDAC;
            r.SampleDelay = cvtStr2Duration_(orig.SampleDelay);
            r.SampleWidth = cvtStr2Duration_(orig.SampleWidth);
            // The value is filled from CCUTemperatureSetPoint, just as TRIG_OUTDelayTime above is
            // filled from TriggerOutDelayTime. In both cases the value is carried over with no
            // change of scale.
            r.DetectorTemperatureSetPoint = orig.CCUTemperatureSetPoint;

            return r;
        }

        /// <summary>
        /// Builds the v2017_04 generated settings object from a UserSettingsType, the only outbound
        /// direction in this file. A nullable value is copied only when it has one, and its
        /// matching Specified flag is then raised. XmlSerializer consults that flag to decide
        /// whether to write the element, so a null setting is left out of the document rather than
        /// being written as a default.
        /// </summary>
        private static PRIVATE_.SELDERO_v2017_04.UserSetttingsType ExtractUserSettings_2017_04_(UserSettingsType settings)
        {
            var r = new PRIVATE_.SELDERO_v2017_04.UserSetttingsType();

            // Each dictionary entry becomes one array element, in the dictionary's enumeration
            // order. A null dictionary leaves the array null, while an empty one gives an empty
            // array.
            if (settings.LaserTemperature != null)
            {
                var l = new List<PRIVATE_.SELDERO_v2017_04.UserSetttingsTypeTuner>();
                foreach (var kvp in settings.LaserTemperature)
                {
                    var x = new PRIVATE_.SELDERO_v2017_04.UserSetttingsTypeTuner();
                    x.Tuner = cvtFromTunerNumber_(kvp.Key);
                    x.Value = kvp.Value;
                    l.Add(x);
                }
                r.LaserTemperature = l.ToArray();
            }

            if (settings.LaserPumpingVoltage != null)
            {
                var l = new List<PRIVATE_.SELDERO_v2017_04.UserSetttingsTypeTuner1>();
                foreach (var kvp in settings.LaserPumpingVoltage)
                {
                    var x = new PRIVATE_.SELDERO_v2017_04.UserSetttingsTypeTuner1();
                    x.Tuner = cvtFromTunerNumber_(kvp.Key);
                    // GetType here is the voltage entry's own method, which returns its Type kind
                    // for comparison with Fixed; it is not object.GetType. A Fixed entry writes
                    // its FixedVoltage read through Value and cast to double, so a fixed 12
                    // becomes Voltage 12.0.
                    if (kvp.Value.GetType() == UserSettingsType.LaserPumpingVoltageType.Type.Fixed)
                    {
                        var v = new PRIVATE_.SELDERO_v2017_04.UserSetttingsTypeTunerFixed();
                        v.Voltage = (double)kvp.Value.FixedVoltage.Value;
                        x.Item = v;
                    }
                    else
                    {
                        // Every kind other than Fixed lands here and is written as an empty
                        // Variable item with no voltage.
                        var v = new PRIVATE_.SELDERO_v2017_04.UserSetttingsTypeTunerVariable();
                        x.Item = v;
                    }
                    l.Add(x);
                }
                r.LaserPumpingVoltage = l.ToArray();
            }

            r.PulseDuration = cvtDuration2Str_(settings.PulseDuration);
            r.PulsePeriod = cvtDuration2Str_(settings.PulsePeriod);
            // The flag is raised before the switch and lowered again in the default branch. An
            // enum value outside the three known members therefore ends up not written at all.
            if (settings.LaserControlMode.HasValue)
            {
                r.LaserControlModeSpecified = true;
                switch (settings.LaserControlMode.Value)
                {
                    case LaserControlModeType.InternallyControlled:
                        r.LaserControlMode = PRIVATE_.SELDERO_v2017_04.LaserControlModeType.InternallyControlled;
                        break;
                    case LaserControlModeType.ExternallyTriggered:
                        r.LaserControlMode = PRIVATE_.SELDERO_v2017_04.LaserControlModeType.ExternallyTriggered;
                        break;
                    case LaserControlModeType.ExternallyControlled:
                        r.LaserControlMode = PRIVATE_.SELDERO_v2017_04.LaserControlModeType.ExternallyControlled;
                        break;
                    default:
                        r.LaserControlModeSpecified = false;
                        break;
                }
            }

            // Each optional value from here on is copied together with its Specified flag. When
            // the value is null, neither the field nor the flag is touched.
            if (settings.ContinueFiringAfterInterleavedScans.HasValue)
            {
                r.ContinueFiringAfterInterleavedScans = settings.ContinueFiringAfterInterleavedScans.Value;
                r.ContinueFiringAfterInterleavedScansSpecified = true;
            }
            if (settings.AutomaticallyAdjustInterleavedScanLag.HasValue)
            {
                r.AutomaticallyAdjustInterleavedScanLag = settings.AutomaticallyAdjustInterleavedScanLag.Value;
                r.AutomaticallyAdjustInterleavedScanLagSpecified = true;
            }
            // Duration strings have no Specified flag, so whatever cvtDuration2Str_ returns for a
            // missing duration goes straight into the element.
            r.TRIG_OUTDelayTime = cvtDuration2Str_(settings.TRIG_OUTDelayTime);

            // A null block on the source leaves IdleAutoPowerStateChanges unset on the output,
            // which matches how the inbound overloads treat it.
            if (settings.IdleAutoPowerStateChanges != null)
            {
                r.IdleAutoPowerStateChanges = new PRIVATE_.SELDERO_v2017_04.UserSetttingsTypeIdleAutoPowerStateChanges();
                r.IdleAutoPowerStateChanges.Off = cvtDuration2Str_(settings.IdleAutoPowerStateChanges.Off);
                r.IdleAutoPowerStateChanges.Hibernate = cvtDuration2Str_(settings.IdleAutoPowerStateChanges.Hibernate);
                r.IdleAutoPowerStateChanges.Sleep = cvtDuration2Str_(settings.IdleAutoPowerStateChanges.Sleep);
                r.IdleAutoPowerStateChanges.LaserNotReady = cvtDuration2Str_(settings.IdleAutoPowerStateChanges.LaserNotReady);
            }

            if (settings.MonitorDACEnable.HasValue)
            {
                r.MonitorDACEnable = settings.MonitorDACEnable.Value;
                r.MonitorDACEnableSpecified = true;
            }
            if (settings.GainDAC.HasValue)
            {
                r.GainDAC = settings.GainDAC.Value;
                r.GainDACSpecified = true;
            }
            r.SampleDelay = cvtDuration2Str_(settings.SampleDelay);
            r.SampleWidth = cvtDuration2Str_(settings.SampleWidth);
            if (settings.DetectorTemperatureSetPoint.HasValue)
            {
                r.DetectorTemperatureSetPoint = settings.DetectorTemperatureSetPoint.Value;
                r.DetectorTemperatureSetPointSpecified = true;
            }

            // This follows the same pattern as the control mode: the flag is raised first and
            // cleared again for an unknown member.
            if (settings.OnDiskspaceLow.HasValue)
            {
                r.OnDiskspaceLowSpecified = true;
                // Inside this branch HasValue is already true, so the switch always tests the
                // actual value and the Stop fallback in the conditional is not taken.
                switch (settings.OnDiskspaceLow.HasValue ? settings.OnDiskspaceLow.GetValueOrDefault() : UserSettingsType.OnDiskspaceLowType.Stop)
                {
                    case UserSettingsType.OnDiskspaceLowType.Stop:
                        r.OnDiskspaceLow = PRIVATE_.SELDERO_v2017_04.UserSetttingsTypeOnDiskspaceLow.Stop;
                        break;
                    case UserSettingsType.OnDiskspaceLowType.DeleteOldScanData:
                        r.OnDiskspaceLow = PRIVATE_.SELDERO_v2017_04.UserSetttingsTypeOnDiskspaceLow.DeleteOldScanData;
                        break;
                    default:
                        r.OnDiskspaceLowSpecified = false;
                        break;
                }
            }
            // The age limit is written whether or not OnDiskspaceLow has a value.
            r.DeleteScansOlderThan = cvtDuration2Str_(settings.DeleteScansOlderThan);

            return r;
        }
    }
}
