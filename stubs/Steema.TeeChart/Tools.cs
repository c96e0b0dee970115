/*
 * Stand-in for Steema TeeChart's cursor tool, which no registry here serves (see README.md).
 * Written from this project's calls: a vertical line at XValue drawn in its pen; the chart moves
 * it to a left press or drag and it then raises Change.
 */
using System;
using System.Drawing;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Tools
{
    public enum CursorToolStyles { Vertical }

    public class CursorChangeEventArgs : EventArgs
    {
        public CursorChangeEventArgs(double xValue)
        {
            XValue = xValue;
        }

        public double XValue { get; private set; }
    }

    public class CursorTool
    {
        private double _xValue;

        public CursorTool()
        {
            Pen = new ChartPen();
        }

        internal TChart Chart { get; set; }

        public ChartPen Pen { get; private set; }

        public CursorToolStyles Style { get; set; }

        public double XValue
        {
            get { return _xValue; }
            set
            {
                _xValue = value;
                if (Chart != null) Chart.Invalidate();
            }
        }

        public event EventHandler<CursorChangeEventArgs> Change;

        internal void MoveTo(double xValue)
        {
            XValue = xValue;
            var handler = Change;
            if (handler != null) handler(this, new CursorChangeEventArgs(xValue));
        }

        internal void Draw(Graphics g, Rectangle plot)
        {
            var x = Chart.Axes.Bottom.CalcPosValue(XValue);
            if (Style != CursorToolStyles.Vertical || x < plot.Left || x > plot.Right) return;
            using (var pen = new Pen(Pen.Color, Pen.Width) { DashStyle = Pen.Style })
            {
                g.DrawLine(pen, x, plot.Top, x, plot.Bottom);
            }
        }
    }
}
