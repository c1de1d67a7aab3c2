/*
 * Routes scan-persistence export and update requests to whichever versioned service client field
 * is set, trying 2017_04 first, then 2016_05, then 2015_05, and throws NotSupportedException when
 * none of the three is set. The client fields are only read here. The static helpers translate
 * values between the controller's own enums and collections and the same-named types in each
 * versioned PRIVATE_ namespace. Most enum helpers round-trip through the member name with
 * Enum.Parse, so a name that exists on one side but not the other fails at run time with an
 * exception rather than at compile time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;

using Block.SELDERO.Controller;


namespace Block.SELDERO.Controller
{
    public partial class Proxy : IBasicPersistence, IConfiguration,
                                 IDeciceManagement, ILaserOperation,
                                 ILowLevelHardwareAccess, IManufacturing,
                                 IScanPersistence
    {
        // The newest available client is used.
        public ScanExport ScanPersistanceExport(   VolumeIDType Volume,
                                                           string Folder,
                                                           UInt32? lowerBoundScanID,
                                                           UInt32? upperBoundScanID,
                                                           string[] preferAuxKeys,
                                                           string[] omitAuxKeys,
                                                           string requestedContentType)
        {
            // The done flag makes the three blocks act as a priority chain: once a newer client
            // has answered, the older blocks are skipped, so no request goes to two clients.
            // Without it, a proxy holding both the 2017_04 and 2016_05 clients would export twice
            // and return the older result.
            bool done = false;
            ScanExport res = null;

            // Newest client first; the later blocks are reached only when this field is null.
            if (this.scanPersistenceClient_2017_04_ != null)
            {
                PRIVATE_.SELDERO_v2017_04.ScanPersistenceExport _arg = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceExport();
                // Volume is translated by member name, so a value whose name is absent from this
                // version's VolumeIDType throws ArgumentException before any request is sent.
                _arg.Volume = cvt_v2017_04_(Volume);
                _arg.Folder = Folder;
                _arg.OmitAuxKeys = omitAuxKeys;
                _arg.PreferredAuxKeys = preferAuxKeys;
                _arg.RequestedContentType = requestedContentType;

                // XmlSerializer writes a value-type member only when its companion Specified flag
                // is true. Taking the flag from HasValue keeps a null bound out of the request
                // instead of sending 0. Example: lower null and upper 42 sends only
                // UpperBound_ScanID = 42, leaving the lower end open.
                _arg.LowerBound_ScanIDSpecified = lowerBoundScanID.HasValue;
                if (lowerBoundScanID.HasValue)
                    _arg.LowerBound_ScanID = lowerBoundScanID.Value;
                _arg.UpperBound_ScanIDSpecified = upperBoundScanID.HasValue;
                if (upperBoundScanID.HasValue)
                    _arg.UpperBound_ScanID = upperBoundScanID.Value;

                // A synchronous call. Any exception it raises leaves the method at once, because
                // nothing here catches it. An older client is therefore not tried as a fallback
                // after a failure, only when this field is null.
                PRIVATE_.SELDERO_v2017_04.ScanPersistenceExportResponse _result = scanPersistenceClient_2017_04_.ScanPersistenceExport(_arg);
                // Only the blob bytes and their media type are carried over into the controller's
                // ScanExport; the other response members are not read.
                res = new ScanExport { BLOBData = _result.BLOB.Value, InternetMediaType = _result.BLOB.internetMediaType };
                done = true;
            }
            // Same request mapping as above, built with the 2016_05 types and their Volume
            // converter.
            if ((done == false) && (this.scanPersistenceClient_2016_05_ != null))
            {
                PRIVATE_.SELDERO_v2016_05.ScanPersistenceExport _arg = new PRIVATE_.SELDERO_v2016_05.ScanPersistenceExport();
                _arg.Volume = cvt_v2016_05_(Volume);
                _arg.Folder = Folder;
                _arg.OmitAuxKeys = omitAuxKeys;
                _arg.PreferredAuxKeys = preferAuxKeys;
                _arg.RequestedContentType = requestedContentType;

                _arg.LowerBound_ScanIDSpecified = lowerBoundScanID.HasValue;
                if (lowerBoundScanID.HasValue)
                    _arg.LowerBound_ScanID = lowerBoundScanID.Value;
                _arg.UpperBound_ScanIDSpecified = upperBoundScanID.HasValue;
                if (upperBoundScanID.HasValue)
                    _arg.UpperBound_ScanID = upperBoundScanID.Value;

                PRIVATE_.SELDERO_v2016_05.ScanPersistenceExportResponse _result = scanPersistenceClient_2016_05_.ScanPersistenceExport(_arg);
                res = new ScanExport { BLOBData = _result.BLOB.Value, InternetMediaType = _result.BLOB.internetMediaType };
                done = true;
            }

            // Last candidate; same field-by-field mapping with the 2015_05 types.
            if ((done == false) && (this.scanPersistenceClient_2015_05_ != null))
            {
                PRIVATE_.SELDERO_v2015_05.ScanPersistenceExport _arg = new PRIVATE_.SELDERO_v2015_05.ScanPersistenceExport();
                _arg.Volume = cvt_v2015_05_(Volume);
                _arg.Folder = Folder;
                _arg.OmitAuxKeys = omitAuxKeys;
                _arg.PreferredAuxKeys = preferAuxKeys;
                _arg.RequestedContentType = requestedContentType;

                _arg.LowerBound_ScanIDSpecified = lowerBoundScanID.HasValue;
                if (lowerBoundScanID.HasValue)
                    _arg.LowerBound_ScanID = lowerBoundScanID.Value;
                _arg.UpperBound_ScanIDSpecified = upperBoundScanID.HasValue;
                if (upperBoundScanID.HasValue)
                    _arg.UpperBound_ScanID = upperBoundScanID.Value;

                PRIVATE_.SELDERO_v2015_05.ScanPersistenceExportResponse _result = scanPersistenceClient_2015_05_.ScanPersistenceExport(_arg);
                res = new ScanExport { BLOBData = _result.BLOB.Value, InternetMediaType = _result.BLOB.internetMediaType };
                done = true;
            }


            // Reached only when all three client fields are null, since every block that runs sets
            // done to true or throws.
            if (done == false)
                throw new NotSupportedException("Not supported with this device");

            return res;
        }

        /// <summary>
        /// Uses an else-if chain in place of the done flag, with the same newest-first priority.
        /// auxData is enumerated by the converter, so it must not be null; an empty dictionary
        /// sends an empty pair array. scanLabel defaults to null and is passed through as given.
        /// </summary>
        public void ScanPersistenceUpdate(VolumeIDType Volume,
                                                        string Folder,
                                                        UInt32 scanID,
                                                         Dictionary<string, string> auxData,
                                                        string scanLabel = null)
        {
            if (this.scanPersistenceClient_2017_04_ != null)
            {
                PRIVATE_.SELDERO_v2017_04.ScanPersistenceUpdate _arg = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceUpdate();
                _arg.Volume = cvt_v2017_04_(Volume);
                _arg.Folder = Folder;
                // The dictionary is flattened into an array of key/value pairs, in the
                // dictionary's enumeration order.
                _arg.AuxData = cvt_To_SELDERO_v2017_04_(auxData);
                _arg.ScanID = scanID;
                _arg.ScanLabel = scanLabel;


                // Any exception from the service propagates to the caller; nothing is returned.
                scanPersistenceClient_2017_04_.ScanPersistenceUpdate(_arg);
            }
            else if (this.scanPersistenceClient_2016_05_ != null)
            {
                PRIVATE_.SELDERO_v2016_05.ScanPersistenceUpdate _arg = new PRIVATE_.SELDERO_v2016_05.ScanPersistenceUpdate();
                _arg.Volume = cvt_v2016_05_(Volume);
                _arg.Folder = Folder;
                _arg.AuxData = cvt_To_SELDERO_v2016_05_(auxData);
                _arg.ScanID = scanID;
                _arg.ScanLabel = scanLabel;

                scanPersistenceClient_2016_05_.ScanPersistenceUpdate(_arg);
            }
            else if (this.scanPersistenceClient_2015_05_ != null)
            {
                PRIVATE_.SELDERO_v2015_05.ScanPersistenceUpdate _arg = new PRIVATE_.SELDERO_v2015_05.ScanPersistenceUpdate();
                _arg.Volume = cvt_v2015_05_(Volume);
                _arg.Folder = Folder;
                _arg.AuxData = cvt_To_SELDERO_v2015_05_(auxData);
                _arg.ScanID = scanID;
                _arg.ScanLabel = scanLabel;

                scanPersistenceClient_2015_05_.ScanPersistenceUpdate(_arg);
            }
            else
                throw new NotSupportedException("Not supported with this device");
        }

        /// <summary>
        /// Passes the string through unchanged, null included.
        /// </summary>
        static string cvtStr2TimeSpan_(string s)
        {
            return s;
        }

        /// <summary> wrap an XML duration string into a duration instance </summary>
        static Block.Common.duration cvtStr2Duration_(string s)
        {
            // A null string maps to null, so an absent optional duration stays absent instead of
            // reaching the duration constructor.
            if (s == null)
                return null;
            return new Block.Common.duration(s);
        }

        /// <summary> string rep. of an XML duration </summary>
        static string cvtDuration2Str_(Block.Common.duration d)
        {
            // The inverse of cvtStr2Duration_; a null duration yields a null string, so the field
            // can be omitted on the wire.
            if (d == null)
                return null;
            return d.durationStr;
        }

        /// <summary>
        /// Maps the 1-based tuner number to its enum member; for example, 3 gives eT3. A value of
        /// 0, or anything above 4, falls out of the switch and throws a plain Exception.
        /// </summary>
        static TunerNumberType cvtToTunerNumber_(UInt32 n)
        {
            switch (n)
            {
                case 1: return TunerNumberType.eT1;
                case 2: return TunerNumberType.eT2;
                case 3: return TunerNumberType.eT3;
                case 4: return TunerNumberType.eT4;
            }
            throw new Exception("Invalid tuner #");
        }

        /// <summary>
        /// The inverse of cvtToTunerNumber_. Any value that is not one of the four named members,
        /// such as an integer cast to the enum, throws.
        /// </summary>
        static UInt32 cvtFromTunerNumber_(TunerNumberType n)
        {
            switch (n)
            {
                case TunerNumberType.eT1: return 1;
                case TunerNumberType.eT2: return 2;
                case TunerNumberType.eT3: return 3;
                case TunerNumberType.eT4: return 4;
            }
            throw new Exception("Invalid tuner #");
        }

        #region Cast between datatypes of different namespaces

        /// <summary>
        /// Name-based cast: ToString yields the member name and Enum.Parse looks that name up in
        /// the target enum, so the numeric values may differ between versions. A name the target
        /// lacks throws ArgumentException. An undefined numeric value, for example
        /// (ACURegisterNameType)99, prints as "99", which Enum.Parse accepts as a number and
        /// returns as 99 in the target without an error.
        /// </summary>
        static PRIVATE_.SELDERO_v2017_04.ACURegisterNameType cvt_v2017_04_(ACURegisterNameType registerName)
        {
            return (PRIVATE_.SELDERO_v2017_04.ACURegisterNameType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2017_04.ACURegisterNameType), registerName.ToString());
        }
        static PRIVATE_.SELDERO_v2016_05.ACURegisterNameType cvt_v2016_05_(ACURegisterNameType registerName)
        {
            return (PRIVATE_.SELDERO_v2016_05.ACURegisterNameType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2016_05.ACURegisterNameType), registerName.ToString());
        }
        static PRIVATE_.SELDERO_v2015_05.ACURegisterNameType cvt_v2015_05_(ACURegisterNameType registerName)
        {
            return (PRIVATE_.SELDERO_v2015_05.ACURegisterNameType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2015_05.ACURegisterNameType), registerName.ToString());
        }
        static PRIVATE_.SELDERO_v2014_07.ACURegisterNameType cvt_v2014_07_(ACURegisterNameType registerName)
        {
            return (PRIVATE_.SELDERO_v2014_07.ACURegisterNameType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2014_07.ACURegisterNameType), registerName.ToString());
        }

        /// <summary>
        /// CCU register names use the same name lookup across the same four versions, 2017_04 down
        /// to 2014_07.
        /// </summary>
        static PRIVATE_.SELDERO_v2017_04.CCURegisterNameType cvt_v2017_04_(CCURegisterNameType registerName)
        {
            return (PRIVATE_.SELDERO_v2017_04.CCURegisterNameType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2017_04.CCURegisterNameType), registerName.ToString());
        }
        static PRIVATE_.SELDERO_v2016_05.CCURegisterNameType cvt_v2016_05_(CCURegisterNameType registerName)
        {
            return (PRIVATE_.SELDERO_v2016_05.CCURegisterNameType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2016_05.CCURegisterNameType), registerName.ToString());
        }
        static PRIVATE_.SELDERO_v2015_05.CCURegisterNameType cvt_v2015_05_(CCURegisterNameType registerName)
        {
            return (PRIVATE_.SELDERO_v2015_05.CCURegisterNameType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2015_05.CCURegisterNameType), registerName.ToString());
        }
        static PRIVATE_.SELDERO_v2014_07.CCURegisterNameType cvt_v2014_07_(CCURegisterNameType registerName)
        {
            return (PRIVATE_.SELDERO_v2014_07.CCURegisterNameType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2014_07.CCURegisterNameType), registerName.ToString());
        }

        /// <summary>
        /// Controller-to-service direction for the toggle switch, for three versions. The overloads
        /// share one name per version and are picked by argument type.
        /// </summary>
        static PRIVATE_.SELDERO_v2017_04.ToggleSwitchType cvt_v2017_04_(ToggleSwitchType sw)
        {
            return (PRIVATE_.SELDERO_v2017_04.ToggleSwitchType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2017_04.ToggleSwitchType), sw.ToString());
        }
        static PRIVATE_.SELDERO_v2016_05.ToggleSwitchType cvt_v2016_05_(ToggleSwitchType sw)
        {
            return (PRIVATE_.SELDERO_v2016_05.ToggleSwitchType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2016_05.ToggleSwitchType), sw.ToString());
        }
        static PRIVATE_.SELDERO_v2015_05.ToggleSwitchType cvt_v2015_05_(ToggleSwitchType sw)
        {
            return (PRIVATE_.SELDERO_v2015_05.ToggleSwitchType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2015_05.ToggleSwitchType), sw.ToString());
        }

        /// <summary>
        /// Service-to-controller direction: the versioned member name is parsed into the
        /// controller's enum, so a name added only on the service side throws here.
        /// </summary>
        static ToggleSwitchType cvt_v2017_04_(PRIVATE_.SELDERO_v2017_04.ToggleSwitchType sw)
        {
            return (ToggleSwitchType)Enum.Parse(typeof(ToggleSwitchType), sw.ToString());
        }
        static ToggleSwitchType cvt_v2016_05_(PRIVATE_.SELDERO_v2016_05.ToggleSwitchType sw)
        {
            return (ToggleSwitchType)Enum.Parse(typeof(ToggleSwitchType), sw.ToString());
        }
        static ToggleSwitchType cvt_v2015_05_(PRIVATE_.SELDERO_v2015_05.ToggleSwitchType sw)
        {
            return (ToggleSwitchType)Enum.Parse(typeof(ToggleSwitchType), sw.ToString());
        }

        /// <summary>
        /// Toggle state, controller to service, by member name.
        /// </summary>
        static PRIVATE_.SELDERO_v2017_04.ToggleStateType cvt_v2017_04_(ToggleStateType st)
        {
            return (PRIVATE_.SELDERO_v2017_04.ToggleStateType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2017_04.ToggleStateType), st.ToString());
        }
        static PRIVATE_.SELDERO_v2016_05.ToggleStateType cvt_v2016_05_(ToggleStateType st)
        {
            return (PRIVATE_.SELDERO_v2016_05.ToggleStateType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2016_05.ToggleStateType), st.ToString());
        }
        static PRIVATE_.SELDERO_v2015_05.ToggleStateType cvt_v2015_05_(ToggleStateType st)
        {
            return (PRIVATE_.SELDERO_v2015_05.ToggleStateType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2015_05.ToggleStateType), st.ToString());
        }

        /// <summary>
        /// Toggle state, service to controller, by member name.
        /// </summary>
        static ToggleStateType cvt_v2017_04_(PRIVATE_.SELDERO_v2017_04.ToggleStateType st)
        {
            return (ToggleStateType)Enum.Parse(typeof(ToggleStateType), st.ToString());
        }
        static ToggleStateType cvt_v2016_05_(PRIVATE_.SELDERO_v2016_05.ToggleStateType st)
        {
            return (ToggleStateType)Enum.Parse(typeof(ToggleStateType), st.ToString());
        }
        static ToggleStateType cvt_v2015_05_(PRIVATE_.SELDERO_v2015_05.ToggleStateType st)
        {
            return (ToggleStateType)Enum.Parse(typeof(ToggleStateType), st.ToString());
        }



        /// <summary>
        /// These Volume converters are the ones the two persistence methods above call for each
        /// request.
        /// </summary>
        static PRIVATE_.SELDERO_v2017_04.VolumeIDType cvt_v2017_04_(VolumeIDType st)
        {
            return (PRIVATE_.SELDERO_v2017_04.VolumeIDType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2017_04.VolumeIDType), st.ToString());
        }
        static PRIVATE_.SELDERO_v2016_05.VolumeIDType cvt_v2016_05_(VolumeIDType st)
        {
            return (PRIVATE_.SELDERO_v2016_05.VolumeIDType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2016_05.VolumeIDType), st.ToString());
        }
        static PRIVATE_.SELDERO_v2015_05.VolumeIDType cvt_v2015_05_(VolumeIDType st)
        {
            return (PRIVATE_.SELDERO_v2015_05.VolumeIDType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2015_05.VolumeIDType), st.ToString());
        }

        /// <summary>
        /// Reverse Volume mapping, service to controller, by member name.
        /// </summary>
        static VolumeIDType cvt_v2017_04_(PRIVATE_.SELDERO_v2017_04.VolumeIDType st)
        {
            return (VolumeIDType)Enum.Parse(typeof(VolumeIDType), st.ToString());
        }
        static VolumeIDType cvt_v2016_05_(PRIVATE_.SELDERO_v2016_05.VolumeIDType st)
        {
            return (VolumeIDType)Enum.Parse(typeof(VolumeIDType), st.ToString());
        }
        static VolumeIDType cvt_v2015_05_(PRIVATE_.SELDERO_v2015_05.VolumeIDType st)
        {
            return (VolumeIDType)Enum.Parse(typeof(VolumeIDType), st.ToString());
        }

        /// <summary>
        /// Transfer encoding, controller to service, by member name, for three versions.
        /// </summary>
        static PRIVATE_.SELDERO_v2017_04.TransferEncodingType cvt_v2017_04_(TransferEncodingType st)
        {
            return (PRIVATE_.SELDERO_v2017_04.TransferEncodingType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2017_04.TransferEncodingType), st.ToString());
        }
        static PRIVATE_.SELDERO_v2016_05.TransferEncodingType cvt_v2016_05_(TransferEncodingType st)
        {
            return (PRIVATE_.SELDERO_v2016_05.TransferEncodingType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2016_05.TransferEncodingType), st.ToString());
        }
        static PRIVATE_.SELDERO_v2015_05.TransferEncodingType cvt_v2015_05_(TransferEncodingType st)
        {
            return (PRIVATE_.SELDERO_v2015_05.TransferEncodingType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2015_05.TransferEncodingType), st.ToString());
        }

        /// <summary>
        /// Transfer encoding, service to controller, by member name.
        /// </summary>
        static TransferEncodingType cvt_v2017_04_(PRIVATE_.SELDERO_v2017_04.TransferEncodingType st)
        {
            return (TransferEncodingType)Enum.Parse(typeof(TransferEncodingType), st.ToString());
        }
        static TransferEncodingType cvt_v2016_05_(PRIVATE_.SELDERO_v2016_05.TransferEncodingType st)
        {
            return (TransferEncodingType)Enum.Parse(typeof(TransferEncodingType), st.ToString());
        }
        static TransferEncodingType cvt_v2015_05_(PRIVATE_.SELDERO_v2015_05.TransferEncodingType st)
        {
            return (TransferEncodingType)Enum.Parse(typeof(TransferEncodingType), st.ToString());
        }

        /// <summary>
        /// Builds one pair object per dictionary entry and returns an array, so an empty dictionary
        /// gives an empty array rather than null. A null dictionary throws NullReferenceException
        /// in the foreach. The key and value strings are assigned as references, not copied.
        /// </summary>
        private static PRIVATE_.SELDERO_v2017_04.PersistenceScanAuxDataTypeKeyValuePair[] cvt_To_SELDERO_v2017_04_(Dictionary<string, string> auxData)
        {
            List<PRIVATE_.SELDERO_v2017_04.PersistenceScanAuxDataTypeKeyValuePair> _res = new List<PRIVATE_.SELDERO_v2017_04.PersistenceScanAuxDataTypeKeyValuePair>();
            foreach (KeyValuePair<string, string> kv in auxData)
            {
                PRIVATE_.SELDERO_v2017_04.PersistenceScanAuxDataTypeKeyValuePair _e = new PRIVATE_.SELDERO_v2017_04.PersistenceScanAuxDataTypeKeyValuePair();
                _e.Key = kv.Key;
                _e.Value = kv.Value;
                _res.Add(_e);
            }
            return _res.ToArray();
        }
        /// <summary>
        /// Same flattening for the 2016_05 pair type.
        /// </summary>
        private static PRIVATE_.SELDERO_v2016_05.PersistenceScanAuxDataTypeKeyValuePair[] cvt_To_SELDERO_v2016_05_(Dictionary<string, string> auxData)
        {
            List<PRIVATE_.SELDERO_v2016_05.PersistenceScanAuxDataTypeKeyValuePair> _res = new List<PRIVATE_.SELDERO_v2016_05.PersistenceScanAuxDataTypeKeyValuePair>();
            foreach (KeyValuePair<string, string> kv in auxData)
            {
                PRIVATE_.SELDERO_v2016_05.PersistenceScanAuxDataTypeKeyValuePair _e = new PRIVATE_.SELDERO_v2016_05.PersistenceScanAuxDataTypeKeyValuePair();
                _e.Key = kv.Key;
                _e.Value = kv.Value;
                _res.Add(_e);
            }
            return _res.ToArray();
        }
        /// <summary>
        /// Same flattening for the 2015_05 pair type.
        /// </summary>
        private static PRIVATE_.SELDERO_v2015_05.PersistenceScanAuxDataTypeKeyValuePair[] cvt_To_SELDERO_v2015_05_(Dictionary<string, string> auxData)
        {
            List<PRIVATE_.SELDERO_v2015_05.PersistenceScanAuxDataTypeKeyValuePair> _res = new List<PRIVATE_.SELDERO_v2015_05.PersistenceScanAuxDataTypeKeyValuePair>();
            foreach (KeyValuePair<string, string> kv in auxData)
            {
                PRIVATE_.SELDERO_v2015_05.PersistenceScanAuxDataTypeKeyValuePair _e = new PRIVATE_.SELDERO_v2015_05.PersistenceScanAuxDataTypeKeyValuePair();
                _e.Key = kv.Key;
                _e.Value = kv.Value;
                _res.Add(_e);
            }
            return _res.ToArray();
        }

        /// <summary>
        /// The reverse of the flattening. Dictionary.Add throws ArgumentException on a repeated
        /// key, so an array with two pairs both keyed "a" fails rather than keeping the last value.
        /// A null key throws ArgumentNullException, and a null array fails in the foreach.
        /// </summary>
        static Dictionary<string, string> cvt_(PRIVATE_.SELDERO_v2017_04.PersistenceScanAuxDataTypeKeyValuePair[] auxData)
        {
            Dictionary<string, string> _res = new Dictionary<string, string>();
            foreach (PRIVATE_.SELDERO_v2017_04.PersistenceScanAuxDataTypeKeyValuePair kv in auxData)
                _res.Add(kv.Key, kv.Value);
            return _res;
        }
        /// <summary>
        /// Same rebuild from the 2016_05 pair array, with the same duplicate-key and null rules.
        /// </summary>
        static Dictionary<string, string> cvt_(PRIVATE_.SELDERO_v2016_05.PersistenceScanAuxDataTypeKeyValuePair[] auxData)
        {
            Dictionary<string, string> _res = new Dictionary<string, string>();
            foreach (PRIVATE_.SELDERO_v2016_05.PersistenceScanAuxDataTypeKeyValuePair kv in auxData)
                _res.Add(kv.Key, kv.Value);
            return _res;
        }
        /// <summary>
        /// Same rebuild from the 2015_05 pair array.
        /// </summary>
        static Dictionary<string, string> cvt_(PRIVATE_.SELDERO_v2015_05.PersistenceScanAuxDataTypeKeyValuePair[] auxData)
        {
            Dictionary<string, string> _res = new Dictionary<string, string>();
            foreach (PRIVATE_.SELDERO_v2015_05.PersistenceScanAuxDataTypeKeyValuePair kv in auxData)
                _res.Add(kv.Key, kv.Value);
            return _res;
        }




        /// <summary>
        /// Scan kind, controller to service, by member name. These overloads carry the
        /// cvt_To_SELDERO_ prefix, as the aux-data converters do.
        /// </summary>
        static PRIVATE_.SELDERO_v2017_04.ScanKindType cvt_To_SELDERO_v2017_04_(ScanKindType sk)
        {
            return (PRIVATE_.SELDERO_v2017_04.ScanKindType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2017_04.ScanKindType), sk.ToString());
        }
        static PRIVATE_.SELDERO_v2016_05.ScanKindType cvt_To_SELDERO_v2016_05_(ScanKindType sk)
        {
            return (PRIVATE_.SELDERO_v2016_05.ScanKindType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2016_05.ScanKindType), sk.ToString());
        }
        static PRIVATE_.SELDERO_v2015_05.ScanKindType cvt_To_SELDERO_v2015_05_(ScanKindType sk)
        {
            return (PRIVATE_.SELDERO_v2015_05.ScanKindType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2015_05.ScanKindType), sk.ToString());
        }
        /// <summary>
        /// Scan kind, service to controller. All three overloads are named cvt_ and are told apart
        /// only by the namespace of the parameter type.
        /// </summary>
        static ScanKindType cvt_(PRIVATE_.SELDERO_v2017_04.ScanKindType sk)
        {
            return (ScanKindType)Enum.Parse(typeof(ScanKindType), sk.ToString());
        }
        static ScanKindType cvt_(PRIVATE_.SELDERO_v2016_05.ScanKindType sk)
        {
            return (ScanKindType)Enum.Parse(typeof(ScanKindType), sk.ToString());
        }
        static ScanKindType cvt_(PRIVATE_.SELDERO_v2015_05.ScanKindType sk)
        {
            return (ScanKindType)Enum.Parse(typeof(ScanKindType), sk.ToString());
        }

        /// <summary>
        /// An explicit two-way switch instead of a name lookup, so it cannot throw: LaserOff maps
        /// to LaserOff, and every other value, LaserOn or an undefined number alike, maps to
        /// LaserOn.
        /// </summary>
        static PRIVATE_.SELDERO_v2017_04.LaserOnOffTransitionType cvt_From_LaserOnOffTransitionType_SELDERO_v2017_04_(LaserOnOffTransitionType l)
        {
            switch (l)
            {
                case LaserOnOffTransitionType.LaserOff: return PRIVATE_.SELDERO_v2017_04.LaserOnOffTransitionType.LaserOff;
                default:
                    return PRIVATE_.SELDERO_v2017_04.LaserOnOffTransitionType.LaserOn;
            }
        }
        /// <summary>
        /// Same LaserOff-or-else-LaserOn mapping for 2016_05.
        /// </summary>
        static PRIVATE_.SELDERO_v2016_05.LaserOnOffTransitionType cvt_From_LaserOnOffTransitionType_SELDERO_v2016_05_(LaserOnOffTransitionType l)
        {
            switch (l)
            {
                case LaserOnOffTransitionType.LaserOff: return PRIVATE_.SELDERO_v2016_05.LaserOnOffTransitionType.LaserOff;
                default:
                    return PRIVATE_.SELDERO_v2016_05.LaserOnOffTransitionType.LaserOn;
            }
        }
        /// <summary>
        /// Same mapping for 2015_05.
        /// </summary>
        static PRIVATE_.SELDERO_v2015_05.LaserOnOffTransitionType cvt_From_LaserOnOffTransitionType_SELDERO_v2015_05_(LaserOnOffTransitionType l)
        {
            switch (l)
            {
                case LaserOnOffTransitionType.LaserOff: return PRIVATE_.SELDERO_v2015_05.LaserOnOffTransitionType.LaserOff;
                default:
                    return PRIVATE_.SELDERO_v2015_05.LaserOnOffTransitionType.LaserOn;
            }
        }
        /// <summary>
        /// Same mapping for 2014_07.
        /// </summary>
        static PRIVATE_.SELDERO_v2014_07.LaserOnOffTransitionType cvt_From_LaserOnOffTransitionType_SELDERO_v2014_07_(LaserOnOffTransitionType l)
        {
            switch (l)
            {
                case LaserOnOffTransitionType.LaserOff: return PRIVATE_.SELDERO_v2014_07.LaserOnOffTransitionType.LaserOff;
                default:
                    return PRIVATE_.SELDERO_v2014_07.LaserOnOffTransitionType.LaserOn;
            }
        }

        /// <summary>
        /// The same two-way mapping, but the target is the IXROTOR_15 enum
        /// LaserTuneStepTypeMoveDuringTransition, whose type name differs while its member names
        /// match.
        /// </summary>
        static PRIVATE_.IXROTOR_15_v2014_04.LaserTuneStepTypeMoveDuringTransition cvt_From_LaserOnOffTransitionType_IXROTOR_15_v2014_04_(LaserOnOffTransitionType l)
        {
            switch (l)
            {
                case LaserOnOffTransitionType.LaserOff: return PRIVATE_.IXROTOR_15_v2014_04.LaserTuneStepTypeMoveDuringTransition.LaserOff;
                default:
                    return PRIVATE_.IXROTOR_15_v2014_04.LaserTuneStepTypeMoveDuringTransition.LaserOn;
            }
        }


        /// <summary>
        /// Alarm, controller to IXROTOR_15, by member name.
        /// </summary>
        static PRIVATE_.IXROTOR_15_v2014_04.AlarmType cvtAlarmTo_IXROTOR_15_v2014_04_(AlarmType a)
        {
            return (PRIVATE_.IXROTOR_15_v2014_04.AlarmType)Enum.Parse(typeof(PRIVATE_.IXROTOR_15_v2014_04.AlarmType), a.ToString());
        }

        /// <summary>
        /// Alarm, service to controller, with one overload per namespace, five in all, chosen by
        /// parameter type. A service-side alarm name the controller enum lacks throws
        /// ArgumentException.
        /// </summary>
        static AlarmType cvtAlarmFrom_SELDERO_vX_(PRIVATE_.SELDERO_v2017_04.AlarmType a)
        {
            return (AlarmType)Enum.Parse(typeof(AlarmType), a.ToString());
        }
        static AlarmType cvtAlarmFrom_SELDERO_vX_(PRIVATE_.SELDERO_v2016_05.AlarmType a)
        {
            return (AlarmType)Enum.Parse(typeof(AlarmType), a.ToString());
        }
        static AlarmType cvtAlarmFrom_SELDERO_vX_(PRIVATE_.SELDERO_v2015_05.AlarmType a)
        {
            return (AlarmType)Enum.Parse(typeof(AlarmType), a.ToString());
        }
        static AlarmType cvtAlarmFrom_SELDERO_vX_(PRIVATE_.SELDERO_v2014_07.AlarmType a)
        {
            return (AlarmType)Enum.Parse(typeof(AlarmType), a.ToString());
        }
        static AlarmType cvtAlarmFrom_SELDERO_vX_(PRIVATE_.IXROTOR_15_v2014_04.AlarmType a)
        {
            return (AlarmType)Enum.Parse(typeof(AlarmType), a.ToString());
        }

        /// <summary>
        /// Alarm, controller to each SELDERO version, by member name.
        /// </summary>
        static PRIVATE_.SELDERO_v2017_04.AlarmType cvtAlarmTo_SELDERO_v2017_04_(AlarmType a)
        {
            return (PRIVATE_.SELDERO_v2017_04.AlarmType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2017_04.AlarmType), a.ToString());
        }
        static PRIVATE_.SELDERO_v2016_05.AlarmType cvtAlarmTo_SELDERO_v2016_05_(AlarmType a)
        {
            return (PRIVATE_.SELDERO_v2016_05.AlarmType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2016_05.AlarmType), a.ToString());
        }
        static PRIVATE_.SELDERO_v2015_05.AlarmType cvtAlarmTo_SELDERO_v2015_05_(AlarmType a)
        {
            return (PRIVATE_.SELDERO_v2015_05.AlarmType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2015_05.AlarmType), a.ToString());
        }
        static PRIVATE_.SELDERO_v2014_07.AlarmType cvtAlarmTo_SELDERO_v2014_07_(AlarmType a)
        {
            return (PRIVATE_.SELDERO_v2014_07.AlarmType)Enum.Parse(typeof(PRIVATE_.SELDERO_v2014_07.AlarmType), a.ToString());
        }


        /// <summary>
        /// Each measurement goes into the spectrum through SpectrumType.Add, with the wave number
        /// as key and the intensity as value, in array order. A null array fails in the foreach; an
        /// empty one gives an empty spectrum.
        /// </summary>
        static Block.Common.SpectrumType cvt_(PRIVATE_.SELDERO_v2017_04.SpectrumTypeMeasurement[] measurements)
        {
            Block.Common.SpectrumType _res = new Block.Common.SpectrumType();
            foreach (PRIVATE_.SELDERO_v2017_04.SpectrumTypeMeasurement m in measurements)
            {
                _res.Add(m.waveNumber, m.intensity);
            }
            return _res;
        }

        /// <summary>
        /// Same spectrum build from the 2016_05 measurements.
        /// </summary>
        static Block.Common.SpectrumType cvt_(PRIVATE_.SELDERO_v2016_05.SpectrumTypeMeasurement[] measurements)
        {
            Block.Common.SpectrumType _res = new Block.Common.SpectrumType();
            foreach (PRIVATE_.SELDERO_v2016_05.SpectrumTypeMeasurement m in measurements)
            {
                _res.Add(m.waveNumber, m.intensity);
            }
            return _res;
        }

        /// <summary>
        /// Same spectrum build from the 2015_05 measurements.
        /// </summary>
        static Block.Common.SpectrumType cvt_(PRIVATE_.SELDERO_v2015_05.SpectrumTypeMeasurement[] measurements)
        {
            Block.Common.SpectrumType _res = new Block.Common.SpectrumType();
            foreach (PRIVATE_.SELDERO_v2015_05.SpectrumTypeMeasurement m in measurements)
            {
                _res.Add(m.waveNumber, m.intensity);
            }
            return _res;
        }

        /// <summary>
        /// Same spectrum build from the 2014_07 measurements.
        /// </summary>
        static Block.Common.SpectrumType cvt_(PRIVATE_.SELDERO_v2014_07.SpectrumTypeMeasurement[] measurements)
        {
            Block.Common.SpectrumType _res = new Block.Common.SpectrumType();
            foreach (PRIVATE_.SELDERO_v2014_07.SpectrumTypeMeasurement m in measurements)
            {
                _res.Add(m.waveNumber, m.intensity);
            }
            return _res;
        }

        /// <summary>
        /// Same spectrum build from the IXROTOR_15 measurements.
        /// </summary>
        static Block.Common.SpectrumType cvt_(PRIVATE_.IXROTOR_15_v2014_04.SpectrumTypeMeasurement[] measurements)
        {
            Block.Common.SpectrumType _res = new Block.Common.SpectrumType();
            foreach (PRIVATE_.IXROTOR_15_v2014_04.SpectrumTypeMeasurement m in measurements)
            {
                _res.Add(m.waveNumber, m.intensity);
            }
            return _res;
        }


        /// <summary>
        /// The reverse of cvt_. The spectrum is enumerated as wave-number/intensity pairs, and each
        /// pair becomes one measurement in enumeration order. For example, the pairs (1000, 0.5)
        /// and (1200, 0.8) give a two-element array with those values.
        /// </summary>
        static PRIVATE_.SELDERO_v2017_04.SpectrumTypeMeasurement[] cvt_To_v2017_04_SpectrumTypeMeasurements_(Block.Common.SpectrumType s)
        {
            System.Collections.Generic.List<PRIVATE_.SELDERO_v2017_04.SpectrumTypeMeasurement> _result = new System.Collections.Generic.List<PRIVATE_.SELDERO_v2017_04.SpectrumTypeMeasurement>();
            foreach (KeyValuePair<double, double> kv in  s)
            {
                PRIVATE_.SELDERO_v2017_04.SpectrumTypeMeasurement m = new PRIVATE_.SELDERO_v2017_04.SpectrumTypeMeasurement();
                m.waveNumber = kv.Key;
                m.intensity = kv.Value;
                _result.Add(m);
            }
            return _result.ToArray();
        }

        /// <summary>
        /// Same flattening into the 2016_05 measurement type.
        /// </summary>
        static PRIVATE_.SELDERO_v2016_05.SpectrumTypeMeasurement[] cvt_To_v2016_05_SpectrumTypeMeasurements_(Block.Common.SpectrumType s)
        {
            System.Collections.Generic.List<PRIVATE_.SELDERO_v2016_05.SpectrumTypeMeasurement> _result = new System.Collections.Generic.List<PRIVATE_.SELDERO_v2016_05.SpectrumTypeMeasurement>();
            foreach (KeyValuePair<double, double> kv in s)
            {
                PRIVATE_.SELDERO_v2016_05.SpectrumTypeMeasurement m = new PRIVATE_.SELDERO_v2016_05.SpectrumTypeMeasurement();
                m.waveNumber = kv.Key;
                m.intensity = kv.Value;
                _result.Add(m);
            }
            return _result.ToArray();
        }
        #endregion
    }
}
