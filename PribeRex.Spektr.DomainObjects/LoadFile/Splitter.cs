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
				List<string> qq = inputText.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
				qq = RemoveFirstLines(qq, removeLines);
				int ii = 0;
				foreach (var q in qq)
				{
					result.Add(ii, q.Split(splitters, StringSplitOptions.RemoveEmptyEntries));
					ii++;
				}
			}
			return result;
		}

		public static string[] GetLines(string text)
		{
			string[] inputLines = null;
			if (!string.IsNullOrEmpty(text))
			{
				inputLines = text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			}
			return inputLines;
		}

		public static List<string> RemoveFirstLines(List<string> inputLines, uint linesCount)
		{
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
