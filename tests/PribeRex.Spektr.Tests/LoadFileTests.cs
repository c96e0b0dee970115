/*
 * Checks how recordings enter the program. FileStrategy reads a file to text, Splitter cuts it
 * into lines or fields, and DataFormatter builds a DataTable. TryGetHolder then picks the time
 * source, and ValidateTableAndFillData parses the channels and marks bad cells. DataProjectKeeper
 * is covered for opening text directly and for saving and loading binary projects with their
 * LoadError codes. The Table helper skips no lines, so its inputs carry no header row.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using PribeRex.Spektr.DomainObjects.LoadFile;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.DomainObjects.Utils.Keepers;
using Xunit;

namespace PribeRex.Spektr.Tests
{
    public class LoadFileTests
    {
        /// <summary>
        /// A serializable type unrelated to DataProject. Its deserialization callback sets a static
        /// flag, so the last test can tell whether Load built this object from the stream.
        /// </summary>
        [Serializable]
        private class NotAProject
        {
            public static bool Loaded;

            [OnDeserialized]
            private void OnLoaded(StreamingContext context)
            {
                Loaded = true;
            }
        }

        /// <summary>
        /// Tab-separated lines become a table, skipping zero leading lines.
        /// </summary>
        private static DataTable Table(params string[] lines)
        {
            return DataFormatter.GetSeparatedData(lines, 0, "\t");
        }

        [Fact]
        public void TextFileBecomesAHolderWithTheTimeColumnAndOneChannelPerOtherColumn()
        {
            var text = new FileStrategy().LoadFile(Signals.TwoChannels(5));
            var lines = Splitter.GetLines(text);
            // Five data rows plus the header line that TwoChannels writes.
            Assert.Equal(6, lines.Length);
            // Skipping one line drops the header, so only numeric rows reach the table.
            var table = DataFormatter.GetSeparatedData(lines, 1, "\t");

            DataHolder holder;
            // Naming the first column as time leaves the other two as channels. The last one holds
            // i % 7, which is 0 to 4 for five rows.
            Assert.True(table.TryGetHolder("Column 1", out holder));
            Assert.True(table.ValidateTableAndFillData(holder));
            Assert.Equal(new[] { 0, 0.01, 0.02, 0.03, 0.04 }, holder.Time);
            Assert.Equal(new[] { "Column 1", "Column 2" }, holder.DataList.Select(x => x.Name));
            Assert.Equal(new double[] { 0, 1, 2, 3, 4 }, holder.DataList.Last().Values);
        }

        [Fact]
        public void WithoutATimeColumnTheTimesComeFromTheSamplingFrequency()
        {
            DataHolder holder;
            // With no time column, three rows at 50 Hz get times i / 50, that is 0, 0.02 and 0.04.
            Assert.True(Table("1", "2", "3").TryGetHolder(50, out holder));
            Assert.Equal(new[] { 0, 0.02, 0.04 }, holder.Time);
            // With no rate given, Validation settles on 100 Hz here.
            Assert.True(Validation.TryGetHolder(Table("1", "2"), out holder));
            Assert.Equal(100, holder.Frequancy, 6);
            // A rate of 0 yields three zero times rather than an error.
            Assert.Equal(new double[3], Validation.GetManualTimes(0, 3));
        }

        [Fact]
        public void UnevenOrTextTimesAndTextDataFailAndMarkTheCell()
        {
            DataHolder holder;
            // Steps of 0.1 then 0.2 are uneven, so the holder is refused and left null.
            Assert.False(Table("0\t1", "0.1\t2", "0.3\t3").TryGetHolder("Column 1", out holder));
            Assert.Null(holder);

            var table = Table("0\t1", "x\t2", "0.2\t3");
            Assert.False(table.TryGetHolder("Column 1", out holder));
            // The bad time cell in row 1, column 0 gets a column error of a single space.
            Assert.Equal(" ", table.Rows[1].GetColumnError(0));
            Assert.False(Validation.TryGetHolder(table, out holder));

            // The time column is valid, so the holder is made. The text "y" only fails when the
            // channels are filled, and it marks row 1, column 1.
            table = Table("0\t1", "0.1\ty");
            Assert.True(table.TryGetHolder("Column 1", out holder));
            Assert.False(table.ValidateTableAndFillData(holder));
            Assert.Equal(" ", table.Rows[1].GetColumnError(1));

            // A comma is not read as a decimal point, neither in times nor in data.
            Assert.False(Table("0,0\t1", "0,1\t2", "0,2\t3").TryGetHolder("Column 1", out holder));
            table = Table("0\t1,5", "0.1\t2");
            Assert.True(table.TryGetHolder("Column 1", out holder));
            Assert.False(table.ValidateTableAndFillData(holder));
        }

        [Fact]
        public void SplitterDropsTheFirstLinesAndSplitsTheRest()
        {
            // One line is skipped, and the double space in "3  4" still gives exactly two fields.
            var data = Splitter.GetData("a b\r\n1 2\r\n3  4", 1, new[] { " " });
            Assert.Equal(new[] { "1", "2" }, data[0]);
            Assert.Equal(new[] { "3", "4" }, data[1]);
            Assert.Empty(Splitter.GetData("a b", 2, new[] { " " }));
            // A missing file gives null, not an exception.
            Assert.Null(new FileStrategy().LoadFile(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())));
        }

        [Fact]
        public void TryOpenTextOpensColumnsOfNumbersAndRefusesText()
        {
            DataProject project;
            // Space-separated rows without a header: the first column becomes time and the second,
            // i * i, the only channel.
            Assert.True(DataProjectKeeper.TryOpenText(Signals.Recording(null, 4, i => i + " " + i * i), out project));
            Assert.Equal(new double[] { 0, 1, 4, 9 }, project.Holders.Single().DataList.Single().Values);
            // On failure the out project is still set, but it holds no holders.
            Assert.False(DataProjectKeeper.TryOpenText(Signals.Recording(null, 2, i => "a b"), out project));
            Assert.Empty(project.Holders);
        }

        [Fact]
        public void ProjectLoadsAsSavedAndReportsOtherVersionsAndOtherFiles()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var project = new DataProject();
            // Twenty samples at 10 Hz with one 1 Hz channel. The note checks that holder fields
            // survive the round trip.
            Signals.Holder(project, 10, 20, 1).Note = "n";
            Assert.True(DataProjectKeeper.Save(project, path));
            DataProject loaded;
            Assert.Equal(DataProjectKeeper.LoadError.NoError, DataProjectKeeper.Load(path, out loaded));
            Assert.Equal("n", loaded.Holders.Single().Note);
            Assert.Equal(project.Holders.Single().Time, loaded.Holders.Single().Time);

            // A version other than the running one makes Load report VersionMismatch instead of
            // loading.
            project.Version = "0.0.0.17";
            Assert.True(DataProjectKeeper.Save(project, path));
            Assert.Equal(DataProjectKeeper.LoadError.VersionMismatch, DataProjectKeeper.Load(path, out loaded));
            // Plain text is not a project, so the result is Other and loaded is null.
            File.WriteAllText(path, "text");
            Assert.Equal(DataProjectKeeper.LoadError.Other, DataProjectKeeper.Load(path, out loaded));
            Assert.Null(loaded);
            // A well-formed stream of another type must also give Other, and its callback must not
            // have run.
            using (var stream = File.Create(path))
            {
                new BinaryFormatter().Serialize(stream, new NotAProject());
            }
            Assert.Equal(DataProjectKeeper.LoadError.Other, DataProjectKeeper.Load(path, out loaded));
            Assert.False(NotAProject.Loaded);
            // path is now a file, so a path beneath it cannot be created and Save returns false.
            Assert.False(DataProjectKeeper.Save(project, Path.Combine(path, "x")));
        }
    }
}
