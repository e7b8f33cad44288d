/*
 * Writes one line of text to standard output through Console.
 */
using System;

namespace Shared
{
	public static class RENVETOUtils
	{
		public static void WriteLine (string text)
		{
			Console.WriteLine (text);
		}
	}
}
