namespace Lorvovia
{
    /// <summary>
    /// How the last operation a manager ran ended.
    /// </summary>
    public enum WorkStatus
    {
        /// <summary>
        /// First member, so a zero or unset WorkStatus reads as Done.
        /// </summary>
        Done,
        Failed
    }
}
