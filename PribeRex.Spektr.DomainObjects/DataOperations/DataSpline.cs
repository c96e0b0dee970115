/*
 * Builds smoothed copies of every series in a holder and appends them to the same holder as new
 * series. Each new series is named with a prefix plus the source name and reuses a cloned style.
 * Smoothing runs in parallel and only reads the source series. Appending to the holder then runs
 * sequentially, in source order, and the method returns just the added series.
 */
using System.Collections.Generic;
using System.Linq;
using PribeRex.Spektr.DomainObjects.Model;

namespace PribeRex.Spektr.DomainObjects.DataOperations
{
    public static class DataSpline
    {
        public static List<MyData> SplineData(DataHolder holder, int count)
        {
            var result = new List<MyData>();
            // The result list is created first, but a null holder still returns null rather than
            // an empty list.
            if (holder == null) return null;
            // AsOrdered keeps the smoothed copies in DataList order, so the appended series follow
            // their sources in the same order.
            var list = holder.DataList.AsParallel().AsOrdered().Select(myData => SplineData(myData, count)).ToList();
            foreach (var myData in list)
            {
                // DataList.Last() is used as the entry that holder.Add just created, and its name
                // and style are then set from the smoothed copy.
                holder.Add(myData.Values);
                holder.DataList.Last().Name = "Сглаженная от " + myData.Name;
                holder.DataList.Last().Settings.Style = myData.Settings.Style;
                result.Add(holder.DataList.Last());
            }
            return result;
        }

        /// <summary>
        /// Works on a copied array so the source series is never modified. The count argument is
        /// the number of smoothing passes, and a count of zero or less returns an unsmoothed copy.
        /// </summary>
        private static MyData SplineData(MyData myData, int count)
        {
            int n = myData.Count - 1;
            var mas = new double[myData.Count];
            for (int i = 0; i < myData.Count; i++)
            {
                mas[i] = myData[i];
            }
            double[] masT;

            // Smoothing needs at least nine samples (n > 7). Shorter series are returned as a
            // plain copy.
            if (n > 7)
            {
                masT = new double[myData.Count];
                for (int i = 0; i < count; i++)
                {
                    // Each pass snapshots the current values into masT. CalculateSpline takes its
                    // output first, so this call writes new values into mas from the snapshot, and
                    // the passes compound.
                    System.Array.Copy(mas, masT, mas.Length);

                    CalculateSpline(mas, masT);
                }
            }
            return new MyData(mas, myData.Holder) { Name = myData.Name, Settings = { Style = myData.Settings.Style.Clone() } };
        }

        /// <summary>
        /// The first parameter receives results and the second is only read. Every output weight
        /// set sums to its divisor: 42 at the edges and 21 in the interior. A constant series
        /// therefore passes through unchanged, for example all 5s stay 5.
        /// </summary>
        private static void CalculateSpline(double[] masT, double[] mas)
        {
            int n = masT.Length - 1;
            // The first three points use one-sided seven-sample weights, because the symmetric
            // window would reach below index 0.
            masT[0] = (39 * mas[0] + 8 * mas[1] - 4 * (mas[2] + mas[3] - mas[5]) + mas[4] - 2 * mas[6]) / 42;
            masT[1] = (8 * mas[0] + 19 * mas[1] + 16 * mas[2] + 6 * mas[3] - 4 * mas[4] - 7 * mas[5] + 4 * mas[6]) / 42;
            masT[2] = (-4 * (mas[0] + mas[5]) + 16 * mas[1] + 19 * mas[2] + 12 * mas[3] + 2 * mas[4] + mas[6]) / 42;

            // The last three points mirror the start weights, reading back to index n-6.
            masT[n - 2] = (mas[n - 6] - 4 * (mas[n - 5] + mas[n]) + 2 * mas[n - 4] + 12 * mas[n - 3] + 19 * mas[n - 2] + 16 * mas[n - 1]) / 42;
            masT[n - 1] = (4 * mas[n - 6] - 7 * mas[n - 5] - 4 * mas[n - 4] + 6 * mas[n - 3] + 16 * mas[n - 2] + 19 * mas[n - 1] + 8 * mas[n]) / 42;
            masT[n] = (-2 * mas[n - 6] + 4 * (mas[n - 5] - mas[n - 3] - mas[n - 2]) + mas[n - 4] + 8 * mas[n - 1] + 39 * mas[n]) / 42;

            // Interior indices 3 to n-3 use the symmetric window i-3..i+3. Together with the six
            // edge points this covers every index exactly once.
            for (int i = 3; i < n - 2; i++)
            {
                masT[i] = (7 * mas[i] + 6 * (mas[i + 1] + mas[i - 1]) + 3 * (mas[i + 2] + mas[i - 2]) - 2 * (mas[i + 3] + mas[i - 3])) / 21;
            }
        }
    }
}
