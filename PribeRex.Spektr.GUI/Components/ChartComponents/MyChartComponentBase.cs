/*
 * Shared base for chart items that can be hit-tested and dragged: normal and selected colors and
 * widths, a Locked flag, a free Tag, and an abstract IsOn that subclasses implement with the Delta
 * pixel tolerance.
 */
using System;
using System.Drawing;

namespace PribeRex.Spektr.GUI.Components.ChartComponents
{
    [Serializable]
    public abstract class MyChartComponentBase
    {
        public Color LineColor { get; set; }
        public ushort LineWidth { get; set; }

        public Color LineColorSelected { get; set; }
        public ushort LineWidthSelected { get; set; }

        public bool Locked { get; set; }
        public object Tag { get; set; }

        /// <summary>
        /// Pixel tolerance; subclasses compare with strict less-than, so a hit lies within 3
        /// pixels.
        /// </summary>
        protected const int Delta = 4;

        protected MyChartComponentBase()
        {
            LineColor = Color.RoyalBlue;
            LineColorSelected = Color.Red;
            LineWidth = 3;
            LineWidthSelected = 4;
        }

        public virtual MyChartComponentBase Clone()
        {            
            // Shallow copy: reference members such as Tag stay shared unless an override replaces
            // them.
            return (MyChartComponentBase)MemberwiseClone();
        }

        public abstract bool IsOn(int x, int y);
    }
}
