/*
 * Declares the enumerations LSBType, Metric and Prefix. Metric and Prefix each list primary
 * members first and then alias names, each assigned an existing member, so the aliases add names
 * but no new values. Enum.Parse accepts any of these spellings. Enum.ToString on a value that
 * several names share may return any one of those names.
 */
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

    /// <summary>
    /// Primary members take the values 0 through 18 in declared order, from NONE at 0 and VOLTS at
    /// 1 to FARADS at 18. Inserting a member anywhere but after FARADS renumbers every later
    /// member, and the aliases follow because they are defined by name.
    /// </summary>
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
        RAD,
        NEWTONS,
        NEWTONSPERMETER,
        FARADS,

        // Other spellings used across the code base for the units above.
        None = NONE, none = NONE, METRIC_NONE = NONE, Unitless = NONE, Dimensionless = NONE, Undefined = NONE,
        /// <summary>
        /// An alias has the same value as its target, so a switch over Metric cannot list both
        /// VOLTS and Voltage as case labels; the compiler rejects the duplicate.
        /// </summary>
        ID_UNKNOWN = NONE, Base = NONE, BaseMetric = NONE, Not = NONE, Ratio = NONE, OccurrenceScalar = NONE,
        METRIC_COUNT = NONE, Microsteps = NONE, FixedWidthSigned32BitInteger = NONE, NormalizedDogBone = NONE,
        Volt = VOLTS, Volts = VOLTS, volts = VOLTS, VOLT = VOLTS, Voltage = VOLTS, VOLTAGE = VOLTS, MKS_VOLT = VOLTS,
        VoltsDC = VOLTS, ElectricPotential = VOLTS, Amplitude = VOLTS, PeakToPeak = VOLTS, VoltageRms = VOLTS,
        VoltageInverse = VOLTS, TipDeflection = VOLTS,
        Meter = METERS, meter = METERS, Meters = METERS, METER = METERS, Length = METERS, LENGTH = METERS,
        Distance = METERS, Position = METERS, umeter = METERS, nm = METERS, Nm = METERS, M = METERS, Z = METERS,
        Space = METERS, Linear = METERS,
        Second = SECONDS, second = SECONDS, Seconds = SECONDS, seconds = SECONDS, s = SECONDS, Time = SECONDS,
        TIME = SECONDS,
        Minute = MINUTES, minutes = MINUTES,
        Hertz = HZ, Hz = HZ, Frequency = HZ, frequency = HZ,
        Angle = DEG, Degree = DEG, Degrees = DEG, degrees = DEG, DEGREE = DEG, METRIC_DEGREE = DEG, deg = DEG,
        Phase = DEG,
        Resistance = OHMS,
        Power = WATTS,
        Current = AMPERES,
        Celsius = TEMP, Temperature = TEMP, TEMPERATURE = TEMP, MKS_CTEMP = TEMP, Thermal = TEMP, TEMPDELTA = TEMP,
        Point = POINTS, Points = POINTS, Samples = POINTS,
        Pixel = PIXELS, Pixels = PIXELS,
        Percent = PERCENT, percent = PERCENT,
        Wavenumber = INVERSEMETERS, WaveNumber = INVERSEMETERS, wavenumber = INVERSEMETERS,
        wavenumbers = INVERSEMETERS, WAVENUMBER = INVERSEMETERS, METRIC_WAVENUMBER = INVERSEMETERS,
        ID_WAVENUMBER = INVERSEMETERS, Kayser = INVERSEMETERS, cm_1 = INVERSEMETERS, ReciprocalLength = INVERSEMETERS,
        Inverse_Length = INVERSEMETERS, Raman_Shift = INVERSEMETERS,
        Radians = RAD, Radian = RAD, rad = RAD,
        NEWTON = NEWTONS, Adhesion = NEWTONS,
        Stiffness = NEWTONSPERMETER,
        Capacitance = FARADS
    }

    /// <summary>
    /// Members run from YOCTO to YOTTA in ascending SI magnitude, with NONE at value 10 between
    /// DECI and DEKA. Prefixes below unity therefore have smaller values than NONE, and those above
    /// unity have larger ones.
    /// </summary>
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
        YOTTA,

        // Other spellings used across the code base for the prefixes above.
        None = NONE, none = NONE, Unit = NONE, Base = NONE, BASE = NONE, PREFIX_NONE = NONE, Unity = NONE,
        UNITY = NONE, One = NONE, NULL = NONE, PrefixNone = NONE, RawUnits = NONE, Default = NONE, Do = NONE,
        Position = NONE, meter = NONE, m = NONE, Percent = NONE, percent = NONE,
        Femto = FEMTO, femto = FEMTO,
        Pico = PICO,
        Nano = NANO, nano = NANO,
        Micro = MICRO, micro = MICRO, u = MICRO, my = MICRO, base_micro = MICRO, ID_MICRO = MICRO, PREFIX_MICRO = MICRO,
        Milli = MILLI, milli = MILLI,
        Centi = CENTI, centi = CENTI, PREFIX_CENTI = CENTI, ID_CENTI = CENTI,
        Hecto = HECTO,
        Kilo = KILO, kilo = KILO, Kila = KILO,
        Mega = MEGA, mega = MEGA,
        Tera = TERA
    }
}
