using System;
using System.Collections.Generic;
using System.Linq;
using PribeRex.Spektr.DomainObjects.Model.Results;

namespace PribeRex.Spektr.DomainObjects.Model
{
    public class PhaseDifferenceOld
    {
        private const double EqConst = 0.1;
        /// <summary>
        /// Фазы
        /// </summary>
        public double[] Phase { get; private set; }
        /// <summary>
        /// Настройки
        /// </summary>
        public SpektrSettings Settings { get; private set; }
        /// <summary>
        /// Данные
        /// </summary>
        public MyData Data { get; private set; }
        /// <summary>
        /// Отступ линии (Должен возвращать вверх или вниз на значние pi, 2pi и т.д. для того чтобы линии не пересекались. 
        ///              необходимо при отрисовке
        /// </summary>
        public double Offset { get; private set; }
        
        public PhaseDifferenceOld(double[] phase, SpektrSettings settings, MyData data, double offset)
        {
            Phase = phase;
            Settings = settings.Clone();
            Data = data;
            Offset = offset;
        }

        /// <summary>
        /// Метод делаем статичным для учтора если что то изменится когда будем расчитывать на лету 
        /// и после этого нужно будет вызвать этот метод 
        /// </summary>
        public static int[] GetTops(List<PhaseDifferenceOld> items)
        {
            List<int> tops = new List<int>();
            if (items.Any())
            {
                tops.AddRange(items.First().Tops);
                foreach (var phaseDifference in items.Skip(1))
                {
                    tops.RemoveAll(tops.Where(x => !phaseDifference.Tops.Contains(x)).ToList().Contains);
                }
            }
            return tops.ToArray();
        }

        public int[] Tops
        {
            get
            {
                if (_tops == null)
                {
                    _tops = GetTops();
                }
                return _tops;
            }
        }

        int[] _tops;
        private int[] GetTops()
        {
            var tops = new List<int>();
            for (int i = 0; i < Phase.Length; i++)
            {
                var phase = Phase[i] - Offset;
                if (VirtuallyEqual(phase, 0) || VirtuallyEqual(phase, Math.PI) || VirtuallyEqual(phase, -Math.PI))
                {
                    tops.Add(i);
                }
            }
            return tops.ToArray();
        }

        private static bool VirtuallyEqual(double first, double second)
        {
            return Math.Abs(first - second) < EqConst;
        }
    }
}
