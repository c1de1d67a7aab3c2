namespace Lorvovia.Plot2D
{
    /// <summary>
    /// COMPOSITE and ALLDATATYPES are the same value, so either name passes the same comparisons.
    /// </summary>
    public enum HeightMapDisplayMode { ALLDATATYPES, SINGLEDATATYPE,
        /// <summary>
        /// Every name below equals SINGLEDATATYPE, so saved settings using them load as
        /// single-data-type display.
        /// </summary>
        COMPOSITE = ALLDATATYPES,
        // the spellings the AnalysisStudio and Lorvovia.PlugIns.Analysis2D designers wrote for the default mode
        Normal = SINGLEDATATYPE, Auto = SINGLEDATATYPE, Color = SINGLEDATATYPE, FlatColor = SINGLEDATATYPE, Image = SINGLEDATATYPE, None = SINGLEDATATYPE, ShowZ = SINGLEDATATYPE };
}
