/*
 * Holds one decrement value for a DataHolder and frequency, with the family it came from and a
 * curve of (x, y) pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PribeRex.Spektr.DomainObjects.Results;

namespace PribeRex.Spektr.DomainObjects.Model.Results
{
    [Serializable]
    public class DecrementResult
    {        
        public DataHolder Holder { get; private set; }
        public ResultFrequancy Frequancy { get; private set; }
        /// <summary>
        /// Accepted is the only property that can change after construction.
        /// </summary>
        public bool Accepted { get; set; }
        public double Value { get; private set; }
        public DecrementFamily DecrementFamily { get; private set; }
        public KeyValuePair<double, double>[] Approximate { get; private set; }

        public DecrementResult(double value, DataHolder holder, ResultFrequancy frequancy, DecrementFamily decrementFamily, KeyValuePair<double, double>[] approximate)
        {
            Approximate = approximate;
            DecrementFamily = decrementFamily;
            Value = value;
            Holder = holder;
            Frequancy = frequancy;
        }

        public override string ToString()
        {
            // Gives, for example, "Holder: a(X), b(Y)", listing each family member's name and
            // vector.
            return Holder.Name + ": " + string.Join(", ", DecrementFamily.DataList.Select(x => x.Name + "(" + x.Settings.Vector + ")").ToArray());
        }
    }
}
