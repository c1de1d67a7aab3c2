using System;
using System.Collections.Generic;
using System.ServiceModel;
using Block.Common;

namespace Block.SELDERO.Controller
{
    public enum ScanKindType
    {
        Background,
        Reference,
        Sample,
    }

    /// <summary>
    /// Scans are addressed by volume, folder and a uint scan identifier that ScanPersistenceAdd
    /// returns.
    /// </summary>
    internal interface IScanPersistence
    {
        // Add a raw spectrum to the local persistence collection
        uint ScanPersistenceAdd(VolumeIDType Volume, string Folder,
            DateTime ScanStart, DateTime ScanEnd,
            string ScanLabel,
            ScanKindType? scanKind,
            SpectrumType rawSpectrum,
            Dictionary<string, string> AuxData,
            uint? Background = null,
            uint? Reference = null);

        // Returns a collection of new identifiers for the scans identified
        uint[] ScanPersistenceAdvance(VolumeIDType Volume,
            string Folder,
            uint[] scanId,
            int? byScanId = null,
            string byDuration = null);

        // Clears out spectrum based on the selection criteria.  If none, all are cleared.
        void ScanPersistenceClear(VolumeIDType Volume,
            string Folder,
            uint? lowerBound,
            uint? upperBound);
        AuxScanResult[] ScanPersistenceGetAuxScanData(VolumeIDType Volume, string Folder, uint[] scanIDs, string[] auxKeys);

        ScanExport ScanPersistanceExport(VolumeIDType Volume,
            string Folder,
            uint? lowerBoundScanID, uint? upperBoundScanID,
            string[] preferAuxKeys, string[] omitAuxKeys,
            string requestedContentType);

        // Return details of Persisted Scans
        PersistentScanDetailsType[] ScanPersistenceGetScanDetails(VolumeIDType Volume, string Folder, uint[] scanIDs);

        // Returns a collection of identifier for existing scans
        uint[] ScanPersistenceSubset(VolumeIDType Volume,
            string Folder,
            uint? lowerBoundScanID, DateTime? lowerBoundDateTime,
            uint? upperBoundScanID, DateTime? upperBoundDateTime,
            uint? maxPoints);

        /// <summary>
        /// scanLabel defaults to null, so callers may update only the aux data.
        /// </summary>
        void ScanPersistenceUpdate(VolumeIDType Volume, string Folder, uint scanID, Dictionary<string, string> auxData, string scanLabel = null);
    }
}
