/*
 * A chart marker that stores both the pixel position and the chart argument for each axis, and is
 * drawn one pixel wide in black by default.
 */
using System;
using System.Drawing;

namespace PribeRex.Spektr.GUI.Components.ChartComponents
{
    [Serializable]
    public class MyChartPoint : MyChartComponentBase
    {
        public int OnScreenX;
        public double ArgumentX;
        public int OnScreenY;
        public double ArgumentY;

        public MyChartPoint(int onScreenX,double argX, int onScreenY ,double argY)
        {
            LineColor = Color.Black;
            LineWidth = 1;
            OnScreenX = onScreenX;
            ArgumentX = argX;

            OnScreenY = onScreenY;
            ArgumentY = argY;
        }

        public override bool IsOn(int x, int y)
        {
            // The hit area is a square: both axes must be within Delta, so a point at (50,50) is
            // hit by (53,47) but not by (54,50).
            return Math.Abs(OnScreenX - x) < Delta && Math.Abs(OnScreenY - y) < Delta;
        }

        public override string ToString()
        {
            // Both values are joined with no separator, e.g. 1.5 and 2.25 give "1.5002.250".
            return ArgumentX.ToString("0.000")+ArgumentY.ToString("0.000");
        }
    }
}
