/*
 * Tuners are numbered from 1, so the default value 0 names no member.
 */
namespace Block.SELDERO.Controller
{
    public enum TunerNumberType
    {
        eT1 = 1,
        eT2 = 2,
        eT3 = 3,
        eT4 = 4,
    }
}
