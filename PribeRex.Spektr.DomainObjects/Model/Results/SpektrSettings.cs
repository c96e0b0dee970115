/*
 * Describes a spectrum window: a sample index range and a frequency band with a step. The
 * constructor orders both pairs, and frequencies are snapped to the step grid.
 */
using System;

namespace PribeRex.Spektr.DomainObjects.Model.Results
{
    [Serializable]
    public class SpektrSettings
    {
        public int FirstIndex { get; private set; }
        public int LastIndex { get; private set; }
        public int Length
        {
            get
            {
                // Inclusive count: indices 2 to 5 give 4.
                return LastIndex - FirstIndex + 1;
            }
        }
        public double MinHz { get; private set; }
        public double MaxHz { get; private set; }
        public double Step { get; private set; }

        public SpektrSettings(int firstIndex, int lastIndex, double minHz, double maxHz, double step = 0)
        {
            // Arguments given in reverse order are swapped, so FirstIndex <= LastIndex and MinHz
            // <= MaxHz always hold.
            FirstIndex = Math.Min(firstIndex, lastIndex);
            LastIndex = Math.Max(firstIndex, lastIndex);
            MinHz = Math.Min(minHz, maxHz);
            MaxHz = Math.Max(minHz, maxHz);
            Step = step;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((SpektrSettings)obj);
        }        

        public SpektrSettings Clone()
        {
            return new SpektrSettings(FirstIndex, LastIndex, MinHz, MaxHz, Step);            
        }

        public double GetNearestFrequancy(double x)
        {
            // With no step set, no snapping is possible and 0 is returned.
            if (Step == 0 || MinHz > MaxHz)
                return 0;
            if (x < MinHz)
                return MinHz;
            if (x > MaxHz)
                return MaxHz;
            var d = x - MinHz;
            // MinHz 10, Step 0.5 and x 11.3 give 1.3 / 0.5 = 2.6, which rounds to 3, so the result
            // is 11.5. Math.Round rounds halves to even, so 2.5 becomes 2.
            d = (int)Math.Round(d / Step);
            return MinHz + d*Step;
        }

        /// <summary>
        /// CheckStep changes Step, which is part of Equals and GetHashCode, so an instance used as
        /// a hash key must not go through it afterwards.
        /// </summary>
        public void CheckStep(double spektrSteps)
        {            
            if (Step.Equals(0))
            {
                // Only a zero step is derived: a band of 0 to 1 over 2000 steps gives 0.0005,
                // which is raised to the 0.001 floor.
                Step = (MaxHz - MinHz) / spektrSteps;
                Step = Math.Max(0.001, Step);
            }
        }

        protected bool Equals(SpektrSettings other)
        {
            return FirstIndex == other.FirstIndex && LastIndex == other.LastIndex && MinHz.Equals(other.MinHz) && MaxHz.Equals(other.MaxHz) && Step.Equals(other.Step);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = FirstIndex;
                hashCode = (hashCode * 397) ^ LastIndex;
                hashCode = (hashCode * 397) ^ MinHz.GetHashCode();
                hashCode = (hashCode * 397) ^ MaxHz.GetHashCode();
                hashCode = (hashCode * 397) ^ Step.GetHashCode();
                return hashCode;
            }
        }
    }
}
