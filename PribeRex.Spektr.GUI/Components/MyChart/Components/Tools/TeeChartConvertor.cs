/*
 * Converts diagram values to pixel positions through the chart's axes: X values through the bottom
 * axis and Y values through the left axis, each with CalcPosValue.
 */
using PribeRex.Spektr.GUI.Components.ChartComponents;

namespace PribeRex.Spektr.GUI.Components.MyChart.Components.Tools
{
    public class TeeChartConvertor : IDiagramToPoint
    {
        private readonly MyTChart _chart;

        public TeeChartConvertor(MyTChart chart)
        {
            _chart = chart;
        }

        public int DiagramXToPointX(double argument)
        {
            return _chart.Axes.Bottom.CalcPosValue(argument);
        }

        public int DiagramYToPointY(double argument)
        {
            return _chart.Axes.Left.CalcPosValue(argument);
        }
    }
}
