/*
 * A single numeric result with an index, carried as a PlugInData item. Duplicate copies the listed
 * base members plus Value and DataIndex into a new instance, and Clone returns that duplicate.
 */
using System;

namespace Lorvovia.PlugIns
{
    // Declaration of PlugInDataValue
    public class PlugInDataValue : PlugInData, ICloneable
    {
        public double Value { get; set; }

        public int DataIndex { get; set; }

        public override PlugInData Duplicate()
        {
            var outdat= new PlugInDataValue
            {
                Name = this.Name,
                GroupLabel = this.GroupLabel,
                DataType = this.DataType,
                Reference = this.Reference,
                SrcReference = this.SrcReference,
                Value = this.Value,
                DataIndex = this.DataIndex
            };
            return outdat;
        }

        public override object Clone()
        {
            return this.Duplicate();
        }
    }
}
