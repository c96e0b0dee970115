/*
 * Reads a whole text file and returns null when the file is missing or unreadable. A read error is
 * kept in LastException; a successful read clears it and a missing file leaves it as it was.
 */
using System;
using System.IO;

namespace PribeRex.Spektr.DomainObjects.LoadFile
{
	public class FileStrategy
	{
		public Exception LastException { get; private set; }

		public string LoadFile(string fileName)
		{
			string result = null;
			if (File.Exists(fileName))
			{
				try
				{
					using (StreamReader reader = File.OpenText(fileName))
					{
						result = reader.ReadToEnd();
					}
					LastException = null;
				}
				catch (Exception e)
				{
					LastException = e;
				}
			}
			return result;
		}
	}
}
