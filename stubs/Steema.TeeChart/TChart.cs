/*
 * Stand-in for Steema TeeChart's chart control, which no registry here serves (see README.md).
 * Written from this project's calls, not from the real library: a plain 2D chart that lays out
 * its rectangle, takes each axis range from the visible series or from Minimum/Maximum, draws
 * frame, ticks, labels, titles, header, series and tools, zooms by rectangle and pans by mouse.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace Steema.TeeChart
{
    public class TChart : Control
    {
        private const int Gap = 10;
        private const int LabelWidth = 55;
        private const int LabelHeight = 18;
        private const int TitleSize = 18;
        internal static readonly Font ChartFont = new Font(FontFamily.GenericSansSerif, 8f);

        private Point _panStart;
        private double[] _panFrom;
        private bool _panned;

        public TChart()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            Aspect = new Aspect();
            Header = new Title();
            Legend = new Legend();
            Axes = new Axes(this);
            Series = new SeriesCollection(this);
            Tools = new ToolsCollection(this);
            Zoom = new Zoom(this);
            Panning = new Panning();
            Chart = new Chart(this);
        }

        public Aspect Aspect { get; private set; }
        public Title Header { get; private set; }
        public Legend Legend { get; private set; }
        public Axes Axes { get; private set; }
        public SeriesCollection Series { get; private set; }
        public ToolsCollection Tools { get; private set; }
        public Zoom Zoom { get; private set; }
        public Panning Panning { get; private set; }
        public Chart Chart { get; private set; }

        public Series this[int index]
        {
            get { return Series[index]; }
        }

        /// <summary>
        /// The panel inside the control that the axes span: what is left after the header, the
        /// axis labels and the axis titles.
        /// </summary>
        internal Rectangle GetChartRect()
        {
            // The header, or marks that stand above the highest points, get a row above the plot.
            var top = Gap + (Header.Visible && Header.Text.Length > 0 || Series.Any(s => s.Visible && s.Marks.Visible) ? TitleSize : 0);
            var left = Gap + LabelWidth + (Axes.Left.Title.Caption.Length > 0 ? TitleSize : 0);
            var bottom = Height - Gap - LabelHeight - (Axes.Bottom.Title.Caption.Length > 0 ? TitleSize : 0);
            var right = Width - 2 * Gap;
            return new Rectangle(left, top, Math.Max(1, right - left), Math.Max(1, bottom - top));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics);
        }

        public virtual void Draw(Graphics g)
        {
            g.Clear(BackColor);
            var rect = GetChartRect();
            var plot = Rectangle.FromLTRB(Axes.Bottom.IStartPos, Axes.Left.IStartPos, Axes.Bottom.IEndPos, Axes.Left.IEndPos);
            if (Header.Visible && Header.Text.Length > 0)
            {
                var size = g.MeasureString(Header.Text, ChartFont);
                g.DrawString(Header.Text, ChartFont, Brushes.Black, rect.Left + (rect.Width - size.Width) / 2, rect.Top - TitleSize);
            }
            Axes.Bottom.Draw(g, plot, rect.Bottom + LabelHeight);
            Axes.Left.Draw(g, plot, rect.Left - LabelWidth - TitleSize);
            g.DrawRectangle(Pens.Gray, plot);

            var state = g.Save();
            g.SetClip(plot);
            foreach (var series in Series)
            {
                if (series.Visible) series.Draw(g, this);
            }
            g.Restore(state);
            // Marks stand above their points, so they are drawn past the plot's clip.
            foreach (var series in Series)
            {
                if (series.Visible) series.DrawMarks(g, this, plot);
            }
            foreach (var tool in Tools)
            {
                tool.Draw(g, plot);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!GetChartRect().Contains(e.Location)) return;
            if (e.Button == Panning.MouseButton)
            {
                _panStart = e.Location;
                _panFrom = Axes.GetRanges();
                _panned = false;
            }
            if (e.Button == MouseButtons.Left)
            {
                MoveCursors(e.X);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_panFrom != null && e.Button == Panning.MouseButton)
            {
                if (!_panned)
                {
                    Zoom.SaveState();
                    _panned = true;
                }
                var dx = (e.X - _panStart.X) * (_panFrom[1] - _panFrom[0]) / Axes.Bottom.PixelLength;
                var dy = (e.Y - _panStart.Y) * (_panFrom[3] - _panFrom[2]) / Axes.Left.PixelLength;
                Axes.Bottom.SetRange(_panFrom[0] - dx, _panFrom[1] - dx);
                Axes.Left.SetRange(_panFrom[2] + dy, _panFrom[3] + dy);
            }
            else if (e.Button == MouseButtons.Left && GetChartRect().Contains(e.Location))
            {
                MoveCursors(e.X);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _panFrom = null;
            base.OnMouseUp(e);
        }

        private void MoveCursors(int x)
        {
            foreach (var tool in Tools)
            {
                tool.MoveTo(Axes.Bottom.CalcPosPoint(x));
            }
        }
    }

    public class Chart
    {
        private readonly TChart _chart;

        internal Chart(TChart chart)
        {
            _chart = chart;
        }

        public Rectangle ChartRect
        {
            get { return _chart.GetChartRect(); }
        }

        public Axes Axes
        {
            get { return _chart.Axes; }
        }
    }

    public class Aspect
    {
        /// <summary>
        /// View3D is never read here and the chart always draws flat, unlike TeeChart, which draws
        /// in 3D while View3D is true, as it is by default.
        /// </summary>
        public bool View3D { get; set; }
    }

    public class Legend
    {
        public Legend()
        {
            Visible = true;
        }

        /// <summary>
        /// Visible is stored but no legend is ever drawn in this stub, while TeeChart draws a
        /// legend by default.
        /// </summary>
        public bool Visible { get; set; }
    }

    /// <summary>
    /// A header or an axis title: Text and Caption are the lines joined by line breaks.
    /// </summary>
    public class Title
    {
        private string _text = string.Empty;

        public Title()
        {
            Visible = true;
        }

        public bool Visible { get; set; }

        public string Text
        {
            get { return _text; }
            set { _text = value ?? string.Empty; }
        }

        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        public string[] Lines
        {
            get { return _text.Split('\n'); }
            set { Text = value == null ? null : string.Join("\n", value); }
        }
    }

    public class Panning
    {
        public Panning()
        {
            MouseButton = MouseButtons.Right;
        }

        public MouseButtons MouseButton { get; set; }
    }

    /// <summary>
    /// Zooms both axes to the values under a rectangle; Undo returns to the ranges before the
    /// last zoom or pan.
    /// </summary>
    public class Zoom
    {
        private readonly TChart _chart;
        private readonly Stack<Tuple<double[], double[]>> _history = new Stack<Tuple<double[], double[]>>();

        internal Zoom(TChart chart)
        {
            _chart = chart;
            Allow = true;
        }

        /// <summary>
        /// Allow is stored but never read, and no mouse drag here calls ZoomRect (a left drag moves
        /// the cursor tools instead); TeeChart zooms to a rectangle dragged with the left button
        /// while Allow is true.
        /// </summary>
        public bool Allow { get; set; }

        internal void SaveState()
        {
            _history.Push(Tuple.Create(_chart.Axes.Bottom.Save(), _chart.Axes.Left.Save()));
        }

        public void ZoomRect(Rectangle rect)
        {
            if (rect.Width < 2 || rect.Height < 2) return;
            var bottom = _chart.Axes.Bottom;
            var left = _chart.Axes.Left;
            var x0 = bottom.CalcPosPoint(rect.Left);
            var x1 = bottom.CalcPosPoint(rect.Right);
            var y0 = left.CalcPosPoint(rect.Bottom);
            var y1 = left.CalcPosPoint(rect.Top);
            SaveState();
            bottom.SetRange(x0, x1);
            left.SetRange(y0, y1);
        }

        public void Undo()
        {
            if (_history.Count == 0) return;
            var state = _history.Pop();
            _chart.Axes.Bottom.Restore(state.Item1);
            _chart.Axes.Left.Restore(state.Item2);
        }
    }

    public class SeriesCollection : Collection<Series>
    {
        private static readonly Color[] Palette =
            { Color.Red, Color.Green, Color.Blue, Color.Orange, Color.Purple, Color.Teal, Color.Brown, Color.Black };
        private readonly TChart _chart;

        internal SeriesCollection(TChart chart)
        {
            _chart = chart;
        }

        public void AddRange(Series[] items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Chart = _chart;
            if (item.Color.IsEmpty)
            {
                item.Color = Palette[index % Palette.Length];
            }
            base.InsertItem(index, item);
            _chart.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
            {
                item.Chart = null;
            }
            base.ClearItems();
            _chart.Invalidate();
        }
    }

    public class ToolsCollection : Collection<CursorTool>
    {
        private readonly TChart _chart;

        internal ToolsCollection(TChart chart)
        {
            _chart = chart;
        }

        protected override void InsertItem(int index, CursorTool item)
        {
            item.Chart = _chart;
            base.InsertItem(index, item);
            _chart.Invalidate();
        }
    }
}
