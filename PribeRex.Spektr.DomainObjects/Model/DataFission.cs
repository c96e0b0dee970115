/*
 * Holds a plot position and a visibility flag for one MyData; ToString shows the owning data's
 * name followed by the position.
 */
using System;

namespace PribeRex.Spektr.DomainObjects.Model
{
    [Serializable]
    public class DataFission
    {
        private readonly MyData _myData;

        public double Position { get; set; }
        public bool Visible { get; set; }

        public DataFission(MyData myData)
        {

            Visible = true;
            _myData = myData;
        }

        public override string ToString()
        {
            return string.Format("{0} - {1}", _myData.Name, Position);
        }
    }
}
