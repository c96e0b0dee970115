/*
 * Holds a series of phase differences with the settings and data of the compared series, plus a
 * drawing offset.
 */
using PribeRex.Spektr.DomainObjects.Model.Results;

namespace PribeRex.Spektr.DomainObjects.Model
{
    public class TimePhaseDifference
    {
        ///<summary>
        /// Значение в линии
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
		/// Defaults to 0; GetPhaseDifference also passes 0.
		/// </summary>
		public double Offset { get; private set; }

        public TimePhaseDifference(double[] values,TimeDependSettings settings, MyData data, double offset= 0)
        {
            Values = values;
            Settings = settings;
            Data = data;
			Offset = offset;
        }
    }
}
