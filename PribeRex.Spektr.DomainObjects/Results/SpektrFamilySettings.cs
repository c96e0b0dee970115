/*
 * Carries the frequency range, window offset percent and window count that GetFamily reads. The
 * values are checked once in the constructor and cannot change afterwards. Equality and hashing
 * both use all four fields, so equal settings hash alike.
 */
using System;

namespace PribeRex.Spektr.DomainObjects.Results
{
    [Serializable]
    public class SpektrFamilySettings
    {
        public double MaxHz { get; private set; }
        public double MinHz { get; private set; }
        public double Offset { get; private set; }
        public int Count { get; private set; }

        public SpektrFamilySettings(double minHz, double maxHz, double offset, int count)
        {
            // Count must be at least 1 and offset must lie from 0 to 100. MinHz and MaxHz are not
            // checked against each other.
            if (count < 1 || offset < 0 || offset > 100) throw new System.ArgumentException();
            MaxHz = maxHz;
            MinHz = minHz;
            Offset = offset;
            Count = count;
        }

        protected bool Equals(SpektrFamilySettings other)
        {
            // Doubles are compared exactly, so values that differ only by rounding are not equal.
            return MaxHz.Equals(other.MaxHz) && MinHz.Equals(other.MinHz) && Offset.Equals(other.Offset) && Count == other.Count;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type must match, so a subclass instance never equals a base instance with
            // the same fields.
            if (obj.GetType() != GetType()) return false;
            return Equals((SpektrFamilySettings)obj);
        }

        public override int GetHashCode()
        {
            // Unchecked lets the multiply-by-397 combination wrap on overflow instead of throwing.
            unchecked
            {
                var hashCode = MaxHz.GetHashCode();
                hashCode = (hashCode * 397) ^ MinHz.GetHashCode();
                hashCode = (hashCode * 397) ^ Offset.GetHashCode();
                hashCode = (hashCode * 397) ^ Count;
                return hashCode;
            }
        }
    }
}
