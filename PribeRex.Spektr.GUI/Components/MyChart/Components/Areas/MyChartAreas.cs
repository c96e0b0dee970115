/*
 * Manages the areas drawn on a MyTChart, each bounded by two lines whose Pos pairs a screen pixel
 * with a diagram argument. Add and SetLine convert arguments to pixels through a convertor. The
 * mouse handlers use SelectedIndex and each area's SelectedLine to move the line the user grabbed,
 * and both hit tests and dragging skip locked lines. SetNewSize recomputes pixel positions from
 * the stored arguments after a resize, and Draw passes each area to MyAreaPainter.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PribeRex.Spektr.GUI.Components.ChartComponents;
using PribeRex.Spektr.GUI.Components.MyChart.Components.Painter;

namespace PribeRex.Spektr.GUI.Components.MyChart.Components.Areas
{
    /// <summary>
    /// Набор объектов компонента MyChart класса MyChartArea
    /// </summary>
    public class MyChartAreas : MyChartComponent<MyChartArea>
    {
        public MyChartAreas(MyTChart chart)
        {
            Parent = chart;
        }

        public MyChartArea Add(double x1, double x2)
        {
            MyChartArea item = new MyChartArea();
            MyChartLinePoint lp = new MyChartLinePoint(Parent.Convertor.DiagramXToPointX(x1), x1);
            MyChartLinePoint rp = new MyChartLinePoint(Parent.Convertor.DiagramXToPointX(x2), x2);
            // Lines[0] always gets the smaller argument: Add(300, 100) stores 100 in Lines[0] and
            // 300 in Lines[1], and equal values give both lines the same point.
            if (x1 < x2)
            {
                item.Lines[0].Pos = lp;
                item.Lines[1].Pos = rp;
            }
            else
            {
                item.Lines[1].Pos = lp;
                item.Lines[0].Pos = rp;
            }
            base.Add(item);
            OnComponentAdded(item);
            return item;
        }

        /// <summary>
        /// Locked lines are excluded, so a locked border never counts as a hit here.
        /// </summary>
        protected override bool IsOnLineInternal(int x, int y)
        {
            // если попали на линию любой из областей возвращаем true
            return Enumerable.Any(this, area => area.Lines.Any(line => !line.Locked && line.IsOn(x, y)));
        }

        /// <summary>
        /// Toggles the Locked flag of the first line hit, scanning areas and then lines in order,
        /// so a second hit on a locked line unlocks it. At most one line changes, and the result
        /// tells whether any did.
        /// </summary>
        protected override bool InternalTryLock(int x, int y)
        {
            // ищем что бы сделать Locked = true
            bool result = false;
            foreach (MyChartArea area in this)
            {
                foreach (MyChartLine line in area.Lines.Where(line => line.IsOn(x, y)))
                {
                    line.Locked = !line.Locked;
                    result = true;
                    break;
                }
                if (result)
                {
                    break;
                }
            }
            return result;
        }

        protected override void InternalOnMouseMove(MouseEventArgs e, double argumentX, double argumentY)
        {
            // Expects SelectedIndex to point at an existing area. A SelectedLine of -1, or a
            // locked selected line, leaves the area unchanged.
            MyChartArea item = this[SelectedIndex];
            if (item.SelectedLine != -1 && !item.Lines[item.SelectedLine].Locked)
            {
                item.Lines[item.SelectedLine].Pos = new MyChartLinePoint(e.X, argumentX);
            }
        }

        protected override bool InternalOnMouseDown(MouseEventArgs e, double argumentX, double argumentY)
        {
            bool result = false;
            // With exactly one area that has a locked line, only the first unlocked line jumps to
            // the click and becomes selected, and false is returned. If both lines are locked,
            // nothing moves.
            if (Count == 1 && this.First().Lines.Any(x => x.Locked))
            {
                MyChartArea item = this.First();
                for (int i = 0; i < item.Lines.Length; i++)
                {
                    if (!item.Lines[i].Locked)
                    {
                        item.Lines[i].Pos = new MyChartLinePoint(e.X, argumentX);
                        item.SelectedLine = i;
                        break;
                    }
                }
            }
            else
            {
                // Otherwise the first area is reused, or created if the collection is empty, and
                // both lines collapse to the click so the area starts with zero width.
                if (Count == 0) base.Add(new MyChartArea());
                MyChartArea newItem = this.First();

                foreach (var line in newItem.Lines)
                {
                    line.Pos = new MyChartLinePoint(e.X, argumentX);
                }

                newItem.SelectedLine = 1;
                result = true;
            }
            return result;
        }

        public override void Draw(Graphics g, Rectangle bounds)
        {
            foreach (MyChartArea item in this)
            {
                MyAreaPainter.Draw(item, g, bounds,Selectable);
            }
        }

        public override void SetNewSize(IDiagramToPoint convertor)
        {
            foreach (MyChartArea item in this)
            {
                foreach (MyChartLine line in item.Lines)
                {
                    // Area lines are always placed on the X axis here, whatever their Orientation.
                    line.Pos = new MyChartLinePoint(convertor.DiagramXToPointX(line.Pos.Argument), line.Pos.Argument);
                }
            }
        }

        public override Cursor Cursor => Cursors.SizeWE;

        /// <summary>
        /// установить линию области
        /// </summary>
        /// <param name="arg">аргумент то есть положение по частоте</param>
        /// <param name="right">выбор линии - False - левая, true - правая </param>
        /// <param name="convertor">конвертер из одних значений осей в другие</param>
        public void SetLine(double arg, bool right, IDiagramToPoint convertor)
        {
            MyChartArea area = this.FirstOrDefault();
            if (area == null)
                return;
            // определяем какая линия на экране правая, левая
            int index = 0;
            if (area.Lines[0].Pos.Argument > area.Lines[1].Pos.Argument)
            {
                index = 1;
            }
            // выбираем нужную для замены/установки линию
            int lineIndex = index;
            if (right)
            {
                lineIndex = 1 - index;
            }
            // установка линии согласно конвертеру
            if (area.Lines[lineIndex].Orientation == MyChartLineOrientation.Vertical)
            {
                area.Lines[lineIndex].Pos = new MyChartLinePoint(convertor.DiagramXToPointX(arg), arg);
            }
            else
            {
                area.Lines[lineIndex].Pos = new MyChartLinePoint(convertor.DiagramYToPointY(arg), arg);
            }
            // что бы не двигать сразу после становки линии по заданной координате
            SelectedIndex = 0;
            // программный вызов события 
            OnComponentChanged();
        }
    }
}
