/*
 * Parses DataTable text cells into doubles and wraps them in DataHolder objects. A column with an
 * empty Prefix counts as data. TryGetHolder marks the time column with the prefix "time", so a
 * later ValidateTableAndFillData skips that column and adds every other column to the holder.
 * Cells that fail to parse get a column error and stay 0.
 */
using System;
using PribeRex.Spektr.DomainObjects.Model;
using System.Data;
using System.Linq;
using System.Globalization;

namespace PribeRex.Spektr.DomainObjects.LoadFile
{
	public static class Validation
	{
		public static bool ValidateTableAndFillData(this DataTable table, DataHolder holder)
		{
			var result = true;
			for (int i = 0; i < table.Columns.Count; i++)
			{
				var doubles = new double[table.Rows.Count];

				if (table.Columns[i].Prefix == "")
				{
					for (int j = 0; j < doubles.Length; j++)
					{
						var value = table.Rows[j][i].ToString();
						// Invariant culture with thousands separators disallowed, so "1.5" parses
						// but "1,5" fails.
						if (double.TryParse(value, NumberStyles.Any & ~NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out doubles[j]) == false)
						{
							table.Rows[j].SetColumnError(i, " ");
							result = false;
						}
					}
					// The column is added even when some of its cells failed.
					holder.Add(doubles);
				}
			}
			return result;
		}

		public static bool ValidateColumn(DataColumn column, out double[] data)
		{
			// A column that already has a prefix yields an empty array and true.
			data = new double[0];
			var result = true;
			if (column.Prefix == "")
			{
				data = new double[column.Table.Rows.Count];
				var index = column.Table.Columns.IndexOf(column);
				for (int j = 0; j < data.Length; j++)
				{
					var value = column.Table.Rows[j][index].ToString();
					if (double.TryParse(value, NumberStyles.Any & ~NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data[j]) == false)
					{
						column.Table.Rows[j].SetColumnError(index, " ");
						result = false;
					}
				}
			}
			return result;
		}

		public static double[] GetManualTimes(double ticks, int count)
		{
			double[] doubles = new double[count];
			if (ticks > 0)
			{
				for (int j = 0; j < doubles.Length; j++)
				{
					// With ticks 100 the values are 0, 0.01, 0.02 and so on; a non-positive rate
					// leaves every value 0.
					doubles[j] = j / ticks;
				}
			}
			return doubles;
		}

		public static bool TryGetHolder(this DataTable data, int frequancy, out DataHolder holder)
		{
			var array = GetManualTimes(frequancy, data.Rows.Count);
			holder = new DataHolder(array);
			return true;
		}

		public static bool TryGetHolder(this DataTable data, string column, out DataHolder holder)
		{
			holder = null;
			bool result = false;
			double[] array;
			if (ValidateColumn(data.Columns[column], out array))
			{
				if (ValidateTime(array))
				{
					data.Columns[column].Prefix = "time";
					result = true;
					holder = new DataHolder(array);
				}
			}
			return result;
		}

		public static bool TryGetHolder(DataTable data, out DataHolder holder)
		{
			bool result = false;
			double[] array = new double[0];
			// With two or more columns, the first must be an evenly spaced time axis. A lone
			// column gets times generated at rate 100, and a table with no columns returns false.
			// The holder is built in every case, even on failure.
			if (data.Columns.Count > 1)
			{
				if (ValidateColumn(data.Columns[0], out array))
				{
					if (ValidateTime(array))
					{
						data.Columns[0].Prefix = "time";
						result = true;
					}
				}
			}
			else if (data.Columns.Count == 1)
			{
				array = GetManualTimes(100, data.Rows.Count);
				result = true;
			}
			holder = new DataHolder(array);
			return result;
		}

		private static bool ValidateTime(double[] times)
		{
			// Null or empty input fails and a single value passes. Otherwise each step must match
			// the first step within 1e-6: 0, 0.01, 0.02 passes, 0, 1, 3 fails.
			if (times == null) return false;
			if (times.Length == 0) return false;
			if (times.Length == 1) return true;
			var firstTimeDiff = times[1] - times[0];
			for (int i = 2; i < times.Length; i++)
			{
				if (Math.Abs(times[i] - times[i - 1] - firstTimeDiff) > 0.000001)
				{
					return false;
				}
			}
			return true;
		}
	}
}
