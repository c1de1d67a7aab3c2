namespace Lorvovia.IRLaserCtrl
{
    public enum Parameter
    {
        CURRENT,
        POWER,
        PULSE_RATE,
        PULSE_RATE_CALIBRATION,
        PULSE_WIDTH,
        DUTY_CYCLE,
        DG_MODE,
        M12,
        EMIT_MODE,
        SWEEP_SPEED,
        BANDWIDTH
    }

    public delegate void WavelengthUpdatedHandler(double invCm);
}
