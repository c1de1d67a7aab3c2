// Stand-in for the IDS uEye .NET interface: uEye.Info, what the driver reports about itself and the cameras it
// finds. This machine has one camera (Camera.DeviceCameraId) behind the stand-in driver.
using uEye.Defines;
using uEye.Types;

namespace uEye.Info
{
    public static class Camera
    {
        public static Status GetCameraList(out CameraInformation[] cameras)
        {
            cameras = new[] { new CameraInformation { CameraID = uEye.Camera.DeviceCameraId } };
            return Status.Success;
        }
    }

    public static class System
    {
        /// <summary>The version of the uEye API this stand-in implements.</summary>
        public static Status GetApiVersion(out global::System.Version version)
        {
            version = new global::System.Version(4, 90, 0);
            return Status.Success;
        }
    }
}
