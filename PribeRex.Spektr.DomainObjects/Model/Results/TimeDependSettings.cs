/*
 * Describes a time-dependent calculation: an ordered sample index range, a separately stored
 * Length and a frequency. Equality and hashing cover all four values.
 */
using System;

namespace PribeRex.Spektr.DomainObjects.Model.Results
{
    [Serializable]
    public class TimeDependSettings
    {
        public int FirstIndex { get; private set; }
        public int LastIndex { get; private set; }
        /// <summary>
        /// Length is set independently of the index span that GetLength computes, and it is
        /// writable. Changing it alters Equals and GetHashCode results.
        /// </summary>
        public int Length { get; set; }
        public double Frequancy { get; private set; }

        public TimeDependSettings(int firstIndex, int lastIndex, int length, double frequancy)
        {
            // The indices are swapped if reversed, so FirstIndex <= LastIndex always holds.
            FirstIndex = Math.Min(firstIndex, lastIndex);
            LastIndex = Math.Max(firstIndex, lastIndex);
            Length = length;
            Frequancy = frequancy;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((TimeDependSettings)obj);
        }

        public int GetLength()
        {
            return LastIndex - FirstIndex + 1;
        }

        protected bool Equals(TimeDependSettings other)
        {
            return FirstIndex == other.FirstIndex && LastIndex == other.LastIndex && Length == other.Length && Frequancy.Equals(other.Frequancy);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = FirstIndex;
                hashCode = (hashCode * 397) ^ LastIndex;
                hashCode = (hashCode * 397) ^ Length;
                hashCode = (hashCode * 397) ^ Frequancy.GetHashCode();
                return hashCode;
            }
        }
    }
}
