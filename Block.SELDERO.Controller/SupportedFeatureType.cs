/*
 * Enumerates optional hardware capabilities a device may have, such as extra sensors, a laser
 * pointer and user-controllable fans and solenoids. Values are implicit from zero and the enum has
 * no Flags attribute, so holding several features takes a collection rather than a bitwise
 * combination.
 */
namespace Block.SELDERO.Controller
{
    public enum SupportedFeatureType
    {
        Accelerometer,
        ExternalPressureSensor1,
        ExternalPressureSensor2,
        ExternalPressureSensor3,
        ExternalPressureSensor4,
        ExternalTemperatureSensor1,
        ExternalTemperatureSensor2,
        ExternalTemperatureSensor3,
        ExternalTemperatureSensor4,
        LaserPointer,
        PowerState_Hibernate,
        RangeFinder,
        ScanDetector,
        StepWaveNumberTransitionsExternallyTriggeredViaWAVESignalSupported,
        TriggerButton,
        TouchScreen,
        UserControllableToggleSwitch_FanA,
        UserControllableToggleSwitch_FanB,
        UserControllableToggleSwitch_SolenoidA,
        UserControllableToggleSwitch_SolenoidB,
        WaveNumberExternallyControlledViaWAVESignalSupported,
    }
}
