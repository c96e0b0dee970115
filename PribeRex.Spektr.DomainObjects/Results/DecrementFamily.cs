/*
 * Groups MyData items for a DataHolder under one set of time-dependent settings. Spectrum series
 * for all of the holder's data are computed lazily on the first request and cached.
 */
using System;
using System.Collections.Generic;
using PribeRex.Spektr.DomainObjects.DataOperations;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.DomainObjects.Model.Results;

namespace PribeRex.Spektr.DomainObjects.Results
{
    [Serializable]    
    public class DecrementFamily
    {
        /// <summary>
        /// Not serialized, so after deserialization the cache is null and the next GetFamily call
        /// computes it again.
        /// </summary>
        [NonSerialized]
        private IList<TimeDependValues> _results;

        public TimeDependSettings Settings { get; private set; }
        public DataHolder Holder { get; private set; }

        /// <summary>
        /// Starts empty and is separate from Holder.DataList, which is what GetFamily computes
        /// from.
        /// </summary>
        public List<MyData> DataList { get; private set; }

        public DecrementFamily(DataHolder holder, TimeDependSettings settings)
        {
            DataList = new List<MyData>();

            Settings = settings;
            Holder = holder;
        }

        public IList<TimeDependValues> GetFamily()
        {
            if (_results == null)
            {
                // The parallel batch overload is used, so the cached order need not follow
                // Holder.DataList.
                _results = TimeDependValuesFactory.GetSpektrsValues(Holder.DataList, Settings);
            }
            return _results;
        }
    }
}
