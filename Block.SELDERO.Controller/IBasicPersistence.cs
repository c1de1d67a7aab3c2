/*
 * Declares a folder-and-file storage contract over three volumes, with content moved either as
 * text or as base64-encoded binary, and text as the default.
 */
using System.ServiceModel;

namespace Block.SELDERO.Controller
{
    public enum TransferEncodingType
    {
        text,
        binary_base64,
    }

    public enum VolumeIDType
    {
        InternalStorage,
        USBDrive,
        SDCard
    }

    /// <summary>
    /// Each listed entry carries a file name and the name of the folder it sits in.
    /// </summary>
    public struct IBasicPersistence_Entry
    {
        public string fileName;
        public string folderName;
    }

    internal interface IBasicPersistence
    {
        void PersistenceClear(VolumeIDType volume, string folder, string file = null);
        PersistenceGetResultType PersistenceGet(VolumeIDType volume, string folder, string file, TransferEncodingType transferEncoding = TransferEncodingType.text);
        void PersistancePut(VolumeIDType volume, string folder, string file, string value, TransferEncodingType transferEncoding = TransferEncodingType.text);
        IBasicPersistence_Entry[] PersistenceList(VolumeIDType volume, string folder);
        /// <summary>
        /// This overload also reports used and available space as float byte counts through out
        /// parameters.
        /// </summary>
        IBasicPersistence_Entry[] PersistenceList(VolumeIDType volume, string folder, out float TotalUsedBytes, out float TotalAvailableBytes);
    }
}
