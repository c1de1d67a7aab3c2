/*
 * Forwards device calls from Proxy to one of several versioned clients held in this class's
 * fields, trying the newest version first. For scan persistence the order is 2017_04, then
 * 2016_05, then 2015_05; app configuration has only 2017_04 and 2016_05 branches. Each method
 * copies its arguments into that version's request type, setting a value only when the caller
 * supplied it and raising the matching Specified flag for optional value types. It then sends the
 * request and maps the reply back into the caller-facing types. Only the first non-null client is
 * used, and with none set every method ends in NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Block.Common;

using PRIVATE_;



namespace Block.SELDERO.Controller
{
    /// <summary>
    /// A thin proxy for the device
    /// </summary>
    public partial class Proxy
    : IBasicPersistence,
    IConfiguration,
    IDeciceManagement,
    ILaserOperation,
    ILowLevelHardwareAccess,
    IManufacturing,
    IScanPersistence
    {

        /// <summary>
        /// Pushes one app's configuration, and optionally a tar file, through the manufacturing
        /// client. Both branches build the same request shape in their own version's types. Each
        /// sends it with the request from mkHttpReqForAuthHack_ applied to that one call.
        /// </summary>
        public void UpdateAppConfiguration(AppConfigurationType App, byte[] TarFile)
        {
            // Checked before any client is chosen, so a missing AppShortName fails with a plain
            // Exception even when no manufacturing client is set. A null App itself fails here
            // with NullReferenceException when the property is read.
            if (App.AppShortName == null)
                throw new Exception("AppShortName required argument");
            // The 2017_04 client wins whenever it is set, even if the 2016_05 client is set too;
            // the branches never combine.
            if (manufacturingClient_2017_04_ != null)
            {
                var req = new PRIVATE_.SELDERO_v2017_04.UpdateAppConfiguration();

                req.App = new PRIVATE_.SELDERO_v2017_04.AppConfigurationType();
                // Optional text fields are copied only when non-null, so a null leaves the new
                // request object's default in place.
                if (App.AppDisplayName != null)
                    req.App.AppDisplayName = App.AppDisplayName;
                req.App.AppShortName = App.AppShortName;
                // Enabled is nullable here, but on the request it is a plain value with a separate
                // Specified flag. Following the XmlSerializer convention, only a raised flag makes
                // the value go out, so a null Enabled leaves the element out rather than sending
                // false.
                if (App.Enabled != null)
                {
                    req.App.Enabled = App.Enabled ?? false;
                    req.App.EnabledSpecified = true;
                }
                // Each key/value pair becomes one feature entry, in the order the collection
                // enumerates. An empty collection yields an empty array, while a null one leaves
                // Features unset.
                if (App.Features != null)
                {
                    var list = new List<PRIVATE_.SELDERO_v2017_04.AppConfigurationTypeFeature>();
                    foreach (var pair in App.Features)
                        list.Add(new PRIVATE_.SELDERO_v2017_04.AppConfigurationTypeFeature { Key = pair.Key, Value = pair.Value });
                    req.App.Features = list.ToArray();
                }
                if (App.HTMLRoot != null)
                    req.App.HTMLRoot = App.HTMLRoot;
                // Once the LocalService object is present, both of its members are copied as
                // given, nulls included.
                if (App.LocalService != null)
                {
                    req.App.LocalService = new PRIVATE_.SELDERO_v2017_04.AppConfigurationTypeLocalService();
                    req.App.LocalService.SystemDServiceFileTemplate = App.LocalService.SystemDServiceFileTemplate;
                    req.App.LocalService.WSPortNumber = App.LocalService.WSPortNumber;
                }
                // A null TarFile sends the request without an archive; a non-null array is
                // assigned by reference, not copied.
                if (TarFile != null)
                    req.TarFile = TarFile;
                // This request is built outside the scope but must be applied inside it and before
                // the service call, since only calls made within the scope see the context it sets
                // up.
                var _tt2 = mkHttpReqForAuthHack_();
                // OperationContextScope makes a fresh operation context current for this channel
                // until it is disposed. Whatever applyHttpRequestForAuthHack_ attaches therefore
                // travels with this call and not with later calls on the same client.
                using (new OperationContextScope(manufacturingClient_2017_04_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(_tt2);
                    manufacturingClient_2017_04_.UpdateAppConfiguration(req);
                }
            }
            else if (manufacturingClient_2016_05_ != null)
            {
                // Same mapping as the 2017_04 branch, built from the 2016_05 types. The two
                // request types are distinct and share no code, so a change to one branch has to
                // be mirrored in the other.
                var req = new PRIVATE_.SELDERO_v2016_05.UpdateAppConfiguration();

                req.App = new PRIVATE_.SELDERO_v2016_05.AppConfigurationType();
                if (App.AppDisplayName != null)
                    req.App.AppDisplayName = App.AppDisplayName;
                req.App.AppShortName = App.AppShortName;
                if (App.Enabled != null)
                {
                    req.App.Enabled = App.Enabled ?? false;
                    req.App.EnabledSpecified = true;
                }
                if (App.Features != null)
                {
                    var list = new List<PRIVATE_.SELDERO_v2016_05.AppConfigurationTypeFeature>();
                    foreach (var pair in App.Features)
                        list.Add(new PRIVATE_.SELDERO_v2016_05.AppConfigurationTypeFeature { Key = pair.Key, Value = pair.Value });
                    req.App.Features = list.ToArray();
                }
                if (App.HTMLRoot != null)
                    req.App.HTMLRoot = App.HTMLRoot;
                if (App.LocalService != null)
                {
                    req.App.LocalService = new PRIVATE_.SELDERO_v2016_05.AppConfigurationTypeLocalService();
                    req.App.LocalService.SystemDServiceFileTemplate = App.LocalService.SystemDServiceFileTemplate;
                    req.App.LocalService.WSPortNumber = App.LocalService.WSPortNumber;
                }
                if (TarFile != null)
                    req.TarFile = TarFile;
                var _tt99 = mkHttpReqForAuthHack_();
                using (new OperationContextScope(manufacturingClient_2016_05_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(_tt99);
                    manufacturingClient_2016_05_.UpdateAppConfiguration(req);
                }
            }
            else
                throw new NotSupportedException("Not supported with this device");

        }


        /// <summary>
        /// Stores one scan in the given volume and folder and returns the ScanID from the reply.
        /// Volume, Folder, both times and the raw spectrum are always sent. Label, kind, aux data
        /// and the Background and Reference values are optional and are sent only when supplied.
        /// </summary>
        public UInt32 ScanPersistenceAdd(VolumeIDType Volume, String Folder, DateTime ScanStart, DateTime ScanEnd, String ScanLabel, ScanKindType? scanKind, SpectrumType rawSpectrum,
        Dictionary<String, String> AuxData, UInt32? Background = null, UInt32? Reference = null)
        {
            // Versions are tried newest first; the first non-null scan persistence client handles
            // the whole call.
            if (scanPersistenceClient_2017_04_ != null)
            {
                var req = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceAdd();

                // Each version has its own cvt helper for the volume ID, and the converted value
                // is only usable with the matching client's request type.
                req.Volume = cvt_v2017_04_(Volume);

                req.Folder = Folder;

                req.ScanStart = ScanStart;
                req.ScanEnd = ScanEnd;
                if (ScanLabel != null)
                    req.ScanLabel = ScanLabel;
                // ScanKind is a value type on the request, so its Specified flag must be raised
                // alongside it. With scanKind null, the kind is left out entirely.
                if (scanKind != null)
                {
                    req.ScanKind = cvt_To_SELDERO_v2017_04_(scanKind.Value);
                    req.ScanKindSpecified = true;
                }
                // Unlike the optional fields around it, rawSpectrum is converted unconditionally.
                req.RawSpectrum = cvt_To_v2017_04_SpectrumTypeMeasurements_(rawSpectrum);
                if (AuxData != null)
                    req.AuxData = cvt_To_SELDERO_v2017_04_(AuxData);

                // Each of these optional UInt32 values is sent only when it has a value, with its
                // flag raised. Passing 0 therefore sends 0, while passing null sends nothing.
                if (Background != null)
                {
                    req.Background = Background.Value;
                    req.BackgroundSpecified = true;
                }
                if (Reference != null)
                {
                    req.Reference = Reference.Value;
                    req.ReferenceSpecified = true;
                }
                // Only the ScanID of the reply is passed back to the caller.
                return scanPersistenceClient_2017_04_.ScanPersistenceAdd(req).ScanID;
            }
            else if (scanPersistenceClient_2016_05_ != null)
            {
                // Reached only when the 2017_04 scan persistence client is null; it builds the
                // same request from the 2016_05 types.
                var req = new PRIVATE_.SELDERO_v2016_05.ScanPersistenceAdd();

                req.Volume = cvt_v2016_05_(Volume);

                req.Folder = Folder;

                req.ScanStart = ScanStart;
                req.ScanEnd = ScanEnd;
                if (ScanLabel != null)
                    req.ScanLabel = ScanLabel;
                if (scanKind != null)
                {
                    req.ScanKind = cvt_To_SELDERO_v2016_05_(scanKind.Value);
                    req.ScanKindSpecified = true;
                }
                req.RawSpectrum = cvt_To_v2016_05_SpectrumTypeMeasurements_(rawSpectrum);
                if (AuxData != null)
                    req.AuxData = cvt_To_SELDERO_v2016_05_(AuxData);

                if (Background != null)
                {
                    req.Background = Background.Value;
                    req.BackgroundSpecified = true;
                }
                if (Reference != null)
                {
                    req.Reference = Reference.Value;
                    req.ReferenceSpecified = true;
                }
                return scanPersistenceClient_2016_05_.ScanPersistenceAdd(req).ScanID;
            }
            else if (scanPersistenceClient_2015_05_ != null)
            {
                // Oldest branch, reached only when both newer scan persistence clients are null.
                var req = new PRIVATE_.SELDERO_v2015_05.ScanPersistenceAdd();

                req.Volume = cvt_v2015_05_(Volume);

                req.Folder = Folder;

                req.ScanStart = ScanStart;
                req.ScanEnd = ScanEnd;
                if (ScanLabel != null)
                    req.ScanLabel = ScanLabel;
                if (scanKind != null)
                {
                    req.ScanKind = cvt_To_SELDERO_v2015_05_(scanKind.Value);
                    req.ScanKindSpecified = true;
                }
                req.RawSpectrum = cvt_To_v2015_05_SpectrumTypeMeasurements_(rawSpectrum);
                if (AuxData != null)
                    req.AuxData = cvt_To_SELDERO_v2015_05_(AuxData);

                if (Background != null)
                {
                    req.Background = Background.Value;
                    req.BackgroundSpecified = true;
                }
                if (Reference != null)
                {
                    req.Reference = Reference.Value;
                    req.ReferenceSpecified = true;
                }
                return scanPersistenceClient_2015_05_.ScanPersistenceAdd(req).ScanID;
            }
            else
                throw new NotSupportedException("Not supported with this device");

        }

        /// <summary>
        /// Clears scans in a folder, optionally narrowed by a lower and an upper ScanID. Each bound
        /// is sent only when given, so a null bound is simply omitted from the request.
        /// </summary>
        public void ScanPersistenceClear(VolumeIDType Volume, String Folder, UInt32? lowerBound, UInt32? upperBound)
        {
            // Same newest-first dispatch as the other scan persistence methods.
            if (scanPersistenceClient_2017_04_ != null)
            {
                var req = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceClear();

                req.Volume = cvt_v2017_04_(Volume);

                req.Folder = Folder;

                if (lowerBound != null)
                {
                    // Example: lowerBound 10 with upperBound null sends only LowerBound_ScanID =
                    // 10 with its flag raised.
                    req.LowerBound_ScanID = lowerBound.Value;
                    req.LowerBound_ScanIDSpecified = true;
                }
                if (upperBound != null)
                {
                    req.UpperBound_ScanID = upperBound.Value;
                    req.UpperBound_ScanIDSpecified = true;
                }
                // The call's return value, if any, is not used; the method returns right after it.
                scanPersistenceClient_2017_04_.ScanPersistenceClear(req);
                return ;
            }
            else if (scanPersistenceClient_2016_05_ != null)
            {
                var req = new PRIVATE_.SELDERO_v2016_05.ScanPersistenceClear();

                req.Volume = cvt_v2016_05_(Volume);

                req.Folder = Folder;

                if (lowerBound != null)
                {
                    req.LowerBound_ScanID = lowerBound.Value;
                    req.LowerBound_ScanIDSpecified = true;
                }
                if (upperBound != null)
                {
                    req.UpperBound_ScanID = upperBound.Value;
                    req.UpperBound_ScanIDSpecified = true;
                }
                scanPersistenceClient_2016_05_.ScanPersistenceClear(req);
                return ;
            }
            else if (scanPersistenceClient_2015_05_ != null)
            {
                var req = new PRIVATE_.SELDERO_v2015_05.ScanPersistenceClear();

                req.Volume = cvt_v2015_05_(Volume);

                req.Folder = Folder;

                if (lowerBound != null)
                {
                    req.LowerBound_ScanID = lowerBound.Value;
                    req.LowerBound_ScanIDSpecified = true;
                }
                if (upperBound != null)
                {
                    req.UpperBound_ScanID = upperBound.Value;
                    req.UpperBound_ScanIDSpecified = true;
                }
                scanPersistenceClient_2015_05_.ScanPersistenceClear(req);
                return ;
            }
            else
                throw new NotSupportedException("Not supported with this device");

        }

        /// <summary>
        /// Fetches aux data for the listed scans, limited to the given keys. The scanIDs and
        /// auxKeys arrays are handed to the request as they are. Each reply item becomes an
        /// AuxScanResult carrying its ScanID and end time, with its aux data converted by cvt_, in
        /// the reply's order.
        /// </summary>
        public AuxScanResult[] ScanPersistenceGetAuxScanData(VolumeIDType Volume, String Folder, UInt32[] scanIDs, String[] auxKeys)
        {
            if (scanPersistenceClient_2017_04_ != null)
            {
                var req = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetAuxScanData();

                req.Volume = cvt_v2017_04_(Volume);

                req.Folder = Folder;

                req.ScanID = scanIDs;
                req.ScanKeys = auxKeys;
                // Results are gathered in a list and returned as an array, so an empty reply gives
                // an empty array rather than null.
                var list = new List<AuxScanResult>();
                foreach (var item in scanPersistenceClient_2017_04_.ScanPersistenceGetAuxScanData(req))
                {
                    var val = new AuxScanResult();
                    val.ScanID = item.ScanID;
                    val.ScanEndTime = item.ScanEndTime;
                    val.AuxData = cvt_(item.AuxData);
                    list.Add(val);
                }
                return list.ToArray();
            }
            else if (scanPersistenceClient_2016_05_ != null)
            {
                var req = new PRIVATE_.SELDERO_v2016_05.ScanPersistenceGetAuxScanData();

                req.Volume = cvt_v2016_05_(Volume);

                req.Folder = Folder;

                req.ScanID = scanIDs;
                req.ScanKeys = auxKeys;
                var list = new List<AuxScanResult>();
                foreach (var item in scanPersistenceClient_2016_05_.ScanPersistenceGetAuxScanData(req))
                {
                    var val = new AuxScanResult();
                    val.ScanID = item.ScanID;
                    val.ScanEndTime = item.ScanEndTime;
                    val.AuxData = cvt_(item.AuxData);
                    list.Add(val);
                }
                return list.ToArray();
            }
            else if (scanPersistenceClient_2015_05_ != null)
            {
                var req = new PRIVATE_.SELDERO_v2015_05.ScanPersistenceGetAuxScanData();

                req.Volume = cvt_v2015_05_(Volume);

                req.Folder = Folder;

                req.ScanID = scanIDs;
                req.ScanKeys = auxKeys;
                var list = new List<AuxScanResult>();
                foreach (var item in scanPersistenceClient_2015_05_.ScanPersistenceGetAuxScanData(req))
                {
                    var val = new AuxScanResult();
                    val.ScanID = item.ScanID;
                    val.ScanEndTime = item.ScanEndTime;
                    val.AuxData = cvt_(item.AuxData);
                    list.Add(val);
                }
                return list.ToArray();
            }
            else
                throw new NotSupportedException("Not supported with this device");

        }

        /// <summary>
        /// Fetches full records for the given scan IDs and maps each reply item to a
        /// PersistentScanDetailsType, keeping the reply's order.
        /// </summary>
        public PersistentScanDetailsType[] ScanPersistenceGetScanDetails(VolumeIDType Volume, String Folder, UInt32[] scanIDs)
        {
            if (scanPersistenceClient_2017_04_ != null)
            {
                var req = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetScanDetails();

                req.Volume = cvt_v2017_04_(Volume);

                req.Folder = Folder;

                req.ScanID = scanIDs;
                var list = new List<PersistentScanDetailsType>();
                foreach (var item in scanPersistenceClient_2017_04_.ScanPersistenceGetScanDetails(req))
                {
                    var val = new PersistentScanDetailsType();
                    val.ScanID = item.ScanID;
                    val.ScanStart = item.ScanStart;
                    val.ScanEnd = item.ScanEnd;
                    val.ScanLabel = item.ScanLabel;
                    // ScanKind is converted only when the reply marks it as specified. Otherwise
                    // val.ScanKind keeps the default of a new PersistentScanDetailsType.
                    if (item.ScanKindSpecified)
                        val.ScanKind = cvt_(item.ScanKind);
                    val.RawSpectrum = cvt_(item.RawSpectrum);
                    // ProcessedSpectrum may be absent, so a null stays null instead of going to
                    // cvt_. RawSpectrum and AuxData are converted without such a check.
                    val.ProcessedSpectrum = item.ProcessedSpectrum == null ? null : cvt_(item.ProcessedSpectrum);
                    val.AuxData = cvt_(item.AuxData);
                    // BackgroundID and ReferenceID are copied straight across, with no Specified
                    // check.
                    val.BackgroundID = item.BackgroundID;
                    val.ReferenceID = item.ReferenceID;
                    list.Add(val);
                }
                return list.ToArray();
            }
            else if (scanPersistenceClient_2016_05_ != null)
            {
                var req = new PRIVATE_.SELDERO_v2016_05.ScanPersistenceGetScanDetails();

                req.Volume = cvt_v2016_05_(Volume);

                req.Folder = Folder;

                req.ScanID = scanIDs;
                var list = new List<PersistentScanDetailsType>();
                foreach (var item in scanPersistenceClient_2016_05_.ScanPersistenceGetScanDetails(req))
                {
                    var val = new PersistentScanDetailsType();
                    val.ScanID = item.ScanID;
                    val.ScanStart = item.ScanStart;
                    val.ScanEnd = item.ScanEnd;
                    val.ScanLabel = item.ScanLabel;
                    if (item.ScanKindSpecified)
                        val.ScanKind = cvt_(item.ScanKind);
                    val.RawSpectrum = cvt_(item.RawSpectrum);
                    val.ProcessedSpectrum = item.ProcessedSpectrum == null ? null : cvt_(item.ProcessedSpectrum);
                    val.AuxData = cvt_(item.AuxData);
                    val.BackgroundID = item.BackgroundID;
                    val.ReferenceID = item.ReferenceID;
                    list.Add(val);
                }
                return list.ToArray();
            }
            else if (scanPersistenceClient_2015_05_ != null)
            {
                var req = new PRIVATE_.SELDERO_v2015_05.ScanPersistenceGetScanDetails();

                req.Volume = cvt_v2015_05_(Volume);

                req.Folder = Folder;

                req.ScanID = scanIDs;
                var list = new List<PersistentScanDetailsType>();
                foreach (var item in scanPersistenceClient_2015_05_.ScanPersistenceGetScanDetails(req))
                {
                    var val = new PersistentScanDetailsType();
                    val.ScanID = item.ScanID;
                    val.ScanStart = item.ScanStart;
                    val.ScanEnd = item.ScanEnd;
                    val.ScanLabel = item.ScanLabel;
                    if (item.ScanKindSpecified)
                        val.ScanKind = cvt_(item.ScanKind);
                    val.RawSpectrum = cvt_(item.RawSpectrum);
                    val.ProcessedSpectrum = item.ProcessedSpectrum == null ? null : cvt_(item.ProcessedSpectrum);
                    val.AuxData = cvt_(item.AuxData);
                    val.BackgroundID = item.BackgroundID;
                    val.ReferenceID = item.ReferenceID;
                    list.Add(val);
                }
                return list.ToArray();
            }
            else
                throw new NotSupportedException("Not supported with this device");

        }

        /// <summary>
        /// Reads a summary of one folder: first and last scan, total count, the last background and
        /// reference, and the NoAdditionsSince and NoRemovealsSince values. Only Volume and Folder
        /// go into the request.
        /// </summary>
        public ScanPersistenceFolderSummaryType ScanPersistenceGetFolderSummary(VolumeIDType Volume, String Folder)
        {
            // The result object is filled the same way in every branch; only the request and
            // client types differ.
            if (scanPersistenceClient_2017_04_ != null)
            {
                var val = new ScanPersistenceFolderSummaryType();
                var req = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetFolderSummary();

                req.Volume = cvt_v2017_04_(Volume);

                req.Folder = Folder;

                // Each summary field is copied one to one, with no conversion.
                var item = scanPersistenceClient_2017_04_.ScanPersistenceGetFolderSummary(req);
                val.FirstScanID = item.FirstScanID;
                val.FirstScanAt = item.FirstScanAt;
                val.LastScanID = item.LastScanID;
                val.LastScanAt = item.LastScanAt;
                val.TotalScans = item.TotalScans;
                val.LastBackgroundID = item.LastBackgroundID;
                val.LastBackgroundAt = item.LastBackgroundAt;
                val.LastReferenceID = item.LastReferenceID;
                val.LastReferenceAt = item.LastReferenceAt;
                val.NoAdditionsSince = item.NoAdditionsSince;
                val.NoRemovealsSince = item.NoRemovealsSince;
                return val;
            }
            else if (scanPersistenceClient_2016_05_ != null)
            {
                var val = new ScanPersistenceFolderSummaryType();
                var req = new PRIVATE_.SELDERO_v2016_05.ScanPersistenceGetFolderSummary();

                req.Volume = cvt_v2016_05_(Volume);

                req.Folder = Folder;

                var item = scanPersistenceClient_2016_05_.ScanPersistenceGetFolderSummary(req);
                val.FirstScanID = item.FirstScanID;
                val.FirstScanAt = item.FirstScanAt;
                val.LastScanID = item.LastScanID;
                val.LastScanAt = item.LastScanAt;
                val.TotalScans = item.TotalScans;
                val.LastBackgroundID = item.LastBackgroundID;
                val.LastBackgroundAt = item.LastBackgroundAt;
                val.LastReferenceID = item.LastReferenceID;
                val.LastReferenceAt = item.LastReferenceAt;
                val.NoAdditionsSince = item.NoAdditionsSince;
                val.NoRemovealsSince = item.NoRemovealsSince;
                return val;
            }
            else if (scanPersistenceClient_2015_05_ != null)
            {
                var val = new ScanPersistenceFolderSummaryType();
                var req = new PRIVATE_.SELDERO_v2015_05.ScanPersistenceGetFolderSummary();

                req.Volume = cvt_v2015_05_(Volume);

                req.Folder = Folder;

                var item = scanPersistenceClient_2015_05_.ScanPersistenceGetFolderSummary(req);
                val.FirstScanID = item.FirstScanID;
                val.FirstScanAt = item.FirstScanAt;
                val.LastScanID = item.LastScanID;
                val.LastScanAt = item.LastScanAt;
                val.TotalScans = item.TotalScans;
                val.LastBackgroundID = item.LastBackgroundID;
                val.LastBackgroundAt = item.LastBackgroundAt;
                val.LastReferenceID = item.LastReferenceID;
                val.LastReferenceAt = item.LastReferenceAt;
                val.NoAdditionsSince = item.NoAdditionsSince;
                val.NoRemovealsSince = item.NoRemovealsSince;
                return val;
            }
            else
                throw new NotSupportedException("Not supported with this device");
        }

        /// <summary>
        /// Returns the scan IDs in a folder that fall within the given filters. The five filters
        /// are independent: a ScanID and a DateTime bound for each end, plus maxPoints. Each is
        /// sent only when supplied, with its Specified flag, so any mix can be combined, and all
        /// null sends just Volume and Folder.
        /// </summary>
        public UInt32[] ScanPersistenceSubset(VolumeIDType Volume, String Folder, UInt32? lowerBoundScanID, DateTime? lowerBoundDateTime, UInt32? upperBoundScanID, DateTime? upperBoundDateTime, UInt32? maxPoints)
        {
            // Same newest-first dispatch as the other scan persistence methods.
            if (scanPersistenceClient_2017_04_ != null)
            {
                var req = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceSubset();

                req.Volume = cvt_v2017_04_(Volume);

                req.Folder = Folder;

                // Example: lowerBoundScanID 100 and maxPoints 50, with the rest null, send
                // LowerBound_ScanID = 100 and MaxPoints = 50 with their flags raised. The date
                // bounds and upper bounds are left out.
                if (lowerBoundScanID != null)
                {
                    req.LowerBound_ScanID = lowerBoundScanID.Value;
                    req.LowerBound_ScanIDSpecified = true;
                }
                if (lowerBoundDateTime != null)
                {
                    req.LowerBound_DateTime = lowerBoundDateTime.Value;
                    req.LowerBound_DateTimeSpecified = true;
                }
                if (upperBoundScanID != null)
                {
                    req.UpperBound_ScanID = upperBoundScanID.Value;
                    req.UpperBound_ScanIDSpecified = true;
                }
                if (upperBoundDateTime != null)
                {
                    req.UpperBound_DateTime = upperBoundDateTime.Value;
                    req.UpperBound_DateTimeSpecified = true;
                }
                if (maxPoints != null)
                {
                    req.MaxPoints = maxPoints.Value;
                    req.MaxPointsSpecified = true;
                }
                // The client's array is returned as is, without copying.
                return scanPersistenceClient_2017_04_.ScanPersistenceSubset(req);
            }
            else if (scanPersistenceClient_2016_05_ != null)
            {
                var req = new PRIVATE_.SELDERO_v2016_05.ScanPersistenceSubset();

                req.Volume = cvt_v2016_05_(Volume);

                req.Folder = Folder;

                if (lowerBoundScanID != null)
                {
                    req.LowerBound_ScanID = lowerBoundScanID.Value;
                    req.LowerBound_ScanIDSpecified = true;
                }
                if (lowerBoundDateTime != null)
                {
                    req.LowerBound_DateTime = lowerBoundDateTime.Value;
                    req.LowerBound_DateTimeSpecified = true;
                }
                if (upperBoundScanID != null)
                {
                    req.UpperBound_ScanID = upperBoundScanID.Value;
                    req.UpperBound_ScanIDSpecified = true;
                }
                if (upperBoundDateTime != null)
                {
                    req.UpperBound_DateTime = upperBoundDateTime.Value;
                    req.UpperBound_DateTimeSpecified = true;
                }
                if (maxPoints != null)
                {
                    req.MaxPoints = maxPoints.Value;
                    req.MaxPointsSpecified = true;
                }
                return scanPersistenceClient_2016_05_.ScanPersistenceSubset(req);
            }
            else if (scanPersistenceClient_2015_05_ != null)
            {
                var req = new PRIVATE_.SELDERO_v2015_05.ScanPersistenceSubset();

                req.Volume = cvt_v2015_05_(Volume);

                req.Folder = Folder;

                if (lowerBoundScanID != null)
                {
                    req.LowerBound_ScanID = lowerBoundScanID.Value;
                    req.LowerBound_ScanIDSpecified = true;
                }
                if (lowerBoundDateTime != null)
                {
                    req.LowerBound_DateTime = lowerBoundDateTime.Value;
                    req.LowerBound_DateTimeSpecified = true;
                }
                if (upperBoundScanID != null)
                {
                    req.UpperBound_ScanID = upperBoundScanID.Value;
                    req.UpperBound_ScanIDSpecified = true;
                }
                if (upperBoundDateTime != null)
                {
                    req.UpperBound_DateTime = upperBoundDateTime.Value;
                    req.UpperBound_DateTimeSpecified = true;
                }
                if (maxPoints != null)
                {
                    req.MaxPoints = maxPoints.Value;
                    req.MaxPointsSpecified = true;
                }
                return scanPersistenceClient_2015_05_.ScanPersistenceSubset(req);
            }
            else
                throw new NotSupportedException("Not supported with this device");

        }

        /// <summary>
        /// Sends the given scan IDs with a distance, either byScanId or byDuration, and returns the
        /// scan IDs in the reply as a new array.
        /// </summary>
        public UInt32[] ScanPersistenceAdvance(VolumeIDType Volume, String Folder, UInt32[] scanId, Int32? byScanId = null, String byDuration = null)
        {
            // Checked before any client is chosen, so a call with neither distance throws
            // ArgumentException even when no scan persistence client is set.
            if (byDuration == null && byScanId == null)
                throw new ArgumentException("Invalid advance call. Need to specify 'distance' to advance.");
            if (scanPersistenceClient_2017_04_ != null)
            {
                var req = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceAdvance();

                req.Volume = cvt_v2017_04_(Volume);

                req.Folder = Folder;

                req.ScanID = scanId;
                // Item carries one distance only. A byScanId with a value boxes to an Int32, while
                // a null one boxes to null, so ?? falls back to byDuration. Example: byScanId 3
                // with byDuration also set sends 3 and drops the string.
                req.Item = (object)byScanId ?? byDuration;
                // ToArray copies the reply into a new array before it reaches the caller.
                return scanPersistenceClient_2017_04_.ScanPersistenceAdvance(req).ToArray();
            }
            else if (scanPersistenceClient_2016_05_ != null)
            {
                var req = new PRIVATE_.SELDERO_v2016_05.ScanPersistenceAdvance();

                req.Volume = cvt_v2016_05_(Volume);

                req.Folder = Folder;

                req.ScanID = scanId;
                req.Item = (object)byScanId ?? byDuration;
                return scanPersistenceClient_2016_05_.ScanPersistenceAdvance(req).ToArray();
            }
            else if (scanPersistenceClient_2015_05_ != null)
            {
                // Oldest branch, reached only when both newer scan persistence clients are null;
                // the request is filled exactly as above.
                var req = new PRIVATE_.SELDERO_v2015_05.ScanPersistenceAdvance();

                req.Volume = cvt_v2015_05_(Volume);

                req.Folder = Folder;

                req.ScanID = scanId;
                req.Item = (object)byScanId ?? byDuration;
                return scanPersistenceClient_2015_05_.ScanPersistenceAdvance(req).ToArray();
            }
            else
                throw new NotSupportedException("Not supported with this device");
        }


    }

}
