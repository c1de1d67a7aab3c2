namespace AnalysisStudio.NanoIR
{
    public partial class ManagerRealTimeNanoIR
    {
        /// <summary>
        /// What the manager is doing now (e.g. "Setting the pulse rate to 100 kHz"), or how it ended.
        /// </summary>
        public string CurrentOperationText { get; private set; }

        /// <summary>
        /// How the last operation ended.
        /// </summary>
        public Lorvovia.WorkStatus OperationStatus { get; private set; }
    }
}
