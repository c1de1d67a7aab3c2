// Stand-in for the Aerotech Ensemble .NET library: the diagnostics a controller reports (Aerotech.Ensemble.Status),
// taken by ControllerDataCollection.RetrieveDiagnostics: per axis, the commanded position and the move status.
using Aerotech.Common.Collections;
using Aerotech.Ensemble.Status;

namespace Aerotech.Ensemble
{
    /// <summary>
    /// RetrieveDiagnostics checks the connection, then fills a packet with one entry per axis name,
    /// taking PositionCommand from the Axis's Position and setting InPosition to the negation of
    /// MoveActive.
    /// </summary>
    public class ControllerDataCollection
    {
        private readonly Controller controller;
        private readonly string[] axisNames;

        internal ControllerDataCollection(Controller controller, string[] axisNames)
        {
            this.controller = controller;
            this.axisNames = axisNames;
        }

        /// <summary>A snapshot of every axis' state, taken now.</summary>
        public ControllerDiagPacket RetrieveDiagnostics(bool allAxes)
        {
            controller.CheckConnected();
            ControllerDiagPacket packet = new ControllerDiagPacket();
            foreach (string axisName in axisNames)
            {
                Axis axis = controller.axes[axisName];
                bool moving = axis.MoveActive;
                packet.Add(axisName, new AxisDiagPacket(axis.Position, new AxisStatus(moving, !moving)));
            }
            return packet;
        }
    }
}

namespace Aerotech.Ensemble.Status
{
    public class ControllerDiagPacket : NamedCollection<AxisDiagPacket>
    {
        internal ControllerDiagPacket() { }
    }

    public class AxisDiagPacket
    {
        internal AxisDiagPacket(double positionCommand, AxisStatus axisStatus)
        {
            PositionCommand = positionCommand;
            AxisStatus = axisStatus;
        }

        public double PositionCommand { get; }
        public AxisStatus AxisStatus { get; }
    }

    public class AxisStatus
    {
        internal AxisStatus(bool moveActive, bool inPosition)
        {
            MoveActive = moveActive;
            InPosition = inPosition;
        }

        public bool MoveActive { get; }
        public bool InPosition { get; }
    }
}
