/*
 * Describes a readable sensor with a display name, color, units and Metric formatting details. It
 * offers two reads: one returns a bare Double and one returns a DataValue.
 */
using Lorvovia.Config;
using Lorvovia.Config.Legacy;
using Lorvovia.Data;
using Lorvovia.Metric;
using System;

namespace AnalysisStudio.Sensors
{
    public interface ISensor
    {
        string Name { get; }
        object Configuration { get; }
        string Units { get; }
        System.Drawing.Color Color { get; }

        Lorvovia.Metric.Metric Metric { get; }
        Lorvovia.Metric.Prefix Prefix { get; }
        Int32 SigFigs { get; }
        Lorvovia.Metric.DataUnit DataUnits { get; }
        Double Value();
        DataValue DataValue();
    }
}
