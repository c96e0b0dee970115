/*
 * Stand-in for Steema TeeChart's axes, which no registry here serves (see README.md). Written
 * from this project's calls: the range comes from the visible series unless Minimum/Maximum are
 * set not automatic, and CalcPosValue/CalcPosPoint map values to pixels and back on that range.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Steema.TeeChart
{
    public class Axes
    {
        /// <summary>
        /// Only Left and Bottom axes exist in this stub, unlike TeeChart, whose Axes also holds
        /// Top, Right and depth axes.
        /// </summary>
        internal Axes(TChart chart)
        {
            Left = new Axis(chart, false);
            Bottom = new Axis(chart, true);
        }

        public Axis Left { get; private set; }
        public Axis Bottom { get; private set; }

        /// <summary>
        /// Bottom minimum and maximum, then left minimum and maximum, as drawn now.
        /// </summary>
        internal double[] GetRanges()
        {
            double b0, b1, l0, l1;
            Bottom.GetRange(out b0, out b1);
            Left.GetRange(out l0, out l1);
            return new[] { b0, b1, l0, l1 };
        }
    }

    public class Axis
    {
        private readonly TChart _chart;
        private readonly bool _horizontal;
        private double _minimum;
        private double _maximum;

        internal Axis(TChart chart, bool horizontal)
        {
            _chart = chart;
            _horizontal = horizontal;
            Title = new Title();
            Automatic = true;
            StartPosition = 0;
            EndPosition = 100;
        }

        public Title Title { get; private set; }

        public bool AutomaticMinimum { get; set; }
        public bool AutomaticMaximum { get; set; }

        public bool Automatic
        {
            get { return AutomaticMinimum && AutomaticMaximum; }
            set { AutomaticMinimum = AutomaticMaximum = value; }
        }

        public double Minimum
        {
            get { return _minimum; }
            set { _minimum = value; _chart.Invalidate(); }
        }

        public double Maximum
        {
            get { return _maximum; }
            set { _maximum = value; _chart.Invalidate(); }
        }

        /// <summary>Start and end of the axis in percent of the chart rectangle.</summary>
        public double StartPosition { get; set; }
        public double EndPosition { get; set; }

        public int IStartPos
        {
            get { return Position(StartPosition); }
        }

        public int IEndPos
        {
            get { return Position(EndPosition); }
        }

        internal int PixelLength
        {
            get { return Math.Max(1, IEndPos - IStartPos); }
        }

        private int Position(double percent)
        {
            var rect = _chart.GetChartRect();
            return _horizontal
                ? rect.Left + (int)(rect.Width * percent / 100)
                : rect.Top + (int)(rect.Height * percent / 100);
        }

        internal void GetRange(out double min, out double max)
        {
            double low = double.MaxValue, high = double.MinValue;
            if (AutomaticMinimum || AutomaticMaximum)
            {
                foreach (var series in _chart.Series)
                {
                    if (!series.Visible) continue;
                    var values = _horizontal ? series.XValues : series.YValues;
                    for (var i = 0; i < values.Count; i++)
                    {
                        low = Math.Min(low, values[i]);
                        high = Math.Max(high, values[i]);
                    }
                }
            }
            var any = low <= high;
            min = AutomaticMinimum && any ? low : _minimum;
            max = AutomaticMaximum && any ? high : _maximum;
            if (!(max > min))
            {
                var pad = Math.Abs(min) > 0 ? Math.Abs(min) / 10 : 1;
                min -= pad;
                max += pad;
            }
        }

        internal void SetRange(double a, double b)
        {
            AutomaticMinimum = AutomaticMaximum = false;
            _minimum = Math.Min(a, b);
            _maximum = Math.Max(a, b);
            _chart.Invalidate();
        }

        internal double[] Save()
        {
            return new[] { AutomaticMinimum ? 1 : 0, AutomaticMaximum ? 1 : 0, _minimum, _maximum };
        }

        internal void Restore(double[] state)
        {
            AutomaticMinimum = state[0] > 0;
            AutomaticMaximum = state[1] > 0;
            _minimum = state[2];
            _maximum = state[3];
            _chart.Invalidate();
        }

        /// <summary>Pixel of a value; the left axis grows upwards.</summary>
        public int CalcPosValue(double value)
        {
            double min, max;
            GetRange(out min, out max);
            var offset = (value - min) / (max - min) * PixelLength;
            var pos = _horizontal ? IStartPos + offset : IEndPos - offset;
            return (int)Math.Round(Math.Max(-1e6, Math.Min(1e6, pos)));
        }

        /// <summary>Value at a pixel, the inverse of CalcPosValue.</summary>
        public double CalcPosPoint(int pos)
        {
            double min, max;
            GetRange(out min, out max);
            var offset = _horizontal ? pos - IStartPos : IEndPos - pos;
            return min + (max - min) * offset / PixelLength;
        }

        /// <summary>
        /// Grid lines, ticks and value labels at round steps, and the title at titlePos (the
        /// baseline below the labels for the bottom axis, the left edge for the left one).
        /// </summary>
        internal void Draw(Graphics g, Rectangle plot, int titlePos)
        {
            double min, max;
            GetRange(out min, out max);
            var step = NiceStep((max - min) / Math.Max(2, PixelLength / (_horizontal ? 80 : 40)));
            var decimals = step >= 1 ? 0 : (int)Math.Ceiling(-Math.Log10(step));
            var font = TChart.ChartFont;
            using (var grid = new Pen(Color.Gainsboro) { DashStyle = DashStyle.Dot })
            {
                for (var i = Math.Ceiling(min / step); i <= Math.Floor(max / step); i++)
                {
                    var value = i * step;
                    var label = value.ToString("F" + decimals);
                    var size = g.MeasureString(label, font);
                    var pos = CalcPosValue(value);
                    if (_horizontal)
                    {
                        g.DrawLine(grid, pos, plot.Top, pos, plot.Bottom);
                        g.DrawLine(Pens.Gray, pos, plot.Bottom, pos, plot.Bottom + 4);
                        g.DrawString(label, font, Brushes.Black, pos - size.Width / 2, plot.Bottom + 4);
                    }
                    else
                    {
                        g.DrawLine(grid, plot.Left, pos, plot.Right, pos);
                        g.DrawLine(Pens.Gray, plot.Left - 4, pos, plot.Left, pos);
                        g.DrawString(label, font, Brushes.Black, plot.Left - 5 - size.Width, pos - size.Height / 2);
                    }
                }
            }
            if (Title.Caption.Length == 0) return;
            var titleSize = g.MeasureString(Title.Caption, font);
            if (_horizontal)
            {
                g.DrawString(Title.Caption, font, Brushes.Black, plot.Left + (plot.Width - titleSize.Width) / 2, titlePos);
            }
            else
            {
                var state = g.Save();
                g.TranslateTransform(titlePos, plot.Top + (plot.Height + titleSize.Width) / 2);
                g.RotateTransform(-90);
                g.DrawString(Title.Caption, font, Brushes.Black, 0, 0);
                g.Restore(state);
            }
        }

        private static double NiceStep(double rough)
        {
            var magnitude = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            var n = rough / magnitude;
            return (n <= 1.5 ? 1 : n <= 3 ? 2 : n <= 7 ? 5 : 10) * magnitude;
        }
    }
}
