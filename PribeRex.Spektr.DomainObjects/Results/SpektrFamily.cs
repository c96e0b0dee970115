/*
 * Binds a data set to family settings and computes its spectrum list through
 * DataOperations.Spektr.GetFamily on the first GetSpektrzFamily call.
 */
using System;
using System.Collections.Generic;
using PribeRex.Spektr.DomainObjects.Model;

namespace PribeRex.Spektr.DomainObjects.Results
{
	[Serializable]
	public class SpektrFamily
	{
		private IList<SpektrResult> _results;

		public SpektrFamilySettings Settings { get; private set; }

		public MyData Data { get; private set; }

		public SpektrFamily(MyData data, SpektrFamilySettings settings)
		{
			Settings = settings;
			Data = data;
		}

		public IList<SpektrResult> GetSpektrzFamily()
		{
			// Later calls return the cached list; a null result is computed again on the next
			// call.
			if (_results == null)
			{
				_results = DataOperations.Spektr.GetFamily(Data, Settings);
			}
			return _results;
		}
	}
}
