/*
 * A focus motor for the OAP adjustment stage that reuses IR6455LinearMotor unchanged, except for
 * adjusting its step scaling before initialization starts.
 */
using System;
using Lorvovia.Ir6455Usb;
using Lorvovia.Metric;
using System.Threading;
using Lorvovia.Logger;
using Lorvovia.Utilities;

namespace AnalysisStudio.Actuators
{
    public class IR6455OAPFocusMotor:IR6455LinearMotor
    {
        #region constructor
        public IR6455OAPFocusMotor(String name, OAPAdjustmentStageParams config, Ir6455Usb ir6455)
            : base(name, config, ir6455)
        {
        }
        public override void Initialize(WaitHandle cxEvent, Action<Exception> callback)
        {
            // When the config is OAPAdjustmentStageParams, UmPerStep is overwritten with
            // MicrostepsPerStep before the base initialization runs.
            if (this.Config is OAPAdjustmentStageParams)
                (this.Config as OAPAdjustmentStageParams).UmPerStep = (this.Config as OAPAdjustmentStageParams).MicrostepsPerStep;
            base.Initialize(cxEvent, callback);
        }
        #endregion
  
    }
}
