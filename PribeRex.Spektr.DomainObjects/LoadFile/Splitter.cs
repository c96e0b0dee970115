/*
 * Breaks raw text into lines, drops a given number of leading lines and splits the rest into
 * fields, keyed by zero-based position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PribeRex.Spektr.DomainObjects.LoadFile
{
	public class Splitter
	{
		public static Dictionary<int, string[]> GetData(string inputText, uint removeLines, string[] splitters)
		{
			Dictionary<int, string[]> result = new Dictionary<int, string[]>();
			if (!string.IsNullOrEmpty(inputText))
			{
				// Splitting on both CR and LF with empty entries removed handles CRLF endings but
				// also discards blank lines, so the dropped-line count ignores them.
				List<string> lines = inputText.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
				lines = RemoveFirstLines(lines, removeLines);
				int index = 0;
				foreach (var line in lines)
				{
					result.Add(index, line.Split(splitters, StringSplitOptions.RemoveEmptyEntries));
					index++;
				}
			}
			return result;
		}

		public static string[] GetLines(string text)
		{
			// Null or empty text gives null, not an empty array.
			string[] inputLines = null;
			if (!string.IsNullOrEmpty(text))
			{
				inputLines = text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			}
			return inputLines;
		}

		public static List<string> RemoveFirstLines(List<string> inputLines, uint linesCount)
		{
			// The passed list is trimmed in place and returned. When it has no more lines than
			// linesCount, a new empty list is returned and the input is untouched.
			List<string> result = inputLines;
			if (inputLines.Count() > linesCount)
			{
				inputLines.RemoveRange(0, (int)linesCount);
			}
			else
			{
				result = new List<string>();
			}
			return result;
		}
	}
}
