/*
 * Redraws MyTChart charts from spectrum, phase and time-dependent results: each Draw method clears
 * all series, adds one series per item built by the item's own conversion, then adds any extra
 * marker series and requests a repaint through NeedRepaint and Invalidate. Peak indices come from
 * the result types, so they must be valid point indices in the series being marked.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.GUI.Components.MyChart;
using PribeRex.Spektr.GUI.Helpers.MyDataHelpers;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace PribeRex.Spektr.GUI.Helpers
{
    static class SpektrResultChartHelper
    {
        internal static void DrawSpektrChart(MyTChart chart, IEnumerable<SpektrResult> spektrs,
            bool withMarks = true, bool ignoreVisible = false)
        {
            chart.Series.Clear();
            Series series;
            foreach (var s in spektrs)
            {
                series = s.ToSpektrSeries(ignoreVisible);
                // Every point's mark is first hidden, then only the marks at the peak indices from
                // GetSpektrTops are shown, each labelled with its X value.
                if (withMarks)
                {
                    PrepareMarks(series, MarksStyles.XValue);

                    var tops = s.GetSpektrTops();
                    foreach (var topIdx in tops)
                    {
                        series.Marks.Items[topIdx].Visible = true;
                    }
                }
                chart.Series.Add(series);
            }
            chart.NeedRepaint = true;
            chart.Invalidate();
        }

        private static void PrepareMarks(Series series, MarksStyles styles)
        {
            // Hides each point's mark before turning marks on for the series, so nothing is
            // labelled until a caller reveals chosen indices.
            for (int pointindex = 0; pointindex < series.XValues.Count; pointindex++)
            {
                series.Marks.Items[pointindex].Visible = false;
            }
            series.Marks.Visible = true;
            series.Marks.Style = styles;
        }

        internal static void DrawFazaChart(MyTChart chart, IEnumerable<SpektrResult> spektrs)
        {
            chart.Series.Clear();
            foreach (var s in spektrs)
            {
                chart.Series.Add(s.ToPhaseSeries());
            }
            chart.NeedRepaint = true;
            chart.Invalidate();
        }

        internal static void DrawPhaseDifferenceChart(MyTChart chart, List<PhaseDifferenceOld> items)
        {
            chart.Series.Clear();
            Series series;
            foreach (var item in items)
            {
                series = item.ToPhaseSeries();
                chart.Series.Add(series);
            }

            // Peak markers go into a separate Points series with pen width 3; for every index from
            // GetTops it takes that point from each series, e.g. two series and indices 4 and 9
            // give four markers.
            var tops = new Steema.TeeChart.Styles.Points {LinePen = {Width = 3}};
            var topArray = PhaseDifferenceOld.GetTops(items);
            foreach (var topIdx in topArray)
            {
                foreach (var ser in chart.Series)
                {
                    series = (Series) ser;
                    tops.Add(series[topIdx].X, series[topIdx].Y);
                }
            }

            // Added only after the loop, so the marker series is never read as a source of its own
            // points.
            chart.Series.Add(tops);

            chart.NeedRepaint = true;
            chart.Invalidate();
        }

        public static void DrawTimePhaseDifferenceChart(MyTChart chart, IEnumerable<TimePhaseDifference> items)
        {
            chart.Series.Clear();
            foreach (var item in items)
            {
                chart.Series.Add(item.ToPhaseSeries());
            }

            if (items.Any())
            {
                var tops = new Steema.TeeChart.Styles.Points {LinePen = {Width = 0}};
                // Places two points at the first series' first X with Y of 2π and −2π, so both
                // values lie inside the plotted data; the first series needs at least one point.
                tops.Add(chart.Series[0][0].X, 2 * Math.PI);
                tops.Add(chart.Series[0][0].X, -2 * Math.PI);

                chart.Series.Add(tops);
            }

            chart.NeedRepaint = true;
            chart.Invalidate();
        }

        public static void DrawTimeSpektrChart(MyTChart chart, IEnumerable<TimeDependValues> items, bool visible = true)
        {
            chart.Series.Clear();
            Series series;
            foreach (var item in items)
            {
                series = item.ToPhaseSeries();
                // With visible false the series are added hidden and no repaint is requested.
                series.Visible = visible;
                chart.Series.Add(series);
            }

            if (visible)
            {
                chart.NeedRepaint = true;
                chart.Invalidate();
            }
        }
        
		public static Line DrawValues(MyTChart chart, IEnumerable<KeyValuePair<double, double>> items)
        {
            // Builds a dashed line of width 2 with keys as X and values as Y, adds it to the chart
            // and returns it; unlike the Draw methods it clears nothing and requests no repaint.
            var line = new Line();
            line.LinePen.Width = 2;
            line.LinePen.Style = DashStyle.Dash;
            line.ShowInLegend = false;
            
            foreach (var keyValue in items)
            {
                line.Add(keyValue.Key, keyValue.Value);
            }

            chart.Series.Add(line);
            return line;
        }
    }
}
