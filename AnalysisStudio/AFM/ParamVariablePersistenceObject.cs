/*
 * Holds parameter settings as plain public fields: a data signal, a start and end value with a
 * step count, and optional thermal and IR groups, where nullable fields can stay unset.
 */
namespace AnalysisStudio.AFM
{
    public class ParamVariablePersistenceObject
    {
        public class ThermalPersistenceObject
        {
            public double? calibratedStart;
            public double? calibratedEnd;
            public bool? modeSingle;
            public bool? modeDual;
            public bool? modeMirror;
            public bool? highPower;
            public bool? feedbackNone;
            public bool? feedbackDual;
            public bool? feedbackResistance;
            public double? igain;
            public double? pgain;
        }

        public class IRPersistenceObject
        {
            public double? laserPower;
        }

        public string dataSignal;
        public double start;
        public double end;
        public int steps;
        public bool? showAdvanced;
        /// <summary>
        /// Not initialized here, so thermal and ir start as null until assigned.
        /// </summary>
        public ThermalPersistenceObject thermal;
        public IRPersistenceObject ir;
    }
}
