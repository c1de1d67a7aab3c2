// Stand-in for the Aerotech Ensemble .NET library's Controller and for the Ensemble controller on the network:
// one controller named "TestController" driving one linear axis "X" in millimetres (1000 counts/mm). Connect finds
// it; its axes move along a constant-speed trajectory in real time, so position and move status change as a move
// goes on.
using System;
using System.Diagnostics;
using System.Threading;
using Aerotech.Common.Collections;
using Aerotech.Common.Exceptions;
using Aerotech.Ensemble.Commands;
using Aerotech.Ensemble.Parameters;
using Aerotech.Ensemble.Status;

namespace Aerotech.Ensemble
{
    public class Controller
    {
        private static readonly Controller[] network = { new Controller("TestController", "X") };
        private static readonly NamedCollection<Controller> connected = new NamedCollection<Controller>();

        internal readonly NamedCollection<Axis> axes = new NamedCollection<Axis>();
        internal WaitType waitMode = WaitType.MoveDone;

        private Controller(string name, params string[] axisNames)
        {
            Name = name;
            foreach (string axisName in axisNames)
                axes.Add(axisName, new Axis(this, axisName));
            Commands = new ControllerCommands(this, axisNames);
            Parameters = new ControllerParameters(this, axisNames);
            DataCollection = new ControllerDataCollection(this, axisNames);
        }

        /// <summary>Connects to every controller found; they are then listed in ConnectedControllers by name.</summary>
        public static void Connect()
        {
            foreach (Controller controller in network)
            {
                controller.IsConnected = true;
                connected.Add(controller.Name, controller);
            }
        }

        /// <summary>Disconnects from all controllers (they stay listed, no longer connected).</summary>
        public static void Disconnect()
        {
            foreach (Controller controller in network)
                controller.IsConnected = false;
        }

        public static NamedCollection<Controller> ConnectedControllers
        {
            get { return connected; }
        }

        public string Name { get; }
        public bool IsConnected { get; private set; }
        public ControllerCommands Commands { get; }
        public ControllerParameters Parameters { get; }
        public ControllerDataCollection DataCollection { get; }

        internal void CheckConnected()
        {
            if (!IsConnected)
                throw new ControllerException(string.Format("Controller '{0}' is not connected.", Name));
        }

        internal Axis GetAxis(string axisName)
        {
            CheckConnected();
            Axis axis = axes[axisName];
            if (axis == null)
                throw new ControllerException(string.Format("Controller '{0}' has no axis '{1}'.", Name, axisName));
            return axis;
        }
    }

    /// <summary>One axis of the controller: drive state, trajectory and position-synchronized output.</summary>
    internal class Axis
    {
        private const double HomeSpeed = 10.0;   // units per second
        private static readonly Stopwatch clock = Stopwatch.StartNew();

        private readonly Controller controller;
        private readonly object sync = new object();
        private double from, to, speed, startSeconds;

        public Axis(Controller controller, string name)
        {
            this.controller = controller;
            Name = name;
        }

        public string Name { get; }
        public string UnitsName = "mm";
        public double CountsPerUnit = 1000.0;
        public bool Enabled;
        public PsoMode PsoState = PsoMode.Off;
        public int PsoTrackInput;
        public double PsoDistanceCounts, PsoPulseTotalUs, PsoPulseOnUs;
        public bool PsoPulseOutput;

        /// <summary>Commanded position now, along the current move.</summary>
        public double Position
        {
            get
            {
                lock (sync)
                {
                    if (!MoveActive)
                        return to;
                    return from + Math.Sign(to - from) * speed * (clock.Elapsed.TotalSeconds - startSeconds);
                }
            }
        }

        public bool MoveActive
        {
            get
            {
                lock (sync)
                    return speed > 0 && clock.Elapsed.TotalSeconds - startSeconds < Math.Abs(to - from) / speed;
            }
        }

        public void MoveAbs(double position, double velocity)
        {
            if (!Enabled)
                throw new ControllerException(string.Format("Axis '{0}' is not enabled.", Name));
            if (double.IsNaN(position) || !(velocity > 0))
                throw new ControllerException(string.Format("Invalid move on axis '{0}': position {1}, speed {2}.", Name, position, velocity));
            lock (sync)
            {
                from = Position;
                to = position;
                speed = velocity;
                startSeconds = clock.Elapsed.TotalSeconds;
            }
            if (controller.waitMode == WaitType.MoveDone)
                WaitDone();
        }

        public void Abort()
        {
            // The axis stops at once wherever its commanded position is now. The Ensemble
            // controller instead ramps the axis down at a deceleration rate.
            lock (sync)
                from = to = Position;
        }

        public void Disable()
        {
            Abort();
            Enabled = false;
        }

        /// <summary>Runs to the reference position 0 and waits there.</summary>
        public void Home()
        {
            if (!Enabled)
                throw new ControllerException(string.Format("Axis '{0}' is not enabled.", Name));
            // Homing here is only a plain move to 0 at the fixed HomeSpeed. The Ensemble
            // controller searches for its home reference, as its axis parameters set.
            WaitType mode = controller.waitMode;
            controller.waitMode = WaitType.NoWait;
            MoveAbs(0.0, HomeSpeed);
            controller.waitMode = mode;
            WaitDone();
        }

        private void WaitDone()
        {
            while (MoveActive)
                Thread.Sleep(1);
        }
    }
}
