/*
 * Describes a region bounded by two lines, with fill colors and a FillInside switch that chooses
 * whether the span between the lines or the space outside it is shaded. LeftLine and RightLine
 * pick the lines by argument, not by array index, so the two lines may be stored in either order.
 * IsOn hit-tests the borders first and records which one was hit in SelectedLine, which the
 * dragging code in MyChartRegions reads afterwards. Clone copies the lines into a fresh array.
 */
using System.Drawing;
using System.Windows.Forms;
using PribeRex.Spektr.GUI.Components.ChartComponents;

namespace PribeRex.Spektr.GUI.Components.MyChart.Components.Regions
{
    public class MyChartRegion : MyChartComponentBase
    {
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Sizes Lines both in the constructor and in Clone.
        /// </summary>
        private const int LineNumber = 2;
        /// <summary>
        /// Цвет заливки
        /// </summary>
        public Color FillColor { get; set; }

        /// <summary>
        /// цвет региона когда он выбран
        /// </summary>
        public Color FillColorSelected { get; set; }

        /// <summary>
        /// размещать ли область внутри. Если - нет то за пределами
        /// </summary>
        public bool FillInside { get; set; }

        /// <summary>
        /// линии задающие рамки области
        /// </summary>
        public MyChartLine[] Lines { get; private set; }

        /// <summary>
        /// левая линия задающая рамки области
        /// </summary>
        public MyChartLinePoint LeftLine
        {
            get
            {
                // Picks the smallest argument: with arguments 300 and 100 the result is
                // Lines[1].Pos, and on a tie the earlier line wins.
                MyChartLinePoint result = Lines[0].Pos;
                for (int i = 1; i < Lines.Length; i++)
                {
                    if (result.Argument > Lines[i].Pos.Argument)
                    { 
                        result = Lines[i].Pos;  
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// правая линия задающая рамки области
        /// </summary>
        public MyChartLinePoint RightLine
        {
            get
            {
                MyChartLinePoint result = Lines[0].Pos;
                for (int i = 1; i < Lines.Length; i++)
                {
                    if (result.Argument < Lines[i].Pos.Argument)
                    {
                        result = Lines[i].Pos;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Set by each IsOn call to the index of the border hit, or -1. It stays 0 until IsOn first
        /// runs.
        /// </summary>
        public int SelectedLine { get; private set; }

        public MyChartRegion()
        {
            Lines = new MyChartLine[LineNumber];
            for (int i = 0; i < Lines.Length; i++)
            {
                MyChartLine line = new MyChartLine {LineColor = Color.Blue, LineWidth  = 3};
                Lines[i] = line;
            }
            // Alpha 100 makes the fill semi-transparent, so the chart stays visible beneath it.
            FillColor = Color.FromArgb(100, Color.Gray);
            FillColorSelected = Color.FromArgb(100, Color.Crimson);
            Name = string.Empty;
        }

        private int IsOnBorder(int x, int y)
        {
            for (int i = 0; i < Lines.Length; i++)
            {
                if (Lines[i].IsOn(x, y))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// проверяет попадаем ли мы в плоскость или с линию области
        /// </summary>
        /// <param name="x">координата х</param>
        /// <param name="y">координата y</param>
        /// <returns></returns>
        public override bool IsOn(int x, int y)
        {
            SelectedLine = IsOnBorder(x, y);
            // && binds tighter than ||, so a border hit always counts and the interior counts only
            // when FillInside is set. In the interior case SelectedLine is -1.
            return SelectedLine != -1 || FillInside && IsInside(x);
        }

        /// <summary>
        /// клонирует регион
        /// </summary>
        /// <returns></returns>
        public override MyChartComponentBase Clone()
        {
            MyChartRegion item = (MyChartRegion) base.Clone();
            // The copy gets its own array of cloned lines rather than the array held by this
            // region.
            item.Lines = new MyChartLine[LineNumber];
            for (int i = 0; i < Lines.Length; i++)
            {
                item.Lines[i] = (MyChartLine) Lines[i].Clone();
            }
            return item;
        }

        private bool IsInside(int x)
        {
            return x >= LeftLine.OnScreen && x <= RightLine.OnScreen;
        }

        public Rectangle GetRegion()
        {
            // Only the horizontal extent is meaningful: LeftLine.OnScreen 120 and
            // RightLine.OnScreen 340 give X 120 and width 220, while the painters ignore Y 0 and
            // height 1.
            return new Rectangle(LeftLine.OnScreen, 0, RightLine.OnScreen - LeftLine.OnScreen, 1);
        }

        public RectangleF GetRegionF()
        {
            return new RectangleF((float)LeftLine.Argument, 0, (float)(RightLine.Argument - LeftLine.Argument), 1);
        }
    }
}
