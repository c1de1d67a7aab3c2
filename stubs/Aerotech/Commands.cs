// Stand-in for the Aerotech Ensemble .NET library: Aerotech.Ensemble.Commands, the commands a controller carries
// out on its axes (enable, home, absolute moves, abort, and PSO, the position-synchronized output).
using System;
using Aerotech.Common.Collections;
using Aerotech.Common.Exceptions;

namespace Aerotech.Ensemble.Commands
{
    /// <summary>Whether a motion command returns at once or when the move is done.</summary>
    public enum WaitType
    {
        NoWait,
        MoveDone,
    }

    public enum PsoMode
    {
        Reset,
        Off,
        Arm,
        Fire,
    }

    public class ControllerCommands
    {
        internal ControllerCommands(Controller controller, string[] axisNames)
        {
            Axes = new NamedCollection<AxisCommands>();
            foreach (string axisName in axisNames)
                Axes.Add(axisName, new AxisCommands(controller, axisName));
            Motion = new MotionCommands(controller);
            PSO = new PsoCommands(controller);
        }

        public NamedCollection<AxisCommands> Axes { get; }
        public MotionCommands Motion { get; }
        public PsoCommands PSO { get; }
    }

    public class AxisCommands
    {
        internal AxisCommands(Controller controller, string axisName)
        {
            Motion = new AxisMotionCommands(controller, axisName);
        }

        public AxisMotionCommands Motion { get; }
    }

    public class AxisMotionCommands
    {
        private readonly Controller controller;
        private readonly string axisName;

        internal AxisMotionCommands(Controller controller, string axisName)
        {
            this.controller = controller;
            this.axisName = axisName;
        }

        public void Enable()
        {
            controller.GetAxis(axisName).Enabled = true;
        }

        public void Disable()
        {
            controller.GetAxis(axisName).Disable();
        }

        public void Home()
        {
            controller.GetAxis(axisName).Home();
        }
    }

    public class MotionCommands
    {
        private readonly Controller controller;
        internal MotionCommands(Controller controller) { this.controller = controller; }

        public void WaitMode(WaitType mode)
        {
            controller.CheckConnected();
            controller.waitMode = mode;
        }

        /// <summary>Moves the axis to a position (axis units) at a speed (units per second).</summary>
        public void MoveAbs(string axisName, double position, double speed)
        {
            controller.GetAxis(axisName).MoveAbs(position, speed);
        }

        public void Abort(string axisName)
        {
            controller.GetAxis(axisName).Abort();
        }
    }

    /// <summary>Position-synchronized output: pulses on an output line every fixed distance travelled, or on demand.</summary>
    public class PsoCommands
    {
        private readonly Controller controller;
        internal PsoCommands(Controller controller) { this.controller = controller; }

        public void Control(string axisName, PsoMode mode)
        {
            Axis axis = controller.GetAxis(axisName);
            if (mode == PsoMode.Reset)
            {
                axis.PsoTrackInput = 0;
                axis.PsoDistanceCounts = axis.PsoPulseTotalUs = axis.PsoPulseOnUs = 0;
                axis.PsoPulseOutput = false;
                mode = PsoMode.Off;
            }
            axis.PsoState = mode;
        }

        /// <summary>Which encoder input the distance is tracked on.</summary>
        public void TrackInput(string axisName, int input)
        {
            if (input < 0)
                throw new ControllerException(string.Format("Invalid PSO track input {0}.", input));
            controller.GetAxis(axisName).PsoTrackInput = input;
        }

        /// <summary>Distance between pulses, in encoder counts.</summary>
        public void DistanceFixed(string axisName, double counts)
        {
            if (!(counts > 0))
                throw new ControllerException(string.Format("Invalid PSO distance {0} counts.", counts));
            controller.GetAxis(axisName).PsoDistanceCounts = counts;
        }

        /// <summary>Pulse shape: total time and on time, in microseconds.</summary>
        public void Pulse(string axisName, double totalTimeUs, double onTimeUs)
        {
            if (!(totalTimeUs > 0) || !(onTimeUs > 0) || onTimeUs > totalTimeUs)
                throw new ControllerException(string.Format("Invalid PSO pulse: total {0} us, on {1} us.", totalTimeUs, onTimeUs));
            Axis axis = controller.GetAxis(axisName);
            axis.PsoPulseTotalUs = totalTimeUs;
            axis.PsoPulseOnUs = onTimeUs;
        }

        /// <summary>Sends the pulse shape to the PSO output.</summary>
        public void OutputPulse(string axisName)
        {
            controller.GetAxis(axisName).PsoPulseOutput = true;
        }
    }
}
