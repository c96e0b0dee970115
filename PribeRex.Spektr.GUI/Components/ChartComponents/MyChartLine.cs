/*
 * A single vertical or horizontal chart line placed at Pos, which pairs a screen coordinate with a
 * chart argument. A hit test compares the cursor only on the axis across the line.
 */
using System;
using System.Drawing;

namespace PribeRex.Spektr.GUI.Components.ChartComponents
{
    [Serializable]
    public class MyChartLine : MyChartComponentBase
    {        
        public MyChartLinePoint Pos { get; set; }
        public MyChartLineOrientation Orientation { get; private set; }

        public MyChartLine()
        {
            Orientation = MyChartLineOrientation.Vertical;
            LineColor = Color.SlateBlue;
            LineWidth = 3;
        }

        public MyChartLine(MyChartLineOrientation orientation)
            :this()
        {
            Orientation = orientation;
        }

        /// <summary>
        /// Vertical lines compare the cursor x and horizontal lines compare y; with Delta 4, a line
        /// at 100 is hit for 97 to 103.
        /// </summary>
        public override bool IsOn(int x, int y)
        {
            if (Orientation == MyChartLineOrientation.Vertical)
            {
                return Math.Abs(Pos.OnScreen - x) < Delta;
            }
            else
            {
                return Math.Abs(Pos.OnScreen - y) < Delta;
            }
        }

        public override string ToString()
        {
            // Shows the argument with three decimals in the current culture's number format.
            return Pos.Argument.ToString("0.000");
        }
    }
}
