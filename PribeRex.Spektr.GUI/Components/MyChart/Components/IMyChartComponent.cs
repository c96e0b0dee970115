using System.Drawing;
using System.Windows.Forms;

namespace PribeRex.Spektr.GUI.Components.MyChart.Components
{
    // an IComponent is everything that holds data or shows data on the chart and
    // can change its state depending on the mouse-events
    public interface IMyChartComponent
    {
        // describes whether the line shoud be visible or not (invisible lines are not shown
        // at all)
        bool Visible { get; set; }
        
        // enable allows to deactivate components on the chart
        bool Enable { get; set; }

        // when Enable is set to false (usually the line is shown but deactivated)
        // this flag distinguishes between the cases that the component was deactivated
        // from a program or via the user
        bool EnableToChange { get; set; }
        
        // the index of the line, a unique number
        int SelectedIndex { get; set; }
        
        // whether the line is selectable (selectable lines will be marked up automatically, if
        // the mouse focus on them)
        bool Selectable { get; set; }

        // whether all the IO lines including this should be shown - allows to make an exception, that
        // a line will be shown while the mouse focus is not uppon it
        bool ShowAlways { set; get; }

        // whether the mouse pointer is on the line with the accuracy
        bool IsOnLine(int x, int y);
        // if the line is selectable, the line is of the style "selected" as a result
        bool TrySelect(int x, int y);
        // if the component is lockable the component changes its style to "locked" ("selected" as well)
        bool TryLock(int x, int y);
        void OnMouseMove(MouseEventArgs e, double argumentX, double argumentY);
        void OnMouseDown(MouseEventArgs e, double argumentX, double argumentY);
        bool OnMouseUp(MouseEventArgs mouseEventArgs, double argument, bool xOut, bool yOut);

        // the component is to be drawn itself, within the given bounds
        // the abstract chart is only takes part in drawing the things in scale
        void Draw(Graphics g, Rectangle bounds);

        void SetNewSize(ChartComponents.IDiagramToPoint convertor);

        Cursor Cursor { get; }
    }
}
