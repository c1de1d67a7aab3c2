namespace Lorvovia.PlugIns.Analysis
{
    /// <summary>
    /// The window applied to an interferogram before its FFT (PlugInSnomSpectrum.GenerateApodizationFunction).
    /// </summary>
    public enum ApodizationFunctionType
    {
        /// <summary>
        /// The members have implicit values counted from zero, so inserting or reordering one
        /// renumbers the members after it.
        /// </summary>
        None,
        Hann,
        HappGenzel,
        BlackmanHarris
    }

    /// <summary>
    /// How PlugInSnomSpectrum.CircularShift rotates an interferogram before its FFT.
    /// </summary>
    public enum CircularShiftType
    {
        /// <summary>
        /// The values are implicit here too, so the order of members sets their numbers.
        /// </summary>
        Zero,
        WlpToZero,
        WlpToCenter,
        Custom,
        AroundCenterBurst
    }
}
