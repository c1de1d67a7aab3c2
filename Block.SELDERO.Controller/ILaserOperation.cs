using System.Collections.Generic;
using System.ServiceModel;
using Block.Common;

namespace Block.SELDERO.Controller
{
    /// <summary>
    /// Members carry implicit values 0 to 2 in declaration order. A member added without a value
    /// after the aliases would get 3.
    /// </summary>
    public enum LaserControlModeType
    {
        InternallyControlled,
        ExternallyTriggered,
        ExternallyControlled,
        /// <summary>
        /// These aliases reuse the values above, so each pair compares equal, and Enum.ToString on
        /// such a value may return either name.
        /// </summary>
        internal_pulsed = InternallyControlled,
        external_trigger = ExternallyTriggered,
        external_pulsed = ExternallyControlled,
    }

    /// <summary>
    /// LaserOff is 0 and is the default value, but the interface methods default to LaserOn
    /// instead.
    /// </summary>
    public enum LaserOnOffTransitionType
    {
        LaserOff,
        LaserOn,
        immediate,
        kDG,
    }

    /// <summary>
    /// Values follow declaration order, so inserting a member renumbers every member after it.
    /// </summary>
    public enum SensorDataKind
    {
        Accelerometer,
        ActiveLaser,
        ActiveLaserWaveNumber,
        DetectorTemperature,
        ElectricalBoardTemperature,
        ExternalPressure1,
        ExternalPressure2,
        ExternalPressure3,
        ExternalPressure4,
        ExternalTemperature1,
        ExternalTemperature2,
        ExternalTemperature3,
        ExternalTemperature4,
        LaserCurrent,
        LaserFiringRecentWaveNumber,
        LaserTemperature,
        LaserVoltage,
        MirrorTemperature,
        OpticsTemperature,
        RangeFinder,
        SystemHumidity,
        SystemTemperature,
        TECPowerConsumptionStats,
    }

    /// <summary>
    /// Off is 0, so default(ToggleStateType) means Off.
    /// </summary>
    public enum ToggleStateType
    {
        Off,
        On
    }

    public enum ToggleSwitchType
    {
        FanA,
        FanB,
        SolenoidA,
        SolenoidB,
    }

    /// <summary>
    /// StepTune and Delay take times as ISO 8601 duration strings, where "PT0S" is zero. The other
    /// methods take duration values.
    /// </summary>
    public interface ILaserOperation
    {
        // Stop the laser(s) from moving.
        void StopLasers();

        // Read data from sensors
        /// <param name="sensorsToRead">A collection of kinds of sensors to read.</param>
        /// <param name="timeBetweenReadings">Between reads of each sensor, wait this ammount of time. Zero is legal &amp; indicates to read the sensor as fast as possible repeatedly.</param>
        SensorDataType ReadSensors(ISet<SensorDataKind> sensorsToRead, duration timeBetweenReadings);

        // Get/Set state of laser pointer
        bool GetLaserPointerOn();
        void SetLaserPointer(bool setOn);

        // Determine state of any toggle swtich
        ToggleStateType GetToggleSwitchState(ToggleSwitchType which);

        // Set state of any user-settable toggle switch
        void SetToggleSwitchState(ToggleSwitchType which, ToggleStateType state);

        // Perform a scan using the step control mode
        SpectrumType StepScan(double start, double end, double delta, 
            duration dwellTime, LaserOnOffTransitionType duringTransition = LaserOnOffTransitionType.LaserOn,
            uint scansPerSpectrum = 1, duration delayBetweenCoAdds = null);

        // Perform a scan using the sweep control mode
        SpectrumType SweepScan(double start, double end, double sweepRate, 
            double scanResolution = 10, uint scansPerSpectrum = 1, duration delayBetweenCoAdds = null);

        // Perform a scan using a 'sweep' during falling flank, step on rising flank , sweep ...
        SpectrumType InterleavedScan(duration singleSpectrumMeasurementTime, 
            double scanResolution, uint scansPerSpectrum = 1, duration delayBetweenCoAdds = null);

        // Move the laser(s) the shortest possible distance to the requested wavenumbers
        double MoveTune(double waveNumber, LaserOnOffTransitionType duringTransition = LaserOnOffTransitionType.LaserOn);
        double[] MoveTune(double[] waveNumber, LaserOnOffTransitionType duringTransition = LaserOnOffTransitionType.LaserOn);

        // Simulate a wave number trigger step on the QCLs.
        double[] StepTune(double startWaveNumber, double stopWaveNumber, double delta,
            LaserOnOffTransitionType duringTransition = LaserOnOffTransitionType.LaserOn,
            string stepDwellTime = "PT0S");

        // Simulate a wave number trigger sweep on the QCLs.
        void SweepTune(double startWaveNumber, double stopWaveNumber,
            double sweepSpeed, uint repeatCount = 1, duration interRepeatDelay = null);

        // Spend some time.
        void Delay(string timeToDelay);

        // Swtich control modes
        void ExternallyControlledTune();
    }
}
