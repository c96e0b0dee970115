/*
 * Keeps a list of draggable marker points on a chart, each stored in both screen pixels and chart
 * (argument) coordinates. A mouse press adds a point at the cursor, and mouse moves drag the
 * selected point unless it is locked. Deleting removes the selected point. A resize recomputes
 * every pixel position from the stored arguments, so the arguments are the lasting values. Drawing
 * hands each point to the point painter.
 */
using System.Drawing;
using System.Windows.Forms;
using PribeRex.Spektr.GUI.Components.ChartComponents;
using PribeRex.Spektr.GUI.Components.MyChart.Components.Painter;

namespace PribeRex.Spektr.GUI.Components.MyChart.Components
{
    public class MyChartPoints : MyChartComponent<MyChartPoint>
    {
        public MyChartPoints(MyTChart chart)
        {
            Selectable = true;
            Parent = chart;
        }

        /// <summary>
        /// Converts chart coordinates to pixels through the parent chart's convertor, so Parent
        /// must be set first, as the constructor does.
        /// </summary>
        public MyChartPoint Add(double x, double y)
        {
            int xp = Parent.Convertor.DiagramXToPointX(x);
            int yp = Parent.Convertor.DiagramYToPointY(y);
            var myChartPoint = new MyChartPoint(xp, x, yp, y);
            base.Add(myChartPoint);

            return myChartPoint;
        }
        /// <summary>
        /// Uses the point at SelectedIndex, so it relies on a point being selected before a drag
        /// starts. A locked point keeps its position.
        /// </summary>
        protected override void InternalOnMouseMove(MouseEventArgs e, double argumentX, double argumentY)
        {
            var selectedvalue = this[SelectedIndex];
            if (!selectedvalue.Locked)
            {
                selectedvalue.OnScreenX = e.X;
                selectedvalue.OnScreenY = e.Y;
                selectedvalue.ArgumentX = argumentX;
                selectedvalue.ArgumentY = argumentY;
            }
        }

        /// <summary>
        /// The mouse's pixel position and its chart coordinates go straight into a new point, so no
        /// conversion is needed. Returning true reports that the press was handled.
        /// </summary>
        protected override bool InternalOnMouseDown(MouseEventArgs e, double argumentX, double argumentY)
        {
            Add(new MyChartPoint(e.X, argumentX, e.Y, argumentY));

            return true;
        }

        public override void Draw(Graphics g, Rectangle bounds)
        {
            for (int i = 0; i < Count; i++)
            {
                MyChartPoint item = this[i];
                MyPointPainter.Draw(item,g,bounds);
            }
        }

        /// <summary>
        /// Pixel positions are rebuilt from ArgumentX and ArgumentY, so a point keeps its chart
        /// value when the chart's size or scale changes.
        /// </summary>
        public override void SetNewSize(IDiagramToPoint convertor)
        {
            ForEach(x =>
            {
                x.OnScreenX = convertor.DiagramXToPointX(x.ArgumentX);
                x.OnScreenY = convertor.DiagramYToPointY(x.ArgumentY);
            });
        }

        public override Cursor Cursor
        {
            get { return Cursors.SizeAll; }
        }

        /// <summary>
        /// The deleted event is raised before the point is removed, while SelectedIndex still
        /// refers to it. With no selection, nothing changes and false is returned.
        /// </summary>
        protected override bool InternalOnDeleting(MouseEventArgs e, double argument)
        {
            if (SelectedIndex != -1)
            {
                OnComponentDeleted();
                Remove(this[SelectedIndex]);
                return true;
            }

            return false;
        }

    }
}
