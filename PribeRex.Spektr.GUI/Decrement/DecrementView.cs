using System.Collections.Generic;
using PribeRex.Spektr.DomainObjects.Model.Results;
using PribeRex.Spektr.DomainObjects.Results;
using PribeRex.Spektr.GUI.Components.ChartComponents;

namespace PribeRex.Spektr.GUI.Decrement
{
    /// <summary>
    /// Pairs a result frequency and a decrement family with the chart points chosen for them.
    /// </summary>
    class DecrementView
    {
        private readonly List<MyChartPoint> _points;

        public DecrementFamily Family { get; private set; }
        public double Delta { get; private set; }

        public IEnumerable<MyChartPoint> Points
        {
            get { return _points; }
        }

        public ResultFrequancy Frequancy { get; private set; }

        public bool IsInitialized { get; private set; }

        public DecrementView(DecrementFamily family, ResultFrequancy frequancy)
        {
            Family = family;
            _points = new List<MyChartPoint>();
            Frequancy = frequancy;
        }

        /// <summary>
        /// Appends without clearing, so Reset must come first when re-initializing, or the list
        /// grows past two points.
        /// </summary>
        public void Initialize(MyChartPoint p1, MyChartPoint p2)
        {
            _points.Add(p1);
            _points.Add(p2);
            IsInitialized = true;
        }

        public void Reset()
        {
            _points.Clear();
            IsInitialized = false;
        }
    }
}
