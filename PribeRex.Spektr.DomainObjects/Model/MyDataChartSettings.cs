/*
 * Keeps the chart titles and the legend flag for a holder; the titles start empty rather than
 * null.
 */
using System;

namespace PribeRex.Spektr.DomainObjects.Model
{
    [Serializable]
    public class MyDataChartSettings
    {
        public string Title;
        public string LeftAxisTitle;
        public string BottomAxisTitle;
        public bool ShowLegend;

        public MyDataChartSettings()
        {
            BottomAxisTitle = LeftAxisTitle = Title = string.Empty;
        }
    }
}
