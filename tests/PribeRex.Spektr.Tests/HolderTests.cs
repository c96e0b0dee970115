/*
 * Unit tests for DataHolder and DataProject without any form. They cover decimation, cutting and
 * numbering experiments, cropping and copying samples, computed sums and the table export,
 * nearest-time lookup, fission positions, alignment offsets and spline smoothing. Holders come
 * from a local helper whose time axis steps by 0.5, so each time is half its index throughout.
 * Frequency results are registered in the project so a test can see which ones an operation
 * removes.
 */
using System;
using System.Linq;
using PribeRex.Spektr.DomainObjects.DataOperations;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.DomainObjects.Model.Results;
using PribeRex.Spektr.DomainObjects.Results;
using PribeRex.Spektr.DomainObjects.Utils.Extensions;
using Xunit;

namespace PribeRex.Spektr.Tests
{
    public class HolderTests
    {
        /// <summary>
        /// Time is index times 0.5, sized from the first channel's length. Channels are added in
        /// order and get default names, which later asserts show as Column 1 and Column 2. The
        /// holder is registered in the project before it is returned.
        /// </summary>
        private static DataHolder Holder(DataProject project, params double[][] channels)
        {
            var holder = new DataHolder(Enumerable.Range(0, channels[0].Length).Select(i => i * 0.5).ToArray(), project);
            foreach (var channel in channels)
            {
                holder.Add(channel);
            }
            project.AddDataHolder(holder);
            return holder;
        }

        private static ResultFrequancy Frequancy(DataProject project, MyData data)
        {
            // Records a frequency of 1 on the channel in the project results, so later asserts can
            // tell whether an operation dropped it.
            var result = new ResultFrequancy(1, data, new SpektrFamily(data, new SpektrFamilySettings(0, 1, 0, 1)));
            project.Result.Frequancies.Add(result);
            return result;
        }

        [Fact]
        public void DecimateKeepsEveryNthSampleAndTheChannels()
        {
            var holder = Holder(new DataProject(), new double[] { 0, 1, 2, 3, 4 });
            holder.DataList.Single().Name = "A";
            holder.DataList.Single().Settings.Multiplier = 2;
            // Decimate(2) on five samples keeps indices 0, 2 and 4, giving times 0, 1, 2 and raw
            // values 0, 2, 4. The indexer applies the copied multiplier, so raw 2 at index 1 reads
            // as 4. A factor of 6, above the five samples, throws.
            var decimated = holder.Decimate(2);
            Assert.Equal(new[] { 0, 1.0, 2 }, decimated.Time);
            var data = decimated.DataList.Single();
            Assert.Equal(new double[] { 0, 2, 4 }, data.Values);
            Assert.Equal("A", data.Name);
            Assert.Equal(4, data[1]);
            Assert.Throws<ArgumentOutOfRangeException>(() => holder.Decimate(6));
        }

        [Fact]
        public void ExperimentsAreNumberedCutFromTheirFileAndRemovedWithTheirFrequencies()
        {
            var project = new DataProject();
            var file = Holder(project, new double[] { 0, 1, 2, 3, 4, 5 });
            // Sub holder indices are inclusive and keep the source times. Indices 1 through 3 give
            // values 1, 2, 3 at times 0.5, 1, 1.5. A sub holder of a sub holder reports the file
            // as Parent. Experiments are named Exp1, Exp2 in the order they are added, and a start
            // after the end throws.
            var first = file.GetSubHolder(1, 3);
            project.AddDataHolder(first);
            var second = first.GetSubHolder(0, 1);
            project.AddDataHolder(second);
            Assert.Equal(new[] { "Exp1", "Exp2" }, project.Experiments.Select(x => x.Name));
            Assert.Same(file, second.Parent);
            Assert.Equal(new double[] { 1, 2, 3 }, first.DataList.Single().Values);
            Assert.Equal(new[] { 0.5, 1, 1.5 }, first.Time);
            Assert.Throws<ArgumentOutOfRangeException>(() => file.GetSubHolder(3, 1));

            // Removing first drops only its own frequency. second, though cut from first, stays in
            // Holders with its frequency.
            var kept = Frequancy(project, second.DataList.Single());
            Frequancy(project, first.DataList.Single());
            project.RemoveDataHolder(first);
            Assert.Equal(new[] { file, second }, project.Holders);
            Assert.Same(kept, project.Result.Frequancies.Single());
        }

        [Fact]
        public void CropeAndCopyDataReplaceTheSamplesAndDropTheFrequenciesOfTheOldChannels()
        {
            var project = new DataProject();
            var file = Holder(project, new double[] { 0, 1, 2, 3, 4, 5 });
            var exp = file.GetSubHolder(0, 5);
            project.AddDataHolder(exp);
            Frequancy(project, exp.DataList.Single());
            // Crope(2, 4) keeps indices 2 through 4, giving times 1, 1.5, 2 and values 2, 3, 4.
            // The frequency recorded on the channel is removed.
            exp.Crope(2, 4);
            Assert.Equal(new[] { 1, 1.5, 2 }, exp.Time);
            Assert.Equal(new double[] { 2, 3, 4 }, exp.DataList.Single().Values);
            Assert.Empty(project.Result.Frequancies);

            Frequancy(project, exp.DataList.Single());
            // CopyData replaces times and values with the file's full record, and again removes
            // the frequency recorded on the channel.
            exp.CopyData(file);
            Assert.Equal(file.Time, exp.Time);
            Assert.Equal(new double[] { 0, 1, 2, 3, 4, 5 }, exp.DataList.Single().Values);
            Assert.Empty(project.Result.Frequancies);
        }

        [Fact]
        public void SumsGetUniqueNamesAndTheTableHasTimeThenChannels()
        {
            var holder = Holder(new DataProject(), new double[] { 1, 2 }, new double[] { 3, 4 });
            // A sum is named after its source channels. A second sum with the same sources gets
            // the suffix _2 and is flagged as computed.
            Assert.Equal("Sum: Column 1 + Column 2", holder.AddSum(new double[] { 4, 6 }, holder.DataList.ToList()).Name);
            var again = holder.AddSum(new double[] { 4, 6 }, holder.DataList.Take(2).ToList());
            Assert.Equal("Sum: Column 1 + Column 2_2", again.Name);
            Assert.True(again.IsComputed);

            var table = holder.ToDataTable();
            // Row 1 holds time 0.5, then the two channels (2 and 4), then both sums (6 and 6), so
            // Time comes first.
            Assert.Equal(new object[] { 0.5, 2.0, 4.0, 6.0, 6.0 }, table.Rows[1].ItemArray);
            Assert.Equal("Time", table.Columns[0].ColumnName);
        }

        [Fact]
        public void NearestTimeIsFoundInsideAndClampedOutsideTheRecord()
        {
            var holder = Holder(new DataProject(), new double[] { 0, 0, 0, 0, 0 });
            // Times run 0, 0.5, 1, 1.5, 2. 1.1 is nearest to 1.0 at index 2, 1.4 gives 1.5, and -3
            // and 9 clamp to the first and last index.
            Assert.Equal(2, holder.GetNearestTimeIndex(1.1));
            Assert.Equal(1.5, holder.GetNearestTime(1.4));
            Assert.Equal(0, holder.GetNearestTimeIndex(-3));
            Assert.Equal(4, holder.GetNearestTimeIndex(9));
        }

        [Fact]
        public void FissionPositionsAreNumberedOnlyWhileNoneIsSet()
        {
            var holder = Holder(new DataProject(), new double[] { 1 }, new double[] { 2 }, new double[] { 3 });
            // The first call numbers positions 0, 1, 2 by order. After the first is set to 7 and
            // the last to 0, a second call must leave 7, 1, 0 as they stand.
            holder.CheckFisson();
            Assert.Equal(new double[] { 0, 1, 2 }, holder.DataList.Select(x => x.Fission.Position));
            holder.DataList.First().Fission.Position = 7;
            holder.DataList.Last().Fission.Position = 0;
            holder.CheckFisson();
            Assert.Equal(new double[] { 7, 1, 0 }, holder.DataList.Select(x => x.Fission.Position));
        }

        [Fact]
        public void AlignmentShiftsChannelsByTheSectionMeanOrTheValueAtAnIndex()
        {
            var holder = Holder(new DataProject(), new double[] { 1, 3, 5, 7 });
            var data = holder.DataList.Single();
            // Section alignment sets the offset to -4 for arguments 3, 1 and then -5 for 2, 2.
            // Alignment by argument 9 must leave the offset at -5.
            DataAlign.AlignBySection(holder, 3, 1);
            Assert.Equal(-4, data.Settings.Offset);
            DataAlign.AlignBySection(holder, 2, 2);
            Assert.Equal(-5, data.Settings.Offset);
            DataAlign.AlignByArgument(holder, 9);
            Assert.Equal(-5, data.Settings.Offset);
        }

        [Fact]
        public void SplineAddsOneSmoothedChannelPerChannel()
        {
            // Even samples are i plus 1 and odd ones i minus 1, a straight line with alternating
            // noise. The second channel is all zeros.
            var noisy = Enumerable.Range(0, 40).Select(i => i + (i % 2 == 0 ? 1.0 : -1.0)).ToArray();
            var holder = Holder(new DataProject(), noisy, new double[40]);
            holder.DataList.First().Name = "A";
            // SplineData adds one channel per input, named with the prefix shown and the source
            // name. It returns the added channels, which are the last two in DataList, and names
            // are sorted by length only for the comparison. Away from the ends, indices 5 through
            // 34, the smoothed A must stay within 0.5 of i. The new channels belong to the same
            // holder.
            var added = DataSpline.SplineData(holder, 2);
            Assert.Equal(new[] { "A", "Column 2", "Сглаженная от A", "Сглаженная от Column 2" }, holder.DataList.Select(x => x.Name).OrderBy(x => x.Length));
            Assert.Equal(holder.DataList.Skip(2), added);
            var smooth = holder.DataList.Single(x => x.Name == "Сглаженная от A").Values;
            Assert.All(Enumerable.Range(5, 30), i => Assert.InRange(smooth[i], i - 0.5, i + 0.5));
            Assert.Same(holder, holder.DataList.Last().Holder);
        }
    }
}
