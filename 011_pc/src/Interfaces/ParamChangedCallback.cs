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
        BANDWIDTH,

        // Other spellings the application uses for the parameters above.
        PulseRate = PULSE_RATE, PulseWidth = PULSE_WIDTH, DutyCycle = DUTY_CYCLE,
        Power = POWER, PowerIR = POWER, PULSE_POWER = POWER, LaserIntensityPercent = POWER
    }

    public delegate void WavelengthUpdatedHandler(double invCm);
}
