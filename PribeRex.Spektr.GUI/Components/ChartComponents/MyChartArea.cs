/*
 * Models a chart region bounded by two lines, stored in an array whose order need not match left
 * and right. LeftLine and RightLine choose a line by smallest or largest Argument, so dragging one
 * line past the other just swaps their roles. Hit testing records which border is under the cursor
 * in SelectedLine. SetLine moves the line that is currently left or right and converts the
 * argument to a screen coordinate through the convertor. Clone copies the lines, so a copy can be
 * dragged without moving the original.
 */
using System;
using System.Drawing;

namespace PribeRex.Spektr.GUI.Components.ChartComponents
{
    [Serializable]
    public class MyChartArea : MyChartComponentBase
    {
        /// <summary>
        /// SetLine reads Lines[0] and Lines[1] directly, so it relies on exactly two lines.
        /// </summary>
        private const int LinesCount = 2;

        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
            }
        }
        
        public override string ToString()
        {
            return Name;
        }
        public Color FillColor { get; set; }
        public Color FillColorSelected { get; set; }

        public MyChartLine[] Lines
        {
            get; private set;
        }

        public MyChartLinePoint LeftLine
        {
            get
            {
                // Scans every line and keeps the point with the smallest Argument; on a tie the
                // earlier line stays. With Arguments 5.0 and 2.0 this returns the second line's
                // point.
                var currLeft = Lines[0].Pos;
                for (int i = 1; i < Lines.Length; i++)
                {
                    if (currLeft.Argument > Lines[i].Pos.Argument)
                    {
                        currLeft = Lines[i].Pos;
                    } 
                }
                return currLeft;
            }
        }

        public MyChartLinePoint RightLine
        {
            get
            {
                var currRight = Lines[0].Pos;
                for (int i = 1; i < Lines.Length; i++)
                {
                    if (currRight.Argument < Lines[i].Pos.Argument)
                    {
                        currRight = Lines[i].Pos;
                    }
                }
                return currRight;
            }
        }

        /// <summary>
        /// -1 when no border is under the cursor, otherwise an index into Lines; IsOn overwrites it
        /// on every call.
        /// </summary>
        private int selectedLine;
        public int SelectedLine
        {
            get { return selectedLine; }
            set { selectedLine = value; }
        }

        public MyChartArea()
        {
            Lines = new MyChartLine[LinesCount];
            for (int i = 0; i < Lines.Length; i++)
            {
                var line = new MyChartLine() { LineColor = Color.Blue, LineWidth = 3 };
                Lines[i] = line;
            }
            // Alpha 100 out of 255 makes the fill semi-transparent.
            FillColor = Color.FromArgb(100,Color.Gray);
            FillColorSelected = Color.FromArgb(100, Color.Crimson);
            Name = "Area";
        }

        

        /// <summary>
        /// The first line that reports a hit wins, so overlapping borders resolve to the lower
        /// index.
        /// </summary>
        private int IsOnBorder(int x, int y)
        {
            for (int i = 0; i < Lines.Length; i++)
            {
                if (Lines[i].IsOn(x, y))
                {
                    return i;
                }
            }
            return -1;
        }

        public override bool IsOn(int x, int y)
        {
            // A miss also stores -1, clearing any earlier border selection.
            SelectedLine = IsOnBorder(x, y);
            return SelectedLine != -1;
        }

        public override MyChartComponentBase Clone()
        {
            // The base MemberwiseClone would share the Lines array, so the copy gets a new array
            // of cloned lines.
            var res = (MyChartArea) base.Clone();
            res.Lines = new MyChartLine[LinesCount];
            for (int i = 0; i < Lines.Length; i++)
            {
                res.Lines[i] = (MyChartLine) Lines[i].Clone();
            }
            return res;
        }

        

        public Rectangle GetRegion()
        {
            // Only the horizontal extent comes from the lines; y is fixed at 0 and height at 1.
            return new Rectangle(LeftLine.OnScreen, 0, RightLine.OnScreen - LeftLine.OnScreen, 1);
        }

        public RectangleF GetRegionF()
        {
            return new RectangleF((float)LeftLine.Argument, 0, (float)(RightLine.Argument - LeftLine.Argument), 1);
        }

        public void SetLine(double arg, bool right, IDiagramToPoint convertor)
        {
            // index is the slot of the line currently on the left. With Lines[0] at 8 and Lines[1]
            // at 3, index is 1, and right=true sets Lines[0], the line at 8.
            int index = 0;
            //поменялись местами линии
            if (Lines[0].Pos.Argument > Lines[1].Pos.Argument)
            {
                index = 1;
            }

            int toSet = index;
            if (right)
            {
                toSet = 1- index;                    
            }
            // Vertical lines take an X screen coordinate and horizontal lines take a Y one.
            if (Lines[toSet].Orientation == MyChartLineOrientation.Vertical)
            {
                Lines[toSet].Pos = new MyChartLinePoint(convertor.DiagramXToPointX(arg), arg);
            }
            else
            {
                Lines[toSet].Pos = new MyChartLinePoint(convertor.DiagramYToPointY(arg), arg);
            }           
        }       
    }
}
