/*
 * Holds the amplitude and phase found at one frequency, as returned by the single-frequency
 * GetSpektrAmplitude. Both values are set only in the constructor.
 */
namespace PribeRex.Spektr.DomainObjects.DataOperations
{
    public class SpektrPoint
    {
        /// <summary>
        /// Амплитуда
        /// </summary>
        public double Amplitude { get; private set; }
        /// <summary>
        /// Фаза
        /// </summary>
        public double Phase { get; private set; }

        public SpektrPoint(double amplitude, double phase)
        {
            Amplitude = amplitude;
            Phase = phase;
        }
    }
}
