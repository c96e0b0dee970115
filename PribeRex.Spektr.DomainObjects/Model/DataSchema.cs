/*
 * Stores spatial points, each with X, Y, Z coordinates and optionally linked to a data column,
 * under sequential ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PribeRex.Spektr.DomainObjects.Model
{
    [Serializable]
    public class DataSchema
    {
        public List<DataShemaPoint> Points = new List<DataShemaPoint>();

        /// <summary>
        /// The id continues from the last point in the list, not from the largest one. An empty
        /// list gives 1, and points with ids 1, 2, 3 give 4.
        /// </summary>
        public void AddNewPoint(double x, double y, double z, MyData data)
        {
            int id = 0;

            DataShemaPoint lastPoint = Points.LastOrDefault();
            if (lastPoint != null)
            {
                id = Points.Last().Id;
            }
          
            DataShemaPoint point = new DataShemaPoint(id + 1) { X = x, Y = y, Z = z, Data = data };
            Points.Add(point);
        }
    }

    [Serializable]
    public class DataShemaPoint
    {
        public DataShemaPoint(int id)
        {
            Id = id;
        }

        public MyData Data { get; set; }

        public int Id { get; private set; }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
