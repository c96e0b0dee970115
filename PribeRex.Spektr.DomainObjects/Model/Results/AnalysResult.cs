/*
 * Holds the found frequencies and, for a chosen one, derives a spacing value from the gap to its
 * nearest neighbour by value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PribeRex.Spektr.DomainObjects.Model.Results
{
	[Serializable]
	public class AnalysResult
	{
		private readonly List<ResultFrequancy> _frequancies = new List<ResultFrequancy>();

		public IList<ResultFrequancy> Frequancies
		{
			get
			{
				return _frequancies;
			}
		}

		public double GetMinDiff(ResultFrequancy frequancy)
		{
			// 0.2 is returned when fewer than two frequencies are held.
			double result = 0.2;
			if (_frequancies.Count > 1)
			{
				var frequancies = _frequancies.OrderBy(x => x.Value).ToArray();
				var i = Array.IndexOf(frequancies, frequancy);
				double val1 = double.MaxValue, val2 = double.MaxValue;
				if (i != 0)
				{
					val1 = frequancies[i].Value - frequancies[i - 1].Value;
				}
				if (i != frequancies.Length - 1)
				{
					val2 = frequancies[i + 1].Value - frequancies[i].Value;
				}
				var val = Math.Min(val1, val2);
				// This is the inverse of the smaller gap, capped at 0.5 and raised in steps of
				// itself to at least 0.25. Gap 10 gives 0.1, then 0.2, then 0.3; gap 4 stays at
				// 0.25; a zero gap caps at 0.5.
				result = 1 / val;
				if (result >= 0.5)
					result = 0.5;

				var step = result;

				while (result < 0.25)
				{
					result += step;
				}
			}
			return result;
		}
	}
}
