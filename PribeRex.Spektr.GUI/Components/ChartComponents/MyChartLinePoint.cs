/*
 * Pairs a pixel coordinate with the chart value it stands for; being a struct, it is copied on
 * assignment.
 */
using System;

namespace PribeRex.Spektr.GUI.Components.ChartComponents
{
    [Serializable]
    public struct MyChartLinePoint
    {
        public int OnScreen;
        public double Argument;

        public MyChartLinePoint(int onScreen, double arg)
        {
            OnScreen = onScreen;
            Argument = arg;
        }
    }
}
