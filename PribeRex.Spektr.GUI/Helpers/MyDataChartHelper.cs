/*
 * Fills TeeChart charts from domain data: SetupChart copies title texts from the holder's chart
 * settings, and both DrawChart overloads replace every series with one ToSpektrSeries series per
 * MyData item, in input order.
 */
using System.Drawing.Drawing2D;
using System.Linq;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.GUI.Helpers.MyDataHelpers;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Series = Steema.TeeChart.Styles.Series;

namespace PribeRex.Spektr.GUI.Helpers
{
    static class MyDataChartHelper
    {
        internal static void SetupChart(TChart chart, DataHolder holder)
        {
            chart.Axes.Left.Title.Caption = holder.ChartSettings.LeftAxisTitle;

            // The header is shown only when a title is set; an empty or null title hides it.
            chart.Header.Visible = !string.IsNullOrEmpty(holder.ChartSettings.Title);
            chart.Header.Text = holder.ChartSettings.Title;
            chart.Axes.Left.Title.Caption = holder.ChartSettings.LeftAxisTitle;
        }

        internal static void DrawChart(TChart chart, DataHolder holder)
        {
            // Clearing first means each call rebuilds the chart rather than appending to it.
            chart.Series.Clear();
            foreach (var series in holder.DataList
                .Select(data => data.ToSpektrSeries()))
            {
                chart.Series.Add(series);
            }
        }

        internal static void DrawChart(TChart chart, System.Collections.Generic.IEnumerable<MyData> data)
        {
            chart.Series.Clear();
            foreach (var series in data
                .Select(d=>d.ToSpektrSeries()))
            {
                chart.Series.Add(series);
            }
        }
    }
}
