/*
 * A list of PlugInData used as the input and output of plug-ins and chains. Its constructors only
 * forward to List's empty, copying and capacity constructors.
 */
using System.Collections.Generic;

namespace Lorvovia.PlugIns
{
    public class PlugInDataCollection : List<PlugInData>
    {
        public PlugInDataCollection() : base()
        {
            ;
        }

        public PlugInDataCollection(IEnumerable<PlugInData> input) : base(input)
        {
            ;
        }

        public PlugInDataCollection(int size) : base(size)
        {
            ;
        }
    }
}
