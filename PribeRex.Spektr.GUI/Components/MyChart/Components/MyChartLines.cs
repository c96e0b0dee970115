/*
 * Keeps the standalone marker lines of a MyTChart, each vertical or horizontal, with a Pos holding
 * both a pixel coordinate and a diagram argument. Vertical lines use the X axis and horizontal
 * ones the Y axis in Add, in dragging and in SetNewSize, so a line keeps its argument across
 * resizes while its pixel is recomputed. Mouse down adds a line at the click, dragging moves the
 * line at SelectedIndex unless it is locked, and deleting removes that line.
 */
using System.Drawing;
using System.Windows.Forms;
using PribeRex.Spektr.GUI.Components.ChartComponents;
using PribeRex.Spektr.GUI.Components.MyChart.Components.Painter;

namespace PribeRex.Spektr.GUI.Components.MyChart.Components
{
    /// <summary>
    /// Коллекция объектов типа MyChartLine
    /// </summary>
    public class MyChartLines : MyChartComponent<MyChartLine>
    {
        public MyChartLines(MyTChart chart)
        {
            Parent = chart;
        }

        /// <summary>
        /// Добавить линию на график
        /// </summary>
        /// <param name="x">Точка в координатах графика</param>
        /// <param name="tag">Описание линии</param>
        /// <param name="orientation"></param>
        /// <returns></returns>
        public MyChartLine Add(double x, object tag, MyChartLineOrientation orientation = MyChartLineOrientation.Vertical)
        {
            MyChartLine item = new MyChartLine(orientation);
            if (orientation == MyChartLineOrientation.Vertical)
            {
                item.Pos = new MyChartLinePoint(Parent.Convertor.DiagramXToPointX(x), x);
            }
            else
            {
                item.Pos = new MyChartLinePoint(Parent.Convertor.DiagramYToPointY(x), x);
            }
            base.Add(item);
            // Tag is set before OnComponentAdded, so the event's handlers already see it.
            item.Tag = tag;
            OnComponentAdded(item);
            return item;
        }

        protected override void InternalOnMouseMove(MouseEventArgs e, double argumentX, double argumentY)
        {
            // Requires a valid SelectedIndex. A vertical line follows the pointer's X and a
            // horizontal one its Y.
            MyChartLine item = this[SelectedIndex];
            if (!item.Locked)
            {
                if (item.Orientation == MyChartLineOrientation.Vertical)
                {
                    item.Pos = new MyChartLinePoint(e.X, argumentX);
                }
                else
                {
                    item.Pos = new MyChartLinePoint(e.Y, argumentY);
                }
            }
        }

        protected override bool InternalOnMouseDown(MouseEventArgs e, double argumentX, double argumentY)
        {
            // The new line takes its position from the click's X values, and the press is always
            // reported as handled.
            base.Add(new MyChartLine {Pos = new MyChartLinePoint(e.X, argumentX)});
            return true;
        }

        public override void Draw(Graphics g, Rectangle bounds)
        {
            for (int i = 0; i < Count; i++)
            {
                MyChartLine item = this[i];
                MyLinePainter.Draw(item, g, bounds,Selectable);
            }
        }

        public override void SetNewSize(IDiagramToPoint convertor)
        {
            ForEach(x =>
            {
                if (x.Orientation == MyChartLineOrientation.Vertical)
                {
                    x.Pos = new MyChartLinePoint(convertor.DiagramXToPointX(x.Pos.Argument), x.Pos.Argument);
                }
                else
                {
                    x.Pos = new MyChartLinePoint(convertor.DiagramYToPointY(x.Pos.Argument), x.Pos.Argument);
                }
            });
        }

        public override Cursor Cursor => Cursors.SizeWE;

        protected override bool InternalOnDeleting(MouseEventArgs e, double argument)
        {
            if (SelectedIndex != -1)
            {
                // The event fires while the selected line is still in the collection. With no
                // selection, nothing is removed and false is returned.
                OnComponentDeleted();
                Remove(this[SelectedIndex]);
                return true;
            }
            return false;
        }
       
    }
}
