/*
 * Stand-in for Steema TeeChart's series styles, which no registry here serves (see README.md).
 * Written from this project's calls: a series keeps its points (with an optional colour each),
 * repaints its chart when it changes, and draws itself as a polyline (Line, FastLine), as point
 * markers (Points, or a Line whose Pointer is visible) and with the text of its visible marks.
 */
using System.Collections.Generic;
using System.Drawing;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Styles
{
    public enum ValueListOrder { None, Ascending }

    public enum TreatNullsStyle { DontPaint }

    public enum MarksStyles { Value, XValue }

    public class ValueList
    {
        internal readonly List<double> Items = new List<double>();

        public int Count
        {
            get { return Items.Count; }
        }

        public double this[int index]
        {
            get { return Items[index]; }
        }

        public string DataMember { get; set; }

        /// <summary>
        /// Order starts as None for both lists in this stub, so points stay in the order they were
        /// added; TeeChart starts XValues as Ascending and places new points by x.
        /// </summary>
        public ValueListOrder Order { get; set; }
    }

    public class SeriesPoint
    {
        internal SeriesPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
    }

    public class MarkItem
    {
        public MarkItem()
        {
            Visible = true;
        }

        public bool Visible { get; set; }
    }

    public class MarkItems
    {
        private readonly List<MarkItem> _items = new List<MarkItem>();

        public MarkItem this[int index]
        {
            get
            {
                while (_items.Count <= index) _items.Add(new MarkItem());
                return _items[index];
            }
        }
    }

    public class SeriesMarks
    {
        public SeriesMarks()
        {
            Items = new MarkItems();
            Font = new ChartFont();
        }

        public bool Visible { get; set; }
        public MarksStyles Style { get; set; }
        public MarkItems Items { get; private set; }
        public ChartFont Font { get; private set; }
    }

    public class SeriesPointer
    {
        public SeriesPointer()
        {
            Brush = new ChartBrush();
        }

        public bool Visible { get; set; }
        public ChartBrush Brush { get; private set; }
    }

    public abstract class Series
    {
        private const int PointerSize = 4;
        private readonly List<Color> _colors = new List<Color>();
        private Color _color;
        private bool _visible = true;
        private int _updating;

        protected Series()
        {
            XValues = new ValueList();
            YValues = new ValueList();
            LinePen = new ChartPen();
            Brush = new ChartBrush();
            Gradient = new Gradient();
            Marks = new SeriesMarks();
            ShowInLegend = true;
        }

        internal TChart Chart { get; set; }

        public string Title { get; set; }
        public object Tag { get; set; }
        public bool ColorEach { get; set; }
        public bool ShowInLegend { get; set; }
        public TreatNullsStyle TreatNulls { get; set; }
        public ChartPen LinePen { get; private set; }
        public ChartBrush Brush { get; private set; }
        public Gradient Gradient { get; private set; }
        public SeriesMarks Marks { get; private set; }
        public ValueList XValues { get; private set; }
        public ValueList YValues { get; private set; }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; Repaint(); }
        }

        /// <summary>The series' colour, which is also the colour of its line pen.</summary>
        public Color Color
        {
            get { return _color; }
            set { _color = value; LinePen.Color = value; Repaint(); }
        }

        public int Count
        {
            get { return XValues.Count; }
        }

        public SeriesPoint this[int index]
        {
            get { return new SeriesPoint(XValues[index], YValues[index]); }
        }

        /// <summary>
        /// Add returns nothing in this stub, whereas TeeChart's Add gives the index of the new
        /// point.
        /// </summary>
        public void Add(double x, double y)
        {
            Add(x, y, Color.Empty);
        }

        public void Add(double x, double y, Color color)
        {
            Insert(x, y, color);
            Repaint();
        }

        public void Add(double[] x, double[] y)
        {
            for (var i = 0; i < x.Length; i++)
            {
                Insert(x[i], y[i], Color.Empty);
            }
            Repaint();
        }

        /// <summary>With XValues in ascending order a point goes in after the last smaller x.</summary>
        private void Insert(double x, double y, Color color)
        {
            var index = Count;
            if (XValues.Order == ValueListOrder.Ascending)
            {
                while (index > 0 && XValues[index - 1] > x) index--;
            }
            XValues.Items.Insert(index, x);
            YValues.Items.Insert(index, y);
            _colors.Insert(index, color);
        }

        public void Clear()
        {
            XValues.Items.Clear();
            YValues.Items.Clear();
            _colors.Clear();
            Repaint();
        }

        public void BeginUpdate()
        {
            _updating++;
        }

        public void EndUpdate()
        {
            _updating--;
            Repaint();
        }

        private void Repaint()
        {
            if (_updating == 0 && Chart != null) Chart.Invalidate();
        }

        protected virtual bool DrawsLine
        {
            get { return true; }
        }

        protected virtual bool DrawsPointer
        {
            get { return false; }
        }

        /// <summary>Transparency of the point markers' fill in percent.</summary>
        protected virtual int PointerTransparency
        {
            get { return 0; }
        }

        private PointF[] ScreenPoints(TChart chart)
        {
            var points = new PointF[Count];
            for (var i = 0; i < Count; i++)
            {
                points[i] = new PointF(chart.Axes.Bottom.CalcPosValue(XValues[i]), chart.Axes.Left.CalcPosValue(YValues[i]));
            }
            return points;
        }

        internal void Draw(Graphics g, TChart chart)
        {
            var points = ScreenPoints(chart);
            if (DrawsLine && points.Length > 1)
            {
                using (var pen = new Pen(LinePen.Color, LinePen.Width) { DashStyle = LinePen.Style })
                {
                    g.DrawLines(pen, points);
                }
            }
            if (DrawsPointer)
            {
                DrawPointers(g, points);
            }
        }

        private void DrawPointers(Graphics g, PointF[] points)
        {
            var transparency = PointerTransparency;
            for (var i = 0; i < points.Length; i++)
            {
                var color = _colors[i].IsEmpty ? Color : _colors[i];
                var rect = new RectangleF(points[i].X - PointerSize, points[i].Y - PointerSize, 2 * PointerSize, 2 * PointerSize);
                using (var fill = new SolidBrush(Color.FromArgb(255 * (100 - transparency) / 100, color)))
                using (var pen = new Pen(color, System.Math.Max(1, LinePen.Width)))
                {
                    g.FillRectangle(fill, rect);
                    g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                }
            }
        }

        /// <summary>The visible marks of the points inside the plot, each in a box above its point.</summary>
        internal void DrawMarks(Graphics g, TChart chart, RectangleF plot)
        {
            if (!Marks.Visible) return;
            var points = ScreenPoints(chart);
            using (var brush = new SolidBrush(Marks.Font.Brush.Color))
            {
                for (var i = 0; i < points.Length; i++)
                {
                    if (!Marks.Items[i].Visible || !plot.Contains(points[i])) continue;
                    var text = (Marks.Style == MarksStyles.XValue ? XValues[i] : YValues[i]).ToString("0.###");
                    var size = g.MeasureString(text, TChart.ChartFont);
                    var box = new RectangleF(points[i].X - size.Width / 2, points[i].Y - size.Height - PointerSize - 2, size.Width, size.Height);
                    g.FillRectangle(Brushes.LightYellow, box);
                    g.DrawRectangle(Pens.Gray, box.X, box.Y, box.Width, box.Height);
                    g.DrawString(text, TChart.ChartFont, brush, box.X, box.Y);
                }
            }
        }
    }

    public class Line : Series
    {
        public Line()
        {
            Pointer = new SeriesPointer();
        }

        public SeriesPointer Pointer { get; private set; }

        protected override bool DrawsPointer
        {
            get { return Pointer.Visible; }
        }

        protected override int PointerTransparency
        {
            get { return Pointer.Brush.Gradient.Transparency; }
        }
    }

    public class FastLine : Series
    {
    }

    public class Points : Series
    {
        protected override bool DrawsLine
        {
            get { return false; }
        }

        protected override bool DrawsPointer
        {
            get { return true; }
        }
    }
}
