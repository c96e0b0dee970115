/*
 * One result frequency with its vector, shape points, a text description and an optional decrement
 * that is set later through SetDecrement. ToString renders a one-line summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PribeRex.Spektr.DomainObjects.Results;
using PribeRex.Spektr.DomainObjects.Utils;

namespace PribeRex.Spektr.DomainObjects.Model.Results
{
	[Serializable]
	public class ResultFrequancy
	{
		private List<WaveShapePoint> _shapePoints;

		public double Value { get; set; }

		public bool Accepted { get; set; }

		public MyData.Vector Vector { get; private set; }

		public DecrementResult DecrementResult { get; private set; }

		public SpektrFamily Family { get; private set; }

		public List<WaveShapePoint> ShapePoints
		{
			// Created on first read when the field is null, so callers never get null.
			get { return _shapePoints ?? (_shapePoints = new List<WaveShapePoint>()); }
			private set { _shapePoints = value; }
		}

		public string Description { get; set; }

		public ResultFrequancy(double value, MyData.Vector vector, string description)
		{
			Value = value;
			Vector = vector;
			Description = description;
			ShapePoints = new List<WaveShapePoint>();
		}

		public ResultFrequancy(double value, MyData data, SpektrFamily family)
			: this(value, data.Settings.Vector, string.Empty)
		{
			// Replaces the empty description passed to the chained constructor with the holder
			// name and data name, joined by a space.
			Description = data.Holder.Name + " " + data.Name;
			Family = family;
		}

		public override string ToString()
		{
			// The decrement shows "-" until SetDecrement supplies one; the shape mark is "+" only
			// when shape points exist.
			string decrement = DecrementResult != null ? DecrementResult.Value.ToString(Constans.FrequancyFormat) : "-";
			string shape = ShapePoints.Any() ? "+" : "-";
			return Value.ToString(Constans.FrequancyFormat) + "Гц; Декр.:" + decrement + "; Форма:" + shape;
		}

		public void SetDecrement(DecrementResult decrement)
		{
			DecrementResult = decrement;
		}
	}
}
