/*
 * Holds one computed series of values together with the settings and source data that produced it,
 * and a display visibility flag.
 */
using PribeRex.Spektr.DomainObjects.Model.Results;

namespace PribeRex.Spektr.DomainObjects.Model
{
    public class TimeDependValues
    {
        ///<summary>
        /// Коллекция результатов
        ///</summary>
        public double[] Values { get; private set; }
        /// <summary>
        /// Настройки
        /// </summary>
        public TimeDependSettings Settings { get; private set; }
        /// <summary>
        /// Данные
        /// </summary>
        public MyData Data { get; private set; }

        /// <summary>
        /// Visibility starts as true and is the only field that can change after construction.
        /// </summary>
        public bool Visible { get; set; }
        public TimeDependValues(double[] values,TimeDependSettings settings, MyData data)
        {
            // The array is stored by reference, so later changes to it show through this object.
            Values = values;
            Settings = settings;
            Data = data;
            Visible = true;
        }
    }
}
