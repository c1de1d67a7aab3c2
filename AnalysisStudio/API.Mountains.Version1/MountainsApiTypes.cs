/*
 * Declares enums and sequential, 1-byte-packed structs for passing surface data across a native
 * interop boundary. Pack = 1 removes alignment padding, so field order and the sizes in each
 * MarshalAs attribute alone fix the byte layout. Reordering, inserting or resizing a field shifts
 * the offset of every later field the native side reads. Strings are marshalled as inline
 * fixed-length character buffers, not as pointers.
 */
using System.Runtime.InteropServices;

namespace API.Mountains.Version1
{
    public enum DSFILEFLAGS
    {
        kdsNoFile = 0,
        kdsReadFile = 1,
        kdsWriteFile = 2,
    }

    public enum DSFORMAT
    {
        kFormatUnknown = 0,
        kFormatSurf1 = 1,
        kFormatSurf2 = 2,
        kFormatSDF = 3,
        kFormatCompressedSurf1 = 4,
    }

    /// <summary>
    /// Two doubles with no padding give a 16-byte struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct T2DDoublePoint
    {
        public double x;
        public double y;
    }

    /// <summary>
    /// A bool marked UnmanagedType.Bool is marshalled as a 4-byte Win32 BOOL, so this struct is 8
    /// bytes: 4 for the flag and 4 for the count.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TParametricProfileGroup
    {
        [MarshalAs(UnmanagedType.Bool)]
        public bool bClosed;
        public int nNumberOfSection;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TParametricProfileSection
    {
        public int nStartPointIndex;
        public int nNumberOfPoints;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TSurfObjectInfos
    {
        public uint ulSize;
        public DSSTUDIABLE Type;
        /// <summary>
        /// ByValTStr with SizeConst 31 reserves 31 characters inline, and the marshaller truncates
        /// and null-terminates, so at most 30 characters of a longer name survive. With the default
        /// ANSI character set, that is 31 bytes of the layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string strName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string strOperatorName;
        public short nAcquisitionType;
        public short nTracking;
        public short nSpecialPoints;
        [MarshalAs(UnmanagedType.Bool)]
        public bool bAbsolute;
        public float fGaugeResolution;
        public int nZMin;
        public int nZMax;
        public int nXCount;
        public int nYCount;
        public int nWCount;
        public float fXStep;
        public float fYStep;
        public float fZStep;
        public float fXOffset;
        public float fYOffset;
        public float fZOffset;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string strXAxisName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string strYAxisName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string strZAxisName;
        public TUNIT tXAxisUnit;
        public TUNIT tYAxisUnit;
        public TUNIT tZAxisUnit;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string strXAxisUnknownUnit;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string strYAxisUnknownUnit;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string strZAxisUnknownUnit;
        [MarshalAs(UnmanagedType.Bool)]
        public bool bInverted;
        public short nRectified;
        public short nSecond;
        public short nMinute;
        public short nHour;
        public short nDay;
        public short nMonth;
        public short nYear;
        public float fMeasureLength;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string ClientInfo;
        public short nCommentSize;
        public float fTStep;
        public float fTOffset;
        public TUNIT tTAxisUnit;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
        public string strTAxisUnknownUnit;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
        public string strTAxisName;
    }
}
