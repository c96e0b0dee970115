/*
 * Exercises MyTChart's own mouse handling by calling its protected OnMouse handlers through
 * Ui.Mouse and Ui.Drag instead of a real pointer. Every chart is 600 by 400 with one line from
 * (0,0) to (10,10), so both axes start at 0 to 10. Pixels are computed from values with the axes'
 * CalcPosValue, so the assertions are in data units. Wheel zoom, undo and pan are tested, then the
 * add, move, lock and delete gestures for lines, points and the selected area.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PribeRex.Spektr.GUI.Components.MyChart;
using Steema.TeeChart.Styles;
using Xunit;

namespace PribeRex.Spektr.Tests
{
    public class MyTChartTests
    {
        /// <summary>
        /// Eleven points with equal X and Y from 0 to 10, so both axes span 0 to 10.
        /// </summary>
        private static MyTChart Chart()
        {
            var chart = new MyTChart { Size = new Size(600, 400) };
            var line = new Line();
            line.Add(Enumerable.Range(0, 11).Select(i => (double)i).ToArray(), Enumerable.Range(0, 11).Select(i => (double)i).ToArray());
            chart.Series.Add(line);
            return chart;
        }

        /// <summary>
        /// The pixel position of a bottom-axis value in the chart's current layout.
        /// </summary>
        private static int X(MyTChart chart, double value)
        {
            return chart.Axes.Bottom.CalcPosValue(value);
        }

        /// <summary>
        /// Drawing into an off-screen bitmap makes the chart recompute its axes for its current
        /// size without being shown.
        /// </summary>
        private static void Redraw(MyTChart chart)
        {
            using (var bitmap = new Bitmap(chart.Width, chart.Height))
            using (var g = Graphics.FromImage(bitmap))
            {
                chart.Draw(g);
            }
        }

        [Fact]
        public void WheelZoomsOnTheValuesUnderThePointerMiddleDoubleClickUndoesAndMiddleDragPans()
        {
            Ui.Run(() =>
            {
                var chart = Chart();
                var y = chart.Axes.Left.CalcPosValue(5);
                // One wheel notch at the value 5 narrows 0..10 to 0.5..9.5, with each bound moving
                // a tenth of its distance toward 5.
                Ui.Mouse(chart, "OnMouseWheel", MouseButtons.None, X(chart, 5), y, 120);
                Assert.Equal(0.5, chart.Axes.Bottom.Minimum, 1);
                Assert.Equal(9.5, chart.Axes.Bottom.Maximum, 1);
                Assert.Equal(0.5, chart.Axes.Left.Minimum, 1);

                // A middle button up comes first, as in a real click, before the double click that
                // undoes the zoom.
                Ui.Mouse(chart, "OnMouseUp", MouseButtons.Middle, X(chart, 5), y);
                Ui.Mouse(chart, "OnMouseDoubleClick", MouseButtons.Middle, X(chart, 5), y);
                Assert.True(chart.Axes.Bottom.Automatic);
                // Automatic scaling again puts 10 at the right end of the axis.
                Assert.Equal(10, chart.Axes.Bottom.CalcPosPoint(chart.Axes.Bottom.IEndPos), 6);

                // Dragging the middle button one unit right shifts the range one unit left, to
                // -1..9, so the plot follows the pointer.
                Ui.Drag(chart, MouseButtons.Middle, X(chart, 5), y, X(chart, 6), y);
                Assert.Equal(-1, chart.Axes.Bottom.Minimum, 1);
                Assert.Equal(9, chart.Axes.Bottom.Maximum, 1);
                Assert.True(chart.NeedRepaint);
            });
        }

        [Fact]
        public void LinesAreAddedMovedLockedAndDeletedWithTheMouseAndKeepTheirValueOnResize()
        {
            Ui.Run(() =>
            {
                var chart = Chart();
                chart.SetLineSelection();
                // In line mode with AddNew set, a click on the plot adds a vertical line where it
                // lands.
                chart.Lines.AddNew = true;
                // 30 pixels below the plot top, well inside the plot.
                var y = chart.Chart.ChartRect.Top + 30;
                Ui.Mouse(chart, "OnMouseDown", MouseButtons.Left, X(chart, 3), y);
                Ui.Mouse(chart, "OnMouseUp", MouseButtons.Left, X(chart, 3), y);
                Ui.Drag(chart, MouseButtons.Left, X(chart, 3), y, X(chart, 4), y);
                var line = chart.Lines.Single();
                // Rounded to one decimal, since the line moves by whole pixels.
                Assert.Equal(4, line.Pos.Argument, 1);

                // A right press on the line locks it, so the drag that follows must leave it at 4.
                Ui.Mouse(chart, "OnMouseDown", MouseButtons.Right, X(chart, 4), y);
                Assert.True(line.Locked);
                Ui.Drag(chart, MouseButtons.Left, X(chart, 4), y, X(chart, 6), y);
                Assert.Equal(4, line.Pos.Argument, 1);

                // After a resize the line keeps its value 4, and its pixel position follows the
                // new scale.
                chart.Size = new Size(900, 500);
                Redraw(chart);
                Assert.Equal(X(chart, line.Pos.Argument), line.Pos.OnScreen);

                // A second right press unlocks it, and dragging it 20 pixels below the plot
                // removes it.
                Ui.Mouse(chart, "OnMouseDown", MouseButtons.Right, X(chart, 4), y);
                Ui.Drag(chart, MouseButtons.Left, X(chart, 4), y, X(chart, 4), chart.Chart.ChartRect.Bottom + 20);
                Assert.Empty(chart.Lines);
            });
        }

        [Fact]
        public void APressOnAnEmptyPlotAddsAPointOrStartsTheArea()
        {
            Ui.Run(() =>
            {
                var chart = Chart();
                chart.SetPointsSelection();
                chart.Points.AddNew = true;
                // In points mode, a press on an empty plot adds a point at the pressed values,
                // here 2 and 3.
                Ui.Mouse(chart, "OnMouseDown", MouseButtons.Left, X(chart, 2), chart.Axes.Left.CalcPosValue(3));
                Assert.Equal(new[] { 2.0, 3.0 }, chart.Points.Select(p => new[] { p.ArgumentX, p.ArgumentY }).Single().Select(v => System.Math.Round(v, 1)));

                chart.Area.AddNew = true;
                chart.SetAreaSelection();
                var y = chart.Chart.ChartRect.Top + 30;
                // In area mode, a drag from 3 to 6 sets the selected area to those bounds.
                Ui.Drag(chart, MouseButtons.Left, X(chart, 3), y, X(chart, 6), y);
                double first, last;
                Assert.True(chart.GetSelectedArea(out first, out last));
                Assert.Equal(new[] { 3.0, 6.0 }, new[] { first, last }.Select(v => System.Math.Round(v, 1)));
            });
        }

        [Fact]
        public void PointsMoveLockAndAreDeletedBelowTheChart()
        {
            Ui.Run(() =>
            {
                var chart = Chart();
                chart.SetPointsSelection();
                var point = chart.Points.Add(5, 5);
                // Both coordinates follow the drag, to 6 and 7.
                Ui.Drag(chart, MouseButtons.Left, point.OnScreenX, point.OnScreenY, X(chart, 6), chart.Axes.Left.CalcPosValue(7));
                Assert.Equal(new[] { 6.0, 7.0 }, new[] { point.ArgumentX, point.ArgumentY }.Select(v => System.Math.Round(v, 1)));

                // Locked by a right press, the point keeps x = 6 through the next drag.
                Ui.Mouse(chart, "OnMouseDown", MouseButtons.Right, point.OnScreenX, point.OnScreenY);
                Ui.Drag(chart, MouseButtons.Left, point.OnScreenX, point.OnScreenY, X(chart, 2), point.OnScreenY);
                Assert.Equal(6, point.ArgumentX, 1);

                // Unlocked by another right press, the point is deleted when dropped below the
                // plot.
                Ui.Mouse(chart, "OnMouseDown", MouseButtons.Right, point.OnScreenX, point.OnScreenY);
                Ui.Drag(chart, MouseButtons.Left, point.OnScreenX, point.OnScreenY, point.OnScreenX, chart.Chart.ChartRect.Bottom + 20);
                Assert.Empty(chart.Points);
            });
        }
    }
}
