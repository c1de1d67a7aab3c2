/*
 * Declares the contract for a provider of focus, crosshair, sample-offset, alignment-laser,
 * standoff and approach controls. Several quantities appear twice: once as a DataValue and once as
 * a plain double accessor. Jog-style moves take a StageAction or FocusAction, and both enums
 * include Stop beside the directions. The approach calls take a wait handle and an Exception
 * callback, and the Engaged and Withdrawn events report tip state changes.
 */
using System;

namespace AnalysisStudio.AFM
{
    public interface ITipLoadProvider
    {
        double FocusValue { get; }
        double SavedFocusValue { get; set; }
        bool IsCameraZoomed { get; set; }

        event EngagedHandler Engaged;
        event WithdrawnHandler Withdrawn;
        Lorvovia.Metric.DataValue CrosshairOffsetXDataValue { get; }
        Lorvovia.Metric.DataValue CrosshairOffsetYDataValue { get; }
        double CrosshairOffsetXValue { get; set; }
        double CrosshairOffsetYValue { get; set; }
        bool IsTipReflectionFocus { get; set; }
        double SampleOffsetXValue { get;}
        double SampleOffsetYValue { get; }
        Lorvovia.Metric.DataValue StandoffHeightDataValue { get; }
        bool IsEngaged { get; }
        double IRFocusMicrons { get; }
        AnalysisStudio.Hardware.AlignmentLaserControlBase AlignmentLaserControl { get; set; }
        Lorvovia.Metric.DataValue AlignLaserOffsetXDataValue { get;}
        Lorvovia.Metric.DataValue AlignLaserOffsetYDataValue { get; }
        double AlignLaserOffsetXValue { get; set; }
        double AlignLaserOffsetYValue { get; set; }
        bool AlignLaserOn { get; set; }
        bool MovingAlignLaser { get; }

        event Action AlignLaserStarted;
        event Action AlignLaserStopped;
        /// <summary>
        /// The velocity getters take a VelocityMode (Fast 0, Medium 1, Slow 2) and return a
        /// DataValue for that speed rather than a raw double.
        /// </summary>
        Lorvovia.Metric.DataValue GetCrosshairXYVelocity(VelocityMode vMode);
        Lorvovia.Metric.DataValue GetSampleXYVelocity(VelocityMode vMode);
        Lorvovia.Metric.DataValue GetAlignLaserXYVelocity(VelocityMode vMode);

        void FocusMove(FocusAction action);
        void IRFocusMove(FocusAction action);
        void SampleFocusMove(FocusAction action);
        void CrosshairXYMove(StageAction action, VelocityMode vMode);
        void SampleXYMove(StageAction action, VelocityMode vMode);
        void AlignLaserXYMove(StageAction action, VelocityMode vMode);
        void SetFocus(double focus);
        void SetCrosshairOffsetX(double x_um);
        void SetCrosshairOffsetY(double y_um);
        /// <summary>
        /// This sets both axes in one call, beside the single-axis setters above.
        /// </summary>
        void SetCrosshairOffset(double x_um, double y_um);
        void SetAlignLaserOffsetX(double x_um);
        void SetAlignLaserOffsetY(double y_um);
        void SetAlignLaserOffset(double x_um, double y_um);
        void SetStandoffHeight(double standoff);
        void UpdateApproachValues();
        /// <summary>
        /// The wait-handle-plus-Exception-callback pair follows the same shape as
        /// IInitializableActuator.Initialize and the approach-style calls elsewhere in this
        /// document.
        /// </summary>
        void Approach(System.Threading.WaitHandle cxEvent, Action<Exception> callback);
        void ApproachAndEngage(System.Threading.WaitHandle cxEvent, Action<Exception> callback);
        void CameraOpenSettings();
        void SaveCameraImage();
        void SaveFocusPos();
        void StopAllMotors();
    }
}
