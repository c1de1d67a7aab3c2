namespace AnalysisStudio
{
    /// <summary>
    /// The display properties are read-only here, and SetMeterParameters is the only member that
    /// sets them.
    /// </summary>
    public interface IMeterable
    {
        /// <summary>
        /// Color to use for meter traces, readouts, and colorbars
        /// </summary>
        System.Drawing.Color Color { get; }

        /// <summary>
        /// Metric to scale meter traces, readouts, and colorbars
        /// </summary>
        Lorvovia.Metric.Metric Metric { get; }

        /// <summary>
        /// Prefix to scale meter traces, readouts, and colorbars
        /// </summary>
        Lorvovia.Metric.Prefix Prefix { get; }

        /// <summary>
        /// Number of digits to show to the right of the decimal in readouts and colorbar units
        /// </summary>
        int SigFigs { get; }

        /// <summary>
        /// Provide the meter the desired parameters for the metric, color, prefix, and sigfigs
        /// </summary>
        void SetMeterParameters(Lorvovia.Metric.DataValue meterDataValue);

        /// <summary>
        /// This tells the meter to take a sample. 
        /// For asychronous meters, this will initiate a sample and return before the sample is ready.
        /// When the async sample is ready, the system will follow up with SampleUpdate events to the meter.
        /// For synchronous meters, this will take a sample and return with the value
        /// </summary>
        double Sample();
    }

    /// <summary>
    /// The handler receives every stage position of a programmed move together in one array.
    /// </summary>
    public delegate void ProgramMoveBeginHandler(Lorvovia.Stage.StagePosition[] positions);


}
