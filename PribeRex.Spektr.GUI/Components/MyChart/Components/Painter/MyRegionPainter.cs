/*
 * Declares a painter whose DrawOnTChart takes a MyChartRegion, a Graphics and the owning MyTChart.
 */
using System.Drawing;
using PribeRex.Spektr.GUI.Components.MyChart.Components.Regions;

namespace PribeRex.Spektr.GUI.Components.MyChart.Components.Painter
{
    internal class MyRegionPainter
    {
        public void DrawOnTChart(MyChartRegion item, Graphics g, MyTChart chart)
        {
        }
    }
}
