/*
 * Checks result objects and how they are shown: nearest-neighbour spacing among found frequencies,
 * snapping to the spectrum step, shape and schema points, and result text. It also covers the
 * phase charts SpektrResultChartHelper draws on a MyTChart and the HTML tables ExportProvider
 * builds. The chart test uses two identical 5 Hz channels, so their phases match and every
 * frequency is a common top.
 */
using System.Collections.Generic;
using System.Linq;
using PribeRex.Spektr.DomainObjects.DataOperations;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.DomainObjects.Model.Results;
using PribeRex.Spektr.DomainObjects.Results;
using PribeRex.Spektr.GUI.Components.MyChart;
using PribeRex.Spektr.GUI.Helpers;
using PribeRex.Spektr.GUI.Report;
using Steema.TeeChart.Styles;
using Xunit;
using SpektrOperations = PribeRex.Spektr.DomainObjects.DataOperations.Spektr;

namespace PribeRex.Spektr.Tests
{
    public class ResultsTests
    {
        [Fact]
        public void MinimalDifferenceComesFromTheNearestNeighbourFrequency()
        {
            // The asserted values are 0.2 with one frequency, 0.3 once 15 is added and 0.5 once 4
            // is added, so the nearer neighbour decides.
            var result = new AnalysResult();
            var five = new ResultFrequancy(5, MyData.Vector.Z, "");
            result.Frequancies.Add(five);
            Assert.Equal(0.2, result.GetMinDiff(five));
            result.Frequancies.Add(new ResultFrequancy(15, MyData.Vector.Z, ""));
            Assert.Equal(0.3, result.GetMinDiff(five), 6);
            result.Frequancies.Add(new ResultFrequancy(4, MyData.Vector.Z, ""));
            Assert.Equal(0.5, result.GetMinDiff(five));
        }

        [Fact]
        public void NearestFrequencySnapsToTheSpectrumStepWithinItsRange()
        {
            // Within 2..6 at step 0.5, 3.6 snaps to 3.5, 1 rises to 2 and 9 falls to 6.
            var settings = new SpektrSettings(0, 10, 2, 6, 0.5);
            Assert.Equal(3.5, settings.GetNearestFrequancy(3.6));
            Assert.Equal(2, settings.GetNearestFrequancy(1));
            Assert.Equal(6, settings.GetNearestFrequancy(9));
            // Without the step argument, the nearest frequency is 0.
            Assert.Equal(0, new SpektrSettings(0, 10, 2, 6).GetNearestFrequancy(3));
        }

        [Fact]
        public void ShapePointsScaleTheirAxesAndSchemaPointsAreNumbered()
        {
            var point = new WaveShapePoint { X = new WaveShapeItem { Value = -3 }, Z = new WaveShapeItem { Value = 2 } };
            // Only axes that exist are multiplied: X becomes -6, Z becomes 4, and Y stays null.
            point.MultiplyBy(2);
            // The largest absolute value, 6, comes from X = -6.
            Assert.Equal(6, point.MaxValue());
            Assert.Null(point.Y);
            Assert.Equal("4.0000", point.Z.ToString());

            var schema = new DataSchema();
            // Ids are given in order, starting at 1.
            schema.AddNewPoint(1, 2, 3, null);
            schema.AddNewPoint(4, 5, 6, null);
            Assert.Equal(new[] { 1, 2 }, schema.Points.Select(x => x.Id));
            Assert.Equal(5, schema.Points.Last().Y);
        }

        [Fact]
        public void FrequencyTextShowsItsDecrementAndShape()
        {
            var frequancy = new ResultFrequancy(12.5, MyData.Vector.X, "");
            Assert.Equal("12.5000Гц; Декр.:-; Форма:-", frequancy.ToString());
            // The decrement prints rounded to 0.0123, and a single shape point turns the shape
            // mark to plus.
            frequancy.SetDecrement(new DecrementResult(0.01234, null, frequancy, null, null));
            frequancy.ShapePoints.Add(new WaveShapePoint());
            Assert.Equal("12.5000Гц; Декр.:0.0123; Форма:+", frequancy.ToString());
        }

        [Fact]
        public void PhaseChartsDrawOneSeriesPerItemAndMarkTopsAndBounds()
        {
            Ui.Run(() =>
            {
                var holder = Signals.Holder(new DataProject(), 100, 200, 5, 5);
                // 200 samples from 0 to 10 Hz at 0.5 Hz steps give 21 points per spectrum.
                var spektrs = SpektrOperations.CalculateSpektrs(holder, 0, 199, 0, 10, 0.5);
                var chart = new MyTChart();
                SpektrResultChartHelper.DrawFazaChart(chart, spektrs);
                // One phase series per spectrum, in order.
                Assert.Equal(spektrs[1].Faza, Enumerable.Range(0, 21).Select(i => chart.Series[1][i].Y));

                // The second difference is 0 only at indices 0, 10 and 20, which are its tops.
                var differences = new List<PhaseDifferenceOld>
                {
                    spektrs[0].GetPhaseDifference(spektrs[1]),
                    new PhaseDifferenceOld(Enumerable.Range(0, 21).Select(i => i % 10 == 0 ? 0.0 : 1.0).ToArray(), spektrs[0].Settings, spektrs[0].Data, 0)
                };
                SpektrResultChartHelper.DrawPhaseDifferenceChart(chart, differences);
                // The last series holds the tops common to both differences.
                var tops = (Points)chart.Series.Last();
                Assert.Equal(3, chart.Series.Count);
                // Common tops 0, 10 and 20 times the step of 0.5 give 0, 5 and 10 Hz, each drawn
                // as two points.
                Assert.Equal(new[] { 0, 0, 5.0, 5, 10, 10 }, Enumerable.Range(0, tops.Count).Select(i => tops[i].X));

                // Indices 0 to 80 give 81 values per series.
                var phases = TimeDependValuesFactory.GetPhase(holder.DataList, new TimeDependSettings(0, 80, 100, 5));
                SpektrResultChartHelper.DrawTimePhaseDifferenceChart(chart, TimeDependValuesFactory.GeTimePhaseDifferences(phases, phases[0]));
                var bounds = chart.Series.Last();
                // Redrawing clears the chart, leaving one difference series plus the bounds
                // series.
                Assert.Equal(2, chart.Series.Count);
                Assert.Equal(81, chart.Series[0].Count);
                // The bounds series marks plus and minus two pi.
                Assert.Equal(new[] { 2 * System.Math.PI, -2 * System.Math.PI }, new[] { bounds[0].Y, bounds[1].Y });

                // This range starts at index 150, so x values begin at holder.Time[150], not at 0.
                var late = new TimeDependSettings(150, 199, 10, 5);
                SpektrResultChartHelper.DrawTimePhaseDifferenceChart(chart, new[] { new TimePhaseDifference(new double[50], late, holder.DataList.First()) });
                SpektrResultChartHelper.DrawTimeSpektrChart(chart, new[] { new TimeDependValues(new double[50], late, holder.DataList.First()) });
                Assert.Equal(50, chart.Series[0].Count);
                Assert.Equal(holder.Time[150], chart.Series[0][0].X);
            });
        }

        [Fact]
        public void ReportTableHasAHeaderAndOneRowPerItem()
        {
            var provider = new ExportProvider<double>();
            // Each column has a header and a function of the item and its index.
            var columns = new[] { provider.CreateColumn("№", (x, i) => (i + 1).ToString()), provider.CreateColumn("Гц", (x, i) => x.ToString()) };
            var table = provider.CreateTable(new[] { 5.0, 12.0 }, columns, "t");
            Assert.StartsWith("<table class='t'><tbody><tr><th class=''><strong>№", table);
            Assert.Contains("<tr><td>2</td><td>12</td></tr></tbody></table>", table);
            // No columns gives an empty string, not an empty table.
            Assert.Equal(string.Empty, provider.CreateTable(new[] { 1.0 }, new Column<double>[0]));
        }
    }
}
