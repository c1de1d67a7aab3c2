using System.ComponentModel;             // For Design features.
using System.Runtime.InteropServices;    // For StructLayout.
using System.Runtime.Serialization;      // For serializing methods (delegates as properties) .
using System.Xml.Serialization;          // For serializing to xml.

namespace Lorvovia.Metric
{
    public  delegate void ValueUpdatedHandler();
    /// <summary>
    /// Detail variant passes the value before and after the change to each subscriber.
    /// </summary>
    public delegate void ValueUpdatedDetailHandler(double oldValue, double newValue);
}
