namespace AnalysisStudio.NanoIR
{
    public class CalibrateMirrorParms
    {
        /// <summary>
        /// Left uninitialized, so it defaults to 0, giving a default span of 0 to 100.
        /// </summary>
        public double Start;
        public double End = 100;
        public double Resolution = 1;
    }
}
