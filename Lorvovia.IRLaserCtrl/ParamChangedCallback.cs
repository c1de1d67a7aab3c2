namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// Members 0 to 10 are the distinct parameters. Every later name reuses one of those values, so
    /// a switch cannot list both an alias and its target, and ToString on a shared value may return
    /// either name.
    /// </summary>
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
        Power = POWER, PowerIR = POWER, PULSE_POWER = POWER, LaserIntensityPercent = POWER,
        Percent = POWER, IRPower = POWER, LaserPower = POWER, eEmissionControlPowermWatts = POWER, Attenuation = POWER, ATTENUATOR = POWER,
        DGMode = DG_MODE, LASER_PARAM_DG_MODE = DG_MODE, SelectDGMode = DG_MODE, eDGMode = DG_MODE,
        PulseFrequency = PULSE_RATE, RepRate = PULSE_RATE, PulseRepetition = PULSE_RATE, PulseDuration = PULSE_WIDTH,
        PulseTunedOffset = PULSE_RATE_CALIBRATION, SweepRate = SWEEP_SPEED, ThinFilmSweepSpeed = SWEEP_SPEED,
        LASER_CTRL = M12, ImpulseFlipper_Position = M12, EmitMode = EMIT_MODE, Bandwidth = BANDWIDTH,

        /// <summary>
        /// This takes one more than the member before it. That is Bandwidth = BANDWIDTH (10), so
        /// Wavenumber is 11, outside the range of every alias.
        /// </summary>
        Wavenumber  // tuning the laser to a wavenumber: no laser here takes it as a parameter
    }

    public delegate void WavelengthUpdatedHandler(double invCm);
}
