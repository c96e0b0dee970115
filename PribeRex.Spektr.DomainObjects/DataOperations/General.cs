/*
 * Two helpers for sampled arrays. Decimate keeps every dec-th sample, starting at index 0.
 * GetNearestIndex bisects an ascending array to find the index whose value is closest to x, and
 * returns 0 for a null array.
 */
using System;
using System.Linq;

namespace PribeRex.Spektr.DomainObjects.DataOperations
{
	public static class General
	{
		public static double[] Decimate(double[] source, int dec)
		{
			if (dec < 1 || dec > source.Length)
				throw new ArgumentOutOfRangeException();
			// This is the ceiling of source.Length / dec: 10 samples with dec 3 give 9/3+1 = 4
			// outputs, taken from indices 0, 3, 6 and 9.
			int destArrayLength = ((source.Length - 1) / dec) + 1;
			double[] result = new double[destArrayLength];
			int j = 0;
			for (int i = 0; i < source.Length; i++)
			{
				if (i % dec == 0)
				{
					result[j++] = source[i];
				}
			}
			return result;
		}

		public static int GetNearestIndex(this double[] array, double x)
		{
			return array != null ? FindNearestIndex(array, x) : 0;
		}

		private static int FindNearestIndex(double[] array, double x)
		{
			int result = 0;
			int leftSE = 0, rightSE = array.Length - 1;
			int residual = rightSE - leftSE;
			// An x outside the array's range clamps to the first or last index.
			if (x <= array[0])
				return 0;
			if (x >= array.Last())
				return array.Length - 1;
			while (residual != 0)
			{
				result = (leftSE + rightSE) / 2;
				var val = array[result];
				if (Math.Abs(val - x) < 0.00001)
				{
					return result;
				}
				if (val > x)
				{
					residual = rightSE - result;
					rightSE = result;
				}
				else
				{
					residual = result - leftSE;
					leftSE = result;
				}
				// Once the bracket narrows to two neighbours, the closer one wins and a tie goes
				// to the right index.
				if (rightSE - leftSE == 1)
				{
					var diff1 = Math.Abs(array[leftSE] - x);
					var diff2 = Math.Abs(array[rightSE] - x);
					result = rightSE;
					if (diff1 < diff2)
					{
						result = leftSE;
					}
				}
			}
			return result;
		}
	}
}
