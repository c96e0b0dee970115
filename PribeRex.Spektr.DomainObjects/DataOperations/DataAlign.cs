/*
 * Shifts every data series in a holder so that one chosen sample, or the mean over a chosen index
 * range, becomes zero. It does this by subtracting that value from each series' Settings.Offset
 * and leaves the stored samples untouched. Null holders and out-of-range indices are ignored
 * without error. A range whose two ends are equal falls back to the single-sample method.
 */
using PribeRex.Spektr.DomainObjects.Model;
using System;
using System.Linq;

namespace PribeRex.Spektr.DomainObjects.DataOperations
{
    public static class DataAlign
    {
        public static void AlignBySection(DataHolder holder, int firstIndex, int lastIndex)
        {
            if (holder == null) return;
            if (firstIndex == lastIndex)
            {
                AlignByArgument(holder, firstIndex);
                return;
            }
            if (firstIndex < 0 || firstIndex >= holder.Time.Length) return;
            if (lastIndex < 0 || lastIndex >= holder.Time.Length) return;
            var first = Math.Min(firstIndex, lastIndex);
            var last = Math.Max(firstIndex, lastIndex);
            // The range is half-open, so last is excluded: first=2 and last=5 average indices 2, 3
            // and 4 with count 3. Count cannot be zero here because equal indices returned early.
            var count = last - first;
            // Each parallel lambda writes only to its own series' Settings, so the series do not
            // share state.
            holder.DataList.AsParallel().ForAll(data =>
            {
                double d = 0;
                for (int i = first; i < last; i++)
                {
                    d += data[i];
                }
                data.Settings.Offset -= d / count;
            });
        }

        public static void AlignByArgument(DataHolder holder, int index)
        {
            if (holder == null) return;
            if (index < 0 || index >= holder.Time.Length) return;
            holder.DataList.AsParallel().ForAll(data => data.Settings.Offset -= data[index]);
        }
    }
}
