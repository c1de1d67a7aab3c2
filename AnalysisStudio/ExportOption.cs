namespace AnalysisStudio
{
    /// <summary>
    /// Describes the export option to use for image files.
    /// </summary>
    public enum ExportOption
    {
        /// <summary>
        /// Export according to the document setting in the application. (Default)
        /// </summary>
        SAMEASDOC = 0,

        /// <summary>
        /// Export entire data set (normalize all selections).
        /// </summary>
        ALLDATA,

        /// <summary>
        /// Export selection only.
        /// </summary>
        SELECTIONONLY,
    }
}
