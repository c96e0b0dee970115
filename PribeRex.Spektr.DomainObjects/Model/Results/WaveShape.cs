/*
 * Models a wave shape as a list of points, each with optional X, Y and Z components, and names one
 * reference item. Scaling builds new component values and leaves missing axes empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PribeRex.Spektr.DomainObjects.Utils;

namespace PribeRex.Spektr.DomainObjects.Model.Results
{
    [Serializable]
    public struct WaveShapeItem
    {
        public double Value { get; set; }
        public MyData.Vector Vector { get; set; }
        public bool IsReper { get; set; }

        public WaveShapeItem MultBy(double k)
        {
            // Returns a scaled copy and keeps Vector and IsReper; the struct it is called on is
            // unchanged.
            return new WaveShapeItem { Vector = Vector, Value = Value * k, IsReper = IsReper };
        }

        public override string ToString()
        {
            return Value.ToString(Constans.FrequancyFormat);
        }
    }

    [Serializable]
    public class WaveShapePoint
    {
        public WaveShapeItem? X { get; set; }
        public WaveShapeItem? Y { get; set; }
        public WaveShapeItem? Z { get; set; }
        public uint PointN { get; set; }

        public void MultiplyBy(double k)
        {
            // Null axes stay null; only present components are scaled.
            X = X == null ? (WaveShapeItem?)null : X.Value.MultBy(k);
            Y = Y == null ? (WaveShapeItem?)null : Y.Value.MultBy(k);
            Z = Z == null ? (WaveShapeItem?)null : Z.Value.MultBy(k);

        }

        /// <summary>
        /// Gives the largest absolute component, for example X = -3 and Y = 2 give 3. It returns 0
        /// when all components are null.
        /// </summary>
        public double MaxValue()
        {
            double val = 0;
            if (X != null)
            {
                val = Math.Abs(X.Value.Value);
            }
            if (Y != null)
            {
                val = Math.Max(val, Math.Abs(Y.Value.Value));
            }
            if (Z != null)
            {
                val = Math.Max(val, Math.Abs(Z.Value.Value));
            }

            return val;
        }
    }

    [Serializable]
    public class WaveShape
    {
        /// <summary>
        /// The list reference is fixed, but callers add and remove points through Items.
        /// </summary>
        readonly List<WaveShapePoint> _items = new List<WaveShapePoint>();
        public List<WaveShapePoint> Items
        {
            get { return _items; }
        }

        public WaveShapeItem ReperItem { get; set; }
        public string ReperName { get; set; }
        public UInt32 ReperNo { get; set; }
    }
}
