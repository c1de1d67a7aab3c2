// Stand-in for the IDS uEye .NET interface: the uEye.Defines enumerations that VideoCtrl uses.
// ColorMode is deliberately absent: VideoCtrl also imports System.Drawing.Imaging, whose ColorMode it then names.
using System;

namespace uEye.Defines
{
    /// <summary>Result of every camera call.</summary>
    public enum Status
    {
        NoSuccess = -1,
        Success = 0,
        /// <summary>
        /// The members after Success are numbered in order from 1 (IoRequestFailed is 1, TimedOut
        /// is 22), so their int values need not match the uEye driver's error codes.
        /// </summary>
        IoRequestFailed,
        CantOpenDevice,
        CantOpenRegistry,
        CantReadRegistry,
        NoImageMemAllocated,
        CantCleanupMemory,
        CantCommunicateWithDriver,
        FunctionNotSupportedYet,
        InvalidCaptureMode,
        InvalidMemoryPointer,
        FileWriteOpenError,
        FileReadOpenError,
        FileReadInvalidBmpId,
        FileReadInvalidBmpSize,
        NoActiveImgMem,
        SequenceListEmpty,
        CantAddToSequence,
        SequenceBufAlreadyLocked,
        InvalidDeviceId,
        InvalidBoardId,
        AllDevicesBusy,
        TimedOut,
        NullPointer,
        InvalidParameter,
        OutOfMemory,
        AccessViolation,
        NoUsb20,
        CaptureRunning,
        ImageNotPresent,
        TriggerActivated,
        CrcError,
        NotYetReleased,
        NotCalibrated,
        WaitingForKernel,
        NotSupported,
        TriggerNotActivated,
        OperationAborted,
        BadStructureSize,
        InvalidBufferSize,
        InvalidPixelClock,
        InvalidExposureTime,
        AutoExposureRunning,
        CannotCreateBbSurf,
        CannotCreateBbMix,
        BbOvlmemNull,
        CannotCreateBbOvl,
        NotSuppInOvlSurfMode,
        InvalidSurface,
        SurfaceLost,
        ReleaseBbOvlDc,
        BbTimerNotCreated,
        BbOvlNotEn,
        OnlyInBbMode,
        InvalidColorFormat,
        InvalidWbBinningMode,
        InvalidI2cDeviceAddress,
        CouldNotConvert,
        TransferError,
        ParameterSetNotPresent,
        InvalidCameraType,
        InvalidHostIpHibyte,
        CmNotSuppInCurrDisplaymode,
        NoIrFilter,
        StarterFwUploadNeeded,
        DrLibraryNotFound,
        DrDeviceOutOfMemory,
        DrCannotCreateSurface,
        DrCannotCreateVertexBuffer,
        DrCannotCreateTexture,
        DrCannotLockOverlaySurface,
        DrCannotUnlockOverlaySurface,
        DrCannotGetOverlayDc,
        DrCannotReleaseOverlayDc,
        DrDeviceCapsInsufficient,
        IncompatibleSetting,
        DrNotAllowedWhileDcIsActive,
        DeviceAlreadyPaired,
        SubnetmaskMismatch,
        SubnetMismatch,
        InvalidIpConfiguration,
        DeviceNotCompatible,
        NetworkFrameSizeIncompatible,
        NetworkConfigurationInvalid,
        ErrorCpuIdleStatesConfiguration,
    }

    /// <summary>How frames reach the screen: device-independent bitmaps, or a direct renderer.</summary>
    [Flags]
    public enum DisplayMode
    {
        DiB = 0x1,
        Direct3D = 0x4,
        OpenGL = 0x8,
    }

    public enum DisplayRenderMode
    {
        Normal = 0,
        FitToWindow = 1,
    }

    /// <summary>Sensor subsampling: one vertical and one horizontal factor may be combined.</summary>
    [Flags]
    public enum SubsamplingMode
    {
        Disable = 0,
        Vertical2X = 0x1,
        Horizontal2X = 0x2,
        Vertical3X = 0x4,
        Horizontal3X = 0x8,
        Vertical4X = 0x10,
        Horizontal4X = 0x20,
        Vertical5X = 0x40,
        Horizontal5X = 0x80,
        Vertical6X = 0x100,
        Horizontal6X = 0x200,
        Vertical8X = 0x400,
        Horizontal8X = 0x800,
        Vertical16X = 0x1000,
        Horizontal16X = 0x2000,
    }

    /// <summary>Image mirroring done by the camera.</summary>
    [Flags]
    public enum RopEffectMode
    {
        None = 0,
        LeftRight = 0x1,
        UpDown = 0x2,
    }

    public enum BinningMode
    {
        /// <summary>
        /// Only Disable is defined in this stub; the uEye enumeration also names the vertical and
        /// horizontal binning factors.
        /// </summary>
        Disable = 0,
    }

    public enum DeviceParameter
    {
        Force = 1,
    }
}
