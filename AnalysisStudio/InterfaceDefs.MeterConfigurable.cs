/*
 * Declares a contract for objects whose meter configuration can be read and replaced as one value.
 */
namespace AnalysisStudio
{
    public interface IMeterConfigurable
    {
        MeterConfiguration MeterParams { get; set; }
    }
}
