namespace Lorvovia.Metric
{
    public enum LSBType
    {
        I8U,
        I8S,
        I16U,
        I16S,
        I32U,
        I32S,
        F32,
        F64
    }

    public enum Metric
    {
        NONE,
        VOLTS,
        METERS,
        SECONDS,
        MINUTES,
        HZ,
        DEG,
        OHMS,
        WATTS,
        AMPERES,
        TEMP,
        POINTS,
        PIXELS,
        PERCENT,
        INVERSEMETERS,
        RAD
    }

    public enum Prefix
    {
        YOCTO,
        ZEPTO,
        ATTO,
        FEMTO,
        PICO,
        NANO,
        MICRO,
        MILLI,
        CENTI,
        DECI,
        NONE,
        DEKA,
        HECTO,
        KILO,
        MEGA,
        GIGA,
        TERA,
        PETA,
        EXA,
        ZETTA,
        YOTTA
    }
}
