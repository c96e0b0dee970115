/*
 * Pairs a frequency value with its source MyData and family. Vector and Description are read
 * through Data on each access rather than stored, so they follow the current settings and names.
 */
using System;
using PribeRex.Spektr.DomainObjects.Results;

namespace PribeRex.Spektr.DomainObjects.Model
{
	[Serializable]
	public class SelfFrequancy
	{
		public double Value { get; set; }

		public bool Accepted { get; set; }

		public MyData.Vector Vector
		{
			get
			{
				return Data.Settings.Vector;
			}
		}

		public string Description
		{
			get
			{
				return Data.Holder.Name + " " + Data.Name;
			}
		}

		public MyData Data { get; private set; }

		public SelfFrequancy(double value, MyData data, SpektrFamily family)
		{
			Value = value;
			Data = data;
			Family = family;
		}

		public SpektrFamily Family { get; private set; }
	}
}
