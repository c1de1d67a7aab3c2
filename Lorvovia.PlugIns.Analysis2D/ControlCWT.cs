namespace Lorvovia.PlugIns.Analysis2D
{
    /// <summary>
    /// Parameters of the continuous wavelet transform: the output name.
    /// </summary>
    public class ControlCWT : ControlOutputName
    {
    }
}
