/*
 * Numbered from one, so default(HSInput), which is zero, names no member.
 */
namespace AnalysisStudio.NanoIR
{
    public enum HSInput
    {
        HS1 = 1,
        HS2 = 2,
        HS3 = 3
    }
}
