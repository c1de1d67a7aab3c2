/*
 * Converts the version-neutral user settings into the request types of three schema revisions of
 * the service. It also builds the HTTP Authorization header for outgoing WCF calls and declares
 * the proxy's settings types, along with plain data holders for application configuration,
 * scan-folder summaries and sensor readings. The three ExtractUserSettings_ methods are static and
 * share no state; they differ only in their target namespace and, for the oldest revision, in
 * which fields exist. The authorization pair reads the proxy's authentication_ field:
 * mkHttpReqForAuthHack_ builds the header property, and applyHttpRequestForAuthHack_ must then run
 * while an operation context is current so that the header goes out with the next message.
 * DictionaryComparer adds a value-wise equality test for two dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Text;

namespace Block.SELDERO.Controller
{
    // -----------------------------------------------------------------
    public partial class Proxy :
        IBasicPersistence,
        IConfiguration,
        IDeciceManagement,
        ILaserOperation,
        ILowLevelHardwareAccess,
        IManufacturing,
        IScanPersistence
    {
        // -------------------------------------------------------------
        #region User settings conversion:

        private static PRIVATE_.SELDERO_v2016_05.UserSetttingsType ExtractUserSettings_2016_05_(UserSettingsType settings)
        {
            // Builds a fresh request object field by field, so the caller's settings are only
            // read. settings must not be null, because the first member access would throw. Each
            // optional source value that is absent leaves its target untouched: reference fields
            // stay null, and the value-type fields keep their Specified flag false. The target can
            // therefore express "not set" separately from a real zero or false.
            PRIVATE_.SELDERO_v2016_05.UserSetttingsType result = new PRIVATE_.SELDERO_v2016_05.UserSetttingsType();
            // A null dictionary leaves LaserTemperature null. An empty but non-null dictionary
            // yields an empty array, which is a different result for whoever reads the request.
            if(null != settings.LaserTemperature)
            {
                List<PRIVATE_.SELDERO_v2016_05.UserSetttingsTypeTuner> temperatures = new List<PRIVATE_.SELDERO_v2016_05.UserSetttingsTypeTuner>();
                // The array follows the dictionary's enumeration order, one element per tuner key,
                // with the key mapped through cvtFromTunerNumber_ and the temperature copied
                // unchanged.
                foreach(KeyValuePair<TunerNumberType, double> entry in settings.LaserTemperature)
                {
                    temperatures.Add(new PRIVATE_.SELDERO_v2016_05.UserSetttingsTypeTuner()
                    {
                        Tuner = cvtFromTunerNumber_(entry.Key),
                        Value = entry.Value
                    });
                }
                result.LaserTemperature = temperatures.ToArray();
            }
            if(null != settings.LaserPumpingVoltage)
            {
                List<PRIVATE_.SELDERO_v2016_05.UserSetttingsTypeTuner1> voltages = new List<PRIVATE_.SELDERO_v2016_05.UserSetttingsTypeTuner1>();
                // Each tuner gets exactly one Item: a Fixed element that carries a voltage, or an
                // empty Variable element.
                foreach(KeyValuePair<TunerNumberType, UserSettingsType.LaserPumpingVoltageType> entry in settings.LaserPumpingVoltage)
                {
                    PRIVATE_.SELDERO_v2016_05.UserSetttingsTypeTuner1 tuner = new PRIVATE_.SELDERO_v2016_05.UserSetttingsTypeTuner1();
                    tuner.Tuner = cvtFromTunerNumber_(entry.Key);
                    // Only a Fixed entry reads FixedVoltage. Every other kind, including any kind
                    // added to the source enum later, falls to the Variable branch and sends no
                    // voltage at all.
                    if(UserSettingsType.LaserPumpingVoltageType.Type.Fixed == entry.Value.GetType())
                    {
                        tuner.Item = new PRIVATE_.SELDERO_v2016_05.UserSetttingsTypeTunerFixed()
                        {
                            Voltage = (double)entry.Value.FixedVoltage.Value
                        };
                    }
                    else
                    {
                        tuner.Item = new PRIVATE_.SELDERO_v2016_05.UserSetttingsTypeTunerVariable();
                    }
                    voltages.Add(tuner);
                }
                result.LaserPumpingVoltage = voltages.ToArray();
            }
            // All duration fields go through cvtDuration2Str_, so the string format the service
            // receives is decided in that one helper and not here.
            result.PulseDuration = cvtDuration2Str_(settings.PulseDuration);
            result.PulsePeriod = cvtDuration2Str_(settings.PulsePeriod);
            if(settings.LaserControlMode.HasValue)
            {
                // The flag is set to true before the switch on purpose. The default branch can
                // then clear it, so an enum value with no counterpart in this schema is omitted
                // from the request instead of being sent as the target enum's default member.
                result.LaserControlModeSpecified = true;
                switch(settings.LaserControlMode.Value)
                {
                    case LaserControlModeType.InternallyControlled:
                        result.LaserControlMode = PRIVATE_.SELDERO_v2016_05.LaserControlModeType.InternallyControlled;
                        break;
                    case LaserControlModeType.ExternallyTriggered:
                        result.LaserControlMode = PRIVATE_.SELDERO_v2016_05.LaserControlModeType.ExternallyTriggered;
                        break;
                    case LaserControlModeType.ExternallyControlled:
                        result.LaserControlMode = PRIVATE_.SELDERO_v2016_05.LaserControlModeType.ExternallyControlled;
                        break;
                    // Reached only for a value outside the three named modes, for example an
                    // integer cast to LaserControlModeType. The mode is then dropped rather than
                    // guessed.
                    default:
                        result.LaserControlModeSpecified = false;
                        break;
                }
            }
            // The same pattern repeats for every nullable value type: copy .Value and raise the
            // matching Specified flag together. Setting one without the other would either lose
            // the value or send a meaningless default.
            if(settings.ContinueFiringAfterInterleavedScans.HasValue)
            {
                result.ContinueFiringAfterInterleavedScans = settings.ContinueFiringAfterInterleavedScans.Value;
                result.ContinueFiringAfterInterleavedScansSpecified = true;
            }
            if(settings.AutomaticallyAdjustInterleavedScanLag.HasValue)
            {
                result.AutomaticallyAdjustInterleavedScanLag = settings.AutomaticallyAdjustInterleavedScanLag.Value;
                result.AutomaticallyAdjustInterleavedScanLagSpecified = true;
            }
            result.TRIG_OUTDelayTime = cvtDuration2Str_(settings.TRIG_OUTDelayTime);
            // The four idle timeouts are converted only when the container object exists. A null
            // container leaves the whole element null, while a present container with null members
            // still creates the element and passes each member to cvtDuration2Str_.
            if(null != settings.IdleAutoPowerStateChanges)
            {
                result.IdleAutoPowerStateChanges = new PRIVATE_.SELDERO_v2016_05.UserSetttingsTypeIdleAutoPowerStateChanges();
                result.IdleAutoPowerStateChanges.Off = cvtDuration2Str_(settings.IdleAutoPowerStateChanges.Off);
                result.IdleAutoPowerStateChanges.Hibernate = cvtDuration2Str_(settings.IdleAutoPowerStateChanges.Hibernate);
                result.IdleAutoPowerStateChanges.Sleep = cvtDuration2Str_(settings.IdleAutoPowerStateChanges.Sleep);
                result.IdleAutoPowerStateChanges.LaserNotReady = cvtDuration2Str_(settings.IdleAutoPowerStateChanges.LaserNotReady);
            }
            if(settings.MonitorDACEnable.HasValue)
            {
                result.MonitorDACEnable = settings.MonitorDACEnable.Value;
                result.MonitorDACEnableSpecified = true;
            }
            if(settings.GainDAC.HasValue)
            {
                result.GainDAC = settings.GainDAC.Value;
                result.GainDACSpecified = true;
            }
            result.SampleDelay = cvtDuration2Str_(settings.SampleDelay);
            result.SampleWidth = cvtDuration2Str_(settings.SampleWidth);
            if(settings.DetectorTemperatureSetPoint.HasValue)
            {
                result.DetectorTemperatureSetPoint = settings.DetectorTemperatureSetPoint.Value;
                result.DetectorTemperatureSetPointSpecified = true;
            }
            // As with LaserControlMode, Specified is raised first and then withdrawn in the
            // default branch when the policy has no equivalent here. Only Stop and
            // DeleteOldScanData have equivalents.
            if(settings.OnDiskspaceLow.HasValue)
            {
                result.OnDiskspaceLowSpecified = true;
                switch(settings.OnDiskspaceLow.Value)
                {
                    case UserSettingsType.OnDiskspaceLowType.Stop:
                        result.OnDiskspaceLow = PRIVATE_.SELDERO_v2016_05.UserSetttingsTypeOnDiskspaceLow.Stop;
                        break;
                    case UserSettingsType.OnDiskspaceLowType.DeleteOldScanData:
                        result.OnDiskspaceLow = PRIVATE_.SELDERO_v2016_05.UserSetttingsTypeOnDiskspaceLow.DeleteOldScanData;
                        break;
                    default:
                        result.OnDiskspaceLowSpecified = false;
                        break;
                }
            }
            // Converted unconditionally, like the other durations; any null handling for an unset
            // age belongs to cvtDuration2Str_.
            result.DeleteScansOlderThan = cvtDuration2Str_(settings.DeleteScansOlderThan);
            return result;
        }
        // -------------------------------------------------------------
        private static PRIVATE_.SELDERO_v2015_05.UserSetttingsType ExtractUserSettings_2015_05_(UserSettingsType settings)
        {
            // Produces the same field set as the newer revision and applies the same rules. The
            // tuner lists are built from the dictionaries, Fixed versus Variable decides the
            // pumping voltage item, Specified flags pair with nullable values, and unknown enum
            // values are omitted. A change to one of these methods usually has to be repeated in
            // the other two.
            PRIVATE_.SELDERO_v2015_05.UserSetttingsType result = new PRIVATE_.SELDERO_v2015_05.UserSetttingsType();
            if(null != settings.LaserTemperature)
            {
                List<PRIVATE_.SELDERO_v2015_05.UserSetttingsTypeTuner> temperatures = new List<PRIVATE_.SELDERO_v2015_05.UserSetttingsTypeTuner>();
                // Array order follows the dictionary's enumeration order, and a null dictionary
                // leaves the target field null rather than empty.
                foreach(KeyValuePair<TunerNumberType, double> entry in settings.LaserTemperature)
                {
                    temperatures.Add(new PRIVATE_.SELDERO_v2015_05.UserSetttingsTypeTuner()
                    {
                        Tuner = cvtFromTunerNumber_(entry.Key),
                        Value = entry.Value
                    });
                }
                result.LaserTemperature = temperatures.ToArray();
            }
            if(null != settings.LaserPumpingVoltage)
            {
                List<PRIVATE_.SELDERO_v2015_05.UserSetttingsTypeTuner1> voltages = new List<PRIVATE_.SELDERO_v2015_05.UserSetttingsTypeTuner1>();
                foreach(KeyValuePair<TunerNumberType, UserSettingsType.LaserPumpingVoltageType> entry in settings.LaserPumpingVoltage)
                {
                    PRIVATE_.SELDERO_v2015_05.UserSetttingsTypeTuner1 tuner = new PRIVATE_.SELDERO_v2015_05.UserSetttingsTypeTuner1();
                    tuner.Tuner = cvtFromTunerNumber_(entry.Key);
                    // Fixed entries carry their voltage; any other kind becomes an empty Variable
                    // item.
                    if(UserSettingsType.LaserPumpingVoltageType.Type.Fixed == entry.Value.GetType())
                    {
                        tuner.Item = new PRIVATE_.SELDERO_v2015_05.UserSetttingsTypeTunerFixed()
                        {
                            Voltage = (double)entry.Value.FixedVoltage.Value
                        };
                    }
                    else
                    {
                        tuner.Item = new PRIVATE_.SELDERO_v2015_05.UserSetttingsTypeTunerVariable();
                    }
                    voltages.Add(tuner);
                }
                result.LaserPumpingVoltage = voltages.ToArray();
            }
            result.PulseDuration = cvtDuration2Str_(settings.PulseDuration);
            result.PulsePeriod = cvtDuration2Str_(settings.PulsePeriod);
            if(settings.LaserControlMode.HasValue)
            {
                // Raised before the switch so that the default branch can withdraw it for modes
                // this revision lacks.
                result.LaserControlModeSpecified = true;
                switch(settings.LaserControlMode.Value)
                {
                    case LaserControlModeType.InternallyControlled:
                        result.LaserControlMode = PRIVATE_.SELDERO_v2015_05.LaserControlModeType.InternallyControlled;
                        break;
                    case LaserControlModeType.ExternallyTriggered:
                        result.LaserControlMode = PRIVATE_.SELDERO_v2015_05.LaserControlModeType.ExternallyTriggered;
                        break;
                    case LaserControlModeType.ExternallyControlled:
                        result.LaserControlMode = PRIVATE_.SELDERO_v2015_05.LaserControlModeType.ExternallyControlled;
                        break;
                    default:
                        result.LaserControlModeSpecified = false;
                        break;
                }
            }
            if(settings.ContinueFiringAfterInterleavedScans.HasValue)
            {
                result.ContinueFiringAfterInterleavedScans = settings.ContinueFiringAfterInterleavedScans.Value;
                result.ContinueFiringAfterInterleavedScansSpecified = true;
            }
            if(settings.AutomaticallyAdjustInterleavedScanLag.HasValue)
            {
                result.AutomaticallyAdjustInterleavedScanLag = settings.AutomaticallyAdjustInterleavedScanLag.Value;
                result.AutomaticallyAdjustInterleavedScanLagSpecified = true;
            }
            result.TRIG_OUTDelayTime = cvtDuration2Str_(settings.TRIG_OUTDelayTime);
            // The four idle timeouts are written only when the source container is non-null.
            if(null != settings.IdleAutoPowerStateChanges)
            {
                result.IdleAutoPowerStateChanges = new PRIVATE_.SELDERO_v2015_05.UserSetttingsTypeIdleAutoPowerStateChanges();
                result.IdleAutoPowerStateChanges.Off = cvtDuration2Str_(settings.IdleAutoPowerStateChanges.Off);
                result.IdleAutoPowerStateChanges.Hibernate = cvtDuration2Str_(settings.IdleAutoPowerStateChanges.Hibernate);
                result.IdleAutoPowerStateChanges.Sleep = cvtDuration2Str_(settings.IdleAutoPowerStateChanges.Sleep);
                result.IdleAutoPowerStateChanges.LaserNotReady = cvtDuration2Str_(settings.IdleAutoPowerStateChanges.LaserNotReady);
            }
            if(settings.MonitorDACEnable.HasValue)
            {
                result.MonitorDACEnable = settings.MonitorDACEnable.Value;
                result.MonitorDACEnableSpecified = true;
            }
            if(settings.GainDAC.HasValue)
            {
                result.GainDAC = settings.GainDAC.Value;
                result.GainDACSpecified = true;
            }
            result.SampleDelay = cvtDuration2Str_(settings.SampleDelay);
            result.SampleWidth = cvtDuration2Str_(settings.SampleWidth);
            if(settings.DetectorTemperatureSetPoint.HasValue)
            {
                result.DetectorTemperatureSetPoint = settings.DetectorTemperatureSetPoint.Value;
                result.DetectorTemperatureSetPointSpecified = true;
            }
            // Specified starts true and is cleared only for a policy other than Stop or
            // DeleteOldScanData.
            if(settings.OnDiskspaceLow.HasValue)
            {
                result.OnDiskspaceLowSpecified = true;
                switch(settings.OnDiskspaceLow.Value)
                {
                    case UserSettingsType.OnDiskspaceLowType.Stop:
                        result.OnDiskspaceLow = PRIVATE_.SELDERO_v2015_05.UserSetttingsTypeOnDiskspaceLow.Stop;
                        break;
                    case UserSettingsType.OnDiskspaceLowType.DeleteOldScanData:
                        result.OnDiskspaceLow = PRIVATE_.SELDERO_v2015_05.UserSetttingsTypeOnDiskspaceLow.DeleteOldScanData;
                        break;
                    default:
                        result.OnDiskspaceLowSpecified = false;
                        break;
                }
            }
            result.DeleteScansOlderThan = cvtDuration2Str_(settings.DeleteScansOlderThan);
            return result;
        }
        // -------------------------------------------------------------
        private static PRIVATE_.SELDERO_v2014_07.UserSetttingsType ExtractUserSettings_2014_07_(UserSettingsType settings)
        {
            // Targets the oldest revision, whose type has fewer members.
            // ContinueFiringAfterInterleavedScans, AutomaticallyAdjustInterleavedScanLag,
            // IdleAutoPowerStateChanges, OnDiskspaceLow and DeleteScansOlderThan are never read,
            // so any values the caller set for them do not reach a service on this schema. The
            // fields that remain follow the same rules as the newer converters.
            PRIVATE_.SELDERO_v2014_07.UserSetttingsType result = new PRIVATE_.SELDERO_v2014_07.UserSetttingsType();
            if(null != settings.LaserTemperature)
            {
                List<PRIVATE_.SELDERO_v2014_07.UserSetttingsTypeTuner> temperatures = new List<PRIVATE_.SELDERO_v2014_07.UserSetttingsTypeTuner>();
                foreach(KeyValuePair<TunerNumberType, double> entry in settings.LaserTemperature)
                {
                    temperatures.Add(new PRIVATE_.SELDERO_v2014_07.UserSetttingsTypeTuner()
                    {
                        Tuner = cvtFromTunerNumber_(entry.Key),
                        Value = entry.Value
                    });
                }
                result.LaserTemperature = temperatures.ToArray();
            }
            if(null != settings.LaserPumpingVoltage)
            {
                List<PRIVATE_.SELDERO_v2014_07.UserSetttingsTypeTuner1> voltages = new List<PRIVATE_.SELDERO_v2014_07.UserSetttingsTypeTuner1>();
                foreach(KeyValuePair<TunerNumberType, UserSettingsType.LaserPumpingVoltageType> entry in settings.LaserPumpingVoltage)
                {
                    PRIVATE_.SELDERO_v2014_07.UserSetttingsTypeTuner1 tuner = new PRIVATE_.SELDERO_v2014_07.UserSetttingsTypeTuner1();
                    tuner.Tuner = cvtFromTunerNumber_(entry.Key);
                    // Same split as the newer revisions: only Fixed entries send a voltage value.
                    if(UserSettingsType.LaserPumpingVoltageType.Type.Fixed == entry.Value.GetType())
                    {
                        tuner.Item = new PRIVATE_.SELDERO_v2014_07.UserSetttingsTypeTunerFixed()
                        {
                            Voltage = (double)entry.Value.FixedVoltage.Value
                        };
                    }
                    else
                    {
                        tuner.Item = new PRIVATE_.SELDERO_v2014_07.UserSetttingsTypeTunerVariable();
                    }
                    voltages.Add(tuner);
                }
                result.LaserPumpingVoltage = voltages.ToArray();
            }
            result.PulseDuration = cvtDuration2Str_(settings.PulseDuration);
            result.PulsePeriod = cvtDuration2Str_(settings.PulsePeriod);
            if(settings.LaserControlMode.HasValue)
            {
                // The flag is cleared again by the default branch if the mode has no counterpart
                // in this schema.
                result.LaserControlModeSpecified = true;
                switch(settings.LaserControlMode.Value)
                {
                    case LaserControlModeType.InternallyControlled:
                        result.LaserControlMode = PRIVATE_.SELDERO_v2014_07.LaserControlModeType.InternallyControlled;
                        break;
                    case LaserControlModeType.ExternallyTriggered:
                        result.LaserControlMode = PRIVATE_.SELDERO_v2014_07.LaserControlModeType.ExternallyTriggered;
                        break;
                    case LaserControlModeType.ExternallyControlled:
                        result.LaserControlMode = PRIVATE_.SELDERO_v2014_07.LaserControlModeType.ExternallyControlled;
                        break;
                    default:
                        result.LaserControlModeSpecified = false;
                        break;
                }
            }
            // From this point the order skips straight from the trigger delay to the DAC and
            // sampling fields, because the interleaved-scan and idle-power members do not exist in
            // this revision.
            result.TRIG_OUTDelayTime = cvtDuration2Str_(settings.TRIG_OUTDelayTime);
            if(settings.MonitorDACEnable.HasValue)
            {
                result.MonitorDACEnable = settings.MonitorDACEnable.Value;
                result.MonitorDACEnableSpecified = true;
            }
            if(settings.GainDAC.HasValue)
            {
                result.GainDAC = settings.GainDAC.Value;
                result.GainDACSpecified = true;
            }
            result.SampleDelay = cvtDuration2Str_(settings.SampleDelay);
            result.SampleWidth = cvtDuration2Str_(settings.SampleWidth);
            if(settings.DetectorTemperatureSetPoint.HasValue)
            {
                result.DetectorTemperatureSetPoint = settings.DetectorTemperatureSetPoint.Value;
                result.DetectorTemperatureSetPointSpecified = true;
            }
            // The caller receives only the subset listed above; no error signals that other
            // settings were dropped.
            return result;
        }
        // -------------------------------------------------------------
        #endregion

        // -------------------------------------------------------------
        #region Authorization header:

        private HttpRequestMessageProperty mkHttpReqForAuthHack_()
        {
            // Checked before anything is built, so a proxy created without authentication fails
            // here with a plain exception instead of sending an unauthenticated request.
            if(null == authentication_)
            {
                throw new Exception("Authorization object required for this call");
            }
            // A new property object is built on every call. Nothing is cached, so a token change
            // in authentication_ takes effect on the next request.
            HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
            // The header value is whatever GetAuthToken returns: a stored token passed through
            // verbatim, or a Basic header built from a username and password. When neither is
            // available, that value is null.
            httpRequestProperty.Headers[System.Net.HttpRequestHeader.Authorization] = authentication_.GetAuthToken();
            return httpRequestProperty;
        }
        // -------------------------------------------------------------
        private void applyHttpRequestForAuthHack_(HttpRequestMessageProperty httpRequestProperty)
        {
            // OperationContext.Current is only available inside an active operation context, such
            // as an OperationContextScope around the channel. Outside one, this line fails on the
            // null context. The property replaces any earlier HTTP request property under the same
            // name, so the Authorization header applies to the next message sent within that
            // scope.
            OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
        }
        // -------------------------------------------------------------
        #endregion

        // -------------------------------------------------------------
        private static HashSet<string> kLegalNamespaces = new HashSet<string>()
        {
            "http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/",
            "http://www.soltetia.com/Schemas/2014-07/SELDERO/",
            "http://www.soltetia.com/Schemas/2015-05/SELDERO/",
            "http://www.soltetia.com/Schemas/2016-05/SELDERO/",
            "http://www.soltetia.com/Schemas/2017-04/SELDERO/"
        };

        // ===============================================================
        #region Nested Types:
        // ---------------------------------------------------------------
        public class Authentication
        {
            /// <summary>
            /// A ready-made Authorization header value. When it is non-null, it takes precedence
            /// over username and password.
            /// </summary>
            public String credentials;
            public String username;
            public String password;

            /// <summary>
            /// Token form: the string is later sent as the whole header value, so it must already
            /// include any scheme prefix the service expects.
            /// </summary>
            public Authentication(String credentialToken)
            {
                credentials = credentialToken;
            }

            /// <summary>
            /// Password form: the header is derived from this pair on each GetAuthToken call.
            /// </summary>
            public Authentication(String username, String password)
            {
                this.username = username;
                this.password = password;
            }

            public String GetAuthToken()
            {
                // Precedence rule: a stored token wins even if username and password were also
                // assigned through the public fields.
                if(credentials != null)
                {
                    return credentials;
                }
                if(username != null && password != null)
                {
                    // See RFC 2617 at http://ietf.org/rfc/rfc2617.txt
                    var credentials = username + ":" + password;
                    // Encodes the UTF-8 bytes of "username:password" in Base64 and prefixes it
                    // with the scheme name. For example, user "u" with password "p" gives "u:p",
                    // which becomes "dTpw", so the result is "Basic dTpw".
                    var base64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(credentials));
                    var token = "Basic " + base64;
                    return token;
                }
                // Null when there is no token and the pair is incomplete. For example, a username
                // with a null password gives no header value rather than a partial one.
                return null;
            }
        }
        // ---------------------------------------------------------------
        public class PipeliningMode
        {
            /// <summary>
            /// Stored before validation, but the constructor throws for bad values, so no instance
            /// exists with a value outside 2 through 99.
            /// </summary>
            public UInt32 PipelineLength;
            public PipeliningMode(UInt32 pipelineLength = 2)
            {
                PipelineLength = pipelineLength;
                // Accepted range is 2 to 99 inclusive, and the default of 2 lies inside it. A
                // length of 1 is rejected along with 0, and 100 or more is rejected as well.
                if(pipelineLength <= 1 || pipelineLength >= 100)
                {
                    throw new Exception("Unreasonable pipeline length");
                }
            }
        }
        // ---------------------------------------------------------------
        /// <summary>
        /// ProxySettings
        /// </summary>
        public class ProxySettings
        {
            // ----------------------------------------------------------
            public Authentication Authentication { get; set; }
            // ----------------------------------------------------------
            public PipeliningMode PipelineMode { get; set; }
            // ----------------------------------------------------------
            /// <summary>
            /// constructorInit
            /// </summary>
            public ProxySettings()
            {
                // Both optional parts start null, which callers can read as no authentication and
                // no pipelining. With no authentication, any call path that uses
                // mkHttpReqForAuthHack_ will throw.
                this.Authentication = null;
                PipelineMode = null;
                // Namespace starts at the kNS_Automatic constant instead of a fixed schema string.
                Namespace = kNS_Automatic;
                // 10485760 bytes is 10 × 1024 × 1024, the largest reply the binding is set to
                // accept.
                MaxReceivedMessageSize = 10485760; // 10 megs
                // Keep-alives remain on unless a caller sets this to true.
                DisableHTTPKeepAlives = false;
                SendTimeout = new TimeSpan(0, 15, 0); // 15 minutes
            }
            // ----------------------------------------------------------
            public string Namespace { get; set; }
            // ----------------------------------------------------------
            public Int64 MaxReceivedMessageSize { get; set; }
            // ----------------------------------------------------------
            public Boolean DisableHTTPKeepAlives { get; set; }
            // ----------------------------------------------------------
            public System.TimeSpan SendTimeout { get; set; }
            // ----------------------------------------------------------
        }
        // ---------------------------------------------------------------
        #endregion
    }
    // ---------------------------------------------------------------
    public static class DictionaryComparer
    {
        /// <summary>
        /// Compares two dictionaries by content. Two nulls compare equal, and one null against a
        /// non-null dictionary compares unequal. Otherwise the dictionaries must have the same
        /// count, and every key of source must exist in test with a value that Equals the source
        /// value.
        /// </summary>
        public static bool Equals<TKey, TElement>(
            IDictionary<TKey, TElement> source,
            IDictionary<TKey, TElement> test
        )
        {
            if (source == null || test == null) return source == test;
        	Boolean result = true;
			int source_c = source.Count();
			int test_c = test.Count();
			// The count check is what makes the one-directional key scan sufficient. With equal
			// counts and unique keys, every source key being found in test means that the two key
			// sets are identical.
			Boolean counts_ok = (source_c == test_c);
			if(false == counts_ok)
			{
				result = false;
			}
			else
			{
				// For example, {A:1, B:2} against {A:1, B:3} has equal counts, but key B fails the
				// value test, so the result is false. {A:1} against {B:1} fails because A is
				// missing from test.
				IEnumerable<TKey> badd = source.Keys.Where(k => !test.ContainsKey(k) || 
                    !source[k].Equals(test[k]));
        		Boolean bad1 = badd.Any();
				result = !(bad1);
			}
            return result;
        }
    }
    // -----------------------------------------------------------------
    public class AppConfigurationType
    {
        /// <summary>
        /// Holds the LocalService node: the service file template and the port number.
        /// </summary>
        public LocalServiceType LocalService;
        public String InstallationRoot;
        public String HTMLRoot;
        /// <summary>
        /// Nullable so that a missing setting can be told apart from an explicit false.
        /// </summary>
        public Boolean? Enabled;
        /// <summary>
        /// Free-form name-to-value feature entries; null means no Features data was supplied.
        /// </summary>
        public Dictionary<String, String> Features;
        public String AppShortName;
        public String AppDisplayName;

        // -------------------------------------------------------------
        ///<summary>
        ///Determine if this configuration object has any meaningful contents.
        ///</summary>
        public Boolean HasEmptyData()
        {
            // The object counts as having data if any of LocalService, InstallationRoot, HTMLRoot,
            // Enabled, Features or AppDisplayName is non-null. An empty Features dictionary or an
            // empty string therefore still counts as data, because only null is tested.
            bool has_some_data = (
                null != LocalService ||
                null != InstallationRoot ||
                null != HTMLRoot ||
                null != Enabled ||
                null != Features ||
                null != AppDisplayName
            );
            // True only when every tested field is null. For example, an object whose only value
            // is Enabled = false reports false here.
            return (!has_some_data);
        }

        // -------------------------------------------------------------
        ///<summary>
        ///Map the LocalService node.
        ///</summary>
        public class LocalServiceType
        {
            /// <summary>
            /// Template text for the service unit file; null when the node does not provide one.
            /// </summary>
            public String SystemDServiceFileTemplate;
            /// <summary>
            /// Port number of the local web service, limited by its type to 0 through 65535.
            /// </summary>
            public UInt16 WSPortNumber;
        }
    }
    // -----------------------------------------------------------------
    public class ScanPersistenceFolderSummaryType
    {
        /// <summary>
        /// Each nullable ID pairs with the nullable time beside it, and both are null when the
        /// folder holds no scan of that kind.
        /// </summary>
        public UInt32? FirstScanID;
        public DateTime? FirstScanAt;
        public UInt32? LastScanID;
        public DateTime? LastScanAt;
        /// <summary>
        /// Non-nullable, so an empty folder reports 0 here rather than null.
        /// </summary>
        public UInt32 TotalScans;
        public UInt32? LastBackgroundID;
        public DateTime? LastBackgroundAt;
        public UInt32? LastReferenceID;
        public DateTime? LastReferenceAt;
        /// <summary>
        /// These two times are plain DateTime values, so they are always present and are never left
        /// unset as null.
        /// </summary>
        public DateTime NoAdditionsSince;
        public DateTime NoRemovealsSince;
    }
    // -----------------------------------------------------------------
    public class SensorDataType
    {
        /// <summary>
        /// Every scalar reading is nullable so that a sensor which reported nothing stays
        /// distinguishable from a reading of zero.
        /// </summary>
        public Double? DetectorTemperature;
        public Double? SystemTemperature;
        public Double? ElectricalBoardTemperature;
        public Double? ExternalPressure1;
        public Double? ExternalPressure2;
        public Double? ExternalPressure3;
        public Double? ExternalPressure4;
        public Double? ExternalTemperature1;
        public Double? ExternalTemperature2;
        public Double? ExternalTemperature3;
        public Double? ExternalTemperature4;
        public Double? OpticsTemperature;
        public Double? SystemHumidity;
        /// <summary>
        /// The per-tuner readings are keyed by TunerNumberType. A null dictionary means the group
        /// was not reported at all.
        /// </summary>
        public Dictionary<TunerNumberType, Double> LaserTemperatures;
        public Dictionary<TunerNumberType, Double> LaserCurrents;
        public Dictionary<TunerNumberType, Double> LaserVoltages;
        public Dictionary<TunerNumberType, Double> MirrorTemperatures;
        public Double? LaserFiringRecentWaveNumber;
        public Double? RangeFinderDistance;
        public AccelerometerDataType Accelerometer;
        /// <summary>
        /// Nullable tuner key; null when no laser is reported as active.
        /// </summary>
        public TunerNumberType? ActiveLaser;
        public Double? ActiveLaserWaveNumber;
        public Dictionary<TunerNumberType, Double> TECPowerConsumptionStats;
        /// <summary>
        /// Emits one line per present value as an element-style fragment, indented two spaces, with
        /// no enclosing root element, so a caller must wrap it if it needs a complete document.
        /// Absent values produce no line at all.
        /// </summary>
        public override String ToString()
        {
            StringBuilder output = new StringBuilder();
            if(null != DetectorTemperature)
            {
                // The reading is concatenated with the current culture's number format, so the
                // decimal separator follows the running thread's culture.
                output.AppendLine("  <DetectorTemperature>" + DetectorTemperature.Value + "</DetectorTemperature>");
            }
            if(null != SystemTemperature)
            {
                output.AppendLine("  <SystemTemperature>" + SystemTemperature.Value + "</SystemTemperature>");
            }
            if(null != ElectricalBoardTemperature)
            {
                output.AppendLine("  <ElectricalBoardTemperature>" + ElectricalBoardTemperature.Value + "</ElectricalBoardTemperature>");
            }
            if(null != ExternalPressure1)
            {
                output.AppendLine("  <ExternalPressure1>" + ExternalPressure1.Value + "</ExternalPressure1>");
            }
            if(null != ExternalPressure2)
            {
                output.AppendLine("  <ExternalPressure2>" + ExternalPressure2.Value + "</ExternalPressure2>");
            }
            if(null != ExternalPressure3)
            {
                output.AppendLine("  <ExternalPressure3>" + ExternalPressure3.Value + "</ExternalPressure3>");
            }
            if(null != ExternalPressure4)
            {
                output.AppendLine("  <ExternalPressure4>" + ExternalPressure4.Value + "</ExternalPressure4>");
            }
            if(null != ExternalTemperature1)
            {
                output.AppendLine("  <ExternalTemperature1>" + ExternalTemperature1.Value + "</ExternalTemperature1>");
            }
            if(null != ExternalTemperature2)
            {
                output.AppendLine("  <ExternalTemperature2>" + ExternalTemperature2.Value + "</ExternalTemperature2>");
            }
            if(null != ExternalTemperature3)
            {
                output.AppendLine("  <ExternalTemperature3>" + ExternalTemperature3.Value + "</ExternalTemperature3>");
            }
            if(null != ExternalTemperature4)
            {
                output.AppendLine("  <ExternalTemperature4>" + ExternalTemperature4.Value + "</ExternalTemperature4>");
            }
            if(null != SystemHumidity)
            {
                output.AppendLine("  <SystemHumidity>" + SystemHumidity.Value + "</SystemHumidity>");
            }
            // Each present dictionary becomes an outer element with one child per entry. The tuner
            // key is written through its ToString in a Tuner attribute, and entries appear in
            // dictionary enumeration order.
            if(null != LaserTemperatures)
            {
                output.AppendLine("  <LaserTemperatures>");
                foreach(KeyValuePair<TunerNumberType, Double> entry in LaserTemperatures)
                {
                    output.AppendLine("    <LaserTemperature Tuner=\"" + entry.Key + "\">" + entry.Value + "</LaserTemperature>");
                }
                output.AppendLine("  </LaserTemperatures>");
            }
            if(null != LaserCurrents)
            {
                output.AppendLine("  <LaserCurrents>");
                foreach(KeyValuePair<TunerNumberType, Double> entry in LaserCurrents)
                {
                    output.AppendLine("    <LaserCurrent Tuner=\"" + entry.Key + "\">" + entry.Value + "</LaserCurrent>");
                }
                output.AppendLine("  </LaserCurrents>");
            }
            if(null != LaserVoltages)
            {
                output.AppendLine("  <LaserVoltages>");
                foreach(KeyValuePair<TunerNumberType, Double> entry in LaserVoltages)
                {
                    output.AppendLine("    <LaserVoltage Tuner=\"" + entry.Key + "\">" + entry.Value + "</LaserVoltage>");
                }
                output.AppendLine("  </LaserVoltages>");
            }
            if(null != MirrorTemperatures)
            {
                output.AppendLine("  <MirrorTemperatures>");
                foreach(KeyValuePair<TunerNumberType, Double> entry in MirrorTemperatures)
                {
                    output.AppendLine("    <MirrorTemperature Tuner=\"" + entry.Key + "\">" + entry.Value + "</MirrorTemperature>");
                }
                output.AppendLine("  </MirrorTemperatures>");
            }
            if(null != RangeFinderDistance)
            {
                output.AppendLine("  <RangeFinderDistance>" + RangeFinderDistance.Value + "</RangeFinderDistance>");
            }
            // The accelerometer wrapper is written whenever the object exists, so an accelerometer
            // with all six axes null still produces an empty opening and closing element pair.
            if(null != Accelerometer)
            {
                output.AppendLine("  <Accelerometer>");
                if(null != Accelerometer.AngularVelocityX)
                {
                    output.AppendLine("    <AngularVelocityX>" + Accelerometer.AngularVelocityX.Value + "</AngularVelocityX>");
                }
                if(null != Accelerometer.AngularVelocityY)
                {
                    output.AppendLine("    <AngularVelocityY>" + Accelerometer.AngularVelocityY.Value + "</AngularVelocityY>");
                }
                if(null != Accelerometer.AngularVelocityZ)
                {
                    output.AppendLine("    <AngularVelocityZ>" + Accelerometer.AngularVelocityZ.Value + "</AngularVelocityZ>");
                }
                if(null != Accelerometer.AccelerationX)
                {
                    output.AppendLine("    <AccelerationX>" + Accelerometer.AccelerationX.Value + "</AccelerationX>");
                }
                if(null != Accelerometer.AccelerationY)
                {
                    output.AppendLine("    <AccelerationY>" + Accelerometer.AccelerationY.Value + "</AccelerationY>");
                }
                if(null != Accelerometer.AccelerationZ)
                {
                    output.AppendLine("    <AccelerationZ>" + Accelerometer.AccelerationZ.Value + "</AccelerationZ>");
                }
                output.AppendLine("  </Accelerometer>");
            }
            // Writes the tuner value through its ToString, which gives the enum member name when
            // the value matches a named member.
            if(null != ActiveLaser)
            {
                output.AppendLine("  <ActiveLaser>" + ActiveLaser.Value + "</ActiveLaser>");
            }
            if(null != ActiveLaserWaveNumber)
            {
                output.AppendLine("  <ActiveLaserWaveNumber>" + ActiveLaserWaveNumber.Value + "</ActiveLaserWaveNumber>");
            }
            // Returns an empty string when every field is null.
            return output.ToString();
        }

        /// <summary>
        /// Six optional axes, three angular velocities and three accelerations; each one is null
        /// when that axis was not reported.
        /// </summary>
        public class AccelerometerDataType
        {
            public Double? AngularVelocityX;
            public Double? AngularVelocityY;
            public Double? AngularVelocityZ;
            public Double? AccelerationX;
            public Double? AccelerationY;
            public Double? AccelerationZ;
        }
    }
}
