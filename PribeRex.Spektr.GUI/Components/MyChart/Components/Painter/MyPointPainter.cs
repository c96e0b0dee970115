/*
 * Draws one chart point as a crosshair with a black dot, clipped to the plot rectangle. Its X
 * value is shown in a boxed label below the plot's bottom edge, and its Y value in a boxed label
 * left of the plot's left edge. A locked point is drawn with its selected colour and width. A
 * point outside the bounds draws nothing at all, not even its labels.
 */
using System;
using System.Drawing;
using PribeRex.Spektr.DomainObjects.Utils;
using PribeRex.Spektr.GUI.Components.ChartComponents;

namespace PribeRex.Spektr.GUI.Components.MyChart.Components.Painter
{
    class MyPointPainter
    {
        private const int FontSize = 8;
        private const int Margin = 5;
        private const int Padding = 2;
        /// <summary>
        /// Length in pixels of each crosshair arm from the centre, so a full unclipped line spans
        /// 28 pixels.
        /// </summary>
        private const int PointCrossLength = 14;
        /// <summary>
        /// Diameter in pixels of the filled dot at the crosshair centre.
        /// </summary>
        private const int PointCrossCircle = 8;

        public static void Draw(MyChartPoint item, Graphics g, Rectangle bounds)
        {
            
            Color lineColor = item.LineColor;
            ushort lineWidth = item.LineWidth;
            if (item.Locked)
            {
                lineColor = item.LineColorSelected;
                lineWidth = item.LineWidthSelected;
            }
            using (var argLinePen = new Pen(lineColor, lineWidth))
            {
                // The bounds check includes the edges, so a point exactly on the border is still
                // drawn.
                if (item.OnScreenX >= bounds.Left && item.OnScreenX <= bounds.Right &&
                        item.OnScreenY >= bounds.Top && item.OnScreenY <= bounds.Bottom)
                {
                    // Each arm end is clamped to the plot edge. For example, a point 5 pixels
                    // right of bounds.Left gets crossLeft equal to bounds.Left, not 9 pixels
                    // outside it.
                    int crossLeft = Math.Max(item.OnScreenX - PointCrossLength, bounds.Left);
                    int crossRight = Math.Min(item.OnScreenX + PointCrossLength, bounds.Right);
                    int crossTop = Math.Max(item.OnScreenY - PointCrossLength, bounds.Top);
                    int crossBottom = Math.Min(item.OnScreenY + PointCrossLength, bounds.Bottom);
                    g.DrawLine(argLinePen, item.OnScreenX, crossTop, item.OnScreenX, crossBottom);
                    g.DrawLine(argLinePen, crossLeft, item.OnScreenY, crossRight, item.OnScreenY);
                    // The dot is offset by half its diameter (4 pixels) so that it is centred on
                    // the point.
                    g.FillEllipse(Brushes.Black,
                            item.OnScreenX - PointCrossCircle / 2,
                            item.OnScreenY - PointCrossCircle / 2,
                            PointCrossCircle,
                            PointCrossCircle);

                    using (var labelX = new Font(FontFamily.GenericSansSerif, FontSize, GraphicsUnit.Point))
                    {
                        string msgX = item.ArgumentX.ToString(Constans.FrequancyFormatForChart);
                        SizeF argMeasureX = g.MeasureString(msgX, labelX);
                        // The box is the measured text plus 2 pixels of padding on each side,
                        // centred on the point's X. For text 30 wide and 12 high at X=100, it
                        // spans 83 to 117 and is 16 high, with its top 5 pixels below the plot.
                        var rectX = new Rectangle(
                                item.OnScreenX - (int)(argMeasureX.Width / 2) - Padding,
                                bounds.Bottom + Margin,
                                (int)(argMeasureX.Width + 2 * Padding),
                                (int)(argMeasureX.Height + 2 * Padding));
                        g.FillRectangle(Brushes.BurlyWood, rectX);
                        g.DrawRectangle(Pens.Black, rectX);
                        g.DrawString(msgX, labelX, Brushes.Black,
                                item.OnScreenX - argMeasureX.Width / 2,
                                bounds.Bottom + Margin + Padding);
                    }

                    using (var labelY = new Font(FontFamily.GenericSansSerif, FontSize, GraphicsUnit.Point))
                    {
                        string msgY = item.ArgumentY.ToString(Constans.FrequancyFormatForChart);
                        SizeF argMeasureY = g.MeasureString(msgY, labelY);
                        // The box's right edge sits 5 pixels left of bounds.Left, and the box is
                        // centred vertically on the point's Y. The text below is drawn 2 pixels
                        // inside the box's left edge.
                        var rectY = new Rectangle(
                                bounds.Left - Margin - (int)(argMeasureY.Width + 2 * Padding),
                                item.OnScreenY - (int)(argMeasureY.Height / 2) - Padding,
                                (int)(argMeasureY.Width + 2 * Padding),
                                (int)(argMeasureY.Height + 2 * Padding));
                        g.FillRectangle(Brushes.BurlyWood, rectY);
                        g.DrawRectangle(Pens.Black, rectY);
                        g.DrawString(msgY, labelY, Brushes.Black,
                                bounds.Left - Margin - (int)(argMeasureY.Width + Padding),
                                item.OnScreenY - (int)(argMeasureY.Height / 2));
                    }
                }
            }
        }


    }
}
