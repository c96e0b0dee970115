/*
 * Turns text lines into DataTables. GetSeparatedData skips the header lines and splits each
 * remaining line into fields, one column per field position. GetRawTable keeps each line whole
 * beside a zero-based line number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace PribeRex.Spektr.DomainObjects.LoadFile
{
	public static class DataFormatter
	{
		public static DataTable GetSeparatedData(IEnumerable<string> items, int firstLine, params string[] separators)
		{
			var query = from item in items.Skip(firstLine)
			         let array = item.Split(separators, StringSplitOptions.RemoveEmptyEntries)
			         select array;
			var rows = query.ToList();
			// The widest row sets the column count, and DefaultIfEmpty makes it 0 when no lines
			// remain; shorter rows leave their trailing cells without values.
			var columnsCount = rows.Select(x => x.Length).DefaultIfEmpty().Max();
			var result = new DataTable();
			for (int i = 0; i < columnsCount; i++)
			{
				result.Columns.Add("Column " + (i + 1));
			}
			foreach (var item in rows)
			{
				result.Rows.Add(item);
			}
			return result;
		}

		public static DataTable GetRawTable(IEnumerable<string> lines)
		{
			var result = new DataTable();
			result.Columns.Add("#", typeof (int));
			result.Columns.Add("Line", typeof (string));
			int j = 0;
			foreach (var line in lines)
			{
				result.Rows.Add(j++, line);
			}
			return result;
		}
	}
}
