/*
 * Keeps the line visibility, colour and width for a column. All fields are value types, so
 * MemberwiseClone gives a fully separate copy.
 */
using System;
using System.Drawing;

namespace PribeRex.Spektr.DomainObjects.Model
{
    [Serializable]
    public class MyDataStyle
    {
        private ushort _width;//for save memory

        public bool Visible { get; set; }
        public Color Color { get; set; }

        public MyDataStyle()
        {
            Visible = true;
            _width = 1;
        }

    

        /// <summary>
        /// Values of 0 are ignored, so the width is always at least 1.
        /// </summary>
        public ushort Width
        {
            get { return _width; }
            set
            {
                if (value > 0)
                {
                    _width = value;
                }
            }
        }

        public MyDataStyle Clone()
        {
            return (MyDataStyle) MemberwiseClone();
        }
    }
}
