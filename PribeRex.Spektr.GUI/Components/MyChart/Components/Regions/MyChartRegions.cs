/*
 * Holds the regions of a chart, each created as a clone of a template region, so new ones inherit
 * its colors and FillInside setting. Mouse down adds a zero-width region at the click. Mouse moves
 * drag whichever border the region's last IsOn call recorded, and RemoveSelected drops the
 * selected region. Draw shades each region inside or outside its span, using the selected color
 * for the region at SelectedIndex, then draws both borders. SetNewSize recomputes their pixel
 * positions on the X axis.
 */
using System.Drawing;
using System.Windows.Forms;
using PribeRex.Spektr.GUI.Components.ChartComponents;
using PribeRex.Spektr.GUI.Components.MyChart.Components.Painter;

namespace PribeRex.Spektr.GUI.Components.MyChart.Components.Regions
{
    /// <summary>
    /// Представляет набор областей в чарте
    /// </summary>
    public class MyChartRegions : MyChartComponent<MyChartRegion>
    {
        public bool Visible { get; set; }
        
        public MyChartRegions()
        {
            Visible = true;
        }

        /// <summary>
        /// Template cloned by Add and by mouse down; editing it through DefaultChartRegion changes
        /// how regions created afterwards start out.
        /// </summary>
        private MyChartRegion _default = new MyChartRegion();

        public MyChartRegion DefaultChartRegion { get { return this._default; } }

        /// <summary>
        /// возвращает регион который в данный момент выбран - null если в данный момент не выбран ни один регион
        /// </summary>
        public MyChartRegion SelectedItem()
        {
            return SelectedIndex != -1 ? this[SelectedIndex] : null;
        }

        public void RemoveSelected()
        {
            if (SelectedIndex != -1)
            {
                Remove(this[SelectedIndex]);
                // Resetting to -1 stops the index from pointing at whatever region now sits in the
                // removed one's place, so SelectedItem returns null.
                SelectedIndex = -1;
            }
        }


        /// <summary>
        /// добавляет регион в соответсвии с дефолтными настройками регионов
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        public void Add(MyChartLinePoint left, MyChartLinePoint right)
        {
            MyChartRegion item = (MyChartRegion) _default.Clone();
            // Positions are stored as given, and LeftLine and RightLine sort them out later, so
            // left and right may be passed in either order.
            item.Lines[0].Pos = left;
            item.Lines[1].Pos = right;
            base.Add(item);
        }

        protected override void InternalOnMouseMove(MouseEventArgs e, double argumentX, double argumentY)
        {
            MyChartRegion item = this[SelectedIndex];
            // SelectedLine is -1 when the last hit test landed inside the region rather than on a
            // border, and then nothing moves.
            if (item.SelectedLine != -1)
            {
                item.Lines[item.SelectedLine].Pos = new MyChartLinePoint(e.X, argumentX);
            }
        }

        protected override bool InternalOnMouseDown(MouseEventArgs e, double argumentX, double argumentY)
        {
            MyChartRegion newItem = (MyChartRegion) _default.Clone();
            foreach (var line in newItem.Lines)
            {
                // Both borders start at the click, so the new region has zero width until one of
                // them is dragged.
                line.Pos = new MyChartLinePoint(e.X, argumentX);
            }
            base.Add(newItem);
            return true;
        }

        public override void Draw(Graphics g, Rectangle bounds)
        {
            for (int i = 0; i < Count; i++)
            {
                MyChartRegion item = this[i];
                Color color = item.FillColor;
                if (SelectedIndex == i)
                {
                    color = item.FillColorSelected;
                }          
                Rectangle rect = item.GetRegion();
                if (item.FillInside)
                {
                    DrawInside(g, bounds, rect, color);
                }
                else
                {
                    DrawOutside(g, bounds, rect, color);
                }       
                // rect.Left and rect.Right are the pixels of LeftLine and RightLine, so the
                // borders are drawn in screen order whatever the array order.
                using (Pen pen = new Pen(item.LineColor, item.LineWidth))
                {
                    g.DrawLine(pen, rect.Left, bounds.Top, rect.Left, bounds.Bottom);
                    g.DrawLine(pen, rect.Right, bounds.Top, rect.Right, bounds.Bottom);
                }
            }  
        }

        public override void SetNewSize(IDiagramToPoint convertor)
        {
            foreach (MyChartRegion item in this)
            {
                foreach (MyChartLine line in item.Lines)
                {
                    line.Pos = new MyChartLinePoint(convertor.DiagramXToPointX(line.Pos.Argument), line.Pos.Argument);
                }   
            }
        }

        public override Cursor Cursor => Cursors.SizeWE;

        private static void DrawOutside(Graphics g, Rectangle bounds, Rectangle rect, Color color)
        {
            Rectangle left = new Rectangle(bounds.Left, bounds.Top, rect.X - bounds.Left, bounds.Height);
            Rectangle rightRectangle = new Rectangle(rect.Right, bounds.Top, bounds.Right - rect.Right, bounds.Height);
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, left);
                g.FillRectangle(brush, rightRectangle);
            }
        }

        private static void DrawInside(Graphics g, Rectangle bounds, Rectangle rect, Color color)
        {
            // The inside fill spans rect's width over the full plot height: with rect 200..400 it
            // covers x 200 to 400.
            Rectangle rectangle = new Rectangle(rect.Left, bounds.Top, rect.Width, bounds.Height);
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, rectangle);
            }
        }
    }
}
