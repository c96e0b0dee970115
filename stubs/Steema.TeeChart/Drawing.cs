/*
 * Stand-in for Steema TeeChart's drawing settings, which no registry here serves (see
 * README.md): the pen, brush, gradient and font that the series and tools are drawn with.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Steema.TeeChart.Drawing
{
    public class ChartPen
    {
        public ChartPen()
        {
            Color = Color.Black;
            Width = 1;
            Style = DashStyle.Solid;
        }

        public Color Color { get; set; }
        public int Width { get; set; }
        public DashStyle Style { get; set; }
    }

    public class Gradient
    {
        public Color StartColor { get; set; }
        public Color MiddleColor { get; set; }
        public Color EndColor { get; set; }

        /// <summary>Transparency of the fill in percent.</summary>
        public int Transparency { get; set; }
    }

    public class ChartBrush
    {
        public ChartBrush()
        {
            Color = Color.Black;
            Gradient = new Gradient();
        }

        public Color Color { get; set; }
        public Gradient Gradient { get; private set; }
    }

    public class ChartFont
    {
        public ChartFont()
        {
            Brush = new ChartBrush();
        }

        public ChartBrush Brush { get; private set; }
    }
}
