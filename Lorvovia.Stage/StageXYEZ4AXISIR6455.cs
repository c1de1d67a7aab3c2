using System;
using System.Linq;
using System.Threading;
using System.Reflection;
using System.Resources;
using Lorvovia.Logger;
using System.Runtime;

namespace Lorvovia.Stage
{
    /// <summary>
    /// StageXYEZHR17EN using EZ4AXIS.
    /// </summary>
    public class StageXYEZ4AXISIR6455 : IDisposable, IXYStage
    {
        private StageComIR6455 com;
        private StageAxisEZ4AXISIR6455 axisX;
        private StageAxisEZ4AXISIR6455 axisY;

        /// <summary>
        /// Null when the axis is missing or its AxisInfo is not MOTORINFO_EZ4AXISIR6455; Initialize
        /// checks for this before anything else.
        /// </summary>
        private MOTORINFO_EZ4AXISIR6455 infoX
        {
            get { return this.axisX == null ? null : this.axisX.AxisInfo as MOTORINFO_EZ4AXISIR6455; }
        }
        private MOTORINFO_EZ4AXISIR6455 infoY
        {
            get { return this.axisY == null ? null : this.axisY.AxisInfo as MOTORINFO_EZ4AXISIR6455; }
        }

        public StageXYEZ4AXISIR6455(StageComIR6455 stageCom, StageAxisEZ4AXISIR6455 axisX, StageAxisEZ4AXISIR6455 axisY)
        {
            this.com = stageCom;

            this.axisX = axisX;
            this.axisY = axisY;

            this.Status = "Idle";
        }

        public string Status
        {
            // Reads X's status, or Y's when there is no X axis. The setter writes both, so they
            // stay equal.
            get { return (this.axisX ?? this.axisY).Status; }
            private set
            {
                if(null != this.axisX) this.axisX.Status = value;
                if(null != this.axisY) this.axisY.Status = value;
            }
        }

        protected void SendCommand(string cmd)
        {
            // Both axes go out with X's index character and mode, so multi-axis commands assume X
            // and Y are on that one controller.
            this.com.IR6455.allMotionSendCommand(cmd, this.infoX.Config.indexChar.ToString(), this.infoX.Config.useOEMMode);
        }
        protected string SendCommand(string cmd, out int status)
        {
            return this.com.IR6455.allMotionSendAndReceive(cmd, this.infoX.Config.indexChar.ToString(), this.infoX.Config.useOEMMode, out status);
        }

        protected string MultiAxisFormat<T>(T x, T y)
        {
            int ix = this.infoX.Config.axis;
            int iy = this.infoY.Config.axis;
            // Four comma-separated fields for channels 1 to 4, with the others left empty. For
            // example, X on 1, Y on 3, x = 100 and y = 200 give "100,,200,". If both axes use the
            // same channel, x wins; channels outside 1 to 4 are dropped.
            return string.Join(",", Enumerable.Range(1, 4).Select(chan => chan == ix ? x.ToString() : chan == iy ? y.ToString() : string.Empty));
        }

        private bool IsMoving
        {
            get { return this.axisX.IsMoving() || this.axisY.IsMoving(); }
        }
        private void WaitStopped()
        {
            // Polls every 100 ms with no time limit; a cancel on either axis ends the wait.
            while (this.IsMoving && !this.InitCanceled)
                Thread.Sleep(TimeSpan.FromMilliseconds(100));
        }
        private bool InitCanceled
        {
            get { return this.axisX.WasCanceled || this.axisY.WasCanceled; }
        }

        #region IDisposable Members

        public void Dispose()
        {
            // do nothing, derived classes are responsible to dispose any stage specific resources
        }

        #endregion IDisposable Members

        #region IXYStage

        bool IXYStage.IsMoving
        {
            get { return this.IsMoving; }
        }

        string IXYStage.Status
        {
            get { return this.Status; }
        }

        void IXYStage.Initialize()
        {
            try
            {
                // make sure we have the configuration information
                if (null == this.infoX || null == this.infoY || null == this.infoX.Config || null == this.infoY.Config)
                    throw new Exception("Missing X/Y stage configuration information.");

                // don't initialize if not enabled
                if (!this.infoX.IsEnabled || !this.infoY.IsEnabled)
                {
                    // One disabled axis disables the whole stage, and nothing is sent.
                    this.Status = "Disabled";
                    return;
                }

                // initialize and ready status
                this.Status = "Initializing";

                // configure the axes for proper initialization
                this.axisX.Configure();
                this.axisY.Configure();

                // adjust the home position to be the center of the stage range
                const int min = 400000; // minimum travel in encoder steps
                // Twice the larger encoder distance of either range end from zero, but at least
                // 400000.
                int rangeMax = Math.Max(Math.Abs(this.axisX.RealPosToEncoder(this.infoX.RangeMin)), Math.Abs(this.axisX.RealPosToEncoder(this.infoX.RangeMax)));
                // For example, X spanning encoder -50000 to 120000 gives 240000, which is raised
                // to 400000; an extreme of 300000 gives 600000.
                rangeMax = Math.Max(min, 2 * rangeMax); // use the minimum or 2 times X stage distance, whichever is greater
                int rangeMaxY = Math.Max(Math.Abs(this.axisY.RealPosToEncoder(this.infoY.RangeMin)), Math.Abs(this.axisY.RealPosToEncoder(this.infoY.RangeMax)));
                rangeMaxY = Math.Max(min, 2 * rangeMaxY); // use the minimum or 2 times Y stage distance, whichever is greater
                this.SendCommand(string.Format("Z{0}R", this.MultiAxisFormat(rangeMax, rangeMaxY)));
                // The home move below is sent only after both axes have stopped.
                this.WaitStopped();
                if (this.InitCanceled)
                {
                    // A cancel stops both axes and returns without an exception.
                    this.Status = "Initialize canceled";
                    ((IXYStage)this).Stop();
                    return;
                }

                // move to stage home position
                if (this.axisX.OverrideHomePosition || this.axisY.OverrideHomePosition)
                {
                    // The saved position is used only when an override is set on either axis and
                    // both saved values are numbers; otherwise Home is used.
                    if (!double.IsNaN(this.axisX.SavedPosition) && !double.IsNaN(this.axisY.SavedPosition))
                    {
                        // move to the position stored in the registry (saved on last successful session close)
                        this.Status = "Move to saved position";
                        ((IXYStage)this).MoveAbsolute(this.axisX.SavedPosition, this.axisY.SavedPosition);
                    }
                    else
                    {
                        // move to predefined X / Y position
                        this.Status = "Move to home position";
                        ((IXYStage)this).MoveAbsolute(this.infoX.Home, this.infoY.Home);
                    }
                }
                else
                {
                    // move to predefined X / Y position
                    this.Status = "Move to home position";
                    ((IXYStage)this).MoveAbsolute(this.infoX.Home, this.infoY.Home);
                }
                this.WaitStopped();
                if (this.InitCanceled)
                {
                    this.Status = "Initialize canceled";
                    ((IXYStage)this).Stop();
                    return;
                }

                // we are initialized and ready
                this.Status = "Initialized and ready";
            }
            catch (Exception ex)
            {
                // The error text becomes the status before the wrapped exception is thrown.
                this.Status = ex.Message;
                throw new Exception("Error sending 'Initialize' command.", ex);
            }
        }

        void IXYStage.Stop()
        {
            // cancel all movement
            try { this.axisX.Stop(); this.axisY.Stop(); }
            catch (Exception ex)
            {
                throw new Exception("Error sending 'Stop' command.", ex);
            }
        }

        void IXYStage.MoveVelocity(double x_umPerSec, double y_umPerSec)
        {
            // A zero speed leaves that channel empty in both commands. Otherwise the sign picks
            // RangeMax or RangeMin as the target and the magnitude sets the speed.
            // CommandedPosition is not changed, so a later MoveRelative starts from the last
            // target, not from where this move stopped.
            try
            {
                // set the velocity
                this.SendCommand(string.Format("V{0}R", this.MultiAxisFormat(0.0 == x_umPerSec ? string.Empty : this.axisX.RealVelocityToEncoder(Math.Abs(x_umPerSec)).ToString(), 0.0 == y_umPerSec ? string.Empty : this.axisY.RealVelocityToEncoder(Math.Abs(y_umPerSec)).ToString())));

                // set the distance to travel (to plus or minus the respective stage range, depending on the velocity direction)
                this.SendCommand(string.Format("A{0}R", this.MultiAxisFormat(0.0 == x_umPerSec ? string.Empty : this.axisX.RealPosToEncoder(x_umPerSec > 0 ? this.infoX.RangeMax : this.infoX.RangeMin).ToString(), 0.0 == y_umPerSec ? string.Empty : this.axisY.RealPosToEncoder(y_umPerSec > 0 ? this.infoY.RangeMax : this.infoY.RangeMin).ToString())));
                // the stage will move in this direction until a different command is issued
            }
            catch (Exception ex)
            {
                throw new Exception("Error sending 'MoveVelocity' command.", ex);
            }
        }

        void IXYStage.MoveRelative(double x_um, double y_um)
        {
            // Starts from CommandedPosition, the last target sent, not from a read-back position.
            // The sum passes through LimitRealPosition before conversion.
            try
            {
                // calculate the new target position
                int x = this.axisX.RealPosToEncoder(this.axisX.LimitRealPosition(this.axisX.EncoderPosToReal(this.axisX.CommandedPosition) + x_um));
                int y = this.axisY.RealPosToEncoder(this.axisY.LimitRealPosition(this.axisY.EncoderPosToReal(this.axisY.CommandedPosition) + y_um));
                // The targets are stored before sending, so a failed send leaves them holding the
                // new values.
                this.axisX.CommandedPosition = x;
                this.axisY.CommandedPosition = y;

                // instruct the stage to move to the new target position
                this.SendCommand(string.Format("A{0}R", this.MultiAxisFormat(x, y)));
            }
            catch (Exception ex)
            {
                throw new Exception("Error sending 'MoveRelative' command.", ex);
            }
        }

        void IXYStage.MoveAbsolute(double x_um, double y_um)
        {
            try
            {
                int x = this.axisX.RealPosToEncoder(this.axisX.LimitRealPosition(x_um));
                int y = this.axisY.RealPosToEncoder(this.axisY.LimitRealPosition(y_um));
                // Stored before sending, as in MoveRelative.
                this.axisX.CommandedPosition = x;
                this.axisY.CommandedPosition = y;

                // instruct the stage to move until the encoder reads the new target
                this.SendCommand(string.Format("A{0}R", this.MultiAxisFormat(x, y)));
                // the stage will move until stopped or the target position has been reached
            }
            catch (Exception ex)
            {
                throw new Exception("Error sending 'MoveAbsolute' command.", ex);
            }
        }

        #endregion IXYStage
    }
}
