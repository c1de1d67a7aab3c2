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

        /// <summary>
        /// Holds the laser's sweep at a stage change until the beam path is ready for the stage:
        /// the wait handle is signalled once the beam is steered for it (or the sweep is canceled).
        /// </summary>
        private void IRLaserStageIsReadyForStep(Lorvovia.IRLaserCtrl.ILaserStage stage, System.Threading.WaitHandle waitHandle)
        {
            // There is no timeout, so the laser's thread stays blocked until the handle is set.
            // The owner of the handle must set it on every path, including errors.
            waitHandle.WaitOne();
        }
    }
}
