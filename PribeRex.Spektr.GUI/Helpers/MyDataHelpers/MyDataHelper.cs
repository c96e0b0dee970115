/*
 * Converts domain results into TeeChart Line series for plotting. Recorded data use the holder's
 * shared time array as x values, spectrum and phase results use a generated frequency grid built
 * from MinHz and Step, and time-dependent results use a slice of the time array. Each series keeps
 * its source MyData in Tag and takes its styling from that data's settings style through
 * SetSeriesStyle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Steema.TeeChart.Styles;
using PribeRex.Spektr.DomainObjects.Model;

namespace PribeRex.Spektr.GUI.Helpers.MyDataHelpers
{
    public static class MyDataHelper
    {
        public static Series ToSpektrSeries(this MyData data)
        {
            var series = new Line {Title = data.Name, Tag = data};

            // One value per time sample; data[i] is read for every index of the holder's time
            // array.
            var values = new double[data.Holder.Time.Length];
            for (var i = 0; i < data.Holder.Time.Length; i++)
            {
                values[i] = data[i];
            }

            series.Add(data.Holder.Time, values);
            // The colour is assigned before styling so that SetSeriesStyle picks it up.
            SetMyDataColor(data);
            SetSeriesStyle(data.Settings.Style, series);

            return series;
        }

        /// <summary>
        /// Only an empty colour is replaced, and the new one is written back into the data's style,
        /// so later spectrum and phase series of the same data share it; holder indexes past the
        /// twelve defaults get Black.
        /// </summary>
        private static void SetMyDataColor(MyData data)
        {
            if (data.Settings.Style.Color.IsEmpty)
            {
                var index = data.Holder.GetIndex(data);
                var color = Color.Black;
                if (index < DefaultColors.Count)
                {
                    color = DefaultColors[index];
                }
                data.Settings.Style.Color = color;
            }
        }

        public static IList<Color> DefaultColors = new List<Color> { Color.RoyalBlue, Color.SaddleBrown, Color.OliveDrab, Color.MediumPurple, Color.CornflowerBlue, Color.DarkOrange, Color.Blue, Color.Red, Color.Green, Color.Purple, Color.LightBlue, Color.Gray};

        private static void SetSeriesStyle(MyDataStyle style, Line series)
        {
            series.Marks.Visible = false;
            series.Visible = style.Visible;
            series.Color = style.Color;
            series.ShowInLegend = false;
            series.LinePen.Width = style.Width;
        }

        public static Series ToSpektrSeries(this SpektrResult spektr, bool ignoreVisible = false)
        {
            var series = new Line {Tag = spektr.Data};

            var values = GetPoints(spektr.Settings.MinHz, spektr.Settings.Step, spektr.Spektr.Length);

            series.Add(values, spektr.Spektr);

            SetSeriesStyle(spektr.Data.Settings.Style, series);

            // ignoreVisible forces the series on even when the style hides it.
            if (ignoreVisible)
            {
                series.Visible = true;
            }

            return series;
        }


        public static Series ToPhaseSeries(this SpektrResult spektr)
        {
            var series = new Line { Tag = spektr.Data };

            var values = GetPoints(spektr.Settings.MinHz, spektr.Settings.Step, spektr.Faza.Length);

            series.Add(values, spektr.Faza);

            SetSeriesStyle(spektr.Data.Settings.Style, series);

            return series;
        }

        public static Series ToPhaseSeries(this PhaseDifferenceOld item)
        {
            var series = new Line { Tag = item.Data };

            var values = GetPoints(item.Settings.MinHz, item.Settings.Step, item.Phase.Length);

            series.Add(values, item.Phase);

            SetSeriesStyle(item.Data.Settings.Style, series);

            return series;
        }

        public static Series ToPhaseSeries(this TimePhaseDifference item)
        {
            var series = new Line { Tag = item.Data };

            // Copies the times from Time[FirstIndex] to Time[LastIndex], one for each value.
            var points = new double[item.Settings.GetLength()];
            Array.Copy(item.Data.Holder.Time, item.Settings.FirstIndex, points, 0, item.Settings.GetLength());

            series.Add(points, item.Values);

            SetSeriesStyle(item.Data.Settings.Style, series);
            // Always shown, whatever the style's Visible flag says.
            series.Visible = true;

            return series;
        }

        public static Series ToPhaseSeries(this TimeDependValues item)
        {
            var series = new Line { Tag = item.Data };

            var points = new double[item.Settings.GetLength()];
            Array.Copy(item.Data.Holder.Time, item.Settings.FirstIndex, points, 0, item.Settings.GetLength());

            series.Add(points, item.Values);

            SetSeriesStyle(item.Data.Settings.Style, series);
            series.Visible = true;

            return series;
        }

        /// <summary>
        /// Returns count values that start at minValue and grow by step; for example, 10, 0.5 and 4
        /// give 10, 10.5, 11, 11.5. The step is added repeatedly, so rounding error builds up along
        /// long grids.
        /// </summary>
        private static double[] GetPoints( double minValue, double step, int count )
        {
            var points = new double[count];
            for (var i = 0; i < count; i++)
            {
                points[i] = minValue;
                minValue += step;
            }

            return points;
        }
    }
}
