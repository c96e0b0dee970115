/*
 * Draws a single chart line with a label box showing its argument, formatted by
 * Constans.FrequancyFormatForChart. Vertical lines span the plot height with the label centred
 * below bounds.Bottom. Horizontal ones span the width with the label to the left of bounds.Left. A
 * line whose pixel falls outside the bounds is not drawn at all.
 */
using System.Drawing;
using PribeRex.Spektr.DomainObjects.Utils;
using PribeRex.Spektr.GUI.Components.ChartComponents;

namespace PribeRex.Spektr.GUI.Components.MyChart.Components.Painter
{
    internal class MyLinePainter
    {
        private const int FontSize = 8;
        /// <summary>
        /// Margin is the gap between the plot edge and the label box, and Padding the space between
        /// the box border and the text, both in pixels; FontSize is in points.
        /// </summary>
        private const int Margin = 5;
        private const int Padding = 2;
        public static void Draw(MyChartLine item, Graphics g, Rectangle bounds,bool selectable)
        {
            Color color = item.LineColor;
            ushort width = item.LineWidth ;
            if (!selectable)
            {
                color = Color.Gray;
            }
            // Locked overrides the gray used for non-selectable lines, so a locked line keeps its
            // selected color and width either way.
            if (item.Locked)
            {
                color = item.LineColorSelected;
                width = item.LineWidthSelected;
            }
            using (Pen pen = new Pen(color, width))
            {
                if (item.Orientation == MyChartLineOrientation.Vertical &&
                    item.Pos.OnScreen >= bounds.Left && item.Pos.OnScreen <= bounds.Right)
                {
                    g.DrawLine(pen, item.Pos.OnScreen, bounds.Top, item.Pos.OnScreen, bounds.Bottom);
                    using (Font font = new Font(FontFamily.GenericSansSerif, FontSize, GraphicsUnit.Point))
                    {
                        string frequancy = item.Pos.Argument.ToString(Constans.FrequancyFormatForChart);
                        SizeF size = g.MeasureString(frequancy, font);
                        // Example: text 40 by 12, OnScreen 300 and bounds.Bottom 400 give a box at
                        // (278, 405) sized 44 by 16, with the text drawn at (280, 407).
                        Rectangle textRect = new Rectangle(item.Pos.OnScreen - (int)size.Width / 2 - Padding, bounds.Bottom + Margin,
                            (int) size.Width + 2*Padding, (int) size.Height + 2*Padding );
                        g.FillRectangle(Brushes.BurlyWood, textRect);
                        g.DrawRectangle(Pens.Black, textRect);
                        g.DrawString(frequancy, font, Brushes.Black, item.Pos.OnScreen - size.Width / 2, bounds.Bottom + Margin + Padding);
                    }
                }
                if (item.Orientation == MyChartLineOrientation.Horizontal &&
                    item.Pos.OnScreen >= bounds.Top && item.Pos.OnScreen <= bounds.Bottom)
                {
                    g.DrawLine(pen, bounds.Left, item.Pos.OnScreen, bounds.Right, item.Pos.OnScreen);
                    using (Font font = new Font(FontFamily.GenericSansSerif, FontSize, GraphicsUnit.Point))
                    {
                        string frequancy = item.Pos.Argument.ToString(Constans.FrequancyFormatForChart);
                        SizeF size = g.MeasureString(frequancy, font);
                        // Example: text 40 by 12, bounds.Left 60 and OnScreen 200 give a box at
                        // (11, 192) sized 44 by 16, so the label sits just left of the plot,
                        // vertically centred on the line.
                        Rectangle textRect = new Rectangle(
                            (int)(bounds.Left - Margin - size.Width- 2*Padding),  
                            (int)(item.Pos.OnScreen - size.Height/2 - Padding),
                            (int)(size.Width + 2 * Padding), 
                            (int)(size.Height + 2 * Padding));
                        g.FillRectangle(Brushes.BurlyWood, textRect);
                        g.DrawRectangle(Pens.Black, textRect);   
                        g.DrawString(frequancy, font, Brushes.Black, 
                            bounds.Left - Margin - size.Width - Padding,
                            item.Pos.OnScreen - (int)(size.Height / 2));                  
                    }                  
                }             
            }
        }
    }
}
