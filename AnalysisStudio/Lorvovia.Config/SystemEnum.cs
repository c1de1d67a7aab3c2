namespace Lorvovia.Config
{
    /// <summary>
    /// Instruments can have different system configurations
    /// </summary>
    public enum SystemConfig
    {
        /// <summary>
        /// Values are implicit ordinals, so inserting or reordering members shifts every later
        /// value.
        /// </summary>
        NANOTA2,
        VESTA,
        NANOIR,
        AFMPLUS,
        NANOIR2,
        NANOIR2S,
        Mirage,
        NANOIR3,
        NANOIR3S,
        NotConfigured,
        AFM3D,
        VISTA_AFMIR,
        FILLMORE,
        DATAPORT_FTIR
    }
}
