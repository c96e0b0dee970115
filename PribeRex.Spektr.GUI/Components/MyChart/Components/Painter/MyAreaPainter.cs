/*
 * Paints a MyChartArea by shading the plot outside its horizontal span with FillColor, then draws
 * each of its lines through MyLinePainter.
 */
using System.Drawing;
using PribeRex.Spektr.GUI.Components.ChartComponents;

namespace PribeRex.Spektr.GUI.Components.MyChart.Components.Painter
{
    internal class MyAreaPainter
    {
        public static void Draw(MyChartArea item, Graphics g, Rectangle bounds,bool selectable)
        {
            Color color = item.FillColor;
            Rectangle rect = item.GetRegion();

            DrawOutside(g, bounds, rect, color);

            foreach (var line in item.Lines)
            {
                MyLinePainter.Draw(line, g, bounds, selectable);
            }
        }

        private static void DrawOutside(Graphics g, Rectangle bounds, Rectangle rect, Color color)
        {
            // Only rect's X and Right matter: with bounds 50..650 and rect 200..400, the left band
            // is 150 wide and the right band 250.
            Rectangle leftRectangle = new Rectangle(bounds.Left, bounds.Top, rect.X - bounds.Left, bounds.Height);
            Rectangle rightRectangle = new Rectangle(rect.Right, bounds.Top, bounds.Right - rect.Right, bounds.Height);
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, leftRectangle);
                g.FillRectangle(brush, rightRectangle);
            }
        }
    }
}
