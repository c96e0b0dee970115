/*
 * Computes amplitude and phase spectra of data series by summing cosine and sine products directly
 * at evenly spaced frequencies. The public overloads validate the index range and the holder's
 * sample frequency, build a SpektrSettings, and run the private GetSpektr once per series in
 * parallel. GetFamily computes the whole record plus a set of overlapping windows of one series.
 * The TimeDependSettings methods slide a window along the series at one fixed frequency.
 * Amplitudes are divided by the holder's Frequancy, and phases come from the shared GetPhase(cos,
 * sin).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.DomainObjects.Model.Results;
using PribeRex.Spektr.DomainObjects.Results;

namespace PribeRex.Spektr.DomainObjects.DataOperations
{
    /// <summary>
    /// основные ф-ии для расчетов
    /// </summary>
    public static class Spektr
    {
        /// <summary>
        /// Возращает список спектров для каждого myData в holder
        /// </summary>
        /// <param name="firstIndex">первый индекс</param>
        /// <param name="lastIndex">последний индекс, может быть меньше первого</param>
        /// <param name="step"> шаг, если 0 то берется из MyData.SpektrSteps</param>
        public static List<SpektrResult> CalculateSpektrs(DataHolder holder, int firstIndex, int lastIndex, double step)
        {
            // Invalid input yields null, while equal indices yield an empty list, so callers must
            // tell the two cases apart.
            if (holder == null) return null;
            if (firstIndex < 0 || firstIndex >= holder.Time.Length) return null;
            if (lastIndex < 0 || lastIndex >= holder.Time.Length) return null;
            if (lastIndex == firstIndex) return new List<SpektrResult>();
            var timeStep = 1 / holder.Frequancy;
            if (timeStep <= 0) return null;
            // The two indices are ordered here, so callers may pass the range in either direction.
            var firstIndexValid = Math.Min(firstIndex, lastIndex);
            var lastIndexValid = Math.Max(firstIndex, lastIndex);
            // The query is not AsOrdered, so the list order need not follow DataList. Each
            // SpektrResult carries its Data to identify its series.
            return holder.DataList.AsParallel().Select(myData => GetSpektr(myData, firstIndexValid, lastIndexValid, timeStep, step)).ToList();
        }
        /// <summary>
        /// Возращает список спектров для каждого myData в holder
        /// </summary>
        /// <param name="firstIndex">первый индекс</param>
        /// <param name="lastIndex">последний индекс, может быть меньше первого</param>
        /// <param name="maxHz">максимальное значение спектра</param>
        /// <param name="step"> шаг, если 0 то берется из MyData.SpektrSteps</param>
        /// <param name="minHz">минимальное значение спектра</param>
        public static List<SpektrResult> CalculateSpektrs(DataHolder holder, int firstIndex, int lastIndex, double minHz, double maxHz, double step = 0)
        {
            if (holder == null) return null;
            if (firstIndex < 0 || firstIndex >= holder.Time.Length) return null;
            if (lastIndex < 0 || lastIndex >= holder.Time.Length) return null;
            if (lastIndex == firstIndex) return new List<SpektrResult>();
            var timeStep = 1 / holder.Frequancy;
            // Equal bounds would give an empty frequency range and are rejected with null.
            if (minHz.Equals(maxHz)) return null;

            // A zero step passes this check. The private GetSpektr calls CheckStep with the
            // series' SpektrSteps before it reads Step.
            if (timeStep <= 0 || step < 0) return null;

            // One settings instance is shared by every series in the parallel query below.
            var settings = new SpektrSettings(firstIndex, lastIndex, minHz, maxHz, step);

            return holder.DataList.AsParallel().Select(myData => GetSpektr(myData, settings, timeStep)).ToList();
        }

        /// <summary>
        /// Возращает спектр по указанным параметрам для указанного myData
        /// </summary>
        private static SpektrResult CalculateSpektr(MyData myData, SpektrSettings settings)
        {
            // Unlike the public overloads, this throws ArgumentException for a missing series or
            // holder and for out-of-range indices. It returns an empty result for a zero-length
            // range or equal bounds, and null for a non-positive time step or negative step.
            if (myData == null || myData.Holder == null) throw new ArgumentException();
            if (settings.FirstIndex < 0 || settings.FirstIndex >= myData.Holder.Time.Length) throw new ArgumentException();
            if (settings.LastIndex < 0 || settings.LastIndex >= myData.Holder.Time.Length) throw new ArgumentException();
            if (settings.LastIndex == settings.FirstIndex) return new SpektrResult(new double[0], new double[0], settings, myData);
            var timeStep = 1 / myData.Holder.Frequancy;
            if (settings.MinHz.Equals(settings.MaxHz)) return new SpektrResult(new double[0], new double[0], settings, myData);
            if (timeStep <= 0 || settings.Step < 0) return null;
            return GetSpektr(myData, settings, timeStep);
        }

        public static IList<SpektrResult> GetFamily(MyData data, SpektrFamilySettings settings)
        {
            return GetFamily(data, settings.MinHz, settings.MaxHz, settings.Offset, settings.Count);
        }

        /// <summary>
        /// The list starts with the whole-record spectrum, followed by window spectra ordered by
        /// start index. Each window spans Time.Length*(100-offset)/100 samples, and the window
        /// starts are spread evenly over offset percent of the record. For example, with 1000
        /// samples, offset 20 and count 3, length is 800 and the windows are [0,800], [100,900] and
        /// [200,999].
        /// </summary>
        private static IList<SpektrResult> GetFamily(MyData mydata, double minHz, double maxHz, double offset, int count)
        {
            var result = new List<SpektrResult>();
            var length = (int)Math.Round(mydata.Holder.Time.Length * (100 - offset) / 100);
            var blanks = new List<SpektrFamilyBlank>();
            // The whole-record blank is always added, so the lookup further down finds a match.
            blanks.Add(new SpektrFamilyBlank(mydata, new SpektrSettings(0, mydata.Holder.Time.Length - 1, minHz, maxHz)));
            // A single window is handled separately because the general start formula divides by
            // count - 1.
            if (count == 1)
            {
                blanks.Add(new SpektrFamilyBlank(mydata, new SpektrSettings(0, Math.Min(length, mydata.Holder.Time.Length - 1), minHz, maxHz)));
            }
            else
            {
                for (var i = 0; i < count; i++)
                {
                    var first = (int)Math.Round(mydata.Holder.Time.Length * i * offset / 100 / (count - 1));
                    // The window end is clamped to the last sample. With offset 0 every window
                    // covers the whole record.
                    var last = Math.Min(first + length, mydata.Holder.Time.Length - 1);
                    blanks.Add(new SpektrFamilyBlank(mydata, new SpektrSettings(first, last, minHz, maxHz)));
                }
            }

            var results = blanks.AsParallel().Select(x => x.GetSpektr()).ToList();
            // The whole-record result is picked by its exact bounds. If a window has the same
            // bounds, First takes whichever comes first in the parallel output.
            var firstItem = results.Where(x => x.Settings.FirstIndex == 0).First(x => x.Settings.LastIndex == mydata.Holder.Time.Length - 1);
            result.Add(firstItem);
            // Only the chosen instance is excluded, so a window with identical bounds still
            // appears among the sorted windows.
            result.AddRange(results.Where(x => x != firstItem).OrderBy(x => x.Settings.FirstIndex));
            return result;
        }

        /// <summary>
        /// Возвращает спектр, используя обычное преобразование фурье вместо бпф
        /// </summary>
        private static SpektrResult GetFurieSpektr(MyData data, SpektrSettings settings, double timeStep)
        {
            var countDots = settings.Length;
            var mas = new double[countDots];
            var j = 0;
            for (var i = settings.FirstIndex; i <= settings.LastIndex; i++)
            {
                mas[j++] = data[i];
            }
            // The frequency count is truncated: MinHz 0, MaxHz 100 and Step 0.5 give 201
            // frequencies, 0 to 100. A quotient just below a whole number drops the top frequency.
            var countResult = (int)((settings.MaxHz - settings.MinHz) / settings.Step + 1);
            var resultFrequancy = new double[countResult];
            var resultPhase = new double[countResult];
            // Multiplying by hz gives the angle advance per sample. Angles start at zero at
            // FirstIndex, so phase is measured from the window start.
            var timeStampHz = Math.PI * 2 * timeStep;
            for (var q = 0; q < resultFrequancy.Length; q++)
            {
                var hz = settings.MinHz + q * settings.Step;
                var value = timeStampHz * hz;
                var inverseCos = 0.0;
                var inverseSin = 0.0;
                for (var i = 0; i < mas.Length; i++)
                {
                    var tempValue = i * value;
                    inverseCos += mas[i] * Math.Cos(tempValue);
                    inverseSin += mas[i] * Math.Sin(tempValue);
                }
                var tempRes = Math.Sqrt(inverseCos * inverseCos + inverseSin * inverseSin);
                resultFrequancy[q] = tempRes * 2 / countDots;
                resultPhase[q] = GetPhase(inverseCos, inverseSin);
            }

            return new SpektrResult(resultFrequancy, resultPhase, settings, data);
        }

        /// <summary>
        /// Возращает спектр для заданных параметров
        /// </summary>
        /// <param name="firstIndex">стартовая</param>
        /// <param name="lastIndex">конечная</param>
        /// <param name="timeStep">шаг времени</param>
        /// <param name="step">шаг, для выразчисления частоты, правильнее было бы называть резолюшен, </param>
        private static SpektrResult GetSpektr(MyData data, int firstIndex, int lastIndex, double timeStep, double step = 0)
        {
            // The series' own MinHz and MaxHz are ordered, so the frequency range is valid
            // whichever bound is larger.
            var maxHz = Math.Max(data.MinHz, data.MaxHz);
            var minHz = Math.Min(data.MinHz, data.MaxHz);
            // A step near zero means "use the series default". For example, MinHz 0, MaxHz 50 and
            // SpektrSteps 500 give step 0.1 and 501 frequencies.
            if (Math.Abs(step) < 0.00001)
            {
                step = (maxHz - minHz) / data.SpektrSteps;
            }
            var settings = new SpektrSettings(firstIndex, lastIndex, minHz, maxHz, step);
            return GetSpektr(data, settings, timeStep);
        }

        /// <summary>
        /// Возвращает фазу по гармонической функции
        /// </summary>
        public static double[] GetPhase(MyData data, TimeDependSettings settings)
        {
            var timeStep = 1 / data.Holder.Frequancy;
            var dataArray = new double[data.Count];
            for (int i = 0; i < data.Count; i++)
            {
                dataArray[i] = data[i];
            }
            var spektrLength = settings.GetLength();
            var result = new double[spektrLength];
            var delta = 2 * Math.PI * timeStep;
            var hz = settings.Frequancy;
            var step = delta * hz;
            var count = 0;
            // For each shift i, the window from FirstIndex+i to Length+i-1 is correlated at one
            // frequency. Angles are (q-i)*step, so the phase reference moves with the window.
            // Results are written from index 0 by count regardless of FirstIndex.
            for (var i = settings.FirstIndex; i < spektrLength; i++)
            {
                var inversecos = 0.0;
                var inversesin = 0.0;
                // With FirstIndex 0, the last shift reads up to index Length + GetLength() - 2,
                // which must be below data.Count.
                for (var q = settings.FirstIndex + i; q < settings.Length + i; q++)
                {
                    var value = (q - i) * step;
                    inversecos += dataArray[q] * Math.Cos(value);
                    inversesin += dataArray[q] * Math.Sin(value);
                }
                result[count++] = GetPhase(inversecos, inversesin);
            }
            return result;
        }

        public static double[] GetSpektrAmplitude(MyData data, TimeDependSettings settings, bool ort = true)
        {
            var timeStep = 1 / data.Holder.Frequancy;
            var dataArray = new double[data.Count];
            for (int i = 0; i < data.Count; i++)
            {
                dataArray[i] = data[i];
            }
            var spektrLength = settings.GetLength();
            var result = new double[spektrLength];
            var delta = 2 * Math.PI * timeStep;
            var hz = settings.Frequancy;
            var step = delta * hz;
            var count = 0;
            // Uses the same sliding windows as GetPhase above, but stores amplitude divided by
            // Frequancy instead of phase.
            for (var i = settings.FirstIndex; i < spektrLength; i++)
            {
                var inversecos = 0.0;
                var inversesin = 0.0;
                for (var q = settings.FirstIndex + i; q < settings.Length + i; q++)
                {
                    var value = (q - i) * step;
                    inversecos += dataArray[q] * Math.Cos(value);
                    inversesin += dataArray[q] * Math.Sin(value);
                }
                var amplitude = Math.Sqrt(inversecos * inversecos + inversesin * inversesin);

                result[count++] = amplitude / data.Holder.Frequancy;
            }

            // When ort is set, every value is divided by the first one, so [4,2,6] becomes
            // [1,0.5,1.5]. A first value within 0.001 of zero leaves the array unscaled. At least
            // one entry is assumed.
            if (ort)
            {
                var f = result[0];
                if (Math.Abs(f) > 0.001)
                {
                    for (var i = 0; i < result.Length; i++)
                    {
                        result[i] = result[i] / f;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Возвращает амплитуду и фазу для указанной частоты
        /// </summary>
        public static SpektrPoint GetSpektrAmplitude(MyData data, double frequancy)
        {
            var timeStep = 1 / data.Holder.Frequancy;
            var dataArray = new double[data.Count];
            for (int i = 0; i < data.Count; i++)
            {
                dataArray[i] = data[i];
            }
            var delta = 2 * Math.PI * timeStep;
            var step = delta * frequancy;

            var inversecos = 0.0;
            var inversesin = 0.0;
            for (var i = 0; i < data.Count; i++)
            {
                var div = i * step;
                inversecos += dataArray[i] * Math.Cos(div);
                inversesin += dataArray[i] * Math.Sin(div);
            }
            var amplitude = Math.Sqrt(inversecos * inversecos + inversesin * inversesin);

            var result = amplitude / data.Holder.Frequancy;
            return new SpektrPoint(result, GetPhase(inversecos, inversesin));
        }

        /// <summary>
        /// Возвращает спектр по указанным параметрам
        /// </summary>
        private static SpektrResult GetSpektr(MyData data, SpektrSettings settings, double timeStep)
        {
            // Step is read only after CheckStep has run with the series' SpektrSteps.
            settings.CheckStep(data.SpektrSteps);
            var countDots = settings.Length;

            // The array is sized by settings.Length and filled with LastIndex - FirstIndex + 1
            // samples, so Length must cover that inclusive span.
            var mas = new double[countDots];
            var j = 0;
            for (var i = settings.FirstIndex; i <= settings.LastIndex; i++)
            {
                mas[j++] = data[i];
            }
            var countResult = (int)((settings.MaxHz - settings.MinHz) / settings.Step + 1);
            var resultFrequancy = new double[countResult];
            var resultPhase = new double[countResult];
            var timeStampHz = 2 * Math.PI * timeStep;
            for (var q = 0; q < resultFrequancy.Length; q++)
            {
                var hz = settings.MinHz + q * settings.Step;
                var value = timeStampHz * hz;
                var inverseCos = 0.0;
                var inverseSin = 0.0;
                for (var i = 0; i < mas.Length; i++)
                {
                    var tempValue = i * value;
                    inverseCos += mas[i] * Math.Cos(tempValue);
                    inverseSin += mas[i] * Math.Sin(tempValue);
                }
                var tempRes = Math.Sqrt(inverseCos * inverseCos + inverseSin * inverseSin);
                // Dividing by the sample frequency scales the sum by the time step. A constant 1
                // over 1000 samples at 1000 Hz gives amplitude 1 at 0 Hz.
                resultFrequancy[q] = tempRes / data.Holder.Frequancy;
                resultPhase[q] = GetPhase(inverseCos, inverseSin);
            }

            return new SpektrResult(resultFrequancy, resultPhase, settings, data);
        }

        /// <summary>
        /// The result works out to the negative of Math.Atan2(sin, cos), in the range -π to π. For
        /// example, cos -1 and sin 1 give -atan(-1) - π = -3π/4. When both inputs are zero, 0/0
        /// makes the result NaN.
        /// </summary>
        private static double GetPhase(double cos, double sin)
        {
            var signcos = Math.Sign(cos);
            var signsin = Math.Sign(sin);
            // A zero sine counts as positive, so a negative cosine with zero sine yields -π rather
            // than 0.
            if (sin.Equals(0.0)) signsin = 1;
            var tempphase = Math.Atan(sin / cos);
            var phase_results = -tempphase;
            // When the cosine is negative, Atan lands in the wrong half-plane, so the result is
            // shifted by π against the sine's sign.
            if (signcos == -1)
            {
                phase_results += -signsin * Math.PI;
            }
            return phase_results;
        }

        /// <summary>
        /// Pairs one series with one window's settings, so GetFamily can compute all windows in
        /// parallel through CalculateSpektr.
        /// </summary>
        private class SpektrFamilyBlank
        {
            private readonly SpektrSettings _settings;
            public MyData Data { get; private set; }

            public SpektrFamilyBlank(MyData data, SpektrSettings settings)
            {
                Data = data;
                _settings = settings;
            }

            public SpektrResult GetSpektr()
            {
                return CalculateSpektr(Data, _settings);
            }
        }
    }
}
