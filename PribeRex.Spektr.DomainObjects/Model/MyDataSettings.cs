/*
 * Keeps the per-column vector, scaling, number and style. Clone copies the values and clones the
 * Style as well, so a clone does not share its style object. Style must not be null; MyData's
 * constructor supplies one.
 */
using System;

namespace PribeRex.Spektr.DomainObjects.Model
{
    [Serializable]
    public class MyDataSettings
    {
        public MyData.Vector Vector { get; set; }

        public double Offset { get; set; }
        public double Multiplier { get; set; }

        public uint Number { get; set; }
        public MyDataStyle Style { get; set; }

        public MyDataSettings Clone()
        {
            return new MyDataSettings
                                          {
                                              Vector = this.Vector,
                                              Offset = this.Offset,
                                              Multiplier = this.Multiplier,
                                              Style = this.Style.Clone(),
                                              Number = this.Number
                                          };
        }
    }
}
