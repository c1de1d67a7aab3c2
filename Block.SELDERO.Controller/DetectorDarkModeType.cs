namespace Block.SELDERO.Controller
{
    /// <summary>
    /// This enumeration specifies the modes of a TTL Gate Signal to the Detector.
    /// </summary>
    public enum DetectorDarkModeType
    {
        /// <summary>
        /// Quarter Width of the Detector Sample Width.
        /// </summary>
        SAMPLE_WIDTH_DIVIDED_BY_4   = 0,
        /// <summary>
        /// Half Width of the Detector Sample Width.
        /// </summary>
        SAMPLE_WIDTH_DIVIDED_BY_2 = 1,
        /// <summary>
        /// Full Width of the Detector Sample Width.
        /// </summary>
        SAMPLE_WIDTH               = 2,
        /// <summary>
        /// 2x the Width of the Detector Sample Width.
        /// </summary>
        SAMPLE_WIDTH_TIMES_2       = 3,
    }
}
