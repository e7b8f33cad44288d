using System;
using System.IO;

namespace Shared.IO
{
	public static class FileUtils
	{
		/// <summary>
		/// Images ship in the app's folder.
		/// </summary>
		public static string GetImageFilePath (string fileName)
		{
			return Path.Combine (AppContext.BaseDirectory, fileName);
		}
	}
}
