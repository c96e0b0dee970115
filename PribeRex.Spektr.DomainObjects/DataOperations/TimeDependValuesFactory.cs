/*
 * Turns MyData records into time-dependent series by asking Spektr for phase or spectrum amplitude
 * and wrapping each result with its settings and source data. It also subtracts a reference series
 * from other series, and builds an exponential decay reference curve over a sample range of a
 * DataHolder. The list overloads run through PLINQ without AsOrdered, so the output order need not
 * match the input order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.DomainObjects.Model.Results;
using PribeRex.Spektr.DomainObjects.Results;

namespace PribeRex.Spektr.DomainObjects.DataOperations
{
    public static class TimeDependValuesFactory
    {
        public static List<TimeDependValues> GetPhase(IEnumerable<MyData> datas, TimeDependSettings settings)
        {
            return datas.AsParallel().Select(data => GetPhase(data, settings)).ToList();
        }

        private static TimeDependValues GetPhase(MyData data, TimeDependSettings settings)
        {
            return new TimeDependValues(Spektr.GetPhase(data, settings), settings, data);
        }

        public static List<TimeDependValues> GetSpektrsValues(IEnumerable<MyData> data, TimeDependSettings settings)
        {
            // The list overload passes true to GetSpektrAmplitude and the single-item overload
            // passes false, so the two can give different values for the same data.
            return data.AsParallel().Select(d => new TimeDependValues(Spektr.GetSpektrAmplitude(d, settings, true), settings, d)).ToList();
        }

        public static TimeDependValues GetSpektrsValues(MyData data, TimeDependSettings settings)
        {
            return new TimeDependValues(Spektr.GetSpektrAmplitude(data, settings, false), settings, data);
        }

        public static List<TimePhaseDifference> GeTimePhaseDifferences(IEnumerable<TimeDependValues> items, TimeDependValues frameTimePhase)
        {
            // The != compares references, so only the exact reference instance is dropped; a
            // separate but equal series would be kept and give an all-zero difference.
            return items.Where(x => x != frameTimePhase).AsParallel().Select(timePhase => GetPhaseDifference(frameTimePhase, timePhase)).ToList();
        }

        private static TimePhaseDifference GetPhaseDifference(TimeDependValues first, TimeDependValues second)
        {
            // Equality is the overridden TimeDependSettings.Equals, which compares both indices,
            // Length and Frequancy.
            if (!Equals(first.Settings, second.Settings)) throw new ArgumentException("Phases have different settings");

            var retvalue = new double[first.Values.Length];

            // The loop is sized by the first series, so the second must have at least as many
            // values or indexing throws.
            for (int i = 0; i < first.Values.Length; i++)
            {
                retvalue[i] = second.Values[i] - first.Values[i];
            }
			
			// The result keeps the reference's settings but the compared series' data, with a zero
			// offset.
			return new TimePhaseDifference(retvalue, first.Settings, second.Data, 0);
        }

        public static KeyValuePair<double, double>[] GetDecrementEtalon(double delta, double frequancy, double firstY, DataHolder holder, int firstIndex, int lastIndex)
        {   
            // Both ends are inclusive: firstIndex 3 and lastIndex 5 give 3 points.
            var results = new KeyValuePair<double, double>[lastIndex - firstIndex + 1];
            int i = 0;
            for (int index = firstIndex; index <= lastIndex; index++)
            {
                // y = firstY * e^(-delta*frequancy*(t - t0)); for example delta 0.1, frequancy 2
                // and t - t0 = 1 give about 0.819 * firstY.
                results[i++] = new KeyValuePair<double, double>(holder.Time[index], firstY * Math.Pow(Math.E, (-delta) * frequancy * (holder.Time[index] - holder.Time[firstIndex])));
            }

            return results;
        }

        public static KeyValuePair<double, double>[] GetDecrementEtalon(double delta, double frequancy, double firstY, DataHolder holder, TimeDependSettings settings)
        {
            return GetDecrementEtalon(delta, frequancy, firstY, holder, settings.FirstIndex, settings.LastIndex);
        }
    }
}
