namespace Lorvovia.Stage.Thorlabs
{
    /// <summary>
    /// Thorlabs APT message identifiers used with the motion controller.
    /// </summary>
    public enum MGMSG : ushort
    {
        /// <summary>
        /// Ids come in SET/REQ/GET groups. A REQ makes the controller answer with the matching GET,
        /// whose id is one higher.
        /// </summary>
        MGMSG_MOD_SET_CHANENABLESTATE = 0x0210,
        MGMSG_MOD_REQ_CHANENABLESTATE = 0x0211,
        MGMSG_MOD_GET_CHANENABLESTATE = 0x0212,
        MGMSG_HW_DISCONNECT = 0x0002,
        MGMSG_HW_REQ_INFO = 0x0005,
        MGMSG_HW_GET_INFO = 0x0006,
        MGMSG_MOT_SET_POSCOUNTER = 0x0410,
        MGMSG_MOT_REQ_POSCOUNTER = 0x0411,
        MGMSG_MOT_GET_POSCOUNTER = 0x0412,
        MGMSG_MOT_SET_VELPARAMS = 0x0413,
        MGMSG_MOT_REQ_VELPARAMS = 0x0414,
        MGMSG_MOT_GET_VELPARAMS = 0x0415,
        MGMSG_MOT_REQ_STATUSBITS = 0x0429,
        MGMSG_MOT_GET_STATUSBITS = 0x042A,
        MGMSG_MOT_SET_HOMEPARAMS = 0x0440,
        MGMSG_MOT_REQ_HOMEPARAMS = 0x0441,
        MGMSG_MOT_GET_HOMEPARAMS = 0x0442,
        MGMSG_MOT_MOVE_HOME = 0x0443,
        MGMSG_MOT_MOVE_HOMED = 0x0444,
        MGMSG_MOT_MOVE_RELATIVE = 0x0448,
        MGMSG_MOT_MOVE_ABSOLUTE = 0x0453,
        /// <summary>
        /// MOVE_COMPLETED, MOVE_STOPPED and MOVE_HOMED come back from the controller when the
        /// motion ends.
        /// </summary>
        MGMSG_MOT_MOVE_COMPLETED = 0x0464,
        MGMSG_MOT_MOVE_STOP = 0x0465,
        MGMSG_MOT_MOVE_STOPPED = 0x0466,
        // TDI (time-delay integration) trigger engine of the controller: pulse shape, register writes, start/stop.
        // These four ids are not in the published APT message list; they are placeholders until checked on a controller.
        MGMSG_MOT_SET_TDIPULSEPARAMS = 0x04F0,
        MGMSG_MOT_SET_TDIREGISTER = 0x04F1,
        MGMSG_MOT_START_TDIENGINE = 0x04F2,
        MGMSG_MOT_STOP_TDIENGINE = 0x04F3,
    }

    /// <summary>
    /// APT source/destination bytes: the host, the controller's motherboard and its bays (one per axis).
    /// </summary>
    public enum Target : byte
    {
        /// <summary>
        /// Host is the source byte of messages sent from the PC.
        /// </summary>
        Host = 0x01,
        Motherboard = 0x11,
        /// <summary>
        /// Bay0 to Bay2 address the axes in bay order.
        /// </summary>
        Bay0 = 0x21,
        Bay1 = 0x22,
        Bay2 = 0x23,
        GenericUsb = 0x50,
    }

    /// <summary>
    /// The stage axis whose encoder drives the TDI trigger engine.
    /// </summary>
    public enum DetectionAxis : ushort
    {
        /// <summary>
        /// Stored as ushort to match the width of the message fields.
        /// </summary>
        X = 0,
        Y = 1,
    }
}
