// Stand-in for the Aerotech Ensemble .NET library: Aerotech.Ensemble.Parameters, the controller's axis parameters
// (units name and encoder counts per unit).
using Aerotech.Common.Collections;

namespace Aerotech.Ensemble.Parameters
{
    /// <summary>
    /// Builds one AxisParameters per listed axis name; each Parameter's Value reads or writes that
    /// Axis's UnitsName or CountsPerUnit directly, through a new Parameter on every property get.
    /// </summary>
    public class ControllerParameters
    {
        internal ControllerParameters(Controller controller, string[] axisNames)
        {
            Axes = new NamedCollection<AxisParameters>();
            foreach (string axisName in axisNames)
                Axes.Add(axisName, new AxisParameters(controller.axes[axisName]));
        }

        public NamedCollection<AxisParameters> Axes { get; }
    }

    public class AxisParameters
    {
        internal AxisParameters(Axis axis)
        {
            Units = new UnitsParameters(axis);
        }

        public UnitsParameters Units { get; }
    }

    public class UnitsParameters
    {
        private readonly Axis axis;
        internal UnitsParameters(Axis axis) { this.axis = axis; }

        public Parameter<string> UnitsName
        {
            get { return new Parameter<string>(() => axis.UnitsName, value => axis.UnitsName = value); }
        }

        public Parameter<double> CountsPerUnit
        {
            get { return new Parameter<double>(() => axis.CountsPerUnit, value => axis.CountsPerUnit = value); }
        }
    }

    /// <summary>One controller parameter, read and written through Value.</summary>
    public class Parameter<T>
    {
        private readonly System.Func<T> read;
        private readonly System.Action<T> write;

        internal Parameter(System.Func<T> read, System.Action<T> write)
        {
            this.read = read;
            this.write = write;
        }

        public T Value
        {
            get { return read(); }
            set { write(value); }
        }
    }
}
