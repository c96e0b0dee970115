/*
 * Wraps a TeeChart control with double-buffered drawing and an interactive selection layer. Draw
 * renders the base chart into a cached bitmap only after a resize or when NeedRepaint is set. It
 * then copies that bitmap to the screen and paints the Lines, Area and Points overlays over it, so
 * moving markers needs only a cheap Invalidate. Callers pick an action with one of the
 * Set…Selection methods. A left press then either hits an existing selectable element or, after
 * converting pixels to axis values, goes to the component for that action. Shift-drag, the wheel,
 * Ctrl-release and middle double-click drive zooming, and every zoom or pan sets NeedRepaint so
 * the bitmap is rebuilt.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PribeRex.Spektr.GUI.Components.ChartComponents;
using PribeRex.Spektr.GUI.Components.MyChart.Components;
using PribeRex.Spektr.GUI.Components.MyChart.Components.Areas;
using PribeRex.Spektr.GUI.Components.MyChart.Components.Regions;
using PribeRex.Spektr.GUI.Components.MyChart.Components.Tools;
using Steema.TeeChart;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace PribeRex.Spektr.GUI.Components.MyChart
{
    public class MyTChart : TChart
    {
        #region Private fields

        /// <summary>
        /// Set by OnResize and OnSizeChanged; makes the next Draw allocate a new bitmap at the
        /// current size and render into it again.
        /// </summary>
        private bool _needResize;

        /// <summary>
        /// Cached rendering of the base chart without overlays; Draw and SetBuffer copy it to the
        /// screen.
        /// </summary>
        private Bitmap _buffer;

        /// <summary>
        /// True from a Shift+left press inside the chart until the next mouse-up; while it is set,
        /// moves update _zoomEndPoint and Draw outlines the rectangle.
        /// </summary>
        private bool _zooming;
        private Point _zoomStartPoint;
        private Point _zoomEndPoint;

        public enum Actions{None, AddNewLine, AddNewRegion, AddArea, AddPoint}
        /// <summary>
        /// Chooses which component receives a left press that hits no existing selectable element;
        /// the Set…Selection methods set it, and it starts as None.
        /// </summary>
        private Actions _action;

        private bool _selectionEnabled;

        /// <summary>
        /// Button of the most recent release; for a double click this is the first click's button,
        /// which OnMouseDoubleClick checks.
        /// </summary>
        private MouseButtons _lastButtonUp;

        #endregion

        #region Props

        public TeeChartConvertor Convertor { get; private set; }
        /// <summary>
        /// When true, the next Draw renders the base chart into the bitmap again and then clears
        /// the flag; zoom, unzoom and middle-button panning set it.
        /// </summary>
        public bool NeedRepaint { get; set; }
        /// <summary>
        /// Yields Lines, Area and Points in that order, and every loop over components in this
        /// class touches only these three; Regions is reached only through mouse-down in
        /// AddNewRegion mode.
        /// </summary>
        private IEnumerable<IMyChartComponent> Components { get { yield return Lines; yield return Area; yield return Points; } }
        public MyChartLines Lines { get; private set; }
        public MyChartRegions Regions { get; private set; }
        public MyChartAreas Area { get; private set; }
        public MyChartPoints Points { get; private set; }

        /// <summary>
        /// Turning selection off also copies the bitmap straight to the screen, which removes the
        /// overlays at once, and resets the cursor.
        /// </summary>
        public bool SelectionEnabled
        {
            get { return _selectionEnabled; }
            set
            {
                _selectionEnabled = value;
                SetBuffer(value);

                if (!value)
                {
                    Cursor = Cursors.Default;
                }
            } 
        }

        #endregion


        #region Selection mode

        /// <summary>
        /// Only the off case acts: drawing the cached bitmap over the control hides the overlays
        /// without waiting for a repaint, and with no bitmap yet nothing happens.
        /// </summary>
        private void SetBuffer(bool isOn)
        {
            if (!isOn && _buffer != null)
            {
                using (Graphics g = CreateGraphics())
                {
                    g.DrawImage(_buffer, 0, 0);
                }
            }
        }

        /// <summary>
        /// Each Set…Selection method turns on selection and hit-testing for its component and
        /// clears every current selection; Selectable flags set by earlier modes are not reset.
        /// </summary>
        public void SetRegionsSelection()
        {
            ClearSelection();
            _action = Actions.AddNewRegion;
            Regions.Selectable = true;
            SelectionEnabled = true;
        }

        public void SetLineSelection()
        {
            Lines.Selectable = true;
            SelectionEnabled = true;
            ClearSelection();
            _action = Actions.AddNewLine;
        }

        public void SetAreaSelection()
        {
            Area.Selectable = true;
            SelectionEnabled = true;
            ClearSelection();
            _action = Actions.AddArea;
        }

        public void SetPointsSelection()
        {
            // Area stops answering select and lock hit-tests while points are added;
            // Points.Selectable is left unchanged.
            Area.Selectable = false;
            SelectionEnabled = true;
            ClearSelection();
            _action = Actions.AddPoint;
        }

        public void CancelSelection()
        {
            SelectionEnabled = false;
            ClearSelection();
        }

        /// <summary>
        /// -1 marks that no element is selected in each component.
        /// </summary>
        private void ClearSelection()
        {
            foreach (var component in Components)
            {
                component.SelectedIndex = -1;
            }
        }

        #endregion

        public MyTChart()
        {
            // TeeChart's own drag zoom is off; zooming goes through the Shift-drag and wheel
            // handlers below.
            Zoom.Allow = false;

            // Middle-button drag pans; OnMouseMove sets NeedRepaint for that button so the panned
            // chart is rendered into the bitmap again.
            Panning.MouseButton = MouseButtons.Middle;

            NeedRepaint = true;

            Convertor = new TeeChartConvertor(this);
            Lines = new MyChartLines(this) { ShowAlways = true };
            Points = new MyChartPoints(this);
            Regions = new MyChartRegions { ShowAlways = true };
            Regions.DefaultChartRegion.FillInside = true;
            // Alpha 100 of 255 lets the series show through filled regions.
            Regions.DefaultChartRegion.FillColor = Color.FromArgb(100, Color.DarkGoldenrod);

            Area = new MyChartAreas(this);

            _action = Actions.None;
        }

        /// <summary>
        /// Reports the horizontal extent of the most recently added area, with first as its left
        /// edge and last as its right, taken from GetRegionF. With no areas both are 0 and the
        /// result is false.
        /// </summary>
        public bool GetSelectedArea(out double first, out double last)
        {
            var result = false;
            first = 0;
            last = 0;
            if (Area.Any())
            {
                var area = Area.Last();
                var myRectangle = area.GetRegionF();
                first = myRectangle.Left;
                last = myRectangle.Right;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Acts only when at least one area exists; right chooses which bound Area.SetLine moves.
        /// Invalidate is enough because overlays are drawn on every Draw.
        /// </summary>
        public void SetAreaBounds (double arg, bool right)
        {
            var area = Area.FirstOrDefault();
            if (area != null)
            {
                Area.SetLine(arg, right, Convertor);
                Invalidate();
            }
        }

        public override void Draw(Graphics g)
        {
            // A zero-sized control would make new Bitmap throw, so drawing is skipped.
            if (Height < 1 || Width < 1) return;
            if (_needResize)
            {
                if (_buffer != null) _buffer.Dispose();
                _buffer = new Bitmap(Width, Height);
            }

            if (_needResize || NeedRepaint)
            {
                using (Graphics bufferGraphics = Graphics.FromImage(_buffer))
                {
                    base.Draw(bufferGraphics);
                }

                // Components resize after base.Draw, because that call lays out the axes and chart
                // rectangle that the convertor reads.
                foreach (var component in Components)
                {
                    component.SetNewSize(Convertor);
                }

                _needResize = false;
                NeedRepaint = false;
            }

            // The bitmap is copied on every paint, so an Invalidate without NeedRepaint shows the
            // last rendering plus fresh overlays.
            g.DrawImage(_buffer, 0, 0);

            if (SelectionEnabled)
            {
                foreach (var component in Components.Where(x => x.Visible))
                {
                    component.Draw(g, Chart.ChartRect);
                }
            }

            if (_zooming)
            {
                var r = GetRectangle(_zoomStartPoint, _zoomEndPoint);
                using (var pen = new Pen(Color.Goldenrod, 2))
                {
                    g.DrawRectangle(pen, r);
                }
            }
        }

        /// <summary>
        /// Turns two corners into a rectangle with non-negative size; for example, start (200,80)
        /// and end (120,150) give x 120, y 80, width 80, height 70.
        /// </summary>
        private Rectangle GetRectangle(Point startPoint, Point endPoint)
        {
            var x = startPoint.X;
            var width = endPoint.X - startPoint.X;
            if (width < 0)
            {
                x = endPoint.X;
                width = -width;
            }
            var y = startPoint.Y;
            var height = endPoint.Y - startPoint.Y;
            if (height < 0)
            {
                y = endPoint.Y;
                height = -height;
            }

            return new Rectangle(x, y, width, height);
        }

        #region Mouse events
        
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Presses outside the plotting rectangle, such as on axes, titles or margins, are
            // ignored.
            if (Chart.ChartRect.Contains(e.X, e.Y))
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (ModifierKeys ==  Keys.Shift)
                    {
                        _zooming = true;
                        _zoomStartPoint = new Point(e.X, e.Y);
                        _zoomEndPoint = _zoomStartPoint;
                    }
                    else if (ModifierKeys == Keys.Control)
                    {
                    }
                    else
                    {
                        if (SelectionEnabled )
                        {
                            // Any stops at the first component whose TrySelect succeeds, so
                            // earlier components in Components win where they overlap; a new
                            // element is made only when all of them miss.
                            var anySelected = Components.Where(x => x.Selectable).Any(x => x.TrySelect(e.X, e.Y));

                            if (!anySelected)
                            {
                                var argumentX = Axes.Bottom.CalcPosPoint(e.X);
                                var argumentY = Axes.Left.CalcPosPoint(e.Y);
                            
                                switch (_action)
                                {
                                    case Actions.AddNewRegion:
                                        Regions.OnMouseDown(e, argumentX, argumentY);
                                        break;

                                    case Actions.AddNewLine:
                                        Lines.OnMouseDown(e, argumentX, argumentY);
                                        break;

                                    case Actions.AddArea:
                                        Area.OnMouseDown(e, argumentX, argumentY);
                                        break;

                                    case Actions.AddPoint:
                                        Points.OnMouseDown(e, argumentX, argumentY);
                                        break;
                                }
                                Invalidate();
                            }
                        }
                    }
                }
                else if (e.Button == MouseButtons.Right && SelectionEnabled)//lock for moving
                {
                    // A right press tries to lock the first selectable component under the pointer
                    // so it can be moved; the control repaints only if one took the lock.
                    bool anyLocked = Components.Where(x => x.Selectable).Any(x => x.TryLock(e.X, e.Y));

                    if (anyLocked)
                    {
                        Invalidate();
                    }
                }
            }

        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Left drags count only while the pointer stays inside the chart rectangle.
            if (e.Button == MouseButtons.Left && Chart.ChartRect.Contains(e.X, e.Y))
            {
                var needInvalidate = false;
                if (_zooming)
                {
                    _zoomEndPoint = new Point(e.X, e.Y);
                    needInvalidate = true;
                }
                else if (SelectionEnabled)
                {
                    var argumentX = Axes.Bottom.CalcPosPoint(e.X);
                    var argumentY = Axes.Left.CalcPosPoint(e.Y);
                    // Every component gets the move, not only selectable ones, and needInvalidate
                    // is set whenever the loop runs.
                    foreach (var component in Components)
                    {
                        component.OnMouseMove(e, argumentX, argumentY);
                        needInvalidate = true;
                    }
                }

                if (needInvalidate)
                {
                    Invalidate();
                }
            }
            
            if (e.Button == Panning.MouseButton)
            {
                NeedRepaint = true;
            }
            
            // With no button held, the cursor follows what is under the pointer: it takes the
            // cursor of the first selectable component whose IsOnLine matches, otherwise the
            // default. With Shift held, the branch below keeps the default.
            if (e.Button == MouseButtons.None && SelectionEnabled && ModifierKeys != Keys.Shift && Chart.ChartRect.Contains(e.X, e.Y))
            {
                var component = Components.Where(x => x.Selectable).FirstOrDefault(x => x.IsOnLine(e.X, e.Y));
                if (component != null)
                {
                    Cursor = component.Cursor;
                }
                else
                {
                    Cursor = Cursors.Default;
                }
            }
            else if (e.Button == MouseButtons.None && Cursor != Cursors.Default)
            {
                Cursor = Cursors.Default;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Zoom and unzoom run before base.OnMouseUp and the component handlers, and _zooming
            // is cleared afterwards whether or not a zoom happened.
            if (_zooming)
            {
                //zoom
                Zoom.ZoomRect(GetRectangle(_zoomStartPoint, _zoomEndPoint));
                NeedRepaint = true;
            }
            // Releasing any button with only Ctrl held undoes the last zoom step.
            if (ModifierKeys == Keys.Control)
            {
                //unzoom
                Zoom.Undo();
                NeedRepaint = true;
            }
            _zooming = false;

            base.OnMouseUp(e);

            var x = Axes.Bottom.CalcPosPoint(e.X);
            var belowChart = Chart.ChartRect.Bottom < e.Y;
            // Starts true because Components always yields three items. &= evaluates its right
            // side every time, so every component's OnMouseUp runs, and Invalidate follows only
            // when at least one of them returns true.
            var noneDeleted = Components.Any();
            foreach (var component in Components)
            {
                noneDeleted &= !component.OnMouseUp(e, x, false, belowChart);
            }
            if (!noneDeleted)
            {
                Invalidate();
            }

            Cursor = Cursors.Default;

            _lastButtonUp = e.Button;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            // A double click whose preceding release was the middle button undoes the last zoom
            // step.
            if (_lastButtonUp ==  MouseButtons.Middle)
            {
                //unzoom
                Zoom.Undo();
                NeedRepaint = true;
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            // Wheel zoom acts only inside the chart rectangle.
            if (Chart.ChartRect.Contains(e.Location))
            {
                Zoom.ZoomRect(GetWheelZoomRectangle(e));
                NeedRepaint = true;
            }
        }

        /// <summary>
        /// Scales the axis span by a factor and keeps the pointer at the same proportional place.
        /// One notch forward (Delta 120) gives a factor of 0.9: with the bottom axis from 50 to 550
        /// and the pointer at x 300, width is 450 and left is 300 - 225 = 75, so the rectangle runs
        /// from 75 to 525 and zooms in. Delta -120 gives 1.1 and zooms out.
        /// </summary>
        private Rectangle GetWheelZoomRectangle(MouseEventArgs e)
        {
            var zoomValue = (double)e.Delta / 1200;
            zoomValue = 1 - zoomValue;
            var leftOffset = e.X - Chart.Axes.Bottom.IStartPos;
            var topOffset = e.Y - Chart.Axes.Left.IStartPos;
            var width = (int)((Chart.Axes.Bottom.IEndPos - Chart.Axes.Bottom.IStartPos) * zoomValue);
            var height = (int)((Chart.Axes.Left.IEndPos - Chart.Axes.Left.IStartPos) * zoomValue);
            var left = e.X - (int) (leftOffset * zoomValue);
            var top = e.Y -  (int)(topOffset * zoomValue);
            return new Rectangle(left, top, width, height);
        }

        #endregion

        #region On resize

        /// <summary>
        /// Both resize notifications mark the bitmap as stale; either one alone is enough for the
        /// next Draw.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            _needResize = true;
            base.OnResize(e);
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            _needResize = true;
            base.OnSizeChanged(e);
        }

        #endregion
    }
}
