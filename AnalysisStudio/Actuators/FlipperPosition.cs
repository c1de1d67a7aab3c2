namespace AnalysisStudio.Actuators
{
    // The two positions of a flipper actuator (IActuator.MoveTo index): out of the beam path, or in it
    // (the alignment laser's power relay: off / on).
    public enum FlipperPosition
    {
        /// <summary>
        /// These values are the position indices passed to MoveTo, so 0 and 1 must not change.
        /// </summary>
        Out = 0,
        In = 1
    }
}
