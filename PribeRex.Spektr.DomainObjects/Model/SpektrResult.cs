/*
 * Holds one computed spectrum: amplitude and phase arrays, the settings that produced them, and
 * the source series. Entry k matches frequency MinHz + k*Step as Spektr builds them. The class
 * finds peak indices and computes the phase difference against another spectrum with equal
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PribeRex.Spektr.DomainObjects.Model.Results;

namespace PribeRex.Spektr.DomainObjects.Model
{
    [Serializable]
    public class SpektrResult
    {
        /// <summary>
        /// Настройки для спектра
        /// </summary>
        public SpektrSettings Settings { get; private set; }

        /// <summary>
        /// Вычисленный спектр (амплитудный)
        /// </summary>
        public double[] Spektr { get; private set; }
        /// <summary>
        /// Вычисленная фаза
        /// </summary>
        public double[] Faza { get; private set; }

        public MyData Data { get; private set; }

        public SpektrResult(double[] spektr, double[] faza, SpektrSettings settings, MyData data)
        {
            Spektr = spektr;
            Faza = faza;
            Data = data;
            Settings = settings;
        }

        /// <summary>
        /// Возвращает индексы вершин спектра
        /// </summary>
        public int[] GetSpektrTops()
        {
            // A peak is an interior entry strictly above both neighbours and above five times the
            // mean. For example, in ten values that are all 0 except a 10 at index 3, the mean is
            // 1 and index 3 is reported. Endpoints are never reported, and arrays shorter than
            // four give none.
            var result = new List<int>();
            if (Spektr.Length > 3)
            {
                // очень "понятная" эвристика
                double threshold = 5 * Spektr.Average();
                for (var i = 1; i < Spektr.Length - 1; i++)
                {
                    if (Spektr[i] > threshold && Spektr[i] > Spektr[i - 1] && Spektr[i] > Spektr[i + 1]) result.Add(i);
                }
            }

            return result.ToArray();
        }

        public PhaseDifferenceOld GetPhaseDifference(SpektrResult other, double offset = 0)
        {
            // The comparison relies on SpektrSettings equality, so both spectra share the same
            // frequency grid.
            if (!Equals(this.Settings, other.Settings)) throw new ArgumentException("Settings not equals");
            var arr = new double[this.Faza.Length];
            for (var i = 0; i < this.Faza.Length; i++)
            {
                var res = other.Faza[i] - this.Faza[i];
                // C# % keeps the sign of the dividend, so the difference lands strictly between -π
                // and π. A difference of 4 becomes about 0.858 and -4 becomes about -0.858. The
                // offset is added afterwards and is not wrapped again.
                res = res % Math.PI;
                arr[i] = res + offset;
            }
            return new PhaseDifferenceOld(arr, Settings.Clone(), Data, offset);
        }
    }
}
